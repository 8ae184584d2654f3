/*
 * Class-reference object for TLiteParser, chained under the generic SQL parser class. Its three
 * CreateInstance overrides match TLiteParser's constructors: one reads SQL from a string, one from
 * a TStream with an optional encoding, and one takes no input.
 */
using System;
using System.IO;
using System.Text;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TLiteParser : TSQLParser
    {
        public partial class LiteParserFactory : TSQLParser.SqlParserClass
        {
            public static new LiteParserFactory Instance;
            public LiteParserFactory()
            {
                FInstanceTypeHandle = typeof(TLiteParser).TypeHandle;
                FClassParent = TSQLParser.SqlParserClass.Instance;
            }

            static LiteParserFactory()
            {
                // Instance is set first and TLiteParser's static constructor forced afterwards.
                Instance = new LiteParserFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteParser).TypeHandle);
            }

            public override object CreateInstance([In] String Text) { TLiteParser result = new TLiteParser(Text); return result; }
            /// <summary>
            /// AEncoding defaults to null when omitted; the parser constructor receives it
            /// unchanged.
            /// </summary>
            public override object CreateInstance([In] TStream Stream, [DefaultParameterValue(null)] Encoding AEncoding) { TLiteParser result = new TLiteParser(Stream, AEncoding); return result; }
            public override object CreateInstance() { TLiteParser result = new TLiteParser(); return result; }
        }
    }
}
