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
using mrTable;

namespace mrFiltre
{
	/// <summary>
	/// A group of filters joined by one logical operator (AND or OR), possibly negated. The root
	/// group of a tree (named "Racine") has no parent; every other member knows its group through
	/// mrGroupeParent. While the tree is shown, a TmrFiltreAffiche marker stands between two
	/// neighbours to display the operator; markers take no part in SQL, tests or saving.
	/// </summary>
	[TUnitName("mrFiltre")]
	public partial class TmrFiltreGroupe : TmrFiltreGeneral
	{
		protected internal TmrFiltreList FmrFiltreList;
		protected internal TOperateurLogique FOperateurLogique;

		static TmrFiltreGroupe()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
		}

		public TmrFiltreGroupe(Component aOwner) : base(aOwner)
		{
			FmrFiltreList = new TmrFiltreList();
			FOperateurLogique = TOperateurLogique.opEt;
		}

		public TmrFiltreGroupe(Component aOwner, TmrFiltreGroupe aFiltreGroupeParent, string aNom) : this(aOwner)
		{
			FmrGroupeParent = aFiltreGroupeParent;
			FNom = aNom;
		}

		/// <summary>
		/// Takes name, negation and operator of aFiltreGroupe, not its members.
		/// </summary>
		public TmrFiltreGroupe(Component aOwner, TmrFiltreGroupe aFiltreParent, TmrFiltreGroupe aFiltreGroupe) : this(aOwner, aFiltreParent, aFiltreGroupe.Nom)
		{
			FIsNot = aFiltreGroupe.IsNot;
			FOperateurLogique = aFiltreGroupe.OperateurLogique;
		}

		public TmrFiltreGroupe(Component aOwner, TmrList aList) : base(aOwner, aList)
		{
			FmrFiltreList = new TmrFiltreList();
		}

		public TmrFiltreGroupe(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
			FmrFiltreList = new TmrFiltreList();
		}

		public TmrFiltreGroupe(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
			FmrFiltreList = new TmrFiltreList();
		}

		public TmrFiltreGroupe()
		{
		}

		/// <summary>
		/// Frees the members first, then the group itself.
		/// </summary>
		public override void Liberer()
		{
			if (FmrFiltreList != null)
			{
				Vider();
				FmrFiltreList.Free();
				FmrFiltreList = null;
			}
			base.Liberer();
		}

		/// <summary>
		/// Deletes the members first, then the group itself.
		/// </summary>
		public override void Supprimer()
		{
			int i;
			for (i = FmrFiltreList.Count - 1; i >= 0; i--)
			{
				if (i < FmrFiltreList.Count)
					FmrFiltreList[i].Supprimer();
			}
			base.Supprimer();
		}

		/// <summary>
		/// Frees every member; the group stays, empty.
		/// </summary>
		public void Vider()
		{
			int i;
			for (i = FmrFiltreList.Count - 1; i >= 0; i--)
			{
				if (i < FmrFiltreList.Count)
					FmrFiltreList[i].Liberer();
			}
			FmrFiltreList.Clear();
		}

