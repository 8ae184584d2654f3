/*
 * Provides the shared factory that builds MyParamInfo items inside a TCollection. Its parent link
 * points at the TDAParamInfo factory, so the chain of factories follows the class hierarchy.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

internal partial class MyParamInfo : Devart.Dac.TDAParamInfo {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	protected internal new partial class ParamInfoFactory : Devart.Dac.TDAParamInfo.ParamInfoFactory {
		public static new ParamInfoFactory Instance;
		/// <summary>
		/// Prototype is only a second name for Instance, and both return the same object.
		/// </summary>
		public static ParamInfoFactory Prototype => Instance;
		public ParamInfoFactory() {
			FInstanceTypeHandle = typeof(MyParamInfo).TypeHandle;
			// Reading the parent's Instance runs that factory's static constructor first, so the
			// parent link is filled before this factory is stored.
			FClassParent = Devart.Dac.TDAParamInfo.ParamInfoFactory.Instance;
		}

		static ParamInfoFactory() {
			Instance = new MyParamInfo.ParamInfoFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyParamInfo).TypeHandle);
		}

		/// <summary>
		/// Hands Collection straight to the MyParamInfo constructor and returns the result as
		/// object.
		/// </summary>
		public override System.Object CreateInstance(Elrevia.Vcl.TCollection Collection)
		{
			System.Object ret = new MyParamInfo(Collection);
			return ret;}
	}
}

}
