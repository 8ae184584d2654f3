/*
 * Implements TUniConnection, a connection component that hands its database-specific work to a
 * TUniProvider resolved from ProviderName. The provider supplies the classes for the internal
 * connection, commands, record sets, metadata and SQL formatter. CreateIConnection builds the
 * internal connection, either pooled or direct, and pushes the database, port, option and
 * specific-option values into it. Connection macros are evaluated lazily: FMacrosChanged marks
 * them stale, DetectActiveMacros rebuilds the active name and value lists, and ExpandMacros
 * applies them through the formatter. The other members are typed wrappers and event accessors
 * that forward to TCustomDAConnection.
 */
namespace Devart.UniDac {

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Devart.Dac;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.UniDac.Units;


// TUniConnection

public partial class TUniConnection : Devart.Dac.TCustomDAConnection {
  internal string GetProviderName() {
    string Result = FProviderName;
    return Result;
  }
  /// <summary>
  /// The name cannot change while connected. The provider lookup and the release of the internal
  /// connection run only when the trimmed name differs from the current one, compared
  /// case-insensitively. The trimmed name is stored in every case, and macros are marked for
  /// re-detection.
  /// </summary>
  internal void SetProviderName(string Value) {
    if (Connected) {
      Elrevia.Vcl.Units.Db.DatabaseError("This operation is not allowed on active connection", null);
    }
    if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Elrevia.Vcl.Units.SysUtils.Trim(Value), FProviderName) != 0) {
      // check class registration
      if (Elrevia.Delphi.Units.System.StringCompare(Elrevia.Vcl.Units.SysUtils.Trim(Value), "") != 0) {
        FProvider = Devart.UniDac.Units.UniProvider.UniProviders.GetProvider(Value);
      }
      else {
        FProvider = null;
      }        

      // The internal connection was created by the old provider's classes, so it is released and
      // later rebuilt by CreateIConnection.
      FreeIConnection();
    }

    FProviderName = Elrevia.Vcl.Units.SysUtils.Trim(Value);

