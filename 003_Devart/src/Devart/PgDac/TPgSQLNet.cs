/*
 * Holds one shared class-reference object for TPgSQLNet, with no parent link. Each CreateInstance
 * call returns a new TPgSQLNet.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgSQLNetUni")]
public partial class TPgSQLNet : IDisposable {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class NetFactory : Elrevia.Delphi.ClassReference {
		public static NetFactory Instance;
		public NetFactory() {
			FInstanceTypeHandle = typeof(TPgSQLNet).TypeHandle;
		}

		static NetFactory() {
			Instance = new TPgSQLNet.NetFactory();
			// Runs the TPgSQLNet static constructor after Instance is set.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLNet).TypeHandle);
		}

		public virtual System.Object CreateInstance()
		{
			System.Object ret = new TPgSQLNet();
			return ret;}
	}
}

}
