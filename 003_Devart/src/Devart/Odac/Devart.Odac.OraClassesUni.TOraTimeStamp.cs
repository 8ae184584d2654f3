/*
 * Wraps one OCI datetime descriptor as a timestamp value that can be read or set as text, as a
 * TDateTime, or by date, time and zone parts. The descriptor handle lives in a pointer-sized
 * unmanaged cell (phOCIDateTime) and the null state in a two-byte unmanaged indicator
 * (FIndicator), and every accessor goes through those two cells. The descriptor is allocated
 * lazily the first time OCIDateTime is read, and FNativeHandle records whether this object
 * allocated it and must free it. Text conversion uses an OCI format string, which SetFormat builds
 * from the SysUtils date and time patterns when none is given.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using static Devart.Odac.Units.OraCallUni;
using static Devart.Odac.Units.OraClassesUni;

namespace Devart.Odac
{
  [TUnitNameAttribute("Devart.Odac.OraClassesUni")]
  public class TOraTimeStamp : TSharedObject
  {
    /// <summary>
    /// Descriptor type codes passed to OCIDescriptorAlloc and OCIDescriptorFree; FDescriptorType
    /// always holds one of them after construction, unless the default branch of the constructor
    /// runs.
    /// </summary>
    private const uint OCI_DTYPE_TIMESTAMP = 68;
    private const uint OCI_DTYPE_TIMESTAMP_TZ = 69;
    private const uint OCI_DTYPE_TIMESTAMP_LTZ = 70;

    /// <summary>
    /// Address of an unmanaged cell holding the current descriptor handle, so OCIDateTimePtr can
    /// hand out a location through which the handle is read or replaced in place.
    /// </summary>
    internal IntPtr phOCIDateTime;

    internal uint FDescriptorType;
    internal byte FPrecision;
    internal string FFormat;
    /// <summary>
    /// True only when AllocDateTime created the descriptor; handles adopted through SetOCIDateTime
    /// are left unfreed.
    /// </summary>
    internal Boolean FNativeHandle;
    /// <summary>
    /// Unmanaged two-byte null indicator: -1 means null, any other value means a value is present.
    /// </summary>
    internal IntPtr FIndicator;

    /// <summary>
    /// One-based substring with clamping, e.g. Copy("abcdef", 2, 10) gives "bcdef"; an index past
    /// the end or a non-positive count gives "".
    /// </summary>
    private static string Copy(string S, int Index, int Count)
    {
      int Len = (S != null) ? S.Length : 0;
      if (Index < 1)
        Index = 1;
      if (Index > Len || Count <= 0)
        return "";
      if (Count > Len - Index + 1)
        Count = Len - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    /// <summary>
    /// Replaces the character at a zero-based index by rebuilding the string.
    /// </summary>
    private static void SetChar(ref string S, int Index, char C)
    {
      S = S.Substring(0, Index) + C + S.Substring(Index + 1);
    }

    /// <summary>
    /// Formats the value through OCIDateTimeToText using FFormat and Precision as the
    /// fractional-second precision; a null value gives "".
    /// </summary>
    internal string GetAsString()
    {
      if (IsNull)
        return @"";
      if (string.IsNullOrEmpty(FFormat))
        SetFormat(@"");

      // Room for 255 characters at the OCI character width; ResultLength goes in as the buffer
      // size and comes back as the number of bytes written.
      uint ResultLength = (uint) (255 * SizeOfCharOCI(OCIUnicode));

      IntPtr Result = Marshal.AllocHGlobal((int) ResultLength);
      int OCIBufferLength = 0;
      IntPtr OCIFormat = StringToHGlobalOCI(FFormat, ref OCIBufferLength, OCIUnicode);
      try
      {
        {
          try
          {
            Check(OCIDateTimeToText(hOCIEnv, hOCIError, OCIDateTime, OCIFormat, (byte) OCIBufferLength,
              Precision, IntPtr.Zero, 0, ref ResultLength, Result), IntPtr.Zero);
            return PtrToStringOCI(Result, (int) ResultLength, OCIUnicode);
          }
          catch (EOraError E)
          {
            // Error code 1877 and conversion errors are turned into an empty string; every other
            // OCI error propagates.
            if (E.ErrorCode == 1877)
              return "";
            else
              throw;
          }
          catch (EConvertError)
          {
            return "";
          }
        }
      }
      finally
      {
        // Both unmanaged buffers are released whether conversion succeeded, returned early or
        // threw.
        Marshal.FreeHGlobal(Result);
        FreeStringOCI(OCIFormat, OCIUnicode);
      }
    }

    /// <summary>
    /// Parses text with FFormat into a freshly allocated descriptor; empty text only marks the
    /// value null and leaves the descriptor as it is.
    /// </summary>
    internal void SetAsString([In] string Value)
    {
      if (string.IsNullOrEmpty(Value))
        Marshal.WriteInt16(FIndicator, -1);
      else
      {
        if (string.IsNullOrEmpty(FFormat))
          SetFormat("");

        // The current handle is detached and cleared so that reading OCIDateTime below allocates a
        // new descriptor for the parse, leaving the old value intact until parsing succeeds.
        IntPtr PrevDateTime = hOCIDateTime;
        Boolean PrevNative = FNativeHandle;
        hOCIDateTime = IntPtr.Zero;
        int OCIBufferLength = 0;
        int OCIFormatLength = 0;
        IntPtr OCIValue = StringToHGlobalOCI(Value, ref OCIBufferLength, OCIUnicode);
        IntPtr OCIFormat = StringToHGlobalOCI(FFormat, ref OCIFormatLength, OCIUnicode);
        try
        {
          Check(OCIDateTimeFromText(hOCIEnv, hOCIError, OCIValue, OCIBufferLength, OCIFormat,
            (byte) OCIFormatLength, IntPtr.Zero, 0, OCIDateTime), IntPtr.Zero);

          // Marks the value non-null only after the parse succeeds.
          Marshal.WriteInt16(FIndicator, 0);
        }
        catch (Exception)
        {
          {
            // On failure the old handle and ownership flag are put back, and the new descriptor
            // takes the place of the one to be freed, with PrevNative set so the finally block
            // frees it.
            IntPtr TempDateTime = PrevDateTime;
            PrevDateTime = hOCIDateTime;
            hOCIDateTime = TempDateTime;
            FNativeHandle = PrevNative;
            PrevNative = true;
          }
          throw;
        }
        finally
        {
          FreeStringOCI(OCIValue, OCIUnicode);
          FreeStringOCI(OCIFormat, OCIUnicode);
          // On success this frees the replaced descriptor if this object owned it; on failure it
          // frees the discarded new one.
          if (PrevDateTime != IntPtr.Zero && PrevNative)
            OCIDescriptorFree(PrevDateTime, FDescriptorType);
        }
      }
    }

    /// <summary>
    /// Reads date and time parts from OCI and combines them into a TDateTime; a null value gives 0.
    /// </summary>
    internal TDateTime GetAsDateTime()
    {
      byte Hour = 0, Min = 0, Sec = 0;
      uint FSec = 0;
      short Year = 0;
      byte Month = 0, Day = 0;
      int I;

      if (IsNull)
        return (TDateTime) 0;
      GetDate(ref Year, ref Month, ref Day);
      GetTime(ref Hour, ref Min, ref Sec, ref FSec);

      TDateTime Time = SysUtils.EncodeDate((ushort) Year, Month, Day);
      {
        // OCI returns fractional seconds in nanoseconds; six divisions by ten give milliseconds,
        // e.g. 123456789 becomes 123.
        I = 6;
        do
        {
          FSec = FSec / 10;
          I -= 1;
        } while (!(I == 0));
      }
      TDateTime Time_ = SysUtils.EncodeTime(Hour, Min, Sec, (ushort) FSec);
      // Dates before the TDateTime epoch are negative, so the time fraction is subtracted to move
      // it further from zero.
      if (Time < (TDateTime) 0)
        return Time - Time_;
      else
        return Time + Time_;
    }

    /// <summary>
    /// Splits the TDateTime into parts and rebuilds the descriptor without a time zone;
    /// milliseconds are scaled to nanoseconds, e.g. 250 becomes 250000000.
    /// </summary>
    internal void SetAsDateTime(TDateTime Value)
    {
      ushort Y = 0, M = 0, D = 0;
      ushort H = 0, N = 0, S = 0, F = 0;

      SysUtils.DecodeDate(Value, ref Y, ref M, ref D);
      SysUtils.DecodeTime(Value, ref H, ref N, ref S, ref F);
      Construct((short) Y, (byte) M, (byte) D, (byte) H, (byte) N, (byte) S, (uint) F * 1000000, "");
    }

    /// <summary>
    /// Reads the zone name into a 255-byte buffer; Length goes in as the buffer size and comes back
    /// as the name length, and the buffer is read as ANSI text.
    /// </summary>
    internal string GetTimeZone()
    {
      uint Length = 255;
      IntPtr Name = Marshal.AllocHGlobal((int) Length);
      try
      {
        Check(OCIDateTimeGetTimeZoneName(hOCIEnv, hOCIError, OCIDateTime, Name, ref Length), IntPtr.Zero);
        return Marshal.PtrToStringAnsi(Name, (int) Length);
      }
      finally
      {
        Marshal.FreeHGlobal(Name);
      }
    }

    /// <summary>
    /// The handle is always read from and written to the unmanaged cell, so a value stored through
    /// OCIDateTimePtr is seen here.
    /// </summary>
    internal IntPtr GethOCIDateTime()
    {
      IntPtr Result = Marshal.ReadIntPtr(phOCIDateTime);
      return Result;
    }

    internal void SethOCIDateTime(IntPtr Value)
    {
      Marshal.WriteIntPtr(phOCIDateTime, Value);
    }

    /// <summary>
    /// Reading the handle allocates a descriptor on first use, so callers never get IntPtr.Zero
    /// unless allocation throws.
    /// </summary>
    internal IntPtr GetOCIDateTime()
    {
      AllocDateTime();
      IntPtr Result = hOCIDateTime;
      return Result;
    }

    /// <summary>
    /// Adopts an external descriptor: the owned one is freed first, and the new one is marked not
    /// owned and non-null; a zero value leaves no descriptor.
    /// </summary>
    internal void SetOCIDateTime([In] IntPtr Value)
    {
      FreeDateTime();
      hOCIDateTime = Value;
      if (Value != IntPtr.Zero)
      {
        FNativeHandle = false;
        IsNull = false;
      }
    }

    /// <summary>
    /// A descriptor is allocated for one type, so changing the type frees the current one and the
    /// next access allocates one of the new type.
    /// </summary>
    internal void SetDescriptorType([In] uint Value)
    {
      if (FDescriptorType != Value)
      {
        FreeDateTime();
        FDescriptorType = Value;
      }
    }

    internal IntPtr GetOCIDateTimePtr()
    {
      AllocDateTime();
      IntPtr Result = phOCIDateTime;
      return Result;
    }

    /// <summary>
    /// Requires an existing descriptor, then asks OCIDateTimeCheck; any non-zero validity flag
    /// raises the invalid-timestamp exception.
    /// </summary>
    internal void CheckValid()
    {
      if (hOCIDateTime == IntPtr.Zero)
        Elrevia.Delphi.Units.System.Assert(@"Assertion failure",
          @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 15369);
      {
        uint Valid = 0;
        Check(OCIDateTimeCheck(hOCIEnv, hOCIError, hOCIDateTime, ref Valid), IntPtr.Zero);
        if (Valid != 0)
          throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni),
            "Devart.Odac.OraConstsUni:SInvalidTimeStamp"));
      }
    }

    /// <summary>
    /// An empty argument derives an OCI format from ShortDateFormat and LongTimeFormat; any other
    /// argument is stored unchanged.
    /// </summary>
    internal void SetFormat([In] string AFormat)
    {
      if (string.IsNullOrEmpty(AFormat))
      {
        FFormat = "";

        {
          // Walks the date pattern with a one-based index; each case consumes its characters and
          // appends the OCI equivalent. For "dd/mm/yyyy" it yields "DD/MM/YYYY", since '/' and 'y'
          // pass through the default case uppercased.
          int I = 1;
          string Tmp = SysUtils.ShortDateFormat;
          int __Len = (Tmp != null) ? Tmp.Length : 0;
          if (I <= __Len)
          {
            do
            {
              switch (Tmp [I - 1])
              {
                // Day runs map by length: d to fmDDfm, dd to DD, ddd to DY, dddd to fmDAYfm; a
                // fifth d starts a new run.
                case 'D':
                case 'd':
                  {
                    I += 1;
                    if (I <= __Len)
                    {
                      if ((Tmp[I - 1] == 'd' || Tmp[I - 1] == 'D'))
                      {
                        I += 1;
                        if (I <= __Len)
                        {
                          if ((Tmp[I - 1] == 'd' || Tmp[I - 1] == 'D'))
                          {
                            I += 1;
                            if (I <= __Len)
                            {
                              if ((Tmp[I - 1] == 'd' || Tmp[I - 1] == 'D'))
                              {
                                I += 1;
                                FFormat += "fmDAYfm";
                                break;
                              }
                            }
                            FFormat += "DY";
                            break;
                          }
                        }
                        FFormat += "DD";
                        break;
                      }
                    }
                    FFormat += "fmDDfm";
                    break;
                  }

                // Month runs map the same way: m to fmMMfm, mm to MM, mmm to MON, mmmm to MONTH.
                case 'M':
                case 'm':
                  {
                    I += 1;
                    if (I <= __Len)
                    {
                      if ((Tmp[I - 1] == 'm' || Tmp[I - 1] == 'M'))
                      {
                        I += 1;
                        if (I <= __Len)
                        {
                          if ((Tmp[I - 1] == 'm' || Tmp[I - 1] == 'M'))
                          {
                            I += 1;
                            if (I <= __Len)
                            {
                              if ((Tmp[I - 1] == 'm' || Tmp[I - 1] == 'M'))
                              {
                                I += 1;
                                FFormat += "MONTH";
                                break;
                              }
                            }
                            FFormat += "MON";
                            break;
                          }
                        }
                        FFormat += "MM";
                        break;
                      }
                    }
                    FFormat += "fmMMfm";
                    break;
                  }

                case 'G':
                case 'g':
                  {
                    I += 1;
                    FFormat += "E";
                    break;
                  }

                case '"':
                case '\'':
                  {
                    int TmpI = I;
                    I += 1;
                    I = Elrevia.Delphi.Units.System.Pos(Tmp [TmpI - 1].ToString(), Copy(Tmp, I,
                      __Len - I + 1));
                    if (I != 0)
                    {
                      I += TmpI + 1;
                      SetChar(ref Tmp, TmpI - 1, '"');
                      SetChar(ref Tmp, I - 1 - 1, '"');
                      FFormat += Copy(Tmp, TmpI, I - TmpI);
                    }
                    else
                    {
                      I = __Len + 1;
                      FFormat = FFormat + Copy(Tmp, TmpI, I - TmpI) + @"""";
                    }
                    break;
                  }

                default:
                  {
                    FFormat += SysUtils.UpperCase(Tmp [I - 1].ToString());
                    I += 1;
                    break;
                  }
              };
            } while (!(I > __Len));
          }
        }
        // The date and time parts are joined by a single space.
        FFormat += " ";
        {
          // Walks the time pattern the same way; "hh:nn:ss" becomes "HH24:MI:SS.FF" when no AM/PM
          // marker is present and the separators are ':' and '.'.
          string Tmp = SysUtils.LongTimeFormat;
          int __Len = (Tmp != null) ? Tmp.Length : 0;
          int I = 1;
          if (I <= __Len)
          {
            do
            {
              string TimeStr;
              switch (Tmp [I - 1])
              {
                case '"':
                case '\'':
                  {
                    int TmpI = I;
                    I += 1;
                    I = Elrevia.Delphi.Units.System.Pos(Tmp [TmpI - 1].ToString(), Copy(Tmp, I,
                      __Len - I + 1));
                    if (I != 0)
                    {
                      I += TmpI + 1;
                      SetChar(ref Tmp, TmpI - 1, '"');
                      SetChar(ref Tmp, I - 1 - 1, '"');
                      FFormat += Copy(Tmp, TmpI, I - TmpI);
                    }
                    else
                    {
                      I = __Len + 1;
                      FFormat = FFormat + Copy(Tmp, TmpI, I - TmpI) + @"""";
                    }
                    break;
                  }

                case ':':
                  {
                    I += 1;
                    FFormat += SysUtils.TimeSeparator;
                    break;
                  }

                // Any run of t characters becomes the AM marker.
                case 'T':
                case 't':
                  {
                    I += 1;
                    while (I <= __Len)
                      if (!(Tmp[I - 1] == 't' || Tmp[I - 1] == 'T'))
                        break;
                      else
                        I += 1;
                    FFormat += "AM";
                    break;
                  }

                case 'H':
                case 'h':
                  {
                    // The hour switches to the 12-hour form when LongTimeFormat contains "AMPM" or
                    // "t"; a single h gets the fm modifiers, hh does not.
                    I += 1;
                    if (SysUtils.AnsiPos("AMPM", SysUtils.LongTimeFormat) == 0 && 
                      SysUtils.AnsiPos("t", SysUtils.LongTimeFormat) == 0)
                      TimeStr = "24";
                    else
                      TimeStr = "12";
                    if (I <= __Len)
                    {
                      if ((Tmp[I - 1] == 'h' || Tmp[I - 1] == 'H'))
                      {
                        I += 1;
                        FFormat = FFormat + "HH" + TimeStr;
                      }
                      else
                        FFormat = FFormat + "fmHH" + TimeStr + "fm";
                    }
                    else
                      FFormat = FFormat + "fmHH" + TimeStr + "fm";
                    break;
                  }

                // In the time pattern both n and m mean minutes; a pair maps to MI and a single
                // letter to fmMIfm.
                case 'N':
                case 'n':
                case 'M':
                case 'm':
                  {
                    I += 1;
                    if (I <= __Len)
                    {
                      if ((Tmp[I - 1] == 'n' || Tmp[I - 1] == 'N' || Tmp [I - 1] == 'm' || 
                        Tmp [I - 1] == 'M'))
                      {
                        I += 1;
                        FFormat += "MI";
                      }
                      else
                        FFormat += "fmMIfm";
                    }
                    else
                      FFormat += "fmMIfm";
                    break;
                  }

                case 'S':
                case 's':
                  {
                    I += 1;
                    // Seconds get DecimalSeparator plus FF only when the pattern has no z, since a
                    // z run adds FF itself.
                    if (SysUtils.AnsiPos("Z", SysUtils.UpperCase(Tmp)) == 0)
                      TimeStr = SysUtils.DecimalSeparator + "FF";
                    else
                      TimeStr = "";
                    if (I <= __Len)
                    {
                      if ((Tmp[I - 1] == 's' || Tmp[I - 1] == 'S'))
                      {
                        I += 1;
                        FFormat = FFormat + "SS" + TimeStr;
                      }
                      else
                        FFormat = FFormat + "fmSSfm" + TimeStr;
                    }
                    else
                      FFormat = FFormat + "fmSSfm" + TimeStr;
                    break;
                  }

                case 'z':
                case 'Z':
                  {
                    FFormat += "FF";
                    // The whole z run is consumed and produces one FF.
                    for (I += 1; I <= __Len; I ++)
                      if (!(Tmp[I - 1] == 'z' || Tmp[I - 1] == 'Z'))
                        break;
                    break;
                  }

                default:
                  {
                    // A case-insensitive "AMPM" is taken as one four-character token.
                    if (MemUtils.AnsiCompareText(@"AMPM", Copy(Tmp, I, 4)) == 0)
                    {
                      FFormat += "AM";
                      I += 4;
                    }
                    else
                    {
                      FFormat = FFormat + SysUtils.UpperCase(Tmp [I - 1].ToString());
                      I += 1;
                    }
                    break;
                  }
              };
            } while (!(I > __Len));
          }
        }
        // Only zoned timestamps get the hour and minute offset appended.
        if (FDescriptorType == OCI_DTYPE_TIMESTAMP_TZ)
          FFormat += " TZH:TZM";
      }
      else
        FFormat = AFormat;
    }

    internal IntPtr hOCIDateTime
    {
      get
      {
        IntPtr Result = GethOCIDateTime();
        return Result;
      }
      set
      {
        SethOCIDateTime(value);
      }
    }

    /// <summary>
    /// Frees the owned descriptor before the two unmanaged cells it depends on; Disposed_ makes
    /// repeated calls do nothing.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FreeDateTime();
        Marshal.FreeHGlobal(phOCIDateTime);
        Marshal.FreeHGlobal(FIndicator);    
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Allocates only when no descriptor exists, initialising OCI first if needed, and marks it
    /// owned.
    /// </summary>
    public void AllocDateTime()
    {
      if (hOCIDateTime == IntPtr.Zero)
      {
        if (!OCIInited)
          OCIInit();
        {
          IntPtr NewDateTime;
          NewDateTime = hOCIDateTime;
          Check(OCIDescriptorAlloc(hOCIEnv, ref NewDateTime, FDescriptorType, 0, IntPtr.Zero), IntPtr.Zero);
          hOCIDateTime = NewDateTime;
        }
        FNativeHandle = true;
      }
    }

    /// <summary>
    /// Frees only owned descriptors but always clears the handle and marks the value null when one
    /// existed.
    /// </summary>
    public void FreeDateTime()
    {
      if (hOCIDateTime != IntPtr.Zero)
      {
        if (FNativeHandle)
          Check(OCIDescriptorFree(hOCIDateTime, FDescriptorType), IntPtr.Zero);
        hOCIDateTime = IntPtr.Zero;
        Marshal.WriteInt16(FIndicator, -1);
        FNativeHandle = false;
      }
    }

    public override void Disconnect()
    {
      FreeDateTime();
    }

    /// <summary>
    /// DescriptorType is copied before AllocDateTime so the destination's descriptor matches the
    /// source type; the value itself is copied by OCI only when the source is not null.
    /// </summary>
    public void AssignTo(TOraTimeStamp Dest)
    {
      Dest.DescriptorType = DescriptorType;
      Dest.AllocDateTime();
      Dest.Format = Format;
      Dest.Precision = Precision;
      Marshal.WriteInt16(Dest.FIndicator, Marshal.ReadInt16(FIndicator));

      if (!IsNull)
        Check(OCIDateTimeAssign(hOCIEnv, hOCIError, OCIDateTime, Dest.OCIDateTime), IntPtr.Zero);
    }

    /// <summary>
    /// Both OCIDateTime reads allocate descriptors if missing; the result is the OCI comparison
    /// result.
    /// </summary>
    public int Compare(TOraTimeStamp Dest)
    {
      int Result = 0;
      Check(OCIDateTimeCompare(hOCIEnv, hOCIError, OCIDateTime, Dest.OCIDateTime, ref Result), IntPtr.Zero);
      return Result;
    }

    public Boolean GetIsNull()
    {
      short I = Marshal.ReadInt16(FIndicator);
      Boolean Result = I == -1;
      return Result;
    }

    public void SetIsNull(Boolean Value)
    {
      if (Value)
        Marshal.WriteInt16(FIndicator, -1);
      else
        Marshal.WriteInt16(FIndicator, 0);
    }

    /// <summary>
    /// Rebuilds the value from parts; an empty zone passes a null pointer and zero length.
    /// </summary>
    public void Construct(short Year, byte Month, byte Day, byte Hour, byte Min, byte Sec, uint FSec,
      string TimeZone)
    {
      int TimeZoneLength = 0;
      IntPtr OCITimeZone;

      if (!string.IsNullOrEmpty(TimeZone))
        OCITimeZone = StringToHGlobalOCI(TimeZone, ref TimeZoneLength, OCIUnicode);
      else
      {
        OCITimeZone = IntPtr.Zero;
        TimeZoneLength = 0;
      }
      int Inspected;
      Inspected = OCIDateTimeConstruct(hOCIEnv, hOCIError, OCIDateTime, Year, Month, Day, Hour, Min, Sec, FSec, OCITimeZone, TimeZoneLength);
      // The zone text is freed before Check so it is released even when construction fails.
      FreeStringOCI(OCITimeZone, OCIUnicode);
      Check(Inspected, IntPtr.Zero);

      // Construction marks the value non-null.
      Marshal.WriteInt16(FIndicator, 0);
    }

    public void GetDate(ref short Year, ref byte Month, ref byte Day)
    {
      Check(OCIDateTimeGetDate(hOCIEnv, hOCIError, OCIDateTime, ref Year, ref Month, ref Day), IntPtr.Zero);
    }

    /// <summary>
    /// Keeps the current time and, for zoned types, the current zone; an OCI error while reading
    /// the zone is ignored and the zone stays empty.
    /// </summary>
    public void SetDate(short Year, byte Month, byte Day)
    {
      byte Hour = 0, Min = 0, Sec = 0;
      uint FSec = 0;
      string TimeZone = "";
      GetTime(ref Hour, ref Min, ref Sec, ref FSec);
      if (DescriptorType != OCI_DTYPE_TIMESTAMP)
      {
        try
        {
          TimeZone = this.TimeZone;
        }
        catch (EOraError)
        {
        }
      }
      Construct(Year, Month, Day, Hour, Min, Sec,
          FSec, TimeZone);
    }

    public void GetTime(ref byte Hour, ref byte Min, ref byte Sec, ref uint FSec)
    {
      Check(OCIDateTimeGetTime(hOCIEnv, hOCIError, OCIDateTime, ref Hour, ref Min, ref Sec,
        ref FSec), IntPtr.Zero);
    }

    /// <summary>
    /// Keeps the current date and, for zoned types, the zone; unlike SetDate, an error reading the
    /// zone propagates.
    /// </summary>
    public void SetTime(byte Hour, byte Min, byte Sec, uint FSec)
    {
      short Year = 0;
      byte Month = 0, Day = 0;

      GetDate(ref Year, ref Month, ref Day);
      string TimeZone = "";

      if (DescriptorType != OCI_DTYPE_TIMESTAMP)
        TimeZone = this.TimeZone;
      Construct(Year, Month, Day, Hour, Min, Sec, FSec, TimeZone);
    }

    public void GetTimeZoneOffset(ref sbyte Hour, ref sbyte Min)
    {
      Check(OCIDateTimeGetTimeZoneOffset(hOCIEnv, hOCIError, OCIDateTime, ref Hour, ref Min),
        IntPtr.Zero);
    }

    /// <summary>
    /// Builds the zone as signed hour and minute text, e.g. 5 and 30 give "+5:+30" and -3 and 0
    /// give "-3:+0", then rebuilds the value and validates it.
    /// </summary>
    public void SetTimeZoneOffset(sbyte TZHour, sbyte TZMin)
    {
      short Year = 0;
      byte Month = 0, Day = 0;
      byte Hour = 0, Min = 0, Sec = 0;
      uint FSec = 0;
      string ZoneString;

      GetDate(ref Year, ref Month, ref Day);
      GetTime(ref Hour, ref Min, ref Sec, ref FSec);
      ZoneString = "";
      if (TZHour >= 0)
        ZoneString = ZoneString + "+";
      ZoneString = ZoneString + SysUtils.IntToStr(TZHour) + ":";
      if (TZMin >= 0)
        ZoneString = ZoneString + "+";
      ZoneString = ZoneString + SysUtils.IntToStr(TZMin);
      Construct(Year, Month, Day, Hour, Min, Sec, FSec, ZoneString);
      CheckValid();
    }

    [BrowsableAttribute(false)]
    public uint DescriptorType
    {
      get
      {
        return FDescriptorType;
      }
      [param: In] set
      {
        SetDescriptorType(value);
      }
    }

    [BrowsableAttribute(false)]
    public IntPtr OCIDateTime
    {
      get
      {
        IntPtr Result = GetOCIDateTime();
        return Result;
      }
      [param: In] set
      {
        SetOCIDateTime(value);
      }
    }

    [BrowsableAttribute(false)]
    public IntPtr OCIDateTimePtr
    {
      get
      {
        IntPtr Result = GetOCIDateTimePtr();
        return Result;
      }
    }

    [BrowsableAttribute(false)]
    public string Format
    {
      get
      {
        return FFormat;
      }
      [param: In] set
      {
        SetFormat(value);
      }
    }

    [BrowsableAttribute(false)]
    public byte Precision
    {
      get
      {
        return FPrecision;
      }
      set
      {
        FPrecision = value;
      }
    }

    [BrowsableAttribute(false)]
    public string TimeZone
    {
      get
      {
        string Result = GetTimeZone();
        return Result;
      }
    }

    [BrowsableAttribute(false)]
    public string AsString
    {
      get
      {
        string Result = GetAsString();
        return Result;
      } 
      [param: In] set
      {
        SetAsString(value);
      }
    }

    [BrowsableAttribute(false)]
    public TDateTime AsDateTime
    {
      get
      {
        TDateTime Result = GetAsDateTime();
        return Result;
      }
      set
      {
        SetAsDateTime(value);
      }
    }

    [BrowsableAttribute(false)]
    public Boolean IsNull
    {
      get
      {
        Boolean Result = GetIsNull();
        return Result;
      }
      set
      {
        SetIsNull(value);
      }
    }

    /// <summary>
    /// Creates the handle cell (initially zero) and the indicator (initially null), sets precision
    /// 6, and chooses the descriptor type from DataType.
    /// </summary>
    public TOraTimeStamp(ushort DataType)
      : base()
    {
      phOCIDateTime = Marshal.AllocHGlobal(IntPtr.Size);
      Marshal.WriteIntPtr(phOCIDateTime, IntPtr.Zero);
      FIndicator = Marshal.AllocHGlobal(2);
      Marshal.WriteInt16(FIndicator, -1);

      FPrecision = 6;
      hOCIDateTime = IntPtr.Zero;
      switch (DataType)
      {
        case 31:
        case 109:
        {
          FDescriptorType = OCI_DTYPE_TIMESTAMP;
          break;
        }

        case 110:
        {
          FDescriptorType = OCI_DTYPE_TIMESTAMP_TZ;
          break;
        }

        case 111:
        {
          // For this data type the descriptor type depends on the OldTimeStampLTZRepresentation
          // setting.
          if (!OldTimeStampLTZRepresentation)
            FDescriptorType = OCI_DTYPE_TIMESTAMP;
          else
            FDescriptorType = OCI_DTYPE_TIMESTAMP_LTZ;
          break;
        }

        default:
        {
          Elrevia.Delphi.Units.System.Assert(@"Assertion failure",
            @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 15062);
          break;
        }
      };
    }
  }
}
