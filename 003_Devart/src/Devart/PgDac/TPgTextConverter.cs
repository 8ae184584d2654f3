/*
 * Converts single field values between client-side objects and the server's text format.
 * ValueToText picks a formatter by the numeric DataType code and sends its AnsiString through
 * EscapeString for quoting. ReadValue uses the same kind of code to pick a Read method. That
 * method takes Size bytes of one field from a TPgSQLNet stream, parses them and writes the result
 * into unmanaged memory at Dest. Scalars are stored as raw bits. Object-backed types are found
 * through a GCHandle pointer stored at Dest and updated in place. Every method is static and
 * passes the ConverterKind Self argument on to the helpers it calls.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
	public partial class TPgTextConverter : TPgBufferConverter
	{
        /// <summary>
        /// Reads exactly Size bytes as text and parses them as a 64-bit integer, so the field must
        /// hold only the number's digits and sign. ReadInt16, ReadInt32, ReadInt64 and
        /// ReadPgLargeObject all parse through this method.
        /// </summary>
        public static long GetInt64(ConverterKind Self, TPgSQLNet Source, int Size)
		{
			long Result; string S;

			S = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
			Result = Elrevia.Vcl.Units.SysUtils.StrToInt64(S);
			return Result;
		}

        /// <summary>
        /// Returns Value unchanged when no quoting flag is set. Otherwise it copies runs of plain
        /// bytes and replaces each special byte with its escape. Bytes below 32 become a backslash
        /// and three octal digits. With ByteaQuote, bytes above 126 are escaped the same way.
        /// Backslash is always escaped, and an apostrophe is doubled only under StringQuote. For
        /// example, "a'b" with only StringQuote gives E'a''b'.
        /// </summary>
        public static AnsiString EscapeString(ConverterKind Self, [In] AnsiString Value, bool StringQuote, bool ByteaQuote, bool LoaderQuote)
		{
			AnsiString Result = default;
			if (!StringQuote && !ByteaQuote && !LoaderQuote)
				Result = Value;
			else
			{
				int i; AnsiChar C; System.Text.StringBuilder SB; int J; int Len;
				{
					// Starts at twice the input length, which covers most inputs, though octal
					// escapes can still make the builder grow.
					SB = new System.Text.StringBuilder((Value.Data != null ? Value.Data.Length : 0) * 2);
					try
					{
						if (StringQuote)
						{
							SB.Append('E');
							SB.Append('\'');
						}
						// i is the 1-based start of the run of bytes not yet copied. Each escape
						// first flushes the range from i up to J-1, then moves i past the special
						// byte.
						i = 1;
						for (J = 1, Len = (Value.Data != null ? Value.Data.Length : 0); Len >= J; ++J)
						{
							C = unchecked((AnsiChar)Value.Data[J - 1]);
							// 92 is a backslash and 39 an apostrophe in ASCII. Null Data counts as
							// length 0, so the loop is skipped.
							if ((byte)(C) < 32 || ByteaQuote && ((byte)(C) > 126) || C == (AnsiChar)(92) || StringQuote && C == (AnsiChar)(39))
							{
								SB.Append(Elrevia.Delphi.Units.System.AnsiToString(Value.Data), i - 1, J - i);
								if (C == (AnsiChar)(92))
								{
									// When bytea text is also wrapped in a string literal or
									// prepared for the loader, the escaping is applied twice. A
									// backslash then becomes four backslashes instead of two.
									if (ByteaQuote && (StringQuote || LoaderQuote))
										SB.Append("\\\\\\\\");
									else
										SB.Append("\\\\");
								}
								else if (C == (AnsiChar)(39))
									SB.Append("''");
								else
								{
									// The octal escape gets a doubled backslash under the same
									// double-escaping condition as above.
									if (ByteaQuote && (StringQuote || LoaderQuote))
										SB.Append("\\\\");
									else
										SB.Append('\\');
									// Splits the byte into three octal digits, with 48 being ASCII
									// '0'. For example, byte 10 gives 0, 1 and 2, so the escape is
									// "\012".
									SB.Append(Elrevia.Delphi.Units.System.AnsiCharToChar((AnsiChar)((byte)(((byte)(C)) >> 6 & 3) + 48)));
									SB.Append(Elrevia.Delphi.Units.System.AnsiCharToChar((AnsiChar)((byte)(((byte)(C)) >> 3 & 7) + 48)));
									SB.Append(Elrevia.Delphi.Units.System.AnsiCharToChar((AnsiChar)((byte)(((byte)(C)) & 7) + 48)));
								}
								i = J + 1;
							}
						}
						// Flushes the tail after the last special byte. When nothing needed
						// escaping, i is still 1 and the whole value is copied.
						SB.Append(Elrevia.Delphi.Units.System.AnsiToString(Value.Data), i - 1, unchecked((Value.Data != null ? Value.Data.Length : 0) - i + 1));
						if (StringQuote)
							SB.Append('\'');
						Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(SB.ToString());
					}
					finally
					{
						Elrevia.Delphi.TObjectHelper.Free(SB);
					}
				}
			}
			return Result;
		}

        /// <summary>
        /// Formats Value according to DataType, then runs the result through EscapeString. Quote
        /// decides whether the text is wrapped as a string literal. Only DataType 13 gets bytea
        /// escaping.
        /// </summary>
        public static AnsiString ValueToText(ConverterKind Self, [In] object Value, ushort DataType, bool UseUnicode, bool Quote = true, bool LoaderQuote = false)
		{
			PgAnsiResultHolder R = default; TBcd LBcd; TFormatSettings LFS;
			{
				LBcd = new TBcd();
				LFS = new TFormatSettings();
				// A fixed "." separator keeps numeric text independent of the machine's locale.
				LFS.DecimalSeparator = ".";
				switch (DataType)
				{
					case 0 :
					case 1 :
					case 20 :
					case 25 :
					case 26 :
						// With UseUnicode the text is UTF-8 encoded; otherwise it is converted to
						// an ANSI string.
						if (UseUnicode)
							R.Result = Devart.Dac.Units.CRFunctions.Utf8Encode(Convert.ToString(Value));
						else
							R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Convert.ToString(Value));
						break;
					case 3 :
						R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.IntToStr(Convert.ToInt16(Value)));
						// Integer results are sent without quotes. With Quote and LoaderQuote both
						// false, EscapeString returns the digits unchanged.
						Quote = false;
						break;
					case 4 :
						R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.IntToStr(Convert.ToInt32(Value)));
						Quote = false;
						break;
					case 11 :
						R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.IntToStr(Convert.ToInt64(Value)));
						Quote = false;
						break;
					case 5 :
						R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.FloatToStr(Convert.ToDouble(Value), LFS));
						Quote = false;
						break;
					case 12 :
						// Keeps at most two fractional digits, so 3.14159 becomes "3.14". This
						// branch leaves Quote as passed in.
						R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.FormatFloat("#################.##", Convert.ToDouble(Value), LFS));
						break;
					case 27 :
						R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.CurrToStr((Currency)Convert.ToDecimal(Value), LFS));
						Quote = false;
						break;
					case 28 :
						// Converts the value to a TBcd, renders it as text and then passes the
						// result through ConvertBcdResult.
						TPgBufferConverter.VarToFmtBcd(Self, Value, ref LBcd);
						R.Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.FMTBcd.BcdToStr(LBcd));
						ConvertBcdResult(ref R);
						Quote = false;
						break;
					case 10 :
						R.Result = BooleanToText(Self, Value);
						break;
					case 6 :
					case 109 :
						R.Result = DateToText(Self, Value);
						break;
					case 7 :
					case 110 :
					case 114 :
						R.Result = TimeToText(Self, Value);
						break;
					case 8 :
					case 111 :
					case 113 :
						R.Result = TimeStampToText(Self, Value);
						break;
					case 112 :
						R.Result = IntervalToText(Self, Value);
						break;
					case 13 :
					case 14 :
					case 30 :
						// Only the 14 and 30 branches may use Unicode. DataType 13 is always read
						// as ANSI bytes, because EscapeString escapes it as bytea.
						R.Result = BlobToText(Self, Value, DataType != 13 && UseUnicode);
						break;
					case 108 :
						R.Result = LargeObjectToText(Self, Value);
						// A large object is sent as its numeric OID, without quotes.
						Quote = false;
						break;
					case 29 :
						R.Result = GUIDToText(Self, Value);
						break;
					case 115 :
					case 116 :
					case 117 :
					case 118 :
					case 119 :
					case 120 :
						R.Result = PgGeometricToText(Self, Value, DataType);
						break;
					case 15 :
						R.Result = PgRowToText(Self, Value);
						break;
					case 32 :
						R.Result = CursorToText(Self, Value, UseUnicode);
						break;
					default :
						// Any DataType without a case reports an assertion failure, and R.Result
						// is still passed to EscapeString.
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 3624);
						break;
				}
				R.Result = EscapeString(Self, R.Result, Quote, DataType == 13, LoaderQuote);
			}
			return R.Result;
		}

        /// <summary>
        /// Returns the text of either a TBlob or a string variant. With UseUnicode the text is
        /// taken as a wide string and UTF-8 encoded. Any other variant raises the
        /// cannot-convert-type exception.
        /// </summary>
        public static AnsiString BlobToText(ConverterKind Self, [In] object Value, bool UseUnicode)
		{
			AnsiString result = default; object Ptr; Devart.Dac.TBlob Blob; string s;
			{
				int VT = Elrevia.Vcl.Units.Variants.VarType(Value);
				// A VarType of 12 is treated as an object reference, which must be a TBlob.
				if (VT == 12)
				{
					Ptr = Value;
					if (!Devart.Dac.Units.MemUtils.IsClass(Ptr, Devart.Dac.TBlob.BlobFactory.Instance))
						throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
					Blob = (Ptr as Devart.Dac.TBlob);
					if (UseUnicode)
					{
						s = Blob.AsWideString;
						result = Devart.Dac.Units.CRFunctions.Utf8Encode(s);
					}
					else
						result = Blob.AsAnsiString;
				}
				else if (Elrevia.Vcl.Units.Variants.VarIsStr(Value))
				{
					if (UseUnicode)
					{ 
						result = Devart.Dac.Units.CRFunctions.Utf8Encode(Convert.ToString(Value));
					}
					else
						result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Convert.ToString(Value));
				}
				else
					throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
			}
			return result;
		}

        /// <summary>
        /// VarToPgDate may create a temporary date object, and BL reports whether it did. The
        /// finally block frees the object only in that case, so an object owned by the caller is
        /// not freed.
        /// </summary>
        public static AnsiString DateToText(ConverterKind Self, [In] object Value)
		{
			AnsiString Result = default; Devart.Dac.TSharedObject TmpObj = default; TCustomPgTimeStamp D; bool BL = default;
			{
				TPgBufferConverter.VarToPgDate(Self, Value, ref TmpObj, ref BL);
				try
				{
					D = (TmpObj as TCustomPgTimeStamp);
					Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(TPgDate.ConvertToString(TPgDate.DateFactory.DateTypeInfo, D.Days, "YYYY-MM-DD"));
				}
				finally
				{
					if (BL)
						TmpObj.Free();
				}
			}
			return Result;
		}

        /// <summary>
        /// Formats the time with six fractional-second digits and passes along the object's time
        /// zone offset.
        /// </summary>
        public static AnsiString TimeToText(ConverterKind Self, [In] object Value)
		{
			AnsiString Result = default; Devart.Dac.TSharedObject TmpObj = default; TCustomPgTimeStamp T; bool BL = default;
			{
				TPgBufferConverter.VarToPgTime(Self, Value, true, ref TmpObj, ref BL);
				try
				{
					T = (TmpObj as TCustomPgTimeStamp);
					Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(TPgTime.ConvertToString(TPgTime.TimeFactory.TimeTypeInfo, T.Ticks, true, T.TimeZoneOffset, "HH:NN:SS.ZZZZZZ"));
				}
				finally
				{
					if (BL)
						TmpObj.Free();
				}
			}
			return Result;
		}

        /// <summary>
        /// The tick extremes map to "infinity" and "-infinity". Any other value is printed with the
        /// UTC offset that applies at that local date and time.
        /// </summary>
        public static AnsiString TimeStampToText(ConverterKind Self, [In] object Value)
		{
			AnsiString Result = default; Devart.Dac.TSharedObject TmpObj = default; TCustomPgTimeStamp T; int Offset; bool BL = default;
			{
				TPgBufferConverter.VarToPgTimeStamp(Self, Value, ref TmpObj, ref BL);
				try
				{
					T = (TmpObj as TCustomPgTimeStamp);
					if (T.Ticks == long.MaxValue)
						Result.Data = System.Text.Encoding.ASCII.GetBytes("infinity");
					else if (T.Ticks == long.MinValue)
						Result.Data = System.Text.Encoding.ASCII.GetBytes("-infinity");
					else
					{
						Offset = PgObjectsUni.GetUTCOffset(TPgTimeStamp.ToDateTime(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, T.Days, T.Ticks));
						Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(TCustomPgTimeStamp.ConvertToString(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, T.Days, T.Ticks, true, Offset, "YYYY-MM-DD HH:NN:SS.ZZZZZZ"));
					}
				}
				finally
				{
					if (BL)
						TmpObj.Free();
				}
			}
			return Result;
		}

        /// <summary>
        /// Uses the same pattern of a temporary object freed when BL is set. The interval is
        /// printed from its months, days and seconds fields.
        /// </summary>
        public static AnsiString IntervalToText(ConverterKind Self, [In] object Value)
		{
			AnsiString Result = default; Devart.Dac.TSharedObject TmpObj = default; TPgInterval T; bool BL = default;
			{
				TPgBufferConverter.VarToPgInterval(Self, Value, ref TmpObj, ref BL);
				try
				{
					T = (TmpObj as TPgInterval);
					Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(TPgInterval.ConvertToString(TPgInterval.IntervalFactory.IntervalTypeInfo, T.MonthsFull, T.Days, T.SecondsFull));
				}
				finally
				{
					if (BL)
						TmpObj.Free();
				}
			}
			return Result;
		}

        /// <summary>
        /// VarToOID resolves the value to an integer OID, which is then printed in decimal.
        /// </summary>
        public static AnsiString LargeObjectToText(ConverterKind Self, [In] object Value)
		{
			AnsiString Result = default; int OID = default;
			{
				TPgBufferConverter.VarToOID(Self, Value, ref OID);
				Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.IntToStr(OID));
			}
			return Result;
		}

        public static AnsiString GUIDToText(ConverterKind Self, [In] object Value)
		{
			AnsiString Result = default;
			Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Convert.ToString(Value));
			return Result;
		}

        /// <summary>
        /// Produces the geometric object's own AsString text for the given DataType.
        /// </summary>
        public static AnsiString PgGeometricToText(ConverterKind Self, [In] object Value, ushort DataType)
		{
			AnsiString Result = default; Devart.Dac.TSharedObject T = default; TPgGeometric G; bool BL = default;
			{
				TPgBufferConverter.VarToPgGeometric(Self, Value, DataType, ref T, ref BL);
				G = (T as TPgGeometric);
				Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(G.AsString);
			}
			return Result;
		}

        public static AnsiString PgRowToText(ConverterKind Self, [In] object Value)
		{
			AnsiString Result = default; TPgRow R; Devart.Dac.TDBObject Obj = default; bool BL = default;
			{
				// A row must come back as an existing object. A temporary row (BL true) reports an
				// assertion failure before R.AsString is read.
				TPgBufferConverter.VarToPgRow(Self, Value, null, ref Obj, ref BL);
				if (BL)
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 3806);
				R = (Obj as TPgRow);
				Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(R.AsString);
			}
			return Result;
		}

        /// <summary>
        /// VarToCursor resolves the value to a cursor name, which is then encoded like text.
        /// </summary>
        public static AnsiString CursorToText(ConverterKind Self, [In] object Value, bool UseUnicode)
		{
			AnsiString Result = default; string CursorName = default;
			{
				TPgBufferConverter.VarToCursor(Self, Value, ref CursorName);
				if (UseUnicode)
					Result = Devart.Dac.Units.CRFunctions.Utf8Encode(CursorName);
				else
					Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(CursorName);
			}
			return Result;
		}
        
        /// <summary>
        /// Routes one field's text to its parser by DataType. For 110 and 111, SubDataType decides
        /// whether time zone data is kept. Codes 113 and 114, and any code without a case, read
        /// nothing, so those Size bytes stay in Source.
        /// </summary>
        public static void ReadValue(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest, ushort DataType, ushort SubDataType, bool Trim, TPgSQLConnection Connection)
		{
			switch (DataType)
			{
				case 3 :
					ReadInt16(Self, Source, Size, Dest);
					break;
				case 4 :
					ReadInt32(Self, Source, Size, Dest);
					break;
				case 11 :
					ReadInt64(Self, Source, Size, Dest);
					break;
				case 10 :
					ReadBoolean(Self, Source, Size, Dest);
					break;
				case 5 :
					ReadDouble(Self, Source, Size, Dest);
					break;
				case 27 :
					ReadBCD(Self, Source, Size, Dest);
					break;
				case 28 :
					ReadFMTBCD(Self, Source, Size, Dest);
					break;
				case 12 :
					ReadCurrency(Self, Source, Size, Dest);
					break;
				case 1 :
				case 20 :
					TPgBufferConverter.ReadString(Self, Source, Size, Dest, Trim);
					break;
				case 25 :
				case 26 :
					TPgBufferConverter.ReadWideString(Self, Source, Size, Dest, Trim);
					break;
				case 6 :
					ReadDate(Self, Source, Size, Dest);
					break;
				case 7 :
					ReadTime(Self, Source, Size, Dest);
					break;
				case 8 :
					ReadDateTime(Self, Source, Size, Dest);
					break;
				case 109 :
					ReadPgDate(Self, Source, Size, Dest);
					break;
				case 110 :
					ReadPgTime(Self, Source, Size, Dest, SubDataType == 114);
					break;
				case 111 :
					ReadPgTimeStamp(Self, Source, Size, Dest, SubDataType == 113);
					break;
				case 112 :
					ReadPgInterval(Self, Source, Size, Dest);
					break;
				case 14 :
					TPgBufferConverter.ReadMemo(Self, Source, Size, Dest);
					break;
				case 30 :
					TPgBufferConverter.ReadWideMemo(Self, Source, Size, Dest);
					break;
				case 13 :
					// The connection's bytea output setting decides whether the field holds hex
					// digits or backslash-escaped bytes.
					if (Connection.FByteaOutputAsHex)
						ReadBlobAsHex(ConverterKind.Instance, Source, Size, Dest);
					else
						ReadBlob(Self, Source, Size, Dest);
					break;
				case 108 :
					ReadPgLargeObject(Self, Source, Size, Dest);
					break;
				case 29 :
					TPgBufferConverter.ReadGuid(Self, Source, Size, Dest);
					break;
				case 113 :
					break;
				case 114 :
					break;
				case 115 :
				case 116 :
				case 117 :
				case 118 :
				case 119 :
				case 120 :
					ReadPgGeometric(Self, Source, Size, Dest);
					break;
				case 15 :
					ReadPgRow(Self, Source, Size, Dest);
					break;
				case 32 :
					TPgBufferConverter.ReadPgCursor(Self, Source, Size, Dest, Connection);
					break;
			}
		}
        
        /// <summary>
        /// Parses through GetInt64, then narrows the value to 16 bits before writing it.
        /// </summary>
        public static void ReadInt16(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			Marshal.WriteInt16(Dest, ((short)(GetInt64(Self, Source, Size))));
		}

        public static void ReadInt32(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			Marshal.WriteInt32(Dest, ((int)(GetInt64(Self, Source, Size))));
		}

        public static void ReadInt64(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			Marshal.WriteInt64(Dest, GetInt64(Self, Source, Size));
		}

        /// <summary>
        /// Parses with "." as the decimal separator and stores the double's bit pattern as an
        /// 8-byte integer at Dest.
        /// </summary>
        public static void ReadDouble(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			double D; string S; TFormatSettings LFS;
			{
				LFS = new TFormatSettings();
				S = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				LFS.DecimalSeparator = ".";
				D = Elrevia.Vcl.Units.SysUtils.StrToFloat(S, LFS);
				Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(D));
			}
		}

        /// <summary>
        /// Stores the currency value scaled by 10000 as an 8-byte integer, so "12.5" is written as
        /// 125000.
        /// </summary>
        public static void ReadBCD(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			long Scaled; string S; TFormatSettings LFS; Currency CurValue;
			{
				LFS = new TFormatSettings();
				S = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				LFS.DecimalSeparator = ".";
				CurValue = (Elrevia.Vcl.Units.SysUtils.StrToCurr(S, LFS));
				Scaled = decimal.ToOACurrency((decimal)CurValue);
				Marshal.WriteInt64(Dest, Scaled);
			}
		}

        public static void ReadFMTBCD(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			string S; TBcd LBcd;
			{
				LBcd = new TBcd();
				S = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				// StrToBcd receives no format settings here, so "." is replaced with the process
				// decimal separator before parsing.
				if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.DecimalSeparator, ".") != 0)
					S = Elrevia.Vcl.Units.SysUtils.StringReplace(S, ".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator, default(TReplaceFlags));
				LBcd = Elrevia.Vcl.Units.FMTBcd.StrToBcd(S);
				LBcd.CloneFraction();
				byte[] Temp = TBcd.ToBytes(LBcd);
				// Copies the first 34 bytes of the serialized TBcd into Dest.
				Marshal.Copy(Temp, 0, Dest, 34);
			}
		}

        /// <summary>
        /// Reads Size characters one at a time. A '-' anywhere sets the sign, the digits are
        /// collected into Val, and every other character is ignored. The result is Val divided by
        /// 100, stored as double bits, so "-5.00" gives Val 500 and the value -5.0.
        /// </summary>
        public static void ReadCurrency(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			int i; Elrevia.Delphi.AnsiChar C; long Val = 0; bool MinusWasRead = false;
			for (i = 1; i <= Size; ++i)
			{
				C = (Source.ReadChar());
				if (C == (Elrevia.Delphi.AnsiChar)(45))
					MinusWasRead = true;
				else if ((unchecked((byte)(((byte)(C)) - 48)) < 10))
					Val = Val * 10 + ((byte)(C) - 48);
			}
			if (MinusWasRead)
				Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(-Val / 100.0));
			else
				Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((Val / 100.0)));
		}

        public static void ReadBoolean(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			bool IsTrue; string B;
			{
				B = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				// Only the exact text "t" counts as true. The flag is written as a 16-bit 1 or 0.
				IsTrue = Elrevia.Delphi.Units.System.CompareStr(B, "t") == 0;
				Marshal.WriteInt16(Dest, unchecked((short)(IsTrue ? 1 : 0)));
			}
		}

        /// <summary>
        /// Decodes escaped bytea text into a new blob piece. Dest holds a GCHandle pointer to the
        /// target TBlob. A Size of 0 appends nothing.
        /// </summary>
        public static unsafe void ReadBlob(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			int i; int j; Devart.Dac.TBlob Blob; System.IntPtr CalcPtr; Devart.Dac.PPieceHeader P = default;
			if (Size != 0)
			{
				Blob = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as Devart.Dac.TBlob);
				// The piece gets Size bytes, the escaped length. Decoding only shrinks the data,
				// so that space is enough.
				Devart.Dac.TBlob.AllocPiece((Elrevia.Delphi.Units.System.GetMetaFromObject(Blob) as Devart.Dac.TBlob.BlobFactory), ref P, Size);
				try
				{
					CalcPtr = Devart.Dac.Units.MemUtils.PtrOffset((System.IntPtr)(P), sizeof(Devart.Dac.TPieceHeader));
					Source.ReadBytes(CalcPtr, 0, Size);
					i = 0;
					j = 0;
					// Decodes in place, with i as the read index and j as the write index. Because
					// j never passes i, each write lands only on bytes already read.
					while (i < Size)
					{
						if (Marshal.ReadByte(CalcPtr, i) == 92)
						{
							// "\\" decodes to one backslash. Otherwise the next three bytes are
							// octal digits, so "\101" gives 1*64 + 0*8 + 1 = 65.
							if (Marshal.ReadByte(CalcPtr, i + 1) == 92)
							{
								Marshal.WriteByte(CalcPtr, j, ((byte)(92)));
								++i;
							}
							else
							{
								Marshal.WriteByte(CalcPtr, j, ((byte)(((Marshal.ReadByte(CalcPtr, i + 1) - 48) << 6) + ((Marshal.ReadByte(CalcPtr, i + 2) - 48) << 3) + Marshal.ReadByte(CalcPtr, i + 3) - 48)));
								i += 3;
							}
						}
						else if (i != j)
							Marshal.WriteByte(CalcPtr, j, Marshal.ReadByte(CalcPtr, i));
						++i;
						++j;
					}
					// Used is set to the decoded length before the piece is compressed and added
					// to the blob.
					P.Used = (j);
					Blob.CompressPiece(ref P);
					Blob.AppendPiece(P);
				}
				catch (Exception Ex)
				{
					// On failure the unappended piece is freed and the exception is rethrown.
					// CurrentException is set while FreePiece runs.
					Elrevia.Delphi.Units.System.CurrentException = Ex;
					Blob.FreePiece(P);
					Elrevia.Delphi.Units.System.CurrentException = null;
					throw;
				}
			}
		}

        /// <summary>
        /// Decodes hex-format bytea. The first two characters are a prefix and are skipped; each
        /// following pair of hex digits makes one byte. For example, Size 8 gives 3 bytes.
        /// </summary>
        public static unsafe void ReadBlobAsHex(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			Devart.Dac.TBlob Blob; System.IntPtr CalcPtr; Devart.Dac.PPieceHeader P = default; byte[] Buf = default;
			if (Size != 0)
			{
				Blob = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as Devart.Dac.TBlob);
				Devart.Dac.TBlob.AllocPiece((Elrevia.Delphi.Units.System.GetMetaFromObject(Blob) as Devart.Dac.TBlob.BlobFactory), ref P, Size);
				try
				{
					CalcPtr = Devart.Dac.Units.MemUtils.PtrOffset((System.IntPtr)(P), sizeof(Devart.Dac.TPieceHeader));
					Source.ReadBytes(CalcPtr, 0, Size);
					Buf = new byte[Size];
					Marshal.Copy(CalcPtr, Buf, 0, Size);
					// Works on a managed copy. Byte k is read from offset 2+2k and written at
					// offset k, so every write lands behind the reading position.
					Elrevia.Vcl.Units.Classes.HexToBin(Buf, 2, Buf, 0, (Size - 2) / 2);
					Marshal.Copy(Buf, 0, CalcPtr, (Size - 2) / 2);
					P.Used = (Size - 2) / 2;
					Blob.CompressPiece(ref P);
					Blob.AppendPiece(P);
				}
				catch (Exception Ex)
				{
					Elrevia.Delphi.Units.System.CurrentException = Ex;
					Blob.FreePiece(P);
					Elrevia.Delphi.Units.System.CurrentException = null;
					throw;
				}
			}
		}

        /// <summary>
        /// Dest holds a GCHandle to the large object. Its OID is set from the text, and then
        /// LargeObjectResetOldOID is called on it.
        /// </summary>
        public static void ReadPgLargeObject(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			TPgSQLLargeObject L;
			{
				L = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgSQLLargeObject);
				L.OID = ((int)(GetInt64(Self, Source, Size)));
				TPgObjectsUtils.LargeObjectResetOldOID(TPgObjectsUtils.ObjectHandle.Instance, L);
			}
		}

        /// <summary>
        /// Parses the date into a day count and stores it as the bit pattern of a TDateTime double.
        /// </summary>
        public static void ReadDate(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			string s; int I = default; TDateTime D;
			{
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				TPgDate.FromString(TPgDate.DateFactory.DateTypeInfo, s, ref I, true);
				D = TPgDate.ToDateTime(TPgDate.DateFactory.DateTypeInfo, I);
				Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)D));
			}
		}

        /// <summary>
        /// The parsed time zone offset (I2) is not used. Only the ticks are converted to a
        /// TDateTime.
        /// </summary>
        public static void ReadTime(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			string s; long I = default; int I2 = default; TDateTime D;
			{
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				TPgTime.FromString(TPgTime.TimeFactory.TimeTypeInfo, s, ref I, ref I2, true);
				D = TPgTime.ToDateTime(TPgTime.TimeFactory.TimeTypeInfo, I);
				Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)D));
			}
		}

        /// <summary>
        /// Parses into days (I2) and ticks (I), then combines them into a single TDateTime double.
        /// </summary>
        public static void ReadDateTime(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			string s; long I = default; int I2 = default; TDateTime D;
			{
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				TPgTimeStamp.FromString(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, s, ref I2, ref I, true);
				D = TPgTimeStamp.ToDateTime(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, I2, I);
				Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)D));
			}
		}

        /// <summary>
        /// Updates an existing date object found through the GCHandle at Dest, rather than writing
        /// a raw value.
        /// </summary>
        public static void ReadPgDate(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			TPgDate D; string s; int Days = default;
			{
				D = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgDate);
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				TPgDate.FromString(TPgDate.DateFactory.DateTypeInfo, s, ref Days, true);
				D.Days = (Days);
			}
		}

        /// <summary>
        /// The time zone fields are set only when WithTimeZone is true. Otherwise HasTimeZone and
        /// TimeZoneOffset keep their previous values.
        /// </summary>
        public static void ReadPgTime(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest, bool WithTimeZone)
		{
			TPgTime D; string s; long Ticks = default; int TimeZoneOffset = default;
			{
				D = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgTime);
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				TPgTime.FromString(TPgTime.TimeFactory.TimeTypeInfo, s, ref Ticks, ref TimeZoneOffset, true);
				D.Ticks = (Ticks);
				if (WithTimeZone)
				{
					D.HasTimeZone = true;
					D.TimeZoneOffset = (TimeZoneOffset);
				}
			}
		}

        /// <summary>
        /// Sets days and ticks. WithTimeZone only sets HasTimeZone; no offset is parsed here.
        /// </summary>
        public static void ReadPgTimeStamp(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest, bool WithTimeZone)
		{
			TPgTimeStamp D; string s; int Days = default; long Ticks = default;
			{
				D = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgTimeStamp);
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				TPgTimeStamp.FromString(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, s, ref Days, ref Ticks, true);
				D.Days = (Days);
				D.Ticks = (Ticks);
				if (WithTimeZone)
					D.HasTimeZone = true;
			}
		}

        /// <summary>
        /// Parses the interval text into months, days and fractional seconds, then writes them into
        /// the object held at Dest.
        /// </summary>
        public static void ReadPgInterval(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			TPgInterval I; string s; int Months = default, Days = default; double Seconds = default;
			{
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				I = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgInterval);
				TPgInterval.FromString(TPgInterval.IntervalFactory.IntervalTypeInfo, s, ref Months, ref Days, ref Seconds);
				I.MonthsFull = (Months);
				I.Days = (Days);
				I.SecondsFull = (Seconds);
			}
		}

        /// <summary>
        /// Assigning AsString makes the geometric object parse the text itself.
        /// </summary>
        public static void ReadPgGeometric(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			TPgGeometric G; string s;
			{
				G = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgGeometric);
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				G.AsString = (s);
			}
		}

        /// <summary>
        /// The row object held at Dest parses the text through its AsString setter.
        /// </summary>
        public static void ReadPgRow(ConverterKind Self, TPgSQLNet Source, int Size, System.IntPtr Dest)
		{
			TPgRow R; string s;
			{
				R = (Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgRow);
				s = Elrevia.Delphi.Units.System.AnsiToString(Source.ReadString(Size).Data);
				R.AsString = (s);
			}
		}
	}
}
