/*
 * Holds the factory object for TPgTime under TimeTypeInfo. Its parent is the shared
 * TCustomPgTimeStamp object, and it returns a new TPgTime on each call.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgObjectsUni")]
public partial class TPgTime : TCustomPgTimeStamp {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class TimeFactory : TCustomPgTimeStamp.TimeStampContext {
		public static TimeFactory TimeTypeInfo;
		public TimeFactory() {
			FInstanceTypeHandle = typeof(TPgTime).TypeHandle;
			// Reading CustomTimeStampTypeInfo runs the base context's static constructor first, so
			// the link is filled in.
			FClassParent = TCustomPgTimeStamp.TimeStampContext.CustomTimeStampTypeInfo;
		}

		static TimeFactory() {
			TimeTypeInfo = new TPgTime.TimeFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgTime).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgTime();
			return ret;}
	}
}

}
