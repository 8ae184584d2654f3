/*
 * Class references for the MySQL connection pool manager and local pool. The manager factory's
 * GetConnection creates, once and under a lock, a single unit-wide TMyConnectionPoolManager held
 * in MyConnectionPoolUni.ConnectionPoolManager, then asks that manager for a connection matching
 * the parameters. The local pool factory builds one pool for a manager and a parameter set.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Devart.Dac;
	using Devart.MyDac;
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyConnectionPoolUni")]
	public partial class TMyConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class ConnectionPoolManagerFactory : Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerFactory
		{
			public static new ConnectionPoolManagerFactory Instance;
			public ConnectionPoolManagerFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMyConnectionPoolManager).TypeHandle;
				this.FClassParent = Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			}
			
			static ConnectionPoolManagerFactory()
			{
				ConnectionPoolManagerFactory.Instance = new Devart.MyDac.TMyConnectionPoolManager.ConnectionPoolManagerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyConnectionPoolManager).TypeHandle);
			}
			
			/// <summary>
			/// Works on the unit-wide manager, not on a manager this factory built; the factory
			/// only decides when that manager comes into being.
			/// </summary>
			public override Devart.Dac.TCRConnection GetConnection(Devart.Dac.TCRConnectionParameters ConnectionParameters, Devart.Dac.TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
			{
				Devart.Dac.TCRConnection Result;
				// The lock keeps two threads from both seeing null and each creating a manager;
				// with it, the first caller creates it and later callers reuse it.
				Devart.MyDac.Units.MyConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					if (Devart.MyDac.Units.MyConnectionPoolUni.ConnectionPoolManager == null)
					{
						Devart.MyDac.Units.MyConnectionPoolUni.ConnectionPoolManager = new Devart.MyDac.TMyConnectionPoolManager();
						// SQLMonitorClass is taken only from the call that creates the manager; a
						// different monitor class passed later is ignored.
						Devart.MyDac.Units.MyConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{ Devart.MyDac.Units.MyConnectionPoolUni.LockPoolManagerCreate.Leave(); }
				// Called after the lock is released, so getting a connection does not hold up
				// other callers at the creation check.
				Result = Devart.MyDac.Units.MyConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				return Result;
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMyConnectionPoolManager();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyConnectionPoolUni")]
	public partial class TMyLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class LocalConnectionPoolFactory : Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolFactory
		{
			public static new LocalConnectionPoolFactory Instance;
			public LocalConnectionPoolFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMyLocalConnectionPool).TypeHandle;
				this.FClassParent = Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolFactory.Instance;
			}
			
			static LocalConnectionPoolFactory()
			{
				LocalConnectionPoolFactory.Instance = new Devart.MyDac.TMyLocalConnectionPool.LocalConnectionPoolFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyLocalConnectionPool).TypeHandle);
			}
			
			/// <summary>
			/// Each pool belongs to one manager and one set of connection parameters, both given to
			/// the TMyLocalConnectionPool constructor.
			/// </summary>
			public override System.Object CreateInstance(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters)
			{
				System.Object Result;
				Result = new Devart.MyDac.TMyLocalConnectionPool(Manager, ConnectionParameters);
				return Result;
			}
		}
	}
}
