/*
 * Handles row updates for an OLE DB dataset service, and the service's cursor type decides how
 * much of the work is done. The SQL generator in this document sets FUseParamType whenever it
 * appends InputOutput parameters, and PerformSQL clears it after each execution, so typed
 * parameters cover one statement at a time. After an insert, GetIdentityFieldValue reads the new
 * identity either from the last parameter of that statement or, on Compact editions, from a
 * separate SELECT @@IDENTITY query. SaveMaxRefreshQuickValue keeps a per-table highest timestamp,
 * and LockCompare treats date-time values within one second as equal.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac.Units;

namespace Devart.Sdac
{
    /// <summary>
    ///  A base class for the dataset updaters.
    /// </summary>
    [TUnitName("Devart.Sdac.MSServicesUni")]
    public partial class TCustomMSDataSetUpdater : TDADataSetUpdater
    {
        /// <summary>
        /// Owning service, taken with an as-cast in the constructor, so it is null when the owner
        /// is some other service type; most overrides dereference it without a check.
        /// </summary>
        protected internal TCustomMSDataSetService FDataSetService;
        /// <summary>
        /// Set to true by the SQL generator before it adds InputOutput parameters, and reset by
        /// PerformSQL once the statement has run.
        /// </summary>
        protected internal bool FUseParamType;
        
        /// <summary>
        /// Narrows the base record set with an as-cast; the result is null when the record set is
        /// not a TOLEDBRecordSet.
        /// </summary>
        protected internal TOLEDBRecordSet GetIRecordSet()
        {
            TOLEDBRecordSet Result = (object)base.GetIRecordSet() as TOLEDBRecordSet;
            return Result;
        }
        
        protected internal override bool UseParamType()
        {
            bool Result = FUseParamType;
            return Result;
        }
        
        protected internal override bool NeedReturnParams()
        {
            // DML refresh forces return parameters, because the generated INSERT or UPDATE then
            // ends with a SELECT that writes column values into InputOutput parameters.
            bool Result = base.NeedReturnParams() || FDataSetService.IsDMLRefresh();
            return Result;
        }
        
        protected internal void SetRowsAffected(int Value)
        {
            base.SetRowsAffected(Value);
        }
        
        protected internal override bool GetIdentityFieldValue([Variant] ref object Value)
        {
            int i;
            bool HasReturnParam;
            bool Result = false;
            // The try/finally pairs EndConnection with BeginConnection even when opening the
            // identity query throws.
            BeginConnection();
            try {
                i = -1;
                TDAParams Params = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance,
FUpdateQuery);
                // A non-empty insert entry in the update object, or non-empty insert SQL, counts
                // as having its own return parameter, and then no identity is fetched.
                if (GetUpdateObject() != null)
                {
                    HasReturnParam = GetUpdateObject()[TUpdateKind.ukInsert].Count > 0;
                }
                else
                {
                    string UpdateSQL = GetUpdateSQL(TStatementType.stInsert);
                    HasReturnParam = (UpdateSQL != null ? UpdateSQL.Length : 0) > 0;
                }
                // Retrieve the autoincremented key using another query
                if (!HasReturnParam && FDataSetService.FQueryIdentity &&
FDataSetService.IdentityField != null)
                {
                    // Only default-result-set and base-table cursors fetch an identity; every
                    // other cursor type keeps i at -1.
                    switch (FDataSetService.GetCursorType())
                    {
                        case
TMSCursorType.ctDefaultResultSet:
                        case
TMSCursorType.ctBaseTable:
                            if
(OLEDBAccessUni.IsCompactEdition(FDataSetService.GetIConnection().ProviderPrimaryVer))
                                i = 0;
                            else
                            {
                                // The identity is expected in the last parameter, the one the
                                // generator's footer assigns. Debug.Assert only checks in debug
                                // builds, so with no parameters a release build keeps i at -1 and
                                // returns false.
                                i = Params.Count - 1;
                                System.Diagnostics.Debug.Assert(i >= 0);
                            }
                            break;
                    }
                }
                // When return parameters are needed (for example with DML refresh), the identity
                // read is skipped and the method reports false.
                if ((i >= 0) && (!NeedReturnParams()))
                {
                    if
(OLEDBAccessUni.IsCompactEdition(FDataSetService.GetIConnection().ProviderPrimaryVer))
                    {
                        // Replaces the update query's SQL text and opens it, so the query no
                        // longer holds the insert statement afterwards.
                        TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance,
FUpdateQuery).Text = "SELECT @@IDENTITY";
                        TDBAccessUtils.Open(TDBAccessUtils.DBAccessUtilsFactory.Instance,
FUpdateQuery);
                        Value = ((TCustomDADataSet)FUpdateQuery).Fields[i].Value;
                    }
                    else
                    {
                        Value = Params[i].Value;
                    }
                    // Reports success even when the value read is null.
                    Result = true;
                }
            }
            finally {
                EndConnection();
            }
            return Result;
        }

        protected internal override void CheckUpdateQuery([In] TStatementType
StatementType)
        {
            base.CheckUpdateQuery(StatementType);
        }
        
        protected internal override void
SetUpdateQueryOptions([In] TStatementType StatementType)
        {
            // Property changes apply only when the update query is a TCustomDADataSet; it gets
            // four provider properties on its record set, two set to true and two to false.
            if (MemUtils.IsClass(FUpdateQuery,
TCustomDADataSet.CustomDataSetFactory.Instance)) {
                TCRRecordSet Cmd = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance,
(TCustomDADataSet)FUpdateQuery);
                // MSSQL related properties
                Cmd.SetProp(22,
Elrevia.Vcl.VariantHelper.op_Implicit(true));
                Cmd.SetProp(44,
Elrevia.Vcl.VariantHelper.op_Implicit(true));
                Cmd.SetProp(1008,
Elrevia.Vcl.VariantHelper.op_Implicit(false));
                Cmd.SetProp(1010,
Elrevia.Vcl.VariantHelper.op_Implicit(false));
            }
        }
        
        protected internal override bool SavepointAllowed()
        {
            // Savepoints are refused only for the Compact OLE DB provider.
            bool Result = !(FDataSetService.GetOLEDBProvider() == TOLEDBProvider.prCompact);
            return Result;
        }
        
        protected internal override bool IsRefreshQuickField(TFieldDesc
FieldDesc)
        {
            // The direct cast throws InvalidCastException if the descriptor is not a
            // TOLEDBFieldDesc; only timestamp columns are quick-refresh fields.
            bool Result = ((TOLEDBFieldDesc)FieldDesc).IsTimestamp;
            return Result;
        }
        
        protected internal override void SaveMaxRefreshQuickValue(TFieldDesc
FieldDesc, [In] [Variant] object Value)
        {
            TOLEDBFieldDesc FieldDesc1;
            byte[] ValueBytes;
            long MaxTimestimestamp;
            long CurTimestamp;
            // Looks the field up by name in the OLE DB record set; a missing field, a
            // non-timestamp field or one without table info leaves the stored maximum unchanged.
            FieldDesc1 = (object)GetIRecordSet().FindField(FieldDesc.Name) as
TOLEDBFieldDesc;
            if (FieldDesc1 != null) {
                if (FieldDesc1.IsTimestamp && (FieldDesc1.TableInfo != null)) {
                    ValueBytes = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
                    // The first eight bytes are reversed before BitConverter reads them, so on a
                    // little-endian host bytes 00 00 00 00 00 00 01 02 become the number 258.
                    // Fewer than eight bytes makes the calls throw.
                    Array.Reverse(ValueBytes, 0, 8);
                    CurTimestamp = BitConverter.ToInt64(ValueBytes, 0);
                    MaxTimestimestamp = ((TOLEDBTableInfo)FieldDesc1.TableInfo).MaxTimestamp;
                    // Compared as unsigned so that a value with the top bit set ranks above all
                    // smaller ones instead of counting as negative.
                    if ((ulong)MaxTimestimestamp < (ulong)CurTimestamp)
                    {
                        ((TOLEDBTableInfo)FieldDesc1.TableInfo).MaxTimestamp =
CurTimestamp;
                    }
                }
            }
        }
        
        protected internal override void PrepareUpdate()
        {
            base.PrepareUpdate();
            {
                object CursorTypeValue = null;
                // Only acts when bit value 4 of RefreshOptions is set; the cursor type is then
                // read from the record set property and cast through byte.
                if (((byte)FDataSet.RefreshOptions & 4) !=
0) {
                    GetIRecordSet().GetProp(1009, ref
CursorTypeValue);
                    TMSCursorType CurType = (TMSCursorType)(byte)Elrevia.Vcl.VariantHelper.op_Implicit(CursorTypeValue);
                    // ServerCursorTypes is treated as a byte bitmask with bit n for cursor type n,
                    // so type 2 tests mask 4. The check against 8 keeps the shift inside the byte.
                    if (((byte)CurType < 8) &&
((((byte)OLEDBAccessUni.ServerCursorTypes) & (1 << (byte)CurType)) !=
0))
                    {
                        FDataSet.Resync(default(TResyncMode));
                    }
                }
            }
        }
        
        /// <summary>
        /// Default result sets use the base SQL refresh. Keyset and static cursors reposition at
        /// the current bookmark and always report one row, while dynamic and updatable base-table
        /// cursors report 1 or 0 from the fetch. Any other cursor type does nothing and returns
        /// true.
        /// </summary>
        protected internal override bool PerformRefreshRecord()
        {
            bool Result = true;
            IntPtr Bookmark;
            switch (FDataSetService.GetCursorType())
            {
                case TMSCursorType.ctDefaultResultSet:
                {
                    Result = base.PerformRefreshRecord();
                    break;
                }
                // Fetch to bookmark
                case TMSCursorType.ctKeyset:
                case TMSCursorType.ctStatic:
                    // The bookmark is freed in finally even when SetToBookmark throws.
                    Bookmark = FDataSet.GetBookmark();
                    try {
                        GetIRecordSet().SetToBookmark((PRecBookmark)Bookmark);
                    }
                    finally {
                        FDataSet.FreeBookmark(ref Bookmark);
                    }
                    SetRowsAffected(1);
                    break;
                // Fetch current record
                case TMSCursorType.ctDynamic:
                {
                    if (GetIRecordSet().FetchToBookmarkValue(false))
                        SetRowsAffected(1);
                    else
                        SetRowsAffected(0);
                    break;   
                }
                // Fetch current record
                case TMSCursorType.ctBaseTable:
                {
                    // A base-table cursor only fetches through the cursor when cursor updates are
                    // on and the dataset is writable; otherwise it falls back to the base refresh.
                    if (FDataSetService.GetCursorUpdate() && !FDataSet.ReadOnly)
                    {
                        if (GetIRecordSet().FetchToBookmarkValue(false))
                            SetRowsAffected(1);
                        else
                            SetRowsAffected(0);
                    }
                    else
                        Result = base.PerformRefreshRecord();
                    break;
                }
            }
            return Result;
        }
        
        protected internal override bool LockCompare([In] [Variant] object Value1, [In]
[Variant] object Value2)
        {
            // Base equality decides first; the date-time tolerance below can only turn a mismatch
            // into a match.
            bool Result = base.LockCompare(Value1, Value2);
            TDateTime DateTime1;
            TDateTime DateTime2;
            ushort _Hour = 0;
            ushort _Min = 0;
            ushort MSec1 = 0;
            ushort MSec2 = 0;
            ushort Sec1 = 0;
            ushort Sec2 = 0;
            // Only when both values report variant type 7 are they converted to TDateTime and
            // compared; _Hour and _Min are reused for both values.
            if (!Result && (Elrevia.Vcl.Units.Variants.VarType(Value1) == 7)
&& (Elrevia.Vcl.Units.Variants.VarType(Value2) == 7))
            {
                DateTime1 = Elrevia.Vcl.VariantHelper.op_Implicit(Value1);
                SysUtils.DecodeTime(DateTime1, ref _Hour, ref _Min, ref Sec1, ref MSec1);
                SysUtils.ReplaceTime(ref DateTime1, SysUtils.EncodeTime(_Hour, _Min, 0,
0));
                DateTime2 = Elrevia.Vcl.VariantHelper.op_Implicit(Value2);
                SysUtils.DecodeTime(DateTime2, ref _Hour, ref _Min, ref Sec2, ref
MSec2);
                SysUtils.ReplaceTime(ref DateTime2, SysUtils.EncodeTime(_Hour, _Min, 0,
0));
                // The values must share date, hour and minute, and their seconds-plus-milliseconds
                // must differ by under 1000. For example, 10:15:30.200 and 10:15:30.900 differ by
                // 700 and match, but 10:15:59.900 and 10:16:00.100 fail on the minute.
                Result = ((DateTime1 == DateTime2) &&
                    (System.Math.Abs((Sec1 * 1000 + MSec1 -
                        (Sec2 * 1000 + MSec2))) < 1000));
            }
            return Result;
        }
        
        public TCustomMSDataSetUpdater(TDataSetService AOwner) : base(AOwner)
        {
                // The as-cast yields null for an owner that is not a TCustomMSDataSetService.
                FDataSetService = (object)AOwner as TCustomMSDataSetService;
        }
        
        /// <summary>
        /// The finally block clears FUseParamType even when execution throws, so a flag set while
        /// generating one statement never carries over to the next.
        /// </summary>
        public override bool PerformSQL([In] string SQL, [In] TStatementTypes StatementTypes)
        {
            try {
                return base.PerformSQL(SQL, StatementTypes);
            }
            finally {
                    FUseParamType = false;
            }
        }

    }
}
