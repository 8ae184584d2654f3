/*
 * Stores a datetime value as a biased byte array and converts it to and from date parts, time
 * parts and format-driven strings. Parse walks a format string over the input, fills date, time
 * and zone parts, shifts them by the zone offset, then writes the bytes through WriteDate,
 * WriteTime and SetTimeZone. ToString reads the same bytes back, shifts them the other way and
 * renders each format element. The shared state is the Data array, where null means IsNull, and
 * Kind, which decides how zone offsets are applied. Every writer grows Data with EnsureLength
 * before writing and most shrink it with TrimData afterwards, so its length stays at 7, 11 or 13
 * bytes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TDateTime = Elrevia.Delphi.TDateTime;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using MemUtils = Devart.Dac.Units.MemUtils;

namespace OraNetUni
{
	/// <summary>
	/// Value object whose byte layout, zone handling and text conversion all hang on the Data and
	/// Kind fields; the static members below serve Parse and ToString.
	/// </summary>
	internal class OraDateTime : NetPooledChannelBase
	{
		/// <summary>
		/// Encoded value: bytes 0–1 are century and year-in-century each plus 100, bytes 2–3 month
		/// and day, bytes 4–6 hour, minute and second each plus 1, bytes 7–10 the fraction in
		/// billionths of a second big-endian, and bytes 11–12 the zone hour plus 20 and zone minute
		/// plus 60. A null array is the null value.
		/// </summary>
		internal byte[] Data;

		/// <summary>
		/// Count of fraction digits Parse keeps from an FF token before scaling to nine digits; set
		/// to 9 by the constructor and copied by Assign.
		/// </summary>
		internal byte FractionalPrecision;

		/// <summary>
		/// Descriptor type taken from the constructor. Value 68 gets no zone shift and reports the
		/// local offset, 69 carries its own offset in bytes 11–12, and 70 is shifted by the local
		/// offset together with TzHourOffset and TzMinuteOffset.
		/// </summary>
		internal uint Kind;

		/// <summary>
		/// Fixed hour offset used by every Kind 70 conversion; the constructor sets it to -7 for
		/// Kind 70 and leaves it zero otherwise.
		/// </summary>
		internal int TzHourOffset;

		/// <summary>
		/// Minute part of the fixed Kind 70 offset, combined as TzHourOffset * 60 + TzMinuteOffset.
		/// </summary>
		internal int TzMinuteOffset;

		/// <summary>
		/// Returns the current local offset from UTC split into signed hours and minutes, with
		/// daylight bias applied according to the zone id.
		/// </summary>
		internal void GetLocalTimeZoneOffset(ref sbyte tzhour, ref sbyte tzminute)
		{
			int offset;
			int zoneId;
			Elrevia.Vcl._TIME_ZONE_INFORMATION info;
			// The Win32 return value is the zone id: 1 for standard time and 2 for daylight time,
			// and it drives the daylight term below.
			zoneId = (int)Elrevia.Vcl.Units.Windows.GetTimeZoneInformation(out info);
			// Bias is the minutes to add to local time to get UTC, so its negation is the offset
			// east of UTC. Example: Bias -60 and DaylightBias -60 in daylight (id 2) give 60 + 60
			// = 120 minutes; in standard time (id 1) the daylight term is zero.
			offset = -info.Bias - (zoneId - 1) * info.DaylightBias;
			// C# division and remainder truncate toward zero, so both parts keep the sign: -330
			// minutes gives hour -5 and minute -30.
			tzminute = (sbyte)(offset % 60);
			tzhour = (sbyte)(offset / 60);
		}

		/// <summary>
		/// Kind 68 has no stored zone and reports the local offset; every other Kind goes through
		/// GetTimeZoneHourMinute.
		/// </summary>
		internal void GetTimeZoneOffset(ref sbyte hour, ref sbyte minute)
		{
			if (this.Kind == 68)
			{
				this.GetLocalTimeZoneOffset(ref hour, ref minute);
				return;
			}
			this.GetTimeZoneHourMinute(ref hour, ref minute);
		}

		/// <summary>
		/// Callers pass ref this.Data, so when EnsureLength replaces the Data array the writes
		/// below land in the new array. Example: 2024 is stored as 120, 124; -44 as 100, 56,
		/// because C# remainders of negative numbers stay negative.
		/// </summary>
		internal void WriteDate(ref byte[] Value, short year, byte month, byte day)
		{
			this.EnsureLength(false, false);
			Value[0] = (byte)(year / 100 % 100 + 100);
			Value[1] = (byte)(year % 100 + 100);
			Value[2] = month;
			Value[3] = day;
		}

		/// <summary>
		/// Inverse of WriteDate; the null check looks at Data, not at Value, and a null value
		/// yields year, month and day of zero.
		/// </summary>
		internal void ReadDate(ref byte[] Value, ref short year, ref byte month, ref byte day)
		{
			if (this.IsNull)
			{
				year = 0;
				month = 0;
				day = 0;
				return;
			}
			// Example: bytes 53, 88 give (53 - 100) * 100 + (88 - 100) = -4712; bytes 120, 124
			// give 2024.
			year = (short)((Value[0] - 100) * 100 + (Value[1] - 100));
			month = Value[2];
			day = Value[3];
		}

		/// <summary>
		/// Grows Data to 11 bytes only when fsec is nonzero, writes the biased time bytes, and lets
		/// TrimData drop trailing zero fraction bytes again. Writing fsec 0 into an 11-byte value
		/// therefore shrinks it to 7 bytes, unless zone bytes keep it at 13.
		/// </summary>
		internal void WriteTime(ref byte[] Value, byte hour, byte minute, byte sec, uint fsec)
		{
			this.EnsureLength(fsec != 0U, false);
			Value[4] = (byte)(hour + 1);
			Value[5] = (byte)(minute + 1);
			Value[6] = (byte)(sec + 1);
			byte[] array = Value;
			// A 7-byte array has no room for a fraction, which happens when fsec is zero and the
			// value was short before.
			if (((array == null) ? 0 : array.Length) - 1 >= 7)
			{
				Value[7] = (byte)(fsec >> 24);
				Value[8] = (byte)(fsec >> 16);
				Value[9] = (byte)(fsec >> 8);
				Value[10] = (byte)fsec;
			}
			this.TrimData(ref Value);
		}

		/// <summary>
		/// Inverse of WriteTime; a null value yields all zeros and a short array yields a fraction
		/// of zero.
		/// </summary>
		internal void ReadTime(ref byte[] Value, ref byte hour, ref byte minute, ref byte sec, ref uint fsec)
		{
			if (this.IsNull)
			{
				hour = 0;
				minute = 0;
				sec = 0;
				fsec = 0U;
				return;
			}
			hour = (byte)(Value[4] - 1);
			minute = (byte)(Value[5] - 1);
			sec = (byte)(Value[6] - 1);
			byte[] array = Value;
			if (((array == null) ? 0 : array.Length) - 1 >= 7)
			{
				// Reassembles the big-endian fraction, so bytes 7, 91, 205, 21 give 123456789.
				fsec = ((uint)Value[7] << 24 | (uint)Value[8] << 16 | (uint)Value[9] << 8 | Value[10]);
				return;
			}
			fsec = 0U;
		}

		/// <summary>
		/// Replaces Data with a zero-filled array of the new length and copies the common prefix,
		/// so growing pads with zeros and shrinking cuts the tail. A negative length gives an empty
		/// array, which still counts as not null.
		/// </summary>
		protected internal virtual void ResizeData(int newLength)
		{
			byte[] oldData = this.Data;
			int size = newLength;
			if (newLength < 0)
			{
				size = 0;
			}
			byte[] newData = new byte[size];
			if (newLength > 0 && oldData != null)
			{
				int count;
				if ((count = oldData.Length) > newLength)
				{
					count = newLength;
				}
				if (count > 0)
				{
					Array.Copy(oldData, newData, count);
				}
			}
			this.Data = newData;
		}

		/// <summary>
		/// Guarantees room for the requested part: 13 bytes for a zone, 11 for a fraction, 7
		/// otherwise. It never shrinks, and a null value is always allocated at exactly that
		/// length.
		/// </summary>
		protected internal void EnsureLength(bool fSeconds, bool TimeZone)
		{
			int length;
			if (TimeZone)
			{
				length = 13;
			}
			else if (fSeconds)
			{
				length = 11;
			}
			else
			{
				length = 7;
			}
			if (!this.IsNull)
			{
				byte[] data = this.Data;
				if (((data == null) ? 0 : data.Length) - 1 + 1 >= length)
				{
					return;
				}
			}
			this.ResizeData(length);
		}

		/// <summary>
		/// Shrinks Data to the shortest of 13, 11 or 7 bytes that still holds non-zero content, so
		/// equal values end up with equal lengths for CompareValues.
		/// </summary>
		protected internal void TrimData(ref byte[] Value)
		{
			if (!this.IsNull)
			{
				int length = 13;
				byte[] first = Value;
				// Zone bytes are biased, so both being zero only happens for an unset zone; Kind
				// 69 keeps the 13 bytes regardless.
				if (((first == null) ? 0 : first.Length) - 1 + 1 < 13 || (Value[11] == 0 && Value[12] == 0 && this.Kind != 69))
				{
					length = 11;
				}
				byte[] second = Value;
				// The fraction is dropped only when the zone bytes were dropped too; a 13-byte
				// value keeps its zero fraction bytes.
				if (((second == null) ? 0 : second.Length) - 1 + 1 < 11 || (length == 11 && Value[7] == 0 && Value[8] == 0 && Value[9] == 0 && Value[10] == 0))
				{
					length = 7;
				}
				byte[] third = Value;
				if (((third == null) ? 0 : third.Length) - 1 + 1 > length)
				{
					this.ResizeData(length);
				}
			}
		}

		/// <summary>
		/// Shifts a date and time by TZHourMinute minutes using TDateTime arithmetic; seconds are
		/// not read or changed. ToLocal adds the offset and false subtracts it, so with false,
		/// 2024-01-01 00:30 and +120 becomes 2023-12-31 22:30.
		/// </summary>
		protected internal void AdjustForTimeZone(ref short year, ref byte month, ref byte day, ref byte hour, ref byte minute, int TZHourMinute, bool ToLocal)
		{
			int shiftedYear = year;
			// Non-positive years are raised by multiples of 4000 so EncodeDate accepts them. 4000
			// years are ten 400-year Gregorian cycles, so leap years and weekdays match; for
			// example -44 becomes 3956. The shift is undone at the end.
			if (shiftedYear <= 0)
			{
				do
				{
					shiftedYear += 4000;
				}
				while (shiftedYear <= 0);
			}
			TDateTime tdateTime = SysUtils.EncodeDate((ushort)shiftedYear, month, day);
			// Dates before the TDateTime zero are negative and their time of day counts away from
			// zero, so the time is subtracted there.
			if (tdateTime >= (TDateTime)0.0)
			{
				tdateTime = tdateTime + SysUtils.EncodeTime(hour, minute, 0, 0);
			}
			else
			{
				tdateTime = tdateTime - SysUtils.EncodeTime(hour, minute, 0, 0);
			}
			TDateTime tdateTime2;
			// For the same reason the sign of the shift flips for negative TDateTime values.
			if ((ToLocal && tdateTime >= (TDateTime)0.0) || (!ToLocal && tdateTime < (TDateTime)0.0))
			{
				tdateTime2 = tdateTime + TZHourMinute / 1440.0;
			}
			else
			{
				tdateTime2 = tdateTime + (-TZHourMinute) / 1440.0;
			}
			ushort newYear = 0;
			ushort newMonth = 0;
			ushort newDay = 0;
			SysUtils.DecodeDate(tdateTime2, ref newYear, ref newMonth, ref newDay);
			ushort newHour = 0;
			ushort newMinute = 0;
			ushort newSecond = 0;
			ushort newMilliseconds = 0;
			SysUtils.DecodeTime(tdateTime2, ref newHour, ref newMinute, ref newSecond, ref newMilliseconds);
			// Only the shift is removed from the decoded year, so crossing a year boundary
			// survives: 3956-12-31 23:00 moved by +2 hours decodes as 3957, which gives -44 + 1 =
			// -43.
			year = (short)(newYear + year - shiftedYear);
			month = (byte)newMonth;
			day = (byte)newDay;
			hour = (byte)newHour;
			minute = (byte)newMinute;
		}

		/// <summary>
		/// Stores the descriptor type and the nine-digit fraction default; only Kind 70 gets the
		/// fixed -7 hour offset.
		/// </summary>
		public OraDateTime(NativeObject Parent, uint DescriptorType) : base(Parent)
		{
			this.Kind = DescriptorType;
			this.FractionalPrecision = 9;
			if (this.Kind == 70U)
			{
				this.TzHourOffset = -7;
				this.TzMinuteOffset = 0;
			}
		}

		/// <summary>
		/// Tests only for a null array; an empty array from ResizeData(0) counts as having data.
		/// </summary>
		public bool HasNoData()
		{
			bool result = this.Data == null;
			return result;
		}

		/// <summary>
		/// Copies src's bytes, fraction precision and Kind; the runtime class types must match, or
		/// ORA-01870 is thrown before anything is changed.
		/// </summary>
		public void Assign(OraDateTime src)
		{
			if (!object.Equals(base.ClassType(), src.ClassType()))
			{
				throw new Exception("ORA-01870 the intervals or datetimes are not mutually comparable");
			}
			if (src.IsNull)
			{
				this.Data = null;
			}
			else
			{
				byte[] own = this.Data;
				byte[] other = src.Data;
				// Data is reallocated only when it is null or of a different length, so an
				// equal-length array is overwritten in place.
				if (this.IsNull || ((own == null) ? 0 : own.Length) != ((other == null) ? 0 : other.Length))
				{
					this.ResizeData((other == null) ? 0 : other.Length);
				}
				byte[] target = this.Data;
				MemUtils.ArrayCopy(src.Data, 0, this.Data, 0, (target == null) ? 0 : target.Length);
				this.FractionalPrecision = src.FractionalPrecision;
				this.Kind = src.Kind;
			}
		}

		/// <summary>
		/// Orders two non-null values of the same Kind by comparing their bytes in order and
		/// returns -1, 0 or 1; a null operand or a Kind mismatch throws ORA-01870.
		/// </summary>
		public int CompareValues([In] OraDateTime date1)
		{
			if (this.Kind != date1.Kind || this.IsNull || date1.IsNull)
			{
				throw new Exception("ORA-01870 the intervals or datetimes are not mutually comparable");
			}
			byte[] other = date1.Data;
			// Bytes past the end of the shorter value are compared as zero, so a missing fraction
			// equals a zero fraction. Because of the biased encoding, byte order is date order,
			// negative years included: -4712 starts with 53, -44 with 100, 2024 with 120.
			int last = ((other == null) ? 0 : other.Length) - 1;
			byte[] own = this.Data;
			if (last < ((own == null) ? 0 : own.Length) - 1)
			{
				last = ((own == null) ? 0 : own.Length) - 1;
			}
			for (int i = 0; i <= last; i++)
			{
				int left;
				if (i <= ((own == null) ? 0 : own.Length) - 1)
				{
					left = this.Data[i];
				}
				else
				{
					left = 0;
				}
				int right;
				if (i <= ((other == null) ? 0 : other.Length) - 1)
				{
					right = date1.Data[i];
				}
				else
				{
					right = 0;
				}
				if (left > right)
				{
					return 1;
				}
				if (left < right)
				{
					return -1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Validates the stored fields and returns a bit set, 0 when all pass. A null value reads
		/// as year, month and day 0, so it returns 8192, 4, 8, 1 and 2 together.
		/// </summary>
		public uint Check()
		{
			short year = 0;
			byte month = 0;
			byte day = 0;
			this.ReadDate(ref this.Data, ref year, ref month, ref day);
			byte hour = 0;
			byte minute = 0;
			byte second = 0;
			uint fraction = 0U;
			this.ReadTime(ref this.Data, ref hour, ref minute, ref second, ref fraction);
			uint flags = 0U;
			sbyte tzhour = 0;
			sbyte tzminute = 0;
			if (this.Kind == 69)
			{
				this.GetTimeZoneHourMinute(ref tzhour, ref tzminute);
				// A Kind 69 zone must have an hour from -12 to 14 and a minute from -59 to 59, and
				// the hour and minute must not have opposite signs; otherwise bit 16384 is set.
				if ((int)tzhour < -12 || tzhour > 14 || (int)tzminute * (int)tzhour < 0 || tzminute > 59 || (int)tzminute < -59)
				{
					flags |= 16384U;
				}
			}
			// Negative years are raised by multiples of 4000 for the month-length lookup; year 0
			// stays 0 here.
			int shiftedYear = year;
			if (shiftedYear < 0)
			{
				do
				{
					shiftedYear += 4000;
				}
				while (shiftedYear < 0);
			}
			// Year out of -4712..9999 sets bit 16, and below the range also sets 32; year 0 sets
			// 8192 on its own.
			if (year < -4712 || year > 9999)
			{
				flags |= 16U;
				if (year < -4712)
				{
					flags |= 32U;
				}
			}
			if (year == 0)
			{
				flags |= 8192U;
			}
			// Month out of 1..12 sets bit 4, plus 8 when the year is below 1.
			if (month < 1 || month > 12)
			{
				flags |= 4U;
				if (year < 1)
				{
					flags |= 8U;
				}
			}
			// A day below 1 or above the OraNet.N_624 bound for the shifted year and month sets
			// bit 1, and below 1 also sets 2.
			if (day < 1 || (uint)day > (uint)OraNet.Units.OraNet.N_624((ushort)shiftedYear, month))
			{
				flags |= 1U;
				if (day < 1)
				{
					flags |= 2U;
				}
			}
			if (hour > 23)
			{
				flags |= 64U;
			}
			if (minute > 59)
			{
				flags |= 256U;
			}
			if (second > 59)
			{
				flags |= 1024U;
			}
			return flags;
		}

		/// <summary>
		/// Reads date_str according to fmt, element by element, into sentinel-initialized parts,
		/// fills the gaps from the current date, validates cross-field conflicts, converts to the
		/// stored zone and writes Data. Any mismatch throws an Exception carrying an ORA message.
		/// </summary>
		public void Parse(string date_str, string fmt)
		{
			// Both strings are upper-cased and their true lengths saved before 24 spaces are
			// appended. Lookahead such as fmt[i - 1] after i++, MidStr and date_str[StrInd - 1]
			// can then run past the real end and read spaces instead of throwing.
			UniDateString source = default(UniDateString);
			source.date_str = date_str;
			source.date_str = MemUtils.AnsiUpperCase(source.date_str);
			string text = source.date_str;
			source.Length_date_str = ((text != null) ? text.Length : 0);
			source.date_str += "                        ";
			fmt = MemUtils.AnsiUpperCase(fmt);
			int fmtLength = (fmt != null) ? fmt.Length : 0;
			fmt += "                        ";
			// The current date supplies the default year and month and the pivot for two-digit
			// years; the local offset is the zone used when the format has no TZ elements.
			TDateTime now = TDateTime.Now();
			ushort currentYear = 0;
			ushort currentMonth = 0;
			ushort currentDay = 0;
			SysUtils.DecodeDate(now, ref currentYear, ref currentMonth, ref currentDay);
			sbyte tzHour = 0;
			sbyte tzMinute = 0;
			this.GetLocalTimeZoneOffset(ref tzHour, ref tzMinute);
			// Sentinels mark parts the format never set: 32767 for the year, 255 for byte fields,
			// uint.MaxValue for the fraction and int.MaxValue for day of year and weekday. They
			// are replaced by defaults after the loop.
			short year = 32767;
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
			// hourFormat is 0 unset, 12 after a meridian or HH/HH12, and 24 after HH24, which lets
			// HH24 and AM/PM reject each other. yearMode -9999 is unset, 0 after BC/AD and -4713
			// after SYYYY, which makes those two exclusive.
			byte hourFormat = 0;
			int yearMode = -9999;
			// fractionAllowed is cleared by an X element that finds no decimal separator, which
			// turns FF into a no-op; sign holds a pending '-' seen in separators for SYYYY and
			// TZH/TZR.
			bool fractionAllowed = true;
			int sign = 0;
			string token;
			// Both indices are 1-based, so the current characters are fmt[i - 1] and
			// date_str[StrInd - 1].
			source.StrInd = 1;
			int i = 1;
			while (i <= fmtLength)
			{
				switch (fmt[i - 1])
				{
					case 'A':
						i++;
						if (fmt[i - 1] == 'D')
						{
							i++;
							if (yearMode == -4713)
							{
								throw new Exception("ORA-01819 signed year precludes use of BC/AD");
							}
							yearMode = 0;
							// ReadToken is given the format character after the element as its
							// delimiter, so if that character is a separator the token stops at
							// it. Either era is accepted under AD, and likewise under BC.
							era = ReadToken(ref source, 2, Convert.ToString(fmt[i - 1]), "ORA-01856 BC/B.C. or AD/A.D. required", int.MaxValue, false);
							if (CompareStr(era, "BC") != 0 && CompareStr(era, "AD") != 0)
							{
								throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
							}
						}
						else if (CompareStr(MidStr(fmt, i, 3), ".D.") == 0)
						{
							i += 3;
							if (yearMode == -4713)
							{
								throw new Exception("ORA-01819 signed year precludes use of BC/AD");
							}
							yearMode = 0;
							era = ReadToken(ref source, 4, Convert.ToString(fmt[i - 1]), "ORA-01856 BC/B.C. or AD/A.D. required", int.MaxValue, false);
							if (CompareStr(era, "B.C.") != 0 && CompareStr(era, "A.D.") != 0)
							{
								throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
							}
						}
						else if (fmt[i - 1] == 'M')
						{
							i++;
							if (hourFormat == 24)
							{
								throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
							}
							hourFormat = 12;
							meridian = ReadToken(ref source, 2, Convert.ToString(fmt[i - 1]), "ORA-01855 AM/A.M. or PM/P.M. required", int.MaxValue, false);
							if (CompareStr(meridian, "AM") != 0 && CompareStr(meridian, "PM") != 0)
							{
								throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
							}
						}
						else if (CompareStr(MidStr(fmt, i, 3), ".M.") == 0)
						{
							i += 3;
							if (hourFormat == 24)
							{
								throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
							}
							hourFormat = 12;
							meridian = ReadToken(ref source, 4, Convert.ToString(fmt[i - 1]), "ORA-01855 AM/A.M. or PM/P.M. required", int.MaxValue, false);
							if (CompareStr(meridian, "A.M.") != 0 && CompareStr(meridian, "P.M.") != 0)
							{
								throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'B':
						i++;
						if (fmt[i - 1] == 'C')
						{
							i++;
							if (yearMode == -4713)
							{
								throw new Exception("ORA-01819 signed year precludes use of BC/AD");
							}
							yearMode = 0;
							era = ReadToken(ref source, 2, Convert.ToString(fmt[i - 1]), "ORA-01856 BC/B.C. or AD/A.D. required", int.MaxValue, false);
							if (CompareStr(era, "BC") != 0 && CompareStr(era, "AD") != 0)
							{
								throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
							}
						}
						else if (CompareStr(MidStr(fmt, i, 3), ".C.") == 0)
						{
							i += 3;
							if (yearMode == -4713)
							{
								throw new Exception("ORA-01819 signed year precludes use of BC/AD");
							}
							yearMode = 0;
							era = ReadToken(ref source, 4, Convert.ToString(fmt[i - 1]), "ORA-01856 BC/B.C. or AD/A.D. required", int.MaxValue, false);
							if (CompareStr(era, "B.C.") != 0 && CompareStr(era, "A.D.") != 0)
							{
								throw new Exception("ORA-01856 BC/B.C. or AD/A.D. required");
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'C':
						i++;
						// CC is accepted but consumes no input and does not affect the year.
						if (fmt[i - 1] == 'C')
						{
							i++;
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'D':
						i++;
						// DDD is tested before DD and D so the longer element wins; day of year is
						// checked against the real year length after the loop.
						if (CompareStr(MidStr(fmt, i, 2), "DD") == 0)
						{
							i += 2;
							dayOfYear = OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 3, 1, 366, "ORA-01848 day of year must be between 1 and 365 (366 for leap year)");
						}
						else if (fmt[i - 1] == 'D')
						{
							i++;
							day = (byte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, 1, 31, "ORA-01847 day of month must be between 1 and last day of month");
						}
						else if (fmt[i - 1] == 'Y')
						{
							i++;
							// DY reads exactly three characters and matches them against the
							// upper-cased short day names; dayOfWeek becomes the 1-based index
							// into that array.
							token = ReadToken(ref source, 3, Convert.ToString(fmt[i - 1]), "ORA-01846 not a valid day of the week", int.MaxValue, false);
							dayOfWeek = -1;
							for (int k = 1; k <= 7; k++)
							{
								if (CompareStr(MemUtils.AnsiUpperCase(SysUtils.ShortDayNames[k - 1]), token) == 0)
								{
									dayOfWeek = k;
									break;
								}
							}
							if (dayOfWeek < 0)
							{
								throw new Exception("ORA-01846 not a valid day of the week");
							}
						}
						else if (CompareStr(MidStr(fmt, i, 2), "AY") == 0)
						{
							i += 2;
							// DAY reads one to nine characters, stopping at a following separator,
							// and matches the long day names the same way.
							token = ReadToken(ref source, 9, Convert.ToString(fmt[i - 1]), "ORA-01846 not a valid day of the week", 1, false);
							dayOfWeek = -1;
							for (int k = 1; k <= 7; k++)
							{
								if (CompareStr(MemUtils.AnsiUpperCase(SysUtils.LongDayNames[k - 1]), token) == 0)
								{
									dayOfWeek = k;
									break;
								}
							}
							if (dayOfWeek < 0)
							{
								throw new Exception("ORA-01846 not a valid day of the week");
							}
						}
						else
						{
							// A lone D reads a single digit from 1 to 7.
							dayOfWeek = OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 1, 1, 7, "ORA-01846 not a valid day of the week");
						}
						break;
					case 'F':
						i++;
						// FM and FX are accepted and change nothing while parsing.
						if (fmt[i - 1] == 'M')
						{
							i++;
						}
						else if (fmt[i - 1] == 'X')
						{
							i++;
						}
						else if (fmt[i - 1] == 'F')
						{
							i++;
							if (fractionAllowed)
							{
								// FF reads up to nine digits, or the count given by a digit 1–9
								// after FF, and the value's digit count is then checked against
								// that limit. The token is cut to FractionalPrecision digits and
								// scaled to nine: "123" with precision 9 gives 123 * 10^6 =
								// 123000000.
								int digits = 9;
								if (fmt[i - 1] >= '1' && fmt[i - 1] <= '9')
								{
									digits = SysUtils.StrToInt(Convert.ToString(fmt[i - 1]));
									i++;
								}
								token = ReadToken(ref source, digits, Convert.ToString(fmt[i - 1]), "ORA-01858 a non-numeric character was found where a numeric was expected", 0, true);
								fraction = (uint)SysUtils.StrToIntDef(token, 0);
								string digitsText = Convert.ToString((long)((ulong)fraction));
								if (((digitsText != null) ? digitsText.Length : 0) > digits)
								{
									throw new Exception("ORA-01880 the fractional seconds must be between 0 and 999999999");
								}
								fraction = (uint)SysUtils.StrToIntDef(MidStr(token, 1, this.FractionalPrecision), 0);
								for (int k = 1; k <= 9 - Math.Min((token != null) ? token.Length : 0, (int)this.FractionalPrecision); k++)
								{
									fraction *= 10U;
								}
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'H':
						i++;
						if (fmt[i - 1] == 'H')
						{
							i++;
							// HH24 takes 0..23. HH12 and a bare HH take 0..12, where 12 is turned
							// into 0 before PM is applied after the loop.
							if (CompareStr(MidStr(fmt, i, 2), "24") == 0)
							{
								i += 2;
								if (hourFormat == 12)
								{
									throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
								}
								hourFormat = 24;
								hour = (byte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, 0, 23, "ORA-01849 hour must be between 1 and 12");
							}
							else if (CompareStr(MidStr(fmt, i, 2), "12") == 0)
							{
								i += 2;
								hourFormat = 12;
								hour = (byte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, 0, 12, "ORA-01850 hour must be between 0 and 23");
							}
							else
							{
								hour = (byte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, 0, 12, "ORA-01850 hour must be between 0 and 23");
								hourFormat = 12;
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'M':
						i++;
						if (fmt[i - 1] == 'I')
						{
							i++;
							minute = (byte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, 0, 59, "ORA-01851 minutes must be between 0 and 59");
						}
						else if (fmt[i - 1] == 'M')
						{
							i++;
							month = (byte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, 1, 12, "ORA-01843 not a valid month");
						}
						else if (CompareStr(MidStr(fmt, i, 4), "ONTH") == 0)
						{
							i += 4;
							token = MemUtils.AnsiUpperCase(ReadToken(ref source, 9, Convert.ToString(fmt[i - 1]), "ORA-01843 not a valid month", 1, false));
							month = byte.MaxValue;
							for (int k = 1; k <= 12; k++)
							{
								if (CompareStr(MemUtils.AnsiUpperCase(SysUtils.LongMonthNames[k - 1]), token) == 0)
								{
									month = (byte)k;
									break;
								}
							}
							if (month == 255)
							{
								throw new Exception("ORA-01843 not a valid month");
							}
						}
						else if (CompareStr(MidStr(fmt, i, 2), "ON") == 0)
						{
							i += 2;
							token = MemUtils.AnsiUpperCase(ReadToken(ref source, 3, Convert.ToString(fmt[i - 1]), "ORA-01843 not a valid month", int.MaxValue, false));
							month = byte.MaxValue;
							for (int k = 1; k <= 12; k++)
							{
								if (CompareStr(MemUtils.AnsiUpperCase(SysUtils.ShortMonthNames[k - 1]), token) == 0)
								{
									month = (byte)k;
									break;
								}
							}
							if (month == 255)
							{
								throw new Exception("ORA-01843 not a valid month");
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'P':
						i++;
						if (fmt[i - 1] == 'P')
						{
							i++;
							if (hourFormat == 24)
							{
								throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
							}
							hourFormat = 12;
							meridian = ReadToken(ref source, 2, Convert.ToString(fmt[i - 1]), "ORA-01855 AM/A.M. or PM/P.M. required", int.MaxValue, false);
							if (CompareStr(meridian, "AM") != 0 && CompareStr(meridian, "PM") != 0)
							{
								throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
							}
						}
						else if (CompareStr(MidStr(fmt, i, 3), ".P.") == 0)
						{
							i += 3;
							if (hourFormat == 24)
							{
								throw new Exception("ORA-01818 'HH24' precludes use of meridian indicator");
							}
							hourFormat = 12;
							meridian = ReadToken(ref source, 4, Convert.ToString(fmt[i - 1]), "ORA-01855 AM/A.M. or PM/P.M. required", int.MaxValue, false);
							if (CompareStr(meridian, "A.M.") != 0 && CompareStr(meridian, "P.M.") != 0)
							{
								throw new Exception("ORA-01855 AM/A.M. or PM/P.M. required");
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'R':
						i++;
						if (fmt[i - 1] == 'M')
						{
							i++;
							// RM reads one to four characters and maps them to a month through the
							// Roman table.
							token = ReadToken(ref source, 4, Convert.ToString(fmt[i - 1]), "ORA-01843 not a valid month", 1, false);
							month = (byte)ParseRomanMonth(token, "ORA-01843 not a valid month");
						}
						else if (CompareStr(MidStr(fmt, i, 3), "RRR") == 0)
						{
							i += 3;
							year = (short)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
							if (year < 100)
							{
								if (year < 50 && currentYear % 100 >= 50)
								{
									year = (short)((currentYear / 100 + 1) * 100 + year);
								}
								else if (year >= 50 && currentYear % 100 < 50)
								{
									year = (short)((currentYear / 100 - 1) * 100 + year);
								}
								else
								{
									year = (short)(currentYear / 100 * 100 + year);
								}
							}
						}
						else if (fmt[i - 1] == 'R')
						{
							i++;
							year = (short)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
							if (year < 100)
							{
								if (year < 50 && currentYear % 100 >= 50)
								{
									year = (short)((currentYear / 100 + 1) * 100 + year);
								}
								else if (year >= 50 && currentYear % 100 < 50)
								{
									year = (short)((currentYear / 100 - 1) * 100 + year);
								}
								else
								{
									year = (short)(currentYear / 100 * 100 + year);
								}
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'S':
						i++;
						// SYYYY negates the year when the separator just before it ended with '-',
						// so "-0044" under "-SYYYY" gives -44. It is exclusive with BC/AD, and
						// anything below -4713 is rejected.
						if (CompareStr(MidStr(fmt, i, 4), "YYYY") == 0)
						{
							i += 4;
							year = (short)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
							if (yearMode == 0)
							{
								throw new Exception("ORA-01819 signed year precludes use of BC/AD");
							}
							yearMode = -4713;
							if (sign < 0)
							{
								year = (short)(-year);
							}
							if (year < -4713)
							{
								throw new Exception("ORA-01841 (full) year must be between -4713 and +9999, and not be 0");
							}
						}
						else if (fmt[i - 1] == 'S')
						{
							i++;
							second = (byte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, 0, 59, "ORA-01852 seconds must be between 0 and 59");
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'T':
						i++;
						// The TZ elements apply only to Kind 69. TZH starts from a pending '-' in
						// sign, lets an explicit sign override it, applies the sign to the hour
						// and resets sign for the next element.
						if (CompareStr(MidStr(fmt, i, 2), "ZH") == 0)
						{
							i += 2;
							if (this.Kind != 69)
							{
								throw new Exception("ORA-01821 date format not recognized");
							}
							if (sign == 0)
							{
								sign = 1;
							}
							if (source.date_str[source.StrInd - 1] == '-')
							{
								sign = -1;
								source.StrInd++;
							}
							else if (source.date_str[source.StrInd - 1] == '+')
							{
								sign = 1;
								source.StrInd++;
							}
							tzHour = (sbyte)(sign * OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, -12, 13, "ORA-01874 time zone hour must be between -12 and 13"));
							if (tzHour < -12)
							{
								throw new Exception("ORA-01874 time zone hour must be between -12 and 13");
							}
							sign = 0;
						}
						else if (CompareStr(MidStr(fmt, i, 2), "ZM") == 0)
						{
							i += 2;
							if (this.Kind != 69)
							{
								throw new Exception("ORA-01821 date format not recognized");
							}
							// TZM skips any sign character and reads the magnitude; it gets the
							// hour's sign after the loop.
							if (source.date_str[source.StrInd - 1] == '-' || source.date_str[source.StrInd - 1] == '+')
							{
								source.StrInd++;
							}
							tzMinute = (sbyte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, -59, 59, "ORA-01875 time zone minute must be between -59 and 59");
						}
						else if (CompareStr(MidStr(fmt, i, 2), "ZR") == 0)
						{
							i += 2;
							if (this.Kind != 69)
							{
								throw new Exception("ORA-01821 date format not recognized");
							}
							if (sign == 0)
							{
								sign = 1;
							}
							if (source.date_str[source.StrInd - 1] == '-')
							{
								source.StrInd++;
								sign = -1;
							}
							else if (source.date_str[source.StrInd - 1] == '+')
							{
								source.StrInd++;
								sign = 1;
							}
							tzHour = (sbyte)(sign * OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, -12, 13, "ORA-01874 time zone hour must be between -12 and 13"));
							if (tzHour < -12)
							{
								throw new Exception("ORA-01874 time zone hour must be between -12 and 13");
							}
							sign = 0;
							// TZR needs a colon between hour and minute, read as a one-character
							// token.
							token = ReadToken(ref source, 1, "", "ORA-01821 date format not recognized", int.MaxValue, false);
							if (CompareStr(token, ":") != 0)
							{
								throw new Exception("ORA-01821 date format not recognized");
							}
							if (source.date_str[source.StrInd - 1] == '-' || source.date_str[source.StrInd - 1] == '+')
							{
								source.StrInd++;
							}
							tzMinute = (sbyte)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 2, -59, 59, "ORA-01875 time zone minute must be between -59 and 59");
						}
						else if (CompareStr(MidStr(fmt, i, 2), "ZD") == 0)
						{
							i += 2;
							if (this.Kind != 69)
							{
								throw new Exception("ORA-01821 date format not recognized");
							}
						}
						break;
					case 'X':
						i++;
						// X skips separators that are not the decimal separator. If it then stands
						// on the decimal separator it consumes it and enables FF; otherwise FF
						// reads nothing. The decimal separator is tested first, so '.' counts as
						// decimal even though it is also in the separator set.
						while (source.StrInd <= source.Length_date_str)
						{
							string current = Convert.ToString(source.date_str[source.StrInd - 1]);
							if (CompareStr(current, Convert.ToString(SysUtils.DecimalSeparator)) == 0 || Elrevia.Delphi.Units.System.Pos(current, " -+/,.;:'") <= 0)
							{
								break;
							}
							source.StrInd++;
						}
						fractionAllowed = CompareStr(Convert.ToString(source.date_str[source.StrInd - 1]), Convert.ToString(SysUtils.DecimalSeparator)) == 0;
						if (fractionAllowed)
						{
							source.StrInd++;
						}
						while (source.StrInd <= source.Length_date_str && Elrevia.Delphi.Units.System.Pos(Convert.ToString(source.date_str[source.StrInd - 1]), " -+/,.;:'") > 0)
						{
							source.StrInd++;
						}
						break;
					case 'Y':
						i++;
						// YYYY reads four digits as they are. YYY adds three digits to the current
						// millennium (2024 with "123" gives 2123). YY adds the current century
						// below 100 (24 gives 2024). Y adds one digit to the current decade (7 in
						// 2024 gives 2027).
						if (CompareStr(MidStr(fmt, i, 3), "YYY") == 0)
						{
							i += 3;
							year = (short)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
						}
						else if (CompareStr(MidStr(fmt, i, 2), "YY") == 0)
						{
							i += 2;
							year = (short)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 3, 0, 9999, "ORA-01821 date format not recognized");
							year = (short)(currentYear / 1000 * 1000 + year);
						}
						else if (fmt[i - 1] == 'Y')
						{
							i++;
							year = (short)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 4, 0, 9999, "ORA-01821 date format not recognized");
							if (year < 100)
							{
								year = (short)(currentYear / 100 * 100 + year);
							}
						}
						else
						{
							year = (short)OraNetUni.Units.OraNetUni.N_630(source.date_str, source.Length_date_str, ref source.StrInd, 1, 0, 10, "ORA-01821 date format not recognized");
							year = (short)(currentYear / 10 * 10 + year);
						}
						break;
					case '"':
						i++;
						// Quoted text must match the input character by character, ignoring case;
						// matching stops at the closing quote or at the end of either string, and
						// the last i++ steps past the quote.
						while (i <= fmtLength && fmt[i - 1] != '"' && source.StrInd <= source.Length_date_str)
						{
							if (CompareStr(MemUtils.AnsiUpperCase(Convert.ToString(source.date_str[source.StrInd - 1])), MemUtils.AnsiUpperCase(Convert.ToString(fmt[i - 1]))) != 0)
							{
								throw new Exception("ORA-01861 literal does not match format string");
							}
							i++;
							source.StrInd++;
						}
						i++;
						break;
					default:
						// A separator in the format consumes a run of separators in the input;
						// sign remembers whether the last one consumed was '-'.
						if (Elrevia.Delphi.Units.System.Pos(Convert.ToString(fmt[i - 1]), " -+/,.;:'") > 0)
						{
							i++;
							while (source.StrInd <= source.Length_date_str && Elrevia.Delphi.Units.System.Pos(Convert.ToString(source.date_str[source.StrInd - 1]), " -+/,.;:'") > 0)
							{
								if (source.date_str[source.StrInd - 1] == '-')
								{
									sign = -1;
								}
								else
								{
									sign = 0;
								}
								source.StrInd++;
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
				}
			}
			// A missing year becomes the current year; otherwise a BC era negates it, so "44 BC"
			// gives -44.
			if (year == 32767)
			{
				year = (short)currentYear;
			}
			else if (CompareStr(era, "BC") == 0 || CompareStr(era, "B.C.") == 0)
			{
				year = (short)(-year);
			}
			int shiftedYear = year;
			if (shiftedYear < 0)
			{
				do
				{
					shiftedYear += 4000;
				}
				while (shiftedYear < 0);
			}
			TDateTime date;
			// A DDD value is checked against the OraNet.N_625 bound for the year and turned into a
			// month and day that must agree with any explicit month and day. Example: day 60 in
			// 2024 is 1 January + 59 days = 29 February.
			if (dayOfYear != int.MaxValue)
			{
				if (dayOfYear > OraNet.Units.OraNet.N_625((ushort)shiftedYear))
				{
					throw new Exception("ORA-01848 day of year must be between 1 and 365 (366 for leap year)");
				}
				date = SysUtils.EncodeDate((ushort)shiftedYear, 1, 1) + (dayOfYear - 1);
				ushort julianYear = 0;
				ushort julianMonth = 0;
				ushort julianDay = 0;
				SysUtils.DecodeDate(date, ref julianYear, ref julianMonth, ref julianDay);
				if (month != 255 && month != julianMonth)
				{
					throw new Exception("ORA-01833 month conflicts with Julian date");
				}
				if (day != 255 && day != julianDay)
				{
					throw new Exception("ORA-01834 day of month conflicts with Julian date");
				}
				month = (byte)julianMonth;
				day = (byte)julianDay;
			}
			// An unset month takes the current month and an unset day becomes 1; then the day is
			// checked against the OraNet.N_624 bound for that month.
			if (month == 255)
			{
				month = (byte)currentMonth;
			}
			if (day == 255)
			{
				day = 1;
			}
			if ((uint)day > (uint)OraNet.Units.OraNet.N_624((ushort)shiftedYear, month))
			{
				throw new Exception("ORA-01839 date not valid for month specified");
			}
			date = SysUtils.EncodeDate((ushort)shiftedYear, (ushort)month, (ushort)day);
			// dayOfWeek uses the same 1-based numbering as the day-name arrays and
			// TDateTime.DayOfWeek, so a DY, DAY or D value must match the calendar.
			if (dayOfWeek != int.MaxValue && (ushort)date.DayOfWeek() != dayOfWeek)
			{
				throw new Exception("ORA-01835 day of week conflicts with Julian date");
			}
			if (hour == 255)
			{
				hour = 0;
			}
			if (minute == 255)
			{
				minute = 0;
			}
			if (second == 255)
			{
				second = 0;
			}
			if (fraction == uint.MaxValue)
			{
				fraction = 0U;
			}
			// Converts a 12-hour reading to 0..23: 12 AM gives 0, 12 PM gives 0 + 12 = 12, and 7
			// PM gives 19.
			if (hourFormat == 12)
			{
				if (hour == 12)
				{
					hour = 0;
				}
				if (CompareStr(meridian, "PM") == 0 || CompareStr(meridian, "P.M.") == 0)
				{
					hour += 12;
					if (hour == 24)
					{
						hour = 0;
					}
				}
			}
			// The minute takes the sign of the hour, so -05:30 is held as -5 and -30, the form
			// GetTimeZoneHourMinute returns.
			if (tzHour < 0)
			{
				tzMinute = (sbyte)(-tzMinute);
			}
			// Every Kind except 68 stores the parsed time with the zone offset subtracted. Kind 69
			// at 10:00 +02:00 is stored as 08:00. Kind 70 also removes the fixed offset: a local
			// +03:00 gives 180 - (-420) = 600 minutes.
			if (this.Kind != 68)
			{
				int offset = (int)tzHour * 60 + (int)tzMinute;
				if (this.Kind == 70)
				{
					offset -= this.TzHourOffset * 60 + this.TzMinuteOffset;
				}
				this.AdjustForTimeZone(ref year, ref month, ref day, ref hour, ref minute, offset, false);
			}
			// The order grows Data step by step: WriteDate ensures 7 bytes, WriteTime adds the
			// fraction when nonzero, and SetTimeZone adds zone bytes only for Kind 69.
			this.WriteDate(ref this.Data, year, month, day);
			this.WriteTime(ref this.Data, hour, minute, second, fraction);
			this.SetTimeZone(tzHour, tzMinute);
		}

		/// <summary>
		/// Renders the value by walking fmt. Elements are matched in an upper-cased copy, while the
		/// original fmt decides letter case. fsprec is the default FF digit count, and unknown
		/// elements throw ORA-01821.
		/// </summary>
		public string ToString(string fmt, byte fsprec)
		{
			UniFormatFlag flag = default(UniFormatFlag);
			int fmtLength = (fmt != null) ? fmt.Length : 0;
			fmt += "                        ";
			short year = 0;
			byte month = 0;
			byte day = 0;
			byte hour = 0;
			byte minute = 0;
			byte second = 0;
			uint fraction = 0U;
			sbyte tzHour = 0;
			sbyte tzMinute = 0;
			string upper = MemUtils.AnsiUpperCase(fmt);
			this.ReadDate(ref this.Data, ref year, ref month, ref day);
			this.ReadTime(ref this.Data, ref hour, ref minute, ref second, ref fraction);
			// The stored time is shifted back into the value's zone, the reverse of Parse; Kind 69
			// stored at 08:00 with +02:00 renders 10:00.
			this.GetTimeZoneOffset(ref tzHour, ref tzMinute);
			if (this.Kind != 68)
			{
				int offset = tzHour * 60 + tzMinute;
				if (this.Kind == 70)
				{
					offset -= this.TzHourOffset * 60 + this.TzMinuteOffset;
				}
				this.AdjustForTimeZone(ref year, ref month, ref day, ref hour, ref minute, offset, true);
			}
			// The same 4000-year shift as AdjustForTimeZone keeps EncodeDate valid; dateTime feeds
			// the day-of-year, week, weekday, seconds and Julian elements, with the fraction cut
			// to milliseconds.
			int shiftedYear = year;
			if (shiftedYear < 0)
			{
				do
				{
					shiftedYear += 4000;
				}
				while (shiftedYear < 0);
			}
			TDateTime dateTime = SysUtils.EncodeDate((ushort)shiftedYear, month, day);
			if (dateTime >= (TDateTime)0.0)
			{
				dateTime = dateTime + SysUtils.EncodeTime(hour, minute, second, (ushort)(fraction / 1000000U));
			}
			else
			{
				dateTime = dateTime - SysUtils.EncodeTime(hour, minute, second, (ushort)(fraction / 1000000U));
			}
			// FM flips on each occurrence, so a second FM turns zero padding and name padding back
			// on.
			flag.TogleFM = false;
			int i = 1;
			string result = "";
			while (i <= fmtLength)
			{
				switch (upper[i - 1])
				{
					case 'A':
						i++;
						if (upper[i - 1] == 'D')
						{
							i++;
							if (year < 0)
							{
								// The case of the element's first letter in fmt decides the output
								// case: "ad" gives "ad" or "bc", while "Ad" and "AD" give upper
								// case.
								result += ApplyLowerCase("BC", fmt[i - 2 - 1] == 'a');
							}
							else
							{
								result += ApplyLowerCase("AD", fmt[i - 2 - 1] == 'a');
							}
						}
						else if (CompareStr(MidStr(upper, i, 3), ".D.") == 0)
						{
							i += 3;
							if (year < 0)
							{
								result += ApplyLowerCase("B.C.", fmt[i - 4 - 1] == 'a');
							}
							else
							{
								result += ApplyLowerCase("A.D.", fmt[i - 4 - 1] == 'a');
							}
						}
						else if (upper[i - 1] == 'M')
						{
							i++;
							if (hour < 12)
							{
								result += ApplyLowerCase("AM", fmt[i - 2 - 1] == 'a');
							}
							else
							{
								result += ApplyLowerCase("PM", fmt[i - 2 - 1] == 'a');
							}
						}
						else if (CompareStr(MidStr(upper, i, 3), ".M.") == 0)
						{
							i += 3;
							if (hour < 12)
							{
								result += ApplyLowerCase("A.M.", fmt[i - 4 - 1] == 'a');
							}
							else
							{
								result += ApplyLowerCase("P.M.", fmt[i - 4 - 1] == 'a');
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'B':
						i++;
						if (upper[i - 1] == 'C')
						{
							i++;
							if (year < 0)
							{
								result += ApplyLowerCase("BC", fmt[i - 2 - 1] == 'b');
							}
							else
							{
								result += ApplyLowerCase("AD", fmt[i - 2 - 1] == 'b');
							}
						}
						else if (CompareStr(MidStr(upper, i, 3), ".C.") == 0)
						{
							i += 3;
							if (year < 0)
							{
								result += ApplyLowerCase("B.C.", fmt[i - 4 - 1] == 'b');
							}
							else
							{
								result += ApplyLowerCase("A.D.", fmt[i - 4 - 1] == 'b');
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'C':
						i++;
						if (upper[i - 1] == 'C')
						{
							i++;
							// The century is (|year| - 1) / 100 + 1, so 2000 gives 20 and 2001
							// gives 21.
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), (Math.Abs((int)year) - 1) / 100 + 1);
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'D':
						i++;
						if (CompareStr(MidStr(upper, i, 2), "DD") == 0)
						{
							i += 2;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "000"), (uint)OraNet.Units.OraNet.N_627(dateTime));
						}
						else if (upper[i - 1] == 'D')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), day);
						}
						else if (upper[i - 1] == 'Y')
						{
							i++;
							// ApplyCase reads the case of the element's first two letters: "DY"
							// gives "MON", "Dy" gives "Mon" and "dy" gives "mon".
							result += ApplyCase(fmt[i - 2 - 1] == 'd', fmt[i - 1 - 1] == 'y', SysUtils.ShortDayNames[(ushort)dateTime.DayOfWeek() - 1]);
						}
						else if (CompareStr(MidStr(upper, i, 2), "AY") == 0)
						{
							i += 2;
							// DAY is padded to nine characters, left-justified, unless FM is on.
							result = result + SysUtils.Format(GetNameFormat(ref flag), new object[]
							{
								ApplyCase(fmt[i - 3 - 1] == 'd', fmt[i - 2 - 1] == 'a', SysUtils.LongDayNames[(ushort)dateTime.DayOfWeek() - 1])
							});
						}
						else
						{
							int weekDay = (ushort)dateTime.DayOfWeek();
							result += Convert.ToString(weekDay);
						}
						break;
					case 'F':
						i++;
						if (upper[i - 1] == 'M')
						{
							i++;
							flag.TogleFM = !flag.TogleFM;
						}
						else if (upper[i - 1] == 'X')
						{
							i++;
						}
						else if (upper[i - 1] == 'F')
						{
							i++;
							// FF keeps the leading digits of the nine-digit zero-padded fraction:
							// 123000000 with FF3 gives "123".
							int digits = fsprec;
							if (fmt[i - 1] >= '1' && fmt[i - 1] <= '9')
							{
								digits = SysUtils.StrToInt(Convert.ToString(fmt[i - 1]));
								i++;
							}
							result += MidStr(SysUtils.FormatFloat("000000000", fraction), 1, digits);
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'H':
						i++;
						if (upper[i - 1] == 'H')
						{
							i++;
							if (CompareStr(MidStr(upper, i, 2), "24") == 0)
							{
								i += 2;
								result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), hour);
							}
							else if (CompareStr(MidStr(upper, i, 2), "12") == 0)
							{
								i += 2;
								// (hour + 11) % 12 + 1 maps 0 to 12, 12 to 12 and 13 to 1.
								result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), (uint)(hour + 11) % 12U + 1U);
							}
							else
							{
								result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), (uint)(hour + 11) % 12U + 1U);
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'I':
						i++;
						if (CompareStr(MidStr(upper, i, 3), "YYY") == 0)
						{
							i += 3;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "0000"), Math.Abs((int)year));
						}
						else if (CompareStr(MidStr(upper, i, 2), "YY") == 0)
						{
							i += 2;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "000"), Math.Abs((int)year) % 1000);
						}
						else if (upper[i - 1] == 'Y')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), Math.Abs((int)year) % 100);
						}
						else if (upper[i - 1] == 'W')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), (uint)OraNet.Units.OraNet.N_628(dateTime));
						}
						else
						{
							result += SysUtils.FormatFloat("0", Math.Abs((int)year) % 10);
						}
						break;
					case 'J':
						i++;
						// 2415019 is added to the TDateTime day, and 146097 days are removed for
						// each 400 years of the 4000-year shift. Example: 1 January 2000 is day
						// 36526, so the result is 36526 + 2415019 = 2451545.
						int julian = (int)(TDateTime.op_Trunc(dateTime) + 2415019L - (shiftedYear - year) / 400 * 146097);
						if (dateTime < (TDateTime)0.0)
						{
							julian--;
						}
						result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "0000000"), julian);
						break;
					case 'M':
						i++;
						if (upper[i - 1] == 'I')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), minute);
						}
						else if (upper[i - 1] == 'M')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), month);
						}
						else if (CompareStr(MidStr(upper, i, 4), "ONTH") == 0)
						{
							i += 4;
							// MONTH follows the case of its first two letters and, like DAY, is
							// padded to nine characters unless FM is on.
							result = result + SysUtils.Format(GetNameFormat(ref flag), new object[]
							{
								ApplyCase(fmt[i - 5 - 1] == 'm', fmt[i - 4 - 1] == 'o', SysUtils.LongMonthNames[month - 1])
							});
						}
						else if (CompareStr(MidStr(upper, i, 2), "ON") == 0)
						{
							i += 2;
							result += ApplyCase(fmt[i - 3 - 1] == 'm', fmt[i - 2 - 1] == 'o', SysUtils.ShortMonthNames[month - 1]);
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'P':
						i++;
						if (upper[i - 1] == 'M')
						{
							i++;
							if (hour < 12)
							{
								result += ApplyLowerCase("AM", fmt[i - 2 - 1] == 'p');
							}
							else
							{
								result += ApplyLowerCase("PM", fmt[i - 2 - 1] == 'p');
							}
						}
						else if (CompareStr(MidStr(upper, i, 3), ".M.") == 0)
						{
							i += 3;
							if (hour < 12)
							{
								result += ApplyLowerCase("A.M.", fmt[i - 4 - 1] == 'p');
							}
							else
							{
								result += ApplyLowerCase("P.M.", fmt[i - 4 - 1] == 'p');
							}
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'Q':
						i++;
						// Months 1–3 give 1, and month 7 gives (7 - 1) / 3 + 1 = 3.
						int quarter = (month - 1) / 3 + 1;
						result += Convert.ToString(quarter);
						break;
					case 'R':
						i++;
						if (upper[i - 1] == 'M')
						{
							i++;
							result += ApplyCase(fmt[i - 2 - 1] == 'r', fmt[i - 1 - 1] == 'm', GetRomanMonth(month));
						}
						else if (CompareStr(MidStr(upper, i, 3), "RRR") == 0)
						{
							i += 3;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "0000"), Math.Abs((int)year));
						}
						else if (upper[i - 1] == 'R')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), Math.Abs((int)year) % 100);
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'S':
						i++;
						if (CompareStr(MidStr(upper, i, 4), "YYYY") == 0)
						{
							i += 4;
							// SYYYY writes '-' for negative years and a space otherwise, so signed
							// and unsigned years line up.
							if (year < 0)
							{
								result += "-";
							}
							else
							{
								result += " ";
							}
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "0000"), Math.Abs((int)year));
						}
						else if (CompareStr(MidStr(upper, i, 4), "SSSS") == 0)
						{
							i += 4;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00000"), OraNet.Units.OraNet.N_629(dateTime));
						}
						else if (upper[i - 1] == 'S')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), second);
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'T':
						i++;
						if (CompareStr(MidStr(upper, i, 2), "ZH") == 0)
						{
							i += 2;
							// The sign comes from the minute when the hour is zero, so an offset
							// of 0 hours and -30 minutes prints "-00".
							if (tzHour < 0 || (tzHour == 0 && tzMinute < 0))
							{
								result += "-";
							}
							else
							{
								result += "+";
							}
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), Math.Abs((int)tzHour));
						}
						else if (CompareStr(MidStr(upper, i, 2), "ZM") == 0)
						{
							i += 2;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), Math.Abs((int)tzMinute));
						}
						else if (CompareStr(MidStr(upper, i, 2), "ZR") == 0)
						{
							i += 2;
							if (tzHour < 0 || (tzHour == 0 && tzMinute < 0))
							{
								result += "-";
							}
							else
							{
								result += "+";
							}
							// TZR always prints a two-digit "hh:mm" and ignores FM.
							result = result + SysUtils.FormatFloat("00", Math.Abs((int)tzHour)) + ":" + SysUtils.FormatFloat("00", Math.Abs((int)tzMinute));
						}
						else if (CompareStr(MidStr(upper, i, 2), "ZD") == 0)
						{
							i += 2;
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
					case 'W':
						i++;
						if (upper[i - 1] == 'W')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), (uint)OraNet.Units.OraNet.N_628(dateTime));
						}
						else
						{
							// Week of month counts from day 1: day 15 gives (15 - 1) / 7 + 1 = 3.
							int week = (day - 1) / 7 + 1;
							result += Convert.ToString(week);
						}
						break;
					case 'X':
						i++;
						result += SysUtils.DecimalSeparator;
						break;
					case 'Y':
						i++;
						// Y,YYY is tested first so the comma form wins: 2024 gives "2,024".
						if (CompareStr(MidStr(upper, i, 4), ",YYY") == 0)
						{
							i += 4;
							result = result + SysUtils.FormatFloat("0", Math.Abs((int)year) / 1000) + "," + SysUtils.FormatFloat("000", Math.Abs((int)year) % 1000);
						}
						else if (CompareStr(MidStr(upper, i, 3), "YYY") == 0)
						{
							i += 3;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "0000"), Math.Abs((int)year));
						}
						else if (CompareStr(MidStr(upper, i, 2), "YY") == 0)
						{
							i += 2;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "000"), Math.Abs((int)year) % 1000);
						}
						else if (upper[i - 1] == 'Y')
						{
							i++;
							result += SysUtils.FormatFloat(GetNumberFormat(ref flag, "00"), Math.Abs((int)year) % 100);
						}
						else
						{
							result += SysUtils.FormatFloat("0", Math.Abs((int)year) % 10);
						}
						break;
					case '"':
						i++;
						while (i <= fmtLength && fmt[i - 1] != '"')
						{
							// Quoted text is copied from the original fmt, so its case is kept.
							result += Convert.ToString(fmt[i - 1]);
							i++;
						}
						i++;
						break;
					default:
						if (Elrevia.Delphi.Units.System.Pos(Convert.ToString(fmt[i - 1]), " -+/,.;:'") > 0)
						{
							result += Convert.ToString(fmt[i - 1]);
							i++;
						}
						else
						{
							throw new Exception("ORA-01821 date format not recognized");
						}
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Sets all parts at once. For Kind 69 it first parses timezone as "[+|-]hh:mm", where an
		/// empty string means +00:00, and stores it; the time is written before the date.
		/// </summary>
		public void SetValues(short year, byte month, byte day, byte hour, byte min, byte sec, uint fsec, string timezone)
		{
			if (this.Kind == 69)
			{
				int sign = 1;
				int pos = 1;
				sbyte tzHour;
				sbyte tzMinute;
				if (CompareStr(timezone, "") == 0)
				{
					tzHour = 0;
					tzMinute = 0;
				}
				else
				{
					if (timezone[pos - 1] == '-')
					{
						pos++;
						sign = -1;
					}
					else if (timezone[pos - 1] == '+')
					{
						pos++;
						sign = 1;
					}
					// The sign applies to the hour; a sign before the minute is skipped, and the
					// minute then takes the hour's sign, so "-05:30" gives -5 and -30.
					tzHour = (sbyte)((short)sign * (short)OraNetUni.Units.OraNetUni.N_630(timezone, (timezone != null) ? timezone.Length : 0, ref pos, 2, -12, 13, "ORA-01874 time zone hour must be between -12 and 13"));
					if (tzHour < -12)
					{
						throw new Exception("ORA-01874 time zone hour must be between -12 and 13");
					}
					if (timezone[pos - 1] != ':')
					{
						throw new Exception("ORA-01821 date format not recognized");
					}
					pos++;
					if (timezone[pos - 1] == '-' || timezone[pos - 1] == '+')
					{
						pos++;
					}
					tzMinute = (sbyte)OraNetUni.Units.OraNetUni.N_630(timezone, (timezone != null) ? timezone.Length : 0, ref pos, 2, -59, 59, "ORA-01875 time zone minute must be between -59 and 59");
					if (tzHour < 0)
					{
						tzMinute = (sbyte)(-tzMinute);
					}
				}
				this.SetTimeZone(tzHour, tzMinute);
			}
			this.SetTime(hour, min, sec, fsec);
			this.SetDate(year, month, day);
		}

		/// <summary>
		/// Kind 70 results are shifted by the fixed offset: with ToLocal false and -420 minutes,
		/// 420 minutes are added, so a stored 20:00 reads back as 03:00 on the next day.
		/// </summary>
		public void GetDate(ref short year, ref byte month, ref byte day)
		{
			this.ReadDate(ref this.Data, ref year, ref month, ref day);
			if (this.Kind == 70)
			{
				byte hour = 0;
				byte minute = 0;
				byte second = 0;
				uint fraction = 0U;
				this.ReadTime(ref this.Data, ref hour, ref minute, ref second, ref fraction);
				this.AdjustForTimeZone(ref year, ref month, ref day, ref hour, ref minute, this.TzHourOffset * 60 + this.TzMinuteOffset, false);
			}
		}

		/// <summary>
		/// For Kind 70 the stored time is first shifted to the displayed time. The new date is then
		/// moved back with that time, and only the date is written. Example: with a stored 20:00,
		/// SetDate(2024-03-10) writes 2024-03-09.
		/// </summary>
		public void SetDate(short year, byte month, byte day)
		{
			short oldYear = 0;
			byte oldMonth = 0;
			byte oldDay = 0;
			byte hour = 0;
			byte minute = 0;
			byte second = 0;
			uint fraction = 0U;
			if (this.Kind == 70)
			{
				this.ReadDate(ref this.Data, ref oldYear, ref oldMonth, ref oldDay);
				this.ReadTime(ref this.Data, ref hour, ref minute, ref second, ref fraction);
				this.AdjustForTimeZone(ref oldYear, ref oldMonth, ref oldDay, ref hour, ref minute, this.TzHourOffset * 60 + this.TzMinuteOffset, false);
				this.AdjustForTimeZone(ref year, ref month, ref day, ref hour, ref minute, this.TzHourOffset * 60 + this.TzMinuteOffset, true);
			}
			this.WriteDate(ref this.Data, year, month, day);
		}

		/// <summary>
		/// Kind 70 applies the same 420-minute shift as GetDate, using the stored date to carry
		/// across midnight.
		/// </summary>
		public void GetTime(ref byte hour, ref byte minute, ref byte sec, ref uint fsec)
		{
			this.ReadTime(ref this.Data, ref hour, ref minute, ref sec, ref fsec);
			if (this.Kind == 70)
			{
				short year = 0;
				byte month = 0;
				byte day = 0;
				this.ReadDate(ref this.Data, ref year, ref month, ref day);
				this.AdjustForTimeZone(ref year, ref month, ref day, ref hour, ref minute, this.TzHourOffset * 60 + this.TzMinuteOffset, false);
			}
		}

		/// <summary>
		/// For Kind 70 the stored date is shifted to the displayed date using the old time, and the
		/// new time is shifted back with it. Example: stored 2024-03-09 20:00 with SetTime(05:00)
		/// is stored as 2024-03-09 22:00.
		/// </summary>
		public void SetTime(byte hour, byte minute, byte sec, uint fsec)
		{
			if (this.Kind == 70)
			{
				short year = 0;
				byte month = 0;
				byte day = 0;
				byte oldHour = 0;
				byte oldMinute = 0;
				byte oldSecond = 0;
				uint oldFraction = 0U;
				this.ReadDate(ref this.Data, ref year, ref month, ref day);
				this.ReadTime(ref this.Data, ref oldHour, ref oldMinute, ref oldSecond, ref oldFraction);
				this.AdjustForTimeZone(ref year, ref month, ref day, ref oldHour, ref oldMinute, this.TzHourOffset * 60 + this.TzMinuteOffset, false);
				this.AdjustForTimeZone(ref year, ref month, ref day, ref hour, ref minute, this.TzHourOffset * 60 + this.TzMinuteOffset, true);
				this.WriteDate(ref this.Data, year, month, day);
			}
			this.WriteTime(ref this.Data, hour, minute, sec, fsec);
		}

		/// <summary>
		/// Kind 68 throws ORA-01878. Kind 70 reports the local offset, or 0 when null. Other Kinds
		/// decode the biased zone bytes, or report 0 when absent.
		/// </summary>
		public void GetTimeZoneHourMinute(ref sbyte hour, ref sbyte minute)
		{
			if (this.Kind == 68)
			{
				throw new Exception("ORA-01878 specified field not found in datetime or interval");
			}
			if (this.Kind == 70)
			{
				if (this.IsNull)
				{
					hour = 0;
					minute = 0;
					return;
				}
				this.GetLocalTimeZoneOffset(ref hour, ref minute);
			}
			else
			{
				if (!this.IsNull)
				{
					byte[] data = this.Data;
					if (((data == null) ? 0 : data.Length) - 1 >= 11)
					{
						hour = (sbyte)(this.Data[11] - 20);
						minute = (sbyte)(this.Data[12] - 60);
						return;
					}
				}
				hour = 0;
				minute = 0;
			}
		}

		/// <summary>
		/// Only Kind 69 stores a zone; +05:30 is written as 25 and 90, and -05:-30 as 15 and 30.
		/// The later TrimData keeps all 13 bytes for this Kind.
		/// </summary>
		public void SetTimeZone(sbyte hour, sbyte minute)
		{
			if (this.Kind == 69)
			{
				this.EnsureLength(false, true);
				byte[] data = this.Data;
				if (((data == null) ? 0 : data.Length) - 1 >= 11)
				{
					this.Data[11] = (byte)(hour + 20);
					this.Data[12] = (byte)(minute + 60);
				}
				this.TrimData(ref this.Data);
			}
		}

		/// <summary>
		/// Formats the offset as "+hh:mm" or "-hh:mm", taking the sign from the minute when the
		/// hour is zero; for Kind 68 the call throws.
		/// </summary>
		public string GetTimeZoneString()
		{
			string result = "";
			sbyte hour = 0;
			sbyte minute = 0;
			this.GetTimeZoneHourMinute(ref hour, ref minute);
			if (hour < 0 || (hour == 0 && minute < 0))
			{
				result += "-";
			}
			else
			{
				result += "+";
			}
			return result + SysUtils.FormatFloat("00", Math.Abs((int)hour)) + ":" + SysUtils.FormatFloat("00", Math.Abs((int)minute));
		}

		[Browsable(false)]
		public bool IsNull
		{
			get
			{
				bool result = this.HasNoData();
				return result;
			}
		}

		/// <summary>
		/// Reads up to SubLength characters from StrInd, with 0 meaning no limit, and advances
		/// StrInd. It stops at the end of input, at a separator when Delimiter is itself a
		/// separator, or at a non-digit when DigitsOnly. MinLength is capped at SubLength, so the
		/// int.MaxValue default requires the full SubLength to remain.
		/// </summary>
		private static string ReadToken([In] ref UniDateString source, int SubLength, string Delimiter, string ErrorMessage, int MinLength = int.MaxValue, bool DigitsOnly = false)
		{
			string text = "";
			bool stopAtDelimiter = Elrevia.Delphi.Units.System.Pos(Delimiter, " -+/,.;:'") > 0;
			if (MinLength > SubLength)
			{
				MinLength = SubLength;
			}
			if (source.Length_date_str - source.StrInd + 1 < MinLength)
			{
				throw new Exception("ORA-01840 input value not long enough for date format");
			}
			if (DigitsOnly && source.Length_date_str - source.StrInd + 1 > 0 && (source.date_str[source.StrInd - 1] < 48 || source.date_str[source.StrInd - 1] > 57))
			{
				throw new Exception("ORA-01858 a non-numeric character was found where a numeric was expected");
			}
			int count = 0;
			for (;;)
			{
				if ((SubLength > 0 && count >= SubLength) || source.Length_date_str < source.StrInd || (stopAtDelimiter && Elrevia.Delphi.Units.System.Pos(Convert.ToString(source.date_str[source.StrInd - 1]), " -+/,.;:'") > 0) || (DigitsOnly && (source.date_str[source.StrInd - 1] < 48 || source.date_str[source.StrInd - 1] > 57)))
				{
					break;
				}
				text += Convert.ToString(source.date_str[source.StrInd - 1]);
				source.StrInd++;
				count++;
			}
			return text;
		}

		/// <summary>
		/// Returns the 1-based index of the first exact match among the twelve table entries and
		/// throws ErrorMessage when none matches.
		/// </summary>
		private static int ParseRomanMonth(string S, string ErrorMessage)
		{
			int month = 1;
			do
			{
				// Exact ordinal match against OraNet.RomanTable.Rom; Parse upper-cases the input
				// beforehand.
				if (CompareStr(S, OraNet.RomanTable.Rom[month - 1]) == 0)
				{
					return month;
				}
				month++;
			}
			while (month != 13);
			throw new Exception(ErrorMessage);
		}

		/// <summary>
		/// FM replaces the padded pattern with "0", so day 5 prints as "5" instead of "05".
		/// </summary>
		private static string GetNumberFormat([In] ref UniFormatFlag flag, string FormatStr)
		{
			string result;
			if (flag.TogleFM)
			{
				result = "0";
			}
			else
			{
				result = FormatStr;
			}
			return result;
		}

		/// <summary>
		/// Without FM, names are left-justified and padded to nine characters.
		/// </summary>
		private static string GetNameFormat([In] ref UniFormatFlag flag)
		{
			string result;
			if (flag.TogleFM)
			{
				result = "%s";
			}
			else
			{
				result = "%-9s";
			}
			return result;
		}

		/// <summary>
		/// Returns an empty string for months outside 1..12.
		/// </summary>
		private static string GetRomanMonth(int Month)
		{
			string result = "";
			switch (Month)
			{
				case 1:
					result = "I";
					break;
				case 2:
					result = "II";
					break;
				case 3:
					result = "III";
					break;
				case 4:
					result = "IV";
					break;
				case 5:
					result = "V";
					break;
				case 6:
					result = "VI";
					break;
				case 7:
					result = "VII";
					break;
				case 8:
					result = "VIII";
					break;
				case 9:
					result = "IX";
					break;
				case 10:
					result = "X";
					break;
				case 11:
					result = "XI";
					break;
				case 12:
					result = "XII";
					break;
			}
			return result;
		}

		/// <summary>
		/// A lower-case Case1 lowers the whole string; otherwise the first letter is upper-cased
		/// and the rest follow Case2. "Month" gives "March", "MONTH" gives "MARCH" and "month"
		/// gives "march". Null or empty input returns null.
		/// </summary>
		private static string ApplyCase(bool Case1, bool Case2, string Str)
		{
			string text = null;
			if (((Str != null) ? Str.Length : 0) > 0)
			{
				if (Case1)
				{
					text = SysUtils.WideLowerCase(Convert.ToString(Str[0]));
				}
				else
				{
					text = MemUtils.AnsiUpperCase(Convert.ToString(Str[0]));
				}
			}
			if (((Str != null) ? Str.Length : 0) > 1)
			{
				if (Case2 | Case1)
				{
					text = text + SysUtils.WideLowerCase(MidStr(Str, 2, Str.Length - 1));
				}
				else
				{
					text = text + MemUtils.AnsiUpperCase(MidStr(Str, 2, Str.Length - 1));
				}
			}
			return text;
		}

		/// <summary>
		/// Lower-cases Str only when the format letter was lower case; otherwise Str is returned as
		/// given.
		/// </summary>
		private static string ApplyLowerCase(string Str, bool ToLower)
		{
			string result;
			if (ToLower)
			{
				result = SysUtils.WideLowerCase(Str);
			}
			else
			{
				result = Str;
			}
			return result;
		}

		/// <summary>
		/// Ordinal comparison with null treated as empty; callers only test the result against
		/// zero.
		/// </summary>
		private static int CompareStr(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}

		/// <summary>
		/// 1-based substring with clamping: null, a start past the end or a non-positive count give
		/// "", a start below 1 is treated as 1, and MidStr("ABC", 2, 5) gives "BC".
		/// </summary>
		private static string MidStr(string S, int Index, int Count)
		{
			if (S == null)
			{
				return "";
			}
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > S.Length || Count <= 0)
			{
				return "";
			}
			if (Count > S.Length - Index + 1)
			{
				Count = S.Length - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// Forces the static constructor of OraNetUni.Units.OraNetUni to run before any member of
		/// this class is used.
		/// </summary>
		static OraDateTime()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}
}
