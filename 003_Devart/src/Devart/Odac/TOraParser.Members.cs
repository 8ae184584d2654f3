using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Devart.Odac
{
  // The members of the UniDac provider's SQL parser (its class reference is in Ora.cs), in the
  // shape of the standalone components' OraParser3.
  public partial class TOraParser
  {
    internal bool FInWrapped;
    protected internal override void InitParser()
    {
      base.InitParser();
      this.FKeywordLexems = Devart.Odac.Units.OraParserUni.OraKeywordLexems;
      this.CommentBegin = "/*";
      this.CommentEnd = "*/";
      this.AlternativeQuoting = true;
      {
        int[] OldClauses;
        int[] NewClauses;
        // The clause table is resized to exactly 10 entries. Up to 10 old entries are copied, and
        // all 10 are then overwritten below, so a longer base table is cut to 10.
        OldClauses = this.FClauses;
        NewClauses = new int[10];
        if ( OldClauses != null )
        {
          int CopyCount;
          {
            CopyCount = OldClauses.Length;
            if ( CopyCount > 10 )
              CopyCount = 10;
            if ( CopyCount > 0 )
              Array.Copy( OldClauses, NewClauses, CopyCount);
          }
        }
        this.FClauses = NewClauses;
      };
      this.FClauses[0] = 144;
      this.FClauses[1] = 1021;
      this.FClauses[2] = 1002;
      this.FClauses[3] = 114;
      this.FClauses[4] = 115;
      this.FClauses[5] = 142;
      this.FClauses[6] = 118;
      this.FClauses[7] = 125;
      this.FClauses[8] = 131;
      this.FClauses[9] = 111;
    }
    static TOraParser()
    {
      // This forces the OraParser unit's static data, including OraKeywordLexems, to be
      // initialized before InitParser reads it.
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraParserUni).TypeHandle );
    }
    public TOraParser([In]string Text) : base( Text)
    {
    }
    public TOraParser([In]Elrevia.Vcl.TStream Stream, [DefaultParameterValue(null)]System.Text.Encoding AEncoding) : base( Stream, AEncoding)
    {
    }
    public TOraParser()
    {
    }
    /// <summary>
    /// Tracks whether the lexer is inside a wrapped block, so that IsMacroAllowed can refuse macros
    /// there.
    /// </summary>
    public override int GetNext(out string Lexem)
    {
      int Result;
      Result = base.GetNext( out Lexem);
      if (  ( Result == 1026 ) ) {
        this.FInWrapped = true;
      }
      else
      {
        // A wrapped block started by lexem code 1026 ends only at a "/" lexem for which PrevCol()
        // is 0. Any other "/" inside the block keeps FInWrapped set.
        if (  ( ( this.FInWrapped ) && ( Lexem == "/" ) && ( this.PrevCol() == 0 ) ) ) {
          this.FInWrapped = false;
        }
      };
      return Result;
    }
    public override bool IsMacroAllowed( int Code)
    {
      bool Result;
      // Inside a wrapped block, macros are refused for every code, so the block text passes
      // through unchanged.
      if (  this.FInWrapped) {
        Result = false;
      }
      else
      {
        Result = base.IsMacroAllowed( Code);
      };
      return Result;
    }
  }
}
