/*
 * Class-reference object for TPgConnectDialogService, linked under the generic connect-dialog
 * service factory. CreateInstance returns a new PostgreSQL dialog service, whose default database
 * is template1.
 */
using System.Runtime.CompilerServices;
using System.Data.Common;
using Devart.Dac;

namespace Devart.UniDac.PostgreSQL
{
    public partial class TPgConnectDialogService: TConnectDialogService
    {
        public partial class PgConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory
        {
            public static new PgConnectDialogServiceFactory Instance;
            public PgConnectDialogServiceFactory()
            {
                FInstanceTypeHandle = typeof(TPgConnectDialogService).TypeHandle;
                FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
            }

            static PgConnectDialogServiceFactory()
            {
                // Instance is published before TPgConnectDialogService's static initialization is
                // forced.
                Instance = new PgConnectDialogServiceFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TPgConnectDialogService).TypeHandle);
            }

            public override object CreateInstance() { TPgConnectDialogService result = new TPgConnectDialogService(); return result; }
        }
    }
}
