/*
 * Keeps the shared factory for TPgParser. It builds a parser from a string, from a stream with an
 * optional encoding, or with no input, and each overload forwards to the matching TPgParser
 * constructor. The TPgSQLCommand factory returns this object as its parser class.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgParserUni")]
public partial class TPgParser : Devart.Dac.TSQLParser {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class ParserFactory : Devart.Dac.TSQLParser.SqlParserClass {
		public static new ParserFactory Instance;
		/// <summary>
		/// Prototype is another name for Instance and returns the same object.
		/// </summary>
		public static ParserFactory Prototype => Instance;
		public ParserFactory() {
			FInstanceTypeHandle = typeof(TPgParser).TypeHandle;
			FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
		}

		static ParserFactory() {
			Instance = new TPgParser.ParserFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgParser).TypeHandle);
		}

		/// <summary>
		/// Text is passed unchanged to the parser constructor.
		/// </summary>
		public override System.Object CreateInstance([In] string Text)
		{
			System.Object ret = new TPgParser(Text);
			return ret;}

		/// <summary>
		/// AEncoding defaults to null when left out, and the null is passed on to the TPgParser
		/// constructor unchanged.
		/// </summary>
		public override System.Object CreateInstance([In] Elrevia.Vcl.TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding)
		{
			System.Object ret = new TPgParser(Stream, AEncoding);
			return ret;}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgParser();
			return ret;}
	}
}

}
