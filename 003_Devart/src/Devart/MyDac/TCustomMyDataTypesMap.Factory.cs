/*
 * Holds the shared factory for TCustomMyDataTypesMap, whose parameterless CreateInstance returns a
 * fresh map. Its parent link is the TDataTypesMap factory.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
public partial class TCustomMyDataTypesMap : Devart.Dac.TDataTypesMap {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class DataTypesMapFactory : Devart.Dac.TDataTypesMap.DataTypesMapFactory {
		public static new DataTypesMapFactory Instance;
		public DataTypesMapFactory() {
			FInstanceTypeHandle = typeof(TCustomMyDataTypesMap).TypeHandle;
			// Links this factory to its base-class factory, so the chain of factories follows the
			// inheritance of the maps they build.
			FClassParent = Devart.Dac.TDataTypesMap.DataTypesMapFactory.Instance;
		}

		static DataTypesMapFactory() {
			Instance = new TCustomMyDataTypesMap.DataTypesMapFactory();
			// Forces the TCustomMyDataTypesMap static initialization before any map is created
			// through this factory.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMyDataTypesMap).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TCustomMyDataTypesMap();
			return ret;}
	}
}

}
