// Stand-in for the runtime library's ComObj unit (and its COM interfaces), which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>A failed COM call: ErrorCode is its HRESULT.</summary>
    public class EOleSysError : Exception
    {
        public int ErrorCode;

        /// <summary>
        /// HelpContext is dropped and an empty Message stays empty here. The library's class keeps
        /// the help context, and for an empty message it takes the system's text for ErrorCode.
        /// </summary>
        public EOleSysError(string Message, int ErrorCode, int HelpContext) : base(Message)
        {
            this.ErrorCode = ErrorCode;
            HResult = ErrorCode;
        }
    }

    /// <summary>An exception a COM server reported (its EXCEPINFO).</summary>
    public class EOleException : EOleSysError
    {
        public string Source_;
        public string HelpFile;

        public EOleException(string Message, int ErrorCode, string Source, string HelpFile, int HelpContext) : base(Message, ErrorCode, HelpContext)
        {
            Source_ = Source;
            this.HelpFile = HelpFile;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagDISPPARAMS
    {
        public IntPtr rgvarg;
        public IntPtr rgdispidNamedArgs;
        public int cArgs;
        public int cNamedArgs;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagEXCEPINFO
    {
        public ushort wCode;
        public ushort wReserved;
        [MarshalAs(UnmanagedType.BStr)] public string bstrSource;
        [MarshalAs(UnmanagedType.BStr)] public string bstrDescription;
        [MarshalAs(UnmanagedType.BStr)] public string bstrHelpFile;
        public int dwHelpContext;
        public IntPtr pvReserved;
        public IntPtr pfnDeferredFillIn;
        public int scode;
    }

    [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDispatch
    {
        [PreserveSig]
        int GetTypeInfoCount(out int Count);

        [PreserveSig]
        int GetTypeInfo(int Index, int LocaleID, out IntPtr TypeInfo);

        [PreserveSig]
        int GetIDsOfNames([MarshalAs(UnmanagedType.LPStruct)] Guid IID, [MarshalAs(UnmanagedType.LPWStr)] ref string Names, int NameCount, int LocaleID, out int DispIDs);

        [PreserveSig]
        int Invoke(int DispID, [MarshalAs(UnmanagedType.LPStruct)] Guid IID, int LocaleID, ushort Flags, ref tagDISPPARAMS Params, out object VarResult, out tagEXCEPINFO ExcepInfo, IntPtr ArgErr);
    }

    [ComImport, Guid("B196B286-BAB4-101A-B69C-00AA00341D07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionPoint
    {
        void GetConnectionInterface(out Guid IID);

        void GetConnectionPointContainer(out IConnectionPointContainer Container);

        void Advise([MarshalAs(UnmanagedType.IUnknown)] object Sink, out int Cookie);

        void Unadvise(int Cookie);
    }

    [ComImport, Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionPointContainer
    {
        void EnumConnectionPoints([MarshalAs(UnmanagedType.IUnknown)] out object Enum);

        void FindConnectionPoint([MarshalAs(UnmanagedType.LPStruct)] Guid IID, out IConnectionPoint CP);
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class ComObj
    {
        private const int DISP_E_EXCEPTION = unchecked((int)0x80020009);

        static ComObj()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private static string HResultText(int Result)
        {
            string text = Marshal.GetExceptionForHR(Result)?.Message;
            return string.IsNullOrEmpty(text) ? string.Format("HRESULT 0x{0:X8}", Result) : text;
        }

        /// <summary>Raises EOleSysError for a failing HRESULT.</summary>
        public static int OleCheck(int Result)
        {
            if (Result < 0) throw new EOleSysError(HResultText(Result), Result, 0);
            return Result;
        }

        /// <summary>Raises the error an IDispatch.Invoke call returned (EOleException when the server filled the EXCEPINFO).</summary>
        public static void DispatchInvokeError(int Status, tagEXCEPINFO ExcepInfo)
        {
            if (Status == DISP_E_EXCEPTION)
            {
                int code = ExcepInfo.scode != 0 ? ExcepInfo.scode : ExcepInfo.wCode;
                throw new EOleException(ExcepInfo.bstrDescription ?? "", code, ExcepInfo.bstrSource ?? "", ExcepInfo.bstrHelpFile ?? "", ExcepInfo.dwHelpContext);
            }
            throw new EOleSysError(HResultText(Status), Status, 0);
        }

        /// <summary>A new COM object of the class ClassID.</summary>
        public static object CreateComObject(Guid ClassID)
        {
            // A failure here surfaces as whatever exception Type.GetTypeFromCLSID or
            // Activator.CreateInstance throws, which is a COMException for a failing HRESULT. The
            // library raises EOleSysError through OleCheck instead.
            Type t = Type.GetTypeFromCLSID(ClassID, true);
            return Activator.CreateInstance(t);
        }
    }
}
