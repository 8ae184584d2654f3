// Stand-in for the runtime library's WinUtils unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
    /// <summary>Helpers for native (Win32/COM) data; the OLE variant calls go to oleaut32.</summary>
    public sealed class WinUtils
    {
        private const int VariantSize = 16;

        static WinUtils()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>The module handle of this library.</summary>
        public static int HInstance()
        {
            return unchecked((int)Marshal.GetHINSTANCE(typeof(WinUtils).Module).ToInt64());
        }

        /// <summary>Destroys a window made for messages.</summary>
        public static void DeallocateHWnd(uint Wnd)
        {
            if (Wnd != 0) DestroyWindow(Wnd);
        }

        /// <summary>Clears Count native VARIANTs that start Offset bytes into Buffer.</summary>
        public static void FinalizeNativeVariants(IntPtr Buffer, int Offset, int Count)
        {
            for (int i = 0; i < Count; i++)
                ActiveX.VariantClear(new IntPtr(Buffer.ToInt64() + Offset + (long)i * VariantSize));
        }

        /// <summary>A native block of VARIANTs holding the objects (free it with FreeNativeVariants).</summary>
        public static IntPtr GetNativeVariantsForObjects(object[] Values)
        {
            int n = Values == null ? 0 : Values.Length;
            IntPtr p = Marshal.AllocHGlobal(Math.Max(1, n) * VariantSize);
            for (int i = 0; i < n; i++)
                Marshal.GetNativeVariantForObject(Values[i], new IntPtr(p.ToInt64() + (long)i * VariantSize));
            return p;
        }

        public static void FreeNativeVariants(IntPtr Variants, int Count)
        {
            if (Variants == IntPtr.Zero) return;
            FinalizeNativeVariants(Variants, 0, Count);
            Marshal.FreeHGlobal(Variants);
        }

        /// <summary>Fills the array with the records that lie one after another at Buffer, and returns it.</summary>
        public static object NativeBufToArray(IntPtr Buffer, Array Arr)
        {
            Type element = Arr.GetType().GetElementType();
            int size = Marshal.SizeOf(element);
            for (int i = 0; i < Arr.Length; i++)
                Arr.SetValue(Marshal.PtrToStructure(new IntPtr(Buffer.ToInt64() + (long)i * size), element), i);
            return Arr;
        }

        /// <summary>The bytes of a value with a native layout.</summary>
        public static byte[] StructureToBytes(object Value)
        {
            int size = Marshal.SizeOf(Value);
            byte[] result = new byte[size];
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(Value, p, false);
                Marshal.Copy(p, result, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
            return result;
        }

        /// <summary>Raises the error of a failed safe-array call.</summary>
        public static void SafeArrayCheck(int AResult)
        {
            if (AResult < 0) Marshal.ThrowExceptionForHR(AResult);
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyWindow(uint hWnd);
    }
}
