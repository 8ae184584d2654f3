/*
 * Holds one process-wide Oracle pool manager and a critical section for guarding its creation, and
 * copies pooled connection settings onto a connection. The static constructor first forces the
 * class constructors of the units it depends on to run. It then registers Finalization and calls
 * Initialize, so the lock exists before any other member is used. Finalization releases both
 * shared objects, while SetParameters does not touch that shared state.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Odac.Units
{
	public sealed class OraConnectionPool
	{
		public const byte prPoolingType = 101;
		
		/// <summary>
		/// Starts null in Initialize and is freed and reset to null in Finalization; nothing in
		/// this class creates it.
		/// </summary>
		internal static OracleConnectionPoolManager ConnectionPoolManager;
		  
		/// <summary>
		/// Created in Initialize and freed in Finalization.
		/// </summary>
		internal static TCriticalSection LockPoolManagerCreate;
		
		static OraConnectionPool()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraError).TypeHandle);
			// Registered before Initialize runs, so teardown is queued as soon as the class is set
			// up.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			Initialize();
		}
		
		/// <summary>
		/// Copies each setting from Parameters onto Connection through SetProp with numeric
		/// property codes, then attaches the error handler.
		/// </summary>
		internal static void SetParameters(OraConnection Connection, OraConnectionParameters Parameters)
		{
			// The call style is set only when the possible styles are anything other than exactly
			// Oci80; otherwise the connection's current style is left unchanged.
			if (OraCall.PossibleOCICallStyles != CallStyleFlags.Oci80)
			{
				// UseOCI7 forces the OCI 7.3 style; any other value applies the global
				// OCICallStyle.
				if (Parameters.UseOCI7 == true)
					Connection.SetOCICallStyle(CallStyleKind.OCI73);
				else 
					Connection.SetOCICallStyle(OraCall.OCICallStyle);
			}
			
			Connection.SetProp(1008, Parameters.ConnectMode);
			Connection.SetProp(1043, Parameters.Direct);
			Connection.SetProp(1042, Parameters.HomeName);
			Connection.SetProp(1023, Parameters.UseUnicode);
			Connection.SetProp(1033, Parameters.StatementCache);
			Connection.SetProp(1034, Parameters.StatementCacheSize);
			Connection.SetProp(1031, Parameters.ConnectionTimeout);
			Connection.SetProp(1045, Parameters.OptimizerMode);
			Connection.SetProp(1044, Parameters.ClientIdentifier);
			Connection.SetProp(1047, Parameters.Schema);
			
			Connection.set_OnError(Parameters.OnError);
		}
		
		public static void Finalization()
		{
			try
			{
				// The manager is freed before the lock and set to null, so no reference to the
				// freed object remains.
				ConnectionPoolManager.Free();
				ConnectionPoolManager = null;
				LockPoolManagerCreate.Free();
			}
			finally
			{
			}
		}
		
		public static void Initialize()
		{
			// Leaves the manager uncreated; only the lock is built here.
			ConnectionPoolManager = null;
			LockPoolManagerCreate = new TCriticalSection();
		}

	}
}
