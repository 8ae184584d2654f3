/*
 * Sets the MySQL parser's quote rules: only a single quote starts a string literal, while double
 * quotes and backticks both quote identifiers.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.MyDac
{
  [TUnitName("Devart.MyDac.MyParserUni")]
  public partial class TMyUniParser : TMyParser
  {
    public TMyUniParser()
    {
    }

    public TMyUniParser([In] string Text) : base(Text)
    {
    }

    public TMyUniParser([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding) : base(Stream, AEncoding)
    {
    }

    protected internal override bool IsStringQuote(char Ch)
    {
      bool Result = Ch == '\'';
      return Result;
    }

    protected internal override bool IsIdentQuote(char Ch)
    {
      bool Result;
      // So "name" is read as an identifier, not as a string.
      Result = Ch == '"' || Ch == '`';
      return Result;
    }
  }
}
