/*
 * Extends an Oracle query dataset with expanded fields, a view mode and event-driven refresh. When
 * Expand is on, CreateFieldDefs appends fields from a second record set, FRecordData, numbered
 * from 10000, and the field accessors send any FieldNo at or above 10000 to two private expand
 * buffers instead of the base record. A one-byte flag appended to each record buffer marks whether
 * the active record has expanded data loaded. View, Post and Cancel move SmartState between
 * dsState and dsView. SmartRefresh registers the dataset with OraSmart, so that SmartAlerter can
 * call DoSmartRefresh when a listed event arrives.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{

[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraSmart")]
public partial class TCustomSmartQuery : TCustomOraQuery
{
	/// <summary>
	/// CheckInactive means only a closed dataset may change Expand. Turning it on switches
	/// CachedUpdates off, and SetCachedUpdates switches Expand off, so the two are never on
	/// together.
	/// </summary>
	internal void SetExpand(bool Value)
	{
		if (Value != FExpand)
		{
			CheckInactive();
			if (Value)
				CachedUpdates = false;
			FExpand = Value;
		}
	}

	/// <summary>
	/// While open, the old registration is dropped before the value changes and a new one is made
	/// after it. When closed, only the field changes, and InternalOpen registers later.
	/// </summary>
	internal void SetSmartRefresh(bool Value)
	{
		if (Value != FSmartRefresh)
		{
			if (FSmartRefresh && Active)
				OraSmart.UnregisterDataSet(this);
			FSmartRefresh = Value;
			if (FSmartRefresh && Active)
				OraSmart.RegisterDataSet(this, FDependEvents);
		}
	}

	/// <summary>
	/// OraSmart receives the event list at registration, so an open, registered dataset is
	/// unregistered and registered again to hand over the new list.
	/// </summary>
	internal void SetDependEvents([In] string Value)
	{
		FDependEvents = Value;
		if (FSmartRefresh && Active)
		{
	OraSmart.UnregisterDataSet(this);
	OraSmart.RegisterDataSet(this, FDependEvents);
		}
	}

	internal bool GetCachedUpdates()
	{
		bool Result;
		Result = base.CachedUpdates;
		return Result;
	}

	/// <summary>
	/// Turning cached updates on first sets Expand false through SetExpand, which raises via
	/// CheckInactive if the dataset is open with Expand on.
	/// </summary>
	internal void SetCachedUpdates([In] bool Value)
	{
		if (Value != CachedUpdates)
		{
			if (Value)
				Expand = false;
			base.CachedUpdates = Value;
		}
	}

	internal bool GetFullRefresh()
	{
		bool Result;
		Result = Options.FullRefresh;
		return Result;
	}

	internal void SetFullRefresh(bool Value)
	{
		Options.FullRefresh = Value;
	}

	/// <summary>
	/// Makes the base create a TSmartDataSetService; SetDataSetService then keeps a typed reference
	/// to it in FDataSetService for the expand logic.
	/// </summary>
	protected internal override TDataSetService.DataSetServiceFactory GetDataSetServiceClass()
	{
		TDataSetService.DataSetServiceFactory Result;
		Result = TSmartDataSetService.SmartDataSetServiceFactory.Prototype;
		return Result;
	}

	protected internal override void SetDataSetService(TDataSetService Value)
	{
		base.SetDataSetService(Value);
		FDataSetService = Value as TSmartDataSetService;
	}

	/// <summary>
	/// GetOptions casts back to this type, so the options must be created as TSmartQueryOptions.
	/// </summary>
	protected internal override TDADataSetOptions CreateOptions()
	{
		TDADataSetOptions Result;
		Result = new TSmartQueryOptions(this);
		return Result;
	}

	protected internal override void InternalOpen()
	{
		base.InternalOpen();

		// The expand flag takes one byte past the end of the base record layout, so each record
		// buffer grows by one. This must follow base.InternalOpen, which fixes FRecBufSize.
		FExpandFlagOfs = (ushort)FRecBufSize;
		FRecBufSize += 1;

		if (FSmartRefresh)
	OraSmart.RegisterDataSet(this, FDependEvents);
	}

	protected internal override void InternalClose()
	{
		// Unregisters before closing, mirroring the registration made in InternalOpen.
		if (FSmartRefresh)
	OraSmart.UnregisterDataSet(this);
		try
		{
	base.InternalClose();
		}
		finally
		{
	// In finally, the expand buffers and FRecordData's fields are released even if the base close
	// throws.
	if (FExpanded)
		FreeExpandRecBufs();
	FRecordData.ClearFields();
	}
	}

	protected internal override void CreateFieldDefs()
	{
		int I;
		TCRFieldDesc CRField = null;
		Devart.Dac.TFieldDesc FieldDesc;
		OraConnection vLocalData;
		TFieldType FieldType;
		uint FldSize = 0;
		bool IsField;
		TFieldDef FieldDef;

		string SQL = null;

		// Base field defs are built first; expanded fields are appended to the same FieldDefs
		// afterwards.
		base.CreateFieldDefs();
		FRecordData.ClearFields();
		FExpandedFields.Clear();

		vLocalData = TOraUtils.GetIConnection(TOraUtils.OraUtilsFactory.Prototype, this.UsedConnection() as TOraSession);
		this.FRecordData.SetConnection(vLocalData);
		this.FExpandedFieldCount = 0;

		this.FieldDefs.BeginUpdate();
		try
		{
	if (this.FExpand)
	{
		// Without an updating table there is nothing to expand. Returning here still runs
		// EndUpdate in finally, but skips UpdateFieldDefList and FieldDefs.Updated.
		if (this.FDataSetService.UpdatingTableInfoIdx == -1)
			return;

		// PrepareExpandDataSet fills SQL, InitFields builds FRecordData's field list, and that
		// count sizes FExpandedFields.
		this.FDataSetService.PrepareExpandDataSet(true, ref SQL);
		this.FRecordData.InitFields();
		this.FExpandedFields.Capacity = this.FRecordData.FieldCount;

		// move all CRFields for expanded fields
		for (I = 0; I < this.FRecordData.FieldCount; I++)
		{
			// A match means the base query already returns this column. The field is then not
			// added twice, and a null goes into FExpandedFields so list positions stay equal to I.
			if (FRecordData.Fields[I].HasParent())
				CRField = Data.FindField(FRecordData.Fields[I].ActualName) as TCRFieldDesc;
			else
				CRField = Data.FindField(FRecordData.Fields[I].Name) as TCRFieldDesc;

			// avoid dublicate field names
			if (CRField == null)
			{
				FieldDesc = this.FRecordData.Fields[I];

				CRField = new TCRFieldDesc();
				CRField.Assign(FRecordData.Fields[I]);
				CRField.FieldNo = (ushort)(10000 + I);
				CRField.TableInfo = this.FDataSetService.UpdatingTableInfo;
				if (FRecordData.Fields[I].HasParent())
					CRField.ParentField = this.Data.FindField(FRecordData.Fields[I].ParentField.ActualName);

				this.FExpandedFields.Add(CRField);

				// A field already present under this name gets no new FieldDef.
				if (this.FieldCount > 0)
					IsField = this.FindField(FRecordData.Fields[I].Name) != null;
				else
					IsField = false;

				// add field definition to FieldDefs
				if (!IsField)
				{
					FieldType = this.GetFieldType(FieldDesc.DataType);
					FldSize = 0;
					if (FieldType == TFieldType.ftString)
						FldSize = (uint)(FieldDesc.Size - 1);
					if (FieldType != TFieldType.ftUnknown)
					{
						FieldDef = new TFieldDef(this.FieldDefs, FieldDesc.Name, FieldType, (int)(FldSize), FieldDesc.Required, 10000 + I);
						FieldDef.InternalCalcField = true;
					}
				}
			}
			else
				this.FExpandedFields.Add(null);
		}
	}
		}
		finally
		{
	this.FieldDefs.EndUpdate();
		}
		this.UpdateFieldDefList();
		this.FieldDefs.Updated = true;
	}

	protected internal override void SetFieldData(TField Field, IntPtr Buffer)
	{
		// Expanded fields are validated and written into FExpandRecBuf. This is allowed only while
		// buffers are allocated and the active record carries the expand flag; otherwise an
		// exception is raised.
		if (Field.FieldNo < 10000)
		{
			base.SetFieldData(Field, Buffer);
			return;
		}

		Field.Validate(Buffer);

		{
	IntPtr ActiveBuf = ActiveBuffer();
	if (ActiveBuf == IntPtr.Zero)
		Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraSmart.pas", 907);

	if (FExpanded && GetExpandFlag(ActiveBuf))
	{
		FRecordData.PutField((ushort)(Field.FieldNo - 10000 + 1), FExpandRecBuf, Buffer, false);
		if (!(State == TDataSetState.dsCalcFields || State == TDataSetState.dsFilter || State == TDataSetState.dsNewValue))
			DataEvent(TDataEvent.deFieldChange, Field);
	}
	else
		throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SCannotWriteExpandedField"));
		}
	}

	protected internal override void SetUpdatingTable([In] string Value)
	{
		// With empty SQL text and a non-empty table, a default SELECT is generated. For table EMP,
		// not read-only and no KeyFields, it is "SELECT T.*, T.RowId FROM EMP T"; read-only or
		// keyed queries omit RowId. The inherited setter runs in every case.
		if (CompareStr(Value, FUpdatingTable) != 0)
		{
			FUpdatingTable = SysUtils.Trim(Value);
			if (CompareStr(SysUtils.Trim(SQL.Text), "") == 0 && CompareStr(UpdatingTable, "") != 0)
			{
	string NewSQL = "SELECT T.*";
	if (!ReadOnly && CompareStr(KeyFields, "") == 0)
		NewSQL = NewSQL + ", T.RowId";
	NewSQL = NewSQL + " FROM " + UpdatingTable + " T";
	SQL.Text = NewSQL;
			}
		}
		base.SetUpdatingTable(Value);
	}

	protected internal override IntPtr AllocRecordBuffer()
	{
		IntPtr Result;

		// A fresh buffer starts with the flag cleared, so GetExpandFlag finds a valid marker in
		// it.
		Result = base.AllocRecordBuffer();

		SetExpandFlag(Result, false);

		return Result;
	}

	protected internal bool GetExpandFlag(IntPtr RecBuf)
	{
		bool Result;

		// Only the two marker bytes written by SetExpandFlag are accepted. Any other byte value
		// returns false and raises an assertion.
		if (Marshal.ReadByte(RecBuf,FExpandFlagOfs) == 221)
			Result = true;
		else if (Marshal.ReadByte(RecBuf,FExpandFlagOfs) == 17)
			Result = false;
		else
		{
	Result = false;
	Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraSmart.pas", 814);
		}

		return Result;
	}

	protected internal void SetExpandFlag(IntPtr RecBuf, bool Value)
	{
		if (Value)
			Marshal.WriteByte(RecBuf,FExpandFlagOfs,(byte)221);
		else
			Marshal.WriteByte(RecBuf,FExpandFlagOfs,(byte)17);
	}

	/// <summary>
	/// Allocates the current and old-value expand records in FRecordData's layout. The assertion
	/// requires that none are held, so each call must be paired with FreeExpandRecBufs, as Post,
	/// Cancel, InternalClose and View's error path do.
	/// </summary>
	protected internal void AllocExpandRecBufs()
	{
		if (FExpanded)
	Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraSmart.pas", 828);

		FRecordData.AllocRecBuf(ref FExpandRecBuf);
		FRecordData.AllocRecBuf(ref FOldExpandRecBuf);

		FExpanded = true;
	}

	protected internal void FreeExpandRecBufs()
	{
		if (!FExpanded)
	Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraSmart.pas", 838);

		FRecordData.FreeRecBuf(FExpandRecBuf);
		FRecordData.FreeRecBuf(FOldExpandRecBuf);

		FExpanded = false;
	}

	/// <summary>
	/// For a new record with Expand on, the expand record set is opened and both buffers are
	/// allocated and initialized empty. The record is then flagged so that expanded fields can be
	/// written during insert. The SQL monitor gets a start call before opening and an end call
	/// after.
	/// </summary>
	protected internal override void InitRecord(IntPtr Buffer)
	{
		base.InitRecord(Buffer);

		string SQL = null;
		TOraSQLMonitor.OraSQLMonitorClassInfo MonitorParams;
		uint BP = 0;
		if (FExpand)
		{
			FDataSetService.PrepareExpandDataSet(true, ref SQL);

			MonitorParams = TOraSQLMonitor.OraSQLMonitorClassInfo.Prototype;
			if (TCustomDASQLMonitor.HasMonitor(MonitorParams) || Debug)
				TCustomDASQLMonitor.SQLExecute(MonitorParams, this, SQL, null, "Expand", ref BP, true);

			FRecordData.Open();
			AllocExpandRecBufs();
			FRecordData.InitRecord(FExpandRecBuf);
			FRecordData.InitRecord(FOldExpandRecBuf);
			SetExpandFlag(Buffer, true);

			if (TCustomDASQLMonitor.HasMonitor(MonitorParams) || Debug)
				TCustomDASQLMonitor.SQLExecute(MonitorParams, this, SQL, null, "Expand", ref BP, false);
		}
	}

	/// <summary>
	/// Nothing is written in view mode, because the base post runs only in dsState. An assigned
	/// RefreshFields handler runs first, with ReadOnly cleared on data fields so it can assign
	/// them; the previous values return in finally.
	/// </summary>
	protected internal override void InternalPost()
	{
		ReadOnlyFlags SavedFlags = default(ReadOnlyFlags);
		if (SmartState == TSmartState.dsState)
		{
	if (FRefreshFields != null)
	{
		DisableControls();
		try
		{

		SaveFieldsReadOnly(this, ref SavedFlags); // save read-only state of fields

		FRefreshFields(this);
		}
		finally
		{
	
		RestoreFieldsReadOnly(ref SavedFlags, this);

		EnableControls();
		}
	}
	
	base.InternalPost();
		}

		IntPtr ActiveBuf = ActiveBuffer();
		SetExpandFlag(ActiveBuf, false);
	}

	/// <summary>
	/// Cancel has already set FSmartState to dsState, so the earlier state is read from
	/// OraSmart.OldSmartState. The base cancel runs only if the dataset was not in view mode.
	/// </summary>
	protected internal override void InternalCancel()
	{
		if (OraSmart.OldSmartState == TSmartState.dsState)
	base.InternalCancel();
	
		IntPtr ActiveBuf = ActiveBuffer();
		SetExpandFlag(ActiveBuf, false);
	}

	/// <summary>
	/// Base refresh logic never refreshes expanded fields from the server.
	/// </summary>
	protected internal override bool CanRefreshField(TField Field)
	{
		bool Result = (Field.FieldNo < 10000);

		return Result;
	}

	/// <summary>
	/// On top of the base checks, editing is refused in view mode and with a scrollable cursor.
	/// </summary>
	protected internal override bool GetCanModify()
	{
		int Result_;

		if (!base.GetCanModify() || SmartState != TSmartState.dsState || Options.get_ScrollableCursor())
			Result_ = 0;
		else
			Result_ = 1;

		bool Result = Result_ != 0;

		return Result;
	}

	/// <summary>
	/// A refresh arriving during edit or insert is deferred through FNeedSmartRefresh, and Post or
	/// Cancel call this again afterwards. Otherwise the dataset refreshes, AfterSmartRefresh runs
	/// and the pending flag clears.
	/// </summary>
	protected internal void DoSmartRefresh()
	{
		TDataSetState FState = State;
		if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert)
	FNeedSmartRefresh = true;
		else
		{
			Refresh();
			if (FAfterSmartRefresh != null)
		FAfterSmartRefresh(this);
			FNeedSmartRefresh = false;
		}
	}

	protected internal void SmartChanged()
	{
		// Lets datasets whose DependEvents match RefreshEvent refresh themselves; AutoCommit is
		// passed along.
		OraSmart.SendRefreshEvent(this, RefreshEvent, AutoCommit);
	}

	protected internal override void SetName([In] [TComponentName] string NewName)
	{
		// Values that still equal the old name, truncated to 30 characters, follow a rename:
		// renaming SmartQuery1 to Orders turns DependEvents "SmartQuery1" into "Orders".
		// DependEvents goes through its setter, so an active registration is renewed.
		if (CompareStr(FRefreshEvent, Copy(Name, 1, 30)) == 0)
	FRefreshEvent = Copy(NewName, 1, 30);
		if (CompareStr(FDependEvents, Copy(Name, 1, 30)) == 0)
	DependEvents = Copy(NewName, 1, 30);

		base.SetName(NewName);
	}

	protected internal override void AssignTo(MarshalByRefObject Dest)
	{
		base.AssignTo(Dest);

		// Dest is closed first because SetExpand requires an inactive dataset.
		if (Dest is TCustomSmartQuery)
		{
	if (FExpand != ((TCustomSmartQuery)Dest).Expand)
	{
		((TCustomSmartQuery)Dest).Close();
		((TCustomSmartQuery)Dest).Expand = Expand;
	}
	
	((TCustomSmartQuery)Dest).UpdatingTable = UpdatingTable;
		}
	}

	protected internal TSmartQueryOptions GetOptions()
	{
		TSmartQueryOptions Result;
		Result = base.Options as TSmartQueryOptions;
		return Result;
	}

	protected internal void SetOptions(TSmartQueryOptions Value)
	{
		Options.Assign(Value);
	}

	public TCustomSmartQuery(System.ComponentModel.Component Owner) : base(Owner)
	{
		// The expand record set and field list are created here and freed in Dispose. Expand,
		// SmartRefresh and the expand buffers start off, with SmartState dsState.
		FExpandedFields = new Devart.Dac.TFieldDescs();
		LockMode = TLockMode.lmLockImmediate;
		FExpand = false;
		FRecordData = new OraRecordSet();
		int TmpDeletedFlagValue = 1;
		FRecordData.SetProp(21, TmpDeletedFlagValue);
		FExpandRecBuf = IntPtr.Zero;
		FOldExpandRecBuf = IntPtr.Zero;
		FExpanded = false;
		FSmartState = TSmartState.dsState;
		FSmartRefresh = false;
		FNeedSmartRefresh = false;

	}

	public override void Dispose()
	{
		// Disposed_ keeps a second Dispose from freeing the record set and list again.
		if (!Disposed_)
		{
	base.Dispose();
	FRecordData.Free();
	FExpandedFields.Free();

	Disposed_ = true;
		}
	}

	public override Devart.Dac.TFieldDesc GetFieldDesc([In] TField Field)
	{
		Devart.Dac.TFieldDesc Result;

		// An expanded entry may be null where its column was already in the base query.
		if (Field.FieldNo < 10000)
			Result = base.GetFieldDesc(Field);
		else
			Result = FExpandedFields[Field.FieldNo - 10000];

		return Result;
	}

	public override Devart.Dac.TFieldDesc GetFieldDesc([In] int FieldNo)
	{
		Devart.Dac.TFieldDesc Result;
		if (FieldNo < 10000)
			Result = base.GetFieldDesc(FieldNo);
		else
			Result = FExpandedFields[FieldNo - 10000];
		return Result;
	}
	
	public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
	{
		TStream Result = null;

		// Expanded blob fields cannot be streamed, so a database error naming the field is raised
		// for them.
		if (Field.FieldNo < 10000)
			Result = base.CreateBlobStream(Field, Mode);
		else
		{
	Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SBlobNotExpanded"), new object[] { Field.DisplayName }, null);
		}
		return Result;
	}

	public override bool GetFieldData(TField Field, IntPtr Buffer)
	{
		bool Result = false;

		// Expanded fields are read from FOldExpandRecBuf in dsOldValue and from FExpandRecBuf
		// otherwise. On a record without expanded data they read as null, returning false.
		if (Field.FieldNo < 10000)
			Result = base.GetFieldData(Field, Buffer);
		else
		{
			bool TmpNullValue = false;
	{
		IntPtr ActiveBuf = ActiveBuffer();
		if (ActiveBuf == IntPtr.Zero)
			Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraSmart.pas", 883);

		if (FExpanded && GetExpandFlag(ActiveBuf))
		{
			IntPtr Source;
			if (State == TDataSetState.dsOldValue)
				Source = FOldExpandRecBuf;
			else
				Source = FExpandRecBuf;
			FRecordData.GetField((ushort)(Field.FieldNo - 10000 + 1), Source, Buffer, ref TmpNullValue);
			Result = !TmpNullValue;
		}
		else
	Result = false;
		}
		}

		return Result;
	}
	public override void Post()
	{
		// After the base post, view mode ends. Loaded expand buffers are freed and the record set
		// closed when a field can be modified, and a deferred smart refresh then runs.
		base.Post();
		if (SmartState == TSmartState.dsView)
	FSmartState = TSmartState.dsState;
		if (FExpanded && FDataSetService.IsAnyFieldCanBeModified)
		{
	FreeExpandRecBufs();
	FRecordData.Close();
		}
		if (FNeedSmartRefresh)
	DoSmartRefresh();
	}
	
	public override void Cancel()
	{
		// The earlier state is stored for InternalCancel and is put back if the base cancel
		// throws.
		OraSmart.OldSmartState = FSmartState;
		if (SmartState == TSmartState.dsView)
	FSmartState = TSmartState.dsState;
		
		try
		{
	base.Cancel();
		}
		catch (System.Exception)
		{
	FSmartState = OraSmart.OldSmartState;
	throw;
		}
		
		if (FExpanded && FDataSetService.IsAnyFieldCanBeModified)
		{
	FreeExpandRecBufs();
	FRecordData.Close();
		}

		if (FNeedSmartRefresh)
	DoSmartRefresh();
	}

	
	/// <summary>
	/// Does nothing during edit or insert and forces browse mode. When Expand is on and a field can
	/// be modified, it runs the expand SQL and loads the record into FExpandRecBuf, with a copy in
	/// FOldExpandRecBuf. The dataset then enters dsEdit with SmartState dsView, where GetCanModify
	/// is false until Post or Cancel.
	/// </summary>
	public void View()
	{
		TDataSetState FState = State;
		if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert)
	return;
		
		if (SmartState != TSmartState.dsView)
		{
	CheckBrowseMode();
	
	if (Expand && FDataSetService.IsAnyFieldCanBeModified)
	{

		string SQL = null;
		TOraSQLMonitor.OraSQLMonitorClassInfo MonitorParams;
		IntPtr ActiveBuf;
		uint BP = 0;

		FDataSetService.PrepareExpandDataSet(false, ref SQL);

		MonitorParams = TOraSQLMonitor.OraSQLMonitorClassInfo.Prototype;
		if (TCustomDASQLMonitor.HasMonitor(MonitorParams) || Debug)
			TCustomDASQLMonitor.SQLExecute(MonitorParams, this, SQL, null, "Expand", ref BP, true);

		FRecordData.Open();
		AllocExpandRecBufs();
		try
		{
			// it return end of file, but dataset have a record
			FRecordData.GetNextRecord(FExpandRecBuf);
			FRecordData.GetRecord(FOldExpandRecBuf);
		}
		catch (System.Exception)
		{
			// Freeing before rethrowing lets a later View allocate again without tripping the
			// assertion in AllocExpandRecBufs.
			FreeExpandRecBufs();
			FRecordData.Close();
			throw;
		}

		if (TCustomDASQLMonitor.HasMonitor(MonitorParams) || Debug)
			TCustomDASQLMonitor.SQLExecute(MonitorParams, this, SQL, null, "Expand", ref BP, false);

		ActiveBuf = ActiveBuffer();
		SetExpandFlag(ActiveBuf, true);
	}

	SetState(TDataSetState.dsEdit);
	FSmartState = TSmartState.dsView;
	DataEvent(TDataEvent.deRecordChange, null);
		}
	}
	
	public override int GetDataType([In] string FieldName)
	{
		int Result = 0;
		TField Field = FindField(FieldName);
		// Expanded fields take their type from Data.Fields; unknown names go to the inherited
		// method.
		if (!(Field != null && Field.FieldNo >= 10000))
			Result = base.GetDataType(FieldName);
		else
			Result = Data.Fields.FieldByName(FieldName).DataType;
		return Result;
	}



   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public bool Expand
	{
		get
		{
			bool Result = FExpand;
			return Result;
		}
		set
		{
			SetExpand(value);
		}
	}
   

   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public TSmartState SmartState
	{
		get
		{
			TSmartState Result = FSmartState;
			return Result;
		}
	}
   

   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public bool FullRefresh
	{
		get
		{
			bool Result = GetFullRefresh();
			return Result;
		}
		set
		{
			SetFullRefresh(value);
		}
	}
   

   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public bool SmartRefresh
	{
		get
		{
			bool Result = FSmartRefresh;
			return Result;
		}
		set
		{
			SetSmartRefresh(value);
		}
	}
   

   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public string RefreshEvent
	{
		get
		{
			string Result = FRefreshEvent;
			return Result;
		}
		set
		{
			FRefreshEvent = value;
		}
	}


   /// <summary>
   /// AfterSmartRefresh holds one handler only. Adding replaces any previous handler, and removing
   /// clears it only when the same handler is passed.
   /// </summary>
   [MethodImpl(MethodImplOptions.Synchronized)]
	public TDataSetNotifyEvent get_AfterSmartRefresh()
	{
		TDataSetNotifyEvent Result = FAfterSmartRefresh;
		return Result;
	}

   [MethodImpl(MethodImplOptions.Synchronized)]
	public void set_AfterSmartRefresh(TDataSetNotifyEvent Value)
	{
		FAfterSmartRefresh = Value;
	}
   
   
   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public event TDataSetNotifyEvent AfterSmartRefresh
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			set_AfterSmartRefresh(value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			if ( get_AfterSmartRefresh() == value )
				set_AfterSmartRefresh(null);
		}
	}


   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public string DependEvents
	{
		get
		{
			string Result = FDependEvents;
			return Result;
		}
		[param: In]
		set
		{
			SetDependEvents(value);
		}
	}


   /// <summary>
   /// RefreshFields works the same way with a single handler; InternalPost calls it before posting
   /// in dsState.
   /// </summary>
   [MethodImpl(MethodImplOptions.Synchronized)]
	public TDataSetNotifyEvent get_RefreshFields()
	{
		TDataSetNotifyEvent Result = FRefreshFields;
		return Result;
	}

   [MethodImpl(MethodImplOptions.Synchronized)]
	public void set_RefreshFields(TDataSetNotifyEvent Value)
	{
		FRefreshFields = Value;
	}
   
   
   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public event TDataSetNotifyEvent RefreshFields
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			set_RefreshFields(value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			if ( get_RefreshFields() == value )
				set_RefreshFields(null);
		}
	}


   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public bool CachedUpdates
	{
		get
		{
			bool Result = GetCachedUpdates();
			return Result;
		}
		[param: In]
		set
		{
			SetCachedUpdates(value);
		}
	}
   

   // '(BrowsableAttribute = false)'.
   [System.ComponentModel.BrowsableAttribute(false)]
	public TSmartQueryOptions Options
	{
		get
		{
			TSmartQueryOptions Result = GetOptions();
			return Result;
		}
		set
		{
			SetOptions(value);
		}
	}



	static TCustomSmartQuery()
	{
		// Forces the OraSmart unit's static initialization, since this class uses its registration
		// calls and shared state.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
	}

	private static int CompareStr(string S1, string S2)
	{
		// Null counts as empty, so a null string compares equal to "".
		return String.CompareOrdinal(S1 ?? "", S2 ?? "");
	}

	private static string Copy(string S, int Index, int Count)
	{
		// Index is 1-based; out-of-range input gives "", and Count is clipped to the end.
		// Copy("SmartQuery1", 1, 30) returns all 11 characters.
		if (S == null || Index < 1 || Index > S.Length || Count <= 0)
			return "";
		if (Count > S.Length - Index + 1)
			Count = S.Length - Index + 1;
		return S.Substring(Index - 1, Count);
	}

private static void SaveFieldsReadOnly([In] TCustomSmartQuery Self, [In] ref ReadOnlyFlags Flags)
{
	{
		// The flag array is resized to the current field count, keeping existing entries, so it
		// can be indexed by field position.
		bool[] Source = Flags.SaveReadOnly;
		int K = Self.Fields.Count;

		int Len = K;
		if (K < 0)
			Len = 0;
		bool[] Dest = new bool[Len];
		if (K > 0 && Source != null)
		{
			int CopyLen;
			if ((CopyLen = Source.Length) > K)
				CopyLen = K;
			if (CopyLen > 0)
				System.Array.Copy(Source, Dest, CopyLen);
		}

		Flags.SaveReadOnly = Dest;
	}

	Self.DisableControls();

	int Cnt = Self.FieldCount;
	for (int I = 0; I < Cnt; I++)
	{
		// Only data fields are saved and made writable; slots for other field kinds keep their
		// previous values.
		if (Self.Fields[I].FieldKind == TFieldKind.fkData)
		{
			Flags.SaveReadOnly[I] = Self.Fields[I].ReadOnly;
			Self.Fields[I].ReadOnly = false;
		}
	}

	Self.EnableControls();

}

/// <summary>
/// Restores by field position, so the field list must not change between save and restore; the
/// array is emptied afterwards.
/// </summary>
private static void RestoreFieldsReadOnly([In] ref ReadOnlyFlags Flags, [In] TCustomSmartQuery Self)
{
	Self.DisableControls();

	int Cnt = Self.FieldCount;
	for (int I = 0; I < Cnt; I++)
	{
		if (Self.Fields[I].FieldKind == TFieldKind.fkData)
			Self.Fields[I].ReadOnly = Flags.SaveReadOnly[I];
	}

	Self.EnableControls();

	Flags.SaveReadOnly = new bool[0];

}
	[CLSCompliant(false), ComVisible(false)]
	public partial class QueryFactory : TCustomOraQuery.QueryMetaclass
	{
		/// <summary>
		/// Prototype is the single factory instance, built by the static constructor;
		/// DefaultFactory and QueryInstance return that same object.
		/// </summary>
		public static new QueryFactory Prototype;
		public static QueryFactory DefaultFactory => Prototype;
		public static QueryFactory QueryInstance => Prototype;
		public QueryFactory()
		{
			FInstanceTypeHandle = typeof(TCustomSmartQuery).TypeHandle;
			FClassParent = TCustomOraQuery.QueryMetaclass.Prototype;
		}

		static QueryFactory()
		{
			Prototype = new TCustomSmartQuery.QueryFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomSmartQuery).TypeHandle);
		}

		/// <summary>
		/// Each call builds a new TCustomSmartQuery for the given owner.
		/// </summary>
		public override System.Object CreateInstance(System.ComponentModel.Component Owner)
      {
         System.Object Result = new TCustomSmartQuery(Owner);
         return Result;
      }


	}

}

internal partial class SmartAlerter : TOraAlerter
{
	/// <summary>
	/// Every registered entry with a dataset and a DependEvents string containing EventName gets a
	/// smart refresh. With "ORDERS,ITEMS", an event named "ITEMS" matches, and so would "ORD".
	/// </summary>
	protected internal override void DoOnEvent([In] string EventName, [In] string Message)
	{
		int Cnt = OraSmart.RefreshInfoList.Count;
		for (int I = 0; I < Cnt; I++)
		{
			if (Elrevia.Delphi.Units.System.Pos(EventName, (OraSmart.RefreshInfoList.get_Items(I) as DelphiObjectBase).DependEvents) > 0 && (OraSmart.RefreshInfoList.get_Items(I) as DelphiObjectBase).DataSet != null)
				(OraSmart.RefreshInfoList.get_Items(I) as DelphiObjectBase).DataSet.DoSmartRefresh();
		}
	}

	static SmartAlerter()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
	}

	public SmartAlerter(System.ComponentModel.Component Owner) : base(Owner)
	{
	}

	[CLSCompliant(false), ComVisible(false)]
	protected internal partial class AlerterFactory : TOraAlerter.AlerterFactory
	{
		/// <summary>
		/// Prototype is the single alerter factory, created in the static constructor below.
		/// </summary>
		public static new AlerterFactory Prototype;
		public AlerterFactory()
		{
			FInstanceTypeHandle = typeof(SmartAlerter).TypeHandle;
			FClassParent = TOraAlerter.AlerterFactory.Prototype;
		}

		static AlerterFactory()
		{
			Prototype = new SmartAlerter.AlerterFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SmartAlerter).TypeHandle);
		}

		/// <summary>
		/// Each call builds a new SmartAlerter for the given owner.
		/// </summary>
		public override System.Object CreateInstance(System.ComponentModel.Component Owner)
      {
         System.Object Result = new SmartAlerter(Owner);
         return Result;
      }


	}

}
}
