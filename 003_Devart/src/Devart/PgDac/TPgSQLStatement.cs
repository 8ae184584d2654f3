/*
 * Holds one shared class-reference object for TPgSQLStatement, with no parent link, and
 * CreateInstance returns a new statement each time.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgSQLProtocolUni")]
public partial class TPgSQLStatement : IDisposable {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class PgSQLStatementClassRef : Elrevia.Delphi.ClassReference {
		public static PgSQLStatementClassRef Instance;
		public PgSQLStatementClassRef() {
			FInstanceTypeHandle = typeof(TPgSQLStatement).TypeHandle;
		}

		static PgSQLStatementClassRef() {
			// Sets Instance first and then forces the TPgSQLStatement static constructor.
			Instance = new TPgSQLStatement.PgSQLStatementClassRef();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLStatement).TypeHandle);
		}

		public virtual System.Object CreateInstance()
		{
			System.Object ret = new TPgSQLStatement();
			return ret;}
	}
}

}
