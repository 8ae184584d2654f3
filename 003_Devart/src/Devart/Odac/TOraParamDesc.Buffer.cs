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
  public partial class TOraParamDesc
  {
    /// <summary>Size of an OCI number in a bind slot.</summary>
    private const int OCINumberSize = 22;

    /// <summary>Size of an Oracle DATE in a bind slot.</summary>
    private const int OraDateSize = 7;

    private const string SourceFile = "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClassesUni.pas";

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
      switch (FDataType)
      {
        case 1:
        case 107:
          // One byte more for the terminating zero.
          return FSize + 1;
        case 25:
        case 117:
          return (FSize + 1) * 2;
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
        case 11:
        case 27:
        case 28:
        case 115:
          return FLength > 1 ? OCINumberSize : 0;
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
      switch (FDataType)
      {
        case 11:
        case 27:
        case 28:
        case 115:
          return new TOraNumber();
        case 31:
        case 109:
        case 110:
        case 111:
          return new TOraTimeStamp(FDataType == 31 ? (ushort) 109 : FDataType);
        case 112:
        case 113:
          return new TOraInterval(FDataType);
        case 13:
        case 102:
        case 103:
        case 122:
        case 123:
          return CreateLobForType(FDataType);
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
      if (FBufferAllocated)
        return;

      FValueSize = GetItemSlotSize();
      if (FValueSize > 0)
      {
        FValue = Marshal.AllocHGlobal(FValueSize * FLength);
        MemUtils.FillChar(FValue, FValueSize * FLength, 0);
      }

      if (FLength > 1)
      {
        FIndicator = Marshal.AllocHGlobal(FLength * 2);
        for (int i = 0; i < FLength; i++)
          Marshal.WriteInt16(FIndicator, i * 2, -1);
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
            FData = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 1, FLength }, 12); // Variant
            for (int i = 1; i <= FLength; i++)
              VariantHelper.set_Items(FData, new int[] { i }, CreateItemObject());
            break;
        }
      }
      else
      {
        TSharedObject Obj = null;
        switch (FDataType)
        {
          case 14:
          case 30:
            Obj = new TCompressedBlob(FDataType == 30);
            break;
          case 104:
          case 105:
            Obj = new TOraFile(IntPtr.Zero);
            break;
          case 32:
            Obj = new TOraCursor();
            break;
          default:
            Obj = CreateItemObject();
            break;
        }
        if (Obj != null)
        {
          FData = Obj;
          switch (FDataType)
          {
            case 11:
            case 27:
            case 28:
            case 115:
              FIndicator = ((TOraNumber) Obj).FIndicator;
              break;
            case 31:
            case 109:
            case 110:
            case 111:
              FIndicator = ((TOraTimeStamp) Obj).FIndicator;
              break;
            case 112:
            case 113:
              FIndicator = ((TOraInterval) Obj).FIndicator;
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
        TOraNumber Number;
        if (GetLength() > 1)
          Number = (TOraNumber) GetItemAsObject(Index);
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
      CheckRange(Index);
      if (Elrevia.Vcl.Units.Variants.VarIsNull(Value) || Elrevia.Vcl.Units.Variants.VarIsEmpty(Value))
      {
        SetItemNull(Index, true);
        return;
      }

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
          FDataType = Type;
          AllocBuffer();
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
          if (Bytes.Length > FSize)
            SetSize(Bytes.Length);
          AllocBuffer();
          int Len = System.Math.Min(Bytes.Length, FValueSize - 2);
          Marshal.WriteInt16(FValue, (Index - 1) * FValueSize, (short) Len);
          Marshal.Copy(Bytes, 0, MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize + 2), Len);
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
  }
}
