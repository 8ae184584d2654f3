/*
 * Class references for two MySQL services: the server enumerator and the dataset service. Each
 * factory has one shared Instance built in its static constructor and linked to the matching
 * generic factory, and its CreateInstance override builds the MySQL class, so callers using the
 * generic factory type get MySQL objects.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Devart.Dac;
	using Elrevia.Delphi;
	using Devart.MyDac;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
	public partial class TMyServerEnumerator : Devart.Dac.TCRServerEnumerator
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class ServerEnumeratorFactory : Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory
		{
			public static new ServerEnumeratorFactory Instance;
			public ServerEnumeratorFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMyServerEnumerator).TypeHandle;
				this.FClassParent = Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory.Instance;
			}
			
			static ServerEnumeratorFactory()
			{
				ServerEnumeratorFactory.Instance = new Devart.MyDac.TMyServerEnumerator.ServerEnumeratorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyServerEnumerator).TypeHandle);
			}
			
			/// <summary>
			/// The server enumerator needs no arguments.
			/// </summary>
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMyServerEnumerator();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
	public partial class TCustomMyDataSetService : Devart.Dac.TDADataSetService
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class DataSetServiceFactory : Devart.Dac.TDADataSetService.DADataSetServiceFactory
		{
			public static new DataSetServiceFactory Instance;
			public DataSetServiceFactory() : base()
			{
				// This reference builds TCustomMyDataSetService itself, and is linked under the
				// generic TDADataSetService factory.
				this.FInstanceTypeHandle = typeof(TCustomMyDataSetService).TypeHandle;
				this.FClassParent = Devart.Dac.TDADataSetService.DADataSetServiceFactory.Instance;
			}
			
			static DataSetServiceFactory()
			{
				DataSetServiceFactory.Instance = new Devart.MyDac.TCustomMyDataSetService.DataSetServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TCustomMyDataSetService).TypeHandle);
			}
			
			/// <summary>
			/// A dataset service is built for one owning TMemDataSet, passed on to the constructor
			/// unchanged.
			/// </summary>
			public override System.Object CreateInstance(Devart.Dac.TMemDataSet AOwner)
			{
				System.Object Result;
				Result = new TCustomMyDataSetService(AOwner);
				return Result;
			}
		}
	}
}
