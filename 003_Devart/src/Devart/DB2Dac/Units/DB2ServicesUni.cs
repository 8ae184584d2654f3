/*
 * Initializes the DB2 services unit. The static constructor forces the class constructors of its
 * dependencies, among them the ODBC units and DB2ClassesUni, then calls InitializeDB2Services,
 * whose body is empty. It registers no Finalization handler, and besides the nested references
 * class it exposes only two byte constants.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using TObject = System.Object;
using TMarshalByRefObject =System.MarshalByRefObject;
using Variant=System.Object;
using TNotifyEvent=Elrevia.Vcl.TNotifyEvent;

namespace Devart.DB2Dac.Units
{
  public sealed class DB2ServicesUni
  {
    /// <summary>
    /// Declares a private static field for each of the six listed types, each named the same as its
    /// type; only DB2ServicesUni can reach them.
    /// </summary>
    private static class DB2ServiceReferences
    {
        private static TDB2SequenceMode TDB2SequenceMode;
        private static TCustomDB2SQLGenerator TCustomDB2SQLGenerator;
        private static TCustomDB2DataSetUpdater TCustomDB2DataSetUpdater;
        private static TCustomDB2DataSetService TCustomDB2DataSetService;
        private static TDB2ScriptProcessor TDB2ScriptProcessor;
        private static TDB2ServerEnumerator TDB2ServerEnumerator;
    }

    #region Constants

    /// <summary>
    /// prKeySequence and prSequenceMode are consecutive byte values, 101 and 102, so they stay
    /// distinct.
    /// </summary>
    public const byte prKeySequence = 101;
    public const byte prSequenceMode = 102;
    #endregion

    #region Initialization&Finalization
    static DB2ServicesUni() /* Initialization */
    {
        // RunClassConstructor runs each listed type's static constructor if it has not run yet.
        // The order here, ending with DAConsts, is the order in which dependencies are made ready
        // before InitializeDB2Services.
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DB2ClassesUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      InitializeDB2Services();
    }

    /// <summary>
    /// Empty; called once by the static constructor as its last step.
    /// </summary>
    public static void InitializeDB2Services()
    {
    }

    #endregion Initialization&Finalization
  }

}
