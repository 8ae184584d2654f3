/*
 * Keeps one shared class-reference object for TPgSQLLargeObjectsAPI, with no parent link, whose
 * CreateInstance returns a new instance typed as object.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgSQLProtocolUni")]
public partial class TPgSQLLargeObjectsAPI {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class ClassSelf : Elrevia.Delphi.ClassReference {
		public static ClassSelf Instance;
		public ClassSelf() {
			FInstanceTypeHandle = typeof(TPgSQLLargeObjectsAPI).TypeHandle;
		}

		static ClassSelf() {
			Instance = new TPgSQLLargeObjectsAPI.ClassSelf();
			// Forces the static constructor of TPgSQLLargeObjectsAPI before any instance is made.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLargeObjectsAPI).TypeHandle);
		}

		public virtual System.Object CreateInstance()
		{
			System.Object ret = new TPgSQLLargeObjectsAPI();
			return ret;}
	}
}

}
