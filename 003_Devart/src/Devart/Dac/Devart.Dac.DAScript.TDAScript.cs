/*
 * Runs a multi-statement SQL script against a database connection, either through an internal
 * command object or through an attached dataset. Script text comes from the SQL string list or
 * from a stream, and a pluggable script processor splits it into statements and calls back into
 * InternalExecute and Flush. Execute connects first, loops ExecuteNext until the processor reports
 * no more statements or a break is requested, then runs whatever is left in the buffer and
 * disconnects. Editing the SQL stops any running execution and drops the cached statement list.
 * Statements rebuilds that list lazily by running Execute in a populating mode that skips
 * connecting. A critical section keeps BreakExec from interleaving with Execute freeing the
 * processor's parser.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;

using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
[TUnitName("Devart.Dac.DAScript")]
public partial class TDAScript : Component, IDisposable, IComponentHost, IPersistentObject
{
  protected internal bool Disposed_;
  protected internal TAfterStatementExecuteEvent FAfterExecute;
  /// <summary>
  /// True only while Execute is inside its statement loop; Execute's finally block resets it to
  /// false.
  /// </summary>
  protected internal bool FAllowOptimization;
  protected internal bool FAutoCommit;
  protected internal TBeforeStatementExecuteEvent FBeforeExecute;
  protected internal bool FBreakExecution;
  /// <summary>
  /// Accumulates script text that has not yet been sent; Flush executes it as one command and then
  /// empties it.
  /// </summary>
  protected internal System.Text.StringBuilder FBuffer;
  protected internal TCustomDASQL FCommand;
  /// <summary>
  /// Shared by Execute and BreakExec so that freeing the parser and breaking the processor never
  /// run at the same time.
  /// </summary>
  protected internal TCriticalSection FcsBreakMultiThread;
  /// <summary>
  /// Holds the optional dataset. When it has one, the dataset replaces FCommand for executing, for
  /// parameters and for finding the connection and transaction.
  /// </summary>
  protected internal TDataSource FDataSource;
  protected internal string FDelimiter = "";
  /// <summary>
  /// True when the component was constructed in design mode; Loaded clears it.
  /// </summary>
  protected internal bool FDesignCreate;
  /// <summary>
  /// Position bookkeeping for the current statement. BreakExec zeroes the start and end positions
  /// and lines along with FStmtOffset.
  /// </summary>
  protected internal long FStartPos;
  protected internal long FEndPos;
  protected internal long FStartLine;
  protected internal long FEndLine;
  protected internal long FStartOffset;
  protected internal long FEndOffset;
  protected internal long FErrorOffset;
  /// <summary>
  /// Offset of the current statement; the base CalculateErrorOffset copies it into FErrorOffset.
  /// </summary>
  protected internal long FStmtOffset;
  protected internal TMacros FMacros;
  protected internal bool FNoPreconnect;
  protected internal TOnErrorEvent FOnError;
  protected internal TDAScriptProcessor FProcessor;
  protected internal TStrings FSQL;
  protected internal bool FSQLActual;
  /// <summary>
  /// Cached statement list. It is null until Statements is first read, and SQLChanged sets it back
  /// to null.
  /// </summary>
  protected internal TDAStatements FStatements;
  /// <summary>
  /// Stream set by Open and cleared by Close for the length of ExecuteStream.
  /// </summary>
  protected internal TStream FStream;
  protected internal bool FUseOptimization;
  protected internal TCustomDAConnection GetConnection()
  {
    return FCommand.Connection;
  }

  protected internal void SetConnection( TCustomDAConnection Value)
  {
    FCommand.Connection = Value;
  }

  protected internal TDATransaction GetTransaction()
  {
    return TDBAccessUtils.GetTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand);
  }

  protected internal void SetTransaction( TDATransaction Value)
  {
    TDBAccessUtils.SetTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand, Value);
  }

  protected internal bool IsTransactionStored()
  {
    return TDBAccessUtils.GetFTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand) != null;
  }

  protected internal virtual TDAScriptProcessor.ScriptProcessorFactory GetProcessorClass()
  {
    // Calls Assert on every call, then returns the default processor factory; CheckProcessor and
    // CreateProcessor get their processor type from here.
    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DAScript.pas", 971);
    return TDAScriptProcessor.ScriptProcessorFactory.Instance;
  }

  protected internal virtual void SetProcessor( TDAScriptProcessor Value)
  {
    // Skips the work when the same processor is assigned again. Otherwise the old one is freed
    // before the new one is stored, and both macro sets switch to the new processor's parser
    // class.
    if (!object.Equals(Value, FProcessor))
    {
      FreeProcessor();
      FProcessor = Value;
      FMacros.SetParserClass(FProcessor.GetParserClass());
      FCommand.Macros.SetParserClass(FProcessor.GetParserClass());
    }
  }

  protected internal void CreateProcessor()
  {
    SetProcessor(GetProcessorClass().CreateInstance(this) as TDAScriptProcessor);
  }

  protected internal void FreeProcessor()
  {
    FProcessor.Free();
    FProcessor = null;
  }

  protected internal void CheckProcessor()
  {
    // Replaces the processor when it is not an instance of the factory's type, which also covers a
    // null FProcessor.
    if (!GetProcessorClass().InstanceType().IsInstanceOfType(FProcessor))
    {
      FreeProcessor();
      CreateProcessor();
    }
  }

  protected internal virtual TCustomDAConnection UsedConnection()
  {
    return TDBAccessUtils.UsedConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand);
  }

  protected internal TDATransaction UsedTransaction()
  {
    TDATransaction Result = default(TDATransaction);
    // Gives the attached dataset's transaction precedence over the internal command's, in the same
    // way as GetParams and Execute.
    if (DataSet != null)
      Result = TDBAccessUtils.UsedTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, DataSet);
    else
      Result = TDBAccessUtils.UsedTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand);
    return Result;
  }

  protected internal string GetSQLText( int StartLine, int EndLine, int StartOffset, int EndOffset, int Length)
  {
    int LineSymbolStartOffset = 0;
    int LineSymbolEndOffset = 0;
    StringBuilder SQLText = new StringBuilder(Length);
    try
    {
      for (int LineIndex = StartLine; LineIndex <= EndLine; LineIndex++)
      {
        if (LineIndex == StartLine)
          LineSymbolStartOffset = StartOffset + 1;
        else
          LineSymbolStartOffset = 1;

        if (LineIndex == EndLine)
          LineSymbolEndOffset = EndOffset + 1;
        else
        {
          string LineText = this.FSQL[LineIndex];
          LineSymbolEndOffset = (LineText != null) ? LineText.Length : 0;
        }

        // The count is end minus start plus one. On a middle line of length 10 with start 1, that
        // is 10 characters, the whole line.
        SQLText.Append(Elrevia.Delphi.Units.System.Copy(FSQL[LineIndex], LineSymbolStartOffset, LineSymbolEndOffset - LineSymbolStartOffset + 1));

        // Lines are joined with CRLF, with none after the last line.
        if (LineIndex != EndLine)
          SQLText.Append("\r" + "\n");
      }
      return SQLText.ToString();
    }
    finally
    {
      TObjectHelper.Free(SQLText);
    }
  }

  protected internal void SetSQL( TStrings Value)
  {
    // Assigns only when the text differs, so setting identical text does not trigger SQLChanged.
    // BeginUpdate and EndUpdate wrap the assignment so it lands as one batch.
    if (Elrevia.Delphi.Units.System.WStrCmp(FSQL.Text, Value.Text) != 0)
    {
      FSQL.BeginUpdate();
      try
      {
        FSQL.Assign(Value);
      }
      finally
      {
        FSQL.EndUpdate();
      }
    }
  }

  protected internal void SQLChanged( object Sender)
  {
    // Runs as the string list's OnChange handler. It rescans macros in the new text, stops any
    // running execution and drops the cached statements, so the next read of Statements rebuilds
    // them from the new text.
    FMacros.Scan(FSQL.Text);
    BreakExec();
    FStatements.Free(); FStatements = null;
    FSQLActual = true;
  }

  protected internal bool GetDebug()
  {
    return FCommand.Debug;
  }

  protected internal void SetDebug( bool Value)
  {
    FCommand.Debug = Value;
  }

  protected internal void SetMacros( TMacros Value)
  {
    FMacros.Assign(Value);
  }

  protected internal TCustomDADataSet GetDataSet()
  {
    return FDataSource.DataSet as TCustomDADataSet;
  }

  protected internal void SetDataSet( TCustomDADataSet Value)
  {
    FDataSource.DataSet = Value;
  }

  /// <summary>
  /// Returns the dataset's parameters when a dataset is attached; otherwise it returns the internal
  /// command's.
  /// </summary>
  protected internal TDAParams GetParams()
  {
    TDAParams Result = default(TDAParams);
    if (DataSet != null)
      Result = DataSet.Params;
    else
      Result = FCommand.Params;
    return Result;
  }

  protected internal void SetAutoCommit( bool Value)
  {
    FAutoCommit = Value;
    // Keeps the field and the command's setting in step. The constructor sets the command to
    // false, which matches the field's default.
    TDBAccessUtils.SetAutoCommit(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand, FAutoCommit);
  }

  protected internal void SetDelimiter([In] string Value)
  {
    FDelimiter = Value;

    // Also resets the processor's current delimiter and its delimiter state, so parsing continues
    // with the new delimiter. Execute copies FDelimiter into the processor again before it runs.
    FProcessor.FCurrDelimiter = FDelimiter;
    FProcessor.FDelimiterState = TDelimiterState.dsNone;
  }

  protected internal bool IsDelimiterStored()
  {
    // Persists Delimiter only when it differs from the default ";" that the constructor sets.
    return Elrevia.Delphi.Units.System.WStrCmp(FDelimiter, ";") != 0;
  }

  protected internal virtual void Loaded()
  {
    TComponentHelper.Loaded(this);
    // Clears the design-time creation flag once streaming has finished.
    FDesignCreate = false;
  }

  void IComponentHost.Loaded()
  {
    Loaded();
  }

  protected internal virtual void DefineProperties( TFiler Filer)
  {
    FilerHolderC Holder = new FilerHolderC(); Holder.Filer = Filer;
    TComponentHelper.DefineProperties(this, Holder.Filer);
    // Stores macros as a custom "MacroData" property. DoWriteMacroData decides whether anything
    // gets written.
    Holder.Filer.DefineProperty("MacroData", ReadMacroData, WriteMacroData, DoWriteMacroData(this, ref Holder));
  }

  void IPersistentObject.DefineProperties( TFiler Filer)
  {
    DefineProperties(Filer);
  }

  protected internal void ReadMacroData( TReader Reader)
  {
    // Reads the value marker that comes before the collection, then fills FMacros in place.
    Reader.ReadValue();
    Reader.ReadCollection(FMacros);
  }

  protected internal void WriteMacroData( TWriter Writer)
  {
    Writer.WriteCollection(FMacros);
  }

  protected internal virtual void AssignTo( MarshalByRefObject Dest)
  {
    // Copies the connection, SQL text, Debug, macros and delimiter onto another script. Any other
    // destination type goes to the default persistent assignment.
    if (Dest is TDAScript)
    {
      (Dest as TDAScript).SetConnection(GetConnection());
      (Dest as TDAScript).SQL.Text = SQL.Text;
      (Dest as TDAScript).Debug = Debug;
      (Dest as TDAScript).Macros = Macros;
      (Dest as TDAScript).Delimiter = Delimiter;
    }
    else
      TPersistentHelper.AssignTo(this, Dest);
  }

  void IPersistentObject.AssignTo( MarshalByRefObject Dest)
  {
    AssignTo(Dest);
  }

  protected internal virtual TCustomDASQL CreateCommand()
  {
    return new TCustomDASQL(null);
  }

  protected internal virtual void CalculateErrorOffset( Exception E)
  {
    // Base version: the error offset is the offset of the statement that failed. It is virtual so
    // descendants can compute it from the exception.
    FErrorOffset = FStmtOffset;
  }

  protected internal virtual TDAStatements CreateStatementsObject()
  {
    return new TDAStatements(TDAStatement.StatementFactory.Instance, this);
  }

  /// <summary>
  /// Builds the statement list on first access by running Execute with FStatementsPopulating set.
  /// In that mode Execute skips the connection lookup, the connect and disconnect, and the dataset
  /// control toggling. The flag is cleared in a finally block, even when parsing throws.
  /// </summary>
  protected internal TDAStatements GetStatements()
  {
    if (FStatements == null)
    {
      CheckProcessor();
      FStatements = CreateStatementsObject();
      FProcessor.FStatementsPopulating = true;
      try
      {
        Execute();
      }
      finally
      {
        FProcessor.FStatementsPopulating = false;
      }
    }
    return FStatements;
  }

  protected internal void Open( TStream Stream)
  {
    // Calls Assert when a stream is already open, so nested ExecuteStream calls are reported.
    if (FStream != null)
      Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DAScript.pas", 817);
    FStream = Stream;
  }

  protected internal void Close()
  {
    FStream = null;
  }

  /// <summary>
  /// Sends one SQL string through the dataset when one is attached, otherwise through FCommand.
  /// Values from Params, if given, are copied into the target's parameters before execution.
  /// </summary>
  protected internal void InternalExecute([In] string SQL, out bool BreakExec, [DefaultParameterValue(null)] TDAParams Params)
  {
    TDAParams ExecParams;
    BreakExec = false;
    if (DataSet != null)
    {
      DataSet.SQL.Text = SQL;
      ExecParams = DataSet.Params;
    }
    else
    {
      FCommand.SQL.Text = SQL;
      ExecParams = FCommand.Params;
    }

    if (ExecParams == null)
      Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DAScript.pas", 841);

    if (Params != null)
      ExecParams.AssignValues(Params);

    try
    {
      if (DataSet != null)
        DataSet.Execute();
      else
        FCommand.Execute();
    }
    catch (EAbort AbortError)
    {
      Elrevia.Delphi.Units.System.LastClassException = AbortError;

      throw;
    }
    catch (Exception E)
    {
      Elrevia.Delphi.Units.System.LastClassException = E;
      CalculateErrorOffset(E);

      // Without an OnError handler the action stays eaException. That reaches the application
      // exception handler, or is rethrown when none is set.
      Devart.Dac.TErrorAction ErrorAction = Devart.Dac.TErrorAction.eaException;
      if (FOnError != null)
        FOnError.Invoke(this, E, SysUtils.Trim(SQL), ref ErrorAction);

      // eaAbort swallows the error and tells the caller to stop. eaFail rethrows. Any action not
      // listed here swallows the error and lets the script go on with the next statement.
      switch (ErrorAction) {
        case TErrorAction.eaAbort:
          BreakExec = true;
          break;
        case TErrorAction.eaFail:
          throw;
        case TErrorAction.eaException:
          if (Classes.ApplicationHandleException != null)
            Classes.ApplicationHandleException(E);
          else
            throw;
          break;
      }
      // Cleared only on paths that did not rethrow.
      Elrevia.Delphi.Units.System.LastClassException = null;
    }
  }

  /// <summary>
  /// Runs the buffered text, if any, as one command. The buffer is emptied once InternalExecute
  /// returns, and an empty buffer leaves BreakExec false.
  /// </summary>
  protected internal void Flush(out bool BreakExec)
  {
    BreakExec = false;
    if (FBuffer.Length != 0)
      InternalExecute(FBuffer.ToString(), out BreakExec, null);

    FBuffer.Length = 0;
  }

  protected internal TDATransaction get_Transaction()
  {
    return GetTransaction();
  }

  protected internal void set_Transaction(TDATransaction Value)
  {
    SetTransaction(Value);
  }

  protected internal bool stored_Transaction()
  {
    return IsTransactionStored();
  }

  static TDAScript()
  {
    // Makes sure the unit's static initialisation has run before any TDAScript is used.
    RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
  }

  public TDAScript(Component Owner)
  {
    // The order matters: FSQL gets its OnChange handler before FCommand and FMacros exist, and the
    // default delimiter ";" is set after the command is created.
    TComponentHelper.Create(this, Owner);
    FcsBreakMultiThread = new TCriticalSection();
    FDataSource = new TDataSource(null);
    FSQL = new TStringList();
    (FSQL as TStringList).OnChange = SQLChanged;
    FCommand = CreateCommand();
    TDBAccessUtils.SetAutoCommit(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand, false);
    FMacros = new TMacros(null);
    FOnError = null;
    FErrorOffset = 0;
    FDelimiter = ";";
    FSQLActual = true;
    FBuffer = new StringBuilder();
    FBreakExecution = false;
    // Records whether the owner is being designed when the component is created; Loaded resets it.
    FDesignCreate = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
  }

  public virtual void Dispose()
  {
    // The Disposed_ flag makes repeated calls do nothing. Every owned helper is freed before the
    // base component is disposed.
    if (!Disposed_)
    {
      FMacros.Free();
      FCommand.Free();
      FSQL.Free();
      FDataSource.Free();
      TObjectHelper.Free(FBuffer);
      FStatements.Free();
      FProcessor.Free();
      FcsBreakMultiThread.Free();
      base.Dispose();
      Disposed_ = true;
    }
  }

  public virtual void Execute()
  {
    // A break left over from an earlier run is cleared here. A BreakExec call during this run
    // still stops the loop below.
    FBreakExecution = false;

    CheckProcessor();

    TCustomDAConnection Connection = null;
    // In normal mode the connection comes from the dataset when one is attached, otherwise from
    // the command. A missing connection raises EDatabaseError before anything runs.
    if (!FProcessor.FStatementsPopulating)
    {
      if (DataSet != null)
        Connection = TDBAccessUtils.UsedConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, DataSet);
      else
        Connection = TDBAccessUtils.UsedConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, FCommand);

      if (Connection == null)
        throw new EDatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));

      // With NoPreconnect off, the connection is opened here and closed in the outer finally
      // block, so the whole script shares one connection session.
      if (!FNoPreconnect)
        TDBAccessUtils.InternalConnect(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection);

      // Dataset controls are disabled for the run and enabled again in the outer finally block.
      if (DataSet != null)
        DataSet.DisableControls();
    }

    try
    {
      FAllowOptimization = true;
      try
      {
        FProcessor.FCurrDelimiter = FDelimiter;
        // Each ExecuteNext call lets the processor handle one statement. The loop ends when it
        // returns false or a break is requested.
        while (!FBreakExecution && ExecuteNext())
          ;
        if (!FBreakExecution)
          Flush(out FBreakExecution);
      }
      finally
      {
        FAllowOptimization = false;

        // The parser is freed and nulled under the same lock BreakExec takes, so a break from
        // another thread never overlaps the freeing.
        FcsBreakMultiThread.Enter();
        try
        {
          FProcessor.FParser.Free();
          FProcessor.FParser = null;
        }
        finally
        {
          FcsBreakMultiThread.Leave();
        }
      }
    }
    finally
    {
      // Skipped while statements are being populated, matching the connect and DisableControls
      // steps above, which were skipped too.
      if (!FProcessor.FStatementsPopulating)
      {
        if (DataSet != null)
          DataSet.EnableControls();

        if (!FNoPreconnect)
          TDBAccessUtils.InternalDisconnect(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection);
      }
    }
  }

  /// <summary>
  /// Open and Close bracket Execute so the stream is set only for this run, including when Execute
  /// throws.
  /// </summary>
  public void ExecuteStream( TStream Stream)
  {
    Open(Stream);
    try
    {
      Execute();
    }
    finally
    {
      Close();
    }
  }

  public void ExecuteFile([In] string FileName)
  {
    // The stream is freed after the run, whether it succeeded or failed.
    TFileStream Stream = new TFileStream(FileName, 0);
    try
    {
      ExecuteStream(Stream);
    }
    finally
    {
      Stream.Free();
    }
  }

  /// <summary>
  /// Processes one statement. It can be called directly, but Execute is the method that connects,
  /// flushes and disconnects around it.
  /// </summary>
  public virtual bool ExecuteNext()
  {
    CheckProcessor();
    return FProcessor.ExecuteNext();
  }

  public virtual void BreakExec()
  {
    // The flag is set before the lock is taken, so a running Execute loop sees it at its next
    // check even while this call waits for the lock.
    FBreakExecution = true;
    FcsBreakMultiThread.Enter();
    try
    {
      if (FProcessor != null)
        FProcessor.BreakExec();

      // Resets the current-statement position fields to zero.
      FStmtOffset = 0;
      FStartPos = 0;
      FStartLine = 0;
      FEndPos = 0;
      FEndLine = 0;
    }
    finally
    {
      FcsBreakMultiThread.Leave();
    }
  }

  public TMacro FindMacro(string Name)
  {
    return FMacros.FindMacro(Name);
  }

  public TMacro MacroByName(string Name)
  {
    return FMacros.MacroByName(Name);
  }

  public long ErrorOffset()
  {
    return FErrorOffset;
  }

  [Browsable(false)]
  public TDAParams Params
  {
    get
    {
      // Reflects whichever target is active: the attached dataset's parameters or the command's.
      return GetParams();
    }
  }

  [Browsable(false)]
  public bool UseOptimization
  {
    set
    {
      FUseOptimization = value;
    }
    get
    {
      return FUseOptimization;
    }
  }

  [Browsable(false)]
  public bool AutoCommit
  {
    set
    {
      SetAutoCommit(value);
    }
    get
    {
      return FAutoCommit;
    }
  }

  [Browsable(false)]
  public TCustomDAConnection Connection
  {
    set
    {
      SetConnection(value);
    }
    get
    {
      return GetConnection();
    }
  }

  [Browsable(false)]
  public TCustomDADataSet DataSet
  {
    set
    {
      SetDataSet(value);
    }
    get
    {
      return GetDataSet();
    }
  }

  [Browsable(false)]
  public long StartPos
  {
    get
    {
      return FStartPos;
    }
  }

  [Browsable(false)]
  public long EndPos
  {
    get
    {
      return FEndPos;
    }
  }

  [Browsable(false)]
  public long StartLine
  {
    get
    {
      return FStartLine;
    }
  }

  [Browsable(false)]
  public long EndLine
  {
    get
    {
      return FEndLine;
    }
  }

  [Browsable(false)]
  public long StartOffset
  {
    get
    {
      return FStartOffset;
    }
  }

  [Browsable(false)]
  public long EndOffset
  {
    get
    {
      return FEndOffset;
    }
  }

  [Browsable(false)]
  public TDAStatements Statements
  {
    get
    {
      return GetStatements();
    }
  }
  [Browsable(true)]
  public TStrings SQL
  {
    set
    {
      SetSQL(value);
    }
    get
    {
      return FSQL;
    }
  }
  [Browsable(true)]
  [DefaultValue((short)0)]
  public bool Debug
  {
    set
    {
      SetDebug(value);
    }
    get
    {
      return GetDebug();
    }
  }
  [Browsable(true)]
  public string Delimiter
  {
    // Stores the value only; Execute passes it to the processor at the start of each run.
    set
    {
      FDelimiter = value;
    }
    get
    {
      return FDelimiter;
    }
  }

  public bool stored_Delimiter()
  {
    return this.IsDelimiterStored();
  }

  [Browsable(true)]
  public TMacros Macros
  {
    set
    {
      SetMacros(value);
    }
    get
    {
      return FMacros;
    }
  }

  /// <summary>
  /// Returns false because macros are persisted through the "MacroData" property defined in
  /// DefineProperties.
  /// </summary>
  public bool stored_Macros()
  {
    return false;
  }
  [Browsable(true)]
  [DefaultValue((short)0)]
  public bool NoPreconnect
  {
    set
    {
      FNoPreconnect = value;
    }
    get
    {
      return FNoPreconnect;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TBeforeStatementExecuteEvent get_BeforeExecute()
  {
    return FBeforeExecute;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_BeforeExecute(TBeforeStatementExecuteEvent Value)
  {
    FBeforeExecute = Value;
  }

  /// <summary>
  /// Single-handler event: adding a handler replaces the current one, and removing clears it only
  /// when the same delegate is passed.
  /// </summary>
  public event TBeforeStatementExecuteEvent BeforeExecute
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      set_BeforeExecute(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      if (object.ReferenceEquals(get_BeforeExecute(), value))
        set_BeforeExecute(null);
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TAfterStatementExecuteEvent get_AfterExecute()
  {
    return FAfterExecute;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_AfterExecute(TAfterStatementExecuteEvent Value)
  {
    FAfterExecute = Value;
  }

  /// <summary>
  /// Works like BeforeExecute: one handler at a time, and removal only clears it when the delegate
  /// matches.
  /// </summary>
  public event TAfterStatementExecuteEvent AfterExecute
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      set_AfterExecute(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      if (object.ReferenceEquals(get_AfterExecute(), value))
        set_AfterExecute(null);
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TOnErrorEvent get_OnError()
  {
    return FOnError;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnError(TOnErrorEvent Value)
  {
    FOnError = Value;
  }

  /// <summary>
  /// InternalExecute invokes this handler with the trimmed SQL and lets it choose the error action.
  /// Adding replaces the current handler.
  /// </summary>
  public event TOnErrorEvent OnError
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      set_OnError(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      if (object.ReferenceEquals(get_OnError(), value))
        set_OnError(null);
    }
  }
  /// <summary>
  /// The naming, tagging, child-enumeration and notification members below pass straight to the
  /// shared component helper; explicit interface implementations forward to the virtual versions,
  /// so overrides apply either way.
  /// </summary>
  [return: TComponentName]
  protected internal string GetName()
  {
    return TComponentHelper.GetName(this);
  }

  [return: TComponentName]
  public string get_Name()
  {
    return GetName();
  }

  protected internal virtual void SetName([In, TComponentName] string NewName)
  {
    TComponentHelper.SetName(this, NewName);
  }

  void IComponentHost.SetName(string NewName)
  {
    SetName(NewName);
  }

  public void set_Name([In, TComponentName] string NewName)
  {
    SetName(NewName);
  }

  public bool stored_Name()
  {
    return TComponentHelper.stored_Name(this);
  }

  [return: Variant]
  protected internal object GetTag()
  {
    return TComponentHelper.GetTag(this);
  }

  [Browsable(true)]
  [Variant]
  public object Tag
  {
    [return: Variant]
    get
    {
      return GetTag();
    }
    [param: Variant]
    set
    {
      SetTag(value);
    }
  }

  protected internal void SetTag([Variant] object Value)
  {
    TComponentHelper.SetTag(this, Value);
  }

  protected internal void ChangeName([In, TComponentName] string NewName)
  {
    TComponentHelper.ChangeName(this, NewName);
  }

  protected internal virtual void GetChildren( TGetChildProc Proc, Component Root)
  {
    TComponentHelper.GetChildren(this, Proc, Root);
  }

  void IComponentHost.GetChildren( TGetChildProc Proc, Component Root)
  {
    GetChildren(Proc, Root);
  }

  protected internal virtual Component GetChildOwner()
  {
    return TComponentHelper.GetChildOwner(this);
  }

  Component IComponentHost.GetChildOwner()
  {
    return GetChildOwner();
  }

  protected internal virtual Component GetChildParent()
  {
    return TComponentHelper.GetChildParent(this);
  }

  Component IComponentHost.GetChildParent()
  {
    return GetChildParent();
  }

  /// <summary>
  /// Provides the owner used for persistence, through the helper.
  /// </summary>
  protected internal virtual MarshalByRefObject GetOwner()
  {
    return TComponentHelper.GetOwner(this);
  }

  MarshalByRefObject IPersistentObject.GetOwner()
  {
    return GetOwner();
  }

  protected internal TComponentSite GetSiteObject()
  {
    return TComponentHelper.GetSiteObject(this);
  }

  protected internal void HandleDisposed( object Sender, EventArgs Args)
  {
    TComponentHelper.HandleDisposed(this, Sender, Args);
  }

  protected internal virtual void Notification( Component AComponent, TOperation Operation)
  {
    TComponentHelper.Notification(this, AComponent, Operation);
  }

  void IComponentHost.Notification( Component AComponent, TOperation Operation)
  {
    Notification(AComponent, Operation);
  }

  protected internal virtual void PaletteCreated()
  {
    TComponentHelper.PaletteCreated(this);
  }

  void IComponentHost.PaletteCreated()
  {
    PaletteCreated();
  }

  /// <summary>
  /// Streaming entry points; the loaded values for FMacros arrive through ReadMacroData during
  /// ReadState.
  /// </summary>
  protected internal virtual void ReadState( TReader Reader)
  {
    TComponentHelper.ReadState(this, Reader);
  }

  void IComponentHost.ReadState( TReader Reader)
  {
    ReadState(Reader);
  }

  protected internal void SetAncestor( bool Value)
  {
    TComponentHelper.SetAncestor(this, Value);
  }

  protected internal void SetDesigning( bool Value, [DefaultParameterValue(true)] bool SetChildren)
  {
    TComponentHelper.SetDesigning(this, Value, SetChildren);
  }

  protected internal void SetInline( bool Value)
  {
    TComponentHelper.SetInline(this, Value);
  }

  protected internal void SetDesignInstance( bool Value)
  {
    TComponentHelper.SetDesignInstance(this, Value);
  }

  protected internal virtual void SetChildOrder( Component Child, int Order)
  {
    TComponentHelper.SetChildOrder(this, Child, Order);
  }

  void IComponentHost.SetChildOrder( Component Child, int Order)
  {
    SetChildOrder(Child, Order);
  }

  protected internal virtual void Updating()
  {
    TComponentHelper.Updating(this);
  }

  void IComponentHost.Updating()
  {
    Updating();
  }

  protected internal virtual void Updated()
  {
    TComponentHelper.Updated(this);
  }

  void IComponentHost.Updated()
  {
    Updated();
  }

  protected internal virtual void ValidateRename( Component AComponent, [In] string CurName, [In] string NewName)
  {
    TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
  }

  void IComponentHost.ValidateRename( Component AComponent, string CurName, string NewName)
  {
    ValidateRename(AComponent, CurName, NewName);
  }

  protected internal virtual void ValidateContainer( Component AComponent)
  {
    TComponentHelper.ValidateContainer(this, AComponent);
  }

  void IComponentHost.ValidateContainer( Component AComponent)
  {
    ValidateContainer(AComponent);
  }

  protected internal virtual void ValidateInsert( Component AComponent)
  {
    TComponentHelper.ValidateInsert(this, AComponent);
  }

  void IComponentHost.ValidateInsert( Component AComponent)
  {
    ValidateInsert(AComponent);
  }

  protected internal virtual void WriteState( TWriter Writer)
  {
    TComponentHelper.WriteState(this, Writer);
  }

  void IComponentHost.WriteState( TWriter Writer)
  {
    WriteState(Writer);
  }

  /// <summary>
  /// Public component-management methods, each handled by the shared component helper.
  /// </summary>
  public void DestroyComponents()
  {
    TComponentHelper.DestroyComponents(this);
  }

  public void Destroying()
  {
    TComponentHelper.Destroying(this);
  }

  public virtual bool ExecuteAction( TBasicAction Action)
  {
    return TComponentHelper.ExecuteAction(this, Action);
  }

  public Component FindComponent([In] string AName)
  {
    return TComponentHelper.FindComponent(this, AName);
  }

  public void FreeNotification( Component AComponent)
  {
    TComponentHelper.FreeNotification(this, AComponent);
  }

  public void RemoveFreeNotification( Component AComponent)
  {
    TComponentHelper.RemoveFreeNotification(this, AComponent);
  }

  public TComponentEnumerator GetEnumerator()
  {
    return TComponentHelper.GetEnumerator(this);
  }

  public virtual Component GetParentComponent()
  {
    return TComponentHelper.GetParentComponent(this);
  }

  public virtual string GetNamePath()
  {
    return TComponentHelper.GetNamePath(this);
  }

  public virtual bool HasParent()
  {
    return TComponentHelper.HasParent(this);
  }

  public void InsertComponent( Component AComponent)
  {
    TComponentHelper.InsertComponent(this, AComponent);
  }

  public void RemoveComponent( Component AComponent)
  {
    TComponentHelper.RemoveComponent(this, AComponent);
  }

  public virtual void SetParentComponent( Component Value)
  {
    TComponentHelper.SetParentComponent(this, Value);
  }

  public void SetSubComponent( bool IsSubComponent)
  {
    TComponentHelper.SetSubComponent(this, IsSubComponent);
  }

  public virtual bool UpdateAction( TBasicAction Action)
  {
    return TComponentHelper.UpdateAction(this, Action);
  }

  public bool IsImplementorOf([In, IInterface] object I)
  {
    return TComponentHelper.IsImplementorOf(this, I);
  }

  public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
  {
    return TComponentHelper.ReferenceInterface(this, I, Operation);
  }

  public static void ChangeComponentName( Component Instance, [In] string NewName)
  {
    TComponentHelper.ChangeComponentName(Instance, NewName);
  }

  public static void SetComponentParent( Component Instance, Component Parent)
  {
    TComponentHelper.SetComponentParent(Instance, Parent);
  }

  /// <summary>
  /// Falls back to the generic persistent assignment; for TDAScript targets the copying happens in
  /// AssignTo.
  /// </summary>
  public virtual void Assign( MarshalByRefObject Source)
  {
    TPersistentHelper.Assign(this, Source);
  }

  public virtual IDesignerNotify GetRootDesigner()
  {
    return TPersistentHelper.GetRootDesigner(this);
  }

  public void Free()
  {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(ClassReference))]
  public ClassReference ClassType()
  {
    return TObjectHelper.ClassType(this);
  }

  /// <summary>
  /// Writes macro data when it differs from the ancestor's macros. Without an ancestor, it writes
  /// only when at least one macro exists.
  /// </summary>
  private static bool DoWriteMacroData(TDAScript Self, ref FilerHolderC Holder)
  {
    bool Result;
    if (Holder.Filer.Ancestor != null)
      Result = !Self.FMacros.IsEqual((Holder.Filer.Ancestor as TDAScript).FMacros);
    else
      Result = Self.FMacros.Count > 0;
    return Result;
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public partial class TDAScriptClass : ClassReference
  {
    /// <summary>
    /// Shared class-reference object, created by the static constructor below.
    /// </summary>
    public static TDAScriptClass Instance;
    public TDAScriptClass()
    {
      FInstanceTypeHandle = typeof(TDAScript).TypeHandle;
    }

    static TDAScriptClass()
    {
      Instance = new TDAScriptClass();
      // Forces TDAScript's own static constructor, and with it the unit initialisation, before the
      // class reference is used.
      RuntimeHelpers.RunClassConstructor(typeof(TDAScript).TypeHandle);
    }

    /// <summary>
    /// Factory method that builds a new script with the given owner.
    /// </summary>
    public virtual object CreateInstance( Component Owner)
    {
      return new TDAScript(Owner);
    }

    protected internal virtual void UpdateRegistry( bool Register, [In] string ClassID, [In] string ProgID)
    {
      TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
    }
  }

  /// <summary>
  /// Class-level helpers that take the class reference as Self and pass it to the object helper.
  /// </summary>
  [TMethod(4u)]
  public static string ClassName(TDAScriptClass Self)
  {
    return TObjectHelper.ClassName(Self);
  }

  [TMethod(4u)]
  public static bool ClassNameIs(TDAScriptClass Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethod(4u)]
  [return: TAliasType(typeof(ClassReference))]
  public static ClassReference ClassParent(TDAScriptClass Self)
  {
    return TObjectHelper.ClassParent(Self);
  }

  [TMethod(4u)]
  public static Type ClassInfo(TDAScriptClass Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethod(4u)]
  public static bool InheritsFrom(TDAScriptClass Self, ClassReference AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethod(4u)]
  public static MemberInfo MethodAddress(TDAScriptClass Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethod(4u)]
  public static string MethodName(TDAScriptClass Self, MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }

  /// <summary>
  /// Instance-level helpers for field lookup and message dispatch, handled by the object helper.
  /// </summary>
  public object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }
}
}
