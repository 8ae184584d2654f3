/*
 * Provides the factory for TDATransactions lists under the general list factory.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TDATransactions : TDAList
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TransactionsFactory : ListFactory
        {
            public static new TransactionsFactory Instance;
            public TransactionsFactory()
            {
                FInstanceTypeHandle = typeof(TDATransactions).TypeHandle;
                // Links to the list factory's singleton, which is created on demand when the field
                // is read.
                FClassParent = ListFactory.Instance;
            }

            static TransactionsFactory()
            {
                Instance = new TransactionsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDATransactions).TypeHandle);
            }

            /// <summary>
            /// When a ListFactory reference holds this factory, its parameterless CreateInstance
            /// resolves here and returns a TDATransactions instead of a plain TDAList.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TDATransactions();
                return result;
            }
        }
    }
}
