/*
 * Holds Oracle service property ids 101, 102 and 104 plus OraDataTypeMap; the static constructor
 * calls the empty Initialize.
 */
namespace Devart.Odac.Units {
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;

public sealed class OraServicesUni {
    public const byte prKeySequence = 101;
    public const byte prSequenceMode = 102;
    public const byte prTNSPath = 104;
    /// <summary>
    /// Has 38 entries, so valid indexes are 0 to 37; any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    internal static ushort[] OraDataTypeMap = new ushort[] {0, 1, 4, 4, 4, 10, 5, 5, 0, 8, 8, 8, 21, 22, 0, 13, 14, 0, 0, 0, 0, 0, 32, 107, 25, 11, 15, 17, 16, 18, 102, 103, 0, 0, 0, 0, 31, 28};

    static OraServicesUni() {
        Initialize();
    }

    public static void Initialize() {
    }
}
} // namespace
