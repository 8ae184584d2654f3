/*
 * Connects SQLite user-defined function calls to managed TCustomLiteFunctionDesc objects.
 * InitializeFunctions copies a 24-byte array into unmanaged memory and writes into it the function
 * pointer of a delegate that wraps CallBackLiteFunction, pinning that delegate with a GCHandle. At
 * call time the SQLite context yields the registered user data, which is turned back into a handle
 * to the function object. Finalization frees the handle and the block.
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
  public sealed class LiteFunctionUni {
    private class FunctionTypeRefs
    {
      object[] TVariants;
      TLiteFunction TLiteFunction;
      TCustomLiteFunctionDesc TCustomLiteFunctionDesc;
      TLiteFunctionDesc TLiteFunctionDesc;
      TSQLiteFunctionManager TSQLiteFunctionManager;
    }
    internal static byte[] CallBackLiteFunctionCode;
    internal static IntPtr CallBackLiteFunctionPtr;
    internal static GCHandle HCallBackLiteFunction;

    static LiteFunctionUni()
    {
      // Exactly 24 bytes long, which is the size InitializeFunctions allocates and copies; the
      // write at offset 16 must stay inside it.
      CallBackLiteFunctionCode = new byte[]{85, 139, 236, 139, 69, 16, 80, 139, 69, 12, 80, 139, 69, 8, 80, 184, 0, 0, 0, 0, 255, 208, 93, 195};
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteCallUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteErrorUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteClassesUni).TypeHandle);
      Elrevia.Delphi.Units.System.AddFinalization(Finalization);
      InitializeFunctions();
    }

    /// <summary>
    /// Parameters follow SQLite's scalar function callback: context, argument count and argument
    /// array, all passed unchanged to DoFunction.
    /// </summary>
    internal static void CallBackLiteFunction(IntPtr Context, int ParamCount, IntPtr pData)
    {
      IntPtr p;
      TCustomLiteFunctionDesc Function;
      // sqlite3_user_data returns the pointer given when the function was registered, which must
      // be the IntPtr form of a GCHandle to a TCustomLiteFunctionDesc; any other target makes the
      // as-cast null and the call throw.
      p = LiteCallUni.sqlite3_user_data.Invoke(Context);
      Function = ((GCHandle)p).Target as TCustomLiteFunctionDesc;
      Function.DoFunction(Context, ParamCount, pData);
    }

    /// <summary>
    /// Frees the handle before the block; after this, any pointer SQLite still holds to the copied
    /// block is invalid.
    /// </summary>
    public static void Finalization() {
      try {
        HCallBackLiteFunction.Free();
        Marshal.FreeHGlobal(CallBackLiteFunctionPtr);
      } finally {
      }
    }

    public static void InitializeFunctions() {
      CallBackHolder LiteFunctionCallBack = new CallBackHolder();
      IntPtr Buff;
      CallBackLiteFunctionPtr = Marshal.AllocHGlobal(24);
      Marshal.Copy(CallBackLiteFunctionCode, 0, CallBackLiteFunctionPtr, 24);
      // Scratch space for marshaling the holder struct, so that its delegate field can be read
      // back as a raw function pointer.
      Buff = Marshal.AllocHGlobal(20);
      try {
        LiteFunctionCallBack.Ptr = new TCallBackLiteFunction(CallBackLiteFunction);
        HCallBackLiteFunction = GCHandle.Alloc(LiteFunctionCallBack.Ptr);
        Marshal.StructureToPtr(LiteFunctionCallBack, Buff, false);
        // Must follow the copy; writes the delegate pointer into the copied bytes at offset 16.
        Marshal.WriteIntPtr(CallBackLiteFunctionPtr, 16, Marshal.ReadIntPtr(Buff));
      } finally {
        // Freed even on failure; the delegate is kept alive by HCallBackLiteFunction, not by Buff.
        Marshal.FreeHGlobal(Buff);
      }
    }
  }
}
