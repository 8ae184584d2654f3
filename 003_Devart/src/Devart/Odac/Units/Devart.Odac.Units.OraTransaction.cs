/*
 * Static unit with no members beyond an empty Initialize, which its static constructor runs.
 */
namespace Devart.Odac.Units {
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;

public sealed class OraTransaction {
    static OraTransaction() {
        Initialize();
    }

    public static void Initialize() {
    }
}
} // namespace
