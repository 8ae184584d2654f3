using System;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.PgDac.Units;


namespace Devart.PgDac {

  [TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
  public abstract partial class TCustomPgTimeStamp : TSharedObject {
      
    /// <summary>
    /// Days relative to 2000-01-01: encoding that date through InternalEncodeDate yields 0, and
    /// negative values are earlier dates.
    /// </summary>
    internal int FDays;
    /// <summary>
    /// Microseconds since midnight, 0..86399999999 for ordinary values; long.MaxValue and
    /// long.MinValue are the +infinity and -infinity sentinels tested by the IsInfinity properties.
    /// </summary>
    internal long FTicks;
    internal bool FHasTimeZone;
    
    public TCustomPgTimeStamp() {
    }
    
    #region Access Methods
    
    /// <summary>
    /// Subclasses supply the string, TDateTime and TSQLTimeStamp conversions and the ordering used
    /// by Compare; the properties below only forward to these.
    /// </summary>
    internal abstract string GetAsString();
    internal abstract void SetAsString([In] string Value);
    internal abstract TDateTime GetAsDateTime();
    internal abstract void SetAsDateTime(TDateTime Value);
    internal abstract TSQLTimeStamp GetAsSQLTimeStamp();
    internal abstract void SetAsSQLTimeStamp([In] TSQLTimeStamp Value);
    public abstract int Compare(TCustomPgTimeStamp Value);
    
    [TMethodAttribute(4u)]
    internal static void InternalDecodeDate(TCustomPgTimeStamp.TimeStampContext Self, int Days, ref int Year, ref int Month, ref int Day) {
      // Days below -2451545 would make Julian negative, and the unsigned arithmetic below would
      // wrap instead of producing an earlier date.
      if (Days < -2451545)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgObjects.pas", 1117);
      uint Julian;
      uint Quad;
      uint Extra;
      int k;
      // Julian day arithmetic in uint; trace for Days 0: Julian 2483589, Quad 16, Extra 584151,
      // Julian 2483700, Quad 1700, Julian 0, k 0, then (0+306)%366+123 = 429 and k = 6800, so Year
      // 2000.
      Julian = (uint) (Days + 2451545);
      Julian += 32044;
      Quad = Julian / 146097;
      Extra = ((Julian - Quad * 146097) << 2) + 3;
      Julian = Julian + 60 + Quad * 3 + Extra / 146097;
      Quad = Julian / 1461;
      Julian -= Quad * 1461;
      k = (int) ((Julian << 2) / 1461);
      // k is 0 only in the leap year of a four-year cycle, which is why the day-of-year wraps at
      // 366 there and at 365 otherwise.
      if (k != 0) Julian = (Julian + 305) % 365;
      else Julian = (Julian + 306) % 366;
      Julian += 123;
      k += (int) (Quad << 2);
      Year = k - 4800;
      
      // Continuing the Days 0 trace: (429*2141)>>16 = 14, Day = 429 - ((7834*14)>>8) = 429 - 428 =
      // 1, Month = (14+10)%12+1 = 1, giving 2000-01-01.
      Quad = (Julian * 2141) >> 16;
      Day = (int) Julian - ((7834 * (int) Quad) >> 8);
      Month = (int) ((Quad + 10) % 12) + 1;
      
      // adjust to BC
      if (Year <= 0)
        --Year;
    }
    
    [TMethodAttribute(4u)]
    internal static void InternalDecodeTime(TCustomPgTimeStamp.TimeStampContext Self, long Ticks, ref int Hour, ref int Minute, ref int Second, ref int Microsecond) {
      
      // Ticks are microseconds, so one hour is 3600000000; e.g. 49530250000 decodes to 13 h, 45
      // min, 30 s and 250000 µs. Infinity sentinels are not filtered here, so callers check them
      // first.
      Hour = (int) (Ticks / 3600000000);
      Ticks %= 3600000000;
      Minute = (int) (Ticks / 60000000);
      Ticks %= 60000000;
      Second = (int) (Ticks / 1000000);
      Microsecond = (int) (Ticks % 1000000);
    }
    
    [TMethodAttribute(4u)]
    internal static void InternalDecodeDateTime(TCustomPgTimeStamp.TimeStampContext Self, int Days, long Ticks, ref int Year, ref int Month, ref int Day, ref int Hour, ref int Minute, ref int Second, ref int Microsecond) {
      // Each half is independent; Days carries no time and Ticks carries no date.
      InternalDecodeDate(Self, Days, ref Year, ref Month, ref Day);
      InternalDecodeTime(Self, Ticks, ref Hour, ref Minute, ref Second, ref Microsecond);
    }
    
    [TMethodAttribute(4u)]
    internal static void InternalEncodeDate(TCustomPgTimeStamp.TimeStampContext Self, ref int Days, int Year, int Month, int Day) {
      int a, b;
      bool InRange;
      // Converts a BC year such as -1 into astronomical year 0 before the range check and the
      // arithmetic, matching the decrement in InternalDecodeDate.
      if (Year < 0)
      ++Year;
      // Accepts astronomical years from -4713 November 24 up to, but not including, 5874898;
      // values outside this range would leave the range the decoder accepts.
      InRange = ((Year > (-4713)) || ((Year == (-4713)) && ((Month > 11) || ((Month == 11) && (Day >= 24))))) && (Year < 5874898);
      if (!InRange) throw new EConvertError("Value is either too large or too small for PgTimeStamp");
      if (!((Month >= 1) && (Month <= 12))) throw new EConvertError("Month is out of range");
      // DaysInAMonth receives the year cast to ushort, so for years at or below 0 it sees a
      // wrapped value.
      if (!((Day >= 1) && (Day <= Elrevia.Vcl.Units.DateUtils.DaysInAMonth((ushort) Year, (ushort) Month)))) throw new EConvertError("Day is out of range");
      // Treats January and February as months 13 and 14 of the previous year, so the leap day
      // falls at the end of the counted year and the month-length formula 7834*Month/256 stays
      // uniform.
      if (Month > 2) {
        ++Month;
        Year += 4800;
      }
      else {
        Month += 13;
        Year += 4799;
      }
      // Trace for 2000-01-01: Month 14, Year 6799, b 67, a = 2481635-32167 = 2449468, plus
      // 1699-67+16 = 2451116, plus 428 and Day 1 = 2451545, so Days = 0.
      b = Year / 100;
      a = Year * 365 - 32167;
      a = a + (Year / 4) - b + (b / 4);
      a = a + (7834 * Month / 256) + Day;
      Days = a - 2451545;
    }
    
    [TMethodAttribute(4u)]
    internal static void InternalEncodeTime(TCustomPgTimeStamp.TimeStampContext Self, ref long Ticks, int Hour, int Minute, int Second, int Microsecond) {
      // Each field is range-checked before combining, so a stored tick count always decodes back
      // to the same fields; 23:59:59.999999 is the largest value, 86399999999.
      if (!((Hour >= 0) && (Hour <= 23))) throw new EConvertError("Hour is out of range");
      if (!((Minute >= 0) && (Minute <= 59))) throw new EConvertError("Minute is out of range");
      if (!((Second >= 0) && (Second <= 59))) throw new EConvertError("Second is out of range");
      if (!((Microsecond >= 0) && (Microsecond <= 999999))) throw new EConvertError("Microsecond is out of range");
      // The arithmetic is done in long because hours in microseconds exceed the int range; e.g.
      // 13:45:30.25 → 49530 s → 49530250000.
      Ticks = ((long) Hour * 60 + Minute) * 60 + Second;
      Ticks = Ticks * 1000000 + Microsecond;
    }
    
    [TMethodAttribute(4u)]
    internal static void InternalEncodeDateTime(TCustomPgTimeStamp.TimeStampContext Self, ref int Days, ref long Ticks, int Year, int Month, int Day, int Hour, int Minute, int Second, int Microsecond) {
      // The date is encoded first; if it throws, Ticks has not been written yet.
      InternalEncodeDate(Self, ref Days, Year, Month, Day);
      InternalEncodeTime(Self, ref Ticks, Hour, Minute, Second, Microsecond);
    }
    
    #endregion
    #region Protected methods
    
    /// <summary>
    /// The offset is derived from the AsDateTime value through PgObjectsUni.GetUTCOffset rather
    /// than stored in a field, so it follows whatever the subclass conversion returns; with no time
    /// zone it is 0.
    /// </summary>
    internal virtual int GetTimeZoneOffset() {
      int Result;
      if (FHasTimeZone)
      Result = PgObjectsUni.GetUTCOffset(AsDateTime);
      else Result = 0;
      return Result;
    }
    
    internal bool GetIsInfinity() {
      bool Result;
      Result = ((FTicks == long.MaxValue) || (FTicks == long.MinValue));
      return Result;
    }
    
    internal bool GetIsPosInfinity() {
      bool Result;
      Result = (FTicks == long.MaxValue);
      return Result;
    }
    
    internal bool GetIsNegInfinity() {
      bool Result;
      Result = (FTicks == long.MinValue);
      return Result;
    }
    
    /// <summary>
    /// Clearing the flag resets the ticks to midnight only when the value is currently +infinity; a
    /// finite value or -infinity is left untouched.
    /// </summary>
    internal void SetIsPosInfinity(bool Value) {
      if (Value)
        FTicks = long.MaxValue;
      else if (GetIsPosInfinity())
        FTicks = 0;
    }
    
    /// <summary>
    /// Mirror of SetIsPosInfinity for the long.MinValue sentinel.
    /// </summary>
    internal void SetIsNegInfinity(bool Value) {
      if (Value)
        FTicks = long.MinValue;
      else if (GetIsNegInfinity())
        FTicks = 0;
    }
    
    #endregion
    #region Public methods
    
    [TMethodAttribute(4u)]
    public static string ConvertToString(TCustomPgTimeStamp.TimeStampContext Self, int Days, long Ticks, bool HasTimeZone, int TimeZoneOffset, [In] string Format) {
      string Result = default(string);
      PgDateTimeDecodeState Data = default(PgDateTimeDecodeState);
      int Offset;
      int OffsetMin;
      int OffsetHour;
      
      Data.Ticks = Ticks;
      Data.Days = Days;
      // Infinity is detected by ticks alone, whatever Days holds, and no offset or era is appended
      // to the infinity text.
      if (Data.Ticks == long.MaxValue)
        Result = "infinity";
      else if (Data.Ticks == long.MinValue)
        Result = "-infinity";
      else {
        // AppendLevel limits how deeply the nested date and time formats are expanded, and the
        // Decoded flags make each half be computed at most once per call.
        Data.AppendLevel = 0;
        Data.DateDecoded = false;
        Data.TimeDecoded = false;
        Data.sb = new StringBuilder(128);
        try {
          // An empty or null format falls back to "C", which is the short date followed by the
          // long time.
          if (!string.IsNullOrEmpty(Format)) AppendFormat(Self, ref Data, Format);
          else AppendFormat(Self, ref Data, "C");
          if (HasTimeZone) {
            // Splits the offset given in seconds; e.g. -19800 gives hour 5, remainder 1800, minute
            // 30, second 0, and prints "-05" plus the separator and "30".
            OffsetHour = Math.Abs(TimeZoneOffset) / 3600;
            Offset = Math.Abs(TimeZoneOffset) % 3600;
            OffsetMin = Offset / 60;
            Offset %= 60;
            
            if (TimeZoneOffset < 0)
              Data.sb.Append('-');
            else Data.sb.Append('+');
            AppendNumber(ref Data, OffsetHour, 2);
            // Minutes are printed whenever seconds are nonzero, so the seconds field never appears
            // without a minutes field before it.
            if ((OffsetMin != 0) || (Offset != 0)) {
              Data.sb.Append(Elrevia.Vcl.Units.SysUtils.TimeSeparator);
              AppendNumber(ref Data, OffsetMin, 2);
            }
            if (Offset != 0) {
              Data.sb.Append(Elrevia.Vcl.Units.SysUtils.TimeSeparator);
              AppendNumber(ref Data, Offset, 2);
            }
          }
          // The era suffix depends on DateDecoded, so a format that prints only time fields never
          // gets " BC" even for a negative year. Year here is already decremented so it has no
          // year zero.
          if ((Data.DateDecoded) && (Data.Year < 0))
            Data.sb.Append(" BC");
          Result = Data.sb.ToString();
        }
        finally {
          // The builder is freed in finally, so it is released even if formatting throws.
          TObjectHelper.Free(Data.sb);
        }
      }
      return Result;
    }
    
    [TMethodAttribute(4u)]
    public static void FromString(TCustomPgTimeStamp.TimeStampContext Self, [In] string Value, ref int Days, ref long Ticks, ref int TimeZoneOffset, bool DateUsed, bool TimeUsed, bool ForcePostgreFormat) {
      int Year = default(int), Month = default(int), Day = default(int);
      int Hour = default(int), Minute = default(int), Second = default(int), MicroSecond = default(int);
      PgDateTimeUsage Data = default(PgDateTimeUsage);
      
      Data.TimeUsed = TimeUsed;
      Data.DateUsed = DateUsed;
      bool DateFound;
      bool TimeFound;
      bool IsNeg;
      
      int Pos = 1;
      
      // Infinity is recognised only when a full timestamp is requested; for a date-only or
      // time-only parse the word falls through to the normal scanners.
      if ((Data.DateUsed) & (Data.TimeUsed)) {
        PgObjectsUni.ScanBlanks(Value, ref Pos);
        IsNeg = false;
        // Value is indexed directly after skipping blanks, so this step assumes at least one
        // character remains.
        if ((Value[Pos - 1] == '+') || (Value[Pos - 1] == '-')) {
          IsNeg = (Value[Pos - 1] == '-');
          Pos++;
        }
        if (PgObjectsUni.ScanString(Value, ref Pos, "INFINITY")) {
          PgObjectsUni.ScanBlanks(Value, ref Pos);
          // Any nonblank text after "infinity" is rejected.
          if (Pos <= ((Value==null)?0:Value.Length))
          ThrowParseError(ref Data);
          if (IsNeg)
            Ticks = long.MinValue;
          else Ticks = long.MaxValue;
          Days = 0;
          // int.MaxValue marks the offset as not applicable for infinity.
          TimeZoneOffset = int.MaxValue;
          return;
        }
        else Pos = 1;
      }
      
      DateFound = false;
      TimeFound = false;
      
      if (Data.DateUsed) {
        DateFound = PgObjectsUni.ScanDate(Value, ref Pos, ref Year, ref Month, ref Day, ForcePostgreFormat);
        // If no date is found, time scanning restarts from the first character, so a bare time is
        // still accepted in timestamp mode.
        if (!DateFound)
        Pos = 1;
      }
      if (Data.TimeUsed) {
        // Time is scanned only if characters remain after the date, so "2020-01-02" alone yields
        // Ticks 0.
        if (Pos <= ((Value==null)?0:Value.Length))
        TimeFound = PgObjectsUni.ScanTime(Value, ref Pos, ref Hour, ref Minute, ref Second, ref MicroSecond, ref TimeZoneOffset, ForcePostgreFormat);
      }
      if (!(DateFound | TimeFound))
      ThrowParseError(ref Data);
      // An era marker is looked for only right after a date; "BC" negates the year, and "AD" is
      // consumed and ignored.
      if (Pos <= ((Value==null)?0:Value.Length)) {
        if (DateFound) {
          if (PgObjectsUni.ScanString(Value, ref Pos, "BC"))
            Year = -Year;
          else PgObjectsUni.ScanString(Value, ref Pos, "AD");
        }
        PgObjectsUni.ScanBlanks(Value, ref Pos);
        // Any other leftover text fails the whole parse instead of being silently dropped.
        if (Pos <= ((Value==null)?0:Value.Length))
        ThrowParseError(ref Data);
      }
      if (DateFound)
        InternalEncodeDate(Self, ref Days, Year, Month, Day);
      else Days = 0;
      if (TimeFound)
        InternalEncodeTime(Self, ref Ticks, Hour, Minute, Second, MicroSecond);
      else Ticks = 0;
    }
    
    public virtual void Assign(TCustomPgTimeStamp Source) {
      // Copies the raw fields only; the time-zone offset is recomputed on demand, so it needs no
      // copy.
      FDays = Source.FDays;
      FTicks = Source.FTicks;
      FHasTimeZone = Source.FHasTimeZone;
    }
    
    public void DecodeDate(ref int Year, ref int Month, ref int Day) {
      // The class reference is passed as the context argument; the calendar helpers here do not
      // read it.
      InternalDecodeDate(TObjectHelper.ClassType(this) as TCustomPgTimeStamp.TimeStampContext, FDays, ref Year, ref Month, ref Day);
    }
    
    public void DecodeTime(ref int Hour, ref int Minute, ref int Second, ref int Microsecond) {
      InternalDecodeTime(TObjectHelper.ClassType(this) as TCustomPgTimeStamp.TimeStampContext, FTicks, ref Hour, ref Minute, ref Second, ref Microsecond);
    }
    
    public void DecodeDateTime(ref int Year, ref int Month, ref int Day, ref int Hour, ref int Minute, ref int Second, ref int Microsecond) {
      InternalDecodeDateTime(TObjectHelper.ClassType(this) as TCustomPgTimeStamp.TimeStampContext, FDays, FTicks, ref Year, ref Month, ref Day, ref Hour, ref Minute, ref Second, ref Microsecond);
    }
    
    /// <summary>
    /// Writes FDays in place by ref; a range error throws before FDays is assigned, so the old
    /// value survives.
    /// </summary>
    public void EncodeDate(int Year, int Month, int Day) {
      InternalEncodeDate(TObjectHelper.ClassType(this) as TCustomPgTimeStamp.TimeStampContext, ref FDays, Year, Month, Day);
    }
    
    public void EncodeTime(int Hour, int Minute, int Second, int Microsecond) {
      InternalEncodeTime(TObjectHelper.ClassType(this) as TCustomPgTimeStamp.TimeStampContext, ref FTicks, Hour, Minute, Second, Microsecond);
    }
    
    public void EncodeDateTime(int Year, int Month, int Day, int Hour, int Minute, int Second, int Microsecond) {
      // If the time part fails validation after the date part succeeded, FDays has already changed
      // while FTicks keeps its old value.
      InternalEncodeDateTime(TObjectHelper.ClassType(this) as TCustomPgTimeStamp.TimeStampContext, ref FDays, ref FTicks, Year, Month, Day, Hour, Minute, Second, Microsecond);
    }
    
    #endregion

    #region Properties
    
    [BrowsableAttribute(false)]
    public int Days {
      get {
        int Result = FDays;
        return Result;
      }
      // Raw setters do no validation, so any int or long, including the infinity sentinels, can be
      // stored directly.
      set { FDays = value; }
    }
    
    [BrowsableAttribute(false)]
    public long Ticks {
      get {
        long Result = FTicks;
        return Result;
      }
      set { FTicks = value; }
    }
    
    [BrowsableAttribute(false)]
    public bool HasTimeZone {
      get {
        bool Result = FHasTimeZone;
        return Result;
      }
      set { FHasTimeZone = value; }
    }
    
    [BrowsableAttribute(false)]
    public int TimeZoneOffset {
      // Read-only because the offset is derived from the value and not stored.
      get {
        int Result = GetTimeZoneOffset();
        return Result;
      }
    }
    
    [BrowsableAttribute(false)]
    public bool IsInfinity {
      get {
        bool Result = GetIsInfinity();
        return Result;
      }
      set { SetIsPosInfinity(value); }
    }
    
    [BrowsableAttribute(false)]
    public bool IsPosInfinity {
      get {
        bool Result = GetIsPosInfinity();
        return Result;
      }
      set { SetIsPosInfinity(value); }
    }
    
    [BrowsableAttribute(false)]
    public bool IsNegInfinity {
      get {
        bool Result = GetIsNegInfinity();
        return Result;
      }
      set { SetIsNegInfinity(value); }
    }
    
    [BrowsableAttribute(false)]
    public string AsString {
      get {
        string Result = GetAsString();
        return Result;
      }
      [param: In]
      set { SetAsString(value); }
    }
    
    [BrowsableAttribute(false)]
    public TDateTime AsDateTime {
      get {
        TDateTime Result = GetAsDateTime();
        return Result;
      }
      set { SetAsDateTime(value); }
    }
    
    [BrowsableAttribute(false)]
    public TSQLTimeStamp AsSQLTimeStamp {
      get {
        TSQLTimeStamp Result = GetAsSQLTimeStamp();
        return Result;
      }
      [param: In]
      set { SetAsSQLTimeStamp(value); }
    }
    #endregion

    /// <summary>
    /// Decodes into the shared state the first time a date token needs it; later tokens in this
    /// ConvertToString call reuse the fields.
    /// </summary>
    private static void EnsureDateDecoded([In] TCustomPgTimeStamp.TimeStampContext Self, [In] ref PgDateTimeDecodeState Data) {
      if (!Data.DateDecoded) {
        InternalDecodeDate(Self, Data.Days, ref Data.Year, ref Data.Month, ref Data.Day);
        Data.DateDecoded = true;
      }
    }
    
    private static void EnsureTimeDecoded([In] TCustomPgTimeStamp.TimeStampContext Self, [In] ref PgDateTimeDecodeState Data) {
      if (!Data.TimeDecoded) {
        InternalDecodeTime(Self, Data.Ticks, ref Data.Hour, ref Data.Min, ref Data.Sec, ref Data.McSec);
        Data.TimeDecoded = true;
      }
    }
    
    /// <summary>
    /// Maps the day count to 1..7 for indexing the day-name arrays after subtracting 1; Days 0
    /// (2000-01-01) gives (-1)%7 = -1, adjusted to 6, then 7, and Days 1 gives 1. The +7 fixes the
    /// negative remainders that C# gives for earlier dates.
    /// </summary>
    private static int GetDayOfWeek([In] ref PgDateTimeDecodeState Data) {
      int Result = default(int);
      Result = (Data.Days - 1) % 7;
      if (Result<0) Result = Result+7;
      Result++;
      return Result;
    }
    
    private static void AppendText([In] ref PgDateTimeDecodeState Data, [In] string S) {
      Data.sb.Append(S);
    }
    
    /// <summary>
    /// Left-pads to Count characters; longer strings are returned unchanged, so a 5-digit year is
    /// not cut.
    /// </summary>
    private static string PadWithZeros([In] string S, int Count) {
      string Result = default(string);
      
      if (((S==null)?0:S.Length) < Count)
        Result = Elrevia.Delphi.Units.System.StringOfChar('0', Count - ((S==null)?0:S.Length)) + S;
      else Result = S;
      return Result;
    }
    
    private static void AppendNumber([In] ref PgDateTimeDecodeState Data, int Number, int Digits) {
      Data.sb.Append(PadWithZeros(Elrevia.Vcl.Units.SysUtils.IntToStr(Number), Digits));
    }
    
    /// <summary>
    /// Interprets a Delphi-style format: letters are matched case-insensitively, runs of the same
    /// letter choose the field width, and quoted text is copied literally. The date and time format
    /// settings are expanded by recursive calls.
    /// </summary>
    private static void AppendFormat([In] TCustomPgTimeStamp.TimeStampContext Self, [In] ref PgDateTimeDecodeState Data, [In] string Format) {
      PgFormatScanState Fmt = default(PgFormatScanState);
      Fmt.Format = Format;
      
      char Ch;
      int i;
      int I;
      char FirstChar = ' ';
      bool AmExpected = false;
      
      // The top-level call runs at level 0 and one nested expansion runs at level 1; an expansion
      // requested at level 2 is skipped entirely, which stops formats from referring to themselves
      // without end.
      if ((!string.IsNullOrEmpty(Fmt.Format)) && (Data.AppendLevel < 2)) {
        Data.AppendLevel++;
        Fmt.CurrPos = 1;
        while (Fmt.CurrPos <= ((Fmt.Format==null)?0:Fmt.Format.Length)) {
          Fmt.Starter = Fmt.Format[(Fmt.CurrPos - 1)];
          Fmt.CurrPos++;
          Ch = Fmt.Starter;
          if (((uint)(Ch - 'a') <= (uint)('z' - 'a')))
            Ch -= (char)('a' - 'A');
          if (((uint)(Ch - 'A') <= (uint)('Z' - 'A'))) {
            // An M whose previous letter was H means minutes; non-letters such as ':' do not reset
            // FirstChar, so in "hh:mm" the mm becomes N.
            if ((Ch == 'M') && (FirstChar == 'H'))
              Ch = 'N';
            FirstChar = Ch;
          }
          switch (Ch) {
            case 'Y':
              ReadFormatRun(ref Fmt);
              EnsureDateDecoded(Self, ref Data);
              // Prints the absolute year because the era is added separately as " BC"; "yy" gives
              // the last two digits, e.g. -44 → "44".
              if (Fmt.Count <= 2)
                AppendNumber(ref Data, Math.Abs(Data.Year) % 100, 2);
              else AppendNumber(ref Data, Math.Abs(Data.Year), 4);
              break;
            
            case 'M':
              ReadFormatRun(ref Fmt);
              EnsureDateDecoded(Self, ref Data);
              I = Fmt.Count;
              // Counts 1 and 2 print the month number padded to that width; 3 prints the short
              // name; 4 or more prints the long name.
              if ((uint)(I - 1) <= (uint)1) {
                AppendNumber(ref Data, Data.Month, Fmt.Count);
              }
              else if (I == 3) {
                AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.ShortMonthNames[Data.Month - 1]);
              }
              else {
                AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.LongMonthNames[Data.Month - 1]);
              }
              break;
            
            case 'D':
              ReadFormatRun(ref Fmt);
              I = Fmt.Count;
              // D runs: 1-2 day number, 3 short day name, 4 long day name, 5 short date format, 6
              // or more long date format. The day names need no decoding because GetDayOfWeek uses
              // Days directly.
              if ((uint)(I - 1) <= (uint)1) {
                EnsureDateDecoded(Self, ref Data);
                AppendNumber(ref Data, Data.Day, Fmt.Count);
              }
              else if (I == 3) {
                AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.ShortDayNames[GetDayOfWeek(ref Data) - 1]);
              }
              else if (I == 4) {
                AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.LongDayNames[GetDayOfWeek(ref Data) - 1]);
              }
              else if (Fmt.Count == 5) {
                AppendFormat(Self, ref Data, Elrevia.Vcl.Units.SysUtils.ShortDateFormat);
              }
              else {
                AppendFormat(Self, ref Data, Elrevia.Vcl.Units.SysUtils.LongDateFormat);
              }
              break;
            
            case 'H':
              ReadFormatRun(ref Fmt);
              EnsureTimeDecoded(Self, ref Data);
              bool AtAM;
              bool Stop;
              AtAM = false;
              Stop = false;
              // Looks ahead to the next H or the first A outside quotes to decide whether a
              // 12-hour marker follows; quote characters toggle AtAM so that an A inside literal
              // text is skipped.
              for (i = Fmt.CurrPos; !Stop && (i <= ((Fmt.Format==null)?0:Fmt.Format.Length)); i++) {
                switch (Fmt.Format[(i - 1)]) {
                  case 'A':
                  case 'a':
                    if (!AtAM) {
                      if (Devart.Dac.Units.MemUtils.AnsiSameText("AM/PM", Elrevia.Delphi.Units.System.Copy(Fmt.Format, i, 5)) || Devart.Dac.Units.MemUtils.AnsiSameText("A/P", Elrevia.Delphi.Units.System.Copy(Fmt.Format, i, 3)) || Devart.Dac.Units.MemUtils.AnsiSameText("AMPM", Elrevia.Delphi.Units.System.Copy(Fmt.Format, i, 4)))
                        AmExpected = true;
                      Stop = true;
                    }
                    break;
                  
                  case '"':
                  case '\'':
                    AtAM = !AtAM;
                    break;
                  
                  case 'H':
                  case 'h':
                    Stop = true;
                    break;
                }
              }
              i = Data.Hour;
              // 12-hour conversion: hour 0 prints as 12 and 13..23 print as 1..11; 12 stays 12.
              if (AmExpected) {
                if (i == 0)
                  i = 12;
                else if (i > 12)
                  i -= 12;
              }
              if (Fmt.Count > 2)
                Fmt.Count = 2;
              AppendNumber(ref Data, i, Fmt.Count);
              break;
            
            case 'N':
              ReadFormatRun(ref Fmt);
              EnsureTimeDecoded(Self, ref Data);
              if (Fmt.Count > 2)
                Fmt.Count = 2;
              AppendNumber(ref Data, Data.Min, Fmt.Count);
              break;
            
            case 'S':
              ReadFormatRun(ref Fmt);
              EnsureTimeDecoded(Self, ref Data);
              if (Fmt.Count > 2)
                Fmt.Count = 2;
              AppendNumber(ref Data, Data.Sec, Fmt.Count);
              break;
            
            case 'T':
              ReadFormatRun(ref Fmt);
              if (Fmt.Count == 1) {
                AppendFormat(Self, ref Data, Elrevia.Vcl.Units.SysUtils.ShortTimeFormat);
              }
              else {
                AppendFormat(Self, ref Data, Elrevia.Vcl.Units.SysUtils.LongTimeFormat);
              }
              break;
            
            case 'Z':
              ReadFormatRun(ref Fmt);
              EnsureTimeDecoded(Self, ref Data);
              // Up to three Z characters print milliseconds padded to the run length; longer runs
              // always print all six microsecond digits.
              if (Fmt.Count <= 3)
                AppendNumber(ref Data, Data.McSec / 1000, Fmt.Count);
              else AppendNumber(ref Data, Data.McSec, 6);
              break;
            
            case 'A':
              EnsureTimeDecoded(Self, ref Data);
              I = Fmt.CurrPos - 1;
              if (Devart.Dac.Units.MemUtils.AnsiSameText("AM/PM", Elrevia.Delphi.Units.System.Copy(Fmt.Format, I, 5))) {
                if (Data.Hour >= 12)
                  I = I + 3;
                AppendText(ref Data, Elrevia.Delphi.Units.System.Copy(Fmt.Format, I, 2));
                Fmt.CurrPos = Fmt.CurrPos + 4;
                AmExpected = true;
              }
              else if (Devart.Dac.Units.MemUtils.AnsiSameText("A/P", Elrevia.Delphi.Units.System.Copy(Fmt.Format, I, 3))) {
                if (Data.Hour >= 12)
                  I = I + 2;
                AppendText(ref Data, Elrevia.Delphi.Units.System.Copy(Fmt.Format, I, 1));
                Fmt.CurrPos = Fmt.CurrPos + 2;
                AmExpected = true;
              }
              else if (Devart.Dac.Units.MemUtils.AnsiSameText("AMPM", Elrevia.Delphi.Units.System.Copy(Fmt.Format, I, 4))) {
                if (Data.Hour < 12)
                  AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.TimeAMString);
                else AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.TimePMString);
                Fmt.CurrPos = Fmt.CurrPos + 3;
                AmExpected = true;
              }
              else if (Devart.Dac.Units.MemUtils.AnsiSameText("AAAA", Elrevia.Delphi.Units.System.Copy(Fmt.Format, I, 4))) {
                EnsureDateDecoded(Self, ref Data);
                AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.LongDayNames[GetDayOfWeek(ref Data) - 1]);
                Fmt.CurrPos = Fmt.CurrPos + 3;
              }
              else if (Devart.Dac.Units.MemUtils.AnsiSameText("AAA", Elrevia.Delphi.Units.System.Copy(Fmt.Format, I, 3))) {
                EnsureDateDecoded(Self, ref Data);
                AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.ShortDayNames[GetDayOfWeek(ref Data) - 1]);
                Fmt.CurrPos = Fmt.CurrPos + 2;
              }
              else {
                // A lone A that starts no known marker is copied as literal text.
                AppendText(ref Data, Fmt.Starter.ToString());
              }
              break;
            
            case 'C':
              ReadFormatRun(ref Fmt);
              // "C" expands to the short date, a space and the long time; each half goes through
              // the nested-level limit.
              AppendFormat(Self, ref Data, Elrevia.Vcl.Units.SysUtils.ShortDateFormat);
              EnsureTimeDecoded(Self, ref Data);
              AppendText(ref Data, " ");
              AppendFormat(Self, ref Data, Elrevia.Vcl.Units.SysUtils.LongTimeFormat);
              break;
            
            case '/':
              // A separator equal to "\0" counts as none, and nothing is appended.
              if (Elrevia.Vcl.Units.SysUtils.DateSeparator != "\0") AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.DateSeparator);
              break;
            
            case ':':
              if (Elrevia.Vcl.Units.SysUtils.TimeSeparator != "\0") AppendText(ref Data, Elrevia.Vcl.Units.SysUtils.TimeSeparator);
              break;
            
            case '"':
            case '\'':
              i = Fmt.CurrPos;
              // Copies up to the matching quote character; an unterminated quote takes the rest of
              // the format as literal text.
              for (; ((Fmt.CurrPos <= ((Fmt.Format==null)?0:Fmt.Format.Length)) && !(Fmt.Format[Fmt.CurrPos - 1]==Fmt.Starter)); Fmt.CurrPos++);
              AppendText(ref Data, Elrevia.Delphi.Units.System.Copy(Fmt.Format, i, Fmt.CurrPos - i));
              if (Fmt.CurrPos <= ((Fmt.Format==null)?0:Fmt.Format.Length))
                Fmt.CurrPos++;
              break;
              
            default:
              AppendText(ref Data, Fmt.Starter.ToString());
              break;
          }
        }
        Data.AppendLevel--;
      }
    }
    
    private static void ReadFormatRun([In] ref PgFormatScanState Data) {
      int i = Data.CurrPos;
      // The comparison with Starter is case-sensitive, so "Yy" becomes two runs of 1. Count
      // includes the starter already consumed; e.g. "yyyy" starts with CurrPos 2 and stops at 5,
      // giving 5-2+1 = 4.
      for (; (Data.CurrPos <= ((Data.Format==null)?0:Data.Format.Length)) && (Data.Format[Data.CurrPos - 1]==Data.Starter); Data.CurrPos++);
      Data.Count = Data.CurrPos - i + 1;
    }
    
    private static void ThrowParseError([In] ref PgDateTimeUsage Data) {
      // The message names the requested kind: date-only gives DATE, time-only gives TIME, and
      // anything else gives TIMESTAMP.
      if (!Data.TimeUsed) throw new EConvertError("Invalid DATE string");
      if (!Data.DateUsed) throw new EConvertError("Invalid TIME string");
      throw new EConvertError("Invalid TIMESTAMP string");
    }
  }
  
}
