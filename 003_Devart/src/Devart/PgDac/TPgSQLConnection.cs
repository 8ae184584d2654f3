/*
 * Keeps the shared factory whose CreateInstance returns a new TPgSQLConnection. Its parent link is
 * the TCRConnection class reference called ClassSelf.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgSQLConnection : Devart.Dac.TCRConnection {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class ConnectionFactory : Devart.Dac.TCRConnection.ClassSelf {
		public static new ConnectionFactory Instance;
		public ConnectionFactory() {
			FInstanceTypeHandle = typeof(TPgSQLConnection).TypeHandle;
			// The parent link is the base connection class reference, so walking up the chain
			// reaches the general connection factory.
			FClassParent = Devart.Dac.TCRConnection.ClassSelf.Instance;
		}

		static ConnectionFactory() {
			Instance = new TPgSQLConnection.ConnectionFactory();
			// Runs the connection type's static constructor right after Instance is assigned.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLConnection).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgSQLConnection();
			return ret;}
	}
}

}
