/*
 * Class-reference object for TPgSqlFormatter, chained under the generic formatter class type.
 * CreateInstance returns a new PostgreSQL formatter.
 */
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.UniDac.PostgreSQL
{
    public partial class TPgSqlFormatter: TUniSqlFormatter
    {
        public partial class PgSqlFormatterFactory : TUniSqlFormatter.FormatterClassType
        {
            public static new PgSqlFormatterFactory Instance;
            public PgSqlFormatterFactory()
            {
                FInstanceTypeHandle = typeof(TPgSqlFormatter).TypeHandle;
                FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
            }

            static PgSqlFormatterFactory()
            {
                // Instance is assigned before TPgSqlFormatter's static constructor is forced.
                Instance = new PgSqlFormatterFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TPgSqlFormatter).TypeHandle);
            }

            public override object CreateInstance() { TPgSqlFormatter result = new TPgSqlFormatter(); return result; }
        }
    }

}
