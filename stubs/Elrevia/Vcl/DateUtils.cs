// Stand-in for the runtime library's DateUtils unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using SMath = System.Math;

namespace Elrevia.Vcl.Units
{
    public sealed class DateUtils
    {
        static DateUtils()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private const double ApproxDaysPerYear = 365.25;
        private const double ApproxDaysPerMonth = 30.4375;

        private static double D(TDateTime v)
        {
            return (double)v;
        }

        private static void Decode(TDateTime v, out int y, out int m, out int d)
        {
            int dow;
            SysUtils.DecodeDateFully(D(v), out y, out m, out d, out dow);
        }

        private static void DecodeT(TDateTime v, out int h, out int n, out int s, out int ms)
        {
            SysUtils.DecodeTimeFully(D(v), out h, out n, out s, out ms);
        }

        private static double Encode(int y, int m, int d)
        {
            double r;
            if (!SysUtils.DoEncodeDate(y, m, d, out r))
                throw new EConvertError(string.Format("No such date: {0}-{1}-{2}", y, m, d));
            return r;
        }

        public static TDateTime DateOf(TDateTime AValue)
        {
            return (TDateTime)SMath.Truncate(D(AValue));
        }

        public static TDateTime TimeOf(TDateTime AValue)
        {
            double v = D(AValue);
            return (TDateTime)SMath.Abs(v - SMath.Truncate(v));
        }

        public static ushort YearOf(TDateTime AValue)
        {
            int y, m, d;
            Decode(AValue, out y, out m, out d);
            return (ushort)y;
        }

        public static ushort MonthOf(TDateTime AValue)
        {
            int y, m, d;
            Decode(AValue, out y, out m, out d);
            return (ushort)m;
        }

        public static ushort DayOf(TDateTime AValue)
        {
            int y, m, d;
            Decode(AValue, out y, out m, out d);
            return (ushort)d;
        }

        public static ushort DayOfTheMonth(TDateTime AValue)
        {
            return DayOf(AValue);
        }

        public static ushort HourOf(TDateTime AValue)
        {
            int h, n, s, ms;
            DecodeT(AValue, out h, out n, out s, out ms);
            return (ushort)h;
        }

        public static ushort MinuteOf(TDateTime AValue)
        {
            int h, n, s, ms;
            DecodeT(AValue, out h, out n, out s, out ms);
            return (ushort)n;
        }

        public static ushort SecondOf(TDateTime AValue)
        {
            int h, n, s, ms;
            DecodeT(AValue, out h, out n, out s, out ms);
            return (ushort)s;
        }

        public static ushort MinuteOfTheDay(TDateTime AValue)
        {
            int h, n, s, ms;
            DecodeT(AValue, out h, out n, out s, out ms);
            return (ushort)(h * 60 + n);
        }

        public static ushort SecondOfTheHour(TDateTime AValue)
        {
            int h, n, s, ms;
            DecodeT(AValue, out h, out n, out s, out ms);
            return (ushort)(n * 60 + s);
        }

        /// <summary>ISO day of the week: 1 = Monday … 7 = Sunday.</summary>
        public static ushort DayOfTheWeek(TDateTime AValue)
        {
            int dow = SysUtils.DayOfWeek(AValue);
            return (ushort)((dow + 5) % 7 + 1);
        }

        public static ushort DayOfTheYear(TDateTime AValue)
        {
            int y, m, d;
            Decode(AValue, out y, out m, out d);
            return (ushort)(SMath.Truncate(D(AValue)) - Encode(y, 1, 1) + 1);
        }

        public static ushort DaysInAYear(ushort AYear)
        {
            return (ushort)(AYear % 4 == 0 && (AYear % 100 != 0 || AYear % 400 == 0) ? 366 : 365);
        }

        public static ushort DaysInAMonth(ushort AYear, ushort AMonth)
        {
            return (ushort)SysUtils.DaysInAMonth(AYear, AMonth);
        }

        public static ushort DaysInYear(TDateTime AValue)
        {
            return DaysInAYear(YearOf(AValue));
        }

        public static ushort DaysInMonth(TDateTime AValue)
        {
            int y, m, d;
            Decode(AValue, out y, out m, out d);
            return (ushort)SysUtils.DaysInAMonth(y, m);
        }

        /// <summary>ISO 8601 week number (weeks start on Monday; week 1 holds the first Thursday).</summary>
        public static ushort WeekOf(TDateTime AValue)
        {
            double day = SMath.Truncate(D(AValue));
            double thursday = day - (DayOfTheWeek(AValue) - 1) + 3;
            int y, m, d;
            Decode((TDateTime)thursday, out y, out m, out d);
            return (ushort)((int)(thursday - Encode(y, 1, 1)) / 7 + 1);
        }

