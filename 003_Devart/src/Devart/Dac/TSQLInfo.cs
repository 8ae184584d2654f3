/*
 * Gives a dialect's rules for quoting, unquoting, case-folding and splitting identifiers, and uses
 * them to pull table and column names out of SQL text. The virtual members LeftQuote, RightQuote,
 * IdentCase, the two character tests and ParseExtColumnName are the points a dialect overrides.
 * Quote, QuotesNeeded, NormalizeName and SplitObjectName are built on these, so changing one
 * changes every name they produce. ParseTablesInfo and ParseColumnsInfo each create a parser
 * through the class reference in FParserClass, walk its lexems and free it in a finally block.
 * ParseTablesInfo hands the token stream to the recursive ParseTableList, and both methods store
 * names run through NormalizeName.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TSQLInfo
  {
    /// <summary>
    /// Class reference both parse methods use to create their parser; they call Assert when it is
    /// null.
    /// </summary>
    protected internal TSQLParser.SqlParserClass FParserClass;
    /// <summary>
    /// Hook that ParseColumnsInfo calls after a column's dotted name is read and before its alias
    /// is looked for; an override may advance Parser and update Code and Str. The base version
    /// leaves both unchanged.
    /// </summary>
    protected internal virtual void ParseExtColumnName(TSQLParser Parser, ref int Code, ref string Str)
    {
    }

    /// <summary>
    /// Decides whether an identifier whose first character is Ch must be quoted. Only ASCII letters
    /// of the dialect's case pass: A–Z for icUpper, a–z for icLower and both otherwise. So under
    /// icUpper "emp" needs quotes while "EMP" does not, and a leading digit, '_', '$' or non-ASCII
    /// letter always needs quotes.
    /// </summary>
    protected internal virtual bool FirstCharQuotesNeed(char Ch, TIdentCase IdCase)
    {
      bool result;
      switch (IdCase)
      {
        case TIdentCase.icUpper:
          // The unsigned subtraction folds the range test into one compare: a Ch below 'A' wraps
          // to a huge value, so only 'A'..'Z' give 0..25.
          if ((uint)(Ch - 65) <= 25U)
          {
            result = false;
          }
          else
          {
            result = true;
          }
          break;
        case TIdentCase.icLower:
          if ((uint)(Ch - 97) <= 25U)
          {
            result = false;
          }
          else
          {
            result = true;
          }
          break;
        default:
          if ((uint)(Ch - 65) <= 25U || (uint)(Ch - 97) <= 25U)
          {
            result = false;
          }
          else
          {
            result = true;
          }
          break;
      }
      return result;
    }

    /// <summary>
    /// Rule for every character after the first. Besides the letters FirstCharQuotesNeed accepts
    /// for the same case, '$', the digits 0–9 and '_' pass, so ORDER_2$ needs no quotes under
    /// icUpper or icMixed.
    /// </summary>
    protected internal virtual bool NextCharQuotesNeed(char Ch, TIdentCase IdCase)
    {
      bool result;
      switch (IdCase)
      {
        case TIdentCase.icUpper:
          if (Ch == 36 || (uint)(Ch - 48) <= 9U || (uint)(Ch - 65) <= 25U || Ch == 95)
          {
            result = false;
          }
          else
          {
            result = true;
          }
          break;
        case TIdentCase.icLower:
          if (Ch == 36 || (uint)(Ch - 48) <= 9U || Ch == 95 || (uint)(Ch - 97) <= 25U)
          {
            result = false;
          }
          else
          {
            result = true;
          }
          break;
        default:
          if (Ch == '$' || (uint)(Ch - 48) <= 9U || (uint)(Ch - 65) <= 25U || Ch == '_' || (uint)(Ch - 97) <= 25U)
          {
            result = false;
          }
          else
          {
            result = true;
          }
          break;
      }
      return result;
    }

    public TSQLInfo(TSQLParser.SqlParserClass ParserClass)
    {
      FParserClass = ParserClass;
    }

    /// <summary>
    /// Both quote characters default to '"'. IsQuoted, Quote, UnQuote, NormalizeName and
    /// SplitObjectName all read these overridable characters.
    /// </summary>
    public virtual char LeftQuote()
    {
      char result = '"';
      return result;
    }

    public virtual char RightQuote()
    {
      char result = '"';
      return result;
    }

    /// <summary>
    /// With icMixed, NormalizeName leaves letter case unchanged, and letters of either case may
    /// start an unquoted name.
    /// </summary>
    public virtual TIdentCase IdentCase()
    {
      TIdentCase result = TIdentCase.icMixed;
      return result;
    }

    public virtual bool ParamQuoteAllowed()
    {
      bool result = true;
      return result;
    }

    public virtual char ProcedureOverloadSeparator()
    {
      char result = ':';
      return result;
    }

    public string Quote([In] string Value)
    {
      string result = Quote(Value, LeftQuote(), RightQuote());
      return result;
    }

    /// <summary>
    /// Wraps Value in LeftQ and RightQ unless it already counts as quoted, so quoting twice gives
    /// the same result: abc becomes "abc", and "abc" stays "abc". IsQuoted judges this against
    /// LeftQuote and RightQuote, not against LeftQ and RightQ.
    /// </summary>
    public virtual string Quote([In] string Value, [In] char LeftQ, [In] char RightQ)
    {
      string result;
      if (!IsQuoted(Value))
      {
        result = Elrevia.Delphi.Units.System.CharToString(LeftQ) + Value + Elrevia.Delphi.Units.System.CharToString(RightQ);
      }
      else
      {
        result = Value;
      }
      return result;
    }

    /// <summary>
    /// Strips one character from each end only when IsQuoted holds. Copy is 1-based: for the four
    /// characters "Ab" it takes two characters from position 2, giving Ab.
    /// </summary>
    public virtual string UnQuote([In] string Value)
    {
      string result;
      if (IsQuoted(Value))
      {
        result = Elrevia.Delphi.Units.System.Copy(Value, 2, Value.Length - 2);
      }
      else
      {
        result = Value;
      }
      return result;
    }

    /// <summary>
    /// A value counts as quoted only when it has at least two characters, starts with LeftQuote and
    /// ends with RightQuote. Null, empty and a lone quote character all give false.
    /// </summary>
    public virtual bool IsQuoted([In] string Value)
    {
      int length;
      bool result;
      length = (Value != null) ? Value.Length : 0;
      if (length <= 1)
      {
        result = false;
      }
      else
      {
        int Found = (Value[0] != LeftQuote() || Value[length - 1] != RightQuote() ? 0 : 1);
        result = Found != 0;
      }
      return result;
    }

    public virtual bool QuotesNeeded([In] string Value)
    {
      int I;
      bool result = false;
      if (Elrevia.Delphi.Units.System.CompareStr(Value, "") != 0)
      {
        TIdentCase IdCase;
        IdCase = IdentCase();
        result = FirstCharQuotesNeed(Value[0], IdCase);
        I = 2;
        while (!result && I <= Value.Length)
        {
          result = NextCharQuotesNeed(Value[I - 1], IdCase);
          I++;
        }
      }
      return result;
    }

    public string QuoteIfNeed([In] string Value)
    {
      string result;
      if (QuotesNeeded(Value))
      {
        result = Quote(Value);
      }
      else
      {
        result = Value;
      }
      return result;
    }

    public virtual string NormalizeName([In] string Value, [DefaultParameterValue(false)] bool QuoteNames, [DefaultParameterValue(false)] bool UnQuoteNames)
    {
      string result = NormalizeName(Value, LeftQuote(), RightQuote(), QuoteNames, UnQuoteNames);
      return result;
    }

    public virtual string NormalizeName([In] string Value, [In] char LeftQ, [In] char RightQ, [DefaultParameterValue(false)] bool QuoteNames, [DefaultParameterValue(false)] bool UnQuoteNames)
    {
      int I;
      string b_result;
      if (Elrevia.Delphi.Units.System.CompareStr(Value, "") == 0)
      {
        b_result = "";
      }
      else
      {
        if (Value[0] == LeftQ)
        {
          // Pos gives the 1-based position of the closing quote, so I++ moves onto the dot after
          // it; a result of 0 means no split.
          I = Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.Units.System.CharToString(RightQ) + ".", Value);
          if (I > 0)
          {
            I++;
          }
        }
        else
        {
          I = Elrevia.Delphi.Units.System.Pos(".", Value);
        }
        if (I != 0)
        {
          // Copy(Value, I + 1, Value.Length - I) takes everything after the dot. That side may
          // split again, so a.b.c becomes a, ".", and the normalized form of b.c.
          b_result = NormalizeName(Elrevia.Delphi.Units.System.Copy(Value, 1, I - 1), LeftQ, RightQ, QuoteNames, UnQuoteNames) + "." + NormalizeName(Elrevia.Delphi.Units.System.Copy(Value, I + 1, Value.Length - I), LeftQ, RightQ, QuoteNames, UnQuoteNames);
        }
        else
        {
          // A single part. Unless QuoteNames is set, an unquoted part is folded to the dialect's
          // case, while icMixed leaves it alone. Under icUpper, emp becomes EMP; with QuoteNames
          // it stays emp and is then quoted.
          b_result = Value;
          if (!QuoteNames)
          {
            switch (IdentCase())
            {
              case TIdentCase.icUpper:
                if (!IsQuoted(b_result))
                      b_result = Devart.Dac.Units.CRFunctions._UpperCase(b_result);
                break;
              case TIdentCase.icLower:
                if (!IsQuoted(b_result))
                      b_result = Devart.Dac.Units.CRFunctions._LowerCase(b_result);
                break;
            }
          }
          // UnQuoteNames overrides everything and strips quotes. Otherwise the part is quoted when
          // forced or when QuotesNeeded says so. Under the default rules an already quoted part
          // counts as needing quotes, since its first character is a quote, and Quote leaves it as
          // is. Example in the default dialect: my col.x gives "my col".x.
          if (!UnQuoteNames && (QuoteNames || QuotesNeeded(b_result)))
          {
            b_result = Quote(b_result, LeftQ, RightQ);
          }
          else
          {
            b_result = UnQuote(b_result);
          }
        }
      }
      return b_result;
    }

    /// <summary>
    /// Builds an SQL string literal by doubling each single quote and wrapping the result in single
    /// quotes: it's becomes 'it''s'.
    /// </summary>
    public string ToStringConst([In] string Value)
    {
      string result = "'" + SysUtils.StringReplace(Value, "'", "''", TReplaceFlags.rfReplaceAll) + "'";
      return result;
    }

    /// <summary>
    /// Splits a dotted name from the right: the last part is Table, then Schema, then Catalog.
    /// Parts beyond the third are dropped, and DBLink is only cleared. Dots inside quotes do not
    /// split, and the quote characters stay in the parts.
    /// </summary>
    public virtual void SplitObjectName([In] string Name, ref TExtTableInfo Info)
    {
      Info.Table = "";
      Info.Schema = "";
      Info.Catalog = "";
      Info.DBLink = "";
      int I;
      bool WithinQuotes;
      int j, FieldNum;
      string SubS;
      int Len = (Name != null) ? Name.Length : 0;
      j = Len;
      FieldNum = 1;
      WithinQuotes = false;
      char LeftQ = LeftQuote();
      char RightQ = RightQuote();
      I = Len;
      if (I >= 0)
      {
        do
        {
          if (I > 0)
          {
            if (!WithinQuotes)
            {
              if (Name[I - 1] == RightQ)
              {
                WithinQuotes = true;
              }
            }
            else
              if (Name[I - 1] == LeftQ)
            {
              WithinQuotes = false;
            }
          }
          if (I == 0 || !WithinQuotes && Name[I - 1] == '.')
          {
            // j is the 1-based end of the current part, so Copy takes positions I + 1 through j.
            // For cat.sch.tab, the dot at 8 yields tab (9..11), the dot at 4 yields sch, and I = 0
            // yields cat.
            SubS = Elrevia.Delphi.Units.System.Copy(Name, I + 1, j - I);
            switch (FieldNum)
            {
              case 1:
                Info.Table = SubS;
                break;
              case 2:
                Info.Schema = SubS;
                break;
              case 3:
                Info.Catalog = SubS;
                break;
            }
            FieldNum++;
            j = I - 1;
          }
          I--;
        }
        while (I != -1);
      }
    }

    /// <summary>
    /// Clears TablesInfo and refills it with table names and aliases. It moves the parser to lexem
    /// code 138, then to code 112, reads the next lexem and hands it to ParseTableList with
    /// InBrackets false. If either ToLexem returns 0, the list stays empty. EndUpdate and Free run
    /// in finally, so they also run when parsing throws.
    /// </summary>
    public virtual void ParseTablesInfo([In] string SQL, TCRTablesInfo TablesInfo)
    {
      TablesInfoHolder Holder;
      Holder.TablesInfo = TablesInfo;
      Holder.TablesInfo.Clear();
      if (FParserClass == null)
      {
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 2209);
      }
      TSQLParser Parser = FParserClass.NewInstance(SQL) as TSQLParser;
      Holder.TablesInfo.BeginUpdate();
      // Blanks and comments are skipped, so ParseTableList sees an alias as the lexem right after
      // its table name.
      Parser.OmitBlank = true;
      Parser.OmitComment = true;
      try
      {
        if (Parser.ToLexem(138, false) != 0)
        {
          string StLex;
          int CodeLexem = Parser.ToLexem(112, true);
          if (CodeLexem != 0)
          {
            CodeLexem = Parser.GetNext(out StLex);
            ParseTableList(this, ref Holder, Parser, ref CodeLexem, ref StLex, false);
          }
        }
      }
      finally
      {
        Holder.TablesInfo.EndUpdate();
        Parser.Free();
      }
    }

    /// <summary>
    /// Appends one TColumnInfo per column of the list that follows lexem code 138; ColumnsInfo is
    /// not cleared first. A column is stored either as a plain, possibly qualified name (Name,
    /// Table, Alias) or as an expression (Expr, Alias). Only comments are set to be skipped here.
    /// </summary>
    public virtual void ParseColumnsInfo([In] string SQL, TColumnsInfo ColumnsInfo)
    {
      string StPrev = null;
      if (FParserClass == null)
      {
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 2290);
      }
      int CodePrev;
      TSQLParser Parser = FParserClass.NewInstance(SQL) as TSQLParser;
      try
      {
        Parser.OmitComment = true;
        if (Parser.ToLexem(138, false) == 138)
        {
          int Braces = 0;
          do
          {
            string StLex;
            int CodeLexem = Parser.GetNext(out StLex);
            // Codes that the parser's class accepts as select modifiers are passed over; continue
            // goes back into the do...while(true) loop to read the next lexem.
            if (!(Elrevia.Delphi.Units.System.GetMetaFromObject(Parser) as TSQLParser.SqlParserClass).IsSelectModifier(CodeLexem))
            {
              bool Proceed = false;
              string FieldAlias = "";
              string FieldName;
              string TableName = "";
              FieldName = "";
              string SQLFieldName = "";
              // A column starts with a name-like lexem: code -103, a code of 100 or more other
              // than 112, or "*". At most three dots are followed, so a.b.c.d gives TableName
              // a.b.c and FieldAlias d.
              if (CodeLexem == (-103) || (CodeLexem >= 100 && CodeLexem != 112 || Elrevia.Delphi.Units.System.CompareStr(StLex, "*") == 0))
              {
                FieldAlias = StLex;
                CodeLexem = Parser.GetNext(out StLex);
                if (Elrevia.Delphi.Units.System.CompareStr(StLex, ".") == 0)
                {
                  CodeLexem = Parser.GetNext(out StLex);
                  if (CodeLexem == (-103) || CodeLexem >= 100 || Elrevia.Delphi.Units.System.CompareStr(StLex, "*") == 0)
                  {
                    TableName = FieldAlias;
                    FieldAlias = StLex;
                    CodeLexem = Parser.GetNext(out StLex);
                    if (Elrevia.Delphi.Units.System.CompareStr(StLex, ".") == 0)
                    {
                      CodeLexem = Parser.GetNext(out StLex);
                      if (CodeLexem == (-103) || CodeLexem >= 100 || Elrevia.Delphi.Units.System.CompareStr(StLex, "*") == 0)
                      {
                        TableName = TableName + "." + FieldAlias;
                        FieldAlias = StLex;
                        CodeLexem = Parser.GetNext(out StLex);
                        if (Elrevia.Delphi.Units.System.CompareStr(StLex, ".") == 0)
                        {
                          CodeLexem = Parser.GetNext(out StLex);
                          if (CodeLexem == (-103) || CodeLexem >= 100 || Elrevia.Delphi.Units.System.CompareStr(StLex, "*") == 0)
                          {
                            TableName = TableName + "." + FieldAlias;
                            FieldAlias = StLex;
                            CodeLexem = Parser.GetNext(out StLex);
                          }
                        }
                      }
                    }
                  }
                }
                ParseExtColumnName(Parser, ref CodeLexem, ref StLex);
                // Code 102 before an alias is skipped; a name-like lexem after the column name is
                // then kept in FieldName as its alias.
                if (CodeLexem == 102)
                {
                  Parser.GetNext(out StLex);
                }
                if (CodeLexem == (-103) || CodeLexem >= 100 && CodeLexem != 112)
                {
                  FieldName = StLex;
                  CodeLexem = Parser.GetNext(out StLex);
                }
              }
              // Any lexem still left before a top-level ',', code 112 or end of text (0) makes the
              // column an expression. On the first such lexem, Proceed becomes true, SQLFieldName
              // starts from the qualified name read so far, and FieldName is cleared.
              CodePrev = 0;
              while (true)
              {
                if (CodeLexem == 0 || (Elrevia.Delphi.Units.System.CompareStr(StLex, ",") == 0 || CodeLexem == 112) && Braces == 0)
                  break;
                if (!Proceed)
                {
                  if (Elrevia.Delphi.Units.System.CompareStr(TableName, "") == 0)
                  {
                    SQLFieldName = FieldAlias;
                  }
                  else
                  {
                    SQLFieldName = TableName + "." + FieldAlias;
                  }
                  FieldName = "";
                  Proceed = true;
                }
                else
                {
                  if (Elrevia.Delphi.Units.System.CompareStr(FieldName, "") != 0)
                  {
                    SQLFieldName = SQLFieldName + FieldName;
                    FieldName = "";
                  }
                }
                // Braces tracks bracket depth, so a ',' or code 112 inside brackets does not end
                // the column.
                if (Elrevia.Delphi.Units.System.CompareStr(StLex, "(") == 0)
                {
                  Braces++;
                }
                else
                  if (Elrevia.Delphi.Units.System.CompareStr(StLex, ")") == 0)
                {
                  Braces--;
                }
                if (Braces == 0)
                {
                  if (CodeLexem == 102)
                  {
                    CodeLexem = Parser.GetNext(out StLex);
                    continue;
                  }
                  // At top level, a name-like lexem that follows a name-like lexem, code -105 or
                  // -106, or ")" is held in FieldName as a candidate alias. If more lexems follow,
                  // it is appended back to the expression; any other lexem is appended at once.
                  if ((CodeLexem == (-103) || CodeLexem >= 100) &&
                    (CodePrev == (-103) || CodePrev == (-105) || CodePrev == (-106) || CodePrev >= 100 || Elrevia.Delphi.Units.System.CompareStr(StPrev, ")") == 0))
                  {
                    FieldName = StLex;
                  }
                  else
                  {
                    SQLFieldName = SQLFieldName + StLex;
                  }
                }
                CodePrev = CodeLexem;
                StPrev = StLex;
                CodeLexem = Parser.GetNext(out StLex);
              }
              // A lone word with no table prefix that IsFunctionOrConst accepts is stored as an
              // expression rather than as a column name.
              if (!Proceed && Elrevia.Delphi.Units.System.CompareStr(TableName, "") == 0)
              {
                if ((Elrevia.Delphi.Units.System.GetMetaFromObject(Parser) as TSQLParser.SqlParserClass).IsFunctionOrConst(FieldAlias))
                {
                  Proceed = true;
                  SQLFieldName = FieldAlias;
                }
              }
              TColumnInfo FieldInfo;
              FieldInfo = new TColumnInfo();
              // Plain names are stored unquoted, because NormalizeName is called with UnQuoteNames
              // true. For the lexems e . ename n followed by ',', the column gets Table e, Name
              // ename and Alias n.
              if (!Proceed)
              {
                FieldInfo.Name = NormalizeName(FieldAlias, false, true);
                FieldInfo.Table = NormalizeName(TableName, false, true);
              }
              else
              {
                FieldInfo.Expr = SQLFieldName;
              }
              FieldInfo.TableIndex = -1;
              FieldInfo.Alias = NormalizeName(FieldName, false, true);
              ColumnsInfo.Add(FieldInfo);
              // The column loop ends at end of text or at code 112; after a ',' the outer loop
              // reads the next column.
              if (CodeLexem == 0 || CodeLexem == 112)
                break;
            }
            else
            {
              continue;
            }
          }
          while (true);
        }
      }
      finally
      {
        Parser.Free();
      }
    }

    /// <summary>
    /// Joins the strings of List with ';' between them, so [a, b] gives a;b. An empty list returns
    /// null, not an empty string.
    /// </summary>
    public virtual string NamesFromList(TStrings List)
    {
      int I;
      string result = null;
      I = 0;
      int Limit = List.Count - 1;
      if (Limit >= I)
      {
        Limit++;
        do
        {
          if (I > 0)
          {
            result = result + ";";
          }
          result = result + List.get_Strings(I);
          I++;
        }
        while (I != Limit);
      }
      return result;
    }

    /// <summary>
    /// Clears List and fills it with the trimmed, non-empty pieces of Value split at ',' or ';'.
    /// For " a, ;b " the result is a and b; the piece after the last separator is added after the
    /// loop.
    /// </summary>
    public virtual void NamesToList(string Value, TStrings List)
    {
      int I, Limit;
      string S;
      Value = SysUtils.Trim(Value);
      List.Clear();
      S = "";
      Limit = (Value != null) ? Value.Length : 0;
      I = 1;
      if (Limit >= I)
      {
        Limit++;
        do
        {
          if (Value[I - 1] == (',') || Value[I - 1] == (';'))
          {
            S = SysUtils.Trim(S);
            if (Elrevia.Delphi.Units.System.CompareStr(S, "") != 0)
            {
              List.Add(S);
            }
            S = "";
          }
          else
          {
            S = S + Elrevia.Delphi.Units.System.CharToString(Value[I - 1]);
          }
          I++;
        }
        while (I != Limit);
      }
      S = SysUtils.Trim(S);
      if (Elrevia.Delphi.Units.System.CompareStr(S, "") != 0)
      {
        List.Add(S);
      }
    }

    /// <summary>
    /// This method and the class-level methods below delegate to TObjectHelper; the static ones
    /// take the class reference as Self.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(TSQLInfo.SqlInfoClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TSQLInfo.SqlInfoClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TSQLInfo.SqlInfoClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(TSQLInfo.SqlInfoClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TSQLInfo.SqlInfoClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TSQLInfo.SqlInfoClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TSQLInfo.SqlInfoClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs the CRAccess unit's class constructor before any TSQLInfo member is used.
    /// </summary>
    static TSQLInfo()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CRAccess).TypeHandle);
    }

    /// <summary>
    /// Precondition: the opening "(" has already been read, so depth starts at 1. Reading stops at
    /// the matching ")" or at end of text (code 0). On return StLex holds that ")", so callers must
    /// read past it.
    /// </summary>
    private static void SkipBrackets(TSQLParser Parser, ref int CodeLexem, ref string StLex)
    {
      int Braces;
      Braces = 1;
      do
      {
        CodeLexem = Parser.GetNext(out StLex);
        if (Elrevia.Delphi.Units.System.CompareStr(StLex, "(") == 0)
        {
          Braces++;
        }
        else
          if (Elrevia.Delphi.Units.System.CompareStr(StLex, ")") == 0)
        {
          Braces--;
        }
      }
      while (!(Braces == 0 || CodeLexem == 0));
    }

    /// <summary>
    /// Recursive walker that adds each table name and optional alias to Holder.TablesInfo. It
    /// returns on ")" or, when InBrackets is false, on a clause lexem, and leaves that lexem
    /// current for the caller. A bracket opens a recursive call with InBrackets true, unless the
    /// first lexem inside is code 138; then the bracketed part is skipped whole.
    /// </summary>
    private static void ParseTableList([In] TSQLInfo Self, [In] ref TablesInfoHolder Holder, TSQLParser Parser, ref int CodeLexem, ref string StLex, bool InBrackets)
    {
      TCRTableInfo TblInfo;
      string TableName;
      string TableAlias;
      do
      {
        if (Parser.IsClauseLexem(CodeLexem) && !InBrackets || Elrevia.Delphi.Units.System.CompareStr(StLex, ")") == 0)
          break;
        switch (CodeLexem)
        {
          // These codes are passed over when they stand where a table item would start.
          case 113:
          case 116:
          case 121:
          case 122:
          case 132:
          case 135:
            CodeLexem = Parser.GetNext(out StLex);
            continue;
          default:
            break;
        }
        if (Elrevia.Delphi.Units.System.CompareStr(StLex, ",") == 0)
        {
          CodeLexem = Parser.GetNext(out StLex);
          continue;
        }
        if (Elrevia.Delphi.Units.System.CompareStr(StLex, "(") == 0)
        {
          CodeLexem = Parser.GetNext(out StLex);
          if (CodeLexem != 138)
          {
            ParseTableList(Self, ref Holder, Parser, ref CodeLexem, ref StLex, true);
          }
          else
          {
            SkipBrackets(Parser, ref CodeLexem, ref StLex);
          }
          if (CodeLexem == 0)
            break;
          if (Elrevia.Delphi.Units.System.CompareStr(StLex, ")") == 0)
          {
            CodeLexem = Parser.GetNext(out StLex);
          }
        }
        else
        {
          TableName = "";
          // A code 129 before a name is skipped. The name is then gathered as word, ".", word and
          // so on: s . t a gives TableName s.t and leaves a current as the alias candidate.
          if (CodeLexem == 129)
          {
            CodeLexem = Parser.GetNext(out StLex);
          }
          while (CodeLexem == (-103) || CodeLexem >= 100 || Elrevia.Delphi.Units.System.CompareStr(StLex, ".") == 0)
          {
            TableName = TableName + StLex;
            if (Elrevia.Delphi.Units.System.CompareStr(StLex, ".") != 0)
            {
              CodeLexem = Parser.GetNext(out StLex);
              if (Elrevia.Delphi.Units.System.CompareStr(StLex, ".") != 0)
                break;
              TableName = TableName + StLex;
            }
            CodeLexem = Parser.GetNext(out StLex);
          }
          if (Elrevia.Delphi.Units.System.CompareStr(TableName, "") != 0)
          {
            if (CodeLexem == 102)
            {
              CodeLexem = Parser.GetNext(out StLex);
            }
            // The candidate becomes the alias only when it is name-like, is not one of the listed
            // codes and is not a clause lexem; otherwise the alias is empty.
            if (CodeLexem == (-103) || CodeLexem >= 100 && CodeLexem != 121 && CodeLexem != 116 && CodeLexem != 122 && CodeLexem != 135 && CodeLexem != 113 && CodeLexem != 128 && !Parser.IsClauseLexem(CodeLexem))
            {
              TableAlias = StLex;
              CodeLexem = Parser.GetNext(out StLex);
            }
            else
            {
              TableAlias = "";
            }
            // A name followed by "(" is not recorded.
            if (Elrevia.Delphi.Units.System.CompareStr(StLex, "(") != 0)
            {
              TblInfo = Holder.TablesInfo.Add();
              // Both flags are false, so names are case-folded to the dialect and quoted only
              // where needed.
              TblInfo.TableName = Self.NormalizeName(TableName, false, false);
              TblInfo.TableAlias = Self.NormalizeName(TableAlias, false, false);
            }
          }
        }
        if (CodeLexem == 0)
          break;
        // Skips the rest of the current item, passing over bracketed parts whole. After codes 113,
        // 116, 121, 122 or 135, or after a ',', the outer loop resumes at the next lexem. A ")" or
        // a top-level clause lexem ends this call. Example: a x , b records a with alias x, then
        // b.
        do
        {
          if (Elrevia.Delphi.Units.System.CompareStr(StLex, "(") == 0)
          {
            SkipBrackets(Parser, ref CodeLexem, ref StLex);
            if (CodeLexem != 0)
            {
              CodeLexem = Parser.GetNext(out StLex);
            }
          }
          if (CodeLexem == 113 || CodeLexem == 116 || CodeLexem == 121 || CodeLexem == 122 || CodeLexem == 135)
          {
            CodeLexem = Parser.GetNext(out StLex);
            break;
          }
          if (Elrevia.Delphi.Units.System.CompareStr(StLex, ",") == 0)
          {
            CodeLexem = Parser.GetNext(out StLex);
            break;
          }
          if (Elrevia.Delphi.Units.System.CompareStr(StLex, ")") == 0 || !InBrackets && Parser.IsClauseLexem(CodeLexem))
            return;
          CodeLexem = Parser.GetNext(out StLex);
        }
        while (!(CodeLexem == 0));
      }
      while (CodeLexem != 0);
    }
    /// <summary>
    /// Class reference for TSQLInfo. Instance is the single shared reference, created in the static
    /// constructor, which also runs TSQLInfo's static constructor; DefaultClassParent and Prototype
    /// both return it. CreateInstance builds a TSQLInfo bound to the given parser class.
    /// </summary>
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class SqlInfoClass : Elrevia.Delphi.ClassReference
    {
      public static SqlInfoClass Instance;
      public static SqlInfoClass DefaultClassParent => Instance;
      public static SqlInfoClass Prototype => Instance;
      public SqlInfoClass()
      {
        FInstanceTypeHandle = typeof(TSQLInfo).TypeHandle;
      }
      static SqlInfoClass()
      {
        Instance = new SqlInfoClass();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLInfo).TypeHandle);
      }
      public virtual object CreateInstance(Devart.Dac.TSQLParser.SqlParserClass ParserClass) { return new TSQLInfo(ParserClass); }
    }
  }
}
