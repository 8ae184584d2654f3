/*
 * Connects SQLite collation callbacks to managed TCustomLiteCollationDesc objects. At load,
 * InitializeCollations copies a fixed byte array into unmanaged memory and writes into it the
 * function pointer of a delegate that wraps CallBackLiteCollation. A GCHandle keeps that delegate
 * alive. When the callback runs, its user-data argument is turned back into a GCHandle, and the
 * collation object that handle points to does the comparison. Finalization releases the handle and
 * the unmanaged block.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac.Units {
  public sealed class LiteCollationUni {
    private class CollationTypeRefs
    {
      TLiteCollation TLiteCollation;
      TLiteAnsiCollation TLiteAnsiCollation;
      TLiteWideCollation TLiteWideCollation;
      TCustomLiteCollationDesc TCustomLiteCollationDesc;
      TLiteCollationDesc TLiteCollationDesc;
      TLiteAnsiCollationDesc TLiteAnsiCollationDesc;
      TLiteWideCollationDesc TLiteWideCollationDesc;
      TSQLiteCollationManager TSQLiteCollationManager;
    }
    /// <summary>
    /// Exactly 40 bytes long, which is the size InitializeCollations allocates and copies; changing
    /// the length means changing both 40s there and the write offset 25.
    /// </summary>
    internal static byte[] CallBackLiteCollationCode;
    internal static IntPtr CallBackLiteCollationPtr;
    /// <summary>
    /// Keeps the delegate reachable, so the garbage collector cannot collect it while unmanaged
    /// code may still call through the pointer stored in CallBackLiteCollationPtr.
    /// </summary>
    internal static GCHandle HCallBackLiteCollation;

    static LiteCollationUni()
    {
      CallBackLiteCollationCode = new byte[]{85, 139, 236, 81, 139, 69, 24, 80, 139, 69, 20, 80, 139, 69, 16, 80, 139, 69, 12, 80, 139, 69, 8, 80, 184, 0, 0, 0, 0, 255, 208, 137, 69, 252, 139, 69, 252, 89, 93, 195};
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteCallUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteErrorUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteClassesUni).TypeHandle);
      Elrevia.Delphi.Units.System.AddFinalization(Finalization);
      InitializeCollations();
    }

    /// <summary>
    /// Parameters follow SQLite's collation compare callback: user data, then the byte length and
    /// pointer of each string. pUserData must be the IntPtr form of a live GCHandle whose target is
    /// a TCustomLiteCollationDesc; if the target has another type, the as-cast gives null and
    /// DoCollate throws a NullReferenceException.
    /// </summary>
    internal static int CallBackLiteCollation(IntPtr pUserData, int StrSize1, [In] IntPtr pStr1, int StrSize2, [In] IntPtr pStr2)
    {
      int result;
      TCustomLiteCollationDesc TCustomCollation;
      TCustomCollation = ((GCHandle)pUserData).Target as TCustomLiteCollationDesc;
      result = TCustomCollation.DoCollate(StrSize1, pStr1, StrSize2, pStr2);
      return result;
    }

    /// <summary>
    /// Case-insensitive comparison that upper-cases both strings and maps the result of CompareStr
    /// to exactly -1, 0 or 1. For example, "abc" and "ABD" become "ABC" and "ABD", which compare
    /// below zero, so the result is -1; "abc" and "ABC" give 0.
    /// </summary>
    internal static int DefaultUnicodeNoCase(String WStr1, String WStr2)
    {
      int result;
      String S1;
      String S2;
      S1 = SysUtils.WideUpperCase(WStr1);
      S2 = SysUtils.WideUpperCase(WStr2);
      if (Elrevia.Delphi.Units.System.CompareStr(S1, S2) > 0)
        result = 1;
      else
        if (Elrevia.Delphi.Units.System.CompareStr(S1, S2) < 0)
          result = -1;
        else
          result = 0;
      return result;
    }

    public static void Finalization() {
      try {
        HCallBackLiteCollation.Free();
        Marshal.FreeHGlobal(CallBackLiteCollationPtr);
      } finally {
      }
    }

    public static void InitializeCollations() {
      LiteCollationCallbackBlock LiteCollationCallBack = new LiteCollationCallbackBlock();
      IntPtr Buff;
      // The size matches the length of CallBackLiteCollationCode.
      CallBackLiteCollationPtr = Marshal.AllocHGlobal(40);
      Marshal.Copy(CallBackLiteCollationCode, 0, CallBackLiteCollationPtr, 40);
      // Scratch space: StructureToPtr marshals the callback block here, turning its delegate field
      // into an unmanaged function pointer, and ReadIntPtr then reads the first pointer-sized
      // value.
      Buff = Marshal.AllocHGlobal(20);
      try {
        LiteCollationCallBack.Ptr = new TCallBackLiteCollation(CallBackLiteCollation);
        HCallBackLiteCollation = GCHandle.Alloc(LiteCollationCallBack.Ptr);
        Marshal.StructureToPtr(LiteCollationCallBack, Buff, false);
        // Writes that pointer into the copied bytes at offset 25. This has to come after
        // Marshal.Copy, or the copy would overwrite it.
        Marshal.WriteIntPtr(CallBackLiteCollationPtr, 25, Marshal.ReadIntPtr(Buff));
      } finally {
        // Buff is only needed to read the pointer out, so it is freed even if marshaling fails;
        // the delegate stays alive through HCallBackLiteCollation.
        Marshal.FreeHGlobal(Buff);
      }
    }
  }
}
