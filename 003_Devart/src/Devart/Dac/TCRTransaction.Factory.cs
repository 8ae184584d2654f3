/*
 * Keeps the transaction class reference, which MTSTransactionFactory extends. It creates
 * TCRTransaction objects through a virtual CreateInstance that MTSTransactionFactory overrides.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRTransaction : System.IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class CrTransactionClassRef : Elrevia.Delphi.ClassReference
        {
            public static CrTransactionClassRef Instance;
            /// <summary>
            /// Returns the current Instance on each read rather than a captured copy.
            /// </summary>
            public static CrTransactionClassRef TransactionTypeInfo => Instance;
            public CrTransactionClassRef()
            {
                FInstanceTypeHandle = typeof(TCRTransaction).TypeHandle;
            }

            static CrTransactionClassRef()
            {
                Instance = new CrTransactionClassRef();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRTransaction).TypeHandle);
            }

            /// <summary>
            /// When a CrTransactionClassRef reference holds MTSTransactionFactory.Instance, the
            /// call dispatches to the override and yields a TMTSTransaction.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TCRTransaction();
                return result;
            }
        }
    }
}
