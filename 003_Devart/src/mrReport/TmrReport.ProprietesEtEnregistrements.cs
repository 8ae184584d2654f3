/*
 * Holds the designer-visible properties, constructors and record-list helpers of the partial
 * TmrReport. LoadRecordsFromQuery runs SQL through the report's connection. It builds one
 * TmrEnregistrement per row, using CopyFieldToRecord to format each value, and keeps only the rows
 * that pass the report's fixed-value filters. ReduceRecordList and ReaggregateRecords both consume
 * the list they are given: they free it and hand back a new list, so callers must keep only the
 * returned list. ComputeAdvancedAggregate turns one record into a query pattern and lets the
 * dimension engine compute a single aggregate. Mutable working data travels between the helpers
 * through the ref state structs.
 */
using System;
using Elrevia.Delphi;
namespace mrReport
{
    using System.ComponentModel;
    using Elrevia.Vcl;
    using System.Windows.Forms;
    using mrConstante;
    using mrResourceString;
    using mrProjet;
    using mrComponent;
    using mrCommun;
    using mrConnection;
    using mrFormatCellule;
    using mrChampReport;
    using mrMoteurDimension;
    using SysUtils = Elrevia.Vcl.Units.SysUtils;
    
    [Elrevia.Delphi.TUnitName("mrReport")]
    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        /// <summary>
        /// The getter returns the FmrChampLigneList instance itself and there is no setter. Callers
        /// change the report's row fields by editing that list's contents, never by swapping the
        /// reference. BrowsableAttribute(true) keeps the property visible in a PropertyGrid.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampLigneList
        {
            get
            {
                TmrChampReportList a = FmrChampLigneList;
                return a;
            }
        }
        /// <summary>
        /// Read-only like mrChampLigneList: edits go through the returned FmrChampColonneList
        /// instance, which the report keeps for its whole lifetime.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampColonneList
        {
            get
            {
                TmrChampReportList a = FmrChampColonneList;
                return a;
            }
        }
        /// <summary>
        /// Returns the live indicator-field list, so changes made through it are seen by every
        /// other reader of FmrChampIndicateurList.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampIndicateurList
        {
            get
            {
                TmrChampReportList a = FmrChampIndicateurList;
                return a;
            }
        }
        /// <summary>
        /// Returns the live listing-field list; the reference itself cannot be replaced through
        /// this property.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampListingList
        {
            get
            {
                TmrChampReportList a = FmrChampListingList;
                return a;
            }
        }
        /// <summary>
        /// Returns the live FmrChampTrieeListingList instance. It is separate from
        /// mrChampListingList, so keeping the two in step is the caller's job.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampTrieeListingList
        {
            get
            {
                TmrChampReportList a = FmrChampTrieeListingList;
                return a;
            }
        }
        /// <summary>
        /// Read-only access to the cell-field list; contents are changed in place.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampCelluleList
        {
            get
            {
                TmrChampReportList a = FmrChampCelluleList;
                return a;
            }
        }
        /// <summary>
        /// Read-only access to the condition-field list; contents are changed in place.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampConditionList
        {
            get
            {
                TmrChampReportList a = FmrChampConditionList;
                return a;
            }
        }
        /// <summary>
        /// Read-only access to the colour-threshold field list; contents are changed in place.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampSeuilCouleurList
        {
            get
            {
                TmrChampReportList a = FmrChampSeuilCouleurList;
                return a;
            }
        }
        /// <summary>
        /// Read-only access to the rupture-field list; contents are changed in place.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampRuptureList
        {
            get
            {
                TmrChampReportList a = FmrChampRuptureList;
                return a;
            }
        }
        /// <summary>
        /// Returns the live FmrChampRuptureTrieeList, kept apart from mrChampRuptureList in the
        /// same way as the sorted listing list.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReportList mrChampRuptureTrieeList
        {
            get
            {
                TmrChampReportList a = FmrChampRuptureTrieeList;
                return a;
            }
        }
        /// <summary>
        /// The setter stores the value with no range check and no refresh. The new position only
        /// takes effect when code that reads FPositionTotalLigne runs again.
        /// </summary>
        [BrowsableAttribute(true)]
        public TPositionTotalType PositionTotalLigne
        {
            get
            {
                TPositionTotalType a = FPositionTotalLigne;
                return a;
            }
            set
            {
                FPositionTotalLigne = value;
            }
        }
        /// <summary>
        /// Stored as is with no validation, like PositionTotalLigne; nothing is recomputed on
        /// assignment.
        /// </summary>
        [BrowsableAttribute(true)]
        public TPositionTotalType PositionTotalColonne
        {
            get
            {
                TPositionTotalType a = FPositionTotalColonne;
                return a;
            }
            set
            {
                FPositionTotalColonne = value;
            }
        }
        /// <summary>
        /// A plain store into FDispositionFiltreRupture with no side effect on assignment.
        /// </summary>
        [BrowsableAttribute(true)]
        public TDispositionFiltreRupture DispositionFiltreRupture
        {
            get
            {
                TDispositionFiltreRupture a = FDispositionFiltreRupture;
                return a;
            }
            set
            {
                FDispositionFiltreRupture = value;
            }
        }
        /// <summary>
        /// The getter goes through GetmrLangue while the setter writes FmrLangue directly. A value
        /// read back after a set is whatever GetmrLangue derives, which need not be the value just
        /// stored.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrLangue mrLangue
        {
            get
            {
                TmrLangue a = GetmrLangue();
                return a;
            }
            set
            {
                FmrLangue = value;
            }
        }
        /// <summary>
        /// Plain flag store; nothing in this file reads it.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool IsLangueUtilisateur
        {
            get
            {
                bool a = FIsLangueUtilisateur;
                return a;
            }
            set
            {
                FIsLangueUtilisateur = value;
            }
        }
        /// <summary>
        /// Plain flag store. Setting it does not create or remove anything by itself.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool HasTCD
        {
            get
            {
                bool a = FHasTCD;
                return a;
            }
            set
            {
                FHasTCD = value;
            }
        }
        [BrowsableAttribute(true)]
        public bool IsTCDACote
        {
            get
            {
                bool a = FIsTCDACote;
                return a;
            }
            set
            {
                FIsTCDACote = value;
            }
        }
        [BrowsableAttribute(true)]
        public bool HasZoneNomChamp
        {
            get
            {
                bool a = FHasZoneNomChamp;
                return a;
            }
            set
            {
                FHasZoneNomChamp = value;
            }
        }
        /// <summary>
        /// Stores the string as given. Null and empty are not checked here.
        /// </summary>
        [BrowsableAttribute(true)]
        public string NomTCD
        {
            get
            {
                string a = FNomTCD;
                return a;
            }
            set
            {
                FNomTCD = value;
            }
        }
        /// <summary>
        /// Read-only: callers fill or clear the returned FNomSlicerList in place, and the report
        /// keeps the same instance.
        /// </summary>
        [BrowsableAttribute(true)]
        public TStringList NomSlicerList
        {
            get
            {
                TStringList a = FNomSlicerList;
                return a;
            }
        }
        /// <summary>
        /// Like the total positions, it is stored without validation or refresh.
        /// </summary>
        [BrowsableAttribute(true)]
        public TPositionTotalType SparklinePositionColonne
        {
            get
            {
                TPositionTotalType a = FSparklinePositionColonne;
                return a;
            }
            set
            {
                FSparklinePositionColonne = value;
            }
        }
        [BrowsableAttribute(true)]
        public TPositionTotalType SparklinePositionLigne
        {
            get
            {
                TPositionTotalType a = FSparklinePositionLigne;
                return a;
            }
            set
            {
                FSparklinePositionLigne = value;
            }
        }
        /// <summary>
        /// Stores the reference handed in; the report then shares that TmrSparkline object with the
        /// caller instead of holding its own copy.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrSparkline SparklineProprieteColonne
        {
            get
            {
                TmrSparkline a = FSparklineProprieteColonne;
                return a;
            }
            set
            {
                FSparklineProprieteColonne = value;
            }
        }
        /// <summary>
        /// Shares the assigned TmrSparkline reference with the caller, as SparklineProprieteColonne
        /// does.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrSparkline SparklineProprieteLigne
        {
            get
            {
                TmrSparkline a = FSparklineProprieteLigne;
                return a;
            }
            set
            {
                FSparklineProprieteLigne = value;
            }
        }
        /// <summary>
        /// Integer sizes are stored unchecked, so zero or negative values are accepted here.
        /// </summary>
        [BrowsableAttribute(true)]
        public int HauteurGrapheRupture
        {
            get
            {
                int a = FHauteurGrapheRupture;
                return a;
            }
            set
            {
                FHauteurGrapheRupture = value;
            }
        }
        [BrowsableAttribute(true)]
        public int LargeurGrapheRupture
        {
            get
            {
                int a = FLargeurGrapheRupture;
                return a;
            }
            set
            {
                FLargeurGrapheRupture = value;
            }
        }
        /// <summary>
        /// Stored unchecked; any range rule has to be applied where FDistanceLargeurRupture is
        /// used.
        /// </summary>
        [BrowsableAttribute(true)]
        public int DistanceLargeurRupture
        {
            get
            {
                int a = FDistanceLargeurRupture;
                return a;
            }
            set
            {
                FDistanceLargeurRupture = value;
            }
        }
        [BrowsableAttribute(true)]
        public int DistanceHauteurRupture
        {
            get
            {
                int a = FDistanceHauteurRupture;
                return a;
            }
            set
            {
                FDistanceHauteurRupture = value;
            }
        }
        /// <summary>
        /// Plain store into FFormatType with no side effect.
        /// </summary>
        [BrowsableAttribute(true)]
        public TFormatType FormatType
        {
            get
            {
                TFormatType a = FFormatType;
                return a;
            }
            set
            {
                FFormatType = value;
            }
        }
        [BrowsableAttribute(true)]
        public bool IsReduireCommentaire
        {
            get
            {
                bool a = FIsReduireCommentaire;
                return a;
            }
            set
            {
                FIsReduireCommentaire = value;
            }
        }
        /// <summary>
        /// Stored as given; null and empty are not checked.
        /// </summary>
        [BrowsableAttribute(true)]
        public string NomFiltreAutoOOo
        {
            get
            {
                string a = FNomFiltreAutoOOo;
                return a;
            }
            set
            {
                FNomFiltreAutoOOo = value;
            }
        }
        /// <summary>
        /// The setter writes only FValeurDefautCondition. ValeurDefautConditionInter has its own
        /// field and is not updated by this assignment.
        /// </summary>
        [BrowsableAttribute(true)]
        public string ValeurDefautCondition
        {
            get
            {
                string a = FValeurDefautCondition;
                return a;
            }
            set
            {
                FValeurDefautCondition = value;
            }
        }
        /// <summary>
        /// There is no setter, so only code inside TmrReport can change
        /// FValeurDefautConditionInter.
        /// </summary>
        [BrowsableAttribute(true)]
        public string ValeurDefautConditionInter
        {
            get
            {
                string a = FValeurDefautConditionInter;
                return a;
            }
        }
        /// <summary>
        /// Plain string store with no validation.
        /// </summary>
        [BrowsableAttribute(true)]
        public string ValeurDefautAffiche
        {
            get
            {
                string a = FValeurDefautAffiche;
                return a;
            }
            set
            {
                FValeurDefautAffiche = value;
            }
        }
        /// <summary>
        /// Read-only: the selected values are edited through the returned FValeurSelectionned
        /// instance, and the reference stays fixed.
        /// </summary>
        [BrowsableAttribute(true)]
        public TStringList ValeurSelectionned
        {
            get
            {
                TStringList a = FValeurSelectionned;
                return a;
            }
        }
        /// <summary>
        /// List dimensions are stored unchecked; zero or negative values are accepted.
        /// </summary>
        [BrowsableAttribute(true)]
        public int HauteurListe
        {
            get
            {
                int a = FHauteurListe;
                return a;
            }
            set
            {
                FHauteurListe = value;
            }
        }
        [BrowsableAttribute(true)]
        public int LargeurListe
        {
            get
            {
                int a = FLargeurListe;
                return a;
            }
            set
            {
                FLargeurListe = value;
            }
        }
        /// <summary>
        /// The getter calls GetTypageCondition while the setter writes FTypageCondition. Reading
        /// back after a set can therefore give a derived type rather than the assigned one.
        /// </summary>
        [BrowsableAttribute(true)]
        public TChampType TypageCondition
        {
            get
            {
                TChampType a = GetTypageCondition();
                return a;
            }
            set
            {
                FTypageCondition = value;
            }
        }
        [BrowsableAttribute(true)]
        public bool IsModeAvance
        {
            get
            {
                bool a = FIsModeAvance;
                return a;
            }
            set
            {
                FIsModeAvance = value;
            }
        }
        /// <summary>
        /// LoadRecordsFromQuery reads FIsEmptyAAfficher to decide whether a synthetic cEmpty row is
        /// inserted for the etZoneChamp..etListe report types.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool IsEmptyAAfficher
        {
            get
            {
                bool a = FIsEmptyAAfficher;
                return a;
            }
            set
            {
                FIsEmptyAAfficher = value;
            }
        }
        /// <summary>
        /// Integer position stored unchecked; negative values are accepted.
        /// </summary>
        [BrowsableAttribute(true)]
        public int PositionLigne
        {
            get
            {
                int a = FPositionLigne;
                return a;
            }
            set
            {
                FPositionLigne = value;
            }
        }
        [BrowsableAttribute(true)]
        public int PositionColonne
        {
            get
            {
                int a = FPositionColonne;
                return a;
            }
            set
            {
                FPositionColonne = value;
            }
        }
        /// <summary>
        /// Plain enum store with no side effect.
        /// </summary>
        [BrowsableAttribute(true)]
        public TAlignementHorzType AlignementHorizontal
        {
            get
            {
                TAlignementHorzType a = FAlignementHorizontal;
                return a;
            }
            set
            {
                FAlignementHorizontal = value;
            }
        }
        [BrowsableAttribute(true)]
        public TAlignementVertType AlignementVertical
        {
            get
            {
                TAlignementVertType a = FAlignementVertical;
                return a;
            }
            set
            {
                FAlignementVertical = value;
            }
        }
        /// <summary>
        /// Stored unchecked; nothing in this file enforces uniqueness or order.
        /// </summary>
        [BrowsableAttribute(true)]
        public int Rang
        {
            get
            {
                int a = FRang;
                return a;
            }
            set
            {
                FRang = value;
            }
        }
        /// <summary>
        /// Read-only and computed on every read through GetErreurChargement. No backing field is
        /// written here.
        /// </summary>
        [BrowsableAttribute(true)]
        public string ErreurChargement
        {
            get
            {
                string a = GetErreurChargement();
                return a;
            }
        }
        [BrowsableAttribute(true)]
        public bool IsAfficherBoutonMAJ
        {
            get
            {
                bool a = FIsAfficherBoutonMAJ;
                return a;
            }
            set
            {
                FIsAfficherBoutonMAJ = value;
            }
        }
        /// <summary>
        /// Stored unchecked; negative margins are accepted.
        /// </summary>
        [BrowsableAttribute(true)]
        public int Margin
        {
            get
            {
                int a = FMargin;
                return a;
            }
            set
            {
                FMargin = value;
            }
        }
        /// <summary>
        /// Every constructor allocates the same three arrays: 25 format slots and two bool arrays
        /// of 7 each. Any code indexing them relies on these sizes, so a new constructor must
        /// allocate them the same way.
        /// </summary>
        public TmrReport(System.ComponentModel.Component aOwner, TmrList aList):base(aOwner, aList)
        {
            FmrFormatReportArray = new global::mrFormatCellule.TmrFormatCellule[25];
            FTotalColonneArray = new bool[7];
            FTotalLigneArray = new bool[7];
        }
        
