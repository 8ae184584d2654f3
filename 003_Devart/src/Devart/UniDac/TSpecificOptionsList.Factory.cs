/*
 * Singleton factory that creates TSpecificOptionsList objects, each built around the provider
 * lookup function passed in. It takes TStringList's StringListClass singleton as its parent and
 * sets Instance before forcing the list class's static initialization.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

[TUnitName("Devart.UniDac.Uni")]
public partial class TSpecificOptionsList : TStringList
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class SpecificOptionsListFactory : TStringList.StringListClass{
		public static new SpecificOptionsListFactory Instance;
		public SpecificOptionsListFactory()
		{
			FInstanceTypeHandle = typeof(TSpecificOptionsList).TypeHandle;
			FClassParent = TStringList.StringListClass.Instance;
		}

		static SpecificOptionsListFactory(){
			Instance = new TSpecificOptionsList.SpecificOptionsListFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TSpecificOptionsList).TypeHandle);
		}

		/// <summary>
		/// Each call returns a new list, with the function handed straight to its constructor.
		/// </summary>
		public virtual object CreateInstance(TGetUniProviderFunc GetUniProviderFunc){
			return new TSpecificOptionsList(GetUniProviderFunc);
		}
	}
}
}
