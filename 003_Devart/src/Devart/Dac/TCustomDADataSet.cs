/*
 * Ties a data set's SQL, parameters and settings to a record set and command supplied by the
 * connection, and decides when the connection and transaction are taken and given back. Settings
 * live in fields and are pushed through numbered SetProp codes whenever a record set is set or a
 * setting changes, so they survive CheckIRecordSet replacing it. OpenCursor, Prepare and Execute
 * start with BeginConnection: an open keeps the connection while rows remain until CloseCursor,
 * Prepare keeps it until UnPrepare, and Execute gives it back in DoAfterExecute.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// The base of every query and table of the data-access components. The SQL text, its
    /// parameters and macros live in an owned TCustomDASQL (FCommand); the rows come from the
    /// connection's record set (FIRecordSet), whose command is shared with FCommand. Changes are
    /// written back by the data set service's updater, with the update SQL below or generated
    /// statements.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomDADataSet : TMemDataSet
    {
        /// <summary>
        /// Numbered property codes handed to the record set's and command's SetProp by
        /// SetIRecordSet and the setters below; DoAfterExecute reads PropLastInsertId back through
        /// the connection's GetProp.
        /// </summary>
        private const int PropUniDirectional = 20;
        private const int PropFetchRows = 21;
        private const int PropFetchAll = 22;
        private const int PropLongStrings = 25;
        private const int PropFlatBuffers = 27;
        private const int PropExtendedFieldsInfo = 51;
        private const int PropDefaultValues = 52;
        private const int PropFieldsOrigin = 53;
        private const int PropAutoCommit = 5;
        private const int PropQuoteNames = 34;
        private const int PropEnableBCD = 41;
        private const int PropEnableFMTBCD = 42;
        private const int PropLastInsertId = 49;

        /// <summary>
        /// Created by the virtual CreateOptions in the constructor and freed last in Dispose;
        /// SetIRecordSet skips the option settings while it is still null.
        /// </summary>
        protected internal TDADataSetOptions FOptions;
        /// <summary>
        /// Owned by the data set and freed in Dispose; it holds the SQL, parameters and macros, and
        /// is given FICommand so both work on the same server command.
        /// </summary>
        protected internal TCustomDASQL FCommand;
        /// <summary>
        /// The command of the current record set, or null whenever FIRecordSet is null;
        /// SetIRecordSet keeps it and FCommand's copy in step.
        /// </summary>
        protected internal TCRCommand FICommand;
        protected internal TCRRecordSet FIRecordSet;
        /// <summary>
        /// Hides the base field with the typed service; SetDataSetService sets both, and it stays
        /// null when the service is not a TDADataSetService.
        /// </summary>
        protected internal new TDADataSetService FDataSetService;
        protected internal TCustomDAConnection FConnection;
        protected internal TDATransaction FTransaction;
        protected internal TDATransaction FUpdateTransaction;
        protected internal TCustomDAUpdateSQL FUpdateObject;
        /// <summary>
        /// Indexed by (int)TStatementType, one list per statement kind up to stBatchUpdate; the
        /// constructor fills every slot, and ScanMacros, AssignTo, GetUpdateSQLStatementTypes and
        /// Dispose walk them all, so no slot may be null.
        /// </summary>
        protected internal TStrings[] FUpdateSQL;
        protected internal string FKeyFields = "";
        protected internal string FOldKeyFields = "";
        protected internal string FOldTableName = "";
        protected internal string FUpdatingTable = "";
        /// <summary>
        /// Condition that GetFinalSQL adds to the command's SQL with SQLAddWhere; empty adds
        /// nothing.
        /// </summary>
        protected internal string FFilterSQL = "";
        /// <summary>
        /// Empty means no SQL is saved; otherwise it holds the text from before the first AddWhere,
        /// DeleteWhere or SetOrderBy, which RestoreSQL brings back and SetSQLText discards.
        /// </summary>
        protected internal string FBaseSQL = "";
        /// <summary>
        /// Set only by DoAfterExecute after a successful execute; a failed one leaves the previous
        /// count.
        /// </summary>
        protected internal int FRowsAffected;
        protected internal TRefreshOptions FRefreshOptions;
        protected internal TLockMode FLockMode;
        protected internal bool FReadOnly;
        protected internal bool FUniDirectional;
        /// <summary>
        /// Starts at 25 in the constructor; SetFetchRows rejects values below 1.
        /// </summary>
        protected internal int FFetchRows;
        protected internal bool FFetchAll;
        protected internal bool FDebug;
        protected internal bool FLockDebug;
        /// <summary>
        /// True when the component was created while designing; Loaded sets it false.
        /// </summary>
        protected internal bool FDesignCreate;
        protected internal bool FDMLRefresh;
        /// <summary>
        /// Keeps its last value when the connection reports no last insert id.
        /// </summary>
        protected internal long FLastInsertId;
        protected internal bool FAutoCommit;
        protected internal bool FNonBlocking;
        /// <summary>
        /// The Cancel answer of the last BeforeFetch round, false when no handler is set.
        /// </summary>
        protected internal bool FFetchCanceled;
        protected internal TBeforeExecuteEvent FBeforeExecute;
        protected internal TAfterExecuteEvent FAfterExecute;
        protected internal TUpdateExecuteEvent FBeforeUpdateExecute;
        protected internal TUpdateExecuteEvent FAfterUpdateExecute;
        protected internal TBeforeFetchEvent FBeforeFetch;
        protected internal TAfterFetchEvent FAfterFetch;
        /// <summary>Set while an open cursor keeps the connection taken by OpenCursor.</summary>
        private bool FConnectionHeld;

        /// <summary>
        /// Runs the DBAccess unit's class constructor before this class is first used.
        /// </summary>
        static TCustomDADataSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }

        public TCustomDADataSet(System.ComponentModel.Component Owner) : base(Owner)
        {
            FUpdateSQL = new TStrings[(int)TStatementType.stBatchUpdate + 1];
            for (int I = 0; I < FUpdateSQL.Length; I++)
                FUpdateSQL[I] = new TStringList();
            // These defaults live on the data set; SetIRecordSet pushes FFetchRows and the other
            // settings to each record set it is given.
            FFetchRows = 25;
            FAutoCommit = true;
            // CreateOptions and CreateCommand are virtual calls from the constructor, so a
            // descendant's override runs before that descendant's own constructor body and cannot
            // rely on fields it sets there.
            FOptions = CreateOptions();
            CreateCommand();
            FDesignCreate = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
        }

        /// <summary>
        /// The base dispose closes and unprepares through the overrides below while the command
        /// still exists; the command, the update SQL lists and the options are freed after it.
        /// </summary>
        public override void Dispose()
        {
            // Disposed_ makes a second call a no-op.
            if (!Disposed_)
            {
                // Unregisters first, so the connection stops calling ConnectChange on a data set
                // being torn down.
                if (UsedConnection() != null)
                    UsedConnection().UnRegisterClient(this);
                base.Dispose();
                if (FCommand != null)
                {
                    // The back link is cleared before the command is freed, so the command no
                    // longer refers to this data set.
                    FCommand.FDataSet = null;
                    FCommand.Free();
                    FCommand = null;
                }
                for (int I = 0; I < FUpdateSQL.Length; I++)
                    FUpdateSQL[I].Free();
                TObjectHelper.Free(FOptions);
            }
        }

        #region Record set and command

        /// <summary>
        /// Descendants override this to supply their own options class; it is called once, from the
        /// constructor.
        /// </summary>
        protected internal virtual TDADataSetOptions CreateOptions()
        {
            return new TDADataSetOptions(this);
        }

        protected internal virtual void CreateCommand()
        {
            SetCommand(new TCustomDASQL(this));
        }

        /// <summary>
        /// Links the command back to this data set and hands it the current FICommand, which may be
        /// null when no record set exists yet.
        /// </summary>
        protected internal virtual void SetCommand(TCustomDASQL Value)
        {
            FCommand = Value;
            if (FCommand != null)
            {
                FCommand.FDataSet = this;
                FCommand.SetICommand(FICommand);
            }
        }

        /// <summary>
        /// The record set comes from the connection; without a connection the data set has none.
        /// </summary>
        protected internal override void CreateIRecordSet()
        {
            if (UsedConnection() != null)
                SetIRecordSet(UsedConnection().CreateIRecordSet());
            else
                SetIRecordSet(null);
        }

        /// <summary>
        /// Hands every setting kept on the data set to a new record set and its command, and
        /// shares the command with FCommand.
        /// </summary>
        protected internal override void SetIRecordSet(TData Value)
        {
            base.SetIRecordSet(Value);
            // A record set that is not a TCRRecordSet leaves FIRecordSet and FICommand null,
            // though the base still keeps Value.
            FIRecordSet = Value as TCRRecordSet;
            if (FIRecordSet != null)
            {
                FICommand = FIRecordSet.GetCommand();
                FIRecordSet.SetProp(PropUniDirectional, FUniDirectional);
                FIRecordSet.SetProp(PropFetchRows, FFetchRows);
                FIRecordSet.SetProp(PropFetchAll, FFetchAll);
                // Options are pushed only once FOptions exists; a record set given before that
                // gets just the unidirectional and fetch settings.
                if (FOptions != null)
                {
                    FIRecordSet.SetProp(PropLongStrings, FOptions.LongStrings);
                    FIRecordSet.SetProp(PropFlatBuffers, FOptions.FlatBuffers);
                    FIRecordSet.SetProp(PropExtendedFieldsInfo, FOptions.ExtendedFieldsInfo);
                    FIRecordSet.SetProp(PropDefaultValues, FOptions.DefaultValues);
                    FIRecordSet.SetProp(PropFieldsOrigin, FOptions.FieldsOrigin);
                    FIRecordSet.TrimFixedChar = FOptions.TrimFixedChar;
                    FIRecordSet.TrimVarChar = FOptions.TrimVarChar;
                    FIRecordSet.SetEmptyStrToNull = FOptions.SetEmptyStrToNull;
                }
                // Fetch notifications from the record set go through DoOnBeforeFetch and
                // DoOnAfterFetch, so the handlers set on the data set are called.
                FIRecordSet.set_OnBeforeFetch(new TBeforeFetchProc(DoOnBeforeFetch));
                FIRecordSet.set_OnAfterFetch(new TAfterFetchProc(DoOnAfterFetch));
                if (FICommand != null && FOptions != null)
                {
                    FICommand.SetProp(PropQuoteNames, FOptions.QuoteNames);
                    FICommand.SetProp(PropEnableBCD, FOptions.EnableBCD);
                    FICommand.SetProp(PropEnableFMTBCD, FOptions.EnableFMTBCD);
                }
            }
            else
                FICommand = null;
            // Runs for a null Value too, so FCommand never keeps the command of a dropped record
            // set.
            if (FCommand != null)
                FCommand.SetICommand(FICommand);
        }

        /// <summary>
        /// Recreates the record set whenever it is missing or not of the class the connection
        /// asks for, and makes sure the data set service matches the connection.
        /// </summary>
        protected internal void CheckIRecordSet()
        {
            // Example: with no connection RecordSetClass stays null, so any record set is freed
            // and CreateIRecordSet then leaves none.
            ClassReference RecordSetClass = null;
            if (UsedConnection() != null)
                RecordSetClass = UsedConnection().GetIRecordSetClass();
            // IsInstanceOfType returns false for a null FIRecordSet, so with a record set class
            // available a missing record set is always created here.
            if (RecordSetClass == null || !RecordSetClass.InstanceType().IsInstanceOfType(FIRecordSet))
            {
                // The old record set's data is freed before the record set is replaced.
                if (Data != null)
                    FreeIRecordSet();
                SetIRecordSet(null);
                CreateIRecordSet();
            }
            if (UsedConnection() != null)
                CheckDataSetService();
        }

        protected internal override TDataSetService.DataSetServiceFactory GetDataSetServiceClass()
        {
            return TDADataSetService.DADataSetServiceFactory.Instance;
        }

        protected internal override void SetDataSetService(TDataSetService Value)
        {
            base.SetDataSetService(Value);
            FDataSetService = Value as TDADataSetService;
        }

        /// <summary>
        /// Both this and GetCRCursor run CheckIRecordSet first, so reading TablesInfo or Cursor can
        /// replace the record set when the connection's record set class has changed.
        /// </summary>
        protected internal TCRTablesInfo GetTablesInfo()
        {
            CheckIRecordSet();
            return FIRecordSet != null ? FIRecordSet.TablesInfo : null;
        }

        protected internal virtual TCRCursor GetCRCursor()
        {
            CheckIRecordSet();
            return FICommand != null ? FICommand.GetCursor() : null;
        }

        protected internal virtual void SetCRCursor(TCRCursor Value)
        {
            // Setting the cursor already in use does nothing; otherwise the data set closes,
            // unprepares and marks its field definitions stale before the new cursor goes to the
            // command, so the fields are read again from it.
            if (!object.Equals(Value, GetCRCursor()))
            {
                Close();
                UnPrepare();
                FieldDefs.Updated = false;
                CheckIRecordSet();
                if (FICommand != null)
                    FICommand.SetCursor(Value);
            }
        }

        #endregion

        #region Connection and transaction

        /// <summary>
        /// Every connection lookup in this class goes through this virtual method, so a descendant
        /// that overrides it changes which connection is opened, registered and released.
        /// </summary>
        protected internal virtual TCustomDAConnection UsedConnection()
        {
            return FConnection;
        }

        protected internal void SetConnection(TCustomDAConnection Value)
        {
            // Runs when Value differs from either FConnection or UsedConnection, which matters for
            // a descendant whose UsedConnection returns another connection.
            if (!object.Equals(Value, FConnection) || !object.Equals(Value, UsedConnection()))
            {
                if (UsedConnection() != null)
                {
                    // While the component is being read from a stream it is not disconnected, only
                    // unregistered from the old connection.
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
                        Disconnect(true);
                    UsedConnection().UnRegisterClient(this);
                }
                FConnection = Value;
                if (FConnection != null)
                    FConnection.RegisterClient(this, new TConnectChangeEvent(ConnectChange));
                if (FIRecordSet != null)
                    FIRecordSet.SetConnection(FConnection != null ? FConnection.FIConnection : null);
            }
        }

        protected internal virtual void ConnectChange(object Sender, bool Connecting)
        {
            // Only a disconnect matters; a connecting notification is ignored.
            if (!Connecting)
            {
                TCustomDAConnection Con = Sender as TCustomDAConnection;
                // In disconnected mode a record set that can disconnect keeps its rows and lets go
                // only of server resources; in every other case the data set closes and
                // unprepares.
                if (Con != null && Con.Options.DisconnectedMode && FIRecordSet != null && FIRecordSet.CanDisconnect())
                    Disconnect(false);
                else
                    Disconnect(true);
            }
        }

        /// <summary>
        /// With NeedClose the data set closes and unprepares; otherwise only the record set lets
        /// go of its server resources and the rows stay.
        /// </summary>
        protected internal virtual void Disconnect(bool NeedClose = true)
        {
            if (NeedClose)
            {
                Close();
                UnPrepare();
            }
            else if (FIRecordSet != null)
                FIRecordSet.Disconnect();
        }

        protected internal virtual TDATransaction GetTransaction()
        {
            return FTransaction;
        }

        protected internal virtual void SetTransaction(TDATransaction Value)
        {
            if (!object.Equals(FTransaction, Value))
            {
                // The old transaction's free notification is dropped and the new one's added, so
                // Notification clears FTransaction if the transaction component is removed.
                if (FTransaction != null)
                    RemoveFreeNotification(FTransaction);
                FTransaction = Value;
                if (FTransaction != null)
                    FreeNotification(FTransaction);
            }
        }

        protected internal virtual TDATransaction GetUpdateTransaction()
        {
            return FUpdateTransaction;
        }

        protected internal virtual void SetUpdateTransaction(TDATransaction Value)
        {
            if (!object.Equals(FUpdateTransaction, Value))
            {
                // Same bookkeeping as SetTransaction, for the transaction used by updates.
                if (FUpdateTransaction != null)
                    RemoveFreeNotification(FUpdateTransaction);
                FUpdateTransaction = Value;
                if (FUpdateTransaction != null)
                    FreeNotification(FUpdateTransaction);
            }
        }

        /// <summary>
        /// The Transaction property is streamed only when one is set.
        /// </summary>
        protected internal bool IsTransactionStored()
        {
            return FTransaction != null;
        }

        /// <summary>
        /// The data set's own transaction is used only when the connection supports several
        /// transactions; otherwise, and when none is set, the connection's.
        /// </summary>
        protected internal virtual TDATransaction UsedTransaction()
        {
            TDATransaction Result = null;
            TCustomDAConnection Con = UsedConnection();
            if (Con != null)
            {
                if (Con.IsMultipleTransactionsSupported())
                    Result = GetTransaction();
                if (Result == null)
                    Result = Con.UsedTransaction();
            }
            return Result;
        }

        /// <summary>
        /// Example: on a connection without multiple transactions the update transaction is ignored
        /// and the result is UsedTransaction, which is then the connection's own.
        /// </summary>
        protected internal virtual TDATransaction UsedUpdateTransaction()
        {
            TDATransaction Result = null;
            TCustomDAConnection Con = UsedConnection();
            if (Con != null && Con.IsMultipleTransactionsSupported())
                Result = GetUpdateTransaction();
            if (Result == null)
                Result = UsedTransaction();
            return Result;
        }

        /// <summary>
        /// With false the connection is opened with Connect and the transaction started if
        /// inactive; neither is taken, so no EndConnection follows.
        /// </summary>
        protected internal virtual void CheckConnection()
        {
            BeginConnection(false);
        }

        /// <summary>
        /// Makes sure the connection is open, the record set exists and, when several
        /// transactions are supported, that the transaction is active. With NoConnectCheck the
        /// connection and transaction are taken with InternalConnect and GainTransaction and must
        /// be given back with EndConnection.
        /// </summary>
        protected internal virtual void BeginConnection(bool NoConnectCheck = true)
        {
            TCustomDAConnection Con = UsedConnection();
            if (Con == null)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), this);
            if (NoConnectCheck)
                Con.InternalConnect();
            else if (!Con.Connected)
                Con.Connect();
            // The record set is checked after connecting, so its class matches the open
            // connection, and is then pointed at the connection's FIConnection.
            CheckIRecordSet();
            if (FIRecordSet != null)
                FIRecordSet.SetConnection(Con.FIConnection);
            // Without multiple-transaction support no transaction is taken here, and EndConnection
            // makes the same test before releasing one.
            if (Con.IsMultipleTransactionsSupported())
            {
                // A missing transaction reports STransactionNotAssigned through DatabaseError.
                TDATransaction Transaction = UsedTransaction();
                if (Transaction == null)
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:STransactionNotAssigned"), this);
                if (NoConnectCheck)
                    Transaction.GainTransaction();
                else if (!Transaction.Active)
                    Transaction.StartTransaction();
                if (FIRecordSet != null)
                    FIRecordSet.SetTransaction(Transaction.FITransaction);
            }
        }

        /// <summary>
        /// Undoes BeginConnection in reverse order, transaction first and connection last; with no
        /// connection it does nothing.
        /// </summary>
        protected internal virtual void EndConnection()
        {
            TCustomDAConnection Con = UsedConnection();
            if (Con == null)
                return;
            if (Con.IsMultipleTransactionsSupported())
            {
                TDATransaction Transaction = UsedTransaction();
                if (Transaction != null)
                    Transaction.ReleaseTransaction();
            }
            Con.InternalDisconnect();
        }

        #endregion

        #region Opening, preparing and executing

        /// <summary>Descendants build their SQL here before a cursor opens.</summary>
        protected internal virtual void BeforeOpenCursor(bool InfoQuery)
        {
            CheckSQL();
        }

        /// <summary>
        /// Empty here; BeforeOpenCursor, Prepare and Execute call it before the SQL is logged or
        /// its parameters are written.
        /// </summary>
        protected internal virtual void CheckSQL()
        {
        }

        /// <summary>
        /// Opens with the connection taken; a failover during the open restores the connection
        /// and opens again. The connection stays taken while rows remain to be fetched and is
        /// given back when they are all fetched or the cursor closes.
        /// </summary>
        protected internal override void OpenCursor(bool InfoQuery)
        {
            // BeforeOpenCursor runs before anything else, so the SQL is complete before the
            // connection is taken and parameters are written.
            BeforeOpenCursor(InfoQuery);
            TCustomDAConnection Con = UsedConnection();
            if (Con != null)
                Con.PushOperation(TConnLostCause.clOpen, Con.IsFailOverAllowed());
            try
            {
                uint TimeStamp = 0;
                BeginConnection();
                try
                {
                    // An info query only reads the structure: no parameters are written or read
                    // back and nothing is logged.
                    if (!InfoQuery)
                    {
                        FCommand.WriteParams(true);
                        // The SQL is logged when a monitor is registered for the connection's
                        // monitor class or Debug is on, unless FLockDebug is set; the same call is
                        // made again with false after the open, sharing TimeStamp.
                        if (!FLockDebug && (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug))
                            TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, Params, "", ref TimeStamp, true);
                    }
                    // Only a failover raised for the open itself is retried: the connection is
                    // restored and base.OpenCursor runs again, for as many failovers as occur; a
                    // failover with any other cause is rethrown.
                    bool Again;
                    do
                    {
                        Again = false;
                        try
                        {
                            base.OpenCursor(InfoQuery);
                        }
                        catch (EFailOver E)
                        {
                            if (E.FConnLostCause != TConnLostCause.clOpen)
                                throw;
                            UsedConnection().RestoreAfterFailOver();
                            Again = true;
                        }
                    }
                    while (Again);
                    if (!InfoQuery)
                    {
                        // Output parameters are read back only after a real open.
                        FCommand.ReadParams();
                        if (!FLockDebug && (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug))
                            TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, Params, "", ref TimeStamp, false);
                    }
                }
                catch (Exception)
                {
                    // On any failure the connection taken above is given back before the exception
                    // continues.
                    EndConnection();
                    throw;
                }
                // Example: an info query, or a result whose rows are all fetched, gives the
                // connection back at once; a result with rows left keeps it and sets
                // FConnectionHeld, so CloseCursor releases it later.
                if (InfoQuery || Fetched())
                    EndConnection();
                else
                    FConnectionHeld = true;
            }
            finally
            {
                if (Con != null)
                    Con.PopOperation();
            }
        }

        protected internal override void CloseCursor()
        {
            try
            {
                // The finally releases a held connection even when the base close throws; clearing
                // the flag first means a second close releases nothing.
                base.CloseCursor();
            }
            finally
            {
                if (FConnectionHeld)
                {
                    FConnectionHeld = false;
                    EndConnection();
                }
            }
        }

        protected internal override void InternalClose()
        {
            base.InternalClose();
            // An unprepared command whose cursor is still active is set inactive, so Fetched then
            // reports true.
            if (!Prepared && FICommand != null && FICommand.GetCursorState() != TCursorState.csInactive)
                FICommand.SetCursorState(TCursorState.csInactive);
        }

        /// <summary>Prepares once, keeping the connection until UnPrepare.</summary>
        public override void Prepare()
        {
            // A second Prepare is a no-op; the connection taken here is kept on success and given
            // back only on failure or by UnPrepare.
            if (!Prepared)
            {
                uint TimeStamp = 0;
                BeginConnection();
                try
                {
                    CheckSQL();
                    if (!FLockDebug && (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug))
                        TCustomDASQLMonitor.SQLPrepare(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, Params, ref TimeStamp, true);
                    FCommand.WriteParams(false);
                    base.Prepare();
                    if (!FLockDebug && (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug))
                        TCustomDASQLMonitor.SQLPrepare(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, Params, ref TimeStamp, false);
                }
                catch (Exception)
                {
                    EndConnection();
                    throw;
                }
            }
        }

        public override void UnPrepare()
        {
            // Prepared is read before the base call clears it, so EndConnection runs only when
            // Prepare had taken the connection, even if the base call throws.
            bool WasPrepared = Prepared;
            try
            {
                base.UnPrepare();
            }
            finally
            {
                if (WasPrepared)
                    EndConnection();
            }
        }

        protected internal virtual void DoBeforeExecute()
        {
            if (FBeforeExecute != null)
                FBeforeExecute(this);
        }

        /// <summary>
        /// Reads output parameters and the last insert id, settles an auto-committed
        /// transaction, gives back the connection taken by Execute and reports to AfterExecute.
        /// </summary>
        protected internal virtual void DoAfterExecute(bool Result)
        {
            TCustomDAConnection Con = UsedConnection();
            // On failure output parameters are not read and FRowsAffected keeps its previous
            // value.
            if (Result)
            {
                FCommand.ReadParams();
                FRowsAffected = FCommand.RowsAffected;
                object LastInsertId = null;
                // FLastInsertId changes only when the connection reports the property: a null
                // value gives 0, otherwise it is converted, e.g. 42 gives 42.
                if (Con.FIConnection != null && Con.FIConnection.GetProp(PropLastInsertId, ref LastInsertId))
                    FLastInsertId = LastInsertId == null ? 0 : Convert.ToInt64(LastInsertId);
            }
            // Both switches must be on: a connection with AutoCommit and a data set with
            // AutoCommit false gives false.
            bool AutoCommitTransaction = Con.AutoCommit && AutoCommit;
            // In disconnected mode an open connection gets DetectInTransaction with the negation
            // of AutoCommitTransaction, e.g. true when auto-commit is off.
            if (Con.Options.DisconnectedMode && Con.Connected)
                Con.DetectInTransaction(!AutoCommitTransaction);
            if (Con.IsMultipleTransactionsSupported() && UsedTransaction() != null)
                UsedTransaction().AutoCommitTransaction(AutoCommitTransaction);
            // The connection is given back before AfterExecute fires, and this happens for a
            // failed execute too, since Execute calls this method from a finally.
            EndConnection();
            if (FAfterExecute != null)
                FAfterExecute(this, Result);
        }

        /// <summary>Runs the statement through the shared command, restoring after a failover.</summary>
        protected internal virtual void InternalExecute()
        {
            // Descendants override this to run the statement differently; Execute calls it after
            // the parameters are written and before DoAfterExecute.
            FCommand.InternalExecute(1);
        }

        /// <summary>
        /// Executes the SQL. A statement that returns rows leaves the data set open on them.
        /// </summary>
        public virtual void Execute()
        {
            // A call made while the command is still executing returns without doing anything, and
            // an open data set is closed before the statement runs.
            if (Executing())
                return;
            if (Active)
                Close();
            // BeforeExecute fires before the connection is taken and before CheckSQL and
            // WriteParams run.
            DoBeforeExecute();
            uint TimeStamp = 0;
            BeginConnection();
            // Result stays false when any step throws; DoAfterExecute in the finally then still
            // gives the connection back and reports false, and the exception continues.
            bool Result = false;
            try
            {
                CheckSQL();
                if (!FLockDebug && (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug))
                    TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, Params, "", ref TimeStamp, true);
                FCommand.WriteParams(true);
                InternalExecute();
                Result = true;
            }
            finally
            {
                DoAfterExecute(Result);
            }
            // The closing monitor call is reached only after a successful execute.
            if (!FLockDebug && (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug))
                TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, Params, "", ref TimeStamp, false);
            // A statement that returned rows opens the data set, which takes the connection again
            // through OpenCursor.
            if (FIRecordSet != null && FIRecordSet.RowsReturn())
                Open();
        }

        public void ExecSQL()
        {
            Execute();
        }

        public bool Executing()
        {
            return FCommand != null && FCommand.Executing();
        }

        public virtual bool Fetched()
        {
            // With no command there is nothing left to fetch, so this returns true; an inactive
            // cursor counts as fetched too.
            if (FICommand == null)
                return true;
            TCursorState State = FICommand.GetCursorState();
            return (State == TCursorState.csInactive) || (State == TCursorState.csFetched);
        }

        /// <summary>
        /// True only when a record set exists and reports that the statement returns rows.
        /// </summary>
        protected internal virtual bool GetIsQuery()
        {
            return FIRecordSet != null && FIRecordSet.RowsReturn();
        }

        /// <summary>
        /// Stops the fetch first, then the command's execution.
        /// </summary>
        public virtual void BreakExec()
        {
            if (FIRecordSet != null)
                FIRecordSet.BreakFetch();
            if (FICommand != null)
                FICommand.BreakExec();
        }

        /// <summary>Builds the SQL that calls stored procedure Name, through the command.</summary>
        protected internal virtual void InternalCreateProcCall(string Name, bool NeedDescribe, bool IsQuery = false)
        {
            FCommand.InternalCreateProcCall(Name, NeedDescribe, IsQuery);
        }

        /// <summary>Opens to read the structure without keeping the data set's state.</summary>
        protected internal virtual void QuickOpen(ref TQuickOpenInfo Info, bool Refresh = false)
        {
            // The old state goes into Info for Restore; Debug is turned off so the quick open is
            // not logged.
            Info.OldActive = Active;
            Info.OldDebug = Debug;
            Info.OldFetchAll = FetchAll;
            Info.OldFetchRows = FetchRows;
            Debug = false;
            // Example: a closed data set opens with FetchRows 1 and FetchAll false, so only one
            // row is read; an open one is left as is, or refreshed when Refresh is set.
            if (!Active)
            {
                FetchAll = false;
                FetchRows = 1;
                Open();
            }
            else if (Refresh)
                this.Refresh();
        }

        protected internal virtual void Restore([In] TQuickOpenInfo Info, bool RestoreActive = true)
        {
            // A data set that QuickOpen opened is closed again unless RestoreActive is false.
            if (RestoreActive && !Info.OldActive)
                Close();
            // Fetch settings are restored only when closed; a data set left open by RestoreActive
            // false keeps FetchRows 1 and FetchAll false from QuickOpen.
            if (!Active)
            {
                FetchRows = Info.OldFetchRows;
                FetchAll = Info.OldFetchAll;
            }
            Debug = Info.OldDebug;
        }

        protected internal virtual bool DoOpenNext()
        {
            // Descendants override this; here there is never a next result.
            return false;
        }

        protected internal virtual void InternalRefreshQuick(bool CheckDeleted)
        {
            // These updater calls need an open data set, and CheckActive stops them otherwise; the
            // same holds for RefreshRecord, Lock and UnLock.
            CheckActive();
            FDataSetService.FUpdater.PerformRefreshQuick(CheckDeleted);
        }

        public void RefreshRecord()
        {
            CheckActive();
            FDataSetService.FUpdater.PerformRefreshRecord();
            // Resync runs after the refresh, so the record buffers show the refreshed values.
            Resync(default(TResyncMode));
        }

        public void Lock()
        {
            CheckActive();
            FDataSetService.FUpdater.PerformLock();
        }

        public void UnLock()
        {
            CheckActive();
            FDataSetService.FUpdater.PerformUnLock();
        }

        protected internal bool GetFetchAllLocked()
        {
            // True when there is no record set.
            return FIRecordSet == null;
        }

        protected internal virtual bool GetFetchAll()
        {
            return FFetchAll;
        }

        protected internal virtual void SetFetchAll(bool Value)
        {
            // Stored on the data set and also pushed to an existing record set; a later record set
            // gets it from SetIRecordSet.
            if (FFetchAll != Value)
            {
                FFetchAll = Value;
                if (FIRecordSet != null)
                    FIRecordSet.SetProp(PropFetchAll, Value);
            }
        }

        protected internal void SetFetchRows(int Value)
        {
            if (FFetchRows != Value)
            {
                // Only a change is checked: Value 0 raises SInvalidFetchRows, while setting the
                // current value again returns before any check.
                if (Value < 1)
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidFetchRows"), this);
                FFetchRows = Value;
                if (FIRecordSet != null)
                    FIRecordSet.SetProp(PropFetchRows, Value);
            }
        }

        protected internal void SetUniDirectional(bool Value)
        {
            if (FUniDirectional != Value)
            {
                // Changing direction requires a closed data set; setting the same value is allowed
                // while open.
                CheckInactive();
                FUniDirectional = Value;
                if (FIRecordSet != null)
                    FIRecordSet.SetProp(PropUniDirectional, Value);
            }
        }

        /// <summary>
        /// Both this and SetDebug keep the value on the data set and mirror it into the command
        /// when there is one.
        /// </summary>
        protected internal void SetAutoCommit(bool Value)
        {
            FAutoCommit = Value;
            if (FCommand != null)
                FCommand.AutoCommit = Value;
        }

        protected internal void SetDebug(bool Value)
        {
            FDebug = Value;
            if (FCommand != null)
                FCommand.Debug = Value;
        }

        #endregion

        #region Fetch events

        protected internal void DoOnBeforeFetch(out bool Cancel)
        {
            // Cancel starts false, so without a BeforeFetch handler the fetch goes on; the
            // handler's answer is also kept in FFetchCanceled.
            Cancel = false;
            if (FBeforeFetch != null)
                FBeforeFetch(this, ref Cancel);
            FFetchCanceled = Cancel;
        }

        protected internal void DoOnAfterFetch()
        {
            if (FAfterFetch != null)
                FAfterFetch(this);
        }

        #endregion

        #region SQL text

        protected internal TSQLParser.SqlParserClass GetParserClass()
        {
            // The parser comes from the current command's class, else from the connection's
            // command class, else the default parser.
            TCRCommand.CommandFactory CommandClass = FICommand != null ? Elrevia.Delphi.Units.System.GetMetaFromObject(FICommand) as TCRCommand.CommandFactory : null;
            if (CommandClass == null && UsedConnection() != null)
                CommandClass = UsedConnection().GetICommandClass();
            if (CommandClass != null)
                return CommandClass.GetParserClass();
            return TSQLParser.SqlParserClass.Instance;
        }

        protected internal void SetSQL(TStrings Value)
        {
            FCommand.SQL = Value;
        }

        /// <summary>The SQL with macros expanded and the filter condition added.</summary>
        protected internal virtual string GetFinalSQL()
        {
            string Result = FCommand.FinalSQL;
            if (!string.IsNullOrEmpty(FFilterSQL))
                Result = SQLAddWhere(Result, FFilterSQL);
            return Result;
        }

        /// <summary>Macros are taken from the SQL and the update SQL texts.</summary>
        protected internal virtual void ScanMacros(object Sender)
        {
            // The update SQL texts are joined to the main SQL with line breaks, so macros used
            // only in update statements are defined too.
            string AllSQL = FCommand.SQL.Text;
            for (int I = 0; I < FUpdateSQL.Length; I++)
                AllSQL = AllSQL + "\r\n" + FUpdateSQL[I].Text;
            FCommand.Macros.Scan(AllSQL);
        }

        protected internal void AssembleSQL()
        {
            FCommand.AssembleSQL();
        }

        protected internal virtual void SetFilterSQL([In] string Value)
        {
            if (FFilterSQL != Value)
            {
                // Active is read before the change, so a data set that was open is reopened with
                // the new filter.
                bool OldActive = Active;
                FFilterSQL = Value;
                FCommand.ProcessSQLChanged(true, true);
                if (OldActive)
                    Open();
            }
        }

        /// <summary>Keeps the SQL that AddWhere and SetOrderBy change, so it can be restored.</summary>
        protected internal void SaveSQL()
        {
            // Only the first call saves, so after several edits FBaseSQL still holds the text from
            // before the first one.
            if (string.IsNullOrEmpty(FBaseSQL))
                FBaseSQL = SQL.Text;
        }

        protected internal void SetSQLText([In] string Value)
        {
            // FLockScanParams is set for the change and cleared in the finally even when setting
            // the text throws.
            FCommand.FLockScanParams = true;
            try
            {
                FCommand.SQL.Text = Value;
                // Setting the text directly discards any saved SQL, so a later RestoreSQL does
                // nothing.
                FBaseSQL = "";
            }
            finally
            {
                FCommand.FLockScanParams = false;
            }
        }

        /// <summary>
        /// These helpers all use the parser chosen by GetParserClass, so the SQL dialect follows
        /// the current command or connection.
        /// </summary>
        protected internal virtual string SQLGetFrom(string SQLText)
        {
            return Devart.Dac.Units.DBAccess._GetFrom(SQLText, GetParserClass(), false);
        }

        protected internal virtual string SQLAddWhere(string SQLText, string Condition)
        {
            return Devart.Dac.Units.DBAccess._AddWhere(SQLText, Condition, GetParserClass(), false);
        }

        protected internal virtual string SQLDeleteWhere(string SQLText)
        {
            return Devart.Dac.Units.DBAccess._SetWhere(SQLText, "", GetParserClass(), true);
        }

        protected internal virtual string SQLGetWhere(string SQLText)
        {
            return Devart.Dac.Units.DBAccess._GetWhere(SQLText, GetParserClass(), false);
        }

        protected internal virtual string SQLSetOrderBy(string SQLText, string Fields)
        {
            return Devart.Dac.Units.DBAccess._SetOrderBy(SQLText, Fields, GetParserClass());
        }

        protected internal virtual string SQLGetOrderBy(string SQLText)
        {
            return Devart.Dac.Units.DBAccess._GetOrderBy(SQLText, GetParserClass());
        }

        /// <summary>True when the SQL was built by the component rather than given.</summary>
        protected internal virtual bool SQLAutoGenerated()
        {
            return false;
        }

        public void AddWhere(string Condition)
        {
            // Example: with SQL "select * from t", AddWhere("a = 1") saves that text; a second
            // AddWhere("b = 2") adds to the changed SQL but keeps the saved text, and RestoreSQL
            // brings back "select * from t".
            string BaseSQL = SQL.Text;
            SaveSQL();
            // FBaseSQL is kept across the SQL change and put back afterwards, so changing the text
            // cannot lose the saved SQL.
            string OldBaseSQL = FBaseSQL;
            FCommand.FLockScanParams = true;
            try
            {
                SQL.Text = SQLAddWhere(BaseSQL, Condition);
            }
            finally
            {
                FCommand.FLockScanParams = false;
            }
            FBaseSQL = OldBaseSQL;
        }

        public void DeleteWhere()
        {
            string BaseSQL = SQL.Text;
            SaveSQL();
            string OldBaseSQL = FBaseSQL;
            // DeleteWhere and SetOrderBy keep FBaseSQL the same way as AddWhere, without setting
            // FLockScanParams.
            SQL.Text = SQLDeleteWhere(BaseSQL);
            FBaseSQL = OldBaseSQL;
        }

        public void SetOrderBy(string Fields)
        {
            string BaseSQL = SQL.Text;
            SaveSQL();
            string OldBaseSQL = FBaseSQL;
            SQL.Text = SQLSetOrderBy(BaseSQL, Fields);
            FBaseSQL = OldBaseSQL;
        }

        public string GetOrderBy()
        {
            return SQLGetOrderBy(SQL.Text);
        }

        public void RestoreSQL()
        {
            // Nothing happens when no SQL is saved; otherwise the saved text returns and the save
            // is cleared, so a later AddWhere saves afresh.
            if (!string.IsNullOrEmpty(FBaseSQL))
            {
                string OldBaseSQL = FBaseSQL;
                SQL.Text = OldBaseSQL;
                FBaseSQL = "";
            }
        }

        public bool SQLSaved()
        {
            return !string.IsNullOrEmpty(FBaseSQL);
        }

        public TDAParam FindParam(string Value)
        {
            return FCommand.FindParam(Value);
        }

        public TDAParam ParamByName(string Value)
        {
            return FCommand.ParamByName(Value);
        }

        public TMacro FindMacro(string Value)
        {
            return FCommand.FindMacro(Value);
        }

        public TMacro MacroByName(string Value)
        {
            return FCommand.MacroByName(Value);
        }

        #endregion

        #region Update SQL and update handling

        protected internal TStrings GetUpdateSQLIndex(int Index)
        {
            return FUpdateSQL[Index];
        }

        protected internal void SetUpdateSQLIndex(TStatementType StatementType, TStrings Value)
        {
            // The existing list keeps its identity and receives Value's lines through Assign.
            FUpdateSQL[(int)StatementType].Assign(Value);
        }

        /// <summary>The statement kinds that have update SQL set.</summary>
        protected internal TStatementTypes GetUpdateSQLStatementTypes()
        {
            TStatementTypes Result = 0;
            // One bit per statement kind whose text is not blank after Trim, e.g. only insert and
            // delete set gives (1 << stInsert) | (1 << stDelete).
            for (TStatementType I = TStatementType.stQuery; I <= TStatementType.stBatchUpdate; I++)
                if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(FUpdateSQL[(int)I].Text)))
                    Result |= (TStatementTypes)(1 << (int)I);
            return Result;
        }

        protected internal void SetUpdateObject(TCustomDAUpdateSQL Value)
        {
            if (!object.Equals(Value, FUpdateObject))
            {
                // The old object is released only from this data set; its DataSet is cleared only
                // if it still points here.
                if (FUpdateObject != null)
                {
                    RemoveFreeNotification(FUpdateObject);
                    if (object.Equals(FUpdateObject.DataSet, this))
                        FUpdateObject.DataSet = null;
                }
                FUpdateObject = Value;
                if (FUpdateObject != null)
                {
                    // A new object taken from another data set is removed from that one first, so
                    // each update object serves one data set.
                    if (FUpdateObject.DataSet != null && !object.Equals(FUpdateObject.DataSet, this))
                        FUpdateObject.DataSet.UpdateObject = null;
                    FUpdateObject.DataSet = this;
                    FreeNotification(FUpdateObject);
                }
            }
        }

        protected internal bool AssignedBeforeUpdateExecute()
        {
            return FBeforeUpdateExecute != null;
        }

        protected internal void DoBeforeUpdateExecute(TDataSet Sender, TStatementTypes StatementTypes, TDAParams Params)
        {
            if (FBeforeUpdateExecute != null)
                FBeforeUpdateExecute(Sender, StatementTypes, Params);
        }

        protected internal void DoAfterUpdateExecute(TDataSet Sender, TStatementTypes StatementTypes, TDAParams Params)
        {
            if (FAfterUpdateExecute != null)
                FAfterUpdateExecute(Sender, StatementTypes, Params);
        }

        /// <summary>Takes the field's current or old value into Param.</summary>
        protected internal virtual void AssignFieldValue(TDAParam Param, TField Field, bool Old)
        {
            if (Old)
                Param.AssignFieldValue(Field, Field.OldValue);
            else
                Param.AssignFieldValue(Field, Field.Value);
        }

        /// <summary>Gives Param the sub-type of the field it is bound to.</summary>
        protected internal virtual void AssignFieldType(TDAParam Param, TFieldDesc FieldDesc)
        {
            Param.SubDataType = FieldDesc.SubDataType;
        }

        /// <summary>
        /// Takes the value of a field that has no TField (for example an object attribute) from
        /// the active record buffer; objects are handed over as param objects.
        /// </summary>
        protected internal virtual void AssignFieldValue(TDAParam Param, TFieldDesc FieldDesc, bool Old)
        {
            IntPtr RecBuf = IntPtr.Zero;
            // Old values come from the old record buffer, current ones from the active buffer.
            if (Old)
                RecBuf = GetOldRecBuf();
            else
                GetActiveRecBuf(ref RecBuf);
            // Complex field types go over as param objects, except the external string, wide
            // string and byte types and variants, which are read as plain values like every simple
            // type.
            if ((Elrevia.Delphi.Units.System.GetMetaFromObject(Data) as TData.DataFactory).IsComplexFieldType(FieldDesc.DataType)
                && FieldDesc.DataType != MemData.dtExtString && FieldDesc.DataType != MemData.dtExtWideString
                && FieldDesc.DataType != MemData.dtExtVarBytes && FieldDesc.DataType != MemData.dtVariant)
            {
                Param.DataType = GetFieldType(FieldDesc);
                Param.ParamObject = Data.GetObject(FieldDesc.FieldNo, RecBuf);
            }
            else
            {
                object Value = null;
                Data.GetFieldAsVariant(FieldDesc.FieldNo, RecBuf, ref Value);
                Param.DataType = GetFieldType(FieldDesc);
                Param.Value = Value;
            }
        }

        /// <summary>
        /// Returns true here, as NeedDetailRefresh does; descendants override them to leave fields
        /// out of a refresh or to skip detail refreshes.
        /// </summary>
        protected internal virtual bool CanRefreshField(TField Field)
        {
            return true;
        }

        /// <summary>Sets the parameters that link this detail to its master's current record.</summary>
        protected internal void SetMasterParams(TDAParams Params)
        {
            // Without a connected, active master nothing is set.
            if (!IsConnectedToMaster() || !IsMasterDatasetActive())
                return;
            TDataSet Master = MasterSource.DataSet;
            // ExtractFieldName walks each semicolon-separated list from position 1, e.g.
            // MasterFields "ID;CODE" and DetailFields "MASTER_ID" pair ID with MASTER_ID, then
            // stop because the detail list runs out.
            int MasterIndex = 1;
            int DetailIndex = 1;
            while (true)
            {
                string MasterName = Elrevia.Vcl.Units.Db.ExtractFieldName(MasterFields, ref MasterIndex);
                string DetailName = Elrevia.Vcl.Units.Db.ExtractFieldName(DetailFields, ref DetailIndex);
                if (string.IsNullOrEmpty(MasterName) || string.IsNullOrEmpty(DetailName))
                    break;
                TDAParam Param = Params.FindParam(DetailName);
                TField MasterField = Master.FindField(MasterName);
                // A pair whose parameter or master field does not exist is skipped.
                if (Param != null && MasterField != null)
                    Param.AssignField(MasterField);
            }
        }

        protected internal virtual bool NeedDetailRefresh(TDAParam Param, TSharedObject FieldValue)
        {
            return true;
        }

        /// <summary>The TField of a field description, or null when it has none.</summary>
        public TField GetField(TFieldDesc FieldDesc)
        {
            // Linear search over Fields comparing field descriptions; null when none matches.
            for (int I = 0; I < Fields.Count; I++)
                if (GetFieldDesc(Fields[I]) == FieldDesc)
                    return Fields[I];
            return null;
        }

        public virtual TFieldDesc GetFieldDesc([In] int FieldNo)
        {
            // FieldNo counts from 1: GetFieldDesc(1) returns Data.Fields[0].
            return Data.Fields[FieldNo - 1];
        }

        public virtual TFieldDesc GetFieldDesc([In] string FieldName)
        {
            return Data.FieldByName(FieldName);
        }

        public virtual int GetDataType([In] string FieldName)
        {
            return GetFieldDesc(FieldName).DataType;
        }

        /// <summary>
        /// The key fields of the current record (all fields when there is no key) and their values,
        /// as a value array when there are several.
        /// </summary>
        protected internal void GetCurrentKeys(out TField[] KeyFields, out object Values)
        {
            TKeyAndDataFields KeyAndDataFields;
            FDataSetService.GetKeyAndDataFields(out KeyAndDataFields, false);
            TCRFieldDesc[] Descs = KeyAndDataFields.KeyFieldDescs;
            // With no key fields every data field is used as the key.
            if (Descs == null || Descs.Length == 0)
                Descs = KeyAndDataFields.DataFieldDescs;
            int Count = Descs != null ? Descs.Length : 0;
            KeyFields = new TField[Count];
            for (int I = 0; I < Count; I++)
                KeyFields[I] = GetField(Descs[I]);
            // One key gives its value directly, null when it has no TField; otherwise a variant
            // array indexed 0 to Count - 1 holds each value, and with Count 0 the array has bounds
            // 0 to -1.
            if (Count == 1)
                Values = KeyFields[0] != null ? KeyFields[0].Value : null;
            else
            {
                Values = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, Count - 1 }, 12);
                for (int I = 0; I < Count; I++)
                    Elrevia.Vcl.VariantHelper.set_Items(Values, new int[] { I }, KeyFields[I] != null ? KeyFields[I].Value : null);
            }
        }

        protected internal virtual void SetKeyFields([In] string Value)
        {
            if (FKeyFields != Value)
            {
                FKeyFields = Value;
                // Cached key and data field descriptions are dropped so the next update works them
                // out from the new key.
                if (FDataSetService != null)
                {
                    FDataSetService.ClearCachedKeyFieldDescs();
                    FDataSetService.ClearCachedDataFieldDescs();
                }
            }
        }

        protected internal virtual void SetReadOnly(bool Value)
        {
            FReadOnly = Value;
        }

        protected internal virtual void SetUpdatingTable([In] string Value)
        {
            // Unlike SetKeyFields this runs even when the value is unchanged; an open data set
            // also recomputes the updating table index.
            FUpdatingTable = Value;
            if (FDataSetService != null)
            {
                FDataSetService.ClearCachedKeyFieldDescs();
                FDataSetService.ClearCachedDataFieldDescs();
                if (Active)
                    FDataSetService.InitUpdatingTableIdx();
            }
        }

        protected internal void SetRefreshOptions(TRefreshOptions Value)
        {
            FRefreshOptions = Value;
        }

        protected internal void SetLockMode(TLockMode Value)
        {
            FLockMode = Value;
        }

        protected internal override bool GetCanModify()
        {
            // ReadOnly blocks changes whatever the base allows.
            return !FReadOnly && base.GetCanModify();
        }

        #endregion

        #region Component

        protected internal override void Loaded()
        {
            base.Loaded();
            // Cleared once the component has been loaded from its stream.
            FDesignCreate = false;
        }

        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // When a linked component is removed its reference is cleared; the connection goes
            // through the Connection setter, so the usual disconnect and unregister happen, while
            // the update object's field is cleared without touching its DataSet.
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, FConnection))
                    Connection = null;
                else if (object.Equals(AComponent, FTransaction))
                    SetTransaction(null);
                else if (object.Equals(AComponent, FUpdateTransaction))
                    SetUpdateTransaction(null);
                else if (object.Equals(AComponent, FUpdateObject))
                    FUpdateObject = null;
            }
        }

        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TCustomDADataSet)
            {
                TCustomDADataSet D = Dest as TCustomDADataSet;
                // Params and Macros are assigned after SQL.Text, so they end up as the source's
                // whatever the new text produced; Options are copied into the destination's own
                // object.
                D.Connection = Connection;
                D.ParamCheck = ParamCheck;
                D.SQL.Text = SQL.Text;
                D.Params.Assign(Params);
                D.Macros.Assign(Macros);
                for (int I = 0; I < FUpdateSQL.Length; I++)
                    D.FUpdateSQL[I].Assign(FUpdateSQL[I]);
                D.Debug = Debug;
                D.FetchRows = FetchRows;
                D.UniDirectional = UniDirectional;
                D.AutoCommit = AutoCommit;
                D.RefreshOptions = RefreshOptions;
                D.LockMode = LockMode;
                D.KeyFields = KeyFields;
                D.FilterSQL = FilterSQL;
                D.ReadOnly = ReadOnly;
                D.Options.Assign(Options);
            }
            else
                base.AssignTo(Dest);
        }

        /// <summary>
        /// These decide whether Params, Macros and Transaction are written to the stream; the
        /// command decides for the first two.
        /// </summary>
        public bool stored_Params()
        {
            return FCommand.stored_Params();
        }

        public bool stored_Macros()
        {
            return FCommand.stored_Macros();
        }

        public bool stored_Transaction()
        {
            return IsTransactionStored();
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public TCustomDAConnection Connection { get { return FConnection; } set { SetConnection(value); } }

        [Browsable(false)]
        public TDATransaction Transaction { get { return GetTransaction(); } set { SetTransaction(value); } }

        [Browsable(false)]
        public TDATransaction UpdateTransaction { get { return GetUpdateTransaction(); } set { SetUpdateTransaction(value); } }

        /// <summary>
        /// Assigns into the existing options instead of replacing the object, so the instance made
        /// by CreateOptions is kept.
        /// </summary>
        [Browsable(false)]
        public TDADataSetOptions Options { get { return FOptions; } set { FOptions.Assign(value); } }

        /// <summary>
        /// The command's own list, so reading or writing SQL works on the same text FCommand
        /// executes.
        /// </summary>
        [Browsable(false)]
        public TStrings SQL { get { return FCommand.SQL; } set { SetSQL(value); } }

        [Browsable(false)]
        public TDAParams Params { get { return FCommand.Params; } set { FCommand.Params = value; } }

        [Browsable(false)]
        public ushort ParamCount { get { return FCommand.ParamCount; } }

        [Browsable(false)]
        public bool ParamCheck { get { return FCommand.ParamCheck; } set { FCommand.ParamCheck = value; } }

        [Browsable(false)]
        public TMacros Macros { get { return FCommand.Macros; } set { FCommand.Macros = value; } }

        [Browsable(false)]
        public ushort MacroCount { get { return FCommand.MacroCount; } }

        [Browsable(false)]
        public string FinalSQL { get { return GetFinalSQL(); } }

        /// <summary>
        /// The saved SQL while an AddWhere, DeleteWhere or SetOrderBy change is in force; otherwise
        /// the current SQL.
        /// </summary>
        [Browsable(false)]
        public string BaseSQL { get { return string.IsNullOrEmpty(FBaseSQL) ? SQL.Text : FBaseSQL; } }

        [Browsable(false)]
        public string FilterSQL { get { return FFilterSQL; } set { SetFilterSQL(value); } }

        /// <summary>
        /// The update SQL properties are views of FUpdateSQL slots; their setters copy lines into
        /// the existing list.
        /// </summary>
        [Browsable(false)]
        public TStrings SQLInsert { get { return FUpdateSQL[(int)TStatementType.stInsert]; } set { SetUpdateSQLIndex(TStatementType.stInsert, value); } }

        [Browsable(false)]
        public TStrings SQLDelete { get { return FUpdateSQL[(int)TStatementType.stDelete]; } set { SetUpdateSQLIndex(TStatementType.stDelete, value); } }

        [Browsable(false)]
        public TStrings SQLUpdate { get { return FUpdateSQL[(int)TStatementType.stUpdate]; } set { SetUpdateSQLIndex(TStatementType.stUpdate, value); } }

        [Browsable(false)]
        public TStrings SQLRefresh { get { return FUpdateSQL[(int)TStatementType.stRefresh]; } set { SetUpdateSQLIndex(TStatementType.stRefresh, value); } }

        [Browsable(false)]
        public TStrings SQLLock { get { return FUpdateSQL[(int)TStatementType.stLock]; } set { SetUpdateSQLIndex(TStatementType.stLock, value); } }

        [Browsable(false)]
        public TCustomDAUpdateSQL UpdateObject { get { return FUpdateObject; } set { SetUpdateObject(value); } }

        [Browsable(false)]
        public string KeyFields { get { return FKeyFields; } [param: In] set { SetKeyFields(value); } }

        [Browsable(false)]
        public string UpdatingTable { get { return FUpdatingTable; } [param: In] set { SetUpdatingTable(value); } }

        [Browsable(false)]
        public TLockMode LockMode { get { return FLockMode; } set { SetLockMode(value); } }

        [Browsable(false)]
        public TRefreshOptions RefreshOptions { get { return FRefreshOptions; } set { SetRefreshOptions(value); } }

        [Browsable(false)]
        public bool ReadOnly { get { return FReadOnly; } set { SetReadOnly(value); } }

        [Browsable(false)]
        public bool UniDirectional { get { return FUniDirectional; } set { SetUniDirectional(value); } }

        [Browsable(false)]
        public int FetchRows { get { return FFetchRows; } set { SetFetchRows(value); } }

        [Browsable(false)]
        public bool FetchAll { get { return GetFetchAll(); } set { SetFetchAll(value); } }

        [Browsable(false)]
        public bool Debug { get { return FDebug; } set { SetDebug(value); } }

        [Browsable(false)]
        public bool AutoCommit { get { return FAutoCommit; } set { SetAutoCommit(value); } }

        [Browsable(false)]
        public bool DMLRefresh { get { return FDMLRefresh; } set { FDMLRefresh = value; } }

        [Browsable(false)]
        public int RowsAffected { get { return FRowsAffected; } }

        [Browsable(false)]
        public bool IsQuery { get { return GetIsQuery(); } }

        [Browsable(false)]
        public TSQLInfo SQLInfo
        {
            get
            {
                // Like TablesInfo, reading this checks the record set first; without a command it
                // returns DBAccess.DefaultSQLInfo.
                CheckIRecordSet();
                return FICommand != null ? FICommand.SQLInfo : Devart.Dac.Units.DBAccess.DefaultSQLInfo;
            }
        }

        [Browsable(false)]
        public TCRTablesInfo TablesInfo { get { return GetTablesInfo(); } }

        [Browsable(false)]
        public TCRCursor Cursor { get { return GetCRCursor(); } set { SetCRCursor(value); } }

        #endregion

        #region Events

        /// <summary>
        /// The accessors lock the instance; each event holds one handler, so add replaces the
        /// previous handler and remove clears it only when it is the current one.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeforeExecuteEvent get_BeforeExecute() { return FBeforeExecute; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(TBeforeExecuteEvent Value) { FBeforeExecute = Value; }
        [Browsable(false)]
        public event TBeforeExecuteEvent BeforeExecute
        {
            add { set_BeforeExecute(value); }
            remove { if ((object)get_BeforeExecute() == (object)value) set_BeforeExecute(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAfterExecuteEvent get_AfterExecute() { return FAfterExecute; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterExecute(TAfterExecuteEvent Value) { FAfterExecute = Value; }
        [Browsable(false)]
        public event TAfterExecuteEvent AfterExecute
        {
            add { set_AfterExecute(value); }
            remove { if ((object)get_AfterExecute() == (object)value) set_AfterExecute(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TUpdateExecuteEvent get_BeforeUpdateExecute() { return FBeforeUpdateExecute; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeUpdateExecute(TUpdateExecuteEvent Value) { FBeforeUpdateExecute = Value; }
        [Browsable(false)]
        public event TUpdateExecuteEvent BeforeUpdateExecute
        {
            add { set_BeforeUpdateExecute(value); }
            remove { if ((object)get_BeforeUpdateExecute() == (object)value) set_BeforeUpdateExecute(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TUpdateExecuteEvent get_AfterUpdateExecute() { return FAfterUpdateExecute; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterUpdateExecute(TUpdateExecuteEvent Value) { FAfterUpdateExecute = Value; }
        [Browsable(false)]
        public event TUpdateExecuteEvent AfterUpdateExecute
        {
            add { set_AfterUpdateExecute(value); }
            remove { if ((object)get_AfterUpdateExecute() == (object)value) set_AfterUpdateExecute(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeforeFetchEvent get_BeforeFetch() { return FBeforeFetch; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeFetch(TBeforeFetchEvent Value) { FBeforeFetch = Value; }
        [Browsable(false)]
        public event TBeforeFetchEvent BeforeFetch
        {
            add { set_BeforeFetch(value); }
            remove { if ((object)get_BeforeFetch() == (object)value) set_BeforeFetch(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAfterFetchEvent get_AfterFetch() { return FAfterFetch; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterFetch(TAfterFetchEvent Value) { FAfterFetch = Value; }
        [Browsable(false)]
        public event TAfterFetchEvent AfterFetch
        {
            add { set_AfterFetch(value); }
            remove { if ((object)get_AfterFetch() == (object)value) set_AfterFetch(null); }
        }

        #endregion

        [CLSCompliant(false), ComVisible(false)]
        public partial class CustomDataSetFactory : TMemDataSet.MemDataSetFactory
        {
            /// <summary>
            /// Set once by the static constructor; Prototype and Factory return the same object.
            /// </summary>
            public static new CustomDataSetFactory Instance;
            public static CustomDataSetFactory Prototype => Instance;
            public static CustomDataSetFactory Factory => Instance;
            public CustomDataSetFactory()
            {
                FInstanceTypeHandle = typeof(TCustomDADataSet).TypeHandle;
                // FClassParent links this factory to TMemDataSet's factory.
                FClassParent = TMemDataSet.MemDataSetFactory.Instance;
            }
            static CustomDataSetFactory()
            {
                Instance = new CustomDataSetFactory();
                // Instance is set before TCustomDADataSet's class constructor runs.
                RuntimeHelpers.RunClassConstructor(typeof(TCustomDADataSet).TypeHandle);
            }
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                // Each call creates a new data set owned by AOwner.
                return new TCustomDADataSet(AOwner);
            }
        }
    }
}
