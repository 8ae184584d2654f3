/*
 * Declares the ODBC connect dialog service, which adds nothing to its base service, with a nested
 * factory whose constructor records the service type and links to the base service factory. The
 * factory's static constructor creates Instance and then forces the service type's static
 * constructor to run.
 */
namespace Devart.UniDac.ODBC
{
    public class TODBCConnectDialogService : TConnectDialogService
    {
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory
    {
        public static new ODBCConnectDialogServiceFactory Instance;
        public ODBCConnectDialogServiceFactory()
        {
            FInstanceTypeHandle = typeof(TODBCConnectDialogService).TypeHandle;
            FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
        }
        static ODBCConnectDialogServiceFactory()
        {
            Instance = new ODBCConnectDialogServiceFactory();
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCConnectDialogService).TypeHandle);
        }
    }
    }
}
