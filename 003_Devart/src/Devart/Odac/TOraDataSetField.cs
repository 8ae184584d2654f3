/*
 * Provides a nested dataset field that tracks its own Modified flag and shows a fixed caption in
 * place of its data. FreeBuffers resets the flag after the base class releases the buffers. The
 * nested factory creates the field for an owner component.
 */
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public partial class TOraDataSetField : Elrevia.Vcl.TDataSetField
	{
		protected internal override void FreeBuffers()
		{
			// The flag is cleared after the base release, so it reads false once the buffers are
			// gone.
			base.FreeBuffers();
			FModified = false;
		}
		
		protected internal override string GetAsString()
		{
			string _Local_result;
			// A null field gives (DataSet) and a non-null one gives the same text in upper case,
			// (DATASET), so the two states read differently.
			if (IsNull)
				_Local_result = "(DataSet)";
			else
				_Local_result = Devart.Dac.Units.MemUtils.AnsiUpperCase("(DataSet)");
			return _Local_result;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Modified
		{
			get
			{
				bool _Local_result = FModified;
				return _Local_result;
			}
			set
			{
				FModified = value;
			}
		}
		
		static TOraDataSetField()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		
		public TOraDataSetField(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class OraDataSetFieldFactory : Elrevia.Vcl.TDataSetField.DataSetFieldClass
		{
			/// <summary>
			/// Shared factory, assigned once by the static constructor below.
			/// </summary>
			public static OraDataSetFieldFactory Prototype;
			public OraDataSetFieldFactory()
			{
				FInstanceTypeHandle = typeof(TOraDataSetField).TypeHandle;
				FClassParent = Elrevia.Vcl.TDataSetField.DataSetFieldClass.Prototype;
			}
			
			static OraDataSetFieldFactory()
			{
				Prototype = new TOraDataSetField.OraDataSetFieldFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSetField).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object _Local_result = new TOraDataSetField(AOwner);
				return _Local_result;
			}
			
		}
	}
}
