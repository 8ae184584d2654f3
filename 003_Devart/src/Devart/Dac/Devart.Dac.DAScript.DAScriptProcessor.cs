/*
 * Splits a script into statements and runs them one by one for an owning TDAScript. ExecuteNext
 * either replays the owner's prepared statement list by index, or, when there is no list or a
 * stream is set, lexes the owner's SQL text or stream. Lexing uses a parser built from the
 * descendant's parser class and gathers tokens until a delimiter, the end of input or GetReady
 * ends a statement. Each finished statement goes to ExecuteStatement, which records it while
 * statements are being populated. Otherwise ExecuteStatement expands macros, raises the before and
 * after events, and either runs the statement or adds it to the owner's batch buffer. The parser
 * keeps its position between calls, so repeated ExecuteNext calls walk through the script under
 * the owner's critical section.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using DelphiSystem = Elrevia.Delphi.Units.System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace Devart.Dac
{
  [TUnitName("Devart.Dac.DAScript")]
  public partial class TDAScriptProcessor : IDisposable
  {
    protected internal TDAScript FOwner;
    /// <summary>
    /// Kept across ExecuteNext calls so each call continues where the previous statement ended. It
    /// is freed and cleared at the end of input, after a break, or by BreakExec.
    /// </summary>
    protected internal TSQLParser FParser;
    /// <summary>
    /// Separate parser that GetSQLParser reuses for other text without moving FParser.
    /// </summary>
    protected internal TSQLParser FSQLParser;
    /// <summary>
    /// Delimiter currently in force. It starts as the owner's delimiter and is replaced when a
    /// delimiter-setting statement ends.
    /// </summary>
    protected internal string FCurrDelimiter;
    protected internal TDelimiterState FDelimiterState;
    /// <summary>
    /// Text of the current token; IsDelimiterMatch compares it with the delimiter.
    /// </summary>
    protected internal string FSt;
    /// <summary>
    /// Index of the next statement to replay from the owner's list; -1 means start from the first.
    /// </summary>
    protected internal int FCurrentStatementIdx;
    /// <summary>
    /// While true, ExecuteStatement records statements instead of running them, and ExecuteNext
    /// always lexes text.
    /// </summary>
    protected internal bool FStatementsPopulating;
    /// <summary>
    /// Holds the statement being assembled; it is reused and emptied on each lexing call.
    /// </summary>
    protected internal StringBuilder FSQL;
    protected internal bool Disposed_;
    protected internal TCustomDAConnection UsedConnection()
    {
      TCustomDAConnection Result;
      Result = TDBAccessUtils.UsedConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, FOwner.FCommand);
      return Result;
    }

    protected internal TCustomDASQL GetCommand()
    {
      TCustomDASQL Result;
      Result = FOwner.FCommand;
      return Result;
    }

    /// <summary>
    /// Descendants must override this; here it fails an assertion and returns null.
    /// </summary>
    protected internal virtual TSQLParser.SqlParserClass GetParserClass()
    {
      TSQLParser.SqlParserClass Result = null;
      DelphiSystem.AssertFailed("Should be overriden", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DAScript.pas", 381);
      return Result;
    }

    protected internal TSQLParser CreateParser(string Text)
    {
      TSQLParser Result;
      Result = GetParserClass().CreateInstance(Text) as TSQLParser;
      return Result;
    }

    /// <summary>
    /// Checks for a byte order mark. FF FE selects UTF-16 little-endian and leaves the stream after
    /// those two bytes. EF BB selects UTF-8 and reads one more byte to skip the third mark byte.
    /// Anything else rewinds to the start and uses the system default encoding.
    /// </summary>
    protected internal TSQLParser CreateParser(TStream Stream)
    {
      TSQLParser Result;
			int ReadLength;
			Encoding Encoding;
			byte[] Preamble = new byte[2];

			// Reading always starts at the beginning of the stream, whatever its position was.
			Stream.Position = 0;
			ReadLength = Stream.Read(ref Preamble, 2);
			if ((ReadLength == 2) && (Preamble[0] == 0xFF) && (Preamble[1] == 0xFE))
				Encoding = Encoding.Unicode;
			else 
				if ((ReadLength == 2) && (Preamble[0] == 0xEF) && (Preamble[1] == 0xBB))
				{
					Stream.Read(ref Preamble, 1);
					Encoding = Encoding.UTF8;
				}
				else
				{
					Encoding = Encoding.Default;
					Stream.Position = 0;
				}
			Result = GetParserClass().CreateInstance(Stream, Encoding) as TSQLParser;
      return Result;
    }

    protected internal TSQLParser GetSQLParser(string Text)
    {
      TSQLParser Result;
      // The parser is created and configured only on first use. Later calls just replace its text,
      // so the options set here stay in force.
      if (FSQLParser == null)
      {
        FSQLParser = CreateParser(Text);
        FSQLParser.OmitBlank = false;
        FSQLParser.Uppered = false;
        FSQLParser.QuotedString = true;
        FSQLParser.OmitComment = true;
      }
      else
        FSQLParser.SetText(Text);
      Result = FSQLParser;
      return Result;
    }

    /// <summary>
    /// Returns true when a statement was handled and more may follow. Returns false when the list
    /// or the text is used up, or when execution was broken off.
    /// </summary>
    protected internal virtual bool ExecuteNext()
    {
      bool Result;
      FOwner.FcsBreakMultiThread.Enter();
      try
      {
        Result = false;
        // The prepared list is replayed only when it has entries, no stream is set and statements
        // are not being populated; otherwise the text path below runs.
        if (!FStatementsPopulating && (FOwner.FStatements != null) && (FOwner.FStatements.Count > 0) && (FOwner.FStream == null))
        {
          if (FOwner.FStatements.Count > 0)
          {
            // -1 marks a fresh run, so replay begins at the first statement.
            if (FCurrentStatementIdx == -1)
              FCurrentStatementIdx = 0;
            if (FCurrentStatementIdx <= FOwner.FStatements.Count - 1)
            {
              try
              {
                TDAStatement Statement = FOwner.FStatements[FCurrentStatementIdx];
                bool Omit = Statement.Omit;
                bool BreakExec;
                ExecuteStatement(Statement.SQL, Statement.FStatementType, ref Omit, out BreakExec, Statement.FParams);
                Result = !BreakExec;
              }
              finally
              {
                // The index advances in finally, so a statement that throws is not retried on the
                // next call.
                FCurrentStatementIdx++;
              }
            }
            else
              FCurrentStatementIdx = -1;
          }
        }
        else
        {
          PreviousStringHolder Holder = new PreviousStringHolder();
          int LexCode;
          string Token;
          string PrevToken;
          int NextResult;
          bool Omit;
          bool BreakExec;
          bool OldDebug = false;

          // The parser is created once per pass. SQL text is right-trimmed first, while a stream
          // is read from its start.
          if (FParser == null)
          {
            if (FOwner.FStream != null)
              FParser = CreateParser(FOwner.FStream);
            else
              FParser = CreateParser(SysUtils.TrimRight(FOwner.FSQL.Text));
            FParser.OmitBlank = false;
            FParser.Uppered = false;
            FParser.QuotedString = true;
            FParser.AdvancedStringParsing = true;
          }

          if (FSQL == null)
            FSQL = new StringBuilder();
          // Emptied so each call assembles one fresh statement.
          FSQL.Length = 0;
          int StatementType = 0;
          Omit = false;
          FDelimiterState = TDelimiterState.dsNone;
          PrevToken = "";
          Holder.PrevSt = "";
          FOwner.FErrorOffset = 0;

          // Starting at -107 keeps the first iteration from copying FSt into PrevSt.
          LexCode = -107;
          // The start position, line and column are captured before reading, so the owner knows
          // where the statement begins.
          FOwner.FStartPos = FParser.CurrPos();
          FOwner.FStartLine = FParser.CurrLine();
          FOwner.FStartOffset = FParser.CurrCol();

          Reset();
          // The dataset's Debug flag is swapped for the script's flag and restored in the finally
          // block.
          if (FOwner.DataSet != null)
          {
            OldDebug = FOwner.DataSet.Debug;
            FOwner.DataSet.Debug = FOwner.Debug;
          }
          try
          {
            do
            {
              // PrevSt keeps the previous token so a two-character delimiter split over two tokens
              // can still match. Tokens with codes -107 and -108 are not kept as the previous
              // token.
              if (LexCode != -107 && LexCode != -108)
                Holder.PrevSt = FSt;
              LexCode = FParser.GetNext(out FSt);
              // Delimiter states move from dsDelimiter to dsBlank after a -107 token, then to
              // dsValue at the next other token. In dsValue, tokens gather in PrevToken until the
              // current delimiter appears, which gives dsSet. If IsBlankEndsDelimeter allows, a
              // -107 token or the end of input also gives dsSet.
              if ((FDelimiterState == TDelimiterState.dsBlank) && (LexCode != -107))
                FDelimiterState = TDelimiterState.dsValue;
              if (FDelimiterState == TDelimiterState.dsValue)
              {
                if (!IsDelimiterMatch(ref Holder, this))
                {
                  if ((LexCode != -107) && (LexCode != 0))
                    PrevToken = PrevToken + FSt;
                  else
                    if (IsBlankEndsDelimeter())
                      FDelimiterState = TDelimiterState.dsSet;
                }
                else
                {
                  FDelimiterState = TDelimiterState.dsSet;
                  // If the old delimiter follows at once, the new delimiter is the old one. For a
                  // multi-character delimiter, a first character already gathered is dropped. For
                  // example, with "//" lexed as two "/" tokens after "$$", PrevToken is "$$/" and
                  // becomes "$$".
                  if (PrevToken == "")
                    PrevToken = FCurrDelimiter;
                  else
                    if (FCurrDelimiter.Length > 1)
                    {
                      if (PrevToken[PrevToken.Length - 1] == FCurrDelimiter[0])
                        PrevToken = PrevToken.Substring(0, PrevToken.Length - 1);
                    }
                }
              }
              if ((FDelimiterState == TDelimiterState.dsDelimiter) && (LexCode == -107))
                FDelimiterState = TDelimiterState.dsBlank;

              // A statement ends on a completed delimiter change, at the end of input (code 0), or
              // when GetReady says so.
              bool IsStatementEnd =
                (FDelimiterState == TDelimiterState.dsSet)
                || (LexCode == 0)
                || GetReady(LexCode);
              if (!IsStatementEnd && (LexCode != -106))
              {
                // With the script's own delimiter, a match ends the statement unless IsSpecificSQL
                // holds for its type. A custom delimiter always ends the statement on a match.
                if (FCurrDelimiter == FOwner.FDelimiter)
                {
                  IsStatementEnd = IsDelimiterMatch(ref Holder, this) && !IsSpecificSQL(StatementType);
                  // A lone "/" at parser column 0 also ends the statement when the next token is
                  // the end of input or a -107 token containing a line break. Otherwise the
                  // lookahead token is pushed back.
                  if (!IsStatementEnd && (FSt == "/") && (FParser.PrevCol() == 0))
                  {
                    NextResult = FParser.GetNext(out Token);
                    if ((NextResult == 0) || ((NextResult == -107) && ((DelphiSystem.Pos("\r", Token) > 0) || (DelphiSystem.Pos("\n", Token) > 0))))
                      IsStatementEnd = true;
                    else
                      FParser.Back();
                  }
                }
                else
                  IsStatementEnd = IsDelimiterMatch(ref Holder, this);
              }

              if (IsStatementEnd)
              {
                string SQLStatement = FSQL.ToString();
                // A multi-character delimiter matched across two tokens leaves its first character
                // in FSQL. That character is removed, and the end position and offset move back by
                // the delimiter length minus one. With "//", the text "...;/" loses its final "/"
                // and FEndPos drops by 1.
                if ((LexCode != 0) && (FCurrDelimiter.Length > 1) && (SQLStatement.Length > 0))
                {
                  if (SQLStatement[SQLStatement.Length - 1] == FCurrDelimiter[0])
                  {
                    SQLStatement = SQLStatement.Substring(0, Math.Max(0, SQLStatement.Length - FCurrDelimiter.Length + 1));
                    FOwner.FEndPos = FOwner.FEndPos - FCurrDelimiter.Length + 1;
                    FOwner.FEndOffset = FOwner.FEndOffset - FCurrDelimiter.Length + 1;
                  }
                }
                // A whitespace-only statement is skipped. In a do-while, continue jumps to the
                // loop test, so at the end of input the loop stops instead.
                if (string.IsNullOrEmpty(SysUtils.Trim(SQLStatement)) && (!GetReady(LexCode)))
                  continue;

                // A statement that changes the delimiter is passed on as omitted. The new
                // delimiter takes effect before the call, for the statements that follow.
                Omit = (FDelimiterState == TDelimiterState.dsSet) || Omit;
                if (FDelimiterState == TDelimiterState.dsSet)
                  FCurrDelimiter = PrevToken;
                ExecuteStatement(SQLStatement, StatementType, ref Omit, out BreakExec, null);
                // A break request stops the loop only for a statement that was not omitted. Result
                // stays false, so the parser is freed below.
                if (!Omit && BreakExec)
                  break;

                if (FParser != null)
                {
                  // The next statement starts at the parser's current position, and true tells the
                  // caller to ask again.
                  FOwner.FStmtOffset = FParser.CurrPos();
                  FOwner.FStartPos = FParser.CurrPos();
                  FOwner.FStartLine = FParser.CurrLine();
                  FOwner.FStartOffset = FParser.CurrCol();
                }
                Result = true;
                return Result;
              }  //if (IsStatementEnd)

              // CheckLexem may change the statement type before the token is appended.
              CheckLexem(LexCode, ref StatementType, ref Omit);
              // Tokens with code -107 are not appended while FSQL is empty; they only move the
              // start position and statement offset forward.
              if ((LexCode == -106) || (LexCode != -107) || (FSQL.Length != 0))
              {
                FSQL.Append(FSt);
                FOwner.FEndPos = FParser.CurrPos() - 1;
                FOwner.FEndLine = FParser.CurrLine();
                FOwner.FEndOffset = FParser.CurrCol() - 1;
              }
              else
              {
                FOwner.FStmtOffset += FSt.Length;
                FOwner.FStartLine = FParser.CurrLine();
                FOwner.FStartPos = FParser.CurrPos();
                FOwner.FStartOffset = FParser.CurrCol();
              }
            }
            while (LexCode != 0);

            // Reaching the end of input without a statement frees the parser, so the next call
            // starts over from the beginning.
            if (!Result)
            {
              TObjectHelper.Free(FParser);
              FParser = null;
            }
          }
          finally
          {
            if (FOwner.DataSet != null)
              FOwner.DataSet.Debug = OldDebug;
          }
        }
      }
      finally
      {
        // Released on every exit, including the early return.
        FOwner.FcsBreakMultiThread.Leave();
      }
      return Result;
    }

    /// <summary>
    /// In populate mode the statement is recorded with the owner's current positions instead of
    /// being run. Otherwise non-empty SQL is macro-expanded and offered to the before event and
    /// DoBeforeStatementExecute, either of which may set Omit. It runs only if it is not omitted.
    /// </summary>
    protected internal virtual void ExecuteStatement(string SQL, int StatementType, ref bool Omit, out bool BreakExec, [DefaultParameterValue(null)] TDAParams Params)
    {
      BreakExec = false;
      if (FStatementsPopulating)
      {
        CreateStatement(StatementType, Omit, (int)FOwner.StartPos, (int)FOwner.EndPos, (int)FOwner.StartLine, (int)FOwner.EndLine,
          (int)FOwner.StartOffset, (int)FOwner.EndOffset);
      }
      else
        if (!string.IsNullOrEmpty(SQL))
        {
          string ExecSQL = SQL;
          FOwner.Macros.Expand(ref ExecSQL);
          if (FOwner.FBeforeExecute != null)
            FOwner.FBeforeExecute(this, ref ExecSQL, ref Omit);
          DoBeforeStatementExecute(ref ExecSQL, StatementType, ref Omit);
          if (!Omit)
          {
            try
            {
              // Without optimization the statement runs at once. With it, statements gather in the
              // owner's buffer, joined by the delimiter and a line break. The buffer is flushed
              // first when the new text would not fit.
              if (!FOwner.UseOptimization || !FOwner.FAllowOptimization)
                FOwner.InternalExecute(ExecSQL, out BreakExec, Params);
              else
              {
                if (!CanOptimize(ExecSQL, StatementType))
                  FOwner.Flush(out BreakExec);
                if (FOwner.FBuffer.Length != 0)
                {
                  FOwner.FBuffer.Append(FOwner.Delimiter);
                  FOwner.FBuffer.Append("\r\n");
                }
                FOwner.FBuffer.Append(ExecSQL);
              }
            }
            finally
            {
              // Runs even if execution throws. The after event fires only when no exception
              // escaped.
              DoAfterStatementExecute(ref ExecSQL, StatementType);
            }
            if (FOwner.FAfterExecute != null)
              FOwner.FAfterExecute(this, ExecSQL);
          }
        }
    }

    protected internal virtual void CreateStatement(int StatementType, bool Omit, int StartPos, int EndPos, int StartLine, int EndLine, int StartOffset, int EndOffset)
    {
      FOwner.FStatements.CreateStatement(StatementType, Omit, StartPos, EndPos, StartLine, EndLine, StartOffset, EndOffset);
    }

    protected internal virtual void BreakExec()
    {
      // Dropping the parser makes the next text pass start from the beginning.
      TObjectHelper.Free(FParser);
      FParser = null;
    }

    protected internal virtual void Reset()
    {
    }

    protected internal virtual void CheckLexem(int Code, ref int StatementType, ref bool Omit)
    {
      // Code -108 turns an unset type (0) into 2. Any code other than -107 or -108 turns type 2
      // back to 0.
      if (Code == -108)
      {
        if (StatementType == 0)
          StatementType = 2;
      }
      else 
        if (StatementType == 2 && Code != -108 && Code != -107)
          StatementType = 0;
    }

    /// <summary>
    /// Hook for descendants. Returning false leaves statement ends to delimiters and the end of
    /// input.
    /// </summary>
    protected internal virtual bool GetReady(int Code)
    {
      bool Result = false;
      return Result;
    }

    protected internal virtual bool IsSpecificSQL(int StatementType)
    {
      // Statements of type 32768 are not ended by the script's default delimiter.
      bool Result = StatementType == 32768;
      return Result;
    }

    protected internal virtual bool CanOptimize(string SQL, int StatementType)
    {
      // With 65000 characters buffered and a 600-character statement, the total is 65600, which is
      // not below 65535, so the buffer is flushed before appending.
      bool Result = FOwner.FBuffer.Length + SQL.Length < 65535;
      return Result;
    }

    protected internal virtual bool IsBlankEndsDelimeter()
    {
      bool Result = false;
      return Result;
    }

    protected internal virtual void DoBeforeStatementExecute(ref string SQL, int StatementType, ref bool Omit)
    {
    }

    protected internal virtual void DoAfterStatementExecute(ref string SQL, int StatementType)
    {
    }

    public TDAScriptProcessor(TDAScript Owner)
    {
      FOwner = Owner;
      // Index -1 makes the first replay begin at statement 0.
      FCurrDelimiter = Owner.FDelimiter;
      FCurrentStatementIdx = -1;
    }

    public virtual void Dispose()
    {
      // Frees both parsers and the builder, once only.
      if (!Disposed_)
      {
        TObjectHelper.Free(FParser);
        TObjectHelper.Free(FSQLParser);
        TObjectHelper.Free(FSQL);
        Disposed_ = true;
      }
    }

    public virtual bool SetProp(int Prop, [Variant] object Value)
    {
      DelphiSystem.AssertFailed(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DAScript.pas", 364);
      bool Result = false;
      return Result;
    }

    public virtual bool GetProp(int Prop, [Variant] ref object Value)
    {
      DelphiSystem.AssertFailed(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DAScript.pas", 358);
      bool Result = false;
      return Result;
    }

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// The static class-level helpers take the factory as Self and forward to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TDAScriptProcessor.ScriptProcessorFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TDAScriptProcessor.ScriptProcessorFactory Self, string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TDAScriptProcessor.ScriptProcessorFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(TDAScriptProcessor.ScriptProcessorFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TDAScriptProcessor.ScriptProcessorFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TDAScriptProcessor.ScriptProcessorFactory Self, string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TDAScriptProcessor.ScriptProcessorFactory Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TDAScriptProcessor()
    {
      // Forces the static initialisation of the DAScript unit type to run before this class is
      // used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
    }

    /// <summary>
    /// True when the token equals the current delimiter. For a two-character delimiter it is also
    /// true when the previous and current tokens are its two characters; with "$$", the tokens "$"
    /// then "$" match.
    /// </summary>
    private static bool IsDelimiterMatch(ref PreviousStringHolder Holder, TDAScriptProcessor Self)
    {
      bool Result = Self.FSt == Self.FCurrDelimiter;
      if (!Result)
      {
        if ((Self.FCurrDelimiter != null) && (Self.FCurrDelimiter.Length == 2))
          Result = (Holder.PrevSt == Self.FCurrDelimiter[0].ToString()) && (Self.FSt == Self.FCurrDelimiter[1].ToString());
      }
      return Result;
    }
  }
}
