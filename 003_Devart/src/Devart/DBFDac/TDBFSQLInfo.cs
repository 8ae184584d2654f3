/*
 * Changes the ODBC SQL description for DBF tables so that identifiers are reported as mixed case.
 * Quote characters and all other behaviour are inherited unchanged. The nested factory creates
 * instances from a parser class and has the ODBC SQL-info factory as its parent.
 */
namespace Devart.DBFDac
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Devart.Dac;
	using Devart.ODBCDac;

	[Elrevia.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFSQLInfo : TODBCSQLInfo
	{
		/// <summary>
		/// Only identifier case is overridden here, while the Access variant also replaces the
		/// quote characters.
		/// </summary>
		public override TIdentCase IdentCase()
		{
			TIdentCase result;
			result = TIdentCase.icMixed;
			return result;
		}

		static TDBFSQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.Units.DBFClassesUni).TypeHandle);
		}

		public TDBFSQLInfo(TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DbfSqlInfoFactory : TODBCSQLInfo.ODBCSQLInfoFactory
		{
                public static new DbfSqlInfoFactory Instance;
                public DbfSqlInfoFactory()
                {
		FInstanceTypeHandle = typeof(TDBFSQLInfo).TypeHandle;
		FClassParent = TODBCSQLInfo.ODBCSQLInfoFactory.Instance;
                }

				static DbfSqlInfoFactory()
				{
					// Instance is set before TDBFSQLInfo's class constructor is forced to run.
					Instance = new TDBFSQLInfo.DbfSqlInfoFactory();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFSQLInfo).TypeHandle);
				}

				public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
				{
					object result;
					result = new TDBFSQLInfo(ParserClass);
					return result;
				}

		}

	}
}
