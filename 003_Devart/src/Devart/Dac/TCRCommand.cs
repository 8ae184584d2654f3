/*
 * Abstract base for a database command. It holds the user's SQL text, its parsed form and the
 * parameter descriptors found in it. SetSQL and the SetProp scan switch feed the text through
 * ParseSQL, which walks the parser's lexems and hands each colon to ParseSQLParam. ParseSQLParam
 * either records a parameter and emits '?' or copies the colon through unchanged. SQL info comes
 * from the connection when one is set, else from a lazily built cached instance. Integer-coded
 * SetProp and GetProp calls read and write the option flags, and subclasses supply execution,
 * preparation and cursor state.
 */
namespace Devart.Dac
{
  using System;

  using Elrevia.Delphi;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System.ComponentModel;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  using Devart.Dac.Units;

  [TUnitName("Devart.Dac.CRAccess")]
  public abstract partial class TCRCommand : IDisposable
  {
    /// <summary>
    /// Cached SQL info, used only while no connection is set; built on first need by GetSQLInfo and
    /// freed in Dispose.
    /// </summary>
    internal TSQLInfo FSQLInfo = null;

    /// <summary>
    /// The connection's SQLInfo wins whenever FConnection is set; otherwise CreateSQLInfo runs once
    /// and the cached instance is returned on every later call.
    /// </summary>
    internal TSQLInfo GetSQLInfo()
    {
      TSQLInfo Result = null;
      if (FConnection != null)
        Result = FConnection.SQLInfo;
      else
      {
        if (FSQLInfo == null)
          FSQLInfo = CreateSQLInfo();
        Result = FSQLInfo;
      }
      return Result;
    }

    protected internal object FComponent = null;

    [Browsable(false)]
    public object Component
    {
      get
      {
        object Result = FComponent;
        return Result;
      }
      set
      {
        FComponent = value;
      }
    }

    protected internal TCRConnection FConnection = null;

    /// <summary>
    /// Text after parameter parsing, with recognised parameter names replaced by '?', unless param
    /// scanning is disabled, in which case it equals FUserSQL.
    /// </summary>
    protected internal string FSQL = "";

    [Browsable(false)]
    public string SQL
    {
      get
      {
        string Result = FSQL;
        return Result;
      }
      [param: In]
      set
      {
        SetSQL(value);
      }
    }

    /// <summary>
    /// Text exactly as last passed to SetSQL; ParseSQL(bool) and the scan-params property
    /// regenerate FSQL from it.
    /// </summary>
    protected internal string FUserSQL = "";

    protected internal TParamDescs FParams = null;

    [Browsable(false)]
    public TParamDescs Params
    {
      get
      {
        TParamDescs Result = FParams;
        return Result;
      }
      set
      {
        FParams = value;
      }
    }

    protected internal bool FAutoCommit = false;

    protected internal TBoolProc FAfterExecute = null;

