/*
 * Declares an internal struct that ties a table name to its field list and owning table. It also
 * declares the TLoadingModele callback, which carries an index and a count plus project, counter,
 * connection and model strings.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using mrChamp;
using Elrevia.Vcl;
namespace mrConnexion
{
    [StructLayout(LayoutKind.Auto)]
    internal struct TableModel
    {
        public string aNomTable;
        public TmrChampList aChampList;
        public mrTable.TmrTable aOwner;
    }
    
    public delegate void TLoadingModele(int aIndex, int aCount, string aProjet, string aCompteurProjet, string aConn, string aModele);
}
