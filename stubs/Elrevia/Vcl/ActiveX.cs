// Stand-in for the runtime library's ActiveX unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
    /// <summary>The COM and OLE automation calls callers use (ole32/oleaut32).</summary>
    public sealed class ActiveX
    {
        static ActiveX()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        [DllImport("ole32.dll", EntryPoint = "CoCreateInstance")]
        private static extern int CoCreateInstanceNative([In] ref Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, int dwClsContext, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppv);

        /// <summary>Creates the COM object of class ClsId and asks it for interface IID; returns the HRESULT.</summary>
        public static int CoCreateInstance(Guid ClsId, object UnkOuter, int ClsContext, Guid IID, out object pv)
        {
            return CoCreateInstanceNative(ref ClsId, UnkOuter, ClsContext, ref IID, out pv);
        }

        [DllImport("oleaut32.dll")]
        public static extern int SafeArrayAccessData(IntPtr psa, out IntPtr ppvData);

        [DllImport("oleaut32.dll")]
        public static extern int SafeArrayUnaccessData(IntPtr psa);

        [DllImport("oleaut32.dll")]
        public static extern int VariantClear(IntPtr pvarg);
    }
}
