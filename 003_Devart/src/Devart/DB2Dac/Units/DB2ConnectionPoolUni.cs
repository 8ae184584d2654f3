/*
 * Holds process-wide state for DB2 connection pooling. The static constructor forces its
 * dependencies' class constructors, ending with DB2ClassesUni, and registers Finalization through
 * Elrevia.Delphi.Units.System.AddFinalization. It then calls InitializePoolManager, which leaves
 * ConnectionPoolManager null and creates LockPoolManagerCreate. Both fields are internal static
 * and shared across the assembly. Finalization frees the manager, clears its field and frees the
 * lock.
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
  public sealed class DB2ConnectionPoolUni
  {
    /// <summary>
    /// Declares a private static field of each DB2 pool type, each named the same as its type.
    /// </summary>
    private static class DB2ConnectionPoolReferences
    {
        private static TDB2LocalConnectionPool TDB2LocalConnectionPool;
        private static TDB2ConnectionPoolManager TDB2ConnectionPoolManager;
    }

    #region Implementation Part

    #region private Declarations
    internal static TDB2ConnectionPoolManager ConnectionPoolManager;
    /// <summary>
    /// Created by InitializePoolManager, which the static constructor calls; Finalization frees it
    /// after the manager.
    /// </summary>
    internal static TCriticalSection LockPoolManagerCreate;
    #endregion private Declarations

    #region Initialization&Finalization
    static DB2ConnectionPoolUni() /* Initialization */
    {
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DB2ClassesUni).TypeHandle);
      // Registration comes before InitializePoolManager, so Finalization is already handed to
      // AddFinalization when the fields are set.
      Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
      InitializePoolManager();
    }

    public static void Finalization()
    {
      try 
      {
        ConnectionPoolManager.Free();
        ConnectionPoolManager = null;
        LockPoolManagerCreate.Free();
      }
      finally
      {
      }
    }

    public static void InitializePoolManager()
    {
        // Setting null here makes a later direct call of this public method reset the manager
        // reference as well as replace the lock.
        ConnectionPoolManager = null;
        LockPoolManagerCreate = new TCriticalSection();
    }

    #endregion Initialization&Finalization

    #endregion Implementation Part
  }

}
