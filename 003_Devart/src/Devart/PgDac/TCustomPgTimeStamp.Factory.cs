/*
 * Keeps the class-reference object for the abstract TCustomPgTimeStamp under the name
 * CustomTimeStampTypeInfo instead of Instance. The date, time and timestamp factories use this
 * object as their parent link. Its own parent is the TSharedObject factory.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgObjectsUni")]
public abstract partial class TCustomPgTimeStamp : Devart.Dac.TSharedObject {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class TimeStampContext : Devart.Dac.TSharedObject.SharedObjectFactory {
		/// <summary>
		/// Derived factories read this field for FClassParent. Reading it runs the static
		/// constructor below first, so they never see it unset.
		/// </summary>
		public static TimeStampContext CustomTimeStampTypeInfo;
		public TimeStampContext() {
			FInstanceTypeHandle = typeof(TCustomPgTimeStamp).TypeHandle;
			FClassParent = Devart.Dac.TSharedObject.SharedObjectFactory.Instance;
		}

		static TimeStampContext() {
			CustomTimeStampTypeInfo = new TCustomPgTimeStamp.TimeStampContext();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgTimeStamp).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = System.Activator.CreateInstance(typeof(TCustomPgTimeStamp), true);
			return ret;}
	}
}

}
