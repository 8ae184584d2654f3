/*
 * Holds the shared factory whose CreateInstance returns a fresh TMySQLMetaData object. It is
 * linked to the TCRMetaData factory as its parent.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
public partial class TMySQLMetaData : Devart.Dac.TCRMetaData {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class MetaDataFactory : Devart.Dac.TCRMetaData.CRMetaDataFactory {
		public static new MetaDataFactory Instance;
		public MetaDataFactory() {
			FInstanceTypeHandle = typeof(TMySQLMetaData).TypeHandle;
			FClassParent = Devart.Dac.TCRMetaData.CRMetaDataFactory.Instance;
		}

		static MetaDataFactory() {
			// The instance constructor runs here, so the parent link is set before Instance is
			// published.
			Instance = new TMySQLMetaData.MetaDataFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMySQLMetaData).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TMySQLMetaData();
			return ret;}
	}
}

}
