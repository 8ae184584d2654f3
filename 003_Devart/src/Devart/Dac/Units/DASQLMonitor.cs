/*
 * Builds readable labels for objects: a numeric ID taken from the hash code, and a name that
 * prefers a component's Name and otherwise uses the class name plus the hex ID. A helper joins
 * strings with a separator and skips empty parts. The static constructor initializes the
 * dependency units first and then clears the debug-form callback.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac.Units
{
public sealed partial class DASQLMonitor {
		public static  CallStackProc GetCallStackProc;
		static DASQLMonitor() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBMonitorClient).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBMonitorMessages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
			// CRConnectionPool's static constructor triggers this class in turn. On one thread the
			// runtime neither reruns nor waits for a type that is already initializing, so
			// whichever class starts second sees the first one before its own final setup line has
			// run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRConnectionPool).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
        ClearDebugFormProc();
		}
		public static uint GetObjectID(object Obj) {
			uint Result;
			if (Obj == null) {
				Result = 0;
			}
			else {
				// In an unchecked context a negative hash wraps, so -1 becomes 4294967295.
				// Distinct objects can share an ID, because hash codes are not unique.
				Result = (uint)Obj.GetHashCode();
			}
			return Result;
		}

        public static string GetObjectName(object Obj) {
			 string Result;
            if (Obj is System.ComponentModel.Component && Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.TComponentHelper.get_Name( Obj as System.ComponentModel.Component), "") != 0) {
				Result = Elrevia.Vcl.TComponentHelper.get_Name( Obj as System.ComponentModel.Component);
			}
			else {
				// IntToHex pads to at least 8 digits, so an object with ID 255 whose class name is
				// TFoo gets the label "TFoo ($000000FF)".
				Result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(Obj)) + " ($" + Elrevia.Vcl.Units.SysUtils.IntToHex(GetObjectID(Obj), 8) + ")";
			}
			return Result;
		}

		internal static  string ConcatWith([System.Runtime.InteropServices.In]  string[] Args, [System.Runtime.InteropServices.In]  string AConcatWith) {
			int I;
			string Result = "";
			int First = 0;
			// A null array gives Last = -1, so the loop is skipped and the result is "".
			int Last = (Args != null ? Args.Length : 0) - 1;
			I = First;
			if (Last >= I) {
				// Last becomes an exclusive bound, so the do-while stops after index Length-1. For
				// example, joining ["a","","b"] with "," skips the empty entry and yields "a,b",
				// with no leading separator.
				Last++;
				do {
					if (Elrevia.Delphi.Units.System.CompareStr(Args[I], "") != 0) {
						if (Elrevia.Delphi.Units.System.CompareStr(Result, "") != 0) {
							Result = Result + AConcatWith + Args[I];
						}
						else {
							Result = Args[I];
						}
					}
					I++;
				} while (I != Last);
			}
			return Result;
		}

		class MonitorSettings {
			TDATraceFlag TDATraceFlag;
			TDATraceFlags TDATraceFlags;
			TMonitorOption TMonitorOption;
			TMonitorOptions TMonitorOptions;
			TOnSQLEvent TOnSQLEvent;
		}
		/// <summary>
		/// The static constructor calls this, so the callback always starts out null. Calling it
		/// later detaches any callback that was assigned.
		/// </summary>
		public static void ClearDebugFormProc() {
            ShowDebugFormProc = null;
		}

	}
}
