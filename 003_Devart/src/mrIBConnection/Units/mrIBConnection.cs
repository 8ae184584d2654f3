/*
 * Declares no state or behaviour: the static constructor only calls Initialize, which is empty, so
 * referencing the class does nothing further.
 */
namespace mrIBConnection.Units {
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChamp.Units;
using mrConnection.Units;
using mrModele.Units;
using mrTable.Units;

public sealed class mrIBConnection {
    static mrIBConnection() {
        Initialize();
    }

    public static void Initialize() {
    }
}
} // namespace
