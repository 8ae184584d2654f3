using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable 1591

namespace Devart.IbDac
{

[TUnitName("Devart.IbDac.IBCParserUni")]
public partial class TIBCParser : TSQLParser
{
  
  protected internal override void InitParser()
  {
    // The base setup runs first so that the assignments below replace its defaults and are not
    // overwritten by them.
    base.InitParser();
    
    FKeywordLexems = IBCParserUni.IBCKeywordLexems;
    
    CommentBegin = "/*";
    CommentEnd = "*/";
    
    // The clause array is resized to exactly eight and every entry is set, so no value from the
    // base parser is left behind.
    System.Array.Resize(ref FClauses, 8);
    FClauses[0] = 144;
    FClauses[1] = 114;
    FClauses[2] = 115;
    FClauses[3] = 142;
    FClauses[4] = 1014;
    FClauses[5] = 131;
    FClauses[6] = 1019;
    FClauses[7] = 111;
  }

  static TIBCParser()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCParserUni).TypeHandle);
  }

  public TIBCParser([In] string Text) : base(Text)
  {
  }

  public TIBCParser([In] TStream Stream, [Optional, DefaultParameterValue(null)] Encoding AEncoding) : base(Stream, AEncoding)
  {
  }

  public TIBCParser()
  {
  }
}

}

#pragma warning restore 1591
