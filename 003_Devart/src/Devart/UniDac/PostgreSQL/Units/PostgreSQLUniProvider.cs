/*
 * Wires the PostgreSQL provider into the UniDAC provider framework. The static constructor first
 * forces the initializers of the runtime, data-access and PostgreSQL units it lists. It then
 * registers Finalization as an exit procedure and calls InitializeLookupTables. That method adds
 * the provider descriptor to the global provider registry and fills two shared lists: one pairs
 * portable function names with PostgreSQL SQL templates, the other pairs macro names with
 * PostgreSQL text. Finalization unregisters the descriptor and frees both lists.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.UniDac.Units;
using Devart.PgDac.Units;

namespace Devart.UniDac.PostgreSQL.Units
{
  public sealed class PostgreSQLUniProvider
  {
    /// <summary>
    /// Owned by this class: created in InitializeLookupTables and freed in Finalization.
    /// </summary>
    internal static TStringList PgFunctions;
    /// <summary>
    /// Pairs each macro name with its replacement text; it has the same lifetime as PgFunctions.
    /// </summary>
    internal static TStringList PgMacros;
    
    /// <summary>
    /// Adds the provider descriptor to the "UniDAC Providers" component palette page; this is
    /// separate from the registry entry made by InitializeLookupTables.
    /// </summary>
    public static void RegisterComponent()
    {
      Elrevia.Vcl.Units.Classes.RegisterComponents("UniDAC Providers", new Elrevia.Delphi.ClassReference[] { TPostgreSQLUniProvider.PostgreSQLProviderDescriptor.Instance2 });
  }
    
    public static void InitializeLookupTables()
    {
      Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TPostgreSQLUniProvider.PostgreSQLProviderDescriptor.Instance2);
      // Templates use Delphi Format placeholders. A plain %s takes the next argument, %n:s takes
      // argument n, and a later plain %s continues after n.
      PgFunctions = new TStringList();
      PgFunctions.AddObject("USER", "USER()");
      PgFunctions.AddObject("CHAR_LENGTH", "CHAR_LENGTH(%s)");
      // The indexes reverse the two arguments, so LOCATE('b', s) becomes STRPOS(s, 'b').
      PgFunctions.AddObject("LOCATE", "STRPOS(%1:s, %0:s)");
      PgFunctions.AddObject("SUBSTRING", "SUBSTRING(%s, %s, %s)");
      PgFunctions.AddObject("CONCAT", "%s || %s");
      PgFunctions.AddObject("CHAR", "CHR(%s)");
      PgFunctions.AddObject("TRIM", "TRIM(%s)");
      PgFunctions.AddObject("TRUNCATE", "TRUNC(%s, %s)");
      PgFunctions.AddObject("CEILING", "CEILING(%s)");
      PgFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
      PgFunctions.AddObject("YEAR", "EXTRACT(YEAR FROM %s)");
      PgFunctions.AddObject("MONTH", "EXTRACT(MONTH FROM %s)");
      PgFunctions.AddObject("DAY", "EXTRACT(DAY FROM %s)");
      // With the arguments (DAY, 3, d) this yields "(d + INTERVAL' 3 DAY')": the date comes last
      // in the input but first in the output.
      PgFunctions.AddObject("DATEADD", "(%2:s + INTERVAL' %1:s %0:s')");
      // The leading %s takes argument 0, so (DAY, a, b) yields "EXTRACT(DAY FROM (b - a))", which
      // subtracts the first date from the second.
      PgFunctions.AddObject("DATEDIFF", "EXTRACT(%s FROM (%2:s - %1:s))");
      PgFunctions.AddObject("__DATE_TIME_LITERAL", "TIMESTAMP %s");
      PgFunctions.AddObject("__DATE_LITERAL", "DATE %s");
      PgFunctions.AddObject("__TIME_LITERAL", "TIME %s");
      PgFunctions.AddObject("TODATE", "CAST(%s AS TIMESTAMP)");
      PgFunctions.AddObject("TONUMBER", "CAST(%s AS NUMERIC)");
      PgFunctions.AddObject("TOCHAR", "CAST(%s AS VARCHAR)");
      // Macro values are substituted text; DATETIME and DOUBLE map to PostgreSQL's TIMESTAMP and
      // DOUBLE PRECISION type names.
      PgMacros = new TStringList();
      PgMacros.AddObject("PROVIDER", "PostgreSQL");
      PgMacros.AddObject("POSTGRESQL", "");
      PgMacros.AddObject("DATETIME", "TIMESTAMP");
      PgMacros.AddObject("DOUBLE", "DOUBLE PRECISION");
      PgMacros.AddObject("VARCHAR", "VARCHAR");
  }
    
    public static void Finalization()
    {
      // Runs through the exit procedure registered in the static constructor.
      Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TPostgreSQLUniProvider.PostgreSQLProviderDescriptor.Instance2);
      PgFunctions.Free();
      PgMacros.Free();
  }
    
    static PostgreSQLUniProvider()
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
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVioTcp).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgParserUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgClassesUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgObjectsUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgConnectionPoolUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgServicesUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgScriptProcessorUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgSQLNetUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgSQLProtocolUni).TypeHandle);
      // Registered before InitializeLookupTables runs, so the exit procedure is already in place
      // once the provider entry and the lists exist.
      Elrevia.Delphi.Units.System.AddExitProc(new Elrevia.Delphi._FinalizeHandler(Finalization));
      InitializeLookupTables();
  }
}
}
