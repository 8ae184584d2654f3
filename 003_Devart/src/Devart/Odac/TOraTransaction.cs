/*
 * Wraps an Oracle transaction that spans one or more TOraSession connections, mapping
 * Oracle-specific settings onto the generic transaction base class and its internal transaction
 * object. Setters for name, rollback segment and timeouts store the value in a field. For native
 * transactions whose internal object already exists, they also push it through SetProp, and most
 * of them first require the transaction to be inactive. The isolation level is stored as a base
 * level plus the ReadOnly flag, and GlobalCoordinator is a renamed view of TransactionType.
 * Starting can resume a native transaction, event accessors lock on the instance, and a nested
 * factory creates instances.
 */
namespace Devart.Odac
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using System.Diagnostics.CodeAnalysis;
  using Devart.Dac;
  using Devart.Odac;
  
  [TUnitNameAttribute("Devart.Odac.OraTransaction")]
  public partial class TOraTransaction : TDATransaction
  {
    /// <summary>
    /// Sessions are held by the base class as generic connections; the cast throws
    /// InvalidCastException if a connection that is not a TOraSession sits at Index.
    /// </summary>
    internal TOraSession GetSession(int Index)
    {
      TOraSession Result;
      Result = ((TOraSession)(base[Index]));
      return Result;
    }
    
    internal int GetSessionsCount()
    {
      int Result;
      Result = base.ConnectionsCount;
      return Result;
    }
    
    internal new TOraSession GetDefaultSession()
    {
      TOraSession Result;
      Result = ((TOraSession)(DefaultConnection));
      return Result;
    }
    
    internal new void SetDefaultSession(TOraSession Value)
    {
      DefaultConnection = Value;
    }
    
    /// <summary>
    /// ReadOnly is checked before the base level because read-only is stored as ReadCommitted plus
    /// ReadOnly. Example: after IsolationLevel = ilReadOnly the base level is ReadCommitted and
    /// ReadOnly is true, so this returns ilReadOnly rather than ilReadCommitted. Snapshot maps back
    /// to ilSerializable; any other base level fails the assertion and falls back to
    /// ilReadCommitted.
    /// </summary>
    internal TOraIsolationLevel GetIsolationLevel()
    {
      TOraIsolationLevel Result;
      if (ReadOnly) 
        Result = TOraIsolationLevel.ilReadOnly;
      else
        switch (base.IsolationLevel)
        {
          case TCRIsolationLevel.ilReadCommitted: 
          {
            Result = TOraIsolationLevel.ilReadCommitted;
            break;
          }
          
          case TCRIsolationLevel.ilSnapshot: 
          {
            Result = TOraIsolationLevel.ilSerializable;
            break;
          }
          
          default: 
          {
            Elrevia.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraTransaction.pas", 167);
            Result = TOraIsolationLevel.ilReadCommitted;
            break;
          }
        }
      return Result;
    }
    
    /// <summary>
    /// Only allowed while inactive. ReadOnly is rewritten on every call, so moving from ilReadOnly
    /// to ilSerializable also clears the flag, and ilReadCommitted and ilReadOnly share the same
    /// base level.
    /// </summary>
    internal void SetIsolationLevel(TOraIsolationLevel Value)
    {
      CheckInactive();
      TCRIsolationLevel Level;
      switch (Value)
      {
        case TOraIsolationLevel.ilReadCommitted: 
        {
          Level = TCRIsolationLevel.ilReadCommitted;
          break;
        }
        
        case TOraIsolationLevel.ilSerializable: 
        {
          Level = TCRIsolationLevel.ilSnapshot;
          break;
        }
        
        case TOraIsolationLevel.ilReadOnly: 
        {
          Level = TCRIsolationLevel.ilReadCommitted;
          break;
        }
        
        default: 
        {
          Elrevia.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraTransaction.pas", 183);
          Level = TCRIsolationLevel.ilReadCommitted;
          break;
        }
      }
      base.IsolationLevel = Level;
      ReadOnly = Value == TOraIsolationLevel.ilReadOnly;
    }
    
    /// <summary>
    /// Native transactions with an existing internal object get the name at once; otherwise only
    /// the field is set. RollbackSegment and InactiveTimeOut follow the same CheckInactive,
    /// ttNative-forward, store pattern.
    /// </summary>
    internal void SetTransactionName([In] string Value)
    {
      CheckInactive();
      if (FITransaction != null && TransactionType == TTransactionType.ttNative) 
        FITransaction.SetProp(1030, Value);
      FTransactionName = Value;
    }
    
    internal void SetRollbackSegment([In] string Value)
    {
      CheckInactive();
      if (FITransaction != null && TransactionType == TTransactionType.ttNative) 
        FITransaction.SetProp(1041, Value);
      FRollbackSegment = Value;
    }
    
    /// <summary>
    /// The enum cast goes by underlying integer value, so each TGlobalCoordinator member has to
    /// line up with a TTransactionType member; GetITransactionClass and the ttNative checks key off
    /// the resulting TransactionType.
    /// </summary>
    internal TGlobalCoordinator GetGlobalCoordinator()
    {
      TGlobalCoordinator Result;
      Result = ((TGlobalCoordinator)(TransactionType));
      return Result;
    }
    
    internal void SetGlobalCoordinator(TGlobalCoordinator Value)
    {
      TransactionType = ((TTransactionType)(Value));
    }
    
    internal void SetInactiveTimeOut(int Value)
    {
      CheckInactive();
      if (FITransaction != null && TransactionType == TTransactionType.ttNative) 
        FITransaction.SetProp(1028, Value);
      FInactiveTimeOut = Value;
    }
    
    /// <summary>
    /// Unlike the setters above, this one makes no CheckInactive call, so ResumeTimeOut can be
    /// changed while a transaction is active.
    /// </summary>
    internal void SetResumeTimeOut(int Value)
    {
      if (FITransaction != null && TransactionType == TTransactionType.ttNative) 
        FITransaction.SetProp(1029, Value);
      FResumeTimeOut = Value;
    }
    
    /// <summary>
    /// Native transactions use the OCI transaction class; any other type gets whatever class the
    /// base chooses.
    /// </summary>
    protected internal override TCRTransaction.CrTransactionClassRef GetITransactionClass()
    {
      TCRTransaction.CrTransactionClassRef Result;
      if (FTransactionType == TTransactionType.ttNative) 
        Result = OciTransaction.DefaultTransactionClass.Instance;
      else
        Result = base.GetITransactionClass();
      return Result;
    }
    
    [return: TAliasType(typeof(ClassReference))]
    protected internal override ClassReference SQLMonitorClass()
    {
      ClassReference Result;
      Result = TOraSQLMonitor.OraSQLMonitorClassInfo.Instance;
      return Result;
    }
    
    /// <summary>
    /// Samples the internal object's in-transaction state before asking it to detect again. Only an
    /// open-to-closed change runs UnPrepareTransaction; closed-to-open or no change does not. With
    /// no internal object the result is false and nothing else happens.
    /// </summary>
    protected internal override bool DetectInTransaction(bool CanActivate = false)
    {
      bool Result;
      if (FITransaction != null) 
      {
        bool OldInTransaction;
        OldInTransaction = FITransaction.GetInTransaction();
        Result = FITransaction.DetectInTransaction(CanActivate);
        if (OldInTransaction && !Result) 
          UnPrepareTransaction();
      }
      else
        Result = false;
      return Result;
    }
    
    /// <summary>
    /// Commit is the default close action, matching the DefaultValue attribute on
    /// DefaultCloseAction.
    /// </summary>
    public TOraTransaction(System.ComponentModel.Component Owner) : 
        base(Owner)
    {
      DefaultCloseAction = TCRTransactionAction.taCommit;
    }
    
    /// <summary>
    /// Delegates to the two-argument overload with null as the second argument.
    /// </summary>
    public void AddSession(TOraSession Session)
    {
      AddSession(Session, null);
    }
    
    /// <summary>
    /// Native transactions must be inactive to lose a session; other types skip the check. A
    /// session that is not in the list is ignored. After removal FBranchQualifiers is resized to
    /// the new connection count, so its length follows the remaining sessions.
    /// </summary>
    public void RemoveSession(TOraSession Session)
    {
      if (TransactionType == TTransactionType.ttNative) 
        CheckInactive();
      if (FConnections.IndexOf(Session) != -1) 
      {
        DoRemoveConnection(Session);
        System.Array.Resize(ref FBranchQualifiers, FConnections.Count);
      }
    }
    
    /// <summary>
    /// Same rule as RemoveSession: only native transactions require inactivity before all sessions
    /// are dropped.
    /// </summary>
    public void ClearSessions()
    {
      if (TransactionType == TTransactionType.ttNative) 
        CheckInactive();
      DoClearConnections();
    }
    
    public override void StartTransaction()
    {
      StartTransaction(false);
    }
    
    /// <summary>
    /// Resuming is refused with an exception for MTS transactions. For native ones the flag is kept
    /// in FResume and passed to an existing internal object before the base start runs; for other
    /// types Resume has no effect beyond the MTS check.
    /// </summary>
    public void StartTransaction(bool Resume)
    {
      if (FTransactionType == TTransactionType.ttMTS && Resume) 
        throw new System.Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SDetachNotSupportedWithMTS"));
      if (FTransactionType == TTransactionType.ttNative) 
      {
        FResume = Resume;
        if (FITransaction != null) 
          FITransaction.SetProp(1040, Resume);
      }
      base.StartTransaction();
    }
    
    /// <summary>
    /// Equivalent to StartTransaction(true), including the MTS restriction.
    /// </summary>
    public void Resume()
    {
      StartTransaction(true);
    }
    
    public void Savepoint([In] string Savepoint)
    {
      DoSavepoint(Savepoint);
    }
    
    public void RollbackToSavepoint([In] string Savepoint)
    {
      DoRollbackToSavepoint(Savepoint);
    }
    
    /// <summary>
    /// Re-exposes Active as read-only, so it cannot be assigned through this class.
    /// </summary>
    [Browsable(false)]
    public new bool Active
    {
      get
      {
        bool Result;
        Result = base.Active;
        return Result;
      }
    }
    
    /// <summary>
    /// Exposed under the indexer name Sessions; Index goes straight to the base indexer through
    /// GetSession.
    /// </summary>
    [Browsable(false)]
    [IndexerName("Sessions")]
    public TOraSession this[int Index]
    {
      get
      {
        TOraSession Result;
        Result = GetSession(Index);
        return Result;
      }
    }
    
    [Browsable(false)]
    public int SessionsCount
    {
      get
      {
        int Result;
        Result = GetSessionsCount();
        return Result;
      }
    }
    
    [Browsable(false)]
    public new string RollbackSegment
    {
      get
      {
        string Result;
        Result = FRollbackSegment;
        return Result;
      }
      [param: In]
      set
      {
        SetRollbackSegment(value);
      }
    }
    
    [Browsable(false)]
    public byte[] TransactionId
    {
      get
      {
        byte[] Result;
        Result = GetTransactionId();
        return Result;
      }
      set
      {
        SetTransactionId(value);
      }
    }
    
    [SpecialName]
    public byte[] get_BranchQualifiers(int Index)
    {
      byte[] Result;
      Result = GetBranchQualifier(Index);
      return Result;
    }
    
    [Browsable(true)]
    public new string TransactionName
    {
      get
      {
        string Result;
        Result = FTransactionName;
        return Result;
      }
      [param: In]
      set
      {
        SetTransactionName(value);
      }
    }
    
    /// <summary>
    /// Both accessors go through the ReadOnly-aware mapping of GetIsolationLevel and
    /// SetIsolationLevel, so setting it requires an inactive transaction.
    /// </summary>
    [Browsable(true), DefaultValue(TOraIsolationLevel.ilReadCommitted)]
    public TOraIsolationLevel IsolationLevel
    {
      get
      {
        TOraIsolationLevel Result;
        Result = GetIsolationLevel();
        return Result;
      }
      set
      {
        SetIsolationLevel(value);
      }
    }
    
    [Browsable(true)]
    public new TOraSession DefaultSession
    {
      get
      {
        TOraSession Result;
        Result = GetDefaultSession();
        return Result;
      }
      set
      {
        SetDefaultSession(value);
      }
    }
    
    /// <summary>
    /// Writing this changes TransactionType, which decides which internal transaction class is used
    /// and whether the Oracle-specific setters forward their values.
    /// </summary>
    [Browsable(true), DefaultValue(TGlobalCoordinator.gcInternal)]
    public TGlobalCoordinator GlobalCoordinator
    {
      get
      {
        TGlobalCoordinator Result;
        Result = GetGlobalCoordinator();
        return Result;
      }
      set
      {
        SetGlobalCoordinator(value);
      }
    }
    
    [Browsable(true), DefaultValue(0)]
    public int InactiveTimeOut
    {
      get
      {
        int Result;
        Result = FInactiveTimeOut;
        return Result;
      }
      set
      {
        SetInactiveTimeOut(value);
      }
    }
    
    [Browsable(true), DefaultValue(0)]
    public int ResumeTimeOut
    {
      get
      {
        int Result;
        Result = FResumeTimeOut;
        return Result;
      }
      set
      {
        SetResumeTimeOut(value);
      }
    }
    
    [Browsable(true), DefaultValue(TCRTransactionAction.taCommit)]
    public new TCRTransactionAction DefaultCloseAction
    {
      get
      {
        TCRTransactionAction Result;
        Result = base.DefaultCloseAction;
        return Result;
      }
      set
      {
        base.DefaultCloseAction = value;
      }
    }
    
    /// <summary>
    /// Synchronized makes each of these event accessors lock on the transaction instance, so
    /// adding, removing or replacing handlers from several threads is serialized; the handlers
    /// themselves live in the base class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDATransactionErrorEvent get_OnError()
    {
      TDATransactionErrorEvent Result;
      Result = base.get_OnError();
      return Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnError(TDATransactionErrorEvent Value)
    {
      base.set_OnError(Value);
    }
    
    public event TDATransactionErrorEvent OnError
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnError += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnError -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnStart()
    {
      TNotifyEvent Result;
      Result = base.get_OnStart();
      return Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnStart(TNotifyEvent Value)
    {
      base.set_OnStart(Value);
    }
    
    public event TNotifyEvent OnStart
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStart += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStart -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnCommit()
    {
      TNotifyEvent Result;
      Result = base.get_OnCommit();
      return Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnCommit(TNotifyEvent Value)
    {
      base.set_OnCommit(Value);
    }
    
    public event TNotifyEvent OnCommit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnCommit += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCommit -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnRollback()
    {
      TNotifyEvent Result;
      Result = base.get_OnRollback();
      return Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnRollback(TNotifyEvent Value)
    {
      base.set_OnRollback(Value);
    }
    
    public event TNotifyEvent OnRollback
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnRollback += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnRollback -= value;
      }
    }
    
    /// <summary>
    /// Class-reference object for TOraTransaction, holding its type handle and a link to the parent
    /// transaction class; CreateTransaction builds a new instance for Owner.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class OraTransactionFactory : TDATransaction.TransactionMetaclass
    {
      public static OraTransactionFactory Instance;
      public OraTransactionFactory()
      {
        FInstanceTypeHandle = typeof(TOraTransaction).TypeHandle;
        FClassParent = TDATransaction.TransactionMetaclass.Instance2;
      }
      
      /// <summary>
      /// Creates the shared Instance and forces TOraTransaction's static constructor so the unit
      /// initialization it triggers has run first.
      /// </summary>
      static OraTransactionFactory()
      {
        Instance = new TOraTransaction.OraTransactionFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraTransaction).TypeHandle);
      }
      
      public override object CreateTransaction(System.ComponentModel.Component Owner)
      {
        object Result;
        Result = new TOraTransaction(Owner);
        return Result;
      }
    }
    
    /// <summary>
    /// Ensures the OraTransaction unit's class constructor has run before this type is used.
    /// </summary>
    static TOraTransaction()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraTransaction).TypeHandle);
    }
  }
}
