/*
 * Pulls rows from the session's network connection and turns column-definition packets into field
 * descriptors. Rows are either streamed one packet at a time by ReadRow or buffered into frows by
 * ReadRows. Both stop at a short packet whose first byte is 254 and copy the warning count and
 * server status from it into the session. A GC handle for the current row buffer is created lazily
 * and released before the buffer changes. ReadFieldsInfo reuses Read to split each column packet
 * into length-prefixed parts, then decodes the fixed-width tail with little-endian helpers.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.Delphi;
using Devart.Dac.Units;
using Devart.MyDac.Units;

namespace Devart.MyDac {


public partial class TMySqlResultSet 
{

  protected internal Boolean ReadRow() {
    ClearGCHandleData();
    TMySqlNet net = Session.net;
    net.Receive();
    Boolean result;
    byte[] buffer = net.Buffer;
    // A packet longer than 8 bytes is a row even if it starts with 254. Only a short packet
    // starting with 254 ends the result.
    if (net.Length > 8 || buffer[0] != 254) {
      frowBuffer = buffer;
      frowCount++;
      result = true;
    } else {
      // Example: the end packet FE 00 00 02 00 gives a warning count of 0 and a server status of
      // 2; position is restored afterwards.
      if (net.Length > 1) {
        int position = net.Position;
        try {
          net.Position = position + 1;
          Session.warningCount = net.ReadUInt16();
          net.Position = position + 3;
          Session.serverStatus = net.ReadUInt16();
        } finally {
          net.Position = position;
        }
      }
      // Reaching the end marker hands the session back as ready and leaves feof set, so later Read
      // calls return false without receiving.
      Session.status = TMySqlStatus.msReady;
      frowBuffer = null;
      feof = true;
      result = false;
    }
    return result;
  }
 
  /// <summary>
  /// In buffered mode this is the size of frows; when streaming it counts only the rows received so
  /// far.
  /// </summary>
  protected internal  Int32 GetRowCount() {
    if (frows != null)
      return frows.Count;
    return frowCount;
  }
 
  protected internal  void ClearGCHandleData() {
    if (FGCHandleData != IntPtr.Zero) {
      MemUtils.FreeGCHandle(FGCHandleData);
      FGCHandleData = IntPtr.Zero;
    }
  }
  
  protected internal IntPtr GetGCHandleData() {
    if (frowBuffer == null)
      AssertionFailure(147);
    if (FGCHandleData == IntPtr.Zero)
      FGCHandleData = MemUtils.AllocGCHandle(frowBuffer, true);
    return FGCHandleData;
  }
 
  /// <summary>
  /// Frees the old bind before storing the new one; a null value simply releases the current bind.
  /// </summary>
  protected internal  void SetresultBind(TMySqlBinds Value) {
    TObjectHelper.Free(fresultBind);
    fresultBind = Value;
  }

  public void Clear() {
    ClearGCHandleData();
    frowBuffer = null;
    ResultBind = null;
    ffields = null;
    // Only when no rows were buffered is the session's FreeQuery called. The session reference is
    // dropped afterwards, so the object must be reconstructed before reading again.
    if (frows != null)
      frows.Clear();
    else if (fsession != null)
      fsession.FreeQuery();
    TObjectHelper.Free(frows);
    frows = null;
    fsession = null;
    TObjectHelper.Free(FBind);
    FBind = null;
  }

  /// <summary>
  /// Receives every remaining row packet into a fresh list and resets frowIndex, which switches
  /// Read from streaming to buffered mode.
  /// </summary>
  public void ReadRows(Boolean readStatus) {
    TMySqlNet net = Session.net;
    TObjectHelper.Free(frows);
    frows = new ArrayList();
    frowIndex = 0;
    byte[] buffer = net.ReceiveBuffer();
    // A packet of 8 or more bytes, or one not starting with 254, is stored as a row.
    while ((buffer != null ? buffer.Length : 0) >= 8 || buffer[0] != 254) {
      frows.Add(buffer);
      buffer = net.ReceiveBuffer();
    }
    feof = frows.Count == 0;
    int length = buffer != null ? buffer.Length : 0;
    // Example: trailer FE 03 00 22 00 sets warningCount to 3 and serverStatus to 0x22, which is
    // 34.
    if (length > 1) {
      if (length < 5)
        AssertionFailure(207);
      Session.warningCount = buffer[1] + (buffer[2] << 8);
      Session.serverStatus = buffer[3] + (buffer[4] << 8);
    }
  }

  /// <summary>
  /// Allowed only on buffered rows. Clearing feof lets Read resume from the given index.
  /// </summary>
  public void Seek(Int32 offset) {
    if (frows != null) {
      if (offset >= frows.Count)
        throw new ArgumentException();
      frowIndex = offset;
      feof = false;
    } else {
      throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Reads fieldCount column packets through Read; a temporary bind splits each packet into its
  /// length-prefixed parts. The parts are decoded as text only while ResultBind is null. The
  /// temporary bind is freed even if parsing throws.
  /// </summary>
  public TMySqlFieldInfo[] ReadFieldsInfo(int fieldCount) {
    BindHolder holder = new BindHolder();
    TMySqlFieldInfo[] fields;
    try {
      // A zero or negative count yields an empty array and no packets are read.
      fields = new TMySqlFieldInfo[fieldCount > 0 ? fieldCount : 0];
      AnsiString defaultValue = default(AnsiString);
      int maxLength = 0;
      if (fsession.protocol41) {
        holder.bind = new TMySqlBinds(7);
        for (int i = 0; i < fieldCount; i++) {
          Read(ref holder.bind);
          AnsiString catalog = ReadBindString(ref holder, holder.bind.Binds[0].Offset, holder.bind.Binds[0].Length);
          AnsiString db = ReadBindString(ref holder, holder.bind.Binds[1].Offset, holder.bind.Binds[1].Length);
          AnsiString table = ReadBindString(ref holder, holder.bind.Binds[2].Offset, holder.bind.Binds[2].Length);
          AnsiString orgTable = ReadBindString(ref holder, holder.bind.Binds[3].Offset, holder.bind.Binds[3].Length);
          AnsiString name = ReadBindString(ref holder, holder.bind.Binds[4].Offset, holder.bind.Binds[4].Length);
          AnsiString orgName = ReadBindString(ref holder, holder.bind.Binds[5].Offset, holder.bind.Binds[5].Length);
          // The last part holds fixed-width values: charset at +0, length at +2, type at +6, flags
          // at +7 and decimals at +9.
          int charsetNr = ReadBindInt16(ref holder, holder.bind.Binds[6].Offset);
          int length = ReadBindInt24(ref holder, holder.bind.Binds[6].Offset + 2);
          TMySqlFieldType fieldType = (TMySqlFieldType)ReadBindByte(ref holder, holder.bind.Binds[6].Offset + 6);
          int flags = ReadBindInt16(ref holder, holder.bind.Binds[6].Offset + 7);
          int decimals = ReadBindInt16(ref holder, holder.bind.Binds[6].Offset + 9);
          fields[i] = MyCallUni.MySqlFieldInfo(name, orgName, table, orgTable, db, defaultValue, length, decimals, maxLength, flags, charsetNr, fieldType);
        }
      } else {
        // Older packets have five parts: table, name, a 3-byte length, a 1-byte type, and flags
        // with decimals.
        holder.bind = new TMySqlBinds(5);
        for (int i = 0; i < fieldCount; i++) {
          Read(ref holder.bind);
          AnsiString table = ReadBindString(ref holder, holder.bind.Binds[0].Offset, holder.bind.Binds[0].Length);
          AnsiString name = ReadBindString(ref holder, holder.bind.Binds[1].Offset, holder.bind.Binds[1].Length);
          int length = ReadBindUInt24(ref holder, holder.bind.Binds[2].Offset);
          TMySqlFieldType fieldType = (TMySqlFieldType)ReadBindByte(ref holder, holder.bind.Binds[3].Offset);
          int flags;
          int decimals;
          // With capability bit 4 set, flags take two bytes and decimals follow at +2; otherwise
          // each takes one byte.
          if ((fsession.serverCapabilities & 4) != 0) {
            flags = ReadBindInt16(ref holder, holder.bind.Binds[4].Offset);
            decimals = ReadBindByte(ref holder, holder.bind.Binds[4].Offset + 2);
          } else {
            flags = ReadBindByte(ref holder, holder.bind.Binds[4].Offset);
            decimals = ReadBindByte(ref holder, holder.bind.Binds[4].Offset + 1);
          }
          // Older packets lack original names, database and charset, so table is reused as the
          // original table and charset is 0.
          fields[i] = MyCallUni.MySqlFieldInfo(name, default(AnsiString), table, table, default(AnsiString), defaultValue, length, decimals, maxLength, flags, 0, fieldType);
        }
      }
    } finally {
      TObjectHelper.Free(holder.bind);
    }
    return fields;
  }

  /// <summary>
  /// Copies the bytes through a decode and re-encode with Encoding.Default, giving an array
  /// separate from the packet. A zero length gives null Data.
  /// </summary>
  private static AnsiString ReadBindString(ref BindHolder holder, int Offset, int Length) {
    AnsiString result = default(AnsiString);
    if (Length > 0)
      result.Data = Encoding.Default.GetBytes(Encoding.Default.GetString(holder.bind.Buffer, Offset, Length));
    else
      result.Data = null;
    return result;
  }

  private static byte ReadBindByte(ref BindHolder holder, int Offset) {
    return holder.bind.Buffer[Offset];
  }

  /// <summary>
  /// Little-endian. Example: bytes 34 12 give 0x1234, while bytes 00 80 give -32768 because of the
  /// cast to short.
  /// </summary>
  private static short ReadBindInt16(ref BindHolder holder, int Offset) {
    return (short)(holder.bind.Buffer[Offset] + (holder.bind.Buffer[Offset + 1] << 8));
  }

  /// <summary>
  /// Little-endian without a sign. Example: bytes 10 27 00 give 10000.
  /// </summary>
  private static int ReadBindUInt24(ref BindHolder holder, int Offset) {
    return holder.bind.Buffer[Offset] + (holder.bind.Buffer[Offset + 1] << 8) + (holder.bind.Buffer[Offset + 2] << 16);
  }

  private static int ReadBindInt24(ref BindHolder holder, int Offset) {
    return holder.bind.Buffer[Offset] + (holder.bind.Buffer[Offset + 1] << 8) + (holder.bind.Buffer[Offset + 2] << 16);
  }
}

} // Devart.MyDac
