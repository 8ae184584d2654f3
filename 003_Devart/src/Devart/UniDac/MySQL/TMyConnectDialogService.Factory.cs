/*
 * Holds the shared factory for TMyConnectDialogService, whose CreateInstance returns a new dialog
 * service. Its parent link is the UniDAC TConnectDialogService factory.
 */
namespace Devart.UniDac.MySQL {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using Devart.UniDac;

[Elrevia.Delphi.TUnitName("Devart.UniDac.MySQL.MySQLUniProvider")]
public partial class TMyConnectDialogService : Devart.UniDac.TConnectDialogService {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class ConnectDialogServiceFactory : Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory {
		public static new ConnectDialogServiceFactory Instance;
		public ConnectDialogServiceFactory() {
			FInstanceTypeHandle = typeof(TMyConnectDialogService).TypeHandle;
			// Reading the base Instance runs that factory's static constructor first, so the
			// parent is set here.
			FClassParent = Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory.Instance;
		}

		static ConnectDialogServiceFactory() {
			Instance = new TMyConnectDialogService.ConnectDialogServiceFactory();
			// Running the service type's static constructor also runs the MySQLUniProvider class
			// constructor, which that static constructor triggers.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMyConnectDialogService).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TMyConnectDialogService();
			return ret;}
	}
}

}
