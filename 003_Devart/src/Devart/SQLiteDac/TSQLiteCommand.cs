/*
 * Class-reference object for TSQLiteCommand under the generic command factory. Besides creating
 * commands, it names the helper classes used by a command of this kind: GetSQLInfoClass,
 * GetTableInfoClass and GetParserClass return the shared SQLite info, table-info and parser
 * factories.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteCommand : TCRCommand
    {
        public partial class SQLiteCommandFactory : TCRCommand.CommandFactory
        {
            public static new SQLiteCommandFactory Instance;
            public SQLiteCommandFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteCommand).TypeHandle;
                FClassParent = TCRCommand.CommandFactory.Instance;
            }

            static SQLiteCommandFactory()
            {
                Instance = new SQLiteCommandFactory();
                // Instance is set before TSQLiteCommand's static constructor is forced.
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteCommand).TypeHandle);
            }

            public override object CreateInstance() { TSQLiteCommand result = new TSQLiteCommand(); return result; }

            public override TSQLInfo.SqlInfoClass GetSQLInfoClass()
            {
                // Each getter returns a class reference, not an instance.
                return TSQLiteInfo.SQLiteInfoFactory.Instance;
            }
            public override TCRTableInfo.TableInfoFactory GetTableInfoClass()
            {
                return TSQLiteTableInfo.SQLiteTableInfoFactory.Instance;
            }
            public override TSQLParser.SqlParserClass GetParserClass()
            {
                return TLiteParser.LiteParserFactory.Instance;
            }
        }
    }
}
