/*
 * Holds a date as a whole day count in FDays, where day 0 maps to TDateTime 36526.0, and converts
 * it to and from strings, TDateTime and TSQLTimeStamp. Each instance accessor passes the class
 * reference and FDays to a static class method. That method either does the arithmetic itself or
 * calls the shared TCustomPgTimeStamp routines with a zero time part. No time or offset is kept:
 * conversions drop the time portion, and Compare looks only at FDays.
 */
namespace Devart.PgDac
{
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Devart.PgDac.Units;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgDate : TCustomPgTimeStamp
  {
    internal override string GetAsString()
    {
      // ShortDateFormat is read from the global settings on each call, so the output follows the
      // format in effect at that moment.
      string result = TPgDate.ConvertToString(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgDate.DateFactory, FDays, Elrevia.Vcl.Units.SysUtils.ShortDateFormat);
      return result;
    }

    internal override void SetAsString([In] string Value)
    {
      TPgDate.FromString(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgDate.DateFactory, Value, ref FDays, false);
    }

    internal override TDateTime GetAsDateTime()
    {
      TDateTime result = TPgDate.ToDateTime(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgDate.DateFactory, FDays);
      return result;
    }

    internal override void SetAsDateTime(TDateTime Value)
    {
      TPgDate.FromDateTime(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgDate.DateFactory, Value, ref FDays);
    }

    internal override TSQLTimeStamp GetAsSQLTimeStamp()
    {
      bool isMinDate;
      bool isMaxDate;
      TSQLTimeStamp result;
      int year = 0;
      int month = 0;
      int day = 0;
      // A negative year becomes 0001-01-01 and a year above 9999 becomes 9999-12-31. Years 0
      // through 9999 pass through unchanged.
      this.DecodeDate(ref year, ref month, ref day);
      isMinDate = false;
      isMaxDate = false;
      if (year < default(int))
        isMinDate = true;
      else if (year > 9999)
        isMaxDate = true;
      if (isMinDate)
      {
        result.Year = (short) 1;
        result.Month = (ushort) 1;
        result.Day = (ushort) 1;
      }
      else if (isMaxDate)
      {
        result.Year = (short) 9999;
        result.Month = (ushort) 12;
        result.Day = (ushort) 31;
      }
      else
      {
        result.Year = (short) year;
        result.Month = (ushort) month;
        result.Day = (ushort) day;
      }
      // All time fields are zero whichever branch ran.
      result.Hour = default(int);
      result.Minute = default(int);
      result.Second = default(int);
      result.Fractions = default(int);
      return result;
    }

    internal override void SetAsSQLTimeStamp([In] TSQLTimeStamp Value)
    {
      TPgDate.FromSQLTimeStamp(Elrevia.Delphi.Units.System.GetClassReference(this) as TPgDate.DateFactory, Value, ref FDays);
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static TDateTime ToDateTime(TPgDate.DateFactory Self, int Days)
    {
      // Days 0 gives 36526.0 and Days -1 gives 36525.0. A result outside the TDateTime limits is
      // clamped to them rather than failing.
      TDateTime result = (TDateTime) (36526.0 + Days);
      if (result < Elrevia.Vcl.Units.SysUtils.MinDateTime())
        result = Elrevia.Vcl.Units.SysUtils.MinDateTime();
      else if (result > Elrevia.Vcl.Units.SysUtils.MaxDateTime())
        result = Elrevia.Vcl.Units.SysUtils.MaxDateTime();
      return result;
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromDateTime(TPgDate.DateFactory Self, TDateTime Value, ref int Days)
    {
      // The time part is truncated away, so 36527.75 gives Days 1.
      Days = (int) (TDateTime.op_Trunc(Value) - 36526L);
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromSQLTimeStamp(TPgDate.DateFactory Self, [In] TSQLTimeStamp Value, ref int Days)
    {
      TCustomPgTimeStamp.InternalEncodeDate(Self, ref Days, Value.Year, Value.Month, Value.Day);
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static string ConvertToString(TPgDate.DateFactory Self, int Days, [In] string Format)
    {
      // Zero ticks, no time zone and a zero offset leave Days and Format as the only inputs that
      // vary.
      string result = TCustomPgTimeStamp.ConvertToString(Self, Days, 0L, false, 0, Format);
      return result;
    }

    [TMethod(TMethodKind.mkClassProcedure)]
    public static void FromString(TPgDate.DateFactory Self, [In] string Value, ref int Days, bool ForcePostgreFormat)
    {
      long Ticks = 0L;
      int TimeZoneOffset = 0;
      // Ticks and TimeZoneOffset only receive the parser's extra outputs and are then discarded.
      // The flags here are true, false; TPgTime passes false, true and TPgTimeStamp passes true,
      // true.
      TCustomPgTimeStamp.FromString(Self, Value, ref Days, ref Ticks, ref TimeZoneOffset, true, false, ForcePostgreFormat);
    }

    /// <summary>
    /// Ordering uses FDays alone, read from any TCustomPgTimeStamp without a type check, so Value
    /// must not be null.
    /// </summary>
    public override int Compare(TCustomPgTimeStamp Value)
    {
      int result;
      if (FDays > Value.FDays)
        result = 1;
      else if (FDays < Value.FDays)
        result = -1;
      else
        result = 0;
      return result;
    }

    /// <summary>
    /// Forces PgObjectsUni's static constructor to run before this class is used; the runtime runs
    /// it at most once.
    /// </summary>
    static TPgDate()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
    }
  }
}
