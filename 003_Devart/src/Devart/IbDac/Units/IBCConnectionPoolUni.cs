/*
 * Keeps a process-wide connection pool manager reference and a critical section, along with
 * helpers that compare two lists of name=value strings regardless of order and letter case. The
 * static constructor runs the listed type initializers, registers Finalization, then calls
 * InitPoolManager, which sets the manager to null and creates the lock. Finalization frees the
 * manager, clears the reference and frees the lock. CompareParamLists sorts both lists with
 * ListCompareFunction, then checks entries pairwise through IsSameParam. IsSameParam splits each
 * string at its first '=' using ExtractParamName and ExtractParamValue.
 */
namespace Devart.IbDac.Units
{
   using System;
   using Elrevia.Delphi;
   using Elrevia.Vcl;
   using Devart.Dac.Units;

   public sealed class IBCConnectionPoolUni
   {
      /// <summary>
      /// Set to null by InitPoolManager; Finalization frees it and then sets it back to null.
      /// </summary>
      internal static TIBCConnectionPoolManager ConnectionPoolManager;
      /// <summary>
      /// Created by InitPoolManager and freed by Finalization after the manager.
      /// </summary>
      internal static TCriticalSection LockPoolManagerCreate;
      private class PoolRefs
      {
         private TIBCLocalConnectionPool TIBCLocalConnectionPool;
         private TIBCConnectionPoolManager TIBCConnectionPoolManager;
      }
      static IBCConnectionPoolUni()
      {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCCallUni).TypeHandle);
         // Finalization is registered before InitPoolManager runs, so teardown of the manager and
         // the lock is tied to the runtime's finalization list from the start.
         Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
         InitPoolManager();
      }

      /// <summary>
      /// Compares whole entries, ignoring case, with AnsiCompareText, and returns a negative, zero
      /// or positive value as a sort comparer.
      /// </summary>
      internal static int ListCompareFunction(TStringList List, int Index1, int Index2)
      {
         int result = Elrevia.Vcl.Units.SysUtils.AnsiCompareText(List.get_Strings(Index1), List.get_Strings(Index2));
         return result;
      }

      /// <summary>
      /// Index is the 1-based position of '=' from Pos. When Index is 0 (no '='), the whole string
      /// comes back untrimmed; otherwise the result is the trimmed text before the '='. For
      /// example, ' Role = Admin' with Index 7 copies ' Role ' and trims it to 'Role'.
      /// </summary>
      internal static string ExtractParamName(string Str, int Index)
      {
         string result = Str;
         if (Index > 0)
         {
            result = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Str, 1, Index - 1));
         }
         return result;
      }

      /// <summary>
      /// Uses the same Index rule but returns the trimmed text after the '='. For ' Role = Admin'
      /// with Index 7, it copies from position 8 for 13 - 7 = 6 characters, giving ' Admin', then
      /// trims that to 'Admin'. A null Str counts as length 0.
      /// </summary>
      internal static string ExtractParamValue(string Str, int Index)
      {
         string result = Str;
         if (Index > 0)
         {
            result = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Str, Index + 1, (Str?.Length ?? 0) - Index));
         }
         return result;
      }

      /// <summary>
      /// Both the names and the values must match, ignoring case. An entry without '=' stands as
      /// both its own name and its own value, so 'A' matches 'a' but does not match 'a='.
      /// </summary>
      internal static bool IsSameParam(string Item1, string Item2)
      {
         int Index = Elrevia.Delphi.Units.System.Pos("=", Item1);
         int Index2 = Elrevia.Delphi.Units.System.Pos("=", Item2);
         bool result = Elrevia.Vcl.Units.SysUtils.AnsiCompareText(ExtractParamName(Item1, Index), ExtractParamName(Item2, Index2)) == 0 && Elrevia.Vcl.Units.SysUtils.AnsiCompareText(ExtractParamValue(Item1, Index), ExtractParamValue(Item2, Index2)) == 0;
         return result;
      }

      /// <summary>
      /// Lists with different counts fail at once without being touched. Otherwise both lists are
      /// sorted in place, so callers see their lists reordered, and entries are then paired by
      /// position. For example, ['b=2','a=1'] and ['A=1','B=2'] both sort to a-then-b order and
      /// match.
      /// </summary>
      internal static bool CompareParamLists(TStringList List1, TStringList List2)
      {
         bool result = true;
         if (List1.Count != List2.Count)
         {
            result = false;
         }
         else
         {
            List1.CustomSort(ListCompareFunction);
            List2.CustomSort(ListCompareFunction);
            for (int i = 0; i < List1.Count; i++)
            {
               if (!IsSameParam(List1.get_Strings(i), List2.get_Strings(i)))
               {
                  result = false;
                  break;
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Registered by the static constructor; it frees the manager before the lock.
      /// </summary>
      public static void Finalization()
      {
         try
         {
            ConnectionPoolManager.Free();
            ConnectionPoolManager = null;
            LockPoolManagerCreate.Free();
         }
         finally
         {
         }
      }

      /// <summary>
      /// Called from the static constructor; it leaves the manager null and gives the lock a fresh
      /// TCriticalSection.
      /// </summary>
      public static void InitPoolManager()
      {
         ConnectionPoolManager = null;
         LockPoolManagerCreate = new TCriticalSection();
      }
   }
}
