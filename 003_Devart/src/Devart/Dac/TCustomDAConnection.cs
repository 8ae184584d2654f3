/*
 * A database connection component that keeps the credentials, the server and the options, and
 * wraps an inner connection object (FIConnection) that descendants create. It also owns an
 * internal default transaction, a list of transactions, and a lock-guarded list of registered SQL
 * commands. Connect and Disconnect both go through SetConnected, which keeps FConnectCount, shows
 * the login dialog and handles streaming; PerformConnect then calls DoConnect, which builds and
 * opens the inner connection. Errors raised by the inner connection come back to DoError, which
 * uses the operation stack filled by PushOperation and PopOperation, together with the
 * OnConnectionLost handler, to choose between reconnect, re-execute and failure. On top of this
 * sit ExecSQL and ExecProc helpers on a lazily created command, metadata listings, and
 * ApplyUpdates, which posts cached updates from several datasets inside their transactions.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TCustomDAConnection : Elrevia.Vcl.TCustomConnection
    {
        /// <summary>
        /// Starts as true in the constructor. It is pushed to the inner connection when set, and
        /// RestoreAutoCommit writes it back after SuppressAutoCommit.
        /// </summary>
        protected internal bool FAutoCommit;
        /// <summary>
        /// Created on first use by CheckCommand and shared by ExecSQL, ExecSQLEx, ExecProc,
        /// ExecProcEx and ParamByName, so every call rewrites its SQL and parameters.
        /// </summary>
        protected internal TCustomDASQL FCommand;
        /// <summary>
        /// Counts current users of the connection. PerformConnect and InternalConnect raise it,
        /// InternalDisconnect lowers it, and an explicit disconnect resets it to 0; when it drops
        /// to 0 in disconnected mode, the connection closes.
        /// </summary>
        protected internal int FConnectCount;
        /// <summary>
        /// The dialog keeps a back reference to this connection in its FConnection field, and
        /// SetConnectDialog keeps both sides in step.
        /// </summary>
        protected internal TCustomConnectDialog FConnectDialog;
        protected internal bool FConvertEOL;
        protected internal bool FDebug;
        /// <summary>
        /// Holds only a transaction assigned by the user. It stays null while the internal default
        /// transaction is in use, because GetDefaultTransaction falls back to that one.
        /// </summary>
        protected internal TDATransaction FDefaultTransaction;
        /// <summary>
        /// Stays null until CreateIConnection runs (descendants provide the real object). It
        /// becomes null again after FreeIConnection, or after DoDisconnect hands it back to a pool.
        /// </summary>
        protected internal TCRConnection FIConnection;
        protected internal TCRIOHandler FIOHandler;
        /// <summary>
        /// Set while DoError runs its own Disconnect, so an error raised during that disconnect
        /// does not start another one.
        /// </summary>
        protected internal bool FInProcessError;
        /// <summary>
        /// Created and owned by the constructor as a sub-component, and marked as shared. It is the
        /// first entry added to FTransactions.
        /// </summary>
        protected internal TDATransaction FInternalDefTransaction;
        /// <summary>
        /// While true, NeedPrompt returns false whatever the other settings are.
        /// </summary>
        protected internal bool FLockLoginPrompt;
        /// <summary>
        /// Holds at most one handler, because adding a handler to OnConnectionLost replaces the
        /// stored delegate.
        /// </summary>
        protected internal TConnectionLostEvent FOnConnectionLost;
        protected internal TDAConnectionErrorEvent FOnError;
        /// <summary>
        /// A stack of the operations in progress, read by DetectConnLostCause. It grows in steps of
        /// 50 entries and is never shrunk; FOperationsStackLen marks the top.
        /// </summary>
        protected internal TFailOverOperation[] FOperationsStack;
        /// <summary>
        /// The number of entries in use. PushOperation and PopOperation change it only while
        /// Options.LocalFailover is on.
        /// </summary>
        protected internal int FOperationsStackLen;
        protected internal TDAConnectionOptions FOptions;
        protected internal string FPassword = "";
        protected internal bool FPooling;
        protected internal TPoolingOptions FPoolingOptions;
        /// <summary>
        /// Holds only the TCustomDASQL clients. RegisterClient and UnRegisterClient keep it in step
        /// with the base client list under hRegisterClient.
        /// </summary>
        protected internal TDAList FSQLs;
        protected internal string FServer = "";
        /// <summary>
        /// True after construction and after an explicit disconnect. InternalConnect allows a login
        /// prompt only while it is true, and DetectConnLostCause reads it to turn a lost connect
        /// into clUnknown.
        /// </summary>
        protected internal bool FShouldShowPrompt;
        protected internal TDATransactions FTransactions;
        protected internal string FUsername = "";
        /// <summary>
        /// Serializes RegisterClient and UnRegisterClient, so the base client list and FSQLs change
        /// together.
        /// </summary>
        protected internal TCriticalSection hRegisterClient;
        #region TCustomDAConnection class

        /// <summary>
        /// Forces the unit's class constructor to run before this type is used, so the unit-level
        /// setup happens first.
        /// </summary>
        static TCustomDAConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }

        [CLSCompliantAttribute(false)]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ConnectionFactory : Elrevia.Vcl.TCustomConnection.ComponentFactory
        {
            /// <summary>
            /// The single factory, created in the static constructor below.
            /// </summary>
            public static new ConnectionFactory Instance;
            /// <summary>
            /// Records which type this factory builds and links it to the base connection factory
            /// as its parent.
            /// </summary>
            public ConnectionFactory() { FInstanceTypeHandle = typeof(TCustomDAConnection).TypeHandle; FClassParent = Elrevia.Vcl.TCustomConnection.ComponentFactory.Instance; }

            /// <summary>
            /// Creates the singleton and then runs the connection class's static constructor, so
            /// the unit is set up before any instance is built.
            /// </summary>
            static ConnectionFactory() { Instance = new TCustomDAConnection.ConnectionFactory(); RuntimeHelpers.RunClassConstructor(typeof(TCustomDAConnection).TypeHandle); }

            /// <summary>
            /// Builds a new connection owned by Owner. The result is typed as object to fit the
            /// factory signature.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component Owner)
            {
                object Result = new TCustomDAConnection(Owner);
                return Result;
            }
        }

        #endregion TCustomDAConnection class



        /* private properties */

        internal void SetDefaultTransaction(TDATransaction Value)
        {
            // Assigning the internal default transaction is stored as null. The internal one
            // therefore never sits in FDefaultTransaction and is still reached through the
            // getter's fallback.
            if (object.Equals(Value, FInternalDefTransaction))
                Value = null;

            // The old transaction loses its free notification and is detached from both lists
            // before the new one is attached. The free notification lets Notification clear the
            // reference if the transaction is destroyed.
            if (!object.Equals(FDefaultTransaction, Value))
            {
                if (FDefaultTransaction != null)
                {
                    FDefaultTransaction.RemoveFreeNotification(this);
                    DoRemoveTransaction(FDefaultTransaction);
                }
                if (Value != null)
                {
                    DoAddTransaction(Value);
                    Value.FreeNotification(this);
                }
                FDefaultTransaction = Value;
            }
        }

        /// <summary>
        /// Returns the assigned transaction, or the internal one when none is assigned. The result
        /// is null only once Dispose has cleared the internal one.
        /// </summary>
        internal TDATransaction GetDefaultTransaction()
        {
            {
                TDATransaction Result = FDefaultTransaction;
                if (Result == null)
                    Result = FInternalDefTransaction;
                return Result;
            }
        }

        /// <summary>
        /// Index runs from 0 to TransactionCount - 1. The constructor adds the internal default
        /// transaction to the list first.
        /// </summary>
        internal TDATransaction GetTransaction(int Index)
        {
            {
                TDATransaction Result = FTransactions[Index];
                return Result;
            }
        }

        internal int GetTransactionsCount()
        {
            {
                int Result = FTransactions.Count;
                return Result;
            }
        }

        /// <summary>
        /// Null and the empty string compare as equal, so switching between them neither
        /// disconnects nor stores. Any real change disconnects first, so the new name is used on
        /// the next connect.
        /// </summary>
        internal void SetUsername([In] string Value)
        {
            if (string.CompareOrdinal(Value ?? "", FUsername ?? "") != 0)
            {
                Disconnect();
                FUsername = Value;
            }
        }

        /// <summary>
        /// Follows the same rule as SetUsername: only a real change disconnects and stores the
        /// value.
        /// </summary>
        internal void SetPassword([In] string Value)
        {
            if (string.CompareOrdinal(Value ?? "", FPassword ?? "") != 0)
            {
                Disconnect();
                FPassword = Value;
            }
        }

        /// <summary>
        /// Always stored, but forwarded to the inner connection only while one exists. It uses the
        /// same property id that SuppressAutoCommit and RestoreAutoCommit write.
        /// </summary>
        internal void SetAutoCommit(bool Value)
        {
            FAutoCommit = Value;
            if (FIConnection != null)
                FIConnection.SetProp(5, Value);
        }

        /// <summary>
        /// The old dialog's back reference is cleared only if it still points to this connection,
        /// so a dialog already moved to another connection keeps its link.
        /// </summary>
        internal void SetConnectDialog(TCustomConnectDialog Value)
        {
            if (!object.Equals(Value, FConnectDialog))
            {
                if (FConnectDialog != null)
                {
                    RemoveFreeNotification(FConnectDialog);
                    if (FConnectDialog.FConnection == this)
                        FConnectDialog.FConnection = null;
                }
                FConnectDialog = Value;
                // The new dialog gets a free notification so that Notification clears
                // FConnectDialog if the dialog is destroyed.
                if (FConnectDialog != null)
                {
                    FreeNotification(FConnectDialog);
                    FConnectDialog.FConnection = this;
                }
            }
        }

        /// <summary>
        /// A change closes the connection and frees the inner object (returned to its pool if it
        /// has one), so no inner connection made under the old setting is kept. The value is stored
        /// even when unchanged.
        /// </summary>
        internal void SetPooling(bool Value)
        {
            if (FPooling != Value)
            {
                SetConnected(false);
                FreeIConnection();
            }
            FPooling = Value;
        }

        /// <summary>
        /// Passed on only to a command that already exists; CheckCommand copies Debug into a
        /// command when it creates one.
        /// </summary>
        internal void SetDebug(bool Value)
        {
            FDebug = Value;
            if (FCommand != null)
                FCommand.Debug = Value;
        }

        /// <summary>
        /// Installed as the inner connection's reconnect-success callback, so AfterConnect also
        /// fires after an automatic reconnect.
        /// </summary>
        internal void DoAfterConnect()
        {
            if (get_AfterConnect() != null)
                get_AfterConnect()(this);
        }



        /* protected method section */

        protected internal virtual void ClearRefs()
        {
            // Takes index 0 on every pass. The loop relies on the Connection setter of
            // TCustomDASQL removing the item from FSQLs; without that it would never end.
            while (FSQLs.Count > 0)
                ((FSQLs[0]) as TCustomDASQL).Connection = null;
            int i = 0;
            // i moves forward only for entries that are neither datasets nor metadata objects,
            // since those stay in the list. Detached entries leave it, so the same index is
            // checked again.
            while (i < DataSetCount)
            {
                if (this[i] is TCustomDADataSet)
                    ((object)this[i] as TCustomDADataSet).Connection = null;
                else if (this[i] is TDAMetaData)
                    ((object)this[i] as TDAMetaData).Connection = null;
                else
                    i++;
            }
        }

        /// <summary>
        /// Clears references to a dialog, default transaction or IO handler that is being
        /// destroyed. The transaction and the handler go through their properties, so they are also
        /// unregistered.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, FConnectDialog))
                    FConnectDialog = null;
                // Going through the property also removes the transaction from FTransactions and
                // from the transaction's own connection list.
                if (object.Equals(AComponent, FDefaultTransaction))
                    DefaultTransaction = null;
                if (object.Equals(AComponent, FIOHandler))
                    IOHandler = null;
            }
        }

        /// <summary>
        /// The old handler is unregistered before the disconnect, and the new one is registered
        /// after it. Any inner connection then receives the new handler, so the next connect uses
        /// it.
        /// </summary>
        protected internal void SetIOHandler(TCRIOHandler Value)
        {
            if (!object.Equals(FIOHandler, Value))
            {
                if (FIOHandler != null)
                {
                    TCRIOHandlerUtils.UnRegisterClient(TCRIOHandlerUtils.IOHandlerUtilsFactory.Instance, FIOHandler, this);
                    FIOHandler.RemoveFreeNotification(this);
                }
                Disconnect();
                FIOHandler = Value;
                if (Value != null)
                {
                    TCRIOHandlerUtils.RegisterClient(TCRIOHandlerUtils.IOHandlerUtilsFactory.Instance, Value, this);
                    FIOHandler.FreeNotification(this);
                }
                if (FIConnection != null)
                    FIConnection.IOHandler = FIOHandler;
            }
        }

        /// <summary>
        /// Descendants must override this and the three factory getters below. The base versions
        /// raise an assertion failure and then return the base factory.
        /// </summary>
        protected internal virtual TCRConnection.ClassSelf GetIConnectionClass()
        {
            Elrevia.Delphi.Units.System.AssertFailed("Must be overrided", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 3043);
            return TCRConnection.ClassSelf.Instance;
        }

        protected internal virtual TCRCommand.CommandFactory GetICommandClass()
        {
            Elrevia.Delphi.Units.System.AssertFailed("Must be overrided", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 3049);
            return TCRCommand.CommandFactory.Instance;
        }

        protected internal virtual TCRRecordSet.CRRecordSetFactory GetIRecordSetClass()
        {
            Elrevia.Delphi.Units.System.AssertFailed("Must be overrided", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 3055);
            return TCRRecordSet.CRRecordSetFactory.Instance;
        }

        protected internal virtual TCRMetaData.CRMetaDataFactory GetIMetaDataClass()
        {
            Elrevia.Delphi.Units.System.AssertFailed("Must be overrided", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 3061);
            return TCRMetaData.CRMetaDataFactory.Instance;
        }

        /// <summary>
        /// The base class reports single-transaction support. UsedTransaction then prefers any
        /// active transaction, and ApplyUpdates always uses a full commit or rollback.
        /// </summary>
        protected internal virtual bool IsMultipleTransactionsSupported()
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// The base version only detaches any inner connection. Descendants create the real object,
        /// which DoConnect uses right after this call.
        /// </summary>
        protected internal virtual void CreateIConnection()
        {
            SetIConnection(null);
        }

        /// <summary>
        /// The command class comes from GetICommandClass, so it follows the descendant's override.
        /// </summary>
        protected internal TCRCommand CreateICommand()
        {
            TCRCommand Result = GetICommandClass().CreateInstance() as TCRCommand;
            Result.SetConnection(null);
            return Result;
        }

        /// <summary>
        /// The new record set is bound to the current inner connection, which may still be null
        /// before the first connect.
        /// </summary>
        protected internal TCRRecordSet CreateIRecordSet()
        {
            TCRRecordSet Result = GetIRecordSetClass().CreateInstance() as TCRRecordSet;
            Result.SetConnection(FIConnection);
            return Result;
        }

        /// <summary>
        /// Does nothing when there is no inner connection. Otherwise transaction references are
        /// cleared while FIConnection is still set, since ClearTransactionRefs hands it to
        /// RemoveConnection.
        /// </summary>
        protected internal void FreeIConnection()
        {
            if (FIConnection != null)
            {
                ClearTransactionRefs();
                // A pooled inner connection goes back to its pool and a non-pooled one is freed;
                // either way SetIConnection(null) then detaches every command and record set.
                if (FIConnection.Pool != null)
                    FIConnection.ReturnToPool();
                else
                    FIConnection.Free();
                SetIConnection(null);
            }
        }

        /// <summary>
        /// Points every registered command and dataset record set at the new inner connection and
        /// installs the error and reconnect callbacks.
        /// </summary>
        protected internal virtual void SetIConnection(TCRConnection Value)
        {
            // Rebinding is skipped when the new value is null and there is either no current inner
            // connection or the component state has csDestroying set.
            if ((Value != null) || ((FIConnection != null) && (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDestroying) == 0)))
            {
                for (int i = 0; i <= FSQLs.Count-1; i++)
                {
                    if (((FSQLs[i]) as TCustomDASQL).FICommand != null)
                        ((FSQLs[i]) as TCustomDASQL).FICommand.SetConnection(Value);
                }
                for (int i = 0; i <= DataSetCount-1; i++)
                {
                    if ((this[i] is TCustomDADataSet) && (((object)this[i] as TCustomDADataSet).FIRecordSet != null))
                        ((object)this[i] as TCustomDADataSet).FIRecordSet.SetConnection(Value);
                }
            }

            // Stored only after the clients are rebound, so callers always see the new inner
            // connection together with its callbacks.
            FIConnection = Value;
            
            // Errors go to DoError, a failed reconnect goes to Disconnect, and a successful
            // reconnect goes to DoAfterConnect. The inner connection also gets a reference to this
            // component.
            if (FIConnection != null)
            {
                FIConnection.set_OnError(new TErrorProc(DoError));
                FIConnection.set_OnReconnectError(new TReconnectProc(Disconnect));
                FIConnection.set_OnReconnectSuccess(new TReconnectProc(DoAfterConnect));
                FIConnection.Component = this;
            }
        }

        /// <summary>
        /// A shared transaction, such as the internal default one, frees its inner transaction. Any
        /// other transaction only removes the current inner connection from its own.
        /// </summary>
        protected internal void ClearTransactionRefs()
        {
            for (int i = 0; i <= FTransactions.Count-1; i++)
            {
                if (FTransactions[i].FITransaction != null)
                    if (FTransactions[i].FShareTransaction)
                        FTransactions[i].FreeITransaction();
                    else
                        FTransactions[i].FITransaction.RemoveConnection(FIConnection);
            }
        }

        /// <summary>
        /// Runs after streaming. If Connected was saved as true, the deferred connect happens here.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            try
            {
                if (FStreamedConnected) SetConnected(true);
            }
            catch (Exception E)
            {
                // At design time a failed connect is shown as a message so that loading still
                // completes. At run time the exception propagates.
                if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)
                    Elrevia.Vcl.Units.SysUtils.ShowException(E, IntPtr.Zero);
                else
                    throw;
            }
            finally
            {
                // Cleared whether or not the connect succeeded, so later SetConnected calls are no
                // longer treated as streamed.
                FStreamedConnected = false;
            }
        }

        /// <summary>
        /// Registers the client with the base class and also lists SQL commands in FSQLs. Both
        /// happen under the lock so the two lists stay in step.
        /// </summary>
        protected internal override void RegisterClient(object Client, TConnectChangeEvent Event = null)
        {
            hRegisterClient.Enter();
            try
            {
                base.RegisterClient(Client, Event);
                if ((Client is TCustomDASQL))
                    FSQLs.Add(Client);
                
            }
            finally
            {
                hRegisterClient.Leave();
            }
        }

        protected internal override void UnRegisterClient(object Client)
        {
            hRegisterClient.Enter();
            try
            {
                base.UnRegisterClient(Client);
                if ((Client is TCustomDASQL))
                    FSQLs.Remove(Client);               
            }
            finally
            {
                hRegisterClient.Leave();
            }
        }

        /// <summary>
        /// The monitor factory used for every monitor call in this class; descendants may return
        /// their own.
        /// </summary>
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        protected internal virtual Elrevia.Delphi.ClassReference SQLMonitorClass()
        {
            Elrevia.Delphi.ClassReference Result = TCustomDASQLMonitor.MonitorFactory.Instance;
            return Result;
        }

        /// <summary>
        /// When a descendant returns null, SetConnected never shows a dialog, even if NeedPrompt is
        /// true.
        /// </summary>
        protected internal virtual TCustomConnectDialog.DialogMetaclass ConnectDialogClass()
        {
            TCustomConnectDialog.DialogMetaclass Result = TCustomConnectDialog.DialogMetaclass.Instance;
            return Result;
        }

        /// <summary>
        /// The monitor is called before (true) and after (false) the connect with the same connDate
        /// variable. The second call happens only if the connect does not throw.
        /// </summary>
        protected internal override void DoConnect()
        {
            uint connDate = 0;
            TCustomDASQLMonitor.DBConnect(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref connDate, true);
            CreateIConnection();
            // Pushes clConnect so that DetectConnLostCause sees a connect in progress if the inner
            // connection reports an error. The finally block pops it again on every path.
            PushOperation(TConnLostCause.clConnect);
            Devart.Dac.Units.MemData.StartWait();
            try
            {
                // Makes sure the internal default transaction has its inner transaction before the
                // connect.
                FInternalDefTransaction.CheckITransaction();
                FIConnection.SetUsername(FUsername);
                FIConnection.SetPassword(FPassword);
                FIConnection.SetServer(InternalGetServer());
                // Credentials and server are copied into the inner connection just before Connect,
                // so values changed while disconnected take effect here. InternalGetServer lets
                // descendants adjust the server string.
                FIConnection.Connect("");
            }
            finally
            {
                Devart.Dac.Units.MemData.StopWait();
                PopOperation();
            }
            TCustomDASQLMonitor.DBConnect(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref connDate, false);
        }

        /// <summary>
        /// Transactions are closed first. The inner connection is disconnected in the finally
        /// block, so a failure while closing transactions still disconnects.
        /// </summary>
        protected internal override void DoDisconnect()
        {
            EDAError E;
            uint connDate = new uint();
            try
            {
                try
                {
                    DisconnectTransaction();
                }
                finally
                {
                    if (Connected)
                    {
                        TCustomDASQLMonitor.DBDisconnect(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref connDate, true);
                        // A valid pooled connection is returned to its pool and detached. An
                        // invalid or non-pooled one is disconnected and kept for reuse.
                        if ((FIConnection.Pool != null) && FIConnection.IsValid)
                        {
                            FIConnection.ReturnToPool();
                            SetIConnection(null);
                        }
                        else FIConnection.Disconnect();
                        TCustomDASQLMonitor.DBDisconnect(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref connDate, false);
                    }
                }
            }
            catch (Exception ex) when (ex is EDAError)
            {
                E = ex as EDAError;
                // An EDAError is swallowed only when the component is being destroyed and the
                // error is fatal; in every other case it is rethrown.
                if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDestroying) == 0 || !E.IsFatalError())
                    throw;
            }
        }

        /// <summary>
        /// Closes every listed transaction before releasing the references, so ClearTransactionRefs
        /// runs on closed transactions.
        /// </summary>
        protected internal virtual void DisconnectTransaction()
        {
            for (int i = 0; i <= FTransactions.Count-1; i++)
                FTransactions[i].CloseTransaction(true);
            ClearTransactionRefs();
        }

        /// <summary>
        /// Opens the connection for internal work such as listing metadata. It takes one count for
        /// the caller and shows a login prompt only when FShouldShowPrompt allows it.
        /// </summary>
        protected internal virtual void InternalConnect()
        {
            // Example from 0 while disconnected: this makes 1. SetConnected raises it to 2,
            // PerformConnect to 3 and then puts it back to 2, and the finally block below restores
            // 1. The net effect is one count for this caller.
            FConnectCount++;
            int connectCount = FConnectCount;
            bool lp = LoginPrompt;
            // Turns off the prompt for this connect unless FShouldShowPrompt is set. The saved
            // value is put back in the finally block.
            LoginPrompt = (LoginPrompt && FShouldShowPrompt) ? true : false;
            try
            {
                try
                {
                    // An EFailOver is swallowed without changing connectCount. Any other failure
                    // that leaves the connection closed takes this caller's count back.
                    Connect();
                }
                catch (EFailOver) {}
                catch
                {
                    if (!Connected)
                        connectCount--;
                    throw;
                }
            }
            finally
            {
                // Restores the counter to this method's own value, which discards the increments
                // made inside Connect.
                FConnectCount = connectCount;
                LoginPrompt = lp;
                // After a successful connect, later internal connects no longer prompt. After a
                // failure they may prompt again.
                FShouldShowPrompt = !Connected;
            }
        }

        /// <summary>
        /// Releases one count, clamped at 0. When the last user goes, the connection closes only in
        /// disconnected mode and outside a transaction.
        /// </summary>
        protected internal virtual void InternalDisconnect()
        {
            FConnectCount--;
            if (FConnectCount < 0)
                FConnectCount = 0;
            if ((FConnectCount == 0) && Options.DisconnectedMode && !InTransaction)
                Disconnect();
            // Set even when the connection stays open, so a following InternalConnect does not
            // prompt.
            FShouldShowPrompt = false;
        }

        /// <summary>
        /// The base version returns the stored server unchanged; DoConnect passes this value to the
        /// inner connection.
        /// </summary>
        protected internal virtual string InternalGetServer()
        {
            string Result = FServer;
            return Result;
        }

        /// <summary>
        /// In disconnected mode Connected is never stored, so a loaded component starts closed.
        /// </summary>
        protected internal virtual bool IsConnectedStored()
        {
            bool Result = (Connected) && (!Options.DisconnectedMode);
            return Result;
        }

        /// <summary>
        /// Prompt when not locked, and either LoginPrompt is on or, at design time, both the user
        /// name and the password are empty. A design-time load, or a pending streamed connect,
        /// suppresses it. Example: LoginPrompt false, designing, empty credentials, not reading and
        /// not streamed gives true.
        /// </summary>
        protected internal virtual bool NeedPrompt()
        {
            bool Result = (!FLockLoginPrompt) && (LoginPrompt ||
              (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0) && string.IsNullOrEmpty(Username) &&
              string.IsNullOrEmpty(Password)) && !((((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0) && ((
              ((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csReading) != 0) || FStreamedConnected));
            return Result;
        }

        /// <summary>
        /// Works only with Options.LocalFailover; otherwise nothing is stored and 0 is returned.
        /// The result is the index of the new entry.
        /// </summary>
        protected internal virtual int PushOperation(TConnLostCause Operation, bool AllowFailOver = true)
        {
            int Result = 0;
            if (Options.LocalFailover)
            {
                // Grows the array when it is full. Example: the first push on a null array resizes
                // it to 50 and stores the entry at index 0.
                if (FOperationsStackLen == (FOperationsStack != null ? FOperationsStack.Length : 0))
                    Array.Resize(ref FOperationsStack, FOperationsStackLen + 50);
				Result = FOperationsStackLen;
				TFailOverOperation op = new TFailOverOperation();
				op.Operation = Operation;
                op.AllowFailOver = AllowFailOver;
                FOperationsStack[Result] = op;
                FOperationsStackLen++;
            }
            return Result;
        }

        /// <summary>
        /// Returns the cause on top of the stack and removes it, or clUnknown without touching the
        /// stack when LocalFailover is off. Calls must pair with PushOperation made under the same
        /// setting.
        /// </summary>
        protected internal virtual TConnLostCause PopOperation()
        {
            TConnLostCause Result = TConnLostCause.clUnknown;
            if (Options.LocalFailover)
            {
                FOperationsStackLen--;
                Result = FOperationsStack[FOperationsStackLen].Operation;
            }
            return Result;
        }

        /// <summary>
        /// Called from DoError on the first attempt after a fatal error, and resets every
        /// transaction.
        /// </summary>
        protected internal virtual void ResetOnFatalError()
        {
            for (int i = 0; i <= FTransactions.Count-1; i++)
                FTransactions[i].Reset();
        }

        /// <summary>
        /// Called by ApplyUpdates after an EFailOver, before it tries the whole apply again.
        /// </summary>
        protected internal virtual void RestoreAfterFailOver()
        {
            for (int i = 0; i <= FTransactions.Count-1; i++)
                FTransactions[i].Restore();
        }

        /// <summary>
        /// Failover is refused as soon as any transaction has an inner transaction that is running
        /// and cannot be restored after failover. With no running transactions the result is true.
        /// </summary>
        protected internal virtual bool IsFailOverAllowed()
        {
            for (int i = 0; i <= FTransactions.Count-1; i++)
            {
                TCRTransaction ITr = FTransactions[i].FITransaction;
                if ((ITr != null) && ITr.GetInTransaction() && !ITr.CanRestoreAfterFailover())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the cause that applies to a lost connection by walking the operation stack from
        /// the top down.
        /// </summary>
        protected internal virtual TConnLostCause DetectConnLostCause(object Component)
        {
            TConnLostCause Result = TConnLostCause.clUnknown;
            bool AllowFailOver = true;
            for (int i = FOperationsStackLen - 1; i >= 0; i--)
            {
                // Keeps the largest cause seen so far in enum order, together with that entry's
                // AllowFailOver flag.
                if (Result < FOperationsStack[i].Operation)
                {
                    Result = FOperationsStack[i].Operation;
                    AllowFailOver = FOperationsStack[i].AllowFailOver;
                }

                // For each entry where an execute or open is the current cause, FConnectCount goes
                // up when the failing component is a non-query dataset or a SQL command. The walk
                // then goes on to lower entries.
                if ((Result == TConnLostCause.clExecute) || (Result == TConnLostCause.clOpen))
                {
                    if (((Component is TCustomDADataSet) && !(Component as TCustomDADataSet).IsQuery) ||
                      (Component is TCustomDASQL))
                        FConnectCount++;
                    continue;
                }

                // A connect ends the walk. It becomes clUnknown when the component, read as a
                // connection, has FShouldShowPrompt set.
                if (Result == TConnLostCause.clConnect)
                {
                    if ((Component as TCustomDAConnection).FShouldShowPrompt)
                        Result = TConnLostCause.clUnknown;
                    break;
                }
            }
            // An operation pushed with AllowFailOver false turns the whole result into clUnknown.
            if (!AllowFailOver)
                Result = TConnLostCause.clUnknown;

            // These causes lead to failover only if IsFailOverAllowed agrees; otherwise they
            // become clUnknown.
            if ((Result == TConnLostCause.clExecute) || (Result == TConnLostCause.clOpen) || (Result == TConnLostCause.clServiceQuery) || (Result == TConnLostCause.clTransStart))
                if (!IsFailOverAllowed())
                    Result = TConnLostCause.clUnknown;
            return Result;
        }

        /// <summary>
        /// Decides how the inner connection handles an error through the ref arguments: whether to
        /// reconnect, re-execute or fail, and which cause applies.
        /// </summary>
        protected internal virtual void DoError(Exception E, ref bool Fail, ref bool Reconnect, ref bool Reexecute, int ReconnectAttempt, ref TConnLostCause ConnLostCause)
        {
            // Starts at clUnknown; only a fatal error replaces it with a detected cause.
            ConnLostCause = TConnLostCause.clUnknown;

            // Every error is passed to the SQL monitor before any decision is made.
            TCustomDASQLMonitor.DBError(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, E as EDAError);

            int i;
            
            // Only fatal errors can lead to a reconnect, an invalidated inner connection or a
            // forced disconnect.
            bool IsFatal = (E as EDAError).IsFatalError();

			TRetryMode RetryMode;
			if (IsFatal)
            {
                EDAError Error = E as EDAError;
                ConnLostCause = DetectConnLostCause(Error.Component);
                // Reconnect is false when the connection is closed and either this is the first
                // attempt or failover is off, unless it is a connect in disconnected mode. It is
                // also false when failover is not allowed and the error did not come from
                // ApplyUpdates. Example: connected with failover allowed gives true.
                Reconnect = (!Connected) && (((ReconnectAttempt <= 0) || !Options.LocalFailover) && ((ConnLostCause != TConnLostCause.clConnect) || !Options.DisconnectedMode)) || !IsFailOverAllowed()
                  && (ConnLostCause != TConnLostCause.clConnectionApply) ? false : true;
                if (Reconnect)
                {
                    // Any dataset blocks the reconnect if it is prepared, or open and not fully
                    // fetched. The only exception is the dataset whose refresh raised the error.
                    for (i = 0; i <= DataSetCount-1; i++)
                    {
                        if (this[i] is TCustomDADataSet)
                        {
                            if (((object)this[i] as TCustomDADataSet).Prepared ||
                              (this[i].Active && !((object)this[i] as TCustomDADataSet).FetchAll &&
                              !((object)this[i] as TCustomDADataSet).Fetched() && ((ConnLostCause != TConnLostCause.clRefresh) ||
                              !object.Equals(this[i], Error.Component))))
                            {
                                Reconnect = false;
                                break;
                            }
                        }
                    }
                }
                if (Reconnect)
                {
                    // A prepared SQL command that is not currently executing also blocks the
                    // reconnect.
                    for (i = 0; i <= FSQLs.Count-1; i++)
                    {
                        if (!(FSQLs[i] is TCustomDASQL))
                            Elrevia.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 4161);
                        // Every entry is expected to be a TCustomDASQL, since RegisterClient adds
                        // only that type.
                        if ((FSQLs[i] as TCustomDASQL).Prepared && !(FSQLs[i] as TCustomDASQL).Executing())
                        {
                            Reconnect = false;
                            break;
                        }
                    }
                }
            }

            // With local failover, the default is to raise for an unknown cause or an execute, and
            // to reconnect and execute again for any other cause. OnConnectionLost may change this
            // choice.
            if (Reconnect && Options.LocalFailover)
            {
                if ((ConnLostCause == TConnLostCause.clUnknown) || (ConnLostCause == TConnLostCause.clExecute))
                    RetryMode = TRetryMode.rmRaise;
                else
					RetryMode = TRetryMode.rmReconnectExecute;
                if (FOnConnectionLost != null)
                    FOnConnectionLost(this, (E as EDAError).Component as System.ComponentModel.Component, ConnLostCause, ref RetryMode);

                // Any mode other than rmRaise keeps the reconnect.
                Reconnect = RetryMode != TRetryMode.rmRaise;

                // Runs the operation again when the mode is above rmReconnect and the cause is
                // known, or when a connect was lost and the mode is at least rmReconnect. Fail is
                // set to the opposite.
                Reexecute = (((RetryMode > TRetryMode.rmReconnect) && (ConnLostCause != TConnLostCause.clUnknown)) || ((ConnLostCause == TConnLostCause.clConnect) &&
                  (RetryMode >= TRetryMode.rmReconnect))) ? true : false;
                Fail = !Reexecute;
            }

            // OnError runs only when the operation will not be run again, and may change Fail.
            if (!Reexecute && (FOnError != null))
                FOnError(this, E as EDAError, ref Fail);

            // After a fatal error the inner connection is marked invalid, so DoDisconnect does not
            // return it to a pool, and its pool is told to invalidate.
            if (IsFatal && (FIConnection != null))
            {
                FIConnection.IsValid = false;
                if (FIConnection.Pool != null)
                    (FIConnection.Pool as TCRConnectionPool).Invalidate();
            }

            // Transactions are reset only on the first attempt, not on each reconnect attempt.
            if (IsFatal && (ReconnectAttempt == 0))
                ResetOnFatalError();

            // Without a reconnect, a fatal error on the first attempt closes the connection. The
            // flag keeps a nested DoError from doing the same, and errors from that disconnect are
            // ignored.
            if (!FInProcessError && !Reconnect)
                if (IsFatal && (ReconnectAttempt == 0))
                {
                    FInProcessError = true;
                    try
                    {
                        Disconnect();
                    }
                    catch
                    {
                    }
                    FInProcessError = false;
                }
        }

        /// <summary>
        /// Copies the settings and event handlers to another connection through its properties.
        /// This does not copy the Connected state, the transactions or the inner connection. The
        /// dialog is shared, not duplicated.
        /// </summary>
        protected internal override void AssignTo(System.MarshalByRefObject Dest)
        {
            if ((Dest is TCustomDAConnection))
            {
                (Dest as TCustomDAConnection).Username = Username;
                (Dest as TCustomDAConnection).Password = Password;
                (Dest as TCustomDAConnection).Server = Server;
                (Dest as TCustomDAConnection).LoginPrompt = LoginPrompt;
                // Both option objects are copied into the target's existing instances, not shared.
                PoolingOptions.AssignTo((Dest as TCustomDAConnection).PoolingOptions);
                (Dest as TCustomDAConnection).Pooling = Pooling;
                (Dest as TCustomDAConnection).ConnectDialog = ConnectDialog;
                (Dest as TCustomDAConnection).set_OnError(get_OnError());
                (Dest as TCustomDAConnection).ConvertEOL = ConvertEOL;

                Options.AssignTo((Dest as TCustomDAConnection).Options);

                (Dest as TCustomDAConnection).AutoCommit = AutoCommit;
                (Dest as TCustomDAConnection).set_AfterConnect(get_AfterConnect());
                (Dest as TCustomDAConnection).set_BeforeConnect(get_BeforeConnect());
                (Dest as TCustomDAConnection).set_AfterDisconnect(get_AfterDisconnect());
                (Dest as TCustomDAConnection).set_BeforeDisconnect(get_BeforeDisconnect());
                (Dest as TCustomDAConnection).set_OnLogin(get_OnLogin());
            }
            else
                base.AssignTo(Dest);
        }

        /// <summary>
        /// Connected is true only when an inner connection exists and reports itself connected.
        /// </summary>
        protected internal override bool GetConnected()
        {
            bool Result = (FIConnection != null) && FIConnection.GetConnected();
            return Result;
        }

        /// <summary>
        /// Runs every open and close. It keeps FConnectCount, shows the login dialog when one is
        /// needed, and defers connects made while streaming.
        /// </summary>
        protected internal override void SetConnected(bool Value)
        {
            // Holds BeforeDisconnect while it is detached below, so the outer finally block can
            // put it back.
            TNotifyEvent BDEvent = default(Elrevia.Vcl.TNotifyEvent);
            try
            {
                // Setting the current state again does nothing.
                if (Value != GetConnected())
                {
                    try
                    {
                        // A disconnect clears the counter, lets the next connect prompt, and fires
                        // BeforeDisconnect once here.
                        if (!Value)
                        {
                            FConnectCount = 0;
                            FShouldShowPrompt = true;
                            if (get_BeforeDisconnect() != null)
                                get_BeforeDisconnect()(this);
                            // Clients are told about the disconnect again and again while they
                            // raise fatal EDAError exceptions. A non-fatal one is rethrown.
                            while (true)
                            {
                                try
                                {
                                    SendConnectEvent(false);
                                    break;
                                }
                                catch (Exception E) when (E is EDAError)
                                {
                                    EDAError DAE = E as EDAError;
                                    if (!DAE.IsFatalError())
                                        throw;
                                }
                            }
                        }
                        else if (!FStreamedConnected)
                            FConnectCount++;
                    }
                    finally
                    {
                        // While streaming, the wanted state is only recorded, and only when
                        // KeepDesignConnected is set or at design time; Loaded connects later.
                        // Otherwise a disconnect calls the base class.
                        if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csReading) != 0)
                        {
                            if ((FOptions.KeepDesignConnected) || (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0))
                                FStreamedConnected = Value;
                        }
                        else if (!Value)
                        {
                            // BeforeDisconnect is detached so that base.SetConnected(false) does
                            // not fire it a second time; the outer finally block restores it.
                            BDEvent = get_BeforeDisconnect();
                            if (get_BeforeDisconnect() != null)
                                set_BeforeDisconnect(null);
                            base.SetConnected(false);
                        }
                    }

                    // Connecting happens only outside streaming. Example on a fresh component: the
                    // count goes 0 to 1 above, PerformConnect makes it 2, and it is restored to 1
                    // afterwards.
                    if ((((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csReading) == 0) && Value)
                    {
                        int connectCount;
                        // Uses the assigned dialog, or a temporary one from ConnectDialogClass
                        // that is freed afterwards. The dialog is expected to connect when it
                        // executes.
                        if (NeedPrompt() && (ConnectDialogClass() != null))
                        {
                            bool result;
                            TCustomConnectDialog iDialog;
                            if (FConnectDialog == null)
                                iDialog = ConnectDialogClass().CreateInstance(null) as TCustomConnectDialog;
                            else
                                iDialog = FConnectDialog;
                            connectCount = FConnectCount;
                            result = false;
                            try
                            {
                                iDialog.FConnection = this;
                                result = iDialog.Execute();
                            }
                            finally
                            {
                                // A cancelled or failed dialog takes back the count added above.
                                if (!result)
                                    connectCount--;
                                FConnectCount = connectCount;
                                if (FConnectDialog == null)
                                    iDialog.Free();
                            }
                            // A cancelled login is an error at design time or during a streamed
                            // connect. Otherwise it ends silently through Abort.
                            if (!result)
                                if (FStreamedConnected || (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0))
                                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConnect"), null);
                                else
                                    Elrevia.Vcl.Units.SysUtils.Abort();
                        }
                        else
                        {
                            // The counter is restored to its value before PerformConnect, so the
                            // connect adds nothing beyond the count added above.
                            connectCount = FConnectCount;
                            try
                            {
                                PerformConnect();
                            }
                            catch
                            {
                                // A failure that leaves the connection closed also takes back that
                                // count.
                                if (!Connected)
                                    connectCount--;
                                throw;
                            }
                            finally
                            {
                                FConnectCount = connectCount;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Puts back a BeforeDisconnect handler detached during the disconnect, even if
                // that disconnect threw.
                if (BDEvent != null)
                    set_BeforeDisconnect(BDEvent);
            }
        }

        /// <summary>
        /// The base class has no connection string: it reads as empty, setting it does nothing, and
        /// stored_ConnectString keeps it out of the stream.
        /// </summary>
        protected internal virtual string GetConnectString()
        {
            string Result = "";
            return Result;
        }

        protected internal virtual void SetConnectString(string Value)
        {
        }

        /// <summary>
        /// Same rule as SetUsername: null equals empty, and only a real change disconnects first
        /// and stores the value.
        /// </summary>
        protected internal virtual void SetServer([In] string Value)
        {
            if (string.CompareOrdinal(Value ?? "", FServer ?? "") != 0)
            {
                Disconnect();
                FServer = Value;
            }
        }

        /// <summary>
        /// Empty in the base class, so GetTableNames adds no schema prefix when all tables are not
        /// requested.
        /// </summary>
        protected internal virtual string DefaultTableSchema()
        {
            string Result = "";
            return Result;
        }

        /// <summary>
        /// Turns off auto commit on the inner connection for a while, using the same property id as
        /// SetAutoCommit. An inner connection must exist.
        /// </summary>
        protected internal void SuppressAutoCommit()
        {
            bool ac = false;
            FIConnection.SetProp(5, ac);
        }

        /// <summary>
        /// Writes back the stored FAutoCommit value to end a SuppressAutoCommit; calls are expected
        /// in that order.
        /// </summary>
        protected internal void RestoreAutoCommit()
        {
            FIConnection.SetProp(5, FAutoCommit);
        }

        /// <summary>
        /// True when any transaction reports itself active. Only the internal default transaction
        /// may be activated, and only when CanActivate is set.
        /// </summary>
        protected internal virtual bool DetectInTransaction(bool CanActivate = false)
        {
            for (int i = 0; i <= FTransactions.Count-1; i++)
            {
                if (FTransactions[i].DetectInTransaction(CanActivate && object.Equals(FTransactions[i], FInternalDefTransaction)))
                    return true;
            }
            return false;
        }

        protected internal virtual bool GetInTransaction()
        {
            bool Result = DetectInTransaction(false);
            return Result;
        }

        /// <summary>
        /// Without multiple-transaction support, the first active transaction in list order is
        /// used. Otherwise, or when none is active, the default transaction is used.
        /// </summary>
        protected internal virtual TDATransaction UsedTransaction()
        {
            if (!IsMultipleTransactionsSupported())
            {
                for (int i = 0; i <= FTransactions.Count-1; i++)
                {
                    if (FTransactions[i].Active)
                        return FTransactions[i];
                }
            }
            TDATransaction Result = DefaultTransaction;
            return Result;
        }

        protected internal void SetConvertEOL(bool Value)
        {
            FConvertEOL = Value;
            if (FIConnection != null)
                FIConnection.SetProp(28, Value);
        }

        /// <summary>
        /// Creates the helper command once, bound to this connection through CreateSQL, and copies
        /// the current Debug value into it.
        /// </summary>
        protected internal virtual void CheckCommand()
        {
            if (FCommand == null)
            {
                FCommand = CreateSQL();
                FCommand.Debug = Debug;
            }
        }

        /// <summary>
        /// Goes through the properties, so each changed value disconnects this connection first.
        /// </summary>
        protected internal virtual void AssignConnectOptions(TCustomDAConnection Source)
        {
            Username = Source.Username;
            Password = Source.Password;
            Server = Source.Server;
        }

        /// <summary>
        /// Descendants override this and CreatePoolingOptions to supply their own option classes;
        /// the constructor calls both.
        /// </summary>
        protected internal virtual TDAConnectionOptions CreateOptions()
        {
            TDAConnectionOptions Result = new TDAConnectionOptions(this);
            return Result;
        }

        /// <summary>
        /// Copies the values into the existing options object and keeps that instance.
        /// </summary>
        protected internal void SetOptions(TDAConnectionOptions Value)
        {
            FOptions.Assign(Value);
        }

        protected internal virtual TPoolingOptions CreatePoolingOptions()
        {
            TPoolingOptions Result = new TPoolingOptions(this);
            return Result;
        }

        protected internal void SetPoolingOptions(TPoolingOptions Value)
        {
            FPoolingOptions.Assign(Value);
        }

        /// <summary>
        /// Adding a transaction twice has no effect. Example: adding T again returns T's existing
        /// index instead of a new one.
        /// </summary>
        protected internal int InternalAddTransaction(TDATransaction TR)
        {
            int Result = FTransactions.IndexOf(TR);
            if (Result == -1)
                Result = FTransactions.Add(TR);
            return Result;
        }

        /// <summary>
        /// Clears FDefaultTransaction when it matches, without removing its free notification.
        /// </summary>
        protected internal void InternalRemoveTransaction(TDATransaction TR)
        {
            FTransactions.Remove(TR);
            if (object.Equals(TR, FDefaultTransaction))
                FDefaultTransaction = null;
        }

        /// <summary>
        /// The transaction goes into this connection's list first, then this connection goes into
        /// the transaction's own list.
        /// </summary>
        protected internal virtual int DoAddTransaction(TDATransaction TR)
        {
            int Result = InternalAddTransaction(TR);
            if (TR != null)
                TR.InternalAddConnection(this);
            return Result;
        }

        /// <summary>
        /// Runs in the reverse order of DoAddTransaction: the transaction's list first, then this
        /// connection's list.
        /// </summary>
        protected internal virtual void DoRemoveTransaction(TDATransaction TR)
        {
            if (TR != null)
                TR.InternalRemoveConnection(this);
            InternalRemoveTransaction(TR);
        }

        /// <summary>
        /// Because of the fallback to the internal transaction, this and the four savepoint calls
        /// below are skipped only after Dispose.
        /// </summary>
        protected internal virtual void DoCommitRetaining()
        {
            if (DefaultTransaction != null)
                DefaultTransaction.DoCommitRetaining();
        }

        protected internal virtual void DoRollbackRetaining()
        {
            if (DefaultTransaction != null)
                DefaultTransaction.DoRollbackRetaining();
        }

        protected internal virtual void DoSavepoint([In] string Name)
        {
            if (DefaultTransaction != null)
                DefaultTransaction.DoSavepoint(Name);
        }

        protected internal virtual void DoRollbackToSavepoint([In] string Name)
        {
            if (DefaultTransaction != null)
                DefaultTransaction.DoRollbackToSavepoint(Name);
        }

        protected internal virtual void DoReleaseSavepoint([In] string Name)
        {
            if (DefaultTransaction != null)
                DefaultTransaction.DoReleaseSavepoint(Name);
        }



        /* protected getters, setters section */

        protected internal TDATransaction DefaultTransaction
        {
            get
            {
                // The internal default transaction is returned when none is assigned.
                TDATransaction Result = GetDefaultTransaction();
                return Result;
            }
            set
            {
                SetDefaultTransaction(value);
            }
        }

        protected internal int TransactionCount
        {
            get
            {
                // Counts the internal default transaction together with any added ones.
                int Result = GetTransactionsCount();
                return Result;
            }
        }

        // Transactions as a method: an indexer here would hide the DataSets indexer that this
        // class's this[i] means.
        protected internal TDATransaction get_Transactions(int Index)
        {
                // Index runs from 0 to TransactionCount - 1.
                TDATransaction Result = GetTransaction(Index);
                return Result;
        }

        protected internal bool AutoCommit
        {
            get
            {
                bool Result = FAutoCommit;
                return Result;
            }
            set
            {
                SetAutoCommit(value);
            }
        }

        protected internal string get_ConnectString()
        {
            string Result = GetConnectString();
            return Result;
        }

        protected internal void set_ConnectString(string Value)
        {
            SetConnectString(Value);
        }

        /// <summary>
        /// The connection string is never written to the stream.
        /// </summary>
        protected internal bool stored_ConnectString()
        {
            bool Result = false;
            return Result;
        }

        protected internal TCRIOHandler IOHandler
        {
            get
            {
                TCRIOHandler Result = FIOHandler;
                return Result;
            }
            set
            {
                SetIOHandler(value);
            }
        }

        /* public section */

        public TCustomDAConnection(System.ComponentModel.Component Owner) : base(Owner)
        {
            // The list must exist before the internal transaction is created and added to it.
            FTransactions = new TDATransactions();
            FInternalDefTransaction = CreateTransaction();
            // Inserting it as a component makes this connection its owner; it is freed explicitly
            // in Dispose.
            InsertComponent(FInternalDefTransaction);
            FInternalDefTransaction.SetSubComponent(true);
            // The transaction gets a name only if this component already has one at construction.
            if (!string.IsNullOrEmpty(Name))
                FInternalDefTransaction.set_Name("tr" + Name);
            FInternalDefTransaction.DefaultConnection = this;
            // Shared, so ClearTransactionRefs frees its inner transaction instead of only
            // detaching the connection.
            FInternalDefTransaction.FShareTransaction = true;
            FTransactions.Add(FInternalDefTransaction);

            FSQLs = new TDAList();
            FAutoCommit = true;
            // By default the login prompt is on and the first connect may show the dialog.
            LoginPrompt = true;
            FOptions = CreateOptions();
            FPoolingOptions = CreatePoolingOptions();
            FShouldShowPrompt = true;
            // Created last; RegisterClient and UnRegisterClient depend on it.
            hRegisterClient = new TCriticalSection();
        }

        /// <summary>
        /// Disposes once and disconnects first. The finally block then releases everything even if
        /// the disconnect threw.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                try
                {
                    Disconnect();
                }
                finally
                {
                    // Unregistering from the IO handler here means it no longer lists this
                    // connection.
                    if (FIOHandler != null)
                        TCRIOHandlerUtils.UnRegisterClient(TCRIOHandlerUtils.IOHandlerUtilsFactory.Instance, FIOHandler, this);

                    ClearRefs();
                    FCommand?.Free();
                    // The internal transaction is removed from the list and freed before the
                    // remaining transactions are detached.
                    FTransactions.Remove(FInternalDefTransaction);
                    FInternalDefTransaction.Free();
                    FInternalDefTransaction = null;
                    // Walks backward because DoRemoveTransaction removes each entry from
                    // FTransactions, which shifts the later indices.
                    for (int i = FTransactions.Count-1; i >= 0; i--)
                        DoRemoveTransaction(FTransactions[i]);
                    TCustomDASQLMonitor.ObjectDestroyed(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this);
                    // FSQLs is freed after the base disposal. FreeIConnection then calls
                    // SetIConnection(null), which skips rebinding clients when the component state
                    // has csDestroying set.
                    base.Dispose();
                    FSQLs.Free();
                    FreeIConnection();
                    FTransactions.Free();
                    FPoolingOptions.Free();
                    FOptions.Free();
                    hRegisterClient.Free();
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Both calls go through SetConnected, so the counting, prompting and event rules there
        /// apply.
        /// </summary>
        public void Connect()
        {
            SetConnected(true);
        }

        public void Disconnect()
        {
            SetConnected(false);
        }

        /// <summary>
        /// Opens the connection directly, without the login dialog and without SetConnected's
        /// bookkeeping.
        /// </summary>
        public void PerformConnect(bool Retry = false)
        {
            // While streaming, the connect is only recorded for Loaded.
            if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csReading) != 0)
                FStreamedConnected = true;
            else if (!GetConnected())
            {
                // A retry skips BeforeConnect, so that handler runs once per logical connect.
                if (!Retry && (get_BeforeConnect() != null))
                    get_BeforeConnect()(this);

                // Order: open the inner connection, take a count, notify the clients, then fire
                // AfterConnect.
                DoConnect();
                FConnectCount++;
                SendConnectEvent(true);
                if (get_AfterConnect() != null)
                    get_AfterConnect()(this);
            }
        }

        /// <summary>
        /// Makes this connection use the same inner connection as Source. It is refused when
        /// pooling is on for either side.
        /// </summary>
        public void AssignConnect(TCustomDAConnection Source)
        {
            Disconnect();
            if (Pooling || ((Source != null) && Source.Pooling))
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotPerformIfPooling"));

            if (Source != null)
            {
                AssignConnectOptions(Source);
                // Makes the presence of an inner connection match the source before sharing it.
                if ((FIConnection == null) && (Source.FIConnection != null))
                    CreateIConnection();
                if ((FIConnection != null) && (Source.FIConnection == null))
                    FreeIConnection();
                if ((FIConnection != null) && (Source.FIConnection != null))
                {
                    FIConnection.AssignConnect(Source.FIConnection);
                    // If the source is inside a transaction, the default transaction is prepared
                    // so this connection also reports it.
                    if (FIConnection.GetInternalTransaction().GetInTransaction())
                        DefaultTransaction.PrepareTransaction(false);
                }
            }
            else
            {
                // A null source only detaches the inner connection. The credentials and any
                // existing inner object stay.
                if (FIConnection != null)
                    FIConnection.AssignConnect(null);
            }
        }

        /// <summary>
        /// Reads from the shared helper command, so it gives the parameters of the last ExecSQL or
        /// ExecProc call.
        /// </summary>
        public TDAParam ParamByName(string Name)
        {
            TDAParam Result = FCommand.ParamByName(Name);
            return Result;
        }

        [return: Variant]
        public virtual object ExecSQL(string Text, [In] params object[] Params)
        {
            // Example: ExecSQL with text "update t set a=:a where id=:id" and values 5 and 7 binds
            // a=5 and id=7 by position.
            CheckCommand();
            // The text is cleared before the new text is set.
            FCommand.SQL.Text = "";
            FCommand.SQL.Text = Text;
            // Values bind by position. Extra values are ignored, and parameters beyond the
            // supplied values are not set here.
            for (int i = 0; i <= FCommand.ParamCount-1; i++)
            {
                if (i <= (Params != null ? Params.Length : 0)-1)
                    FCommand.Params[i].Value = Params[i];
            }
            // A result parameter with no type is given a string type before execution so that it
            // can hold the returned value.
            Elrevia.Vcl.TParam Result = FCommand.FindResultParam();
            if ((Result != null) && (Result.DataType == Elrevia.Vcl.TFieldType.ftUnknown))
                Result.DataType = Elrevia.Vcl.TFieldType.ftString;
            FCommand.Execute();
            object RESULTORDEFAULT;
            // Returns Null when there is no result parameter; the other three Exec methods return
            // Unassigned.
            if (Result != null) RESULTORDEFAULT = Result.Value; else RESULTORDEFAULT = Variants.Null();
            return RESULTORDEFAULT;
        }

        [return: Variant]
        public virtual object ExecSQLEx(string Text, [In] params object[] Params)
        {
            // Takes name/value pairs instead of positional values.
            CheckCommand();
            FCommand.SQL.Text = "";
            FCommand.SQL.Text = Text;
            // An odd count of arguments raises ParamsError, except a single null argument, which
            // binds nothing. Zero arguments are accepted.
            if ((((Params != null ? Params.Length : 0) - 1) % 2) != 1)
                if (((Params != null ? Params.Length : 0) - 1) >= 0)
                    if (!(((Params != null ? Params.Length : 0) - 1) == 0) || !Variants.VarIsNull(Params[0]))
                        Devart.Dac.Units.DBAccess.ParamsError();
            // Example: "a", 1, "b", 2 gives two pairs, a=1 and b=2. A name that is not a string
            // raises ParamsError.
            for (int i = 0; i <= ((Params != null ? Params.Length : 0) - 1 + 1) / 2 - 1; i++)
            {
                string s = null;
                if (Variants.VarIsStr(Params[i << 1]))
                    s = Convert.ToString(Params[i << 1]);
                else
                    Devart.Dac.Units.DBAccess.ParamsError();
                FCommand.ParamByName(s).Value = Params[(i << 1) + 1];
            }
            Elrevia.Vcl.TParam Result = FCommand.FindResultParam();
            if ((Result != null) && (Result.DataType == Elrevia.Vcl.TFieldType.ftUnknown))
                Result.DataType = Elrevia.Vcl.TFieldType.ftString;
            FCommand.Execute();
            object RESULTORDEFAULT;
            if (Result != null) RESULTORDEFAULT = Result.Value; else RESULTORDEFAULT = Variants.Unassigned();
            return RESULTORDEFAULT;
        }

        [return: Variant]
        public virtual object ExecProc(string Name, [In] params object[] Params)
        {
            // Builds a procedure call for Name on the helper command before binding.
            CheckCommand();
            FCommand.SQL.Text = "";
            FCommand.InternalCreateProcCall(Name, true, false);
            int i;
            Elrevia.Vcl.TParam Result = FCommand.FindResultParam();
            int j = 0;
            int k = FCommand.ParamCount;
            // Values bind in order and skip the result parameter. Example: parameters RESULT, p1
            // and p2 with the single value 10 give p1=10, and p2 is where binding stops.
            for (i = 0; i <= FCommand.ParamCount-1; i++)
            {
                if (j > (Params != null ? Params.Length : 0)-1)
                {
                    k = i;
                    break;
                }
                if ((Result == null) || (i != Result.Index))
                {
                    FCommand.Params[i].Value = Params[j];
                    j++;
                }
            }
            // Input parameters from the stop point onward are marked unbound, so a shorter value
            // list leaves them unbound.
            for (i = k; i <= FCommand.ParamCount-1; i++)
            {
                if (FCommand.Params[i].ParamType == Elrevia.Vcl.TParamType.ptInput)
                    FCommand.Params[i].Bound = false;
            }
            FCommand.Execute();
            object RESULTORDEFAULT;
            if (Result != null) RESULTORDEFAULT = Result.Value; else RESULTORDEFAULT = Variants.Unassigned();
            return RESULTORDEFAULT;
        }

        [return: Variant]
        public virtual object ExecProcEx(string Name, [In] params object[] Params)
        {
            // Same pair rules as ExecSQLEx, but for a procedure call built from Name.
            CheckCommand();
            FCommand.SQL.Text = "";
            FCommand.InternalCreateProcCall(Name, true, false);
            // An odd count of arguments raises ParamsError unless it is a single null.
            if ((((Params != null ? Params.Length : 0) - 1 + 1) % 2) != 0)
                if (!(((Params != null ? Params.Length : 0) - 1) == 0) || !Variants.VarIsNull(Params[0]))
                    Devart.Dac.Units.DBAccess.ParamsError();
            // Every input parameter is marked unbound first; the pairs below then set only the
            // named ones.
            for (int i = 0; i <= FCommand.ParamCount-1; i++)
            {
                if (FCommand.Params[i].ParamType == Elrevia.Vcl.TParamType.ptInput)
                    FCommand.Params[i].Bound = false;
            }
            for (int i = 0; i <= ((Params != null ? Params.Length : 0) - 1 + 1) / 2 - 1; i++)
            {
                string s = null;
                if (Variants.VarIsStr(Params[i << 1]))
                    s = Convert.ToString(Params[i << 1]);
                else
                    Devart.Dac.Units.DBAccess.ParamsError();
                FCommand.ParamByName(s).Value = Params[(i << 1) + 1];
            }
            FCommand.Execute();
            // The result parameter is looked up after execution here, unlike the other Exec
            // methods, and is not given a default type.
            Elrevia.Vcl.TParam Result = FCommand.FindResultParam();
            object RESULTORDEFAULT;
            if (Result != null) RESULTORDEFAULT = Result.Value; else RESULTORDEFAULT = Variants.Unassigned();
            return RESULTORDEFAULT;
        }

        /// <summary>
        /// Fills List with table names. The metadata connect is bracketed by InternalConnect and
        /// InternalDisconnect, so an already open connection stays open.
        /// </summary>
        public virtual void GetTableNames(Elrevia.Vcl.TStrings List, bool AllTables = false)
        {
            TDAMetaData Q = CreateMetaData();
            try
            {
                InternalConnect();
                try
                {
                    Q.MetaDataKind = "tables";
                    // Without AllTables, the SCOPE=LOCAL restriction limits the query.
                    if (!AllTables)
                        Q.Restrictions.Add("SCOPE=LOCAL");
                    Q.Open();
                    Elrevia.Vcl.TField TableNameField = Q.FindField("TABLE_NAME");
                    Elrevia.Vcl.TField SchemaNameField = Q.FindField("TABLE_SCHEMA");
                    // FieldByName requires the catalog column, whereas FindField returns null for
                    // a missing column.
                    Elrevia.Vcl.TField CatalogNameField = Q.FieldByName("TABLE_CATALOG");
                    List.Clear();
                    while (!Q.Eof)
                    {
                        string TableName = Devart.Dac.Units.CRFunctions._VarToStr(TableNameField.Value);
                        // Each name part is quoted only when the inner connection's SQL info says
                        // it needs quotes.
                        if (FIConnection.SQLInfo.QuotesNeeded(TableName))
                            TableName = FIConnection.SQLInfo.Quote(TableName);

                        // With AllTables, the schema and then the catalog are prefixed, giving
                        // catalog.schema.table when both are present.
                        if (AllTables)
                        {
                            string SchemaName = Devart.Dac.Units.CRFunctions._VarToStr(SchemaNameField.Value);
                            if (!string.IsNullOrEmpty(SchemaName))
                            {
                                if (FIConnection.SQLInfo.QuotesNeeded(SchemaName))
                                    SchemaName = FIConnection.SQLInfo.Quote(SchemaName);
                                TableName = SchemaName + "." + TableName;
                            }
                            SchemaName = Devart.Dac.Units.CRFunctions._VarToStr(CatalogNameField.Value);
                            if (!string.IsNullOrEmpty(SchemaName))
                            {
                                if (FIConnection.SQLInfo.QuotesNeeded(SchemaName))
                                    SchemaName = FIConnection.SQLInfo.Quote(SchemaName);
                                TableName = SchemaName + "." + TableName;
                            }
                        }
                        else
                            if (!string.IsNullOrEmpty(DefaultTableSchema()))
                            {
                                // Otherwise the schema is prefixed only when its lowercase form
                                // differs from DefaultTableSchema. Example: schema "Sales" with
                                // default "dbo" gives "Sales.Orders".
                                string SchemaName = Devart.Dac.Units.CRFunctions._VarToStr(SchemaNameField.Value);
                                if (!string.IsNullOrEmpty(SchemaName) && (string.CompareOrdinal(Devart.Dac.Units.CRFunctions._LowerCase(SchemaName) ?? "", DefaultTableSchema() ?? "") != 0))
                                    TableName = SchemaName + "." + TableName;
                            }

                        List.Add(TableName);
                        Q.Next();
                    }
                }
                finally
                {
                    // Releases the count taken by InternalConnect even when reading the metadata
                    // fails.
                    InternalDisconnect();
                }
            }
            finally
            {
                Q.Free();
            }
        }

        /// <summary>
        /// Lists the DATABASE_NAME value of each metadata row, unquoted.
        /// </summary>
        public virtual void GetDatabaseNames(Elrevia.Vcl.TStrings List)
        {
            TDAMetaData Q = CreateMetaData();
            try
            {
                Q.MetaDataKind = "Databases";
                Q.Open();
                Elrevia.Vcl.TField DBNameField = Q.FindField("DATABASE_NAME");
                List.Clear();
                while (!Q.Eof)
                {
                    string DBName = Devart.Dac.Units.CRFunctions._VarToStr(DBNameField.Value);
                    List.Add(DBName);
                    Q.Next();
                }
            }
            finally
            {
                Q.Free();
            }
        }

        public virtual void GetStoredProcNames(Elrevia.Vcl.TStrings List, bool AllProcs = false)
        {
            // Builds names as catalog.schema.package.procedure, then adds the overload separator
            // and number. The schema and catalog are added only with AllProcs.
            TDAMetaData Q = CreateMetaData();
            try
            {
                InternalConnect();
                try
                {
                    // Without AllProcs, the SCOPE=LOCAL restriction limits the query.
                    Q.MetaDataKind = "procedures";
                    if (!AllProcs)
                        Q.Restrictions.Add("SCOPE=LOCAL");
                    Q.Open();
                    Elrevia.Vcl.TField PackageNameField, OvrldField;
                    Elrevia.Vcl.TField ProcNameField = Q.FindField("PROCEDURE_NAME");
                    string ProcName, TmpName;
                    Elrevia.Vcl.TField CatalogNameField, SchemaNameField;
                    SchemaNameField = Q.FindField("PROCEDURE_SCHEMA");
                    CatalogNameField = Q.FindField("PROCEDURE_CATALOG");
                    PackageNameField = Q.FindField("PROCEDURE_PACKAGE");
                    OvrldField = Q.FindField("OVERLOAD");
                    List.Clear();
                    while (!Q.Eof)
                    {
                        ProcName = Devart.Dac.Units.CRFunctions._VarToStr(ProcNameField.Value);
                        if (FIConnection.SQLInfo.QuotesNeeded(ProcName))
                            ProcName = FIConnection.SQLInfo.Quote(ProcName);

                        // The package prefix is added only when the metadata has a package column
                        // with a value.
                        if (PackageNameField != null)
                        {
                            TmpName = Devart.Dac.Units.CRFunctions._VarToStr(PackageNameField.Value);
                            if (!string.IsNullOrEmpty(TmpName))
                            {
                                if (FIConnection.SQLInfo.QuotesNeeded(TmpName))
                                    TmpName = FIConnection.SQLInfo.Quote(TmpName);
                                ProcName = TmpName + "." + ProcName;
                            }
                        }

                        // With AllProcs, the schema is prefixed first and then the catalog, each
                        // quoted when needed.
                        if (AllProcs)
                        {
                            TmpName = Devart.Dac.Units.CRFunctions._VarToStr(SchemaNameField.Value);
                            if (!string.IsNullOrEmpty(TmpName))
                            {
                                if (FIConnection.SQLInfo.QuotesNeeded(TmpName))
                                    TmpName = FIConnection.SQLInfo.Quote(TmpName);
                                ProcName = TmpName + "." + ProcName;
                            }
                            TmpName = Devart.Dac.Units.CRFunctions._VarToStr(CatalogNameField.Value);
                            if (!string.IsNullOrEmpty(TmpName))
                            {
                                if (FIConnection.SQLInfo.QuotesNeeded(TmpName))
                                    TmpName = FIConnection.SQLInfo.Quote(TmpName);
                                ProcName = TmpName + "." + ProcName;
                            }
                        }
                        // A non-empty overload value is appended after the separator that the
                        // inner connection's SQL info supplies.
                        if (OvrldField != null)
                        {
                            TmpName = OvrldField.AsString;
                            if (!string.IsNullOrEmpty(TmpName))
                                ProcName += FIConnection.SQLInfo.ProcedureOverloadSeparator().ToString() + TmpName;
                        }

                        List.Add(ProcName);
                        Q.Next();
                    }
                }
                finally
                {
                    InternalDisconnect();
                }
            }
            finally
            {
                Q.Free();
            }
        }

        /// <summary>
        /// These three calls act on the assigned default transaction or, when none is assigned, on
        /// the internal one.
        /// </summary>
        public virtual void StartTransaction()
        {
            if (DefaultTransaction != null)
                DefaultTransaction.StartTransaction();
        }

        public virtual void Commit()
        {
            if (DefaultTransaction != null)
                DefaultTransaction.Commit();
        }

        public virtual void Rollback()
        {
            if (DefaultTransaction != null)
                DefaultTransaction.Rollback();
        }

        /// <summary>
        /// Collects every dataset bound to this connection and applies their updates together.
        /// </summary>
        public virtual void ApplyUpdates()
        {
            int i;
            TCustomDADataSet[] DataSets = new TCustomDADataSet[0];
            for (i = 0; i <= DataSetCount-1; i++)
                if (this[i] is TCustomDADataSet)
                {
                    Array.Resize(ref DataSets, DataSets.Length + 1);
                    DataSets[DataSets.Length - 1] = (object)this[i] as TCustomDADataSet;
                }

            ApplyUpdates(DataSets);
        }

        /// <summary>
        /// Applies cached updates from the given datasets inside their update transactions, and
        /// commits the updates only after every dataset has succeeded.
        /// </summary>
        public virtual void ApplyUpdates(params TCustomDADataSet[] DataSets)
        {
            // A temporary list of the distinct update transactions, freed in the finally block.
            var ITransactions = new TDATransactions();
            try
            {
                ITransactions.Capacity = TransactionCount;
                TCustomDADataSet DS;
                // Sized by DataSetCount, which assumes the given datasets are among this
                // connection's datasets; the Connection check below enforces that.
                TCustomDADataSet[] TmpDataSets = new TCustomDADataSet[DataSetCount < 0 ? 0 : DataSetCount];
                int TransCount, dsCount;
                TransCount = 0;
                dsCount = 0;
                // Any dataset bound to another connection raises an error before anything is
                // applied.
                for (int i = 0; i <= (DataSets != null ? DataSets.Length : 0)-1; i++)
                {
                    DS = DataSets[i];
                    if (!object.Equals(DS.Connection, this))
                        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUpdateWrongDB"), new object[] { DS.Name, Name }), null);
                    // Only open datasets with cached updates take part; the others are skipped.
                    if (DS.Active && DS.CachedUpdates)
                    {
                        TDATransaction Tr = DS.UsedUpdateTransaction();
                        // Each dataset taking part needs an update transaction, or an exception is
                        // raised.
                        if (Tr == null)
                            throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:STransactionNotAssigned"));
                        // A transaction shared by several datasets is listed once. Example: two
                        // datasets on T give TransCount 1 and dsCount 2.
                        if (ITransactions.IndexOf(Tr) == -1)
                        {
                            ITransactions.Add(Tr);
                            TransCount++;
                        }
                        TmpDataSets[dsCount] = DS;
                        dsCount++;
                    }
                }

                // Records which transactions this call started, so that only those receive a full
                // commit or rollback.
                bool[] needStart = new bool[TransCount];

                bool repeated = false;

                // Marks an apply in progress for DetectConnLostCause. The AllowFailOver flag is
                // taken from IsFailOverAllowed at this moment.
                PushOperation(TConnLostCause.clConnectionApply, IsFailOverAllowed());
                try
                {
                    // The loop runs again only after an EFailOver.
                    do
                    {
                        try
                        {
                            // Starts the transactions that are not active. The needStart flags are
                            // set only on the first pass, so a retry keeps the original ownership.
                            for (int i = 0; i <= TransCount-1; i++)
                            {
                                if (!ITransactions[i].Active)
                                {
                                    if (!repeated)
                                        needStart[i] = true;
                                    ITransactions[i].StartTransaction();
                                }
                                else
                                    if (!repeated)
                                    needStart[i] = false;
                            }
                            repeated = false;

                            for (int i = 0; i <= dsCount-1; i++)
                            {
                                DS = TmpDataSets[i];
                                bool autCom = DS.AutoCommit;
                                // Auto commit is turned off on each dataset so that all changes
                                // wait for the transaction commit below. The old value is restored
                                // in finally.
                                DS.AutoCommit = false;
                                try
                                {
                                    DS.ApplyUpdates();
                                }
                                finally
                                {
                                    DS.AutoCommit = autCom;
                                }
                            }
                            // Commits only when this connection has AutoCommit on.
                            if (AutoCommit)
                                for (int i = 0; i <= TransCount-1; i++)
                                {
                                    // Uses a full commit in single-transaction mode or for a
                                    // transaction started here. Otherwise a retaining commit keeps
                                    // the caller's transaction open.
                                    if (!IsMultipleTransactionsSupported() || needStart[i])
                                        ITransactions[i].Commit();
                                    else
                                        ITransactions[i].DoCommitRetaining();
                                }
                        }
                        catch (EFailOver)
                        {
                            // Restores the transactions after a failover and retries the whole
                            // apply.
                            RestoreAfterFailOver();
                            repeated = true;
                            continue;
                        }
                        catch
                        {
                            // On any other error, every active transaction rolls back under the
                            // same full-or-retaining rule, and the error is rethrown.
                            for (int i = 0; i <= TransCount-1; i++)
                            {
                                if (ITransactions[i].Active)
                                {
                                    if (!IsMultipleTransactionsSupported() || needStart[i])
                                        ITransactions[i].Rollback();
                                    else
                                        ITransactions[i].DoRollbackRetaining();
                                }
                            }
                            throw;
                        }
                    }
                    while (repeated);
                }
                finally
                {
                    // Popped on every path, so the stack stays balanced across retries and errors.
                    PopOperation();
                }
                // The cached changes are marked as applied only after the apply and commit
                // succeed.
                for (int i=0; i<=dsCount-1; i++)
                {
                    DS = TmpDataSets[i];
                    DS.CommitUpdates();
                } 
            }
            finally
            {
                ITransactions.Free();
            }
        }

        /// <summary>
        /// These factories create objects without an owner, bound to this connection, and the
        /// caller frees them. GetTableNames frees its metadata object this way.
        /// </summary>
        public virtual TDATransaction CreateTransaction()
        {
            TDATransaction Result = new TDATransaction(null);
            Result.DefaultConnection = this;
            return Result;
        }

        public virtual TCustomDADataSet CreateDataSet()
        {
            TCustomDADataSet Result = new TCustomDADataSet(null);
            Result.Connection = this;
            return Result;
        }

        public virtual TCustomDASQL CreateSQL()
        {
            TCustomDASQL Result = new TCustomDASQL(null);
            Result.Connection = this;
            return Result;
        }

        public virtual TDAMetaData CreateMetaData()
        {
            TDAMetaData Result = new TDAMetaData(null);
            Result.Connection = this;
            return Result;
        }

        /// <summary>
        /// Once marked invalid, a pooled inner connection is disconnected by DoDisconnect instead
        /// of going back to the pool.
        /// </summary>
        public void RemoveFromPool()
        {
            if (FIConnection != null)
                FIConnection.IsValid = false;
        }

        /// <summary>
        /// Sends a text message to the SQL monitor on behalf of this connection.
        /// </summary>
        public void MonitorMessage([In] string Msg)
        {
            TCustomDASQLMonitor.CustomMessage(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, Msg);
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public string Username
        {
            get
            {
                string Result = FUsername;
                return Result;
            }
            [param: In]
            set
            {
                // Changing the user name disconnects first; see SetUsername.
                SetUsername(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public string Password
        {
            get
            {
                string Result = FPassword;
                return Result;
            }
            [param: In]
            set
            {
                // Changing the password disconnects first; see SetPassword.
                SetPassword(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
		public string Server
		{
			get
			{
				string Result = FServer;
				return Result;
            }
			[param: In]
			set
			{
				// Changing the server disconnects first. The setter is virtual, so descendants may
				// change this.
				SetServer(value);
			}
		}

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool InTransaction
        {
            get
            {
                // Only checks the state; it never activates a transaction.
                bool Result = GetInTransaction();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public TCustomConnectDialog ConnectDialog
        {
            get
            {
                TCustomConnectDialog Result = FConnectDialog;
                return Result;
            }
            set
            {
                SetConnectDialog(value);
            }
        }

        /// <summary>
        /// The synchronized accessors lock the instance, so reading and replacing the handler do
        /// not interleave across threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDAConnectionErrorEvent get_OnError()
        {
            TDAConnectionErrorEvent Result = FOnError;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnError(TDAConnectionErrorEvent Value)
        {
            FOnError = Value;
        }

        /// <summary>
        /// Holds a single handler. Adding one replaces the previous handler, and removing clears it
        /// only if it is the same delegate.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event TDAConnectionErrorEvent OnError 
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnError(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a different handler leaves the current one in place.
                if (get_OnError() == value)
                    set_OnError(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TConnectionLostEvent get_OnConnectionLost()
        {
            TConnectionLostEvent Result = FOnConnectionLost;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnConnectionLost(TConnectionLostEvent Value)
        {
            FOnConnectionLost = Value;
        }

        /// <summary>
        /// Same single-handler rule as OnError: add replaces, and remove clears only a matching
        /// delegate.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event TConnectionLostEvent OnConnectionLost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnConnectionLost(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnConnectionLost() == value)
                    set_OnConnectionLost(null);
            }
        }

        /// <summary>
        /// Passes straight through to the base property. It defaults to true in the constructor and
        /// is switched for a while by InternalConnect.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public new bool LoginPrompt
        {
            get
            {
                bool Result = base.LoginPrompt;
                return Result;
            }
            set
            { 
                base.LoginPrompt = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool ConvertEOL
        {
            get
            {
                bool Result = FConvertEOL;
                return Result;
            }
            set
            {
                // Stored, and forwarded to the inner connection only while one exists.
                SetConvertEOL(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Debug
        {
            get
            {
                bool Result = FDebug;
                return Result;
            }
            set
            {
                // Also updates the helper command if it already exists.
                SetDebug(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public TDAConnectionOptions Options
        {
            get
            {
                TDAConnectionOptions Result = FOptions;
                return Result;
            }
            set
            {
                // Copies the values into the existing options object; the instance is never
                // replaced.
                SetOptions(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public TPoolingOptions PoolingOptions
        {
            get
            {
                TPoolingOptions Result = FPoolingOptions;
                return Result;
            }
            set
            {
                // Copies the values into the existing pooling options object.
                SetPoolingOptions(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Pooling
        {
            get
            {
                bool Result = FPooling;
                return Result;
            }
            set
            {
                // A change closes the connection and frees the inner connection; see SetPooling.
                SetPooling(value);
            }
        }
    }
}
