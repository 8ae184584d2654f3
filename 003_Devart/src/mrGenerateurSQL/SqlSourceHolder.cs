using Elrevia.Vcl;
using mrMoteurDimension;
using mrTable;

namespace mrGenerateurSQL
{
    /// <summary>
    /// Keeps the extended and simple table lists separate, next to the source field list.
    /// </summary>
    struct SqlSourceHolder
    {
        public TmrTableList TableExtList;                        // List of extended tables
        public TmrTableList TableSimpleList;                     // List of simple source tables
        public mrChamp.TmrChampList aChpSourceList;
    }
}
