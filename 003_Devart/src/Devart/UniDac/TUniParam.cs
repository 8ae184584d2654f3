/*
 * Singleton factory for TUniParam that offers two ways to create a parameter, linked to the base
 * parameter factory's singleton.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniParam : TDAParam
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class UniParamFactory : TDAParam.ParamFactory{
		public static new UniParamFactory Instance;
		public UniParamFactory()
		{
			FInstanceTypeHandle = typeof(TUniParam).TypeHandle;
			FClassParent = TDAParam.ParamFactory.Instance;
		}

		static UniParamFactory(){
			Instance = new TUniParam.UniParamFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniParam).TypeHandle);
		}

		/// <summary>
		/// Builds a parameter from its owning collection alone.
		/// </summary>
		public override object CreateInstance(TCollection Collection){
			return new TUniParam(Collection);
		}

		/// <summary>
		/// Builds a parameter from its TParams owner and a parameter type, both passed unchanged.
		/// </summary>
		public override object CreateInstance(TParams AParams, TParamType AParamType){
			return new TUniParam(AParams, AParamType);
		}
	}
}
}
