/*
 * Exposes the report's configuration and runtime state as properties. Most of them read and write
 * a matching F field directly. Some route through Get or Set methods, so assigning them may do
 * more than store a value, and reading them may compute a result. Members marked Browsable(false)
 * are hidden from property browsers, while Browsable(true) members are listed. The indexer and the
 * get_/set_ pairs wrap per-key lookups of cell formats and row or column totals. Several
 * collections and engines are read-only, so callers can change their contents but cannot replace
 * the objects.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChampBI;
using mrChampReport;
using mrCommun;
using mrConstante;
using mrDossierDiffuse;
using mrFiltreReport;
using mrFormatCellule;
using mrJointure;
using mrModele;
using mrMoteurDimension;
using mrTitre;
using mrVisuelTable;

namespace mrReport
{
	[TUnitName("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
		// Property getters/setters
		[Browsable(false)]
		public TmrFormatCellule this[TDispositionCelluleType aDispositionCellule]
		{
			// Every read goes to GetFormatReport, and there is no setter. Callers that name the
			// property mrFormatReportArray call get_mrFormatReportArray.
			get { return GetFormatReport(aDispositionCellule); }
		}

		/// <summary>
		/// This method returns the same object as the indexer and is kept for callers that use the
		/// named array form.
		/// </summary>
		public TmrFormatCellule get_mrFormatReportArray(TDispositionCelluleType aDispositionCellule)
		{
			return GetFormatReport(aDispositionCellule);
		}

		/// <summary>
		/// The TotalLigne pair reads and writes a flag for each aggregation type through
		/// GetTotalLigne and SetTotalLigne. It holds no field of its own here.
		/// </summary>
		public bool get_TotalLigneArray(TAgregationType aAgregation)
		{
			return GetTotalLigne(aAgregation);
		}

		public void set_TotalLigneArray(TAgregationType aAgregation, bool Value)
		{
			SetTotalLigne(aAgregation, Value);
		}

		/// <summary>
		/// The TotalColonne pair mirrors the TotalLigne pair for columns, through GetTotalColonne
		/// and SetTotalColonne.
		/// </summary>
		public bool get_TotalColonneArray(TAgregationType aAgregation)
		{
			return GetTotalColonne(aAgregation);
		}

		public void set_TotalColonneArray(TAgregationType aAgregation, bool Value)
		{
			SetTotalColonne(aAgregation, Value);
		}

		/// <summary>
		/// Read-only: callers get the live list and may edit its entries, but cannot swap in
		/// another list.
		/// </summary>
		[Browsable(false)]
		public TStringList NomZoneListingList
		{
			get { return FNomZoneListingList; }
		}

		/// <summary>
		/// Computed by GetCountTotalLigne on every read rather than cached in a field.
		/// </summary>
		[Browsable(false)]
		public int CountTotalLigne
		{
			get { return GetCountTotalLigne(); }
		}

		/// <summary>
		/// Computed by GetCountTotalColonne on every read, like CountTotalLigne.
		/// </summary>
		[Browsable(false)]
		public int CountTotalColonne
		{
			get { return GetCountTotalColonne(); }
		}

		/// <summary>
		/// The row and column engines have no setter, so they cannot be reassigned through these
		/// properties. mrMoteurEC and mrSecondMoteur can be.
		/// </summary>
		[Browsable(false)]
		public TmrMoteurDimension mrMoteurLigne
		{
			get { return FmrMoteurLigne; }
		}

		[Browsable(false)]
		public TmrMoteurDimension mrMoteurColonne
		{
			get { return FmrMoteurColonne; }
		}

		/// <summary>
		/// The setter stores the reference only and does nothing else with the previous engine.
		/// </summary>
		[Browsable(false)]
		public TmrMoteurDimension mrMoteurEC
		{
			get { return FmrMoteurEC; }
			set { FmrMoteurEC = value; }
		}

		[Browsable(false)]
		public TmrMoteurDimension mrSecondMoteur
		{
			get { return FmrSecondMoteur; }
			set { FmrSecondMoteur = value; }
		}

		/// <summary>
		/// A plain field property: assigning it triggers no recalculation here.
		/// </summary>
		[Browsable(false)]
		public TPodium PodiumTri
		{
			get { return FPodiumTri; }
			set { FPodiumTri = value; }
		}

		/// <summary>
		/// Read-only record lists: the global records and the subtotal records are exposed for
		/// reading and in-place edits only.
		/// </summary>
		[Browsable(false)]
		public TmrEnregistrementList mrGlobaleEnregistrementList
		{
			get { return FmrGlobaleEnregistrementList; }
		}

		[Browsable(false)]
		public TmrEnregistrementList mrEnregistrementSousTotauxList
		{
			get { return FmrEnregistrementSousTotauxList; }
		}

		/// <summary>
		/// HasZoneReport and NomZoneReport are independent fields, so this code does not keep them
		/// consistent with each other.
		/// </summary>
		[Browsable(false)]
		public bool HasZoneReport
		{
			get { return FHasZoneReport; }
			set { FHasZoneReport = value; }
		}

		[Browsable(false)]
		public string NomZoneReport
		{
			get { return FNomZoneReport; }
			set { FNomZoneReport = value; }
		}

		/// <summary>
		/// The IsFixer flags and the mrFixer nodes are separate fields, and setting one does not
		/// set the other.
		/// </summary>
		[Browsable(false)]
		public bool IsFixerLigne
		{
			get { return FIsFixerLigne; }
			set { FIsFixerLigne = value; }
		}

		[Browsable(false)]
		public bool IsFixerColonne
		{
			get { return FIsFixerColonne; }
			set { FIsFixerColonne = value; }
		}

		[Browsable(false)]
		public TmrNoeudFixerV4 mrFixerLigne
		{
			get { return FmrFixerLigne; }
			set { FmrFixerLigne = value; }
		}

		[Browsable(false)]
		public TmrNoeudFixerV4 mrFixerColonne
		{
			get { return FmrFixerColonne; }
			set { FmrFixerColonne = value; }
		}

		/// <summary>
		/// IsIncompatibiliteDetectee is a separate flag, and assigning this text does not change
		/// it.
		/// </summary>
		[Browsable(false)]
		public string IncompatibiliteWebPermanente
		{
			get { return FIncompatibiliteWebPermanente; }
			set { FIncompatibiliteWebPermanente = value; }
		}

		[Browsable(false)]
		public bool IsIncompatibiliteDetectee
		{
			get { return FIsIncompatibiliteDetectee; }
			set { FIsIncompatibiliteDetectee = value; }
		}

		/// <summary>
		/// Assignments go through SetIsLoaded, so setting IsLoaded may have effects beyond storing
		/// FIsLoaded; reads return the field directly.
		/// </summary>
		[Browsable(false)]
		public bool IsLoaded
		{
			get { return FIsLoaded; }
			set { SetIsLoaded(value); }
		}

		/// <summary>
		/// Setting EtatType calls SetEtatType rather than writing FEtatType directly.
		/// </summary>
		[Browsable(true)]
		public TReportType EtatType
		{
			get { return FEtatType; }
			set { SetEtatType(value); }
		}

		/// <summary>
		/// The title list is browsable but read-only, so titles are added or removed on the list
		/// itself.
		/// </summary>
		[Browsable(true)]
		public TmrTitreList mrTitreList
		{
			get { return FmrTitreList; }
		}

		/// <summary>
		/// Assignments go through SetIsVider; reads return FIsVider unchanged.
		/// </summary>
		[Browsable(true)]
		public bool IsVider
		{
			get { return FIsVider; }
			set { SetIsVider(value); }
		}

		/// <summary>
		/// Assigning the model runs SetmrModele instead of a plain field store.
		/// </summary>
		[Browsable(true)]
		public TmrModele mrModele
		{
			get { return FmrModele; }
			set { SetmrModele(value); }
		}

		/// <summary>
		/// Unlike mrModele, this is a plain field store with no setter method involved.
		/// </summary>
		[Browsable(true)]
		public TmrDossierDiffuse mrDossierDiffuse
		{
			get { return FmrDossierDiffuse; }
			set { FmrDossierDiffuse = value; }
		}

		/// <summary>
		/// Both the getter and the setter go through methods, so the value read back is whatever
		/// GetmrFiltreWhere returns.
		/// </summary>
		[Browsable(true)]
		public TmrFiltreReportGroupe mrFiltreWhere
		{
			get { return GetmrFiltreWhere(); }
			set { SetmrFiltreWhere(value); }
		}

		/// <summary>
		/// Built the same way as mrFiltreWhere, through GetmrFiltreHaving and SetmrFiltreHaving.
		/// </summary>
		[Browsable(true)]
		public TmrFiltreReportGroupe mrFiltreHaving
		{
			get { return GetmrFiltreHaving(); }
			set { SetmrFiltreHaving(value); }
		}

		/// <summary>
		/// The cell and table alignments are stored separately, so setting one leaves the other as
		/// it was.
		/// </summary>
		[Browsable(true)]
		public TAlignementIndicateurType AlignementIndicateurCellule
		{
			get { return FAlignementIndicateurCellule; }
			set { FAlignementIndicateurCellule = value; }
		}

		[Browsable(true)]
		public TAlignementIndicateurType AlignementIndicateurTableau
		{
			get { return FAlignementIndicateurTableau; }
			set { FAlignementIndicateurTableau = value; }
		}

		/// <summary>
		/// A plain boolean field, with the name kept as declared.
		/// </summary>
		[Browsable(true)]
		public bool IsPositionIndicateurAmont__
		{
			get { return FIsPositionIndicateurAmont__; }
			set { FIsPositionIndicateurAmont__ = value; }
		}

		[Browsable(true)]
		public bool IsComboDansRequete
		{
			get { return FIsComboDansRequete; }
			set { FIsComboDansRequete = value; }
		}

		[Browsable(true)]
		public bool IsAfficheLibelleLigne
		{
			get { return FIsAfficheLibelleLigne; }
			set { FIsAfficheLibelleLigne = value; }
		}

		[Browsable(true)]
		public bool IsAfficheLibelleColonne
		{
			get { return FIsAfficheLibelleColonne; }
			set { FIsAfficheLibelleColonne = value; }
		}

		[Browsable(true)]
		public bool IsAfficheLibelleIndicateur
		{
			get { return FIsAfficheLibelleIndicateur; }
			set { FIsAfficheLibelleIndicateur = value; }
		}

		[Browsable(true)]
		public bool IsAfficheLibelleListing
		{
			get { return FIsAfficheLibelleListing; }
			set { FIsAfficheLibelleListing = value; }
		}

		[Browsable(true)]
		public bool IsFormatZebre
		{
			get { return FIsFormatZebre; }
			set { FIsFormatZebre = value; }
		}

		[Browsable(true)]
		public bool IsListeAvecMacro
		{
			get { return FIsListeAvecMacro; }
			set { FIsListeAvecMacro = value; }
		}

		[Browsable(true)]
		public bool IsForcerCalcul
		{
			get { return FIsForcerCalcul; }
			set { FIsForcerCalcul = value; }
		}

		[Browsable(true)]
		public bool IsImportClasseur
		{
			get { return FIsImportClasseur; }
			set { FIsImportClasseur = value; }
		}

		[Browsable(true)]
		public string NomGraphe
		{
			get { return FNomGraphe; }
			set { FNomGraphe = value; }
		}

		[Browsable(true)]
		public bool IsExecuterAvecGraphe
		{
			get { return FIsExecuterAvecGraphe; }
			set { FIsExecuterAvecGraphe = value; }
		}

		[Browsable(true)]
		public string TitreGraphe
		{
			get { return FTitreGraphe; }
			set { FTitreGraphe = value; }
		}

		[Browsable(true)]
		public TAbscisseGrapheType AbscisseGraphe
		{
			get { return FAbscisseGraphe; }
			set { FAbscisseGraphe = value; }
		}

		[Browsable(true)]
		public bool IsGrapheSansSsTotaux
		{
			get { return FIsGrapheSansSsTotaux; }
			set { FIsGrapheSansSsTotaux = value; }
		}

		[Browsable(true)]
		public int HauteurGraphe
		{
			get { return FHauteurGraphe; }
			set { FHauteurGraphe = value; }
		}

		[Browsable(true)]
		public int LargeurGraphe
		{
			get { return FLargeurGraphe; }
			set { FLargeurGraphe = value; }
		}

		/// <summary>
		/// The getter and setter are asymmetric: reads call GetTypeGraphique while writes set
		/// FTypeGraphique. The value read back may therefore differ from the one assigned.
		/// </summary>
		[Browsable(true)]
		public TGraphiqueType TypeGraphique
		{
			get { return GetTypeGraphique(); }
			set { FTypeGraphique = value; }
		}

		[Browsable(true)]
		public TGraphiqueSousType SousTypeGraphique
		{
			get { return FSousTypeGraphique; }
			set { FSousTypeGraphique = value; }
		}

		[Browsable(true)]
		public bool IsGraphique3D
		{
			get { return FIsGraphique3D; }
			set { FIsGraphique3D = value; }
		}

		[Browsable(true)]
		public bool IsLegende
		{
			get { return FIsLegende; }
			set { FIsLegende = value; }
		}

		[Browsable(true)]
		public bool IsAnimerGraphique
		{
			get { return FIsAnimerGraphique; }
			set { FIsAnimerGraphique = value; }
		}

		[Browsable(true)]
		public bool IsAfficherBordureGraphique
		{
			get { return FIsAfficherBordureGraphique; }
			set { FIsAfficherBordureGraphique = value; }
		}

		/// <summary>
		/// This holds the colour value; CouleurFondGraphiqueHTML is a separate read-only string
		/// produced by GetCouleurFondGraphiqueHTML.
		/// </summary>
		[Browsable(true)]
		public TColor CouleurFondGraphique
		{
			get { return FCouleurFondGraphique; }
			set { FCouleurFondGraphique = value; }
		}

		/// <summary>
		/// There is no setter: the HTML form is produced on each read.
		/// </summary>
		[Browsable(true)]
		public string CouleurFondGraphiqueHTML
		{
			get { return GetCouleurFondGraphiqueHTML(); }
		}

		[Browsable(true)]
		public bool IsAfficherValeurGraphique
		{
			get { return FIsAfficherValeurGraphique; }
			set { FIsAfficherValeurGraphique = value; }
		}

		[Browsable(true)]
		public TPositionLegendeType PositionLegende
		{
			get { return FPositionLegende; }
			set { FPositionLegende = value; }
		}

		[Browsable(true)]
		public bool IsAfficherLibelleLegende
		{
			get { return FIsAfficherLibelleLegende; }
			set { FIsAfficherLibelleLegende = value; }
		}

		[Browsable(true)]
		public bool IsAfficherLibelleAbscisse
		{
			get { return FIsAfficherLibelleAbscisse; }
			set { FIsAfficherLibelleAbscisse = value; }
		}

		[Browsable(true)]
		public bool IsAfficherLibelleOrdonnee
		{
			get { return FIsAfficherLibelleOrdonnee; }
			set { FIsAfficherLibelleOrdonnee = value; }
		}

		/// <summary>
		/// A plain int field, with no range check in this setter.
		/// </summary>
		[Browsable(true)]
		public int NombreAbscisseAffiche
		{
			get { return FNombreAbscisseAffiche; }
			set { FNombreAbscisseAffiche = value; }
		}

		[Browsable(true)]
		public string LibelleValeurBasseJauge
		{
			get { return FLibelleValeurBasseJauge; }
			set { FLibelleValeurBasseJauge = value; }
		}

		[Browsable(true)]
		public string LibelleValeurHauteJauge
		{
			get { return FLibelleValeurHauteJauge; }
			set { FLibelleValeurHauteJauge = value; }
		}

		/// <summary>
		/// The minimum and maximum are held as strings, so this code does no parsing or ordering
		/// check.
		/// </summary>
		[Browsable(true)]
		public string ValeurMinOrdonnee
		{
			get { return FValeurMinOrdonnee; }
			set { FValeurMinOrdonnee = value; }
		}

		[Browsable(true)]
		public string ValeurMaxOrdonnee
		{
			get { return FValeurMaxOrdonnee; }
			set { FValeurMaxOrdonnee = value; }
		}

		[Browsable(true)]
		public bool IsCourbeCible
		{
			get { return FIsCourbeCible; }
			set { FIsCourbeCible = value; }
		}

		/// <summary>
		/// This holds the colour value; the HTML string comes from GetCouleurCourbeCibleHTML in
		/// CouleurCibleHTML.
		/// </summary>
		[Browsable(true)]
		public TColor CouleurCible
		{
			get { return FCouleurCible; }
			set { FCouleurCible = value; }
		}

		[Browsable(true)]
		public string CouleurCibleHTML
		{
			get { return GetCouleurCourbeCibleHTML(); }
		}

		/// <summary>
		/// The target value is kept as a string, like the ordinate bounds.
		/// </summary>
		[Browsable(true)]
		public string ValeurCible
		{
			get { return FValeurCible; }
			set { FValeurCible = value; }
		}

		[Browsable(true)]
		public string LibelleCible
		{
			get { return FLibelleCible; }
			set { FLibelleCible = value; }
		}

		[Browsable(true)]
		public bool IsHorodate
		{
			get { return FIsHorodate; }
			set { FIsHorodate = value; }
		}

		[Browsable(true)]
		public bool IsHorodateMax
		{
			get { return FIsHorodateMax; }
			set { FIsHorodateMax = value; }
		}

		[Browsable(true)]
		public bool IsFusion
		{
			get { return FIsFusion; }
			set { FIsFusion = value; }
		}

		[Browsable(true)]
		public bool IsAutoFit
		{
			get { return FIsAutoFit; }
			set { FIsAutoFit = value; }
		}

		[Browsable(true)]
		public bool IsFiltreAuto
		{
			get { return FIsFiltreAuto; }
			set { FIsFiltreAuto = value; }
		}

		[Browsable(true)]
		public bool IsDistinct
		{
			get { return FIsDistinct; }
			set { FIsDistinct = value; }
		}

		[Browsable(true)]
		public TFormatageType Formatage
		{
			get { return FFormatage; }
			set { FFormatage = value; }
		}

		[Browsable(true)]
		public bool IsAffecterMasque
		{
			get { return FIsAffecterMasque; }
			set { FIsAffecterMasque = value; }
		}

		[Browsable(true)]
		public bool IsCreerZoneListing
		{
			get { return FIsCreerZoneListing; }
			set { FIsCreerZoneListing = value; }
		}

		/// <summary>
		/// A plain string store, separate from the NomZoneListingList collection.
		/// </summary>
		[Browsable(true)]
		public string NomZoneListing
		{
			get { return FNomZoneListing; }
			set { FNomZoneListing = value; }
		}

		[Browsable(true)]
		public bool IsLienACreer
		{
			get { return FIsLienACreer; }
			set { FIsLienACreer = value; }
		}

		[Browsable(true)]
		public bool IsAllAAfficher
		{
			get { return FIsAllAAfficher; }
			set { FIsAllAAfficher = value; }
		}

		[Browsable(true)]
		public bool IsMajValeurAuto
		{
			get { return FIsMajValeurAuto; }
			set { FIsMajValeurAuto = value; }
		}

		[Browsable(true)]
		public string ConfigurationZoom
		{
			get { return FConfigurationZoom; }
			set { FConfigurationZoom = value; }
		}

		[Browsable(true)]
		public bool IsAjoutSupprLigne
		{
			get { return FIsAjoutSupprLigne; }
			set { FIsAjoutSupprLigne = value; }
		}

		[Browsable(true)]
		public bool IsAjoutSupprColonne
		{
			get { return FIsAjoutSupprColonne; }
			set { FIsAjoutSupprColonne = value; }
		}

		/// <summary>
		/// The getter and setter are asymmetric: reads call GetIsConditionZoneChampVisible while
		/// writes set FIsConditionZoneChampVisible. Assigning true does not guarantee that true is
		/// read back.
		/// </summary>
		[Browsable(true)]
		public bool IsConditionZoneChampVisible
		{
			get { return GetIsConditionZoneChampVisible(); }
			set { FIsConditionZoneChampVisible = value; }
		}

		[Browsable(true)]
		public bool IsChampCelluleChangeTableau
		{
			get { return FIsChampCelluleChangeTableau; }
			set { FIsChampCelluleChangeTableau = value; }
		}

		[Browsable(true)]
		public bool IsMaitre
		{
			get { return FIsMaitre; }
			set { FIsMaitre = value; }
		}

		/// <summary>
		/// Read-only: detail sheet names are managed through the list's own methods.
		/// </summary>
		[Browsable(true)]
		public TStringList NomFeuilleDetailList
		{
			get { return FNomFeuilleDetailList; }
		}

		[Browsable(true)]
		public bool IsDetail
		{
			get { return FIsDetail; }
			set { FIsDetail = value; }
		}

		/// <summary>
		/// Assignments go through SetIsMultiReport; mrMultiReport_ChpList1 and
		/// mrMultiReport_ChpList2 are separate, settable properties.
		/// </summary>
		[Browsable(true)]
		public bool IsMultiReport
		{
			get { return FIsMultiReport; }
			set { SetIsMultiReport(value); }
		}

		/// <summary>
		/// The sub-report and virtual-link lists have no setter, so the report keeps the same list
		/// objects.
		/// </summary>
		[Browsable(true)]
		public TmrReportList mrSousReportList
		{
			get { return FmrSousReportList; }
		}

		[Browsable(true)]
		public TmrLienVirtuelList mrLienVirtuelList
		{
			get { return FmrLienVirtuelList; }
		}

		/// <summary>
		/// The setters replace the list references directly; no copy is made in these accessors.
		/// </summary>
		[Browsable(true)]
		public TmrChampReportList mrMultiReport_ChpList1
		{
			get { return FmrMultiReport_ChpList1; }
			set { FmrMultiReport_ChpList1 = value; }
		}

		[Browsable(true)]
		public TmrChampReportList mrMultiReport_ChpList2
		{
			get { return FmrMultiReport_ChpList2; }
			set { FmrMultiReport_ChpList2 = value; }
		}

		[Browsable(true)]
		public bool IsNouveauLienSimple
		{
			get { return FIsNouveauLienSimple; }
			set { FIsNouveauLienSimple = value; }
		}

		/// <summary>
		/// Read-only here: no setter is exposed for this flag.
		/// </summary>
		[Browsable(true)]
		public bool IsSousReport
		{
			get { return FIsSousReport; }
		}

		[Browsable(true)]
		public TmrVisuelTable mrVisuelTable
		{
			get { return FmrVisuelTable; }
		}

		/// <summary>
		/// Read-only reference to another TmrReport, with no setter exposed.
		/// </summary>
		[Browsable(true)]
		public TmrReport mrReportFinal
		{
			get { return FmrReportFinal; }
		}

		/// <summary>
		/// Computed by GetCountChampHorsRupture on every read.
		/// </summary>
		[Browsable(true)]
		public int CountChampHorsRupture
		{
			get { return GetCountChampHorsRupture(); }
		}

		[Browsable(true)]
		public int NombreLignePourComboBox
		{
			get { return FNombreLignePourComboBox; }
			set { FNombreLignePourComboBox = value; }
		}

		/// <summary>
		/// A plain int field, with no validation in this setter.
		/// </summary>
		[Browsable(true)]
		public int NbreLigneMaxFormatZebre
		{
			get { return FNbreLigneMaxFormatZebre; }
			set { FNbreLigneMaxFormatZebre = value; }
		}

		/// <summary>
		/// Read-only: BI fields are managed on the returned list.
		/// </summary>
		[Browsable(true)]
		public TmrChampBIList mrChampBIList
		{
			get { return FmrChampBIList; }
		}

	}
}
