/*
 * Declares a deletion confirmation callback that takes the confirmation text and returns a bool,
 * plus single-purpose structs holding flags, a complementary text or a field list.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using mrChamp;

namespace mrFiltre
{
    // Event: IsSuppressionConfirmed
    public delegate bool TIsSuppressionConfirmed(string aTexteConfirmation);

    struct FilterFlags
    {
        public bool aIsNomChampCrochet;
        public bool aIsFiltreDeleteInsertSuppression;
    }

    struct ComplementText
    {
        public string aTexteComplementaire;
    }

    struct SourceFieldHolder
    {
        public TmrChampList ChpSourceList;                        // List of source fields
    }

    struct FieldListHolder
    {
        public TmrChampList aListe;
    }
}

namespace mrFiltreReport
{
    /// <summary>
    /// This struct has the same single-list shape as the filter holders, in a separate namespace.
    /// </summary>
    struct ReportFieldListHolder
    {
        public mrChamp.TmrChampList aListe;
    }
}
