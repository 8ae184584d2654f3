// Stand-in for the runtime library's Mtx unit (and its IObjectContext interface), which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>The transaction-server context of an object (the methods up to IsInTransaction, in vtable order).</summary>
    [ComImport, Guid("51372AE0-CAE7-11CF-BE81-00AA00A2FA25"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectContext
    {
        void CreateInstance([In] ref Guid rclsid, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppv);

        void SetComplete();

        void SetAbort();

        void EnableCommit();

        void DisableCommit();

        [PreserveSig]
        int IsInTransaction();
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Mtx
    {
        static Mtx()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        [DllImport("mtxex.dll", EntryPoint = "GetObjectContext")]
        private static extern int GetObjectContextNative(out IObjectContext ppInstanceContext);

        /// <summary>The context of the current transaction-server object, or null outside one.</summary>
        public static IObjectContext GetObjectContext()
        {
            IObjectContext context;
            return GetObjectContextNative(out context) < 0 ? null : context;
        }
    }
}
