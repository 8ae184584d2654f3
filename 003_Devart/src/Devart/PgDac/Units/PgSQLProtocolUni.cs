/*
 * Holds the single-character message type codes and authentication subcodes of the PostgreSQL
 * frontend/backend protocol, and turns a server error or notice text into a trimmed message plus a
 * TPgSeverity. SplitErrorMsg cuts the text at its first separator byte and passes the prefix to
 * StringToSeverity. It relies on the private helpers to convert between bytes and strings through
 * Encoding.Default.
 */
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.SysUtils;

namespace Devart.PgDac.Units
{

	public sealed class PgSQLProtocolUni
	{
		public const char PG_MSG_ASCIIROW = 'D';
		public const char PG_MSG_AUTHENTICATION = 'R';
		public const byte PG_MSG_AUTHENTICATION_OK = 0;
		public const byte PG_MSG_AUTHENTICATION_KERBEROSV4 = 1;
		public const byte PG_MSG_AUTHENTICATION_KERBEROSV5 = 2;
		public const byte PG_MSG_AUTHENTICATION_CLEARTEXTPASSWORD = 3;
		public const byte PG_MSG_AUTHENTICATION_CRYPTPASSWORD = 4;
		public const byte PG_MSG_AUTHENTICATION_MD5PASSWORD = 5;
		public const byte PG_MSG_AUTHENTICATION_SCMCREDENTIAL = 6;
		public const char PG_MSG_BACKENDKEYDATA = 'K';
		public const char PG_MSG_BINARYROW = 'B';
		public const char PG_MSG_COMPLETED_RESPONSE = 'C';
		public const char PG_MSG_CURSOR_RESPONSE = 'P';
		public const char PG_MSG_EMPTY_QUERY_RESPONSE = 'I';
		public const char PG_MSG_ERROR_RESPONSE = 'E';
		public const char PG_MSG_FUNCTION_CALL = 'F';
		public const char PG_MSG_FUNCTION_RESULT_RESPONSE = 'V';
		/// <summary>
		/// 'G' is shared with PG_MSG_COPYIN_RESPONSE; likewise 'V' is used by both function result
		/// constants and 'S' by PG_MSG_PARAMETER_STATUS and PG_MSG_SSL_RESPONSE_OK. Constants with
		/// equal values cannot both be case labels in one C# switch.
		/// </summary>
		public const char PG_MSG_FUNCTION_RESULT_NONEMPTY_RESPONSE = 'G';
		public const char PG_MSG_FUNCTION_RESULT_VOID_RESPONSE = '0';
		public const char PG_MSG_NOTICE_RESPONSE = 'N';
		public const char PG_MSG_NOTIFICATION_RESPONSE = 'A';
		public const char PG_MSG_QUERY = 'Q';
		public const char PG_MSG_READY_FOR_QUERY = 'Z';
		public const char PG_MSG_ROW_DESCRIPTION = 'T';
		public const char PG_MSG_TERMINATE = 'X';
		public const char PG_MSG_COPY_DATA = 'd';
		public const char PG_MSG_COPY_DONE = 'c';
		public const char PG_MSG_COPY_FAIL = 'f';
		public const char PG_MSG_COPYIN_RESPONSE = 'G';
		public const char PG_MSG_COPYOUT_RESPONSE = 'H';
		public const char PG_MSG_FUNCTION_RESULT = 'V';
		public const char PG_MSG_PARAMETER_STATUS = 'S';
		public const char PG_MSG_PARSE_COMPLETE = '1';
		public const char PG_MSG_BIND_COMPLETE = '2';
		public const char PG_MSG_CLOSE_COMPLETE = '3';
		public const char PG_MSG_PARAMETER_DESCRIPTION = 't';
		public const char PG_MSG_PORTAL_SUSPENDED = 's';
		public const char PG_MSG_NODATA = 'n';
		public const uint PG_SSL_REQUEST_CODE = 80877103;
		public const char PG_MSG_SSL_RESPONSE_OK = 'S';
		
