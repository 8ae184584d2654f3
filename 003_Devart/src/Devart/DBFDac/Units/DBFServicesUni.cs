/*
 * Forces its dependency units to initialize before anything else runs, in the same way as the ADS
 * services unit. Its static constructor runs the static constructors of the runtime, dataset, ODBC
 * and DBF class units in the listed order. It then calls Initialize, whose body is empty. The list
 * ends at DBFClassesUni and does not include CRFunctions or DAConsts.
 */
using System.Runtime.CompilerServices;

namespace Devart.DBFDac.Units {
	public sealed class DBFServicesUni {
		static DBFServicesUni() {
			// Each listed type's static constructor runs once, and in this order, before
			// Initialize is reached.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
			// Runs only after all dependencies above are initialized.
			Initialize();
		}
		
		#region Methods
		/// <summary>
		/// Has an empty body, so calling it changes no state.
		/// </summary>
		public static void Initialize() {
		}
		#endregion 
	}
}
