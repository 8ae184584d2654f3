/*
 * Creates each new connection for the local pool. It builds an OraConnection, copies the username,
 * password, server and Oracle-specific parameters, and connects, all between MemData.StartWait and
 * StopWait. If any step fails, the connection is freed and the exception rethrown, so the pool
 * never receives an unconnected connection.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPool")]
	public class OracleLocalConnectionPool : TCRLocalConnectionPool
	{
		
		protected internal override TCRConnection CreateNewConnector()
		{
			TCRConnection Result = default;
			OraConnection Connection = default;
			Connection = new OraConnection();
			Result = Connection;
			try
			{
				MemData.StartWait();
				try
				{
					Connection.SetUsername(ConnectionParameters.Username);
					Connection.SetPassword(ConnectionParameters.Password);
					Connection.SetServer(ConnectionParameters.Server);
					OraConnectionPool.SetParameters(Connection, (OraConnectionParameters)ConnectionParameters);
					Connection.Connect("");
				}
				finally
				{
					MemData.StopWait();
				}
			}
			catch (System.Exception E)
			{
				// The exception is recorded in ExceptObject before the connection is freed and the
				// exception rethrown.
				Elrevia.Delphi.Units.System.ExceptObject = E;
				Connection.Free();
				throw;
			}
			return Result;
		}
		
		public OracleLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}
}
