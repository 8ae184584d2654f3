/*
 * A class reference for TMySqlNet with no parent link set here; the static constructor creates the
 * single Instance and then runs TMySqlNet's static initialization, and CreateInstance builds an
 * instance with no arguments.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlNetUni")]
	public partial class TMySqlNet : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class MySqlNetClassRef : Elrevia.Delphi.ClassReference
		{
			public static MySqlNetClassRef Instance;
			public MySqlNetClassRef() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlNet).TypeHandle;
			}
			
			static MySqlNetClassRef()
			{
				MySqlNetClassRef.Instance = new Devart.MyDac.TMySqlNet.MySqlNetClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlNet).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySqlNet();
				return Result;
			}
		}
	}
}
