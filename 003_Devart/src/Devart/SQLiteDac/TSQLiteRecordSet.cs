/*
 * Class-reference object for TSQLiteRecordSet, chained under the generic record-set factory.
 * CreateInstance returns a new SQLite record set; the SQLite loader factory hands out this factory
 * as its record-set class.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteRecordSet : TCRRecordSet
    {
        public partial class SQLiteRecordSetFactory : TCRRecordSet.CRRecordSetFactory
        {
            public static new SQLiteRecordSetFactory Instance;
            public SQLiteRecordSetFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteRecordSet).TypeHandle;
                FClassParent = TCRRecordSet.CRRecordSetFactory.Instance;
            }

            static SQLiteRecordSetFactory()
            {
                // Instance is assigned before TSQLiteRecordSet's static constructor is forced.
                Instance = new SQLiteRecordSetFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteRecordSet).TypeHandle);
            }

            public override object CreateInstance() { TSQLiteRecordSet result = new TSQLiteRecordSet(); return result; }
        }
    }
}
