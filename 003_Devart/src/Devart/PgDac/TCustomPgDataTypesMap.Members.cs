/*
 * Makes the first use of TCustomPgDataTypesMap first run the static initializer of the
 * PgServicesUni unit class.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Devart.PgDac
{
	/* PgServicesUni.pas' */
	[Elrevia.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
	public  partial class TCustomPgDataTypesMap : Devart.Dac.TDataTypesMap
	{
		static TCustomPgDataTypesMap()
		{
			// The runtime runs a type's class constructor at most once, so this call does nothing
			// if the unit is already initialized.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgServicesUni).TypeHandle);
		}
	}
}
