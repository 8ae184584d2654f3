/*
 * Implements a record set that reads rows from OLE DB rowsets. It sets rowset properties on a
 * command, or opens a table directly, turns the returned column metadata into field descriptors,
 * and copies fetched rows through provider row handles into the inherited block buffers. A typical
 * sequence is InternalPrepare or ExecCommand, then InternalOpen and InternalInitFields
 * (ReadColumnsInfo, DefineField), then repeated Fetch calls; PrepareFetchState runs on the first
 * Fetch and obtains the rowset interfaces. Server cursor types keep a single row handle in FHRow,
 * which later edits, deletes and bookmark moves act on through IRowsetChange and IRowsetLocate;
 * other cursor types release their handles right after copying. Several methods share and reset
 * FCommand.FIUnknown, the command cursor state, FHRowAccessible, FFetchFromBookmark and
 * FBookmarkValue, so the order of these calls matters.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac.Units;

namespace Devart.Sdac {
    using TCommandType = Devart.Dac.TCommandType;
    using Math = System.Math;

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
    public partial class TOLEDBRecordSet : TCRRecordSet {
        /// <summary>
        /// Cached copies of connection values. The Get* methods below refresh each one whenever a
        /// command with a connection is reachable, and Disconnect calls all of them so the copies
        /// hold current values before the base class disconnects.
        /// </summary>
        internal int FProviderPrimaryVer;
        internal int FDBMSPrimaryVer;
        internal Guid FProviderId;
        internal TOLEDBProvider FProvider;
        internal bool FDisconnectedMode;
        internal String FDatabase;
        /// <summary>
        /// When true, SetCommandProp stops asking the command for multiple results on cursor types
        /// that are not server cursors; readable and writable as property 1066.
        /// </summary>
        protected internal bool FDisableMultipleResults;
        /// <summary>
        /// True when rows come from executing FCommand. SetIRowset clears it for a rowset supplied
        /// from outside (a schema rowset or an opened base table), and ReleaseRecordSetInterfaces
        /// sets it back to true.
        /// </summary>
        protected internal bool FNativeRowset;
        /// <summary>
        /// Set by SetIRowset. ReadColumnsInfo uses it to share the field descriptors of an external
        /// columns rowset through a cache held on the connection.
        /// </summary>
        protected internal bool FIsColumnsRowset;
        protected internal TOLEDBCommand FCommand;
        /// <summary>
        /// Per-field accessor blocks. While its block list is empty, Fetch calls PrepareFetchState
        /// before reading rows; SubmitRowChanges, ReadRowValues and GetAccessorBlockIndex all walk
        /// the same list.
        /// </summary>
        protected internal TFetchAccessorData FFetchAccessorData;
        protected internal IRowset FIRowset;
        protected internal IRowsetLocate FIRowsetLocate;
        /// <summary>
        /// Non-null only when changes are posted through the provider rowset. InternalAppend,
        /// InternalDelete and InternalUpdate use the base class whenever it is null.
        /// </summary>
        protected internal IRowsetChange FIRowsetUpdate;
        protected internal TMSCursorType FCursorType;
        protected internal bool FReadOnly;
        protected internal bool FWideMemos;
        /// <summary>
        /// When set, GetNextRowsInternal starts exactly at FBookmarkValue with no skip offset.
        /// GetNextRowsInternal clears it after every request, so it affects one fetch at a time.
        /// </summary>
        protected internal bool FFetchFromBookmark;
        /// <summary>
        /// Set by ReleaseOnFetchEnd while it refetches the boundary row of a dynamic cursor, so
        /// that the nested Fetch does not run the same boundary handling again.
        /// </summary>
        protected internal bool FProcessDynBofEof;
        /// <summary>
        /// Bookmark handed to GetRowsAt. SetToBegin and SetToEnd temporarily use size 1 with the
        /// values 1 and 2; row bookmarks taken from fetched rows use size 4.
        /// </summary>
        protected internal int FBookmarkValue;
        protected internal int FBookmarkSize;
        /// <summary>
        /// Byte offset of the bookmark value inside a fetched block. -1 means it still has to be
        /// computed, which InitFetchedBlock does once; ReadColumnsRowset starts it at -2 before the
        /// columns are read.
        /// </summary>
        protected internal int FBookmarkOffset;
        /// <summary>
        /// Unmanaged scratch buffer for the fields that IsNeedFetchBlock selects. Each entry is a
        /// 4-byte status followed by the value data, and entries are advanced with
        /// IncFetchBlockOffset.
        /// </summary>
        protected internal IntPtr FFetchBlock;
        protected internal int FFetchBlockSize;
        /// <summary>
        /// Outcome of the previous fetch. GetNextRowsInternal uses FLastFetchOK and FLastFetchBack
        /// to choose the starting offset on dynamic cursors, and once FLastFetchEnd is set, Fetch
        /// makes no further provider call.
        /// </summary>
        protected internal bool FLastFetchOK;
        protected internal bool FLastFetchEnd;
        protected internal bool FLastFetchBack;
        /// <summary>
        /// Row handle kept for server cursors and valid only while FHRowAccessible is true.
        /// ClearHRowIfNeed releases it and sets it to int.MaxValue.
        /// </summary>
        protected internal uint FHRow;
        protected internal bool FHRowAccessible;
        /// <summary>
        /// Saved by GetSchemaRowset so that Reopen can request the same schema rowset with the same
        /// restrictions.
        /// </summary>
        protected internal Guid FSchema;
        protected internal object[] FRestrictions;
        /// <summary>
        /// True only while DoFetchAll is looping.
        /// </summary>
        protected internal bool FFetching;
        /// <summary>
        /// Worker thread that FetchAll creates for non-blocking commands. It frees itself on
        /// termination, and DoFetchTerminate sets this field back to null.
        /// </summary>
        protected internal TOLEDBThreadWrapper FFetchExecutor;
        protected internal bool FBeforeFetch;
        protected internal bool FAfterFetch;
        /// <summary>
        /// True only while ReadColumnsRowset runs its key-column lookup for the Compact provider;
        /// the lookup is skipped while it is set.
        /// </summary>
        protected internal bool FPopulatingKeyInfo;
        /// <summary>
        /// Name of the table that OpenBaseTableRowset opens directly for ctBaseTable cursors; set
        /// through property 1067.
        /// </summary>
        protected internal String FBaseTableName;
        /// <summary>
        /// When set through property 1068, ExecCommand classifies the execution as ctStatement even
        /// when it produced a result.
        /// </summary>
        protected internal bool FBulkExecuting;
        /// <summary>
        /// Set on the destination by AssignToNextResult. Its ExecCommand then takes the handed-over
        /// result as a cursor and does not execute again; InternalClose clears the flag.
        /// </summary>
        protected internal bool FIUnknownIsAssigned;

        /// <summary>
        /// Returns the live connection's value when a command and connection are reachable and
        /// caches it; otherwise returns the last cached value. The next five getters follow the
        /// same pattern.
        /// </summary>
        internal int GetProviderPrimaryVer() {
            if ((FCommand != null) && (FCommand.FConnection != null))
                FProviderPrimaryVer = FCommand.FConnection.ProviderPrimaryVer;
            return FProviderPrimaryVer;
        }

        internal int GetDBMSPrimaryVer() {
            if ((FCommand != null) && (FCommand.FConnection != null))
                FDBMSPrimaryVer = FCommand.FConnection.DBMSPrimaryVer;
            return FDBMSPrimaryVer;
        }

        internal Guid GetProviderId() {

            if ((FCommand != null) && (FCommand.FConnection != null))
                FProviderId = FCommand.FConnection.FProviderId;
            return FProviderId;
        }

        internal TOLEDBProvider GetProvider() {

            if ((FCommand != null) && (FCommand.FConnection != null))
                FProvider = FCommand.FConnection.FProvider;
            return FProvider;
        }

        internal bool GetDisconnectedMode() {

            if ((FCommand != null) && (FCommand.FConnection != null))
                FDisconnectedMode = FCommand.FConnection.DisconnectedMode;
            return FDisconnectedMode;
        }

        internal String GetDatabase() {

            if ((FCommand != null) && (FCommand.FConnection != null))
                FDatabase = FCommand.FConnection.FDatabase;
            return FDatabase;
        }

        /// <summary>
        /// Unlike the getters above, this one caches nothing. It asks the command whenever a
        /// connection exists and otherwise returns FWideMemos, which is set only through property
        /// 1055.
        /// </summary>
        internal bool GetWideMemos() {

            if (FCommand != null)
                if (FCommand.FConnection != null)
                    return FCommand.GetWideMemos();

            return FWideMemos;
        }

        /// <summary>
        /// An updatable base-table cursor (not read-only and FCursorUpdate set) is fetched as
        /// ctDynamic; every other type is fetched as itself. For example, ctBaseTable with
        /// FReadOnly false and FCursorUpdate true yields ctDynamic, while the same cursor with
        /// FReadOnly true stays ctBaseTable.
        /// </summary>
        internal TMSCursorType CursorTypeForFetching() {

            if ((FCursorType == TMSCursorType.ctBaseTable) && !FReadOnly && FCursorUpdate)
                return TMSCursorType.ctDynamic;
            else
                return FCursorType;
        }

        /// <summary>
        /// A cursor counts as a server cursor when its fetching type's ordinal is below 8 and the
        /// matching bit, 1 &lt;&lt; ordinal, is set in ServerCursorTypes. For example, ordinal 3
        /// tests the bit with value 8. Ordinals of 8 or more never count.
        /// </summary>
        protected internal virtual bool ServerCursorUsed() {
            TMSCursorType MSCursorType = CursorTypeForFetching();
            return ((Byte)MSCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)MSCursorType)) != 0);
        }

        /// <summary>
        /// Releases the single handle kept for a server cursor before another fetch, insert or
        /// close. It does nothing when no handle is held or the fetching type is not a server
        /// cursor, and it requires FIRowset, so it must run before the rowset interfaces are
        /// released.
        /// </summary>
        protected internal void ClearHRowIfNeed() {
            IntPtr Addr;
            if (FHRowAccessible && ServerCursorUsed()) {
                if (FIRowset == null)
                    Elrevia.Delphi.Units.System.AssertionFailed("TOLEDBRecordSet.ClearHRowIfNeed - FIRowset must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7705);

                // The handle is pinned so that ReleaseRows can read it through an unmanaged
                // pointer; the pin is freed in finally even when ReleaseRows fails.
                IntPtr pHRow = MemUtils.AllocGCHandle(FHRow, true);
                try {
                    Addr = MemUtils.GetAddrOfPinnedObject(pHRow);
                    Check(FIRowset.ReleaseRows(1, Addr, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero), null, IntPtr.Zero);
                }
                finally {
                    MemUtils.FreeGCHandle(pHRow);
                }
                // Clearing FHRowAccessible is what the rest of the class tests; the handle value
                // itself is only overwritten.
                FHRow = int.MaxValue;
                FHRowAccessible = false;
            }
        }

        /// <summary>
        /// Native rowsets and default result sets pass the status to the connection's Check
        /// together with AnalyzeMethod and Arg, so a per-field report can be built. Any other
        /// rowset accepts only S_OK and DB_S_ERRORSOCCURRED and raises EOLEDBError with the code in
        /// hex for everything else.
        /// </summary>
        protected internal virtual void Check([Elrevia.Vcl.HRESULT] int Status, TAnalyzeMethod AnalyzeMethod = null, IntPtr Arg = default(IntPtr)) {
            if (FNativeRowset || (FCursorType == TMSCursorType.ctDefaultResultSet))
                FCommand.FConnection.Check(Status, Component, AnalyzeMethod, Arg);
            else {
                switch (Status) {
                    case OleDbConstants.S_OK:
                    // DB_S_ERRORSOCCURRED is accepted here like S_OK, so per-field statuses are
                    // left in the record buffer for the caller.
                    case (int)OleDbConstants.DB_S_ERRORSOCCURRED:
                        break;
                    default:
                        throw new EOLEDBError(Status, CRFunctions._Format("OLE DB error occured. Code %Xh", new object[] {Status}));
                }
            }
        }

        /// <summary>
        /// FieldNo is 1-based while status slots are 0-based, hence the two -1s. Only fields with
        /// DataType 27 whose status is DBSTATUS_E_DATAOVERFLOW raise the localized SBcdOverflow
        /// error, before any value is read.
        /// </summary>
        protected internal void CheckBCDOverflow(int FieldNo, IntPtr RecBuf) {

            if ((Fields[FieldNo - 1].DataType == 27) && (GetStatus((ushort)(FieldNo - 1), RecBuf) == OleDbConstants.DBSTATUS_E_DATAOVERFLOW)) throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SBcdOverflow"));
        }

        /// <summary>
        /// Analysis callback that Check receives after GetData, SetData or InsertRow. For S_OK and
        /// DB_S_ERRORSOCCURRED it returns an empty string; for any other status it lists each data
        /// field whose status in the record at Arg is not OK, null, unavailable or default.
        /// </summary>
        protected internal String AnalyzeFieldsStatus([Elrevia.Vcl.HRESULT] int Status, IntPtr Arg) {
            int i, t1;
            uint Status_ = 0;
            String Result = "";
            IntPtr pRec = Arg;
            {
                switch (Status) {
                    case OleDbConstants.S_OK:
                    case (int)OleDbConstants.DB_S_ERRORSOCCURRED:
                        break;
                    default:
                        {
                            String Name;
                            Result = "";
                            // Only data fields are examined; calculated and other kinds are
                            // skipped, so their status slots never appear in the text.
                            t1 = FFields.Count - 1;
                            for (i = 0; i <= t1; i++) {
                                if (FFields[i].FieldDescKind == TFieldDescKind.fdkData) {
                                    Name = FFields[i].Name;
                                    // Unnamed fields are shown by index and named ones with a
                                    // leading colon. For example, field 2 named ID produces
                                    // "Field[2] :ID - data overflow (Status = ...)".
                                    if (string.IsNullOrEmpty(Name)) Name = SysUtils.IntToStr(i); else Name = ":" + Name;
                                    Status_ = GetStatus((ushort)i, pRec);
                                    switch (Status_) {
                                        // These four statuses are normal results and add nothing
                                        // to the message.
                                        case OleDbConstants.DBSTATUS_S_OK: { break; }
                                        case OleDbConstants.DBSTATUS_S_ISNULL: { break; }
                                        case OleDbConstants.DBSTATUS_E_UNAVAILABLE: { break; }
                                        case OleDbConstants.DBSTATUS_S_DEFAULT: { break; }
                                        case OleDbConstants.DBSTATUS_E_BADACCESSOR:
                                            {
                                                // AddInfoToErr appends one formatted entry to
                                                // Result, so several failing fields give several
                                                // entries in field order.
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "bad accessor", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_CANTCONVERTVALUE:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "invalid Value", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_S_TRUNCATED:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "data truncated", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_SIGNMISMATCH:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "sign mismatch", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_DATAOVERFLOW:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "data overflow", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_CANTCREATE:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result,
                                                  "Field[%d] %s - %s (Status = %Xh).",
                                                  new object[] {
                        i,
                        Name,
                        "the provider could not allocate memory in which to return data or a storage object was already open on the rowset. ",
                        Status_
                      });
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_PERMISSIONDENIED:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "user did not have permission to write to the column", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_INTEGRITYVIOLATION:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "the data value violates the integrity constraints for the column", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_SCHEMAVIOLATION:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "the data value violates the schema's constraint for the column", Status_});
                                                break;
                                            }
                                        case OleDbConstants.DBSTATUS_E_BADSTATUS:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "bad status", Status_});
                                                break;
                                            }
                                        // Statuses without a named case are still reported, with
                                        // their hex value.
                                        default:
                                            {
                                                OLEDBAccessUni.AddInfoToErr(ref Result, "Field[%d] %s - %s (Status = %Xh).", new object[] {i, Name, "unknown status", Status_});
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Callers pair this with ReleaseCommandInterfaces. InternalOpen keeps the interfaces after
        /// a successful open and releases them on failure; otherwise InternalClose releases them.
        /// </summary>
        protected internal void QueryCommandInterfaces(bool QueryPrepare) {
            FCommand.QueryInterfaces(QueryPrepare);
        }

        protected internal void ReleaseCommandInterfaces() {
            FCommand.ReleaseInterfaces();
        }

        /// <summary>
        /// For native rowsets, obtains IRowset from the command's executed result, adds
        /// IRowsetLocate and IRowsetUpdate when the cursor type needs them, and then clears
        /// FCommand.FIUnknown because FIRowset now holds the result. A rowset attached through
        /// SetIRowset already has FIRowset and is left untouched.
        /// </summary>
        protected internal void QueryRecordSetInterfaces() {
            try {
                if (FNativeRowset) {
                    if (FIRowset != null)
                        Elrevia.Delphi.Units.System.AssertionFailed("Duplicate call to TOLEDBRecordSet.QueryRecordSetInterfaces", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8738);
                    if (FCommand.FIUnknown == null)
                        Elrevia.Delphi.Units.System.AssertionFailed("FCommand.FIUnknown must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8739);
                    object Rowset;
                    OLEDBAccessUni.QueryIntf(FCommand.FIUnknown, typeof(IRowset).TypeHandle, out Rowset);
                    FIRowset = Rowset as IRowset;
                    // Cursor types from ctStatic up to but not including ctDynamic need bookmarks,
                    // because GetNextRowsInternal fetches static and keyset cursors with
                    // GetRowsAt.
                    if ((FCursorType >= TMSCursorType.ctStatic) && (FCursorType < TMSCursorType.ctDynamic))
                        try {
                            object RowsetLocate;
                            OLEDBAccessUni.QueryIntf(FIRowset, typeof(IRowsetLocate).TypeHandle, out RowsetLocate);
                            FIRowsetLocate = RowsetLocate as IRowsetLocate;
                        }
                        finally {
                            // Checked in finally, so a provider that gives no IRowsetLocate
                            // produces this database error rather than a later failure inside
                            // GetNextRowsInternal.
                            if (FIRowsetLocate == null)
                                Db.DatabaseError("Recordset does not support bookmarks, which are required for fetching data", null);
                        }

                    // The update interface is requested only for cursor types from ctKeyset up to
                    // but not including ctBaseTable, and only when the record set is writable and
                    // FCursorUpdate is on; base tables get theirs in OpenBaseTableRowset.
                    if ((FCursorType >= TMSCursorType.ctKeyset) && (FCursorType < TMSCursorType.ctBaseTable) && !FReadOnly && FCursorUpdate) {
                        object RowsetUpdate;
                        OLEDBAccessUni.QueryIntf(FIRowset, typeof(IRowsetUpdate).TypeHandle, out RowsetUpdate);
                        // Requested as IRowsetUpdate and stored through the IRowsetChange type;
                        // InternalDelete and SubmitRowChanges call DeleteRows, SetData and
                        // InsertRow on it.
                        FIRowsetUpdate = RowsetUpdate as IRowsetChange;
                    }

                    FCommand.FIUnknown = null;
                }
            }
            catch (Exception E) {
                Elrevia.Delphi.Units.System.ExceptionObject = E;
                // Any failure drops whatever was already obtained, so the next attempt starts with
                // no rowset interfaces.
                ReleaseRecordSetInterfaces();
                throw;
            }
        }

        /// <summary>
        /// Drops all three rowset interfaces and lets the command fetch output parameters when the
        /// result came from the command or a base table. FNativeRowset is then set back to true, so
        /// an external rowset attachment lasts only until this call.
        /// </summary>
        protected internal void ReleaseRecordSetInterfaces() {
            FIRowsetUpdate = null;
            FIRowset = null;
            FIRowsetLocate = null;
            // RequestParamsIfPossible acts only once all three interfaces are null, which is why
            // they are cleared first.
            if (FNativeRowset || (CursorTypeForFetching() == TMSCursorType.ctBaseTable)) RequestParamsIfPossible();
            FNativeRowset = true;
        }

        /// <summary>
        /// Used when fetching reaches the end of a default result set or base table, and on
        /// Disconnect: frees the fetch block, drops the pending result and then the rowset
        /// interfaces.
        /// </summary>
        protected internal void ReleaseAllInterfaces(bool ReleaseMultipleResults) {
            FreeFetchBlock();
            FCommand.FIUnknown = null;
            ReleaseRecordSetInterfaces();
        }

        /// <summary>
        /// FRequestIUnknown is set on the new command before SetCommand stores it, so the setting
        /// is already in place when the command is first used.
        /// </summary>
        protected internal override void CreateCommand() {
            TOLEDBCommand LCommand;
            LCommand = new TOLEDBCommand();
            LCommand.FRequestIUnknown = true;
            SetCommand(LCommand);
        }

        /// <summary>
        /// Keeps a typed reference next to the base one; FCommand becomes null when Value is not a
        /// TOLEDBCommand.
        /// </summary>
        protected internal override void SetCommand(TCRCommand Value) {
            base.SetCommand(Value);
            FCommand = Value as TOLEDBCommand;
        }

        /// <summary>
        /// Stored procedure commands reinitialize their fields when fetching starts.
        /// </summary>
        protected internal override bool NeedInitFieldsOnFetch() { return FCommand.FIsSProc; }

        /// <summary>
        /// Sets the rowset properties and prepares while the command interfaces are held. For
        /// native non-RPC commands it then reads the prepared column info only to classify the
        /// statement: any column makes CommandType ctCursor, and none makes it ctStatement. Any
        /// failure unprepares again before rethrowing.
        /// </summary>
        protected internal override void InternalPrepare() {
            IColumnsInfo ICI;
            uint cColumns = 0;
            IntPtr rgColumnInfo = IntPtr.Zero;
            QueryCommandInterfaces(true);
            try {
                SetCommandProp();
                base.InternalPrepare();
            }
            finally {
                // Released in finally, so a failed prepare does not leave the command interfaces
                // counted as held.
                ReleaseCommandInterfaces();
            }
            try {
                if (FNativeRowset && !FCommand.FRPCCall) {
                    object ColumnsInfo;
                    OLEDBAccessUni.QueryIntf(FCommand.FICommandPrepare, typeof(IColumnsInfo).TypeHandle, out ColumnsInfo);
                    ICI = ColumnsInfo as IColumnsInfo;
                    if (ICI == null)
                        Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7657);
                    IntPtr ppStringBuffer = IntPtr.Zero;
                    try {
                        // GetColumnInfo allocates both buffers in COM memory; only the column
                        // count is used, and both buffers are freed in finally whatever the
                        // outcome.
                        Check(ICI.GetColumnInfo(ref cColumns, out rgColumnInfo, out ppStringBuffer), null, IntPtr.Zero);
                        if (cColumns > 0)
                            CommandType = TCommandType.ctCursor;
                        else
                            CommandType = TCommandType.ctStatement;
                    }
                    finally {
                        OLEDBAccessUni.FreeCoMem(rgColumnInfo);
                        OLEDBAccessUni.FreeCoMem(ppStringBuffer);
                    }
                }
            }
            catch (Exception E) {
                Elrevia.Delphi.Units.System.ExceptionObject = E;
                // Unpreparing after a failure resets CommandType to ctUnknown and releases the
                // native command's results.
                InternalUnPrepare();
                throw;
            }
        }

        /// <summary>
        /// The cleanup sits in finally, so even when the base unprepare throws, a native command
        /// drops its pending results and rowset interfaces and CommandType returns to ctUnknown;
        /// InternalInitFields then reads the columns again.
        /// </summary>
        protected internal override void InternalUnPrepare() {
            try {
                base.InternalUnPrepare();
            }
            finally {
                if (FNativeRowset) {
                    // With FLockClearMultipleResults (property 1013) set, the multiple-results
                    // object and the next result are kept, which lets AssignToNextResult walk them
                    // later.
                    if (!FLockClearMultipleResults) {
                        FCommand.ClearIMultipleResults();
                        FCommand.FIUnknownNext = null;
                    }
                    FCommand.FIUnknown = null;
                    ReleaseRecordSetInterfaces();
                }
                CommandType = TCommandType.ctUnknown;
            }
        }

        /// <summary>
        /// Resets the fetch bookkeeping, opens the table directly for ctBaseTable, marks the record
        /// count of a dynamic fetching type as unknown (-1), and acquires command interfaces for
        /// native rowsets before the base open. On failure it releases those interfaces and moves a
        /// csFetched cursor back to csInactive.
        /// </summary>
        protected internal override void InternalOpen(bool DisableInitFields = false) {
            FLastFetchBack = false;
            FLastFetchOK = true;
            FLastFetchEnd = false;
            FHRowAccessible = false;
            FProcessDynBofEof = false;
            try {
                // OpenBaseTableRowset attaches the table through SetIRowset, which clears
                // FNativeRowset, so the native branch below is skipped for base tables.
                if (FCursorType == TMSCursorType.ctBaseTable) OpenBaseTableRowset(this);
                if (CursorTypeForFetching() == TMSCursorType.ctDynamic) FRecordCount = -1;
                if (FNativeRowset) {
                    QueryCommandInterfaces(false);
                }
                base.InternalOpen(DisableInitFields);
            }
            catch (Exception E) {
                Elrevia.Delphi.Units.System.ExceptionObject = E;
                if (FNativeRowset)
                    ReleaseCommandInterfaces();
                if (FCommand.GetCursorState() == TCursorState.csFetched)
                    FCommand.SetCursorState(TCursorState.csInactive);
                throw;
            }
        }

        protected internal override void InternalClose() {
            // A background FetchAll is stopped first, so no worker is fetching while handles,
            // blocks and data are freed below.
            if (FCommand.FNonBlocking && (FFetchExecutor != null))
                BreakFetch();
            // The held row handle goes before the rowset interfaces, because ClearHRowIfNeed needs
            // FIRowset to release it.
            ClearHRowIfNeed();
            FreeFetchBlock();
            if (FNativeRowset) {
                if (!FLockClearMultipleResults) {
                    FCommand.ClearIMultipleResults();
                    FCommand.FIUnknownNext = null;
                }
                FCommand.FIUnknown = null;
                RequestParamsIfPossible();
            }
            if (FIRowset != null) ReleaseRecordSetInterfaces();
            this.FreeData();
            // Pairs with the QueryCommandInterfaces in InternalOpen, which left the interfaces
            // held on success.
            if (FNativeRowset) ReleaseCommandInterfaces();
            FCommand.FCursorState = TCursorState.csInactive;
            // CommandType survives only for a prepared command that is not a stored procedure, so
            // its classification from InternalPrepare can be reused on the next open.
            if (!Prepared || FCommand.FIsSProc)
                CommandType = TCommandType.ctUnknown;
            FCommand.FNextResultRequested = false;
            FLastFetchEnd = false;
            FBulkExecuting = false;
            FIUnknownIsAssigned = false;
            base.InternalClose();
        }

        /// <summary>
        /// Chooses where column metadata comes from. When the command type is unknown, it executes
        /// the command once, reads the columns from that result and releases it. Otherwise an
        /// external rowset is read directly, a prepared non-RPC command from FICommandPrepare, and
        /// anything else from the pending result. ReadColumnsInfo uses the columns rowset when
        /// FRequestSQLObjects is set.
        /// </summary>
        protected internal override void InternalInitFields() {
            base.InternalInitFields();
            // External rowsets always return rows, so they are classified as cursors before the
            // check below.
            if (!FNativeRowset)
                CommandType = TCommandType.ctCursor;
            if (CommandType == TCommandType.ctUnknown) {
                QueryCommandInterfaces(false);
                try {
                    SetCommandProp();
                    // This execution only produces a result whose columns are read; the cursor
                    // state is set back to csInactive in finally.
                    FCommand.Execute(1);
                }
                finally {
                    ReleaseCommandInterfaces();
                    FCommand.SetCursorState(TCursorState.csInactive);
                }
                ReadColumnsInfo(this, FCommand.FIUnknown, !FRequestSQLObjects);
                // The COM objects from this metadata-only execution are released explicitly and
                // the references cleared, then the command may fetch output parameters.
                if (FCommand.FIMultipleResults != null)
                    Marshal.ReleaseComObject(FCommand.FIMultipleResults);
                if (FCommand.FIUnknown != null)
                    Marshal.ReleaseComObject(FCommand.FIUnknown);
                FCommand.FIUnknown = null;
                FCommand.ClearIMultipleResults();
                RequestParamsIfPossible();
            }
            else {
                if (!FNativeRowset) {
                    ReadColumnsInfo(this, FIRowset, true);
                }
                else {
                    // A native rowset must not have FIRowset yet at this point; PrepareFetchState
                    // obtains it on the first Fetch.
                    if (FIRowset != null)
                        Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10257);
                    if (Prepared && !FCommand.FRPCCall)
                        ReadColumnsInfo(this, FCommand.FICommandPrepare, !FRequestSQLObjects);
                    else
                        ReadColumnsInfo(this, FCommand.FIUnknown, !FRequestSQLObjects);
                }
            }
        }

        /// <summary>
        /// Four status bytes per field, matching the slots GetStatus and SetStatus address after
        /// DataSize; for example, 10 fields need 40 bytes.
        /// </summary>
        protected internal override ushort GetIndicatorSize() {
            return (ushort)(FieldCount << 2);
        }

        /// <summary>
        /// For static and keyset fetching, the bookmark value of the first record in the block
        /// becomes the last item's Order and the new FBookmarkValue, so later fetches and
        /// CompareBookmarks use provider bookmarks. Dynamic rows get Order 0, and default result
        /// sets and base tables keep the base numbering.
        /// </summary>
        protected internal override unsafe void InitFetchedBlock(PBlockHeader Block, int RowsObtained, bool FetchBack) {
            switch (CursorTypeForFetching()) {
                case TMSCursorType.ctStatic:
                case TMSCursorType.ctKeyset:
                    if (FBookmarkOffset == -1)
                        FBookmarkOffset = sizeof(TBlockHeader) + sizeof(TItemHeader) + Fields[Fields.Count - 1].Offset;
                    LastItem.Order = Marshal.ReadInt32((IntPtr)Block, FBookmarkOffset);
                    FBookmarkValue = LastItem.Order;
                    break;
                case TMSCursorType.ctDynamic:
                    LastItem.Order = 0;
                    break;
                case TMSCursorType.ctDefaultResultSet:
                case TMSCursorType.ctBaseTable:
                    base.InitFetchedBlock(Block, RowsObtained, FetchBack);
                    break;
            }
        }

        /// <summary>
        /// Fetches the next group of rows, or the previous one with FetchBack, and returns true
        /// when at least one row was obtained. It prepares interfaces and accessors on first use,
        /// asks the provider for up to FFetchRows handles, copies each row into a block, and then
        /// keeps the single handle (server cursors) or releases them all. An exception marks BOF or
        /// EOF, frees the block and interfaces, and is rethrown.
        /// </summary>
        protected internal override unsafe bool Fetch(bool FetchBack = false) {
            FetchBackState LI = default(FetchBackState);
            PBlockHeader pBlock = default(PBlockHeader);
            int i;
            bool Result = false;
            uint[] rghRows = null;
            LI.FetchBack = FetchBack;
            if (FCommand == null)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11266);
            // An inactive or fully fetched cursor returns false here, before the try block, so
            // AfterFetch is not raised for it.
            switch (FCommand.GetCursorState()) {
                case TCursorState.csInactive:
                case TCursorState.csFetched:
                    return Result;
            }
            // True only on the FetchAll worker thread of a non-blocking command; AfterFetch is
            // then forwarded through the thread's event instead of being called on that thread.
            bool UseFetchingExecThreadEvent = FCommand.FNonBlocking && (FFetchExecutor != null) && object.Equals(System.Threading.Thread.CurrentThread, FFetchExecutor.Thread.Handle);
            try {
                // A record set with no fields means the statement produced no result set, so
                // fetching is refused.
                if (Fields.Count == 0)
                    Db.DatabaseError("Query must return exactly one result set - use Execute", null);
                // Preparation runs once: when a result is pending or the rowset is external, and
                // no accessor blocks exist yet.
                bool NeedPrepareFetch = ((FCommand.FIUnknown != null) || !FNativeRowset) && ((FFetchAccessorData.AccessorBlocks != null ? FFetchAccessorData.AccessorBlocks.Length : 0) == 0);
                try {
                    if (NeedPrepareFetch) PrepareFetchState(this);
                    bool Cancel;
                    DoBeforeFetch(out Cancel);
                    // A cancel from BeforeFetch or a pending break ends fetching: a cursor in a
                    // state from csFetching up to but not including csFetched is marked csFetched,
                    // and Result stays false.
                    if (Cancel || FWaitForFetchBreak) {
                        TCursorState LFCursorState = FCommand.GetCursorState();
                        if ((LFCursorState >= TCursorState.csFetching) && (LFCursorState < TCursorState.csFetched)) FCommand.SetCursorState(TCursorState.csFetched);
                    }
                    else if (FIRowset == null) {
                        Result = false;
                    }
                    else if ((FCursorType == TMSCursorType.ctKeyset) && !FCursorUpdate && (FBookmarkValue == -1)) {
                        Result = false;
                    }
                    else {
                        LI.OldFetchFromBookmark = FFetchFromBookmark;
                        // Any handle kept from the previous fetch is released before new handles
                        // are requested; the next check requires that none remains.
                        ClearHRowIfNeed();
                        if (FHRowAccessible)
                            Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11310);

                        pBlock = (PBlockHeader)IntPtr.Zero;
                        IntPtr pHRows = IntPtr.Zero;
                        IntPtr pHRow = IntPtr.Zero;
                        uint Obtained = 0;
                        // One slot per requested row, pinned so the provider can write handles
                        // into it; a non-positive FFetchRows gives an empty array.
                        rghRows = new uint[FFetchRows > 0 ? FFetchRows : 0];
                        try {
                            pHRows = MemUtils.AllocGCHandle(rghRows, true);
                            pHRow = MemUtils.GetAddrOfPinnedObject(pHRows);
                            // After the provider has reported the end of a default result set or
                            // base table, it is not called again.
                            if (FLastFetchEnd) {
                                Obtained = 0;
                            }
                            else {
                                i = GetNextRowsInternal(this, ref LI, ref Obtained, pHRow);
                                // FLastFetchEnd becomes true only for a native default result set
                                // or base-table style fetching that returned DB_S_ENDOFROWSET;
                                // other cursor types can still scroll after reaching an end.
                                FLastFetchEnd = ((FNativeRowset && (FCursorType == TMSCursorType.ctDefaultResultSet)) || (CursorTypeForFetching() == TMSCursorType.ctBaseTable)) && (i == OleDbConstants.DB_S_ENDOFROWSET);
                                // End-of-rowset and row-limit codes are normal outcomes. Two
                                // further HRESULTs are tolerated only when FBookmarkValue is 1 or
                                // ProviderPrimaryVer is 7 respectively; every other code goes
                                // through Check and may throw.
                                if ((i != OleDbConstants.DB_S_ENDOFROWSET) && (i != OleDbConstants.DB_S_ROWLIMITEXCEEDED) && !((i == unchecked((int)0x80040E0E)) && (FBookmarkValue == 1)) && !((i == unchecked((int)0x80040E1E)) && (ProviderPrimaryVer == 7)))
                                    Check(i, null, IntPtr.Zero);
                            }

                            if (Obtained > 0) {
                                bool NewBlock;
                                // For unidirectional or server cursors the existing first block is
                                // reused after its complex fields are freed; otherwise each fetch
                                // allocates a new block sized to the rows obtained.
                                if (((IntPtr)BlockMan.FirstBlock != IntPtr.Zero) && (FUniDirectional || ServerCursorUsed()))
                                    NewBlock = false;
                                else
                                    NewBlock = true;
                                if (NewBlock)
                                    BlockMan.AllocBlock(ref pBlock, (ushort)Obtained);
                                else {
                                    pBlock = BlockMan.FirstBlock;
                                    FreeComplexFieldsInBlock(this, pBlock);
                                }
                                // Complex-field pointer slots are zeroed so that ReadRowValues
                                // writes new handles into clean slots.
                                ClearComplexFieldsInBlock(this, pBlock);
                                IntPtr ptmp = MemUtils.PtrOffset((IntPtr)pBlock, sizeof(TBlockHeader) + sizeof(TItemHeader));
                                for (int j = 0, j2 = (int)Obtained - 1; j <= j2; j++) {
                                    // Each record occupies RecordSize plus one item header, and
                                    // ptmp already points past the first header. For example, with
                                    // RecordSize 100 and a 24-byte header, row 2 starts 248 bytes
                                    // after ptmp.
                                    IntPtr ptmpRec = MemUtils.PtrOffset(ptmp, j * (RecordSize + sizeof(TItemHeader)));
                                    ReadRowValues(this, rghRows[j], ptmpRec);
                                }
                            }
                        }
                        finally {
                            try {
                            if (Obtained > 0) {
                                // A server cursor keeps its single handle for edits and
                                // repositioning; other cursors release every handle once the
                                // values are copied, since nothing later refers to them.
                                if (ServerCursorUsed()) {
                                    if (Obtained != 1)
                                        Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11359);
                                    FHRow = rghRows[0];
                                    FHRowAccessible = true;
                                }
                                else {
                                    Check(FIRowset.ReleaseRows(Obtained, pHRow, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero), null, IntPtr.Zero);
                                }
                            }
                            }
                            finally {
                                MemUtils.FreeGCHandle(pHRows);
                            }
                            if ((rghRows != null ? rghRows.Length : 0) != 0)
                                rghRows = new uint[0];
                        }

                        // FLastFetchOK records whether this fetch produced rows;
                        // GetNextRowsInternal uses it on the next dynamic fetch.
                        Result = Obtained > 0;
                        FLastFetchOK = Result;
                        if ((IntPtr)pBlock != IntPtr.Zero) {
                            if (Result) CreateBlockStruct(pBlock, (int)Obtained, LI.FetchBack);
                            else BlockMan.FreeBlock(pBlock);
                        }
                        // Native rowsets and base tables call ReleaseOnFetchEnd when nothing was
                        // obtained or the end was reached, either to release everything or to
                        // reposition.
                        if ((FNativeRowset || (FCursorType == TMSCursorType.ctBaseTable)) && (!Result || FLastFetchEnd))
                            ReleaseOnFetchEnd(ref LI, this);
                        switch (FCursorType) {
                            case TMSCursorType.ctDynamic:
                                // After a dynamic fetch, a row must remain accessible unless BOF
                                // and EOF are both set, which only an empty data set produces.
                                if (!FProcessDynBofEof && !FHRowAccessible) {
                                    if (!FBOF || !FEOF) Elrevia.Delphi.Units.System.AssertionFailed("Row must be accessible after Fetch for non-empty dataset with server cursor", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11387);
                                }

                                break;
                        }
                    }
                }
                catch (Exception E) {
                    Elrevia.Delphi.Units.System.ExceptionObject = E;
                    // The direction that failed is treated as the end of the data.
                    if (LI.FetchBack) FBOF = true; else FEOF = true;
                    FreeComplexFieldsInBlock(this, pBlock);
                    FreeFetchBlock();
                    ReleaseRecordSetInterfaces();
                    throw;
                }
            }
            finally {
                // AfterFetch runs in finally, so it also follows a failed fetch; on the worker
                // thread it is sent as event 1 only when FAfterFetch is set.
                if (FOnAfterFetch != null)
                    if (UseFetchingExecThreadEvent && FAfterFetch)
                        FFetchExecutor.Thread.SendEvent((byte)1);
                    else
                        DoAfterFetch();
            }

            return Result;
        }

        protected internal override bool CanFetchBack() {
            // Backward fetching is reported only for server cursor types, whose handles are kept
            // between fetches.
            bool Result = ServerCursorUsed();
            return Result;
        }

        protected internal override void InternalAppend(IntPtr RecBuf) {
            // Clearing the held handle first makes SubmitRowChanges insert a new row with
            // InsertRow rather than overwrite the current row with SetData.
            if (FIRowsetUpdate != null) {
                ClearHRowIfNeed();
                InternalAppendOrUpdate(RecBuf, true);
            }
            else base.InternalAppend(RecBuf);
            // Keyset cursors count the inserted row themselves.
            if (FCursorType == TMSCursorType.ctKeyset) FRecordCount++;
        }

        /// <summary>
        /// Deletes the held row with DeleteRows through a pinned copy of FHRow. The result is
        /// checked only after the pin is freed, then the change is committed; without an update
        /// interface the base class deletes.
        /// </summary>
        protected internal override void InternalDelete() {
            int i = 0;
            if (FIRowsetUpdate == null) base.InternalDelete();
            else {
                if (FIRowsetUpdate == null) Elrevia.Delphi.Units.System.AssertionFailed("FCommand.FIRowsetUpdate must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8169);
                if (!FHRowAccessible) Elrevia.Delphi.Units.System.AssertionFailed("FHRow must be accessible", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8170);
                IntPtr pHRow = MemUtils.AllocGCHandle(FHRow, true);
                IntPtr Addr;
                try {
                    Addr = MemUtils.GetAddrOfPinnedObject(pHRow);
                    i = FIRowsetUpdate.DeleteRows(0, 1, Addr, IntPtr.Zero);
                }
                finally {
                    MemUtils.FreeGCHandle(pHRow);
                }
                Check(i, null, IntPtr.Zero);
                RowsetUpdateCommit();
            }
        }

        protected internal override void InternalUpdate(IntPtr RecBuf) {
            if (FIRowsetUpdate == null) base.InternalUpdate(RecBuf);
            else {
                // Updates are written to the held row, so a handle must be accessible, which makes
                // SubmitRowChanges use SetData.
                if (!FHRowAccessible) Elrevia.Delphi.Units.System.AssertionFailed("FHRow must be accessible", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8193);
                InternalAppendOrUpdate(RecBuf, false);
            }
        }

        /// <summary>
        /// Posts a copy of the record, because WrapBlobInStream writes COM stream pointers into the
        /// blob slots of the buffer it is given; the caller's buffer keeps its blob handles.
        /// Streams created during the call are collected in RU.StreamList and freed in finally.
        /// </summary>
        protected internal void InternalAppendOrUpdate(IntPtr RecBuf, bool IsAppend) {
            StreamAppendState RU = default(StreamAppendState);
            RU.IsAppend = IsAppend;
            if (FIRowsetUpdate == null) Elrevia.Delphi.Units.System.AssertionFailed("FCommand.FIRowsetUpdate must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8496);
            RU.StreamList = null;
            IntPtr pPtr = RecBuf, pNewRec = Marshal.AllocHGlobal(RecordSize);
            try {
                RU.StreamList = new TList();
                MemUtils.CopyBuffer(pPtr, pNewRec, RecordSize);
                SubmitRowChanges(ref RU, this, FHRow, pNewRec);
            }
            finally {
                Marshal.FreeHGlobal(pNewRec);
                // Streams are freed newest first. For the CLSID_SQLNCLI and CLSID_SQLNCLI10
                // provider ids, or provider version 6, each stream's list reference is also
                // cleared; for other providers the check below requires the list to be empty
                // afterwards.
                for (int Rcnt = RU.StreamList.Count - 1, i = Rcnt; i >= 0; i--) {
                    TOLEDBStream Strm = RU.StreamList[i] as TOLEDBStream;
                    Strm.Free();
                    // Provider ids are compared through their string forms.
                    if ((SysUtils.GUIDToString(ProviderID) == SysUtils.GUIDToString(OleDbConstants.CLSID_SQLNCLI)) || (SysUtils.GUIDToString(ProviderID) == SysUtils.GUIDToString(OleDbConstants.CLSID_SQLNCLI10)) || (ProviderPrimaryVer == 6)) Strm.FStreamList = null;
                }
                if ((RU.StreamList.Count != 0) && (SysUtils.GUIDToString(ProviderID) != SysUtils.GUIDToString(OleDbConstants.CLSID_SQLNCLI)) && (SysUtils.GUIDToString(ProviderID) != SysUtils.GUIDToString(OleDbConstants.CLSID_SQLNCLI10)) && (ProviderPrimaryVer != 6))
                    Elrevia.Delphi.Units.System.AssertionFailed("StreamList.Count = " + SysUtils.IntToStr(RU.StreamList.Count), "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8523);
                RU.StreamList.Free();
            }
        }

        /// <summary>
        /// Must run on a native rowset, with FICommandProperties available, before any
        /// multiple-results object exists. Server cursor types fetch one row at a time without
        /// FetchAll or multiple results and are refused in DisconnectedMode; other types request
        /// multiple results unless the provider is prCompact or FDisableMultipleResults is set. It
        /// then sets a fixed DBPROPSET_ROWSET list for the cursor type.
        /// </summary>
        protected internal void SetCommandProp() {
            if (!FNativeRowset) Elrevia.Delphi.Units.System.AssertionFailed("FNativeRowset must be True", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8538);
            if (FCommand.FIMultipleResults != null) Elrevia.Delphi.Units.System.AssertionFailed("FCommand.FIMultipleResults must be nil", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8539);
            TOLEDBPropertiesSet LProp;
            bool CompactEdition = Provider == TOLEDBProvider.prCompact;
            {
                // Tests FCursorType itself, not CursorTypeForFetching, so an updatable ctBaseTable
                // is judged by its own bit here.
                if (((Byte)FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)FCursorType)) != 0)) {
                    if (DisconnectedMode) Db.DatabaseError("DisconnectedMode not allowed for server cursors", null);
                    // One row per fetch is what allows Fetch to keep exactly one handle in FHRow
                    // for server cursors.
                    FFetchRows = 1;
                    FFetchAll = false;
                    FCommand.FRequestMultipleResults = false;
                }
                else {
                    FCommand.FRequestMultipleResults = !CompactEdition && !FDisableMultipleResults;
                }
            }
            // Vista is passed as the third AddPropBool argument only for property 134 of keyset
            // and dynamic cursors; every other call passes false.
            bool Vista = ProviderPrimaryVer == 7;
            LProp = new TOLEDBPropertiesSet(FCommand.FConnection, OleDbConstants.DBPROPSET_ROWSET);
            try {
                // The numbers are property ids within DBPROPSET_ROWSET; each case below sets its
                // own list, and cursor types without a case get only this first property.
                LProp.AddPropInt(231, 2);
                switch (FCursorType) {
                    case TMSCursorType.ctDefaultResultSet:
                        if (!CompactEdition) {
                            // With notifications enabled, FDelayedSubsciption follows the same
                            // condition as property 238: unique records requested or the record
                            // set not read-only.
                            if (FCommand.FNotification)
                                FCommand.FDelayedSubsciption = FUniqueRecords || !FReadOnly;
                            LProp.AddPropBool(238, FUniqueRecords || !FReadOnly, false);
                        }
                        LProp.AddPropBool(123, FRequestSQLObjects, false);
                        if (!CompactEdition) {
                            // Property 217 mirrors the multiple-results decision made above.
                            LProp.AddPropBool(217, FCommand.FRequestMultipleResults, false);
                            LProp.AddPropBool(108, false, false);
                        }
                        LProp.AddPropBool(89, false, false);
                        LProp.AddPropBool(87, false, false);
                        LProp.AddPropBool(88, false, false);
                        LProp.AddPropBool(90, false, false);
                        LProp.AddPropBool(127, false, false);
                        LProp.AddPropBool(134, false, false);
                        break;
                    case TMSCursorType.ctStatic:
                        LProp.AddPropBool(108, true, false);
                        LProp.AddPropBool(127, false, false);
                        LProp.AddPropBool(134, false, false);
                        LProp.AddPropBool(87, false, false);
                        LProp.AddPropBool(88, false, false);
                        LProp.AddPropBool(89, false, false);
                        LProp.AddPropBool(90, false, false);
                        LProp.AddPropBool(102, false, false);
                        LProp.AddPropBool(132, false, false);
                        LProp.AddPropBool(188, false, false);
                        LProp.AddPropBool(239, false, false);
                        LProp.AddPropBool(238, false, false);
                        // Static, keyset and dynamic cursors all set property 18 from
                        // !FUniDirectional.
                        LProp.AddPropBool(18, !FUniDirectional, false);
                        LProp.AddPropBool(130, true, false);
                        LProp.AddPropBool(14, true, false);
                        LProp.AddPropBool(35, true, false);
                        LProp.AddPropBool(2, true, false);
                        break;
                    case TMSCursorType.ctKeyset:
                        LProp.AddPropBool(108, true, false);
                        LProp.AddPropBool(87, false, false);
                        LProp.AddPropBool(88, true, false);
                        LProp.AddPropBool(89, true, false);
                        LProp.AddPropBool(90, true, false);
                        LProp.AddPropBool(238, false, false);
                        LProp.AddPropBool(47, true, false);
                        LProp.AddPropBool(18, !FUniDirectional, false);
                        LProp.AddPropBool(130, true, false);
                        LProp.AddPropBool(14, true, false);
                        LProp.AddPropBool(102, true, false);
                        // Property 134 follows the same writability condition that
                        // QueryRecordSetInterfaces uses to request IRowsetUpdate.
                        LProp.AddPropBool(134, !FReadOnly && FCursorUpdate, Vista);
                        LProp.AddPropBool(188, true, false);
                        LProp.AddPropBool(35, true, false);
                        LProp.AddPropBool(2, true, false);
                        break;
                    case TMSCursorType.ctDynamic:
                        LProp.AddPropBool(108, true, false);
                        LProp.AddPropBool(19, false, false);
                        LProp.AddPropBool(87, true, false);
                        LProp.AddPropBool(88, true, false);
                        LProp.AddPropBool(89, true, false);
                        LProp.AddPropBool(90, true, false);
                        LProp.AddPropBool(102, true, false);
                        LProp.AddPropBool(188, false, false);
                        LProp.AddPropBool(239, false, false);
                        LProp.AddPropBool(238, false, false);
                        LProp.AddPropBool(47, false, false);
                        LProp.AddPropBool(18, !FUniDirectional, false);
                        LProp.AddPropBool(130, false, false);
                        LProp.AddPropBool(133, false, false);
                        LProp.AddPropBool(14, false, false);
                        LProp.AddPropBool(67, false, false);
                        LProp.AddPropBool(134, !FReadOnly && FCursorUpdate, Vista);
                        LProp.AddPropBool(35, true, false);
                        LProp.AddPropBool(2, true, false);
                        break;
                }
                // Applied through FICommandProperties, so this must run while the command
                // interfaces are held; the property set is freed even if applying fails.
                LProp.SetProperties(FCommand.FICommandProperties);
            }
            finally {
                LProp.Free();
            }
        }

        /// <summary>
        /// Acts only once every rowset interface is gone. The command may then fetch output
        /// parameters, and if no result remains while the cursor is still fetching, it is marked
        /// csFetched and an unprepared command's interfaces are released.
        /// </summary>
        protected internal void RequestParamsIfPossible() {
            if (FIRowsetLocate == null && FIRowsetUpdate == null && FIRowset == null) {
                FCommand.RequestParamsIfPossible();
                if (FCommand.FIUnknown == null)
                    if ((FCommand.GetCursorState() == TCursorState.csFetching) || (FCommand.GetCursorState() == TCursorState.csFetchingAll)) {
                        FCommand.SetCursorState(TCursorState.csFetched);
                        if (!Prepared) ReleaseCommandInterfaces();
                    }
            }
        }

        /// <summary>
        /// Read-through properties: each access refreshes the cached field from the connection when
        /// one is reachable, via the matching Get* method.
        /// </summary>
        protected internal int ProviderPrimaryVer {
            get {
                int Result = GetProviderPrimaryVer();
                return Result;
            }
        }

        protected internal int DBMSPrimaryVer {
            get {
                int Result = GetDBMSPrimaryVer();
                return Result;
            }
        }

        protected internal Guid ProviderID {
            get {
                Guid Result = GetProviderId();
                return Result;
            }
        }

        protected internal TOLEDBProvider Provider {
            get {
                TOLEDBProvider Result = GetProvider();
                return Result;
            }
        }

        protected internal bool DisconnectedMode {
            get {
                bool Result = GetDisconnectedMode();
                return Result;
            }
        }

        protected internal String Database {
            get {
                String Result = GetDatabase();
                return Result;
            }
        }

        /// <summary>
        /// With this set, unprepare and close keep the command's remaining results instead of
        /// clearing them.
        /// </summary>
        protected internal bool FLockClearMultipleResults = false;
        /// <summary>
        /// When set (property 55), UpdateRecord on a server cursor refetches the row at
        /// FBookmarkValue after posting.
        /// </summary>
        protected internal bool FroAfterUpdate = false;
        /// <summary>
        /// Chooses the columns rowset over plain column info when reading metadata; properties 44
        /// and 1008 recompute it as FUniqueRecords || !FReadOnly, and property 1010 sets it
        /// directly.
        /// </summary>
        protected internal bool FRequestSQLObjects = false;
        protected internal bool FUniqueRecords = false;
        /// <summary>
        /// Passed to the type conversion in DefineField; set through property 1022.
        /// </summary>
        protected internal bool FWideStrings = true;
        /// <summary>
        /// Allows server cursors to post changes through the provider. When false, no update
        /// interface is requested and the cursor is fetched as its own type.
        /// </summary>
        protected internal bool FCursorUpdate = true;
        /// <summary>
        /// Called by ApplyActualCursorType after the provider granted a different cursor; it must
        /// be assigned whenever that happens.
        /// </summary>
        protected internal TCursorTypeChangedProc FCursorTypeChanged = null;

        /// <summary>
        /// Defaults: native rowset, default result set cursor and 25 rows per fetch; SetCommandProp
        /// and OpenBaseTableRowset reduce the row count to 1 for server cursors.
        /// </summary>
        public TOLEDBRecordSet()
          : base() {
            FNativeRowset = true;
            FCursorType = TMSCursorType.ctDefaultResultSet;
            FFetchRows = 25;
            FDisableMultipleResults = false;
        }

        /// <summary>
        /// Close must have released the native rowset interfaces, and the check after it enforces
        /// that. Disposed_ makes repeated calls do nothing.
        /// </summary>
        public override void Dispose() {
            if (!Disposed_) {
                this.Close();
                if (FNativeRowset && FIRowset != null) Elrevia.Delphi.Units.System.AssertionFailed("TOLEDBRecordSet.Destroy - interfaces not released", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7443);
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override TFieldDesc.FieldDescFactory GetFieldDescType() {
            return TOLEDBFieldDesc.FieldDescFactory.Instance;
        }

        /// <summary>
        /// If the command had not got past csPrepared, the effects of the base call are undone
        /// afterwards: the cursor returns to csInactive and CommandType to ctUnknown, so a later
        /// open classifies the statement again.
        /// </summary>
        public override void ExplicitInitFields() {
            bool AlreadyCsFetched = (Byte)GetCommand().GetCursorState() <= (Byte)TCursorState.csPrepared;
            try {
                base.ExplicitInitFields();
            }
            finally {
                if (AlreadyCsFetched) {
                    GetCommand().SetCursorState(TCursorState.csInactive);
                    CommandType = TCommandType.ctUnknown;
                }
            }
        }

        /// <summary>
        /// For native rowsets, either takes a result handed over by AssignToNextResult or executes
        /// with the command interfaces held, setting properties first for an unprepared command. A
        /// result (unless bulk executing) makes the record set a cursor; otherwise it is a
        /// statement and the cursor state is reset. External rowsets skip all of this.
        /// </summary>
        public override void ExecCommand() {
            if (FNativeRowset) {
                if (FIUnknownIsAssigned)
                    CommandType = TCommandType.ctCursor;
                else {
                    QueryCommandInterfaces(false);
                    try {
                        // Prepared commands already received their properties in InternalPrepare,
                        // and SetCommandProp requires that no multiple-results object exists yet.
                        if (!Prepared && (FCommand.FIMultipleResults == null) && FNativeRowset)
                            SetCommandProp();
                        base.ExecCommand();
                        // After an execution that ended with a warning and produced a result, the
                        // cursor type and read-only state the provider actually granted are read
                        // back and applied.
                        if ((FCommand.FIUnknown != null) && FCommand.FLastExecWarning)
                            ApplyActualCursorType(this);
                        if (((FCommand.FIUnknown != null) || (FIRowset != null)) && !FBulkExecuting)
                            CommandType = TCommandType.ctCursor;
                        else
                            CommandType = TCommandType.ctStatement;
                    }
                    finally {
                        ReleaseCommandInterfaces();
                        // The command interfaces are released either way, and only a statement's
                        // cursor state is reset to csInactive.
                        if (CommandType != TCommandType.ctCursor) FCommand.SetCursorState(TCursorState.csInactive);
                    }
                }
            }
        }

        /// <summary>
        /// If opening fails while the command still counts its interfaces as queried (FQueryIntCnt
        /// above 0), they are released before the exception is rethrown.
        /// </summary>
        public override void Open() {
            try {
                base.Open();
            }
            catch (Exception E) {
                Elrevia.Delphi.Units.System.ExceptionObject = E;
                if (FCommand.FQueryIntCnt > 0) FCommand.ReleaseInterfaces();
                throw;
            }
        }

        public override void Reopen() {
            // A non-native rowset other than a base table has no statement to rerun, so it is
            // closed and the schema rowset is requested again with the saved FSchema and
            // FRestrictions before the base reopen.
            if (!FNativeRowset && (FCursorType != TMSCursorType.ctBaseTable)) {
                this.Close();
                SetIRowset(FCommand.FConnection.GetSchemaRowset(FSchema, FRestrictions), false);
            }
            base.Reopen();
        }

        /// <summary>
        /// Saves the schema id and restrictions so that Reopen can request the same rowset again,
        /// then returns the connection's rowset.
        /// </summary>
        public IRowset GetSchemaRowset(Guid Schema, object[] rgRestrictions) {
            FSchema = Schema;
            FRestrictions = rgRestrictions;
            if (FCommand.FConnection == null)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9056);
            IRowset Result = FCommand.FConnection.GetSchemaRowset(FSchema, FRestrictions);
            return Result;
        }

        /// <summary>
        /// Drops the pending result and refreshes every cached connection value while the
        /// connection is reachable, then releases the fetch block and interfaces before the base
        /// class disconnects.
        /// </summary>
        public override void Disconnect() {
            if (FCommand == null)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9062);
            FCommand.FIUnknown = null;
            GetProviderPrimaryVer();
            GetDBMSPrimaryVer();
            GetProviderId();
            GetProvider();
            GetDisconnectedMode();
            GetDatabase();
            ReleaseAllInterfaces(true);
            base.Disconnect();
        }

        /// <summary>
        /// Runs while the cursor has not reached csFetchingAll, and always for dynamic fetching.
        /// Non-blocking commands fetch on a self-freeing worker thread that calls DoFetchAll and
        /// reports through DoFetchException, DoFetchTerminate and DoFetchSendEvent; otherwise every
        /// row is fetched inline.
        /// </summary>
        public override void FetchAll() {
            if ((Byte)FCommand.GetCursorState() < (Byte)TCursorState.csFetchingAll || CursorTypeForFetching() == TMSCursorType.ctDynamic) {
                FCommand.SetCursorState(TCursorState.csFetchingAll);
                if (FCommand.FNonBlocking) {
                    FFetchExecutor = new TOLEDBThreadWrapper(TExecuteThread.ExecuteThreadFactory.Instance, true);
                    (FFetchExecutor.FThread as TExecuteThread).FRunMethod = new TRunMethod(DoFetchAll);
                    FFetchExecutor.set_OnException(new TCRThreadExceptionEvent(DoFetchException));
                    FFetchExecutor.set_OnTerminate(new TCRThreadTerminateEvent(DoFetchTerminate));
                    FFetchExecutor.set_OnSendEvent(new TCRThreadEvent(DoFetchSendEvent));
                    FFetchExecutor.FreeOnTerminate = true;
                    // Switched on before Resume, because the worker's fetches allocate strings
                    // from StringHeap.
                    StringHeap.ThreadSafety = true;
                    FFetchExecutor.Resume();
                }
                else
                    DoFetchAll();
            }
        }

        /// <summary>
        /// Fetches until Fetch returns false; on the worker thread a pending break also ends the
        /// loop. FFetching is true only while the loop runs.
        /// </summary>
        public virtual void DoFetchAll() {
            FFetching = true;
            try {
                while (Fetch(false))
                    if ((FFetchExecutor != null) && FWaitForFetchBreak) break;
            }
            finally {
                FFetching = false;
            }

        }

        /// <summary>
        /// Passes any exception the worker captured to EndFetchAll and then forgets the executor,
        /// which frees itself on termination.
        /// </summary>
        public void DoFetchTerminate(System.Object Sender) {
            EndFetchAll(FFetchExecutor.FException);
            FFetchExecutor = null;
        }

        public void DoFetchException(object Sender, Exception E, ref bool Fail) {
            // Only EOLEDBError reaches the connection's error handler, which may change Fail.
            if (E is EOLEDBError) FCommand.FConnection.DoError(E as EOLEDBError, ref Fail);
        }

        public void DoFetchSendEvent(System.Object Sender, System.Object Event) {
            // Event value 1 is what Fetch sends from the worker thread; receiving it raises
            // AfterFetch.
            if (Convert.ToInt32(Event) == 1)
                DoAfterFetch();
        }

        public virtual void EndFetchAll(Exception E) {
            if (FCommand.FNonBlocking) StringHeap.ThreadSafety = true;
        }

        public override void BreakFetch() {
            base.BreakFetch();
            // A worker thread that is running, not suspended, is asked to terminate after the base
            // break has been requested.
            if (FCommand.FNonBlocking && (FFetchExecutor != null) && !FFetchExecutor.Thread.Suspended)
                FFetchExecutor.Terminate();
        }

        public override bool CanDisconnect() {
            // Refuses to disconnect while anything obtained from the provider is still held: a
            // pending result, a rowset, a next result or a multiple-results object.
            bool result = !(!base.CanDisconnect() || (FCommand.FIUnknown != null) || (FIRowset != null) || (FCommand.FIUnknownNext != null) || (FCommand.FIMultipleResults != null));
            return result;
        }

        /// <summary>
        /// FieldNo is 1-based and status slots are 0-based. A null status is confirmed through
        /// GetNullByBlob, whose answer becomes the result.
        /// </summary>
        public override bool GetNull(ushort FieldNo, IntPtr RecBuf) {
            bool result;
            result = GetStatus((ushort)(FieldNo - 1), RecBuf) == OleDbConstants.DBSTATUS_S_ISNULL;
            if (result) result = GetNullByBlob(FieldNo, RecBuf);
            return result;
        }

        public override void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value) {
            if (Value)
                SetStatus((ushort)(FieldNo - 1), RecBuf, OleDbConstants.DBSTATUS_S_ISNULL);

            else
                SetStatus((ushort)(FieldNo - 1), RecBuf, OleDbConstants.DBSTATUS_S_OK);
        }

        /// <summary>
        /// Statuses are 4-byte values after the DataSize bytes of field data, one per field. For
        /// example, with DataSize 200, field index 3's status is at byte 212.
        /// </summary>
        public uint GetStatus(ushort FieldNo, IntPtr RecBuf) {
            uint result = (uint)Marshal.ReadInt32(RecBuf, DataSize + (FieldNo << 2));
            return result;
        }

        public void SetStatus(ushort FieldNo, IntPtr RecBuf, uint Value) {
            Marshal.WriteInt32(RecBuf, DataSize + (FieldNo << 2), (int)Value);
        }

        /// <summary>
        /// Types 1, 14, 25, 30 and 100 with Length 0, and type 13 always, occupy a pointer-sized
        /// slot (see DefineField), so only that pointer is copied.
        /// </summary>
        public override unsafe void GetFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Dest) {
            switch (Field.DataType) {
                case 1:
                case 14:
                case 25:
                case 30:
                case 100:
                    if (Field.Length == 0)
                        MemUtils.CopyBuffer(FieldBuf, Dest, sizeof(IntPtr));
                    else
                        base.GetFieldData(Field, FieldBuf, Dest);
                    break;
                case 13:
                    MemUtils.CopyBuffer(FieldBuf, Dest, sizeof(IntPtr));
                    break;
                default:
                    base.GetFieldData(Field, FieldBuf, Dest);
                    break;
            }
        }

        public override void GetField(ushort FieldNo, IntPtr RecBuf, IntPtr Dest, ref bool IsBlank) {
            // CheckBCDOverflow raises an error before an overflowed value can be read.
            CheckBCDOverflow(FieldNo, RecBuf);
            base.GetField(FieldNo, RecBuf, Dest, ref IsBlank);
        }

        public override void GetFieldAsVariant(ushort FieldNo, IntPtr RecBuf, [Elrevia.Vcl.Variant] ref object Value) {
            CheckBCDOverflow(FieldNo, RecBuf);
            base.GetFieldAsVariant(FieldNo, RecBuf, ref Value);
        }

        /// <summary>
        /// Mirror of GetFieldData: pointer-slot fields receive only the pointer, and everything
        /// else goes through the base class.
        /// </summary>
        public override unsafe void PutFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Source, bool IsDatabaseValue = false) {
            switch (Field.DataType) {
                case 1:
                case 14:
                case 25:
                case 30:
                case 100:
                    if (Field.Length == 0)
                        MemUtils.CopyBuffer(Source, FieldBuf, sizeof(IntPtr));
                    else
                        base.PutFieldData(Field, FieldBuf, Source, IsDatabaseValue);
                    break;
                case 13:
                    MemUtils.CopyBuffer(Source, FieldBuf, sizeof(IntPtr));
                    break;
                default:
                    base.PutFieldData(Field, FieldBuf, Source, IsDatabaseValue);
                    break;
            }
        }

        /// <summary>
        /// With a provider update interface, the row is inserted on the server, the item list is
        /// reordered and then discarded, and the record set moves to the end. Server cursors
        /// without provider updates post through InternalAppend while managing a one-row buffer.
        /// Everything else uses the base class.
        /// </summary>
        public override unsafe void InsertRecord(IntPtr RecBuf) {
            {
                bool b;
                if (this.FIRowsetUpdate != null) {
                    // When there is no current item, the first or else the last item is used; if
                    // both are empty, a one-item block is created so PutRecord has a record to
                    // write to.
                    if ((IntPtr)CurrentItem == IntPtr.Zero) {
                        if ((IntPtr)FirstItem != IntPtr.Zero)
                            CurrentItem = FirstItem;
                        else if ((IntPtr)LastItem != IntPtr.Zero)
                            CurrentItem = LastItem;
                    }

                    b = (IntPtr)CurrentItem == IntPtr.Zero;
                    if (b)
                        InitEmptyBuffer(this);
                    else if (HasComplexFields)
                        FreeComplexFields(MemUtils.PtrOffset((IntPtr)CurrentItem.Block, sizeof(TBlockHeader) + sizeof(TItemHeader)), true);
                    InternalAppend(RecBuf);
                    this.PutRecord(RecBuf);
                    ReorderItems(CurrentItem, TReorderOption.roInsert);
                    // Keyset cursors drop the local item pointers and reposition with SetToEnd,
                    // which reads from the provider again.
                    if (FCursorType == TMSCursorType.ctKeyset) {
                        FirstItem = (PItemHeader)IntPtr.Zero;
                        CurrentItem = (PItemHeader)IntPtr.Zero;
                        LastItem = (PItemHeader)IntPtr.Zero;
                        SetToEnd();
                    }
                    else {
                        // Only cursor types from ctDynamic through ctBaseTable may reach this
                        // branch.
                        if ((FCursorType < TMSCursorType.ctDynamic) || (FCursorType > TMSCursorType.ctBaseTable))
                            Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7779);
                        // Blob objects of the inserted record are committed before the item
                        // pointers are cleared.
                        if (HasBlobFields()) {
                            for (int i = 0, t2 = FieldCount - 1; i <= t2; i++) {
                                if ((Elrevia.Delphi.Units.System.GetClassReference(this) as OleDbRecordSetFactory).IsBlobFieldType(Fields[i].DataType))
                                    (GetObject(Fields[i].FieldNo, RecBuf) as TBlob).Commit();
                            }
                        }
                        FirstItem = (PItemHeader)IntPtr.Zero;
                        CurrentItem = (PItemHeader)IntPtr.Zero;
                        LastItem = (PItemHeader)IntPtr.Zero;
                        FLastFetchBack = false;
                        SetToEnd();
                    }
                }
                else {
                    if (((Byte)FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)FCursorType)) != 0) && !FCursorUpdate) {
                        // With no records yet, the record is posted, placed in a new one-row
                        // buffer as the only item, and BOF is cleared.
                        if (FRecordCount == 0) {
                            InternalAppend(RecBuf);
                            InitEmptyBuffer(this);
                            this.PutRecord(RecBuf);
                            ReorderItems(CurrentItem, TReorderOption.roInsert);
                            CurrentItem = (PItemHeader)IntPtr.Zero;
                            FBOF = false;
                        }
                        else {
                            InternalAppend(RecBuf);
                            if (HasComplexFields)
                                FreeComplexFields(RecBuf, true);
                            // Otherwise the record set moves to the end, the last item becomes
                            // current, and BOF and EOF report whether any items exist.
                            SetToEnd();
                            CurrentItem = LastItem;
                            FBOF = (IntPtr)FirstItem == IntPtr.Zero;
                            FEOF = (IntPtr)LastItem == IntPtr.Zero;
                        }
                    }
                    else {
                        base.InsertRecord(RecBuf);
                    }
                }
            }
        }

        public override void UpdateRecord(IntPtr RecBuf) {
            base.UpdateRecord(RecBuf);
            // With FroAfterUpdate on a server cursor, the row is fetched again from FBookmarkValue
            // after the update.
            if (((Byte)FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)FCursorType)) != 0) && FroAfterUpdate) FetchToBookmarkValue(false);
        }

        /// <summary>
        /// Deletes through the provider and removes the local record, marks dynamic and base-table
        /// counts unknown (-1), then fetches forward to find a new current row and, if none comes,
        /// fetches backward.
        /// </summary>
        public override unsafe void DeleteRecord() {
            if ((FIRowsetUpdate != null) || (((Byte)FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)FCursorType)) != 0) && !FCursorUpdate)) {
                InternalDelete();
                RemoveRecord();
                if ((FCursorType >= TMSCursorType.ctDynamic) && (FCursorType <= TMSCursorType.ctBaseTable)) FRecordCount = -1;
                Fetch(false);
                CurrentItem = FirstItem;
                if ((IntPtr)CurrentItem == IntPtr.Zero) {
                    Fetch(true);
                    CurrentItem = FirstItem;
                }
            }
            else base.DeleteRecord();

        }

        public override void SetIndexFieldNames(String Value) {
            // Local index sorting is refused for server cursors unless CachedUpdates is on.
            if (ServerCursorUsed() && !CachedUpdates)
                Db.DatabaseError("Local sorting is not compatible with server cursor types", null);
            base.SetIndexFieldNames(Value);
        }

        public override bool IsCaseSensitive() {
            // Always reports case-insensitive.
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// For types 13, 14, 30 and 100, a blob with rollback enabled is created only when WithBlob
        /// is set and stored through SetObject with the 1-based field number; other types use the
        /// base class.
        /// </summary>
        public override void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob) {
            TFieldDesc FDesc = Fields[FieldIndex];
            switch (FDesc.DataType) {
                case 13:
                case 14:
                case 30:
                case 100:
                    if (!WithBlob) break;
                    TSharedObject LObj = new TBlob(false);
                    (LObj as TBlob).EnableRollback();
                    SetObject((ushort)(FieldIndex + 1), RecBuf, LObj);
                    break;
                default:
                    base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
                    break;
            }
        }

        public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob) {
            base.CreateComplexFields(RecBuf, WithBlob);
            if (WithBlob) {
                for (int i = 0, t1 = FieldCount - 1; i <= t1; i++) {
                    TFieldDesc FDesc = Fields[i];
                    // Marks the blob Unicode either for a non-calculated type 14 or 30 field whose
                    // SubDataType has bit 0x8000, or for any type 100 field; DefineField sets that
                    // bit for OLE DB types 130 and 141.
                    if ((FDesc.FieldDescKind != TFieldDescKind.fdkCalculated) && ((FDesc.DataType == 14) || (FDesc.DataType == 30)) && ((FDesc.SubDataType & 0x8000) != 0) || (FDesc.DataType == 100)) {
                        TBlob LBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FDesc.Offset)) as TBlob;
                        LBlob.IsUnicode = true;
                    }
                }
            }
        }

        /// <summary>
        /// Type 100 fields get an extra release after the base class. Their slot is zeroed only
        /// when the object's reference count was 1 before Free.
        /// </summary>
        public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob) {
            base.FreeComplexFields(RecBuf, WithBlob);
            for (int i = 0, t1 = FieldCount - 1; i <= t1; i++) {
                TFieldDesc FDesc = Fields[i];
                if ((FDesc.FieldDescKind != TFieldDescKind.fdkCalculated) && (FDesc.DataType == 100)) {
                    if (WithBlob) {
                        IntPtr iPtr = Marshal.ReadIntPtr(RecBuf, FDesc.Offset);
                        TSharedObject LObj = MemUtils.GetGCHandleTarget(iPtr) as TSharedObject;
                        bool DoFree = (LObj != null) && (LObj.RefCount == 1);
                        LObj.Free();
                        if (DoFree) Marshal.WriteIntPtr(RecBuf, FDesc.Offset, IntPtr.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Static and keyset cursors jump straight to the start with a 1-byte bookmark of value 1;
        /// dynamic cursors fetch backward until nothing more arrives. The bookmark settings return
        /// to 4-byte row bookmarks in finally, even if the fetch fails.
        /// </summary>
        public override void SetToBegin() {
            switch (CursorTypeForFetching()) {
                case TMSCursorType.ctStatic:
                case TMSCursorType.ctKeyset:
                    try {
                        FFetchFromBookmark = true;
                        FBookmarkSize = 1;
                        FBookmarkValue = 1;
                        Fetch(false);
                    }
                    finally {
                        FFetchFromBookmark = false;
                        FBookmarkSize = 4;
                    }
                    break;
                case TMSCursorType.ctDynamic:
                    do {
                    }
                    while (Fetch(true));
                    break;
            }
            base.SetToBegin();
        }

        /// <summary>
        /// Tests FCursorType rather than the fetching type. Static and keyset cursors jump to the
        /// end with the 1-byte bookmark value 2; every other type, dynamic included, fetches
        /// everything through FetchAll.
        /// </summary>
        public override void SetToEnd() {
            switch (FCursorType) {
                case TMSCursorType.ctStatic:
                case TMSCursorType.ctKeyset:
                    try {
                        FFetchFromBookmark = true;
                        FBookmarkSize = 1;
                        FBookmarkValue = 2;
                        Fetch(false);
                    }
                    finally {
                        FFetchFromBookmark = false;
                        FBookmarkSize = 4;
                    }
                    break;
                default:
                    FetchAll();
                    break;
            }
            base.SetToEnd();
        }

        public override void SetToBookmark(PRecBookmark Bookmark) {
            // For static and keyset cursors a bookmark's Order is a provider bookmark (set in
            // InitFetchedBlock), so the row is fetched again at it before the base positioning.
            switch (FCursorType) {
                case TMSCursorType.ctStatic:
                case TMSCursorType.ctKeyset:
                    FBookmarkValue = Bookmark.Order;
                    FetchToBookmarkValue(false);
                    break;
            }
            base.SetToBookmark(Bookmark);
        }

        /// <summary>
        /// Fetches starting exactly at FBookmarkValue, so it requires a server cursor.
        /// FFetchFromBookmark is cleared in finally even when Fetch throws.
        /// </summary>
        public bool FetchToBookmarkValue(bool FetchBack = false) {
            if (!ServerCursorUsed()) Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7901);
            try {
                FFetchFromBookmark = true;
                return Fetch(FetchBack);
            }
            finally {
                FFetchFromBookmark = false;
            }
        }

        /// <summary>
        /// For static and keyset cursors, BookmarkCompareTable ranks null bookmarks. When it yields
        /// 2, the provider Order values decide: 5 against 3 gives 1, 3 against 3 gives 0, and 2
        /// against 3 gives -1. Other cursor types use the base comparison.
        /// </summary>
        public override int CompareBookmarks(PRecBookmark Bookmark1, PRecBookmark Bookmark2) {
            int Result = -1;
            switch (FCursorType) {
                case TMSCursorType.ctStatic:
                case TMSCursorType.ctKeyset:
                    Result = BookmarkCompareTable.RetCodes[(IntPtr)Bookmark1 == IntPtr.Zero ? 1 : 0, (IntPtr)Bookmark2 == IntPtr.Zero ? 1 : 0];
                    if (Result == 2) {
                        if (Bookmark1.Order >= Bookmark2.Order) {
                            if (Bookmark1.Order == Bookmark2.Order)
                                Result = 0;
                            else
                                Result = 1;
                        }
                        else {
                            Result = -1;
                        }
                    }

                    break;
                default:
                    Result = base.CompareBookmarks(Bookmark1, Bookmark2);
                    break;
            }

            return Result;
        }

        public override bool RowsReturn() {
            bool Result;
            // Before the command type is known, a pending result or an attached rowset is enough
            // to report that rows are returned.
            if (CommandType != TCommandType.ctUnknown)
                Result = base.RowsReturn();
            else if ((FCommand.FIUnknown != null) || (FIRowset != null))
                Result = true;
            else
                Result = false;
            return Result;
        }

        public IRowset GetIRowset() {
            return FIRowset;
        }

        public ICommandText GetICommandText() {
            return FCommand.FICommandText;
        }

        /// <summary>
        /// Attaches an externally obtained rowset: closes and unprepares first, marks it
        /// non-native, makes it read-only with flat buffers unless it is a base table, and sets the
        /// command to csExecuted so the first Fetch runs PrepareFetchState.
        /// </summary>
        public void SetIRowset(IRowset Rowset, bool IsColumnsRowset) {
            this.Close();
            this.UnPrepare();
            FIRowset = Rowset;
            FNativeRowset = false;
            if (FCursorType != TMSCursorType.ctBaseTable) {
                FReadOnly = true;
                FFlatBuffers = true;
            }
            FCommand.FCursorState = TCursorState.csExecuted;
            CommandType = TCommandType.ctUnknown;
            FIsColumnsRowset = IsColumnsRowset;
        }

        /// <summary>
        /// Skips results that carry no rowset until one does, hands that result and its row count
        /// to Dest, and clears it here so only Dest holds it. Dest's FIUnknownIsAssigned makes its
        /// ExecCommand treat the result as already executed.
        /// </summary>
        public void AssignToNextResult(TOLEDBRecordSet Dest) {
            // The loop ends when a result appears or no multiple-results object remains; in the
            // second case the error below is raised.
            while ((FCommand.FIMultipleResults != null) && (FCommand.FIUnknown == null))
                FCommand.GetNextResult(out FCommand.FIUnknown, out FCommand.FRowsAffected, null);
            if (FCommand.FIUnknown == null)
                Db.DatabaseError("Query does not return next result set", null);
            if (Dest == null)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9131);
            Dest.FCommand.FIUnknown = FCommand.FIUnknown;
            Dest.FCommand.FRowsAffected = FCommand.FRowsAffected;
            Dest.FIUnknownIsAssigned = true;
            FCommand.FIUnknown = null;
        }

        /// <summary>
        /// Answers the properties this class stores itself, forwards 45 and 1037 to the command,
        /// and passes every other id to the base class, whose answer is returned.
        /// </summary>
        public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value) {
            bool result = true;
            switch (Prop) {
                case 23: { Value = FRecordCount; break; }
                case 44: { Value = FReadOnly; break; }
                case 45: { FCommand.GetProp(45, ref Value); break; }
                case 1008:
                    Value = FUniqueRecords;
                    break;
                case 1009:
                    Value = FCursorType;
                    break;
                case 1012:
                    Value = FCursorUpdate;
                    break;
                case 1013:
                    Value = FLockClearMultipleResults;
                    break;
                case 1037:
                    FCommand.GetProp(1037, ref Value);
                    break;
                case 1066:
                    Value = FDisableMultipleResults;
                    break;
                default: result = base.GetProp(Prop, ref Value); break;
            }

            return result;
        }

        /// <summary>
        /// Stores or forwards the known ids. Changing property 44 or 1008 recomputes
        /// FRequestSQLObjects, and choosing a server cursor type through 1009 also turns FetchAll
        /// off. Unknown ids go to the base class.
        /// </summary>
        public override bool SetProp(int Prop, [Elrevia.Vcl.Variant] object Value) {
            bool result = true;
            switch (Prop) {
                case 44:
                    FReadOnly = Convert.ToBoolean(Value);
                    FRequestSQLObjects = FUniqueRecords || !FReadOnly;
                    break;
                case 45: { FCommand.SetProp(45, Value); break; }
                case 55: { FroAfterUpdate = Convert.ToBoolean(Value); break; }
                case 1008:
                    FUniqueRecords = Convert.ToBoolean(Value);
                    FRequestSQLObjects = FUniqueRecords || !FReadOnly;
                    break;
                case 1009:
                    FCursorType = (TMSCursorType)Value;
                    if ((Byte)FCursorType < 8 && ((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)FCursorType)) != 0)
                        FFetchAll = false;
                    break;
                case 1010:
                    FRequestSQLObjects = Convert.ToBoolean(Value);
                    break;
                case 1012:
                    FCursorUpdate = Convert.ToBoolean(Value);
                    break;
                case 1013:
                    FLockClearMultipleResults = Convert.ToBoolean(Value);
                    break;
                case 1015:
                    {
                        if (FCommand == null)
                            Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11448);
                        // Property 1015 sets the command timeout directly on FCommand, which must
                        // exist.
                        FCommand.FCommandTimeout = Convert.ToInt32(Value);
                        break;
                    }
                case 1022:
                    FWideStrings = Convert.ToBoolean(Value);
                    break;
                case 1034:
                    FCommand.SetProp(1034, Value);
                    break;
                case 1035:
                    FCommand.SetProp(1035, Value);
                    break;
                case 1036:
                    FCommand.SetProp(1036, Value);
                    break;
                case 1037:
                    FCommand.SetProp(1037, Value);
                    break;
                case 1055: { FWideMemos = Convert.ToBoolean(Value); break; }
                case 1066:
                    {
                        FDisableMultipleResults = Convert.ToBoolean(Value);
                        break;
                    }
                case 1067:
                    FBaseTableName = Convert.ToString(Value);
                    break;
                case 1068:
                    FBulkExecuting = Convert.ToBoolean(Value);
                    break;
                default:
                    result = base.SetProp(Prop, Value);
                    break;
            }

            return result;
        }

        [Browsable(false)]
        public bool NativeRowset { get { return FNativeRowset; } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCursorTypeChangedProc get_CursorTypeChanged() {
            return FCursorTypeChanged;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_CursorTypeChanged(TCursorTypeChangedProc Value) {
            FCursorTypeChanged = Value;
        }
        /// <summary>
        /// The event holds a single handler: add replaces any previous one, and remove clears it
        /// only when the same delegate is passed.
        /// </summary>
        [Browsable(false)]
        public event TCursorTypeChangedProc CursorTypeChanged { [MethodImpl(MethodImplOptions.Synchronized)] add { set_CursorTypeChanged(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if ((object)get_CursorTypeChanged() == (object)value) set_CursorTypeChanged(null); } }
        [Browsable(false)]
        public TOLEDBThreadWrapper FetchExecutor { get { return FFetchExecutor; } }

        /// <summary>
        /// While a background FetchAll is in progress, the worker is resumed and waited for so all
        /// rows are present before sorting; afterwards any remaining executor is resumed again.
        /// </summary>
        public override void SortItems() {
            if ((FFetchExecutor != null) && (FCommand.GetCursorState() == TCursorState.csFetchingAll))
            {
                FFetchExecutor.Resume();
                FFetchExecutor.WaitFor();
            }
            base.SortItems();
            if (FFetchExecutor != null)
                FFetchExecutor.Resume();
        }

        /// <summary>
        /// Creates a one-item block when none exists. The item is unlinked, carries flag 221 (which
        /// FreeComplexFieldsInBlock skips), and becomes the free item of a block with zero used
        /// items; AppendItem then returns the item that becomes current.
        /// </summary>
        private static unsafe void InitEmptyBuffer(TOLEDBRecordSet Self) {
            if ((IntPtr)Self.BlockMan.FirstBlock != IntPtr.Zero)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7729);
            PBlockHeader Block = default(PBlockHeader);
            Self.BlockMan.AllocBlock(ref Block, 1);
            PItemHeader Item = (PItemHeader)MemUtils.PtrOffset((IntPtr)Block, sizeof(TBlockHeader));
            Item.Prev = (PItemHeader)IntPtr.Zero;
            Item.Next = (PItemHeader)IntPtr.Zero;
            Item.Block = Block;
            Item.Flag = 221;
            Self.BlockMan.FirstFree = Item;
            Block.UsedItems = 0;
            Self.CurrentItem = Self.AppendItem();
        }

        /// <summary>
        /// Posts the record to the provider block by block. Each accessor block goes through
        /// SetData on the held row, or through InsertRow when no row is held yet, which stores the
        /// new handle in FHRow; from then on the handle is accessible, so later blocks of the same
        /// insert update that row. A failure rolls back when a row was reached, and success
        /// commits.
        /// </summary>
        private static void SubmitRowChanges(ref StreamAppendState RU, TOLEDBRecordSet Self, uint Row, IntPtr pRec) {
            FetchBlockInfo BlockInfo = default(FetchBlockInfo);
            BlockInfo.pRec = pRec;
            InitFetchBlockInfo(ref BlockInfo, Self);
            BlockInfo.FetchBlockOffset = 0;
            try {
                int Res;
                bool NeedToPost;
                TAccessorBlock[] Blocks = Self.FFetchAccessorData.AccessorBlocks;
                int Count = Blocks != null ? Blocks.Length : 0;
                for (int i = 0; i < Count; i++) {
                    int[] FieldNums = Self.FFetchAccessorData.AccessorBlocks[i].FieldNums;
                    // Outside default result sets each accessor block must hold exactly one field.
                    if ((FieldNums != null ? FieldNums.Length : 0) != 1 && Self.FCursorType != TMSCursorType.ctDefaultResultSet)
                        Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8441);
                    // When appending on a non-default cursor, a null field is not posted unless
                    // its block is a BLOB block; updates and default result sets post every block.
                    if (Self.FCursorType == TMSCursorType.ctDefaultResultSet || !RU.IsAppend || !Self.GetNull((ushort)(Self.FFetchAccessorData.AccessorBlocks[i].FieldNums[0] + 1), BlockInfo.pRec) || Self.FFetchAccessorData.AccessorBlocks[i].BlockType == TAccessorBlockType.abBLOB) {
                        switch (Self.FFetchAccessorData.AccessorBlocks[i].BlockType) {
                            case TAccessorBlockType.abOrdinary:
                            case TAccessorBlockType.abBLOB:
                                // A blob field is wrapped in a stream, and when the blob needs no
                                // posting (see WrapBlobInStream), the whole block is skipped.
                                PrepareBlobField(ref BlockInfo, ref RU, Self, Self.FFetchAccessorData.AccessorBlocks[i], out NeedToPost);
                                if (NeedToPost) {
                                    if (Self.FHRowAccessible)
                                        Res = Self.FIRowsetUpdate.SetData(Self.FHRow, Self.FFetchAccessorData.AccessorBlocks[i].hAcc, BlockInfo.pRec);
                                    else
                                        Res = Self.FIRowsetUpdate.InsertRow(0, Self.FFetchAccessorData.AccessorBlocks[i].hAcc, BlockInfo.pRec, out Self.FHRow);
                                    // AnalyzeFieldsStatus turns the per-field statuses in the
                                    // record into the error text.
                                    Self.Check(Res, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), BlockInfo.pRec);
                                    Self.FHRowAccessible = true;
                                }
                                break;
                            case TAccessorBlockType.abFetchBlock:
                                // Fetch-block fields travel through FFetchBlock: statuses are
                                // copied in, the values serialized, and after the provider call
                                // its statuses are copied back into the record before the result
                                // is checked.
                                TransferFieldStatuses(ref BlockInfo, Self, true);
                                WriteFetchBlock(ref BlockInfo, Self, Self.FFetchAccessorData.AccessorBlocks[i]);
                                if (Self.FHRowAccessible)
                                    Res = Self.FIRowsetUpdate.SetData(Self.FHRow, Self.FFetchAccessorData.AccessorBlocks[i].hAcc, Self.FFetchBlock);
                                else
                                    Res = Self.FIRowsetUpdate.InsertRow(0, Self.FFetchAccessorData.AccessorBlocks[i].hAcc, Self.FFetchBlock, out Self.FHRow);
                                TransferFieldStatuses(ref BlockInfo, Self, false);
                                Self.Check(Res, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), BlockInfo.pRec);
                                Self.FHRowAccessible = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception E) {
                Elrevia.Delphi.Units.System.ExceptionObject = E;
                if (Self.FHRowAccessible)
                    Self.RowsetUpdateRollback();
                throw;
            }
            if (Self.FHRowAccessible)
                Self.RowsetUpdateCommit();
        }

        /// <summary>
        /// NeedToPost stays true for blocks without a blob field and for null blobs; only a
        /// non-null blob can turn it off.
        /// </summary>
        private static void PrepareBlobField(ref FetchBlockInfo BlockInfo, ref StreamAppendState RU, TOLEDBRecordSet Self, TAccessorBlock AccessorBlock, out bool NeedToPost) {
            NeedToPost = true;
            if (AccessorBlock.BlobFieldNum != -1) {
                TFieldDesc BlobField = Self.Fields[AccessorBlock.BlobFieldNum];
                IntPtr pValue = MemUtils.PtrOffset(BlockInfo.pRec, BlobField.Offset);
                if (!Self.GetNull((ushort)(AccessorBlock.BlobFieldNum + 1), BlockInfo.pRec))
                    WrapBlobInStream(ref BlockInfo, ref RU, Self, ref NeedToPost, BlobField, pValue);
            }
        }

        /// <summary>
        /// Replaces the blob handle in the record copy with a COM stream over the blob, and writes
        /// the stream length into the 4 bytes after the pointer, which DefineField reserves for
        /// editable record sets. This happens only when the blob can roll back or the cursor is a
        /// default result set.
        /// </summary>
        private static unsafe void WrapBlobInStream(ref FetchBlockInfo BlockInfo, ref StreamAppendState RU, TOLEDBRecordSet Self, ref bool NeedToPost, TFieldDesc BlobField, IntPtr pValue) {
            TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(pValue)) as TBlob;
            NeedToPost = Blob.CanRollback() || Self.FCursorType == TMSCursorType.ctDefaultResultSet;
            if (NeedToPost) {
                TOLEDBStream Stream = new TOLEDBStream(Blob, RU.StreamList);
                IntPtr pStream = Marshal.GetIUnknownForObject(Stream);
                // A further reference is added after GetIUnknownForObject, and the stream also
                // registers itself in RU.StreamList, which InternalAppendOrUpdate frees.
                Marshal.AddRef(pStream);
                Marshal.WriteIntPtr(pValue, pStream);
                Marshal.WriteInt32(BlockInfo.pRec, BlobField.Offset + sizeof(IntPtr), (int)Stream.Size);
            }
        }

        /// <summary>
        /// Serializes one accessor block's fetch-block fields into FFetchBlock. Each entry has a
        /// 4-byte status slot before the data, and IncFetchBlockOffset advances to the next entry.
        /// Type 19 values are written as OLE variants, and text blob types are copied up to 8000
        /// bytes and terminated.
        /// </summary>
        private static void WriteFetchBlock(ref FetchBlockInfo BlockInfo, TOLEDBRecordSet Self, TAccessorBlock AccessorBlock) {
            if (AccessorBlock.BlobFieldNum != -1)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8369);
            int ProviderVer = Self.ProviderPrimaryVer;
            int Count = AccessorBlock.FieldNums != null ? AccessorBlock.FieldNums.Length : 0;
            for (int i = 0; i < Count; i++) {
                int FieldNum = AccessorBlock.FieldNums[i];
                TFieldDesc Field = Self.Fields[FieldNum];
                if (OLEDBAccessUni.IsNeedFetchBlock(Field, ProviderVer)) {
                    IntPtr pValue = MemUtils.PtrOffset(BlockInfo.pRec, Field.Offset);
                    TSharedObject Obj;
                    IntPtr pData;
                    switch (Field.DataType) {
                        case 19:
                            Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(pValue)) as TSharedObject;
                            pData = MemUtils.PtrOffset(Self.FFetchBlock, BlockInfo.FetchBlockOffset + 4);
                            Marshal.WriteInt16(pData, (short)0);
                            MemUtils.SetOleVariant(pData, (Obj as TVariantObject).Value);
                            break;
                        case 14:
                        case 30:
                        case 100:
                            Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(pValue)) as TSharedObject;
                            pData = MemUtils.PtrOffset(Self.FFetchBlock, BlockInfo.FetchBlockOffset + 4);
                            int Len = 0;
                            if (!Self.GetNull((ushort)(FieldNum + 1), BlockInfo.pRec)) {
                                int Size = (int)(Obj as TBlob).Size;
                                // For example, a 12000-byte blob writes only its first 8000 bytes.
                                if (Size > 8000)
                                    Size = 8000;
                                if (Size > 0)
                                    Len = (int)(Obj as TBlob).Read(0, (uint)Size, pData);
                            }
                            // The terminator is written even when Len is 0 (null or empty);
                            // Unicode blobs get a second zero byte.
                            Marshal.WriteByte(pData, Len, (byte)0);
                            if ((Obj as TBlob).IsUnicode)
                                Marshal.WriteByte(pData, Len + 1, (byte)0);
                            break;
                        default:
                            Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8402);
                            break;
                    }
                    OLEDBAccessUni.IncFetchBlockOffset(ref BlockInfo.FetchBlockOffset, Field);
                }
            }
        }

        /// <summary>
        /// Copies statuses between the record and FFetchBlock for data fields that use the fetch
        /// block, walking fields in order with IncFetchBlockOffset. ToFBlock selects the direction:
        /// true before posting, false afterwards.
        /// </summary>
        private static void TransferFieldStatuses(ref FetchBlockInfo BlockInfo, TOLEDBRecordSet Self, bool ToFBlock) {
            uint Status;
            int Offset = 0;
            for (int i = 0, t1 = Self.Fields.Count - 1; i <= t1; i++) {
                if (Self.Fields[i].FieldDescKind == TFieldDescKind.fdkData && OLEDBAccessUni.IsNeedFetchBlock(Self.Fields[i], Self.ProviderPrimaryVer)) {
                    if (ToFBlock) {
                        Status = Self.GetStatus((ushort)i, BlockInfo.pRec);
                        Marshal.WriteInt32(Self.FFetchBlock, Offset, (int)Status);
                    }
                    else {
                        Status = (uint)Marshal.ReadInt32(Self.FFetchBlock, Offset);
                        Self.SetStatus((ushort)i, BlockInfo.pRec, Status);
                    }
                    OLEDBAccessUni.IncFetchBlockOffset(ref Offset, Self.Fields[i]);
                }
            }
        }

        /// <summary>
        /// Opens FBaseTableName directly through IOpenRowset on a new session instead of running a
        /// statement, with a fixed rowset property list, and attaches the result with SetIRowset.
        /// Writable opens also get IRowsetUpdate and switch to one-row fetching with flat buffers
        /// and no FetchAll.
        /// </summary>
        private static unsafe void OpenBaseTableRowset(TOLEDBRecordSet Self) {
            if (Self.DisconnectedMode && !Self.FReadOnly && Self.FCursorUpdate)
                Db.DatabaseError("DisconnectedMode not allowed for server cursors", null);
            object Unk;
            Self.FCommand.FConnection.Check(Self.FCommand.FConnection.GetIDBCreateSession().CreateSession(null, OleDbConstants.IID_IOpenRowset, out Unk), null, null, IntPtr.Zero);
            IOpenRowset RowsetOpener = Unk as IOpenRowset;
            IntPtr pTableID = Marshal.AllocHGlobal(sizeof(DBID));
            TDBIDAccessor TableID = new TDBIDAccessor(pTableID);
            TOLEDBPropertiesSet LProp = new TOLEDBPropertiesSet(Self.FCommand.FConnection, OleDbConstants.DBPROPSET_ROWSET);
            try {
                TableID.eKind = 2;
                // The name buffer holds NameLength UTF-16 characters plus a 2-byte terminator; for
                // example, a 5-character name needs 12 bytes.
                int NameLength = Self.FBaseTableName != null ? Self.FBaseTableName.Length : 0;
                TableID.pwszName = Marshal.AllocHGlobal((NameLength << 1) + 2);
                // The name passes through Encoding.Default before being converted to UTF-16 and
                // copied into the DBID name buffer.
                IntPtr pName = Marshal.StringToHGlobalUni(Encoding.Default.GetString(Encoding.Default.GetBytes(Self.FBaseTableName), 0, NameLength));
                try {
                    MemUtils.CopyBuffer(pName, TableID.pwszName, (NameLength << 1) + 2);
                }
                finally {
                    Marshal.FreeHGlobal(pName);
                }
                LProp.AddPropBool(14, true, false);
                LProp.AddPropBool(90, true, false);
                LProp.AddPropBool(89, true, false);
                LProp.AddPropBool(88, true, false);
                LProp.AddPropBool(87, true, false);
                LProp.AddPropBool(18, true, false);
                LProp.AddPropBool(99, true, false);
                LProp.AddPropBool(19, false, false);
                // The prCompact provider gets one extra integer property.
                if (Self.Provider == TOLEDBProvider.prCompact)
                    LProp.AddPropInt(71, 1);
                LProp.AddPropBool(35, true, false);
                LProp.AddPropBool(2, true, false);
                LProp.AddPropBool(123, Self.FRequestSQLObjects, false);
                // Property 134 follows the same writability condition as the update interface
                // below, with the third argument true for provider version 7.
                LProp.AddPropBool(134, !Self.FReadOnly && Self.FCursorUpdate, Self.ProviderPrimaryVer == 7);
                object Rowset = Unk;
                int Res = RowsetOpener.OpenRowset(null, pTableID, IntPtr.Zero, OleDbConstants.IID_IRowset, 1, LProp.InitPropSet, ref Rowset);
                Unk = Rowset;
                Self.FCommand.FConnection.Check(Res, null, null, IntPtr.Zero);
                // SetIRowset closes and unprepares, marks the rowset external and sets csExecuted;
                // FReadOnly is left unchanged because the cursor type is ctBaseTable.
                Self.SetIRowset(Unk as IRowset, false);
                Self.FWaitForFetchBreak = false;
                if (!Self.FReadOnly && Self.FCursorUpdate) {
                    object RowsetUpdate;
                    OLEDBAccessUni.QueryIntf(Self.FIRowset, typeof(IRowsetUpdate).TypeHandle, out RowsetUpdate);
                    Self.FIRowsetUpdate = RowsetUpdate as IRowsetChange;
                    Self.FFlatBuffers = true;
                    Self.FFetchAll = false;
                    Self.FFetchRows = 1;
                }
            }
            finally {
                // The property set, the name buffer, the DBID memory and its accessor are all
                // freed whether or not opening succeeded.
                LProp.Free();
                Marshal.FreeHGlobal(TableID.pwszName);
                Marshal.FreeHGlobal(pTableID);
                TableID.Free();
            }
        }

        /// <summary>
        /// Reads back the cursor type and read-only state the provider actually granted; a
        /// read-only difference counts only for updatable server cursors. When anything differs,
        /// the new values are stored and FCursorTypeChanged, which must be assigned, is called. If
        /// it throws, the pending result and multiple results are discarded before rethrowing.
        /// </summary>
        private static void ApplyActualCursorType(TOLEDBRecordSet Self) {
            ActualCursorInfo Info = default(ActualCursorInfo);
            Info.ActualCursorType = Self.FCursorType;
            Info.ActualSCReadOnly = Self.FReadOnly;
            GetActualCursorType(ref Info, Self);
            bool ReadOnlyChanged = ((Byte)Self.FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)Self.FCursorType)) != 0) && Self.FCursorUpdate && Self.FReadOnly != Info.ActualSCReadOnly;
            bool Changed = Self.FCursorType != Info.ActualCursorType || ReadOnlyChanged;
            if (Changed) {
                Self.FCursorType = Info.ActualCursorType;
                if (ReadOnlyChanged)
                    Self.FReadOnly = Info.ActualSCReadOnly;
                if (Self.FCursorTypeChanged == null)
                    Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8984);
                try {
                    Self.FCursorTypeChanged();
                }
                catch (Exception E) {
                    Elrevia.Delphi.Units.System.ExceptionObject = E;
                    Self.FCommand.FIUnknown = null;
                    Self.FCommand.ClearIMultipleResults();
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps one column's OLE DB type, flags, precision, scale and size to an internal DataType,
        /// then fills the descriptor's name, number, flags, Size (bytes reserved in the record),
        /// Length, Scale and SubDataType. It returns false for types with no mapping, which callers
        /// report as errors for native rowsets and skip for external ones.
        /// </summary>
        private static unsafe bool DefineField(TOLEDBRecordSet Self, string FieldName, string ActualFieldName, uint FieldNo, ushort OLEDBType, uint dwFlags, bool IsAutoIncrement, int Precision, int Scale, uint ColumnSize, bool LongStrings, TOLEDBFieldDesc Field) {
            ushort InternalType = 0;
            FieldFlagsInfo Info = default(FieldFlagsInfo);
            Info.Field = Field;
            Info.IsAutoIncrement = IsAutoIncrement;
            Info.dwFlags = dwFlags;
            Info.Field.SubDataType = 0;
            // Flag 128 of dwFlags goes to the converter and also decides pointer-slot storage for
            // the string and byte types below.
            bool Result = OLEDBAccessUni.ConvertOLEDBTypeToInternalFormat(OLEDBType, HasFlag(ref Info, 128), Self.FCommand.CalcEnableBCD(), Self.FCommand.CalcEnableFMTBCD(), Self.FCommand.FSensibleBCDMapping, Precision, Scale, Self.FWideStrings, Self.GetWideMemos(), false, ref InternalType, Self.DBMSPrimaryVer);
            if (Result) {
                // One combination forces internal type 11: native rowset, provider version below
                // 8, IsWindowsVista false, OldProvidersSupport true, provider not prCompact, and
                // OLE DB type 131 with precision 19.
                if (Self.FNativeRowset && Self.ProviderPrimaryVer < 8 && !OLEDBAccessUni.IsWindowsVista && OLEDBAccessUni.OldProvidersSupport && Self.Provider != TOLEDBProvider.prCompact && OLEDBType == 131 && Precision == 19)
                    InternalType = 11;
                Field.DataType = InternalType;
                // Native rowsets give unnamed columns generated names; external rowsets keep names
                // exactly as reported.
                if (Self.FNativeRowset)
                    Field.Name = GetUniqueFieldName(Self, FieldName);
                else
                    Field.Name = FieldName;
                if (!string.IsNullOrEmpty(ActualFieldName))
                    Field.ActualName = ActualFieldName;
                else
                    Field.ActualName = Field.Name;
                Field.FieldNo = (ushort)FieldNo;
                ApplyColumnFlags(Self, ref Info);
                switch (InternalType) {
                    case 10:
                        Field.Size = 2;
                        break;
                    case 2:
                        Field.Size = 1;
                        if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer))
                            Field.SubDataType = 2;
                        break;
                    case 9:
                        if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer) && OLEDBType == 17)
                            Field.SubDataType = 2;
                        Field.Size = 2;
                        break;
                    case 3:
                        Field.Size = 2;
                        break;
                    case 4:
                    case 24:
                        Field.Size = 4;
                        break;
                    case 11:
                        Field.Size = 8;
                        if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer) && OLEDBType == 21)
                            Field.SubDataType = 25;
                        break;
                    case 5:
                    case 27:
                    case 28:
                        if (InternalType == 5) {
                            Field.Size = 8;
                            Field.Scale = (ushort)Scale;
                            Field.Length = (ushort)Precision;
                            if (OLEDBType == 4) {
                                Field.Length = 7;
                                if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer))
                                    Field.SubDataType = 1;
                            }
                            else if (OLEDBType == 5)
                                Field.Length = 15;
                        }
                        else if (InternalType == 27) {
                            Field.Size = sizeof(Elrevia.Delphi.Currency);
                            Field.Scale = (ushort)Scale;
                            Field.Length = (ushort)Precision;
                        }
                        else {
                            // Size is precision plus two bytes, with a minimum of 37: precision 38
                            // gives 40, and precision 20 gives 37. Length is then capped at 32 and
                            // Scale at Length.
                            if (Precision < 34)
                                Field.Size = 37;
                            else
                                Field.Size = Precision + 1 + 1;
                            Field.Scale = (ushort)Scale;
                            Field.Length = (ushort)Precision;
                            if (Field.Length > 32)
                                Field.Length = 32;
                            if (Field.Scale > Field.Length)
                                Field.Scale = Field.Length;
                        }
                        // OLE DB type 131 outside server cursors is tagged SubDataType 24, which
                        // GetAccessorBlockIndex checks for the Compact edition.
                        if (OLEDBType == 131 && !Self.ServerCursorUsed())
                            Field.SubDataType = 24;
                        break;
                    case 12:
                        Field.Size = 8;
                        Field.Scale = (ushort)Scale;
                        Field.Length = (ushort)Precision;
                        break;
                    case 8:
                        if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer))
                            Field.Size = sizeof(DBTIMESTAMP);
                        else
                            Field.Size = sizeof(Elrevia.Delphi.TDateTime);
                        break;
                    case 6:
                    case 7:
                        Field.Size = sizeof(Elrevia.Delphi.TDateTime);
                        break;
                    case 29:
                        // Room for 38 characters plus a terminator; ConvertRowValues writes a
                        // braced text form of the value into this slot.
                        Field.Length = 38;
                        Field.Size = Field.Length + 1;
                        break;
                    case 1:
                    case 14:
                    case 25:
                    case 30:
                    case 100:
                        // Three layouts. Flag 128 gives a pointer slot, plus 4 length bytes for
                        // editable sets. A column over 255 characters without LongStrings becomes
                        // type 30 or 14 with the same slot. Otherwise the data is inline with a
                        // terminator, for example 51 bytes for 50 characters, or 102 for type 25.
                        Field.Length = 0;
                        if (HasFlag(ref Info, 128)) {
                            Field.SubDataType = 22;
                            Field.Size = sizeof(IntPtr);
                            if (!Self.FReadOnly)
                                Field.Size = (ushort)(Field.Size + 4);
                        }
                        else if (!LongStrings && ColumnSize > 255) {
                            if (InternalType == 25)
                                Field.DataType = 30;
                            else
                                Field.DataType = 14;
                            Field.Size = sizeof(IntPtr);
                            if (!Self.FReadOnly)
                                Field.Size = (ushort)(Field.Size + 4);
                        }
                        else {
                            Field.Length = (ushort)ColumnSize;
                            if (InternalType == 25)
                                Field.Size = (ushort)((ColumnSize + 1) << 1);
                            else
                                Field.Size = (ushort)(ColumnSize + 1);
                            // On a non-flat default result set, inline strings of 32 bytes or more
                            // become pointer slots of type 20 or 26, which ReadFetchBlockValues
                            // fills from the string heap.
                            if (!Self.FFlatBuffers && Field.Size >= 32 && Self.FCursorType == TMSCursorType.ctDefaultResultSet) {
                                Field.Size = sizeof(IntPtr);
                                if (InternalType == 1)
                                    Field.DataType = 20;
                                else
                                    Field.DataType = 26;
                            }
                        }
                        // OLE DB types 130 and 141 set bit 0x8000, which GetColumnString,
                        // GetRowData and CreateComplexFields read as Unicode.
                        if (OLEDBType == 130 || OLEDBType == 141)
                            Field.SubDataType = (ushort)(Field.SubDataType | 0x8000);
                        break;
                    case 13:
                    case 21:
                    case 22:
                        // Flag 128 or OLE DB type 132 gives a pointer slot (plus 4 bytes when
                        // editable), and type 132 is tagged SubDataType 23. Otherwise fixed
                        // columns are inline (plus 4 when editable), and variable ones are either
                        // inline as type 22 with a 2-byte prefix and 4 trailing bytes, or type 23
                        // pointers when large on a non-flat default result set.
                        if (HasFlag(ref Info, 128) || OLEDBType == 132) {
                            Field.Size = sizeof(IntPtr);
                            if (!Self.FReadOnly)
                                Field.Size = (ushort)(Field.Size + 4);
                            if (!HasFlag(ref Info, 128))
                                Field.Length = (ushort)ColumnSize;
                            if (OLEDBType == 132)
                                Field.SubDataType = 23;
                        }
                        else {
                            Field.Length = (ushort)ColumnSize;
                            if (Field.Fixed) {
                                if (Self.FReadOnly)
                                    Field.Size = Field.Length;
                                else
                                    Field.Size = (ushort)(Field.Length + 4);
                            }
                            else if (Self.FFlatBuffers || ColumnSize < 32 || Self.FCursorType != TMSCursorType.ctDefaultResultSet) {
                                Field.DataType = 22;
                                // For example, Length 10 gives 16 bytes: the prefix, 10 data bytes
                                // and the 4-byte length the provider writes, which
                                // ConvertRowValues moves into the prefix.
                                Field.Size = (ushort)(2 + Field.Length + 4);
                            }
                            else {
                                Field.DataType = 23;
                                Field.Size = (ushort)(sizeof(IntPtr) + 4);
                            }
                        }
                        break;
                    case 19:
                        Field.Size = sizeof(IntPtr);
                        break;
                    default:
                        // Any internal type without a layout here is treated as unmappable.
                        Result = false;
                        break;
                }
            }
            return Result;
        }

        private static bool HasFlag(ref FieldFlagsInfo Info, uint Flag) {
            return (Info.dwFlags & Flag) != 0;
        }

        /// <summary>
        /// Derives Fixed, IsKey, Required (flag 32 absent), the timestamp flag and ReadOnly
        /// (neither flag 4 nor 8) from the column flags. For native rowsets that are not server
        /// cursors, a field the provider reports as read-only stays read-only only when it is a
        /// timestamp or auto-increment.
        /// </summary>
        private static void ApplyColumnFlags(TOLEDBRecordSet Self, ref FieldFlagsInfo Info) {
            Info.Field.Fixed = HasFlag(ref Info, 16);
            Info.Field.IsKey = HasFlag(ref Info, 32768);
            Info.Field.Required = !HasFlag(ref Info, 32);
            Info.Field.FIsTimestamp = HasFlag(ref Info, 512);
            Info.Field.ReadOnly = !(HasFlag(ref Info, 4) || HasFlag(ref Info, 8));
            if (Self.FNativeRowset) {
                if (!(((Byte)Self.FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)Self.FCursorType)) != 0)) && Info.Field.ReadOnly)
                    Info.Field.ReadOnly = Info.Field.FIsTimestamp || Info.IsAutoIncrement;
            }
            Info.Field.IsAutoIncrement = Info.IsAutoIncrement;
        }

        /// <summary>
        /// Unnamed columns get UniqueFieldNamePrefix plus the first counter from 1 that no existing
        /// field uses; if the prefix with 1 exists, 2 is tried, and so on.
        /// </summary>
        private static string GetUniqueFieldName(TOLEDBRecordSet Self, string FieldName) {
            string Result;
            if (string.IsNullOrEmpty(FieldName)) {
                int i = 1;
                do {
                    Result = OLEDBAccessUni.UniqueFieldNamePrefix + SysUtils.IntToStr(i);
                    i++;
                }
                while (Self.FindField(Result) != null);
            }
            else
                Result = FieldName;
            return Result;
        }

        /// <summary>
        /// ByInfo reads plain column info; otherwise the columns rowset is read. For an external
        /// columns rowset, descriptors are cached on the connection after the first read and copied
        /// from there on later reads. If copying fails, or when running inside a library, the cache
        /// is freed immediately.
        /// </summary>
        private static void ReadColumnsInfo(TOLEDBRecordSet Self, object IUnk, bool ByInfo) {
            UnknownHolder Holder = default(UnknownHolder);
            Holder.IUnk = IUnk;
            if (ByInfo) {
                if (Self.FNativeRowset || !Self.FIsColumnsRowset)
                    ReadColumnsInfoFromInterface(ref Holder, Self);
                else {
                    TOLEDBConnection Connection = Self.FCommand.FConnection;
                    if (Connection.FColumnsRowsetFieldDescs != null)
                        TOLEDBConnection.AssignFieldDescs(Elrevia.Delphi.Units.System.GetClassReference(Connection) as TOLEDBConnection.ConnectionSelfType, Connection.FColumnsRowsetFieldDescs, Self.FFields);
                    else {
                        ReadColumnsInfoFromInterface(ref Holder, Self);
                        Connection.FColumnsRowsetFieldDescs = new TFieldDescs();
                        try {
                            try {
                                TOLEDBConnection.AssignFieldDescs(Elrevia.Delphi.Units.System.GetClassReference(Connection) as TOLEDBConnection.ConnectionSelfType, Self.FFields, Connection.FColumnsRowsetFieldDescs);
                            }
                            catch (Exception E) {
                                Elrevia.Delphi.Units.System.ExceptionObject = E;
                                object Descs = Connection.FColumnsRowsetFieldDescs;
                                SysUtils.FreeAndNil(ref Descs);
                                Connection.FColumnsRowsetFieldDescs = Descs as TFieldDescs;
                                throw;
                            }
                        }
                        finally {
                            if (Elrevia.Delphi.Units.System.IsLibrary()) {
                                object Descs = Connection.FColumnsRowsetFieldDescs;
                                SysUtils.FreeAndNil(ref Descs);
                                Connection.FColumnsRowsetFieldDescs = Descs as TFieldDescs;
                            }
                        }
                    }
                }
            }
            else
                ReadColumnsRowset(ref Holder, Self);
        }

        /// <summary>
        /// Gets IColumnsInfo from the result, converts each DBCOLUMNINFO through DefineField, and
        /// adds fields in column order; a column with FieldNo 0 is kept back as the hidden bookmark
        /// field and appended last. The COM buffers are freed in finally.
        /// </summary>
        private static void ReadColumnsInfoFromInterface(ref UnknownHolder Holder, TOLEDBRecordSet Self) {
            uint cColumns = 0;
            if (Holder.IUnk != null) {
                object Intf;
                OLEDBAccessUni.QueryIntf(Holder.IUnk, typeof(IColumnsInfo).TypeHandle, out Intf);
                IColumnsInfo ColumnsInfo = Intf as IColumnsInfo;
                if (ColumnsInfo == null)
                    Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9619);
                IntPtr rgColumnInfo;
                IntPtr pStringsBuffer = IntPtr.Zero;
                Self.Check(ColumnsInfo.GetColumnInfo(ref cColumns, out rgColumnInfo, out pStringsBuffer), null, IntPtr.Zero);
                if (Self.FNativeRowset) {
                    // For native rowsets with unique records on newer providers, the value of
                    // rowset property 258 is added to the column count.
                    if (Self.ProviderPrimaryVer >= 8 || OLEDBAccessUni.IsWindowsVista || !OLEDBAccessUni.OldProvidersSupport) {
                        if (Self.FUniqueRecords)
                            cColumns += GetUniqueRecordsProperty(Self);
                    }
                }
                if (cColumns > 0) {
                    try {
                        TOLEDBFieldDesc BookmarkField = null;
                        IntPtr pColumnInfo = rgColumnInfo;
                        for (uint i = 0; i < cColumns; i++) {
                            if (pColumnInfo == IntPtr.Zero)
                                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9637);
                            DBCOLUMNINFO ColumnInfo = (DBCOLUMNINFO)Marshal.PtrToStructure(pColumnInfo, typeof(DBCOLUMNINFO));
                            TOLEDBFieldDesc Field = new TOLEDBFieldDesc();
                            try {
                                string ActualName;
                                // Ids of kind 2 carry the name in uName; other kinds fall back to
                                // pwszName.
                                if (ColumnInfo.columnid.eKind == 2)
                                    ActualName = Marshal.PtrToStringUni(ColumnInfo.columnid.uName);
                                else
                                    ActualName = ColumnInfo.pwszName;
                                // A reported scale of 255 is treated as 0.
                                if (ColumnInfo.bScale == 255)
                                    ColumnInfo.bScale = 0;
                                if (DefineField(Self, ColumnInfo.pwszName, ActualName, ColumnInfo.iOrdinal, ColumnInfo.wType, ColumnInfo.dwFlags, false, ColumnInfo.bPrecision, ColumnInfo.bScale, ColumnInfo.ulColumnSize, Self.FLongStrings, Field)) {
                                    // For base tables every field is linked to a single table
                                    // entry named FBaseTableName, which is added on first use.
                                    if (Self.FCursorType == TMSCursorType.ctBaseTable) {
                                        if (string.IsNullOrEmpty(Self.FBaseTableName))
                                            Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9667);
                                        TCRTableInfo TableInfo = Self.TablesInfo.FindByName(Self.FBaseTableName);
                                        Self.TablesInfo.BeginUpdate();
                                        try {
                                            if (TableInfo == null) {
                                                TableInfo = Self.TablesInfo.Add();
                                                TableInfo.TableName = Self.FBaseTableName;
                                                TableInfo.TableAlias = "";
                                            }
                                        }
                                        finally {
                                            Self.TablesInfo.EndUpdate();
                                        }
                                        Field.TableInfo = TableInfo;
                                    }
                                    // FieldNo 0 marks the bookmark column. It is hidden, appended
                                    // only after all other fields so it ends up last in Fields,
                                    // and FBookmarkOffset goes back to -1 so InitFetchedBlock
                                    // computes it again.
                                    if (Field.FieldNo > 0)
                                        Self.FFields.Add(Field);
                                    else {
                                        Field.Hidden = true;
                                        BookmarkField = Field;
                                        Self.FBookmarkOffset = -1;
                                    }
                                }
                                else if (Self.FNativeRowset)
                                    Db.DatabaseErrorFmt("Unknown field type \"%s\" (OLE DB code = %Xh)", new object[] { ColumnInfo.pwszName, ColumnInfo.wType }, null);
                                else
                                    Field.Free();
                            }
                            catch (Exception E) {
                                Elrevia.Delphi.Units.System.ExceptionObject = E;
                                Field.Free();
                                BookmarkField.Free();
                                throw;
                            }
                            // Advances by the marshalled size of DBCOLUMNINFO to reach the next
                            // column.
                            pColumnInfo = MemUtils.PtrOffset(pColumnInfo, Marshal.SizeOf(typeof(DBCOLUMNINFO)));
                        }
                        if (BookmarkField != null)
                            Self.FFields.Add(BookmarkField);
                    }
                    finally {
                        OLEDBAccessUni.FreeCoMem(rgColumnInfo);
                        OLEDBAccessUni.FreeCoMem(pStringsBuffer);
                    }
                }
            }
        }

        /// <summary>
        /// Reads rowset property 258 from the command's properties; GetProperties fills Values,
        /// whose first entry is converted to uint.
        /// </summary>
        private static uint GetUniqueRecordsProperty(TOLEDBRecordSet Self) {
            TOLEDBPropertiesGet PropGet = new TOLEDBPropertiesGet(Self.FCommand.FConnection, OleDbConstants.DBPROPSET_ROWSET);
            object[] Values = null;
            try {
                PropGet.AddPropId(258);
                PropGet.GetProperties(Self.FCommand.FICommandProperties, ref Values);
            }
            finally {
                PropGet.Free();
            }
            return Convert.ToUInt32(Values[0]);
        }

        /// <summary>
        /// Reads full column metadata through IColumnsRowset. A helper record set cached on the
        /// connection reads the columns rowset, and each of its rows becomes a field via
        /// DefineField plus base catalog, schema, table, XML schema collection and UDT details,
        /// linked to a TablesInfo entry. For prCompact a second query marks key and auto-increment
        /// fields, and finally table names and aliases are parsed from the SQL.
        /// </summary>
        private static void ReadColumnsRowset(ref UnknownHolder Holder, TOLEDBRecordSet Self) {
            ColumnsBufferInfo Info = default(ColumnsBufferInfo);
            object ColumnNameValue = null;
            if (Holder.IUnk != null) {
                // This path is only for native rowsets with FRequestSQLObjects set.
                if (!Self.FRequestSQLObjects || !Self.FNativeRowset)
                    Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9955);
                object Intf;
                OLEDBAccessUni.QueryIntf(Holder.IUnk, typeof(IColumnsRowset).TypeHandle, out Intf);
                IColumnsRowset ColumnsRowset = Intf as IColumnsRowset;
                object RowsetUnk;
                Self.Check(ColumnsRowset.GetColumnsRowset(null, 0, IntPtr.Zero, OleDbConstants.IID_IRowset, 0, IntPtr.Zero, out RowsetUnk), null, IntPtr.Zero);
                IRowset Rowset = RowsetUnk as IRowset;
                if (Rowset == null)
                    Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9960);
                TOLEDBConnection Connection = Self.FCommand.FConnection;
                TOLEDBFieldDesc BookmarkField = null;
                try {
                    // -2 means no bookmark column has been seen yet; finding one sets it to -1.
                    Self.FBookmarkOffset = -2;
                    BookmarkField = null;
                    EnsureColumnsMetaInfo(ref Info, Self);
                    // The helper attaches the columns rowset as an external source with
                    // IsColumnsRowset true, then opens it.
                    Info.ColumnsMetaInfo.SetIRowset(Rowset, true);
                    Info.ColumnsMetaInfo.Open();
                    Info.RecBuf = IntPtr.Zero;
                    try {
                        // Column positions in the columns rowset are resolved once per connection
                        // before the first row is read.
                        InitColumnIndexes(Self, ref Info);
                        // The helper allocates its own record buffer; GetNextRecord fills it until
                        // Eof.
                        Info.ColumnsMetaInfo.AllocRecBuf(ref Info.RecBuf);
                        while (true) {
                            Info.ColumnsMetaInfo.GetNextRecord(Info.RecBuf);
                            if (Info.ColumnsMetaInfo.Eof)
                                break;
                            int ColumnNumber = GetColumnOrdinal(ref Info, Connection.FFldColumnNumberIdx);
                            if (ColumnNumber < 0)
                                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9982);
                            TOLEDBFieldDesc Field = new TOLEDBFieldDesc();
                            try {
                                string FieldName = GetColumnString(ref Info, Connection.FFldFieldNameIdx);
                                string ColumnName;
                                if (Connection.FFldColumnNameIdx != -1)
                                    ColumnName = GetColumnString(ref Info, Connection.FFldColumnNameIdx);
                                else
                                    ColumnName = "";
                                // Optional metadata columns are read only when their index is not
                                // -1.
                                bool IsAutoInc = false;
                                if (Connection.FFldIsAutoIncIdx != -1)
                                    IsAutoInc = GetColumnUInt16(ref Info, Connection.FFldIsAutoIncIdx) != 0;
                                if (DefineField(Self, FieldName, ColumnName, (uint)ColumnNumber, GetColumnUInt16(ref Info, Connection.FFldTypeIdx), GetColumnUInt32(ref Info, Connection.FFldFlagsIdx), IsAutoInc, GetColumnUInt16(ref Info, Connection.FFldPrecisionIdx), GetColumnInt16(ref Info, Connection.FFldScaleIdx), GetColumnUInt32(ref Info, Connection.FFldColumnSizeIdx), Self.FLongStrings, Field)) {
                                    if (Connection.FFldCatalogNameIdx != -1)
                                        Field.FBaseCatalogName = GetColumnString(ref Info, Connection.FFldCatalogNameIdx);
                                    if (Connection.FFldSchemaNameIdx != -1)
                                        Field.FBaseSchemaName = GetColumnString(ref Info, Connection.FFldSchemaNameIdx);
                                    Field.FBaseTableName = GetColumnString(ref Info, Connection.FFldTableNameIdx);
                                    if (Connection.FFldXMLSchemaCollCatalogNameIdx != -1)
                                        Field.FXMLSchemaCollectionCatalogName = GetColumnString(ref Info, Connection.FFldXMLSchemaCollCatalogNameIdx);
                                    if (Connection.FFldXMLSchemaCollSchemaNameIdx != -1)
                                        Field.FXMLSchemaCollectionSchemaName = GetColumnString(ref Info, Connection.FFldXMLSchemaCollSchemaNameIdx);
                                    if (Connection.FFldXMLSchemaCollNameIdx != -1)
                                        Field.FXMLSchemaCollectionName = GetColumnString(ref Info, Connection.FFldXMLSchemaCollNameIdx);
                                    Field.FXMLTyped = !(string.IsNullOrEmpty(Field.XMLSchemaCollectionCatalogName) && string.IsNullOrEmpty(Field.XMLSchemaCollectionSchemaName) && string.IsNullOrEmpty(Field.FXMLSchemaCollectionName));
                                    if (Connection.FFldUDTSchemanameIdx != -1)
                                        Field.FUDTSchemaname = GetColumnString(ref Info, Connection.FFldUDTSchemanameIdx);
                                    if (Connection.FFldUDTNameIdx != -1)
                                        Field.FUDTName = GetColumnString(ref Info, Connection.FFldUDTNameIdx);
                                    if (Connection.FFldUDTCatalognameIdx != -1)
                                        Field.FUDTCatalogname = GetColumnString(ref Info, Connection.FFldUDTCatalognameIdx);
                                    if (Connection.FFldAssemblyTypenameIdx != -1)
                                        Field.FAssemblyTypename = GetColumnString(ref Info, Connection.FFldAssemblyTypenameIdx);
                                    // A column with no base column name is always read-only.
                                    Field.ReadOnly = Field.ReadOnly || string.IsNullOrEmpty(ColumnName);
                                    // When a compute mode is available, only modes 0 and 3 keep an
                                    // otherwise writable field writable; for example, mode 1 makes
                                    // it read-only.
                                    if (Connection.FFldComputeModeIdx != -1) {
                                        bool ComputedReadOnly = true;
                                        if (!Field.ReadOnly) {
                                            uint ComputeMode = GetColumnUInt32(ref Info, Connection.FFldComputeModeIdx);
                                            if (ComputeMode == 0 || ComputeMode == 3)
                                                ComputedReadOnly = false;
                                        }
                                        Field.ReadOnly = ComputedReadOnly;
                                    }
                                    // Visibility is decided unless unique records are requested on
                                    // a cursor that is not a server cursor. On newer providers a
                                    // field is visible only when its column GUID is empty or
                                    // equals the ordinal in 8 hex digits followed by zero groups,
                                    // for example {00000003-0000-0000-0000-000000000000} for
                                    // ordinal 3; on older providers any non-null GUID hides it.
                                    if (!Self.FUniqueRecords || (((Byte)Self.FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)Self.FCursorType)) != 0))) {
                                        if (Self.ProviderPrimaryVer >= 8 || OLEDBAccessUni.IsWindowsVista || !OLEDBAccessUni.OldProvidersSupport) {
                                            string ColumnGuid = CRFunctions._LowerCase(GetColumnString(ref Info, Connection.FFldGuidIdx));
                                            Field.Hidden = !(string.IsNullOrEmpty(ColumnGuid) || ColumnGuid == "{" + CRFunctions._LowerCase(SysUtils.IntToHex(ColumnNumber, 8)) + "-0000-0000-0000-000000000000" + "}");
                                        }
                                        else
                                            Field.Hidden = !Info.ColumnsMetaInfo.GetNull((ushort)(Connection.FFldGuidIdx + 1), Info.RecBuf);
                                    }
                                    // The table name combines base catalog, schema and table as
                                    // GenerateTableName builds it, compared against the normalized
                                    // current Database; an empty name leaves the field without
                                    // table info.
                                    string TableName = OLEDBAccessUni.GenerateTableName(Field.BaseCatalogName, Field.BaseSchemaName, Field.BaseTableName, Self.FCommand.SQLInfo.NormalizeName(Self.Database, false, true));
                                    if (!string.IsNullOrEmpty(TableName)) {
                                        TCRTableInfo TableInfo = Self.TablesInfo.FindByName(TableName);
                                        Self.TablesInfo.BeginUpdate();
                                        try {
                                            if (TableInfo == null) {
                                                TableInfo = Self.TablesInfo.Add();
                                                TableInfo.TableName = TableName;
                                                TableInfo.TableAlias = "";
                                            }
                                        }
                                        finally {
                                            Self.TablesInfo.EndUpdate();
                                        }
                                        Field.TableInfo = TableInfo;
                                    }
                                    else
                                        Field.TableInfo = null;
                                    // As in ReadColumnsInfoFromInterface, ordinal 0 is the hidden
                                    // bookmark column, appended after the loop.
                                    if (ColumnNumber > 0)
                                        Self.FFields.Add(Field);
                                    else {
                                        Field.Hidden = true;
                                        BookmarkField = Field;
                                        Self.FBookmarkOffset = -1;
                                    }
                                }
                                else if (Self.FNativeRowset)
                                    Db.DatabaseErrorFmt("Unknown field type \"%s\" (OLE DB code = %Xh)", new object[] { FieldName, GetColumnUInt16(ref Info, Connection.FFldTypeIdx) }, null);
                                else
                                    Field.Free();
                            }
                            catch (Exception E) {
                                Elrevia.Delphi.Units.System.ExceptionObject = E;
                                Field.Free();
                                BookmarkField.Free();
                                BookmarkField = null;
                                throw;
                            }
                        }
                        if (BookmarkField != null)
                            Self.FFields.Add(BookmarkField);
                        // For prCompact, key and auto-increment flags come from a separate query
                        // on the first table, run only for writable or unique-record sets and
                        // never while a lookup is already in progress.
                        if (Self.Provider == TOLEDBProvider.prCompact && !Self.FPopulatingKeyInfo) {
                            if (Self.FUniqueRecords || !Self.FReadOnly) {
                                if (Self.TablesInfo.Count > 0) {
                                    TCRTableInfo TableInfo = Self.TablesInfo[0];
                                    TOLEDBRecordSet KeyInfo = new TOLEDBRecordSet();
                                    Self.FPopulatingKeyInfo = true;
                                    try {
                                        KeyInfo.SetConnection(Connection);
                                        KeyInfo.SetSQL(CRFunctions._Format("SELECT\r\n  A.COLUMN_NAME, B.AUTOINC_INCREMENT\r\nFROM\r\n  INFORMATION_SCHEMA.KEY_COLUMN_USAGE A INNER JOIN INFORMATION_SCHEMA.COLUMNS B\r\n  ON A.TABLE_NAME = B.TABLE_NAME and A.COLUMN_NAME = B.COLUMN_NAME\r\n  LEFT JOIN INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS C\r\n  ON A.CONSTRAINT_NAME = C.CONSTRAINT_NAME\r\nWHERE\r\n  C.CONSTRAINT_NAME IS NULL AND A.TABLE_NAME = %s", new object[] { SysUtils.AnsiQuotedStr(TableInfo.TableName, '\'') }));
                                        KeyInfo.Open();
                                        // Info.RecBuf is reused: the helper's buffer is freed, one
                                        // sized for KeyInfo is allocated, and finally frees it
                                        // through KeyInfo and zeroes the pointer so the outer
                                        // finally does not free it again.
                                        if (Info.RecBuf != IntPtr.Zero)
                                            Info.ColumnsMetaInfo.FreeRecBuf(Info.RecBuf);
                                        KeyInfo.AllocRecBuf(ref Info.RecBuf);
                                        while (true) {
                                            KeyInfo.GetNextRecord(Info.RecBuf);
                                            if (KeyInfo.Eof)
                                                break;
                                            if (!KeyInfo.GetNull(KeyInfo.FieldByName("COLUMN_NAME").FieldNo, Info.RecBuf)) {
                                                KeyInfo.GetFieldAsVariant(KeyInfo.FieldByName("COLUMN_NAME").FieldNo, Info.RecBuf, ref ColumnNameValue);
                                                TOLEDBFieldDesc KeyField = Self.FFields.FindField(Convert.ToString(ColumnNameValue)) as TOLEDBFieldDesc;
                                                if (KeyField != null) {
                                                    KeyField.IsKey = true;
                                                    // Any non-null AUTOINC_INCREMENT marks the key as
                                                    // auto-increment, and read-only for native
                                                    // non-server cursors then follows the same rule as
                                                    // ApplyColumnFlags.
                                                    KeyField.IsAutoIncrement = !KeyInfo.GetNull(KeyInfo.FieldByName("AUTOINC_INCREMENT").FieldNo, Info.RecBuf);
                                                    if (Self.FNativeRowset) {
                                                        if (!(((Byte)Self.FCursorType < 8) && (((byte)OLEDBAccessUni.ServerCursorTypes & (1 << (Byte)Self.FCursorType)) != 0)))
                                                            KeyField.ReadOnly = KeyField.FIsTimestamp || KeyField.IsAutoIncrement;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    finally {
                                        KeyInfo.FreeRecBuf(Info.RecBuf);
                                        Info.RecBuf = IntPtr.Zero;
                                        KeyInfo.Close();
                                        KeyInfo.Free();
                                        Self.FPopulatingKeyInfo = false;
                                    }
                                }
                            }
                        }
                    }
                    finally {
                        if (Info.RecBuf != IntPtr.Zero)
                            Info.ColumnsMetaInfo.FreeRecBuf(Info.RecBuf);
                        if (Info.ColumnsMetaInfo != null) {
                            Info.ColumnsMetaInfo.Close();
                            Info.ColumnsMetaInfo.UnPrepare();
                        }
                        // Inside a library the helper record set is freed after each use instead
                        // of staying cached on the connection.
                        if (Elrevia.Delphi.Units.System.IsLibrary()) {
                            object MetaInfo = Connection.FColumnsMetaInfo;
                            SysUtils.FreeAndNil(ref MetaInfo);
                            Connection.FColumnsMetaInfo = MetaInfo as TOLEDBRecordSet;
                        }
                    }
                }
                finally {
                    // The columns rowset is released explicitly whether or not reading succeeded.
                    if (Rowset != null)
                        Marshal.ReleaseComObject(Rowset);
                }
                if ((Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset) && Self.FBookmarkOffset == -2 && BookmarkField != null)
                    Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10161);
                ParseTableNamesFromSql(Self);
            }
        }

        /// <summary>
        /// Creates the helper record set once per connection with properties 22, 21 and 20 set, and
        /// sets FFldCatalogNameIdx to -1 so InitColumnIndexes resolves the column positions for it.
        /// </summary>
        private static void EnsureColumnsMetaInfo(ref ColumnsBufferInfo Info, TOLEDBRecordSet Self) {
            if (Self.FCommand.FConnection.FColumnsMetaInfo != null)
                Info.ColumnsMetaInfo = Self.FCommand.FConnection.FColumnsMetaInfo;
            else {
                Info.ColumnsMetaInfo = new TOLEDBRecordSet();
                Self.FCommand.FConnection.FColumnsMetaInfo = Info.ColumnsMetaInfo;
                Info.ColumnsMetaInfo.SetConnection(Self.FCommand.FConnection);
                Info.ColumnsMetaInfo.SetProp(22, false);
                Info.ColumnsMetaInfo.SetProp(21, (sbyte)1);
                Info.ColumnsMetaInfo.SetProp(20, true);
                Self.FCommand.FConnection.FFldCatalogNameIdx = -1;
            }
        }

        /// <summary>
        /// Runs only while FFldCatalogNameIdx is -1, so the positions are computed once per helper.
        /// Columns looked up with FindField may be missing, and callers test their index for -1
        /// before reading; FieldByName columns are required.
        /// </summary>
        private static void InitColumnIndexes(TOLEDBRecordSet Self, ref ColumnsBufferInfo Info) {
            if (Info.ColumnsMetaInfo == null)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9746);
            if (Self.FCommand.FConnection.FFldCatalogNameIdx == -1) {
                TOLEDBConnection Connection = Self.FCommand.FConnection;
                TOLEDBRecordSet MetaInfo = Connection.FColumnsMetaInfo;
                Connection.FFldCatalogNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_BASECATALOGNAME"));
                Connection.FFldSchemaNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_BASESCHEMANAME"));
                Connection.FFldTableNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_BASETABLENAME"));
                Connection.FFldColumnNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_BASECOLUMNNAME"));
                Connection.FFldPrecisionIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_PRECISION"));
                Connection.FFldScaleIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_SCALE"));
                Connection.FFldGuidIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_GUID"));
                Connection.FFldFieldNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_NAME"));
                Connection.FFldColumnNumberIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_NUMBER"));
                Connection.FFldIsAutoIncIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_ISAUTOINCREMENT"));
                Connection.FFldTypeIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_TYPE"));
                Connection.FFldFlagsIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_FLAGS"));
                Connection.FFldColumnSizeIdx = MetaInfo.Fields.IndexOf(MetaInfo.FieldByName("DBCOLUMN_COLUMNSIZE"));
                Connection.FFldComputeModeIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_COMPUTEMODE"));
                Connection.FFldXMLSchemaCollCatalogNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_XML_SCHEMACOLLECTION_CATALOGNAME"));
                Connection.FFldXMLSchemaCollSchemaNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_XML_SCHEMACOLLECTION_SCHEMANAME"));
                Connection.FFldXMLSchemaCollNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_XML_SCHEMACOLLECTIONNAME"));
                Connection.FFldUDTSchemanameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_UDT_SCHEMANAME"));
                Connection.FFldUDTNameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_UDT_NAME"));
                Connection.FFldUDTCatalognameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_UDT_CATALOGNAME"));
                Connection.FFldAssemblyTypenameIdx = MetaInfo.Fields.IndexOf(MetaInfo.FindField("DBCOLUMN_ASSEMBLY_TYPENAME"));
            }
        }

        /// <summary>
        /// Scans the command SQL with TMSParser for the table list after lexeme 112 and records
        /// each table and alias in TablesInfo; tables not yet known are added with IsView set. A
        /// table name may span several tokens, up to a comma outside parentheses or the end of the
        /// list.
        /// </summary>
        private static void ParseTableNamesFromSql(TOLEDBRecordSet Self) {
            Self.TablesInfo.BeginUpdate();
            int Code;
            TMSParser Parser = new TMSParser(Self.FCommand.SQL);
            Parser.OmitBlank = false;
            Parser.OmitComment = true;
            try {
                string St, Alias;
                // When lexeme 145 comes first, the scan continues to lexeme 138; the table list is
                // parsed only if one of them and lexeme 112 are found.
                Code = Parser.ToLexem(new int[] { 145, 138 });
                if (Code == 145)
                    Code = Parser.ToLexem(138, true);
                if (Code != 0 && Parser.ToLexem(112, true) != 0) {
                    while (true) {
                        Code = Parser.GetNext(out St);
                        if (Code != -107) {
                            int Brackets = 0;
                            string TableName = St;
                            while (true) {
                                Code = Parser.GetNext(out St);
                                // Brackets counts open parentheses, so commas inside them do not
                                // end the name; the name ends at a top-level comma, or at code 0
                                // or -107 with no open parenthesis.
                                if ((St != null && St.Length > 0 && St[0] == ',' && Brackets == 0) || ((Code == 0 || Code == -107) && Brackets <= 0))
                                    break;
                                if (St == "(")
                                    Brackets++;
                                if (St == ")")
                                    Brackets--;
                                TableName += St;
                            }
                            // An optional token 102 before the alias is skipped; otherwise the
                            // parser steps back.
                            if (Parser.GetNext(out Alias) == 102)
                                Parser.GetNext(out Alias);
                            else
                                Parser.Back();
                            // Code -103 is taken as the alias and the token after it is read;
                            // otherwise the alias is empty and the parser steps back.
                            if (Parser.GetNext(out Alias) == -103)
                                Parser.GetNext(out St);
                            else {
                                Alias = "";
                                Parser.Back();
                            }
                            TableName = Self.FCommand.SQLInfo.NormalizeName(TableName, false, false);
                            if (string.IsNullOrEmpty(TableName))
                                Elrevia.Delphi.Units.System.AssertionFailed("TableName cannot be empty", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9864);
                            TCRTableInfo TableInfo = Self.TablesInfo.FindByName(TableName);
                            if (TableInfo == null) {
                                TableInfo = Self.TablesInfo.Add();
                                TableInfo.TableName = TableName;
                                TableInfo.TableAlias = "";
                                TableInfo.IsView = true;
                            }
                            if (!string.IsNullOrEmpty(Alias))
                                TableInfo.TableAlias = Self.FCommand.SQLInfo.NormalizeName(Alias, false, false);
                            // Parsing continues with another table after a comma, or when lexeme
                            // 121 is found further on; anything else ends the list.
                            if (St != "," && Parser.ToLexem(121, false) != 0)
                                St = ",";
                            if (St != ",")
                                break;
                        }
                    }
                }
            }
            finally {
                Parser.Free();
                Self.TablesInfo.EndUpdate();
            }
        }

        /// <summary>
        /// Null reads as an empty string. Bit 0x8000 of SubDataType selects UTF-16, otherwise ANSI,
        /// read inline at the field's offset in the helper's record buffer.
        /// </summary>
        private static string GetColumnString(ref ColumnsBufferInfo Info, int Idx) {
            string Result;
            if (Info.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Info.RecBuf))
                Result = "";
            else {
                TOLEDBFieldDesc Field = Info.ColumnsMetaInfo.Fields[Idx] as TOLEDBFieldDesc;
                if ((Field.SubDataType & 0x8000) == 0)
                    Result = Marshal.PtrToStringAnsi(MemUtils.PtrOffset(Info.RecBuf, Field.Offset));
                else
                    Result = Marshal.PtrToStringUni(MemUtils.PtrOffset(Info.RecBuf, Field.Offset));
            }
            return Result;
        }

        /// <summary>
        /// Like the other column readers, a null value reads as 0; Idx is 0-based while GetNull
        /// takes 1-based numbers.
        /// </summary>
        private static ushort GetColumnUInt16(ref ColumnsBufferInfo Info, int Idx) {
            if (Info.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Info.RecBuf))
                return 0;
            return (ushort)Marshal.ReadInt16(Info.RecBuf, Info.ColumnsMetaInfo.Fields[Idx].Offset);
        }

        /// <summary>
        /// Reads a 4-byte ordinal and returns it as a 16-bit value; null gives 0.
        /// </summary>
        private static ushort GetColumnOrdinal(ref ColumnsBufferInfo Info, int Idx) {
            if (Info.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Info.RecBuf))
                return 0;
            return (ushort)Marshal.ReadInt32(Info.RecBuf, Info.ColumnsMetaInfo.Fields[Idx].Offset);
        }

        private static uint GetColumnUInt32(ref ColumnsBufferInfo Info, int Idx) {
            if (Info.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Info.RecBuf))
                return 0;
            return (uint)Marshal.ReadInt32(Info.RecBuf, Info.ColumnsMetaInfo.Fields[Idx].Offset);
        }

        private static short GetColumnInt16(ref ColumnsBufferInfo Info, int Idx) {
            if (Info.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Info.RecBuf))
                return 0;
            return Marshal.ReadInt16(Info.RecBuf, Info.ColumnsMetaInfo.Fields[Idx].Offset);
        }

        /// <summary>
        /// Picks the accessor block for one field and appends the field number to it. The type is
        /// fetch block when IsNeedFetchBlock, else read-only or BLOB when updates use
        /// IRowsetUpdate, else ordinary. Without IRowsetUpdate a field joins the first block of its
        /// type, except that a second large field gets its own BLOB block and SeparateBlock fields
        /// always get a new one; with IRowsetUpdate every field gets a new block.
        /// </summary>
        private static int GetAccessorBlockIndex(ref RowsetUpdateState State, TOLEDBRecordSet Self, int FieldNum) {
            int Result = -1;
            try {
                TOLEDBFieldDesc Field = (TOLEDBFieldDesc)Self.Fields[FieldNum];
                bool IsLarge = OLEDBAccessUni.IsLargeDataTypeUsed(Field);
                bool SeparateBlock = OLEDBAccessUni.IsCompactEdition(Self.ProviderPrimaryVer) && Field.SubDataType == 24;
                TAccessorBlockType BlockType;
                if (OLEDBAccessUni.IsNeedFetchBlock(Field, Self.ProviderPrimaryVer))
                    BlockType = TAccessorBlockType.abFetchBlock;
                else if (Field.ReadOnly && State.UsedIRowsetUpdate)
                    BlockType = TAccessorBlockType.abReadOnly;
                else if (IsLarge && State.UsedIRowsetUpdate)
                    BlockType = TAccessorBlockType.abBLOB;
                else
                    BlockType = TAccessorBlockType.abOrdinary;
                if (!State.UsedIRowsetUpdate && BlockType != TAccessorBlockType.abBLOB) {
                    TAccessorBlock[] Blocks = Self.FFetchAccessorData.AccessorBlocks;
                    int Count = Blocks != null ? Blocks.Length : 0;
                    for (int i = 0; i < Count; i++) {
                        if (Self.FFetchAccessorData.AccessorBlocks[i].BlockType == BlockType) {
                            if (IsLarge) {
                                if (Self.FFetchAccessorData.AccessorBlocks[i].BlobFieldNum == -1)
                                    Self.FFetchAccessorData.AccessorBlocks[i].BlobFieldNum = FieldNum;
                                else {
                                    Result = AddAccessorBlock(Self, TAccessorBlockType.abBLOB);
                                    Self.FFetchAccessorData.AccessorBlocks[Result].BlobFieldNum = FieldNum;
                                    return Result;
                                }
                            }
                            if (SeparateBlock) {
                                Result = AddAccessorBlock(Self, BlockType);
                                return Result;
                            }
                            Result = i;
                            return Result;
                        }
                    }
                }
                Result = AddAccessorBlock(Self, BlockType);
                if (IsLarge)
                    Self.FFetchAccessorData.AccessorBlocks[Result].BlobFieldNum = FieldNum;
            }
            finally {
                // The finally also runs on the early returns, so every path appends FieldNum by
                // copying the array; for example, [2, 5] becomes [2, 5, 7].
                if (Result == -1)
                    Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10352);
                int[] OldFieldNums = Self.FFetchAccessorData.AccessorBlocks[Result].FieldNums;
                int Count = OldFieldNums != null ? OldFieldNums.Length : 0;
                int[] NewFieldNums = new int[Count + 1];
                if (OldFieldNums != null)
                    Array.Copy(OldFieldNums, NewFieldNums, Count);
                Self.FFetchAccessorData.AccessorBlocks[Result].FieldNums = NewFieldNums;
                Self.FFetchAccessorData.AccessorBlocks[Result].FieldNums[Count] = FieldNum;
            }
            return Result;
        }

        /// <summary>
        /// Appends a block with no accessor handle (0) and no blob field (-1) and returns its
        /// index; with 3 existing blocks the new one is index 3.
        /// </summary>
        private static int AddAccessorBlock(TOLEDBRecordSet Self, TAccessorBlockType BlockType) {
            TAccessorBlock[] OldBlocks = Self.FFetchAccessorData.AccessorBlocks;
            int Count = OldBlocks != null ? OldBlocks.Length : 0;
            TAccessorBlock[] NewBlocks = new TAccessorBlock[Count + 1];
            if (OldBlocks != null)
                Array.Copy(OldBlocks, NewBlocks, Count);
            Self.FFetchAccessorData.AccessorBlocks = NewBlocks;
            Self.FFetchAccessorData.AccessorBlocks[Count].BlockType = BlockType;
            Self.FFetchAccessorData.AccessorBlocks[Count].hAcc = 0;
            Self.FFetchAccessorData.AccessorBlocks[Count].BlobFieldNum = -1;
            return Count;
        }

        /// <summary>
        /// Reads one row handle into pRec block by block, with fetch blocks going through
        /// FFetchBlock and the others straight into the record, then converts provider formats in
        /// place.
        /// </summary>
        private static void ReadRowValues(TOLEDBRecordSet Self, uint Row, IntPtr pRec) {
            RowFetchInfo Info = default(RowFetchInfo);
            Info.pRec = pRec;
            Info.Row = Row;
            Info.FetchBlockOffset = 0;
            TAccessorBlock[] Blocks = Self.FFetchAccessorData.AccessorBlocks;
            int Count = Blocks != null ? Blocks.Length : 0;
            for (int i = 0; i < Count; i++) {
                if (Self.FFetchAccessorData.AccessorBlocks[i].BlockType == TAccessorBlockType.abFetchBlock)
                    ReadFetchBlockValues(ref Info, Self, Self.FFetchAccessorData.AccessorBlocks[i]);
                else
                    GetRowData(ref Info, Self, Self.FFetchAccessorData.AccessorBlocks[i]);
            }
            ConvertRowValues(ref Info, Self);
        }

        /// <summary>
        /// Rewrites values in place after GetData: non-data fields are set null, timestamps update
        /// their table's maximum, and several types are converted to the internal layout, some only
        /// for the prCompact provider.
        /// </summary>
        private static void ConvertRowValues(ref RowFetchInfo Info, TOLEDBRecordSet Self) {
            TBcd Bcd = default(TBcd);
            Bcd.__Initialize__();
            byte[] Bytes = null;
            DB_NUMERIC Numeric = default(DB_NUMERIC);
            Numeric.__Initialize__();
            byte[] TimestampBytes = null;
            TBcd NumericBcd = default(TBcd);
            NumericBcd.__Initialize__();
            for (int c = 0, t1 = Self.Fields.Count - 1; c <= t1; c++) {
                TOLEDBFieldDesc Field = Self.Fields[c] as TOLEDBFieldDesc;
                if (Field.FieldDescKind != TFieldDescKind.fdkData) {
                    Self.SetNull((ushort)(c + 1), Info.pRec, true);
                }
                else {
                    IntPtr pValue = MemUtils.PtrOffset(Info.pRec, Field.Offset);
                    // The 8 timestamp bytes are reversed before BitConverter reads them, and the
                    // table keeps the largest value seen, compared as unsigned.
                    if (Field.IsTimestamp && Field.TableInfo != null) {
                        TimestampBytes = new byte[8];
                        Marshal.Copy(pValue, TimestampBytes, 0, 8);
                        Array.Reverse(TimestampBytes, 0, 8);
                        long Timestamp = BitConverter.ToInt64(TimestampBytes, 0);
                        if ((ulong)(Field.TableInfo as TOLEDBTableInfo).FMaxTimestamp < (ulong)Timestamp)
                            (Field.TableInfo as TOLEDBTableInfo).FMaxTimestamp = Timestamp;
                    }
                    double Value;
                    Elrevia.Delphi.TDateTime DateTime;
                    switch (Field.DataType) {
                        case 5:
                            // For prCompact outside base tables with SubDataType 1, a float in the
                            // first 4 bytes is widened to a double in the same slot.
                            if (!Self.GetNull((ushort)(c + 1), Info.pRec) && Self.Provider == TOLEDBProvider.prCompact && Self.FCursorType != TMSCursorType.ctBaseTable && Field.SubDataType == 1) {
                                Bytes = BitConverter.GetBytes(Marshal.ReadInt64(pValue));
                                Value = BitConverter.ToSingle(Bytes, 0);
                                Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits(Value));
                            }
                            break;
                        case 7:
                            if (!Self.GetNull((ushort)(c + 1), Info.pRec)) {
                                // Keeps only the time of day: the date part of the timestamp is
                                // replaced with the fixed value 693594 before converting back.
                                DateTime = (Elrevia.Delphi.TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(pValue));
                                TTimeStamp TimeStamp = SysUtils.DateTimeToTimeStamp(DateTime);
                                TimeStamp.Date = 693594;
                                DateTime = MemUtils.TimeStampToDateTime(TimeStamp);
                                Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits((double)DateTime));
                            }
                            break;
                        case 8:
                            if (Self.Provider == TOLEDBProvider.prCompact && !Self.GetNull((ushort)(c + 1), Info.pRec)) {
                                DBTIMESTAMP DbTimeStamp = (DBTIMESTAMP)Marshal.PtrToStructure(pValue, typeof(DBTIMESTAMP));
                                // The fraction is divided by 1,000,000 to give the milliseconds
                                // argument; for example, 250,000,000 becomes 250.
                                DateTime = DateUtils.EncodeDateTime((ushort)DbTimeStamp.year, DbTimeStamp.month, DbTimeStamp.day, DbTimeStamp.hour, DbTimeStamp.minute, DbTimeStamp.second, (ushort)(DbTimeStamp.fraction / 1000000));
                                Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits((double)DateTime));
                            }
                            break;
                        case 9:
                            // Zeroes the second byte, so only the first byte's value remains in
                            // the 2-byte field.
                            if (!Self.GetNull((ushort)(c + 1), Info.pRec) && Self.Provider == TOLEDBProvider.prCompact && Self.FCursorType != TMSCursorType.ctBaseTable && Field.SubDataType == 2)
                                Marshal.WriteByte(MemUtils.PtrOffset(pValue, 1), (byte)0);
                            break;
                        case 12:
                            if (Self.Provider == TOLEDBProvider.prCompact) {
                                // For prCompact the Int64 is divided by 10000 and stored as a
                                // double; for example, 1234500 becomes 123.45.
                                Value = Marshal.ReadInt64(pValue);
                                Value = Value / 10000d;
                                Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits(Value));
                            }
                            break;
                        case 22:
                            // Moves the 4-byte length that follows the data into the 2-byte
                            // prefix; with Length 10 the int is read at offset 12.
                            Marshal.WriteInt16(pValue, (short)Marshal.ReadInt32(pValue, 2 + Field.Length));
                            break;
                        case 28:
                            if (!Self.GetNull((ushort)(c + 1), Info.pRec)) {
                                // A non-null value must carry status 0. The DB_NUMERIC is
                                // normalized to the field's Length and Scale and stored as 34
                                // bytes: precision, sign and places, then 32 digit bytes.
                                uint Status = Self.GetStatus((ushort)c, Info.pRec);
                                if (Status != 0)
                                    Elrevia.Delphi.Units.System.AssertionFailed(Field.Name + ": FieldStatus = $" + SysUtils.IntToHex(Status, 8), "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10742);
                                Numeric = (DB_NUMERIC)Marshal.PtrToStructure(pValue, typeof(DB_NUMERIC));
                                Numeric.Normalize();
                                NumericBcd = OLEDBAccessUni.DBNumericToBCD(Numeric);
                                NumericBcd.Normalize();
                                FMTBcd.NormalizeBcd(NumericBcd, ref Bcd, Field.Length, Field.Scale);
                                Bytes = new byte[34];
                                Bytes[0] = Bcd.Precision;
                                Bytes[1] = Bcd.SignSpecialPlaces;
                                for (int s = 0; s < 32; s++)
                                    Bytes[s + 2] = Bcd[s];
                                Marshal.Copy(Bytes, 0, pValue, 34);
                            }
                            break;
                        case 29:
                            if (!Self.GetNull((ushort)(c + 1), Info.pRec)) {
                                // The GUID is replaced in place by '{' + GUIDToString + '}',
                                // copied with at most 38 characters.
                                Guid GuidValue = (Guid)Marshal.PtrToStructure(pValue, typeof(Guid));
                                IntPtr pStr = Marshal.StringToHGlobalAnsi("{" + SysUtils.GUIDToString(GuidValue) + "}");
                                try {
                                    MemUtils.StrLCopy(pValue, pStr, 38);
                                }
                                finally {
                                    Marshal.FreeHGlobal(pStr);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// GetData fills pRec through the block's accessor, and the result is checked at once. For
        /// a blob block the slot holds a stream pointer and a 4-byte length, whose content goes
        /// into a new TBlob; read-only sets pass size 0. The blob's GC handle is written in
        /// finally, so the slot holds the blob even if conversion fails.
        /// </summary>
        private static unsafe void GetRowData(ref RowFetchInfo Info, TOLEDBRecordSet Self, TAccessorBlock AccessorBlock) {
            int Res = Self.FIRowset.GetData(Info.Row, AccessorBlock.hAcc, Info.pRec);
            Self.Check(Res, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), Info.pRec);
            if (AccessorBlock.BlobFieldNum != -1) {
                TFieldDesc Field = Self.Fields[AccessorBlock.BlobFieldNum];
                IntPtr pValue = MemUtils.PtrOffset(Info.pRec, Field.Offset);
                int Size = Marshal.ReadInt32(Info.pRec, Field.Offset + sizeof(IntPtr));
                if (Self.FReadOnly)
                    Size = 0;
                TBlob Blob = new TBlob((Field.SubDataType & 0x8000) != 0);
                try {
                    if (Self.GetStatus((ushort)AccessorBlock.BlobFieldNum, Info.pRec) != OleDbConstants.DBSTATUS_S_ISNULL)
                        OLEDBAccessUni.ConvertStreamToBlob(pValue, Size, Blob, Field.DataType == 100);
                }
                finally {
                    Marshal.WriteIntPtr(pValue, Blob.GCHandle);
                }
            }
        }

        /// <summary>
        /// GetData writes into FFetchBlock. Each field's status is copied into the record and its
        /// data converted into the record's representation (string heap, blobs, variants or
        /// numbers). The GetData result is checked only after the loop, so AnalyzeFieldsStatus
        /// already sees the copied statuses.
        /// </summary>
        private static void ReadFetchBlockValues(ref RowFetchInfo Info, TOLEDBRecordSet Self, TAccessorBlock AccessorBlock) {
            DB_NUMERIC Numeric = default(DB_NUMERIC);
            Numeric.__Initialize__();
            if (AccessorBlock.BlobFieldNum != -1)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10911);
            int Res = Self.FIRowset.GetData(Info.Row, AccessorBlock.hAcc, Self.FFetchBlock);
            int Count = AccessorBlock.FieldNums != null ? AccessorBlock.FieldNums.Length : 0;
            for (int f = 0; f < Count; f++) {
                int FieldNum = AccessorBlock.FieldNums[f];
                TFieldDesc Field = Self.Fields[FieldNum];
                if (OLEDBAccessUni.IsNeedFetchBlock(Field, Self.ProviderPrimaryVer) && Field.FieldDescKind == TFieldDescKind.fdkData) {
                    uint Status = (uint)Marshal.ReadInt32(Self.FFetchBlock, Info.FetchBlockOffset);
                    Self.SetStatus((ushort)FieldNum, Info.pRec, Status);
                    IntPtr pData = MemUtils.PtrOffset(Self.FFetchBlock, Info.FetchBlockOffset + 4);
                    IntPtr pValue = MemUtils.PtrOffset(Info.pRec, Field.Offset);
                    TBlob Blob;
                    int Len;
                    switch (Field.DataType) {
                        case 20:
                        case 26:
                            if (Self.GetNull((ushort)(FieldNum + 1), Info.pRec))
                                Marshal.WriteIntPtr(pValue, IntPtr.Zero);
                            else {
                                bool Trim;
                                if (Field.Fixed)
                                    Trim = Self.TrimFixedChar;
                                else
                                    Trim = Self.TrimVarChar;
                                // For types 20 and 26 the entry holds a 4-byte length followed by
                                // the bytes; type 26 halves the byte length to get characters.
                                Len = Marshal.ReadInt32(pData);
                                pData = MemUtils.PtrOffset(pData, 4);
                                if (Field.DataType == 20)
                                    Marshal.WriteIntPtr(pValue, Self.StringHeap.AllocStr(pData, Trim, Len));
                                else
                                    Marshal.WriteIntPtr(pValue, Self.StringHeap.AllocWideStr(pData, Trim, Len / 2));
                            }
                            break;
                        case 23:
                            if (Self.GetNull((ushort)(FieldNum + 1), Info.pRec))
                                Marshal.WriteIntPtr(pValue, IntPtr.Zero);
                            else {
                                // The length of a type 23 value is stored at byte 8000 of the
                                // entry's data, and the heap buffer gets a 2-byte length prefix in
                                // front of the copied bytes.
                                ushort BufLen = (ushort)Marshal.ReadInt32(pData, 8000);
                                IntPtr pBuf = Self.StringHeap.NewBuf(BufLen + 2);
                                MemUtils.CopyBuffer(pData, MemUtils.PtrOffset(pBuf, 2), BufLen);
                                Marshal.WriteIntPtr(pValue, pBuf);
                                Marshal.WriteInt16(pBuf, (short)BufLen);
                            }
                            break;
                        case 14:
                        case 30:
                        case 100:
                            Blob = new TBlob((Field.SubDataType & 0x8000) != 0);
                            if (Status != OleDbConstants.DBSTATUS_S_ISNULL) {
                                // The blob length is the terminated string length, in bytes:
                                // characters times 2 for Unicode.
                                if (Blob.IsUnicode)
                                    Len = MemUtils.StrLenW(pData) << 1;
                                else
                                    Len = MemUtils.StrLen(pData);
                                if (Len > 0) {
                                    // Rollback is switched off for the initial write and switched
                                    // back on afterwards.
                                    Blob.RollbackEnabled = false;
                                    Blob.Write(0, (uint)Len, pData);
                                    Blob.RollbackEnabled = true;
                                }
                            }
                            Marshal.WriteIntPtr(pValue, Blob.GCHandle);
                            break;
                        case 13:
                            if (Field.SubDataType != 23)
                                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10970);
                            Blob = new TBlob(false);
                            if (Status != OleDbConstants.DBSTATUS_S_ISNULL) {
                                Len = Marshal.ReadInt32(pData, Field.Length);
                                if (Len > 0) {
                                    Blob.RollbackEnabled = false;
                                    Blob.Write(0, (uint)Len, pData);
                                    Blob.RollbackEnabled = true;
                                }
                            }
                            Marshal.WriteIntPtr(pValue, Blob.GCHandle);
                            break;
                        case 19:
                            TVariantObject VariantObject = new TVariantObject();
                            // The variant is copied into a TVariantObject and then cleared in the
                            // fetch block.
                            VariantObject.Value = MemUtils.GetOleVariant(pData);
                            MemUtils.OleVarClear(pData);
                            Marshal.WriteIntPtr(pValue, VariantObject.GCHandle);
                            break;
                        case 5:
                        case 27:
                            // DB_NUMERIC is converted to double. Type 5 stores the double bits,
                            // and type 27 stores the value times 10000 as Int64, for example
                            // 12.3456 becomes 123456; the checked conversion throws on overflow.
                            if (!Self.GetNull((ushort)(FieldNum + 1), Info.pRec)) {
                                Numeric = (DB_NUMERIC)Marshal.PtrToStructure(pData, typeof(DB_NUMERIC));
                                Numeric.Normalize();
                                double Value = OLEDBAccessUni.DBNumericToDouble(Numeric);
                                if (Field.DataType == 5)
                                    Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits(Value));
                                else
                                    Marshal.WriteInt64(pValue, checked((long)Math.Round(Value * 10000d)));
                            }
                            break;
                        default:
                            Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11012);
                            break;
                    }
                    OLEDBAccessUni.IncFetchBlockOffset(ref Info.FetchBlockOffset, Field);
                    // Each advance must stay within the allocated FFetchBlockSize.
                    if (Info.FetchBlockOffset > Self.FFetchBlockSize)
                        Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11015);
                }
            }
            Self.Check(Res, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), Info.pRec);
        }

        /// <summary>
        /// Zeroes the complex-type pointer slots of every record in the block, so no stale handle
        /// remains when new values are written. Record f starts at the block header plus f times
        /// (RecordSize plus item header), plus one more item header.
        /// </summary>
        private static unsafe void ClearComplexFieldsInBlock(TOLEDBRecordSet Self, PBlockHeader pHBlock) {
            if (Self.HasComplexFields) {
                for (int f = 0, t1 = pHBlock.ItemCount - 1; f <= t1; f++) {
                    IntPtr pRec = MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + f * (Self.RecordSize + sizeof(TItemHeader)) + sizeof(TItemHeader));
                    for (int c = 0, t2 = Self.FieldCount - 1; c <= t2; c++) {
                        TFieldDesc Field = Self.Fields[c];
                        if (Field.FieldDescKind != TFieldDescKind.fdkCalculated) {
                            switch (Field.DataType) {
                                case 13:
                                case 14:
                                case 19:
                                case 20:
                                case 23:
                                case 26:
                                case 30:
                                case 100:
                                    Marshal.WriteIntPtr(pRec, Field.Offset, IntPtr.Zero);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Frees the complex fields of every item in the block except items still carrying flag
        /// 221, as set by InitEmptyBuffer; a null block is ignored.
        /// </summary>
        private static unsafe void FreeComplexFieldsInBlock(TOLEDBRecordSet Self, PBlockHeader pHBlock) {
            if ((IntPtr)pHBlock != IntPtr.Zero) {
                PItemHeader Item = (PItemHeader)MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader));
                for (int i = 1, t1 = pHBlock.ItemCount; i <= t1; i++) {
                    if (Self.HasComplexFields && Item.Flag != 221)
                        Self.FreeComplexFields(MemUtils.PtrOffset((IntPtr)Item, sizeof(TItemHeader)), true);
                    Item = (PItemHeader)MemUtils.PtrOffset((IntPtr)Item, sizeof(TItemHeader) + Self.RecordSize);
                }
            }
        }

        /// <summary>
        /// Requests FFetchRows handles, negated when fetching back. Static and keyset cursors use
        /// GetRowsAt from FBookmarkValue: offset 0 when fetching from the bookmark, otherwise ±1 to
        /// step past it. Other types use GetNextRows, where a dynamic cursor picks its start offset
        /// from the previous fetch's result and direction. The direction is recorded and
        /// FFetchFromBookmark cleared.
        /// </summary>
        [return: Elrevia.Vcl.HRESULT]
        private static int GetNextRowsInternal(TOLEDBRecordSet Self, ref FetchBackState State, ref uint RowsObtained, IntPtr prghRows) {
            int RowsCount;
            if (State.FetchBack)
                RowsCount = -Self.FFetchRows;
            else
                RowsCount = Self.FFetchRows;
            int Offset = 0;
            int Result;
            if (Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset) {
                if (!Self.FFetchFromBookmark) {
                    if (State.FetchBack)
                        Offset = -1;
                    else
                        Offset = 1;
                }
                if (Self.FIRowsetLocate == null)
                    Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11101);
                // A 4-byte buffer is always used; with FBookmarkSize 1 only its first byte is
                // passed as the bookmark.
                IntPtr pBookmark = Marshal.AllocHGlobal(4);
                try {
                    Marshal.WriteInt32(pBookmark, Self.FBookmarkValue);
                    Result = Self.FIRowsetLocate.GetRowsAt(0, 0, (uint)Self.FBookmarkSize, pBookmark, Offset, RowsCount, out RowsObtained, ref prghRows);
                }
                finally {
                    Marshal.FreeHGlobal(pBookmark);
                }
            }
            else {
                if (Self.CursorTypeForFetching() == TMSCursorType.ctDynamic) {
                    // Example: the previous forward fetch succeeded and now FetchBack is requested
                    // without a bookmark, so the directions differ and the offset is -1. Fetching
                    // again from a bookmark in the same direction steps one back instead.
                    if (Self.FLastFetchOK) {
                        if (Self.FFetchFromBookmark) {
                            if (Self.FLastFetchBack == State.FetchBack) {
                                if (State.FetchBack)
                                    Offset = 1;
                                else
                                    Offset = -1;
                            }
                        }
                        else if (Self.FLastFetchBack != State.FetchBack) {
                            if (State.FetchBack)
                                Offset = -1;
                            else
                                Offset = 1;
                        }
                    }
                    else if (Self.FLastFetchBack == State.FetchBack) {
                        if (State.FetchBack)
                            Offset = 1;
                        else
                            Offset = -1;
                    }
                }
                Result = Self.FIRowset.GetNextRows(0, Offset, RowsCount, out RowsObtained, ref prghRows);
            }
            Self.FLastFetchBack = State.FetchBack;
            Self.FFetchFromBookmark = false;
            return Result;
        }

        /// <summary>
        /// Called when a fetch obtained nothing or hit the end. Default result sets and base tables
        /// release everything; static cursors refetch at FBookmarkValue unless the ending fetch was
        /// itself from a bookmark; dynamic cursors set the boundary flag and refetch from the
        /// bookmark in the same direction so a row stays accessible.
        /// </summary>
        private static void ReleaseOnFetchEnd(ref FetchBackState State, TOLEDBRecordSet Self) {
            switch (Self.CursorTypeForFetching()) {
                case TMSCursorType.ctDefaultResultSet:
                case TMSCursorType.ctBaseTable:
                    Self.ReleaseAllInterfaces(false);
                    break;
                case TMSCursorType.ctStatic:
                    if (Self.FFetchFromBookmark)
                        Elrevia.Delphi.Units.System.AssertionFailed("Cannot fetch to bookmark with Static cursor type", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11154);
                    if (!State.OldFetchFromBookmark)
                        Self.FetchToBookmarkValue(false);
                    break;
                case TMSCursorType.ctKeyset:
                    if (Self.FCursorUpdate && Self.FFetchFromBookmark)
                        Elrevia.Delphi.Units.System.AssertionFailed("Cannot fetch to bookmark with KeySet cursor type", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11160);
                    break;
                case TMSCursorType.ctDynamic:
                    Self.CurrentItem = (PItemHeader)IntPtr.Zero;
                    if (!Self.FProcessDynBofEof) {
                        try {
                            Self.FProcessDynBofEof = true;
                            // If refetching the boundary row fails as well, both BOF and EOF end
                            // up set, which is how an empty dynamic set is represented.
                            if (State.FetchBack) {
                                Self.FBOF = true;
                                Self.FLastFetchOK = true;
                                if (!Self.FetchToBookmarkValue(true))
                                    Self.FEOF = true;
                            }
                            else {
                                Self.FEOF = true;
                                Self.FLastFetchOK = true;
                                if (!Self.FetchToBookmarkValue(false))
                                    Self.FBOF = true;
                            }
                            // A failed boundary refetch resets the fetch history to a successful
                            // forward fetch for the next GetNextRowsInternal call.
                            if (!Self.FLastFetchOK) {
                                Self.FLastFetchOK = true;
                                Self.FLastFetchBack = false;
                            }
                        }
                        finally {
                            Self.FProcessDynBofEof = false;
                        }
                        if (Self.FBOF || Self.FEOF)
                            Self.CurrentItem = (PItemHeader)IntPtr.Zero;
                    }
                    break;
            }
        }

        /// <summary>
        /// First-fetch setup: moves csExecuted to csFetching, obtains the rowset interfaces and the
        /// fetch block, and for static and keyset cursors reads the last row to learn the record
        /// count, then returns to the first row. Afterwards the bookmark is reset to value 1 with
        /// size 4, and each table's maximum timestamp to 0.
        /// </summary>
        private static void PrepareFetchState(TOLEDBRecordSet Self) {
            // Fetching requires that the command has at least reached csExecuted.
            if (Self.FCommand.GetCursorState() < TCursorState.csExecuted)
                Elrevia.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11213);
            if (Self.FCommand.GetCursorState() == TCursorState.csExecuted)
                Self.FCommand.SetCursorState(TCursorState.csFetching);
            Self.QueryRecordSetInterfaces();
            Self.AllocFetchBlock();
            if (Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset) {
                Self.SetToEnd();
                if ((IntPtr)Self.LastItem != IntPtr.Zero) {
                    // The last row's provider bookmark Order is the record count; for example, an
                    // Order of 500 sets FRecordCount to 500.
                    Self.FRecordCount = Self.LastItem.Order;
                    Self.SetToBegin();
                }
                // For static and keyset cursors the next Fetch starts at the bookmark set below
                // rather than stepping past it.
                Self.FFetchFromBookmark = Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset;
            }
            Self.FBookmarkValue = 1;
            Self.FBookmarkSize = 4;
            for (int c = 0, t1 = Self.Fields.Count - 1; c <= t1; c++) {
                TOLEDBFieldDesc Field = Self.Fields[c] as TOLEDBFieldDesc;
                if (Field.IsTimestamp && Field.TableInfo != null)
                    (Field.TableInfo as TOLEDBTableInfo).FMaxTimestamp = 0;
            }
        }
    }
}
