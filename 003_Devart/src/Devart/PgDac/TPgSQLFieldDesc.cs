/*
 * Holds the shared factory for TPgSQLFieldDesc, which builds field descriptions with no arguments.
 * Its parent link is the CRFieldDescFactory singleton.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgSQLFieldDesc : Devart.Dac.TCRFieldDesc {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class FieldDescFactory : Devart.Dac.TCRFieldDesc.CRFieldDescFactory {
		public static new FieldDescFactory Instance;
		public FieldDescFactory() {
			FInstanceTypeHandle = typeof(TPgSQLFieldDesc).TypeHandle;
			// Reading the base Instance runs that factory's static constructor first, so the link
			// here is already filled.
			FClassParent = Devart.Dac.TCRFieldDesc.CRFieldDescFactory.Instance;
		}

		static FieldDescFactory() {
			Instance = new TPgSQLFieldDesc.FieldDescFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLFieldDesc).TypeHandle);
		}

		/// <summary>
		/// Overrides the base method, so a caller holding the base type still gets a
		/// TPgSQLFieldDesc.
		/// </summary>
		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgSQLFieldDesc();
			return ret;}
	}
}

}
