/*
 * Declares three single-field structs: two wrapping a table list and one wrapping a field list.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using mrChamp;
using mrTable;

namespace mrModele
{
    struct AvailableTableHolder
    {
        public TmrTableList aTableDisponibleList;
    }

    struct ModelFieldListHolder
    {
        public TmrChampList aListe;
    }

    struct ModelAvailableTableHolder
    {
        public TmrTableList aTableDisponibleList;
    }
}
