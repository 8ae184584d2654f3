/*
 * Holds the PostgreSQL layer's shared type and property codes, plus a hidden helper window that
 * delivers notifications through window messages. The static constructor fills in the window class
 * with WndProc and creates PgSQLInfo. AllocWnd then registers that class if needed and creates the
 * window once, storing its handle in hUtilWindow. WndProc takes GC handles for a
 * TPgSQLNotificationsHandler and a TPgSQLNotification from message 1025, calls the handler and
 * frees the notification.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.PgDac.Units
{
  using ub1 = System.Byte;
  using sb8 = System.Int64;
  using ub4 = System.UInt32;
  using WPARAM = System.Int32;
  using LPARAM = System.Int32;
  using LRESULT = System.Int32;

  public sealed partial class PgClassesUni
  {

    #region Constants

    /// <summary>
    /// Data type codes start at 100; 104 is not assigned.
    /// </summary>
    public const byte dtVoid = 100;
    public const byte dtPgName = 101;
    public const byte dtPgChar = 102;
    public const byte dtFixedChar = 103;
    public const byte dtNumeric = 105;
    public const byte dtPgSingle = 106;
    public const byte dtOID = 107;
    public const byte dtPgLargeObject = 108;
    public const byte dtPgDate = 109;
    public const byte dtPgTime = 110;
    public const byte dtPgTimeStamp = 111;
    public const byte dtPgInterval = 112;
    public const byte dtPgTimeStampTZ = 113;
    public const byte dtPgTimeTZ = 114;
    public const byte dtPgPoint = 115;
    public const byte dtPgLSeg = 116;
    public const byte dtPgBox = 117;
    public const byte dtPgPath = 118;
    public const byte dtPgPolygon = 119;
    public const byte dtPgCircle = 120;

    #endregion
    #region Properties

    /// <summary>
    /// Property ids count up from 1000, each one more than the previous, except prBufferSize.
    /// </summary>
    public const ushort prPgSQLBase = 1000;
    public const ushort prSchema = prPgSQLBase + 1;
    public const ushort prUseUnicode = prSchema + 1;
    public const ushort prCharset = prUseUnicode + 1;
    public const ushort prConnectionTimeout = prCharset + 1;
    public const ushort prEnablePgTimeStamps = prConnectionTimeout + 1;
    public const ushort prIntervalAsString = prEnablePgTimeStamps + 1;
    public const ushort prEnableGeometrics = prIntervalAsString + 1;
    public const ushort prEnableComposites = prEnableGeometrics + 1;
    public const ushort prSimpleQueryExecute = prEnableComposites + 1;
    public const ushort prOIDAsInt = prSimpleQueryExecute + 1;
    public const ushort prCacheBlobs = prOIDAsInt + 1;
    public const ushort prDeferredBlobRead = prCacheBlobs + 1;
    public const ushort prCommandTimeout = prDeferredBlobRead + 1;
    public const ushort prCursorAsString = prCommandTimeout + 1;
    public const ushort prUnknownAsString = prCursorAsString + 1;
    public const ushort prAutoClose = prUnknownAsString + 1;
    public const ushort prProtocolVersion = prAutoClose + 1;
    public const ushort prSSL_Mode = prProtocolVersion + 1;
    public const ushort prSSL_CACert = prSSL_Mode + 1;
    public const ushort prSSL_Cert = prSSL_CACert + 1;
    public const ushort prSSL_Key = prSSL_Cert + 1;
    public const ushort prSSL_CipherList = prSSL_Key + 1;
    public const ushort prFieldsAsText = prSSL_CipherList + 1;
    /// <summary>
    /// Adds 2 rather than 1: prFieldsAsText is 1023, so 1024 is skipped and prBufferSize is 1025.
    /// </summary>
    public const ushort prBufferSize = prFieldsAsText + 2;
    public const ushort prTextMode = prBufferSize + 1;
    public const ushort prUseParamTypes = prTextMode + 1;
    public const ushort prCursorWithHold = prUseParamTypes + 1;
    public const ushort prApplicationName = prCursorWithHold + 1;

    #endregion

    public const ub1 MaxNumericWords = 250;

    /// <summary>
    /// Entry i is 10000 raised to the power i, so index 0 is 1 and index 3 is 1e12.
    /// </summary>
    internal static double[] DecimalArray = new double[] { 1, 10000, 1e8, 1e12, 1e16, 1e20, 1e24, 1e28 };

    /// <summary>
    /// Shifted by one against DecimalArray: entry i is 10000 raised to i+1, so index 2 is 1e12, and
    /// the last entry, 1e16, still fits in a signed 64-bit value.
    /// </summary>
    internal static sb8[] DecimalArrayInt64 = new sb8[] { 10000, 100000000, 1000000000000, 10000000000000000 };

    /// <summary>
    /// Zero means the helper window has not been created yet; AllocWnd does nothing once this is
    /// non-zero.
    /// </summary>
    internal static uint hUtilWindow;

    /// <summary>
    /// Kept in a static field so the delegate in lpfnWndProc stays reachable while native code may
    /// call the pointer marshalled from it.
    /// </summary>
    internal static tagWNDCLASS WndClass;

    static PgClassesUni()
    {
      WndClass.lpfnWndProc = new TFNWndProc(WndProc);
      WndClass.lpszMenuName = "";
      WndClass.lpszClassName = "PGDACUtilWnd";
      InitializePgSQLInfo();
    }

    /// <summary>
    /// Source 13 accepts 13, 14 and 30, and sources 14 and 30 also accept 1 and 25. Code 15 and the
    /// date, time, interval and geometric codes accept only themselves. Any other source, for
    /// example dtNumeric, accepts every destination.
    /// </summary>
    internal static bool CheckTypeCorrespondence(ushort SourceType, ushort DestType)
    {
      bool Result;
      switch (SourceType)
      {
        case 13:
          Result = DestType == 13 || DestType == 14 || DestType == 30;
          break;
        case 14:
        case 30:
          Result = DestType == 1 || DestType == 13 || DestType == 14 || DestType == 25 || DestType == 30;
          break;
        case 15:
        case dtPgDate:
        case dtPgTime:
        case dtPgTimeStamp:
        case dtPgInterval:
        case dtPgPoint:
        case dtPgLSeg:
        case dtPgBox:
        case dtPgPath:
        case dtPgPolygon:
        case dtPgCircle:
          Result = DestType == SourceType;
          break;
        default:
          Result = true;
          break;
      }
      return Result;
    }

    // Notification
    internal static LRESULT WndProc([HWND] uint hWindow, ub4 Msg, WPARAM wParam, LPARAM lParam)
    {
      LRESULT Result = 0;
      switch (Msg)
      {
        // Only the lParam handle is released here; the handler's handle in wParam is left
        // allocated.
        case 1025: // WM_USER + 1
          try
          {
            // We're posting TPgSQLNotificationsHandler and TPgSQLNotification instances here.
            // The notification is freed in any case.
            TPgSQLNotificationsHandler Handler = MemUtils.GetGCHandleTarget((IntPtr)wParam) as TPgSQLNotificationsHandler;
            TPgSQLNotification Notification = MemUtils.GetGCHandleTarget((IntPtr)lParam) as TPgSQLNotification;
            MemUtils.FreeGCHandle((IntPtr)lParam);
            try
            {
              Handler.DoOnNotification(Notification.PID, Notification.Name, Notification.Message);
            }
            finally
            {
              Notification.Free();
            }
          }
          catch
          {
            // Any exception is routed to the application-wide handler if one is set, so nothing
            // escapes into the message loop. This includes a null from the as-casts when a handle
            // targets another type.
            if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null)
              Elrevia.Vcl.Units.Classes.ApplicationHandleException.Invoke(null);
          }
          break;
        default:
          // Every other message gets default window processing.
          Result = Elrevia.Vcl.Units.Windows.DefWindowProc(hWindow, Msg, wParam, lParam);
          break;
      }
      return Result;
    }

    internal static void AllocWnd()
    {
      const uint WS_EX_TOOLWINDOW = 0x80;
      const uint WS_POPUP = 0x80000000;
      const int GWL_WNDPROC = -4;

      if (hUtilWindow == 0)
      {
        WndClass.hInstance = WinUtils.HInstance();
        TWndClassInfo TempClass;
        bool ClassRegistered = Elrevia.Vcl.Units.Windows.GetClassInfo(WinUtils.HInstance(), WndClass.lpszClassName, out TempClass);
        nint WndClassPtr;
        // Marshalling WndClass turns the delegate into a native function pointer. Reading the
        // pointer at offset 4 of the copy yields that pointer for comparison and for
        // SetWindowLong.
        nint TempPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagWNDCLASS)));
        try
        {
          Marshal.StructureToPtr(WndClass, TempPtr, false);
          WndClassPtr = Marshal.ReadIntPtr(TempPtr, 4);
        }
        finally
        {
          Marshal.FreeHGlobal(TempPtr);
        }
        // The class is re-registered when it is missing or was registered with a different window
        // procedure, so new windows of this class call this WndProc.
        if (!ClassRegistered || TempClass.lpfnWndProc != WndClassPtr)
        {
          if (ClassRegistered)
            Elrevia.Vcl.Units.Windows.UnregisterClass(WndClass.lpszClassName, WinUtils.HInstance());
          hUtilWindow = Elrevia.Vcl.Units.Windows.RegisterClass(ref WndClass);
        }
        hUtilWindow = Elrevia.Vcl.Units.Windows.CreateWindowEx(WS_EX_TOOLWINDOW, "PGDACUtilWnd", "", WS_POPUP, 0, 0, 0, 0, 0, 0, WinUtils.HInstance(), IntPtr.Zero);
        Debug.Assert(hUtilWindow > 0);
        // Sets the window procedure to the same pointer, which also covers the case where an
        // existing registration was kept.
        Elrevia.Vcl.Units.Windows.SetWindowLong(hUtilWindow, GWL_WNDPROC, (int)WndClassPtr);
      }
    }

    #region Initialization

    public static void Finalization()
    {
      // Frees the PgSQLInfo instance created by InitializePgSQLInfo.
      PgSQLInfo.Free();
    }

    public static void InitializePgSQLInfo()
    {
      // Called once from the static constructor; calling it again replaces PgSQLInfo without
      // freeing the previous instance.
      PgSQLInfo = new TPgSQLInfo(null);
    }

    #endregion
  }
}
