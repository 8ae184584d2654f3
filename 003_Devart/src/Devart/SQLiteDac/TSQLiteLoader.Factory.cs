/*
 * Class-reference object for TSQLiteLoader, chained under the simple-loader factory. Its
 * GetRecordSetClass override hands back the SQLite record-set factory, so a loader that asks this
 * class for its record-set class gets TSQLiteRecordSet's factory.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteLoader : TCRSimpleLoader
    {
        public partial class SQLiteLoaderFactory : TCRSimpleLoader.SimpleLoaderFactory
        {
            public static new SQLiteLoaderFactory Instance;
            public SQLiteLoaderFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteLoader).TypeHandle;
                FClassParent = TCRSimpleLoader.SimpleLoaderFactory.Instance;
            }

            static SQLiteLoaderFactory()
            {
                // Instance is published before TSQLiteLoader's static initialization is forced.
                Instance = new SQLiteLoaderFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteLoader).TypeHandle);
            }

            protected internal override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
            {
                // This is a class reference, not an instance.
                return TSQLiteRecordSet.SQLiteRecordSetFactory.Instance;
            }
            public override object CreateInstance() { TSQLiteLoader result = new TSQLiteLoader(); return result; }
        }
    }
}
