/*
 * Manages the native bind buffers of an Oracle parameter that holds either one value or an array
 * of FLength items, addressed by 1-based Index. AllocBuffer sizes FValue from GetItemSlotSize. For
 * types kept as objects it fills FData with a single object, or, in array mode, with a variant
 * array of objects from CreateItemObject. The item setters and getters work on slot (Index - 1) *
 * FValueSize of FValue or on the item's object, while SetItemNull and SetIndicator keep each
 * item's NULL flag. SyncIndicator copies object handles and numbers into FValue and takes
 * indicators from the objects, so the buffers match the objects.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
  public partial class OraParam
  {
    /// <summary>Size of an OCI number in a bind slot.</summary>
    private const int OCINumberSize = 22;

    /// <summary>Size of an Oracle DATE in a bind slot.</summary>
    private const int OraDateSize = 7;

    /// <summary>
    /// Raises EAssertionFailed when Condition is false.
    /// </summary>
    private static void Assert(bool Condition)
    {
      if (!Condition)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", SourceFile, 0);
    }

    /// <summary>
    /// Size in bytes of one item's slot in FValue for the current type and size. Types held only
    /// as objects have no slot in single mode (0).
    /// </summary>
    private int GetItemSlotSize()
    {
      // Example: code 1 with FSize 10 gives 11 bytes. Code 25 with FSize 10 gives (10 + 1) * 2 =
      // 22 bytes, two bytes per character including one extra character.
      switch (FDataType)
      {
        case 1:
        case 107:
          // One byte more for the terminating zero.
          return FSize + 1;
        case 25:
        case 117:
          return (FSize + 1) * 2;
        // Codes 4 and 10 share a four-byte slot, and code 5 takes eight.
        case 4:
        case 10:
          return 4;
        case 5:
          return 8;
        case 8:
          return OraDateSize;
        case 21:
        case 22:
          // Two bytes of byte count before the data.
          return FSize + 2;
        // Number codes get an inline 22-byte slot only in array mode, where SyncIndicator copies
        // each item's number into it. A single number lives only in its object.
        case 11:
        case 27:
        case 28:
        case 115:
          return FLength > 1 ? OCINumberSize : 0;
        // These codes likewise get a slot only for arrays, sized for one pointer: 4 or 8 bytes
        // depending on process bitness.
        case 13:
        case 31:
        case 102:
        case 103:
        case 109:
        case 110:
        case 111:
        case 112:
        case 113:
        case 122:
        case 123:
          // Arrays bind the handles of their items.
          return FLength > 1 ? IntPtr.Size : 0;
        default:
          return 0;
      }
    }

    /// <summary>
    /// A new value object of the current type, or null for a type without one.
    /// </summary>
    private TSharedObject CreateItemObject()
    {
      // Only codes with an object form get an object here. Codes 14, 30, 104, 105 and 32 are built
      // in AllocBuffer instead.
      switch (FDataType)
      {
        case 11:
        case 27:
        case 28:
        case 115:
          return new OraDataObject();
        case 31:
        case 109:
        case 110:
        case 111:
          // Code 31 is passed on as 109, while 109, 110 and 111 pass through unchanged.
          return new OciDateTime(FDataType == 31 ? (ushort) 109 : FDataType);
        case 112:
        case 113:
          return new Interval2(FDataType);
        case 13:
        case 102:
        case 103:
        case 122:
        case 123:
          return CreateLob(FDataType);
        default:
          return null;
      }
    }

    /// <summary>
    /// Allocates the value buffer for the current type, size and length once; FreeBuffer releases
    /// it. Arrays (FLength > 1) get their own indicator array, all NULL, and one value object per
    /// item for number, timestamp, interval and LOB types. A single value of those types (and of
    /// long, file and cursor types) is held as one object in FData, whose indicator becomes the
    /// parameter's.
    /// </summary>
    protected internal void AllocBuffer()
    {
      // Guarded by FBufferAllocated, so changing FDataType, FSize or FLength after the first call
      // does not resize anything here.
      if (FBufferAllocated)
        return;

      // Kept because every item accessor finds its slot at (Index - 1) * FValueSize.
      FValueSize = GetItemSlotSize();
      if (FValueSize > 0)
      {
        // One contiguous zeroed block. Example: code 4 with FLength 3 allocates 12 bytes, with
        // items at offsets 0, 4 and 8.
        FValue = Marshal.AllocHGlobal(FValueSize * FLength);
        MemUtils.FillChar(FValue, FValueSize * FLength, 0);
      }

      if (FLength > 1)
      {
        // Indicators are 16-bit values, so item i sits at offset (i - 1) * 2 of this FLength * 2
        // byte block.
        FIndicator = Marshal.AllocHGlobal(FLength * 2);
        for (int i = 0; i < FLength; i++)
          Marshal.WriteInt16(FIndicator, i * 2, -1);
        // Set only in array mode, where FIndicator is the block allocated just above.
        FTableIndicator = true;

        switch (FDataType)
        {
          case 11:
          case 13:
          case 27:
          case 28:
          case 31:
          case 102:
          case 103:
          case 109:
          case 110:
          case 111:
          case 112:
          case 113:
          case 115:
          case 122:
          case 123:
            // Bounds 1..FLength let the 1-based item Index address element Index directly.
            FData = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 1, FLength }, 12); // Variant
            for (int i = 1; i <= FLength; i++)
              VariantHelper.set_Items(FData, new int[] { i }, CreateItemObject());
            break;
        }
      }
      else
      {
        TSharedObject Obj = null;
        // Codes 14 and 30 get a blob whose constructor flag is true only for 30. Codes 104 and 105
        // get a file object with a zero handle, and 32 gets a cursor. All other codes fall back to
        // CreateItemObject, which may return null.
        switch (FDataType)
        {
          case 14:
          case 30:
            Obj = new TCompressedBlob(FDataType == 30);
            break;
          case 104:
          case 105:
            Obj = new LobFile(IntPtr.Zero);
            break;
          case 32:
            Obj = new OracleCursor();
            break;
          default:
            Obj = CreateItemObject();
            break;
        }
        if (Obj != null)
        {
          FData = Obj;
          // For number, timestamp and interval objects the parameter uses the object's own
          // indicator pointer, so both read and write the same NULL flag. Other objects leave
          // FIndicator as it was.
          switch (FDataType)
          {
            case 11:
            case 27:
            case 28:
            case 115:
              FIndicator = ((OraDataObject) Obj).FIndicator;
              break;
            case 31:
            case 109:
            case 110:
            case 111:
              FIndicator = ((OciDateTime) Obj).FIndicator;
              break;
            case 112:
            case 113:
              FIndicator = ((Interval2) Obj).FIndicator;
              break;
          }
        }
      }

      FBufferAllocated = true;
    }

    /// <summary>
    /// The BCD of item Index, or an empty BCD when the item is NULL or not of code 28.
    /// </summary>
    public void GetItemAsBcd(int Index, ref TBcd Value)
    {
      if (!GetItemNull(Index) && (FDataType == 28))
      {
        OraDataObject Number;
        // GetLength() > 1 means array mode with one object per item. Otherwise the single object
        // from GetAsNumber is read.
        if (GetLength() > 1)
          Number = (OraDataObject) GetItemAsObject(Index);
        else
          Number = GetAsNumber();
        Value = Number.AsBCD;
      }
      else
        Value = new TBcd();
    }

    /// <summary>
    /// Stores a variant in item Index through the setter of the parameter's type. Null and
    /// Unassigned make the item NULL; a type still unknown (0) is taken from the variant.
    /// </summary>
    public void SetItemAsVariant(int Index, [In()][Elrevia.Vcl.Variant] object Value)
    {
      // The index is checked before the NULL branch, so the check applies to Null values too.
      CheckRange(Index);
      if (Elrevia.Vcl.Units.Variants.VarIsNull(Value) || Elrevia.Vcl.Units.Variants.VarIsEmpty(Value))
      {
        SetItemNull(Index, true);
        return;
      }

      // A local copy that only chooses the setter below; only the 13/14/30 and 21/22 branches
      // assign it to FDataType here. Example: an Int64 with FDataType 0 becomes 11 and goes to
      // SetItemAsLargeInt, and an unrecognised variant falls back to 25, the wide-string setter.
      ushort Type = FDataType;
      if (Type == 0)
      {
        if (Value is string)
          Type = 25;
        else if (Value is int || Value is short || Value is byte || Value is ushort)
          Type = 4;
        else if (Value is long || Value is uint)
          Type = 11;
        else if (Value is double || Value is float)
          Type = 5;
        else if (Value is bool)
          Type = 10;
        else if (Value is TDateTime || Value is DateTime)
          Type = 8;
        else if (Value is Currency)
          Type = 27;
        else
          Type = 25;
      }

      switch (Type)
      {
        case 1:
        case 107:
        {
          AnsiString S = new AnsiString();
          S.Data = ToAnsiBytes(Elrevia.Vcl.Units.Variants.VarToStr(Value));
          SetItemAsAnsiString(Index, S);
          break;
        }
        case 25:
        case 117:
          SetItemAsWideString(Index, Elrevia.Vcl.Units.Variants.VarToWideStr(Value));
          break;
        case 4:
          SetItemAsInteger(Index, Convert.ToInt32(Value));
          break;
        case 5:
          SetItemAsFloat(Index, Convert.ToDouble(Value));
          break;
        case 8:
          SetItemAsDateTime(Index, Elrevia.Vcl.Units.Variants.VarToDateTime(Value));
          break;
        case 10:
          SetItemAsBoolean(Index, Convert.ToBoolean(Value));
          break;
        case 11:
          SetItemAsLargeInt(Index, Convert.ToInt64(Value));
          break;
        case 27:
          // A Currency variant is used as is. Any other value passes through double first.
          SetItemAsCurrency(Index, Value is Currency ? (Currency) Value : (Currency) Convert.ToDouble(Value));
          break;
        case 28:
          SetItemAsBcd(Index, FMTBcd.VarToBcd(Value));
          break;
        case 31:
          SetItemAsSQLTimeStamp(Index, SqlTimSt.VarToSQLTimeStamp(Value));
          break;
        case 13:
        case 14:
        case 30:
          // The type is fixed before AllocBuffer, so that a first allocation builds the blob
          // object for it.
          FDataType = Type;
          AllocBuffer();
          // A value that is not a string leaves the blob contents unchanged. Either way, the item
          // becomes NULL when the blob is empty.
          if (FData is TBlob)
          {
            if (Elrevia.Vcl.Units.Variants.VarIsStr(Value))
              ((TBlob) FData).AsWideString = Elrevia.Vcl.Units.Variants.VarToWideStr(Value);
            SetItemNull(Index, ((TBlob) FData).Size == 0);
          }
          break;
        case 21:
        case 22:
        {
          FDataType = Type;
          byte[] Bytes;
          // Strings are encoded with the system default code page. Otherwise the value is read as
          // a one-dimensional array of byte-convertible elements; for example, bounds 0..2 give 3
          // bytes.
          if (Elrevia.Vcl.Units.Variants.VarIsStr(Value))
            Bytes = System.Text.Encoding.Default.GetBytes(Elrevia.Vcl.Units.Variants.VarToStr(Value));
          else
          {
            int Low = Elrevia.Vcl.Units.Variants.VarArrayLowBound(Value, 1);
            int High = Elrevia.Vcl.Units.Variants.VarArrayHighBound(Value, 1);
            Bytes = new byte[High - Low + 1];
            for (int i = Low; i <= High; i++)
              Bytes[i - Low] = Convert.ToByte(VariantHelper.get_Items(Value, new int[] { i }));
          }
          // FSize grows to fit the data before AllocBuffer runs.
          if (Bytes.Length > FSize)
            SetSize(Bytes.Length);
          AllocBuffer();
          // Len is capped by the slot's data area, FValueSize - 2 bytes. The two-byte length
          // prefix is written first and the bytes follow at offset 2.
          int Len = System.Math.Min(Bytes.Length, FValueSize - 2);
          Marshal.WriteInt16(FValue, (Index - 1) * FValueSize, (short) Len);
          Marshal.Copy(Bytes, 0, MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize + 2), Len);
          // FLen holds the current length for a single value and the longest item so far in array
          // mode.
          if ((FLength == 1) || (Len > FLen))
            FLen = Len;
          SetItemNull(Index, false);
          break;
        }
        default:
          // Object types take their value through SetObject.
          if (Value is TSharedObject)
            SetObject((TSharedObject) Value);
          else
            Assert(false);
          break;
      }
    }
  
    /// <summary>
    /// AllocBuffer runs first so the slots exist. NULL sets indicator -1 and clears the stored
    /// data; non-NULL sets indicator 0 and leaves the data as it is.
    /// </summary>
    public void SetItemNull(int Index, bool Value)
    {
      AllocBuffer();
      if (Value)
      {
        SetIndicator(Index, -1);
        IntPtr Ptr;
        switch (FDataType)
        {
          case 1:
          case 107:
            // Zeroing the first byte, or the first 16-bit unit for codes 25/117, makes the stored
            // string empty. For codes 21/22, zeroing the length prefix does the same.
            Marshal.WriteByte(FValue, (Index - 1) * FValueSize, (byte) 0);
            break;
          case 25:
          case 117:
            Marshal.WriteInt16(FValue, (Index - 1) * FValueSize, (short) 0);
            break;
          case 4:
            Marshal.WriteInt32(FValue, ((Index - 1)) * FValueSize, 0);
            break;
          case 5:
            Marshal.WriteInt64(FValue, ((Index - 1)) * FValueSize, 0);
            break;
          case 8:
            // Code 8 slots are zeroed whole, all seven bytes.
            Ptr = MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize);
            MemUtils.FillChar(Ptr, FValueSize, 0);
            break;
          case 13:
          case 14:
          case 30:
          case 102:
          case 103:
            ((TBlob) FData).Clear();
            break;
          case 21:
          case 22:
            Marshal.WriteInt16(FValue, ((Index - 1) * FValueSize), (short) 0);
            break;
          case 15:
          case 16:
          case 17:
          case 18:
          case 116:
            ((OraDbObject) FData).IsNull = true;
            break;
        }
        // Reset only for a single value, since in array mode FLen holds the longest item.
        if (FLength == 1)
          FLen = 0;
      }
      else
        SetIndicator(Index, 0);
    }

    /// <summary>
    /// Reads item Index back as a variant through the getter for FDataType. A NULL item gives Null,
    /// except code 1, which gives an empty string. Codes not listed also give Null.
    /// </summary>
    [return: Elrevia.Vcl.Variant]
    public object GetItemAsVariant(int Index)
    {
      object Result = null;
      TBcd Result_BCD = new TBcd(); 
      TSQLTimeStamp Result_SQLTimeStamp = new TSQLTimeStamp(); 
      CheckRange(Index);
      if (GetItemNull(Index))
        if (FDataType == 1)
          Result = VariantHelper.op_Implicit("");
        else
          Result = Elrevia.Vcl.Units.Variants.Null();
      else
        switch (FDataType)
        {
          // Code 0 gives Unassigned, but only when the item is not NULL.
          case 0:
            Result = Elrevia.Vcl.Units.Variants.Unassigned();
            break;
          case 1:
          case 107:
            Result = VariantHelper.op_Implicit(GetItemAsAnsiString(Index));
            break;
          case 4:
            Result = VariantHelper.op_Implicit(GetItemAsInteger(Index));
            break;
          case 5:
            Result = VariantHelper.op_Implicit(GetItemAsFloat(Index));
            break;
          case 8:
            Result = VariantHelper.op_Implicit(GetItemAsDateTime(Index));
            break;
          case 10:
            Result = VariantHelper.op_Implicit(GetItemAsBoolean(Index));
            break;
          case 11:
            Result = VariantHelper.op_Implicit(GetItemAsLargeInt(Index));
            break;
          case 13:
          case 14:
          case 30:
            if (((TBlob) FData).IsUnicode)
              Result = VariantHelper.op_Implicit(((TBlob) FData).AsWideString);
            else
              Result = VariantHelper.op_Implicit(((TBlob) FData).AsString);
            break;
          case 21:
          case 22:
          {  
            int count;
            int low, stop;
            // The leading 16-bit length is read unsigned, and the bytes after it become a 0-based
            // byte array. For example, length 3 yields elements 0..2 read from slot offsets 2, 3
            // and 4.
            count = (ushort) Marshal.ReadInt16(FValue, (Index - 1) * FValueSize);
            Result = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] {
              0, count - 1
            }, 17); // byte;
            for (low = 0, stop = count - 1; low <= stop; low++)
              VariantHelper.set_Items(Result, new int[] {low }  , VariantHelper.op_Implicit(Marshal.ReadByte(FValue, ((Index - 1) * FValueSize + low + 2/* Field CountVarray */))));
            break;
          }
          case 25:
          case 117:
            Result =VariantHelper.op_Implicit(GetItemAsWideString(Index));
            break;
          case 27:
            Result = VariantHelper.op_Implicit(GetItemAsCurrency(Index));
            break;
          case 28:
            // The BCD and timestamp values go through their variant constructors, which fill
            // Result by reference.
            GetItemAsBcd(Index, ref Result_BCD); 
            FMTBcd.VarFMTBcdCreate(ref Result, Result_BCD);
            break;
          case 31:
            GetItemAsSQLTimeStamp(Index, ref Result_SQLTimeStamp);
            SqlTimSt.VarSQLTimeStampCreate(ref Result, Result_SQLTimeStamp);
            break;
          default:
            Result = Elrevia.Vcl.Units.Variants.Null();
            break;
        }     
      return Result;
    }

    /// <summary>
    /// Returns 0 when the item is NULL or the type is not 27.
    /// </summary>
    public Currency GetItemAsCurrency(int Index)
    {
      Currency Result;
      if ((!GetItemNull(Index)) && (FDataType == 27))
      {
        // In array mode each item has its own OraDataObject in FData. A single value uses the
        // OraDataObject held in FData itself. The value goes through its string form.
        if (GetLength() > 1)
          Result = SysUtils.StrToCurr(((OraDataObject) GetItemAsObject(Index)).AsString);
        else
          Result = SysUtils.StrToCurr(GetAsNumber().AsString);
      }
      else
        Result = (Currency) 0;
      return Result;
    }

    /// <summary>
    /// Same pattern for code 11: the item's own object in array mode, the single number otherwise,
    /// and 0 when NULL or of another type.
    /// </summary>
    public long GetItemAsLargeInt(int Index)
    {
      long Result;
      if ((!GetItemNull(Index)) && (FDataType == 11))
      {
        if (GetLength() > 1)
          Result = ((OraDataObject) GetItemAsObject(Index)).AsLargeInt;
        else
          Result = GetAsNumber().AsLargeInt;
      }
      else
        Result = 0;
      return Result;
    }

    /// <summary>
    /// Brings FValue and the indicators in line with the value objects. The connection is handed
    /// only to array LOB items.
    /// </summary>
    public void SyncIndicator(OraConnection Connection)
    {
      // In array mode only codes with per-item objects are walked. Other array types keep the
      // indicators their setters wrote.
      if (FLength > 1)
      {
        switch (FDataType)
        {
          case 11:
          case 13:
          case 27:
          case 28:
          case 31:
          case 102:
          case 103:
          case 109:
          case 110:
          case 111:
          case 112:
          case 113:
          case 115:
          case 122:
          case 123:
            for (int i = 1, stop = FLength; i <= stop; i++)
              switch (FDataType)
              {
                case 13:
                case 102:
                case 103:
                case 122:
                case 123:
                 {
                    // An item that is missing or not of this blob class is bound as NULL.
                    OraCompressedBlob tempLob = GetItemAsObject(i) as OraCompressedBlob;
                  if (tempLob != null)
                  {
                    tempLob.SetConnection(Connection);
                    // The locator bytes are copied into the item's slot, and an empty LOB is
                    // marked NULL.
                    MemUtils.CopyBuffer(tempLob.OCILobLocatorPtr, MemUtils.PtrOffset(FValue, (i - 1) * FValueSize), FValueSize);
                    if (tempLob.Size != 0)
                      SetIndicator(i, 0);
                    else
                      SetIndicator(i, -1);
                  }
                  else
                    SetIndicator(i, -1);
                  break;
                }
                 
                case 31:
                case 109:
                case 110:
                case 111:
                {
                    OciDateTime timeStamp = GetItemAsObject(i) as OciDateTime;
                  if (timeStamp != null)
                  {
                    // The slot receives the object's handle. For code 31 the object's handle field
                    // is then pointed at the slot itself.
                    Marshal.WriteIntPtr(FValue, (i - 1) * FValueSize, timeStamp.OCIDateTime);
                    if (FDataType == 31)
                      timeStamp.OCIDateTime = MemUtils.PtrOffset(FValue, (i - 1) * FValueSize);

                    // The item's indicator is copied from the object's own indicator.
                    SetIndicator(i, Marshal.ReadInt16(timeStamp.FIndicator));
                  }
                  else
                    SetIndicator(i, -1);
                  break;
                }
                 
                case 112:
                case 113:
                {
                    Interval2 interval = GetItemAsObject(i) as Interval2;
                  if (interval != null)
                  {
                    Marshal.WriteIntPtr(FValue, (i - 1) * FValueSize, interval.OCIInterval);
                    SetIndicator(i, Marshal.ReadInt16(interval.FIndicator));
                  }
                  else
                    SetIndicator(i, -1);
                  break;
                }
                 
                case 11:
                case 27:
                case 28:
                case 115:
                {
                  OraDataObject Number = GetItemAsObject(i) as OraDataObject;
                  if (Number != null)
                  {
                    // The 22-byte number is copied into the slot. Except for code 115, the object
                    // is then repointed at the slot, so its number is read and written there.
                    MemUtils.CopyBuffer(Number.OCINumberPtr, MemUtils.PtrOffset(FValue, (i - 1) * FValueSize), FValueSize);
                    
                    if (FDataType != 115)
                      Number.OCINumberPtr = MemUtils.PtrOffset(FValue, (i - 1) * FValueSize);
                    SetIndicator(i, Marshal.ReadInt16(Number.FIndicator));
                  }
                  else
                    SetIndicator(i, -1);
                  break;
                }
              }
            break;
        }
      }
      else
      {
        // For a single value, object types take NULL from their object: no object, an empty blob,
        // a file with neither directory nor name, or an object with no instance. A cursor is
        // always marked non-NULL.
        switch (FDataType)
        {
          case 11:
          case 13:
          case 14:
          case 15:
          case 16:
          case 17:
          case 18:
          case 27:
          case 28:
          case 30:
          case 31:
          case 32:
          case 102:
          case 103:
          case 104:
          case 105:
          case 109:
          case 110:
          case 111:
          case 112:
          case 113:
          case 115:
          case 116:
            // Skipped when FData holds a variant array.
            if (!Elrevia.Vcl.Units.Variants.VarIsArray(FData))
              if (FData == null)
                SetIndicator(1, -1);
              else
              {
                switch (FDataType)
                {
                  case 13:
                  case 14:
                  case 30:
                  case 102:
                  case 103:
                    if (((TBlob) FData).Size == 0)
                      SetIndicator(1, -1);
                    else
                      SetIndicator(1, 0);
                    break;
                  
                  case 104:
                  case 105:
                    if (string.IsNullOrEmpty(((LobFile) FData).FileDir) &&
                      string.IsNullOrEmpty(((LobFile) FData).FileName))
                           SetIndicator(1, -1);
                         else
                           SetIndicator(1, 0);
                         break;

                  case 15:
                  case 16:
                  case 17:
                  case 18:
                  case 116:
                    if (((OraDbObject) FData).Instance == IntPtr.Zero)
                      SetIndicator(1, -1);
                    else
                      SetIndicator(1, 0);
                    break;

                  case 32:
                    SetIndicator(1, 0);
                    break;
                }
              }
            break;

          default:
            // Other types become NULL here only when no value buffer exists; otherwise the
            // indicator already set stays.
            if (FValue == IntPtr.Zero)
              SetIndicator(1, -1);
            break;
        }
      }
    }
}
}

