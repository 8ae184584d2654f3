/*
 * Holds one named query or stored-procedure parameter as a variant value, with a field type, a
 * direction, a null flag and a bound flag, inside a TParams collection. The typed As* properties
 * read the variant through null-aware converters, and their setters first fix FDataType and then
 * store through SetAsVariant. SetAsVariant infers a type only while FDataType is still ftUnknown.
 * DataType, ParamType and Value go through ParamRef, which can forward to another item of the same
 * collection. GetData, GetDataSize and SetData move the value to and from raw buffers in a layout
 * chosen by DataType, so DataType must be set before these are called.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	
	[TUnitNameAttribute("Elrevia.Vcl.Db")]
	public partial class TParam: TCollectionItem {
		/// <summary>
		/// Cached target of ParamRef; once it is non-null it is never looked up again.
		/// </summary>
		internal TParam FParamRef;
		internal string FNativeStr;
		internal object FData;
		internal int FPrecision;
		internal int FNumericScale;
		/// <summary>
		/// Explicit null flag; GetIsNull also treats a Null or Unassigned FData as null, so
		/// clearing this flag alone does not make the param non-null.
		/// </summary>
		internal bool FNull;
		internal string FName;
		internal TFieldType FDataType;
		/// <summary>
		/// Set by SetAsVariant and AssignFieldValue; stored_Value consults it to decide whether
		/// Value is persisted.
		/// </summary>
		internal bool FBound;
		internal TParamType FParamType;
		internal int FSize;
		
		/// <summary>
		/// Resolves the param that actually holds DataType, ParamType and Value. If the param has a
		/// collection and a non-empty name, the result is whatever the collection's ParamByName
		/// returns for that name; otherwise it is this param. The result is cached on the first
		/// call. The constructor's property sets make that first call while FName is still unset,
		/// so the cache is filled with this instance at construction.
		/// </summary>
		internal TParam ParamRef() {
			if ((FParamRef == null)) {
				if (((base.Collection != null) 
							&& !global::System.String.IsNullOrEmpty(this.Name))) {
					// The collection is assumed to be a TParams; any other collection type makes
					// the 'as' cast yield null and this call throws.
					FParamRef = (base.Collection as TParams).ParamByName(this.Name);
				}
				else {
					FParamRef = this;
				}
			}
			return FParamRef;
		}
		
		/// <summary>
		/// Returns null when the param is not in a collection; DatabaseErrorFmt calls pass this
		/// result as the dataset context.
		/// </summary>
		internal TDataSet GetDataSet() {
			if ((base.Collection == null)) {
				return null;
			}
			else {
				return (base.Collection as TParams).GetDataSet();
			}
		}
		
		internal bool IsParamStored() {
			bool Result;
			Result = this.Bound;
			return Result;
		}
		
		internal TFieldType GetDataType() {
			TFieldType Result;
			Result = ParamRef().FDataType;
			return Result;
		}
		
		internal TParamType GetParamType() {
			TParamType Result;
			Result = ParamRef().FParamType;
			return Result;
		}
		
		internal void SetParamType(TParamType Value) {
			ParamRef().FParamType = Value;
		}
		
		/// <summary>
		/// Copies another param field by field. DataType is copied before the value so that
		/// SetAsVariant keeps that type and does not infer a new one. The other param's ParamType
		/// is copied only when this param's direction is still ptUnknown, so an explicitly chosen
		/// direction survives.
		/// </summary>
		protected internal void AssignParam(TParam Param) {
			if ((Param != null)) {
				FDataType = Param.DataType;
				if (Param.IsNull) {
					this.Clear();
				}
				else {
					// Reads the source's raw FData and not its Value, so the source's ParamRef
					// forwarding is not followed.
					this.Value = Param.FData;
				}
				FBound = Param.Bound;
				this.Name = Param.Name;
				if ((this.ParamType == TParamType.ptUnknown)) {
					this.ParamType = Param.ParamType;
				}
				this.Size = Param.Size;
				this.Precision = Param.Precision;
				this.NumericScale = Param.NumericScale;
			}
		}
		
		/// <summary>
		/// A TField target receives the raw FData; every other target falls back to the base
		/// AssignTo.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest) {
			if ((Dest is TField)) {
				(Dest as TField).Value = FData;
			}
			else {
				base.AssignTo(Dest);
			}
		}
		
		/// <summary>
		/// A null param yields an empty, normalized BCD instead of converting Unassigned.
		/// </summary>
		protected internal TBcd GetAsFMTBCD() {
			TBcd Result = default(TBcd);
			Result.__Initialize__();
			if (this.IsNull) {
				Result = TBcd.Empty();
				Result.Normalize();
			}
			else {
				Result = TBcd.op_Implicit(FData);
				Result.Normalize();
			}
			return Result;
		}
		
		/// <summary>
		/// Goes through double, so the BCD value is only as precise as a double conversion of
		/// FData.
		/// </summary>
		protected internal Currency GetAsBCD() {
			Currency Result;
			if (this.IsNull) {
				Result = 0;
			}
			else {
				Result = ((Currency)(global::System.Convert.ToDouble(FData)));
			}
			return Result;
		}
		
		protected internal bool GetAsBoolean() {
			bool Result;
			if (this.IsNull) {
				Result = false;
			}
			else {
				Result = global::System.Convert.ToBoolean(FData);
			}
			return Result;
		}
		
		/// <summary>
		/// A null param gives 0 as the date-time value. AsDate, AsTime and AsDateTime all read
		/// through this method.
		/// </summary>
		protected internal TDateTime GetAsDateTime() {
			TDateTime Result;
			if (this.IsNull) {
				Result = 0;
			}
			else {
				Result = Variants.VarToDateTime(FData);
			}
			return Result;
		}
		
		protected internal TSQLTimeStamp GetAsSQLTimeStamp() {
			TSQLTimeStamp Result;
			if (this.IsNull) {
				Result = TSQLTimeStamp.Empty();
			}
			else {
				Result = TSQLTimeStamp.op_Implicit(FData);
			}
			return Result;
		}
		
		protected internal Currency GetAsCurrency() {
			Currency Result;
			if (this.IsNull) {
				Result = 0;
			}
			else {
				Result = ((Currency)(global::System.Convert.ToDouble(FData)));
			}
			return Result;
		}
		
		protected internal double GetAsFloat() {
			double Result;
			if (this.IsNull) {
				Result = 0;
			}
			else {
				Result = global::System.Convert.ToDouble(FData);
			}
			return Result;
		}
		
		protected internal int GetAsInteger() {
			int Result;
			if (this.IsNull) {
				Result = 0;
			}
			else {
				Result = global::System.Convert.ToInt32(FData);
			}
			return Result;
		}
		
		protected internal string GetAsMemo() {
			string Result;
			if (this.IsNull) {
				Result = "";
			}
			else {
				Result = Variants.VarToStr(FData);
			}
			return Result;
		}
		
		/// <summary>
		/// Booleans are rendered with the STextTrue and STextFalse resource strings, which depends
		/// on DataType being ftBoolean. Every other type goes through VarToStr.
		/// </summary>
		protected internal string GetAsString() {
			string Result;
			if (this.IsNull) {
				Result = "";
			}
			else {
				if ((this.DataType == TFieldType.ftBoolean)) {
					if (global::System.Convert.ToBoolean(FData)) {
						Result = DBConsts.STextTrue;
					}
					else {
						Result = DBConsts.STextFalse;
					}
				}
				else {
					Result = Variants.VarToStr(FData);
				}
			}
			return Result;
		}
		
		[return:  VariantAttribute()]
		protected internal object GetAsVariant() {
			object Result;
			// Reads the value held by the ParamRef target, not this instance's own FData.
			Result = ParamRef().FData;
			return Result;
		}
		
		protected internal bool GetIsNull() {
			bool Result;
			// True when the explicit flag is set or the stored variant is Null or Unassigned.
			Result = (FNull 
						|| (Variants.VarIsNull(FData) 
						|| Variants.VarIsClear(FData)));
			return Result;
		}
		
		protected internal void SetAsBCD([In] Currency Value) {
			FDataType = TFieldType.ftBCD;
			this.Value = Value;
		}
		
		/// <summary>
		/// The value is wrapped as an FMTBcd variant, so SetAsVariant's inference path is skipped
		/// because FDataType is already ftFMTBcd.
		/// </summary>
		protected internal void SetAsFMTBCD([In] TBcd Value) {
			FDataType = TFieldType.ftFMTBcd;
			this.Value = Elrevia.Vcl.Units.FMTBcd.VarFMTBcdCreate(Value);
		}
		
		protected internal void SetAsBlob([In] String Value) {
			FDataType = TFieldType.ftBlob;
			this.Value = Value;
		}
		
		protected internal void SetAsBoolean(bool Value) {
			FDataType = TFieldType.ftBoolean;
			this.Value = Value;
		}
		
		protected internal void SetAsCurrency([In] Currency Value) {
			FDataType = TFieldType.ftCurrency;
			this.Value = Value;
		}
		
		protected internal void SetAsDate([In] TDateTime Value) {
			FDataType = TFieldType.ftDate;
			this.Value = Value;
		}
		
		protected internal void SetAsDateTime([In] TDateTime Value) {
			FDataType = TFieldType.ftDateTime;
			this.Value = Value;
		}
		
		protected internal void SetAsSQLTimeStamp([In] TSQLTimeStamp Value) {
			FDataType = TFieldType.ftTimeStamp;
			this.Value = Elrevia.Vcl.Units.SqlTimSt.VarSQLTimeStampCreate(Value);
		}
		
		protected internal void SetAsFloat([In] double Value) {
			FDataType = TFieldType.ftFloat;
			this.Value = Value;
		}
		
		protected internal void SetAsInteger(int Value) {
			FDataType = TFieldType.ftInteger;
			this.Value = Value;
		}
		
		protected internal void SetAsMemo([In] String Value) {
			FDataType = TFieldType.ftMemo;
			this.Value = Value;
		}
		
		/// <summary>
		/// An ftFixedChar param keeps that type when a string is assigned; every other type becomes
		/// ftString.
		/// </summary>
		protected internal void SetAsString([In] String Value) {
			if ((FDataType != TFieldType.ftFixedChar)) {
				FDataType = TFieldType.ftString;
			}
			this.Value = Value;
		}
		
		protected internal void SetAsSmallInt(int Value) {
			FDataType = TFieldType.ftSmallint;
			this.Value = Value;
		}
		
		protected internal void SetAsTime([In] TDateTime Value) {
			FDataType = TFieldType.ftTime;
			this.Value = Value;
		}
		
		/// <summary>
		/// The central store path for Value and every typed setter. If ParamRef is another param,
		/// the call is forwarded and this instance is left untouched. Otherwise Bound becomes false
		/// only for Unassigned, and Null is flagged for Unassigned or Null. The data type is
		/// inferred from the variant type code only while it is still ftUnknown. For example,
		/// SetAsInteger sets ftInteger first, so the switch is skipped.
		/// </summary>
		protected internal void SetAsVariant([In] [VariantAttribute()] object Value) {
			if (object.Equals(this.ParamRef(), this)) {
				FBound = !Elrevia.Vcl.Units.Variants.VarIsClear(Value);
				FNull = (Elrevia.Vcl.Units.Variants.VarIsClear(Value) 
							|| Elrevia.Vcl.Units.Variants.VarIsNull(Value));
				if ((FDataType == TFieldType.ftUnknown)) {
					// Groups of variant type codes map to one field type each. Codes not listed
					// are then compared with the custom SQL timestamp and FMTBcd variant types
					// before falling back to ftUnknown.
					switch (Elrevia.Vcl.Units.Variants.VarType(Value)) {
						case 2:
						case 16:
						case 17:
							FDataType = TFieldType.ftSmallint;
							break;
						case 3:
						case 18:
							FDataType = TFieldType.ftInteger;
							break;
						case 6:
						case 14:
							FDataType = TFieldType.ftBCD;
							break;
						case 4:
						case 5:
						case 19:
							FDataType = TFieldType.ftFloat;
							break;
						case 7:
						case 23:
							FDataType = TFieldType.ftDateTime;
							break;
						case 11:
							FDataType = TFieldType.ftBoolean;
							break;
						case 8:
							if ((FDataType == TFieldType.ftFixedChar)) {
								break;
							}
							FDataType = TFieldType.ftString;
							break;
						case 20:
							FDataType = TFieldType.ftLargeint;
							break;
						default:
							if ((Elrevia.Vcl.Units.Variants.VarType(Value) == Elrevia.Vcl.Units.SqlTimSt.VarSQLTimeStamp())) {
								FDataType = TFieldType.ftTimeStamp;
							}
							else {
								if ((Elrevia.Vcl.Units.Variants.VarType(Value) == Elrevia.Vcl.Units.FMTBcd.VarFMTBcd())) {
									FDataType = TFieldType.ftFMTBcd;
								}
								else {
									FDataType = TFieldType.ftUnknown;
								}
							}
							break;
					}
				}
				FData = Value;
			}
			else {
				ParamRef().SetAsVariant(Value);
			}
		}
		
		protected internal void SetAsWord(int Value) {
			FDataType = TFieldType.ftWord;
			this.Value = Value;
		}
		
		/// <summary>
		/// Sets the type on the ParamRef target and then tries to convert the value it already
		/// holds. The value is kept, cast to the VarTypeMap entry for the new type, only when the
		/// param belongs to a dataset, is not null, the map entry is not 10 and VarCast succeeds.
		/// In every other case the value is cleared.
		/// </summary>
		protected internal void SetDataType(TFieldType Value) {
			ParamRef().FDataType = Value;
			ushort VarType;
			object V = null;
			if (((DataSet != null) 
						&& !ParamRef().IsNull)) {
				// The enum is used as a byte index into Db.VarTypeMap, so that table must have an
				// entry for every TFieldType value.
				VarType = Db.VarTypeMap[((byte)(Value))];
				if ((VarType != 10)) {
					try {
						Variants.VarCast(ref V, ParamRef().FData, VarType);
						ParamRef().FData = V;
					}
					catch (global::System.Exception) {
						ParamRef().Clear();
					}
				}
				else {
					ParamRef().Clear();
				}
			}
			else {
				ParamRef().Clear();
			}
		}
		
		/// <summary>
		/// Assigns the string through Value without touching DataType. An ftUnknown param is
		/// therefore inferred from the string's variant type, and any other type is kept.
		/// </summary>
		protected internal void SetText([In] String Value) {
			this.Value = Value;
		}
		
		/// <summary>
		/// Uses the param name when it has one and otherwise the collection item's default display
		/// name.
		/// </summary>
		protected internal override string GetDisplayName() {
			string Result;
			if (global::System.String.IsNullOrEmpty(FName)) {
				Result = base.GetDisplayName();
			}
			else {
				Result = FName;
			}
			return Result;
		}
		
		protected internal TDataSet DataSet {
			get {
				TDataSet Result = GetDataSet();
				return Result;
			}
		}
		
		/// <summary>
		/// Initial state is an unknown type and direction, an Unassigned value, a null flag that is
		/// set and a bound flag that is clear. Setting ParamType and DataType here goes through
		/// ParamRef while FName is still unset, which caches this instance. The DataType set also
		/// runs SetDataType, which clears the value.
		/// </summary>
		public TParam(TCollection Collection) : 
				base(Collection) {
			this.ParamType = TParamType.ptUnknown;
			this.DataType = TFieldType.ftUnknown;
			FSize = 0;
			FPrecision = 0;
			FNumericScale = 0;
			FData = Variants.Unassigned();
			FBound = false;
			FNull = true;
			FNativeStr = "";
		}
		
		/// <summary>
		/// Chains to the collection constructor and then overrides the ptUnknown direction it sets.
		/// </summary>
		public TParam(TParams AParams, TParamType AParamType) : 
				this(((TCollection)(AParams))) {
			this.ParamType = AParamType;
		}
		
		/// <summary>
		/// Dispatch is ordered: another TParam, then a TField, then TStrings (taken as memo text),
		/// then any IStreamPersist (saved and reloaded as graphic blob data). Only an unmatched
		/// source reaches the base Assign.
		/// </summary>
		public override void Assign(MarshalByRefObject Source) {
			if ((Source is TParam)) {
				this.AssignParam(Source as TParam);
			}
			else {
				if ((Source is TField)) {
					this.AssignField(Source as TField);
				}
				else {
					if ((Source is TStrings)) {
						AssignFromStrings(this, Source as TStrings);
					}
					else {
						if ((Source is IStreamPersist)) {
							AssignFromStreamPersist(this, ((IStreamPersist)(Source)));
						}
						else {
							base.Assign(Source);
						}
					}
				}
			}
		}
		
		public void AssignField(TField Field) {
			if ((Field != null)) {
				this.AssignFieldValue(Field, Field.Value);
				this.Name = Field.FieldName;
			}
		}
		
		/// <summary>
		/// DataType is set before the value because setting it runs SetDataType, which may clear or
		/// cast whatever the param holds. Fixed-width string fields become ftFixedChar, and memo
		/// fields with Size above 255 become ftString. A null value clears the param, and the param
		/// is always marked bound afterwards.
		/// </summary>
		public void AssignFieldValue(TField Field, [In] [VariantAttribute()] object Value) {
			if ((Field != null)) {
				if (((Field.DataType == TFieldType.ftString) 
							&& (Field as TStringField).FixedChar)) {
					this.DataType = TFieldType.ftFixedChar;
				}
				else {
					if (((Field.DataType == TFieldType.ftMemo) 
								&& (Field.Size > 255))) {
						this.DataType = TFieldType.ftString;
					}
					else {
						this.DataType = Field.DataType;
					}
				}
				if (Variants.VarIsNull(Value)) {
					this.Clear();
				}
				else {
					this.Value = Value;
				}
				this.Size = Field.DataSize;
				switch (Field.DataType) {
					case TFieldType.ftBCD:
					case TFieldType.ftFMTBcd:
						// For BCD fields the field's Size is used as the scale.
						this.NumericScale = Field.Size;
						break;
				}
				FBound = true;
			}
		}
		
		/// <summary>
		/// Resets the value to Unassigned but leaves DataType and Bound unchanged.
		/// </summary>
		public void Clear() {
			FNull = true;
			FData = Variants.Unassigned();
		}
		
		/// <summary>
		/// Writes the value into unmanaged memory in the layout for DataType. The caller must
		/// supply a buffer of at least GetDataSize bytes. Because the As getters return 0, false or
		/// an empty string for a null param, a null value is written as a zero-like value and not
		/// skipped. Types that are unknown or unsupported raise a database error naming the param.
		/// </summary>
		public void GetData(IntPtr Buffer) {
			switch (this.DataType) {
				case TFieldType.ftUnknown:
					Db.DatabaseErrorFmt(DBConsts.SUnknownFieldType, new object[] {Name}, DataSet);
					break;
				case TFieldType.ftString:
				case TFieldType.ftMemo:
				case TFieldType.ftFixedChar:
				case TFieldType.ftADT:
					// A terminating zero character is appended, matching the extra byte counted by
					// GetDataSize for these types.
					string S = GetAsString() + "\0";
					System.Runtime.InteropServices.Marshal.Copy(Elrevia.Delphi.Units.System.BytesOf(S), 0, Buffer, (Elrevia.Delphi.Units.System.BytesOf(S) != null ? Elrevia.Delphi.Units.System.BytesOf(S).Length : 0));
					break;
				case TFieldType.ftSmallint:
					System.Runtime.InteropServices.Marshal.WriteInt16(Buffer, ((short)(GetAsInteger())));
					break;
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc:
					System.Runtime.InteropServices.Marshal.WriteInt32(Buffer, GetAsInteger());
					break;
				case TFieldType.ftWord:
					// The value is truncated to its low 16 bits, so for example 70000 is written
					// as 4464.
					System.Runtime.InteropServices.Marshal.WriteInt16(Buffer, ((short)(((ushort)(GetAsInteger())))));
					break;
				case TFieldType.ftBoolean:
					// Booleans occupy two bytes, holding 1 for true and 0 for false.
					System.Runtime.InteropServices.Marshal.WriteInt16(Buffer, ((short)(((ushort)(((sbyte)((GetAsBoolean() ? 1 : 0))))))));
					break;
				case TFieldType.ftFloat:
				case TFieldType.ftCurrency:
					System.Runtime.InteropServices.Marshal.WriteInt64(Buffer, System.BitConverter.DoubleToInt64Bits(GetAsFloat()));
					break;
				case TFieldType.ftBCD:
					// BCD is always written as a full 34-byte FMTBcd image, even for ftBCD.
					System.Runtime.InteropServices.Marshal.Copy(TBcd.ToBytes(this.AsFMTBCD), 0, Buffer, 34);
					break;
				case TFieldType.ftDate:
					System.Runtime.InteropServices.Marshal.WriteInt32(Buffer, Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(this.AsDateTime).Date);
					break;
				case TFieldType.ftTime:
					System.Runtime.InteropServices.Marshal.WriteInt32(Buffer, Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(this.AsDateTime).Time);
					break;
				case TFieldType.ftDateTime:
					// Date-times are stored as a timestamp's millisecond count held in a double; a
					// non-finite count raises OverflowException before anything is written.
					double MSecs = (double)(Elrevia.Vcl.Units.SysUtils.TimeStampToMSecs(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(AsDateTime)));
					if ((double.IsInfinity(MSecs) || double.IsNaN(MSecs))) {
						throw new System.OverflowException();
					}
					System.Runtime.InteropServices.Marshal.WriteInt64(Buffer, System.BitConverter.DoubleToInt64Bits(MSecs));
					break;
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
					// Byte types are written only when FData is a variant array; otherwise nothing
					// is written, which matches a GetDataSize of 0.
					if (!Elrevia.Vcl.Units.Variants.VarIsArray(FData)) {
						break;
					}
					System.Runtime.InteropServices.Marshal.Copy((FData as byte[]), 0, Buffer, ((FData as byte[]) != null ? (FData as byte[]).Length : 0));
					break;
				case TFieldType.ftBlob:
				case TFieldType.ftGraphic:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftParadoxOle:
				case TFieldType.ftDBaseOle:
				case TFieldType.ftTypedBinary:
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					System.Runtime.InteropServices.Marshal.Copy(Elrevia.Delphi.Units.System.BytesOf(GetAsString()), 0, Buffer, (GetAsString() != null ? GetAsString().Length : 0));
					break;
				case TFieldType.ftCursor:
					break;
				case TFieldType.ftArray:
					break;
				case TFieldType.ftReference:
					break;
				case TFieldType.ftDataSet:
					break;
				case TFieldType.ftTimeStamp:
					System.Runtime.InteropServices.Marshal.StructureToPtr(AsSQLTimeStamp, Buffer, false);
					break;
				case TFieldType.ftFMTBcd:
					System.Runtime.InteropServices.Marshal.Copy(TBcd.ToBytes(this.AsFMTBCD), 0, Buffer, 34);
					break;
				case TFieldType.ftWideString:
				case TFieldType.ftLargeint:
				case TFieldType.ftVariant:
				case TFieldType.ftInterface:
				case TFieldType.ftIDispatch:
				case TFieldType.ftGuid:
				default:
					Db.DatabaseErrorFmt(DBConsts.SBadFieldType, new object[] {Name}, DataSet);
					break;
			}
		}
		
		/// <summary>
		/// Reports the byte count GetData writes for the current DataType. It raises the same
		/// database errors for unknown or unsupported types, and returns 0 for the cursor, array,
		/// reference and dataset types, which GetData does not write.
		/// </summary>
		public unsafe int GetDataSize() {
			int Result = 0;
			switch (this.DataType) {
				case TFieldType.ftUnknown:
					Db.DatabaseErrorFmt(DBConsts.SUnknownFieldType, new object[] {Name}, DataSet);
					break;
				case TFieldType.ftString:
				case TFieldType.ftMemo:
				case TFieldType.ftFixedChar:
				case TFieldType.ftADT:
					byte[] Bytes = Elrevia.Delphi.Units.System.BytesOf(Variants.VarToStr(FData));
					// The encoded byte count plus one for the zero terminator. A null param counts
					// as one byte when VarToStr yields an empty string.
					Result = (Bytes != null ? Bytes.Length : 0) + 1;
					break;
				case TFieldType.ftBoolean:
					Result = 2;
					break;
				case TFieldType.ftBCD:
				case TFieldType.ftFMTBcd:
					Result = 34;
					break;
				case TFieldType.ftTimeStamp:
					Result = sizeof(TSQLTimeStamp);
					break;
				case TFieldType.ftFloat:
				case TFieldType.ftCurrency:
				case TFieldType.ftDateTime:
					Result = 8;
					break;
				case TFieldType.ftInteger:
				case TFieldType.ftDate:
				case TFieldType.ftTime:
				case TFieldType.ftAutoInc:
					Result = 4;
					break;
				case TFieldType.ftSmallint:
					Result = 2;
					break;
				case TFieldType.ftWord:
					Result = 2;
					break;
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
					if (Variants.VarIsArray(FData)) {
						// The high bound of the first dimension plus one, for example 9 for an
						// array with bounds 0..8.
						Result = Variants.VarArrayHighBound(FData, 1) + 1;
					}
					else {
						Result = 0;
					}
					break;
				case TFieldType.ftBlob:
				case TFieldType.ftGraphic:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftParadoxOle:
				case TFieldType.ftDBaseOle:
				case TFieldType.ftTypedBinary:
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					string S = Variants.VarToStr(FData);
					Result = ((S != null) ? S.Length : 0);
					break;
				case TFieldType.ftCursor:
				case TFieldType.ftArray:
				case TFieldType.ftReference:
				case TFieldType.ftDataSet:
					Result = 0;
					break;
				default:
					Db.DatabaseErrorFmt(DBConsts.SBadFieldType, new object[] {Name}, DataSet);
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Opens the file with mode 0, and the stream is freed in the finally block even when
		/// loading throws.
		/// </summary>
		public void LoadFromFile([In] String FileName, TBlobType BlobType) {
			TStream S = new TFileStream(FileName, ((ushort)(0)));
			try {
				this.LoadFromStream(S, BlobType);
			}
			finally {
				S.Free();
			}
		}
		
		/// <summary>
		/// Casts the blob type straight to a field type, so the two enums must share values. The
		/// stream is rewound and read in full from the start whatever its position was, and a
		/// negative size yields an empty buffer. The bytes become a string, which is then
		/// re-encoded with the ANSI encoding and decoded again before it is stored as the value.
		/// </summary>
		public void LoadFromStream(TStream Stream, TBlobType BlobType) {
			FDataType = ((TFieldType)(BlobType));
			Stream.Position = 0;
			int L = ((int)(Stream.Size));
			byte[] Bytes = new byte[((L >= 0) ? L : 0)];
			Stream.ReadBuffer(Bytes, L);
			this.Value = Elrevia.Delphi.Units.System.StringOf(Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes(Elrevia.Delphi.Units.System.StringOf(Bytes)));
		}
		
		/// <summary>
		/// Decodes the first Size bytes with the platform default encoding and stores them as a
		/// blob.
		/// </summary>
		public void SetBlobData(byte[] Buffer, int Size) {
			this.AsBlob = System.Text.Encoding.Default.GetString(Buffer, 0, Size);
		}
		
		/// <summary>
		/// Reads a zero-terminated ANSI string from the pointer and stores it as a blob.
		/// </summary>
		public void SetBlobData(IntPtr Buffer) {
			this.AsBlob = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Buffer);
		}
		
		/// <summary>
		/// The inverse of GetData for a managed buffer: it decodes Buffer by DataType and stores
		/// the result through the matching typed setter, so FDataType is set again. BitConverter
		/// reads in the machine's byte order, and the buffer must hold at least the width read for
		/// the type.
		/// </summary>
		public void SetData(byte[] Buffer) {
			TTimeStamp TS;
			switch (this.DataType) {
				case TFieldType.ftUnknown:
					Db.DatabaseErrorFmt(DBConsts.SUnknownFieldType, new object[] {Name}, DataSet);
					break;
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
					this.Value = Elrevia.Delphi.Units.System.StringOf(Buffer);
					break;
				case TFieldType.ftSmallint:
					this.AsSmallInt = System.BitConverter.ToInt16(Buffer, 0);
					break;
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc:
					this.AsInteger = System.BitConverter.ToInt32(Buffer, 0);
					break;
				case TFieldType.ftWord:
					this.AsWord = System.BitConverter.ToUInt16(Buffer, 0);
					break;
				case TFieldType.ftBoolean:
					this.AsBoolean = (System.BitConverter.ToUInt16(Buffer, 0) != 0);
					break;
				case TFieldType.ftFloat:
					this.AsFloat = System.BitConverter.ToDouble(Buffer, 0);
					break;
				case TFieldType.ftCurrency:
					this.AsCurrency = ((Currency)(System.BitConverter.ToDouble(Buffer, 0)));
					break;
				case TFieldType.ftBCD:
					this.AsBCD = ((Currency)(TBcd.FromBytes(Buffer)));
					break;
				case TFieldType.ftDate:
					TS.Time = 0;
					TS.Date = System.BitConverter.ToInt32(Buffer, 0);
					this.AsDate = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TS);
					break;
				case TFieldType.ftTime:
					TS.Time = System.BitConverter.ToInt32(Buffer, 0);
					// The date part is fixed to this constant so that only the time-of-day value
					// varies.
					TS.Date = 693594;
					this.AsTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TS);
					break;
				case TFieldType.ftDateTime:
					// Convert.ToInt64 rounds the stored double to the nearest whole millisecond
					// before it is turned back into a timestamp.
					this.AsDateTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(Elrevia.Vcl.Units.SysUtils.MSecsToTimeStamp(System.Convert.ToInt64(System.BitConverter.ToDouble(Buffer, 0))));
					break;
				case TFieldType.ftBlob:
				case TFieldType.ftGraphic:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftParadoxOle:
				case TFieldType.ftDBaseOle:
				case TFieldType.ftTypedBinary:
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					this.SetBlobData(Buffer, ((Buffer != null) ? Buffer.Length : 0));
					break;
				case TFieldType.ftMemo:
					this.AsMemo = Elrevia.Delphi.Units.System.StringOf(Buffer);
					break;
				case TFieldType.ftCursor:
					// Writes FData directly, so the null and bound flags stay as they were.
					FData = ((sbyte)(0));
					break;
				case TFieldType.ftTimeStamp:
					this.AsSQLTimeStamp = TSQLTimeStamp.FromBytes(Buffer);
					break;
				case TFieldType.ftFMTBcd:
					this.AsFMTBCD = TBcd.FromBytes(Buffer);
					break;
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
				case TFieldType.ftWideString:
				case TFieldType.ftLargeint:
				case TFieldType.ftADT:
				case TFieldType.ftArray:
				case TFieldType.ftReference:
				case TFieldType.ftDataSet:
				case TFieldType.ftVariant:
				case TFieldType.ftInterface:
				case TFieldType.ftIDispatch:
				case TFieldType.ftGuid:
				default:
					Db.DatabaseErrorFmt(DBConsts.SBadFieldType, new object[] {Name}, DataSet);
					break;
			}
		}
		
		/// <summary>
		/// The pointer counterpart of the byte-array SetData, using the same per-type layouts.
		/// Strings and memos are read as zero-terminated ANSI text, and both BCD types read exactly
		/// 34 bytes.
		/// </summary>
		public void SetData(IntPtr Buffer) {
			byte[] V = default(byte[]);
			TTimeStamp TS;
			switch (this.DataType) {
				case TFieldType.ftUnknown:
					Db.DatabaseErrorFmt(DBConsts.SUnknownFieldType, new object[] {Name}, DataSet);
					break;
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
					this.Value = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Buffer);
					break;
				case TFieldType.ftSmallint:
					this.AsSmallInt = System.Runtime.InteropServices.Marshal.ReadInt16(Buffer);
					break;
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc:
					this.AsInteger = System.Runtime.InteropServices.Marshal.ReadInt32(Buffer);
					break;
				case TFieldType.ftWord:
					// The 16-bit value is reinterpreted as unsigned, so a stored -1 comes back as
					// 65535.
					this.AsWord = ((ushort)(System.Runtime.InteropServices.Marshal.ReadInt16(Buffer)));
					break;
				case TFieldType.ftBoolean:
					this.AsBoolean = (System.Runtime.InteropServices.Marshal.ReadInt16(Buffer) != 0);
					break;
				case TFieldType.ftFloat:
					this.AsFloat = System.BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(Buffer));
					break;
				case TFieldType.ftCurrency:
					this.AsCurrency = ((Currency)(System.BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(Buffer))));
					break;
				case TFieldType.ftBCD:
					V = new byte[34];
					System.Runtime.InteropServices.Marshal.Copy(Buffer, V, 0, ((V != null) ? V.Length : 0));
					this.AsBCD = ((Currency)(TBcd.FromBytes(V)));
					break;
				case TFieldType.ftDate:
					TS.Time = 0;
					TS.Date = System.Runtime.InteropServices.Marshal.ReadInt32(Buffer);
					this.AsDate = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TS);
					break;
				case TFieldType.ftTime:
					TS.Time = System.Runtime.InteropServices.Marshal.ReadInt32(Buffer);
					TS.Date = 693594;
					this.AsTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TS);
					break;
				case TFieldType.ftDateTime:
					this.AsDateTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(Elrevia.Vcl.Units.SysUtils.MSecsToTimeStamp(System.Convert.ToInt64(System.BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(Buffer)))));
					break;
				case TFieldType.ftBlob:
				case TFieldType.ftGraphic:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftParadoxOle:
				case TFieldType.ftDBaseOle:
				case TFieldType.ftTypedBinary:
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					this.SetBlobData(Buffer);
					break;
				case TFieldType.ftMemo:
					this.AsMemo = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Buffer);
					break;
				case TFieldType.ftCursor:
					FData = ((sbyte)(0));
					break;
				case TFieldType.ftTimeStamp:
					this.AsSQLTimeStamp = ((TSQLTimeStamp)(System.Runtime.InteropServices.Marshal.PtrToStructure(Buffer, typeof(TSQLTimeStamp))));
					break;
				case TFieldType.ftFMTBcd:
					V = new byte[34];
					System.Runtime.InteropServices.Marshal.Copy(Buffer, V, 0, ((V != null) ? V.Length : 0));
					this.AsFMTBCD = TBcd.FromBytes(V);
					break;
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
				case TFieldType.ftWideString:
				case TFieldType.ftLargeint:
				case TFieldType.ftADT:
				case TFieldType.ftArray:
				case TFieldType.ftReference:
				case TFieldType.ftDataSet:
				case TFieldType.ftVariant:
				case TFieldType.ftInterface:
				case TFieldType.ftIDispatch:
				case TFieldType.ftGuid:
				default:
					Db.DatabaseErrorFmt(DBConsts.SBadFieldType, new object[] {Name}, DataSet);
					break;
			}
		}
		
		/// <summary>
		/// Each As property pairs a null-aware converter getter with a setter that fixes DataType
		/// before storing.
		/// </summary>
		[BrowsableAttribute(false)]
		public Currency AsBCD {
			get {
				Currency Result = this.GetAsBCD();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsBCD(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public TBcd AsFMTBCD {
			get {
				TBcd Result = default(TBcd);
				Result.__Initialize__();
				Result = this.GetAsFMTBCD();
				Result.Normalize();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsFMTBCD(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string AsBlob {
			get {
				string Result = this.GetAsString();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsBlob(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public bool AsBoolean {
			get {
				bool Result = this.GetAsBoolean();
				return Result;
			}
			set {
				this.SetAsBoolean(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public Currency AsCurrency {
			get {
				Currency Result = this.GetAsCurrency();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsCurrency(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public TDateTime AsDate {
			get {
				TDateTime Result = this.GetAsDateTime();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsDate(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public TDateTime AsDateTime {
			get {
				TDateTime Result = this.GetAsDateTime();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsDateTime(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public double AsFloat {
			get {
				double Result = this.GetAsFloat();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsFloat(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public int AsInteger {
			get {
				int Result = this.GetAsInteger();
				return Result;
			}
			set {
				this.SetAsInteger(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public int AsSmallInt {
			get {
				int Result = this.GetAsInteger();
				return Result;
			}
			set {
				this.SetAsSmallInt(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public TSQLTimeStamp AsSQLTimeStamp {
			get {
				TSQLTimeStamp Result = this.GetAsSQLTimeStamp();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsSQLTimeStamp(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string AsMemo {
			get {
				string Result = this.GetAsMemo();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsMemo(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string AsString {
			get {
				string Result = this.GetAsString();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsString(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public TDateTime AsTime {
			get {
				TDateTime Result = this.GetAsDateTime();
				return Result;
			}
			[param: In()]
			set {
				this.SetAsTime(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public int AsWord {
			get {
				int Result = this.GetAsInteger();
				return Result;
			}
			set {
				this.SetAsWord(value);
			}
		}
		
		/// <summary>
		/// Setting this changes only the flag and has no effect on the stored value.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool Bound {
			get {
				bool Result = FBound;
				return Result;
			}
			set {
				FBound = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool IsNull {
			get {
				bool Result = this.GetIsNull();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public string NativeStr {
			get {
				string Result = FNativeStr;
				return Result;
			}
			set {
				FNativeStr = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string Text {
			get {
				string Result = this.GetAsString();
				return Result;
			}
			[param: In()]
			set {
				this.SetText(value);
			}
		}
		
		[BrowsableAttribute(true)]
		public TFieldType DataType {
			get {
				TFieldType Result = this.GetDataType();
				return Result;
			}
			set {
				this.SetDataType(value);
			}
		}
		
		[DefaultValue(0)]
		[BrowsableAttribute(true)]
		public int Precision {
			get {
				int Result = FPrecision;
				return Result;
			}
			set {
				FPrecision = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValue(0)]
		public int NumericScale {
			get {
				int Result = FNumericScale;
				return Result;
			}
			set {
				FNumericScale = value;
			}
		}
		
		[BrowsableAttribute(true)]
		public string Name {
			get {
				string Result = FName;
				return Result;
			}
			set {
				FName = value;
			}
		}
		
		[BrowsableAttribute(true)]
		public TParamType ParamType {
			get {
				TParamType Result = this.GetParamType();
				return Result;
			}
			set {
				this.SetParamType(value);
			}
		}
		
		[DefaultValue(0)]
		[BrowsableAttribute(true)]
		public int Size {
			get {
				int Result = FSize;
				return Result;
			}
			set {
				FSize = value;
			}
		}
		
		public object Value {
			[return:  VariantAttribute()]
			get {
				object Result = this.GetAsVariant();
				return Result;
			}
			[param: In()]
			[param: VariantAttribute()]
			set {
				this.SetAsVariant(value);
			}
		}
		
		/// <summary>
		/// The value is persisted only when the param is bound.
		/// </summary>
		public bool stored_Value() {
			bool Result = this.IsParamStored();
			return Result;
		}
		
		/// <summary>
		/// Forces Db's static constructor to run first, so tables such as Db.VarTypeMap are ready
		/// before any param is created.
		/// </summary>
		static TParam() {
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
		}
		
		/// <summary>
		/// The source saves itself into a temporary memory stream, which is then loaded as graphic
		/// blob data and freed even if saving or loading fails.
		/// </summary>
		private static void AssignFromStreamPersist([In] TParam Self, [In] IStreamPersist StreamPersist) {
			TMemoryStream S = new TMemoryStream();
			try {
				StreamPersist.SaveToStream(S);
				Self.LoadFromStream(S, TBlobType.ftGraphic);
			}
			finally {
				S.Free();
			}
		}
		
		/// <summary>
		/// The strings' combined Text becomes the value with type ftMemo.
		/// </summary>
		private static void AssignFromStrings([In] TParam Self, TStrings Source) {
			Self.AsMemo = Source.Text;
		}
	}
}