		/// <summary>
		/// Matching is ordinal and case-sensitive against whole words. A null Data decodes to an
		/// empty string and, like any unknown text, yields sError.
		/// </summary>
		internal static TPgSeverity StringToSeverity([In()] AnsiString Str)
		{
			TPgSeverity StringToSeverity_ReturnValue = default(TPgSeverity);
			
			if (string.CompareOrdinal(AnsiToString(Str.Data), "ERROR") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sError;
			} else if (string.CompareOrdinal(AnsiToString(Str.Data), "FATAL") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sFatal;
			} else if (string.CompareOrdinal(AnsiToString(Str.Data), "PANIC") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sPanic;
			} else if (string.CompareOrdinal(AnsiToString(Str.Data), "WARNING") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sWarning;
			} else if (string.CompareOrdinal(AnsiToString(Str.Data), "NOTICE") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sNotice;
			} else if (string.CompareOrdinal(AnsiToString(Str.Data), "DEBUG") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sDebug;
			} else if (string.CompareOrdinal(AnsiToString(Str.Data), "INFO") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sInfo;
			} else if (string.CompareOrdinal(AnsiToString(Str.Data), "LOG") == 0) {
				StringToSeverity_ReturnValue = TPgSeverity.sLog;
			} else {
				StringToSeverity_ReturnValue = TPgSeverity.sError;
			}
			
			return StringToSeverity_ReturnValue;
		}

		/// <summary>
		/// Msg is replaced in place by its trimmed text after the separator, and Severity comes
		/// from the trimmed text before it.
		/// </summary>
		internal static void SplitErrorMsg(ref AnsiString Msg, ref TPgSeverity Severity)
		{
			int Index = 0;
			AnsiString Temp = new AnsiString();
			AnsiString Separator = new AnsiString();
			// One-byte search pattern; the code treats Pos's result as a 1-based position in Msg,
			// with 0 meaning not found.
			Separator.Data = new byte[] { 58 };
			Index = Pos(Separator, Msg);
			if (Index > 0) {
				// Example: with the separator as the 6th of 12 bytes, Index is 6. Bytes 0 to 4
				// form the severity prefix, bytes 6 to 11 the message, and the separator byte
				// itself is dropped.
				Temp.Data = StringToAnsi(Trim(AnsiToString(CopyBytes(Msg.Data, 0, Index - 1))));
				checked {
					Msg.Data = StringToAnsi(Trim(AnsiToString(CopyBytes(Msg.Data, Index, Msg.Data.Length - Index))));
				}
				// An unrecognized prefix still gets cut from the message and maps to sError.
				Severity = StringToSeverity(Temp);
			} else {
				// Without a separator the whole text is kept as the message, trimmed, with
				// severity sError.
				Msg.Data = StringToAnsi(Trim(AnsiToString(Msg.Data)));
				Severity = TPgSeverity.sError;
			}
		}
		
		private static string AnsiToString(byte[] Data)
		{
			if (Data == null) {
				return string.Empty;
			}
			// Encoding.Default depends on the runtime, so the byte-to-text mapping follows that
			// platform default.
			return Encoding.Default.GetString(Data);
		}
		
		private static byte[] StringToAnsi(string Value)
		{
			return Encoding.Default.GetBytes(Value ?? string.Empty);
		}
		
		/// <summary>
		/// Array.Copy throws if Start plus Count runs past Data, and a negative Count throws when
		/// the array is created.
		/// </summary>
		private static byte[] CopyBytes(byte[] Data, int Start, int Count)
		{
			byte[] Result = new byte[Count];
			System.Array.Copy(Data, Start, Result, 0, Count);
			return Result;
		}
		
		static PgSQLProtocolUni()
		{
			RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RunClassConstructor(typeof(SysUtils).TypeHandle);
			RunClassConstructor(typeof(Classes).TypeHandle);
			RunClassConstructor(typeof(Types).TypeHandle);
			RunClassConstructor(typeof(CRTypes).TypeHandle);
			RunClassConstructor(typeof(CRVio).TypeHandle);
			RunClassConstructor(typeof(PgSQLNetUni).TypeHandle);
			RunClassConstructor(typeof(PgCallUni).TypeHandle);
			// PgErrorUni's constructor in turn requests this class. The runtime does not re-enter
			// a static constructor already running on the same thread, so whichever of the two
			// starts first completes after the other.
			RunClassConstructor(typeof(PgErrorUni).TypeHandle);
			RunClassConstructor(typeof(Variants).TypeHandle);
			RunClassConstructor(typeof(CRVioTcpSSL).TypeHandle);
			RunClassConstructor(typeof(CRVioTcp).TypeHandle);
			RunClassConstructor(typeof(DAConsts).TypeHandle);
			RunClassConstructor(typeof(PgConstsUni).TypeHandle);
			RunClassConstructor(typeof(PgCryptUni).TypeHandle);
			InitializeProtocol();
		}
		
		public static void InitializeProtocol()
		{
		}
	}
}
