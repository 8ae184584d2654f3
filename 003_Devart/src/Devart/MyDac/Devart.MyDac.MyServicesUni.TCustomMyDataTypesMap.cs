/*
 * Data-types map subclass whose static constructor runs the MyServicesUni unit's class constructor
 * before the type is first used.
 */
using Elrevia.Delphi;


namespace Devart.MyDac {

	[TUnitNameAttribute("Devart.MyDac.MyServicesUni")]
	public partial class TCustomMyDataTypesMap : Devart.Dac.TDataTypesMap {

		#region class TDataTypesMap
		static TCustomMyDataTypesMap() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyServicesUni).TypeHandle);
		}
		#endregion

	}
}
