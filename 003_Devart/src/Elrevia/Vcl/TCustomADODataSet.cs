/*
 * Exposes a recordset object as a TDataSet. Each record buffer is a RecordHeader (bookmark,
 * bookmark flag, status word, record number) followed by one variant slot per field. GetFieldData
 * fills those slots from the recordset on first read, and InternalPost writes back only the fields
 * listed in FModifiedFields. Command settings live on the owned TADOCommand, while cursor settings
 * wait in F-fields until OpenCursor builds and opens the recordset through InitializeSource and
 * CreateRecordset; after that the getters read them back from the live recordset. Filter text,
 * FilterGroup, master-detail filters and FilterOnBookmarks all share the single Recordset.Filter
 * property, so setting one clears or rejects the others. The PS* provider overrides and the
 * RecordsetEventsVt callbacks use the command's active connection and the optional single-handler
 * events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public partial class TCustomADODataSet : TDataSet, RecordsetEventsVt
    {
        /// <summary>
        /// Flag written into a buffer's header for rows that get no bookmark: when the dataset has
        /// no bookmark support, or the row's status word shares a bit with 4. InternalSetToRecord
        /// repositions only for bfCurrent and bfInserted, so a buffer carrying this flag never
        /// moves the recordset.
        /// </summary>
        private const TBookmarkFlag BookmarkFlagNone = (TBookmarkFlag)4;

        /// <summary>
        /// Reads through to the live recordset when there is one and caches the value in
        /// FCacheSize. After Close, the last live value is what the property reports, and it is
        /// also what CreateRecordset hands to the next recordset.
        /// </summary>
        internal int GetCacheSize()
        {
            if (Recordset != null)
            {
                FCacheSize = Recordset.CacheSize;
            }
            int result = FCacheSize;
            return result;
        }

        /// <summary>
        /// Timeout, connection string, execute options, ParamCheck, Parameters and Prepared have no
        /// copy in this class; they are read from and written to the owned command, so they work
        /// whether the dataset is open or closed.
        /// </summary>
        internal int GetCommandTimeout()
        {
            int result = Command.CommandTimeout;
            return result;
        }

        /// <summary>
        /// Command types whose ordinal lies in [4, 6) are kept only in FRSCommandType, because
        /// SetCommandType puts cmdUnknown on the command for them; any other type is read back from
        /// the command. Example: ordinal 5 returns FRSCommandType, and ordinal 1 returns
        /// Command.CommandType. InitializeSource tests the same range to decide how the recordset
        /// is opened.
        /// </summary>
        internal TCommandType GetCommandType()
        {
            TCommandType result;
            TCommandType commandType = FRSCommandType;
            if ((byte)commandType >= 4 && (byte)commandType < 6)
            {
                result = FRSCommandType;
            }
            else
            {
                result = Command.CommandType;
            }
            return result;
        }

        /// <summary>
        /// Returns null instead of dereferencing a missing command, so reading Connection does not
        /// throw when FCommand has already been freed.
        /// </summary>
        internal TADOConnection GetConnection()
        {
            TADOConnection result;
            if (Command != null)
            {
                result = Command.Connection;
            }
            else
            {
                result = null;
            }
            return result;
        }

        internal string GetConnectionString()
        {
            string result = Command.ConnectionString;
            return result;
        }

        /// <summary>
        /// OleEnumToOrd maps the recordset's enum value back to this library's ordinal through the
        /// CursorLocationValues table. This is the inverse of the CursorLocationValues[ordinal]
        /// lookup that CreateRecordset uses. The live value is cached so it survives Close.
        /// </summary>
        internal TCursorLocation GetCursorLocation()
        {
            if (Recordset != null)
            {
                FCursorLocation = (TCursorLocation)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.CursorLocationValues, Recordset.CursorLocation);
            }
            TCursorLocation result = FCursorLocation;
            return result;
        }

        /// <summary>
        /// Same read-through-and-cache scheme as GetCursorLocation. The cached FCursorType is what
        /// OpenCursor passes to Recordset.Open, and what InternalOpen uses to decide whether the
        /// dataset is unidirectional.
        /// </summary>
        internal TCursorType GetCursorType()
        {
            if (Recordset != null)
            {
                FCursorType = (TCursorType)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.CursorTypeValues, Recordset.CursorType);
            }
            TCursorType result = FCursorType;
            return result;
        }

        internal TExecuteOptions GetExecuteOptions()
        {
            TExecuteOptions result = Command.ExecuteOptions;
            return result;
        }

        /// <summary>
        /// Reads FIndexFields as RefreshIndexFields last filled it, without refreshing.
        /// SetDetailFilter and DoOnNewRecord therefore test IndexFieldCount first, which rebuilds
        /// the list, and only then index it.
        /// </summary>
        internal TField GetIndexField(int Index)
        {
            TField result = FIndexFields.get_Items(Index) as TField;
            return result;
        }

        /// <summary>
        /// Every read of IndexFieldCount rebuilds FIndexFields from the current index or sort
        /// before counting, so the count always matches the list GetIndexField reads right after.
        /// </summary>
        internal int GetIndexFieldCount()
        {
            RefreshIndexFields();
            int result = FIndexFields.Count;
            return result;
        }

        /// <summary>
        /// While the dataset is active and FIndexName is empty, the names are recomputed. With
        /// index support and a recordset Index set, they come from that index's definition;
        /// otherwise they come from Sort with commas turned into semicolons. ASC, DESC and brackets
        /// are kept here, so Sort 'City DESC' gives 'City DESC'. When inactive, or when an index
        /// name is stored, the stored FIndexFieldNames is returned.
        /// </summary>
        internal string GetIndexFieldNames()
        {
            if (Active && Elrevia.Delphi.Units.System.CompareStr(FIndexName, "") == 0)
            {
                if (Supports(TCursorOptions.coIndex) && Elrevia.Delphi.Units.System.CompareStr(Recordset.Index, "") != 0)
                {
                    IndexDefs.Update();
                    FIndexFieldNames = IndexDefs.Find(Recordset.Index).Fields;
                }
                else
                {
                    FIndexFieldNames = Elrevia.Vcl.Units.SysUtils.StringReplace(Sort, ",", ";", (TReplaceFlags)1);
                }
            }
            string result = FIndexFieldNames;
            return result;
        }

        /// <summary>
        /// While active, the recordset's Index is authoritative and is copied into FIndexName.
        /// While closed, the last stored name is returned, and CreateRecordset applies it to the
        /// next recordset.
        /// </summary>
        internal string GetIndexName()
        {
            if (Active && Elrevia.Delphi.Units.System.CompareStr(FIndexName, Recordset.Index) != 0)
            {
                FIndexName = Recordset.Index;
            }
            string result = FIndexName;
            return result;
        }

        /// <summary>
        /// Read-through-and-cache like the other cursor settings. FLockType is what OpenCursor
        /// passes to Recordset.Open, so a value changed while closed takes effect at the next open.
        /// </summary>
        internal TADOLockType GetLockType()
        {
            if (Recordset != null)
            {
                FLockType = (TADOLockType)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.LockTypeValues, Recordset.LockType);
            }
            TADOLockType result = FLockType;
            return result;
        }

        /// <summary>
        /// Unlike lock and cursor type, MarshalOptions is also pushed straight to an open recordset
        /// by SetMarshalOptions. The cache therefore only matters while there is no recordset.
        /// </summary>
        internal TMarshalOption GetMarshalOptions()
        {
            if (Recordset != null)
            {
                FMarshalOptions = (TMarshalOption)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.MarshalOptionValues, Recordset.MarshalOptions);
            }
            TMarshalOption result = FMarshalOptions;
            return result;
        }

        internal string GetMasterFields()
        {
            string result = MasterDataLink.FieldNames;
            return result;
        }

        /// <summary>
        /// MaxRecords is read from the live recordset when present. A value set while closed is
        /// kept in FMaxRecords and applied by CreateRecordset.
        /// </summary>
        internal int GetMaxRecords()
        {
            if (Recordset != null)
            {
                FMaxRecords = Recordset.MaxRecords;
            }
            int result = FMaxRecords;
            return result;
        }

        internal bool GetParamCheck()
        {
            bool result = Command.ParamCheck;
            return result;
        }

        internal TParameters GetParameters()
        {
            TParameters result = Command.Parameters;
            return result;
        }

        /// <summary>
        /// The command stores Prepared as a WordBool, and SetPrepared writes -1 for true. Any
        /// nonzero value therefore reads as true.
        /// </summary>
        internal bool GetPrepared()
        {
            bool result = (uint)(int)Command.Prepared != 0;
            return result;
        }

        /// <summary>
        /// Null whenever FRecordsetObject is null, which is the case before the first open and
        /// again after InternalClose clears it.
        /// </summary>
        internal Properties GetProperties()
        {
            Properties result;
            if (Recordset != null)
            {
                result = Recordset.Properties;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// GetStates decodes the recordset's State bits into a set. With no recordset the set is
        /// empty, which is how IsCursorOpen and InternalClose treat a missing recordset as not
        /// open.
        /// </summary>
        internal TObjectStates GetRecordsetState()
        {
            TObjectStates result;
            if (Recordset != null)
            {
                result = Elrevia.Vcl.Units.ADODB.GetStates(Recordset.State);
            }
            else
            {
                result = (TObjectStates)0;
            }
            return result;
        }

        /// <summary>
        /// Reads the 32-bit status word at offset 17 of the current buffer (the calc buffer during
        /// dsCalcFields) and turns it into a set. For each TRecordStatus from rsOK up to ordinal
        /// 17, it sets bit 1 &lt;&lt; ordinal when RecordStatusValues[ordinal] shares a bit with
        /// the word. Example: if only the table entry for ordinal 3 matches, the result has value
        /// 8. CheckActive makes it fail on a closed dataset.
        /// </summary>
        internal TRecordStatusSet GetRecordStatus()
        {
            CheckActive();
            TRecordStatus status;
            int statusBits;
            TRecordStatusSet result = (TRecordStatusSet)0;
            if (State == TDataSetState.dsCalcFields)
            {
                statusBits = Marshal.ReadInt32(CalcBuffer, 17);
            }
            else
            {
                statusBits = Marshal.ReadInt32(ActiveBuffer(), 17);
            }
            status = TRecordStatus.rsOK;
            do
            {
                // The ordinal < 32 test keeps 1 << ordinal inside a 32-bit int. Since the loop
                // stops when the ordinal reaches 18, the test always passes here.
                if ((Elrevia.Vcl.Units.ADODB.RecordStatusValues[(byte)status] & statusBits) != 0 && (byte)status < 32)
                {
                    result = (TRecordStatusSet)(uint)((int)(uint)result | 1 << (byte)status);
                }
                status = (TRecordStatus)(byte)((byte)status + 1);
            } while (status != (TRecordStatus)18);
            return result;
        }

        /// <summary>
        /// Sort has no stored copy. It reads as empty while closed, and SetSort requires an active
        /// dataset; ordering requested while closed is instead kept as FIndexFieldNames and applied
        /// by PrepareCursor.
        /// </summary>
        internal string GetSort()
        {
            string result;
            if (Recordset != null)
            {
                result = Recordset.Sort;
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Broadcasts dePropertyChange, which the DataEvent override turns into IndexDefs.Updated =
        /// false, so index definitions are re-read after a command change. The broadcast is skipped
        /// while bit 2 of the component state is set.
        /// </summary>
        internal void PropertyChanged()
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 2) == 0)
            {
                DataEvent(TDataEvent.dePropertyChange, null);
            }
        }

        /// <summary>
        /// Reader half of the DesignerData pseudo-property that DefineProperties registers.
        /// WriteDesignerData is the matching writer, and DesignerDataStored decides whether it is
        /// written at all.
        /// </summary>
        internal void ReadDesignerData(TReader Reader)
        {
            FDesignerData = Reader.ReadString();
        }

        /// <summary>
        /// Rebuilds FIndexFields, the TField list behind IndexFieldCount and the IndexFields
        /// indexer. When active with an IndexName, the names come from that index definition, or
        /// are empty if IndexDefs has no such index. Otherwise they come from Sort, stripped of
        /// sort keywords and brackets.
        /// </summary>
        internal void RefreshIndexFields()
        {
            TIndexDef indexDef;
            string fieldNames;
            if (Active && Elrevia.Delphi.Units.System.CompareStr(IndexName, "") != 0)
            {
                IndexDefs.Update();
                indexDef = IndexDefs.Find(IndexName);
                if (indexDef != null)
                {
                    fieldNames = indexDef.Fields;
                }
                else
                {
                    fieldNames = "";
                }
            }
            else
            {
                // The Sort text is turned into a field list by five replacements. Example: '[Last
                // Name] DESC,City' becomes '[Last Name] DESC;City', then '[Last Name];City' once '
                // DESC' is removed; ' ASC' is not present, and removing the brackets gives 'Last
                // Name;City'.
                fieldNames = Elrevia.Vcl.Units.SysUtils.StringReplace(Sort, ",", ";", (TReplaceFlags)1);
                fieldNames = Elrevia.Vcl.Units.SysUtils.StringReplace(fieldNames, " DESC", "", (TReplaceFlags)1);
                fieldNames = Elrevia.Vcl.Units.SysUtils.StringReplace(fieldNames, " ASC", "", (TReplaceFlags)1);
                fieldNames = Elrevia.Vcl.Units.SysUtils.StringReplace(fieldNames, "[", "", (TReplaceFlags)1);
                fieldNames = Elrevia.Vcl.Units.SysUtils.StringReplace(fieldNames, "]", "", (TReplaceFlags)1);
            }
            // Clearing first keeps fields of an earlier index or sort out of the rebuilt list.
            // GetFieldList then adds one TField for each name in the list.
            FIndexFields.Clear();
            GetFieldList(FIndexFields, fieldNames);
        }

        /// <summary>
        /// Takes effect immediately on an open recordset and is also remembered for the next
        /// recordset CreateRecordset builds. No CheckInactive is needed.
        /// </summary>
        internal void SetCacheSize([In] int Value)
        {
            FCacheSize = Value;
            if (Recordset != null)
            {
                Recordset.CacheSize = FCacheSize;
            }
        }

        internal void SetCommandTimeout([In] int Value)
        {
            Command.CommandTimeout = Value;
        }

        /// <summary>
        /// Acts only on a real change and only while inactive. The requested type always goes into
        /// FRSCommandType. The command receives it too unless its ordinal lies in [4, 6); then the
        /// command gets cmdUnknown, and InitializeSource later passes CommandText directly to
        /// Recordset.Open. PropertyChanged then invalidates IndexDefs.
        /// </summary>
        internal void SetCommandType([In] TCommandType Value)
        {
            if (CommandType != Value)
            {
                CheckInactive();
                FRSCommandType = Value;
                if ((byte)Value < 4 || (byte)Value >= 6)
                {
                    Command.CommandType = Value;
                }
                else
                {
                    Command.CommandType = TCommandType.cmdUnknown;
                }
                PropertyChanged();
            }
        }

        /// <summary>
        /// Assigning Connection = null goes through SetConnection, which unregisters this dataset
        /// from any TADOConnection before the string is stored. A component connection and a
        /// connection string are therefore not both left in place.
        /// </summary>
        internal void SetConnectionString([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(ConnectionString, Value) != 0)
            {
                CheckInactive();
                Connection = null;
                Command.ConnectionString = Value;
            }
        }

        /// <summary>
        /// Cursor location and type are only stored here, and CheckInactive forbids changing them
        /// while open. CreateRecordset applies the location, and OpenCursor passes the type to
        /// Recordset.Open.
        /// </summary>
        internal void SetCursorLocation([In] TCursorLocation Value)
        {
            if (CursorLocation != Value)
            {
                CheckInactive();
                FCursorLocation = Value;
                PropertyChanged();
            }
        }

        internal void SetCursorType([In] TCursorType Value)
        {
            if (CursorType != Value)
            {
                CheckInactive();
                FCursorType = Value;
                PropertyChanged();
            }
        }

        internal void SetExecuteOptions([In] TExecuteOptions Value)
        {
            Command.ExecuteOptions = Value;
        }

        /// <summary>
        /// Requires browse mode. It clears the text filter through the base setter, which bypasses
        /// this class's SetFilterText checks, then stores the group. The group is written into
        /// Recordset.Filter only when Filtered is already on; otherwise SetFiltered applies it
        /// later. For fgUnassigned, Recordset.Filter is not touched here.
        /// </summary>
        internal void SetFilterGroup([In] TFilterGroup Value)
        {
            CheckBrowseMode();
            base.SetFilterText("");
            FFilterGroup = Value;
            if (FFilterGroup != TFilterGroup.fgUnassigned && Filtered)
            {
                // FilterGroupValues maps the group ordinal to the value the recordset's Filter
                // property expects. First() then moves to the start of the newly filtered row set.
                Recordset.Filter = (int)Elrevia.Vcl.Units.ADODB.FilterGroupValues[(byte)FFilterGroup];
                First();
            }
        }

        /// <summary>
        /// Calls Assign on the index field already at that position. The entry in FIndexFields
        /// itself is not replaced.
        /// </summary>
        internal void SetIndexField(int Index, [In] TField Value)
        {
            GetIndexField(Index).Assign(Value);
        }

        /// <summary>
        /// Ignored when the names are unchanged. While active with index support, the names are
        /// matched to an existing index definition; without index support, they become a sort.
        /// While inactive they are only stored, and PrepareCursor turns them into a sort at open.
        /// </summary>
        internal void SetIndexFieldNames([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(IndexFieldNames, Value) != 0)
            {
                if (Active)
                {
                    if (Supports(TCursorOptions.coIndex))
                    {
                        IndexDefs.Update();
                        // FindIndexForFields looks up a definition covering the given
                        // ';'-separated fields, and the recordset is switched to that index by
                        // name. First() then restarts at the top of the new order.
                        Recordset.Index = IndexDefs.FindIndexForFields(Value).Name;
                        First();
                    }
                    else
                    {
                        // Without index support, 'Last;First' becomes Sort 'Last,First'. This goes
                        // through SetSort, which resyncs the buffers.
                        Sort = Elrevia.Vcl.Units.SysUtils.StringReplace(Value, ";", ",", (TReplaceFlags)1);
                    }
                }
                // Clearing FIndexName makes the field names, not a stale index name, the current
                // ordering for GetIndexFieldNames, PSGetDefaultOrder and GetDetailLinkFields.
                FIndexFieldNames = Value;
                FIndexName = "";
            }
        }

        /// <summary>
        /// There is no equality check, so assigning the same name while active still runs the
        /// sequence again: clear Filter, set Recordset.Index, resync the buffers. FIndexFieldNames
        /// is cleared because an index name and index field names are mutually exclusive.
        /// RefreshIndexFields then rebuilds the index field list.
        /// </summary>
        internal void SetIndexName([In] string Value)
        {
            if (Active)
            {
                Filter = "";
                Recordset.Index = Value;
                Resync((TResyncMode)0);
            }
            FIndexName = Value;
            FIndexFieldNames = "";
            RefreshIndexFields();
        }

        /// <summary>
        /// Stored only, and allowed only while inactive. OpenCursor passes FLockType to
        /// Recordset.Open at the next open.
        /// </summary>
        internal void SetLockType([In] TADOLockType Value)
        {
            if (LockType != Value)
            {
                CheckInactive();
                FLockType = Value;
            }
        }

        /// <summary>
        /// Pushed to an open recordset immediately through MarshalOptionValues, and cached so the
        /// value is reported while closed.
        /// </summary>
        internal void SetMarshalOptions([In] TMarshalOption Value)
        {
            if (Recordset != null)
            {
                Recordset.MarshalOptions = Elrevia.Vcl.Units.ADODB.MarshalOptionValues[(byte)Value];
            }
            FMarshalOptions = Value;
        }

        /// <summary>
        /// Master fields and a Filter text would both be written into Recordset.Filter, so a
        /// non-empty master field list is refused while Filter is set. SetFilterText enforces the
        /// other direction.
        /// </summary>
        internal void SetMasterFields([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Value, "") != 0 && Elrevia.Delphi.Units.System.CompareStr(Filter, "") != 0)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SNoDetailFilter"), this);
            }
            MasterDataLink.FieldNames = Value;
        }

        /// <summary>
        /// Stored only, and allowed only while inactive. CreateRecordset copies FMaxRecords onto
        /// the next recordset it builds.
        /// </summary>
        internal void SetMaxRecords([In] int Value)
        {
            if (MaxRecords != Value)
            {
                CheckInactive();
                FMaxRecords = Value;
            }
        }

        internal void SetParamCheck([In] bool Value)
        {
            Command.ParamCheck = Value;
        }

        internal void SetParameters([In] TParameters Value)
        {
            Command.Parameters.Assign(Value);
        }

        /// <summary>
        /// Adopts an externally opened recordset. The current one is closed first. A non-null value
        /// must already be open, or the SRecordsetNotOpen error is raised. It is then stored as
        /// FRecordsetObject, and Open runs with it; because Recordset is already set, OpenCursor
        /// skips building a new one. Assigning null just leaves the dataset closed.
        /// </summary>
        internal void SetRecordset([In] _Recordset Value)
        {
            Close();
            if (Value != null)
            {
                try
                {
                    // The recordset's State must have the bit tested with 1 set, otherwise the
                    // dataset refuses it with SRecordsetNotOpen.
                    if ((Value.State & 1) == 0)
                    {
                        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SRecordsetNotOpen"), this);
                    }
                    FRecordsetObject = Value;
                    Open();
                }
                catch (Exception ex)
                {
                    // Catch blocks in this class unwrap RuntimeWrappedException and publish the
                    // thrown object through CurrentException. Blocks that swallow the error reset
                    // it to null; blocks that rethrow leave it set. Here Close undoes the partial
                    // open before rethrowing.
                    object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                    Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// -(Value ? 1 : 0) gives -1 for true, the all-bits-set WordBool, and 0 for false.
        /// </summary>
        internal void SetPrepared([In] bool Value)
        {
            Command.Prepared = (Elrevia.Delphi.WordBool)(-(Value ? 1 : 0));
        }

        /// <summary>
        /// Needs an open dataset. UpdateCursorPos first moves the recordset to the row of the
        /// active buffer, so the resort starts from the row the user sees. The sort is then
        /// applied, and Resync rebuilds every buffer in the new order.
        /// </summary>
        internal void SetSort([In] string Value)
        {
            CheckActive();
            UpdateCursorPos();
            InternalSetSort(Value);
            Resync((TResyncMode)0);
        }

        internal void WriteDesignerData(TWriter Writer)
        {
            Writer.WriteString(FDesignerData);
        }

        /// <summary>
        /// Commits or rolls back on the command's active connection. The finally clears connection
        /// flag 5, which PSStartTransaction set, even when the commit or rollback throws. Without
        /// an active connection, nothing happens and the flag is left as it is.
        /// </summary>
        protected internal override void PSEndTransaction(bool Commit)
        {
            _Connection connection = Command.CommandObject.get_ActiveConnection();
            if (connection != null)
            {
                try
                {
                    if (Commit)
                    {
                        connection.CommitTrans();
                    }
                    else
                    {
                        connection.RollbackTrans();
                    }
                }
                finally
                {
                    SetConnectionFlag(5, false);
                }
            }
        }

        /// <summary>
        /// Runs the dataset's own command without opening the dataset.
        /// </summary>
        protected internal override void PSExecute()
        {
            Command.Execute();
        }

        /// <summary>
        /// Runs an ad-hoc statement on the same active connection as the dataset, so it joins a
        /// transaction started by PSStartTransaction. Connection flag 5 is set for the duration and
        /// then restored to the value SetConnectionFlag returned. A call made inside a transaction
        /// therefore leaves the flag set. Returns the rows-affected count only on the no-result
        /// path.
        /// </summary>
        protected internal override int PSExecuteStatement([In] string ASQL, TParams AParams, ref object ResultSet)
        {
            int rowsAffected = 0;
            bool previousFlag = SetConnectionFlag(5, true);
            try
            {
                // The temporary command is owned by this dataset, but the finally frees it
                // explicitly whether execution succeeds or fails.
                TADOCommand statement = new TADOCommand(this);
                try
                {
                    statement.CommandObject._set_ActiveConnection(Command.CommandObject.get_ActiveConnection());
                    // ParamCheck is switched off before CommandText is set. The parameters are
                    // then filled explicitly below, either from Parameters.Refresh or from
                    // AParams.
                    statement.ParamCheck = false;
                    statement.CommandText = ASQL;
                    try
                    {
                        // If Refresh succeeds and finds exactly AParams.Count parameters, values
                        // are copied by position, and DataType is overwritten only where it
                        // differs. Example: two refreshed parameters against two AParams, with the
                        // second declared differently, keep the first's type and take the second's
                        // type from AParams. With any count mismatch the whole AParams list is
                        // assigned.
                        if (statement.Parameters.Refresh() && statement.Parameters.Count == AParams.Count)
                        {
                            for (int i = 0; i < AParams.Count; i++)
                            {
                                if (statement.Parameters.get_Items(i).DataType != AParams[i].DataType)
                                {
                                    statement.Parameters.get_Items(i).DataType = AParams[i].DataType;
                                }
                                statement.Parameters.get_Items(i).Value = AParams[i].Value;
                            }
                        }
                        else
                        {
                            statement.Parameters.Assign(AParams);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If Refresh throws, the error is swallowed and AParams is assigned
                        // instead, so a statement the provider cannot describe still runs with the
                        // caller's parameters.
                        object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                        Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                        statement.Parameters.Assign(AParams);
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                    // A non-null ResultSet on entry is the caller's request for rows. It is
                    // replaced by a new owner-less TADODataSet wrapping the executed recordset,
                    // which the caller must free. rowsAffected stays 0 on this path.
                    if (ResultSet != null)
                    {
                        _Recordset resultRecordset = statement.Execute();
                        ResultSet = new TADODataSet(null);
                        (ResultSet as TADODataSet).Recordset = resultRecordset;
                    }
                    else
                    {
                        // Without a result request, the statement runs with eoExecuteNoRecords and
                        // the affected row count comes back through the ref argument.
                        statement.ExecuteOptions = TExecuteOptions.eoExecuteNoRecords;
                        statement.Execute(ref rowsAffected, ref Elrevia.Vcl.Units.ADODB.EmptyParam);
                    }
                }
                finally
                {
                    statement.Free();
                }
            }
            finally
            {
                SetConnectionFlag(5, previousFlag);
            }
            return rowsAffected;
        }

        protected internal override void PSGetAttributes(TList List)
        {
            base.PSGetAttributes(List);
        }

        /// <summary>
        /// Picks the order to use: the named index, else the index covering IndexFieldNames, else
        /// the first usable primary index, else the first usable unique index. IndexDefs.Update
        /// runs first so the lists are current. The result is a fresh TIndexDef copy outside any
        /// collection, owned by the caller, or null if nothing qualifies.
        /// </summary>
        protected internal override TIndexDef PSGetDefaultOrder()
        {
            TIndexDef defaultIndex = null;
            IndexDefs.Update();
            try
            {
                if (Elrevia.Delphi.Units.System.CompareStr(IndexName, "") != 0)
                {
                    defaultIndex = IndexDefs.Find(IndexName);
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(IndexFieldNames, "") != 0)
                {
                    defaultIndex = IndexDefs.GetIndexForFields(IndexFieldNames, false);
                }
                if (defaultIndex != null)
                {
                    // The field list is not kept; GetFieldList(null, ...) only checks that the
                    // index's fields resolve in this dataset. If that or the lookup throws, the
                    // catch discards the candidate and the primary/unique fallback below runs.
                    GetFieldList(null, defaultIndex.Fields);
                }
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                defaultIndex = null;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            if (defaultIndex == null)
            {
                defaultIndex = FindIndexOfType(this, TIndexOption.ixPrimary);
            }
            if (defaultIndex == null)
            {
                defaultIndex = FindIndexOfType(this, TIndexOption.ixUnique);
            }
            TIndexDef result;
            if (defaultIndex != null)
            {
                // Returning a copy keeps later IndexDefs.Update or Clear calls from freeing the
                // definition the caller holds.
                result = new TIndexDef(null);
                result.Assign(defaultIndex);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// When the base class reports no key fields, the first unique index whose fields all exist
        /// in the dataset is used. If none qualifies, the result is ''.
        /// </summary>
        protected internal override string PSGetKeyFields()
        {
            string keyFields = base.PSGetKeyFields();
            if (Elrevia.Delphi.Units.System.CompareStr(keyFields, "") == 0)
            {
                bool found = false;
                IndexDefs.Update();
                int indexCount = IndexDefs.Count;
                for (int i = 0; i < indexCount; i++)
                {
                    if ((IndexDefs[i].Options & TIndexOptions.ixUnique) != 0)
                    {
                        keyFields = IndexDefs[i].Fields;
                        // With no fields created yet (FieldCount 0), the first unique index is
                        // taken without checking its names.
                        found = FieldCount == 0;
                        if (!found)
                        {
                            // ExtractFieldName returns the name starting at position and advances
                            // position past it. Example: for 'ID;Code' it yields 'ID', then
                            // 'Code'; the loop ends once position passes the length of 7. found
                            // stays true only if every name resolves.
                            int position = 1;
                            while (position <= (keyFields == null ? 0 : keyFields.Length))
                            {
                                found = FindField(Elrevia.Vcl.Units.ADODB.ExtractFieldName(keyFields, ref position)) != null;
                                if (!found)
                                {
                                    break;
                                }
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
                if (!found)
                {
                    keyFields = "";
                }
            }
            return keyFields;
        }

        /// <summary>
        /// FParams is created once, owned by this dataset and freed in Dispose. Each call refills
        /// it from the command's Parameters, so callers share one object that the next call
        /// overwrites.
        /// </summary>
        protected internal override TParams PSGetParams()
        {
            if (FParams == null)
            {
                FParams = new TParams(this);
            }
            FParams.Assign(this.Parameters);
            TParams result = FParams;
            return result;
        }

        protected internal override string PSGetQuoteChar()
        {
            string result = "";
            return result;
        }

        /// <summary>
        /// Command types with an ordinal below 2 are treated as SQL, and the table name is parsed
        /// out of CommandText. Table-based types use CommandText as the name. Any other type yields
        /// '', which leaves the provider without a table to update.
        /// </summary>
        protected internal override string PSGetTableName()
        {
            string result;
            TCommandType commandType = CommandType;
            if ((byte)commandType < 2)
            {
                result = Elrevia.Vcl.Units.DBCommon.GetTableNameFromSQL(CommandText);
            }
            else if (commandType == TCommandType.cmdTable || commandType == TCommandType.cmdTableDirect)
            {
                result = CommandText;
            }
            else
            {
                result = "";
            }
            return result;
        }

        protected internal override TIndexDefs PSGetIndexDefs([DefaultParameterValue(TIndexOptions.ixPrimary | TIndexOptions.ixUnique | TIndexOptions.ixDescending | TIndexOptions.ixCaseInsensitive | TIndexOptions.ixExpression | TIndexOptions.ixNonMaintained)] TIndexOptions IndexTypes)
        {
            TIndexDefs result = GetIndexDefs(IndexDefs, IndexTypes);
            return result;
        }

        /// <summary>
        /// OLE exceptions become an EUpdateError carrying the OLE error code and the previous
        /// error's code, or 0 when there is none. Any other exception uses the base conversion.
        /// </summary>
        protected internal override EUpdateError PSGetUpdateException(Exception E, EUpdateError Prev)
        {
            EUpdateError result;
            if (E is EOleException)
            {
                int previousError;
                if (Prev != null)
                {
                    previousError = Prev.ErrorCode;
                }
                else
                {
                    previousError = 0;
                }
                EOleException oleError = E as EOleException;
                result = new EUpdateError(E.Message, "", oleError.ErrorCode, previousError, E);
            }
            else
            {
                result = base.PSGetUpdateException(E, Prev);
            }
            return result;
        }

        /// <summary>
        /// True when the TADOConnection is in a transaction. Failing that, it checks the object
        /// context through IsInMtsTransaction.
        /// </summary>
        protected internal override bool PSInTransaction()
        {
            bool result;
            if (Connection != null)
            {
                result = Connection.InTransaction;
            }
            else
            {
                result = false;
            }
            if (!result)
            {
                result = IsInMtsTransaction();
            }
            return result;
        }

        protected internal override bool PSIsSQLBased()
        {
            bool result = true;
            return result;
        }

        protected internal override bool PSIsSQLSupported()
        {
            bool result = true;
            return result;
        }

        protected internal override void PSReset()
        {
            base.PSReset();
        }

        /// <summary>
        /// Parameters take effect differently by command type. For table commands, the dataset is
        /// opened and rows are filtered on the parameter values, matched to fields by name. For
        /// other command types, the values go into the command's parameters and the dataset is
        /// closed, so the next open runs with them. PSReset runs in both cases, and also when
        /// AParams is empty.
        /// </summary>
        protected internal override void PSSetParams(TParams AParams)
        {
            ParamsWrapper wrapper = default(ParamsWrapper);
            wrapper.AParams = AParams;
            if (wrapper.AParams.Count > 0)
            {
                TCommandType commandType = CommandType;
                if (commandType == TCommandType.cmdTable || commandType == TCommandType.cmdTableDirect)
                {
                    ApplyTableParamsFilter(ref wrapper, this);
                }
                else
                {
                    this.Parameters.Assign(wrapper.AParams);
                    Close();
                }
            }
            PSReset();
        }

        /// <summary>
        /// An empty command text from the provider is ignored, so it cannot blank an existing
        /// CommandText.
        /// </summary>
        protected internal override void PSSetCommandText([In] string CommandText)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(CommandText, "") != 0)
            {
                this.CommandText = CommandText;
            }
        }

        /// <summary>
        /// Flag 5 is set before BeginTrans. If BeginTrans throws, the flag is cleared again and the
        /// error rethrown; otherwise it stays set until PSEndTransaction clears it.
        /// </summary>
        protected internal override void PSStartTransaction()
        {
            SetConnectionFlag(5, true);
            try
            {
                Command.CommandObject.get_ActiveConnection().BeginTrans();
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                SetConnectionFlag(5, false);
                throw;
            }
        }

        /// <summary>
        /// Returns false for every update kind and delta, and touches neither.
        /// </summary>
        protected internal override bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta)
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// Writes a filter expression into Recordset.Filter. If the recordset rejects it,
        /// CursorPosChanged marks the dataset's notion of the cursor as stale before the error is
        /// rethrown, because the recordset may have moved.
        /// </summary>
        protected internal void ActivateTextFilter([In] string FilterText)
        {
            try
            {
                Recordset.Filter = FilterText;
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                CursorPosChanged();
                throw;
            }
        }

        /// <summary>
        /// Each buffer is FRecBufSize bytes: the header plus one variant slot per field, as sized
        /// in InternalOpen. The whole block goes to InitializeBuffer with value 0 before first use.
        /// </summary>
        protected internal override IntPtr AllocRecordBuffer()
        {
            IntPtr buffer = Elrevia.Vcl.Units.ADODB.NativeBuffers.AllocHGlobal(FRecBufSize);
            Elrevia.Vcl.Units.DBCommon.InitializeBuffer(buffer, FRecBufSize, 0);
            return buffer;
        }

        /// <summary>
        /// During an asynchronous open (dsOpening, set by OpenCursor), the caller spins on
        /// ProcessMessages until the state changes, then the normal active check runs. Any access
        /// that goes through CheckActive therefore blocks until the open finishes.
        /// </summary>
        protected internal override void CheckActive()
        {
            while (State == TDataSetState.dsOpening)
            {
                Elrevia.Vcl.Units.Db.DBApplication.ProcessMessages();
            }
            base.CheckActive();
        }

        /// <summary>
        /// Persistent fields are accepted for related definition types: any string with any string,
        /// any of float/currency/BCD with each other, and a variant field with anything. Every
        /// other mismatch goes to the base check.
        /// </summary>
        protected internal override void CheckFieldCompatibility(TField Field, TFieldDef FieldDef)
        {
            bool compatible;
            TFieldType defType = FieldDef.DataType;
            switch (Field.DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftWideString:
                    compatible = defType == TFieldType.ftString || defType == TFieldType.ftWideString;
                    break;
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                case TFieldType.ftBCD:
                    compatible = defType == TFieldType.ftFloat || defType == TFieldType.ftCurrency || defType == TFieldType.ftBCD;
                    break;
                case TFieldType.ftVariant:
                    compatible = true;
                    break;
                default:
                    compatible = false;
                    break;
            }
            if (!compatible)
            {
                base.CheckFieldCompatibility(Field, FieldDef);
            }
        }

        /// <summary>
        /// Resets only calculated and lookup slots to NullVariantData, so data field values already
        /// loaded into the buffer survive recalculation. Slot address = buffer +
        /// sizeof(RecordHeader) + field.Index * sizeof(TOleVarData). Nothing happens when
        /// CalcFieldsSize is 0.
        /// </summary>
        protected internal override unsafe void ClearCalcFields(IntPtr Buffer)
        {
            if (CalcFieldsSize > 0)
            {
                int valuesStart = Buffer.ToInt32() + sizeof(RecordHeader);
                for (int i = 0; i < this.Fields.Count; i++)
                {
                    TField field = this.Fields[i];
                    TFieldKind kind = field.FieldKind;
                    if (kind == TFieldKind.fkCalculated || kind == TFieldKind.fkLookup)
                    {
                        Marshal.StructureToPtr((object)Elrevia.Vcl.Units.ADOInt.NullVariantData, new IntPtr(valuesStart + field.Index * sizeof(TOleVarData)), false);
                    }
                }
            }
        }

        protected internal override void DataEvent(TDataEvent Event, object Info)
        {
            if (Event == TDataEvent.deLayoutChange)
            {
                // Reserved holds the field-list checksum taken in InternalOpen. If a layout change
                // alters that list, Reserved is cleared. The next GetFieldData then calls
                // RefreshFieldListCheckSum, which stores a new checksum and resyncs the buffers.
                if (Active && Reserved != null && Elrevia.Vcl.Units.ADODB.FieldListCheckSum(this) != (int)Reserved)
                {
                    Reserved = null;
                }
            }
            else if (Event == TDataEvent.dePropertyChange)
            {
                // Any property change, including those sent by PropertyChanged and SetConnection,
                // marks IndexDefs as needing an update.
                IndexDefs.Updated = false;
            }
            base.DataEvent(Event, Info);
        }

        /// <summary>
        /// Clears Recordset.Filter as a whole. Text filters, filter groups, bookmark filters and
        /// master-detail filters all end up there, so all of them stop applying.
        /// </summary>
        protected internal void DeactivateFilters()
        {
            Recordset.Filter = "";
        }

        /// <summary>
        /// Once a field definition changes, FStoreDefs turns on, so stored_FieldDefs reports true
        /// and the definitions get streamed.
        /// </summary>
        protected internal override void DefChanged(object Sender)
        {
            FStoreDefs = true;
        }

        /// <summary>
        /// Adds the DesignerData pseudo-property next to the inherited ones. Its reader and writer
        /// are the methods above, and DesignerDataStored decides whether it is written.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer)
        {
            FilerCarrier carrier = default(FilerCarrier);
            carrier.Filer = Filer;
            base.DefineProperties(carrier.Filer);
            carrier.Filer.DefineProperty("DesignerData", new TReaderProc(ReadDesignerData), new TWriterProc(WriteDesignerData), DesignerDataStored(this, ref carrier));
        }

        /// <summary>
        /// Drops the clones used by Locate, Lookup and FindRecord so the next search builds a new
        /// clone from the current recordset. It is called after filter, requery and close changes,
        /// when the clones could be out of step.
        /// </summary>
        protected internal virtual void DestroyLookupCursor()
        {
            FLookupCursor = null;
            FFindCursor = null;
        }

        /// <summary>
        /// Prepares a fresh insert buffer before the user handlers run. The status word at offset
        /// 17 is set to 1 and the modified-field list is emptied. When a master link is active,
        /// each master value is copied into the matching detail field.
        /// </summary>
        protected internal override void DoOnNewRecord()
        {
            Marshal.WriteInt32(ActiveBuffer(), 17, 1);
            FModifiedFields.Clear();
            if (MasterDataLink.Active && MasterDataLink.Fields.Count > 0)
            {
                int masterCount = MasterDataLink.Fields.Count;
                for (int i = 0; i < masterCount; i++)
                {
                    TField masterField = MasterDataLink.Fields.get_Items(i) as TField;
                    TField field;
                    // The i-th master field goes to the i-th index field when the index has that
                    // many fields; otherwise it goes to the detail field of the same name, if any.
                    // Example: master fields A, B with a one-field index put A into the index
                    // field and B into the field named B.
                    if (IndexFieldCount > i)
                    {
                        field = this[i];
                    }
                    else
                    {
                        field = FindField(masterField.FieldName);
                    }
                    if (field != null)
                    {
                        field.Assign(masterField);
                    }
                }
            }
            base.DoOnNewRecord();
        }

        /// <summary>
        /// Connects this object as the recordset's event sink only when at least one of the eleven
        /// recordset events has a handler. The combination of cmdTableDirect and a server cursor is
        /// rejected with SEventsNotSupported.
        /// </summary>
        protected internal void EnableEvents()
        {
            if (FOnWillChangeField != null || FOnFieldChangeComplete != null || FOnWillChangeRecord != null || FOnRecordChangeComplete != null || FOnWillChangeRecordset != null || FOnRecordsetChangeComplete != null || FOnWillMove != null || FOnMoveComplete != null || FOnEndOfRecordset != null || FOnFetchComplete != null || FOnFetchProgress != null)
            {
                if (CommandType == TCommandType.cmdTableDirect && CursorLocation == TCursorLocation.clUseServer)
                {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SEventsNotSupported"), null);
                }
                // The cookie returned by Advise is kept in FEventsID. InternalClose uses it to
                // Unadvise while the recordset is still open.
                ConnectionPoint().Advise(this, out FEventsID);
            }
        }

        /// <summary>
        /// Finds the next or previous row, or the first or last when Restart is set. Unfiltered
        /// datasets search a clone restricted to the Filter text, which leaves the main recordset
        /// untouched until a row is found. Filtered datasets move the main recordset directly. Any
        /// exception means not found.
        /// </summary>
        protected internal override bool FindRecord(bool Restart, bool GoForward)
        {
            CheckBrowseMode();
            SetFound(false);
            UpdateCursorPos();
            CursorPosChanged();
            DoBeforeScroll();
            _Recordset cursor;
            if (!Filtered)
            {
                if (Restart)
                {
                    FFindCursor = null;
                }
                if (FFindCursor == null)
                {
                    // The clone is created with argument 1 and given the current Filter text, even
                    // though Filtered is off. FindFirst and FindNext therefore honour Filter
                    // without filtering the visible rows.
                    FFindCursor = Recordset.Clone(1u);
                    FFindCursor.Filter = Filter;
                }
                else if (!Restart)
                {
                    // On a continuing search, the clone is first moved to the main recordset's
                    // current row, so FindNext steps from where the user is, not from the clone's
                    // last hit.
                    FFindCursor.Bookmark = Recordset.Bookmark;
                }
                cursor = FFindCursor;
            }
            else
            {
                cursor = Recordset;
            }
            try
            {
                if (GoForward)
                {
                    if (Restart)
                    {
                        cursor.MoveFirst();
                    }
                    else
                    {
                        cursor.MoveNext();
                    }
                }
                else if (Restart)
                {
                    cursor.MoveLast();
                }
                else
                {
                    cursor.MovePrevious();
                }
                if (cursor != Recordset)
                {
                    // The main recordset jumps to the clone's row. Resync with rmExact | rmCenter
                    // then rebuilds the buffers around it.
                    Recordset.Bookmark = FFindCursor.Bookmark;
                }
                Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
                SetFound(true);
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            bool result = Found;
            if (result)
            {
                DoAfterScroll();
            }
            return result;
        }

        /// <summary>
        /// The variant at the start of the buffer (the bookmark copied by GetBookmarkData) is
        /// cleared first. Then every field slot is finalized. Only after that is the memory freed,
        /// so each variant's contents are released while the memory still exists.
        /// </summary>
        protected internal override unsafe void FreeRecordBuffer(ref IntPtr Buffer)
        {
            Elrevia.Vcl.Units.ActiveX.VariantClear(Buffer);
            if (this.Fields.Count > 0)
            {
                Elrevia.Vcl.Units.WinUtils.FinalizeNativeVariants(Buffer, sizeof(RecordHeader), this.Fields.Count);
            }
            Elrevia.Vcl.Units.ADODB.NativeBuffers.FreeHGlobal(Buffer);
        }

        /// <summary>
        /// Picks the buffer that field reads and writes should use for the current state, and
        /// returns false when there is none. Browse without bookmarks at EOF, an empty dataset, and
        /// states not listed below all yield IntPtr.Zero.
        /// </summary>
        protected internal bool GetActiveRecBuf(ref IntPtr RecBuf)
        {
            switch (State)
            {
                case TDataSetState.dsBrowse:
                case TDataSetState.dsBlockRead:
                    // Without bookmarks, a recordset at EOF has no row behind the single buffer,
                    // so no buffer is returned.
                    if (IsEmpty() || BookmarkSize == 0 && Recordset.EOF != (Elrevia.Delphi.WordBool)0)
                    {
                        RecBuf = IntPtr.Zero;
                    }
                    else
                    {
                        RecBuf = ActiveBuffer();
                    }
                    break;
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                case TDataSetState.dsNewValue:
                    RecBuf = ActiveBuffer();
                    break;
                case TDataSetState.dsCalcFields:
                case TDataSetState.dsInternalCalc:
                    RecBuf = CalcBuffer;
                    break;
                case TDataSetState.dsFilter:
                    RecBuf = FFilterBuffer;
                    break;
                default:
                    RecBuf = IntPtr.Zero;
                    break;
            }
            bool result = RecBuf != IntPtr.Zero;
            return result;
        }

        /// <summary>
        /// The bookmark variant sits at the very start of the record buffer. Exactly
        /// sizeof(TOleVarData) bytes are copied out; SetBookmarkData copies them back in.
        /// </summary>
        protected internal override unsafe void GetBookmarkData(IntPtr Buffer, ref IntPtr Data)
        {
            Elrevia.Vcl.Units.DBCommon.CopyBuffer(Buffer, Data, (uint)sizeof(TOleVarData));
        }

        /// <summary>
        /// The bookmark flag is the single byte at offset 16 of the header. SetBookmarkFlag and
        /// SetBookmarkData write the same byte.
        /// </summary>
        protected internal override TBookmarkFlag GetBookmarkFlag(IntPtr Buffer)
        {
            TBookmarkFlag result = (TBookmarkFlag)Marshal.ReadByte(Buffer, 16);
            return result;
        }

        /// <summary>
        /// Editability is decided by asking the recordset whether it supports the capability mask
        /// 16809984; any nonzero answer means modifiable.
        /// </summary>
        protected internal override bool GetCanModify()
        {
            bool result = (uint)(int)Recordset.Supports(16809984u) != 0u;
            return result;
        }

        protected internal string GetCommandText()
        {
            string result = Command.CommandText;
            return result;
        }

        protected internal override TDataSource GetDataSource()
        {
            TDataSource result = MasterDataLink.DataSource;
            return result;
        }

        /// <summary>
        /// Returns -1 when the dataset is empty or inserting. Otherwise it reads the int at offset
        /// 21 of the current or calc buffer. The value -2 is the marker InternalGetRecord stores
        /// while controls are disabled; in that case the recordset is moved to that buffer's row
        /// and AbsolutePosition is read now.
        /// </summary>
        protected internal override int GetRecNo()
        {
            CheckActive();
            int result;
            if (IsEmpty() || State == TDataSetState.dsInsert)
            {
                result = -1;
            }
            else
            {
                IntPtr buffer;
                if (State == TDataSetState.dsCalcFields)
                {
                    buffer = CalcBuffer;
                }
                else
                {
                    buffer = ActiveBuffer();
                }
                result = Marshal.ReadInt32(buffer, 21);
                if (result == -2)
                {
                    InternalSetToRecord(buffer);
                    CursorPosChanged();
                    result = (int)Recordset.AbsolutePosition;
                }
            }
            return result;
        }

        /// <summary>
        /// Without bookmarks only one buffer can be kept, so more than one buffer raises
        /// SBookmarksRequired. With an OnFilterRecord handler, rows are fetched in dsFilter state
        /// until the handler accepts one or the fetch stops returning grOK. Errors while filtering
        /// are reported through ApplicationHandleException and the result becomes grError.
        /// </summary>
        protected internal override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            if (BookmarkSize == 0 && BufferCount > 1)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SBookmarksRequired"), null);
            }
            TGetResult result;
            if (Filtered && get_OnFilterRecord() != null)
            {
                FFilterBuffer = Buffer;
                TDataSetState savedState = SetTempState(TDataSetState.dsFilter);
                try
                {
                    bool accept = true;
                    do
                    {
                        result = InternalGetRecord(Buffer, GetMode, DoCheck);
                        if (result == TGetResult.grOK)
                        {
                            // accept is set to true once, before the loop. A handler that never
                            // assigns it therefore keeps the previous row's verdict.
                            get_OnFilterRecord().Invoke(this, ref accept);
                            // The current row cannot be skipped, so rejecting it in gmCurrent mode
                            // reports grError instead of fetching another row.
                            if (!accept && GetMode == TGetMode.gmCurrent)
                            {
                                result = TGetResult.grError;
                            }
                        }
                    } while (!accept && result == TGetResult.grOK);
                }
                catch (Exception ex)
                {
                    object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                    Elrevia.Vcl.Units.ADODB.ApplicationHandleException(this);
                    result = TGetResult.grError;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
                // The catch above handles every exception, so RestoreState is reached on every
                // path even though it is not in a finally.
                RestoreState(savedState);
            }
            else
            {
                result = InternalGetRecord(Buffer, GetMode, DoCheck);
            }
            return result;
        }

        protected internal override int GetRecordCount()
        {
            CheckActive();
            int result = Recordset.RecordCount;
            return result;
        }

        protected internal override ushort GetRecordSize()
        {
            ushort result = (ushort)FRecBufSize;
            return result;
        }

        /// <summary>
        /// For dsOldValue and dsCurValue, the recordset's OriginalValue and UnderlyingValue of the
        /// matching column are returned. FieldNo is 1-based, so FieldNo - 1 indexes the recordset's
        /// Fields. Other states use the base lookup. The result is Null when the dataset is empty
        /// or not in browse or edit state.
        /// </summary>
        [return: Variant]
        protected internal override object GetStateFieldValue(TDataSetState State, TField Field)
        {
            object result;
            TDataSetState currentState = this.State;
            if (!IsEmpty() && (currentState == TDataSetState.dsBrowse || currentState == TDataSetState.dsEdit))
            {
                UpdateCursorPos();
                switch (State)
                {
                    case TDataSetState.dsOldValue:
                        result = Recordset.Fields[Field.FieldNo - 1].OriginalValue;
                        break;
                    case TDataSetState.dsCurValue:
                        result = Recordset.Fields[Field.FieldNo - 1].UnderlyingValue;
                        break;
                    default:
                        result = base.GetStateFieldValue(State, Field);
                        break;
                }
            }
            else
            {
                result = Elrevia.Vcl.Units.Variants.Null();
            }
            return result;
        }

        /// <summary>
        /// With true, fetches the rowset behind the recordset, casts it to the accessor and find
        /// interfaces, and builds an accessor through CreateAccessor. With false, releases the
        /// accessor handle if one exists (0 means none) and drops all three references.
        /// </summary>
        protected internal void InitOleDBAccess(bool Initializing)
        {
            if (Initializing)
            {
                FRowset = (IRowset)((ADORecordsetConstruction)(object)Recordset).Rowset;
                FAccessor = (IAccessor)(object)FRowset;
                FRowsetFind = (IRowsetFind)(object)FRowset;
                CreateAccessor(this);
            }
            else
            {
                if (FAccessor != null && FHAccessor != 0u)
                {
                    FAccessor.ReleaseAccessor(FHAccessor, IntPtr.Zero);
                    FHAccessor = 0u;
                }
                FAccessor = null;
                FRowsetFind = null;
                FRowset = null;
            }
        }

        /// <summary>
        /// Appending marks the buffer bfEOF before posting. InternalPost then adds the new row with
        /// AddNew in either case.
        /// </summary>
        protected internal override void InternalAddRecord(IntPtr Buffer, bool Append)
        {
            if (Append)
            {
                SetBookmarkFlag(Buffer, TBookmarkFlag.bfEOF);
            }
            InternalPost();
        }

        /// <summary>
        /// Cancelling an edit releases the lock clone InternalEdit may have created.
        /// </summary>
        protected internal override void InternalCancel()
        {
            ReleaseLock();
        }

        /// <summary>
        /// Tears down in order: unbind fields, destroy auto-created fields, clear index fields,
        /// drop the search clones. Events are unadvised only while RecordsetState still reports
        /// open and a cookie exists, so this runs before FRecordsetObject is cleared. Filter group
        /// and detail filter are reset so the next open starts unfiltered, and connection flag 1,
        /// set by InitializeSource, is cleared.
        /// </summary>
        protected internal override void InternalClose()
        {
            BindFields(false);
            if (DefaultFields)
            {
                DestroyFields();
            }
            FIndexFields.Clear();
            DestroyLookupCursor();
            if ((RecordsetState & TObjectStates.stOpen) != 0 && FEventsID > 0)
            {
                ConnectionPoint().Unadvise(FEventsID);
                FEventsID = 0;
            }
            FFindCursor = null;
            FRecordsetObject = null;
            FFilterGroup = TFilterGroup.fgUnassigned;
            FDetailFilter = "";
            SetConnectionFlag(1, false);
        }

        protected internal override void InternalDelete()
        {
            Elrevia.Vcl.Units.ADODB.DoRecordsetDelete(this, TAffectRecords.arCurrent);
        }

        /// <summary>
        /// Starts an edit. FModifiedFields is emptied. When the recordset's LockType is 2, a clone
        /// is made on the current row and the first field whose Attributes share a bit with 12 is
        /// assigned its own value, leaving that clone with a pending change. ReleaseLock later
        /// cancels that change and drops the clone.
        /// </summary>
        protected internal override void InternalEdit()
        {
            FModifiedFields.Clear();
            if (FRecordsetObject.LockType == 2u)
            {
                UpdateCursorPos();
                FLockCursor = FRecordsetObject.Clone(uint.MaxValue);
                FLockCursor.Bookmark = FRecordsetObject.Bookmark;
                int fieldCount = FLockCursor.Fields.Count;
                for (int i = 0; i < fieldCount; i++)
                {
                    if ((12 & Recordset.Fields[i].Attributes) != 0)
                    {
                        FLockCursor.Fields[i].Value = FLockCursor.Fields[i].Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the recordset before the first row: MoveFirst, then MovePrevious when capability
        /// 512 is supported. The next gmNext fetch in InternalGetRecord then moves onto the first
        /// row. Nothing happens when it is already at BOF.
        /// </summary>
        protected internal override void InternalFirst()
        {
            if (Recordset.BOF == (Elrevia.Delphi.WordBool)0)
            {
                Recordset.MoveFirst();
                if (Recordset.Supports(512u) != (Elrevia.Delphi.WordBool)0 && Recordset.BOF == (Elrevia.Delphi.WordBool)0)
                {
                    Recordset.MovePrevious();
                }
            }
        }

        /// <summary>
        /// Fetches one row into Buffer. It moves the recordset per GetMode, writes a RecordHeader,
        /// finalizes the field slots so GetFieldData reloads them lazily, and computes calculated
        /// fields. With DoCheck, errors propagate; without it they become grError.
        /// </summary>
        protected internal unsafe TGetResult InternalGetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            TGetResult result;
            RecordHeader header = default(RecordHeader);
            // A detail dataset shows no rows while its parent, or the master behind DataSource, is
            // empty or inserting. The result is grEOF without touching the recordset.
            if (FParentDataSet != null && FParentDataSet.Active && (FParentDataSet.IsEmpty() || FParentDataSet.State == TDataSetState.dsInsert) || MasterDataLink.Active && (DataSource.DataSet.IsEmpty() || DataSource.DataSet.State == TDataSetState.dsInsert))
            {
                result = TGetResult.grEOF;
            }
            else
            {
                try
                {
                    result = TGetResult.grOK;
                    switch (GetMode)
                    {
                        case TGetMode.gmNext:
                            // When the dataset is opening without bookmarks, the first gmNext
                            // reads the current row without moving. In every other case it steps
                            // forward unless already at EOF.
                            if (State != TDataSetState.dsInactive || BookmarkSize > 0)
                            {
                                if (Recordset.EOF == (Elrevia.Delphi.WordBool)0)
                                {
                                    Recordset.MoveNext();
                                }
                            }
                            if (Recordset.EOF != (Elrevia.Delphi.WordBool)0)
                            {
                                result = TGetResult.grEOF;
                            }
                            // Without bookmarks there is only the active buffer. Its slots are
                            // finalized so values reload from the row the recordset now sits on.
                            if (BookmarkSize == 0)
                            {
                                Elrevia.Vcl.Units.WinUtils.FinalizeNativeVariants(ActiveBuffer(), sizeof(RecordHeader), this.Fields.Count);
                            }
                            break;
                        case TGetMode.gmPrior:
                            if (Recordset.BOF == (Elrevia.Delphi.WordBool)0)
                            {
                                Recordset.MovePrevious();
                            }
                            if (Recordset.BOF != (Elrevia.Delphi.WordBool)0)
                            {
                                result = TGetResult.grBOF;
                            }
                            break;
                        case TGetMode.gmCurrent:
                            if (Recordset.BOF != (Elrevia.Delphi.WordBool)0)
                            {
                                result = TGetResult.grBOF;
                            }
                            // If the recordset reports both BOF and EOF, the EOF test runs second
                            // and decides the result.
                            if (Recordset.EOF != (Elrevia.Delphi.WordBool)0)
                            {
                                result = TGetResult.grEOF;
                            }
                            break;
                    }
                    if (result == TGetResult.grOK)
                    {
                        header.RecordStatus = Recordset.Status;
                        // Only rows whose status shares no bit with 4 get a bookmark. Other rows
                        // are flagged BookmarkFlagNone and can never be repositioned to.
                        if (BookmarkSize > 0 && (4 & header.RecordStatus) == 0)
                        {
                            header.BookmarkFlag = TBookmarkFlag.bfCurrent;
                            header.Bookmark = Recordset.Bookmark;
                            // While controls are disabled, reading AbsolutePosition for every row
                            // is skipped. -2 is stored instead, and GetRecNo resolves it on
                            // demand.
                            if (ControlsDisabled())
                            {
                                header.RecordNumber = -2;
                            }
                            else
                            {
                                header.RecordNumber = (int)Recordset.AbsolutePosition;
                            }
                        }
                        else
                        {
                            header.BookmarkFlag = BookmarkFlagNone;
                        }
                        Marshal.StructureToPtr((object)header, Buffer, false);
                        Elrevia.Vcl.Units.WinUtils.FinalizeNativeVariants(Buffer, sizeof(RecordHeader), this.Fields.Count);
                        GetCalcFields(Buffer);
                    }
                }
                catch (Exception ex)
                {
                    object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                    if (DoCheck)
                    {
                        throw;
                    }
                    result = TGetResult.grError;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Moves the recordset to the bookmark variant at the given address. A null pointer assigns
        /// a default, zeroed TOleVarData as the bookmark.
        /// </summary>
        protected internal override void InternalGotoBookmark([In] IntPtr Bookmark)
        {
            TOleVarData bookmark = default(TOleVarData);
            if (Bookmark != IntPtr.Zero)
            {
                bookmark = (TOleVarData)Marshal.PtrToStructure(Bookmark, typeof(TOleVarData));
            }
            Recordset.Bookmark = bookmark;
        }

        protected internal override void InternalHandleException()
        {
            Elrevia.Vcl.Units.ADODB.ApplicationHandleException(this);
        }

        /// <summary>
        /// Rebuilds FieldDefs from the recordset's columns. The check for the SIsAutoInc property
        /// is done once, on column 0, and that single answer in autoIncState is passed to
        /// AddFieldDef for every column.
        /// </summary>
        protected internal override void InternalInitFieldDefs()
        {
            FieldDefs.Clear();
            AutoIncState autoIncState = default(AutoIncState);
            int fieldCount = Recordset.Fields.Count;
            if (fieldCount > 0)
            {
                autoIncState.HasAutoIncProp = Elrevia.Vcl.Units.ADODB.PropertyExists(Recordset.Fields[(sbyte)0].Properties, AdoPropertyNames.SIsAutoInc);
            }
            for (int i = 0; i < fieldCount; i++)
            {
                AddFieldDef(ref autoIncState, this, Recordset.Fields[i], FieldDefs);
            }
        }

        /// <summary>
        /// Sets every field slot of a new buffer to NullVariantData. Slot i sits at buffer +
        /// sizeof(RecordHeader) + i * sizeof(TOleVarData).
        /// </summary>
        protected internal override unsafe void InternalInitRecord(IntPtr Buffer)
        {
            int valuesStart = Buffer.ToInt32() + sizeof(RecordHeader);
            for (int i = 0; i < this.Fields.Count; i++)
            {
                Marshal.StructureToPtr((object)Elrevia.Vcl.Units.ADOInt.NullVariantData, new IntPtr(valuesStart + i * sizeof(TOleVarData)), false);
            }
        }

        protected internal override void InternalInsert()
        {
        }

        /// <summary>
        /// Puts the recordset past the last row: MoveLast, then MoveNext onto EOF. The next gmPrior
        /// fetch then moves back onto the last row.
        /// </summary>
        protected internal override void InternalLast()
        {
            if (Recordset.EOF == (Elrevia.Delphi.WordBool)0)
            {
                Recordset.MoveLast();
                if (Recordset.EOF == (Elrevia.Delphi.WordBool)0)
                {
                    Recordset.MoveNext();
                }
            }
        }

        /// <summary>
        /// Order matters here. BookmarkSize (capability 8192) must be known before buffers are
        /// used. Field defs and default fields are created, and their checksum is stored in
        /// Reserved for DataEvent and GetFieldData. FRecBufSize is taken from the final field
        /// count. PrepareCursor runs last because it sorts, filters and positions the already bound
        /// cursor.
        /// </summary>
        protected internal override unsafe void InternalOpen()
        {
            SetUniDirectional(CursorType == TCursorType.ctOpenForwardOnly);
            if (Recordset.Supports(8192u) != (Elrevia.Delphi.WordBool)0)
            {
                BookmarkSize = sizeof(TOleVarData);
            }
            else
            {
                BookmarkSize = 0;
            }
            FieldDefs.Updated = false;
            FieldDefs.Update();
            if (DefaultFields)
            {
                CreateFields();
            }
            Reserved = Elrevia.Vcl.Units.ADODB.FieldListCheckSum(this);
            BindFields(true);
            // Example: 4 fields give sizeof(RecordHeader) + 4 * sizeof(TOleVarData) bytes, and the
            // field with Index 2 lives at sizeof(RecordHeader) + 2 * sizeof(TOleVarData).
            FRecBufSize = sizeof(RecordHeader) + this.Fields.Count * sizeof(TOleVarData);
            PrepareCursor();
        }

        protected internal override void InternalPost()
        {
            base.InternalPost();
            // Moves the recordset to the row shown in the active buffer, so an edit is written to
            // that row.
            UpdateCursorPos();
            try
            {
                if (State == TDataSetState.dsEdit)
                {
                    UpdateModifiedFields(this);
                }
                else
                {
                    // Inserts and appends both start a new recordset row with AddNew.
                    // UpdateModifiedFields then copies the changed slots into it and calls Update.
                    Recordset.AddNew(Elrevia.Vcl.Units.ADODB.EmptyParam, Elrevia.Vcl.Units.ADODB.EmptyParam);
                    try
                    {
                        UpdateModifiedFields(this);
                    }
                    catch (Exception ex)
                    {
                        object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                        Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                        // If writing the new row fails while the recordset is at both BOF and EOF,
                        // still has rows and the dataset is at Eof, MoveLast puts the recordset
                        // back on a row before the error is rethrown.
                        if (Recordset.EOF != (Elrevia.Delphi.WordBool)0 && Recordset.BOF != (Elrevia.Delphi.WordBool)0 && Recordset.RecordCount > 0 && Eof)
                        {
                            Recordset.MoveLast();
                        }
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from either branch, including the one rethrown above, is raised
                // again as a database error with the same message. The exception is not unwrapped
                // here.
                Elrevia.Delphi.Units.System.CurrentException = ex;
                Elrevia.Vcl.Units.Db.DatabaseError(ex.Message, null);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            SyncAfterPost(this);
        }

        /// <summary>
        /// With capability 131072, rows are refreshed in place through Resync(3, 2). Otherwise the
        /// whole recordset is requeried.
        /// </summary>
        protected internal override void InternalRefresh()
        {
            if (Recordset.Supports(131072u) != (Elrevia.Delphi.WordBool)0)
            {
                Recordset.Resync(3u, 2u);
            }
            else
            {
                InternalRequery((TExecuteOptions)0);
            }
        }

        /// <summary>
        /// Refused with SCantRequery after the connection was swapped while open, because
        /// SetConnection recorded that in FConnectionChanged. If the requery fails and leaves the
        /// recordset with State 0, the dataset is closed before rethrowing. On success the search
        /// clones are dropped, since they no longer match.
        /// </summary>
        protected internal void InternalRequery([DefaultParameterValue((TExecuteOptions)0)] TExecuteOptions Options)
        {
            if (FConnectionChanged)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SCantRequery"), null);
            }
            try
            {
                Recordset.Requery(Elrevia.Vcl.Units.ADODB.ExecuteOptionsToOrd(Options));
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                if (Recordset.State == 0)
                {
                    Close();
                }
                throw;
            }
            DestroyLookupCursor();
        }

        /// <summary>
        /// Sets Recordset.Sort and rebuilds the index field list. It does not resync; SetSort and
        /// PrepareCursor take care of buffers themselves.
        /// </summary>
        protected internal void InternalSetSort(string Value)
        {
            Recordset.Sort = Value;
            RefreshIndexFields();
        }

        /// <summary>
        /// The flag is read as an int at offset 16 and cast to a byte, the same position
        /// GetBookmarkFlag reads. Only bfCurrent and bfInserted buffers hold a bookmark worth
        /// moving to, and the bookmark is read from the start of the buffer.
        /// </summary>
        protected internal override void InternalSetToRecord(IntPtr Buffer)
        {
            TBookmarkFlag flag = (TBookmarkFlag)(byte)Marshal.ReadInt32(Buffer, 16);
            if (flag == TBookmarkFlag.bfCurrent || flag == TBookmarkFlag.bfInserted)
            {
                InternalGotoBookmark(Buffer);
            }
        }

        /// <summary>
        /// Openness comes only from the recordset's state; with no recordset, RecordsetState is
        /// empty and this is false.
        /// </summary>
        protected internal override bool IsCursorOpen()
        {
            bool result = (RecordsetState & TObjectStates.stOpen) != 0;
            return result;
        }

        /// <summary>
        /// Any exception from base.Loaded is reported through ApplicationHandleException and not
        /// rethrown, so loading carries on past this component.
        /// </summary>
        protected internal override void Loaded()
        {
            try
            {
                base.Loaded();
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                Elrevia.Vcl.Units.ADODB.ApplicationHandleException(this);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }

        /// <summary>
        /// Shared by Locate (SyncCursor true) and Lookup (SyncCursor false). It searches a lookup
        /// clone, so the main recordset moves only on success with SyncCursor. Without SyncCursor,
        /// the found row's data field values are copied into TempBuffer. Every error yields false.
        /// </summary>
        protected internal unsafe bool LocateRecord([In] string KeyFields, [In] [OleVariant] object KeyValues, TLocateOptions Options, bool SyncCursor)
        {
            CheckBrowseMode();
            UpdateCursorPos();
            CursorPosChanged();
            bool found;
            IntPtr buffer = TempBuffer();
            // Bit 2 of Options is taken as the partial-key request; it applies to the single key,
            // or to the last key of a multi-key search.
            bool partialKey = ((byte)Options & 2) != 0;
            TObjectList keyFieldList = new TObjectList(false);
            DoBeforeScroll();
            string sortText = "";
            string filterText = null;
            try
            {
                try
                {
                    GetFieldList(keyFieldList, KeyFields);
                    if (FLookupCursor == null)
                    {
                        FLookupCursor = Recordset.Clone(1u);
                    }
                    // With a client cursor the clone is sorted on the key fields. Names containing
                    // a space are bracketed.
                    if (CursorLocation == TCursorLocation.clUseClient)
                    {
                        int keyFieldCount = keyFieldList.Count;
                        for (int i = 0; i < keyFieldCount; i++)
                        {
                            TField field = keyFieldList.get_Items(i) as TField;
                            object[] args = new object[2];
                            args[0] = sortText;
                            args[1] = field.FieldName;
                            if (Elrevia.Delphi.Units.System.Pos(" ", field.FieldName) > 0)
                            {
                                // Example: key fields Name and 'Last Name' build 'Name,' and then
                                // 'Name,[Last Name],'. The trailing comma is cut below, giving
                                // 'Name,[Last Name]'.
                                sortText = Elrevia.Vcl.Units.SysUtils.Format("%s[%s],", args);
                            }
                            else
                            {
                                sortText = Elrevia.Vcl.Units.SysUtils.Format("%s%s,", args);
                            }
                        }
                        sortText = sortText.Substring(0, sortText.Length - 1);
                        // The clone's sort is reassigned only when it differs, so repeated lookups
                        // on the same keys keep the existing order.
                        if (Elrevia.Delphi.Units.System.CompareStr(FLookupCursor.Sort, sortText) != 0)
                        {
                            FLookupCursor.Sort = sortText;
                        }
                    }
                    // A filter left on the clone by an earlier multi-key lookup is cleared before
                    // the new search.
                    FLookupCursor.Filter = "";
                    FFilterBuffer = buffer;
                    // While in dsFilter, GetActiveRecBuf returns FFilterBuffer. Any field access
                    // during the building of the criteria therefore reads the freshly initialised
                    // temp buffer rather than the active record.
                    SetTempState(TDataSetState.dsFilter);
                    try
                    {
                        InitRecord(buffer);
                        int keyCount = keyFieldList.Count;
                        if (keyCount == 1)
                        {
                            FLookupCursor.Find(Elrevia.Vcl.Units.ADODB.GetFilterStr(FieldByName(KeyFields), KeyValues, partialKey), 0, 1u, Elrevia.Vcl.Units.ADODB.EmptyParam);
                        }
                        else
                        {
                            // With several keys, KeyValues is read as an array by position, one
                            // value per key field. The conditions from GetFilterStr are joined
                            // with ' AND ' and set as the clone's filter. Example: keys A;B give
                            // 'condA AND condB', and only the B condition may be partial.
                            for (int i = 0; i < keyCount; i++)
                            {
                                TField field = keyFieldList.get_Items(i) as TField;
                                int[] indices = new int[1];
                                indices[0] = i;
                                object keyValue = OleVariantHelper.get_Items(KeyValues, indices);
                                string condition = Elrevia.Vcl.Units.ADODB.GetFilterStr(field, keyValue, partialKey && i == keyCount - 1);
                                if (Elrevia.Delphi.Units.System.CompareStr(filterText, "") != 0)
                                {
                                    filterText = string.Concat(filterText, " AND ", condition);
                                }
                                else
                                {
                                    filterText = condition;
                                }
                            }
                            FLookupCursor.Filter = filterText;
                        }
                    }
                    finally
                    {
                        // State is restored to dsBrowse directly rather than to a saved state.
                        // That is valid because CheckBrowseMode at entry guarantees the dataset
                        // was browsing.
                        RestoreState(TDataSetState.dsBrowse);
                    }
                }
                finally
                {
                    keyFieldList.Free();
                }
                // A hit leaves the clone on a row. With Find it stops at EOF when nothing matched,
                // and with a filter it is at EOF when no row passes.
                found = FLookupCursor.EOF == (Elrevia.Delphi.WordBool)0;
                if (found)
                {
                    if (SyncCursor)
                    {
                        Recordset.Bookmark = FLookupCursor.Bookmark;
                        // Moving the main recordset to the clone's bookmark can still end at BOF
                        // or EOF. In that case the result is not found and the cursor is marked
                        // stale.
                        if (Recordset.EOF != (Elrevia.Delphi.WordBool)0 || Recordset.BOF != (Elrevia.Delphi.WordBool)0)
                        {
                            found = false;
                            CursorPosChanged();
                        }
                    }
                    else
                    {
                        // For Lookup, each data field's value from the clone is copied byte for
                        // byte into its slot in TempBuffer. FieldNo - 1 selects the recordset
                        // column, and field.Index selects the slot.
                        for (int i = 0; i < this.Fields.Count; i++)
                        {
                            TField field = this.Fields[i];
                            if (field.FieldKind == TFieldKind.fkData)
                            {
                                byte[] valueBytes = Elrevia.Vcl.Units.WinUtils.StructureToBytes(FLookupCursor.Fields[field.FieldNo - 1].Value);
                                IntPtr target = new IntPtr(buffer.ToInt32() + sizeof(RecordHeader) + field.Index * sizeof(TOleVarData));
                                Marshal.Copy(valueBytes, 0, target, valueBytes == null ? 0 : valueBytes.Length);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                found = false;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return found;
        }

        /// <summary>
        /// Master row changed. Without parameters, the detail filter is rebuilt, and the dataset
        /// moves to First only if the filter text actually changed. With parameters, RefreshParams
        /// copies master values into them and requeries.
        /// </summary>
        protected internal virtual void MasterChanged(object Sender)
        {
            if (Active)
            {
                if (this.Parameters.Count == 0)
                {
                    CheckBrowseMode();
                    if (SetDetailFilter())
                    {
                        First();
                    }
                }
                else
                {
                    RefreshParams();
                }
            }
        }

        /// <summary>
        /// When the master link is disabled, a filter-based detail stops filtering. A parameterised
        /// detail is left as it is.
        /// </summary>
        protected internal virtual void MasterDisabled(object Sender)
        {
            if (this.Parameters.Count == 0)
            {
                CheckBrowseMode();
                DeactivateFilters();
            }
        }

        /// <summary>
        /// Builds and opens a new recordset only when none was assigned through SetRecordset or
        /// Clone; for an assigned one it just connects events. A statement that returns closed
        /// result sets is advanced with NextRecordset until an open one appears. An asynchronous
        /// open puts the dataset into dsOpening, which CheckActive waits out.
        /// </summary>
        protected internal override void OpenCursor(bool InfoQuery)
        {
            ConnectionSource source = default(ConnectionSource);
            if (Recordset == null)
            {
                InitializeSource(ref source, this);
                CreateRecordset(ref source, this);
                // Cursor type, lock type and the options argument come from the cached F-fields
                // and lookup tables. The options argument is the command-type value plus the
                // execute-options value added together.
                Recordset.Open(source.Source, source.ActiveConnection, Elrevia.Vcl.Units.ADODB.CursorTypeValues[(byte)FCursorType], Elrevia.Vcl.Units.ADODB.LockTypeValues[(byte)FLockType], (int)Elrevia.Vcl.Units.ADODB.CommandTypeValues[(byte)CommandType] + Elrevia.Vcl.Units.ADODB.ExecuteOptionsToOrd(ExecuteOptions));
                // While the recordset reports State 0, the next result set replaces it. A null
                // next recordset calls Abort inside the same try, and every exception in this loop
                // is raised again as SNoResultSet.
                while (Recordset.State == 0)
                {
                    try
                    {
                        object recordsAffected;
                        FRecordsetObject = Recordset.NextRecordset(out recordsAffected);
                        if (Recordset == null)
                        {
                            Elrevia.Vcl.Units.SysUtils.Abort();
                        }
                    }
                    catch (Exception ex)
                    {
                        object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                        Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SNoResultSet"), this);
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                }
            }
            else
            {
                EnableEvents();
            }
            // With eoAsyncExecute and a recordset State sharing a bit with 4, the dataset enters
            // dsOpening. CheckActive then pumps messages until the open completes.
            if ((ExecuteOptions & TExecuteOptions.eoAsyncExecute) != 0 && (Recordset.State & 4) != 0)
            {
                SetState(TDataSetState.dsOpening);
            }
            // InfoQuery is not passed on; the base class always receives false.
            base.OpenCursor(false);
        }

        protected internal override void OpenCursorComplete()
        {
            base.OpenCursorComplete();
        }

        /// <summary>
        /// Applies the stored settings to a freshly opened recordset in a fixed order. First the
        /// sort from FIndexFieldNames, with ';' turned into ','. Then the master-detail filter when
        /// the link is active and there are no parameters. Then the text filter when Filtered is
        /// on. Last, the move to before the first row when capability 8704 is supported.
        /// </summary>
        protected internal virtual void PrepareCursor()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(FIndexFieldNames, "") != 0)
            {
                InternalSetSort(Elrevia.Vcl.Units.SysUtils.StringReplace(FIndexFieldNames, ";", ",", (TReplaceFlags)1));
            }
            if (MasterDataLink.Active && this.Parameters.Count == 0)
            {
                SetDetailFilter();
            }
            if (Filtered && Elrevia.Delphi.Units.System.CompareStr(Filter, "") != 0)
            {
                ActivateTextFilter(Filter);
            }
            if (Recordset.Supports(8704u) != (Elrevia.Delphi.WordBool)0)
            {
                InternalFirst();
            }
        }

        /// <summary>
        /// Requeries the detail with the master's current values. This happens only when the master
        /// dataset exists, is active and is not in dsSetKey. Controls are disabled throughout and
        /// re-enabled in the finally, even if the requery fails.
        /// </summary>
        protected internal void RefreshParams()
        {
            DisableControls();
            try
            {
                if (MasterDataLink.DataSource != null)
                {
                    TDataSet masterDataSet = MasterDataLink.DataSource.DataSet;
                    if (masterDataSet != null && masterDataSet.Active && masterDataSet.State != TDataSetState.dsSetKey)
                    {
                        SetParamsFromCursor();
                        Requery((TExecuteOptions)0);
                    }
                }
            }
            finally
            {
                EnableControls();
            }
        }

        /// <summary>
        /// Cancels the pending change on the lock clone made by InternalEdit and drops it. Called
        /// after a successful post and on Cancel; does nothing when no clone exists.
        /// </summary>
        protected internal void ReleaseLock()
        {
            if (FLockCursor != null)
            {
                FLockCursor.CancelUpdate();
                FLockCursor = null;
            }
        }

        /// <summary>
        /// Any change of block-read size discards FBlockReadInfo, so it is rebuilt for the new
        /// size.
        /// </summary>
        protected internal override void SetBlockReadSize(int Value)
        {
            base.SetBlockReadSize(Value);
            FBlockReadInfo = IntPtr.Zero;
        }

        /// <summary>
        /// Writes the single flag byte at offset 16 that GetBookmarkFlag reads.
        /// </summary>
        protected internal override void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value)
        {
            Marshal.WriteByte(Buffer, 16, (byte)Value);
        }

        /// <summary>
        /// A null Data pointer leaves the bookmark bytes as they are and only flags the buffer
        /// BookmarkFlagNone, so InternalSetToRecord will not try to move to it.
        /// </summary>
        protected internal override unsafe void SetBookmarkData(IntPtr Buffer, [In] IntPtr Data)
        {
            if (Data != IntPtr.Zero)
            {
                Elrevia.Vcl.Units.DBCommon.CopyBuffer(Data, Buffer, (uint)sizeof(TOleVarData));
            }
            else
            {
                Marshal.WriteByte(Buffer, 16, (byte)BookmarkFlagNone);
            }
        }

        /// <summary>
        /// Changes are accepted only while inactive. PropertyChanged then invalidates IndexDefs,
        /// because for table commands CommandText names the table whose indexes UpdateIndexDefs
        /// reads.
        /// </summary>
        protected internal void SetCommandText([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(CommandText, Value) != 0)
            {
                CheckInactive();
                Command.CommandText = Value;
                PropertyChanged();
            }
        }

        /// <summary>
        /// Swaps the TADOConnection. CheckInactive is enforced only while bit 16 of the component
        /// state is set. The dataset unregisters from the old connection and registers with the new
        /// one. An open recordset is detached, or moved onto the new connection object when it has
        /// one. FConnectionChanged records whether this happened while active; InternalRequery then
        /// refuses and InitializeSource resets it.
        /// </summary>
        protected internal virtual void SetConnection([In] TADOConnection Value)
        {
            if (!object.Equals(Connection, Value))
            {
                if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)
                {
                    CheckInactive();
                }
                FConnectionChanged = Active;
                if (Active && Value == null)
                {
                    Recordset.set_ActiveConnection(null);
                }
                if (Connection != null)
                {
                    Connection.UnRegisterClient(this);
                }
                if (Command != null)
                {
                    Command.Connection = Value;
                }
                if (Value != null)
                {
                    Value.RegisterClient(this, null);
                    if (Active && Value.ConnectionObject != null)
                    {
                        Recordset.set_ActiveConnection(Value.ConnectionObject);
                    }
                }
                if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
                {
                    DataEvent(TDataEvent.dePropertyChange, null);
                }
            }
        }

        /// <summary>
        /// Forwarded to the command. PSExecuteStatement keeps the return value and later passes it
        /// back to restore the flag. Flags 1, 3 and 5 are used around opening, index reading and
        /// transactions respectively.
        /// </summary>
        protected internal virtual bool SetConnectionFlag(int Flag, bool Value)
        {
            bool result = Command.SetConnectionFlag(Flag, Value);
            return result;
        }

        /// <summary>
        /// IsLinkedTo rejects a data source that would make the master chain lead back to this
        /// dataset (SCircularDataLink).
        /// </summary>
        protected internal virtual void SetDataSource([In] TDataSource Value)
        {
            if (IsLinkedTo(Value))
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SCircularDataLink"), this);
            }
            MasterDataLink.DataSource = Value;
        }

        /// <summary>
        /// Builds the master-detail filter from the master's current values and applies it only if
        /// it differs from FDetailFilter. Returns whether it changed, which MasterChanged uses to
        /// decide on First. Each condition is compared against the i-th index field when the index
        /// has one, otherwise against the master field itself.
        /// </summary>
        protected internal bool SetDetailFilter()
        {
            string filterText = null;
            int masterCount = MasterDataLink.Fields.Count;
            for (int i = 0; i < masterCount; i++)
            {
                TField masterField = MasterDataLink.Fields.get_Items(i) as TField;
                TField field;
                if (IndexFieldCount > i)
                {
                    field = this[i];
                }
                else
                {
                    field = masterField;
                }
                string condition = Elrevia.Vcl.Units.ADODB.GetFilterStr(field, masterField.Value, false);
                // Each condition from GetFilterStr is joined to the text built so far with ' AND '
                // once that text is non-empty. Example: two master fields give 'cond1 AND cond2'.
                if (Elrevia.Delphi.Units.System.CompareStr(filterText, "") != 0)
                {
                    filterText = string.Concat(filterText, " AND ", condition);
                }
                else
                {
                    filterText = condition;
                }
            }
            bool changed = Elrevia.Delphi.Units.System.CompareStr(FDetailFilter, filterText) != 0;
            if (changed)
            {
                FDetailFilter = filterText;
                ActivateTextFilter(filterText);
            }
            return changed;
        }

        /// <summary>
        /// Two-argument form: the buffer is taken to be in native field format.
        /// </summary>
        protected internal override void SetFieldData(TField Field, IntPtr Buffer)
        {
            SetFieldData(Field, Buffer, true);
        }

        /// <summary>
        /// Writes a field value into the current buffer's variant slot; nothing reaches the
        /// recordset until InternalPost. States with an ordinal below 2, or from 8 up except
        /// dsInternalCalc, are rejected with SNotEditing. Read-only data fields are rejected except
        /// in dsSetKey and dsFilter. Data fields are validated and remembered in FModifiedFields.
        /// </summary>
        protected internal override unsafe void SetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
        {
            TOleVarData data = default(TOleVarData);
            IntPtr recordBuffer = IntPtr.Zero;
            NativeBuffer source = default(NativeBuffer);
            source.NativeFormat = NativeFormat;
            source.Buffer = Buffer;
            source.Field = Field;
            TDataSetState state = State;
            if ((byte)state < 2 || (byte)state >= 8 && state != TDataSetState.dsInternalCalc)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SNotEditing"), this);
            }
            GetActiveRecBuf(ref recordBuffer);
            if (source.Field.FieldNo > 0)
            {
                if (source.Field.ReadOnly && State != TDataSetState.dsSetKey && State != TDataSetState.dsFilter)
                {
                    string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SFieldReadOnly");
                    object[] args = new object[1];
                    args[0] = source.Field.DisplayName;
                    Elrevia.Vcl.Units.Db.DatabaseErrorFmt(message, args, null);
                }
                source.Field.Validate(source.Buffer);
                // Each field is listed once. UpdateModifiedFields later walks this list to copy
                // only the touched slots into the recordset row.
                if (FModifiedFields.IndexOf(source.Field) == -1)
                {
                    FModifiedFields.Add(source.Field);
                }
            }
            // A null source buffer stores NullVariantData, which sets the field to null.
            if (source.Buffer == IntPtr.Zero)
            {
                data = Elrevia.Vcl.Units.ADOInt.NullVariantData;
            }
            else
            {
                CopyFieldBufferToVariant(this, ref source, ref data);
            }
            IntPtr target = new IntPtr(recordBuffer.ToInt32() + sizeof(RecordHeader) + source.Field.Index * sizeof(TOleVarData));
            Marshal.StructureToPtr((object)data, target, false);
            TDataSetState currentState = State;
            // Field-change notification is sent only for states with an ordinal below 5, or from 8
            // up except dsInternalCalc; the remaining states write silently.
            if ((byte)currentState < 5 || (byte)currentState >= 8 && currentState != TDataSetState.dsInternalCalc)
            {
                DataEvent(TDataEvent.deFieldChange, source.Field);
            }
        }

        /// <summary>
        /// Acts only on a change. While active, turning filtering on applies the stored filter
        /// group if there is one, otherwise the Filter text; turning it off clears
        /// Recordset.Filter. The search clones are dropped, the base flag is set, and First() moves
        /// to the first row. While closed, only the flag changes, and PrepareCursor applies the
        /// filter at open.
        /// </summary>
        protected internal override void SetFiltered(bool Value)
        {
            if (Filtered != Value)
            {
                if (Active)
                {
                    CheckBrowseMode();
                    DestroyLookupCursor();
                    if (Value)
                    {
                        if (FFilterGroup != TFilterGroup.fgUnassigned)
                        {
                            Recordset.Filter = (int)Elrevia.Vcl.Units.ADODB.FilterGroupValues[(byte)FFilterGroup];
                        }
                        else
                        {
                            ActivateTextFilter(Filter);
                        }
                    }
                    else
                    {
                        DeactivateFilters();
                    }
                    base.SetFiltered(Value);
                    First();
                }
                else
                {
                    base.SetFiltered(Value);
                }
            }
        }

        /// <summary>
        /// Only the empty option set is accepted; any option raises SNoFilterOptions.
        /// </summary>
        protected internal override void SetFilterOptions(TFilterOptions Value)
        {
            if (Value != (TFilterOptions)0)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SNoFilterOptions"), null);
            }
        }

        /// <summary>
        /// A non-empty text filter is refused while master fields drive a filter-based detail,
        /// because both would need Recordset.Filter. While active and filtered, the text is applied
        /// at once, or Recordset.Filter is cleared for ''. The clones are dropped and First()
        /// repositions. In every case the group filter is unassigned, so text and group never apply
        /// together.
        /// </summary>
        protected internal override void SetFilterText([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Filter, Value) != 0)
            {
                if (this.Parameters.Count == 0 && Elrevia.Delphi.Units.System.CompareStr(Value, "") != 0 && Elrevia.Delphi.Units.System.CompareStr(MasterFields, "") != 0)
                {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SNoDetailFilter"), this);
                }
                if (Active && Filtered)
                {
                    CheckBrowseMode();
                    if (Elrevia.Delphi.Units.System.CompareStr(Value, "") != 0)
                    {
                        ActivateTextFilter(Value);
                    }
                    else
                    {
                        DeactivateFilters();
                    }
                    DestroyLookupCursor();
                    First();
                }
                base.SetFilterText(Value);
                FFilterGroup = TFilterGroup.fgUnassigned;
            }
        }

        /// <summary>
        /// Copies each master field into the parameter of the same name. Every master field
        /// therefore needs a same-named parameter; ParamByName is used for the lookup.
        /// </summary>
        protected internal void SetParamsFromCursor()
        {
            if (MasterDataLink.DataSource != null)
            {
                int masterCount = MasterDataLink.Fields.Count;
                for (int i = 0; i < masterCount; i++)
                {
                    TField masterField = MasterDataLink.Fields.get_Items(i) as TField;
                    this.Parameters.ParamByName(masterField.FieldName).Assign(masterField);
                }
            }
        }

        /// <summary>
        /// Moves by assigning AbsolutePosition, which is the same value GetRecNo reads. Scroll
        /// events fire only when the number actually changes.
        /// </summary>
        protected internal override void SetRecNo(int Value)
        {
            if (RecNo != Value)
            {
                DoBeforeScroll();
                Recordset.AbsolutePosition = (uint)Value;
                Resync(TResyncMode.rmCenter);
                DoAfterScroll();
            }
        }

        /// <summary>
        /// Rebuilds IndexDefs. Only table command types with a non-empty CommandText get
        /// definitions, read from a schema query (12) restricted to that table; every other case
        /// leaves IndexDefs empty. Errors are swallowed, which leaves whatever was built before the
        /// failure. Connection flag 3 is set during the query.
        /// </summary>
        protected internal override void UpdateIndexDefs()
        {
            try
            {
                FieldDefs.Update();
                IndexDefs.Clear();
                TCommandType commandType = CommandType;
                if (commandType == TCommandType.cmdTable || commandType == TCommandType.cmdTableDirect)
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(CommandText, "") != 0)
                    {
                        SetConnectionFlag(3, true);
                        try
                        {
                            _Connection connection = Command.ActiveConnection;
                            object[] restrictions = new object[5];
                            restrictions[0] = Elrevia.Vcl.Units.Variants.Unassigned();
                            restrictions[1] = Elrevia.Vcl.Units.Variants.Unassigned();
                            restrictions[2] = Elrevia.Vcl.Units.Variants.Unassigned();
                            restrictions[3] = Elrevia.Vcl.Units.Variants.Unassigned();
                            restrictions[4] = CommandText;
                            _Recordset schema = connection.OpenSchema(12u, Elrevia.Vcl.Units.Variants.VarArrayOf(restrictions), Elrevia.Vcl.Units.ADODB.EmptyParam);
                            while (schema.EOF == (Elrevia.Delphi.WordBool)0)
                            {
                                TOleVarData ordinal = schema.Fields["ORDINAL_POSITION"].Value;
                                // Schema rows with ORDINAL_POSITION above 1 extend an index
                                // already added, so the first-column row of each index must come
                                // before its later columns. Example: index IX with rows A at 1 and
                                // B at 2 ends with Fields 'A;B'.
                                if (ordinal.ulVal > 1u)
                                {
                                    TIndexDef existingIndex = IndexDefs.Find(Elrevia.Vcl.Units.ADODB.OleVarToStr(schema.Fields["INDEX_NAME"].Value));
                                    object[] args = new object[2];
                                    args[0] = existingIndex.Fields;
                                    args[1] = schema.Fields["COLUMN_NAME"].Value;
                                    existingIndex.Fields = Elrevia.Vcl.Units.SysUtils.Format("%s;%s", args);
                                }
                                else
                                {
                                    // The first-column row creates the definition and sets its
                                    // options: primary and unique from the row's flags, and
                                    // ixNonMaintained when AUTO_UPDATE is false.
                                    TIndexDef indexDef = IndexDefs.AddIndexDef();
                                    indexDef.Name = Elrevia.Vcl.Units.ADODB.OleVarToStr(schema.Fields["INDEX_NAME"].Value);
                                    indexDef.Fields = Elrevia.Vcl.Units.ADODB.OleVarToStr(schema.Fields["COLUMN_NAME"].Value);
                                    if (Elrevia.Vcl.Units.ADODB.OleVarToBool(schema.Fields["PRIMARY_KEY"].Value))
                                    {
                                        indexDef.Options = indexDef.Options | TIndexOptions.ixPrimary;
                                    }
                                    if (Elrevia.Vcl.Units.ADODB.OleVarToBool(schema.Fields["UNIQUE"].Value))
                                    {
                                        indexDef.Options = indexDef.Options | TIndexOptions.ixUnique;
                                    }
                                    if (!Elrevia.Vcl.Units.ADODB.OleVarToBool(schema.Fields["AUTO_UPDATE"].Value))
                                    {
                                        indexDef.Options = indexDef.Options | TIndexOptions.ixNonMaintained;
                                    }
                                }
                                schema.MoveNext();
                            }
                        }
                        finally
                        {
                            SetConnectionFlag(3, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }

        /// <summary>
        /// Before a field is read from the recordset, the recordset is moved to the buffer's row if
        /// it is at BOF or EOF, or if its bookmark differs from the one stored at the start of the
        /// buffer. A parent dataset is repositioned first, since this dataset's rows follow the
        /// parent's current row. Nothing happens during dsCalcFields or without bookmarks.
        /// </summary>
        protected internal void UpdateRecordSetPosition(IntPtr Buffer)
        {
            if (State != TDataSetState.dsCalcFields && BookmarkSize > 0)
            {
                if (Recordset.BOF != (Elrevia.Delphi.WordBool)0 || Recordset.EOF != (Elrevia.Delphi.WordBool)0 || !Elrevia.Vcl.Units.ADODB.CompareOleVariantData(Recordset.Bookmark, Buffer))
                {
                    if (FParentDataSet != null && FParentDataSet.Active)
                    {
                        FParentDataSet.UpdateRecordSetPosition(FParentDataSet.ActiveBuffer());
                    }
                    InternalSetToRecord(Buffer);
                    CursorPosChanged();
                }
            }
        }

        protected internal TMasterDataLink MasterDataLink
        {
            get
            {
                TMasterDataLink result = FMasterDataLink;
                return result;
            }
        }

        protected internal TADOCommand Command
        {
            get
            {
                TADOCommand result = FCommand;
                return result;
            }
        }

        protected internal string CommandText
        {
            get
            {
                string result = GetCommandText();
                return result;
            }
            set
            {
                SetCommandText(value);
            }
        }

        protected internal int CommandTimeout
        {
            get
            {
                int result = GetCommandTimeout();
                return result;
            }
            set
            {
                SetCommandTimeout(value);
            }
        }

        protected internal TCommandType CommandType
        {
            get
            {
                TCommandType result = GetCommandType();
                return result;
            }
            set
            {
                SetCommandType(value);
            }
        }

        protected internal TDataSource DataSource
        {
            get
            {
                TDataSource result = GetDataSource();
                return result;
            }
            set
            {
                SetDataSource(value);
            }
        }

        /// <summary>
        /// FieldDefs is re-exposed with explicit accessors. stored_FieldDefs ties its streaming to
        /// FStoreDefs, which DefChanged turns on.
        /// </summary>
        [SpecialName]
        protected internal TFieldDefs get_FieldDefs()
        {
            TFieldDefs result = base.FieldDefs;
            return result;
        }

        [SpecialName]
        protected internal void set_FieldDefs(TFieldDefs Value)
        {
            base.FieldDefs = Value;
        }

        protected internal bool stored_FieldDefs()
        {
            bool result = FStoreDefs;
            return result;
        }

        protected internal TIndexDefs IndexDefs
        {
            get
            {
                TIndexDefs result = FIndexDefs;
                return result;
            }
            set
            {
                FIndexDefs = value;
            }
        }

        protected internal string IndexFieldNames
        {
            get
            {
                string result = GetIndexFieldNames();
                return result;
            }
            set
            {
                SetIndexFieldNames(value);
            }
        }

        protected internal string MasterFields
        {
            get
            {
                string result = GetMasterFields();
                return result;
            }
            set
            {
                SetMasterFields(value);
            }
        }

        protected internal bool ParamCheck
        {
            get
            {
                bool result = GetParamCheck();
                return result;
            }
            set
            {
                SetParamCheck(value);
            }
        }

        protected internal TParameters Parameters
        {
            get
            {
                TParameters result = GetParameters();
                return result;
            }
            set
            {
                SetParameters(value);
            }
        }

        protected internal bool Prepared
        {
            get
            {
                bool result = GetPrepared();
                return result;
            }
            set
            {
                SetPrepared(value);
            }
        }

        protected internal bool StoreDefs
        {
            get
            {
                bool result = FStoreDefs;
                return result;
            }
            set
            {
                FStoreDefs = value;
            }
        }

        /// <summary>
        /// Asks the recordset, through IConnectionPointContainer, for the connection point of the
        /// events interface named by the GUID. EnableEvents uses it to Advise and InternalClose to
        /// Unadvise.
        /// </summary>
        protected internal IConnectionPoint ConnectionPoint()
        {
            IConnectionPoint point;
            Guid eventsInterface = new Guid("{00000266-0000-0010-8000-00AA006D2EA4}");
            IConnectionPointContainer container = (IConnectionPointContainer)(object)Recordset;
            container.FindConnectionPoint(eventsInterface, out point);
            return point;
        }

        /// <summary>
        /// Event callbacks follow one pattern. adStatus is mapped to a TEventStatus ordinal, the
        /// handler may change it, and the result is mapped back through EventStatusValues. Without
        /// a handler, adStatus is set to 5.
        /// </summary>
        protected internal void WillChangeField(int cFields, [OleVariant] object Fields, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnWillChangeField() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnWillChangeField().Invoke(this, cFields, Fields, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        /// <summary>
        /// The RecordsetEventsVt members are explicit implementations that only forward to the
        /// protected methods of the same name.
        /// </summary>
        void RecordsetEventsVt.WillChangeField(int cFields, object Fields, ref uint adStatus, _Recordset pRecordset)
        {
            this.WillChangeField(cFields, Fields, ref adStatus, pRecordset);
        }

        protected internal void FieldChangeComplete(int cFields, [OleVariant] object Fields, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnFieldChangeComplete() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnFieldChangeComplete().Invoke(this, cFields, Fields, pError, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.FieldChangeComplete(int cFields, object Fields, Error pError, ref uint adStatus, _Recordset pRecordset)
        {
            this.FieldChangeComplete(cFields, Fields, pError, ref adStatus, pRecordset);
        }

        /// <summary>
        /// Reason codes are translated with EventReasonValues the same way status codes are, before
        /// the handler sees them.
        /// </summary>
        protected internal void WillChangeRecord([TOleEnum] uint adReason, int cRecords, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnWillChangeRecord() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnWillChangeRecord().Invoke(this, (TEventReason)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventReasonValues, adReason), cRecords, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.WillChangeRecord(uint adReason, int cRecords, ref uint adStatus, _Recordset pRecordset)
        {
            this.WillChangeRecord(adReason, cRecords, ref adStatus, pRecordset);
        }

        protected internal void RecordChangeComplete([TOleEnum] uint adReason, int cRecords, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnRecordChangeComplete() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnRecordChangeComplete().Invoke(this, (TEventReason)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventReasonValues, adReason), cRecords, pError, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.RecordChangeComplete(uint adReason, int cRecords, Error pError, ref uint adStatus, _Recordset pRecordset)
        {
            this.RecordChangeComplete(adReason, cRecords, pError, ref adStatus, pRecordset);
        }

        protected internal void WillChangeRecordset([TOleEnum] uint adReason, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnWillChangeRecordset() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnWillChangeRecordset().Invoke(this, (TEventReason)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventReasonValues, adReason), ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.WillChangeRecordset(uint adReason, ref uint adStatus, _Recordset pRecordset)
        {
            this.WillChangeRecordset(adReason, ref adStatus, pRecordset);
        }

        protected internal void RecordsetChangeComplete([TOleEnum] uint adReason, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnRecordsetChangeComplete() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnRecordsetChangeComplete().Invoke(this, (TEventReason)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventReasonValues, adReason), pError, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.RecordsetChangeComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset)
        {
            this.RecordsetChangeComplete(adReason, pError, ref adStatus, pRecordset);
        }

        protected internal void WillMove([TOleEnum] uint adReason, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnWillMove() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnWillMove().Invoke(this, (TEventReason)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventReasonValues, adReason), ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.WillMove(uint adReason, ref uint adStatus, _Recordset pRecordset)
        {
            this.WillMove(adReason, ref adStatus, pRecordset);
        }

        protected internal void MoveComplete([TOleEnum] uint adReason, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnMoveComplete() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnMoveComplete().Invoke(this, (TEventReason)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventReasonValues, adReason), pError, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.MoveComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset)
        {
            this.MoveComplete(adReason, pError, ref adStatus, pRecordset);
        }

        /// <summary>
        /// fMoreData is passed by reference, so the handler's answer goes straight back to the
        /// recordset together with the status.
        /// </summary>
        protected internal void EndOfRecordset(ref Elrevia.Delphi.WordBool fMoreData, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnEndOfRecordset() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnEndOfRecordset().Invoke(this, ref fMoreData, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.EndOfRecordset(ref Elrevia.Delphi.WordBool fMoreData, ref uint adStatus, _Recordset pRecordset)
        {
            this.EndOfRecordset(ref fMoreData, ref adStatus, pRecordset);
        }

        /// <summary>
        /// With no progress handler, adStatus is set to 5 only when there is no FetchComplete
        /// handler either; if a FetchComplete handler exists, the status is left unchanged.
        /// </summary>
        protected internal void FetchProgress(int Progress, int MaxProgress, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnFetchProgress() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnFetchProgress().Invoke(this, Progress, MaxProgress, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else if (get_OnFetchComplete() == null)
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.FetchProgress(int Progress, int MaxProgress, ref uint adStatus, _Recordset pRecordset)
        {
            this.FetchProgress(Progress, MaxProgress, ref adStatus, pRecordset);
        }

        protected internal void FetchComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset)
        {
            if (get_OnFetchComplete() != null)
            {
                TEventStatus status = (TEventStatus)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
                get_OnFetchComplete().Invoke(this, pError, ref status);
                adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(byte)status];
            }
            else
            {
                adStatus = 5u;
            }
        }

        void RecordsetEventsVt.FetchComplete(Error pError, ref uint adStatus, _Recordset pRecordset)
        {
            this.FetchComplete(pError, ref adStatus, pRecordset);
        }

        /// <summary>
        /// Creates the owned command, index definitions, modified-field list and index-field list
        /// first. The CommandType setter runs after them because it reaches the command, and
        /// PropertyChanged may touch IndexDefs. The defaults are keyset cursor, optimistic locking,
        /// client cursor location and cache size 1. The master link's change and disable
        /// notifications are wired to MasterChanged and MasterDisabled.
        /// </summary>
        public TCustomADODataSet(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FCommand = new TADOCommand(this);
            FCommand.ComponentRef = this;
            FIndexDefs = new TIndexDefs(this);
            FModifiedFields = new TList();
            FIndexFields = new TObjectList(false);
            FCursorType = TCursorType.ctKeyset;
            FLockType = TADOLockType.ltOptimistic;
            FCursorLocation = TCursorLocation.clUseClient;
            FCacheSize = 1;
            CommandType = TCommandType.cmdText;
            NestedDataSetClass = TADODataSet.AdoDataSetFactory.Instance;
            FMasterDataLink = new TMasterDataLink(this);
            MasterDataLink.set_OnMasterChange(new TNotifyEvent(MasterChanged));
            MasterDataLink.set_OnMasterDisable(new TNotifyEvent(MasterDisabled));
            EnableBCD = true;
        }

        /// <summary>
        /// Runs once, guarded by Disposed_. The dataset is closed and detached from its connection
        /// before the owned command, lists, index definitions, master link and provider params are
        /// freed, and only then is the base disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                Destroying();
                Close();
                SetConnection(null);
                object command = FCommand;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref command);
                FCommand = command as TADOCommand;
                object modifiedFields = FModifiedFields;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref modifiedFields);
                FModifiedFields = modifiedFields as TList;
                object indexDefs = FIndexDefs;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref indexDefs);
                FIndexDefs = indexDefs as TIndexDefs;
                object indexFields = FIndexFields;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref indexFields);
                FIndexFields = indexFields as TObjectList;
                object masterDataLink = FMasterDataLink;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref masterDataLink);
                FMasterDataLink = masterDataLink as TMasterDataLink;
                object providerParams = FParams;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref providerParams);
                FParams = providerParams as TParams;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Checks a bookmark by moving the recordset to it. A valid bookmark leaves the recordset
        /// there and marks the cursor stale. Null pointers, bookmark variants with VT 1, and
        /// bookmarks the recordset rejects all give false.
        /// </summary>
        public override bool BookmarkValid([In] IntPtr Bookmark)
        {
            bool result = false;
            if (Bookmark != IntPtr.Zero)
            {
                try
                {
                    TOleVarData bookmark = (TOleVarData)Marshal.PtrToStructure(Bookmark, typeof(TOleVarData));
                    if (bookmark.VT != 1)
                    {
                        Recordset.Bookmark = bookmark;
                        CursorPosChanged();
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Cancels any pending edit, puts the recordset on the active row, and undoes batched
        /// changes for the chosen scope. If that leaves it at both BOF and EOF while rows remain,
        /// it moves to the first row. Resync then rebuilds the buffers.
        /// </summary>
        public void CancelBatch([DefaultParameterValue(TAffectRecords.arAll)] TAffectRecords AffectRecords)
        {
            Cancel();
            UpdateCursorPos();
            Recordset.CancelBatch(Elrevia.Vcl.Units.ADODB.AffectRecordsValues[(byte)AffectRecords]);
            if (Recordset.EOF != (Elrevia.Delphi.WordBool)0 && Recordset.BOF != (Elrevia.Delphi.WordBool)0 && Recordset.RecordCount > 0)
            {
                Recordset.MoveFirst();
            }
            else
            {
                UpdateCursorPos();
            }
            Resync((TResyncMode)0);
        }

        public void CancelUpdates()
        {
            CancelBatch(TAffectRecords.arAll);
        }

        /// <summary>
        /// Closes, then opens on a clone of the source's recordset with the requested lock type
        /// mapped through LockTypeValues. If Open fails, the clone reference is dropped before
        /// rethrowing.
        /// </summary>
        public void Clone(TCustomADODataSet Source, [DefaultParameterValue(TADOLockType.ltUnspecified)] TADOLockType LockType)
        {
            Close();
            FRecordsetObject = Source.Recordset.Clone(Elrevia.Vcl.Units.ADODB.LockTypeValues[(byte)LockType]);
            try
            {
                Open();
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                FRecordsetObject = null;
                throw;
            }
        }

        /// <summary>
        /// RetCodes is indexed by whether each bookmark pointer is null. The recordset compares the
        /// bookmarks only when the table gives 2. Its answer minus one is the result, and anything
        /// still above 1 falls back to comparing both bookmark variants as 64-bit integers.
        /// Example: variants 7 and 3 give 1. Errors give 0.
        /// </summary>
        public override int CompareBookmarks([In] IntPtr Bookmark1, [In] IntPtr Bookmark2)
        {
            int result = BookmarkCompareTable.RetCodes[Bookmark1 == IntPtr.Zero ? 1 : 0, Bookmark2 == IntPtr.Zero ? 1 : 0];
            if (result == 2)
            {
                try
                {
                    TOleVarData first = (TOleVarData)Marshal.PtrToStructure(Bookmark1, typeof(TOleVarData));
                    TOleVarData second = (TOleVarData)Marshal.PtrToStructure(Bookmark2, typeof(TOleVarData));
                    result = (int)Recordset.CompareBookmarks(first, second) - 1;
                    if (result > 1)
                    {
                        long firstValue = Convert.ToInt64(Marshal.GetObjectForNativeVariant(Bookmark1));
                        long secondValue = Convert.ToInt64(Marshal.GetObjectForNativeVariant(Bookmark2));
                        if (firstValue > secondValue)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                    result = 0;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
            return result;
        }

        public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
        {
            TStream result = new TADOBlobStream((TBlobField)Field, Mode);
            return result;
        }

        /// <summary>
        /// Deletes the rows in the chosen scope through the recordset and rebuilds the buffers. The
        /// cursor is marked stale beforehand because the delete moves the recordset.
        /// </summary>
        public void DeleteRecords([DefaultParameterValue(TAffectRecords.arAll)] TAffectRecords AffectRecords)
        {
            CheckActive();
            UpdateCursorPos();
            CursorPosChanged();
            Elrevia.Vcl.Units.ADODB.DoRecordsetDelete(this, AffectRecords);
            Resync((TResyncMode)0);
        }

        /// <summary>
        /// Set to true by the constructor.
        /// </summary>
        [Browsable(false)]
        public bool EnableBCD
        {
            get
            {
                bool result = FEnableBCD;
                return result;
            }
            set
            {
                FEnableBCD = value;
            }
        }

        /// <summary>
        /// Restricts the rows to the given bookmarks by assigning a variant array of them to
        /// Recordset.Filter. Text filter, group and search clones are cleared first, and Filtered
        /// is set through the base so SetFiltered's own filter logic does not run. If anything
        /// fails, Filtered is switched back off before rethrowing.
        /// </summary>
        public void FilterOnBookmarks(params object[] Bookmarks)
        {
            CheckBrowseMode();
            int bookmarkCount = Bookmarks == null ? 0 : Bookmarks.Length;
            int[] bounds = new int[2];
            bounds[0] = 0;
            bounds[1] = bookmarkCount - 1;
            // The array has bounds [0, n - 1] and element type code 12. Example: 3 bookmarks give
            // bounds 0..2.
            object filter = Elrevia.Vcl.Units.Variants.VarArrayCreate(bounds, 12);
            for (int i = 0; i < bookmarkCount; i++)
            {
                int[] indices = new int[1];
                indices[0] = i;
                OleVariantHelper.set_Items(filter, indices, Bookmarks[i]);
            }
            base.SetFilterText("");
            FFilterGroup = TFilterGroup.fgUnassigned;
            DestroyLookupCursor();
            try
            {
                Recordset.Filter = filter;
                First();
                base.SetFiltered(true);
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                base.SetFiltered(false);
                throw;
            }
        }

        public override int GetBlobFieldData(int FieldNo, ref byte[] Buffer)
        {
            int result = base.GetBlobFieldData(FieldNo, ref Buffer);
            return result;
        }

        /// <summary>
        /// Reports the fields linking this detail to its master. With parameters, a master field
        /// and a detail field are added in pairs for each parameter name found in the master.
        /// Otherwise the master side comes from MasterFields, and the detail side from the chosen
        /// index: the named index, the index covering IndexFieldNames, or the first primary index.
        /// </summary>
        public override void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
        {
            MasterFields.Clear();
            DetailFields.Clear();
            if (DataSource != null && DataSource.DataSet != null)
            {
                if (this.Parameters.Count > 0)
                {
                    int paramCount = this.Parameters.Count;
                    for (int i = 0; i < paramCount; i++)
                    {
                        if (AddFieldByName(this.Parameters.get_Items(i).Name, DataSource.DataSet, MasterFields))
                        {
                            AddFieldByName(this.Parameters.get_Items(i).Name, this, DetailFields);
                        }
                    }
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(this.MasterFields, "") != 0)
                {
                    TIndexDef indexDef = null;
                    DataSource.DataSet.GetFieldList(MasterFields, this.MasterFields);
                    UpdateIndexDefs();
                    if (Elrevia.Delphi.Units.System.CompareStr(IndexName, "") != 0)
                    {
                        indexDef = IndexDefs.Find(IndexName);
                    }
                    else if (Elrevia.Delphi.Units.System.CompareStr(IndexFieldNames, "") != 0)
                    {
                        indexDef = IndexDefs.GetIndexForFields(IndexFieldNames, false);
                    }
                    else
                    {
                        int indexCount = IndexDefs.Count;
                        for (int i = 0; i < indexCount; i++)
                        {
                            if ((IndexDefs[i].Options & TIndexOptions.ixPrimary) != 0)
                            {
                                indexDef = IndexDefs[i];
                                break;
                            }
                        }
                    }
                    if (indexDef != null)
                    {
                        GetFieldList(DetailFields, indexDef.Fields);
                    }
                }
            }
        }

        public override bool GetFieldData(TField Field, IntPtr Buffer)
        {
            bool result = GetFieldData(Field, Buffer, true);
            return result;
        }

        /// <summary>
        /// Returns whether the field has a non-null value and copies it into Buffer when Buffer is
        /// not null. A slot whose first 16-bit word is 0 belongs to a data field that has not been
        /// loaded yet. It is fetched from the recordset after UpdateRecordSetPosition and cached in
        /// the slot. If the row's status word shares a bit with 4, NullVariantData is cached
        /// instead.
        /// </summary>
        public override unsafe bool GetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
        {
            LDataBuffer target = default(LDataBuffer);
            target.NativeFormat = NativeFormat;
            target.Buffer = Buffer;
            target.Field = Field;
            // Reserved is cleared by DataEvent when the field layout changes; the checksum is then
            // rebuilt and the buffers resynced before any value is read.
            if (Reserved == null)
            {
                RefreshFieldListCheckSum(this);
            }
            IntPtr recordBuffer = IntPtr.Zero;
            bool result = GetActiveRecBuf(ref recordBuffer);
            if (result)
            {
                target.DataPtr = new IntPtr(recordBuffer.ToInt32() + sizeof(RecordHeader) + target.Field.Index * sizeof(TOleVarData));
                target.LData = (TOleVarData)Marshal.PtrToStructure(target.DataPtr, typeof(TOleVarData));
                if (Marshal.ReadInt16(target.DataPtr) == 0 && target.Field.FieldNo > 0)
                {
                    if ((Marshal.ReadInt32(recordBuffer, 17) & 4) == 0)
                    {
                        UpdateRecordSetPosition(recordBuffer);
                        target.LData = Recordset.Fields[target.Field.FieldNo - 1].Value;
                    }
                    else
                    {
                        target.LData = Elrevia.Vcl.Units.ADOInt.NullVariantData;
                    }
                    // A fetched value of VT 0 is stored as NullVariantData, so the slot no longer
                    // has 0 in its first word and is not fetched again.
                    if (target.LData.VT == 0)
                    {
                        target.LData = Elrevia.Vcl.Units.ADOInt.NullVariantData;
                    }
                    Marshal.StructureToPtr((object)target.LData, target.DataPtr, false);
                }
                else
                {
                    target.LData = (TOleVarData)Marshal.PtrToStructure(target.DataPtr, typeof(TOleVarData));
                }
                result = target.LData.VT != 1;
                if (result && target.Buffer != IntPtr.Zero)
                {
                    CopyVariantToFieldBuffer(this, ref target);
                }
            }
            return result;
        }

        public override bool GetFieldData(int FieldNo, IntPtr Buffer)
        {
            bool result = GetFieldData(FieldByNumber(FieldNo), Buffer);
            return result;
        }

        /// <summary>
        /// Sequenced numbering needs capability 16384, a cursor location other than the server, and
        /// no active filter.
        /// </summary>
        public override bool IsSequenced()
        {
            bool result = Recordset != null && Recordset.Supports(16384u) != (Elrevia.Delphi.WordBool)0 && CursorLocation != TCursorLocation.clUseServer && !Filtered;
            return result;
        }

        /// <summary>
        /// Close must come first: the command type, lock type and command text setters all call
        /// CheckInactive. The file is opened with cmdFile and batch-optimistic locking.
        /// </summary>
        public void LoadFromFile([In] string FileName)
        {
            Close();
            CommandType = TCommandType.cmdFile;
            LockType = TADOLockType.ltBatchOptimistic;
            CommandText = FileName;
            Open();
        }

        /// <summary>
        /// On success, the main recordset already sits on the found row; Resync centres the buffers
        /// there and AfterScroll fires. On failure, no buffer changes.
        /// </summary>
        public override bool Locate([In] string KeyFields, [In] [Variant] object KeyValues, TLocateOptions Options)
        {
            DoBeforeScroll();
            bool result = LocateRecord(KeyFields, KeyValues, Options, true);
            if (result)
            {
                Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
                DoAfterScroll();
            }
            return result;
        }

        /// <summary>
        /// Returns the requested result fields of the first matching row without moving the
        /// dataset. The row's values are copied into TempBuffer by LocateRecord, calculated fields
        /// are computed on it in dsCalcFields state, and the values are read from there. Null when
        /// nothing matches.
        /// </summary>
        [return: Variant]
        public override object Lookup([In] string KeyFields, [In] [Variant] object KeyValues, [In] string ResultFields)
        {
            object result = Elrevia.Vcl.Units.Variants.Null();
            if (LocateRecord(KeyFields, KeyValues, (TLocateOptions)0, false))
            {
                SetTempState(TDataSetState.dsCalcFields);
                try
                {
                    CalculateFields(TempBuffer());
                    result = get_FieldValues(ResultFields);
                }
                finally
                {
                    RestoreState(TDataSetState.dsBrowse);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the next result set for the caller to use. This dataset keeps its current
        /// recordset, and RecordsAffected comes from the out value.
        /// </summary>
        public _Recordset NextRecordset(ref int RecordsAffected)
        {
            CheckBrowseMode();
            object recordsAffected;
            _Recordset result = Recordset.NextRecordset(out recordsAffected);
            RecordsAffected = Convert.ToInt32(recordsAffected);
            return result;
        }

        /// <summary>
        /// Requeries and returns to the first row. It runs only in browse mode and is refused after
        /// a connection swap while open.
        /// </summary>
        public void Requery([DefaultParameterValue((TExecuteOptions)0)] TExecuteOptions Options)
        {
            CheckBrowseMode();
            InternalRequery(Options);
            First();
        }

        /// <summary>
        /// Deletes an existing file of that name first. A '.xml' extension in any letter case
        /// forces XML format regardless of Format; every other name uses the given format. Format's
        /// ordinal is passed to the recordset as a byte.
        /// </summary>
        public void SaveToFile([In] [DefaultParameterValue("")] string FileName, [DefaultParameterValue(TPersistFormat.pfADTG)] TPersistFormat Format)
        {
            CheckBrowseMode();
            if (System.IO.File.Exists(FileName))
            {
                Elrevia.Vcl.Units.SysUtils.DeleteFile(FileName);
            }
            string extension = System.IO.Path.GetExtension(FileName);
            string lowerExtension;
            if (Elrevia.Delphi.Units.System.CompareStr(extension, null) != 0)
            {
                lowerExtension = extension.ToLower();
            }
            else
            {
                lowerExtension = "";
            }
            if (Elrevia.Delphi.Units.System.CompareStr(lowerExtension, ".xml") == 0)
            {
                Format = TPersistFormat.pfXML;
            }
            Recordset.Save(FileName, (byte)Format);
            CursorPosChanged();
        }

        /// <summary>
        /// Seeks on the recordset's current index. A hit is a non-EOF position and is resynced with
        /// scroll events. A miss or an error leaves the cursor marked stale and returns false.
        /// </summary>
        public bool Seek([In] [Variant] object KeyValues, [DefaultParameterValue(TSeekOption.soFirstEQ)] TSeekOption SeekOption)
        {
            DoBeforeScroll();
            CheckBrowseMode();
            bool result;
            try
            {
                Recordset.Seek(KeyValues, Elrevia.Vcl.Units.ADODB.SeekOptionValues[(byte)SeekOption]);
                result = Recordset.EOF == (Elrevia.Delphi.WordBool)0;
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                result = false;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            if (result)
            {
                Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
                DoAfterScroll();
            }
            else
            {
                CursorPosChanged();
            }
            return result;
        }

        /// <summary>
        /// Converts the option set into the recordset's capability mask by adding
        /// CursorOptionValues for each set option from coHoldRecords up to ordinal 12. Example:
        /// options with ordinals 0 and 2 add their two table entries. Requires an open dataset.
        /// </summary>
        public bool Supports(TCursorOptions CursorOptions)
        {
            CheckActive();
            uint adoOptions = 0u;
            for (TCursorOption option = TCursorOption.coHoldRecords; option != (TCursorOption)13; option = (TCursorOption)(byte)((byte)option + 1))
            {
                if (((ushort)CursorOptions & 1 << (byte)option) != 0)
                {
                    adoOptions += Elrevia.Vcl.Units.ADODB.CursorOptionValues[(byte)option];
                }
            }
            bool result = (uint)(int)Recordset.Supports(adoOptions) != 0u;
            return result;
        }

        /// <summary>
        /// Sends the batched changes for the chosen scope to the data source, then puts the
        /// recordset on the active row and rebuilds the buffers.
        /// </summary>
        public void UpdateBatch([DefaultParameterValue(TAffectRecords.arAll)] TAffectRecords AffectRecords)
        {
            CheckBrowseMode();
            Recordset.UpdateBatch(Elrevia.Vcl.Units.ADODB.AffectRecordsValues[(byte)AffectRecords]);
            UpdateCursorPos();
            Resync((TResyncMode)0);
        }

        /// <summary>
        /// Priority is deleted, then new, then modified. A row whose status set has both the new
        /// and the deleted bits reports usDeleted.
        /// </summary>
        public override TUpdateStatus UpdateStatus()
        {
            TRecordStatusSet status = GetRecordStatus();
            TUpdateStatus result;
            if ((status & TRecordStatusSet.rsDeleted) != 0)
            {
                result = TUpdateStatus.usDeleted;
            }
            else if ((status & TRecordStatusSet.rsNew) != 0)
            {
                result = TUpdateStatus.usInserted;
            }
            else if ((status & TRecordStatusSet.rsModified) != 0)
            {
                result = TUpdateStatus.usModified;
            }
            else
            {
                result = TUpdateStatus.usUnmodified;
            }
            return result;
        }

        [Browsable(false)]
        public string DesignerData
        {
            get
            {
                string result = FDesignerData;
                return result;
            }
            set
            {
                FDesignerData = value;
            }
        }

        [Browsable(false)]
        public string IndexName
        {
            get
            {
                string result = GetIndexName();
                return result;
            }
            set
            {
                SetIndexName(value);
            }
        }

        [Browsable(false)]
        public int IndexFieldCount
        {
            get
            {
                int result = GetIndexFieldCount();
                return result;
            }
        }

        /// <summary>
        /// The indexer is exposed under the name IndexFields and reads the list RefreshIndexFields
        /// maintains; read IndexFieldCount first to refresh it.
        /// </summary>
        [IndexerName("IndexFields")]
        [Browsable(false)]
        public TField this[int Index]
        {
            get
            {
                TField result = GetIndexField(Index);
                return result;
            }
            set
            {
                SetIndexField(Index, value);
            }
        }

        [Browsable(false)]
        public TFilterGroup FilterGroup
        {
            get
            {
                TFilterGroup result = GetFilterGroup();
                return result;
            }
            set
            {
                SetFilterGroup(value);
            }
        }

        [Browsable(false)]
        public Properties Properties
        {
            get
            {
                Properties result = GetProperties();
                return result;
            }
        }

        /// <summary>
        /// Assigning a recordset closes the dataset and reopens on it through SetRecordset. Reading
        /// returns whatever OpenCursor, Clone or that setter last stored.
        /// </summary>
        [Browsable(false)]
        public _Recordset Recordset
        {
            get
            {
                _Recordset result = FRecordsetObject;
                return result;
            }
            set
            {
                SetRecordset(value);
            }
        }

        [Browsable(false)]
        public TObjectStates RecordsetState
        {
            get
            {
                TObjectStates result = GetRecordsetState();
                return result;
            }
        }

        [Browsable(false)]
        public TRecordStatusSet RecordStatus
        {
            get
            {
                TRecordStatusSet result = GetRecordStatus();
                return result;
            }
        }

        [Browsable(false)]
        public string Sort
        {
            get
            {
                string result = GetSort();
                return result;
            }
            set
            {
                SetSort(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Active
        {
            get
            {
                bool result = base.Active;
                return result;
            }
            set
            {
                base.Active = value;
            }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool AutoCalcFields
        {
            get
            {
                bool result = base.AutoCalcFields;
                return result;
            }
            set
            {
                base.AutoCalcFields = value;
            }
        }

        /// <summary>
        /// The default of 1 matches the value the constructor stores in FCacheSize.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        public int CacheSize
        {
            get
            {
                int result = GetCacheSize();
                return result;
            }
            set
            {
                SetCacheSize(value);
            }
        }

        [Browsable(true)]
        public TADOConnection Connection
        {
            get
            {
                TADOConnection result = GetConnection();
                return result;
            }
            set
            {
                SetConnection(value);
            }
        }

        [Browsable(true)]
        public string ConnectionString
        {
            get
            {
                string result = GetConnectionString();
                return result;
            }
            set
            {
                SetConnectionString(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)1)]
        public TCursorLocation CursorLocation
        {
            get
            {
                TCursorLocation result = GetCursorLocation();
                return result;
            }
            set
            {
                SetCursorLocation(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)2)]
        public TCursorType CursorType
        {
            get
            {
                TCursorType result = GetCursorType();
                return result;
            }
            set
            {
                SetCursorType(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public TExecuteOptions ExecuteOptions
        {
            get
            {
                TExecuteOptions result = GetExecuteOptions();
                return result;
            }
            set
            {
                SetExecuteOptions(value);
            }
        }

        [Browsable(true)]
        public string Filter
        {
            get
            {
                string result = base.Filter;
                return result;
            }
            set
            {
                base.Filter = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Filtered
        {
            get
            {
                bool result = base.Filtered;
                return result;
            }
            set
            {
                base.Filtered = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)3)]
        public TADOLockType LockType
        {
            get
            {
                TADOLockType result = GetLockType();
                return result;
            }
            set
            {
                SetLockType(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public TMarshalOption MarshalOptions
        {
            get
            {
                TMarshalOption result = GetMarshalOptions();
                return result;
            }
            set
            {
                SetMarshalOptions(value);
            }
        }

        [DefaultValue(0)]
        [Browsable(true)]
        public int MaxRecords
        {
            get
            {
                int result = GetMaxRecords();
                return result;
            }
            set
            {
                SetMaxRecords(value);
            }
        }

        /// <summary>
        /// The inherited event accessors are redeclared here with MethodImplOptions.Synchronized,
        /// so each get, set, add and remove locks on this instance while delegating to the base
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeOpen()
        {
            TDataSetNotifyEvent result = base.get_BeforeOpen();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeOpen(TDataSetNotifyEvent Value)
        {
            base.set_BeforeOpen(Value);
        }

        public event TDataSetNotifyEvent BeforeOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeOpen += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeOpen -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterOpen()
        {
            TDataSetNotifyEvent result = base.get_AfterOpen();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterOpen(TDataSetNotifyEvent Value)
        {
            base.set_AfterOpen(Value);
        }

        public event TDataSetNotifyEvent AfterOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterOpen += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterOpen -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeClose()
        {
            TDataSetNotifyEvent result = base.get_BeforeClose();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeClose(TDataSetNotifyEvent Value)
        {
            base.set_BeforeClose(Value);
        }

        public event TDataSetNotifyEvent BeforeClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeClose += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeClose -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterClose()
        {
            TDataSetNotifyEvent result = base.get_AfterClose();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterClose(TDataSetNotifyEvent Value)
        {
            base.set_AfterClose(Value);
        }

        public event TDataSetNotifyEvent AfterClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterClose += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterClose -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeInsert()
        {
            TDataSetNotifyEvent result = base.get_BeforeInsert();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeInsert(TDataSetNotifyEvent Value)
        {
            base.set_BeforeInsert(Value);
        }

        public event TDataSetNotifyEvent BeforeInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeInsert += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeInsert -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterInsert()
        {
            TDataSetNotifyEvent result = base.get_AfterInsert();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterInsert(TDataSetNotifyEvent Value)
        {
            base.set_AfterInsert(Value);
        }

        public event TDataSetNotifyEvent AfterInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterInsert += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterInsert -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeEdit()
        {
            TDataSetNotifyEvent result = base.get_BeforeEdit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeEdit(TDataSetNotifyEvent Value)
        {
            base.set_BeforeEdit(Value);
        }

        public event TDataSetNotifyEvent BeforeEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeEdit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeEdit -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterEdit()
        {
            TDataSetNotifyEvent result = base.get_AfterEdit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterEdit(TDataSetNotifyEvent Value)
        {
            base.set_AfterEdit(Value);
        }

        public event TDataSetNotifyEvent AfterEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterEdit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterEdit -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforePost()
        {
            TDataSetNotifyEvent result = base.get_BeforePost();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforePost(TDataSetNotifyEvent Value)
        {
            base.set_BeforePost(Value);
        }

        public event TDataSetNotifyEvent BeforePost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforePost += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforePost -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterPost()
        {
            TDataSetNotifyEvent result = base.get_AfterPost();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterPost(TDataSetNotifyEvent Value)
        {
            base.set_AfterPost(Value);
        }

        public event TDataSetNotifyEvent AfterPost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterPost += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterPost -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeCancel()
        {
            TDataSetNotifyEvent result = base.get_BeforeCancel();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeCancel(TDataSetNotifyEvent Value)
        {
            base.set_BeforeCancel(Value);
        }

        public event TDataSetNotifyEvent BeforeCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeCancel -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterCancel()
        {
            TDataSetNotifyEvent result = base.get_AfterCancel();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterCancel(TDataSetNotifyEvent Value)
        {
            base.set_AfterCancel(Value);
        }

        public event TDataSetNotifyEvent AfterCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterCancel -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeDelete()
        {
            TDataSetNotifyEvent result = base.get_BeforeDelete();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDelete(TDataSetNotifyEvent Value)
        {
            base.set_BeforeDelete(Value);
        }

        public event TDataSetNotifyEvent BeforeDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeDelete += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeDelete -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterDelete()
        {
            TDataSetNotifyEvent result = base.get_AfterDelete();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDelete(TDataSetNotifyEvent Value)
        {
            base.set_AfterDelete(Value);
        }

        public event TDataSetNotifyEvent AfterDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterDelete += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterDelete -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeScroll()
        {
            TDataSetNotifyEvent result = base.get_BeforeScroll();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeScroll(TDataSetNotifyEvent Value)
        {
            base.set_BeforeScroll(Value);
        }

        public event TDataSetNotifyEvent BeforeScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeScroll += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeScroll -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterScroll()
        {
            TDataSetNotifyEvent result = base.get_AfterScroll();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterScroll(TDataSetNotifyEvent Value)
        {
            base.set_AfterScroll(Value);
        }

        public event TDataSetNotifyEvent AfterScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterScroll += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterScroll -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeRefresh()
        {
            TDataSetNotifyEvent result = base.get_BeforeRefresh();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeRefresh(TDataSetNotifyEvent Value)
        {
            base.set_BeforeRefresh(Value);
        }

        public event TDataSetNotifyEvent BeforeRefresh
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeRefresh += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeRefresh -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterRefresh()
        {
            TDataSetNotifyEvent result = base.get_AfterRefresh();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterRefresh(TDataSetNotifyEvent Value)
        {
            base.set_AfterRefresh(Value);
        }

        public event TDataSetNotifyEvent AfterRefresh
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterRefresh += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterRefresh -= value;
            }
        }

        /// <summary>
        /// OnCalcFields handlers run when GetCalcFields or CalculateFields evaluate a buffer,
        /// including the temp buffer Lookup fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnCalcFields()
        {
            TDataSetNotifyEvent result = base.get_OnCalcFields();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCalcFields(TDataSetNotifyEvent Value)
        {
            base.set_OnCalcFields(Value);
        }

        public event TDataSetNotifyEvent OnCalcFields
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnCalcFields += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnCalcFields -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnDeleteError()
        {
            TDataSetErrorEvent result = base.get_OnDeleteError();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeleteError(TDataSetErrorEvent Value)
        {
            base.set_OnDeleteError(Value);
        }

        public event TDataSetErrorEvent OnDeleteError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDeleteError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDeleteError -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnEditError()
        {
            TDataSetErrorEvent result = base.get_OnEditError();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEditError(TDataSetErrorEvent Value)
        {
            base.set_OnEditError(Value);
        }

        public event TDataSetErrorEvent OnEditError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEditError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEditError -= value;
            }
        }

        /// <summary>
        /// GetRecord reads this handler on every fetch: when it is set and Filtered is on, rows
        /// pass through it in dsFilter state.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFilterRecordEvent get_OnFilterRecord()
        {
            TFilterRecordEvent result = base.get_OnFilterRecord();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFilterRecord([In] TFilterRecordEvent Value)
        {
            base.set_OnFilterRecord(Value);
        }

        public event TFilterRecordEvent OnFilterRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnFilterRecord += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnFilterRecord -= value;
            }
        }

        /// <summary>
        /// OnNewRecord fires through the base DoOnNewRecord, after this class's override has copied
        /// master values into the new buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnNewRecord()
        {
            TDataSetNotifyEvent result = base.get_OnNewRecord();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnNewRecord(TDataSetNotifyEvent Value)
        {
            base.set_OnNewRecord(Value);
        }

        public event TDataSetNotifyEvent OnNewRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnNewRecord += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnNewRecord -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnPostError()
        {
            TDataSetErrorEvent result = base.get_OnPostError();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostError(TDataSetErrorEvent Value)
        {
            base.set_OnPostError(Value);
        }

        public event TDataSetErrorEvent OnPostError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnPostError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnPostError -= value;
            }
        }

        /// <summary>
        /// The recordset event properties hold a single handler each. EnableEvents checks these
        /// fields to decide whether to connect to the recordset at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TWillChangeFieldEvent get_OnWillChangeField()
        {
            TWillChangeFieldEvent result = FOnWillChangeField;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillChangeField(TWillChangeFieldEvent Value)
        {
            FOnWillChangeField = Value;
        }

        /// <summary>
        /// add replaces any earlier handler instead of combining, and remove clears the field only
        /// when given the handler currently stored.
        /// </summary>
        public event TWillChangeFieldEvent OnWillChangeField
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnWillChangeField(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnWillChangeField() == (object)value)
                {
                    set_OnWillChangeField(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFieldChangeCompleteEvent get_OnFieldChangeComplete()
        {
            TFieldChangeCompleteEvent result = FOnFieldChangeComplete;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFieldChangeComplete(TFieldChangeCompleteEvent Value)
        {
            FOnFieldChangeComplete = Value;
        }

        public event TFieldChangeCompleteEvent OnFieldChangeComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnFieldChangeComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnFieldChangeComplete() == (object)value)
                {
                    set_OnFieldChangeComplete(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TWillChangeRecordEvent get_OnWillChangeRecord()
        {
            TWillChangeRecordEvent result = FOnWillChangeRecord;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillChangeRecord(TWillChangeRecordEvent Value)
        {
            FOnWillChangeRecord = Value;
        }

        public event TWillChangeRecordEvent OnWillChangeRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnWillChangeRecord(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnWillChangeRecord() == (object)value)
                {
                    set_OnWillChangeRecord(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordChangeCompleteEvent get_OnRecordChangeComplete()
        {
            TRecordChangeCompleteEvent result = FOnRecordChangeComplete;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRecordChangeComplete(TRecordChangeCompleteEvent Value)
        {
            FOnRecordChangeComplete = Value;
        }

        public event TRecordChangeCompleteEvent OnRecordChangeComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnRecordChangeComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnRecordChangeComplete() == (object)value)
                {
                    set_OnRecordChangeComplete(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetReasonEvent get_OnWillChangeRecordset()
        {
            TRecordsetReasonEvent result = FOnWillChangeRecordset;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillChangeRecordset(TRecordsetReasonEvent Value)
        {
            FOnWillChangeRecordset = Value;
        }

        public event TRecordsetReasonEvent OnWillChangeRecordset
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnWillChangeRecordset(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnWillChangeRecordset() == (object)value)
                {
                    set_OnWillChangeRecordset(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetErrorEvent get_OnRecordsetChangeComplete()
        {
            TRecordsetErrorEvent result = FOnRecordsetChangeComplete;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRecordsetChangeComplete(TRecordsetErrorEvent Value)
        {
            FOnRecordsetChangeComplete = Value;
        }

        public event TRecordsetErrorEvent OnRecordsetChangeComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnRecordsetChangeComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnRecordsetChangeComplete() == (object)value)
                {
                    set_OnRecordsetChangeComplete(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetReasonEvent get_OnWillMove()
        {
            TRecordsetReasonEvent result = FOnWillMove;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillMove(TRecordsetReasonEvent Value)
        {
            FOnWillMove = Value;
        }

        public event TRecordsetReasonEvent OnWillMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnWillMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnWillMove() == (object)value)
                {
                    set_OnWillMove(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetErrorEvent get_OnMoveComplete()
        {
            TRecordsetErrorEvent result = FOnMoveComplete;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMoveComplete(TRecordsetErrorEvent Value)
        {
            FOnMoveComplete = Value;
        }

        public event TRecordsetErrorEvent OnMoveComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMoveComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnMoveComplete() == (object)value)
                {
                    set_OnMoveComplete(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndOfRecordsetEvent get_OnEndOfRecordset()
        {
            TEndOfRecordsetEvent result = FOnEndOfRecordset;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndOfRecordset(TEndOfRecordsetEvent Value)
        {
            FOnEndOfRecordset = Value;
        }

        public event TEndOfRecordsetEvent OnEndOfRecordset
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnEndOfRecordset(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnEndOfRecordset() == (object)value)
                {
                    set_OnEndOfRecordset(null);
                }
            }
        }

        /// <summary>
        /// This handler also changes FetchProgress: when it is set and no progress handler exists,
        /// FetchProgress leaves adStatus unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetEvent get_OnFetchComplete()
        {
            TRecordsetEvent result = FOnFetchComplete;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFetchComplete(TRecordsetEvent Value)
        {
            FOnFetchComplete = Value;
        }

        public event TRecordsetEvent OnFetchComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnFetchComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnFetchComplete() == (object)value)
                {
                    set_OnFetchComplete(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFetchProgressEvent get_OnFetchProgress()
        {
            TFetchProgressEvent result = FOnFetchProgress;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFetchProgress(TFetchProgressEvent Value)
        {
            FOnFetchProgress = Value;
        }

        public event TFetchProgressEvent OnFetchProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnFetchProgress(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnFetchProgress() == (object)value)
                {
                    set_OnFetchProgress(null);
                }
            }
        }

        /// <summary>
        /// Invoked by CreateRecordset after the new recordset has been configured, and given the
        /// connection when one is available, but before Recordset.Open runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetCreate get_OnRecordsetCreate()
        {
            TRecordsetCreate result = FOnRecordsetCreate;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRecordsetCreate(TRecordsetCreate Value)
        {
            FOnRecordsetCreate = Value;
        }

        public event TRecordsetCreate OnRecordsetCreate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnRecordsetCreate(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnRecordsetCreate() == (object)value)
                {
                    set_OnRecordsetCreate(null);
                }
            }
        }

        /// <summary>
        /// Runs the ADODB unit's type initializer before this class is used, so lookup tables such
        /// as CursorTypeValues and EventStatusValues are filled.
        /// </summary>
        static TCustomADODataSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
        }

        /// <summary>
        /// Copies the variant into temporary unmanaged memory so the marshaller can turn it into a
        /// managed object. The memory is freed in the finally.
        /// </summary>
        private static unsafe object OleVarDataToObject(TOleVarData data)
        {
            IntPtr buffer = Marshal.AllocHGlobal(sizeof(TOleVarData));
            try
            {
                Marshal.StructureToPtr((object)data, buffer, false);
                return Marshal.GetObjectForNativeVariant(buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Decides what Recordset.Open receives. For command types outside ordinals [4, 6), the
        /// prepared command object is the source and the connection argument stays EmptyParam. For
        /// types inside that range, CommandText is the source and the connection is the opened
        /// TADOConnection's object, or else ConnectionString. Execute options with any of the low
        /// three bits set require a Connection component.
        /// </summary>
        private static void InitializeSource(ref ConnectionSource source, TCustomADODataSet Self)
        {
            if (Self.Connection == null && ((byte)Self.ExecuteOptions & 7) != 0)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SConnectionRequired"), null);
            }
            Self.FConnectionChanged = false;
            source.ActiveConnection = Elrevia.Vcl.Units.ADODB.EmptyParam;
            TCommandType commandType = Self.CommandType;
            bool usesCommandObject = (byte)commandType < 4 || (byte)commandType >= 6;
            if (usesCommandObject)
            {
                // Flag 1 is set here and cleared again by InternalClose. Master fields are
                // initialised on the command before its object becomes the source.
                Self.SetConnectionFlag(1, true);
                Self.Command.Initialize(true);
                Elrevia.Vcl.Units.ADODB.InitializeMasterFields(Self);
                source.Source = Self.Command.CommandObject;
            }
            else
            {
                if (Self.Connection != null)
                {
                    Self.Connection.Open();
                    source.ActiveConnection = Self.Connection.ConnectionObject;
                }
                else if (Elrevia.Delphi.Units.System.CompareStr(Self.ConnectionString, "") != 0)
                {
                    source.ActiveConnection = Self.ConnectionString;
                }
                Self.Command.CheckCommandText();
                source.Source = Self.CommandText;
            }
        }

        /// <summary>
        /// Creates the recordset object from the class GUID and applies the cached location, cache
        /// size, max records and index name before it is opened. Events are connected at this
        /// point. When OnRecordsetCreate is assigned, the recordset first gets an active
        /// connection: the variant from InitializeSource if its type code is 9, otherwise the
        /// command's.
        /// </summary>
        private static void CreateRecordset(ref ConnectionSource source, TCustomADODataSet Self)
        {
            Self.FRecordsetObject = (_Recordset)Elrevia.Vcl.Units.ADODB.CreateADOObject(new Guid("{00000535-0000-0010-8000-00AA006D2EA4}"));
            Self.Recordset.CursorLocation = Elrevia.Vcl.Units.ADODB.CursorLocationValues[(byte)Self.FCursorLocation];
            Self.Recordset.CacheSize = Self.FCacheSize;
            Self.Recordset.MaxRecords = Self.FMaxRecords;
            if (Elrevia.Delphi.Units.System.CompareStr(Self.FIndexName, "") != 0)
            {
                Self.Recordset.Index = Self.FIndexName;
                Self.RefreshIndexFields();
            }
            Self.EnableEvents();
            if (Self.FOnRecordsetCreate != null)
            {
                if (Elrevia.Vcl.Units.Variants.VarType(source.ActiveConnection) == 9)
                {
                    Self.Recordset.set_ActiveConnection(source.ActiveConnection);
                }
                else if (Self.Command.CommandObject.get_ActiveConnection() != null)
                {
                    Self.Recordset.set_ActiveConnection(Self.Command.CommandObject.get_ActiveConnection());
                }
                Self.FOnRecordsetCreate.Invoke(Self, Self.FRecordsetObject);
            }
        }

        /// <summary>
        /// Lays out one column in the accessor buffer: a 4-byte status at Offset, a length at
        /// Offset + 4, and the value at Offset + 8. The next Offset adds (cbMaxLen + 15) &amp; ~7.
        /// Example: Offset 0 with cbMaxLen 10 gives 25 &amp; ~7 = 24. When wType is 130 and the
        /// size is known, cbMaxLen is twice the column size, so 20 becomes 40.
        /// </summary>
        private static void InitBinding(ref DBBINDING Binding, DBCOLUMNINFO ColInfo, ref uint Offset)
        {
            Binding = default(DBBINDING);
            Binding.dwPart = 7u;
            Binding.iOrdinal = ColInfo.iOrdinal;
            Binding.wType = ColInfo.wType;
            Binding.obStatus = Offset;
            Binding.obLength = Offset + 4u;
            Binding.obValue = Offset + 8u;
            if (Binding.wType == 130 && ColInfo.ulColumnSize != uint.MaxValue)
            {
                Binding.cbMaxLen = ColInfo.ulColumnSize << 1;
            }
            else
            {
                Binding.cbMaxLen = ColInfo.ulColumnSize;
            }
            Offset = Offset + (Binding.cbMaxLen + 15u & 4294967288u);
        }

        /// <summary>
        /// Reads the rowset's column descriptions into a fixed 4097-entry array, binds each
        /// reported column in sequence, and creates the accessor handle in FHAccessor. The total
        /// binding size goes into FOleRecBufSize. Both buffers returned by GetColumnInfo are freed
        /// in the finally, even when CreateAccessor fails.
        /// </summary>
        private static void CreateAccessor(TCustomADODataSet Self)
        {
            DBCOLUMNINFO[] columnInfo = new DBCOLUMNINFO[4097];
            uint columnCount = 0u;
            IntPtr stringsBuffer = IntPtr.Zero;
            IColumnsInfo columnsInfo = (IColumnsInfo)(object)Self.FRowset;
            IntPtr infoBuffer;
            Elrevia.Vcl.Units.ComObj.OleCheck(columnsInfo.GetColumnInfo(ref columnCount, out infoBuffer, out stringsBuffer));
            try
            {
                uint offset = 0u;
                Array.Copy(Elrevia.Vcl.Units.WinUtils.NativeBufToArray(infoBuffer, columnInfo) as DBCOLUMNINFO[], columnInfo, 4097);
                int bindingCount = (int)columnCount;
                if (bindingCount < 0)
                {
                    bindingCount = 0;
                }
                DBBINDING[] bindings = new DBBINDING[bindingCount];
                for (int i = 0; i < bindingCount; i++)
                {
                    InitBinding(ref bindings[i], columnInfo[i], ref offset);
                }
                Elrevia.Vcl.Units.ComObj.OleCheck(Self.FAccessor.CreateAccessor(2u, columnCount, bindings, offset, ref Self.FHAccessor, IntPtr.Zero));
                Self.FOleRecBufSize = (int)offset;
            }
            finally
            {
                Elrevia.Vcl.Units.ADODB.GlobalMalloc.Free(stringsBuffer);
                Elrevia.Vcl.Units.ADODB.GlobalMalloc.Free(infoBuffer);
            }
        }

        /// <summary>
        /// DesignerData is streamed when it differs from the ancestor's value during inherited
        /// streaming, or, without an ancestor, when it is non-empty.
        /// </summary>
        private static bool DesignerDataStored(TCustomADODataSet Self, ref FilerCarrier carrier)
        {
            bool result;
            if (carrier.Filer.Ancestor != null)
            {
                result = Elrevia.Delphi.Units.System.CompareStr(((object)carrier.Filer.Ancestor as TCustomADODataSet).DesignerData, Self.DesignerData) != 0;
            }
            else
            {
                result = Elrevia.Delphi.Units.System.CompareStr(Self.DesignerData, "") != 0;
            }
            return result;
        }

        /// <summary>
        /// Copies a slot's variant into a field buffer according to the field type. Strings get a
        /// terminating #0. Integer types take the variant member that matches its VT. Date, time,
        /// BCD and byte fields in native format go through DataConvert via a temporary block.
        /// Blob-like and variant fields receive the whole variant structure. Unsupported types
        /// raise SUsupportedFieldType.
        /// </summary>
        private static void CopyVariantToFieldBuffer(TCustomADODataSet Self, ref LDataBuffer target)
        {
            byte[] bytes;
            IntPtr temp;
            switch (target.Field.DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftGuid:
                    bytes = Elrevia.Delphi.Units.System.BytesOf(string.Concat(Marshal.PtrToStringBSTR(target.LData.bStrVal), "\0"));
                    Marshal.Copy(bytes, 0, target.Buffer, bytes != null ? bytes.Length : 0);
                    break;
                case TFieldType.ftWideString:
                    bytes = Elrevia.Delphi.Units.System.WideBytesOf(string.Concat(Marshal.PtrToStringBSTR(target.LData.bStrVal), "\0"));
                    Marshal.Copy(bytes, 0, target.Buffer, bytes != null ? bytes.Length : 0);
                    break;
                case TFieldType.ftSmallint:
                    // When VT is 17, the value is read from the one-byte member instead of the
                    // 16-bit one.
                    if (target.LData.VT == 17)
                    {
                        Marshal.WriteInt16(target.Buffer, target.LData.cVal);
                    }
                    else
                    {
                        Marshal.WriteInt16(target.Buffer, target.LData.iVal);
                    }
                    break;
                case TFieldType.ftWord:
                    if (target.LData.VT == 17)
                    {
                        Marshal.WriteInt16(target.Buffer, target.LData.bVal);
                    }
                    else
                    {
                        Marshal.WriteInt16(target.Buffer, (short)target.LData.uiVal);
                    }
                    break;
                case TFieldType.ftInteger:
                case TFieldType.ftAutoInc:
                    Marshal.WriteInt32(target.Buffer, target.LData.lVal);
                    break;
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                    // VT 5 carries a double, copied as raw 64 bits. Any other VT is read as a
                    // float and widened with DoubleToInt64Bits.
                    if (target.LData.VT == 5)
                    {
                        Marshal.WriteInt64(target.Buffer, target.LData.dblVal);
                    }
                    else
                    {
                        Marshal.WriteInt64(target.Buffer, BitConverter.DoubleToInt64Bits(target.LData.fltVal));
                    }
                    break;
                case TFieldType.ftBCD:
                    if (target.LData.VT == 6)
                    {
                        if (target.NativeFormat)
                        {
                            temp = Marshal.AllocHGlobal(8);
                            try
                            {
                                Marshal.WriteInt64(temp, target.LData.cyVal);
                                Self.DataConvert(target.Field, temp, target.Buffer, true);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(temp);
                            }
                        }
                        else
                        {
                            Marshal.WriteInt64(target.Buffer, target.LData.cyVal);
                        }
                    }
                    else
                    {
                        // A BCD slot that is not VT 6 is converted by the marshaller to a managed
                        // value and then to decimal. ToOACurrency scales it by 10000 into a 64-bit
                        // integer, so 1.5 becomes 15000.
                        object value = Marshal.GetObjectForNativeVariant(target.DataPtr);
                        decimal amount;
                        if (value is decimal)
                        {
                            amount = (decimal)value;
                        }
                        else
                        {
                            amount = Convert.ToDecimal(value);
                        }
                        if (target.NativeFormat)
                        {
                            temp = Marshal.AllocHGlobal(8);
                            try
                            {
                                Marshal.WriteInt64(temp, decimal.ToOACurrency(amount));
                                Self.DataConvert(target.Field, temp, target.Buffer, true);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(temp);
                            }
                        }
                        else
                        {
                            Marshal.WriteInt64(target.Buffer, decimal.ToOACurrency(amount));
                        }
                    }
                    break;
                case TFieldType.ftBoolean:
                    Marshal.WriteInt16(target.Buffer, (short)(ushort)(int)target.LData.vBool);
                    break;
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                case TFieldType.ftDateTime:
                    if (target.NativeFormat)
                    {
                        temp = Marshal.AllocHGlobal(8);
                        try
                        {
                            Marshal.WriteInt64(temp, target.LData.vDate);
                            Self.DataConvert(target.Field, temp, target.Buffer, true);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(temp);
                        }
                    }
                    else
                    {
                        Marshal.WriteInt64(target.Buffer, target.LData.vDate);
                    }
                    break;
                case TFieldType.ftBytes:
                case TFieldType.ftVarBytes:
                    if (target.NativeFormat)
                    {
                        Elrevia.Vcl.Units.WinUtils.SafeArrayCheck(Elrevia.Vcl.Units.ActiveX.SafeArrayAccessData(target.LData.pArray, out temp));
                        try
                        {
                            Self.DataConvert(target.Field, temp, target.Buffer, true);
                        }
                        finally
                        {
                            Elrevia.Vcl.Units.WinUtils.SafeArrayCheck(Elrevia.Vcl.Units.ActiveX.SafeArrayUnaccessData(target.LData.pArray));
                        }
                    }
                    else
                    {
                        bytes = Marshal.GetObjectForNativeVariant(target.DataPtr) as byte[];
                        Marshal.Copy(bytes, 0, target.Buffer, bytes != null ? bytes.Length : 0);
                    }
                    break;
                case TFieldType.ftLargeint:
                    Marshal.WriteInt64(target.Buffer, target.LData.int64Val);
                    break;
                case TFieldType.ftBlob:
                case TFieldType.ftMemo:
                case TFieldType.ftGraphic:
                case TFieldType.ftFmtMemo:
                case TFieldType.ftParadoxOle:
                case TFieldType.ftDBaseOle:
                case TFieldType.ftTypedBinary:
                case TFieldType.ftVariant:
                    Marshal.StructureToPtr((object)target.LData, target.Buffer, false);
                    break;
                default:
                    {
                        string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SUsupportedFieldType");
                        object[] args = new object[2];
                        args[0] = Elrevia.Vcl.Units.Db.FieldTypeNames[(byte)target.Field.DataType];
                        args[1] = target.Field.DisplayName;
                        Elrevia.Vcl.Units.Db.DatabaseErrorFmt(message, args, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Stores a new field-list checksum in Reserved and rebuilds every buffer from the
        /// recordset, so slots laid out for the old field list are discarded.
        /// </summary>
        private static void RefreshFieldListCheckSum(TCustomADODataSet Self)
        {
            Self.Reserved = Elrevia.Vcl.Units.ADODB.FieldListCheckSum(Self);
            Self.UpdateCursorPos();
            Self.Resync((TResyncMode)0);
        }

        /// <summary>
        /// Reverse of CopyVariantToFieldBuffer: turns a field buffer into a variant for the slot.
        /// VT comes from vtFieldMap for the field type. ANSI and Unicode strings become BSTRs. Date
        /// and BCD values in native format go through DataConvert. Byte fields are copied into a
        /// managed array and marshalled into a variant.
        /// </summary>
        private static unsafe void CopyFieldBufferToVariant(TCustomADODataSet Self, ref NativeBuffer source, ref TOleVarData Data)
        {
            Data.VT = (short)Elrevia.Vcl.Units.ADODB.vtFieldMap[(byte)source.Field.DataType];
            IntPtr temp;
            byte[] bytes;
            switch (source.Field.DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftGuid:
                    Data.bStrVal = Marshal.StringToBSTR(Marshal.PtrToStringAnsi(source.Buffer));
                    break;
                case TFieldType.ftWideString:
                    Data.bStrVal = Marshal.StringToBSTR(Marshal.PtrToStringUni(source.Buffer));
                    break;
                case TFieldType.ftInteger:
                case TFieldType.ftAutoInc:
                    Data.intVal = Marshal.ReadInt32(source.Buffer);
                    break;
                case TFieldType.ftSmallint:
                    Data.iVal = Marshal.ReadInt16(source.Buffer);
                    break;
                case TFieldType.ftWord:
                    Data.uiVal = (ushort)Marshal.ReadInt16(source.Buffer);
                    break;
                case TFieldType.ftBoolean:
                    Data.vBool = (Elrevia.Delphi.WordBool)(-(Marshal.ReadInt16(source.Buffer) != 0 ? 1 : 0));
                    break;
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                    Data.int64Val = Marshal.ReadInt64(source.Buffer);
                    break;
                case TFieldType.ftBlob:
                case TFieldType.ftMemo:
                case TFieldType.ftGraphic:
                case TFieldType.ftVariant:
                    Data = (TOleVarData)Marshal.PtrToStructure(source.Buffer, typeof(TOleVarData));
                    break;
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                case TFieldType.ftDateTime:
                    if (source.NativeFormat)
                    {
                        temp = Marshal.AllocHGlobal(sizeof(Elrevia.Delphi.TDateTime));
                        try
                        {
                            Self.DataConvert(source.Field, source.Buffer, temp, false);
                            Data.vDate = Marshal.ReadInt64(temp);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(temp);
                        }
                    }
                    else
                    {
                        Data.vDate = Marshal.ReadInt64(source.Buffer);
                    }
                    break;
                case TFieldType.ftBCD:
                    if (source.NativeFormat)
                    {
                        temp = Marshal.AllocHGlobal(8);
                        try
                        {
                            Self.DataConvert(source.Field, source.Buffer, temp, false);
                            Data.cyVal = Marshal.ReadInt64(temp);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(temp);
                        }
                    }
                    else
                    {
                        decimal amount = decimal.FromOACurrency(Marshal.ReadInt64(source.Buffer));
                        temp = Marshal.AllocHGlobal(sizeof(TOleVarData));
                        try
                        {
                            Marshal.GetNativeVariantForObject((object)amount, temp);
                            Data = (TOleVarData)Marshal.PtrToStructure(temp, typeof(TOleVarData));
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(temp);
                        }
                    }
                    break;
                case TFieldType.ftBytes:
                case TFieldType.ftVarBytes:
                    {
                        // The byte count is DataSize minus 2, with negative results clamped to 0.
                        // Example: DataSize 12 copies 10 bytes.
                        int byteCount = source.Field.DataSize - 2;
                        if (byteCount < 0)
                        {
                            byteCount = 0;
                        }
                        bytes = new byte[byteCount];
                        if (source.NativeFormat)
                        {
                            temp = Marshal.AllocHGlobal(bytes.Length);
                            try
                            {
                                Self.DataConvert(source.Field, source.Buffer, temp, false);
                                Marshal.Copy(temp, bytes, 0, bytes.Length);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(temp);
                            }
                            temp = Marshal.AllocHGlobal(sizeof(TOleVarData));
                            try
                            {
                                Marshal.GetNativeVariantForObject((object)bytes, temp);
                                Data = (TOleVarData)Marshal.PtrToStructure(temp, typeof(TOleVarData));
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(temp);
                            }
                        }
                        else
                        {
                            Marshal.Copy(source.Buffer, bytes, 0, bytes.Length);
                            temp = Marshal.AllocHGlobal(sizeof(TOleVarData));
                            try
                            {
                                Marshal.GetNativeVariantForObject((object)bytes, temp);
                                Data = (TOleVarData)Marshal.PtrToStructure(temp, typeof(TOleVarData));
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(temp);
                            }
                        }
                        break;
                    }
                case TFieldType.ftLargeint:
                    Data.int64Val = Marshal.ReadInt64(source.Buffer);
                    break;
                default:
                    {
                        string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SUsupportedFieldType");
                        object[] args = new object[2];
                        args[0] = Elrevia.Vcl.Units.Db.FieldTypeNames[(byte)source.Field.DataType];
                        args[1] = source.Field.DisplayName;
                        Elrevia.Vcl.Units.Db.DatabaseErrorFmt(message, args, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies the slots of fields touched since the edit began into the recordset's current
        /// row, then calls Update if the recordset is in an edit mode, and releases the lock clone.
        /// On failure, the pending row changes are cancelled and the cursor marked stale before
        /// rethrowing.
        /// </summary>
        private static unsafe void UpdateModifiedFields(TCustomADODataSet Self)
        {
            try
            {
                int modifiedCount = Self.FModifiedFields.Count;
                for (int i = 0; i < modifiedCount; i++)
                {
                    TField field = Self.FModifiedFields.get_Items(i) as TField;
                    IntPtr activeBuffer = Self.ActiveBuffer();
                    IntPtr valuePtr = new IntPtr(activeBuffer.ToInt32() + sizeof(RecordHeader) + field.Index * sizeof(TOleVarData));
                    TOleVarData value = (TOleVarData)Marshal.PtrToStructure(valuePtr, typeof(TOleVarData));
                    // A slot is written back only when its VT is not 0 and the column's Attributes
                    // share a bit with 12. Other listed fields are skipped.
                    if (value.VT != 0 && (12 & Self.Recordset.Fields[field.FieldNo - 1].Attributes) != 0)
                    {
                        Self.Recordset.Fields[field.FieldNo - 1].Value = value;
                    }
                }
                // 3 is odd, so EditMode * 3 is zero only when EditMode is zero: the test is
                // equivalent to EditMode != 0.
                if (Self.Recordset.EditMode * 3u != 0u)
                {
                    Self.Recordset.Update(Elrevia.Vcl.Units.ADODB.EmptyParam, Elrevia.Vcl.Units.ADODB.EmptyParam);
                }
                Self.ReleaseLock();
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                Self.CursorPosChanged();
                Self.Recordset.CancelUpdate();
                throw;
            }
        }

        /// <summary>
        /// After a post with bookmarks, the recordset is re-seated on its own bookmark. If that
        /// ends at EOF, or at BOF, it steps back once when capability 512 is supported, and the
        /// dataset cursor is resynchronised. Errors only mark the cursor stale.
        /// </summary>
        private static void SyncAfterPost(TCustomADODataSet Self)
        {
            if (Self.BookmarkSize > 0)
            {
                try
                {
                    Self.Recordset.Bookmark = Self.Recordset.Bookmark;
                    if (Self.Recordset.EOF != (Elrevia.Delphi.WordBool)0 || Self.Recordset.BOF != (Elrevia.Delphi.WordBool)0)
                    {
                        if (Self.Recordset.BOF == (Elrevia.Delphi.WordBool)0 && Self.Recordset.Supports(512u) != (Elrevia.Delphi.WordBool)0)
                        {
                            Self.Recordset.MovePrevious();
                        }
                        Self.CursorPosChanged();
                        Self.UpdateCursorPos();
                    }
                }
                catch (Exception ex)
                {
                    object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                    Self.CursorPosChanged();
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
        }

        /// <summary>
        /// Returns the first index whose options contain IdxType and whose fields all resolve in
        /// this dataset. An index failing the GetFieldList check is skipped through the continue.
        /// The bit test uses 1 &lt;&lt; ordinal on the options byte, so ordinals of 8 or more never
        /// match.
        /// </summary>
        private static TIndexDef FindIndexOfType(TCustomADODataSet Self, TIndexOption IdxType)
        {
            TIndexDef result = null;
            int indexCount = Self.IndexDefs.Count;
            for (int i = 0; i < indexCount; i++)
            {
                if (((byte)IdxType < 8 ? (byte)Self.IndexDefs[i].Options & 1 << (byte)IdxType : 0) != 0)
                {
                    try
                    {
                        result = Self.IndexDefs[i];
                        Self.GetFieldList(null, result.Fields);
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                    catch (Exception ex)
                    {
                        object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                        Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                        result = null;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                        continue;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Asks the object context from Mtx.GetObjectContext whether a transaction is active. No
        /// context, or any error, gives false.
        /// </summary>
        private static bool IsInMtsTransaction()
        {
            bool result = false;
            try
            {
                IObjectContext context = Elrevia.Vcl.Units.Mtx.GetObjectContext();
                if (context != null)
                {
                    result = (uint)context.IsInTransaction() != 0u;
                }
            }
            catch (Exception ex)
            {
                object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = exceptObject;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }

        /// <summary>
        /// Opens the dataset and filters it on the parameter values, one equality condition per
        /// parameter matched to the field of the same name. The conditions are joined with ' AND ',
        /// applied through ActivateTextFilter, and the dataset moves to the first row. FieldByName
        /// fails for a parameter with no matching field.
        /// </summary>
        private static void ApplyTableParamsFilter(ref ParamsWrapper wrapper, TCustomADODataSet Self)
        {
            Self.Open();
            string filterText = null;
            int paramCount = wrapper.AParams.Count;
            for (int i = 0; i < paramCount; i++)
            {
                string condition = Elrevia.Vcl.Units.ADODB.GetFilterStr(Self.FieldByName(wrapper.AParams[i].Name), wrapper.AParams[i].Value, false);
                if (Elrevia.Delphi.Units.System.CompareStr(filterText, "") != 0)
                {
                    filterText = string.Concat(filterText, " AND ", condition);
                }
                else
                {
                    filterText = condition;
                }
            }
            Self.ActivateTextFilter(filterText);
            Self.First();
        }

        /// <summary>
        /// Adds the named field to List only if DataSet has it and reports whether it did.
        /// GetDetailLinkFields uses this to keep master and detail lists paired.
        /// </summary>
        private static bool AddFieldByName(string FieldName, TDataSet DataSet, TList List)
        {
            TField field = DataSet.FindField(FieldName);
            if (field != null)
            {
                List.Add(field);
            }
            bool result = field != null;
            return result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DataSetFactory : TDataSet.DataSetFactory
        {
            /// <summary>
            /// The factory records TCustomADODataSet's type handle and names the TDataSet factory
            /// as its parent.
            /// </summary>
            public DataSetFactory()
            {
                FInstanceTypeHandle = typeof(TCustomADODataSet).TypeHandle;
                FClassParent = TDataSet.DataSetFactory.Instance;
            }

            /// <summary>
            /// The shared instance is created here, and the dataset's own type initializer is run
            /// so the class is ready before CreateInstance is used.
            /// </summary>
            static DataSetFactory()
            {
                Instance2 = new TCustomADODataSet.DataSetFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomADODataSet).TypeHandle);
            }

            /// <summary>
            /// Each call builds a new TCustomADODataSet owned by AOwner.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object result = new TCustomADODataSet(AOwner);
                return result;
            }
        }
    }
}
