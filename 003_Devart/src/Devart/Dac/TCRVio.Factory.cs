/*
 * Provides the base factory for TCRVio objects, which VioTcpFactory extends for the TCP variant.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRVio")]
    public partial class TCRVio
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class VioFactory : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// VioTcpFactory.Instance hides this field, so each type name reads its own singleton.
            /// </summary>
            public static VioFactory Instance;
            public VioFactory()
            {
                FInstanceTypeHandle = typeof(TCRVio).TypeHandle;
            }

            static VioFactory()
            {
                Instance = new VioFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRVio).TypeHandle);
            }

            /// <summary>
            /// Virtual so that a VioFactory reference holding the TCP factory creates TCRVioTcp
            /// objects.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TCRVio();
                return result;
            }
        }
    }
}
