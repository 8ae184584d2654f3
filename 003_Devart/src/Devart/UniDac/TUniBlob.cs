/*
 * Singleton factory that creates TUniBlob objects, with the compressed blob factory's singleton as
 * its parent.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniBlob : TCompressedBlob
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class UniBlobFactory : TCompressedBlob.CompressedBlobFactory{
		public static new UniBlobFactory Instance;
		public UniBlobFactory()
		{
			FInstanceTypeHandle = typeof(TUniBlob).TypeHandle;
			FClassParent = TCompressedBlob.CompressedBlobFactory.Instance;
		}

		static UniBlobFactory(){
			Instance = new TUniBlob.UniBlobFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniBlob).TypeHandle);
		}

		/// <summary>
		/// IsUnicode is passed through unchanged; the DefaultParameterValue attribute records false
		/// as its default value in metadata.
		/// </summary>
		public override object CreateInstance([DefaultParameterValue(false)] bool IsUnicode){
			return new TUniBlob(IsUnicode);
		}
	}
}
}
