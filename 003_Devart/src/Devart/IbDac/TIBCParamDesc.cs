/*
 * Moves one statement parameter between .NET values and the native XSQLVAR layout. WriteSQLVAR
 * converts FData into FBuffer in the type the server described. It then points the SQLVAR at that
 * buffer and at the two-byte null indicator, sending text or a newly written blob ID where no
 * direct conversion applies. ReadSQLVAR does the reverse for output columns, producing decimals,
 * TDateTime values, strings or unread blob objects. FBuffer grows on demand through AllocBuffer,
 * FIndicator lives as long as the object, and Dispose frees both.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
  /// <summary>
  /// A parameter with the native buffer and null indicator its SQLVAR points to while the
  /// statement runs. The server describes each parameter's type; the value is converted to it.
  /// </summary>
  public partial class TIBCParamDesc
  {
    /// <summary>
    /// Zero until the first AllocBuffer; FBufferSize holds its capacity, not the length of the
    /// current value.
    /// </summary>
    internal IntPtr FBuffer;
    internal int FBufferSize;
    internal IntPtr FIndicator;

    static TIBCParamDesc()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
    }

    public TIBCParamDesc()
      : base()
    {
      FIndicator = Marshal.AllocHGlobal(2);
      Marshal.WriteInt16(FIndicator, 0);
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        if (FBuffer != IntPtr.Zero)
          Marshal.FreeHGlobal(FBuffer);
        Marshal.FreeHGlobal(FIndicator);
        base.Dispose();
      }
    }

    /// <summary>
    /// The buffer only grows; its content is not kept.
    /// </summary>
    internal void AllocBuffer(int Size)
    {
      // An empty request, such as an empty string, still gets one byte, so FBuffer is never zero
      // after this call.
      if (Size < 1)
        Size = 1;
      // Example: with capacity 8, a request for 4 keeps the block, while a request for 12 frees it
      // and allocates 12.
      if (FBufferSize < Size)
      {
        if (FBuffer != IntPtr.Zero)
          Marshal.FreeHGlobal(FBuffer);
        FBuffer = Marshal.AllocHGlobal(Size);
        FBufferSize = Size;
      }
    }

    internal bool ValueIsNull()
    {
      // Null if the flag is set, if FData is a variant null, or if FData is a null reference.
      return GetNull() || Elrevia.Vcl.Units.Variants.VarIsNull(FData) || FData == null;
    }

    /// <summary>
    /// Scaled integers hold the value times 10^-sqlscale, e.g. 12.5 in NUMERIC(9,2) is 1250.
    /// </summary>
    internal static long ToScaled(object Value, short Scale)
    {
      // Multiplies by 10 once per unit of negative scale; a zero or positive scale leaves the
      // value unscaled.
      decimal D = Convert.ToDecimal(Value);
      for (int i = 0; i < -Scale; i++)
        D = D * 10;
      // Halves round away from zero: 12.345 at scale -2 becomes 1234.5, then 1235, and -12.345
      // becomes -1235. The cast to long throws OverflowException outside the long range.
      return (long)Math.Round(D, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Points SQLVAR at this parameter's buffer and writes the value in the type the server
    /// described. Text and types without a conversion here go as text, which the server converts.
    /// </summary>
    internal void WriteSQLVAR(TSQLVARAccessor SQLVAR, TGDSCommand Command)
    {
      // Captured before the branches below rewrite sqltype.
      short SQLType = SQLVAR.sqltype;
      SQLVAR.sqlind = FIndicator;
      if (ValueIsNull())
      {
        AllocBuffer(SQLVAR.sqllen);
        // Setting the low bit marks the variable nullable so the indicator counts. The buffer is
        // sized to sqllen so that sqldata still points at valid memory.
        SQLVAR.sqltype = (short)(SQLType | 1);
        SQLVAR.sqldata = FBuffer;
        Marshal.WriteInt16(FIndicator, -1);
        return;
      }
      Marshal.WriteInt16(FIndicator, 0);
      switch (SQLType)
      {
        case SQL.SQL_SHORT:
          AllocBuffer(2);
          // Example: 3.14159 with sqlscale -3 becomes 3141.59, which rounds to 3142.
          Marshal.WriteInt16(FBuffer, (short)ToScaled(FData, SQLVAR.sqlscale));
          break;
        case SQL.SQL_LONG:
          AllocBuffer(4);
          Marshal.WriteInt32(FBuffer, (int)ToScaled(FData, SQLVAR.sqlscale));
          break;
        case SQL.SQL_INT64:
          AllocBuffer(8);
          Marshal.WriteInt64(FBuffer, ToScaled(FData, SQLVAR.sqlscale));
          break;
        case SQL.SQL_FLOAT:
          AllocBuffer(4);
          // Stores the bit pattern of the single-precision value in four bytes.
          Marshal.WriteInt32(FBuffer, BitConverter.ToInt32(BitConverter.GetBytes(Convert.ToSingle(FData)), 0));
          break;
        case SQL.SQL_DOUBLE:
          AllocBuffer(8);
          Marshal.WriteInt64(FBuffer, BitConverter.DoubleToInt64Bits(Convert.ToDouble(FData)));
          break;
        case SQL.SQL_BOOLEAN:
          AllocBuffer(2);
          Marshal.WriteInt16(FBuffer, (short)(Convert.ToBoolean(FData) ? 1 : 0));
          break;
        case SQL.SQL_TYPE_DATE:
          AllocBuffer(4);
          IBCClassesUni.DateTimeToSQLDate(Elrevia.Vcl.Units.Variants.VarToDateTime(FData), FBuffer);
          break;
        case SQL.SQL_TYPE_TIME:
          AllocBuffer(4);
          IBCClassesUni.DateTimeToSQLTime(Elrevia.Vcl.Units.Variants.VarToDateTime(FData), FBuffer);
          break;
        case SQL.SQL_TIMESTAMP:
          AllocBuffer(8);
          IBCClassesUni.DateTimeToSQLTimeStamp(Elrevia.Vcl.Units.Variants.VarToDateTime(FData), FBuffer);
          break;
        case SQL.SQL_BLOB:
          AllocBuffer(8);
          // The column gets only the 8-byte blob ID; WriteBlobValue has already sent the content.
          Marshal.WriteInt64(FBuffer, WriteBlobValue(Command));
          break;
        default:
          byte[] Bytes = TextBytes(Command);
          AllocBuffer(Bytes.Length);
          Marshal.Copy(Bytes, 0, FBuffer, Bytes.Length);
          // Retyped to nullable fixed text, with sqllen set to the byte count: "abc" gives 3, and
          // with FUseUnicode "é" gives 2 UTF-8 bytes.
          SQLVAR.sqltype = (short)(SQL.SQL_TEXT | 1);
          SQLVAR.sqllen = (ushort)Bytes.Length;
          break;
      }
      SQLVAR.sqldata = FBuffer;
    }

    internal byte[] TextBytes(TGDSCommand Command)
    {
      string S;
      // Byte arrays go through unchanged, with no encoding.
      if (FData is byte[])
        return (byte[])FData;
      S = Elrevia.Vcl.Units.Variants.VarToStr(FData);
      return (Command.FConnection.FUseUnicode ? Encoding.UTF8 : Encoding.Default).GetBytes(S ?? "");
    }

    /// <summary>
    /// Writes the value into a new blob of the command's transaction and returns its ID. A blob
    /// value is copied as it is, anything else as text.
    /// </summary>
    internal long WriteBlobValue(TGDSCommand Command)
    {
      TIBCBlob Blob = new TIBCBlob(Command.FConnection, Command.FTransaction);
      try
      {
        if (FData is TBlob)
        {
          TBlob Source = FData as TBlob;
          uint Size = Source.Size;
          // At least one byte is allocated, so an empty source still gets a valid pointer.
          IntPtr Buf = Marshal.AllocHGlobal((int)Math.Max(Size, 1));
          try
          {
            Source.Read(0, Size, Buf);
            Blob.Write(0, Size, Buf);
          }
          finally
          {
            Marshal.FreeHGlobal(Buf);
          }
        }
        else
        {
          byte[] Bytes = TextBytes(Command);
          IntPtr Buf = Marshal.AllocHGlobal(Math.Max(Bytes.Length, 1));
          try
          {
            Marshal.Copy(Bytes, 0, Buf, Bytes.Length);
            Blob.Write(0, (uint)Bytes.Length, Buf);
          }
          finally
          {
            Marshal.FreeHGlobal(Buf);
          }
        }
        // The blob is finished before its ID is taken, and Free runs in the finally whether or not
        // the writing succeeded.
        Blob.WriteBlob();
        return Blob.GetID();
      }
      finally
      {
        Blob.Free();
      }
    }

    /// <summary>
    /// Reads an output column into Value. Scaled integers come back as decimals, dates as
    /// TDateTime, blobs as a TIBCBlob bound to the blob ID.
    /// </summary>
    internal void ReadSQLVAR(TSQLVARAccessor SQLVAR, TGDSCommand Command)
    {
      IntPtr Data = SQLVAR.sqldata;
      // With no indicator pointer the value is always read; on -1 the value is flagged null and
      // FData is left as it was.
      if (SQLVAR.sqlind != IntPtr.Zero && Marshal.ReadInt16(SQLVAR.sqlind) == -1)
      {
        SetNull(true);
        return;
      }
      // Divider is 10 to the power of -sqlscale: scale -2 gives 100, so a stored 1250 reads back
      // as 12.5m. A scale of 0 or more leaves it at 1.
      decimal Divider = 1;
      for (int i = 0; i < -SQLVAR.sqlscale; i++)
        Divider = Divider * 10;
      IntPtr DateBuf = IntPtr.Zero;
      switch (SQLVAR.sqltype)
      {
        case SQL.SQL_SHORT:
          // Only a negative scale gives a decimal; otherwise the raw short, int or long is boxed.
          FData = SQLVAR.sqlscale < 0 ? (object)(Marshal.ReadInt16(Data) / Divider) : Marshal.ReadInt16(Data);
          break;
        case SQL.SQL_LONG:
          FData = SQLVAR.sqlscale < 0 ? (object)(Marshal.ReadInt32(Data) / Divider) : Marshal.ReadInt32(Data);
          break;
        case SQL.SQL_INT64:
          FData = SQLVAR.sqlscale < 0 ? (object)(Marshal.ReadInt64(Data) / Divider) : Marshal.ReadInt64(Data);
          break;
        case SQL.SQL_FLOAT:
          FData = (double)BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(Data)), 0);
          break;
        case SQL.SQL_DOUBLE:
          FData = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Data));
          break;
        case SQL.SQL_BOOLEAN:
          FData = Marshal.ReadInt16(Data) != 0;
          break;
        case SQL.SQL_TYPE_DATE:
        case SQL.SQL_TYPE_TIME:
        case SQL.SQL_TIMESTAMP:
          // The helpers write an 8-byte TDateTime double into this scratch block, which is freed
          // even if the conversion fails.
          DateBuf = Marshal.AllocHGlobal(8);
          try
          {
            if (SQLVAR.sqltype == SQL.SQL_TYPE_DATE)
              IBCClassesUni.SQLDateToDateTime(Data, DateBuf);
            else if (SQLVAR.sqltype == SQL.SQL_TYPE_TIME)
              IBCClassesUni.SQLTimeToDateTime(Data, DateBuf);
            else
              IBCClassesUni.SQLTimeStampToDateTime(Data, DateBuf);
            FData = new TDateTime(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(DateBuf)));
          }
          finally
          {
            Marshal.FreeHGlobal(DateBuf);
          }
          break;
        case SQL.SQL_BLOB:
          TIBCBlob Blob = new TIBCBlob(Command.FConnection, Command.FTransaction);
          // Only the ID is stored; the blob content is not read here.
          Blob.SetID(Marshal.ReadInt64(Data));
          FData = Blob;
          break;
        case SQL.SQL_VARYING:
          // Varying text starts with a 16-bit length, so the characters begin two bytes in.
          FData = IBCCallUni.PtrToStringGDS(Devart.Dac.Units.MemUtils.PtrOffset(Data, 2), Marshal.ReadInt16(Data), Command.FConnection.FUseUnicode);
          break;
        default:
          // Any other type is read as fixed text of sqllen bytes.
          FData = IBCCallUni.PtrToStringGDS(Data, SQLVAR.sqllen, Command.FConnection.FUseUnicode);
          break;
      }
      FIsNull = false;
    }
  }
}
