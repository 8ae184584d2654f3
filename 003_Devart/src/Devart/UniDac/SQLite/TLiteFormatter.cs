namespace Devart.UniDac.SQLite {
using Elrevia.Delphi;

using Devart.UniDac.SQLite.Units;

[TUnitName("Devart.UniDac.SQLite.SQLiteUniProvider")]
public class TLiteFormatter : TUniSqlFormatter {
  /// <summary>
  /// Formatting uses the SQLite provider's function and macro tables.
  /// </summary>
  public TLiteFormatter() {
    FFunctions = SQLiteUniProvider.LiteFunctions;
    FPredefinedMacros = SQLiteUniProvider.LiteMacros;
  }

}
}
