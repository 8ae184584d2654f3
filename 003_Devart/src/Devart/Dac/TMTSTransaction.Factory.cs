/*
 * Supplies the factory for TMTSTransaction, which extends the transaction class reference and
 * overrides its creator.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TMTSTransaction : TCRTransaction
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MTSTransactionFactory : CrTransactionClassRef
        {
            public static new MTSTransactionFactory Instance;
            public MTSTransactionFactory()
            {
                // Overwrites the TCRTransaction handle that the CrTransactionClassRef constructor
                // set just before.
                FInstanceTypeHandle = typeof(TMTSTransaction).TypeHandle;
                // The base reference's singleton stays distinct from this one because Instance is
                // hidden with new.
                FClassParent = CrTransactionClassRef.Instance;
            }

            static MTSTransactionFactory()
            {
                Instance = new MTSTransactionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMTSTransaction).TypeHandle);
            }

            /// <summary>
            /// A CrTransactionClassRef variable holding this factory creates TMTSTransaction
            /// objects through this override.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TMTSTransaction();
                return result;
            }
        }
    }
}
