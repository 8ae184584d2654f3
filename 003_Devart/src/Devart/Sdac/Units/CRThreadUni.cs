using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Sdac.Units
{
    /// <summary>
    /// The worker-thread unit: the list of live thread wrappers and the hidden windows whose timer
    /// hands a worker's events over to the thread that owns the wrapper.
    /// </summary>
    public sealed class CRThreadUni
    {
        internal static TThreadList ThreadList;

        /// <summary>The window method of each window made by AllocateHWnd, by window handle.</summary>
        private static Dictionary<uint, TWndMethod> WindowMethods;

        private static tagWNDCLASS UtilWindowClass;

        private static bool UtilWindowClassRegistered;

        static CRThreadUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialize();
        }

        /// <summary>
        /// Only the lists are made here; the window class is registered with the first window,
        /// so nothing native runs while the unit starts.
        /// </summary>
        public static void Initialize()
        {
            ThreadList = new TThreadList();
            WindowMethods = new Dictionary<uint, TWndMethod>();
            UtilWindowClass.lpfnWndProc = new TFNWndProc(UtilWndProc);
            UtilWindowClass.lpszMenuName = "";
            UtilWindowClass.lpszClassName = "CRThreadUtilWnd";
        }

        public static void Finalization()
        {
            ThreadList.Free();
            ThreadList = null;
        }

        /// <summary>
        /// Makes a hidden window (no parent, zero size, off the task bar) whose messages go to
        /// Method; returns its handle, which WinUtils.DeallocateHWnd destroys.
        /// </summary>
        internal static uint AllocateHWnd(TWndMethod Method)
        {
            const uint WS_EX_TOOLWINDOW = 0x80;
            const uint WS_POPUP = 0x80000000;
            lock (WindowMethods)
            {
                if (!UtilWindowClassRegistered)
                {
                    UtilWindowClass.hInstance = WinUtils.HInstance();
                    Windows.RegisterClass(ref UtilWindowClass);
                    UtilWindowClassRegistered = true;
                }
                uint Result = Windows.CreateWindowEx(WS_EX_TOOLWINDOW, UtilWindowClass.lpszClassName, "", WS_POPUP, 0, 0, 0, 0, 0, 0, WinUtils.HInstance(), System.IntPtr.Zero);
                if (Result != 0)
                    WindowMethods[Result] = Method;
                return Result;
            }
        }

        /// <summary>
        /// Passes a message to the method of its window; messages of windows without one go to
        /// the default procedure.
        /// </summary>
        private static int UtilWndProc([HWND] uint hWnd, uint Msg, int wParam, int lParam)
        {
            TWndMethod Method;
            lock (WindowMethods)
            {
                WindowMethods.TryGetValue(hWnd, out Method);
            }
            if (Method == null)
                return Windows.DefWindowProc(hWnd, Msg, wParam, lParam);
            TMessage Message = new TMessage(Msg, wParam, lParam);
            Method(ref Message);
            return Message.Result;
        }
    }
}
