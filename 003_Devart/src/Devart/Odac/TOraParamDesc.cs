/*
 * Holds one Oracle call parameter's value in unmanaged memory. The value buffer has FLength slots,
 * each FValueSize bytes wide, and a parallel array of 16-bit null indicators, plus a 4-byte
 * actual-length cell. Object-backed types keep a shared object, or a variant array of objects, in
 * FData instead. Typed SetItemAs methods fix the type code, call AllocBuffer, write slot Index at
 * offset (Index - 1) * FValueSize and mark it non-null. GetItemAs methods read a slot back only
 * when it is non-null and the code matches, and otherwise return a zero or empty default. Changing
 * the type, size or length frees everything through FreeBuffer, and SyncIndicator copies object
 * state into the slots and indicators before binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
  [Elrevia.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
  public partial class TOraParamDesc : TParamDesc
  {
     /// <summary>
     /// Unmanaged value buffer; slot i starts at FValue + (i - 1) * FValueSize, so with FValueSize
     /// 8 slot 3 starts at byte 16.
     /// </summary>
     internal IntPtr FValue;
     /// <summary>
     /// Width of one slot in bytes; FreeBuffer frees FValue only when this is positive.
     /// </summary>
     internal int FValueSize;
     /// <summary>
     /// When true, the string setters cut input to fit the existing slot instead of growing Size.
     /// </summary>
     internal bool FNeedTruncateString;
     /// <summary>
     /// Points to a 4-byte cell owned from the constructor until Dispose, read and written through
     /// ActualLength.
     /// </summary>
     internal IntPtr FActualLengthPtr;
     /// <summary>
     /// Points to a 2-byte indicator set to -1 (null) in the constructor; FIndicator falls back to
     /// it whenever no separate indicator table or object indicator is in use.
     /// </summary>
     internal IntPtr FDefIndicator;
     /// <summary>
     /// Array of 16-bit indicators, one per slot, where a negative value means null; it may be
     /// FDefIndicator, a separately allocated table, or an object's own indicator assigned by
     /// SetObject.
     /// </summary>
     internal IntPtr FIndicator;
     internal bool FTable;
     /// <summary>
     /// Number of slots; it starts at 1, which makes the parameter a scalar.
     /// </summary>
     internal int FLength;
     /// <summary>
     /// Cleared together with FBindBufferSize by ClearBindData whenever the buffer is freed.
     /// </summary>
     internal IntPtr FHandle;
     internal int FBindBufferSize;
     internal int FBlobPiece;
     /// <summary>
     /// Longest string length written so far; a scalar takes each new length, and setting a scalar
     /// to null resets it to 0.
     /// </summary>
     internal int FLen;
     /// <summary>
     /// True only when FIndicator was allocated separately, so that FreeBuffer knows to free it.
     /// </summary>
     internal bool FTableIndicator;
     internal bool FHasDefault;
     /// <summary>
     /// Cleared by FreeBuffer and set by SetObject.
     /// </summary>
     internal bool FBufferAllocated;
     internal bool FIsResult;
     /// <summary>
     /// SetDataType reads this owner's connection to decide whether character codes are stored in
     /// their Unicode forms.
     /// </summary>
     internal TOCICommand FOwner;

    #region Methods
    /// <summary>
    /// Reads the shared 4-byte cell, so it is valid only between construction and Dispose.
    /// </summary>
    internal int GetActualLength()
    {
      int Result;
     Result = Marshal.ReadInt32(FActualLengthPtr);
      return Result;
    }
    internal void SetActualLength(int Value)
    {
      Marshal.WriteInt32(FActualLengthPtr, Value);
    }
    
    internal int ActualLength
    {
        get
        {
      
      int Result;
      Result = GetActualLength();
      return Result;
        }
        set
        {
      
      SetActualLength(value);
        }
    }
    #endregion

    #region General
    /// <summary>
    /// Returns the descriptor to its unallocated state and can be called repeatedly, because FValue
    /// is zeroed and FTableIndicator cleared after freeing. Object arrays in FData are released,
    /// then the value buffer and any separate indicator table are freed, and FIndicator goes back
    /// to the default cell before a single shared object is freed.
    /// </summary>
    protected internal void FreeBuffer()
    {
      // For these codes with more than one slot, FData holds a variant array of objects that must
      // be freed item by item.
      switch (DataType)
      {
        case 11:
        case 27:
        case 28:
        case 31:
          if (FLength > 1)
            ReleaseObjectItems(this);
          break;
      }

      // The zero check stops a second call from freeing the same block twice.
      if ((FValueSize > 0) && (FValue != IntPtr.Zero)) 
      {
        Marshal.FreeHGlobal(FValue);
        FValue = IntPtr.Zero;
      }
      
      // These codes also keep one object per slot in FData when FLength is above 1.
      if (FLength > 1)
        {
          switch (FDataType)
          {
            case 13:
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
              ReleaseObjectItems(this);
              break;
          }
        }

      if (FTableIndicator)
      {
        Marshal.FreeHGlobal(FIndicator);
        FTableIndicator = false;
      }

      // Restoring the default cell also drops a pointer borrowed by SetObject from the object that
      // is freed just below, so later indicator reads never touch that object's memory.
      FIndicator = FDefIndicator;

      // A single shared object is released and FData reset to Unassigned so GetObject returns null
      // afterwards.
      if (GetObject() != null) 
      {
        GetObject().Free();
        FData = Elrevia.Vcl.Units.Variants.Unassigned();
      }

      ClearBindData();

      FBufferAllocated = false;
    }
    /// <summary>
    /// Valid indices run from 1 to FLength; with FLength 3, index 0 or 4 throws ERangeError.
    /// </summary>
    protected internal void CheckRange(int Index)
    {
      if (1 > Index || Index > FLength)
        throw new ERangeError(OraConstsUni.SInvalidIndex);
    }
    #endregion

    /// <summary>
    /// Only for OCIVersion values up to 8170 with code 25 or 117: slot 1 is re-stored as ANSI bytes
    /// through SetItemAsAnsiString, which sets the code to 1 because neither code is 107. Other
    /// slots are left unchanged.
    /// </summary>
    protected internal void ValidateParamValue()
    {
      if (OraCallUni.OCIVersion <= 8170)
        switch (FDataType)
        {
          case 25:
          case 117:
            AnsiString Value = new AnsiString();
            Value.Data = ToAnsiBytes(GetItemAsWideString(1));
            SetItemAsAnsiString(1, Value);
            break;
        }
    }    

    /// <summary>
    /// This and the following `new` properties only forward to the base members, widening their
    /// access to protected internal.
    /// </summary>
    protected internal new String Name
    {
        get
        {
        
      return base.Name;
        }
        set
        {
        
      base.Name = value;
        }
    }
    
    protected internal new ushort DataType
    {
        get
        {
        
      return base.DataType;
        }
        set
        {
        
      base.DataType = value;
        }
    }
    
    protected internal new ushort SubDataType
    {
        get
        {
        
      return base.SubDataType;
        }
        set
        {
        
      base.SubDataType = value;
        }
    }
    
    protected internal new TParamDirection ParamType
    {
        get
        {
        
      return base.ParamType;
        }
        set
        {
        
      base.ParamType = value;
        }
    }
    
    protected internal new int Size
    {
        get
        {
        
      return base.Size;
        }
        set
        {
        
      base.Size = value;
        }
    }
    /// <summary>
    /// Forgets the bind handle and its buffer size so that no stale binding survives a freed
    /// buffer.
    /// </summary>
    protected internal void ClearBindData()
    {
      FHandle = IntPtr.Zero;
      FBindBufferSize = 0;
    }

    #region Constructors

    /// <summary>
    /// Allocates the two unmanaged cells that live until Dispose; an actual length of 0 and a
    /// default indicator of -1 make a new parameter read as a null scalar.
    /// </summary>
    public TOraParamDesc() : base()
    {
      FActualLengthPtr = Marshal.AllocHGlobal(4);
      Marshal.WriteInt32(FActualLengthPtr, 0);

      FDefIndicator= Marshal.AllocHGlobal(2);
      Marshal.WriteInt16(FDefIndicator, -1);

      FIndicator = FDefIndicator;

      FLength = 1;
    }

    #endregion

    #region Destructors

    /// <summary>
    /// FreeBuffer runs first because it may free a separate indicator table and repoints FIndicator
    /// at FDefIndicator; only then are the default cells freed. The Disposed_ flag makes a second
    /// call do nothing.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FreeBuffer();

        Marshal.FreeHGlobal(FDefIndicator);
        Marshal.FreeHGlobal(FActualLengthPtr);

        base.Dispose();
        Disposed_ = true;
      }
    } 
    #endregion 

    #region Overrides

    /// <summary>
    /// Any real change frees the buffer. In a Unicode environment codes 1, 107 and 14 are stored as
    /// 25, 117 and 30, and the early return skips the plain assignment. For example, SetDataType(1)
    /// stores 25, and a later SetDataType(1) compares 1 with 25, sees a change and frees the buffer
    /// again.
    /// </summary>
    public override void SetDataType(ushort Value)
    {
      if (Value != FDataType)
      {
        FreeBuffer();
        switch (Value)
        {
          case 1:
          case 14:
          case 107:
            if (FOwner != null && FOwner.FConnection != null && FOwner.FConnection.FUnicodeEnv)
              switch (Value)
              {
                case 1:
                  FDataType = 25;
                  return;
                case 107:
                  FDataType = 117;
                  return;
                case 14:
                  FDataType = 30;
                  return;
              }
            break;
        }
        FDataType = Value;
      }
    }
    
    #endregion // Overrides

    /// <summary>
    /// Only these codes free the buffer when the size changes; for all other codes the new size is
    /// just recorded.
    /// </summary>
    public override void SetSize(int Value)
    {
      if (Value != FSize)
      {
        switch (FDataType)
        {
          case 1:
          case 21:
          case 22:
          case 25:
          case 107:
          case 117:
            FreeBuffer();
            break;
        }

        FSize = Value;
      }
    }

    public void SetNeedTruncateString(bool Value)
    {
      FNeedTruncateString = Value;
    }

    public void SetTable(bool Value)
    {
      FTable = Value;
    }
    
    /// <summary>
    /// A new slot count frees the buffer, so values already stored in any slot are lost.
    /// </summary>
    public void SetLength(int Value)
    {
      if (Value != FLength)
      {
        FreeBuffer();
        FLength = Value;
      }
    }
    
    public void SetHasDefault(bool Value)
    {
      FHasDefault = Value;
    }
    
    public void SetIsResult(bool Value)
    {
      FIsResult = Value;
    }
    
    public bool GetTable()
    {
      bool Result;
      Result = FTable;
      return Result;
    }
    
    public int GetLength()
    {
      int Result;
      Result = FLength;
      return Result;
    }
    
    public bool GetHasDefault()
    {
      bool Result;
      Result = FHasDefault;
      return Result;
    }
    
    public bool GetIsResult()
    {
      bool Result;
      Result = FIsResult;
      return Result;
    }
    /// <summary>
    /// Code 32 always reports non-null without a range check. Other codes read two bytes at (Index
    /// - 1) &lt;&lt; 1, so index 3 reads bytes 4 and 5.
    /// </summary>
    public short GetIndicator(int Index)
    {
      short Result;
      if (FDataType == 32)
        Result = 0;
      else
      {
        CheckRange(Index);
        Result = Marshal.ReadInt16(FIndicator, ((Index - 1) << 1)); //sizeof(SmallInt)
      }
      return Result;
    }

    public void SetIndicator(int Index, short Value)
    {
      CheckRange(Index);
      Marshal.WriteInt16(FIndicator, ((Index - 1) << 1), Value); //sizeof(SmallInt)
    }

    public IntPtr ValuePtr()
    {
      IntPtr Result;
      Result = FValue;
      return Result;
    }

    public int GetValueSize()
    {
      int Result;
      Result = FValueSize;
      return Result;
    }

    public IntPtr IndicatorPtr()
    {
      IntPtr Result;
      Result = FIndicator;
      return Result;
    }

    /// <summary>
    /// Before binding, this brings slots and indicators in line with the objects in FData. Arrays
    /// walk every slot and mark missing items null (-1), while a scalar derives its single
    /// indicator from FData. Codes outside the lists leave the indicators as the setters left them.
    /// </summary>
    public void SyncIndicator(TOCIConnection Connection)
    {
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
                    // LOB items are attached to the connection and their locator bytes copied into
                    // the slot; the slot counts as non-null only when the LOB size is nonzero.
                    TOraLob tempLob = GetItemAsObject(i) as TOraLob;
                  if (tempLob != null)
                  {
                    tempLob.SetConnection(Connection);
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
                    TOraTimeStamp timeStamp = GetItemAsObject(i) as TOraTimeStamp;
                  if (timeStamp != null)
                  {
                    // The object's date-time pointer is written into the slot; for code 31 the
                    // object is then pointed at the slot itself, so it depends on FValue staying
                    // allocated.
                    Marshal.WriteIntPtr(FValue, (i - 1) * FValueSize, timeStamp.OCIDateTime);
                    if (FDataType == 31)
                      timeStamp.OCIDateTime = MemUtils.PtrOffset(FValue, (i - 1) * FValueSize);

                    // The slot takes whatever indicator the object holds, keeping the object's
                    // null state authoritative.
                    SetIndicator(i, Marshal.ReadInt16(timeStamp.FIndicator));
                  }
                  else
                    SetIndicator(i, -1);
                  break;
                }
                 
                case 112:
                case 113:
                {
                    TOraInterval interval = GetItemAsObject(i) as TOraInterval;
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
                  TOraNumber Number = GetItemAsObject(i) as TOraNumber;
                  if (Number != null)
                  {
                    // FValueSize bytes of the number are copied into the slot; for every code but
                    // 115 the number is then pointed at the slot, so its later changes land in the
                    // bind buffer.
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
            // A scalar whose FData is a variant array is left as is; a null FData marks slot 1
            // null.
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
                    // Character and binary LOB-type objects count as null when they hold zero
                    // bytes.
                    if (((TBlob) FData).Size == 0)
                      SetIndicator(1, -1);
                    else
                      SetIndicator(1, 0);
                    break;
                  
                  case 104:
                  case 105:
                    // A file reference is null only when both directory and file name are empty.
                    if (string.IsNullOrEmpty(((TOraFile) FData).FileDir) &&
                      string.IsNullOrEmpty(((TOraFile) FData).FileName))
                           SetIndicator(1, -1);
                         else
                           SetIndicator(1, 0);
                         break;

                  case 15:
                  case 16:
                  case 17:
                  case 18:
                  case 116:
                    // An object without an instance handle is treated as null.
                    if (((TOraObject) FData).Instance == IntPtr.Zero)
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
            // Other codes are only forced to null when no value buffer exists; otherwise the
            // indicator the setters wrote stands.
            if (FValue == IntPtr.Zero)
              SetIndicator(1, -1);
            break;
        }
      }
    }

    /// <summary>
    /// Returns 0 when the slot is null or the code is not 8; otherwise it converts the slot bytes
    /// with OraDateToDateTime. The range is checked inside GetItemNull.
    /// </summary>
    public TDateTime GetItemAsDateTime(int Index)
    {
      TDateTime Result;
      if ((!GetItemNull(Index)) && (FDataType == 8)) {
        IntPtr Buffer = MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize);
        Result = OraClassesUni.OraDateToDateTime(Buffer);
      }
      else
        Result = (TDateTime) 0;
      return Result;
    }
    /// <summary>
    /// Setters share one order: range check, type code, AllocBuffer, write, clear null. FDataType
    /// is assigned directly rather than through SetDataType, so an existing buffer is not freed
    /// here.
    /// </summary>
    public void SetItemAsDateTime(int Index, TDateTime Value)
    {
      CheckRange(Index);
      FDataType = 8;
      AllocBuffer();

      IntPtr Buffer = MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize);
      OraClassesUni.DateTimeToOraDate(Value, Buffer);

      SetItemNull(Index, false);
    }
    public double GetItemAsFloat(int Index)
    {
      double Result;
      if ((!GetItemNull(Index)) && (FDataType == 5)) {
        // The double is stored as its raw 8-byte bit pattern and read back bit for bit.
        Result = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FValue, (Index - 1) * FValueSize));
      }
      else
        Result = 0;
      return Result;
    }
    public void SetItemAsFloat(int Index, Double Value)
    {
      CheckRange(Index);
      FDataType = 5;
      AllocBuffer();

      Marshal.WriteInt64(FValue, (Index - 1) * FValueSize, BitConverter.DoubleToInt64Bits(Value));

      SetItemNull(Index, false);
    }
    public int GetItemAsInteger(int Index)
    {
      int Result;
      if ((!GetItemNull(Index)) && (FDataType == 4))
        Result = Marshal.ReadInt32(FValue, (Index - 1) * FValueSize);
      else
        Result = 0;
      return Result;
    }
    public void SetItemAsInteger(int Index, int Value)
    {
      CheckRange(Index);
      FDataType = 4;
      AllocBuffer();

      Marshal.WriteInt32(FValue, (Index - 1) * FValueSize, Value);

      SetItemNull(Index, false);
    }

    /// <summary>
    /// Code 27 values live in TOraNumber objects: the slot's item from the FData array when FLength
    /// is above 1, otherwise FData itself. The value crosses over as text.
    /// </summary>
    public Currency GetItemAsCurrency(int Index)
    {
      Currency Result;
      if ((!GetItemNull(Index)) && (FDataType == 27))
      {
        if (GetLength() > 1)
          Result = SysUtils.StrToCurr(((TOraNumber) GetItemAsObject(Index)).AsString);
        else
          Result = SysUtils.StrToCurr(GetAsNumber().AsString);
      }
      else
        Result = (Currency) 0;
      return Result;
    }

    /// <summary>
    /// The value is written into the same TOraNumber through its text form; unlike the plain
    /// setters, this does not call SetItemNull.
    /// </summary>
    public void SetItemAsCurrency(int Index, Currency Value)
    {
      CheckRange(Index);
      FDataType = 27;
      AllocBuffer();

      TOraNumber Number;
      if (GetLength() > 1)
        Number = ((TOraNumber) GetItemAsObject(Index));
      else
        Number = GetAsNumber();

      if (Number == null)
        Assert(false);
        Number.AsString = SysUtils.CurrToStr(Value);
    }

    /// <summary>
    /// Code 11 values are read from the slot's TOraNumber, or from FData itself for a scalar, just
    /// as for currency.
    /// </summary>
    public long GetItemAsLargeInt(int Index)
    {
      long Result;
      if ((!GetItemNull(Index)) && (FDataType == 11))
      {
        if (GetLength() > 1)
          Result = ((TOraNumber) GetItemAsObject(Index)).AsLargeInt;
        else
          Result = GetAsNumber().AsLargeInt;
      }
      else
        Result = 0;
      return Result;
    }

    public void SetItemAsLargeInt(int Index, long Value)
    {
      CheckRange(Index);
      FDataType = 11;
      AllocBuffer();

      TOraNumber Number;
      if (GetLength() > 1)
        Number = ((TOraNumber) GetItemAsObject(Index));
      else
        Number = GetAsNumber();

      if (Number == null)
        Assert(false);
        Number.AsLargeInt = Value;
    }
    /// <summary>
    /// Code 28 values are written into the slot's TOraNumber, or into FData itself for a scalar.
    /// </summary>
    public void SetItemAsBcd(int Index, [In()]TBcd Value)
    {
      CheckRange(Index);
      FDataType = 28;
      AllocBuffer();
      TOraNumber Number;
      if (GetLength() > 1)
        Number = ((TOraNumber) GetItemAsObject(Index));
      else
        Number = GetAsNumber();

      if (Number == null)
        Assert(false);
          Number.AsBCD = Value;
    }

    /// <summary>
    /// A null slot or any code other than 31 yields NullSQLTimeStamp instead of leaving Value
    /// untouched.
    /// </summary>
    public void GetItemAsSQLTimeStamp(int Index, ref TSQLTimeStamp Value)
    {
        if (!GetItemNull(Index) && (FDataType == 31))
      {
        TOraTimeStamp TimeStamp;
        if (GetLength() > 1)
          TimeStamp = ((TOraTimeStamp) GetItemAsObject(Index));
        else
          TimeStamp = GetAsTimeStamp();

        OraClassesUni.OraTimeStampToSQLTimeStamp(TimeStamp, ref Value);
      }
      else
          Value = SqlTimSt.NullSQLTimeStamp();
    }
    /// <summary>
    /// Writes into the slot's TOraTimeStamp, or into FData for a scalar, through
    /// SQLTimeStampToOraTimeStamp.
    /// </summary>
    public void SetItemAsSQLTimeStamp(int Index, [In()]TSQLTimeStamp Value)
    {
      CheckRange(Index);
      FDataType = 31;
      AllocBuffer();

      TOraTimeStamp TimeStamp;
      if (GetLength() > 1)
        TimeStamp = ((TOraTimeStamp) GetItemAsObject(Index));
      else
        TimeStamp = GetAsTimeStamp();

      if (TimeStamp == null)
        Assert(false);
      OraClassesUni.SQLTimeStampToOraTimeStamp(TimeStamp, Value);
    }

    
    /// <summary>
    /// A null slot gives null Data; codes 25 and 117 are converted from the wide reading through
    /// Encoding.Default; codes 1 and 107 are read as zero-terminated ANSI text from the slot. Other
    /// codes give null Data.
    /// </summary>
    public AnsiString GetItemAsAnsiString(int Index)
    {
      AnsiString Result = new AnsiString();
      int Len;
      IntPtr Buffer, Buffer2;
      if (GetItemNull(Index)) 
      {
        Result.Data = null;
      } else 
      {
        switch (FDataType)
        {
          case 25:
          case 117:
            Result.Data = ToAnsiBytes(GetItemAsWideString(Index));
            break;
          case 1:
          case 107:
            Buffer = MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize);
            if (FConvertEOL)
            {
              // With FConvertEOL the text is expanded into a temporary buffer of twice its byte
              // length; AddCRString returns the length written, and that many bytes are decoded.
              Len = MemUtils.StrLen(Buffer);
              Buffer2 = Marshal.AllocHGlobal(Len * sizeof(char));
              try
              {
                Len = MemData.AddCRString(Buffer, Buffer2, Len);
                Result.Data = ToAnsiBytes(Marshal.PtrToStringAnsi(Buffer2, Len));
              }
              finally
              {
                Marshal.FreeHGlobal(Buffer2);
              }
            }
            else
              Result.Data = ToAnsiBytes(Marshal.PtrToStringAnsi(Buffer));
            break;
          default: 
             Result.Data = null;
            break;
        }
      }
      return Result;
    }
    /// <summary>
    /// The code becomes 1 unless it is already 107. Null or empty input marks the slot null instead
    /// of storing an empty string.
    /// </summary>
    public void SetItemAsAnsiString(int Index, [In()]AnsiString Value)
    {
      int Len;
      IntPtr Buffer, Buffer2;

      CheckRange(Index);
      if (FDataType != 107)
        FDataType = 1;
      Len = Value.Data != null ? Value.Data.Length : 0;
      // Without truncation, a longer value grows Size through SetSize, which for these codes frees
      // the buffer, so other slots lose their values before AllocBuffer rebuilds it.
      if ((!FNeedTruncateString) && (Len > FSize))
        SetSize(Len);
      AllocBuffer();
      Buffer = MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize);
      
      if (!string.IsNullOrEmpty(FromAnsiBytes(Value.Data)))
      {
        // One byte is kept for the terminator: with FValueSize 11, a 15-byte value keeps 10 bytes.
        if (FNeedTruncateString && (Len > (FValueSize - 1)))
          Len = FValueSize - 1;

        Buffer2 = Marshal.StringToHGlobalAnsi(FromAnsiBytes(Value.Data));
        try
        {
          if (FConvertEOL)
            Len = MemData.RemoveCRString(Buffer2, Buffer, Len, Value.Data != null ? Value.Data.Length : 0);
          else
            MemUtils.CopyBuffer(Buffer2, Buffer, Len);
        }
         finally
        {
          MemUtils.FreeString(Buffer2);
        }
        // For arrays FLen keeps the longest value seen; a scalar simply takes the latest length.
        if ((FLength == 1) || (Len > FLen))
          FLen = Len;

        Marshal.WriteByte(Buffer, Len, (byte) 0);
        SetItemNull(Index, false);
      }
      else
        SetItemNull(Index, true);
    }
    /// <summary>
    /// Codes 1 and 107 go through the ANSI reading, codes 25 and 117 are read as zero-terminated
    /// UTF-16, and every other code or a null wide slot gives "".
    /// </summary>
    public String GetItemAsWideString(int Index)
    {
      String Result;
      int Len;
      IntPtr Buffer, Buffer2;

      switch (FDataType)
      {
        case 1:
        case 107:
          Result = FromAnsiBytes(GetItemAsAnsiString(Index).Data);
          break;
        case 25:
        case 117:
          if (GetItemNull(Index))
          {
            Result = "";
            break;
          }
          Buffer = MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize);
          if (FConvertEOL)
          {
            Len = MemUtils.StrLenW(Buffer);
            // Len << 2 bytes give room for two UTF-16 units per character while AddCRUnicode
            // expands line breaks.
            Buffer2 = Marshal.AllocHGlobal(Len << 2);
            try
            {
              Len = MemData.AddCRUnicode(Buffer, Buffer2, Len);
              Result = Marshal.PtrToStringUni(Buffer2, Len);
            }
            finally
            {
              Marshal.FreeHGlobal(Buffer2);
            }
          }
          else
            Result = Marshal.PtrToStringUni(Buffer);
          break;
        default:
          Result = "";
          break;
      }
      return Result;
    }
    /// <summary>
    /// The code becomes 25 unless it is already 117; Len counts characters, so byte sizes use Len
    /// &lt;&lt; 1.
    /// </summary>
    public void SetItemAsWideString(int Index, [In()]String Value)
    {
      int Len;
      IntPtr Buffer, Buffer2;

      CheckRange(Index);
      if (FDataType != 117)
        FDataType = 25;
      Len = Value != null ? Value.Length : 0;
      if ((!FNeedTruncateString) && (Len > FSize))
        SetSize(Len);
      AllocBuffer();
      Buffer = MemUtils.PtrOffset(FValue, (Index - 1) * FValueSize);
      if (!string.IsNullOrEmpty(Value))
      {
        // Two bytes are kept for the terminator: with FValueSize 22 and 15 characters, 30 > 20, so
        // Len becomes 10.
        if (FNeedTruncateString && ((Len << 1) > (FValueSize - 2)))
          Len = (FValueSize - 2) / 2;

        Buffer2 = Marshal.StringToHGlobalUni(Value);
        try
        {
          if (FConvertEOL)
            Len = MemData.RemoveCRUnicode(Buffer2, Buffer, Len, Value != null ? Value.Length : 0);
          else
            MemUtils.CopyBuffer(Buffer2, Buffer, Len << 1);
        }
        finally
        {
          MemUtils.FreeString(Buffer2);
        }
        if ((FLength == 1) || (Len > FLen))
          FLen = Len;

        // The two-byte zero terminator goes right after the copied characters.
        Marshal.WriteInt16(Buffer, Len << 1, (short) 0);
        SetItemNull(Index, false);
      }
      else
        SetItemNull(Index, true);
    }
    
    /// <summary>
    /// Stored as a 4-byte integer in which any nonzero value reads as true.
    /// </summary>
    public bool GetItemAsBoolean(int Index)
    {
      bool Result;
      if ((!GetItemNull(Index)) && (FDataType == 10))
        Result = Marshal.ReadInt32(FValue, (Index - 1) * FValueSize) != 0;
      else
        Result = false;
      return Result;
    }

    public void SetItemAsBoolean(int Index, bool Value)
    {
      CheckRange(Index);
      FDataType = 10;
      AllocBuffer();

      Marshal.WriteInt32(FValue, (Index - 1) * FValueSize, Value ? 1 : 0);
      SetItemNull(Index, false);
    }

    /// <summary>
    /// Stores the object into the FData array at Index without a range check; AllocBuffer runs
    /// first.
    /// </summary>
    public void SetItemAsObject(int Index, TSharedObject Value)
    {
      AllocBuffer();
      VariantHelper.set_Items(FData, new int[]{Index}, Value);
    }

    /// <summary>
    /// Requires FData to be a variant array, and asserts that the item is either null or a
    /// TSharedObject.
    /// </summary>
    public TSharedObject GetItemAsObject(int Index)
    {
      TSharedObject Result;
      if (!Elrevia.Vcl.Units.Variants.VarIsArray(FData))
        Assert(false);
      object Dummy;
      Dummy = VariantHelper.get_Items(FData, new int[]{Index});

      if ((Dummy != null) && !(Dummy is TSharedObject))
        Assert(false);
      Result = Dummy as TSharedObject;
      return Result;
    }

    
    /// <summary>
    /// A null slot gives "" for code 1 and Null for every other code; otherwise the type code picks
    /// the matching typed getter.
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
            // These codes read the whole FData object, not a slot, choosing the wide or ANSI text
            // by the blob's Unicode flag.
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
            // The slot starts with a 16-bit count followed by that many bytes; with a count of 3,
            // the bytes come from slot offsets 2, 3 and 4 and form a zero-based byte array.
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
    /// An array parameter returns a variant array indexed 1 to FLength with one element per slot; a
    /// scalar returns slot 1's value.
    /// </summary>
    [return: Elrevia.Vcl.Variant]
    public override object GetValue()
    {
      int i, stop;

      object Result;
      if (FLength > 1)
        {
            Result = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] {
            1, FLength
            }, 12); // Variant;
            for (i = 1, stop = FLength; i <= stop; i++)
              VariantHelper.set_Items(Result, new int[] {i}, GetItemAsVariant(i));

        }
      else
        Result = GetItemAsVariant(1);
      return Result;
    }
    
    public override void SetValue([In()][Elrevia.Vcl.Variant]object Value)
    {
      int i, stop;

      // For codes 21 and 22, a byte array or string is one value for slot 1, not an array of
      // items.
      if (((FDataType == 21) || (FDataType == 22)) && ((Elrevia.Vcl.Units.Variants.VarType(Value) == (17 | 8192)) || Elrevia.Vcl.Units.Variants.VarIsStr(Value)))
          SetItemAsVariant(1, Value);
      else
      if (Elrevia.Vcl.Units.Variants.VarIsArray(Value))
      {
        // The slot count is taken from the high bound, and items are copied from low to high
        // bound, so bounds 1..3 fill slots 1 to 3.
        FLen = 0;
        SetLength(Elrevia.Vcl.Units.Variants.VarArrayHighBound(Value,1));
        for (i = Elrevia.Vcl.Units.Variants.VarArrayLowBound(Value,1), stop = Elrevia.Vcl.Units.Variants.VarArrayHighBound(Value, 1); i <= stop; i++)
          SetItemAsVariant(i, VariantHelper.get_Items(Value,new int[]{i}));
      }
      else
        SetItemAsVariant(1, Value);
    }

    /// <summary>
    /// This and the following accessors return FData as one object type, giving null when FData
    /// holds something else.
    /// </summary>
    public TBlob GetAsBlobRef()
    {
      TBlob Result;
      Result = FData as TBlob;
      return Result;
    }
    
    public TOraCursor GetAsCursor()
    {
      TOraCursor Result;
      Result = FData as TOraCursor;
      return Result;
    }
    
    public TOraLob GetAsOraBlob()
    {
      TOraLob Result;
      Result = FData as TOraLob;
      return Result;
    }
    
    public TOraFile GetAsBFile()
    {
      TOraFile Result;
      Result = FData as TOraFile;
      return Result;
    }
    
    public TOraTimeStamp GetAsTimeStamp()
    {
      TOraTimeStamp Result;
      Result = FData as TOraTimeStamp;
      return Result;
    }
    
    public TOraInterval GetAsInterval()
    {
      TOraInterval Result;
      Result = FData as TOraInterval;
      return Result;
    }
    
    public TOraNumber GetAsNumber()
    {
      TOraNumber Result;
      Result = FData as TOraNumber;
      return Result;
    }

    public override TSharedObject GetObject()
    {
      TSharedObject Result;
      if (FData is TSharedObject)
        Result = ((TSharedObject) FData);
      else
        Result = null;
      return Result;
    }

    /// <summary>
    /// A different object first frees the current buffer and object, then is stored and
    /// reference-counted. For number, timestamp and interval codes, FIndicator is pointed at the
    /// object's own indicator, so null checks read the object's state. Passing the current object
    /// does nothing.
    /// </summary>
    public override void SetObject(TSharedObject Value) 
    {
      if (Value != GetObject())
      {
        FreeBuffer();
        FData = Value;
        if (Value != null)
        {
          Value.AddRef();
          switch (FDataType)
          {
            case 11:
            case 27:
            case 28:
            case 31:
            case 109:
            case 110:
            case 111:
            case 112:
            case 113:
            case 115:
              switch (FDataType)
              {
                case 11:
                case 27:
                case 28:
                case 115:
                  FIndicator = ((TOraNumber) Value).FIndicator;
                  break;
                case 31:
                case 109:
                case 110:
                case 111:
                  FIndicator = ((TOraTimeStamp) Value).FIndicator;
                  break;
                case 112:
                case 113:
                  FIndicator = ((TOraInterval) Value).FIndicator;
                  break;
              }
              break;
          }
        }
        FBufferAllocated = true;
      }
    }

    public override bool GetNull()
    {
      bool Result;
      Result = GetItemNull(1);
      return Result;
    }

    public override void SetNull([In()]bool Value)
    {
      SetItemNull(1, Value);
    }
    /// <summary>
    /// A negative indicator means null; the range is checked in GetIndicator except for code 32.
    /// </summary>
    public bool GetItemNull(int Index)
    {
      bool Result;
      Result = GetIndicator(Index) < 0;
      return Result;
    }
    /// <summary>
    /// AllocBuffer runs first so that FValue exists for the writes. Setting null stores -1 and
    /// clears the slot's leading bytes, or the FData object, for the current code, so stale text or
    /// numbers never read back; clearing null just stores 0.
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
            ((TOraObject) FData).IsNull = true;
            break;
        }
        // Only a scalar resets FLen, because for arrays it tracks the longest of all slots.
        if (FLength == 1)
          FLen = 0;
      }
      else
        SetIndicator(Index, 0);
    }

    /// <summary>
    /// Null or empty text maps to null bytes, matching how the ANSI setters treat empty input.
    /// </summary>
    private static byte[] ToAnsiBytes(string Value)
    {
      if (string.IsNullOrEmpty(Value))
        return null;
      return System.Text.Encoding.Default.GetBytes(Value);
    }

    /// <summary>
    /// Null bytes map to "", so an empty value round-trips through these helpers as null bytes and
    /// back.
    /// </summary>
    private static string FromAnsiBytes(byte[] Value)
    {
      if (Value == null)
        return "";
      return System.Text.Encoding.Default.GetString(Value);
    }

     /// <summary>
     /// Forces OraClassesUni's static initialisation before this type is used, since conversions
     /// such as OraDateToDateTime live there.
     /// </summary>
     static TOraParamDesc()
    {
      RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
    }


        /// <summary>
        /// Creates an unattached TOraLob with a zero handle; 13 and 102 give a BLOB, 103 a CLOB,
        /// and 122 or 123 an NCLOB, while any other code leaves LobType unchanged.
        /// </summary>
        private static TOraLob CreateLobForType(int LobDataType)
          {
          TOraLob Result = new TOraLob(IntPtr.Zero);
          if (LobDataType == 13 || LobDataType == 102)
            Result.LobType = TLobType.ltBlob;
          else if (LobDataType == 103)
            Result.LobType = TLobType.ltClob;
          else if ((LobDataType >= 122) && (LobDataType < 124))
            Result.LobType = TLobType.ltNClob;
          return Result;
        }


        /// <summary>
        /// Frees every shared object in FData from index 1 to the high bound, skipping items that
        /// are not TSharedObject. FData then becomes Unassigned so that no freed object stays
        /// reachable.
        /// </summary>
        private static void ReleaseObjectItems([In()]TOraParamDesc Self)
        {
          TSharedObject Obj;
          int i, stop;

          for (i = 1, stop = Elrevia.Vcl.Units.Variants.VarArrayHighBound(Self.FData, 1); i <= stop; i++)
          {
            Obj = VariantHelper.get_Items(Self.FData, new int[] {i}) as TSharedObject;
            if (Obj != null)
            {
              if (Obj == null)
                Assert(false);
              Obj.Free();
            }
          }
          Self.FData = Elrevia.Vcl.Units.Variants.Unassigned();
        }
  }
}
