/*
 * Supplies the ASE pieces of the unified provider. The formatter copies its function and
 * predefined-macro tables from ASEUniProvider when constructed, and each static constructor forces
 * that unit's static initialization before the type is used.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.UniDac;
using Devart.UniDac.ASE.Units;

namespace Devart.UniDac.ASE
{

[TUnitName("Devart.UniDac.ASE.ASEUniProvider")]
public partial class TASEConnectDialogService : Devart.UniDac.TConnectDialogService
{
static TASEConnectDialogService()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEUniProvider).TypeHandle);
}
}

[TUnitName("Devart.UniDac.ASE.ASEUniProvider")]
public partial class TASEFormatter : Devart.UniDac.TUniSqlFormatter
{


public TASEFormatter()
 : base()
{
	FFunctions = ASEUniProvider.ASEFunctions;
	FPredefinedMacros = ASEUniProvider.ASEMacros;
}
static TASEFormatter()
{
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ASEUniProvider).TypeHandle);
}
}
}
