// Stand-in for the runtime library's Db unit (TField and the field classes), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// A column of a dataset. The value lives in the dataset's record buffer: GetData and SetData
	/// copy it through TDataSet.GetFieldData/SetFieldData in the field's native layout (DataSize
	/// bytes), or, with NativeFormat false, in the converted layout the field classes read
	/// (TDateTime doubles for the date/time fields, Currency for BCD).
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TField : Component, IComponentHost, IPersistentObject
	{
		protected internal bool Disposed_;
		internal TDataSet FDataSet;
		internal string FFieldName = "";
		internal int FFieldNo;
		internal TFieldKind FFieldKind;
		internal TFieldType FDataType;
		internal int FSize;
		internal int FOffset;
		internal bool FReadOnly;
		internal bool FRequired;
		internal bool FVisible = true;
		internal string FDisplayLabel = "";
		internal string FDefaultExpression = "";
		internal string FOrigin = "";
		internal string FKeyFields = "";
		internal string FLookupKeyFields = "";
		internal string FLookupResultField = "";
		internal TDataSet FLookupDataSet;
		internal TAutoRefreshFlag FAutoGenerateValue;
		internal TProviderFlags FProviderFlags = TProviderFlags.pfInUpdate | TProviderFlags.pfInWhere;
		internal int FDisplayWidth;
		internal TObjectField FParentField;
		internal bool FValidating;
		internal TFieldNotifyEvent FOnChange;
		internal TFieldNotifyEvent FOnValidate;

		public TField(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}

		static TField()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
		}

		/// <summary>
		/// Takes the field out of its dataset's field list before the component goes.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				if (FDataSet != null)
				{
					FDataSet.Fields.Remove(this);
					FDataSet = null;
				}
				TComponentHelper.Destroying(this);
				base.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !Disposed_)
				Dispose();
			else
				base.Dispose(disposing);
		}

		// Component services, forwarded to TComponentHelper / TPersistentHelper; the explicit
		// interface members call the virtual ones so that overrides are reached through the interfaces.
		protected internal virtual void SetName([TComponentName] string NewName) { TComponentHelper.SetName(this, NewName); }
		void IComponentHost.SetName(string NewName) { this.SetName(NewName); }
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { this.GetChildren(Proc, Root); }
		protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
		Component IComponentHost.GetChildOwner() { return this.GetChildOwner(); }
		protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
		Component IComponentHost.GetChildParent() { return this.GetChildParent(); }
		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
		void IComponentHost.Loaded() { this.Loaded(); }
		protected internal virtual void Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
		void IComponentHost.Notification(Component AComponent, TOperation Operation) { this.Notification(AComponent, Operation); }
		protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
		void IComponentHost.PaletteCreated() { this.PaletteCreated(); }
		protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
		void IComponentHost.ReadState(TReader Reader) { this.ReadState(Reader); }
		protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
		void IComponentHost.WriteState(TWriter Writer) { this.WriteState(Writer); }
		protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
		void IComponentHost.SetChildOrder(Component Child, int Order) { this.SetChildOrder(Child, Order); }
		protected internal virtual void Updating() { TComponentHelper.Updating(this); }
		void IComponentHost.Updating() { this.Updating(); }
		protected internal virtual void Updated() { TComponentHelper.Updated(this); }
		void IComponentHost.Updated() { this.Updated(); }
		protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }
		protected internal virtual void ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
		void IComponentHost.ValidateContainer(Component AComponent) { this.ValidateContainer(AComponent); }
		protected internal virtual void ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
		void IComponentHost.ValidateInsert(Component AComponent) { this.ValidateInsert(AComponent); }
		protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
		void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }
		protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		void IPersistentObject.AssignTo(MarshalByRefObject Dest) { this.AssignTo(Dest); }
		protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
		MarshalByRefObject IPersistentObject.GetOwner() { return this.GetOwner(); }
		public string Name { get { return TComponentHelper.get_Name(this); } set { SetName(value); } }
		public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
		public void Destroying() { TComponentHelper.Destroying(this); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
		public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
		public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() { return TObjectHelper.ClassType(this); }

		public static string ClassName(FieldClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		// ---- properties ----

		public TDataSet DataSet
		{
			get { return FDataSet; }
			set { SetDataSet(value); }
		}

		protected internal virtual void SetDataSet(TDataSet ADataSet)
		{
			if (ADataSet != FDataSet)
			{
				if (FDataSet != null)
				{
					FDataSet.CheckInactive();
					FDataSet.Fields.Remove(this);
				}
				if (ADataSet != null)
				{
					ADataSet.CheckInactive();
					ADataSet.Fields.Add(this);
				}
				FDataSet = ADataSet;
			}
		}

		public string FieldName
		{
			get { return FFieldName; }
			set
			{
				if (FDataSet != null && FDataSet.Active && !string.Equals(FFieldName, value, StringComparison.Ordinal))
					FDataSet.CheckInactive();
				FFieldName = value ?? "";
				if (FDataSet != null)
					FDataSet.DataEvent(TDataEvent.deFieldListChange, null);
			}
		}

		public string FullName
		{
			get
			{
				if (FParentField == null)
					return FFieldName;
				return FParentField.FullName + "." + FFieldName;
			}
		}

		public int FieldNo { get { return FFieldNo; } set { FFieldNo = value; } }

		public TFieldKind FieldKind
		{
			get { return FFieldKind; }
			set
			{
				if (FFieldKind != value)
				{
					if (FDataSet != null)
						FDataSet.CheckInactive();
					FFieldKind = value;
				}
			}
		}

		public bool Calculated { get { return FFieldKind == TFieldKind.fkCalculated; } }
		public bool Lookup { get { return FFieldKind == TFieldKind.fkLookup; } }

		public TFieldType DataType { get { return FDataType; } }

		/// <summary>
		/// Sets the data type once, at creation. SetFieldType is the virtual hook the dataset
		/// calls; the base class just stores the type.
		/// </summary>
		protected internal void SetDataType(TFieldType Value)
		{
			FDataType = Value;
		}

		public virtual void SetFieldType(TFieldType Value)
		{
		}

		public int Size
		{
			get { return FSize; }
			set
			{
				if (FDataSet != null)
					FDataSet.CheckInactive();
				SetSize(value);
			}
		}

		protected internal virtual void SetSize(int Value)
		{
			CheckTypeSize(Value);
			FSize = Value;
		}

		protected internal virtual void CheckTypeSize(int Value)
		{
			(TObjectHelper.ClassType(this) as FieldClass ?? FieldClass.Instance).CheckTypeSize(Value);
		}

		public int DataSize { get { return GetDataSize(); } }

		/// <summary>
		/// Native size of the value in a record buffer; 0 for fields that keep no bytes there.
		/// </summary>
		protected internal virtual int GetDataSize()
		{
			return 0;
		}

		/// <summary>
		/// Offset of a calculated or lookup field inside the calculated-field area.
		/// </summary>
		public int Offset { get { return FOffset; } set { FOffset = value; } }

		public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; PropertyChanged(true); } }
		public bool Required { get { return FRequired; } set { FRequired = value; } }
		public bool Visible { get { return FVisible; } set { FVisible = value; PropertyChanged(true); } }
		public int DisplayWidth { get { return FDisplayWidth > 0 ? FDisplayWidth : GetDefaultWidth(); } set { FDisplayWidth = value; PropertyChanged(true); } }

		protected internal virtual int GetDefaultWidth()
		{
			return 10;
		}

		public string DisplayLabel
		{
			get { return string.IsNullOrEmpty(FDisplayLabel) ? FFieldName : FDisplayLabel; }
			set { FDisplayLabel = value ?? ""; PropertyChanged(true); }
		}

		public string DisplayName { get { return DisplayLabel; } }

		public string DefaultExpression { get { return FDefaultExpression; } set { FDefaultExpression = value ?? ""; } }
		public string Origin { get { return FOrigin; } set { FOrigin = value ?? ""; } }
		public TAutoRefreshFlag AutoGenerateValue { get { return FAutoGenerateValue; } set { FAutoGenerateValue = value; } }
		public TProviderFlags ProviderFlags { get { return FProviderFlags; } set { FProviderFlags = value; } }
		public string KeyFields { get { return FKeyFields; } set { FKeyFields = value ?? ""; } }
		public string LookupKeyFields { get { return FLookupKeyFields; } set { FLookupKeyFields = value ?? ""; } }
		public string LookupResultField { get { return FLookupResultField; } set { FLookupResultField = value ?? ""; } }
		public TDataSet LookupDataSet { get { return FLookupDataSet; } set { FLookupDataSet = value; } }
		public TObjectField ParentField { get { return FParentField; } set { FParentField = value; } }

		public int Index
		{
			get { return FDataSet != null ? FDataSet.Fields.IndexOf(this) : -1; }
			set { if (FDataSet != null) FDataSet.Fields.SetFieldIndex(this, value); }
		}

		public bool CanModify { get { return GetCanModify(); } }

		protected internal virtual bool GetCanModify()
		{
			if (FReadOnly || FDataSet == null)
				return false;
			if (FFieldKind == TFieldKind.fkData || FFieldKind == TFieldKind.fkInternalCalc)
				return FDataSet.CanModify;
			return FDataSet.State == TDataSetState.dsCalcFields || FDataSet.State == TDataSetState.dsSetKey;
		}

		public virtual bool IsBlob()
		{
			return false;
		}

		public virtual bool IsValidChar(char InputChar)
		{
			return true;
		}

		public TFieldNotifyEvent get_OnChange() { return FOnChange; }
		public void set_OnChange(TFieldNotifyEvent Value) { FOnChange = Value; }
		public event TFieldNotifyEvent OnChange { add { set_OnChange(value); } remove { if ((object)get_OnChange() == (object)value) set_OnChange(null); } }
		public TFieldNotifyEvent get_OnValidate() { return FOnValidate; }
		public void set_OnValidate(TFieldNotifyEvent Value) { FOnValidate = Value; }
		public event TFieldNotifyEvent OnValidate { add { set_OnValidate(value); } remove { if ((object)get_OnValidate() == (object)value) set_OnValidate(null); } }

		protected internal void PropertyChanged(bool LayoutAffected)
		{
			if (FDataSet != null && FDataSet.Active)
				FDataSet.DataEvent(LayoutAffected ? TDataEvent.deLayoutChange : TDataEvent.deDataSetChange, null);
		}

		// ---- data access ----

		/// <summary>
		/// Copies the value into Buffer (DataSize bytes, or the converted layout when NativeFormat
		/// is false); false when the value is null. A zero Buffer only tests for null.
		/// </summary>
		public bool GetData(IntPtr Buffer, bool NativeFormat = true)
		{
			if (FDataSet == null)
				Db.DatabaseErrorFmt(DBConsts.SDataSetMissing, new object[] { DisplayName }, null);
			if (FValidating)
				return FValidateBuffer != IntPtr.Zero && CopyValidateBuffer(Buffer);
			return FDataSet.GetFieldData(this, Buffer, NativeFormat);
		}

		public bool GetData(ref byte[] Buffer, bool NativeFormat = true)
		{
			IntPtr p = Marshal.AllocHGlobal(System.Math.Max(Buffer != null ? Buffer.Length : 0, System.Math.Max(DataSize, 1)));
			try
			{
				bool result = GetData(p, NativeFormat);
				if (result && Buffer != null)
					Marshal.Copy(p, Buffer, 0, Buffer.Length);
				return result;
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		/// <summary>
		/// Writes the value from Buffer; a zero Buffer sets the field null.
		/// </summary>
		public void SetData(IntPtr Buffer, bool NativeFormat = true)
		{
			if (FDataSet == null)
				Db.DatabaseErrorFmt(DBConsts.SDataSetMissing, new object[] { DisplayName }, null);
			FDataSet.SetFieldData(this, Buffer, NativeFormat);
		}

		public void SetData(byte[] Buffer, bool NativeFormat = true)
		{
			if (Buffer == null)
			{
				SetData(IntPtr.Zero, NativeFormat);
				return;
			}
			IntPtr p = Marshal.AllocHGlobal(System.Math.Max(Buffer.Length, 1));
			try
			{
				Marshal.Copy(Buffer, 0, p, Buffer.Length);
				SetData(p, NativeFormat);
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		private IntPtr FValidateBuffer;

		private bool CopyValidateBuffer(IntPtr Buffer)
		{
			if (Buffer != IntPtr.Zero)
				for (int i = 0; i < DataSize; i++)
					Marshal.WriteByte(Buffer, i, Marshal.ReadByte(FValidateBuffer, i));
			return true;
		}

		/// <summary>
		/// Runs OnValidate with the new value visible through GetData.
		/// </summary>
		public void Validate(IntPtr Buffer)
		{
			if (FOnValidate != null)
			{
				IntPtr saved = FValidateBuffer;
				bool savedValidating = FValidating;
				FValidateBuffer = Buffer;
				FValidating = true;
				try
				{
					FOnValidate(this);
				}
				finally
				{
					FValidating = savedValidating;
					FValidateBuffer = saved;
				}
			}
		}

		/// <summary>
		/// Called by the dataset after the value changed.
		/// </summary>
		protected internal virtual void Change()
		{
			if (FOnChange != null)
				FOnChange(this);
		}

		protected internal void DataChanged()
		{
			if (FDataSet != null && FDataSet.Active)
				FDataSet.DataEvent(TDataEvent.deFieldChange, this);
		}

		public void FocusControl()
		{
			if (FDataSet != null && FDataSet.Active)
				FDataSet.DataEvent(TDataEvent.deFocusControl, this);
		}

		/// <summary>
		/// Reading one value as another type it does not support.
		/// </summary>
		protected internal Exception AccessError([In] string TypeName)
		{
			return new EDatabaseError(SysUtils.Format(DBConsts.SFieldAccessError, new object[] { DisplayName, TypeName }));
		}

		protected internal void CheckInactive()
		{
			if (FDataSet != null)
				FDataSet.CheckInactive();
		}

		public virtual void Clear()
		{
			SetData(IntPtr.Zero);
		}

		public bool IsNull { get { return GetIsNull(); } }

		protected internal virtual bool GetIsNull()
		{
			return !GetData(IntPtr.Zero);
		}

		/// <summary>
		/// Takes the value of another field (by variant), or clears when Source is null.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			if (Source == null)
			{
				Clear();
				return;
			}
			TField field = Source as TField;
			if (field != null)
			{
				if (field.IsNull)
					Clear();
				else
					Value = field.Value;
				return;
			}
			TPersistentHelper.Assign(this, Source);
		}

		public void AssignValue([In] [Variant] object Value)
		{
			this.Value = Value;
		}

		// ---- typed accessors ----

		public string AsString { get { return GetAsString(); } set { SetAsString(value); } }
		public int AsInteger { get { return GetAsInteger(); } set { SetAsInteger(value); } }
		public long AsLargeInt { get { return GetAsLargeInt(); } set { SetAsLargeInt(value); } }
		public double AsFloat { get { return GetAsFloat(); } set { SetAsFloat(value); } }
		public bool AsBoolean { get { return GetAsBoolean(); } set { SetAsBoolean(value); } }
		public TDateTime AsDateTime { get { return GetAsDateTime(); } set { SetAsDateTime(value); } }
		public Currency AsCurrency { get { return GetAsCurrency(); } set { SetAsCurrency(value); } }
		public TBcd AsBCD { get { return GetAsBCD(); } set { SetAsBCD(value); } }
		public TSQLTimeStamp AsSQLTimeStamp { get { return GetAsSqlTimeStamp(); } set { SetAsSQLTimeStamp(value); } }
		public byte[] AsBytes { get { return GetAsBytes(); } set { SetAsBytes(value); } }

		[Variant]
		public object AsVariant { [return: Variant] get { return GetAsVariant(); } [param: Variant] set { SetAsVariant(value); } }

		[Variant]
		public object Value { [return: Variant] get { return GetAsVariant(); } [param: Variant] set { SetAsVariant(value); } }

		public string Text
		{
			get { string s = ""; GetText(ref s, false); return s; }
			set { SetText(value); }
		}

		public string DisplayText
		{
			get { string s = ""; GetText(ref s, true); return s; }
		}

		protected internal virtual void GetText(ref string Text, bool DisplayText)
		{
			Text = GetAsString();
		}

		protected internal virtual void SetText([In] string Value)
		{
			SetAsString(Value);
		}

		protected internal virtual string GetClassDesc()
		{
			string name = TObjectHelper.ClassName(TObjectHelper.ClassType(this)) ?? "";
			if (name.StartsWith("T"))
				name = name.Substring(1);
			if (name.EndsWith("Field"))
				name = name.Substring(0, name.Length - 5);
			return IsNull ? "(" + name.ToLower() + ")" : "(" + name.ToUpper() + ")";
		}

		protected internal virtual string GetAsString() { return GetClassDesc(); }
		protected internal virtual void SetAsString([In] string Value) { throw AccessError("String"); }
		protected internal virtual int GetAsInteger() { throw AccessError("Integer"); }
		protected internal virtual void SetAsInteger(int Value) { throw AccessError("Integer"); }
		protected internal virtual long GetAsLargeInt() { return GetAsInteger(); }
		protected internal virtual void SetAsLargeInt(long Value) { SetAsInteger(checked((int)Value)); }
		protected internal virtual double GetAsFloat() { throw AccessError("Float"); }
		protected internal virtual void SetAsFloat(double Value) { throw AccessError("Float"); }
		protected internal virtual bool GetAsBoolean() { throw AccessError("Boolean"); }
		protected internal virtual void SetAsBoolean(bool Value) { throw AccessError("Boolean"); }
		protected internal virtual TDateTime GetAsDateTime() { throw AccessError("DateTime"); }
		protected internal virtual void SetAsDateTime(TDateTime Value) { throw AccessError("DateTime"); }
		protected internal virtual Currency GetAsCurrency() { return DbConvert.DoubleToCurrency(GetAsFloat()); }
		protected internal virtual void SetAsCurrency(Currency Value) { SetAsFloat(DbConvert.CurrencyToDouble(Value)); }
		protected internal virtual TBcd GetAsBCD() { throw AccessError("BCD"); }
		protected internal virtual void SetAsBCD([In] TBcd Value) { throw AccessError("BCD"); }
		protected internal virtual TSQLTimeStamp GetAsSqlTimeStamp() { throw AccessError("SQLTimeStamp"); }
		protected internal virtual void SetAsSQLTimeStamp([In] TSQLTimeStamp Value) { throw AccessError("SQLTimeStamp"); }
		protected internal virtual byte[] GetAsBytes() { throw AccessError("Bytes"); }
		protected internal virtual void SetAsBytes(byte[] Value) { throw AccessError("Bytes"); }

		[return: Variant]
		protected internal virtual object GetAsVariant() { throw AccessError("Variant"); }

		/// <summary>
		/// Null and Unassigned clear the field; any other value goes to SetVarValue.
		/// </summary>
		protected internal void SetAsVariant([In] [Variant] object Value)
		{
			if (Value == null || Variants.VarIsNull(Value) || Variants.VarIsClear(Value))
				Clear();
			else
				SetVarValue(Value);
		}

		protected internal virtual void SetVarValue([In] [Variant] object Value)
		{
			throw AccessError("Variant");
		}

		/// <summary>
		/// Value the record had before the current edit (dsOldValue view).
		/// </summary>
		[Variant]
		public object OldValue { [return: Variant] get { return GetStateValue(TDataSetState.dsOldValue); } }

		/// <summary>
		/// Value being written (dsNewValue view).
		/// </summary>
		[Variant]
		public object NewValue
		{
			[return: Variant] get { return GetStateValue(TDataSetState.dsNewValue); }
			[param: Variant] set
			{
				TDataSetState saved = FDataSet.SetTempState(TDataSetState.dsNewValue);
				try { this.Value = value; }
				finally { FDataSet.RestoreState(saved); }
			}
		}

		[Variant]
		public object CurValue { [return: Variant] get { return GetStateValue(TDataSetState.dsCurValue); } }

		private object GetStateValue(TDataSetState State)
		{
			if (FDataSet == null)
				return Variants.Null();
			return FDataSet.GetStateFieldValue(State, this);
		}

		/// <summary>
		/// Fills a lookup field from its lookup dataset.
		/// </summary>
		protected internal void CalcLookupValue()
		{
			if (FLookupDataSet != null && FLookupDataSet.Active && FDataSet != null)
				Value = FLookupDataSet.Lookup(FLookupKeyFields, FDataSet.get_FieldValues(FKeyFields), FLookupResultField);
			else
				Clear();
		}

		// ---- native buffer helpers shared by the field classes ----

		/// <summary>
		/// Reads the value into a fresh native block of Size bytes, runs Reader on it and frees
		/// it; returns false (and leaves Result at default) for null.
		/// </summary>
		internal bool ReadBuffer<T>(int Size, bool NativeFormat, Func<IntPtr, T> Reader, out T Result)
		{
			IntPtr p = Marshal.AllocHGlobal(System.Math.Max(Size, 1));
			try
			{
				for (int i = 0; i < Size; i++)
					Marshal.WriteByte(p, i, 0);
				if (GetData(p, NativeFormat))
				{
					Result = Reader(p);
					return true;
				}
				Result = default(T);
				return false;
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		internal void WriteBuffer(int Size, bool NativeFormat, Action<IntPtr> Writer)
		{
			IntPtr p = Marshal.AllocHGlobal(System.Math.Max(Size, 1));
			try
			{
				for (int i = 0; i < Size; i++)
					Marshal.WriteByte(p, i, 0);
				Writer(p);
				SetData(p, NativeFormat);
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class FieldClass : ClassReference
		{
			public static FieldClass Instance;
			public static FieldClass Prototype { get { return Instance; } }

			public FieldClass()
			{
				FInstanceTypeHandle = typeof(TField).TypeHandle;
			}

			static FieldClass()
			{
				Instance = new TField.FieldClass();
				RuntimeHelpers.RunClassConstructor(typeof(TField).TypeHandle);
			}

			public virtual object CreateInstance(Component AOwner)
			{
				return Activator.CreateInstance(InstanceType(), new object[] { AOwner });
			}

			/// <summary>
			/// Creates a field of this class; factories override either this or CreateInstance.
			/// </summary>
			public virtual object NewInstance(Component Owner)
			{
				return CreateInstance(Owner);
			}

			/// <summary>
			/// Checks a size for this field class; the base class accepts only 0.
			/// </summary>
			protected internal virtual void CheckTypeSize(int Value)
			{
				if (Value != 0)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}

			public virtual bool IsBlob()
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Conversions between the value types the fields expose.
	/// </summary>
	internal static class DbConvert
	{
		/// <summary>
		/// Currency held as a 64-bit integer scaled by 10000.
		/// </summary>
		public static Currency Int64ToCurrency(long Raw)
		{
			return (Currency)(Raw / 10000m);
		}

		public static long CurrencyToInt64(Currency Value)
		{
			return (long)((decimal)Value * 10000m);
		}

		public static Currency DoubleToCurrency(double Value)
		{
			return (Currency)Value;
		}

		public static double CurrencyToDouble(Currency Value)
		{
			return (double)Value;
		}

		public static string AnsiFromBuffer(IntPtr Buffer, int MaxBytes)
		{
			int n = 0;
			while (n < MaxBytes && Marshal.ReadByte(Buffer, n) != 0)
				n++;
			byte[] bytes = new byte[n];
			Marshal.Copy(Buffer, bytes, 0, n);
			return Encoding.Default.GetString(bytes);
		}

		public static void AnsiToBuffer(string Value, IntPtr Buffer, int MaxBytes)
		{
			byte[] bytes = Encoding.Default.GetBytes(Value ?? "");
			int n = System.Math.Min(bytes.Length, System.Math.Max(MaxBytes - 1, 0));
			Marshal.Copy(bytes, 0, Buffer, n);
			Marshal.WriteByte(Buffer, n, 0);
		}

		public static string WideFromBuffer(IntPtr Buffer, int MaxChars)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < MaxChars; i++)
			{
				char c = (char)Marshal.ReadInt16(Buffer, i * 2);
				if (c == '\0')
					break;
				sb.Append(c);
			}
			return sb.ToString();
		}

		public static void WideToBuffer(string Value, IntPtr Buffer, int MaxChars)
		{
			string s = Value ?? "";
			int n = System.Math.Min(s.Length, System.Math.Max(MaxChars - 1, 0));
			for (int i = 0; i < n; i++)
				Marshal.WriteInt16(Buffer, i * 2, (short)s[i]);
			Marshal.WriteInt16(Buffer, n * 2, 0);
		}

		public static double ReadDouble(IntPtr Buffer)
		{
			return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Buffer));
		}

		public static void WriteDouble(IntPtr Buffer, double Value)
		{
			Marshal.WriteInt64(Buffer, BitConverter.DoubleToInt64Bits(Value));
		}
	}

	// ======================================================================
	// Strings

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TStringField : TField
	{
		internal bool FFixedChar;
		internal bool FTransliterate = true;

		public TStringField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftString);
			FSize = 20;
		}

		public bool FixedChar { get { return FFixedChar; } set { FFixedChar = value; } }
		public bool Transliterate { get { return FTransliterate; } set { FTransliterate = value; } }

		protected internal override int GetDataSize()
		{
			return FSize + 1;
		}

		protected internal override int GetDefaultWidth()
		{
			return FSize;
		}

		public override void SetFieldType(TFieldType Value)
		{
			if (Value == TFieldType.ftString || Value == TFieldType.ftFixedChar)
				SetDataType(Value);
			FFixedChar = Value == TFieldType.ftFixedChar;
		}

		/// <summary>
		/// Reads the value; false when null.
		/// </summary>
		protected internal virtual bool GetValue(ref string Value)
		{
			string s;
			bool result = ReadBuffer(DataSize, true, p => DbConvert.AnsiFromBuffer(p, DataSize), out s);
			if (result)
				Value = s;
			return result;
		}

		protected internal override string GetAsString()
		{
			string s = "";
			GetValue(ref s);
			return s;
		}

		protected internal override void SetAsString([In] string Value)
		{
			WriteBuffer(DataSize, true, p => DbConvert.AnsiToBuffer(Value, p, DataSize));
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			string s = "";
			if (GetValue(ref s))
				return s;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			SetAsString(Variants.VarToStr(Value));
		}

		protected internal override int GetAsInteger() { return SysUtils.StrToInt(GetAsString()); }
		protected internal override void SetAsInteger(int Value) { SetAsString(SysUtils.IntToStr(Value)); }
		protected internal override long GetAsLargeInt() { return SysUtils.StrToInt64(GetAsString()); }
		protected internal override void SetAsLargeInt(long Value) { SetAsString(SysUtils.IntToStr(Value)); }
		protected internal override double GetAsFloat() { return SysUtils.StrToFloat(GetAsString()); }
		protected internal override void SetAsFloat(double Value) { SetAsString(SysUtils.FloatToStr(Value)); }
		protected internal override bool GetAsBoolean() { string s = GetAsString(); return s.Length > 0 && "TtYy1".IndexOf(s[0]) >= 0; }
		protected internal override void SetAsBoolean(bool Value) { SetAsString(Value ? "T" : "F"); }
		protected internal override TDateTime GetAsDateTime() { return SysUtils.StrToDateTime(GetAsString()); }
		protected internal override void SetAsDateTime(TDateTime Value) { SetAsString(SysUtils.DateTimeToStr(Value)); }
		protected internal override TBcd GetAsBCD() { return FMTBcd.StrToBcd(GetAsString()); }
		protected internal override void SetAsBCD([In] TBcd Value) { SetAsString(FMTBcd.BcdToStr(Value)); }
		protected internal override TSQLTimeStamp GetAsSqlTimeStamp() { return TSQLTimeStamp.Parse(GetAsString()); }
		protected internal override void SetAsSQLTimeStamp([In] TSQLTimeStamp Value) { SetAsString(SqlTimSt.SQLTimeStampToStr("", Value)); }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class StringFieldClass : TField.FieldClass
		{
			public static StringFieldClass stringFieldClass;
			public StringFieldClass() { FInstanceTypeHandle = typeof(TStringField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static StringFieldClass() { stringFieldClass = new TStringField.StringFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TStringField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TStringField(AOwner); }

			protected internal override void CheckTypeSize(int Value)
			{
				if (Value < 0)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TWideStringField : TStringField
	{
		public TWideStringField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftWideString);
		}

		/// <summary>
		/// UTF-16 characters plus a terminating zero character.
		/// </summary>
		protected internal override int GetDataSize()
		{
			return (FSize + 1) * 2;
		}

		public override void SetFieldType(TFieldType Value)
		{
			if (Value == TFieldType.ftWideString)
				SetDataType(Value);
		}

		protected internal override bool GetValue(ref string Value)
		{
			string s;
			int chars = FSize + 1;
			bool result = ReadBuffer(DataSize, true, p => DbConvert.WideFromBuffer(p, chars), out s);
			if (result)
				Value = s;
			return result;
		}

		protected internal override void SetAsString([In] string Value)
		{
			int chars = FSize + 1;
			WriteBuffer(DataSize, true, p => DbConvert.WideToBuffer(Value, p, chars));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class WideStringFieldClass : TStringField.StringFieldClass
		{
			public static WideStringFieldClass Instance;
			public WideStringFieldClass() { FInstanceTypeHandle = typeof(TWideStringField).TypeHandle; FClassParent = TStringField.StringFieldClass.stringFieldClass; }
			static WideStringFieldClass() { Instance = new TWideStringField.WideStringFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TWideStringField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TWideStringField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TGuidField : TStringField
	{
		public TGuidField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftGuid);
			FSize = 38;
		}

		public override void SetFieldType(TFieldType Value)
		{
			if (Value == TFieldType.ftGuid)
				SetDataType(Value);
		}

		public Guid AsGuid
		{
			get { string s = GetAsString(); return s == "" ? Guid.Empty : new Guid(s); }
			set { SetAsString(value.ToString("B").ToUpper()); }
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class GuidFieldClass : TStringField.StringFieldClass
		{
			public static GuidFieldClass Instance;
			public GuidFieldClass() { FInstanceTypeHandle = typeof(TGuidField).TypeHandle; FClassParent = TStringField.StringFieldClass.stringFieldClass; }
			static GuidFieldClass() { Instance = new TGuidField.GuidFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TGuidField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TGuidField(AOwner); }

			protected internal override void CheckTypeSize(int Value)
			{
				if (Value != 38)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}
		}
	}

	// ======================================================================
	// Numbers

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TNumericField : TField
	{
		internal string FDisplayFormat = "";
		internal string FEditFormat = "";

		public TNumericField(Component AOwner) : base(AOwner)
		{
		}

		public string DisplayFormat { get { return FDisplayFormat; } set { FDisplayFormat = value ?? ""; PropertyChanged(false); } }
		public string EditFormat { get { return FEditFormat; } set { FEditFormat = value ?? ""; PropertyChanged(false); } }

		public override bool IsValidChar(char InputChar)
		{
			return char.IsDigit(InputChar) || InputChar == '+' || InputChar == '-';
		}

		protected internal override void GetText(ref string Text, bool DisplayText)
		{
			Text = GetAsString();
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class NumericFieldClass : TField.FieldClass
		{
			public static NumericFieldClass Instance;
			public NumericFieldClass() { FInstanceTypeHandle = typeof(TNumericField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static NumericFieldClass() { Instance = new TNumericField.NumericFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TNumericField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TNumericField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TIntegerField : TNumericField
	{
		internal int FMinRange;
		internal int FMaxRange;

		public TIntegerField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftInteger);
		}

		public int MinValue { get { return FMinRange; } set { FMinRange = value; } }
		public int MaxValue { get { return FMaxRange; } set { FMaxRange = value; } }

		protected internal override int GetDataSize()
		{
			return 4;
		}

		/// <summary>
		/// Reads the integer value; false when null.
		/// </summary>
		protected internal virtual bool GetValue(ref int Value)
		{
			int v;
			bool result = ReadBuffer(8, true, ReadNative, out v);
			if (result)
				Value = v;
			return result;
		}

		protected internal virtual int ReadNative(IntPtr Buffer)
		{
			return Marshal.ReadInt32(Buffer);
		}

		protected internal virtual void WriteNative(IntPtr Buffer, int Value)
		{
			Marshal.WriteInt32(Buffer, Value);
		}

		protected internal void CheckRange(long Value)
		{
			if ((FMinRange != 0 || FMaxRange != 0) && (Value < FMinRange || Value > FMaxRange))
				Db.DatabaseErrorFmt(DBConsts.SFieldRangeError, new object[] { Value, DisplayName, FMinRange, FMaxRange }, null);
		}

		protected internal override int GetAsInteger() { int v = 0; GetValue(ref v); return v; }

		protected internal override void SetAsInteger(int Value)
		{
			CheckRange(Value);
			WriteBuffer(8, true, p => WriteNative(p, Value));
		}

		protected internal override long GetAsLargeInt() { return GetAsInteger(); }
		protected internal override void SetAsLargeInt(long Value) { SetAsInteger(checked((int)Value)); }
		protected internal override double GetAsFloat() { return GetAsInteger(); }
		protected internal override void SetAsFloat(double Value) { SetAsInteger(checked((int)System.Math.Round(Value))); }
		protected internal override bool GetAsBoolean() { return GetAsInteger() != 0; }
		protected internal override void SetAsBoolean(bool Value) { SetAsInteger(Value ? 1 : 0); }

		protected internal override string GetAsString()
		{
			int v = 0;
			return GetValue(ref v) ? SysUtils.IntToStr(v) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
			{
				int v;
				if (!int.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
					Db.DatabaseErrorFmt(DBConsts.SInvalidIntegerValue, new object[] { Value, DisplayName }, null);
				SetAsInteger(v);
			}
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			int v = 0;
			if (GetValue(ref v))
				return v;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is string)
				SetAsString((string)Value);
			else
				SetAsInteger((int)Variants.VarAsType(Value, 3));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class IntegerFieldClass : TNumericField.NumericFieldClass
		{
			public static IntegerFieldClass Instance;
			public IntegerFieldClass() { FInstanceTypeHandle = typeof(TIntegerField).TypeHandle; FClassParent = TNumericField.NumericFieldClass.Instance; }
			static IntegerFieldClass() { Instance = new TIntegerField.IntegerFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TIntegerField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TIntegerField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TSmallintField : TIntegerField
	{
		public TSmallintField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftSmallint);
			FMinRange = short.MinValue;
			FMaxRange = short.MaxValue;
		}

		protected internal override int GetDataSize() { return 2; }
		protected internal override int ReadNative(IntPtr Buffer) { return Marshal.ReadInt16(Buffer); }
		protected internal override void WriteNative(IntPtr Buffer, int Value) { Marshal.WriteInt16(Buffer, (short)Value); }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class SmallintFieldClass : TIntegerField.IntegerFieldClass
		{
			public static SmallintFieldClass Instance;
			public SmallintFieldClass() { FInstanceTypeHandle = typeof(TSmallintField).TypeHandle; FClassParent = TIntegerField.IntegerFieldClass.Instance; }
			static SmallintFieldClass() { Instance = new TSmallintField.SmallintFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TSmallintField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TSmallintField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TWordField : TIntegerField
	{
		public TWordField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftWord);
			FMinRange = 0;
			FMaxRange = ushort.MaxValue;
		}

		protected internal override int GetDataSize() { return 2; }
		protected internal override int ReadNative(IntPtr Buffer) { return (ushort)Marshal.ReadInt16(Buffer); }
		protected internal override void WriteNative(IntPtr Buffer, int Value) { Marshal.WriteInt16(Buffer, unchecked((short)(ushort)Value)); }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class WordFieldClass : TIntegerField.IntegerFieldClass
		{
			public static WordFieldClass Instance;
			public WordFieldClass() { FInstanceTypeHandle = typeof(TWordField).TypeHandle; FClassParent = TIntegerField.IntegerFieldClass.Instance; }
			static WordFieldClass() { Instance = new TWordField.WordFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TWordField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TWordField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TAutoIncField : TIntegerField
	{
		public TAutoIncField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftAutoInc);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class AutoIncFieldClass : TIntegerField.IntegerFieldClass
		{
			public static AutoIncFieldClass Instance;
			public AutoIncFieldClass() { FInstanceTypeHandle = typeof(TAutoIncField).TypeHandle; FClassParent = TIntegerField.IntegerFieldClass.Instance; }
			static AutoIncFieldClass() { Instance = new TAutoIncField.AutoIncFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TAutoIncField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TAutoIncField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TLargeintField : TNumericField
	{
		internal long FMinValue;
		internal long FMaxValue;

		public TLargeintField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftLargeint);
		}

		public long MinValue { get { return FMinValue; } set { FMinValue = value; } }
		public long MaxValue { get { return FMaxValue; } set { FMaxValue = value; } }

		protected internal override int GetDataSize() { return 8; }

		protected internal bool GetValue(ref long Value)
		{
			long v;
			bool result = ReadBuffer(8, true, p => Marshal.ReadInt64(p), out v);
			if (result)
				Value = v;
			return result;
		}

		public long AsLargeInt
		{
			get { return GetAsLargeInt(); }
			set { SetAsLargeInt(value); }
		}

		protected internal override long GetAsLargeInt() { long v = 0; GetValue(ref v); return v; }
		protected internal override void SetAsLargeInt(long Value)
		{
			if ((FMinValue != 0 || FMaxValue != 0) && (Value < FMinValue || Value > FMaxValue))
				Db.DatabaseErrorFmt(DBConsts.SFieldRangeError, new object[] { Value, DisplayName, FMinValue, FMaxValue }, null);
			WriteBuffer(8, true, p => Marshal.WriteInt64(p, Value));
		}
		protected internal override int GetAsInteger() { return checked((int)GetAsLargeInt()); }
		protected internal override void SetAsInteger(int Value) { SetAsLargeInt(Value); }
		protected internal override double GetAsFloat() { return GetAsLargeInt(); }
		protected internal override void SetAsFloat(double Value) { SetAsLargeInt(checked((long)System.Math.Round(Value))); }

		protected internal override string GetAsString()
		{
			long v = 0;
			return GetValue(ref v) ? SysUtils.IntToStr(v) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
				SetAsLargeInt(SysUtils.StrToInt64(s));
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			long v = 0;
			if (GetValue(ref v))
				return v;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is string)
				SetAsString((string)Value);
			else
				SetAsLargeInt((long)Variants.VarAsType(Value, 20));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class LargeintFieldClass : TNumericField.NumericFieldClass
		{
			public static LargeintFieldClass Instance;
			public LargeintFieldClass() { FInstanceTypeHandle = typeof(TLargeintField).TypeHandle; FClassParent = TNumericField.NumericFieldClass.Instance; }
			static LargeintFieldClass() { Instance = new TLargeintField.LargeintFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TLargeintField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TLargeintField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFloatField : TNumericField
	{
		internal int FPrecision = 15;
		internal bool FCurrency;
		internal double FMinValue;
		internal double FMaxValue;

		public TFloatField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftFloat);
		}

		public int Precision { get { return FPrecision; } set { FPrecision = value < 2 ? 2 : value > 15 ? 15 : value; PropertyChanged(false); } }
		public bool currency { get { return FCurrency; } set { FCurrency = value; PropertyChanged(false); } }
		public double MinValue { get { return FMinValue; } set { FMinValue = value; } }
		public double MaxValue { get { return FMaxValue; } set { FMaxValue = value; } }

		protected internal override int GetDataSize() { return 8; }

		protected internal bool GetValue(ref double Value)
		{
			double v;
			bool result = ReadBuffer(8, true, p => DbConvert.ReadDouble(p), out v);
			if (result)
				Value = v;
			return result;
		}

		protected internal override double GetAsFloat() { double v = 0; GetValue(ref v); return v; }

		protected internal override void SetAsFloat(double Value)
		{
			if ((FMinValue != 0 || FMaxValue != 0) && (Value < FMinValue || Value > FMaxValue))
				Db.DatabaseErrorFmt(DBConsts.SFieldRangeError, new object[] { Value, DisplayName, FMinValue, FMaxValue }, null);
			WriteBuffer(8, true, p => DbConvert.WriteDouble(p, Value));
		}

		protected internal override int GetAsInteger() { return checked((int)System.Math.Round(GetAsFloat())); }
		protected internal override void SetAsInteger(int Value) { SetAsFloat(Value); }
		protected internal override long GetAsLargeInt() { return checked((long)System.Math.Round(GetAsFloat())); }
		protected internal override void SetAsLargeInt(long Value) { SetAsFloat(Value); }

		protected internal override string GetAsString()
		{
			double v = 0;
			return GetValue(ref v) ? SysUtils.FloatToStr(v) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
				SetAsFloat(SysUtils.StrToFloat(s));
		}

		public override bool IsValidChar(char InputChar)
		{
			return base.IsValidChar(InputChar) || (SysUtils.DecimalSeparator ?? "").IndexOf(InputChar) >= 0 || InputChar == 'E' || InputChar == 'e';
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			double v = 0;
			if (GetValue(ref v))
				return v;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is string)
				SetAsString((string)Value);
			else
				SetAsFloat((double)Variants.VarAsType(Value, 5));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class FloatFieldClass : TNumericField.NumericFieldClass
		{
			public static FloatFieldClass Instance;
			public FloatFieldClass() { FInstanceTypeHandle = typeof(TFloatField).TypeHandle; FClassParent = TNumericField.NumericFieldClass.Instance; }
			static FloatFieldClass() { Instance = new TFloatField.FloatFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TFloatField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TFloatField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TCurrencyField : TFloatField
	{
		public TCurrencyField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftCurrency);
			FCurrency = true;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CurrencyFieldClass : TFloatField.FloatFieldClass
		{
			public static CurrencyFieldClass Instance;
			public CurrencyFieldClass() { FInstanceTypeHandle = typeof(TCurrencyField).TypeHandle; FClassParent = TFloatField.FloatFieldClass.Instance; }
			static CurrencyFieldClass() { Instance = new TCurrencyField.CurrencyFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TCurrencyField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TCurrencyField(AOwner); }
		}
	}

	/// <summary>
	/// Fixed-point field. The converted layout (NativeFormat false) is a Currency held as a 64-bit
	/// integer scaled by 10000; Size is the number of decimals.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBCDField : TNumericField
	{
		internal int FPrecision;
		internal bool FCurrency;
		internal Currency FMinValue;
		internal Currency FMaxValue;

		public TBCDField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftBCD);
			FSize = 4;
		}

		public int Precision { get { return FPrecision; } set { FPrecision = value; PropertyChanged(false); } }
		public bool currency { get { return FCurrency; } set { FCurrency = value; PropertyChanged(false); } }
		public Currency MinValue { get { return FMinValue; } set { FMinValue = value; } }
		public Currency MaxValue { get { return FMaxValue; } set { FMaxValue = value; } }

		protected internal override int GetDataSize()
		{
			return 34;
		}

		protected internal bool GetValue(ref Currency Value)
		{
			long raw;
			bool result = ReadBuffer(System.Math.Max(DataSize, 8), false, p => Marshal.ReadInt64(p), out raw);
			if (result)
				Value = DbConvert.Int64ToCurrency(raw);
			return result;
		}

		protected internal override Currency GetAsCurrency() { Currency v = default(Currency); GetValue(ref v); return v; }

		protected internal override void SetAsCurrency(Currency Value)
		{
			if ((FMinValue != 0 || FMaxValue != 0) && (Value < FMinValue || Value > FMaxValue))
				Db.DatabaseErrorFmt(DBConsts.SFieldRangeError, new object[] { (double)Value, DisplayName, (double)FMinValue, (double)FMaxValue }, null);
			long raw = DbConvert.CurrencyToInt64(Value);
			WriteBuffer(System.Math.Max(DataSize, 8), false, p => Marshal.WriteInt64(p, raw));
		}

		protected internal override double GetAsFloat() { return DbConvert.CurrencyToDouble(GetAsCurrency()); }
		protected internal override void SetAsFloat(double Value) { SetAsCurrency(DbConvert.DoubleToCurrency(Value)); }
		protected internal override int GetAsInteger() { return checked((int)System.Math.Round(GetAsFloat())); }
		protected internal override void SetAsInteger(int Value) { SetAsFloat(Value); }
		protected internal override TBcd GetAsBCD() { TBcd v = default(TBcd); FMTBcd.CurrToBCD(GetAsCurrency(), ref v); return v; }
		protected internal override void SetAsBCD([In] TBcd Value) { Currency v = default(Currency); FMTBcd.BCDToCurr(Value, ref v); SetAsCurrency(v); }

		protected internal override string GetAsString()
		{
			Currency v = default(Currency);
			return GetValue(ref v) ? SysUtils.FloatToStr(DbConvert.CurrencyToDouble(v)) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
				SetAsFloat(SysUtils.StrToFloat(s));
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			Currency v = default(Currency);
			if (GetValue(ref v))
				return v;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is string)
				SetAsString((string)Value);
			else if (Value is Currency)
				SetAsCurrency((Currency)Value);
			else
				SetAsFloat((double)Variants.VarAsType(Value, 5));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class BcdFieldClass : TNumericField.NumericFieldClass
		{
			public static BcdFieldClass bcdFieldClass;
			public BcdFieldClass() { FInstanceTypeHandle = typeof(TBCDField).TypeHandle; FClassParent = TNumericField.NumericFieldClass.Instance; }
			static BcdFieldClass() { bcdFieldClass = new TBCDField.BcdFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TBCDField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TBCDField(AOwner); }

			protected internal override void CheckTypeSize(int Value)
			{
				if (Value < 0 || Value > 32)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}
		}
	}

	/// <summary>
	/// Decimal field held as a 34-byte TBcd image.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFMTBCDField : TNumericField
	{
		internal int FPrecision;
		internal bool FCurrency;
		internal string FMinValue = "";
		internal string FMaxValue = "";

		public TFMTBCDField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftFMTBcd);
			FSize = 8;
		}

		public int Precision { get { return FPrecision; } set { FPrecision = value; PropertyChanged(false); } }
		public bool currency { get { return FCurrency; } set { FCurrency = value; PropertyChanged(false); } }

		public string MinValue { get { return FMinValue; } set { FMinValue = value ?? ""; } }
		public string MaxValue { get { return FMaxValue; } set { FMaxValue = value ?? ""; } }

		protected internal override int GetDataSize() { return 34; }

		protected internal bool GetValue(ref TBcd Value)
		{
			byte[] raw;
			bool result = ReadBuffer(34, true, p => { byte[] b = new byte[34]; Marshal.Copy(p, b, 0, 34); return b; }, out raw);
			if (result)
				Value = TBcd.FromBytes(raw);
			return result;
		}

		protected internal override TBcd GetAsBCD() { TBcd v = default(TBcd); GetValue(ref v); return v; }

		protected internal override void SetAsBCD([In] TBcd Value)
		{
			if ((FMinValue != "" && FMTBcd.BcdCompare(Value, FMTBcd.StrToBcd(FMinValue)) < 0) || (FMaxValue != "" && FMTBcd.BcdCompare(Value, FMTBcd.StrToBcd(FMaxValue)) > 0))
				Db.DatabaseErrorFmt(DBConsts.SFieldRangeError, new object[] { FMTBcd.BcdToStr(Value), DisplayName, FMinValue, FMaxValue }, null);
			byte[] raw = TBcd.ToBytes(Value);
			WriteBuffer(34, true, p => Marshal.Copy(raw, 0, p, System.Math.Min(raw.Length, 34)));
		}

		protected internal override double GetAsFloat() { return IsNull ? 0 : FMTBcd.BcdToDouble(GetAsBCD()); }
		protected internal override void SetAsFloat(double Value) { SetAsBCD(FMTBcd.DoubleToBcd(Value)); }
		protected internal override int GetAsInteger() { return checked((int)System.Math.Round(GetAsFloat())); }
		protected internal override void SetAsInteger(int Value) { SetAsBCD(FMTBcd.IntegerToBcd(Value)); }
		protected internal override long GetAsLargeInt() { return checked((long)System.Math.Round(GetAsFloat())); }
		protected internal override void SetAsLargeInt(long Value) { SetAsBCD(FMTBcd.StrToBcd(SysUtils.IntToStr(Value))); }
		protected internal override Currency GetAsCurrency() { Currency v = default(Currency); if (!IsNull) FMTBcd.BCDToCurr(GetAsBCD(), ref v); return v; }
		protected internal override void SetAsCurrency(Currency Value) { TBcd v = default(TBcd); FMTBcd.CurrToBCD(Value, ref v); SetAsBCD(v); }

		protected internal override string GetAsString()
		{
			TBcd v = default(TBcd);
			return GetValue(ref v) ? FMTBcd.BcdToStr(v) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
				SetAsBCD(FMTBcd.StrToBcd(s));
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			TBcd v = default(TBcd);
			if (GetValue(ref v))
				return FMTBcd.VarFMTBcdCreate(v);
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			SetAsBCD(FMTBcd.VarToBcd(Value));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class FMTBCDFieldClass : TNumericField.NumericFieldClass
		{
			public static FMTBCDFieldClass Instance;
			public FMTBCDFieldClass() { FInstanceTypeHandle = typeof(TFMTBCDField).TypeHandle; FClassParent = TNumericField.NumericFieldClass.Instance; }
			static FMTBCDFieldClass() { Instance = new TFMTBCDField.FMTBCDFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TFMTBCDField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TFMTBCDField(AOwner); }

			protected internal override void CheckTypeSize(int Value)
			{
				if (Value < 0 || Value > 64)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}
		}
	}

	// ======================================================================
	// Boolean, dates

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBooleanField : TField
	{
		public TBooleanField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftBoolean);
		}

		protected internal override int GetDataSize() { return 2; }

		protected internal bool GetValue(ref bool Value)
		{
			short v;
			bool result = ReadBuffer(2, true, p => Marshal.ReadInt16(p), out v);
			if (result)
				Value = v != 0;
			return result;
		}

		protected internal override bool GetAsBoolean() { bool v = false; GetValue(ref v); return v; }
		protected internal override void SetAsBoolean(bool Value) { WriteBuffer(2, true, p => Marshal.WriteInt16(p, (short)(Value ? 1 : 0))); }
		protected internal override int GetAsInteger() { return GetAsBoolean() ? 1 : 0; }
		protected internal override void SetAsInteger(int Value) { SetAsBoolean(Value != 0); }

		protected internal override string GetAsString()
		{
			bool v = false;
			return GetValue(ref v) ? SysUtils.BoolToStr(v, true) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
			{
				bool v;
				if (!SysUtils.TryStrToBool(s, out v))
					Db.DatabaseErrorFmt(DBConsts.SInvalidBoolValue, new object[] { Value, DisplayName }, null);
				SetAsBoolean(v);
			}
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			bool v = false;
			if (GetValue(ref v))
				return v;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is string)
				SetAsString((string)Value);
			else
				SetAsBoolean((bool)Variants.VarAsType(Value, 11));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class BooleanFieldClass : TField.FieldClass
		{
			public static BooleanFieldClass Instance;
			public BooleanFieldClass() { FInstanceTypeHandle = typeof(TBooleanField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static BooleanFieldClass() { Instance = new TBooleanField.BooleanFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TBooleanField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TBooleanField(AOwner); }
		}
	}

	/// <summary>
	/// Date and time fields read and write a TDateTime double (NativeFormat false); the dataset's
	/// DataConvert turns it into the native form.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDateTimeField : TField
	{
		internal string FDisplayFormat = "";

		public TDateTimeField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftDateTime);
		}

		public string DisplayFormat { get { return FDisplayFormat; } set { FDisplayFormat = value ?? ""; PropertyChanged(false); } }

		protected internal override int GetDataSize() { return 8; }

		protected internal bool GetValue(ref TDateTime Value)
		{
			double v;
			bool result = ReadBuffer(System.Math.Max(DataSize, 8), false, p => DbConvert.ReadDouble(p), out v);
			if (result)
				Value = (TDateTime)v;
			return result;
		}

		protected internal override TDateTime GetAsDateTime() { TDateTime v = (TDateTime)0.0; GetValue(ref v); return v; }

		protected internal override void SetAsDateTime(TDateTime Value)
		{
			double d = (double)Value;
			WriteBuffer(System.Math.Max(DataSize, 8), false, p => DbConvert.WriteDouble(p, d));
		}

		protected internal override double GetAsFloat() { return (double)GetAsDateTime(); }
		protected internal override void SetAsFloat(double Value) { SetAsDateTime((TDateTime)Value); }
		protected internal override TSQLTimeStamp GetAsSqlTimeStamp() { return SqlTimSt.DateTimeToSQLTimeStamp(GetAsDateTime()); }
		protected internal override void SetAsSQLTimeStamp([In] TSQLTimeStamp Value) { SetAsDateTime(SqlTimSt.SQLTimeStampToDateTime(Value)); }

		protected internal virtual string FormatValue(TDateTime Value)
		{
			if (FDisplayFormat != "")
				return SysUtils.FormatDateTime(FDisplayFormat, Value);
			return SysUtils.DateTimeToStr(Value);
		}

		protected internal virtual TDateTime ParseValue(string Value)
		{
			return SysUtils.StrToDateTime(Value);
		}

		protected internal override string GetAsString()
		{
			TDateTime v = (TDateTime)0.0;
			return GetValue(ref v) ? FormatValue(v) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
				SetAsDateTime(ParseValue(s));
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			TDateTime v = (TDateTime)0.0;
			if (GetValue(ref v))
				return v;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is string)
				SetAsString((string)Value);
			else
				SetAsDateTime(Variants.VarToDateTime(Value));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DateTimeFieldClass : TField.FieldClass
		{
			public static DateTimeFieldClass Instance;
			public DateTimeFieldClass() { FInstanceTypeHandle = typeof(TDateTimeField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static DateTimeFieldClass() { Instance = new TDateTimeField.DateTimeFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TDateTimeField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TDateTimeField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDateField : TDateTimeField
	{
		public TDateField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftDate);
		}

		protected internal override int GetDataSize() { return 4; }

		protected internal override string FormatValue(TDateTime Value)
		{
			if (FDisplayFormat != "")
				return SysUtils.FormatDateTime(FDisplayFormat, Value);
			return SysUtils.DateToStr(Value);
		}

		protected internal override TDateTime ParseValue(string Value)
		{
			return SysUtils.StrToDate(Value);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DateFieldClass : TDateTimeField.DateTimeFieldClass
		{
			public static DateFieldClass Instance;
			public DateFieldClass() { FInstanceTypeHandle = typeof(TDateField).TypeHandle; FClassParent = TDateTimeField.DateTimeFieldClass.Instance; }
			static DateFieldClass() { Instance = new TDateField.DateFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TDateField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TDateField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TTimeField : TDateTimeField
	{
		public TTimeField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftTime);
		}

		protected internal override int GetDataSize() { return 4; }

		protected internal override string FormatValue(TDateTime Value)
		{
			if (FDisplayFormat != "")
				return SysUtils.FormatDateTime(FDisplayFormat, Value);
			return SysUtils.TimeToStr(Value);
		}

		protected internal override TDateTime ParseValue(string Value)
		{
			return SysUtils.StrToTime(Value);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TimeFieldClass : TDateTimeField.DateTimeFieldClass
		{
			public static TimeFieldClass Instance;
			public TimeFieldClass() { FInstanceTypeHandle = typeof(TTimeField).TypeHandle; FClassParent = TDateTimeField.DateTimeFieldClass.Instance; }
			static TimeFieldClass() { Instance = new TTimeField.TimeFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TTimeField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TTimeField(AOwner); }
		}
	}

	/// <summary>
	/// Timestamp field held as a TSQLTimeStamp record.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TSQLTimeStampField : TField
	{
		internal string FDisplayFormat = "";

		public TSQLTimeStampField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftTimeStamp);
		}

		public string DisplayFormat { get { return FDisplayFormat; } set { FDisplayFormat = value ?? ""; PropertyChanged(false); } }

		protected internal override int GetDataSize() { return Marshal.SizeOf(typeof(TSQLTimeStamp)); }

		protected internal bool GetValue(ref TSQLTimeStamp Value)
		{
			TSQLTimeStamp v;
			bool result = ReadBuffer(DataSize, true, p => (TSQLTimeStamp)Marshal.PtrToStructure(p, typeof(TSQLTimeStamp)), out v);
			if (result)
				Value = v;
			return result;
		}

		protected internal override TSQLTimeStamp GetAsSqlTimeStamp() { TSQLTimeStamp v = TSQLTimeStamp.Empty(); GetValue(ref v); return v; }
		protected internal override void SetAsSQLTimeStamp([In] TSQLTimeStamp Value) { WriteBuffer(DataSize, true, p => Marshal.StructureToPtr(Value, p, false)); }
		protected internal override TDateTime GetAsDateTime() { return SqlTimSt.SQLTimeStampToDateTime(GetAsSqlTimeStamp()); }
		protected internal override void SetAsDateTime(TDateTime Value) { SetAsSQLTimeStamp(SqlTimSt.DateTimeToSQLTimeStamp(Value)); }

		protected internal override string GetAsString()
		{
			TSQLTimeStamp v = TSQLTimeStamp.Empty();
			if (!GetValue(ref v))
				return "";
			TDateTime d = SqlTimSt.SQLTimeStampToDateTime(v);
			return FDisplayFormat != "" ? SysUtils.FormatDateTime(FDisplayFormat, d) : SysUtils.DateTimeToStr(d);
		}

		protected internal override void SetAsString([In] string Value)
		{
			string s = SysUtils.Trim(Value ?? "");
			if (s == "")
				Clear();
			else
				SetAsDateTime(SysUtils.StrToDateTime(s));
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			TSQLTimeStamp v = TSQLTimeStamp.Empty();
			if (GetValue(ref v))
				return SqlTimSt.VarSQLTimeStampCreate(v);
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is string)
				SetAsString((string)Value);
			else
				SetAsSQLTimeStamp(SqlTimSt.VarToSQLTimeStamp(Value));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class SQLTimeStampFieldClass : TField.FieldClass
		{
			public static SQLTimeStampFieldClass Instance;
			public SQLTimeStampFieldClass() { FInstanceTypeHandle = typeof(TSQLTimeStampField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static SQLTimeStampFieldClass() { Instance = new TSQLTimeStampField.SQLTimeStampFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TSQLTimeStampField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TSQLTimeStampField(AOwner); }
		}
	}

	// ======================================================================
	// Binary

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBytesField : TField
	{
		public TBytesField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftBytes);
			FSize = 16;
		}

		protected internal override int GetDataSize() { return FSize; }

		protected internal virtual byte[] ReadNative(IntPtr Buffer)
		{
			byte[] b = new byte[FSize];
			Marshal.Copy(Buffer, b, 0, FSize);
			return b;
		}

		protected internal virtual void WriteNative(IntPtr Buffer, byte[] Value)
		{
			Marshal.Copy(Value, 0, Buffer, System.Math.Min(Value.Length, FSize));
		}

		protected internal override byte[] GetAsBytes()
		{
			byte[] v;
			return ReadBuffer(DataSize, true, ReadNative, out v) ? v : new byte[0];
		}

		protected internal override void SetAsBytes(byte[] Value)
		{
			if (Value == null)
				Clear();
			else
				WriteBuffer(DataSize, true, p => WriteNative(p, Value));
		}

		protected internal override string GetAsString()
		{
			byte[] v;
			return ReadBuffer(DataSize, true, ReadNative, out v) ? Encoding.Default.GetString(v) : "";
		}

		protected internal override void SetAsString([In] string Value)
		{
			SetAsBytes(Encoding.Default.GetBytes(Value ?? ""));
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			byte[] v;
			if (ReadBuffer(DataSize, true, ReadNative, out v))
				return v;
			return Variants.Null();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is byte[])
				SetAsBytes((byte[])Value);
			else
				SetAsString(Variants.VarToStr(Value));
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class BytesFieldClass : TField.FieldClass
		{
			public static BytesFieldClass Instance;
			public BytesFieldClass() { FInstanceTypeHandle = typeof(TBytesField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static BytesFieldClass() { Instance = new TBytesField.BytesFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TBytesField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TBytesField(AOwner); }

			protected internal override void CheckTypeSize(int Value)
			{
				if (Value < 1)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}
		}
	}

	/// <summary>
	/// Variable-length bytes: a 16-bit length followed by up to Size bytes.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TVarBytesField : TBytesField
	{
		public TVarBytesField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftVarBytes);
		}

		protected internal override int GetDataSize() { return FSize + 2; }

		protected internal override byte[] ReadNative(IntPtr Buffer)
		{
			int n = System.Math.Min((ushort)Marshal.ReadInt16(Buffer), FSize);
			byte[] b = new byte[n];
			Marshal.Copy(Buffer + 2, b, 0, n);
			return b;
		}

		protected internal override void WriteNative(IntPtr Buffer, byte[] Value)
		{
			int n = System.Math.Min(Value.Length, FSize);
			Marshal.WriteInt16(Buffer, (short)n);
			Marshal.Copy(Value, 0, Buffer + 2, n);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class VarBytesFieldClass : TBytesField.BytesFieldClass
		{
			public static VarBytesFieldClass Instance;
			public VarBytesFieldClass() { FInstanceTypeHandle = typeof(TVarBytesField).TypeHandle; FClassParent = TBytesField.BytesFieldClass.Instance; }
			static VarBytesFieldClass() { Instance = new TVarBytesField.VarBytesFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TVarBytesField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TVarBytesField(AOwner); }
		}
	}

	/// <summary>
	/// Large value read and written through the dataset's blob stream.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBlobField : TField
	{
		internal bool FModified;
		internal TBlobType FBlobType = TBlobType.ftBlob;

		public TBlobField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftBlob);
		}

		public bool Modified { get { return FModified; } set { FModified = value; } }

		public TBlobType BlobType
		{
			get { return FBlobType; }
			set { FBlobType = value; SetFieldType((TFieldType)(byte)value); }
		}

		public override void SetFieldType(TFieldType Value)
		{
			SetDataType(Value);
			FBlobType = (TBlobType)(byte)Value;
		}

		public override bool IsBlob()
		{
			return true;
		}

		protected internal override int GetDataSize() { return 0; }

		/// <summary>
		/// Whole content of the blob, or an empty array for null.
		/// </summary>
		protected internal byte[] ReadAll()
		{
			TStream stream = FDataSet.CreateBlobStream(this, TBlobStreamMode.bmRead);
			try
			{
				int size = (int)stream.Size;
				byte[] bytes = new byte[size];
				if (size > 0)
				{
					stream.Position = 0;
					stream.ReadBuffer(bytes, size);
				}
				return bytes;
			}
			finally
			{
				stream.Free();
			}
		}

		protected internal void WriteAll(byte[] Value)
		{
			TStream stream = FDataSet.CreateBlobStream(this, TBlobStreamMode.bmWrite);
			try
			{
				if (Value.Length > 0)
					stream.WriteBuffer(Value, Value.Length);
			}
			finally
			{
				stream.Free();
			}
		}

		protected internal override byte[] GetAsBytes() { return ReadAll(); }
		protected internal override void SetAsBytes(byte[] Value) { WriteAll(Value ?? new byte[0]); }
		protected internal override string GetAsString() { return IsNull ? "" : Encoding.Default.GetString(ReadAll()); }
		protected internal override void SetAsString([In] string Value) { WriteAll(Encoding.Default.GetBytes(Value ?? "")); }

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			if (IsNull)
				return Variants.Null();
			return GetAsString();
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			if (Value is byte[])
				SetAsBytes((byte[])Value);
			else
				SetAsString(Variants.VarToStr(Value));
		}

		public void LoadFromStream(TStream Stream)
		{
			int size = (int)(Stream.Size - Stream.Position);
			byte[] bytes = new byte[System.Math.Max(size, 0)];
			if (size > 0)
				Stream.ReadBuffer(bytes, size);
			WriteAll(bytes);
		}

		public void SaveToStream(TStream Stream)
		{
			byte[] bytes = ReadAll();
			if (bytes.Length > 0)
				Stream.WriteBuffer(bytes, bytes.Length);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class BlobFieldClassInfo : TField.FieldClass
		{
			public static BlobFieldClassInfo Instance;
			public BlobFieldClassInfo() { FInstanceTypeHandle = typeof(TBlobField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static BlobFieldClassInfo() { Instance = new TBlobField.BlobFieldClassInfo(); RuntimeHelpers.RunClassConstructor(typeof(TBlobField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TBlobField(AOwner); }

			protected internal override void CheckTypeSize(int Value)
			{
				if (Value < 0)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}

			public override bool IsBlob()
			{
				return true;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TMemoField : TBlobField
	{
		public TMemoField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftMemo);
			FBlobType = TBlobType.ftMemo;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MemoFieldClass : TBlobField.BlobFieldClassInfo
		{
			public static MemoFieldClass Instance;
			public MemoFieldClass() { FInstanceTypeHandle = typeof(TMemoField).TypeHandle; FClassParent = TBlobField.BlobFieldClassInfo.Instance; }
			static MemoFieldClass() { Instance = new TMemoField.MemoFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TMemoField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TMemoField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TGraphicField : TBlobField
	{
		public TGraphicField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftGraphic);
			FBlobType = TBlobType.ftGraphic;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class GraphicFieldClass : TBlobField.BlobFieldClassInfo
		{
			public static GraphicFieldClass Instance;
			public GraphicFieldClass() { FInstanceTypeHandle = typeof(TGraphicField).TypeHandle; FClassParent = TBlobField.BlobFieldClassInfo.Instance; }
			static GraphicFieldClass() { Instance = new TGraphicField.GraphicFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TGraphicField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TGraphicField(AOwner); }
		}
	}

	// ======================================================================
	// Object fields

	/// <summary>
	/// Field made of child fields (ADT, array, nested dataset, reference).
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TObjectField : TField
	{
		internal TFields FFields;
		internal string FObjectType = "";

		public TObjectField(Component AOwner) : base(AOwner)
		{
			FFields = new TFields(null);
		}

		public TFields Fields { get { return FFields; } }
		public string ObjectType { get { return FObjectType; } set { FObjectType = value ?? ""; } }
		public int FieldCount { get { return FFields.Count; } }

		protected internal override void SetDataSet(TDataSet ADataSet)
		{
			base.SetDataSet(ADataSet);
			for (int i = 0; i < FFields.Count; i++)
				FFields[i].FDataSet = ADataSet;
		}

		protected internal override string GetAsString()
		{
			StringBuilder sb = new StringBuilder("(");
			for (int i = 0; i < FFields.Count; i++)
			{
				if (i > 0)
					sb.Append(", ");
				sb.Append(FFields[i].DisplayText);
			}
			return sb.Append(")").ToString();
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			object[] values = new object[FFields.Count];
			for (int i = 0; i < values.Length; i++)
				values[i] = FFields[i].Value;
			return values;
		}

		protected internal override void SetVarValue([In] [Variant] object Value)
		{
			object[] values = Value as object[];
			if (values == null)
				throw AccessError("Variant");
			for (int i = 0; i < values.Length && i < FFields.Count; i++)
				FFields[i].Value = values[i];
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ObjectFieldClass : TField.FieldClass
		{
			public static ObjectFieldClass Instance;
			public ObjectFieldClass() { FInstanceTypeHandle = typeof(TObjectField).TypeHandle; FClassParent = TField.FieldClass.Instance; }
			static ObjectFieldClass() { Instance = new TObjectField.ObjectFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TObjectField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TObjectField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TADTField : TObjectField
	{
		public TADTField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftADT);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ADTFieldClass : TObjectField.ObjectFieldClass
		{
			public static ADTFieldClass Instance;
			public ADTFieldClass() { FInstanceTypeHandle = typeof(TADTField).TypeHandle; FClassParent = TObjectField.ObjectFieldClass.Instance; }
			static ADTFieldClass() { Instance = new TADTField.ADTFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TADTField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TADTField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TArrayField : TObjectField
	{
		public TArrayField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftArray);
			FSize = 10;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ArrayFieldClass : TObjectField.ObjectFieldClass
		{
			public static ArrayFieldClass Instance;
			public ArrayFieldClass() { FInstanceTypeHandle = typeof(TArrayField).TypeHandle; FClassParent = TObjectField.ObjectFieldClass.Instance; }
			static ArrayFieldClass() { Instance = new TArrayField.ArrayFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TArrayField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TArrayField(AOwner); }

			protected internal override void CheckTypeSize(int Value)
			{
				if (Value < 0)
					Db.DatabaseError(DBConsts.SInvalidFieldSize, null);
			}
		}
	}

	/// <summary>
	/// Field whose value is a nested dataset.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDataSetField : TObjectField
	{
		internal TDataSet FNestedDataSet;
		internal bool FIncludeObjectField;

		public TDataSetField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftDataSet);
		}

		public TDataSet NestedDataSet { get { return FNestedDataSet; } }
		public bool IncludeObjectField { get { return FIncludeObjectField; } set { FIncludeObjectField = value; } }

		protected internal void AssignNestedDataSet(TDataSet Value)
		{
			if (FNestedDataSet != null && FNestedDataSet != Value)
				FNestedDataSet.FDataSetField = null;
			FNestedDataSet = Value;
		}

		/// <summary>
		/// Releases what the field holds for the current record; nothing in the base class.
		/// </summary>
		protected internal virtual void FreeBuffers()
		{
		}

		protected internal override string GetAsString()
		{
			return GetClassDesc();
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DataSetFieldClass : TObjectField.ObjectFieldClass
		{
			public static DataSetFieldClass Prototype;
			public DataSetFieldClass() { FInstanceTypeHandle = typeof(TDataSetField).TypeHandle; FClassParent = TObjectField.ObjectFieldClass.Instance; }
			static DataSetFieldClass() { Prototype = new TDataSetField.DataSetFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TDataSetField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TDataSetField(AOwner); }
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TReferenceField : TDataSetField
	{
		internal string FReferenceTableName = "";

		public TReferenceField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftReference);
		}

		public string ReferenceTableName { get { return FReferenceTableName; } set { FReferenceTableName = value ?? ""; } }

		protected internal override int GetDataSize()
		{
			return IntPtr.Size;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ReferenceFieldClass : TDataSetField.DataSetFieldClass
		{
			public static new ReferenceFieldClass Prototype;
			public ReferenceFieldClass() { FInstanceTypeHandle = typeof(TReferenceField).TypeHandle; FClassParent = TDataSetField.DataSetFieldClass.Prototype; }
			static ReferenceFieldClass() { Prototype = new TReferenceField.ReferenceFieldClass(); RuntimeHelpers.RunClassConstructor(typeof(TReferenceField).TypeHandle); }
			public override object CreateInstance(Component AOwner) { return new TReferenceField(AOwner); }
		}
	}
}
