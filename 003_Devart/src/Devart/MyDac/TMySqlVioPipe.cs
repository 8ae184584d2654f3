using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using System.Runtime.InteropServices;
	using Devart.Dac;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlVioPipeUni")]
	public partial class TMySqlVioPipe : Devart.Dac.TCRVio
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class VioPipeFactory : Devart.Dac.TCRVio.VioFactory
		{
			public static new VioPipeFactory Instance;
			public VioPipeFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlVioPipe).TypeHandle;
				// Linked to the base transport factory, since TMySqlVioPipe extends TCRVio
				// directly.
				this.FClassParent = Devart.Dac.TCRVio.VioFactory.Instance;
			}
			
			static VioPipeFactory()
			{
				VioPipeFactory.Instance = new Devart.MyDac.TMySqlVioPipe.VioPipeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlVioPipe).TypeHandle);
			}
			
			/// <summary>
			/// hostname, port and unix_socket all go to the constructor unchanged; which one is
			/// used is left to it.
			/// </summary>
			public virtual System.Object CreateInstance([In]string hostname, [In]int port, [In]string unix_socket)
			{
				System.Object Result;
				Result = new TMySqlVioPipe(hostname, port, unix_socket);
				return Result;
			}
		}
	}
}
