/*
 * Wraps one SQL command as a component. It holds the SQL text, parameters and macros, and drives a
 * lower-level command object (FICommand) through prepare, execute and unprepare against a
 * connection. CheckICommand creates that command object lazily from the connection's command
 * class. When a dataset is attached, the dataset's CheckIRecordSet is called instead, and SQL,
 * macros and disconnects are handed to the dataset. A run goes through BeginConnection,
 * WriteParams, CheckSQL and InternalExecute. DoAfterExecute, registered as the command's
 * after-execute handler, reads output parameters back and calls EndConnection. Editing the SQL
 * lines fires SQLChanged, which unprepares, rescans macros and rebuilds parameters. Connection and
 * transaction can come from an owning dataset through UsedConnection and UsedTransaction.
 */
namespace Devart.Dac
{
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac.Units;

    #region TCustomDASQL

    [Elrevia.Delphi.TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomDASQL : System.ComponentModel.Component, IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
    {
        /// <summary>
        /// Set at the end of Dispose so that a second Dispose call skips the teardown.
        /// </summary>
        protected internal bool Disposed_;
        protected internal TAfterExecuteEvent FAfterExecute;
        protected internal bool FAutoCommit;
        protected internal TBeforeExecuteEvent FBeforeExecute;
        protected internal bool FChangeCursor;
        /// <summary>
        /// Explicitly assigned connection; may be null, in which case UsedConnection falls back to
        /// the attached dataset's connection.
        /// </summary>
        protected internal TCustomDAConnection FConnection;
        /// <summary>
        /// When non-null, SQL handling, macro scanning, preparing and disconnecting are handed to
        /// this dataset instead of being done here.
        /// </summary>
        protected internal TCustomDADataSet FDataSet;
        protected internal bool FDebug;
        /// <summary>
        /// True when the component was constructed in the designing state; Loaded clears it once
        /// streaming finishes.
        /// </summary>
        protected internal bool FDesignCreate;
        /// <summary>
        /// Lower-level command that does the database work; null until CreateICommand runs, and
        /// SetICommand pushes this component's settings into it whenever it is replaced.
        /// </summary>
        protected internal TCRCommand FICommand;
        /// <summary>
        /// Filled by DoAfterExecute from connection property 49 after each successful execution.
        /// </summary>
        protected internal long FLastInsertId;
        /// <summary>
        /// Raised while SQL text is rewritten internally (stored procedure calls), so
        /// ProcessSQLChanged skips AssembleSQL and leaves the record set command state alone.
        /// </summary>
        protected internal bool FLockAssembleSQL;
        /// <summary>
        /// When true, Prepare and Execute skip the SQL monitor notifications even if Debug is on.
        /// </summary>
        protected internal bool FLockDebug;
        /// <summary>
        /// Passed to ProcessSQLChanged as LockMacros; while true, SQL edits do not rescan macros.
        /// </summary>
        protected internal bool FLockMacros;
        /// <summary>
        /// When true, AssembleSQL keeps the current Params, and SetICommandSQL raises command
        /// property 32 around SetSQL.
        /// </summary>
        protected internal bool FLockScanParams;
        protected internal TMacros FMacros;
        /// <summary>
        /// Chooses the cursor handling in Execute (SetCursor versus StartWait) and whether
        /// DoAfterExecute calls StopWait.
        /// </summary>
        protected internal bool FNonBlocking;
        protected internal bool FParamCheck;
        protected internal TDAParams FParams;
        protected internal TStrings FSQL;
        /// <summary>
        /// Remembered with the stored procedure name so CheckSQL can rebuild the call with the same
        /// query flag.
        /// </summary>
        protected internal bool FStoredProcIsQuery;
        /// <summary>
        /// Non-empty only while the SQL is a generated stored procedure call; every SQL change
        /// clears it through ProcessSQLChanged, and command property 45 mirrors whether it is
        /// empty.
        /// </summary>
        protected internal string FStoredProcName = "";
        protected internal TDATransaction FTransaction;
        /// <summary>
        /// Moves free-notification registration from the old transaction to the new one, so
        /// Notification can null FTransaction if the transaction component is removed; assigning
        /// the same transaction again does nothing.
        /// </summary>
        internal void SetTransaction(Devart.Dac.TDATransaction Value)
        {
            if (!object.Equals(Value, FTransaction))
            {
                if (FTransaction != null)
                    RemoveFreeNotification(FTransaction);
                FTransaction = Value;
                if (FTransaction != null)
                    FreeNotification(FTransaction);
            };
        }

        internal void SetSQL(Elrevia.Vcl.TStrings Value)
        {
            // Ordinal text comparison; assigning identical text is a no-op, so the SQLChanged
            // handler does not run and a prepared command stays prepared.
            if (Elrevia.Delphi.Units.System.CompareStr(FSQL.Text, Value.Text) != 0)
            {
                // The update bracket groups the whole Assign, and EndUpdate runs in finally, so
                // the list is not left in the updating state if Assign throws.
                FSQL.BeginUpdate();
                try
                {
                    FSQL.Assign(Value);
                }
                finally
                {
                    FSQL.EndUpdate();
                };
            }
        }

        /// <summary>
        /// Reports false when no command object exists yet, rather than failing on a null command.
        /// </summary>
        internal bool GetPrepared()
        {
            bool __result;
            if (FICommand != null)
                __result = FICommand.GetPrepared();
            else
                __result = false;
            return __result;
        }

        /// <summary>
        /// Setting Prepared to true calls Prepare and setting it to false calls UnPrepare; both
        /// return early when the state already matches.
        /// </summary>
        internal void SetPrepared(bool Value)
        {
            if (Value)
                Prepare();
            else
                UnPrepare();
        }

        /// <summary>
        /// Passes Value to FParams.AssignValues, so the existing FParams collection object is kept
        /// rather than replaced.
        /// </summary>
        internal void SetParams(Devart.Dac.TDAParams Value)
        {
            FParams.AssignValues(Value);
        }

        internal ushort GetParamCount()
        {
            ushort __result;
            // The count is truncated to 16 bits; a collection of 65536 parameters would report 0.
            __result = (ushort)FParams.Count;
            return __result;
        }

        internal void SetParamCheck(bool Value)
        {
            // The stored flag keeps the caller's value, but the value pushed to the command is
            // recomputed. It is false only when the caller passed false and the component is not
            // designing. Example: ParamCheck = false at design time stores false in FParamCheck,
            // yet the command receives true and AssembleSQL still runs.
            int __temp1;
            FParamCheck = Value;
            if ((!Value) && (Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == (uint)0)
                __temp1 = 0;
            else
                __temp1 = 1;
            Value = __temp1 != 0;
            // Command property 11 receives the recomputed flag; SetICommand sends the stored
            // FParamCheck under the same property when a new command is attached.
            if (FICommand != null)
                FICommand.SetProp(11, Value);
            // Rebuilding parameters here brings Params up to date with the current SQL as soon as
            // checking is switched on.
            if (Value)
                AssembleSQL();
        }

        [return: Elrevia.Vcl.Variant]
        internal object GetParamValues(string ParamName)
        {
            object __result;
            // Delegates to the parameter collection's ParamValues accessor; the indexer on this
            // class routes here.
            __result = FParams.get_ParamValues(ParamName);
            return __result;
        }

        internal void SetParamValues(string ParamName, [Elrevia.Vcl.Variant] object Value)
        {
            FParams.set_ParamValues(ParamName, Value);
        }

        internal void SetMacros(Devart.Dac.TMacros Value)
        {
            // Copies the given macros into the existing FMacros collection instead of replacing
            // it.
            FMacros.Assign(Value);
        }

        internal ushort GetMacroCount()
        {
            ushort __result;
            __result = (ushort)FMacros.Count;
            return __result;
        }

        /// <summary>
        /// Reads command property 13 and converts it to int; returns 0 when no command object
        /// exists.
        /// </summary>
        internal int GetRowsAffected()
        {
            int __result;
            Object __temp4 = default;
            if (FICommand != null)
            {
                FICommand.GetProp(13, ref __temp4);
                __result = Elrevia.Vcl.VariantHelper.op_Implicit(__temp4);
            }
            else
            {
                __result = 0;
            };
            return __result;
        }

        /// <summary>
        /// Backs stored_Transaction, so a transaction reference is persisted only when one is
        /// assigned.
        /// </summary>
        protected internal bool IsTransactionStored()
        {
            bool __result;
            __result = FTransaction != null;
            return __result;
        }

        /// <summary>
        /// Asks the active connection (explicit or the dataset's) to build a new command; with no
        /// connection, SetICommand(null) leaves FICommand null.
        /// </summary>
        protected internal virtual void CreateICommand()
        {
            if (UsedConnection() != null)
                SetICommand(UsedConnection().CreateICommand());
            else
                SetICommand(null);
        }

        /// <summary>
        /// Frees the current command, if any, and then clears the reference through SetICommand so
        /// no stale pointer remains.
        /// </summary>
        protected internal void FreeICommand()
        {
            FICommand?.Free();
            SetICommand(null);
        }

        /// <summary>
        /// Installs a new command and copies the component's state into it: connection,
        /// transaction, auto-commit, parameter checking, stored procedure flag, callbacks and the
        /// final SQL.
        /// </summary>
        protected internal virtual void SetICommand(Devart.Dac.TCRCommand Value)
        {
            FICommand = Value;
            if (FICommand != null)
            {
                // Connection and transaction are pushed here only for a standalone component; with
                // a dataset attached, they are left untouched on the command.
                if (FDataSet == null)
                {
                    if (FConnection != null)
                        FICommand.SetConnection(FConnection.FIConnection);
                    else
                        FICommand.SetConnection(null);
                    if (FTransaction != null)
                        FICommand.SetTransaction(FTransaction.FITransaction);
                    else
                        FICommand.SetTransaction(null);
                };
                // Command property 5 carries the component's AutoCommit flag; SetAutoCommit keeps
                // it in sync afterwards.
                FICommand.SetProp(5, FAutoCommit);
                // Registers DoAfterExecute, which reads output parameters and ends the connection
                // use started by Execute.
                FICommand.set_AfterExecute(DoAfterExecute);
                // When the owner is a dataset or a connection, that owner is recorded as the
                // command's component; otherwise this component is.
                if (Elrevia.Vcl.TComponentHelper.get_Owner(this) is Devart.Dac.TCustomDADataSet || Elrevia.Vcl.TComponentHelper.get_Owner(this) is Devart.Dac.TCustomDAConnection)
                    FICommand.Component = Elrevia.Vcl.TComponentHelper.get_Owner(this);
                else
                    FICommand.Component = this;
                FICommand.SetProp(11, FParamCheck);
                // Property 45 is true exactly when a stored procedure name is set;
                // SetStoredProcName keeps it current.
                FICommand.SetProp(45, Elrevia.Delphi.Units.System.CompareStr(FStoredProcName, "") != 0);
                FICommand.set_ReadParams(ReadParams);
                // Sending the SQL last means the command already has its connection and flags when
                // it receives the text.
                SetICommandSQL();
            };
        }

        /// <summary>
        /// Ensures FICommand matches the connection's command class. When a dataset is attached,
        /// the dataset's CheckIRecordSet is called instead. Otherwise a missing command, or one of
        /// a different class after a connection change, is freed and recreated.
        /// </summary>
        protected internal void CheckICommand()
        {
            if (FDataSet != null)
                FDataSet.CheckIRecordSet();
            else
            {
                ClassReference __temp1;
                if (UsedConnection() != null)
                    __temp1 = UsedConnection().GetICommandClass();
                else
                    __temp1 = null;
                // A null class or a null FICommand makes the expression null, and `!= true` treats
                // that as a mismatch. With no connection, the command is therefore freed and
                // recreated as null.
                if (__temp1?.InstanceType().IsInstanceOfType(FICommand) != true)
                {
                    FreeICommand();
                    CreateICommand();
                };
            };
        }

        /// <summary>
        /// Virtual factory for the parameter collection; the constructor and AssembleSQL's
        /// temporary copy both use it, so overriding it changes both.
        /// </summary>
        protected internal virtual Devart.Dac.TDAParams CreateParamsObject()
        {
            Devart.Dac.TDAParams __result;
            __result = new Devart.Dac.TDAParams(this);
            return __result;
        }

        /// <summary>
        /// Shared map between field types and the command's numeric data types, used by AssignParam
        /// and AssignParamDesc to translate in both directions.
        /// </summary>
        protected internal virtual Devart.Dac.TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
        {
            Devart.Dac.TDataTypesMap.DataTypesMapFactory __result;
            __result = Devart.Dac.TDataTypesMap.DataTypesMapFactory.Instance;
            return __result;
        }

        protected internal virtual void Loaded()
        {
            // Runs the base component loading first, then marks the component as no longer freshly
            // created at design time.
            TComponentHelper.Loaded(this);
            FDesignCreate = false;
        }

        void Elrevia.Vcl.IComponentHost.Loaded()
        {
            Loaded();
        }

        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
            // Drops the reference when the transaction component goes away; FreeNotification in
            // SetTransaction ensures this notification arrives.
            if (Operation == TOperation.opRemove && object.Equals(AComponent, FTransaction))
                FTransaction = null;
        }

        void Elrevia.Vcl.IComponentHost.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        /// <summary>
        /// Stores the flag and pushes it to the command, if one exists, as property 5.
        /// </summary>
        protected internal void SetAutoCommit(bool Value)
        {
            FAutoCommit = Value;
            if (FICommand != null)
                FICommand.SetProp(5, FAutoCommit);
        }

        protected internal void SetConnection(Devart.Dac.TCustomDAConnection Value)
        {
            // Also proceeds when Value equals FConnection but the effective connection differs.
            // Example: FConnection is null and the dataset supplies connection D; setting null
            // still disconnects and unregisters from D.
            if ((!object.Equals(Value, FConnection)) || (!object.Equals(Value, UsedConnection())))
            {
                if (UsedConnection() != null)
                {
                    // Disconnect first so the prepared command and parameter state are released
                    // while the old connection is still registered.
                    Disconnect();
                    UsedConnection().UnRegisterClient(this);
                };
                FConnection = Value;
                if (FConnection != null)
                {
                    // Registering ConnectChange means a later disconnect of this connection calls
                    // Disconnect on this component.
                    Value.RegisterClient(this, new Elrevia.Vcl.TConnectChangeEvent(ConnectChange));
                    if (FICommand != null)
                        FICommand.SetConnection(FConnection.FIConnection);
                }
                else if (FICommand != null)
                    FICommand.SetConnection(null);
            };
        }

        /// <summary>
        /// Explicit connection first, then the attached dataset's effective connection; null when
        /// neither is available.
        /// </summary>
        protected internal virtual Devart.Dac.TCustomDAConnection UsedConnection()
        {
            Devart.Dac.TCustomDAConnection __result;
            __result = FConnection;
            if (__result == null && FDataSet != null)
                __result = FDataSet.UsedConnection();
            return __result;
        }

        /// <summary>
        /// Unlike the internal paths, this variant opens the connection with Connect if needed and
        /// starts a transaction with StartTransaction rather than gaining one.
        /// </summary>
        protected internal virtual void CheckConnection()
        {
            BeginConnection(false);
        }

        /// <summary>
        /// Makes sure a connection, command and transaction are ready before prepare, execute or a
        /// procedure call. Each such call is balanced by EndConnection: Prepare keeps the
        /// connection until UnPrepare, Execute until DoAfterExecute, and InternalCreateProcCall in
        /// its finally.
        /// </summary>
        protected internal virtual void BeginConnection([System.Runtime.InteropServices.DefaultParameterValue(true)]bool NoConnectCheck)
        {
            Devart.Dac.TCustomDAConnection __temp5;
            Devart.Dac.TDATransaction Transaction__ = default;
            bool NeedRegistration__;
            __temp5 = UsedConnection();
            // Raises a database error with the resource message when no connection can be found;
            // nothing below runs in that case.
            if (__temp5 == null)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), null);
            // With NoConnectCheck, InternalConnect is called unconditionally; otherwise Connect is
            // called only when the connection is not yet connected.
            if (NoConnectCheck)
                __temp5.InternalConnect();
            else if (!__temp5.Connected)
                __temp5.Connect();
            int __temp4;
            // Registration is needed only for a connection borrowed from a dataset that is not yet
            // in the connection's FSQLs list; an explicit connection was already registered by
            // SetConnection.
            if ((FConnection != null) || (__temp5.FSQLs.IndexOf(this) != -1))
                __temp4 = 0;
            else
                __temp4 = 1;
            NeedRegistration__ = __temp4 != 0;
            // The command is checked after connecting, so the connection's command class is
            // available and a null command can be replaced.
            CheckICommand();
            // With several transactions supported, a transaction must resolve, or a database error
            // is raised; internal calls gain it, while CheckConnection starts it if it is
            // inactive.
            if (__temp5.IsMultipleTransactionsSupported())
            {
                Transaction__ = UsedTransaction();
                if (Transaction__ == null)
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:STransactionNotAssigned"), null);
                if (NoConnectCheck)
                    Transaction__.GainTransaction();
                else if (!Transaction__.Active)
                    Transaction__.StartTransaction();
                // The command is bound to the resolved transaction on every BeginConnection, so a
                // transaction changed since the last run takes effect.
                FICommand.SetTransaction(Transaction__.FITransaction);
            };
            if (NeedRegistration__)
            {
                // Registers ConnectChange and binds the command to the borrowed connection, as
                // SetConnection does for an explicit one.
                __temp5.RegisterClient(this, new Elrevia.Vcl.TConnectChangeEvent(ConnectChange));
                FICommand.SetConnection(__temp5.FIConnection);
            };
        }

