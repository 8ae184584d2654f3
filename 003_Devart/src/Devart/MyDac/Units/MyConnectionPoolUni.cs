/*
 * Holds a shared connection pool manager and a lock for creating it; the static constructor
 * registers teardown, then starts with no manager and a new lock.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.MyDac.Units
{
	public sealed class MyConnectionPoolUni
	{
		internal static TMyConnectionPoolManager ConnectionPoolManager;
		internal static TCriticalSection LockPoolManagerCreate;
		public static void Finalization()
		{
			try
			{
				ConnectionPoolManager.Free();
				ConnectionPoolManager = null;
				LockPoolManagerCreate.Free();
			}
			finally {}
		}
		public static void InitializePoolState()
		{
			ConnectionPoolManager = null;
			LockPoolManagerCreate = new TCriticalSection();
		}
		static MyConnectionPoolUni()
		{
			// Registered before the fields are set, so Finalization runs at exit and frees both.
			Elrevia.Delphi.Units.System.AddExitProc(new _FinalizeHandler(Finalization));
			InitializePoolState();
		}
	}
}
