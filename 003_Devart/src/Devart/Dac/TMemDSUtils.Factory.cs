/*
 * Keeps one shared class-reference object for TMemDSUtils, with no parent link, whose
 * CreateInstance returns a new TMemDSUtils typed as object.
 */
namespace Devart.Dac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.Dac.MemDS")]
public partial class TMemDSUtils {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public partial class MemDsUtilsFactory : Elrevia.Delphi.ClassReference {
		public static MemDsUtilsFactory Instance;
		public MemDsUtilsFactory() {
			FInstanceTypeHandle = typeof(TMemDSUtils).TypeHandle;
		}

		static MemDsUtilsFactory() {
			Instance = new TMemDSUtils.MemDsUtilsFactory();
			// Runs the TMemDSUtils static constructor now, so that type's static state is ready
			// before the first instance is built through this factory.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMemDSUtils).TypeHandle);
		}

		public virtual System.Object CreateInstance()
		{
			System.Object ret = new TMemDSUtils();
			return ret;}
	}
}

}