        /// <summary>
        /// Week of the month, weeks starting on Monday: the first week of a month is the first
        /// with four or more of its days; days before it belong to the last week of the previous
        /// month, and the last days of a month may already be week 1 of the next. So a week
        /// belongs to the month of its Thursday, and is the n-th week there when that Thursday is.
        /// </summary>
        public static ushort WeekOfTheMonth(TDateTime AValue)
        {
            double thursday = SMath.Truncate(D(AValue)) - (DayOfTheWeek(AValue) - 1) + 3;
            int y, m, d;
            Decode((TDateTime)thursday, out y, out m, out d);
            return (ushort)((d - 1) / 7 + 1);
        }

        private static double Span(TDateTime ANow, TDateTime AThen)
        {
            return SMath.Abs(D(ANow) - D(AThen));
        }

        public static double YearSpan(TDateTime ANow, TDateTime AThen)
        {
            return Span(ANow, AThen) / ApproxDaysPerYear;
        }

        public static double MonthSpan(TDateTime ANow, TDateTime AThen)
        {
            return Span(ANow, AThen) / ApproxDaysPerMonth;
        }

        public static double WeekSpan(TDateTime ANow, TDateTime AThen)
        {
            return Span(ANow, AThen) / 7;
        }

        public static double DaySpan(TDateTime ANow, TDateTime AThen)
        {
            return Span(ANow, AThen);
        }

        public static double HourSpan(TDateTime ANow, TDateTime AThen)
        {
            return Span(ANow, AThen) * 24;
        }

        public static double MinuteSpan(TDateTime ANow, TDateTime AThen)
        {
            return Span(ANow, AThen) * 1440;
        }

        public static double SecondSpan(TDateTime ANow, TDateTime AThen)
        {
            return Span(ANow, AThen) * 86400;
        }

        /// <summary>Adds milliseconds on the time-stamp scale, so dates before 1899 move the right way too.</summary>
        private static TDateTime AddMSecs(TDateTime AValue, double MSecs)
        {
            TTimeStamp ts = SysUtils.DateTimeToTimeStamp(AValue);
            double total = SysUtils.TimeStampToMSecs(ts) + MSecs;
            return SysUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp(total));
        }

        public static TDateTime IncYear(TDateTime AValue, int ANumberOfYears = 1)
        {
            return SysUtils.IncMonth(AValue, ANumberOfYears * 12);
        }

        public static TDateTime IncWeek(TDateTime AValue, int ANumberOfWeeks = 1)
        {
            return (TDateTime)(D(AValue) + ANumberOfWeeks * 7);
        }

        public static TDateTime IncDay(TDateTime AValue, int ANumberOfDays = 1)
        {
            return (TDateTime)(D(AValue) + ANumberOfDays);
        }

        public static TDateTime IncHour(TDateTime AValue, long ANumberOfHours = 1)
        {
            return AddMSecs(AValue, ANumberOfHours * 3600000.0);
        }

        public static TDateTime IncMinute(TDateTime AValue, long ANumberOfMinutes = 1)
        {
            return AddMSecs(AValue, ANumberOfMinutes * 60000.0);
        }

        public static TDateTime IncSecond(TDateTime AValue, long ANumberOfSeconds = 1)
        {
            return AddMSecs(AValue, ANumberOfSeconds * 1000.0);
        }

        public static TDateTime EncodeDateTime(ushort AYear, ushort AMonth, ushort ADay, ushort AHour, ushort AMinute, ushort ASecond, ushort AMilliSecond)
        {
            TDateTime result;
            if (!TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out result))
                throw new EConvertError(string.Format("No such date and time: {0}-{1}-{2} {3}:{4}:{5}.{6}", AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond));
            return result;
        }

        public static bool TryEncodeDateTime(ushort AYear, ushort AMonth, ushort ADay, ushort AHour, ushort AMinute, ushort ASecond, ushort AMilliSecond, out TDateTime AValue)
        {
            double d, t;
            if (!SysUtils.DoEncodeDate(AYear, AMonth, ADay, out d) || !SysUtils.DoEncodeTime(AHour, AMinute, ASecond, AMilliSecond, out t))
            {
                AValue = (TDateTime)0.0;
                return false;
            }
            AValue = (TDateTime)(d < 0 ? d - t : d + t);
            return true;
        }

        public static void DecodeDateTime(TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ADay, out ushort AHour, out ushort AMinute, out ushort ASecond, out ushort AMilliSecond)
        {
            int y, m, d, h, n, s, ms;
            Decode(AValue, out y, out m, out d);
            DecodeT(AValue, out h, out n, out s, out ms);
            AYear = (ushort)y; AMonth = (ushort)m; ADay = (ushort)d;
            AHour = (ushort)h; AMinute = (ushort)n; ASecond = (ushort)s; AMilliSecond = (ushort)ms;
        }
    }
}
