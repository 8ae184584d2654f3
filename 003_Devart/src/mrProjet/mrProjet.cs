using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using mrBase.Partage;
using mrContexte;
using mrGestionConnexion;
using raltaLia;

namespace mrProjet
{
    // Private event: Charger
    public delegate void TCharger();

    // Private event: Liberer
    public delegate void TLiberer();
}
