/*
 * Owns the global provider registry and the helpers that move connection options to and from
 * "Prefix.Name=Value" text lines. The static constructor initializes the units this class depends
 * on and registers Finalization. RegisterProviders then builds UniProviders with one description
 * per supported database, so the registry is filled as soon as the class is first touched.
 * FillOptionsList writes lines in the format that ExtractOption parses back, and Finalization
 * frees the registry at shutdown.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.UniDac.Units
{
    public sealed class UniProvider
    {
        /// <summary>
        /// Set by RegisterProviders; Uni.CheckProviderName and Uni.GetServerList look providers up
        /// here by name.
        /// </summary>
        public static TUniProviders UniProviders;
        static UniProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniConsts).TypeHandle);
            Elrevia.Delphi.Units.System.Finalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            // Called last, so the registry is built only after the units it depends on have been
            // initialized.
            RegisterProviders();
        }
        /// <summary>
        /// Appends one line per option holding its default value, not a current one. For prefix
        /// "Oracle" and an option named "Direct", the line is "Oracle.Direct=" followed by the
        /// default rendered as text. Entries already in List are kept.
        /// </summary>
        public static void FillOptionsList([System.Runtime.InteropServices.In] string OptionPrefix, TOptionsList OptionsList, TStrings List)
        {
            int I;
            var loopTo = OptionsList.Count - 1;
            for (I = 0; I <= loopTo; I++)
                List.Add(OptionPrefix + "." + OptionsList[I].OptionName + "=" + OptionsList[I].GetAsString(OptionsList[I].GetDefaultValue()));
        }

        /// <summary>
        /// An unknown option name leaves List unchanged.
        /// </summary>
        public static void GetOptionValuesList([System.Runtime.InteropServices.In] string OptionName, TOptionsList OptionsList, TStrings List)
        {
            TOption Option = OptionsList.OptionByName(OptionName);
            if (Option != null)
                Option.GetValuesList(List);
        }

        /// <summary>
        /// Pos returns a 1-based position, or 0 when the text is absent. For "Oracle.Direct=True",
        /// P is 7 and P2 is 14, so the prefix is characters 1 to 6, "Oracle". The name is the 6
        /// characters from position 8, "Direct", and the value runs from position 15, "True". The
        /// outputs are ref parameters that are set only when found: a line with no "=" leaves all
        /// three unchanged, and a line with no prefix leaves OptionPrefix unchanged.
        /// </summary>
        public static void ExtractOption([System.Runtime.InteropServices.In] string Str, ref string OptionPrefix, ref string OptionName, ref string OptionValue)
        {
            int P;
            int P2;
            P = Elrevia.Delphi.Units.System.Pos(".", Str);
            P2 = Elrevia.Delphi.Units.System.Pos("=", Str);
            // A "." after the first "=" belongs to the value and is ignored. For "A=1.5", P is 4
            // and P2 is 2, so P becomes 0, the name is "A" and the value is "1.5".
            if (P > P2)
                P = 0;
            if (P > 0 && P2 > 0)
                OptionPrefix = Elrevia.Delphi.Units.System.Copy(Str, 1, P - 1);
            // With P at 0 the name starts at character 1 and runs up to the "=".
            if (P2 > 0)
                OptionName = Elrevia.Delphi.Units.System.Copy(Str, P + 1, P2 - P - 1);
            if (P2 > 0)
                OptionValue = Elrevia.Delphi.Units.System.Copy(Str, P2 + 1, Str?.Length ?? 0);
        }

        public static void WriteOptions(TOptionsList OptionsList, TStrings List, [Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference DestClass, TSetPropFunc SetPropFunc)
        {
        }
        /// <summary>
        /// Creates a new registry on each call and registers thirteen provider descriptions in it.
        /// </summary>
        public static void RegisterProviders()
        {
            UniProviders = new TUniProviders();
            UniProviders.RegisterProviderDesc("Access", "Access", "accessprovider", "Devart.UniDac.Access", "");
            UniProviders.RegisterProviderDesc("Advantage", "Advantage", "adsprovider", "Devart.UniDac.Advantage", "");
            UniProviders.RegisterProviderDesc("ASE", "ASE", "aseprovider", "Devart.UniDac.ASE", "");
            UniProviders.RegisterProviderDesc("DB2", "DB2", "db2provider", "Devart.UniDac.DB2", "");
            UniProviders.RegisterProviderDesc("DBF", "DBF", "dbfprovider", "Devart.UniDac.DBF", "");
            UniProviders.RegisterProviderDesc("InterBase", "InterBase", "ibprovider", "Devart.UniDac.InterBase", "IBDAC");
            UniProviders.RegisterProviderDesc("MySQL", "MySQL", "myprovider", "Devart.UniDac.MySQL", "MyDAC");
            UniProviders.RegisterProviderDesc("NexusDB", "NexusDB", "nexusprovider", "Devart.UniDac.NexusDB", "");
            UniProviders.RegisterProviderDesc("ODBC", "ODBC", "odbcprovider", "Devart.UniDac.ODBC", "");
            UniProviders.RegisterProviderDesc("Oracle", "Oracle", "oraprovider", "Devart.UniDac.Oracle", "ODAC");
            UniProviders.RegisterProviderDesc("PostgreSQL", "PostgreSQL", "pgprovider", "Devart.UniDac.PostgreSQL", "PgDAC");
            // This is the only entry whose first two arguments differ: the first contains a space
            // and the second does not.
            UniProviders.RegisterProviderDesc("SQL Server", "SQLServer", "msprovider", "Devart.UniDac.SQLServer", "SDAC");
            UniProviders.RegisterProviderDesc("SQLite", "SQLite", "liteprovider", "Devart.UniDac.SQLite", "");
        }

        /// <summary>
        /// Runs at shutdown through the handler registered in the static constructor, after
        /// RegisterProviders has set UniProviders.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                UniProviders.Free();
            }
            finally
            {
            }
        }
    }
}
