/*
 * Supplies one shared factory that builds EFailOver exception objects from a connection-loss
 * cause. The object is only created and returned here, never thrown.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class EFailOver : System.Exception
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class FailOverFactory : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// The static constructor assigns this once. It is a public mutable field, so any later
            /// reassignment is seen by every reader.
            /// </summary>
            public static FailOverFactory Instance;
            public FailOverFactory()
            {
                FInstanceTypeHandle = typeof(EFailOver).TypeHandle;
            }

            static FailOverFactory()
            {
                Instance = new FailOverFactory();
                // This runs after Instance is set, so if EFailOver's static initializer reads
                // Instance it finds it non-null.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EFailOver).TypeHandle);
            }

            public virtual object CreateInstance(TConnLostCause ConnLostCause)
            {
                object result = new EFailOver(ConnLostCause);
                return result;
            }
        }
    }
}
