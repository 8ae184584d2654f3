/*
 * SQL formatter whose constructor installs the function and predefined macro tables from
 * SQLiteUniProvider. The nested factory serves as its class reference.
 */
namespace Devart.UniDac.SQLite {
using Elrevia.Delphi;

using Devart.UniDac.SQLite.Units;

[TUnitName("Devart.UniDac.SQLite.SQLiteUniProvider")]
public class TLiteFormatter : TUniSqlFormatter {
  public TLiteFormatter() {
    FFunctions = SQLiteUniProvider.LiteFunctions;
    FPredefinedMacros = SQLiteUniProvider.LiteMacros;
  }

  /// <summary>
  /// Its class parent is the base formatter factory's Instance; the static constructor creates the
  /// single Instance and runs TLiteFormatter's static initialization.
  /// </summary>
  [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
  public class LiteFormatterFactory : TUniSqlFormatter.FormatterClassType
  {
    public static new LiteFormatterFactory Instance;
    public LiteFormatterFactory()
    {
      FInstanceTypeHandle = typeof(TLiteFormatter).TypeHandle;
      FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
    }
    static LiteFormatterFactory()
    {
      Instance = new LiteFormatterFactory();
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLiteFormatter).TypeHandle);
    }
  }
}
}
