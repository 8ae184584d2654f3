/*
 * Holds a shared connection pool manager and a critical section in static fields. The static
 * constructor registers Finalization and then sets the manager to null and creates the lock.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Devart.Sdac.Units
{
	public sealed class MSConnectionPoolUni
	{
        internal static TMSConnectionPoolManager ConnectionPoolManager;
        internal static Elrevia.Vcl.TCriticalSection LockPoolManagerCreate;

        static MSConnectionPoolUni()
        {
            // Registration happens before the lock exists, so when the finalization list runs,
            // Finalization frees whatever the two fields hold at that point.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            InitializePoolState();
        }

        public static void Finalization()
         {
             try
             {
                 ConnectionPoolManager.Free();
                 ConnectionPoolManager=null;
                 LockPoolManagerCreate.Free();
             }
             finally
             {
             }
         }

        public static void InitializePoolState()
        {
            ConnectionPoolManager = null;
            LockPoolManagerCreate = new Elrevia.Vcl.TCriticalSection();
        }

		private static class PoolTypeRefs
		{
			private static TMSLocalConnectionPool TMSLocalConnectionPool;

			private static TMSConnectionPoolManager TMSConnectionPoolManager;
		}
	}
}
