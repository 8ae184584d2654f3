/*
 * Initializes the ASE services unit by forcing the class constructors of its dependencies, among
 * them ASEClassesUni and ASEParserUni, then calling InitializeASEServices, whose body is empty.
 * Unlike the pool and parser units, it registers no Finalization handler and holds no static state
 * of its own beyond the nested references class. Because ASEParserUni is listed, its keyword table
 * is built before this constructor finishes.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using TObject = System.Object;
using TMarshalByRefObject =System.MarshalByRefObject;
using Variant=System.Object;
using TNotifyEvent=Elrevia.Vcl.TNotifyEvent;

namespace Devart.ASEDac.Units
{
  public sealed class ASEServicesUni
  {
    /// <summary>
    /// Declares a private static field for each of the four service types, each named the same as
    /// its type; the nested class is private, so only ASEServicesUni can reach them.
    /// </summary>
    private static class ASEServiceReferences
    {
        private static TCustomASEDataSetUpdater TCustomASEDataSetUpdater;
        private static TCustomASEDataSetService TCustomASEDataSetService;
        private static TASEScriptProcessor TASEScriptProcessor;
        private static TASEServerEnumerator TASEServerEnumerator;
    }

    #region Initialization&Finalization
    static ASEServicesUni() /* Initialization */
    {
        // Each RunClassConstructor call runs that type's static constructor if it has not yet run,
        // so the listed units, from the Delphi System unit through DAConsts, are ready in this
        // order before InitializeASEServices is called.
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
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
        RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(ASEParserUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      InitializeASEServices();
    }

    /// <summary>
    /// Empty; the static constructor calls it once, as its last step.
    /// </summary>
    public static void InitializeASEServices()
    {
    }

    #endregion Initialization&Finalization
  }

}
