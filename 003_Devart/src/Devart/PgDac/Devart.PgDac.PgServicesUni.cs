using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.ColnEdit;
using Elrevia.Vcl.Design.DatasetDesigner;
using Elrevia.Vcl.Design.FieldsEditor;
using Elrevia.Vcl.Design.IEditProp;
using Elrevia.Vcl.Design.CheckLst;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.Validate;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.VCLEditors;
namespace Devart.PgDac
{
	/* PgServicesUni.pas' */
	[Elrevia.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
	public  class TCustomPgDataTypesMap : Devart.Dac.TDataTypesMap
	{
		static TCustomPgDataTypesMap()
		{
			// Runs the unit's static constructor first, so its initialization is complete before
			// this map type or any instance is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgServicesUni).TypeHandle);
		}
	}
}
