using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlBindUni")]
	public partial class TMySqlBind
	{
		/// <summary>Type of the value (binary rows only).</summary>
		public TMySqlFieldType _Type;
		public bool IsNull;
		/// <summary>Length in bytes of the value in the row buffer.</summary>
		public int Length;
		/// <summary>Start of the value in the row buffer; 0 for a value without data.</summary>
		public int Offset;

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class BindFactory : Elrevia.Delphi.ClassReference
		{
			public static BindFactory Instance;
			public BindFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlBind).TypeHandle;
			}
			
			static BindFactory()
			{
				// One shared factory. Running TMySqlBind's class constructor here means its static
				// state is ready before the first bind exists.
				BindFactory.Instance = new Devart.MyDac.TMySqlBind.BindFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlBind).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySqlBind();
				return Result;
			}
		}
	}
}
