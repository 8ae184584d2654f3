/*
 * Holds the class-reference object for the abstract TPgSQLProtocol, with no parent link.
 * ProtocolTypeInfo refers to the same object as Instance.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgSQLProtocolUni")]
public abstract partial class TPgSQLProtocol : IDisposable {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class ProtocolClassRef : Elrevia.Delphi.ClassReference {
		public static ProtocolClassRef Instance;
		/// <summary>
		/// ProtocolTypeInfo only returns Instance, so both names share one object.
		/// </summary>
		public static ProtocolClassRef ProtocolTypeInfo => Instance;
		public ProtocolClassRef() {
			FInstanceTypeHandle = typeof(TPgSQLProtocol).TypeHandle;
		}

		static ProtocolClassRef() {
			Instance = new TPgSQLProtocol.ProtocolClassRef();
			// Runs the static constructor of TPgSQLProtocol once Instance is stored.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLProtocol).TypeHandle);
		}

		public virtual System.Object CreateInstance()
		{
			System.Object ret = System.Activator.CreateInstance(typeof(TPgSQLProtocol), true);
			return ret;}
	}
}

}
