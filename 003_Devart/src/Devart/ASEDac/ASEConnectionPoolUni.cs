/*
 * Pools ASE server connections. The manager builds one TASELocalConnectionPool for each set of
 * connection parameters, and that pool opens every new TASEConnection by copying those parameters
 * onto it and then connecting. Clear empties the shared manager held in ASEConnectionPoolUni, if
 * one exists.
 */
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ASEDac.Units;
using Elrevia.Vcl;

namespace Devart.ASEDac
{
	[TUnitNameAttribute("Devart.ASEDac.ASEConnectionPoolUni")]
	public partial class TASEConnectionPoolManager : TCRConnectionPoolManager
	{
		/// <summary>
		/// Hook the base manager calls to create a pool. The pool later reads database, port and
		/// timeout through a cast of these parameters to TASEConnectionParameters.
		/// </summary>
		protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
		{
			TCRConnectionPool Result;
			Result = new TASELocalConnectionPool(this, ConnectionParameters);
			return Result;
		}

		/// <summary>
		/// Does nothing when no shared manager has been created yet.
		/// </summary>
		public static void Clear()
		{
			if (ASEConnectionPoolUni.ConnectionPoolManager != null)
				ASEConnectionPoolUni.ConnectionPoolManager.InternalClear();
		}
		
		/// <summary>
		/// Runs the static constructor of ASEConnectionPoolUni before this type is first used.
		/// </summary>
		static TASEConnectionPoolManager()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEConnectionPoolUni).TypeHandle);
		}
		
		public TASEConnectionPoolManager()
		{
		}
	}
	
	[TUnitNameAttribute("Devart.ASEDac.ASEConnectionPoolUni")]
	public partial class TASELocalConnectionPool : TCRLocalConnectionPool
	{
		/// <summary>
		/// Same lifecycle as the DB2 pool: the connection is made during a wait state, and on
		/// failure it is freed and the exception rethrown. Database goes in as property 38 and port
		/// as 39. The server is set from the connection parameters.
		/// </summary>
		protected internal override TCRConnection CreateNewConnector()
		{
			TCRConnection Result;
			Result = new TASEConnection();
			try {
				MemData.StartWait();
				try {
					Result.SetProp(38, VariantHelper.op_Implicit((ConnectionParameters as TASEConnectionParameters).Database));
					Result.SetProp(39, VariantHelper.op_Implicit((ConnectionParameters as TASEConnectionParameters).Port));
					// Property 1002 carries the connection timeout from the pool's parameters.
					Result.SetProp(1002, VariantHelper.op_Implicit((ConnectionParameters as TASEConnectionParameters).ConnectionTimeout));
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
				// A failure in setup or in Connect frees the half-built connection before the
				// exception propagates, so the pool never receives it.
				Result.Free();
				throw;
			}
			return Result;
		}
		
		public TASELocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
		
		static TASELocalConnectionPool()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEConnectionPoolUni).TypeHandle);
		}
	}
}
