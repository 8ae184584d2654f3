using Elrevia.Vcl;
using raltaLia;

namespace mrProjet
{
    // Private event: Charger
    public delegate void TCharger();

    // Private event: Liberer
    public delegate void TLiberer();
}
