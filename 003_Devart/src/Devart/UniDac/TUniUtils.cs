/*
 * Root class reference for TUniUtils with no parent factory set. Its singleton is created in the
 * static constructor, and each CreateInstance call returns a new TUniUtils.
 */
namespace Devart.UniDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

[TUnitName("Devart.UniDac.Uni")]
public partial class TUniUtils
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class UniUtilsFactory : ClassReference{
		public static UniUtilsFactory Instance;
		public UniUtilsFactory()
		{
			FInstanceTypeHandle = typeof(TUniUtils).TypeHandle;
		}

		static UniUtilsFactory(){
			Instance = new TUniUtils.UniUtilsFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TUniUtils).TypeHandle);
		}

		public virtual object CreateInstance(){
			return new TUniUtils();
		}
	}
}
}
