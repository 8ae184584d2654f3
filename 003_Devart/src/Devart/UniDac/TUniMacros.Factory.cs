/*
 * Singleton factory that creates TUniMacros collections for an owner object. Its parent is
 * TOwnedCollection's OwnedCollectionClass singleton, and Instance is set before the collection
 * class's static initialization runs.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniMacros : TOwnedCollection
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class UniMacrosFactory : TOwnedCollection.OwnedCollectionClass{
		public static new UniMacrosFactory Instance;
		public UniMacrosFactory()
		{
			FInstanceTypeHandle = typeof(TUniMacros).TypeHandle;
			FClassParent = TOwnedCollection.OwnedCollectionClass.Instance;
		}

		static UniMacrosFactory(){
			Instance = new TUniMacros.UniMacrosFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniMacros).TypeHandle);
		}

		/// <summary>
		/// The owner is typed as MarshalByRefObject here and passed on unchanged.
		/// </summary>
		public override object CreateInstance(MarshalByRefObject Owner){
			return new TUniMacros(Owner);
		}
	}
}
}
