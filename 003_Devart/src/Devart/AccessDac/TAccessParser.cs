/*
 * Adapts the SQL parser to Access identifier quoting, where names may be wrapped in double quotes
 * or square brackets. IsIdentQuote tells the base parser which characters act as identifier
 * quotes, and ToRightQuote picks the matching closing character.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.AccessDac.Units;
using Devart.Dac.Units;
namespace Devart.AccessDac
{
    [TUnitName("Devart.AccessDac.AccessParserUni")]
    public partial class TAccessParser : TSQLParser
    {
        /// <summary>
        /// The closing bracket counts as a quote as well as the two opening characters.
        /// </summary>
        protected internal override bool IsIdentQuote(char Ch)
        {
            bool Result;
            switch (Ch) {
                case '"' :
                case '[' :
                case ']' : Result = true; break;
                default: Result = false; break;
            }
            return Result;
        }
        protected internal override void ToRightQuote(char LeftQuote)
        {
            // A bracket is closed by its mirror, so "[Order Details]" is scanned up to the ']'. A
            // double quote is closed by another double quote.
            if (LeftQuote == '[') {
                base.ToRightQuote(']');
            }
            else {
                base.ToRightQuote(LeftQuote);
            }
        }
        static TAccessParser()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessParserUni).TypeHandle);
        }
        public TAccessParser([In]String Text)
            : base(Text)
        {
        }
        public TAccessParser([In]TStream Stream, [DefaultParameterValue(null)]System.Text.Encoding AEncoding)
            : base(Stream, AEncoding)
        {
        }
        public TAccessParser()
        {
        }
    } // TAccessParser
}
