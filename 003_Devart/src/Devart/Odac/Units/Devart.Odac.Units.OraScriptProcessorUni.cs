/*
 * Declares statement-type codes for the Oracle script processor: ST_NORMAL is a byte of 100, while
 * ST_SQLPLUS through ST_EXECUTE are ushort codes running consecutively from 256 to 261.
 */
namespace Devart.Odac.Units {
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;

public sealed class OraScriptProcessorUni {
    public const byte ST_NORMAL = 100;
    public const ushort ST_SQLPLUS = 256;
    public const ushort ST_IGNORED = 257;
    public const ushort ST_CONNECT = 258;
    public const ushort ST_DISCONNECT = 259;
    public const ushort ST_DEFINE = 260;
    public const ushort ST_EXECUTE = 261;

    static OraScriptProcessorUni() {
        Initialize();
    }

    /// <summary>
    /// Empty; calling it only guarantees the static constructor has run.
    /// </summary>
    public static void Initialize() {
    }
}
} // namespace
