/*
 * Root class reference for TSpecificOptionsHolder: it records the holder type but sets no parent
 * factory, and it builds holders from a provider lookup function.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

[TUnitName("Devart.UniDac.Uni")]
public partial class TSpecificOptionsHolder : IDisposable
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class OptionsHolderRef : ClassReference{
		public static OptionsHolderRef Instance;
		public OptionsHolderRef()
		{
			FInstanceTypeHandle = typeof(TSpecificOptionsHolder).TypeHandle;
		}

		static OptionsHolderRef(){
			Instance = new TSpecificOptionsHolder.OptionsHolderRef();
			RuntimeHelpers.RunClassConstructor(typeof(TSpecificOptionsHolder).TypeHandle);
		}

		/// <summary>
		/// The provider function is passed unchanged to the holder's constructor.
		/// </summary>
		public virtual object CreateInstance(TGetUniProviderFunc GetUniProviderFunc){
			return new TSpecificOptionsHolder(GetUniProviderFunc);
		}
	}
}
}
