/*
 * Sets up the SQL formatter for ODBC: at construction it takes its function and predefined-macro
 * tables from the ODBC provider's shared tables. A nested factory registers the formatter type
 * under the base formatter factory. The factory's static constructor creates Instance and then
 * runs the formatter type's static constructor, so that type's static state is ready before any
 * formatter is created.
 */
namespace Devart.UniDac.ODBC
{
    public class TODBCFormatter : TUniSqlFormatter
    {
        public TODBCFormatter()
        {
            FFunctions = Units.ODBCUniProvider.ODBCFunctions;
            FPredefinedMacros = Units.ODBCUniProvider.ODBCMacros;
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class ODBCFormatterFactory : TUniSqlFormatter.FormatterClassType
        {
            public static new ODBCFormatterFactory Instance;
            public ODBCFormatterFactory()
            {
                FInstanceTypeHandle = typeof(TODBCFormatter).TypeHandle;
                FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
            }
            static ODBCFormatterFactory()
            {
                Instance = new ODBCFormatterFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCFormatter).TypeHandle);
            }
        }
    }
}
