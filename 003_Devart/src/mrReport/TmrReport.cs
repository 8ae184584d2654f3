/*
 * Holds a report's settings and field lists, and answers questions about them: which list serves
 * each field function, how many totals to draw, which chart type really applies, and whether any
 * field depends on a zone. Most queries first look at the report's own lists, picked by FEtatType.
 * When FIsMultiReport is set, they then ask each report in FmrSousReportList in turn and stop at
 * the first true. A sub-report takes its language from the report stored in FmrReportFinal.
 * Setting the model reloads the BI fields the current user may use.
 */
namespace mrReport
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.Runtime.InteropServices;
	
	[Elrevia.Delphi.TUnitName("mrReport")]
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		// The report's state, read and written by the TmrReport parts of this unit.
		protected internal mrConstante.TAbscisseGrapheType FAbscisseGraphe;
		protected internal mrConstante.TAlignementHorzType FAlignementHorizontal;
		protected internal mrConstante.TAlignementIndicateurType FAlignementIndicateurCellule;
		protected internal mrConstante.TAlignementIndicateurType FAlignementIndicateurTableau;
		protected internal mrConstante.TAlignementVertType FAlignementVertical;
		protected internal Elrevia.Vcl.TStringList FCommentaire;
		protected internal string FConfigurationZoom;
		protected internal Elrevia.Vcl.TColor FCouleurCible;
		protected internal Elrevia.Vcl.TColor FCouleurFondGraphique;
		protected internal mrConstante.TDispositionFiltreRupture FDispositionFiltreRupture;
		protected internal int FDistanceHauteurRupture;
		protected internal int FDistanceLargeurRupture;
		/// <summary>
		/// GetErreurChargement returns this text followed by the sub-reports' own errors, one per
		/// line.
		/// </summary>
		protected internal string FErreurChargement;
		protected internal mrConstante.TReportType FEtatType;
		protected internal mrConstante.TFormatageType FFormatage;
		protected internal mrConstante.TFormatType FFormatType;
		protected internal bool FHasTCD;
		protected internal bool FHasZoneNomChamp;
		protected internal bool FHasZoneReport;
		/// <summary>
		/// SetEtatType swaps this height and FLargeurGraphe between the common defaults and the
		/// gauge defaults, but only while both still hold the other set's defaults.
		/// </summary>
		protected internal int FHauteurGraphe;
		protected internal int FHauteurGrapheRupture;
		protected internal int FHauteurListe;
		protected internal string FIncompatibiliteWebPermanente;
		protected internal bool FIsAffecterMasque;
		protected internal bool FIsAfficheLibelleColonne;
		protected internal bool FIsAfficheLibelleIndicateur;
		protected internal bool FIsAfficheLibelleLigne;
		protected internal bool FIsAfficheLibelleListing;
		protected internal bool FIsAfficherBordureGraphique;
		protected internal bool FIsAfficherBoutonMAJ;
		protected internal bool FIsAfficherLibelleAbscisse;
		protected internal bool FIsAfficherLibelleLegende;
		protected internal bool FIsAfficherLibelleOrdonnee;
		protected internal bool FIsAfficherValeurGraphique;
		protected internal bool FIsAjoutSupprColonne;
		protected internal bool FIsAjoutSupprLigne;
		protected internal bool FIsAllAAfficher;
		protected internal bool FIsAnimerGraphique;
		protected internal bool FIsAutoFit;
		protected internal bool FIsChampCelluleChangeTableau;
		protected internal bool FIsComboDansRequete;
		protected internal bool FIsConditionZoneChampVisible;
		protected internal bool FIsCourbeCible;
		protected internal bool FIsCreerZoneListing;
		protected internal bool FIsDetail;
		protected internal bool FIsDistinct;
		protected internal bool FIsEmptyAAfficher;
		protected internal bool FIsExecuterAvecGraphe;
		protected internal bool FIsFiltreAuto;
		protected internal bool FIsFixerColonne;
		protected internal bool FIsFixerLigne;
		protected internal bool FIsForcerCalcul;
		protected internal bool FIsFormatZebre;
		protected internal bool FIsFusion;
		protected internal bool FIsGrapheSansSsTotaux;
		protected internal bool FIsGraphique3D;
		protected internal bool FIsHorodate;
		protected internal bool FIsHorodateMax;
		protected internal bool FIsImportClasseur;
		protected internal bool FIsIncompatibiliteDetectee;
		/// <summary>
		/// When set and the report is not a sub-report, GetmrLangue uses the project user's default
		/// language instead of FmrLangue.
		/// </summary>
		protected internal bool FIsLangueUtilisateur;
		protected internal bool FIsLegende;
		protected internal bool FIsLienACreer;
		protected internal bool FIsListeAvecMacro;
		protected internal bool FIsLoaded;
		protected internal bool FIsMaitre;
		protected internal bool FIsMajValeurAuto;
		protected internal bool FIsModeAvance;
		protected internal bool FIsMultiReport;
		protected internal bool FIsNouveauLienSimple;
		/// <summary>
		/// Read only through GetIsPositionIndicateurAmontActif, which the two indicator-offset
		/// queries use.
		/// </summary>
		protected internal bool FIsPositionIndicateurAmont__;
		protected internal bool FIsReduireCommentaire;
		protected internal bool FIsSousReport;
		protected internal bool FIsTCDACote;
		protected internal bool FIsVider;
		protected internal int FLargeurGraphe;
		protected internal int FLargeurGrapheRupture;
		protected internal int FLargeurListe;
		protected internal string FLibelleCible;
		protected internal string FLibelleValeurBasseJauge;
		protected internal string FLibelleValeurHauteJauge;
		protected internal int FMargin;
		/// <summary>
		/// Filled by ChargerChampBI from the model's fields less the forbidden ones. It is cleared
		/// when the model is set to null.
		/// </summary>
		protected internal mrChampBI.TmrChampBIList FmrChampBIList;
		protected internal mrChampReport.TmrChampReportList FmrChampCelluleList;
		protected internal mrChampReport.TmrChampReportList FmrChampColonneList;
		protected internal mrChampReport.TmrChampReportList FmrChampConditionList;
		protected internal mrChampReport.TmrChampReportList FmrChampIndicateurList;
		protected internal mrChampReport.TmrChampReportList FmrChampLigneList;
		protected internal mrChampReport.TmrChampReportList FmrChampListingList;
		protected internal mrChampReport.TmrChampReportList FmrChampRuptureList;
		protected internal mrChampReport.TmrChampReportList FmrChampRuptureTrieeList;
		protected internal mrChampReport.TmrChampReportList FmrChampSeuilCouleurList;
		protected internal mrChampReport.TmrChampReportList FmrChampTrieeListingList;
		protected internal mrDossierDiffuse.TmrDossierDiffuse FmrDossierDiffuse;
		protected internal mrMoteurDimension.TmrEnregistrementList FmrEnregistrementSousTotauxList;
		protected internal mrMoteurDimension.TmrNoeudFixerV4 FmrFixerColonne;
		protected internal mrMoteurDimension.TmrNoeudFixerV4 FmrFixerLigne;
		protected internal mrFormatCellule.TmrFormatCellule[] FmrFormatReportArray;
		protected internal mrMoteurDimension.TmrEnregistrementList FmrGlobaleEnregistrementList;
		protected internal mrComponent.TmrLangue FmrLangue;
		/// <summary>
		/// Exists only while the report is a multi-report. SetIsMultiReport creates it, and frees
		/// and nulls it.
		/// </summary>
		protected internal mrJointure.TmrLienVirtuelList FmrLienVirtuelList;
		protected internal mrModele.TmrModele FmrModele;
		protected internal mrMoteurDimension.TmrMoteurDimension FmrMoteurColonne;
		protected internal mrMoteurDimension.TmrMoteurDimension FmrMoteurEC;
		protected internal mrMoteurDimension.TmrMoteurDimension FmrMoteurLigne;
		protected internal mrChampReport.TmrChampReportList FmrMultiReport_ChpList1;
		protected internal mrChampReport.TmrChampReportList FmrMultiReport_ChpList2;
		/// <summary>
		/// Set only while this report is a sub-report. While it is set, GetmrLangue delegates to
		/// this report.
		/// </summary>
		protected internal mrReport.TmrReport FmrReportFinal;
		protected internal mrMoteurDimension.TmrMoteurDimension FmrSecondMoteur;
		/// <summary>
		/// Read by the Has... queries and GetErreurChargement only when FIsMultiReport is set.
		/// </summary>
		protected internal mrReport.TmrReportList FmrSousReportList;
		protected internal mrTitre.TmrTitreList FmrTitreList;
		/// <summary>
		/// Created by DefinirSousReport when the report becomes a sub-report, and released when it
		/// stops being one.
		/// </summary>
		protected internal mrVisuelTable.TmrVisuelTable FmrVisuelTable;
		protected internal int FNbreLigneMaxFormatZebre;
		protected internal int FNombreAbscisseAffiche;
		protected internal int FNombreLignePourComboBox;
		protected internal Elrevia.Vcl.TStringList FNomFeuilleDetailList;
		protected internal string FNomFiltreAutoOOo;
		protected internal string FNomGraphe;
		protected internal Elrevia.Vcl.TStringList FNomSlicerList;
		protected internal string FNomTCD;
		protected internal string FNomZoneListing;
		protected internal Elrevia.Vcl.TStringList FNomZoneListingList;
		protected internal string FNomZoneReport;
		protected internal mrChampReport.TPodium FPodiumTri;
		protected internal int FPositionColonne;
		protected internal mrConstante.TPositionLegendeType FPositionLegende;
		protected internal int FPositionLigne;
		protected internal mrConstante.TPositionTotalType FPositionTotalColonne;
		protected internal mrConstante.TPositionTotalType FPositionTotalLigne;
		protected internal int FRang;
		protected internal mrConstante.TGraphiqueSousType FSousTypeGraphique;
		protected internal mrConstante.TPositionTotalType FSparklinePositionColonne;
		protected internal mrConstante.TPositionTotalType FSparklinePositionLigne;
		/// <summary>
		/// SetProprieteReport frees the previous objects before it takes the ones it is given.
		/// </summary>
		protected internal mrReport.TmrSparkline FSparklineProprieteColonne;
		protected internal mrReport.TmrSparkline FSparklineProprieteLigne;
		protected internal string FTitreGraphe;
		/// <summary>
		/// One flag per aggregation. The flag for an aggregation of ordinal n sits at index n - 1,
		/// so ordinal 1 maps to index 0. FTotalLigneArray uses the same layout.
		/// </summary>
		protected internal bool[] FTotalColonneArray;
		protected internal bool[] FTotalLigneArray;
		/// <summary>
		/// Returned by GetTypageCondition, except for a field-zone report that has condition
		/// fields.
		/// </summary>
		protected internal mrConstante.TChampType FTypageCondition;
		protected internal mrConstante.TGraphiqueType FTypeGraphique;
		protected internal string FValeurCible;
		protected internal string FValeurDefautAffiche;
		protected internal string FValeurDefautCondition;
		protected internal string FValeurDefautConditionInter;
		protected internal string FValeurMaxOrdonnee;
		protected internal string FValeurMinOrdonnee;
		protected internal Elrevia.Vcl.TStringList FValeurSelectionned;

		/// <summary>
		/// The indicators stand before the row and column headers. The flag is read for tables
		/// only, so any other report keeps the default (off).
		/// </summary>
		public bool GetIsPositionIndicateurAmontActif()
		{
			return FIsPositionIndicateurAmont__;
		}

		/// <summary>
		/// Sets every cell format to the defaults of the report's format type (a sub-report's
		/// formats are not stored in its text).
		/// </summary>
		public void InitialiserFormatParDefaut()
		{
			InitialiserFormat(FmrFormatReportArray, FFormatType);
		}

		/// <summary>
		/// The model's BI fields that the report may use: all of them, less the fields forbidden to
		/// the project's current user for this folder and model.
		/// </summary>
		internal void ChargerChampBI()
		{
			mrModeleAutorise.TmrModeleAutorise lModeleAutorise = null;
			// The owner is cast to the project, so a report whose owner is not a project raises an
			// InvalidCastException here. The user read from the project may be null.
			mrUtilisateur.TmrUtilisateur lUtilisateur = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur;
			// Clearing first means a reload never keeps fields from a former model or user.
			FmrChampBIList.Clear();
			// Without a user or a diffusion folder no authorisation record is looked up, and every
			// field of the model is kept.
			if ( lUtilisateur != null && FmrDossierDiffuse != null )
			{
				lModeleAutorise = lUtilisateur.mrModeleAutoriseList.ModeleAutorise(FmrDossierDiffuse, FmrModele);
			}
			for ( int i = 0; i < FmrModele.mrChampBIList.Count; i++ )
			{
				// A field is kept when no authorisation record was found or when its forbidden
				// list lacks the field. The model's order is preserved: model fields A, B, C with
				// B forbidden give A, C.
				if ( lModeleAutorise == null || lModeleAutorise.mrChampInterditList.IndexOf(FmrModele.mrChampBIList[i]) == -1 )
				{
					FmrChampBIList.Add(FmrModele.mrChampBIList[i]);
				}
			}
		}

		/// <summary>
		/// Makes this report a sub-report of aReportFinal (with the table box that stands for it
		/// in the multi-report's designer, shown when aIsAfficher), or a report of its own again.
		/// </summary>
		internal void DefinirSousReport(bool aIsSousReport, bool aIsAfficher, TmrReport aReportFinal)
		{
			FIsSousReport = aIsSousReport;
			if ( aIsSousReport )
			{
				// From here on, GetmrLangue of this report delegates to aReportFinal.
				FmrReportFinal = aReportFinal;
				// The visual table is created once and reused on later calls. It is shown only
				// when aIsAfficher is true.
				if ( FmrVisuelTable == null )
				{
					FmrVisuelTable = new mrVisuelTable.TmrVisuelTable(this, FNom);
				}
				if ( aIsAfficher )
				{
					FmrVisuelTable.Afficher();
				}
			}
			else
			{
				// Dropping the link makes GetmrLangue use this report's own settings again. The
				// visual table is freed and nulled, so a later call builds a new one.
				FmrReportFinal = null;
				if ( FmrVisuelTable != null )
				{
					FmrVisuelTable.Liberer();
					FmrVisuelTable = null;
				}
			}
		}

		/// <summary>
		/// The list that holds this report's fields of that function; the three condition
		/// functions share the condition list.
		/// </summary>
		public mrChampReport.TmrChampReportList GetChampReportList(mrConstante.TFonctionType aFonction)
		{
			// Any function value not listed below leaves the result null.
			mrChampReport.TmrChampReportList result = null;
			switch ( aFonction )
			{
				case mrConstante.TFonctionType.fLigne:
					result = FmrChampLigneList;
					break;
				case mrConstante.TFonctionType.fColonne:
					result = FmrChampColonneList;
					break;
				case mrConstante.TFonctionType.fIndicateur:
					result = FmrChampIndicateurList;
					break;
				case mrConstante.TFonctionType.fListing:
					result = FmrChampListingList;
					break;
				case mrConstante.TFonctionType.fCellule:
					result = FmrChampCelluleList;
					break;
				case mrConstante.TFonctionType.fRupture:
					result = FmrChampRuptureList;
					break;
				case mrConstante.TFonctionType.fCondition:
				case mrConstante.TFonctionType.fConditionMemorise:
				case mrConstante.TFonctionType.fConditionTri:
					result = FmrChampConditionList;
					break;
				case mrConstante.TFonctionType.fSeuilCouleur:
					result = FmrChampSeuilCouleurList;
					break;
			}
			return result;
		}

		/// <summary>
		/// A SQL name for a new calculated field of that function: the function's name followed by
		/// the first number that no field of its list has ("fIndicateur1", "fIndicateur2" ...).
		/// </summary>
		public string NouveauNomSQL(mrConstante.TFonctionType aFonction)
		{
			string result;
			// i is incremented before the first name is built, so numbering starts at 1.
			int i = 0;
			mrChampReport.TmrChampReportList lListe = GetChampReportList(aFonction);
			do
			{
				i++;
				result = Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TFonctionType), (int)aFonction) + Elrevia.Vcl.Units.SysUtils.IntToStr(i);
			}
			while ( lListe.GetByNomSQL(result, false, false) != null );
			return result;
		}

		/// <summary>
		/// Counts the aggregations whose row-total flag is set. With two flags set and a checked
		/// column field the result is 2. With no checked column field it is 0, whatever the flags
		/// say.
		/// </summary>
		internal int GetCountTotalLigne()
		{
			int result = 0;
			// Row totals are counted only when a column field is checked. The loop covers aSomme
			// up to but not including aFin, the end marker after aDefaut.
			if ( FmrChampColonneList.HasChecked )
			{
				mrConstante.TAgregationType iAgregation = mrConstante.TAgregationType.aSomme;
				do
					{
						// The slot for an aggregation is its ordinal minus one, matching
						// SetTotalLigne and GetTotalLigne.
						if ( FTotalLigneArray[( (byte) ( iAgregation ) - 1 )] )
						{
							result++;
						}
						iAgregation = ( mrConstante.TAgregationType )( (byte) ( iAgregation ) + 1 );
					}
				while ( !( iAgregation == mrConstante.TAgregationType.aFin ) );
			}
			return result;
		}
		
		/// <summary>
		/// Mirrors GetCountTotalLigne: column totals count only when a row field is checked, and
		/// the same walk runs over FTotalColonneArray.
		/// </summary>
		internal int GetCountTotalColonne()
		{
			int result = 0;
			if ( FmrChampLigneList.HasChecked )
			{
				mrConstante.TAgregationType iAgregation = mrConstante.TAgregationType.aSomme;
				do
					{
						if ( FTotalColonneArray[( (byte) ( iAgregation ) - 1 )] )
						{
							result++;
						}
						iAgregation = ( mrConstante.TAgregationType )( (byte) ( iAgregation ) + 1 );
					}
				while ( !( iAgregation == mrConstante.TAgregationType.aFin ) );
			}
			return result;
		}
		
		/// <summary>
		/// Counts each aggregation that at least one checked listing field asks for. Two fields
		/// that both ask for the same total count once. With no checked listing field the result is
		/// 0.
		/// </summary>
		internal int GetCountTotalListing()
		{
			int result = 0;
			mrConstante.TAgregationType iAgregation = mrConstante.TAgregationType.aSomme;
			do
				{
					if ( GetIsAfficherTotalListing(iAgregation) )
					{
						result++;
					}
					iAgregation = ( mrConstante.TAgregationType )( (byte) ( iAgregation ) + 1 );
				}
			while ( !( iAgregation == mrConstante.TAgregationType.aFin ) );
			return result;
		}
		
		/// <summary>
		/// Sums the checked fields of the lists that the report type uses, leaving break fields
		/// out. A table with 2 row, 1 column and 3 indicator fields checked gives 6. Types not
		/// listed give 0.
		/// </summary>
		internal int GetCountChampHorsRupture()
		{
			int result;
			switch ( FEtatType )
			{
				case mrConstante.TReportType.etTableau:
					result = FmrChampLigneList.CountChecked() + FmrChampColonneList.CountChecked() + FmrChampIndicateurList.CountChecked();
					break;
				case mrConstante.TReportType.etListing:
					result = FmrChampListingList.CountChecked();
					break;
				case mrConstante.TReportType.etCellule:
					result = FmrChampCelluleList.CountChecked();
					break;
				case mrConstante.TReportType.etZoneChamp:
				case mrConstante.TReportType.etComboBox:
				case mrConstante.TReportType.etListe:
					result = FmrChampConditionList.CountChecked();
					break;
				case mrConstante.TReportType.etCamembert:
					result = FmrChampLigneList.CountChecked() + FmrChampIndicateurList.CountChecked();
					break;
				case mrConstante.TReportType.etGraphique:
					result = FmrChampLigneList.CountChecked() + FmrChampColonneList.CountChecked() + FmrChampIndicateurList.CountChecked();
					break;
				case mrConstante.TReportType.etJauge:
					result = FmrChampSeuilCouleurList.CountChecked() + FmrChampIndicateurList.CountChecked();
					break;
				default :
					result = 0;
					break;
			}
			return result;
		}
		
		/// <summary>
		/// True only when indicator labels are shown, aligned on rows, and placed before the
		/// headers. The last condition can hold only for a table, per
		/// GetIsPositionIndicateurAmontActif.
		/// </summary>
		internal bool GetIsDecalageIndicateurAmontLigne()
		{
			bool result;
			result = FIsAfficheLibelleIndicateur && FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne && GetIsPositionIndicateurAmontActif();
			return result;
		}
		
		/// <summary>
		/// Same test as the row version, for indicators aligned on columns.
		/// </summary>
		internal bool GetIsDecalageIndicateurAmontColonne()
		{
			bool result;
			result = FIsAfficheLibelleIndicateur && FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne && GetIsPositionIndicateurAmontActif();
			return result;
		}
		
		/// <summary>
		/// True as soon as one checked break field has the sheet break type. Unchecked fields are
		/// ignored, and an empty list gives false.
		/// </summary>
		internal bool GetIsChpRuptureFeuille()
		{
			bool result = false;
			for ( int iIndex = 0; iIndex < FmrChampRuptureList.Count; iIndex++ )
			{
				if ( FmrChampRuptureList[iIndex].IsChecked && FmrChampRuptureList[iIndex].TypeRupture == mrConstante.TRuptureType.rFeuille )
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// The stored filter is cast to the group type. Null passes through, and an object of
		/// another type raises an InvalidCastException.
		/// </summary>
		internal mrFiltreReport.TmrFiltreReportGroupe GetmrFiltreWhere()
		{
			mrFiltreReport.TmrFiltreReportGroupe result;
			result = (mrFiltreReport.TmrFiltreReportGroupe) ( FmrFiltreWhere );
			return result;
		}
		
		/// <summary>
		/// Same cast as GetmrFiltreWhere, for the HAVING filter.
		/// </summary>
		internal mrFiltreReport.TmrFiltreReportGroupe GetmrFiltreHaving()
		{
			mrFiltreReport.TmrFiltreReportGroupe result;
			result = (mrFiltreReport.TmrFiltreReportGroupe) ( FmrFiltreHaving );
			return result;
		}
		
		/// <summary>
		/// Order of precedence: a sub-report always uses its final report's language, resolved
		/// recursively up the chain. Otherwise the user's default applies when FIsLangueUtilisateur
		/// is set, and FmrLangue applies in the last case.
		/// </summary>
		internal mrComponent.TmrLangue GetmrLangue()
		{
			mrComponent.TmrLangue result;
			if ( FmrReportFinal != null )
			{
				result = FmrReportFinal.GetmrLangue();
			}
			else if ( FIsLangueUtilisateur )
			{
				result = ( (mrProjet.TmrProjet) ( TComponentHelper.get_Owner(this) ) ).mrUtilisateur.mrLangueParDefaut;
			}
			else
			{
				result = FmrLangue;
			}
			return result;
		}
		
		/// <summary>
		/// Corrects the stored type to one that is valid for the report type, without changing the
		/// field. A pie report storing gCourbe yields gSecteur, and a chart storing gJauge yields
		/// gCourbe. Other report types return the stored value unchanged.
		/// </summary>
		internal mrConstante.TGraphiqueType GetTypeGraphique()
		{
			mrConstante.TGraphiqueType result = FTypeGraphique;
			if ( FEtatType == mrConstante.TReportType.etCamembert )
			{
				switch ( FTypeGraphique )
				{
					case mrConstante.TGraphiqueType.gSecteur:
					case mrConstante.TGraphiqueType.gAnneau:
						break;
					default :
						result = mrConstante.TGraphiqueType.gSecteur;
						break;
				}
			}
			else if ( FEtatType == mrConstante.TReportType.etGraphique )
			{
				switch ( FTypeGraphique )
				{
					case mrConstante.TGraphiqueType.gCourbe:
					case mrConstante.TGraphiqueType.gHistogramme:
					case mrConstante.TGraphiqueType.gPyramide:
					case mrConstante.TGraphiqueType.gMultiCamembert:
						break;
					default :
						result = mrConstante.TGraphiqueType.gCourbe;
						break;
				}
			}
			else if ( FEtatType == mrConstante.TReportType.etJauge )
			{
				switch ( FTypeGraphique )
				{
					case mrConstante.TGraphiqueType.gCompteur:
					case mrConstante.TGraphiqueType.gJauge:
					case mrConstante.TGraphiqueType.gCadran:
					case mrConstante.TGraphiqueType.gBarreHorizontale:
					case mrConstante.TGraphiqueType.gBarreVerticale:
						break;
					default :
						result = mrConstante.TGraphiqueType.gCompteur;
						break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// For a field-zone report with at least one condition field, the first field's return type
		/// wins. An empty list falls back to the stored typing.
		/// </summary>
		internal mrConstante.TChampType GetTypageCondition()
		{
			mrConstante.TChampType result;
			if ( FEtatType == mrConstante.TReportType.etZoneChamp && FmrChampConditionList.Count > 0 )
			{
				result = FmrChampConditionList[0].TypeChampRetour;
			}
			else
			{
				result = FTypageCondition;
			}
			return result;
		}
		
		/// <summary>
		/// Uses the ordinal-minus-one slot. Only the array bounds check the argument.
		/// </summary>
		internal bool GetTotalColonne(mrConstante.TAgregationType aAgregation)
		{
			bool result = FTotalColonneArray[( (byte) ( aAgregation ) - 1)];
			return result;
		}
		
		internal bool GetTotalLigne(mrConstante.TAgregationType aAgregation)
		{
			bool result = FTotalLigneArray[( (byte) ( aAgregation ) - 1)];
			return result;
		}
		
		/// <summary>
		/// Unlike the total arrays, this array is indexed by the disposition's ordinal with no
		/// offset.
		/// </summary>
		internal mrFormatCellule.TmrFormatCellule GetFormatReport(mrFormatCellule.TDispositionCelluleType aDispositionCellule)
		{
			mrFormatCellule.TmrFormatCellule result = FmrFormatReportArray[(int) ( aDispositionCellule )];
			return result;
		}
		
		/// <summary>
		/// Setting the same type does nothing. Switching to a gauge while both sizes still hold the
		/// common defaults moves them to the gauge defaults. Switching away restores the common
		/// defaults only if the gauge defaults are untouched, so sizes the user changed are kept.
		/// </summary>
		internal void SetEtatType([System.Runtime.InteropServices.In] mrConstante.TReportType Value)
		{
			if ( FEtatType != Value )
			{
				mrConstante.TReportType vOldReportType = FEtatType;
				FEtatType = Value;
				if ( vOldReportType != mrConstante.TReportType.etJauge && FEtatType == mrConstante.TReportType.etJauge )
				{
					if ( FHauteurGraphe == mrConstante.Units.mrConstante.cDefautHauteurGrapheCommun && FLargeurGraphe == mrConstante.Units.mrConstante.cDefautLargeurGrapheCommun )
					{
						FHauteurGraphe = mrConstante.Units.mrConstante.cDefautHauteurCamembertJauge;
						FLargeurGraphe = mrConstante.Units.mrConstante.cDefautLargeurCamembertJauge;
					}
				}
				else if ( vOldReportType == mrConstante.TReportType.etJauge && FEtatType != mrConstante.TReportType.etJauge && FHauteurGraphe == mrConstante.Units.mrConstante.cDefautHauteurCamembertJauge && FLargeurGraphe == mrConstante.Units.mrConstante.cDefautLargeurCamembertJauge )
				{
					FHauteurGraphe = mrConstante.Units.mrConstante.cDefautHauteurGrapheCommun;
					FLargeurGraphe = mrConstante.Units.mrConstante.cDefautLargeurGrapheCommun;
				}
			}
		}
		
		internal void SetTotalColonne(mrConstante.TAgregationType aAgregation, [System.Runtime.InteropServices.In] bool Value)
		{
			FTotalColonneArray[( (byte) ( aAgregation ) - 1)] = Value;
		}
		
		internal void SetTotalLigne(mrConstante.TAgregationType aAgregation, [System.Runtime.InteropServices.In] bool Value)
		{
			FTotalLigneArray[( (byte) ( aAgregation ) - 1)] = Value;
		}
		
		/// <summary>
		/// object.Equals accepts null on either side. Assigning the current model again skips the
		/// reload.
		/// </summary>
		internal void SetmrModele([System.Runtime.InteropServices.In] mrModele.TmrModele Value)
		{
			if ( !object.Equals(FmrModele, Value) )
			{
				FmrModele = Value;
				if ( FmrModele != null )
				{
					// The model is loaded before ChargerChampBI reads its field list.
					FmrModele.VerifierChargement();
					ChargerChampBI();
				}
				else
				{
					// With no model, the report keeps no BI fields.
					FmrChampBIList.Clear();
				}
			}
		}
		
		internal void SetmrFiltreWhere([System.Runtime.InteropServices.In] mrFiltreReport.TmrFiltreReportGroupe Value)
		{
			FmrFiltreWhere = Value;
		}
		
		internal void SetmrFiltreHaving([System.Runtime.InteropServices.In] mrFiltreReport.TmrFiltreReportGroupe Value)
		{
			FmrFiltreHaving = Value;
		}
		
		/// <summary>
		/// The virtual link list follows the flag: turning it on assigns a new list, and turning it
		/// off frees the list and sets it to null.
		/// </summary>
		internal void SetIsMultiReport([System.Runtime.InteropServices.In] bool Value)
		{
			FIsMultiReport = Value;
			if ( FIsMultiReport )
			{
				FmrLienVirtuelList = new mrJointure.TmrLienVirtuelList();
			}
			else if ( FmrLienVirtuelList != null )
			{
				FmrLienVirtuelList.Liberer();
				FmrLienVirtuelList = null;
			}
		}
		
		/// <summary>
		/// Looks for a calculated field tied to a zone in the lists the report type uses. In a
		/// multi-report it then asks each sub-report and stops at the first true.
		/// </summary>
		internal bool HasChampCalculeAvecZone()
		{
			bool result;
			switch ( FEtatType )
			{
				case mrConstante.TReportType.etTableau:
				case mrConstante.TReportType.etGraphique:
					result = FmrChampIndicateurList.HasCalculeAvecZone() || FmrChampLigneList.HasCalculeAvecZone() || FmrChampColonneList.HasCalculeAvecZone();
					break;
				case mrConstante.TReportType.etListing:
					result = FmrChampListingList.HasCalculeAvecZone();
					break;
				case mrConstante.TReportType.etCellule:
					result = FmrChampCelluleList.HasCalculeAvecZone();
					break;
				case mrConstante.TReportType.etCamembert:
					result = FmrChampIndicateurList.HasCalculeAvecZone() || FmrChampLigneList.HasCalculeAvecZone();
					break;
				case mrConstante.TReportType.etJauge:
					result = FmrChampIndicateurList.HasCalculeAvecZone() || FmrChampSeuilCouleurList.HasCalculeAvecZone();
					break;
				case mrConstante.TReportType.etZoneChamp:
				case mrConstante.TReportType.etComboBox:
				case mrConstante.TReportType.etListe:
					result = FmrChampConditionList.HasCalculeAvecZone();
					break;
				default :
					result = false;
					break;
			}
			if ( !result && FIsMultiReport )
			{
				for ( int iIndex = 0; iIndex < FmrSousReportList.Count; iIndex++ )
				{
					result = FmrSousReportList[iIndex].HasChampCalculeAvecZone();
					if ( result )
					{
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Only tables, listings and cells examine their own indicator, listing or cell list. A
		/// multi-report still asks its sub-reports whatever its own type.
		/// </summary>
		internal bool HasSymboleBuilderAvecZone()
		{
			bool result;
			switch ( FEtatType )
			{
				case mrConstante.TReportType.etTableau:
					result = FmrChampIndicateurList.HasSymboleBuilderAvecZone();
					break;
				case mrConstante.TReportType.etListing:
					result = FmrChampListingList.HasSymboleBuilderAvecZone();
					break;
				case mrConstante.TReportType.etCellule:
					result = FmrChampCelluleList.HasSymboleBuilderAvecZone();
					break;
				default :
					result = false;
					break;
			}
			if ( !result && FIsMultiReport )
			{
				for ( int iIndex = 0; iIndex < FmrSousReportList.Count; iIndex++ )
				{
					result = FmrSousReportList[iIndex].HasSymboleBuilderAvecZone();
					if ( result )
					{
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Answers false at once when the spreadsheet target is not the web, without asking
		/// sub-reports. Otherwise it follows the same pattern as HasSymboleBuilderAvecZone.
		/// </summary>
		internal bool HasAlerteWebAvecZone()
		{
			bool result;
			if ( mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb )
			{
				result = false;
			}
			else
			{
				switch ( FEtatType )
				{
					case mrConstante.TReportType.etTableau:
						result = FmrChampIndicateurList.HasAlerteWebAvecZone();
						break;
					case mrConstante.TReportType.etListing:
						result = FmrChampListingList.HasAlerteWebAvecZone();
						break;
					case mrConstante.TReportType.etCellule:
						result = FmrChampCelluleList.HasAlerteWebAvecZone();
						break;
					default :
						result = false;
						break;
				}
				if ( !result && FIsMultiReport )
				{
					for ( int iIndex = 0; iIndex < FmrSousReportList.Count; iIndex++ )
					{
						result = FmrSousReportList[iIndex].HasAlerteWebAvecZone();
						if ( result )
						{
							break;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Only a table examines its own lists, in order: row fields, then column fields, then
		/// break fields. Each search stops at the first checked field that has a fixed sort and is
		/// fixed on a zone. Sub-reports are asked for any report type.
		/// </summary>
		internal bool HasChampFixerSurZone()
		{
			bool result = false;
			if ( FEtatType == mrConstante.TReportType.etTableau )
			{
				for ( int iIndex = 0; iIndex < FmrChampLigneList.Count; iIndex++ )
				{
					if ( FmrChampLigneList[iIndex].IsChecked )
					{
						switch ( FmrChampLigneList[iIndex].Tri )
						{
							// Only the three fixed sorts count. A field fixed on a zone with any
							// other sort is ignored.
							case mrConstante.TTriType.tFixeSansAjout:
							case mrConstante.TTriType.tFixeAjoutDebut:
							case mrConstante.TTriType.tFixeAjoutFin:
								if ( FmrChampLigneList[iIndex].IsFixerSurZone )
								{
									result = true;
								}
								break;
						}
						// Leaves the loop at the first match, so later fields are not inspected.
						if ( result )
						{
							break;
						}
					}
				}
				if ( !result )
				{
					for ( int iIndex = 0; iIndex < FmrChampColonneList.Count; iIndex++ )
					{
						if ( FmrChampColonneList[iIndex].IsChecked )
						{
							switch ( FmrChampColonneList[iIndex].Tri )
							{
								case mrConstante.TTriType.tFixeSansAjout:
								case mrConstante.TTriType.tFixeAjoutDebut:
								case mrConstante.TTriType.tFixeAjoutFin:
									if ( FmrChampColonneList[iIndex].IsFixerSurZone )
									{
										result = true;
									}
									break;
							}
							if ( result )
							{
								break;
							}
						}
					}
				}
				if ( !result )
				{
					for ( int iIndex = 0; iIndex < FmrChampRuptureList.Count; iIndex++ )
					{
						if ( FmrChampRuptureList[iIndex].IsChecked )
						{
							switch ( FmrChampRuptureList[iIndex].Tri )
							{
								case mrConstante.TTriType.tFixeSansAjout:
								case mrConstante.TTriType.tFixeAjoutDebut:
								case mrConstante.TTriType.tFixeAjoutFin:
									if ( FmrChampRuptureList[iIndex].IsFixerSurZone )
									{
										result = true;
									}
									break;
							}
							if ( result )
							{
								break;
							}
						}
					}
				}
			}
			if ( !result && FIsMultiReport )
			{
				for ( int iIndex = 0; iIndex < FmrSousReportList.Count; iIndex++ )
				{
					result = FmrSousReportList[iIndex].HasChampFixerSurZone();
					if ( result )
					{
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Looks only at checked indicator fields, whatever the report type, and counts any cumul
		/// mode other than 0. Sub-reports are not asked.
		/// </summary>
		internal bool HasCumul()
		{
			bool result = false;
			for ( int iIndex = 0; iIndex < FmrChampIndicateurList.Count; iIndex++ )
			{
				if ( FmrChampIndicateurList[iIndex].IsChecked )
				{
					if ( FmrChampIndicateurList[iIndex].Cumul.Mode != 0 )
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Same test as HasCumul, on the difference or variation mode.
		/// </summary>
		internal bool HasDifferenceVariation()
		{
			bool result = false;
			for ( int iIndex = 0; iIndex < FmrChampIndicateurList.Count; iIndex++ )
			{
				if ( FmrChampIndicateurList[iIndex].IsChecked )
				{
					if ( FmrChampIndicateurList[iIndex].DifferenceVariation.Mode != 0 )
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Checks the row and column lists whatever the report type, then the sub-reports of a
		/// multi-report.
		/// </summary>
		internal bool HasPodiumAvecZone()
		{
			bool result;
			result = FmrChampLigneList.HasPodiumAvecZone() || FmrChampColonneList.HasPodiumAvecZone();
			if ( !result && FIsMultiReport )
			{
				for ( int iIndex = 0; iIndex < FmrSousReportList.Count; iIndex++ )
				{
					result = FmrSousReportList[iIndex].HasPodiumAvecZone();
					if ( result )
					{
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Joins the errors with CR LF and skips empty ones. Own "E1" with sub-report errors "" and
		/// "E2" gives "E1\r\nE2". An empty own error with one sub-report error "E2" gives "E2" with
		/// no leading break.
		/// </summary>
		internal string GetErreurChargement()
		{
			string result = FErreurChargement;
			if ( FIsMultiReport )
			{
				for ( int iIndex = 0; iIndex < FmrSousReportList.Count; iIndex++ )
				{
					if ( !string.IsNullOrEmpty(FmrSousReportList[iIndex].ErreurChargement) )
					{
						if ( !string.IsNullOrEmpty(result) )
						{
							result += "\r\n";
						}
						result += FmrSousReportList[iIndex].ErreurChargement;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// For table, pie, chart and gauge reports, first clears HasDuplicata on every indicator
		/// field. In a multi-report, each checked indicator that has a source field then rebuilds
		/// its list of duplicating dimensions from the checked row and column fields that have a
		/// source. Other types are left untouched.
		/// </summary>
		internal void InitialiserChampDupliqued()
		{
			if ( FEtatType == mrConstante.TReportType.etTableau || FEtatType == mrConstante.TReportType.etCamembert || FEtatType == mrConstante.TReportType.etGraphique || FEtatType == mrConstante.TReportType.etJauge )
			{
				for ( int iIndex = 0; iIndex < FmrChampIndicateurList.Count; iIndex++ )
				{
					FmrChampIndicateurList[iIndex].HasDuplicata = false;
				}
				if ( FIsMultiReport )
				{
					for ( int iIndex = 0; iIndex < FmrChampIndicateurList.Count; iIndex++ )
					{
						if ( FmrChampIndicateurList[iIndex].IsChecked )
						{
							// The list is created on first use and cleared on later calls, so
							// repeated calls never add the same dimensions twice.
							if ( FmrChampIndicateurList[iIndex].mrDimensionDuplicanteList == null )
							{
								FmrChampIndicateurList[iIndex].mrDimensionDuplicanteList = new mrChampReport.TmrChampReportList();
							}
							else
							{
								FmrChampIndicateurList[iIndex].mrDimensionDuplicanteList.Clear();
							}
							if ( FmrChampIndicateurList[iIndex].mrChampSource != null )
							{
								for ( int iIndex1 = 0; iIndex1 < FmrChampLigneList.Count; iIndex1++ )
								{
									if ( FmrChampLigneList[iIndex1].IsChecked && FmrChampLigneList[iIndex1].mrChampSource != null )
									{
										AddDuplicateDimension(this, FmrChampIndicateurList[iIndex], FmrChampLigneList[iIndex1]);
									}
								}
								for ( int iIndex2 = 0; iIndex2 < FmrChampColonneList.Count; iIndex2++ )
								{
									if ( FmrChampColonneList[iIndex2].IsChecked && FmrChampColonneList[iIndex2].mrChampSource != null )
									{
										AddDuplicateDimension(this, FmrChampIndicateurList[iIndex], FmrChampColonneList[iIndex2]);
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Counts the header cells for column labels: the checked visible column fields, collapsed
		/// to 1 when they outnumber aLargeurTotalIndicateur. Three such fields with a width of 2
		/// give 1; with a width of 4 they give 3. Hidden labels or no visible field give 0.
		/// </summary>
		internal int CountCelluleLibelleColonne(int aLargeurTotalIndicateur)
		{
			int result = 0;
			if ( FIsAfficheLibelleColonne && FmrChampColonneList.HasCheckedVisible() )
			{
				if ( FIsAfficheLibelleColonne )
				{
					result = FmrChampColonneList.CountCheckedVisible();
				}
				if ( result > aLargeurTotalIndicateur )
				{
					result = 1;
				}
			}
			return result;
		}
		
		/// <summary>
		/// True when any checked listing field has the flag for aAgreg set through its aggregation
		/// indexer.
		/// </summary>
		internal bool GetIsAfficherTotalListing(mrConstante.TAgregationType aAgreg)
		{
			bool result = false;
			for ( int iIndex = 0; iIndex < FmrChampListingList.Count; iIndex++ )
			{
				if ( FmrChampListingList[iIndex].IsChecked && FmrChampListingList[iIndex][aAgreg] )
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Only field-zone reports honour the flag. Every other type counts as visible.
		/// </summary>
		internal bool GetIsConditionZoneChampVisible()
		{
			bool result;
			if ( FEtatType != mrConstante.TReportType.etZoneChamp )
			{
				result = true;
			}
			else
			{
				result = FIsConditionZoneChampVisible;
			}
			return result;
		}
		
		/// <summary>
		/// Stores the names, copies the slicer names, and takes over the sparkline objects. It then
		/// hands the filter lists found in aListeCombo to the filters that RemplirFiltreComboList
		/// collects. Each aListeCombo entry is name=value, where the value is a field's SQL name
		/// and the name is the list. Matched entries are deleted from the caller's list, so each
		/// entry is used once.
		/// </summary>
		internal void SetProprieteReport(string aNomGraphe, string aConfigurationZoom, string aNomTCD, TStringList aNomSlicerList, object aSparklineProprieteLigne, object aSparklineProprieteColonne, TStringList aListeCombo)
		{
			FNomGraphe = aNomGraphe;
			FConfigurationZoom = aConfigurationZoom;
			FNomTCD = aNomTCD;
			if ( aNomSlicerList != null )
			{
				// CommaText copies the names into the report's own list. A null argument keeps the
				// previous names.
				FNomSlicerList.CommaText = aNomSlicerList.CommaText;
			}
			// The old objects are freed before the new ones are assigned. The casts raise an
			// InvalidCastException if the arguments are not sparkline objects.
			if ( FSparklineProprieteColonne != null )
			{
				FSparklineProprieteColonne.Liberer();
			}
			if ( FSparklineProprieteLigne != null )
			{
				FSparklineProprieteLigne.Liberer();
			}
			FSparklineProprieteColonne = (TmrSparkline) ( aSparklineProprieteColonne );
			FSparklineProprieteLigne = (TmrSparkline) ( aSparklineProprieteLigne );
			mrFiltreReport.TmrFiltreReportList vFiltreRuptureList = new mrFiltreReport.TmrFiltreReportList();
			RemplirFiltreComboList(true, vFiltreRuptureList, true, true, false);
			for ( int iIndex = 0; iIndex < vFiltreRuptureList.Count; iIndex++ )
			{
				for ( int iCombo = 0; iCombo < aListeCombo.Count; iCombo++ )
				{
					// string.CompareTo compares with the current culture and is case-sensitive.
					// Zero means the SQL names match.
					if ( vFiltreRuptureList[iIndex].mrChamp.NomSQL.CompareTo(aListeCombo.get_ValueFromIndex(iCombo)) == 0 )
					{
						vFiltreRuptureList[iIndex].Liste1 = aListeCombo.get_Names(iCombo);
						// Deleting and then leaving the loop takes the first matching entry only.
						// The index never moves past a removed item.
						aListeCombo.Delete(iCombo);
						break;
					}
				}
				// For the range operators a second entry with the same SQL name is consumed as
				// well, and its name goes into Liste2, the list of the second bound.
				switch ( vFiltreRuptureList[iIndex].Operateur )
				{
					case mrConstante.TFiltreOperateurType.opComprisEntre:
					case mrConstante.TFiltreOperateurType.opNonComprisEntre:
						for ( int iCombo = 0; iCombo < aListeCombo.Count; iCombo++ )
						{
							if ( vFiltreRuptureList[iIndex].mrChamp.NomSQL.CompareTo(aListeCombo.get_ValueFromIndex(iCombo)) == 0 )
							{
								// With "L1=X" and "L2=X" for a between filter on field X, Liste1
								// receives L1 and Liste2 receives L2, and both entries are
								// removed.
								vFiltreRuptureList[iIndex].Liste2 = aListeCombo.get_Names(iCombo);
								aListeCombo.Delete(iCombo);
								break;
							}
						}
						break;
				}
			}
			// Frees the temporary list once every filter has taken its entries.
			vFiltreRuptureList.Free();
		}
	}
}
