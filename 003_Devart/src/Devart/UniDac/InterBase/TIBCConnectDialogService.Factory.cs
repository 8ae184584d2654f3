/*
 * Singleton factory that creates TIBCConnectDialogService objects without arguments. Its
 * constructor links it to the base connect dialog service factory's singleton. Its static
 * constructor sets Instance before forcing the service class's static initialization, so that
 * initializer can already see the factory.
 */
namespace Devart.UniDac.InterBase
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

[TUnitName("Devart.UniDac.InterBase.InterBaseUniProvider")]
public partial class TIBCConnectDialogService : TConnectDialogService
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public new partial class ConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory{
		public static new ConnectDialogServiceFactory Instance;
		public ConnectDialogServiceFactory()
		{
			FInstanceTypeHandle = typeof(TIBCConnectDialogService).TypeHandle;
			FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
		}

		static ConnectDialogServiceFactory(){
			Instance = new TIBCConnectDialogService.ConnectDialogServiceFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TIBCConnectDialogService).TypeHandle);
		}

		public override object CreateInstance(){
			return new TIBCConnectDialogService();
		}
	}
}
}
