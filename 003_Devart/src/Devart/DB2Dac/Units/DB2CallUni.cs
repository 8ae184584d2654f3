/*
 * Keeps one shared TDB2Cli instance, created on first request under a critical section that is
 * also passed to that instance. The static constructor builds the lock through InitializeState and
 * registers Finalization, which frees the lock, with the Delphi runtime's finalization list.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart;
using Devart.Dac.Units;
using Devart.DB2Dac.Units;
using Devart.ODBCDac.Units;
using System.Runtime.CompilerServices;

namespace Devart.DB2Dac.Units
{
	/// <summary>
	///  Direct access to DB2 CLI library
	/// </summary>
    public sealed class DB2CallUni
    {
        public const string DB2DLLName = "db2cli.dll";
        public const string DB2DLL = "db2cli.dll";

        internal static TDB2Cli DB2Cli;
        internal static TCriticalSection LockDB2Cli;

        static DB2CallUni()
        {
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            InitializeState();
        }

        public static TDB2Cli GetDB2Cli()
        {
            LockDB2Cli.Enter();
            try
            {
                // The check sits inside the lock so that two threads calling at once cannot both
                // build an instance.
                if (DB2Cli == null)
                    DB2Cli = new TDB2Cli(LockDB2Cli);
            }
            finally
            {
                LockDB2Cli.Leave();
            }
            TDB2Cli result = DB2Cli;
			return result;
        }

        public static void Finalization()
        {
            try
            {
                LockDB2Cli.Free();
            }
            finally
            {
            }
        }

        public static void InitializeState()
        {
            LockDB2Cli = new TCriticalSection();
            DB2Cli = null;
        }
    }
}
