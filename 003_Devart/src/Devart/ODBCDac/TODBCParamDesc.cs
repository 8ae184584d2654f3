/*
 * Stages one parameter's value in unmanaged memory for ODBC: AllocBuffer sizes a native buffer
 * from GetBufferSize, WriteBuffer encodes the value into it and puts the byte length or a marker
 * into the separate indicator cell, and ReadBuffer later turns what the driver left there back
 * into FData. The instance owns both native blocks and frees them in Dispose. FIndicator never
 * moves after construction, while FBuffer is replaced only when AllocBuffer has to grow it.
 * AllocBuffer must run for the current value before WriteBuffer, because every write assumes the
 * buffer holds at least GetBufferSize bytes.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;

namespace Devart.ODBCDac
{
  /// <summary>
  /// A parameter with the buffer and length/indicator cell bound by SQLBindParameter. The buffer
  /// holds the value in the C type TODBCCommand.GetCDataType gives for its data type; long data
  /// that is not a blob object is sent at execution instead (FakeBuffer).
  /// </summary>
  [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
  public class TODBCParamDesc : TParamDesc
  {
    /// <summary>
    /// Native block from AllocHGlobal; IntPtr.Zero until AllocBuffer first runs and again after
    /// FreeBuffer.
    /// </summary>
    internal IntPtr FBuffer;
    /// <summary>
    /// Allocated size of FBuffer in bytes. AllocBuffer compares against it to decide whether to
    /// reallocate, and ReadBuffer caps every length it reads with it.
    /// </summary>
    internal int FBufferSize;
    /// <summary>
    /// SQLLEN cell: the byte length of the value, SQL_NULL_DATA or SQL_DATA_AT_EXEC.
    /// </summary>
    internal IntPtr FIndicator;
    /// <summary>
    /// Timestamps carry milliseconds in their fraction when set.
    /// </summary>
    protected internal bool FEnableMSec;

    /// <summary>
    /// Forces ODBCClassesUni's static constructor to run before any parameter of this type is used.
    /// </summary>
    static TODBCParamDesc()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
    }

    public TODBCParamDesc()
      : base()
    {
      // One pointer-sized cell, matching SQLLEN in both 32- and 64-bit processes; it is allocated
      // once and kept until Dispose.
      FIndicator = Marshal.AllocHGlobal(IntPtr.Size);
      // Starts as a zero length instead of uninitialised memory.
      Marshal.WriteIntPtr(FIndicator, IntPtr.Zero);
      FEnableMSec = true;
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        // The native buffer and the indicator are released before control passes to base.Dispose.
        FreeBuffer();
        Marshal.FreeHGlobal(FIndicator);
        base.Dispose();
      }
    }

    internal void FreeBuffer()
    {
      if (FBuffer != IntPtr.Zero)
        Marshal.FreeHGlobal(FBuffer);
      // Resetting both fields makes a second call harmless and forces the next AllocBuffer to
      // allocate afresh.
      FBuffer = IntPtr.Zero;
      FBufferSize = 0;
    }

    /// <summary>
    /// A value counts as null in three ways: the null flag is set, FData holds no object, or FData
    /// holds a variant null.
    /// </summary>
    internal bool ValueIsNull()
    {
      return GetNull() || FData == null || Elrevia.Vcl.Units.Variants.VarIsNull(FData);
    }

    internal void SetIndicator(int Value)
    {
      // The int is widened to pointer size with its sign, so negative markers keep their value in
      // the SQLLEN cell.
      Marshal.WriteIntPtr(FIndicator, (IntPtr)Value);
    }

    /// <summary>
    /// The blob held by the value, null for any other value.
    /// </summary>
    public TBlob GetBlob()
    {
      TBlob Result = FData as TBlob;
      return Result;
    }

    /// <summary>
    /// Returns an empty string for a null value, so the sizing and writing code never gets null.
    /// </summary>
    internal string ValueText()
    {
      if (ValueIsNull())
        return "";
      return Elrevia.Vcl.Units.Variants.VarToStr(FData);
    }

    /// <summary>
    /// Buffer size in bytes for the data type: the larger of the declared size and the current
    /// value for text and bytes, the C record size for the fixed types.
    /// </summary>
    internal int GetBufferSize()
    {
      int Len;
      // Text and byte sizes take the current value into account as well as FSize, so a value
      // longer than the declared size still fits.
      switch (FDataType)
      {
        case 1:
        case 14:
        case 20:
          // Text counted in Encoding.Default bytes plus one terminator byte; with FSize 10 and
          // value "abc" the size is max(10, 3) + 1 = 11.
          Len = Math.Max(FSize, Encoding.Default.GetByteCount(ValueText()));
          return Len + 1;
        case 25:
        case 26:
        case 30:
          // UTF-16 text: characters plus a terminator, two bytes each; with FSize 3 and value
          // "hello" the size is (max(3, 5) + 1) * 2 = 12.
          Len = Math.Max(FSize, ValueText().Length);
          return (Len + 1) * 2;
        case 13:
        case 21:
        case 22:
        case 23:
          // Raw bytes need no terminator; a value that is not a byte array counts as zero length
          // here, so FSize alone decides.
          byte[] Bytes = FData as byte[];
          return Math.Max(FSize, Bytes != null ? Bytes.Length : 0);
        case 2:
          return 1;
        case 3:
        case 9:
        case 10:
          return 2;
        case 4:
          return 4;
        case 5:
        case 11:
        case 12:
          return 8;
        case 6:
          return Marshal.SizeOf(typeof(TSQLDateStruct));
        case 7:
          return Marshal.SizeOf(typeof(TSQLTimeStruct));
        case 8:
          return Marshal.SizeOf(typeof(TSQLTimeStampStruct));
        case 29:
          return 39;
        // Every code outside the cases above is one that WriteBuffer sends as decimal text in its
        // default branch; such codes get a fixed 256 bytes.
        default:
          return 256;
      }
    }

    /// <summary>
    /// The buffer only grows; its content is not kept.
    /// </summary>
    public void AllocBuffer()
    {
      // Math.Max keeps the allocation nonzero when bytes with FSize 0 and no data give a size of
      // 0.
      int Size = Math.Max(GetBufferSize(), 1);
      // Example: an 11-byte buffer is kept when 8 bytes are needed, but is replaced by a fresh
      // 20-byte block when 20 are needed.
      if (FBufferSize < Size)
      {
        FreeBuffer();
        FBuffer = Marshal.AllocHGlobal(Size);
        FBufferSize = Size;
      }
    }

    /// <summary>
    /// The caller must supply a buffer of at least Bytes.Length + TerminatorSize bytes, which
    /// AllocBuffer gives when it sized the same value.
    /// </summary>
    internal void WriteBytes(byte[] Bytes, bool Terminated, int TerminatorSize)
    {
      Marshal.Copy(Bytes, 0, FBuffer, Bytes.Length);
      // Zero bytes follow the data; the indicator set afterwards counts only the data, not the
      // terminator.
      if (Terminated)
        for (int i = 0; i < TerminatorSize; i++)
          Marshal.WriteByte(FBuffer, Bytes.Length + i, 0);
      SetIndicator(Bytes.Length);
    }

    /// <summary>
    /// Writes the value into the buffer and its length into the indicator. Long data that is not a
    /// blob object is sent at execution when InputOnly (FakeBuffer). For numbers sent as text
    /// (type 28) Size and Scale return the digits before and after the point.
    /// </summary>
    public void WriteBuffer(bool InputOnly, bool EmptyStringAllowed, ref bool FakeBuffer, ref int Size, ref int Scale)
    {
      // Cleared first, so a null or fixed-size value never keeps a data-at-execution flag left
      // from an earlier call.
      FakeBuffer = false;
      // For a null value only the indicator is written; the buffer, Size and Scale keep their
      // earlier contents.
      if (ValueIsNull())
      {
        SetIndicator(ODBCCallUni.SQL_NULL_DATA);
        return;
      }
      switch (FDataType)
      {
        case 13:
        case 14:
        case 30:
          TBlob Blob = GetBlob();
          // When a blob object is present, only its size goes into the indicator and nothing is
          // copied into FBuffer.
          if (Blob != null)
            SetIndicator((int)Blob.Size);
          else if (InputOnly)
          {
            // The caller then has to supply the value at execution time instead of from the
            // buffer.
            FakeBuffer = true;
            SetIndicator(ODBCCallUni.SQL_DATA_AT_EXEC);
          }
          else
            WriteBytes(FDataType == 30 ? Encoding.Unicode.GetBytes(ValueText()) : Encoding.Default.GetBytes(ValueText()), false, 0);
          break;
        case 1:
        case 20:
        case 29:
          string S = ValueText();
          // Drivers that refuse empty strings get NULL instead.
          if (S == "" && !EmptyStringAllowed)
            SetIndicator(ODBCCallUni.SQL_NULL_DATA);
          else
            WriteBytes(Encoding.Default.GetBytes(S), true, 1);
          break;
        case 25:
        case 26:
          string W = ValueText();
          if (W == "" && !EmptyStringAllowed)
            SetIndicator(ODBCCallUni.SQL_NULL_DATA);
          else
            WriteBytes(Encoding.Unicode.GetBytes(W), true, 2);
          break;
        case 21:
        case 22:
        case 23:
          // A value that is not a byte array falls back to its text, encoded with
          // Encoding.Default.
          byte[] Bytes = FData as byte[];
          WriteBytes(Bytes ?? Encoding.Default.GetBytes(ValueText()), false, 0);
          break;
        case 2:
          Marshal.WriteByte(FBuffer, Convert.ToByte(FData));
          SetIndicator(1);
          break;
        case 3:
          Marshal.WriteInt16(FBuffer, Convert.ToInt16(FData));
          SetIndicator(2);
          break;
        case 9:
          // Unsigned 16-bit values are stored by bit pattern, so 65535 is written as the short -1.
          Marshal.WriteInt16(FBuffer, unchecked((short)Convert.ToUInt16(FData)));
          SetIndicator(2);
          break;
        case 10:
          // Booleans are written as a 16-bit 0 or 1.
          Marshal.WriteInt16(FBuffer, (short)(Convert.ToBoolean(FData) ? 1 : 0));
          SetIndicator(2);
          break;
        case 4:
          Marshal.WriteInt32(FBuffer, Convert.ToInt32(FData));
          SetIndicator(4);
          break;
        case 11:
          Marshal.WriteInt64(FBuffer, Convert.ToInt64(FData));
          SetIndicator(8);
          break;
        case 5:
        case 12:
          // The double's bits are written as one 64-bit integer, which copies the eight bytes
          // unchanged.
          Marshal.WriteInt64(FBuffer, BitConverter.DoubleToInt64Bits(Convert.ToDouble(FData)));
          SetIndicator(8);
          break;
        case 6:
        case 7:
        case 8:
          // The variant is converted to a DateTime first, and WriteDateTime picks the struct
          // layout from FDataType.
          WriteDateTime((DateTime)Elrevia.Vcl.Units.Variants.VarToDateTime(FData));
          break;
        default:
          // Numbers go as text with a point: 12.50 gives Size 4 and Scale 2.
          string N = Convert.ToDecimal(FData).ToString(CultureInfo.InvariantCulture);
          // Trace for -3.125: Point is 2, so Scale is 6 - 2 - 1 = 3; the unsigned digits "3.125"
          // are 5 long, so Size is 4. The sign counts toward neither.
          int Point = N.IndexOf('.');
          string Digits = N.TrimStart('-');
          Scale = Point >= 0 ? N.Length - Point - 1 : 0;
          Size = Digits.Length - (Point >= 0 ? 1 : 0);
          // ASCII is enough here, because invariant-culture decimal text holds only digits, a
          // minus sign and a point.
          WriteBytes(Encoding.ASCII.GetBytes(N), true, 1);
          break;
      }
    }

    /// <summary>
    /// WriteBuffer calls this only for codes 6, 7 and 8; any code other than 6 and 7 is written as
    /// a timestamp.
    /// </summary>
    internal void WriteDateTime(DateTime Value)
    {
      switch (FDataType)
      {
        case 6:
          TSQLDateStruct D = new TSQLDateStruct();
          D.Year = (short)Value.Year;
          D.Month = (ushort)Value.Month;
          D.Day = (ushort)Value.Day;
          Marshal.StructureToPtr(D, FBuffer, false);
          SetIndicator(Marshal.SizeOf(typeof(TSQLDateStruct)));
          break;
        case 7:
          TSQLTimeStruct T = new TSQLTimeStruct();
          T.Hour = (ushort)Value.Hour;
          T.Minute = (ushort)Value.Minute;
          T.Second = (ushort)Value.Second;
          Marshal.StructureToPtr(T, FBuffer, false);
          SetIndicator(Marshal.SizeOf(typeof(TSQLTimeStruct)));
          break;
        // With FEnableMSec set, 250 ms becomes a fraction of 250,000,000; ticks below a
        // millisecond are dropped.
        default:
          TSQLTimeStampStruct TS = new TSQLTimeStampStruct();
          TS.Year = (short)Value.Year;
          TS.Month = (ushort)Value.Month;
          TS.Day = (ushort)Value.Day;
          TS.Hour = (ushort)Value.Hour;
          TS.Minute = (ushort)Value.Minute;
          TS.Second = (ushort)Value.Second;
          // The fraction counts nanoseconds.
          TS.Fraction = FEnableMSec ? (uint)Value.Millisecond * 1000000 : 0;
          Marshal.StructureToPtr(TS, FBuffer, false);
          SetIndicator(Marshal.SizeOf(typeof(TSQLTimeStampStruct)));
          break;
      }
    }

    /// <summary>
    /// Reads the value the driver left in the buffer for an output parameter. Long data was
    /// written into the blob itself, only its length is taken here.
    /// </summary>
    public void ReadBuffer()
    {
      // The indicator now holds what the driver returned: a byte length or the null marker.
      int Len = (int)Marshal.ReadIntPtr(FIndicator);
      if (Len == ODBCCallUni.SQL_NULL_DATA)
      {
        SetNull(true);
        return;
      }
      // Set directly, so any earlier null state is cleared for a non-null result.
      FIsNull = false;
      switch (FDataType)
      {
        case 13:
        case 14:
        case 30:
          TBlob Blob = GetBlob();
          // The blob's first piece must exist. Its Used count is capped at the piece size, so a
          // reported length of 10000 with a 4096-byte piece records 4096.
          if (Blob != null && (IntPtr)Blob.FirstPiece() != IntPtr.Zero)
          {
            PPieceHeader Piece = Blob.FirstPiece();
            Piece.Used = Math.Min(Len, Piece.Size);
          }
          break;
        case 1:
        case 20:
        case 29:
          // The read is capped at FBufferSize, so a reported length larger than the buffer never
          // reads past its end.
          FData = Marshal.PtrToStringAnsi(FBuffer, Math.Min(Len, FBufferSize));
          break;
        case 25:
        case 26:
          // The byte length is halved to get a UTF-16 character count: 10 bytes give 5 characters.
          FData = Marshal.PtrToStringUni(FBuffer, Math.Min(Len, FBufferSize) / 2);
          break;
        case 21:
        case 22:
        case 23:
          byte[] Bytes = new byte[Math.Min(Len, FBufferSize)];
          Marshal.Copy(FBuffer, Bytes, 0, Bytes.Length);
          FData = Bytes;
          break;
        case 2:
          FData = Marshal.ReadByte(FBuffer);
          break;
        case 3:
          FData = Marshal.ReadInt16(FBuffer);
          break;
        case 9:
          // Undoes WriteBuffer's bit-pattern store, so -1 reads back as 65535.
          FData = unchecked((ushort)Marshal.ReadInt16(FBuffer));
          break;
        case 10:
          FData = Marshal.ReadInt16(FBuffer) != 0;
          break;
        case 4:
          FData = Marshal.ReadInt32(FBuffer);
          break;
        case 11:
          FData = Marshal.ReadInt64(FBuffer);
          break;
        case 5:
        case 12:
          FData = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FBuffer));
          break;
        case 6:
          TSQLDateStruct D = (TSQLDateStruct)Marshal.PtrToStructure(FBuffer, typeof(TSQLDateStruct));
          FData = (TDateTime)new DateTime(D.Year, D.Month, D.Day);
          break;
        case 7:
          TSQLTimeStruct T = (TSQLTimeStruct)Marshal.PtrToStructure(FBuffer, typeof(TSQLTimeStruct));
          // A time becomes a fraction of a day: 06:00:00 gives 0.25.
          FData = new TDateTime(new TimeSpan(T.Hour, T.Minute, T.Second).TotalDays);
          break;
        case 8:
          TSQLTimeStampStruct TS = (TSQLTimeStampStruct)Marshal.PtrToStructure(FBuffer, typeof(TSQLTimeStampStruct));
          // The nanosecond fraction is divided down to milliseconds, so 123,456,789 gives 123.
          FData = (TDateTime)new DateTime(TS.Year, TS.Month, TS.Day, TS.Hour, TS.Minute, TS.Second, (int)(TS.Fraction / 1000000));
          break;
        default:
          // Parsed with the invariant culture, the same culture WriteBuffer uses to produce this
          // text.
          FData = decimal.Parse(Marshal.PtrToStringAnsi(FBuffer, Math.Min(Len, FBufferSize)), CultureInfo.InvariantCulture);
          break;
      }
    }

    /// <summary>
    /// Class reference for TODBCParamDesc: it records that type's handle and links to the base
    /// parameter class reference as its parent.
    /// </summary>
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCParamDescFactory : TParamDesc.ParamDescFactory
    {
      public static new ODBCParamDescFactory Instance;
      public ODBCParamDescFactory()
      {
        FInstanceTypeHandle = typeof(TODBCParamDesc).TypeHandle;
        FClassParent = TParamDesc.ParamDescFactory.Instance;
      }
      static ODBCParamDescFactory()
      {
        // The singleton exists before TODBCParamDesc's static constructor is forced to run.
        Instance = new ODBCParamDescFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCParamDesc).TypeHandle);
      }
      public override object CreateInstance() { return new TODBCParamDesc(); }
    }
  }
}
