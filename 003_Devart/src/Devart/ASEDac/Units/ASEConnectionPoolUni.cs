/*
 * Sets up process-wide state for ASE connection pooling. The static constructor first forces the
 * listed units' class constructors to run. It then registers Finalization with
 * Elrevia.Delphi.Units.System.AddFinalization and calls InitializePoolManager, which leaves
 * ConnectionPoolManager null and puts a fresh TCriticalSection in LockPoolManagerCreate. Both
 * fields are internal static, so other code in the assembly can read them. Finalization frees the
 * manager, clears its field and frees the lock.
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
  public sealed class ASEConnectionPoolUni
  {
    /// <summary>
    /// Declares one private static field of each pool type, each named the same as its type; the
    /// nested class is private, so only ASEConnectionPoolUni can reach them.
    /// </summary>
    private static class ASEConnectionPoolReferences
    {
        private static TASELocalConnectionPool TASELocalConnectionPool;
        private static TASEConnectionPoolManager TASEConnectionPoolManager;
    }

    #region Implementation Part

    #region private Declarations
    /// <summary>
    /// Null after InitializePoolManager; no code in this class assigns an instance to it.
    /// </summary>
    internal static TASEConnectionPoolManager ConnectionPoolManager;
    internal static TCriticalSection LockPoolManagerCreate;
    #endregion private Declarations

    #region Initialization&Finalization
    static ASEConnectionPoolUni() /* Initialization */
    {
        // RunClassConstructor runs each listed type's static constructor at most once, so the
        // units this one depends on are initialized, in this order, before the pool state is set.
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
        RuntimeHelpers.RunClassConstructor(typeof(ASEClassesUni).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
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
        ConnectionPoolManager = null;
        LockPoolManagerCreate = new TCriticalSection();
    }

    #endregion Initialization&Finalization

    #endregion Implementation Part
  }

}
