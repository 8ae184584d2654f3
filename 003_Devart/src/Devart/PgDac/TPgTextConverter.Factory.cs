/*
 * Keeps the shared factory for TPgTextConverter, named ConverterKind. Its parent link is the
 * TPgBufferConverter factory.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgTextConverter : TPgBufferConverter {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class ConverterKind : TPgBufferConverter.BufferConverterFactory {
		/// <summary>
		/// The new modifier hides the base Instance, so code reading it through the base type still
		/// gets the buffer converter factory.
		/// </summary>
		public static new ConverterKind Instance;
		public ConverterKind() {
			FInstanceTypeHandle = typeof(TPgTextConverter).TypeHandle;
			// Reading the base Instance runs the buffer converter factory's static constructor
			// first, so the link is filled in.
			FClassParent = TPgBufferConverter.BufferConverterFactory.Instance;
		}

		static ConverterKind() {
			Instance = new TPgTextConverter.ConverterKind();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgTextConverter).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgTextConverter();
			return ret;}
	}
}

}
