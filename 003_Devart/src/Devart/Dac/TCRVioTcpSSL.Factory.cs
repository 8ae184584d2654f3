/*
 * A class reference for TCRVioTcpSSL, a TCP channel set up with a host, a port and five TLS
 * settings (key, certificate, CA file, CA directory, cipher list). Its single Instance is chained
 * under the plain TCP factory, so the reference chain mirrors TCRVioTcpSSL deriving from
 * TCRVioTcp, and CreateInstance forwards all seven arguments in order.
 */
using Elrevia.Delphi.System;
namespace Devart.Dac
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.Dac.CRVioTcpSSL")]
	public partial class TCRVioTcpSSL : Devart.Dac.TCRVioTcp
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class VioTcpSslFactory : Devart.Dac.TCRVioTcp.VioTcpFactory
		{
			public static new VioTcpSslFactory Instance;
			public VioTcpSslFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TCRVioTcpSSL).TypeHandle;
				this.FClassParent = Devart.Dac.TCRVioTcp.VioTcpFactory.Instance;
			}
			
			static VioTcpSslFactory()
			{
				VioTcpSslFactory.Instance = new Devart.Dac.TCRVioTcpSSL.VioTcpSslFactory();
				// Runs the channel class's own static initialization.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRVioTcpSSL).TypeHandle);
			}
			
			public virtual System.Object CreateInstance([In]AnsiString hostname, [In]int port, [In]AnsiString SSL_key, [In]AnsiString SSL_cert, [In]AnsiString SSL_ca, [In]AnsiString SSL_capath, [In]AnsiString SSL_cipher)
			{
				System.Object Result;
				Result = new TCRVioTcpSSL(hostname, port, SSL_key, SSL_cert, SSL_ca, SSL_capath, SSL_cipher);
				return Result;
			}
		}
	}
}
