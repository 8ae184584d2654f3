/*
 * Holds the factory object for TPgInterval under IntervalTypeInfo. CreateInstance returns a new
 * interval, and the parent link is the TSharedObject factory.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgObjectsUni")]
public partial class TPgInterval : Devart.Dac.TSharedObject {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class IntervalFactory : Devart.Dac.TSharedObject.SharedObjectFactory {
		/// <summary>
		/// IntervalTypeInfo does not hide any base field, so the base SharedObjectFactory.Instance
		/// still refers to the base singleton.
		/// </summary>
		public static IntervalFactory IntervalTypeInfo;
		public IntervalFactory() {
			FInstanceTypeHandle = typeof(TPgInterval).TypeHandle;
			FClassParent = Devart.Dac.TSharedObject.SharedObjectFactory.Instance;
		}

		static IntervalFactory() {
			// The interval type's static constructor is forced after this field is set.
			IntervalTypeInfo = new TPgInterval.IntervalFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgInterval).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgInterval();
			return ret;}
	}
}

}
