/*
 * Forces the static constructors of its dependency units to run first, then runs this unit's own
 * static setup. It also defines the constant pool statistics count. RunClassConstructor runs a
 * type's static constructor at most once, so this list only sets the order for units that have not
 * yet been initialized.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac.Units
{
public sealed class CRConnectionPool {
		/// <summary>
		/// As a const, the value 8 is copied into callers at compile time, so changing it means
		/// rebuilding every caller.
		/// </summary>
		public const byte StatisticsCount = 8;

		class PoolState {
			TCRConnectionPool TCRConnectionPool;
			TCRConnection[] TCRConnectionsArray;
			int[] TIntegerArray;
			int[] TStatisticsArray;
            TCRLocalConnectionPool TCRLocalConnectionPool;
			TValidateThread TValidateThread;
			TCRConnectionPoolManager TCRConnectionPoolManager;
		}
		/// <summary>
		/// If any listed static constructor throws, the caller sees a TypeInitializationException,
		/// and InitializeStatics is never reached.
		/// </summary>
		static CRConnectionPool() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DASQLMonitor).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
        // Runs only after every unit above has been triggered, so setup added to InitializeStatics
        // can depend on them.
        InitializeStatics();
		}

		public static void InitializeStatics() {
		}

	}
}
