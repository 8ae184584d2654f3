/*
 * Connects a database event alerter component to a connection and an optional transaction, and
 * starts or stops listening for a set of named events. Setting Connection, Active, AutoRegister or
 * Events runs through the setters, which call Start and Stop. Those two call BeginConnection and
 * EndConnection, which open the connection and fill in the internal alerter that does the real
 * work. FActive is the shared flag that keeps Start and Stop balanced, so each held connection is
 * released once. Connection change callbacks, component loading and the internal alerter's error
 * callback all feed back into Start or Stop. The rest of the class forwards standard component and
 * object behaviour to helper classes.
 */
namespace Devart.Dac
{
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.ComponentModel;
using Elrevia.Vcl.Units;

[TUnitName("Devart.Dac.DAAlerter")]
public partial class TDAAlerter: System.ComponentModel.Component, System.IDisposable, IComponentHost, IPersistentObject
{
    /// <summary>
    /// Set at the end of Dispose so that a second Dispose call does nothing.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// True between a successful Start and the matching Stop or error; while true, the connection
    /// opened in Start is still held and EndConnection has not yet run for it.
    /// </summary>
    protected internal bool FActive;
    protected internal bool FAutoCommit;
    protected internal bool FAutoRegister;
    protected internal TCustomDAConnection FConnection;
    /// <summary>
    /// True only from construction in design state until Loaded clears it.
    /// </summary>
    protected internal bool FDesignCreate;
    protected internal TStrings FEvents;
    /// <summary>
    /// Internal alerter that does the listening and sending; it is created on demand by
    /// CheckInternalAlerter and is owned and freed by this component.
    /// </summary>
    protected internal TCRAlerter FIAlerter;
    protected internal TAlerterErrorEvent FOnError;
    protected internal TAlerterEventEvent FOnEvent;
    /// <summary>
    /// Holds the Active value read while the component was streamed in, so that activation waits
    /// until Loaded.
    /// </summary>
    protected internal bool FStreamedActive;
    protected internal TDATransaction FTransaction;
    /// <summary>
    /// Bit flags tested against the component state by HasState.
    /// </summary>
    private const int csLoading = 1;
    private const int csReading = 2;
    private const int csDesigning = 16;

    /// <summary>
    /// Returns true if any bit of the given mask is set in the component state, so one call can
    /// test several flags at once.
    /// </summary>
    private bool HasState(int State)
    {
        return ((int)Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & State) != 0;
    }

    /// <summary>
    /// Builds a resource manager on each call and looks the identifier up in the DAConsts
    /// resources; used only to build error messages.
    /// </summary>
    private static string ResourceString(string Ident)
    {
        return new System.Resources.ResourceManager(typeof(Devart.Dac.Units.DAConsts)).GetString(Ident);
    }

    /// <summary>
    /// Stops listening before switching, so the old connection is released through EndConnection
    /// while FConnection still points to it. The new connection is then registered with
    /// ConnectChange as its callback, and free notification is set up so that its removal clears
    /// this reference through Notification.
    /// </summary>
    internal void SetConnection(TCustomDAConnection Value)
    {
        if (!object.Equals(FConnection, Value))
        {
            Stop();
            if (FConnection != null)
            {
                TDBAccessUtils.UnRegisterClient(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, FConnection, this);
                FConnection.RemoveFreeNotification(this);
            }
            FConnection = Value;
            if (FConnection != null)
            {
                FConnection.FreeNotification(this);
                TDBAccessUtils.RegisterClient(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, FConnection, this, new Elrevia.Vcl.TConnectChangeEvent(ConnectChange));
            }
        }
    }

    /// <summary>
    /// While the component is being read, the value is only stored and Loaded applies it later;
    /// otherwise only a real change of state calls Start or Stop.
    /// </summary>
    internal void SetActive(bool Value)
    {
        if (HasState(csReading))
            FStreamedActive = Value;
        else if (Value != FActive)
        {
            if (Value)
                Start();
            else
                Stop();
        }
    }

