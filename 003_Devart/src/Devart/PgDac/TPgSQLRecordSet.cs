/*
 * Runs a query through a typed command and turns its result columns into field descriptors. It
 * fetches rows block by block from the connection's protocol into record buffers and keeps
 * per-field value objects behind handle pointers stored in those buffers. Opening runs
 * ExecCommand, then InternalInitFields, which describes the columns and fills FTopFields. Fetch or
 * FetchAll then calls InternalFetch, and the protocol calls back into ReceiveFetchBuffer once per
 * column value. The command's cursor state is shared by all of these steps. It decides whether
 * fetching may start, when it stops, and when the portal is closed and the statement unprepared.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
  using TCommandType = Devart.Dac.TCommandType;
	[TUnitNameAttribute("Devart.PgDac.PgClassesUni")]

  /// <summary>
  /// RecordSet class for PostgreSQL result sets.
  /// </summary>
  public partial class TPgSQLRecordSet : TCRRecordSet
  {
    #region Class Variables
    /// <summary>
    /// Typed view of the base command, assigned in SetCommand. Most members use it without a null
    /// check, so a command must be set before any other call.
    /// </summary>
    internal TPgSQLCommand FCommand;
    /// <summary>
    /// Cursor whose statement handle is used for describing and fetching. InitFetchCursor sets it
    /// to either the command's first cursor output parameter or the command's own cursor.
    /// </summary>
    internal TPgCursor FFetchCursor;
    /// <summary>
    /// Optional factory consulted by InternalCreateComplexField before it builds a field object;
    /// exposed through the OnCreateFieldObject event.
    /// </summary>
    internal TCreateFieldObjectFunc FCreateFieldObjectFunc;
    /// <summary>
    /// Maps a result column position to that column's index in FFields. The stored value is
    /// FFields.Count at the moment the column's descriptor was appended, so descriptors appended
    /// between two columns are not counted.
    /// </summary>
    internal int[] FTopFields;
    // Need Describe for simple protocol
    internal bool FDescribeExecute;
    // Extended fields info must be read after the fetch
    internal bool FNeedExtFieldsInfo;
    /// <summary>
    /// RecordCount after the last fetch that returned rows; reported through PropFetchedRows.
    /// </summary>
    internal int FRowsFetched;
    /// <summary>
    /// When true and FDeferredBlobRead is false, large-object contents are read right after
    /// fetching; it is also passed to each large object as its Cached flag.
    /// </summary>
    internal bool FCacheBlobs;
    internal bool FDeferredBlobRead;
    /// <summary>
    /// These two flags only feed DetectDataType in ApplyFieldDesc, where they affect how
    /// cursor-typed and unknown column types are mapped.
    /// </summary>
    internal bool FCursorAsString;
    internal bool FUnknownAsString;
    /// <summary>
    /// Copied to the statement handle's WithHold in ExecCommand. It also lifts the rule that a
    /// partly fetched select must run inside a transaction.
    /// </summary>
    internal bool FCursorWithHold;
    #endregion

    #region Type and property codes
    /// <summary>
    /// Data type codes compared against DataType and SubDataType of field descriptors and against
    /// the ValueType passed to comparisons; they must match the codes the descriptors carry.
    /// </summary>
    private const ushort DtOid = 4;
    private const ushort DtBlob = 13;
    private const ushort DtMemo = 14;
    private const ushort DtRow = 15;
    private const ushort DtString = 20;
    private const ushort DtWideString = 26;
    private const ushort DtWideMemo = 30;
    private const ushort DtCursor = 32;
    private const ushort DtLargeObject = 108;
    private const ushort DtDate = 109;
    private const ushort DtTime = 110;
    private const ushort DtTimeStamp = 111;
    private const ushort DtInterval = 112;
    private const ushort DtTimeStampTZ = 113;
    private const ushort DtTimeTZ = 114;
    private const ushort DtPoint = 115;
    private const ushort DtLSeg = 116;
    private const ushort DtBox = 117;
    private const ushort DtPath = 118;
    private const ushort DtPolygon = 119;
    private const ushort DtCircle = 120;

    /// <summary>
    /// String value kinds accepted by CompareFieldValue in its ValueType parameter.
    /// </summary>
    private const int VtAnsiString = 1;
    private const int VtWideString = 25;

    /// <summary>
    /// Property identifiers answered by GetProp; any other identifier is passed to the base class.
    /// </summary>
    private const int PropFetchedRows = 23;
    private const int PropForceSimpleProtocol = 1009;
    private const int PropOIDAsInt = 1010;
    private const int PropCacheBlobs = 1011;
    private const int PropDeferredBlobRead = 1012;
    private const int PropCommandTimeout = 1013;
    private const int PropUnknownAsString = 1015;
    private const int PropFieldsAsText = 1023;
    private const int PropUseParamTypes = 1027;
    private const int PropCursorWithHold = 1028;
    #endregion

    public TPgSQLRecordSet() : base()
    {
      // Fetch-all is the default. FFetchRows also sizes every block that InternalFetch allocates
      // and bounds the row loops over a block.
      FFetchAll = true;
      FFetchRows = 25;
    }

    public override void Dispose()
    {
      // Disposed_ turns repeated calls into no-ops. Close runs first so the portal and statement
      // are released while the base object is still intact.
      if (!Disposed_)
      {
        this.Close();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Used for the extended protocol and after a simple-protocol execute: only a command that
    /// reports returned rows is treated as a cursor.
    /// </summary>
    internal void SetCommandType()
    {
      if (FCommand.RowsReturn())
        FCommandType = TCommandType.ctCursor;
      else
        FCommandType = TCommandType.ctStatement;
    }

    /// <summary>
    /// Called by FetchStmt once for each column value of each fetched row. The record address is
    /// the block header size plus Row items of (RecordSize + item header), plus one item header.
    /// Example: with a 16-byte block header, an 8-byte item header and RecordSize 100, Row 2 gives
    /// 16 + 108 * 2 + 8 = 240. Size is the wire length of the value, and -1 means null.
    /// </summary>
    internal unsafe void ReceiveFetchBuffer(TPgSQLNet Source, int Size,
      IntPtr FetchBlock, int Row, int Col)
    {
      TPgSQLFieldDesc Field = FFields[FTopFields[Col]] as TPgSQLFieldDesc;
      IntPtr RecBuf = MemUtils.PtrOffset(FetchBlock, sizeof(TBlockHeader) +
        (RecordSize + sizeof(TItemHeader)) * Row + sizeof(TItemHeader));
      IntPtr FieldBuf = MemUtils.PtrOffset(RecBuf, Field.Offset);

      // The slot is prepared before reading. Object types get their handle written in, so the
      // converter can fill that object, and string slots are zeroed.
      CreateComplexField(RecBuf, FTopFields[Col], true);

      bool IsNull = Size == -1;
      // SetNull takes a 1-based field number, so the 0-based field index is shifted by one.
      SetNull((ushort)(FTopFields[Col] + 1), RecBuf, IsNull);
      if (!IsNull)
      {
        IntPtr StrData; // Address of the destination buffer
        IntPtr StrDataBuf; // Buffer to read from network.
        // String values get a new heap buffer with room for a terminator and are later linked into
        // the slot by pointer. Size 10 gives 11 bytes, or 22 for wide strings. Every other type is
        // converted straight into the field buffer.
        switch (Field.DataType)
        {
          case DtString:
            StrDataBuf = StringHeap.NewBuf(Size + 1);
            StrData = StrDataBuf;
            break;
          case DtWideString:
            StrDataBuf = StringHeap.NewBuf((Size + 1) << 1);
            StrData = StrDataBuf;
            break;
          default:
            StrDataBuf = IntPtr.Zero;
            StrData = FieldBuf;
            break;
        }

        unsafe
        {
          // The converter is chosen per field from FIsTextMode, which ApplyFieldDesc set from the
          // column's format code. Trimming applies only to fixed-length fields, and only when
          // TrimFixedChar is on.
          if (Field.FIsTextMode)
          {
            TPgTextConverter.ReadValue(
              TPgTextConverter.ConverterKind.Instance,
              Source,
              Size,
              StrData,
              Field.DataType,
              Field.SubDataType,
              Field.Fixed && TrimFixedChar,
              UsedConnection());
          }
          else
          {
            TPgBinaryConverter.ReadValue(
              TPgBinaryConverter.ConverterContext.Instance,
              Source,
              Size,
              StrData,
              Field.DataType,
              Field.SubDataType,
              Field.Fixed && TrimFixedChar,
              UsedConnection());
          }
        }
        // Only the string cases allocate a buffer, so only they store a pointer in the slot
        // instead of the value.
        if (StrDataBuf != IntPtr.Zero)
        {
          // Write to field buffer string data address.
          Marshal.WriteIntPtr(FieldBuf, StrDataBuf);
        }
      }
    }

    /// <summary>
    /// Fetches one block of up to FFetchRows rows and reports whether any row arrived. A new block
    /// is allocated on the first fetch and on every fetch of a bidirectional set, so earlier rows
    /// stay in place. A unidirectional set reuses its single block after freeing the objects of the
    /// previous rows.
    /// </summary>
    internal unsafe bool InternalFetch(bool FetchBack, ref bool NoData)
    {
      int NumRows;
      bool FirstFetch;
      Exception E;
      bool Result = false;

      FirstFetch = (IntPtr)BlockMan.FirstBlock == IntPtr.Zero || !FUniDirectional;
      PBlockHeader pHBlock = new PBlockHeader();
      if (FirstFetch)
      {
        BlockMan.AllocBlock(ref pHBlock, (ushort)FFetchRows);
      }
      else
      {
        pHBlock = BlockMan.FirstBlock;
        FreeBlockComplexFields(this, pHBlock);
      }
      // Pointer slots in the block are zeroed before filling, so an error partway through never
      // leaves a stale handle for a later free to follow.
      NullifyComplexFieldPointers(this, pHBlock);

      // The list ends are saved so a failed fetch can restore the item list to its state before
      // this call.
      IntPtr LFirstItem = (IntPtr)FirstItem;
      IntPtr LLastItem = (IntPtr)LastItem;
      try
      {
        NumRows = UsedConnection().FProtocol.FetchStmt(FFetchCursor.FStmtHandle,
          FFetchRows, (IntPtr)pHBlock, new TFetchFieldProc(ReceiveFetchBuffer));
        // The state only moves forward here, so a later state such as csFetchingAll set by
        // FetchAll is kept.
        if (FCommand.GetCursorState() < TCursorState.csFetching)
          FCommand.SetCursorState(TCursorState.csFetching);

        Result = NumRows > 0;
        // The cursor counts as finished only when no rows remain and no further result set
        // follows. Otherwise FetchAll can go on to the next result set.
        NoData = UsedConnection().FProtocol.NoData(FFetchCursor.FStmtHandle);
        if (NoData && !UsedConnection().FProtocol.HasMoreResultSets())
          FCommand.SetCursorState(TCursorState.csFetched);

        if (NumRows > 0)
        {
          // Links the new rows into the record list. For a unidirectional set this replaces the
          // rows of the reused block.
          CreateBlockStruct(pHBlock, NumRows, FetchBack);
          FRowsFetched = RecordCount;
          // Eager large-object reading. In partial fetch mode only this block's rows are read. In
          // fetch-all mode the whole list is read once, on the block that finishes the cursor.
          if (!FDeferredBlobRead && FCacheBlobs)
          {
            if (!FFetchAll)
              ReadLargeObjectBlobs(this, (PItemHeader)MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader)));
            else if (FCommand.GetCursorState() == TCursorState.csFetched)
              ReadLargeObjectBlobs(this, FirstItem);
          }
        }
        else
        {
          // A block that received no rows is released at once.
          BlockMan.FreeBlock(pHBlock);
        }
      }
      catch (Exception Exc)
      {
        E = Exc;
        // A block allocated by this call is freed. The saved list ends are restored and their
        // outward links cut, so nothing points into the freed memory.
        if (FirstFetch && (IntPtr)BlockMan.FirstBlock != IntPtr.Zero)
        {
          BlockMan.FreeBlock(pHBlock);
          FirstItem = (PItemHeader)LFirstItem;
          LastItem = (PItemHeader)LLastItem;
          if ((IntPtr)FirstItem != IntPtr.Zero) FirstItem.Prev = (PItemHeader)IntPtr.Zero;
          if ((IntPtr)LastItem != IntPtr.Zero) LastItem.Next = (PItemHeader)IntPtr.Zero;
        }
        // Server errors mark the cursor as fetched so no further fetch is tried, and the
        // connection handles the error. Any other exception propagates unchanged.
        if (E is EPgError)
        {
          FCommand.SetCursorState(TCursorState.csFetched);
          UsedConnection().ProcessInternalException(E as EPgError, Component);
        }
        else
          throw;
      }
      return Result;
    }

    protected internal override void CreateCommand()
    {
      SetCommand(new TPgSQLCommand());
    }

    /// <summary>
    /// Also links the command back to this record set. A value of another command type leaves
    /// FCommand null.
    /// </summary>
    protected internal override void SetCommand(TCRCommand Value)
    {
      base.SetCommand(Value);
      FCommand = Value as TPgSQLCommand;
      if (FCommand != null)
        FCommand.FRecordSet = this;
    }

    protected internal TPgSQLConnection UsedConnection()
    {
      TPgSQLConnection Result;

      Result = FCommand.FUsedConnection;
      return Result;
    }

    /// <summary>
    /// Adds nothing to the base lookup.
    /// </summary>
    protected internal TSharedObject InternalGetObject(ushort FieldNo, IntPtr RecBuf)
    {
      TSharedObject Result;

      Result = base.InternalGetObject(FieldNo, RecBuf);

      return Result;
    }

    protected internal override void InternalPrepare()
    {
      base.InternalPrepare();
      // Runs after the base prepare because choosing the cursor may execute and re-prepare the
      // command.
      InitFetchCursor();
    }

    /// <summary>
    /// Commands on a native cursor keep their statement. For the others the cursor is cleared even
    /// if Unprepare throws. CommandType is reset so the next prepare works it out again.
    /// </summary>
    protected internal override void InternalUnPrepare()
    {
      if (!FCommand.NativeCursor())
      {
        try
        {
          FCommand.Unprepare();
        }
        finally
        {
          FCommand.SetCursor(null);
        }
      }
      base.InternalUnPrepare();
      CommandType = TCommandType.ctUnknown;
    }

    /// <summary>
    /// When a native-cursor command has output parameters, its first cursor parameter becomes the
    /// fetch source. The command is executed once if needed to obtain that cursor, then switched to
    /// it and prepared. If preparing fails, the switch is undone and the exception rethrown.
    /// </summary>
    protected internal void InitFetchCursor()
    {
      TPgCursor FetchCursor = null;

      if (FCommand.NativeCursor() && FCommand.FOutParamsCount > 0)
        FetchCursor = FCommand.GetFirstCursor();

      if (FetchCursor != null)
      {
        if (FCommand.GetCursorState() < TCursorState.csExecuted)
          FCommand.Execute(1);
        FCommand.SetCursor(FetchCursor);
        try
        {
          FCommand.Prepare();
        }
        catch (Exception)
        {
          FCommand.SetCursor(null);
          FCommand.Unprepare();
          throw;
        }
        FFetchCursor = FetchCursor;
      }
      else
        FFetchCursor = FCommand.FCursorRef;

      // Under the simple protocol the type is set before execution from NativeCursor alone;
      // ExecCommand corrects it after executing.
      if (FCommand.UseSimpleProtocol())
      {
        if (!FCommand.NativeCursor())
          CommandType = TCommandType.ctCursor;
        else
          CommandType = TCommandType.ctStatement;
      }
      else
        SetCommandType();
    }

    protected internal override bool NeedInitFieldsOnFetch()
    {
      // Fields are described again on every execute except for native cursors.
      bool Result = !FCommand.NativeCursor();
      return Result;
    }

    /// <summary>
    /// If the command is inactive, it is made describable for this call only: it is prepared under
    /// the extended protocol, or executed under the simple protocol. The finally block unprepares
    /// it again.
    /// </summary>
    protected internal override void InternalInitFields()
    {
      TPgSQLFieldDesc FieldDesc;
      int I;
      int FieldCount;
      TPgSQLItemDesc[] ItemsDesc = null;
      TCursorState OldState = FCommand.GetCursorState();
      if (OldState == TCursorState.csInactive)
      {
        if (!FCommand.UseSimpleProtocol())
        {
          InternalPrepare();
        }
        else
        {
          try
          {
            // Tells ExecCommand this execute exists only to describe, so it skips the
            // FAfterExecute notification.
            FDescribeExecute = true;
            ExecCommand();
          }
          finally
          {
            FDescribeExecute = false;
          }
        }
      }

      try
      {
        if (CommandType != TCommandType.ctCursor)
        {
          throw new Exception(DAConsts.GetConst("SNotRows"));
        }
        UsedConnection().FProtocol.DescribeFields(FFetchCursor.FStmtHandle, ref ItemsDesc);

        // FTopFields is resized to the new column count and keeps any leading entries. A null
        // description gives zero columns and an empty map.
        FieldCount = ItemsDesc != null ? ItemsDesc.Length : 0;
        int[] TopFields = new int[FieldCount];
        if (FieldCount > 0 && FTopFields != null)
        {
          int CopyCount = FTopFields.Length;
          if (CopyCount > FieldCount) CopyCount = FieldCount;
          if (CopyCount > 0) System.Array.Copy(FTopFields, TopFields, CopyCount);
        }
        FTopFields = TopFields;

        // Field numbers are 1-based, so the first descriptor added to an empty list gets number 1.
        // Row-typed columns also get their nested fields through InitObjectFields.
        for (I = 0; I <= FieldCount - 1; I++)
        {
          FieldDesc = (GetFieldDescType().CreateInstance() as TFieldDesc) as TPgSQLFieldDesc;
          ApplyFieldDesc(this, FieldDesc, ItemsDesc[I], FFields.Count + 1);
          FTopFields[I] = FFields.Count;
          FFields.Add(FieldDesc);
          if (FieldDesc.DataType == DtRow)
            InitObjectFields(FieldDesc.ObjectType, FieldDesc);
        }

        FCommand.SQLInfo.ParseTablesInfo(FCommand.SQL, TablesInfo);
        // Parsed table names are compared case-sensitively.
        TablesInfo.CaseSensitive = true;
        // Extended field info is read at once unless the cursor is in the middle of fetching. In
        // that case it is deferred to InternalOpen, and CanDisconnect refuses until it has been
        // read.
        TCursorState NewState = FCommand.GetCursorState();
        if (NewState < TCursorState.csExecuted || NewState >= TCursorState.csFetched)
          GetExtFieldsInfo();
        else
          FNeedExtFieldsInfo = true;
      }
      finally
      {
        if (OldState == TCursorState.csInactive)
        {
          InternalUnPrepare();
        }
      }
    }

    /// <summary>
    /// Fields are described again when the set was not prepared, when it has no fields yet, or when
    /// NeedInitFieldsOnFetch asks for it. Then either every row is loaded or a single block.
    /// </summary>
    protected internal override void ExecFetch(bool DisableInitFields)
    {
      ExecCommand();
      if (CommandType != TCommandType.ctCursor)
      {
        throw new Exception(DAConsts.GetConst("SNotRows"));
      }
      {
        if (!DisableInitFields)
        {
          if ((!Prepared) || (Fields.Count == 0) || NeedInitFieldsOnFetch())
            InitFields();
        }
        if (FFetchAll)
          FetchAll();
        else
          Fetch(false);
      }
    }

    protected internal override void InternalOpen([DefaultParameterValue(false)] bool DisableInitFields)
    {
      base.InternalOpen(DisableInitFields);
      // Reads extended field info deferred by InternalInitFields, then fires the after-fetch event
      // again so listeners see the completed descriptors.
      if (FNeedExtFieldsInfo)
      {
        GetExtFieldsInfo();
        DoAfterFetch();
      }
    }

    protected internal override void InternalClose()
    {
      // The portal is closed before the base close frees the data. A set that was not explicitly
      // prepared is also unprepared.
      FCommand.PerformClosePortal();
      base.InternalClose();
      if (!Prepared)
      {
        InternalUnPrepare();
      }
    }

    /// <summary>
    /// Fetches only between execution and the end of the cursor. A handler cancelling in
    /// DoBeforeFetch returns false and skips the cleanup below. A failure sets FEOF so navigation
    /// stops, and DoAfterFetch runs either way.
    /// </summary>
    protected internal bool Fetch(bool FetchBack, ref bool NoData)
    {
      bool Result = false;
      TCommandType OldCommandType;
      if (FCommand.GetCursorState() >= TCursorState.csExecuted && FCommand.GetCursorState() != TCursorState.csFetched)
      {
        bool IsFetchCanceled;
        DoBeforeFetch(out IsFetchCanceled);
        if (IsFetchCanceled)
          return Result;
        try
        {
          Result = InternalFetch(FetchBack, ref NoData);

        }
        catch (Exception)
        {
          FEOF = true;
          throw;
        }
        finally
        {
          DoAfterFetch();
        }
      }
      // Once the cursor is done, the portal is closed. An implicitly prepared set is unprepared,
      // but its CommandType is put back so the rows already loaded still count as a cursor result.
      if (FCommand.GetCursorState() == TCursorState.csFetched)
      {
        FCommand.PerformClosePortal();
        if (!Prepared)
        {
          OldCommandType = CommandType;
          InternalUnPrepare();
          CommandType = OldCommandType;
          Prepared = false;
        }
      }
      return Result;
    }
    /// <summary>
    /// Discards the no-data flag the overload above reports.
    /// </summary>
    protected internal override bool Fetch([DefaultParameterValue(false)] bool FetchBack)
    {
      bool Result, b = false;
      Result = Fetch(FetchBack, ref b);
      return Result;
    }

    protected internal bool IsFetchAll
    {
      get
      {
        bool Result = FFetchAll;
        return Result;
      }
    }

    public override void FetchAll()
    {
      bool b = false;

      // Runs only on an executed cursor not already being read in full. Setting csFetchingAll
      // blocks re-entry and makes Fetch keep that state.
      if (FCommand.GetCursorState() >= TCursorState.csExecuted && FCommand.GetCursorState() < TCursorState.csFetchingAll)
      {
        FCommand.SetCursorState(TCursorState.csFetchingAll);
        try
        {
          while (true)
          {
            // A false result alone does not stop the loop; only the no-data flag does.
            Fetch(false, ref b);
            if (b)
              if (!UsedConnection().GetConnected() ||
                !UsedConnection().FProtocol.HasMoreResultSets())
                break;
              else
              {
                // For the next result set, the rows read so far are dropped and the fields are
                // described again. This happens only while the connection is up and the protocol
                // reports more result sets.
                FreeData();
                InitData();
                FEOF = false;
                InitFields();
              }
          }
        }
        finally
        {
          // Marks the cursor fetched even after an exception, unless it has become inactive
          // meanwhile.
          if (FCommand.GetCursorState() != TCursorState.csInactive)
            FCommand.SetCursorState(TCursorState.csFetched);
        }
      }
    }

    public override bool CanDisconnect()
    {
      // A set still owing extended field info must keep its connection.
      bool Result = !FNeedExtFieldsInfo && base.CanDisconnect();
      return Result;
    }

    public override void ExecCommand()
    {
      try
      {
        // An execute that had to prepare also undoes that prepare when it fails or when no cursor
        // results.
        bool PrepareOnExecute = !Prepared;
        if (PrepareOnExecute)
          InternalPrepare();
        try
        {
          FFetchCursor.FStmtHandle.FetchAll = FFetchAll;
          FFetchCursor.FStmtHandle.WithHold = FCursorWithHold;
          // A FetchRows value of 0 is set for fetch-all mode; otherwise the handle uses the block
          // size.
          if (FFetchAll)
            FFetchCursor.FStmtHandle.FetchRows = 0;
          else
            FFetchCursor.FStmtHandle.FetchRows = FFetchRows;
          // A partly fetched select needs an open transaction unless the cursor is declared with
          // hold; otherwise this throws before anything is sent.
          if (FCommand.GetParsedStmtType() == TParsedStmtType.stSelect &&
            !FCursorWithHold && !FFetchAll && !UsedConnection().GetInTransaction())
            throw new Exception(PgConstsUni.GetConst("SFetchAllFalseNeedTransaction"));

          base.ExecCommand();
          // Under the simple protocol the result kind is known only after execution, so the
          // command type is worked out again.
          if (FCommand.UseSimpleProtocol())
            SetCommandType();
        }
        catch (Exception)
        {
          if (PrepareOnExecute)
            InternalUnPrepare();
          throw;
        }
        // With no rows to read, the statement is released right away: unprepared if prepared here,
        // otherwise only its portal is closed.
        if (CommandType != TCommandType.ctCursor)
        {
          if (PrepareOnExecute)
            InternalUnPrepare();
          else
            FCommand.PerformClosePortal();
        }
      }
      catch (Exception)
      {
        // FAfterExecute receives false on failure and true on success, and is not called during a
        // describe-only execute.
        if (!FDescribeExecute && FCommand.FAfterExecute != null)
          FCommand.FAfterExecute(false);
        throw;
      }
      if (!FDescribeExecute && FCommand.FAfterExecute != null)
        FCommand.FAfterExecute(true);
    }

    public override bool IsFullReopen()
    {
      bool Result = !FCommand.NativeCursor();
      return Result;
    }

    /// <summary>
    /// A native cursor is reopened in place: portal closed, data reset, listeners told, and
    /// reopened without describing fields again. Anything else goes through a full Close and Open.
    /// </summary>
    public override void Reopen()
    {
      if (FCommand.NativeCursor())
      {
        FCommand.PerformClosePortal();
        FreeData();
        InitData();
        if (FOnDataChanged != null) FOnDataChanged();
        InternalOpen(true);
      }
      else
      {
        this.Close();
        this.Open();
      }
    }

    public override TFieldDesc.FieldDescFactory GetFieldDescType()
    {
      TFieldDesc.FieldDescFactory Result = TPgSQLFieldDesc.FieldDescFactory.Instance;
      return Result;
    }

    public override void ClearFields()
    {
      base.ClearFields();
      // Clearing the map makes the next InternalInitFields start from an empty array.
      FTopFields = null;
    }

    /// <summary>
    /// After the base write, time-like values with a negative scale are rounded. The loop
    /// multiplies 86400 by 10 once for each step from the scale down to -5. Example: scale -3 runs
    /// for -3, -4 and -5, giving 86,400,000, so the stored double is rounded to the nearest
    /// multiple of 1/86,400,000. A scale of -6 or below keeps 86400. The checked cast throws
    /// OverflowException when the scaled value exceeds the long range.
    /// </summary>
    public override void PutFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Source,
      [DefaultParameterValue(false)] bool IsDatabaseValue)
    {
      base.PutFieldData(Field, FieldBuf, Source, IsDatabaseValue);

      switch (Field.SubDataType)
      {
        case DtTime:
        case DtTimeStamp:
        case DtTimeStampTZ:
        case DtTimeTZ:
          if ((short)(Field.Scale) < 0)
          {
            int _Div = 86400;
            for (int _I = (short)(Field.Scale); _I > -6; _I--)
            {
              _Div = _Div * 10;
            }
            double _D = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldBuf));
            _D = (double)checked((long)System.Math.Round(_D * _Div)) / _Div;
            Marshal.WriteInt64(FieldBuf, BitConverter.DoubleToInt64Bits(_D));
          }
          break;
      }
    }

    public override void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob)
    {
      TFieldDesc Field = Fields[FieldIndex];
      // Passes this field's offset, types and object type along with the record set's factory and
      // blob caching flag.
      TPgSQLRecordSet.InternalCreateComplexField(RecordSetFactory.Instance, RecBuf, UsedConnection(), WithBlob, Field.Offset,
        Field.DataType, Field.SubDataType, Field.ObjectType, FCreateFieldObjectFunc, FCacheBlobs);
    }

	/// <summary>
	/// Creates the value object for one field slot and stores its handle there. The optional
	/// factory runs first. Every case that builds its own object replaces the factory's result,
	/// while a large-object field uses the factory's result when it returns one. Blob objects are
	/// built only when WithBlob is set. String slots are zeroed so the fetch code can later put a
	/// buffer pointer in them.
	/// </summary>
	public static void InternalCreateComplexField(RecordSetFactory Self, IntPtr RecBuf, TPgSQLConnection Connection,
      bool WithBlob, int Offset, ushort DataType, ushort SubDataType, TObjectType ObjectType,
      TCreateFieldObjectFunc CreateFieldObjectFunc, bool CacheBlobs)
    {
      TSharedObject Res = null;
      IntPtr FieldBuf = MemUtils.PtrOffset(RecBuf, Offset);
      if (CreateFieldObjectFunc != null)
      {
        Res = CreateFieldObjectFunc(DataType);
      }
      switch (DataType)
      {
        case DtBlob:
        case DtMemo:
        case DtWideMemo:
          if (WithBlob)
          {
            Res = new TCompressedBlob(false);
            if (DataType == DtWideMemo)
              (Res as TBlob).IsUnicode = true;
            (Res as TBlob).EnableRollback();
          }
          break;
        case DtString:
        case 23:
        case DtWideString:
          Marshal.WriteIntPtr(FieldBuf, IntPtr.Zero);
          break;
        case DtLargeObject:
          if (Res == null)
            Res = new TPgSQLLargeObject(Connection);
          (Res as TPgSQLLargeObject).Cached = CacheBlobs;
          break;
        case DtDate:
          Res = new TPgDate();
          break;
        case DtTime:
          Res = new TPgTime();
          if (SubDataType == DtTimeTZ)
            (Res as TPgTime).HasTimeZone = true;
          break;
        case DtTimeStamp:
          Res = new TPgTimeStamp();
          if (SubDataType == DtTimeStampTZ)
            (Res as TPgTimeStamp).HasTimeZone = true;
          break;
        case DtInterval:
          Res = new TPgInterval();
          break;
        case DtPoint:
          Res = new TPgPoint();
          break;
        case DtLSeg:
          Res = new TPgLSeg();
          break;
        case DtBox:
          Res = new TPgBox();
          break;
        case DtPath:
          Res = new TPgPath();
          break;
        case DtPolygon:
          Res = new TPgPolygon();
          break;
        case DtCircle:
          Res = new TPgCircle();
          break;
        case DtRow:
          Res = new TPgRow(ObjectType as TPgRowType);
          break;
        case DtCursor:
          Res = new TPgRefCursor();
          break;
      }
      // Objects are kept in the record as handle pointers, which other members turn back into
      // objects with GetGCHandleTarget.
      if (Res != null)
        Marshal.WriteIntPtr(FieldBuf, Res.GCHandle);
    }

    /// <summary>
    /// Frees the objects behind top-level object-typed fields. Nested fields belong to their parent
    /// object. Blob and string fields are left to the base call that follows.
    /// </summary>
    public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
    {
      TFieldDesc Field;
      for (int I = 0; I <= FieldCount - 1; I++)
      {
        Field = Fields[I];
        if (!Field.HasParent() && (Field.DataType == DtRow ||
          Field.DataType == DtCursor ||
          Field.DataType == DtLargeObject ||
          Field.DataType == DtDate ||
          Field.DataType == DtTime ||
          Field.DataType == DtTimeStamp ||
          Field.DataType == DtInterval ||
          Field.DataType == DtPoint ||
          Field.DataType == DtLSeg ||
          Field.DataType == DtBox ||
          Field.DataType == DtPath ||
          Field.DataType == DtPolygon ||
          Field.DataType == DtCircle))
        {
          TSharedObject Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TSharedObject;
          Obj?.Free();
        }
      }
      base.FreeComplexFields(RecBuf, WithBlob);
    }

    /// <summary>
    /// The base copy runs first. Then, for each top-level object field, the object already present
    /// in Dest takes the source object's value through Assign, so both records keep separate
    /// objects. Types without a case here are left to the base copy.
    /// </summary>
    public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
    {
      TFieldDesc Value;
      base.CopyComplexFields(Source, Dest, WithBlob);
      for (int I = 0; I <= FieldCount - 1; I++)
      {
        Value = Fields[I];
        if (!Value.HasParent())
        {
          IntPtr SourceObjectPtr = Marshal.ReadIntPtr(Source, Value.Offset);
          IntPtr DestObjectPtr = Marshal.ReadIntPtr(Dest, Value.Offset);
          switch (Value.DataType)
          {
            case DtRow:
              TPgRow DestObject = (TPgRow)(MemUtils.GetGCHandleTarget(DestObjectPtr));
              TPgRow Object = (TPgRow)(MemUtils.GetGCHandleTarget(SourceObjectPtr));
              DestObject.Assign(Object);
              break;
            case DtDate:
            case DtTime:
            case DtTimeStamp:
              TCustomPgTimeStamp DestDateTime = (TCustomPgTimeStamp)(MemUtils.GetGCHandleTarget(DestObjectPtr));
              TCustomPgTimeStamp DateTime = (TCustomPgTimeStamp)(MemUtils.GetGCHandleTarget(SourceObjectPtr));
              DestDateTime.Assign(DateTime);
              break;
            case DtInterval:
              TPgInterval DestInterval = (TPgInterval)(MemUtils.GetGCHandleTarget(DestObjectPtr));
              TPgInterval Interval = (TPgInterval)(MemUtils.GetGCHandleTarget(SourceObjectPtr));
              DestInterval.Assign(Interval);
              break;
            case DtPoint:
            case DtLSeg:
            case DtBox:
            case DtPath:
            case DtPolygon:
            case DtCircle:
              TPgGeometric DestGeometric = (TPgGeometric)(MemUtils.GetGCHandleTarget(DestObjectPtr));
              TPgGeometric Geometric = (TPgGeometric)(MemUtils.GetGCHandleTarget(SourceObjectPtr));
              DestGeometric.Assign(Geometric);
              break;
          }
        }
      }
    }

    /// <summary>
    /// Compares a caller-supplied value with a field value. Nested fields are first copied into a
    /// 4000-byte temporary buffer through GetField. Strings and doubles are turned into a temporary
    /// object by the buffer converter, and freeso records whether that object must be freed. The
    /// result is the supplied value compared against the field, not the reverse.
    /// </summary>
    public override int CompareFieldValue(IntPtr ValuePtr, [In] int ValueType, TFieldDesc FieldDesc,
      IntPtr RecBuf, [In] TCompareOptions Options)
    {
      int Result;
      bool IsNull = false;
      IntPtr FieldPtr;
      IntPtr AllocatedPtr = IntPtr.Zero;
      object cval;
      TCustomPgTimeStamp DateTime;
      TPgInterval Interval;
      TPgGeometric Geometric;
      TSharedObject SharedObject = null;
      bool freeso = false;

      try
      {
        if (FieldDesc.ParentField == null)
          FieldPtr = MemUtils.PtrOffset(RecBuf, FieldDesc.Offset);
        else
        {
          AllocatedPtr = Marshal.AllocHGlobal(4000);
          FieldPtr = AllocatedPtr;
          GetField(FieldDesc.FieldNo, RecBuf, FieldPtr, ref IsNull);
        }

        switch (FieldDesc.DataType)
        {
          case DtDate:
          case DtTime:
          case DtTimeStamp:
            {
              TCustomPgTimeStamp DestDateTime = (TCustomPgTimeStamp)(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldPtr)));
              DateTime = null;
              cval = Variants.Unassigned();
              switch (ValueType)
              {
                case VtAnsiString:
                  cval = Marshal.PtrToStringAnsi(ValuePtr);
                  break;
                case VtWideString:
                  cval = Marshal.PtrToStringUni(ValuePtr);
                  break;
                // numeric values stored as double
                case 6:
                case 7:
                case 8:
                  cval = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr));
                  break;
                case DtDate:
                case DtTime:
                case DtTimeStamp:
                  DateTime = (TCustomPgTimeStamp)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr));
                  break;
                default:
                  Elrevia.Delphi.Units.System.Assert(false);
                  break;
              }
              if (DateTime == null)
              {
                switch (FieldDesc.DataType)
                {
                  case DtDate:
                    TPgBufferConverter.VarToPgDate(TPgBufferConverter.BufferConverterFactory.Instance,
                      cval, ref SharedObject, ref freeso);
                    break;
                  case DtTime:
                    TPgBufferConverter.VarToPgTime(TPgBufferConverter.BufferConverterFactory.Instance,
                      cval, DestDateTime.HasTimeZone, ref SharedObject, ref freeso);
                    break;
                  case DtTimeStamp:
                    TPgBufferConverter.VarToPgTimeStamp(TPgBufferConverter.BufferConverterFactory.Instance,
                      cval, ref SharedObject, ref freeso);
                    break;
                }
                DateTime = SharedObject as TCustomPgTimeStamp;
              }
              Result = DateTime.Compare(DestDateTime);
            }
            break;
          case DtInterval:
            TPgInterval DestInterval = (TPgInterval)(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldPtr)));
            Interval = null;
            cval = Variants.Unassigned();
            switch (ValueType)
            {
              case VtAnsiString:
                cval = Marshal.PtrToStringAnsi(ValuePtr);
                break;
              case VtWideString:
                cval = Marshal.PtrToStringUni(ValuePtr);
                break;
              case DtInterval:
                Interval = (TPgInterval)(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)));
                break;
              default:
                Elrevia.Delphi.Units.System.Assert(false);
                break;
            }
            if (Interval == null)
            {
              TPgBufferConverter.VarToPgInterval(TPgBufferConverter.BufferConverterFactory.Instance,
                cval, ref SharedObject, ref freeso);
              Interval = SharedObject as TPgInterval;
            }
            Result = Interval.Compare(DestInterval);
            break;
          case DtPoint:
          case DtLSeg:
          case DtBox:
          case DtPath:
          case DtPolygon:
          case DtCircle:
            {
              TPgGeometric SourceGeometric = (TPgGeometric)(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldPtr)));
              Geometric = null;
              cval = Variants.Unassigned();
              switch (ValueType)
              {
                case VtAnsiString:
                  cval = Marshal.PtrToStringAnsi(ValuePtr);
                  break;
                case VtWideString:
                  cval = Marshal.PtrToStringUni(ValuePtr);
                  break;
                default:
                  if (ValueType >= DtPoint && ValueType <= DtCircle)
                    Geometric = (TPgGeometric)(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)));
                  else
                    Elrevia.Delphi.Units.System.Assert(false);
                  break;
              }
              if (Geometric == null)
              {
                TPgBufferConverter.VarToPgGeometric(TPgBufferConverter.BufferConverterFactory.Instance,
                  cval, FieldDesc.DataType, ref SharedObject, ref freeso);
                Geometric = SharedObject as TPgGeometric;
              }
              // Geometric values have no ordering of their own here, so their string forms are
              // compared.
              Result = MemUtils.AnsiCompareStr(Geometric.AsString, SourceGeometric.AsString);
            }
            break;
          default:
            Result = base.CompareFieldValue(ValuePtr, ValueType, FieldDesc, RecBuf, Options);
            break;
        }
      }
      finally
      {
        // The finally block frees the temporary buffer and any converted object, whichever branch
        // ran.
        if (AllocatedPtr != IntPtr.Zero)
          Marshal.FreeHGlobal(AllocatedPtr);
        if (freeso)
          SharedObject.Free();
      }

      return Result;
    }

    public override int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TFieldDesc FieldDesc,
      [DefaultParameterValue(default(TCompareOptions))] TCompareOptions Options)
    {
      // Every comparison of two records reverses the base ordering of nulls.
      Options |= TCompareOptions.coInvertNullOrder;
      int Result = base.CompareFields(RecBuf1, RecBuf2, FieldDesc, Options);
      return Result;
    }

    public override void SetToEnd()
    {
      // Loads every remaining row first so the end reached is the real end of the result.
      FetchAll();
      base.SetToEnd();
    }

    public override bool GetProp(int Prop, [Variant] ref object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        case PropFetchedRows:
          Value = FRowsFetched;
          break;
        case PropOIDAsInt:
          Value = FCommand.FOIDAsInt;
          break;
        case PropCacheBlobs:
          Value = FCacheBlobs;
          break;
        case PropDeferredBlobRead:
          Value = FDeferredBlobRead;
          break;
        case PropCommandTimeout:
          // Command timeout needs a command; a missing one trips the assertion before the read.
          if (FCommand == null) Elrevia.Delphi.Units.System.Assert(false);
          Value = FCommand.FCommandTimeout;
          break;
        case PropUnknownAsString:
          Value = FUnknownAsString;
          break;
        case PropFieldsAsText:
          Value = FCommand.FFieldsAsText;
          break;
        case PropForceSimpleProtocol:
          Value = FCommand.FForceSimpleProtocol;
          break;
        case PropUseParamTypes:
          Value = FCommand.FUseParamTypes;
          break;
        case PropCursorWithHold:
          Value = FCursorWithHold;
          break;
        default:
          Result = base.GetProp(Prop, ref Value);
          break;
      }
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCreateFieldObjectFunc get_OnCreateFieldObject()
    {
      TCreateFieldObjectFunc Result = FCreateFieldObjectFunc;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCreateFieldObject(TCreateFieldObjectFunc Value)
    {
      FCreateFieldObjectFunc = Value;
    }

    /// <summary>
    /// The event holds at most one handler. Adding one replaces the previous handler, and removing
    /// clears it only if the same delegate is the current one.
    /// </summary>
    [Browsable(false)]
    public event TCreateFieldObjectFunc OnCreateFieldObject
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnCreateFieldObject(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnCreateFieldObject() == (object)value)
          set_OnCreateFieldObject(null);
      }
    }

    static TPgSQLRecordSet()
    {
      // Forces the static initialization of the units class before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgClassesUni).TypeHandle);
    }
    /// <summary>
    /// Fills a descriptor from one column description. The name is decoded from UTF-8 on Unicode
    /// connections and from the system default code page otherwise. Length and Scale are stored as
    /// ushort, so a negative scale wraps around: -3 becomes 65533, which PutFieldData reads back as
    /// -3 through its short cast.
    /// </summary>
    private static void ApplyFieldDesc([In] TPgSQLRecordSet Self,
      TPgSQLFieldDesc Field, TPgSQLItemDesc ItemDesc, int FieldNo)
    {
      if (Self.UsedConnection().FUseUnicode)
        Field.Name = CRFunctions.Utf8Decode(ItemDesc.FieldName);
      else
        Field.Name = System.Text.Encoding.Default.GetString(ItemDesc.FieldName.Data);
      Field.ActualName = Field.Name;
      Field.FieldNo = (ushort)FieldNo;
      Field.ActualFieldNo = (ushort)FieldNo;
      Field.TableOID = ItemDesc.TableOid;
      Field.TableCol = ItemDesc.TableCol;
      // Format code 0 selects the text converter in ReceiveFetchBuffer; any other code selects
      // binary.
      Field.FIsTextMode = Self.FCommand.GetFormatCode(ItemDesc.TypeOid, true) == 0;

      ushort DataType = 0;
      ushort SubDateType = 0;
      int Length = 0;
      int Scale = 0;
      int Size = 0;
      bool FIsFixed = false;
      TObjectType ObjectType = null;
      Self.UsedConnection().FTypes.DetectDataType(ItemDesc.TypeOid, ItemDesc.TypeModifier, ref DataType,
        ref SubDateType, ref Length, ref Scale, ref Size,
        ref FIsFixed, ref ObjectType, Self.FLongStrings, Self.FFlatBuffers,
        Self.FCommand.FOIDAsInt, Self.FCommand.EnableBCD,
        Self.FCommand.EnableFMTBCD, Self.FCursorAsString, Self.FUnknownAsString, Self.FCommand.FFieldsAsText);

      // A column named OID in any letter case, with a negative table column and mapped to a large
      // object, is kept as a plain OID value and not opened as a large object.
      if (CRFunctions._CompareText(Field.Name, "OID") == 0 && Field.TableCol < 0 &&
        DataType == DtLargeObject)
        DataType = DtOid;

      Field.DataType = DataType;
      Field.SubDataType = SubDateType;
      Field.Size = Size;
      Field.Length = (ushort)Length;
      Field.Scale = (ushort)Scale;
      Field.Fixed = FIsFixed;
      Field.ObjectType = ObjectType;
    }

    /// <summary>
    /// Zeroes the pointer slots of top-level, non-calculated fields in every row slot of the block,
    /// including unfilled ones. FFetchRows must therefore equal the row count the block was
    /// allocated with.
    /// </summary>
    private static unsafe void NullifyComplexFieldPointers([In] TPgSQLRecordSet Self, PBlockHeader pHBlock)
    {
      if (Self.HasComplexFields)
      {
        TFieldDesc Field;
        int ItemSize = Self.RecordSize + sizeof(TItemHeader);
        for (int Row = 0; Row <= Self.FFetchRows - 1; Row++)
        {
          IntPtr RecBuf = MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + Row * ItemSize + sizeof(TItemHeader));
          for (int I = 0; I <= Self.FieldCount - 1; I++)
          {
            Field = Self.Fields[I];
            if (!Field.HasParent() && Field.FieldDescKind != TFieldDescKind.fdkCalculated)
            {
              switch (Field.DataType)
              {
                case DtBlob:
                case DtMemo:
                case DtRow:
                case 19:
                case DtString:
                case 23:
                case DtWideString:
                case DtWideMemo:
                case DtCursor:
                case DtLargeObject:
                case DtDate:
                case DtTime:
                case DtTimeStamp:
                case DtInterval:
                case DtPoint:
                case DtLSeg:
                case DtBox:
                case DtPath:
                case DtPolygon:
                case DtCircle:
                  Marshal.WriteIntPtr(RecBuf, Field.Offset, IntPtr.Zero);
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Frees the objects of every row slot of a reused block, including blobs, before new rows
    /// overwrite the slots. It relies on the same block size as NullifyComplexFieldPointers.
    /// </summary>
    private static unsafe void FreeBlockComplexFields([In] TPgSQLRecordSet Self, PBlockHeader pHBlock)
    {
      if (Self.HasComplexFields)
      {
        int ItemSize = Self.RecordSize + sizeof(TItemHeader);
        for (int Row = 0; Row <= Self.FFetchRows - 1; Row++)
        {
          Self.FreeComplexFields(MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + Row * ItemSize + sizeof(TItemHeader)), true);
        }
      }
    }

    /// <summary>
    /// Walks the record list from FirstItem through Next links and reads each created large object
    /// into memory. One piece buffer is allocated on first need, shared by all reads, and freed in
    /// the finally block even if a read throws.
    /// </summary>
    private static unsafe void ReadLargeObjectBlobs([In] TPgSQLRecordSet Self, PItemHeader FirstItem)
    {
      PItemHeader Item;
      PPieceHeader Piece = (PPieceHeader)IntPtr.Zero;
      Item = FirstItem;
      try
      {
        IntPtr GCHandle;
        for (; (IntPtr)Item != IntPtr.Zero; Item = Item.Next)
        {
          TPgSQLLargeObject LargeObject;
          for (int I = 0; I <= Self.Fields.Count - 1; I++)
          {
            if (Self.Fields[I].DataType == DtLargeObject)
            {
              GCHandle = Marshal.ReadIntPtr((IntPtr)(Item), sizeof(TItemHeader) + Self.Fields[I].Offset);
              LargeObject = (TPgSQLLargeObject)(MemUtils.GetGCHandleTarget(GCHandle));
              if (LargeObject.IsCreated())
              {
                if ((IntPtr)Piece == IntPtr.Zero)
                  TBlob.AllocPiece(TBlob.BlobFactory.Instance, ref Piece, MemData.DefaultPieceSize);
                LargeObject.ReadBlob(ref Piece);
              }
            }
          }
        }
      }
      finally
      {
        if ((IntPtr)Piece != IntPtr.Zero)
          Marshal.FreeHGlobal((IntPtr)Piece);
      }

    }

    private static void SetDefaultExpr(TPgSQLFieldDesc FieldDesc, string DefValue)
    {
      FieldDesc.DefaultExpr = DefValue;
    }

    /// <summary>
    /// Scans from the first record and compares the field's string form with Value. It returns
    /// false when the end is reached and true with Holder.RecBuf holding the first matching record.
    /// </summary>
    private static bool LocateRecordByValue([In] ref PgRecordBufferHolder Holder, int FieldNo, string Value)
    {
      object Temp = null;
      Holder.RecordSet.SetToBegin();
      do
      {
        Holder.RecordSet.GetNextRecord(Holder.RecBuf);
        if (Holder.RecordSet.Eof)
        {
          return false;
        }
        Holder.RecordSet.GetFieldAsVariant((ushort)FieldNo, Holder.RecBuf, ref Temp);
      } while (CRFunctions._VarToStr(Temp) != Value);
      return true;
    }
  }
}
