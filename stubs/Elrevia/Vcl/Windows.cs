// Stand-in for the runtime library's Windows unit (its constants and records), which can't be had; written from its callers.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Win32's WNDPROC takes wParam and lParam at pointer size and returns a pointer-sized result.
    /// Here all three are 32-bit, so the signature agrees with the native one only in a 32-bit
    /// process.
    /// </summary>
    public delegate int TFNWndProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);

    public delegate int TFNHookProc(int nCode, int wParam, int lParam);

    public delegate LongBool TFNDrawStateProc([HDC] uint DC, int lData, int wData, int cx, int cy);

    public delegate LongBool TFNLocaleEnumProc(IntPtr lpLocaleString);

    public delegate void TFNTimerProc([HWND] uint hWnd, uint uMsg, uint idEvent, uint dwTime);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagWNDCLASS
    {
        public uint style;
        public TFNWndProc lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        [HINST] public int hInstance;
        [HICON] public uint hIcon;
        public uint hCursor;
        [HBRUSH] public uint hbrBackground;
        public string lpszMenuName;
        public string lpszClassName;
    }

    /// <summary>A window class as GetClassInfo reports it (the window procedure as an address).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct TWndClassInfo
    {
        public uint style;
        public IntPtr lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        [HINST] public int hInstance;
        [HICON] public uint hIcon;
        public uint hCursor;
        [HBRUSH] public uint hbrBackground;
        public string lpszMenuName;
        public string lpszClassName;
    }

    /// <summary>
    /// Win32's MSG gives hwnd, wParam and lParam pointer size. Here they are 32-bit, so this
    /// record's layout agrees with the native one only in a 32-bit process.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagMSG
    {
        [HWND] public uint hwnd;
        public uint message;
        public int wParam;
        public int lParam;
        public uint time;
        public TPoint pt;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagCWPSTRUCT
    {
        public int lParam;
        public int wParam;
        public uint message;
        [HWND] public uint hwnd;
    }

    /// <summary>
    /// Win32's DRAWITEMSTRUCT gives hwndItem, hDC and itemData pointer size. Here they are 32-bit,
    /// so the layout agrees with the native record only in a 32-bit process.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagDRAWITEMSTRUCT
    {
        public uint CtlType;
        public uint CtlID;
        public uint itemID;
        public uint itemAction;
        public uint itemState;
        [HWND] public uint hwndItem;
        [HDC] public uint hDC;
        public TRect rcItem;
        public uint itemData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _RTL_CRITICAL_SECTION
    {
        public IntPtr DebugInfo;
        public int LockCount;
        public int RecursionCount;
        public IntPtr OwningThread;
        public IntPtr LockSemaphore;
        public UIntPtr SpinCount;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _OSVERSIONINFO
    {
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _TIME_ZONE_INFORMATION
    {
        public int Bias;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string StandardName;
        public _SYSTEMTIME StandardDate;
        public int StandardBias;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DaylightName;
        public _SYSTEMTIME DaylightDate;
        public int DaylightBias;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _SID_AND_ATTRIBUTES
    {
        public IntPtr Sid;
        public uint Attributes;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagFONTSIGNATURE
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] fsUsb;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public uint[] fsCsb;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagCHARSETINFO
    {
        public uint ciCharset;
        public uint ciACP;
        public tagFONTSIGNATURE fs;
    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>The Win32 constants callers use, with their Win32 values.</summary>
    internal sealed partial class Windows
    {
        internal const uint INFINITE = 0xFFFFFFFF;

        internal const uint HKEY_CLASSES_ROOT = 0x80000000;
        internal const uint HKEY_CURRENT_USER = 0x80000001;
        internal const uint HKEY_LOCAL_MACHINE = 0x80000002;
        internal const uint HKEY_USERS = 0x80000003;

        internal const int VK_RETURN = 0x0D;
        internal const int VK_MENU = 0x12;
        internal const int VK_ESCAPE = 0x1B;
        internal const int VK_CONVERT = 0x1C;
        internal const int VK_NONCONVERT = 0x1D;
        internal const int VK_ACCEPT = 0x1E;
        internal const int VK_MODECHANGE = 0x1F;
        internal const int VK_SPACE = 0x20;
        internal const int VK_PRIOR = 0x21;
        internal const int VK_NEXT = 0x22;
        internal const int VK_END = 0x23;
        internal const int VK_HOME = 0x24;
        internal const int VK_LEFT = 0x25;
        internal const int VK_UP = 0x26;
        internal const int VK_RIGHT = 0x27;
        internal const int VK_DOWN = 0x28;
        internal const int VK_SELECT = 0x29;
        internal const int VK_PRINT = 0x2A;
        internal const int VK_EXECUTE = 0x2B;
        internal const int VK_SNAPSHOT = 0x2C;
        internal const int VK_INSERT = 0x2D;
        internal const int VK_DELETE = 0x2E;
        internal const int VK_F1 = 0x70;

        internal const int SPI_GETMENUDROPALIGNMENT = 0x001B;
        internal const int SPI_GETMENUSHOWDELAY = 0x006A;
        internal const int SPI_GETMENUANIMATION = 0x1002;
        internal const int SPI_GETMENUFADE = 0x1012;
        internal const int SPI_GETSELECTIONFADE = 0x1014;
        internal const int SPI_GETDROPSHADOW = 0x1024;

        internal const int DT_LEFT = 0x0000;
        internal const int DT_RIGHT = 0x0002;
        internal const int DT_CALCRECT = 0x0400;

        internal const uint SRCCOPY = 0x00CC0020;
        internal const int DFC_CAPTION = 1;
        internal const int PM_REMOVE = 0x0001;
        internal const int HC_ACTION = 0;
        internal const int HELP_CONTEXTPOPUP = 0x0008;
        internal const int HTCLIENT = 1;
        internal const int MA_NOACTIVATE = 3;
        internal const int AW_BLEND = 0x00080000;
        internal const int SW_MINIMIZE = 6;
        internal const int WM_MDIACTIVATE = 0x0222;
        internal const int WM_MDIRESTORE = 0x0223;
        internal const uint LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008;
    }
}
