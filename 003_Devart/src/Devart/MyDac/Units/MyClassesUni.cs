/*
 * Builds MySQL SQL text from typed values and maps MySQL column types to internal numeric type
 * codes. EscapeAndQuoteStr quotes a string either by doubling single quotes or with backslash
 * escapes. EscapeAndQuoteVar picks a string source from the variant and can UTF-8 encode the
 * quoted result. AppendValueToSQL branches on the internal type code to those helpers or to date,
 * time, boolean and decimal formatting, writing into whichever of two StringBuilders is non-null.
 * ConvertMySQLTypeToInternalFormat produces the same type codes that IncFetchBlockOffset uses to
 * size per-field slots in a fetch buffer. The static constructor registers Finalization and then
 * creates the shared MySQLInfo and ZeroDate, which GenerateTableName and AppendValueToSQL read.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.MyDac.Units
{
	/// <summary>
	/// Class generated from Unit Devart.MyDac.Units.MyClasses
	/// </summary>
	public sealed partial class MyClassesUni
	{
		/// <summary>
		/// Property identifiers are numbered upward from prMySQLBase. The numbering has gaps (for
		/// example 1002 to 1004 and 1008), so the values must not be treated as a dense range.
		/// </summary>
		public const ushort prMySQLBase = 1000;
		public const ushort prConnectionTimeout = 1001;
		public const ushort prFieldsAsString = 1005;
		public const ushort prNullForZeroDate = 1006;
		public const ushort prCompress = 1007;
		public const ushort prCharset = 1009;
		public const ushort prProtocol = 1011;
		public const ushort prEnableBoolean = 1014;
		public const ushort prCreateConnection = 1015;
		public const ushort prCommandTimeout = 1016;
		public const ushort prOpenNext = 1017;
		public const ushort prUseUnicode = 1018;
		public const ushort prEmbParams = 1019;
		public const ushort prSSL_Cipher = 1020;
		public const ushort prSSL_CA = 1021;
		public const ushort prSSL_Key = 1022;
		public const ushort prSSL_Cert = 1023;
		public const ushort prIsCanOpenNext = 1025;
		public const ushort prParamPosition = 1027;
		public const ushort prFillParamPosition = 1028;
		public const ushort prUseHandler = 1029;
		public const ushort prEmbedded = 1030;
		public const ushort prDirect = 1031;
		public const ushort prCheckPrecision = 1032;
		public const ushort prOptimizedBigInt = 1033;
		public const ushort prBinaryAsString = 1034;
		public const ushort prCheckBackslashes = 1035;
		public const ushort prNeedBackslashes = 1036;
		public const ushort prLock = 1037;
		public const ushort prDelayed = 1038;
		public const ushort prRowsPerQuery = 1039;
		public const ushort prDuplicateKeys = 1040;
		public const ushort prNullForZeroDelphiDate = 1041;
		public const string SResultParamName = "Result";
		public const byte Base10 = 10;

		/// <summary>
		/// This is the sentinel that AppendValueToSQL compares date and time values against. A
		/// match is written as the all-zero MySQL datetime literal.
		/// </summary>
		public static TDateTime ZeroDate;
		public static bool __Strings65535ToMemo;
		/// <summary>
		/// Read only by AppendValueToSQL for type 10. When this is true and the server major
		/// version is at least 5, booleans are written as bit literals instead of 1 or 0.
		/// </summary>
		public static bool __UseNewBooleanParamType;
		public static string CurrentProjectOutputDir;
		/// <summary>
		/// This is shared state. GenerateTableName depends on it, and it is freed once by
		/// Finalization.
		/// </summary>
		public static TMySQLInfo MySQLInfo;

		static MyClassesUni()
		{
			__Strings65535ToMemo = true;
			__UseNewBooleanParamType = false;
			CurrentProjectOutputDir = "";
			// Finalization is registered before InitializeDefaults creates MySQLInfo, so the
			// object it frees is whatever InitializeDefaults last assigned.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			InitializeDefaults();
		}

		/// <summary>
		/// Only the first Len characters of p are escaped, so Len must not exceed p.Length. The
		/// result is always wrapped in single quotes, and Len of 0 yields ''.
		/// </summary>
		public static string EscapeAndQuoteStr([In] string p, int Len, [In] bool NeedBackslashes)
		{
			// Reserves enough room for the worst case: every character becomes two characters,
			// plus the two enclosing quotes. For Len 3 that is 8.
			StringBuilder builder = new StringBuilder((Len << 1) + 2);
			string result;
			try
			{
				builder.Append('\'');
				for (int i = 1; i <= Len; i++)
				{
					char ch = p[i - 1];
					// Without backslash mode, only the single quote is escaped, by doubling it:
					// it's becomes 'it''s'. With backslash mode, it becomes 'it\'s', and NUL, LF,
					// CR, backslash, double quote and character 0x1A also get backslash sequences.
					if (!NeedBackslashes)
					{
						if (ch == '\'')
							builder.Append("''");
						else
							builder.Append(ch);
					}
					else
					{
						switch (ch)
						{
							case '\0':
								builder.Append("\\0");
								break;
							case '\n':
								builder.Append("\\n");
								break;
							case '\r':
								builder.Append("\\r");
								break;
							case '\\':
								builder.Append("\\\\");
								break;
							case '\'':
								builder.Append("\\'");
								break;
							case '"':
								builder.Append("\\\"");
								break;
							case '\u001A':
								builder.Append("\\Z");
								break;
							default:
								builder.Append(ch);
								break;
						}
					}
				}
				builder.Append('\'');
				result = builder.ToString();
			}
			finally
			{
				TObjectHelper.Free(builder);
			}
			return result;
		}

		/// <summary>
		/// The Charset argument is not read in this body. Each branch first turns Data into a
		/// string, quotes it, and only then applies the optional UTF-8 step, so the escaping works
		/// on the characters before they are encoded.
		/// </summary>
		internal static string EscapeAndQuoteVar([In] [Variant] object Data, [In] bool UseUnicode, [In] bool NeedBackslashes, [In] string Charset)
		{
			string result;
			string text;
			if (Variants.VarType(Data) == 12)
			{
				// In this branch the text comes from the blob's AsString property, not from a
				// conversion of the variant itself.
				TBlob blob = Data as TBlob;
				text = blob.AsString;
				int length = text == null ? 0 : text.Length;
				if (UseUnicode)
				{
					AnsiString encoded = CRFunctions.Utf8Encode(EscapeAndQuoteStr(text, length, NeedBackslashes));
					result = Elrevia.Delphi.Units.System.AnsiToString(encoded.Data);
				}
				else
				{
					result = EscapeAndQuoteStr(text, length, NeedBackslashes);
				}
			}
			else if (Variants.VarType(Data) == 8209)
			{
				// This variant kind is converted to a byte array and decoded with the system
				// default code page before it is escaped.
				byte[] bytes = VariantHelper.op_Implicit(Data);
				text = Encoding.Default.GetString(bytes);
				int length = text == null ? 0 : text.Length;
				result = EscapeAndQuoteStr(text, length, NeedBackslashes);
				if (UseUnicode)
				{
					AnsiString encoded = CRFunctions.Utf8Encode(result);
					result = Elrevia.Delphi.Units.System.AnsiToString(encoded.Data);
				}
			}
			else
			{
				text = VariantHelper.op_Implicit(Data);
				int length = text == null ? 0 : text.Length;
				result = EscapeAndQuoteStr(text, length, NeedBackslashes);
				if (UseUnicode)
				{
					AnsiString encoded = CRFunctions.Utf8Encode(result);
					result = Elrevia.Delphi.Units.System.AnsiToString(encoded.Data);
				}
			}
			return result;
		}

		public static bool IsLargeDataTypeUsed([In] TFieldDesc FieldDesc)
		{
			// This overload requires a TMySQLFieldDesc, because it reads FMySQLType after the
			// cast. Blob types from TINY_BLOB to BLOB, plus GEOMETRY, count as large.
			TMySqlFieldType mySqlType = (FieldDesc as TMySQLFieldDesc).FMySQLType;
			return (mySqlType >= TMySqlFieldType.FIELD_TYPE_TINY_BLOB && mySqlType <= TMySqlFieldType.FIELD_TYPE_BLOB)
				|| mySqlType == TMySqlFieldType.FIELD_TYPE_GEOMETRY;
		}

		/// <summary>
		/// Unlike the field overload, this one looks only at the internal data type code. Codes 13,
		/// 14 and 30 count as large.
		/// </summary>
		public static bool IsLargeDataTypeUsed([In] TParamDesc ParamDesc)
		{
			ushort dataType = ParamDesc.GetDataType();
			return dataType == 13 || dataType == 14 || dataType == 30;
		}

		/// <summary>
		/// Lists the same codes that IncFetchBlockOffset handles, except code 5.
		/// IncFetchBlockOffset also accepts code 5, but this method does not report it.
		/// </summary>
		internal static bool IsNeedFetchBlock([In] ushort DataType)
		{
			switch (DataType)
			{
				case 6:
				case 7:
				case 8:
				case 13:
				case 14:
				case 20:
				case 22:
				case 23:
				case 25:
				case 26:
				case 27:
				case 28:
				case 30:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Advances FetchBlockOffset past the slot for one field. Every size includes a 4-byte
		/// prefix plus type-specific payload room. Example: type 20 with Length 10 adds 4+10+2 =
		/// 16.
		/// </summary>
		internal static unsafe void IncFetchBlockOffset(ref int FetchBlockOffset, TFieldDesc FieldDesc)
		{
			int oldOffset = FetchBlockOffset;
			switch (FieldDesc.DataType)
			{
				case 20:
				case 22:
				case 23:
					FetchBlockOffset = FetchBlockOffset + (4 + FieldDesc.Length + 2);
					break;
				case 25:
				case 26:
					// Codes 25 and 26 reserve three bytes per character of Length. A Length of 10
					// adds 4+30+3 = 37.
					FetchBlockOffset = FetchBlockOffset + (4 + FieldDesc.Length * 3 + 3);
					break;
				case 13:
				case 14:
				case 30:
					TMySqlFieldType mySqlType = (FieldDesc as TMySQLFieldDesc).MySQLType;
					// The TINY_BLOB slot is fixed at 259 bytes. Types from MEDIUM_BLOB upward get
					// one DefaultPieceSize. Any other MySQL type under these codes adds nothing
					// and is then caught by the growth check below.
					if (mySqlType == TMySqlFieldType.FIELD_TYPE_TINY_BLOB)
						FetchBlockOffset = FetchBlockOffset + 259;
					else if (mySqlType >= TMySqlFieldType.FIELD_TYPE_MEDIUM_BLOB)
						FetchBlockOffset = FetchBlockOffset + (4 + MemData.DefaultPieceSize);
					break;
				case 6:
				case 7:
				case 8:
					FetchBlockOffset = FetchBlockOffset + (4 + sizeof(MYSQL_TIME));
					break;
				case 5:
				case 27:
				case 28:
					FetchBlockOffset = FetchBlockOffset + (4 + FieldDesc.Length + FieldDesc.Scale + 5);
					break;
				default:
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 1181);
					break;
			}
			// If the offset grew by 4 or less, the field got no payload space. The assert message
			// names the field number and data type.
			if (FetchBlockOffset - oldOffset <= 4)
			{
				Elrevia.Delphi.Units.System.Assert(string.Concat(SysUtils.IntToStr(FieldDesc.FieldNo), " ", SysUtils.IntToStr(FieldDesc.DataType)), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 1184);
			}
		}

		/// <summary>
		/// The name is qualified only when a catalog is given and it differs from the default. For
		/// example, catalog "a" with default "b" yields a.t, while an empty catalog or "b" yields
		/// just t. Both parts go through MySQLInfo.QuoteIfNeed.
		/// </summary>
		public static string GenerateTableName([In] string CatalogName, [In] string TableName, [In] string DefaultCatalogName)
		{
			if (Elrevia.Delphi.Units.System.CompareStr(CatalogName, "") != 0 && Elrevia.Delphi.Units.System.CompareStr(CatalogName, DefaultCatalogName) != 0)
			{
				object[] args = new object[2];
				args[0] = MySQLInfo.QuoteIfNeed(CatalogName);
				args[1] = MySQLInfo.QuoteIfNeed(TableName);
				return CRFunctions._Format("%s.%s", args);
			}
			else
			{
				object[] args = new object[1];
				args[0] = MySQLInfo.QuoteIfNeed(TableName);
				return CRFunctions._Format("%s", args);
			}
		}

		/// <summary>
		/// Writes InternalType only for known MySQL types, and otherwise leaves it as the caller
		/// passed it. Fixed is reset first and set only for FIELD_TYPE_STRING. The return value
		/// tells whether the type was recognised.
		/// </summary>
		public static bool ConvertMySQLTypeToInternalFormat([In] TMySqlFieldType MySQLType, [In] int FieldLengthInBytes, [In] int Decimals, [In] bool IsBinary, [In] bool IsUnsigned, [In] bool EnableBoolean, [In] bool OptimizedBigInt, [In] bool BinaryAsString, [In] bool Unicode, [In] bool EnableBCD, [In] bool EnableFMTBCD, [In] bool CheckPrecision, [In] int CharsetNr, ref ushort InternalType, ref bool Fixed)
		{
			Fixed = false;
			bool known = true;
			switch (MySQLType)
			{
				case TMySqlFieldType.FIELD_TYPE_DECIMAL:
				case TMySqlFieldType.FIELD_TYPE_NEWDECIMAL:
					if (CheckPrecision)
					{
						// Precision is estimated from the byte length minus one byte, and one more
						// byte when there are decimals. For length 10 with 2 decimals the
						// precision is 8, so with EnableBCD the result is 27, because 8 ≤ 14 and 2
						// ≤ 4.
						int precision = FieldLengthInBytes - 1;
						if (Decimals > 0)
							precision--;
						if (EnableBCD && precision <= 14 && Decimals <= 4)
							InternalType = 27;
						else if (EnableFMTBCD)
							InternalType = 28;
						else
							InternalType = 5;
					}
					else if (EnableFMTBCD)
						InternalType = 28;
					else if (EnableBCD)
						InternalType = 27;
					else
						InternalType = 5;
					break;
				case TMySqlFieldType.FIELD_TYPE_TINY:
					// Only a one-byte TINY becomes code 10, and only when EnableBoolean is set.
					if (FieldLengthInBytes == 1 & EnableBoolean)
						InternalType = 10;
					else if (IsUnsigned)
						InternalType = 9;
					else
						InternalType = 2;
					break;
				case TMySqlFieldType.FIELD_TYPE_BIT:
					if (FieldLengthInBytes <= 11 & OptimizedBigInt)
						InternalType = 4;
					else
						InternalType = 11;
					break;
				case TMySqlFieldType.FIELD_TYPE_SHORT:
					if (IsUnsigned)
						InternalType = 9;
					else
						InternalType = 3;
					break;
				case TMySqlFieldType.FIELD_TYPE_LONG:
					if (IsUnsigned)
						InternalType = 24;
					else
						InternalType = 4;
					break;
				case TMySqlFieldType.FIELD_TYPE_LONGLONG:
					if (FieldLengthInBytes <= 11 & OptimizedBigInt)
						InternalType = 4;
					else
						InternalType = 11;
					break;
				case TMySqlFieldType.FIELD_TYPE_INT24:
					InternalType = 4;
					break;
				case TMySqlFieldType.FIELD_TYPE_FLOAT:
					InternalType = 5;
					break;
				case TMySqlFieldType.FIELD_TYPE_DOUBLE:
					InternalType = 5;
					break;
				case TMySqlFieldType.FIELD_TYPE_VARCHAR:
				case TMySqlFieldType.FIELD_TYPE_VAR_STRING:
					// A VARCHAR becomes code 22 only when all three conditions hold: IsBinary,
					// CharsetNr 63, and BinaryAsString off. Anything else stays a string, code 1.
					if (IsBinary && CharsetNr == 63 && !BinaryAsString)
						InternalType = 22;
					else
						InternalType = 1;
					break;
				case TMySqlFieldType.FIELD_TYPE_STRING:
					if (IsBinary && CharsetNr == 63 && !BinaryAsString)
						InternalType = 21;
					else
						InternalType = 1;
					Fixed = true;
					break;
				case TMySqlFieldType.FIELD_TYPE_TIMESTAMP:
					InternalType = 8;
					break;
				case TMySqlFieldType.FIELD_TYPE_DATE:
				case TMySqlFieldType.FIELD_TYPE_NEWDATE:
					InternalType = 6;
					break;
				case TMySqlFieldType.FIELD_TYPE_TIME:
					InternalType = 7;
					break;
				case TMySqlFieldType.FIELD_TYPE_DATETIME:
					InternalType = 8;
					break;
				case TMySqlFieldType.FIELD_TYPE_YEAR:
					InternalType = 9;
					break;
				case TMySqlFieldType.FIELD_TYPE_NULL:
					InternalType = 1;
					break;
				case TMySqlFieldType.FIELD_TYPE_ENUM:
					InternalType = 1;
					break;
				case TMySqlFieldType.FIELD_TYPE_SET:
					InternalType = 1;
					break;
				case TMySqlFieldType.FIELD_TYPE_TINY_BLOB:
				case TMySqlFieldType.FIELD_TYPE_MEDIUM_BLOB:
				case TMySqlFieldType.FIELD_TYPE_LONG_BLOB:
				case TMySqlFieldType.FIELD_TYPE_BLOB:
				case TMySqlFieldType.FIELD_TYPE_GEOMETRY:
					if (IsBinary)
						InternalType = 13;
					else
						InternalType = 14;
					break;
				default:
					known = false;
					break;
			}
			// The Unicode remap runs after the switch, so it covers every branch that produced
			// code 1 (remapped to 25) or 14 (remapped to 30).
			if (known & Unicode)
			{
				if (InternalType == 1)
					InternalType = 25;
				else if (InternalType == 14)
					InternalType = 30;
			}
			if (!known)
			{
				Elrevia.Delphi.Units.System.Assert(string.Concat("Unknown MySQL datatype (", SysUtils.IntToStr((int)MySQLType), ")"), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 1354);
			}
			return known;
		}

		/// <summary>
		/// Turns the value into text and replaces the locale decimal separator with a dot so the
		/// number reads as SQL. Only the first match is replaced, and nothing is changed when the
		/// separator is already a dot.
		/// </summary>
		public static string ChangeDecimalSeparator([In] [Variant] object Value)
		{
			string result = Variants.VarToStr(Value);
			if (Elrevia.Delphi.Units.System.CompareStr(SysUtils.DecimalSeparator, ".") != 0)
			{
				int length = result == null ? 0 : result.Length;
				for (int i = 1; i < length; i++)
				{
					if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.CharToString(result[i - 1]), SysUtils.DecimalSeparator) == 0)
					{
						Elrevia.Delphi.Units.System.SetChar(ref result, i - 1, '.');
						break;
					}
				}
			}
			return result;
		}

		public static void AppendValueToSQL(StringBuilder SQL, [In] ushort DataType, [In] [Variant] object Value, [In] bool IsNull, [In] bool UseUnicode, [In] bool NeedBackslashes, [In] int ServerPrimaryVer, [In] string Charset)
		{
			// Passes null for SQLW, so all text goes to the given builder, which is then used as
			// the SQLA side.
			AppendValueToSQL(SQL, null, DataType, Value, IsNull, UseUnicode, NeedBackslashes, ServerPrimaryVer, Charset);
		}

		/// <summary>
		/// SQLA takes priority whenever it is non-null. Text bound for SQLA is passed through an
		/// ANSI conversion first, while SQLW receives the string unchanged.
		/// </summary>
		internal static void AppendRawText([In] ref SqlTextPair sql, [In] string Value)
		{
			if (sql.SQLA != null)
				sql.SQLA.Append(Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(Value)));
			else
				sql.SQLW.Append(Value);
		}

		internal static void AppendAnsiText([In] ref SqlTextPair sql, [In] AnsiString Value)
		{
			if (sql.SQLA != null)
				sql.SQLA.Append(Elrevia.Delphi.Units.System.AnsiToString(Value.Data));
			else
				sql.SQLW.Append(Elrevia.Delphi.Units.System.AnsiToString(Value.Data));
		}

		/// <summary>
		/// Both parts come from C# integer division, which truncates toward zero. Callers pass
		/// non-negative dividends.
		/// </summary>
		internal static void DivideWithRemainder(long Dividend, int Divisor, out int Result, out int Remainder)
		{
			Result = (int)(Dividend / Divisor);
			Remainder = (int)(Dividend % Divisor);
		}

		public static void AppendValueToSQL(StringBuilder SQLA, StringBuilder SQLW, [In] ushort DataType, [In] [Variant] object Value, [In] bool IsNull, [In] bool UseUnicode, [In] bool NeedBackslashes, [In] int ServerPrimaryVer, [In] string Charset)
		{
			SqlTextPair sql;
			sql.SQLW = SQLW;
			sql.SQLA = SQLA;
			if (IsNull)
			{
				AppendRawText(ref sql, "NULL");
				return;
			}
			// This check runs before the switch, so a value equal to ZeroDate under codes 6, 7 or
			// 8 is always written as the zero datetime literal, even for the time-only code 7.
			if (DataType >= 6 && DataType < 9 && VariantHelper.op_Implicit(Value) == ZeroDate)
			{
				AppendRawText(ref sql, "'0000-00-00 00:00:00'");
				return;
			}
			switch (DataType)
			{
				case 0:
				case 13:
				case 21:
				case 22:
				case 23:
					AnsiString binaryText;
					// Binary-like codes are always escaped with UseUnicode false, so no UTF-8 step
					// is applied, whatever the caller asked for.
					binaryText.Data = Elrevia.Delphi.Units.System.StringToAnsi(EscapeAndQuoteVar(Value, false, NeedBackslashes, Charset));
					AppendAnsiText(ref sql, binaryText);
					break;
				case 1:
				case 14:
				case 20:
				case 25:
				case 26:
				case 30:
					AnsiString stringText;
					stringText.Data = Elrevia.Delphi.Units.System.StringToAnsi(EscapeAndQuoteVar(Value, UseUnicode, NeedBackslashes, Charset));
					AppendAnsiText(ref sql, stringText);
					break;
				case 5:
				case 12:
					AppendRawText(ref sql, ChangeDecimalSeparator(Value));
					break;
				case 6:
					AppendRawText(ref sql, "'");
					AppendRawText(ref sql, SysUtils.FormatDateTime("YYYY-MM-DD", VariantHelper.op_Implicit(Value)));
					AppendRawText(ref sql, "'");
					break;
				case 7:
					// The value is a fraction of a day, converted to whole seconds. For example,
					// 0.5 gives 43200, which is written as '12:00:00'. A negative value such as
					// -0.0625 gives -5400 and is written as '-1:30:00'. Hours are not padded and
					// can go above 23.
					long totalSeconds = checked((long)System.Math.Round(VariantHelper.op_Implicit(Value) * 86400d));
					if (totalSeconds >= 0L)
					{
						AppendRawText(ref sql, "'");
					}
					else
					{
						AppendRawText(ref sql, "'-");
						totalSeconds = -totalSeconds;
					}
					int hours, minutes, seconds;
					DivideWithRemainder(totalSeconds, 3600, out hours, out seconds);
					DivideWithRemainder(seconds, 60, out minutes, out seconds);
					AppendRawText(ref sql, SysUtils.IntToStr(hours));
					if (minutes >= 10)
						AppendRawText(ref sql, ":");
					else
						AppendRawText(ref sql, ":0");
					AppendRawText(ref sql, SysUtils.IntToStr(minutes));
					if (seconds >= 10)
						AppendRawText(ref sql, ":");
					else
						AppendRawText(ref sql, ":0");
					AppendRawText(ref sql, SysUtils.IntToStr(seconds));
					AppendRawText(ref sql, "'");
					break;
				case 8:
					AppendRawText(ref sql, "'");
					AppendRawText(ref sql, SysUtils.FormatDateTime("YYYY-MM-DD HH:NN:SS", VariantHelper.op_Implicit(Value)));
					AppendRawText(ref sql, "'");
					break;
				case 10:
					// Both conditions are evaluated, because the non-short-circuit & is used. The
					// bit-literal form needs the server major version to be at least 5 and the
					// global flag to be on.
					if (ServerPrimaryVer >= 5 & __UseNewBooleanParamType)
					{
						if (VariantHelper.op_Implicit(Value))
							AppendRawText(ref sql, "b'1'");
						else
							AppendRawText(ref sql, "b'0'");
					}
					else if (VariantHelper.op_Implicit(Value))
						AppendRawText(ref sql, "1");
					else
						AppendRawText(ref sql, "0");
					break;
				case 27:
					Currency currencyValue = VariantHelper.op_Implicit(Value);
					// The currency value goes through CurrToStr, which uses the locale format, and
					// then through ChangeDecimalSeparator to get a dot.
					AppendRawText(ref sql, ChangeDecimalSeparator(VariantHelper.op_Implicit(SysUtils.CurrToStr(currencyValue))));
					break;
				case 28:
					string bcdText = Value.ToString();
					bcdText = ChangeDecimalSeparator(VariantHelper.op_Implicit(bcdText));
					// A leading zero is added when the text starts at the separator. For example,
					// "-.5" becomes -0.5 and ".5" becomes 0.5. For the negative case, the
					// characters after "-." are copied directly into the active builder.
					if (bcdText[0] == '-' && bcdText[1] == '.')
					{
						AppendRawText(ref sql, "-0.");
						if (sql.SQLA != null)
							sql.SQLA.Append(bcdText, 2, bcdText.Length - 2);
						else
							sql.SQLW.Append(bcdText, 2, bcdText.Length - 2);
					}
					else
					{
						if (bcdText[0] == '.')
							AppendRawText(ref sql, "0");
						AppendRawText(ref sql, bcdText);
					}
					break;
				default:
					AppendRawText(ref sql, Variants.VarToStr(Value));
					break;
			}
		}

		/// <summary>
		/// Always uses quote doubling rather than backslashes and passes an empty charset. The text
		/// is built in a single builder and then converted to ANSI.
		/// </summary>
		public static AnsiString ValueToSQL([In] ushort DataType, [In] [Variant] object Value, [In] bool IsNull, [In] bool UseUnicode, [In] int ServerPrimaryVer)
		{
			StringBuilder builder = new StringBuilder();
			AnsiString result;
			try
			{
				AppendValueToSQL(builder, DataType, Value, IsNull, UseUnicode, false, ServerPrimaryVer, "");
				result.Data = Elrevia.Delphi.Units.System.StringToAnsi(builder.ToString());
			}
			finally
			{
				TObjectHelper.Free(builder);
			}
			return result;
		}

		public static void Finalization()
		{
			// Frees the shared instance that InitializeDefaults created. GenerateTableName must
			// not be called after this runs.
			MySQLInfo.Free();
		}

		public static void InitializeDefaults()
		{
			// ZeroDate is set here, so AppendValueToSQL matches date values against this encoded
			// day.
			ZeroDate = SysUtils.EncodeDate(100, 1, 1);
			MySQLInfo = new TMySQLInfo(null);
		}
	}
}
