/*
 * Supplies TMSParser with a class-reference factory whose parent is the base SQL parser factory.
 * The factory's static constructor assigns Instance and then runs TMSParser's static constructor.
 * Its three CreateInstance overrides build a parser from text, from a stream with an optional
 * encoding, or with no input, and each returns the object as System.Object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Sdac;
namespace Devart.Sdac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSParserUni")]
	public partial class TMSParser : Devart.Dac.TSQLParser
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class ParserFactory : Devart.Dac.TSQLParser.SqlParserClass
		{
			/// <summary>
			/// Reads Instance on every access, so it reflects any later assignment to the public
			/// field. The first access also triggers the static constructor.
			/// </summary>
			public static ParserFactory prototype => Instance;
			public static new ParserFactory Instance;
			
			public ParserFactory() : base()
			{
				FInstanceTypeHandle = typeof(TMSParser).TypeHandle;
				FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
			}
			
			static ParserFactory()
			{
				Instance = new ParserFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSParser).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance([In]string Text)
			{
				object Result = new /* constructor */ TMSParser(Text);
				return Result;
			}
			
			/// <summary>
			/// AEncoding defaults to null, and that value is passed straight to TMSParser's
			/// constructor.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance([In]TStream Stream, [DefaultParameterValueAttribute(null)]System.Text.Encoding AEncoding)
			{
				object Result = new /* constructor */ TMSParser(Stream, AEncoding);
				return Result;
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new /* constructor */ TMSParser();
				return Result;
			}
		}
	}
}
