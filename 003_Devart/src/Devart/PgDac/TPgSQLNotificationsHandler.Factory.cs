/*
 * Keeps one shared class-reference object for TPgSQLNotificationsHandler, with no parent link. It
 * builds handlers tied to a TPgSQLConnection.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgSQLNotificationsHandler : IDisposable {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class InstanceHandle : Elrevia.Delphi.ClassReference {
		public static InstanceHandle Instance;
		public InstanceHandle() {
			FInstanceTypeHandle = typeof(TPgSQLNotificationsHandler).TypeHandle;
		}

		static InstanceHandle() {
			Instance = new TPgSQLNotificationsHandler.InstanceHandle();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLNotificationsHandler).TypeHandle);
		}

		/// <summary>
		/// BaseConnection goes straight to the handler constructor, and a new handler is returned
		/// on every call.
		/// </summary>
		public virtual System.Object CreateInstance(TPgSQLConnection BaseConnection)
		{
			System.Object ret = new TPgSQLNotificationsHandler(BaseConnection);
			return ret;}
	}
}

}
