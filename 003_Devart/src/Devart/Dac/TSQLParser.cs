/*
 * Configures a lexer for SQL text: the keyword and symbol tables, the single quote for strings and
 * the double quote for identifiers, '--' line comments, and extra identifier characters. It also
 * keeps an ordered table of clause lexem codes. IsClauseLexem, PosClauseLexem and
 * CompareClauseLexems answer membership and order against that table, so InitParser must have
 * filled it first. The nested SqlParserClass is the class reference other code uses to create
 * parsers, so a subclass reference yields a subclass parser.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRParser")]
  public partial class TSQLParser : TParser
  {
    /// <summary>
    /// Clause lexem codes in order; an entry's index is its rank in CompareClauseLexems.
    /// </summary>
    protected internal int[] FClauses;

    protected internal override void InitParser()
    {
      base.InitParser();
      FKeywordLexems = Units.CRParser.SQLKeywordLexems;
      FSymbolLexems = Units.CRParser.SQLSymbolLexems;
      TSQLParser Parser = this;
      // FClauses is resized to seven entries, keeping any earlier values. Every slot is then
      // overwritten, so the order below alone fixes the ranking.
      int[] OldClauses = Parser.FClauses;
      int[] NewClauses = new int[7];
      if (OldClauses != null)
      {
        int CopyCount;
        if ((CopyCount = OldClauses.Length) > 7) CopyCount = 7;
        if (CopyCount > 0) System.Array.Copy(OldClauses, NewClauses, CopyCount);
      }
      Parser.FClauses = NewClauses;
      FClauses[0] = 144;
      FClauses[1] = 114;
      FClauses[2] = 115;
      FClauses[3] = 142;
      FClauses[4] = 118;
      FClauses[5] = 125;
      FClauses[6] = 131;
    }

    protected internal override bool IsAlpha(char Ch)
    {
      bool result;
      // Characters 35 and 36, '#' and '$', count as identifier letters in addition to those the
      // base accepts.
      if ((uint)(Ch - 35) <= 1U)
      {
        result = true;
      }
      else
      {
        result = base.IsAlpha(Ch);
      }
      return result;
    }

    protected internal override bool IsStringQuote(char Ch)
    {
      bool result;
      result = false;
      if (Ch == '\'')
      {
        result = true;
      }
      return result;
    }

    protected internal override bool IsIdentQuote(char Ch)
    {
      bool result;
      result = false;
      if (Ch == '"')
      {
        result = true;
      }
      return result;
    }

    protected internal override bool IsInlineComment(char Ch, int Pos)
    {
      // True only when Ch is '-', TextLength is at least Pos + 2, and the character at Pos + 1 is
      // also '-'. The length test comes before the read of this[Pos + 1].
      int Found = (TextLength < Pos + 2 || Ch != (ushort)'-' || this[Pos + 1] != (ushort)'-' ? 0 : 1);
      bool result = Found != 0;
      return result;
    }

    public bool IsClauseLexem(int Code)
    {
      bool result = !(PosClauseLexem(Code) == -1);
      return result;
    }

    /// <summary>
    /// Linear search of FClauses that returns the 0-based index of Code, or -1 when Code is absent.
    /// Calls Assert when FClauses is null or empty.
    /// </summary>
    public int PosClauseLexem(int Code)
    {
      int I;
      int Limit;
      int result;
      int[] Clauses = FClauses;
      if ((Clauses != null ? Clauses.Length : 0) <= 0)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 1331);
      result = -1;
      int First = 0;
      int[] LoopClauses = FClauses;
      Limit = (LoopClauses != null ? LoopClauses.Length : 0) - 1;
      I = First;
      if (Limit >= I)
      {
        Limit++;
        do
        {
          if (Code == FClauses[I])
          {
            result = I;
            break;
          }
          I++;
        }
        while (I != Limit);
      }
      return result;
    }

    /// <summary>
    /// Returns -2 when either code is not a clause lexem, and otherwise the sign of the difference
    /// of their positions. 114 sits at 1 and 142 at 3, so (114, 142) gives -1 and (142, 114) gives
    /// 1.
    /// </summary>
    public int CompareClauseLexems([In] int Code1, [In] int Code2)
    {
      int I1, I2;
      int result;
      I1 = PosClauseLexem(Code1);
      I2 = PosClauseLexem(Code2);
      if (I1 == -1 || I2 == -1)
      {
        result = -2;
      }
      else
        if (I1 > I2)
      {
        result = 1;
      }
      else
        if (I1 < I2)
      {
        result = -1;
      }
      else
      {
        result = 0;
      }
      return result;
    }

    public virtual bool IsMacroAllowed(int Code)
    {
      // Only code -106 is refused.
      bool result = !(Code == -106);
      return result;
    }

    static TSQLParser()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CRParser).TypeHandle);
    }

    public TSQLParser([In] string Text) : base(Text)
    {
    }

    public TSQLParser([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding) : base(Stream, AEncoding)
    {
    }

    public TSQLParser()
    {
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class SqlParserClass : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// The single shared reference, created in the static constructor. That constructor also runs
      /// TSQLParser's static constructor, which in turn runs the CRParser unit's.
      /// </summary>
      public static SqlParserClass Instance;
      public static SqlParserClass SqlParserClassInstance => Instance;
      public SqlParserClass()
      {
        FInstanceTypeHandle = typeof(TSQLParser).TypeHandle;
      }
      static SqlParserClass()
      {
        Instance = new SqlParserClass();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLParser).TypeHandle);
      }
      /// <summary>
      /// The CreateInstance overloads mirror the three constructors. NewInstance calls the virtual
      /// string overload, so a reference that overrides it yields its own parser type.
      /// </summary>
      public virtual object CreateInstance() { return new TSQLParser(); }
      public virtual object CreateInstance(string Text) { return new TSQLParser(Text); }
      public virtual object CreateInstance(Elrevia.Vcl.TStream Stream, global::System.Text.Encoding AEncoding) { return new TSQLParser(Stream, AEncoding); }
      // Creates a parser of this class over the SQL text.
      public virtual object NewInstance(string SQL) { return CreateInstance(SQL); }
      // Numbers after the macro character are macro names only where a subclass allows them.
      public virtual bool IsNumericMacroNameAllowed() { return false; }
      // ALL and DISTINCT may stand between SELECT and the first column.
      public virtual bool IsSelectModifier(int Code) { return Code == Units.CRParser.lxALL || Code == Units.CRParser.lxDISTINCT; }
      // A lone word of the select list that is a constant of SQL itself, not a column.
      public virtual bool IsFunctionOrConst(string UpperedName)
      {
        return UpperedName == "NULL" || UpperedName == "CURRENT_DATE" || UpperedName == "CURRENT_TIME" || UpperedName == "CURRENT_TIMESTAMP";
      }
      // Columns every row has without the table declaring them; subclasses name theirs.
      public virtual bool IsQuasiColumn(string UpperedName) { return false; }
    }
  }
}
