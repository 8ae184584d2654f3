/*
 * Declares resource keys for this unit's PostgreSQL error and status messages and resolves a key's
 * localized text on demand. Each constant's value is the unit prefix plus the constant's own name.
 * GetConst rebuilds exactly that key from a bare name, so both routes reach the same resource only
 * while constants keep this naming pattern.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace Devart.PgDac.Units
{
  public sealed class PgConstsUni
  {
    /// <summary>
    /// The value is a lookup key, not the message; pass it to LoadResString, or pass its name to
    /// GetConst, to get readable text.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnexpectedServerResponse = "Devart.PgDac.PgConstsUni:sUnexpectedServerResponse";
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnknownAuthMethod = "Devart.PgDac.PgConstsUni:sUnknownAuthMethod";
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnsupportedAuthMethod = "Devart.PgDac.PgConstsUni:sUnsupportedAuthMethod";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SStoredProcNotFound = "Devart.PgDac.PgConstsUni:SStoredProcNotFound";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SInvalidFieldType = "Devart.PgDac.PgConstsUni:SInvalidFieldType";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SInvalidInputSyntax = "Devart.PgDac.PgConstsUni:SInvalidInputSyntax";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SInvalidOutParamDataType = "Devart.PgDac.PgConstsUni:SInvalidOutParamDataType";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SRowTypeNotSet = "Devart.PgDac.PgConstsUni:SRowTypeNotSet";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SBlobNeedTransaction = "Devart.PgDac.PgConstsUni:SBlobNeedTransaction";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SRefCursorNeedTransaction = "Devart.PgDac.PgConstsUni:SRefCursorNeedTransaction";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SFetchAllFalseNeedTransaction = "Devart.PgDac.PgConstsUni:SFetchAllFalseNeedTransaction";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SConnectionOpen = "Devart.PgDac.PgConstsUni:SConnectionOpen";
    [Elrevia.Delphi.TResourceKeyString]
    public const string SInvalidParams = "Devart.PgDac.PgConstsUni:SInvalidParams";
    
    /// <summary>
    /// Forces the initializer of the unit that provides LoadResString to run before
    /// InitializeResources.
    /// </summary>
    static PgConstsUni()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      InitializeResources();
  }
    
    public static void InitializeResources()
    {
  }

    /// <summary>
    /// The message of the unit's constant of that name.
    /// </summary>
    public static string GetConst(string Name)
    {
      // For example, the name "SConnectionOpen" yields the key
      // "Devart.PgDac.PgConstsUni:SConnectionOpen", the same string as the SConnectionOpen
      // constant; passing the full constant value instead would double the prefix.
      return Elrevia.Delphi.Units.System.LoadResString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:" + Name);
    }
}
}
