/*
 * Singleton factory that creates TUniParams collections for an owner object, with the TDAParams
 * factory singleton as its parent. Instance is set before TUniParams' static initialization is
 * forced, so code there can already read it.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniParams : TDAParams
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class UniParamsFactory : TDAParams.DAParamsFactory{
		public static new UniParamsFactory Instance;
		public UniParamsFactory()
		{
			FInstanceTypeHandle = typeof(TUniParams).TypeHandle;
			FClassParent = TDAParams.DAParamsFactory.Instance;
		}

		static UniParamsFactory(){
			Instance = new TUniParams.UniParamsFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniParams).TypeHandle);
		}

		public override object CreateInstance(MarshalByRefObject Owner){
			return new TUniParams(Owner);
		}
	}
}
}
