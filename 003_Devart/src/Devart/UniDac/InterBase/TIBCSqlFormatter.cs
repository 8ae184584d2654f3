/*
 * SQL formatter whose constructor loads its function and predefined macro tables from
 * InterBaseUniProvider.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.UniDac;
using Devart.UniDac.InterBase.Units;
namespace Devart.UniDac.InterBase {
public partial class TIBCSqlFormatter: TUniSqlFormatter {
public TIBCSqlFormatter(): base() {
  FFunctions = InterBaseUniProvider.IBCFunctions;
  FPredefinedMacros = InterBaseUniProvider.IBCMacros;
}
}
}
