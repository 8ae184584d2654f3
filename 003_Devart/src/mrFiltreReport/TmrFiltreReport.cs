/*
 * Defines the report-level filter: a filter whose value can come from a fixed value, another
 * field, a zone, a drop-down list or a prompt, and which belongs to a report inside a project.
 * ChargerViaCommentaire and Commentaire read and write its settings as a comma-separated key=value
 * string, and the two must stay in step key by key. When it builds SQL, a zone value holding ".."
 * ranges or ";" lists is first expanded by InterpreterFiltreSurZone into a temporary group of
 * simple value filters. IsBonPourSQL decides whether the filter reaches the query at all.
 * GetChampSourceUtiliseList collects the source fields the filter depends on. Most members cast
 * the owner to TmrReport and the owner's owner to TmrProjet, so the filter expects to live in that
 * ownership chain.
 */
using mrChamp;
using mrChampBI;
using mrChampReport;
using mrComponent;
using mrConstante;
using mrConstante.Units;
using mrCommun.Units;
using mrFiltre;
using mrFiltre.Units;
using mrFiltreReport.Units;
using mrFormatCellule.Units;
using mrModele;
using mrOwnerFiltre;
using mrReport;
using mrResourceString.Units;
using mrTable;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Resources;


namespace mrFiltreReport
{
	[Elrevia.Delphi.TUnitNameAttribute("mrFiltreReport")]
	public partial class TmrFiltreReport : TmrFiltre
	{
		/// <summary>
		/// Names of the prompts, lists and zones for the first and second value; the second ones
		/// only matter for the between and not-between operators.
		/// </summary>
		protected internal string FInvite1;
		protected internal string FInvite2;
		/// <summary>
		/// Whether the filter is shown, toggled through the link built by LienIsAfficher and saved
		/// under cCleFiltreIsAfficher.
		/// </summary>
		protected internal bool FIsAfficher;
		protected internal bool FIsAll;
		protected internal bool FIsDefinirNombreMaxValeur;
		protected internal bool FIsNouvelle;
		/// <summary>
		/// Set only on the sub-filters built by InterpreterFiltreSurZone, so that IsBonPourSQL
		/// skips its test of position against the owner's current parent for them.
		/// </summary>
		protected internal bool FIsSauterTestPrecedent;
		protected internal string FListe1;
		protected internal string FListe2;
		/// <summary>
		/// Applies only when FIsDefinirNombreMaxValeur is set; Commentaire writes it only when it
		/// differs from cDefautNombreMaxValeur.
		/// </summary>
		protected internal int FNombreMaxValeur;
		protected internal string FValeur1ParDefaut;
		protected internal string FValeur2ParDefaut;
		protected internal string FZone1;
		protected internal string FZone2;
		/// <summary>
		/// Variant values that Liberer resets to Unassigned before the base release runs.
		/// </summary>
		protected internal object _Combo;
		protected internal object _Cellule;

		static TmrFiltreReport()
		{
			// Forces the class constructor of the unit class mrFiltreReport.Units.mrFiltreReport
			// to run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltreReport.Units.mrFiltreReport).TypeHandle);
		}

		/// <summary>
		/// True for the operators that take a second value (between and not between), whose second
		/// list, zone or prompt name then counts.
		/// </summary>
		public static bool IsDeuxiemeValeur(TFiltreOperateurType aOperateur)
		{
			return aOperateur == TFiltreOperateurType.opComprisEntre || aOperateur == TFiltreOperateurType.opNonComprisEntre;
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ReportFilterFactory : mrFiltre.TmrFiltre.TmrFiltreFactory
		{
			/// <summary>
			/// Shared factory instance; it records TmrFiltreReport as the type to build and the
			/// base filter factory's prototype as its parent.
			/// </summary>
			public static new ReportFilterFactory Prototype;
			
			public ReportFilterFactory() : base()
			{
				FInstanceTypeHandle = typeof(TmrFiltreReport).TypeHandle;
				FClassParent = mrFiltre.TmrFiltre.TmrFiltreFactory.Prototype;
			}
			
			
			static ReportFilterFactory()
			{
				// The prototype is created first, then the filter class constructor is forced to
				// run.
				Prototype = new TmrFiltreReport.ReportFilterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreReport).TypeHandle);
			}
			
			// Méthode standard
			public override object CreateInstance(Component aOwner)
			{
				object result;
				// Each CreateInstance overload maps one-to-one onto the TmrFiltreReport
				// constructor with the same parameters.
				result = new TmrFiltreReport(aOwner);
				return result;
			}
			
			// Méthode standard
			public override object CreateInstance(Component aOwner, TmrList aList)
			{
				object result;
				result = new TmrFiltreReport(aOwner, aList);
				return result;
			}
			
			// Méthode standard
			public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
			{
				object result;
				result = new TmrFiltreReport(aOwner, aList, aNom);
				return result;
			}
			
			// Méthode standard
			public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object result;
				result = new TmrFiltreReport(aOwner, aList, aNom, aTraductionListCommaText);
				return result;
			}
			
