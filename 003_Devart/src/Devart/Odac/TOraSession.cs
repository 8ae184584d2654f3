/*
 * Implements an Oracle connection component on top of TCustomDAConnection. Most settings are kept
 * in fields and also forwarded to the internal OraConnection (FIConnection) through SetProp when
 * one exists, so values set before connecting are held and values set later reach the live
 * connection. Each instance joins the shared Ora.Sessions list, and Ora.DefSession points at one
 * of them. Home name and Direct mode act on shared OraCall state, so changing them can disconnect
 * every session. DoConnect and DoDisconnect wrap the base connect cycle with proxy checks, tracing
 * and the OnConnectChange callback, and further helpers cover compilation errors, ping, password
 * change and object lists.
 */
namespace Devart.Odac
{
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

public partial class TOraSession : TCustomDAConnection
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class SessionFactory : TCustomDAConnection.ConnectionFactory
  {
    /// <summary>
    /// Shared factory, created by the static constructor below and used wherever the framework
    /// needs to build a TOraSession through its connection-factory chain.
    /// </summary>
    public static new SessionFactory Instance;
    public SessionFactory()
    {
      // The factory records the concrete type it builds and links to the base connection factory
      // as its parent.
      FInstanceTypeHandle = typeof(TOraSession).TypeHandle;
      FClassParent = TCustomDAConnection.ConnectionFactory.Instance;
    }

    /// <summary>
    /// The static constructor creates the single Instance, then forces TOraSession's own static
    /// constructor to run, which in turn runs Ora's.
    /// </summary>
    static SessionFactory()
    {
      Instance = new TOraSession.SessionFactory();
      RuntimeHelpers.RunClassConstructor(typeof(TOraSession).TypeHandle);
    }

    /// <summary>
    /// Builds a new TOraSession owned by Owner; the constructor registers it in Ora.Sessions.
    /// </summary>
    public override object CreateInstance(Component Owner)
    { object Result = new TOraSession(Owner); return Result; }
  }

  /// <summary>
  /// Bit masks tested against the component state: the reading bit is set while the component is
  /// streamed in, the designing bit at design time.
  /// </summary>
  private const int csReadingMask = 2;
  private const int csDesigningMask = 16;

  /// <summary>
  /// Property ids passed to FIConnection.SetProp to forward the matching setting to the internal
  /// connection.
  /// </summary>
  private const int PropThreadSafety = 1002;
  private const int PropConnectMode = 1008;
  private const int PropInternalName = 1012;
  private const int PropStatementCacheSize = 1034;
  private const int PropHomeName = 1042;
  private const int PropSchema = 1047;

