/*
 * Drives one Oracle statement for the command class, from prepare to close. Each step is split by
 * FOCICallStyle into an OCI 8 path that works on statement handles and an OCI 7 path that works on
 * the cursor data area. The usual order is Prepare, BindParams, Exec or InternalExecuteFetch8,
 * then the describe and define calls for each column, the fetch calls, and finally Finish. Along
 * the way the cursor state moves through csInactive, csBound, csExecuted and csFetched, and Finish
 * returns it to csInactive. FCursorRef is the cursor every call works on: the command's own
 * FCursor, or a REF cursor set through SetCursor. Long values travel in pieces, through GetPI and
 * SetPI or the bind and define callbacks, into the pieces of a TBlob.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using Math = System.Math;

namespace Devart.Odac
{
    // The statement engine of the standalone components' command: prepare, bind, execute, describe,
    // define, fetch and finish, for the OCI 8 call style (statement handles) and the OCI 7 one
    // (cursor data areas). Both go through the OraCall entry points, so in Direct mode every
    // call raises "not supported in Direct mode".
    public partial class OraCommand
    {
        /// <summary>
        /// Handle, descriptor, attribute and mode codes passed to the OCI calls below; each must
        /// match the value the OCI library expects for that name.
        /// </summary>
        private const uint OCI_HTYPE_BIND = 5;
        private const uint OCI_HTYPE_DEFINE = 6;
        private const uint OCI_DTYPE_PARAM = 53;
        private const uint OCI_DTYPE_ROWID = 54;
        private const uint OCI_ATTR_DATA_SIZE = 1;
        private const uint OCI_ATTR_DATA_TYPE = 2;
        private const uint OCI_ATTR_NAME = 4;
        private const uint OCI_ATTR_PRECISION = 5;
        private const uint OCI_ATTR_SCALE = 6;
        private const uint OCI_ATTR_IS_NULL = 7;
        private const uint OCI_ATTR_ROW_COUNT = 9;
        private const uint OCI_ATTR_PARAM_COUNT = 18;
        private const uint OCI_ATTR_ROWID = 19;
        private const uint OCI_ATTR_STMT_TYPE = 24;
        private const uint OCI_ATTR_CHARSET_ID = 31;
        private const uint OCI_ATTR_CHARSET_FORM = 32;
        private const uint OCI_ATTR_ROWS_FETCHED = 197;
        private const uint OCI_ATTR_CHAR_USED = 285;
        private const uint OCI_ATTR_CHAR_SIZE = 286;
        private const uint OCI_STMT_SCROLLABLE_READONLY = 0x08;
        private const uint OCI_COMMIT_ON_SUCCESS = 0x20;
        private const uint OCI_DATA_AT_EXEC = 2;
        private const uint OCI_DYNAMIC_FETCH = 2;
        private const ushort OCI_FETCH_NEXT = 2;
        private const byte OCI_PARAM_OUT = 2;

        // OCI 7: the SQL function code and the processed-row count are kept in the cursor data
        // area at these offsets, the return code at 12. Return code 1403 is "no data found", 1007
        // "variable not in select list", 3130 "the buffer for the next piece is needed".
        private const int CdaFunctionCodeOffset = 2;
        private const int CdaRowCountOffset = 4;
        private const int CdaReturnCodeOffset = 12;
        private const int OraNoDataFound = 1403;
        private const int OraNotInSelectList = 1007;
        private const int OraNeedPiece = 3130;

        /// <summary>
        /// The keyword of a wrapped PL/SQL unit ("create ... wrapped"), upper and lower case,
        /// matched character by character by RemoveCRSymbols.
        /// </summary>
        internal static class WrappedConstants
        {
            internal const string WrappedConstU = "WRAPPED";
            internal const string WrappedConstL = "wrapped";
        }

        #region Connection and cursor

        /// <summary>
        /// An open statement is finished before the command moves to another connection. The
        /// command takes the connection's error handle and call style.
        /// </summary>
        public override void SetConnection(TCRConnection Value)
        {
            // Assigning the same connection finishes nothing and resets nothing.
            if (Value != FConnection)
            {
                // Finish runs while FConnection is still the old connection, so the open statement
                // is released on the connection it was opened on.
                if (GetActive())
                    Finish();
                base.SetConnection(Value);
                // A connection of another type leaves FConnection null; the error handle and call
                // style then keep their previous values.
                FConnection = Value as OraConnection;
                if (FConnection != null)
                {
                    hOCIError = FConnection.hOCIError;
                    // A connection whose call style is still None leaves the command's own style
                    // as it was.
                    if (FConnection.FOCICallStyle != CallStyleKind.None)
                        SetOCICallStyle(FConnection.FOCICallStyle);
                }
            }
        }

        /// <summary>
        /// Makes the command work on a REF cursor (a cursor parameter or field) instead of its own
        /// cursor; null goes back to the command's own cursor.
        /// </summary>
        public override void SetCursor(TCRCursor Value)
        {
            // Anything other than an OracleCursor, null included, selects the command's own
            // FCursor.
            OracleCursor Cursor = Value as OracleCursor;
            if (Cursor == null)
                Cursor = FCursor;
            if (Cursor != FCursorRef)
            {
                FCursorRef = Cursor;
                // The call style is shared between command and cursor. A cursor with no style yet
                // takes the command's; otherwise the command adopts the cursor's, so a REF cursor
                // opened under OCI 7 is driven with OCI 7 calls.
                if (FCursorRef.FOCICallStyle == CallStyleKind.None)
                    FCursorRef.FOCICallStyle = FOCICallStyle;
                else
                    FOCICallStyle = FCursorRef.FOCICallStyle;
                // A REF cursor arrives executed, so there is nothing to prepare or execute.
                if (FCursorRef != FCursor && FCursorRef.State < TCursorState.csExecuted)
                    FCursorRef.State = TCursorState.csExecuted;
                // 4 is the query code, the one SQLTypeOfStmtType gives for SELECT, so RowsReturn
                // is true for any REF cursor. Switching back to the own cursor restores the type
                // Prepare read, which is kept in FLastSQLType.
                FSQLType = FCursorRef != FCursor ? (ushort)4 : FLastSQLType;
            }
        }

        /// <summary>The ROWID of the row the last INSERT or UPDATE touched, or "".</summary>
        public string GetRowId()
        {
            return FRowId;
        }

        /// <summary>True when the statement returns rows: a query, or a REF cursor.</summary>
        public bool RowsReturn()
        {
            // Either test alone makes this true; FSQLType 4 is the query code set by Prepare or by
            // SetCursor.
            return !NativeCursor() || FSQLType == 4;
        }

        /// <summary>
        /// The parameter that receives a function's result: the first one of direction pdResult,
        /// or one already turned into an output parameter by CreateProcCall.
        /// </summary>
        private static OraParam FindResultParam(OraCommand Self)
        {
            // Parameters are walked in order, so with several result parameters only the first is
            // returned; the result is null when there is none.
            for (int i = 0; i < Self.FParams.Count; i++)
            {
                OraParam Param = (OraParam)Self.FParams[i];
                if (Param.ParamType == TParamDirection.pdResult || Param.FIsResult)
                    return Param;
            }
            return null;
        }

        #endregion

        #region Prepare, execute, finish

        /// <summary>
        /// Parses the SQL on the server and reads its statement type into FSQLType (as the OCI 7
        /// SQL function code: 4 query, 3 insert, 5 update, 9 delete, 34 PL/SQL block).
        /// </summary>
        public override void Prepare()
        {
            // Any state past csInactive returns at once, so a second Prepare does nothing.
            if (GetCursorState() != TCursorState.csInactive)
                return;
            // Null or empty SQL raises before any server call is made.
            if (string.IsNullOrEmpty(FSQL))
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SEmptySQLStatement"));
            // The error handle is refreshed from the connection on every prepare, not only in
            // SetConnection.
            if (FConnection != null)
                hOCIError = FConnection.hOCIError;
            int ErrorOffset = -1;
            // The text sent to the server is what RemoveCRSymbols returns, not FSQL itself.
            string SQL = RemoveCRSymbols(FSQL, ref ErrorOffset);
            // Cleared first, so a failed prepare leaves 0 rather than the type of the previous
            // statement.
            FSQLType = 0;
            // Busy is paired with the Release in finally, so an error raised by the server call
            // still reaches Release.
            Busy();
            try
            {
                if (FOCICallStyle == CallStyleKind.OCI73)
                    Prepare7(SQL);
                else if (FOCICallStyle == CallStyleKind.OCI80)
                    Prepare8(SQL);
                else
                    CheckOCI();
            }
            finally
            {
                Release();
            }
            // Remembered here so that SetCursor can restore it when the command leaves a REF
            // cursor and goes back to its own.
            FLastSQLType = FSQLType;
            // The base Prepare runs only after the server parse succeeded; an exception above
            // skips it and leaves the cursor inactive.
            base.Prepare();
        }

        private void Prepare7(string SQL)
        {
            // The cursor is tagged with the style it was opened under; SetCursor and Finish read
            // this tag.
            FCursorRef.FOCICallStyle = CallStyleKind.OCI73;
            IntPtr Cda = FCursorRef.CdaBlock;
            // The cursor data area is opened on the connection's logon data area before the SQL is
            // parsed into it.
            Check(OraCall.oopen.Invoke(Cda, FConnection.GetLDA(), IntPtr.Zero, -1, -1, IntPtr.Zero, -1));
            // Deferred parse (1), Oracle 7 behaviour (2).
            Check(OraCall.oparse.Invoke(Cda, SQL, -1, 1, 2));
            // OCI 7 reports the statement type only as the SQL function code stored in the data
            // area, and that is already the encoding FSQLType uses.
            FSQLType = (ushort)Marshal.ReadInt16(Cda, CdaFunctionCodeOffset);
        }

        private void Prepare8(string SQL)
        {
            FCursorRef.FOCICallStyle = CallStyleKind.OCI80;
            int Length = 0;
            // The SQL goes to the server as an OCI string in the environment's encoding, and
            // Length receives its byte length. The finally below frees the string whichever
            // prepare branch ran.
            IntPtr Text = OraCall.StringToHGlobalOCI(SQL, ref Length, FConnection.FUnicodeEnv);
            try
            {
                if (FStatementCache)
                {
                    // The statement comes from the session's cache; FreeCursor gives it back.
                    FCursorRef.AllocCursor(true);
                    IntPtr hStmt = IntPtr.Zero;
                    // OCIStmtPrepare2 returns the statement handle through hStmt, and that handle
                    // replaces the one on the cursor.
                    Check(OraCall.OCIStmtPrepare2.Invoke(FConnection.hSvcCtx, ref hStmt, hOCIError, Text, (uint)Length, IntPtr.Zero, 0, OraCall.OCI_NTV_SYNTAX, OraCall.OCI_DEFAULT));
                    FCursorRef.OciStatementHandle = hStmt;
                }
                else
                {
                    FCursorRef.AllocCursor(false);
                    // Prepares into the statement handle that AllocCursor(false) allocated on the
                    // cursor.
                    Check(OraCall.OCIStmtPrepare.Invoke(FCursorRef.OciStatement, hOCIError, Text, (uint)Length, OraCall.OCI_NTV_SYNTAX, OraCall.OCI_DEFAULT));
                }
            }
            finally
            {
                OraCall.FreeStringOCI(Text, FConnection.FUnicodeEnv);
            }
            int StmtType = 0;
            // StmtType starts at 0 and is masked to 16 bits, so bytes the call does not write stay
            // out of the value.
            Check(OraCall.OCIAttrGet2.Invoke(FCursorRef.OciStatement, OraCall.OCI_HTYPE_STMT, ref StmtType, IntPtr.Zero, OCI_ATTR_STMT_TYPE, hOCIError));
            FSQLType = SQLTypeOfStmtType(StmtType & 0xFFFF);
        }

        /// <summary>The OCI 7 SQL function code of an OCI 8 statement type (0 when unknown).</summary>
        private static ushort SQLTypeOfStmtType(int StmtType)
        {
            // Maps the OCI 8 statement type to the OCI 7 function code, so the rest of the command
            // tests one encoding. For example, type 1 (SELECT) becomes 4, the query code, and
            // BEGIN, DECLARE and CALL all become 34.
            switch (StmtType)
            {
                case 1: return 4;   // SELECT
                case 2: return 5;   // UPDATE
                case 3: return 9;   // DELETE
                case 4: return 3;   // INSERT
                case 5: return 1;   // CREATE
                case 6: return 8;   // DROP
                case 7: return 26;  // ALTER
                case 8:             // BEGIN
                case 9:             // DECLARE
                case 10: return 34; // CALL
                // An unlisted type gives 0, which none of the tests for 3, 4 or 5 match.
                default: return 0;
            }
        }

        /// <summary>
        /// Binds every parameter by name, after bringing its indicators up to date from its
        /// objects. The cursor is then csBound.
        /// </summary>
        public void BindParams()
        {
            CheckActive();
            Busy();
            try
            {
                for (int i = 0; i < FParams.Count; i++)
                {
                    OraParam Param = (OraParam)FParams[i];
                    // The buffer is allocated and the indicator brought up to date before the
                    // bind, because the bind hands the driver addresses inside the parameter.
                    Param.AllocBuffer();
                    Param.SyncIndicator(FConnection);
                    if (FOCICallStyle == CallStyleKind.OCI73)
                        BindParam7(Param);
                    else if (FOCICallStyle == CallStyleKind.OCI80)
                        BindParam8(Param);
                    else
                        CheckOCI();
                }
            }
            finally
            {
                Release();
            }
            // The state never moves backwards: a cursor that is already executed stays executed
            // after a rebind.
            if (GetCursorState() < TCursorState.csBound)
                SetCursorState(TCursorState.csBound);
        }

        /// <summary>The value buffer and size a parameter is bound with.</summary>
        private void GetBindBuffer(OraParam Param, out IntPtr Value, out int ValueSize)
        {
            // More than one element means an array bind. The parameter's own buffer and value size
            // are used, and none of the per-type substitutions below apply.
            bool IsArray = Param.GetLength() > 1;
            Value = Param.ValuePtr();
            ValueSize = Param.GetValueSize();
            if (IsArray)
                return;
            switch (Param.DataType)
            {
                // A cursor parameter binds the address of the nested statement handle, not a
                // value. The nested cursor takes the command's call style first, so both are
                // driven the same way.
                case 32:
                {
                    OracleCursor Cursor = Param.GetAsCursor();
                    Cursor.FOCICallStyle = FOCICallStyle;
                    Value = Cursor.OCIStmtPtr;
                    ValueSize = 0;
                    break;
                }
                case 13:
                case 102:
                case 103:
                case 122:
                case 123:
                case 104:
                case 105:
                {
                    // Parameters read through GetAsOraBlob bind a pointer to a LOB locator, which
                    // is allocated on first use. When GetAsOraBlob gives null, Value stays the
                    // parameter's own buffer, but the size is still one pointer.
                    OraCompressedBlob Lob = Param.GetAsOraBlob();
                    if (Lob != null)
                    {
                        Lob.SetConnection(FConnection);
                        if (Lob.OCILobLocator == IntPtr.Zero)
                            Lob.AllocLob();
                        Value = Lob.OCILobLocatorPtr;
                    }
                    ValueSize = IntPtr.Size;
                    break;
                }
                // Number types bind the 22-byte OCINumber the parameter keeps, not its plain value
                // buffer.
                case 11:
                case 27:
                case 28:
                case 115:
                    Value = Param.GetAsNumber().OCINumberPtr;
                    ValueSize = 22;
                    break;
                // Timestamp types bind a pointer to the parameter's datetime descriptor.
                case 31:
                case 109:
                case 110:
                case 111:
                    Value = Param.GetAsTimeStamp().OCIDateTimePtr;
                    ValueSize = IntPtr.Size;
                    break;
                // Interval types bind a pointer to the parameter's interval descriptor.
                case 112:
                case 113:
                    Value = Param.GetAsInterval().OCIIntervalPtr;
                    ValueSize = IntPtr.Size;
                    break;
            }
        }

        private void BindParam8(OraParam Param)
        {
            ushort DataType = Param.DataType;
            int OraType = GetOraType8(DataType, Param.SubDataType);
            IntPtr Value, CurEle = IntPtr.Zero;
            int ValueSize;
            uint MaxArrLen = 0;
            uint Mode = OraCall.OCI_DEFAULT;
            GetBindBuffer(Param, out Value, out ValueSize);
            // A PL/SQL table gets its element count through the actual-length cell.
            if (Param.GetTable())
            {
                // MaxArrLen is the table's capacity, and CurEle is the cell through which the
                // driver reports the actual element count; ActualLength starts at the full length.
                MaxArrLen = (uint)Param.GetLength();
                Param.ActualLength = Param.GetLength();
                CurEle = Param.FActualLengthPtr;
            }
            // Long values go piece by piece through the bind callbacks.
            bool Dynamic = DataType == 14 || DataType == 30 || (DataType == 13 && Param.GetLength() <= 1 && OraType == 24);
            if (Dynamic)
            {
                // With OCI_DATA_AT_EXEC the driver asks for the data through the callbacks, so no
                // buffer is passed and the size limit is int.MaxValue.
                Mode = OCI_DATA_AT_EXEC;
                Value = IntPtr.Zero;
                ValueSize = int.MaxValue;
            }
            // Object, REF and collection types bind with no buffer and no indicator; OCIBindObject
            // supplies both below.
            bool IsObject = DataType == 15 || DataType == 16 || DataType == 17 || DataType == 18 || DataType == 116;
            if (IsObject)
            {
                Value = IntPtr.Zero;
                ValueSize = 0;
            }
            int NameLength = 0;
            // OCI binds by placeholder name, so a colon is put in front of the parameter name; the
            // OCI string is freed right after the bind.
            IntPtr Name = OraCall.StringToHGlobalOCI(":" + Param.Name, ref NameLength, FConnection.FUnicodeEnv);
            IntPtr hBind = IntPtr.Zero;
            try
            {
                Check(OraCall.OCIBindByName.Invoke(FCursorRef.OciStatement, ref hBind, hOCIError, Name, NameLength, Value, ValueSize, (ushort)OraType,
                    IsObject ? IntPtr.Zero : Param.IndicatorPtr(), IntPtr.Zero, IntPtr.Zero, MaxArrLen, CurEle, Mode));
            }
            finally
            {
                OraCall.FreeStringOCI(Name, FConnection.FUnicodeEnv);
            }
            // The bind handle is kept so that CallbackOutBind can find this parameter by it;
            // FBindBufferSize records the size that was actually bound.
            Param.FHandle = hBind;
            Param.FBindBufferSize = ValueSize;
            if (Dynamic)
            {
                // The piece counter is reset, and CallbackOutBind treats a count of zero as the
                // start of a new value.
                Param.FBlobPiece = 0;
                // The same GCHandle value is passed as the context of both the input and the
                // output callback.
                Check(OraCall.OCIBindDynamic.Invoke(hBind, hOCIError, GCHandle, OraClasses.OCICallbackInBindPtr, GCHandle, OraClasses.OCICallbackOutBindPtr));
            }
            if (IsObject)
            {
                OraDbObject Obj = Param.GetObject() as OraDbObject;
                // An object parameter with no OraDbObject, or whose object has no type, raises
                // before OCIBindObject is reached.
                if (Obj == null || Obj.ObjectType == null)
                    RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
                Check(OraCall.OCIBindObject.Invoke(hBind, hOCIError, Obj.ObjectType.TDO, Obj.InstancePtr, IntPtr.Zero, Obj.IndicatorPtr, IntPtr.Zero));
            }
            // National character parameters are sent in the national character set.
            if (Param.GetNational() && (OraType == OraCall.SQLT_STR || OraType == 96 || OraType == 97 || OraType == 112))
            {
                int Form = 2;
                Check(OraCall.OCIAttrSet2.Invoke(hBind, OCI_HTYPE_BIND, ref Form, 0, OCI_ATTR_CHARSET_FORM, hOCIError));
            }
        }

        private void BindParam7(OraParam Param)
        {
            ushort DataType = Param.DataType;
            int OraType = GetOraType7(DataType, Param.SubDataType);
            IntPtr Value;
            int ValueSize;
            GetBindBuffer(Param, out Value, out ValueSize);
            IntPtr CurSize = IntPtr.Zero;
            uint MaxSize = 0;
            // For a table parameter, MaxSize and CurSize play the same roles as MaxArrLen and
            // CurEle in the OCI 8 bind.
            if (Param.GetTable())
            {
                MaxSize = (uint)Param.GetLength();
                Param.ActualLength = Param.GetLength();
                CurSize = Param.FActualLengthPtr;
            }
            // OCI 7 binds a cursor parameter through its cursor data area, replacing the statement
            // pointer that GetBindBuffer chose.
            if (DataType == 32)
                Value = Param.GetAsCursor().CdaBlock;
            string Name = ":" + Param.Name;
            // obndra takes the name as a managed string with length -1, so this path has no OCI
            // string to allocate or free.
            Check(OraCall.obndra.Invoke(FCursorRef.CdaBlock, Name, -1, Value, ValueSize, OraType, -1, Param.IndicatorPtr(), IntPtr.Zero, IntPtr.Zero, MaxSize, CurSize, IntPtr.Zero, -1, -1));
            Param.FBindBufferSize = ValueSize;
        }

        /// <summary>
        /// Executes the prepared statement FIterCount times (once for a query, whose rows are then
        /// fetched). Cursor parameters come back executed, the row count goes to FRowsProcessed and,
        /// with FStoreRowId, the touched row's ROWID to FRowId.
        /// </summary>
        public void Exec()
        {
            CheckActive();
            // Cleared before executing, so a failure, or a statement other than INSERT or UPDATE,
            // leaves no ROWID from an earlier run.
            FRowId = "";
            Busy();
            try
            {
                // Both the command and the connection are held busy, and the two finally blocks
                // release them in reverse order.
                if (FConnection != null)
                    FConnection.BusyWait();
                try
                {
                    // A query runs with 0 iterations, so no rows are fetched here. Any other
                    // statement runs FIterCount times, one iteration per array element.
                    if (FOCICallStyle == CallStyleKind.OCI73)
                        Exec7();
                    else if (FOCICallStyle == CallStyleKind.OCI80)
                        Exec8(FSQLType == 4 ? 0u : (uint)FIterCount);
                    else
                        CheckOCI();
                }
                finally
                {
                    if (FConnection != null)
                        FConnection.Release();
                }
            }
            finally
            {
                Release();
            }
            // AfterExec runs only when execution raised nothing, because an exception above leaves
            // the method first.
            AfterExec();
        }

        private uint GetExecMode()
        {
            uint Mode = OraCall.OCI_DEFAULT;
            // Commit-on-success is requested only when both the command and the connection
            // auto-commit and no internal transaction is open; inside a transaction the commit is
            // left to that transaction.
            if (FAutoCommit && FConnection != null && FConnection.FAutoCommit && (FConnection.GetInternalTransaction() == null || !FConnection.GetInternalTransaction().GetInTransaction()))
                Mode |= OCI_COMMIT_ON_SUCCESS;
            // Scrollable mode is requested only for a query; for other statements FScrollable has
            // no effect.
            if (FCursorRef.FScrollable && FSQLType == 4)
                Mode |= OCI_STMT_SCROLLABLE_READONLY;
            return Mode;
        }

        /// <returns>The status of OCIStmtExecute (OCI_SUCCESS or OCI_NO_DATA).</returns>
        private int Exec8(uint Iters)
        {
            // OCI_NO_DATA is returned to the caller rather than raised; every other non-success
            // status goes through Check.
            int Status = OraCall.OCIStmtExecute.Invoke(FConnection.hSvcCtx, FCursorRef.OciStatement, hOCIError, Iters, 0, IntPtr.Zero, IntPtr.Zero, GetExecMode());
            if (Status != OraCall.OCI_NO_DATA)
                Check(Status);
            int Rows = 0;
            Check(OraCall.OCIAttrGet2.Invoke(FCursorRef.OciStatement, OraCall.OCI_HTYPE_STMT, ref Rows, IntPtr.Zero, OCI_ATTR_ROW_COUNT, hOCIError));
            // FRowsProcessed is overwritten on every execute.
            FRowsProcessed = Rows;
            // A ROWID is read only for INSERT (3) and UPDATE (5), and only when FStoreRowId is
            // set.
            if (FStoreRowId && (FSQLType == 3 || FSQLType == 5))
                FRowId = ReadRowId8();
            return Status;
        }

        private void Exec7()
        {
            IntPtr Cda = FCursorRef.CdaBlock;
            // OCI 7 runs an array execute through oexn only when more than one iteration is wanted
            // and the statement is not a query; otherwise it runs a single oexec.
            if (FIterCount > 1 && FSQLType != 4)
                Check(OraCall.oexn.Invoke(Cda, FIterCount, 0));
            else
                Check(OraCall.oexec.Invoke(Cda));
            FRowsProcessed = Marshal.ReadInt32(Cda, CdaRowCountOffset);
        }

        /// <summary>The ROWID of the statement's last row, as text.</summary>
        private string ReadRowId8()
        {
            IntPtr RowId = IntPtr.Zero;
            // A ROWID descriptor is allocated for this one read, and the outer finally frees it
            // whatever happens.
            Check(OraCall.OCIDescriptorAlloc.Invoke(FConnection.hOCIEnv, ref RowId, OCI_DTYPE_ROWID, 0, IntPtr.Zero));
            try
            {
                Check(OraCall.OCIAttrGet1.Invoke(FCursorRef.OciStatement, OraCall.OCI_HTYPE_STMT, RowId, IntPtr.Zero, OCI_ATTR_ROWID, hOCIError));
                // A 64-byte text buffer. Length goes in as its capacity and comes back as the
                // number of characters written, which is how many PtrToStringAnsi reads.
                IntPtr Buffer = Marshal.AllocHGlobal(64);
                try
                {
                    ushort Length = 64;
                    Check(OraCall.OCIRowidToChar.Invoke(RowId, Buffer, ref Length, hOCIError));
                    return Marshal.PtrToStringAnsi(Buffer, Length);
                }
                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                }
            }
            finally
            {
                // The result of the free is not passed to Check, so it cannot replace an exception
                // that is already on its way out.
                OraCall.OCIDescriptorFree.Invoke(RowId, OCI_DTYPE_ROWID);
            }
        }

        /// <summary>
        /// After execution: the cursor is executed, REF cursors of the parameters can be fetched
        /// and the last piece of each long output parameter gets its length.
        /// </summary>
        private void AfterExec()
        {
            for (int i = 0; i < FParams.Count; i++)
            {
                OraParam Param = (OraParam)FParams[i];
                // Only single cursor parameters are marked; a cursor array is left as it is.
                if (Param.DataType == 32 && Param.GetLength() <= 1)
                {
                    OracleCursor Cursor = Param.GetAsCursor();
                    // The cursor came back open from the server, so it can be fetched without an
                    // execute of its own.
                    if (Cursor != null)
                        Cursor.State = TCursorState.csExecuted;
                }
                else if ((Param.DataType == 14 || Param.DataType == 30) && Param.ParamType != TParamDirection.pdInput && Param.FBlobPiece > 0)
                {
                    // For a long output value that arrived in pieces, the last piece takes its
                    // used length from ActualLength. CallbackOutBind sets a piece's length only
                    // when the next piece starts, so the final piece is finished here.
                    PPieceHeader Last = LastPiece(Param.GetAsBlobRef());
                    if ((IntPtr)Last != IntPtr.Zero)
                        Last.Used = Param.ActualLength;
                }
            }
            // The state only moves forward.
            if (GetCursorState() < TCursorState.csExecuted)
                SetCursorState(TCursorState.csExecuted);
        }

        private static PPieceHeader LastPiece(TBlob Blob)
        {
            // Walks the chain from the first piece to the last. An empty blob gives back the zero
            // piece, which callers test for.
            PPieceHeader Piece = Blob.FirstPiece();
            if ((IntPtr)Piece == IntPtr.Zero)
                return Piece;
            while ((IntPtr)Piece.Next != IntPtr.Zero)
                Piece = Piece.Next;
            return Piece;
        }

        /// <summary>
        /// Closes the statement: the cursor data area or statement handle is released, the
        /// parameters forget their bind handles and the cursor is inactive again.
        /// </summary>
        public void Finish()
        {
            // Only an OCI 7 cursor that has a data area is closed with oclose; FreeCursor then
            // releases the cursor whatever its style.
            if (FCursorRef.FOCICallStyle == CallStyleKind.OCI73 && (IntPtr)FCursorRef.cdaHandle != IntPtr.Zero)
                OraCall.oclose.Invoke(FCursorRef.cdaHandle);
            FCursorRef.FreeCursor();
            for (int i = 0; i < FParams.Count; i++)
                ((OraParam)FParams[i]).ClearBindData();
            SetCursorState(TCursorState.csInactive);
        }

        /// <summary>Stops fetching: the rest of the result set is discarded on the server.</summary>
        public void InternalCancel()
        {
            // When nothing is open, no call is made at all.
            if (GetCursorState() == TCursorState.csInactive)
                return;
            if (FOCICallStyle == CallStyleKind.OCI73)
                Check(OraCall.ocan.Invoke(FCursorRef.CdaBlock));
            else if (FOCICallStyle == CallStyleKind.OCI80)
            {
                // A fetch of zero rows ends the OCI 8 result set, and OCI_NO_DATA from it is not
                // treated as an error.
                int Status = OraCall.OCIStmtFetch.Invoke(FCursorRef.OciStatement, hOCIError, 0, OCI_FETCH_NEXT, OraCall.OCI_DEFAULT);
                if (Status != OraCall.OCI_NO_DATA)
                    Check(Status);
            }
            else
                CheckOCI();
            // The state becomes csFetched; the statement itself stays open until Finish.
            SetCursorState(TCursorState.csFetched);
        }

        #endregion

        #region Stored procedures

        /// <summary>
        /// Describes the arguments of stored procedure Name (overload Overload, 0 when it is not
        /// overloaded) with dbms_describe and creates one parameter per top-level argument; a
        /// function's return value becomes the pdResult parameter "RESULT".
        /// </summary>
        protected internal void InitProcParams(string Name, int Overload)
        {
            // At most 256 arguments are described. Each output array holds one entry per row
            // dbms_describe returns: 2 bytes for shorts, 1 for bytes, 4 for sizes and 30 bytes for
            // each argument name.
            const int MaxArgs = 256;
            // Count goes in as the capacity and comes back as the number of rows filled.
            uint Count = MaxArgs;
            IntPtr Ovrld = Marshal.AllocHGlobal(2 * MaxArgs), Pos = Marshal.AllocHGlobal(2 * MaxArgs), Level = Marshal.AllocHGlobal(2 * MaxArgs);
            IntPtr ArgNam = Marshal.AllocHGlobal(30 * MaxArgs), ArNLen = Marshal.AllocHGlobal(2 * MaxArgs), DType = Marshal.AllocHGlobal(2 * MaxArgs);
            IntPtr DefSup = Marshal.AllocHGlobal(MaxArgs), Mode = Marshal.AllocHGlobal(MaxArgs), DtSiz = Marshal.AllocHGlobal(4 * MaxArgs);
            IntPtr Prec = Marshal.AllocHGlobal(2 * MaxArgs), Scale = Marshal.AllocHGlobal(2 * MaxArgs), Radix = Marshal.AllocHGlobal(MaxArgs), Spare = Marshal.AllocHGlobal(4 * MaxArgs);
            try
            {
                // DescSP fills the arrays. The existing parameters are cleared only after it
                // succeeds, so a failed describe leaves them as they were.
                Check(DescSP(Name, Ovrld, Pos, Level, ArgNam, ArNLen, DType, DefSup, Mode, DtSiz, Prec, Scale, Radix, Spare, ref Count));
                FParams.Clear();
                for (int i = 0; i < (int)Count; i++)
                {
                    // Rows for other overloads, and nested rows with a level above 0, are skipped;
                    // only top-level arguments of the requested overload become parameters.
                    if (Marshal.ReadInt16(Ovrld, 2 * i) != Overload || Marshal.ReadInt16(Level, 2 * i) != 0)
                        continue;
                    short OraType = Marshal.ReadInt16(DType, 2 * i);
                    // A procedure without arguments is described by one row of type 0.
                    if (OraType == 0)
                        continue;
                    short Position = Marshal.ReadInt16(Pos, 2 * i);
                    // The name is read from its 30-byte slot, with the reported length capped at
                    // 30, then trimmed. For example, the name of row 2 starts at byte 60 of
                    // ArgNam.
                    string ArgName = Marshal.PtrToStringAnsi(MemUtils.PtrOffset(ArgNam, 30 * i), Math.Min((int)Marshal.ReadInt16(ArNLen, 2 * i), 30)).Trim();
                    OraParam Param = (OraParam)AddParam();
                    // Position 0 holds the function's return value, so it is named RESULT whatever
                    // name the describe reported.
                    Param.SetName(Position == 0 ? "RESULT" : ArgName);
                    if (Position == 0)
                        Param.ParamType = TParamDirection.pdResult;
                    else
                        switch (Marshal.ReadByte(Mode, i))
                        {
                            case 1: Param.ParamType = TParamDirection.pdOutput; break;
                            case 2: Param.ParamType = TParamDirection.pdInputOutput; break;
                            default: Param.ParamType = TParamDirection.pdInput; break;
                        }
                    Param.SetHasDefault(Marshal.ReadByte(DefSup, i) != 0);
                    short Precision = Marshal.ReadInt16(Prec, 2 * i);
                    short ScaleValue = Marshal.ReadInt16(Scale, 2 * i);
                    Param.SetDataType(DataTypeOfProcArgument(OraType, Precision, ScaleValue));
                    // The size is set only for VARCHAR2, CHAR and RAW arguments; all other
                    // parameters take their size from the data type.
                    if (OraType == 1 || OraType == 96 || OraType == 23)
                        Param.SetSize(Marshal.ReadInt32(DtSiz, 4 * i));
                }
            }
            finally
            {
                // All thirteen buffers are freed whether the describe succeeds or raises.
                foreach (IntPtr P in new IntPtr[] { Ovrld, Pos, Level, ArgNam, ArNLen, DType, DefSup, Mode, DtSiz, Prec, Scale, Radix, Spare })
                    Marshal.FreeHGlobal(P);
            }
        }

        /// <summary>The parameter data type of a dbms_describe argument type.</summary>
        private ushort DataTypeOfProcArgument(int OraType, int Precision, int Scale)
        {
            bool Unicode = FConnection != null && FConnection.FUseUnicode;
            switch (OraType)
            {
                case 1:     // VARCHAR2
                case 11:    // ROWID
                case 96:    // CHAR
                    // Character types give 25 when the connection uses Unicode and 1 when it does
                    // not.
                    return (ushort)(Unicode ? 25 : 1);
                case 2:     // NUMBER
                case 3:     // BINARY_INTEGER
                    // A NUMBER with scale 0 and a precision up to GetIntegerPrecision becomes 4,
                    // which GetOraType8 binds as SQLT_INT; anything else becomes 5, bound as
                    // SQLT_FLT. For example, NUMBER(9,0) gives 4 when GetIntegerPrecision is 9 or
                    // more, while NUMBER(10,2), or a NUMBER with precision 0, gives 5.
                    if (Scale == 0 && Precision > 0 && Precision <= GetIntegerPrecision())
                        return 4;
                    return 5;
                case 8: return 14;      // LONG
                case 12: return 8;      // DATE
                case 23: return 22;     // RAW
                case 24: return 13;     // LONG RAW
                case 100:               // BINARY_FLOAT
                case 101: return 5;     // BINARY_DOUBLE
                case 102: return 32;    // REF CURSOR
                case 112: return 103;   // CLOB
                case 113: return 102;   // BLOB
                case 114: return 104;   // BFILE
                case 121: return 15;    // object
                case 122: return 18;    // nested table
                case 123: return 17;    // varray
                case 180: return 109;   // TIMESTAMP
                case 181: return 110;   // TIMESTAMP WITH TIME ZONE
                case 231: return 111;   // TIMESTAMP WITH LOCAL TIME ZONE
                case 182: return 112;   // INTERVAL YEAR TO MONTH
                case 183: return 113;   // INTERVAL DAY TO SECOND
                case 252: return 10;    // PL/SQL BOOLEAN
                // An unknown argument type gives 0, and the parameter is still created with that
                // type.
                default: return 0;
            }
        }

        #endregion

        #region Describe and define

        /// <summary>The OCI 8 external type a data type is bound and defined as.</summary>
        protected internal int GetOraType8(int DataType, int SubDataType)
        {
            // The same table serves both binds and defines, so a data type is always sent and
            // received as the same external type. The OCI 7 path uses GetOraType7 instead.
            switch (DataType)
            {
                case 1:
                case 20:
                case 25:
                case 26:
                    return OraCall.SQLT_STR;
                case 107:
                case 117:
                    return 97;  // SQLT_AVC
                case 4:
                case 10:
                    return OraCall.SQLT_INT;
                case 5:
                    return 4;   // SQLT_FLT
                case 8:
                    return 12;  // SQLT_DAT
                case 11:
                case 27:
                case 28:
                case 115:
                    return 6;   // SQLT_VNU
                case 13:
                    return 24;  // SQLT_LBI
                case 14:
                case 30:
                    // Long types whose sub type is one of the string types 1, 120, 25 or 121
                    // travel as null-terminated strings instead of SQLT_LNG.
                    if (SubDataType == 1 || SubDataType == 120 || SubDataType == 25 || SubDataType == 121)
                        return OraCall.SQLT_STR;
                    return 8;   // SQLT_LNG
                case 21:
                case 22:
                case 23:
                    return 23;  // SQLT_BIN
                case 32:
                    return 116; // SQLT_RSET
                case 100:
                    return 104; // SQLT_RDD
                case 102:
                    return 113; // SQLT_BLOB
                case 103:
                case 122:
                case 123:
                    return 112; // SQLT_CLOB
                case 104:
                    return 114; // SQLT_BFILE
                case 105:
                    return 115; // SQLT_CFILE
                case 106:
                    return 105; // SQLT_LAB
                case 15:
                case 17:
                case 18:
                case 116:
                    return 108; // SQLT_NTY
                case 16:
                    return 110; // SQLT_REF
                case 31:
                case 109:
                    return 187; // SQLT_TIMESTAMP
                case 110:
                    return 188; // SQLT_TIMESTAMP_TZ
                case 111:
                    return 232; // SQLT_TIMESTAMP_LTZ
                case 112:
                    return 189; // SQLT_INTERVAL_YM
                case 113:
                    return 190; // SQLT_INTERVAL_DS
                case 118:
                    return 100; // SQLT_IBFLOAT
                case 119:
                    return 101; // SQLT_IBDOUBLE
                default:
                    // Any unsupported data type raises.
                    RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
                    return 0;
            }
        }

        /// <summary>
        /// Fills Field from the server's description of a select-list column: name, data type,
        /// length, precision, scale, nullability and the size of its value in a record.
        /// </summary>
        private void DescribeField(TFieldDesc Field, int FieldNo, string Name, int OraType, int DataSize, int Precision, int Scale, bool Nullable, int CharLength, bool LongString)
        {
            bool Unicode = FConnection != null && FConnection.FUseUnicode;
            Field.Name = Name;
            Field.ActualName = Name;
            Field.FieldNo = (ushort)FieldNo;
            Field.ActualFieldNo = (ushort)FieldNo;
            Field.Required = !Nullable;
            Field.SubDataType = 0;
            switch (OraType)
            {
                case 1:     // VARCHAR2
                case 96:    // CHAR
                case 9:     // VARCHAR
                {
                    // Character semantics win: CharLength is nonzero only when the describe
                    // reported a character length, and otherwise the byte size is used.
                    int Length = CharLength > 0 ? CharLength : DataSize;
                    Field.Fixed = OraType == 96;
                    Field.Length = (ushort)Length;
                    // Over 255 characters without LongString, the column becomes a long type held
                    // as a blob, with the string type kept in SubDataType and only a pointer in
                    // the record. For example, VARCHAR2(4000) becomes 14, or 30 under Unicode,
                    // with Size IntPtr.Size.
                    if (!LongString && Length > 255)
                    {
                        Field.DataType = (ushort)(Unicode ? 30 : 14);
                        Field.SubDataType = (ushort)(Unicode ? 25 : 1);
                        Field.Size = IntPtr.Size;
                    }
                    else
                    {
                        Field.DataType = (ushort)(Unicode ? (Field.Fixed ? 117 : 25) : (Field.Fixed ? 107 : 1));
                        // The extra unit holds the terminating null, and Unicode doubles the
                        // total. For example, VARCHAR2(20) takes 21 bytes, or 42 under Unicode.
                        Field.Size = Unicode ? (Length + 1) * 2 : Length + 1;
                    }
                    break;
                }
                case 2:     // NUMBER
                case 3:
                    // A negative precision or scale is clamped to 0 for Length and Scale, but the
                    // original values are the ones that choose the type below.
                    Field.Length = (ushort)Math.Max(Precision, 0);
                    Field.Scale = (ushort)Math.Max(Scale, 0);
                    // For example, NUMBER(5,0) becomes 4 in 4 bytes when it fits
                    // GetIntegerPrecision, and NUMBER(15,0) becomes 11 in 8 bytes when it fits
                    // GetLargeintPrecision. NUMBER(10,2), or a NUMBER with no precision, becomes
                    // 115 with FEnableNumbers and 5 without.
                    if (Scale == 0 && Precision > 0 && Precision <= GetIntegerPrecision())
                    {
                        Field.DataType = 4;
                        Field.Size = 4;
                    }
                    else if (Scale == 0 && Precision > 0 && Precision <= GetLargeintPrecision())
                    {
                        Field.DataType = 11;
                        Field.Size = 8;
                    }
                    else if (FConnection != null && FConnection.FEnableNumbers)
                    {
                        Field.DataType = 115;
                        Field.Size = IntPtr.Size;
                    }
                    else
                    {
                        Field.DataType = 5;
                        Field.Size = 8;
                    }
                    break;
                case 4:     // FLOAT
                case 21:    // BINARY_FLOAT
                case 22:    // BINARY_DOUBLE
                case 100:
                case 101:
                    Field.DataType = 5;
                    Field.Size = 8;
                    break;
                case 8:     // LONG
                    Field.DataType = (ushort)(Unicode ? 30 : 14);
                    Field.Size = IntPtr.Size;
                    break;
                case 24:    // LONG RAW
                    Field.DataType = 13;
                    Field.Size = IntPtr.Size;
                    break;
                case 23:    // RAW
                    Field.DataType = 22;
                    Field.Length = (ushort)DataSize;
                    // Two extra bytes hold the length, which DefineData has the driver write in
                    // front of the data.
                    Field.Size = DataSize + 2;
                    break;
                case 11:    // ROWID
                case 104:   // UROWID
                case 69:
                    Field.DataType = (ushort)(Unicode ? 25 : 1);
                    Field.Length = 18;
                    // A row id is 18 characters; Size adds the null, and Unicode doubles that, so
                    // the slot is 19 bytes or 38.
                    Field.Size = Unicode ? 38 : 19;
                    break;
                case 12:    // DATE
                    Field.DataType = 8;
                    Field.Size = 8;
                    break;
                case 112:   // CLOB, NCLOB
                    Field.DataType = 103;
                    Field.Size = IntPtr.Size;
                    break;
                case 113:   // BLOB
                    Field.DataType = 102;
                    Field.Size = IntPtr.Size;
                    break;
                case 114:   // BFILE
                    Field.DataType = 104;
                    Field.Size = IntPtr.Size;
                    break;
                case 102:   // cursor
                case 116:
                    Field.DataType = 32;
                    Field.Size = IntPtr.Size;
                    break;
                case 108:   // object
                    Field.DataType = 15;
                    Field.Size = IntPtr.Size;
                    break;
                case 110:   // REF
                case 111:
                    Field.DataType = 16;
                    Field.Size = IntPtr.Size;
                    break;
                case 180:
                case 187:
                    Field.DataType = 109;
                    Field.Scale = (ushort)Math.Max(Scale, 0);
                    Field.Size = IntPtr.Size;
                    break;
                case 181:
                case 188:
                    Field.DataType = 110;
                    Field.Scale = (ushort)Math.Max(Scale, 0);
                    Field.Size = IntPtr.Size;
                    break;
                case 231:
                case 232:
                    Field.DataType = 111;
                    Field.Scale = (ushort)Math.Max(Scale, 0);
                    Field.Size = IntPtr.Size;
                    break;
                case 182:
                case 189:
                    Field.DataType = 112;
                    Field.Size = IntPtr.Size;
                    break;
                case 183:
                case 190:
                    Field.DataType = 113;
                    Field.Size = IntPtr.Size;
                    break;
                default:
                    // Any other Oracle type raises, leaving Field partly filled.
                    RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
                    break;
            }
        }

        /// <returns>False when FieldNo is past the last select-list column.</returns>
        protected internal bool GetFieldDesc8(int FieldNo, ref TFieldDesc Field, bool LongString, bool FlatBuffer)
        {
            IntPtr hStmt = FCursorRef.OciStatement;
            int Count = 0;
            // The column count is read on every call. FieldNo counts from 1, so FieldNo equal to
            // Count is the last column.
            Check(OraCall.OCIAttrGet2.Invoke(hStmt, OraCall.OCI_HTYPE_STMT, ref Count, IntPtr.Zero, OCI_ATTR_PARAM_COUNT, hOCIError));
            if (FieldNo > Count)
                return false;
            IntPtr hParam = IntPtr.Zero;
            Check(OraCall.OCIParamGet.Invoke(hStmt, OraCall.OCI_HTYPE_STMT, hOCIError, ref hParam, (uint)FieldNo));
            // One buffer receives the name: a pointer followed by a 4-byte length.
            IntPtr Buffer = Marshal.AllocHGlobal(IntPtr.Size + 4);
            try
            {
                int DataType = 0, DataSize = 0, Precision = 0, Scale = 0, IsNull = 0, CharUsed = 0, CharSize = 0;
                Check(OraCall.OCIAttrGet2.Invoke(hParam, OCI_DTYPE_PARAM, ref DataType, IntPtr.Zero, OCI_ATTR_DATA_TYPE, hOCIError));
                Check(OraCall.OCIAttrGet2.Invoke(hParam, OCI_DTYPE_PARAM, ref DataSize, IntPtr.Zero, OCI_ATTR_DATA_SIZE, hOCIError));
                Check(OraCall.OCIAttrGet2.Invoke(hParam, OCI_DTYPE_PARAM, ref Precision, IntPtr.Zero, OCI_ATTR_PRECISION, hOCIError));
                Check(OraCall.OCIAttrGet2.Invoke(hParam, OCI_DTYPE_PARAM, ref Scale, IntPtr.Zero, OCI_ATTR_SCALE, hOCIError));
                Check(OraCall.OCIAttrGet2.Invoke(hParam, OCI_DTYPE_PARAM, ref IsNull, IntPtr.Zero, OCI_ATTR_IS_NULL, hOCIError));
                // The character-semantics attributes are read only from OCI 9 on; before that
                // CharSize stays 0 and DataSize decides the length.
                if (OraCall.OCIVersion >= 9000)
                {
                    Check(OraCall.OCIAttrGet2.Invoke(hParam, OCI_DTYPE_PARAM, ref CharUsed, IntPtr.Zero, OCI_ATTR_CHAR_USED, hOCIError));
                    if ((CharUsed & 0xFF) != 0)
                        Check(OraCall.OCIAttrGet2.Invoke(hParam, OCI_DTYPE_PARAM, ref CharSize, IntPtr.Zero, OCI_ATTR_CHAR_SIZE, hOCIError));
                }
                // The name comes back as a pointer into the parameter descriptor and a byte length.
                Marshal.WriteIntPtr(Buffer, IntPtr.Zero);
                Marshal.WriteInt32(Buffer, IntPtr.Size, 0);
                Check(OraCall.OCIAttrGet1.Invoke(hParam, OCI_DTYPE_PARAM, Buffer, MemUtils.PtrOffset(Buffer, IntPtr.Size), OCI_ATTR_NAME, hOCIError));
                string Name = OraCall.PtrToStringOCI(Marshal.ReadIntPtr(Buffer), Marshal.ReadInt32(Buffer, IntPtr.Size), FConnection.FUnicodeEnv);
                // Precision is a signed 2-byte value (1 byte before 8.1), scale a signed byte.
                DescribeField(Field, FieldNo, Name, DataType & 0xFFFF, DataSize & 0xFFFF, (short)(Precision & 0xFFFF), (sbyte)(Scale & 0xFF), (IsNull & 0xFF) != 0, CharSize & 0xFFFF, LongString);
            }
            finally
            {
                Marshal.FreeHGlobal(Buffer);
                // The descriptor is freed only after the name has been copied, because the name
                // pointer points into it.
                OraCall.OCIDescriptorFree.Invoke(hParam, OCI_DTYPE_PARAM);
            }
            return true;
        }

        /// <returns>False when FieldNo is past the last select-list column.</returns>
        protected internal bool GetFieldDesc7(int FieldNo, ref TFieldDesc Field, bool LongString, bool FlatBuffer)
        {
            IntPtr Cda = FCursorRef.CdaBlock;
            // NameLength goes in as the buffer size, 64, and comes back as the length of the name.
            int DbSize = 0, NameLength = 64, DisplaySize = 0;
            short DbType = 0, Precision = 0, Scale = 0, NullOk = 0;
            IntPtr NameBuffer = Marshal.AllocHGlobal(NameLength);
            try
            {
                int Status = OraCall.odescr.Invoke(Cda, FieldNo, ref DbSize, ref DbType, NameBuffer, ref NameLength, ref DisplaySize, ref Precision, ref Scale, ref NullOk);
                if (Status != 0)
                {
                    // A nonzero status with return code 1007 means FieldNo is past the last
                    // column, and it ends the describe with false instead of raising.
                    if (Marshal.ReadInt16(Cda, CdaReturnCodeOffset) == OraNotInSelectList)
                        return false;
                    Check(Status);
                }
                string Name = Marshal.PtrToStringAnsi(NameBuffer, NameLength);
                // OCI 7 gives no character length, so 0 is passed and DataSize decides the length.
                DescribeField(Field, FieldNo, Name, DbType, DbSize, Precision, Scale, NullOk != 0, 0, LongString);
            }
            finally
            {
                Marshal.FreeHGlobal(NameBuffer);
            }
            return true;
        }

        /// <summary>The size of the buffer a field's value is defined into.</summary>
        private static int GetDefineSize(TFieldDesc Field)
        {
            // Strings add one unit for the null and double it for wide types; numbers take the
            // 22-byte OCINumber, dates 7 bytes, and pointer-held types default to IntPtr.Size. For
            // example, a 20-character field defines 21 bytes, or 42 when wide.
            switch (Field.DataType)
            {
                case 1:
                case 20:
                case 107:
                    return Field.Length + 1;
                case 25:
                case 26:
                case 117:
                    return (Field.Length + 1) * 2;
                case 14:
                    return Field.Length + 1;
                case 30:
                    return (Field.Length + 1) * 2;
                case 4:
                case 10:
                    return 4;
                case 5:
                    return 8;
                case 8:
                    return 7;
                case 21:
                case 22:
                case 23:
                    return Field.Length;
                case 11:
                case 27:
                case 28:
                case 115:
                    return 22;
                case 32:
                    // A cursor field defines a size of 0.
                    return 0;
                default:
                    return IntPtr.Size;
            }
        }

        /// <summary>
        /// Defines the buffer a column is fetched into. Byte columns get their length in the two
        /// bytes before the data; object columns are defined through their type descriptor.
        /// </summary>
        public void DefineData(TFieldDesc Field, IntPtr Buf, IntPtr Ind)
        {
            int Size = GetDefineSize(Field);
            IntPtr Value = Buf, Length = IntPtr.Zero;
            bool Bytes = Field.DataType == 21 || Field.DataType == 22 || Field.DataType == 23;
            // For byte fields, the first two bytes of Buf receive the length and the data starts
            // at Buf + 2, matching the Size + 2 that DescribeField reserves for RAW.
            if (Bytes)
            {
                Length = Buf;
                Value = MemUtils.PtrOffset(Buf, 2);
            }
            if (FOCICallStyle == CallStyleKind.OCI73)
            {
                // OCI 7 defines every type through odefin, and only the OCI 8 path has the object
                // branch.
                Check(OraCall.odefin.Invoke(FCursorRef.CdaBlock, Field.FieldNo, Value, Size, GetOraType7(Field.DataType, Field.SubDataType), -1, Ind, IntPtr.Zero, -1, -1, Length, IntPtr.Zero));
                return;
            }
            CheckOCI80();
            bool IsObject = Field.DataType == 15 || Field.DataType == 16 || Field.DataType == 17 || Field.DataType == 18 || Field.DataType == 116;
            IntPtr hDefine = IntPtr.Zero;
            // Objects define with no buffer, size or indicator; OCIDefineObject then gives the
            // type descriptor, with Buf as the place for the instance pointer and Ind for its
            // indicator.
            Check(OraCall.OCIDefineByPos.Invoke(FCursorRef.OciStatement, ref hDefine, hOCIError, Field.FieldNo, IsObject ? IntPtr.Zero : Value, IsObject ? 0 : Size,
                (ushort)GetOraType8(Field.DataType, Field.SubDataType), IsObject ? IntPtr.Zero : Ind, Length, IntPtr.Zero, OraCall.OCI_DEFAULT));
            if (IsObject)
            {
                OraObjectType ObjectType = Field.ObjectType as OraObjectType;
                if (ObjectType == null)
                    RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
                Check(OraCall.OCIDefineObject.Invoke(hDefine, hOCIError, ObjectType.TDO, Value, IntPtr.Zero, Ind, IntPtr.Zero));
            }
            // The define handle is kept on the field.
            Field.Handle = hDefine;
        }

        /// <summary>
        /// Defines a long column whose pieces the record set receives through the define
        /// callback; CharsetId names the character set the text arrives in (0 for binary).
        /// </summary>
        public void DefineDynamic(TFieldDesc Field, IntPtr Context, IntPtr Callback, ushort CharsetId)
        {
            CheckOCI80();
            IntPtr hDefine = IntPtr.Zero;
            // No buffer and a size limit of int.MaxValue: with OCI_DYNAMIC_FETCH the driver asks
            // Callback for each piece and passes Context to it.
            Check(OraCall.OCIDefineByPos.Invoke(FCursorRef.OciStatement, ref hDefine, hOCIError, Field.FieldNo, IntPtr.Zero, int.MaxValue,
                (ushort)GetOraType8(Field.DataType, Field.SubDataType), IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, OCI_DYNAMIC_FETCH));
            // The character set is set only for text. Type 13 keeps its bytes unchanged, and a
            // CharsetId of 0 leaves the default.
            if (CharsetId != 0 && Field.DataType != 13)
            {
                int Id = CharsetId;
                Check(OraCall.OCIAttrSet2.Invoke(hDefine, OCI_HTYPE_DEFINE, ref Id, 0, OCI_ATTR_CHARSET_ID, hOCIError));
            }
            // Both the character set and the callback are in place before the first fetch.
            Check(OraCall.OCIDefineDynamic.Invoke(hDefine, hOCIError, Context, Callback));
            Field.Handle = hDefine;
        }

        /// <summary>OCI 7: defines a long column that is then read piece by piece (GetPI/SetPI).</summary>
        public void DefinePieceData(TFieldDesc Field, IntPtr Buf, IntPtr Ind)
        {
            CheckOCI73();
            // The define allows up to int.MaxValue bytes; each piece is then supplied through
            // GetPI and SetPI.
            Check(OraCall.odefinps.Invoke(FCursorRef.CdaBlock, 0, Field.FieldNo, Buf, int.MaxValue, GetOraType7(Field.DataType, Field.SubDataType), 0, Ind,
                IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, 0, 0, 0, 0));
        }

        /// <summary>
        /// The piece the driver waits for: its bind or define handle, the piece code, iteration,
        /// index and whether it is an input or an output piece.
        /// </summary>
        public void GetPI(ref IntPtr Handle, ref byte Piece, ref IntPtr Buffer, ref uint Iteration, ref uint Index, ref TParamDirection Direction)
        {
            if (FOCICallStyle == CallStyleKind.OCI73)
            {
                Check(OraCall.ogetpi.Invoke(FCursorRef.CdaBlock, ref Piece, ref Handle, ref Iteration, ref Index));
                // OCI 7 pieces are always reported as output, and Buffer is left as it was.
                Direction = TParamDirection.pdOutput;
                return;
            }
            CheckOCI80();
            // Handle type at 0, direction at 1, piece at 2, iteration at 4 and index at 8.
            IntPtr Info = Marshal.AllocHGlobal(12);
            try
            {
                // Zeroed first, so every byte the call does not write reads 0, including the
                // unused byte 3.
                MemUtils.FillChar(Info, 12, 0);
                Check(OraCall.OCIStmtGetPieceInfo.Invoke(FCursorRef.OciStatement, hOCIError, ref Handle, Info, MemUtils.PtrOffset(Info, 1),
                    MemUtils.PtrOffset(Info, 4), MemUtils.PtrOffset(Info, 8), MemUtils.PtrOffset(Info, 2)));
                // Only OCI_PARAM_OUT counts as output; every other direction is read as input.
                Direction = Marshal.ReadByte(Info, 1) == OCI_PARAM_OUT ? TParamDirection.pdOutput : TParamDirection.pdInput;
                Piece = Marshal.ReadByte(Info, 2);
                Iteration = (uint)Marshal.ReadInt32(Info, 4);
                Index = (uint)Marshal.ReadInt32(Info, 8);
                // The buffer for an OCI 8 piece is chosen later, in SetPI, so Buffer comes back as
                // zero.
                Buffer = IntPtr.Zero;
            }
            finally
            {
                Marshal.FreeHGlobal(Info);
            }
        }

        /// <summary>
        /// Gives the driver the buffer for the next piece; BufLen is its size in, the bytes
        /// received out.
        /// </summary>
        public void SetPI(IntPtr Handle, uint HandleType, byte Piece, IntPtr Buf, ref uint BufLen, IntPtr Ind)
        {
            if (FOCICallStyle == CallStyleKind.OCI73)
            {
                // OCI 7 passes BufLen to osetpi by reference, with no separate length cell.
                Check(OraCall.osetpi.Invoke(FCursorRef.CdaBlock, Piece, Buf, ref BufLen));
                return;
            }
            CheckOCI80();
            // The length cell must outlive this call: the driver writes the received length into
            // it during the next fetch, so it is the command's own GlobalBuf-style scratch cell.
            if (PieceLengthPtr == IntPtr.Zero)
                PieceLengthPtr = Marshal.AllocHGlobal(4);
            // BufLen is written into the cell before the call and read back from it after.
            Marshal.WriteInt32(PieceLengthPtr, (int)BufLen);
            Check(OraCall.OCIStmtSetPieceInfo.Invoke(Handle, HandleType, hOCIError, Buf, PieceLengthPtr, Piece, Ind, IntPtr.Zero));
            BufLen = (uint)Marshal.ReadInt32(PieceLengthPtr);
        }

        /// <summary>The length cell SetPI hands to the driver.</summary>
        internal IntPtr PieceLengthPtr;

        /// <summary>
        /// OCI callback that receives a long output parameter piece by piece: each call appends a
        /// new piece to the parameter's blob and gives its buffer to the driver; the length the
        /// previous piece received is read from the parameter's actual-length cell.
        /// </summary>
        protected internal int CallbackOutBind(IntPtr Bind, uint Iter, uint Index, ref IntPtr Buf, ref IntPtr BufLen, ref byte PieceStatus, ref IntPtr Ind)
        {
            int I;
            // Finds the parameter by the bind handle that BindParam8 stored; a handle that matches
            // no parameter throws.
            for (I = 0; I < FParams.Count; I++)
                if (((OraParam)FParams[I]).FHandle == Bind)
                    break;
            if (I >= FParams.Count)
                throw new InvalidOperationException("Assertion failure");
            OraParam P = (OraParam)FParams[I];
            TBlob Blob = P.GetAsBlobRef();
            // A first or only piece, or a piece count of 0, starts the value over: the blob is
            // emptied and counting restarts.
            if (PieceStatus == OraCall.OCI_ONE_PIECE || PieceStatus == OraCall.OCI_FIRST_PIECE || P.FBlobPiece == 0)
            {
                Blob.Clear();
                P.FBlobPiece = 0;
            }
            else
            {
                // Otherwise the previous piece is now complete, and its used length is the
                // ActualLength the driver wrote.
                PPieceHeader Last = LastPiece(Blob);
                if ((IntPtr)Last != IntPtr.Zero)
                    Last.Used = P.ActualLength;
            }
            PPieceHeader Piece = default(PPieceHeader);
            // A new piece of the blob's piece size is allocated through the blob's own factory and
            // appended to the blob.
            TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(Blob) as TBlob.BlobFactory, ref Piece, Blob.PieceSize);
            Blob.AppendPiece(Piece);
            // ActualLength is set to the full piece size, because the driver reads this cell,
            // through BufLen, as the buffer's capacity and overwrites it with the length received.
            P.ActualLength = Blob.PieceSize;
            Buf = MemData.PieceData(Piece);
            BufLen = P.FActualLengthPtr;
            Ind = P.IndicatorPtr();
            // The callback always asks for a next piece; the final piece gets its length in
            // AfterExec.
            PieceStatus = OraCall.OCI_NEXT_PIECE;
            P.FBlobPiece++;
            return OraCall.OCI_CONTINUE;
        }

        #endregion

        #region Fetch

        private int GetRowsFetched8()
        {
            int Rows = 0;
            Check(OraCall.OCIAttrGet2.Invoke(FCursorRef.OciStatement, OraCall.OCI_HTYPE_STMT, ref Rows, IntPtr.Zero, OCI_ATTR_ROWS_FETCHED, hOCIError));
            return Rows;
        }

        /// <summary>Executes a query and fetches its first Rows rows in the same round trip.</summary>
        protected internal ushort InternalExecuteFetch8(ushort Rows)
        {
            int Status;
            Busy();
            try
            {
                // Passing Rows as the iteration count makes the execute fetch that many rows as
                // well.
                Status = OraCall.OCIStmtExecute.Invoke(FConnection.hSvcCtx, FCursorRef.OciStatement, hOCIError, Rows, 0, IntPtr.Zero, IntPtr.Zero, GetExecMode());
                if (Status != OraCall.OCI_NO_DATA)
                    Check(Status);
            }
            finally
            {
                Release();
            }
            ushort Fetched = (ushort)GetRowsFetched8();
            // No data, or fewer rows than asked for, means the result set is exhausted. For
            // example, asking for 25 rows and getting 7 gives csFetched, while getting all 25
            // leaves csExecuted for further fetches.
            if (Status == OraCall.OCI_NO_DATA || Fetched < Rows)
                SetCursorState(TCursorState.csFetched);
            else
                SetCursorState(TCursorState.csExecuted);
            return Fetched;
        }

        /// <summary>
        /// Fetches up to Rows rows into the defined buffers; a scrollable cursor takes the
        /// orientation (2 next, 32 absolute …) and offset.
        /// </summary>
        protected internal ushort InternalFetch8(ushort Rows, int Orientation, int Offset)
        {
            int Status;
            Busy();
            try
            {
                // Orientation and Offset are used only for a scrollable cursor; a forward cursor
                // always fetches the next rows.
                if (FCursorRef.FScrollable)
                    Status = OraCall.OCIStmtFetch2.Invoke(FCursorRef.OciStatement, hOCIError, Rows, (ushort)Orientation, Offset, OraCall.OCI_DEFAULT);
                else
                    Status = OraCall.OCIStmtFetch.Invoke(FCursorRef.OciStatement, hOCIError, Rows, OCI_FETCH_NEXT, OraCall.OCI_DEFAULT);
                if (Status != OraCall.OCI_NO_DATA)
                    Check(Status);
            }
            finally
            {
                Release();
            }
            // The count comes from the statement attribute, so after no data it can be smaller
            // than Rows.
            ushort Fetched = (ushort)GetRowsFetched8();
            // A scrollable cursor never becomes csFetched on no data, because it can still scroll
            // to other rows.
            if (Status == OraCall.OCI_NO_DATA && !FCursorRef.FScrollable)
                SetCursorState(TCursorState.csFetched);
            return Fetched;
        }

        protected internal ushort InternalFetch7(ushort Rows)
        {
            IntPtr Cda = FCursorRef.CdaBlock;
            // The data area keeps a running total, so the rows this call fetched are the
            // difference. For example, 100 before and 125 after gives 25.
            int Before = Marshal.ReadInt32(Cda, CdaRowCountOffset);
            int Status;
            Busy();
            try
            {
                Status = OraCall.ofen.Invoke(Cda, Rows);
            }
            finally
            {
                Release();
            }
            if (Status != 0)
            {
                // No data found ends the result set without raising, and the rows of a last
                // partial batch are still counted below; any other error raises.
                if (Marshal.ReadInt16(Cda, CdaReturnCodeOffset) == OraNoDataFound)
                    SetCursorState(TCursorState.csFetched);
                else
                    Check(Status);
            }
            return (ushort)(Marshal.ReadInt32(Cda, CdaRowCountOffset) - Before);
        }

        /// <returns>
        /// 0 for a row, OCI_NEED_DATA (99) when a piece is wanted, OCI_NO_DATA (100) at the end.
        /// </returns>
        protected internal int InternalFetchPiece8(int Orientation, int Offset)
        {
            int Status;
            Busy();
            try
            {
                if (FCursorRef.FScrollable)
                    Status = OraCall.OCIStmtFetch2.Invoke(FCursorRef.OciStatement, hOCIError, 1, (ushort)Orientation, Offset, OraCall.OCI_DEFAULT);
                else
                    Status = OraCall.OCIStmtFetch.Invoke(FCursorRef.OciStatement, hOCIError, 1, OCI_FETCH_NEXT, OraCall.OCI_DEFAULT);
            }
            finally
            {
                Release();
            }
            // No data ends a forward cursor. OCI_NEED_DATA is returned without raising, so the
            // caller can supply the piece through GetPI and SetPI.
            if (Status == OraCall.OCI_NO_DATA)
            {
                if (!FCursorRef.FScrollable)
                    SetCursorState(TCursorState.csFetched);
            }
            else if (Status != OraCall.OCI_NEED_DATA)
                Check(Status);
            return Status;
        }

        /// <returns>0 for a row, -3130 when a piece is wanted, 4 at the end.</returns>
        protected internal int InternalFetchPiece7()
        {
            IntPtr Cda = FCursorRef.CdaBlock;
            int Status;
            Busy();
            try
            {
                Status = OraCall.ofen.Invoke(Cda, 1);
            }
            finally
            {
                Release();
            }
            // The end and piece codes differ from InternalFetchPiece8's, so the caller has to test
            // them according to the call style.
            if (Status == 0)
                return 0;
            int Code = Marshal.ReadInt16(Cda, CdaReturnCodeOffset);
            if (Code == OraNoDataFound)
            {
                SetCursorState(TCursorState.csFetched);
                return 4;
            }
            if (Code == OraNeedPiece)
                return -OraNeedPiece;
            // Any other error raises in Check; Status is returned only when Check does not raise.
            Check(Status);
            return Status;
        }

        #endregion
    }
}

