using System.Runtime.CompilerServices;

namespace Devart.MyDac.Units
{
    /// <summary>Server-side prepared statements of the direct protocol.</summary>
    public sealed class MySqlStmtUni
    {
        /// <summary>TMySqlStmt.Fetch's result when no row is left (MyCallUni.MYSQL_NO_DATA).</summary>
        public const int NoData = MyCallUni.MYSQL_NO_DATA;

        static MySqlStmtUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlSessionUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlResultSetUni).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
