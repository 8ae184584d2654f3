/*
 * Wraps a native OCI session pool. CreateOCIPool allocates a session-pool handle in the shared OCI
 * environment and creates the pool on the configured server with the minimum and maximum sizes
 * from the parameters, adding statement caching when it is requested. It then stores the pool name
 * that OCI returns. FreeOCIPool destroys the pool only when a name was stored and then frees the
 * handle. Dispose runs FreeOCIPool once, before base disposal. Connections put back are
 * disconnected and freed rather than kept, and the taken count is decremented atomically.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraConnectionPool")]
	public class OciConnectionPool : TCRConnectionPool
	{
		internal nint hOCISPool;
		internal string FPoolName;
		
		internal void CreateOCIPool()
		{
			int ResStatus = default;
			bool Connections = default;
			nint PoolNamePtr = default, ServerPtr = default;
			uint PoolNameLen = default;
			int tmpServerLen = default;
			// The OCI environment must exist before hOCIEnv can be used to allocate the pool
			// handle.
			if (OraCall.OCIInited == false)
			{
				OraClasses.OCIInit();
			}
			OraCall.Check(OraCall.OCIHandleAlloc(OraCall.hOCIEnv, ref hOCISPool, OraCall.OCI_HTYPE_SPOOL, 0, System.IntPtr.Zero), System.IntPtr.Zero);
			OraConnectionParameters LocalPoolParameters;
			Connections = false;
			if (((OraConnectionParameters)ConnectionParameters).StatementCache)
			{
				Connections = true;
			}
			LocalPoolParameters = ((OraConnectionParameters)ConnectionParameters);
			// The server name is marshalled into unmanaged memory in the OCI character encoding,
			// and tmpServerLen receives the byte length passed to OCI.
			ServerPtr = OraCall.StringToHGlobalOCI(LocalPoolParameters.Server, ref tmpServerLen, OraCall.OCIUnicode);
			ResStatus = OraCall.OCISessionPoolCreate(OraCall.hOCIEnv, OraCall.hOCIError, hOCISPool, ref PoolNamePtr, ref PoolNameLen, ServerPtr, (uint)tmpServerLen, (uint)LocalPoolParameters.MinPoolSize, (uint)LocalPoolParameters.MaxPoolSize, 0, System.IntPtr.Zero, 0, System.IntPtr.Zero, 0, Connections ? OraCall.OCI_SPC_STMTCACHE : 0);
			// The server buffer is freed before Check, so it is released even when pool creation
			// failed and Check raises.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(ServerPtr);
			OraCall.Check(ResStatus, System.IntPtr.Zero);
			// FPoolName is set only after a successful create, and FreeOCIPool uses it to decide
			// whether there is a pool to destroy.
			FPoolName = OraCall.PtrToStringOCI(PoolNamePtr, OraCall.OCIUnicode);
		}
		
		internal void FreeOCIPool()
		{
			if (!string.IsNullOrEmpty(FPoolName))
			{
				OraCall.Check(OraCall.OCISessionPoolDestroy(hOCISPool, OraCall.hOCIError, OraCall.OCI_DEFAULT), System.IntPtr.Zero);
			}
			// The handle can be allocated even when creation failed, so it is freed independently
			// of the pool name.
			if (hOCISPool != System.IntPtr.Zero)
			{
				OraCall.OCIHandleFree(hOCISPool, OraCall.OCI_HTYPE_SPOOL);
			}
		}
		
		protected internal override void InternalPutConnection(TCRConnection CRConnection)
		{
			CRConnection.Disconnect();
			CRConnection.Free();
			Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref FTakenConnectionsCount);
		}
		
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FreeOCIPool();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public OciConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}
}
