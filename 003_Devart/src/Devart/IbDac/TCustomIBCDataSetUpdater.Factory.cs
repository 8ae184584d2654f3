/*
 * Singleton factory that creates TCustomIBCDataSetUpdater objects for a given TDataSetService
 * owner, chained to the base updater factory's singleton as its parent.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCServicesUni")]
public partial class TCustomIBCDataSetUpdater : TDADataSetUpdater
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public new partial class DataSetUpdaterFactory : TDADataSetUpdater.DADataSetUpdaterFactory{
		public static new DataSetUpdaterFactory Instance;
		public DataSetUpdaterFactory()
		{
			FInstanceTypeHandle = typeof(TCustomIBCDataSetUpdater).TypeHandle;
			// Because this reads a static field, the base factory's static constructor has already
			// run, so the parent singleton exists before it is stored here.
			FClassParent = TDADataSetUpdater.DADataSetUpdaterFactory.Instance;
		}

		static DataSetUpdaterFactory(){
			// Instance is assigned before the updater's static constructor is forced, so code in
			// that constructor can already reach this factory.
			Instance = new TCustomIBCDataSetUpdater.DataSetUpdaterFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCDataSetUpdater).TypeHandle);
		}

		public override object CreateInstance(TDataSetService AOwner){
			return new TCustomIBCDataSetUpdater(AOwner);
		}
	}
}
}
