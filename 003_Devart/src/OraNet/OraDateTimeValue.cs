/*
 * Holds one datetime value as a short byte array of biased fields and converts it to and from
 * separate components, to text built from a format mask, and from text parsed against such a mask.
 * The Read and Write helpers encode fields in place. EnsureLength and ResizeData grow the array
 * before a write, and TrimData drops unused trailing fraction or zone bytes after it.
 * DescriptorType decides how the time zone is treated. Type 68 keeps no zone bytes. Type 69 stores
 * an explicit offset in the last two bytes. Type 70 shifts between stored and shown values using
 * OffsetHours/OffsetMinutes and the system zone. Every failure is raised as an Exception whose
 * message carries an ORA code.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Math = System.Math;
using Devart.Dac.Units;

namespace OraNet
{
	/// <summary>
	/// A value counts as null exactly when RawData is null; ReadDate, ReadTime and ReadTimeZone
	/// return zeros in that case, and the write helpers create the array on demand.
	/// </summary>
	internal class OraDateTimeValue : NetPacketBuffered
	{

		#region Variables

		/// <summary>
		/// Layout: bytes 0-1 hold century and year-in-century each plus 100, byte 2 the month, byte
		/// 3 the day, bytes 4-6 hour, minute and second each plus 1, bytes 7-10 the fraction in
		/// big-endian nanoseconds, and bytes 11-12 the zone hour plus 20 and minute plus 60. The
		/// length is 7, 11 or 13.
		/// </summary>
		internal byte[] RawData;

		/// <summary>
		/// Number of fraction digits Parse keeps from an FF element; the constructor sets it to 9,
		/// and the kept digits are scaled back up to nine-digit nanoseconds.
		/// </summary>
		internal byte FractionalPrecision;

		/// <summary>
		/// Compared against 68, 69 and 70 throughout to choose the time zone handling; CopyFrom
		/// copies it and Compare refuses values whose types differ.
		/// </summary>
		internal uint DescriptorType;

		/// <summary>
		/// Only read when DescriptorType is 70. Together with OffsetMinutes it forms the minute
		/// offset OffsetHours*60+OffsetMinutes that ApplyTimeZone shifts by.
		/// </summary>
		internal int OffsetHours;

		internal int OffsetMinutes;

		#endregion

		#region Properties

		/// <summary>
		/// Hidden from designers; simply forwards to IsEmpty, so null means no byte array at all.
		/// </summary>
		[Browsable(false)]
		public bool IsNull => IsEmpty();

		#endregion

		#region Methods

		/// <summary>
		/// Reads the Windows zone information and returns the current offset east of UTC, split
		/// into hours and minutes that share one sign because C# division and remainder truncate
		/// toward zero.
		/// </summary>
		internal void GetSystemTimeZone(ref sbyte tzhour, ref sbyte tzminute)
		{
			_TIME_ZONE_INFORMATION info;
			// The returned state is 1 in standard time and 2 in daylight time.
			int state = (int)Elrevia.Vcl.Units.Windows.GetTimeZoneInformation(out info);
			// Bias is the number of minutes to add to local time to get UTC, so its negation is
			// the offset. With state 2 the term subtracts DaylightBias once; with state 1 it
			// vanishes. Example: Bias -60, DaylightBias -60, daylight: 60 - 1*(-60) = 120.
			int bias = -info.Bias - (state - 1) * info.DaylightBias;
			// Example: bias -330 gives minute -30 and hour -5, so the minute carries the hour's
			// sign like the stored form.
			tzminute = (sbyte)(bias % 60);
			tzhour = (sbyte)(bias / 60);
		}

		/// <summary>
		/// Type 68 has no stored zone and ReadTimeZone would throw for it, so the system zone is
		/// reported instead; every other type goes through ReadTimeZone.
		/// </summary>
		internal void GetTimeZone(ref sbyte hour, ref sbyte minute)
		{
			if (DescriptorType == 68U)
				GetSystemTimeZone(ref hour, ref minute);
			else
				ReadTimeZone(ref hour, ref minute);
		}

		/// <summary>
		/// Callers pass ref RawData, so when EnsureLength replaces the field array the new one is
		/// already visible through Value before the writes.
		/// </summary>
		internal void WriteDate(ref byte[] Value, short year, byte month, byte day)
		{
			EnsureLength(false, false);
			// Example: year 2024 stores 20+100=120 and 24+100=124. For -44 both truncating
			// operations give 0 and -44, storing 100 and 56; ReadDate reverses this to (0)*100 +
			// (56-100) = -44.
			Value[0] = (byte)(year / 100 % 100 + 100);
			Value[1] = (byte)(year % 100 + 100);
			Value[2] = month;
			Value[3] = day;
		}

		/// <summary>
		/// Null yields all zeros rather than an exception; Check relies on this and then flags year
		/// 0, month 0 and day 0.
		/// </summary>
		internal void ReadDate(ref byte[] Value, ref short year, ref byte month, ref byte day)
		{
			if (IsNull)
			{
				year = 0;
				month = 0;
				day = 0;
			}
			else
			{
				// Inverse of WriteDate: removes the 100 bias from both bytes; e.g. 120 and 124
				// give 2024.
				year = (short)((Value[0] - 100) * 100 + (Value[1] - 100));
				month = Value[2];
				day = Value[3];
			}
		}

		/// <summary>
		/// The array grows to 11 bytes only when a non-zero fraction is written; an existing longer
		/// array keeps its length, and TrimData shrinks it again afterward.
		/// </summary>
		internal void WriteTime(ref byte[] Value, byte hour, byte minute, byte sec, uint fsec)
		{
			// Time bytes are stored plus 1, so midnight is 1,1,1 and no stored time byte is zero.
			EnsureLength(fsec != 0U, false);
			Value[4] = (byte)(hour + 1);
			Value[5] = (byte)(minute + 1);
			Value[6] = (byte)(sec + 1);
			// The fraction is written only when the array has room past byte 7, i.e. at least 11
			// bytes after EnsureLength; a 7-byte array with zero fraction skips it.
			if ((Value != null ? Value.Length : 0) - 1 >= 7)
			{
				Value[7] = (byte)(fsec >> 24);
				Value[8] = (byte)(fsec >> 16);
				Value[9] = (byte)(fsec >> 8);
				Value[10] = (byte)fsec;
			}
			// Drops fraction and zone bytes that are all zero so equal values keep the same
			// length, which Compare's zero padding treats as equal anyway.
			TrimData(ref Value);
		}

		/// <summary>
		/// Missing fraction bytes read as 0, so a 7-byte value behaves like one with a zero
		/// fraction.
		/// </summary>
		internal void ReadTime(ref byte[] Value, ref byte hour, ref byte minute, ref byte sec, ref uint fsec)
		{
			if (IsNull)
			{
				hour = 0;
				minute = 0;
				sec = 0;
				fsec = 0U;
			}
			else
			{
				hour = (byte)(Value[4] - 1);
				minute = (byte)(Value[5] - 1);
				sec = (byte)(Value[6] - 1);
				// Reassembles the four fraction bytes most significant first, the reverse of
				// WriteTime's shifts.
				if ((Value != null ? Value.Length : 0) - 1 >= 7)
					fsec = (uint)Value[7] << 24 | (uint)Value[8] << 16 | (uint)Value[9] << 8 | Value[10];
				else
					fsec = 0U;
			}
		}

		/// <summary>
		/// Null test used by IsNull; a zero-length array would still count as non-null.
		/// </summary>
		public bool IsEmpty()
		{
		    return RawData == null;
		}

		/// <summary>
		/// Copies bytes, precision and descriptor type from src; a null src makes this value null
		/// without touching the other fields.
		/// </summary>
		public void CopyFrom(OraDateTimeValue src)
		{
			// Both objects must be of exactly the same runtime class, otherwise the ORA-01870
			// exception is raised.
			if (!ClassType().Equals(src.ClassType()))
				throw new Exception("ORA-01870 the intervals or datetimes are not mutually comparable");
			if (src.IsNull)
			{
				RawData = null;
			}
			else
			{
				// Reallocates only when null or of different length, so the copy below always
				// fills the whole destination.
				if (IsNull || RawData.Length != src.RawData.Length)
					ResizeData(src.RawData.Length);
				MemUtils.ArrayCopy(src.RawData, 0, RawData, 0, RawData.Length);
				FractionalPrecision = src.FractionalPrecision;
				DescriptorType = src.DescriptorType;
			}
		}

		/// <summary>
		/// Returns 1, -1 or 0 by byte order of the encoded values; both must be non-null and share
		/// DescriptorType, otherwise ORA-01870 is thrown. Zone bytes take part in the byte
		/// comparison as stored.
		/// </summary>
		public int Compare([In] OraDateTimeValue date1)
		{
			if (DescriptorType != date1.DescriptorType || IsNull || date1.IsNull)
				throw new Exception("ORA-01870 the intervals or datetimes are not mutually comparable");

			// Bytes are compared as unsigned numbers over the longer length. The biased layout
			// makes byte order follow field order, negative years included: -144 starts 99, -44
			// starts 100 then 56, and 44 starts 100 then 144. Bytes past the shorter array are
			// compared as zero, so a missing fraction equals a zero fraction.
			int last = date1.RawData.Length - 1;
			if (last < RawData.Length - 1)
				last = RawData.Length - 1;
			for (int index = 0; index <= last; index++)
			{
				int left;
				if (index <= RawData.Length - 1)
					left = RawData[index];
				else
					left = 0;
				int right;
				if (index <= date1.RawData.Length - 1)
					right = date1.RawData[index];
				else
					right = 0;
				if (left > right)
					return 1;
				if (left < right)
					return -1;
			}
			return 0;
		}

		/// <summary>
		/// Validates the stored fields and returns a bit mask, one bit per problem, with 0 meaning
		/// every checked field is in range. Nothing is thrown.
		/// </summary>
		public uint Check()
		{
			short year = 0;
			byte month = 0;
			byte day = 0;
			ReadDate(ref RawData, ref year, ref month, ref day);
			byte hour = 0;
			byte minute = 0;
			byte sec = 0;
			uint fSec = 0;
			ReadTime(ref RawData, ref hour, ref minute, ref sec, ref fSec);
			uint flags = 0U;
			// Only type 69 has stored zone bytes to check. Bit 16384 is set for an hour outside
			// -12..14, a minute outside -59..59, or hour and minute of opposite sign.
			if (DescriptorType == 69U)
			{
				sbyte hourOffset = 0, minuteOffset = 0;
				ReadTimeZone(ref hourOffset, ref minuteOffset);
				if (hourOffset < -12 || hourOffset > 14 || minuteOffset * hourOffset < 0 || minuteOffset > 59 || minuteOffset < -59)
					flags |= 16384U;
			}
			int normalizedYear;
			// Adds 4000 until the year is non-negative; 4000 is a multiple of 400, so leap years
			// and weekdays repeat, e.g. -44 becomes 3956 with the same calendar.
			for (normalizedYear = year; normalizedYear < 0; normalizedYear += 4000)
			{
			}
			// Bit 16 marks a year outside -4712..9999, and bit 32 is added when it is too low.
			if (year < -4712 || year > 9999)
			{
				flags |= 16U;
				if (year < -4712)
					flags |= 32U;
			}
			if (year == 0)
				flags |= 8192U;
			// Bit 4 marks a bad month, with bit 8 added when the year is also below 1.
			if (month < 1U || month > 12U)
			{
				flags |= 4U;
				if (year < 1)
					flags |= 8U;
			}
			// The day is compared with N_624 for the normalized year and month; bit 1 marks a bad
			// day, with bit 2 added for day 0.
			if (day < 1U || (uint)day > (uint)OraNet.Units.OraNet.N_624((ushort)normalizedYear, month))
			{
				flags |= 1U;
				if (day < 1U)
					flags |= 2U;
			}
			if (hour > 23U)
				flags |= 64U;
			if (minute > 59U)
				flags |= 256U;
			if (sec > 59U)
				flags |= 1024U;
			return flags;
		}

		/// <summary>
		/// Parses date_str against the format mask fmt and writes the result into RawData,
		/// replacing the whole value. Both strings are upper-cased first, so matching ignores case.
		/// Positions pos and input.StrInd are 1-based and both advance as elements are consumed.
		/// Each recognised element stores into a local that starts at a MaxValue sentinel meaning
		/// not given. Defaults, cross-checks and the time zone shift are applied only after the
		/// whole mask has been read.
		/// </summary>
		public void Parse(string date_str, string fmt)
		{
			OraDateString input = default(OraDateString);
			input.date_str = date_str;
			input.date_str = MemUtils.AnsiUpperCase(input.date_str);
			// The length is taken before padding, so loops that test against Length_date_str stop
			// at the real end of the input.
			input.Length_date_str = input.date_str != null ? input.date_str.Length : 0;
			// Twenty-four spaces of padding let lookahead such as date_str[StrInd - 1] past the
			// last real character read a space instead of going out of range; the mask is padded
			// the same way for its Substring lookahead.
			input.date_str = input.date_str + "                        ";
			fmt = MemUtils.AnsiUpperCase(fmt);
			int fmtLength = fmt != null ? fmt.Length : 0;
			fmt = fmt + "                        ";
			TDateTime now = TDateTime.Now();
			ushort currentYear = 0;
			ushort currentMonth = 0;
			ushort currentDay = 0;
			SysUtils.DecodeDate(now, ref currentYear, ref currentMonth, ref currentDay);
			sbyte hourOffset = 0;
			sbyte minuteOffset = 0;
			// The offset starts as the system zone and is only replaced by TZH, TZM or TZR
			// elements, which are accepted only for type 69.
			GetSystemTimeZone(ref hourOffset, ref minuteOffset);
			// MaxValue here means the element never appeared; the block after the loop replaces
			// each sentinel with a default.
			short year = short.MaxValue;
			byte month = byte.MaxValue;
			byte day = byte.MaxValue;
			byte hour = byte.MaxValue;
			byte minute = byte.MaxValue;
			byte second = byte.MaxValue;
			uint fraction = uint.MaxValue;
			int dayOfYear = int.MaxValue;
			int dayOfWeek = int.MaxValue;
			string meridian = "";
			string era = "";
			byte hourMode = 0;
			// yearMode is -9999 until a year style is seen, 0 after BC/AD and -4713 after SYYYY;
			// meeting the other style later raises ORA-01819.
			int yearMode = -9999;
			// Cleared by an X element when no decimal separator follows it, which makes a later FF
			// element consume nothing.
			bool fractionAllowed = true;
			// Set to -1 by a minus among separators and read by SYYYY and TZH; TZH and TZR reset
			// it to 0 after use.
			int sign = 0;
			string token;
			input.StrInd = 1;
			int pos = 1;
			if (pos <= fmtLength)
			{
				do
				{
					switch (fmt[pos - 1])
					{
						case 'A':
							++pos;
							// AD, A.D., AM and A.M. are told apart by the characters after the A;
							// each branch advances pos past the whole element before reading
							// input.
							if (fmt[pos - 1] == 'D')
							{
								++pos;
								if (yearMode == -4713)
									throw new Exception("ORA-01819 signed year precludes use of BC/AD");
								yearMode = 0;
								// The next mask character is passed as delimiter, so when it is a
								// separator the token stops there in the input; otherwise exactly
								// two characters must remain.
								era = ExtractToken(ref input, 2, fmt[pos - 1].ToString(), "ORA-01856 BC/B.C. or AD/A.D. required");
								if (era != "BC" && era != "AD")
									throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 3), ".D.", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								if (yearMode == -4713)
									throw new Exception("ORA-01819 signed year precludes use of BC/AD");
								yearMode = 0;
								era = ExtractToken(ref input, 4, fmt[pos - 1].ToString(), "ORA-01856 BC/B.C. or AD/A.D. required");
								if (era != "B.C." && era != "A.D.")
									throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
								break;
							}
							if (fmt[pos - 1] == 'M')
							{
								++pos;
								// A meridian after HH24 is rejected; the HH24 branch rejects the
								// opposite order.
								if (hourMode == 24)
									throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
								hourMode = 12;
								meridian = ExtractToken(ref input, 2, fmt[pos - 1].ToString(), "ORA-01855 AM/A.M. or PM/P.M. required");
								if (meridian != "AM" && meridian != "PM")
									throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 3), ".M.", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								if (hourMode == 24)
									throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
								hourMode = 12;
								meridian = ExtractToken(ref input, 4, fmt[pos - 1].ToString(), "ORA-01855 AM/A.M. or PM/P.M. required");
								if (meridian != "A.M." && meridian != "P.M.")
									throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'B':
							++pos;
							if (fmt[pos - 1] == 'C')
							{
								++pos;
								if (yearMode == -4713)
									throw new Exception("ORA-01819 signed year precludes use of BC/AD");
								yearMode = 0;
								era = ExtractToken(ref input, 2, fmt[pos - 1].ToString(), "ORA-01856 BC/B.C. or AD/A.D. required");
								if (era != "BC" && era != "AD")
									throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 3), ".C.", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								if (yearMode == -4713)
									throw new Exception("ORA-01819 signed year precludes use of BC/AD");
								yearMode = 0;
								era = ExtractToken(ref input, 4, fmt[pos - 1].ToString(), "ORA-01856 BC/B.C. or AD/A.D. required");
								if (era != "B.C." && era != "A.D.")
									throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'C':
							++pos;
							if (fmt[pos - 1] != 'C')
								throw new Exception("ORA-01821 date format not recognized");
							++pos;
							break;
						case 'D':
							++pos;
							// DDD must be checked before DD and D, since matching on the shorter
							// element first would consume only part of it.
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "DD", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								// The day of year is only stored here; it is converted to month
								// and day after the loop, once the year is known.
								dayOfYear = OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 3, 1, 366, "ORA-01848 day of year must be between 1 and 365 (366 for leap year)");
								break;
							}
							if (fmt[pos - 1] == 'D')
							{
								++pos;
								day = (byte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, 1, 31, "ORA-01847 day of month must be between 1 and last day of month");
								break;
							}
							if (fmt[pos - 1] == 'Y')
							{
								++pos;
								// Matched against the upper-cased short day names from SysUtils;
								// the 1-based index found is later compared with the encoded
								// date's day of week.
								token = ExtractToken(ref input, 3, fmt[pos - 1].ToString(), "ORA-01846 not a valid day of the week");
								dayOfWeek = -1;
								for (int index = 1; index <= 7; index++)
								{
									if (System.String.Compare(MemUtils.AnsiUpperCase(SysUtils.ShortDayNames[index - 1]), token, StringComparison.Ordinal) == 0)
									{
										dayOfWeek = index;
										break;
									}
								}
								if (dayOfWeek < 0)
									throw new Exception("ORA-01846 not a valid day of the week");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "AY", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								// MinLength 1 lets a day name shorter than nine characters match
								// when a separator or the end of input stops the token.
								token = ExtractToken(ref input, 9, fmt[pos - 1].ToString(), "ORA-01846 not a valid day of the week", MinLength: 1);
								dayOfWeek = -1;
								for (int index = 1; index <= 7; index++)
								{
									if (System.String.Compare(MemUtils.AnsiUpperCase(SysUtils.LongDayNames[index - 1]), token, StringComparison.Ordinal) == 0)
									{
										dayOfWeek = index;
										break;
									}
								}
								if (dayOfWeek < 0)
									throw new Exception("ORA-01846 not a valid day of the week");
								break;
							}
							dayOfWeek = OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 1, 1, 7, "ORA-01846 not a valid day of the week");
							break;
						case 'F':
							++pos;
							if (fmt[pos - 1] == 'M')
							{
								++pos;
								break;
							}
							if (fmt[pos - 1] == 'X')
							{
								++pos;
								break;
							}
							if (fmt[pos - 1] == 'F')
							{
								++pos;
								if (fractionAllowed)
								{
									int digits = 9;
									// A single digit after FF sets how many input digits are read;
									// without one, up to nine are read.
									if (fmt[pos - 1] >= '1' && fmt[pos - 1] <= '9')
									{
										digits = SysUtils.StrToInt(fmt[pos - 1].ToString());
										++pos;
									}
									// MinLength 0 allows an empty fraction, while DigitsOnly stops
									// at the first non-digit and rejects input that does not start
									// with a digit.
									token = ExtractToken(ref input, digits, fmt[pos - 1].ToString(), "ORA-01858 a non-numeric character was found where a numeric was expected", MinLength: 0, DigitsOnly: true);
									fraction = (uint)SysUtils.StrToIntDef(token, 0);
									if (System.Convert.ToString((long)fraction).Length > digits)
										throw new Exception("ORA-01880 the fractional seconds must be between 0 and 999999999");
									// Only the first FractionalPrecision digits are kept, then the
									// value is scaled to nine digits. Example: precision 3 and
									// token 123456 keep 123, and six multiplications by 10 give
									// 123000000.
									fraction = (uint)SysUtils.StrToIntDef(token.Substring(0, Math.Min(token.Length, FractionalPrecision)), 0);
									for (int index = 1; index <= 9 - Math.Min(token.Length, FractionalPrecision); index++)
										fraction *= 10U;
								}
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'H':
							++pos;
							if (fmt[pos - 1] == 'H')
							{
								++pos;
								if (System.String.Compare(fmt.Substring(pos - 1, 2), "24", StringComparison.Ordinal) == 0)
								{
									pos += 2;
									if (hourMode == 12)
										throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
									hourMode = 24;
									hour = (byte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, 0, 23, "ORA-01850 hour must be between 0 and 23");
									break;
								}
								if (System.String.Compare(fmt.Substring(pos - 1, 2), "12", StringComparison.Ordinal) == 0)
								{
									pos += 2;
									hourMode = 12;
									hour = (byte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, 1, 12, "ORA-01849 hour must be between 1 and 12");
									break;
								}
								// Plain HH is treated like HH12, range 1..12, and switches to
								// 12-hour mode without the HH24 conflict check.
								hour = (byte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, 1, 12, "ORA-01849 hour must be between 1 and 12");
								hourMode = 12;
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'M':
							++pos;
							if (fmt[pos - 1] == 'I')
							{
								++pos;
								minute = (byte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, 0, 59, "ORA-01851 minutes must be between 0 and 59");
								break;
							}
							if (fmt[pos - 1] == 'M')
							{
								++pos;
								month = (byte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, 1, 12, "ORA-01843 not a valid month");
								break;
							}
							// MONTH must be tried before MON, otherwise MON would match the first
							// part of MONTH.
							if (System.String.Compare(fmt.Substring(pos - 1, 4), "ONTH", StringComparison.Ordinal) == 0)
							{
								pos += 4;
								token = MemUtils.AnsiUpperCase(ExtractToken(ref input, 9, fmt[pos - 1].ToString(), "ORA-01843 not a valid month", MinLength: 1));
								month = byte.MaxValue;
								for (int index = 1; index <= 12; index++)
								{
									if (System.String.Compare(MemUtils.AnsiUpperCase(SysUtils.LongMonthNames[index - 1]), token, StringComparison.Ordinal) == 0)
									{
										month = (byte)index;
										break;
									}
								}
								if (month == 255)
									throw new Exception("ORA-01843 not a valid month");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "ON", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								token = MemUtils.AnsiUpperCase(ExtractToken(ref input, 3, fmt[pos - 1].ToString(), "ORA-01843 not a valid month"));
								month = byte.MaxValue;
								for (int index = 1; index <= 12; index++)
								{
									if (System.String.Compare(MemUtils.AnsiUpperCase(SysUtils.ShortMonthNames[index - 1]), token, StringComparison.Ordinal) == 0)
									{
										month = (byte)index;
										break;
									}
								}
								if (month == 255)
									throw new Exception("ORA-01843 not a valid month");
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'P':
							++pos;
							if (fmt[pos - 1] == 'M')
							{
								++pos;
								if (hourMode == 24)
									throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
								hourMode = 12;
								meridian = ExtractToken(ref input, 2, fmt[pos - 1].ToString(), "ORA-01855 AM/A.M. or PM/P.M. required");
								if (meridian != "AM" && meridian != "PM")
									throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 3), ".M.", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								if (hourMode == 24)
									throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
								hourMode = 12;
								meridian = ExtractToken(ref input, 4, fmt[pos - 1].ToString(), "ORA-01855 AM/A.M. or PM/P.M. required");
								if (meridian != "A.M." && meridian != "P.M.")
									throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'R':
							++pos;
							if (fmt[pos - 1] == 'M')
							{
								++pos;
								// Roman month tokens are looked up in RomanTable.Rom by
								// ParseRomanMonth, which throws ORA-01843 when none matches.
								token = ExtractToken(ref input, 4, fmt[pos - 1].ToString(), "ORA-01843 not a valid month", MinLength: 1);
								month = (byte)ParseRomanMonth(token, "ORA-01843 not a valid month");
								break;
							}
							// RRRR and RR share the same windowing. Example with current year
							// 2024: 75 gives (20-1)*100+75 = 1975 and 10 gives 2010. With current
							// year 2060, input 10 gives (20+1)*100+10 = 2110. Years of 100 or more
							// are taken as written.
							if (System.String.Compare(fmt.Substring(pos - 1, 3), "RRR", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								year = (short)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
								if (year < 100)
								{
									if (year < 50 && currentYear % 100U >= 50U)
										year = (short)((int)((currentYear / 100U + 1U) * 100U) + year);
									else if (year >= 50 && currentYear % 100U < 50U)
										year = (short)((int)((currentYear / 100U - 1U) * 100U) + year);
									else
										year = (short)((int)(currentYear / 100U * 100U) + year);
								}
								break;
							}
							if (fmt[pos - 1] == 'R')
							{
								++pos;
								year = (short)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
								if (year < 100)
								{
									if (year < 50 && currentYear % 100U >= 50U)
										year = (short)((int)((currentYear / 100U + 1U) * 100U) + year);
									else if (year >= 50 && currentYear % 100U < 50U)
										year = (short)((int)((currentYear / 100U - 1U) * 100U) + year);
									else
										year = (short)((int)(currentYear / 100U * 100U) + year);
								}
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'S':
							++pos;
							// SYYYY reads up to four digits and applies sign, so the year becomes
							// negative only when the last separator character read before it was a
							// minus.
							if (System.String.Compare(fmt.Substring(pos - 1, 4), "YYYY", StringComparison.Ordinal) == 0)
							{
								pos += 4;
								year = (short)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
								if (yearMode == 0)
									throw new Exception("ORA-01819 signed year precludes use of BC/AD");
								yearMode = -4713;
								if (sign < 0)
									year = (short)-year;
								if (year < -4713)
									throw new Exception("ORA-01841 (full) year must be between -4713 and +9999, and not be 0");
								break;
							}
							if (fmt[pos - 1] == 'S')
							{
								++pos;
								second = (byte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, 0, 59, "ORA-01852 seconds must be between 0 and 59");
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
						case 'T':
							++pos;
							// TZH takes an optional explicit sign, defaulting to the sign left by
							// separators or + when none was set, then reads a two-digit hour in
							// -12..13.
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "ZH", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								if (DescriptorType != 69U)
									throw new Exception("ORA-01821 date format not recognized");
								if (sign == 0)
									sign = 1;
								if (input.date_str[input.StrInd - 1] == '-')
								{
									sign = -1;
									++input.StrInd;
								}
								else if (input.date_str[input.StrInd - 1] == '+')
								{
									sign = 1;
									++input.StrInd;
								}
								hourOffset = (sbyte)(sign * OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, -12, 13, "ORA-01874 time zone hour must be between -12 and 13"));
								if (hourOffset < -12)
									throw new Exception("ORA-01874 time zone hour must be between -12 and 13");
								// Resetting sign keeps it from affecting a later SYYYY or TZH.
								sign = 0;
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "ZM", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								if (DescriptorType != 69U)
									throw new Exception("ORA-01821 date format not recognized");
								// The minute is read without its sign character; the code after
								// the loop gives it the hour's sign.
								if (input.date_str[input.StrInd - 1] == '-' || input.date_str[input.StrInd - 1] == '+')
									++input.StrInd;
								minuteOffset = (sbyte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, -59, 59, "ORA-01875 time zone minute must be between -59 and 59");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "ZR", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								if (DescriptorType != 69U)
									throw new Exception("ORA-01821 date format not recognized");
								if (sign == 0)
									sign = 1;
								if (input.date_str[input.StrInd - 1] == '-')
								{
									++input.StrInd;
									sign = -1;
								}
								else if (input.date_str[input.StrInd - 1] == '+')
								{
									++input.StrInd;
									sign = 1;
								}
								hourOffset = (sbyte)(sign * OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, -12, 13, "ORA-01874 time zone hour must be between -12 and 13"));
								if (hourOffset < -12)
									throw new Exception("ORA-01874 time zone hour must be between -12 and 13");
								sign = 0;
								// TZR needs a colon between hour and minute; an empty delimiter
								// means the single character is taken whatever it is.
								token = ExtractToken(ref input, 1, "", "ORA-01821 date format not recognized");
								if (token != ":")
									throw new Exception("ORA-01821 date format not recognized");
								if (input.date_str[input.StrInd - 1] == '-' || input.date_str[input.StrInd - 1] == '+')
									++input.StrInd;
								minuteOffset = (sbyte)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 2, -59, 59, "ORA-01875 time zone minute must be between -59 and 59");
								break;
							}
							// TZD is accepted for type 69 but consumes no input and changes
							// nothing.
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "ZD", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								if (DescriptorType != 69U)
									throw new Exception("ORA-01821 date format not recognized");
								break;
							}
							break;
						case 'X':
							++pos;
							// X skips separator characters up to a decimal separator. If one is
							// found it is consumed and fractions stay allowed; then any further
							// separators are skipped.
							while (input.StrInd <= input.Length_date_str)
							{
								if (System.String.Compare(input.date_str[input.StrInd - 1].ToString(), SysUtils.DecimalSeparator.ToString(), StringComparison.Ordinal) == 0 || " -+/,.;:'".IndexOf(input.date_str[input.StrInd - 1]) < 0)
									break;
								++input.StrInd;
							}
							fractionAllowed = System.String.Compare(input.date_str[input.StrInd - 1].ToString(), SysUtils.DecimalSeparator.ToString(), StringComparison.Ordinal) == 0;
							if (fractionAllowed)
								++input.StrInd;
							while (input.StrInd <= input.Length_date_str && " -+/,.;:'".IndexOf(input.date_str[input.StrInd - 1]) >= 0)
								++input.StrInd;
							break;
						case 'Y':
							++pos;
							if (System.String.Compare(fmt.Substring(pos - 1, 3), "YYY", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								year = (short)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
								break;
							}
							if (System.String.Compare(fmt.Substring(pos - 1, 2), "YY", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								year = (short)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 3, 0, 9999, "ORA-01821 date format not recognized");
								// YYY keeps the current millennium: current year 2024 and input
								// 987 give 2000+987 = 2987.
								year = (short)((int)(currentYear / 1000U * 1000U) + year);
								break;
							}
							if (fmt[pos - 1] == 'Y')
							{
								++pos;
								// YYYY accepts up to four digits; a result below 100 gets the
								// current century added, e.g. 24 becomes 2024.
								year = (short)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
								if (year < 100)
									year = (short)((int)(currentYear / 100U * 100U) + year);
								break;
							}
							// A single Y digit replaces the last digit of the current year: 2024
							// with input 7 gives 2027.
							year = (short)OraNet.Units.OraNet.N_630(input.date_str, input.Length_date_str, ref input.StrInd, 1, 0, 10, "ORA-01821 date format not recognized");
							year = (short)((int)(currentYear / 10U * 10U) + year);
							break;
						case '"':
							++pos;
							// Quoted text must match the input character by character, ignoring
							// case, until the closing quote, the end of the mask or the end of
							// input.
							while (pos <= fmtLength && fmt[pos - 1] != '"' && input.StrInd <= input.Length_date_str)
							{
								if (System.String.Compare(MemUtils.AnsiUpperCase(input.date_str[input.StrInd - 1].ToString()), MemUtils.AnsiUpperCase(fmt[pos - 1].ToString()), StringComparison.Ordinal) != 0)
									throw new Exception("ORA-01861 literal does not match format string");
								++pos;
								++input.StrInd;
							}
							// Steps over the closing quote.
							++pos;
							break;
						default:
							// Any separator in the mask consumes a whole run of separator
							// characters in the input, so "-" in the mask also matches "/", "  "
							// or nothing. A trailing minus sets sign, any other separator clears
							// it.
							if (" -+/,.;:'".IndexOf(fmt[pos - 1]) >= 0)
							{
								++pos;
								while (input.StrInd <= input.Length_date_str && " -+/,.;:'".IndexOf(input.date_str[input.StrInd - 1]) >= 0)
								{
									if (input.date_str[input.StrInd - 1] == '-')
										sign = -1;
									else
										sign = 0;
									++input.StrInd;
								}
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
					}
				} while (pos <= fmtLength);
			}
			// A missing year becomes the current year. BC negates only a year read from the input.
			if (year == short.MaxValue)
				year = (short)currentYear;
			else if (era == "BC" || era == "B.C.")
				year = (short)-year;
			int normalizedYear;
			for (normalizedYear = year; normalizedYear < 0; normalizedYear += 4000)
			{
			}
			// Example: DDD 60 in 2024 gives January 1 plus 59 days, February 29. A month or day
			// also given explicitly must agree with it.
			if (dayOfYear != int.MaxValue)
			{
				// The limit for the day of year comes from N_625 of the normalized year.
				if (dayOfYear > OraNet.Units.OraNet.N_625((ushort)normalizedYear))
					throw new Exception("ORA-01848 day of year must be between 1 and 365 (366 for leap year)");
				TDateTime date = SysUtils.EncodeDate((ushort)normalizedYear, (ushort)1, (ushort)1) + (dayOfYear - 1);
				ushort julianYear = 0;
				ushort julianMonth = 0;
				ushort julianDay = 0;
				SysUtils.DecodeDate(date, ref julianYear, ref julianMonth, ref julianDay);
				if (month != byte.MaxValue && month != julianMonth)
					throw new Exception("ORA-01833 month conflicts with Julian date");
				if (day != byte.MaxValue && day != julianDay)
					throw new Exception("ORA-01834 day of month conflicts with Julian date");
				month = (byte)julianMonth;
				day = (byte)julianDay;
			}
			// A missing month defaults to the current month, but a missing day to 1: a mask of
			// HH24:MI gives the first of the current month.
			if (month == byte.MaxValue)
				month = (byte)currentMonth;
			if (day == byte.MaxValue)
				day = 1;
			// Rejects day 31 for a 30-day month and similar cases, comparing with N_624 for the
			// normalized year and month.
			if ((uint)day > (uint)OraNet.Units.OraNet.N_624((ushort)normalizedYear, month))
				throw new Exception("ORA-01839 date not valid for month specified");
			TDateTime encoded = SysUtils.EncodeDate((ushort)normalizedYear, (ushort)month, (ushort)day);
			// A given weekday must match the actual date; it is only checked, never used to move
			// the date.
			if (dayOfWeek != int.MaxValue && (ushort)encoded.DayOfWeek() != dayOfWeek)
				throw new Exception("ORA-01835 day of week conflicts with Julian date");
			if (hour == byte.MaxValue)
				hour = 0;
			if (minute == byte.MaxValue)
				minute = 0;
			if (second == byte.MaxValue)
				second = 0;
			if (fraction == uint.MaxValue)
				fraction = 0U;
			// 12-hour input: 12 becomes 0 and PM adds 12, so 12 AM is 0, 12 PM is 12 and 3 PM is
			// 15. Without a meridian the hour stays as AM.
			if (hourMode == 12)
			{
				if (hour == 12)
					hour = 0;
				if (meridian == "PM" || meridian == "P.M.")
					hour += 12;
			}
			// Gives the minute the hour's sign, the form WriteTimeZone stores and Check expects;
			// -05:30 becomes hour -5, minute -30.
			if (hourOffset < 0)
				minuteOffset = (sbyte)-minuteOffset;
			// The parsed text is local to the offset, so the value is shifted before storing; type
			// 68 is stored as written. Example for type 69 with +02:00: offset 120 turns 10:00
			// into 08:00.
			if (DescriptorType != 68U)
			{
				int offset = hourOffset * 60 + minuteOffset;
				// For type 70 the offset is the difference between the parsed zone, here the
				// system zone, and OffsetHours/OffsetMinutes.
				if (DescriptorType == 70U)
					offset -= OffsetHours * 60 + OffsetMinutes;
				ApplyTimeZone(ref year, ref month, ref day, ref hour, ref minute, offset, false);
			}
			// The date is written before the time; WriteTime's TrimData and WriteTimeZone (which
			// acts only for type 69) follow, so the final array length reflects all three parts.
			WriteDate(ref RawData, year, month, day);
			WriteTime(ref RawData, hour, minute, second, fraction);
			WriteTimeZone(hourOffset, minuteOffset);
		}

		/// <summary>
		/// Formats the value with the mask fmt. fsprec is the default number of FF digits. Matching
		/// uses the upper-cased copy, but fmt keeps its case to decide the letter case of names and
		/// indicators. The stored value is shifted to displayed time first. A TDateTime built from
		/// the normalized year feeds the elements that need a calendar date.
		/// </summary>
		public string ToString(string fmt, byte fsprec)
		{
			OraFormatFlag flags = default(OraFormatFlag);
			int fmtLength = fmt != null ? fmt.Length : 0;
			fmt = fmt + "                        ";
			short year = 0;
			byte month = 0;
			byte day = 0;
			byte hour = 0;
			byte minute = 0;
			byte sec = 0;
			uint fSec = 0;
			sbyte hourOffset = 0;
			sbyte minuteOffset = 0;
			// Upper-casing after padding keeps both strings the same length, so positions are
			// shared between them.
			string upperFmt = MemUtils.AnsiUpperCase(fmt);
			ReadDate(ref RawData, ref year, ref month, ref day);
			ReadTime(ref RawData, ref hour, ref minute, ref sec, ref fSec);
			GetTimeZone(ref hourOffset, ref minuteOffset);
			// The reverse of the shift in Parse: ToLocal true moves stored values back to the zone
			// they were written in; type 68 is shown as stored.
			if (DescriptorType != 68U)
			{
				int offset = hourOffset * 60 + minuteOffset;
				if (DescriptorType == 70U)
					offset -= OffsetHours * 60 + OffsetMinutes;
				ApplyTimeZone(ref year, ref month, ref day, ref hour, ref minute, offset, true);
			}
			int normalizedYear;
			// Uses the same 4000-year shift as Parse so dates before year 1 can still be encoded.
			for (normalizedYear = year; normalizedYear < 0; normalizedYear += 4000)
			{
			}
			TDateTime dateTime = SysUtils.EncodeDate((ushort)normalizedYear, month, day);
			// For a date before the TDateTime epoch the time part is subtracted, the same
			// convention ApplyTimeZone uses.
			if (dateTime >= (TDateTime)0)
				dateTime = dateTime + SysUtils.EncodeTime(hour, minute, sec, (ushort)(fSec / 1000000U));
			else
				dateTime = dateTime - SysUtils.EncodeTime(hour, minute, sec, (ushort)(fSec / 1000000U));
			// Each FM element flips this flag; while set, numbers lose their leading zeros and
			// names their padding.
			flags.TogleFM = false;
			int pos = 1;
			string str = "";
			if (pos <= fmtLength)
			{
				do
				{
					switch (upperFmt[pos - 1])
					{
						case 'A':
							++pos;
							if (upperFmt[pos - 1] == 'D')
							{
								++pos;
								// pos has already moved past the element, so fmt[pos - 3] is its
								// first letter: "ad" prints "bc" or "ad" in lower case, while "Ad"
								// or "AD" prints upper case.
								if (year < 0)
									str += ApplyLowerCase("BC", fmt[pos - 2 - 1] == 'a');
								else
									str += ApplyLowerCase("AD", fmt[pos - 2 - 1] == 'a');
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 3), ".D.", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								if (year < 0)
									str += ApplyLowerCase("B.C.", fmt[pos - 4 - 1] == 'a');
								else
									str += ApplyLowerCase("A.D.", fmt[pos - 4 - 1] == 'a');
							}
							else if (upperFmt[pos - 1] == 'M')
							{
								++pos;
								if (hour < 12)
									str += ApplyLowerCase("AM", fmt[pos - 2 - 1] == 'a');
								else
									str += ApplyLowerCase("PM", fmt[pos - 2 - 1] == 'a');
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 3), ".M.", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								if (hour < 12)
									str += ApplyLowerCase("A.M.", fmt[pos - 4 - 1] == 'a');
								else
									str += ApplyLowerCase("P.M.", fmt[pos - 4 - 1] == 'a');
							}
							else
								throw new Exception("ORA-01821 date format not recognized");
							break;
						case 'B':
							++pos;
							if (upperFmt[pos - 1] == 'C')
							{
								++pos;
								if (year < 0)
									str += ApplyLowerCase("BC", fmt[pos - 2 - 1] == 'b');
								else
									str += ApplyLowerCase("AD", fmt[pos - 2 - 1] == 'b');
							}
							else
							{
								if (System.String.Compare(upperFmt.Substring(pos - 1, 3), ".C.", StringComparison.Ordinal) != 0)
									throw new Exception("ORA-01821 date format not recognized");
								pos += 3;
								if (year < 0)
									str += ApplyLowerCase("B.C.", fmt[pos - 4 - 1] == 'b');
								else
									str += ApplyLowerCase("A.D.", fmt[pos - 4 - 1] == 'b');
							}
							break;
						case 'C':
							++pos;
							if (upperFmt[pos - 1] == 'C')
							{
								++pos;
								// Century: (|year| - 1) / 100 + 1, so 2000 gives 20 and 2001 gives
								// 21.
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), (Math.Abs((int)year) - 1) / 100 + 1);
							}
							else
								throw new Exception("ORA-01821 date format not recognized");
							break;
						case 'D':
							++pos;
							if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "DD", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "000"), (uint)OraNet.Units.OraNet.N_627(dateTime));
							}
							else if (upperFmt[pos - 1] == 'D')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), day);
							}
							else if (upperFmt[pos - 1] == 'Y')
							{
								++pos;
								// ApplyCase takes its first-letter case from the first mask letter
								// and lowers the rest if either mask letter was lower case: "Dy"
								// gives "Mon", "dy" gives "mon".
								str += ApplyCase(fmt[pos - 2 - 1] == 'd', fmt[pos - 1 - 1] == 'y', SysUtils.ShortDayNames[(ushort)dateTime.DayOfWeek() - 1]);
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "AY", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								// Without FM the name is padded to nine characters by %-9s.
								str += SysUtils.Format(GetNameFormat(ref flags), new object[] { ApplyCase(fmt[pos - 3 - 1] == 'd', fmt[pos - 2 - 1] == 'a', SysUtils.LongDayNames[(ushort)dateTime.DayOfWeek() - 1]) });
							}
							else
							{
								// D prints the day-of-week number from DayOfWeek with no padding.
								int weekDay = (ushort)dateTime.DayOfWeek();
								str += System.Convert.ToString(weekDay);
							}
							break;
						case 'F':
							++pos;
							if (upperFmt[pos - 1] == 'M')
							{
								++pos;
								flags.TogleFM = !flags.TogleFM;
							}
							else if (upperFmt[pos - 1] == 'X')
								++pos;
							else if (upperFmt[pos - 1] == 'F')
							{
								++pos;
								// A digit after FF overrides fsprec for this element.
								int digits = fsprec;
								if (fmt[pos - 1] >= '1' && fmt[pos - 1] <= '9')
								{
									digits = SysUtils.StrToInt(fmt[pos - 1].ToString());
									++pos;
								}
								// Pads to nine digits and keeps the leading ones: 5000 nanoseconds
								// with FF6 prints 000005.
								string fractionText = SysUtils.FormatFloat("000000000", fSec);
								str += fractionText.Substring(0, Math.Min(digits, fractionText.Length));
							}
							else
								throw new Exception("ORA-01821 date format not recognized");
							break;
						case 'H':
							++pos;
							if (upperFmt[pos - 1] == 'H')
							{
								++pos;
								if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "24", StringComparison.Ordinal) == 0)
								{
									pos += 2;
									str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), hour);
								}
								else if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "12", StringComparison.Ordinal) == 0)
								{
									pos += 2;
									// Maps 0 to 12, 13 to 1 and 12 to 12 for 12-hour output.
									str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), (uint)(hour + 11) % 12U + 1U);
								}
								else
									str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), (uint)(hour + 11) % 12U + 1U);
							}
							else
								throw new Exception("ORA-01821 date format not recognized");
							break;
						case 'I':
							++pos;
							if (System.String.Compare(upperFmt.Substring(pos - 1, 3), "YYY", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "0000"), Math.Abs((int)year));
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "YY", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "000"), Math.Abs((int)year) % 1000);
							}
							else if (upperFmt[pos - 1] == 'Y')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), Math.Abs((int)year) % 100);
							}
							else if (upperFmt[pos - 1] == 'W')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), (uint)OraNet.Units.OraNet.N_628(dateTime));
							}
							else
								str += SysUtils.FormatFloat("0", Math.Abs((int)year) % 10);
							break;
						case 'J':
							++pos;
							// Whole days of dateTime plus 2415019, less 146097 days for each 400
							// years the normalization added. Year -44 normalized to 3956 subtracts
							// 10 * 146097. A date before the TDateTime epoch is lowered by one
							// more.
							int julian = (int)((long)Math.Truncate((double)dateTime) + 2415019L - (normalizedYear - year) / 400 * 146097);
							if (dateTime < (TDateTime)0)
								--julian;
							str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "0000000"), julian);
							break;
						case 'M':
							++pos;
							if (upperFmt[pos - 1] == 'I')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), minute);
							}
							else if (upperFmt[pos - 1] == 'M')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), month);
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 4), "ONTH", StringComparison.Ordinal) == 0)
							{
								pos += 4;
								// Month names follow the same case and padding rules as day names;
								// month must be 1..12 here or the array index fails.
								str += SysUtils.Format(GetNameFormat(ref flags), new object[] { ApplyCase(fmt[pos - 5 - 1] == 'm', fmt[pos - 4 - 1] == 'o', SysUtils.LongMonthNames[month - 1]) });
							}
							else
							{
								if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "ON", StringComparison.Ordinal) != 0)
									throw new Exception("ORA-01821 date format not recognized");
								pos += 2;
								str += ApplyCase(fmt[pos - 3 - 1] == 'm', fmt[pos - 2 - 1] == 'o', SysUtils.ShortMonthNames[month - 1]);
							}
							break;
						case 'P':
							++pos;
							if (upperFmt[pos - 1] == 'M')
							{
								++pos;
								if (hour < 12)
									str += ApplyLowerCase("AM", fmt[pos - 2 - 1] == 'p');
								else
									str += ApplyLowerCase("PM", fmt[pos - 2 - 1] == 'p');
							}
							else
							{
								if (System.String.Compare(upperFmt.Substring(pos - 1, 3), ".M.", StringComparison.Ordinal) != 0)
									throw new Exception("ORA-01821 date format not recognized");
								pos += 3;
								if (hour < 12)
									str += ApplyLowerCase("A.M.", fmt[pos - 4 - 1] == 'p');
								else
									str += ApplyLowerCase("P.M.", fmt[pos - 4 - 1] == 'p');
							}
							break;
						case 'Q':
							++pos;
							// Quarter from month: months 1-3 give 1 and 10-12 give 4.
							int quarter = (month - 1) / 3 + 1;
							str += System.Convert.ToString(quarter);
							break;
						case 'R':
							++pos;
							if (upperFmt[pos - 1] == 'M')
							{
								++pos;
								str += ApplyCase(fmt[pos - 2 - 1] == 'r', fmt[pos - 1 - 1] == 'm', ToRomanMonth(month));
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 3), "RRR", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "0000"), Math.Abs((int)year));
							}
							else if (upperFmt[pos - 1] == 'R')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), Math.Abs((int)year) % 100);
							}
							else
								throw new Exception("ORA-01821 date format not recognized");
							break;
						case 'S':
							++pos;
							if (System.String.Compare(upperFmt.Substring(pos - 1, 4), "YYYY", StringComparison.Ordinal) == 0)
							{
								pos += 4;
								// SYYYY puts a minus or a space before four digits, so the width
								// stays fixed.
								if (year < 0)
									str += "-";
								else
									str += " ";
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "0000"), Math.Abs((int)year));
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 4), "SSSS", StringComparison.Ordinal) == 0)
							{
								pos += 4;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00000"), OraNet.Units.OraNet.N_629(dateTime));
							}
							else if (upperFmt[pos - 1] == 'S')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), sec);
							}
							else
								throw new Exception("ORA-01821 date format not recognized");
							break;
						case 'T':
							++pos;
							if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "ZH", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								// A zero hour with a negative minute, e.g. -00:30, still prints a
								// minus, since the hour alone has no sign to show.
								if (hourOffset < 0 || hourOffset == 0 && minuteOffset < 0)
									str += "-";
								else
									str += "+";
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), Math.Abs((int)hourOffset));
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "ZM", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), Math.Abs((int)minuteOffset));
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "ZR", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								if (hourOffset < 0 || hourOffset == 0 && minuteOffset < 0)
									str += "-";
								else
									str += "+";
								// TZR always pads with zeros, whatever FM says.
								str += SysUtils.FormatFloat("00", Math.Abs((int)hourOffset)) + ":" +
								       SysUtils.FormatFloat("00", Math.Abs((int)minuteOffset));
							}
							else
							{
								if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "ZD", StringComparison.Ordinal) != 0)
									throw new Exception("ORA-01821 date format not recognized");
								pos += 2;
							}
							break;
						case 'W':
							++pos;
							if (upperFmt[pos - 1] == 'W')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), (uint)OraNet.Units.OraNet.N_628(dateTime));
							}
							else
							{
								// Week of month counts from the first day in blocks of seven: day
								// 15 gives 3.
								int week = (day - 1) / 7 + 1;
								str += System.Convert.ToString(week);
							}
							break;
						case 'X':
							++pos;
							str += SysUtils.DecimalSeparator;
							break;
						case 'Y':
							++pos;
							// Y,YYY prints thousands, a comma and three digits: 2024 gives 2,024.
							if (System.String.Compare(upperFmt.Substring(pos - 1, 4), ",YYY", StringComparison.Ordinal) == 0)
							{
								pos += 4;
								str += SysUtils.FormatFloat("0", Math.Abs((int)year) / 1000) + ","
								       + SysUtils.FormatFloat("000", Math.Abs((int)year) % 1000);
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 3), "YYY", StringComparison.Ordinal) == 0)
							{
								pos += 3;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "0000"), Math.Abs((int)year));
							}
							else if (System.String.Compare(upperFmt.Substring(pos - 1, 2), "YY", StringComparison.Ordinal) == 0)
							{
								pos += 2;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "000"), Math.Abs((int)year) % 1000);
							}
							else if (upperFmt[pos - 1] == 'Y')
							{
								++pos;
								str += SysUtils.FormatFloat(GetNumberFormat(ref flags, "00"), Math.Abs((int)year) % 100);
							}
							else
								str += SysUtils.FormatFloat("0", Math.Abs((int)year) % 10);
							break;
						case '"':
							++pos;
							// Quoted text is copied from the original-case fmt without its quotes.
							for (; pos <= fmtLength && fmt[pos - 1] != '"'; ++pos)
								str += fmt[pos - 1];
							++pos;
							break;
						default:
							// Separators are copied as written; any other character raises
							// ORA-01821.
							if (" -+/,.;:'".IndexOf(fmt[pos - 1]) >= 0)
							{
								str += fmt[pos - 1];
								++pos;
								break;
							}
							throw new Exception("ORA-01821 date format not recognized");
					}
				} while (pos <= fmtLength);
			}

			return str;
		}

		/// <summary>
		/// Sets every field from components. For type 69 the time zone text must look like
		/// [+|-]HH:MM; an empty string means +00:00, and other types ignore it. The time is written
		/// before the date, and the zone first of all.
		/// </summary>
		public void SetComponents(short year, byte month, byte day, byte hour, byte min, byte sec, uint fsec, string timezone)
		{
			if (DescriptorType == 69U)
			{
				int sign = 1;
				int index = 1;
				sbyte timeZoneHour, timeZoneMinute;
				if (string.IsNullOrEmpty(timezone))
				{
					timeZoneHour = 0;
					timeZoneMinute = 0;
				}
				else
				{
					if (timezone[index - 1] == '-')
					{
						++index;
						sign = -1;
					}
					else if (timezone[index - 1] == '+')
					{
						++index;
						sign = 1;
					}

					// The hour comes from N_630 with range -12..13 and is multiplied by the sign
					// read above.
					timeZoneHour = (sbyte)(sign * OraNet.Units.OraNet.N_630(timezone, timezone.Length, ref index, 2, -12, 13, "ORA-01874 time zone hour must be between -12 and 13"));
					if (timeZoneHour < -12)
						throw new Exception("ORA-01874 time zone hour must be between -12 and 13");
					// A colon is required right after the hour; anything else raises ORA-01821.
					if (timezone[index - 1] != ':')
						throw new Exception("ORA-01821 date format not recognized");
					++index;
					if (timezone[index - 1] == '-' || timezone[index - 1] == '+')
						++index;
					timeZoneMinute = (sbyte)OraNet.Units.OraNet.N_630(timezone, timezone.Length, ref index, 2, -59, 59, "ORA-01875 time zone minute must be between -59 and 59");
					// As in Parse, the minute takes the hour's sign before it is stored.
					if (timeZoneHour < 0)
						timeZoneMinute = (sbyte)-timeZoneMinute;
				}
				WriteTimeZone(timeZoneHour, timeZoneMinute);
			}
			SetTime(hour, min, sec, fsec);
			SetDate(year, month, day);
		}

		/// <summary>
		/// For type 70 the stored date is shifted by the OffsetHours/OffsetMinutes offset, so the
		/// stored time is read only to let midnight crossings move the date.
		/// </summary>
		public void GetDate(ref short year, ref byte month, ref byte day)
		{
			byte hour = 0, minute = 0, sec = 0;
			uint fsec = 0;
			ReadDate(ref RawData, ref year, ref month, ref day);
			if (DescriptorType != 70U)
				return;
			ReadTime(ref RawData, ref hour, ref minute, ref sec, ref fsec);
			ApplyTimeZone(ref year, ref month, ref day, ref hour, ref minute, OffsetHours * 60 + OffsetMinutes, false);
		}

		/// <summary>
		/// For type 70 the new date is treated as a shown date and converted back to stored form;
		/// other types store it directly.
		/// </summary>
		public void SetDate(short year, byte month, byte day)
		{
			byte storedMonth = 0, storedDay = 0, hour = 0, minute = 0, sec = 0;
			uint fsec = 0;
			short storedYear = 0;
			if (DescriptorType == 70U)
			{
				ReadDate(ref RawData, ref storedYear, ref storedMonth, ref storedDay);
				ReadTime(ref RawData, ref hour, ref minute, ref sec, ref fsec);
				// The first shift gives the shown clock time for the stored value; the second
				// pairs that clock time with the new date and shifts back the other way. Only the
				// resulting date is written, and the shifted hour and minute are discarded.
				ApplyTimeZone(ref storedYear, ref storedMonth, ref storedDay, ref hour, ref minute, OffsetHours * 60 + OffsetMinutes, false);
				ApplyTimeZone(ref year, ref month, ref day, ref hour, ref minute, OffsetHours * 60 + OffsetMinutes, true);
			}
			WriteDate(ref RawData, year, month, day);
		}

		/// <summary>
		/// Mirror of GetDate: for type 70 the stored time is shifted by the same offset, reading
		/// the date so the shift can cross midnight.
		/// </summary>
		public void GetTime(ref byte hour, ref byte minute, ref byte sec, ref uint fsec)
		{
			ReadTime(ref RawData, ref hour, ref minute, ref sec, ref fsec);
			if (DescriptorType != 70U)
				return;
			short year = 0;
			byte month = 0;
			byte day = 0;
			ReadDate(ref RawData, ref year, ref month, ref day);
			ApplyTimeZone(ref year, ref month, ref day, ref hour, ref minute, OffsetHours * 60 + OffsetMinutes, false);
		}

		/// <summary>
		/// For type 70 both date and time are rewritten, because shifting a new clock time back to
		/// stored form can move the date by a day.
		/// </summary>
		public void SetTime(byte hour, byte minute, byte sec, uint fsec)
		{
			byte storedHour = 0, storedMinute = 0, storedSec = 0;
			uint storedFsec = 0;
			if (DescriptorType == 70U)
			{
				short year = 0;
				byte month = 0;
				byte day = 0;
				ReadDate(ref RawData, ref year, ref month, ref day);
				ReadTime(ref RawData, ref storedHour, ref storedMinute, ref storedSec, ref storedFsec);
				// Takes the stored value to the shown date, then converts that date with the new
				// hour and minute back to stored form.
				ApplyTimeZone(ref year, ref month, ref day, ref storedHour, ref storedMinute, OffsetHours * 60 + OffsetMinutes, false);
				ApplyTimeZone(ref year, ref month, ref day, ref hour, ref minute, OffsetHours * 60 + OffsetMinutes, true);
				WriteDate(ref RawData, year, month, day);
			}
			WriteTime(ref RawData, hour, minute, sec, fsec);
		}

		/// <summary>
		/// Type 68 has no zone and throws ORA-01878. Type 70 reports the system zone rather than
		/// stored bytes. Other types read bytes 11 and 12, or 0:00 when the value is null or
		/// shorter than 13 bytes.
		/// </summary>
		public void ReadTimeZone(ref sbyte hour, ref sbyte minute)
		{
			if (DescriptorType == 68U)
				throw new Exception("ORA-01878 specified field not found in datetime or interval");
			if (DescriptorType == 70U)
			{
				if (IsNull)
				{
					hour = 0;
					minute = 0;
				}
				else
					GetSystemTimeZone(ref hour, ref minute);
			}
			else if (!IsNull && RawData.Length - 1 >= 11)
			{
				// Removes the +20 and +60 biases: stored 15 and 30 give -5 and -30.
				hour = (sbyte)(RawData[11] - 20);
				minute = (sbyte)(RawData[12] - 60);
			}
			else
			{
				hour = 0;
				minute = 0;
			}
		}

		/// <summary>
		/// Only type 69 stores a zone; for other types this does nothing.
		/// </summary>
		public void WriteTimeZone(sbyte hour, sbyte minute)
		{
			if (DescriptorType != 69U)
				return;
			// Grows the array to 13 bytes; the following TrimData keeps all 13 for type 69 even
			// when both zone bytes encode zero.
			EnsureLength(false, true);
			if (RawData != null && RawData.Length - 1 >= 11)
			{
				RawData[11] = (byte)(hour + 20);
				RawData[12] = (byte)(minute + 60);
			}
			TrimData(ref RawData);
		}

		/// <summary>
		/// Builds text like +05:30 or -00:30 from ReadTimeZone, so it throws for type 68 as
		/// ReadTimeZone does.
		/// </summary>
		public string GetTimeZoneString()
		{
			string str = "";
			sbyte hourOffset = 0;
			sbyte minuteOffset = 0;
			ReadTimeZone(ref hourOffset, ref minuteOffset);
			if (hourOffset < 0 || hourOffset == 0 && minuteOffset < 0)
				str = str + "-";
			else
				str = str + "+";
			return str + SysUtils.FormatFloat("00", Math.Abs((int)hourOffset)) + ":" + SysUtils.FormatFloat("00", Math.Abs((int)minuteOffset));
		}

		/// <summary>
		/// Reads one token from input starting at StrInd and advances StrInd past it. It stops
		/// after SubLength characters, at the end of input, at a separator when Delimiter is itself
		/// a separator, or at a non-digit when DigitsOnly is set.
		/// </summary>
		private static string ExtractToken(ref OraDateString input, int SubLength, string Delimiter, string ErrorMessage, int MinLength = int.MaxValue, bool DigitsOnly = false)
		{
			string token = "";
			// Only a separator as the next mask character allows the token to end early; a letter
			// or an empty delimiter gives a fixed-width token.
			bool stopAtSeparator = !string.IsNullOrEmpty(Delimiter) && " -+/,.;:'".IndexOf(Delimiter, StringComparison.Ordinal) >= 0;
			// The default MinLength of int.MaxValue clamps to SubLength, so unless a caller lowers
			// it, SubLength characters must remain or ORA-01840 is thrown.
			if (MinLength > SubLength)
				MinLength = SubLength;
			if (input.Length_date_str - input.StrInd + 1 < MinLength)
				throw new Exception("ORA-01840 input value not long enough for date format");
			// With digits required, the first remaining character must be a digit; an empty
			// remainder passes, which lets FF read nothing at the end of input.
			if (DigitsOnly && input.Length_date_str - input.StrInd + 1 > 0)
			{
				if (input.date_str[input.StrInd - 1] < '0' || input.date_str[input.StrInd - 1] > '9')
					throw new Exception("ORA-01858 a non-numeric character was found where a numeric was expected");
			}
			int count = 0;
			while (true)
			{
				// A SubLength of 0 or less removes the length limit.
				if (SubLength > 0 && count >= SubLength || input.Length_date_str < input.StrInd
				    || stopAtSeparator && " -+/,.;:'".IndexOf(input.date_str[input.StrInd - 1]) >= 0
				    || DigitsOnly && (input.date_str[input.StrInd - 1] < '0' || input.date_str[input.StrInd - 1] > '9'))
					break;
				token += input.date_str[input.StrInd - 1];
				++input.StrInd;
				++count;
			}
			return token;
		}

		/// <summary>
		/// Looks up S in RomanTable.Rom and returns the 1-based position. The input was upper-cased
		/// by Parse, so only upper-case entries can match.
		/// </summary>
		private static int ParseRomanMonth(string S, string ErrorMessage)
		{
			for (int index = 1; index <= 12; index++)
			{
				if (System.String.Compare(S, RomanTable.Rom[index - 1], StringComparison.Ordinal) == 0)
					return index;
			}
			throw new Exception(ErrorMessage);
		}

		/// <summary>
		/// FM replaces padded numeric masks such as "00" with "0", so 5 prints as 5 instead of 05.
		/// </summary>
		private static string GetNumberFormat(ref OraFormatFlag flags, string FormatStr)
		{
			if (flags.TogleFM)
				return "0";
			return FormatStr;
		}

		/// <summary>
		/// The format specifiers go to SysUtils.Format; without FM names are left-justified in nine
		/// characters.
		/// </summary>
		private static string GetNameFormat(ref OraFormatFlag flags)
		{
			if (flags.TogleFM)
				return "%s";
			return "%-9s";
		}

		/// <summary>
		/// Months outside 1..12 give an empty string instead of throwing.
		/// </summary>
		private static string ToRomanMonth(int Month)
		{
			switch (Month)
			{
				case 1:
					return "I";
				case 2:
					return "II";
				case 3:
					return "III";
				case 4:
					return "IV";
				case 5:
					return "V";
				case 6:
					return "VI";
				case 7:
					return "VII";
				case 8:
					return "VIII";
				case 9:
					return "IX";
				case 10:
					return "X";
				case 11:
					return "XI";
				case 12:
					return "XII";
				default:
					return "";
			}
		}

		/// <summary>
		/// Case1 sets the case of the first letter; the rest is lower case when either flag is set.
		/// Example: MONTH gives JANUARY, Month gives January, month gives january.
		/// </summary>
		private static string ApplyCase(bool Case1, bool Case2, string Str)
		{
			string result = null;
			int length = Str != null ? Str.Length : 0;
			if (length > 0)
			{
				if (Case1)
					result = SysUtils.WideLowerCase(Str[0].ToString());
				else
					result = MemUtils.AnsiUpperCase(Str[0].ToString());
			}
			if (length > 1)
			{
				if (Case2 | Case1)
					result += SysUtils.WideLowerCase(Str.Substring(1, length - 1));
				else
					result += MemUtils.AnsiUpperCase(Str.Substring(1, length - 1));
			}
			return result;
		}

		/// <summary>
		/// Used for AD/BC and AM/PM, where only the first mask letter decides the case of the whole
		/// indicator.
		/// </summary>
		private static string ApplyLowerCase(string Str, bool ToLower)
		{
			if (ToLower)
				return SysUtils.WideLowerCase(Str);
			return Str;
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Type 70 gets a default offset of -7 hours and 0 minutes; other types leave OffsetHours
		/// and OffsetMinutes at zero. RawData starts null, so a new value is null.
		/// </summary>
		public OraDateTimeValue(NetPacketBase Parent, uint DescriptorType)
			: base(Parent)
		{
			this.DescriptorType = DescriptorType;
			FractionalPrecision = 9;
			if (this.DescriptorType != 70U)
				return;
			OffsetHours = -7;
			OffsetMinutes = 0;
		}

		/// <summary>
		/// Allocates a new array and copies the common prefix. Growing pads with zero bytes,
		/// shrinking cuts the tail, and a negative length gives an empty array.
		/// </summary>
		protected internal virtual void ResizeData(int newLength)
		{
			byte[] destinationArray = new byte[newLength >= 0 ? newLength : 0];
			if (newLength > 0 && RawData != null)
			{
				int length = RawData.Length;
				if (length > newLength)
					length = newLength;
				if (length > 0)
					Array.Copy(RawData, destinationArray, length);
			}
			RawData = destinationArray;
		}

		/// <summary>
		/// Grows to 13 bytes for a zone, 11 for a fraction, otherwise 7, but never shrinks: a
		/// 13-byte value stays 13 when only a date is written.
		/// </summary>
		protected internal void EnsureLength(bool fSeconds, bool TimeZone)
		{
			int num;
			if (TimeZone)
				num = 13;
			else if (fSeconds)
				num = 11;
			else
				num = 7;
			// A null value always gets a fresh array of the needed length.
			if (IsNull || RawData.Length - 1 + 1 < num)
				ResizeData(num);
		}

		/// <summary>
		/// Shrinks Value to the shortest layout that holds its non-zero parts. Callers pass
		/// RawData, which ResizeData replaces.
		/// </summary>
		protected internal void TrimData(ref byte[] Value)
		{
			if (IsNull)
				return;
			int num = 13;
			// The zone bytes are dropped when both are zero, unless the type is 69.
			if (Value.Length - 1 + 1 < 13 || Value[11] == 0 && Value[12] == 0 && DescriptorType != 69U)
				num = 11;
			// The fraction bytes are dropped only when the zone bytes were dropped too and all
			// four fraction bytes are zero.
			if (Value.Length - 1 + 1 < 11 || num == 11 && Value[7] == 0 && Value[8] == 0 && Value[9] == 0 && Value[10] == 0)
				num = 7;
			// Only shrinks; a shorter array is left alone.
			if (Value.Length - 1 + 1 <= num)
				return;
			ResizeData(num);
		}

		/// <summary>
		/// Shifts a date and time by TZHourMinute minutes through TDateTime arithmetic, so day,
		/// month and year roll over correctly. Seconds and fraction are left unchanged.
		/// </summary>
		protected internal void ApplyTimeZone(ref short year, ref byte month, ref byte day, ref byte hour, ref byte minute, int TZHourMinute, bool ToLocal)
		{
			int normalizedYear;
			// Unlike the other loops this also shifts year 0, to 4000, before encoding.
			for (normalizedYear = year; normalizedYear <= 0; normalizedYear += 4000)
			{
			}
			TDateTime tDateTime = SysUtils.EncodeDate((ushort)normalizedYear, month, day);
			// Before the TDateTime epoch the time part is subtracted, so the shift direction is
			// flipped as well to keep moving the clock the same way.
			if (tDateTime >= (TDateTime)0)
				tDateTime = tDateTime + SysUtils.EncodeTime(hour, minute, (ushort)0, (ushort)0);
			else
				tDateTime = tDateTime - SysUtils.EncodeTime(hour, minute, (ushort)0, (ushort)0);
			TDateTime shifted;
			// ToLocal adds the offset and !ToLocal subtracts it for dates on or after the epoch.
			// Example: offset 120, ToLocal false: 10:00 becomes 08:00, and the 10:00 comes back
			// with ToLocal true.
			if (ToLocal && tDateTime >= (TDateTime)0 || !ToLocal && tDateTime < (TDateTime)0)
				shifted = tDateTime + TZHourMinute / 1440.0;
			else
				shifted = tDateTime + -TZHourMinute / 1440.0;
			ushort newYear = 0, newMonth = 0, newDay = 0;
			SysUtils.DecodeDate(shifted, ref newYear, ref newMonth, ref newDay);
			ushort newHour = 0, newMinute = 0, sec = 0, msec = 0;
			SysUtils.DecodeTime(shifted, ref newHour, ref newMinute, ref sec, ref msec);
			// Removes the 4000-year normalization again; a shift across a year boundary still
			// moves the real year by one.
			year = (short)(newYear + year - normalizedYear);
			month = (byte)newMonth;
			day = (byte)newDay;
			hour = (byte)newHour;
			minute = (byte)newMinute;
		}
		#endregion
	}
}
