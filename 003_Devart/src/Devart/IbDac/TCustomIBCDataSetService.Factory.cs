/*
 * Provides the singleton class-reference factory that creates TCustomIBCDataSetService objects
 * owned by a TMemDataSet. The static constructor sets Instance first and then forces the service
 * class's static initialization, so that initializer can already read a non-null factory.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCServicesUni")]
public partial class TCustomIBCDataSetService : TDADataSetService
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public new partial class DataSetServiceFactory : TDADataSetService.DADataSetServiceFactory{
		public static new DataSetServiceFactory Instance;
		public DataSetServiceFactory()
		{
			FInstanceTypeHandle = typeof(TCustomIBCDataSetService).TypeHandle;
			// Reading the parent's Instance runs the parent factory's static constructor first, so
			// the chain of factories is built from the base upward.
			FClassParent = TDADataSetService.DADataSetServiceFactory.Instance;
		}

		static DataSetServiceFactory(){
			Instance = new TCustomIBCDataSetService.DataSetServiceFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCDataSetService).TypeHandle);
		}

		public override object CreateInstance(TMemDataSet AOwner){
			return new TCustomIBCDataSetService(AOwner);
		}
	}
}
}
