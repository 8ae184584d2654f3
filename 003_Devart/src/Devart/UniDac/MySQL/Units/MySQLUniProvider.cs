/*
 * Registers the MySQL provider with the provider registry and builds two name-to-text tables.
 * MyFunctions maps function names to MySQL SQL templates with %s placeholders, and MyMacros maps
 * macro names to replacement text. The static constructor forces many shared and MySQL units to
 * initialize first, registers Finalization, then fills the tables; Finalization unregisters the
 * provider and frees both lists. GetConnectionThreadID briefly opens a connection to read its
 * thread id, and RegisterComponent adds the provider class to a component category.
 */
namespace Devart.UniDac.MySQL.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.MyDac.Units;
    using Devart.UniDac.Units;
    using Devart.MyDac;
    
    
    public sealed class MySQLUniProvider {
        
        /// <summary>
        /// Public, unlike MyMacros, so code outside this assembly can read it. Each entry's object
        /// holds the template text for its name.
        /// </summary>
        public static TStringList MyFunctions;
        
        internal static TStringList MyMacros;
        
        static MySQLUniProvider() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyServicesUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyClassesUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyConnectionPoolUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyScriptProcessorUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyParserUni).TypeHandle);
            // Registered before InitializeProviderLists, so the handler is queued even though the
            // provider and lists are created only afterwards.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            MySQLUniProvider.InitializeProviderLists();
        }
        
        /// <summary>
        /// Connects first, reads the id through the connection's low-level interface, then
        /// disconnects in finally, so the disconnect runs even when the read or the cast throws. If
        /// InternalConnect itself throws, the try is never entered and no disconnect is attempted.
        /// </summary>
        public static int GetConnectionThreadID(TCustomDAConnection Connection) {
            TDBAccessUtils.InternalConnect(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection);
            try {
                // The hard cast throws InvalidCastException when the underlying connection is not
                // a TMySQLConnection, so this works only for connections of this provider.
                return (int)((TMySQLConnection)(TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection))).GetThreadId();
            }
            finally {
                TDBAccessUtils.InternalDisconnect(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection);
            }
        }
        
        public static void RegisterComponent() {
            // The array holds one class reference, the provider's factory instance, so only that
            // class is added under this category.
            Elrevia.Vcl.Units.Classes.RegisterComponents("UniDAC Providers", new ClassReference[] {
                        TMySQLUniProvider.MySQLUniProviderFactory.Instance});
        }
        
        public static void Finalization() {
            try {
                // Undoes the registration made at the start of InitializeProviderLists, before the
                // lists are freed.
                UniProvider.UniProviders.UnRegisterProvider(TMySQLUniProvider.MySQLUniProviderFactory.Instance);
                MyFunctions.Free();
                MyMacros.Free();
            }
            finally {
            }
        }
        
        public static void InitializeProviderLists() {
            UniProvider.UniProviders.RegisterProvider(TMySQLUniProvider.MySQLUniProviderFactory.Instance);
            MyFunctions = new TStringList();
            // In Format-style substitution the %s markers take arguments in order, so for
            // CHAR_LENGTH an argument col gives CHAR_LENGTH(col).
            MyFunctions.AddObject("USER", "USER()");
            MyFunctions.AddObject("CHAR_LENGTH", "CHAR_LENGTH(%s)");
            MyFunctions.AddObject("LOCATE", "LOCATE(%s, %s)");
            MyFunctions.AddObject("SUBSTRING", "SUBSTRING(%s, %s, %s)");
            MyFunctions.AddObject("CONCAT", "CONCAT(%s, %s)");
            MyFunctions.AddObject("CHAR", "CHAR(%s)");
            MyFunctions.AddObject("TRIM", "TRIM(%s)");
            MyFunctions.AddObject("TRUNCATE", "TRUNCATE(%s, %s)");
            MyFunctions.AddObject("CEILING", "CEILING(%s)");
            MyFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
            MyFunctions.AddObject("YEAR", "YEAR(%s)");
            MyFunctions.AddObject("MONTH", "MONTH(%s)");
            // DAY is the one date part here rendered with EXTRACT rather than a function of the
            // same name, unlike YEAR and MONTH.
            MyFunctions.AddObject("DAY", "EXTRACT(DAY FROM %s)");
            // Indexed placeholders reorder the arguments: given DAY, 3 and d as arguments 0, 1 and
            // 2, the template yields (d + INTERVAL '3' DAY).
            MyFunctions.AddObject("DATEADD", "(%2:s + INTERVAL \'%1:s\' %0:s)");
            MyFunctions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS DATETIME)");
            MyFunctions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
            MyFunctions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
            // TODATE shares its template with __DATE_TIME_LITERAL, so both produce the same CAST
            // to DATETIME.
            MyFunctions.AddObject("TODATE", "CAST(%s AS DATETIME)");
            MyFunctions.AddObject("TONUMBER", "CAST(%s AS DOUBLE)");
            MyFunctions.AddObject("TOCHAR", "CAST(%s AS CHAR)");
            // Macro names map to replacement text the same way, with the value stored as each
            // entry's object.
            MyMacros = new TStringList();
            MyMacros.AddObject("PROVIDER", "MySQL");
            MyMacros.AddObject("MYSQL", "");
            MyMacros.AddObject("DATETIME", "DATETIME");
            MyMacros.AddObject("DOUBLE", "DOUBLE");
            MyMacros.AddObject("VARCHAR", "VARCHAR");
        }
        
        private class MySQLProviderTypeRefs {
            
            private TMyConnectDialogService TMyConnectDialogService;
            
            private TMySqlFormatter TMySqlFormatter;
        }
    }
}
