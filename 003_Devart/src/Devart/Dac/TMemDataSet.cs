/*
 * Implements an in-memory dataset component on top of the TDataSet base class. The records live in
 * a TData/TMemData record set held in Data, and each base-class request (open, navigate, read or
 * write a field, post, cancel, filter, bookmark) is turned into calls on that object. Each record
 * buffer given to the base class holds the record data, an optional area for calculated fields, a
 * TRecInfo block and a bookmark, at offsets computed in InternalOpen. Record-set modification and
 * cache callbacks are forwarded to the updater of a TDataSetService that a factory creates.
 * Master/detail linking filters this dataset locally by the current master record, optionally
 * delayed by a timer. Cached-update processing and DeferredPost swap in private buffers, which
 * GetActiveRecBuf then returns for new and old values.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Devart.Dac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.MemDS")]
	public partial class TMemDataSet : TDataSet
	{
		/// <summary>
		/// Record set that stores the rows. The constructor creates it through CreateIRecordSet,
		/// and SetIRecordSet configures it. Most methods assert that it is not null before they use
		/// it.
		/// </summary>
		public TData Data;
		/// <summary>
		/// Service object made by the factory from GetDataSetServiceClass. Its FUpdater receives
		/// the record-set modification callbacks, and it also supplies field classes, number ranges
		/// and XML output.
		/// </summary>
		protected internal TDataSetService FDataSetService;
		/// <summary>
		/// Link to the master data source. MasterSource, GetDataSource and IsMasterDatasetActive
		/// all read its DataSource.
		/// </summary>
		protected internal TDADetailDataLink FDataLink;
		/// <summary>
		/// Created on first use by CheckRefreshDetailTimer. When its interval is non-zero,
		/// MasterRecordChanged restarts it instead of refreshing the detail rows at once.
		/// </summary>
		protected internal Elrevia.Vcl.TTimer FDetailRefreshTimer;
		/// <summary>
		/// Value last given to DetailDelay. SetDetailDelay also copies it into the timer interval.
		/// </summary>
		protected internal int FDetailDelay;
		/// <summary>
		/// Master and detail field lists, read pair by pair with ExtractFieldName. If either list
		/// is empty, the dataset counts as not connected to its master.
		/// </summary>
		protected internal string FMasterFields = "";
		protected internal string FDetailFields = "";
		/// <summary>
		/// Mirrors Data.CachedUpdates. It can only change while the dataset is closed.
		/// </summary>
		protected internal bool FCachedUpdates;
		protected internal bool FLocalUpdate;
		/// <summary>
		/// Cached-update record kinds that stay visible. ConvertUpdateRecordTypes turns it into
		/// Data.FilterItemTypes.
		/// </summary>
		protected internal TUpdateRecordTypes FUpdateRecordTypes;
		protected internal string FIndexFieldNames = "";
		/// <summary>
		/// When true (the default), the Required flag of each data descriptor is carried into its
		/// field def.
		/// </summary>
		protected internal bool FLocalConstraints;
		/// <summary>
		/// When true, InternalOpen asks the service to set a number range on every field def.
		/// </summary>
		protected internal bool FNumberRange;
		/// <summary>
		/// When true (the default), calculated and lookup fields get descriptors in Data through
		/// DoGetCachedFields and are read and written through Data. Otherwise their values live in
		/// a raw area after RecordSize.
		/// </summary>
		protected internal bool FCreateCalcFieldDescs;
		/// <summary>
		/// When true, calculated descriptors are marked fdkCached and GetRecord skips
		/// GetCalcFields.
		/// </summary>
		protected internal bool FCacheCalcFields;
		/// <summary>
		/// Pairs each calculated or lookup TField with the descriptor DoGetCachedFields made for
		/// it. SetFieldData and GetFieldData search it from the start.
		/// </summary>
		protected internal TCalcFieldDescMapping[] FCalcFieldsMapping;
		/// <summary>
		/// Buffer layout offsets and total size, all computed in InternalOpen; see the worked
		/// example there.
		/// </summary>
		protected internal int FRecInfoOfs;
		protected internal int FBookmarkOfs;
		protected internal int FRecBufSize;
		/// <summary>
		/// Scratch buffer for the old version of the current record. OpenCursor allocates it,
		/// InitRecord resets it, and each GetOldRecord call overwrites it.
		/// </summary>
		protected internal IntPtr FOldRecBuf;
		/// <summary>
		/// Record under test while RecordFilter runs. GetActiveRecBuf returns it in dsFilter state.
		/// </summary>
		protected internal IntPtr FFilterBuffer;
		/// <summary>
		/// Copy of the record taken by DeferredPost. It is returned as the old value while
		/// FInDeferredPost is set.
		/// </summary>
		protected internal IntPtr OldDeferredPostBuf;
		/// <summary>
		/// Buffers lent to Data during ApplyUpdates and CommitUpdates. They are read as the new and
		/// old values while FInCacheProcessing is set.
		/// </summary>
		protected internal IntPtr NewCacheRecBuf;
		protected internal IntPtr OldCacheRecBuf;
		protected internal bool FInCacheProcessing;
		protected internal bool FInDeferredPost;
		/// <summary>
		/// Set by InternalEdit and InternalInsert and cleared on post, cancel, delete and close.
		/// CloseCursor uses them to know which active buffer still holds complex fields.
		/// </summary>
		protected internal bool FInEditing;
		protected internal bool FInInserting;
		/// <summary>
		/// Lets SetFieldData write read-only fields while default expressions are being applied.
		/// </summary>
		protected internal bool FInSettingDefaultExpressionValues;
		/// <summary>
		/// When set, GetRecord adds a reference to the complex fields of each fetched record, and
		/// FreeRefBuffers releases them on every buffer.
		/// </summary>
		protected internal bool FNeedAddRef;
		/// <summary>
		/// Buffers used by the local master/detail filter. In InternalClose, entries whose
		/// NativeBuffer flag is false are freed with FreeHGlobal.
		/// </summary>
		protected internal TLocalMDLink[] FLocalMDLinks;
		/// <summary>
		/// Parent of a nested dataset. UpdateNestedDataSet reads it, and CloseCursor clears it.
		/// </summary>
		protected internal TMemDataSet FParentDataSet;
		/// <summary>
		/// Sum of the parent bookmark bytes at the last parent scroll. Zero means nothing has been
		/// recorded yet.
		/// </summary>
		protected internal int FLastParentPos;
		/// <summary>
		/// Single handlers stored by the event accessors at the end of the class. Adding a handler
		/// replaces the previous one.
		/// </summary>
		protected internal TUpdateErrorEvent FOnUpdateError;
		protected internal TUpdateRecordEvent FOnUpdateRecord;
		/// <summary>
		/// Creates the timer once, owned by this component, disabled and wired to RefreshDetail.
		/// Later calls keep the existing timer.
		/// </summary>
		internal void CheckRefreshDetailTimer()
{
  if (FDetailRefreshTimer == null) {
    FDetailRefreshTimer = new Elrevia.Vcl.TTimer(this);
    FDetailRefreshTimer.Enabled = false;
    FDetailRefreshTimer.OnTimer = RefreshDetail;
  }
}

		/// <summary>
		/// Makes sure a timer exists before its interval is set. MasterRecordChanged only uses the
		/// timer when the interval is non-zero, so a delay of 0 refreshes the detail rows at once.
		/// </summary>
		internal void SetDetailDelay(int Value)
{
  FDetailDelay = Value;
  CheckRefreshDetailTimer();
  FDetailRefreshTimer.Interval = (uint)Value;
}

		/// <summary>
		/// Raises on a circular link, then swaps the source. MDPropertiesChanged runs when the link
		/// is complete either before or after the change, meaning a source is set and both field
		/// lists are non-empty. For example, assigning a source while MasterFields is "ID" and
		/// DetailFields is "MASTER_ID" triggers it, but changing the source while either list is
		/// empty does not.
		/// </summary>
		internal void SetMasterSource(Elrevia.Vcl.TDataSource Value)
{
  bool Changed;
  if (!object.Equals(FDataLink.DataSource, Value)) {
    if (IsLinkedTo(Value))
      Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SCircularDataLink, null);
    Changed = IsConnectedToMaster();
    FDataLink.DataSource = Value;
    if (Changed || IsConnectedToMaster())
      Changed = true;
    else
      Changed = false;
    // Reinstalls or removes the filter callback first, because UseLocalMasterDetailFilter depends
    // on the value just stored.
    SetLocalDetailFilter();
    if (Changed)
      MDPropertiesChanged();
  }
}

		/// <summary>
		/// Same pattern as SetMasterSource for the master field list: an unchanged value does
		/// nothing, and the detail rows are refiltered only if the link was or is complete.
		/// </summary>
		internal void SetMasterFields(string Value)
{
  bool Changed;
  if (Value != FMasterFields) {
    Changed = IsConnectedToMaster();
    FMasterFields = Value;
    if (Changed || IsConnectedToMaster())
      Changed = true;
    else
      Changed = false;
    SetLocalDetailFilter();
    if (Changed)
      MDPropertiesChanged();
  }
}

		/// <summary>
		/// Same pattern for the detail field list. Both lists must be non-empty for
		/// IsConnectedToMaster to be true.
		/// </summary>
		internal void SetDetailFields(string Value)
{
  bool Changed;
  if (Value != FDetailFields) {
    Changed = IsConnectedToMaster();
    FDetailFields = Value;
    if (Changed || IsConnectedToMaster())
      Changed = true;
    else
      Changed = false;
    SetLocalDetailFilter();
    if (Changed)
      MDPropertiesChanged();
  }
}

		/// <summary>
		/// CheckInactive raises while the dataset is open. The value goes to Data when one exists,
		/// and SetIRecordSet copies it to any record set installed later.
		/// </summary>
		internal void SetCachedUpdates(bool Value)
{
  if (FCachedUpdates != Value) {
    CheckInactive();
    FCachedUpdates = Value;
    if (Data != null)
      Data.CachedUpdates = FCachedUpdates;
  }
}

		/// <summary>
		/// Unlike CachedUpdates, this may change while the dataset is open. It is pushed straight
		/// into the record set.
		/// </summary>
		internal void SetLocalUpdate(bool Value)
{
  if (FLocalUpdate != Value) {
    FLocalUpdate = Value;
    if (Data != null)
      Data.LocalUpdate = FLocalUpdate;
  }
}

		/// <summary>
		/// Returns false when there is no record set instead of raising.
		/// </summary>
		internal bool GetUpdatesPending()
{
  bool Result = false;
  if (Data != null)
    Result = Data.UpdatesPending;
  return Result;
}

		internal bool GetPrepared()
{
  bool Result = false;
  if (Data != null)
    Result = Data.Prepared;
  return Result;
}

		/// <summary>
		/// Setting true prepares the record set and builds field defs. Setting false closes the
		/// dataset if needed and unprepares it.
		/// </summary>
		internal void SetPrepared(bool Value)
{
  if (Value)
    Prepare();
  else
    UnPrepare();
}

		/// <summary>
		/// Maps each flag on its own: rtUnmodified to isUnmodified, rtModified to isUpdated,
		/// rtInserted to isAppended, rtDeleted to isDeleted. The constructor default
		/// rtModified|rtInserted|rtUnmodified gives isUpdated|isAppended|isUnmodified, so deleted
		/// records stay hidden. An empty set maps to an empty set.
		/// </summary>
		internal TItemTypes ConvertUpdateRecordTypes(TUpdateRecordTypes Value)
{
  TItemTypes Result = default(TItemTypes);
  if ((Value & TUpdateRecordTypes.rtUnmodified) != ((TUpdateRecordTypes)0))
    Result |= TItemTypes.isUnmodified;
  if ((Value & TUpdateRecordTypes.rtModified) != ((TUpdateRecordTypes)0))
    Result |= TItemTypes.isUpdated;
  if ((Value & TUpdateRecordTypes.rtInserted) != ((TUpdateRecordTypes)0))
    Result |= TItemTypes.isAppended;
  if ((Value & TUpdateRecordTypes.rtDeleted) != ((TUpdateRecordTypes)0))
    Result |= TItemTypes.isDeleted;
  return Result;
}

		/// <summary>
		/// Reading the property raises unless cached updates are on.
		/// </summary>
		internal TUpdateRecordTypes GetUpdateRecordTypes()
{
  TUpdateRecordTypes Result = default(TUpdateRecordTypes);
  CheckCachedUpdateMode();
  Result = FUpdateRecordTypes;
  return Result;
}

		/// <summary>
		/// Requires cached updates. While the dataset is open, a pending edit or insert is posted
		/// if modified and cancelled otherwise, and a key edit is posted. This puts the cursor back
		/// in browse state before the visible item types change and the buffers are resynchronised.
		/// </summary>
		internal void SetUpdateRecordTypes(TUpdateRecordTypes Value)
{
  CheckCachedUpdateMode();
  if (Active) {
    UpdateCursorPos();
    switch (State)
    {
      case Elrevia.Vcl.TDataSetState.dsEdit : 
      case Elrevia.Vcl.TDataSetState.dsInsert : 
      {
        UpdateRecord();
        if (Modified)
          Post();
        else
          Cancel();
      }
      break;
      
      case Elrevia.Vcl.TDataSetState.dsSetKey : 
      {
        Post();
      }
      break;
    }
  }
  // Stored even without a record set, so SetIRecordSet can apply it later.
  FUpdateRecordTypes = Value;
  if (Data != null) {
    Data.FilterItemTypes = ConvertUpdateRecordTypes(Value);
    if (Active)
      Resync(0);
  }
}

		/// <summary>
		/// Needs browse mode while open and syncs the cursor, then hands the names to TMemData. It
		/// resyncs only when the result has at least one index field, so clearing the index leaves
		/// the current buffers in their present order.
		/// </summary>
		internal void SetIndexFieldNames(string Value)
{
  if (Active) {
    CheckBrowseMode();
    UpdateCursorPos();
  }
  if (Data != null) {
    ((TMemData)Data).SetIndexFieldNames(Value);
    if (Active && ((TMemData)Data).IndexFields.Count > 0)
      Resync(0);
  }
  // Kept so SetIRecordSet can apply the index again when the record set is replaced.
  FIndexFieldNames = Value;
}

		/// <summary>
		/// These wrappers re-expose base members with protected internal access and add no
		/// behaviour of their own.
		/// </summary>
		protected internal new bool BookmarkAvailable()
{
  bool Result = false;
  Result = base.BookmarkAvailable();
  return Result;
}

		protected internal new int BookmarkSize
{
  get {
    int Result = default(int);
    Result = base.BookmarkSize;
    return Result;
  }
  set { base.BookmarkSize = value; }
}

		protected internal new void SetModified(bool Value)
{
  base.SetModified(Value);
}

		protected internal new Elrevia.Vcl.TDataSetState SetTempState([In] Elrevia.Vcl.TDataSetState Value)
{
  Elrevia.Vcl.TDataSetState Result = default(Elrevia.Vcl.TDataSetState);
  Result = base.SetTempState(Value);
  return Result;
}

		protected internal new void RestoreState([In] Elrevia.Vcl.TDataSetState Value)
{
  base.RestoreState(Value);
}

		protected internal override void DoBeforeRefresh()
{
  base.DoBeforeRefresh();
}

		protected internal override void DoAfterRefresh()
{
  base.DoAfterRefresh();
}

		/// <summary>
		/// The default record set is a TMemData. Several methods cast Data to TMemData, so a record
		/// set of another class would make those casts throw.
		/// </summary>
		protected internal virtual void CreateIRecordSet()
{
  SetIRecordSet(new TMemData());
}

		protected internal void FreeIRecordSet()
{
  Data?.Free();
}

		/// <summary>
		/// Installs a record set and copies every dataset-level setting into it: cached updates,
		/// local update, sparse arrays, visible item types and index fields. It then points its
		/// modification and cache callbacks at the Do* forwarders. The cached-field callbacks are
		/// attached only when FCreateCalcFieldDescs is already set. The master/detail filter
		/// callback is refreshed at the end, even when Value is null.
		/// </summary>
		protected internal virtual void SetIRecordSet(TData Value)
{
  Data = Value;
  if (Data != null) {
    Data.CachedUpdates = FCachedUpdates;
    Data.LocalUpdate = FLocalUpdate;
    Data.SparseArrays = SparseArrays;
    Data.FilterItemTypes = ConvertUpdateRecordTypes(FUpdateRecordTypes);
    ((TMemData)Data).SetIndexFieldNames(FIndexFieldNames);
    Data.set_OnAppend(new TOnModifyRecord(DoPerformAppend));
    Data.set_OnDelete(new TOnModifyRecord(DoPerformDelete));
    Data.set_OnUpdate(new TOnModifyRecord(DoPerformUpdate));
    Data.set_OnApplyRecord(new TOnApplyRecord(DoApplyRecord));
    Data.set_OnCacheChanged(new TOnModifyRecord(DoCacheChanged));
    Data.set_OnCacheApplied(new TOnModifyRecord(DoCacheApplied));
    Data.set_OnCacheCanceled(new TOnModifyRecord(DoCacheCanceled));
    if (FCreateCalcFieldDescs) {
      ((TMemData)Data).set_OnGetCachedFields(new TOnGetCachedFields(DoGetCachedFields));
      ((TMemData)Data).set_OnGetCachedBuffer(new TOnGetCachedBuffer(DoGetCachedBuffer));
    }
  }
  SetLocalDetailFilter();
}

		/// <summary>
		/// Factory singleton for the service class. CheckDataSetService compares the current
		/// service with this factory's instance type, so a descendant returning another factory
		/// causes the service to be recreated.
		/// </summary>
		protected internal virtual TDataSetService.DataSetServiceFactory GetDataSetServiceClass()
{
  TDataSetService.DataSetServiceFactory Result = default(TDataSetService.DataSetServiceFactory);
  Result = TDataSetService.DataSetServiceFactory.Instance;
  return Result;
}

		/// <summary>
		/// The `as` cast leaves FDataSetService null if the factory returns something that is not a
		/// TDataSetService.
		/// </summary>
		protected internal void CreateDataSetService()
{
  SetDataSetService(GetDataSetServiceClass().CreateInstance(this) as TDataSetService);
}

		protected internal void FreeDataSetService()
{
  FDataSetService?.Free();
  FDataSetService = null;
}

		/// <summary>
		/// Frees the previous service before storing Value. Callers hand ownership of Value to the
		/// dataset.
		/// </summary>
		protected internal virtual void SetDataSetService(TDataSetService Value)
{
  FreeDataSetService();
  FDataSetService = Value;
}

		/// <summary>
		/// Recreates the service when it is null or not an instance of the factory's type.
		/// Type.IsInstanceOfType returns false for null, so a missing service is created here as
		/// well.
		/// </summary>
		protected internal void CheckDataSetService()
{
  if (!GetDataSetServiceClass().InstanceType().IsInstanceOfType(FDataSetService)) {
    FreeDataSetService();
    CreateDataSetService();
  }
}

		/// <summary>
		/// The old-record buffer is allocated after the base open, so it gets the FRecBufSize that
		/// InternalOpen computed. An info-only open skips it. Any earlier buffer is released first.
		/// </summary>
		protected internal override void OpenCursor(bool InfoQuery)
{
  base.OpenCursor(InfoQuery);
  if (!InfoQuery) {
    if (FOldRecBuf != IntPtr.Zero) {
      FreeRecordBuffer(ref FOldRecBuf);
      FOldRecBuf = IntPtr.Zero;
    }
    FOldRecBuf = AllocRecordBuffer();
  }
}

		/// <summary>
		/// Stops pending detail refreshes, releases complex-field objects held by a record still
		/// being inserted or edited, and frees the old-record buffer. FParentDataSet is cleared
		/// even if the base close throws.
		/// </summary>
		protected internal override void CloseCursor()
{
  IntPtr Buffer = default(IntPtr);
  PRecInfo RecInfo;
  bool ComplexFieldsFreed = false;
  if (FDetailRefreshTimer != null)
    FDetailRefreshTimer.Enabled = false;
  if (Data != null) {
    if (Data.HasComplexFields) {
      // If the active buffer holds its own reference, it is released through the flag. Otherwise
      // the later checks still free the complex fields directly, so an interrupted insert or edit
      // does not keep them. Inserts pass true and edits pass false as the WithBlob argument.
      if (FInInserting) {
        Buffer = ActiveBuffer();
        RecInfo = (PRecInfo)(Buffer + FRecInfoOfs);
        if (RecInfo.RefComplexFields) {
          Data.FreeComplexFields(Buffer, true);
          RecInfo.RefComplexFields = false;
          ComplexFieldsFreed = true;
        }
      }
      if (FInEditing) {
        Buffer = ActiveBuffer();
        RecInfo = (PRecInfo)(Buffer + FRecInfoOfs);
        if (RecInfo.RefComplexFields) {
          Data.FreeComplexFields(Buffer, false);
          RecInfo.RefComplexFields = false;
          ComplexFieldsFreed = true;
        }
      }
      if (FInInserting && !ComplexFieldsFreed)
        Data.FreeComplexFields(ActiveBuffer(), true);
      if (FInEditing && !ComplexFieldsFreed)
        Data.FreeComplexFields(ActiveBuffer(), false);
      FInInserting = false;
      FInEditing = false;
    }
    if (FOldRecBuf != IntPtr.Zero) {
      FreeRecordBuffer(ref FOldRecBuf);
      FOldRecBuf = IntPtr.Zero;
    }
  }
  try {
    base.CloseCursor();
  }
  finally {
    FParentDataSet = null;
  }
}

		/// <summary>
		/// Opens the record set, builds field defs and fields, binds them, then computes the record
		/// buffer layout and activates filters and the master/detail filter for the fresh record
		/// set.
		/// </summary>
		protected internal override unsafe void InternalOpen()
{
  int i = 0;
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1020);
  Data.Open();
  if (FDataSetService != null)
    FDataSetService.PreInitCursor();
  CreateFieldDefs();
  if (DefaultFields)
    CreateFields();
  else
    for (i = 0; i <= FieldDefs.Count - 1; i++) {
      if (FieldDefs[i].DataType == Elrevia.Vcl.TFieldType.ftString) {
        Elrevia.Vcl.TField F = FindField(FieldDefs[i].Name);
        if (F != null && F.FieldKind == Elrevia.Vcl.TFieldKind.fkData) {
          CheckFieldCompatibility(F, FieldDefs[i]);
          F.Size = FieldDefs[i].Size;
        }
      }
    }
  if (FNumberRange && FDataSetService != null)
    for (i = 0; i <= FieldDefs.Count - 1; i++)
      FDataSetService.SetNumberRange(FieldDefs[i]);
  BindFields(true);
  // When the last descriptor is a cached calculated one, the cached calculated values are built
  // through UpdateCachedBuffer before any record is read.
  if (Data.Fields.Count > 0 && Data.Fields[Data.Fields.Count - 1].FieldDescKind == TFieldDescKind.fdkCached)
    ((TMemData)Data).UpdateCachedBuffer((PItemHeader)IntPtr.Zero, (PItemHeader)IntPtr.Zero);
  if (ObjectView)
    GetObjectTypeNames(Fields);
  if (Data is TMemData && ((TMemData)Data).IndexFields.Count > 0)
    ((TMemData)Data).SortItems();
  // Layout is data, then the calculated area, then TRecInfo, then the bookmark. For example, with
  // RecordSize 100 and CalcFieldsSize 20 and no calculated descriptors, FRecInfoOfs is 120. With
  // cached descriptors the calculated values live inside Data.RecordSize, so FRecInfoOfs is 100.
  // Otherwise it is 100 plus Data.CalcRecordSize.
  BookmarkSize = sizeof(TRecBookmark);
  if (!FCreateCalcFieldDescs)
    FRecInfoOfs = Data.RecordSize + CalcFieldsSize;
  else if (FCacheCalcFields)
    FRecInfoOfs = Data.RecordSize;
  else
    FRecInfoOfs = Data.RecordSize + Data.CalcRecordSize;
  FBookmarkOfs = FRecInfoOfs + sizeof(TRecInfo);
  FRecBufSize = FBookmarkOfs + BookmarkSize;
  FInCacheProcessing = false;
  // Filters are installed here because the record set has only just been opened; Filtered may
  // already have been set while closed.
  if (Filtered) {
    ActivateFilters();
    Data.FilterUpdated();
  }
  // The local master/detail filter is applied at open only when the master is already active and
  // the link is complete.
  if (IsMasterDatasetActive() && UseLocalMasterDetailFilter()) {
    MDLinksRefreshed();
    Data.FilterUpdated();
  }
}

		/// <summary>
		/// The finally block makes sure the master/detail link buffers are released and the array
		/// emptied even if closing the record set fails. Entries flagged NativeBuffer are not freed
		/// here.
		/// </summary>
		protected internal override void InternalClose()
{
  int i;
  try {
    if (Data != null) {
      BindFields(false);
      if (DefaultFields)
        DestroyFields();
      Data.Close();
    }
  }
  finally {
    for (i = 0; i <= (FLocalMDLinks != null ? FLocalMDLinks.Length : 0) - 1; i++)
      if (!FLocalMDLinks[i].NativeBuffer)
        Marshal.FreeHGlobal(FLocalMDLinks[i].Buffer);
    FLocalMDLinks = new TLocalMDLink[0];
  }
}

		/// <summary>
		/// The cursor counts as open only while the record set is active; with no record set it is
		/// closed.
		/// </summary>
		protected internal override bool IsCursorOpen()
{
  bool Result = false;
  if (Data != null)
    Result = Data.Active;
  return Result;
}

		/// <summary>
		/// Overridable hook for InternalRefresh. The base version just reopens the record set.
		/// </summary>
		protected internal virtual void DataReopen()
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1201);
  Data.Reopen();
}

		/// <summary>
		/// Releases the complex-field references held by buffers before the record set is reopened,
		/// then sorts again if an index is set.
		/// </summary>
		protected internal override void InternalRefresh()
{
  FreeRefBuffers();
  DataReopen();
  if (Data is TMemData && ((TMemData)Data).IndexFields.Count > 0)
    ((TMemData)Data).SortItems();
}

		/// <summary>
		/// After the base handler, it optionally sends deDataSetChange (controlled by the
		/// unit-level SendDataSetChangeEventAfterOpen switch). It then sends deParentScroll to
		/// every active nested dataset so they position on the new parent row.
		/// </summary>
		protected internal override void DoAfterOpen()
{
  int i = 0;
  base.DoAfterOpen();
  if (Devart.Dac.Units.MemDS.SendDataSetChangeEventAfterOpen)
    DataEvent(Elrevia.Vcl.TDataEvent.deDataSetChange, 0);
  for (i = 0; i <= NestedDataSets.Count - 1; i++) {
    Elrevia.Vcl.TDataSet DS = NestedDataSets.get_Items(i) as Elrevia.Vcl.TDataSet;
    if (DS.Active)
      DS.DataEvent(Elrevia.Vcl.TDataEvent.deParentScroll, null);
  }
}

		protected internal virtual TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
{
  TDataTypesMap.DataTypesMapFactory Result = default(TDataTypesMap.DataTypesMapFactory);
  Result = TDataTypesMap.DataTypesMapFactory.Instance;
  return Result;
}

		/// <summary>
		/// Works only while the record set is closed. It lets Data re-create its descriptors and
		/// clears FieldDefs.Updated when their count changed, so CreateFieldDefs rebuilds the defs.
		/// Names in order are compared only when NeedCheck is set.
		/// </summary>
		protected internal override void InternalInitFieldDefs()
{
  int i = 0;
  int Max = 0;
  bool NeedCheck = false;
  string[] NamesMap = null;
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1279);
  if (!Data.Active) {
    Max = Data.Fields.Count;
    NeedCheck = (FieldDefs != null) && !(FieldDefs.Updated);
    if (NeedCheck) {
      NamesMap = new string[Max];
      if (Max > 0)
        for (i = 0; i <= Max - 1; i++)
          NamesMap[i] = Data.Fields[i].Name;
    }
    Data.ExplicitInitFields();
    if (Max != Data.Fields.Count)
      FieldDefs.Updated = false;
    else if (NeedCheck) {
      for (i = 0; i <= Max - 1; i++)
        if (NamesMap[i] != Data.Fields[i].Name) {
          FieldDefs.Updated = false;
          break;
        }
    }
    if (FDataSetService != null)
      FDataSetService.PreInitCursor();
    CreateFieldDefs();
  }
}

		/// <summary>
		/// Field defs are rebuilt when they are out of date or when the record set says its field
		/// list depends on parameters.
		/// </summary>
		protected internal virtual bool NeedCreateFieldDefs()
{
  bool Result = false;
  Result = !(FieldDefs.Updated) || Data.FieldListDependsOnParams();
  return Result;
}

		/// <summary>
		/// Rebuilds FieldDefs from the record set's descriptors when NeedCreateFieldDefs says so.
		/// It raises for a descriptor whose type maps to ftUnknown.
		/// </summary>
		protected internal virtual void CreateFieldDefs()
{
  int i = 0;
  TFieldDesc FieldDesc = default(TFieldDesc);
  Elrevia.Vcl.TFieldType FieldType = default(Elrevia.Vcl.TFieldType);
  ushort FieldSize = 0;
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1433);
  if (NeedCreateFieldDefs()) {
    FieldDefs.BeginUpdate();
    try {
      FieldDefs.Clear();
      for (i = 0; i <= Data.FieldCount - 1; i++) {
        FieldDesc = Data.Fields[i];
        // Only visible data descriptors become defs, and only if they are top-level or their
        // parent object is hidden. Attributes of visible objects are added as child defs by
        // CreateObjectFieldDef.
        if (!FieldDesc.HiddenObject && (FieldDesc.FieldDescKind == TFieldDescKind.fdkData))
          if (!FieldDesc.HasParent() || FieldDesc.ParentField.HiddenObject) {
            FieldType = GetFieldType(Data.Fields[i]);
            FieldSize = (ushort)GetFielDefSize(FieldType, Data.Fields[i]);
            if (FieldType != Elrevia.Vcl.TFieldType.ftUnknown) {
              // The field number is the descriptor index plus one. GetFieldDesc and
              // GetObjectTypeNames rely on this to map a field back with FieldNo - 1. Required is
              // set only when local constraints are on.
              Elrevia.Vcl.TFieldDef FieldDef = new Elrevia.Vcl.TFieldDef(FieldDefs, FieldDesc.Name, FieldType, FieldSize, FieldDesc.Required && FLocalConstraints, i + 1);
              if (FieldDesc.ReadOnly)
                FieldDef.Attributes = FieldDef.Attributes | Elrevia.Vcl.TFieldAttributes.faReadonly;
              if (FieldType == Elrevia.Vcl.TFieldType.ftSmallint || FieldType == Elrevia.Vcl.TFieldType.ftInteger || (FieldType == Elrevia.Vcl.TFieldType.ftFloat) || (FieldType == Elrevia.Vcl.TFieldType.ftLargeint)) {
                FieldDef.Precision = FieldDesc.Length;
              } else if (FieldType == Elrevia.Vcl.TFieldType.ftBCD || FieldType == Elrevia.Vcl.TFieldType.ftFMTBcd) {
                FieldDef.Precision = FieldDesc.Length;
                FieldDef.Size = FieldDesc.Scale;
              } else if (FieldType == Elrevia.Vcl.TFieldType.ftADT || FieldType == Elrevia.Vcl.TFieldType.ftArray)
                CreateObjectFieldDef(this, FieldDesc.ObjectType, FieldDef);
              if (FieldDesc.Hidden)
                FieldDef.Attributes = FieldDef.Attributes | Elrevia.Vcl.TFieldAttributes.faHiddenCol;
              if (FieldDesc.Fixed)
                FieldDef.Attributes = FieldDef.Attributes | Elrevia.Vcl.TFieldAttributes.faFixed;
            }
            else
              Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SDataTypeNotSupported, this);
          }
      }
    }
    finally
    {
      FieldDefs.EndUpdate();
    }
    UpdateFieldDefList();
    // Marked up to date only when descriptors exist, so an empty record set rebuilds the defs next
    // time.
    FieldDefs.Updated = Data.Fields.Count != 0;
  }
}

		/// <summary>
		/// When NeedComplexUpdateFieldDefList is true, arrays are shown as unnamed ADTs while
		/// FieldDefList is rebuilt and are then restored. The base NeedComplexUpdateFieldDefList
		/// returns false, so only the plain update runs unless a descendant overrides it.
		/// </summary>
		protected internal void UpdateFieldDefList()
{
  if (NeedComplexUpdateFieldDefList())
    TraverseFieldDefs(FieldDefs);
  FieldDefList.Update();
  if (NeedComplexUpdateFieldDefList())
    TraverseFieldDefsBack(FieldDefs);
}

		protected internal virtual bool NeedComplexUpdateFieldDefList()
{
  bool Result = false;
  Result = false;
  return Result;
}

		/// <summary>
		/// With descriptors, it sets every non-data descriptor to null (descriptor numbers are
		/// index + 1). Otherwise it zero-fills the raw area after RecordSize, which also clears
		/// each field's leading not-null byte.
		/// </summary>
		protected internal override void ClearCalcFields(IntPtr Buffer)
{
  int i = 0;
  if (FCreateCalcFieldDescs)
    for (i = 0; i <= Data.Fields.Count - 1; i++) {
      if (Data.Fields[i].FieldDescKind != TFieldDescKind.fdkData)
        Data.SetNull((ushort)(i + 1), Buffer, true);
    }
  else
    Devart.Dac.Units.MemUtils.FillChar(Buffer + RecordSize, CalcFieldsSize, 0);
}

		/// <summary>
		/// In the complex case it builds a path from the enclosing def names up to the nearest
		/// array ancestor, then appends the index. For example, parent "B" inside non-array "A"
		/// inside an array, with index 2, gives "A.B[2]". In all other cases the name is just the
		/// index, such as "2".
		/// </summary>
		protected internal virtual string GetObjectFieldDefName(Elrevia.Vcl.TFieldDef Parent, int Index, TObjectType ObjType)
{
  string Result = null;
  Elrevia.Vcl.TFieldDef ADef = null;
  if (NeedComplexUpdateFieldDefList() && ObjType.DataType == 17) {
    Result = Parent.Name;
    for (ADef = Parent.ParentDef; (ADef != null) && (ADef.DataType != Elrevia.Vcl.TFieldType.ftArray); ADef = ADef.ParentDef) {
      Result = ADef.Name + '.' + Result;
    }
    Result = Result + '[' + Elrevia.Vcl.Units.SysUtils.IntToStr(Index) + ']';
  }
  else
    Result = Elrevia.Vcl.Units.SysUtils.IntToStr(Index);
  return Result;
}

		/// <summary>
		/// String, wide string and GUID defs use the descriptor length, and a length of 0 becomes
		/// 1. Byte types use the length as is. All other types get size 0.
		/// </summary>
		protected internal virtual int GetFielDefSize(Elrevia.Vcl.TFieldType FieldType, TFieldDesc FieldDesc)
{
  int Result = 0;
  switch (FieldType)
  {
    case Elrevia.Vcl.TFieldType.ftString :
    case Elrevia.Vcl.TFieldType.ftWideString :
    case Elrevia.Vcl.TFieldType.ftGuid :
    {
      Result = FieldDesc.Length;
      if (Result == 0)
        Result = 1;
    }
    break;
    
    case Elrevia.Vcl.TFieldType.ftBytes :
    case Elrevia.Vcl.TFieldType.ftVarBytes :
    {
      Result = FieldDesc.Length;
    }
    break;
  }
  return Result;
}

		/// <summary>
		/// Copies object type names from the descriptors onto object fields, recursing into ADT and
		/// array children. For a sparse array whose element is an ADT, it descends into the first
		/// element's fields.
		/// </summary>
		protected internal void GetObjectTypeNames(Elrevia.Vcl.TFields Fields)
{
  int i = 0;
  for (i = 0; i <= Fields.Count - 1; i++) {
    if (Fields[i] is Elrevia.Vcl.TObjectField) {
      Elrevia.Vcl.TObjectField ObjectField = Fields[i] as Elrevia.Vcl.TObjectField;
      ObjectField.ObjectType = Data.Fields[Fields[i].FieldNo - 1].ObjectType.Name;
      if (ObjectField.DataType == Elrevia.Vcl.TFieldType.ftADT || ObjectField.DataType == Elrevia.Vcl.TFieldType.ftArray) {
        if ((ObjectField.DataType == Elrevia.Vcl.TFieldType.ftArray) && SparseArrays && (ObjectField.Fields[0].DataType == Elrevia.Vcl.TFieldType.ftADT))
          GetObjectTypeNames((ObjectField.Fields[0] as Elrevia.Vcl.TObjectField).Fields);
        else
          GetObjectTypeNames(ObjectField.Fields);
      }
    }
  }
}

		/// <summary>
		/// The data type code is mapped through the factory from GetDataTypesMap; a descendant can
		/// supply its own map.
		/// </summary>
		protected internal virtual Elrevia.Vcl.TFieldType GetFieldType(ushort DataType)
{
  Elrevia.Vcl.TFieldType Result = default(Elrevia.Vcl.TFieldType);
  Result = GetDataTypesMap().GetFieldType(DataType);
  return Result;
}

		protected internal virtual Elrevia.Vcl.TFieldType GetFieldType(TFieldDesc FieldDesc)
{
  Elrevia.Vcl.TFieldType Result = default(Elrevia.Vcl.TFieldType);
  Result = GetFieldType(FieldDesc.DataType);
  return Result;
}

		/// <summary>
		/// Writes a field value into the buffer chosen for the current state. It raises unless the
		/// state allows writing. Data fields are validated and stored through Data. Calculated
		/// fields go through their descriptor, or through the raw calculated area when descriptors
		/// are off.
		/// </summary>
		protected internal override void SetFieldData(Elrevia.Vcl.TField Field, IntPtr Buffer)
{
  IntPtr ActiveBuf = default(IntPtr);
  switch (State)
  {
    case Elrevia.Vcl.TDataSetState.dsEdit :
    case Elrevia.Vcl.TDataSetState.dsInsert :
    case Elrevia.Vcl.TDataSetState.dsSetKey :
    case Elrevia.Vcl.TDataSetState.dsCalcFields :
    case Elrevia.Vcl.TDataSetState.dsFilter :
    case Elrevia.Vcl.TDataSetState.dsNewValue :
    case Elrevia.Vcl.TDataSetState.dsInternalCalc :
      break;
    
    default :
      Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SNotEditing, null);
      break;
  }
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1707);
  GetActiveRecBuf(ref ActiveBuf);
  // Positive field numbers are data fields. Writing them is refused in dsCalcFields, even though
  // that state is allowed for calculated fields.
  if (Field.FieldNo > 0) {
    if (State == Elrevia.Vcl.TDataSetState.dsCalcFields)
      Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SNotEditing, null);
    // A read-only field may still be written while a key or filter is being set, or while
    // SetDefaultExpressionValues runs.
    if (Field.ReadOnly)
      switch (State)
      {
        case Elrevia.Vcl.TDataSetState.dsSetKey :
        case Elrevia.Vcl.TDataSetState.dsFilter :
          break;
        
        default :
        {
          if (!FInSettingDefaultExpressionValues)
            Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Vcl.Units.DBConsts.SFieldReadOnly, new object[] { Field.DisplayName}, null);
        }
        break;
        
      }
    Field.Validate(Buffer);
    // Internal calculated fields are validated but not stored through PutField.
    if (Field.FieldKind != Elrevia.Vcl.TFieldKind.fkInternalCalc)
      Data.PutField((ushort)Field.FieldNo, ActiveBuf, Buffer, false);
  }
  else if (FCreateCalcFieldDescs) {
    TFieldDesc FieldDesc = null;
    // Finds the descriptor created for this field. If none is mapped, GetFieldDescNo looks it up
    // by name and raises if nothing matches.
    for (int i = 0; i <= (FCalcFieldsMapping != null ? FCalcFieldsMapping.Length : 0) - 1; i++)
      if (object.Equals(FCalcFieldsMapping[i].Field, Field)) {
        FieldDesc = FCalcFieldsMapping[i].FieldDesc;
        break;
      }
    if (FieldDesc != null)
      Data.PutField(FieldDesc.FieldNo, ActiveBuf, Buffer, false);
    else
      Data.PutField((ushort)GetFieldDescNo(Field), ActiveBuf, Buffer, false);
  }
  else {
    // The raw calculated area holds, at RecordSize + Field.Offset, a not-null byte followed by
    // DataSize value bytes. A null Buffer writes 0 and leaves the value bytes as they were.
    IntPtr ptr = ActiveBuf + (RecordSize + Field.Offset);
    Marshal.WriteByte(ptr, (byte)(Buffer != IntPtr.Zero ? 1 : 0));
    if (Buffer != IntPtr.Zero)
      Devart.Dac.Units.MemUtils.CopyBuffer(Buffer, ptr + 1, Field.DataSize);
  }
  // Field-change notification is skipped in calculated, filter and new-value states.
  switch (State)
  {
    case Elrevia.Vcl.TDataSetState.dsCalcFields :
    case Elrevia.Vcl.TDataSetState.dsFilter :
    case Elrevia.Vcl.TDataSetState.dsNewValue :
      break;
    
    default :
    {
      DataEvent(Elrevia.Vcl.TDataEvent.deFieldChange, Field);
    }
    break;
    
  }
}

		/// <summary>
		/// Wide string fields are always passed in native format, whatever the caller asked for.
		/// </summary>
		protected internal override void SetFieldData(Elrevia.Vcl.TField Field, IntPtr Buffer, bool NativeFormat)
{
  if (Field is Elrevia.Vcl.TWideStringField)
    base.SetFieldData(Field, Buffer, true);
  else
    base.SetFieldData(Field, Buffer, NativeFormat);
}

		/// <summary>
		/// Converts between the field value format and the format stored in the record. Native date
		/// is an Int32 day number, native time is the Int32 TimeStamp.Time, native date-time is a
		/// double holding milliseconds, and BCD is copied as 8 raw bytes. Other types use the base
		/// conversion.
		/// </summary>
		protected internal override void DataConvert(Elrevia.Vcl.TField Field, IntPtr Source, IntPtr Dest, bool ToNative)
{
  double _Double = 0.0;
  Elrevia.Vcl.TTimeStamp TimeStamp = default(Elrevia.Vcl.TTimeStamp);
  switch (Field.DataType)
  {
    case Elrevia.Vcl.TFieldType.ftBCD :
      Marshal.WriteInt64(Dest, Marshal.ReadInt64(Source));
    break;
    
    case Elrevia.Vcl.TFieldType.ftDate :
    {
      if (ToNative) {
        TimeStamp = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp((Elrevia.Delphi.TDateTime)(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source))));
        Marshal.WriteInt32(Dest, TimeStamp.Date);
      }
      else {
        // Leaving the record sets a zero time, so a stored date becomes a TDateTime at the start
        // of that day.
        TimeStamp.Time = 0;
        TimeStamp.Date = Marshal.ReadInt32(Source);
        Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)(Devart.Dac.Units.MemUtils.TimeStampToDateTime(TimeStamp))));
      }
    }
    break;
    
    case Elrevia.Vcl.TFieldType.ftTime :
    {
      if (ToNative) {
        TimeStamp = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp((Elrevia.Delphi.TDateTime)(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source))));
        Marshal.WriteInt32(Dest, TimeStamp.Time);
      }
      else {
        TimeStamp.Time = Marshal.ReadInt32(Source);
        TimeStamp.Date = 693594;
        Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)(Devart.Dac.Units.MemUtils.TimeStampToDateTime(TimeStamp))));
      }
    }
    break;
    
    case Elrevia.Vcl.TFieldType.ftDateTime :
    {
      if (ToNative) {
        _Double = (double)(Elrevia.Vcl.Units.SysUtils.TimeStampToMSecs(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp((Elrevia.Delphi.TDateTime)(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source))))));
        Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(_Double));
      }
      else {
        // The stored millisecond count is truncated to a whole number before it is turned back
        // into a timestamp.
        TimeStamp = Elrevia.Vcl.Units.SysUtils.MSecsToTimeStamp(Elrevia.Delphi.Units.System.Trunc(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source))));
        Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)(Devart.Dac.Units.MemUtils.TimeStampToDateTime(TimeStamp))));
      }
    }
    break;
    
    default :
    {
      base.DataConvert(Field, Source, Dest, ToNative);
    }
    break;
    
  }
}

		protected internal bool GetSparseArrays()
{
  bool Result = false;
  Result = base.SparseArrays;
  return Result;
}

		/// <summary>
		/// Changing the value unprepares the dataset, which also closes it, because field defs
		/// depend on it: CreateObjectFieldDef makes one element per array when it is set. The new
		/// value is pushed to the record set.
		/// </summary>
		protected internal void SetSparseArrays(bool Value)
{
  if (SparseArrays != Value) {
    UnPrepare();
    base.SparseArrays = Value;
    if (Data != null)
      Data.SparseArrays = Value;
  }
}

		protected internal override void CheckFieldCompatibility(Elrevia.Vcl.TField Field, Elrevia.Vcl.TFieldDef FieldDef)
{
  base.CheckFieldCompatibility(Field, FieldDef);
}

		/// <summary>
		/// Makes sure the service exists and matches the factory before asking it for the field
		/// class.
		/// </summary>
		protected internal override Elrevia.Vcl.TField.FieldClass GetFieldClass(Elrevia.Vcl.TFieldType FieldType)
{
  Elrevia.Vcl.TField.FieldClass Result = default(Elrevia.Vcl.TField.FieldClass);
  CheckDataSetService();
  Result = FDataSetService.GetFieldClass(FieldType);
  return Result;
}

		/// <summary>
		/// Allocates FRecBufSize unmanaged bytes and clears only the reference flag in TRecInfo.
		/// The rest holds whatever the allocator returned until a record is read or initialised.
		/// </summary>
		protected internal override IntPtr AllocRecordBuffer()
{
  IntPtr Result = default(IntPtr);
  Result = Marshal.AllocHGlobal(FRecBufSize);
  PRecInfo RecInfo = (PRecInfo)(Result + FRecInfoOfs);
  RecInfo.RefComplexFields = false;
  return Result;
}

		/// <summary>
		/// Releases complex-field references before the memory goes, so the objects are not left
		/// referenced by a freed buffer.
		/// </summary>
		protected internal override void FreeRecordBuffer(ref IntPtr Buffer)
{
  FreeRefComplexFields(Buffer, true);
  Marshal.FreeHGlobal(Buffer);
  Buffer = IntPtr.Zero;
}

		/// <summary>
		/// Frees the destination's complex fields, then copies the whole buffer. It marks the
		/// destination as holding references and has Data create complex-field objects in it and
		/// copy their contents from the source.
		/// </summary>
		protected internal void CopyRecordBuffer(IntPtr SrcBuffer, IntPtr DstBuffer)
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2054);
  Data.FreeComplexFields(DstBuffer, false);
  Devart.Dac.Units.MemUtils.CopyBuffer(SrcBuffer, DstBuffer, FRecBufSize);
  PRecInfo RecInfo = (PRecInfo)(DstBuffer + FRecInfoOfs);
  RecInfo.RefComplexFields = true;
  Data.CreateComplexFields(DstBuffer, false);
  Data.CopyComplexFields(SrcBuffer, DstBuffer, false);
}

		/// <summary>
		/// After the base initialisation, it marks the buffer as a new inserted record with number
		/// 0 and also resets the shared old-record buffer.
		/// </summary>
		protected internal override void InitRecord(IntPtr Buffer)
{
  base.InitRecord(Buffer);
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2134);
  PRecInfo RecInfo = (PRecInfo)(Buffer + FRecInfoOfs);
  RecInfo.RecordNumber = 0;
  RecInfo.UpdateStatus = Elrevia.Vcl.TUpdateStatus.usInserted;
  RecInfo.BookmarkFlag = Elrevia.Vcl.TBookmarkFlag.bfInserted;
  Data.InitRecord(FOldRecBuf);
}

		/// <summary>
		/// Drops any references the buffer held, lets Data initialise it, and creates new
		/// complex-field objects when the record set has any.
		/// </summary>
		protected internal override void InternalInitRecord(IntPtr Buffer)
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2119);
  FreeRefComplexFields(Buffer, true);
  Data.InitRecord(Buffer);
  if (Data.HasComplexFields)
    Data.CreateComplexFields(Buffer, true);
}

		/// <summary>
		/// Syncs the cursor, then fills the shared FOldRecBuf. Each call overwrites what the
		/// previous call returned.
		/// </summary>
		protected internal IntPtr GetOldRecord()
{
  IntPtr Result = default(IntPtr);
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2197);
  UpdateCursorPos();
  Data.GetOldRecord(FOldRecBuf);
  Result = FOldRecBuf;
  return Result;
}

		/// <summary>
		/// Priority order: the deferred-post copy, then the cache-processing buffer, then the old
		/// version read from the record set.
		/// </summary>
		protected internal IntPtr GetOldRecBuf()
{
  IntPtr Result = default(IntPtr);
  if (FInDeferredPost)
    Result = OldDeferredPostBuf;
  else if (FInCacheProcessing)
    Result = OldCacheRecBuf;
  else
    Result = GetOldRecord();
  return Result;
}

		protected internal IntPtr GetNewRecBuf()
{
  IntPtr Result = default(IntPtr);
  if (FInCacheProcessing)
    Result = NewCacheRecBuf;
  else
    Result = ActiveBuffer();
  return Result;
}

		/// <summary>
		/// Picks the buffer that field reads and writes use in the current state. It returns false
		/// with a zero pointer when there is none, for example in dsBrowse on an empty dataset or
		/// in any state not listed.
		/// </summary>
		protected internal bool GetActiveRecBuf(ref IntPtr RecBuf)
{
  bool Result = false;
  switch (State)
  {
    case Elrevia.Vcl.TDataSetState.dsBlockRead :
    {
      if (IsEmpty())
        RecBuf = IntPtr.Zero;
      else
        RecBuf = ActiveBuffer();
    }
    break;
    
    case Elrevia.Vcl.TDataSetState.dsBrowse :
    {
      if (FInCacheProcessing)
        RecBuf = NewCacheRecBuf;
      else if (IsEmpty())
        RecBuf = IntPtr.Zero;
      else
        RecBuf = ActiveBuffer();
    }
    break;
    
    case Elrevia.Vcl.TDataSetState.dsEdit :
    case Elrevia.Vcl.TDataSetState.dsInsert :
    {
      RecBuf = ActiveBuffer();
    }
    break;
    
    case Elrevia.Vcl.TDataSetState.dsCalcFields :
    {
      RecBuf = CalcBuffer;
    }
    break;
    
    case Elrevia.Vcl.TDataSetState.dsFilter :
    {
      RecBuf = FFilterBuffer;
    }
    break;
    
    case Elrevia.Vcl.TDataSetState.dsNewValue :
    {
      RecBuf = GetNewRecBuf();
    }
    break;
    
    case Elrevia.Vcl.TDataSetState.dsOldValue :
    {
      RecBuf = GetOldRecBuf();
    }
    break;
    
    default :
    {
      RecBuf = IntPtr.Zero;
    }
    break;
    
  }
  Result = RecBuf != IntPtr.Zero;
  return Result;
}

		/// <summary>
		/// Drops old references in Buffer, moves the record set's cursor as GetMode asks, and fills
		/// Buffer. BOF is checked before EOF. Only on success are the TRecInfo fields, calculated
		/// fields and bookmark written.
		/// </summary>
		protected internal override Elrevia.Vcl.TGetResult GetRecord(IntPtr Buffer, Elrevia.Vcl.TGetMode GetMode, bool DoCheck)
{
  Elrevia.Vcl.TGetResult Result = default(Elrevia.Vcl.TGetResult);
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2071);
  FreeRefComplexFields(Buffer, true);
  switch (GetMode)
  {
    case Elrevia.Vcl.TGetMode.gmCurrent :
      Data.GetRecord(Buffer);
      break;
    
    case Elrevia.Vcl.TGetMode.gmNext :
      Data.GetNextRecord(Buffer);
      break;
    
    case Elrevia.Vcl.TGetMode.gmPrior :
      Data.GetPriorRecord(Buffer);
      break;
    
  }
  if (Data.Bof)
    Result = Elrevia.Vcl.TGetResult.grBOF;
  else if (Data.Eof)
    Result = Elrevia.Vcl.TGetResult.grEOF;
  else {
    // TRecInfo is written by offset: the record number at 0 and the update status at 4. When
    // FNeedAddRef is set, the byte at 6 is set to 1 together with AddRefComplexFields.
    IntPtr ptr = Buffer + FRecInfoOfs;
    Marshal.WriteInt32(ptr, Data.RecordNo);
    Marshal.WriteInt16(ptr, 4, (short)(0 | (byte)Data.GetUpdateStatus()));
    if (FNeedAddRef) {
      Marshal.WriteByte(ptr, 6, 1);
      Data.AddRefComplexFields(Buffer);
    }
    // When calculated values are cached in the record set, they are not recomputed on every fetch.
    if (!FCacheCalcFields)
      GetCalcFields(Buffer);
    Data.GetBookmark((PRecBookmark)(Buffer + FBookmarkOfs));
    Result = Elrevia.Vcl.TGetResult.grOK;
  }
  return Result;
}

		protected internal override void BlockReadNext()
{
  base.BlockReadNext();
}

		/// <summary>
		/// Values above 0 or below -1 sync the cursor before the base call; 0 and -1 go straight to
		/// the base.
		/// </summary>
		protected internal override void SetBlockReadSize(int Value)
{
  if (Value != BlockReadSize)
    if (Value > 0 || Value < -1)
      {
        UpdateCursorPos();
        base.SetBlockReadSize(Value);
      }
    else
      base.SetBlockReadSize(Value);
}

		/// <summary>
		/// Releases references in buffers 0 through BufferCount only when FNeedAddRef is set. The
		/// temporary buffer is always released.
		/// </summary>
		protected internal void FreeRefBuffers()
{
  int i = 0;
  if (FNeedAddRef)
    for (i = 0; i <= BufferCount; i++)
      FreeRefComplexFields(this[i], true);
  FreeRefComplexFields(TempBuffer(), true);
}

		/// <summary>
		/// The flag makes repeated calls harmless: the second call finds it false and frees
		/// nothing.
		/// </summary>
		protected internal void FreeRefComplexFields(IntPtr Buffer, bool WithBlob = true)
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1250);
  PRecInfo RecInfo = (PRecInfo)(Buffer + FRecInfoOfs);
  if (RecInfo.RefComplexFields) {
    Data.FreeComplexFields(Buffer, WithBlob);
    RecInfo.RefComplexFields = false;
  }
}

		/// <summary>
		/// Bookmarks are raw BookmarkSize-byte copies of the bookmark area at FBookmarkOfs in the
		/// record buffer.
		/// </summary>
		protected internal override void GetBookmarkData(IntPtr Buffer, ref IntPtr Bookmark)
{
  Devart.Dac.Units.MemUtils.CopyBuffer(Buffer + FBookmarkOfs, Bookmark, BookmarkSize);
}

		protected internal override void SetBookmarkData(IntPtr Buffer, [In] IntPtr Bookmark)
{
  Devart.Dac.Units.MemUtils.CopyBuffer(Bookmark, Buffer + FBookmarkOfs, BookmarkSize);
}

		/// <summary>
		/// The bookmark flag is kept in the TRecInfo block of each buffer.
		/// </summary>
		protected internal override Elrevia.Vcl.TBookmarkFlag GetBookmarkFlag(IntPtr Buffer)
{
  Elrevia.Vcl.TBookmarkFlag Result = default(Elrevia.Vcl.TBookmarkFlag);
  PRecInfo RecInfo = (PRecInfo)(Buffer + FRecInfoOfs);
  Result = RecInfo.BookmarkFlag;
  return Result;
}

		protected internal override void SetBookmarkFlag(IntPtr Buffer, Elrevia.Vcl.TBookmarkFlag Value)
{
  PRecInfo RecInfo = (PRecInfo)(Buffer + FRecInfoOfs);
  RecInfo.BookmarkFlag = Value;
}

		protected internal override void InternalFirst()
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2406);
  Data.SetToBegin();
}

		protected internal override void InternalLast()
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2412);
  Data.SetToEnd();
}

		protected internal override void InternalGotoBookmark([In] IntPtr Bookmark)
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2293);
  Data.SetToBookmark((PRecBookmark)(Bookmark));
}

		/// <summary>
		/// Positions the record set on the bookmark stored in the buffer, and rereads the record
		/// when the record set asks for it.
		/// </summary>
		protected internal override void InternalSetToRecord(IntPtr Buffer)
{
  InternalGotoBookmark(Buffer + FBookmarkOfs);
  if (Data.NeedGetRecordAfterGotoBookmark())
    GetRecord(Buffer, Elrevia.Vcl.TGetMode.gmCurrent, true);
}

		protected internal override void InternalAddRecord(IntPtr Buffer, bool Append)
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2420);
  if (Append)
    Data.AppendRecord(Buffer);
  else
    Data.InsertRecord(Buffer);
}

		/// <summary>
		/// Starting an insert discards any deferred-post copy, so old values no longer come from an
		/// earlier DeferredPost.
		/// </summary>
		protected internal override void InternalInsert()
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2429);
  FInDeferredPost = false;
  if (OldDeferredPostBuf != IntPtr.Zero) {
    FreeRefComplexFields(OldDeferredPostBuf, false);
    Marshal.FreeHGlobal(OldDeferredPostBuf);
    OldDeferredPostBuf = IntPtr.Zero;
  }
  FInInserting = true;
}

		/// <summary>
		/// Raises when the dataset cannot be modified, before the record set deletes the current
		/// record.
		/// </summary>
		protected internal override void InternalDelete()
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2456);
  if (!CanModify)
    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SDataSetReadOnly, this);
  Data.DeleteRecord();
  FInInserting = false;
  FInEditing = false;
}

		/// <summary>
		/// Discards any deferred-post copy, releases the references of the active buffer, and lets
		/// the record set set up the edit on it.
		/// </summary>
		protected internal override void InternalEdit()
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2441);
  FInDeferredPost = false;
  if (OldDeferredPostBuf != IntPtr.Zero) {
    FreeRefComplexFields(OldDeferredPostBuf, false);
    Marshal.FreeHGlobal(OldDeferredPostBuf);
    OldDeferredPostBuf = IntPtr.Zero;
  }
  FInEditing = true;
  FreeRefComplexFields(ActiveBuffer(), true);
  Data.EditRecord(ActiveBuffer());
}

		/// <summary>
		/// Before the record reaches the record set, each blob field whose blob can roll back is
		/// marked Modified. The record is posted as an update in dsEdit and inserted in any other
		/// state. The deferred-post copy and edit flags are then cleared.
		/// </summary>
		protected internal override void InternalPost()
{
  base.InternalPost();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2476);
  for (int i = 0; i <= FieldCount - 1; i++) {
    Elrevia.Vcl.TField Field = Fields[i];
    TFieldDesc FieldDesc = GetFieldDesc(Field);
    if ((FieldDesc != null) && (Data.ClassType() as TData.DataFactory).IsBlobFieldType(FieldDesc.DataType)) {
      TBlob Blob = (TBlob)(object)Data.GetObject(FieldDesc.FieldNo, ActiveBuffer());
      if (Blob.CanRollback())
        (Field as Elrevia.Vcl.TBlobField).Modified = true;
    }
  }
  if (State == Elrevia.Vcl.TDataSetState.dsEdit)
    Data.PostRecord(ActiveBuffer());
  else
    Data.InsertRecord(ActiveBuffer());
  FInDeferredPost = false;
  if (OldDeferredPostBuf != IntPtr.Zero) {
    FreeRefComplexFields(OldDeferredPostBuf, false);
    Marshal.FreeHGlobal(OldDeferredPostBuf);
    OldDeferredPostBuf = IntPtr.Zero;
  }
  FInInserting = false;
  FInEditing = false;
}

		/// <summary>
		/// Clears the deferred-post copy and edit flags. An edit is cancelled in the record set. An
		/// insert only frees the complex fields of the unposted buffer.
		/// </summary>
		protected internal override void InternalCancel()
{
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2534);
  FInDeferredPost = false;
  if (OldDeferredPostBuf != IntPtr.Zero) {
    FreeRefComplexFields(OldDeferredPostBuf, false);
    Marshal.FreeHGlobal(OldDeferredPostBuf);
    OldDeferredPostBuf = IntPtr.Zero;
  }
  FInInserting = false;
  FInEditing = false;
  if (State == Elrevia.Vcl.TDataSetState.dsEdit)
    Data.CancelRecord(ActiveBuffer());
  if (State == Elrevia.Vcl.TDataSetState.dsInsert && Data.HasComplexFields)
    Data.FreeComplexFields(ActiveBuffer(), true);
}

		/// <summary>
		/// Sends the current record to the updater without leaving edit mode: an update for dsEdit,
		/// an append otherwise.
		/// </summary>
		protected internal virtual void InternalDeferredPost()
{
  if (State == Elrevia.Vcl.TDataSetState.dsEdit)
    DoPerformUpdate();
  else
    DoPerformAppend();
}

		/// <summary>
		/// For every field with a default expression, assigns it as a string. Unless the unit-level
		/// DefaultExpressionOldBehavior switch is set, one level of single quotes is removed first,
		/// so 'abc' becomes abc. The flag is cleared in finally so read-only fields are writable
		/// only during this loop.
		/// </summary>
		protected internal virtual void SetDefaultExpressionValues()
{
  int i = 0;
  FInSettingDefaultExpressionValues = true;
  try {
    for (i = 0; i <= FieldCount - 1; i++) {
      if (Fields[i].DefaultExpression != "") {
        string Value = Fields[i].DefaultExpression;
        if (!(Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior))
          Value = Elrevia.Vcl.Units.SysUtils.AnsiDequotedStr(Value, '\'');
        Fields[i].AsString = Value;
      }
    }
  }
  finally {
    FInSettingDefaultExpressionValues = false;
  }
}

		/// <summary>
		/// Applies defaults before the user handler, and cancels the new record before rethrowing
		/// if the handler fails. It then copies master values into detail fields pair by pair. For
		/// example, MasterFields "ID;KIND" and DetailFields "MASTER_ID;KIND" copy ID to MASTER_ID
		/// and KIND to KIND, stopping when either list runs out.
		/// </summary>
		protected internal override void DoOnNewRecord()
{
  SetDefaultExpressionValues();
  try {
    base.DoOnNewRecord();
  }
  catch (Exception) {
    InternalCancel();
    throw;
  }
  MasterDetailLink Link = default(MasterDetailLink);
  if (DataSource != null) {
    Link.DataSet = DataSource.DataSet;
    if (Link.DataSet != null && Link.DataSet.Active && (FMasterFields != "") && (FDetailFields != "")) {
      string AMasterName = null;
      string ADetailName = null;
      int MasterIndex = 1;
      int DetailIndex = 1;
      while (true) {
        AMasterName = Elrevia.Vcl.Units.Db.ExtractFieldName(FMasterFields, ref MasterIndex);
        ADetailName = Elrevia.Vcl.Units.Db.ExtractFieldName(FDetailFields, ref DetailIndex);
        if (AMasterName == "" || ADetailName == "")
          break;
        LinkDetailField(this, ref Link, AMasterName, ADetailName);
      }
    }
  }
}

		/// <summary>
		/// These forwarders are the callbacks registered on the record set in SetIRecordSet. Each
		/// one does nothing when there is no service or the service has no updater.
		/// </summary>
		protected internal void DoPerformAppend()
{
  if ((FDataSetService != null) && (FDataSetService.FUpdater != null))
    FDataSetService.FUpdater.DoPerformAppend();
}

		protected internal void DoPerformDelete()
{
  if ((FDataSetService != null) && (FDataSetService.FUpdater != null))
    FDataSetService.FUpdater.DoPerformDelete();
}

		protected internal void DoPerformUpdate()
{
  if ((FDataSetService != null) && (FDataSetService.FUpdater != null))
    FDataSetService.FUpdater.DoPerformUpdate();
}

		/// <summary>
		/// Action is passed by reference so the updater can set the outcome the record set then
		/// acts on.
		/// </summary>
		protected internal void DoApplyRecord(TUpdateRecKind UpdateKind, ref TUpdateRecAction Action, bool LastItem)
{
  if ((FDataSetService != null) && (FDataSetService.FUpdater != null))
    FDataSetService.FUpdater.DoApplyRecord(UpdateKind, ref Action, LastItem);
}

		protected internal void DoCacheChanged()
{
  if ((FDataSetService != null) && (FDataSetService.FUpdater != null))
    FDataSetService.FUpdater.DoCacheChanged();
}

		protected internal void DoCacheApplied()
{
  if ((FDataSetService != null) && (FDataSetService.FUpdater != null))
    FDataSetService.FUpdater.DoCacheApplied();
}

		protected internal void DoCacheCanceled()
{
  if ((FDataSetService != null) && (FDataSetService.FUpdater != null))
    FDataSetService.FUpdater.DoCacheCanceled();
}

		/// <summary>
		/// Runs only with persistent fields. It adds a descriptor to the record set for each
		/// calculated or lookup field, numbered after the existing ones, and records the pairing in
		/// FCalcFieldsMapping. A failed step frees the unadded descriptor and rethrows.
		/// </summary>
		protected internal void DoGetCachedFields()
{
  int i = 0;
  int Index = 0;
  TFieldDesc FieldDesc = default(TFieldDesc);
  if (Data != null)
    if (!DefaultFields) {
      for (i = 0; i <= Fields.Count - 1; i++) {
        if ((Fields[i].FieldKind == Elrevia.Vcl.TFieldKind.fkCalculated) || (Fields[i].FieldKind == Elrevia.Vcl.TFieldKind.fkLookup)) {
          FieldDesc = Data.GetFieldDescType().CreateInstance() as TFieldDesc;
          try {
            FieldDesc.ActualName = Fields[i].FullName;
            FieldDesc.Name = Fields[i].FullName;
            FieldDesc.FieldNo = (ushort)(Data.FieldCount + 1);
            // The data type comes from the unit-level DataTypeMap, indexed by the field's
            // TFieldType value.
            FieldDesc.DataType = Devart.Dac.Units.MemDS.DataTypeMap[(int)Fields[i].DataType];
            switch (Fields[i].DataType)
            {
              case Elrevia.Vcl.TFieldType.ftWideString :
              {
                // Wide strings reserve two bytes per character plus a terminator: Size 20 gives
                // (20 + 1) << 1 = 42. Date and time get twice their DataSize, and other fields
                // their DataSize.
                FieldDesc.Size = Fields[i].Size + 1 << 1;
              }
              break;
              
              case Elrevia.Vcl.TFieldType.ftDate :
              case Elrevia.Vcl.TFieldType.ftTime :
              {
                FieldDesc.Size = Fields[i].DataSize << 1;
              }
              break;
              
              default :
              {
                FieldDesc.Size = Fields[i].DataSize;
              }
              break;
              
            }
            FieldDesc.Length = (ushort)Fields[i].Size;
            // Cached descriptors keep computed values inside the record set. Otherwise they are
            // plain calculated descriptors, and GetRecord computes them on each fetch.
            if (FCacheCalcFields)
              FieldDesc.FieldDescKind = TFieldDescKind.fdkCached;
            else
              FieldDesc.FieldDescKind = TFieldDescKind.fdkCalculated;
            Data.Fields.Add(FieldDesc);
            Index = Index + 1;
            Array.Resize(ref FCalcFieldsMapping, Index);
            FCalcFieldsMapping[Index - 1].Field = Fields[i];
            FCalcFieldsMapping[Index - 1].FieldDesc = FieldDesc;
          }
          catch (Exception) {
            FieldDesc.Free();
            throw;
          }
        }
      }
    }
}

		/// <summary>
		/// Computes calculated fields for a record held by the record set. It copies the data part,
		/// from Source when given or else from Buffer, into a temporary buffer laid out like a
		/// dataset record, runs GetCalcFields there, and copies data plus calculated values back
		/// into Buffer. It does nothing when there are no calculated fields.
		/// </summary>
		protected internal unsafe void DoGetCachedBuffer(IntPtr Buffer, IntPtr Source = default(IntPtr))
{
  IntPtr TempBuffer = default(IntPtr);
  if (CalcFieldsSize > 0) {
    if (Data == null)
      Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2774);
    TempBuffer = Marshal.AllocHGlobal(Data.RecordSize + Data.CalcRecordSize + sizeof(TRecInfo) + BookmarkSize);
    try {
      if (Source == IntPtr.Zero)
        Devart.Dac.Units.MemUtils.CopyBuffer(Buffer, TempBuffer, Data.RecordSize);
      else
        Devart.Dac.Units.MemUtils.CopyBuffer(Source, TempBuffer, Data.RecordSize);
      GetCalcFields(TempBuffer);
      Devart.Dac.Units.MemUtils.CopyBuffer(TempBuffer, Buffer, Data.RecordSize + Data.CalcRecordSize);
    }
    finally
    {
      Marshal.FreeHGlobal(TempBuffer);
    }
  }
}

		/// <summary>
		/// Clears any previous filter, then installs the event filter when a handler exists and the
		/// filter text when it is not blank. The two filter option flags are always copied.
		/// </summary>
		protected internal void ActivateFilters()
{
  if (Data != null) {
    DeactivateFilters();
    if (get_OnFilterRecord() != null)
      Data.set_FilterFunc(new TFilterFunc(RecordFilter));
    if (Elrevia.Vcl.Units.SysUtils.Trim(Filter) != "")
      Data.FilterText = Filter;
    Data.FilterCaseInsensitive = ((FilterOptions & Elrevia.Vcl.TFilterOptions.foCaseInsensitive) != ((Elrevia.Vcl.TFilterOptions)0));
    Data.FilterNoPartialCompare = ((FilterOptions & Elrevia.Vcl.TFilterOptions.foNoPartialCompare) != ((Elrevia.Vcl.TFilterOptions)0));
  }
}

		protected internal void DeactivateFilters()
{
  if (Data != null) {
    Data.set_FilterFunc(null);
    Data.FilterText = "";
  }
}

		/// <summary>
		/// Runs the OnFilterRecord handler with this record exposed through FFilterBuffer in
		/// dsFilter state. Accept starts true, so a handler that throws before changing it keeps
		/// the record; the exception goes to InternalHandleException. The previous state is
		/// restored afterwards.
		/// </summary>
		protected internal bool RecordFilter(IntPtr RecBuf)
{
  bool Result = false;
  Elrevia.Vcl.TDataSetState SaveState = SetTempState(Elrevia.Vcl.TDataSetState.dsFilter);
  FFilterBuffer = RecBuf;
  Result = true;
  try {
    get_OnFilterRecord().Invoke(this, ref Result);
  }
  catch (Exception E) {
    Elrevia.Delphi.Units.System.CurrentExceptObject = E;
    InternalHandleException();
    Elrevia.Delphi.Units.System.CurrentExceptObject = null;
  }
  RestoreState(SaveState);
  return Result;
}

		/// <summary>
		/// Requires browse mode while open. The text reaches the record set only when filtering is
		/// on and the text is not blank, so setting text while unfiltered stores it without
		/// applying it. An open, filtered dataset is refiltered and moves to the first record.
		/// </summary>
		protected internal void SetFilterData([In] string Text, Elrevia.Vcl.TFilterOptions Options)
{
  if (Active) {
    CheckBrowseMode();
    UpdateCursorPos();
  }
  if ((Text != Filter) || (Options != FilterOptions)) {
    if (Data != null) {
      Data.FilterCaseInsensitive = ((Options & Elrevia.Vcl.TFilterOptions.foCaseInsensitive) != ((Elrevia.Vcl.TFilterOptions)0));
      Data.FilterNoPartialCompare = ((Options & Elrevia.Vcl.TFilterOptions.foNoPartialCompare) != ((Elrevia.Vcl.TFilterOptions)0));
      if (Filtered && (Elrevia.Vcl.Units.SysUtils.Trim(Text) != ""))
        Data.FilterText = Text;
      else
        Data.FilterText = "";
    }
    base.SetFilterText(Text);
    base.SetFilterOptions(Options);
    if (Active && Filtered) {
      Data.FilterUpdated();
      Resync(0);
      First();
    }
  }
}

		/// <summary>
		/// Installs or removes filters before the base flag changes. An open dataset is then
		/// refiltered and moves to the first record.
		/// </summary>
		protected internal override void SetFiltered(bool Value)
{
  if (Active) {
    CheckBrowseMode();
    UpdateCursorPos();
  }
  if (Value != Filtered) {
    if (Value)
      ActivateFilters();
    else
      DeactivateFilters();
    base.SetFiltered(Value);
    if (Active) {
      if (Data == null)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2847);
      Data.FilterUpdated();
      Resync(0);
      First();
    }
  }
}

		protected internal override void SetFilterOptions(Elrevia.Vcl.TFilterOptions Value)
{
  SetFilterData(Filter, Value);
}

		protected internal override void SetFilterText([In] string Value)
{
  SetFilterData(Value, FilterOptions);
}

		/// <summary>
		/// The handler is installed in the record set only while Filtered is true. An open dataset
		/// is refiltered even when filtering is off.
		/// </summary>
		protected internal override void SetOnFilterRecord([In] Elrevia.Vcl.TFilterRecordEvent Value)
{
  if (Active) {
    CheckBrowseMode();
    UpdateCursorPos();
  }
  base.SetOnFilterRecord(Value);
  if (Data != null) {
    if (Filtered && (get_OnFilterRecord() != null))
      Data.set_FilterFunc(new TFilterFunc(RecordFilter));
    else
      Data.set_FilterFunc(null);
    if (Active) {
      Data.FilterUpdated();
      Resync(0);
      First();
    }
  }
}

		/// <summary>
		/// Builds an unmanaged copy of a variant value for a descriptor and reports its type code
		/// in ValueType. Variant type codes below 2 give a zero pointer. Strings are stored raw or
		/// converted to the field's type depending on UseFieldType, and other variants are written
		/// in the field's native layout. Each non-zero ValuePtr is memory from AllocHGlobal that
		/// this method does not free.
		/// </summary>
		protected internal virtual unsafe void CopyFieldValue([In] [Elrevia.Vcl.Variant] object Value, out IntPtr ValuePtr, out int ValueType, TFieldDesc FieldDesc, bool UseFieldType = true)
{
  int i = 0;
  int Len = 0;
  byte[] Buffer = null;
  Elrevia.Vcl.TBcd Bcd = default(Elrevia.Vcl.TBcd);
  ValueType = 0;
  if (Elrevia.Vcl.Units.Variants.VarType(Value) < 2)
    ValuePtr = IntPtr.Zero;
  else if (Elrevia.Vcl.Units.Variants.VarIsStr(Value)) {
    if (!(UseFieldType))
      switch (FieldDesc.DataType)
      {
        case 10 :
        {
          bool B = Convert.ToBoolean(Value);
          ValuePtr = Marshal.AllocHGlobal(1);
          Marshal.WriteByte(ValuePtr, (byte)(B ? 1 : 0));
          ValueType = 10;
        }
        break;
        
        case 21 :
        case 22 :
        case 23 :
        {
          Elrevia.Delphi.AnsiString S = Elrevia.Vcl.Units.Variants.VarToStr(Value);
          // Stored with a two-byte length prefix and no terminator. "abc" gives Len 3, a 5-byte
          // block and a prefix of 3.
          Len = S.Data != null ? S.Data.Length : 0;
          ValuePtr = Marshal.AllocHGlobal(Len + 2);
          IntPtr p = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.BytesToAnsiString(S.Data));
          try
          {
            Devart.Dac.Units.MemUtils.CopyBuffer(p, ValuePtr + 2, Len);
          }
          finally
          {
            Marshal.FreeHGlobal(p);
          }
          Marshal.WriteInt16(ValuePtr, (short)(Len));
          ValueType = FieldDesc.DataType;
        }
        break;
        
        case 25 :
        case 26 :
        {
          string Wide = Elrevia.Vcl.Units.Variants.VarToStr(Value);
          // Two bytes per character plus a two-byte terminator: "abc" needs (3 + 1) << 1 = 8
          // bytes.
          Len = (Wide != null ? Wide.Length : 0) + 1 << 1;
          ValuePtr = Marshal.AllocHGlobal(Len);
          Devart.Dac.Units.MemUtils.CopyBufferUni(Wide, ValuePtr, Len);
          ValueType = 25;
        }
        break;
        
        default :
        {
          Elrevia.Delphi.AnsiString S = Elrevia.Vcl.Units.Variants.VarToStr(Value);
          // Ansi text gets one extra byte for the terminator, so "abc" needs 4 bytes.
          Len = (S.Data != null ? S.Data.Length : 0) + 1;
          ValuePtr = Marshal.AllocHGlobal(Len);
          Devart.Dac.Units.MemUtils.CopyBufferAnsi(S, ValuePtr, Len);
          ValueType = 1;
        }
        break;
      }
    else {
      switch (FieldDesc.DataType)
      {
        case 1 :
        case 13 :
        case 14 :
        case 19 :
        case 20 :
        case 29 :
        {
          Elrevia.Delphi.AnsiString S = Elrevia.Vcl.Units.Variants.VarToStr(Value);
          Len = (S.Data != null ? S.Data.Length : 0) + 1;
          ValuePtr = Marshal.AllocHGlobal(Len);
          Devart.Dac.Units.MemUtils.CopyBufferAnsi(S, ValuePtr, Len);
          ValueType = 1;
        }
        break;
        
        case 2 :
        case 3 :
        case 4 :
        case 9 :
        {
          // Converted values go back through this method as non-string variants, which writes them
          // in the descriptor's native layout. A string that does not parse makes the conversion
          // function raise.
          CopyFieldValue(Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
        }
        break;
        
        case 5 :
        case 12 :
        case 27 :
        case 28 :
        {
          CopyFieldValue(Elrevia.Vcl.Units.SysUtils.StrToFloat(Elrevia.Vcl.Units.Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
        }
        break;
        
        case 6 :
        {
          CopyFieldValue(Elrevia.Vcl.Units.SysUtils.StrToDate(Elrevia.Vcl.Units.Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
        }
        break;
        
        case 7 :
        {
          CopyFieldValue(Elrevia.Vcl.Units.SysUtils.StrToTime(Elrevia.Vcl.Units.Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
        }
        break;
        
        case 8 :
        {
          CopyFieldValue(Elrevia.Vcl.Units.SysUtils.StrToDateTime(Elrevia.Vcl.Units.Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
        }
        break;
        
        case 10 :
        {
          CopyFieldValue(Convert.ToBoolean(Value), out ValuePtr, out ValueType, FieldDesc, true);
        }
        break;
        
        case 11 :
        case 24 :
        {
          CopyFieldValue(Elrevia.Vcl.Units.SysUtils.StrToInt64(Elrevia.Vcl.Units.Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
        }
        break;
        
        case 21 :
        case 22 :
        case 23 :
        {
          Elrevia.Delphi.AnsiString S = Elrevia.Vcl.Units.Variants.VarToStr(Value);
          Len = S.Data != null ? S.Data.Length : 0;
          ValuePtr = Marshal.AllocHGlobal(Len + 2);
          IntPtr p = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.BytesToAnsiString(S.Data));
          try
          {
            Devart.Dac.Units.MemUtils.CopyBuffer(p, ValuePtr + 2, Len);
          }
          finally
          {
            Marshal.FreeHGlobal(p);
          }
          Marshal.WriteInt16(ValuePtr, (short)(Len));
          ValueType = FieldDesc.DataType;
        }
        break;
        
        case 25 :
        case 26 :
        case 30 :
        {
          string Wide = Elrevia.Vcl.Units.Variants.VarToStr(Value);
          Len = (Wide != null ? Wide.Length : 0) + 1 << 1;
          ValuePtr = Marshal.AllocHGlobal(Len);
          Devart.Dac.Units.MemUtils.CopyBufferUni(Wide, ValuePtr, Len);
          ValueType = 25;
        }
        break;
        
        default :
        {
          throw new Elrevia.Delphi.EConvertError(Devart.Dac.Units.DAConsts.SCannotConvertType);
        }
      }
    }
  }
  else {
    // Non-string variants are written according to the descriptor's type code. Codes not listed
    // raise EConvertError.
    ValueType = FieldDesc.DataType;
    switch (ValueType)
    {
      case 1 :
      case 20 :
      {
        Elrevia.Delphi.AnsiString S = Elrevia.Vcl.Units.Variants.VarToStr(Value);
        Len = (S.Data != null ? S.Data.Length : 0) + 1;
        ValuePtr = Marshal.AllocHGlobal(Len);
        Devart.Dac.Units.MemUtils.CopyBufferAnsi(S, ValuePtr, Len);
        ValueType = 1;
      }
      break;
      
      case 2 :
      case 3 :
      case 4 :
      case 9 :
      {
        ValuePtr = Marshal.AllocHGlobal(4);
        Marshal.WriteInt32(ValuePtr, Convert.ToInt32(Value));
      }
      break;
      
      case 5 :
      case 12 :
      {
        ValuePtr = Marshal.AllocHGlobal(8);
        Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
      }
      break;
      
      case 6 :
      case 7 :
      case 8 :
      {
        ValuePtr = Marshal.AllocHGlobal(8);
        Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits((double)Elrevia.Vcl.Units.Variants.VarToDateTime(Value)));
      }
      break;
      
      case 10 :
      {
        ValuePtr = Marshal.AllocHGlobal(1);
        Marshal.WriteByte(ValuePtr, (byte)(Convert.ToBoolean(Value) ? 1 : 0));
      }
      break;
      
      case 11 :
      {
        ValuePtr = Marshal.AllocHGlobal(8);
        Int64 I64 = Convert.ToInt64(Value);
        Marshal.WriteInt64(ValuePtr, I64);
      }
      break;
      
      case 21 :
      case 22 :
      case 23 :
      {
        // The variant must be a byte array. Each element is copied after a two-byte length prefix.
        if (Elrevia.Vcl.Units.Variants.VarType(Value) != 8209)
          Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 3431);
        Array.Resize(ref Buffer, Elrevia.Vcl.Units.Variants.VarArrayHighBound(Value, 1) + 1);
        for (i = 0; i <= Buffer.Length - 1; i++)
          Buffer[i] = Convert.ToByte(Elrevia.Vcl.Units.Variants.VarArrayGet(Value, new int[]{i}));
        ValuePtr = Marshal.AllocHGlobal(Buffer.Length + 2);
        Marshal.WriteInt16(ValuePtr, (short)(Buffer.Length));
        IntPtr p = ValuePtr + 2;
        Marshal.Copy(Buffer, 0, p, Buffer.Length);
      }
      break;
      
      case 24 :
      {
        ValuePtr = Marshal.AllocHGlobal(4);
        Marshal.WriteInt32(ValuePtr, Convert.ToInt32(Value));
      }
      break;
      
      case 25 :
      case 26 :
      {
        string Wide = Elrevia.Vcl.Units.Variants.VarToStr(Value);
        Len = (Wide != null ? Wide.Length : 0) + 1 << 1;
        ValuePtr = Marshal.AllocHGlobal(Len);
        Devart.Dac.Units.MemUtils.CopyBufferUni(Wide, ValuePtr, Len);
        ValueType = 25;
      }
      break;
      
      case 27 :
      {
        ValuePtr = Marshal.AllocHGlobal(sizeof(Elrevia.Delphi.Currency));
        Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
      }
      break;
      
      case 28 :
      {
        // A normalised BCD value is written as a fixed 34-byte block.
        ValuePtr = Marshal.AllocHGlobal(34);
        Bcd = Elrevia.Vcl.Units.FMTBcd.VarToBcd(Value);
        Bcd.Normalize();
        Buffer = Elrevia.Vcl.TBcd.ToBytes(Bcd);
        Marshal.Copy(Buffer, 0, ValuePtr, 34);
      }
      break;
      
      default :
      {
        throw new Elrevia.Delphi.EConvertError(Devart.Dac.Units.DAConsts.SCannotConvertType);
      }
    }
  }
}

		/// <summary>
		/// Resolves the key field names to descriptors, silently skipping names the record set does
		/// not know, and searches. The descriptor list is freed even when the search throws.
		/// </summary>
		protected internal bool LocateRecord([In] string KeyFields, [In] [Elrevia.Vcl.Variant] object KeyValues, TLocateExOptions Options, bool SavePos)
{
  KeyFieldInfo Info = default(KeyFieldInfo);
  Info.KeyFields = KeyFields;
  CheckActive();
  Info.Fields = new TDAList();
  try {
    ParseKeyFields(this, ref Info);
    return InternalLocateRecord(Info.Fields, KeyValues, Options, SavePos);
  }
  finally
  {
    Info.Fields.Free();
  }
}

		/// <summary>
		/// Null entries in the field array are skipped. A field without a descriptor adds a null
		/// entry to the list.
		/// </summary>
		protected internal bool LocateRecord([In] Elrevia.Vcl.TField[] KeyFields, [In] [Elrevia.Vcl.Variant] object KeyValues, TLocateExOptions Options, bool SavePos)
{
  bool Result = false;
  int i = 0;
  CheckActive();
  TDAList Fields = new TDAList();
  try {
    for (i = 0; i <= (KeyFields != null ? KeyFields.Length : 0) - 1; i++)
      if (KeyFields[i] != null)
        Fields.Add(GetFieldDesc(KeyFields[i]));
    Result = InternalLocateRecord(Fields, KeyValues, Options, SavePos);
  }
  finally
  {
    Fields.Free();
  }
  return Result;
}

		/// <summary>
		/// Searches from the current record, or from the start or end when Restart is set. If the
		/// dataset is not filtered, the filter is switched on only for this search, with
		/// omitted-item marks cleared before and after, so the search follows Filter while normal
		/// browsing does not. A hit centres the buffers on the found record.
		/// </summary>
		protected internal override bool FindRecord(bool Restart, bool GoForward)
{
  bool Result = false;
  CheckBrowseMode();
  DoBeforeScroll();
  SetFound(false);
  UpdateCursorPos();
  CursorPosChanged();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2928);
  if (!Filtered) {
    ActivateFilters();
    ((TMemData)Data).ClearItemsOmittedStatus();
  }
  try {
    if (GoForward) {
      if (Restart)
        Data.SetToBegin();
      Data.GetNextRecord(IntPtr.Zero);
    }
    else {
      if (Restart)
        Data.SetToEnd();
      Data.GetPriorRecord(IntPtr.Zero);
    }
  }
  finally
  {
    if (!Filtered) {
      DeactivateFilters();
      ((TMemData)Data).ClearItemsOmittedStatus();
    }
  }
  if (!Data.Bof && !Data.Eof) {
    Resync(Elrevia.Vcl.TResyncMode.rmExact | Elrevia.Vcl.TResyncMode.rmCenter);
    SetFound(true);
  }
  Result = Found;
  if (Result)
    DoAfterScroll();
  return Result;
}

		/// <summary>
		/// Returns whether the field was found. A missing name leaves the list unchanged.
		/// </summary>
		protected internal bool AddFieldToList([In] string FieldName, Elrevia.Vcl.TDataSet DataSet, Elrevia.Vcl.TList List)
{
  bool Result = false;
  Elrevia.Vcl.TField Field = DataSet.FindField(FieldName);
  if (Field != null)
    List.Add(Field);
  Result = Field != null;
  return Result;
}

		protected internal override Elrevia.Vcl.TDataSource GetDataSource()
{
  Elrevia.Vcl.TDataSource Result = default(Elrevia.Vcl.TDataSource);
  Result = FDataLink.DataSource;
  return Result;
}

		/// <summary>
		/// True when the master data source has an active dataset. This is independent of the field
		/// lists that IsConnectedToMaster checks.
		/// </summary>
		protected internal bool IsMasterDatasetActive()
{
  bool Result = false;
  Result = ((FDataLink.DataSource != null) && (FDataLink.DataSource.DataSet != null) && FDataLink.DataSource.DataSet.Active);
  return Result;
}

		protected internal bool IsConnectedToMaster()
{
  bool Result = false;
  Result = ((MasterSource != null) && (FMasterFields != "") && (FDetailFields != ""));
  return Result;
}

		/// <summary>
		/// Overridable hook. The base version rebuilds the local link buffers and returns what
		/// SetLocalMDLinks reports; a false result makes MasterRecordChanged skip the refresh.
		/// </summary>
		protected internal virtual bool MDLinksRefreshed()
{
  bool Result = false;
  Result = SetLocalMDLinks();
  return Result;
}

		/// <summary>
		/// Releases buffer references, then refreshes the detail rows when the master is active,
		/// not setting a key, and the links changed. With a non-zero timer interval the timer is
		/// restarted instead, so quick master scrolls cause one refresh after the last one.
		/// </summary>
		protected internal void MasterRecordChanged()
{
  FreeRefBuffers();
  if (FDataLink.DataSource != null) {
    Elrevia.Vcl.TDataSet ds = FDataLink.DataSource.DataSet;
    if (ds != null && ds.Active && (ds.State != Elrevia.Vcl.TDataSetState.dsSetKey) && MDLinksRefreshed()) {
      if ((FDetailRefreshTimer != null) && (FDetailRefreshTimer.Interval != 0)) {
        FDetailRefreshTimer.Enabled = false;
        FDetailRefreshTimer.Enabled = true;
      }
      else
        RefreshDetail(null);
    }
  }
}

		/// <summary>
		/// Used directly and as the timer callback, so it first stops the timer. An open dataset
		/// with a complete link is refiltered and moves to its first record.
		/// </summary>
		protected internal virtual void RefreshDetail(object Sender)
{
  if (FDetailRefreshTimer != null)
    FDetailRefreshTimer.Enabled = false;
  if (Active && UseLocalMasterDetailFilter()) {
    Data.FilterUpdated();
    Resync(0);
    First();
  }
}

		protected internal virtual bool UseLocalMasterDetailFilter()
{
  bool Result = false;
  Result = IsConnectedToMaster();
  return Result;
}

		/// <summary>
		/// Installs LocalDetailFilter as the record set's master/detail filter only while the link
		/// is complete, and removes it otherwise.
		/// </summary>
		protected internal void SetLocalDetailFilter()
{
  if (Data != null) {
    if (UseLocalMasterDetailFilter())
      Data.set_FilterMDFunc(new TFilterFunc(LocalDetailFilter));
    else
      Data.set_FilterMDFunc(null);
  }
}

		/// <summary>
		/// Rebuilds the link buffers and refilters, then resyncs an open dataset. The record set is
		/// not reopened.
		/// </summary>
		protected internal virtual void MDPropertiesChanged()
{
  if (Data != null) {
    MDLinksRefreshed();
    Data.FilterUpdated();
  }
  if (Active)
    Resync(0);
}

		protected internal Elrevia.Vcl.TDataSource MasterSource
{
  get { Elrevia.Vcl.TDataSource Result = null; Result = GetDataSource(); return Result; }
  set { SetMasterSource(value); }
}

		protected internal string MasterFields
{
  get { string Result = null; Result = FMasterFields; return Result; }
  set { SetMasterFields(value); }
}

		protected internal string DetailFields
{
  get { string Result = null; Result = FDetailFields; return Result; }
  set { SetDetailFields(value); }
}

		protected internal int DetailDelay
{
  get { int Result = 0; Result = FDetailDelay; return Result; }
  set { SetDetailDelay(value); }
}

		/// <summary>
		/// Syncs the cursor and returns the record set's result for the current record.
		/// </summary>
		protected internal TUpdateRecAction InternalGetUpdateResult()
{
  TUpdateRecAction Result = default(TUpdateRecAction);
  UpdateCursorPos();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 3935);
  Result = Data.GetUpdateResult();
  return Result;
}

		protected internal void CheckCachedUpdateMode()
{
  if (!CachedUpdates)
    Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SNotCachedUpdate, null);
}

		/// <summary>
		/// Reads the blob handle stored for the field in the active record and resolves it to its
		/// TBlob. It returns null when there is no active record and raises when the field is not a
		/// blob type. The scratch slot for the handle is always freed.
		/// </summary>
		protected internal unsafe TBlob InternalGetBlob(TFieldDesc FieldDesc)
{
  TBlob Result = default(TBlob);
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1948);
  {
    bool IsNull = false;
    IntPtr RecBuf = default(IntPtr);
    IntPtr p = Marshal.AllocHGlobal(IntPtr.Size);
    try
    {
      if (GetActiveRecBuf(ref RecBuf)) {
        if (!(Data.ClassType() as TData.DataFactory).IsBlobFieldType(FieldDesc.DataType))
          Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SNeedBlobType, null);
        Data.GetField(FieldDesc.FieldNo, RecBuf, p, ref IsNull);
        Result = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(p)) as TBlob;
      }
      else
        Result = null;
    }
    finally
    {
      Marshal.FreeHGlobal(p);
    }
  }
  return Result;
}

		/// <summary>
		/// Puts Blob in place of the field's current blob in the active record: it adds a reference
		/// to the new one, frees the old one and writes the new handle at the descriptor offset.
		/// The result says whether both blobs have the same class, and is false when there is no
		/// active record.
		/// </summary>
		protected internal bool InternalSetBlob(TFieldDesc FieldDesc, TBlob Blob)
{
  bool Result = false;
  IntPtr RecBuf = default(IntPtr);
  TBlob ClassBlob = null;
  if (FieldDesc == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1994);
  if (Blob == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1995);
  ClassBlob = InternalGetBlob(FieldDesc);
  if (ClassBlob == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1997);
  Result = object.Equals(Blob.ClassType(), ClassBlob.ClassType());
  if (GetActiveRecBuf(ref RecBuf)) {
    if (!(Data.ClassType() as TData.DataFactory).IsBlobFieldType(FieldDesc.DataType))
      Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SNeedBlobType, null);
    Blob.AddRef();
    ClassBlob.Free();
    Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, Blob.GCHandle);
  }
  else
    Result = false;
  return Result;
}

		/// <summary>
		/// Raises when the field has no descriptor. A null field returns false.
		/// </summary>
		protected internal bool SetBlob(Elrevia.Vcl.TField Field, TBlob Blob)
{
  bool Result = false;
  TFieldDesc FieldDesc;
  if (Field != null) {
    FieldDesc = GetFieldDesc(Field);
    if (FieldDesc == null)
      throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Devart.Dac.Units.DAConsts.SFieldNotFound, new object[] { Field.FieldName}));
    Result = InternalSetBlob(FieldDesc, Blob);
  }
  else
    Result = false;
  return Result;
}

		protected internal override void CloseBlob(Elrevia.Vcl.TField Field)
{
}

		/// <summary>
		/// Returns 0 while closed instead of asking the record set.
		/// </summary>
		protected internal override int GetRecordCount()
{
  int Result = 0;
  if (Active)
    Result = Data.RecordCount;
  else
    Result = 0;
  return Result;
}

		protected internal override ushort GetRecordSize()
{
  ushort Result = 0;
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 4158);
  Result = (ushort)Data.RecordSize;
  return Result;
}

		/// <summary>
		/// The record number comes from the TRecInfo of the active buffer; it is 0 when there is
		/// none.
		/// </summary>
		protected internal override int GetRecNo()
{
  int Result = 0;
  IntPtr RecBuf = default(IntPtr);
  if (GetActiveRecBuf(ref RecBuf)) {
    PRecInfo RecInfo = (PRecInfo)(RecBuf + FRecInfoOfs);
    Result = RecInfo.RecordNumber;
  }
  else
    Result = 0;
  return Result;
}

		/// <summary>
		/// Moves the record set to the given number, then refreshes the buffers around it, between
		/// the scroll events.
		/// </summary>
		protected internal override void SetRecNo(int Value)
{
  CheckBrowseMode();
  DoBeforeScroll();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 4184);
  Data.RecordNo = Value;
  Resync(0);
  DoAfterScroll();
}

		/// <summary>
		/// Uses the application's exception handler when one is set, and otherwise shows the
		/// exception.
		/// </summary>
		protected internal override void InternalHandleException()
{
  if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null)
    Elrevia.Vcl.Units.Classes.ApplicationHandleException.Invoke(Elrevia.Delphi.Units.System.ExceptObject);
  else
    Elrevia.Vcl.Units.SysUtils.ShowException(Elrevia.Delphi.Units.System.ExceptObject, IntPtr.Zero);
}

		/// <summary>
		/// Another TMemDataSet receives only update, constraint and master/detail settings; records
		/// and fields are not copied. Any other destination goes to the base.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
{
  if (Dest is TMemDataSet) {
    ((TMemDataSet)Dest).CachedUpdates = CachedUpdates;
    ((TMemDataSet)Dest).LocalConstraints = LocalConstraints;
    ((TMemDataSet)Dest).LocalUpdate = LocalUpdate;
    ((TMemDataSet)Dest).MasterSource = MasterSource;
    ((TMemDataSet)Dest).MasterFields = MasterFields;
    ((TMemDataSet)Dest).DetailFields = DetailFields;
    ((TMemDataSet)Dest).DetailDelay = DetailDelay;
  }
  else
    base.AssignTo(Dest);
}

		/// <summary>
		/// Nested datasets reposition before the base handles the parent scroll.
		/// </summary>
		protected internal override void DataEvent(Elrevia.Vcl.TDataEvent Event, object Info)
{
  if (Event == Elrevia.Vcl.TDataEvent.deParentScroll)
    UpdateNestedDataSet(this);
  base.DataEvent(Event, Info);
}

		/// <summary>
		/// In insert state the old value, and any request for the dsInsert state, read as Null,
		/// because a new record has no earlier version.
		/// </summary>
		[return: Elrevia.Vcl.Variant]
		protected internal override object GetStateFieldValue(Elrevia.Vcl.TDataSetState State, Elrevia.Vcl.TField Field)
{
  object Result = null;
  if (this.State == Elrevia.Vcl.TDataSetState.dsInsert && State == Elrevia.Vcl.TDataSetState.dsOldValue || State == Elrevia.Vcl.TDataSetState.dsInsert)
    Result = Elrevia.Vcl.Units.Variants.Null();
  else
    Result = base.GetStateFieldValue(State, Field);
  return Result;
}

		/// <summary>
		/// Defaults: deleted records hidden, local constraints on, calculated-field descriptors on.
		/// The record set is created last, so SetIRecordSet sees these defaults.
		/// </summary>
		public TMemDataSet(System.ComponentModel.Component aOwner) : base(aOwner)
{
  FUpdateRecordTypes = TUpdateRecordTypes.rtModified | TUpdateRecordTypes.rtInserted | TUpdateRecordTypes.rtUnmodified;
  FLocalConstraints = true;
  FCreateCalcFieldDescs = true;
  FDataLink = new TDADetailDataLink(this);
  CreateIRecordSet();
}

		/// <summary>
		/// Runs once, guarded by Disposed_. The timer and data link are freed first, then the base
		/// is disposed, and then the record set is unprepared and freed along with the service.
		/// </summary>
		public override void Dispose()
{
  if (!Disposed_) {
    FDetailRefreshTimer?.Free();
    FDataLink?.Free();
    base.Dispose();
    UnPrepare();
    FreeIRecordSet();
    FreeDataSetService();
    Disposed_ = true;
  }
}

		/// <summary>
		/// Does nothing when already prepared or when there is no record set. Otherwise it prepares
		/// the record set and builds field defs without opening.
		/// </summary>
		public virtual void Prepare()
{
  if (!(Prepared) && (Data != null)) {
    Data.Prepare();
    if (FDataSetService != null)
      FDataSetService.PreInitCursor();
    CreateFieldDefs();
  }
}

		/// <summary>
		/// Closes an open dataset first. FieldDefs are marked out of date unless the component is
		/// being destroyed.
		/// </summary>
		public virtual void UnPrepare()
{
  if (Active)
    Close();
  if (Data != null)
    Data.UnPrepare();
  if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDestroying) == ((Elrevia.Vcl.TComponentState)0))
    FieldDefs.Updated = false;
}

		public void CheckPrepared()
{
  if (!(Prepared))
    Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SDataSetIsNotPrepared, null);
}

		/// <summary>
		/// Fills the lists with field pairs from the active master and this dataset. A detail field
		/// is looked up only when its master field exists, and both lists are cleared first even if
		/// nothing is added.
		/// </summary>
		public override void GetDetailLinkFields(Elrevia.Vcl.TObjectList MasterFields, Elrevia.Vcl.TObjectList DetailFields)
{
  MasterFields.Clear();
  DetailFields.Clear();
  if (DataSource != null && DataSource.DataSet != null && (FMasterFields != "") && (FDetailFields != "")) {
    Elrevia.Vcl.TDataSet ds = DataSource.DataSet;
    if (ds != null && ds.Active) {
      string AMasterName = null;
      string ADetailName = null;
      int MasterIndex = 1;
      int DetailIndex = 1;
      while (true) {
        AMasterName = Elrevia.Vcl.Units.Db.ExtractFieldName(FMasterFields, ref MasterIndex);
        ADetailName = Elrevia.Vcl.Units.Db.ExtractFieldName(FDetailFields, ref DetailIndex);
        if (AMasterName == "" || ADetailName == "")
          break;
        if (AddFieldToList(AMasterName, DataSource.DataSet, MasterFields))
          AddFieldToList(ADetailName, this, DetailFields);
      }
    }
  }
}

		/// <summary>
		/// Raises with the field name when no descriptor matches, instead of returning 0.
		/// </summary>
		public int GetFieldDescNo(Elrevia.Vcl.TField Field)
{
  int Result = 0;
  TFieldDesc FieldDesc = GetFieldDesc(Field);
  if (FieldDesc != null)
    Result = FieldDesc.FieldNo;
  else
    throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Devart.Dac.Units.DAConsts.SFieldNotFound, new object[] { Field.FieldName}));
  return Result;
}

		/// <summary>
		/// Finds the descriptor for a field in one of three ways. Data fields use FieldNo - 1.
		/// Default fields that match the descriptor count one-to-one use the field's index.
		/// Otherwise a case-insensitive name search runs, in which non-data fields skip data
		/// descriptors and may also match ActualName.
		/// </summary>
		public virtual TFieldDesc GetFieldDesc([In] Elrevia.Vcl.TField Field)
{
  TFieldDesc Result = default(TFieldDesc);
  int Index = 0;
  int i = 0;
  TFieldDesc FieldDesc = default(TFieldDesc);
  bool FieldDescFound = false;
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("FIRecordSet must be setted to this time", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1581);
  if (Field == null)
    Elrevia.Delphi.Units.System.Assert("Field cannot be nil", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1582);
  if (!object.Equals(Field.DataSet, this) && (Field.DataSet != null))
    Elrevia.Delphi.Units.System.Assert("Wrong DataSet", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1583);
  Result = null;
  if (Field.FieldNo > 0)
    Result = Data.Fields[Field.FieldNo - 1];
  else if (DefaultFields && (Fields.Count == Data.Fields.Count)) {
    Index = Fields.IndexOf(Field);
    Result = Data.Fields[Index];
  }
  else {
    for (i = 0; i <= Data.FieldCount - 1; i++) {
      FieldDesc = Data.Fields[i];
      FieldDescFound = Devart.Dac.Units.CRFunctions._SameText(Field.FieldName, FieldDesc.Name);
      if (Field.FieldKind != Elrevia.Vcl.TFieldKind.fkData)
        if (FieldDesc.FieldDescKind == TFieldDescKind.fdkData)
          FieldDescFound = false;
        else if (!FieldDescFound)
          FieldDescFound = Devart.Dac.Units.CRFunctions._SameText(Field.FieldName, FieldDesc.ActualName);
      if (FieldDescFound) {
        Result = FieldDesc;
        break;
      }
    }
  }
  return Result;
}

		/// <summary>
		/// Reads a field from the buffer chosen for the current state and returns false for null or
		/// when there is no buffer. Calculated fields are read only in browse, edit, insert,
		/// calculated, filter and block-read states. With a null Buffer the raw path still reports
		/// whether a value exists.
		/// </summary>
		public override bool GetFieldData(Elrevia.Vcl.TField Field, IntPtr Buffer)
{
  bool Result = false;
  int i = 0;
  TFieldDesc FieldDesc = default(TFieldDesc);
  bool IsNull = false;
  IntPtr RecBuf = default(IntPtr);
  if (GetActiveRecBuf(ref RecBuf)) {
    if (Data == null)
      Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1637);
    if (Field.FieldNo > 0) {
      Data.GetField((ushort)Field.FieldNo, RecBuf, Buffer, ref IsNull);
      Result = !IsNull;
    }
    else {
      switch (State)
      {
        case Elrevia.Vcl.TDataSetState.dsBrowse :
        case Elrevia.Vcl.TDataSetState.dsEdit :
        case Elrevia.Vcl.TDataSetState.dsInsert :
        case Elrevia.Vcl.TDataSetState.dsCalcFields :
        case Elrevia.Vcl.TDataSetState.dsFilter :
        case Elrevia.Vcl.TDataSetState.dsBlockRead :
        {
          if (FCreateCalcFieldDescs) {
            FieldDesc = null;
            for (i = 0; i <= (FCalcFieldsMapping != null ? FCalcFieldsMapping.Length : 0) - 1; i++)
              if (object.Equals(FCalcFieldsMapping[i].Field, Field)) {
                FieldDesc = FCalcFieldsMapping[i].FieldDesc;
                break;
              }
            if (FieldDesc != null)
              Data.GetField(FieldDesc.FieldNo, RecBuf, Buffer, ref IsNull);
            else
              Data.GetField((ushort)GetFieldDescNo(Field), RecBuf, Buffer, ref IsNull);
            Result = !IsNull;
          }
          else {
            IntPtr ptr = RecBuf + (RecordSize + Field.Offset);
            Result = Marshal.ReadByte(ptr) != 0;
            if (Result && (Buffer != IntPtr.Zero))
              Devart.Dac.Units.MemUtils.CopyBuffer(ptr + 1, Buffer, Field.DataSize);
          }
        }
        break;
        
      }
    }
  }
  return Result;
}

		public override bool GetFieldData(int FieldNo, IntPtr Buffer)
{
  bool Result = false;
  bool IsNull = false;
  IntPtr RecBuf = default(IntPtr);
  Result = GetActiveRecBuf(ref RecBuf);
  if (Result) {
    if (Data == null)
      Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1685);
    Data.GetField((ushort)FieldNo, RecBuf, Buffer, ref IsNull);
    Result = !IsNull;
  }
  return Result;
}

		/// <summary>
		/// Wide strings are read in native format whenever a destination buffer is given.
		/// </summary>
		public override bool GetFieldData(Elrevia.Vcl.TField Field, IntPtr Buffer, bool NativeFormat)
{
  bool Result = false;
  if (Field.DataType == Elrevia.Vcl.TFieldType.ftWideString && (Buffer != IntPtr.Zero))
    Result = base.GetFieldData(Field, Buffer, true);
  else
    Result = base.GetFieldData(Field, Buffer, NativeFormat);
  return Result;
}

		/// <summary>
		/// The descriptor is found by name in the record set. The result is null when there is no
		/// active record.
		/// </summary>
		public TBlob GetBlob([In] string FieldName)
{
  TBlob Result = default(TBlob);
  TFieldDesc FieldDesc;
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 1969);
  FieldDesc = Data.FieldByName(FieldName);
  Result = InternalGetBlob(FieldDesc);
  return Result;
}

		/// <summary>
		/// Returns null while closed, for a null field, or when the field has no descriptor.
		/// </summary>
		public TBlob GetBlob(Elrevia.Vcl.TField Field)
{
  TBlob Result = default(TBlob);
  TFieldDesc FieldDesc;
  if (Field != null && Active) {
    FieldDesc = GetFieldDesc(Field);
    if (FieldDesc != null)
      Result = InternalGetBlob(FieldDesc);
    else
      Result = null;
  }
  else
    Result = null;
  return Result;
}

		/// <summary>
		/// When editing or inserting a record with complex fields, it keeps a private copy holding
		/// an extra reference while the base cancel runs. The copy's references and memory are
		/// released afterwards, even if the cancel throws.
		/// </summary>
		public override void Cancel()
{
  IntPtr Buffer = default(IntPtr);
  if (Data != null) {
    if (((State == Elrevia.Vcl.TDataSetState.dsEdit) || (State == Elrevia.Vcl.TDataSetState.dsInsert)) && Data.HasComplexFields) {
      Buffer = AllocRecordBuffer();
      Devart.Dac.Units.MemUtils.CopyBuffer(ActiveBuffer(), Buffer, FRecBufSize);
      Data.AddRefComplexFields(Buffer);
    }
    else
      Buffer = IntPtr.Zero;
    try {
      base.Cancel();
    }
    finally
    {
      if (Buffer != IntPtr.Zero) {
        Data.FreeComplexFields(Buffer, true);
        Marshal.FreeHGlobal(Buffer);
      }
    }
  }
}

		/// <summary>
		/// Without cached updates, it sends the current edit or insert to the updater while the
		/// dataset stays in edit mode. Required fields are checked first, and a reference-holding
		/// copy of the record is kept in OldDeferredPostBuf as its old value. With cached updates
		/// it does nothing.
		/// </summary>
		public void DeferredPost()
{
  PRecInfo RecInfo;
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 2575);
  if (!(CachedUpdates)) {
    UpdateRecord();
    switch (State)
    {
      case Elrevia.Vcl.TDataSetState.dsEdit :
      case Elrevia.Vcl.TDataSetState.dsInsert :
      {
        DataEvent(Elrevia.Vcl.TDataEvent.deCheckBrowseMode, null);
        CheckRequiredFields(this);
        UpdateCursorPos();
        InternalDeferredPost();
        // The copy buffer is allocated once and reused by later deferred posts until post, cancel,
        // edit or insert frees it.
        if (OldDeferredPostBuf == IntPtr.Zero) {
          OldDeferredPostBuf = AllocRecordBuffer();
          Data.CreateComplexFields(OldDeferredPostBuf, false);
          RecInfo = (PRecInfo)(OldDeferredPostBuf + FRecInfoOfs);
          RecInfo.RefComplexFields = true;
        }
        CopyRecordBuffer(ActiveBuffer(), OldDeferredPostBuf);
        FInDeferredPost = true;
      }
      break;
      
    }
  }
}

		/// <summary>
		/// The bookmark memory comes from the unit-level native buffer pool, so it must be released
		/// with FreeBookmark. It returns a zero pointer when no bookmark is available.
		/// </summary>
		public override IntPtr GetBookmark()
{
  IntPtr Result = default(IntPtr);
  if (BookmarkAvailable()) {
    Result = Devart.Dac.Units.MemDS.NativeBuffers().AllocHGlobal(BookmarkSize);
    GetBookmarkData(ActiveBuffer(), ref Result);
  }
  else
    Result = IntPtr.Zero;
  return Result;
}

		public override void FreeBookmark(ref IntPtr Bookmark)
{
  Devart.Dac.Units.MemDS.NativeBuffers().FreeHGlobal(Bookmark);
}

		public override bool BookmarkValid([In] IntPtr Bookmark)
{
  bool Result = false;
  if (Data != null)
    Result = Data.BookmarkValid((PRecBookmark)(Bookmark));
  else
    Result = false;
  return Result;
}

		/// <summary>
		/// Comparison is left to the record set. Without one, every pair compares equal.
		/// </summary>
		public override int CompareBookmarks([In] IntPtr Bookmark1, [In] IntPtr Bookmark2)
{
  int Result = 0;
  if (Data != null)
    Result = Data.CompareBookmarks((PRecBookmark)(Bookmark1), (PRecBookmark)(Bookmark2));
  else
    Result = 0;
  return Result;
}

		/// <summary>
		/// The field must be a TBlobField, or the cast throws.
		/// </summary>
		public override Elrevia.Vcl.TStream CreateBlobStream(Elrevia.Vcl.TField Field, Elrevia.Vcl.TBlobStreamMode Mode)
{
  Elrevia.Vcl.TStream Result = new TBlobStream((Elrevia.Vcl.TBlobField)Field, Mode);
  return Result;
}

		/// <summary>
		/// Converts the standard options and searches without saving the position. Only a hit
		/// resyncs around the found record and fires AfterScroll, although BeforeScroll always
		/// fires.
		/// </summary>
		public override bool Locate([In] string KeyFields, [In] [Elrevia.Vcl.Variant] object KeyValues, Elrevia.Vcl.TLocateOptions Options)
{
  bool Result = false;
  DoBeforeScroll();
  Result = LocateRecord(KeyFields, KeyValues, Devart.Dac.Units.MemDS.LocateExOptions(Options), false);
  if (Result) {
    Resync(Elrevia.Vcl.TResyncMode.rmExact | Elrevia.Vcl.TResyncMode.rmCenter);
    DoAfterScroll();
  }
  return Result;
}

		public bool Locate([In] Elrevia.Vcl.TField[] KeyFields, [In] [Elrevia.Vcl.Variant] object KeyValues, Elrevia.Vcl.TLocateOptions Options)
{
  bool Result = false;
  DoBeforeScroll();
  Result = LocateRecord(KeyFields, KeyValues, Devart.Dac.Units.MemDS.LocateExOptions(Options), false);
  if (Result) {
    Resync(Elrevia.Vcl.TResyncMode.rmExact | Elrevia.Vcl.TResyncMode.rmCenter);
    DoAfterScroll();
  }
  return Result;
}

		/// <summary>
		/// After a hit, it does a plain resync when the unit-level LocateExOldBehavior switch is
		/// set or the record set is at BOF or EOF, and a centred exact resync otherwise.
		/// </summary>
		public bool LocateEx([In] string KeyFields, [In] [Elrevia.Vcl.Variant] object KeyValues, TLocateExOptions Options)
{
  bool Result = false;
  DoBeforeScroll();
  Result = LocateRecord(KeyFields, KeyValues, Options, false);
  if (Result) {
    if (Devart.Dac.Units.MemDS.LocateExOldBehavior || Data.Eof || Data.Bof)
      Resync(0);
    else
      Resync(Elrevia.Vcl.TResyncMode.rmExact | Elrevia.Vcl.TResyncMode.rmCenter);
    DoAfterScroll();
  }
  return Result;
}

		public bool LocateEx([In] Elrevia.Vcl.TField[] KeyFields, [In] [Elrevia.Vcl.Variant] object KeyValues, TLocateExOptions Options)
{
  bool Result = false;
  DoBeforeScroll();
  Result = LocateRecord(KeyFields, KeyValues, Options, false);
  if (Result) {
    if (Devart.Dac.Units.MemDS.LocateExOldBehavior || Data.Eof || Data.Bof)
      Resync(0);
    else
      Resync(Elrevia.Vcl.TResyncMode.rmExact | Elrevia.Vcl.TResyncMode.rmCenter);
    DoAfterScroll();
  }
  return Result;
}

		/// <summary>
		/// Returns Null when nothing matches. A filtered open dataset is refiltered first, and the
		/// bookmark is restored or the cursor falls back to First. The match is read by computing
		/// calculated fields in the temporary buffer under dsCalcFields and then restoring
		/// dsBrowse.
		/// </summary>
		[return: Elrevia.Vcl.Variant]
		public override object Lookup([In] string KeyFields, [In] [Elrevia.Vcl.Variant] object KeyValues, [In] string ResultFields)
{
  object Result = Elrevia.Vcl.Units.Variants.Null();
  IntPtr B = default(IntPtr);
  if (Active && Filtered) {
    B = GetBookmark();
    try {
      Data.FilterUpdated();
      Resync(0);
      try {
        GotoBookmark(B);
      }
      catch (Exception) {
        First();
      }
    }
    finally
    {
      if (B != IntPtr.Zero)
        FreeBookmark(ref B);
    }
  }
  if (LocateRecord(KeyFields, KeyValues, (TLocateExOptions)0, true)) {
    SetTempState(Elrevia.Vcl.TDataSetState.dsCalcFields);
    try {
      CalculateFields(TempBuffer());
      Result = get_FieldValues(ResultFields);
    }
    finally
    {
      RestoreState(Elrevia.Vcl.TDataSetState.dsBrowse);
    }
  }
  return Result;
}

		/// <summary>
		/// Reads the status from the calculated buffer in dsCalcFields and from the active buffer
		/// otherwise. Without cached updates, or on an empty dataset, it reports unmodified.
		/// </summary>
		public override Elrevia.Vcl.TUpdateStatus UpdateStatus()
{
  Elrevia.Vcl.TUpdateStatus Result = default(Elrevia.Vcl.TUpdateStatus);
  PRecInfo RecInfo;
  if (CachedUpdates && !IsEmpty()) {
    IntPtr buffer;
    if (State == Elrevia.Vcl.TDataSetState.dsCalcFields)
      buffer = CalcBuffer;
    else
      buffer = ActiveBuffer();
    RecInfo = (PRecInfo)(buffer + FRecInfoOfs);
    Result = RecInfo.UpdateStatus;
  }
  else
    Result = Elrevia.Vcl.TUpdateStatus.usUnmodified;
  return Result;
}

		/// <summary>
		/// urNone is reported as applied. Other results are cast straight to TUpdateAction, so both
		/// enums must keep matching orders.
		/// </summary>
		public Elrevia.Vcl.TUpdateAction UpdateResult()
{
  Elrevia.Vcl.TUpdateAction Result = default(Elrevia.Vcl.TUpdateAction);
  UpdateCursorPos();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 3965);
  if (Data.GetUpdateResult() == TUpdateRecAction.urNone)
    Result = Elrevia.Vcl.TUpdateAction.uaApplied;
  else
    Result = (Elrevia.Vcl.TUpdateAction)Data.GetUpdateResult();
  return Result;
}

		public virtual void ApplyUpdates()
{
  ApplyUpdates(TUpdateRecKinds.ukUpdate | TUpdateRecKinds.ukInsert | TUpdateRecKinds.ukDelete);
}

		/// <summary>
		/// Posts any pending edit, then lends two fresh buffers to the record set while it applies
		/// the chosen kinds. While FInCacheProcessing is set, browse, new-value and old-value reads
		/// come from these buffers. They are freed and the view resynced even if applying fails.
		/// </summary>
		public virtual void ApplyUpdates([In] TUpdateRecKinds UpdateRecKinds)
{
  CheckActive();
  FreeRefBuffers();
  if (State != Elrevia.Vcl.TDataSetState.dsBrowse)
    Post();
  CheckCachedUpdateMode();
  UpdateCursorPos();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 3986);
  NewCacheRecBuf = AllocRecordBuffer();
  OldCacheRecBuf = AllocRecordBuffer();
  FInCacheProcessing = true;
  try {
    Data.SetCacheRecBuf(NewCacheRecBuf, OldCacheRecBuf);
    Data.ApplyUpdates(UpdateRecKinds);
  }
  finally
  {
    FInCacheProcessing = false;
    FreeRecordBuffer(ref NewCacheRecBuf);
    FreeRecordBuffer(ref OldCacheRecBuf);
    Resync(0);
  }
}

		/// <summary>
		/// Same buffer lending as ApplyUpdates, but the resync runs only when the commit succeeds.
		/// A pending edit is not posted first.
		/// </summary>
		public void CommitUpdates()
{
  CheckActive();
  CheckCachedUpdateMode();
  FreeRefBuffers();
  UpdateCursorPos();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 4008);
  NewCacheRecBuf = AllocRecordBuffer();
  OldCacheRecBuf = AllocRecordBuffer();
  FInCacheProcessing = true;
  try {
    Data.SetCacheRecBuf(NewCacheRecBuf, OldCacheRecBuf);
    Data.CommitUpdates();
  }
  finally
  {
    FInCacheProcessing = false;
    FreeRecordBuffer(ref NewCacheRecBuf);
    FreeRecordBuffer(ref OldCacheRecBuf);
  }
  Resync(0);
}

		/// <summary>
		/// Cancels any pending edit, then discards all cached changes in the record set and
		/// resyncs.
		/// </summary>
		public void CancelUpdates()
{
  CheckActive();
  FreeRefBuffers();
  Cancel();
  CheckCachedUpdateMode();
  UpdateCursorPos();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 4030);
  Data.CancelUpdates();
  Resync(0);
}

		public void RestoreUpdates()
{
  CheckActive();
  FreeRefBuffers();
  Cancel();
  CheckCachedUpdateMode();
  UpdateCursorPos();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 4042);
  Data.RestoreUpdates();
  Resync(0);
}

		/// <summary>
		/// Releases the active buffer's references and cancels an edit, insert or key edit, then
		/// reverts only the current record's cached change.
		/// </summary>
		public void RevertRecord()
{
  CheckActive();
  FreeRefComplexFields(ActiveBuffer(), true);
  switch (State)
  {
    case Elrevia.Vcl.TDataSetState.dsEdit :
    case Elrevia.Vcl.TDataSetState.dsInsert :
    case Elrevia.Vcl.TDataSetState.dsSetKey :
      Cancel();
      break;
    
  }
  CheckCachedUpdateMode();
  UpdateCursorPos();
  if (Data == null)
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 4055);
  Data.RevertRecord();
  Resync(0);
}

		/// <summary>
		/// The service writes the XML, recreated first if it is missing or of the wrong class.
		/// </summary>
		public void SaveToXML(Elrevia.Vcl.TStream Destination)
{
  CheckDataSetService();
  FDataSetService.SaveToXML(Destination);
}

		/// <summary>
		/// The stream is freed even when writing fails.
		/// </summary>
		public void SaveToXML([In] string FileName)
{
  Elrevia.Vcl.TFileStream FileStream = new Elrevia.Vcl.TFileStream(FileName, (ushort)0xFFFF);
  try {
    SaveToXML(FileStream);
  }
  finally
  {
    FileStream.Free();
  }
}

		/// <summary>
		/// Reports record numbers as meaningful; GetRecNo and SetRecNo use the record set's
		/// numbering.
		/// </summary>
		public override bool IsSequenced()
{
  bool Result = false;
  Result = true;
  return Result;
}

		/// <summary>
		/// Reads come from the record set. Setting true prepares and setting false unprepares,
		/// which closes the dataset.
		/// </summary>
		[BrowsableAttribute(false)]
public bool Prepared
{
  get { bool Result = false; Result = GetPrepared(); return Result; }
  set { SetPrepared(value); }
}
		[BrowsableAttribute(false)]
public bool CachedUpdates
{
  get { bool Result = false; Result = FCachedUpdates; return Result; }
  set { SetCachedUpdates(value); }
}
		[BrowsableAttribute(false)]
public bool UpdatesPending
{
  get { bool Result = false; Result = GetUpdatesPending(); return Result; }
}
		[BrowsableAttribute(false)]
public bool LocalUpdate
{
  get { bool Result = false; Result = FLocalUpdate; return Result; }
  set { SetLocalUpdate(value); }
}
		[BrowsableAttribute(false)]
public TUpdateRecordTypes UpdateRecordTypes
{
  get { TUpdateRecordTypes Result = default(TUpdateRecordTypes); Result = GetUpdateRecordTypes(); return Result; }
  set { SetUpdateRecordTypes(value); }
}
		[BrowsableAttribute(false)]
public bool SparseArrays
{
  get { bool Result = false; Result = GetSparseArrays(); return Result; }
  set { SetSparseArrays(value); }
}
		/// <summary>
		/// Only read when field defs are rebuilt, so a change affects open datasets after their
		/// defs are next recreated.
		/// </summary>
		[BrowsableAttribute(false)]
public bool LocalConstraints
{
  get { bool Result = false; Result = FLocalConstraints; return Result; }
  set { FLocalConstraints = value; }
}

		/// <summary>
		/// The accessors are synchronized on this instance, so reading and replacing the handler do
		/// not interleave across threads.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
public TUpdateErrorEvent get_OnUpdateError() { TUpdateErrorEvent Result = null; Result = FOnUpdateError; return Result; }
		[MethodImpl(MethodImplOptions.Synchronized)]
public void set_OnUpdateError(TUpdateErrorEvent Value) { FOnUpdateError = Value; }
		/// <summary>
		/// Holds a single handler. Adding replaces it, and removing clears it only when the same
		/// delegate is passed.
		/// </summary>
		[BrowsableAttribute(false)]
public event TUpdateErrorEvent OnUpdateError
{
  [MethodImpl(MethodImplOptions.Synchronized)]
  add { set_OnUpdateError(value); }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove { if ((object)get_OnUpdateError() == (object)value) set_OnUpdateError(null); }
}

		[MethodImpl(MethodImplOptions.Synchronized)]
public TUpdateRecordEvent get_OnUpdateRecord() { TUpdateRecordEvent Result = null; Result = FOnUpdateRecord; return Result; }
		[MethodImpl(MethodImplOptions.Synchronized)]
public void set_OnUpdateRecord(TUpdateRecordEvent Value) { FOnUpdateRecord = Value; }
		[BrowsableAttribute(false)]
public event TUpdateRecordEvent OnUpdateRecord
{
  [MethodImpl(MethodImplOptions.Synchronized)]
  add { set_OnUpdateRecord(value); }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove { if ((object)get_OnUpdateRecord() == (object)value) set_OnUpdateRecord(null); }
}
		/// <summary>
		/// Applied at once through SetIndexFieldNames, which resorts an open dataset.
		/// </summary>
		[BrowsableAttribute(false)]
public string IndexFieldNames
{
  get { string Result = null; Result = FIndexFieldNames; return Result; }
  set { SetIndexFieldNames(value); }
}

		/// <summary>
		/// Makes sure the MemDS unit's static state, such as its behaviour switches and type map,
		/// is initialised before any instance uses it.
		/// </summary>
		static TMemDataSet()
{
  RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
}

		/// <summary>
		/// Returns FieldName, or FieldName_1, FieldName_2 and so on, the first one whose full path
		/// under the parent is not yet in FieldDefs. If "P.ATTR" exists, the name becomes "ATTR_1".
		/// </summary>
		private static string GetUniqueFieldDefName([In] TMemDataSet Self, string ParentFieldName, string FieldName, int Index)
{
  string Name = default(string);
  if (Index == 0)
    Name = FieldName;
  else
    Name = FieldName + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(Index);
  if (Self.FieldDefs.IndexOf(ParentFieldName + "." + Name) != -1)
    return GetUniqueFieldDefName(Self, ParentFieldName, FieldName, Index + 1);
  else
    return Name;
}

		/// <summary>
		/// Adds child defs for each attribute of an object type, recursing into nested objects and
		/// arrays. Type code 15 and sparse arrays make one child per attribute. Other types repeat
		/// each attribute ObjType.Size times, capped at MaxArrayItem, and name the copies by index.
		/// Children inherit the parent's read-only flag.
		/// </summary>
		private static void CreateObjectFieldDef([In] TMemDataSet Self, TObjectType ObjType, Elrevia.Vcl.TFieldDef Parent)
{
  int Count = 0;
  int j = 0;
  int i = 0;
  TAttribute Attribute = default(TAttribute);
  Elrevia.Vcl.TFieldType FieldType = default(Elrevia.Vcl.TFieldType);
  ushort FieldSize = 0;
  Elrevia.Vcl.TFieldDef FieldDef = null;
  string Name = null;
  if ((ObjType.DataType == 15) || Self.SparseArrays)
    Count = 1;
  else {
    Count = ObjType.Size;
    if (Count > Devart.Dac.Units.MemData.MaxArrayItem)
      Count = Devart.Dac.Units.MemData.MaxArrayItem;
  }
  for (i = 0; i <= ObjType.AttributeCount - 1; i++)
    for (j = 0; j <= Count - 1; j++) {
      Attribute = ObjType[i];
      FieldType = Self.GetFieldType(Attribute.DataType);
      FieldSize = 0;
      if ((FieldType == Elrevia.Vcl.TFieldType.ftString) || (FieldType == Elrevia.Vcl.TFieldType.ftWideString))
        FieldSize = Attribute.Length;
      FieldDef = new Elrevia.Vcl.TFieldDef(Parent.ChildDefs);
      if (ObjType.DataType == 15)
        Name = Attribute.Name;
      else
        Name = Self.GetObjectFieldDefName(Parent, j, ObjType);
      FieldDef.Name = GetUniqueFieldDefName(Self, Parent.Name, Name, 0);
      FieldDef.DataType = FieldType;
      FieldDef.Size = FieldSize;
      FieldDef.Required = false;
      if ((Parent.Attributes & Elrevia.Vcl.TFieldAttributes.faReadonly) != ((Elrevia.Vcl.TFieldAttributes)0))
        FieldDef.Attributes = FieldDef.Attributes | Elrevia.Vcl.TFieldAttributes.faReadonly;
      if (FieldType == Elrevia.Vcl.TFieldType.ftADT || FieldType == Elrevia.Vcl.TFieldType.ftArray)
        CreateObjectFieldDef(Self, Attribute.ObjectType, FieldDef);
    }
}

		/// <summary>
		/// Recursively turns array defs into unnamed ADTs with size 0. TraverseFieldDefsBack undoes
		/// exactly the defs marked faUnNamed.
		/// </summary>
		private static void TraverseFieldDefs(Elrevia.Vcl.TFieldDefs FieldDefs)
{
  int i = 0;
  for (i = 0; i <= FieldDefs.Count - 1; i++) {
    if (FieldDefs[i].DataType == Elrevia.Vcl.TFieldType.ftArray) {
      FieldDefs[i].DataType = Elrevia.Vcl.TFieldType.ftADT;
      FieldDefs[i].Size = 0;
      FieldDefs[i].Attributes = FieldDefs[i].Attributes | Elrevia.Vcl.TFieldAttributes.faUnNamed;
    }
    if (FieldDefs[i].HasChildDefs())
      TraverseFieldDefs(FieldDefs[i].ChildDefs);
  }
}

		private static void TraverseFieldDefsBack(Elrevia.Vcl.TFieldDefs FieldDefs)
{
  int i = 0;
  for (i = 0; i <= FieldDefs.Count - 1; i++) {
    if ((FieldDefs[i].DataType == Elrevia.Vcl.TFieldType.ftADT) && ((FieldDefs[i].Attributes & Elrevia.Vcl.TFieldAttributes.faUnNamed) != ((Elrevia.Vcl.TFieldAttributes)0))) {
      FieldDefs[i].DataType = Elrevia.Vcl.TFieldType.ftArray;
      FieldDefs[i].Size = 0;
      FieldDefs[i].Attributes = FieldDefs[i].Attributes & ~Elrevia.Vcl.TFieldAttributes.faUnNamed;
    }
    if (FieldDefs[i].HasChildDefs())
      TraverseFieldDefsBack(FieldDefs[i].ChildDefs);
  }
}

		/// <summary>
		/// Raises for the first required, writable data field that is null, after moving focus to
		/// its control.
		/// </summary>
		private static void CheckRequiredFields([In] TMemDataSet Self)
{
  int i = 0;
  Elrevia.Vcl.TField Field = default(Elrevia.Vcl.TField);
  for (i = 0; i <= Self.Fields.Count - 1; i++) {
    Field = Self.Fields[i];
    if (Field.Required && !Field.ReadOnly && (Field.FieldKind == Elrevia.Vcl.TFieldKind.fkData) && Field.IsNull) {
      Field.FocusControl();
      Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Vcl.Units.DBConsts.SFieldRequired, new object[] { Field.DisplayName}, null);
    }
  }
}

		/// <summary>
		/// Copies one master value into the matching detail field when both exist and the detail
		/// field is writable. Largeint detail fields get the value converted to Int64 rather than
		/// assigned.
		/// </summary>
		private static void LinkDetailField([In] TMemDataSet Self, [In] ref MasterDetailLink a, [In] string MasterName, [In] string DetailName)
{
  a.MasterField = a.DataSet.FindField(MasterName);
  if (a.MasterField != null) {
    a.DetailField = Self.FindField(DetailName);
    if ((a.DetailField != null) && !a.DetailField.ReadOnly) {
      if (a.DetailField is Elrevia.Vcl.TLargeintField)
        (a.DetailField as Elrevia.Vcl.TLargeintField).AsLargeInt = Convert.ToInt64(a.MasterField.Value);
      else
        a.DetailField.Assign(a.MasterField);
    }
  }
}

		/// <summary>
		/// Prepares the key values for a locate. Without partial or nearest options, key fields
		/// that match the leading index fields are swapped to the front, together with their
		/// values, and counted in IndexedFieldCount; the scan stops at the first index field whose
		/// case sensitivity differs or that is not a key. For example, keys NAME;ID with an index
		/// on ID become ID;NAME and the count is 1.
		/// </summary>
		private static void InitLocateState([In] TMemDataSet Self, [In] ref LocateExState a)
{
  a.CalcKeyFields = false;
  a.FieldCount = a.KeyFields.Count;
  Array.Resize(ref a.Values, a.FieldCount);
  for (int i = 0; i <= a.FieldCount - 1; i++) {
    a.Values[i] = IntPtr.Zero;
    if ((a.KeyFields[i] as TFieldDesc).FieldDescKind == TFieldDescKind.fdkCalculated)
      a.CalcKeyFields = true;
  }
  a.IndexedFieldCount = 0;
  if ((a.Options & TLocateExOptions.lxPartialKey) == ((TLocateExOptions)0) && (a.Options & TLocateExOptions.lxPartialCompare) == ((TLocateExOptions)0) && (a.Options & TLocateExOptions.lxNearest) == ((TLocateExOptions)0)) {
    for (int i = 0; i <= ((TMemData)Self.Data).IndexFields.Count - 1; i++) {
      if (((TMemData)Self.Data).IndexFields[i].SortType == TSortType.stCaseInsensitive ^ (a.Options & TLocateExOptions.lxCaseInsensitive) != ((TLocateExOptions)0))
        break;
      int NewIndex = a.KeyFields.IndexOf(((TMemData)Self.Data).IndexFields[i].FieldDesc);
      if (NewIndex <= -1)
        break;
      if (a.IndexedFieldCount != NewIndex) {
        a.FieldDesc = a.KeyFields[a.IndexedFieldCount] as TFieldDesc;
        a.KeyFields[a.IndexedFieldCount] = a.KeyFields[NewIndex];
        a.KeyFields[NewIndex] = a.FieldDesc;
        object Value = Elrevia.Vcl.VariantHelper.get_Items(a.KeyValues, new int[]{a.IndexedFieldCount});
        Elrevia.Vcl.VariantHelper.set_Items(a.KeyValues, new int[]{a.IndexedFieldCount}, Elrevia.Vcl.VariantHelper.get_Items(a.KeyValues, new int[]{NewIndex}));
        Elrevia.Vcl.VariantHelper.set_Items(a.KeyValues, new int[]{NewIndex}, Value);
      }
      a.IndexedFieldCount = a.IndexedFieldCount + 1;
    }
  }
  Array.Resize(ref a.Types, a.FieldCount);
  for (int i = 0; i <= a.FieldCount - 1; i++) {
    object Value = Elrevia.Vcl.Units.Variants.Unassigned();
    // An array supplies one value per key field, and missing trailing ones become Null. A single
    // field with a longer array receives the whole array. A scalar goes to field 0 and the rest
    // get Null.
    if (Elrevia.Vcl.Units.Variants.VarIsArray(a.KeyValues) && ((a.FieldCount > 1) || (Elrevia.Vcl.Units.Variants.VarArrayHighBound(a.KeyValues, 1) == 0))) {
      if (i <= Elrevia.Vcl.Units.Variants.VarArrayHighBound(a.KeyValues, 1))
        Value = Elrevia.Vcl.VariantHelper.get_Items(a.KeyValues, new int[]{i});
      else
        Value = Elrevia.Vcl.Units.Variants.Null();
    }
    else if (i == 0)
      Value = a.KeyValues;
    else
      Value = Elrevia.Vcl.Units.Variants.Null();
    // Only leading indexed keys convert string values to the field's type, because the
    // UseFieldType argument is true only for i < IndexedFieldCount.
    Self.CopyFieldValue(Value, out a.Values[i], out a.Types[i], a.KeyFields[i] as TFieldDesc, i < a.IndexedFieldCount);
  }
}

		/// <summary>
		/// Binary search between FirstRecNo and LastRecNo, leaving the record set on the last
		/// probed record. It checks the first record, then the last, then bisects while more than
		/// one record separates the bounds. A negative comparison moves the upper bound and a
		/// positive one the lower. For example, with bounds 1..9 it probes 5 (positive), 7
		/// (negative), then 6 (equal) and finds the key.
		/// </summary>
		private static bool FindRecordByBinarySearch([In] TMemDataSet Self, [In] ref LocateExState a)
{
  bool Result = false;
  int J = 0;
  int L = 0;
  int I = 0;
  int K = 0;
  Result = false;
  if (a.FirstRecNo <= a.LastRecNo) {
    K = a.FirstRecNo;
    L = a.LastRecNo;
    Self.Data.RecordNo = K;
    J = CompareKeyValues(ref a, Self, true);
    if (J <= 0)
      Result = J == 0;
    else {
      Self.Data.RecordNo = L;
      J = CompareKeyValues(ref a, Self, true);
      if (J >= 0)
        Result = J == 0;
      else
        do {
          I = (L + K) / 2;
          ((TMemData)Self.Data).RecordNo = I;
          J = CompareKeyValues(ref a, Self, true);
          if (J < 0)
            L = I;
          else if (J > 0)
            K = I;
          else
          {
            Result = true;
            break;
          }
        } while (L - K > 1);
    }
  }
  return Result;
}

		/// <summary>
		/// Splits the key field list and adds each descriptor found by name. Unknown names are
		/// skipped.
		/// </summary>
		private static void ParseKeyFields([In] TMemDataSet Self, [In] ref KeyFieldInfo a)
{
  string Name = null;
  int Index = 1;
  while (true) {
    Name = Elrevia.Vcl.Units.Db.ExtractFieldName(a.KeyFields, ref Index);
    if (Name == "")
      break;
    a.FieldDesc = Self.Data.FieldByName(Name);
    if (a.FieldDesc != null)
      a.Fields.Add(a.FieldDesc);
  }
}

		/// <summary>
		/// For a nested dataset, it sums the parent's current bookmark bytes as a position marker;
		/// for example, bytes 3,0,0,0 give 3. A new or first-time sum moves this dataset to its
		/// first record. The same sum just syncs the cursor and resyncs.
		/// </summary>
		private static void UpdateNestedDataSet([In] TMemDataSet Self)
{
  int L = 0;
  int I = 0;
  if (Self.FParentDataSet != null) {
    {
      TMemDataSet ParentDataSet = Self.FParentDataSet;
      if (!ParentDataSet.IsEmpty())
        for (I = 0; I <= ParentDataSet.BookmarkSize - 1; I++)
          L = L + Marshal.ReadByte(ParentDataSet.ActiveBuffer(), ParentDataSet.FBookmarkOfs + I);
    }
    if (Self.FLastParentPos == 0 || L != Self.FLastParentPos) {
      Self.First();
      Self.FLastParentPos = L;
    }
    else {
      Self.UpdateCursorPos();
      Self.Resync(0);
    }
  }
}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MemDataSetFactory : Elrevia.Vcl.TDataSet.DataSetFactory
		{
			/// <summary>
			/// Shared factory for this class, created by the static constructor. Its parent is the
			/// base dataset factory.
			/// </summary>
			public static new MemDataSetFactory Instance;
			public MemDataSetFactory()
{
  FInstanceTypeHandle = typeof(TMemDataSet).TypeHandle;
  FClassParent = Elrevia.Vcl.TDataSet.DataSetFactory.Instance;
}

			/// <summary>
			/// Creates the singleton, then runs the dataset's static constructor so the unit state
			/// is ready before the factory is used.
			/// </summary>
			static MemDataSetFactory()
{
  Instance = new TMemDataSet.MemDataSetFactory();
  RuntimeHelpers.RunClassConstructor(typeof(TMemDataSet).TypeHandle);
}

			public override object CreateInstance(System.ComponentModel.Component aOwner)
{
  object Result = new TMemDataSet(aOwner);
  return Result;
}
		}
	}
}
