/*
 * Decodes the rows of a query result into per-column offset and length entries over the raw row
 * packet. Read gets the next packet, either streamed from the session or taken from the buffered
 * list. It passes the packet to BindBinaryRow when a ResultBind template is set, or to BindTextRow
 * otherwise, then points the bind's Buffer at the packet so each Offset indexes into it. Binary
 * rows carry a null bitmap and fixed-width numbers, while text rows are a run of length-prefixed
 * strings. The result set frees the buffered list, Bind and ResultBind once on Dispose.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.MyDac.Units;

namespace Devart.MyDac {

public partial class TMySqlResultSet : System.IDisposable
{

  /// <summary>
  /// Holds the row packets when ReadRows was used; null means rows are streamed one by one.
  /// </summary>
  protected internal ArrayList frows;
  /// <summary>
  /// Index in frows of the row the next Read returns.
  /// </summary>
  protected internal int frowIndex;
  protected internal int frowCount;
  protected internal int ffieldCount;
  /// <summary>
  /// The packet for the current row; bind offsets point into it.
  /// </summary>
  protected internal byte[] frowBuffer;
  protected internal TMySqlBinds fresultBind;
  protected internal TMySqlFieldInfo[] ffields;
  protected internal TMySqlSession fsession;
  protected internal Boolean feof;
  protected internal TMySqlBinds FBind;
  protected internal IntPtr FGCHandleData;

  protected internal Boolean Disposed_;

  public TMySqlResultSet() {
  }

  public TMySqlResultSet(TMySqlSession session)
     :this(session, session.fields, session.fieldCount, (TMySqlBinds)(null)) {
  }

  /// <summary>
  /// The session must not be null. A null resultBind selects text-row decoding.
  /// </summary>
  public TMySqlResultSet(TMySqlSession session, TMySqlFieldInfo[] fields, int fieldCount, TMySqlBinds resultBind)
     {
bool m_cond1 = session != null;
if (!m_cond1) AssertionFailure(119);   fsession = session;
    ffields = fields;
    ffieldCount = fieldCount;
    ResultBind = resultBind;
    // Gets one entry per field; the result set owns this bind.
    FBind = new TMySqlBinds(fieldCount);
  }

  public virtual void Dispose() {
     {
      if (!Disposed_) {
         {
          TObjectHelper.Free(frows);
          TObjectHelper.Free(FBind);
          TObjectHelper.Free(fresultBind);
          Disposed_ = true;
        }
      }
    }
  }

  /// <summary>
  /// resultBind is passed by reference: the binary path replaces it with ResultBind, while the text
  /// path fills the caller's bind in place.
  /// </summary>
  public Boolean Read(ref TMySqlBinds resultBind) {
    Boolean result;
    if (Eof) {
      result = false;
    } else {
      if (frows == null) {
        result = ReadRow();
        if (result) {
          if (ResultBind != null)
            BindBinaryRow(this, ref resultBind);
          else
            BindTextRow(this, ref resultBind);
        }
      } else {
        frowBuffer = frows[frowIndex] as byte[];
        if (ResultBind != null)
          BindBinaryRow(this, ref resultBind);
        else
          BindTextRow(this, ref resultBind);
        frowIndex++;
        // Eof turns true after the last buffered row is returned, so the following Read returns
        // false.
        feof = frowIndex >= frows.Count;
        result = true;
      }
      if (result)
        resultBind.Buffer = frowBuffer;
    }
    return result;
  }

  private static void BindBinaryRow(TMySqlResultSet Self, ref TMySqlBinds resultBind) {
    resultBind = Self.ResultBind;
    // The null bitmap starts at byte 1 and is (FieldCount+9)/8 bytes long, so values follow it.
    // Example: 3 fields give 12/8+1, so values start at byte 2.
    int offset = (Self.FieldCount + 9) / 8 + 1;
    // The first field's null flag is bit 2 of byte 1. After bit 7 the mask wraps to bit 0 of the
    // next byte. Example: field 5 uses bit 7 of byte 1 and field 6 uses bit 0 of byte 2.
    int nullMask = 4;
    int nullByte = 1;
    for (int i = 0; i < Self.FieldCount; i++) {
      TMySqlFieldType fieldType = Self.Fields[i]._Type;
      resultBind.Binds[i]._Type = fieldType;
      if ((Self.frowBuffer[nullByte] & nullMask) != 0) {
        resultBind.Binds[i].IsNull = true;
      } else {
        resultBind.Binds[i].IsNull = false;
        int length;
        switch (fieldType) {
          case TMySqlFieldType.FIELD_TYPE_TINY:
            length = 1;
            break;
          case TMySqlFieldType.FIELD_TYPE_SHORT:
          case TMySqlFieldType.FIELD_TYPE_YEAR:
            length = 2;
            break;
          case TMySqlFieldType.FIELD_TYPE_LONG:
          case TMySqlFieldType.FIELD_TYPE_INT24:
            length = 4;
            break;
          case TMySqlFieldType.FIELD_TYPE_LONGLONG:
            length = 8;
            break;
          case TMySqlFieldType.FIELD_TYPE_FLOAT:
            length = 4;
            break;
          case TMySqlFieldType.FIELD_TYPE_DOUBLE:
            length = 8;
            break;
          // Other types are prefixed by a length. A first byte below 251 is the length itself; 251
          // marks null; 252 and 253 are followed by 2 and 3 length bytes; 254 reads 4 bytes and
          // skips 8; 255 throws.
          default:
            length = Self.frowBuffer[offset];
            offset++;
            switch (length) {
              case 251:
                resultBind.Binds[i].IsNull = true;
                length = 0;
                break;
              case 252:
                length = BitConverter.ToUInt16(Self.frowBuffer, offset);
                offset += 2;
                break;
              case 253:
                length = BitConverter.ToInt32(Self.frowBuffer, offset) & 0xFFFFFF;
                offset += 3;
                break;
              case 254:
                length = BitConverter.ToInt32(Self.frowBuffer, offset);
                offset += 8;
                break;
              case 255:
                throw new ArgumentException();
            }
            break;
        }
        TMySqlBind bind = resultBind.Binds[i];
        bind.Length = length;
        bind.Offset = offset;
        // A null field consumes no bytes, so the offset moves only for present values.
        offset += length;
      }
      nullMask <<= 1;
      if ((nullMask & 255) == 0) {
        nullMask = 1;
        nullByte++;
      }
    }
  }

  /// <summary>
  /// A text row is a sequence of length-prefixed strings starting at byte 0. Example: 02 34 32 FB
  /// gives field 0 at offset 1 with length 2, and a null field 1.
  /// </summary>
  private static void BindTextRow(TMySqlResultSet Self, ref TMySqlBinds resultBind) {
    if (resultBind == null)
      throw new EMySqlException(2028);
    int offset = 0;
    for (int i = 0; i < Self.FieldCount; i++) {
      int length = Self.frowBuffer[offset];
      offset++;
      switch (length) {
        case 251:
          resultBind.Binds[i].Length = 0;
          resultBind.Binds[i].Offset = 0;
          resultBind.Binds[i].IsNull = true;
          // A null field has no data bytes, so the offset is not advanced.
          continue;
        case 252:
          length = BitConverter.ToUInt16(Self.frowBuffer, offset);
          offset += 2;
          break;
        case 253:
          length = BitConverter.ToInt32(Self.frowBuffer, offset) & 0xFFFFFF;
          offset += 3;
          break;
        case 254:
          length = BitConverter.ToInt32(Self.frowBuffer, offset);
          offset += 8;
          break;
        case 255:
          throw new ArgumentException();
      }
      TMySqlBind bind = resultBind.Binds[i];
      bind.Length = length;
      bind.Offset = offset;
      bind.IsNull = false;
      offset += length;
    }
  }

  /// <summary>
  /// Throws InvalidOperationException whose message carries the given number.
  /// </summary>
  private static void AssertionFailure(int line) {
    throw new InvalidOperationException(String.Format("Assertion failure (D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlResultSet.pas, line {0})", line));
  }

  /// <summary>
  /// These static helpers and the instance helpers below pass straight through to TObjectHelper.
  /// </summary>
  [TMethod(4u)]
  public static String ClassName(ObjectHandle Self) {
    var result = TObjectHelper.ClassName(Self);
    return result;
  }

  public Object FieldAddress([In] String AName) {
    var result = TObjectHelper.FieldAddress(this, AName);
    return result;
  }

  public void Dispatch(ref Object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }

  [TMethod(4u)]
  public static Boolean ClassNameIs(ObjectHandle Self, [In] String Name) {
    var result = TObjectHelper.ClassNameIs(Self, Name);
    return result;
  }

  [TMethod(4u)]
  [return: TAliasType(typeof(ClassReference))]
  public static ClassReference ClassParent(ObjectHandle Self) {
    var result = TObjectHelper.ClassParent(Self);
    return result;
  }

  [TMethod(4u)]
  public static Type ClassInfo(ObjectHandle Self) {
    var result = TObjectHelper.ClassInfo(Self);
    return result;
  }

  [TMethod(4u)]
  public static Boolean InheritsFrom(ObjectHandle Self, ClassReference AClass) {
    var result = TObjectHelper.InheritsFrom(Self, AClass);
    return result;
  }

  [TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(ObjectHandle Self, [In] String AName) {
    var result = TObjectHelper.MethodAddress(Self, AName);
    return result;
  }

  [TMethod(4u)]
  public static String MethodName(ObjectHandle Self, System.Reflection.MemberInfo ACode) {
    var result = TObjectHelper.MethodName(Self, ACode);
    return result;
  }

  static TMySqlResultSet() 
      {
        // Forces MySqlResultSetUni's static constructor to run before this class is first used.
        RuntimeHelpers.RunClassConstructor(typeof(MySqlResultSetUni).TypeHandle);
      }
}


} // Devart.MyDac
