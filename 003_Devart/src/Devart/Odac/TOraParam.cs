/*
 * Holds one database parameter that carries either a single value or a one-based variant array of
 * values for array binding, along with typed object values such as cursors, LOB and BFILE
 * locators, object types, refs, collections, nested tables, timestamps, intervals, numbers and
 * XML. Array state lives in FDataPtr: SetTableLength creates, resizes or collapses it, and
 * CheckIndex grows it on demand before item access. Each typed setter frees the current object,
 * sets DataType and then stores the new object. CreateObject builds empty objects for the current
 * type, and in array mode it fills only the empty slots. An optional linked descriptor in
 * FParamDescRef is kept in step on resize, on object item writes and on item clear, and object
 * items must be released through FreeItems, because clearing the variant does not free them.
 */
namespace Devart.Odac
{
	using System;
	using System.Text;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Math = System.Math;
	using Devart.Dac;
	using Devart.Odac.Units;
	
	[TUnitNameAttribute("Devart.Odac.Ora")]
	public partial class TOraParam : TDAParam
	{
		/// <summary>
		/// Read by Table. SetTable lets it become true only for the data types it lists, and
		/// clearing it collapses an array value to its first item.
		/// </summary>
		internal bool FTable;
		/// <summary>
		/// Streamed as the HasDefault property by DefineProperties and copied by Assign.
		/// </summary>
		internal bool FHasDefault;
		/// <summary>
		/// Streamed as the IsResult property by DefineProperties and copied by Assign.
		/// </summary>
		internal bool FIsResult;

		/// <summary>
		/// Unassigned in scalar mode and a variant array with bounds 1 to Length in array mode.
		/// VarIsArray(FDataPtr) is the test used throughout to choose between the two modes. Object
		/// items stored here are freed through FreeItems, ItemClear or ResizeOraArray.
		/// </summary>
		internal object FDataPtr;
		/// <summary>
		/// Optional linked descriptor that mirrors the item values. SetTableLength sets it to null
		/// while it resizes, so the nested calls do not write into it, then syncs it once. It is
		/// dropped when the length goes back to one or less.
		/// </summary>
		internal OraParam FParamDescRef;

		/// <summary>
		/// Rejects indexes below one and otherwise grows the array instead of failing. For example,
		/// with Length 3, CheckIndex(5) sets Length to 5 through SetTableLength, which keeps items
		/// 1 to 3 and adds slots 4 and 5. On a scalar parameter, CheckIndex(2) turns the current
		/// value into item 1 of a two-item array.
		/// </summary>
		internal void CheckIndex(int Index)
		{
			if (Index < 1)
				throw new ERangeError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidIndex"));
			if (Index > Length)
				this.Length = Index;
		}

	    internal bool GetTable()
	    {
	      bool Result;

	      Result = FTable;
	      return Result;
	    }

	    /// <summary>
	    /// Only a real change does anything. Turning Table on is allowed for the listed types and
	    /// for type 52, and any other type raises SInvalidTableType before FTable changes. Turning
	    /// it off always succeeds.
	    /// </summary>
	    internal void SetTable(bool Value)
	    {
	      if (Value != FTable)
	      {
	        if (Value)
	        {
	          switch (DataType)
	          {
	            case TFieldType.ftUnknown:
	            case TFieldType.ftString:
	            case TFieldType.ftInteger:
	            case TFieldType.ftFloat:
	            case TFieldType.ftDateTime:
	            case TFieldType.ftFixedChar:
	            case TFieldType.ftWideString:
	              break;
	            default:
	              if ((byte)DataType != 52)
	              {
	                OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidTableType"));
	              }
	              break;
	          }
	        }
	        FTable = Value;
	        // If the value is still an array when Table is switched off, its element 1 becomes the
	        // scalar value and FDataPtr returns to Unassigned, which puts the parameter back in
	        // scalar mode.
	        if (!FTable && Variants.VarIsArray(this.Value))
	        {
	          this.Value = VariantHelper.get_Items(this.Value, new int[] { 1 });
	          FDataPtr = Variants.Unassigned();
	        }
	      }
	    }

	    /// <summary>
	    /// Arrays made in this class start at index 1, so the upper bound equals the item count.
	    /// When FDataPtr is not of the variant type checked here, including the Unassigned scalar
	    /// state, the length is 1.
	    /// </summary>
	    internal int GetTableLength()
	    {
	      int Result;

	      if (Variants.VarType(FDataPtr) == 8204) //varArray or varVariant
	        Result = Variants.VarArrayHighBound(FDataPtr, 1);
	      else
	        Result = 1;
	      return Result;
	    }

