using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace thQuery
{
    // Querier statuses
    public enum TmrStatutQuery : byte
    {
        /// <summary>
        /// sEnCours is zero, so a default status reads as in progress.
        /// </summary>
        sEnCours = 0,                  // In progress
        sTermine = 1,                  // Completed
        sAnnule = 2,                   // Cancelled
        sErreur = 3                    // Error
    }
}
