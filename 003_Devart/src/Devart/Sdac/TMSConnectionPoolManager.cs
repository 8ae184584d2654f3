/*
 * Hands out connections from one process-wide TMSConnectionPoolManager held in MSConnectionPoolUni
 * and creates that manager on the first request. LockPoolManagerCreate guards the creation, while
 * the connection itself is fetched after the lock is released.
 */
namespace Devart.Sdac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.Sdac.MSConnectionPoolUni")]
public partial class TMSConnectionPoolManager : TCRConnectionPoolManager
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public new partial class ConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory{
		public static new ConnectionPoolManagerFactory Instance;
		public ConnectionPoolManagerFactory()
		{
			FInstanceTypeHandle = typeof(TMSConnectionPoolManager).TypeHandle;
			FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
		}

		static ConnectionPoolManagerFactory(){
			Instance = new TMSConnectionPoolManager.ConnectionPoolManagerFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TMSConnectionPoolManager).TypeHandle);
		}

		public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
		{
			// The null check and the assignment both sit inside the lock, so concurrent first
			// calls create only one manager.
			Units.MSConnectionPoolUni.LockPoolManagerCreate.Enter();
			try 
			{
				if (Units.MSConnectionPoolUni.ConnectionPoolManager == null){
					Units.MSConnectionPoolUni.ConnectionPoolManager = new TMSConnectionPoolManager();
					// SQLMonitorClass comes only from the call that creates the manager; later
					// calls passing another monitor class do not change it.
					Units.MSConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
				}
			}
			finally
			{
				Units.MSConnectionPoolUni.LockPoolManagerCreate.Leave();
			}
			return Units.MSConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters); //return connection from internally stored pool manager
		}

		/// <summary>
		/// Returns a separate manager, not the shared one that GetConnection uses.
		/// </summary>
		public override object CreateInstance(){
			return new TMSConnectionPoolManager();
		}
	}
}
}
