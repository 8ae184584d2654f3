/*
 * Singleton factory that creates TUniMacro items inside a given TCollection, with
 * TCollectionItem's CollectionItemClass singleton as its parent. Instance is set before
 * TUniMacro's static initialization is forced, so that initializer can already read it.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniMacro : TCollectionItem
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class UniMacroFactory : TCollectionItem.CollectionItemClass{
		public static new UniMacroFactory Instance;
		public UniMacroFactory()
		{
			FInstanceTypeHandle = typeof(TUniMacro).TypeHandle;
			FClassParent = TCollectionItem.CollectionItemClass.Instance;
		}

		static UniMacroFactory(){
			Instance = new TUniMacro.UniMacroFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniMacro).TypeHandle);
		}

		public override object CreateInstance(TCollection Collection){
			return new TUniMacro(Collection);
		}
	}
}
}
