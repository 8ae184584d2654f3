/*
 * Class-reference object for TSQLiteTransaction, chained under the generic transaction class
 * reference. CreateInstance returns a new SQLite transaction.
 */
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteTransaction : TCRTransaction
    {
        public partial class SQLiteTransactionFactory : TCRTransaction.CrTransactionClassRef
        {
            public static new SQLiteTransactionFactory Instance;
            public SQLiteTransactionFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteTransaction).TypeHandle;
                FClassParent = TCRTransaction.CrTransactionClassRef.Instance;
            }

            static SQLiteTransactionFactory()
            {
                // Instance exists before TSQLiteTransaction's static constructor is forced.
                Instance = new SQLiteTransactionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTransaction).TypeHandle);
            }

            public override object CreateInstance() { TSQLiteTransaction result = new TSQLiteTransaction(); return result; }
        }
    }
}
