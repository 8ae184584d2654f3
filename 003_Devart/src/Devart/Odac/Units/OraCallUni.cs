using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac.Units
{
	/// <summary>
	/// The OraCallUni unit of the UniDac Oracle provider: the shared OCI environment and error
	/// handles, the client library's version and call styles, the OCI entry points
	/// (OraCallUni.Functions.cs) and the helpers that turn an OCI status into an exception. Nothing
	/// here loads the client library until InitOCI (or DetectOCI) is called; in Direct mode
	/// (OraNetUni.InitNet) the library is not loaded at all.
	/// </summary>
	public sealed partial class OraCallUni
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
		public static TOCICallStyle OCICallStyle = TOCICallStyle.OCI80;
		public static TOCICallStyleSet PossibleOCICallStyles = TOCICallStyleSet.OCI73 | TOCICallStyleSet.OCI80;

		/// <summary>The Oracle home the connections were set up for ("" for the default one).</summary>
		public static string OracleHomeName = "";

		/// <summary>
		/// Direct mode only: whether the server reports character column sizes in characters
		/// (NetStreamChannel sets it after connecting).
		/// </summary>
		public static bool DirectUnicodeFieldSizeInChars;

		private static int hOCILib;
		private static int hMTSLib;
		private static bool FThreadSafety = true;
		private static bool FDirect;
		private static readonly object InitLock = new object();

		static OraCallUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraConstsUni).TypeHandle);
		}

		public static void Initialize()
		{
		}

		private static string LoadStr(string Key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), Key);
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

		/// <summary>Raises the Oracle error behind Status as an EOraError.</summary>
		public static void OraError(int Status, bool UnicodeEnv, IntPtr hOCIErr)
		{
			string Msg = "";
			int ErrorCode = GetOraError(Status, UnicodeEnv, ref Msg, hOCIErr);
			throw new EOraError(ErrorCode, Msg, null);
		}

		/// <summary>
		/// The Oracle error code and message behind an OCI status. For OCI_ERROR and
		/// OCI_SUCCESS_WITH_INFO they are read from the error handle (the shared one when hOCIErr
		/// is zero); other statuses give their own name.
		/// </summary>
		public static int GetOraError(int ErrorCode, bool UnicodeEnv, ref string ErrorMsg, IntPtr hOCIErr)
		{
			return OraCall.GetOraError(OCIErrorGet, hOCIErr != IntPtr.Zero ? hOCIErr : hOCIError, ErrorCode, UnicodeEnv, ref ErrorMsg);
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
			hOCILib = Elrevia.Vcl.Units.Windows.LoadLibrary(OCIDLL);
			if (hOCILib == 0)
				throw new EOCIInitError(LoadStr(OraConstsUni.SCannotInitOCI));

			TOCICallStyleSet Styles = 0;
			if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "olog") != IntPtr.Zero)
				Styles |= TOCICallStyleSet.OCI73;
			if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIInitialize") != IntPtr.Zero)
				Styles |= TOCICallStyleSet.OCI80;
			PossibleOCICallStyles = Styles;

			if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIClientVersion") != IntPtr.Zero)
			{
				int Major = 0, Minor = 0, Update = 0, Patch = 0, PortUpdate = 0;
				OraCallCLRUni.OCIClientVersion(ref Major, ref Minor, ref Update, ref Patch, ref PortUpdate);
				OCIVersionSt = Major.ToString() + "." + Minor.ToString() + "." + Update.ToString() + "." + Patch.ToString() + "." + PortUpdate.ToString();
			}
			else if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIStmtPrepare2") != IntPtr.Zero)
				OCIVersionSt = "9.2.0.0";
			else if (Elrevia.Vcl.Units.Windows.GetProcAddress(hOCILib, "OCIEnvCreate") != IntPtr.Zero)
				OCIVersionSt = "8.1.0.0";
			else if ((Styles & TOCICallStyleSet.OCI80) != 0)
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
				if ((PossibleOCICallStyles & TOCICallStyleSet.OCI80) != 0)
				{
					uint Mode = OCI_OBJECT;
					if (FThreadSafety)
						Mode |= OCI_THREADED;
					if (OCIUnicode)
						Mode |= OCI_UTF16;
					IntPtr Env = IntPtr.Zero;
					int Res = OCIEnvCreate(ref Env, Mode, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0, IntPtr.Zero);
					if (Res != OCI_SUCCESS)
						throw new EOCIInitError(LoadStr(OraConstsUni.SCannotInitOCI));
					hOCIEnv = Env;
					IntPtr Err = IntPtr.Zero;
					Check(OCIHandleAlloc(hOCIEnv, ref Err, OCI_HTYPE_ERROR, 0, IntPtr.Zero), IntPtr.Zero);
					hOCIError = Err;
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
		/// Direct mode (OraNetUni.InitNet): no client library; OCI80 is the only call style and every
		/// entry point the direct protocol does not serve raises. OraNetUni then installs its own.
		/// </summary>
		internal static void InitDirect()
		{
			FreeOCI();
			FDirect = true;
			PossibleOCICallStyles = TOCICallStyleSet.OCI80;
			OCICallStyle = TOCICallStyle.OCI80;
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
			PossibleOCICallStyles = TOCICallStyleSet.OCI73 | TOCICallStyleSet.OCI80;
			OCIVersion = 0;
			OCIVersionSt = "";
		}

		internal static int NotSupportedInDirect()
		{
			throw new EOCIInitError("This call is not supported in Direct mode");
		}

		/// <summary>Loads the MTS library (oramts.dll) for distributed transactions.</summary>
		public static void InitMTS()
		{
			if (hMTSLib != 0)
				return;
			InitOCI();
			hMTSLib = Elrevia.Vcl.Units.Windows.LoadLibrary(MTSDLL);
			if (hMTSLib == 0)
				throw new EOCIInitError(LoadStr(OraConstsUni.SCannotInitOCI));
		}

		public static void CheckOCI81()
		{
			if (OCIVersion < 8100)
				throw new EOCIInitError(LoadStr(OraConstsUni.SCheckOCI81));
		}

		public static void CheckOCI90()
		{
			if (OCIVersion < 9000)
				throw new EOCIInitError(LoadStr(OraConstsUni.SCheckOCI90));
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

		// The version and string helpers hold no state: they are OraCall's.
		public static ushort VersionStrToWord(string Version) { return OraCall.VersionStrToWord(Version); }
		public static int SizeOfCharOCI(bool UnicodeEnv) { return OraCall.SizeOfCharOCI(UnicodeEnv); }
		public static IntPtr StringToHGlobalOCI(string S, ref int Size, bool UnicodeEnv) { return OraCall.StringToHGlobalOCI(S, ref Size, UnicodeEnv); }
		public static IntPtr StringToHGlobalOCI(string S, ref uint Size, bool UnicodeEnv) { return OraCall.StringToHGlobalOCI(S, ref Size, UnicodeEnv); }
		public static void FreeStringOCI(IntPtr P, bool UnicodeEnv) { OraCall.FreeStringOCI(P, UnicodeEnv); }
		public static string PtrToStringOCI(IntPtr P, bool UnicodeEnv) { return OraCall.PtrToStringOCI(P, UnicodeEnv); }
		public static string PtrToStringOCI(IntPtr P, int Size, bool UnicodeEnv) { return OraCall.PtrToStringOCI(P, Size, UnicodeEnv); }

		/// <summary>
		/// Converts the OCI number at OCINumberPtr (a length byte, then the number's bytes) to the
		/// BCD bytes of Result, with the direct protocol's number converter.
		/// </summary>
		public static void OCINumberToBCD(IntPtr OCINumberPtr, ref byte[] Result)
		{
			int Length = Marshal.ReadByte(OCINumberPtr);
			byte[] Number = new byte[Length];
			Marshal.Copy(new IntPtr(OCINumberPtr.ToInt64() + 1), Number, 0, Length);
			OraNetUni.NetPooledChannelReader.ToBCD(OraNetUni.NetPooledChannelReader.NetPooledChannelReaderFactory.Instance, Number, (uint)Length, ref Result, (uint)Result.Length);
		}
	}
}
