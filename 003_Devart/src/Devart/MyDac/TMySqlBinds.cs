using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlBindUni")]
	public partial class TMySqlBinds : System.IDisposable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class BindsFactory : Elrevia.Delphi.ClassReference
		{
			public static BindsFactory Instance;
			public BindsFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlBinds).TypeHandle;
			}
			
			static BindsFactory()
			{
				BindsFactory.Instance = new Devart.MyDac.TMySqlBinds.BindsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlBinds).TypeHandle);
			}
			
			/// <summary>
			/// Len reaches the TMySqlBinds constructor as given. This factory applies no check to
			/// zero or negative values.
			/// </summary>
			public virtual System.Object CreateInstance(int Len)
			{
				System.Object Result;
				Result = new TMySqlBinds(Len);
				return Result;
			}
		}
	}
}
