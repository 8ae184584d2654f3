/*
 * Provides a reference field that tracks a Modified flag and shows its value in one of two ways.
 * When the unit-wide ShowRefId switch is set it shows the referenced object's hex id; otherwise it
 * shows a fixed caption. The nested factory creates the field for an owner component.
 */
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public partial class TOraReferenceField : Elrevia.Vcl.TReferenceField
	{
		protected internal override void FreeBuffers()
		{
			base.FreeBuffers();
			FModified = false;
		}
		
		protected internal override string GetAsString()
		{
			string _Local_result;
			Devart.Odac.OraRef RefObj;
			// A pointer-sized unmanaged slot receives the GC handle that GetData writes. It is
			// zeroed first so a missing handle reads as zero, and the finally block frees it on
			// every path.
			System.IntPtr IntPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
			System.Runtime.InteropServices.Marshal.WriteIntPtr(IntPtr, System.IntPtr.Zero);
			try
			{
				if (Devart.Odac.Units.Ora.ShowRefId)
				{
					// With ShowRefId set, a null field gives an empty string and a non-null one
					// gives the AsHex text of the OraRef behind the handle.
					if (IsNull)
						_Local_result = "";
					else
					{
						GetData(IntPtr, true);
						System.IntPtr RefData = System.Runtime.InteropServices.Marshal.ReadIntPtr(IntPtr);
						// A zero handle on a non-null field trips the Assert. The target is read
						// with an as cast, so a handle to another type gives null.
						if (RefData == System.IntPtr.Zero)
							Elrevia.Delphi.Units.System.Assert("Ref data must not be nil.", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 5569);
						RefObj = Devart.Dac.Units.MemUtils.GetGCHandleTarget(RefData) as Devart.Odac.OraRef;
						_Local_result = RefObj.AsHex;
					}
				}
				else
				{
					// Without ShowRefId the text is (Reference) for a null field and (REFERENCE)
					// otherwise.
					if (IsNull)
						_Local_result = "(Reference)";
					else
						_Local_result = Elrevia.Vcl.Units.SysUtils.UpperCase("(Reference)");
				}
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(IntPtr);
			}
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
		
		static TOraReferenceField()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		
		public TOraReferenceField(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class OraReferenceFieldFactory : Elrevia.Vcl.TReferenceField.ReferenceFieldClass
		{
			/// <summary>
			/// Shared factory, assigned once by the static constructor below.
			/// </summary>
			public static OraReferenceFieldFactory Prototype;
			public OraReferenceFieldFactory()
			{
				FInstanceTypeHandle = typeof(TOraReferenceField).TypeHandle;
				FClassParent = Elrevia.Vcl.TReferenceField.ReferenceFieldClass.Prototype;
			}
			
			static OraReferenceFieldFactory()
			{
				Prototype = new TOraReferenceField.OraReferenceFieldFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraReferenceField).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object _Local_result = new TOraReferenceField(AOwner);
				return _Local_result;
			}
			
		}
	}
}
