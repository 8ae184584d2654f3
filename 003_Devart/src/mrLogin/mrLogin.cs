using Elrevia.Vcl;

namespace mrLogin
{
    // Private event: LibererMaster
    public delegate void TLiberer();
}
