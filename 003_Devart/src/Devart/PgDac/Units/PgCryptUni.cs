using System.Runtime.CompilerServices;

namespace Devart.PgDac.Units
{
  /// <summary>
  /// The unit of the password hashes the authentication exchange uses: TMD5 and TUnixCrypt.
  /// </summary>
  public sealed class PgCryptUni
  {
    static PgCryptUni()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      Initialize();
    }

    public static void Initialize()
    {
    }
  }
}
