/*
 * Class-reference object for TSQLiteTableInfo, chained under the generic table-info factory.
 * CreateInstance builds table info belonging to the TCRTablesInfo owner it is given.
 */
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteTableInfo : TCRTableInfo
    {
        public partial class SQLiteTableInfoFactory : TCRTableInfo.TableInfoFactory
        {
            public static new SQLiteTableInfoFactory Instance;
            public SQLiteTableInfoFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteTableInfo).TypeHandle;
                FClassParent = TCRTableInfo.TableInfoFactory.Instance;
            }

            static SQLiteTableInfoFactory()
            {
                // Instance is set first, then TSQLiteTableInfo's static initialization is forced.
                Instance = new SQLiteTableInfoFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTableInfo).TypeHandle);
            }

            public override object CreateInstance(TCRTablesInfo Owner) { TSQLiteTableInfo result = new TSQLiteTableInfo(Owner); return result; }
        }
    }
}
