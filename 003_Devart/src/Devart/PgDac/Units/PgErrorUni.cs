/*
 * Forces the class constructors of the units it depends on to run, in this fixed order, before
 * calling its own empty InitializeErrors hook.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.PgDac.Units
{
	
	public sealed class PgErrorUni
	{
		static PgErrorUni()
		{
			RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RunClassConstructor(typeof(DBAccess).TypeHandle);
			RunClassConstructor(typeof(Classes).TypeHandle);
			RunClassConstructor(typeof(SysUtils).TypeHandle);
			RunClassConstructor(typeof(PgSQLProtocolUni).TypeHandle);
			RunClassConstructor(typeof(Db).TypeHandle);
			// Runs last, so every unit listed above has been initialized when it is called.
			InitializeErrors();
		}
		
		public static void InitializeErrors()
		{
		}
	}
}
