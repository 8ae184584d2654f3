/*
 * Holds the shared root factory for TPgBufferConverter, with no parent link. The TPgTextConverter
 * factory uses this object as its parent.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgBufferConverter {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class BufferConverterFactory : Elrevia.Delphi.ClassReference {
		public static BufferConverterFactory Instance;
		/// <summary>
		/// BufferConverterTypeInfo only returns Instance, so both names refer to the same object.
		/// </summary>
		public static BufferConverterFactory BufferConverterTypeInfo => Instance;
		public BufferConverterFactory() {
			FInstanceTypeHandle = typeof(TPgBufferConverter).TypeHandle;
		}

		static BufferConverterFactory() {
			Instance = new TPgBufferConverter.BufferConverterFactory();
			// Triggers the converter type's static constructor after Instance is stored.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgBufferConverter).TypeHandle);
		}

		public virtual System.Object CreateInstance()
		{
			System.Object ret = new TPgBufferConverter();
			return ret;}
	}
}

}
