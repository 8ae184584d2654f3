using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPIEmbedded : Devart.MyDac.TMySQLAPIClient
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class EmbeddedFactory : Devart.MyDac.TMySQLAPIClient.LibraryNameProvider
		{
			public static new EmbeddedFactory Instance;
			/// <summary>
			/// Has no counterpart in the base types' factories; the parent link below ties it into
			/// the library-name provider chain.
			/// </summary>
			public EmbeddedFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySQLAPIEmbedded).TypeHandle;
				// The parent link mirrors the type hierarchy. Reading the provider's Instance here
				// first runs that factory's static constructor.
				this.FClassParent = Devart.MyDac.TMySQLAPIClient.LibraryNameProvider.Instance;
			}
			
			static EmbeddedFactory()
			{
				EmbeddedFactory.Instance = new Devart.MyDac.TMySQLAPIEmbedded.EmbeddedFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLAPIEmbedded).TypeHandle);
			}
			
			protected internal override string GetLibraryName()
			{
				string Result;
				// A bare file name with no directory part, replacing the provider's name for the
				// embedded client.
				Result = "libmysqld.dll";
				return Result;
			}
			
			public override System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySQLAPIEmbedded();
				return Result;
			}
		}
	}
}