    /// <summary>
    /// Turning the flag on starts listening at once if the connection is already open; turning it
    /// off does not stop a running alerter.
    /// </summary>
    internal void SetAutoRegister(bool Value)
    {
        FAutoRegister = Value;
        if (FAutoRegister && CanRegisterEvents())
            Start();
    }

    /// <summary>
    /// Joins the stored event name list into one string with the shared SQL info helper;
    /// NamesToList in SetEvents does the reverse.
    /// </summary>
    internal string GetEvents()
    {
        return Devart.Dac.Units.DBAccess.DefaultSQLInfo.NamesFromList(FEvents);
    }

    /// <summary>
    /// An ordinal compare treats null and empty as the same, so assigning an equal list does not
    /// stop the alerter. A real change stops listening and does not restart it, so the caller must
    /// call Start again.
    /// </summary>
    internal void SetEvents([In] string Value)
    {
        if (string.CompareOrdinal(Value ?? string.Empty, Events ?? string.Empty) != 0)
        {
            Stop();
            Devart.Dac.Units.DBAccess.DefaultSQLInfo.NamesToList(Value, FEvents);
            // The new names are copied into an existing internal alerter at once; a new alerter
            // gets them in SetInternalAlerter.
            if (FIAlerter != null)
                FIAlerter.EventNames.Assign(FEvents);
        }
    }

    /// <summary>
    /// The new value is pushed into an existing internal alerter at once; SetInternalAlerter pushes
    /// it into later ones.
    /// </summary>
    internal void SetAutoCommit(bool Value)
    {
        if (Value != FAutoCommit)
        {
            FAutoCommit = Value;
            if (FIAlerter != null)
                FIAlerter.SetProp(5, Value);
        }
    }

    /// <summary>
    /// Callback registered with the connection in SetConnection. A connect starts listening only
    /// when AutoRegister is set, while any disconnect stops it, which releases the held connection.
    /// </summary>
    internal void ConnectChange(object Sender, bool Connecting)
    {
        if (Connecting && FAutoRegister)
            Start();
        if (!Connecting)
            Stop();
    }

    /// <summary>
    /// True only at run time, outside loading, while inactive and with an open connection;
    /// AutoRegister and Loaded use it to decide whether an automatic Start is allowed.
    /// </summary>
    internal bool CanRegisterEvents()
    {
        TCustomDAConnection Conn = UsedConnection();
        return !HasState(csDesigning) && !HasState(csLoading) && !FActive && Conn != null && Conn.Connected;
    }

    /// <summary>
    /// AutoCommit defaults to true, and FDesignCreate records whether the component was created in
    /// design state.
    /// </summary>
    public TDAAlerter(System.ComponentModel.Component Owner)
    {
        Elrevia.Vcl.TComponentHelper.Create(this, Owner);
        FAutoCommit = true;
        FEvents = new Elrevia.Vcl.TStringList();
        FDesignCreate = HasState(csDesigning);
    }

