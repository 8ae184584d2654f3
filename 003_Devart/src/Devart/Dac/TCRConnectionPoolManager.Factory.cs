/*
 * Offers the shared pool-manager factory, which creates managers and declares a virtual
 * GetConnection hook. In this base form the hook yields no connection, so callers of the base
 * factory get null.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRConnectionPool")]
    public partial class TCRConnectionPoolManager : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ConnectionPoolManagerFactory : Elrevia.Delphi.ClassReference
        {
            public static ConnectionPoolManagerFactory Instance;
            /// <summary>
            /// An alias for Instance that re-reads the field on each access.
            /// </summary>
            public static ConnectionPoolManagerFactory ConnectionPoolManagerTypeInfo => Instance;
            public ConnectionPoolManagerFactory()
            {
                FInstanceTypeHandle = typeof(TCRConnectionPoolManager).TypeHandle;
            }

            static ConnectionPoolManagerFactory()
            {
                Instance = new ConnectionPoolManagerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnectionPoolManager).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object result = new TCRConnectionPoolManager();
                return result;
            }
            
            /// <summary>
            /// Takes the connection parameters and a monitor factory but uses neither. It calls the
            /// Assert helper with a must-override message and then returns null.
            /// </summary>
            public virtual TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
            {
                TCRConnection result = null;
                Elrevia.Delphi.Units.System.Assert("Must be overriden", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRConnectionPool.pas", 711);
                return result;
            }
        }
    }
}
