/*
 * Defines resource-key constants for SQLite-specific messages. Each value is a key of the form
 * unit:name, marked with TResourceKeyString, and not the message text itself. Loading the class
 * first runs the System and DAConsts static constructors and then InitializeConsts.
 */
using System.Resources;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac.Units {
  public sealed class LiteConstsUni {
    #region Constants
    [TResourceKeyString]
    public const string SStoredProcNotSupported = "Devart.SQLiteDac.LiteConstsUni:SStoredProcNotSupported";
    [TResourceKeyString]
    public const string SClientLibraryDiffers = "Devart.SQLiteDac.LiteConstsUni:SClientLibraryDiffers";
    [TResourceKeyString]
    public const string SIncorrectParamCount = "Devart.SQLiteDac.LiteConstsUni:SIncorrectParamCount";
    [TResourceKeyString]
    public const string SIncorrectConnectionType = "Devart.SQLiteDac.LiteConstsUni:SIncorrectConnectionType";
    #endregion Constants

    static LiteConstsUni()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      InitializeConsts();
    }

    /// <summary>
    /// Has no body, so the only effect of loading this class is that its dependencies are
    /// initialized.
    /// </summary>
    public static void InitializeConsts() {
    }
  }
}
