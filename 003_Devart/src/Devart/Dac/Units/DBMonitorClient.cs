/*
 * Static classes that act as per-module units: each one's static constructor first forces the
 * class constructors of the types it depends on, then runs its own Initialize method, and two of
 * them also hand a Finalization method to the runtime helper for shutdown. DBMonitorClient keeps
 * one lazily created monitor object and reads the monitor's location and version from the
 * registry. DBMonitorMessages, CRVioTcp and CRVio mostly hold protocol and buffer constants, plus
 * a wrap-safe tick difference and a character check for IP-style host names. MTSCall guards a
 * one-time binding of a native transaction-manager entry point with a critical section, while
 * MemDS and Win32Timer hold data-access helpers and switches.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac.Units
{
    public sealed class DBMonitorClient
    {
        /// <summary>
        /// Starts null; GetDBMonitor creates it on first use and Finalization frees it, so nothing
        /// is allocated unless a caller asks for the monitor.
        /// </summary>
        internal static TDBMonitor DBMonitor = null;

        /// <summary>
        /// Fills a 260-character buffer with the file path of the module identified by HInstance;
        /// the same 260 is passed as the size limit, so longer paths are cut to what the API
        /// writes.
        /// </summary>
        internal static string GetModuleName()
        {
            StringBuilder buf = new StringBuilder(260);
            Elrevia.Vcl.Units.Windows.GetModuleFileName(Elrevia.Vcl.Units.WinUtils.HInstance(), buf, Convert.ToUInt32(260));
            return buf.ToString();
        }

        /// <summary>
        /// The OS returns the id as unsigned; casting to int keeps the bit pattern.
        /// </summary>
        internal static int GetProcessId()
        {
            int result = (int)Elrevia.Vcl.Units.Windows.GetCurrentProcessId();
            return result;
        }

        /// <summary>
        /// Builds the shared TDBMonitor on the first call and returns that same instance on every
        /// later call, until Finalization frees it.
        /// </summary>
        public static TDBMonitor GetDBMonitor()
        {
            TDBMonitor result = default(TDBMonitor);
            if (DBMonitor == null)
            {
                DBMonitor = new TDBMonitor();
            }
            result = DBMonitor;
            return result;
        }

        /// <summary>
        /// True only when the path stored under the monitor's registry key names an existing file.
        /// </summary>
        public static bool HasMonitor()
        {
            bool result = false;
            result = Elrevia.Vcl.Units.SysUtils.FileExists(WhereMonitor());
            return result;
        }

        /// <summary>
        /// Reads the Self value from the monitor's registry key; if the key cannot be opened, the
        /// method returns null. The registry object is freed in finally even when reading throws.
        /// </summary>
        public static string WhereMonitor()
        {
            string result = default(string);
            TRegistry reg = default(TRegistry);
            reg = new TRegistry(131103u);
            try
            {
                if (reg.OpenKey("Software\\Devart\\DBMonitor", false))
                {
                    result = reg.ReadString("Self");
                }
            }
            finally
            {
                reg.Free();
            }
            return result;
        }

        /// <summary>
        /// Same registry lookup as WhereMonitor, but for the Version value; a missing key, missing
        /// value or empty string all become "not available", so callers never get null.
        /// </summary>
        public static string GetDBMonitorVersion()
        {
			string result = null;
            TRegistry reg = null;
            reg = new TRegistry(131103u);
            try
            {
                if (reg.OpenKey("Software\\Devart\\DBMonitor", false))
                {
                    result = reg.ReadString("Version");
                }
            }
            finally
            {
                reg.Free();
            }
            if (String.IsNullOrEmpty(result))
            {
                result = "not available";
            }
            return result;
        }

        /// <summary>
        /// Handed to the runtime helper by the static constructor; the null-conditional call skips
        /// freeing when GetDBMonitor was never called.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                DBMonitor?.Free();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Event codes run from 0 to 16 with no gaps, and the OT_ object codes below run from 0 to
        /// 5, so both sets fit in a byte.
        /// </summary>
        public const byte ET_APPSTARTED = 0;
        public const byte ET_APPFINISHED = 1;
        public const byte ET_CONNECT = 2;
        public const byte ET_DISCONNECT = 3;
        public const byte ET_BEGIN_TRANS = 4;
        public const byte ET_COMMIT = 5;
        public const byte ET_ROLLBACK = 6;
        public const byte ET_SAVEPOINT = 7;
        public const byte ET_PREPARE = 8;
        public const byte ET_UNPREPARE = 9;
        public const byte ET_EXECUTE = 10;
        public const byte ET_FETCH = 11;
        public const byte ET_BLOB = 12;
        public const byte ET_OBJ_CREATE = 13;
        public const byte ET_OBJ_DESTROY = 14;
        public const byte ET_CONN_POOL = 15;
        public const byte ET_MISC = 16;
        public const byte OT_UNKNOWN = 0;
        public const byte OT_CONNECTION = 1;
        public const byte OT_TRANSACTION = 2;
        public const byte OT_COMMAND = 3;
        public const byte OT_DATAREADER = 4;
        public const byte OT_CONNPOOL = 5;
        /// <summary>
        /// Each resource key string is the class name and the constant name joined by a colon.
        /// </summary>
        [TResourceKeyString()]
        public const string SAppStarted = "Devart.Dac.DBMonitorClient:SAppStarted";
        [TResourceKeyString()]
        public const string SAppFinished = "Devart.Dac.DBMonitorClient:SAppFinished";

        /// <summary>
        /// RunClassConstructor runs a type's static constructor only if it has not already run, so
        /// listing a dependency here that other classes also list is harmless. The dependencies are
        /// set up before Finalization is handed over and before InitializeDBMonitorClient runs.
        /// </summary>
        static DBMonitorClient()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WinUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBMonitorMessages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            Elrevia.Delphi.Units.System._finalization(Finalization);
            InitializeDBMonitorClient();
        }

        /// <summary>
        /// Runs last from the static constructor and has no body, so this class's setup is only the
        /// dependency chain and the lazy fields.
        /// </summary>
        public static void InitializeDBMonitorClient()
        {
        }
    }

    public sealed class DBMonitorMessages
    {
        /// <summary>
        /// Message type codes for the monitor protocol; the values are 1, 2, 4, 5 and 6.
        /// </summary>
        public const byte MT_EVENT = 0x1;
        public const byte MT_STARTUP = 0x2;
        public const byte MT_EVENTSTART = 0x4;
        public const byte MT_EVENTEND = 0x5;
        public const byte MT_PING = 0x6;
        public const ushort DBMonitorPort = 1000;
        public const ushort DefaultReconnectTimeout = 5000;
        public const ushort DefaultSendTimeout = 1000;

        static DBMonitorMessages()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVioTcp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
            InitializeDBMonitorMessages();
        }

        /// <summary>
        /// Returns how many ticks passed from start to finish, allowing for one wrap of the 32-bit
        /// counter past UInt32.MaxValue.
        /// </summary>
        public static uint GetTickInterval(uint StartTickCount, uint FinishTickCount)
        {
            uint result = 0;
            if (FinishTickCount >= StartTickCount)
            {
                result = FinishTickCount - StartTickCount;
            }
            else
            {
                // Wrapped case, for example Start 4294967290 and Finish 5: 4294967295 - 4294967290
                // = 5, plus 5 plus 1 gives 11. Subtracting Start from MaxValue first keeps every
                // step inside the uint range.
                result = System.UInt32.MaxValue - StartTickCount + FinishTickCount + 1;
            }
            return result;
        }

        public static void InitializeDBMonitorMessages()
        {
        }
    }

    public sealed class CRVioTcp
    {
        public const byte DefaultTimeOut = 30;

        static CRVioTcp()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            InitializeCRVioTcp();
        }

        /// <summary>
        /// Returns the calling thread's last Win32 error, so it has to be read right after the
        /// failing call, before another API call replaces it.
        /// </summary>
        public static int GetSocketError()
        {
            int result = 0;
            result = (int)Elrevia.Vcl.Units.Windows.GetLastError();
            return result;
        }

        internal static bool IsIpAddress([System.Runtime.InteropServices.In()] string hostname)
        {
            bool result = false;
            char c = '\0';
            int I = 0;
            int FOR2_LAST = 0;
            result = !String.IsNullOrEmpty(hostname);
            if (result)
            {
                FOR2_LAST = hostname.Length;
                // The index runs from 1 to Length and reads hostname[I-1], so every character is
                // visited; the first character that is neither a digit nor '.' ends the method
                // with false.
                for (I = 1; I <= FOR2_LAST; I++)
                {
                    c = hostname[I-1];
                    if (c < '0' || c > '9')
                    {
                        if (c != '.')
                        {
                            result = false;
                            return result;
                        }
                    }
                }
            }
            return result;
        }

        public static void InitializeCRVioTcp()
        {
        }
    }

    public sealed class MTSCall
    {
        /// <summary>
        /// Each isolation level is a distinct single bit, so the levels can be combined or tested
        /// with bitwise operators.
        /// </summary>
        public const ushort ISOLATIONLEVEL_READUNCOMMITTED = 0x100;
        public const ushort ISOLATIONLEVEL_READCOMMITTED = 0x1000;
        public const uint ISOLATIONLEVEL_REPEATABLEREAD = 0x10000;
        public const uint ISOLATIONLEVEL_SERIALIZABLE = 0x100000;
        public static string IID_ITransactionDispenser = "{3A6AD9E1-23B9-11CF-AD60-00AA00A74CCD}";
        /// <summary>
        /// Stays null until InitMSDTC points it at the native DtcGetTransactionManagerEx import.
        /// </summary>
        public static _DtcGetTransactionManagerEx DtcGetTransactionManagerEx = null;
        /// <summary>
        /// These three fields are reset by InitializeMTSCall when the static constructor runs;
        /// hMSDTCInit guards the one-time work in InitMSDTC.
        /// </summary>
        internal static bool MSDTCInited;
        internal static Elrevia.Vcl._RTL_CRITICAL_SECTION hMSDTCInit;
        internal static int hxOLEhlpLib;

        /// <summary>
        /// Strings are marshalled as ANSI and the call uses cdecl; SetLastError lets the Win32
        /// error be read after a failed call, and the interface comes back through the out
        /// parameter.
        /// </summary>
        [DllImport("xolehlp.dll", EntryPoint = "DtcGetTransactionManagerEx", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        internal extern static int xolehlp_DtcGetTransactionManagerEx(string pszHost, string pszTmName, nint riid, int grfOptions, nint pvConfigParams, out ICRTransactionDispenserSC ppvObject);

        /// <summary>
        /// Binds the delegate once. Entering the critical section before checking MSDTCInited means
        /// two threads cannot both bind it, and the early return still leaves the section through
        /// finally.
        /// </summary>
        public static void InitMSDTC()
        {
            Elrevia.Vcl.Units.Windows.EnterCriticalSection(ref hMSDTCInit);
            try
            {
                if (MSDTCInited)
                {
                    return;
                }
                DtcGetTransactionManagerEx = new _DtcGetTransactionManagerEx(xolehlp_DtcGetTransactionManagerEx);
                MSDTCInited = true;
            }
            finally
            {
                Elrevia.Vcl.Units.Windows.LeaveCriticalSection(ref hMSDTCInit);
            }
        }

        /// <summary>
        /// Clears the initialized flag so a later InitMSDTC binds again; the library handle is
        /// released only when it is non-zero, and it is reset to 0 afterwards.
        /// </summary>
        public static void FreeMSDTC()
        {
            if (MSDTCInited)
            {
                if (hxOLEhlpLib != 0)
                {
                    Elrevia.Vcl.Units.Windows.FreeLibrary(hxOLEhlpLib);
                    hxOLEhlpLib = 0;
                }
                MSDTCInited = false;
            }
        }

        /// <summary>
        /// Deletes the critical section before FreeMSDTC, so InitMSDTC must not be called after
        /// this runs.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                Elrevia.Vcl.Units.Windows.DeleteCriticalSection(ref hMSDTCInit);
                FreeMSDTC();
            }
            finally
            {
            }
        }

        /// <summary>
        /// InitializeMTSCall creates the critical section here, and the runtime runs a static
        /// constructor before any static member is used, so the lock exists before InitMSDTC can
        /// enter it.
        /// </summary>
        static MTSCall()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            Elrevia.Delphi.Units.System._finalization(Finalization);
            InitializeMTSCall();
        }

        public static void InitializeMTSCall()
        {
            MSDTCInited = false;
            Elrevia.Vcl.Units.Windows.InitializeCriticalSection(out hMSDTCInit);
            hxOLEhlpLib = 0;
        }

    }

    public sealed class CRVio
    {
        /// <summary>
        /// A read buffer of 0x4000 (16384) bytes; the second constant is 0x800 (2048) bytes.
        /// </summary>
        public const ushort VIO_READ_BUFFER_SIZE = 0x4000;
        public const ushort VIO_UNBUFFERED_READ_MIN_SIZE = 0x800;

        static CRVio()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
            InitializeCRVio();
        }

        public static void InitializeCRVio()
        {
        }
    }

    public sealed class MemDS
    {
        public const byte uaDefault = 10;
        public const byte ftFixedWideChar = 52;
        /// <summary>
        /// These switches are public static and can be changed, so a change applies across the
        /// whole process.
        /// </summary>
        public static bool SendDataSetChangeEventAfterOpen = true;
        public static bool DoNotRaiseExcetionOnUaFail = false;
        public static bool DefaultExpressionOldBehavior = false;
        public static bool LocateExOldBehavior = false;
        public static bool RefreshParamsOnInsert = false;
        /// <summary>
        /// Holds 38 entries, so valid indexes run from 0 to 37.
        /// </summary>
        internal static ushort[] DataTypeMap = new ushort[] {0, 1, 3, 4, 9, 
            10, 5, 12, 27, 6, 7, 8, 21, 22, 4, 13, 
            14, 0, 0, 0, 0, 0, 32, 1, 25, 11, 
            15, 17, 16, 18, 0, 0, 19, 0, 0, 29, 
            0, 28}
        ;
        internal static Elrevia.Vcl.TDBBufferList NativeDBBuffers = null;

        /// <summary>
        /// If the separators differ, every occurrence of OldSeparator is replaced, so "1,000,5"
        /// with "," and "." gives "1.000.5". If they are equal, Value is returned unchanged without
        /// calling StringReplace.
        /// </summary>
        public static string ChangeDecimalSeparator([System.Runtime.InteropServices.In()] string Value, string OldSeparator, string NewSeparator)
        {
            string result = default(string);
            if (String.Compare(OldSeparator, NewSeparator) != 0)
            {
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(Value, OldSeparator, NewSeparator, TReplaceFlags.rfReplaceAll);
            }
            else
            {
                result = Value;
            }
            return result;
        }

        /// <summary>
        /// Same lazy pattern as GetDBMonitor: the first call creates the shared buffer list and
        /// stores it, and later calls return that instance.
        /// </summary>
        internal static Elrevia.Vcl.TDBBufferList NativeBuffers()
        {
            Elrevia.Vcl.TDBBufferList result = default(Elrevia.Vcl.TDBBufferList);
            if (NativeDBBuffers != null)
            {
                result = NativeDBBuffers;
            }
            else
            {
                result = new Elrevia.Vcl.TDBBufferList();
                NativeDBBuffers = result;
            }
            return result;
        }

        /// <summary>
        /// Maps only loCaseInsensitive and loPartialKey to their lx counterparts and ignores any
        /// other bits. Passing both gives lxCaseInsensitive | lxPartialKey, and passing neither
        /// gives 0.
        /// </summary>
        internal static TLocateExOptions LocateExOptions(Elrevia.Vcl.TLocateOptions Options)
        {
            TLocateExOptions result = default(TLocateExOptions);
            result = (TLocateExOptions)0;
            if ((Options & Elrevia.Vcl.TLocateOptions.loCaseInsensitive) != 0)
            {
                result = result | TLocateExOptions.lxCaseInsensitive;
            }
            if ((Options & Elrevia.Vcl.TLocateOptions.loPartialKey) != 0)
            {
                result = result | TLocateExOptions.lxPartialKey;
            }
            return result;
        }

        static MemDS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Win32Timer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitializeMemDS();
        }

        public static void InitializeMemDS()
        {
        }
    }

    public sealed class Win32Timer
    {
        /// <summary>
        /// Has no fields or methods besides its static setup, which forces its dependencies' class
        /// constructors and then calls an Initialize method that has no body.
        /// </summary>
        static Win32Timer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitializeWin32Timer();
        }

        public static void InitializeWin32Timer()
        {
        }

    }

}
