using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;

using Devart.ODBCDac;


namespace Devart.ASEDac
{
  using static Devart.ASEDac.Units.ASEConnectionPoolUni;

  /// <summary>
  /// TASEConnectionPoolManager is a connection pool manager used by default for all TASEConnection objects if connection pooling is on.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEConnectionPoolUni")]
  public partial class TASEConnectionPoolManager : TCRConnectionPoolManager
  {
#region Class TASEConnectionPoolManager.® 
    /// <summary>
    /// A class that stores information about the 'TASEConnectionPoolManager.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASEConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory
    {
      public static new ASEConnectionPoolManagerFactory Instance;
      public static ASEConnectionPoolManagerFactory Prototype => Instance;
      /// <summary>
      /// Records TASEConnectionPoolManager as the produced type, under the common pool manager
      /// factory.
      /// </summary>
      public ASEConnectionPoolManagerFactory()
      {
        FInstanceTypeHandle = typeof(TASEConnectionPoolManager).TypeHandle;
        
        this.FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
      }
      
      static ASEConnectionPoolManagerFactory()
      {
        // Instance is set before the manager class is initialized, so that class's static
        // constructor sees it assigned.
        Instance = new ASEConnectionPoolManagerFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASEConnectionPoolManager).TypeHandle);
      }
      
      /// <summary>
      /// Returns a connection from connection pool.
      /// </summary>
      public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
      {
        // The lock serializes only the creation of the shared ConnectionPoolManager, so concurrent
        // first calls cannot each create one.
        LockPoolManagerCreate.Enter();
        try
        {
          if (ConnectionPoolManager == null)
          {
            // The manager is created lazily on the first request and then reused by every later
            // call.
            ConnectionPoolManager = new TASEConnectionPoolManager();
            // The monitor class is taken only from the call that creates the manager;
            // SQLMonitorClass passed on later calls is not applied here.
            ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
          }
        }
        finally
        {
          LockPoolManagerCreate.Leave();
        }
        
        // Runs after the lock is released, so handing out connections is not serialized by
        // LockPoolManagerCreate.
        TCRConnection __result = ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
        return __result;
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASEConnectionPoolManager"></see> class instance.
      /// </summary>
      public override object CreateInstance()
      {
        return new TASEConnectionPoolManager();
      }
    }
    
#endregion Class TASEConnectionPoolManager.®
  
  }
  
  
  /// <summary>
  /// A single pool of connections.
  /// </summary>
  [TUnitNameAttribute("Devart.ASEDac.ASEConnectionPoolUni")]
  public partial class TASELocalConnectionPool : TCRLocalConnectionPool
  {
#region Class TASELocalConnectionPool.® 
    /// <summary>
    /// A class that stores information about the 'TASELocalConnectionPool.®' members and provides an object for their getting.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public new partial class ASELocalConnectionPoolFactory : TCRLocalConnectionPool.LocalConnectionPoolFactory
    {
      public static new ASELocalConnectionPoolFactory Instance;
      public ASELocalConnectionPoolFactory()
      {
        FInstanceTypeHandle = typeof(TASELocalConnectionPool).TypeHandle;
        
        this.FClassParent = TCRLocalConnectionPool.LocalConnectionPoolFactory.Instance;
      }
      
      static ASELocalConnectionPoolFactory()
      {
        Instance = new ASELocalConnectionPoolFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TASELocalConnectionPool).TypeHandle);
      }
      
      /// <summary>
      /// Creates a <see cref="Devart.ASEDac.TASELocalConnectionPool"></see> class instance.
      /// </summary>
      public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
      {
        // Every local pool is tied to the manager and the connection parameters it was created
        // for.
        return new TASELocalConnectionPool(Manager, ConnectionParameters);
      }
    }
    
#endregion Class TASELocalConnectionPool.®
  
  }
  
}
