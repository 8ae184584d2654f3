/*
 * A class reference for TMyUniParser, the subclass of TMyParser; it is chained under TMyParser's
 * ParserFactory and overrides all three of its CreateInstance forms, so code holding a
 * ParserFactory gets TMyUniParser objects when given this Instance.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Devart.Dac;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Devart.MyDac;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyParserUni")]
	public partial class TMyUniParser : Devart.MyDac.TMyParser
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class UniParserFactory : Devart.MyDac.TMyParser.ParserFactory
		{
			public static new UniParserFactory Instance;
			public UniParserFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMyUniParser).TypeHandle;
				// The parent is TMyParser's factory rather than the generic parser factory, so the
				// chain runs TMyUniParser, TMyParser, TSQLParser.
				this.FClassParent = Devart.MyDac.TMyParser.ParserFactory.Instance;
			}
			
			static UniParserFactory()
			{
				UniParserFactory.Instance = new Devart.MyDac.TMyUniParser.UniParserFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyUniParser).TypeHandle);
			}
			
			public override System.Object CreateInstance([In]string Text)
			{
				System.Object Result;
				Result = new TMyUniParser(Text);
				return Result;
			}
			
			/// <summary>
			/// The default null encoding is passed on as it is.
			/// </summary>
			public override System.Object CreateInstance([In]Elrevia.Vcl.TStream Stream, System.Text.Encoding AEncoding = null)
			{
				System.Object Result;
				Result = new TMyUniParser(Stream, AEncoding);
				return Result;
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMyUniParser();
				return Result;
			}
		}
	}
}
