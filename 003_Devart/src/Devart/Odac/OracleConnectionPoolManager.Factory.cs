/*
 * Supplies the class reference for OracleConnectionPoolManager, whose GetConnection sends every
 * request to the one OracleConnectionPoolManager kept in OraConnectionPool. It also lets
 * TOraConnectionPoolManager pick a pool implementation for each set of connection parameters from
 * their pooling type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The class references of the two pool managers: GetConnection creates the process-wide
	// manager on first use (under the unit's lock) and takes a connection from it.

	public partial class OracleConnectionPoolManager
	{
		[CLSCompliant(false), ComVisible(false)]
		public class PoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory
		{
			public static new PoolManagerFactory Instance;

			public PoolManagerFactory()
			{
				FInstanceTypeHandle = typeof(OracleConnectionPoolManager).TypeHandle;
				FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			}

			/// <summary>
			/// Creates the singleton reference first, then runs the outer class's static
			/// constructor, so both are initialized together on first use.
			/// </summary>
			static PoolManagerFactory()
			{
				Instance = new PoolManagerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OracleConnectionPoolManager).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new OracleConnectionPoolManager();
			}

			/// <summary>
			/// LockPoolManagerCreate serializes creation of the shared manager, so concurrent first
			/// calls still create only one. The SQL monitor class of the call that creates it is
			/// the one kept; values passed by later callers are ignored.
			/// </summary>
			public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
			{
				OraConnectionPool.LockPoolManagerCreate.Enter();
				try
				{
					if (OraConnectionPool.ConnectionPoolManager == null)
					{
						OraConnectionPool.ConnectionPoolManager = new OracleConnectionPoolManager();
						OraConnectionPool.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					OraConnectionPool.LockPoolManagerCreate.Leave();
				}
				// The connection is requested after the lock is released, so only creation of the
				// manager is serialized here, not the taking of connections.
				return OraConnectionPool.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
			}
		}
	}

	public partial class TOraConnectionPoolManager
	{
		/// <summary>PoolingType picks the pool class: local, OCI session pool or MTS.</summary>
		protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
		{
			TCRConnectionPool Result;
			// The cast requires the parameters to be TOraConnectionParameters.
			TOraPoolingType PoolingType = ((TOraConnectionParameters)ConnectionParameters).PoolingType;
			if (PoolingType == TOraPoolingType.optLocal)
				Result = new TOraLocalConnectionPool(this, ConnectionParameters);
			else if (PoolingType == TOraPoolingType.optOCI)
				Result = new TOraOCIConnectionPool(this, ConnectionParameters);
			else if (PoolingType == TOraPoolingType.optMTS)
				Result = new TOraMTSConnectionPool(this, ConnectionParameters);
			else
			{
				// Any other pooling type yields no pool and raises an assertion failure instead.
				Result = null;
				Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraConnectionPoolUni.pas", 382);
			}
			return Result;
		}
	}
}
