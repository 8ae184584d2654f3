using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac.Units
{
	/// <summary>
	/// The OraCall unit of the standalone Oracle components: the shared OCI environment and error
	/// handles, the client library's version and call styles, the OCI entry points
	/// (OraCall.Functions.cs) and the helpers that turn an OCI status into an exception. Nothing
	/// here loads the client library until InitOCI (or DetectOCI) is called; in Direct mode
	/// (OraNet.InitNet) the library is not loaded at all.
	/// </summary>
	public sealed partial class OraCall
	{
		public const string OCIDLL = "oci.dll";
		public const string MTSDLL = "oramts.dll";

		public const int OCI_SUCCESS = 0;
		public const int OCI_SUCCESS_WITH_INFO = 1;
		public const int OCI_NEED_DATA = 99;
		public const int OCI_NO_DATA = 100;
		public const int OCI_ERROR = -1;
		public const int OCI_INVALID_HANDLE = -2;
		public const int OCI_STILL_EXECUTING = -3123;
		public const int OCI_CONTINUE = -24200;

		public const uint OCI_DEFAULT = 0;
		public const uint OCI_THREADED = 1;
		public const uint OCI_OBJECT = 2;
		public const uint OCI_UTF16 = 0x4000;
		public const uint OCI_NTV_SYNTAX = 1;
		public const uint OCI_SPC_STMTCACHE = 4;

		public const uint OCI_HTYPE_ENV = 1;
		public const uint OCI_HTYPE_ERROR = 2;
		public const uint OCI_HTYPE_STMT = 4;
		public const uint OCI_HTYPE_SPOOL = 27;

		public const uint OCI_ATTR_PREFETCH_ROWS = 11;
		public const uint OCI_ATTR_PREFETCH_MEMORY = 13;
		public const uint OCI_ATTR_ENV_UTF16 = 209;
		public const uint OCI_ATTR_SUBSCR_PORTNO = 390;

		public const byte OCI_ONE_PIECE = 0;
		public const byte OCI_FIRST_PIECE = 1;
		public const byte OCI_NEXT_PIECE = 2;
		public const byte OCI_LAST_PIECE = 3;

		public const ushort SQLT_CHR = 1;
		public const ushort SQLT_INT = 3;
		public const ushort SQLT_STR = 5;

		/// <summary>The process-wide OCI environment and error handles (zero until InitOCI).</summary>
		public static IntPtr hOCIEnv;
		public static IntPtr hOCIError;

		/// <summary>Client version as a number (10.2.0.1 is 10201) and as text.</summary>
		public static ushort OCIVersion;
		public static string OCIVersionSt = "";

		/// <summary>True once InitOCI has created the environment.</summary>
		public static bool OCIInited;

		/// <summary>Whether the environment is created in UTF-16 mode.</summary>
		public static bool OCIUnicode;
		public static bool OCIUnicodeAsNational;

		/// <summary>True for a client that lacks the object and LOB calls (a "lite" client).</summary>
		public static bool OCILite;

		/// <summary>
		/// The call style connections use by default, and the styles the client offers (exactly
		/// OCI80 in Direct mode).
		/// </summary>
		public static CallStyleKind OCICallStyle = CallStyleKind.OCI80;
		public static CallStyleFlags PossibleOCICallStyles = CallStyleFlags.OCI73 | CallStyleFlags.Oci80;

		/// <summary>The Oracle home to load the client from ("" for the default one), and the homes found.</summary>
		public static string OracleHomeName = "";
		public static string[] OracleHomeNames = new string[0];
		public static string[] OracleHomePaths = new string[0];
		public static int OracleHomeCount;

		/// <summary>Port for change notifications (0: chosen by the client).</summary>
		public static int SubscriptionPort;

		private static int hOCILib;
		private static int hMTSLib;
		private static bool FThreadSafety = true;
		private static bool FDirect;
		private static readonly object InitLock = new object();

		static OraCall()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraConsts).TypeHandle);
		}

		public static void Initialize()
		{
		}

		private static string LoadStr(string Key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), Key);
		}

		/// <summary>
		/// Raises the error behind an OCI status; OCI_SUCCESS and OCI_SUCCESS_WITH_INFO pass.
		/// </summary>
		public static void Check(int Status, IntPtr hOCIErr)
		{
			Check(Status, OCIUnicode, hOCIErr);
		}

		public static void Check(int Status, bool UnicodeEnv, IntPtr hOCIErr)
		{
			if (Status != OCI_SUCCESS && Status != OCI_SUCCESS_WITH_INFO)
				OraError(Status, UnicodeEnv, hOCIErr);
		}

		/// <summary>Raises the Oracle error behind Status as an OraError2.</summary>
		public static void OraError(int Status, bool UnicodeEnv, IntPtr hOCIErr)
		{
			string Msg = "";
			int ErrorCode = GetOraError(Status, UnicodeEnv, ref Msg, hOCIErr);
			throw new OraError2(ErrorCode, Msg, null);
		}

		/// <summary>
		/// The Oracle error code and message behind an OCI status. For OCI_ERROR and
		/// OCI_SUCCESS_WITH_INFO they are read from the error handle (the shared one when hOCIErr
		/// is zero); other statuses give their own name.
		/// </summary>
		public static int GetOraError(int ErrorCode, bool UnicodeEnv, ref string ErrorMsg, IntPtr hOCIErr)
		{
			return GetOraError(OCIErrorGet, hOCIErr != IntPtr.Zero ? hOCIErr : hOCIError, ErrorCode, UnicodeEnv, ref ErrorMsg);
		}

		/// <summary>
		/// GetOraError with the given OCIErrorGet entry point and error handle: OraCallUni passes
		/// its own.
		/// </summary>
		internal static int GetOraError(_OCIErrorGet ErrorGet, IntPtr hErr, int ErrorCode, bool UnicodeEnv, ref string ErrorMsg)
		{
			int Result;
			switch (ErrorCode)
			{
				case OCI_ERROR:
				case OCI_SUCCESS_WITH_INFO:
					{
						int Code = 0;
						IntPtr Buf = Marshal.AllocHGlobal(4096);
						try
						{
							Marshal.WriteInt16(Buf, 0);
							ErrorGet(hErr, 1, IntPtr.Zero, ref Code, Buf, 4096, OCI_HTYPE_ERROR);
							ErrorMsg = PtrToStringOCI(Buf, UnicodeEnv);
						}
						finally
						{
							Marshal.FreeHGlobal(Buf);
						}
						if (ErrorMsg != null)
							ErrorMsg = ErrorMsg.TrimEnd('\n', '\r', '\0');
						Result = Code;
						break;
					}
				case OCI_NEED_DATA:
					ErrorMsg = "OCI_NEED_DATA";
					Result = ErrorCode;
					break;
				case OCI_NO_DATA:
					ErrorMsg = "OCI_NO_DATA";
					Result = ErrorCode;
					break;
				case OCI_INVALID_HANDLE:
					ErrorMsg = "OCI_INVALID_HANDLE";
					Result = ErrorCode;
					break;
				case OCI_STILL_EXECUTING:
					ErrorMsg = "OCI_STILL_EXECUTING";
					Result = ErrorCode;
					break;
				case OCI_CONTINUE:
					ErrorMsg = "OCI_CONTINUE";
					Result = ErrorCode;
					break;
				default:
					ErrorMsg = "OCI status " + ErrorCode.ToString();
					Result = ErrorCode;
					break;
			}
			return Result;
		}

		/// <summary>The Oracle error code behind an OCI status, without its message.</summary>
		public static int GetOraError(int ErrorCode, bool UnicodeEnv, IntPtr hOCIErr)
		{
			string Msg = "";
			return GetOraError(ErrorCode, UnicodeEnv, ref Msg, hOCIErr);
		}

		/// <summary>
		/// The error behind a status of an MTS (oramts) call: the Oracle error when the error
		/// handle holds one, else the MTS status itself.
		/// </summary>
		public static int GetMTSError(int ErrorCode, bool UnicodeEnv, ref string ErrorMsg, IntPtr hOCIErr)
		{
			int Code = GetOraError(OCI_ERROR, UnicodeEnv, ref ErrorMsg, hOCIErr);
			if (Code != 0)
				return Code;
			ErrorMsg = "ORAMTS status " + ErrorCode.ToString();
			return ErrorCode;
		}

		/// <summary>
		/// Finds the client library (of OracleHomeName, or the default one), loads it, and reads
		/// its version and the call styles it offers. Raises when the library cannot be loaded.
		/// </summary>
		public static void DetectOCI()
		{
			if (FDirect || hOCILib != 0)
				return;
			string Path = OCIDLL;
			for (int I = 0; I < OracleHomeCount; I++)
				if (string.Equals(OracleHomeNames[I], OracleHomeName, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(OracleHomePaths[I]))
					Path = System.IO.Path.Combine(System.IO.Path.Combine(OracleHomePaths[I], "bin"), OCIDLL);
			hOCILib = Elrevia.Vcl.Units.Windows.LoadLibrary(Path);
			if (hOCILib == 0)
				throw new OraCallException(LoadStr(OraConsts.SCannotInitOCI));

			CallStyleFlags Styles = 0;
			if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "olog") != IntPtr.Zero)
				Styles |= CallStyleFlags.OCI73;
			if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIInitialize") != IntPtr.Zero)
				Styles |= CallStyleFlags.Oci80;
			PossibleOCICallStyles = Styles;

			if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIClientVersion") != IntPtr.Zero)
			{
				int Major = 0, Minor = 0, Update = 0, Patch = 0, PortUpdate = 0;
				OraCallCLR.OCIClientVersion(ref Major, ref Minor, ref Update, ref Patch, ref PortUpdate);
				OCIVersionSt = Major.ToString() + "." + Minor.ToString() + "." + Update.ToString() + "." + Patch.ToString() + "." + PortUpdate.ToString();
			}
			else if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIStmtPrepare2") != IntPtr.Zero)
				OCIVersionSt = "9.2.0.0";
			else if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIEnvCreate") != IntPtr.Zero)
				OCIVersionSt = "8.1.0.0";
			else if ((Styles & CallStyleFlags.Oci80) != 0)
				OCIVersionSt = "8.0.0.0";
			else
				OCIVersionSt = "7.3.0.0";
			OCIVersion = VersionStrToWord(OCIVersionSt);
			OCILite = Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIObjectNew") == IntPtr.Zero;
		}

		/// <summary>
		/// Creates the shared environment and error handles, loading the client library first
		/// unless the direct protocol is in use.
		/// </summary>
		public static void InitOCI()
		{
			lock (InitLock)
			{
				if (OCIInited)
					return;
				if (!FDirect)
				{
					DetectOCI();
					InitClientFunctions();
				}
				if ((PossibleOCICallStyles & CallStyleFlags.Oci80) != 0)
				{
					uint Mode = OCI_OBJECT;
					if (FThreadSafety)
						Mode |= OCI_THREADED;
					if (OCIUnicode)
						Mode |= OCI_UTF16;
					IntPtr Env = IntPtr.Zero;
					int Res = OCIEnvCreate(ref Env, Mode, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0, IntPtr.Zero);
					if (Res != OCI_SUCCESS)
						throw new OraCallException(LoadStr(OraConsts.SCannotInitOCI));
					hOCIEnv = Env;
					IntPtr Err = IntPtr.Zero;
					Check(OCIHandleAlloc(hOCIEnv, ref Err, OCI_HTYPE_ERROR, 0, IntPtr.Zero), IntPtr.Zero);
					hOCIError = Err;
					if (SubscriptionPort != 0)
					{
						int Port = SubscriptionPort;
						Check(OCIAttrSet2(hOCIEnv, OCI_HTYPE_ENV, ref Port, 0, OCI_ATTR_SUBSCR_PORTNO, hOCIError), hOCIError);
					}
				}
				OCIInited = true;
			}
		}

		/// <summary>Frees the shared environment; the next InitOCI creates it again.</summary>
		public static void FreeOCI()
		{
			lock (InitLock)
			{
				if (!OCIInited)
					return;
				if (hOCIError != IntPtr.Zero && OCIHandleFree != null)
					OCIHandleFree(hOCIError, OCI_HTYPE_ERROR);
				if (hOCIEnv != IntPtr.Zero && OCIHandleFree != null)
					OCIHandleFree(hOCIEnv, OCI_HTYPE_ENV);
				hOCIError = IntPtr.Zero;
				hOCIEnv = IntPtr.Zero;
				OCIInited = false;
			}
		}

		/// <summary>Frees the environment and unloads the client library.</summary>
		public static void FinishOCI()
		{
			FreeOCI();
			if (hOCILib != 0)
			{
				Elrevia.Vcl.Units.Windows.FreeLibrary(hOCILib);
				hOCILib = 0;
			}
			if (hMTSLib != 0)
			{
				Elrevia.Vcl.Units.Windows.FreeLibrary(hMTSLib);
				hMTSLib = 0;
			}
		}

		/// <summary>
		/// Direct mode (OraNet.InitNet): no client library; OCI80 is the only call style and every
		/// entry point the direct protocol does not serve raises. OraNet then installs its own.
		/// </summary>
		internal static void InitDirect()
		{
			FreeOCI();
			FDirect = true;
			PossibleOCICallStyles = CallStyleFlags.Oci80;
			OCICallStyle = CallStyleKind.OCI80;
			OCIVersion = 10200;
			OCIVersionSt = "10.2.0.0";
			OCILite = false;
			InitDirectFunctions();
		}

		/// <summary>Leaves Direct mode: the next InitOCI loads the client library again.</summary>
		internal static void FreeDirect()
		{
			FreeOCI();
			if (!FDirect)
				return;
			FDirect = false;
			PossibleOCICallStyles = CallStyleFlags.OCI73 | CallStyleFlags.Oci80;
			OCIVersion = 0;
			OCIVersionSt = "";
		}

		internal static int NotSupportedInDirect()
		{
			throw new OraCallException("This call is not supported in Direct mode");
		}

		/// <summary>Loads the MTS library (oramts.dll) for distributed transactions.</summary>
		public static void InitMTS()
		{
			if (hMTSLib != 0)
				return;
			InitOCI();
			hMTSLib = Elrevia.Vcl.Units.Windows.LoadLibrary(MTSDLL);
			if (hMTSLib == 0)
				throw new OraCallException(LoadStr(OraConsts.SCannotInitOCI));
		}

		public static void CheckOCI81()
		{
			if (OCIVersion < 8100)
				throw new OraCallException(LoadStr(OraConsts.SCheckOCI81));
		}

		public static void CheckOCI90()
		{
			if (OCIVersion < 9000)
				throw new OraCallException(LoadStr(OraConsts.SCheckOCI90));
		}

		/// <summary>Whether an environment was created in UTF-16 mode.</summary>
		public static bool IsUnicodeEnv(IntPtr hEnv, IntPtr hErr)
		{
			if (hEnv == IntPtr.Zero)
				return false;
			IntPtr Buf = Marshal.AllocHGlobal(4);
			try
			{
				Marshal.WriteInt32(Buf, 0);
				Check(OCIAttrGet1(hEnv, OCI_HTYPE_ENV, Buf, IntPtr.Zero, OCI_ATTR_ENV_UTF16, hErr), false, hErr);
				return Marshal.ReadByte(Buf) != 0;
			}
			finally
			{
				Marshal.FreeHGlobal(Buf);
			}
		}

		public static bool GetThreadSafety()
		{
			return FThreadSafety;
		}

		/// <summary>An environment made with the other setting is freed, so the next InitOCI uses this one.</summary>
		public static void SetThreadSafety(bool Value)
		{
			if (Value != FThreadSafety)
			{
				FreeOCI();
				FThreadSafety = Value;
			}
		}

		public static int GetSubscriptionPort()
		{
			if (!OCIInited || hOCIEnv == IntPtr.Zero)
				return SubscriptionPort;
			int Port = 0;
			Check(OCIAttrGet2(hOCIEnv, OCI_HTYPE_ENV, ref Port, IntPtr.Zero, OCI_ATTR_SUBSCR_PORTNO, hOCIError), hOCIError);
			return Port;
		}

		/// <summary>"10.2.0.1.0" gives 10201: major * 1000 + minor * 100 + release * 10 + patch.</summary>
		public static ushort VersionStrToWord(string Version)
		{
			int[] Weights = { 1000, 100, 10, 1 };
			int Result = 0;
			string[] Parts = (Version ?? "").Trim().Split('.');
			for (int I = 0; I < Parts.Length && I < Weights.Length; I++)
			{
				int N = 0;
				string P = Parts[I];
				int J = 0;
				while (J < P.Length && P[J] >= '0' && P[J] <= '9')
				{
					N = N * 10 + (P[J] - '0');
					J++;
				}
				Result += N * Weights[I];
			}
			return (ushort)Result;
		}

		public static int SizeOfCharOCI(bool UnicodeEnv)
		{
			return UnicodeEnv ? 2 : 1;
		}

		/// <summary>
		/// Copies S to unmanaged memory in the environment's encoding (UTF-16 or ANSI) and gives
		/// its length in bytes in Size. FreeStringOCI frees it.
		/// </summary>
		public static IntPtr StringToHGlobalOCI(string S, ref int Size, bool UnicodeEnv)
		{
			if (S == null)
				S = "";
			if (UnicodeEnv)
			{
				Size = S.Length * 2;
				return Marshal.StringToHGlobalUni(S);
			}
			byte[] Bytes = System.Text.Encoding.Default.GetBytes(S);
			Size = Bytes.Length;
			IntPtr Result = Marshal.AllocHGlobal(Bytes.Length + 1);
			Marshal.Copy(Bytes, 0, Result, Bytes.Length);
			Marshal.WriteByte(Result, Bytes.Length, 0);
			return Result;
		}

		public static IntPtr StringToHGlobalOCI(string S, ref uint Size, bool UnicodeEnv)
		{
			int ISize = 0;
			IntPtr Result = StringToHGlobalOCI(S, ref ISize, UnicodeEnv);
			Size = (uint)ISize;
			return Result;
		}

		public static void FreeStringOCI(IntPtr P, bool UnicodeEnv)
		{
			if (P != IntPtr.Zero)
				Marshal.FreeHGlobal(P);
		}

		/// <summary>A zero-terminated string in the environment's encoding.</summary>
		public static string PtrToStringOCI(IntPtr P, bool UnicodeEnv)
		{
			if (P == IntPtr.Zero)
				return "";
			return UnicodeEnv ? Marshal.PtrToStringUni(P) : Marshal.PtrToStringAnsi(P);
		}

		/// <summary>A string of Size bytes in the environment's encoding.</summary>
		public static string PtrToStringOCI(IntPtr P, int Size, bool UnicodeEnv)
		{
			if (P == IntPtr.Zero || Size <= 0)
				return "";
			return UnicodeEnv ? Marshal.PtrToStringUni(P, Size / 2) : Marshal.PtrToStringAnsi(P, Size);
		}

		/// <summary>
		/// Converts the OCI number at OCINumberPtr (a length byte, then the number's bytes) to the
		/// BCD bytes of Result, with the direct protocol's number converter.
		/// </summary>
		public static void OCINumberToBCD(IntPtr OCINumberPtr, ref byte[] Result)
		{
			int Length = Marshal.ReadByte(OCINumberPtr);
			byte[] Number = new byte[Length];
			Marshal.Copy(new IntPtr(OCINumberPtr.ToInt64() + 1), Number, 0, Length);
			OraNet.NetPacketBufferedPooled.ToBCD(OraNet.NetPacketBufferedPooled.NetPacketBufferedPooledFactory.Instance, Number, (uint)Length, ref Result, (uint)Result.Length);
		}
	}
}
