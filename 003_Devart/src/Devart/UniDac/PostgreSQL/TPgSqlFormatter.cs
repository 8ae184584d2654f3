/*
 * SQL formatter for PostgreSQL. Its constructor takes the function table and predefined macros
 * from PostgreSQLUniProvider, whose static initialization the class constructor forces first, so
 * both are initialized before any instance reads them.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Devart.UniDac.PostgreSQL
{
	/* PostgreSQLUniProvider.pas' */
	[Elrevia.Delphi.TUnitName("Devart.UniDac.PostgreSQL.PostgreSQLUniProvider")]
	public  partial class TPgSqlFormatter : TUniSqlFormatter
	{
		public TPgSqlFormatter()
		{
			FFunctions = Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider.PgFunctions;
			FPredefinedMacros = Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider.PgMacros;
		}
		static TPgSqlFormatter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider).TypeHandle);
		}
	}
}
