/*
 * Supplies the factory for TDAParam, parented to TParamFactory. Both creators shown here override
 * the base parameter factory's versions, so calls through a TParamFactory reference yield TDAParam
 * objects.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TDAParam : Elrevia.Vcl.TParam
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ParamFactory : Elrevia.Vcl.TParam.TParamFactory
        {
            public static new ParamFactory Instance;
            /// <summary>
            /// An alternate name for Instance that reads the field each time.
            /// </summary>
            public static ParamFactory DAParamClassInstance => Instance;
            public ParamFactory()
            {
                FInstanceTypeHandle = typeof(TDAParam).TypeHandle;
                FClassParent = Elrevia.Vcl.TParam.TParamFactory.Instance;
            }

            static ParamFactory()
            {
                Instance = new ParamFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAParam).TypeHandle);
            }

            /// <summary>
            /// The collection-based creator makes the new parameter for the given collection.
            /// </summary>
            public override object CreateInstance(Elrevia.Vcl.TCollection Collection)
            {
                object result = new TDAParam(Collection);
                return result;
            }

            /// <summary>
            /// The creator for a parameter list plus a parameter type passes both to the TDAParam
            /// constructor unchanged.
            /// </summary>
            public override object CreateInstance(Elrevia.Vcl.TParams AParams, Elrevia.Vcl.TParamType AParamType)
            {
                object result = new TDAParam(AParams, AParamType);
                return result;
            }
        }
    }
}
