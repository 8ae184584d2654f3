/*
 * Singleton factory that creates TGDSMetaData objects without arguments, linked to the base
 * metadata factory's singleton. The static constructor sets Instance before running TGDSMetaData's
 * static initialization, so code there can already read it.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCClassesUni")]
public partial class TGDSMetaData : TCRMetaData
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class GdsMetaDataFactory : TCRMetaData.CRMetaDataFactory{
		public static new GdsMetaDataFactory Instance;
		public GdsMetaDataFactory()
		{
			FInstanceTypeHandle = typeof(TGDSMetaData).TypeHandle;
			FClassParent = TCRMetaData.CRMetaDataFactory.Instance;
		}

		static GdsMetaDataFactory(){
			Instance = new TGDSMetaData.GdsMetaDataFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TGDSMetaData).TypeHandle);
		}

		public override object CreateInstance(){
			return new TGDSMetaData();
		}
	}
}
}
