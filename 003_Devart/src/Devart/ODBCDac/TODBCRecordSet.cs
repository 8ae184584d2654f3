/*
 * Reads ODBC result sets into record buffers that the dataset layer uses. InternalInitFields
 * describes each column through DescribeFieldDesc. Fetch then drives InternalFetch, which binds
 * each field either straight into an item of a row block or into the shared FetchBlock staging
 * buffer, calls SQLFetch, and copies staged values into the record through ReadFetchBlock. Null
 * indicators follow the record data, one pointer-sized slot per field. The same slots serve as the
 * ODBC length/indicator buffers and as the null flags that GetNull and SetNull use. The command's
 * cursor state controls prepare, fetch and unprepare, and ExecCommand decides whether the
 * statement returns rows.
 */
namespace Devart.ODBCDac {
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.ODBCDac.Units;
    using TCommandType = Devart.Dac.TCommandType;
    
    
    [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
    public partial class TODBCRecordSet : TCRRecordSet {
        
        /// <summary>
        /// Type codes compared with TFieldDesc.DataType; the size switches, IsConvertedFieldType
        /// and the bind and staging size methods all branch on these values.
        /// </summary>
        private const ushort dtString = 1;
        private const ushort dtBoolean = 2;
        private const ushort dtInt16 = 3;
        private const ushort dtInt32 = 4;
        private const ushort dtFloat = 5;
        private const ushort dtDate = 6;
        private const ushort dtTime = 7;
        private const ushort dtDateTime = 8;
        private const ushort dtUInt16 = 9;
        private const ushort dtInt8 = 10;
        private const ushort dtUInt32 = 11;
        private const ushort dtInt64 = 12;
        private const ushort dtBlob = 13;
        private const ushort dtMemo = 14;
        private const ushort dtExtString = 20;
        private const ushort dtBytes = 21;
        private const ushort dtVarBytes = 22;
        private const ushort dtExtVarBytes = 23;
        private const ushort dtWideString = 25;
        private const ushort dtExtWideString = 26;
        private const ushort dtCurrency = 27;
        private const ushort dtBCD = 28;
        private const ushort dtGuid = 29;
        private const ushort dtWideMemo = 30;
        
        /// <summary>
        /// Property ids that SetProp and GetProp handle here before falling back to the base class.
        /// </summary>
        private const int prFieldsAsString = 50;
        private const int prCommandTimeout = 1003;
        
        /// <summary>
        /// Set to RecordCount after each fetch call that links at least one row.
        /// </summary>
        internal int FRowsFetched;
        
        // Address of the OdbcRowsFetched variable
        internal IntPtr FRowsFetchedBuf;
        
        /// <summary>
        /// Unmanaged staging buffer for one row of complex and converted fields, laid out in Fields
        /// order with GetFieldFetchBlockSize bytes per field; IntPtr.Zero when not allocated.
        /// </summary>
        internal IntPtr FFetchBlock;
        
        /// <summary>
        /// Sum of GetFieldFetchBlockSize over all fields, which is also the number of bytes
        /// allocated for FFetchBlock.
        /// </summary>
        internal int FFetchBlockItemSize;
        
        /// <summary>
        /// True when any described column has a type in IsConvertedFieldType; this forces
        /// row-by-row fetching through FFetchBlock.
        /// </summary>
        internal bool FHasConvertedFields;
        
        /// <summary>
        /// Passed to DetectDataType when fields are described; set through the prFieldsAsString
        /// property.
        /// </summary>
        internal bool FFieldsAsString;
        
        /// <summary>
        /// Typed reference kept by SetCommand; every ODBC call here uses its statement handle
        /// FStmt.
        /// </summary>
        protected internal TODBCCommand FCommand;
        
        /// <summary>
        /// Resolves the ODBC call table through the command's connection, so a command and
        /// connection must exist before any ODBC call.
        /// </summary>
        internal TODBCCli Cli() {
            TODBCCli Result = FCommand.FConnection.FCli;
            return Result;
        }
        
        // Fills the TFieldDesc structure with the field params from the Index field
        internal unsafe void DescribeFieldDesc(TCRFieldDesc Field, int Index) {
            // ODBC column numbers are 1-based, so column Index 0 becomes field number 1.
            Field.FieldNo = ((ushort)((Index + 1)));
            Field.ActualFieldNo = ((ushort)((Index + 1)));
            uint FieldSize;
            // The name buffer is freed in the finally block even when SQLDescribeCol fails.
            IntPtr Buf = Marshal.AllocHGlobal(512);
            short SQLType = 0;
            short Scale = 0;
            short Nullable = 0;
            short NameLen = 0;
            uint ColumnSize = 0;
            try {
                // One SQLDescribeCol call returns the column name, SQL type, size, scale and
                // nullability; Check raises through the connection on an error result.
                Check(Cli().SQLDescribeCol.Invoke(FCommand.FStmt, ((ushort)((Index + 1))), Buf, 256, ref NameLen, ref SQLType, ref ColumnSize, ref Scale, ref Nullable));
                // Get Actual Fieldsize
                FieldSize = ColumnSize;
                Field.Name = ODBCCallUni.PtrToXString(Buf);
                Field.ActualName = Field.Name;
            }
            finally {
                Marshal.FreeHGlobal(Buf);
            }
            // A column that reports zero nullability is required.
            Field.Required = (Nullable == 0);
            int IsAutoInc = 0;
            // Reads an integer column attribute into IsAutoInc; a value of 1 marks the field
            // auto-increment and clears Required.
            Check(Cli().SQLColAttributeInt.Invoke(FCommand.FStmt, ((ushort)((Index + 1))), 11, IntPtr.Zero, 0, ref NameLen, ref IsAutoInc));
            if ((IsAutoInc == 1)) {
                Field.IsAutoIncrement = true;
                Field.Required = false;
            }
            int IsWritable = IsAutoInc;
            // A second integer attribute is read into IsWritable; a zero result marks the field
            // read-only.
            Check(Cli().SQLColAttributeInt.Invoke(FCommand.FStmt, ((ushort)((Index + 1))), 10, IntPtr.Zero, 0, ref NameLen, ref IsWritable));
            if ((IsWritable == 0)) {
                Field.ReadOnly = true;
            }
            ushort FieldType = 0;
            ushort FieldSubType = 0;
            int FieldLength = 0;
            int FieldScale = 0;
            bool FieldFixed = false;
            // DetectDataType maps the SQL type, size and scale to the internal type, subtype,
            // length, scale and fixed flag, taking the long-string, flat-buffer and
            // fields-as-string settings into account.
            FCommand.DetectDataType(SQLType, FieldSize, Scale, ref FieldType, ref FieldSubType, ref FieldLength, ref FieldScale, ref FieldFixed, FLongStrings, FFlatBuffers, FFieldsAsString);
            Field.DataType = FieldType;
            Field.SubDataType = FieldSubType;
            Field.Length = ((ushort)(FieldLength));
            Field.Scale = ((ushort)(FieldScale));
            Field.Fixed = FieldFixed;
            // Size is the room the field takes inside the record buffer; types whose data lives
            // outside the record get a pointer slot in the default case.
            switch (Field.DataType) {
                case dtString:
                case dtGuid:
                    // length + extra byte for zero-terminated string
                    Field.Size = (Field.Length + 1);
                    break;
                case dtWideString:
                    // 2*length + extra byte for zero-terminated string
                    Field.Size = ((Field.Length + 1) << 1);
                    break;
                case dtVarBytes:
                    // The extra two bytes hold the 16-bit length prefix that ReadFetchBlockField
                    // writes ahead of the bytes; for example, Length 16 gives Size 18.
                    Field.Size = (Field.Length + 2);
                    break;
                case dtBytes:
                    // Fixed bytes need no terminator or length prefix.
                    Field.Size = Field.Length;
                    break;
                case dtBoolean:
                    Field.Size = 1;
                    break;
                case dtInt16:
                case dtUInt16:
                    Field.Size = 2;
                    break;
                case dtInt32:
                    Field.Size = 4;
                    break;
                case dtUInt32:
                    Field.Size = 8;
                    break;
                case dtInt8:
                    Field.Size = 2;
                    break;
                case dtDate:
                case dtTime:
                case dtDateTime:
                    // Date and time values are stored as a TDateTime double, which
                    // ReadFetchBlockField writes as its 64-bit pattern.
                    Field.Size = sizeof(TDateTime);
                    break;
                case dtBCD:
                    Field.Size = sizeof(TBcd);
                    break;
                case dtFloat:
                case dtInt64:
                case dtCurrency:
                    Field.Size = 8;
                    break;
                default:
                    // Remaining types, such as Ext strings, Ext var-bytes and blobs, keep only a
                    // pointer in the record; the data lives in the string heap or in a TBlob.
                    Field.Size = sizeof(IntPtr);
                    break;
            }
        }
        
        /// <summary>
        /// Fetches up to FFetchRows rows into one block and links them into the record list;
        /// returns false when no row arrived.
        /// </summary>
        internal unsafe bool InternalFetch() {
            // A unidirectional set that already has a block keeps reusing its first block;
            // otherwise each call allocates a new block.
            bool NewBlock = !((((IntPtr)(BlockMan.FirstBlock)) != IntPtr.Zero) && FUniDirectional);
            int RowsFetched;
            short Res;
            bool Result;
            PBlockHeader pHBlock = default(PBlockHeader);
            if (NewBlock) {
                BlockMan.AllocBlock(ref pHBlock, ((ushort)(FFetchRows)));
                // Complex or converted fields need the staging FetchBlock, and InitBlock creates
                // blob objects in every item of the new block for complex fields.
                if ((HasComplexFields || FHasConvertedFields)) {
                    if ((FFetchBlock == IntPtr.Zero)) {
                        AllocFetchBlock();
                    }
                    InitBlock(((IntPtr)(pHBlock)));
                }
            }
            else {
                pHBlock = BlockMan.FirstBlock;
                // On a reused block, the previous rows' blob items are freed from row 0 and fresh
                // ones are created.
                ClearBlock(((IntPtr)(pHBlock)), 0);
                InitBlock(((IntPtr)(pHBlock)));
            }
            // Saved so the catch block can restore the list ends if a new block has to be
            // discarded.
            IntPtr OldFirstItem = ((IntPtr)(FirstItem));
            IntPtr OldLastItem = ((IntPtr)(LastItem));
            try {
                // Items start right after the block header; each item is a TItemHeader followed by
                // RecordSize bytes of record data.
                IntPtr pItem = MemUtils.PtrOffset(((IntPtr)(pHBlock)), sizeof(TBlockHeader));
                // -1 means the block-fetch path was not taken or failed to set up, so the
                // row-by-row loop below runs.
                RowsFetched = -1;
                IntPtr pRecBuf;
                // Block fetch is used only when more than one row is wanted, the connection allows
                // it, no field needs staging, and the row-binding attributes are accepted; the
                // driver then writes all rows straight into consecutive items.
                if (((FFetchRows > 1) && FCommand.FConnection.IsBlockFetchAllowed() && !HasComplexFields && !FHasConvertedFields && !ODBCCallUni.IsODBCError(BindColumnsForBlockFetch()))) {
                    pRecBuf = MemUtils.PtrOffset(pItem, sizeof(TItemHeader));
                    BindColumns(pRecBuf, FFetchRows);
                    Res = Cli().SQLFetch.Invoke(FCommand.FStmt);
                    // SQL_NO_DATA
                    if ((Res == 100)) {
                        RowsFetched = 0;
                    }
                    else {
                        Check(Res);
                        // The driver stores the returned row count in the buffer registered as
                        // SQL_ATTR_ROWS_FETCHED_PTR by BindColumnsForBlockFetch.
                        RowsFetched = Marshal.ReadInt32(FRowsFetchedBuf);
                    }
                }
                if ((RowsFetched == -1)) {
                    RowsFetched = 0;
                    // One blob piece is shared across all rows of this call for unbound long data;
                    // ReadFetchBlockField allocates it on first need, and it is freed after the
                    // loop.
                    PPieceHeader SharedPiece = ((PPieceHeader)(IntPtr.Zero));
                    while (true) {
                        pRecBuf = MemUtils.PtrOffset(pItem, sizeof(TItemHeader));
                        // Columns are rebound for every row because the target addresses move to
                        // the next item.
                        BindColumns(pRecBuf, 1);
                        Res = Cli().SQLFetch.Invoke(FCommand.FStmt);
                        if ((Res == 100)) {
                            break;
                        }
                        Check(Res);
                        RowsFetched = (RowsFetched + 1);
                        ReadFetchBlock(pRecBuf, ref SharedPiece);
                        // The loop stops once the block is full; with FFetchRows 25, the 25th row
                        // ends it without advancing pItem past the block.
                        if ((RowsFetched == FFetchRows)) {
                            break;
                        }
                        // Moves to the next item: RecordSize bytes of data plus the item header.
                        pItem = MemUtils.PtrOffset(pItem, (RecordSize + sizeof(TItemHeader)));
                    }
                    if ((((IntPtr)(SharedPiece)) != IntPtr.Zero)) {
                        Marshal.FreeHGlobal(((IntPtr)(SharedPiece)));
                    }
                }
                // The first fetch moves the cursor from executed to fetching.
                if ((FCommand.GetCursorState() < TCursorState.csFetching)) {
                    FCommand.SetCursorState(TCursorState.csFetching);
                }
                // A short block means the result is exhausted. The cursor is marked fetched and
                // the staging buffer is freed, so later Fetch calls return without calling the
                // driver.
                if ((RowsFetched < FFetchRows)) {
                    FCommand.SetCursorState(TCursorState.csFetched);
                    FreeFetchBlock();
                }
                // Frees the blob items of the unused rows, from RowsFetched up to FFetchRows - 1.
                ClearBlock(((IntPtr)(pHBlock)), RowsFetched);
                if ((RowsFetched > 0)) {
                    // Links the filled items into the record list; FRowsFetched then follows the
                    // total record count.
                    CreateBlockStruct(pHBlock, RowsFetched, false);
                    FRowsFetched = RecordCount;
                }
                else {
                    // A block that received no rows is released entirely.
                    BlockMan.FreeBlock(pHBlock);
                }
                Result = (RowsFetched > 0);
            }
            catch {
                // Only a newly allocated block is freed. The saved first and last items are
                // restored, and their outer links are cut so the list no longer points into the
                // freed block.
                if ((NewBlock && (((IntPtr)(BlockMan.FirstBlock)) != IntPtr.Zero))) {
                    BlockMan.FreeBlock(pHBlock);
                    FirstItem = ((PItemHeader)(OldFirstItem));
                    LastItem = ((PItemHeader)(OldLastItem));
                    if ((((IntPtr)(FirstItem)) != IntPtr.Zero)) {
                        FirstItem.Prev = ((PItemHeader)(IntPtr.Zero));
                    }
                    if ((((IntPtr)(LastItem)) != IntPtr.Zero)) {
                        LastItem.Next = ((PItemHeader)(IntPtr.Zero));
                    }
                }
                throw;
            }
            return Result;
        }
        
        // Allocates FetchBlock to store complex and converted field data.
        internal void AllocFetchBlock() {
            int i;
            // Any previous buffer is released first, so the allocation matches the current Fields.
            if ((FFetchBlock != IntPtr.Zero)) {
                FreeFetchBlock();
            }
            FFetchBlockItemSize = 0;
            i = 0;
            while ((i < FieldCount)) {
                TFieldDesc Field = Fields[i];
                FFetchBlockItemSize = (FFetchBlockItemSize + GetFieldFetchBlockSize(Field));
                i = (i + 1);
            }
            // When no field needs staging the total is zero, and FFetchBlock stays IntPtr.Zero.
            if ((FFetchBlockItemSize > 0)) {
                FFetchBlock = Marshal.AllocHGlobal(FFetchBlockItemSize);
            }
        }
        
        /// <summary>
        /// Releases the staging buffer and resets both fields, so a second call does nothing.
        /// </summary>
        internal void FreeFetchBlock() {
            if ((FFetchBlock != IntPtr.Zero)) {
                Marshal.FreeHGlobal(FFetchBlock);
            }
            FFetchBlock = IntPtr.Zero;
            FFetchBlockItemSize = 0;
        }
        
        // Initialize blob-item fields
        internal unsafe void InitBlock(IntPtr pHBlock) {
            // Walks all FFetchRows items of the block, not just the filled ones, and creates blob
            // objects in each record buffer.
            if (HasComplexFields) {
                int i;
                IntPtr pBlockBuf = MemUtils.PtrOffset(pHBlock, sizeof(TBlockHeader));
                i = 0;
                while ((i < FFetchRows)) {
                    IntPtr pRecBuf = MemUtils.PtrOffset(pBlockBuf, sizeof(TItemHeader));
                    CreateComplexFields(pRecBuf, true);
                    pBlockBuf = MemUtils.PtrOffset(pBlockBuf, (RecordSize + sizeof(TItemHeader)));
                    i = (i + 1);
                }
            }
        }

        // Clear blob-items structures from passed item to the block's last item
        internal unsafe void ClearBlock(IntPtr pHBlock, int FromRow) {
            if (HasComplexFields) {
                // The record buffer of row i sits at the block header + i * (RecordSize + item
                // header) + item header; with FromRow 3, only rows 3 through FFetchRows - 1 are
                // freed.
                int RecordSizePlusItemHeaderSize = (RecordSize + sizeof(TItemHeader));
                int i;
                i = FromRow;
                while ((i < FFetchRows)) {
                    FreeComplexFields(MemUtils.PtrOffset(pHBlock, (sizeof(TBlockHeader) + (i * RecordSizePlusItemHeaderSize) + sizeof(TItemHeader))), true);
                    i = (i + 1);
                }
            }
        }
        
        // Reads the fetched values of complex and converted fields from FetchBlock into the record buffer
        internal unsafe void ReadFetchBlock(IntPtr RecBuf, ref PPieceHeader SharedPiece) {
            TFieldDesc Field;
            int i;
            int DataLength;
            // BufOffset walks the same field order and sizes that BindColumns used, so each field
            // reads the staging bytes it was bound to.
            int BufOffset = 0;
            i = 0;
            while ((i < Fields.Count)) {
                Field = Fields[i];
                // Only data fields are bound and take staging space; other kinds are skipped
                // without advancing BufOffset.
                if ((Field.FieldDescKind == TFieldDescKind.fdkData)) {
                    // The indicator slot holds the length the driver returned, or -1 for NULL.
                    DataLength = Marshal.ReadInt32(RecBuf, (DataSize + (i * sizeof(IntPtr))));
                    if ((DataLength != -1)) {
                        IntPtr pFetchBlock = MemUtils.PtrOffset(FFetchBlock, BufOffset);
                        IntPtr pData = MemUtils.PtrOffset(RecBuf, Field.Offset);
                        if (!ReadFetchBlockField(Field, pFetchBlock, pData, DataLength, ref SharedPiece)) {
                            // When conversion yields no value, the indicator is set to -1 so the
                            // field reads as null.
                            Marshal.WriteIntPtr(RecBuf, (DataSize + (i * sizeof(IntPtr))), ((IntPtr)(-1)));
                        }
                    }
                    // BufOffset advances for null and directly bound fields too; fields bound into
                    // the record report a staging size of zero, so their step adds nothing.
                    BufOffset = (BufOffset + GetFieldFetchBlockSize(Field));
                }
                i = (i + 1);
            }
        }
        
        /// <summary>
        /// Switches the statement to row-wise binding with a stride of one item, so row n's columns
        /// land n items past the first. The raw ODBC result is returned so InternalFetch can fall
        /// back to row-by-row fetching on error.
        /// </summary>
        internal unsafe short BindColumnsForBlockFetch() {
            // SQL_ATTR_ROW_BIND_TYPE
            short Result = Cli().SQLSetStmtAttrInt.Invoke(FCommand.FStmt, 5, (RecordSize + sizeof(TItemHeader)), 0);
            if (!ODBCCallUni.IsODBCError(Result)) {
                // SQL_ATTR_ROWS_FETCHED_PTR
                Result = Cli().SQLSetStmtAttrPtr.Invoke(FCommand.FStmt, 26, FRowsFetchedBuf, 0);
            }
            return Result;
        }
        
        /// <summary>
        /// Binds every data field for FetchRows rows starting at RecBuf; the row-by-row path calls
        /// it once per row, the block path once per block.
        /// </summary>
        internal unsafe void BindColumns(IntPtr RecBuf, int FetchRows) {
            // SQL_ATTR_ROW_ARRAY_SIZE
            Check(Cli().SQLSetStmtAttrInt.Invoke(FCommand.FStmt, 27, FetchRows, 0));
            TFieldDesc Field;
            int i;
            int BindSize;
            int BufOffset = 0;
            i = 0;
            while ((i < Fields.Count)) {
                Field = Fields[i];
                if ((Field.FieldDescKind == TFieldDescKind.fdkData)) {
                    BindSize = GetFieldBindSize(Field);
                    IntPtr pIndicator = MemUtils.PtrOffset(RecBuf, (DataSize + (i * sizeof(IntPtr))));
                    // A bind size of -1 marks unbounded long data, which stays unbound and is read
                    // later through ReadBlob; its indicator is zeroed.
                    if ((BindSize == -1)) {
                        Marshal.WriteIntPtr(pIndicator, IntPtr.Zero);
                    }
                    else {
                        short CDataType = FCommand.GetCDataType(Field.DataType, Field.SubDataType);
                        IntPtr pValue;
                        // Complex and converted types bind into their FetchBlock slot and are
                        // copied into the record later by ReadFetchBlock; all other types bind
                        // directly at their record offset.
                        if (((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ODBCRecordSetFactory).IsComplexFieldType(Field.DataType) || IsConvertedFieldType(Field.DataType))) {
                            pValue = MemUtils.PtrOffset(FFetchBlock, BufOffset);
                            BufOffset = (BufOffset + GetFieldFetchBlockSize(Field));
                        }
                        else {
                            pValue = MemUtils.PtrOffset(RecBuf, Field.Offset);
                        }
                        // The indicator passed here is the same slot that GetNull reads and
                        // SetNull writes.
                        Check(Cli().SQLBindCol.Invoke(FCommand.FStmt, Field.FieldNo, CDataType, pValue, BindSize, pIndicator));
                    }
                }
                i = (i + 1);
            }
        }
        
        /// <summary>
        /// Results that IsODBCError reports as errors go to the connection's error handler, with
        /// the statement handle and the owning component; other results return without action.
        /// </summary>
        protected internal void Check(short ErrorCode) {
            if (ODBCCallUni.IsODBCError(ErrorCode)) {
                // SQL_HANDLE_STMT
                FCommand.FConnection.ProcessError(3, FCommand.FStmt, ErrorCode, Component);
            }
        }
        
        protected internal override void CreateCommand() {
            // Each record set creates its own TODBCCommand; SetCommand keeps the typed reference
            // in FCommand.
            SetCommand(new TODBCCommand());
        }
        
        protected internal override void SetCommand(TCRCommand Value) {
            base.SetCommand(Value);
            FCommand = (Value as TODBCCommand);
        }
        
        /// <summary>
        /// A statement that produces result columns is treated as a cursor; zero columns means a
        /// plain statement.
        /// </summary>
        protected internal virtual void DetectCommandType() {
            short ColumnCount = 0;
            Check(Cli().SQLNumResultCols.Invoke(FCommand.FStmt, ref ColumnCount));
            if ((ColumnCount > 0)) {
                CommandType = TCommandType.ctCursor;
            }
            else {
                CommandType = TCommandType.ctStatement;
            }
        }
        
        protected internal override void InternalPrepare() {
            base.InternalPrepare();
            // The command type is detected at prepare only when the connection requests it;
            // otherwise ExecCommand detects it after execution.
            if (FCommand.FConnection.FDetectFieldsOnPrepare) {
                DetectCommandType();
            }
        }
        
        protected internal override void InternalUnPrepare() {
            base.InternalUnPrepare();
            // The type is reset so the next prepare or execute detects it again.
            CommandType = TCommandType.ctUnknown;
        }
        
        protected internal override void InternalInitFields() {
            TCRFieldDesc Field;
            int i;
            // An inactive cursor is prepared only for describing the columns, and is unprepared
            // again in the finally block.
            TCursorState OldCursorState = FCommand.GetCursorState();
            if ((OldCursorState == TCursorState.csInactive)) {
                InternalPrepare();
            }
            short ColumnCount = 0;
            try {
                // Describing fields needs a cursor; a statement without result columns raises the
                // SNotRows message.
                if ((CommandType != TCommandType.ctCursor)) {
                    throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotRows"));
                }
                // Table names are matched case-sensitively unless the server reports mixed
                // identifier case.
                TablesInfo.CaseSensitive = (FCommand.SQLInfo.IdentCase() != TIdentCase.icMixed);
                FCommand.SQLInfo.ParseTablesInfo(FCommand.SQL, TablesInfo);
                // Recomputed from the columns below, so a previous description does not leak into
                // this one.
                FHasConvertedFields = false;
                Check(Cli().SQLNumResultCols.Invoke(FCommand.FStmt, ref ColumnCount));
                i = 0;
                while ((i < ColumnCount)) {
                    Field = (GetFieldDescType().CreateInstance() as TFieldDesc) as TCRFieldDesc;
                    DescribeFieldDesc(Field, i);
                    // Any converted type among the columns switches fetching to the staging path.
                    FHasConvertedFields = (FHasConvertedFields || IsConvertedFieldType(Field.DataType));
                    FFields.Add(Field);
                    i = (i + 1);
                }
            }
            finally {
                if ((OldCursorState == TCursorState.csInactive)) {
                    InternalUnPrepare();
                }
            }
        }
        
        protected internal override void InternalClose() {
            // Closing drops the cursor state back to prepared before the base close. The staging
            // buffer is then released, and a statement prepared implicitly is unprepared.
            if ((FCommand.GetCursorState() > TCursorState.csPrepared)) {
                FCommand.SetCursorState(TCursorState.csPrepared);
            }
            base.InternalClose();
            FreeFetchBlock();
            if (!Prepared) {
                InternalUnPrepare();
            }
        }
        
        protected internal override bool Fetch(bool FetchBack = false) {
            bool Result = false;
            // An inactive or fully fetched cursor returns false without calling the driver or the
            // fetch events.
            switch (FCommand.GetCursorState()) {
                case TCursorState.csInactive:
                case TCursorState.csFetched:
                    break;
                default:
                    bool Cancel;
                    // A before-fetch handler can cancel the fetch, which then returns false.
                    DoBeforeFetch(out Cancel);
                    if (Cancel) {
                        return Result;
                    }
                    try {
                        try {
                            Result = InternalFetch();
                        }
                        catch {
                            // A failed fetch marks the end of data before the error propagates;
                            // DoAfterFetch still runs in the finally block.
                            FEOF = true;
                            throw;
                        }
                    }
                    finally {
                        DoAfterFetch();
                    }
                    break;
            }
            // Once every row is fetched, an implicitly prepared statement is released. CommandType
            // is kept because InternalUnPrepare resets it to unknown.
            if (((FCommand.GetCursorState() == TCursorState.csFetched) && !Prepared)) {
                TCommandType OldCommandType = CommandType;
                InternalUnPrepare();
                CommandType = OldCommandType;
            }
            return Result;
        }
        
        protected internal override unsafe ushort GetIndicatorSize() {
            // One pointer-sized indicator per field follows the record data; for example, 5 fields
            // in a 64-bit process take 40 bytes.
            ushort Result = ((ushort)((FieldCount * sizeof(IntPtr))));
            return Result;
        }
        
        /// <summary>
        /// These types arrive from the driver in another layout (date/time structures, text for
        /// currency, BCD and GUID, bytes without a length prefix), and ReadFetchBlockField converts
        /// them.
        /// </summary>
        protected internal bool IsConvertedFieldType(ushort DataType) {
            bool Result;
            switch (DataType) {
                case dtDate:
                case dtTime:
                case dtDateTime:
                case dtVarBytes:
                case dtCurrency:
                case dtBCD:
                case dtGuid:
                    Result = true;
                    break;
                default:
                    Result = false;
                    break;
            }
            return Result;
        }
        
        protected internal virtual unsafe int GetFieldFetchBlockSize(TFieldDesc Field) {
            int Result;
            // Blob and memo fields of length zero are read with ReadBlob after the fetch and take
            // no staging space.
            if ((((Field.DataType == dtBlob) || (Field.DataType == dtMemo) || (Field.DataType == dtWideMemo)) && (Field.Length == 0))) {
                return 0;
            }
            switch (Field.DataType) {
                case dtMemo:
                case dtExtString:
                    // For example, a memo of Length 100 takes 101 bytes with its terminator, and a
                    // wide memo of the same length takes 202.
                    Result = (Field.Length + 1);
                    break;
                case dtExtWideString:
                case dtWideMemo:
                    Result = ((Field.Length + 1) << 1);
                    break;
                case dtBlob:
                case dtVarBytes:
                case dtExtVarBytes:
                    Result = Field.Length;
                    break;
                case dtDate:
                    Result = sizeof(TSQLDateStruct);
                    break;
                case dtTime:
                    Result = sizeof(TSQLTimeStruct);
                    break;
                case dtDateTime:
                    Result = sizeof(TSQLTimeStampStruct);
                    break;
                case dtCurrency:
                case dtBCD:
                    // Currency and BCD values are fetched as text into a 256-byte slot.
                    Result = 256;
                    break;
                case dtGuid:
                    // A GUID in braces is 38 characters plus a terminator.
                    Result = 39;
                    break;
                default:
                    // Types bound straight into the record use no staging space.
                    Result = 0;
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Gives the buffer length passed to SQLBindCol; for each variable-length staged type it
        /// equals that type's GetFieldFetchBlockSize slot, so the two layouts agree.
        /// </summary>
        protected internal virtual int GetFieldBindSize(TFieldDesc Field) {
            int Result;
            if ((((Field.DataType == dtBlob) || (Field.DataType == dtMemo) || (Field.DataType == dtWideMemo)) && (Field.Length == 0))) {
                // -1 tells BindColumns to leave the column unbound.
                return -1;
            }
            switch (Field.DataType) {
                case dtString:
                case dtMemo:
                case dtExtString:
                    // Strings bound into the record use the same Length + 1 room that
                    // DescribeFieldDesc reserved as Size.
                    Result = (Field.Length + 1);
                    break;
                case dtWideString:
                case dtExtWideString:
                case dtWideMemo:
                    Result = ((Field.Length + 1) << 1);
                    break;
                case dtBlob:
                case dtBytes:
                case dtVarBytes:
                case dtExtVarBytes:
                    Result = Field.Length;
                    break;
                case dtCurrency:
                case dtBCD:
                    Result = 256;
                    break;
                case dtGuid:
                    Result = 39;
                    break;
                default:
                    // Fixed-size types get 0 here.
                    Result = 0;
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Converts one field from its staged bytes at Source into the record at Dest, where Len is
        /// the driver's indicator length; returns false when the value should read as null.
        /// </summary>
        protected internal virtual unsafe bool ReadFetchBlockField(TFieldDesc Field, IntPtr Source, IntPtr Dest, int Len, ref PPieceHeader SharedPiece) {
            bool Result;
            IntPtr pBlock;
            TBlob Blob;
            long Value;
            PPieceHeader pPiece = default(PPieceHeader);
            PPieceHeader tmpPiece;
            TDateTime DateTime;
            TSQLDateStruct tmpDateStruct = new TSQLDateStruct();
            TSQLTimeStruct tmpTimeStruct = new TSQLTimeStruct();
            string str;
            Currency C;
            AnsiString OctStr;
            TBcd tmpBcd = new TBcd();
            
            tmpBcd.__Initialize__();
            
            Result = true;
            
            switch (Field.DataType) {
                case dtExtString:
                    // Ext strings are copied into the string heap and only the pointer is stored
                    // in the record; fixed-width values are trimmed when TrimFixedChar is set.
                    Marshal.WriteIntPtr(Dest, StringHeap.AllocStr(Source, (Field.Fixed && TrimFixedChar), Len));
                    break;
                case dtExtWideString:
                    // Len counts bytes, so it is halved to a character count for wide strings.
                    Marshal.WriteIntPtr(Dest, StringHeap.AllocWideStr(Source, (Field.Fixed && TrimFixedChar), (Len / 2)));
                    break;
                case dtMemo:
                    // Length zero means the memo was left unbound; the whole value is streamed
                    // with ReadBlob through the shared piece, which is allocated once per fetch
                    // call.
                    if ((Field.Length == 0)) {
                        if ((((IntPtr)(SharedPiece)) == IntPtr.Zero)) {
                            TBlob.AllocPiece(TBlob.BlobFactory.Instance, ref SharedPiece, MemData.DefaultPieceSize);
                        }
                        Blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob);
                        Result = FCommand.ReadBlob(Blob, Field.FieldNo, Field.DataType, ref SharedPiece);
                    }
                    else {
                        // A bound memo gets a single piece of exactly Len bytes, copied into the
                        // blob object referenced at Dest; an empty value adds no piece.
                        if ((Len > 0)) {
                            Blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob);
                            TBlob.AllocPiece((Elrevia.Delphi.Units.System.GetMetaFromObject(Blob) as TBlob.BlobFactory), ref pPiece, Len);
                            Blob.AppendPiece(pPiece);
                            MemUtils.CopyBuffer(Source, MemUtils.PtrOffset(((IntPtr)(Blob.FirstPiece())), sizeof(TPieceHeader)), Len);
                            tmpPiece = Blob.FirstPiece();
                            tmpPiece.Used = Len;
                        }
                    }
                    break;
                case dtWideMemo:
                    // Same handling as the memo case, applied to wide text.
                    if ((Field.Length == 0)) {
                        if ((((IntPtr)(SharedPiece)) == IntPtr.Zero)) {
                            TBlob.AllocPiece(TBlob.BlobFactory.Instance, ref SharedPiece, MemData.DefaultPieceSize);
                        }
                        Blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob);
                        Result = FCommand.ReadBlob(Blob, Field.FieldNo, Field.DataType, ref SharedPiece);
                    }
                    else {
                        if ((Len > 0)) {
                            Blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob);
                            TBlob.AllocPiece((Elrevia.Delphi.Units.System.GetMetaFromObject(Blob) as TBlob.BlobFactory), ref pPiece, Len);
                            Blob.AppendPiece(pPiece);
                            MemUtils.CopyBuffer(Source, MemUtils.PtrOffset(((IntPtr)(Blob.FirstPiece())), sizeof(TPieceHeader)), Len);
                            tmpPiece = Blob.FirstPiece();
                            tmpPiece.Used = Len;
                        }
                    }
                    break;
                case dtVarBytes:
                    // Inline var-bytes store a 16-bit length prefix followed by the bytes, which
                    // matches Size = Length + 2.
                    Marshal.WriteInt16(Dest, ((short)(Len)));
                    MemUtils.CopyBuffer(Source, MemUtils.PtrOffset(Dest, 2), Len);
                    break;
                case dtExtVarBytes:
                    // Ext var-bytes get a string-heap buffer with the same prefix layout, and the
                    // record holds its pointer.
                    pBlock = StringHeap.NewBuf((Len + 2));
                    Marshal.WriteIntPtr(Dest, pBlock);
                    Marshal.WriteInt16(pBlock, ((short)(Len)));
                    MemUtils.CopyBuffer(Source, MemUtils.PtrOffset(pBlock, 2), Len);
                    break;
                case dtBlob:
                    // Same handling as the memo case, applied to binary data.
                    if ((Field.Length == 0)) {
                        if ((((IntPtr)(SharedPiece)) == IntPtr.Zero)) {
                            TBlob.AllocPiece(TBlob.BlobFactory.Instance, ref SharedPiece, MemData.DefaultPieceSize);
                        }
                        Blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob);
                        Result = FCommand.ReadBlob(Blob, Field.FieldNo, Field.DataType, ref SharedPiece);
                    }
                    else {
                        if ((Len > 0)) {
                            Blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob);
                            TBlob.AllocPiece((Elrevia.Delphi.Units.System.GetMetaFromObject(Blob) as TBlob.BlobFactory), ref pPiece, Len);
                            Blob.AppendPiece(pPiece);
                            MemUtils.CopyBuffer(Source, MemUtils.PtrOffset(((IntPtr)(Blob.FirstPiece())), sizeof(TPieceHeader)), Len);
                            tmpPiece = Blob.FirstPiece();
                            tmpPiece.Used = Len;
                        }
                    }
                    break;
                case dtDate:
                    tmpDateStruct = ((TSQLDateStruct)(Marshal.PtrToStructure(Source, typeof(TSQLDateStruct))));
                    // An invalid date from the driver becomes the minimum date instead of raising
                    // an error.
                    if (!SysUtils.TryEncodeDate(((ushort)(tmpDateStruct.Year)), tmpDateStruct.Month, tmpDateStruct.Day, out DateTime)) {
                        DateTime = SysUtils.MinDateTime();
                    }
                    Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(((double)(DateTime))));
                    break;
                case dtTime:
                    tmpTimeStruct = ((TSQLTimeStruct)(Marshal.PtrToStructure(Source, typeof(TSQLTimeStruct))));
                    if (!SysUtils.TryEncodeTime(tmpTimeStruct.Hour, tmpTimeStruct.Minute, tmpTimeStruct.Second, 0, out DateTime)) {
                        // An invalid time becomes zero.
                        DateTime = ((TDateTime)(0));
                    }
                    Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(((double)(DateTime))));
                    break;
                case dtDateTime:
                    TSQLTimeStampStruct tmpTimeStampStruct = ((TSQLTimeStampStruct)(Marshal.PtrToStructure(Source, typeof(TSQLTimeStampStruct))));
                    // The ODBC timestamp fraction is in nanoseconds, so dividing by 1000000 gives
                    // milliseconds; for example, 250000000 gives 250. An invalid timestamp becomes
                    // the minimum date.
                    if (!DateUtils.TryEncodeDateTime(((ushort)(tmpTimeStampStruct.Year)), tmpTimeStampStruct.Month, tmpTimeStampStruct.Day, tmpTimeStampStruct.Hour, tmpTimeStampStruct.Minute, tmpTimeStampStruct.Second, ((ushort)((tmpTimeStampStruct.Fraction / 1000000))), out DateTime)) {
                        DateTime = SysUtils.MinDateTime();
                    }
                    Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(((double)(DateTime))));
                    break;
                case dtCurrency:
                    // Empty currency text makes the field null.
                    str = Marshal.PtrToStringAnsi(Source);
                    if ((str != "")) {
                        // Driver text may use '.' or the locale separator, so both are replaced
                        // with the current separator before parsing.
                        if ((SysUtils.DecimalSeparator != ".")) {
                            str = SysUtils.StringReplace(str, ".", SysUtils.DecimalSeparator, 0);
                        }
                        if ((SysUtils.DecimalSeparator != ODBCClassesUni.LocaleDecSeparator.ToString())) {
                            str = SysUtils.StringReplace(str, ODBCClassesUni.LocaleDecSeparator.ToString(), SysUtils.DecimalSeparator, 0);
                        }
                        // Unparsable text yields zero; the value is stored as a 64-bit OLE
                        // currency integer, which is the amount times 10000.
                        C = SysUtils.StrToCurrDef(str, ((Currency)(0)));
                        Value = decimal.ToOACurrency(((decimal)(C)));
                        Marshal.WriteInt64(Dest, Value);
                    }
                    else {
                        Result = false;
                    }
                    break;
                case dtBCD:
                    str = Marshal.PtrToStringAnsi(Source);
                    if ((str != "")) {
                        if ((SysUtils.DecimalSeparator != ".")) {
                            str = SysUtils.StringReplace(str, ".", SysUtils.DecimalSeparator, 0);
                        }
                        if ((SysUtils.DecimalSeparator != ODBCClassesUni.LocaleDecSeparator.ToString())) {
                            str = SysUtils.StringReplace(str, ODBCClassesUni.LocaleDecSeparator.ToString(), SysUtils.DecimalSeparator, 0);
                        }
                        // An unparsable number becomes the null BCD value instead of raising an
                        // error.
                        if (!FMTBcd.TryStrToBcd(str, ref tmpBcd)) {
                            tmpBcd = FMTBcd.NullBcd();
                            tmpBcd.CloneFraction();
                        }
                        byte[] bcd_bytes = TBcd.ToBytes(tmpBcd);
                        Marshal.Copy(bcd_bytes, 0, Dest, 34);
                    }
                    else {
                        Result = false;
                    }
                    break;
                case dtGuid:
                    // GUID text without a leading brace is wrapped in braces, turning 36
                    // characters into 38.
                    OctStr.Data = System.Text.Encoding.ASCII.GetBytes(Marshal.PtrToStringAnsi(Source));
                    if (((OctStr.Data.Length > 0) && (OctStr.Data[0] != '{'))) {
                        OctStr.Data = System.Text.Encoding.ASCII.GetBytes((("{" + System.Text.Encoding.ASCII.GetString(OctStr.Data)) + "}"));
                    }
                    Len = OctStr.Data.Length;
                    // The copy is capped at 38 bytes and zero-terminated, which fills the 39-byte
                    // GUID Size.
                    if ((Len > 38)) {
                        Len = 38;
                    }
                    Marshal.Copy(OctStr.Data, 0, Dest, Len);
                    Marshal.WriteByte(Dest, Len, 0);
                    break;
            }
            return Result;
        }
        
        public unsafe TODBCRecordSet() {
            // Defaults are fetch-all and 25 rows per block; the rows-fetched buffer lives as long
            // as the object and is freed in Dispose.
            FFetchAll = true;
            FFetchRows = 25;
            FRowsFetchedBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
        }
        
        public override void Dispose() {
            // Repeated calls return early, so the unmanaged buffers are freed only once.
            if (Disposed_) {
                return;
            }
            // Close runs first so the cursor and blocks are released before the buffers are freed.
            Close();
            Marshal.FreeHGlobal(FRowsFetchedBuf);
            FreeFetchBlock();
            base.Dispose();
            Disposed_ = true;
        }
        
        /// <summary>
        /// Returns the base class result for any id not handled here; the command timeout is stored
        /// directly on the command.
        /// </summary>
        public override bool SetProp(int Prop, [In] [Variant] object Value) {
            bool Result = true;
            switch (Prop) {
                case prFieldsAsString:
                    FFieldsAsString = Convert.ToBoolean(Value);
                    break;
                case prCommandTimeout:
                    FCommand.FCommandTimeout = Convert.ToInt32(Value);
                    break;
                default:
                    Result = base.SetProp(Prop, Value);
                    break;
            }
            return Result;
        }
        
        public override bool GetProp(int Prop, [Variant] ref object Value) {
            bool Result = true;
            switch (Prop) {
                case prFieldsAsString:
                    Value = FFieldsAsString;
                    break;
                case prCommandTimeout:
                    Value = FCommand.FCommandTimeout;
                    break;
                default:
                    Result = base.GetProp(Prop, ref Value);
                    break;
            }
            return Result;
        }
        
        public override void ExecCommand() {
            // FRecordSetExec is raised for the whole execution and cleared on both paths before
            // FAfterExecute reports success or failure.
            FCommand.FRecordSetExec = true;
            try {
                // A statement the caller did not prepare is prepared here and unprepared again on
                // error or when it returns no rows. A cursor stays prepared so its rows can be
                // fetched, and Fetch unprepares it once they are all read.
                bool NeedUnprepare = !Prepared;
                if (NeedUnprepare) {
                    InternalPrepare();
                }
                try {
                    base.ExecCommand();
                    // we need determine command type after ExecQuery
                    if ((!FCommand.FConnection.FDetectFieldsOnPrepare || (CommandType == TCommandType.ctStatement))) {
                        DetectCommandType();
                        // When the statement has more results, command type is detected again
                        if ((CommandType == TCommandType.ctStatement)) {
                            // If the first result has no columns and moving to the next result
                            // returns zero, the type is detected again, so a batch whose later
                            // result has rows becomes a cursor.
                            short r = Cli().SQLMoreResults.Invoke(FCommand.FStmt);
                            if ((r == 0)) {
                                DetectCommandType();
                            }
                        }
                    }
                    if ((CommandType == TCommandType.ctCursor)) {
                        // Marks the cursor executed so Fetch goes on to call the driver.
                        FCommand.SetCursorState(TCursorState.csExecuted);
                    }
                }
                catch {
                    if (NeedUnprepare) {
                        InternalUnPrepare();
                    }
                    throw;
                }
                if ((CommandType != TCommandType.ctCursor)) {
                    if (NeedUnprepare) {
                        InternalUnPrepare();
                    }
                }
            }
            catch {
                FCommand.FRecordSetExec = false;
                if (FCommand.FAfterExecute != null) {
                    FCommand.FAfterExecute(false);
                }
                throw;
            }
            FCommand.FRecordSetExec = false;
            if (FCommand.FAfterExecute != null) {
                FCommand.FAfterExecute(true);
            }
        }
        
        public override bool IsFullReopen() {
            bool Result = false;
            return Result;
        }
        
        public override void Reopen() {
            // Resets the cursor to prepared, discards the cached rows, notifies data-change
            // listeners, then reopens with the prepared statement.
            if ((FCommand.GetCursorState() > TCursorState.csPrepared)) {
                FCommand.SetCursorState(TCursorState.csPrepared);
            }
            FreeData();
            InitData();
            if ((FOnDataChanged != null)) {
                FOnDataChanged();
            }
            InternalOpen(true);
        }
        
        public override void SetToEnd() {
            // All rows are fetched first so the end position is the real last row.
            FetchAll();
            base.SetToEnd();
        }
        
        public override unsafe bool GetNull(ushort FieldNo, IntPtr RecBuf) {
            // Field numbers are 1-based, so field 1's indicator sits at DataSize; a -1 indicator
            // is then passed to GetNullByBlob for the final answer.
            bool Result = ((Marshal.ReadInt32(RecBuf, (DataSize + ((FieldNo - 1) * sizeof(IntPtr))))) == -1);
            if (Result) {
                Result = GetNullByBlob(FieldNo, RecBuf);
            }
            return Result;
        }
        
        public override unsafe void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value) {
            TFieldDesc Field = Fields[(FieldNo - 1)];
            // Writes -1 for null or 0 for not null into the indicator slot; setting a blob-type
            // field to null also clears the blob object referenced in the record.
            Marshal.WriteIntPtr(RecBuf, (DataSize + ((FieldNo - 1) * sizeof(IntPtr))), ((Value ? ((IntPtr)(-1)) : ((IntPtr)(0)))));
            if ((Value && (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ODBCRecordSetFactory).IsBlobFieldType(Field.DataType))) {
                TBlob Blob;
                Blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TBlob);
                if ((Blob != null)) {
                    Blob.Clear();
                }
            }
        }
        /// <summary>
        /// Factory for TODBCRecordSet whose parent is the base record-set factory; the static
        /// constructor builds the shared Instance and runs the record set's class constructor.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class ODBCRecordSetFactory : TCRRecordSet.CRRecordSetFactory
        {
            public static new ODBCRecordSetFactory Instance;
            public ODBCRecordSetFactory()
            {
                FInstanceTypeHandle = typeof(TODBCRecordSet).TypeHandle;
                FClassParent = TCRRecordSet.CRRecordSetFactory.Instance;
            }
            static ODBCRecordSetFactory()
            {
                Instance = new ODBCRecordSetFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCRecordSet).TypeHandle);
            }
            /// <summary>
            /// Each call returns a new record set, which allocates its own rows-fetched buffer.
            /// </summary>
            public override object CreateInstance() { return new TODBCRecordSet(); }
        }
    }
}