			// Méthode standard
			public override object CreateInstance()
			{
				object result;
				result = new TmrFiltreReport();
				return result;
			}
		}
		
		
		internal string GetLibelle()
		{
			string result;
			// Reads the label in the language currently selected on the owning report.
			result = base.GetLibelle(((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrLangue);
			return result;
		}
		
		
		internal void SetLibelle([In] string Value)
		{
			// With languages off in the project, or no language selected on the report, the label
			// is the filter name itself; otherwise it is stored as the translation under the
			// current language's Id, leaving the name untouched.
			if ( !((mrProjet.TmrProjet)(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)))).IsLangueActif || ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrLangue == null )
			{
				SetNom(Value);
			}
			else
			{
				FmrTraductionList.set_Values(((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrLangue.Id, Value);
			}
		}
		
		
		protected internal string GetLibelleValeur()
		{
			string result;
			// Example: label "Year", one value 2020, operator between, FValeur2 "2022" gives "Year
			// 2020 " + rs_Et + " 2022". Several first values come out comma-separated through
			// CommaText.
			result = Libelle + " " + FValeur1.CommaText;
			switch ( FOperateur )
			{
				case TFiltreOperateurType.opComprisEntre : 
				case TFiltreOperateurType.opNonComprisEntre : 
					result = result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + FValeur2;
					break;
			}
			return result;
		}
		
		
		protected internal override TAgregationType GetAgregation()
		{
			TAgregationType result = new TAgregationType();
			// A report field carries its own aggregation, which takes precedence over the one
			// stored in the filter.
			if ( (FmrChamp)is TmrChampReport )
			{
				result = ((mrChampReport.TmrChampReport)FmrChamp).Agregation;
			}
			else
			{
				result = base.GetAgregation();
			}
			return result;
		}
		
		
		protected internal override bool GetIsToujoursAppliqued()
		{
			bool result;
			// Report filters are always applied, whatever the base class decides.
			result = true;
			return result;
		}
		
		
		protected internal override bool GetIsAjouterAgregation(TmrChamp aChamp)
		{
			bool result;
			// Only calculated report fields can refuse the aggregation: afChamp and afAucune give
			// false, afFormule and any other value give true. Non-report fields and non-calculated
			// report fields always take it.
			if ( !(aChamp is TmrChampReport) )
			{
				result = true;
			}
			else if ( ((mrChampReport.TmrChampReport)aChamp).IsCalcule(true) )
			{
				switch ( ((mrChampReport.TmrChampReport)aChamp).AgregationFormule )
				{
					case TAgregationFormuleType.afChamp : 
						result = false;
						break;
					case TAgregationFormuleType.afFormule : 
						result = true;
						break;
					case TAgregationFormuleType.afAucune : 
						result = false;
						break;
					default : 
						result = true;
						break;
				}
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		
		public TmrFiltreReport(Component aOwner) : base(aOwner)
		{
			// Only this constructor sets these defaults. InterpreterFiltreSurZone builds its
			// sub-filters with it, then turns FIsSauterTestPrecedent on.
			FIsAfficher = mrConstante.Units.mrConstante.cDefautFiltreIsAfficher;
			FIsSauterTestPrecedent = false;
			FIsDefinirNombreMaxValeur = mrConstante.Units.mrConstante.cDefautIsDefinirNombreMaxValeur;
			FNombreMaxValeur = mrConstante.Units.mrConstante.cDefautNombreMaxValeur;
		}
		
		
		public override TmrFiltreGeneral Clone(Component aOwner)
		{
			TmrFiltreGeneral result;
			TmrFiltreReport aClone;
			// The base clone copies the common filter state, and the report-specific settings are
			// copied after it. FIsSauterTestPrecedent, _Combo and _Cellule are not carried over.
			aClone = (TmrFiltreReport)base.Clone(aOwner);
			result = aClone;
			aClone.IsNouvelle = FIsNouvelle;
			aClone.Liste1 = FListe1;
			aClone.Liste2 = FListe2;
			aClone.Invite1 = FInvite1;
			aClone.Invite2 = FInvite2;
			aClone.IsAll = FIsAll;
			aClone.Valeur1ParDefaut = FValeur1ParDefaut;
			aClone.Valeur2ParDefaut = FValeur2ParDefaut;
			aClone.Zone1 = FZone1;
			aClone.Zone2 = FZone2;
			aClone.IsAfficher = FIsAfficher;
			aClone.IsDefinirNombreMaxValeur = FIsDefinirNombreMaxValeur;
			aClone.NombreMaxValeur = FNombreMaxValeur;
			return result;
		}
		
		
		public override void Liberer()
		{
			_Combo = Elrevia.Vcl.Units.Variants.Unassigned();
			_Cellule = Elrevia.Vcl.Units.Variants.Unassigned();
			base.Liberer();
		}
		
		
		public override string SQL(TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation, [Optional()] [DefaultParameterValue(false)] bool aIsFiltreDeleteInsertSuppression, [Optional()] [DefaultParameterValue(null)] TmrComponent aConnexion, [Optional()] [DefaultParameterValue(false)] bool aIsNomChampCrochet)
		{
			string result;
			TmrFiltreReportGroupe aFiltreCrochetReportGroupe;
			// A zone whose first value holds a range or a list is expanded into a temporary group
			// of simple filters. That group's SQL is used in place of this filter's, and the group
			// is released right away.
			if ( !(IsFiltreSurZoneAInterpreter()) )
			{
				result = base.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aCountIndentation, aIsFiltreDeleteInsertSuppression, aConnexion, aIsNomChampCrochet);
			}
			else
			{
				aFiltreCrochetReportGroupe = InterpreterFiltreSurZone();
				result = aFiltreCrochetReportGroupe.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aCountIndentation, aIsFiltreDeleteInsertSuppression, aConnexion, aIsNomChampCrochet);
				aFiltreCrochetReportGroupe.Liberer();
			}
			return result;
		}
		
		
		public override void ChargerViaCommentaire(TmrComponent aModeleOwner, string aCommentaire)
		{
			TStringList aStringList;
			aStringList = new TStringList();
			// The comment is a comma text of key=value pairs; a key that is missing reads as an
			// empty string.
			aStringList.CommaText = aCommentaire;
			if ( !string.IsNullOrEmpty(aStringList.get_Values(mrConstante.Units.mrConstante.cCleAgregation)) )
			{
				// The aggregation name is turned back into the enum through RTTI; when it is
				// missing, cDefautFiltreAgregation is used.
				FAgregation = (TAgregationType)TypInfo.GetEnumValue(typeof(TAgregationType), aStringList.get_Values(mrConstante.Units.mrConstante.cCleAgregation));
			}
			else
			{
				FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
			}
			if ( aModeleOwner != null )
			{
				// The field is first looked up in the model's BI fields by its SQL name.
				FmrChamp = ((mrModele.TmrModele)aModeleOwner).mrChampBIList.GetByNomSQL(aStringList.get_Values(mrConstante.Units.mrConstante.cCleChamp), true, false);
			}
			if ( FmrChamp == null )
			{
				// When the model lookup fails, or no model is given, the field is looked up in the
				// report's own lists, chosen by report type. For a table report, a filter without
				// aggregation searches row fields and then column fields, and an aggregated one
				// searches indicator fields.
				switch ( ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).EtatType )
				{
					case TReportType.etTableau : 
						if ( FAgregation == TAgregationType.aAucune )
						{
							FmrChamp = ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrChampLigneList.GetByNomSQL(aStringList.get_Values(mrConstante.Units.mrConstante.cCleChamp), false, false);
							if ( FmrChamp == null )
							{
								FmrChamp = ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrChampColonneList.GetByNomSQL(aStringList.get_Values(mrConstante.Units.mrConstante.cCleChamp), false, false);
							}
						}
						else
						{
							FmrChamp = ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrChampIndicateurList.GetByNomSQL(aStringList.get_Values(mrConstante.Units.mrConstante.cCleChamp), false, false);
						}
						break;
					case TReportType.etListing : 
						FmrChamp = ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrChampListingList.GetByNomSQL(aStringList.get_Values(mrConstante.Units.mrConstante.cCleChamp), false, false);
						break;
					case TReportType.etCellule : 
						FmrChamp = ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrChampCelluleList.GetByNomSQL(aStringList.get_Values(mrConstante.Units.mrConstante.cCleChamp), false, false);
						break;
				}
			}
			// An unknown field triggers an information message only when a model was given and the
			// report is not a detail report; loading goes on with FmrChamp left null.
			if ( FmrChamp == null && aModeleOwner != null && !(((mrReport.TmrReport)TComponentHelper.get_Owner(this)).IsDetail) )
			{
				mrCommun.Units.mrCommun.mrMessageDlg(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampFiltreIntrouvable + " " + mrFiltre.Units.mrFiltre.CelluleErreur, new object[]{aStringList.get_Values(mrConstante.Units.mrConstante.cCleChamp)}), TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
			}
			// The switches below read FChoix and FOperateur after this base load has run.
			base.ChargerViaCommentaire(aModeleOwner, aCommentaire);
			SetNom(aStringList.get_Values(mrConstante.Units.mrConstante.cCleLibelle));
			if ( ((mrProjet.TmrProjet)(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)))).IsLangueActif )
			{
				// Translations are read only when the project has languages switched on.
				mrTraductionListCommaText = aStringList.get_Values(mrConstante.Units.mrConstante.cCleTraduction);
			}
			switch ( FChoix )
			{
				case TChoixType.cZone : 
					FZone1 = aStringList.get_Values(mrConstante.Units.mrConstante.cCleZone1);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							FZone2 = aStringList.get_Values(mrConstante.Units.mrConstante.cCleZone2);
							break;
					}
					break;
				case TChoixType.cListe : 
					FIsNouvelle = SysUtils.StrToBool(aStringList.get_Values(mrConstante.Units.mrConstante.cCleIsNouvelle), false);
					FListe1 = aStringList.get_Values(mrConstante.Units.mrConstante.cCleListe1);
					// A list name is cut at its first "(" and trimmed. Example: "Clients (3)" has
					// "(" at 1-based position 9, so LeftStr keeps 8 characters, "Clients ", and
					// Trim leaves "Clients".
					if ( Elrevia.Delphi.Units.System.Pos("(", FListe1) != 0 )
					{
						FListe1 = SysUtils.Trim(StrUtils.LeftStr(FListe1, Elrevia.Delphi.Units.System.Pos("(", FListe1) - 1));
					}
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							FListe2 = aStringList.get_Values(mrConstante.Units.mrConstante.cCleListe2);
							if ( Elrevia.Delphi.Units.System.Pos("(", FListe2) != 0 )
							{
								FListe2 = SysUtils.Trim(StrUtils.LeftStr(FListe2, Elrevia.Delphi.Units.System.Pos("(", FListe2) - 1));
							}
							break;
					}
					// A missing IsAll or IsNouvelle value reads as false, since StrToBool is given
					// an empty string in that case.
					FIsAll = SysUtils.StrToBool(aStringList.get_Values(mrConstante.Units.mrConstante.cCleIsAll), false);
					FValeur1ParDefaut = aStringList.get_Values(mrConstante.Units.mrConstante.cCleValeur1ParDefaut);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							FValeur2ParDefaut = aStringList.get_Values(mrConstante.Units.mrConstante.cCleValeur2ParDefaut);
							break;
					}
					break;
				case TChoixType.cInvite : 
					FIsNouvelle = SysUtils.StrToBool(aStringList.get_Values(mrConstante.Units.mrConstante.cCleIsNouvelle), false);
					FInvite1 = aStringList.get_Values(mrConstante.Units.mrConstante.cCleInvite1);
					// Both prompt names are read whatever the operator, while Commentaire writes
					// the second one only on the web spreadsheet with a between operator.
					FInvite2 = aStringList.get_Values(mrConstante.Units.mrConstante.cCleInvite2);
					FIsAll = SysUtils.StrToBool(aStringList.get_Values(mrConstante.Units.mrConstante.cCleIsAll), false);
					FValeur1ParDefaut = aStringList.get_Values(mrConstante.Units.mrConstante.cCleValeur1ParDefaut);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							FValeur2ParDefaut = aStringList.get_Values(mrConstante.Units.mrConstante.cCleValeur2ParDefaut);
							break;
					}
					// A missing or empty key falls back to its default, and so does a value that
					// does not parse, through StrToBoolDef or StrToIntDef.
					if ( string.IsNullOrEmpty(aStringList.get_Values(mrConstante.Units.mrConstante.cCleIsDefinirNombreMaxValeur)) )
					{
						FIsDefinirNombreMaxValeur = mrConstante.Units.mrConstante.cDefautIsDefinirNombreMaxValeur;
					}
					else
					{
						FIsDefinirNombreMaxValeur = SysUtils.StrToBoolDef(aStringList.get_Values(mrConstante.Units.mrConstante.cCleIsDefinirNombreMaxValeur), mrConstante.Units.mrConstante.cDefautIsDefinirNombreMaxValeur, false);
					}
					if ( string.IsNullOrEmpty(aStringList.get_Values(mrConstante.Units.mrConstante.cCleNombreMaxValeur)) )
					{
						FNombreMaxValeur = mrConstante.Units.mrConstante.cDefautNombreMaxValeur;
					}
					else
					{
						FNombreMaxValeur = SysUtils.StrToIntDef(aStringList.get_Values(mrConstante.Units.mrConstante.cCleNombreMaxValeur), mrConstante.Units.mrConstante.cDefautNombreMaxValeur);
					}
					break;
			}
			// The display flag is read for every choice type, after the choice-specific keys.
			FIsAfficher = SysUtils.StrToBoolDef(aStringList.get_Values(mrConstante.Units.mrConstante.cCleFiltreIsAfficher), mrConstante.Units.mrConstante.cDefautFiltreIsAfficher, false);
			aStringList.Free();
		}
		
		
		public override string Commentaire()
		{
			string result;
			TStringList aStringList;
			aStringList = new TStringList();
			// The base class's key=value pairs come first; this method then adds or overwrites the
			// report-specific keys in the same string list.
			aStringList.CommaText = base.Commentaire();
			switch ( FChoix )
			{
				case TChoixType.cZone : 
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleZone1, FZone1);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							aStringList.set_Values(mrConstante.Units.mrConstante.cCleZone2, FZone2);
							break;
					}
					break;
				case TChoixType.cListe : 
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleIsNouvelle, SysUtils.BoolToStr(FIsNouvelle, false));
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleListe1, FListe1);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							// Second values are written only for the between operators, the same
							// condition ChargerViaCommentaire uses when it reads them back.
							aStringList.set_Values(mrConstante.Units.mrConstante.cCleListe2, FListe2);
							break;
					}
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleIsAll, SysUtils.BoolToStr(FIsAll, false));
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleValeur1ParDefaut, FValeur1ParDefaut);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							aStringList.set_Values(mrConstante.Units.mrConstante.cCleValeur2ParDefaut, FValeur2ParDefaut);
							break;
					}
					break;
				case TChoixType.cInvite : 
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleIsNouvelle, SysUtils.BoolToStr(FIsNouvelle, false));
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleInvite1, FInvite1);
					// The second prompt name is saved only when the spreadsheet type is tWeb.
					if ( mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb )
					{
						switch ( FOperateur )
						{
							case TFiltreOperateurType.opComprisEntre : 
							case TFiltreOperateurType.opNonComprisEntre : 
								aStringList.set_Values(mrConstante.Units.mrConstante.cCleInvite2, FInvite2);
								break;
						}
					}
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleIsAll, SysUtils.BoolToStr(FIsAll, false));
					aStringList.set_Values(mrConstante.Units.mrConstante.cCleValeur1ParDefaut, FValeur1ParDefaut);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opComprisEntre : 
						case TFiltreOperateurType.opNonComprisEntre : 
							aStringList.set_Values(mrConstante.Units.mrConstante.cCleValeur2ParDefaut, FValeur2ParDefaut);
							break;
					}
					break;
			}
			// The label is saved from the raw name (GetNom), not the translated label, and SetNom
			// restores it on load.
			aStringList.set_Values(mrConstante.Units.mrConstante.cCleLibelle, GetNom());
			// Translations are written only when the project uses languages and some exist.
			if ( ((mrProjet.TmrProjet)(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)))).IsLangueActif && !string.IsNullOrEmpty(mrTraductionListCommaText) )
			{
				aStringList.set_Values(mrConstante.Units.mrConstante.cCleTraduction, mrTraductionListCommaText);
			}
			aStringList.set_Values(mrConstante.Units.mrConstante.cCleFiltreIsAfficher, SysUtils.BoolToStr(FIsAfficher, false));
			// The maximum-value settings are written only when they differ from their defaults.
			// Loading then falls back to those defaults, so a default value round-trips without a
			// key.
			if ( FIsDefinirNombreMaxValeur != mrConstante.Units.mrConstante.cDefautIsDefinirNombreMaxValeur )
			{
				aStringList.set_Values(mrConstante.Units.mrConstante.cCleIsDefinirNombreMaxValeur, SysUtils.BoolToStr(FIsDefinirNombreMaxValeur, false));
			}
			if ( FIsDefinirNombreMaxValeur && FNombreMaxValeur != mrConstante.Units.mrConstante.cDefautNombreMaxValeur )
			{
				aStringList.set_Values(mrConstante.Units.mrConstante.cCleNombreMaxValeur, SysUtils.IntToStr(FNombreMaxValeur));
			}
			result = aStringList.CommaText;
			aStringList.Free();
			return result;
		}
		
		
		public bool IsFiltreSurZoneAInterpreter()
		{
			bool result;
			// True only for a zone choice whose first value holds ".." after its first character,
			// or a ";" anywhere. Pos is 1-based, so "..5" (position 1) alone does not count, while
			// "1..5" (position 2) does.
			result = FChoix == TChoixType.cZone && (FValeur1.Count > 0 && (Elrevia.Delphi.Units.System.Pos("..", FValeur1[(0)]) > 1 || Elrevia.Delphi.Units.System.Pos(";", FValeur1[(0)]) > 0));
			return result;
		}
		
		
		/// <summary>
		/// Builds a new group under this filter's parent. It is inserted at this filter's own
		/// index, so it comes before this filter, and it gets a new group name from the root. The
		/// caller must release the group; SQL does so right after using it.
		/// </summary>
		public TmrFiltreReportGroupe InterpreterFiltreSurZone()
		{
			TmrFiltreReportGroupe result;
			TStringList aStringList;
			TStringList aWordList;
			int j;
			int k;
			TmrFiltreReport aFiltreCrochetReport;
			int _stop;
			int _stopMot;
			int _stopFiltre;
			result = new TmrFiltreReportGroupe(TComponentHelper.get_Owner(this), FmrGroupeParent, GetRacine().NouveauNomGroupe());
			FmrGroupeParent.mrFiltreList.Insert(FmrGroupeParent.mrFiltreList.IndexOf(this), result);
			aStringList = new TStringList();
			aStringList.Delimiter = ';';
			try
			{
				// Negative operators join the pieces with AND (for example "not equal to 1;8"
				// means not 1 and not 8); every other operator joins them with OR.
				switch ( FOperateur )
				{
					case TFiltreOperateurType.opDifferentDe : 
					case TFiltreOperateurType.opNonComprisEntre : 
					case TFiltreOperateurType.opNeCommencePasPar : 
					case TFiltreOperateurType.opNeContientPas : 
					case TFiltreOperateurType.opNeFinitPasPar : 
						result.OperateurLogique = TOperateurLogique.opEt;
						break;
					default : 
						result.OperateurLogique = TOperateurLogique.opOu;
						break;
				}
				// The group takes over this filter's negation, so the sub-filters themselves stay
				// plain.
				result.IsNot = FIsNot;
				aWordList = new TStringList();
				// First pass: every line of FValeur1 is split with DonnerListeMot using ';' as the
				// separator, and all the pieces go into one flat list.
				_stop = FValeur1.Count - 1;
				j = 0;
				while ( j <= _stop )
				{
					mrCommun.Units.mrCommun.DonnerListeMot(';', FValeur1[j], ref aWordList);
					_stopMot = aWordList.Count - 1;
					k = 0;
					while ( k <= _stopMot )
					{
						aStringList.Add(aWordList[k]);
						k++;
					}
					j++;
				}
				aWordList.Free();
				_stopFiltre = aStringList.Count - 1;
				j = 0;
				while ( j <= _stopFiltre )
				{
					// Second pass: one value filter on the same field for each piece, flagged to
					// skip the position test against the owner's current parent.
					aFiltreCrochetReport = new TmrFiltreReport(TComponentHelper.get_Owner(this));
					aFiltreCrochetReport.FIsSauterTestPrecedent = true;
					result.mrFiltreList.Add(aFiltreCrochetReport);
					aFiltreCrochetReport.mrGroupeParent = result;
					aFiltreCrochetReport.mrChamp = FmrChamp;
					// A piece without ".." keeps the original operator. A range piece turns opEgal
					// into opComprisEntre and opDifferentDe into opNonComprisEntre; any other
					// operator is not set here for a range piece.
					if ( Elrevia.Delphi.Units.System.Pos("..", aStringList[j]) == 0 )
					{
						aFiltreCrochetReport.Operateur = FOperateur;
					}
					else if ( FOperateur == TFiltreOperateurType.opEgal )
					{
						aFiltreCrochetReport.Operateur = TFiltreOperateurType.opComprisEntre;
					}
					else if ( FOperateur == TFiltreOperateurType.opDifferentDe )
					{
						aFiltreCrochetReport.Operateur = TFiltreOperateurType.opNonComprisEntre;
					}
					aFiltreCrochetReport.Choix = TChoixType.cValeur;
					if ( Elrevia.Delphi.Units.System.Pos("..", aStringList[j]) == 0 )
					{
						aFiltreCrochetReport.Valeur1.Text = aStringList[j];
					}
					else
					{
						// Example "1..5": ".." is at position 2, so Valeur1 gets LeftStr of 1
						// character, "1". Valeur2 gets RightStr of 4 - 2 - 1 = 1 character, "5",
						// with any CRLF removed.
						aFiltreCrochetReport.Valeur1.Text = StrUtils.LeftStr(aStringList[j], Elrevia.Delphi.Units.System.Pos("..", aStringList[j]) - 1);
						aFiltreCrochetReport.Valeur2 = SysUtils.StringReplace(StrUtils.RightStr(aStringList[j], aStringList[j].Length - Elrevia.Delphi.Units.System.Pos("..", aStringList[j]) - 1), "\r\n", "", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll));
					}
					j++;
				}
			}
			finally
			{
				aStringList.Free();
			}
			return result;
		}
		
		
		public override void GetChampSourceUtiliseList(TmrTableList aTableUtiliseModeleSansChargementList, TmrChampList aListe)
		{
			ReportFieldListHolder aAddChpSource;
			TmrChampList aChampModeleList;
			int l;
			int _stop;
			// The list is wrapped in a ReportFieldListHolder and passed by ref to the helpers,
			// which add source fields without duplicates.
			aAddChpSource.aListe = aListe;
			AddChpSource(ref aAddChpSource, FmrChamp);
			// When comparing with other fields, the destination fields count as well; the second
			// one only for between operators.
			if ( FChoix == TChoixType.cChamp )
			{
				AddChpSource(ref aAddChpSource, FmrChampDest1);
				switch ( FOperateur )
				{
					case TFiltreOperateurType.opComprisEntre : 
					case TFiltreOperateurType.opNonComprisEntre : 
						AddChpSource(ref aAddChpSource, FmrChampDest2);
						break;
				}
			}
			// For non-automatic text, fields named in FTexte are found through the report's model.
			// When there is no model, the temporary list stays empty and nothing is added.
			if ( !(FIsTexteAutomatique) )
			{
				aChampModeleList = new TmrChampList();
				if ( TComponentHelper.get_Owner(this) is TmrReport && ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrModele != null )
				{
					((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrModele.RetrouverChampDansFormule(aChampModeleList, FTexte);
				}
				_stop = aChampModeleList.Count - 1;
				l = 0;
				while ( l <= _stop )
				{
					AddChpSource(ref aAddChpSource, aChampModeleList[l]);
					l++;
				}
				aChampModeleList.Free();
			}
		}
		
		
		public override TmrComponent GetConnexion()
		{
			TmrComponent result;
			// The connection comes from the owning report when there is one; otherwise the base
			// rule applies.
			if ( TComponentHelper.get_Owner(this) is TmrReport )
			{
				result = ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).GetConnexion();
			}
			else
			{
				result = base.GetConnexion();
			}
			return result;
		}
		
		
		public override TmrComponent GetModele()
		{
			TmrComponent result;
			// The model is always taken from the owner, which is cast to TmrReport.
			result = ((mrReport.TmrReport)TComponentHelper.get_Owner(this)).mrModele;
			return result;
		}
		
		
		public override bool ResultatFiltre(TmrNoLigne aNoLigne)
		{
			bool result;
			// Report filters never exclude a row at this level; their effect comes through the
			// SQL.
			result = true;
			return result;
		}
		
		
		public override bool IsBonPourSQL(TmrTableList aTableUtiliseModeleSansChargementList)
		{
			bool result;
			// The filter is dropped when it is inactive, when its first value is cAll, or when it
			// uses a list choice on a report that does not put combo values in its query.
			if ( GetIsActif() && !((FChoix == TChoixType.cListe && !((mrReport.TmrReport)TComponentHelper.get_Owner(this)).IsComboDansRequete) || FValeur1.CommaText == mrConstante.Units.mrConstante.cAll) )
			{
				result = true;
			}
			else
			{
				result = false;
			}
			if ( result )
			{
				switch ( FOperateur )
				{
					case TFiltreOperateurType.opComprisEntre : 
					case TFiltreOperateurType.opNonComprisEntre : 
						// For a between operator, a second value equal to cAll also drops the
						// filter.
						if ( FValeur2 == mrConstante.Units.mrConstante.cAll )
						{
							result = false;
						}
						break;
				}
			}
			if ( result )
			{
				switch ( FOperateur )
				{
					case TFiltreOperateurType.opSuperieur : 
					case TFiltreOperateurType.opSuperieurEgal : 
					case TFiltreOperateurType.opInferieur : 
					case TFiltreOperateurType.opInferieurEgal : 
						// Ordering comparisons with no value, or only cEmpty, are dropped unless
						// the comparison is against another field.
						if ( (FChoix != TChoixType.cChamp) && (FValeur1.Count == 0 || (FValeur1.Count == 1 && FValeur1[(0)] == mrConstante.Units.mrConstante.cEmpty)) )
						{
							result = false;
						}
						break;
				}
			}
			// When the owner counts only earlier filters, this filter stays only if it sits in the
			// owner's current parent group at an index below IndexDsParent. Sub-filters from zone
			// expansion and search filters skip this test.
			if ( result && !(FIsSauterTestPrecedent) && !(FIsFiltreRechercher) && ((mrOwnerFiltre.TmrOwnerFiltre)TComponentHelper.get_Owner(this)).IsTenirComptePrecedent && ((mrOwnerFiltre.TmrOwnerFiltre)TComponentHelper.get_Owner(this)).mrFiltreParentEC != null )
			{
				if ( !(object.Equals(FmrGroupeParent, ((mrOwnerFiltre.TmrOwnerFiltre)TComponentHelper.get_Owner(this)).mrFiltreParentEC)) || FmrGroupeParent.mrFiltreList.IndexOf(this) >= ((mrOwnerFiltre.TmrOwnerFiltre)TComponentHelper.get_Owner(this)).IndexDsParent )
				{
					result = false;
				}
			}
			if ( result )
			{
				// The last test asks the model whether the filter is needed, given the tables used
				// without loading.
				result = GetIsUtileModeleSansChargement(aTableUtiliseModeleSansChargementList);
			}
			return result;
		}
		
		
		public override string GetTexteAfficher(TmrLangue aLangue, [Optional()] [DefaultParameterValue("")] string aTexteComplementaire)
		{
			string result;
			switch ( FChoix )
			{
				case TChoixType.cValeur : 
				case TChoixType.cChamp : 
					// Value and field choices reuse the base text, prefixed with the display
					// toggle link.
					result = base.GetTexteAfficher(aLangue, "");
					result = LienIsAfficher(this, FIsAfficher) + result;
					break;
				default : 
					if ( IsNot )
					{
						result = mrResourceString.Units.mrResourceString.rs_Non + " ";
					}
					else
					{
						result = "";
					}
					// Other choices build "[link][rs_Non ]field operator source", using the field
					// label in the requested language. FmrChamp must be set here.
					result = LienIsAfficher(this, FIsAfficher) + result + FmrChamp.GetLibelle(aLangue);
					switch ( FOperateur )
					{
						case TFiltreOperateurType.opEgal : 
							result = result + " = ";
							break;
						case TFiltreOperateurType.opDifferentDe : 
							// "<" is written as "&lt;" because this text also carries HTML-like
							// link and image tags.
							result = result + " &lt;> ";
							break;
						case TFiltreOperateurType.opSuperieur : 
							result = result + " > ";
							break;
						case TFiltreOperateurType.opSuperieurEgal : 
							result = result + " >= ";
							break;
						case TFiltreOperateurType.opInferieur : 
							result = result + " &lt; ";
							break;
						case TFiltreOperateurType.opInferieurEgal : 
							result = result + " &lt;= ";
							break;
						case TFiltreOperateurType.opComprisEntre : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_ComprisEntre + " ";
							break;
						case TFiltreOperateurType.opNonComprisEntre : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NonComprisEntre + " ";
							break;
						case TFiltreOperateurType.opContient : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_Contient + " ";
							break;
						case TFiltreOperateurType.opNeContientPas : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NeContientPas + " ";
							break;
						case TFiltreOperateurType.opCommencePar : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_CommencePar + " ";
							break;
						case TFiltreOperateurType.opNeCommencePasPar : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NeCommencePasPar + " ";
							break;
						case TFiltreOperateurType.opFinitPar : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_FinitPar + " ";
							break;
						case TFiltreOperateurType.opNeFinitPasPar : 
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NeFinitPasPar + " ";
							break;
					}
					// The source part names the zone, the list or the prompt, and the wording
					// depends on whether the spreadsheet type is tWeb. A new list or prompt shows
					// a fixed text instead of a name.
					switch ( Choix )
					{
						case TChoixType.cZone : 
							result = result + mrResourceString.Units.mrResourceString.rs_Zone + " " + FZone1;
							switch ( FOperateur )
							{
								case TFiltreOperateurType.opComprisEntre : 
								case TFiltreOperateurType.opNonComprisEntre : 
									result = result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + mrResourceString.Units.mrResourceString.rs_Zone + " " + FZone2;
									break;
							}
							break;
						case TChoixType.cListe : 
							if ( IsNouvelle )
							{
								result = result + mrResourceString.Units.mrResourceString.rs_NouvListe;
							}
							else
							{
								if ( mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb )
								{
									result = result + mrResourceString.Units.mrResourceString.rs_ListeDeroulante + " " + FListe1;
								}
								else
								{
									result = result + mrResourceString.Units.mrResourceString.rs_Liste + " " + FListe1;
								}
								switch ( FOperateur )
								{
									case TFiltreOperateurType.opComprisEntre : 
									case TFiltreOperateurType.opNonComprisEntre : 
										result = result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + mrResourceString.Units.mrResourceString.rs_Liste + " " + FListe2;
										break;
								}
							}
							break;
						case TChoixType.cInvite : 
							if ( IsNouvelle )
							{
								result = result + mrResourceString.Units.mrResourceString.rs_NouvInvite;
							}
							else if ( mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb )
							{
								result = result + mrResourceString.Units.mrResourceString.rs_Liste + " " + FInvite1;
							}
							else
							{
								result = result + mrResourceString.Units.mrResourceString.rs_Invite + " " + FInvite1;
							}
							break;
					}
					// The finished text is passed through OterDiese before it is returned.
					result = mrCommun.Units.mrCommun.OterDiese(result);
					break;
			}
			return result;
		}
		
		
		[BrowsableAttribute(true)]
		public bool IsNouvelle
		{
			get
			{
				bool result;
				result = FIsNouvelle;
				return result;
			}
			set
			{
				FIsNouvelle = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Libelle
		{
			get
			{
				string result;
				// Reads and writes go through GetLibelle and SetLibelle, so the value depends on
				// whether languages are active.
				result = GetLibelle();
				return result;
			}
			[param: In()]
			set
			{
				SetLibelle(value);
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string LibelleValeur
		{
			get
			{
				string result;
				// Read-only text made of the label followed by the values, built by
				// GetLibelleValeur.
				result = GetLibelleValeur();
				return result;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public bool IsAfficher
		{
			get
			{
				bool result;
				result = FIsAfficher;
				return result;
			}
			set
			{
				FIsAfficher = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Liste1
		{
			get
			{
				string result;
				result = FListe1;
				return result;
			}
			set
			{
				FListe1 = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Liste2
		{
			get
			{
				string result;
				result = FListe2;
				return result;
			}
			set
			{
				FListe2 = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Invite1
		{
			get
			{
				string result;
				result = FInvite1;
				return result;
			}
			set
			{
				FInvite1 = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Invite2
		{
			get
			{
				string result;
				result = FInvite2;
				return result;
			}
			set
			{
				FInvite2 = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public bool IsAll
		{
			get
			{
				bool result;
				result = FIsAll;
				return result;
			}
			set
			{
				FIsAll = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Valeur1ParDefaut
		{
			get
			{
				string result;
				result = FValeur1ParDefaut;
				return result;
			}
			set
			{
				FValeur1ParDefaut = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Valeur2ParDefaut
		{
			get
			{
				string result;
				result = FValeur2ParDefaut;
				return result;
			}
			set
			{
				FValeur2ParDefaut = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Zone1
		{
			get
			{
				string result;
				result = FZone1;
				return result;
			}
			set
			{
				FZone1 = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public string Zone2
		{
			get
			{
				string result;
				result = FZone2;
				return result;
			}
			set
			{
				FZone2 = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public bool IsDefinirNombreMaxValeur
		{
			get
			{
				bool result;
				result = FIsDefinirNombreMaxValeur;
				return result;
			}
			set
			{
				FIsDefinirNombreMaxValeur = value;
			}
		}
		
		
		[BrowsableAttribute(true)]
		public int NombreMaxValeur
		{
			get
			{
				int result;
				result = FNombreMaxValeur;
				return result;
			}
			set
			{
				FNombreMaxValeur = value;
			}
		}
		
		
		public TmrFiltreReport() : base()
		{
		}
		
		
		public TmrFiltreReport(Component aOwner, TmrList aList) : base(aOwner, aList)
		{
		}
		
		
		public TmrFiltreReport(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}
		
		
		public TmrFiltreReport(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}
		
		
		private static string LienIsAfficher([In] TmrFiltreReport Self, bool aIsAfficher)
		{
			string result = "";
			// There is no toggle link while the owning report is in condition mode. Otherwise it
			// is an anchor with href cCleFiltreIsAfficher and image index 20 when the filter is
			// shown, or 19 when it is hidden. The image is picked from the filter's IsAfficher.
			if ( TComponentHelper.get_Owner(Self) is TmrReport && ((mrReport.TmrReport)TComponentHelper.get_Owner(Self)).GetIsCondition() )
			{
				result = "";
			}
			else if ( Self.IsAfficher )
			{
				result = "<a href=\"" + mrConstante.Units.mrConstante.cCleFiltreIsAfficher + "\"><IMG src=\"idx:20\"></a>";
			}
			else
			{
				result = "<a href=\"" + mrConstante.Units.mrConstante.cCleFiltreIsAfficher + "\"><IMG src=\"idx:19\"></a>";
			}
			return result;
		}
		
		
		private static void AddChp([In] ref ReportFieldListHolder aCadre, TmrChamp aChp)
		{
			// Adds the field only if it is not already in the list, so each source field appears
			// once.
			if ( aCadre.aListe.IndexOf(aChp) == -1 )
			{
				aCadre.aListe.Add(aChp);
			}
		}
		
		
		private static void AddChpSource([In] ref ReportFieldListHolder aCadre, TmrChamp aChp)
		{
			// Report fields without a direct source fill the list themselves. Source fields are
			// added as they are, and BI fields add their source field. Database-calculated BI
			// fields fill the list themselves. Any other field raises
			// rs_ChampTransformeInterditModSsChargement with the field name.
			if ( (aChp)is TmrChampReport && ((mrChampReport.TmrChampReport)aChp).mrChampSource == null )
			{
				((mrChampReport.TmrChampReport)aChp).RemplirChampSourceUtilise(aCadre.aListe, true, true);
			}
			else if ( aChp.IsChampSource() )
			{
				AddChp(ref aCadre, aChp);
			}
			else if ( ((mrChampBI.TmrChampBI)aChp).mrChampSource != null )
			{
				AddChp(ref aCadre, ((mrChampBI.TmrChampBI)aChp).mrChampSource);
			}
			else if ( ((mrChampBI.TmrChampBI)aChp).CalculType == TCalculType.cBDD )
			{
				((mrChampBI.TmrChampBI)aChp).RemplirChampSourceUtilise(aCadre.aListe, true, true);
			}
			else
			{
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[]{aChp.Nom}));
			}
		}
	}
}
