/*
 * Runs a statement through the GDS client API as a record set: it prepares and describes the
 * statement, builds field descriptions, fetches rows and reads nulls and values from row buffers.
 * Values taken from the connection, such as server kind, versions, Unicode mode, character length
 * and dialect, are cached in fields so they stay available after Disconnect. Rows pass through a
 * fetch block whose per-row size is the sum of GetComplexFldOffset over the fetch-block fields.
 * AllocFetchBlock builds it once fields exist, and close, dispose and one SetProp case free it.
 * Null indicators take 2 bytes per field after DataSize in each record buffer.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

using Devart.Dac;
using Devart.Dac.Units;

using Devart.IbDac;
using Devart.IbDac.Units;
using TCommandType = Devart.Dac.TCommandType;

namespace Devart.IbDac
{
  public partial class TGDSRecordSet : TCRRecordSet
  {
    internal bool FAutoClose;
    /// <summary>
    /// Output descriptor filled by describe; its kind must match the client version, as
    /// InternalInitFields checks.
    /// </summary>
    internal TSQLDA FFieldXSQLDA;
    internal bool FFieldsAsString;
    internal bool FComplexArrayFields;
    internal bool FDeferredBlobRead;
    internal bool FDeferredArrayRead;
    internal bool FHasFlatUnicodeFields;
    /// <summary>
    /// Unmanaged block of FFetchBlockItemSize bytes for each of FFetchRows rows; zero when no field
    /// needs a slot.
    /// </summary>
    internal IntPtr FFetchBlock;
    internal int FFetchBlockItemSize;
    internal int FFetchedRows;
    internal int FFetchStart;
    internal int FFetchEnd;
    /// <summary>
    /// Created on first use by GetGCHandle and freed in Dispose.
    /// </summary>
    internal IntPtr FGCHandle;
    internal bool FIsFBConnection;
    internal int FMinorServerVersion;
    internal int FMajorServerVersion;
    internal bool FUseUnicode;
    internal int FCharLength;
    internal int FSQLDialect;
    internal bool FBooleanDomainFields;
    internal bool FSetDomainNames;
    protected internal TGDSCommand FCommand;
    protected internal TGDSConnection FConnection;

    // GetIsFBConnection
    internal bool GetIsFBConnection()
    {
      // With a connection the cached value is refreshed; without one, the value stored by the last
      // refresh is returned. The other getters below work the same way.
      if (FConnection != null)
        FIsFBConnection = FConnection.IsFBServer();

      return FIsFBConnection;
    }

    // GetMinorServerVersion
    internal int GetMinorServerVersion()
    {
      if (FConnection != null)
        FMinorServerVersion = FConnection.GetMinorServerVersion();

      return FMinorServerVersion;
    }

    // GetMajorServerVersion
    internal int GetMajorServerVersion()
    {
      if (FConnection != null)
        FMajorServerVersion = FConnection.GetMajorServerVersion();

      return FMajorServerVersion;
    }

    // GetUseUnicode
    internal bool GetUseUnicode()
    {
      if (FConnection != null)
        FUseUnicode = FConnection.FUseUnicode;

      return FUseUnicode;
    }

    // GetCharLength
    internal int GetCharLength()
    {
      if (FConnection != null)
        FCharLength = FConnection.FCharLength;

      return FCharLength;
    }

    // GetSQLDialect
    internal int GetSQLDialect()
    {
      if (FConnection != null)
        FSQLDialect = FConnection.FSQLDialect;

      return FSQLDialect;
    }

    // GetGCHandle
    internal IntPtr GetGCHandle()
    {
      if (FGCHandle == IntPtr.Zero)
        FGCHandle = MemUtils.AllocGCHandle(this, false);

      return FGCHandle;
    }

    // GetGDS
    internal TGDS GetGDS()
    {
      return FConnection.FGDS;
    }

    internal void AllocFetchBlock()
    {
      // Any previous block is freed first, so calling again resizes the block for the current
      // fields.
      if (FFetchBlock != IntPtr.Zero)
        FreeFetchBlock();
      FFetchBlockItemSize = 0;
      int i = 0;
      // Sums the slot sizes of top-level data fields that use the fetch block. For example, one
      // non-fixed dtExtString of Length 40 with CharLength 1 needs 40 + 1 + 2 = 43 bytes, and with
      // 25 fetch rows the block is 1075 bytes.
      while (i <= FieldCount - 1) {
        TFieldDesc fdesc = Fields[i];
        if (
          fdesc.FieldDescKind == TFieldDescKind.fdkData &&
          fdesc.HasParent() == false &&
          IsFetchBlockField(fdesc.DataType)
        ) {
          FFetchBlockItemSize += GetComplexFldOffset(fdesc);
        }
        i++;
      }
      if (FFetchBlockItemSize > 0) {
        FFetchBlock = Marshal.AllocHGlobal(FFetchBlockItemSize * FFetchRows);
      }
    }

    internal void FreeFetchBlock()
    {
      if (FFetchBlock != IntPtr.Zero)
        Marshal.FreeHGlobal(FFetchBlock);

      FFetchBlock = IntPtr.Zero;
      FFetchBlockItemSize = 0;
    }


    /// <summary>
    /// Returns the byte size of a field's slot in the fetch block. Character types need their byte
    /// width plus one, and 2 more when not fixed. Blobs, arrays and non-string memos need an 8-byte
    /// ID. Any other type takes pointer size. For example, a non-fixed dtWideString with Length 10
    /// and field CharLength 4 needs 10 * 4 + 1 + 2 = 43 bytes.
    /// </summary>
    internal unsafe int GetComplexFldOffset(TFieldDesc FieldDesc)
    {
      int result = (IntPtr.Size);

      if (
          FieldDesc.DataType == (uint)TIBCDataType.dtExtString ||
          FieldDesc.DataType == (uint)TIBCDataType.dtExtVarBytes ||
          (
            FieldDesc.DataType == (uint)TIBCDataType.dtMemo &&
            FieldDesc.SubDataType == (uint)TIBCDataType.dtString
          ) ||
          FieldDesc.DataType == (uint)TIBCDataType.dtExtWideString ||
          FieldDesc.DataType == (uint)TIBCDataType.dtWideString ||
          (
            FieldDesc.DataType == (uint)TIBCDataType.dtWideMemo &&
            FieldDesc.SubDataType == (uint)TIBCDataType.dtWideString
          )
        ) {
        if (
          FieldDesc.DataType == (uint)TIBCDataType.dtExtString ||
          FieldDesc.DataType == (uint)TIBCDataType.dtExtVarBytes ||
          FieldDesc.DataType == (uint)TIBCDataType.dtMemo
        ) {
          // Narrow strings use the record set's CharLength when it exceeds 1, while byte fields
          // always use one byte per unit.
          if ((CharLength > 1) && (FieldDesc.DataType != (uint)TIBCDataType.dtExtVarBytes))
            result = FieldDesc.Length * CharLength + 1;
          else
            result = FieldDesc.Length + 1;
        }
        else
          if (
            FieldDesc.DataType == (uint)TIBCDataType.dtExtWideString ||
            FieldDesc.DataType == (uint)TIBCDataType.dtWideString ||
            FieldDesc.DataType == (uint)TIBCDataType.dtWideMemo
          )
            result = FieldDesc.Length * ((TIBCFieldDesc)FieldDesc).CharLength + 1;

        if (!FieldDesc.Fixed)
          result = result + (2);
      }
      else
        if (
          FieldDesc.DataType == (uint)TIBCDataType.dtBlob ||
          FieldDesc.DataType == (uint)TIBCDataType.dtMemo ||
          FieldDesc.DataType == (uint)TIBCDataType.dtArray ||
          FieldDesc.DataType == (uint)TIBCDataType.dtWideMemo
        )
          result = (8);

      return result;
    }

    protected internal void Check(int Status)
    {
      // Only positive status values are reported, through the command's status vector; zero or
      // negative values pass silently.
      if (Status > 0)
        FConnection.IBCError
        (
          ref FCommand.FStatusVector,
          true,
          Component
        );
    }

    protected internal override void CreateCommand()
    {
      SetCommand(new TGDSCommand());
    }

    protected internal override void SetCommand(TCRCommand Value)
    {
      base.SetCommand(Value);
      // The typed references are kept alongside the base command; the connection is taken from the
      // command.
      FCommand = Value as TGDSCommand;
      if (FCommand != null)
        FConnection = FCommand.FConnection;
    }

    protected internal override void InternalPrepare()
    {
      FCommand.Prepare();
      SetCommandType();
    }

    protected internal override void InternalUnPrepare()
    {
      try {
        base.InternalUnPrepare();
      }
      finally {
        // CommandType is reset even when the base unprepare raises.
        CommandType = TCommandType.ctUnknown;
      }
    }

    protected internal override void InternalOpen(
      [DefaultParameterValue(false)]bool DisableInitFields
    )
    {
      base.InternalOpen(DisableInitFields);
    }

    protected internal override void InternalClose()
    {
      // The cursor drops back to the prepared state before the server cursor is closed.
      if (FCommand.GetCursorState() > TCursorState.csPrepared)
        FCommand.SetCursorState(TCursorState.csPrepared);

      int GDSResult = 0;
      // For select statements the server cursor is closed with DSQL_close, which closes it and
      // leaves the statement allocated. The result is checked only at the end, so the base close,
      // the fetch-block release and the unprepare all run first.
      if (Active && FCommand.GetStmtHandle() != IntPtr.Zero)
        switch (FCommand.FSQLType) {
          case SQL.isc_info_sql_stmt_select:
          case SQL.isc_info_sql_stmt_select_for_upd:
            GDS.Busy();
            GDSResult = GDS.isc_dsql_free_statement
            (
              FCommand.FStatusVector,
              FCommand.FStmtHandle,
              SQL.DSQL_close
            );
            GDS.Release();
            break;
        }

      base.InternalClose();

      FreeFetchBlock();

      if (!Prepared)
        InternalUnPrepare();

      Check(GDSResult);
    }

    protected internal override void InternalInitFields()
    {
      base.InternalInitFields();

      TIBCFieldDesc fdesc;
      int i, ColumnCount;
      TCursorState SaveState = FCommand.GetCursorState();
      try {
        if (FCommand.GetCursorState() == TCursorState.csInactive)
          FCommand.Prepare();

        FCommand.CheckActive();

        // The descriptor is created again when it is missing or its kind does not match the client
        // version: vtGDS7 for version 7 and above, vtGDS otherwise.
        if (
          (FFieldXSQLDA == null) ||
          ((GDS.Version < 7) && (FFieldXSQLDA.FXSQLVARType == TXSQLVARType.vtGDS7)) ||
          ((GDS.Version >= 7) && (FFieldXSQLDA.FXSQLVARType != TXSQLVARType.vtGDS7))
        ) {
          FFieldXSQLDA.Free();

          if (GDS.Version >= 7)
            FFieldXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS7);
          else
            FFieldXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS);

          FFieldXSQLDA.AllocSQLDA(0);
        }

        GDS.Busy();
        try {
          Check(
            GDS.isc_dsql_describe
            (
              FCommand.FStatusVector,
              FCommand.FStmtHandle,
              (ushort)FConnection.FSQLDialect,
              FFieldXSQLDA.FXSQLDA
            )
          );

          // The first describe may run with too few variables; when the server reports more
          // columns (sqld) than allocated (sqln), the descriptor is enlarged and described again.
          ColumnCount = FFieldXSQLDA.GetSqld();
          if (ColumnCount > FFieldXSQLDA.GetSqln()) {
            FFieldXSQLDA.AllocSQLDA(ColumnCount);
            Check(
              GDS.isc_dsql_describe
              (
                FCommand.FStatusVector,
                FCommand.FStmtHandle,
                (ushort)FConnection.FSQLDialect,
                FFieldXSQLDA.FXSQLDA
              )
            );
          }
        }
        finally {
          GDS.Release();
        }

        TablesInfo.Clear();
        TablesInfo.CaseSensitive = true;

        FHasFlatUnicodeFields = false;

        // Field numbers are 1-based in the order the columns are added. Object fields, and array
        // fields when FComplexArrayFields is set, get their sub-fields from InitObjectFields.
        i = 0;
        while (i < ColumnCount) {
          fdesc = (GetFieldDescType().CreateInstance() as TFieldDesc) as TIBCFieldDesc;
          FillFieldDesc(this, fdesc, FFieldXSQLDA[i], i + 1);
          fdesc.FieldNo = (ushort)(FFields.Count + 1);
          FFields.Add(fdesc);
          if (
            (fdesc.DataType == (uint)TIBCDataType.dtObject) ||
            (
              (fdesc.DataType == (uint)TIBCDataType.dtArray) &&
              FComplexArrayFields
            )
          ) {
            InitObjectFields(fdesc.ObjectType, fdesc);
          }
          i++;
        }

        // Runs after FillFieldDesc has registered tables from relation names, so this step mostly
        // attaches aliases. Boolean marking comes last because it reads the domain names assigned
        // just before.
        PrepareTableInfo(this);

        if (FSetDomainNames)
          AssignDomainNames(this, false);

        if (FBooleanDomainFields)
          MarkBooleanDomainFields(this);
      }
      finally {
        // The cursor state is restored: a cursor that was inactive before the describe is finished
        // again.
        if (SaveState == TCursorState.csInactive)
          FCommand.Finish();
        else
          FCommand.SetCursorState(SaveState);
      }
    }

    protected internal override void ExecFetch(bool DisableInitFields)
    {
      FFetchedRows = 0;
      FCommand.Executing = true;
      try {
        // An already executed cursor is reused; otherwise the statement is prepared if needed,
        // parameters are bound and it runs.
        bool Executed = FCommand.GetCursorState() == TCursorState.csExecuted;
        if (!Executed) {
          if (!Prepared)
            InternalPrepare();
          FCommand.BindParams();
          FCommand.InternalExecute();
        }

        if (!RowsReturn())
          IBCErrorUni.RaiseError(IBCConstsUni.SNoRows);

        if (!DisableInitFields) {
          // Fields are rebuilt when not prepared, when none exist or when NeedInitFieldsOnFetch
          // asks for it.
          if (!Prepared || Fields.Count == 0 || NeedInitFieldsOnFetch())
            InitFields();
        }
      }
      catch (Exception E) {
        // On failure FAfterExecFetch receives false and Executing is cleared before the exception
        // continues.
        try {
          if (FAfterExecFetch != null)
            FAfterExecFetch(false);
        }
        finally {
          FCommand.Executing = false;
        }
        throw;
      }

      try {
        if (FFetchAll) {
          try {
            FetchAll();
          }
          catch (Exception E) {
            // Active is set so InternalClose, which closes the server cursor only for an active
            // set, releases it after a failed FetchAll.
            Active = true;
            InternalClose();
            Active = false;
            throw;
          }
        }
        if (FAfterExecFetch != null)
          FAfterExecFetch(true);
      }
      finally {
        FCommand.Executing = false;
      }
    }

    protected internal override ushort GetIndicatorSize()
    {
      // Two bytes of null indicator per field, the layout SetNull and GetNull address at DataSize
      // + (FieldNo - 1) * 2.
      return (ushort)(FieldCount << 1);
    }

    protected internal override bool Fetch(
      [DefaultParameterValue(false)]bool FetchBack)
    {
      bool result = false;

      // Nothing is fetched for an inactive or fully fetched cursor, and a handler may cancel
      // through DoBeforeFetch.
      switch (FCommand.GetCursorState()) {
        case TCursorState.csInactive:
          break;
        case TCursorState.csFetched:
          break;
        default:
          bool Cancel;
          DoBeforeFetch(out Cancel);
          if (Cancel) return result;

          try {
            result = InternalFetch();
          }
          catch (Exception E) {
            // A failed fetch sets EOF before the exception continues, and DoAfterFetch runs in
            // every case.
            FEOF = true;
            throw;
          }
          finally {
            DoAfterFetch();
          }
          break;
      }

      // With FAutoClose, the statement is unprepared after the last row but CommandType is kept,
      // and the set is marked as not prepared.
      if ((FCommand.GetCursorState() == TCursorState.csFetched) && FAutoClose) {
        TCommandType _CommandType = CommandType;
        InternalUnPrepare();
        CommandType = _CommandType;
        Prepared = false;
      }
      return result;
    }

    protected internal override string GetArrayFieldName(
      TObjectType ObjectType, int ItemIndex)
    {
      // Item names count from the array's lower bound, so LowBound 1 and ItemIndex 0 give "[1]".
      return "[" + SysUtils.IntToStr(((TIBCArrayType)ObjectType).LowBound + ItemIndex) + "]";
    }

    // Properties

    protected internal IntPtr GCHandle
    {
      get { return GetGCHandle(); }
    }

    protected internal bool IsFBConnection
    {
      get { return GetIsFBConnection(); }
    }

    protected internal int MinorServerVersion
    {
      get { return GetMinorServerVersion(); }
    }

    protected internal int MajorServerVersion
    {
      get { return GetMajorServerVersion(); }
    }

    protected internal bool UseUnicode
    {
      get { return GetUseUnicode(); }
    }

    protected internal int CharLength
    {
      get { return GetCharLength(); }
    }

    protected internal int SQLDialect
    {
      get { return GetSQLDialect(); }
    }

    public TGDSRecordSet()
      : base()
    {
      FFetchRows = 25;
    }

    public override void Dispose()
    {
      // The Disposed_ guard makes a second call do nothing.
      if (!Disposed_) {
        Close();
        FreeFetchBlock();
        FFetchedRows = 0;
        FFieldXSQLDA.Free();
        if (FGCHandle != IntPtr.Zero)
          MemUtils.FreeGCHandle(FGCHandle);
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override bool IsFullReopen()
    {
      bool result = false;
      return result;
    }

    public override void Reopen()
    {
      // Cached rows are dropped and listeners notified before the server cursor is closed. The set
      // then reopens with field initialization disabled, so existing fields are kept.
      FreeData();
      InitData();
      if (FOnDataChanged != null)
        FOnDataChanged();

      if (this.Active && FCommand.GetStmtHandle() != IntPtr.Zero) {
        GDS.Busy();
        int GDSResult = GDS.isc_dsql_free_statement
        (
          FCommand.FStatusVector,
          FCommand.FStmtHandle,
          SQL.DSQL_close
        );
        GDS.Release();
        Check(GDSResult);
      }

      InternalOpen(true);
    }

    public void SetCommandType()
    {
      switch (FCommand.FSQLType) {
        case 0:
          CommandType = TCommandType.ctUnknown;
          break;
        case SQL.isc_info_sql_stmt_select:
        case SQL.isc_info_sql_stmt_select_for_upd:
          CommandType = TCommandType.ctCursor;
          break;
        default:
          CommandType = TCommandType.ctStatement;
          break;
      }
    }

    public override void ExecCommand()
    {
      // Only statements that are not cursors and not yet prepared are prepared here, and they are
      // unprepared afterwards only if SetCommandType still does not classify them as cursors.
      bool NeedPrepare = (CommandType != TCommandType.ctCursor) && !Prepared;

      if (NeedPrepare)
        FCommand.Prepare();
      try {
        base.ExecCommand();
        SetCommandType();
      }
      finally {
        if ((CommandType != TCommandType.ctCursor) && NeedPrepare)
          FCommand.Unprepare();
      }
    }

    public override void Disconnect()
    {
      // Save cached values to access it after connection close
      if (
        (FConnection != null) &&
        !FConnection.InProcessError &&
        !GDS.AlerterFatalError
      ) {
        GetIsFBConnection();
        GetMinorServerVersion();
        GetMajorServerVersion();
        GetUseUnicode();
        GetCharLength();
        GetSQLDialect();
      }

      base.Disconnect();
    }

    public override int CompareFields(
      IntPtr RecBuf1,
      IntPtr RecBuf2,
      TSortColumn SortColumn)
    {
      int result;

      // For servers that are not Firebird, or Firebird below version 2, nulls sort last in
      // ascending order and first in descending order; for example, ascending null against 5 gives
      // 1. Two nulls compare equal.
      if (!IsFBConnection || MajorServerVersion < 2) {
        bool Buf1IsNull = GetNull(SortColumn.FieldDesc.FieldNo, RecBuf1);
        bool Buf2IsNull = GetNull(SortColumn.FieldDesc.FieldNo, RecBuf2);

        if (Buf1IsNull && !Buf2IsNull) {
          if (SortColumn.DescendingOrder)
            result = -1;
          else
            result = 1;
        }
        else
          if (!Buf1IsNull && Buf2IsNull) {
            if (SortColumn.DescendingOrder)
              result = 1;
            else
              result = -1;
          }
          else
            if (Buf1IsNull && Buf2IsNull)
              result = 0;
            else
              result = base.CompareFields(RecBuf1, RecBuf2, SortColumn);
      }
      else
        result = base.CompareFields(RecBuf1, RecBuf2, SortColumn);

      return result;
    }

    public override void FetchAll()
    {
      // Runs only when the cursor is active and not yet fetching all. On an error the state
      // becomes csFetchError unless the cursor has meanwhile become inactive.
      if (FCommand.GetCursorState() < TCursorState.csFetchingAll
        && FCommand.GetActive()) {
        FCommand.SetCursorState(TCursorState.csFetchingAll);
        try {
          do { }
          while (Fetch(false));
        }
        catch (Exception E) {
          if (FCommand.GetCursorState() != TCursorState.csInactive)
            FCommand.SetCursorState(TCursorState.csFetchError);
          throw;
        }
      }
    }

    public override bool RowsReturn()
    {
      bool result;

      // Before a command type is known, rows are expected only from select and select-for-update
      // statements.
      if (CommandType != TCommandType.ctUnknown) {
        result = base.RowsReturn();
      }
      else
        result = (FCommand.FSQLType == SQL.isc_info_sql_stmt_select) ||
        (FCommand.FSQLType == SQL.isc_info_sql_stmt_select_for_upd);

      return result;
    }

    public override TFieldDesc.FieldDescFactory GetFieldDescType()
    {
      return TIBCFieldDesc.IBCFieldDescFactory.Instance;
    }

    public override void InitFields()
    {
      base.InitFields();

      int i;
      TFieldDesc fdesc;
      for (i = 0; i <= FieldCount - 1; i++) {
        fdesc = Fields[i];
        // Non-fixed strings keep a 2-byte length prefix in the row. The offset moves past it and
        // Size shrinks by 2, so VARCHAR(10) with Size 13 becomes Size 11.
        if (fdesc.DataType == (ushort)TIBCDataType.dtString &&
          fdesc.FieldDescKind == TFieldDescKind.fdkData && !fdesc.Fixed) {
          fdesc.Offset = fdesc.Offset + (2);
          if (fdesc.Size >= 2)
            fdesc.Size = fdesc.Size - (2);
        }
        // Booleans derived from integer domains always use a 2-byte slot.
        if (fdesc.DataType == (ushort)TIBCDataType.dtBoolean) {
          switch (fdesc.SubDataType) {
            case (ushort)TIBCDataType.dtSmallInt:
            case (ushort)TIBCDataType.dtInteger:
            case (ushort)TIBCDataType.dtLargeInt:
              fdesc.Size = 2;
              break;
          }
        }
      }
    }

    public override void SetNull(
      ushort FieldNo,
      IntPtr RecBuf,
      bool Value
    )
    {
      TFieldDesc fdesc = Fields[FieldNo - 1];

      if (!fdesc.HasParent()) {
        // An indicator of -1 means null and 0 means not null; a blob set to null is also cleared.
        Marshal.WriteInt16(RecBuf,
          DataSize + (FieldNo - 1) * 2,
          (Value ? (short)-1 : (short)0)
        );

        if (Value && (this).IsBlobFieldType(fdesc.DataType)) {
          TBlob blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(
            MemUtils.PtrOffset(RecBuf, fdesc.Offset))) as TBlob;
          if (blob != null)
            blob.Clear();
        }
      }
      else
        PutChildField(fdesc, RecBuf, IntPtr.Zero);
    }

    public override bool GetNull(
      ushort FieldNo,
      IntPtr RecBuf)
    {
      TFieldDesc fdesc = Fields[FieldNo - 1];
      bool result;

      if (!fdesc.HasParent()) {
        // An array's null state comes from its array object, and a row without one counts as null.
        if (
          fdesc.DataType == (ushort)TIBCDataType.dtArray
        ) {
          IntPtr Offset = Marshal.ReadIntPtr(RecBuf, fdesc.Offset);
          if (Offset != IntPtr.Zero)
            result = (MemUtils.GetGCHandleTarget(Offset) as TCustomIBCArray).IsNull;
          else
            result = true;
        }
        else
          result = Marshal.ReadInt16(RecBuf, DataSize + (FieldNo - 1) * 2) == -1;
      }
      else
        result = GetChildFieldIsNull(fdesc, RecBuf);

      // A null indicator is passed to GetNullByBlob, which gives the final answer.
      if (result)
        result = GetNullByBlob(FieldNo, RecBuf);

      return result;
    }

    public override void GetFieldAsVariant(
      ushort FieldNo,
      IntPtr RecBuf,
      [VariantAttribute] ref object Value
    )
    {
      IntPtr P = default(IntPtr);
      bool Unicode = default(bool);
      bool NativeBuffer = default(bool);

      if (GetNull(FieldNo, RecBuf)) {
        Value = Variants.Null();
        return;
      }

      Value = Variants.Unassigned();
      TFieldDesc f = Fields[FieldNo - 1];
      if (!f.HasParent()) {
        P = MemUtils.PtrOffset(RecBuf, f.Offset);
        NativeBuffer = true;
      }
      else {
        // A child field may be copied into a separate buffer; NativeBuffer is false then, and the
        // finally block frees it.
        GetChildField(f, RecBuf, ref P, ref Unicode, ref NativeBuffer);
      }
      try {
        IntPtr PP = Marshal.ReadIntPtr(P);

        switch (f.DataType) {
          case (ushort)TIBCDataType.dtBlob:
          case (ushort)TIBCDataType.dtMemo:
          case (ushort)TIBCDataType.dtWideMemo:
            // Blobs that are not string memos are returned through the blob's AsString, and arrays
            // as their Items.
            if (
              (f.SubDataType != (ushort)TIBCDataType.dtString) &&
              (f.SubDataType != (ushort)TIBCDataType.dtWideString)
            )
              Value = (MemUtils.GetGCHandleTarget(PP) as TBlob).AsString;
            else
              base.GetFieldAsVariant(FieldNo, RecBuf, ref Value);
            break;
          case (ushort)TIBCDataType.dtArray:
            Value = (MemUtils.GetGCHandleTarget(PP) as TCustomIBCArray).Items;
            break;
          default:
            base.GetFieldAsVariant(FieldNo, RecBuf, ref Value);
            break;
        }
      } finally
      {
        if (!NativeBuffer)
          Marshal.FreeHGlobal(P);
      }
    }

    public bool IsFetchBlockField(ushort DataType)
    {
      // Wide strings also use the fetch block, because they arrive as UTF-8 there and are
      // converted into the row.
      bool result = (this).IsComplexFieldType(DataType) ||
      (DataType == (ushort)TIBCDataType.dtWideString);

      return result;
    }

    public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
    {
      if (this.HasComplexFields)
        base.CreateComplexFields(RecBuf, WithBlob);
    }

    public override void CreateComplexField(
      IntPtr RecBuf,
      int FieldIndex,
      bool WithBlob)
    {
      TFieldDesc fdesc = Fields[FieldIndex];
      if (
        !fdesc.HasParent() &&
        fdesc.FieldDescKind != TFieldDescKind.fdkCalculated &&
        (
          !(this).IsBlobFieldType(fdesc.DataType) ||
          WithBlob
        )
      ) {
        IntPtr Offset = MemUtils.PtrOffset(RecBuf, fdesc.Offset);
        TIBCBlob IBBlob;
        TBlob LBlob = null;

        switch (fdesc.DataType) {
          case (ushort)TIBCDataType.dtBlob:
          case (ushort)TIBCDataType.dtMemo:
          case (ushort)TIBCDataType.dtWideMemo:
            // String memos are created by the base class, and are Unicode when UseUnicode is on
            // and the charset is not 1 (OCTETS).
            if (
              (fdesc.SubDataType == (ushort)TIBCDataType.dtString) ||
              (fdesc.SubDataType == (ushort)TIBCDataType.dtWideString)
            ) {
              if (WithBlob) {
                base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
                LBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(
                  MemUtils.PtrOffset(RecBuf, fdesc.Offset))) as TBlob;
                LBlob.IsUnicode = (UseUnicode && ((TIBCFieldDesc)fdesc).CharsetID != 1);
              }
            }
            else {
              // Without a live connection the blob is created unbound.
              if (FConnection != null &&
                FConnection.GetConnected())
                IBBlob = new TIBCBlob(FConnection,
                  FCommand.FTransaction);
              else
                IBBlob = new TIBCBlob(null,
                  null);

              IBBlob.CharsetID = ((TIBCFieldDesc)fdesc).CharsetID;
              if (fdesc.DataType == (ushort)TIBCDataType.dtWideMemo)
                IBBlob.IsUnicode = true;

              IBBlob.Cached = FCommand.FCacheBlobs;
              IBBlob.Streamed = FCommand.FStreamedBlobs;
              IBBlob.FSubType = ((TIBCFieldDesc)fdesc).SQLSubType;

              // The row slot stores the object's GC handle, which later reads resolve through
              // GetGCHandleTarget.
              Marshal.WriteIntPtr(Offset, IBBlob.GCHandle);
            }
            break;
          case (ushort)TIBCDataType.dtArray:
            TCustomIBCArray arr;
            // Arrays follow the same pattern: bound when connected, then given the field's array
            // type and the command's caching setting.
            if (
              FConnection != null &&
              FConnection.GetConnected()
            )
              arr = new TCustomIBCArray
              (
                FConnection,
                FCommand.FTransaction,
                CRAccess.GenerateTableName(fdesc), ((TIBCFieldDesc)fdesc).ActualName
              );
            else
              arr = new TCustomIBCArray
              (
                null,
                null,
                CRAccess.GenerateTableName(fdesc), ((TIBCFieldDesc)fdesc).ActualName
              );

            arr.Cached = FCommand.FCacheArrays;
            arr.ArrayType = fdesc.ObjectType as TIBCArrayType;

            Marshal.WriteIntPtr(Offset, arr.GCHandle);
            break;
          default:
            base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
            break;
        }
      }
    }

    public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
    {
      int i;
      TFieldDesc fdesc;
      for (i = 0; i <= FieldCount - 1; i++) {
        fdesc = Fields[i];

        if (!fdesc.HasParent() &&
          fdesc.FieldDescKind != TFieldDescKind.fdkCalculated &&
          (
            !(this).IsBlobFieldType(fdesc.DataType) ||
            WithBlob
          )) {
          // Array objects are freed here; the base class frees all other kinds.
          switch (fdesc.DataType) {
            case (ushort)TIBCDataType.dtArray:
              TSharedObject arr = (MemUtils.GetGCHandleTarget(
                Marshal.ReadIntPtr(MemUtils.PtrOffset(RecBuf, fdesc.Offset)))
                as TSharedObject);

              arr.Free();
              break;
          }
        }
      }

      base.FreeComplexFields(RecBuf, WithBlob);
    }

    public override void CopyComplexFields(
      IntPtr Source,
      IntPtr Dest,
      bool WithBlob
    )
    {
      base.CopyComplexFields(Source, Dest, WithBlob);

      int i;
      TFieldDesc fdesc;
      for (i = 0; i <= FieldCount - 1; i++) {
        fdesc = Fields[i];

        if (!fdesc.HasParent() && fdesc.FieldDescKind != TFieldDescKind.fdkCalculated) {
          switch (fdesc.DataType) {
            case (ushort)TIBCDataType.dtArray:
              IntPtr SrcArr = Marshal.ReadIntPtr(MemUtils.PtrOffset(Source,
                fdesc.Offset));
              IntPtr DestArr = Marshal.ReadIntPtr(MemUtils.PtrOffset(Dest,
                fdesc.Offset));

              TCustomIBCArray SArr = MemUtils.GetGCHandleTarget(SrcArr) as
                TCustomIBCArray;
              TCustomIBCArray DArr = MemUtils.GetGCHandleTarget(DestArr) as
                TCustomIBCArray;
              // After the base copy, each array's content is assigned from source to destination
              // through Assign.
              DArr.Assign(SArr);
              break;
          }
        }
      }
    }

    public override void SetToEnd()
    {
      // All rows are fetched first, so the base class can move to the last row.
      FetchAll();
      base.SetToEnd();
    }

    public override void SetConnection(TCRConnection Value)
    {
      base.SetConnection(Value);

      FConnection = Value as TGDSConnection;
    }

    public override bool SetProp(
      int Prop,
      [In, VariantAttribute] object Value
    )
    {
      bool result = true;

      switch (Prop) {
        case 21:
          // The fetch block is freed before the base class handles this property, so the next
          // fetch allocates it again.
          FreeFetchBlock();
          result = base.SetProp(Prop, Value);
          break;
        case 50:
          FFieldsAsString = Convert.ToBoolean(Value);
          break;
        default:
          switch (Prop) {
            case 1009:
              FAutoClose = Convert.ToBoolean(Value);
              break;
            case 1015:
              FDeferredBlobRead = Convert.ToBoolean(Value);
              break;
            case 1018:
              FComplexArrayFields = Convert.ToBoolean(Value);
              break;
            case 1020:
              FDeferredArrayRead = Convert.ToBoolean(Value);
              break;
            case 1021:
              FBooleanDomainFields = Convert.ToBoolean(Value);
              break;
            case 1032:
              FSetDomainNames = Convert.ToBoolean(Value);
              break;
            default:
              result = base.SetProp(Prop, Value);
              break;
          }
          break;
      }

      return result;
    }

    public override bool GetProp(
      int Prop,
      [VariantAttribute] ref object Value
    )
    {
      bool result = true;

      switch (Prop) {
        case 23:
          Value = FFetchedRows;
          break;
        case 50:
          Value = FFieldsAsString;
          break;
        default:
          switch (Prop) {
            case 1009:
              Value = FAutoClose;
              break;
            case 1010:
              // Returns FCommand.FCursor read as an ANSI string.
              Value = Marshal.PtrToStringAnsi(FCommand.FCursor);
              break;
            case 1015:
              Value = FDeferredBlobRead;
              break;
            case 1018:
              Value = FComplexArrayFields;
              break;
            case 1020:
              Value = FDeferredArrayRead;
              break;
            case 1021:
              Value = FBooleanDomainFields;
              break;
            case 1032:
              Value = FSetDomainNames;
              break;
            default:
              result = base.GetProp(Prop, ref Value);
              break;
          }
          break;
      }

      return result;
    }


    [Browsable(false)]
    public TGDS GDS
    {
      get { return GetGDS(); }
    }
  }
}
