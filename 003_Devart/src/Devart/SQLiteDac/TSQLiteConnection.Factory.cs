/*
 * Class-reference object for TSQLiteConnection, chained under the generic connection class.
 * CreateInstance returns a new SQLite connection.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteConnection : TCRConnection
    {
        public partial class SQLiteConnectionFactory : TCRConnection.ClassSelf
        {
            public static new SQLiteConnectionFactory Instance;
            public SQLiteConnectionFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteConnection).TypeHandle;
                FClassParent = TCRConnection.ClassSelf.Instance;
            }

            static SQLiteConnectionFactory()
            {
                // Instance exists before TSQLiteConnection's static initialization is forced.
                Instance = new SQLiteConnectionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteConnection).TypeHandle);
            }

            public override object CreateInstance() { TSQLiteConnection result = new TSQLiteConnection(); return result; }
        }
    }
}
