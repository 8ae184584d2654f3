/*
 * Runs a command, pulls its rows in blocks and threads those rows into a doubly linked list of
 * item headers that record navigation walks. Opening executes the command through ExecFetch,
 * initializes fields when needed, then fetches either one batch or everything. GetNextRecord and
 * GetPriorRecord fetch further batches lazily when the walk runs off either end of the list.
 * CreateBlockStruct is the shared step that stamps each fetched block's items, links them at the
 * tail or, for backward fetches, at the head, and pushes unused slots onto the block manager's
 * free list. Subclasses supply CreateCommand, which the constructor calls before anything reads
 * FCommand, and decide whether fetching backward is possible.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac {
  [TUnitNameAttribute(@"Devart.Dac.CRAccess")]
  public abstract class TCRRecordSet: TMemData {
    protected internal TCRCommand FCommand;
    /// <summary>
    /// When true, SetProp forces FFetchAll off, GetPriorRecord refuses to move back, and
    /// GetNextRecord resumes at FirstItem after each fetch.
    /// </summary>
    protected internal bool FUniDirectional;
    protected internal int FFetchRows;
    protected internal bool FNoData;
    protected internal bool FFetchAll;
    /// <summary>
    /// While true, SetProp ignores every request to change FFetchAll.
    /// </summary>
    protected internal bool FLockFetchAll;
    protected internal bool FLongStrings;
    protected internal bool FFlatBuffers;
    protected internal bool FExtendedFieldsInfo;
    protected internal bool FDefaultValues;
    protected internal bool FFieldsOrigin;
    protected internal TBoolProc FAfterExecFetch;
    protected internal TBoolProc FAfterFetchAll;
    protected internal TBeforeFetchProc FOnBeforeFetch;
    protected internal TAfterFetchProc FOnAfterFetch;
    protected internal TDataChangeProc FOnDataChanged;
    /// <summary>
    /// Set by BreakFetch and cleared by ExecCommand; DoBeforeFetch uses it as the default cancel
    /// answer.
    /// </summary>
    protected internal bool FWaitForFetchBreak;
    protected internal TCommandType FCommandType;
    protected internal TCRTablesInfo FTablesInfo;
    
    protected internal abstract void CreateCommand();
    
    protected internal override void InternalPrepare() {
      FCommand.Prepare();
    }
    
    protected internal override void InternalUnPrepare() {
      FCommand.Unprepare();
    }

    /// <summary>
    /// Clears the reference through SetCommand rather than the field so that overrides of
    /// SetCommand see the change too.
    /// </summary>
    protected internal void FreeCommand() {
      FCommand.Free();
      SetCommand(null);
    }
    
    protected internal virtual void SetCommand(TCRCommand Value) {
      FCommand = Value;
    }

    /// <summary>
    /// Base record sets cannot fetch backward, so GetPriorRecord uses the inherited walk;
    /// subclasses override this to enable Fetch(true).
    /// </summary>
    protected internal virtual bool CanFetchBack() {
      bool result = false;
      return result;
    }
    
    protected internal virtual bool NeedInitFieldsOnFetch() {
      bool result = false;
      return result;
    }

    /// <summary>
    /// Only cursor-type commands have their fields initialized during Prepare; RowsReturn keys off
    /// the same test.
    /// </summary>
    protected internal virtual bool NeedInitFieldsOnPrepare() {
      var result = CommandType == TCommandType.ctCursor;
      return result;
    }

    /// <summary>
    /// On failure it unprepares only if the set was not already prepared, and marks an executed
    /// cursor inactive before rethrowing, so the set is not left half open.
    /// </summary>
    protected internal override void InternalOpen(bool DisableInitFields = false) {
      try {
        FNoData = false;
        base.InternalOpen(DisableInitFields);

        // Reset before ExecFetch so an end-of-data state from an earlier open does not survive a
        // reopen.
        FEOF = false;
        ExecFetch(DisableInitFields);
      }
      catch (Exception E) {
        if (!Prepared)
          InternalUnPrepare();
        if (FCommand.GetCursorState() == TCursorState.csExecuted)
          // Server close cursor
          FCommand.SetCursorState(TCursorState.csInactive);
        throw;
      }
    }

    protected internal override void InternalClose() {
      FNoData = false;
    }
    
    /// <summary>
    /// Fields are initialized when the set is not prepared, has no fields yet, or the subclass asks
    /// for it; DisableInitFields skips this entirely. Then it either drains the cursor or fetches a
    /// single batch, depending on FFetchAll.
    /// </summary>
    protected internal virtual void ExecFetch(bool DisableInitFields) {
      ExecCommand();
      if (!DisableInitFields) {
        if (!Prepared || (Fields.Count == 0) || NeedInitFieldsOnFetch())
          InitFields();
      }
      if (FFetchAll)
        FetchAll();
      else
        Fetch();
    }
    
    protected internal void DecryptBuffer(PItemHeader Item) {}

    /// <summary>
    /// Items sit contiguously after the block header, each an item header followed by RecordSize
    /// bytes, so Step is the stride: with a header of H bytes, item k begins at the block header's
    /// end plus (k-1)*(H+RecordSize).
    /// </summary>
    protected internal unsafe void CreateBlockStruct(PBlockHeader Block, int RowsObtained, bool FetchBack = false) {
      PItemHeader Item;
      int i, I, iMax, Step;
      int Index = 0;
      Item = (PItemHeader) ((IntPtr) Block + sizeof (TBlockHeader));
      Step = RecordSize + sizeof (TItemHeader);

      {
        // The first pass stamps each of the RowsObtained items with its block, an unmodified
        // status, no rollback copy and an unchecked filter state; Index counts down from
        // RowsObtained to zero.
        I = 1;
        iMax = RowsObtained;
        Index = iMax - I + 1;
        if (iMax >= I)
          do {
            Item.Block = Block;
            Item.Flag = 238;
            Item.Rollback = (PItemHeader) (IntPtr) 0;
            Item.Status = TItemStatus.isUnmodified;
            Item.UpdateResult = TUpdateRecAction.urNone;
            Item.FilterResult = TItemFilterState.fsNotChecked;
            Item = (PItemHeader) ((IntPtr) Item + Step);
            --Index;
          } while (Index != 0);
      }
      
      // Backward fetch walks from the last used item to the first, prepending each, so the rows
      // keep their block order ahead of the old head. Order counts down from the old
      // FirstItem.Order: if it is 5 and three rows arrive, they get 2, 3 and 4. On an empty list
      // the first placed item gets FRecordCount.
      if (FetchBack) {
        Item = (PItemHeader) ((IntPtr) Block + sizeof (TBlockHeader) + (RowsObtained - 1) * Step);
        if (LastItem == (PItemHeader) (IntPtr) 0)
          LastItem = Item;
        for (I = RowsObtained; I >= 1; --I) {
          Item.Prev = (PItemHeader) (IntPtr) 0;
          Item.Next = FirstItem;
          if (FirstItem != (PItemHeader) (IntPtr) 0) {
            FirstItem.Prev = Item;
            Item.Order = FirstItem.Order - 1;
          }
          else {
            Item.Order = FRecordCount;
          }
          FirstItem = Item;
          DecryptBuffer(Item);
          Item = (PItemHeader) ((IntPtr) Item - Step);
        }
      }
      else {
        // Forward fetch appends items in block order after LastItem, numbering them from
        // LastItem.Order+1, or 1, 2, 3 when the list was empty.
        Item = (PItemHeader) ((IntPtr) Block + sizeof (TBlockHeader));
        if (FirstItem == (PItemHeader) (IntPtr) 0)
          FirstItem = Item;
        {
          I = 1;
          iMax = RowsObtained;
          Index = iMax - I + 1;
          if (iMax >= I)
            do {
              Item.Prev = LastItem;
              Item.Next = (PItemHeader) (IntPtr) 0;
              if (LastItem != (PItemHeader) (IntPtr) 0) {
                LastItem.Next = Item;
                Item.Order = LastItem.Order + 1;
              }
              else {
                Item.Order = 1;
              }
              LastItem = Item;
              DecryptBuffer(Item);
              Item = (PItemHeader) ((IntPtr) Item + Step);
              --Index;
            } while (Index != 0);
        }
      }
      // Both ends are re-terminated so the list never links past its first or last item.
      FirstItem.Prev = (PItemHeader) (IntPtr) 0;
      LastItem.Next = (PItemHeader) (IntPtr) 0;
      // UpdateCachedBuffer receives the first and last used slot of this block by address, not by
      // list order.
      UpdateCachedBuffer((PItemHeader) ((IntPtr) Block + sizeof (TBlockHeader)), (PItemHeader) ((IntPtr) Block + sizeof (TBlockHeader) + (RowsObtained - 1) * Step));
      InitFetchedBlock(Block, RowsObtained, FetchBack);

      // When fewer rows arrive than the block holds, the tail slots go onto BlockMan's free list
      // with a different flag, and their complex field storage is released. For example, a 25-item
      // block with 10 rows frees 15 slots and records 10 as used. A short forward batch sets
      // FNoData after InitFetchedBlock has already counted it, so later forward batches no longer
      // add to FRecordCount.
      i = Block.ItemCount - RowsObtained;
      if (i > 0) {
        if (!FetchBack)
          FNoData = true;
        Item = (PItemHeader) ((IntPtr) Block + sizeof (TBlockHeader) + RowsObtained * Step);
        {
          I = 1;
          iMax = i;
          Index = iMax - I + 1;
          if (iMax >= I)
            do {
              Item.Prev = (PItemHeader) (IntPtr) 0;
              Item.Next = BlockMan.FirstFree;
              Item.Block = Block;
              Item.Flag = 221;
              Item.Rollback = (PItemHeader) (IntPtr) 0;
              Item.Status = TItemStatus.isUnmodified;
              Item.UpdateResult = TUpdateRecAction.urNone;
              if (BlockMan.FirstFree != (PItemHeader) (IntPtr) 0)
                BlockMan.FirstFree.Prev = Item;
              BlockMan.FirstFree = Item;
              if (HasComplexFields)
                FreeComplexFields(((IntPtr) Item + sizeof (TItemHeader)), true);
              Item = (PItemHeader) ((IntPtr) Item + Step);
              --Index;
            } while (Index != 0);
        }
      }
      // UsedItems is a 16-bit count, so RowsObtained has to fit in UInt16.
      Block.UsedItems = (UInt16) RowsObtained;
    }

    /// <summary>
    /// With a filter active and not fetching everything, the new items go through InitFetchedItems
    /// starting at the first item in list order, which is the last slot for a backward fetch.
    /// Otherwise only forward batches add to FRecordCount, and only while FNoData is false.
    /// </summary>
    protected internal virtual unsafe void InitFetchedBlock(PBlockHeader Block, int RowsObtained, bool FetchBack) {
      if (Filtered() && !FFetchAll) {
        if (FetchBack)
          InitFetchedItems((IntPtr) Block + sizeof (TBlockHeader) + (RowsObtained - 1) * (sizeof (TItemHeader) + RecordSize), FNoData, FetchBack);
        else
          InitFetchedItems((IntPtr) Block + sizeof (TBlockHeader), FNoData, FetchBack);
      }
      else {
        if (!FetchBack && !FNoData)
          FRecordCount += RowsObtained;
      }
    }

    /// <summary>
    /// Cancel defaults to a pending BreakFetch request, and a handler, if set, overrides it
    /// entirely. A cancel during the fetching-all cursor state steps the state back to plain
    /// fetching.
    /// </summary>
    protected internal virtual void DoBeforeFetch(out bool Cancel) {
      Cancel = FWaitForFetchBreak;
      if (FOnBeforeFetch != null)
        FOnBeforeFetch(out Cancel);
      if (Cancel && FCommand.GetCursorState() == TCursorState.csFetchingAll)
        FCommand.SetCursorState(TCursorState.csFetching);
    }

    protected internal virtual void DoAfterFetch() {
      if (FOnAfterFetch != null)
        FOnAfterFetch();
    }

    /// <summary>
    /// CreateCommand must run before GetTableInfoClass, which reads FCommand's metaclass. Long
    /// strings and flat buffers default to on.
    /// </summary>
    public TCRRecordSet()
      : base() {
      FAfterExecFetch = null;
      FAfterFetchAll = null;
      CreateCommand();
      FTablesInfo = new TCRTablesInfo(GetTableInfoClass());
      FLongStrings = true;
      FFlatBuffers = true;
    }

    /// <summary>
    /// Guarded by Disposed_, so repeated calls free the command and the tables info only once.
    /// </summary>
    public override void Dispose() {
      if (!Disposed_) {
        FreeCommand();
        FTablesInfo.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override TFieldDesc.FieldDescFactory GetFieldDescType() {
      TFieldDesc.FieldDescFactory result = TCRFieldDesc.CRFieldDescFactory.Instance;
      return result;
    }

    /// <summary>
    /// After the inherited prepare, cursor commands also initialize fields. If that fails, the
    /// preparation is rolled back so the set is left unprepared before the error propagates.
    /// </summary>
    public override void Prepare() {
      if (!Prepared) {
        base.Prepare();

        if (NeedInitFieldsOnPrepare())
        try {
          InitFields();
          Prepared = true;
        }
        catch (Exception E) {
          Prepared = false;
          InternalUnPrepare();
          throw;
        }
      }
    }

    /// <summary>
    /// The tables info is cleared even if the inherited unprepare throws.
    /// </summary>
    public override void UnPrepare() {
      try {
        base.UnPrepare();
      }
      finally {
        FTablesInfo.Clear();
      }
    }

    /// <summary>
    /// Unlike UnPrepare, this leaves TablesInfo intact.
    /// </summary>
    public virtual void Disconnect() {
      InternalUnPrepare();
      Prepared = false;
    }

    public override void Open() {
      base.Open();
    }

    public override void Close() {
      base.Close();
    }

    /// <summary>
    /// A fresh execution discards any earlier BreakFetch request.
    /// </summary>
    public virtual void ExecCommand() {
      FCommand.Execute(1);
      FWaitForFetchBreak = false;
    }

    /// <summary>
    /// Moves CurrentItem to the next record that OmitRecord keeps, fetching more rows whenever the
    /// walk runs off the end. When Fetch reports no rows, EOF is set and the method returns. A null
    /// CurrentItem with a non-empty list means the position is before the first record.
    /// </summary>
    public override void GetNextRecord(IntPtr RecBuf) {
      if (!Eof) {
        if (FirstItem == (PItemHeader) (IntPtr) 0) {
          // Buffers are empty
          if (!Fetch()) {
            FEOF = true;
            return;
          }
          CurrentItem = FirstItem;
        }
        else
          if (CurrentItem == (PItemHeader) (IntPtr) 0)
          // SetToBegin
          CurrentItem = FirstItem;
        else
          CurrentItem = CurrentItem.Next;
        bool IsFiltered;
        do {
          if (CurrentItem == (PItemHeader) (IntPtr) 0) {
            // Last remembers the tail from before the fetch so the walk can resume at the first
            // new item, Last.Next. In uni-directional mode, or when Last.Next stays null, it
            // resumes at FirstItem instead.
            PItemHeader Last = LastItem;
            if (!Fetch()) {
              FEOF = true;
              return;
            }
            if (FUniDirectional || CanFetchBack()) {
              FirstItem.Prev = (PItemHeader) (IntPtr) 0;
              LastItem.Next = (PItemHeader) (IntPtr) 0;
            }
            if ((Last.Next == (PItemHeader) (IntPtr) 0) || FUniDirectional)
              CurrentItem = FirstItem;
            else
              CurrentItem = Last.Next;
          }
          // Filtered-out items are skipped; reaching null inside the loop triggers another fetch
          // on the next pass.
          IsFiltered = !OmitRecord(CurrentItem);
          if (!IsFiltered)
            CurrentItem = CurrentItem.Next;
        }
        while (!IsFiltered);
        FBOF = false;
        FEOF = false;
        // A zero RecBuf only moves the position without copying the record.
        if (RecBuf != (IntPtr) 0)
          GetRecord(RecBuf);
      }
    }

    /// <summary>
    /// Uni-directional sets go straight to BOF, and sets that cannot fetch backward use the
    /// inherited walk. Otherwise this mirrors GetNextRecord, calling Fetch(true) to prepend rows
    /// when the walk runs off the head.
    /// </summary>
    public override void GetPriorRecord(IntPtr RecBuf) {
      if (FUniDirectional) {
        FBOF = true;
        CurrentItem = (PItemHeader) (IntPtr) 0;
      }
      else if (!CanFetchBack())
        base.GetPriorRecord(RecBuf);
      else {
        if (!Bof) {
          if (LastItem == (PItemHeader) (IntPtr) 0) {
            // Buffers are empty
            if (!Fetch(true)) {
              FBOF = true;
              return;
            }
            CurrentItem = LastItem;
          }
          else if (CurrentItem == (PItemHeader) (IntPtr) 0)
            // SetToEnd
            CurrentItem = LastItem;
          else
            CurrentItem = CurrentItem.Prev;
          bool IsFiltered;
          do {
            if (CurrentItem == (PItemHeader) (IntPtr) 0) {
              PItemHeader First = FirstItem;
              if (!Fetch(true)) {
                FBOF = true;
                return;
              }
              FirstItem.Prev = (PItemHeader) (IntPtr) 0;
              LastItem.Next = (PItemHeader) (IntPtr) 0;
              // After a backward fetch, First.Prev is the row just before the old head; if it is
              // still null, the walk restarts from LastItem.
              if (First.Prev == (PItemHeader) (IntPtr) 0)
                CurrentItem = LastItem;
              else
                CurrentItem = First.Prev;
            }
            IsFiltered = !OmitRecord(CurrentItem);
            if (!IsFiltered)
              CurrentItem = CurrentItem.Prev;
          }
          while (!IsFiltered);
          FBOF = false;
          FEOF = false;
          if (RecBuf != (IntPtr) 0)
            GetRecord(RecBuf);
        }
      }
    }

    /// <summary>
    /// Loops until Fetch reports no more rows; SortItems relies on this to have every row in
    /// memory.
    /// </summary>
    public virtual void FetchAll() {
      do {}
      while (Fetch());
    }

    /// <summary>
    /// Only sets a flag: the next DoBeforeFetch reports it as a cancel, and the next ExecCommand
    /// clears it.
    /// </summary>
    public virtual void BreakFetch() {
      FWaitForFetchBreak = true;
    }

    /// <summary>
    /// True only when the command's cursor state is inactive or fetched.
    /// </summary>
    public virtual bool CanDisconnect() {
      if (FCommand == null)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CRAccess.pas", 2929);
      TCursorState cs = FCommand.GetCursorState();
      switch (cs) {
        case TCursorState.csInactive:
        case TCursorState.csFetched:
          return true;
      }
      return false;
    }

    public virtual bool RowsReturn() {
      var result = CommandType == TCommandType.ctCursor;
      return result;
    }

    [Browsable(false)]
    public TCommandType CommandType {
      get { return FCommandType; }
      set { FCommandType = value; }
    }

    public TCRCommand GetCommand() {
      TCRCommand result = FCommand;
      return result;
    }

    public virtual void SetConnection(TCRConnection Value) {
      FCommand.SetConnection(Value);
    }

    public virtual void SetTransaction(TCRTransaction Value) {
      FCommand.SetTransaction(Value);
    }

    public virtual void SetSQL(string Value) {
      FCommand.SetSQL(Value);
    }

    /// <summary>
    /// Unknown property codes raise an assertion and return false. Enabling uni-directional clears
    /// fetch-all, and fetch-all can only become true while neither uni-directional nor locked. A
    /// fetch-all request while locked is ignored but still returns true. Turning uni-directional
    /// off does not restore fetch-all.
    /// </summary>
    public virtual bool SetProp(int Prop, [In] [Variant] object Value) {
      bool result = true;
      switch (Prop) {
        case 20:
          FUniDirectional = Convert.ToBoolean(Value);
          if (FUniDirectional)
            FFetchAll = false;
          break;
        case 21:
          FFetchRows = Convert.ToInt32(Value);
          break;
        case 22:
          if (!FLockFetchAll)
            FFetchAll = Convert.ToBoolean(Value) & (!FUniDirectional);
          break;
        case 25:
          FLongStrings = Convert.ToBoolean(Value);
          break;
        case 27:
          FFlatBuffers = Convert.ToBoolean(Value);
          break;
        case 29:
          SetIndexFieldNames(Convert.ToString(Value));
          break;
        case 44:
          break;
        case 47:
          FLockFetchAll = Convert.ToBoolean(Value);
          break;
        case 51:
          FExtendedFieldsInfo = Convert.ToBoolean(Value);
          break;
        case 52:
          FDefaultValues = Convert.ToBoolean(Value);
          break;
        case 53:
          FFieldsOrigin = Convert.ToBoolean(Value);
          break;
        case 55:
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(Elrevia.Vcl.Units.SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\Common\Source\CRAccess.pas", 2994);
          result = false;
          break;
      }
      return result;
    }

    /// <summary>
    /// Only four codes are readable; any other raises an assertion and returns false, leaving Value
    /// unchanged.
    /// </summary>
    public virtual bool GetProp(int Prop, [Variant] ref object Value) {
      bool result = true;
      switch (Prop) {
        case 22:
          Value = FFetchAll;
          break;
        case 51:
          Value = FExtendedFieldsInfo;
          break;
        case 52:
          Value = FDefaultValues;
          break;
        case 53:
          Value = FFieldsOrigin;
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(Elrevia.Vcl.Units.SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\Common\Source\CRAccess.pas", 3022);
          result = false;
          break;
      }
      return result;
    }

    public virtual bool IsCaseSensitive() {
      bool result = true;
      return result;
    }

    /// <summary>
    /// Active is captured before the inherited update and relies on the enum ordering: states
    /// strictly between inactive and fetched count as active. EOF survives only when no rows are
    /// pending, so refiltering an open cursor lets navigation fetch more.
    /// </summary>
    public override void FilterUpdated() {
      bool Active = FCommand.GetCursorState() > TCursorState.csInactive && FCommand.GetCursorState() < TCursorState.csFetched;
      base.FilterUpdated();
      FEOF = FEOF && !Active;
    }

    /// <summary>
    /// Each event holds one handler: add replaces any existing one, and remove clears it only when
    /// the given delegate is the current one.
    /// </summary>
    [Browsable(false)]
    public event TBoolProc AfterExecFetch {
      add { set_AfterExecFetch(value); }
      remove { if (get_AfterExecFetch() == value) set_AfterExecFetch(null); }
    }

    public TBoolProc get_AfterExecFetch() {
      TBoolProc result = FAfterExecFetch;
      return result;
    }

    public void set_AfterExecFetch(TBoolProc Value) {
      FAfterExecFetch = Value;
    }

    [Browsable(false)]
    public event TBoolProc AfterFetchAll {
      add { set_AfterFetchAll(value); }
      remove { if (get_AfterFetchAll() == value) set_AfterFetchAll(null); }
    }

    public TBoolProc get_AfterFetchAll() {
      TBoolProc result = FAfterFetchAll;
      return result;
    }

    public void set_AfterFetchAll(TBoolProc Value) {
      FAfterFetchAll = Value;
    }

    [Browsable(false)]
    public event TBeforeFetchProc OnBeforeFetch {
      add { set_OnBeforeFetch(value); }
      remove { if (get_OnBeforeFetch() == value) set_OnBeforeFetch(null); }
    }

    public TBeforeFetchProc get_OnBeforeFetch() {
      TBeforeFetchProc result = FOnBeforeFetch;
      return result;
    }

    public void set_OnBeforeFetch(TBeforeFetchProc Value) {
      FOnBeforeFetch = Value;
    }

    [Browsable(false)]
    public event TAfterFetchProc OnAfterFetch {
      add { set_OnAfterFetch(value); }
      remove { if (get_OnAfterFetch() == value) set_OnAfterFetch(null); }
    }

    public TAfterFetchProc get_OnAfterFetch() {
      TAfterFetchProc result = FOnAfterFetch;
      return result;
    }

    public void set_OnAfterFetch(TAfterFetchProc Value) {
      FOnAfterFetch = Value;
    }

    [Browsable(false)]
    public event TDataChangeProc OnDataChanged {
      add { set_OnDataChanged(value); }
      remove { if (get_OnDataChanged() == value) set_OnDataChanged(null); }
    }

    public TDataChangeProc get_OnDataChanged() {
      TDataChangeProc result = FOnDataChanged;
      return result;
    }

    public void set_OnDataChanged(TDataChangeProc Value) {
      FOnDataChanged = Value;
    }

    /// <summary>
    /// Sorting needs every row, so the cursor is drained first; with no index fields nothing is
    /// fetched or sorted.
    /// </summary>
    public override void SortItems() {
      if (IndexFields.Count > 0) {
        FetchAll();
        base.SortItems();
      }
    }
    
    /// <summary>
    /// Asks the command's class factory for the table info type, so the record set's table info
    /// matches its command class.
    /// </summary>
    protected internal TCRTableInfo.TableInfoFactory GetTableInfoClass() {
      TCRTableInfo.TableInfoFactory result = (Elrevia.Delphi.Units.System.GetMetaClass(FCommand) as TCRCommand.CommandFactory).GetTableInfoClass();
      return result;
    }
    
    /// <summary>
    /// When a connection is set, its default sort type overrides the inherited default.
    /// </summary>
    protected internal override void SetSortDefaults(TSortColumn SortColumn) {
      base.SetSortDefaults(SortColumn);
      if (FCommand.FConnection != null)
        SortColumn.SortType = FCommand.FConnection.FDefaultSortType;
    }

    protected internal object GetComponent() {
      object result = FCommand.Component;
      return result;
    }
    
    protected internal void SetComponent(object Value) {
      FCommand.Component = Value;
    }
    
    /// <summary>
    /// EOL conversion follows the connection's setting and is off when there is no command or
    /// connection.
    /// </summary>
    protected internal override bool NeedConvertEOL() {
      bool result;
      if (FCommand == null || FCommand.FConnection == null)
        result = false;
      else
        result = FCommand.FConnection.FConvertEOL;
      return result;
    }

    [Browsable(false)]
    public TCRTablesInfo TablesInfo {
      get { return FTablesInfo; }
    }

    [Browsable(false)]
    public object Component {
      get { return GetComponent(); }
      set { SetComponent(value); }
    }

    /// <summary>
    /// Exposes the type handle and parent factory; the static constructor creates the shared
    /// Instance and forces TCRRecordSet's static initialization.
    /// </summary>
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class CRRecordSetFactory : Devart.Dac.TData.DataFactory
    {
      public static new CRRecordSetFactory Instance;
      public CRRecordSetFactory()
      {
        FInstanceTypeHandle = typeof(TCRRecordSet).TypeHandle;
        FClassParent = Devart.Dac.TData.DataFactory.Instance;
      }
      static CRRecordSetFactory()
      {
        Instance = new CRRecordSetFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRRecordSet).TypeHandle);
      }
      public virtual object CreateInstance() { return global::System.Activator.CreateInstance(typeof(TCRRecordSet)); }
    }
  }
  
  [TUnitNameAttribute(@"Devart.Dac.CRAccess")]
  public class TCRFieldDesc: TFieldDesc {
    protected internal TCRTableInfo FTableInfo;
    protected internal string FDefaultExpr;
    /// <summary>
    /// A two-slot cache of the quoted actual name: slot 1 is for forced quoting, slot 0 for quoting
    /// only when SQLInfo reports it is needed.
    /// </summary>
    protected internal string[] FActualNameQuoted = new string[2];
    
    /// <summary>
    /// An empty cached value counts as missing, so an empty result is recomputed on every call. The
    /// cache ignores which SQLInfo is passed, so a later call with another SQLInfo gets the first
    /// result. Example: a name needing no quotes, asked with QuoteNames false, caches the bare name
    /// in slot 0; asked with true, it caches SQLInfo.Quote's result in slot 1.
    /// </summary>
    public virtual string ActualNameQuoted(TSQLInfo SQLInfo, bool QuoteNames) {
      string result;
      if (!string.IsNullOrEmpty(FActualNameQuoted[QuoteNames ? 1 : 0]))
        result = FActualNameQuoted[QuoteNames ? 1 : 0];
      else {
        if (QuoteNames || SQLInfo.QuotesNeeded(ActualName))
          result = SQLInfo.Quote(ActualName);
        else
          result = ActualName;
        FActualNameQuoted[QuoteNames ? 1 : 0] = result;
      }
      return result;
    }

    /// <summary>
    /// Returns false here; subclasses override it.
    /// </summary>
    public virtual bool IsNational() {
      bool result = false;
      return result;
    }

    [Browsable(false)]
    public TCRTableInfo TableInfo {
      get { return FTableInfo; }
      set { FTableInfo = value; }
    }

    [Browsable(false)]
    public string DefaultExpr {
      get { return FDefaultExpr; }
      set { FDefaultExpr = value; }
    }

    /// <summary>
    /// GetFieldDescType on the record set returns this Instance, so field descriptors are created
    /// as TCRFieldDesc.
    /// </summary>
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class CRFieldDescFactory : TFieldDesc.FieldDescFactory
    {
      public static new CRFieldDescFactory Instance;
      public CRFieldDescFactory()
      {
        FInstanceTypeHandle = typeof(TCRFieldDesc).TypeHandle;
        FClassParent = TFieldDesc.FieldDescFactory.Instance;
      }
      static CRFieldDescFactory()
      {
        Instance = new CRFieldDescFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRFieldDesc).TypeHandle);
      }
      public override object CreateInstance() { return new TCRFieldDesc(); }
    }
  }

}
