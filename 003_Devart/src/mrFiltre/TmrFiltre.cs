/*
 * Holds one filter condition of a model: the filtered field, an operator, an aggregation, and
 * either literal values (Valeur1 and, for ranges, Valeur2) or one or two comparison fields, plus
 * optional free text used instead of the generated condition. The same state is written and read
 * in two forms: XML nodes (Sauver/Charger) and a comma-separated name=value string
 * (Commentaire/ChargerViaCommentaire). IsBonPourSQL decides whether the condition can be sent to
 * the database. When it can, SQL renders it as a WHERE/HAVING fragment. When it cannot,
 * ResultatFiltre evaluates it on one loaded row. Loading needs the owner chain (model, table,
 * project) in place first, because fields, tables and the connection are all found through the
 * owners.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrModele;
using mrTable;
using mrChamp;
using mrChampBI;
using mrOwnerFiltre;
using mrModeleFichier;
using mrFiltreUtilisateur;
using mrProjet;
using mrConnexion;
using mrConstante;
using mrCommun;
using mrResourceString;
using DelphiSystem = Elrevia.Delphi.Units.System;


namespace mrFiltre
{

/// <summary>
/// A filter on a single field. Its settings live in the protected fields below; the setters raise
/// the modified flag and most other methods only read them.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("mrFiltre")]
public class TmrFiltre : TmrFiltreGeneral
{
	/// <summary>
	/// The filtered field. SQL, ResultatFiltre and GetTexteAfficher read it, and GetModele and
	/// GetConnexion fall back on its owner when the filter's own owner is not a model.
	/// </summary>
	protected internal TmrChamp FmrChamp;
	/// <summary>
	/// First comparison field, used only when FChoix is cChamp. SetChoix clears it when the choice
	/// moves away from cChamp.
	/// </summary>
	protected internal TmrChamp FmrChampDest1;
	/// <summary>
	/// Second comparison field, read only for the two "between" operators under cChamp. It supplies
	/// the upper bound.
	/// </summary>
	protected internal TmrChamp FmrChampDest2;
	protected internal TChoixType FChoix;
	protected internal TFiltreOperateurType FOperateur;
	protected internal TAgregationType FAgregation;
	/// <summary>
	/// Literal values, created sorted with duplicates ignored and case-sensitive. Index 0 is
	/// therefore the smallest string, not the first one entered: setting CommaText to "b,a,a" gives
	/// the list "a","b". Equal/different use every entry. The ordering and range operators use only
	/// index 0.
	/// </summary>
	protected internal TStringList FValeur1;
	/// <summary>
	/// Upper bound for opComprisEntre and opNonComprisEntre when FChoix is a value choice. It may
	/// also hold one of the date keywords that TraiterAccolades expands.
	/// </summary>
	protected internal string FValeur2;
	protected internal bool FIsActif;
	/// <summary>
	/// When true, rows whose field is NULL also satisfy the condition. SQL and GetTexteAfficher add
	/// an "IS NULL" alternative, and ResultatFiltre uses it for NULL rows under opDifferentDe.
	/// </summary>
	protected internal bool FIsAvecEmpty;
	/// <summary>
	/// When false, FTexte is used as-is as the whole condition, and the field/operator/value
	/// settings play no part in SQL or display text.
	/// </summary>
	protected internal bool FIsTexteAutomatique;
	protected internal string FTexte;
	protected internal bool FIsTenirComptePrecedent;
	/// <summary>
	/// Passed negated as the last argument of every FormaterValeur call in SQL. It also exempts the
	/// filter from the preceding-filter rule in IsBonPourSQL.
	/// </summary>
	protected internal bool FIsFiltreRechercher;
	protected internal string FTexteRecherche;
	protected internal bool FIsToujoursAppliqued;

	/// <summary>
	/// Each setter below assigns the field only when the new value differs. It then calls
	/// SetIsModified, so assigning the current value leaves the modified state untouched.
	/// </summary>
	internal void SetmrChamp([System.Runtime.InteropServices.In] TmrChamp Value)
	{
		if (!Object.Equals(FmrChamp,Value))
		{
			FmrChamp = Value;
			SetIsModified(true);
		}
	}
	
	internal void SetIsActif([System.Runtime.InteropServices.In] bool Value)
	{
		if (FIsActif != Value)
		{
			FIsActif = Value;
			SetIsModified(true);
		}
	}
	
	internal void SetAgregation([System.Runtime.InteropServices.In] TAgregationType Value)
	{
		if (FAgregation != Value)
		{
			FAgregation = Value;
			SetIsModified(true);
		}
	}
	
	internal void SetOperateur([System.Runtime.InteropServices.In] TFiltreOperateurType Value)
	{
		if (FOperateur != Value)
		{
			FOperateur = Value;
			SetIsModified(true);
		}
	}
	
	internal void SetValeur2([System.Runtime.InteropServices.In] string Value)
	{
		// ComparerTexte treats null as "", so changing Valeur2 from null to "" counts as no change
		// and does not mark the filter modified.
		if (ComparerTexte(FValeur2,Value) != 0)
		{
			FValeur2 = Value;
			SetIsModified(true);
		}
	}
	
	/// <summary>
	/// Leaving the cChamp choice drops both comparison fields. Switching back to cChamp later
	/// therefore starts with null comparison fields, and they must be set again.
	/// </summary>
	internal void SetChoix([System.Runtime.InteropServices.In] TChoixType Value)
	{
		if (FChoix != Value)
		{
			FChoix = Value;
			SetIsModified(true);
			if (FChoix != TChoixType.cChamp)
			{
				FmrChampDest1 = null;
				FmrChampDest2 = null;
			}
		}
	}
	
	/// <summary>
	/// Follows the same change-only pattern as the other setters, but hands false to SetIsModified
	/// rather than true.
	/// </summary>
	internal void SetIsToujoursAppliqued([System.Runtime.InteropServices.In] bool Value)
	{
		if (FIsToujoursAppliqued != Value)
		{
			FIsToujoursAppliqued = Value;
			SetIsModified(false);
		}
	}

	/// <summary>
	/// IsActif reads through this override, so subclasses may add conditions on top of the stored
	/// flag.
	/// </summary>
	protected internal override bool GetIsActif()
	{
		bool Result;
		Result = FIsActif;
		return Result;
	}

	protected internal virtual TAgregationType GetAgregation()
	{
		TAgregationType Result = FAgregation;
		return Result;
	}
	
	/// <summary>
	/// Returns true when every source field this filter reads belongs to a table in the given list.
	/// It gathers the source fields of the main field, plus the comparison fields under cChamp (the
	/// second one only for "between"), into a temporary list. It then checks the owner of each one.
	/// A null list means no restriction and yields true. Example: main field from table A,
	/// comparison field from table B, list holding only A gives false.
	/// </summary>
	protected internal bool GetIsUtileModeleSansChargement(TmrTableList aTableUtiliseModeleSansChargementList)
	{
		SourceFieldHolder sources;
		int i;
		bool Result;
		if (aTableUtiliseModeleSansChargementList == null)
		{
			Result = true;
		}
		else
		{
			Result = false;
			// The temporary list is owned here and freed in the finally block. This also covers
			// the early "return false" inside the loop.
			sources.ChpSourceList = new TmrChampList();
			try
			{
				// AjouterChpSource expands a non-source field into the source fields it uses, so a
				// calculated field can add several entries.
				AjouterChpSource(ref sources,FmrChamp);
				if (FChoix == TChoixType.cChamp)
				{
					AjouterChpSource(ref sources,FmrChampDest1);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						AjouterChpSource(ref sources,FmrChampDest2);
					}
				}

				for (i = 0; i < sources.ChpSourceList.Count; i++)
				{
					if (aTableUtiliseModeleSansChargementList.IndexOf(GetOwner(sources.ChpSourceList[i])) == -1)
					{
						return false;
					}
				}
				Result = true;
			}
			finally
			{
				sources.ChpSourceList.Free();
			}
		}

		return Result;
	}
	
	protected internal virtual bool GetIsToujoursAppliqued()
	{
		bool Result = FIsToujoursAppliqued;
		return Result;
	}

	/// <summary>
	/// NomChampSQL calls this for every field it renders. Returning true wraps each field in the
	/// filter's aggregation, and an override can exempt specific fields.
	/// </summary>
	protected internal virtual bool GetIsAjouterAgregation(TmrChamp aChamp)
	{
		bool Result = true;
		return Result;
	}
	
	/// <summary>
	/// Sets the defaults every new filter starts from: a value choice, the equality operator, empty
	/// texts, and the constant defaults for the flags and aggregation. Of the constructors here,
	/// only this one creates FValeur1.
	/// </summary>
	public TmrFiltre(Component aOwner) : 
			base(aOwner)
	{
		FIsActif = mrConstante.Units.mrConstante.cDefautIsActif;
		FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
		FChoix = TChoixType.cValeur;
		FOperateur = TFiltreOperateurType.opEgal;
		FIsAvecEmpty = mrConstante.Units.mrConstante.cDefautIsAvecEmpty;
		// The sorted, duplicate-ignoring, case-sensitive settings decide which entry is index 0
		// for the range operators. They also make "A" and "a" two separate values.
		FValeur1 = new TStringList();
		FValeur1.Sorted = true;
		FValeur1.Duplicates = TDuplicates.dupIgnore;
		FValeur1.CaseSensitive = true;
		FIsTenirComptePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
		FIsTexteAutomatique = mrConstante.Units.mrConstante.cDefautIsTexteAutomatique;
		FTexte = "";
		FValeur2 = "";
		FIsFiltreRechercher = false;
		FTexteRecherche = "";
		FIsToujoursAppliqued = mrConstante.Units.mrConstante.cDefautIsToujoursAppliqued;
	}
	
	/// <summary>
	/// The base Clone creates the instance, and the fields are then copied one by one. Valeur1 is
	/// copied through CommaText, so the clone gets its own list. The field references are shared,
	/// not duplicated.
	/// </summary>
	public override TmrFiltreGeneral Clone(Component aOwner)
	{
		TmrFiltre Result = (TmrFiltre) base.Clone(aOwner);
		Result.FIsActif = FIsActif;
		Result.FValeur1.CommaText = FValeur1.CommaText;
		Result.FChoix = FChoix;
		Result.FmrChampDest1 = FmrChampDest1;
		Result.FmrChampDest2 = FmrChampDest2;
		Result.FIsTenirComptePrecedent = FIsTenirComptePrecedent;
		Result.FOperateur = FOperateur;
		Result.FIsAvecEmpty = FIsAvecEmpty;
		Result.FmrChamp = FmrChamp;
		Result.FAgregation = FAgregation;
		Result.FIsTexteAutomatique = FIsTexteAutomatique;
		Result.FTexte = FTexte;
		Result.FValeur2 = FValeur2;
		Result.FTexteRecherche = FTexteRecherche;
		Result.FIsToujoursAppliqued = FIsToujoursAppliqued;
		return Result;
	}
	
	/// <summary>
	/// Frees the value list owned by this filter before the base class releases the rest.
	/// </summary>
	public override void Liberer()
	{
		if (FValeur1 != null)
		{
			FValeur1.Free();
		}
		base.Liberer();
	}
	
	/// <summary>
	/// Reads a node written by Sauver. The optional table alias and the field's SQL name come
	/// first. If the alias is not found in the owning model, an exception is raised. Everything
	/// after the field lookup runs only when a table or a field name was present. A node with
	/// neither leaves FmrChamp null and the other settings as they were. Missing or malformed
	/// entries fall back to defaults or stay as they were, as noted below.
	/// </summary>
	public override void Charger([System.Runtime.InteropServices.In] IXMLNode aXMLNode)
	{
		string s;
		TmrTable tmrTable = null;
		TStringList slConverti;
		base.Charger(aXMLNode);
		FIsActif = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsActif].Text,mrConstante.Units.mrConstante.cDefautIsActif,false);
		s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTable].Text;
		if (ComparerTexte(s,"") != 0)
		{
			// The owner of the filter must be a TmrModele here, since the table list is taken from
			// it.
			tmrTable = ((TmrModele) GetOwner(this)).mrTableList.GetByAlias(s);
			if (tmrTable == null)
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvableDsModele, new object[] { s, ((TmrModele) GetOwner(this)).NomArbre("") }));
			}
		}

		// Reset before the lookup so that a field from an earlier load is not kept when the node
		// names none.
		FmrChamp = null;
		s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChamp].Text;
		if (tmrTable != null || ComparerTexte(s,"") != 0)
		{
			if (tmrTable != null)
			{
				// The two boolean arguments to GetByNomSQL match those used for every field lookup
				// in this class.
				FmrChamp = tmrTable.mrChampList.GetByNomSQL(s,true,false);
			}
			else if (GetOwner(this) is TmrModele)
			{
				FmrChamp = ((TmrModele) GetOwner(this)).mrChampBIList.GetByNomSQL(s,true,false);
				if (FmrChamp == null)
				{
					throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[] { s, ((TmrModele) GetOwner(this)).NomArbre("") }));
				}
			}

			// An empty or unparsable aggregation name falls back to the default aggregation rather
			// than failing the load.
			if (ComparerTexte(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAgregation].Text,"") != 0)
			{
				try
				{
					FAgregation = (TAgregationType) (byte) TypInfo.GetEnumValue(typeof(TAgregationType),aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAgregation].Text);
				}
				catch (Exception)
				{
					FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
				}
			}
			else
			{
				FAgregation = mrConstante.Units.mrConstante.cDefautFiltreAgregation;
			}

			// The "Bis" entry holds the numeric form of date values. It is read first and turned
			// back into dates according to the field type. When no conversion is returned, the
			// plain Valeur1 text is read instead.
			if (ComparerTexte(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1Bis].Text,"") != 0)
			{
				FValeur1.CommaText = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1Bis].Text;
				if (FmrChamp != null)
				{
					// The conversion needs the field type, so it is attempted only when a field
					// was resolved.
					slConverti = mrCommun.Units.mrCommun.ConvertirSLNumeriqueToDate(FValeur1,FmrChamp.TypeChamp);
				}
				else
				{
					slConverti = null;
				}

				if (slConverti != null)
				{
					FValeur1.CommaText = slConverti.CommaText;
					slConverti.Free();
				}
				else
				{
					try
					{
						FValeur1.CommaText = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1].Text;
					}
					catch (Exception)
					{
					}
				}
			}
			else
			{
				try
				{
					FValeur1.CommaText = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur1].Text;
				}
				catch (Exception)
				{
				}
			}

			if (ComparerTexte(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2Bis].Text,"") != 0)
			{
				s = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2Bis].Text;
				// These keywords are kept as text, since TraiterAccolades expands them only when
				// SQL is built. All other text is treated as a number and converted to a date
				// according to the field type.
				if ((ComparerTexte(s,mrConstante.Units.mrConstante.cAll) == 0) || (ComparerTexte(s,mrConstante.Units.mrConstante.cEmpty) == 0) || (ComparerTexte(s,"") == 0) || (ComparerTexte(s,mrConstante.Units.mrConstante.cETLDate) == 0) || (ComparerTexte(s,mrConstante.Units.mrConstante.cDate) == 0) || (ComparerTexte(s,mrConstante.Units.mrConstante.cETLDateOK) == 0))
				{
					// This goes through the Valeur2 property, so unlike the surrounding
					// assignments it marks the filter modified when the value changes.
					Valeur2 = s;
				}
				else
				{
					try
					{
						switch (FmrChamp.TypeChamp)
						{
							case TChampType.ftmrDateTime: 
								// The numeric text is parsed with MyFormatSettings and read as a
								// TDateTime day count. This matches the way Commentaire writes it
								// with FloatToStr.
								FValeur2 = SysUtils.DateTimeToStr((TDateTime) SysUtils.StrToFloat(s,mrCommun.Units.mrCommun.MyFormatSettings));
								break;
							case TChampType.ftmrDate: 
								FValeur2 = SysUtils.DateToStr((TDateTime) SysUtils.StrToFloat(s,mrCommun.Units.mrCommun.MyFormatSettings));
								break;
							// For field types other than date and date-time, this branch assigns
							// nothing, and FValeur2 keeps its earlier value.
							default: 
								break;
						}
					}
					catch (Exception)
					{
						// A parse failure falls back to the plain Valeur2 text.
						try
						{
							FValeur2 = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2].Text;
						}
						catch (Exception)
						{
						}
					}
				}
			}
			else
			{
				try
				{
					FValeur2 = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleValeur2].Text;
				}
				catch (Exception)
				{
				}
			}

			try
			{
				// The two older operator names are mapped onto the "contains" operators. Any other
				// name is converted by enum name, and a failure leaves the operator as it was.
				if (ComparerTexte(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text,"opRessembleA") == 0)
				{
					FOperateur = TFiltreOperateurType.opContient;
				}
				else if (ComparerTexte(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text,"opNeRessemblePasA") == 0)
				{
					FOperateur = TFiltreOperateurType.opNeContientPas;
				}
				else
				{
					FOperateur = (TFiltreOperateurType) (byte) TypInfo.GetEnumValue(typeof(TFiltreOperateurType),aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text);
				}
			}
			catch (Exception)
			{
			}

			FIsAvecEmpty = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsAvecEmpty].Text,mrConstante.Units.mrConstante.cDefautIsAvecEmpty,false);
			try
			{
				// A missing or invalid value throws and lands on the default, which has the same
				// effect as the StrToBoolDef calls used for the other flags.
				FIsTenirComptePrecedent = SysUtils.StrToBool(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsTenirComptePrecedent].Text,false);
			}
			catch (Exception)
			{
				FIsTenirComptePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
			}

			try
			{
				// Missing choice entries, and entries that fail to convert, both give cValeur.
				if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChoixType) != -1)
				{
					FChoix = (TChoixType) (byte) TypInfo.GetEnumValue(typeof(TChoixType),aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChoixType].Text);
				}
				else
				{
					FChoix = TChoixType.cValeur;
				}
			}
			catch (Exception)
			{
				FChoix = TChoixType.cValeur;
			}

			// A comparison field carries the table alias as an attribute when Sauver found it
			// owned by a table. Otherwise it is looked up among the model's BI fields. This reuses
			// the tmrTable variable from the main field lookup.
			if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChampDest1) != -1)
			{
				if (aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1].HasAttribute(mrConstante.Units.mrConstante.cCleTable))
				{
					tmrTable = ((TmrModele) GetOwner(this)).mrTableList.GetByAlias(Convert.ToString(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1][mrConstante.Units.mrConstante.cCleTable]));
					FmrChampDest1 = tmrTable.mrChampList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1].Text,true,false);
				}
				else if (GetOwner(this) is TmrModele)
				{
					FmrChampDest1 = ((TmrModele) GetOwner(this)).mrChampBIList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest1].Text,true,false);
				}
			}

			if (aXMLNode.ChildNodes.IndexOf(mrConstante.Units.mrConstante.cCleChampDest2) != -1)
			{
				if (aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2].HasAttribute(mrConstante.Units.mrConstante.cCleTable))
				{
					tmrTable = ((TmrModele) GetOwner(this)).mrTableList.GetByAlias(Convert.ToString(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2][mrConstante.Units.mrConstante.cCleTable]));
					FmrChampDest2 = tmrTable.mrChampList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2].Text,true,false);
				}
				else if (GetOwner(this) is TmrModele)
				{
					FmrChampDest2 = ((TmrModele) GetOwner(this)).mrChampBIList.GetByNomSQL(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampDest2].Text,true,false);
				}
			}

			FIsTexteAutomatique = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsTexteAutomatique].Text,mrConstante.Units.mrConstante.cDefautIsTexteAutomatique,false);
			// The texts are read unconditionally, so a node without these children sets them to
			// whatever the missing child returns.
			FTexte = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTexte].Text;
			FTexteRecherche = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTexteRecherche].Text;
			FIsToujoursAppliqued = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsToujoursAppliqued].Text,mrConstante.Units.mrConstante.cDefautIsToujoursAppliqued,false);
		}
	}
	
	/// <summary>
	/// Reads the comma-separated name=value string produced by Commentaire. It relies on FmrChamp
	/// having been set before the call, since its type drives the date conversions. The string
	/// holds no table aliases, so comparison fields are looked up only among the BI fields of
	/// aModeleOwner.
	/// </summary>
	public override void ChargerViaCommentaire(TmrComponent aModeleOwner, string aCommentaire)
	{
		TStringList sl;
		base.ChargerViaCommentaire(aModeleOwner,aCommentaire);
		sl = new TStringList();
		// CommaText splits on commas and spaces, and get_Values then reads each "name=value"
		// entry. Keys that are not present return "", which is why the StrToBoolDef calls fall
		// back to their defaults.
		sl.CommaText = aCommentaire;
		// Goes through SetIsActif, so a change here marks the filter modified, unlike the direct
		// field assignments that follow.
		SetIsActif(SysUtils.StrToBoolDef(sl.get_Values(mrConstante.Units.mrConstante.cCleIsActif),mrConstante.Units.mrConstante.cDefautIsActif,false));
		if (ComparerTexte(sl.get_Values(mrConstante.Units.mrConstante.cCleOperateur),"opRessembleA") == 0)
		{
			FOperateur = TFiltreOperateurType.opContient;
		}
		else if (ComparerTexte(sl.get_Values(mrConstante.Units.mrConstante.cCleOperateur),"opNeRessemblePasA") == 0)
		{
			FOperateur = TFiltreOperateurType.opNeContientPas;
		}
		else
		{
			// Unlike Charger, this conversion is not wrapped in a handler, so an unknown operator
			// name propagates to the caller.
			FOperateur = (TFiltreOperateurType) (byte) TypInfo.GetEnumValue(typeof(TFiltreOperateurType),sl.get_Values(mrConstante.Units.mrConstante.cCleOperateur));
		}

		FIsAvecEmpty = SysUtils.StrToBoolDef(sl.get_Values(mrConstante.Units.mrConstante.cCleIsAvecEmpty),mrConstante.Units.mrConstante.cDefautIsAvecEmpty,false);
		FIsTenirComptePrecedent = SysUtils.StrToBoolDef(sl.get_Values(mrConstante.Units.mrConstante.cCleIsTenirComptePrecedent),mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent,false);
		if (ComparerTexte(sl.get_Values(mrConstante.Units.mrConstante.cCleValeur1Bis),"") != 0)
		{
			FValeur1.CommaText = sl.get_Values(mrConstante.Units.mrConstante.cCleValeur1Bis);
			// FmrChamp is dereferenced unconditionally, so it must already be set by this point.
			TStringList slConverti = mrCommun.Units.mrCommun.ConvertirSLNumeriqueToDate(FValeur1,FmrChamp.TypeChamp);
			if (slConverti != null)
			{
				FValeur1.CommaText = slConverti.CommaText;
				slConverti.Free();
			}
			else
			{
				FValeur1.CommaText = sl.get_Values(mrConstante.Units.mrConstante.cCleValeur1);
			}
		}
		else
		{
			FValeur1.CommaText = sl.get_Values(mrConstante.Units.mrConstante.cCleValeur1);
		}

		if (ComparerTexte(sl.get_Values(mrConstante.Units.mrConstante.cCleValeur2Bis),"") != 0)
		{
			string S = sl.get_Values(mrConstante.Units.mrConstante.cCleValeur2Bis);
			// The same keyword check as in Charger. Here every branch assigns through the Valeur2
			// property, so the modified flag follows any change.
			if ((ComparerTexte(S,mrConstante.Units.mrConstante.cAll) == 0) || (ComparerTexte(S,mrConstante.Units.mrConstante.cEmpty) == 0) || (ComparerTexte(S,"") == 0) || (ComparerTexte(S,mrConstante.Units.mrConstante.cETLDate) == 0) || (ComparerTexte(S,mrConstante.Units.mrConstante.cDate) == 0) || (ComparerTexte(S,mrConstante.Units.mrConstante.cETLDateOK) == 0))
			{
				Valeur2 = S;
			}
			else
			{
				try
				{
					switch (FmrChamp.TypeChamp)
					{
						case TChampType.ftmrDateTime: 
							Valeur2 = SysUtils.DateTimeToStr((TDateTime) SysUtils.StrToFloat(S,mrCommun.Units.mrCommun.MyFormatSettings));
							break;
						case TChampType.ftmrDate: 
							Valeur2 = SysUtils.DateToStr((TDateTime) SysUtils.StrToFloat(S,mrCommun.Units.mrCommun.MyFormatSettings));
							break;
						default: 
							break;
					}
				}
				catch (Exception)
				{
					FValeur2 = sl.get_Values(mrConstante.Units.mrConstante.cCleValeur2);
				}
			}
		}
		else
		{
			FValeur2 = sl.get_Values(mrConstante.Units.mrConstante.cCleValeur2);
		}

		// The choice is read without a fallback. It is read after the values, so the conversions
		// above never depend on it.
		FChoix = (TChoixType) (byte) TypInfo.GetEnumValue(typeof(TChoixType),sl.get_Values(mrConstante.Units.mrConstante.cCleChoixType));
		// Both comparison fields are cleared first, so an entry that is absent always leaves them
		// null.
		FmrChampDest1 = null;
		if (ComparerTexte(sl.get_Values(mrConstante.Units.mrConstante.cCleChampDest1),"") != 0)
		{
			FmrChampDest1 = ((TmrModele) aModeleOwner).mrChampBIList.GetByNomSQL(sl.get_Values(mrConstante.Units.mrConstante.cCleChampDest1),true,false);
		}

		FmrChampDest2 = null;
		if (ComparerTexte(sl.get_Values(mrConstante.Units.mrConstante.cCleChampDest2),"") != 0)
		{
			FmrChampDest2 = ((TmrModele) aModeleOwner).mrChampBIList.GetByNomSQL(sl.get_Values(mrConstante.Units.mrConstante.cCleChampDest2),true,false);
		}

		FIsTexteAutomatique = SysUtils.StrToBoolDef(sl.get_Values(mrConstante.Units.mrConstante.cCleIsTexteAutomatique),mrConstante.Units.mrConstante.cDefautIsTexteAutomatique,false);
		FTexte = sl.get_Values(mrConstante.Units.mrConstante.cCleTexte);
		FTexteRecherche = sl.get_Values(mrConstante.Units.mrConstante.cCleTexteRecherche);
		FIsToujoursAppliqued = SysUtils.StrToBoolDef(sl.get_Values(mrConstante.Units.mrConstante.cCleIsToujoursAppliqued),mrConstante.Units.mrConstante.cDefautIsToujoursAppliqued,false);
		sl.Free();
	}
	
	/// <summary>
	/// Writes the filter as Charger reads it: the table alias of a table field, the field's SQL
	/// name, the aggregation, values, operator, choice, comparison fields and the text.
	/// </summary>
	public override IXMLNode Sauver(IXMLNode aXMLNode)
	{
		// Booleans are written with BoolToStr(..., true), which gives the word form that
		// StrToBoolDef reads back in Charger. The numeric "Bis" keys are not written, so Charger
		// takes its plain-text fallback for values saved here.
		IXMLNode Result = base.Sauver(aXMLNode);
		IXMLNode lNoeud;
		Result.AddChild(mrConstante.Units.mrConstante.cCleIsActif,-1).Text = SysUtils.BoolToStr(FIsActif,true);
		// With no field, neither the table nor the field entry is written, and Charger then skips
		// the rest of the settings on reload.
		if (FmrChamp != null)
		{
			if (GetOwner(FmrChamp) is TmrTable)
			{
				Result.AddChild(mrConstante.Units.mrConstante.cCleTable,-1).Text = ((TmrTable) GetOwner(FmrChamp)).Alias;
			}
			Result.AddChild(mrConstante.Units.mrConstante.cCleChamp,-1).Text = FmrChamp.NomSQL;
		}
		Result.AddChild(mrConstante.Units.mrConstante.cCleAgregation,-1).Text = TypInfo.GetEnumName(typeof(TAgregationType),(byte) FAgregation);
		Result.AddChild(mrConstante.Units.mrConstante.cCleValeur1,-1).Text = FValeur1.CommaText;
		Result.AddChild(mrConstante.Units.mrConstante.cCleValeur2,-1).Text = FValeur2;
		Result.AddChild(mrConstante.Units.mrConstante.cCleOperateur,-1).Text = TypInfo.GetEnumName(typeof(TFiltreOperateurType),(byte) FOperateur);
		Result.AddChild(mrConstante.Units.mrConstante.cCleIsAvecEmpty,-1).Text = SysUtils.BoolToStr(FIsAvecEmpty,true);
		Result.AddChild(mrConstante.Units.mrConstante.cCleIsTenirComptePrecedent,-1).Text = SysUtils.BoolToStr(FIsTenirComptePrecedent,true);
		Result.AddChild(mrConstante.Units.mrConstante.cCleChoixType,-1).Text = TypInfo.GetEnumName(typeof(TChoixType),(byte) FChoix);
		// Comparison fields are saved only under cChamp. This matches SetChoix, which drops them
		// for any other choice.
		if (FChoix == TChoixType.cChamp && FmrChampDest1 != null)
		{
			lNoeud = Result.AddChild(mrConstante.Units.mrConstante.cCleChampDest1,-1);
			lNoeud.Text = FmrChampDest1.NomSQL;
			if (GetOwner(FmrChampDest1) is TmrTable)
			{
				lNoeud[mrConstante.Units.mrConstante.cCleTable] = ((TmrTable) GetOwner(FmrChampDest1)).Alias;
			}
		}
		if (FChoix == TChoixType.cChamp && FmrChampDest2 != null)
		{
			lNoeud = Result.AddChild(mrConstante.Units.mrConstante.cCleChampDest2,-1);
			lNoeud.Text = FmrChampDest2.NomSQL;
			if (GetOwner(FmrChampDest2) is TmrTable)
			{
				lNoeud[mrConstante.Units.mrConstante.cCleTable] = ((TmrTable) GetOwner(FmrChampDest2)).Alias;
			}
		}
		Result.AddChild(mrConstante.Units.mrConstante.cCleIsTexteAutomatique,-1).Text = SysUtils.BoolToStr(FIsTexteAutomatique,true);
		Result.AddChild(mrConstante.Units.mrConstante.cCleTexte,-1).Text = FTexte;
		Result.AddChild(mrConstante.Units.mrConstante.cCleTexteRecherche,-1).Text = FTexteRecherche;
		Result.AddChild(mrConstante.Units.mrConstante.cCleIsToujoursAppliqued,-1).Text = SysUtils.BoolToStr(FIsToujoursAppliqued,true);
		return Result;
	}

	/// <summary>
	/// Builds on the base class's comment string and adds or overwrites this filter's keys with
	/// set_Values. The result is read by ChargerViaCommentaire. FmrChamp is dereferenced without a
	/// check, so a field must be set. Under cChamp the comparison fields are dereferenced too.
	/// </summary>
	public override string Commentaire()
	{
		TStringList sl;
		string Result;
		sl = new TStringList();
		sl.CommaText = base.Commentaire();
		// Booleans are written with BoolToStr(..., false), so they appear in numeric form, which
		// StrToBoolDef also accepts on reload.
		sl.set_Values(mrConstante.Units.mrConstante.cCleIsActif,SysUtils.BoolToStr(IsActif,false));
		sl.set_Values(mrConstante.Units.mrConstante.cCleChamp,FmrChamp.NomSQL);
		sl.set_Values(mrConstante.Units.mrConstante.cCleAgregation,TypInfo.GetEnumName(typeof(TAgregationType),(byte) FAgregation));
		sl.set_Values(mrConstante.Units.mrConstante.cCleOperateur,TypInfo.GetEnumName(typeof(TFiltreOperateurType),(byte) Operateur));
		sl.set_Values(mrConstante.Units.mrConstante.cCleIsAvecEmpty,SysUtils.BoolToStr(FIsAvecEmpty,false));
		sl.set_Values(mrConstante.Units.mrConstante.cCleIsTenirComptePrecedent,SysUtils.BoolToStr(FIsTenirComptePrecedent,false));
		if (Valeur1 != null)
		{
			// Values are written only for choices whose ordinal is at most 1 and for cInvite.
			// Under cChamp the comparison fields take their place.
			if (((byte) FChoix <= 1) || (FChoix == TChoixType.cInvite))
			{
				sl.set_Values(mrConstante.Units.mrConstante.cCleValeur1,Valeur1.CommaText);
				if (FmrChamp.TypeChamp == TChampType.ftmrDateTime || FmrChamp.TypeChamp == TChampType.ftmrDate)
				{
					// For date and date-time fields, a numeric copy of the values is also stored
					// under the "Bis" key, except when the aggregation ordinal is 3 or 4.
					// ChargerViaCommentaire prefers that copy and converts it back to dates.
					if (((byte) FAgregation < 3) || ((byte) FAgregation > 4))
					{
						TStringList sl2 = mrCommun.Units.mrCommun.ConvertirSLDateToNumerique(Valeur1);
						if (sl2 != null)
						{
							sl.set_Values(mrConstante.Units.mrConstante.cCleValeur1Bis,sl2.CommaText);
							sl2.Free();
						}
					}
				}
			}
		}

		if (((byte) FChoix <= 1) || (FChoix == TChoixType.cInvite))
		{
			sl.set_Values(mrConstante.Units.mrConstante.cCleValeur2,Valeur2);
			if (FmrChamp.TypeChamp == TChampType.ftmrDateTime || FmrChamp.TypeChamp == TChampType.ftmrDate)
			{
				if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
				{
					if ((ComparerTexte(Valeur2,mrConstante.Units.mrConstante.cAll) != 0) && (ComparerTexte(Valeur2,mrConstante.Units.mrConstante.cEmpty) != 0) && (ComparerTexte(Valeur2,"") != 0) && (ComparerTexte(Valeur2,mrConstante.Units.mrConstante.cETLDate) != 0) && (ComparerTexte(Valeur2,mrConstante.Units.mrConstante.cDate) != 0) || (ComparerTexte(Valeur2,mrConstante.Units.mrConstante.cETLDateOK) != 0))
					{
						try
						{
							// The bound is parsed with StrToDateTime and written as a TDateTime
							// day count using MyFormatSettings. The readers parse it back with
							// StrToFloat under the same settings. Any parse failure is swallowed,
							// and then no "Bis" key is written.
							string valeurNumerique = SysUtils.FloatToStr((double) SysUtils.StrToDateTime(Valeur2),mrCommun.Units.mrCommun.MyFormatSettings);
							sl.set_Values(mrConstante.Units.mrConstante.cCleValeur2Bis,valeurNumerique);
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		sl.set_Values(mrConstante.Units.mrConstante.cCleChoixType,TypInfo.GetEnumName(typeof(TChoixType),(byte) FChoix));
		// The first comparison field is always written under cChamp. The second is written only
		// for the two "between" operators, matching what SQL and ResultatFiltre read.
		if (FChoix == TChoixType.cChamp)
		{
			sl.set_Values(mrConstante.Units.mrConstante.cCleChampDest1,FmrChampDest1.NomSQL);
		}

		if (FChoix == TChoixType.cChamp)
		{
			if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
			{
				sl.set_Values(mrConstante.Units.mrConstante.cCleChampDest2,FmrChampDest2.NomSQL);
			}
		}

		// The flag and the free text are written only when the text is not automatic. On reload, a
		// missing flag falls back to the default.
		if (!FIsTexteAutomatique)
		{
			sl.set_Values(mrConstante.Units.mrConstante.cCleIsTexteAutomatique,SysUtils.BoolToStr(FIsTexteAutomatique, false));
		}

		if (!FIsTexteAutomatique)
		{
			sl.set_Values(mrConstante.Units.mrConstante.cCleTexte,FTexte);
		}

		sl.set_Values(mrConstante.Units.mrConstante.cCleTexteRecherche,FTexteRecherche);
		Result = sl.CommaText;
		sl.Free();
		return Result;
	}
	
	/// <summary>
	/// Renders the condition as SQL text. The text starts with the indentation prefix and ends with
	/// a line break, or with a space when not indenting. Free text goes through the model's
	/// InterpreterTexte. Otherwise the field, operator and values are rendered, and values are
	/// quoted by the connection's FormaterValeur. NOT and the "IS NULL" alternative are wrapped
	/// around the result as described below. aConnexion overrides GetConnexion, and
	/// aIsNomChampCrochet switches field rendering to bracketed names.
	/// </summary>
	public override string SQL(TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool aIsFiltreDeleteInsertSuppression, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(null)] TmrComponent aConnexion, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool aIsNomChampCrochet)
	{
		FilterFlags flags;
		flags.aIsNomChampCrochet = aIsNomChampCrochet;
		flags.aIsFiltreDeleteInsertSuppression = aIsFiltreDeleteInsertSuppression;
		TmrConnexion connexion;
		TmrChamp Champ;
		TmrChamp Champ1;
		TmrChamp Champ2;
		int i;
		bool isOperateurNegatif;
		string Str;
		Component owner;
		Champ = FmrChamp;
		Champ1 = FmrChampDest1;
		Champ2 = FmrChampDest2;
		if (aConnexion == null)
		{
			connexion = (TmrConnexion) GetConnexion();
		}
		else
		{
			connexion = (TmrConnexion) aConnexion;
		}

		// Walks the owner chain up to the enclosing TmrProjet.
		for (owner = GetOwner(this); !(owner is TmrProjet); owner = GetOwner(owner))
		{
		}

		// In this mode, BI fields whose model is not in IsChargement state and that have a source
		// field are replaced by that source field. The SQL then names the source column. The
		// comparison fields are handled the same way only under cChamp, and the second only for
		// "between".
		if (mrCommun.Units.mrCommun.GetIsBuilderAndCo())
		{
			if (GetOwner(FmrChamp) is TmrModele && !((TmrModele) GetOwner(FmrChamp)).IsChargement && ((TmrChampBI) FmrChamp).mrChampSource != null)
			{
				Champ = ((TmrChampBI) Champ).mrChampSource;
			}

			if (FChoix == TChoixType.cChamp)
			{
				if (GetOwner(FmrChampDest1) is TmrModele && !((TmrModele) GetOwner(FmrChampDest1)).IsChargement && ((TmrChampBI) FmrChampDest1).mrChampSource != null)
				{
					Champ1 = ((TmrChampBI) Champ1).mrChampSource;
				}

				if ((FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre) && GetOwner(FmrChampDest2) is TmrModele && !((TmrModele) GetOwner(FmrChampDest2)).IsChargement && ((TmrChampBI) FmrChampDest2).mrChampSource != null)
				{
					Champ2 = ((TmrChampBI) Champ2).mrChampSource;
				}
			}
		}

		// Prefix of aCountIndentation tabs when indenting, spaces otherwise. For example, (true,
		// 2) gives two tab characters.
		Str = StrUtils.DupeString(StrUtils.IfThen(aIsAvecIndentation, "\t", " "), aCountIndentation);
		if (!FIsTexteAutomatique)
		{
			if (FIsNot)
			{
				Str += "NOT (";
			}

			Str += ((TmrModele) GetModele()).InterpreterTexte(this, FTexte, flags.aIsFiltreDeleteInsertSuppression);
			if (FIsNot)
			{
				Str += ")";
			}

			Str += StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
		}
		else
		{
			// A NOT is emitted only when exactly one of IsNot and a negative operator applies. In
			// SQL, negative operators are written as NOT around the positive form, so IsNot with a
			// negative operator cancels out. Traced with IsAvecEmpty: not IsNot with
			// opNeContientPas gives "(NOT (x LIKE v) OR x IS NULL)"; IsNot with opEgal gives "NOT
			// ((x = v) OR x IS NULL)"; IsNot with opNeContientPas gives "(x LIKE v AND x IS NOT
			// NULL)".
			isOperateurNegatif = FOperateur == TFiltreOperateurType.opNonComprisEntre || FOperateur == TFiltreOperateurType.opNeCommencePasPar || FOperateur == TFiltreOperateurType.opNeContientPas || FOperateur == TFiltreOperateurType.opNeFinitPasPar;
			if (IsNot ^ isOperateurNegatif)
			{
				if (!IsNot && FIsAvecEmpty)
				{
					Str += "(";
				}

				Str += "NOT (";
				if (IsNot && FIsAvecEmpty)
				{
					Str += "(";
				}
			}
			else if (FIsAvecEmpty)
			{
				Str += "(";
			}

			// Field-to-field comparison. Both sides go through NomChampSQL, so both carry the
			// aggregation. The pattern operators fall back to "=" on date and date-time fields
			// because no LIKE is written for them.
			if (FChoix == TChoixType.cChamp)
			{
				Str += NomChampSQL(ref flags, this, Champ);
				switch (FOperateur)
				{
					case TFiltreOperateurType.opEgal:
						Str += " = ";
						break;
					case TFiltreOperateurType.opDifferentDe:
						Str += " <> ";
						break;
					case TFiltreOperateurType.opSuperieur:
						Str += " > ";
						break;
					case TFiltreOperateurType.opSuperieurEgal:
						Str += " >= ";
						break;
					case TFiltreOperateurType.opInferieur:
						Str += " < ";
						break;
					case TFiltreOperateurType.opInferieurEgal:
						Str += " <= ";
						break;
					case TFiltreOperateurType.opComprisEntre:
					case TFiltreOperateurType.opNonComprisEntre:
						Str += " BETWEEN ";
						break;
					case TFiltreOperateurType.opCommencePar:
					case TFiltreOperateurType.opNeCommencePasPar:
					case TFiltreOperateurType.opContient:
					case TFiltreOperateurType.opNeContientPas:
					case TFiltreOperateurType.opFinitPar:
					case TFiltreOperateurType.opNeFinitPasPar:
						if (Champ.TypeChamp == TChampType.ftmrDateTime || Champ.TypeChamp == TChampType.ftmrDate)
						{
							Str += " = ";
						}
						else
						{
							Str += " LIKE ";
						}
						break;
				}

				Str += NomChampSQL(ref flags, this, Champ1);
				if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
				{
					Str = Str + " AND " + NomChampSQL(ref flags, this, Champ2);
				}
			}
			else
			{
				if (FOperateur == TFiltreOperateurType.opEgal || FOperateur == TFiltreOperateurType.opDifferentDe)
				{
					// A lone empty marker becomes "IS NULL" or "IS NOT NULL", except on non-Oracle
					// text fields, where it is compared with an empty formatted value instead.
					if ((Champ.TypeChamp != TChampType.ftmrTexte || connexion.IsOracle()) && Valeur1.Count == 1 && SysUtils.SameText(Valeur1.get_Strings(0),mrConstante.Units.mrConstante.cEmpty))
					{
						Str += NomChampSQL(ref flags, this, Champ);
						Str = Str + " IS " + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, "", "NOT ") + "NULL";
					}
					else
					{
						// When the empty marker is one of several values, the list is wrapped as
						// "(x IS NULL OR x IN (...))" for equality, or "(x IS NOT NULL AND x NOT
						// IN (...))" for difference. The closing parenthesis is added after the
						// list.
						if (Valeur1.IndexOf(mrConstante.Units.mrConstante.cEmpty) != -1)
						{
							Str = Str + "(" + NomChampSQL(ref flags, this, Champ);
							switch (FOperateur)
							{
								case TFiltreOperateurType.opEgal:
									Str += " IS NULL OR ";
									break;
								case TFiltreOperateurType.opDifferentDe:
									Str += " IS NOT NULL AND ";
									break;
							}
						}

						Str += NomChampSQL(ref flags, this, Champ);
						if (Valeur1.Count == 1)
						{
							if (SysUtils.SameText(Valeur1.get_Strings(0),mrConstante.Units.mrConstante.cEmpty))
							{
								Str = Str + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, " = ", " <> ") + connexion.FormaterValeur("", FmrChamp.TypeChamp, FOperateur, FAgregation, !FIsFiltreRechercher);
							}
							else
							{
								Str = Str + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, " = ", " <> ") + connexion.FormaterValeur(TraiterAccolades(this, Valeur1.get_Strings(0)), FmrChamp.TypeChamp, FOperateur, FAgregation, !FIsFiltreRechercher);
							}
						}
						else
						{
							// The IN list is split every 1000 values. Before each new group, the
							// trailing ", " is removed and ") OR x IN (" (or ") AND x NOT IN (")
							// is appended. For example, 2500 values give three groups of 1000,
							// 1000 and 500. The whole text built so far is then wrapped in "( ...
							// )".
							Str = Str + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, "", " NOT") + " IN (";
							int nbValeurs = Valeur1.Count;
							for (i = 0; i < nbValeurs; i++)
							{
								if (i != 0 && i % 1000 == 0)
								{
									Str = Str.Remove(Str.Length - 2, 2);
									switch (FOperateur)
									{
										case TFiltreOperateurType.opEgal:
											Str += " ) OR ";
											break;
										case TFiltreOperateurType.opDifferentDe:
											Str += " ) AND ";
											break;
									}

									Str += NomChampSQL(ref flags, this, Champ);
									Str = Str + StrUtils.IfThen(FOperateur == TFiltreOperateurType.opEgal, "", " NOT") + " IN (";
								}

								// Entries equal to the empty marker are left out of the IN list,
								// because the IS NULL part above covers them. The exception is
								// non-Oracle text fields, where they become an empty formatted
								// value.
								if (!SysUtils.SameText(Valeur1.get_Strings(i),mrConstante.Units.mrConstante.cEmpty))
								{
									Str = Str + connexion.FormaterValeur(TraiterAccolades(this, Valeur1.get_Strings(i)), FmrChamp.TypeChamp, FOperateur, FAgregation, !FIsFiltreRechercher) + ", ";
								}
								else if (Champ.TypeChamp == TChampType.ftmrTexte && !connexion.IsOracle())
								{
									Str = Str + connexion.FormaterValeur("", FmrChamp.TypeChamp, FOperateur, FAgregation, !FIsFiltreRechercher) + ", ";
								}
							}

							// Removes the ", " left after the last entry before closing the list.
							Str = Str.Remove(Str.Length - 2, 2);
							Str += ")";
							if (Valeur1.Count >= 1000)
							{
								Str = "( " + Str + " )";
							}
						}

						if (Valeur1.IndexOf(mrConstante.Units.mrConstante.cEmpty) != -1)
						{
							Str += ")";
						}
					}
				}
				else if (Valeur1.Count > 0)
				{
					Str += NomChampSQL(ref flags, this, Champ);
					switch (FOperateur)
					{
						case TFiltreOperateurType.opSuperieur:
							Str += " > ";
							break;
						case TFiltreOperateurType.opSuperieurEgal:
							Str += " >= ";
							break;
						case TFiltreOperateurType.opInferieur:
							Str += " < ";
							break;
						case TFiltreOperateurType.opInferieurEgal:
							Str += " <= ";
							break;
						case TFiltreOperateurType.opComprisEntre:
						case TFiltreOperateurType.opNonComprisEntre:
							Str += " BETWEEN ";
							break;
						case TFiltreOperateurType.opCommencePar:
						case TFiltreOperateurType.opNeCommencePasPar:
						case TFiltreOperateurType.opContient:
						case TFiltreOperateurType.opNeContientPas:
						case TFiltreOperateurType.opFinitPar:
						case TFiltreOperateurType.opNeFinitPasPar:
							if (Champ.TypeChamp == TChampType.ftmrDateTime || Champ.TypeChamp == TChampType.ftmrDate)
							{
								Str += " = ";
							}
							else
							{
								Str += " LIKE ";
							}
							break;
						case TFiltreOperateurType.opEgal:
							break;
						case TFiltreOperateurType.opDifferentDe:
							break;
					}

					// TraiterAccolades expands the date keywords first, so the connection formats
					// an actual date string.
					Str += connexion.FormaterValeur(TraiterAccolades(this, Valeur1.get_Strings(0)), FmrChamp.TypeChamp, FOperateur, FAgregation, !FIsFiltreRechercher);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						Str = Str + " AND " + connexion.FormaterValeur(TraiterAccolades(this, FValeur2), FmrChamp.TypeChamp, FOperateur, FAgregation, !FIsFiltreRechercher);
					}
				}
			}

			if (IsNot ^ isOperateurNegatif)
			{
				Str += ")";
			}

			if (FIsAvecEmpty)
			{
				if (IsNot && isOperateurNegatif)
				{
					Str = Str + " AND " + NomChampSQL(ref flags, this, Champ) + " IS NOT NULL)";
				}
				else
				{
					Str = Str + " OR " + NomChampSQL(ref flags, this, Champ) + " IS NULL) ";
				}
			}

			Str += StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
		}

		return Str;
	}
	
	/// <summary>
	/// Evaluates the condition on one loaded row. A filter that IsBonPourSQL says belongs in the
	/// SQL returns true here, so it never excludes a row twice. A free-text filter that is not sent
	/// to SQL returns false. Otherwise the field's value is compared according to its type, either
	/// with a comparison field's value rendered as text or with the stored values. IsNot then
	/// inverts the outcome.
	/// </summary>
	public override bool ResultatFiltre(TmrNoLigne aNoLigne)
	{
		string Texte = null;
		string TexteRecherche = null;
		bool Result = false;
		if (IsBonPourSQL(null))
		{
			Result = true;
		}
		else if (FIsTexteAutomatique)
		{
			int lg;
			// Under cChamp, the comparison field's value is first turned into text by its own
			// type, with NULL giving "". It is then parsed back according to the main field's
			// type, so both fields must share a text format that round-trips.
			if (FChoix == TChoixType.cChamp)
			{
				try
				{
					if (FmrChampDest1.GetIsNull(aNoLigne))
					{
						Texte = "";
					}
					else
					{
						switch (FmrChampDest1.TypeChamp)
						{
							case TChampType.ftmrTexte: 
								Texte = FmrChampDest1.GetValeurTexte(aNoLigne);
								break;
							case TChampType.ftmrBooleen: 
								Texte = SysUtils.BoolToStr(FmrChampDest1.GetValeurBooleen(aNoLigne),false);
								break;
							case TChampType.ftmrNumerique: 
								Texte = SysUtils.FloatToStr(FmrChampDest1.GetValeurNumerique(aNoLigne));
								break;
							case TChampType.ftmrDateTime: 
								Texte = SysUtils.DateTimeToStr(FmrChampDest1.GetValeurDateTime(aNoLigne));
								break;
							case TChampType.ftmrDate: 
								Texte = SysUtils.DateToStr(FmrChampDest1.GetValeurDateTime(aNoLigne));
								break;
							case TChampType.ftmrTime: 
								Texte = SysUtils.TimeToStr(FmrChampDest1.GetValeurDateTime(aNoLigne));
								break;
						}
					}
				}
				catch (Exception)
				{
					Texte = "";
				}

				if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
				{
					if (FmrChampDest2.GetIsNull(aNoLigne))
					{
						TexteRecherche = "";
					}
					else
					{
						try
						{
							switch (FmrChampDest2.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									TexteRecherche = FmrChampDest2.GetValeurTexte(aNoLigne);
									break;
								case TChampType.ftmrBooleen: 
									TexteRecherche = SysUtils.BoolToStr(FmrChampDest2.GetValeurBooleen(aNoLigne),false);
									break;
								case TChampType.ftmrNumerique: 
									TexteRecherche = SysUtils.FloatToStr(FmrChampDest2.GetValeurNumerique(aNoLigne));
									break;
								case TChampType.ftmrDateTime: 
									TexteRecherche = SysUtils.DateTimeToStr(FmrChampDest2.GetValeurDateTime(aNoLigne));
									break;
								case TChampType.ftmrDate: 
									TexteRecherche = SysUtils.DateToStr(FmrChampDest2.GetValeurDateTime(aNoLigne));
									break;
								case TChampType.ftmrTime: 
									TexteRecherche = SysUtils.TimeToStr(FmrChampDest2.GetValeurDateTime(aNoLigne));
									break;
							}
						}
						catch (Exception)
						{
							TexteRecherche = "";
						}
					}
				}

				// When a comparison throws, for example because "" cannot be parsed as a number,
				// the positive operators give false and the negative ones give true. The negative
				// ones therefore keep rows that could not be compared.
				switch (FOperateur)
				{
					case TFiltreOperateurType.opEgal:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) == 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(Texte,false);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(Texte);
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDateTime(Texte);
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDate(Texte);
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToTime(Texte);
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opDifferentDe:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) != 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = !(FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(Texte,false));
									break;
								case TChampType.ftmrNumerique: 
									Result = !(FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(Texte));
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) != SysUtils.StrToDateTime(Texte);
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) != SysUtils.StrToDate(Texte);
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) != SysUtils.StrToTime(Texte);
									break;
							}
						}
						catch (Exception)
						{
							Result = true;
						}
						break;
					case TFiltreOperateurType.opSuperieur:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) > 0;
									break;
								case TChampType.ftmrBooleen: 
									// Booleans are ordered as 0 and 1, so true is greater than
									// false.
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) > (uint) ((SysUtils.StrToBool(Texte,false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(Texte);
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(Texte);
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(Texte);
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(Texte);
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opSuperieurEgal:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) >= 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) >= (uint) ((SysUtils.StrToBool(Texte,false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) >= SysUtils.StrToFloat(Texte);
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDateTime(Texte);
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDate(Texte);
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToTime(Texte);
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opInferieur:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) < 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) < (uint) ((SysUtils.StrToBool(Texte,false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(Texte);
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(Texte);
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(Texte);
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(Texte);
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opInferieurEgal:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) <= 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) <= (uint) ((SysUtils.StrToBool(Texte,false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) <= SysUtils.StrToFloat(Texte);
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDateTime(Texte);
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDate(Texte);
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToTime(Texte);
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opComprisEntre:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = !((ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) < 0) || (ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),TexteRecherche) > 0));
									break;
								case TChampType.ftmrBooleen: 
									Result = !(((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) < (uint) ((SysUtils.StrToBool(Texte,false)) ? 1U : 0U)) || ((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) > (uint) ((SysUtils.StrToBool(TexteRecherche,false)) ? 1U : 0U)));
									break;
								case TChampType.ftmrNumerique: 
									Result = !(!(FmrChamp.GetValeurNumerique(aNoLigne) >= SysUtils.StrToFloat(Texte)) || !(FmrChamp.GetValeurNumerique(aNoLigne) <= SysUtils.StrToFloat(TexteRecherche)));
									break;
								case TChampType.ftmrDateTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDateTime(Texte)) || !(FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDateTime(TexteRecherche)));
									break;
								case TChampType.ftmrDate: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDate(Texte)) || !(FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDate(TexteRecherche)));
									break;
								case TChampType.ftmrTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToTime(Texte)) || !(FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToTime(TexteRecherche)));
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opNonComprisEntre:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = !((ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),Texte) >= 0) && (ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),TexteRecherche) <= 0));
									break;
								case TChampType.ftmrBooleen: 
									Result = !(((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) >= (uint) ((SysUtils.StrToBool(Texte,false)) ? 1U : 0U)) && ((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) <= (uint) ((SysUtils.StrToBool(TexteRecherche,false)) ? 1U : 0U)));
									break;
								case TChampType.ftmrNumerique: 
									Result = !(!(FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(Texte)) && !(FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(TexteRecherche)));
									break;
								case TChampType.ftmrDateTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(Texte)) && !(FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(TexteRecherche)));
									break;
								case TChampType.ftmrDate: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(Texte)) && !(FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(TexteRecherche)));
									break;
								case TChampType.ftmrTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(Texte)) && !(FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(TexteRecherche)));
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					// The pattern operators work on the value's text form. Pos returns 0 when
					// absent and 1 at the very start, and it is case-sensitive.
					case TFiltreOperateurType.opContient:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(Texte,FmrChamp.GetValeurTexte(aNoLigne)) != 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(Texte,SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) != 0;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(Texte,SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) != 0;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opNeContientPas:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(Texte,FmrChamp.GetValeurTexte(aNoLigne)) == 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(Texte,SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) == 0;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(Texte,SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 0;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
									break;
							}
						}
						catch (Exception)
						{
							Result = true;
						}
						break;
					case TFiltreOperateurType.opCommencePar:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(Texte,FmrChamp.GetValeurTexte(aNoLigne)) == 1;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(Texte,SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) == 1;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(Texte,SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 1;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opNeCommencePasPar:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(Texte,FmrChamp.GetValeurTexte(aNoLigne)) != 1;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(Texte,SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) != 1;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(Texte,SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) != 1;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 1;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(Texte,SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 1;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(Texte,SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 1;
									break;
							}
						}
						catch (Exception)
						{
							Result = true;
						}
						break;
					case TFiltreOperateurType.opFinitPar:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									// "Ends with" reverses both strings and tests for a match at
									// position 1. For example, "abc" ending with "bc": "cba"
									// starts with "cb", so Pos gives 1 and the result is true.
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) == 1;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false))) == 1;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) == 1;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
									break;
							}
						}
						catch (Exception)
						{
							Result = false;
						}
						break;
					case TFiltreOperateurType.opNeFinitPasPar:
						try
						{
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) != 1;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false))) != 1;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) != 1;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) != 1;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) != 1;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(Texte),StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) != 1;
									break;
							}
						}
						catch (Exception)
						{
							Result = true;
						}
						break;
				}
			}
			else
			{
				try
				{
					switch (FOperateur)
					{
						case TFiltreOperateurType.opEgal:
							// The "all" marker among the values accepts every row. Otherwise the
							// row matches when any value equals it, and an empty-marker entry
							// matches NULL rows. Values that fail to parse are skipped by the
							// inner handler.
							if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
							{
								Result = true;
							}
							else
							{
								Result = false;
								for (lg = 0; lg < FValeur1.Count; lg++)
								{
									if (SysUtils.SameText(FValeur1.get_Strings(lg),mrConstante.Units.mrConstante.cEmpty) && FmrChamp.GetIsNull(aNoLigne))
									{
										Result = true;
										break;
									}

									try
									{
										switch (FmrChamp.TypeChamp)
										{
											case TChampType.ftmrTexte: 
												if (ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(lg)) == 0)
												{
													Result = true;
												}
												break;
											case TChampType.ftmrBooleen: 
												if (FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(FValeur1.get_Strings(lg),false))
												{
													Result = true;
												}
												break;
											case TChampType.ftmrNumerique: 
												if (FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(FValeur1.get_Strings(lg)))
												{
													Result = true;
												}
												break;
											case TChampType.ftmrDateTime: 
												if (FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDateTime(FValeur1.get_Strings(lg)))
												{
													Result = true;
												}
												break;
											case TChampType.ftmrDate: 
												if (FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDate(FValeur1.get_Strings(lg)))
												{
													Result = true;
												}
												break;
											case TChampType.ftmrTime: 
												if (FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToTime(FValeur1.get_Strings(lg)))
												{
													Result = true;
												}
												break;
										}
									}
									catch (Exception)
									{
									}

									if (Result)
									{
										break;
									}
								}
							}
							break;
						case TFiltreOperateurType.opDifferentDe:
							// Starts true and turns false on the first matching value. A NULL row
							// meeting the empty marker ends the scan with FIsAvecEmpty as the
							// result.
							Result = true;
							for (lg = 0; lg < FValeur1.Count; lg++)
							{
								if (SysUtils.SameText(FValeur1.get_Strings(lg),mrConstante.Units.mrConstante.cEmpty) && FmrChamp.GetIsNull(aNoLigne))
								{
									Result = FIsAvecEmpty;
									break;
								}

								try
								{
									switch (FmrChamp.TypeChamp)
									{
										case TChampType.ftmrTexte: 
											if (ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(lg)) == 0)
											{
												Result = false;
											}
											break;
										case TChampType.ftmrBooleen: 
											if (FmrChamp.GetValeurBooleen(aNoLigne) == SysUtils.StrToBool(FValeur1.get_Strings(lg),false))
											{
												Result = false;
											}
											break;
										case TChampType.ftmrNumerique: 
											if (FmrChamp.GetValeurNumerique(aNoLigne) == SysUtils.StrToFloat(FValeur1.get_Strings(lg)))
											{
												Result = false;
											}
											break;
										case TChampType.ftmrDateTime: 
											if (FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDateTime(FValeur1.get_Strings(lg)))
											{
												Result = false;
											}
											break;
										case TChampType.ftmrDate: 
											if (FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToDate(FValeur1.get_Strings(lg)))
											{
												Result = false;
											}
											break;
										case TChampType.ftmrTime: 
											if (FmrChamp.GetValeurDateTime(aNoLigne) == SysUtils.StrToTime(FValeur1.get_Strings(lg)))
											{
												Result = false;
											}
											break;
									}
								}
								catch (Exception)
								{
								}

								if (!Result)
								{
									break;
								}
							}
							break;
						// The remaining operators read index 0, and FValeur2 for "between",
						// without a guard. An empty list throws, and the outer handler leaves
						// Result false.
						case TFiltreOperateurType.opSuperieur:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(0)) > 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) > (uint) ((SysUtils.StrToBool(FValeur1.get_Strings(0),false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(FValeur1.get_Strings(0));
									break;
							}
							break;
						case TFiltreOperateurType.opSuperieurEgal:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(0)) >= 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) >= (uint) ((SysUtils.StrToBool(FValeur1.get_Strings(0),false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) >= SysUtils.StrToFloat(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDateTime(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDate(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToTime(FValeur1.get_Strings(0));
									break;
							}
							break;
						case TFiltreOperateurType.opInferieur:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(0)) < 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) < (uint) ((SysUtils.StrToBool(FValeur1.get_Strings(0),false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(FValeur1.get_Strings(0));
									break;
							}
							break;
						case TFiltreOperateurType.opInferieurEgal:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(0)) <= 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = (uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) <= (uint) ((SysUtils.StrToBool(FValeur1.get_Strings(0),false)) ? 1U : 0U);
									break;
								case TChampType.ftmrNumerique: 
									Result = FmrChamp.GetValeurNumerique(aNoLigne) <= SysUtils.StrToFloat(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDateTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDateTime(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrDate: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDate(FValeur1.get_Strings(0));
									break;
								case TChampType.ftmrTime: 
									Result = FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToTime(FValeur1.get_Strings(0));
									break;
							}
							break;
						case TFiltreOperateurType.opComprisEntre:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = !((ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(0)) < 0) || (ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur2) > 0));
									break;
								case TChampType.ftmrBooleen: 
									Result = !(((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) < (uint) ((SysUtils.StrToBool(FValeur1.get_Strings(0),false)) ? 1U : 0U)) || ((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) > (uint) ((SysUtils.StrToBool(FValeur2,false)) ? 1U : 0U)));
									break;
								case TChampType.ftmrNumerique: 
									Result = !(!(FmrChamp.GetValeurNumerique(aNoLigne) >= SysUtils.StrToFloat(FValeur1.get_Strings(0))) || !(FmrChamp.GetValeurNumerique(aNoLigne) <= SysUtils.StrToFloat(FValeur2)));
									break;
								case TChampType.ftmrDateTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDateTime(FValeur1.get_Strings(0))) || !(FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDateTime(FValeur2)));
									break;
								case TChampType.ftmrDate: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToDate(FValeur1.get_Strings(0))) || !(FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToDate(FValeur2)));
									break;
								case TChampType.ftmrTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) >= SysUtils.StrToTime(FValeur1.get_Strings(0))) || !(FmrChamp.GetValeurDateTime(aNoLigne) <= SysUtils.StrToTime(FValeur2)));
									break;
							}
							break;
						case TFiltreOperateurType.opNonComprisEntre:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = !((ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur1.get_Strings(0)) >= 0) && (ComparerTexte(FmrChamp.GetValeurTexte(aNoLigne),FValeur2) <= 0));
									break;
								case TChampType.ftmrBooleen: 
									Result = !(((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) >= (uint) ((SysUtils.StrToBool(FValeur1.get_Strings(0),false)) ? 1U : 0U)) && ((uint) ((FmrChamp.GetValeurBooleen(aNoLigne)) ? 1U : 0U) <= (uint) ((SysUtils.StrToBool(FValeur2,false)) ? 1U : 0U)));
									break;
								case TChampType.ftmrNumerique: 
									Result = !(!(FmrChamp.GetValeurNumerique(aNoLigne) < SysUtils.StrToFloat(FValeur1.get_Strings(0))) && !(FmrChamp.GetValeurNumerique(aNoLigne) > SysUtils.StrToFloat(FValeur2)));
									break;
								case TChampType.ftmrDateTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDateTime(FValeur1.get_Strings(0))) && !(FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDateTime(FValeur2)));
									break;
								case TChampType.ftmrDate: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToDate(FValeur1.get_Strings(0))) && !(FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToDate(FValeur2)));
									break;
								case TChampType.ftmrTime: 
									Result = !(!(FmrChamp.GetValeurDateTime(aNoLigne) < SysUtils.StrToTime(FValeur1.get_Strings(0))) && !(FmrChamp.GetValeurDateTime(aNoLigne) > SysUtils.StrToTime(FValeur2)));
									break;
							}
							break;
						case TFiltreOperateurType.opContient:
							// Only the positive pattern operators honour the "all" marker. Their
							// negative counterparts test index 0 as ordinary text.
							if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
							{
								Result = true;
							}
							else
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),FmrChamp.GetValeurTexte(aNoLigne)) != 0;
										break;
									case TChampType.ftmrBooleen: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) != 0;
										break;
									case TChampType.ftmrNumerique: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) != 0;
										break;
									case TChampType.ftmrDateTime: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
										break;
									case TChampType.ftmrDate: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
										break;
									case TChampType.ftmrTime: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 0;
										break;
								}
							}
							break;
						case TFiltreOperateurType.opNeContientPas:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),FmrChamp.GetValeurTexte(aNoLigne)) == 0;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) == 0;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 0;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 0;
									break;
							}
							break;
						case TFiltreOperateurType.opCommencePar:
							if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
							{
								Result = true;
							}
							else
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),FmrChamp.GetValeurTexte(aNoLigne)) == 1;
										break;
									case TChampType.ftmrBooleen: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) == 1;
										break;
									case TChampType.ftmrNumerique: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) == 1;
										break;
									case TChampType.ftmrDateTime: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
										break;
									case TChampType.ftmrDate: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
										break;
									case TChampType.ftmrTime: 
										Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) == 1;
										break;
								}
							}
							break;
						case TFiltreOperateurType.opNeCommencePasPar:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),FmrChamp.GetValeurTexte(aNoLigne)) != 1;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false)) != 1;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne))) != 1;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 1;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 1;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(FValeur1.get_Strings(0),SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne))) != 1;
									break;
							}
							break;
						case TFiltreOperateurType.opFinitPar:
							if (FValeur1.IndexOf(mrConstante.Units.mrConstante.cAll) != -1)
							{
								Result = true;
							}
							else
							{
								switch (FmrChamp.TypeChamp)
								{
									case TChampType.ftmrTexte: 
										Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) == 1;
										break;
									case TChampType.ftmrBooleen: 
										Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false))) == 1;
										break;
									case TChampType.ftmrNumerique: 
										Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) == 1;
										break;
									case TChampType.ftmrDateTime: 
										Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
										break;
									case TChampType.ftmrDate: 
										Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
										break;
									case TChampType.ftmrTime: 
										Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) == 1;
										break;
								}
							}
							break;
						case TFiltreOperateurType.opNeFinitPasPar:
							switch (FmrChamp.TypeChamp)
							{
								case TChampType.ftmrTexte: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(FmrChamp.GetValeurTexte(aNoLigne))) != 1;
									break;
								case TChampType.ftmrBooleen: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.BoolToStr(FmrChamp.GetValeurBooleen(aNoLigne),false))) != 1;
									break;
								case TChampType.ftmrNumerique: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.FloatToStr(FmrChamp.GetValeurNumerique(aNoLigne)))) != 1;
									break;
								case TChampType.ftmrDateTime: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.DateTimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) != 1;
									break;
								case TChampType.ftmrDate: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.DateToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) != 1;
									break;
								case TChampType.ftmrTime: 
									Result = DelphiSystem.Pos(StrUtils.ReverseString(FValeur1.get_Strings(0)),StrUtils.ReverseString(SysUtils.TimeToStr(FmrChamp.GetValeurDateTime(aNoLigne)))) != 1;
									break;
							}
							break;
					}
				}
				catch (Exception)
				{
				}
			}

			// Applied after both branches, so IsNot also inverts the exception outcomes chosen
			// above.
			if (IsNot)
			{
				Result = !Result;
			}
		}

		return Result;
	}
	
	/// <summary>
	/// Adds every source field this filter reads to aListe, with no duplicates. The fields read are
	/// the main field, the comparison fields under cChamp (the second only for "between"), and, for
	/// free text, the fields the model finds in the formula. AjouterChampSource raises an exception
	/// for a field it cannot trace back to the source.
	/// </summary>
	public override void GetChampSourceUtiliseList(TmrTableList aTableUtiliseModeleSansChargementList, TmrChampList aListe)
	{
		FieldListHolder champs;
		int i;
		TmrChampList List;
		champs.aListe = aListe;
		AjouterChampSource(ref champs,FmrChamp);
		if (FChoix == TChoixType.cChamp)
		{
			AjouterChampSource(ref champs,FmrChampDest1);
			if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
			{
				AjouterChampSource(ref champs,FmrChampDest2);
			}
		}

		if (!FIsTexteAutomatique)
		{
			// The formula is searched through the filter's owning model, or else through the main
			// field's owning model. If neither is a model, the temporary list stays empty.
			List = new TmrChampList();
			if (GetOwner(this) is TmrModele)
			{
				((TmrModele) GetOwner(this)).RetrouverChampDansFormule(List,FTexte);
			}
			else if (GetOwner(FmrChamp) is TmrModele)
			{
				((TmrModele) GetOwner(FmrChamp)).RetrouverChampDansFormule(List,FTexte);
			}

			int nbChamps = List.Count;
			for (i = 0; i < nbChamps; i++)
			{
				AjouterChampSource(ref champs,List[i]);
			}

			List.Free();
		}
	}
	
	/// <summary>
	/// True for any aggregation other than the enum's first value.
	/// </summary>
	public bool IsHaving()
	{
		bool Result = FAgregation != 0;
		return Result;
	}
	
	/// <summary>
	/// Finds the connection that SQL uses when none is passed in. For a TmrFiltreUtilisateur, it
	/// takes the owner of the main field's model when that model is not in IsChargement state, and
	/// otherwise the mrConnDW of the enclosing project. For other filters owned directly by a
	/// model, it takes the model's owner. Otherwise it returns null.
	/// </summary>
	public virtual TmrComponent GetConnexion()
	{
		Component owner;
		TmrComponent Result;
		if (this is TmrFiltreUtilisateur)
		{
			if (!((TmrModele) GetOwner(FmrChamp)).IsChargement)
			{
				Result = (TmrComponent) GetOwner(GetOwner(FmrChamp));
			}
			else
			{
				owner = GetOwner(this);
				for (; !(owner is TmrProjet); owner = GetOwner(owner))
				{
				}

				Result = ((TmrProjet) owner).mrConnDW;
			}
		}
		else if (GetOwner(this) is TmrModele)
		{
			Result = (TmrComponent) GetOwner(GetOwner(this));
		}
		else
		{
			Result = null;
		}

		return Result;
	}
	
	/// <summary>
	/// Returns the model that owns the filter, or the model that owns the main field directly or
	/// through its table. SQL and TraiterAccolades cast the result to TmrModele, so a null here
	/// fails there.
	/// </summary>
	public virtual TmrComponent GetModele()
	{
		TmrComponent Result;
		if (GetOwner(this) is TmrModele)
		{
			Result = (TmrComponent) GetOwner(this);
		}
		else if (GetOwner(FmrChamp) is TmrModele)
		{
			Result = (TmrComponent) GetOwner(FmrChamp);
		}
		else if (GetOwner(FmrChamp) is TmrTable)
		{
			Result = (TmrModele) GetOwner(GetOwner(FmrChamp));
		}
		else
		{
			Result = null;
		}

		return Result;
	}
	
	/// <summary>
	/// Decides whether the condition goes into the SQL or is left to ResultatFiltre. The first test
	/// depends on the product ordinal. After that, the preceding-filter rule and the table-list
	/// check can still turn a true result into false.
	/// </summary>
	public override bool IsBonPourSQL(TmrTableList aTableUtiliseModeleSansChargementList)
	{
		bool Result;
		byte produit = (byte) mrProjet.Units.mrProjet.QuelProduit;
		if (produit >= 1 && produit <= 3)
		{
			// For product ordinals 1 to 3, the filter must be active, with a source main field and
			// comparison fields that are source or database-calculated fields, grouped as in this
			// expression. Failing that, an active model field calculated in the database also
			// qualifies. A filter owned by a TmrModeleFichier never does.
			Result = IsActif && FmrChamp.IsChampSource() && (FChoix == TChoixType.cValeur || FmrChampDest1.IsChampSource() || ((TmrChampBI) FmrChampDest1).CalculType == TCalculType.cBDD && (!(FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre) || FmrChampDest2.IsChampSource() || ((TmrChampBI) FmrChampDest2).CalculType == TCalculType.cBDD));
			if (!Result)
			{
				Result = IsActif && GetOwner(FmrChamp) is TmrModele && ((TmrChampBI) FmrChamp).CalculType == TCalculType.cBDD;
			}

			if (Result && GetOwner(this) is TmrModeleFichier)
			{
				Result = false;
			}
		}
		else if ((produit >= 4 && produit <= 8) || mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
		{
			Result = IsActif;
		}
		else
		{
			Result = false;
		}

		// When the owner takes preceding filters into account and has a parent group in progress,
		// a filter qualifies only inside that same group, when the group is not an OR, and when
		// its index is below IndexDsParent. For example, with IndexDsParent 2 in an AND group, the
		// filter at index 1 is kept and the one at index 2 is not. Search filters skip this rule.
		if (Result && !FIsFiltreRechercher && ((TmrOwnerFiltre) GetOwner(this)).IsTenirComptePrecedent && ((TmrOwnerFiltre) GetOwner(this)).mrFiltreParentEC != null && (!object.Equals(FmrGroupeParent,((TmrOwnerFiltre) GetOwner(this)).mrFiltreParentEC) || FmrGroupeParent.OperateurLogique == TOperateurLogique.opOu || FmrGroupeParent.mrFiltreList.IndexOf(this) >= ((TmrOwnerFiltre) GetOwner(this)).IndexDsParent))
		{
			Result = false;
		}

		if (Result)
		{
			Result = GetIsUtileModeleSansChargement(aTableUtiliseModeleSansChargementList);
		}

		return Result;
	}
	
	/// <summary>
	/// Builds the text shown for the filter. It starts with aTexteComplementaire, then the "not"
	/// word or a space, and an opening parenthesis when empty values are included. The link from
	/// LienToujoursAppliqued is placed in front of all of that. Every "&lt;" from user text, and
	/// the "&lt;" in operator symbols, is written as "&amp;lt;", because the result is markup.
	/// </summary>
	public override string GetTexteAfficher([System.Runtime.InteropServices.In] TmrLangue aLangue, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] string aTexteComplementaire)
	{
		ComplementText complement;
		complement.aTexteComplementaire = aTexteComplementaire;
		string Result = complement.aTexteComplementaire;
		if (IsNot)
		{
			Result += mrResourceString.Units.mrResourceString.rs_Non + "  ";
		}
		else
		{
			Result += " ";
		}

		if (FIsAvecEmpty)
		{
			Result += "(";
		}

		if (!FIsTexteAutomatique)
		{
			Result = LienToujoursAppliqued(this, ref complement) + Result + SysUtils.StringReplace(FTexte, "<", "&lt;", TReplaceFlags.rfReplaceAll);
		}
		else
		{
			if (FmrChamp != null)
			{
				// Source fields are labelled with their table alias, as "alias.label". The label
				// is wrapped in the aggregation the same way SQL wraps the column.
				if (FmrChamp.IsChampSource())
				{
					Result = LienToujoursAppliqued(this, ref complement) + Result + TmrChamp.ClassAjouterAgregation(TmrChamp.QueryFieldFactory.Instance, ((TmrTable) GetOwner(FmrChamp)).Alias + "." + FmrChamp.GetLibelle(aLangue) + " ", FAgregation, FmrChamp.IsFormuleSQLCalculed());
				}
				else
				{
					Result = LienToujoursAppliqued(this, ref complement) + Result + TmrChamp.ClassAjouterAgregation(TmrChamp.QueryFieldFactory.Instance, FmrChamp.GetLibelle(aLangue), FAgregation, FmrChamp.IsFormuleSQLCalculed());
				}
			}

			switch (FOperateur)
			{
				case TFiltreOperateurType.opEgal:
					Result += " = ";
					break;
				case TFiltreOperateurType.opDifferentDe:
					Result += " &lt;> ";
					break;
				case TFiltreOperateurType.opSuperieur:
					Result += " > ";
					break;
				case TFiltreOperateurType.opSuperieurEgal:
					Result += " >= ";
					break;
				case TFiltreOperateurType.opInferieur:
					Result += " &lt; ";
					break;
				case TFiltreOperateurType.opInferieurEgal:
					Result += " &lt;= ";
					break;
				case TFiltreOperateurType.opComprisEntre:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_ComprisEntre + " ";
					break;
				case TFiltreOperateurType.opNonComprisEntre:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NonComprisEntre + " ";
					break;
				case TFiltreOperateurType.opContient:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Contient + " ";
					break;
				case TFiltreOperateurType.opNeContientPas:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NeContientPas + " ";
					break;
				case TFiltreOperateurType.opCommencePar:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_CommencePar + " ";
					break;
				case TFiltreOperateurType.opNeCommencePasPar:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NeCommencePasPar + " ";
					break;
				case TFiltreOperateurType.opFinitPar:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_FinitPar + " ";
					break;
				case TFiltreOperateurType.opNeFinitPasPar:
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_NeFinitPasPar + " ";
					break;
			}

			// A value choice shows Valeur1's comma text, plus " and Valeur2" for "between". Every
			// other choice shows the comparison fields' labels instead.
			if (FChoix == TChoixType.cValeur)
			{
				Result += SysUtils.StringReplace(Valeur1.CommaText, "<", "&lt;", TReplaceFlags.rfReplaceAll);
				if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
				{
					Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + SysUtils.StringReplace(FValeur2, "<", "&lt;", TReplaceFlags.rfReplaceAll);
				}
			}
			else
			{
				if (FmrChampDest1 != null)
				{
					if (FmrChampDest1.IsChampSource())
					{
						Result += ((TmrTable) GetOwner(FmrChampDest1)).Alias + "." + FmrChampDest1.GetLibelle(aLangue);
					}
					else
					{
						Result += FmrChampDest1.GetLibelle(aLangue);
					}
				}

				if ((FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre) && FmrChampDest2 != null)
				{
					if (FmrChampDest2.IsChampSource())
					{
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + ((TmrTable) GetOwner(FmrChampDest2)).Alias + "." + FmrChampDest2.GetLibelle(aLangue);
					}
					else
					{
						Result = Result + " " + mrResourceString.Units.mrResourceString.rs_Et + " " + FmrChampDest2.GetLibelle(aLangue);
					}
				}
			}

			// Closes the parenthesis opened for empty values with an "IS NULL" alternative.
			// FmrChamp is dereferenced here even though the label above checks it for null.
			if (FIsAvecEmpty)
			{
				if (FmrChamp.IsChampSource())
				{
					Result = Result + " OR " + TmrChamp.ClassAjouterAgregation(TmrChamp.QueryFieldFactory.Instance, ((TmrTable) GetOwner(FmrChamp)).Alias + "." + FmrChamp.GetLibelle(aLangue) + " ", FAgregation, FmrChamp.IsFormuleSQLCalculed()) + " IS NULL) ";
				}
				else
				{
					Result = Result + " OR " + TmrChamp.ClassAjouterAgregation(TmrChamp.QueryFieldFactory.Instance, FmrChamp.GetLibelle(aLangue), FAgregation, FmrChamp.IsFormuleSQLCalculed()) + " IS NULL) ";
				}
			}

			Result = mrCommun.Units.mrCommun.OterDiese(Result);
		}

		return Result;
	}
	
	/// <summary>
	/// Returns Valeur1 as delimited text with the date keywords replaced. Each keyword is searched
	/// without regard to case and replaced everywhere, in this order: last ETL date, today's date,
	/// last successful ETL date. The ETL dates come from the model returned by GetModele.
	/// </summary>
	public string GetValeur1AccoladeTraitee()
	{
		string Result = Valeur1.DelimitedText;
		if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDate), SysUtils.LowerCase(Result)) != 0)
		{
			Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDate, SysUtils.DateTimeToStr(((TmrModele) GetModele()).DateDernierETL), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
		}

		if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cDate), SysUtils.LowerCase(Result)) != 0)
		{
			Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cDate, SysUtils.DateToStr(SysUtils.Date()), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
		}

		if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDateOK), SysUtils.LowerCase(Result)) != 0)
		{
			Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDateOK, SysUtils.DateTimeToStr(((TmrModele) GetModele()).DateDernierETLOK), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
		}

		return Result;
	}
	
	/// <summary>
	/// Assigns directly, bypassing SetmrChamp, so the filter is not marked modified.
	/// </summary>
	public void ChangerChampSansModifierModele(TmrChamp aChamp)
	{
		FmrChamp = aChamp;
	}

	[BrowsableAttribute(true)]
	public TmrChamp mrChamp
	{
		get { TmrChamp Result = FmrChamp;
		return Result; }
		[param: System.Runtime.InteropServices.In]set { SetmrChamp(value); }
	}
	
	[BrowsableAttribute(true)]
	public bool IsActif
	{
		get { bool Result = GetIsActif();
		return Result; }
		[param: System.Runtime.InteropServices.In]set { SetIsActif(value); }
	}
	
	[BrowsableAttribute(true)]
	public TAgregationType Agregation
	{
		get { TAgregationType Result = GetAgregation();
		return Result; }
		[param: System.Runtime.InteropServices.In]set { SetAgregation(value); }
	}
	
	[BrowsableAttribute(true)]
	public TChoixType Choix
	{
		get { TChoixType Result = FChoix;
		return Result; }
		[param: System.Runtime.InteropServices.In]set { SetChoix(value); }
	}
	
	[BrowsableAttribute(true)]
	public TFiltreOperateurType Operateur
	{
		get { TFiltreOperateurType Result = FOperateur;
		return Result; }
		[param: System.Runtime.InteropServices.In]set { SetOperateur(value); }
	}
	
	/// <summary>
	/// Read-only property returning the live list. Callers edit the values in place, and such edits
	/// do not mark the filter modified.
	/// </summary>
	[BrowsableAttribute(true)]
	public TStringList Valeur1
	{
		get { TStringList Result = FValeur1;
		return Result; }
	}
	
	[BrowsableAttribute(true)]
	public string Valeur2
	{
		get { string Result = FValeur2;
		return Result; }
		[param: System.Runtime.InteropServices.In]set { SetValeur2(value); }
	}
	
	/// <summary>
	/// This setter and the ones for the plain flags below assign directly, without marking the
	/// filter modified.
	/// </summary>
	[BrowsableAttribute(true)]
	public TmrChamp mrChampDest1
	{
		get { TmrChamp Result = FmrChampDest1;
		return Result; }
		set { FmrChampDest1 = value; }
	}
	
	[BrowsableAttribute(true)]
	public TmrChamp mrChampDest2
	{
		get { TmrChamp Result = FmrChampDest2;
		return Result; }
		set { FmrChampDest2 = value; }
	}
	
	[BrowsableAttribute(true)]
	public bool IsTenirComptePrecedent
	{
		get { bool Result = FIsTenirComptePrecedent;
		return Result; }
		set { FIsTenirComptePrecedent = value; }
	}
	
	[BrowsableAttribute(true)]
	public bool IsTexteAutomatique
	{
		get { bool Result = FIsTexteAutomatique;
		return Result; }
		set { FIsTexteAutomatique = value; }
	}
	
	[BrowsableAttribute(true)]
	public string Texte
	{
		get { string Result = FTexte;
		return Result; }
		set { FTexte = value; }
	}
	
	[BrowsableAttribute(true)]
	public bool IsToujoursAppliqued
	{
		get { bool Result = GetIsToujoursAppliqued();
		return Result; }
		[param: System.Runtime.InteropServices.In]set { SetIsToujoursAppliqued(value); }
	}
	
	[BrowsableAttribute(true)]
	public bool IsAvecEmpty
	{
		get { bool Result = FIsAvecEmpty;
		return Result; }
		set { FIsAvecEmpty = value; }
	}
	
	[BrowsableAttribute(true)]
	public bool IsFiltreRechercher
	{
		get { bool Result = FIsFiltreRechercher;
		return Result; }
		set { FIsFiltreRechercher = value; }
	}
	
	[BrowsableAttribute(true)]
	public string TexteRecherche
	{
		get { string Result = FTexteRecherche;
		return Result; }
		set { FTexteRecherche = value; }
	}
	
	/// <summary>
	/// Forces the class constructor of the mrFiltre unit type to run before this class is first
	/// used.
	/// </summary>
	static TmrFiltre()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
	}
	
	/// <summary>
	/// Forwards to the base constructor and sets no fields itself. The factory below uses this
	/// constructor and the other forwarding ones.
	/// </summary>
	public TmrFiltre(Component aOwner, TmrList aList) : 
			base(aOwner, aList)
	{
	}
	
	public TmrFiltre(Component aOwner, TmrList aList, string aNom) : 
			base(aOwner, aList, aNom)
	{
	}
	
	public TmrFiltre(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : 
			base(aOwner, aList, aNom, aTraductionListCommaText)
	{
	}
	
	public TmrFiltre()
	{
	}

	/// <summary>
	/// Shorthand for the component's owner. Many methods chain calls to it to reach models, tables
	/// and projects.
	/// </summary>
	private static Component GetOwner(Component aComponent)
	{
		return TComponentHelper.get_Owner(aComponent);
	}

	/// <summary>
	/// Ordinal comparison with null read as "". It is case-sensitive and orders by character code,
	/// so ComparerTexte("a", "B") is positive because 'a' (97) comes after 'B' (66).
	/// </summary>
	private static int ComparerTexte(string aTexte1, string aTexte2)
	{
		return string.CompareOrdinal(aTexte1 ?? "", aTexte2 ?? "");
	}

	private static void AjouterChampUnique([System.Runtime.InteropServices.In] ref FieldListHolder a, TmrChamp aChp)
	{
		if (a.aListe.IndexOf(aChp) == -1)
		{
			a.aListe.Add(aChp);
		}
	}

	/// <summary>
	/// Resolves a field to source fields. A source field is added as is. A BI field contributes its
	/// source field when it has one, or all the source fields it uses when it is calculated in the
	/// database. Any other field raises an exception that names it.
	/// </summary>
	private static void AjouterChampSource([System.Runtime.InteropServices.In] ref FieldListHolder a, TmrChamp aChp)
	{
		if (aChp.IsChampSource())
		{
			AjouterChampUnique(ref a,aChp);
		}
		else if (((TmrChampBI) aChp).mrChampSource != null)
		{
			AjouterChampUnique(ref a,((TmrChampBI) aChp).mrChampSource);
		}
		else if (((TmrChampBI) aChp).CalculType == TCalculType.cBDD)
		{
			((TmrChampBI) aChp).RemplirChampSourceUtilise(a.aListe,true,true);
		}
		else
		{
			throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { aChp.Nom }));
		}
	}
	
	/// <summary>
	/// Source fields are added once each. Any other field is treated as a TmrChampBI and
	/// contributes every source field it uses.
	/// </summary>
	private static void AjouterChpSource([System.Runtime.InteropServices.In] ref SourceFieldHolder a, TmrChamp aChp)
	{
		if (aChp.IsChampSource())
		{
			if (a.ChpSourceList.IndexOf(aChp) == -1)
			{
				a.ChpSourceList.Add(aChp);
			}
		}
		else
		{
			((TmrChampBI) aChp).RemplirChampSourceUtilise(a.ChpSourceList,true,true);
		}
	}
	
	/// <summary>
	/// Returns a link, keyed by the always-applied key, around an image. The image index depends on
	/// whether complement text is present and on IsToujoursAppliqued. The result is empty unless
	/// GetIsDataAndCo holds.
	/// </summary>
	private static string LienToujoursAppliqued([System.Runtime.InteropServices.In] TmrFiltre Self, [System.Runtime.InteropServices.In] ref ComplementText a)
	{
		string Result;
		if (mrCommun.Units.mrCommun.GetIsDataAndCo())
		{
			if (ComparerTexte(a.aTexteComplementaire,"") != 0)
			{
				if (Self.IsToujoursAppliqued)
				{
					Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:20\"></a>";
				}
				else
				{
					Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:19\"></a>";
				}
			}
			else if (Self.IsToujoursAppliqued)
			{
				Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:6\"></a>";
			}
			else
			{
				Result = "<a href=\"" + mrConstante.Units.mrConstante.cCleIsToujoursAppliqued + "\"><IMG src=\"idx:5\"></a>";
			}
		}
		else
		{
			Result = "";
		}

		return Result;
	}
	
	/// <summary>
	/// Same keyword replacement as GetValeur1AccoladeTraitee, applied to a single value just before
	/// SQL formats it.
	/// </summary>
	private static string TraiterAccolades([System.Runtime.InteropServices.In] TmrFiltre Self, string aValeur)
	{
		string Result = aValeur;
		if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDate), SysUtils.LowerCase(Result)) != 0)
		{
			Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDate, SysUtils.DateTimeToStr(((TmrModele) Self.GetModele()).DateDernierETL), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
		}

		if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cDate), SysUtils.LowerCase(Result)) != 0)
		{
			Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cDate, SysUtils.DateToStr(SysUtils.Date()), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
		}

		if (DelphiSystem.Pos(SysUtils.LowerCase(mrConstante.Units.mrConstante.cETLDateOK), SysUtils.LowerCase(Result)) != 0)
		{
			Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cETLDateOK, SysUtils.DateTimeToStr(((TmrModele) Self.GetModele()).DateDernierETLOK), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
		}

		return Result;
	}
	
	/// <summary>
	/// Renders a field for SQL. It uses the bracketed name when aIsNomChampCrochet is set and the
	/// SQL formula otherwise, wrapped in the filter's aggregation when GetIsAjouterAgregation
	/// allows. Without aggregation, a calculated formula is wrapped in parentheses, so a formula
	/// "a+b" becomes "( a+b )" and keeps its precedence next to the operator.
	/// </summary>
	private static string NomChampSQL([System.Runtime.InteropServices.In] ref FilterFlags a, [System.Runtime.InteropServices.In] TmrFiltre Self, TmrChamp aChamp)
	{
		string Result;
		if (Self.GetIsAjouterAgregation(aChamp))
		{
			if (a.aIsNomChampCrochet)
			{
				Result = TmrChamp.ClassAjouterAgregation(TmrChamp.QueryFieldFactory.Instance, aChamp.NomAvecCrochet(), Self.FAgregation, aChamp.IsFormuleSQLCalculed());
			}
			else
			{
				Result = TmrChamp.ClassAjouterAgregation(TmrChamp.QueryFieldFactory.Instance, aChamp.FormuleSQL(false, a.aIsFiltreDeleteInsertSuppression, 1, null, 0), Self.FAgregation, aChamp.IsFormuleSQLCalculed());
			}
		}
		else if (a.aIsNomChampCrochet)
		{
			Result = aChamp.NomAvecCrochet();
		}
		else
		{
			Result = StrUtils.IfThen(aChamp.IsFormuleSQLCalculed(), "( ", "") + aChamp.FormuleSQL(false, a.aIsFiltreDeleteInsertSuppression, 1, null, 0) + StrUtils.IfThen(aChamp.IsFormuleSQLCalculed(), " )", "");
		}

		return Result;
	}

	/// <summary>
	/// Class-info factory that creates TmrFiltre instances through each constructor overload. Its
	/// class constructor sets Prototype and makes sure TmrFiltre's own class constructor has run.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
	public class TmrFiltreFactory : TmrFiltreGeneral.ClassInfo2
	{
		public static TmrFiltreFactory Prototype;
		public TmrFiltreFactory()
		{
			// Records TmrFiltre as the produced type, with the general filter's prototype as its
			// parent class info.
			FInstanceTypeHandle = typeof(TmrFiltre).TypeHandle;
			FClassParent = TmrFiltreGeneral.ClassInfo2.ClassPrototype;
		}

		static TmrFiltreFactory()
		{
			Prototype = new TmrFiltre.TmrFiltreFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFiltre).TypeHandle);
		}

		public override object CreateInstance(Component aOwner)
		{
			object instance = new TmrFiltre(aOwner);
			return instance;
		}
		
		public override object CreateInstance(Component aOwner, TmrList aList)
		{
			object instance = new TmrFiltre(aOwner, aList);
			return instance;
		}
		
		public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
		{
			object instance = new TmrFiltre(aOwner, aList, aNom);
			return instance;
		}
		
		public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
		{
			object instance = new TmrFiltre(aOwner, aList, aNom, aTraductionListCommaText);
			return instance;
		}
		
		public override object CreateInstance()
		{
			object instance = new TmrFiltre();
			return instance;
		}
	}

}

}
