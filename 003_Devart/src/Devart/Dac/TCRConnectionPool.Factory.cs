/*
 * Keeps the shared factory for connection pools. CreateInstance passes the owning manager and the
 * connection parameters straight to the TCRConnectionPool constructor and returns the new pool as
 * object, so callers must cast it back.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRConnectionPool")]
    public partial class TCRConnectionPool : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ConnectionPoolFactory : Elrevia.Delphi.ClassReference
        {
            public static ConnectionPoolFactory Instance;
            public ConnectionPoolFactory()
            {
                FInstanceTypeHandle = typeof(TCRConnectionPool).TypeHandle;
            }

            static ConnectionPoolFactory()
            {
                Instance = new ConnectionPoolFactory();
                // Forces TCRConnectionPool's static initialization the first time this factory is
                // touched, not at the first pool creation.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnectionPool).TypeHandle);
            }

            /// <summary>
            /// Neither argument is checked here, and each call makes a separate pool.
            /// </summary>
            public virtual object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
            {
                object result = new TCRConnectionPool(Manager, ConnectionParameters);
                return result;
            }
        }
    }
}
