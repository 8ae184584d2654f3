/*
 * Ensures that the class constructors of each unit the Access services depend on run, in the order
 * listed, before this unit is used, and then calls its own Initialize; RunClassConstructor runs a
 * type's static constructor at most once.
 */
using System.Runtime.CompilerServices;

namespace Devart.AccessDac.Units {
	/// <summary>
	/// Unit of the Access dataset service and updater; it holds no state of its own.
	/// </summary>
	public sealed class AccessServicesUni {
		/// <summary>
		/// Touching any member of this class runs this chain first.
		/// </summary>
		static AccessServicesUni() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AccessClassesUni).TypeHandle);
			Initialize();
		}

		/// <summary>
		/// Empty: calling it only triggers the static constructor above.
		/// </summary>
		public static void Initialize() {
		}
	}
}
