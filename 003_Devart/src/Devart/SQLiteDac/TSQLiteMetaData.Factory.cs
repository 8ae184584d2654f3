/*
 * Class-reference object for TSQLiteMetaData, chained under the generic metadata factory.
 * CreateInstance returns a new SQLite metadata object.
 */
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteMetaData : TCRMetaData
    {
        public partial class SQLiteMetaDataFactory : TCRMetaData.CRMetaDataFactory
        {
            public static new SQLiteMetaDataFactory Instance;
            public SQLiteMetaDataFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteMetaData).TypeHandle;
                FClassParent = TCRMetaData.CRMetaDataFactory.Instance;
            }

            static SQLiteMetaDataFactory()
            {
                // Instance is set first, then TSQLiteMetaData's static constructor is forced.
                Instance = new SQLiteMetaDataFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteMetaData).TypeHandle);
            }

            public override object CreateInstance() { TSQLiteMetaData result = new TSQLiteMetaData(); return result; }
        }
    }
}