        /// <summary>
        /// Undoes BeginConnection's hold: releases the transaction when several transactions are
        /// supported, then calls InternalDisconnect on the connection.
        /// </summary>
        protected internal virtual void EndConnection()
        {
            Devart.Dac.TCustomDAConnection Con__;
            Devart.Dac.TDATransaction Transaction__ = default;
            Con__ = UsedConnection();
            if (Con__.IsMultipleTransactionsSupported())
            {
                Transaction__ = UsedTransaction();
                Transaction__.ReleaseTransaction();
            };
            if (Con__ != null)
                Con__.InternalDisconnect();
        }

        protected internal virtual void Disconnect()
        {
            // A standalone component unprepares and disconnects its parameters itself; with a
            // dataset attached, the dataset's Disconnect(true) is called instead.
            if (FDataSet == null)
            {
                UnPrepare();
                Params.Disconnect();
            }
            else
                FDataSet.Disconnect(true);
        }

        protected internal virtual void ConnectChange(object Sender, bool Connecting)
        {
            // Only a disconnect is acted on; a connection being opened needs no work here.
            if (!Connecting)
                Disconnect();
        }

        protected internal virtual Devart.Dac.TDATransaction GetTransaction()
        {
            Devart.Dac.TDATransaction __result;
            __result = FTransaction;
            return __result;
        }

