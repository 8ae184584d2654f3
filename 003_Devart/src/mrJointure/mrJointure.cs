/*
 * Declares a field-list holder and the Selecting notification that receives a sender.
 */
using Elrevia.Vcl;

namespace mrJointure
{
    struct JoinFieldListHolder
    {
        public mrChamp.TmrChampList aListe;
    }

    // External event: Selecting
    public delegate void TmrSelecting(object Sender);
}
