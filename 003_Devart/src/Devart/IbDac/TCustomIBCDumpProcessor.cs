/*
 * Defines the singleton factory that builds TCustomIBCDumpProcessor objects for a TDADump owner,
 * plus the processor constructor, which hands the owner straight to TDADumpProcessor. Instance is
 * set before the processor's static initialization is forced, and the factory takes the base
 * dump-processor factory's singleton as its parent.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCServicesUni")]
public partial class TCustomIBCDumpProcessor : TDADumpProcessor
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class CustomDumpProcessorFactory : TDADumpProcessor.DumpProcessorFactory{
		public static new CustomDumpProcessorFactory Instance;
		public CustomDumpProcessorFactory()
		{
			FInstanceTypeHandle = typeof(TCustomIBCDumpProcessor).TypeHandle;
			FClassParent = TDADumpProcessor.DumpProcessorFactory.Instance;
		}

		static CustomDumpProcessorFactory(){
			Instance = new TCustomIBCDumpProcessor.CustomDumpProcessorFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCDumpProcessor).TypeHandle);
		}

		public override object CreateInstance(TDADump Owner){
			return new TCustomIBCDumpProcessor(Owner);
		}
	}
}
}
namespace Devart.IbDac
{
    using Devart.Dac;

public partial class TCustomIBCDumpProcessor
{
	/// <summary>
	/// Adds no state of its own; all setup for the owner happens in the base constructor.
	/// </summary>
	public TCustomIBCDumpProcessor(TDADump Owner)
		: base(Owner)
	{
	}
}
}