  /// <summary>
  /// Makes sure Ora's static state, such as the Sessions list used by the constructor and Dispose,
  /// is set up before any session exists.
  /// </summary>
  static TOraSession()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
  }

  /// <summary>
  /// The field is always updated. The internal connection is told only if it already exists; one
  /// created later is expected to pick the setting up elsewhere.
  /// </summary>
  internal void SetThreadSafety(bool Value)
  {
    FThreadSafety = Value;
    if (FIConnection != null)
      FIConnection.SetProp(PropThreadSafety, Value);
  }
  
  /// <summary>
  /// Returns an empty string when there is no internal connection; otherwise the server reports its
  /// version.
  /// </summary>
  internal string GetOracleVersion()
  {
    string Result;
    if (FIConnection != null)
      Result = FIConnection.GetServerVersion();
    else
      Result = @"";
    return Result;
  }
  
  /// <summary>
  /// CheckCommand makes sure the command object exists. The cast yields null if FCommand is not a
  /// TOraSQL.
  /// </summary>
  internal TOraSQL GetSQL()
  {
    CheckCommand();
    TOraSQL Result = FCommand as TOraSQL;
    return Result;
  }
  
  /// <summary>
  /// In Direct mode, or with no internal connection, a zero handle is returned rather than asking
  /// the connection.
  /// </summary>
  internal CdaHandle GetLDA()
  {
    CdaHandle Result;
    if (FIConnection != null && !FOptions.FDirect)
      Result = FIConnection.GetLDA();
    else
      Result = (CdaHandle)IntPtr.Zero;
    return Result;
  }
  
  /// <summary>
  /// A service context is returned only when the call style is OCI80; every other case gives
  /// IntPtr.Zero.
  /// </summary>
  internal IntPtr GetOCISvcCtx()
  {
    IntPtr Result;
    if (FIConnection != null && OCICallStyle == CallStyleKind.OCI80)
      Result = FIConnection.GetSvcCtx();
    else
      Result = IntPtr.Zero;
    return Result;
  }
  
  /// <summary>
  /// Attaching an external service context is refused under pooling. The session is first
  /// disconnected, and a zero value just leaves it disconnected.
  /// </summary>
  internal void SetOCISvcCtx(IntPtr Value)
  {
    if (Pooling)
      throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotPerformIfPooling"));
    Disconnect();
    if (Value != IntPtr.Zero)
    {
      // The internal connection and the OCI layer are created or initialised on demand, because an
      // external handle can be set before any connect.
      if (FIConnection == null)
        CreateIConnection();
      if (!OraCall.OCIInited)
        OraClasses.OCIInit();
      // Keeps the current call style only if it is not None and its bit is set in
      // PossibleOCICallStyles; otherwise the global OraCall.OCICallStyle is used. For example, a
      // style with ordinal 2 passes when bit 1<<2, value 4, is present in the flags.
      if (OCICallStyle == CallStyleKind.None || !((byte)OCICallStyle < 8 && ((byte)OraCall.PossibleOCICallStyles & (1 << (byte)OCICallStyle)) != 0))
        FIConnection.SetOCICallStyle(OraCall.OCICallStyle);
      FIConnection.SetSvcCtx(Value);
    }
  }
  
  /// <summary>
  /// A live internal connection is the source of truth, so its call style is copied back into the
  /// field before the field is returned.
  /// </summary>
  internal CallStyleKind GetOCICallStyle()
  {
    if (FIConnection != null)
      FOCICallStyle = FIConnection.GetOCICallStyle();
    CallStyleKind Result = FOCICallStyle;
    return Result;
  }
  
  /// <summary>
  /// Ignored in Direct mode. A change of style on an existing connection forces a disconnect so
  /// that the next connect uses the new style.
  /// </summary>
  internal void SetOCICallStyle(CallStyleKind Value)
  {
    if (!FOptions.FDirect)
    {
      if (FIConnection != null && Value != OCICallStyle)
        Disconnect();
      FOCICallStyle = Value;
    }
  }
  
  /// <summary>
  /// Assign copies values into the existing options object; the session keeps its own instance.
  /// </summary>
  internal void SetOptions(TOraSessionOptions Value)
  {
    FOptions.Assign(Value);
  }
  
  internal void SetPoolingOptions(TOraPoolingOptions Value)
  {
    FPoolingOptions.Assign(Value);
  }
  
  /// <summary>
  /// With no internal connection the last error reads as 0, and setting it does nothing.
  /// </summary>
  internal int GetLastError()
  {
    int Result;
    if (FIConnection != null)
      Result = FIConnection.GetLastError();
    else
      Result = 0;
    return Result;
  }
  
  internal void SetLastError(int Value)
  {
    if (FIConnection != null)
      FIConnection.SetLastError(Value);
  }
  
  /// <summary>
  /// Changing the Oracle home affects shared OraCall state, so every session is disconnected.
  /// Unless in Direct mode, the loaded OCI client is also freed so that the next connect loads it
  /// from the new home.
  /// </summary>
  internal void SetHomeName(string Value)
  {
    {
      // The pending Connected value read while streaming is saved here and restored after the
      // disconnects, in case those calls reset it.
      bool _StreamedConnected;
      if (((int)TComponentHelper.get_ComponentState(this) & csReadingMask) != 0)
        _StreamedConnected = FStreamedConnected;
      else
        _StreamedConnected = false;
      if ((Value) != (OraCall.OracleHomeName))
      {
        Disconnect();
        Ora.DisconnectSessions();
        if (!Options.Direct)
          OraCall.FreeOCI();
        OraCall.OracleHomeName = Value;
        if (((int)TComponentHelper.get_ComponentState(this) & csReadingMask) != 0)
          FStreamedConnected = _StreamedConnected;
      }
      // The per-session home name is tracked separately from the global one and forwarded to the
      // internal connection when it changes.
      if ((Value) != (FHomeName))
      {
        if (FIConnection != null)
          FIConnection.SetProp(PropHomeName, Value);
        FHomeName = Value;
      }
    }
  }
  
  /// <summary>
  /// Maps the current global home name to a TOracleHome value by case-insensitive search of
  /// OraCall.OracleHomeNames. A match at index i gives i+1; with names [A, B] and current home B
  /// the result is 2. No match, or no homes, gives ohDefault.
  /// </summary>
  internal TOracleHome GetHome()
  {
    // Home detection runs first so that the home list is filled even before OCI is initialised.
    if (!OraCall.OCIInited)
      OraCall.DetectOCI();
    TOracleHome Result = TOracleHome.ohDefault;
    {
      int _Cnt = OraCall.OracleHomeCount;
      int _I = 0;
      if (_Cnt > 0)
        do
        {
          if (MemUtils.AnsiCompareText(OraCall.OracleHomeNames[_I], OraCall.OracleHomeName) == 0)
            {
              Result = (TOracleHome) (_I + 1);
              break;
            }
          ++_I;
        }
        while (_I < _Cnt);
    }
    return Result;
  }
  
  /// <summary>
  /// Inverse of GetHome: the value minus 1 is used as an index into the home names. ohDefault and
  /// out-of-range values are ignored, so the home stays unchanged.
  /// </summary>
  internal void SetHome(TOracleHome Value)
  {
    if (!OraCall.OCIInited)
      OraCall.DetectOCI();
    if (Value > TOracleHome.ohDefault && (int)Value - 1 < OraCall.OracleHomeCount)
      SetHomeName(OraCall.OracleHomeNames[(int) Value - 1]);
  }
  
  /// <summary>
  /// ConnectPrompt is an alias for LoginPrompt.
  /// </summary>
  internal bool GetConnectPrompt()
  {
    bool Result = LoginPrompt;
    return Result;
  }
  
  internal void SetConnectPrompt(bool Value)
  {
    LoginPrompt = Value;
  }
  
  /// <summary>
  /// The mode is always stored, but under pooling it is not pushed to the internal connection.
  /// </summary>
  internal void SetConnectMode(ConnectionModeKind Value)
  {
    FConnectMode = Value;
    if (!Pooling && FIConnection != null)
      FIConnection.SetProp(PropConnectMode, Value);
  }
  
  /// <summary>
  /// When connected at runtime the schema is read from the server; when disconnected, or at design
  /// time, the stored FSchema is returned instead.
  /// </summary>
  internal string GetSchema()
  {
    string Result;
    if (!Connected || ((int)TComponentHelper.get_ComponentState(this) & csDesigningMask) != 0)
      Result = FSchema;
    else
      Result = FIConnection.GetCurrentSchema();
    return Result;
  }
  
  internal void SetSchema(string Value)
  {
    if ((FSchema) != (Value))
    {
      if (FIConnection != null)
        FIConnection.SetProp(PropSchema, Value);
      FSchema = Value;
    }
  }
  
  /// <summary>
  /// Schema is streamed only when a non-empty value was set.
  /// </summary>
  internal bool IsSchemaStored()
  {
    bool Result = !string.IsNullOrEmpty(FSchema);
    return Result;
  }
  
  internal TOraSession GetProxySession()
  {
    TOraSession Result = FProxySession;
    return Result;
  }
  
  /// <summary>
  /// A pooled session cannot act as proxy. Changing the proxy disconnects this session, and
  /// FreeNotification makes Notification clear the reference if the proxy component is removed.
  /// </summary>
  internal void SetProxySession(TOraSession Value)
  {
    if (!object.Equals(FProxySession, Value))
    {
      if (Value != null && Value.Pooling)
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotPerformIfPooling"));
      Disconnect();
      if (FProxySession != null)
        RemoveFreeNotification(FProxySession);
      FProxySession = Value;
      if (FProxySession != null)
        FreeNotification(FProxySession);
    }
  }
  
  /// <summary>
  /// The field is always updated; forwarding happens only to an existing internal connection.
  /// </summary>
  internal void SetInternalName(string AValue)
  {
    if (FIConnection != null)
      FIConnection.SetProp(PropInternalName, AValue);
    FInternalName = AValue;
  }
  
  /// <summary>
  /// Runs SQL through a temporary query bound to this session and fills List with the first column
  /// of each row as a string. List is cleared only after Open succeeds, so a failing query leaves
  /// it unchanged; the query is freed either way.
  /// </summary>
  internal void GetObjectList(TStrings List, string SQL)
  {
    TOraQuery Query = new TOraQuery(null);
    try
    {
      Query.Session = this;
      Query.Debug = false;
      Query.SQL.Text = SQL;
      Query.Open();
      List.Clear();
      if (!Query.Eof)
      {
        while (!Query.Eof)
        {
          List.Add(CRFunctions._VarToStr(Query.Fields[0].Value));
          Query.Next();
        }
      }
    }
    finally
    {
      Query.Free();
    }
  }
  
  /// <summary>
  /// Disconnects all sessions when the Direct option disagrees with the loaded call styles: Direct
  /// is on while PossibleOCICallStyles is anything but exactly Oci80, or Direct is off while it is
  /// exactly Oci80.
  /// </summary>
  internal void CheckDirect()
  {
    if ((OraCall.PossibleOCICallStyles != CallStyleFlags.Oci80 && Options.Direct) || (OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80 && !Options.Direct))
      Ora.DisconnectSessions();
  }
  
  /// <summary>
  /// Tracing is moved from the old tracer to the new one only while connected and only for enabled
  /// tracers, so swapping tracers on a live session stops and restarts tracing.
  /// </summary>
  internal void SetTrace(TOraTrace Value)
  {
    if (!object.Equals(FTrace, Value))
    {
      if (FTrace != null && FTrace.Enabled && Connected)
        FTrace.StopTrace();
      FTrace = Value;
      if (FTrace != null && FTrace.Enabled && Connected)
        FTrace.StartTrace();
    }
  }
    
    /// <summary>
    /// Lazily creates the internal connection, taking it from GetOCIConnection, only if none exists
    /// yet.
    /// </summary>
    protected internal override void CreateIConnection()
  {
    if (FIConnection == null)
      SetIConnection(GetOCIConnection());
  }
  
  /// <summary>
  /// These overrides tell the base class which Oracle-specific factories to use for the connection,
  /// command, record set and metadata objects it creates.
  /// </summary>
  protected internal override TCRConnection.ClassSelf GetIConnectionClass()
  {
    TCRConnection.ClassSelf Result = OraConnection.OraConnectionFactory.Instance;
    return Result;
  }
  
  protected internal override TCRCommand.CommandFactory GetICommandClass()
  {
    TCRCommand.CommandFactory Result = OraCommand.CommandFactory.Instance;
    return Result;
  }
  
  protected internal override TCRRecordSet.CRRecordSetFactory GetIRecordSetClass()
  {
    TCRRecordSet.CRRecordSetFactory Result = OraRecordSet.FieldTypeClassifier.Instance;
    return Result;
  }
  
  protected internal override TCRMetaData.CRMetaDataFactory GetIMetaDataClass()
  {
    TCRMetaData.CRMetaDataFactory Result = OraCrMetaData.OraCrMetaDataFactory.Instance;
    return Result;
  }
  
  /// <summary>
  /// The base class keeps its own reference; the typed FIConnection field is kept in step here so
  /// that Oracle-specific calls need no cast. Passing null clears both.
  /// </summary>
  protected internal override void SetIConnection(TCRConnection Value)
  {
    base.SetIConnection(Value);
    FIConnection = (OraConnection)Value;
  }
  
  /// <summary>
  /// Steps run in order: Direct consistency check, reapplying this session's home to the global
  /// state unless Direct, proxy validation, the base connect, then starting the trace and raising
  /// OnConnectChange with true.
  /// </summary>
  protected internal override void DoConnect()
  {
    CheckDirect();
    if (!Options.Direct)
      SetHomeName(HomeName);
    if (FProxySession != null)
    {
      // A proxy session must itself be connected and unpooled, this session must not be pooled,
      // and proxying is unavailable in Direct mode; any violation throws before the base connect
      // runs.
      if (FProxySession.Pooling || Pooling)
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotPerformIfPooling"));
      if (!FProxySession.Connected)
        throw new Exception("Operation is not allowed when the proxy connection is closed");
      if (Options.Direct)
        throw new Exception("The ProxySession feature not supported in Direct mode");
      // Without a proxy the internal connection's proxy link is cleared, so a proxy left from an
      // earlier connect is not reused.
      if (FIConnection != null)
        FIConnection.ProxyConnection = FProxySession.FIConnection;
    }
    else
      if (FIConnection != null)
        FIConnection.ProxyConnection = null;
    base.DoConnect();
    if (FTrace != null && FTrace.Enabled)
      FTrace.StartTrace();
    if (FOnConnectChange != null)
      FOnConnectChange(this, true);
  }
  
  /// <summary>
  /// The trace is stopped before the base disconnect, while the server connection is still usable;
  /// OnConnectChange gets false afterwards.
  /// </summary>
  protected internal override void DoDisconnect()
  {
    if (FTrace != null && FTrace.Enabled)
      FTrace.StopTrace();
    base.DoDisconnect();
    if (FOnConnectChange != null)
      FOnConnectChange(this, false);
  }
  
  /// <summary>
  /// Besides the base properties, another TOraSession receives the home, the stored schema (not the
  /// server's current one), thread safety, connect mode and internal name.
  /// </summary>
  protected internal override void AssignTo(MarshalByRefObject Dest)
  {
    base.AssignTo(Dest);
    if (Dest is TOraSession)
    {
      ((TOraSession) Dest).HomeName = HomeName;
      ((TOraSession) Dest).Schema = FSchema;
      ((TOraSession) Dest).ThreadSafety = ThreadSafety;
      ((TOraSession) Dest).ConnectMode = ConnectMode;
      ((TOraSession) Dest).InternalName = InternalName;
    }
  }
  
  /// <summary>
  /// Returns the server's compile errors for the stored object named by a CREATE [OR REPLACE]
  /// [FORCE] or ALTER statement. Any other statement, including CREATE OR without REPLACE, returns
  /// null. The session's shared SQL object is used, so its text and parameters are overwritten by
  /// this call.
  /// </summary>
  protected internal string GetCompilationError(string SQL)
  {
    const int TokenOr = 130;
    const int TokenAlter = 1000;
    const int TokenIdentifier = 1001;
    const int TokenCreate = 1003;
    const int TokenReplace = 1020;
    string Result = null;
    {
      bool _OldDebug;
      // Debug output is turned off for the error query and restored in the finally block, even on
      // failure.
      _OldDebug = this.SQL.Debug;
      this.SQL.Debug = false;
      OraParser3 SQLInfo = new OraParser3(SQL);
      try
      {
        string V;
        int nextValue = SQLInfo.GetNext(out V);
        if (nextValue == TokenCreate)
          {
            nextValue = SQLInfo.GetNext(out V);
            if (nextValue == TokenOr)
              {
                nextValue = SQLInfo.GetNext(out V);
                if (nextValue == TokenReplace)
                  {
                    nextValue = SQLInfo.GetNext(out V);
                  }
                else
                  return Result;
              }
            // After CREATE and an optional OR REPLACE, a FORCE keyword is skipped so that the next
            // token is the object kind. ALTER takes the object kind from the very next token.
            if (CRFunctions._UpperCase(V) == "FORCE")
              {
                nextValue = SQLInfo.GetNext(out V);
              }
          }
        else
          if (nextValue == TokenAlter)
            {
              nextValue = SQLInfo.GetNext(out V);
            }
          else
            return Result;
        V = CRFunctions._UpperCase(V);
        bool IsStoredObject;
        // The object is treated as stored when its kind token is one of the listed token codes or
        // the word TYPE or VIEW; for anything else the method returns null.
        switch (nextValue)
        {
          case 1015:
          case 1010:
          case 1022:
          case 1012:
            IsStoredObject = true;
            break;
          default:
            IsStoredObject = (V) == ("TYPE") || (V) == ("VIEW");
            break;
        }
        if (IsStoredObject)
        {
          string ObjectType = V;
          nextValue = SQLInfo.GetNext(out V);
          // A PACKAGE followed by an identifier such as BODY becomes a two-word type, PACKAGE
          // BODY, and the token after it is the name.
          if (nextValue == TokenIdentifier && (ObjectType) == ("PACKAGE"))
          {
            ObjectType = ObjectType + ' ' + V;
            SQLInfo.GetNext(out V);
          }
          string ObjectName = V;
          SQLInfo.GetNext(out V);
          // For a qualified name such as S.OBJ the part after the dot is used, so the schema
          // prefix is dropped and All_Errors is matched by name and type alone.
          if ((V) == (".") )
          {
            SQLInfo.GetNext(out V);
            ObjectName = V;
          }
          ObjectName = OraClasses.OCISQLInfo.NormalizeName(ObjectName, false, true);
          // The block concatenates each error row into :Res. A nonzero line or position is written
          // as line/position padded to 8 characters, each text line ends with Chr(13), and
          // continuation lines of a multi-line message are indented by 10 spaces.
          this.SQL.Text = 
            ("declare\r\n" +
            "CURSOR Cur IS\r\n" +
            "SELECT Line,Position,Text\r\n" +
            "FROM All_Errors\r\n" +
            "WHERE Name = :Name and Type = :Type\r\n" +
            "ORDER BY Sequence;\r\n" +
            "Rec User_Errors%ROWTYPE;\r\n" +
            "StartPos INTEGER;\r\n" +
            "EndPos INTEGER;\r\n" +
            "begin\r\n" +
            ":Res := '';\r\n" +
            "for Rec in Cur loop\r\n" +
            "if Rec.Line <> 0 or Rec.Position <> 0 then\r\n" +
            ":Res := :Res || RPad(Rec.Line || '/' || Rec.Position, 8);\r\n" +
            "end if;\r\n" +
            "StartPos := 1;\r\n" +
            "EndPos := 1;\r\n" +
            "while EndPos > 0 and StartPos <= Length(Rec.Text) loop\r\n" +
            "EndPos := InStr(Rec.Text, Chr(10), StartPos);\r\n" +
            "if EndPos > 0 then\r\n" +
            "if EndPos <> StartPos then\r\n" +
            "if StartPos > 1 then\r\n" +
            ":Res := :Res || RPad(' ', 10);\r\n" +
            "end if;\r\n" +
            ":Res := :Res || LTrim(SubStr(Rec.Text, StartPos, EndPos - StartPos)) || Chr(13);\r\n" +
            "end if;\r\n" +
            "else\r\n" +
            "if StartPos > 1 then\r\n" +
            ":Res := :Res || RPad(' ', 10);\r\n" +
            "end if;\r\n" +
            ":Res := :Res || LTrim(SubStr(Rec.Text, StartPos)) || Chr(13);\r\n" +
            "end if;\r\n" +
            "StartPos := EndPos + 1;\r\n" +
            "end loop;\r\n" +
            "end loop;\r\n" +
            "end;");
          (this.SQL)["Res"] = @"";
          (this.SQL)["Name"] = ObjectName;
          (this.SQL)["Type"] = CRFunctions._UpperCase(ObjectType);
          this.SQL.Execute();
          Result = CRFunctions._VarToStr((this.SQL)["Res"]);
          // An empty result from the block is reported as the literal "No errors", so a recognised
          // statement never returns an empty string.
          if (string.IsNullOrEmpty(Result))
            Result = "No errors";
        }
      }
      finally
      {
        SQLInfo.Free();
        this.SQL.Debug = _OldDebug;
      }
    }
    return Result;
  }
  
  [return: TAliasType(typeof(ClassReference))]
  protected internal override ClassReference SQLMonitorClass()
  {
    ClassReference Result = TOraSQLMonitor.OraSQLMonitorClassInfo.Instance;
    return Result;
  }
    
    /// <summary>
    /// The connect dialog class comes from the optional Ora.DefConnectDialogClassProc hook; without
    /// it, or if the hook returns another type, the result is null.
    /// </summary>
    protected internal override TCustomConnectDialog.DialogMetaclass ConnectDialogClass()
  {
    TCustomConnectDialog.DialogMetaclass Result;
    if (Ora.DefConnectDialogClassProc != null)
      Result = Ora.DefConnectDialogClassProc() as TCustomConnectDialog.DialogMetaclass;
    else
      Result = null;
    return Result;
  }
  
  /// <summary>
  /// The base constructor calls these to create the Oracle-specific option objects, which the
  /// TOraSession constructor then casts into FOptions and FPoolingOptions.
  /// </summary>
  protected internal override TDAConnectionOptions CreateOptions()
  {
    TDAConnectionOptions Result = new TOraSessionOptions(this);
    return Result;
  }
  
  protected internal override TPoolingOptions CreatePoolingOptions()
  {
    TPoolingOptions Result = new TOraPoolingOptions(this);
    return Result;
  }
  
  /// <summary>
  /// While streaming, the Connected value is only remembered in FStreamedConnected, to be applied
  /// after loading. With NeverConnect set, it is remembered only at design time, so loading at
  /// runtime never connects.
  /// </summary>
  protected internal override void SetConnected(bool Value)
  {
    if (((int)TComponentHelper.get_ComponentState(this) & csReadingMask) != 0)
    {
      {
        if (!FOptions.NeverConnect || ((int)TComponentHelper.get_ComponentState(this) & csDesigningMask) != 0)
          FStreamedConnected = Value;
      };
    }
    else
      base.SetConnected(Value);
  }
  
  protected internal override string GetConnectString()
  {
    string Result = QuoteIfNeeded(Username);
    if (!string.IsNullOrEmpty(Password))
      Result += '/' + QuoteIfNeeded(Password);
    if (!string.IsNullOrEmpty(Server))
    {
      string aServer;
      // A server with a space is quoted; unlike QuoteIfNeeded, it is not uppercased and '/' or '@'
      // alone do not trigger quoting.
      if (Elrevia.Delphi.Units.System.Pos(" ", Server) > 0)
        aServer = OraClasses.OCISQLInfo.Quote(Server);
      else
        aServer = Server;
      Result += '@' + aServer;
    }
    if (string.IsNullOrEmpty(Result) && (ConnectMode) != (ConnectionModeKind.cmNormal))
      Result = "/";
    switch (ConnectMode)
    {
      case ConnectionModeKind.cmSysOper:
            Result += " AS SYSOPER";
            break;
      case ConnectionModeKind.cmSysDBA:
            Result += " AS SYSDBA";
            break;
      case ConnectionModeKind.cmSysASM:
            Result += " AS SYSASM";
            break;
    }
    return Result;
  }
  
  /// <summary>
  /// An identical string is ignored. Otherwise the session disconnects and the parsed user,
  /// password, server and mode replace the current values, with null for parts the string lacks.
  /// </summary>
  protected internal override void SetConnectString(string Value)
  {
    if ((Value) != (ConnectString))
    {
      Disconnect();
      string _aUsername = null;
      string _aPassword = null;
      string _aServer = null;
      ConnectionModeKind _AuthMode = default(ConnectionModeKind);
      OraClasses.ParseConnectString(Value, ref _aUsername, ref _aPassword, ref _aServer, ref _AuthMode);
      Username = _aUsername;
      Password = _aPassword;
      Server = _aServer;
      ConnectMode = _AuthMode;
    }
  }
  
  /// <summary>
  /// A raw state of 1, which GetFailoverState maps to fsEnd, arriving during a transaction
  /// unprepares every attached dataset's record set so that each is prepared again on the recovered
  /// connection. The handler may then set Retry.
  /// </summary>
  protected internal void DoOnFailover(uint FailoverState, uint FailoverType, ref bool Retry)
  {
    if (FailoverState == 1 && GetInTransaction())
    {
      {
        int _Cnt = DataSetCount;
        int _I = 0;
        if (_Cnt > 0)
          do
          {
            // Every dataset in this session's list is assumed to be a TOraDataSet whose record set
            // is an OraRecordSet; the casts throw otherwise.
            OraRecordSet _RecordSet = (OraRecordSet)((TOraDataSet) this[_I]).FIRecordSet;
            TOraClassesUtils.InternalUnPrepare(TOraClassesUtils.ClassUtilsSelf.Instance, _RecordSet);
            _RecordSet.Prepared = false;
            ++_I;
          }
          while (_I < _Cnt);
      };
    }
    if (FFailoverEvent != null)
      FFailoverEvent(this, GetFailoverState(FailoverState), GetFailoverType(FailoverType), ref Retry);
  }
  
  protected internal void DoOnInfoMessage(OraError2 Error)
  {
    if (FOnInfoMessage != null)
      FOnInfoMessage(this, Error);
  }
  
  /// <summary>
  /// While disconnected an empty string is returned instead of asking the internal connection.
  /// </summary>
  protected internal string GetCachedSchema()
  {
    string Result;
    if (Connected)
      Result = FIConnection.GetCachedSchema();
    else
      Result = @"";
    return Result;
  }
  
  /// <summary>
  /// Clears the proxy reference when the proxy component is being removed, so the session never
  /// keeps a pointer to a freed proxy.
  /// </summary>
  protected internal override void Notification(Component AComponent, TOperation Operation)
  {
    if (Operation == TOperation.opRemove && object.Equals(AComponent, FProxySession))
      FProxySession = null;
    base.Notification(AComponent, Operation);
  }
  
  /// <summary>
  /// Besides the base connect options, Direct mode and the stored schema are copied; Source must be
  /// a TOraSession or the cast throws.
  /// </summary>
  protected internal override void AssignConnectOptions(TCustomDAConnection Source)
  {
    base.AssignConnectOptions(Source);
    Options.Direct = ((TOraSession) Source).Options.Direct;
    Schema = ((TOraSession) Source).FSchema;
  }
    
    protected internal TOraTrace Trace
  {
    get
    {
      TOraTrace Result = FTrace;
      return Result;
    }
    set
    {
      SetTrace(value);
    }
  }
  
  /// <summary>
  /// Defaults: thread safety on, empty home name, no call style yet. Under the Sessions lock the
  /// first session becomes DefSession, and every later one copies HomeName and Direct from the
  /// first listed session, keeping settings that act on shared state the same across sessions.
  /// </summary>
  public TOraSession(Component Owner)
    : base(Owner)
  {
    FThreadSafety = true;
    FHomeName = @"";
    FOCICallStyle = CallStyleKind.None;
    FOptions = (TOraSessionOptions)base.Options;
    FPoolingOptions = (TOraPoolingOptions)base.PoolingOptions;
    TList _List = Ora.Sessions.LockList();
    try
    {
      if (Ora.DefSession == null)
        Ora.DefSession = this;
      if (_List.Count > 0)
        {
          FHomeName = ((_List[0] as TOraSession).HomeName);
          Options.FDirect = ((_List[0] as TOraSession).Options.FDirect);
        }
      _List.Add(this);
    }
    finally
    {
      Ora.Sessions.UnlockList();
    }
    FChangeNotifications = new TDAList();
  }
  
  /// <summary>
  /// Guarded by Disposed_, so repeated calls do nothing. Active change-notification registrations
  /// are removed before the base dispose, and the Direct flag is read first so it is still known in
  /// the finally block.
  /// </summary>
  public override void Dispose()
  {
    if (!Disposed_)
    {
      bool _Direct = Options.FDirect;
      try
      {
        {
          int _Cnt = FChangeNotifications.Count;
          int _I = 0;
          if (_Cnt > 0)
            do
            {
              if ((FChangeNotifications[_I] as TOraChangeNotification).Active)
                (FChangeNotifications[_I] as TOraChangeNotification).RemoveRegistration(this);
              ++_I;
            }
            while (_I < _Cnt);
        };
        FChangeNotifications.Free();
        base.Dispose();
      }
      finally
      {
        // The session is removed from the shared list. If it was the default, the first remaining
        // session takes over; when none remain, DefSession is cleared and, for a Direct session,
        // the network layer is freed.
        if (object.Equals(Ora.Sessions, null))
        {
          Ora.DefSession = null;
        }
        else
        {
          TList _List = Ora.Sessions.LockList();
          try
          {
            _List.Remove(this);
            if (object.Equals(Ora.DefSession, this))
            {
              if (_List.Count > 0)
                Ora.DefSession = _List[0] as TOraSession;
              else
              {
                Ora.DefSession = null;
                if (_Direct)
                  OraNet.Units.OraNet.FreeNet();
              }
            }
          }
          finally
          {
            Ora.Sessions.UnlockList();
          }
        }
      }
      // The tracer is detached so it no longer refers to this disposed session.
      if (FTrace != null)
        FTrace.Session = null;
      Disposed_ = true;
    }
  }
  
  /// <summary>
  /// The parameterless override uses the default isolation level with no rollback segment or name.
  /// </summary>
  public override void StartTransaction()
  {
    StartTransaction(default(TOraIsolationLevel), "", "");
  }
  
  /// <summary>
  /// Requires DefaultTransaction to be a TOraTransaction and asserts otherwise. The isolation
  /// level, rollback segment and name are set on it before it starts.
  /// </summary>
  public void StartTransaction(TOraIsolationLevel IsolationLevel, string RollbackSegment = "", string Name = "")
  {
    TOraTransaction _Tran = DefaultTransaction as TOraTransaction;
    if (_Tran == null)
      Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 2437);
    _Tran.IsolationLevel = IsolationLevel;
    _Tran.RollbackSegment = RollbackSegment;
    _Tran.TransactionName = Name;
    _Tran.StartTransaction();
  }
  
  public void Savepoint(string Name)
  {
    DoSavepoint(Name);
  }
  
  public void RollbackToSavepoint(string Name)
  {
    DoRollbackToSavepoint(Name);
  }
  
  public TOraParam ParamByName(string Name)
  {
    TOraParam Result = base.ParamByName(Name) as TOraParam;
    return Result;
  }
  
  /// <summary>
  /// InternalConnect and InternalDisconnect bracket the check so that a session that was closed
  /// stays closed afterwards. OCIPing is used when the call styles are not exactly Oci80 and both
  /// client and server versions are at least 10200; otherwise an empty PL/SQL block is executed.
  /// </summary>
  public void Ping()
  {
    InternalConnect();
    try
    {
      if (OraCall.PossibleOCICallStyles != CallStyleFlags.Oci80 && OraCall.OCIVersion >= 10200 && FIConnection.GetOracleVersion() >= 10200)
        OraCall.Check(OraCall.OCIPing(FIConnection.GetSvcCtx(), OraCall.hOCIError, OraCall.OCI_DEFAULT), FIConnection.UnicodeEnv, IntPtr.Zero);
      else
        ExecSQL("Begin Null; End;", new object[0]);
    }
    finally
    {
      InternalDisconnect();
    }
  }

  /// <summary>
  /// Throws while disconnected. Setting the cache size to zero and then back to
  /// Options.StatementCacheSize clears the cache while keeping its configured size.
  /// </summary>
  public void ClearStatementCache()
  {
    if (!Connected)
      Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"), null);
    FIConnection.SetProp(PropStatementCacheSize, (sbyte)0);
    FIConnection.SetProp(PropStatementCacheSize, Options.StatementCacheSize);
  }
  
  public void AssignConnect(TOraSession Source)
  {
    base.AssignConnect(Source);
  }
  
  /// <summary>
  /// These factory methods return new, unowned objects already bound to this session; the caller is
  /// responsible for freeing them.
  /// </summary>
  public override TCustomDADataSet CreateDataSet()
  {
    TCustomDADataSet Result = new TOraDataSet(null);
    Result.Connection = this;
    return Result;
  }
  
  public override TCustomDASQL CreateSQL()
  {
    TCustomDASQL Result = new TOraSQL(null);
    Result.Connection = this;
    return Result;
  }
  
  public override TDATransaction CreateTransaction()
  {
    TDATransaction Result = new TOraTransaction(null);
    Result.DefaultConnection = this;
    return Result;
  }
  
  public override TDAMetaData CreateMetaData()
  {
    TDAMetaData Result = new TOraMetaData(null);
    Result.Connection = this;
    return Result;
  }

  /// <summary>
  /// Works without an open session: the credentials are copied to the internal connection if it is
  /// not connected. The new password is stored locally and on the connection. If the session is
  /// closed but the connection came from a pool, it is returned and detached.
  /// </summary>
  public void ChangePassword(string NewPassword)
  {
    CreateIConnection();
    if (!FIConnection.GetConnected())
      {
        FIConnection.SetUsername(Username);
        FIConnection.SetPassword(Password);
        FIConnection.SetServer(InternalGetServer());
      }
    FIConnection.ChangePassword(NewPassword);
    FPassword = NewPassword;
    FIConnection.SetPassword((FPassword));
    if (!Connected && FIConnection.Pool != null)
      {
        FIConnection.ReturnToPool();
        SetIConnection(null);
      }
  }
  
  /// <summary>
  /// Reads the "sequences" metadata. By default only local sequences are listed, by bare name; with
  /// AllSequences each name is prefixed with its schema as SCHEMA.NAME when a schema is given. List
  /// is cleared only after the metadata opens.
  /// </summary>
  public void GetSequenceNames(TStrings List, bool AllSequences = false)
  {
    TDAMetaData MetaData = CreateMetaData();
    try
    {
      MetaData.MetaDataKind = "sequences";
      if (!AllSequences)
        MetaData.Restrictions.Add("SCOPE=LOCAL");
      MetaData.Open();
      List.Clear();
      while (!MetaData.Eof)
      {
        string SeqName = CRFunctions._VarToStr(MetaData.FieldByName("SEQUENCE_NAME").Value);
        if (AllSequences)
        {
          string SeqSchema = CRFunctions._VarToStr(MetaData.FieldByName("SEQUENCE_SCHEMA").Value);
          if (!string.IsNullOrEmpty(SeqSchema))
            SeqName = SeqSchema + '.' + SeqName;
        }
        List.Add(SeqName);
        MetaData.Next();
      }
    }
    finally
    {
      MetaData.Free();
    }
  }
  
  [Browsable(false)]
  public CdaHandle LDA
  {
    get
    {
      CdaHandle Result = GetLDA();
      return Result;
    }
  }

  [Browsable(false)]
  public IntPtr OCISvcCtx
  {
    get
    {
      IntPtr Result = GetOCISvcCtx();
      return Result;
    }
    set
    {
      SetOCISvcCtx(value);
    }
  }

  [Browsable(false)]
  public CallStyleKind OCICallStyle
  {
    get
    {
      CallStyleKind Result = GetOCICallStyle();
      return Result;
    }
    set
    {
      SetOCICallStyle(value);
    }
  }

  [Browsable(false)]
  public int LastError
  {
    get
    {
      int Result = GetLastError();
      return Result;
    }
    set
    {
      SetLastError(value);
    }
  }

  [Browsable(false)]
  public string OracleVersion
  {
    get
    {
      string Result = GetOracleVersion();
      return Result;
    }
  }

  [Browsable(false)]
  public TOraSQL SQL
  {
    get
    {
      TOraSQL Result = GetSQL();
      return Result;
    }
  }

  [Browsable(false)]
  public TOraSQL OraSQL
  {
    get
    {
      TOraSQL Result = GetSQL();
      return Result;
    }
  }

  [Browsable(false)]
  public string InternalName
  {
    get
    {
      string Result = FInternalName;
      return Result;
    }
    set
    {
      SetInternalName(value);
    }
  }

  [Browsable(false)]
  public TOraSession ProxySession
  {
    get
    {
      TOraSession Result = GetProxySession();
      return Result;
    }
    set
    {
      SetProxySession(value);
    }
  }
  
  [DefaultValue(true)]
  [Browsable(true)]
  public bool ThreadSafety
  {
    get
    {
      bool Result = FThreadSafety;
      return Result;
    }
    set
    {
      SetThreadSafety(value);
    }
  }
  
  public bool ConnectPrompt
  {
    get
    {
      bool Result = GetConnectPrompt();
      return Result;
    }
    set
    {
      SetConnectPrompt(value);
    }
  }
  
  /// <summary>
  /// ConnectPrompt is never streamed; its value travels through LoginPrompt.
  /// </summary>
  public bool stored_ConnectPrompt()
  {
    bool Result = false;
    return Result;
  }
  
  [DefaultValue(ConnectionModeKind.cmNormal)]
  [Browsable(true)]
  public ConnectionModeKind ConnectMode
  {
    get
    {
      ConnectionModeKind Result = FConnectMode;
      return Result;
    }
    set
    {
      SetConnectMode(value);
    }
  }

  [Browsable(true)]
  public new TOraSessionOptions Options
  {
    get
    {
      TOraSessionOptions Result = FOptions;
      return Result;
    }
    set
    {
      SetOptions(value);
    }
  }

  [Browsable(true)]
  public new TOraPoolingOptions PoolingOptions
  {
    get
    {
      TOraPoolingOptions Result = FPoolingOptions;
      return Result;
    }
    set
    {
      SetPoolingOptions(value);
    }
  }

  [DefaultValue(false)]
  [Browsable(true)]
  public new bool Pooling
  {
    get
    {
      bool Result = base.Pooling;
      return Result;
    }
    set
    {
      base.Pooling = value;
    }
  }

  [DefaultValue(false)]
  [Browsable(true)]
  public new bool Debug
  {
    get
    {
      bool Result = base.Debug;
      return Result;
    }
    set
    {
      base.Debug = value;
    }
  }

  [Browsable(true)]
  public new string Username
  {
    get
    {
      string Result = base.Username;
      return Result;
    }
    set
    {
      base.Username = value;
    }
  }

  [Browsable(true)]
  public new string Password
  {
    get
    {
      string Result = base.Password;
      return Result;
    }
    set
    {
      base.Password = value;
    }
  }

  [Browsable(true)]
  public new string Server
  {
    get
    {
      string Result = base.Server;
      return Result;
    }
    set
    {
      base.Server = value;
    }
  }
  
  public string ConnectString
  {
    get
    {
      string Result = base.get_ConnectString();
      return Result;
    }
    set
    {
      base.set_ConnectString(value);
    }
  }
  
  public new bool stored_ConnectString()
  {
    bool Result = base.stored_ConnectString();
    return Result;
  }
  
  [DefaultValue(true)]
  [Browsable(true)]
  public new bool AutoCommit
  {
    get
    {
      bool Result = base.AutoCommit;
      return Result;
    }
    set
    {
      base.AutoCommit = value;
    }
  }
  
  public new bool Connected
  {
    get
    {
      bool Result = base.Connected;
      return Result;
    }
    set
    {
      base.Connected = value;
    }
  }
  
  public bool stored_Connected()
  {
    bool Result = IsConnectedStored();
    return Result;
  }
  
  [Browsable(true)]
  public new TCustomConnectDialog ConnectDialog
  {
    get
    {
      TCustomConnectDialog Result = base.ConnectDialog;
      return Result;
    }
    set
    {
      base.ConnectDialog = value;
    }
  }
  
  [DefaultValue(true)]
  [Browsable(true)]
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
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_AfterConnect()
  {
    TNotifyEvent Result = base.get_AfterConnect();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_AfterConnect(TNotifyEvent Value)
  {
    base.set_AfterConnect(Value);
  }

  public new event TNotifyEvent AfterConnect
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterConnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterConnect -= value;
    }
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_BeforeConnect()
  {
    TNotifyEvent Result = base.get_BeforeConnect();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_BeforeConnect(TNotifyEvent Value)
  {
    base.set_BeforeConnect(Value);
  }

  public new event TNotifyEvent BeforeConnect
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeConnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeConnect -= value;
    }
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_AfterDisconnect()
  {
    TNotifyEvent Result = base.get_AfterDisconnect();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_AfterDisconnect(TNotifyEvent Value)
  {
    base.set_AfterDisconnect(Value);
  }

  public new event TNotifyEvent AfterDisconnect
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterDisconnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterDisconnect -= value;
    }
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_BeforeDisconnect()
  {
    TNotifyEvent Result = base.get_BeforeDisconnect();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_BeforeDisconnect(TNotifyEvent Value)
  {
    base.set_BeforeDisconnect(Value);
  }

  public new event TNotifyEvent BeforeDisconnect
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeDisconnect += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeDisconnect -= value;
    }
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TLoginEvent get_OnLogin()
  {
    TLoginEvent Result = base.get_OnLogin();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_OnLogin(TLoginEvent Value)
  {
    base.set_OnLogin(Value);
  }

  public new event TLoginEvent OnLogin
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnLogin += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnLogin -= value;
    }
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TDAConnectionErrorEvent get_OnError()
  {
    TDAConnectionErrorEvent Result = base.get_OnError();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_OnError(TDAConnectionErrorEvent Value)
  {
    base.set_OnError(Value);
  }

  public new event TDAConnectionErrorEvent OnError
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
  public new TConnectionLostEvent get_OnConnectionLost()
  {
    TConnectionLostEvent Result = base.get_OnConnectionLost();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new void set_OnConnectionLost(TConnectionLostEvent Value)
  {
    base.set_OnConnectionLost(Value);
  }

  public new event TConnectionLostEvent OnConnectionLost
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnConnectionLost += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnConnectionLost -= value;
    }
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TConnectChangeEvent get_OnConnectChange()
  {
    TConnectChangeEvent Result = FOnConnectChange;
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnConnectChange(TConnectChangeEvent Value)
  {
    FOnConnectChange = Value;
  }

  /// <summary>
  /// Holds a single handler: add replaces any existing one, and remove clears it only when the same
  /// delegate instance is passed.
  /// </summary>
  public event TConnectChangeEvent OnConnectChange
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      set_OnConnectChange(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      if (object.ReferenceEquals(get_OnConnectChange(), value))
        set_OnConnectChange(null);
    }
  }
  
  public TOracleHome Home
  {
    get
    {
      TOracleHome Result = GetHome();
      return Result;
    }
    set
    {
      SetHome(value);
    }
  }
  
  /// <summary>
  /// Home is never streamed; HomeName is stored instead.
  /// </summary>
  public bool stored_Home()
  {
    bool Result = false;
    return Result;
  }
  
  [Browsable(true)]
  public string HomeName
  {
    get
    {
      string Result = FHomeName;
      return Result;
    }
    set
    {
      SetHomeName(value);
    }
  }
  
  public string Schema
  {
    get
    {
      string Result = GetSchema();
      return Result;
    }
    set
    {
      SetSchema(value);
    }
  }
  
  /// <summary>
  /// Schema is streamed only when a non-empty value was set.
  /// </summary>
  public bool stored_Schema()
  {
    bool Result = IsSchemaStored();
    return Result;
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TFailoverEvent get_OnFailover()
  {
    TFailoverEvent Result = FFailoverEvent;
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnFailover(TFailoverEvent Value)
  {
    FFailoverEvent = Value;
  }

  /// <summary>
  /// Same single-handler rule as OnConnectChange: a second add replaces the first handler.
  /// </summary>
  public event TFailoverEvent OnFailover
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      set_OnFailover(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      if (object.ReferenceEquals(get_OnFailover(), value))
        set_OnFailover(null);
    }
  }
  
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TInfoMessageEvent get_OnInfoMessage()
  {
    TInfoMessageEvent Result = FOnInfoMessage;
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnInfoMessage(TInfoMessageEvent Value)
  {
    FOnInfoMessage = Value;
  }

  /// <summary>
  /// Same single-handler rule: add replaces, remove clears only on the same instance.
  /// </summary>
  public event TInfoMessageEvent OnInfoMessage
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      set_OnInfoMessage(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      if (object.ReferenceEquals(get_OnInfoMessage(), value))
        set_OnInfoMessage(null);
    }
  }

  /// <summary>
  /// Maps the raw failover state bit values 1, 2, 4, 8 and 16 to End, Abort, Reauth, Begin and
  /// Error. Any other value, including combined bits, is cast from 255.
  /// </summary>
  private static TFailoverState GetFailoverState(uint Value)
  {
    TFailoverState Result;
    switch (Value)
    {
      case 1: 
        {
          Result = TFailoverState.fsEnd;
          break;
        }
      case 2: 
        {
          Result = TFailoverState.fsAbort;
          break;
        }
      case 4: 
        {
          Result = TFailoverState.fsReauth;
          break;
        }
      case 8: 
        {
          Result = TFailoverState.fsBegin;
          break;
        }
      case 16: 
        {
          Result = TFailoverState.fsError;
          break;
        }
      default: 
        {
          Result = (TFailoverState)255;
          break;
        }
    }
    return Result;
  }
  
  /// <summary>
  /// Maps raw failover type values 1, 2, 4 and 8 to None, Session, Select and Transaction. Any
  /// other value is cast from 255.
  /// </summary>
  private static TFailoverType GetFailoverType(uint Value)
  {
    TFailoverType Result;
    switch (Value)
    {
      case 1: 
        {
          Result = TFailoverType.ftNone;
          break;
        }
      case 2: 
        {
          Result = TFailoverType.ftSession;
          break;
        }
      case 4: 
        {
          Result = TFailoverType.ftSelect;
          break;
        }
      case 8: 
        {
          Result = TFailoverType.ftTransaction;
          break;
        }
      default: 
        {
          Result = (TFailoverType)255;
          break;
        }
    }
    return Result;
  }

  /// <summary>
  /// A value that is not already quoted and contains a space, '/' or '@' is uppercased and then
  /// quoted, so it cannot be mistaken for the separators in GetConnectString. For example a/b
  /// becomes the quoted form of A/B, while plain or already-quoted values pass through unchanged.
  /// </summary>
  private static string QuoteIfNeeded(string Value)
  {
    string Result;
    bool IsQuotedValue = OraClasses.OCISQLInfo.IsQuoted(Value);
    if (!IsQuotedValue && (Elrevia.Delphi.Units.System.Pos(" ", Value) > 0 || Elrevia.Delphi.Units.System.Pos("/", Value) > 0 || Elrevia.Delphi.Units.System.Pos("@", Value) > 0))
      {
        // Quote
        Result = CRFunctions._UpperCase(Value);
        Result = OraClasses.OCISQLInfo.Quote(Result);
      }
    else
      Result = Value;
    return Result;
  }
}

}
