/*
 * Connections handed back to this pool are disconnected and freed instead of being kept for reuse.
 * The pool's taken-connections count is then decremented atomically.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPool")]
	public class MtsConnectionPool : TCRConnectionPool
	{
		
		/// <summary>
		/// The decrement runs last, so the count still includes this connection while it is being
		/// torn down.
		/// </summary>
		protected internal override void InternalPutConnection(TCRConnection CRConnection)
		{
			CRConnection.Disconnect();
			CRConnection.Free();
			Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref FTakenConnectionsCount);
		}
		
		public MtsConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}
}
