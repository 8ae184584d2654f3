/*
 * Registers the DB2 provider class with the shared provider registry and builds two lookup lists.
 * DB2Functions maps portable function names to DB2 SQL templates, and DB2Macros maps macro names
 * to DB2 values. The static constructor first forces its dependency types to initialize, then
 * queues Finalization for shutdown, and only then calls InitializeMappings. Finalization reverses
 * that setup: it unregisters the same provider class reference and frees both lists, so it relies
 * on InitializeMappings having created them. RegisterComponent is separate and adds the provider
 * class to a named component category.
 */
namespace Devart.UniDac.DB2.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl;
    using Devart.Dac.Units;
    using Devart.Dac;
    using Devart.UniDac.Units;
    using Devart.UniDac.ODBC.Units;
    using Devart.ODBCDac.Units;
    using Devart.DB2Dac.Units;

    public sealed class DB2UniProvider
    {
        /// <summary>
        /// Keyed by function name, with the DB2 SQL template stored as each entry's object. Created
        /// in InitializeMappings and freed in Finalization.
        /// </summary>
        internal static TStringList DB2Functions;
        /// <summary>
        /// Maps macro names to DB2 values and has the same lifetime as DB2Functions.
        /// </summary>
        internal static TStringList DB2Macros;

        static DB2UniProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ConnectionPoolUni).TypeHandle);
            // Finalization is queued for shutdown here. It frees DB2Functions and DB2Macros, which
            // InitializeMappings creates on the next line.
            Elrevia.Delphi.Units.System.AddFinalization(Finalization);
            InitializeMappings();
        }

        public static void RegisterComponent()
        {
            string category = "UniDAC Providers";
            // The array has one element because only this provider's class reference is registered
            // under the category.
            ClassReference[] providerClasses = new ClassReference[1];
            providerClasses[0] = TDB2UniProvider.DB2UniProviderClass.Prototype;
            Elrevia.Vcl.Units.Classes.RegisterComponents(category, providerClasses);
        }

        public static void Finalization()
        {
            try
            {
                // Unregisters the same Prototype reference that InitializeMappings registered, so
                // registration and unregistration must keep using one reference.
                Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TDB2UniProvider.DB2UniProviderClass.Prototype);
                DB2Functions.Free();
                DB2Macros.Free();
            }
            finally
            {
            }
        }

        public static void InitializeMappings()
        {
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TDB2UniProvider.DB2UniProviderClass.Prototype);
            DB2Functions = new TStringList();
            // Each entry stores a name with its template attached as the object. Plain %s slots
            // take the arguments in order, so SUBSTRING(a, b, c) gives SUBSTR(a, b, c).
            DB2Functions.AddObject("USER", "USER");
            DB2Functions.AddObject("CHAR_LENGTH", "LENGTH(%s)");
            // The indexed placeholders %1:s and %0:s take the second argument first, so LOCATE(a,
            // b) becomes POSSTR(b, a).
            DB2Functions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
            DB2Functions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
            DB2Functions.AddObject("CONCAT", "%s || %s");
            DB2Functions.AddObject("CHAR", "CHR(%s)");
            DB2Functions.AddObject("TRIM", "TRIM(%s)");
            DB2Functions.AddObject("TRUNCATE", "TRUNCATE(%s, %s)");
            DB2Functions.AddObject("CEILING", "CEILING(%s)");
            DB2Functions.AddObject("CURRENT_DATE", "CURRENT_DATE");
            DB2Functions.AddObject("YEAR", "YEAR(%s)");
            DB2Functions.AddObject("MONTH", "MONTH(%s)");
            DB2Functions.AddObject("DAY", "DAY(%s)");
            // The double-underscore names cover timestamp, date and time literals, and each one
            // turns into a CAST to the matching DB2 type.
            DB2Functions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS TIMESTAMP)");
            DB2Functions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
            DB2Functions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
            DB2Functions.AddObject("TODATE", "CAST(%s AS TIMESTAMP)");
            DB2Functions.AddObject("TONUMBER", "CAST(%s AS DOUBLE)");
            DB2Functions.AddObject("TOCHAR", "CAST(%s AS VARCHAR)");
            DB2Macros = new TStringList();
            // PROVIDER resolves to DB2, and DATETIME maps to TIMESTAMP, the same type that the
            // TODATE template above casts to.
            DB2Macros.AddObject("PROVIDER", "DB2");
            DB2Macros.AddObject("DB2", "");
            DB2Macros.AddObject("DATETIME", "TIMESTAMP");
            DB2Macros.AddObject("DOUBLE", "DOUBLE");
            DB2Macros.AddObject("VARCHAR", "VARCHAR");
        }
    }
}
