/*
 * Represents one field of a model: its name, type, size and database description, the text of its
 * current and previous row values, and the derived fields that copy from it. The typed getters and
 * setters all read and write the same text slots. Each SetValeur call moves the history forward
 * one step, and Annuler moves it back once. Changes to the name, type, size or description are
 * pushed to destination fields, to the owning model's modified flag, and to formulas that refer to
 * the field as [(alias).(name)]. RafraichirValeurList builds and runs a SELECT DISTINCT on the
 * field to fill ValeurList, following the owner chain from field to table, model, connection and
 * project.
 */
namespace mrChamp
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using mrComponent;
	using mrConstante;
	using mrFiltre;
	using mrTable;

	[TUnitName("mrChamp")]
	public partial class TmrChamp : TmrComponent
	{
		/// <summary>
		/// Database description. When it is empty, DescriptionBDD falls back to the field name and
		/// formula references use the bare name.
		/// </summary>
		protected internal string FDescriptionBDD;
		/// <summary>
		/// Field type. It decides DataType, which date/time parser the getters use, and whether
		/// Taille reports FTaille.
		/// </summary>
		protected internal mrConstante.TChampType FTypeChamp;
		/// <summary>
		/// Stored size. It is kept for every type, but Taille only reports it for text fields.
		/// </summary>
		protected internal int FTaille;
		// The value read for the current row, the one read before it, and the one before that
		// (kept so Annuler can step back once).
		protected internal string FValueTexte;
		protected internal string FValuePrecedenteTexte;
		protected internal string FValuePrecedenteRollback;
		/// <summary>
		/// Distinct values filled by RafraichirValeurList. The list is created on the first refresh
		/// and cleared on later ones, so it stays null until a refresh has run.
		/// </summary>
		protected internal TStringList FValeurList;
		/// <summary>
		/// Fields derived from this one. Renames and type and size changes are pushed to them, and
		/// Supprimer either detaches this field from them or deletes them.
		/// </summary>
		protected internal TmrChampList FmrChampDestList;
		/// <summary>
		/// Set back to true by the owner constructors and at the start of each
		/// RafraichirValeurList.
		/// </summary>
		protected internal bool FIsAvertissement1000Valeur;
		/// <summary>
		/// Position number appended to the SQL alias. RafraichirValeurList sets it to 0 before it
		/// builds its query.
		/// </summary>
		protected internal int FPlaceDansRequete;
		/// <summary>
		/// A single progress handler: the event accessors replace it rather than combine delegates.
		/// </summary>
		protected internal TRafraichirValeurList FOnRafraichirValeurList;
		protected internal object FMyTag;

		#region Class methods and operators

		[CLSCompliant(false), ComVisible(false)]
		public partial class QueryFieldFactory : TmrComponent.ComponentClass
		{
			/// <summary>
			/// Shared factory, created by the static constructor below.
			/// </summary>
			public static QueryFieldFactory Instance;
			public QueryFieldFactory(): base()
			{
				// Ties the factory to TmrChamp's runtime type and names the component factory as
				// its parent.
				FInstanceTypeHandle = typeof(TmrChamp).TypeHandle;
				FClassParent = TmrComponent.ComponentClass.componentClass;
			}
			#region Class methods and operators

			/// <summary>
			/// Builds Instance, then forces TmrChamp's static constructor to run, so the unit class
			/// it initialises is ready before any field is created.
			/// </summary>
			static QueryFieldFactory()
			{
				Instance = new TmrChamp.QueryFieldFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrChamp).TypeHandle);
			}
			#endregion Class methods and operators

			/// <summary>
			/// Each CreateInstance and CreateComponent overload forwards to the TmrChamp
			/// constructor that takes the same arguments.
			/// </summary>
			public override object CreateInstance(Component aOwner)
			{
				return new TmrChamp(aOwner);
			}

			public virtual object CreateComponent(Component aOwner, TmrChampList aList)
			{
				return new TmrChamp(aOwner, aList);
			}

			public virtual object CreateComponent(Component aOwner, TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, int aTaille)
			{
				return new TmrChamp(aOwner, aList, aNom, aTypeChamp, aTaille);
			}
			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList)
			{
				return new TmrChamp(aOwner, aList);
			}

			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				return new TmrChamp(aOwner, aList, aNom);
			}

			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				return new TmrChamp(aOwner, aList, aNom, aTraductionListCommaText);
			}

			public override Object CreateInstance()
			{
				return new TmrChamp();
			}
		}
		#endregion Class methods and operators
		#region Methods

		/// <summary>
		/// Maps the field type to the dataset field type. Numbers map to ftFloat, and any type not
		/// listed falls back to ftString.
		/// </summary>
		internal TFieldType GetDataType()
		{
			TFieldType Result;
			switch (TypeChamp)
			{
				case mrConstante.TChampType.ftmrTexte:
					Result = TFieldType.ftString;
					break;
				case mrConstante.TChampType.ftmrBooleen:
					Result = TFieldType.ftBoolean;
					break;
				case mrConstante.TChampType.ftmrNumerique:
					Result = TFieldType.ftFloat;
					break;
				case mrConstante.TChampType.ftmrDateTime:
					Result = TFieldType.ftDateTime;
					break;
				case mrConstante.TChampType.ftmrDate:
					Result = TFieldType.ftDate;
					break;
				case mrConstante.TChampType.ftmrTime:
					Result = TFieldType.ftTime;
					break;
				default:
					Result = TFieldType.ftString;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Returns the stored description, or the field name when none is set.
		/// </summary>
		internal string GetDescriptionBDD()
		{
			string Result;
			if (!string.IsNullOrEmpty(FDescriptionBDD))
				Result = FDescriptionBDD;
			else
				Result = FNom;
			return Result;
		}

		/// <summary>
		/// The description is part of the name used in formula references, so a change rewrites
		/// every formula that uses the old reference.
		/// </summary>
		internal void SetDescriptionBDD(string Value)
		{
			int i;
			mrModele.TmrModele modele = null;
			string ancienNomComplet;

			// Null and empty compare equal, so assigning "" over null does nothing.
			if (!string.Equals(FDescriptionBDD ?? "", Value ?? ""))
			{
				// The model is either the direct owner or, for a table-owned field, the table's
				// owner.
				if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
					modele = (mrModele.TmrModele) TComponentHelper.get_Owner(this);
				else if (TComponentHelper.get_Owner(this) != null && 
					TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is mrModele.TmrModele)
					modele = (mrModele.TmrModele) TComponentHelper.get_Owner(TComponentHelper.get_Owner(this));
				if (modele != null)
					modele.SetIsModified(true);
				// The old reference text is captured before FDescriptionBDD changes, so it can
				// still be matched.
				ancienNomComplet = NomAvecDescriptionBDD("");
				FDescriptionBDD = Value;
				// Only BI fields that are not groups and have no source field get their formulas
				// rewritten, and the match ignores case. Example with alias T1, name CODE and a
				// description going from empty to Client: [(T1).(CODE)] becomes [(T1).(CODE :
				// Client)].
				if (TComponentHelper.get_Owner(this) is mrTable.TmrTable && modele != null)
					for (i = 0; i <= modele.mrChampBIList.Count - 1; i++)
						if (!modele.mrChampBIList[i].IsGroupe && modele.mrChampBIList[i].mrChampSource == null)
							modele.mrChampBIList[i].TexteFormule = SysUtils.StringReplace(
								modele.mrChampBIList[i].TexteFormule, 
								"[(" + ((mrTable.TmrTable) TComponentHelper.get_Owner(this)).Alias + ").(" + 
								ancienNomComplet + ")]", 
								"[(" + ((mrTable.TmrTable) TComponentHelper.get_Owner(this)).Alias + ").(" + 
								NomAvecDescriptionBDD("") + ")]", 
								TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
		}

		/// <summary>
		/// Only text fields report a size. For other types Taille reads 0 even when FTaille holds a
		/// value.
		/// </summary>
		protected internal virtual int GetTaille()
		{
			int Result;
			if (FTypeChamp == mrConstante.TChampType.ftmrTexte)
				Result = FTaille;
			else
				Result = 0;
			return Result;
		}

		/// <summary>
		/// Overridable SQL name. The base class returns the field name unchanged.
		/// </summary>
		protected internal virtual string GetNomSQL()
		{
			return Nom;
		}

		/// <summary>
		/// Builds a hint whose lines are separated by carriage returns: the name, then the type,
		/// then the database description when one is set. Text types add the size in parentheses
		/// after the type.
		/// </summary>
		protected internal virtual string GetHintProp()
		{
			string Result = mrResourceString.Units.mrResourceString.rs_Nom + " : " + FNom;
			Result = Result + "\r" + mrResourceString.Units.mrResourceString.rs_TypeChamp + " : ";
			switch (FTypeChamp)
			{
				case mrConstante.TChampType.ftmrTexte:
					Result = Result + mrResourceString.Units.mrResourceString.rs_Texte + 
						"(" + SysUtils.IntToStr(FTaille) + ")";
					break;
				case mrConstante.TChampType.ftmrBooleen:
					Result = Result + mrResourceString.Units.mrResourceString.rs_Booleen;
					break;
				case mrConstante.TChampType.ftmrNumerique:
					Result = Result + mrResourceString.Units.mrResourceString.rs_Numerique;
					break;
				case mrConstante.TChampType.ftmrDateTime:
					Result = Result + mrResourceString.Units.mrResourceString.rs_DateHeure;
					break;
				case mrConstante.TChampType.ftmrDate:
					Result = Result + mrResourceString.Units.mrResourceString.rs_Date;
					break;
				case mrConstante.TChampType.ftmrTime:
					Result = Result + mrResourceString.Units.mrResourceString.rs_Heure;
					break;
			}
			if (!string.IsNullOrEmpty(FDescriptionBDD))
				Result = Result + "\r" + mrResourceString.Units.mrResourceString.rs_DescriptionAS400 + 
					" : " + FDescriptionBDD;
			return Result;
		}

		/// <summary>
		/// The alias is the Syntaxer result (called with 25) plus '_' and FPlaceDansRequete.
		/// Because '_' is always appended, the string is never empty. A leading '_' is replaced by
		/// 'A', so "_X_0" becomes "AX_0".
		/// </summary>
		protected internal string GetAliasSQL()
		{
			string Result = mrCommun.Units.mrCommun.Syntaxer(GetNomSQL(), 25) + "_" + 
				SysUtils.IntToStr(FPlaceDansRequete);
			if (Result[0] == '_')
				Result = "A" + Result.Substring(1);
			return Result;
		}

		/// <summary>
		/// Base fields are never groups; subclasses may override this.
		/// </summary>
		protected internal virtual bool GetIsGroupe()
		{
			return false;
		}

		protected internal virtual bool GetIsVisible()
		{
			return true;
		}

		/// <summary>
		/// Renaming runs in three steps: destination fields that share the old name are renamed,
		/// then this field is renamed, then model formulas that refer to the table alias and the
		/// old name are rewritten.
		/// </summary>
		protected internal override void SetNom(string Value)
		{
			int i;
			mrModele.TmrModele modele;
			string ancienNom;
			string texteFormule;

			if (!string.Equals(FNom ?? "", Value ?? ""))
			{
				if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
					((mrModele.TmrModele) TComponentHelper.get_Owner(this)).SetIsModified(false);
				else if (TComponentHelper.get_Owner(this) != null && 
					TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is mrModele.TmrModele)
					((mrModele.TmrModele) TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this))).SetIsModified(false);
				// A destination is renamed only when it still has the old name and is either not a
				// consolidated field or a consolidated field with exactly one source.
				if (FmrChampDestList != null)
					for (i = 0; i <= FmrChampDestList.Count - 1; i++)
						if (!(FmrChampDestList[i] is mrChampConso.TmrChampConso) || 
							((mrChampConso.TmrChampConso) FmrChampDestList[i]).mrChampSourceList.Count == 1)
							if (string.Equals(FmrChampDestList[i].Nom ?? "", FNom ?? ""))
								FmrChampDestList[i].Nom = Value;
				// The old name must be read before base.SetNom, because the replace pattern below
				// needs it.
				ancienNom = GetNom();
				base.SetNom(Value);
				if (TComponentHelper.get_Owner(this) is mrTable.TmrTable)
				{
					// For a table-owned field, the table's owner is cast directly to the model.
					modele = (mrModele.TmrModele) TComponentHelper.get_Owner(TComponentHelper.get_Owner(this));
					for (i = 0; i <= modele.mrChampBIList.Count - 1; i++)
					{
						// The replacement text is computed for every BI field. It is stored only
						// on fields that are not groups and have no source (for consolidated
						// fields, an empty source list), and only when the text actually changes.
						texteFormule = SysUtils.StringReplace(modele.mrChampBIList[i].TexteFormule, 
							"[(" + ((mrTable.TmrTable) TComponentHelper.get_Owner(this)).Alias + ").(" + 
							ancienNom + ")]", 
							"[(" + ((mrTable.TmrTable) TComponentHelper.get_Owner(this)).Alias + ").(" + 
							GetNom() + ")]", 
							TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
						if (!modele.mrChampBIList[i].IsGroupe)
							if (!(modele.mrChampBIList[i] is mrChampConso.TmrChampConso) && 
								modele.mrChampBIList[i].mrChampSource == null || 
								modele.mrChampBIList[i] is mrChampConso.TmrChampConso && 
								((mrChampConso.TmrChampConso) modele.mrChampBIList[i]).mrChampSourceList.Count == 0)
								if (!string.Equals(modele.mrChampBIList[i].TexteFormule ?? "", texteFormule ?? ""))
									modele.mrChampBIList[i].TexteFormule = texteFormule;
					}
				}
			}
		}

		/// <summary>
		/// Stores the type, marks the model modified, then recurses into each destination field, so
		/// a whole chain of derived fields follows the change.
		/// </summary>
		protected internal virtual void SetTypeChamp(mrConstante.TChampType Value)
		{
			int i;

			if (FTypeChamp != Value)
			{
				FTypeChamp = Value;
				if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
					((mrModele.TmrModele) TComponentHelper.get_Owner(this)).SetIsModified(true);
				else if (TComponentHelper.get_Owner(this) != null && 
					TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is mrModele.TmrModele)
					((mrModele.TmrModele) TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this))).SetIsModified(true);
				if (FmrChampDestList != null)
					for (i = 0; i <= FmrChampDestList.Count - 1; i++)
						FmrChampDestList[i].SetTypeChamp(Value);
			}
		}

		/// <summary>
		/// Same propagation as SetTypeChamp. Destinations are updated through the Taille property,
		/// which calls their own SetTaille.
		/// </summary>
		protected internal virtual void SetTaille(int Value)
		{
			int i;

			if (FTaille != Value)
			{
				FTaille = Value;
				if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
					((mrModele.TmrModele) TComponentHelper.get_Owner(this)).SetIsModified(true);
				else if (TComponentHelper.get_Owner(this) != null && 
					TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is mrModele.TmrModele)
					((mrModele.TmrModele) TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this))).SetIsModified(true);
				if (FmrChampDestList != null)
					for (i = 0; i <= FmrChampDestList.Count - 1; i++)
						FmrChampDestList[i].Taille = Value;
			}
		}

		/// <summary>
		/// Construit un filtre temporaire sur le critère valeurSupp
		/// </summary>
		protected internal Component CreerFiltreSupplentaire(Component aOwner, string valeurSupp)
		{
			// The group and its filter are both owned by aOwner. RafraichirValeurList releases the
			// group with Liberer in its finally block.
			TmrFiltreGroupe filtreGroupe = new TmrFiltreGroupe(aOwner);
			TmrFiltre filtre;

			filtre = new TmrFiltre(aOwner);
			filtreGroupe.mrFiltreList.Add(filtre);
			filtre.mrChamp = this;
			// A search filter with the "contains" operator, holding the single value in Valeur1.
			filtre.IsFiltreRechercher = true;
			filtre.Operateur = TFiltreOperateurType.opContient;
			filtre.Valeur1.Add(valeurSupp);
			return filtreGroupe;
		}

		/// <summary>
		/// Undoes one SetValeur call by moving the history back one step. After setting A, B and C
		/// the slots hold C, B, A; Annuler leaves B, A. The rollback slot is not moved, so a second
		/// Annuler with no new set gives A, A.
		/// </summary>
		protected internal virtual void Annuler(TmrNoLigne aNoLigne)
		{
			FValueTexte = FValuePrecedenteTexte;
			FValuePrecedenteTexte = FValuePrecedenteRollback;
		}

		/// <summary>
		/// Creates an empty destination list and leaves ValeurList null until the first refresh.
		/// </summary>
		public TmrChamp(Component aOwner) : base(aOwner)
		{
			FValeurList = null;
			FmrChampDestList = new TmrChampList();
			FIsAvertissement1000Valeur = true;
		}

		/// <summary>
		/// Starts from the same state as the owner-only constructor.
		/// </summary>
		public TmrChamp(Component aOwner, TmrChampList aList) : base(aOwner)
		{
			FValeurList = null;
			FmrChampDestList = new TmrChampList();
			FIsAvertissement1000Valeur = true;
		}

		/// <summary>
		/// Chains to the list constructor, then writes name, type and size straight into the
		/// fields. This skips the setters, so no model is marked modified and nothing is
		/// propagated.
		/// </summary>
		public TmrChamp(Component aOwner, TmrChampList aList, string aNom, 
			mrConstante.TChampType aTypeChamp, int aTaille) : this(aOwner, aList)
		{
			FNom = aNom;
			FTypeChamp = aTypeChamp;
			FTaille = aTaille;
		}

		/// <summary>
		/// Reads a node in the format Sauver writes. Each key is read on its own; when one cannot
		/// be read, an information message is shown and a default is used instead of stopping the
		/// load.
		/// </summary>
		public virtual void Charger(IXMLNode aXMLNode)
		{
			string s;

			try 
			{
				FNom = (string) aXMLNode[mrConstante.Units.mrConstante.cCleNom];
			}
			catch (Exception)
			{
				mrCommun.Units.mrCommun.mrMessageDlg(
					SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireNomChamp, 
					new object[] {Nom}), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
				FNom = "";
			}
			// The attribute form holds the type as a number; the child-element form holds the enum
			// name.
			if (aXMLNode.HasAttribute(mrConstante.Units.mrConstante.cCleTypeChamp))
			{
				FTypeChamp = (mrConstante.TChampType) ((byte) SysUtils.StrToInt(
					(string) aXMLNode[mrConstante.Units.mrConstante.cCleTypeChamp]));
				// After the numeric attribute is read, the child node with the same key is
				// removed.
				aXMLNode.ChildNodes.Delete(mrConstante.Units.mrConstante.cCleTypeChamp);
			}
			else
			{
				s = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTypeChamp);
				try
				{
					// ftmrMemo is loaded as a text field.
					if (s == "ftmrMemo")
						FTypeChamp = mrConstante.TChampType.ftmrTexte;
					else
						FTypeChamp = (mrConstante.TChampType) ((byte) TypInfo.GetEnumValue(
						typeof(mrConstante.TChampType), s));}
				catch (Exception)
				{
					mrCommun.Units.mrCommun.mrMessageDlg(
						SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireTypeChamp, 
						new object[] {FNom}), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
					FTypeChamp = mrConstante.TChampType.ftmrTexte;
				}
			}
			try
			{
				// A size that is missing or not an integer becomes 50 for text fields and 0
				// otherwise. The type must already be read for this choice.
				FTaille = SysUtils.StrToInt(mrCommun.Units.mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleTaille));
			}
			catch (Exception)
			{
				mrCommun.Units.mrCommun.mrMessageDlg(
					SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireTailleChamp, 
					new object[] {Nom}), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
				if (FTypeChamp == mrConstante.TChampType.ftmrTexte)
					FTaille = 50;
				else
					FTaille = 0;
			}
			try
			{
				// Any failure leaves an empty description, so GetDescriptionBDD falls back to the
				// name.
				FDescriptionBDD = mrCommun.Units.mrCommun.GetNodeTextEtSuppression(
					aXMLNode.ChildNodes, mrConstante.Units.mrConstante.cCleDescriptionBDD);
			}
			catch (Exception)
			{
				FDescriptionBDD = "";
			}
		}

		/// <summary>
		/// Writes the field under a child named after its class, as Charger reads it: the name
		/// as an attribute, the type by its name, the size and the database description. Returns
		/// the field's node, to which subclasses add their own keys.
		/// </summary>
		public virtual IXMLNode Sauver(IXMLNode aXMLNode)
		{
			// The child element is named after the runtime class, so each subclass writes its own
			// tag.
			IXMLNode Result = aXMLNode.AddChild(TObjectHelper.ClassName(ClassType()), -1);
			Result[mrConstante.Units.mrConstante.cCleNom] = FNom;
			// The type is written by enum name, which Charger reads in its child-element branch.
			Result.AddChild(mrConstante.Units.mrConstante.cCleTypeChamp, -1).Text = TypInfo.GetEnumName(typeof(mrConstante.TChampType), (int)FTypeChamp);
			Result.AddChild(mrConstante.Units.mrConstante.cCleTaille, -1).Text = SysUtils.IntToStr(FTaille);
			Result.AddChild(mrConstante.Units.mrConstante.cCleDescriptionBDD, -1).Text = FDescriptionBDD;
			return Result;
		}

		public virtual int ImageIndex()
		{
			// The image index is the type's ordinal plus one.
			return (int) TypeChamp + 1;
		}

		/// <summary>
		/// The base class keeps a single value, so aNoLigne does not select a row. Null or empty
		/// text counts as null.
		/// </summary>
		public virtual bool GetIsNull(TmrNoLigne aNoLigne)
		{
			return string.IsNullOrEmpty(FValueTexte);
		}

		/// <summary>
		/// Parses the current text with StrToBool. If that throws and the text is Faux or Vrai in
		/// any case, the text is appended to the global false or true strings and parsed again. Any
		/// other text rethrows the exception.
		/// </summary>
		public virtual bool GetValeurBooleen(TmrNoLigne aNoLigne)
		{
  			bool Result;
			string[] boolStrs;

			try 
			{
				Result = SysUtils.StrToBool(FValueTexte, false);
			}
			catch (Exception)
			{
				if (SysUtils.SameText(FValueTexte, "Faux"))
				{
					boolStrs = SysUtils.FalseBoolStrs;
					// The array grows by one slot and is stored back before the text is written
					// into the new last slot.
					Array.Resize(ref boolStrs, (boolStrs != null ? boolStrs.Length : 0) + 1);
					SysUtils.FalseBoolStrs = boolStrs;
					boolStrs[boolStrs.Length - 1] = FValueTexte;
					Result = SysUtils.StrToBool(FValueTexte, false);
				}
				else if (SysUtils.SameText(FValueTexte, "Vrai"))
				{
					boolStrs = SysUtils.TrueBoolStrs;
					Array.Resize(ref boolStrs, (boolStrs != null ? boolStrs.Length : 0) + 1);
					SysUtils.TrueBoolStrs = boolStrs;
					boolStrs[boolStrs.Length - 1] = FValueTexte;
					Result = SysUtils.StrToBool(FValueTexte, false);
				}
				else
					throw;
			}
			return Result;
		}

		/// <summary>
		/// Parses with the locale date, time or date-time routine that matches the type. If that
		/// throws, the text is read as a floating-point TDateTime serial. Types other than the
		/// three date/time types return 0.
		/// </summary>
		public virtual TDateTime GetValeurDateTime(TmrNoLigne aNoLigne)
		{
			TDateTime Result = (TDateTime) 0;

			try 
			{
				switch (FTypeChamp) 
				{
					case mrConstante.TChampType.ftmrDateTime:
						Result = SysUtils.StrToDateTime(FValueTexte);
						break;
					case mrConstante.TChampType.ftmrDate:
						Result = SysUtils.StrToDate(FValueTexte);
						break;
					case mrConstante.TChampType.ftmrTime:
						Result = SysUtils.StrToTime(FValueTexte);
						break;
				}
			}
			catch (Exception)
			{
				switch (FTypeChamp) 
				{
					case mrConstante.TChampType.ftmrDateTime:
						Result = (TDateTime) ((double) SysUtils.StrToFloat(FValueTexte));
						break;
					case mrConstante.TChampType.ftmrDate:
						Result = (TDateTime) ((double) SysUtils.StrToFloat(FValueTexte));
						break;
					case mrConstante.TChampType.ftmrTime:
						Result = (TDateTime) ((double) SysUtils.StrToFloat(FValueTexte));
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Parses with the current locale first. On failure it retries after turning '.' into the
		/// locale decimal separator, so "3.5" becomes "3,5" when the separator is a comma. A second
		/// failure propagates.
		/// </summary>
		public virtual double GetValeurNumerique(TmrNoLigne aNoLigne)
		{
			double Result;
			try
			{
				Result = (double) SysUtils.StrToFloat(FValueTexte);
			}
			catch (Exception)
			{
				Result = (double) SysUtils.StrToFloat(SysUtils.StringReplace(FValueTexte, 
					".", SysUtils.DecimalSeparator, TReplaceFlags.rfReplaceAll));
			}
			return Result;
		}

		/// <summary>
		/// Returns the raw text, which is null until a value has been set.
		/// </summary>
		public virtual string GetValeurTexte(TmrNoLigne aNoLigne)
		{
			string Result;
			Result = FValueTexte;
			return Result;
		}

		/// <summary>
		/// On the first row (NoLigne 1 or less) the previous value is cleared before parsing, so
		/// there is no carry-over from an earlier pass. Otherwise it parses the same way as
		/// GetValeurBooleen.
		/// </summary>
		public virtual bool GetValeurPrecedenteBooleen(TmrNoLigne aNoLigne)
		{
			bool Result;
			string[] boolStrs;

			if (aNoLigne.NoLigne <= 1)
				FValuePrecedenteTexte = "";
			try 
			{
				Result = SysUtils.StrToBool(FValuePrecedenteTexte, false);
			}
			catch (Exception)
			{
				if (SysUtils.SameText(FValuePrecedenteTexte, "Faux"))
				{
					boolStrs = SysUtils.FalseBoolStrs;
					Array.Resize(ref boolStrs, (boolStrs != null ? boolStrs.Length : 0) + 1);
					SysUtils.FalseBoolStrs = boolStrs;
					boolStrs[boolStrs.Length - 1] = FValuePrecedenteTexte;
					Result = SysUtils.StrToBool(FValuePrecedenteTexte, false);
				}
				else
				if (SysUtils.SameText(FValuePrecedenteTexte, "Vrai"))
				{
					boolStrs = SysUtils.TrueBoolStrs;
					Array.Resize(ref boolStrs, (boolStrs != null ? boolStrs.Length : 0) + 1);
					SysUtils.TrueBoolStrs = boolStrs;
					boolStrs[boolStrs.Length - 1] = FValuePrecedenteTexte;
					Result = SysUtils.StrToBool(FValuePrecedenteTexte, false);
				}
				else
					throw;
			}
			return Result;
		}

		/// <summary>
		/// Clears the previous value on the first row, then parses it like GetValeurDateTime.
		/// </summary>
		public virtual TDateTime GetValeurPrecedenteDateTime(TmrNoLigne aNoLigne)
		{
			TDateTime Result = (TDateTime) 0;

			if (aNoLigne.NoLigne <= 1)
				FValuePrecedenteTexte = "";
			try 
			{
				switch (FTypeChamp) 
				{
					case mrConstante.TChampType.ftmrDateTime:
						Result = SysUtils.StrToDateTime(FValuePrecedenteTexte);
						break;
					case mrConstante.TChampType.ftmrDate:
						Result = SysUtils.StrToDate(FValuePrecedenteTexte);
						break;
					case mrConstante.TChampType.ftmrTime:
						Result = SysUtils.StrToTime(FValuePrecedenteTexte);
						break;
				}
			}
			catch (Exception)
			{
				switch (FTypeChamp) 
				{
					case mrConstante.TChampType.ftmrDateTime:
						Result = (TDateTime) ((double) SysUtils.StrToFloat(
							FValuePrecedenteTexte));
						break;
					case mrConstante.TChampType.ftmrDate:
						Result = (TDateTime) ((double) SysUtils.StrToFloat(
							FValuePrecedenteTexte));
						break;
					case mrConstante.TChampType.ftmrTime:
						Result = (TDateTime) ((double) SysUtils.StrToFloat(
							FValuePrecedenteTexte));
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Clears the previous value on the first row, then parses it like GetValeurNumerique.
		/// </summary>
		public virtual double GetValeurPrecedenteNumerique(TmrNoLigne aNoLigne)
		{
			double Result;

			if (aNoLigne.NoLigne <= 1)
				FValuePrecedenteTexte = "";
			try 
			{
				Result = (double) SysUtils.StrToFloat(FValuePrecedenteTexte);
			}
			catch (Exception)
			{
				Result = (double) SysUtils.StrToFloat(SysUtils.StringReplace(
					FValuePrecedenteTexte, ".", SysUtils.DecimalSeparator, 
					TReplaceFlags.rfReplaceAll));
			}
			return Result;
		}

		/// <summary>
		/// The first-row clear writes to the field itself, so a later GetIsPrecedentNull also
		/// reports null.
		/// </summary>
		public virtual string GetValeurPrecedenteTexte(TmrNoLigne aNoLigne)
		{
			string Result;

			if (aNoLigne.NoLigne <= 1)
				FValuePrecedenteTexte = "";
			Result = FValuePrecedenteTexte;
			return Result;
		}

		/// <summary>
		/// Unlike the other previous-value getters, this one does not clear on the first row. It
		/// reports whatever the last getter or setter left.
		/// </summary>
		public virtual bool GetIsPrecedentNull(TmrNoLigne aNoLigne)
		{
			bool Result;
			Result = string.IsNullOrEmpty(FValuePrecedenteTexte);
			return Result;
		}

		/// <summary>
		/// Base fields never read the previous record; subclasses may.
		/// </summary>
		public virtual bool GetIsUtilisePreviousRecord()
		{
			bool GetIsUtilisePreviousRecord_result;
			GetIsUtilisePreviousRecord_result = false;
			return GetIsUtilisePreviousRecord_result;
		}

		/// <summary>
		/// Moves the history forward: the previous value becomes the rollback value, the current
		/// value becomes the previous one, and the new value is stored. Annuler reverses exactly
		/// one such move.
		/// </summary>
		public void SetValeurTexte(string Value)
		{
			FValuePrecedenteRollback = FValuePrecedenteTexte;
			FValuePrecedenteTexte = FValueTexte;
			FValueTexte = Value;
		}

		/// <summary>
		/// Same move as SetValeurTexte, with the value formatted by BoolToStr. If formatting
		/// throws, the history has already moved and the current slot is emptied.
		/// </summary>
		public void SetValeurBooleen(bool Value)
		{
			try
			{
				FValuePrecedenteRollback = FValuePrecedenteTexte;
				FValuePrecedenteTexte = FValueTexte;
				FValueTexte = SysUtils.BoolToStr(Value, false);
			}
			catch (Exception)
			{
				FValueTexte = "";
			}
		}

		/// <summary>
		/// DateTimeToStr uses the locale format, which GetValeurDateTime reads back with
		/// StrToDateTime.
		/// </summary>
		public void SetValeurDateTime(TDateTime Value)
		{
			try
			{
				FValuePrecedenteRollback = FValuePrecedenteTexte;
				FValuePrecedenteTexte = FValueTexte;
				FValueTexte = SysUtils.DateTimeToStr(Value);
			}
			catch (Exception)
			{
				FValueTexte = "";
			}
		}

		/// <summary>
		/// FloatToStr writes the locale decimal separator, which GetValeurNumerique reads on its
		/// first try.
		/// </summary>
		public void SetValeurNumerique(double Value)
		{
			try
			{
				FValuePrecedenteRollback = FValuePrecedenteTexte;
				FValuePrecedenteTexte = FValueTexte;
				FValueTexte = SysUtils.FloatToStr(Value);
			}
			catch (Exception)
			{
				FValueTexte = "";
			}
		}

		/// <summary>
		/// Wraps a formula in the SQL aggregate chosen by aAgregation: aSomme on x gives SUM(x),
		/// and aNombreDeSansDoublon gives COUNT(DISTINCT x). aDefaut leaves the formula bare, or
		/// wraps it in spaced parentheses when aIsAjouterParenthese is set. A value outside the
		/// listed cases returns null.
		/// </summary>
		[TMethod(4)]
		public static string ClassAjouterAgregation(TmrChamp.QueryFieldFactory Self, string aFormule, 
			mrConstante.TAgregationType aAgregation, bool aIsAjouterParenthese)
		{
			string Result=default(string);

			switch (aAgregation) 
			{
				case mrConstante.TAgregationType.aAucune:
					Result = aFormule;
					break;
				case mrConstante.TAgregationType.aSomme:
					Result = "SUM(" + aFormule + ")";
					break;
				case mrConstante.TAgregationType.aMoyenne:
					Result = "AVG(" + aFormule + ")";
					break;
				case mrConstante.TAgregationType.aNombreDe:
					Result = "COUNT(" + aFormule + ")";
					break;
				case mrConstante.TAgregationType.aNombreDeSansDoublon:
					Result = "COUNT(DISTINCT " + aFormule + ")";
					break;
				case mrConstante.TAgregationType.aMaximum:
					Result = "MAX(" + aFormule + ")";
					break;
				case mrConstante.TAgregationType.aMinimum:
					Result = "MIN(" + aFormule + ")";
					break;
				case mrConstante.TAgregationType.aDefaut:
					Result = 
						StrUtils.IfThen(aIsAjouterParenthese, "( ", "") + aFormule + 
						StrUtils.IfThen(aIsAjouterParenthese, " )", "");
					break;
			}
			return Result;
		}

		/// <summary>
		/// C'est la phrase SQL a mettre apres le SELECT
		/// </summary>
		public virtual string FormuleSQL(bool aIsAvecAgregation, 
			bool aIsFiltreDeleteInsertSuppression, int aFormuleRC_DecalageIndicEnAmont = 1, 
			TCompterCachedEntre aCompterCachedEntre = null, int aIndex = 0)
		{
			// A field owned directly by a model is qualified through the project's warehouse
			// connection: on AS400 by the model's SQL alias, otherwise by NomTableSQL(true). When
			// IsChampSource is false and the owner is not a model, the bare SQL name is returned.
			string Result;
			if (IsChampSource()) 
			{
				// A source field is prefixed with its table: the delimited table name when the
				// table's SQL name equals its alias, otherwise the alias. The field name is
				// wrapped in the connection's field delimiters, and the connection is the table's
				// owner's owner.
				if (string.Equals(
					((mrTable.TmrTable) TComponentHelper.get_Owner(this)).NomSQL ?? "", 
					((mrTable.TmrTable) TComponentHelper.get_Owner(this)).AliasSQL ?? ""))
					Result = 
						((mrConnexion.TmrConnexion) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).AjouterDelimTable(
						((mrTable.TmrTable) TComponentHelper.get_Owner(this)).NomSQL) + 
						"." + ((mrConnexion.TmrConnexion) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).SyntaxeSQL.DelimChampG + 
						GetNomSQL() + ((mrConnexion.TmrConnexion) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).SyntaxeSQL.DelimChampD;
				else
					Result = 
						((mrTable.TmrTable) TComponentHelper.get_Owner(this)).AliasSQL + 
						"." + ((mrConnexion.TmrConnexion) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).SyntaxeSQL.DelimChampG + 
						GetNomSQL() + ((mrConnexion.TmrConnexion) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).SyntaxeSQL.DelimChampD;
			}
			else
				if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
				if (((mrProjet.TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
					TComponentHelper.get_Owner(this)))).mrConnDW.IsAS400())
					Result = 
						((mrModele.TmrModele) TComponentHelper.get_Owner(this)).GetAliasSQL() + 
						"." + ((mrProjet.TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).mrConnDW.SyntaxeSQL.DelimChampG + 
						GetNomSQL() + ((mrProjet.TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).mrConnDW.SyntaxeSQL.DelimChampD;
				else
					Result = 
						((mrModele.TmrModele) TComponentHelper.get_Owner(this)).NomTableSQL(true) + 
						"." + ((mrProjet.TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).mrConnDW.SyntaxeSQL.DelimChampG + 
						GetNomSQL() + ((mrProjet.TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(
						TComponentHelper.get_Owner(this)))).mrConnDW.SyntaxeSQL.DelimChampD;
			else
				Result = GetNomSQL();
			return Result;
		}

		/// <summary>
		/// The name in square brackets, as written in formulas; for example, CODE gives [CODE].
		/// </summary>
		public string NomAvecCrochet()
		{
			return "[" + GetNom() + "]";
		}

		/// <summary>
		/// Fills ValeurList with the field's distinct values. Returns false with the database
		/// message when the query fails to open. Other exceptions propagate after the finally block
		/// has closed the query, freed the working lists and restored the user's current model.
		/// </summary>
		public virtual bool RafraichirValeurList(mrComponent.TmrComponent aReport, 
			string filtreSupp, bool aIsFiltrer1000, out string messageErreur)
		{
			string sql=default(string);
			TmrTableList ltableDisponibleList=default(TmrTableList);
			// Stays true. It is compared with AsBoolean below to recognise true values.
			bool result=true;
			TDataSet query;
			int nbligne, i, iMax;
			bool Result;
			mrConnection.TmrQuery tmrQuery = null;
			query = null;
			TmrChampList listeUtilise = null;
			TmrChampList aListeChampUtilise;
			mrJointure.TmrJointureList listeJointure;

			mrOwnerFiltre.TmrOwnerFiltre ownerFiltre;
			mrModele.TmrModele modele;
			mrConnexion.TmrConnexion connexion = null;
			mrProjet.TmrProjet Projet = null;
			mrTable.TmrTableList tableOcuureeList;
			mrFiltre.TmrFiltreGroupe filtreSupplentaire = null;
			mrModele.TmrModele modeleEC = null;
			bool ModificationModeleEC = false;
			FIsAvertissement1000Valeur = true;
			Result = true;
			messageErreur = "";
			// aReport is cast to an owner filter, so a component of any other type throws here.
			if (aReport == null)
				ownerFiltre = null;
			else
				ownerFiltre = (mrOwnerFiltre.TmrOwnerFiltre)aReport;
			// Text and boolean lists are sorted and case-sensitive; other types keep the query
			// order.
			if (FValeurList == null) 
			{
				FValeurList = new TStringList();
				switch (FTypeChamp) 
				{
					case mrConstante.TChampType.ftmrTexte:
					case mrConstante.TChampType.ftmrBooleen:
						FValeurList.CaseSensitive = true;
						FValeurList.Sorted = true;
						break;
				}
			}
			else
				FValeurList.Clear();
			// Source fields of file models hand the refresh to their model and build no query.
			if (IsChampSource() && TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)) is 
				mrModeleFichier.TmrModeleFichier)
				((mrModeleFichier.TmrModeleFichier) TComponentHelper.get_Owner(
					TComponentHelper.get_Owner(this))).RafraichirValeurList(this);
			else 
			{
				try 
				{
					listeUtilise = new TmrChampList();
					listeUtilise.Add(this);
					// Source field: the query runs on the field's own connection and joins every
					// table the filters need.
					if (IsChampSource())
					{
						modele = (mrModele.TmrModele) TComponentHelper.get_Owner(
							TComponentHelper.get_Owner(this));
						connexion = (mrConnexion.TmrConnexion) TComponentHelper.get_Owner(modele);
						Projet = (mrProjet.TmrProjet) TComponentHelper.get_Owner(connexion);
						tmrQuery = connexion.mrConnectionSource.CreerQuery();
						// While the SQL is built, the user's current model is switched to this
						// model; the finally block restores it.
						if (Projet.mrUtilisateur != null)
						{
							modeleEC = Projet.mrUtilisateur.mrModeleEC;
							Projet.mrUtilisateur.mrModeleEC = modele;
							ModificationModeleEC = true;
						}
						if (!string.IsNullOrEmpty(filtreSupp))
							filtreSupplentaire = (mrFiltre.TmrFiltreGroupe) 
								CreerFiltreSupplentaire(modele, filtreSupp);
						// In a multi-request model, only the tables of the first request that
						// contains this field's table are available. While the model is loading,
						// all model tables are used.
						tableOcuureeList = modele.mrTableList;
						if (!modele.IsChargement)
							if (modele.IsMultiRequete)
								for (i = 0, iMax = modele.mrRequeteList.Count - 1; 
									i <= iMax; i++)
									if (modele.mrRequeteList[i].mrTableList.IndexOf(
										TComponentHelper.get_Owner(this)) != -1)
									{
										tableOcuureeList = modele.mrRequeteList[i].mrTableList;
										break;
									}
						try 
						{
							// Fields used by the model's WHERE filter are added when the model
							// takes earlier filters into account, or when QuelProduit is 4 or 5.
							if (modele.IsTenirComptePrecedent || 
								(byte) mrProjet.Units.mrProjet.QuelProduit >= 4 && 
								(byte) mrProjet.Units.mrProjet.QuelProduit < 6)
							{
								aListeChampUtilise = new TmrChampList();
								modele.mrFiltreWhere.GetChampSourceUtiliseList(tableOcuureeList, 
									aListeChampUtilise);
								for (i = 0, iMax = aListeChampUtilise.Count - 1; i <= iMax; i++)
									AjouterListeChampUtilise(aListeChampUtilise[i], 
										listeUtilise, tableOcuureeList);
								aListeChampUtilise.Free();
							}
							// Fields from the report's filter and the user's filter are added too.
							// A BI field contributes its source field when it has one.
							if (ownerFiltre?.IsTenirComptePrecedent == true)
							{
								aListeChampUtilise = new TmrChampList();
								ownerFiltre.mrFiltreWhere.GetChampSourceUtiliseList(
									tableOcuureeList, aListeChampUtilise);
								for (i = 0, iMax = aListeChampUtilise.Count - 1; i <= iMax; i++)
									if (aListeChampUtilise[i].IsChampSource())
										AjouterListeChampUtilise(aListeChampUtilise[i], 
											listeUtilise, tableOcuureeList);
									else if (((mrChampBI.TmrChampBI)
										aListeChampUtilise[i]).mrChampSource != null)
										AjouterListeChampUtilise(
											((mrChampBI.TmrChampBI)
											aListeChampUtilise[i]).mrChampSource, listeUtilise, 
											tableOcuureeList);
								aListeChampUtilise.Free();
							}
							if (Projet.mrUtilisateur != null)
							{
								aListeChampUtilise = new TmrChampList();
								Projet.mrUtilisateur.mrFiltreWhere.GetChampSourceUtiliseList(
									tableOcuureeList, aListeChampUtilise);
								for (i = 0, iMax = aListeChampUtilise.Count - 1; i <= iMax; i++)
									if (aListeChampUtilise[i].IsChampSource())
										AjouterListeChampUtilise(aListeChampUtilise[i], 
											listeUtilise, tableOcuureeList);
									else if (((mrChampBI.TmrChampBI)
										aListeChampUtilise[i]).mrChampSource != null)
										AjouterListeChampUtilise(
											((mrChampBI.TmrChampBI)
											aListeChampUtilise[i]).mrChampSource, listeUtilise, 
											tableOcuureeList);
								aListeChampUtilise.Free();
							}
							// Joins are worked out from the collected fields. ltableDisponibleList
							// receives the tables the WHERE generation may use.
							listeJointure = new mrJointure.TmrJointureList();
							ltableDisponibleList = new mrTable.TmrTableList();
							mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(
								Elrevia.Delphi.Units.System.GetMetaFromObject(modele) as 
								mrModele.TmrModele.ModeleClassInfo, 
								modele, tableOcuureeList, listeUtilise, listeJointure, 
								ltableDisponibleList);
							// Place 0 makes the alias end in _0.
							FPlaceDansRequete = 0;
							sql = "SELECT DISTINCT \r\n";
							sql = sql + "\t" + FormuleSQL(false, false);
							if (connexion.IsAliasChamp)
								sql = sql + " AS " + GetAliasSQL();
							sql = sql + "\r" + "\n" + "\r" + "\n";
							sql = sql + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(
								mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, true, connexion, 
								listeUtilise, listeJointure);
							// The WHERE clause combines, as applicable, the model filter, the
							// report filter, the user filter and the extra search filter. Without
							// a report, the model filter is included only when the model takes
							// earlier filters into account.
							if (ownerFiltre == null)
							{
								if (modele.IsTenirComptePrecedent)
									sql = sql + 
										mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(
										mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, 
										ltableDisponibleList, true, listeJointure, 
										modele.mrFiltreWhere, null, null, filtreSupplentaire);
								else
									sql = sql + 
										mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(
										mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, 
										ltableDisponibleList, true, listeJointure, null, null, 
										null, filtreSupplentaire);
							}
							else
								if (ownerFiltre.IsTenirComptePrecedent)
								sql = sql + 
									mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(
									mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, 
									ltableDisponibleList, true, listeJointure, 
									modele.mrFiltreWhere, ownerFiltre.mrFiltreWhere, 
									Projet.mrUtilisateur.mrFiltreWhere, filtreSupplentaire);
							else
								sql = sql + 
									mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(
									mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, 
									ltableDisponibleList, true, listeJointure, 
									modele.mrFiltreWhere, null, Projet.mrUtilisateur.mrFiltreWhere, 
									filtreSupplentaire);
							// Some connections sort by column position; the others repeat the
							// field expression in ORDER BY.
							if (connexion.IsOrderByUtiliseIndex())
								sql = sql + "ORDER BY 1" + "\r" + "\n" + "\r" + "\n";
							else
								sql = sql + "ORDER BY " + "\r" + "\n" + "\t" + 
									FormuleSQL(false, false, 1, null, 0) + "\r" + "\n" + 
									"\r" + "\n";
							tmrQuery.SetSQL(sql);
							listeJointure.Free();
						}
						finally
						{
							ltableDisponibleList.Free();
						}
					}
					else 
						if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
					{
						// Model-owned field: the query runs on the project's warehouse connection
						// against the model's own table, with no joins. On AS400 the table name is
						// followed by the model alias, matching the prefix FormuleSQL uses.
						modele = (mrModele.TmrModele) TComponentHelper.get_Owner(this);
						connexion = (mrConnexion.TmrConnexion) TComponentHelper.get_Owner(modele);
						Projet = (mrProjet.TmrProjet) TComponentHelper.get_Owner(connexion);
						tmrQuery = Projet.mrConnDW.mrConnectionSource.CreerQuery();
						if (Projet.mrUtilisateur != null)
						{
							modeleEC = Projet.mrUtilisateur.mrModeleEC;
							Projet.mrUtilisateur.mrModeleEC = modele;
							ModificationModeleEC = true;
						}
						if (!string.IsNullOrEmpty(filtreSupp))
							filtreSupplentaire = (mrFiltre.TmrFiltreGroupe) 
								CreerFiltreSupplentaire(modele, filtreSupp);
						FPlaceDansRequete = 0;
						sql = "SELECT DISTINCT \r\n";
						sql = sql + "\t" + FormuleSQL(false, false);
						if (connexion.IsAliasChamp)
							sql = sql + " AS " + GetAliasSQL();
						sql = sql + "\r" + "\n" + "\r" + "\n";
						sql = sql + "FROM " + "\r" + "\n" + "\t" + modele.NomTableSQLAvecDelim;
						if (Projet.mrConnDW.IsAS400())
							sql = sql + " " + modele.GetAliasSQL();
						sql = sql + "\r" + "\n" + "\r" + "\n";
						if (ownerFiltre?.IsTenirComptePrecedent == true)
							sql = sql + 
								mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(
								mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, null, true, null, 
								modele.mrFiltreWhere, ownerFiltre.mrFiltreWhere, 
								Projet.mrUtilisateur?.mrFiltreWhere, filtreSupplentaire);
						else
							sql = sql + 
								mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(
								mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, null, true, null, 
								modele.mrFiltreWhere, null, Projet.mrUtilisateur?.mrFiltreWhere, 
								filtreSupplentaire);
						if (connexion.IsOrderByUtiliseIndex())
							sql = sql + "ORDER BY 1" + "\r" + "\n" + "\r" + "\n";
						else
							sql = sql + "ORDER BY " + "\r" + "\n" + "\t" + 
								FormuleSQL(false, false, 1, null, 0) + "\r" + "\n" + 
								"\r" + "\n";
						tmrQuery.SetSQL(sql);
					}
					// The dataset comes from the query object that holds the SQL just set.
					query = tmrQuery.DataSet();
					try 
					{
						// A failed open returns false with the database message. The return still
						// runs the outer finally block, and in global test mode the SQL is shown
						// as well.
						query.Open();
					}
					catch (Exception E)
					{
						messageErreur = E.Message;
						Result = false;
						if (mrConstante.Units.mrConstante.GLOBAL_TEST)
						{
							Dialogs.ShowMessage(
								"Erreur lors de l'ouverture de la requête");
							Dialogs.ShowMessage(sql);
						}
						return Result;
					}
					// With aIsFiltrer1000, up to 1000 rows are read without counting. Otherwise
					// every row is counted first, so the progress percentage is exact.
					nbligne = 0;
					if (aIsFiltrer1000)
						nbligne = 1000;
					else 
					{
						query.First();
						while (!query.Eof) 
						{
							nbligne++;
							query.Next();
						}
					}
					query.First();
					for (i = 0, iMax = nbligne - 1; i <= iMax; i++) 
					{
						if (query.Eof)
							break;
						// Progress is reported on every row when there are fewer than 100 rows,
						// otherwise on every round(nbligne/100)-th row. With 1000 rows it fires at
						// rows 0, 10, 20 and so on, reporting 0, 1, 2 percent.
						if (nbligne < 100 || (i % (long) System.Math.Round(
							(double) nbligne / 100) == 0L))
							FOnRafraichirValeurList?.Invoke(this, (int) System.Math.Round(
								100.0 * i / nbligne));
						// Empty values are stored as cEmpty. For boolean fields on connections
						// with IsBooleenBooleen, true is stored as 1 and false as 0. All other
						// values keep their text.
						if (string.IsNullOrEmpty(query.Fields[0].AsString))
							FValeurList.Add(mrConstante.Units.mrConstante.cEmpty);
						else
							if (FTypeChamp != mrConstante.TChampType.ftmrBooleen || 
							!connexion.IsBooleenBooleen)
							FValeurList.Add(query.Fields[0].AsString);
						else if (query.Fields[0].AsBoolean == result)
							FValeurList.Add("1");
						else if (!query.Fields[0].AsBoolean)
							FValeurList.Add("0");
						else
							FValeurList.Add(query.Fields[0].AsString);
						query.Next();
					}
				}
				finally
				{
					// Runs on success, on the failed-open return and on exceptions. The connection
					// is closed when it reports that it should be, and the user's current model is
					// restored only if it was changed.
					query?.Close();
					tmrQuery?.Free();
					if (IsChampSource())
					{
						if (connexion?.IsDoitFermerConnexion() == true)
							connexion.FermerConnexion();
					}
					else if (TComponentHelper.get_Owner(this) is mrModele.TmrModele && 
						Projet?.mrConnDW.IsDoitFermerConnexion() == true)
						Projet.mrConnDW.FermerConnexion();
					listeUtilise?.Free();
					if (filtreSupplentaire != null)
						filtreSupplentaire.Liberer();
					if (ModificationModeleEC)
						Projet.mrUtilisateur.mrModeleEC = modeleEC;
				}
			}
			return Result;
		}

		/// <summary>
		/// Removes the field and what depends on it: the model's filters that use it, its derived
		/// fields, joins, virtual links and BI source references.
		/// </summary>
		public override void Supprimer()
		{
			int i;
			mrModele.TmrModele modele;

			// The model is the direct owner, or the table's owner for a source field.
			if (TComponentHelper.get_Owner(this) is mrModele.TmrModele)
				modele = (mrModele.TmrModele) TComponentHelper.get_Owner(this);
			else if (IsChampSource())
				modele = (mrModele.TmrModele) TComponentHelper.get_Owner(
					TComponentHelper.get_Owner(this));
			else
				modele = null;
			if (modele != null)
			{
				if (modele.mrFiltreWhere != null)
					modele.mrFiltreWhere.SupprimerFiltreUtilisant(this);
				if (modele.mrFiltreHaving != null)
					modele.mrFiltreHaving.SupprimerFiltreUtilisant(this);
				modele.SetIsModified(false);
			}
			// Walked from the end so that entries removed by Supprimer do not shift indexes still
			// to visit. A consolidated field with other than one source only drops this field from
			// its sources. If this field was its main source, the first remaining source takes
			// over and the formula reference is rewritten to it. Any other destination is deleted.
			if (mrChampDestList != null)
				for (i = mrChampDestList.Count - 1; i >= 0; i--) 
				{
					if 
						(mrChampDestList[i] is mrChampConso.TmrChampConso &&
						((mrChampConso.TmrChampConso)mrChampDestList[i]).mrChampSourceList.Count != 1) 
					{
						((mrChampConso.TmrChampConso)
							mrChampDestList[i]).mrChampSourceList.Remove(this);
						if (object.Equals(
							((mrChampConso.TmrChampConso)mrChampDestList[i]).mrChampSource, this)) 
						{
							if 
								(((mrChampConso.TmrChampConso)
								mrChampDestList[i]).mrChampSourceList.Count > 0)
							{
								((mrChampConso.TmrChampConso)
									mrChampDestList[i]).mrChampSource = 
									((mrChampConso.TmrChampConso)
									mrChampDestList[i]).mrChampSourceList[0];
								((mrChampConso.TmrChampConso)
									mrChampDestList[i]).TexteFormule = 
									SysUtils.StringReplace(
									((mrChampConso.TmrChampConso)
									mrChampDestList[i]).TexteFormule, 
									"[(" + ((mrTable.TmrTable) TComponentHelper.get_Owner(this)).Alias + 
									")." + "(" + Nom + ")]", "[(" + ((mrTable.TmrTable)
									TComponentHelper.get_Owner(((mrChampConso.TmrChampConso)
									mrChampDestList[i]).mrChampSource)).Alias + ")." + 
									"(" + ((mrChampConso.TmrChampConso)
									mrChampDestList[i]).mrChampSource.Nom + ")]", 
									TReplaceFlags.rfReplaceAll);
							}
							else
								((mrChampConso.TmrChampConso)
									mrChampDestList[i]).mrChampSource = null;
						}
					}
					else
						mrChampDestList[i].Supprimer();
				}
			// An emptied destination list is freed and set to null.
			if (mrChampDestList != null && mrChampDestList.Count == 0) 
			{
				mrChampDestList.Supprimer();
				mrChampDestList = null;
			}
			// Joins and virtual links with this field at either end are deleted, again walking
			// downward.
			if (IsChampSource() && modele.mrJointureList != null)
				for (i = modele.mrJointureList.Count - 1; i >= 0; i--)
					if (object.Equals(modele.mrJointureList[i].mrChamp1, this) || 
						object.Equals(modele.mrJointureList[i].mrChamp2, this))
						modele.mrJointureList[i].Supprimer();
			if (IsChampSource() && modele.mrLienVirtuelList != null)
				for (i = modele.mrLienVirtuelList.Count - 1; i >= 0; i--)
					if (object.Equals(modele.mrLienVirtuelList[i].mrChamp1, this) || 
						object.Equals(modele.mrLienVirtuelList[i].mrChamp2, this))
						modele.mrLienVirtuelList[i].Supprimer();
			// In consolidated models, BI fields that point to this field lose their source.
			if ((modele != null) && modele is mrModeleConso.TmrModeleConso && 
				IsChampSource() && modele.mrChampBIList != null)
				for (i = 0; i <= modele.mrChampBIList.Count - 1; i++)
					if (object.Equals(modele.mrChampBIList[i].mrChampSource, this))
						modele.mrChampBIList[i].mrChampSource = null;
			base.Supprimer();
		}

		/// <summary>
		/// Copies size, description and type through the property setters, which also mark the
		/// model and push changes to destinations when values differ. The clone's destination list
		/// receives the same field objects as this one.
		/// </summary>
		public override TmrComponent Clone(Component aNouvelOwner, string aNom)
		{
			int i;
			TmrChamp Result = (TmrChamp) base.Clone(aNouvelOwner, aNom);
			Result.Taille = FTaille;
			for (i = 0; i <= FmrChampDestList.Count - 1; i++)
				Result.mrChampDestList.Add(FmrChampDestList[i]);
			Result.DescriptionBDD = FDescriptionBDD;
			Result.TypeChamp = FTypeChamp;
			return Result;
		}

		/// <summary>
		/// Frees the value list and the destination list before the base cleanup.
		/// </summary>
		public override void Liberer()
		{
			if (FValeurList != null)
				FValeurList.Free();
			if (FmrChampDestList != null)
				FmrChampDestList.Free();
			base.Liberer();
		}

		/// <summary>
		/// permet de savoir si le champ est une formule travaillant sur diverse
		/// lignes ou si c'est un champ classique
		/// </summary>
		public virtual bool IsFormuleSQLCalculed()
		{
			bool IsFormuleSQLCalculed_result;
			IsFormuleSQLCalculed_result = false;
			return IsFormuleSQLCalculed_result;
		}

		/// <summary>
		/// Retourne Vrai si le champ est issu d'une table ou d'un mrModele.mrTableTemporaire
		/// </summary>
		public virtual bool IsChampSource()
		{
			bool IsChampSource_result;
			IsChampSource_result = true;
			return IsChampSource_result;
		}

		/// <summary>
		/// Returns the name followed by " : " and the given description, else the stored
		/// description, else the bare name. For example, CODE with Client gives "CODE : Client".
		/// </summary>
		public string NomAvecDescriptionBDD(string aDescriptionBDD = "")
		{
			string Result;
			if (!string.IsNullOrEmpty(aDescriptionBDD))
				Result = FNom + " : " + aDescriptionBDD;
			else if (string.IsNullOrEmpty(FDescriptionBDD))
				Result = FNom;
			else
				Result = FNom + " : " + FDescriptionBDD;
			return Result;
		}

		/// <summary>
		/// Builds the formula reference [(alias).(name with description)] for table fields, the
		/// same text SetDescriptionBDD matches. Fields not owned by a table get an empty string.
		/// </summary>
		public string GetNomChampComplet()
		{
			string result; 
			if (TComponentHelper.get_Owner(this) is mrTable.TmrTable)
				result = "[(" + ((mrTable.TmrTable) TComponentHelper.get_Owner(this)).Alias + ")." + 
					"(" + NomAvecDescriptionBDD("") + ")]";
			else
				result = "";
			return result;
		}

		/// <summary>
		/// Localised label for a field type; a type outside the listed cases returns null.
		/// </summary>
		[TMethod(4)]
		public static string ClassConvertirChampTypeToTexte(TmrChamp.QueryFieldFactory Self, 
			mrConstante.TChampType aTypeChamp)
		{
			string Result=default(string);
			switch (aTypeChamp) 
			{
				case mrConstante.TChampType.ftmrTexte:
					Result = mrResourceString.Units.mrResourceString.rs_Texte;
					break;
				case mrConstante.TChampType.ftmrBooleen:
					Result = mrResourceString.Units.mrResourceString.rs_Booleen;
					break;
				case mrConstante.TChampType.ftmrNumerique:
					Result = mrResourceString.Units.mrResourceString.rs_Numerique;
					break;
				case mrConstante.TChampType.ftmrDateTime:
					Result = mrResourceString.Units.mrResourceString.rs_DateHeure;
					break;
				case mrConstante.TChampType.ftmrDate:
					Result = mrResourceString.Units.mrResourceString.rs_Date;
					break;
				case mrConstante.TChampType.ftmrTime:
					Result = mrResourceString.Units.mrResourceString.rs_Heure;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Makes sure the unit class mrChamp.Units.mrChamp is initialised before TmrChamp is used.
		/// </summary>
		static TmrChamp()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
		}

		public TmrChamp(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList){}

		public TmrChamp(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom){}

		public TmrChamp(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText){}
		public TmrChamp(){}

		/// <summary>
		/// Adds aChamp to aChampList unless it is already there. A table field is added only when
		/// its table is in aTableDisponibleList; fields not owned by a table are always accepted.
		/// </summary>
		private static void AjouterListeChampUtilise(TmrChamp aChamp, TmrChampList aChampList, 
			mrTable.TmrTableList aTableDisponibleList)
		{
			if (!(TComponentHelper.get_Owner(aChamp) is mrTable.TmrTable) || 
				aTableDisponibleList.IndexOf(TComponentHelper.get_Owner(aChamp)) != -1)
				if (aChampList.IndexOf(aChamp) == -1)
					aChampList.Add(aChamp);
		}

		#endregion Methods
		#region Properties and events

		[
		Browsable(true)
		]
		public int Taille
		{
			get
			{
				// Reads through GetTaille, so non-text fields report 0.
				int Result = GetTaille();
				return Result;
			}
			[param: In]
			set
			{
				SetTaille(value);
			}
		}

		[
		Browsable(true)
		]
		public mrConstante.TChampType TypeChamp
		{
			get
			{
				mrConstante.TChampType Result = FTypeChamp;
				return Result;
			}
			[param: In]
			set
			{
				// Setting propagates to destination fields and marks the model modified.
				SetTypeChamp(value);
			}
		}

		[
		Browsable(true)
		]
		public TFieldType DataType
		{
			get
			{
				TFieldType Result = GetDataType();
				return Result;
			}
		}

		[
		Browsable(true)
		]
		public string NomSQL
		{
			get
			{
				string Result = GetNomSQL();
				return Result;
			}
		}

		[
		Browsable(true)
		]
		public string AliasSQL
		{
			get
			{
				string Result = GetAliasSQL();
				return Result;
			}
		}

		[
		Browsable(true)
		]
		public string DescriptionBDD
		{
			get
			{
				string Result = GetDescriptionBDD();
				return Result;
			}
			[param: In]
			set
			{
				// Setting rewrites the formulas that refer to this field.
				SetDescriptionBDD(value);
			}
		}

		[
		Browsable(true)
		]
		public int PlaceDansRequete
		{
			get
			{
				int Result = FPlaceDansRequete;
				return Result;
			}
			set
			{
				FPlaceDansRequete = value;
			}
		}

		[
		Browsable(true)
		]
		public TStringList ValeurList
		{
			get
			{
				TStringList Result = FValeurList;
				return Result;
			}
			set
			{
				// Whatever list the field holds here is freed by Liberer.
				FValeurList = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRafraichirValeurList get_OnRafraichirValeurList()
		{
			TRafraichirValeurList Result = FOnRafraichirValeurList;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRafraichirValeurList(TRafraichirValeurList Value)
		{
			FOnRafraichirValeurList = Value;
		}

		/// <summary>
		/// Holds one handler: adding replaces any existing handler, and removing clears it only
		/// when the same delegate instance is passed.
		/// </summary>
		public event TRafraichirValeurList OnRafraichirValeurList
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRafraichirValeurList(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (ReferenceEquals(get_OnRafraichirValeurList(), value))
					set_OnRafraichirValeurList(null);
			}
		}

		[
		Browsable(true)
		]
		public bool IsAvertissement1000Valeur
		{
			get
			{
				return FIsAvertissement1000Valeur;
			}
			set
			{
				FIsAvertissement1000Valeur = value;
			}
		}

		[
		Browsable(true)
		]
		public bool IsGroupe
		{
			get
			{
				return GetIsGroupe();
			}
		}

		[
		Browsable(true)
		]
		public bool IsVisible
		{
			get
			{
				return GetIsVisible();
			}
		}

		[
		Browsable(true)
		]
		public TmrChampList mrChampDestList
		{
			get
			{
				return FmrChampDestList;
			}
			set
			{
				FmrChampDestList = value;
			}
		}

		[
		Browsable(true)
		]
		public string ValeurTexteDirecte
		{
			get
			{
				// The current text, read without the row argument that GetValeurTexte takes.
				string Result = FValueTexte;
				return Result;
			}
		}

		[
		Browsable(true)
		]
		public bool IsUtilisePreviousRecord
		{
			get
			{
				return GetIsUtilisePreviousRecord();
			}
		}

		[
		Browsable(true)
		]
		public string HintProp
		{
			get
			{
				return GetHintProp();
			}
		}

		[
		Browsable(true)
		]
		public object MyTag
		{
			get
			{
				object Result = FMyTag;
				return Result;
			}
			set
			{
				FMyTag = value;
			}
		}
		#endregion Properties and events
	}
}
