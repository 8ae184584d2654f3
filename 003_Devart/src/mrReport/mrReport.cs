/*
 * Declares a callback for progress on report list updates, which receives report and sheet
 * indexes, counts and names. The rest are plain structs of public fields for report code. They
 * group spreadsheet ranges with index lists for rows, columns, totals and sub-totals, as well as
 * start cells, break and sort state, record lists, drill flags, and sheet update state. As structs
 * they copy by value, while their list, report and spreadsheet fields still share the referenced
 * instances.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using mrChamp;
using mrChampBI;
using mrChampReport;
using mrConstante;
using mrFiltre;
using mrFormatCellule;
using mrMoteurDimension;
using mrRequete;
using mrTable;
using raltaLia;

namespace mrReport
{
    // Report list update progress event
    public delegate void TUpdatingReportList(object Sender, int aIndexReport, int aCountReport, int aIndexFeuille, int aCountFeuille, string aNomReport, string aNomFeuille);

    /// <summary>
    /// Holds paired first and last index lists for lines and for columns, separate lists for totals
    /// and sub-totals on each axis, and the top-line and left-column integers.
    /// </summary>
    struct ReportRangeIndexes
    {
        public TmrTableur aTableur;
        public TmrIndexList indexPremierLigneList;
        public TmrIndexList indexDernierLigneList;
        public TmrIndexList indexPremierColonneList;
        public TmrIndexList indexDernierColonneList;
        public TmrTableauSimple aTableau;
        public TmrIndexList IndexTotalLigneList;
        public TmrIndexList IndexSsTotalLigneList;
        public TmrIndexList IndexTotalColonneList;
        public TmrIndexList IndexSsTotalColonneList;
        public int aLigneHaut;
        public int aColonneGauche;
        public bool IsRangeExiste;
        public TmrChampReportList ChpCheckedList;
        /// <summary>
        /// In a default instance i starts at zero, as do aLigneHaut and aColonneGauche, and
        /// IsRangeExiste is false.
        /// </summary>
        public int i;
    }

    /// <summary>
    /// TableStartCellHolderAlt below has the same two fields, yet the two types cannot be assigned
    /// to each other.
    /// </summary>
    struct TableStartCellHolder
    {
        public TmrTableur aTableur;
        public TmrRange aCelluleDebutTableau;
    }

    struct TableStartCellHolderAlt
    {
        public TmrTableur aTableur;
        public TmrRange aCelluleDebutTableau;
    }

    /// <summary>
    /// Keeps separate counts of break fields, non-break fields, line fields and dimension fields,
    /// alongside the current record, its validity flag and a multi-query flag.
    /// </summary>
    struct RuptureFieldState
    {
        public TmrChampReportList ChpSelectList;
        public TmrEnregistrement Enregistrement;
        public int NbreChpHorsRupture;
        public int NbreChpRupture;
        public bool IsEnregistrementValide;
        public bool IsMultiRequetage;
        public int NbreChpLigne;
        public int NbreChpDimension;
        public TmrChampReportList ChpFixeSansAjoutList;
        public TmrChampReportList aChpFixeSansAjoutListFinal;
    }

    /// <summary>
    /// OrderByStateAlt has the same shape; a default instance of either has a null list and
    /// IsOrderBy false.
    /// </summary>
    struct OrderByState
    {
        public TStringList slChpOrderBy;
        public bool IsOrderBy;
    }

    struct OrderByStateAlt
    {
        public TStringList slChpOrderBy;
        public bool IsOrderBy;
    }

    struct AggregatedFieldHolder
    {
        public TmrChampReportList ChpAgregedList;
    }

    struct FieldCountState
    {
        public int CountChpLigne;
        public TmrEnregistrementList EnregistrementList;
        public int CountChpRupture;
        public int CountChpTotal;
    }

    struct RecordListState
    {
        public TmrEnregistrement Enregistrement;
        public TmrEnregistrementList aEnregistrementList;
        public TmrChampReportList ChpCheckedList;
    }

    /// <summary>
    /// incompatibiliteWeb is the only text field; in a default instance it is null, not empty.
    /// </summary>
    struct DrillFlagsState
    {
        public TmrTableur aTableur;
        public mrComponent.TGererErreurChargement aGererErreurChargement;
        public TmrChampReport ChampReport;
        public bool HasDrillLigne;
        public bool HasDrillColonne;
        public bool IsCreerZoneParChamp;
        public string incompatibiliteWeb;
        public int i;
    }

    struct DrillHolder
    {
        public bool HasDrill;
    }

    struct CellHolder
    {
        public TmrTableur aTableur;
        public TmrRange aCellule;
    }

    /// <summary>
    /// Combines the spreadsheet, the owning project and the current report with a list of report
    /// names, a sheet name, a clearing flag, a termination flag and a counter.
    /// </summary>
    struct SheetUpdateState
    {
        public TmrTableur aTableur;
        public mrProjet.TmrProjet aProjetOwner;
        public TmrReport report;
        public bool IsTermine;
        public int i;
        public TStringList aslReportAMAJ;
        public string NomFeuille;
        public bool aIsVider;
    }

    struct RecordHolder
    {
        public TmrReport aReportDetail;
        public TmrFiltreGroupe aGroupeParentWhere;
        public TmrFiltreGroupe aGroupeParentHaving;
        public TmrEnregistrement aEnregistrement;
    }

    struct TableListGroupState
    {
        public TmrTableList TableList;
        public bool aIsAvecGroupe;
    }

    /// <summary>
    /// Result is a plain field in these holders, not a method return value.
    /// </summary>
    struct ChampBIHolder
    {
        public TmrChampBIList Result;
    }

    struct ResultFlagHolder
    {
        public bool Result;
    }

    struct RealTimeFlagHolder
    {
        public bool HasQueTempsReel;
    }
}
