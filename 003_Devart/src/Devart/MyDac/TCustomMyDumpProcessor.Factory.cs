/*
 * Keeps the shared factory for TCustomMyDumpProcessor. It creates one processor per TDADump owner
 * and links upward to the TDADumpProcessor factory.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
public partial class TCustomMyDumpProcessor : Devart.Dac.TDADumpProcessor {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class DumpProcessorFactory : Devart.Dac.TDADumpProcessor.DumpProcessorFactory {
		public static new DumpProcessorFactory Instance;
		public DumpProcessorFactory() {
			FInstanceTypeHandle = typeof(TCustomMyDumpProcessor).TypeHandle;
			FClassParent = Devart.Dac.TDADumpProcessor.DumpProcessorFactory.Instance;
		}

		/// <summary>
		/// The factory stores itself first and then triggers the processor type's static
		/// constructor, so Instance is already set while that constructor runs.
		/// </summary>
		static DumpProcessorFactory() {
			Instance = new TCustomMyDumpProcessor.DumpProcessorFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMyDumpProcessor).TypeHandle);
		}

		/// <summary>
		/// Each call returns a new processor bound to Owner, and nothing is cached between calls.
		/// </summary>
		public override System.Object CreateInstance(Devart.Dac.TDADump Owner)
		{
			System.Object ret = new TCustomMyDumpProcessor(Owner);
			return ret;}
	}
}

}
