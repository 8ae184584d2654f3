/*
 * Carries out the server side of editing a dataset. For each operation (insert, update, delete,
 * lock, refresh, quick refresh, batch) it picks or generates SQL, binds parameters from the
 * current record, runs the statement on a cached helper component, and copies the returned rows or
 * output parameters back into the record buffer. PerformSQL drives this sequence: CheckUpdateSQL,
 * then WriteUQParams, then UpdateExecute, then ApplyRecordValues or ReadBackParamValues.
 * Pessimistic locks pin a transaction in FFixedTransaction, marked by a savepoint, and
 * FLockTrStarted records whether the lock started it. During cache processing, batched statements
 * queue in FBatchSQLs and FBatchParams until FlushBatch.
 */
namespace Devart.Dac
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Updater bound to one dataset service. It uses the service's dataset, key fields and SQL
    /// generator, and keeps per-statement helper components and lock transaction state between
    /// calls. Descendants change behaviour through the virtual methods that return fixed defaults
    /// here.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public class TDADataSetUpdater : Devart.Dac.TDataSetUpdater, IDisposable
    {
        /// <summary>
        /// Typed view of the owning dataset that hides the base field. It is taken from the service
        /// in the constructor and used throughout.
        /// </summary>
        protected internal new TCustomDADataSet FDataSet;
        /// <summary>
        /// Transaction pinned by SetSavepoint while a lock is held. SelectUpdateTransaction routes
        /// every later helper to it, so the lock and the change run in one transaction. It is
        /// cleared by the rollback methods, by EndUpdate, or by ResetLockCachedUpdatesSavepoint.
        /// </summary>
        protected internal TDATransaction FFixedTransaction;
        protected internal TDADataSetService FDataSetService;
        /// <summary>
        /// Records one of four states: the lock started the transaction (ltsOnLock,
        /// ltsOnLockCachedUpdates), a cached-updates savepoint was set inside an already active
        /// transaction (ltsBeforeLockCachedUpdates), or neither. RollbackToSavepoint and EndUpdate
        /// branch on this value.
        /// </summary>
        protected internal TLockTrStarted FLockTrStarted;
        /// <summary>
        /// Cache of helper components with one slot per TStatementType value. Each kind of
        /// statement keeps its own SQL and preparation between calls. Dispose frees them all.
        /// </summary>
        protected internal Component[] FUpdateComponents;
        /// <summary>
        /// Component for the statement being prepared or run. CheckUpdateSQL and CheckUpdateQuery
        /// set it; the execute and write-back steps read it.
        /// </summary>
        protected internal Component FUpdateQuery;
        /// <summary>
        /// SQL of the queued batch statements. Each ends in ';' and they are separated by CRLF.
        /// ClearBatch empties it.
        /// </summary>
        protected internal StringBuilder FBatchSQLs;
        /// <summary>
        /// Parameters of all queued batch statements. WriteUQParams creates the collection on first
        /// use, and PerformSQL copies it into the batch helper at flush.
        /// </summary>
        protected internal TDAParams FBatchParams;
        /// <summary>
        /// Count of queued statements. It is also the index embedded in each queued statement's
        /// parameter names, so it is reset only together with FBatchSQLs and FBatchParams.
        /// </summary>
        protected internal int FBatchStatements;
        /// <summary>
        /// True while a refresh runs inside PerformAppend or PerformUpdate. In that case
        /// ApplyRecordValues fills the buffer but skips PutRecord.
        /// </summary>
        protected internal bool FRefreshInUpdate;
        /// <summary>
        /// When true, a lock statement that returns the row compares the server values with the
        /// record and raises SRecordChanged on a difference, instead of writing them. The default
        /// is true.
        /// </summary>
        protected internal bool FCheckOnLock;
        protected internal bool Disposed_;

        /// <summary>
        /// When false, parameter directions are ignored. WriteUQParams forces every parameter to
        /// input, and ReadBackParamValues reads back all parameters after DML.
        /// </summary>
        protected internal virtual bool UseParamType()
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Output values are read back after DML when either ReturnParams or DML refresh is on.
        /// </summary>
        protected internal virtual bool NeedReturnParams()
        {
            var _tmp1 = this;
            return !_tmp1.FDataSet.Options.ReturnParams && !_tmp1.FDataSet.FDMLRefresh ? false : true;
        }

        /// <summary>
        /// When true, returned values come from the first row of the helper rather than from its
        /// parameters.
        /// </summary>
        protected internal virtual bool RetunParamsAsFields()
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// False only when DML refresh already returned the values and FullRefresh is off. Example:
        /// FDMLRefresh true with FullRefresh false gives false; FullRefresh true gives true.
        /// </summary>
        protected internal virtual bool RefreshAfterInsertAllowed()
        {
            var _tmp2 = this;
            return _tmp2.FDataSet.FDMLRefresh && !_tmp2.FDataSet.Options.FullRefresh ? false : true;
        }

        /// <summary>
        /// Descendants return true here (and in IsNeedEditPreconnect) when the connection must be
        /// open before inserting or editing. Both return false in this class, so IsPreconnected
        /// stays false unless one of them is overridden.
        /// </summary>
        protected internal virtual bool IsNeedInsertPreconnect()
        {
            bool Result = false;
            return Result;
        }

        protected internal virtual bool IsNeedEditPreconnect()
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// True when the state is edit and the edit check asks for a preconnect, or the state is
        /// insert and the insert check does.
        /// </summary>
        protected internal virtual bool IsPreconnected()
        {
            var _tmp3 = this;
            return (_tmp3.FDataSet.State == Elrevia.Vcl.TDataSetState.dsEdit && _tmp3.IsNeedEditPreconnect() || _tmp3.FDataSet.State == Elrevia.Vcl.TDataSetState.dsInsert && _tmp3.IsNeedInsertPreconnect()) ? true : false;
        }

        /// <summary>
        /// Decides whether the before-edit refresh can ride on the lock statement. It is refused
        /// when custom lock SQL does not begin with FOR, because only such text gets the refresh
        /// SELECT prepended by GetUpdateStatement. It is also refused when roBeforeEdit is set and
        /// there is custom refresh SQL or a full refresh. Example: lock SQL 'FOR UPDATE' with no
        /// refresh SQL and no full refresh gives true.
        /// </summary>
        protected internal virtual bool CanRefreshByLock()
        {
            bool Result = default;
            string LockSQL = GetUpdateStatement(TStatementType.stLock);
            string RefreshSQL = GetUpdateStatement(TStatementType.stRefresh);
            Result = !((!string.IsNullOrEmpty(LockSQL)) && (Elrevia.Delphi.Units.System.Pos("FOR", Devart.Dac.Units.CRFunctions._UpperCase(LockSQL)) != 1) || ((FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) != 0) && ((!string.IsNullOrEmpty(RefreshSQL)) || FDataSetService.IsFullRefresh())) ? true : false;
            return Result;
        }

        /// <summary>
        /// Thin accessors for the dataset's command, record set, lock mode, update object,
        /// connection and transactions, so descendants reach them through the updater.
        /// </summary>
        protected internal TCRCommand GetICommand()
        {
            TCRCommand Result = FDataSet.FICommand;
            return Result;
        }

        protected internal TCRRecordSet GetIRecordSet()
        {
            TCRRecordSet Result = FDataSet.FIRecordSet;
            return Result;
        }

        protected internal void CheckIRecordSet()
        {
            FDataSet.CheckIRecordSet();
        }

        protected internal TLockMode GetLockMode()
        {
            TLockMode Result = FDataSet.LockMode;
            return Result;
        }

        protected internal TCustomDAUpdateSQL GetUpdateObject()
        {
            TCustomDAUpdateSQL Result = FDataSet.UpdateObject;
            return Result;
        }

        protected internal string GetUpdateSQL(TStatementType StatementType)
        {
            // Raw text of the dataset's update SQL for one type, without the WHERE and FOR
            // expansion that GetUpdateStatement applies.
            string Result = FDataSet.FUpdateSQL[(int)StatementType].Text;
            return Result;
        }

        protected internal TCustomDAConnection UsedConnection()
        {
            TCustomDAConnection Result = FDataSet.UsedConnection();
            return Result;
        }

        protected internal TDATransaction UsedTransaction()
        {
            TDATransaction Result = FDataSet.UsedTransaction();
            return Result;
        }

        protected internal TDATransaction UsedUpdateTransaction()
        {
            TDATransaction Result = FDataSet.UsedUpdateTransaction();
            return Result;
        }

        protected internal void SetRowsAffected(int Value)
        {
            FDataSet.FRowsAffected = Value;
        }

        /// <summary>
        /// Holds the dataset's connection open for one operation. Each call is paired with
        /// EndConnection in a finally block.
        /// </summary>
        protected internal void BeginConnection()
        {
            FDataSet.BeginConnection(true);
        }

        protected internal void EndConnection()
        {
            FDataSet.EndConnection();
        }

        protected internal void SetIdentityFieldValue()
        {
            // Nothing happens when the table has no identity field descriptor, or when
            // GetIdentityFieldValue supplies no value.
            if (FDataSetService.FIdentityField != null)
            {
                object Value = default;
                if (GetIdentityFieldValue(ref Value))
                {
                    Elrevia.Vcl.TField Field = FDataSet.GetField(FDataSetService.FIdentityField);
                    // With no TField for the identity column, the value is written straight into
                    // the new record buffer, if one exists.
                    if (Field == null)
                    {
                        IntPtr NewRecBuf = FDataSet.GetNewRecBuf();
                        if (NewRecBuf != IntPtr.Zero)
                            FDataSet.Data.PutFieldAsVariant(FDataSetService.FIdentityField.FieldNo, NewRecBuf, Value, false);
                    }
                    else
                    {
                        bool OldReadOnly = Field.ReadOnly;
                        try
                        {
                            // A temporary state and a lifted ReadOnly flag let NewValue be
                            // assigned to a read-only identity field. The finally block restores
                            // both even when the assignment fails.
                            FDataSet.SetTempState(FDataSet.State);
                            Field.ReadOnly = false;
                            Field.NewValue = Value;
                        }
                        finally
                        {
                            Field.ReadOnly = OldReadOnly;
                            FDataSet.RestoreState(FDataSet.State);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false here; descendants fetch the generated identity after an insert.
        /// </summary>
        protected internal virtual bool GetIdentityFieldValue([Elrevia.Vcl.Variant()] ref object Value)
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Builds 'LOCK_' or 'LOCK_CU_' plus the dataset name, cut to 30 characters. Example:
        /// 'Orders' gives 'LOCK_Orders' or 'LOCK_CU_Orders'. A 28-character name gives 33 or 36
        /// characters, both cut to 30.
        /// </summary>
        protected internal string GetSavepointName(bool CachedUpdates)
        {
            string Result = default;
            if (CachedUpdates)
                Result = ("LOCK_CU_" + FDataSet.Name);
            else
                Result = ("LOCK_" + FDataSet.Name);
            if (Result?.Length > 30)
                Result = Elrevia.Delphi.Units.System.Copy(Result, 1, 30);
            return Result;
        }

        protected internal string GetLockSavepointName()
        {
            string Result = GetSavepointName(false);
            return Result;
        }

        protected internal string GetLockCachedUpdatesSavepointName()
        {
            string Result = GetSavepointName(true);
            return Result;
        }

        /// <summary>
        /// When false, no savepoint is set, and unlocking falls back to rollback retaining or a
        /// full rollback.
        /// </summary>
        protected internal virtual bool SavepointAllowed()
        {
            bool Result = true;
            return Result;
        }

        protected internal virtual void SetSavepoint(string SavepointName, bool CachedUpdates)
        {
            TDATransaction NewTransaction = UsedUpdateTransaction();
            // An inactive transaction is started here, and FLockTrStarted records that the lock
            // owns it, so unlocking can roll the whole transaction back.
            if (!NewTransaction.Active)
            {
                NewTransaction.StartTransaction();
                if (CachedUpdates)
                    FLockTrStarted = TLockTrStarted.ltsOnLockCachedUpdates;
                else
                    FLockTrStarted = TLockTrStarted.ltsOnLock;
            }
            else
            {
                // Inside an active transaction, only a savepoint marks the lock. Outside cached
                // updates nothing is owned. In cached updates a plain lock leaves the state as it
                // was, while a cached-updates call sets ltsBeforeLockCachedUpdates.
                if (SavepointAllowed())
                    NewTransaction.DoSavepoint(SavepointName);
                if (!FDataSet.CachedUpdates)
                    FLockTrStarted = TLockTrStarted.ltsNone;
                else if (CachedUpdates)
                    FLockTrStarted = TLockTrStarted.ltsBeforeLockCachedUpdates;
            }
            // Pins the transaction so the lock and every following helper statement use it.
            FFixedTransaction = NewTransaction;
        }

        protected internal void SetLockSavepoint()
        {
            SetSavepoint(GetLockSavepointName(), false);
        }

        protected internal void SetLockCachedUpdatesSavepoint()
        {
            SetSavepoint(GetLockCachedUpdatesSavepointName(), true);
        }

        protected internal virtual void RollbackToSavepoint(string SavepointName, bool CachedUpdates)
        {
            if (FFixedTransaction != null)
            {
                try
                {
                    // A transaction that this same kind of lock started is rolled back as a whole,
                    // and the state returns to none.
                    if (!CachedUpdates && FLockTrStarted == TLockTrStarted.ltsOnLock)
                    {
                        FFixedTransaction.Rollback();
                        FLockTrStarted = TLockTrStarted.ltsNone;
                    }
                    else if (CachedUpdates && FLockTrStarted == TLockTrStarted.ltsOnLockCachedUpdates)
                    {
                        FFixedTransaction.Rollback();
                        FLockTrStarted = TLockTrStarted.ltsNone;
                    }
                    else if (SavepointAllowed())
                    {
                        // Otherwise only the work done after the savepoint is undone. A
                        // cached-updates rollback also clears ltsBeforeLockCachedUpdates.
                        FFixedTransaction.DoRollbackToSavepoint(SavepointName);
                        if (CachedUpdates && FLockTrStarted == TLockTrStarted.ltsBeforeLockCachedUpdates)
                            FLockTrStarted = TLockTrStarted.ltsNone;
                    }
                    else
                    {
                        // Without savepoints, rollback retaining keeps the transaction when the
                        // connection supports multiple transactions; otherwise a full rollback
                        // runs.
                        if (UsedConnection().IsMultipleTransactionsSupported())
                            FFixedTransaction.DoRollbackRetaining();
                        else
                            FFixedTransaction.Rollback();
                        FLockTrStarted = TLockTrStarted.ltsNone;
                    }
                }
                catch (Exception)
                {
                }

                // Errors from the rollbacks above are swallowed. The pin is dropped outside cached
                // updates, or once no lock state remains. In cached updates with state still
                // pending, it stays for later statements.
                if (!FDataSet.CachedUpdates | (FLockTrStarted == TLockTrStarted.ltsNone))
                    FFixedTransaction = null;
            }
        }

        protected internal void RollbackToLockSavepoint()
        {
            RollbackToSavepoint(GetLockSavepointName(), false);
        }

        protected internal void RollbackToLockCachedUpdatesSavepoint()
        {
            RollbackToSavepoint(GetLockCachedUpdatesSavepointName(), true);
        }

        /// <summary>
        /// Forgets the pinned transaction and lock state without rolling back. FinishCachedUpdate
        /// calls it after cached updates are applied.
        /// </summary>
        protected internal void ResetLockCachedUpdatesSavepoint()
        {
            FFixedTransaction = null;
            FLockTrStarted = TLockTrStarted.ltsNone;
        }

        protected internal virtual Elrevia.Vcl.TField FieldByParamName(ref string ParamName, ref bool Old, ref int AFieldNo)
        {
            // A name with the OLD_ prefix asks for the old value, unless a field literally named
            // with that prefix exists. Example: 'OLD_ID' with no such field becomes 'ID' with Old
            // set to true.
            Old = Elrevia.Vcl.Units.SysUtils.CompareText(Elrevia.Delphi.Units.System.Copy(ParamName, 1, 4), "OLD_") == 0;
            Elrevia.Vcl.TField Result = null;
            int AErrorPos = default;
            if (Old)
            {
                Result = FDataSet.FindField(ParamName);
                if (Result != null)
                    Old = false;
                else
                    ParamName = Elrevia.Delphi.Units.System.Copy(ParamName, 5, (ParamName?.Length ?? 0) - 4);
            }

            if (Result == null)
            {
                // A name that starts with a digit is read as a field number. '3' gives AFieldNo 3
                // and a search by FieldNo. '3A' fails to parse, so AFieldNo becomes -1 and the
                // name lookup below is used. The name must not be empty at this point.
                char FirstChar = ParamName[0];
                if ((FirstChar >= '0') && (FirstChar <= '9'))
                    AFieldNo = Elrevia.Delphi.Units.System._ValLong(ParamName, ref AErrorPos);
                else
                    AErrorPos = 1;
                if (AErrorPos == 0)
                    Result = FindFieldByNo(this, AFieldNo);
                else
                    AFieldNo = -1;
            }
            else
                AFieldNo = -1;
            // Name lookup is the last resort, and it is also used when a parsed number matched no
            // field.
            if (Result == null)
                Result = FDataSet.FindField(ParamName);
            return Result;
        }

        protected internal virtual string GetUpdateStatement([In] TStatementType StatementType)
        {
            string Result = default;
            Elrevia.Vcl.TStrings StatementList = FDataSet.FUpdateSQL[(int)StatementType];
            // A missing list for this type yields an empty string, which makes CheckUpdateSQL fall
            // back to the update object or the generator.
            if (StatementList == null)
                Result = "";
            else
            {
                Result = StatementList.Text;
                if (StatementType == TStatementType.stRefresh)
                {
                    Result = Elrevia.Vcl.Units.SysUtils.Trim(Result);
                    // Refresh text that is only a WHERE clause is merged into the dataset's own
                    // SQL. For 'WHERE ID = :ID', the first five characters are dropped and 'ID =
                    // :ID' is added to BaseSQL in generator compatibility mode, or to FinalSQL
                    // otherwise.
                    if (Elrevia.Delphi.Units.System.Pos("WHERE", Devart.Dac.Units.CRFunctions._UpperCase(Result)) == 1)
                    {
                        string WhereSQL = default;
                        if (Devart.Dac.Units.DBAccess.SQLGeneratorCompatibility)
                            WhereSQL = FDataSet.BaseSQL;
                        else
                            WhereSQL = FDataSet.FinalSQL;
                        Result = FDataSet.SQLAddWhere(WhereSQL, Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Result, 6, Result?.Length ?? 0)));
                    }
                }
                else if (StatementType == TStatementType.stLock)
                {
                    Result = Elrevia.Vcl.Units.SysUtils.Trim(Result);
                    // Lock text beginning with FOR is appended on a new line after the full
                    // refresh statement, for example the refresh SELECT followed by 'FOR UPDATE'.
                    // The lock therefore also returns the row.
                    if (Elrevia.Delphi.Units.System.Pos("FOR", Devart.Dac.Units.CRFunctions._UpperCase(Result)) == 1)
                        Result = (GetUpdateStatement(TStatementType.stRefresh) + "\r\n" + Result);
                }
            }
            return Result;
        }

        protected internal virtual void CheckUpdateQuery([In] TStatementType StatementType)
        {
            StatementTypeHolder Holder = default(StatementTypeHolder);
            Holder.StatementType = StatementType;
            // Reuses the cached component for this type, or has the connection create a new
            // dataset. A reused component is rebound to the connection the dataset uses now.
            // Anything other than a dataset or an SQL component fails the assertion.
            FUpdateQuery = FUpdateComponents[(int)Holder.StatementType];
            if (FUpdateQuery == null)
            {
                if (UsedConnection() == null)
                    Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 9569);
                FUpdateQuery = UsedConnection().CreateDataSet();
            }
            else if (Devart.Dac.Units.MemUtils.IsClass(FUpdateQuery, TCustomDADataSet.CustomDataSetFactory.Instance))
                ((TCustomDADataSet)FUpdateQuery).Connection = UsedConnection();
            else
            {
                TCustomDASQL SQLComponent = FUpdateQuery as TCustomDASQL;
                if (SQLComponent != null)
                    SQLComponent.Connection = UsedConnection();
                else
                    Elrevia.Delphi.Units.System._Assert(("FUpdateQuery is " + Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(FUpdateQuery))), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 9579);
            }
            TDBAccessUtils.SetLockDebug(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery, true);
            TCustomDADataSet UpdateDataSet = FUpdateQuery as TCustomDADataSet;
            if (UpdateDataSet != null)
            {
                // The helper is closed before its transaction and record set links change. Its
                // transaction comes from SelectUpdateTransaction, which prefers a pinned lock
                // transaction.
                UpdateDataSet.Close();
                UpdateDataSet.Transaction = SelectUpdateTransaction(ref Holder, this);
                UpdateDataSet.CheckIRecordSet();
                UpdateDataSet.CheckDataSetService();
                UpdateDataSet.FIRecordSet.Component = FUpdateQuery;
                // Batch statements take their parameters from FBatchParams, so automatic parameter
                // parsing is turned off and old parameters are cleared.
                if (Holder.StatementType == TStatementType.stBatchUpdate)
                {
                    UpdateDataSet.ParamCheck = false;
                    UpdateDataSet.Params.Clear();
                }
                // The helper is read-only and copies the owner's trimming, empty-string and
                // full-refresh options. Long-string handling is copied only for the three refresh
                // types.
                UpdateDataSet.ReadOnly = true;
                UpdateDataSet.Options.NumberRange = false;
                UpdateDataSet.Options.TrimFixedChar = FDataSet.Options.TrimFixedChar;
                UpdateDataSet.Options.TrimVarChar = FDataSet.Options.TrimVarChar;
                UpdateDataSet.Options.SetEmptyStrToNull = FDataSet.Options.SetEmptyStrToNull;
                UpdateDataSet.Options.FlatBuffers = true;
                UpdateDataSet.Options.FullRefresh = FDataSet.Options.FullRefresh;
                if ((Holder.StatementType == TStatementType.stRefresh) || (Holder.StatementType == TStatementType.stRefreshQuick) || (Holder.StatementType == TStatementType.stRefreshCheckDeleted))
                    UpdateDataSet.Options.LongStrings = FDataSet.Options.LongStrings;

                // Descendants set server-specific helper options for the statement type here.
                SetUpdateQueryOptions(Holder.StatementType);
            }
            else
            {
                TCustomDASQL UpdateSQLComponent = FUpdateQuery as TCustomDASQL;
                if (UpdateSQLComponent != null)
                    UpdateSQLComponent.Transaction = SelectUpdateTransaction(ref Holder, this);
            }

            // Stores the component so the next call for this type reuses it.
            FUpdateComponents[(int)Holder.StatementType] = FUpdateQuery;
        }

        protected internal virtual void SetUpdateQueryOptions([In] TStatementType StatementType)
        {
        }

        protected internal virtual void CheckUpdateSQL([In] string SQL, [In] TStatementTypes StatementTypes, out TDAParamsInfo ParamsInfo, [DefaultParameterValue(true)] bool UseGenerator)
        {
            ParamsInfo = null;
            TStatementType SingleStatement = default, StatementType = default;
            TStatementTypes _StatementTypes = default;
            bool NoPrepareUQ = false;
            string UpdateSQL = default, OldSQL = default;
            Elrevia.Vcl.TStrings SQLList = default;
            bool AddInList = false;
            _StatementTypes = StatementTypes;
            // Lock plus refresh is handled by the lock statement alone. GetUpdateStatement
            // prefixes FOR-lock text with the refresh SELECT, and PerformSQL applies the row the
            // lock returns.
            if (((_StatementTypes & TStatementTypes.stLock) != 0) && ((_StatementTypes & TStatementTypes.stRefresh) != 0))
                _StatementTypes &= ~TStatementTypes.stRefresh;
            SingleStatement = TStatementType.stCustom;
            StatementType = TStatementType.stQuery;
            // Reduces the set to one type. Exactly one bit from stQuery to stBatchUpdate gives
            // that type; no bits or several bits give stCustom. Example: {stLock} gives stLock,
            // while two bits reset to stCustom at the second one and the loop stops.
            do
            {
                if (((int)_StatementTypes & (1 << (int)StatementType)) != 0)
                {
                    if (SingleStatement != TStatementType.stCustom)
                        SingleStatement = TStatementType.stCustom;
                    else
                        SingleStatement = StatementType;
                    if (SingleStatement == TStatementType.stCustom)
                        break;
                }

                StatementType++;
            }
            while (StatementType <= TStatementType.stBatchUpdate);
            FUpdateQuery = null;
            try
            {
                if (GetUpdateObject() != null)
                {
                    FUpdateQuery = GetUpdateObject().GetObjectIndex((sbyte)SingleStatement);
                    if (FUpdateQuery != null)
                    {
                        NoPrepareUQ = true;
                        if (!((FUpdateQuery is TCustomDADataSet) && ((TCustomDADataSet)FUpdateQuery).SQLAutoGenerated()))
                        {
                            if (TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Count == 0)
                                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUpdateObjectEmptySQL"), null);
                        }
                    }
                }

                // Otherwise the cached helper for the type is prepared.
                if (FUpdateQuery == null)
                    CheckUpdateQuery(SingleStatement);
            }
            finally
            {
                if (FUpdateQuery == null)
                    Elrevia.Delphi.Units.System._Assert(("FUpdateQuery = nil. StatementTypes = " + Elrevia.Vcl.Units.SysUtils.IntToStr((int)StatementTypes)), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 9669);
            }
            if (!NoPrepareUQ)
            {
                // Auto-commit is on only for insert, update, delete and batch statements, and only
                // when the service reports auto-commit. Lock and refresh statements never commit
                // on their own.
                TDBAccessUtils.SetAutoCommit(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery, ((((StatementTypes & (TStatementTypes.stInsert | TStatementTypes.stUpdate | TStatementTypes.stDelete | TStatementTypes.stBatchUpdate)) != 0) && FDataSetService.IsAutoCommit()) ? 1 : 0) != 0);
                // SQL precedence is: the explicit argument, then the queued batch text, then the
                // update object's SQL, then the dataset's update SQL with macros expanded, and
                // finally the generator when UseGenerator is true.
                UpdateSQL = SQL;
                if (SingleStatement == TStatementType.stBatchUpdate)
                    UpdateSQL = PrepareBatch(FBatchSQLs.ToString());
                else if (string.IsNullOrEmpty(UpdateSQL))
                {
                    if (GetUpdateObject() != null)
                        SQLList = GetUpdateObject().GetSQLIndex((sbyte)SingleStatement);
                    else
                        SQLList = null;
                    if (SQLList != null)
                        UpdateSQL = SQLList.Text;
                    if (string.IsNullOrEmpty(UpdateSQL))
                    {
                        UpdateSQL = GetUpdateStatement(SingleStatement);
                        if ((!string.IsNullOrEmpty(UpdateSQL)) && (FDataSet.Macros.Count > 0))
                            FDataSet.Macros.Expand(ref UpdateSQL);
                        if ((string.IsNullOrEmpty(UpdateSQL)) & UseGenerator)
                        {
                            AddInList = true;
                            int iterationStrtingCount = default;
                            // The generator numbers parameter names with the current batch count,
                            // or gets -1 when not batching, so each queued statement has distinct
                            // names.
                            if (BatchUpdate())
                                iterationStrtingCount = FBatchStatements;
                            else
                                iterationStrtingCount = -1;
                            TDAParams NWhereParams = default;
                            // Quick and check-deleted refreshes pass no WHERE parameters when the
                            // dataset has filter SQL or server-side master/detail links.
                            if (((SingleStatement == TStatementType.stRefreshCheckDeleted) || (SingleStatement == TStatementType.stRefreshQuick)) && ((!string.IsNullOrEmpty(FDataSet.FilterSQL)) || ((FDataSet.DataSource != null) && (!string.IsNullOrEmpty(FDataSet.MasterFields)) && (!string.IsNullOrEmpty(FDataSet.DetailFields)) && !FDataSet.Options.LocalMasterDetail)))
                                NWhereParams = null;
                            else
                                NWhereParams = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery);
                            // All fields are written when component state bit 16 is set or
                            // UpdateAllFields is on; otherwise only modified fields are written.
                            bool ModifiedFieldsOnly = !((((int)Elrevia.Vcl.TComponentHelper.get_ComponentState(FDataSet) & 16) != 0) || FDataSet.Options.UpdateAllFields);
                            UpdateSQL = FDataSetService.FSQLGenerator.GenerateSQL(SingleStatement, ModifiedFieldsOnly, NWhereParams, iterationStrtingCount);
                            bool UseChangeList = default, ConnectMultiStms = default;
                            // Flags passed to SetSQLText. UseChangeList is set for insert, update
                            // and delete. ConnectMultiStms is false in three cases: there are no
                            // WHERE parameters, the statement is a quick or check-deleted refresh,
                            // or it is a refresh while the dataset has parameters or a full
                            // refresh.
                            if ((SingleStatement == TStatementType.stInsert) || (SingleStatement == TStatementType.stUpdate) || (SingleStatement == TStatementType.stDelete))
                                UseChangeList = true;
                            else
                                UseChangeList = false;
                            if (NWhereParams == null)
                                ConnectMultiStms = false;
                            else
                                ConnectMultiStms = !(((SingleStatement == TStatementType.stRefreshQuick) || (SingleStatement == TStatementType.stRefreshCheckDeleted)) || ((SingleStatement == TStatementType.stRefresh) && ((FDataSet.Params.Count > 0) || FDataSetService.IsFullRefresh())));
                            // The text is reassigned only when it changed, when preparing is off,
                            // or when the connection is in disconnected mode. Repeated identical
                            // SQL therefore keeps its preparation.
                            if ((System.String.CompareOrdinal(TDBAccessUtils.GetSQLText(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery) ?? "", UpdateSQL ?? "") != 0) || !FDataSet.Options.PrepareUpdateSQL || UsedConnection().Options.DisconnectedMode)
                                TDBAccessUtils.SetSQLText(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery, UpdateSQL, ConnectMultiStms, UseChangeList);
                            // Generator metadata maps each parameter to its field and old flag.
                            // AddInList records that the SQL is already on the component.
                            ParamsInfo = FDataSetService.FSQLGenerator.ParamsInfo;
                        }
                    }
                }

                // In batch mode, data-changing statements are queued, not run. Non-generated SQL
                // has its parameters renamed with ':', the indexed prefix, the current count and
                // '_'. Example: with count 2, every name starts with the prefix followed by '2_',
                // so the queued copies do not clash.
                if (BatchUpdate() && (SingleStatement != TStatementType.stBatchUpdate) && (SingleStatement != TStatementType.stLock) && (SingleStatement != TStatementType.stRefresh))
                {
                    if (!AddInList)
                        UpdateSQL = GetICommand().ParseSQL(UpdateSQL, null, true, ":" + FDataSetService.FSQLGenerator.IndexedPrefix() + Elrevia.Vcl.Units.SysUtils.IntToStr(FBatchStatements) + "_");
                    if (!string.IsNullOrEmpty(UpdateSQL))
                    {
                        if (FBatchSQLs.Length != 0)
                            FBatchSQLs.Append("\r\n");
                        FBatchSQLs.Append(UpdateSQL);
                        FBatchSQLs.Append(';');
                        FBatchStatements++;
                    }
                }

                if (FUpdateQuery == null)
                    Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 9749);
                // Outside the generator path, parameters are cleared before new text is set, so
                // they are rebuilt from that text. Unchanged text keeps its parameters and their
                // values.
                if (!AddInList)
                {
                    OldSQL = TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Text;
                    if (System.String.CompareOrdinal(OldSQL ?? "", UpdateSQL ?? "") != 0)
                    {
                        TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Clear();
                        TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Text = UpdateSQL;
                    }
                }

                // Preparation is skipped in disconnected mode and while batching. Dataset helpers
                // get AutoPrepare, and SQL helpers are prepared at once.
                if (FDataSet.Options.PrepareUpdateSQL && !UsedConnection().Options.DisconnectedMode && !BatchUpdate())
                {
                    TCustomDADataSet PreparedDataSet = FUpdateQuery as TCustomDADataSet;
                    if (PreparedDataSet != null)
                        PreparedDataSet.Options.AutoPrepare = true;
                    else
                    {
                        TCustomDASQL PreparedSQL = FUpdateQuery as TCustomDASQL;
                        if (PreparedSQL != null)
                            PreparedSQL.Prepared = true;
                    }
                }
            }
        }

        protected internal virtual void UpdateExecute([In] TStatementTypes StatementTypes)
        {
            uint dwExecTime = default;
            string OperationName = default;
            // Monitor calls run only when a monitor class is registered or Debug is set, and never
            // while lock debug is on.
            if (!FDataSet.FLockDebug)
            {
                if (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || FDataSet.Debug)
                {
                    OperationName = "";
                    // Builds a label from the set bits by dropping the first two characters of
                    // each enum name. Example: {stLock, stRefresh} gives 'Lock' and 'Refresh'
                    // joined by a comma, in enum order.
                    int I = 0;
                    do
                    {
                        if (((int)StatementTypes & (1 << I)) != 0)
                        {
                            if (!string.IsNullOrEmpty(OperationName))
                                OperationName += ",";
                            OperationName += Elrevia.Delphi.Units.System.Copy(Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TStatementType), I), 3, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TStatementType), I)?.Length ?? 0);
                        }

                        I++;
                    }
                    while (I <= (int)TStatementType.stBatchUpdate);
                    // The call before execution passes true. The call after execution reuses
                    // OperationName and dwExecTime and passes false.
                    TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, FDataSet, TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Text, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery), OperationName, ref dwExecTime, true);
                }
            }

            // The utility executes both dataset and SQL helpers.
            TDBAccessUtils.Execute(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery);
            if (!FDataSet.FLockDebug)
            {
                if (TCustomDASQLMonitor.HasMonitor(FDataSet.UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || FDataSet.Debug)
                {
                    TCustomDASQLMonitor.SQLExecute(FDataSet.UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, FDataSet, TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Text, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery), OperationName, ref dwExecTime, false);
                }
            }
        }

        /// <summary>
        /// Used by quick refresh. Every returned value of a field marked true here goes to
        /// SaveMaxRefreshQuickValue. No field is marked in this class.
        /// </summary>
        protected internal virtual bool IsRefreshQuickField(TFieldDesc FieldDesc)
        {
            bool Result = false;
            return Result;
        }

        protected internal virtual void SaveMaxRefreshQuickValue(TFieldDesc FieldDesc, [In, Elrevia.Vcl.Variant()] object Value)
        {
        }

        protected internal virtual void PrepareAppend()
        {
        }

        protected internal virtual void PrepareUpdate()
        {
            // Old cached-update lock mode turns off both the before-edit refresh and locking here.
            if (!((FDataSet.CachedUpdates && Devart.Dac.Units.DBAccess.OldCachedUpdateLockMode)))
            {
                TStatementTypes LockStmts = default;
                LockStmts = (TStatementTypes)0;
                if ((FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) != 0)
                {
                    // A record inserted only in the cache has no server row. It is refreshed only
                    // when updates are not cached, have already been applied, or the record is not
                    // an insert.
                    if ((!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (FDataSet.UpdateStatus() != Elrevia.Vcl.TUpdateStatus.usInserted)))
                    {
                        // The refresh joins the lock statement when CanRefreshByLock allows it;
                        // otherwise it runs at once as its own statement.
                        if (CanRefreshByLock())
                            LockStmts = LockStmts | TStatementTypes.stRefresh;
                        else
                            PerformRefreshRecord();
                    }
                }

                if (GetLockMode() == TLockMode.lmPessimistic)
                {
                    {
                        // The lock is taken only when the row on the server is expected to match:
                        // updates not cached, already applied, or the record unmodified.
                        if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (FDataSet.UpdateStatus() == Elrevia.Vcl.TUpdateStatus.usUnmodified))
                            LockStmts = LockStmts | TStatementTypes.stLock;
                    }
                }

                if (LockStmts != 0)
                {
                    // The cached-updates savepoint (first change only) and then the lock savepoint
                    // are set before the statement, so a failed lock can be undone.
                    if ((LockStmts & TStatementTypes.stLock) != 0)
                    {
                        if (FDataSet.CachedUpdates)
                            PrepareCachedUpdate();
                        SetLockSavepoint();
                    }

                    try
                    {
                        // Refresh and lock run as one PerformSQL call, which CheckUpdateSQL
                        // reduces to the lock statement.
                        PerformSQL("", LockStmts);
                    }
                    catch (Exception)
                    {
                        // On failure, the lock and the cached-updates savepoint are rolled back
                        // with their own errors swallowed, and the original exception is rethrown.
                        if ((LockStmts & TStatementTypes.stLock) != 0)
                        {
                            try
                            {
                                PerformUnLock();
                            }
                            catch (Exception)
                            {
                            }

                            if (FDataSet.CachedUpdates)
                            {
                                try
                                {
                                    UnPrepareCachedUpdate();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        throw;
                    }
                }
            }
        }

        protected internal virtual void PrepareDelete()
        {
            // Under pessimistic locking, a delete locks the row first, under the same record
            // conditions as PrepareUpdate. A failed lock is undone and the exception is rethrown.
            if (!((FDataSet.CachedUpdates && Devart.Dac.Units.DBAccess.OldCachedUpdateLockMode)) && (GetLockMode() == TLockMode.lmPessimistic))
            {
                if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (FDataSet.UpdateStatus() == Elrevia.Vcl.TUpdateStatus.usUnmodified))
                {
                    if (FDataSet.CachedUpdates)
                        PrepareCachedUpdate();
                    try
                    {
                        PerformLock();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            PerformUnLock();
                        }
                        catch (Exception)
                        {
                        }

                        if (FDataSet.CachedUpdates)
                        {
                            try
                            {
                                UnPrepareCachedUpdate();
                            }
                            catch (Exception)
                            {
                            }
                        }

                        throw;
                    }
                }
            }
        }

        protected internal virtual void UnPrepareAppendUpdateDelete()
        {
            // Releases a pessimistic lock taken for edit or delete; inserts never take one. The
            // cached-updates savepoint is rolled back after the lock savepoint.
            if (!((FDataSet.CachedUpdates && Devart.Dac.Units.DBAccess.OldCachedUpdateLockMode)) && (GetLockMode() == TLockMode.lmPessimistic) && (FDataSet.State != Elrevia.Vcl.TDataSetState.dsInsert))
            {
                if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (FDataSet.UpdateStatus() == Elrevia.Vcl.TUpdateStatus.usUnmodified))
                {
                    PerformUnLock();
                    if (FDataSet.CachedUpdates)
                        UnPrepareCachedUpdate();
                }
            }
        }

        protected internal virtual void PrepareCachedUpdate()
        {
            // Sets the cached-updates savepoint only before the first pending update or delete, so
            // one savepoint spans every lock taken while caching.
            if ((FDataSet.CachedUpdates && !Devart.Dac.Units.DBAccess.OldCachedUpdateLockMode && (GetLockMode() == TLockMode.lmPessimistic)) && !FDataSet.Data.HasUpdatedOrDeletedRecords())
                SetLockCachedUpdatesSavepoint();
        }

        protected internal virtual void FinishCachedUpdate()
        {
            // Under the same conditions, forgets the savepoint without rolling back.
            if ((FDataSet.CachedUpdates && !Devart.Dac.Units.DBAccess.OldCachedUpdateLockMode && (GetLockMode() == TLockMode.lmPessimistic)) && !FDataSet.Data.HasUpdatedOrDeletedRecords())
                ResetLockCachedUpdatesSavepoint();
        }

        protected internal virtual void UnPrepareCachedUpdate()
        {
            // Rolls back to the cached-updates savepoint only while no updated or deleted records
            // are pending.
            if ((FDataSet.CachedUpdates && !Devart.Dac.Units.DBAccess.OldCachedUpdateLockMode && (GetLockMode() == TLockMode.lmPessimistic)) && !FDataSet.Data.HasUpdatedOrDeletedRecords())
                RollbackToLockCachedUpdatesSavepoint();
        }

        protected internal virtual void UnLockCachedUpdate()
        {
            // The opposite test to UnPrepareCachedUpdate: rolls back only when updated or deleted
            // records exist. CacheCanceled calls it.
            if ((FDataSet.CachedUpdates && !Devart.Dac.Units.DBAccess.OldCachedUpdateLockMode && (GetLockMode() == TLockMode.lmPessimistic)) && FDataSet.Data.HasUpdatedOrDeletedRecords())
                RollbackToLockCachedUpdatesSavepoint();
        }

        protected internal virtual bool PerformLock()
        {
            bool Result = true;
            // Locks only when not at Eof: syncs the cursor, sets the lock savepoint and runs the
            // lock statement. The result is true in both cases.
            if (!FDataSet.Eof)
            {
                FDataSet.UpdateCursorPos();
                SetLockSavepoint();
                PerformSQL("", TStatementTypes.stLock);
            }

            return Result;
        }

        protected internal virtual bool PerformUnLock()
        {
            bool Result = true;
            // Unlocking is a rollback to the lock savepoint, handled by RollbackToSavepoint
            // according to FLockTrStarted.
            RollbackToLockSavepoint();
            return Result;
        }

        protected internal void EndUpdate(bool Success)
        {
            // A failed change under any lock mode other than none releases its lock.
            if (!Success && (GetLockMode() != TLockMode.lmNone))
                PerformUnLock();
            // After success with auto-commit, a transaction begun by the lock is committed, unless
            // the connection supports multiple transactions, and the pin is dropped. Other states
            // keep the pin.
            if (Success && (FFixedTransaction != null) && FDataSetService.IsAutoCommit())
            {
                switch (FLockTrStarted)
                {
                    case TLockTrStarted.ltsOnLock or (>= TLockTrStarted.ltsOnLockCachedUpdates and < TLockTrStarted.ltsBeforeLockCachedUpdates):
                        if (!UsedConnection().IsMultipleTransactionsSupported())
                            FFixedTransaction.Commit();
                        FFixedTransaction = null;
                        break;
                }
            }
        }

        protected internal override bool PerformAppend()
        {
            bool Result = PerformSQL("", TStatementTypes.stInsert);
            // With StrictUpdate on, a failed insert raises SUpdateFailed with 0 as the count.
            if (!Result && FDataSet.Options.StrictUpdate)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUpdateFailed"), new object[] { (byte)0 }), null);
            if (Result)
            {
                // After a successful insert, the identity value is set, then the last insert id is
                // copied from a dataset helper, then the record is refreshed if roAfterInsert is
                // set and RefreshAfterInsertAllowed agrees.
                SetIdentityFieldValue();
                if ((FUpdateQuery != null) && (FUpdateQuery is TCustomDADataSet))
                    FDataSet.FLastInsertId = ((TCustomDADataSet)FUpdateQuery).FLastInsertId;
                if ((FDataSet.RefreshOptions & TRefreshOptions.roAfterInsert) != 0)
                {
                    if (RefreshAfterInsertAllowed())
                        PerformRefreshRecordInUpdate();
                }
            }

            return Result;
        }

        protected internal override bool PerformDelete()
        {
            bool Result = false;
            // The connection is held across the lock and the delete only in optimistic mode; the
            // finally block checks the same condition.
            if (FDataSet.LockMode == TLockMode.lmOptimistic)
                BeginConnection();
            try
            {
                // In optimistic mode the row is locked just before deleting, under the same record
                // conditions as PrepareDelete. A lock failure undoes both savepoints and rethrows.
                if (GetLockMode() == TLockMode.lmOptimistic)
                {
                    if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (FDataSet.UpdateStatus() == Elrevia.Vcl.TUpdateStatus.usUnmodified))
                    {
                        if (FDataSet.CachedUpdates)
                            PrepareCachedUpdate();
                        try
                        {
                            PerformLock();
                        }
                        catch (Exception)
                        {
                            try
                            {
                                PerformUnLock();
                            }
                            catch (Exception)
                            {
                            }

                            if (FDataSet.CachedUpdates)
                            {
                                try
                                {
                                    UnPrepareCachedUpdate();
                                }
                                catch (Exception)
                                {
                                }
                            }

                            throw;
                        }
                    }
                }

                try
                {
                    // EndUpdate commits or releases lock state according to the result. On an
                    // exception the optimistic lock is released and the exception rethrown.
                    Result = PerformSQL("", TStatementTypes.stDelete);
                    EndUpdate(Result);
                }
                catch (Exception)
                {
                    if (GetLockMode() == TLockMode.lmOptimistic)
                    {
                        try
                        {
                            PerformUnLock();
                        }
                        catch (Exception)
                        {
                        }

                        if (FDataSet.CachedUpdates)
                        {
                            try
                            {
                                UnPrepareCachedUpdate();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    throw;
                }
            }
            finally
            {
                if (GetLockMode() == TLockMode.lmOptimistic)
                    EndConnection();
            }

            return Result;
        }

        protected internal override bool PerformUpdate()
        {
            bool Result = false;
            // Same sequence as PerformDelete, but the connection is held for the whole operation
            // in every lock mode.
            BeginConnection();
            try
            {
                if (GetLockMode() == TLockMode.lmOptimistic)
                {
                    if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (FDataSet.UpdateStatus() == Elrevia.Vcl.TUpdateStatus.usUnmodified))
                    {
                        if (FDataSet.CachedUpdates)
                            PrepareCachedUpdate();
                        try
                        {
                            PerformLock();
                        }
                        catch (Exception)
                        {
                            try
                            {
                                PerformUnLock();
                            }
                            catch (Exception)
                            {
                            }

                            if (FDataSet.CachedUpdates)
                            {
                                try
                                {
                                    UnPrepareCachedUpdate();
                                }
                                catch (Exception)
                                {
                                }
                            }

                            throw;
                        }
                    }
                }

                try
                {
                    Result = PerformSQL("", TStatementTypes.stUpdate);
                    if (Result && ((FDataSet.RefreshOptions & TRefreshOptions.roAfterUpdate) != 0))
                    {
                        // After an update with roAfterUpdate, the record is refreshed when full
                        // refresh is on or DML refresh did not already return the values.
                        if (FDataSetService.IsFullRefresh() || !FDataSetService.IsDMLRefresh())
                            PerformRefreshRecordInUpdate();
                    }

                    EndUpdate(Result);
                }
                catch (Exception)
                {
                    if (GetLockMode() == TLockMode.lmOptimistic)
                    {
                        try
                        {
                            PerformUnLock();
                        }
                        catch (Exception)
                        {
                        }

                        if (FDataSet.CachedUpdates)
                        {
                            try
                            {
                                UnPrepareCachedUpdate();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    throw;
                }
            }
            finally
            {
                EndConnection();
            }

            return Result;
        }

        protected internal virtual bool PerformRefreshRecord()
        {
            // Outside cache processing, a record modified in the cache is reverted first, so the
            // refresh shows the server values.
            if (FDataSet.CachedUpdates && (FDataSet.UpdateStatus() == Elrevia.Vcl.TUpdateStatus.usModified) && !FDataSetService.IsInCacheProcessing())
                FDataSet.RevertRecord();
            // Releases the complex field references of the active buffer; ApplyRecordValues adds
            // them back for the refreshed values.
            FDataSet.FreeRefComplexFields(FDataSet.ActiveBuffer(), true);
            bool Result = PerformSQL("", TStatementTypes.stRefresh);
            return Result;
        }

        protected internal virtual bool PerformRefreshRecordInUpdate()
        {
            // Marks the refresh as part of an insert or update, so ApplyRecordValues skips
            // PutRecord. The flag is cleared even when the refresh fails.
            FRefreshInUpdate = true;
            try
            {
                return PerformRefreshRecord();
            }
            finally
            {
                FRefreshInUpdate = false;
            }
        }

        protected internal virtual bool PerformRefreshQuick([In] bool CheckDeleted)
        {
            bool Result = true;
            FDataSet.DoBeforeRefresh();
            TCRFieldDesc[] KeyFieldDescs = default;
            bool StrictUpdate = default, OldFiltered = default;
            Elrevia.Vcl.TField[] KeyFields = default;
            object KeyValues = default;
            int KeyFieldCount = default;
            BeginConnection();
            try
            {
                // Key fields are required because rows are matched by key.
                FDataSetService.GetKeyFieldDescs(out KeyFieldDescs, false);
                KeyFieldCount = KeyFieldDescs != null ? KeyFieldDescs.Length : 0;
                if (KeyFieldCount == 0)
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SKeyFieldsReq"), null);
                FDataSet.CheckBrowseMode();
                // Without an updating table index, nothing is queried and true is returned.
                if (FDataSetService.FUpdatingTableInfoIdx == -1)
                    return Result;

                StrictUpdate = FDataSet.Options.StrictUpdate;
                OldFiltered = FDataSet.Filtered;
                FDataSet.DisableControls();
                try
                {
                    // Filtering and StrictUpdate are off during the refresh, so every record can
                    // be matched and row counts raise no error. Both settings and control updates
                    // are restored in the finally block.
                    FDataSet.Filtered = false;
                    FDataSet.Options.StrictUpdate = false;
                    // The current keys are saved to return to the same record afterwards, or to
                    // the first record when it is gone.
                    FDataSet.GetCurrentKeys(out KeyFields, out KeyValues);
                    // Deleted rows are checked only when the dataset has records.
                    if (CheckDeleted && !FDataSet.IsEmpty())
                        PerformSQL("", TStatementTypes.stRefreshCheckDeleted);
                    PerformSQL("", TStatementTypes.stRefreshQuick);
                    if (!FDataSet.Locate(KeyFields, KeyValues, default(Elrevia.Vcl.TLocateOptions)))
                        FDataSet.First();
                }
                finally
                {
                    FDataSet.Options.StrictUpdate = StrictUpdate;
                    FDataSet.Filtered = OldFiltered;
                    FDataSet.EnableControls();
                    FDataSet.DoAfterRefresh();
                }
            }
            finally
            {
                EndConnection();
            }

            return Result;
        }

        protected internal bool PerformPSUpdateRecord(Elrevia.Vcl.TUpdateKind UpdateKind, Elrevia.Vcl.TDataSet Delta)
        {
            TStatementTypes SList = (TStatementTypes)0;
            TStatementType IStatementType = TStatementType.stQuery;
            TDAParams Params = default;
            Elrevia.Vcl.TField Field = default;
            TDAParam Param = default;
            bool Old = default;
            string FieldName = default;
            object VarValue = default;
            TDAParamsInfo ParamsInfo = default;
            // Maps the update kind to one statement type and prepares it without the generator. No
            // SQL gives false.
            IStatementType = Devart.Dac.Units.DBAccess.UpdateKindToStatementType(UpdateKind);
            SList = SList | (TStatementTypes)(1 << (int)IStatementType);
            CheckUpdateSQL("", SList, out ParamsInfo, false);
            if (TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Count == 0)
                return false;
            Params = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery);
            for (int I = 0, ParamCount = Params.Count; I < ParamCount; I++)
            {
                Param = Params[I];
                FieldName = Param.Name;
                // Binds parameters by name from the delta. 'OLD_NAME' takes the OldValue of NAME.
                // Other names take NewValue, or OldValue when NewValue is clear, as it is for
                // unchanged fields. Parameters with no matching field are left as they are.
                Old = Devart.Dac.Units.CRFunctions._SameText(Elrevia.Delphi.Units.System.Copy(FieldName, 1, 4), "OLD_");
                if (Old)
                    Elrevia.Delphi.Units.System.Delete(ref FieldName, 1, 4);
                Field = Delta.FindField(FieldName);
                if (Field != null)
                {
                    if (Old)
                        Param.AssignFieldValue(Field, Field.OldValue);
                    else
                    {
                        VarValue = Field.NewValue;
                        if (Elrevia.Vcl.Units.Variants.VarIsClear(VarValue))
                            VarValue = Field.OldValue;
                        Param.AssignFieldValue(Field, VarValue);
                    }
                }
            }

            UpdateExecute(SList);
            return true;
        }

        /// <summary>
        /// Cache notifications. A change undoes the cached-updates savepoint while nothing is
        /// pending, apply forgets it, and cancel rolls back to it when changes are pending. All
        /// three return true.
        /// </summary>
        protected internal override bool CacheChanged()
        {
            UnPrepareCachedUpdate();
            bool Result = true;
            return Result;
        }

        protected internal override bool CacheApplied()
        {
            FinishCachedUpdate();
            bool Result = true;
            return Result;
        }

        protected internal override bool CacheCanceled()
        {
            UnLockCachedUpdate();
            bool Result = true;
            return Result;
        }

        protected internal override bool BatchUpdate()
        {
            // Batching is on only while the cache is processed, UpdateBatchSize is above 1, and no
            // update object supplies SQL.
            return (FDataSetService.IsInCacheProcessing() && (FDataSet.Options.UpdateBatchSize > 1) && (GetUpdateObject() == null)) ? true : false;
        }

        protected internal override bool CanFlushBatch()
        {
            // Example: with UpdateBatchSize 50, a flush is allowed once 50 statements are queued.
            return (BatchUpdate() && (FBatchStatements > 0) && (FBatchStatements >= FDataSet.Options.UpdateBatchSize)) ? true : false;
        }

        protected internal void ClearBatch()
        {
            FBatchSQLs.Length = 0;
            FBatchParams.Clear();
            FBatchStatements = 0;
        }

        protected internal override void FlushBatch()
        {
            // Sends every queued statement as one stBatchUpdate. The queue is cleared even when
            // execution fails.
            if (FBatchStatements > 0)
            {
                try
                {
                    PerformSQL("", TStatementTypes.stBatchUpdate);
                }
                finally
                {
                    ClearBatch();
                }
            }
        }

        protected internal virtual string PrepareBatch(string SQL)
        {
            // Descendants wrap the combined batch text here; it is returned unchanged in this
            // class.
            string Result = SQL;
            return Result;
        }

        protected internal void UnprepareUpdateObjects()
        {
            // Unprepares each cached helper that is a dataset; SQL components are left as they
            // are.
            TStatementType I = TStatementType.stQuery;
            do
            {
                if (FUpdateComponents[(int)I] is TCustomDADataSet)
                    ((TCustomDADataSet)FUpdateComponents[(int)I]).UnPrepare();
                I++;
            }
            while (I <= TStatementType.stBatchUpdate);
        }

        protected internal virtual bool LockCompare([In, Elrevia.Vcl.Variant()] object Value1, [In, Elrevia.Vcl.Variant()] object Value2)
        {
            // Values are equal when VarEqual says so. Otherwise, when both have variant type 7 or
            // the SQL timestamp type, they are also equal if their difference as doubles is below
            // DateTimeFilterDelta.
            bool Result = Devart.Dac.Units.MemUtils.VarEqual(Value1, Value2);
            if (!Result && (Elrevia.Vcl.Units.Variants.VarType(Value1) == Elrevia.Vcl.Units.Variants.VarType(Value2)))
            {
                if ((Elrevia.Vcl.Units.Variants.VarType(Value1) == 7) || (Elrevia.Vcl.Units.Variants.VarType(Value1) == Elrevia.Vcl.Units.SqlTimSt.VarSQLTimeStamp()))
                {
                    double Value1Double = Elrevia.Vcl.VariantHelper.op_Implicit(Value1);
                    double Value2Double = Elrevia.Vcl.VariantHelper.op_Implicit(Value2);
                    double UseDifference = Value1Double - Value2Double;
                    if (Math.Abs(UseDifference) < Devart.Dac.Units.MemData.DateTimeFilterDelta)
                        Result = true;
                }
            }

            return Result;
        }

        public TDADataSetUpdater(Devart.Dac.TDataSetService AOwner) : base(AOwner)
        {
            // One slot for each statement type value up to stBatchUpdate. The owner must be a
            // TDADataSetService, or the assertion fires.
            FUpdateComponents = new Component[10];
            FDataSetService = AOwner as TDADataSetService;
            if (FDataSetService == null)
                Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 9275);
            // The service's own FDataSet is set only after its base constructor builds this
            // updater, so the dataset is taken from the base service field.
            FDataSet = AOwner.FDataset as TCustomDADataSet;
            // Initial capacity only; the builder grows as statements are queued.
            FBatchSQLs = new StringBuilder(100);
            FCheckOnLock = true;
        }

        public virtual void Dispose()
        {
            // Frees the batch objects and every cached helper component once; later calls do
            // nothing.
            if (!Disposed_)
            {
                FBatchParams?.Free();
                Elrevia.Delphi.TObjectHelper.Free(FBatchSQLs);
                TStatementType I = TStatementType.stQuery;
                do
                {
                    Elrevia.Delphi.TObjectHelper.Free(FUpdateComponents[(int)I]);
                    FUpdateComponents[(int)I] = null;
                    I++;
                }
                while (I <= TStatementType.stBatchUpdate);
                Disposed_ = true;
            }
        }

        [return: Elrevia.Vcl.Variant()]
        public object SelectDbValue([In] string OperationName, [In] string SQL)
        {
            // Runs ad hoc SQL on the custom-statement helper and returns the first column of the
            // first row, closing the helper afterwards. Monitor notifications use the given
            // operation name.
            CheckUpdateQuery(TStatementType.stCustom);
            TCustomDADataSet UpdateQuery = FUpdateQuery as TCustomDADataSet;
            UpdateQuery.SQL.Text = SQL;
            BeginConnection();
            try
            {
                TCustomDASQLMonitor.MonitorFactory SQLMonitor = UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory;
                uint dwExecTime = default;
                if (!FDataSet.FLockDebug)
                {
                    if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
                        TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, OperationName, ref dwExecTime, true);
                }

                UpdateQuery.Execute();
                object Result = UpdateQuery.Fields[0].Value;
                UpdateQuery.Close();
                if (!FDataSet.FLockDebug)
                {
                    if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
                        TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, OperationName, ref dwExecTime, false);
                }

                return Result;
            }
            finally
            {
                EndConnection();
            }
        }

        /// <summary>
        /// Evaluates a server default expression in descendants; here it returns false and leaves
        /// Value untouched.
        /// </summary>
        public virtual bool GetDefaultExpressionValue(string DefExpr, [Elrevia.Vcl.Variant()] ref object Value)
        {
            bool Result = false;
            return Result;
        }

        public void WriteUQParams(TDAParamsInfo ParamsInfo, [In] TStatementTypes StatementTypes)
        {
            TDAParam UQParam = null, NWhereParam = null;
            Elrevia.Vcl.TField Field = null;
            int UQIdx = 0, PrmOffset = 0, AFieldNo = 0;
            TDAParams Params = default;
            bool Old = default, ValueAssigned = default;
            string ParamName = default;
            TFieldDesc FieldDesc = default;
            // In batch mode, the current statement's parameters are appended to FBatchParams and
            // only the new tail is filled. Example: 6 queued parameters plus 3 new ones gives 9,
            // and PrmOffset is 6, so indexes 6 to 8 map to generator entries 0 to 2.
            if (BatchUpdate())
            {
                if (FBatchParams == null)
                {
                    FBatchParams = FDataSet.FCommand.CreateParamsObject();
                    FBatchParams.FOwner = null;
                }

                Params = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery);
                FBatchParams.BeginUpdate();
                try
                {
                    for (int I = 0, ParamCount = Params.Count; I < ParamCount; I++)
                        FBatchParams.CreateParam(Params[I].DataType, Params[I].Name, Params[I].ParamType);
                }
                finally
                {
                    FBatchParams.FNeedsUpdateItem = false;
                    FBatchParams.EndUpdate();
                    Devart.Dac.Units.DBAccess.RecreateParamsRef(FBatchParams);
                    FBatchParams.FNeedsUpdateItem = true;
                }

                Params = FBatchParams;
                PrmOffset = Params.Count - TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Count;
            }
            else
            {
                Params = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery);
                PrmOffset = 0;
            }

            for (int PrmIdx = PrmOffset, PrmCount = Params.Count; PrmIdx < PrmCount; PrmIdx++)
            {
                UQParam = Params[PrmIdx];
                AFieldNo = -1;
                ParamName = "";
                Field = null;
                // For a refresh, parameters placed before the generator's get negative indexes and
                // are matched by name instead. Example: 5 parameters with 3 info entries give -2,
                // -1, 0, 1, 2.
                if (BatchUpdate())
                    UQIdx = PrmIdx - PrmOffset;
                else if (((StatementTypes & TStatementTypes.stRefresh) != 0) && (ParamsInfo != null))
                    UQIdx = PrmIdx - (Params.Count - ParamsInfo.Count);
                else
                    UQIdx = PrmIdx;
                // Generator info gives the field and old flag directly, except for the quick
                // refresh types.
                if ((ParamsInfo != null) && ((StatementTypes & (TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) == 0))
                {
                    if ((UQIdx >= 0) || ((StatementTypes & TStatementTypes.stRefresh) == 0))
                    {
                        Old = ParamsInfo[UQIdx].Old;
                        Field = ParamsInfo[UQIdx].Field;
                    }
                }

                // Name fallback, after unquoting and stripping the batch prefix. For a refresh
                // under a master source without field links, a name that matches a dataset
                // parameter is left for the parameter branch below.
                if ((ParamsInfo == null) || (Field == null))
                {
                    ParamName = FDataSet.SQLInfo.UnQuote(UQParam.Name);
                    ParamName = StripBatchParamPrefix(this, ParamName);
                    if ((FDataSet.MasterSource != null) && string.IsNullOrEmpty(FDataSet.MasterFields) && string.IsNullOrEmpty(FDataSet.DetailFields) && (FDataSet.Params.Count > 0) && ((StatementTypes & TStatementTypes.stRefresh) != 0))
                    {
                        if (FDataSet.FindParam(ParamName) == null)
                            Field = FieldByParamName(ref ParamName, ref Old, ref AFieldNo);
                    }
                    else
                        Field = FieldByParamName(ref ParamName, ref Old, ref AFieldNo);
                }

                // Old values are used only when not inserting, or during a deferred post.
                if (Field != null)
                    AssignParamValue(this, UQParam, Field, Old && ((FDataSet.State != Elrevia.Vcl.TDataSetState.dsInsert) || FDataSet.FInDeferredPost));
                else
                {
                    // With no field, the name must be non-empty. A record set descriptor is looked
                    // up by number first, then by name.
                    if (string.IsNullOrEmpty(ParamName))
                        Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 9931);
                    FieldDesc = null;
                    if (AFieldNo >= 0)
                        FieldDesc = FindRecordSetFieldByNo(this, AFieldNo);
                    if (FieldDesc == null)
                        FieldDesc = GetIRecordSet().FindField(ParamName);
                    ValueAssigned = false;
                    if (FieldDesc != null)
                    {
                        ushort DataType = FieldDesc.DataType;
                        // Descriptors of types 15, 17 and 18 are assigned their current value
                        // regardless of the old flag.
                        if ((DataType == 15) || ((DataType >= 17) && (DataType < 19)))
                        {
                            FDataSet.AssignFieldValue(UQParam, FieldDesc, false);
                            ValueAssigned = true;
                        }
                    }

                    if (!ValueAssigned)
                    {
                        // For refresh types, a same-named dataset parameter supplies the value;
                        // otherwise the field descriptor does. With neither, SNoCorrespondParam is
                        // raised unless a BeforeUpdateExecute handler is assigned.
                        NWhereParam = FDataSet.FindParam(ParamName);
                        if ((NWhereParam != null) && ((StatementTypes & (TStatementTypes.stRefresh | TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0))
                            UQParam.Assign(NWhereParam);
                        else if (FieldDesc != null)
                            FDataSet.AssignFieldValue(UQParam, FieldDesc, Old && ((FDataSet.State != Elrevia.Vcl.TDataSetState.dsInsert) || FDataSet.FInDeferredPost));
                        else
                        {
                            if (!FDataSet.AssignedBeforeUpdateExecute())
                                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNoCorrespondParam"), new object[] { UQParam.Name }), null);
                        }
                    }
                }

                // Master parameters are set on every pass for quick refresh types while the master
                // dataset is active.
                if (((StatementTypes & (TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0) && FDataSet.IsMasterDatasetActive())
                    FDataSet.SetMasterParams(Params);
                // Directions are reset to input unless UseParamType returns true.
                if (!UseParamType())
                    UQParam.ParamType = Elrevia.Vcl.TParamType.ptInput;
            }
        }

        public virtual bool PerformSQL([In] string SQL, [In] TStatementTypes StatementTypes)
        {
            bool Result = false;
            TFieldDesc KeyFieldDesc = default, FieldDesc = default;
            TCRRecordSet RecordSet = default;
            Elrevia.Vcl.TField[] KeyFields = default, KeyFieldsUQ = default;
            IntPtr Buffer = default, RecBuf = default, UpdBuf = default;
            object Value = default, KeyValues = default;
            string KFieldNames = default, PrevIndexFieldNames = default;
            TOnModifyRecord TmpOnModifyRecord = default;
            TDAParamsInfo ParamsInfo = default;
            TDAParams BatchParams = default;
            StatementTypesHolder Holder = default(StatementTypesHolder);
            Holder.StatementTypes = StatementTypes;
            BeginConnection();
            try
            {
                // Prepares the helper. Empty SQL means there is nothing to run, and false is
                // returned.
                CheckUpdateSQL(SQL, StatementTypes, out ParamsInfo, true);
                if (TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Count == 0)
                    return false;

                // A batch flush copies the accumulated parameters; any other type binds its own.
                if (StatementTypes == TStatementTypes.stBatchUpdate)
                {
                    BatchParams = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery);
                    BatchParams.Assign(FBatchParams);
                    Devart.Dac.Units.DBAccess.RecreateParamsRef(BatchParams);
                }
                else
                    WriteUQParams(ParamsInfo, StatementTypes);
                // Queued batch statements stop here. Only non-batch statements and the flush are
                // executed.
                if (!BatchUpdate() || (StatementTypes == TStatementTypes.stBatchUpdate))
                {
                    // ctUserChecked marks the parameters as handed to BeforeUpdateExecute, and
                    // ctGenerated is restored in the finally block. With a handler assigned, every
                    // parameter must have a known data type.
                    TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).FParamsChangeType = TParamsChangeType.ctUserChecked;
                    FDataSet.DoBeforeUpdateExecute(FDataSet, StatementTypes, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery));
                    if (FDataSet.AssignedBeforeUpdateExecute())
                    {
                        for (int I = 0, ParamCount = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Count; I < ParamCount; I++)
                        {
                            if (TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery)[I].DataType == Elrevia.Vcl.TFieldType.ftUnknown)
                                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownParamDataType"), new object[] { TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery)[I].Name }), null);
                        }
                    }

                    try
                    {
                        UpdateExecute(StatementTypes);
                    }
                    finally
                    {
                        TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).FParamsChangeType = TParamsChangeType.ctGenerated;
                    }
                }

                if ((FUpdateQuery != null) && (FUpdateQuery is TCustomDADataSet))
                    RecordSet = ((TCustomDADataSet)FUpdateQuery).FIRecordSet;
                else
                    RecordSet = null;
                // Pointer-sized scratch cell for moving complex object references between buffers;
                // it is freed in the finally block.
                Buffer = Marshal.AllocHGlobal(IntPtr.Size);
                try
                {
                    // Check-deleted: the helper's rows are indexed by the key field names. Each
                    // dataset record is then located there by key, and records not found are
                    // removed from the record set. The helper is closed and its index restored in
                    // the finally block.
                    if ((StatementTypes == TStatementTypes.stRefreshCheckDeleted) && (FUpdateQuery is TCustomDADataSet))
                    {
                        FDataSet.UpdateCursorPos();
                        FDataSet.First();
                        FDataSet.GetCurrentKeys(out KeyFields, out KeyValues);
                        BuildUpdateKeyFields(this, KeyFields, out KeyFieldsUQ);
                        KFieldNames = "";
                        for (int I = 0; I < (KeyFields != null ? KeyFields.Length : 0); I++)
                        {
                            if (!string.IsNullOrEmpty(KFieldNames))
                                KFieldNames += ";";
                            KeyFieldDesc = FDataSet.GetFieldDesc(KeyFields[I]);
                            KFieldNames += KeyFieldDesc.Name;
                        }

                        PrevIndexFieldNames = ((TCustomDADataSet)FUpdateQuery).IndexFieldNames;
                        try
                        {
                            ((TCustomDADataSet)FUpdateQuery).IndexFieldNames = KFieldNames;
                            while (!FDataSet.Eof)
                            {
                                FDataSet.GetCurrentKeys(out KeyFields, out KeyValues);
                                if (!((TCustomDADataSet)FUpdateQuery).Locate(KeyFieldsUQ, KeyValues, default(Elrevia.Vcl.TLocateOptions)))
                                    GetIRecordSet().RemoveRecord();
                                FDataSet.Next();
                            }
                        }
                        finally
                        {
                            ((TCustomDADataSet)FUpdateQuery).Close();
                            ((TCustomDADataSet)FUpdateQuery).IndexFieldNames = PrevIndexFieldNames;
                        }

                        FDataSet.Resync(default(Elrevia.Vcl.TResyncMode));
                    }
                    else if (((StatementTypes & (TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0) && (FUpdateQuery is TCustomDADataSet))
                    {
                        // Quick refresh: each returned row is located in the dataset by key, and a
                        // missing row is appended as an empty record with OnAppend suppressed. The
                        // row's values are then applied, and quick-refresh field values go to
                        // SaveMaxRefreshQuickValue. Items are re-sorted at the end.
                        FDataSet.FRowsAffected = ((TCustomDADataSet)FUpdateQuery).RecordCount;
                        FDataSet.UpdateCursorPos();
                        RecordSet.AllocRecBuf(ref RecBuf);
                        try
                        {
                            ((TCustomDADataSet)FUpdateQuery).First();
                            FDataSet.GetCurrentKeys(out KeyFields, out KeyValues);
                            BuildUpdateKeyFields(this, KeyFields, out KeyFieldsUQ);
                            while (!((TCustomDADataSet)FUpdateQuery).Eof)
                            {
                                // Key values for this row come from the helper's fields, in the
                                // order of the dataset's key fields.
                                KeyValues = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, (KeyFieldsUQ != null ? KeyFieldsUQ.Length : 0) - 1 }, 12);
                                for (int I = 0; I < (KeyFieldsUQ != null ? KeyFieldsUQ.Length : 0); I++)
                                    Elrevia.Vcl.VariantHelper.set_Items(KeyValues, new int[] { I }, KeyFieldsUQ[I].Value);
                                if (!FDataSet.LocateEx(KeyFields, KeyValues, default(TLocateExOptions)))
                                {
                                    FDataSet.FIRecordSet.AllocRecBuf(ref UpdBuf);
                                    TmpOnModifyRecord = GetIRecordSet().get_OnAppend();
                                    try
                                    {
                                        GetIRecordSet().set_OnAppend(null);
                                        GetIRecordSet().InitRecord(UpdBuf);
                                        GetIRecordSet().AppendRecord(UpdBuf);
                                        FDataSet.Resync(default(Elrevia.Vcl.TResyncMode));
                                    }
                                    finally
                                    {
                                        GetIRecordSet().set_OnAppend(TmpOnModifyRecord);
                                        GetIRecordSet().FreeRecBuf(UpdBuf);
                                    }
                                }

                                RecordSet.GetRecord(RecBuf);
                                ApplyRecordValues(ref Holder, this, RecordSet, RecBuf, Buffer);
                                for (int I = 0, FieldCount = RecordSet.Fields.Count; I < FieldCount; I++)
                                {
                                    FieldDesc = RecordSet.Fields[I];
                                    if (IsRefreshQuickField(FieldDesc))
                                    {
                                        RecordSet.GetFieldAsVariant(FieldDesc.FieldNo, RecBuf, ref Value);
                                        SaveMaxRefreshQuickValue(FieldDesc, Value);
                                    }
                                }

                                ((TCustomDADataSet)FUpdateQuery).Next();
                            }
                        }
                        finally
                        {
                            GetIRecordSet().FreeRecBuf(RecBuf);
                        }

                        GetIRecordSet().SortItems();
                        FDataSet.Resync(default(Elrevia.Vcl.TResyncMode));
                    }
                    else if (((StatementTypes & (TStatementTypes.stLock | TStatementTypes.stRefresh)) != 0) && (FUpdateQuery is TCustomDADataSet) && ((TCustomDADataSet)FUpdateQuery).IsQuery)
                    {
                        // Lock or refresh that returned rows: StrictUpdate requires exactly one.
                        // The first row is applied for a refresh. For a lock it is applied only
                        // when CheckOnLock is on and roBeforeEdit is off, and then
                        // ApplyRecordValues compares instead of writing.
                        FDataSet.FRowsAffected = ((TCustomDADataSet)FUpdateQuery).RecordCount;
                        if (FDataSet.Options.StrictUpdate && (FDataSet.FRowsAffected != 1))
                            Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRefreshFailed"), new object[] { FDataSet.FRowsAffected }), null);
                        if (((StatementTypes & TStatementTypes.stRefresh) != 0) || (((StatementTypes & TStatementTypes.stLock) != 0) && FCheckOnLock && ((FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) == 0)))
                            ApplyFirstRecord(this, ref Holder, RecordSet, Buffer);
                    }
                    else
                    {
                        if (!BatchUpdate())
                        {
                            // DML outside batching: the count comes from the helper, and
                            // StrictUpdate requires exactly one row. Returned values are read from
                            // the first row or from the parameters.
                            FDataSet.FRowsAffected = TDBAccessUtils.GetRowsAffected(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery);
                            if (FDataSet.Options.StrictUpdate && ((FDataSet.FRowsAffected == 0) || (FDataSet.FRowsAffected > 1)))
                                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUpdateFailed"), new object[] { FDataSet.FRowsAffected }), null);
                            if (NeedReturnParams() || ((StatementTypes & TStatementTypes.stRefresh) != 0))
                            {
                                if (RetunParamsAsFields())
                                    ApplyFirstRecord(this, ref Holder, RecordSet, Buffer);
                                else
                                    ReadBackParamValues(this, RecordSet, Buffer, ParamsInfo);
                            }
                        }
                    }

                    // A lock that is not a query is subtracted from the pinned transaction's
                    // uncommitted statement count when multiple transactions are supported.
                    if (((StatementTypes & TStatementTypes.stLock) != 0) && UsedConnection().IsMultipleTransactionsSupported() && (FFixedTransaction != null))
                    {
                        if (!(FUpdateQuery is TCustomDADataSet))
                            Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 10408);
                        if (!((TCustomDADataSet)FUpdateQuery).IsQuery)
                            FFixedTransaction.FUnCommitedStatementCount--;
                    }

                    if (!BatchUpdate() || StatementTypes == TStatementTypes.stBatchUpdate)
                        FDataSet.DoAfterUpdateExecute(FDataSet, StatementTypes, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery));
                    Result = true;
                }
                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                    // The helper dataset is closed after every statement.
                    if (FUpdateQuery is TCustomDADataSet)
                        ((TCustomDADataSet)FUpdateQuery).Close();
                }
            }
            finally
            {
                EndConnection();
            }

            return Result;
        }

        [Browsable(false)]
        public Component UpdateQuery
        {
            // Component used by the most recently prepared statement.
            get
            {
                Component Result = FUpdateQuery;
                return Result;
            }
        }

        /// <summary>
        /// Turns the lock value check in ApplyRecordValues on or off.
        /// </summary>
        [Browsable(false)]
        public bool CheckOnLock
        {
            get
            {
                return FCheckOnLock;
            }

            set
            {
                FCheckOnLock = value;
            }
        }

        static TDADataSetUpdater()
        {
            // Runs the DBAccess unit type's class constructor, so its static initialization is
            // complete before updater code reads its members.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }

        private static Elrevia.Vcl.TField FindFieldByNo([In] TDADataSetUpdater Self, int FieldNo)
        {
            // Linear search of the dataset's TFields by FieldNo; returns null when none matches.
            Elrevia.Vcl.TField Result = default;
            for (int FieldIdx = 0, FieldCount = Self.FDataSet.Fields.Count; FieldIdx < FieldCount; FieldIdx++)
            {
                Result = Self.FDataSet.Fields[FieldIdx];
                if (Result.FieldNo == FieldNo)
                    return Result;
            }

            return null;
        }

        private static TDATransaction SelectUpdateTransaction([In] ref StatementTypeHolder Holder, [In] TDADataSetUpdater Self)
        {
            // A pinned lock transaction always wins. Custom and refresh statements use the read
            // transaction unless the dataset's update transaction is set and active; every other
            // type uses the update transaction.
            TDATransaction Result = default;
            if (Self.FFixedTransaction != null)
                Result = Self.FFixedTransaction;
            else if (((Holder.StatementType == TStatementType.stCustom) || (Holder.StatementType == TStatementType.stRefresh)) && ((Self.FDataSet.FUpdateTransaction == null) || !Self.FDataSet.FUpdateTransaction.Active))
                Result = Self.UsedTransaction();
            else
                Result = Self.UsedUpdateTransaction();
            return Result;
        }

        private static TFieldDesc FindRecordSetFieldByNo([In] TDADataSetUpdater Self, int FieldNo)
        {
            // Linear search of the record set's field descriptors by FieldNo.
            TFieldDesc Result = default;
            for (int I = 0, FieldCount = Self.GetIRecordSet().Fields.Count; I < FieldCount; I++)
            {
                Result = Self.GetIRecordSet().Fields[I];
                if (Result.FieldNo == FieldNo)
                    return Result;
            }

            return null;
        }

        private static string StripBatchParamPrefix([In] TDADataSetUpdater Self, string Value)
        {
            // In batch mode, removes the leading indexed prefix, its statement number and the
            // underscore after it, scanning from the third character for '_'. Example: the prefix
            // followed by '12_ID' gives 'ID'. Names without the prefix at position 1 are
            // unchanged.
            int P = default, P2 = default;
            string Result = Value;
            if (Self.BatchUpdate())
            {
                P = Elrevia.Delphi.Units.System.Pos(Self.FDataSetService.FSQLGenerator.IndexedPrefix(), Value);
                if (P == 1)
                {
                    P2 = P + 2;
                    while ((P2 <= (Result?.Length ?? 0)) && (Result[P2 - 1] != '_'))
                        P2++;
                    Elrevia.Delphi.Units.System.Delete(ref Result, P, P2 - P + 1);
                }
            }

            return Result;
        }

        private static void AssignParamValue([In] TDADataSetUpdater Self, TDAParam Param, Elrevia.Vcl.TField Field, bool Old)
        {
            // When directions are used, output and result parameters get only the field's data
            // type and Null; all others get the field's old or new value.
            if ((Self.UseParamType()) && ((Param.ParamType == Elrevia.Vcl.TParamType.ptOutput) || (Param.ParamType == Elrevia.Vcl.TParamType.ptResult)))
            {
                Param.DataType = Field.DataType;
                Param.Value = Elrevia.Vcl.Units.Variants.Null();
            }
            else
                Self.FDataSet.AssignFieldValue(Param, Field, Old);
        }

        private static Elrevia.Vcl.TField FindFieldByFieldNo([In] TDADataSetUpdater Self, int FieldNo)
        {
            // Same search as FindFieldByNo; ApplyRecordValues uses it.
            Elrevia.Vcl.TField Result = default;
            for (int I = 0, FieldCount = Self.FDataSet.Fields.Count; I < FieldCount; I++)
            {
                Result = Self.FDataSet.Fields[I];
                if (Result.FieldNo == FieldNo)
                    return Result;
            }

            return null;
        }

        private static void ReadBackParamValues([In] TDADataSetUpdater Self, TCRRecordSet RecordSet, IntPtr Buffer, TDAParamsInfo ParamsInfo)
        {
            TDAParam Param = default;
            Elrevia.Vcl.TField Field = default;
            TFieldDesc FieldDesc = default;
            string FieldName = default;
            bool Old = default;
            int AFieldNo = default;
            IntPtr RecBuf = default;
            bool IsBlank = default;
            TSharedObject Complex = default;
            bool OldReadOnly = default;
            // Copies returned parameter values into the record after DML. Only fields bound to
            // new-value parameters that CanRefreshField allows are written, and read-only fields
            // are unlocked temporarily.
            for (int FieldIdx = 0, ParamCount = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FUpdateQuery).Count; FieldIdx < ParamCount; FieldIdx++)
            {
                Param = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FUpdateQuery)[FieldIdx];
                if (!Self.UseParamType() || (Param.ParamType >= Elrevia.Vcl.TParamType.ptOutput))
                {
                    // With generator info, the parameter index selects the info entry; otherwise
                    // the field is resolved from the parameter name.
                    if (ParamsInfo != null)
                    {
                        Old = ParamsInfo[FieldIdx].Old;
                        Field = ParamsInfo[FieldIdx].Field;
                    }
                    else
                    {
                        FieldName = Param.Name;
                        Field = Self.FieldByParamName(ref FieldName, ref Old, ref AFieldNo);
                    }

                    if ((Field != null) && !Old && Self.FDataSet.CanRefreshField(Field))
                    {
                        OldReadOnly = Field.ReadOnly;
                        if (Field.ReadOnly)
                        {
                            Self.FDataSet.SetTempState(Self.FDataSet.State);
                            Field.ReadOnly = false;
                        }

                        // Record set descriptors are indexed from FieldNo 1, hence the -1.
                        FieldDesc = Self.GetIRecordSet().Fields[Field.FieldNo - 1];
                        // Complex values, except types 19, 20, 23 and 26, swap object references.
                        // The buffer's old object is freed, and the parameter's object gains a
                        // reference and is stored, flagged null when the parameter is null. Types
                        // 13, 14 and 30 enable rollback while editing or inserting.
                        if ((Param.ParamObject != null) && (RecordSet != null) && (Elrevia.Delphi.Units.System.GetMetaFromObject(RecordSet) as TCRRecordSet.CRRecordSetFactory).IsComplexFieldType(FieldDesc.DataType) && (FieldDesc.DataType != 20) && (FieldDesc.DataType != 26) && (FieldDesc.DataType != 23) && (FieldDesc.DataType != 19))
                        {
                            if (Self.FDataSet.FInCacheProcessing)
                                RecBuf = Self.GetIRecordSet().NewCacheRecBuf;
                            else
                                RecBuf = Self.FDataSet.ActiveBuffer();
                            Self.GetIRecordSet().GetField(FieldDesc.FieldNo, RecBuf, Buffer, ref IsBlank);
                            Complex = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                            Complex?.Free();
                            Complex = Param.ParamObject;
                            Complex.AddRef();
                            if (Param.IsNull)
                            {
                                Self.GetIRecordSet().PutField(FieldDesc.FieldNo, RecBuf, Buffer, false);
                                Self.GetIRecordSet().SetNull(FieldDesc.FieldNo, RecBuf, true);
                            }
                            else
                                Self.GetIRecordSet().PutField(FieldDesc.FieldNo, RecBuf, Buffer, false);
                            if ((FieldDesc.DataType >= 13) && ((FieldDesc.DataType < 15) || (FieldDesc.DataType == 30)))
                            {
                                if ((Self.FDataSet.State == Elrevia.Vcl.TDataSetState.dsEdit) || (Self.FDataSet.State == Elrevia.Vcl.TDataSetState.dsInsert))
                                    (Complex as TBlob).EnableRollback();
                            }
                        }
                        else if (Param.IsNull)
                            Field.NewValue = Elrevia.Vcl.Units.Variants.Null();
                        else if (!Devart.Dac.Units.MemUtils.VarEqual(Field.Value, Param.Value))
                            Field.NewValue = Param.Value;
                        // Scalars set NewValue only when the value differs, or set Null for a null
                        // parameter. ReadOnly and state are then restored.
                        if (OldReadOnly)
                        {
                            Field.ReadOnly = true;
                            Self.FDataSet.RestoreState(Self.FDataSet.State);
                        }
                    }
                }
            }
        }

        private static void ApplyRecordValues([In] ref StatementTypesHolder Holder, [In] TDADataSetUpdater Self, TData SrcRecordSet, IntPtr SrcRecBuf, IntPtr Buffer)
        {
            IntPtr RecBuf;
            // Target buffer: the new cache record during cache processing, otherwise the active
            // record.
            if (Self.FDataSet.FInCacheProcessing)
                RecBuf = Self.GetIRecordSet().NewCacheRecBuf;
            else
                RecBuf = Self.FDataSet.ActiveBuffer();
            TFieldDesc FieldDesc = default, RecordSetField = default, DestField = default;
            string ColumnName = default;
            int FieldNo = default;
            bool IsBlank = default;
            TSharedObject Complex = default;
            object CompareValue = default, Value = default;
            Elrevia.Vcl.TField VclField = default;
            TCRRecordSet DestRecordSet = Self.FDataSet.FIRecordSet;
            for (int I = 0, FieldCount = SrcRecordSet.FieldCount; I < FieldCount; I++)
            {
                // Only top-level source fields are copied.
                if (!SrcRecordSet.Fields[I].HasParent())
                {
                    FieldDesc = SrcRecordSet.Fields[I];
                    ColumnName = FieldDesc.Name;
                    RecordSetField = null;
                    // A generated column name may encode the target field index; otherwise the
                    // target is matched by name.
                    FieldNo = Self.FDataSetService.FSQLGenerator.DecodeFieldIndex(ColumnName);
                    if (FieldNo >= 0)
                        RecordSetField = DestRecordSet.Fields[FieldNo];
                    if (RecordSetField == null)
                        RecordSetField = DestRecordSet.FindField(FieldDesc.Name);
                    if (RecordSetField != null)
                    {
                        if ((Elrevia.Delphi.Units.System.GetMetaFromObject(SrcRecordSet) as TData.DataFactory).IsComplexFieldType(FieldDesc.DataType) && (FieldDesc.DataType != 20) && (FieldDesc.DataType != 26) && (FieldDesc.DataType != 23) && (FieldDesc.DataType != 19))
                        {
                            // Complex fields are replaced only for refresh types. The old object
                            // is freed, the source object gains a reference and is stored, and
                            // then the null flag and rollback are set as in ReadBackParamValues.
                            if ((Holder.StatementTypes & (TStatementTypes.stRefresh | TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0)
                            {
                                FieldNo = RecordSetField.FieldNo;
                                DestRecordSet.GetField((ushort)FieldNo, RecBuf, Buffer, ref IsBlank);
                                Complex = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                                Complex?.Free();
                                SrcRecordSet.GetField(FieldDesc.FieldNo, SrcRecBuf, Buffer, ref IsBlank);
                                Complex = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                                Complex.AddRef();
                                DestRecordSet.PutField((ushort)FieldNo, RecBuf, Buffer, false);
                                if (IsBlank)
                                    DestRecordSet.SetNull((ushort)FieldNo, RecBuf, true);
                                if ((FieldDesc.DataType >= 13) && ((FieldDesc.DataType < 15) || (FieldDesc.DataType == 30)))
                                {
                                    if ((Self.FDataSet.State == Elrevia.Vcl.TDataSetState.dsEdit) || (Self.FDataSet.State == Elrevia.Vcl.TDataSetState.dsInsert))
                                        (Complex as TBlob).EnableRollback();
                                }
                            }
                        }
                        else if (FieldDesc.DataType == 19)
                        {
                            // Type 19 keeps a pointer-sized reference at the field offset. It is
                            // copied raw between buffers, freeing the old object, adding a
                            // reference to the new one and copying the null flag.
                            FieldNo = RecordSetField.FieldNo;
                            DestField = DestRecordSet.Fields[FieldNo - 1];
                            Elrevia.Vcl.Units.DBCommon.CopyBuffer(IntPtr.Add(RecBuf, DestField.Offset), Buffer, (uint)IntPtr.Size);
                            Complex = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                            Complex?.Free();
                            IsBlank = SrcRecordSet.GetNull(FieldDesc.FieldNo, SrcRecBuf);
                            DestField = SrcRecordSet.Fields[FieldDesc.FieldNo - 1];
                            Elrevia.Vcl.Units.DBCommon.CopyBuffer(IntPtr.Add(SrcRecBuf, DestField.Offset), Buffer, (uint)IntPtr.Size);
                            Complex = Devart.Dac.Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                            Complex.AddRef();
                            DestField = DestRecordSet.Fields[FieldNo - 1];
                            Elrevia.Vcl.Units.DBCommon.CopyBuffer(Buffer, IntPtr.Add(RecBuf, DestField.Offset), (uint)IntPtr.Size);
                            DestRecordSet.SetNull((ushort)FieldNo, RecBuf, IsBlank);
                        }
                        else
                        {
                            // Scalars under a value-checking lock are compared, not written. The
                            // server value is checked against the record's old value (when
                            // editing, inserting, in set-key state or with cached updates) or its
                            // new value, and a difference raises SRecordChanged. Otherwise the
                            // value is written to the buffer.
                            SrcRecordSet.GetFieldAsVariant(FieldDesc.FieldNo, SrcRecBuf, ref Value);
                            VclField = FindFieldByFieldNo(Self, RecordSetField.FieldNo);
                            if (VclField != null)
                            {
                                if (((Holder.StatementTypes & TStatementTypes.stLock) != 0) && Self.FCheckOnLock && ((Self.FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) == 0))
                                {
                                    if ((Self.FDataSet.State == Elrevia.Vcl.TDataSetState.dsEdit) || (Self.FDataSet.State == Elrevia.Vcl.TDataSetState.dsInsert) || (Self.FDataSet.State == Elrevia.Vcl.TDataSetState.dsSetKey) || Self.FDataSet.CachedUpdates)
                                        CompareValue = VclField.OldValue;
                                    else
                                        CompareValue = VclField.NewValue;

                                    if (!Self.LockCompare(CompareValue, Value))
                                        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.GetResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRecordChanged"), null);
                                }
                                else
                                    DestRecordSet.PutFieldAsVariant(RecordSetField.FieldNo, RecBuf, Value, true);
                            }
                        }
                    }
                }
            }

            // When the last descriptor is of cached kind, the dataset rebuilds its cached values
            // for the buffer.
            if ((DestRecordSet.Fields.Count > 0) && (DestRecordSet.Fields[DestRecordSet.Fields.Count - 1].FieldDescKind == TFieldDescKind.fdkCached))
                Self.FDataSet.DoGetCachedBuffer(RecBuf, IntPtr.Zero);
            // For a refresh outside cache processing, the record is stored unless the refresh runs
            // inside an update. Complex references are then added and flagged in the record info,
            // pairing with FreeRefComplexFields in PerformRefreshRecord.
            if (((Holder.StatementTypes & (TStatementTypes.stRefresh | TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0) && !Self.FDataSet.FInCacheProcessing)
            {
                if (!Self.FRefreshInUpdate)
                    DestRecordSet.PutRecord(RecBuf);
                DestRecordSet.AddRefComplexFields(RecBuf);
                PRecInfo RecInfo = (PRecInfo)IntPtr.Add(RecBuf, Self.FDataSet.FRecInfoOfs);
                RecInfo.RefComplexFields = true;
            }
        }

        private static void ApplyFirstRecord([In] TDADataSetUpdater Self, [In] ref StatementTypesHolder Holder, TCRRecordSet RecordSet, IntPtr Buffer)
        {
            // Applies the helper's first row, if there is one, to the current record.
            IntPtr RecBuf = default;
            RecordSet.AllocRecBuf(ref RecBuf);
            try
            {
                RecordSet.SetToBegin();
                RecordSet.GetNextRecord(RecBuf);
                if (!RecordSet.Eof)
                    ApplyRecordValues(ref Holder, Self, RecordSet, RecBuf, Buffer);
            }
            finally
            {
                Self.GetIRecordSet().FreeRecBuf(RecBuf);
            }
        }

        private static void BuildUpdateKeyFields([In] TDADataSetUpdater Self, [In] Elrevia.Vcl.TField[] KeyFields, out Elrevia.Vcl.TField[] KeyFieldsUQ)
        {
            // Maps each dataset key field to the helper field of the same name; an entry is null
            // where the helper lacks that field.
            if (!((Self.FUpdateQuery is TCustomDADataSet)))
                Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 10222);
            KeyFieldsUQ = new Elrevia.Vcl.TField[KeyFields != null ? KeyFields.Length : 0];
            for (int I = 0; I < KeyFieldsUQ.Length; I++)
                KeyFieldsUQ[I] = (Self.FUpdateQuery as TCustomDADataSet).Fields.FindField(KeyFields[I].FieldName);
        }
        /// <summary>
        /// Class reference for TDADataSetUpdater with a singleton Instance; CreateInstance builds
        /// an updater for a service. Its static constructor also runs the updater's class
        /// constructor.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class DADataSetUpdaterFactory : Elrevia.Delphi.ClassReference
        {
            public static DADataSetUpdaterFactory Instance;
            public static DADataSetUpdaterFactory DADataSetUpdaterTypeInfo => Instance;
            public DADataSetUpdaterFactory()
            {
                FInstanceTypeHandle = typeof(TDADataSetUpdater).TypeHandle;
            }
            static DADataSetUpdaterFactory()
            {
                Instance = new DADataSetUpdaterFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDADataSetUpdater).TypeHandle);
            }
            public virtual object CreateInstance(Devart.Dac.TDataSetService AOwner) { return new TDADataSetUpdater(AOwner); }
        }
    }
}
