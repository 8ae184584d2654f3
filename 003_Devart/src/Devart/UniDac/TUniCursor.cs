/*
 * Singleton factory that creates TUniCursor objects without arguments, linked to the base cursor
 * factory's singleton. Instance is assigned before TUniCursor's static initialization is forced,
 * so that initializer can read the factory.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniCursor : TCRCursor
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class UniCursorFactory : TCRCursor.CursorFactory{
		public static new UniCursorFactory Instance;
		public UniCursorFactory()
		{
			FInstanceTypeHandle = typeof(TUniCursor).TypeHandle;
			FClassParent = TCRCursor.CursorFactory.Instance;
		}

		static UniCursorFactory(){
			Instance = new TUniCursor.UniCursorFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniCursor).TypeHandle);
		}

		public override object CreateInstance(){
			return new TUniCursor();
		}
	}
}
}
