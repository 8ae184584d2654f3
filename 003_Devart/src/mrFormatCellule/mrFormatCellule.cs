using Elrevia.Delphi.System;
using Elrevia.Vcl;
using mrChampReport;
using mrFiltre;
using mrFormule;

namespace mrFormatCellule
{
    // Cell layout types
    public enum TDispositionCelluleType : byte
    {
        /// <summary>
        /// Line and column blocks run in parallel: each column kind is its line kind plus 4, e.g.
        /// rnpLigneTotal 2 and rnpColonneTotal 6.
        /// </summary>
        rnpLigneValeur = 0,            // Line value
        rnpLigneSsTotal = 1,           // Line sub-total
        rnpLigneTotal = 2,             // Line total
        rnpLigneLibelle = 3,           // Line caption
        rnpColonneValeur = 4,          // Column value
        rnpColonneSsTotal = 5,         // Column sub-total
        rnpColonneTotal = 6,           // Column total
        rnpColonneLibelle = 7,         // Column caption
        /// <summary>
        /// Indicator kinds occupy 8 to 16, list kinds 17 to 19, and break filter kinds 21 and 22.
        /// </summary>
        rnpIndicValeur = 8,            // Indicator value
        rnpIndicSsTotalLigne = 9,      // Indicator line sub-total
        rnpIndicSsTotalColonne = 10,   // Indicator column sub-total
        rnpIndicSsTotalCroise = 11,    // Indicator cross sub-total
        rnpIndicTotalLigne = 12,       // Indicator line total
        rnpIndicTotalColonne = 13,     // Indicator column total
        rnpIndicTotalSsTotalLigne = 14, // Indicator line sub-total total
        rnpIndicTotalSsTotalColonne = 15, // Indicator column sub-total total
        rnpIndicTotalCroise = 16,      // Indicator cross total
        rnpLibelleListing = 17,        // List caption
        rnpLigne1Listing = 18,         // List line 1
        rnpLigne2Listing = 19,         // List line 2
        rnpCellule = 20,               // Cell
        rnpLibelleFiltreRupture = 21,  // Break filter caption
        rnpValeurFiltreRupture = 22,   // Break filter value
        /// <summary>
        /// The sparkline kinds end the range at 24, well inside the byte backing.
        /// </summary>
        rnpSparklineLigne = 23,        // Line sparkline
        rnpSparklineColonne = 24       // Column sparkline
    }

    // Duplication progress event
    public delegate void TProgressDuplicat(object Sender, string aLibelle, int aIndexFeuille, int aCountFeuille, int aIndexReport, int aCountReport, string aNomFeuille);

    // Property set event for a report
    public delegate void TSetProprieteReport(string aNomGraphe, string aConfigurationZoom, string aNomTCD, TStringList aNomSlicerList, object aSparklineProprieteLigne, object aSparklineProprieteColonne, TStringList aListeCombo);
}
