/*
 * Registers the DBF provider with UniProviders when the class is first touched and fills the DBF
 * function-template and macro tables. The static constructor initializes its dependencies, queues
 * Finalization, and calls RegisterDBFProvider, which registers the factory instance and builds
 * both tables. Finalization unregisters that same instance and frees both tables.
 */
namespace Devart.UniDac.DBF.Units
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.DBFDac.Units;
    using Devart.Dac.Units;
    using Devart.ODBCDac.Units;
    using Devart.UniDac.ODBC.Units;
    using Devart.UniDac.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBFUniProvider
    {
        /// <summary>
        /// Maps generic function names to DBF SQL templates, where the %s markers take the call's
        /// arguments.
        /// </summary>
        internal static TStringList DBFFunctions;
        /// <summary>
        /// Maps macro names to the text each one expands to for DBF.
        /// </summary>
        internal static TStringList DBFMacros;

        static DBFUniProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRConnectionPool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DADump).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBFServicesUni).TypeHandle);
            // Finalization is queued before RegisterDBFProvider runs, so it is on the finalize
            // list even before the tables exist.
            System.AddFinalizeProc(new _FinalizeHandler(DBFUniProvider.Finalization));
            RegisterDBFProvider();
        }

        public static void RegisterComponent()
        {
            string p = "UniDAC Providers";
            // Unlike the ASE unit, this registers TDBFUniProvider.DbfUniProviderFactory.Instance,
            // the same reference used for RegisterProvider and UnRegisterProvider.
            ClassReference[] a = new ClassReference[] { TDBFUniProvider.DbfUniProviderFactory.Instance };
            Classes.RegisterComponents(p, a);
        }

        public static void Finalization()
        {
            try
            {
                // Must pass the same instance given to RegisterProvider, so that the registry
                // entry added at start-up is the one removed.
                UniProvider.UniProviders.UnRegisterProvider(TDBFUniProvider.DbfUniProviderFactory.Instance);
                DBFFunctions.Free();
                DBFMacros.Free();
            }
            finally
            {
            }
        }

        public static void RegisterDBFProvider()
        {
            // Registration happens first, so DBFFunctions and DBFMacros are null until the rest of
            // this method has run.
            UniProvider.UniProviders.RegisterProvider(TDBFUniProvider.DbfUniProviderFactory.Instance);
            DBFFunctions = new TStringList();
            DBFFunctions.AddObject("USER", "USER");
            DBFFunctions.AddObject("CHAR_LENGTH", "LEN(%s)");
            // %1:s and %0:s are indexed placeholders, so the two arguments swap places: LOCATE(a,
            // b) becomes POSSTR(b, a).
            DBFFunctions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
            DBFFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
            DBFFunctions.AddObject("CONCAT", "%s + %s");
            DBFFunctions.AddObject("CHAR", "CHAR(%s)");
            DBFFunctions.AddObject("TRIM", "TRIM(%s)");
            // TRUNCATE(x, n) becomes TRUNC(x, n), and the argument count is unchanged.
            DBFFunctions.AddObject("TRUNCATE", "TRUNC(%s, %s)");
            DBFFunctions.AddObject("CEILING", "CEILING(%s)");
            // There is no placeholder, so CURRENT_DATE passes through as the same keyword.
            DBFFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
            DBFFunctions.AddObject("YEAR", "YEAR(%s)");
            DBFFunctions.AddObject("MONTH", "MONTH(%s)");
            DBFFunctions.AddObject("DAY", "DAY(%s)");
            // The literal and conversion entries only wrap the argument in parentheses: TODATE(x)
            // becomes (x), with no type conversion added. This table has no DATEADD or DATEDIFF
            // entries.
            DBFFunctions.AddObject("__DATE_TIME_LITERAL", "(%s)");
            DBFFunctions.AddObject("__DATE_LITERAL", "(%s)");
            DBFFunctions.AddObject("__TIME_LITERAL", "(%s)");
            DBFFunctions.AddObject("TODATE", "(%s)");
            DBFFunctions.AddObject("TONUMBER", "(%s)");
            DBFFunctions.AddObject("TOCHAR", "(%s)");
            DBFMacros = new TStringList();
            DBFMacros.AddObject("PROVIDER", "DBF");
            DBFMacros.AddObject("DBF", "");
            // DATETIME maps to DATE and VARCHAR maps to TEXT under this provider.
            DBFMacros.AddObject("DATETIME", "DATE");
            DBFMacros.AddObject("DOUBLE", "DOUBLE");
            DBFMacros.AddObject("VARCHAR", "TEXT");
        }

        sealed class DBFProviderServices
        {
            TDBFConnectDialogService TDBFConnectDialogService;
            TDBFFormatter TDBFFormatter;
        }
    }
}
