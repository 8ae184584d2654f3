/*
 * Declares the axis choice for the dimension engine and plain structs that group values. They hold
 * a record with its indicator field, a text or number with a symbol field, table counters and
 * offsets, sparkline placement flags, grouping state, and lists used when merging. Because they
 * are structs, assigning one copies its fields. List and object fields still point to the same
 * instances.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using mrChamp;
using mrChampBI;
using mrChampReport;
using mrFiltre;
using mrFormatCellule;
using mrFormule;
using mrJointure;
using mrReport;
using mrTable;

namespace mrMoteurDimension
{
    // Dimension engine axis
    public enum TMoteurType : byte
    {
        /// <summary>
        /// Zero, the value of an unset field, selects mLigne.
        /// </summary>
        mLigne = 0,
        mColonne = 1
    }

    struct DisplayRecordHolder
    {
        public bool aIsAAfficher;
        public TmrEnregistrement aEnregistrement;
        public TmrChampReport aChpIndic;
    }

    struct StringOrDoubleValue
    {
        public bool IsValeurString;
        public string ValeurString;
        public double ValeurDouble;
        public TmrChampReport aChpSymbole;
    }

    struct SelectFieldRecordHolder
    {
        public TmrChampReportList ChpSelectList;
        public TmrEnregistrement aEnregistrement;
        public TmrChampReport aChampIndic;
        public mrProjet.TmrProjet aProjet;
        public TmrReport Report;
        public TmrReport ReportFiltre;
    }

    /// <summary>
    /// Result is an ordinary int field here; like the other counters, it starts at zero in a
    /// default instance.
    /// </summary>
    struct TableCounters
    {
        public int aNbreIndicateur;
        public TmrTableauSimple aTableau;
        public int Result;
        public int aDecalageIndicateurAmont;
        public int aDecalageLibelleColonne;
    }

    struct IndicatorTypeHolder
    {
        public mrConstante.TChampType typeIndic;
    }

    struct GroupOtherHolder
    {
        public TmrGroupe GroupeAutre;
        public TPodium PodiumTri;
        public TmrChampReport ChpDimSuivant;
    }

    struct SparklineTableState
    {
        public bool aIsAjouterSparklineEnTete;
        public bool aIsAjouterSparklineEnPied;
        public int PlaceCurseur;
        public TmrTableauSimple aTableau;
        public int aDecalageLibelleColonne;
    }

    struct DimensionMergeState
    {
        public mrJointure.TmrLienVirtuelList aLienVirtuelList;
        public TmrChampReportList aChpList;
        public TmrChampReportList bChpList;
        public TmrEnregistrementList Result;
        public TmrEnregistrementList tempo;
        public mrOwnerFiltre.TmrOwnerFiltre aReport;
    }
}
