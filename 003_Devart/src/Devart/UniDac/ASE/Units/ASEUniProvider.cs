/*
 * Registers the ASE provider with the UniProviders registry when the class is first touched. It
 * also builds two name-to-text tables: function templates that rewrite generic function calls into
 * ASE SQL, and macro values. The static constructor first initializes the units it depends on,
 * queues Finalization on the runtime's finalize list, and then calls RegisterASEProvider.
 * Finalization reverses that work by unregistering the same prototype and freeing both tables, so
 * registration and unregistration must use the same class reference.
 */
namespace Devart.UniDac.ASE.Units
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.ASEDac.Units;
    using Devart.Dac.Units;
    using Devart.ODBCDac.Units;
    using Devart.UniDac.ODBC.Units;
    using Devart.UniDac.Units;
    using System.Runtime.CompilerServices;

    public sealed class ASEUniProvider
    {
        /// <summary>
        /// Keys are generic function names, and each value is an ASE template whose %s markers take
        /// the call's arguments in order.
        /// </summary>
        internal static TStringList ASEFunctions;
        /// <summary>
        /// Keys are macro names, and each value is the text that name expands to under this
        /// provider.
        /// </summary>
        internal static TStringList ASEMacros;

        static ASEUniProvider()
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
            RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ASEServicesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ASEParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ASEConnectionPoolUni).TypeHandle);
            // Queued before registration, so the teardown is already on the finalize list once the
            // provider is visible in the registry.
            System.AddFinalizeProc(new _FinalizeHandler(ASEUniProvider.Finalization));
            RegisterASEProvider();
        }

        public static void RegisterComponent()
        {
            // The provider prototype is listed under this palette page name for design-time
            // component registration.
            string p = "UniDAC Providers";
            ClassReference[] a = new ClassReference[] { TASEUniProvider.ASEUniProviderClass.Prototype };
            Classes.RegisterComponents(p, a);
        }

        public static void Finalization()
        {
            try
            {
                UniProvider.UniProviders.UnRegisterProvider(TASEUniProvider.ASEUniProviderClass.Prototype);
                ASEFunctions.Free();
                ASEMacros.Free();
            }
            finally
            {
            }
        }

        public static void RegisterASEProvider()
        {
            // The provider is registered before the tables are created, so ASEFunctions and
            // ASEMacros stay null until the rest of this method has run.
            UniProvider.UniProviders.RegisterProvider(TASEUniProvider.ASEUniProviderClass.Prototype);
            ASEFunctions = new TStringList();
            ASEFunctions.AddObject("USER", "USER");
            // Argument order is kept: LOCATE(a, b) becomes CHARINDEX(a, b), and TRIM(x) below
            // becomes LTRIM(RTRIM(x)).
            ASEFunctions.AddObject("CHAR_LENGTH", "CHAR_LENGTH(%s)");
            ASEFunctions.AddObject("LOCATE", "CHARINDEX(%s, %s)");
            ASEFunctions.AddObject("SUBSTRING", "SUBSTRING(%s, %s, %s)");
            // The two arguments are joined with the + operator: CONCAT(a, b) becomes a + b.
            ASEFunctions.AddObject("CONCAT", "%s + %s");
            ASEFunctions.AddObject("CHAR", "CHAR(%s)");
            ASEFunctions.AddObject("TRIM", "LTRIM(RTRIM(%s))");
            // TRUNCATE maps to ROUND with the same two arguments.
            ASEFunctions.AddObject("TRUNCATE", "ROUND(%s, %s)");
            ASEFunctions.AddObject("CEILING", "CEILING(%s)");
            // This template has no %s, so no arguments are inserted. CURRENT_DATE becomes
            // GETDATE().
            ASEFunctions.AddObject("CURRENT_DATE", "GETDATE()");
            ASEFunctions.AddObject("YEAR", "YEAR(%s)");
            ASEFunctions.AddObject("MONTH", "MONTH(%s)");
            ASEFunctions.AddObject("DAY", "DAY(%s)");
            ASEFunctions.AddObject("DATEADD", "DATEADD(%s, %s, %s)");
            ASEFunctions.AddObject("DATEDIFF", "DATEDIFF(%s, %s, %s)");
            // All three literal kinds and TODATE go through the same CONVERT to DATETIME, so dates
            // and times alike become DATETIME values.
            ASEFunctions.AddObject("__DATE_TIME_LITERAL", "CONVERT(DATETIME, %s)");
            ASEFunctions.AddObject("__DATE_LITERAL", "CONVERT(DATETIME, %s)");
            ASEFunctions.AddObject("__TIME_LITERAL", "CONVERT(DATETIME, %s)");
            ASEFunctions.AddObject("TODATE", "CONVERT(DATETIME, %s)");
            ASEFunctions.AddObject("TONUMBER", "CONVERT(FLOAT(53), %s)");
            ASEFunctions.AddObject("TOCHAR", "CONVERT(VARCHAR, %s, 20)");
            ASEMacros = new TStringList();
            ASEMacros.AddObject("PROVIDER", "ASE");
            ASEMacros.AddObject("ASE", "");
            ASEMacros.AddObject("DATETIME", "DATETIME");
            // DOUBLE maps to FLOAT(53), the same type TONUMBER converts to above.
            ASEMacros.AddObject("DOUBLE", "FLOAT(53)");
            ASEMacros.AddObject("VARCHAR", "VARCHAR");
        }

        sealed class ASEProviderServices
        {
            TASEConnectDialogService TASEConnectDialogService;
            TASEFormatter TASEFormatter;
        }
    }
}
