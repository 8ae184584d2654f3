/*
 * Keeps one shared class-reference object for TPgSQLResultSet, with no parent link. It builds a
 * result set over a given TPgSQLProtocol.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgSQLProtocolUni")]
public partial class TPgSQLResultSet : IDisposable {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class ClassSelf : Elrevia.Delphi.ClassReference {
		public static ClassSelf Instance;
		public ClassSelf() {
			FInstanceTypeHandle = typeof(TPgSQLResultSet).TypeHandle;
		}

		static ClassSelf() {
			Instance = new TPgSQLResultSet.ClassSelf();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLResultSet).TypeHandle);
		}

		/// <summary>
		/// Returns a new result set bound to Protocol and caches nothing between calls.
		/// </summary>
		public virtual System.Object CreateInstance(TPgSQLProtocol Protocol)
		{
			System.Object ret = new TPgSQLResultSet(Protocol);
			return ret;}
	}
}

}
