/*
 * Keeps the shared factory for TMySQLLoader. Besides building loaders, it reports which record set
 * factory those loaders use, namely the TMySQLRecordset one. Its parent is the TCRLoader factory.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
public partial class TMySQLLoader : Devart.Dac.TCRLoader {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class LoaderFactory : Devart.Dac.TCRLoader.LoaderClassFactory {
		public static new LoaderFactory Instance;
		public LoaderFactory() {
			FInstanceTypeHandle = typeof(TMySQLLoader).TypeHandle;
			FClassParent = Devart.Dac.TCRLoader.LoaderClassFactory.Instance;
		}

		static LoaderFactory() {
			Instance = new TMySQLLoader.LoaderFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMySQLLoader).TypeHandle);
		}

		/// <summary>
		/// Returns the shared TMySQLRecordset factory object and never creates a new one, so every
		/// caller receives the same record set factory.
		/// </summary>
		protected internal override Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			Devart.Dac.TCRRecordSet.CRRecordSetFactory ret = TMySQLRecordset.RecordsetFactory.Instance;
			return ret;}

		/// <summary>
		/// Builds a loader with no arguments and returns it typed as object.
		/// </summary>
		public override System.Object CreateInstance()
		{
			System.Object ret = new TMySQLLoader();
			return ret;}
	}
}

}