	    /// <summary>
	    /// Values above 1 switch the parameter to array mode or resize the array. Values of 1, 0 or
	    /// below collapse it back to a scalar. Only the listed types may form an array, and any
	    /// other type raises SInvalidDmlArrayType before anything changes.
	    /// </summary>
	    internal void SetTableLength(int Value)
	    {
	      if (Value > 1)
	      {
	        switch (DataType)
	        {
	          case TFieldType.ftUnknown:
	          case TFieldType.ftString:
	          case TFieldType.ftInteger:
	          case TFieldType.ftFloat:
	          case TFieldType.ftDateTime:
	          case TFieldType.ftVarBytes:
	          case TFieldType.ftBlob:
	          case TFieldType.ftFixedChar:
	          case TFieldType.ftWideString:
	          case TFieldType.ftLargeint:
	          case TFieldType.ftOraBlob:
	          case TFieldType.ftOraClob:
	          case TFieldType.ftTimeStamp:
	          case TFieldType.ftFMTBcd:
	          case (TFieldType)52:
	          case (TFieldType)103:
	          case (TFieldType)104:
	          case (TFieldType)105:
	          case (TFieldType)106:
	          case (TFieldType)107:
	            // These types are allowed
	            break;
	          default:
	            OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidDmlArrayType"));
	            break;
	        }
	        // The descriptor link is set aside so that ResizeOraArray, CreateObject and
	        // set_ItemValue don't push partial updates into it. The finally block puts it back
	        // even if one of those steps throws.
	        OraParam SavedParamDescRef;
	        SavedParamDescRef = FParamDescRef;
	        FParamDescRef = null;
	        try
	        {
	          // For an existing array, the first min(old, new) items are kept, and CreateObject
	          // then puts fresh objects into any empty slots for the object types it handles.
	          if (Variants.VarIsArray(FDataPtr))
	          {
	            ResizeOraArray(this, Value);
	            CreateObject();
	          }
	          else
	          {
	            // Converts from scalar to array. The scalar value is saved, a 1..Value array is
	            // created, the scalar object is freed and per-item objects are created, and then
	            // the saved value becomes item 1 if it is not null. For example, a scalar 'abc'
	            // with Value 3 becomes items 'abc', empty, empty.
	            object TempStore;
	            TempStore = this.Value;
	            FDataPtr = Variants.VarArrayCreate(new int[] { 1,Value }, 12);
	            FreeObject();
	            CreateObject();
	            if (TempStore != null)
	              set_ItemValue(1, TempStore);
	          }
	        }
	        finally
	        {
	          FParamDescRef = SavedParamDescRef;
	        }
	        // Size of the descriptor
	        if (FParamDescRef != null && FParamDescRef.GetLength() != Value)
	        {
	          FParamDescRef.SetLength(Value);
	          for (int i = 1; i <= Value && i <= Variants.VarArrayHighBound(FDataPtr, 1); i++)
	          {
	            FParamDescRef.SetItemAsVariant(i, VariantHelper.get_Items(FDataPtr, new int[] { i }));
	          }
	        }
	      }
	      else
	      {
	        // Collapsing keeps element 1 of the value as the scalar value. FreeItems then releases
	        // object items and resets FDataPtr. The descriptor link is dropped even when there was
	        // no array.
	        if (Variants.VarIsArray(FDataPtr))
	        {
	          this.Value = VariantHelper.get_Items(this.Value, new int[] { 1 });
	          FreeItems();
	          Variants.VarClear(ref FDataPtr);
	        }
	        FParamDescRef = null;
	      }
	    }

