/*
 * A class reference for TCRVioHttp, the channel that connects through HTTP options to a host and
 * port. The static constructor builds the single Instance, chained under the TCRVio factory, then
 * runs TCRVioHttp's own static initialization; CreateInstance forwards its three arguments to the
 * constructor.
 */
using Elrevia.Delphi.System;
namespace Devart.Dac
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.Dac.CRVioHttp")]
	public partial class TCRVioHttp : Devart.Dac.TCRVio, System.IDisposable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class VioHttpFactory : Devart.Dac.TCRVio.VioFactory
		{
			public static new VioHttpFactory Instance;
			public VioHttpFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TCRVioHttp).TypeHandle;
				// Parent link: the base channel's factory.
				this.FClassParent = Devart.Dac.TCRVio.VioFactory.Instance;
			}
			
			static VioHttpFactory()
			{
				VioHttpFactory.Instance = new Devart.Dac.TCRVioHttp.VioHttpFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRVioHttp).TypeHandle);
			}
			
			public virtual System.Object CreateInstance(Devart.Dac.THttpOptions HttpOptions, [In]AnsiString hostname, [In]int port)
			{
				System.Object Result;
				Result = new TCRVioHttp(HttpOptions, hostname, port);
				return Result;
			}
		}
	}
}
