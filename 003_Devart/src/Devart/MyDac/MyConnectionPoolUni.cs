/*
 * Builds and opens pooled server connections. The pool manager's factory override gives each
 * parameter set a TMyLocalConnectionPool. When that pool needs a new connection, it copies every
 * setting from its connection parameters onto a new TMySQLConnection as numbered properties, then
 * assigns credentials and connects. The connect phase sits between MemData.StartWait and StopWait.
 * Both static constructors first run the class constructor of the MyConnectionPoolUni unit, which
 * holds the shared ConnectionPoolManager.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac.Units;
namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MyConnectionPoolUni")]
	public partial class TMyConnectionPoolManager : TCRConnectionPoolManager
	{
		/// <summary>
		/// The base manager calls this factory whenever it needs a pool for a parameter set, and
		/// the new pool keeps a reference back to this manager.
		/// </summary>
		protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
		{
			TCRConnectionPool pool = new TMyLocalConnectionPool(this, ConnectionParameters);
			return pool;
		}
		
		/// <summary>
		/// Acts on the one shared manager stored in MyConnectionPoolUni, not on an instance, and
		/// does nothing if that manager has not been created.
		/// </summary>
		public static void Clear()
		{
			if (MyConnectionPoolUni.ConnectionPoolManager != null) {
				MyConnectionPoolUni.ConnectionPoolManager.InternalClear();
			}
		}
		
		/// <summary>
		/// Forces the unit's class constructor to run first, so its shared state, including
		/// ConnectionPoolManager, exists before this type is used.
		/// </summary>
		static TMyConnectionPoolManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyConnectionPoolUni).TypeHandle);
		}
		
	}
	
	[TUnitName("Devart.MyDac.MyConnectionPoolUni")]
	public partial class TMyLocalConnectionPool : TCRLocalConnectionPool
	{
		/// <summary>
		/// Property identifiers passed to SetProp; each must equal the identifier the connection
		/// class expects for that setting.
		/// </summary>
		private const int prDatabase = 38;
		private const int prPort = 39;
		private const int prConnectionTimeout = 1001;
		private const int prCompress = 1007;
		private const int prCharset = 1009;
		private const int prProtocol = 1011;
		private const int prUseUnicode = 1018;
		private const int prEmbParams = 1019;
		private const int prSSL_Cipher = 1020;
		private const int prSSL_CA = 1021;
		private const int prSSL_Key = 1022;
		private const int prSSL_Cert = 1023;
		private const int prEmbedded = 1030;
		private const int prDirect = 1031;
		
		/// <summary>
		/// Every setting is applied before Connect, because connecting reads them from the
		/// connection object.
		/// </summary>
		protected internal override TCRConnection CreateNewConnector()
		{
			TCRConnection Result = new TMySQLConnection();
			try {
				Result.SetProp(prDatabase, ((TMyConnectionParameters)this.ConnectionParameters).Database);
				Result.SetProp(prConnectionTimeout, ((TMyConnectionParameters)this.ConnectionParameters).ConnectionTimeout);
				Result.SetProp(prPort, ((TMyConnectionParameters)this.ConnectionParameters).Port);
				Result.SetProp(prEmbedded, ((TMyConnectionParameters)this.ConnectionParameters).Embedded);
				Result.SetProp(prDirect, ((TMyConnectionParameters)this.ConnectionParameters).Direct);
				Result.SetProp(prCompress, ((TMyConnectionParameters)this.ConnectionParameters).Compress);
				Result.SetProp(prUseUnicode, ((TMyConnectionParameters)this.ConnectionParameters).UseUnicode);
				Result.SetProp(prCharset, ((TMyConnectionParameters)this.ConnectionParameters).Charset);
				// Protocol is an enum; casting through byte to int passes its ordinal as the
				// property value.
				Result.SetProp(prProtocol, (int)((byte)((TMyConnectionParameters)this.ConnectionParameters).Protocol));
				Result.IOHandler = ConnectionParameters.IOHandler;
				Result.HttpOptions = ConnectionParameters.HttpOptions;
				Result.SetProp(prSSL_Cipher, ((TMyConnectionParameters)this.ConnectionParameters).SSL_Cipher);
				Result.SetProp(prSSL_CA, ((TMyConnectionParameters)this.ConnectionParameters).SSL_CA);
				Result.SetProp(prSSL_Key, ((TMyConnectionParameters)this.ConnectionParameters).SSL_Key);
				Result.SetProp(prSSL_Cert, ((TMyConnectionParameters)this.ConnectionParameters).SSL_Cert);
				Result.SetProp(prEmbParams, ((TMyConnectionParameters)this.ConnectionParameters).EmbParams.Text);
				Result.set_OnError(ConnectionParameters.OnError);
				// Only the credential and connect steps are bracketed, and the finally block makes
				// StopWait run even when Connect throws.
				MemData.StartWait();
				try {
					Result.SetUsername(ConnectionParameters.Username);
					Result.SetPassword(ConnectionParameters.Password);
					Result.SetServer(ConnectionParameters.Server);
					Result.Connect("");
				} finally {
					MemData.StopWait();
				}
			} catch (Exception e) {
				// Records the exception as ExceptObject, unwrapping a RuntimeWrappedException so
				// its payload is stored instead. The half-built connection is then freed and the
				// original exception rethrown, so a failed connect never returns a connector.
				Elrevia.Delphi.Units.System.ExceptObject = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
				Result.Free();
				throw;
			}
			return Result;
		}
		
		static TMyLocalConnectionPool()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyConnectionPoolUni).TypeHandle);
		}
		
		public TMyLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}
	}
}
