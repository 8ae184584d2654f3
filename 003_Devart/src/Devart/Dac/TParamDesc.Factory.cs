/*
 * Supplies the shared factory for TParamDesc, which creates parameter descriptions with no
 * arguments.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TParamDesc : System.IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ParamDescFactory : Elrevia.Delphi.ClassReference
        {
            public static ParamDescFactory Instance;
            /// <summary>
            /// Reads Instance on every access, so it reflects any replacement of the field.
            /// </summary>
            public static ParamDescFactory ParamDescTypeInfo => Instance;
            public ParamDescFactory()
            {
                FInstanceTypeHandle = typeof(TParamDesc).TypeHandle;
            }

            static ParamDescFactory()
            {
                Instance = new ParamDescFactory();
                // Triggered after Instance is assigned, so TParamDesc's static setup does not see
                // a null factory through this path.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParamDesc).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Each call creates a separate description object.
                object result = new TParamDesc();
                return result;
            }
        }
    }
}
