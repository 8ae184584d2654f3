/*
 * Creates, resets and tears down a report object. Both constructors give every setting its default
 * from mrConstante, create empty field lists, filter roots, fixer nodes, a title list and one cell
 * format per cell disposition, and point the shared mrReport_OnExecuter callback at QuandExecuter.
 * Vider empties a report's content but keeps its objects, so the report can be used again.
 * Supprimer detaches the report from the final report's virtual links, deletes its field lists and
 * sets them to null. Liberer then frees what is still owned, checking for null where Supprimer may
 * already have cleared a list, and calls the base last.
 */
using mrConstante;
using mrFiltre;
using mrFormatCellule;
using mrChampReport;
using mrChampBI;
using mrRequete;
using mrFiltreReport;
using mrMoteurDimension;
using mrModele;
using mrCommun;
using mrResourceString;
using mrComponent;
using mrTitre;
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace mrReport
{
	[TUnitName("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
		/// <summary>
		/// Stores the flag and, in multi-report mode, copies the stored value to each sub-report
		/// through its IsVider property. When FIsMultiReport is false, sub-reports are left as they
		/// are.
		/// </summary>
		internal void SetIsVider([In]bool Value)
		{
			FIsVider = Value;
			if (FIsMultiReport)
			{
				int vDebut = 0;
				int vFin = FmrSousReportList.Count - 1;
				int i = vDebut;
				// The loop is written as an inclusive range: vFin is raised by one so the do-while
				// stops after index Count-1. For example, Count 3 gives vFin 2, then 3, so i takes
				// 0, 1 and 2. With an empty list vFin is -1, this guard fails and the loop body
				// never runs.
				if (vFin >= i)
				{
					vFin++;
					do
					{
						FmrSousReportList[i].IsVider = FIsVider;
						i++;
					}
					while (i != vFin);
				}
			}
		}
		
		/// <summary>
		/// Only a true value touches the comment object. It is freed and the field set to null, so
		/// later code such as Liberer sees no comment. Setting false changes only the flag.
		/// </summary>
		internal void SetIsLoaded([In]bool Value)
		{
			FIsLoaded = Value;
			if (Value)
			{
				FCommentaire.Free();
				FCommentaire = null;
			}
		}
		
		/// <summary>
		/// Converts the stored chart background colour to its HTML form through CouleurToHTML. Each
		/// call converts again; no result is kept.
		/// </summary>
		internal string GetCouleurFondGraphiqueHTML()
		{
			var Result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurFondGraphique);
			return Result;
		}
		
		/// <summary>
		/// Same conversion as GetCouleurFondGraphiqueHTML, applied to the target-curve colour
		/// FCouleurCible.
		/// </summary>
		internal string GetCouleurCourbeCibleHTML()
		{
			var Result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurCible);
			return Result;
		}
		
		/// <summary>
		/// Progress of a run (mrReport_OnExecuter): the step's message goes to the welcome form's
		/// label when that form exists, as the project's loading messages do.
		/// </summary>
		internal void QuandExecuter(object Sender, string aMessage, bool aIsAnnulable)
		{
			// Sender and aIsAnnulable are not used. When no welcome form exists, the message is
			// dropped without error.
			if (UAccueil.Units.UAccueil.fAccueil != null)
			{
				UAccueil.Units.UAccueil.fAccueil.ChangerLabel(aMessage);
			}
		}
		
		/// <summary>
		/// The attached visual table gets the new title before the base stores the name. Both
		/// constructors set FmrVisuelTable to null, so a new report skips this step until a table
		/// is assigned.
		/// </summary>
		protected internal override void SetNom([In]string Value)
		{
			if (FmrVisuelTable != null)
			{
				FmrVisuelTable.DefinirTitre(Value);
			}
			base.SetNom(Value);
		}
		/// <summary>
		/// Builds a report with every setting at its default. It does the same work as the
		/// three-argument constructor and also sets FIsLoaded to false and FCommentaire to null. A
		/// new field or default must be added to both constructors.
		/// </summary>
		public TmrReport(System.ComponentModel.Component aOwner)
			: base(aOwner)
		{
			// Array sizes are an upper bound plus one. The total arrays take indices 0 to 6, and
			// the format array takes indices 0 to 24.
			FTotalLigneArray = new bool[6 + 1];
			FTotalColonneArray = new bool[6 + 1];
			FmrFormatReportArray = new TmrFormatCellule[24 + 1];
			FEtatType = TReportType.etTableau;
			FIsVider = false;
			// Any existing Where filter is released before it is replaced. The new root group has
			// no parent (vNil) and the name "Racine". The Having filter below is built the same
			// way.
			if (FmrFiltreWhere != null)
			{
				FmrFiltreWhere.Liberer();
			}
			mrFiltre.TmrFiltreGroupe vNil = null;
			mrFiltreWhere = new TmrFiltreReportGroupe(this, vNil, "Racine");
			if (FmrFiltreHaving != null)
			{
				FmrFiltreHaving.Liberer();
			}
			vNil = null;
			mrFiltreHaving = new TmrFiltreReportGroupe(this, vNil, "Racine");
			// mrReport_OnExecuter is a single static slot. Each report that is built overwrites
			// it, so the handler from the last report constructed is the one called.
			mrReport.Units.mrReport.mrReport_OnExecuter = new TExecuter(QuandExecuter);
			FIsHorodate = mrConstante.Units.mrConstante.cDefautIsHorodate;
			FIsHorodateMax = mrConstante.Units.mrConstante.cDefautIsHorodateMax;
			FIsAutoFit = mrConstante.Units.mrConstante.cDefautIsAutoFit;
			FIsListeAvecMacro = mrConstante.Units.mrConstante.cDefautIsListeAvecMacro;
			FIsForcerCalcul = mrConstante.Units.mrConstante.cDefautIsForcerCalcul;
			FNombreLignePourComboBox = mrConstante.Units.mrConstante.cDefautNombreLignePourCombobox;
			FFormatage = mrConstante.Units.mrConstante.cDefautFormatage;
			FIsAffecterMasque = mrConstante.Units.mrConstante.cDefautIsAffecterMasque;
			FIsMajValeurAuto = mrConstante.Units.mrConstante.cDefautIsMajValeurAuto;
			FNbreLigneMaxFormatZebre = mrConstante.Units.mrConstante.cDefautNbreLigneMaxFormatZebre;
			FIsAfficheLibelleLigne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleLigne;
			FIsAfficheLibelleColonne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleColonne;
			FIsAfficheLibelleIndicateur = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleIndicateur;
			FAlignementIndicateurTableau = mrConstante.Units.mrConstante.cDefautAlignementIndicateurTableau;
			FIsPositionIndicateurAmont__ = mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont;
			FIsFusion = mrConstante.Units.mrConstante.cDefautIsFusion;
			FPositionTotalLigne = mrConstante.Units.mrConstante.cDefautPositionTotalLigne;
			FPositionTotalColonne = mrConstante.Units.mrConstante.cDefautPositionTotalColonne;
			FHasZoneReport = mrConstante.Units.mrConstante.cDefautHasZoneReport;
			FIsAfficheLibelleListing = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleListing;
			FIsDistinct = mrConstante.Units.mrConstante.cDefautListingIsDistinct;
			FIsFiltreAuto = mrConstante.Units.mrConstante.cDefautIsFiltreAuto;
			FIsFormatZebre = mrConstante.Units.mrConstante.cDefautIsFormatZebre;
			FIsCreerZoneListing = mrConstante.Units.mrConstante.cDefautIsCreerZoneListing;
			FNomZoneListing = "";
			FIsAllAAfficher = mrConstante.Units.mrConstante.cDefautIsAllAAfficher;
			FIsEmptyAAfficher = mrConstante.Units.mrConstante.cDefautIsEmptyAAfficher;
			FIsAjoutSupprLigne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprLigne;
			FIsAjoutSupprColonne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprColonne;
			FIsConditionZoneChampVisible = mrConstante.Units.mrConstante.cDefautIsConditionZoneChampVisible;
			FIsChampCelluleChangeTableau = mrConstante.Units.mrConstante.cDefautIsChampCelluleChangeTableau;
			FAlignementIndicateurCellule = mrConstante.Units.mrConstante.cDefautAlignementIndicateurCellule;
			FNomGraphe = "";
			FIsExecuterAvecGraphe = mrConstante.Units.mrConstante.cDefautIsExecuterAvecGraphe;
			FTitreGraphe = mrConstante.Units.mrConstante.cDefautTitreGraphe;
			FAbscisseGraphe = mrConstante.Units.mrConstante.cDefautAbscisseGraphe;
			FIsGrapheSansSsTotaux = mrConstante.Units.mrConstante.cDefautIsGrapheSansSsTotaux;
			FHauteurGraphe = mrConstante.Units.mrConstante.cDefautHauteurGrapheCommun;
			FLargeurGraphe = mrConstante.Units.mrConstante.cDefautLargeurGrapheCommun;

			// The default chart type depends on the spreadsheet target that QuelTableur reports.
			// tWeb takes the web default and every other target takes the general default.
			if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
			{
				FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphiqueWeb;
			}
			else
			{
				FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphique;
			}
			FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
			FIsGraphique3D = mrConstante.Units.mrConstante.cDefautIsGraphique3D;
			FIsLegende = mrConstante.Units.mrConstante.cDefautIsLegende;
			// The row and column fixer nodes are labelled with resource strings and start with a
			// third argument of 0.
			FmrFixerLigne = new TmrNoeudFixerV4(this, mrResourceString.Units.mrResourceString.rs_Ligne, 0);
			FmrFixerColonne = new TmrNoeudFixerV4(this, mrResourceString.Units.mrResourceString.rs_Colonne, 0);
			FNomZoneListingList = new TStringList();
			FmrChampBIList = new TmrChampBIList();
			FmrChampLigneList = new TmrChampReportList();
			FmrChampColonneList = new TmrChampReportList();
			FmrChampIndicateurList = new TmrChampReportList();
			FmrChampListingList = new TmrChampReportList();
			FmrChampCelluleList = new TmrChampReportList();
			FmrChampConditionList = new TmrChampReportList();
			FmrChampSeuilCouleurList = new TmrChampReportList();
			FmrChampRuptureList = new TmrChampReportList();
			FmrChampRuptureTrieeList = new TmrChampReportList();
			// This flag is set to a literal true, unlike most settings, which come from
			// mrConstante.
			FIsComboDansRequete = true;
			FDispositionFiltreRupture = mrConstante.Units.mrConstante.cDefautDispositionFiltreRupture;
			FIsLangueUtilisateur = mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur;
			FmrLangue = null;
			FmrTitreList = new TmrTitreList();
			// The title list starts with one entry labelled rs_Aucune, with an empty second value.
			FmrTitreList.AddTitre(this, mrResourceString.Units.mrResourceString.rs_Aucune, "");
			FIsMaitre = mrConstante.Units.mrConstante.cDefautIsMaitre;
			FNomFeuilleDetailList = new TStringList();
			FIsDetail = mrConstante.Units.mrConstante.cDefautIsDetail;
			FmrVisuelTable = null;
			FIsMultiReport = mrConstante.Units.mrConstante.cDefautIsMultiReport;
			FmrSousReportList = new TmrReportList();
			FIsSousReport = mrConstante.Units.mrConstante.cDefautIsSousReport;
			FmrReportFinal = null;
			FIsNouveauLienSimple = mrConstante.Units.mrConstante.cDefautIsNouveauLienSimple;
			// Creates one format cell for each disposition from rnpLigneValeur to
			// rnpSparklineColonne inclusive, indexed by the enum's byte value. That value must
			// stay within 0 to 24 to fit the 25-slot array. Liberer frees the same range, but
			// Vider resets only part of it.
			for (TDispositionCelluleType DispositionCellule = TDispositionCelluleType.rnpLigneValeur; DispositionCellule <= TDispositionCelluleType.rnpSparklineColonne; DispositionCellule = DispositionCellule + 1)
			{
				FmrFormatReportArray[(byte)DispositionCellule] = new TmrFormatCellule();
			}
			FHasTCD = mrConstante.Units.mrConstante.cDefautHasTCD;
			FIsTCDACote = mrConstante.Units.mrConstante.cDefautIsTCDAcote;
			FHasZoneNomChamp = mrConstante.Units.mrConstante.cDefautHasZoneNomChamp;
			FNomTCD = "";
			FNomSlicerList = new TStringList();
			FSparklinePositionColonne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
			FSparklinePositionLigne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
			FSparklineProprieteLigne = new TmrSparkline();
			FSparklineProprieteColonne = new TmrSparkline();
			FValeurSelectionned = new TStringList();
			FDistanceLargeurRupture = mrConstante.Units.mrConstante.cDefautDistanceLargeurRupture;
			FDistanceHauteurRupture = mrConstante.Units.mrConstante.cDefautDistanceHauteurRupture;
			FAlignementHorizontal = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
			FAlignementVertical = mrConstante.Units.mrConstante.cDefautAlignementVertical;
			FErreurChargement = "";
			FHauteurListe = mrConstante.Units.mrConstante.cDefautHauteurListe;
			FLargeurListe = mrConstante.Units.mrConstante.cDefautLargeurListe;
			FTypageCondition = mrConstante.Units.mrConstante.cDefautTypageCondition;
			FIsAfficherBoutonMAJ = mrConstante.Units.mrConstante.cDefautIsAfficherBoutonMAJ;
			FIsModeAvance = mrConstante.Units.mrConstante.cDefautIsModeAvance;
			FMargin = mrConstante.Units.mrConstante.cDefautReportMargin;
			// The default condition value is cAll, while the intermediate default starts empty.
			FValeurDefautCondition = mrConstante.Units.mrConstante.cAll;
			FValeurDefautConditionInter = "";
			FIsAnimerGraphique = mrConstante.Units.mrConstante.cDefautIsAnimerGraphique;
			FIsAfficherBordureGraphique = mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphique;
			FCouleurFondGraphique = mrConstante.Units.mrConstante.cDefautCouleurFondGraphique;
			FIsAfficherValeurGraphique = mrConstante.Units.mrConstante.cDefautIsAfficherValeurGraphique;
			FPositionLegende = mrConstante.Units.mrConstante.cDefautPositionLegende;
			FIsAfficherLibelleLegende = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleLegende;
			FIsAfficherLibelleAbscisse = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleAbscisse;
			FIsAfficherLibelleOrdonnee = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleOrdonnee;
			FNombreAbscisseAffiche = mrConstante.Units.mrConstante.cDefautNombreAbscisseAffiche;
			FLibelleValeurBasseJauge = "";
			FLibelleValeurHauteJauge = "";
			FValeurMinOrdonnee = mrConstante.Units.mrConstante.cDefautValeurMinOrdonnee;
			FValeurMaxOrdonnee = mrConstante.Units.mrConstante.cDefautValeurMaxOrdonnee;
			FIsCourbeCible = mrConstante.Units.mrConstante.cDefautIsCourbeCible;
			FValeurCible = mrConstante.Units.mrConstante.cDefautValeurCible;
			FLibelleCible = mrConstante.Units.mrConstante.cDefautLibelleCible;
			FCouleurCible = mrConstante.Units.mrConstante.cDefautCouleurCible;
			FFormatType = mrConstante.Units.mrConstante.cDefautFormat;
			FIsReduireCommentaire = mrConstante.Units.mrConstante.cDefautIsReduireCommentaire;
			FIsImportClasseur = mrConstante.Units.mrConstante.cDefautIsImportClasseur;
			// Only this constructor resets the load state and the comment. A new report is
			// therefore not loaded and has no comment until SetIsLoaded or other code changes
			// them.
			FIsLoaded = false;
			FCommentaire = null;
		}
		
		/// <summary>
		/// Passes the owner, the list and the name to the base, then applies the same defaults as
		/// the one-argument constructor. It does not assign FIsLoaded or FCommentaire, so they keep
		/// whatever the base constructor left.
		/// </summary>
		public TmrReport(System.ComponentModel.Component aOwner, TmrList aList, string aNom)
			: base(aOwner, aList, aNom)
		{
			FTotalLigneArray = new bool[6 + 1];
			FTotalColonneArray = new bool[6 + 1];
			FmrFormatReportArray = new TmrFormatCellule[24 + 1];
			FEtatType = TReportType.etTableau;
			FIsVider = false;
			if (FmrFiltreWhere != null)
			{
				FmrFiltreWhere.Liberer();
			}
			mrFiltre.TmrFiltreGroupe vNil = null;
			mrFiltreWhere = new TmrFiltreReportGroupe(this, vNil, "Racine");
			if (FmrFiltreHaving != null)
			{
				FmrFiltreHaving.Liberer();
			}
			vNil = null;
			mrFiltreHaving = new TmrFiltreReportGroupe(this, vNil, "Racine");
			mrReport.Units.mrReport.mrReport_OnExecuter = new TExecuter(QuandExecuter);
			FIsHorodate = mrConstante.Units.mrConstante.cDefautIsHorodate;
			FIsHorodateMax = mrConstante.Units.mrConstante.cDefautIsHorodateMax;
			FIsAutoFit = mrConstante.Units.mrConstante.cDefautIsAutoFit;
			FIsListeAvecMacro = mrConstante.Units.mrConstante.cDefautIsListeAvecMacro;
			FIsForcerCalcul = mrConstante.Units.mrConstante.cDefautIsForcerCalcul;
			FNombreLignePourComboBox = mrConstante.Units.mrConstante.cDefautNombreLignePourCombobox;
			FFormatage = mrConstante.Units.mrConstante.cDefautFormatage;
			FIsAffecterMasque = mrConstante.Units.mrConstante.cDefautIsAffecterMasque;
			FIsMajValeurAuto = mrConstante.Units.mrConstante.cDefautIsMajValeurAuto;
			FNbreLigneMaxFormatZebre = mrConstante.Units.mrConstante.cDefautNbreLigneMaxFormatZebre;
			FIsAfficheLibelleLigne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleLigne;
			FIsAfficheLibelleColonne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleColonne;
			FIsAfficheLibelleIndicateur = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleIndicateur;
			FAlignementIndicateurTableau = mrConstante.Units.mrConstante.cDefautAlignementIndicateurTableau;
			FIsPositionIndicateurAmont__ = mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont;
			FIsFusion = mrConstante.Units.mrConstante.cDefautIsFusion;
			FPositionTotalLigne = mrConstante.Units.mrConstante.cDefautPositionTotalLigne;
			FPositionTotalColonne = mrConstante.Units.mrConstante.cDefautPositionTotalColonne;
			FHasZoneReport = mrConstante.Units.mrConstante.cDefautHasZoneReport;
			FIsAfficheLibelleListing = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleListing;
			FIsDistinct = mrConstante.Units.mrConstante.cDefautListingIsDistinct;
			FIsFiltreAuto = mrConstante.Units.mrConstante.cDefautIsFiltreAuto;
			FIsFormatZebre = mrConstante.Units.mrConstante.cDefautIsFormatZebre;
			FIsCreerZoneListing = mrConstante.Units.mrConstante.cDefautIsCreerZoneListing;
			FNomZoneListing = "";
			FIsAllAAfficher = mrConstante.Units.mrConstante.cDefautIsAllAAfficher;
			FIsEmptyAAfficher = mrConstante.Units.mrConstante.cDefautIsEmptyAAfficher;
			FIsAjoutSupprLigne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprLigne;
			FIsAjoutSupprColonne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprColonne;
			FIsConditionZoneChampVisible = mrConstante.Units.mrConstante.cDefautIsConditionZoneChampVisible;
			FIsChampCelluleChangeTableau = mrConstante.Units.mrConstante.cDefautIsChampCelluleChangeTableau;
			FAlignementIndicateurCellule = mrConstante.Units.mrConstante.cDefautAlignementIndicateurCellule;
			FNomGraphe = "";
			FIsExecuterAvecGraphe = mrConstante.Units.mrConstante.cDefautIsExecuterAvecGraphe;
			FTitreGraphe = mrConstante.Units.mrConstante.cDefautTitreGraphe;
			FAbscisseGraphe = mrConstante.Units.mrConstante.cDefautAbscisseGraphe;
			FIsGrapheSansSsTotaux = mrConstante.Units.mrConstante.cDefautIsGrapheSansSsTotaux;
			FHauteurGraphe = mrConstante.Units.mrConstante.cDefautHauteurGrapheCommun;
			FLargeurGraphe = mrConstante.Units.mrConstante.cDefautLargeurGrapheCommun;

			if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
			{
				FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphiqueWeb;
			}
			else
			{
				FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphique;
			}
			FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
			FIsGraphique3D = mrConstante.Units.mrConstante.cDefautIsGraphique3D;
			FIsLegende = mrConstante.Units.mrConstante.cDefautIsLegende;
			FmrFixerLigne = new TmrNoeudFixerV4(this, mrResourceString.Units.mrResourceString.rs_Ligne, 0);
			FmrFixerColonne = new TmrNoeudFixerV4(this, mrResourceString.Units.mrResourceString.rs_Colonne, 0);
			FNomZoneListingList = new TStringList();
			FmrChampBIList = new TmrChampBIList();
			FmrChampLigneList = new TmrChampReportList();
			FmrChampColonneList = new TmrChampReportList();
			FmrChampIndicateurList = new TmrChampReportList();
			FmrChampListingList = new TmrChampReportList();
			FmrChampCelluleList = new TmrChampReportList();
			FmrChampConditionList = new TmrChampReportList();
			FmrChampSeuilCouleurList = new TmrChampReportList();
			FmrChampRuptureList = new TmrChampReportList();
			FmrChampRuptureTrieeList = new TmrChampReportList();
			FIsComboDansRequete = true;
			FDispositionFiltreRupture = mrConstante.Units.mrConstante.cDefautDispositionFiltreRupture;
			FIsLangueUtilisateur = mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur;
			FmrLangue = null;
			FmrTitreList = new TmrTitreList();
			FmrTitreList.AddTitre(this, mrResourceString.Units.mrResourceString.rs_Aucune, "");
			FIsMaitre = mrConstante.Units.mrConstante.cDefautIsMaitre;
			FNomFeuilleDetailList = new TStringList();
			FIsDetail = mrConstante.Units.mrConstante.cDefautIsDetail;
			FmrVisuelTable = null;
			FIsMultiReport = mrConstante.Units.mrConstante.cDefautIsMultiReport;
			FmrSousReportList = new TmrReportList();
			FIsSousReport = mrConstante.Units.mrConstante.cDefautIsSousReport;
			FmrReportFinal = null;
			FIsNouveauLienSimple = mrConstante.Units.mrConstante.cDefautIsNouveauLienSimple;
			for (TDispositionCelluleType DispositionCellule = TDispositionCelluleType.rnpLigneValeur; DispositionCellule <= TDispositionCelluleType.rnpSparklineColonne; DispositionCellule = DispositionCellule + 1)
			{
				FmrFormatReportArray[(byte)DispositionCellule] = new TmrFormatCellule();
			}
			FHasTCD = mrConstante.Units.mrConstante.cDefautHasTCD;
			FIsTCDACote = mrConstante.Units.mrConstante.cDefautIsTCDAcote;
			FHasZoneNomChamp = mrConstante.Units.mrConstante.cDefautHasZoneNomChamp;
			FNomTCD = "";
			FNomSlicerList = new TStringList();
			FSparklinePositionColonne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
			FSparklinePositionLigne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
			FSparklineProprieteLigne = new TmrSparkline();
			FSparklineProprieteColonne = new TmrSparkline();
			FValeurSelectionned = new TStringList();
			FDistanceLargeurRupture = mrConstante.Units.mrConstante.cDefautDistanceLargeurRupture;
			FDistanceHauteurRupture = mrConstante.Units.mrConstante.cDefautDistanceHauteurRupture;
			FAlignementHorizontal = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
			FAlignementVertical = mrConstante.Units.mrConstante.cDefautAlignementVertical;
			FErreurChargement = "";
			FHauteurListe = mrConstante.Units.mrConstante.cDefautHauteurListe;
			FLargeurListe = mrConstante.Units.mrConstante.cDefautLargeurListe;
			FTypageCondition = mrConstante.Units.mrConstante.cDefautTypageCondition;
			FIsAfficherBoutonMAJ = mrConstante.Units.mrConstante.cDefautIsAfficherBoutonMAJ;
			FIsModeAvance = mrConstante.Units.mrConstante.cDefautIsModeAvance;
			FMargin = mrConstante.Units.mrConstante.cDefautReportMargin;
			FValeurDefautCondition = mrConstante.Units.mrConstante.cAll;
			FValeurDefautConditionInter = "";
			FIsAnimerGraphique = mrConstante.Units.mrConstante.cDefautIsAnimerGraphique;
			FIsAfficherBordureGraphique = mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphique;
			FCouleurFondGraphique = mrConstante.Units.mrConstante.cDefautCouleurFondGraphique;
			FIsAfficherValeurGraphique = mrConstante.Units.mrConstante.cDefautIsAfficherValeurGraphique;
			FPositionLegende = mrConstante.Units.mrConstante.cDefautPositionLegende;
			FIsAfficherLibelleLegende = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleLegende;
			FIsAfficherLibelleAbscisse = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleAbscisse;
			FIsAfficherLibelleOrdonnee = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleOrdonnee;
			FNombreAbscisseAffiche = mrConstante.Units.mrConstante.cDefautNombreAbscisseAffiche;
			FLibelleValeurBasseJauge = "";
			FLibelleValeurHauteJauge = "";
			FValeurMinOrdonnee = mrConstante.Units.mrConstante.cDefautValeurMinOrdonnee;
			FValeurMaxOrdonnee = mrConstante.Units.mrConstante.cDefautValeurMaxOrdonnee;
			FIsCourbeCible = mrConstante.Units.mrConstante.cDefautIsCourbeCible;
			FValeurCible = mrConstante.Units.mrConstante.cDefautValeurCible;
			FLibelleCible = mrConstante.Units.mrConstante.cDefautLibelleCible;
			FCouleurCible = mrConstante.Units.mrConstante.cDefautCouleurCible;
			FFormatType = mrConstante.Units.mrConstante.cDefautFormat;
			FIsReduireCommentaire = mrConstante.Units.mrConstante.cDefautIsReduireCommentaire;
			FIsImportClasseur = mrConstante.Units.mrConstante.cDefautIsImportClasseur;
		}
		
		/// <summary>
		/// Frees the owned objects, then calls base.Liberer last. The eight field lists and the
		/// virtual-link list are checked for null because Supprimer sets the field lists to null
		/// first. The remaining objects are freed without a check, so they must still exist when
		/// this runs.
		/// </summary>
		public override void Liberer()
		{
			FNomZoneListingList.Free();
			FmrChampBIList.Free();
			if (FmrChampLigneList != null)
			{
				FmrChampLigneList.Liberer();
			}
			if (FmrChampColonneList != null)
			{
				FmrChampColonneList.Liberer();
			}
			if (FmrChampIndicateurList != null)
			{
				FmrChampIndicateurList.Liberer();
			}
			if (FmrChampListingList != null)
			{
				FmrChampListingList.Liberer();
			}
			if (FmrChampCelluleList != null)
			{
				FmrChampCelluleList.Liberer();
			}
			if (FmrChampConditionList != null)
			{
				FmrChampConditionList.Liberer();
			}
			if (FmrChampSeuilCouleurList != null)
			{
				FmrChampSeuilCouleurList.Liberer();
			}
			if (FmrChampRuptureList != null)
			{
				FmrChampRuptureList.Liberer();
			}
			// FmrLienVirtuelList is not created in these constructors. The null check covers a
			// report where it was never assigned.
			if (FmrLienVirtuelList != null)
			{
				FmrLienVirtuelList.Liberer();
			}
			// The sorted rupture list is freed with Free, whereas the unsorted rupture list above
			// is released with Liberer.
			FmrChampRuptureTrieeList.Free();
			FmrFixerLigne.Liberer();
			FmrFixerColonne.Liberer();
			// Frees the format cells in reverse order, from rnpSparklineColonne down to
			// rnpLigneValeur. This is the same range the constructors filled.
			for (int DispositionCelluleType = (int)TDispositionCelluleType.rnpSparklineColonne; DispositionCelluleType >= (int)TDispositionCelluleType.rnpLigneValeur; DispositionCelluleType--)
			{
				FmrFormatReportArray[DispositionCelluleType].Liberer();
			}
			FNomSlicerList.Free();
			if (FSparklineProprieteLigne != null)
			{
				FSparklineProprieteLigne.Liberer();
			}
			if (FSparklineProprieteColonne != null)
			{
				FSparklineProprieteColonne.Liberer();
			}
			FValeurSelectionned.Free();
			// Releases the sub-report list. Vider with aIsViderMultiReport has already released
			// and cleared any sub-reports, so in that case the list is empty here.
			FmrSousReportList.Liberer();
			if (FCommentaire != null)
			{
				FCommentaire.Free();
			}
			FmrTitreList.Liberer();
			FNomFeuilleDetailList.Free();
			base.Liberer();
		}
		
		/// <summary>
		/// Walks the final report's virtual links backward so that Delete(i) never shifts an entry
		/// not yet visited. A link is removed when either of its fields is owned by this report.
		/// For example, with 3 links and a match at index 1: index 2 is checked and kept, index 1
		/// is removed with Supprimer and Delete, and index 0 is checked.
		/// </summary>
		public override void Supprimer()
		{
			if (FmrReportFinal != null)
			{
				int i = FmrReportFinal.mrLienVirtuelList.Count - 1;
				if (i >= 0)
				{
					do
					{
						if (object.Equals(TComponentHelper.get_Owner(FmrReportFinal.mrLienVirtuelList[i].mrChamp1), this) || object.Equals(TComponentHelper.get_Owner(FmrReportFinal.mrLienVirtuelList[i].mrChamp2), this))
						{
							FmrReportFinal.mrLienVirtuelList[i].Supprimer();
							FmrReportFinal.mrLienVirtuelList.Delete(i);
						}
						i = i - 1;
					}
					while (i != -1);
				}
			}
			// Each field list is deleted and then set to null, so Liberer's null checks skip it
			// later. Vider uses these lists without a check, so it must not run after Supprimer.
			FmrChampLigneList.Supprimer();
			FmrChampLigneList = null;
			FmrChampColonneList.Supprimer();
			FmrChampColonneList = null;
			FmrChampIndicateurList.Supprimer();
			FmrChampIndicateurList = null;
			FmrChampListingList.Supprimer();
			FmrChampListingList = null;
			FmrChampCelluleList.Supprimer();
			FmrChampCelluleList = null;
			FmrChampConditionList.Supprimer();
			FmrChampConditionList = null;
			FmrChampSeuilCouleurList.Supprimer();
			FmrChampSeuilCouleurList = null;
			FmrChampRuptureList.Supprimer();
			FmrChampRuptureList = null;

			// The base Supprimer runs only after the virtual links and the field lists have been
			// handled.
			base.Supprimer();
		}
		
		/// <summary>
		/// Empties the report's content but keeps its objects. This covers both filters, every
		/// field list, both fixers, the fixed and master/detail flags, the detail sheet names and
		/// the format ranges. With aIsViderMultiReport true, it also leaves multi-report mode and
		/// releases every sub-report.
		/// </summary>
		public void Vider(bool aIsViderMultiReport)
		{
			mrFiltreWhere.Vider();
			mrFiltreHaving.Vider();
			FmrChampLigneList.Vider(true);
			FmrChampColonneList.Vider(true);
			FmrChampIndicateurList.Vider(true);
			FmrChampListingList.Vider(true);
			FmrChampCelluleList.Vider(true);
			FmrChampConditionList.Vider(true);
			FmrChampSeuilCouleurList.Vider(true);
			// The rupture list is emptied with false, while the other lists get true. The sorted
			// rupture list is only cleared with Clear.
			FmrChampRuptureList.Vider(false);
			FmrChampRuptureTrieeList.Clear();
			FmrFixerLigne.Vider();
			FmrFixerColonne.Vider();
			FIsFixerLigne = false;
			FIsFixerColonne = false;
			FIsMaitre = false;
			FNomFeuilleDetailList.Clear();
			FIsDetail = false;
			if (aIsViderMultiReport)
			{
				// Multi-report mode is turned off before the sub-reports are released. Each one is
				// released from last to first, then the list is cleared so it holds no released
				// entries.
				SetIsMultiReport(false);
				int i = FmrSousReportList.Count - 1;
				if (i >= 0)
				{
					do
					{
						FmrSousReportList[i].Liberer();
						i = i - 1;
					}
					while (i != -1);
				}
				FmrSousReportList.Clear();
			}
			// The loop stops before rnpSparklineLigne. The format ranges from rnpSparklineLigne up
			// to rnpSparklineColonne therefore keep their content, although the constructors
			// created those format cells too.
			for (TDispositionCelluleType DispositionCelluleType = TDispositionCelluleType.rnpLigneValeur; DispositionCelluleType < TDispositionCelluleType.rnpSparklineLigne; DispositionCelluleType = DispositionCelluleType + 1)
			{
				FmrFormatReportArray[(byte)DispositionCelluleType].mrRange.Vider();
			}
		}
	}
}
