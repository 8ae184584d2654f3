/*
 * Keeps the factory object for TPgTimeStamp under TimeStampTypeInfo. It is linked to the shared
 * TCustomPgTimeStamp object, like the date and time factories.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgObjectsUni")]
public partial class TPgTimeStamp : TCustomPgTimeStamp {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class PgTimeStampFactory : TCustomPgTimeStamp.TimeStampContext {
		public static PgTimeStampFactory TimeStampTypeInfo;
		public PgTimeStampFactory() {
			FInstanceTypeHandle = typeof(TPgTimeStamp).TypeHandle;
			// All three timestamp-family factories use this same object as their parent.
			FClassParent = TCustomPgTimeStamp.TimeStampContext.CustomTimeStampTypeInfo;
		}

		static PgTimeStampFactory() {
			// Runs the TPgTimeStamp static constructor once TimeStampTypeInfo is set.
			TimeStampTypeInfo = new TPgTimeStamp.PgTimeStampFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgTimeStamp).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgTimeStamp();
			return ret;}
	}
}

}
