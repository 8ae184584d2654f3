/*
 * Oracle connection pools for the UniDac provider. The local pool builds and connects a fresh
 * TOCIConnection from its pool parameters for each connector. The OCI pool creates an OCI session
 * pool, keeps the name OCI gives it, and destroys it on Dispose. The OCI and MTS pools disconnect
 * and free each connection handed back instead of keeping it. The session pool exists only after
 * CreateOCIPool, and FreeOCIPool destroys it only when a name was stored.
 */
using Devart.Dac.Units;
using Devart.Dac;
using Devart.Odac.Units;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace Devart.Odac
{
	// The UniDac provider's connection pools, in the shape of the standalone components' ones
	// (OracleLocalConnectionPool, OciConnectionPool, MtsConnectionPool).
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPoolUni")]
	public class TOraLocalConnectionPool : TCRLocalConnectionPool
	{
		
		/// <summary>
		/// Credentials and server are set first, then the Oracle-specific parameters, and only then
		/// Connect.
		/// </summary>
		protected internal override TCRConnection CreateNewConnector()
		{
			TCRConnection Result = default;
			TOCIConnection Connection = default;
			Connection = new TOCIConnection();
			Result = Connection;
			try
			{
				MemData.StartWait();
				try
				{
					Connection.SetUsername(ConnectionParameters.Username);
					Connection.SetPassword(ConnectionParameters.Password);
					Connection.SetServer(ConnectionParameters.Server);
					// The cast throws when the pool was built with parameters that are not
					// TOraConnectionParameters.
					OraConnectionPoolUni.SetParameters(Connection, (TOraConnectionParameters)ConnectionParameters);
					Connection.Connect("");
				}
				finally
				{
					MemData.StopWait();
				}
			}
			catch (System.Exception E)
			{
				// The half-built connection is freed before rethrowing, so a failed connect leaves
				// no connector behind.
				Elrevia.Delphi.Units.System.ExceptObject = E;
				Connection.Free();
				throw;
			}
			return Result;
		}
		
		public TOraLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}

	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPoolUni")]
	public class TOraOCIConnectionPool : TCRConnectionPool
	{
		/// <summary>
		/// Session pool handle from OCIHandleAlloc; zero until CreateOCIPool runs.
		/// </summary>
		internal nint hOCISPool;
		/// <summary>
		/// Name OCI assigned to the session pool; set only after a successful create.
		/// </summary>
		internal string FPoolName;
		
		internal void CreateOCIPool()
		{
			int ResStatus = default;
			bool Connections = default;
			nint PoolNamePtr = default, ServerPtr = default;
			uint PoolNameLen = default;
			int tmpServerLen = default;
			// The shared OCI environment is set up on first use, because the handle below is
			// allocated in it.
			if (OraCallUni.OCIInited == false)
			{
				OraClassesUni.OCIInit();
			}
			OraCallUni.Check(OraCallUni.OCIHandleAlloc(OraCallUni.hOCIEnv, ref hOCISPool, OraCallUni.OCI_HTYPE_SPOOL, 0, System.IntPtr.Zero), System.IntPtr.Zero);
			TOraConnectionParameters LocalPoolParameters;
			Connections = false;
			// StatementCache selects OCI_SPC_STMTCACHE as the pool-create mode; otherwise the mode
			// is 0.
			if (((TOraConnectionParameters)ConnectionParameters).StatementCache)
			{
				Connections = true;
			}
			LocalPoolParameters = ((TOraConnectionParameters)ConnectionParameters);
			ServerPtr = OraCallUni.StringToHGlobalOCI(LocalPoolParameters.Server, ref tmpServerLen, OraCallUni.OCIUnicode);
			ResStatus = OraCallUni.OCISessionPoolCreate(OraCallUni.hOCIEnv, OraCallUni.hOCIError, hOCISPool, ref PoolNamePtr, ref PoolNameLen, ServerPtr, (uint)tmpServerLen, (uint)LocalPoolParameters.MinPoolSize, (uint)LocalPoolParameters.MaxPoolSize, 0, System.IntPtr.Zero, 0, System.IntPtr.Zero, 0, Connections ? OraCallUni.OCI_SPC_STMTCACHE : 0);
			// The server string is freed before the status check so it is released even when
			// creation fails.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(ServerPtr);
			OraCallUni.Check(ResStatus, System.IntPtr.Zero);
			FPoolName = OraCallUni.PtrToStringOCI(PoolNamePtr, OraCallUni.OCIUnicode);
		}
		
		internal void FreeOCIPool()
		{
			if (!string.IsNullOrEmpty(FPoolName))
			{
				OraCallUni.Check(OraCallUni.OCISessionPoolDestroy(hOCISPool, OraCallUni.hOCIError, OraCallUni.OCI_DEFAULT), System.IntPtr.Zero);
			}
			if (hOCISPool != System.IntPtr.Zero)
			{
				OraCallUni.OCIHandleFree(hOCISPool, OraCallUni.OCI_HTYPE_SPOOL);
			}
		}
		
		/// <summary>
		/// A returned connection is closed and freed, not kept for reuse, and the taken count drops
		/// by one.
		/// </summary>
		protected internal override void InternalPutConnection(TCRConnection CRConnection)
		{
			CRConnection.Disconnect();
			CRConnection.Free();
			Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref FTakenConnectionsCount);
		}
		
		public override void Dispose()
		{
			// Guard so a second Dispose does not destroy the pool or free the handle again.
			if (!Disposed_)
			{
				FreeOCIPool();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public TOraOCIConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}

	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPoolUni")]
	public class TOraMTSConnectionPool : TCRConnectionPool
	{
		
		protected internal override void InternalPutConnection(TCRConnection CRConnection)
		{
			CRConnection.Disconnect();
			CRConnection.Free();
			Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref FTakenConnectionsCount);
		}
		
		public TOraMTSConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}
}
