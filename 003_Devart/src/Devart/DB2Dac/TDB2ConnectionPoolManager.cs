using Devart.Dac;

namespace Devart.DB2Dac
{
    public class TDB2ConnectionPoolManager : TCRConnectionPoolManager
    {
        /// <summary>
        /// Every pool this manager creates is a DB2 local connection pool.
        /// </summary>
        protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            return new TDB2LocalConnectionPool(this, ConnectionParameters);
        }

        /// <summary>
        /// Does nothing when no DB2 pool manager exists yet.
        /// </summary>
        public static void Clear()
        {
            if (Units.DB2ConnectionPoolUni.ConnectionPoolManager != null)
                Units.DB2ConnectionPoolUni.ConnectionPoolManager.InternalClear();
        }
    }
}
