/*
 * Parses date and time text into numeric parts and shifts timestamps between UTC, local and
 * server-zone time. The Scan helpers share a 1-based cursor passed by ref: most first skip spaces,
 * which moves the cursor even when they then fail, then read one token, advance past it and return
 * true, or return false when the token is absent. ScanDate and ScanTime chain them in sequence.
 * The zone helpers work either on TDateTime values or on a day count plus microseconds within the
 * day, and take offsets from the current system time zone.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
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
	
	public sealed class PgObjectsUni
	{
		public const uint POSTGRES_EPOCH_JDATE = 2451545;
		// start of microsecond time
		public const double PostgresBaseDate = 36526;
		public const uint McSecsPerSec = 1000000;
		/// <summary>
		/// Equals 86400 seconds times McSecsPerSec; it is the exclusive upper bound for the in-day
		/// microsecond count handled by the Days/Ticks helpers.
		/// </summary>
		public const long McSecsPerDay = 86400000000L;
		public const short JulianMinYear = -4713;
		public const byte JulianMinMonth = 11;
		public const byte JulianMinDay = 24;
		public const uint JulianMaxYear = 5874898;
		/// <summary>
		/// Returns the current system time zone's offset from UTC at the given moment, in whole
		/// seconds rounded from TotalSeconds; GetUTCOffset computes it the same way.
		/// </summary>
		public static int GetUTCOffsetByUTCTime(TDateTime Time)
		{
			int GetUTCOffsetByUTCTime_ReturnValue = 0;
			
			GetUTCOffsetByUTCTime_ReturnValue = checked((int) System.Math.Round(System.TimeZone.CurrentTimeZone.GetUtcOffset((System.DateTime) Time) .TotalSeconds));
			
			return GetUTCOffsetByUTCTime_ReturnValue;
		}
		
		public static int GetUTCOffset(TDateTime Time)
		{
			int GetUTCOffset_ReturnValue = 0;
			
			GetUTCOffset_ReturnValue = checked((int) System.Math.Round(System.TimeZone.CurrentTimeZone.GetUtcOffset((System.DateTime) Time) .TotalSeconds));
			
			return GetUTCOffset_ReturnValue;
		}
		
		/// <summary>
		/// Adds a span in days to a TDateTime by handling whole days and the time-of-day fraction
		/// separately, carrying at most one day between them.
		/// </summary>
		public static TDateTime AddTimeSpan(TDateTime Value, double Span)
		{
			double LocalFrac = 0;
			// The time of day is kept as a non-negative fraction so the carry below works the same
			// for negative day numbers; the return puts it back with the sign of the day part.
			double IntPart = Int((double) Value);
			checked {
				LocalFrac = System.Math.Abs(Frac((double) Value));
			}
			double SpanInt = Int(Span);
			double SpanFrac = Frac(Span);
			checked {
				IntPart += SpanInt;
				LocalFrac += SpanFrac;
				// Example: Value 2.75 plus Span 0.5 gives IntPart 2 and LocalFrac 1.25, which
				// carries to 3 and 0.25, returning 3.25.
				if (LocalFrac < (double) 0) {
					IntPart -= 1;
					LocalFrac += 1;
				} else if (LocalFrac >= (double) 1) {
					IntPart += 1;
					LocalFrac -= (double) 1;
				}
				return IntPart >= (double) 0 ? (TDateTime) (IntPart + LocalFrac) : (TDateTime) (IntPart - LocalFrac);
			}
		}
		
		/// <summary>
		/// Ticks are microseconds within day Days. Only one day is carried, so Ticks stays in [0,
		/// McSecsPerDay) only while the span is under a day, as the UTC offsets passed here are.
		/// </summary>
		public static void AddTimeSpan(ref int Days, ref long Ticks, long Span)
		{
			checked {
				Ticks += Span;
				// Example: Ticks 86,000,000,000 plus Span 3,600,000,000 gives 89,600,000,000, so
				// Days goes up by one and Ticks becomes 3,200,000,000.
				if (Ticks < 0) {
					Days -= 1;
					Ticks += McSecsPerDay;
				} else if (Ticks >= McSecsPerDay) {
					Days += 1;
					Ticks -= McSecsPerDay;
				}
			}
		}
		
		public static TDateTime UTCTimeToLocalTime(TDateTime UTCTime)
		{
			TDateTime UTCTimeToLocalTime_ReturnValue = default(TDateTime);
			
			double Offset = 0;
			checked {
				// Seconds divided by 86400 give a fraction of a day, e.g. an offset of 3600 s
				// becomes about 0.0417.
				Offset = (double) (GetUTCOffsetByUTCTime(UTCTime) / (double) 86400);
			}
			UTCTimeToLocalTime_ReturnValue = AddTimeSpan(UTCTime, Offset);
			// A shift below the smallest TDateTime is clamped to MinDateTime rather than returned
			// out of range.
			if (UTCTimeToLocalTime_ReturnValue < MinDateTime()) {
				UTCTimeToLocalTime_ReturnValue = MinDateTime();
			}
			
			return UTCTimeToLocalTime_ReturnValue;
		}
		
		public static TDateTime LocalTimeToUTCTime(TDateTime LocalTime)
		{
			TDateTime LocalTimeToUTCTime_ReturnValue = default(TDateTime);
			
			double Offset = 0;
			checked {
				Offset = (double) (GetUTCOffset(LocalTime) / (double) 86400);
			}
			checked {
				// The offset is subtracted, so local time east of UTC moves back.
				LocalTimeToUTCTime_ReturnValue = AddTimeSpan(LocalTime, -Offset);
			}
			if (LocalTimeToUTCTime_ReturnValue < MinDateTime()) {
				LocalTimeToUTCTime_ReturnValue = MinDateTime();
			}
			
			return LocalTimeToUTCTime_ReturnValue;
		}
		
		public static void UTCTimeToLocalTime(ref int Days, ref long Ticks)
		{
			// The offset is looked up at the moment these Days/Ticks stand for, converted through
			// TPgTimeStamp into a TDateTime.
			int Offset = GetUTCOffsetByUTCTime(TPgTimeStamp.ToDateTime(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, Days, Ticks));
			UTCTimeToLocalTime(ref Days, ref Ticks, Offset);
		}
		
		public static void UTCTimeToLocalTime(ref int Days, ref long Ticks, int Offset)
		{
			// Offset is in seconds; int times uint yields a long, so 3600 becomes 3,600,000,000
			// microseconds without overflow.
			AddTimeSpan(ref Days, ref Ticks, Offset * McSecsPerSec);
		}
		
		public static void LocalTimeToUTCTime(ref int Days, ref long Ticks)
		{
			int Offset = GetUTCOffsetByUTCTime(TPgTimeStamp.ToDateTime(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, Days, Ticks));
			LocalTimeToUTCTime(ref Days, ref Ticks, Offset);
		}
		
		public static void LocalTimeToUTCTime(ref int Days, ref long Ticks, int Offset)
		{
			checked {
				AddTimeSpan(ref Days, ref Ticks, McSecsPerSec * -Offset);
			}
		}
		
		/// <summary>
		/// Offset comes in as the server's offset in seconds and leaves as the local one. Example:
		/// 12:00 at +7200 becomes 10:00 UTC; with a local offset of +3600 the result is 11:00 and
		/// Offset becomes 3600.
		/// </summary>
		public static void ServerTimeToLocalTime(ref int Days, ref long Ticks, ref int Offset)
		{
			LocalTimeToUTCTime(ref Days, ref Ticks, Offset);
			Offset = GetUTCOffsetByUTCTime(TPgTimeStamp.ToDateTime(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, Days, Ticks));
			UTCTimeToLocalTime(ref Days, ref Ticks, Offset);
		}
		
		/// <summary>
		/// Pos is 1-based. Only the space character is skipped, and Pos can end at Length+1 when
		/// the rest of S is blank. A null S counts as empty.
		/// </summary>
		internal static void ScanBlanks([In()] string S, ref int Pos)
		{
			int P = Pos;
			checked {
				while ((P <= (S?.Length ?? 0)) && (S[P - 1] == ' ')) {
					P += 1;
				}
				Pos = P;
			}
		}

		/// <summary>
		/// Example: S " 2024-" with Pos 1 gives Number 2024, CharCount 4 and Pos 6. Without a
		/// digit, Number keeps its old value.
		/// </summary>
		internal static bool ScanNumber([In()] string S, ref int Pos, ref int Number, ref byte CharCount)
		{
			bool ScanNumber_ReturnValue = false;
			
			int P = 0;
			int Res = 0;
			ScanNumber_ReturnValue = false;
			CharCount = 0;
			ScanBlanks(S, ref Pos);
			P = Pos;
			Res = 0;
			checked {
				// Checked arithmetic makes a digit run too large for int throw OverflowException
				// instead of wrapping.
				while ((P <= (S?.Length ?? 0)) && ((S[P - 1] >= '0') && (S[P - 1] <= '9'))) {
					Res = Res * 10 + (S[P - 1] - '0');
					P += 1;
				}
				if (P > Pos) {
					CharCount = (byte) (P - Pos);
					Pos = P;
					Number = Res;
					ScanNumber_ReturnValue = true;
				}
				
				return ScanNumber_ReturnValue;
			}
		}

		/// <summary>
		/// Returns the digits as text, so leading zeros survive, which the fraction-of-second
		/// parsing relies on: "05" and "5" mean different values.
		/// </summary>
		internal static bool ScanNumberToString([In()] string S, ref int Pos, ref string Number, ref byte CharCount)
		{
			bool ScanNumberToString_ReturnValue = false;
			
			int P = 0;
			ScanNumberToString_ReturnValue = false;
			CharCount = 0;
			ScanBlanks(S, ref Pos);
			P = Pos;
			while ((P <= (S?.Length ?? 0)) && ((S[P - 1] >= '0') && (S[P - 1] <= '9'))) {
				checked {
					P += 1;
				}
			}
			checked {
				if (P > Pos) {
					CharCount = (byte) (P - Pos);
					Number = Strings.Mid(S, Pos, CharCount);
					Pos = P;
					ScanNumberToString_ReturnValue = true;
				}
			}
			
			return ScanNumberToString_ReturnValue;
		}

		// Scan several characters (depends on Symbol's length)
		internal static bool ScanString([In()] string S, ref int Pos, [In()] string Symbol)
		{
			bool ScanString_ReturnValue = false;
			
			ScanString_ReturnValue = false;
			// An empty or null Symbol never matches and leaves Pos untouched, without skipping
			// blanks.
			if (!string.IsNullOrEmpty(Symbol)) {
				checked {
					ScanBlanks(S, ref Pos);
					// Near the end of S, Strings.Mid yields a shorter or empty piece. Pos moves
					// past Symbol only when MemUtils.AnsiCompareText returns 0.
					if (MemUtils.AnsiCompareText(Symbol, Strings.Mid(S, Pos, Symbol.Length)) == 0) {
						Pos += Symbol.Length;
						ScanString_ReturnValue = true;
					}
				}
			}
			
			return ScanString_ReturnValue;
		}

		// Scan only one character
		internal static bool ScanChar([In()] string S, ref int Pos, char Ch)
		{
			bool ScanChar_ReturnValue = false;
			
			ScanChar_ReturnValue = false;
			ScanBlanks(S, ref Pos);
			// The bounds check stops a cursor sitting at Length+1 from indexing past the string.
			if (Pos <= (S?.Length ?? 0) && S[Pos - 1] == Ch) {
				checked {
					Pos += 1;
				}
				ScanChar_ReturnValue = true;
			}
			
			return ScanChar_ReturnValue;
		}

		/// <summary>
		/// The first of E, Y, M or D found in the format decides the order, so "dd.mm.yyyy" gives
		/// doDMY. A format with none of these gives doMDY.
		/// </summary>
		internal static PgDateOrder GetDateOrder([In()] string DateFormat)
		{
			int I = 0;
			
			checked {
				for (I = 1; I <= (DateFormat?.Length ?? 0); I++) {
					// Masking with 223 clears the 0x20 bit, which folds ASCII lowercase letters to
					// uppercase.
					switch ((char) (DateFormat[I - 1] & 223)) {
						case 'E':
							return PgDateOrder.doYMD;
						case 'Y':
							return PgDateOrder.doYMD;
						case 'M':
							return PgDateOrder.doMDY;
						case 'D':
							return PgDateOrder.doDMY;
					}
				}
			}
			
			return PgDateOrder.doMDY;
		}

		internal static bool ScanDate([In()] string S, ref int Pos, ref int Year, ref int Month, ref int Day, bool ForcePostgreFormat)
		{
			bool ScanDate_ReturnValue = false;
			
			char DateSep = '\0';
			int D1 = 0;
			int D2 = 0;
			int D3 = 0;
			byte Sz = 0;
			byte Sz1 = 0;
			byte Sz2 = 0;
			byte Sz3 = 0;
			PgDateOrder O = default(PgDateOrder);
			ScanDate_ReturnValue = false;
			Year = 0;
			Month = 0;
			Day = 0;
			Sz = 0;
			checked {
				if (ScanNumber(S, ref Pos, ref D1, ref Sz1)) {
					ScanBlanks(S, ref Pos);
					// A four-digit first number followed by '-' is taken as year-first with '-'
					// separators even in locale mode; otherwise the locale DateSeparator and
					// ShortDateFormat order apply.
					if (ForcePostgreFormat || (Sz1 == 4 && Pos <= (S?.Length ?? 0) && S[Pos - 1] == '-')) {
						DateSep = '-';
						O = PgDateOrder.doYMD;
					} else {
						DateSep = DateSeparator[0];
						O = GetDateOrder(ShortDateFormat);
					}
					// All three numbers and both separators must be present, or false is returned
					// with Year, Month and Day left at 0 and Pos partly advanced. Ranges are not
					// checked.
					if ((ScanChar(S, ref Pos, DateSep) && ScanNumber(S, ref Pos, ref D2, ref Sz2)) && ScanChar(S, ref Pos, DateSep) && ScanNumber(S, ref Pos, ref D3, ref Sz3)) {
						switch (O) {
							case PgDateOrder.doMDY:
								Year = D3;
								Sz = Sz3;
								Month = D1;
								Day = D2;
								break;
							case PgDateOrder.doDMY:
								Year = D3;
								Sz = Sz3;
								Month = D2;
								Day = D1;
								break;
							case PgDateOrder.doYMD:
								Year = D1;
								Sz = Sz1;
								Month = D2;
								Day = D3;
								break;
						}
						// Years of one or two digits are placed in a century window. With
						// CurrentYear 2024 and a window of 50, D2 is 1974: 85 becomes 1985 and 30
						// becomes 1930, then 2030. With a window of 0, 30 becomes 2030 and 85
						// becomes 2085.
						if (Sz <= 2) {
							D2 = CurrentYear() - TwoDigitYearCenturyWindow;
							Year = Year + D2 / 100 * 100;
							if (TwoDigitYearCenturyWindow > 0 && Year < D2) {
								Year += 100;
							}
						}
						// One trailing separator is consumed if present, and its absence does not
						// fail the date.
						ScanChar(S, ref Pos, DateSeparator[0]);
						ScanDate_ReturnValue = true;
					}
				}
				
				return ScanDate_ReturnValue;
			}
		}

		/// <summary>
		/// Example: "5" becomes "500000" (half a second in microseconds) and "1234567" becomes
		/// "123456", so extra digits are dropped, not rounded.
		/// </summary>
		internal static string PadOrTruncate([In()] string S, int Count)
		{
			string PadOrTruncate_ReturnValue = default(string);
			
			checked {
				if ((S?.Length ?? 0) > Count) {
					PadOrTruncate_ReturnValue = Strings.Mid(S, 1, Count);
				} else if ((S?.Length ?? 0) < Count) {
					PadOrTruncate_ReturnValue = S + StringOfChar('0', Count - (S?.Length ?? 0));
				} else {
					PadOrTruncate_ReturnValue = S;
				}
				
				return PadOrTruncate_ReturnValue;
			}
		}

		/// <summary>
		/// BaseHour is left unchanged when no AM or PM marker is found. The locale strings are
		/// tried before the literal ones, and an empty locale string falls through because
		/// ScanString rejects empty symbols.
		/// </summary>
		internal static void ScanMeridiem([In()] ref int Pos, [In()] ref PgTimeFormatInfo Info)
		{
			if (ScanString(Info.S, ref Pos, TimeAMString) || ScanString(Info.S, ref Pos, "AM")) {
				Info.BaseHour = 0;
			} else if (ScanString(Info.S, ref Pos, TimePMString) || ScanString(Info.S, ref Pos, "PM")) {
				Info.BaseHour = 12;
			}
		}
		
		/// <summary>
		/// The hour is required. Minutes and seconds are optional, but a separator must be followed
		/// by a number. Field ranges are not validated.
		/// </summary>
		internal static bool ScanTimeParts([In()] ref int Pos, [In()] ref PgTimeFormatInfo Info, ref int Hour, ref int Min, ref int Sec, ref int McSec)
		{
			bool ScanTimeParts_ReturnValue = false;
			
			byte HMSMSz = 0;
			string S3 = default(string);
			
			checked {
				Min = 0;
				Sec = 0;
				McSec = 0;
				if (ScanNumber(Info.S, ref Pos, ref Hour, ref HMSMSz)) {
					if (ScanChar(Info.S, ref Pos, Info.TimeSep)) {
						if (!ScanNumber(Info.S, ref Pos, ref Min, ref HMSMSz)) {
							return false;
						}
						if (ScanChar(Info.S, ref Pos, Info.TimeSep)) {
							if (!ScanNumber(Info.S, ref Pos, ref Sec, ref HMSMSz)) {
								return false;
							}
							// A literal '.' is accepted as well as a different locale decimal
							// separator.
							if (ScanChar(Info.S, ref Pos, Info.DecSep) || (Info.DecSep != '.' && ScanChar(Info.S, ref Pos, '.'))) {
								if (!ScanNumberToString(Info.S, ref Pos, ref S3, ref HMSMSz)) {
									return false;
								}
								// Example: "13:05:07.25" gives Hour 13, Min 5, Sec 7 and McSec
								// 250000.
								McSec = StrToInt(PadOrTruncate(S3, 6));
							}
						}
					}
					ScanTimeParts_ReturnValue = true;
				}
				
				return ScanTimeParts_ReturnValue;
			}
		}

		internal static bool ScanTime([In()] string S, ref int Pos, ref int Hour, ref int Min, ref int Sec, ref int McSec, ref int TZOffset, bool ForcePostgreFormat)
		{
			bool ScanTime_ReturnValue = false;
			
			PgTimeFormatInfo Info = new PgTimeFormatInfo();
			
			bool IsNegativeZone = false;
			int STZHour = 0;
			int STZMin = 0;
			int STZSec = 0;
			int STZMcSec = 0;
			Info.S = S;
			ScanTime_ReturnValue = false;
			// int.MaxValue marks that the text carried no zone offset.
			TZOffset = int.MaxValue;
			Info.BaseHour = -1;
			if (ForcePostgreFormat) {
				Info.DecSep = '.';
				Info.TimeSep = ':';
			} else {
				Info.DecSep = DecimalSeparator[0];
				Info.TimeSep = TimeSeparator[0];
				// Search the time-postfix in the beginning of the S
				ScanMeridiem(ref Pos, ref Info);
				if (Info.BaseHour >= 0) {
					ScanBlanks(Info.S, ref Pos);
				}
			}
			checked {
				if (ScanTimeParts(ref Pos, ref Info, ref Hour, ref Min, ref Sec, ref McSec)) {
					// Search the time-postfix now
					if (!ForcePostgreFormat && Info.BaseHour < 0) {
						ScanMeridiem(ref Pos, ref Info);
					}
					ScanBlanks(Info.S, ref Pos);
					// Search the sourse UTC Offset
					if (Pos <= (Info.S?.Length ?? 0) && (Info.S[Pos - 1] == '+' || Info.S[Pos - 1] == '-')) {
						IsNegativeZone = ((Info.S[Pos - 1] == '-'));
						Pos += 1;
						if (!ScanTimeParts(ref Pos, ref Info, ref STZHour, ref STZMin, ref STZSec, ref STZMcSec)) {
							return false;
						}
						// Example: "+05:30" gives 5*3600 + 30*60 = 19800, and "-03" gives -10800.
						TZOffset = STZHour * 3600 + STZMin * 60 + STZSec;
						if (IsNegativeZone) {
							TZOffset = -TZOffset;
						}
					}
					// Search the time-postfix now if it is needed
					if (!ForcePostgreFormat && Info.BaseHour < 0) {
						ScanMeridiem(ref Pos, ref Info);
					}
					// In 12-hour form only hours 1 to 12 are accepted. 12 AM becomes 0, 12 PM
					// stays 12, and 3 PM becomes 15.
					if (Info.BaseHour >= 0) {
						if ((Hour == 0) || (Hour > 12)) {
							return false;
						}
						if (Hour == 12) {
							Hour = 0;
						}
						Hour += Info.BaseHour;
					}
					ScanTime_ReturnValue = true;
				}
				
				return ScanTime_ReturnValue;
			}
		}

		/// <summary>
		/// Forces dependent units' class constructors to run in this order before the empty
		/// InitializeUnits hook.
		/// </summary>
		static PgObjectsUni()
		{
			RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RunClassConstructor(typeof(SysUtils).TypeHandle);
			RunClassConstructor(typeof(Classes).TypeHandle);
			RunClassConstructor(typeof(Variants).TypeHandle);
			RunClassConstructor(typeof(SqlTimSt).TypeHandle);
			RunClassConstructor(typeof(Windows).TypeHandle);
			RunClassConstructor(typeof(CRTypes).TypeHandle);
			RunClassConstructor(typeof(MemData).TypeHandle);
			RunClassConstructor(typeof(PgCallUni).TypeHandle);
			RunClassConstructor(typeof(PgSQLProtocolUni).TypeHandle);
			RunClassConstructor(typeof(PgClassesUni).TypeHandle);
			RunClassConstructor(typeof(Math).TypeHandle);
			RunClassConstructor(typeof(DateUtils).TypeHandle);
			RunClassConstructor(typeof(FMTBcd).TypeHandle);
			RunClassConstructor(typeof(MemUtils).TypeHandle);
			RunClassConstructor(typeof(DAConsts).TypeHandle);
			RunClassConstructor(typeof(CRFunctions).TypeHandle);
			RunClassConstructor(typeof(PgConstsUni).TypeHandle);
			RunClassConstructor(typeof(CRAccess).TypeHandle);
			InitializeUnits();
		}
		
		public static void InitializeUnits()
		{
		}
	}
}
