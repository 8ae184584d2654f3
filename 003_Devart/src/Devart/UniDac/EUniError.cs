/*
 * Singleton factory that wraps an existing EDAError in a new EUniError, linked to the base error
 * factory's singleton as parent.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.UniDac.Uni")]
public partial class EUniError : EDAError, IDisposable
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class UniErrorFactory : EDAError.EDAErrorFactory{
		public static new UniErrorFactory Instance;
		public UniErrorFactory()
		{
			FInstanceTypeHandle = typeof(EUniError).TypeHandle;
			FClassParent = EDAError.EDAErrorFactory.Instance;
		}

		static UniErrorFactory(){
			Instance = new EUniError.UniErrorFactory();
			RuntimeHelpers.RunClassConstructor(typeof(EUniError).TypeHandle);
		}

		/// <summary>
		/// The inner error goes straight to the EUniError constructor; the factory keeps no
		/// reference to it.
		/// </summary>
		public virtual object CreateInstance(EDAError AInnerError){
			return new EUniError(AInnerError);
		}
	}
}
}
