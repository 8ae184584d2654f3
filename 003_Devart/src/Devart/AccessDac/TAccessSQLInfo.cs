/*
 * Describes Access SQL syntax for the ODBC layer: identifiers are quoted with square brackets and
 * treated as mixed case, and everything else comes from the ODBC base. The nested factory builds
 * an instance from a parser class and has the ODBC SQL-info factory as its parent.
 */
namespace Devart.AccessDac
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Devart.Dac;
	using Devart.ODBCDac;

	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessSQLInfo : TODBCSQLInfo
	{
		/// <summary>
		/// Used with RightQuote, so a name such as Order Details is written as [Order Details].
		/// </summary>
		public override char LeftQuote()
		{
			char result;
			result = '[';
			return result;
		}

		public override char RightQuote()
		{
			char result;
			result = ']';
			return result;
		}

		/// <summary>
		/// Reports mixed case for identifiers, overriding whatever case rule the ODBC base reports.
		/// </summary>
		public override TIdentCase IdentCase()
		{
			TIdentCase result;
			result = TIdentCase.icMixed;
			return result;
		}

		static TAccessSQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessClassesUni).TypeHandle);
		}

		public TAccessSQLInfo(TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class AccessSqlInfoFactory : TODBCSQLInfo.ODBCSQLInfoFactory
		{
                public static new AccessSqlInfoFactory Instance;
                public AccessSqlInfoFactory()
                {
		FInstanceTypeHandle = typeof(TAccessSQLInfo).TypeHandle;
		FClassParent = TODBCSQLInfo.ODBCSQLInfoFactory.Instance;
                }

				static AccessSqlInfoFactory()
				{
					Instance = new TAccessSQLInfo.AccessSqlInfoFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessSQLInfo).TypeHandle);
				}

				public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
				{
					object result;
					// The parser class goes straight to the base constructor.
					result = new TAccessSQLInfo(ParserClass);
					return result;
				}

		}

	}
}