        /// <summary>
        /// Passes the name and the comma-text translation list to the base constructor, then
        /// allocates the same arrays as the other constructors.
        /// </summary>
        public TmrReport(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText):base(aOwner, aList, aNom, aTraductionListCommaText)
        {
            FmrFormatReportArray = new global::mrFormatCellule.TmrFormatCellule[25];
            FTotalColonneArray = new bool[7];
            FTotalLigneArray = new bool[7];
        }
        
        /// <summary>
        /// Parameterless constructor: it does not pass an owner or list to the base, but it still
        /// allocates the three arrays so that later indexing does not meet null.
        /// </summary>
        public TmrReport()
        {
            FmrFormatReportArray = new global::mrFormatCellule.TmrFormatCellule[25];
            FTotalColonneArray = new bool[7];
            FTotalLigneArray = new bool[7];
        }
        
        /// <summary>
        /// Forces the mrReport unit's type initializer to run before TmrReport is first used, so
        /// its static setup exists before any instance or static helper of this class runs.
        /// </summary>
        static TmrReport()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrReport.Units.mrReport).TypeHandle);
        }

        /// <summary>
        /// Computes one aggregate through CalculatriceAvanceeBD. It builds a pattern from the
        /// current record where the target column is empty and every other checked column is cAll.
        /// For example, with 3 checked fields and aIndexChamp = 1, the pattern is [cAll, "", cAll].
        /// When FIsVider is set, it returns an empty string without touching the record or the
        /// field.
        /// </summary>
        private static string ComputeAdvancedAggregate(ref RecordListState state, TmrReport Self, TmrChampReport aChamp, int aIndexChamp, TAgregationType aAgreg)
        {
            string result;
            int i;
            TmrEnregistrement enregistrementCalcul;
            TAgregationType agregationInitiale;
            if (Self.FIsVider)
            {
                result = "";
            }
            else
            {
                // Cloning keeps state.Enregistrement unchanged. The loop assumes the clone holds
                // at least ChpCheckedList.Count columns.
                enregistrementCalcul = state.Enregistrement.Clone(state.aEnregistrementList);
                for (i = 0; i < state.ChpCheckedList.Count; i++)
                {
                    if (i != aIndexChamp)
                    {
                        enregistrementCalcul[i] = mrConstante.Units.mrConstante.cAll;
                    }
                    else
                    {
                        enregistrementCalcul[i] = "";
                    }
                }
                // The field's aggregation is swapped for aAgreg only for the duration of the call
                // and then restored, so the field's own setting is unchanged once the method
                // returns normally.
                agregationInitiale = aChamp.Agregation;
                aChamp.Agregation = aAgreg;
                // The report's Owner is cast to TmrProjet, so this method expects the report to be
                // owned by a project.
                result = mrMoteurDimension.Units.mrMoteurDimension.CalculatriceAvanceeBD((mrProjet.TmrProjet) ((object)Elrevia.Vcl.TComponentHelper.get_Owner(Self)), enregistrementCalcul, aChamp);
                aChamp.Agregation = agregationInitiale;
                // The pattern record is released once the result string has been obtained.
                enregistrementCalcul.Liberer();
            }
            return result;
        }

        /// <summary>
        /// Copies one dataset column into record slot i. The column index iplace differs from i
        /// when fields map to query positions. Fields with an internal calculation, including
        /// symbols whose symbol calculation is internal, keep the raw AsString text. Other numeric
        /// and date results are reformatted through SysUtils. Other return types keep AsString.
        /// </summary>
        private static void CopyFieldToRecord(ref RuptureFieldState state, TDataSet aDataSet, int i, int iplace)
        {
            if (state.ChpSelectList[i].CalculType == TCalculType.cInterne || (state.ChpSelectList[i].IsSymbole && state.ChpSelectList[i].CalculSymboleType() == TCalculType.cInterne))
            {
                state.Enregistrement[i] = aDataSet.Fields[iplace].AsString;
            }
            else
            {
                TChampType typeRetour = state.ChpSelectList[i].TypeChampRetour;
                // This outer test limits the switch to its three cases, so its default branch is
                // never taken.
                if (typeRetour == TChampType.ftmrNumerique || typeRetour == TChampType.ftmrDateTime || typeRetour == TChampType.ftmrDate)
                {
                    switch(state.ChpSelectList[i].TypeChampRetour)
                    {
                        case TChampType.ftmrNumerique:
                            // Read as a float and turned back into text with SysUtils.FloatToStr,
                            // so the stored text follows the current format settings rather than
                            // the database's own text.
                            state.Enregistrement[i] = SysUtils.FloatToStr(aDataSet.Fields[iplace].AsFloat);
                            break;
                        case TChampType.ftmrDateTime:
                            state.Enregistrement[i] = SysUtils.DateTimeToStr(aDataSet.Fields[iplace].AsDateTime);
                            break;
                        case TChampType.ftmrDate:
                            // ftmrDate keeps only the date part through DateToStr, while
                            // ftmrDateTime above keeps date and time.
                            state.Enregistrement[i] = SysUtils.DateToStr(aDataSet.Fields[iplace].AsDateTime);
                            break;
                        default :
                            break;
                    }
                }
                else
                {
                    state.Enregistrement[i] = aDataSet.Fields[iplace].AsString;
                }
            }
        }

        /// <summary>
        /// Runs aTexteSQL and returns a new list with one record per row that passes the filters.
        /// An empty field list returns an empty list before any query is created. The method sets
        /// state.Enregistrement and state.IsEnregistrementValide for each row as it goes. If the
        /// query cannot be opened, the report class is marked as annulled and the list built so far
        /// is returned.
        /// </summary>
        private static TmrEnregistrementList LoadRecordsFromQuery(ref RuptureFieldState state, TmrReport Self, TmrChampReportList aChpSelectList, string aTexteSQL)
        {
            TmrEnregistrementList result;
            int iR;
            int i;
            int iRBis = 0;
            int indexInsertion;
            TDataSet dataSet;
            TmrQuery query;
            bool hasEnregistrementVide;
            TReportType etatType;
            result = new TmrEnregistrementList(aChpSelectList);
            if (aChpSelectList.Count == 0)
            {
                return result;
            }
            // The "all" row is added at index 0, before any data. This happens for the
            // etZoneChamp..etListe range and for listings whose spreadsheet
            // target is not tWeb. Every column, both value and ValeurBis, holds cAll.
            if (Self.FIsAllAAfficher)
            {
                etatType = Self.FEtatType;
                // The spreadsheet type matters only for etListing; the etZoneChamp..etListe range
                // gets the "all" row whatever the spreadsheet type is.
                if ((etatType >= TReportType.etZoneChamp && etatType <= TReportType.etListe) || (Self.FEtatType == TReportType.etListing && mrFormatCellule.Units.mrFormatCellule.QuelTableur() != TTableurType.tWeb))
                {
                    state.Enregistrement = new TmrEnregistrement(state.NbreChpHorsRupture + state.NbreChpRupture, result, Self);
                    result.Add(state.Enregistrement);
                    for (iR = 0; iR < state.NbreChpRupture + state.NbreChpHorsRupture; iR++)
                    {
                        state.Enregistrement[iR] = mrConstante.Units.mrConstante.cAll;
                        state.Enregistrement.set_ValeurBis(iR, mrConstante.Units.mrConstante.cAll);
                    }
                }
            }
            // A fresh query comes from the report's connection source on each call; the finally
            // block closes its dataset.
            query = Self.GetConnexion().mrConnectionSource.CreerQuery();
            query.SetSQL(aTexteSQL);
            
            dataSet = query.DataSet();
            try
            {
                try
                {
                    // A false return means the open did not complete, not an error. The report
                    // class is flagged as annulled and the records gathered so far, possibly just
                    // the "all" row, are returned. The finally block still closes the dataset.
                    if (!TmrQuery.ClassPatienceOpenQuery(TmrQuery.QueryFactory.queryFactoryInstance, dataSet, false, false, (TDateTime) 0))
                    {
                        ClassSetIsAnnuled(Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as TmrReportFactory, true);
                        return result;
                    }
                    else
                    {
                        // The execution hook is raised only after a successful open, with the
                        // query-processing status text.
                        mrReport.Units.mrReport.mrReport_OnExecuter(Self, mrResourceString.Units.mrResourceString.rs_TraitementRequete, false);
                    }
                }
                catch (Exception)
                {
                    mrCommun.Units.mrCommun.mrShowMessageTest("Zoom, la requête ne veut pas s\'ouvrir\r\n\r\n" + aTexteSQL);
                    throw ;
                }
                // Tracks whether any kept row starts with cEmpty. It decides after the loop
                // whether the synthetic empty row is still needed.
                hasEnregistrementVide = false;
                dataSet.First();
                while(!dataSet.Eof)
                {
                    // Each row gets a new record sized for all rupture and non-rupture fields and
                    // owned by result, even if it is later rejected and released.
                    state.Enregistrement = new TmrEnregistrement(state.NbreChpHorsRupture + state.NbreChpRupture, result, Self);
                    state.IsEnregistrementValide = true;
                    // In single-query mode, dataset column i maps directly to record slot i. In
                    // multi-query mode, each field's PlaceDansRequete gives its column.
                    if (!state.IsMultiRequetage)
                    {
                        for (i = 0; i < state.NbreChpRupture + state.NbreChpHorsRupture; i++)
                        {
                            // Here a null and an empty string are treated alike, because only
                            // AsString is tested.
                            if (string.IsNullOrEmpty(dataSet.Fields[i].AsString))
                            {
                                // Sub-reports and the etZoneChamp..etListe
                                // range store cEmpty for a missing value. Every other report
                                // stores an empty string.
                                if (Self.FIsSousReport || (Self.FEtatType >= TReportType.etZoneChamp && Self.FEtatType <= TReportType.etListe))
                                {
                                    state.Enregistrement[i] = mrConstante.Units.mrConstante.cEmpty;
                                }
                                else
                                {
                                    state.Enregistrement[i] = "";
                                }
                            }
                            else
                            {
                                CopyFieldToRecord(ref state, dataSet, i, i);
                            }
                            // ValeurBis starts as a copy of the stored value, including the cEmpty
                            // or "" placeholder.
                            state.Enregistrement.set_ValeurBis(i, state.Enregistrement[i]);
                        }
                    }
                    else
                    {
                        // Multi-query mode tests IsNull, so an empty string from the database is
                        // copied as a value instead of being replaced by the missing-value
                        // placeholder.
                        for (i = 0; i < state.ChpSelectList.Count; i++)
                        {
                            // Fields with PlaceDansRequete -1 are not in this query. Their slots
                            // and ValeurBis are left as the new record holds them.
                            if (state.ChpSelectList[i].PlaceDansRequete != -1)
                            {
                                if (dataSet.Fields[state.ChpSelectList[i].PlaceDansRequete].IsNull)
                                {
                                    if (Self.FIsSousReport || (Self.FEtatType >= TReportType.etZoneChamp && Self.FEtatType <= TReportType.etListe))
                                    {
                                        state.Enregistrement[i] = mrConstante.Units.mrConstante.cEmpty;
                                    }
                                    else
                                    {
                                        state.Enregistrement[i] = "";
                                    }
                                }
                                else
                                {
                                    CopyFieldToRecord(ref state, dataSet, i, state.ChpSelectList[i].PlaceDansRequete);
                                }
                                state.Enregistrement.set_ValeurBis(i, state.Enregistrement[i]);
                            }
                        }
                    }
                    if (state.IsEnregistrementValide)
                    {
                        // For listings, the fixed-row and fixed-column filters are checked first;
                        // the first one that fails rejects the row. The row filter gets the range
                        // 0..NbreChpLigne and the column filter NbreChpLigne..NbreChpDimension as
                        // arguments.
                        if (Self.FEtatType == TReportType.etListing && Self.FIsFixerLigne && !Self.FmrFixerLigne.IsEnregistrementValide(state.Enregistrement, 0, state.NbreChpLigne))
                        {
                            state.IsEnregistrementValide = false;
                        }
                        else if (Self.FEtatType == TReportType.etListing && Self.FIsFixerColonne && !Self.FmrFixerColonne.IsEnregistrementValide(state.Enregistrement, state.NbreChpLigne, state.NbreChpDimension))
                        {
                            state.IsEnregistrementValide = false;
                        }
                        else
                        {
                            // Each field with fixed values must find the row's value in its sorted
                            // ValeurFixerTriee. The value is found through the field's index in
                            // ChpSelectList, which can differ from its index here. The first miss
                            // rejects the row and ends the loop.
                            for (i = 0; i < state.ChpFixeSansAjoutList.Count; i++)
                            {
                                if (state.ChpFixeSansAjoutList[i].PlaceDansRequete != -1)
                                {
                                    if (!(state.ChpFixeSansAjoutList[i].ValeurFixerTriee.Find(state.Enregistrement[state.ChpSelectList.IndexOf(state.ChpFixeSansAjoutList[i])], ref iRBis)))
                                    {
                                        state.IsEnregistrementValide = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A fixed field missing from the query is treated as holding
                                    // "", so the row passes only if "" is among its allowed
                                    // values.
                                    if (!(state.ChpFixeSansAjoutList[i].ValeurFixerTriee.Find("", ref iRBis)))
                                    {
                                        state.IsEnregistrementValide = false;
                                        break;
                                    }
                                }
                            }
                            // The final list is optional. Each of its entries is matched to the
                            // selected field that is its mrChampSource, and that field's value is
                            // looked up in the entry's sorted allowed values.
                            if (!(state.aChpFixeSansAjoutListFinal == null))
                            {
                                for (i = 0; i < state.aChpFixeSansAjoutListFinal.Count; i++)
                                {
                                    for (iR = 0; iR < state.ChpSelectList.Count; iR++)
                                    {
                                        if (object.Equals(state.ChpSelectList[iR], state.aChpFixeSansAjoutListFinal[i].mrChampSource))
                                        {
                                            if (state.ChpSelectList[iR].PlaceDansRequete != -1)
                                            {
                                                if (!(state.aChpFixeSansAjoutListFinal[i].ValeurFixerTriee.Find(state.Enregistrement[iR], ref iRBis)))
                                                {
                                                    state.IsEnregistrementValide = false;
                                                    // This break leaves only the inner field loop. The
                                                    // outer loop goes on to later entries, but the row
                                                    // stays marked invalid.
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (!(state.aChpFixeSansAjoutListFinal[i].ValeurFixerTriee.Find("", ref iRBis)))
                                                {
                                                    state.IsEnregistrementValide = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Kept rows join result; rejected rows are released at once.
                    if ((state.IsEnregistrementValide))
                    {
                        result.Add(state.Enregistrement);
                    }
                    else
                    {
                        state.Enregistrement.Liberer();
                    }
                    // Only the first column is inspected. Once any kept row starts with cEmpty, no
                    // synthetic empty row is added after the loop.
                    if (!hasEnregistrementVide && state.IsEnregistrementValide && state.Enregistrement.Taille() > 0 && state.Enregistrement[0] == mrConstante.Units.mrConstante.cEmpty)
                    {
                        hasEnregistrementVide = true;
                    }
                    // Advancing inside try keeps dataset iteration under the finally, which closes
                    // the dataset on every exit path.
                    dataSet.Next();
                }
                // The synthetic empty row is added only for the
                // etZoneChamp..etListe range of types. It also needs empty
                // values to be shown and the query to have produced none. Every column, both value
                // and ValeurBis, is set to cEmpty.
                if ((Self.FEtatType >= TReportType.etZoneChamp && Self.FEtatType <= TReportType.etListe) && (Self.FIsEmptyAAfficher && !hasEnregistrementVide))
                {
                    state.Enregistrement = new TmrEnregistrement(state.NbreChpHorsRupture + state.NbreChpRupture, result, Self);
                    // The empty row goes right after the "all" row when there is one, else first.
                    // For example, with FIsAllAAfficher set, the list becomes [all, empty,
                    // data...].
                    indexInsertion = 0;
                    if (Self.FIsAllAAfficher)
                    {
                        ++indexInsertion;
                    }
                    result.Insert(indexInsertion, state.Enregistrement);
                    for (i = 0; i < state.NbreChpRupture + state.NbreChpHorsRupture; i++)
                    {
                        state.Enregistrement[i] = mrConstante.Units.mrConstante.cEmpty;
                        state.Enregistrement.set_ValeurBis(i, mrConstante.Units.mrConstante.cEmpty);
                    }
                }
            }
            finally
            {
                // The dataset is always closed. The query is released only when the report class
                // is not marked as annulled.
                dataSet.Close();
                if (!(ClassGetIsAnnuled(Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as TmrReportFactory)))
                {
                    query.Liberer();
                }
            }
            return result;

        }

        /// <summary>
        /// Returns a new list holding the same records, shrunk by ReduireTaille to match
        /// aChpSelectList. Each record's owner link is switched to the new list before the old list
        /// is freed, so callers must use only the returned list afterwards.
        /// </summary>
        private static TmrEnregistrementList ReduceRecordList(TmrEnregistrementList aEnregistrementList, TmrChampReportList aChpSelectList)
        {
            TmrEnregistrementList result;
            int ip;
            result = new TmrEnregistrementList(aChpSelectList);
            // The records are resized while still in the old list, before they move.
            aEnregistrementList.ReduireTaille(aChpSelectList);
            for (ip = 0; ip < aEnregistrementList.Count; ip++)
            {
                result.Add(aEnregistrementList[ip]);
                // Repointing mrEnregistrementList is needed because records keep a link to the
                // list that holds them, and the old list is freed just below.
                aEnregistrementList[ip].mrEnregistrementList = result;
            }
            aEnregistrementList.Free();
            return result;

        }

        /// <summary>
        /// Merges records whose keys compare equal under CompareEnregistrementReagregation and
        /// returns a new list with one record per group. The input is sorted in place, grouped and
        /// then released, so callers must keep only the result.
        /// </summary>
        private static TmrEnregistrementList ReaggregateRecords(TmrReport Self, TmrEnregistrementList aEnregistrementList, TmrChampReportList aChpSelectList)
        {
            TmrEnregistrementList result;
            int i;
            result = new TmrEnregistrementList(aChpSelectList);
            // Sorting first places equal keys next to each other, so one linear pass finds every
            // group. For example, keys A, B, A sort to A, A, B and give two groups of 2 and 1.
            aEnregistrementList.Sort(new Elrevia.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementReagregation));
            int iR;
            TmrGroupe groupe;
            TmrGroupeList groupeList = new TmrGroupeList();
            TmrEnregistrement enregistrement;
            if (aEnregistrementList.Count > 0)
            {
                // The first group starts with record 0. A new group opens each time a record
                // differs from the one before it.
                groupe = new TmrGroupe(Self, null, 0, "", null, aChpSelectList);
                
                groupeList.Add(groupe);
                groupe.mrEnregistrementList.Add(aEnregistrementList[0]);
                for (i = 1; i < aEnregistrementList.Count; i++)
                {
                    if (mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementReagregation(aEnregistrementList[i - 1], aEnregistrementList[i]) != 0)
                    {
                        groupe = new TmrGroupe(Self, null, 0, "", null, aChpSelectList);
                        groupeList.Add(groupe);
                    }
                    groupe.mrEnregistrementList.Add(aEnregistrementList[i]);
                }
            }
            
            // Any aNombreDeSansDoublon field stops the whole operation before any output record is
            // built. Distinct counts cannot be rebuilt from partial results that have already been
            // counted.
            for (iR = 0; iR < aChpSelectList.Count; iR++)
            {
                if (aChpSelectList[iR].Agregation == TAgregationType.aNombreDeSansDoublon)
                {
                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_AgregationNombreDeSansDoublonInterditeMultiReport, "");
                }
            }
            
            for (i = 0; i < groupeList.Count; i++)
            {
                // A single-record group keeps its values through a clone owned by result. Only the
                // aNombreDe columns are recounted through ClassCalculerNombreDe.
                if (groupeList[i].mrEnregistrementList.Count == 1)
                {
                    enregistrement = groupeList[i].mrEnregistrementList[0].Clone(result);
                    for (iR = 0; iR < aChpSelectList.Count; iR++)
                    {
                        if (aChpSelectList[iR].Agregation == TAgregationType.aNombreDe)
                        {
                            TmrGroupe.ClassCalculerNombreDe(TmrGroupe.GroupeClassRef.groupeFactory, enregistrement, groupeList[i].mrEnregistrementList, iR, aChpSelectList[iR].TypeChamp, true);
                        }
                    }
                    result.Add(enregistrement);
                }
                else
                {
                    // A multi-record group gets a new record. Each column is filled according to
                    // that field's aggregation.
                    enregistrement = new TmrEnregistrement(aChpSelectList.Count, result, Self);
                    result.Add(enregistrement);
                    for (iR = 0; iR < aChpSelectList.Count; iR++)
                    {
                        switch(aChpSelectList[iR].Agregation)
                        {
                            case TAgregationType.aAucune:
                                // A non-aggregated column takes both value and ValeurBis from the
                                // group's first record. Grouping makes all records in the group
                                // equal under the comparer.
                                enregistrement[iR] = groupeList[i].mrEnregistrementList[0][iR];
                                enregistrement.set_ValeurBis(iR, groupeList[i].mrEnregistrementList[0].get_ValeurBis(iR));
                                break;
                            case TAgregationType.aSomme:
                                TmrGroupe.ClassCalculerSomme(TmrGroupe.GroupeClassRef.groupeFactory, enregistrement, groupeList[i].mrEnregistrementList, iR, aChpSelectList[iR].TypeChamp, true);
                                break;
                            case TAgregationType.aMoyenne:
                                TmrGroupe.ClassCalculerMoyenne(TmrGroupe.GroupeClassRef.groupeFactory, enregistrement, groupeList[i].mrEnregistrementList, iR, aChpSelectList[iR].TypeChamp, true);
                                break;
                            case TAgregationType.aNombreDe:
                                TmrGroupe.ClassCalculerNombreDe(TmrGroupe.GroupeClassRef.groupeFactory, enregistrement, groupeList[i].mrEnregistrementList, iR, aChpSelectList[iR].TypeChamp, true);
                                break;
                            case TAgregationType.aNombreDeSansDoublon:
                                throw new System.Exception(mrResourceString.Units.mrResourceString.rs_AgregationNombreDeSansDoublonInterditeMultiReport);
                            case TAgregationType.aMaximum:
                                // Maximum and minimum are called without the final true argument
                                // that sum, average and count pass.
                                TmrGroupe.ClassCalculerMaximum(TmrGroupe.GroupeClassRef.groupeFactory, enregistrement, groupeList[i].mrEnregistrementList, iR, aChpSelectList[iR].TypeChamp);
                                break;
                            case TAgregationType.aMinimum:
                                TmrGroupe.ClassCalculerMinimum(TmrGroupe.GroupeClassRef.groupeFactory, enregistrement, groupeList[i].mrEnregistrementList, iR, aChpSelectList[iR].TypeChamp);
                                break;
                            // aDefaut is rejected per field during merging, so it fails only when
                            // it reaches a group of more than one record.
                            case TAgregationType.aDefaut:
                                throw new System.Exception("Agrégation Defaut interdite pour un champ");
                        }
                    }
                }
            }
            
            // Every non-null original-record link is replaced with that original's
            // mrEnregistrementClone. This happens before the source list is released below.
            for (i = 0; i < result.Count; i++)
            {
                for (iR = 0; iR < result[i].Taille(); iR++)
                {
                    if (result[i].get_mrEnregistrementOriginal(iR) != null)
                    {
                        result[i].set_mrEnregistrementOriginal(iR, result[i].get_mrEnregistrementOriginal(iR).mrEnregistrementClone);
                    }
                }
            }
            // The group list and the sorted input list are released only after the result has been
            // fully built and relinked.
            groupeList.Liberer();
            aEnregistrementList.Liberer();
            return result;

        }
    }
}
