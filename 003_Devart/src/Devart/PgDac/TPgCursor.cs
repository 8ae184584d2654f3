/*
 * Keeps the shared factory for TPgCursor, which returns a new cursor on each call and is linked to
 * the TCRCursor factory as its parent.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgCursor : Devart.Dac.TCRCursor {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class CursorFactory : Devart.Dac.TCRCursor.CursorFactory {
		public static new CursorFactory Instance;
		/// <summary>
		/// CursorTypeInfo is a second name for Instance and adds no state.
		/// </summary>
		public static CursorFactory CursorTypeInfo => Instance;
		public CursorFactory() {
			FInstanceTypeHandle = typeof(TPgCursor).TypeHandle;
			// Reading the base Instance runs the base factory's static constructor first, so this
			// link is filled in.
			FClassParent = Devart.Dac.TCRCursor.CursorFactory.Instance;
		}

		static CursorFactory() {
			Instance = new TPgCursor.CursorFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgCursor).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgCursor();
			return ret;}
	}
}

}
