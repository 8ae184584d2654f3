namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgCryptUni")]
public partial class TMD5 {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class Md5Factory : Elrevia.Delphi.ClassReference {
		public static Md5Factory Instance;
		public Md5Factory() {
			FInstanceTypeHandle = typeof(TMD5).TypeHandle;
		}

		static Md5Factory() {
			Instance = new TMD5.Md5Factory();
			// Runs the TMD5 static constructor immediately, so its static data is ready before the
			// first object is made.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMD5).TypeHandle);
		}

		public virtual System.Object CreateInstance()
		{
			System.Object ret = new TMD5();
			return ret;}
	}
}

}
