/*
 * A class reference for TCRVioHandler, the channel built from a host, a port, an IO handler and
 * three TLS file settings. Its one shared Instance is made in the static constructor and chained
 * to the TCRVio factory, and CreateInstance passes all six arguments unchanged to the matching
 * constructor.
 */
using Elrevia.Delphi.System;
namespace Devart.Dac
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.Dac.CRVio")]
	public partial class TCRVioHandler : Devart.Dac.TCRVio
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class VioHandlerFactory : Devart.Dac.TCRVio.VioFactory
		{
			public static new VioHandlerFactory Instance;
			public VioHandlerFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TCRVioHandler).TypeHandle;
				// Chains to the base channel's factory, so this reference sits under TCRVio's just
				// as the class derives from TCRVio.
				this.FClassParent = Devart.Dac.TCRVio.VioFactory.Instance;
			}
			
			static VioHandlerFactory()
			{
				VioHandlerFactory.Instance = new Devart.Dac.TCRVioHandler.VioHandlerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRVioHandler).TypeHandle);
			}
			
			public virtual System.Object CreateInstance([In]string hostname, [In]int port, Devart.Dac.TCRIOHandler IOHandler, [In]string SSL_key, [In]string SSL_cert, [In]string SSL_ca)
			{
				System.Object Result;
				Result = new TCRVioHandler(hostname, port, IOHandler, SSL_key, SSL_cert, SSL_ca);
				return Result;
			}
		}
	}
}
