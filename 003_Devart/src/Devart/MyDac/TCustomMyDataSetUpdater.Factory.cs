/*
 * Keeps the shared factory that creates TCustomMyDataSetUpdater objects for a given data set
 * service. It is chained to the DADataSetUpdaterFactory singleton as its parent.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
public partial class TCustomMyDataSetUpdater : Devart.Dac.TDADataSetUpdater {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class DataSetUpdaterFactory : Devart.Dac.TDADataSetUpdater.DADataSetUpdaterFactory {
		/// <summary>
		/// The new modifier hides the base Instance, so code that reads Instance through the base
		/// factory type gets the base singleton and not this one.
		/// </summary>
		public static new DataSetUpdaterFactory Instance;
		public DataSetUpdaterFactory() {
			FInstanceTypeHandle = typeof(TCustomMyDataSetUpdater).TypeHandle;
			FClassParent = Devart.Dac.TDADataSetUpdater.DADataSetUpdaterFactory.Instance;
		}

		static DataSetUpdaterFactory() {
			Instance = new TCustomMyDataSetUpdater.DataSetUpdaterFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMyDataSetUpdater).TypeHandle);
		}

		/// <summary>
		/// The updater is built around AOwner and returned as object, so callers cast it to the
		/// updater type.
		/// </summary>
		public override System.Object CreateInstance(Devart.Dac.TDataSetService AOwner)
		{
			System.Object ret = new TCustomMyDataSetUpdater(AOwner);
			return ret;}
	}
}

}
