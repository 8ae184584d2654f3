/*
 * Registers the SQLite provider factory with the provider registry and builds two name-to-text
 * tables. LiteFunctions maps generic function names to SQLite SQL templates that use format
 * placeholders, and LiteMacros maps macro names to SQLite values. The static constructor registers
 * Finalization first and then runs InitializeSQLiteLists. Finalization unregisters the same
 * factory instance and frees both lists.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;
using Devart.UniDac.Units;
using Elrevia.Vcl.Units;

namespace Devart.UniDac.SQLite.Units {
    public sealed class SQLiteUniProvider {
        internal static TStringList LiteFunctions;

        internal static TStringList LiteMacros;

        static SQLiteUniProvider() {
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            InitializeSQLiteLists();
        }

        public static void RegisterComponent() {
            // The factory instance is placed on the component palette page named UniDAC Providers.
            Classes.RegisterComponents("UniDAC Providers", new ClassReference[] { 
				TSQLiteUniProvider.SQLiteProviderFactory.Instance
						});
        }

        public static void Finalization() {
            try {
                UniProvider.UniProviders.UnRegisterProvider(TSQLiteUniProvider.SQLiteProviderFactory.Instance);
                (LiteFunctions).Free();
                (LiteMacros).Free();
            } finally {
            }
        }

        public static void InitializeSQLiteLists() {
            UniProvider.UniProviders.RegisterProvider(TSQLiteUniProvider.SQLiteProviderFactory.Instance);
            LiteFunctions = new TStringList();
            // AddObject stores each template as the object paired with its name string.
            LiteFunctions.AddObject(@"CHAR_LENGTH", @"LENGTH(%s)");
            LiteFunctions.AddObject(@"SUBSTRING", @"SUBSTR(%s, %s, %s)");
            // Both operands are joined with the SQLite || operator, so this template takes exactly
            // two arguments.
            LiteFunctions.AddObject(@"CONCAT", @"%s || %s");
            LiteFunctions.AddObject(@"TRIM", @"TRIM(%s)");
            LiteFunctions.AddObject(@"CURRENT_DATE", @"CURRENT_DATE");
            // Indexed placeholders reorder the arguments: with arguments day, 5 and d, the result
            // is DATE(d, '5 day').
            LiteFunctions.AddObject(@"DATEADD", @"DATE(%2:s, '%1:s %0:s')");
            LiteFunctions.AddObject(@"__DATE_TIME_LITERAL", @"%s");
            LiteFunctions.AddObject(@"__DATE_LITERAL", @"%s");
            LiteFunctions.AddObject(@"__TIME_LITERAL", @"%s");
            LiteFunctions.AddObject(@"TODATE", @"CAST(%s AS VARCHAR)");
            LiteFunctions.AddObject(@"TONUMBER", @"CAST(%s AS DOUBLE)");
            LiteFunctions.AddObject(@"TOCHAR", @"CAST(%s AS VARCHAR)");
            LiteMacros = new TStringList();
            LiteMacros.AddObject(@"PROVIDER", @"SQLite");
            LiteMacros.AddObject(@"SQLITE", @"");
            LiteMacros.AddObject(@"DATETIME", @"TEXT");
            LiteMacros.AddObject(@"DOUBLE", @"DOUBLE");
            LiteMacros.AddObject(@"VARCHAR", @"VARCHAR");
        }
    }
}
