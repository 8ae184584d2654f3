/*
 * Holds the process-wide connection pool manager for this unit, along with a critical section
 * created alongside it. The static constructor first forces the static constructors of the units
 * this code depends on to run. It then registers Finalization with the System unit's finalization
 * list and sets up the two fields. The manager field starts out null, and nothing here creates it.
 * Finalization releases both objects.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;

namespace Devart.ADSDac.Units {
	public sealed class ADSConnectionPoolUni {
		#region Fields
		
		/// <summary>
		/// Set to null by InitializePoolFields and cleared again after it is freed in Finalization.
		/// </summary>
		internal static TADSConnectionPoolManager ConnectionPoolManager;
		/// <summary>
		/// Created by InitializePoolFields and freed by Finalization, so it exists between those
		/// two calls.
		/// </summary>
		internal static TCriticalSection LockPoolManagerCreate;
		#endregion 
		
		static ADSConnectionPoolUni() {
			// RunClassConstructor runs each type's static constructor at most once, so dependency
			// units are initialized in this listed order before this unit's fields.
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
			RuntimeHelpers.RunClassConstructor(typeof(ADSClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			// Finalization is registered before the fields exist, so the pool manager and lock are
			// released only through the System unit's finalization list.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			InitializePoolFields();
		}
		
		#region Methods
		public static void Finalization() {
			try {
				ConnectionPoolManager.Free();
				// Nulled after freeing so the static field does not keep a reference to a released
				// manager.
				ConnectionPoolManager = null;
				LockPoolManagerCreate.Free();
			} finally {
			}
		}
		
		public static void InitializePoolFields() {
			ConnectionPoolManager = null;
			LockPoolManagerCreate = new TCriticalSection();
		}
		#endregion 
	}
}
