/*
 * Loads the SQLite error unit. The static constructor makes the listed units, LiteCallUni among
 * them, finish their static setup, then calls InitializeErrors, which has no body. ErrorTypeRefs
 * has only a private field of type ESQLiteError.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac.Units {
  public sealed class LiteErrorUni {
    private class ErrorTypeRefs
    {
      ESQLiteError ESQLiteError;
    }

    /// <summary>
    /// Each listed unit is initialized before this one; the runtime skips any unit whose static
    /// constructor has already run.
    /// </summary>
    static LiteErrorUni()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteCallUni).TypeHandle);
      InitializeErrors();
    }

    public static void InitializeErrors() {
    }
  }
}
