using Elrevia.Vcl;
using mrJointure;
using mrTable;

namespace mrVisuelTable
{
    // External event: ToutDeselectionner
    public delegate void TToutDeselectionner();

    // External event: DeselectionnerJointureList
    public delegate void TDeselectionnerJointureList();

    // External event: IsModified
    public delegate void TIsModified();
}
