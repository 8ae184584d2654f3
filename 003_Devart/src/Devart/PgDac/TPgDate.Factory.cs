/*
 * Holds the factory object for TPgDate under DateTypeInfo. Its parent is the shared
 * TCustomPgTimeStamp object, not the TSharedObject factory.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgObjectsUni")]
public partial class TPgDate : TCustomPgTimeStamp {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class DateFactory : TCustomPgTimeStamp.TimeStampContext {
		public static DateFactory DateTypeInfo;
		public DateFactory() {
			FInstanceTypeHandle = typeof(TPgDate).TypeHandle;
			// Reading CustomTimeStampTypeInfo runs the TimeStampContext static constructor first,
			// so the parent is ready here.
			FClassParent = TCustomPgTimeStamp.TimeStampContext.CustomTimeStampTypeInfo;
		}

		static DateFactory() {
			DateTypeInfo = new TPgDate.DateFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgDate).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgDate();
			return ret;}
	}
}

}
