/*
 * A SQLite variant of TSQLParser that treats both double quotes and backticks as identifier quotes
 * and leaves all other tokenizing to the base parser. Its static constructor runs the static
 * initialization of LiteParserUni before first use.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac {
	public partial class TLiteParser : TSQLParser {
		protected internal override bool IsIdentQuote(char Ch) {
			bool result = default(bool);
			unchecked {
				result = false;
				if ((Ch == '"') || (Ch == '`'))
					result = true;
				return result;
			}
		}

		static TLiteParser() {
			unchecked {
				RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteParserUni).TypeHandle);
			}
		}
		
		public TLiteParser([In] string Text) : base(Text) {
		}
		
		public TLiteParser([In] TStream Stream, [DefaultParameterValue(null)] Encoding AEncoding) : base(Stream, AEncoding) {
		}
		
		public TLiteParser() : base() {
		}
	}
}
