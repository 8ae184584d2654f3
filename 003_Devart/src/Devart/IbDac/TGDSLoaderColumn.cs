/*
 * Singleton factory creating TGDSLoaderColumn objects; TGDSLoader's factory hands out this
 * Instance as its column factory. Its constructor links to the base loader column factory's
 * singleton, and Instance is set before the column class's static initialization is forced.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCClassesUni")]
public partial class TGDSLoaderColumn : TCRLoaderColumn
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class GdsLoaderColumnFactory : TCRLoaderColumn.LoaderColumnFactory{
		public static new GdsLoaderColumnFactory Instance;
		public GdsLoaderColumnFactory()
		{
			FInstanceTypeHandle = typeof(TGDSLoaderColumn).TypeHandle;
			FClassParent = TCRLoaderColumn.LoaderColumnFactory.Instance;
		}

		static GdsLoaderColumnFactory(){
			Instance = new TGDSLoaderColumn.GdsLoaderColumnFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TGDSLoaderColumn).TypeHandle);
		}

		public override object CreateInstance(){
			return new TGDSLoaderColumn();
		}
	}
}
}
