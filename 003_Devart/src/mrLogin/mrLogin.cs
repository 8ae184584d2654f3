using Elrevia.Vcl;
using mrBase.Partage;
using mrGestionConnexion;

namespace mrLogin
{
    // Private event: LibererMaster
    public delegate void TLiberer();
}
