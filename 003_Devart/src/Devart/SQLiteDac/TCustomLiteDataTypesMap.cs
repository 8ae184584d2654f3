/*
 * Declares TCustomLiteDataTypesMap as a TDataTypesMap whose parameterless constructor adds nothing
 * beyond the base constructor.
 */
namespace Devart.SQLiteDac {
using Elrevia.Delphi;
using Devart.Dac;

using Devart.SQLiteDac.Units;

[TUnitName("Devart.SQLiteDac.LiteServicesUni")]
public partial class TCustomLiteDataTypesMap : TDataTypesMap {
  public TCustomLiteDataTypesMap() {
  }
}
}
