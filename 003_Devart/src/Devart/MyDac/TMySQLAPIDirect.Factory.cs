/*
 * A class reference for TMySQLAPIDirect, the direct-protocol API, chained under the generic MySQL
 * API factory. Its single Instance is created in the static constructor, which also runs
 * TMySQLAPIDirect's static initialization.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlApiDirectUni")]
	public partial class TMySQLAPIDirect : Devart.MyDac.TMySQLAPI, System.IDisposable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class DirectFactory : Devart.MyDac.TMySQLAPI.MySQLAPIFactory
		{
			public static new DirectFactory Instance;
			public DirectFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySQLAPIDirect).TypeHandle;
				this.FClassParent = Devart.MyDac.TMySQLAPI.MySQLAPIFactory.Instance;
			}
			
			static DirectFactory()
			{
				DirectFactory.Instance = new Devart.MyDac.TMySQLAPIDirect.DirectFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLAPIDirect).TypeHandle);
			}
			
			/// <summary>
			/// Builds a new API object each call; the shared one in MySqlApiDirectUni.MyAPIDirect
			/// is made by direct construction, not through here.
			/// </summary>
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLAPIDirect();
				return Result;
			}
		}
	}
}
