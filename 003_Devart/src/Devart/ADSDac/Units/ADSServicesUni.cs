/*
 * Ties the services unit's startup to its dependencies. When the class is first touched, its
 * static constructor forces the static constructors of the runtime, dataset, script, dump and ODBC
 * units to run in the listed order. Only then does it call InitializeServices. That method has an
 * empty body, so loading this class has no other effect beyond those dependency initializations.
 */
using System.Runtime.CompilerServices;

namespace Devart.ADSDac.Units {
	public sealed class ADSServicesUni {
		static ADSServicesUni() {
			// Dependencies run in this order because each RunClassConstructor call finishes that
			// type's static setup before the next line; a type already initialized is skipped.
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
			RuntimeHelpers.RunClassConstructor(typeof(ADSClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			// Called last, after every dependency listed above has been initialized.
			InitializeServices();
		}
		
		#region Methods
		/// <summary>
		/// Has an empty body, so this call changes no state.
		/// </summary>
		public static void InitializeServices() {
		}
		#endregion 
	}
}
