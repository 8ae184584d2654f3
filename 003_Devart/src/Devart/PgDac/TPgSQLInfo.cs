/*
 * Supplies the PostgreSQL flavour of the generic SQL info: column-name parsing steps over a ':'
 * ':' pair, identifier case is reported as lower, and a list of schema names is quoted item by
 * item. The nested factory keeps one shared Instance that builds TPgSQLInfo objects for a given
 * parser class.
 */
namespace Devart.PgDac
{
	using Elrevia.Vcl;
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

	[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
	public partial class TPgSQLInfo : Dac.TSQLInfo
	{
		/// <summary>
		/// After the base parse, a ':' followed by a second ':' makes the parser read one more
		/// token and leave the token after that in Code and Str; a ':' followed by anything else
		/// makes the parser step back one token.
		/// </summary>
		protected internal override void ParseExtColumnName(Dac.TSQLParser Parser, ref int Code, ref string Str)
		{
			base.ParseExtColumnName(Parser, ref Code, ref Str);
			if ((Str == ":")) {
				Code = Parser.GetNext(out Str);
				if ((Str == ":")) {
					Parser.GetNext(out Str);
					Code = Parser.GetNext(out Str);
				}
				else {
					Parser.Back();
				}
			}
		}
		
		public override Dac.TIdentCase IdentCase()
		{
			Dac.TIdentCase Result = default(Dac.TIdentCase);
			Result = Dac.TIdentCase.icLower;
			return Result;
		}
		
		/// <summary>
		/// Splits Value into segments that end at token code 4 or at code 0, which also stops the
		/// loop, runs each segment through QuoteIfNeed and joins the results with commas; for
		/// tokens a, code 4, b, code 0 the result is QuoteIfNeed("a") + "," + QuoteIfNeed("b"), and
		/// an empty Value still yields QuoteIfNeed("").
		/// </summary>
		public string QuoteSchemasIfNeed([System.Runtime.InteropServices.In] string Value)
		{
			string Result = "";
			int Code = 0;
			string Str = "";
			string S = "";
			TPgParser P = default(TPgParser);
			Result = "";
			P = new TPgParser(Value);
			try {
				P.OmitBlank = true;
				P.OmitComment = true;
				P.OmitKeywords = true;
				P.QuotedString = true;
				P.DecSeparator = '.';
				P.ToBegin();
				S = "";
				while (true)
				{
					Code = P.GetNext(out Str);
					if (((Code == 4) || (Code == 0))) {
						if ((Result != "")) {
							Result = Result + ",";
						}
						Result = Result + QuoteIfNeed(S);
						if ((Code == 0)) {
							break;
						}
						S = "";
					}
					else {
						S = S + Str;
					}
				}
			}
			finally {
				// Runs even when QuoteIfNeed throws, so the parser is released on every path.
				P.Free();
			}
			return Result;
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class PgSQLInfoFactory : Dac.TSQLInfo.SqlInfoClass
		{
			public static new PgSQLInfoFactory Instance;
			public PgSQLInfoFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLInfo).TypeHandle;
				FClassParent = Dac.TSQLInfo.SqlInfoClass.DefaultClassParent;
			}

			static PgSQLInfoFactory()
			{
				// Creates Instance first, then forces TPgSQLInfo's static constructor, which in
				// turn runs the PgClassesUni unit's static constructor.
				Instance = new TPgSQLInfo.PgSQLInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLInfo).TypeHandle);
			}
			
			public override object CreateInstance(Dac.TSQLParser.SqlParserClass ParserClass)
			{
				object Result = default(object);
				{
					Result = new TPgSQLInfo(ParserClass);
				}
				return Result;
			}
		}
		
		static TPgSQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgClassesUni).TypeHandle);
		}
		
		public TPgSQLInfo(Dac.TSQLParser.SqlParserClass ParserClass) : base (ParserClass)
		{
		}
	}
	
}
