/*
 * Implements a transaction component whose connections are TUniConnection instances. It narrows
 * the inherited connection accessors to that type and, for native transactions, takes the
 * transaction class from the provider of the connection in use. Commit, Rollback and the three
 * savepoint operations call CheckActive before delegating to the base class. The public wrapper
 * methods forward to the protected Do methods, so a savepoint call reaches the checked overrides
 * whichever entry point is used. Monitoring is tied to the TUniSQLMonitor factory, and a nested
 * factory builds instances for code that works through the base transaction type.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.ComponentModel;

namespace Devart.UniDac {
[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Uni")]
public partial class TUniTransaction : Devart.Dac.TDATransaction {
    /// <summary>
    /// The as cast yields null when the base DefaultConnection is unset or is another connection
    /// type, so callers must allow for null.
    /// </summary>
    internal Devart.UniDac.TUniConnection GetDefaultConnection() {
      Devart.UniDac.TUniConnection Result = (System.Object)base.DefaultConnection as Devart.UniDac.TUniConnection;
      return Result;
    }
    internal void SetDefaultConnection(Devart.UniDac.TUniConnection Value) {
      base.DefaultConnection = Value;
    }
    /// <summary>
    /// Index goes to the base indexer unchanged, so the base range rules apply. A connection of
    /// another type comes back as null.
    /// </summary>
    internal Devart.UniDac.TUniConnection GetConnection(System.Int32 Index) {
      Devart.UniDac.TUniConnection Result = (System.Object)base[Index] as Devart.UniDac.TUniConnection;
      return Result;
    }
    /// <summary>
    /// Raises a database error when no connection is in use, before the cast below would
    /// dereference a null reference.
    /// </summary>
    protected internal Devart.UniDac.TUniProvider GetProvider() {
      if (UsedConnection() == null)
        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), null);
      // UsedConnection is read again here. The cast only succeeds when the used connection is a
      // TUniConnection, whose provider then supplies the result.
      Devart.UniDac.TUniProvider Result = ((System.Object)UsedConnection() as Devart.UniDac.TUniConnection).GetProvider();
      return Result;
    }
    /// <summary>
    /// Only ttNative transactions take their class from the provider, so only they need a
    /// connection here. Every other type uses the inherited class.
    /// </summary>
    protected internal override Devart.Dac.TCRTransaction.CrTransactionClassRef GetITransactionClass() {
      Devart.Dac.TCRTransaction.CrTransactionClassRef Result;
      if (TransactionType == Dac.TTransactionType.ttNative)
        Result = GetProvider().GetTransactionClass();
      else
        Result = base.GetITransactionClass();
      return Result;
    }
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    protected internal override Elrevia.Delphi.ClassReference SQLMonitorClass() {
      // Points this transaction's monitoring at the TUniSQLMonitor factory, whose GetMonitor reads
      // the shared UniMonitor slot.
      Elrevia.Delphi.ClassReference Result = TUniSQLMonitor.SQLMonitorFactory.Instance;
      return Result;
    }
    /// <summary>
    /// Answers false in every case, whatever the connection or transaction state.
    /// </summary>
    protected internal override System.Boolean CanAutoCommitExplicitTransaction() {
      System.Boolean Result = false;
      return Result;
    }
    /// <summary>
    /// Each of the three savepoint overrides calls CheckActive before any base savepoint work.
    /// </summary>
    protected internal override void DoSavepoint([System.Runtime.InteropServices.In] System.String Name) {
      CheckActive();
      base.DoSavepoint(Name);
    }
    protected internal override void DoReleaseSavepoint([System.Runtime.InteropServices.In] System.String Name) {
      CheckActive();
      base.DoReleaseSavepoint(Name);
    }
    protected internal override void DoRollbackToSavepoint([System.Runtime.InteropServices.In] System.String Name) {
      CheckActive();
      base.DoRollbackToSavepoint(Name);
    }
    public TUniTransaction(System.ComponentModel.Component AOwner) : base(AOwner) {
    }
    /// <summary>
    /// Disposed_ ensures base.Dispose runs at most once per instance, even if Dispose is called
    /// again.
    /// </summary>
    public override void Dispose() {
      if (!Disposed_) {
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Commit and Rollback check activity here before delegating. CommitRetaining and
    /// RollbackRetaining reach their Do methods without any check in this class.
    /// </summary>
    public override void Commit() {
      CheckActive();
      base.Commit();
    }
    public override void Rollback() {
      CheckActive();
      base.Rollback();
    }
    /// <summary>
    /// Forwards directly. Any state check for the retaining operations lives in the inherited Do
    /// method, not here.
    /// </summary>
    public void CommitRetaining() {
      DoCommitRetaining();
    }
    public void RollbackRetaining() {
      DoRollbackRetaining();
    }
    /// <summary>
    /// Goes through the DoSavepoint override above, so its CheckActive call also covers this public
    /// entry point.
    /// </summary>
    public void Savepoint(System.String Name) {
      DoSavepoint(Name);
    }
    public void ReleaseSavePoint(System.String Name) {
      DoReleaseSavepoint(Name);
    }
    public void RollbackToSavepoint(System.String Name) {
      DoRollbackToSavepoint(Name);
    }
    /// <summary>
    /// The TUniConnection parameter type limits what can be added through this class; the list
    /// itself is kept by the base class.
    /// </summary>
    public void AddConnection(Devart.UniDac.TUniConnection Connection) {
      DoAddConnection(Connection);
    }
    public void RemoveConnection(Devart.UniDac.TUniConnection Connection) {
      DoRemoveConnection(Connection);
    }
    /// <summary>
    /// IndexerName exposes the indexer as Connections to other languages. Items are narrowed with
    /// the same null-on-mismatch cast used in GetConnection.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Connections")]
    [System.ComponentModel.BrowsableAttribute(false)]
    public Devart.UniDac.TUniConnection this[System.Int32 Index] {
      get {
        Devart.UniDac.TUniConnection Result = GetConnection(Index);
        return Result;
      }
    }
    /// <summary>
    /// Hidden from the designer because it is a read-only count that is only meaningful at run
    /// time.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public new System.Int32 ConnectionsCount {
      get {
        System.Int32 Result = base.ConnectionsCount;
        return Result;
      }
    }
    /// <summary>
    /// Writes go to the base property and reads narrow the value back. A connection of another type
    /// set through the base type therefore reads as null here.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    public new Devart.UniDac.TUniConnection DefaultConnection {
      get {
        Devart.UniDac.TUniConnection Result = GetDefaultConnection();
        return Result;
      }
      set {
        SetDefaultConnection(value);
      }
    }
    /// <summary>
    /// Changing this switches the class GetITransactionClass returns. Only the native type then
    /// requires a connection with a provider.
    /// </summary>
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public new Devart.Dac.TTransactionType TransactionType {
      get {
        Devart.Dac.TTransactionType Result = base.TransactionType;
        return Result;
      }
      set {
        base.TransactionType = value;
      }
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    public new Devart.Dac.TCRIsolationLevel IsolationLevel {
      get {
        Devart.Dac.TCRIsolationLevel Result = base.IsolationLevel;
        return Result;
      }
      set {
        base.IsolationLevel = value;
      }
    }
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public new System.Boolean ReadOnly {
      get {
        System.Boolean Result = base.ReadOnly;
        return Result;
      }
      set {
        base.ReadOnly = value;
      }
    }
    /// <summary>
    /// Designers treat this Int16 default as the unchanged close action and skip serializing it.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)1)]
    public new Devart.Dac.TCRTransactionAction DefaultCloseAction {
      get {
        Devart.Dac.TCRTransactionAction Result = base.DefaultCloseAction;
        return Result;
      }
      set {
        base.DefaultCloseAction = value;
      }
    }
    /// <summary>
    /// This pair and every event accessor below lock this instance, so handler changes made from
    /// different threads are serialized against one another.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new Devart.Dac.TDATransactionErrorEvent get_OnError() {
      Devart.Dac.TDATransactionErrorEvent Result = base.get_OnError();
      return Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new void set_OnError(Devart.Dac.TDATransactionErrorEvent Value) {
      base.set_OnError(Value);
    }
    public new event Devart.Dac.TDATransactionErrorEvent OnError {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        base.OnError += value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        base.OnError -= value;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new Elrevia.Vcl.TNotifyEvent get_OnStart() {
      Elrevia.Vcl.TNotifyEvent Result = base.get_OnStart();
      return Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new void set_OnStart(Elrevia.Vcl.TNotifyEvent Value) {
      base.set_OnStart(Value);
    }
    public new event Elrevia.Vcl.TNotifyEvent OnStart {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        base.OnStart += value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        base.OnStart -= value;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new Elrevia.Vcl.TNotifyEvent get_OnCommit() {
      Elrevia.Vcl.TNotifyEvent Result = base.get_OnCommit();
      return Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new void set_OnCommit(Elrevia.Vcl.TNotifyEvent Value) {
      base.set_OnCommit(Value);
    }
    public new event Elrevia.Vcl.TNotifyEvent OnCommit {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        base.OnCommit += value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        base.OnCommit -= value;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new Elrevia.Vcl.TNotifyEvent get_OnRollback() {
      Elrevia.Vcl.TNotifyEvent Result = base.get_OnRollback();
      return Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new void set_OnRollback(Elrevia.Vcl.TNotifyEvent Value) {
      base.set_OnRollback(Value);
    }
    public new event Elrevia.Vcl.TNotifyEvent OnRollback {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        base.OnRollback += value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        base.OnRollback -= value;
      }
    }
    /// <summary>
    /// Runs the Uni unit type's static constructor first, so its initialization completes before
    /// this class is used.
    /// </summary>
    static TUniTransaction() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public partial class TransactionFactory : Devart.Dac.TDATransaction.TransactionMetaclass {
      public static TransactionFactory Instance;
      public TransactionFactory() {
        FInstanceTypeHandle = typeof(Devart.UniDac.TUniTransaction).TypeHandle;
        // FClassParent links to the base transaction metaclass through its Instance2 field.
        FClassParent = Devart.Dac.TDATransaction.TransactionMetaclass.Instance2;
      }
      static TransactionFactory() {
        // Creating Instance and then forcing the outer class's static constructor initializes
        // both, whichever type is touched first.
        Instance = new Devart.UniDac.TUniTransaction.TransactionFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniTransaction).TypeHandle);
      }
      /// <summary>
      /// Returned as Object so that base-level callers get this subclass owned by AOwner.
      /// </summary>
      public override System.Object CreateTransaction(System.ComponentModel.Component AOwner) {
        System.Object Result = new Devart.UniDac.TUniTransaction(AOwner);
        return Result;
      }
    }
  }
}
