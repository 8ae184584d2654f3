namespace Devart.UniDac.ODBC
{
    public class TODBCFormatter : TUniSqlFormatter
    {
        /// <summary>
        /// Function and macro tables come from the ODBC provider unit.
        /// </summary>
        public TODBCFormatter()
        {
            FFunctions = Units.ODBCUniProvider.ODBCFunctions;
            FPredefinedMacros = Units.ODBCUniProvider.ODBCMacros;
        }
    }
}