    /// <summary>
    /// Add assigns rather than combines, so only the most recently added handler is kept; remove
    /// clears it only when the same delegate is passed.
    /// </summary>
    [Browsable(false)]
    public event TBoolProc AfterExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        FAfterExecute = value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FAfterExecute == value)
          FAfterExecute = null;
      }
    }

    public TBoolProc get_AfterExecute() { return FAfterExecute; }

    public void set_AfterExecute(TBoolProc Value) { FAfterExecute = Value; }

    protected internal bool FExecuting = false;

    protected internal bool Executing
    {
      get
      {
        bool Result = FExecuting;
        return Result;
      }
      set
      {
        FExecuting = value;
      }
    }

    /// <summary>
    /// Set true by the constructor; turning it back on through SetProp re-parses the current SQL.
    /// </summary>
    protected internal bool FScanParams = false;

    protected internal bool FDisableParamScan = false;

    protected internal bool FQuoteNames = false;

    protected internal bool FEnableBCD = false;

    protected internal bool EnableBCD
    {
      get
      {
        bool Result = FEnableBCD;
        return Result;
      }
      set
      {
        FEnableBCD = value;
      }
    }

    protected internal bool FEnableFMTBCD = false;

    protected internal bool EnableFMTBCD
    {
      get
      {
        bool Result = FEnableFMTBCD;
        return Result;
      }
      set
      {
        FEnableFMTBCD = value;
      }
    }

    protected internal TReadParamsProc FReadParams = null;

    [Browsable(false)]
    public event TReadParamsProc ReadParams
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        FReadParams = value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FReadParams == value)
          FReadParams = null;
      }
    }

    public TReadParamsProc get_ReadParams() { return FReadParams; }

    public void set_ReadParams(TReadParamsProc Value) { FReadParams = Value; }

    /// <summary>
    /// Creates an empty parameter list owned by this command and enables parameter scanning.
    /// </summary>
    public TCRCommand() : base()
    {
      FParams = new TParamDescs();
      FScanParams = true;
      FSQLInfo = null;
    }

    protected internal bool Disposed_ = false;

    /// <summary>
    /// Frees the parameter list, which frees each descriptor, and only the cached SQL info, never
    /// the instance owned by the connection.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FParams.Free();
        if (FSQLInfo != null)
          FSQLInfo.Free();
        Disposed_ = true;
      }
    }

    public virtual void Prepare()
    {
      SetCursorState(TCursorState.csPrepared);
    }

    public virtual void Unprepare()
    {
      SetCursorState(TCursorState.csInactive);
    }

    public abstract bool GetPrepared();

    public virtual void SetConnection(TCRConnection Value)
    {
      FConnection = Value;
    }

    public TCRConnection GetConnection()
    {
      TCRConnection Result = FConnection;
      return Result;
    }

    public virtual void SetTransaction(TCRTransaction Value)
    {
    }

    public TCRTransaction GetTransaction()
    {
      TCRTransaction Result = null;
      return Result;
    }

    /// <summary>
    /// Null and "" compare equal, so assigning null over empty text is a no-op. Unchanged text
    /// leaves FSQL and FParams alone. With scanning disabled the text is stored verbatim and
    /// FParams keeps its old contents. Otherwise, for example, "select * from t where id = :id"
    /// becomes "select * from t where id = ?" with one descriptor named "id".
    /// </summary>
    public virtual void SetSQL([In] string Value)
    {
      if (! String.Equals(FUserSQL ?? "", Value ?? ""))
      {
        FUserSQL = Value;
        if (FDisableParamScan)
          FSQL = Value;
        else
          FSQL = ParseSQL(Value, FParams, true, "");
      }
    }

    public abstract void Execute([DefaultParameterValue(1)] int Iters);

    public abstract string CreateProcCall([In] string Name, bool NeedDescribe, bool IsQuery);

    /// <summary>
    /// The StringBuilder is sized at one and a half times the input length. Params is cleared first
    /// so the list reflects only this text. The parser keeps blanks, drops comments and treats
    /// quoted strings as single lexems, so colons inside literals or comments are not taken as
    /// parameters. Each matched colon first flushes the text since the previous stop, then lets
    /// ParseSQLParam emit its replacement.
    /// </summary>
    public virtual string ParseSQL([In] string SQL, TParamDescs Params, [DefaultParameterValue(true)] bool ReplaceAll, [In] [DefaultParameterValue("")] string RenamePrefix)
    {
      string Result = null;
      TSQLParser Parser = null;
      int OldPos = 0;
      System.Text.StringBuilder ParsedSQL = new System.Text.StringBuilder((SQL == null ? 0 : SQL.Length) + (SQL == null ? 0 : SQL.Length) / 2);
      try
      {
        char LeftQuote = SQLInfo.LeftQuote();
        char RightQuote = SQLInfo.RightQuote();
        Parser = (ClassType() as CommandFactory).GetParserClass().CreateInstance(SQL) as TSQLParser;
        try
        {
          if (Params != null)
            Params.Clear();
          Parser.OmitBlank = false;
          Parser.OmitComment = true;
          Parser.QuotedString = true;
          Parser.DecSeparator = '.';
          Parser.ToBegin();
          OldPos = (int) Parser.CurrPos();
          while (Parser.ToLexem(":"))
          {
            // Copy is 1-based, so OldPos + 1 starts just after the last consumed character. The
            // extra -1 leaves out the colon just matched, which ParseSQLParam re-emits itself when
            // the token is not a parameter.
            ParsedSQL.Append(DelphiRtl.Copy(SQL, OldPos + 1, (int) (Parser.CurrPos() - OldPos - 1)));
            ParseSQLParam(ParsedSQL, Parser, Params, LeftQuote, RightQuote, RenamePrefix);
            OldPos = (int) Parser.CurrPos();
          }
          // No -1 here, because the tail after the last parameter is copied in full.
          ParsedSQL.Append(DelphiRtl.Copy(SQL, OldPos + 1, (int) (Parser.CurrPos() - OldPos)));
        }
        finally
        {
          Parser.Free();
        }
        Result = ParsedSQL.ToString();
      }
      finally
      {
        Elrevia.Delphi.TObjectHelper.Free(ParsedSQL);
      }
      return Result;
    }

    /// <summary>
    /// Builds the SQL info through this command's class factory, passing its parser class so the
    /// info and the parser used by ParseSQL match.
    /// </summary>
    protected internal virtual TSQLInfo CreateSQLInfo()
    {
      TSQLInfo Result = (ClassType() as CommandFactory).GetSQLInfoClass().CreateInstance((ClassType() as CommandFactory).GetParserClass()) as TSQLInfo;
      return Result;
    }

    /// <summary>
    /// Consumes the token after a colon, plus a following token when the first is "@". The token
    /// becomes a parameter only when Params is given or RenamePrefix is non-empty, and its code is
    /// -103 or -105 or it is one of the parser's keyword lexems. In every other case a colon
    /// followed by anything else is written back as it was read.
    /// </summary>
    protected internal virtual void ParseSQLParam(System.Text.StringBuilder ParsedSQL, TSQLParser Parser, TParamDescs Params, char LeftQuote, char RightQuote, [In] string RenamePrefix)
    {
      int I = 0;
      bool Dog = false;
      int Len = 0;
      string Buf = null;
      I = Parser.GetNext(out Buf);
      Dog = String.Equals(Buf, "@");
      if (Dog)
        I = Parser.GetNext(out Buf);
      if (Params != null || ! String.IsNullOrEmpty(RenamePrefix))
      {
        if (I == -103 || I == -105 || (Parser.KeywordLexems.IndexOf(Buf) != -1))
        {
          string Temp = null;
          if (Dog)
            Temp = "@" + Buf;
          else
            Temp = Buf;
          Len = (Temp == null ? 0 : Temp.Length);
          // Strips one pair of enclosing quotes. With both quote characters set to '"', the token
          // "my p" in quotes has Len 6, and Copy(Temp, 2, 4) gives my p.
          if (Temp[1 - 1] == LeftQuote && Temp[Len - 1] == RightQuote)
            Temp = DelphiRtl.Copy(Temp, 2, (Len - 2));
          if (Params != null)
          {
            // AddParam appends to this command's FParams, whichever list was passed in as Params.
            AddParam().SetName(Temp);
            ParsedSQL.Append('?');
          }
          else
            ParsedSQL.Append(RenamePrefix + Temp);
          return;
        }
      }
      ParsedSQL.Append(':');
      if (Dog)
        ParsedSQL.Append('@');
      ParsedSQL.Append(Buf);
    }

    /// <summary>
    /// Rebuilds FSQL and FParams from FUserSQL; Clear frees the existing descriptors before the new
    /// ones are added.
    /// </summary>
    public void ParseSQL([DefaultParameterValue(true)] bool ReplaceAll)
    {
      FSQL = ParseSQL(FUserSQL, FParams, ReplaceAll, "");
    }

    public virtual TParamDesc.ParamDescFactory GetParamDescType()
    {
      TParamDesc.ParamDescFactory Result = TParamDesc.ParamDescFactory.Instance;
      return Result;
    }

    public void ClearParams()
    {
      FParams.Clear();
    }

    /// <summary>
    /// The descriptor's class comes from GetParamDescType, so a subclass that overrides it gets its
    /// own descriptor type in every list built by parsing.
    /// </summary>
    public virtual TParamDesc AddParam()
    {
      TParamDesc Result = GetParamDescType().CreateInstance() as TParamDesc;
      FParams.Add(Result);
      return Result;
    }

    /// <summary>
    /// Frees the descriptor before removing it, so callers must not keep a reference to it
    /// afterwards.
    /// </summary>
    public void DeleteParam(int Index)
    {
      FParams[Index].Free();
      FParams.Delete(Index);
    }

    public int GetParamCount()
    {
      int Result = FParams.Count;
      return Result;
    }

    public TParamDesc GetParam(int Index)
    {
      TParamDesc Result = FParams[Index];
      return Result;
    }

    public TParamDesc FindParam(string Name)
    {
      TParamDesc Result = FParams.FindParam(Name);
      return Result;
    }

    public abstract TCursorState GetCursorState();

    public abstract void SetCursorState(TCursorState Value);

    public virtual TCRCursor GetCursor()
    {
      TCRCursor Result = null;
      return Result;
    }

    /// <summary>
    /// The base class has no cursor support, so setting one always throws.
    /// </summary>
    public virtual void SetCursor(TCRCursor Value)
    {
      throw new Exception(Devart.Dac.Units.DAConsts.SOperationNotSupported);
    }

    /// <summary>
    /// Returns true for each listed code; codes 33, 43 and 45 are accepted and ignored.
    /// AssertFailed throws, so an unknown code ends in an exception instead of reaching the false
    /// return.
    /// </summary>
    public virtual bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant] object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        case (int) 3 + 2:
        {
          FAutoCommit = System.Convert.ToBoolean(Value);
          break;
        }
        case (int) 3 + 8:
        {
          // A re-parse happens only when the flag changes to true and there is user SQL; switching
          // it off leaves the current FSQL and FParams as they are.
          if (FScanParams != System.Convert.ToBoolean(Value))
          {
            FScanParams = System.Convert.ToBoolean(Value);
            if (FScanParams && ! String.IsNullOrEmpty(FUserSQL))
              ParseSQL(true);
          }
          break;
        }
        case (int) 32 + 0:
        {
          FDisableParamScan = System.Convert.ToBoolean(Value);
          break;
        }
        case (int) 32 + 1:
        {
          break;
        }
        case (int) 32 + 2:
        {
          FQuoteNames = System.Convert.ToBoolean(Value);
          break;
        }
        case (int) 32 + 9:
        {
          FEnableBCD = System.Convert.ToBoolean(Value);
          break;
        }
        case (int) 32 + 10:
        {
          FEnableFMTBCD = System.Convert.ToBoolean(Value);
          break;
        }
        case (int) 32 + 11:
        {
          break;
        }
        case (int) 32 + 13:
        {
          break;
        }
        default:
        {
          DelphiRtl.AssertFailed(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 1643);
          Result = false;
          break;
        }
      }
      return Result;
    }

    /// <summary>
    /// Code 24 reports whether execution is in progress, code 43 is fixed at true and codes 46 and
    /// 54 at false. Any other code throws through AssertFailed.
    /// </summary>
    public virtual bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        case (int) 24:
        {
          Value = FExecuting;
          break;
        }
        case (int) 43:
        {
          Value = true;
          break;
        }
        case (int) 46:
        {
          Value = false;
          break;
        }
        case (int) 54:
        {
          Value = false;
          break;
        }
        default:
        {
          DelphiRtl.AssertFailed(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 1661);
          Result = false;
          break;
        }
      }
      return Result;
    }

    public virtual void BreakExec()
    {
    }

    [Browsable(false)]
    public TSQLInfo SQLInfo
    {
      get
      {
        TSQLInfo Result = GetSQLInfo();
        return Result;
      }
    }

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [TMethod((uint) 3 + 1)]
    public static string ClassName(CommandFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static bool ClassNameIs(CommandFactory Self, [In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod((uint) 3 + 1)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(CommandFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static System.Type ClassInfo(CommandFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static bool InheritsFrom(CommandFactory Self, ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod((uint) 3 + 1)]
    public static System.Reflection.MemberInfo MethodAddress(CommandFactory Self, [In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod((uint) 3 + 1)]
    public static string MethodName(CommandFactory Self, System.Reflection.MemberInfo ACode)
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
    /// Forces the CRAccess type's static constructor to run before this class is first used.
    /// </summary>
    static TCRCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
    }
  }
}
