// Stand-in for the runtime library's SqlTimSt unit (its TSQLTimeStamp record), which can't be had; written from its callers.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>A date and time as separate fields; Fractions are milliseconds. All zero is the empty value.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLTimeStamp
    {
        public short Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public uint Fractions;

        public TSQLTimeStamp(TDateTime AValue)
        {
            this = (TSQLTimeStamp)AValue;
        }

        private bool HasDate()
        {
            return Year != 0 || Month != 0 || Day != 0;
        }

        /// <summary>Raises EConvertError unless the fields form a valid date and time (all zero passes).</summary>
        public void Validate()
        {
            if (!HasDate() && Hour == 0 && Minute == 0 && Second == 0 && Fractions == 0) return;
            double d, t;
            if ((HasDate() && !Units.SysUtils.DoEncodeDate(Year, Month, Day, out d))
                || !Units.SysUtils.DoEncodeTime(Hour, Minute, Second, 0, out t) || Fractions >= 1000)
                throw FieldsError();
        }

        private EConvertError FieldsError()
        {
            return new EConvertError(string.Format("No such date and time: {0}-{1}-{2} {3}:{4}:{5}.{6}", Year, Month, Day, Hour, Minute, Second, Fractions));
        }

        /// <summary>1 = Sunday … 7 = Saturday.</summary>
        public int DayOfWeek()
        {
            return Units.SysUtils.DayOfWeek((TDateTime)this);
        }

        /// <summary>ShortDateFormat and LongTimeFormat; a value without date gives the time only.</summary>
        public override string ToString()
        {
            return ToString("");
        }

        public string ToString(string Format)
        {
            if (string.IsNullOrEmpty(Format))
                Format = HasDate() ? Units.SysUtils.ShortDateFormat + " " + Units.SysUtils.LongTimeFormat : Units.SysUtils.LongTimeFormat;
            return Units.SysUtils.FormatDateTime(Format, (TDateTime)this);
        }

        public static explicit operator TDateTime(TSQLTimeStamp Value)
        {
            double d = 0, t;
            if (Value.HasDate() && !Units.SysUtils.DoEncodeDate(Value.Year, Value.Month, Value.Day, out d))
                throw Value.FieldsError();
            // Fractions of 1000 or more are cut to 999 milliseconds here, so 1500 converts as 999;
            // the library's conversion raises EConvertError for them through EncodeTime.
            if (!Units.SysUtils.DoEncodeTime(Value.Hour, Value.Minute, Value.Second, (int)Math.Min(Value.Fractions, 999u), out t))
                throw Value.FieldsError();
            return (TDateTime)(d < 0 ? d - t : d + t);
        }

        public static explicit operator TSQLTimeStamp(TDateTime Value)
        {
            int y, m, d, dow, h, n, s, ms;
            Units.SysUtils.DecodeDateFully((double)Value, out y, out m, out d, out dow);
            Units.SysUtils.DecodeTimeFully((double)Value, out h, out n, out s, out ms);
            TSQLTimeStamp r;
            r.Year = (short)y;
            r.Month = (ushort)m;
            r.Day = (ushort)d;
            r.Hour = (ushort)h;
            r.Minute = (ushort)n;
            r.Second = (ushort)s;
            r.Fractions = (uint)ms;
            return r;
        }

        public static TSQLTimeStamp Empty()
        {
            return default(TSQLTimeStamp);
        }

        /// <summary>Date and time text in the global locale format (as StrToDateTime reads it).</summary>
        public static bool TryParse(string S, ref TSQLTimeStamp TimeStamp)
        {
            TDateTime dt;
            if (!Units.SysUtils.TryStrToDateTime(S, out dt)) return false;
            TimeStamp = (TSQLTimeStamp)dt;
            return true;
        }

        public static TSQLTimeStamp Parse(string S)
        {
            TSQLTimeStamp r = default(TSQLTimeStamp);
            if (!TryParse(S, ref r))
                throw new EConvertError(string.Format("Not a date and time: '{0}'", S));
            return r;
        }

        /// <summary>A variant read as a time stamp: a TSQLTimeStamp, a date-time, or text.</summary>
        public static TSQLTimeStamp op_Implicit(object Value)
        {
            if (Value == null || Value is DBNull) return Empty();
            if (Value is TSQLTimeStamp) return (TSQLTimeStamp)Value;
            if (Value is string) return Parse((string)Value);
            return (TSQLTimeStamp)Units.Variants.VarToDateTime(Value);
        }

        /// <summary>The 16-byte form: Year, Month, Day, Hour, Minute, Second (16-bit each), Fractions (32-bit), little-endian.</summary>
        public static byte[] ToBytes(TSQLTimeStamp Value)
        {
            byte[] r = new byte[16];
            BitConverter.GetBytes(Value.Year).CopyTo(r, 0);
            BitConverter.GetBytes(Value.Month).CopyTo(r, 2);
            BitConverter.GetBytes(Value.Day).CopyTo(r, 4);
            BitConverter.GetBytes(Value.Hour).CopyTo(r, 6);
            BitConverter.GetBytes(Value.Minute).CopyTo(r, 8);
            BitConverter.GetBytes(Value.Second).CopyTo(r, 10);
            BitConverter.GetBytes(Value.Fractions).CopyTo(r, 12);
            return r;
        }

        public static TSQLTimeStamp FromBytes(byte[] Bytes)
        {
            TSQLTimeStamp r;
            r.Year = BitConverter.ToInt16(Bytes, 0);
            r.Month = BitConverter.ToUInt16(Bytes, 2);
            r.Day = BitConverter.ToUInt16(Bytes, 4);
            r.Hour = BitConverter.ToUInt16(Bytes, 6);
            r.Minute = BitConverter.ToUInt16(Bytes, 8);
            r.Second = BitConverter.ToUInt16(Bytes, 10);
            r.Fractions = BitConverter.ToUInt32(Bytes, 12);
            return r;
        }
    }
}
