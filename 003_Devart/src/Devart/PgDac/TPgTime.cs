/*
 * Holds a time of day as FTicks, at 8.64E+10 ticks per day, plus an optional offset in
 * FTimeZoneOffset that HasTimeZone switches on. Instance accessors pass the class reference and
 * fields to static class methods. Those methods do the arithmetic or call TCustomPgTimeStamp's
 * shared formatter and parser with a zero day count. The offset matters only for text:
 * GetTimeZoneOffset feeds it to the formatter, parsing fills it, and Assign copies it between
 * TPgTime objects. TDateTime conversion and Compare ignore it.
 */
namespace Devart.PgDac
{
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Devart.PgDac.Units;
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.ComponentModel;

  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgTime : TCustomPgTimeStamp
  {
    /// <summary>
    /// Set by parsing, Assign and the TimeZoneOffset property; GetTimeZoneOffset reads this
    /// field.
    /// </summary>
    internal int FTimeZoneOffset;

    internal override string GetAsString()
    {
      // LongTimeFormat is the current global setting. The offset comes through GetTimeZoneOffset,
      // so it is 0 when FHasTimeZone is false.
      string result = TPgTime.ConvertToString(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTime.TimeFactory, FTicks, FHasTimeZone, GetTimeZoneOffset(), Elrevia.Vcl.Units.SysUtils.LongTimeFormat);
      return result;
    }

    internal override void SetAsString([In] string Value)
    {
      TPgTime.FromString(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTime.TimeFactory, Value, ref FTicks, ref FTimeZoneOffset, false);
    }

    internal override TDateTime GetAsDateTime()
    {
      // Only ticks are converted, so the date part is lost; for example, 2.16E+10 ticks gives
      // 0.25.
      TDateTime result = TPgTime.ToDateTime(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTime.TimeFactory, FTicks);
      return result;
    }

    internal override void SetAsDateTime(TDateTime Value)
    {
      TPgTime.FromDateTime(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTime.TimeFactory, Value, ref FTicks);
    }

    internal override TSQLTimeStamp GetAsSQLTimeStamp()
    {
      TSQLTimeStamp result;
      int hour = 0;
      int min = 0;
      int sec = 0;
      int mSec = 0;
      // Only the time fields are filled and the date fields are zero. Fractions is the decoded
      // mSec divided by 1000, the inverse of the factor of 1000 that FromSQLTimeStamp applies.
      this.DecodeTime(ref hour, ref min, ref sec, ref mSec);
      result.Year = (short) 0;
      result.Month = default(int);
      result.Day = default(int);
      result.Hour = (ushort) hour;
      result.Minute = (ushort) min;
      result.Second = (ushort) sec;
      result.Fractions = (uint) checked(mSec / 1000);
      return result;
    }

    internal override void SetAsSQLTimeStamp([In] TSQLTimeStamp Value)
    {
      TPgTime.FromSQLTimeStamp(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgTime.TimeFactory, Value, ref FTicks);
    }

    internal override int GetTimeZoneOffset()
    {
      // Without a time zone this reports 0 whatever the field holds, whereas the TimeZoneOffset
      // property returns the raw field.
      int result;
      // With a time zone, the offset is the stored FTimeZoneOffset.
      if (FHasTimeZone)
        result = FTimeZoneOffset;
      else
        result = 0;
      return result;
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static TDateTime ToDateTime(TPgTime.TimeFactory Self, long Ticks)
    {
      TDateTime result = (TDateTime) (Ticks / 8.64E+10);
      return result;
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromDateTime(TPgTime.TimeFactory Self, TDateTime Value, ref long Ticks)
    {
      double x;
      // Only the fraction of the day is kept and the date is dropped. Abs makes -1.25 and 1.25
      // both give 0.25, which rounds to 2.16E+10 ticks.
      x = System.Math.Abs(Elrevia.Delphi.Units.System.Frac((double) Value));
      Ticks = checked((long) System.Math.Round(x * 8.64E+10));
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromSQLTimeStamp(TPgTime.TimeFactory Self, [In] TSQLTimeStamp Value, ref long Ticks)
    {
      // Fractions is scaled by 1000 before encoding, so Fractions 5 reaches InternalEncodeTime as
      // 5000.
      TCustomPgTimeStamp.InternalEncodeTime(Self, ref Ticks, Value.Hour, Value.Minute, Value.Second, (int) 1000 * (int) Value.Fractions);
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static string ConvertToString(TPgTime.TimeFactory Self, long Ticks, bool HasTimeZone, int TimeZoneOffset, [In] string Format)
    {
      string result = TCustomPgTimeStamp.ConvertToString(Self, default(int), Ticks, HasTimeZone, TimeZoneOffset, Format);
      return result;
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromString(TPgTime.TimeFactory Self, [In] string Value, ref long Ticks, ref int TimeZoneOffset, bool ForcePostgreFormat)
    {
      int Days = 0;
      int parsedOffset = 0;
      // The parsed Days value is discarded. An int.MaxValue in parsedOffset is treated as a
      // marker. Without ForcePostgreFormat the marker is replaced by the local UTC offset at
      // Now(), so the stored offset depends on when parsing runs. With ForcePostgreFormat the
      // marker itself is stored.
      TCustomPgTimeStamp.FromString(Self, Value, ref Days, ref Ticks, ref parsedOffset, false, true, ForcePostgreFormat);
      if (parsedOffset != int.MaxValue || ForcePostgreFormat)
        TimeZoneOffset = parsedOffset;
      else
        TimeZoneOffset = PgObjectsUni.GetUTCOffset(Elrevia.Vcl.Units.SysUtils.Now());
    }

    public override void Assign(TCustomPgTimeStamp Source)
    {
      // The base copies the shared state first. The offset is taken only from another TPgTime, so
      // assigning from another timestamp kind keeps this object's previous offset.
      base.Assign(Source);
      if (Source is TPgTime)
        FTimeZoneOffset = (Source as TPgTime).FTimeZoneOffset;
    }

    /// <summary>
    /// Ordering uses FTicks alone, so two times with equal ticks but different offsets compare
    /// equal.
    /// </summary>
    public override int Compare(TCustomPgTimeStamp Value)
    {
      int result;
      if (FTicks > Value.FTicks)
        result = 1;
      else if (FTicks < Value.FTicks)
        result = -1;
      else
        result = 0;
      return result;
    }

    /// <summary>
    /// Hidden from design-time property browsers; both accessors defer to the inherited property.
    /// </summary>
    [Browsable(false)]
    public bool HasTimeZone
    {
      get
      {
        bool result = base.HasTimeZone;
        return result;
      }
      set
      {
        base.HasTimeZone = value;
      }
    }

    /// <summary>
    /// Exposes the raw field, so it can return a nonzero value while HasTimeZone is false.
    /// </summary>
    [Browsable(false)]
    public int TimeZoneOffset
    {
      get
      {
        int result = FTimeZoneOffset;
        return result;
      }
      set
      {
        FTimeZoneOffset = value;
      }
    }

    /// <summary>
    /// Runs PgObjectsUni's static constructor before first use; FromString calls its GetUTCOffset.
    /// </summary>
    static TPgTime()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
    }
  }
}
