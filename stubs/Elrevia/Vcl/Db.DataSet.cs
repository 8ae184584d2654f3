// Stand-in for the runtime library's Db unit (TDataSet), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// Base of every dataset. It keeps a window of record buffers (FBuffers[0..FRecordCount-1],
	/// plus one spare slot at FBuffers[FRecordCount]) filled through the subclass's virtual
	/// methods (AllocRecordBuffer, GetRecord, InternalFirst, InternalSetToRecord ...), and a
	/// state (browse, edit, insert ...) that decides which buffer field reads and writes address.
	/// FActiveRecord is the buffer of the current record; FCurrentRecord is the buffer the
	/// subclass cursor is positioned on (-1 when unknown).
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDataSet : Component, IComponentHost, IPersistentObject
	{
		protected internal bool Disposed_;
		internal TFields FFields;
		internal TFields FAggFields;
		internal TFieldDefs FFieldDefs;
		internal TFieldDefList FFieldDefList;
		internal readonly List<TDataSource> FDataSources = new List<TDataSource>();
		internal TDataSetDesigner FDesigner;
		internal TDataSetState FState;
		internal IntPtr[] FBuffers = new IntPtr[0];
		internal int FBufferCount;
		internal int FRecordCount;
		internal int FActiveRecord;
		internal int FCurrentRecord = -1;
		internal bool FBOF = true;
		internal bool FEOF = true;
		internal IntPtr FCalcBuffer;
		internal IntPtr FTempBuffer;
		internal int FBookmarkSize;
		internal int FCalcFieldsSize;
		internal int FDisableCount;
		internal TDataEvent FEnableEvent;
		internal bool FEnableEventSet;
		internal bool FModified;
		internal bool FFound;
		internal bool FDefaultFields;
		internal bool FAutoCalcFields = true;
		internal bool FFiltered;
		internal string FFilterText = "";
		internal TFilterOptions FFilterOptions;
		internal bool FInternalOpenComplete;
		internal bool FInternalCalcFields;
		internal int FBlockReadSize;
		internal bool FSparseArrays;
		internal bool FObjectView;
		internal bool FStreamedActive;
		internal bool FIsUniDirectional;
		internal TDataSetField FDataSetField;
		internal TList FNestedDataSets;
		internal DataSetFactory FNestedDataSetClass;
		internal TCheckConstraints FConstraints;
		internal readonly Stack<TDataSetState> FTempStates = new Stack<TDataSetState>();

		internal TDataSetNotifyEvent FBeforeOpen, FAfterOpen, FBeforeClose, FAfterClose;
		internal TDataSetNotifyEvent FBeforeInsert, FAfterInsert, FBeforeEdit, FAfterEdit;
		internal TDataSetNotifyEvent FBeforePost, FAfterPost, FBeforeCancel, FAfterCancel;
		internal TDataSetNotifyEvent FBeforeDelete, FAfterDelete, FBeforeRefresh, FAfterRefresh;
		internal TDataSetNotifyEvent FBeforeScroll, FAfterScroll, FOnNewRecord, FOnCalcFields;
		internal TDataSetErrorEvent FOnEditError, FOnPostError, FOnDeleteError;
		internal TFilterRecordEvent FOnFilterRecord;

		public TDataSet(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FFields = new TFields(this);
			FAggFields = new TFields(this);
			FFieldDefs = new TFieldDefs(this);
			FFieldDefList = new TFieldDefList(this);
			FNestedDataSets = new TList();
			FConstraints = new TCheckConstraints(this);
		}

		static TDataSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
		}

		/// <summary>
		/// Closes the dataset, detaches its data sources and frees its fields. Runs once.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				TComponentHelper.Destroying(this);
				try
				{
					SetActive(false);
				}
				finally
				{
					if (FDesigner != null)
						FDesigner.Dispose();
					while (FDataSources.Count > 0)
						FDataSources[FDataSources.Count - 1].DataSet = null;
					SetDataSetField(null);
					FFields.Clear();
					FFieldDefs.Free();
					base.Dispose();
				}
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
		void IComponentHost.SetName(string NewName) { this.SetName(NewName); }
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { this.GetChildren(Proc, Root); }
		protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
		Component IComponentHost.GetChildOwner() { return this.GetChildOwner(); }
		protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
		Component IComponentHost.GetChildParent() { return this.GetChildParent(); }
		void IComponentHost.Loaded() { this.Loaded(); }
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
		void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }
		void IPersistentObject.AssignTo(MarshalByRefObject Dest) { this.AssignTo(Dest); }
		protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
		MarshalByRefObject IPersistentObject.GetOwner() { return this.GetOwner(); }
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		public string Name { get { return TComponentHelper.get_Name(this); } set { SetName(value); } }
		public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
		public void Destroying() { TComponentHelper.Destroying(this); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
		public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
		public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() { return TObjectHelper.ClassType(this); }

		public static string ClassName(DataSetFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		// ==================================================================
		// Component hooks

		protected internal virtual void SetName([TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		/// <summary>
		/// Opens the dataset if Active was streamed in as true.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			try
			{
				if (FStreamedActive)
					SetActive(true);
			}
			catch (Exception)
			{
				// At design time the library's Loaded passes the failed open to
				// InternalHandleException. This stub swallows the exception without calling
				// anything, and it rethrows it outside design time as the library does.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
					throw;
			}
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				foreach (TField field in FFields.FList)
					if (field.FLookupDataSet == AComponent)
						field.FLookupDataSet = null;
			}
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		/// <summary>
		/// Field definitions changed: they are reread on the next use.
		/// </summary>
		protected internal virtual void DefChanged(object Sender)
		{
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		// ==================================================================
		// State

		public TDataSetState State { get { return FState; } }

		protected internal void SetState(TDataSetState Value)
		{
			if (FState != Value)
			{
				FState = Value;
				FModified = false;
				DataEvent(TDataEvent.deUpdateState, 0);
			}
		}

		/// <summary>
		/// Switches to a temporary state (calculating, filtering, old/new value views) without
		/// notifying anyone; RestoreState switches back.
		/// </summary>
		protected internal TDataSetState SetTempState([In] TDataSetState Value)
		{
			TDataSetState result = FState;
			FTempStates.Push(result);
			FState = Value;
			return result;
		}

		protected internal void RestoreState([In] TDataSetState Value)
		{
			if (FTempStates.Count > 0)
				FTempStates.Pop();
			FState = Value;
		}

		public bool Active
		{
			get { return FState != TDataSetState.dsInactive && FState != TDataSetState.dsOpening; }
			set { SetActive(value); }
		}

		protected internal virtual void SetActive(bool Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
			{
				FStreamedActive = Value;
				return;
			}
			if (Active != Value)
			{
				if (Value)
				{
					FInternalOpenComplete = false;
					DoBeforeOpen();
					try
					{
						OpenCursor(false);
					}
					finally
					{
						if (FState != TDataSetState.dsOpening)
							OpenCursorComplete();
					}
				}
				else
				{
					bool destroying = (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) != 0;
					if (!destroying)
						DoBeforeClose();
					SetState(TDataSetState.dsInactive);
					CloseCursor();
					if (!destroying)
						DoAfterClose();
				}
			}
		}

		public void Open()
		{
			SetActive(true);
		}

		public void Close()
		{
			SetActive(false);
		}

		public bool Eof { get { return FEOF; } }
		public bool Bof { get { return FBOF; } }
		public bool Found { get { return FFound; } }

		protected internal void SetFound(bool Value)
		{
			FFound = Value;
		}

		public bool Modified { get { return FModified; } }

		protected internal void SetModified(bool Value)
		{
			FModified = Value;
		}

		public bool IsEmpty()
		{
			return FRecordCount == 0 && FState != TDataSetState.dsInsert;
		}

		public bool CanModify { get { return GetCanModify(); } }

		protected internal virtual bool GetCanModify()
		{
			return true;
		}

		public bool IsUniDirectional { get { return FIsUniDirectional; } }

		protected internal void SetUniDirectional(bool Value)
		{
			FIsUniDirectional = Value;
		}

		public bool DefaultFields { get { return FDefaultFields; } }

		public bool AutoCalcFields { get { return FAutoCalcFields; } set { FAutoCalcFields = value; } }

		public bool ObjectView { get { return FObjectView; } set { CheckInactive(); FObjectView = value; } }

		public bool SparseArrays { get { return FSparseArrays; } set { CheckInactive(); FSparseArrays = value; } }

		public TCheckConstraints Constraints { get { return FConstraints; } }

		public TDataSetField DataSetField
		{
			get { return FDataSetField; }
			set { SetDataSetField(value); }
		}

		protected internal virtual void SetDataSetField(TDataSetField Value)
		{
			if (Value != FDataSetField)
			{
				if (Value != null && Value.DataSet == this)
					Db.DatabaseError(DBConsts.SCircularDataSetReference, this);
				if (Active)
					Close();
				if (FDataSetField != null)
					FDataSetField.AssignNestedDataSet(null);
				FDataSetField = Value;
				if (Value != null)
				{
					Value.AssignNestedDataSet(this);
					if (Value.DataSet != null)
						Value.DataSet.FNestedDataSets.Add(this);
				}
			}
		}

		public TList NestedDataSets { get { return FNestedDataSets; } }

		/// <summary>
		/// Class of the datasets that show this dataset's nested dataset fields.
		/// </summary>
		public DataSetFactory NestedDataSetClass { get { return FNestedDataSetClass; } set { FNestedDataSetClass = value; } }

		/// <summary>
		/// Opens the dataset whose nested field this one shows, unless its cursor is already open.
		/// </summary>
		protected internal void OpenParentDataSet(TDataSet ParentDataSet)
		{
			if (!ParentDataSet.IsCursorOpen())
				ParentDataSet.Open();
		}

		public TDataSource DataSource { get { return GetDataSource(); } }

		/// <summary>
		/// True when DataSource, or the master chain behind it, leads back to this dataset.
		/// </summary>
		public bool IsLinkedTo(TDataSource DataSource)
		{
			HashSet<TDataSet> seen = new HashSet<TDataSet>();
			while (DataSource != null)
			{
				TDataSet dataSet = DataSource.DataSet;
				if (dataSet == null)
					break;
				if (dataSet == this)
					return true;
				if (!seen.Add(dataSet))
					break;
				DataSource = dataSet.DataSource;
			}
			return false;
		}

		/// <summary>
		/// Free slot for the subclass (the ADO dataset keeps its field-list checksum here).
		/// </summary>
		public object Reserved { get; set; }

		protected internal virtual TDataSource GetDataSource()
		{
			return null;
		}

		public TDataSetDesigner Designer { get { return FDesigner; } }

		protected internal virtual void CheckActive()
		{
			if (FState == TDataSetState.dsInactive)
				Db.DatabaseError(DBConsts.SDataSetClosed, this);
		}

		public void CheckBrowseMode()
		{
			CheckActive();
			DataEvent(TDataEvent.deCheckBrowseMode, 0);
			switch (FState)
			{
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
					UpdateRecord();
					if (FModified)
						Post();
					else
						Cancel();
					break;
				case TDataSetState.dsSetKey:
					Post();
					break;
			}
		}

		protected internal void CheckCanModify()
		{
			if (!CanModify)
				Db.DatabaseError(DBConsts.SDataSetReadOnly, this);
		}

		protected internal void CheckBiDirectional()
		{
			if (FIsUniDirectional)
				Db.DatabaseError(DBConsts.SNotBrowsing, this);
		}

		// ==================================================================
		// Fields and field definitions

		public TFields Fields { get { return FFields; } }
		public TFields AggFields { get { return FAggFields; } }
		public int FieldCount { get { return FFields.Count; } }

		public TFieldDefs FieldDefs
		{
			get { return FFieldDefs; }
			set { FFieldDefs.Assign(value); }
		}

		public TFieldDefList FieldDefList { get { return FFieldDefList; } }

		public bool stored_FieldDefs()
		{
			return FFieldDefs.Count > 0;
		}

		public TField FindField([In] string FieldName)
		{
			return FFields.FindField(FieldName);
		}

		public TField FieldByName([In] string FieldName)
		{
			return FFields.FieldByName(FieldName);
		}

		public TField FieldByNumber(int FieldNo)
		{
			return FFields.FieldByNumber(FieldNo);
		}

		/// <summary>
		/// Adds to List the fields named in FieldNames (separated by ';').
		/// </summary>
		public void GetFieldList(TList List, [In] string FieldNames)
		{
			string names = FieldNames ?? "";
			int pos = 1;
			while (pos <= names.Length)
			{
				string name = Db.ExtractFieldName(names, ref pos);
				if (name != "")
					List.Add(FieldByName(name));
			}
		}

		public void GetFieldNames(TStrings List)
		{
			List.BeginUpdate();
			try
			{
				List.Clear();
				if (FFields.Count > 0)
					foreach (TField field in FFields.FList)
						List.Add(field.FieldName);
				else
				{
					FFieldDefs.Update();
					for (int i = 0; i < FFieldDefs.Count; i++)
						List.Add(FFieldDefs[i].Name);
				}
			}
			finally
			{
				List.EndUpdate();
			}
		}

		/// <summary>
		/// Value of one field, or an array of values for names separated by ';'.
		/// </summary>
		[return: Variant]
		public object get_FieldValues([In] string FieldName)
		{
			if ((FieldName ?? "").IndexOf(';') < 0)
				return FieldByName(FieldName).Value;
			List<object> values = new List<object>();
			int pos = 1;
			while (pos <= FieldName.Length)
			{
				string name = Db.ExtractFieldName(FieldName, ref pos);
				if (name != "")
					values.Add(FieldByName(name).Value);
			}
			return values.ToArray();
		}

		public void set_FieldValues([In] string FieldName, [Variant] object Value)
		{
			if ((FieldName ?? "").IndexOf(';') < 0)
			{
				FieldByName(FieldName).Value = Value;
				return;
			}
			object[] values = Value as object[];
			int pos = 1;
			int i = 0;
			while (pos <= FieldName.Length)
			{
				string name = Db.ExtractFieldName(FieldName, ref pos);
				if (name != "")
				{
					FieldByName(name).Value = values != null && i < values.Length ? values[i] : Value;
					i++;
				}
			}
		}

		protected internal virtual TField.FieldClass GetFieldClass(TFieldType FieldType)
		{
			return Db.DefaultFieldClasses[(int)FieldType];
		}

		/// <summary>
		/// Brings FieldDefs up to date, opening the cursor for information only if needed.
		/// </summary>
		public void InitFieldDefs()
		{
			if (IsCursorOpen())
				InternalInitFieldDefs();
			else
			{
				try
				{
					OpenCursor(true);
				}
				finally
				{
					CloseCursor();
				}
			}
		}

		protected internal void InitFieldDefsFromFields()
		{
			if (FFieldDefs.Count == 0)
			{
				FFieldDefs.BeginUpdate();
				try
				{
					foreach (TField field in FFields.FList)
						if (field.FieldKind == TFieldKind.fkData)
							FFieldDefs.Add(field.FieldName, field.DataType, field.Size, field.Required);
				}
				finally
				{
					FFieldDefs.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Creates one field per visible top-level field definition.
		/// </summary>
		protected internal void CreateFields()
		{
			FFieldDefList.Update();
			for (int i = 0; i < FFieldDefs.Count; i++)
			{
				TFieldDef def = FFieldDefs[i];
				if (def.DataType != TFieldType.ftUnknown && (FFieldDefs.HiddenFields || (def.Attributes & TFieldAttributes.faHiddenCol) == 0))
					def.CreateField(this);
			}
		}

		protected internal void DestroyFields()
		{
			FFields.Clear();
		}

		/// <summary>
		/// Binds (or unbinds) the fields to the field definitions: data fields get their FieldNo,
		/// calculated and lookup fields get an offset in the calculated-field area, each taking
		/// DataSize bytes plus a one-byte null flag.
		/// </summary>
		protected internal void BindFields(bool Binding)
		{
			FCalcFieldsSize = 0;
			FInternalCalcFields = false;
			if (Binding)
				FFieldDefList.Update();
			BindFieldList(FFields, Binding);
		}

		private void BindFieldList(TFields List, bool Binding)
		{
			foreach (TField field in List.FList)
			{
				if (Binding)
				{
					if (field.FieldKind == TFieldKind.fkCalculated || field.FieldKind == TFieldKind.fkLookup)
					{
						field.FFieldNo = -1;
						field.FOffset = FCalcFieldsSize;
						FCalcFieldsSize += field.DataSize + 1;
					}
					else
					{
						TFieldDef def = FFieldDefList.Find(field.FullName);
						if (def == null)
						{
							if (field.FieldKind == TFieldKind.fkData)
								Db.DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { field.DisplayName }, this);
							field.FFieldNo = -1;
						}
						else
						{
							CheckFieldCompatibility(field, def);
							field.FFieldNo = def.FieldNo;
						}
						if (field.FieldKind == TFieldKind.fkInternalCalc)
							FInternalCalcFields = true;
					}
				}
				TObjectField objectField = field as TObjectField;
				if (objectField != null)
					BindFieldList(objectField.Fields, Binding);
			}
		}

		protected internal virtual void CheckFieldCompatibility(TField Field, TFieldDef FieldDef)
		{
			bool compatible = Field.DataType == FieldDef.DataType ||
				(Field.DataType == TFieldType.ftString && FieldDef.DataType == TFieldType.ftFixedChar) ||
				(Field.DataType == TFieldType.ftFixedChar && FieldDef.DataType == TFieldType.ftString) ||
				(Field is TBlobField && (FieldDef.DataType >= TFieldType.ftBlob && FieldDef.DataType <= TFieldType.ftTypedBinary || FieldDef.DataType == TFieldType.ftOraBlob || FieldDef.DataType == TFieldType.ftOraClob)) ||
				(Field.DataType == TFieldType.ftInteger && FieldDef.DataType == TFieldType.ftAutoInc) ||
				(Field.DataType == TFieldType.ftAutoInc && FieldDef.DataType == TFieldType.ftInteger);
			if (!compatible)
				Db.DatabaseErrorFmt(DBConsts.SFieldTypeMismatch, new object[] { Field.DisplayName, Db.FieldTypeNames[(int)Field.DataType], Db.FieldTypeNames[(int)FieldDef.DataType] }, this);
		}

		public int CalcFieldsSize { get { return FCalcFieldsSize; } }

		public ushort RecordSize { get { return GetRecordSize(); } }

		protected internal virtual ushort GetRecordSize()
		{
			return 0;
		}

		// ==================================================================
		// Opening and closing

		/// <summary>
		/// Opens the subclass cursor; with InfoQuery only the field definitions are read.
		/// </summary>
		protected internal virtual void OpenCursor(bool InfoQuery)
		{
			if (InfoQuery)
				InternalInitFieldDefs();
			else if (FState != TDataSetState.dsOpening)
				DoInternalOpen();
		}

		protected internal virtual void OpenCursorComplete()
		{
			try
			{
				if (FState == TDataSetState.dsOpening)
					DoInternalOpen();
			}
			finally
			{
				if (FInternalOpenComplete)
				{
					SetState(TDataSetState.dsBrowse);
					DoAfterOpen();
					if (!IsEmpty())
						DoAfterScroll();
				}
				else
				{
					SetState(TDataSetState.dsInactive);
					CloseCursor();
				}
			}
		}

		private void DoInternalOpen()
		{
			FDefaultFields = FFields.Count == 0;
			InternalOpen();
			FInternalOpenComplete = true;
			UpdateBufferCount();
			FBOF = true;
		}

		protected internal virtual void CloseCursor()
		{
			FBlockReadSize = 0;
			FInternalOpenComplete = false;
			ClearBuffers();
			SetBufListSize(0);
			InternalClose();
			FBufferCount = 0;
			FDefaultFields = false;
		}

		/// <summary>
		/// Returns false here, whereas the library's TDataSet declares IsCursorOpen abstract, so a
		/// subclass that does not override it gets an abstract error there. With this stub,
		/// InitFieldDefs always takes the OpenCursor(true)/CloseCursor path, and UpdateBufferCount
		/// and Resync do nothing.
		/// </summary>
		protected internal virtual bool IsCursorOpen()
		{
			return false;
		}

		public virtual bool IsSequenced()
		{
			return true;
		}

		// ==================================================================
		// Record buffers

		protected internal virtual IntPtr AllocRecordBuffer()
		{
			return IntPtr.Zero;
		}

		protected internal virtual void FreeRecordBuffer(ref IntPtr Buffer)
		{
		}

		/// <summary>
		/// Buffer of the record at Index in the window, including the spare slot at BufferCount.
		/// </summary>
		protected internal IntPtr this[int Index]
		{
			get { return Index >= 0 && Index < FBuffers.Length ? FBuffers[Index] : IntPtr.Zero; }
		}

		protected internal int BufferCount { get { return FBufferCount; } }

		protected internal int ActiveRecord { get { return FActiveRecord; } }

		protected internal int CurrentRecord { get { return FCurrentRecord; } }

		public IntPtr ActiveBuffer()
		{
			return FBuffers.Length > FActiveRecord ? FBuffers[FActiveRecord] : IntPtr.Zero;
		}

		protected internal IntPtr CalcBuffer { get { return FCalcBuffer; } }

		/// <summary>
		/// Scratch record buffer (used by lookups and locates that keep the position).
		/// </summary>
		protected internal IntPtr TempBuffer()
		{
			return FTempBuffer;
		}

		internal int FFieldNoOfs = 1;

		/// <summary>
		/// The number the dataset's first field definition gets (1; 2 when a nested table hides
		/// its object field).
		/// </summary>
		protected internal int FieldNoOfs
		{
			get { return FFieldNoOfs; }
			set { FFieldNoOfs = value; }
		}

		protected internal int BookmarkSize
		{
			get { return FBookmarkSize; }
			set { FBookmarkSize = value; }
		}

		/// <summary>
		/// Allocates or frees buffers so that Value of them exist (plus the scratch buffer while
		/// any exist).
		/// </summary>
		private void SetBufListSize(int Value)
		{
			if (Value == FBuffers.Length)
				return;
			if (Value > FBuffers.Length)
			{
				int old = FBuffers.Length;
				IntPtr[] buffers = new IntPtr[Value];
				Array.Copy(FBuffers, buffers, old);
				FBuffers = buffers;
				for (int i = old; i < Value; i++)
					FBuffers[i] = AllocRecordBuffer();
				if (FTempBuffer == IntPtr.Zero)
					FTempBuffer = AllocRecordBuffer();
			}
			else
			{
				for (int i = FBuffers.Length - 1; i >= Value; i--)
					if (FBuffers[i] != IntPtr.Zero)
						FreeRecordBuffer(ref FBuffers[i]);
				IntPtr[] buffers = new IntPtr[Value];
				Array.Copy(FBuffers, buffers, Value);
				FBuffers = buffers;
				if (Value == 0 && FTempBuffer != IntPtr.Zero)
					FreeRecordBuffer(ref FTempBuffer);
				FTempBuffer = Value == 0 ? IntPtr.Zero : FTempBuffer;
			}
		}

		/// <summary>
		/// The window holds one record for the dataset itself, or more when a data link asks for
		/// more; one spare slot is added.
		/// </summary>
		protected internal void UpdateBufferCount()
		{
			if (IsCursorOpen())
			{
				int count = 1;
				foreach (TDataSource source in FDataSources)
					if (source.FBufferCount > count)
						count = source.FBufferCount;
				SetBufferCount(count);
			}
		}

		private void SetBufferCount(int Value)
		{
			if (Value == FBufferCount && FBuffers.Length == Value + 1)
				return;
			if (Value > FBufferCount)
			{
				SetBufListSize(Value + 1);
				FBufferCount = Value;
				if (FInternalOpenComplete)
					GetNextRecords();
				if (FRecordCount == 0)
					ClearBuffers();
			}
			else
			{
				UpdateCursorPos();
				if (FRecordCount > Value)
				{
					int drop = System.Math.Max(FActiveRecord - (Value - 1), 0);
					for (int i = 0; i < drop; i++)
						MoveBuffer(0, FBuffers.Length - 1);
					FActiveRecord -= drop;
					FRecordCount = Value;
					if (FCurrentRecord >= 0)
						FCurrentRecord = FCurrentRecord - drop < 0 || FCurrentRecord - drop >= Value ? -1 : FCurrentRecord - drop;
				}
				FBufferCount = Value;
				SetBufListSize(Value + 1);
			}
		}

		/// <summary>
		/// Moves the buffer at CurIndex to NewIndex, shifting the ones between.
		/// </summary>
		protected internal void MoveBuffer(int CurIndex, int NewIndex)
		{
			if (CurIndex == NewIndex)
				return;
			IntPtr buffer = FBuffers[CurIndex];
			if (CurIndex < NewIndex)
				Array.Copy(FBuffers, CurIndex + 1, FBuffers, CurIndex, NewIndex - CurIndex);
			else
				Array.Copy(FBuffers, NewIndex, FBuffers, NewIndex + 1, CurIndex - NewIndex);
			FBuffers[NewIndex] = buffer;
		}

		protected internal void ClearBuffers()
		{
			FRecordCount = 0;
			FActiveRecord = 0;
			FCurrentRecord = -1;
			FBOF = true;
			FEOF = true;
		}

		protected internal void ActivateBuffers()
		{
			FRecordCount = 1;
			FActiveRecord = 0;
			FCurrentRecord = 0;
			FBOF = false;
			FEOF = false;
		}

		/// <summary>
		/// Positions the subclass cursor on the record held by buffer Index.
		/// </summary>
		protected internal void SetCurrentRecord(int Index)
		{
			if (FCurrentRecord != Index)
			{
				IntPtr buffer = FBuffers[Index];
				switch (GetBookmarkFlag(buffer))
				{
					case TBookmarkFlag.bfCurrent:
					case TBookmarkFlag.bfInserted:
						InternalSetToRecord(buffer);
						break;
					case TBookmarkFlag.bfBOF:
						InternalFirst();
						break;
					case TBookmarkFlag.bfEOF:
						InternalLast();
						break;
				}
				FCurrentRecord = Index;
			}
		}

		/// <summary>
		/// Puts the subclass cursor back on the active record.
		/// </summary>
		public void UpdateCursorPos()
		{
			if (FRecordCount > 0)
				SetCurrentRecord(FActiveRecord);
		}

		/// <summary>
		/// Tells the dataset that the subclass cursor moved by itself.
		/// </summary>
		public void CursorPosChanged()
		{
			FCurrentRecord = -1;
		}

		/// <summary>
		/// Reads the record after the last buffered one into the window; when the window is full
		/// its first record drops out.
		/// </summary>
		protected internal virtual bool GetNextRecord()
		{
			if (FRecordCount > 0)
				SetCurrentRecord(FRecordCount - 1);
			bool result = GetRecord(FBuffers[FRecordCount], TGetMode.gmNext, true) == TGetResult.grOK;
			if (result)
			{
				if (FRecordCount == 0)
					ActivateBuffers();
				else if (FRecordCount < FBufferCount)
					FRecordCount++;
				else
				{
					MoveBuffer(0, FRecordCount);
					if (FActiveRecord > 0)
						FActiveRecord--;
				}
				FCurrentRecord = FRecordCount - 1;
			}
			else
				CursorPosChanged();
			return result;
		}

		/// <summary>
		/// Reads the record before the first buffered one into the window; when the window is full
		/// its last record drops out. FActiveRecord keeps pointing at the same record.
		/// </summary>
		protected internal virtual bool GetPriorRecord()
		{
			if (FIsUniDirectional)
				return false;
			if (FRecordCount > 0)
				SetCurrentRecord(0);
			bool result = GetRecord(FBuffers[FRecordCount], TGetMode.gmPrior, true) == TGetResult.grOK;
			if (result)
			{
				if (FRecordCount == 0)
					ActivateBuffers();
				else
				{
					MoveBuffer(FRecordCount, 0);
					if (FRecordCount < FBufferCount)
					{
						FRecordCount++;
						FActiveRecord++;
					}
					else if (FActiveRecord < FRecordCount - 1)
						FActiveRecord++;
				}
				FCurrentRecord = 0;
			}
			else
				CursorPosChanged();
			return result;
		}

		protected internal int GetNextRecords()
		{
			int result = 0;
			while (FRecordCount < FBufferCount && GetNextRecord())
				result++;
			return result;
		}

		protected internal int GetPriorRecords()
		{
			int result = 0;
			while (FRecordCount < FBufferCount && GetPriorRecord())
				result++;
			return result;
		}

		protected internal virtual TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
		{
			return TGetResult.grError;
		}

		/// <summary>
		/// Rereads the window around the subclass cursor. rmExact requires the cursor's record to
		/// exist; rmCenter puts it in the middle of the window, otherwise it keeps its slot.
		/// </summary>
		public void Resync(TResyncMode Mode)
		{
			if (!IsCursorOpen() || FBuffers.Length == 0)
				return;
			if ((Mode & TResyncMode.rmExact) != 0)
			{
				CursorPosChanged();
				if (GetRecord(FBuffers[FRecordCount], TGetMode.gmCurrent, true) != TGetResult.grOK)
					Db.DatabaseError(DBConsts.SRecordNotFound, this);
			}
			else if (GetRecord(FBuffers[FRecordCount], TGetMode.gmCurrent, false) != TGetResult.grOK &&
				GetRecord(FBuffers[FRecordCount], TGetMode.gmNext, false) != TGetResult.grOK &&
				GetRecord(FBuffers[FRecordCount], TGetMode.gmPrior, false) != TGetResult.grOK)
			{
				ClearBuffers();
				DataEvent(TDataEvent.deDataSetChange, 0);
				return;
			}
			int count = (Mode & TResyncMode.rmCenter) != 0 ? (FBufferCount - 1) / 2 : FActiveRecord;
			MoveBuffer(FRecordCount, 0);
			ActivateBuffers();
			try
			{
				while (count > 0 && GetPriorRecord())
					count--;
				GetNextRecords();
				GetPriorRecords();
			}
			finally
			{
				DataEvent(TDataEvent.deDataSetChange, 0);
			}
		}

		// ==================================================================
		// Navigation

		public void First()
		{
			CheckBrowseMode();
			DoBeforeScroll();
			ClearBuffers();
			try
			{
				InternalFirst();
				GetNextRecord();
				GetNextRecords();
				FActiveRecord = 0;
			}
			finally
			{
				FBOF = true;
				DataEvent(TDataEvent.deDataSetChange, 0);
				DoAfterScroll();
			}
		}

		public void Last()
		{
			CheckBiDirectional();
			CheckBrowseMode();
			DoBeforeScroll();
			ClearBuffers();
			try
			{
				InternalLast();
				GetPriorRecord();
				GetPriorRecords();
				FActiveRecord = System.Math.Max(FRecordCount - 1, 0);
			}
			finally
			{
				FEOF = true;
				DataEvent(TDataEvent.deDataSetChange, 0);
				DoAfterScroll();
			}
		}

		public void Next()
		{
			if (FBlockReadSize > 0)
				BlockReadNext();
			else
				MoveBy(1);
		}

		public void Prior()
		{
			MoveBy(-1);
		}

		/// <summary>
		/// Moves Distance records forward (or back); returns how far it got.
		/// </summary>
		public int MoveBy(int Distance)
		{
			CheckBrowseMode();
			if (Distance < 0)
				CheckBiDirectional();
			int result = 0;
			DoBeforeScroll();
			if ((Distance > 0 && !FEOF) || (Distance < 0 && !FBOF))
			{
				FBOF = false;
				FEOF = false;
				int scrolled = 0;
				try
				{
					while (Distance > 0)
					{
						if (FActiveRecord < FRecordCount - 1)
							FActiveRecord++;
						else
						{
							bool full = FRecordCount == FBufferCount;
							if (!GetNextRecord())
							{
								FEOF = true;
								break;
							}
							FActiveRecord = FRecordCount - 1;
							if (full)
								scrolled--;
						}
						Distance--;
						result++;
					}
					while (Distance < 0)
					{
						if (FActiveRecord > 0)
							FActiveRecord--;
						else
						{
							bool full = FRecordCount == FBufferCount;
							if (!GetPriorRecord())
							{
								FBOF = true;
								break;
							}
							FActiveRecord = 0;
							if (full)
								scrolled++;
						}
						Distance++;
						result--;
					}
				}
				finally
				{
					DataEvent(TDataEvent.deDataSetScroll, scrolled);
					DoAfterScroll();
				}
			}
			return result;
		}

		protected internal virtual void BlockReadNext()
		{
			MoveBy(1);
		}

		public int BlockReadSize
		{
			get { return FBlockReadSize; }
			set { SetBlockReadSize(value); }
		}

		protected internal virtual void SetBlockReadSize(int Value)
		{
			if (Value > 0)
			{
				CheckActive();
				FBlockReadSize = Value;
				SetState(TDataSetState.dsBlockRead);
			}
			else
			{
				FBlockReadSize = Value;
				if (FState == TDataSetState.dsBlockRead)
					SetState(TDataSetState.dsBrowse);
			}
		}

		public int RecordCount { get { return GetRecordCount(); } }

		protected internal virtual int GetRecordCount()
		{
			return -1;
		}

		public int RecNo
		{
			get { return GetRecNo(); }
			set { SetRecNo(value); }
		}

		protected internal virtual int GetRecNo()
		{
			return -1;
		}

		protected internal virtual void SetRecNo(int Value)
		{
		}

		public void Refresh()
		{
			CheckBrowseMode();
			DoBeforeRefresh();
			UpdateCursorPos();
			InternalRefresh();
			Resync(0);
			DoAfterRefresh();
		}

		// ==================================================================
		// Bookmarks

		protected internal bool BookmarkAvailable()
		{
			return FState == TDataSetState.dsBrowse && FRecordCount > 0 || FState == TDataSetState.dsEdit || FState == TDataSetState.dsBlockRead && FRecordCount > 0;
		}

		/// <summary>
		/// Bookmark of the current record (BookmarkSize bytes), or zero when there is none; give
		/// it back with FreeBookmark.
		/// </summary>
		public virtual IntPtr GetBookmark()
		{
			if (!BookmarkAvailable())
				return IntPtr.Zero;
			IntPtr result = Marshal.AllocHGlobal(System.Math.Max(FBookmarkSize, 1));
			GetBookmarkData(ActiveBuffer(), ref result);
			return result;
		}

		public virtual void FreeBookmark(ref IntPtr Bookmark)
		{
			if (Bookmark != IntPtr.Zero)
				Marshal.FreeHGlobal(Bookmark);
			Bookmark = IntPtr.Zero;
		}

		public void GotoBookmark(IntPtr Bookmark)
		{
			if (Bookmark != IntPtr.Zero)
			{
				CheckBrowseMode();
				DoBeforeScroll();
				InternalGotoBookmark(Bookmark);
				Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
				DoAfterScroll();
			}
		}

		public virtual bool BookmarkValid(IntPtr Bookmark)
		{
			return false;
		}

		public virtual int CompareBookmarks(IntPtr Bookmark1, IntPtr Bookmark2)
		{
			return 0;
		}

		protected internal virtual void GetBookmarkData(IntPtr Buffer, ref IntPtr Data)
		{
		}

		protected internal virtual void SetBookmarkData(IntPtr Buffer, IntPtr Data)
		{
		}

		protected internal virtual TBookmarkFlag GetBookmarkFlag(IntPtr Buffer)
		{
			return TBookmarkFlag.bfCurrent;
		}

		protected internal virtual void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value)
		{
		}

		// ==================================================================
		// Editing

		public void Edit()
		{
			if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert)
				return;
			if (FRecordCount == 0)
			{
				Insert();
				return;
			}
			CheckBrowseMode();
			CheckCanModify();
			DoBeforeEdit();
			CheckParentState();
			CheckOperation(InternalEdit, FOnEditError);
			GetCalcFields(ActiveBuffer());
			SetState(TDataSetState.dsEdit);
			DataEvent(TDataEvent.deRecordChange, 0);
			DoAfterEdit();
		}

		/// <summary>
		/// Inserts a new record before the current one. The new buffer remembers the record it was
		/// inserted before (or BOF for an empty dataset) so the cursor can be put there on Post.
		/// </summary>
		public void Insert()
		{
			BeginInsertAppend();
			IntPtr oldCurrent = IntPtr.Zero;
			if (FRecordCount > 0)
			{
				oldCurrent = Marshal.AllocHGlobal(System.Math.Max(FBookmarkSize, 1));
				GetBookmarkData(ActiveBuffer(), ref oldCurrent);
			}
			try
			{
				MoveBuffer(FRecordCount, FActiveRecord);
				IntPtr buffer = ActiveBuffer();
				InitRecord(buffer);
				if (FRecordCount == 0)
					SetBookmarkFlag(buffer, TBookmarkFlag.bfBOF);
				else
					SetBookmarkData(buffer, oldCurrent);
				if (FRecordCount < FBufferCount)
					FRecordCount++;
			}
			finally
			{
				if (oldCurrent != IntPtr.Zero)
					Marshal.FreeHGlobal(oldCurrent);
			}
			CursorPosChanged();
			InternalInsert();
			EndInsertAppend();
		}

		/// <summary>
		/// Adds a new record after the last one.
		/// </summary>
		public void Append()
		{
			BeginInsertAppend();
			ClearBuffers();
			IntPtr buffer = FBuffers[0];
			InitRecord(buffer);
			SetBookmarkFlag(buffer, TBookmarkFlag.bfEOF);
			FRecordCount = 1;
			FBOF = false;
			FCurrentRecord = -1;
			GetPriorRecords();
			FActiveRecord = FRecordCount - 1;
			CursorPosChanged();
			InternalInsert();
			EndInsertAppend();
		}

		private void BeginInsertAppend()
		{
			CheckBrowseMode();
			CheckCanModify();
			DoBeforeInsert();
			CheckParentState();
			DoBeforeScroll();
		}

		private void EndInsertAppend()
		{
			SetState(TDataSetState.dsInsert);
			try
			{
				DoOnNewRecord();
			}
			catch (Exception)
			{
				UpdateCursorPos();
				SetState(TDataSetState.dsBrowse);
				Resync(0);
				throw;
			}
			FModified = false;
			DataEvent(TDataEvent.deDataSetChange, 0);
			DoAfterInsert();
			DoAfterScroll();
		}

		public void InsertRecord(object[] Values)
		{
			Insert();
			SetFields(Values);
			Post();
		}

		public void AppendRecord(object[] Values)
		{
			Append();
			SetFields(Values);
			Post();
		}

		public void SetFields(object[] Values)
		{
			for (int i = 0; i < Values.Length && i < FFields.Count; i++)
				if (Values[i] != null)
					FFields[i].Value = Values[i];
		}

		public virtual void Post()
		{
			UpdateRecord();
			switch (FState)
			{
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
					DataEvent(TDataEvent.deCheckBrowseMode, 0);
					DoBeforePost();
					CheckOperation(InternalPost, FOnPostError);
					SetState(TDataSetState.dsBrowse);
					Resync(0);
					DoAfterPost();
					break;
			}
		}

		public virtual void Cancel()
		{
			switch (FState)
			{
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
					DataEvent(TDataEvent.deCheckBrowseMode, 0);
					DoBeforeCancel();
					UpdateCursorPos();
					bool wasInsert = FState == TDataSetState.dsInsert;
					InternalCancel();
					SetState(TDataSetState.dsBrowse);
					if (wasInsert || FRecordCount > 0)
						Resync(0);
					DoAfterCancel();
					break;
				case TDataSetState.dsSetKey:
					SetState(TDataSetState.dsBrowse);
					break;
			}
		}

		public void Delete()
		{
			CheckActive();
			if (FState == TDataSetState.dsInsert || FState == TDataSetState.dsSetKey)
			{
				Cancel();
				return;
			}
			if (FRecordCount == 0)
				Db.DatabaseError(DBConsts.SDataSetEmpty, this);
			DataEvent(TDataEvent.deCheckBrowseMode, 0);
			DoBeforeDelete();
			DoBeforeScroll();
			CheckOperation(InternalDelete, FOnDeleteError);
			SetState(TDataSetState.dsBrowse);
			Resync(0);
			DoAfterDelete();
			DoAfterScroll();
		}

		/// <summary>
		/// Asks the data links to write pending control values into the record.
		/// </summary>
		public void UpdateRecord()
		{
			if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert && FState != TDataSetState.dsSetKey)
				Db.DatabaseError(DBConsts.SNotEditing, this);
			DataEvent(TDataEvent.deUpdateRecord, 0);
		}

		public virtual TUpdateStatus UpdateStatus()
		{
			return TUpdateStatus.usUnmodified;
		}

		/// <summary>
		/// Runs Operation; on a database error the error event decides whether to fail, abort or
		/// retry.
		/// </summary>
		protected internal void CheckOperation(Action Operation, TDataSetErrorEvent ErrorEvent)
		{
			while (true)
			{
				try
				{
					UpdateCursorPos();
					Operation();
					return;
				}
				catch (EDatabaseError E)
				{
					TDataAction action = TDataAction.daFail;
					if (ErrorEvent != null)
						ErrorEvent(this, E, ref action);
					if (action == TDataAction.daFail)
						throw;
					if (action == TDataAction.daAbort)
						SysUtils.Abort();
				}
			}
		}

		/// <summary>
		/// A nested dataset may only change while its parent record is being edited.
		/// </summary>
		private void CheckParentState()
		{
			if (FDataSetField != null && FDataSetField.DataSet != null)
				FDataSetField.DataSet.Edit();
		}

		protected internal virtual void InitRecord(IntPtr Buffer)
		{
			InternalInitRecord(Buffer);
			ClearCalcFields(Buffer);
			SetBookmarkFlag(Buffer, TBookmarkFlag.bfInserted);
		}

		// ==================================================================
		// Field data

		/// <summary>
		/// Copies the field's native value into Buffer; false when it is null. Subclasses
		/// override this to read their record buffers.
		/// </summary>
		public virtual bool GetFieldData(TField Field, IntPtr Buffer)
		{
			return false;
		}

		public virtual bool GetFieldData(int FieldNo, IntPtr Buffer)
		{
			return false;
		}

		/// <summary>
		/// With NativeFormat false the native value is converted (DataConvert) into the layout the
		/// field classes read.
		/// </summary>
		public virtual bool GetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
		{
			if (NativeFormat || Buffer == IntPtr.Zero)
				return GetFieldData(Field, Buffer);
			int size = System.Math.Max(Field.DataSize, 8);
			IntPtr temp = Marshal.AllocHGlobal(size);
			try
			{
				for (int i = 0; i < size; i++)
					Marshal.WriteByte(temp, i, 0);
				bool result = GetFieldData(Field, temp);
				if (result)
					DataConvert(Field, temp, Buffer, false);
				return result;
			}
			finally
			{
				Marshal.FreeHGlobal(temp);
			}
		}

		protected internal virtual void SetFieldData(TField Field, IntPtr Buffer)
		{
		}

		protected internal virtual void SetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
		{
			if (NativeFormat || Buffer == IntPtr.Zero)
			{
				SetFieldData(Field, Buffer);
				return;
			}
			int size = System.Math.Max(Field.DataSize, 8);
			IntPtr temp = Marshal.AllocHGlobal(size);
			try
			{
				for (int i = 0; i < size; i++)
					Marshal.WriteByte(temp, i, 0);
				DataConvert(Field, Buffer, temp, true);
				SetFieldData(Field, temp);
			}
			finally
			{
				Marshal.FreeHGlobal(temp);
			}
		}

		/// <summary>
		/// Converts between the native layout and the field layout. Native dates are a day count
		/// (TTimeStamp.Date), times milliseconds of the day, date-times milliseconds (double);
		/// the field layout is a TDateTime double. Native BCD is a 34-byte TBcd, the field layout a
		/// Currency scaled by 10000. Other types are copied as they are.
		/// </summary>
		protected internal virtual void DataConvert(TField Field, IntPtr Source, IntPtr Dest, bool ToNative)
		{
			TTimeStamp timeStamp;
			switch (Field.DataType)
			{
				case TFieldType.ftDate:
					if (ToNative)
						Marshal.WriteInt32(Dest, SysUtils.DateTimeToTimeStamp((TDateTime)DbConvert.ReadDouble(Source)).Date);
					else
					{
						timeStamp.Date = Marshal.ReadInt32(Source);
						timeStamp.Time = 0;
						DbConvert.WriteDouble(Dest, (double)SysUtils.TimeStampToDateTime(timeStamp));
					}
					break;
				case TFieldType.ftTime:
					if (ToNative)
						Marshal.WriteInt32(Dest, SysUtils.DateTimeToTimeStamp((TDateTime)DbConvert.ReadDouble(Source)).Time);
					else
					{
						timeStamp.Date = 693594;
						timeStamp.Time = Marshal.ReadInt32(Source);
						DbConvert.WriteDouble(Dest, (double)SysUtils.TimeStampToDateTime(timeStamp));
					}
					break;
				case TFieldType.ftDateTime:
					if (ToNative)
						DbConvert.WriteDouble(Dest, (double)SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp((TDateTime)DbConvert.ReadDouble(Source))));
					else
						DbConvert.WriteDouble(Dest, (double)SysUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp((long)System.Math.Round(DbConvert.ReadDouble(Source)))));
					break;
				case TFieldType.ftBCD:
					if (ToNative)
					{
						TBcd bcd = default(TBcd);
						FMTBcd.CurrToBCD(DbConvert.Int64ToCurrency(Marshal.ReadInt64(Source)), ref bcd);
						byte[] raw = TBcd.ToBytes(bcd);
						Marshal.Copy(raw, 0, Dest, System.Math.Min(raw.Length, 34));
					}
					else
					{
						byte[] raw = new byte[34];
						Marshal.Copy(Source, raw, 0, 34);
						Currency value = default(Currency);
						FMTBcd.BCDToCurr(TBcd.FromBytes(raw), ref value);
						Marshal.WriteInt64(Dest, DbConvert.CurrencyToInt64(value));
					}
					break;
				default:
					{
						int size = Field.DataSize;
						for (int i = 0; i < size; i++)
							Marshal.WriteByte(Dest, i, Marshal.ReadByte(Source, i));
					}
					break;
			}
		}

		/// <summary>
		/// Whole content of a blob field as bytes; returns the length.
		/// </summary>
		public virtual int GetBlobFieldData(int FieldNo, ref byte[] Buffer)
		{
			TField field = FieldByNumber(FieldNo);
			if (field == null)
				return 0;
			TStream stream = CreateBlobStream(field, TBlobStreamMode.bmRead);
			try
			{
				int size = (int)stream.Size;
				if (Buffer == null || Buffer.Length < size)
					Buffer = new byte[size];
				if (size > 0)
					stream.ReadBuffer(Buffer, size);
				return size;
			}
			finally
			{
				stream.Free();
			}
		}

		public virtual TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
		{
			return null;
		}

		protected internal virtual void CloseBlob(TField Field)
		{
		}

		/// <summary>
		/// Value of a field in another view of the record (old, new, current).
		/// </summary>
		[return: Variant]
		protected internal virtual object GetStateFieldValue(TDataSetState State, TField Field)
		{
			TDataSetState saved = SetTempState(State);
			try
			{
				return Field.Value;
			}
			finally
			{
				RestoreState(saved);
			}
		}

		protected internal virtual void SetStateFieldValue(TDataSetState State, TField Field, [Variant] object Value)
		{
			TDataSetState saved = SetTempState(State);
			try
			{
				Field.Value = Value;
			}
			finally
			{
				RestoreState(saved);
			}
		}

		// ==================================================================
		// Calculated fields

		protected internal virtual void ClearCalcFields(IntPtr Buffer)
		{
		}

		/// <summary>
		/// Computes the calculated and lookup fields of Buffer.
		/// </summary>
		protected internal void CalculateFields(IntPtr Buffer)
		{
			FCalcBuffer = Buffer;
			if (FState != TDataSetState.dsInternalCalc && !FIsUniDirectional)
			{
				ClearCalcFields(Buffer);
				foreach (TField field in FFields.FList)
					if (field.FieldKind == TFieldKind.fkLookup)
						field.CalcLookupValue();
			}
			DoOnCalcFields();
		}

		protected internal void GetCalcFields(IntPtr Buffer)
		{
			if (FCalcFieldsSize > 0 || FInternalCalcFields)
			{
				TDataSetState saved = SetTempState(TDataSetState.dsCalcFields);
				try
				{
					CalculateFields(Buffer);
				}
				finally
				{
					RestoreState(saved);
				}
			}
		}

		protected internal void RefreshInternalCalcFields(IntPtr Buffer)
		{
			TDataSetState saved = SetTempState(TDataSetState.dsInternalCalc);
			try
			{
				CalculateFields(Buffer);
			}
			finally
			{
				RestoreState(saved);
			}
		}

		// ==================================================================
		// Filtering, searching

		public bool Filtered
		{
			get { return FFiltered; }
			set { SetFiltered(value); }
		}

		protected internal virtual void SetFiltered(bool Value)
		{
			FFiltered = Value;
		}

		public string Filter
		{
			get { return FFilterText; }
			set { SetFilterText(value); }
		}

		protected internal virtual void SetFilterText([In] string Value)
		{
			FFilterText = Value ?? "";
		}

		public TFilterOptions FilterOptions
		{
			get { return FFilterOptions; }
			set { SetFilterOptions(value); }
		}

		protected internal virtual void SetFilterOptions(TFilterOptions Value)
		{
			FFilterOptions = Value;
		}

		public TFilterRecordEvent get_OnFilterRecord() { return FOnFilterRecord; }
		public void set_OnFilterRecord(TFilterRecordEvent Value) { SetOnFilterRecord(Value); }

		public event TFilterRecordEvent OnFilterRecord
		{
			add { set_OnFilterRecord(value); }
			remove { if ((object)get_OnFilterRecord() == (object)value) set_OnFilterRecord(null); }
		}

		protected internal virtual void SetOnFilterRecord([In] TFilterRecordEvent Value)
		{
			FOnFilterRecord = Value;
		}

		protected internal virtual bool FindRecord(bool Restart, bool GoForward)
		{
			return false;
		}

		public bool FindFirst() { return FindRecord(true, true); }
		public bool FindLast() { return FindRecord(true, false); }
		public bool FindNext() { return FindRecord(false, true); }
		public bool FindPrior() { return FindRecord(false, false); }

		public virtual bool Locate([In] string KeyFields, [In] [Variant] object KeyValues, TLocateOptions Options)
		{
			return false;
		}

		[return: Variant]
		public virtual object Lookup([In] string KeyFields, [In] [Variant] object KeyValues, [In] string ResultFields)
		{
			return Variants.Null();
		}

		/// <summary>
		/// Fields of the master (given through DataSource) and of this dataset that link them.
		/// </summary>
		public virtual void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
		{
			MasterFields.Clear();
			DetailFields.Clear();
		}

		// ==================================================================
		// Data sources and events

		protected internal void AddDataSource(TDataSource DataSource)
		{
			FDataSources.Add(DataSource);
			UpdateBufferCount();
		}

		protected internal void RemoveDataSource(TDataSource DataSource)
		{
			FDataSources.Remove(DataSource);
			UpdateBufferCount();
		}

		/// <summary>
		/// Handles a data event and passes it to the data sources (unless controls are disabled,
		/// in which case a data-set change is sent on EnableControls).
		/// </summary>
		protected internal virtual void DataEvent(TDataEvent Event, object Info)
		{
			switch (Event)
			{
				case TDataEvent.deFieldChange:
					{
						TField field = Info as TField;
						if (field != null)
						{
							if (field.FieldKind == TFieldKind.fkData || field.FieldKind == TFieldKind.fkInternalCalc)
								FModified = true;
							if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert || FState == TDataSetState.dsBrowse)
							{
								if (field.FieldKind == TFieldKind.fkData && FInternalCalcFields)
									RefreshInternalCalcFields(ActiveBuffer());
								else if (FAutoCalcFields && FCalcFieldsSize != 0)
									CalculateFields(ActiveBuffer());
							}
							field.Change();
						}
					}
					break;
				case TDataEvent.dePropertyChange:
					FFieldDefs.Updated = false;
					break;
			}
			if (FTempStates.Count > 0)
			{
				// Nothing is reported while a temporary state (calculating, filtering, old or new
				// values) is in force.
			}
			else if (FDisableCount == 0)
			{
				foreach (TDataSource source in FDataSources.ToArray())
					source.DataEvent(Event, Info);
				if (FDesigner != null)
					FDesigner.DataEvent(Event, Info);
			}
			else if (Event == TDataEvent.deUpdateState && FState == TDataSetState.dsInactive || Event == TDataEvent.deLayoutChange)
			{
				FEnableEvent = TDataEvent.deLayoutChange;
				FEnableEventSet = true;
			}
			else if (!FEnableEventSet)
			{
				FEnableEvent = TDataEvent.deDataSetChange;
				FEnableEventSet = true;
			}
			if (FTempStates.Count == 0 && (Event == TDataEvent.deDataSetScroll || Event == TDataEvent.deDataSetChange))
				for (int i = 0; i < FNestedDataSets.Count; i++)
				{
					TDataSet nested = FNestedDataSets.get_Items(i) as TDataSet;
					if (nested != null && nested.Active)
						nested.DataEvent(TDataEvent.deParentScroll, 0);
				}
		}

		public void DisableControls()
		{
			if (FDisableCount == 0)
			{
				FEnableEventSet = false;
			}
			FDisableCount++;
		}

		public void EnableControls()
		{
			if (FDisableCount > 0)
			{
				FDisableCount--;
				if (FDisableCount == 0 && FEnableEventSet)
				{
					FEnableEventSet = false;
					DataEvent(FEnableEvent, 0);
				}
			}
		}

		public bool ControlsDisabled()
		{
			return FDisableCount != 0;
		}

		// ==================================================================
		// Subclass hooks

		protected internal virtual void CheckInactive()
		{
			if (Active)
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csUpdating) != 0)
					Close();
				else
					Db.DatabaseError(DBConsts.SDataSetOpen, this);
			}
		}

		/// <summary>
		/// These cursor hooks have empty bodies here. The library's TDataSet declares InternalOpen,
		/// InternalClose, InternalFirst, InternalLast and InternalInitFieldDefs abstract, so a
		/// subclass that leaves one of them out raises an abstract error there. With this stub, the
		/// call simply does nothing.
		/// </summary>
		protected internal virtual void InternalOpen() { }
		protected internal virtual void InternalClose() { }
		protected internal virtual void InternalFirst() { }
		protected internal virtual void InternalLast() { }
		protected internal virtual void InternalInitFieldDefs() { }
		protected internal virtual void InternalInitRecord(IntPtr Buffer) { }
		protected internal virtual void InternalGotoBookmark([In] IntPtr Bookmark) { }
		protected internal virtual void InternalSetToRecord(IntPtr Buffer) { }
		protected internal virtual void InternalRefresh() { }
		protected internal virtual void InternalEdit() { }
		protected internal virtual void InternalInsert() { }
		protected internal virtual void InternalDelete() { }
		protected internal virtual void InternalAddRecord(IntPtr Buffer, bool Append) { }

		protected internal virtual void InternalCancel() { }

		/// <summary>
		/// Checks that every required data field has a value.
		/// </summary>
		protected internal virtual void InternalPost()
		{
			foreach (TField field in FFields.FList)
				if (field.Required && !field.ReadOnly && field.FieldKind == TFieldKind.fkData && field.IsNull)
				{
					field.FocusControl();
					Db.DatabaseErrorFmt(DBConsts.SFieldRequired, new object[] { field.DisplayName }, this);
				}
		}

		/// <summary>
		/// Empty here, while the library declares InternalHandleException abstract. Its Loaded also
		/// calls it for an open that fails at design time, which this stub's Loaded never does.
		/// </summary>
		protected internal virtual void InternalHandleException()
		{
		}

		protected internal virtual void UpdateIndexDefs()
		{
		}

		// ==================================================================
		// Provider support

		protected internal virtual void PSEndTransaction(bool Commit) { }
		protected internal virtual void PSExecute() { Db.DatabaseError(DBConsts.SProviderExecuteNotSupported, this); }

		protected internal virtual int PSExecuteStatement([In] string ASQL, TParams AParams, ref object ResultSet)
		{
			Db.DatabaseError(DBConsts.SProviderSQLNotSupported, this);
			return 0;
		}

		protected internal virtual void PSGetAttributes(TList List) { }
		protected internal virtual TIndexDef PSGetDefaultOrder() { return null; }

		protected internal virtual TIndexDefs PSGetIndexDefs(TIndexOptions IndexTypes = TIndexOptions.ixPrimary | TIndexOptions.ixUnique | TIndexOptions.ixDescending | TIndexOptions.ixCaseInsensitive | TIndexOptions.ixExpression | TIndexOptions.ixNonMaintained)
		{
			return null;
		}

		protected internal virtual string PSGetKeyFields()
		{
			string result = "";
			foreach (TField field in FFields.FList)
				if ((field.ProviderFlags & TProviderFlags.pfInKey) != 0)
					result = result == "" ? field.FieldName : result + ";" + field.FieldName;
			return result;
		}

		protected internal virtual TParams PSGetParams() { return null; }
		protected internal virtual string PSGetQuoteChar() { return "\""; }
		protected internal virtual string PSGetTableName() { return ""; }

		protected internal virtual EUpdateError PSGetUpdateException(Exception E, EUpdateError Prev)
		{
			int prevError = Prev != null ? Prev.ErrorCode : 0;
			return new EUpdateError(E.Message, "", 0, prevError, E);
		}

		protected internal virtual bool PSInTransaction() { return false; }
		protected internal virtual bool PSIsSQLBased() { return false; }
		protected internal virtual bool PSIsSQLSupported() { return false; }
		protected internal virtual void PSReset() { }
		protected internal virtual void PSSetCommandText([In] string CommandText) { }
		protected internal virtual void PSSetParams(TParams AParams) { }
		protected internal virtual void PSStartTransaction() { }
		protected internal virtual bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta) { return false; }

		// ==================================================================
		// Events

		protected internal virtual void DoBeforeOpen() { if (FBeforeOpen != null) FBeforeOpen(this); }
		protected internal virtual void DoAfterOpen() { if (FAfterOpen != null) FAfterOpen(this); }
		protected internal virtual void DoBeforeClose() { if (FBeforeClose != null) FBeforeClose(this); }
		protected internal virtual void DoAfterClose() { if (FAfterClose != null) FAfterClose(this); }
		protected internal virtual void DoBeforeInsert() { if (FBeforeInsert != null) FBeforeInsert(this); }
		protected internal virtual void DoAfterInsert() { if (FAfterInsert != null) FAfterInsert(this); }
		protected internal virtual void DoBeforeEdit() { if (FBeforeEdit != null) FBeforeEdit(this); }
		protected internal virtual void DoAfterEdit() { if (FAfterEdit != null) FAfterEdit(this); }
		protected internal virtual void DoBeforePost() { if (FBeforePost != null) FBeforePost(this); }
		protected internal virtual void DoAfterPost() { if (FAfterPost != null) FAfterPost(this); }
		protected internal virtual void DoBeforeCancel() { if (FBeforeCancel != null) FBeforeCancel(this); }
		protected internal virtual void DoAfterCancel() { if (FAfterCancel != null) FAfterCancel(this); }
		protected internal virtual void DoBeforeDelete() { if (FBeforeDelete != null) FBeforeDelete(this); }
		protected internal virtual void DoAfterDelete() { if (FAfterDelete != null) FAfterDelete(this); }
		protected internal virtual void DoBeforeRefresh() { if (FBeforeRefresh != null) FBeforeRefresh(this); }
		protected internal virtual void DoAfterRefresh() { if (FAfterRefresh != null) FAfterRefresh(this); }
		protected internal virtual void DoBeforeScroll() { if (FBeforeScroll != null) FBeforeScroll(this); }
		protected internal virtual void DoAfterScroll() { if (FAfterScroll != null) FAfterScroll(this); }
		protected internal virtual void DoOnNewRecord() { if (FOnNewRecord != null) FOnNewRecord(this); }
		protected internal virtual void DoOnCalcFields() { if (FOnCalcFields != null) FOnCalcFields(this); }

		// Event properties: one handler each; adding replaces it, removing clears it only for the
		// same delegate.
		public TDataSetNotifyEvent get_BeforeOpen() { return FBeforeOpen; }
		public void set_BeforeOpen(TDataSetNotifyEvent Value) { FBeforeOpen = Value; }
		public event TDataSetNotifyEvent BeforeOpen { add { set_BeforeOpen(value); } remove { if ((object)get_BeforeOpen() == (object)value) set_BeforeOpen(null); } }
		public TDataSetNotifyEvent get_AfterOpen() { return FAfterOpen; }
		public void set_AfterOpen(TDataSetNotifyEvent Value) { FAfterOpen = Value; }
		public event TDataSetNotifyEvent AfterOpen { add { set_AfterOpen(value); } remove { if ((object)get_AfterOpen() == (object)value) set_AfterOpen(null); } }
		public TDataSetNotifyEvent get_BeforeClose() { return FBeforeClose; }
		public void set_BeforeClose(TDataSetNotifyEvent Value) { FBeforeClose = Value; }
		public event TDataSetNotifyEvent BeforeClose { add { set_BeforeClose(value); } remove { if ((object)get_BeforeClose() == (object)value) set_BeforeClose(null); } }
		public TDataSetNotifyEvent get_AfterClose() { return FAfterClose; }
		public void set_AfterClose(TDataSetNotifyEvent Value) { FAfterClose = Value; }
		public event TDataSetNotifyEvent AfterClose { add { set_AfterClose(value); } remove { if ((object)get_AfterClose() == (object)value) set_AfterClose(null); } }
		public TDataSetNotifyEvent get_BeforeInsert() { return FBeforeInsert; }
		public void set_BeforeInsert(TDataSetNotifyEvent Value) { FBeforeInsert = Value; }
		public event TDataSetNotifyEvent BeforeInsert { add { set_BeforeInsert(value); } remove { if ((object)get_BeforeInsert() == (object)value) set_BeforeInsert(null); } }
		public TDataSetNotifyEvent get_AfterInsert() { return FAfterInsert; }
		public void set_AfterInsert(TDataSetNotifyEvent Value) { FAfterInsert = Value; }
		public event TDataSetNotifyEvent AfterInsert { add { set_AfterInsert(value); } remove { if ((object)get_AfterInsert() == (object)value) set_AfterInsert(null); } }
		public TDataSetNotifyEvent get_BeforeEdit() { return FBeforeEdit; }
		public void set_BeforeEdit(TDataSetNotifyEvent Value) { FBeforeEdit = Value; }
		public event TDataSetNotifyEvent BeforeEdit { add { set_BeforeEdit(value); } remove { if ((object)get_BeforeEdit() == (object)value) set_BeforeEdit(null); } }
		public TDataSetNotifyEvent get_AfterEdit() { return FAfterEdit; }
		public void set_AfterEdit(TDataSetNotifyEvent Value) { FAfterEdit = Value; }
		public event TDataSetNotifyEvent AfterEdit { add { set_AfterEdit(value); } remove { if ((object)get_AfterEdit() == (object)value) set_AfterEdit(null); } }
		public TDataSetNotifyEvent get_BeforePost() { return FBeforePost; }
		public void set_BeforePost(TDataSetNotifyEvent Value) { FBeforePost = Value; }
		public event TDataSetNotifyEvent BeforePost { add { set_BeforePost(value); } remove { if ((object)get_BeforePost() == (object)value) set_BeforePost(null); } }
		public TDataSetNotifyEvent get_AfterPost() { return FAfterPost; }
		public void set_AfterPost(TDataSetNotifyEvent Value) { FAfterPost = Value; }
		public event TDataSetNotifyEvent AfterPost { add { set_AfterPost(value); } remove { if ((object)get_AfterPost() == (object)value) set_AfterPost(null); } }
		public TDataSetNotifyEvent get_BeforeCancel() { return FBeforeCancel; }
		public void set_BeforeCancel(TDataSetNotifyEvent Value) { FBeforeCancel = Value; }
		public event TDataSetNotifyEvent BeforeCancel { add { set_BeforeCancel(value); } remove { if ((object)get_BeforeCancel() == (object)value) set_BeforeCancel(null); } }
		public TDataSetNotifyEvent get_AfterCancel() { return FAfterCancel; }
		public void set_AfterCancel(TDataSetNotifyEvent Value) { FAfterCancel = Value; }
		public event TDataSetNotifyEvent AfterCancel { add { set_AfterCancel(value); } remove { if ((object)get_AfterCancel() == (object)value) set_AfterCancel(null); } }
		public TDataSetNotifyEvent get_BeforeDelete() { return FBeforeDelete; }
		public void set_BeforeDelete(TDataSetNotifyEvent Value) { FBeforeDelete = Value; }
		public event TDataSetNotifyEvent BeforeDelete { add { set_BeforeDelete(value); } remove { if ((object)get_BeforeDelete() == (object)value) set_BeforeDelete(null); } }
		public TDataSetNotifyEvent get_AfterDelete() { return FAfterDelete; }
		public void set_AfterDelete(TDataSetNotifyEvent Value) { FAfterDelete = Value; }
		public event TDataSetNotifyEvent AfterDelete { add { set_AfterDelete(value); } remove { if ((object)get_AfterDelete() == (object)value) set_AfterDelete(null); } }
		public TDataSetNotifyEvent get_BeforeRefresh() { return FBeforeRefresh; }
		public void set_BeforeRefresh(TDataSetNotifyEvent Value) { FBeforeRefresh = Value; }
		public event TDataSetNotifyEvent BeforeRefresh { add { set_BeforeRefresh(value); } remove { if ((object)get_BeforeRefresh() == (object)value) set_BeforeRefresh(null); } }
		public TDataSetNotifyEvent get_AfterRefresh() { return FAfterRefresh; }
		public void set_AfterRefresh(TDataSetNotifyEvent Value) { FAfterRefresh = Value; }
		public event TDataSetNotifyEvent AfterRefresh { add { set_AfterRefresh(value); } remove { if ((object)get_AfterRefresh() == (object)value) set_AfterRefresh(null); } }
		public TDataSetNotifyEvent get_BeforeScroll() { return FBeforeScroll; }
		public void set_BeforeScroll(TDataSetNotifyEvent Value) { FBeforeScroll = Value; }
		public event TDataSetNotifyEvent BeforeScroll { add { set_BeforeScroll(value); } remove { if ((object)get_BeforeScroll() == (object)value) set_BeforeScroll(null); } }
		public TDataSetNotifyEvent get_AfterScroll() { return FAfterScroll; }
		public void set_AfterScroll(TDataSetNotifyEvent Value) { FAfterScroll = Value; }
		public event TDataSetNotifyEvent AfterScroll { add { set_AfterScroll(value); } remove { if ((object)get_AfterScroll() == (object)value) set_AfterScroll(null); } }
		public TDataSetNotifyEvent get_OnNewRecord() { return FOnNewRecord; }
		public void set_OnNewRecord(TDataSetNotifyEvent Value) { FOnNewRecord = Value; }
		public event TDataSetNotifyEvent OnNewRecord { add { set_OnNewRecord(value); } remove { if ((object)get_OnNewRecord() == (object)value) set_OnNewRecord(null); } }
		public TDataSetNotifyEvent get_OnCalcFields() { return FOnCalcFields; }
		public void set_OnCalcFields(TDataSetNotifyEvent Value) { FOnCalcFields = Value; }
		public event TDataSetNotifyEvent OnCalcFields { add { set_OnCalcFields(value); } remove { if ((object)get_OnCalcFields() == (object)value) set_OnCalcFields(null); } }
		public TDataSetErrorEvent get_OnEditError() { return FOnEditError; }
		public void set_OnEditError(TDataSetErrorEvent Value) { FOnEditError = Value; }
		public event TDataSetErrorEvent OnEditError { add { set_OnEditError(value); } remove { if ((object)get_OnEditError() == (object)value) set_OnEditError(null); } }
		public TDataSetErrorEvent get_OnPostError() { return FOnPostError; }
		public void set_OnPostError(TDataSetErrorEvent Value) { FOnPostError = Value; }
		public event TDataSetErrorEvent OnPostError { add { set_OnPostError(value); } remove { if ((object)get_OnPostError() == (object)value) set_OnPostError(null); } }
		public TDataSetErrorEvent get_OnDeleteError() { return FOnDeleteError; }
		public void set_OnDeleteError(TDataSetErrorEvent Value) { FOnDeleteError = Value; }
		public event TDataSetErrorEvent OnDeleteError { add { set_OnDeleteError(value); } remove { if ((object)get_OnDeleteError() == (object)value) set_OnDeleteError(null); } }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DataSetFactory : ClassReference
		{
			public static DataSetFactory Instance;

			public DataSetFactory()
			{
				FInstanceTypeHandle = typeof(TDataSet).TypeHandle;
			}

			static DataSetFactory()
			{
				Instance = new TDataSet.DataSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDataSet).TypeHandle);
			}

			public virtual object CreateInstance(Component AOwner)
			{
				return Activator.CreateInstance(InstanceType(), new object[] { AOwner });
			}
		}
	}
}
