/*
 * Holds a full timestamp as a day count FDays plus a time of day FTicks, at 8.64E+10 ticks per
 * day, where day 0 maps to TDateTime 36526.0. An FTicks value equal to Int64.MinValue or
 * Int64.MaxValue is a marker below or above every ordinary value. Conversions map these markers to
 * the TDateTime limits or to 0001-01-01 and 9999-12-31, and Compare sorts them first and last.
 * Instance accessors hand the fields to static class methods, which do the arithmetic or call
 * TCustomPgTimeStamp's shared formatter, parser and encoder. When parsed text carries an offset,
 * the result is shifted by the difference between the local UTC offset and the parsed one.
 */
namespace Devart.PgDac
{
  using System;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Devart.PgDac.Units;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgTimeStamp : TCustomPgTimeStamp
  {
    internal override string GetAsString()
    {
      // Passes an empty format string, where TPgDate and TPgTime pass ShortDateFormat and
      // LongTimeFormat.
      string result = TCustomPgTimeStamp.ConvertToString(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTimeStamp.PgTimeStampFactory, FDays, FTicks, FHasTimeZone, GetTimeZoneOffset(), "");
      return result;
    }

    internal override void SetAsString([In] string Value)
    {
      // Parsing can shift both FDays and FTicks by an offset difference; see FromString.
      TPgTimeStamp.FromString(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTimeStamp.PgTimeStampFactory, Value, ref FDays, ref FTicks, false);
    }

    internal override TDateTime GetAsDateTime()
    {
      TDateTime result = TPgTimeStamp.ToDateTime(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTimeStamp.PgTimeStampFactory, FDays, FTicks);
      return result;
    }

    internal override void SetAsDateTime(TDateTime Value)
    {
      TPgTimeStamp.FromDateTime(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTimeStamp.PgTimeStampFactory, Value, ref FDays, ref FTicks);
    }

    internal override TSQLTimeStamp GetAsSQLTimeStamp()
    {
      // Markers are checked before decoding, so DecodeDateTime runs only for ordinary values. A
      // decoded year below 0 or above 9999 then falls into the same two clamped outcomes.
      bool isMinDate = FTicks == Int64.MinValue;
      bool isMaxDate = FTicks == Int64.MaxValue;
      TSQLTimeStamp result;
      int year = 0;
      int month = 0;
      int day = 0;
      int hour = 0;
      int min = 0;
      int sec = 0;
      int mSec = 0;
      if (!isMinDate && !isMaxDate)
      {
        this.DecodeDateTime(ref year, ref month, ref day, ref hour, ref min, ref sec, ref mSec);
        if (year < default(int))
          isMinDate = true;
        else if (year > 9999)
          isMaxDate = true;
      }
      if (isMinDate)
      {
        result.Year = (short) 1;
        result.Month = (ushort) 1;
        result.Day = (ushort) 1;
        result.Hour = default(int);
        result.Minute = default(int);
        result.Second = default(int);
        result.Fractions = default(int);
      }
      else if (isMaxDate)
      {
        // The upper limit is 9999-12-31 23:59:59 with Fractions 999, while the lower limit has
        // every time field at zero.
        result.Year = (short) 9999;
        result.Month = (ushort) 12;
        result.Day = (ushort) 31;
        result.Hour = (ushort) 23;
        result.Minute = (ushort) 59;
        result.Second = (ushort) 59;
        result.Fractions = (uint) 999;
      }
      else
      {
        result.Year = (short) year;
        result.Month = (ushort) month;
        result.Day = (ushort) day;
        result.Hour = (ushort) hour;
        result.Minute = (ushort) min;
        result.Second = (ushort) sec;
        // The decoded mSec is divided by 1000, matching the factor of 1000 in FromSQLTimeStamp.
        result.Fractions = (uint) checked(mSec / 1000);
      }
      return result;
    }

    internal override void SetAsSQLTimeStamp([In] TSQLTimeStamp Value)
    {
      TPgTimeStamp.FromSQLTimeStamp(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTimeStamp.PgTimeStampFactory, Value, ref FDays, ref FTicks);
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static TDateTime ToDateTime(TPgTimeStamp.PgTimeStampFactory Self, int Days, long Ticks)
    {
      TDateTime result;
      // Markers map straight to the TDateTime limits, so the extreme Ticks never reach the
      // division.
      if (Ticks == Int64.MaxValue)
        result = Elrevia.Vcl.Units.SysUtils.MaxDateTime();
      else if (Ticks == Int64.MinValue)
        result = Elrevia.Vcl.Units.SysUtils.MinDateTime();
      else
      {
        // The span is Days plus the day fraction from Ticks; for example, Days 1 and Ticks
        // 4.32E+10 give 1.5. The result is then clamped to the TDateTime limits.
        result = PgObjectsUni.AddTimeSpan((TDateTime) 36526.0, Days + Ticks / 8.64E+10);
        if (result < Elrevia.Vcl.Units.SysUtils.MinDateTime())
          result = Elrevia.Vcl.Units.SysUtils.MinDateTime();
        else if (result > Elrevia.Vcl.Units.SysUtils.MaxDateTime())
          result = Elrevia.Vcl.Units.SysUtils.MaxDateTime();
      }
      return result;
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromDateTime(TPgTimeStamp.PgTimeStampFactory Self, TDateTime Value, ref int Days, ref long Ticks)
    {
      // Days and Ticks are split the same way as in TPgDate and TPgTime; for example, 36527.75
      // gives Days 1 and Ticks 6.48E+10. Ticks never exceeds 8.64E+10 here, so a marker value is
      // never produced.
      Days = (int) (TDateTime.op_Trunc(Value) - 36526L);
      double x;
      x = System.Math.Abs(Elrevia.Delphi.Units.System.Frac((double) Value));
      Ticks = checked((long) System.Math.Round(x * 8.64E+10));
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromSQLTimeStamp(TPgTimeStamp.PgTimeStampFactory Self, [In] TSQLTimeStamp Value, ref int Days, ref long Ticks)
    {
      // Fractions is multiplied by 1000 before encoding, the inverse of the division in
      // GetAsSQLTimeStamp.
      TCustomPgTimeStamp.InternalEncodeDateTime(Self, ref Days, ref Ticks, Value.Year, Value.Month, Value.Day, Value.Hour, Value.Minute, Value.Second, (int) 1000 * (int) Value.Fractions);
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromString(TPgTimeStamp.PgTimeStampFactory Self, [In] string Value, ref int Days, ref long Ticks, bool ForcePostgreFormat)
    {
      int utcOffset;
      int TimeZoneOffset = 0;
      // Both the day and time parts are parsed. An int.MaxValue in TimeZoneOffset leaves Days and
      // Ticks exactly as parsed.
      TCustomPgTimeStamp.FromString(Self, Value, ref Days, ref Ticks, ref TimeZoneOffset, true, true, ForcePostgreFormat);
      if (TimeZoneOffset != int.MaxValue)
      {
        // The local offset is taken at the parsed instant, whereas TPgTime uses the current
        // moment. The difference is scaled by 1,000,000 into ticks: a local offset of 7200 and a
        // parsed offset of 3600 add 3.6E+9 ticks, one twenty-fourth of a day. The checked
        // subtraction raises OverflowException instead of wrapping.
        utcOffset = PgObjectsUni.GetUTCOffset(TPgTimeStamp.ToDateTime(Self, Days, Ticks));
        PgObjectsUni.AddTimeSpan(ref Days, ref Ticks, checked(utcOffset - TimeZoneOffset) * 1000000L);
      }
    }

    public override int Compare(TCustomPgTimeStamp Value)
    {
      int result;
      // Markers are resolved first: two equal markers compare 0, MaxValue sorts after any other
      // value and MinValue before it, and FDays is not consulted for them. Ordinary values compare
      // by FDays, then by FTicks.
      if (FTicks == Int64.MaxValue)
      {
        if (Value.FTicks == Int64.MaxValue)
          result = 0;
        else
          result = 1;
      }
      else if (FTicks == Int64.MinValue)
      {
        if (Value.FTicks == Int64.MinValue)
          result = 0;
        else
          result = -1;
      }
      else if (Value.FTicks == Int64.MaxValue)
        result = -1;
      else if (Value.FTicks == Int64.MinValue)
        result = 1;
      else if (FDays > Value.FDays)
        result = 1;
      else if (FDays < Value.FDays)
        result = -1;
      else if (FTicks > Value.FTicks)
        result = 1;
      else if (FTicks < Value.FTicks)
        result = -1;
      else
        result = 0;
      return result;
    }

    /// <summary>
    /// Runs PgObjectsUni's static constructor before first use; ToDateTime and FromString call its
    /// AddTimeSpan and GetUTCOffset.
    /// </summary>
    static TPgTimeStamp()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
    }
  }
}
