using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace OraNetUni.Units
{
	/// <summary>
	/// The OraNetUni unit: the shared state of the direct (client-less) Oracle protocol of the
	/// UniDac provider, the errors its classes raise, and the switch between the client library
	/// and the direct protocol (InitNet/FreeNet). Written from the callers in this folder.
	/// </summary>
	public sealed class OraNetUni
	{
		/// <summary>Session data unit: the largest packet the connection sends and accepts.</summary>
		public static int SDU = 4086;

		/// <summary>Transport data unit.</summary>
		public static int TDU = 32767;

		/// <summary>Handle of Netapi32.dll once loaded (0 until then, and always 0 off Windows).</summary>
		public static int hNetapi32Lib;

		internal static OraUnicodeEncoding OraUnicodeEncodingInstance;
		internal static OraEncoding OraEncodingInstance;

		/// <summary>
		/// Character set names and their ids (in Objects), sorted, for the charset given in the
		/// connection options.
		/// </summary>
		public static TStringList CharsetNames;

		[DllImport("netapi32.dll", EntryPoint = "NetWkstaGetInfo", CharSet = CharSet.Unicode)]
		internal static extern int NetWkstaGetInfo(IntPtr servername, int level, ref IntPtr bufptr);

		static OraNetUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraCallUni).TypeHandle);
			InitCharsetNames();
		}

		public static void Initialize()
		{
		}

		private static void InitCharsetNames()
		{
			CharsetNames = new TStringList();
			AddCharset("US7ASCII", 1);
			AddCharset("WE8DEC", 2);
			AddCharset("WE8ISO8859P1", 31);
			AddCharset("EE8ISO8859P2", 32);
			AddCharset("SE8ISO8859P3", 33);
			AddCharset("NEE8ISO8859P4", 34);
			AddCharset("CL8ISO8859P5", 35);
			AddCharset("AR8ISO8859P6", 36);
			AddCharset("EL8ISO8859P7", 37);
			AddCharset("IW8ISO8859P8", 38);
			AddCharset("WE8ISO8859P9", 39);
			AddCharset("NE8ISO8859P10", 40);
			AddCharset("WE8ISO8859P15", 46);
			AddCharset("US8PC437", 4);
			AddCharset("WE8PC850", 10);
			AddCharset("WE8PC858", 28);
			AddCharset("RU8PC866", 152);
			AddCharset("CL8KOI8R", 196);
			AddCharset("EE8MSWIN1250", 170);
			AddCharset("CL8MSWIN1251", 171);
			AddCharset("ET8MSWIN923", 172);
			AddCharset("BG8MSWIN", 173);
			AddCharset("EL8MSWIN1253", 174);
			AddCharset("IW8MSWIN1255", 175);
			AddCharset("LT8MSWIN921", 176);
			AddCharset("TR8MSWIN1254", 177);
			AddCharset("WE8MSWIN1252", 178);
			AddCharset("BLT8MSWIN1257", 179);
			AddCharset("AR8MSWIN1256", 560);
			AddCharset("VN8MSWIN1258", 45);
			AddCharset("TH8TISASCII", 41);
			AddCharset("JA16EUC", 830);
			AddCharset("JA16SJIS", 832);
			AddCharset("ZHS16CGB231280", 850);
			AddCharset("ZHS16GBK", 852);
			AddCharset("ZHT16BIG5", 865);
			AddCharset("ZHT16MSWIN950", 867);
			AddCharset("KO16KSC5601", 840);
			AddCharset("KO16MSWIN949", 846);
			AddCharset("UTF8", 871);
			AddCharset("AL32UTF8", 873);
			AddCharset("AL16UTF16", 2000);
			CharsetNames.Sorted = true;
		}

		private static void AddCharset(string Name, int Id)
		{
			CharsetNames.AddObject(Name, Id);
		}

		/// <summary>True for the two UTF-8 character sets (UTF8 and AL32UTF8).</summary>
		public static bool IsUtf8Charset(ushort CharsetId)
		{
			return CharsetId == 871 || CharsetId == 873;
		}

		/// <summary>The UTF-8 charset a server of this version knows: AL32UTF8 from 9.0 on, UTF8 before.</summary>
		public static ushort GetUtf8CharsetId(ushort ServerVersionCode)
		{
			if (ServerVersionCode >= 9000)
				return 873;
			return 871;
		}

		/// <summary>
		/// The socket error number a message carries (its first run of digits), or 0 when it has
		/// none.
		/// </summary>
		public static int GetSocketErrorCode(string Message)
		{
			int Result = 0;
			bool Found = false;
			if (Message != null)
			{
				for (int I = 0; I < Message.Length; I++)
				{
					char C = Message[I];
					if (C >= '0' && C <= '9')
					{
						Found = true;
						Result = Result * 10 + (C - '0');
					}
					else if (Found)
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// The value of Key in a connect descriptor such as (ADDRESS=(HOST=h)(PORT=1521)); empty
		/// when the key is absent. Keys match case-insensitively.
		/// </summary>
		internal static AnsiString N_587(AnsiString Desc, AnsiString Key)
		{
			AnsiString Result = default(AnsiString);
			string S = Elrevia.Delphi.Units.System.AnsiToString(Desc.Data) ?? "";
			string K = "(" + (Elrevia.Delphi.Units.System.AnsiToString(Key.Data) ?? "");
			string U = S.ToUpperInvariant();
			int Start = 0;
			while (true)
			{
				int P = U.IndexOf(K.ToUpperInvariant(), Start, StringComparison.Ordinal);
				if (P < 0)
					break;
				int Q = P + K.Length;
				while (Q < S.Length && S[Q] == ' ')
					Q++;
				if (Q < S.Length && S[Q] == '=')
				{
					Q++;
					int E = S.IndexOf(')', Q);
					if (E < 0)
						E = S.Length;
					Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(S.Substring(Q, E - Q).Trim());
					return Result;
				}
				Start = P + 1;
			}
			Result.Data = null;
			return Result;
		}

		// The date helpers of the value classes (N_624 to N_629) are OraNet's.

		/// <summary>
		/// Reads up to Digits digits of S from the 1-based position StrInd (which moves past
		/// them); a value outside Min..Max, or no digit at all, raises the ORA error that ErrorMsg
		/// names.
		/// </summary>
		internal static int N_630(string S, int Length, ref int StrInd, int Digits, int Min, int Max, string ErrorMsg)
		{
			int Result = 0;
			int Count = 0;
			while (Count < Digits && StrInd <= Length && S[StrInd - 1] >= '0' && S[StrInd - 1] <= '9')
			{
				Result = Result * 10 + (S[StrInd - 1] - '0');
				StrInd++;
				Count++;
			}
			if (Count == 0 || Result < Min || Result > Max)
				RaiseError(ErrorCodeOf(ErrorMsg), ErrorMsg);
			return Result;
		}

		private static int ErrorCodeOf(string Msg)
		{
			int Result = 0;
			if (Msg != null && Msg.StartsWith("ORA-"))
			{
				for (int I = 4; I < Msg.Length && Msg[I] >= '0' && Msg[I] <= '9'; I++)
					Result = Result * 10 + (Msg[I] - '0');
			}
			return Result;
		}

		/// <summary>The server refused the connection; Msg is its reason.</summary>
		internal static void N_650(AnsiString Msg)
		{
			RaiseConnectError(Msg);
		}

		/// <summary>Raises the server error Code with its message.</summary>
		internal static void N_651(int Code, AnsiString Msg)
		{
			RaiseError(Code, Msg);
		}

		/// <summary>Raises the network error Code (a malformed or unexpected packet).</summary>
		internal static void N_652(int Code)
		{
			throw new DbCodedException(Code, "TNS: protocol error " + Code.ToString());
		}

		/// <summary>Raises an internal protocol error (an unknown encoding in a packet).</summary>
		internal static void N_654(int Code)
		{
			RaiseProtocolError(Code);
		}

		internal static void RaiseError(int Code, AnsiString Msg)
		{
			RaiseError(Code, Elrevia.Delphi.Units.System.AnsiToString(Msg.Data));
		}

		internal static void RaiseError(int Code, string Msg)
		{
			throw new DbCodeException(Code, Msg);
		}

		/// <summary>
		/// The server answered with an error: the caller reads its details from the response
		/// (see NetStreamChannel.HandleError).
		/// </summary>
		internal static void RaiseError(int Code)
		{
			throw new EInternalError("Server error " + Code.ToString());
		}

		internal static void RaiseProtocolError(int Code)
		{
			throw new DbCodedException(Code, "Protocol error " + Code.ToString());
		}

		internal static void RaiseConnectError(AnsiString Msg)
		{
			throw new DbCodedException(-1, Elrevia.Delphi.Units.System.AnsiToString(Msg.Data));
		}

		internal static void RaiseNotSupported()
		{
			throw new DbCodedException(-1, "Operation is not supported in Direct mode");
		}

		/// <summary>
		/// Switches the OraCallUni unit to the direct protocol: the client library is not loaded,
		/// and OCI80 is the only call style.
		/// </summary>
		public static void InitNet()
		{
			Devart.Odac.Units.OraCallUni.InitDirect();
		}

		/// <summary>Switches the OraCallUni unit back to the client library.</summary>
		public static void FreeNet()
		{
			Devart.Odac.Units.OraCallUni.FreeDirect();
		}
	}
}
