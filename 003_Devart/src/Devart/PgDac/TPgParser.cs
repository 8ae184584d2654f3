/*
 * Sets up the shared SQL parser for PostgreSQL text, with its keyword table, C-style comments and
 * dollar quoting, and handles quoted literals whose prefix is 'E', where a backslash-escaped quote
 * does not end the literal.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Devart.PgDac.Units;

namespace Devart.PgDac
{
    [TUnitName("Devart.PgDac.PgParserUni")]
    public partial class TPgParser : Devart.Dac.TSQLParser
    {
        protected internal override void InitParser()
        {
            base.InitParser();
            FKeywordLexems = Devart.PgDac.Units.PgParserUni.PgKeywordLexems;
            CommentBegin = "/*";
            CommentEnd = "*/";
            DollarQuoting = true;
            // Makes FClauses exactly ten elements long, keeping up to ten existing entries, before
            // slots 0 to 9 are assigned below.
            int[] _arrayFClauses3 = new int[10];
            int _arrayFClauses1 = FClauses == null ? 0 : FClauses.Length;
            int _arrayFClauses2 = 10;
            if (_arrayFClauses2 > _arrayFClauses1)
                _arrayFClauses2 = _arrayFClauses1;
            if (_arrayFClauses2 > 0)
                Array.Copy(FClauses, 0, _arrayFClauses3, 0, _arrayFClauses2);
            FClauses = _arrayFClauses3;
            FClauses[0] = 144;
            FClauses[1] = 114;
            FClauses[2] = 115;
            FClauses[3] = 142;
            FClauses[4] = 118;
            FClauses[5] = 1000;
            FClauses[6] = 131;
            FClauses[7] = 123;
            FClauses[8] = 127;
            FClauses[9] = 111;
        }
        protected internal override void ToRightQuoteP(char RightQuote)
        {
            // When the character two positions before Pos is 'E', the base scan is repeated: each
            // stop just after a backslash skips one character and scans again, until an unescaped
            // quote or the end of text.
            if ((Pos >= 3) && (this[Pos - 2] == 'E'))
                while (Pos <= TextLength)
                {
                    base.ToRightQuoteP(RightQuote);
                    if (this[Pos - 1] != '\\')
                        break;
                    Pos++;
                }
            else
                base.ToRightQuoteP(RightQuote);
        }
        static TPgParser()
        {
            // Runs PgParserUni's static constructor first, so PgKeywordLexems is set before
            // InitParser reads it.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgParserUni).TypeHandle);
        }
        public TPgParser([In]string Text)
            : base(Text)
        {
        }
        public TPgParser([In]TStream Stream, [DefaultParameterValue(null)]Encoding AEncoding)
            : base(Stream, AEncoding)
        {
        }
        public TPgParser()
            : base()
        {
        }
    }

}
