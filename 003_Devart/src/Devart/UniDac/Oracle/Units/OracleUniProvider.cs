/*
 * Registers the Oracle provider descriptor with the UniDAC provider list and builds two shared
 * lookup tables that map generic SQL function and macro names to Oracle text. The static
 * constructor first forces the class constructors of the units this code depends on, then queues
 * Finalization and calls InitializeProvider. InitializeProvider fills OraFunctions and OraMacros,
 * and Finalization later unregisters the descriptor and frees both lists. RegisterComponent
 * separately publishes the same descriptor under the "UniDAC Providers" group.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac;
using Devart.Odac.Units;
using Devart.UniDac;
using Devart.UniDac.Oracle;
using Devart.UniDac.Units;

namespace Devart.UniDac.Oracle.Units
{
    public sealed class OracleUniProvider
    {
        public static void RegisterComponent()
        {
            // The array holds exactly one entry, the descriptor singleton, so the registration and
            // unregistration elsewhere in this class refer to the same object.
            Classes.RegisterComponents("UniDAC Providers", new ClassReference[1] { TOracleUniProvider.OracleProviderDescriptor.Instance });
        }

        /// <summary>
        /// Each entry's string is the generic function name and its attached object is an Oracle
        /// template; plain %s slots take arguments in order, while %0:s and %1:s pick an argument
        /// by index.
        /// </summary>
        internal static TStringList OraFunctions;
        /// <summary>
        /// Maps a generic macro name to the Oracle-specific replacement text attached to it.
        /// </summary>
        internal static TStringList OraMacros;
        private class ServiceHolder
        {
            private TOraConnectDialogService TOraConnectDialogService;
            private TOraSqlFormatter TOraSqlFormatter;
        }


        /// <summary>
        /// Unregisters the descriptor before freeing the lists, and relies on InitializeProvider
        /// having created both lists first.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                UniProvider.UniProviders.UnRegisterProvider(TOracleUniProvider.OracleProviderDescriptor.Instance);
                OraFunctions.Free();
                OraMacros.Free();
            }
            finally
            {
            }
        }

        static OracleUniProvider()
        {
            // Each call runs that type's static constructor now if it has not run yet, so the
            // shared state in those units exists before RegisterProvider and the list setup below
            // use them.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRConnectionPool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DADump).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraConnectionPoolUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraServicesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraScriptProcessorUni).TypeHandle);
            // Queued before InitializeProvider runs, so the matching cleanup is already scheduled
            // once the descriptor is registered.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(OracleUniProvider.Finalization));
            InitializeProvider();
        }
        /// <summary>
        /// Registers the descriptor first, then replaces both static lists with new instances.
        /// </summary>
        public static void InitializeProvider()
        {
            UniProvider.UniProviders.RegisterProvider(TOracleUniProvider.OracleProviderDescriptor.Instance);
            OraFunctions = new TStringList();
            // USER needs no argument, so its template has no placeholder.
            OraFunctions.AddObject("USER", RuntimeHelpers.GetObjectValue("USER"));
            OraFunctions.AddObject("CHAR_LENGTH", RuntimeHelpers.GetObjectValue("LENGTH(%s)"));
            // Indexed slots swap the argument order: LOCATE(a, b) becomes INSTR(b, a), because
            // %1:s takes the second argument and %0:s the first.
            OraFunctions.AddObject("LOCATE", RuntimeHelpers.GetObjectValue("INSTR(%1:s, %0:s)"));
            OraFunctions.AddObject("SUBSTRING", RuntimeHelpers.GetObjectValue("SUBSTR(%s, %s, %s)"));
            // Two arguments become an infix expression: CONCAT(x, y) becomes x || y.
            OraFunctions.AddObject("CONCAT", RuntimeHelpers.GetObjectValue("%s || %s"));
            OraFunctions.AddObject("CHAR", RuntimeHelpers.GetObjectValue("CHR(%s)"));
            OraFunctions.AddObject("TRIM", RuntimeHelpers.GetObjectValue("TRIM(%s)"));
            OraFunctions.AddObject("TRUNCATE", RuntimeHelpers.GetObjectValue("TRUNC(%s, %s)"));
            OraFunctions.AddObject("CEILING", RuntimeHelpers.GetObjectValue("CEIL(%s)"));
            OraFunctions.AddObject("CURRENT_DATE", RuntimeHelpers.GetObjectValue("CURRENT_DATE"));
            OraFunctions.AddObject("YEAR", RuntimeHelpers.GetObjectValue("EXTRACT(YEAR FROM %s)"));
            OraFunctions.AddObject("MONTH", RuntimeHelpers.GetObjectValue("EXTRACT(MONTH FROM %s)"));
            OraFunctions.AddObject("DAY", RuntimeHelpers.GetObjectValue("EXTRACT(DAY FROM %s)"));
            // The three literal entries parse text with a fixed layout, so the argument must be a
            // quoted string written in exactly that pattern.
            OraFunctions.AddObject("__DATE_TIME_LITERAL", RuntimeHelpers.GetObjectValue("TO_DATE(%s, 'yyyy-mm-dd hh24:mi:ss')"));
            OraFunctions.AddObject("__DATE_LITERAL", RuntimeHelpers.GetObjectValue("TO_DATE(%s, 'yyyy-mm-dd')"));
            OraFunctions.AddObject("__TIME_LITERAL", RuntimeHelpers.GetObjectValue("TO_DATE(%s, 'hh24:mi:ss')"));
            // TODATE uses the same full date-and-time pattern as the __DATE_TIME_LITERAL entry.
            OraFunctions.AddObject("TODATE", RuntimeHelpers.GetObjectValue("TO_DATE(%s, 'yyyy-mm-dd hh24:mi:ss')"));
            OraFunctions.AddObject("TONUMBER", RuntimeHelpers.GetObjectValue("TO_NUMBER(%s)"));
            OraFunctions.AddObject("TOCHAR", RuntimeHelpers.GetObjectValue("TO_CHAR(%s)"));
            // Unlike OraFunctions, these entries carry no placeholders; each name maps straight to
            // fixed text, such as VARCHAR to VARCHAR2.
            OraMacros = new TStringList();
            OraMacros.AddObject("PROVIDER", RuntimeHelpers.GetObjectValue("Oracle"));
            OraMacros.AddObject("ORACLE", RuntimeHelpers.GetObjectValue(""));
            OraMacros.AddObject("DATETIME", RuntimeHelpers.GetObjectValue("DATE"));
            OraMacros.AddObject("DOUBLE", RuntimeHelpers.GetObjectValue("NUMBER"));
            OraMacros.AddObject("VARCHAR", RuntimeHelpers.GetObjectValue("VARCHAR2"));
        }
    }
}
