/*
 * Keeps the shared factory that creates empty TPgErrors lists. Its parent link is the TList
 * factory, matching the list's base class.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgErrorUni")]
public partial class TPgErrors : Elrevia.Vcl.TList, IDisposable {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class ErrorsFactory : Elrevia.Vcl.TList.ListFactory {
		public static new ErrorsFactory Instance;
		public ErrorsFactory() {
			FInstanceTypeHandle = typeof(TPgErrors).TypeHandle;
			// Makes the general TList factory the next link up, so a walk up the chain reaches it.
			FClassParent = Elrevia.Vcl.TList.ListFactory.Instance;
		}

		static ErrorsFactory() {
			Instance = new TPgErrors.ErrorsFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgErrors).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgErrors();
			return ret;}
	}
}

}