    FMacrosChanged = true;
  }
  /// <summary>
  /// A changed port forces a disconnect, because the open session uses the old port. The new value
  /// is then written straight into an existing internal connection so that the next connect uses
  /// it.
  /// </summary>
  internal void SetPort(int Value) {
    if (FPort != Value) {
      Disconnect();
      FPort = Value;
      if (FIConnection != null) {
        FIConnection.SetProp(39, Elrevia.Vcl.VariantHelper.op_Implicit(Value));
      }
    }
  }
  /// <summary>
  /// The comparison is case-sensitive and runs against the trimmed value. A connected session is
  /// dropped only when the internal connection reports that it cannot switch databases in place;
  /// otherwise it stays open.
  /// </summary>
  internal void SetDatabase([In] string Value) {
    if (Elrevia.Delphi.Units.System.StringCompare(FDatabase, Elrevia.Vcl.Units.SysUtils.Trim(Value)) != 0) {
      if (Connected && !FIConnection.CanChangeDatabase())
        Disconnect();
      FDatabase = Elrevia.Vcl.Units.SysUtils.Trim(Value);
      if (FIConnection != null) {
        FIConnection.SetProp(38, Elrevia.Vcl.VariantHelper.op_Implicit(Value));
      }
    }
  }
  internal TSpecificOptionsList GetSpecificOptions() {
    TSpecificOptionsList Result = FSpecificOptions.Values;
    return Result;
  }
  /// <summary>
  /// The incoming option list is copied into the connection's own list rather than replacing the
  /// list object.
  /// </summary>
  internal void SetSpecificOptions(TSpecificOptionsList Value) {
    FSpecificOptions.Values.Assign(Value);
  }
  internal TUniTransaction GetTransaction(int Index) {
    TUniTransaction Result = base.GetTransaction(Index) as TUniTransaction;
    return Result;
  }
  internal TUniConnectionOptions GetOptions() {
    TUniConnectionOptions Result = base.Options as TUniConnectionOptions;
    return Result;
  }
  internal void SetOptions(TUniConnectionOptions Value) {
    base.Options = Value;
  }
  internal void SetMacros(TUniMacros Value) {
    FMacros.Assign(Value);
  }
  /// <summary>
  /// Macros are persisted only when at least one is defined.
  /// </summary>
  internal bool IsMacrosStored() {
    bool Result = FMacros.Count > 0;
    return Result;
  }
  /// <summary>
  /// Has an effect only while no provider is resolved. It passes the current ProviderName to
  /// Uni.CheckProviderName, so callers can rely on FProvider afterwards.
  /// </summary>
  protected internal void CheckProvider() {
    if (FProvider == null) {
      Devart.UniDac.Units.Uni.CheckProviderName(ProviderName);
    }
  }
  /// <summary>
  /// A non-throwing test used by the macro paths, so that expansion is skipped silently when no
  /// provider is set.
  /// </summary>
  protected internal bool CanGetProvider() {
    bool Result = FProvider != null;
    return Result;
  }
  protected internal TUniProvider GetProvider() {
    CheckProvider();
    TUniProvider Result = FProvider;
    return Result;
  }
  /// <summary>
  /// Unlike the other factory getters, this one does not call CheckProvider first.
  /// CreateIConnection performs that check before calling it.
  /// </summary>
  protected internal override Devart.Dac.TCRConnection.ClassSelf GetIConnectionClass() {
    Devart.Dac.TCRConnection.ClassSelf Result = FProvider.GetConnectionClass();
    return Result;
  }
  protected internal override Devart.Dac.TCRCommand.CommandFactory GetICommandClass() {
    CheckProvider();
    Devart.Dac.TCRCommand.CommandFactory Result = FProvider.GetCommandClass();
    return Result;
  }
  protected internal override Devart.Dac.TCRRecordSet.CRRecordSetFactory GetIRecordSetClass() {
    CheckProvider();
    Devart.Dac.TCRRecordSet.CRRecordSetFactory Result = FProvider.GetRecordSetClass();
    return Result;
  }
  protected internal override Devart.Dac.TCRMetaData.CRMetaDataFactory GetIMetaDataClass() {
    CheckProvider();
    Devart.Dac.TCRMetaData.CRMetaDataFactory Result = FProvider.GetMetaDataClass();
    return Result;
  }
  /// <summary>
  /// Reuses an existing internal connection and, in that case, only pushes specific options that
  /// changed since the last push. When none exists, it builds one through the provider's pooling
  /// manager if Pooling is on and the provider supports pooling, and creates it directly otherwise.
  /// </summary>
  protected internal override void CreateIConnection() {
    TCRConnection LConnection;
    TCRConnectionParameters ConnectionParameters;

    CheckProvider();

    LConnection = FIConnection;
    if (LConnection == null) {
      if (Pooling && FProvider.IsPoolingSupported()) {
        // The parameters object only carries settings to the pooling manager. It is freed in the
        // finally block whether or not GetConnection succeeds.
        ConnectionParameters = FProvider.GetConnectionParametersClass().CreateInstance() as TCRConnectionParameters;
        try {
          ConnectionParameters.MinPoolSize = PoolingOptions.MinPoolSize;
          ConnectionParameters.MaxPoolSize = PoolingOptions.MaxPoolSize;
          ConnectionParameters.ConnectionLifeTime = PoolingOptions.ConnectionLifetime;
          ConnectionParameters.Validate = PoolingOptions.Validate;
          ConnectionParameters.Username = Username;
          ConnectionParameters.Password = Password;
          ConnectionParameters.Server = Server;
          ConnectionParameters.IOHandler = FIOHandler;
          ConnectionParameters.OnError = DoError;
          if (FProvider.IsDatabaseSupported())
            ConnectionParameters.SetProp(38, Elrevia.Vcl.VariantHelper.op_Implicit(FDatabase));
          if (FProvider.IsPortSupported())
            ConnectionParameters.SetProp(39, Elrevia.Vcl.VariantHelper.op_Implicit(Port));
          // True pushes every provider-specific option into the pool parameters, so that
          // connections with different specific options are not requested with identical
          // parameters.
          FProvider.SetObjectProps(ConnectionParameters, SpecificOptions, true);

          LConnection = FProvider.GetConnectionPoolingManagerClass().GetConnection(ConnectionParameters, TUniSQLMonitor.SQLMonitorFactory.Instance);
        }
        finally {
          ConnectionParameters.Free();
        }
      }
      else {
        // The direct path takes no credentials or server here. It sets only the handler and the
        // provider-gated database and port values.
        LConnection = GetIConnectionClass().CreateInstance() as TCRConnection;
        LConnection.IOHandler = FIOHandler;
        if (FProvider.IsDatabaseSupported())
          LConnection.SetProp(38, Elrevia.Vcl.VariantHelper.op_Implicit(FDatabase));
        if (FProvider.IsPortSupported())
          LConnection.SetProp(39, Elrevia.Vcl.VariantHelper.op_Implicit(Port));
      }
      // These Options values are applied on both paths, after the connection object exists.
      LConnection.SetProp(31, Elrevia.Vcl.VariantHelper.op_Implicit(Options.DisconnectedMode));
      LConnection.SetProp(41, Elrevia.Vcl.VariantHelper.op_Implicit(Options.EnableBCD));
      LConnection.SetProp(42, Elrevia.Vcl.VariantHelper.op_Implicit(Options.EnableFMTBCD));

      // A full push that also clears IsModified, so the check below does nothing for a freshly
      // built connection.
      SetSpecificProps(LConnection, this, true);

      SetIConnection(LConnection);
    }
    // This applies to a connection that already existed: options edited since the last push are
    // sent as a partial update (SetAllProps false).
    if (FSpecificOptions.IsModified) {
      SetSpecificProps(LConnection, this, false);
    }
  }
  /// <summary>
  /// Keeps this class's FIConnection field pointing at the same object as the base class, since the
  /// getters and setters here read FIConnection directly.
  /// </summary>
  protected internal override void SetIConnection(TCRConnection Value) {
    base.SetIConnection(Value);
    FIConnection = Value;
  }
  /// <summary>
  /// Errors from the base connect go through Uni.HandleInternalError before any later step runs.
  /// </summary>
  protected internal override void DoConnect() {
    try {
      base.DoConnect();
    }
    catch (Exception E) {
      Devart.UniDac.Units.Uni.HandleInternalError(E);
    }

    // When the user left Database empty, the name the server actually selected is read back from
    // the internal connection. Later reads of Database and later pool parameters then carry a
    // concrete name.
    if (FProvider.IsDatabaseSupported() && Elrevia.Delphi.Units.System.StringCompare(FDatabase, "") == 0) {
      // set real database name
      object v = null;
      FIConnection.GetProp(38, ref v);
      FDatabase = Elrevia.Vcl.VariantHelper.op_Implicit(v);
    }
  }
  protected internal override void DoDisconnect() {
    try {
      base.DoDisconnect();
    }
    catch (Exception E) {
      Devart.UniDac.Units.Uni.HandleInternalError(E);
    }
  }
  [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
  protected internal override Elrevia.Delphi.ClassReference SQLMonitorClass() {
    Elrevia.Delphi.ClassReference Result = TUniSQLMonitor.SQLMonitorFactory.Instance;
    return Result;
  }
  /// <summary>
  /// Returns null when no dialog-class hook is registered in Units.Uni.
  /// </summary>
  protected internal override Devart.Dac.TCustomConnectDialog.DialogMetaclass ConnectDialogClass() {
    Devart.Dac.TCustomConnectDialog.DialogMetaclass Result;

    if (Devart.UniDac.Units.Uni.DefConnectDialogClassProc != null) {
      Result = Devart.UniDac.Units.Uni.DefConnectDialogClassProc() as Devart.Dac.TCustomConnectDialog.DialogMetaclass;
    }
    else {
      Result = null;
    }

    return Result;
  }
  protected internal override Devart.Dac.TDAConnectionOptions CreateOptions() {
    Devart.Dac.TDAConnectionOptions Result = new TUniConnectionOptions(this);
    return Result;
  }
  /// <summary>
  /// True when the provider says each dataset needs its own transaction; GetProvider raises first
  /// if no provider is set.
  /// </summary>
  protected internal override bool IsMultipleTransactionsSupported() {
    bool Result = GetProvider().IsDataSetNeedTransaction();
    return Result;
  }
  /// <summary>
  /// If datasets need a transaction and the user has not started the default one, work runs in
  /// FInternalTransaction, which the constructor sets to read committed. Otherwise the base class
  /// chooses.
  /// </summary>
  protected internal override Devart.Dac.TDATransaction UsedTransaction() {
    Devart.Dac.TDATransaction Result;
    if (IsMultipleTransactionsSupported() && !DefaultTransaction.Active)
      Result = FInternalTransaction;
    else
      Result = base.UsedTransaction();
    return Result;
  }
  /// <summary>
  /// Only the default transaction counts, so activity in FInternalTransaction does not report the
  /// connection as in a transaction.
  /// </summary>
  protected internal override bool GetInTransaction() {
    bool Result = DefaultTransaction.Active;
    return Result;
  }
  /// <summary>
  /// A data-access error is wrapped in EUniError before the base handler and OnError see it. The
  /// wrapper exists only for the duration of that call.
  /// </summary>
  protected internal override void DoError(Exception E, ref bool Fail, ref bool Reconnect, ref bool Reexecute, int ReconnectAttempt, ref Devart.Dac.TConnLostCause ConnLostCause) {
    if (E is Devart.Dac.EDAError) {
      // save exception to InnerException
      EUniError UniError = new EUniError(E as Devart.Dac.EDAError);
      try {
        base.DoError(UniError, ref Fail, ref Reconnect, ref Reexecute, ReconnectAttempt, ref ConnLostCause);
      } finally {
        // The inner error is detached before the wrapper is freed, leaving the original exception
        // E to its existing owner.
        UniError.FInnerError = null;
        UniError.Free();
      }
    }
    else
      base.DoError(E, ref Fail, ref Reconnect, ref Reexecute, ReconnectAttempt, ref ConnLostCause);
  }
  /// <summary>
  /// Provider name, database and port go through their property setters, so their side effects
  /// apply here too: a provider change releases the internal connection, and a port change
  /// disconnects.
  /// </summary>
  protected internal override void AssignConnectOptions(Devart.Dac.TCustomDAConnection Source) {
    base.AssignConnectOptions(Source);

    ProviderName = (Source as TUniConnection).ProviderName;
    Database = (Source as TUniConnection).Database;
    Port = (Source as TUniConnection).Port;

    // Specific options are rebuilt line by line, so entries that exist only on the target are
    // dropped.
    SpecificOptions.Clear();
    for (int i = 0, LoopCnt = (Source as TUniConnection).SpecificOptions.Count - 1; i <= LoopCnt; i++) {
      SpecificOptions.Add((Source as TUniConnection).SpecificOptions.get_Strings(i));
    }
  }
  /// <summary>
  /// Creates a new formatter when none exists or when the current one is not an instance of the
  /// provider's formatter class, for example after ProviderName changed. The new formatter gets the
  /// macro name and value lists and the provider's parser class.
  /// </summary>
  protected internal void CheckSqlFormatter() {
    TUniSqlFormatter.FormatterClassType SqlFormatterClass;
    
    SqlFormatterClass = FProvider.GetSqlFormatterClass();

    if (!SqlFormatterClass.InstanceType().IsInstanceOfType(FSQLFormatter)) {
      FSQLFormatter?.Free();
      FSQLFormatter = SqlFormatterClass.CreateInstance() as TUniSqlFormatter;
      FSQLFormatter.SetUserMacros(FMacroNames, FMacroValues);
      FSQLFormatter.SetParserClass(FProvider.GetParserClass());
    }
  }
  /// <summary>
  /// Rebuilds the active macro lists in declaration order. A macro is active when its condition is
  /// empty or when SubCondition accepts it. SubCondition reads FSQLFormatter, so CheckSqlFormatter
  /// must run first.
  /// </summary>
  protected internal void DetectActiveMacros() {
    FMacroNames.Clear();
    FMacroValues.Clear();

    TUniMacro Macro;
    int i, idx, U_Idx;
    string s, s1;
    // Holds upper-cased names whose current value came from an unconditional macro. Only those
    // values may be overridden, and only once, by a later active conditional macro.
    TStringList UsedAsParam = new TStringList();
    try {
      for (i = 0; i <= get_Macros().Count - 1; i++) { 
        Macro = get_Macros()[i];
        s1 = Elrevia.Vcl.Units.SysUtils.Trim(Devart.Dac.Units.CRFunctions._UpperCase(Macro.Condition));
        if (Elrevia.Delphi.Units.System.StringCompare(s1, "") == 0 || SubCondition(this, 1, s1)) {
          s = Devart.Dac.Units.CRFunctions._UpperCase(Macro.Name);
          idx = FMacroNames.IndexOf(s);
          // Example: A="x" with no condition, followed by A="y" with an active condition, gives
          // A=y. With the order reversed, A stays "y", because an unconditional macro never
          // replaces an existing value.
          if (idx >= 0) { // Replace previous macro value
             U_Idx = UsedAsParam.IndexOf(s);
             if (Elrevia.Delphi.Units.System.StringCompare(s1, "") != 0 && U_Idx >= 0) {
               FMacroValues.set_Strings(idx, Macro.Value);
               UsedAsParam.Delete(U_Idx);
             }
          }
          else {// New macro used
            FMacroNames.Add(s);
            FMacroValues.Add(Macro.Value);
          }  
          // A name is marked as overridable for every active unconditional occurrence, including
          // one that did not change the value.
          if (Elrevia.Delphi.Units.System.StringCompare(s1, "") == 0) { 
            UsedAsParam.Add(s);
          }
        }
      }
    } finally {
      UsedAsParam.Free();
    }

    // The flag is reset only after a full rebuild. If SubCondition raises on cyclic conditions,
    // the macros stay marked as stale.
    FMacrosChanged = false;
  }
  /// <summary>
  /// When no provider is resolved, SQL is returned unchanged. Otherwise the formatter is brought in
  /// line with the provider, the macros are re-detected if stale, and the text is expanded in
  /// place.
  /// </summary>
  protected internal void ExpandMacros(ref string SQL) {
    if (CanGetProvider()) {
      CheckSqlFormatter();

      if (FMacrosChanged)
        DetectActiveMacros();

      FSQLFormatter.Expand(ref SQL);
    }
  }
  /// <summary>
  /// Reports an error when no provider name is set. The provider is looked up again by name rather
  /// than taken from FProvider.
  /// </summary>
  protected internal override string DefaultTableSchema() {
    if (Elrevia.Delphi.Units.System.StringCompare(ProviderName, "") == 0) {
      Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SProviderNotDefined"), null);
    }

    TUniProvider LProvider = Devart.UniDac.Units.UniProvider.UniProviders.GetProvider(ProviderName);
    if (LProvider == null)
      Devart.UniDac.Units.Uni.CheckProviderName(ProviderName);
    string Result = LProvider.DefaultTableSchema();
    
    return Result;
  }
  /// <summary>
  /// Raises when not connected, because the version comes from the live internal connection. The
  /// same rule applies to the two methods below.
  /// </summary>
  protected internal string GetServerVersion() {
    if (!Connected)
      throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotConnected"));
    string Result = FIConnection.GetServerVersion();
    return Result;
  }
  protected internal string GetServerVersionFull() {
    if (!Connected)
      throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotConnected"));
    string Result = FIConnection.GetServerVersionFull();
    return Result;
  }
  protected internal string GetClientVersion() {
    if (!Connected) {
      throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotConnected"));
    }
    string Result = FIConnection.GetClientVersion();
    return Result;
  }
  #region ShadowProperties

  /// <summary>
  /// Re-declared with protected access so this class can use it while hiding the base member.
  /// </summary>
  protected internal new Devart.Dac.TDATransaction DefaultTransaction {
    get {
      Devart.Dac.TDATransaction Result = base.DefaultTransaction;
      return Result;
    }
    set { base.DefaultTransaction = value; }
  }
  #endregion

  // Public 

  public TUniConnection(System.ComponentModel.Component AOwner) : base(AOwner) {
    // GetProvider is passed as a delegate, so the specific options can reach the provider that is
    // current at the time of use instead of one fixed now.
    FSpecificOptions = new TUniConnectionSpecificOptions(this, GetProvider);
    // The internal transaction is created here, bound to this connection and set to read
    // committed. UsedTransaction falls back to it.
    FInternalTransaction = CreateTransaction();
    (FInternalTransaction as TUniTransaction).DefaultConnection = this;
    (FInternalTransaction as TUniTransaction).IsolationLevel = Devart.Dac.TCRIsolationLevel.ilReadCommitted;
    FMacros = new TUniMacros(this);
    FMacroNames = new TStringList();
    FMacroValues = new TStringList();
  }

  /// <summary>
  /// Disposed_ makes repeated calls do nothing. Owned objects are freed before base.Dispose, and
  /// the formatter is freed only if one was ever created.
  /// </summary>
  public override void Dispose() {
    if (!Disposed_) {
      // free fileds
      FSpecificOptions.Free();
      FInternalTransaction.Free();
      // free subcomponents
      FMacros.Free();
      FMacroNames.Free();
      FMacroValues.Free();
      FSQLFormatter?.Free();

      base.Dispose();
      Disposed_ = true;
    }
  }

  /// <summary>
  /// The factory methods below each create an unowned object (owner null) and bind it to this
  /// connection.
  /// </summary>
  public override Devart.Dac.TCustomDADataSet CreateDataSet() {
    Devart.Dac.TCustomDADataSet Result = new TCustomUniDataSet(null);
    Result.Connection = this;
    return Result;
  }
  public override Devart.Dac.TCustomDASQL CreateSQL() {
    Devart.Dac.TCustomDASQL Result = new TUniSQL(null);
    Result.Connection = this;
    return Result;
  }
  public override Devart.Dac.TDATransaction CreateTransaction() {
    Devart.Dac.TDATransaction Result = new TUniTransaction(null);
    Result.DefaultConnection = this;
    return Result;
  }
  public override Devart.Dac.TDAMetaData CreateMetaData() {
    Devart.Dac.TDAMetaData Result = new TUniMetaData(null);
    Result.Connection = this;
    return Result;
  }
  public void AssignConnect(TUniConnection Source) {
    base.AssignConnect(Source);
  }
  public TUniParam ParamByName([In] string Name) {
    TUniParam Result = base.ParamByName(Name) as TUniParam;
    return Result;
  }
  /// <summary>
  /// Looks up the declared macro by name, whether or not it is currently active.
  /// </summary>
  public TUniMacro MacroByName([In] string Name) {
    TUniMacro Result = FMacros.MacroByName(Name);
    return Result;
  }
  /// <summary>
  /// Returns a variant Null when no provider is resolved or when the name is not among the active
  /// macros. The active names are stored upper-cased by DetectActiveMacros.
  /// </summary>
  [return: Elrevia.Vcl.Variant()]
  public object ActiveMacroValueByName([In] string Name) {
    int idx;
    object Result = Elrevia.Vcl.Units.Variants.Null();
    if (CanGetProvider()) {
      CheckSqlFormatter();

      if (FMacrosChanged)
        DetectActiveMacros();

      idx = FMacroNames.IndexOf(Name);
      if (idx >= 0) {
        Result = Elrevia.Vcl.VariantHelper.op_Implicit(FMacroValues.get_Strings(idx));
      }
    }
    return Result;
  }

  /// <summary>
  /// The parameterless overload starts a read-committed, read-write transaction.
  /// </summary>
  public override void StartTransaction() {
    StartTransaction(Devart.Dac.TCRIsolationLevel.ilReadCommitted, false);
  }
  /// <summary>
  /// Isolation level and read-only mode are applied only while the default transaction is inactive;
  /// on an active one they are left as they are before the base start runs.
  /// </summary>
  public void StartTransaction(Devart.Dac.TCRIsolationLevel IsolationLevel, [DefaultParameterValue(false)] bool ReadOnly) {
    if (!DefaultTransaction.Active) {
      ((DefaultTransaction as TUniTransaction).IsolationLevel) = IsolationLevel;
      ((DefaultTransaction as TUniTransaction).ReadOnly) = ReadOnly;
    }
    base.StartTransaction();
  }
  public void CommitRetaining() {
    DoCommitRetaining();
  }
  public void RollbackRetaining() {
    DoRollbackRetaining();
  }
  public void Savepoint([In] string Name) {
    DoSavepoint(Name);
  }
  public void RollbackToSavepoint([In] string Name) {
    DoRollbackToSavepoint(Name);
  }  
  public void ReleaseSavepoint([In] string Name) {
    DoReleaseSavepoint(Name);
  }


  [Browsable(false)]
  public int TransactionCount {
    get {
      int Result = base.TransactionCount;
      return Result;
    }
  }

  /// <summary>
  /// Exposes the base transaction list typed as TUniTransaction. An entry of any other type comes
  /// back as null because of the as cast in GetTransaction.
  /// </summary>
  [IndexerName("Transactions")]
  [Browsable(false)]
  public TUniTransaction this[int Index] {
      get {
        TUniTransaction Result = GetTransaction(Index);
        return Result;
      }
  }

  [Browsable(false)]
  public string ServerVersion {
    get {
      string Result = GetServerVersion();
      return Result;
    }
  }
  [Browsable(false)]
  public string ServerVersionFull {
    get {
      string Result = GetServerVersionFull();
      return Result;
    }
  }
  [Browsable(false)]
  public string ClientVersion {
    get {
      string Result = GetClientVersion();
      return Result;
    }
  }


  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class ConnectionFactory : Devart.Dac.TCustomDAConnection.ConnectionFactory {
    /// <summary>
    /// Shared factory that creates TUniConnection instances. It is set once by the static
    /// constructor below.
    /// </summary>
    public static new ConnectionFactory Instance;

    public ConnectionFactory() {
      FInstanceTypeHandle = typeof(TUniConnection).TypeHandle;
      // Links this factory to the base connection factory as its parent class.
      FClassParent = Devart.Dac.TCustomDAConnection.ConnectionFactory.Instance;
    }

    /// <summary>
    /// Creates the shared instance and makes sure TUniConnection's static constructor has run,
    /// which in turn runs the one in Units.Uni.
    /// </summary>
    static ConnectionFactory() {
      Instance = new ConnectionFactory();
      RuntimeHelpers.RunClassConstructor(typeof(TUniConnection).TypeHandle);
    }

    public override object CreateInstance(System.ComponentModel.Component AOwner) {
      object Result = new TUniConnection(AOwner);
      return Result;
    }
  }

  /// <summary>
  /// Setting this while connected reports an error; see SetProviderName.
  /// </summary>
  [Browsable(true)]
  public string ProviderName {
    get {
      string Result = GetProviderName();
      return Result;
    }
    set { SetProviderName(value); }
  }

  [DefaultValue(0)]
  [Browsable(true)]
  public int Port {
    get {
      int Result = FPort;
      return Result;
    }
    set { SetPort(value); }
  }

  [Browsable(true)]
  public string Database {
    get {
      string Result = FDatabase;
      return Result;
    }
    [param: In]
    set { SetDatabase(value); }
  }

  [Browsable(true)]
  public TSpecificOptionsList SpecificOptions {
    get {
      TSpecificOptionsList Result = GetSpecificOptions();
      return Result;
    }
    set { SetSpecificOptions(value); }
  }

  [Browsable(true)]
  public TUniConnectionOptions Options {
    get {
      TUniConnectionOptions Result = GetOptions();
      return Result;
    }
    set { SetOptions(value); }
  }

  public TUniMacros get_Macros() {
    TUniMacros Result = FMacros;
    return Result;
  }
  public void set_Macros(TUniMacros Value) {
    SetMacros(Value);
  }
  public bool stored_Macros() {
    bool Result = IsMacrosStored();
    return Result;
  }

  [Browsable(true)]
  public Devart.Dac.TCRIOHandler IOHandler {
    get {
      Devart.Dac.TCRIOHandler Result = base.IOHandler;
      return Result;
    }
    set { base.IOHandler = value; }
  }

  [Browsable(true)]
  public Devart.Dac.TPoolingOptions PoolingOptions {
    get {
      Devart.Dac.TPoolingOptions Result = base.PoolingOptions;
      return Result;
    }
    set { base.PoolingOptions = value; }
  }

  [DefaultValue((short)0)]
  [Browsable(true)]
  public bool Pooling {
    get {
      bool Result = base.Pooling;
      return Result;
    }
    set { base.Pooling = value; }
  }

  [DefaultValue((short)0)]
  [Browsable(true)]
  public bool Debug {
    get {
      bool Result = base.Debug;
      return Result;
    }
    set { base.Debug = value; }
  }

  [Browsable(true)]
  public string Username {
    get {
      string Result = base.Username;
      return Result;
    }
    [param: In]
    set { base.Username = value; }
  }

  [Browsable(true)]
  public string Password {
    get {
      string Result = base.Password;
      return Result;
    }
    [param: In]
    set { base.Password = value; }
  }

  [Browsable(true)]
  public string Server {
    get {
      string Result = base.Server;
      return Result;
    }
    [param: In]
    set { base.Server = value; }
  }

  /// <summary>
  /// Plain forwarders to the base Connected property and to its stored check.
  /// </summary>
  public bool get_Connected() {
    bool Result = base.Connected;
    return Result;
  }
  public void set_Connected(bool Value) {
    base.Connected = Value;
  }
  public bool stored_Connected() {
    bool Result = IsConnectedStored();
    return Result;
  }

  [Browsable(true)]
  public Devart.Dac.TCustomConnectDialog ConnectDialog {
    get {
      Devart.Dac.TCustomConnectDialog Result = base.ConnectDialog;
      return Result;
    }
    set { base.ConnectDialog = value; }
  }

  [Browsable(true)]
  [DefaultValue((short)(-1))]
  public bool LoginPrompt {
    get {
      bool Result = base.LoginPrompt;
      return Result;
    }
    set { base.LoginPrompt = value; }
  }

  // { after connect to database } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TNotifyEvent get_AfterConnect() {
    Elrevia.Vcl.TNotifyEvent Result = base.get_AfterConnect();
    return Result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_AfterConnect(Elrevia.Vcl.TNotifyEvent Value) {
    base.set_AfterConnect(Value);
  }
  public event Elrevia.Vcl.TNotifyEvent AfterConnect {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.AfterConnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.AfterConnect -= value;
    }
  }

  // { before connect to database } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TNotifyEvent get_BeforeConnect() {
    Elrevia.Vcl.TNotifyEvent Result = base.get_BeforeConnect();
    return Result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_BeforeConnect(Elrevia.Vcl.TNotifyEvent Value) {
    base.set_BeforeConnect(Value);
  }
  public event Elrevia.Vcl.TNotifyEvent BeforeConnect {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.BeforeConnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.BeforeConnect -= value;
    }
  }

  // { after disconnect from database } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TNotifyEvent get_AfterDisconnect() {
    Elrevia.Vcl.TNotifyEvent Result = base.get_AfterDisconnect();
    return Result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_AfterDisconnect(Elrevia.Vcl.TNotifyEvent Value) {
    base.set_AfterDisconnect(Value);
  }
  public event Elrevia.Vcl.TNotifyEvent AfterDisconnect {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.AfterDisconnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.AfterDisconnect -= value;
    }
  }

  // { before disconnect from database } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TNotifyEvent get_BeforeDisconnect() {
    Elrevia.Vcl.TNotifyEvent Result = base.get_BeforeDisconnect();
    return Result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_BeforeDisconnect(Elrevia.Vcl.TNotifyEvent Value) {
    base.set_BeforeDisconnect(Value);
  }
  public event Elrevia.Vcl.TNotifyEvent BeforeDisconnect {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.BeforeDisconnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.BeforeDisconnect -= value;
    }
  }

  // { on login } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.TLoginEvent get_OnLogin() {
    Elrevia.Vcl.TLoginEvent Result = base.get_OnLogin();
    return Result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_OnLogin(Elrevia.Vcl.TLoginEvent Value) {
    base.set_OnLogin(Value);
  }
  public new event Elrevia.Vcl.TLoginEvent OnLogin {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnLogin += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnLogin -= value;
    }
  }

  // { occurs when an error occurs during connect to database } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Devart.Dac.TDAConnectionErrorEvent get_OnError() {
    Devart.Dac.TDAConnectionErrorEvent Result = base.get_OnError();
    return Result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnError(Devart.Dac.TDAConnectionErrorEvent Value) {
    base.set_OnError(Value);
  }
  public event Devart.Dac.TDAConnectionErrorEvent OnError {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnError += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnError -= value;
    }
  }

  // { occurs when connection with server is lost } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Devart.Dac.TConnectionLostEvent get_OnConnectionLost() {
    Devart.Dac.TConnectionLostEvent Result = base.get_OnConnectionLost();
    return Result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_OnConnectionLost(Devart.Dac.TConnectionLostEvent Value) {
    base.set_OnConnectionLost(Value);
  }
  public event Devart.Dac.TConnectionLostEvent OnConnectionLost {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnConnectionLost += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnConnectionLost -= value;
    }
  }

  /// <summary>
  /// Forces the static initialization of Units.Uni, whose members such as DefConnectDialogClassProc
  /// are read by this class.
  /// </summary>
  static TUniConnection() {
    RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
  }

  /// <summary>
  /// Sends either all specific options or only the changed ones to the provider, then clears
  /// IsModified so the same changes are not sent again.
  /// </summary>
  private static void SetSpecificProps(TCRConnection Connection, [In] TUniConnection Self, bool SetAllProps) {
    Self.FProvider.SetObjectProps(Connection, Self.FSpecificOptions.Values, SetAllProps);
    Self.FSpecificOptions.IsModified = false;
  }

  /// <summary>
  /// Called with a condition string as MacroName. It is true when the formatter accepts that
  /// condition directly, or when some macro with that name has an empty condition or a condition
  /// that is itself true. Example: B with condition "A", where A has no condition, makes B active.
  /// </summary>
  private static bool SubCondition([In] TUniConnection Self, int Depth, [In] string MacroName) {
    // Depth grows by one per nested lookup. Once it exceeds the number of macros, the chain must
    // contain a cycle, for example A conditioned on B and B on A, and the lookup is stopped with
    // an error.
    if (Depth > Self.get_Macros().Count)
      throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SCyclicConditions"));

    bool Result;
    TUniMacro Macro;
    int i;
    string s;

    Result = Self.FSQLFormatter.CheckIfCondition(MacroName);

    if (!Result) {
      for (i = 0; i <= Self.get_Macros().Count - 1; i++) {
        Macro = Self.get_Macros()[i];
        s = Devart.Dac.Units.CRFunctions._UpperCase(Macro.Name);
        if (Elrevia.Delphi.Units.System.StringCompare(s, MacroName) == 0) {
          s = Elrevia.Vcl.Units.SysUtils.Trim(Devart.Dac.Units.CRFunctions._UpperCase(Macro.Condition));
          if (Elrevia.Delphi.Units.System.StringCompare(s, "") == 0 || SubCondition(Self, Depth + 1, s)) {
            Result = true;
            break;
          }
        }
      }
    }

    return Result;
  }
}
}