		/// <summary>
		/// A copy of the whole sub-tree, owned by aOwner; the copy has no parent.
		/// </summary>
		public override TmrFiltreGeneral Clone(Component aOwner)
		{
			int i;
			TmrFiltreGeneral lFiltre;
			TmrFiltreGroupe Result = (TmrFiltreGroupe)base.Clone(aOwner);
			Result.FOperateurLogique = FOperateurLogique;
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				if (!(FmrFiltreList[i] is TmrFiltreAffiche))
				{
					lFiltre = FmrFiltreList[i].Clone(aOwner);
					lFiltre.mrGroupeParent = Result;
					Result.FmrFiltreList.Add(lFiltre);
				}
			}
			Result.MAJ(false);
			return Result;
		}

		public override void Charger([In] IXMLNode aXMLNode)
		{
			base.Charger(aXMLNode);
			FNom = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNom].Text;
			try
			{
				FOperateurLogique = (TOperateurLogique)(byte)TypInfo.GetEnumValue(typeof(TOperateurLogique), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateurLogique].Text);
			}
			catch (Exception)
			{
				FOperateurLogique = TOperateurLogique.opEt;
			}
		}

		public override IXMLNode Sauver(IXMLNode aXMLNode)
		{
			IXMLNode Result = base.Sauver(aXMLNode);
			Result.AddChild(mrConstante.Units.mrConstante.cCleNom, -1).Text = FNom;
			Result.AddChild(mrConstante.Units.mrConstante.cCleOperateurLogique, -1).Text = TypInfo.GetEnumName(typeof(TOperateurLogique), (int)FOperateurLogique);
			return Result;
		}

		public override void ChargerViaCommentaire(TmrComponent aModeleOwner, string aCommentaire)
		{
			TStringList lStringList;
			base.ChargerViaCommentaire(aModeleOwner, aCommentaire);
			lStringList = new TStringList();
			lStringList.CommaText = aCommentaire;
			FNom = lStringList.get_Values(mrConstante.Units.mrConstante.cCleNom);
			try
			{
				FOperateurLogique = (TOperateurLogique)(byte)TypInfo.GetEnumValue(typeof(TOperateurLogique), lStringList.get_Values(mrConstante.Units.mrConstante.cCleOperateurLogique));
			}
			catch (Exception)
			{
				FOperateurLogique = TOperateurLogique.opEt;
			}
			lStringList.Free();
		}

		public override string Commentaire()
		{
			string Result;
			TStringList lStringList = new TStringList();
			lStringList.CommaText = base.Commentaire();
			lStringList.set_Values(mrConstante.Units.mrConstante.cCleNom, FNom);
			lStringList.set_Values(mrConstante.Units.mrConstante.cCleOperateurLogique, TypInfo.GetEnumName(typeof(TOperateurLogique), (int)FOperateurLogique));
			Result = lStringList.CommaText;
			lStringList.Free();
			return Result;
		}

		/// <summary>
		/// The whole tree under this group as one text, the group first and every group before
		/// its members, one filter's Commentaire a line; TmrReport reads it back entry by entry.
		/// </summary>
		public string RacineCommentaire()
		{
			string Result;
			int i;
			TmrFiltreList lListe = new TmrFiltreList();
			TStringList lStringList = new TStringList();
			lStringList.Delimiter = '\n';
			lStringList.QuoteChar = '*';
			lListe.Add(this);
			GetmrFiltreRecursifList(lListe, false, false);
			for (i = 0; i <= lListe.Count - 1; i++)
			{
				lStringList.Add(lListe[i].Commentaire());
			}
			Result = lStringList.DelimitedText;
			lStringList.Free();
			lListe.Free();
			return Result;
		}

		/// <summary>
		/// Adds to aListe every member of the sub-tree, depth first, each group before its own
		/// members; display markers are left out. With aIsSansGroupe only the filters are added,
		/// with aIsJusteActif only the active ones.
		/// </summary>
		public void GetmrFiltreRecursifList(TmrFiltreList aListe, bool aIsSansGroupe, bool aIsJusteActif)
		{
			int i;
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				if (FmrFiltreList[i] is TmrFiltreGroupe)
				{
					if (!aIsSansGroupe && (!aIsJusteActif || FmrFiltreList[i].IsActif))
						aListe.Add(FmrFiltreList[i]);
					((TmrFiltreGroupe)FmrFiltreList[i]).GetmrFiltreRecursifList(aListe, aIsSansGroupe, aIsJusteActif);
				}
				else if (!(FmrFiltreList[i] is TmrFiltreAffiche) && (!aIsJusteActif || FmrFiltreList[i].IsActif))
				{
					aListe.Add(FmrFiltreList[i]);
				}
			}
		}

		/// <summary>
		/// A group name not yet used in the tree of this group.
		/// </summary>
		public string NouveauNomGroupe()
		{
			string Result;
			TmrFiltreList lListe = new TmrFiltreList();
			TmrFiltreGroupe lRacine = GetRacine();
			lListe.Add(lRacine);
			lRacine.GetmrFiltreRecursifList(lListe, false, false);
			Result = lListe.NouveauNom(null, mrResourceString.Units.mrResourceString.rs_Groupe, true);
			lListe.Free();
			return Result;
		}

		/// <summary>
		/// Brings the members back in line: each knows this group as parent and the display
		/// markers are put back between neighbours; with aIsRecursif the sub-groups too.
		/// </summary>
		public void MAJ(bool aIsRecursif)
		{
			int i;
			LibererFiltreAffiche();
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				FmrFiltreList[i].mrGroupeParent = this;
				if (aIsRecursif && FmrFiltreList[i] is TmrFiltreGroupe)
					((TmrFiltreGroupe)FmrFiltreList[i]).MAJ(true);
			}
			RemettreFiltreAffiche();
		}

		/// <summary>
		/// Takes the display markers out of this group.
		/// </summary>
		public void LibererFiltreAffiche()
		{
			int i;
			for (i = FmrFiltreList.Count - 1; i >= 0; i--)
			{
				if (i < FmrFiltreList.Count && FmrFiltreList[i] is TmrFiltreAffiche)
					FmrFiltreList[i].Liberer();
			}
		}

		/// <summary>
		/// Puts one display marker between each two neighbours of this group.
		/// </summary>
		public void RemettreFiltreAffiche()
		{
			int i;
			for (i = FmrFiltreList.Count - 1; i >= 1; i--)
			{
				FmrFiltreList.Insert(i, new TmrFiltreAffiche(TComponentHelper.get_Owner(this), this));
			}
		}

		/// <summary>
		/// Deletes, in the whole sub-tree, every filter that reads aChamp.
		/// </summary>
		public void SupprimerFiltreUtilisant(TmrChamp aChamp)
		{
			int i;
			for (i = FmrFiltreList.Count - 1; i >= 0; i--)
			{
				if (i >= FmrFiltreList.Count)
					continue;
				if (FmrFiltreList[i] is TmrFiltreGroupe)
					((TmrFiltreGroupe)FmrFiltreList[i]).SupprimerFiltreUtilisant(aChamp);
				else if (FmrFiltreList[i] is TmrFiltre && (object.Equals(((TmrFiltre)FmrFiltreList[i]).mrChamp, aChamp) || object.Equals(((TmrFiltre)FmrFiltreList[i]).mrChampDest1, aChamp) || object.Equals(((TmrFiltre)FmrFiltreList[i]).mrChampDest2, aChamp)))
					FmrFiltreList[i].Supprimer();
			}
			MAJ(false);
		}

		/// <summary>
		/// Joins the filters of aFiltreGroupe (those of a parent user) to this tree: a new root
		/// takes this tree and a copy of the other one, owned by aOwner, with AND. With nothing to
		/// add, this tree is kept.
		/// </summary>
		public TmrFiltreGroupe Fusionner(Component aOwner, TmrFiltreGroupe aFiltreGroupe)
		{
			int i;
			TmrFiltreGroupe lRacine;
			TmrFiltreGroupe lCopie;
			TmrFiltreList lListe;
			if (aFiltreGroupe == null || aFiltreGroupe.mrFiltreList.Count == 0)
				return this;
			lRacine = ((object)ClassType() as GroupeClassInfo).CreateInstance(aOwner, null, FNom) as TmrFiltreGroupe;
			FmrGroupeParent = lRacine;
			lRacine.FmrFiltreList.Add(this);
			FNom = lRacine.NouveauNomGroupe();
			lCopie = (TmrFiltreGroupe)aFiltreGroupe.Clone(aOwner);
			lCopie.FmrGroupeParent = lRacine;
			lRacine.FmrFiltreList.Add(lCopie);
			// The copied groups are renamed, because a tree is saved and read back by group name.
			lListe = new TmrFiltreList();
			lListe.Add(lCopie);
			lCopie.GetmrFiltreRecursifList(lListe, false, false);
			for (i = 0; i <= lListe.Count - 1; i++)
			{
				if (lListe[i] is TmrFiltreGroupe)
					lListe[i].Nom = lRacine.NouveauNomGroupe();
			}
			lListe.Free();
			lRacine.MAJ(true);
			return lRacine;
		}

		/// <summary>
		/// A group is active when one of its members is.
		/// </summary>
		protected internal override bool GetIsActif()
		{
			bool Result = false;
			int i;
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				if (FmrFiltreList[i].IsActif)
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// An AND group goes into SQL with those members that can; an OR group only when all its
		/// active members can, since leaving one out would narrow the result.
		/// </summary>
		public override bool IsBonPourSQL(TmrTableList aTableUtiliseModeleSansChargementList)
		{
			bool Result = false;
			int i;
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				if (FmrFiltreList[i].IsBonPourSQL(aTableUtiliseModeleSansChargementList))
				{
					Result = true;
				}
				else if (FOperateurLogique == TOperateurLogique.opOu && FmrFiltreList[i].IsActif)
				{
					Result = false;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// The members that go into SQL, in brackets, joined by the group's operator; NOT in front
		/// when the group is negated. Members are indented one step further than the group.
		/// </summary>
		public override string SQL(TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation, [Optional, DefaultParameterValue(false)] bool aIsFiltreDeleteInsertSuppression, [Optional, DefaultParameterValue(null)] TmrComponent aConnexion, [Optional, DefaultParameterValue(false)] bool aIsNomChampCrochet)
		{
			int i;
			bool lIsPremier = true;
			string lIndentation = StrUtils.DupeString(StrUtils.IfThen(aIsAvecIndentation, "\t", " "), aCountIndentation);
			string lFinLigne = StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
			string Result = lIndentation;
			if (FIsNot)
				Result += "NOT ";
			Result += "(" + lFinLigne;
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				if (FmrFiltreList[i].IsBonPourSQL(aTableUtiliseModeleSansChargementList))
				{
					if (!lIsPremier)
						Result += lIndentation + StrUtils.IfThen(FOperateurLogique == TOperateurLogique.opOu, "OR", "AND") + lFinLigne;
					Result += FmrFiltreList[i].SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aCountIndentation + 1, aIsFiltreDeleteInsertSuppression, aConnexion, aIsNomChampCrochet);
					lIsPremier = false;
				}
			}
			Result += lIndentation + ")" + lFinLigne;
			return Result;
		}

		/// <summary>
		/// The in-memory test of a row: the active members' results joined by the group's
		/// operator, negated when the group is. A group that goes into SQL passes every row.
		/// </summary>
		public override bool ResultatFiltre(TmrNoLigne aNoLigne)
		{
			bool Result;
			int i;
			if (IsBonPourSQL(null))
				return true;
			Result = FOperateurLogique != TOperateurLogique.opOu;
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				if (FmrFiltreList[i].IsActif)
				{
					if (FOperateurLogique == TOperateurLogique.opOu)
					{
						if (FmrFiltreList[i].ResultatFiltre(aNoLigne))
						{
							Result = true;
							break;
						}
					}
					else if (!FmrFiltreList[i].ResultatFiltre(aNoLigne))
					{
						Result = false;
						break;
					}
				}
			}
			if (FIsNot)
				Result = !Result;
			return Result;
		}

		public override string GetTexteAfficher(TmrLangue aLangue, [Optional, DefaultParameterValue("")] string aTexteComplementaire)
		{
			string Result = aTexteComplementaire;
			if (IsNot)
				Result += mrResourceString.Units.mrResourceString.rs_Non + "  ";
			else
				Result += " ";
			Result += GetLibelle(aLangue);
			return Result;
		}

		/// <summary>
		/// The source fields the active members depend on.
		/// </summary>
		public override void GetChampSourceUtiliseList(TmrTableList aTableUtiliseModeleSansChargementList, TmrChampList aListe)
		{
			int i;
			for (i = 0; i <= FmrFiltreList.Count - 1; i++)
			{
				if (FmrFiltreList[i].IsActif)
					FmrFiltreList[i].GetChampSourceUtiliseList(aTableUtiliseModeleSansChargementList, aListe);
			}
		}

		[Browsable(false)]
		public TmrFiltreList mrFiltreList
		{
			get { return FmrFiltreList; }
		}

		internal void SetOperateurLogique(TOperateurLogique Value)
		{
			if (FOperateurLogique != Value)
			{
				FOperateurLogique = Value;
				SetIsModified(true);
			}
		}

		[Browsable(true)]
		public TOperateurLogique OperateurLogique
		{
			get { return FOperateurLogique; }
			set { SetOperateurLogique(value); }
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class GroupeClassInfo : TmrFiltreGeneral.ClassInfo2
		{
			public static GroupeClassInfo Instance;

			public GroupeClassInfo()
			{
				FInstanceTypeHandle = typeof(TmrFiltreGroupe).TypeHandle;
				FClassParent = TmrFiltreGeneral.ClassInfo2.ClassPrototype;
			}

			static GroupeClassInfo()
			{
				Instance = new TmrFiltreGroupe.GroupeClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreGroupe).TypeHandle);
			}

			public override object CreateInstance(Component aOwner)
			{
				return new TmrFiltreGroupe(aOwner);
			}

			public virtual object CreateInstance(Component aOwner, TmrFiltreGroupe aFiltreGroupeParent, string aNom)
			{
				return new TmrFiltreGroupe(aOwner, aFiltreGroupeParent, aNom);
			}

			public virtual object CreateInstance(Component aOwner, TmrFiltreGroupe aFiltreParent, TmrFiltreGroupe aFiltreGroupe)
			{
				return new TmrFiltreGroupe(aOwner, aFiltreParent, aFiltreGroupe);
			}

			public override object CreateInstance(Component aOwner, TmrList aList)
			{
				return new TmrFiltreGroupe(aOwner, aList);
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
			{
				return new TmrFiltreGroupe(aOwner, aList, aNom);
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				return new TmrFiltreGroupe(aOwner, aList, aNom, aTraductionListCommaText);
			}

			public override object CreateInstance()
			{
				return new TmrFiltreGroupe();
			}
		}
	}
}
