/*
 * Makes DB2 connection pools: the pool-manager factory method returns a DB2 local pool bound to
 * this manager and the given parameters. Clear empties the shared DB2 pool manager when one
 * exists. A nested factory registers the manager type with its parent factory.
 */
using Devart.Dac;

namespace Devart.DB2Dac
{
    public class TDB2ConnectionPoolManager : TCRConnectionPoolManager
    {
        protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            return new TDB2LocalConnectionPool(this, ConnectionParameters);
        }

        public static void Clear()
        {
            // The shared manager may not have been created yet, and in that case Clear does
            // nothing.
            if (Units.DB2ConnectionPoolUni.ConnectionPoolManager != null)
                Units.DB2ConnectionPoolUni.ConnectionPoolManager.InternalClear();
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class DB2ConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory
        {
            public static new DB2ConnectionPoolManagerFactory Prototype;
            public DB2ConnectionPoolManagerFactory()
            {
                FInstanceTypeHandle = typeof(TDB2ConnectionPoolManager).TypeHandle;
                FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
            }
            /// <summary>
            /// Builds Prototype first and then forces the manager type's static constructor to run,
            /// so the manager type's static state is set up as soon as this factory is first
            /// touched.
            /// </summary>
            static DB2ConnectionPoolManagerFactory()
            {
                Prototype = new DB2ConnectionPoolManagerFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2ConnectionPoolManager).TypeHandle);
            }
        }
    }
}
