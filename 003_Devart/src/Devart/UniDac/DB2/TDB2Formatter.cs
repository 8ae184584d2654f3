/*
 * Gives the DB2 SQL formatter its function and macro tables from DB2UniProvider. The static
 * constructor runs that provider's static initialization first.
 */
using Elrevia.Delphi;
using Devart.UniDac;
using Devart.UniDac.DB2.Units;

namespace Devart.UniDac.DB2
{
	[TUnitNameAttribute("Devart.UniDac.DB2.DB2UniProvider")]
	public partial class TDB2Formatter : Devart.UniDac.TUniSqlFormatter
	{
		public TDB2Formatter()
		{
			FFunctions = DB2UniProvider.DB2Functions;
			FPredefinedMacros = DB2UniProvider.DB2Macros;
		}
		
		static TDB2Formatter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2UniProvider).TypeHandle);
		}
	}
}
