/*
 * Supplies the PostgreSQL pieces of a connection pool. The manager builds one
 * TPgLocalConnectionPool for the parameter set it is given. When the base pool asks that pool for
 * a connector, it creates a TPgSQLConnection, copies the parameters onto it and connects. A failed
 * build frees the object and rethrows. Clear empties the shared manager when one exists.
 */
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
    [TUnitName("Devart.PgDac.PgConnectionPoolUni")]
    public partial class TPgConnectionPoolManager : TCRConnectionPoolManager
    {
        public TPgConnectionPoolManager()
        {
        }

        protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            // The base manager calls this factory, so every pool it creates here is
            // PostgreSQL-specific.
            TCRConnectionPool result = new TPgLocalConnectionPool(this, ConnectionParameters);
            return result;
        }

        public static void Clear()
        {
            // The null check turns Clear into a no-op when no shared manager exists, instead of
            // throwing.
            if (PgConnectionPoolUni.ConnectionPoolManager != null)
                PgConnectionPoolUni.ConnectionPoolManager.InternalClear();
        }

    }

    [TUnitName("Devart.PgDac.PgConnectionPoolUni")]
    public partial class TPgLocalConnectionPool : TCRLocalConnectionPool
    {
        public TPgLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
            : base(Manager, ConnectionParameters)
        {
        }

        protected internal override TCRConnection CreateNewConnector()
        {
            TCRConnection result = new TPgSQLConnection();
            // Any failure inside, including a failed cast or a refused Connect, frees the
            // connection and rethrows. The pool never receives a half-built connector.
            try
            {
                // StartWait is paired with StopWait in the finally block, so the wait state ends
                // even when connecting throws.
                MemData.StartWait();
                try
                {
                    // Each cast assumes the pool was given TPgConnectionParameters; any other type
                    // throws here and is freed by the catch.
                    result.SetProp(38, ((TPgConnectionParameters)(ConnectionParameters)).Database);
                    result.SetProp(39, ((TPgConnectionParameters)(ConnectionParameters)).Port);
                    result.SetProp(1017, ((TPgConnectionParameters)(ConnectionParameters)).ProtocolVersion);
                    result.SetProp(1003, ((TPgConnectionParameters)(ConnectionParameters)).Charset);
                    result.SetProp(1002, ((TPgConnectionParameters)(ConnectionParameters)).UseUnicode);
                    result.SetProp(1001, ((TPgConnectionParameters)(ConnectionParameters)).Schema);
                    result.SetProp(1004, ((TPgConnectionParameters)(ConnectionParameters)).ConnectionTimeout);
                    result.SetProp(1029, ((TPgConnectionParameters)(ConnectionParameters)).ApplicationName);
                    // SSL_Mode is passed as its integer value.
                    result.SetProp(1018, (int)((TPgConnectionParameters)(ConnectionParameters)).SSL_Mode);
                    result.SetProp(1019, ((TPgConnectionParameters)(ConnectionParameters)).SSL_CACert);
                    result.SetProp(1020, ((TPgConnectionParameters)(ConnectionParameters)).SSL_Cert);
                    result.SetProp(1021, ((TPgConnectionParameters)(ConnectionParameters)).SSL_Key);
                    result.SetProp(1022, ((TPgConnectionParameters)(ConnectionParameters)).SSL_CipherList);
                    result.IOHandler = ConnectionParameters.IOHandler;
                    result.set_OnError(ConnectionParameters.OnError);
                    result.SetUsername(ConnectionParameters.Username);
                    result.SetPassword(ConnectionParameters.Password);
                    result.SetServer(ConnectionParameters.Server);
                    // Connect runs last, after every property, credential and server is set.
                    result.Connect("");
                }
                finally
                {
                    MemData.StopWait();
                }
            }
            catch
            {
                result.Free();
                throw;
            }
            return result;
        }

    }
}
