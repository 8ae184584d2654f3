/*
 * Picks the pool class that matches the Oracle pooling type of a set of connection parameters.
 * Static Clear and AsyncClear forward to the shared manager in
 * OraConnectionPool.ConnectionPoolManager, and do nothing when none has been created.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPool")]
	public partial class OracleConnectionPoolManager : TCRConnectionPoolManager
	{
		
		/// <summary>
		/// optLocal gives an OracleLocalConnectionPool, optOCI an OciConnectionPool and optMTS an
		/// MtsConnectionPool. Any other value fails an assertion and yields null.
		/// </summary>
		protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
		{
			TCRConnectionPool Result = default;
			PoolingKind PoolingType = default;
			// The cast requires the parameters to be OraConnectionParameters; any other type
			// throws an InvalidCastException here.
			PoolingType = ((OraConnectionParameters)ConnectionParameters).PoolingType;
			if (PoolingType == PoolingKind.optLocal)
			{
				Result = new OracleLocalConnectionPool(this, ConnectionParameters);
			}
			else
				if (PoolingType == PoolingKind.optOCI)
			{
				Result = new OciConnectionPool(this, ConnectionParameters);
			}
			else
				if (PoolingType == PoolingKind.optMTS)
			{
				Result = new MtsConnectionPool(this, ConnectionParameters);
			}
			else
			{
				Result = null;
				Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraConnectionPool.pas", 382);
			}
			return Result;
		}
		
		public static void Clear()
		{
			if (OraConnectionPool.ConnectionPoolManager != null)
			{
				OraConnectionPool.ConnectionPoolManager.InternalClear();
			}
		}
		
		public static void AsyncClear()
		{
			if (OraConnectionPool.ConnectionPoolManager != null)
			{
				OraConnectionPool.ConnectionPoolManager.InternalAsyncClear();
			}
		}
		
		public OracleConnectionPoolManager() : base()
		{
		}
	}
}