    /// <summary>
    /// Stop runs before the connection client is unregistered, so that EndConnection still works
    /// against a registered connection; the internal alerter and the event list are freed before
    /// the base component is disposed.
    /// </summary>
    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            Stop();
            if (FConnection != null)
                TDBAccessUtils.UnRegisterClient(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, FConnection, this);
            Elrevia.Delphi.TObjectHelper.Free(FIAlerter);
            Elrevia.Delphi.TObjectHelper.Free(FEvents);
            base.Dispose();
            Disposed_ = true;
        }
    }

    /// <summary>
    /// Works whether or not the alerter is active: it opens the connection with a transaction,
    /// sends, and commits through CommitData, and the finally block releases the connection and
    /// transaction even when the send fails.
    /// </summary>
    public void SendEvent([In] string EventName, [In] string Message)
    {
        BeginConnection(true);
        try
        {
            FIAlerter.SendEvent(EventName, Message);
            CommitData();
        }
        finally
        {
            EndConnection(true);
        }
    }

    /// <summary>
    /// Fails at once if no event names are set. The connection is opened without a transaction. In
    /// design state the internal alerter is not started, yet the component is still marked active
    /// and keeps the connection. If starting fails, the connection is released before the exception
    /// is rethrown, so FActive stays false and nothing is held.
    /// </summary>
    public void Start()
    {
        if (!FActive)
        {
            if (FEvents.Count == 0)
                throw new System.Exception(ResourceString("Devart.Dac.DAConsts:SEventsNotDefined"));
            BeginConnection(false);
            try
            {
                if (!HasState(csDesigning))
                    FIAlerter.Start();
                FActive = true;
            }
            catch (System.Exception)
            {
                EndConnection(false);
                throw;
            }
        }
    }

    /// <summary>
    /// Mirror of Start: releases the connection that Start took and clears FActive; calling it
    /// while inactive does nothing.
    /// </summary>
    public void Stop()
    {
        if (FActive)
        {
            if (!HasState(csDesigning))
                FIAlerter.Stop();
            EndConnection(false);
            FActive = false;
        }
    }

    /// <summary>
    /// The three public properties route writes through their setters so that each change can start
    /// or stop listening.
    /// </summary>
    [BrowsableAttribute(false)]
    public TCustomDAConnection Connection
    {
         get { return FConnection; }
         set { SetConnection(value); }
    }
    [BrowsableAttribute(false)]
    public bool Active
    {
         get { return FActive; }
         set { SetActive(value); }
    }
    [BrowsableAttribute(false)]
    public bool AutoRegister
    {
         get { return FAutoRegister; }
         set { SetAutoRegister(value); }
    }

    /// <summary>
    /// Applies the streamed Active value, or AutoRegister if the connection is already open, once
    /// loading is done. In design state, activation also needs CheckDesignConnection to agree.
    /// Exceptions are passed to the application handler at design time and rethrown at run time.
    /// </summary>
    protected internal virtual void Loaded()
    {
        Elrevia.Vcl.TComponentHelper.Loaded(this);
        FDesignCreate = false;
        LoadContext Context = new LoadContext();
        Context.UsedConnection = UsedConnection();
        try
        {
            if (FStreamedActive || FAutoRegister && CanRegisterEvents())
            {
                if (Context.UsedConnection != null)
                {
                    if (!HasState(csDesigning) || CheckDesignConnection(ref Context))
                        Active = true;
                }
            }
        }
        catch (System.Exception)
        {
            if (HasState(csDesigning))
                Elrevia.Vcl.Units.Classes.ApplicationHandleException.Invoke(this);
            else
                throw;
        }
    }
    /// <summary>
    /// The explicit interface members below forward to the virtual methods, so overrides in
    /// subclasses are also reached through the interfaces.
    /// </summary>
    void IComponentHost.Loaded()
    {
        this.Loaded();
    }

    /// <summary>
    /// When a linked connection or transaction is removed, the reference is cleared through the
    /// property setter, so a connection is also stopped and unregistered.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component Component, TOperation Operation)
    {
        if (Operation == TOperation.opRemove)
        {
            if (object.Equals(Component, FConnection))
                Connection = null;
            else if (object.Equals(Component, FTransaction))
                Transaction = null;
        }
        Elrevia.Vcl.TComponentHelper.Notification(this, Component, Operation);
    }
    void IComponentHost.Notification(System.ComponentModel.Component Component, TOperation Operation)
    {
        this.Notification(Component, Operation);
    }

    /// <summary>
    /// Copies settings but not the Active state. Events is assigned before AutoRegister because
    /// setting AutoRegister can call Start on the target, and Start fails when no event names are
    /// set.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
        TDAAlerter Target = Dest as TDAAlerter;
        if (Target != null)
        {
            Target.Connection = Connection;
            Target.Transaction = Transaction;
            Target.Events = Events;
            Target.AutoCommit = AutoCommit;
            Target.AutoRegister = AutoRegister;
        }
        else
            Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
    }
    void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
    {
        this.AssignTo(Dest);
    }

    /// <summary>
    /// This version fails a debug assertion and then returns the shared alerter factory;
    /// CreateInternalAlerter and CheckInternalAlerter both use whatever this returns.
    /// </summary>
    protected internal virtual TCRAlerter.AlerterFactory GetInternalAlerterClass()
    {
        System.Diagnostics.Debug.Assert(false, "Assertion failure");
        return TCRAlerter.AlerterFactory.sharedInstance;
    }

    /// <summary>
    /// Frees the previous alerter before replacing it, then copies the event names, the AutoCommit
    /// value and the two callbacks into the new one, so that it matches the component's current
    /// settings.
    /// </summary>
    protected internal virtual void SetInternalAlerter(TCRAlerter Value)
    {
        if (!object.Equals(Value, FIAlerter))
        {
            FreeInternalAlerter();
            FIAlerter = Value;
            if (FIAlerter != null)
            {
                FIAlerter.EventNames.Assign(FEvents);
                FIAlerter.SetProp(5, FAutoCommit);
                FIAlerter.set_OnEvent(new TCRAlerterEventCallback(DoOnEvent));
                FIAlerter.set_OnError(new TCRAlerterErrorCallback(DoOnError));
            }
        }
    }

    /// <summary>
    /// The factory result is cast with as, so an instance of the wrong type becomes null.
    /// </summary>
    protected internal void CreateInternalAlerter()
    {
        SetInternalAlerter(GetInternalAlerterClass().CreateInstance() as TCRAlerter);
    }

    protected internal void FreeInternalAlerter()
    {
        Elrevia.Delphi.TObjectHelper.Free(FIAlerter);
        FIAlerter = null;
    }

    /// <summary>
    /// Recreates the internal alerter when it is missing or is not of the type the factory
    /// produces; IsInstanceOfType returns false for null, so the first call always creates one.
    /// </summary>
    protected internal void CheckInternalAlerter()
    {
        if (!GetInternalAlerterClass().InstanceType().IsInstanceOfType(FIAlerter))
        {
            FreeInternalAlerter();
            CreateInternalAlerter();
        }
    }

    /// <summary>
    /// The transaction is written to the stream only when one is assigned.
    /// </summary>
    protected internal bool IsTransactionStored()
    {
        return FTransaction != null;
    }

    protected internal virtual TDATransaction GetTransaction()
    {
        return FTransaction;
    }

    /// <summary>
    /// Moves free notification from the old transaction to the new one, so that freeing the
    /// transaction clears it through Notification.
    /// </summary>
    protected internal virtual void SetTransaction(TDATransaction Value)
    {
        if (!object.Equals(Value, FTransaction))
        {
            if (FTransaction != null)
                RemoveFreeNotification(FTransaction);
            FTransaction = Value;
            if (FTransaction != null)
                FreeNotification(FTransaction);
        }
    }

    protected internal virtual TCustomDAConnection UsedConnection()
    {
        return FConnection;
    }

    /// <summary>
    /// When the connection supports multiple transactions, the transaction assigned here is
    /// preferred, falling back to the connection's own; otherwise the connection's own is always
    /// used. With no connection the result is null.
    /// </summary>
    protected internal virtual TDATransaction UsedTransaction()
    {
        TCustomDAConnection Conn = UsedConnection();
        TDATransaction Result;
        if (Conn != null)
        {
            if (TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn))
                Result = Transaction;
            else
                Result = null;
            if (Result == null)
                Result = TDBAccessUtils.UsedTransaction(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn);
        }
        else
            Result = null;
        return Result;
    }

    /// <summary>
    /// Fails if no connection is set, then opens it, makes sure the internal alerter exists and
    /// points it at the connection's internal interface. A transaction is required and taken only
    /// when asked for and when the connection supports multiple transactions; a missing one raises
    /// a database error.
    /// </summary>
    protected internal virtual void BeginConnection([DefaultParameterValue(true)] bool WithTransaction)
    {
        TCustomDAConnection Conn = UsedConnection();
        if (Conn == null)
            throw new System.Exception(ResourceString("Devart.Dac.DAConsts:SConnectionNotDefined"));
        TDBAccessUtils.InternalConnect(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn);
        CheckInternalAlerter();
        FIAlerter.Connection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn);
        if (WithTransaction && TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn))
        {
            TDATransaction Trans = UsedTransaction();
            if (Trans == null)
                Elrevia.Vcl.Units.Db.DatabaseError(ResourceString("Devart.Dac.DAConsts:STransactionNotAssigned"), null);
            TDBAccessUtils.GainTransaction(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Trans);
            FIAlerter.Transaction = TDBAccessUtils.GetITransaction(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Trans);
        }
    }

    /// <summary>
    /// Releases the transaction under the same condition on which BeginConnection took it, then
    /// closes the connection, so each call must match an earlier BeginConnection with the same
    /// argument.
    /// </summary>
    protected internal void EndConnection([DefaultParameterValue(true)] bool WithTransaction)
    {
        TCustomDAConnection Conn = UsedConnection();
        if (WithTransaction && TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn))
        {
            TDATransaction Trans = UsedTransaction();
            TDBAccessUtils.ReleaseTransaction(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Trans);
        }
        TDBAccessUtils.InternalDisconnect(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn);
    }

    /// <summary>
    /// Commits only when both the connection's auto-commit and this component's AutoCommit are
    /// true; for example, with connection auto-commit true and AutoCommit false, false is passed
    /// on. Nothing is called for connections without multiple transaction support.
    /// </summary>
    protected internal void CommitData()
    {
        TCustomDAConnection Conn = UsedConnection();
        bool NeedCommit = TDBAccessUtils.GetAutoCommit(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn) && AutoCommit;
        if (TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Conn))
            TDBAccessUtils.AutoCommitTransaction(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, UsedTransaction(), NeedCommit);
    }

    /// <summary>
    /// Callback from the internal alerter; forwards each received event to the OnEvent handler if
    /// one is set.
    /// </summary>
    protected internal virtual void DoOnEvent([In] string EventName, [In] string Message)
    {
        if (FOnEvent != null)
            FOnEvent.Invoke(this, EventName, Message);
    }

    /// <summary>
    /// Error callback from the internal alerter: it marks the component inactive and releases the
    /// connection held since Start before calling the handler. As a result, a later Stop does
    /// nothing, and the handler can call Start again.
    /// </summary>
    protected internal void DoOnError(System.Exception E)
    {
        FActive = false;
        EndConnection(false);
        if (FOnError != null)
            FOnError.Invoke(this, E);
    }

    /// <summary>
    /// Writes go through SetTransaction, which keeps the free notification registration correct.
    /// </summary>
    protected internal TDATransaction Transaction
    {
         get { return GetTransaction(); }
         set { SetTransaction(value); }
    }
    protected internal bool stored_Transaction()
    {
        return IsTransactionStored();
    }
    /// <summary>
    /// Reads and writes pass through the list conversion in GetEvents and SetEvents.
    /// </summary>
    protected internal string Events
    {
         get { return GetEvents(); }
         [param: In] set { SetEvents(value); }
    }
    protected internal bool AutoCommit
    {
         get { return FAutoCommit; }
         set { SetAutoCommit(value); }
    }

    /// <summary>
    /// The handler accessors are synchronized on the instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TAlerterEventEvent get_OnEvent()
    {
        return FOnEvent;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnEvent(TAlerterEventEvent Value)
    {
        FOnEvent = Value;
    }
    /// <summary>
    /// Holds a single handler: add replaces any earlier one, and remove clears it only if the given
    /// handler is the current one.
    /// </summary>
    [BrowsableAttribute(false)]
    protected internal event TAlerterEventEvent OnEvent
    {
         [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnEvent(value); }
         [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnEvent() == value) set_OnEvent(null); }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAlerterErrorEvent get_OnError()
    {
        return FOnError;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnError(TAlerterErrorEvent Value)
    {
        FOnError = Value;
    }
    /// <summary>
    /// Same single-handler rule as OnEvent: add replaces, and remove clears only a matching
    /// handler.
    /// </summary>
    [BrowsableAttribute(false)]
    public event TAlerterErrorEvent OnError
    {
         [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnError(value); }
         [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnError() == value) set_OnError(null); }
    }

    /// <summary>
    /// From here on, name, tag, streaming, ownership and child management are forwarded unchanged
    /// to the component helper.
    /// </summary>
    [return: TComponentName()]protected internal string GetName()
    {
        return Elrevia.Vcl.TComponentHelper.GetName(this);
    }
    [return: TComponentName()]public string get_Name()
    {
        return GetName();
    }
    protected internal virtual void SetName([In] [TComponentName()] string NewName)
    {
        Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
    }
    void IComponentHost.SetName(string NewName)
    {
        this.SetName(NewName);
    }
    public void set_Name([In] [TComponentName()] string NewName)
    {
        SetName(NewName);
    }
    public bool stored_Name()
    {
        return Elrevia.Vcl.TComponentHelper.stored_Name(this);
    }
    [return: Variant()]protected internal object GetTag()
    {
        return Elrevia.Vcl.TComponentHelper.GetTag(this);
    }
    [Variant()]
    [BrowsableAttribute(true)]
    public object Tag
    {
         [return: Variant()]get { return GetTag(); }
         [param: Variant()]set { SetTag(value); }
    }
    protected internal void SetTag([Variant()] object Value)
    {
        Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
    }
    protected internal void ChangeName([In] [TComponentName()] string NewName)
    {
        Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
    }
    protected internal virtual void DefineProperties(TFiler Filer)
    {
        Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
    }
    void IPersistentObject.DefineProperties(TFiler Filer)
    {
        this.DefineProperties(Filer);
    }
    protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
        Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
    }
    void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
        this.GetChildren(Proc, Root);
    }
    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
        return Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
    }
    System.ComponentModel.Component IComponentHost.GetChildOwner()
    {
        return this.GetChildOwner();
    }
    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
        return Elrevia.Vcl.TComponentHelper.GetChildParent(this);
    }
    System.ComponentModel.Component IComponentHost.GetChildParent()
    {
        return this.GetChildParent();
    }
    protected internal virtual System.MarshalByRefObject GetOwner()
    {
        return Elrevia.Vcl.TComponentHelper.GetOwner(this);
    }
    System.MarshalByRefObject IPersistentObject.GetOwner()
    {
        return this.GetOwner();
    }
    protected internal TComponentSite GetSiteObject()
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
    void IComponentHost.PaletteCreated()
    {
        this.PaletteCreated();
    }
    /// <summary>
    /// Reading state through the helper is when HasState sees the reading flag, so SetActive only
    /// stores the value during this call.
    /// </summary>
    protected internal virtual void ReadState(TReader Reader)
    {
        Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
    }
    void IComponentHost.ReadState(TReader Reader)
    {
        this.ReadState(Reader);
    }
    protected internal void SetAncestor(bool Value)
    {
        Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
    }
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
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
    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
    {
        Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
    }
    void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
    {
        this.SetChildOrder(Child, Order);
    }
    protected internal virtual void Updating()
    {
        Elrevia.Vcl.TComponentHelper.Updating(this);
    }
    void IComponentHost.Updating()
    {
        this.Updating();
    }
    protected internal virtual void Updated()
    {
        Elrevia.Vcl.TComponentHelper.Updated(this);
    }
    void IComponentHost.Updated()
    {
        this.Updated();
    }
    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
    {
        Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }
    void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, System.String CurName, System.String NewName)
    {
        this.ValidateRename(AComponent, CurName, NewName);
    }
    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
        Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
    }
    void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
    {
        this.ValidateContainer(AComponent);
    }
    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
        Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
    }
    void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
    {
        this.ValidateInsert(AComponent);
    }
    protected internal virtual void WriteState(TWriter Writer)
    {
        Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
    }
    void IComponentHost.WriteState(TWriter Writer)
    {
        this.WriteState(Writer);
    }

    /// <summary>
    /// Public component operations forwarded to the component helper.
    /// </summary>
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
    public System.ComponentModel.Component FindComponent([In] string AName)
    {
        return Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
    }
    /// <summary>
    /// Registers this component to receive Notification when the given component is removed;
    /// SetConnection and SetTransaction rely on this.
    /// </summary>
    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
        Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
    }
    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
        Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
    }
    public TComponentEnumerator GetEnumerator()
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
    public bool IsImplementorOf([In] [IInterface()] object I)
    {
        return Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
    }
    public bool ReferenceInterface([In] [IInterface()] object I, Elrevia.Vcl.TOperation Operation)
    {
        return Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
    }
    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
    {
        Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
    }
    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
        Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// Assign and GetRootDesigner go through the persistent helper, which can end up calling
    /// AssignTo for another TDAAlerter.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source)
    {
        Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
    }
    public virtual IDesignerNotify GetRootDesigner()
    {
        return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// Object-level operations forwarded to the object helper.
    /// </summary>
    public void Free()
    {
        Elrevia.Delphi.TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(ClassReference))]public ClassReference ClassType()
    {
        return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }
    [ComVisibleAttribute(false), CLSCompliantAttribute(false)]
    public partial class AlerterClass: ClassReference
    {
        public static AlerterClass sharedInstance;
        public AlerterClass()
        {
            FInstanceTypeHandle = typeof(TDAAlerter).TypeHandle;
        }

        /// <summary>
        /// Creates the shared class reference and makes sure TDAAlerter's static constructor has
        /// run.
        /// </summary>
        static AlerterClass()
        {
            sharedInstance = new TDAAlerter.AlerterClass();
            RuntimeHelpers.RunClassConstructor(typeof(TDAAlerter).TypeHandle);
        }

        public virtual object CreateInstance(System.ComponentModel.Component Owner)
        {
            return new TDAAlerter(Owner);
        }
        protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
        {
            Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        }
    }

    /// <summary>
    /// Static class-level queries that take the class reference explicitly and forward it to the
    /// object helper.
    /// </summary>
    [TMethod(4)]public static string ClassName(TDAAlerter.AlerterClass Self)
    {
        return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }
    [TMethod(4)]public static bool ClassNameIs(TDAAlerter.AlerterClass Self, [In] string Name)
    {
        return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4)][return: TAliasType(typeof(ClassReference))]public static ClassReference ClassParent(TDAAlerter.AlerterClass Self)
    {
        return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }
    [TMethod(4)]public static System.Type ClassInfo(TDAAlerter.AlerterClass Self)
    {
        return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4)]public static bool InheritsFrom(TDAAlerter.AlerterClass Self, ClassReference AClass)
    {
        return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4)]public static MemberInfo MethodAddress(TDAAlerter.AlerterClass Self, [In] string AName)
    {
        return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4)]public static string MethodName(TDAAlerter.AlerterClass Self, System.Reflection.MemberInfo ACode)
    {
        return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([In] string AName)
    {
        return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
        Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Makes sure the DAAlerter unit's static constructor has run before this class is used.
    /// </summary>
    static TDAAlerter()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAAlerter).TypeHandle);
    }
    /// <summary>
    /// Allows design-time activation only when the connection keeps its design connection. In that
    /// case, a connection that was streamed as connected but is not yet open is finished loading
    /// here, so that it can connect. It returns true even if that connection stays closed.
    /// </summary>
    private static bool CheckDesignConnection(ref LoadContext Context)
    {
        bool Result = true;
        if (!Context.UsedConnection.Options.KeepDesignConnected)
            Result = false;
        else if (TDBAccessUtils.GetStreamedConnected(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Context.UsedConnection) && !Context.UsedConnection.Connected)
            TDBAccessUtils.Loaded(TDBAccessUtils.DBAccessUtilsFactory.sharedInstance, Context.UsedConnection);
        return Result;
    }
}

}