        /// <summary>
        /// Lookup order with several transactions supported: own Transaction, then the dataset's,
        /// then the connection's. Without that support, the connection's transaction is returned
        /// directly. Null when there is no connection.
        /// </summary>
        protected internal virtual Devart.Dac.TDATransaction UsedTransaction()
        {
            Devart.Dac.TDATransaction __result;
            Devart.Dac.TCustomDAConnection Con__;
            Con__ = UsedConnection();
            if (Con__ != null)
            {
                if (Con__.IsMultipleTransactionsSupported())
                {
                    __result = Transaction;
                    if ((__result == null) && (FDataSet != null))
                        __result = FDataSet.UsedTransaction();
                }
                else
                    __result = null;
                if (__result == null)
                    __result = Con__.UsedTransaction();
            }
            else
                __result = null;
            return __result;
        }

        protected internal virtual void InternalPrepare()
        {
            // Parameter descriptors are written without values before Prepare, so the command
            // knows names, types and sizes when it prepares.
            WriteParams(false);
            FICommand.Prepare();
        }

        protected internal virtual void InternalUnPrepare()
        {
            FICommand.Unprepare();
        }

        /// <summary>
        /// Executes the command, retrying after a connection fail-over. The connection's operation
        /// stack is pushed before the loop and popped in finally, so it stays balanced even if the
        /// execution throws.
        /// </summary>
        protected internal virtual void InternalExecute(int Iters)
        {
            bool Repeat__;
            if (UsedConnection() != null)
                UsedConnection().PushOperation(TConnLostCause.clExecute, true);
            try
            {
                do
                {
                    Repeat__ = false;
                    try
                    {
                        FICommand.Execute(Iters);
                    }
                    catch (Devart.Dac.EFailOver exception_)
                    {
                        Devart.Dac.EFailOver E__;
                        Elrevia.Delphi.Units.System.CurrentException = exception_;
                        E__ = exception_;
                        // Only a fail-over whose lost-connection cause is clExecute is recovered:
                        // the connection is restored and the loop runs again. Any other cause is
                        // rethrown, and the finally below pops the operation.
                        if (E__.FConnLostCause == TConnLostCause.clExecute)
                        {
                            UsedConnection().RestoreAfterFailOver();
                            Repeat__ = true;
                        }
                        else
                            throw;
                        // Reached only after a successful restore; the current exception is
                        // cleared before the loop repeats.
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                }
                while (Repeat__);
            }
            finally
            {
                if (UsedConnection() != null)
                    UsedConnection().PopOperation();
            };
        }

        /// <summary>
        /// Builds the SQL text for calling a stored procedure and installs it as this component's
        /// SQL. An empty name raises a database error before any connection work.
        /// </summary>
        protected internal virtual void InternalCreateProcCall(string Name, bool NeedDescribe, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool IsQuery)
        {
            string __temp3;
            if (Elrevia.Delphi.Units.System.CompareStr(Name, "") == 0)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SStoredProcNotDefined"), null);
            BeginConnection(true);
            try
            {
                // With NeedDescribe, the command builds the call and describes the procedure, and
                // Params is rebuilt from the descriptors. Without it, the existing Params are
                // written first, and the call is built from them.
                if (NeedDescribe)
                {
                    __temp3 = FICommand.CreateProcCall(Name, NeedDescribe, IsQuery);
                    CreateParams();
                }
                else
                {
                    WriteParams(false);
                    __temp3 = FICommand.CreateProcCall(Name, NeedDescribe, IsQuery);
                };
                // The lock stops the SQL change handler from rebuilding Params from the generated
                // text, which would replace the parameters just described or written.
                FLockAssembleSQL = true;
                try
                {
                    SQL.Text = __temp3;
                }
                finally
                {
                    FLockAssembleSQL = false;
                }
            }
            finally
            {
                // Releases the connection hold taken above even when building the call fails.
                EndConnection();
            };
            // Set after the SQL assignment, because the change handler clears the stored procedure
            // name; setting it earlier would lose it.
            FStoredProcIsQuery = IsQuery;
            SetStoredProcName(Name);
        }

        /// <summary>
        /// Invokes the BeforeExecute handler, if one is set.
        /// </summary>
        protected internal virtual void DoBeforeExecute()
        {
            if (FBeforeExecute != null)
                FBeforeExecute(this);
        }

        /// <summary>
        /// Runs after the command executes. On success it reads output parameters and the last
        /// insert id. It then settles the cursor, transaction state and connection hold, and
        /// finally raises AfterExecute.
        /// </summary>
        protected internal virtual void DoAfterExecute(bool Result)
        {
            bool AutoCommit__;
            Devart.Dac.TCustomDAConnection Con__;
            Object __temp5 = default;
            Con__ = UsedConnection();
            if (Result)
            {
                // Output values and connection property 49 are read only when Result is true; a
                // failed run leaves FLastInsertId unchanged.
                ReadParams();
                Con__.FIConnection.GetProp(49, ref __temp5);
                FLastInsertId = Elrevia.Vcl.VariantHelper.op_Implicit(__temp5);
            };
            // StopWait is called only when ChangeCursor and NonBlocking are both set.
            if (FChangeCursor && FNonBlocking)
                Devart.Dac.Units.MemData.StopWait();
            int __temp2;
            // Effective auto-commit requires both the connection's and this component's
            // AutoCommit. Example: connection true, component false gives false, so the
            // transaction is left open.
            if ((!Con__.AutoCommit) || (!AutoCommit))
                __temp2 = 0;
            else
                __temp2 = 1;
            AutoCommit__ = __temp2 != 0;
            // In disconnected mode, while still connected, the connection is told whether a
            // transaction remains open (the negation of the effective auto-commit).
            if (Con__.Options.DisconnectedMode && Con__.Connected)
                UsedConnection().DetectInTransaction(!AutoCommit__);
            if (UsedConnection().IsMultipleTransactionsSupported())
                UsedTransaction().AutoCommitTransaction(AutoCommit__);
            // Matches the BeginConnection done in Execute, so AfterExecute handlers run after the
            // connection hold is released.
            EndConnection();
            if (FAfterExecute != null)
                FAfterExecute(this, Result);
        }

        /// <summary>
        /// Parses SQL into a temporary descriptor list and rebuilds the given Params from it; the
        /// descriptor list is freed even if parsing fails. Returns the command's parsed text, which
        /// RenamePrefix may alter.
        /// </summary>
        protected internal virtual string ParseSQL(string SQL, Devart.Dac.TDAParams Params, [System.Runtime.InteropServices.DefaultParameterValue("")]string RenamePrefix)
        {
            string __result;
            Devart.Dac.TParamDescs ParamDescs__ = default;
            CheckICommand();
            ParamDescs__ = new Devart.Dac.TParamDescs();
            try
            {
                __result = FICommand.ParseSQL(SQL, ParamDescs__, true, RenamePrefix);
                CreateParams(Params, ParamDescs__);
            }
            finally
            {
                ParamDescs__.Free();
            };
            return __result;
        }

        /// <summary>
        /// Handler attached to FSQL.OnChange by the constructor; it passes the macro lock and the
        /// global base-SQL setting through.
        /// </summary>
        protected internal void SQLChanged(object Sender)
        {
            ProcessSQLChanged(FLockMacros, Devart.Dac.Units.DBAccess.BaseSQLOldBehavior);
        }

        /// <summary>
        /// Invalidates everything that depended on the old SQL, then rescans macros, rebuilds
        /// parameters and clears the stored procedure name unless locked. A standalone component
        /// only unprepares.
        /// </summary>
        protected internal void ProcessSQLChanged(bool LockMacros, bool SaveBaseSQL)
        {
            TCRCommand Command__;
            if (FDataSet == null)
                UnPrepare();
            else
            {
                // Unless the base SQL is to be kept, the dataset's FBaseSQL is cleared.
                if (!SaveBaseSQL)
                    FDataSet.FBaseSQL = "";
                // The dataset is closed and unprepared, and its field definitions are marked
                // stale, so the next open re-reads the structure for the new SQL.
                FDataSet.Close();
                FDataSet.UnPrepare();
                FDataSet.FieldDefs.Updated = false;
                // Skipped during internal rewrites; otherwise the record set's command cursor is
                // made inactive, and its command type is reset to unknown so it is determined
                // afresh.
                if ((!FLockAssembleSQL) && (FDataSet.Data is TCRRecordSet))
                {
                    Command__ = (FDataSet.Data as TCRRecordSet).GetCommand();
                    if (Command__ != null)
                        Command__.SetCursorState(TCursorState.csInactive);
                    (FDataSet.Data as TCRRecordSet).CommandType = TCommandType.ctUnknown;
                };
                FDataSet.FOldTableName = "";
                FDataSet.FOldKeyFields = "";
            };
            // Macros are rescanned before AssembleSQL, so the final SQL sent to the command uses
            // the new macro list.
            if (!LockMacros)
                ScanMacros();
            if (!FLockAssembleSQL)
                AssembleSQL();
            // Any SQL change drops the stored procedure name; InternalCreateProcCall and CheckSQL
            // set it again after their own writes.
            SetStoredProcName("");
        }

        protected internal virtual void ScanMacros()
        {
            // A standalone component scans its own SQL text; with a dataset attached, the
            // dataset's scanner runs instead.
            if (FDataSet == null)
                FMacros.Scan(FSQL.Text);
            else
                FDataSet.ScanMacros(null);
        }

        /// <summary>
        /// Returns the SQL text with trailing characters of code 32 or below removed, then expands
        /// macros, if any exist. Example: "SELECT 1\r\n" has length 10; the loop stops at 8 and
        /// yields "SELECT 1". Null text becomes an empty string.
        /// </summary>
        protected internal virtual string GetFinalSQL()
        {
            string __result;
            int I__;
            __result = FSQL.Text;
            I__ = __result?.Length ?? 0;
            for (; (I__ > 0) && (__result[I__ - 1] <= 32); )
                --I__;
            if (__result == null)
                __result = string.Empty;
            if (I__ > __result.Length)
                __result = __result.PadRight(I__);
            else
                __result = __result.Substring(0, I__);
            if (FMacros.Count > 0)
                FMacros.Expand(ref __result);
            return __result;
        }

        /// <summary>
        /// Sends the final SQL to the command: this component's own text, or the dataset's when one
        /// is attached. An empty line list sends an empty string.
        /// </summary>
        protected internal void SetICommandSQL()
        {
            string __temp1;
            __temp1 = "";
            if (FDataSet == null)
            {
                if (SQL.Count > 0)
                    __temp1 = FinalSQL;
            }
            else if (FDataSet.SQL.Count > 0)
                __temp1 = FDataSet.FinalSQL;
            // With the scan lock set, command property 32 is raised only around SetSQL and cleared
            // in finally, so an exception cannot leave it set.
            if (FLockScanParams)
            {
                FICommand.SetProp(32, true);
                try
                {
                    FICommand.SetSQL(__temp1);
                }
                finally
                {
                    FICommand.SetProp(32, false);
                };
            }
            else
                FICommand.SetSQL(__temp1);
        }

        /// <summary>
        /// Brings the command's SQL and, when parameter checking applies, the Params collection up
        /// to date with the current text.
        /// </summary>
        protected internal virtual void AssembleSQL()
        {
            Devart.Dac.TDAParams TempParams__ = default;
            Devart.Dac.TCRCommand OldICommand__;
            OldICommand__ = FICommand;
            CheckICommand();
            // If CheckICommand replaced the command, SetICommand has already sent the SQL, so it
            // is sent here only when the command is unchanged.
            if (object.Equals(FICommand, OldICommand__))
                SetICommandSQL();
            // Parameters are rebuilt when ParamCheck is on or the component is designing, unless
            // the scan lock is set.
            if (ParamCheck || (Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != (uint)0)
            {
                if (!FLockScanParams)
                {
                    // A temporary copy keeps the user's values while Params is rebuilt from the
                    // command's descriptors; AssignValues then carries matching values back, and
                    // the copy is cleared and freed even on failure.
                    TempParams__ = CreateParamsObject();
                    try
                    {
                        TempParams__.Assign(FParams);
                        CreateParams();
                        FParams.AssignValues(TempParams__);
                    }
                    finally
                    {
                        TempParams__.Clear();
                        TempParams__.Free();
                    };
                }
            }
        }

        /// <summary>
        /// Base implementation never asks CheckSQL to regenerate a stored procedure call;
        /// descendants can override it.
        /// </summary>
        protected internal virtual bool NeedRecreateProcCall()
        {
            bool __result;
            __result = false;
            return __result;
        }

        /// <summary>
        /// Before execution, regenerates a stored procedure call when a descendant requires it.
        /// Only a single iteration with a stored procedure name set qualifies. If the command's SQL
        /// changed as a result, the component is unprepared, its text replaced and re-prepared.
        /// </summary>
        protected internal virtual void CheckSQL([System.Runtime.InteropServices.DefaultParameterValue(1)]int Iters)
        {
            string SQL__, StoredProcSQL__;
            bool Prepared__;
            // Captured before CreateProcCall, which may change the command's SQL; comparing
            // afterwards shows whether anything changed.
            SQL__ = FICommand.SQL;
            StoredProcSQL__ = "";
            Prepared__ = Prepared;
            if ((Iters == 1) && (Elrevia.Delphi.Units.System.CompareStr(FStoredProcName, "") != 0) && NeedRecreateProcCall())
                StoredProcSQL__ = FICommand.CreateProcCall(FStoredProcName, false, FStoredProcIsQuery);
            if (Elrevia.Delphi.Units.System.CompareStr(FICommand.SQL, SQL__) != 0)
            {
                // The prepared state is taken before any change, so it is restored only if it was
                // prepared on entry; the dataset's Prepare and UnPrepare are used when one is
                // attached.
                if (Prepared__)
                {
                    if (FDataSet == null)
                        UnPrepare();
                    else
                        FDataSet.UnPrepare();
                };
                if (Elrevia.Delphi.Units.System.CompareStr(StoredProcSQL__, "") != 0)
                {
                    FLockAssembleSQL = true;
                    try
                    {
                        // Written under FLockAssembleSQL so the change handler does not rebuild
                        // Params from the generated call.
                        SQL.Text = StoredProcSQL__;
                    }
                    finally
                    {
                        FLockAssembleSQL = false;
                    }
                };
                if (Prepared__)
                {
                    if (FDataSet == null)
                        Prepare();
                    else
                        FDataSet.Prepare();
                };
            };
        }

        /// <summary>
        /// Base assumption that input/output parameters are supported; AssignParam and ReadParams
        /// treat unknown-direction parameters differently when this returns false.
        /// </summary>
        protected internal virtual bool IsInOutParamSupported()
        {
            bool __result;
            __result = true;
            return __result;
        }

        /// <summary>
        /// Base default: EOL conversion is not applied to plain blobs, only to memo and CLOB types.
        /// </summary>
        protected internal virtual bool NeedConvertEOLForBlob()
        {
            bool __result;
            __result = false;
            return __result;
        }

        /// <summary>
        /// Copies a parameter's metadata into a command descriptor, mapping the field type through
        /// the data types map. For string and byte types with no size set, the size is derived from
        /// the value or a connection default.
        /// </summary>
        protected internal virtual void AssignParam(Devart.Dac.TParamDesc ParamDesc, Devart.Dac.TDAParam Param)
        {
            Object __temp1 = default;
            int LSize__;
            ParamDesc.SetName(Param.Name);
            ParamDesc.SetDataType((ushort)GetDataTypesMap().GetDataType(Param.DataType));
            ParamDesc.SetSubDataType(Param.SubDataType);
            ParamDesc.SetNational(Param.National);
            ParamDesc.SetParamType((TParamDirection)Param.ParamType);
            ParamDesc.SetIsBound(Param.Bound);
            LSize__ = Param.Size;
            switch (Param.DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftBytes:
                case TFieldType.ftVarBytes:
                case TFieldType.ftFixedChar:
                case TFieldType.ftWideString:
                case (TFieldType)52:
                    // Only string and byte types with Size 0 get a derived size; every other type,
                    // or a set Size, keeps Param.Size.
                    if (Param.Size == 0)
                    {
                        // The value determines the size only for input parameters, and for
                        // unknown-direction ones when input/output parameters are not supported.
                        if ((Param.ParamType == TParamType.ptInput) || ((Param.ParamType == TParamType.ptUnknown) && (!IsInOutParamSupported())))
                        {
                            // A variant of type 8209 takes its size from the array's upper bound
                            // plus one; example: bound 9 gives 10.
                            if (Elrevia.Vcl.Units.Variants.VarType(Param.Value) == 8209)
                                LSize__ = Elrevia.Vcl.Units.Variants.VarArrayHighBound(Param.Value, 1) + 1;
                            else if (Elrevia.Vcl.Units.Variants.VarIsStr(Param.Value))
                            {
                                // A string value is measured by its ANSI byte count; example:
                                // "abc" gives 3. A null byte array gives 0.
                                byte[] __temp0 = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.Variants.VarToStr(Param.Value));
                                int __temp2;
                                if (__temp0 == null)
                                    __temp2 = 0;
                                else
                                    __temp2 = __temp0.Length;
                                LSize__ = __temp2;
                            };
                        };
                        // If no size could be derived, connection property 40 supplies the size.
                        if (LSize__ == 0)
                        {
                            UsedConnection().FIConnection.GetProp(40, ref __temp1);
                            LSize__ = Elrevia.Vcl.VariantHelper.op_Implicit(__temp1);
                        };
                    };
                    break;
            }
            ParamDesc.SetSize(LSize__);
        }

        /// <summary>
        /// Copies a parameter's value into a command descriptor. Object parameters hand over their
        /// native object after EOL handling or clearing; scalar parameters copy the value only for
        /// input-capable directions.
        /// </summary>
        protected internal virtual void AssignParamValue(Devart.Dac.TParamDesc ParamDesc, Devart.Dac.TDAParam Param)
        {
            Object LValue__;
            TSharedObject LObject__ = default;
            TBlob LBlob__;
            bool LRollback__;
            byte[] PreVar__;
            Elrevia.Delphi.AnsiString LAnsiValue__;
            if (Param.IsObjectDataType())
            {
                LObject__ = Param.GetNativeParamObject();
                switch (Param.ParamType)
                {
                    case TParamType.ptUnknown:
                    case TParamType.ptInput:
                    case TParamType.ptInputOutput:
                        // With ConvertEOL on the connection, carriage returns are removed from
                        // memo and CLOB objects, and from plain blobs only when
                        // NeedConvertEOLForBlob allows it.
                        if (UsedConnection().ConvertEOL)
                        {
                            switch (Param.DataType)
                            {
                                case TFieldType.ftMemo:
                                case TFieldType.ftOraClob:
                                    LBlob__ = (LObject__ as TBlob);
                                    // Rollback is switched off during RemoveCR and restored in
                                    // finally, so the edit is not recorded as undoable and the
                                    // flag survives an exception.
                                    LRollback__ = LBlob__.RollbackEnabled;
                                    LBlob__.RollbackEnabled = false;
                                    try
                                    {
                                        LBlob__.RemoveCR();
                                    }
                                    finally
                                    {
                                        LBlob__.RollbackEnabled = LRollback__;
                                    };
                                    break;
                                case TFieldType.ftBlob:
                                    if (NeedConvertEOLForBlob())
                                    {
                                        LBlob__ = (LObject__ as TBlob);
                                        LRollback__ = LBlob__.RollbackEnabled;
                                        LBlob__.RollbackEnabled = false;
                                        try
                                        {
                                            LBlob__.RemoveCR();
                                        }
                                        finally
                                        {
                                            LBlob__.RollbackEnabled = LRollback__;
                                        }
                                    };
                                    break;
                            }
                        };
                        break;
                    // Output and result blob objects are freed and emptied, so they receive fresh
                    // data after execution.
                    default:
                        switch (Param.DataType)
                        {
                            case TFieldType.ftBlob:
                            case TFieldType.ftMemo:
                            case TFieldType.ftOraBlob:
                            case TFieldType.ftOraClob:
                                (LObject__ as TBlob).FreeBlob();
                                (LObject__ as TBlob).Clear();
                                break;
                        }
                        break;
                }
                // The object and null flag are set for every direction, so the command always
                // holds the parameter's current object.
                ParamDesc.SetObject(LObject__);
                ParamDesc.SetNull(Param.IsNull);
            }
            else
            {
                ParamDesc.SetConvertEOL(UsedConnection().ConvertEOL);
                switch (Param.ParamType)
                {
                    case TParamType.ptUnknown:
                    case TParamType.ptInput:
                    case TParamType.ptInputOutput:
                        // Output and result directions send no scalar value; only input, unknown
                        // and input/output ones reach this branch.
                        LValue__ = Param.Value;
                        // Date values lose their fractional part before being sent; example:
                        // 45000.75 becomes 45000. Empty and null values are left as they are.
                        if ((Param.DataType == TFieldType.ftDate) && (!Elrevia.Vcl.Units.Variants.VarIsEmpty(LValue__)) && (!Elrevia.Vcl.Units.Variants.VarIsNull(LValue__)))
                            LValue__ = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Delphi.Units.System.Int(Elrevia.Vcl.VariantHelper.op_Implicit(LValue__)));
                        // For descriptor data types 21 and 22, a string value is sent as bytes:
                        // converted to ANSI, back to a string, then encoded with the system
                        // default encoding.
                        if ((ParamDesc.GetDataType() == 21) || (ParamDesc.GetDataType() == 22))
                            if (Elrevia.Vcl.Units.Variants.VarIsStr(LValue__))
                            {
                                LAnsiValue__ = Elrevia.Vcl.VariantHelper.op_Implicit(LValue__);
                                PreVar__ = System.Text.Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiToString(LAnsiValue__.Data));
                                LValue__ = Elrevia.Vcl.Units.Variants.Unassigned();
                                LValue__ = Elrevia.Vcl.VariantHelper.op_Implicit(PreVar__);
                            };
                        ParamDesc.SetValue(Elrevia.Vcl.Units.Variants.Unassigned());
                        ParamDesc.SetValue(LValue__);
                        break;
                }
            };
        }

        protected internal virtual void AssignParamDesc(Devart.Dac.TDAParam Param, Devart.Dac.TParamDesc ParamDesc)
        {
            Param.Name = ParamDesc.GetName();
            Param.DataType = (GetDataTypesMap().GetFieldType(ParamDesc.GetDataType()));
            Param.ParamType = (TParamType)ParamDesc.GetParamType();
            Param.Size = ParamDesc.GetSize();
        }

        /// <summary>
        /// Reverse of AssignParamValue. With ConvertEOL, CRs are added back to memo and CLOB
        /// results, and to blob results only when NeedConvertEOLForBlob allows it. The null flag is
        /// copied for object types other than blobs. Scalar values are copied directly.
        /// </summary>
        protected internal virtual void AssignParamDescValue(Devart.Dac.TDAParam Param, Devart.Dac.TParamDesc ParamDesc)
        {
            TBlob LBlob__;
            bool LRollback__;
            if (Param.IsObjectDataType())
            {
                switch (Param.DataType)
                {
                    case TFieldType.ftBlob:
                    case TFieldType.ftMemo:
                    case TFieldType.ftOraClob:
                        if (UsedConnection().ConvertEOL && ((Param.DataType != TFieldType.ftBlob) || NeedConvertEOLForBlob()))
                        {
                            // The parameter's own object is edited with rollback disabled, and the
                            // flag is restored in finally, mirroring the RemoveCR path in
                            // AssignParamValue.
                            LBlob__ = (Param.ParamObject as TBlob);
                            LRollback__ = LBlob__.RollbackEnabled;
                            LBlob__.RollbackEnabled = false;
                            try
                            {
                                LBlob__.AddCR();
                            }
                            finally
                            {
                                LBlob__.RollbackEnabled = LRollback__;
                            }
                        };
                        break;
                }
                if (!Param.IsBlobDataType())
                    Param.SetIsNull(ParamDesc.GetNull());
            }
            else
            {
                // The descriptor's EOL setting is refreshed before GetValue, so the value is read
                // with the connection's current ConvertEOL setting.
                ParamDesc.SetConvertEOL(UsedConnection().ConvertEOL);
                Param.Value = ParamDesc.GetValue();
            }
        }

        /// <summary>
        /// Rebuilds FParams from the command's current descriptors.
        /// </summary>
        protected internal virtual void CreateParams()
        {
            CreateParams(FParams, FICommand.Params);
        }

        /// <summary>
        /// Clears the target and adds one parameter per descriptor in order, inside an update
        /// bracket; an empty descriptor list leaves an empty collection.
        /// </summary>
        protected internal virtual void CreateParams(Devart.Dac.TDAParams Params, Devart.Dac.TParamDescs ParamDescs)
        {
            int I__;
            Params.BeginUpdate();
            try
            {
                Params.Clear();
                for (int __index0 = 0, __iterEnd0 = ParamDescs.Count - 1; __index0 <= __iterEnd0; __index0++)
                {
                    I__ = __index0;
                    AssignParamDesc((Devart.Dac.TDAParam)Params.Add(), ParamDescs[I__]);
                }
            }
            finally
            {
                Params.EndUpdate();
            }
        }

        /// <summary>
        /// Synchronises command descriptors with Params before prepare or execute. User-edited
        /// named parameters are matched by name, others by position, and missing descriptors are
        /// added. Values are copied only when WriteValue is true.
        /// </summary>
        protected internal virtual void WriteParams([System.Runtime.InteropServices.DefaultParameterValue(true)]bool WriteValue)
        {
            Devart.Dac.TParamDesc ParamDesc__ = default;
            Devart.Dac.TDAParam Param__;
            int I__;
            for (int __index0 = 0, __iterEnd0 = Params.Count - 1; __index0 <= __iterEnd0; __index0++)
            {
                Param__ = Params[I__ = __index0];
                // Name matching applies only while the collection's change type is ctUsers;
                // generated parameters are paired by index.
                if ((Params.FParamsChangeType == TParamsChangeType.ctUsers) && (Elrevia.Delphi.Units.System.CompareStr(Param__.Name, "") != 0))
                    ParamDesc__ = FICommand.FindParam(Param__.Name);
                else if (I__ < FICommand.GetParamCount())
                    ParamDesc__ = FICommand.GetParam(I__);
                else
                    ParamDesc__ = null;
                if (ParamDesc__ == null)
                    ParamDesc__ = FICommand.AddParam();
                AssignParam(ParamDesc__, Param__);
                if (WriteValue)
                    AssignParamValue(ParamDesc__, Param__);
            };
            // When parameters were not user-edited, surplus descriptors are deleted from the end.
            // Example: 3 parameters and 5 descriptors delete indexes 4 and then 3.
            if (Params.FParamsChangeType != TParamsChangeType.ctUsers)
                for (; Params.Count < FICommand.GetParamCount(); )
                    FICommand.DeleteParam(FICommand.GetParamCount() - 1);
            // The change type is reset, so the next call pairs by position unless the user edits
            // Params again.
            Params.FParamsChangeType = TParamsChangeType.ctGenerated;
        }

        /// <summary>
        /// Copies output values from the command's descriptors back into Params after execution.
        /// Command property 43 gates this and is cleared afterwards, so a second call reads
        /// nothing.
        /// </summary>
        protected internal virtual void ReadParams()
        {
            Devart.Dac.TDAParam Param__;
            int I__;
            Devart.Dac.TParamDesc ParamDesc__ = default;
            Object __temp8 = default;
            if (FICommand == null)
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 12614);
            FICommand.GetProp(43, ref __temp8);
            if (Elrevia.Vcl.VariantHelper.op_Implicit(__temp8))
            {
                for (int __index0 = 0, __iterEnd0 = FParams.Count - 1; __index0 <= __iterEnd0; __index0++)
                {
                    Param__ = Params[I__ = __index0];
                    // Input parameters are skipped. Unknown-direction ones are read only if
                    // input/output parameters are supported, matching the rule in AssignParam.
                    if (Param__.ParamType != TParamType.ptInput)
                        if ((IsInOutParamSupported()) || (Param__.ParamType != TParamType.ptUnknown))
                        {
                            // Descriptors are read by position, so this relies on Params and the
                            // command descriptors being in the same order, as WriteParams
                            // arranges.
                            ParamDesc__ = FICommand.GetParam(I__);
                            if (ParamDesc__ != null)
                                AssignParamDescValue(Param__, ParamDesc__);
                        }
                }
                FICommand.SetProp(43, false);
            }
        }

        /// <summary>
        /// Reshapes Params to match the command's descriptors by position: existing entries are
        /// overwritten, missing ones added and extras freed from the end. Example: 4 parameters and
        /// 2 descriptors overwrite indexes 0 and 1, then free 3 and 2.
        /// </summary>
        protected internal void UpdateParams()
        {
            Devart.Dac.TDAParam Param__;
            int I__;
            Params.BeginUpdate();
            try
            {
                for (int __index0 = 0, __iterEnd0 = FICommand.Params.Count - 1; __index0 <= __iterEnd0; __index0++)
                {
                    I__ = __index0;
                    if (I__ < Params.Count)
                        Param__ = Params[I__];
                    else
                        Param__ = (Devart.Dac.TDAParam)Params.Add();
                    AssignParamDesc(Param__, FICommand.Params[I__]);
                }
                for (int __index2 = Params.Count - 1, __iterEnd2 = FICommand.Params.Count; __index2 >= __iterEnd2; __index2--)
                    Params[I__ = __index2].Free();
            }
            finally
            {
                Params.EndUpdate();
            }
        }

        /// <summary>
        /// The loop does not stop at the first match, so with several result parameters the last
        /// one is returned; null when there is none.
        /// </summary>
        protected internal virtual Devart.Dac.TDAParam FindResultParam()
        {
            Devart.Dac.TDAParam __result;
            int I__;
            __result = null;
            for (int __index0 = 0, __iterEnd0 = Params.Count - 1; __index0 <= __iterEnd0; __index0++)
            {
                I__ = __index0;
                if (Params[I__].ParamType == TParamType.ptResult)
                    __result = Params[I__];
            }
            return __result;
        }

        /// <summary>
        /// Adds four custom streamed properties. Parameter and macro data are written when they
        /// differ from an ancestor, or, with no ancestor, when non-empty. The procedure name is
        /// written when set; the query flag when true.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            Devart.Dac.FilerHolderB Holder__;
            Holder__.Filer = Filer;
            Elrevia.Vcl.TComponentHelper.DefineProperties(this, Holder__.Filer);
            Holder__.Filer.DefineProperty("ParamData", ReadParamData, WriteParamData, IsParamDataStored(this, ref Holder__));
            Holder__.Filer.DefineProperty("MacroData", ReadMacroData, WriteMacroData, IsMacroDataStored(this, ref Holder__));
            Holder__.Filer.DefineProperty("CommandStoredProcName", ReadStoredProcName, WriteStoredProcName, Elrevia.Delphi.Units.System.CompareStr(FStoredProcName, "") != 0);
            Holder__.Filer.DefineProperty("StoredProcIsQuery", ReadStoredProcIsQuery, WriteStoredProcIsQuery, FStoredProcIsQuery);
        }

        void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal void ReadParamData(Elrevia.Vcl.TReader Reader)
        {
            // The value marker is consumed before the collection is read, the reading counterpart
            // of WriteCollection.
            Reader.ReadValue();
            Reader.ReadCollection(FParams);
        }

        protected internal void WriteParamData(Elrevia.Vcl.TWriter Writer)
        {
            Writer.WriteCollection(FParams);
        }

        protected internal void ReadMacroData(Elrevia.Vcl.TReader Reader)
        {
            Reader.ReadValue();
            Reader.ReadCollection(FMacros);
        }

        protected internal void WriteMacroData(Elrevia.Vcl.TWriter Writer)
        {
            Writer.WriteCollection(FMacros);
        }

        protected internal void ReadStoredProcName(Elrevia.Vcl.TReader Reader)
        {
            // Goes through SetStoredProcName, so command property 45 matches the loaded name.
            SetStoredProcName(Reader.ReadString());
        }

        protected internal void WriteStoredProcName(Elrevia.Vcl.TWriter Writer)
        {
            Writer.WriteString(FStoredProcName);
        }

        /// <summary>
        /// Keeps the name and command property 45 in step; an empty name clears the property.
        /// </summary>
        protected internal void SetStoredProcName(string StoredProcName)
        {
            FStoredProcName = StoredProcName;
            if (FICommand != null)
                FICommand.SetProp(45, Elrevia.Delphi.Units.System.CompareStr(StoredProcName, "") != 0);
        }

        protected internal void ReadStoredProcIsQuery(Elrevia.Vcl.TReader Reader)
        {
            FStoredProcIsQuery = Reader.ReadBoolean();
        }

        protected internal void WriteStoredProcIsQuery(Elrevia.Vcl.TWriter Writer)
        {
            Writer.WriteBoolean(FStoredProcIsQuery);
        }

        /// <summary>
        /// Copies SQL settings onto another instance through its property setters, so connection
        /// registration and SQL change handling run on the destination. Other targets fall back to
        /// the base persistent assignment.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            if (Dest is Devart.Dac.TCustomDASQL)
            {
                (Dest as Devart.Dac.TCustomDASQL).Connection = Connection;
                (Dest as Devart.Dac.TCustomDASQL).ParamCheck = ParamCheck;
                (Dest as Devart.Dac.TCustomDASQL).SQL.Text = SQL.Text;
                (Dest as Devart.Dac.TCustomDASQL).Macros.Assign(Macros);
                (Dest as Devart.Dac.TCustomDASQL).Params.Assign(Params);
                (Dest as Devart.Dac.TCustomDASQL).Debug = Debug;
                (Dest as Devart.Dac.TCustomDASQL).AutoCommit = AutoCommit;
                (Dest as Devart.Dac.TCustomDASQL).FStoredProcName = FStoredProcName;
                (Dest as Devart.Dac.TCustomDASQL).FStoredProcIsQuery = FStoredProcIsQuery;
            }
            else
                Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
        }

        void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        protected internal Devart.Dac.TDATransaction Transaction
        {
            get
            {
                Devart.Dac.TDATransaction __result;
                __result = GetTransaction();
                return __result;
            }
            set
            {
                SetTransaction(value);
            }
        }

        /// <summary>
        /// Stream storage test for Transaction; true only when a transaction is assigned.
        /// </summary>
        protected internal bool stored_Transaction()
        {
            bool __result;
            __result = IsTransactionStored();
            return __result;
        }

        protected internal bool AutoCommit
        {
            get
            {
                return FAutoCommit;
            }
            set
            {
                SetAutoCommit(value);
            }
        }

        protected internal bool StoredProcIsQuery
        {
            get
            {
                return FStoredProcIsQuery;
            }
            set
            {
                FStoredProcIsQuery = value;
            }
        }

        /// <summary>
        /// Sets up an empty SQL list with the change handler attached, a parameter collection, and
        /// macros. Defaults are ParamCheck and ChangeCursor on, and the design-time creation flag
        /// taken from the current state.
        /// </summary>
        public TCustomDASQL(System.ComponentModel.Component Owner)
        {
            TComponentHelper.Create(this, Owner);
            FSQL = new Elrevia.Vcl.TStringList();
            (FSQL as Elrevia.Vcl.TStringList).OnChange = SQLChanged;
            FParams = CreateParamsObject();
            FParamCheck = true;
            // With a dataset owner, macros are owned by that dataset; otherwise by this component.
            if (Owner is Devart.Dac.TCustomDADataSet)
                FMacros = new Devart.Dac.TMacros(Owner);
            else
                FMacros = new Devart.Dac.TMacros(this);
            FChangeCursor = true;
            FDesignCreate = (Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != (uint)0;
        }

        /// <summary>
        /// Tears down once: unprepares while the command and connection still exist, unregisters
        /// from the connection, and frees the collections. It notifies the SQL monitor for
        /// standalone components and disposes the base component.
        /// </summary>
        public virtual void Dispose()
        {
            System.ComponentModel.Component Owner__;
            if (!Disposed_)
            {
                UnPrepare();
                if (UsedConnection() != null)
                    UsedConnection().UnRegisterClient(this);
                FMacros.Free();
                FParams.Clear();
                FParams.Free();
                FSQL.Free();
                // The owner is read before base.Dispose, and it decides below whether the command
                // is freed here.
                Owner__ = Elrevia.Vcl.TComponentHelper.get_Owner(this);
                if (FDataSet == null && UsedConnection() != null)
                    TCustomDASQLMonitor.ObjectDestroyed(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this);
                base.Dispose();
                // The command is freed here only when the owner is not a dataset.
                if (!(Owner__ is Devart.Dac.TCustomDADataSet))
                    FreeICommand();
                Disposed_ = true;
            };
        }

        /// <summary>
        /// Prepares the command once; calling it on a prepared component does nothing. The
        /// connection hold taken here stays until UnPrepare. On failure, EndConnection releases it
        /// and the exception propagates.
        /// </summary>
        public virtual void Prepare()
        {
            uint TimeStamp__ = default;
            object __temp4 = default;
            if (!Prepared)
            {
                BeginConnection(true);
                try
                {
                    // The monitor is notified before and after preparation with the same timestamp
                    // variable; FLockDebug suppresses both calls.
                    if (!FLockDebug)
                        if (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug)
                            TCustomDASQLMonitor.SQLPrepare(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, FParams, ref TimeStamp__, true);
                    InternalPrepare();
                }
                catch
                {
                    EndConnection();
                    throw;
                }
                // When command property 54 is true after preparing, Params is reshaped to the
                // descriptors the command produced.
                FICommand.GetProp(54, ref __temp4);
                if (Elrevia.Vcl.VariantHelper.op_Implicit(__temp4))
                    UpdateParams();
                if (!FLockDebug)
                    if (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug)
                        TCustomDASQLMonitor.SQLPrepare(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, FParams, ref TimeStamp__, false);
            };
        }

        /// <summary>
        /// Does nothing when not prepared. EndConnection runs in finally to release the hold taken
        /// by Prepare, even if unpreparing throws.
        /// </summary>
        public virtual void UnPrepare()
        {
            if (Prepared)
                try
                {
                    InternalUnPrepare();
                }
                finally
                {
                    EndConnection();
                };
        }

        public virtual void Execute()
        {
            // A single iteration; the overload below also allows CheckSQL to regenerate a stored
            // procedure call.
            Execute(1);
        }

        /// <summary>
        /// Runs the command unless it is already executing, in which case the call returns without
        /// doing anything. The connection hold taken here is released by DoAfterExecute.
        /// </summary>
        public virtual void Execute(int Iters)
        {
            uint TimeStamp__ = default;
            if (!Executing())
            {
                BeginConnection(true);
                if (!FLockDebug)
                    if (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug)
                        TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, FParams, "", ref TimeStamp__, true);
                // With ChangeCursor set, non-blocking mode calls SetCursor(-30); otherwise
                // StartWait is called.
                if (FChangeCursor)
                    if (FNonBlocking)
                        Devart.Dac.Units.DBAccess.SetCursor(-30);
                    else
                        Devart.Dac.Units.MemData.StartWait();
                // Values are written before CheckSQL, so a regenerated procedure call and the
                // re-prepare see the current parameter values.
                WriteParams(true);
                CheckSQL(Iters);
                InternalExecute(Iters);
                if (!FLockDebug)
                    if (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory) || Debug)
                        TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, FinalSQL, FParams, "", ref TimeStamp__, false);
            };
        }

        /// <summary>
        /// Reads command property 24; false when no command exists.
        /// </summary>
        public bool Executing()
        {
            bool __result;
            Object __temp2 = default;
            if (FICommand != null)
            {
                FICommand.GetProp(24, ref __temp2);
                __result = Elrevia.Vcl.VariantHelper.op_Implicit(__temp2);
            }
            else
                __result = false;
            return __result;
        }

        /// <summary>
        /// Pumps the message queue until the command stops executing or the timeout passes. A
        /// TimeOut of 0 waits without limit; otherwise the tick interval is compared with TimeOut *
        /// 1000, e.g. 5 gives 5000. Returns true when execution has finished.
        /// </summary>
        public bool WaitExecuting([System.Runtime.InteropServices.DefaultParameterValue(0)]int TimeOut)
        {
            bool __result;
            uint Start__;
            Elrevia.Vcl.tagMSG Msg__;
            Start__ = Elrevia.Vcl.Units.Windows.GetTickCount();
            while (Executing() && ((TimeOut == 0) || (Devart.Dac.Units.CRAccess.GetTickInterval(Start__, Elrevia.Vcl.Units.Windows.GetTickCount()) < (uint)(TimeOut * 1000))))
            {
                // Each pass removes at most one message; messages of type 18 are taken off the
                // queue without being translated or dispatched.
                if (Elrevia.Vcl.Units.Windows.PeekMessage(out Msg__, 0, 0, 0, 1) != LongBool.False)
                    if (Msg__.message != 18)
                    {
                        Elrevia.Vcl.Units.Windows.TranslateMessage(ref Msg__);
                        Elrevia.Vcl.Units.Windows.DispatchMessage(ref Msg__);
                    };
            }
            __result = !Executing();
            return __result;
        }

        /// <summary>
        /// Lookup delegates straight to the parameter collection; the macro lookups below do the
        /// same with FMacros.
        /// </summary>
        public Devart.Dac.TDAParam FindParam(string Value)
        {
            Devart.Dac.TDAParam __result;
            __result = FParams.FindParam(Value);
            return __result;
        }

        public Devart.Dac.TDAParam ParamByName(string Value)
        {
            Devart.Dac.TDAParam __result;
            __result = FParams.ParamByName(Value);
            return __result;
        }

        public Devart.Dac.TMacro FindMacro(string Value)
        {
            Devart.Dac.TMacro __result;
            __result = FMacros.FindMacro(Value);
            return __result;
        }

        public Devart.Dac.TMacro MacroByName(string Value)
        {
            Devart.Dac.TMacro __result;
            __result = FMacros.MacroByName(Value);
            return __result;
        }

        /// <summary>
        /// Setting the property goes through SetConnection, which disconnects and re-registers as
        /// needed; reading returns only the explicit connection, not a dataset's.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Devart.Dac.TCustomDAConnection Connection
        {
            get
            {
                return FConnection;
            }
            set
            {
                SetConnection(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool ParamCheck
        {
            get
            {
                return FParamCheck;
            }
            set
            {
                SetParamCheck(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TStrings SQL
        {
            get
            {
                return FSQL;
            }
            set
            {
                SetSQL(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Prepared
        {
            // Computed from the command on each read; see GetPrepared.
            get
            {
                return GetPrepared();
            }
            set
            {
                SetPrepared(value);
            }
        }

        public Devart.Dac.TDAParams Params
        {
            get
            {
                Devart.Dac.TDAParams __result;
                __result = FParams;
                return __result;
            }
            // Assignment copies values into the existing collection rather than replacing it.
            set
            {
                SetParams(value);
            }
        }

        /// <summary>
        /// Params is not stored as an ordinary property; DefineProperties streams it as ParamData
        /// instead.
        /// </summary>
        public bool stored_Params()
        {
            bool __result;
            __result = false;
            return __result;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public ushort ParamCount
        {
            get
            {
                ushort __result;
                __result = GetParamCount();
                return __result;
            }
        }

        /// <summary>
        /// Exposes parameter values by name as the ParamValues indexer.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ParamValues")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public object this[string ParamName]
        {
            [return: Elrevia.Vcl.Variant]
            get
            {
                object __result;
                __result = GetParamValues(ParamName);
                return __result;
            }
            [param: Elrevia.Vcl.Variant]
            set
            {
                SetParamValues(ParamName, value);
            }
        }

        public Devart.Dac.TMacros Macros
        {
            get
            {
                Devart.Dac.TMacros __result;
                __result = FMacros;
                return __result;
            }
            set
            {
                SetMacros(value);
            }
        }

        /// <summary>
        /// Macros are not stored as an ordinary property; DefineProperties streams them as
        /// MacroData instead.
        /// </summary>
        public bool stored_Macros()
        {
            bool __result;
            __result = false;
            return __result;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public ushort MacroCount
        {
            get
            {
                ushort __result;
                __result = GetMacroCount();
                return __result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Debug
        {
            get
            {
                return FDebug;
            }
            set
            {
                FDebug = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool ChangeCursor
        {
            get
            {
                return FChangeCursor;
            }
            set
            {
                FChangeCursor = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public int RowsAffected
        {
            get
            {
                int __result;
                __result = GetRowsAffected();
                return __result;
            }
        }

        /// <summary>
        /// Recomputed on every read from the SQL lines and macros, so it reflects edits
        /// immediately.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string FinalSQL
        {
            get
            {
                string __result;
                __result = GetFinalSQL();
                return __result;
            }
        }

        /// <summary>
        /// The accessors are synchronized so reads and writes of the handler field do not
        /// interleave across threads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Devart.Dac.TBeforeExecuteEvent get_BeforeExecute()
        {
            Devart.Dac.TBeforeExecuteEvent __result;
            __result = FBeforeExecute;
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(Devart.Dac.TBeforeExecuteEvent Value)
        {
            FBeforeExecute = Value;
        }

        /// <summary>
        /// Holds a single handler: adding replaces any previous one, and removing clears it only
        /// when the same delegate is passed. Example: add A, add B, remove A leaves B attached.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event Devart.Dac.TBeforeExecuteEvent BeforeExecute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_BeforeExecute(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_BeforeExecute(), value))
                    set_BeforeExecute(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Devart.Dac.TAfterExecuteEvent get_AfterExecute()
        {
            Devart.Dac.TAfterExecuteEvent __result;
            __result = FAfterExecute;
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_AfterExecute(Devart.Dac.TAfterExecuteEvent Value)
        {
            FAfterExecute = Value;
        }

        /// <summary>
        /// Same single-handler semantics as BeforeExecute; DoAfterExecute calls this handler after
        /// the connection hold is released.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event Devart.Dac.TAfterExecuteEvent AfterExecute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_AfterExecute(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_AfterExecute(), value))
                    set_AfterExecute(null);
            }
        }

        /// <summary>
        /// From here on, component and persistence behaviour is passed to the shared helper classes
        /// with this instance. The explicit interface implementations call the virtual methods, so
        /// overrides in descendants take effect.
        /// </summary>
        [return: Elrevia.Vcl.TComponentName]
        protected internal string GetName()
        {
            string __result;
            __result = Elrevia.Vcl.TComponentHelper.GetName(this);
            return __result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.TComponentName]
        public string get_Name()
        {
            string __result;
            __result = GetName();
            return __result;
        }

        protected internal virtual void SetName([Elrevia.Vcl.TComponentName] string NewName)
        {
            Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
        }

        void Elrevia.Vcl.IComponentHost.SetName(string NewName)
        {
            SetName(NewName);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([Elrevia.Vcl.TComponentName] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return Elrevia.Vcl.TComponentHelper.stored_Name(this);
        }

        /// <summary>
        /// Tag is stored by the component helper rather than in a field of this class.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        protected internal object GetTag()
        {
            return Elrevia.Vcl.TComponentHelper.GetTag(this);
        }

        [Elrevia.Vcl.Variant]
        [System.ComponentModel.BrowsableAttribute(true)]
        public object Tag
        {
            [return: Elrevia.Vcl.Variant]
            get
            {
                return GetTag();
            }
            [param: Elrevia.Vcl.Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
        {
            Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([Elrevia.Vcl.TComponentName] string NewName)
        {
            Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Child enumeration, ownership and parenting all use the helper's default component
        /// behaviour.
        /// </summary>
        protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
        }

        void Elrevia.Vcl.IComponentHost.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return Elrevia.Vcl.TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return Elrevia.Vcl.TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
        {
            return Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void PaletteCreated()
        {
            Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
        }

        void Elrevia.Vcl.IComponentHost.PaletteCreated()
        {
            this.PaletteCreated();
        }

        /// <summary>
        /// Streaming of the component's own state uses the helper; the extra SQL-specific data
        /// comes from DefineProperties.
        /// </summary>
        protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
        {
            Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
        }

        void Elrevia.Vcl.IComponentHost.ReadState(Elrevia.Vcl.TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)]bool SetChildren)
        {
            Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void Elrevia.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            Elrevia.Vcl.TComponentHelper.Updating(this);
        }

        void Elrevia.Vcl.IComponentHost.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            Elrevia.Vcl.TComponentHelper.Updated(this);
        }

        void Elrevia.Vcl.IComponentHost.Updated()
        {
            this.Updated();
        }

        /// <summary>
        /// Validation hooks pass the call unchanged to the helper's default checks.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Elrevia.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Elrevia.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
        {
            Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
        }

        void Elrevia.Vcl.IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            Elrevia.Vcl.TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
        {
            return Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent(string AName)
        {
            return Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
        {
            return Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
        }

        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return Elrevia.Vcl.TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return Elrevia.Vcl.TComponentHelper.HasParent(this);
        }

        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
        {
            return Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([Elrevia.Delphi.IInterface] object I)
        {
            return Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([Elrevia.Delphi.IInterface] object I, Elrevia.Vcl.TOperation Operation)
        {
            return Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(System.ComponentModel.Component Instance, string NewName)
        {
            Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
        }

        public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
        {
            return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Releases the object through the shared object helper.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            Elrevia.Delphi.ClassReference __result;
            __result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return __result;
        }

        /// <summary>
        /// The class methods take the class reference explicitly as Self and pass it to the object
        /// helper.
        /// </summary>
        [Elrevia.Delphi.TMethod(4u)]
        public static string ClassName(DASQLClass Self)
        {
            string __result;
            __result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return __result;
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static bool ClassNameIs(DASQLClass Self, string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(DASQLClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static System.Type ClassInfo(DASQLClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static bool InheritsFrom(DASQLClass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(DASQLClass Self, string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(4u)]
        public static string MethodName(DASQLClass Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the static constructor of the DBAccess unit type, so its static state, such as
        /// the base-SQL setting read by SQLChanged, is initialised before this class is used.
        /// </summary>
        static TCustomDASQL()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }

        /// <summary>
        /// With an ancestor, parameters are stored when they differ from the ancestor's; without
        /// one, only when the collection is non-empty.
        /// </summary>
        private static bool IsParamDataStored(TCustomDASQL Self, ref Devart.Dac.FilerHolderB Holder)
        {
            bool __result;
            if (Holder.Filer.Ancestor != null)
                __result = !Self.FParams.IsEqual((Holder.Filer.Ancestor as Devart.Dac.TCustomDASQL).FParams);
            else
                __result = Self.FParams.Count > 0;
            return __result;
        }

        /// <summary>
        /// Same rule as IsParamDataStored, applied to macros.
        /// </summary>
        private static bool IsMacroDataStored(TCustomDASQL Self, ref Devart.Dac.FilerHolderB Holder)
        {
            bool __result;
            if (Holder.Filer.Ancestor != null)
                __result = !Self.FMacros.IsEqual((Holder.Filer.Ancestor as Devart.Dac.TCustomDASQL).FMacros);
            else
                __result = Self.FMacros.Count > 0;
            return __result;
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class DASQLClass : ClassReference
        {
            /// <summary>
            /// Shared class reference instance, created once by the static constructor below.
            /// </summary>
            public static DASQLClass Prototype;
            public DASQLClass()
            {
                // Points the class reference at the TCustomDASQL type.
                FInstanceTypeHandle = typeof(Devart.Dac.TCustomDASQL).TypeHandle;
            }

            static DASQLClass()
            {
                // Also runs TCustomDASQL's static constructor, so the unit initialisation it
                // triggers has happened before instances are created through this reference.
                Prototype = new Devart.Dac.TCustomDASQL.DASQLClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCustomDASQL).TypeHandle);
            }

            /// <summary>
            /// The base implementation constructs a TCustomDASQL with the given owner and returns
            /// it as object.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component Owner)
            {
                object __result;
                __result = new Devart.Dac.TCustomDASQL(Owner);
                return __result;
            }

            /// <summary>
            /// Registration of the class passes to the component helper with the given class and
            /// program identifiers.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
            {
                Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }

    #endregion
}
