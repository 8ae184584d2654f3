/*
 * Singleton factory that creates TUniDataSetSpecificOptions objects for a TCustomUniDataSet owner.
 * It extends OptionsHolderRef and takes that root reference's singleton as its parent.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniDataSetSpecificOptions : TSpecificOptionsHolder
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class DataSetSpecificOptionsFactory : TSpecificOptionsHolder.OptionsHolderRef{
		public static new DataSetSpecificOptionsFactory Instance;
		public DataSetSpecificOptionsFactory()
		{
			FInstanceTypeHandle = typeof(TUniDataSetSpecificOptions).TypeHandle;
			FClassParent = TSpecificOptionsHolder.OptionsHolderRef.Instance;
		}

		static DataSetSpecificOptionsFactory(){
			Instance = new TUniDataSetSpecificOptions.DataSetSpecificOptionsFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniDataSetSpecificOptions).TypeHandle);
		}

		/// <summary>
		/// Adds the data set owner in front of the provider function; both go unchanged to the
		/// options constructor.
		/// </summary>
		public virtual object CreateInstance(TCustomUniDataSet AOwner, TGetUniProviderFunc GetUniProviderFunc){
			return new TUniDataSetSpecificOptions(AOwner, GetUniProviderFunc);
		}
	}
}
}
