/*
 * Defines the field of a model and how it is built, valued, expressed in SQL, saved and released.
 * Every owner-based constructor first runs Initialiser for the defaults, then fills the field from
 * a source column, another field, a formula or a bare name. The value getters use the formula
 * object only for tool-calculated fields, and only after CreerFormule has built it; otherwise they
 * fall back to the base field's last-read value. FormuleSQL and the two Remplir methods reach the
 * columns or fields a field depends on through the owning model. Charger and Sauver map each
 * setting to a child node keyed by mrConstante names, and the nested factory exposes every
 * constructor as overridable Create methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrChamp;
using mrComponent;
using mrConstante;
using mrMasque;

namespace mrChampBI
{
	/// <summary>
	/// A field of a model as users see it (and the base of report, dictionary and consolidated
	/// fields): either a column of a source table (mrChampSource), or a value calculated by the
	/// database (CalculType cBDD, TexteFormule in SQL) or by the tool (cInterne, Formule), or a
	/// group that only gathers other fields in the tree (IsGroupe). It carries its SQL name,
	/// aggregation, sort, display mask and the index settings of the warehouse table built from it.
	/// </summary>
	[TUnitName("mrChampBI")]
	public partial class TmrChampBI : TmrChamp
	{
		/// <summary>
		/// The field's SQL name. When a loaded file has none, it is rebuilt from FNom by Syntaxer.
		/// </summary>
		protected internal string FNomSQL;
		/// <summary>
		/// Stored, saved and copied with the field; this class reads it for nothing else.
		/// </summary>
		protected internal bool FIsNomSQLPersonnalise;
		protected internal string FDescription;
		protected internal TQualificationType FQualification;
		protected internal TAgregationType FAgregation;
		protected internal TAgregationFormuleType FAgregationFormule;
		protected internal TTriType FTri;
		protected internal int FNoOrdreTri;
		/// <summary>
		/// Chooses where the value comes from. cInterne sends values through FFormule. cBDD makes
		/// FormuleSQL wrap the model-interpreted FTexteFormule in parentheses. Other kinds read
		/// FmrChampSource or the base field.
		/// </summary>
		protected internal TCalculType FCalculType;
		protected internal bool FIsCalculTotalBD;
		/// <summary>
		/// The formula as written. For cBDD fields it is SQL that the model interprets; for
		/// cInterne fields CreerFormule parses it into FFormule.
		/// </summary>
		protected internal string FTexteFormule;
		/// <summary>
		/// Null until CreerFormule runs. While it is null, even a cInterne field takes its values,
		/// its return type and IsUtilisePreviousRecord from the base field.
		/// </summary>
		protected internal mrFormule.TmrFormule FFormule;
		protected internal bool FIsVisible;
		protected internal bool FIsChecked;
		/// <summary>
		/// A group only gathers fields. It adds no source columns, cannot hold a formula and gets
		/// no default mask on load.
		/// </summary>
		protected internal bool FIsGroupe;
		/// <summary>
		/// The group this field sits under, or null at the top level. NomComplet climbs this chain,
		/// and Supprimer relinks children to it.
		/// </summary>
		protected internal TmrChampBI FGroupeParent;
		/// <summary>
		/// The column this field reads. Liberer only removes this field from the column's
		/// destination list and never frees the column.
		/// </summary>
		protected internal TmrChamp FmrChampSource;
		protected internal TmrChampBI FmrChampBIPere;
		/// <summary>
		/// Created by Initialiser and freed by Liberer; this class only exposes it.
		/// </summary>
		protected internal TmrChampBIList FmrChampBIFilsList;
		/// <summary>
		/// Owned by the field, since SetMasque and Liberer free it. This is why masks taken from
		/// another field or from the shared list are cloned first.
		/// </summary>
		protected internal TmrMasque FmrMasque;
		protected internal bool FIsIndex;
		protected internal string FNomIndex;
		protected internal bool FIsClePrimaire;
		/// <summary>
		/// Initialiser does not set it, so it stays at 0 until AffecterNoLigne is called.
		/// </summary>
		protected internal int FNoLigne;
		/// <summary>
		/// Values listed for the fixed sort modes. Clone copies it through CommaText; Sauver does
		/// not write it.
		/// </summary>
		protected internal TStringList FValeurFixer;
		protected internal bool FIsAfficherElementSansValeur;

		/// <summary>
		/// Forces the static constructor of the mrChampBI unit class to run before this type is
		/// used.
		/// </summary>
		static TmrChampBI()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
		}

		public TmrChampBI(Component aOwner) : base(aOwner)
		{
			Initialiser();
		}

		/// <summary>
		/// Target of the chained constructors below. Their bodies run after Initialiser, so
		/// whatever they set overrides the defaults.
		/// </summary>
		public TmrChampBI(Component aOwner, TmrChampList aList) : base(aOwner, aList)
		{
			Initialiser();
		}

		/// <summary>
		/// A field reading the column aChampSource: it takes the column's name, type and size.
		/// </summary>
		public TmrChampBI(Component aOwner, TmrChampList aList, TmrChamp aChampSource, [Optional, DefaultParameterValue(null)] TmrChampBI aGroupeParent) : this(aOwner, aList)
		{
			// Stored even when null, in which case the field keeps the defaults and gets no mask.
			FmrChampSource = aChampSource;
			FGroupeParent = aGroupeParent;
			if (aChampSource != null)
			{
				FNom = aChampSource.Nom;
				FTypeChamp = aChampSource.TypeChamp;
				FTaille = aChampSource.Taille;
				FDescriptionBDD = aChampSource.FDescriptionBDD;
				// The SQL name is derived from the column's name, not copied from the column's own
				// SQL name.
				FNomSQL = mrCommun.Units.mrCommun.Syntaxer(aChampSource.Nom, 0);
				// The default mask is chosen from the type just copied, and it is cloned because
				// the field frees its own mask.
				FmrMasque = MasqueNatifParDefaut().Clone();
			}
		}

		/// <summary>
		/// A copy of aChampBI: same name, SQL name, type, size, calculation, aggregation, sort and
		/// mask; its source, group and index settings are not copied.
		/// </summary>
		public TmrChampBI(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI) : this(aOwner, aList)
		{
			FNom = aChampBI.Nom;
			FNomSQL = aChampBI.FNomSQL;
			FIsNomSQLPersonnalise = aChampBI.FIsNomSQLPersonnalise;
			FTypeChamp = aChampBI.TypeChamp;
			FTaille = aChampBI.FTaille;
			FDescriptionBDD = aChampBI.FDescriptionBDD;
			FDescription = aChampBI.FDescription;
			FQualification = aChampBI.FQualification;
			// CalculType and TexteFormule are read through their properties. The formula object is
			// not copied, so the copy needs CreerFormule before it can calculate.
			FCalculType = aChampBI.CalculType;
			FTexteFormule = aChampBI.TexteFormule;
			FAgregation = aChampBI.FAgregation;
			FAgregationFormule = aChampBI.FAgregationFormule;
			FIsCalculTotalBD = aChampBI.FIsCalculTotalBD;
			FTri = aChampBI.FTri;
			FNoOrdreTri = aChampBI.FNoOrdreTri;
			FIsVisible = aChampBI.FIsVisible;
			FIsGroupe = aChampBI.FIsGroupe;
			// When the source has no mask, the copy's mask stays null.
			if (aChampBI.mrMasque != null)
				FmrMasque = aChampBI.mrMasque.Clone();
			SetmrTraductionListCommaText(aChampBI.mrTraductionListCommaText);
		}

		/// <summary>
		/// A calculated field.
		/// </summary>
		public TmrChampBI(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType) : this(aOwner, aList)
		{
			// aTaille is a byte, so this form can only give sizes from 0 to 255.
			FNom = aNom;
			FNomSQL = mrCommun.Units.mrCommun.Syntaxer(aNom, 0);
			FTypeChamp = aTypeChamp;
			FTexteFormule = aTexteFormule;
			FTaille = aTaille;
			FCalculType = aCalculType;
			// FCalculType is set by now, but FFormule is still null, so the mask follows
			// aTypeChamp.
			FmrMasque = MasqueNatifParDefaut().Clone();
		}

		/// <summary>
		/// A field known by its name only, in the group aGroupeParent.
		/// </summary>
		public TmrChampBI(Component aOwner, TmrChampList aList, string aNom, [Optional, DefaultParameterValue(null)] TmrChampBI aGroupeParent) : this(aOwner, aList)
		{
			// No type, size or mask is set, so FmrMasque stays null.
			FNom = aNom;
			FNomSQL = mrCommun.Units.mrCommun.Syntaxer(aNom, 0);
			FGroupeParent = aGroupeParent;
		}

		public TmrChampBI(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille) : this(aOwner, aList)
		{
			FNom = aNom;
			FNomSQL = mrCommun.Units.mrCommun.Syntaxer(aNom, 0);
			FTypeChamp = aTypeChamp;
			FTaille = aTaille;
			FmrMasque = MasqueNatifParDefaut().Clone();
		}

		/// <summary>
		/// The TmrList constructors, reached through the base factory, also end in Initialiser.
		/// </summary>
		public TmrChampBI(Component aOwner, TmrList aList) : base(aOwner, aList)
		{
			Initialiser();
		}

		public TmrChampBI(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
			Initialiser();
		}

		public TmrChampBI(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
			Initialiser();
		}

		/// <summary>
		/// Skips Initialiser, so FmrChampBIFilsList and FValeurFixer stay null. Liberer checks both
		/// for null before freeing them.
		/// </summary>
		public TmrChampBI()
		{
		}

		/// <summary>
		/// Sets every setting to its default. The two lists created here are freed in Liberer.
		/// </summary>
		private void Initialiser()
		{
			FNomSQL = "";
			FIsNomSQLPersonnalise = mrConstante.Units.mrConstante.cDefautIsNomSQLPersonnalise;
			FDescription = "";
			// Starts as qDimension, the same value Charger falls back to for an unknown
			// qualification name.
			FQualification = TQualificationType.qDimension;
			FAgregation = mrConstante.Units.mrConstante.cDefautAgregation;
			FAgregationFormule = mrConstante.Units.mrConstante.cDefautAgregationFormule;
			FTri = mrConstante.Units.mrConstante.cDefautTri;
			FNoOrdreTri = mrConstante.Units.mrConstante.cDefautNoOrdreTri;
			FCalculType = mrConstante.Units.mrConstante.cDefautCalculType;
			FIsCalculTotalBD = mrConstante.Units.mrConstante.cDefautIsCalculTotalBD;
			FTexteFormule = "";
			FFormule = null;
			FIsVisible = mrConstante.Units.mrConstante.cDefautIsVisible;
			FIsChecked = false;
			FIsGroupe = mrConstante.Units.mrConstante.cDefautIsGroupe;
			FGroupeParent = null;
			FmrChampSource = null;
			FmrChampBIPere = null;
			FmrChampBIFilsList = new TmrChampBIList();
			FmrMasque = null;
			FIsIndex = mrConstante.Units.mrConstante.cDefautIsIndex;
			FNomIndex = "";
			FIsClePrimaire = mrConstante.Units.mrConstante.cDefautIsClePrimaire;
			FValeurFixer = new TStringList();
			FIsAfficherElementSansValeur = false;
		}

		/// <summary>
		/// Marks the owning model modified, the model being the owner or, for the fields of a
		/// table, the owner's owner.
		/// </summary>
		private void SetIsModified(bool aIsETLAnnuled)
		{
			// Fields of a model are owned by the model; fields of a table are owned by the table,
			// whose owner is the model. Any other owner chain, or no owner, marks nothing.
			if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
				((mrModele.TmrModele)TComponentHelper.get_Owner(this)).SetIsModified(aIsETLAnnuled);
			else if (TComponentHelper.get_Owner(this) != null && TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is mrModele.TmrModele)
				((mrModele.TmrModele)TComponentHelper.get_Owner(TComponentHelper.get_Owner(this))).SetIsModified(aIsETLAnnuled);
		}

		#region Accessors

		protected internal override string GetNomSQL()
		{
			return FNomSQL;
		}

		protected internal override bool GetIsGroupe()
		{
			return FIsGroupe;
		}

		protected internal override bool GetIsVisible()
		{
			return FIsVisible;
		}

		protected internal virtual string GetTexteFormule()
		{
			return FTexteFormule;
		}

		protected internal virtual void SetTexteFormule(string Value)
		{
			// null and empty are treated as equal, so replacing empty text with null marks
			// nothing, although FTexteFormule then holds null.
			if (string.CompareOrdinal(FTexteFormule ?? "", Value ?? "") != 0)
			{
				FTexteFormule = Value;
				// Marks the model modified with true. The built FFormule is not rebuilt here.
				SetIsModified(true);
			}
		}

		protected internal virtual bool GetIsChecked()
		{
			return FIsChecked;
		}

		protected internal virtual void SetAgregation([In] TAgregationType Value)
		{
			// Agregation, CalculType and TexteFormule are the only settings whose change marks the
			// model modified; the other setters store silently.
			if (FAgregation != Value)
			{
				FAgregation = Value;
				SetIsModified(true);
			}
		}

		protected internal virtual void SetMasque([In] TmrMasque Value)
		{
			// Setting the same mask again keeps it; any other value frees the old one. A mask must
			// therefore not be shared with another field.
			if (FmrMasque != null && !object.Equals(FmrMasque, Value))
				FmrMasque.Liberer();
			FmrMasque = Value;
		}

		/// <summary>
		/// The type of the value the field gives: the formula's type for a field calculated by
		/// the tool, otherwise the field's own type.
		/// </summary>
		public virtual TChampType GetTypeChampRetour()
		{
			// Example: a cInterne field typed ftmrTexte whose formula returns ftmrNumerique
			// reports ftmrNumerique once CreerFormule has run, and ftmrTexte before that.
			if (FCalculType == TCalculType.cInterne && FFormule != null)
				return FFormule.TypeRetour;
			return FTypeChamp;
		}

		#endregion

		#region Values

		/// <summary>
		/// With a row cursor, a field calculated by the tool gives its formula's result; every
		/// other field gives the value last read.
		/// </summary>
		public override string GetValeurTexte(TmrNoLigne aNoLigne)
		{
			if (aNoLigne != null && FCalculType == TCalculType.cInterne && FFormule != null)
				return FFormule.ResultatTexte(aNoLigne);
			return base.GetValeurTexte(aNoLigne);
		}

		/// <summary>
		/// Same rule as GetValeurTexte: the formula answers only for cInterne fields, with a built
		/// formula and a non-null row. The typed getters and both null tests must keep this same
		/// condition.
		/// </summary>
		public override double GetValeurNumerique(TmrNoLigne aNoLigne)
		{
			if (aNoLigne != null && FCalculType == TCalculType.cInterne && FFormule != null)
				return FFormule.ResultatNumerique(aNoLigne);
			return base.GetValeurNumerique(aNoLigne);
		}

		public override TDateTime GetValeurDateTime(TmrNoLigne aNoLigne)
		{
			if (aNoLigne != null && FCalculType == TCalculType.cInterne && FFormule != null)
				return FFormule.ResultatDateTime(aNoLigne);
			return base.GetValeurDateTime(aNoLigne);
		}

		public override bool GetValeurBooleen(TmrNoLigne aNoLigne)
		{
			if (aNoLigne != null && FCalculType == TCalculType.cInterne && FFormule != null)
				return FFormule.ResultatBooleen(aNoLigne);
			return base.GetValeurBooleen(aNoLigne);
		}

		public override bool GetIsNull(TmrNoLigne aNoLigne)
		{
			if (aNoLigne != null && FCalculType == TCalculType.cInterne && FFormule != null)
				return FFormule.IsNull(aNoLigne);
			return base.GetIsNull(aNoLigne);
		}

		public override bool GetIsPrecedentNull(TmrNoLigne aNoLigne)
		{
			if (aNoLigne != null && FCalculType == TCalculType.cInterne && FFormule != null)
				return FFormule.IsPrecedentNull(aNoLigne);
			return base.GetIsPrecedentNull(aNoLigne);
		}

		/// <summary>
		/// Sets the row the field's value stands for; -1 before any row is read.
		/// </summary>
		public void AffecterNoLigne(int aNoLigne)
		{
			FNoLigne = aNoLigne;
		}

		#endregion

		#region Formulas

		/// <summary>
		/// A field calculated by the tool (not a group, not a column) can hold a formula.
		/// </summary>
		public virtual bool IsFormulePossible()
		{
			// Needs both the cInterne calculation type and a non-empty text; a cInterne field with
			// an empty formula cannot hold one.
			return !IsGroupe && FCalculType == TCalculType.cInterne && !string.IsNullOrEmpty(GetTexteFormule());
		}

		/// <summary>
		/// The formula text as the formula engine reads it.
		/// </summary>
		public virtual string GetTexteFormuleInterprete()
		{
			// An overridable hook; here it returns the raw text. CreerFormule always builds from
			// this method's result.
			return GetTexteFormule();
		}

		/// <summary>
		/// Builds the formula object from the formula text, replacing the previous one.
		/// </summary>
		public void CreerFormule()
		{
			// Any formula object obtained earlier through Formule is deleted by this call.
			if (FFormule != null)
				FFormule.Supprimer();
			// Built from GetTexteFormuleInterprete, so a subclass overriding that method changes
			// what is parsed.
			FFormule = mrFormule.TmrFormule.ClassConstruireFormule(mrFormule.TmrFormule.FormuleMetaclass.sharedInstance, this, GetTexteFormuleInterprete(), true);
		}

		public override bool GetIsUtilisePreviousRecord()
		{
			// False while no formula is built, whatever the calculation type.
			return FFormule != null && FFormule.IsUtilisePreviousRecord();
		}

		/// <summary>
		/// True when the value is computed by the database from a formula (cBDD).
		/// </summary>
		public override bool IsFormuleSQLCalculed()
		{
			return FCalculType == TCalculType.cBDD;
		}

		/// <summary>
		/// A field of a table (a warehouse table's column) is a source column; a field of a model
		/// or of a report is not.
		/// </summary>
		public override bool IsChampSource()
		{
			return TComponentHelper.get_Owner(this) is mrTable.TmrTable;
		}

		/// <summary>
		/// The SQL expression of the field. In a model read directly from its source: its source
		/// column, or its formula interpreted by the model for a field the database calculates. In
		/// a loading model, whose rows are read from its warehouse table, that table's column. The
		/// aggregation is put around it when asked.
		/// </summary>
		public override string FormuleSQL(bool aIsAvecAgregation, bool aIsFiltreDeleteInsertSuppression, [Optional, DefaultParameterValue(1)] int aFormuleRC_DecalageIndicEnAmont, [Optional, DefaultParameterValue(null)] TCompterCachedEntre aCompterCachedEntre, [Optional, DefaultParameterValue(0)] int aIndex)
		{
			string Result;
			// Null for fields owned by a table or report, which then take the base path.
			mrModele.TmrModele lModele = TComponentHelper.get_Owner(this) as mrModele.TmrModele;
			// Light and loading models, and fields with neither a source nor a cBDD calculation,
			// also take the base expression.
			if (lModele != null && !lModele.IsLight && !lModele.IsChargement && (FmrChampSource != null || FCalculType == TCalculType.cBDD))
			{
				if (FCalculType == TCalculType.cBDD)
					Result = "(" + lModele.InterpreterTexte(this, GetTexteFormule(), aIsFiltreDeleteInsertSuppression) + ")";
				else
					Result = FmrChampSource.FormuleSQL(false, aIsFiltreDeleteInsertSuppression, aFormuleRC_DecalageIndicEnAmont, aCompterCachedEntre, aIndex);
			}
			else
			{
				Result = base.FormuleSQL(false, aIsFiltreDeleteInsertSuppression, aFormuleRC_DecalageIndicEnAmont, aCompterCachedEntre, aIndex);
			}
			if (aIsAvecAgregation)
				Result = ClassAjouterAgregation(TmrChamp.QueryFieldFactory.Instance, Result, FAgregation, false);
			return Result;
		}

		/// <summary>
		/// Adds to aChampList, once each, the source columns this field reads: its own source, or
		/// the columns named in its formula. With aIsExclureAgreged an aggregated field adds
		/// nothing; with aIsPourTable only columns of tables are kept.
		/// </summary>
		public virtual void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsExclureAgreged, bool aIsPourTable)
		{
			int i;
			TmrChampList lListe;
			mrModele.TmrModele lModele;
			// Groups add nothing. With aIsExclureAgreged, neither does any field whose aggregation
			// is not aAucune.
			if (IsGroupe || (aIsExclureAgreged && FAgregation != TAgregationType.aAucune))
				return;
			if (FmrChampSource != null)
			{
				// IndexOf keeps each column once, even when several fields read it.
				if (aChampList.IndexOf(FmrChampSource) == -1)
					aChampList.Add(FmrChampSource);
			}
			else if (!string.IsNullOrEmpty(GetTexteFormule()))
			{
				lModele = TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				// A formula field outside a model cannot resolve the names in its formula, so it
				// adds nothing.
				if (lModele == null)
					return;
				lListe = new TmrChampList();
				try
				{
					lModele.RetrouverChampDansFormule(lListe, GetTexteFormule());
					for (i = 0; i <= lListe.Count - 1; i++)
					{
						// Source columns are added directly. Other fields are descended into
						// recursively, so a formula built on another formula reaches the columns
						// under both. A field naming itself is skipped, which stops that
						// recursion.
						if (lListe[i].IsChampSource())
						{
							if (aChampList.IndexOf(lListe[i]) == -1)
								aChampList.Add(lListe[i]);
						}
						else if (!object.Equals(lListe[i], this))
						{
							((TmrChampBI)lListe[i]).RemplirChampSourceUtilise(aChampList, aIsExclureAgreged, aIsPourTable);
						}
					}
				}
				finally
				{
					// The temporary list is freed even when resolving the formula throws.
					lListe.Free();
				}
			}
		}

		#endregion

		#region Loading and saving

		/// <summary>
		/// Reads a node written by Sauver. The source column is found by its table's alias and its
		/// SQL name among the owning model's tables; the group by name among the fields read
		/// before it.
		/// </summary>
		public override void Charger([In] IXMLNode aXMLNode)
		{
			string s;
			string lAlias;
			int i;
			mrModele.TmrModele lModele;
			// The base reads the common keys first.
			base.Charger(aXMLNode);
			FNomSQL = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNomSQL].Text;
			// When the file has no SQL name, one is rebuilt from the name the base has just read.
			if (string.IsNullOrEmpty(FNomSQL))
				FNomSQL = mrCommun.Units.mrCommun.Syntaxer(FNom, 0);
			FIsNomSQLPersonnalise = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsNomSQLPersonnalise].Text, mrConstante.Units.mrConstante.cDefautIsNomSQLPersonnalise, false);
			FDescription = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDescription].Text;
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleQualification].Text;
			// Empty text keeps the Initialiser default; an unknown name falls back to qDimension.
			if (!string.IsNullOrEmpty(s))
			{
				try { FQualification = (TQualificationType)(byte)TypInfo.GetEnumValue(typeof(TQualificationType), s); }
				catch (Exception) { FQualification = TQualificationType.qDimension; }
			}
			// Text that is not a boolean gives the mrConstante default.
			FIsGroupe = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsGroupe].Text, mrConstante.Units.mrConstante.cDefautIsGroupe, false);
			FIsVisible = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsVisible].Text, mrConstante.Units.mrConstante.cDefautIsVisible, false);
			FIsIndex = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsIndex].Text, mrConstante.Units.mrConstante.cDefautIsIndex, false);
			FNomIndex = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNomIndex].Text;
			FIsClePrimaire = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsClePrimaire].Text, mrConstante.Units.mrConstante.cDefautIsClePrimaire, false);
			FIsCalculTotalBD = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsCalulTotalBD].Text, mrConstante.Units.mrConstante.cDefautIsCalculTotalBD, false);
			// A non-numeric order gives cDefautNoOrdreTri.
			FNoOrdreTri = SysUtils.StrToIntDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNoOrdreTri].Text, mrConstante.Units.mrConstante.cDefautNoOrdreTri);
			// Only the text is loaded. FFormule is untouched, so CreerFormule must run before
			// calculated values are read.
			FTexteFormule = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleFormule].Text;
			// An unreadable enumeration name keeps the default.
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAgregation].Text;
			if (!string.IsNullOrEmpty(s))
			{
				try { FAgregation = (TAgregationType)(byte)TypInfo.GetEnumValue(typeof(TAgregationType), s); }
				catch (Exception) { FAgregation = mrConstante.Units.mrConstante.cDefautAgregation; }
			}
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTri].Text;
			if (!string.IsNullOrEmpty(s))
			{
				try { FTri = (TTriType)(byte)TypInfo.GetEnumValue(typeof(TTriType), s); }
				catch (Exception) { FTri = mrConstante.Units.mrConstante.cDefautTri; }
			}
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleCalculType].Text;
			if (!string.IsNullOrEmpty(s))
			{
				try { FCalculType = (TCalculType)(byte)TypInfo.GetEnumValue(typeof(TCalculType), s); }
				catch (Exception) { FCalculType = mrConstante.Units.mrConstante.cDefautCalculType; }
			}
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAgregationFormule].Text;
			if (!string.IsNullOrEmpty(s))
			{
				try { FAgregationFormule = (TAgregationFormuleType)(byte)TypInfo.GetEnumValue(typeof(TAgregationFormuleType), s); }
				catch (Exception) { FAgregationFormule = mrConstante.Units.mrConstante.cDefautAgregationFormule; }
			}
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleMasque].Text;
			// FIsGroupe and FCalculType are read above, so this test sees the loaded values. The
			// stored native mask is rebuilt with its local translation. Without one, non-groups
			// get their type's default mask and groups keep none.
			if (!string.IsNullOrEmpty(s))
				FmrMasque = TmrMasque.ClassCreerMasque(TmrMasque.TmrMasqueFactory.Instance, s, TmrMasque.ClassTraduireNatifLocal(TmrMasque.TmrMasqueFactory.Instance, null, s));
			else if (!FIsGroupe)
				FmrMasque = MasqueNatifParDefaut().Clone();
			// Null for fields loaded under a table or report, which then get no group and no
			// source.
			lModele = TComponentHelper.get_Owner(this) as mrModele.TmrModele;
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleGroupeParent].Text;
			// Needs both a name and a model owner; otherwise FGroupeParent keeps its current
			// value.
			if (!string.IsNullOrEmpty(s) && lModele != null)
				FGroupeParent = lModele.mrChampBIList.GetByNomSQL(s, false, true);
			// A light model has no tables: its fields keep no source.
			s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cClemrChampSource].Text;
			lAlias = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cClemrTableSource].Text;
			if (!string.IsNullOrEmpty(s) && lModele != null && !lModele.IsLight)
			{
				// Tables are matched by alias with an ordinal, case-sensitive comparison, and the
				// first match ends the search. An alias with no matching table keeps the previous
				// source, which is null for a new field.
				for (i = 0; i <= lModele.mrTableList.Count - 1; i++)
				{
					if (string.CompareOrdinal(lModele.mrTableList[i].Alias, lAlias) == 0)
					{
						FmrChampSource = lModele.mrTableList[i].mrChampList.GetByNomSQL(s, true, false);
						break;
					}
				}
			}
			// Translations are read last.
			ChargerTraduction(aXMLNode);
		}

		private void ChargerTraduction(IXMLNode aXMLNode)
		{
			int i;
			IXMLNode lNoeud;
			// Without a translation node, the current list is kept unchanged.
			if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleTraduction) == -1)
				return;
			lNoeud = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTraduction];
			// The list is cleared only when the node exists, then refilled with name=value pairs.
			FmrTraductionList.Clear();
			for (i = 0; i <= lNoeud.ChildNodes.Count - 1; i++)
			{
				// Each child's Id and Valeur become one entry; a repeated Id overwrites the
				// earlier value.
				FmrTraductionList.set_Values(OleVariantHelper.op_Implicit(lNoeud.ChildNodes[i][mrConstante.Units.mrConstante.cCleId]), OleVariantHelper.op_Implicit(lNoeud.ChildNodes[i][mrConstante.Units.mrConstante.cCleValeur]));
			}
		}

		/// <summary>
		/// Writes the field as Charger reads it; returns the field's node.
		/// </summary>
		public override IXMLNode Sauver(IXMLNode aXMLNode)
		{
			int i;
			IXMLNode lNoeud;
			// The base writes its node and returns it, and each setting is added as a child of
			// that node.
			IXMLNode Result = base.Sauver(aXMLNode);
			Result.AddChild(mrConstante.Units.mrConstante.cCleNomSQL, -1).Text = FNomSQL;
			Result.AddChild(mrConstante.Units.mrConstante.cCleIsNomSQLPersonnalise, -1).Text = SysUtils.BoolToStr(FIsNomSQLPersonnalise, true);
			Result.AddChild(mrConstante.Units.mrConstante.cCleDescription, -1).Text = FDescription;
			// Enumerations are written by name, which is how Charger's GetEnumValue reads them
			// back.
			Result.AddChild(mrConstante.Units.mrConstante.cCleQualification, -1).Text = TypInfo.GetEnumName(typeof(TQualificationType), (int)FQualification);
			Result.AddChild(mrConstante.Units.mrConstante.cCleIsGroupe, -1).Text = SysUtils.BoolToStr(FIsGroupe, true);
			Result.AddChild(mrConstante.Units.mrConstante.cCleIsVisible, -1).Text = SysUtils.BoolToStr(FIsVisible, true);
			Result.AddChild(mrConstante.Units.mrConstante.cCleIsIndex, -1).Text = SysUtils.BoolToStr(FIsIndex, true);
			Result.AddChild(mrConstante.Units.mrConstante.cCleNomIndex, -1).Text = FNomIndex;
			Result.AddChild(mrConstante.Units.mrConstante.cCleIsClePrimaire, -1).Text = SysUtils.BoolToStr(FIsClePrimaire, true);
			Result.AddChild(mrConstante.Units.mrConstante.cCleIsCalulTotalBD, -1).Text = SysUtils.BoolToStr(FIsCalculTotalBD, true);
			Result.AddChild(mrConstante.Units.mrConstante.cCleNoOrdreTri, -1).Text = SysUtils.IntToStr(FNoOrdreTri);
			Result.AddChild(mrConstante.Units.mrConstante.cCleFormule, -1).Text = FTexteFormule;
			Result.AddChild(mrConstante.Units.mrConstante.cCleAgregation, -1).Text = TypInfo.GetEnumName(typeof(TAgregationType), (int)FAgregation);
			Result.AddChild(mrConstante.Units.mrConstante.cCleTri, -1).Text = TypInfo.GetEnumName(typeof(TTriType), (int)FTri);
			Result.AddChild(mrConstante.Units.mrConstante.cCleCalculType, -1).Text = TypInfo.GetEnumName(typeof(TCalculType), (int)FCalculType);
			Result.AddChild(mrConstante.Units.mrConstante.cCleAgregationFormule, -1).Text = TypInfo.GetEnumName(typeof(TAgregationFormuleType), (int)FAgregationFormule);
			if (FmrMasque != null)
				Result.AddChild(mrConstante.Units.mrConstante.cCleMasque, -1).Text = FmrMasque.MasqueNatif;
			if (FGroupeParent != null)
				Result.AddChild(mrConstante.Units.mrConstante.cCleGroupeParent, -1).Text = FGroupeParent.NomSQL;
			// A source is written only when a table owns it, as the table alias and the column's
			// SQL name; sources with any other owner are not saved.
			if (FmrChampSource != null && TComponentHelper.get_Owner(FmrChampSource) is mrTable.TmrTable)
			{
				Result.AddChild(mrConstante.Units.mrConstante.cClemrTableSource, -1).Text = ((mrTable.TmrTable)TComponentHelper.get_Owner(FmrChampSource)).Alias;
				Result.AddChild(mrConstante.Units.mrConstante.cClemrChampSource, -1).Text = FmrChampSource.NomSQL;
			}
			// Translations are written only when present, each as a child with Id and Valeur.
			if (FmrTraductionList.Count > 0)
			{
				lNoeud = Result.AddChild(mrConstante.Units.mrConstante.cCleTraduction, -1);
				for (i = 0; i <= FmrTraductionList.Count - 1; i++)
				{
					IXMLNode lTraduction = lNoeud.AddChild(mrConstante.Units.mrConstante.cCleTraduction, -1);
					lTraduction[mrConstante.Units.mrConstante.cCleId] = FmrTraductionList.get_Names(i);
					lTraduction[mrConstante.Units.mrConstante.cCleValeur] = FmrTraductionList.get_ValueFromIndex(i);
				}
			}
			return Result;
		}

		#endregion

		#region Life

		public override TmrComponent Clone(Component aNouvelOwner, string aNom)
		{
			// The base clone creates the copy, and this class's own settings are then copied onto
			// it.
			TmrChampBI Result = (TmrChampBI)base.Clone(aNouvelOwner, aNom);
			Result.FNomSQL = FNomSQL;
			Result.FIsNomSQLPersonnalise = FIsNomSQLPersonnalise;
			Result.FDescription = FDescription;
			Result.FQualification = FQualification;
			Result.FAgregation = FAgregation;
			Result.FAgregationFormule = FAgregationFormule;
			Result.FTri = FTri;
			Result.FNoOrdreTri = FNoOrdreTri;
			Result.FCalculType = FCalculType;
			Result.FIsCalculTotalBD = FIsCalculTotalBD;
			Result.FTexteFormule = FTexteFormule;
			Result.FIsVisible = FIsVisible;
			Result.FIsChecked = FIsChecked;
			Result.FIsGroupe = FIsGroupe;
			// Group and source are shared references: the clone points at the same parent and the
			// same column.
			Result.FGroupeParent = FGroupeParent;
			Result.FmrChampSource = FmrChampSource;
			Result.FIsIndex = FIsIndex;
			Result.FNomIndex = FNomIndex;
			Result.FIsClePrimaire = FIsClePrimaire;
			// Copied as text through CommaText, so the two lists stay separate.
			Result.FValeurFixer.CommaText = FValeurFixer.CommaText;
			Result.FIsAfficherElementSansValeur = FIsAfficherElementSansValeur;
			// The mask is cloned and set through SetMasque, which frees any other mask the copy
			// already held.
			if (FmrMasque != null)
				Result.SetMasque(FmrMasque.Clone());
			// FFormule, the parent and child links, and FNoLigne are not copied.
			return Result;
		}

		/// <summary>
		/// Leaves the destination list of its source, then frees its formula, mask and the list
		/// of its children before the base release.
		/// </summary>
		public override void Liberer()
		{
			// The source is only detached from, never freed.
			if (FmrChampSource != null && FmrChampSource.mrChampDestList != null)
				FmrChampSource.mrChampDestList.Remove(this);
			if (FFormule != null)
			{
				// Each owned object is freed and its field set to null, so a second call finds
				// nothing left to free.
				FFormule.Liberer();
				FFormule = null;
			}
			if (FmrMasque != null)
			{
				FmrMasque.Liberer();
				FmrMasque = null;
			}
			if (FmrChampBIFilsList != null)
			{
				FmrChampBIFilsList.Free();
				FmrChampBIFilsList = null;
			}
			if (FValeurFixer != null)
			{
				FValeurFixer.Free();
				FValeurFixer = null;
			}
			// The base release runs last, after the owned objects are gone.
			base.Liberer();
		}

		/// <summary>
		/// Takes the field out of its model's list, of the groups it heads and of the formulas that
		/// name it, then deletes it.
		/// </summary>
		public override void Supprimer()
		{
			int i;
			// Only a field owned by a model has a model list to leave; any other field goes
			// straight to the base deletion.
			if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
			{
				mrModele.TmrModele lModele = (mrModele.TmrModele)TComponentHelper.get_Owner(this);
				if (lModele.mrChampBIList != null)
				{
					for (i = 0; i <= lModele.mrChampBIList.Count - 1; i++)
					{
						// Children of this group move up to this group's own parent, so the tree
						// keeps them. For example, deleting B in A/B/C leaves C under A.
						if (object.Equals(lModele.mrChampBIList[i].GroupeParent, this))
							lModele.mrChampBIList[i].FGroupeParent = FGroupeParent;
					}
					// Removed from the list before RepercuterFormule, which receives the deleted
					// field to update the formulas that named it.
					lModele.mrChampBIList.Remove(this);
					lModele.mrChampBIList.RepercuterFormule(this);
				}
			}
			// The base deletion runs after the model has been updated.
			base.Supprimer();
		}

		#endregion

		#region Masks, names

		/// <summary>
		/// The standard display mask of the field's type.
		/// </summary>
		public TmrMasque MasqueNatifParDefaut()
		{
			string lMasqueNatif;
			TmrMasque Result;
			// The switch uses the return type, so for a cInterne field with a built formula the
			// mask follows the formula's type.
			switch (GetTypeChampRetour())
			{
				case TChampType.ftmrNumerique:
					lMasqueNatif = mrConstante.Units.mrConstante.cMasqueNumerique;
					break;
				case TChampType.ftmrDateTime:
					lMasqueNatif = mrConstante.Units.mrConstante.cMasqueDateHeure;
					break;
				case TChampType.ftmrDate:
					lMasqueNatif = mrConstante.Units.mrConstante.cMasqueDateCourte;
					break;
				case TChampType.ftmrTime:
					lMasqueNatif = mrConstante.Units.mrConstante.cMasqueHeureCourte;
					break;
				case TChampType.ftmrTexte:
					lMasqueNatif = mrConstante.Units.mrConstante.cMasqueTexte;
					break;
				default:
					lMasqueNatif = mrConstante.Units.mrConstante.cMasqueStandard;
					break;
			}
			Result = null;
			// The shared mask list is tried first. A mask found there is returned as is, so
			// callers clone it before keeping it.
			if (global::mrMasque.Units.mrMasque.mrMasqueList != null)
				Result = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(lMasqueNatif);
			if (Result == null)
				Result = new TmrMasque(lMasqueNatif, lMasqueNatif);
			return Result;
		}

		/// <summary>
		/// Adds to aChampList, once each, every field this field's value depends on: through its
		/// formula, or, with IsDescendDansChampBDD, the fields named in the SQL formula of a field
		/// the database calculates, and theirs in turn.
		/// </summary>
		public void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			int i;
			TmrChampList lListe;
			mrModele.TmrModele lModele;
			// A built formula takes precedence and fills the list itself; the SQL branch is tried
			// only when FFormule is null.
			if (FFormule != null)
			{
				FFormule.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
			}
			else if (IsDescendDansChampBDD && FCalculType == TCalculType.cBDD && !string.IsNullOrEmpty(GetTexteFormule()))
			{
				// The SQL formula is read only for a cBDD field with text, and only when asked to
				// descend; any other field adds nothing.
				lModele = TComponentHelper.get_Owner(this) as mrModele.TmrModele;
				if (lModele == null)
					return;
				lListe = new TmrChampList();
				try
				{
					lModele.RetrouverChampDansFormule(lListe, GetTexteFormule());
					for (i = 0; i <= lListe.Count - 1; i++)
					{
						// A field already listed is neither added again nor descended into, which
						// also ends loops between fields that name each other.
						if (aChampList.IndexOf(lListe[i]) == -1)
						{
							aChampList.Add(lListe[i]);
							// Only TmrChampBI fields are descended into; any other field named by
							// the formula is added but not followed.
							if (lListe[i] is TmrChampBI)
								((TmrChampBI)lListe[i]).RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
						}
					}
				}
				finally
				{
					lListe.Free();
				}
			}
		}

		/// <summary>
		/// True when a field of the owning model belongs to this group.
		/// </summary>
		public bool GroupeHasElement()
		{
			int i;
			// Only the owning model's flat list is searched; outside a model the answer is false.
			mrModele.TmrModele lModele = TComponentHelper.get_Owner(this) as mrModele.TmrModele;
			if (lModele != null && lModele.mrChampBIList != null)
			{
				for (i = 0; i <= lModele.mrChampBIList.Count - 1; i++)
				{
					// Looks at direct children only, and the search stops at the first one found.
					if (object.Equals(lModele.mrChampBIList[i].GroupeParent, this))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The field's name with the names of the groups above it, "Group/Field".
		/// </summary>
		public string NomComplet()
		{
			// Builds from the root down by recursing to the top first. For C under B under A, the
			// result is A/B/C.
			if (FGroupeParent == null)
				return Nom;
			return FGroupeParent.NomComplet() + "/" + Nom;
		}

		/// <summary>
		/// An index name not used yet: the table prefix followed by a number, not in aIndexList.
		/// </summary>
		[TMethod(4)]
		public static string ClassNouveauNomIndex(ChampBIFactoryBase Self, string aPrefixe, TStringList aIndexList)
		{
			// Numbering starts at 1 and counts up. For example, prefix IX_ with IX_1 and IX_2
			// already listed gives IX_3.
			int i = 1;
			string Result = aPrefixe + SysUtils.IntToStr(i);
			while (aIndexList.IndexOf(Result) != -1)
			{
				i++;
				Result = aPrefixe + SysUtils.IntToStr(i);
			}
			return Result;
		}

		#endregion

		#region Properties

		[Browsable(true)]
		public bool IsNomSQLPersonnalise
		{
			get { return FIsNomSQLPersonnalise; }
			set { FIsNomSQLPersonnalise = value; }
		}

		[Browsable(true)]
		public string Description
		{
			get { return FDescription; }
			set { FDescription = value; }
		}

		[Browsable(true)]
		public TQualificationType Qualification
		{
			get { return FQualification; }
			set { FQualification = value; }
		}

		[Browsable(true)]
		public TAgregationType Agregation
		{
			get { return FAgregation; }
			// Goes through SetAgregation, so a change marks the model modified.
			set { SetAgregation(value); }
		}

		[Browsable(true)]
		public TAgregationFormuleType AgregationFormule
		{
			get { return FAgregationFormule; }
			set { FAgregationFormule = value; }
		}

		[Browsable(true)]
		public TTriType Tri
		{
			get { return FTri; }
			set { FTri = value; }
		}

		[Browsable(true)]
		public int NoOrdreTri
		{
			get { return FNoOrdreTri; }
			set { FNoOrdreTri = value; }
		}

		[Browsable(true)]
		public TCalculType CalculType
		{
			get { return FCalculType; }
			set
			{
				// A change of calculation type marks the model modified and keeps FFormule as it
				// is.
				if (FCalculType != value)
				{
					FCalculType = value;
					SetIsModified(true);
				}
			}
		}

		[Browsable(true)]
		public bool IsCalculTotalBD
		{
			get { return FIsCalculTotalBD; }
			set { FIsCalculTotalBD = value; }
		}

		[Browsable(true)]
		public string TexteFormule
		{
			get { return GetTexteFormule(); }
			// Goes through SetTexteFormule, which marks the model modified on change.
			set { SetTexteFormule(value); }
		}

		[Browsable(false)]
		public mrFormule.TmrFormule Formule
		{
			get { return FFormule; }
			// The setter stores the object as given and frees nothing; Liberer later frees
			// whatever it holds.
			set { FFormule = value; }
		}

		[Browsable(true)]
		public TChampType TypeChampRetour
		{
			get { return GetTypeChampRetour(); }
		}

		[Browsable(true)]
		public new string NomSQL
		{
			get { return GetNomSQL(); }
			// Sets the SQL name directly and leaves IsNomSQLPersonnalise unchanged.
			set { FNomSQL = value; }
		}

		/// <summary>
		/// The sort mode; one of the fixed modes (tFixeSansAjout to tFixeAjoutFin) orders the
		/// values as listed in ValeurFixer.
		/// </summary>
		[Browsable(true)]
		public TTriType Fixer
		{
			get { return FTri; }
		}

		[Browsable(false)]
		public TStringList ValeurFixer
		{
			get { return FValeurFixer; }
		}

		[Browsable(true)]
		public bool IsAfficherElementSansValeur
		{
			get { return FIsAfficherElementSansValeur; }
			set { FIsAfficherElementSansValeur = value; }
		}

		[Browsable(true)]
		public new bool IsVisible
		{
			get { return GetIsVisible(); }
			set { FIsVisible = value; }
		}

		[Browsable(true)]
		public bool IsChecked
		{
			get { return GetIsChecked(); }
			set { FIsChecked = value; }
		}

		[Browsable(false)]
		public TmrChampBI GroupeParent
		{
			get { return FGroupeParent; }
			// A plain setter; the model is not marked modified.
			set { FGroupeParent = value; }
		}

		[Browsable(false)]
		public TmrChamp mrChampSource
		{
			get { return FmrChampSource; }
			set { FmrChampSource = value; }
		}

		[Browsable(false)]
		public TmrChampBI mrChampBIPere
		{
			get { return FmrChampBIPere; }
			set { FmrChampBIPere = value; }
		}

		[Browsable(false)]
		public TmrChampBIList mrChampBIFilsList
		{
			get { return FmrChampBIFilsList; }
		}

		[Browsable(false)]
		public TmrMasque mrMasque
		{
			get { return FmrMasque; }
			// Goes through SetMasque, so the field takes ownership of the given mask and frees the
			// one it replaces.
			set { SetMasque(value); }
		}

		[Browsable(true)]
		public bool IsIndex
		{
			get { return FIsIndex; }
			set { FIsIndex = value; }
		}

		[Browsable(true)]
		public string NomIndex
		{
			get { return FNomIndex; }
			set { FNomIndex = value; }
		}

		[Browsable(true)]
		public bool IsClePrimaire
		{
			get { return FIsClePrimaire; }
			set { FIsClePrimaire = value; }
		}

		#endregion

		[CLSCompliant(false), ComVisible(false)]
		public partial class ChampBIFactoryBase : TmrChamp.QueryFieldFactory
		{
			/// <summary>
			/// The shared factory, built in the static constructor below.
			/// </summary>
			public static ChampBIFactoryBase champBIFactoryBase;
			public static ChampBIFactoryBase SharedInstance => champBIFactoryBase;

			public ChampBIFactoryBase()
			{
				// Produces TmrChampBI and names the base field factory as its parent class.
				FInstanceTypeHandle = typeof(TmrChampBI).TypeHandle;
				FClassParent = TmrChamp.QueryFieldFactory.Instance;
			}

			static ChampBIFactoryBase()
			{
				// The shared instance is created before TmrChampBI's static constructor is forced
				// to run.
				champBIFactoryBase = new TmrChampBI.ChampBIFactoryBase();
				RuntimeHelpers.RunClassConstructor(typeof(TmrChampBI).TypeHandle);
			}

			public override object CreateInstance(Component aOwner)
			{
				// Every CreateInstance overload forwards to the Create with the same parameters.
				// Overriding one Create therefore changes what the matching CreateInstance builds.
				return Create(aOwner);
			}

			public virtual object CreateInstance(Component aOwner, TmrChampList aList)
			{
				return Create(aOwner, aList);
			}

			public virtual object CreateInstance(Component aOwner, TmrChampList aList, TmrChamp aChampSource, [Optional, DefaultParameterValue(null)] TmrChampBI aGroupeParent)
			{
				return Create(aOwner, aList, aChampSource, aGroupeParent);
			}

			public virtual object CreateInstance(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI)
			{
				return Create(aOwner, aList, aChampBI);
			}

			public virtual object CreateInstance(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType)
			{
				return Create(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType);
			}

			public virtual object CreateInstance(Component aOwner, TmrChampList aList, string aNom, [Optional, DefaultParameterValue(null)] TmrChampBI aGroupeParent)
			{
				return Create(aOwner, aList, aNom, aGroupeParent);
			}

			public virtual object CreateInstance(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
			{
				return Create(aOwner, aList, aNom, aTypeChamp, aTaille);
			}

			public override object CreateInstance(Component aOwner, TmrList aList)
			{
				// The TmrList overloads override the base factory's, so callers of the base
				// factory also get TmrChampBI fields.
				return Create(aOwner, aList);
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
			{
				return Create(aOwner, aList, aNom);
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				return Create(aOwner, aList, aNom, aTraductionListCommaText);
			}

			public override object CreateInstance()
			{
				return Create();
			}

			// The same constructors under the name the report field's factory overrides.
			public virtual object Create(Component aOwner)
			{
				// Each Create calls the constructor with the same parameters and adds no setup of
				// its own.
				return new TmrChampBI(aOwner);
			}

			public virtual object Create(Component aOwner, TmrChampList aList)
			{
				return new TmrChampBI(aOwner, aList);
			}

			public virtual object Create(Component aOwner, TmrChampList aList, TmrChamp aChampSource, [Optional, DefaultParameterValue(null)] TmrChampBI aGroupeParent)
			{
				return new TmrChampBI(aOwner, aList, aChampSource, aGroupeParent);
			}

			public virtual object Create(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI)
			{
				return new TmrChampBI(aOwner, aList, aChampBI);
			}

			public virtual object Create(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType)
			{
				return new TmrChampBI(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType);
			}

			public virtual object Create(Component aOwner, TmrChampList aList, string aNom, [Optional, DefaultParameterValue(null)] TmrChampBI aGroupeParent)
			{
				return new TmrChampBI(aOwner, aList, aNom, aGroupeParent);
			}

			public virtual object Create(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
			{
				return new TmrChampBI(aOwner, aList, aNom, aTypeChamp, aTaille);
			}

			public virtual object Create(Component aOwner, TmrList aList)
			{
				return new TmrChampBI(aOwner, aList);
			}

			public virtual object Create(Component aOwner, TmrList aList, string aNom)
			{
				return new TmrChampBI(aOwner, aList, aNom);
			}

			public virtual object Create(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				return new TmrChampBI(aOwner, aList, aNom, aTraductionListCommaText);
			}

			public virtual object Create()
			{
				return new TmrChampBI();
			}
		}
	}
}
