/*
 * Holds the shared factory for TCRTablesInfo's sibling TCRTcpClient, a TcpClient subclass, and
 * builds a new client on every CreateInstance call.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRVioTcp")]
    public partial class TCRTcpClient : System.Net.Sockets.TcpClient
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TcpClientFactory : Elrevia.Delphi.ClassReference
        {
            public static TcpClientFactory Instance;
            public TcpClientFactory()
            {
                FInstanceTypeHandle = typeof(TCRTcpClient).TypeHandle;
            }

            static TcpClientFactory()
            {
                Instance = new TcpClientFactory();
                // RunClassConstructor runs a type initializer only once, so touching this factory
                // repeatedly does not repeat TCRTcpClient's static setup.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRTcpClient).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Uses TCRTcpClient's parameterless constructor. The result is returned as object
                // and must be cast to the client type.
                object result = new TCRTcpClient();
                return result;
            }
        }
    }
}