	    /// <summary>
	    /// Each typed reader follows the same pattern. An untyped parameter (DataType 0) first
	    /// receives the reader's own type, so a read can change DataType, and FParamObject is
	    /// returned only when the type matches, otherwise null.
	    /// </summary>
	    internal OracleCursor GetAsCursor()
	    {
	      OracleCursor Result;

	      if (DataType == 0)
	        DataType = TFieldType.ftCursor;
	      if (DataType == TFieldType.ftCursor)
	        Result = (OracleCursor)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    /// <summary>
	    /// Each typed writer works in the same order: free the current object, set DataType (which
	    /// runs SetDataType and may free array items), then store the supplied object.
	    /// </summary>
	    internal void SetAsCursor(OracleCursor Value)
	    {

	      FreeObject();
	      DataType = TFieldType.ftCursor;
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// Returns FParamObject for BLOB, CLOB and type 100 (BFILE). An untyped parameter becomes
	    /// ftOraBlob.
	    /// </summary>
	    internal OraCompressedBlob GetAsOraBlob()
	    {
	      OraCompressedBlob Result;

	      if (DataType == 0)
	        DataType = TFieldType.ftOraBlob;
	      if (DataType == TFieldType.ftOraBlob || DataType == TFieldType.ftOraClob || (byte)DataType == 100)
	        Result = (OraCompressedBlob)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    internal void SetAsOraBlob(OraCompressedBlob Value)
	    {

	      FreeObject();
	      DataType = TFieldType.ftOraBlob;
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// Accepts the same three types as GetAsOraBlob, but an untyped parameter becomes ftOraClob
	    /// instead.
	    /// </summary>
	    internal OraCompressedBlob GetAsOraClob()
	    {
	      OraCompressedBlob Result;

	      if (DataType == 0)
	        DataType = TFieldType.ftOraClob;
	      if (DataType == TFieldType.ftOraBlob || DataType == TFieldType.ftOraClob || (byte)DataType == 100)
	        Result = (OraCompressedBlob)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    internal void SetAsOraClob(OraCompressedBlob Value)
	    {

	      FreeObject();
	      DataType = TFieldType.ftOraClob;
	      ParamObject = Value;
	    }

	    internal LobFile GetAsBFile()
	    {
	      LobFile Result;

	      if (DataType == 0)
	        DataType = (TFieldType)100; // BFILE
	      if ((byte)DataType == 100)
	        Result = (LobFile)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    internal void SetAsBFile(LobFile Value)
	    {

	      FreeObject();
	      DataType = (TFieldType)100; // BFILE
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// An untyped parameter becomes ftADT. The object is returned for ADT, REF, array, dataset
	    /// and type 108 parameters.
	    /// </summary>
	    internal OraDbObject GetAsObject()
	    {
	      OraDbObject Result;

	      if (DataType == 0)
	        DataType = TFieldType.ftADT;
	      if (DataType == TFieldType.ftADT || DataType == TFieldType.ftReference || DataType == TFieldType.ftArray || DataType == TFieldType.ftDataSet || (byte)DataType == 108)
	        Result = (OraDbObject)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    internal void SetAsObject(OraDbObject Value)
	    {

	      FreeObject();
	      DataType = TFieldType.ftADT;
	      ParamObject = Value;
	    }

	    internal OraLobValue GetAsXML()
	    {
	      OraLobValue Result;

	      if (DataType == 0)
	        DataType = (TFieldType)108; // XML
	      if ((byte)DataType == 108)
	        Result = (OraLobValue)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    internal void SetAsXML(OraLobValue Value)
	    {

	      FreeObject();
	      DataType = (TFieldType)108; // XML
	      ParamObject = Value;
	    }

	    internal OraRef GetAsRef()
	    {
	      OraRef Result;

	      if (DataType == 0)
	        DataType = TFieldType.ftReference;
	      switch (DataType)
	      {
	        case TFieldType.ftReference:
	          Result = (OraRef)(object)FParamObject;
	          break;
	        default:
	          Result = null;
	          break;
	      }
	      return Result;
	    }

	    internal void SetAsRef(OraRef Value)
	    {

	      FreeObject();
	      DataType = TFieldType.ftReference;
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// Accepts ftDataSet as well as ftArray, so a nested table parameter can also be read
	    /// through AsArray.
	    /// </summary>
	    internal OraCollection3 GetAsArray()
	    {
	      OraCollection3 Result;

	      if (DataType == 0)
	        DataType = TFieldType.ftArray;
	      switch (DataType)
	      {
	        case TFieldType.ftDataSet:
	        case TFieldType.ftArray:
	          Result = (OraCollection3)(object)FParamObject;
	          break;
	        default:
	          Result = null;
	          break;
	      }
	      return Result;
	    }

	    internal void SetAsArray(OraCollection3 Value)
	    {

	      FreeObject();
	      DataType = TFieldType.ftArray;
	      ParamObject = Value;
	    }

	    internal NestedTable GetAsTable()
	    {
	      NestedTable Result;

	      if (DataType == 0)
	        DataType = TFieldType.ftDataSet;
	      switch (DataType)
	      {
	        case TFieldType.ftDataSet:
	          Result = (NestedTable)(object)FParamObject;
	          break;
	        default:
	          Result = null;
	          break;
	      }
	      return Result;
	    }

	    internal void SetAsTable(NestedTable Value)
	    {

	      FreeObject();
	      DataType = TFieldType.ftDataSet;
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// An untyped parameter becomes timestamp with time zone (105), not plain ftTimeStamp. All
	    /// three timestamp types return the object.
	    /// </summary>
	    internal OciDateTime GetAsTimeStamp()
	    {
	      OciDateTime Result;

	      if (DataType == 0)
	        DataType = (TFieldType)105; // timestamp with time zone
	      if (DataType == TFieldType.ftTimeStamp || (byte)DataType == 105 || (byte)DataType == 106)
	        Result = (OciDateTime)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    /// <summary>
	    /// The data type follows the descriptor type of the value: 68 gives ftTimeStamp, 70 gives
	    /// 106, and any other value gives 105. Value must not be null, because its DescriptorType
	    /// is read after the old object has been freed.
	    /// </summary>
	    internal void SetAsTimeStamp(OciDateTime Value)
	    {
	      FreeObject();
	      if (Value.DescriptorType == 68) // OCI_DTYPE_TIMESTAMP
	        DataType = TFieldType.ftTimeStamp;
	      else
	        if (Value.DescriptorType == 70) // OCI_DTYPE_TIMESTAMP_LTZ
	        DataType = (TFieldType)106; // timestamp with local time zone
	      else
	        DataType = (TFieldType)105; // timestamp with time zone
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// Unlike most of the readers, this one does not type an untyped parameter, so such a
	    /// parameter returns null.
	    /// </summary>
	    internal Interval2 GetAsInterval()
	    {
	      Interval2 Result;

	      switch (DataType)
	      {
	        case (TFieldType)103: // interval year to month
	        case (TFieldType)104: // interval day to second
	          Result = (Interval2)(object)FParamObject;
	          break;
	        default:
	          Result = null;
	          break;
	      }
	      return Result;
	    }

	    /// <summary>
	    /// Descriptor type 62 selects year to month, and any other descriptor type selects day to
	    /// second.
	    /// </summary>
	    internal void SetAsInterval(Interval2 Value)
	    {

	      FreeObject();
	      if (Value.DescriptorType == 62) // OCI_DTYPE_INTERVAL_YM
	        DataType = (TFieldType)103;// interval year to month
	      else
	        DataType = (TFieldType)104;// interval day to second
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// Like GetAsInterval, this does not type an untyped parameter. Only type 107 returns the
	    /// object.
	    /// </summary>
	    internal OraDataObject GetAsNumber()
	    {
	      OraDataObject Result;

	      if ((byte)DataType == 107)// number
	        Result = (OraDataObject)(object)FParamObject;
	      else
	        Result = null;
	      return Result;
	    }

	    internal void SetAsNumber(OraDataObject Value)
	    {

	      FreeObject();
	      DataType = (TFieldType)107; // number
	      ParamObject = Value;
	    }

	    /// <summary>
	    /// A null item reads as TDateTime 0 instead of going through the variant conversion.
	    /// GetItemAsFloat and GetItemAsInteger return 0 in the same case, and GetItemAsString
	    /// returns an empty string.
	    /// </summary>
	    internal TDateTime GetItemAsDateTime(int Index)
	    {
	      TDateTime Result;

	      if (!get_ItemIsNull(Index))
	        Result = VariantHelper.op_Implicit(get_ItemValue(Index));
	      else
	        Result = (TDateTime)0;
	      return Result;
	    }

	    /// <summary>
	    /// Writing a typed item sets DataType for the whole parameter. Writing items of different
	    /// types therefore retypes the parameter, and SetDataType may free object items on the way.
	    /// </summary>
	    internal void SetItemAsDateTime(int Index, TDateTime Value)
	    {

	      DataType = TFieldType.ftDateTime;
	      set_ItemValue(Index, VariantHelper.op_Implicit(Value));
	    }

	    internal double GetItemAsFloat(int Index)
	    {
	      double Result;

	      if (!get_ItemIsNull(Index))
	        Result = VariantHelper.op_Implicit(get_ItemValue(Index));
	      else
	        Result = 0;
	      return Result;
	    }

	    internal void SetItemAsFloat(int Index, double Value)
	    {

	      DataType = TFieldType.ftFloat;
	      set_ItemValue(Index, VariantHelper.op_Implicit(Value));
	    }

	    internal int GetItemAsInteger(int Index)
	    {
	      int Result;

	      if (!get_ItemIsNull(Index))
	        Result = VariantHelper.op_Implicit(get_ItemValue(Index));
	      else
	        Result = 0;
	      return Result;
	    }

	    internal void SetItemAsInteger(int Index, int Value)
	    {

	      DataType = TFieldType.ftInteger;
	      set_ItemValue(Index, VariantHelper.op_Implicit(Value));
	    }

	    internal string GetItemAsString(int Index)
	    {
	      string Result;

	      if (!get_ItemIsNull(Index))
	      {
	        if (DataType == TFieldType.ftBoolean)
	        {
	          // Boolean items are read through the integer accessor, so any nonzero stored value
	          // reads as 'True'.
	          if (get_ItemAsInteger(Index) == 0)
	            Result = "False";
	          else
	            Result = "True";
	        }
	        else
	          switch (DataType)
	          {
	            case TFieldType.ftBytes:
	            case TFieldType.ftVarBytes:
	              {
	                byte[] buf = {};
	                int len, i;
	                object b = get_ItemValue(Index);
	                // The byte item is read as a zero-based variant array. An item {65, 66} has
	                // upper bound 1, so buf has 2 bytes, which are decoded with Encoding.Default.
	                // An empty array has upper bound -1, so the length is 0, and Math.Max stops
	                // the length from going below 0.
	                buf = new byte[Math.Max(Variants.VarArrayHighBound(b, 1) + 1, 0)];
	                for (i = 0, len = buf.Length - 1; i <= len; i++)
	                {
	                  buf[i] = (byte)VariantHelper.op_Implicit(Variants.VarArrayGet(b, new int[] { i }));
	                }
	                Result = Encoding.Default.GetString(buf);
	              }
	              break;
	            default:
	              Result = VariantHelper.op_Implicit(get_ItemValue(Index));
	              break;
	          }
	      }
	      else
	        Result = "";
	      return Result;
	    }

	    internal void SetItemAsString(int Index, string Value)
	    {

	      DataType = TFieldType.ftString;
	      set_ItemValue(Index, VariantHelper.op_Implicit(Value));
	    }

	    internal OciDateTime GetItemAsTimeStamp(int Index)
	    {
	      OciDateTime Result;

	      // CheckIndex may grow the array before the read. The as cast returns null when the slot
	      // or the parameter object is not an OciDateTime.
	      CheckIndex(Index);
	      if (Variants.VarIsArray(FDataPtr))
	        Result = GetItemAsObject(Index) as OciDateTime;
	      else
	        Result = ParamObject as OciDateTime;
	      return Result;
	    }

	    /// <summary>
	    /// In array mode the old item is saved, the new one is stored in the slot and in the
	    /// descriptor, and AddRef on the new item runs before Free on the old one. As a result,
	    /// assigning an object to its own slot calls AddRef before Free. Value must not be null
	    /// here. In scalar mode only ParamObject is replaced.
	    /// </summary>
	    internal void SetItemAsTimeStamp(int Index, OciDateTime Value)
	    {

	      CheckIndex(Index);
	      if (Variants.VarIsArray(FDataPtr))
	      {
	        TSharedObject SaveItem = GetItemAsObject(Index);
	        SetItemAsObject(Index, Value);
	        Value.AddRef();
	        if (SaveItem != null)
	          SaveItem.Free();
	      }
	      else
	        ParamObject = Value;
	    }

	    internal Interval2 GetItemAsInterval(int Index)
	    {
	      Interval2 Result;

	      CheckIndex(Index);
	      if (Variants.VarIsArray(FDataPtr))
	        Result = GetItemAsObject(Index) as Interval2;
	      else
	        Result = ParamObject as Interval2;
	      return Result;
	    }

	    /// <summary>
	    /// Follows the same store, AddRef, then free order as SetItemAsTimeStamp.
	    /// </summary>
	    internal void SetItemAsInterval(int Index, Interval2 Value)
	    {

	      CheckIndex(Index);
	      if (Variants.VarIsArray(FDataPtr))
	      {
	        TSharedObject SaveItem = GetItemAsObject(Index);
	        SetItemAsObject(Index, Value);
	        Value.AddRef();
	        if (SaveItem != null)
	          SaveItem.Free();
	      }
	      else
	        ParamObject = Value;
	    }

	    /// <summary>
	    /// Expects array mode and does not call CheckIndex itself. The descriptor is updated first,
	    /// and a null object is stored in the slot as the integer 0 rather than as a null variant.
	    /// </summary>
	    internal void SetItemAsObject(int Index, TSharedObject Value)
	    {

	      if (FParamDescRef != null)
	        FParamDescRef.SetItemAsObject(Index, Value);
	      if (Value == null)
	        VariantHelper.set_Items(FDataPtr, new int[] { Index }, VariantHelper.op_Implicit((sbyte)0));
	      else
	        VariantHelper.set_Items(FDataPtr, new int[] { Index }, Value);
	    }

	    /// <summary>
	    /// Converts the text according to the current DataType. StrToInt, StrToFloat and
	    /// StrToDateTime raise on text they cannot parse. Booleans accept only true or false, in
	    /// any case and with surrounding spaces trimmed, and raise EConvertError otherwise. All
	    /// other types store the text unchanged.
	    /// </summary>
	    internal void SetItemText(int Index, string Value)
	    {
	      bool b = false;
	      // For search using unique indexes in Oracle, you have to use the exact type
		    // as in the value in the table column
		    switch (DataType)
		    {
		      case TFieldType.ftInteger:
					 set_ItemValue(Index, VariantHelper.op_Implicit(SysUtils.StrToInt(Value)));
					 break;
		      case TFieldType.ftFloat:
					 set_ItemValue(Index, VariantHelper.op_Implicit(SysUtils.StrToFloat(Value)));
					 break;
		      case TFieldType.ftBoolean:
					 if (TryStrToBool(Value, ref b))
					   set_ItemValue(Index, VariantHelper.op_Implicit(b));
					 else
					   throw ExceptionHelper.CreateFmt(EConvertError.MetaClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SCannotConvertStrToBool"), new object[] {Value});
					 break;
		      case TFieldType.ftDate:
		      case TFieldType.ftDateTime:
					 set_ItemValue(Index, VariantHelper.op_Implicit(SysUtils.StrToDateTime(Value)));
					 break;
		      default:
					 set_ItemValue(Index, VariantHelper.op_Implicit(Value));
					 break;
		    }
	    }

      /// <summary>
      /// Reader and writer pair that DefineProperties registers, so HasDefault is streamed as a
      /// boolean.
      /// </summary>
      internal void ReadHasDefault(TReader Reader)
      {
        FHasDefault = Reader.ReadBoolean();
      }

      internal void WriteHasDefault(TWriter Writer)
      {
        Writer.WriteBoolean(FHasDefault);
      }

      /// <summary>
      /// Reader and writer pair that DefineProperties registers, so IsResult is streamed as a
      /// boolean.
      /// </summary>
      internal void ReadIsResult(TReader Reader)
      {
        FIsResult = Reader.ReadBoolean();
      }

      internal void WriteIsResult(TWriter Writer)
      {
        Writer.WriteBoolean(FIsResult);
      }

		/// <summary>
		/// The last argument tells the filer whether there is data to write, so each flag is
		/// written only when it is true.
		/// </summary>
		protected internal override void DefineProperties(TFiler Filer)
		{
			base.DefineProperties(Filer);
			Filer.DefineProperty("HasDefault", new TReaderProc(ReadHasDefault), new TWriterProc(WriteHasDefault), FHasDefault);
			Filer.DefineProperty("IsResult", new TReaderProc(ReadIsResult), new TWriterProc(WriteIsResult), FIsResult);
		}

		/// <summary>
		/// The unsigned subtraction turns each range test into one compare. (byte)DataType - 15
		/// &lt; 2 holds only for byte values 15 and 16, and - 26 &lt; 6 holds for 26 through 31.
		/// Values below the start of a range wrap to large unsigned numbers and fail. Together with
		/// cursor, ftTimeStamp, 100 and 103 to 108, these are the types reported as object types.
		/// </summary>
		protected internal override bool IsObjectDataType(TFieldType DataType)
		{
			bool Result;

			if ((uint)((byte)DataType - 15) < 2u || DataType == TFieldType.ftCursor || (uint)((byte)DataType - 26) < 6u || DataType == TFieldType.ftTimeStamp)
				Result = true;
			else
			{
				switch (DataType)
				{
					case (TFieldType)100:
					case (TFieldType)103:
					case (TFieldType)104:
					case (TFieldType)105:
					case (TFieldType)106:
					case (TFieldType)107:
					case (TFieldType)108:
						Result = true;
						break;
					default:
						Result = false;
						break;
				}
			}
			return Result;
		}

	    /// <summary>
	    /// Parameterless form used by FreeItems, ItemClear, SetDataType and ResizeOraArray to
	    /// decide whether the slots hold objects. The base class supplies the answer.
	    /// </summary>
	    protected internal bool IsObjectDataType()
	    {
	      bool Result;

	      Result = base.IsObjectDataType();
	      return Result;
	    }

        /// <summary>
        /// Treats byte values 15 and 16, 30 and 31, and type 100 (BFILE) as blob types.
        /// </summary>
        protected internal override bool IsBlobDataType(TFieldType DataType)
        {
            return (((byte)DataType >= 15) && ((byte)DataType < 17)) || (((byte)DataType >= 30) && ((byte)DataType < 32)) || ((byte)DataType == 100);
        }

		/// <summary>
		/// Only a real change does anything. If the old type is an object type, its items are freed
		/// first, which also resets FDataPtr and leaves array mode. FNational is cleared before the
		/// base call and restored through SetNational afterwards, so the national flag survives
		/// only if the new type passes SetNational's check, which raises otherwise.
		/// </summary>
		protected internal override void SetDataType(TFieldType Value)
		{
			bool SaveNational;

			if (Value != DataType)
			{
				SaveNational = FNational;
				FNational = false;
				if (IsObjectDataType())
					FreeItems();
				base.SetDataType(Value);
				if (SaveNational)
					SetNational(true);
			}
		}

		/// <summary>
		/// Only the string types and type 52 report the base size, and every other type reports 0.
		/// </summary>
		protected internal override int GetSize()
		{
			int Result;

			switch (DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftWideString:
				case (TFieldType)52:
					Result = base.GetSize();
					break;
				default:
					Result = 0;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Reads through AsTimeStamp, which types an untyped parameter as timestamp with time zone.
		/// When there is no timestamp object, the null SQL timestamp is returned.
		/// </summary>
		protected internal override TSQLTimeStamp GetAsSQLTimeStamp()
		{
			OciDateTime Value;
			TSQLTimeStamp Result = default(TSQLTimeStamp);

			Value = this.AsTimeStamp;
			if (Value == null)
				Result = SqlTimSt.NullSQLTimeStamp();
			else
				OraClasses.OraTimeStampToSQLTimeStamp(Value, ref Result);
			return Result;
		}

		/// <summary>
		/// Copies the value into the existing timestamp object. When the parameter holds no
		/// timestamp object, nothing is stored.
		/// </summary>
		protected internal override void SetAsSQLTimeStamp([In] TSQLTimeStamp Value)
		{
			OciDateTime DataValue;

			DataValue = this.AsTimeStamp;
			if (DataValue != null)
				OraClasses.SQLTimeStampToOraTimeStamp(DataValue, Value);
		}

		/// <summary>
		/// Turning national on is allowed only for the listed character and CLOB types and for type
		/// 52, and any other type raises SInvalidNationalType. Turning it off always succeeds.
		/// </summary>
		protected internal override void SetNational(bool Value)
		{

			if (Value != FNational)
			{
				if (Value)
				{
					switch (DataType)
					{
						case TFieldType.ftUnknown:
						case TFieldType.ftString:
						case TFieldType.ftMemo:
						case TFieldType.ftFixedChar:
						case TFieldType.ftWideString:
						case TFieldType.ftOraClob:
							break;
						default:
							if ((byte)DataType != 52)
							{
								OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidNationalType"));
							}
							break;
					}
				}
				FNational = Value;
			}
		}

		/// <summary>
		/// Builds an empty object for the current type and asserts that FParamObject is still
		/// empty, so callers free it first. For LOBs, timestamps, intervals and numbers in array
		/// mode, it fills only the slots that hold no object and leaves FParamObject alone, which
		/// lets SetTableLength call it after growing an array without replacing existing items.
		/// Types not handled here fall back to the base class.
		/// </summary>
		protected internal override void CreateObject()
		{
			int i;

			if (FParamObject != null)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 3915);
			switch (DataType)
			{
				case TFieldType.ftCursor:
					FParamObject = new OracleCursor();
					break;
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					if (Variants.VarIsArray(FDataPtr))
					{
						int HighBound = Variants.VarArrayHighBound(FDataPtr, 1);
						for (i = 1; i <= HighBound; i++)
						{
							if (GetItemAsObject(i) == null)
								SetItemAsObject(i, CreateOraBlob(this));
						}
					}
					else
						FParamObject = CreateOraBlob(this);
					break;
				case TFieldType.ftADT:
					FParamObject = new OraDbObject(null);
					break;
				case TFieldType.ftReference:
					FParamObject = new OraRef(null);
					break;
				case TFieldType.ftArray:
					FParamObject = new OraCollection3(null);
					break;
				case TFieldType.ftDataSet:
					FParamObject = new NestedTable(null);
					break;
				default:
					switch ((byte)DataType)
					{
						case 100: // BFILE
							FParamObject = new LobFile(IntPtr.Zero);
							break;
						case (byte)TFieldType.ftTimeStamp:
						case 105: // timestamp with time zone
						case 106: // timestamp with local time zone
							if (Variants.VarIsArray(FDataPtr))
							{
								int HighBound = Variants.VarArrayHighBound(FDataPtr, 1);
								for (i = 1; i <= HighBound; i++)
								{
									// Each new timestamp is built with the internal type code that
									// the data type map returns for the current DataType. The
									// interval and single-object branches below build their
									// objects the same way.
									if (GetItemAsObject(i) == null)
										SetItemAsObject(i, new OciDateTime((ushort)TOraDataTypesMap.OraDataTypesMapClassInfo.Instance.GetDataType(DataType)));
								}
							}
							else
								FParamObject = new OciDateTime((ushort)TOraDataTypesMap.OraDataTypesMapClassInfo.Instance.GetDataType(DataType));
							break;
						case 103: // interval year to month
						case 104: // interval day to second
							if (Variants.VarIsArray(FDataPtr))
							{
								int HighBound = Variants.VarArrayHighBound(FDataPtr, 1);
								for (i = 1; i <= HighBound; i++)
								{
									if (GetItemAsObject(i) == null)
										SetItemAsObject(i, new Interval2((ushort)TOraDataTypesMap.OraDataTypesMapClassInfo.Instance.GetDataType(DataType)));
								}
							}
							else
								FParamObject = new Interval2((ushort)TOraDataTypesMap.OraDataTypesMapClassInfo.Instance.GetDataType(DataType));
							break;
						case 107: // number
							if (Variants.VarIsArray(FDataPtr))
							{
								int HighBound = Variants.VarArrayHighBound(FDataPtr, 1);
								for (i = 1; i <= HighBound; i++)
								{
									if (GetItemAsObject(i) == null)
										SetItemAsObject(i, new OraDataObject());
								}
							}
							else
								FParamObject = new OraDataObject();
							break;
						case 108: // XML
							FParamObject = new OraLobValue(null);
							break;
						default:
							base.CreateObject();
							break;
					}
					break;
			}
		}

		///	<summary> Free internal objects as they cannot be freed by the VarClear </summary>
		protected internal void FreeItems()
		{
			int i;

			// Only object types hold objects in the slots, so only those are freed. FDataPtr is
			// reset to Unassigned in every case, so a call always leaves array mode, even for
			// plain types.
			if (Variants.VarIsArray(FDataPtr) && IsObjectDataType())
			{
				int HighBound = Variants.VarArrayHighBound(FDataPtr, 1);
				for (i = 1; i <= HighBound; i++)
				{
					TSharedObject Item = GetItemAsObject(i);
					if (Item != null)
						Item.Free();
				}
			}
			FDataPtr = Variants.Unassigned();
		}

		/// <summary>
		/// Exposes the base object slot with protected internal access. Reads and writes go
		/// straight to the base property.
		/// </summary>
		protected internal new TSharedObject ParamObject
		{
			get
			{
				TSharedObject Result = base.ParamObject;
				return Result;
			}

			set
			{
				base.ParamObject = value;
			}
		}

	    /// <summary>
	    /// Starts in scalar mode, with FDataPtr set to Unassigned.
	    /// </summary>
	    public TOraParam(TCollection Collection)
	      : base(Collection)
	    {
	      FDataPtr = Variants.Unassigned();
	    }

	    /// <summary>
	    /// Frees the scalar object, then any array item objects, before the base teardown.
	    /// Disposed_ makes a second call do nothing.
	    /// </summary>
	    public override void Destroy()
	    {
	      if (!Disposed_)
	      {
	        FreeObject();
	        FreeItems();
	        base.Destroy();
	        Disposed_ = true;
	      }
	    }

	    /// <summary>
	    /// CheckIndex runs first, so clearing an index beyond Length grows the array. In array mode
	    /// the slot becomes Null, and its object is freed first when the type is an object type and
	    /// the slot is neither null nor empty. In scalar mode the whole value is cleared. Either
	    /// way, a linked descriptor marks the item as null.
	    /// </summary>
	    public void ItemClear(int Index)
	    {
	      object TempItem;

	      CheckIndex(Index);
	      if (Variants.VarIsArray(FDataPtr))
	      {
	        TempItem = VariantHelper.get_Items(FDataPtr, new int[] { Index });
	        // Null and empty slots are skipped, and the assertion requires every other slot of an
	        // object type to hold a TSharedObject.
	        if (IsObjectDataType() && !(Variants.VarIsNull(TempItem)) && !(Variants.VarIsEmpty(TempItem)))
	        {
	          if (!(TempItem is TSharedObject))
	            Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 5160);
	          ((TempItem as TSharedObject)).Free();
	        }
	        VariantHelper.set_Items(FDataPtr, new int[] { Index }, Variants.Null());
	      }
	      else
	        Clear();
	      if (FParamDescRef != null)
	        FParamDescRef.SetItemNull(Index, true);
	    }

	    /// <summary>
	    /// Copies the base state, then Table, National, Length and the two flags, and for table
	    /// parameters copies items 1 to Length one by one. Table and National are set before
	    /// Length, and Length before the items, because SetTable, SetNational and SetTableLength
	    /// check DataType and the items need their slots to exist.
	    /// </summary>
	    public override void Assign(MarshalByRefObject Source)
	    {
	      int i;

	      base.Assign(Source);
	      if (Source is TOraParam)
	      {
	        Table = ((Source as System.Object) as TOraParam).Table;
	        National = ((Source as System.Object) as TOraParam).National;
	        Length = ((Source as System.Object) as TOraParam).Length;
	        FHasDefault = ((Source as System.Object) as TOraParam).FHasDefault;
	        FIsResult = ((Source as System.Object) as TOraParam).FIsResult;
	        if (Table)
	        {
	          {
	            for (i = 1; i <= Length; i++)
	            {
	              set_ItemValue(i, ((Source as System.Object) as TOraParam).get_ItemValue(i));
	            }
	          }
	        }
	      }
	    }

	    /// <summary>
	    /// After the base copy, National is reset. It is set again only when the field belongs to a
	    /// TCustomDADataSet and its field descriptor has sub data type 120 or 121.
	    /// </summary>
	    public override void AssignFieldValue(TField Field, [In] [Variant] System.Object Value)
	    {
	      TFieldDesc fieldDesc;

	      base.AssignFieldValue(Field, Value);
	      // Reset FNational
	      National = false;
	      if (Field.DataSet is TCustomDADataSet)
	      {
	        fieldDesc = ((Field.DataSet as System.Object) as TCustomDADataSet).GetFieldDesc(Field);
	        if (fieldDesc != null)
	          National = ((fieldDesc.SubDataType == 120) || (fieldDesc.SubDataType == 121));
	      }
	    }

	    /// <summary>
	    /// Copies Size bytes from unmanaged memory and stores them through AsBlob as a string
	    /// decoded with Encoding.Default. A Size of 0 stores an empty string.
	    /// </summary>
	    public void SetBlobData(IntPtr Buffer, int Size)
	    {
	      byte[] Temp = {};
	      string str;

	      Temp = new byte[Math.Max(Size, 0)];
	      Marshal.Copy(Buffer, Temp, 0, Size);
	      str = Encoding.Default.GetString(Temp);
	      AsBlob = str;
	    }

     /// <summary>
     /// Reading AsCursor can set the DataType of an untyped parameter to ftCursor, as GetAsCursor
     /// shows.
     /// </summary>
     [Browsable(false)]
     public OracleCursor AsCursor
     {
        get
        {
          OracleCursor Result;

          Result = GetAsCursor();
          return Result;
        }

        set
        {
          SetAsCursor(value);
        }
     }

	  [Browsable(false)]
	  public OraCompressedBlob AsOraBlob
	  {
	    get
	    {
	      OraCompressedBlob Result;

	      Result = GetAsOraBlob();
	      return Result;
	    }

	    set
	    {
	      SetAsOraBlob(value);
	    }
	  }

	  [Browsable(false)]
	  public OraCompressedBlob AsOraClob
	  {
	    get
	    {
	      OraCompressedBlob Result;

	      Result = GetAsOraClob();
	      return Result;
	    }

	    set
	    {
	      SetAsOraClob(value);
	    }
	  }
     
     [Browsable(false)]
     public LobFile AsBFile
     {
        get
        {
          LobFile Result;

          Result = GetAsBFile();
          return Result;
        }

        set
        {
          SetAsBFile(value);
        }
     }

	  [Browsable(false)]
	  public OraDbObject AsObject
	  {
	    get
	    {
	      OraDbObject Result;

	      Result = GetAsObject();
	      return Result;
	    }

	    set
	    {
	      SetAsObject(value);
	    }
	  }

	  [Browsable(false)]
	  public OraLobValue AsXML
	  {
	    get
	    {
	      OraLobValue Result;

	      Result = GetAsXML();
	      return Result;
	    }

	    set
	    {
	      SetAsXML(value);
	    }
	  }

	  [Browsable(false)]
	  public OraRef AsRef
	  {
	    get
	    {
	      OraRef Result;

	      Result = GetAsRef();
	      return Result;
	    }

	    set
	    {
	      SetAsRef(value);
	    }
	  }

	  [Browsable(false)]
	  public OraCollection3 AsArray
	  {
	    get
	    {
	      OraCollection3 Result;

	      Result = GetAsArray();
	      return Result;
	    }

	    set
	    {
	      SetAsArray(value);
	    }
	  }

	  [Browsable(false)]
	  public NestedTable AsTable
	  {
	    get
	    {
	      NestedTable Result;

	      Result = GetAsTable();
	      return Result;
	    }

	    set
	    {
	      SetAsTable(value);
	    }
	  }
      
      /// <summary>
      /// Reading AsTimeStamp types an untyped parameter as timestamp with time zone.
      /// </summary>
      [Browsable(false)]
      public OciDateTime AsTimeStamp
      {
        get
        {
          OciDateTime Result;

          Result = GetAsTimeStamp();
          return Result;
        }

        set
        {
          SetAsTimeStamp(value);
        }
      }

      [Browsable(false)]
      public Interval2 AsInterval
      {
        get
        {
          Interval2 Result;

          Result = GetAsInterval();
          return Result;
        }

        set
        {
          SetAsInterval(value);
        }
      }

      [Browsable(false)]
      public OraDataObject AsNumber
      {
        get
        {
          OraDataObject Result;

          Result = GetAsNumber();
          return Result;
        }

        set
        {
          SetAsNumber(value);
        }
      }

        /// <summary>
        /// The default indexer reads and writes items as date-times. Other item kinds are reached
        /// through the get_ and set_ methods below.
        /// </summary>
        [IndexerNameAttribute("ItemAsDateTime")]
        [Browsable(false)]
        public TDateTime this[int Index]
        {
            get
            {
                TDateTime Result;

                Result = GetItemAsDateTime(Index);
                return Result;
            }

            set
            {
                SetItemAsDateTime(Index, value);
            }
        }

        public double get_ItemAsFloat(int Index)
        {
            double Result;

            Result = GetItemAsFloat(Index);
            return Result;
        }

        public void set_ItemAsFloat(int Index, double Value)
        {
            SetItemAsFloat(Index, Value);
        }

        public int get_ItemAsInteger(int Index)
        {
            int Result;

            Result = GetItemAsInteger(Index);
            return Result;
        }

        public void set_ItemAsInteger(int Index, int Value)
        {
            SetItemAsInteger(Index, Value);
        }

        public string get_ItemAsString(int Index)
        {
            string Result;

            Result = GetItemAsString(Index);
            return Result;
        }

        public void set_ItemAsString(int Index, string Value)
        {
            SetItemAsString(Index, Value);
        }

        [return: Variant]
        public object get_ItemValue(int Index)
        {
            object Result;

            Result = GetItemAsVariant(Index);
            return Result;
        }

        public void set_ItemValue(int Index, [Variant] System.Object Value)
        {
            SetItemAsVariant(Index, Value);
        }

        public bool get_ItemIsNull(int Index)
        {
            bool Result;

            Result = GetItemIsNull(Index);
            return Result;
        }

        /// <summary>
        /// Reading text goes through GetItemAsString. Writing goes through SetItemText, which
        /// converts by the current type instead of forcing ftString the way set_ItemAsString does.
        /// </summary>
        public string get_ItemText(int Index)
        {
            string Result;

            Result = GetItemAsString(Index);
            return Result;
        }
		
        public void set_ItemText(int Index, string Value)
        {
            SetItemText(Index, Value);
        }

        public OciDateTime get_ItemAsTimeStamp(int Index)
        {
            OciDateTime Result;

            Result = GetItemAsTimeStamp(Index);
            return Result;
        }

        public void set_ItemAsTimeStamp(int Index, OciDateTime Value)
        {
            SetItemAsTimeStamp(Index, Value);
        }

        public Interval2 get_ItemAsInterval(int Index)
        {
            Interval2 Result;

            Result = GetItemAsInterval(Index);
            return Result;
        }

        public void set_ItemAsInterval(int Index, Interval2 Value)
        {
            SetItemAsInterval(Index, Value);
        }
	
	  /// <summary>
	  /// Alias of AsOraBlob that shares its getter and setter.
	  /// </summary>
	  [Browsable(false)]
	  public OraCompressedBlob AsBLOBLocator
	  {
	    get
	    {
	      OraCompressedBlob Result;

	      Result = GetAsOraBlob();
	      return Result;
	    }

	    set
	    {
	      SetAsOraBlob(value);
	    }
	  }

	  /// <summary>
	  /// Alias of AsOraClob that shares its getter and setter.
	  /// </summary>
	  [Browsable(false)]
	  public OraCompressedBlob AsCLOBLocator
	  {
	    get
	    {
	      OraCompressedBlob Result;

	      Result = GetAsOraClob();
	      return Result;
	    }

	    set
	    {
	      SetAsOraClob(value);
	    }
	  }

		[Browsable(true), DefaultValue((short)0)]
		public new bool National
		{
			get
			{
				bool Result = base.National;
				return Result;
			}

			set
			{
				base.National = value;
			}
		}

		/// <summary>
		/// Setting Table checks the data type in SetTable and raises for types it does not accept.
		/// </summary>
		[Browsable(true), DefaultValue((short)0)]
		public bool Table
		{
			get
			{
				bool Result = GetTable();
				return Result;
			}

			set
			{
				SetTable(value);
			}
		}

		/// <summary>
		/// Length 1 means scalar mode. Setting it above 1 creates or resizes the item array, and
		/// setting it to 1 or less collapses the parameter to its first item.
		/// </summary>
		[Browsable(true), DefaultValue(1)]
		public int Length
		{
			get
			{
				int Result = GetTableLength();
				return Result;
			}

			set
			{
				SetTableLength(value);
			}
		}


        /// <summary>
        /// Runs the class constructor of the Ora unit type before this type is first used.
        /// </summary>
        static TOraParam()
        {
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }
  
    public TOraParam(TParams AParams, TParamType AParamType)
      : base(AParams, AParamType)
    {
    }

	    /// <summary>
	    /// CLOB parameters get an NCLOB locator when National is set, and are marked Unicode when
	    /// OraCall.OCIUnicode is set. Every other type gets a BLOB locator.
	    /// </summary>
	    private static OraCompressedBlob CreateOraBlob([In] TOraParam Self)
	    {
	      OraCompressedBlob Result = new OraCompressedBlob(IntPtr.Zero);

	      if (Self.DataType == TFieldType.ftOraClob)
	      {
	        if (Self.National)
	          Result.LobType = LobKind.ltNClob;
	        else
	          Result.LobType = LobKind.ltClob;
	        if (OraCall.OCIUnicode)
	          Result.IsUnicode = true;
	      }
	      else
	        Result.LobType = LobKind.ltBlob;
	      return Result;
	    }

	  /// <summary>
	  /// Does nothing when the length already matches. When an object-type array shrinks, the
	  /// objects in the dropped slots are freed first, and a new 1..NewLength array then receives
	  /// the first min(old, new) items. For example, shrinking 5 to 3 frees items 4 and 5 and
	  /// copies items 1 to 3. Growing 3 to 5 copies items 1 to 3 and leaves slots 4 and 5 empty for
	  /// CreateObject.
	  /// </summary>
	  private static void ResizeOraArray([In] TOraParam Self, int NewLength)
	    {
	      int i;
	      object TempBuf;

	      if (NewLength != Variants.VarArrayHighBound(Self.FDataPtr, 1))
	      {
	        if (Variants.VarIsArray(Self.FDataPtr) && NewLength < Variants.VarArrayHighBound(Self.FDataPtr, 1) && Self.IsObjectDataType())
	        {
	          int HighBound = Variants.VarArrayHighBound(Self.FDataPtr, 1);
	          for (i = NewLength + 1; i <= HighBound; i++)
	          {
	            Self.GetItemAsObject(i).Free();
	          }
	        }
	        TempBuf = Variants.VarArrayCreate(new int[] { 1,NewLength }, 12);
	        for (i = 1; i <= NewLength && i <= Variants.VarArrayHighBound(Self.FDataPtr, 1); i++)
	        {
	          VariantHelper.set_Items(TempBuf, new int[] { i }, VariantHelper.get_Items(Self.FDataPtr, new int[] { i }));
	        }
	        Self.FDataPtr = TempBuf;
	      }
	    }

	    /// <summary>
	    /// Trims and uppercases the text, so ' true ' and 'False' both parse. Any other text
	    /// returns false and leaves Value unchanged.
	    /// </summary>
	    private static bool TryStrToBool(string S, ref bool Value)
	    {
	      bool Result = true;
	      string sTrimStr = SysUtils.UpperCase(SysUtils.Trim(S));

	      if (sTrimStr == "TRUE")
	      Value = true;
	      else if (sTrimStr == "FALSE")
	        Value = false;
	      else
	        Result = false;
      
	      return Result;
	    }
		/// <summary>
		/// Class reference object for the parameter factory. It records the TOraParam type handle
		/// and takes the base factory instance as its parent.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTOraParam : TDAParam.ParamFactory
		{
			public static new MetaTOraParam Instance;
			public MetaTOraParam()
			{
				FInstanceTypeHandle = typeof(TOraParam).TypeHandle;
				FClassParent = TDAParam.ParamFactory.Instance;
			}
			/// <summary>
			/// Creates the single Instance, then runs the TOraParam class constructor.
			/// </summary>
			static MetaTOraParam()
			{
				Instance = new MetaTOraParam();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraParam).TypeHandle);
			}
		}
    }
}
