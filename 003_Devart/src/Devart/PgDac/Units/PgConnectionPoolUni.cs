/*
 * Holds a shared pool manager reference and the critical section paired with it, and ties both to
 * startup and shutdown. The static constructor forces its dependency units to initialize in a
 * fixed order and registers Finalization with the runtime. It then calls InitializePoolManager,
 * which leaves the manager null and creates the lock. At shutdown, Finalization frees the manager
 * if one exists and then the lock.
 */
namespace Devart.PgDac.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac.Units;
    using Devart.PgDac;
    
    
    public sealed class PgConnectionPoolUni {
        
        /// <summary>
        /// Starts null, and nothing in this unit assigns an instance, so Finalization must allow
        /// for it never having been set; the null-conditional call does that.
        /// </summary>
        internal static TPgConnectionPoolManager ConnectionPoolManager;
        
        /// <summary>
        /// Created by InitializePoolManager and freed last in Finalization. Unlike the manager, it
        /// is freed without a null check, so it must exist by shutdown.
        /// </summary>
        internal static TCriticalSection LockPoolManagerCreate;
        
        static PgConnectionPoolUni() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            // Registered before InitializePoolManager runs, so the handler is in place even though
            // the fields are filled only afterwards.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            PgConnectionPoolUni.InitializePoolManager();
        }
        
        public static void Finalization() {
            try {
                ConnectionPoolManager?.Free();
                // Cleared after Free so that no later reader finds a reference to a freed object.
                ConnectionPoolManager = null;
                LockPoolManagerCreate.Free();
            }
            finally {
            }
        }
        
        public static void InitializePoolManager() {
            ConnectionPoolManager = null;
            LockPoolManagerCreate = new TCriticalSection();
        }
        
        private class PgConnectionPoolTypeRefs {
            
            private TPgLocalConnectionPool TPgLocalConnectionPool;
            
            private TPgConnectionPoolManager TPgConnectionPoolManager;
        }
    }
}
