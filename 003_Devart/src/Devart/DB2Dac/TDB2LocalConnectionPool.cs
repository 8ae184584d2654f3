/*
 * Opens pooled DB2 connections. Each new TDB2Connection receives the schema, function path,
 * timeout, error handler, credentials and server from the pool's parameters, and then connects.
 */
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.DB2Dac.Units;
using Elrevia.Vcl;

namespace Devart.DB2Dac
{
	[TUnitNameAttribute("Devart.DB2Dac.DB2ConnectionPoolUni")]
	public class TDB2LocalConnectionPool : TCRLocalConnectionPool
	{
		protected internal override TCRConnection CreateNewConnector()
		{
			TCRConnection Result;
			Result = new TDB2Connection();
			try {
				MemData.StartWait();
				try {
					// These are set before Connect, so TDB2Connection only stores schema and path
					// here. ApplyConnectProps then sends them with SET statements once the
					// connection is open.
					Result.SetProp(2001, VariantHelper.op_Implicit((ConnectionParameters as TDB2ConnectionParameters).Schema));
					Result.SetProp(2002, VariantHelper.op_Implicit((ConnectionParameters as TDB2ConnectionParameters).FunctionPath));
					Result.SetProp(1002, VariantHelper.op_Implicit((ConnectionParameters as TDB2ConnectionParameters).ConnectionTimeout));
					Result.set_OnError(ConnectionParameters.OnError);
					Result.SetUsername(ConnectionParameters.Username);
					Result.SetPassword(ConnectionParameters.Password);
					Result.SetServer(ConnectionParameters.Server);
					Result.Connect("");
				}
				finally {
					MemData.StopWait();
				}
			}
			catch {
				// On any failure the connection is freed and the exception rethrown, so no
				// half-open connector reaches the pool.
				Result.Free();
				throw;
			}
			return Result;
		}
		
		public TDB2LocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
		
		static TDB2LocalConnectionPool()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ConnectionPoolUni).TypeHandle);
		}
	}
}
