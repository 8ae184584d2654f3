/*
 * Class-reference object for TLiteConnectDialogService, placed under the generic connect-dialog
 * service factory by FClassParent. CreateInstance returns a new SQLite connect-dialog service.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.UniDac.SQLite
{
    public partial class TLiteConnectDialogService: TConnectDialogService
    {
        public partial class LiteConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory
        {
            public static new LiteConnectDialogServiceFactory Instance;
            public LiteConnectDialogServiceFactory()
            {
                FInstanceTypeHandle = typeof(TLiteConnectDialogService).TypeHandle;
                FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
            }

            static LiteConnectDialogServiceFactory()
            {
                // Instance is set before the static constructor of TLiteConnectDialogService is
                // forced, so code run there can read it.
                Instance = new LiteConnectDialogServiceFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteConnectDialogService).TypeHandle);
            }

            public override object CreateInstance() { TLiteConnectDialogService result = new TLiteConnectDialogService(); return result; }
        }
    }
}
