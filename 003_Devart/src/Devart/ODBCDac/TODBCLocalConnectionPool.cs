/*
 * Builds the physical connections for a local pool of ODBC connections. CreateNewConnector copies
 * the DSN type and timeout from the pool's parameters through SetProp, along with the error
 * handler, credentials and server. It then connects at once, inside a StartWait/StopWait pair. If
 * configuration or connecting fails, the half-built connection is freed and the exception
 * rethrown, so the pool never receives an unconnected object.
 */
using System;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Elrevia.Delphi.Units;

namespace Devart.ODBCDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCConnectionPoolUni")]
	public class TODBCLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
	{
		protected internal override Devart.Dac.TCRConnection CreateNewConnector()
		{
			Devart.Dac.TCRConnection Result = new Devart.ODBCDac.TODBCConnection();
			try
			{
				Devart.Dac.Units.MemData.StartWait();
				try
				{
					(Result as Devart.ODBCDac.TODBCConnection).SetProp(1004, (ConnectionParameters as TODBCConnectionParameters).DSNType);
					(Result as Devart.ODBCDac.TODBCConnection).SetProp(1002, (ConnectionParameters as TODBCConnectionParameters).ConnectionTimeout);
					Result.set_OnError(ConnectionParameters.OnError);
					Result.SetUsername(ConnectionParameters.Username);
					Result.SetPassword(ConnectionParameters.Password);
					Result.SetServer(ConnectionParameters.Server);
					Result.Connect("");
				}
				finally
				{
					Devart.Dac.Units.MemData.StopWait();
				}
			}
			catch (System.Exception __E)
			{
				object E = __E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)__E).WrappedException : __E;
				
				Elrevia.Delphi.Units.System.CurrentException = E;
				// The new connection is freed before rethrowing so a failed attempt leaves nothing
				// behind.
				Result.Free();
				throw;
			}
			return Result;
		}
		
		static TODBCLocalConnectionPool()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConnectionPoolUni).TypeHandle);
		}
		
		public TODBCLocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}
}
