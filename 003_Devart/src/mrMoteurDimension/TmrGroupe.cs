/*
 * Builds and walks a tree of groups for one axis of a cross table. Each TmrGroupe holds a
 * dimension value (FOccurence) at a depth (FNiveau), the records that carry that value, and its
 * child groups; the engine FMoteur is itself a kind of group, as the `this is TmrMoteurDimension`
 * tests show. The tree is filled from records by CreerGroupeEnfant or AjouterEnregistrement, and
 * then AlimenterSousTotalArray and CalculerSousTotal fill one subtotal record per aggregation
 * type, while CalculerSousTotauxCroises builds the cross subtotals. DonnerPlaceEnregistrement then
 * gives row or column positions to records and to those existing subtotal slots, and
 * PlacerValeurDimension and PlacerValeurSousTotaux use these positions to fill the table. The two
 * engines share state through the field objects' current text: SetValeurTexte sets it while one
 * tree is walked, and the brother engine's lookups read it.
 */
namespace mrMoteurDimension
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using mrChamp;
	using mrChampReport;
	using mrConstante;
	using mrFormatCellule;
	using mrMoteurDimension.Units;
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[Elrevia.Delphi.TUnitNameAttribute("mrMoteurDimension")]
	public partial class TmrGroupe
	{
		/// <summary>
		/// Owning report. Every use casts it to mrReport.TmrReport, starting in the constructor, so
		/// an owner of any other type makes those casts throw InvalidCastException.
		/// </summary>
		protected internal mrOwnerFiltre.TmrOwnerFiltre FmrReport;
		/// <summary>
		/// Engine this group belongs to. Its FType (line or column) and its dimension counts decide
		/// how FNiveau maps to a field, and whether a method writes FPlaceLigne or FPlaceColonne.
		/// </summary>
		protected internal TmrMoteurDimension FMoteur;
		/// <summary>
		/// Dimension value this group stands for. It is compared ordinally when groups are built
		/// from sorted records, matched by GetByOccurence, and written into subtotal records at
		/// this level's field place.
		/// </summary>
		protected internal string FOccurence;
		/// <summary>
		/// Depth in the tree, not a field index. GetChampDimension converts it, and levels past the
		/// engine's own fields refer to the other axis's fields.
		/// </summary>
		protected internal int FNiveau;
		/// <summary>
		/// Records that fall in this group. The constructor does not create it for a
		/// TmrMoteurDimension, and Liberer does not free it in that case.
		/// </summary>
		protected internal TmrEnregistrementList FmrEnregistrementList;
		protected internal TmrGroupeList FmrGroupeList;
		/// <summary>
		/// One subtotal record per aggregation type, kept at slot (byte)agreg - 1. A null slot
		/// means not yet built; CalculerSousTotal builds it once, and rebuilds only when forced.
		/// </summary>
		protected internal TmrEnregistrement[] FmrSousTotalArray;
		/// <summary>
		/// Null for a group built without a parent. Debug and GetGroupePrecedent stop there, and
		/// the upward walks in the subtotal code stop once they reach level 0.
		/// </summary>
		protected internal TmrGroupe FmrGroupeParent;
		protected internal mrChampReport.TmrChampReportList FmrChampSelectList;
		/// <summary>
		/// Copy of the report's IsVider taken at construction. ComputeIndicateurValue reads the
		/// engine's copy and blanks every value when it is set.
		/// </summary>
		protected internal bool FIsVider;
		/// <summary>
		/// These four bounds give the rows (line engine) or columns (column engine) this group
		/// spans. DonnerPlaceEnregistrement sets them, and DonnerOccurence reads them to find which
		/// child holds a placed record.
		/// </summary>
		protected internal int FPlaceLigneMin;
		protected internal int FPlaceLigneMax;
		protected internal int FPlaceColonneMin;
		protected internal int FPlaceColonneMax;
		/// <summary>
		/// Scratch value. CalculerSousTotauxCroises stores each collected group's collection order
		/// here, so CompareGroupeTag can restore that order after a sort by value.
		/// </summary>
		public int Tag;
		
		protected internal mrChampReport.TmrChampReport GetChampDimension(int aNiveau)
		{
			mrChampReport.TmrChampReport champ;
			
			// Maps a level to an entry of FmrChampDimensionList, which holds the line fields first
			// and the column fields after. A line engine uses the level as the index. A column
			// engine shifts its own levels past the line fields and wraps later levels back to the
			// start. Example with 2 line and 3 column fields: column-engine level 1 gives index 1
			// + 2 = 3, and level 3 gives index 3 - 3 = 0. Any other engine type yields null.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					champ = FMoteur.FmrChampDimensionList[aNiveau];
					break;
				case TMoteurType.mColonne: 
					if (aNiveau < FMoteur.FCountDimensionColonne)
					{
						champ = FMoteur.FmrChampDimensionList[aNiveau + FMoteur.FCountDimensionLigne];
					}
					else
					{
						champ = FMoteur.FmrChampDimensionList[aNiveau - FMoteur.FCountDimensionColonne];
					}
					break;
				default: 
					champ = null;
					break;
			}
			return champ;
		}
		
		//Donne si le sous total du niveau donné doit être affiché
		protected internal bool GetIsSousTotalAAfficher(mrConstante.TAgregationType aAgreg)
		{
			bool isAAfficher;
			
			// Three cases. A level on the other axis shows the subtotal only if it is not the
			// deepest level overall and its field enables aAgreg. The engine's last own level
			// defers to the engine's grand-total rule. An inner own level needs its field flag
			// plus either the report's total flag for this axis or an empty brother engine.
			if (!IsMemeNatureQueMoteur())
			{
				// Example: with 2 line fields and 1 column field, a line engine's level 2 tests 3
				// < 3, which is false, so the deepest level never shows a subtotal here.
				isAAfficher = FNiveau + 1 < FMoteur.FCountDimensionLigne + FMoteur.FCountDimensionColonne && GetChampDimension(FNiveau)[aAgreg];
			}
			else
			{
				if (IsDernierMemeNatureMoteur())
				{
					isAAfficher = FMoteur.GetIsTotalAAfficher(aAgreg);
				}
				else
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne: 
							isAAfficher = GetChampDimension(FNiveau)[aAgreg] && (((mrReport.TmrReport) (object) FmrReport).get_TotalLigneArray(aAgreg) || FMoteur.GetmrMoteurFrere().GetIsVide());
							break;
						case TMoteurType.mColonne: 
							isAAfficher = GetChampDimension(FNiveau)[aAgreg] && (((mrReport.TmrReport) (object) FmrReport).get_TotalColonneArray(aAgreg) || FMoteur.GetmrMoteurFrere().GetIsVide());
							break;
						default: 
							isAAfficher = false;
							break;
					}
				}
			}
			
			return isAAfficher;
		}
		
		/// <summary>
		/// A cross subtotal shows only where both the line field and the column field enable the
		/// aggregation; CalculerSousTotauxCroises passes this result to Calculer.
		/// </summary>
		protected internal static bool ClassGetIsSousTotalCroiseAAfficher(GroupeClassRef Self, mrChampReport.TmrChampReport aChpLigne, mrChampReport.TmrChampReport aChpColonne, mrConstante.TAgregationType aAgreg)
		{
			return aChpLigne[aAgreg] && aChpColonne[aAgreg];
		}
		
		//Permet de savoir si le niveau de ce groupe a la même nature que son moteur.
		protected internal bool IsMemeNatureQueMoteur()
		{
			bool isMemeNature;
			
			// Example: a column engine with 3 column fields answers true for levels 0 to 2 and
			// false from level 3, where GetChampDimension wraps to the line fields.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					isMemeNature = FNiveau < FMoteur.FCountDimensionLigne;
					break;
				case TMoteurType.mColonne: 
					isMemeNature = FNiveau < FMoteur.FCountDimensionColonne;
					break;
				default: 
					isMemeNature = false;
					break;
			}
			return isMemeNature;
		}
		
		//Permet de savoir si le groupe en cours est le dernier groupe de même nature que son moteur.
		protected internal bool IsDernierMemeNatureMoteur()
		{
			bool isDernier;
			
			// Marks the deepest level on the engine's own axis, count - 1.
			// DonnerPlaceEnregistrement, PlacerValeurDimension and CountValeur treat this level as
			// the leaf that takes one position; below it the tree holds the other axis's fields.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					isDernier = FNiveau == FMoteur.FCountDimensionLigne - 1;
					break;
				case TMoteurType.mColonne: 
					isDernier = FNiveau == FMoteur.FCountDimensionColonne - 1;
					break;
				default: 
					isDernier = false;
					break;
			}
			return isDernier;
		}
		
		//Permet de savoir si le groupe en cours est l'avant dernier groupe de même nature que son moteur.
		protected internal bool IsAvantDernierMemeNatureMoteur()
		{
			bool isAvantDernier;
			
			// Same test one level higher, count - 2. Example: with 3 line fields, a line engine
			// answers true at level 1.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					isAvantDernier = FNiveau == FMoteur.FCountDimensionLigne - 2;
					break;
				case TMoteurType.mColonne: 
					isAvantDernier = FNiveau == FMoteur.FCountDimensionColonne - 2;
					break;
				default: 
					isAvantDernier = false;
					break;
			}
			return isAvantDernier;
		}
		
		//Calcule les sous totaux croisés.
		protected internal void CalculerSousTotauxCroises(mrChampReport.TmrChampReport aChpLigne, mrChampReport.TmrChampReport aChpColonne, mrConstante.TAgregationType aAgreg, TmrGroupeList aGroupeList, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			int indexChamp;
			TmrEnregistrement sousTotal;
			TmrGroupe groupe;
			int indexGroupe;
			mrChampReport.TmrChampReport champ;
			TmrGroupeList groupeCroiseList;
			TmrEnregistrementList enregistrementList;
			
			// The shared field object's current text is set on the way down. Later, when the
			// brother engine is asked for a position (GetPlaceLigneSsTotal), it can follow the
			// values of this group and of its ancestors.
			champ = GetChampDimension(FNiveau);
			
			champ.SetValeurTexte(FOccurence);
			
			//recursion
			if (object.Equals(champ, aChpColonne))
			{
				// Groups at the column field are collected and not descended into. Every
				// aChpColonne group under the current aChpLigne group ends up in aGroupeList.
				aGroupeList.Add(this);
			}
			else
			{
				for (indexGroupe = 0; indexGroupe <= FmrGroupeList.Count - 1; indexGroupe++)
				{
					FmrGroupeList[indexGroupe].CalculerSousTotauxCroises(aChpLigne, aChpColonne, aAgreg, aGroupeList, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
			}
			
			// Only the group at the line field turns the collected groups into cross subtotals;
			// deeper levels only feed aGroupeList. The recursion above has already finished, so
			// the list now holds every aChpColonne group beneath this group.
			if (object.Equals(champ, aChpLigne))
			{
				// Tag records the collection order before the sort, so each bucket can be put back
				// in that order further down.
				for (indexGroupe = 0; indexGroupe <= aGroupeList.Count - 1; indexGroupe++)
					aGroupeList[indexGroupe].Tag = indexGroupe;
				
				// The sort uses the same comparator as the equality test below. Equal groups end
				// up next to each other, so one pass can split them into runs.
				aGroupeList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareGroupeTriSimpleCroissant));
				
				// Each run of equal groups gets a temporary wrapper group (level 0, empty
				// occurrence) whose child list holds the run. The first wrapper is seeded with
				// aGroupeList[0], so at least one group must have been collected.
				groupeCroiseList = new TmrGroupeList();
				groupe = new TmrGroupe(FmrReport, FMoteur, 0, "", this, FmrChampSelectList);
				groupeCroiseList.Add(groupe);
				groupe.FmrGroupeList.Add(aGroupeList[0]);
				
				// A new wrapper opens whenever an element compares unequal to the one before it.
				// Example: sorted [a, a, b] gives the wrappers {a, a} and {b}.
				for (indexGroupe = 1; indexGroupe <= aGroupeList.Count - 1; indexGroupe++)
				{
					if (Units.mrMoteurDimension.CompareGroupeTriSimpleCroissant(aGroupeList[indexGroupe], aGroupeList[indexGroupe - 1]) != 0)
					{
						groupe = new TmrGroupe(FmrReport, FMoteur, 0, "", this, FmrChampSelectList);
						groupeCroiseList.Add(groupe);
					}
					groupe.FmrGroupeList.Add(aGroupeList[indexGroupe]);
				}
				
				// Produces one cross subtotal record per run of equal column groups.
				for (indexGroupe = 0; indexGroupe <= groupeCroiseList.Count - 1; indexGroupe++)
				{
					// Every run's children are sorted back into collection order by Tag. The inner
					// loop sorts all runs on each pass, so after the first pass the order no
					// longer changes.
					for (indexChamp = 0; indexChamp <= groupeCroiseList.Count - 1; indexChamp++)
						groupeCroiseList[indexChamp].FmrGroupeList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareGroupeTag));
					
					// The record is sized to the engine's field count, built against the report's
					// subtotal list, and added to that list just below.
					sousTotal = new TmrEnregistrement(FMoteur.GetCountChamp(), ((mrReport.TmrReport) (object) FmrReport).mrEnregistrementSousTotauxList, FmrReport);
					
					// The column position is taken from the first group of the run, so that
					// group's subtotal slot for aAgreg must already exist. The line position comes
					// from the brother engine, which follows the current field texts set during
					// this descent.
					sousTotal.FPlaceColonne = groupeCroiseList[indexGroupe].FmrGroupeList[0].FmrSousTotalArray[(byte) (aAgreg) - 1].FPlaceColonne;
					sousTotal.FPlaceLigne = FMoteur.GetmrMoteurFrere().GetPlaceLigneSsTotal(aChpLigne, aAgreg);
					
					// Same rule as ClassGetIsSousTotalCroiseAAfficher: both fields must enable the
					// aggregation.
					sousTotal.FIsSousTotalCroiseAfficher = aChpLigne[aAgreg] && aChpColonne[aAgreg];
					
					// The engine keeps the cross subtotals in one list per aggregation, indexed
					// like FmrSousTotalArray.
					FMoteur.FmrSousTotalCroiseListArray[(byte) (aAgreg) - 1].Add(sousTotal);
					
					((mrReport.TmrReport) (object) FmrReport).mrEnregistrementSousTotauxList.Add(sousTotal);
					
					// Line fields start as cAll. They are then overwritten with this group's
					// occurrence and its ancestors' occurrences, with each level number used
					// directly as the record index.
					for (indexChamp = 0; indexChamp <= FMoteur.FCountDimensionLigne - 1; indexChamp++)
					{
						sousTotal[indexChamp] = mrConstante.Units.mrConstante.cAll;
						
						sousTotal.set_ValeurBis(indexChamp, mrConstante.Units.mrConstante.cAll);
					}
					
					sousTotal[FNiveau] = FOccurence;
					sousTotal.set_ValeurBis(FNiveau, FOccurence);
					
					// Each step moves to the parent before writing. Ancestors down to the level-0
					// group are filled, and the walk never goes above level 0.
					groupe = this;
					while (groupe.FNiveau > 0)
					{
						groupe = groupe.FmrGroupeParent;
						
						sousTotal[groupe.FNiveau] = groupe.FOccurence;
						
						sousTotal.set_ValeurBis(groupe.FNiveau, groupe.FOccurence);
					}
					
					// The column fields, from FCountDimensionLigne to the end of the dimension
					// list, are copied from the first run member's subtotal, so the cross record
					// carries that column group's values.
					for (indexChamp = FMoteur.FCountDimensionLigne; indexChamp <= FMoteur.FmrChampDimensionList.Count - 1; indexChamp++)
					{
						sousTotal[indexChamp] = groupeCroiseList[indexGroupe].FmrGroupeList[0].FmrSousTotalArray[(byte) (aAgreg) - 1][indexChamp];
						
						sousTotal.set_ValeurBis(indexChamp, groupeCroiseList[indexGroupe].FmrGroupeList[0].FmrSousTotalArray[(byte) (aAgreg) - 1][indexChamp]);
					}
					
					// Break fields receive their current text, as in CalculerSousTotal, so the
					// cross record matches the current break.
					for (indexChamp = 0; indexChamp <= FMoteur.FmrChampRuptureList.Count - 1; indexChamp++)
					{
						sousTotal[FMoteur.FmrChampRuptureList[indexChamp].PlaceDansRequete] = FMoteur.FmrChampRuptureList[indexChamp].GetValeurTexte(null);
						
						sousTotal.set_ValeurBis(FMoteur.FmrChampRuptureList[indexChamp].PlaceDansRequete, FMoteur.FmrChampRuptureList[indexChamp].GetValeurTexte(null));
					}
					
					// In a multi-report, the records of all groups in the run are gathered into a
					// new list for the calculation, and that list is freed afterwards. Otherwise
					// this group's own records are passed.
					if (((mrReport.TmrReport) (object) FmrReport).IsMultiReport)
					{
						enregistrementList = new TmrEnregistrementList(FmrEnregistrementList.FmrChampSelectList);
						CollectEnregistrements(enregistrementList, groupeCroiseList[indexGroupe].FmrGroupeList);
						
						Calculer(sousTotal, FMoteur.FmrChampIndicateurList, groupeCroiseList[indexGroupe].FmrGroupeList, enregistrementList, true, null, aAgreg, ClassGetIsSousTotalCroiseAAfficher((object) ClassType() as GroupeClassRef, aChpLigne, aChpColonne, aAgreg), false, false, true, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
						enregistrementList.Free();
					}
					else
						Calculer(sousTotal, FMoteur.FmrChampIndicateurList, groupeCroiseList[indexGroupe].FmrGroupeList, FmrEnregistrementList, true, null, aAgreg, ClassGetIsSousTotalCroiseAAfficher((object) ClassType() as GroupeClassRef, aChpLigne, aChpColonne, aAgreg), false, false, true, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
				
				// The wrappers are released with Free, not Liberer, and then the bucket list
				// itself is freed.
				for (indexGroupe = 0; indexGroupe <= groupeCroiseList.Count - 1; indexGroupe++)
				{
					groupeCroiseList[indexGroupe].Free();
				}
				
				groupeCroiseList.Free();
				
				// The list is cleared so that the next aChpLigne group starts collecting from
				// empty.
				aGroupeList.Clear();
			}
		}
		
		//Création des groupes.
		protected internal void CreerGroupeEnfant(TmrNoeudFixerV4 aNoeudFixerV4)
		{
			TmrGroupe groupe = default;
			int index, placeDimension, indexNoeud;
			mrChampReport.TmrChampReport champ;
			
			
			// List index of the next level's field. It also serves as the index for reading that
			// field's value in each record.
			placeDimension = FMoteur.FmrChampDimensionList.IndexOf(GetChampDimension(FNiveau + 1));
			
			// The children are built from the records unless the axis of the next level is fixed
			// in the report. An inner own-axis level checks IsFixer for the engine's type; any
			// other level checks it for the other type. When that axis is fixed, the else branch
			// builds the children from the fixed node tree.
			if (!(IsMemeNatureQueMoteur() && !IsDernierMemeNatureMoteur() && ((mrReport.TmrReport) (object) FmrReport).IsFixer(FMoteur.FType)) && ((IsMemeNatureQueMoteur() && !IsDernierMemeNatureMoteur()) || !((mrReport.TmrReport) (object) FmrReport).IsFixer(FMoteur.FType == TMoteurType.mLigne ? TMoteurType.mColonne : TMoteurType.mLigne)))
			{
				// Consecutive records with the same ordinal value share one child, so the records
				// must already be ordered on this field; an unordered list would split one value
				// into several children. Index 0 always opens a group, so groupe is set before its
				// first use.
				for (index = 0; index <= FmrEnregistrementList.Count - 1; index++)
				{
					if ((index == 0) || (string.CompareOrdinal(FmrEnregistrementList[index - 1][placeDimension], FmrEnregistrementList[index][placeDimension]) != 0))
					{
						groupe = new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, FmrEnregistrementList[index][placeDimension], this, FmrChampSelectList);
						FmrGroupeList.Add(groupe);
					}
					groupe.FmrEnregistrementList.Add(FmrEnregistrementList[index]);
				}
				
				champ = FMoteur.FmrChampDimensionList[placeDimension];
				
				//Ajout des éléments sans valeur
				if ((champ.Tri >= TTriType.tFixeSansAjout && champ.Tri <= TTriType.tFixeAjoutFin) && champ.IsAfficherElementSansValeur)
				{
					// For fixed sort types that show empty values, each fixed value missing from
					// the data is inserted at its position in the fixed list, with no records.
					for (index = 0; index <= champ.ValeurFixer.Count - 1; index++)
					{
						if (FmrGroupeList.GetByOccurence(champ.ValeurFixer.get_Strings(index)) == null)
							FmrGroupeList.Insert(index, new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, champ.ValeurFixer.get_Strings(index), this, FmrChampSelectList));
					}
				}
				
				// A group without records still gets one child, named cAucuneValeur, so the next
				// level is never empty.
				if (FmrGroupeList.Count == 0)
					FmrGroupeList.Add(new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, mrConstante.Units.mrConstante.cAucuneValeur, this, FmrChampSelectList));
				
				// Controls how deep the recursion goes. With 4 fields, level 0 recurses (0 < 1)
				// and level 1 does not (1 < 1 is false), so the deepest groups built are at level
				// 2, count - 2. If the brother engine is empty, level 1 also recurses (1 < 2), and
				// groups reach level 3.
				if ((FNiveau < FMoteur.FmrChampDimensionList.Count - 3) || ((FNiveau < FMoteur.FmrChampDimensionList.Count - 2) && FMoteur.GetmrMoteurFrere().GetIsVide()))
				{
					for (index = 0; index <= FmrGroupeList.Count - 1; index++)
					{
						FmrGroupeList[index].CreerGroupeEnfant(null);
					}
				}
			}
			else
			{
				// On the engine's last own level, the next level belongs to the other axis. The
				// fixed tree is therefore switched to the report's tree for that axis: the column
				// tree for a line engine, the line tree otherwise.
				if (IsDernierMemeNatureMoteur())
				{
					if (FMoteur.FType == TMoteurType.mLigne)
						aNoeudFixerV4 = ((mrReport.TmrReport) (object) FmrReport).mrFixerColonne;
					else
						aNoeudFixerV4 = ((mrReport.TmrReport) (object) FmrReport).mrFixerLigne;
				}
				
				// Creates one child per fixed node, in node order, so child index and node index
				// match.
				for (index = 0; index <= aNoeudFixerV4.mrNoeudFixerV4List.Count - 1; index++)
				{
					FmrGroupeList.Add(new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, aNoeudFixerV4.mrNoeudFixerV4List[index].Texte, this, FmrChampSelectList));
				}
				
				
				if (FmrGroupeList.Count > 0)
				{
					// Each record goes to the child at the index of its value in the fixed tree.
					// Records whose value is not a fixed node (index -1) join no child.
					for (index = 0; index <= FmrEnregistrementList.Count - 1; index++)//match des enregistrements dans les groupes
					{
						indexNoeud = aNoeudFixerV4.IndexOf(FmrEnregistrementList[index][placeDimension]);
						
						if (indexNoeud != -1)
						{
							FmrGroupeList[indexNoeud].FmrEnregistrementList.Add(FmrEnregistrementList[index]);
						}
					}
				}
				
				// Same depth rule as the data branch. Each child receives the node at its own
				// index, so the group tree and the fixed tree descend in step.
				if ((FNiveau < FMoteur.FmrChampDimensionList.Count - 3) || ((FNiveau < FMoteur.FmrChampDimensionList.Count - 2) && FMoteur.GetmrMoteurFrere().GetIsVide()))
				{
					for (index = 0; index <= FmrGroupeList.Count - 1; index++)
					{
						FmrGroupeList[index].CreerGroupeEnfant(aNoeudFixerV4.FmrNoeudFixerV4List[index]);
					}
				}
			}
		}
		
		//Alimente sous totauxes tableaux
		protected internal virtual void AlimenterSousTotalArray(mrChampReport.TmrChampReport aChpIndic, bool aIsForcerCalcul, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			int index;
			TPodium podium, podiumSuivant;
			mrConstante.TAgregationType agreg;
			
			// Goes through every aggregation from aSomme up to, but not including, aFin, and
			// builds the subtotal for each one that is displayed at this level.
			agreg = mrConstante.TAgregationType.aSomme;
			
			do
			{
				if (GetIsSousTotalAAfficher(agreg))
				{
					CalculerSousTotal(agreg, aChpIndic, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
				
				agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
			} while (agreg != mrConstante.TAgregationType.aFin);
			
			// When this level is sorted by an indicator, its value is computed into the aDefaut
			// slot. Once that slot exists and aIsForcerCalcul is false, later aDefaut requests in
			// this method return without work.
			if (IsMemeNatureQueMoteur())
			{
				if ((GetChampDimension(FNiveau).Tri >= TTriType.tCroissant && GetChampDimension(FNiveau).Tri < TTriType.tFixeSansAjout) && (GetChampDimension(FNiveau).IndicateurTri != null))
				{
					CalculerSousTotal(mrConstante.TAgregationType.aDefaut, GetChampDimension(FNiveau).IndicateurTri, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
			}
			
			// A percentage podium needs its indicator's total. This is done for this level and,
			// while the next level is still on the engine's axis, for the next level too.
			if (IsMemeNatureQueMoteur())
			{
				if (GetChampDimension(FNiveau).IsPodium)
				{
					podium = GetChampDimension(FNiveau).Podium;
					
					if (podium.PodiumType == TPodiumType.sPourcentage)
					{
						CalculerSousTotal(mrConstante.TAgregationType.aDefaut, GetChampDimension(FNiveau).Podium.Indicateur, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
					}
				}
				
				if (!IsDernierMemeNatureMoteur() && GetChampDimension(FNiveau + 1).IsPodium)
				{
					podiumSuivant = GetChampDimension(FNiveau + 1).Podium;
					
					if (podiumSuivant.PodiumType == TPodiumType.sPourcentage)
					{
						CalculerSousTotal(mrConstante.TAgregationType.aDefaut, GetChampDimension(FNiveau + 1).Podium.Indicateur, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
					}
				}
			}
			
			// Parents are handled before their children. CalculerSousTotal is called with
			// aIsRecursif false, so each group fills only its own slots.
			for (index = 0; index <= FmrGroupeList.Count - 1; index++)
			{
				FmrGroupeList[index].AlimenterSousTotalArray(aChpIndic, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
			}
		}
		
		//Permet de calculer les totaux
		protected internal void CalculerSousTotal(mrConstante.TAgregationType aAgreg, mrChampReport.TmrChampReport aChpIndic, bool aIsForcerCalcul, bool aIsRecursif, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			int index;
			TmrGroupe groupe;
			
			// With aIsRecursif, the children are computed first so that their subtotals exist
			// before this group's. The group-list aggregators (the ClassCalculer* overloads that
			// take a TmrGroupeList) read each child's slot for the same aggregation.
			if (aIsRecursif)
			{
				for (index = 0; index <= FmrGroupeList.Count - 1; index++)
					FmrGroupeList[index].CalculerSousTotal(aAgreg, aChpIndic, aIsForcerCalcul, aIsRecursif, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
			}
			
			// An existing slot is recomputed only when forced; a null slot is always built.
			if (aIsForcerCalcul || FmrSousTotalArray[(byte) (aAgreg) - 1] == null)
			{
				if (FmrSousTotalArray[(byte) (aAgreg) - 1] == null)
				{
					// A new slot is sized to the engine's field count and registered in the
					// report's subtotal list.
					FmrSousTotalArray[(byte) (aAgreg) - 1] = new TmrEnregistrement(FMoteur.GetCountChamp(), ((mrReport.TmrReport) (object) FmrReport).mrEnregistrementSousTotauxList, FmrReport);
					
					((mrReport.TmrReport) (object) FmrReport).mrEnregistrementSousTotauxList.Add(FmrSousTotalArray[(byte) (aAgreg) - 1]);
					
					// Every dimension position first gets cAll, meaning any value. The occurrences
					// of this group and its ancestors then overwrite their own field places.
					for (index = 0; index <= FMoteur.FmrChampDimensionList.Count - 1; index++)
					{
						FmrSousTotalArray[(byte) (aAgreg) - 1][index] = mrConstante.Units.mrConstante.cAll;
						
						FmrSousTotalArray[(byte) (aAgreg) - 1].set_ValeurBis(index, mrConstante.Units.mrConstante.cAll);
					}
					
					FmrSousTotalArray[(byte) (aAgreg) - 1][GetChampDimension(FNiveau).PlaceDansRequete] = FOccurence;
					
					FmrSousTotalArray[(byte) (aAgreg) - 1].set_ValeurBis(GetChampDimension(FNiveau).PlaceDansRequete, FOccurence);
				}
				
				// Ancestors are written again even when the slot already existed, so a forced
				// recomputation keeps the full path of values.
				groupe = this;
				
				while (groupe.FNiveau > 0)
				{
					groupe = groupe.FmrGroupeParent;
					FmrSousTotalArray[(byte) (aAgreg) - 1][groupe.GetChampDimension(groupe.FNiveau).PlaceDansRequete] = groupe.FOccurence;
					
					FmrSousTotalArray[(byte) (aAgreg) - 1].set_ValeurBis(groupe.GetChampDimension(groupe.FNiveau).PlaceDansRequete, groupe.FOccurence);
				}
				
				// Break fields take their current text, so the subtotal belongs to the break being
				// processed.
				for (index = 0; index <= FMoteur.FmrChampRuptureList.Count - 1; index++)
				{
					FmrSousTotalArray[(byte) (aAgreg) - 1][FMoteur.FmrChampRuptureList[index].PlaceDansRequete] = FMoteur.FmrChampRuptureList[index].GetValeurTexte(null);
					
					FmrSousTotalArray[(byte) (aAgreg) - 1].set_ValeurBis(FMoteur.FmrChampRuptureList[index].PlaceDansRequete, FMoteur.FmrChampRuptureList[index].GetValeurTexte(null));
				}
				
				// Calculer receives the slot, the indicators, the children, the records and the
				// display flag from GetIsSousTotalAAfficher, which decides whether values are
				// shown or left blank.
				Calculer(FmrSousTotalArray[(byte) (aAgreg) - 1], FMoteur.FmrChampIndicateurList, FmrGroupeList, FmrEnregistrementList, false, aChpIndic, aAgreg, GetIsSousTotalAAfficher(aAgreg), true, aIsForcerCalcul, true, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
			}
		}
		
		//place d'une valeur de total dans un enregistrement
		protected internal int GetPlaceLigneSsTotal(mrChampReport.TmrChampReport aChpDimension, mrConstante.TAgregationType aAgreg)
		{
			int place;
			TmrGroupe groupe;
			
			// -1 is the not-found result, returned when no group on the current path matches.
			place =  - 1;
			
			// When the next level is the target field, the child whose occurrence equals the
			// field's current text is picked, and its subtotal slot for aAgreg must exist.
			if (object.Equals(GetChampDimension(FNiveau + 1), aChpDimension))
			{
				groupe = FmrGroupeList.GetByOccurence(aChpDimension.GetValeurTexte(null));
				
				if (groupe != null)
					place = groupe.FmrSousTotalArray[(byte) (aAgreg) - 1].FPlaceLigne;
			}
			else
			{
				// Children on the engine's axis are all searched and the first hit wins. Children
				// on the other axis are narrowed to the one matching the next field's current
				// text. FmrGroupeList[0] is read, so this branch expects at least one child.
				if (FmrGroupeList[0].IsMemeNatureQueMoteur())
				{
					for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
					{
						place = FmrGroupeList[index].GetPlaceLigneSsTotal(aChpDimension, aAgreg);
						if (place != -1)
							break;
					}
				}
				else
				{
					groupe = FmrGroupeList.GetByOccurence(GetChampDimension(FNiveau + 1).GetValeurTexte(null));
					
					if (groupe != null)
						place = groupe.GetPlaceLigneSsTotal(aChpDimension, aAgreg);
				}
			}
			return place;
		}
		
		//Place d'une valeur de total dans un enregistrement
		protected internal int GetPlaceColonneSsTotal(mrChampReport.TmrChampReport aChpDimension, mrConstante.TAgregationType aAgreg)
		{
			// Works like GetPlaceLigneSsTotal, but returns the column position of the matched
			// subtotal, with the same -1 result and the same search rules.
			int place;
			TmrGroupe groupe;
			
			place =  - 1;
			
			if (object.Equals(GetChampDimension(FNiveau + 1), aChpDimension))
			{
				groupe = FmrGroupeList.GetByOccurence(aChpDimension.GetValeurTexte(null));
				
				if (groupe != null)
					place = groupe.FmrSousTotalArray[(byte) (aAgreg) - 1].FPlaceColonne;
			}
			else
			{
				if (FmrGroupeList[0].IsMemeNatureQueMoteur())
				{
					for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
					{
						place = FmrGroupeList[index].GetPlaceColonneSsTotal(aChpDimension, aAgreg);
						if (place != -1)
							break;
					}
				}
				else
				{
					groupe = FmrGroupeList.GetByOccurence(GetChampDimension(FNiveau + 1).GetValeurTexte(null));
					
					if (groupe != null)
						place = groupe.GetPlaceColonneSsTotal(aChpDimension, aAgreg);
				}
			}
			return place;
		}
		
		//retourne la place d'un enregistrement
		protected internal int DonnerPlaceEnregistrement(int aPlaceCurseur, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
		{
			mrConstante.TAgregationType agreg;
			int place;
			mrChampReport.TmrChampReport champ;
			
			// place is the running cursor along the engine's axis. The value returned is the first
			// free position after this group.
			place = aPlaceCurseur;
			champ = GetChampDimension(FNiveau);
			
			// The field's current text is set before any call to the brother engine, so
			// DonnerPlaceSousTotalMoteurFrere there can follow this group's path.
			champ.SetValeurTexte(FOccurence);
			
			// Head subtotals take positions before the children. Only inner own-axis levels have
			// them.
			if ((IsMemeNatureQueMoteur()) && (!IsDernierMemeNatureMoteur()) && (champ.PositionSousTotal == mrConstante.TPositionTotalType.ptTete))
			{
				agreg = mrConstante.TAgregationType.aSomme;
				do
				{
					if (GetIsSousTotalAAfficher(agreg))
					{
						switch (FMoteur.FType)
						{
							case TMoteurType.mLigne: 
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceLigne = place;
								break;
							case TMoteurType.mColonne: 
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceColonne = place;
								break;
						}
					}
					
					// The cursor advances for every aggregation the field enables, even when
					// GetIsSousTotalAAfficher is false and no slot is written. The brother engine
					// is given that position each time.
					if (champ[agreg])
					{
						FMoteur.GetmrMoteurFrere().DonnerPlaceSousTotalMoteurFrere(place, agreg, champ, aIndexTotalLigneList, aIndexTotalColonneList);
						
						++place;
					}
					
					agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
				} while (agreg != mrConstante.TAgregationType.aFin);
			}
			
			// Min is taken after the head subtotals, so it excludes their rows.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					FPlaceLigneMin = place;
					break;
				case TMoteurType.mColonne: 
					FPlaceColonneMin = place;
					break;
			}
			
			// Children take consecutive positions. Each child returns the cursor after itself.
			for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
			{
				place = FmrGroupeList[index].DonnerPlaceEnregistrement(place, aIndexTotalLigneList, aIndexTotalColonneList);
			}
			
			// On the last own level, Max is the single position the group is about to take. An
			// inner own level ends at the children's last position (place - 1). A level on the
			// other axis takes no position, so Max equals Min.
			if (IsDernierMemeNatureMoteur())
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne: 
						FPlaceLigneMax = place;
						break;
					case TMoteurType.mColonne: 
						FPlaceColonneMax = place;
						break;
				}
			}
			else
			{
				if (IsMemeNatureQueMoteur())
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne: 
							FPlaceLigneMax = place - 1;
							break;
						case TMoteurType.mColonne: 
							FPlaceColonneMax = place - 1;
							break;
					}
				}
				else
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne: 
							FPlaceLigneMax = place;
							break;
						case TMoteurType.mColonne: 
							FPlaceColonneMax = place;
							break;
					}
				}
			}
			
			// The leaf level gives all its records and its displayed subtotals the same position,
			// then takes exactly one step. Levels below it, on the other axis, share that
			// position.
			if (IsDernierMemeNatureMoteur())
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne: 
						for (int index = 0; index <= FmrEnregistrementList.Count - 1; index++)
						{
							FmrEnregistrementList[index].FPlaceLigne = place;
						}
						
						agreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(agreg))
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceLigne = place;
							agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
						} while (agreg != mrConstante.TAgregationType.aFin);
						break;
					case TMoteurType.mColonne: 
						for (int index = 0; index <= FmrEnregistrementList.Count - 1; index++)
						{
							FmrEnregistrementList[index].FPlaceColonne = place;
						}
						
						agreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(agreg))
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceColonne = place;
							agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
						} while (agreg != mrConstante.TAgregationType.aFin);
						break;
				}
				place++;
			}
			else if (!IsMemeNatureQueMoteur())
			{
				// On the other axis, subtotals share the cursor without advancing it.
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne: 
						agreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(agreg))
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceLigne = place;
							agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
						} while (agreg != mrConstante.TAgregationType.aFin);
						break;
					case TMoteurType.mColonne: 
						agreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(agreg))
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceColonne = place;
							agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
						} while (agreg != mrConstante.TAgregationType.aFin);
						break;
				}
			}
			
			// Foot subtotals follow the children, with the same advance rule as the head ones.
			if ((IsMemeNatureQueMoteur()) && (!IsDernierMemeNatureMoteur()) && (champ.PositionSousTotal == mrConstante.TPositionTotalType.ptPied))
			{
				agreg = mrConstante.TAgregationType.aSomme;
				do
				{
					if (GetIsSousTotalAAfficher(agreg))
					{
						switch (FMoteur.FType)
						{
							case TMoteurType.mLigne: 
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceLigne = place;
								break;
							case TMoteurType.mColonne: 
								FmrSousTotalArray[(byte) (agreg) - 1].FPlaceColonne = place;
								break;
						}
					}
					
					if (champ[agreg])
					{
						FMoteur.GetmrMoteurFrere().DonnerPlaceSousTotalMoteurFrere(place, agreg, champ, aIndexTotalLigneList, aIndexTotalColonneList);
						++place;
					}
					
					agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
				} while (agreg != mrConstante.TAgregationType.aFin);
			}
			// Example: a line engine, inner own level, foot subtotal for sum only, two leaf
			// children, cursor 5. There are no head rows, so Min is 5. The children take rows 5
			// and 6 and return 7, so Max is 6. The sum subtotal takes row 7, and 8 is returned.
			return place;
		}
		
		//permet de récupérer le total de l'autre moteur
		protected internal void DonnerPlaceTotalMoteurFrere(int aPlaceCurseur, mrConstante.TAgregationType aAgreg)
		{
			// Writes the brother engine's total position as the cross coordinate on each displayed
			// slot: column for a line engine, row for a column engine. The descent stops after the
			// engine's last own level.
			if (GetIsSousTotalAAfficher(aAgreg))
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne: 
						FmrSousTotalArray[(byte) (aAgreg) - 1].FPlaceColonne = aPlaceCurseur;
						break;
					case TMoteurType.mColonne: 
						FmrSousTotalArray[(byte) (aAgreg) - 1].FPlaceLigne = aPlaceCurseur;
						break;
				}
			}
			
			if (!IsDernierMemeNatureMoteur())
			{
				for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
				{
					FmrGroupeList[index].DonnerPlaceTotalMoteurFrere(aPlaceCurseur, aAgreg);
				}
			}
		}
		
		//permet de récupérer le sous total de l'autre moteur
		protected internal void DonnerPlaceSousTotalMoteurFrere(int aPlaceCurseur, mrConstante.TAgregationType aAgreg, mrChampReport.TmrChampReport aChampDim, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
		{
			TmrGroupe groupe;
			
			// At the level of aChampDim, the position given by the other engine becomes this
			// group's cross coordinate for that aggregation.
			if (object.Equals(GetChampDimension(FNiveau), aChampDim))
			{
				if (GetIsSousTotalAAfficher(aAgreg))
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne: 
							FmrSousTotalArray[(byte) (aAgreg) - 1].FPlaceColonne = aPlaceCurseur;
							break;
						case TMoteurType.mColonne: 
							FmrSousTotalArray[(byte) (aAgreg) - 1].FPlaceLigne = aPlaceCurseur;
							break;
					}
				}
			}
			else
			{
				// Above that level, all children on the engine's axis are visited. On the other
				// axis, only the child matching the current text set by the other engine's walk is
				// followed. The else branch reads FmrGroupeList[0], so it expects children.
				if (FmrGroupeList[0].IsMemeNatureQueMoteur())
				{
					for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
					{
						FmrGroupeList[index].DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
					}
				}
				else
				{
					groupe = FmrGroupeList.GetByOccurence(GetChampDimension(FNiveau + 1).GetValeurTexte(null));
					
					groupe?.DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
				}
			}
		}
		
		//Permet d'afficher les valeurs pour les dimensions de types colonnes et lignes.
		protected internal int PlacerValeurDimension(TmrTableauSimple aTableau, int aNbreIndicateur, int aPlaceCurseurInitiale, int aDecalageLibelleColonne, int aDecalageIndicateurAmont)
		{
			int placeDebut, placeFin;
			TableCounters counters;
			
			// The counters travel through WriteSousTotalLabels by reference, so labels written
			// there advance Result for the code that follows.
			counters.aDecalageIndicateurAmont = aDecalageIndicateurAmont;
			counters.aDecalageLibelleColonne = aDecalageLibelleColonne;
			counters.aNbreIndicateur = aNbreIndicateur;
			counters.aTableau = aTableau;
			counters.Result = aPlaceCurseurInitiale;
			
			WriteSousTotalLabels(ref counters, this, TPositionTotalType.ptTete);
			
			// An inner level writes its occurrence into every row or column its children used,
			// including the children's own subtotal label positions, but not its own head or foot
			// labels.
			if (!IsDernierMemeNatureMoteur())
			{
				placeDebut = counters.Result;
				
				for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
				{
					counters.Result = FmrGroupeList[index].PlacerValeurDimension(counters.aTableau, counters.aNbreIndicateur, counters.Result, counters.aDecalageLibelleColonne, counters.aDecalageIndicateurAmont);
				}
				
				// placeFin is the last position the children wrote; the loop fills placeDebut to
				// placeFin inclusive.
				placeFin = counters.Result - 1;
				for (int place = placeDebut; place <= placeFin; place++)
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne: 
							counters.aTableau.Alimenter(place, FNiveau + counters.aDecalageIndicateurAmont, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpLigneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport) (object) FmrReport).AlignementIndicateurTableau, true);
							break;
						case TMoteurType.mColonne: 
							counters.aTableau.Alimenter(FNiveau + counters.aDecalageLibelleColonne + counters.aDecalageIndicateurAmont, place, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpColonneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport) (object) FmrReport).AlignementIndicateurTableau, true);
							break;
					}
				}
			}
			else
			{
				// The leaf level repeats its occurrence once per indicator. Example: with 2
				// indicators and cursor 10 it fills positions 10 and 11 and leaves the cursor at
				// 12.
				for (int indexIndicateur = 0; indexIndicateur <= counters.aNbreIndicateur - 1; indexIndicateur++)
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne: 
							counters.aTableau.Alimenter(indexIndicateur + counters.Result, FNiveau + counters.aDecalageIndicateurAmont, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpLigneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport) (object) FmrReport).AlignementIndicateurTableau, true);
							break;
						case TMoteurType.mColonne: 
							counters.aTableau.Alimenter(FNiveau + counters.aDecalageLibelleColonne + counters.aDecalageIndicateurAmont, indexIndicateur + counters.Result, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpColonneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport) (object) FmrReport).AlignementIndicateurTableau, true);
							break;
					}
				}
				counters.Result = counters.Result + counters.aNbreIndicateur;
			}
			
			WriteSousTotalLabels(ref counters, this, TPositionTotalType.ptPied);
			
			return counters.Result;
		}
		
		//Permet de récupérer les enregistrements separément en fonction de si ce sont des valeurs de références ou non.
		protected internal void RecupererEnregistrementRefList(mrConstante.TAgregationType aIndicAgregation, TmrEnregistrementList aEnregistrementTraitList, TmrEnregistrementList aEnregistrementRefList)
		{
			mrConstante.TAgregationType agreg;
			
			// Sorts every existing subtotal slot into one of two lists, then repeats the same for
			// each child. aEnregistrementRefList[0] is read, so the reference list must hold at
			// least one record.
			agreg = mrConstante.TAgregationType.aSomme;
			do
			{
				if (FmrSousTotalArray[(byte) (agreg) - 1] != null)
				{
					// A slot goes to the reference list only when it is the default slot or the
					// indicator's own aggregation and it is a reference of the first reference
					// record. Every other slot goes to the treatment list.
					if ((agreg == mrConstante.TAgregationType.aDefaut || agreg == aIndicAgregation) && FmrSousTotalArray[(byte) (agreg) - 1].GetIsReference(aEnregistrementRefList[0]))
						aEnregistrementRefList.Add(FmrSousTotalArray[(byte) (agreg) - 1]);
					else
						aEnregistrementTraitList.Add(FmrSousTotalArray[(byte) (agreg) - 1]);
				}
				agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
			} while (agreg != mrConstante.TAgregationType.aFin);
			
			for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
			{
				FmrGroupeList[index].RecupererEnregistrementRefList(aIndicAgregation, aEnregistrementTraitList, aEnregistrementRefList);
			}
		}
		
		//Permet de réaliser les opérations des colonnes calculées du tableau.
		protected internal void Operer(mrChampReport.TmrChampReport aIndic, mrChampReport.TOperationIndicateur aOperation)
		{
			int index;
			mrChampReport.TmrChampReport champReference;
			bool isLigne;
			
			// Chooses the reference axis. A line engine uses the line reference when its brother
			// engine is empty; a column engine uses it when its brother engine is not empty.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					isLigne = ((FMoteur.GetmrMoteurFrere().GetIsVide()));
					break;
				case TMoteurType.mColonne: 
					isLigne =  !((FMoteur.GetmrMoteurFrere().GetIsVide()));
					break;
				default: 
					isLigne = false;
					break;
			}
			if (isLigne)
			{
				champReference = (mrChampReport.TmrChampReport)aOperation.ReferenceLigne;
			}
			else
			{
				champReference = (mrChampReport.TmrChampReport)aOperation.ReferenceColonne;
			}
			
			// The operation runs at the reference field's level, or at the engine's last own level
			// when there is no reference. Elsewhere it is handed down to the children.
			if ((champReference == null && IsDernierMemeNatureMoteur()) || object.Equals(champReference, GetChampDimension(FNiveau)))
			{
				if (isLigne)
				{
					// Records are sorted by their position on the chosen axis first, so the
					// list-level operation sees them in display order.
					FmrEnregistrementList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareEnregistrementPlaceLigne));
				}
				else
				{
					FmrEnregistrementList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareEnregistrementPlaceColonne));
				}
				FmrEnregistrementList.Operer(aIndic, aOperation);
			}
			else
			{
				for (index = 0; index <= FmrGroupeList.Count - 1; index++)
					FmrGroupeList[index].Operer(aIndic, aOperation);
			}
		}
		
		//Permet d'ajouter le premier enregistrement de chaque groupe.
		protected internal virtual void AddPremierEnregistrementList(TmrIndexList aIndexList, mrChampReport.TmrChampReport aChpDimension, int aCountIndicateur, int aIndexIndic, int aDecalage)
		{
			int index;
			
			// Pushes one index per reached leaf: position × aCountIndicateur + aIndexIndic +
			// aDecalage, taken from the first record. Example: position 3, 2 indicators, indicator
			// 1, offset 4 gives 3 × 2 + 1 + 4 = 11. Leaves without records add nothing.
			if (IsDernierMemeNatureMoteur())
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne: 
						if (FmrEnregistrementList.Count > 0)
						{
							aIndexList.Add(new TmrIndex(FmrEnregistrementList[0].FPlaceLigne * aCountIndicateur + aIndexIndic + aDecalage));
						}
						break;
					case TMoteurType.mColonne: 
						if (FmrEnregistrementList.Count > 0)
						{
							aIndexList.Add(new TmrIndex(FmrEnregistrementList[0].FPlaceColonne * aCountIndicateur + aIndexIndic + aDecalage));
						}
						break;
				}
			}
			else
			{
				// With no target field, only the first child is followed, so one index is
				// produced: the first leaf's.
				if (aChpDimension == null)
				{
					if (FmrGroupeList.Count > 0)
					{
						FmrGroupeList[0].AddPremierEnregistrementList(aIndexList, null, aCountIndicateur, aIndexIndic, aDecalage);
					}
				}
				else
				{
					// At the target field, each group there contributes its first leaf only. Above
					// it, all children are searched.
					if (object.Equals(aChpDimension, GetChampDimension(FNiveau)))
					{
						if (FmrGroupeList.Count > 0)
						{
							FmrGroupeList[0].AddPremierEnregistrementList(aIndexList, null, aCountIndicateur, aIndexIndic, aDecalage);
						}
					}
					else
					{
						for (index = 0; index <= FmrGroupeList.Count - 1; index++)
						{
							FmrGroupeList[index].AddPremierEnregistrementList(aIndexList, aChpDimension, aCountIndicateur, aIndexIndic, aDecalage);
						}
					}
				}
			}
		}
		
		//Permet de savoir si le calcul utilise le cumule et que nous arrivons au dernier élément.
		protected internal bool IsCumulCalculSommeDernierElement(mrChampReport.TOperationIndicateur aOperation)
		{
			bool isDernierElement;
			
			// Only the cumulative mode can answer true.
			if (aOperation.Mode != mrConstante.TOperationIndicateurType.aCumul)
			{
				isDernierElement = false;
			}
			else
			{
				// At the leaf level, the cross-axis reference must be requested and left unset,
				// meaning the cumulation runs over the whole axis.
				if (IsDernierMemeNatureMoteur())
				{
					if (FMoteur.FType == TMoteurType.mLigne)
					{
						isDernierElement = (aOperation.IsReferenceColonne && (aOperation.ReferenceColonne == null));
					}
					else
					{
						isDernierElement = (aOperation.IsReferenceLigne && (aOperation.ReferenceLigne == null));
					}
				}
				else
				{
					if (!IsMemeNatureQueMoteur())
					{
						if (FMoteur.FType == TMoteurType.mLigne)
						{
							isDernierElement = aOperation.IsReferenceColonne;
							if (isDernierElement && (aOperation.ReferenceColonne != null))
							{
								// The references are compared in level coordinates. A line
								// engine's levels match list indexes directly, while a column
								// engine subtracts FCountDimensionColonne from other-axis levels
								// and FCountDimensionLigne from column indexes. Example with 2
								// line and 3 column fields: a column engine at own level 1 with
								// the column reference at index 3 tests 1 >= 3 - 2, which is true.
								isDernierElement = FNiveau >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceColonne);
							}
						}
						else
						{
							isDernierElement = aOperation.IsReferenceLigne;
							if (isDernierElement && (aOperation.ReferenceLigne != null))
							{
								isDernierElement = FNiveau - FMoteur.FCountDimensionColonne >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceLigne);
							}
						}
					}
					else
					{
						if (FMoteur.FType == TMoteurType.mLigne)
						{
							isDernierElement = aOperation.IsReferenceLigne;
							if (isDernierElement && (aOperation.ReferenceLigne != null))
							{
								isDernierElement = FNiveau >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceLigne);
							}
						}
						else
						{
							isDernierElement = aOperation.IsReferenceColonne;
							if (isDernierElement && (aOperation.ReferenceColonne != null))
							{
								isDernierElement = FNiveau >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceColonne) - FMoteur.FCountDimensionLigne;
							}
						}
					}
				}
			}
			
			return isDernierElement;
		}
		
		//Permet de savoir si l'on doit filtrer les duplications car nous sommes en multicalcul.
		protected internal bool IsFiltrerDupliqued(mrChampReport.TmrChampReport aIndicateur)
		{
			bool isFiltrer;
			
			// Duplicates are filtered only in a multi-report, for an indicator whose source field
			// has duplicates, below the deepest level, and when the next level's field is one of
			// that indicator's duplicating dimensions.
			if (!((mrReport.TmrReport) (object) FmrReport).IsMultiReport)
			{
				isFiltrer = false;
			}
			else
			{
				if (aIndicateur.mrChampSource == null)
				{
					isFiltrer = false;
				}
				else
				{
					if (!((mrChampReport.TmrChampReport) (object) aIndicateur.mrChampSource).HasDuplicata)
					{
						isFiltrer = false;
					}
					else
					{
						// The deepest level has no next field to compare, so it never filters.
						if (FNiveau >= FMoteur.FmrChampDimensionList.Count - 1)
						{
							isFiltrer = false;
						}
						else
						{
							isFiltrer = !(aIndicateur.mrDimensionDuplicanteList.IndexOf(GetChampDimension(FNiveau + 1)) == -1);
						}
					}
				}
			}
			
			return isFiltrer;
		}
		
		//Permet de récupérer le groupe précedent du groupe en cours de calcul. Le tout dans l'optique de conserver le calcul en cacade dans sa recherche de filtre sur les précedents enregistrements.
		protected internal TmrGroupe GetGroupePrecedent(int aIndexChpArret, TmrEnregistrement aEnregistrementReference, bool aIsAligned)
		{
			TmrGroupe groupe;
			
			// Returns the group before this one at the same level, crossing parent boundaries. It
			// returns null at a group without a parent, at the stop level aIndexChpArret, or when
			// no earlier group exists.
			if (FmrGroupeParent == null)
			{
				groupe = null;
			}
			else
			{
				if (FNiveau == aIndexChpArret)
				{
					groupe = null;
				}
				else
				{
					// On the other axis in aligned mode, the previous parent is found first, and
					// then its child with the value the reference record holds for this level's
					// field, or null if there is none.
					if ((!IsMemeNatureQueMoteur()) && (aIsAligned))
					{
						groupe = FmrGroupeParent.GetGroupePrecedent(aIndexChpArret, aEnregistrementReference, aIsAligned);
						
						if (groupe != null)
							groupe = groupe.FmrGroupeList.GetByOccurence(aEnregistrementReference[GetChampDimension(FNiveau).PlaceDansRequete]);
					}
					else
					{
						// Otherwise it is the previous sibling, or, for a first child, the last
						// child of the parent's previous group. Example: with siblings [A, B, C],
						// C gives B and A gives the last child before A's parent.
						if (FmrGroupeParent.FmrGroupeList.IndexOf(this) != 0)
						{
							groupe = FmrGroupeParent.FmrGroupeList[FmrGroupeParent.FmrGroupeList.IndexOf(this) - 1];
						}
						else
						{
							groupe = FmrGroupeParent.GetGroupePrecedent(aIndexChpArret, aEnregistrementReference, aIsAligned);
							
							if (groupe != null)
								groupe = groupe.FmrGroupeList[groupe.FmrGroupeList.Count - 1];
						}
					}
				}
			}
			return groupe;
		}
		
		public TmrGroupe(mrOwnerFiltre.TmrOwnerFiltre aOwner, TmrMoteurDimension aMoteur, int aNiveau, string aOccurence, TmrGroupe aGroupeParent, mrChampReport.TmrChampReportList aChpSelectList)
		{
			mrConstante.TAgregationType agreg;
			
			// Seven slots, one per aggregation value at (byte)agreg - 1.
			FmrSousTotalArray = new TmrEnregistrement[7];
			
			FmrReport = aOwner;
			
			FmrChampSelectList = aChpSelectList;
			
			// The owner must be a TmrReport, because this cast throws otherwise.
			FIsVider = ((mrReport.TmrReport) (object) aOwner).IsVider;
			
			// The engine itself gets no record list here; Liberer and AjouterEnregistrement apply
			// the same exception.
			if (!(this is TmrMoteurDimension))
				FmrEnregistrementList = new TmrEnregistrementList(FmrChampSelectList);
			
			FmrGroupeList = new TmrGroupeList();
			
			// Every slot from aSomme up to aFin starts null, which CalculerSousTotal reads as not
			// computed.
			agreg = mrConstante.TAgregationType.aSomme;
			do
			{
				FmrSousTotalArray[(byte) (agreg) - 1] = null;
				agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
			} while (agreg != mrConstante.TAgregationType.aFin);
			
			FNiveau = aNiveau;
			
			FOccurence = aOccurence;
			
			FmrGroupeParent = aGroupeParent;
			
			FMoteur = aMoteur;
		}
		
		/// <summary>
		/// Frees the record list of a non-engine group, releases the children through their own
		/// Liberer, and then frees this object. The group must not be used afterwards.
		/// </summary>
		public virtual void Liberer()
		{
			if (!(this is TmrMoteurDimension))
				FmrEnregistrementList.Free();
			FmrGroupeList.Liberer();
			Free();
		}
		
		public void TrierSuivantIndicateur()
		{
			int index;
			
			// Children are reordered by the sort indicator only when the next level's sort type
			// lies from tCroissant up to, but not including, tFixeSansAjout and an indicator is
			// set.
			if (GetChampDimension(FNiveau + 1).Tri >= TTriType.tCroissant && GetChampDimension(FNiveau + 1).Tri < TTriType.tFixeSansAjout)
				if (GetChampDimension(FNiveau + 1).IndicateurTri != null)
					FmrGroupeList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareGroupeTriIndicateur));
			
			// The recursion stops when the next level is the engine's last own level. Example:
			// with 3 line fields, a line engine at level 0 recurses, and level 1 (next level 2 = 3
			// - 1) sorts its children without going deeper.
			if (((FMoteur.FType == TMoteurType.mLigne) && (FNiveau + 1 != FMoteur.FCountDimensionLigne - 1)) || ((FMoteur.FType == TMoteurType.mColonne) && (FNiveau + 1 != FMoteur.FCountDimensionColonne - 1)))
				for (index = 0; index <= FmrGroupeList.Count - 1; index++)
					FmrGroupeList[index].TrierSuivantIndicateur();
		}
		
		public virtual void PlacerValeurSousTotaux(TmrTableauSimple TableauSimple, mrChampReport.TmrChampReport aIndicateur, int aIndexIndicateur, int aDecalageHauteur, int aDecalageLargeur)
		{
			int placeIndicateur;
			mrConstante.TAgregationType agreg;
			mrFormatCellule.TDispositionCelluleType disposition;
			
			// Children are written before this group, and every existing displayed slot of every
			// aggregation is written.
			for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
			{
				FmrGroupeList[index].PlacerValeurSousTotaux(TableauSimple, aIndicateur, aIndexIndicateur, aDecalageHauteur, aDecalageLargeur);
			}
			
			// Indicator values are stored after all dimension fields in a record, so the first
			// indicator is at the total dimension count.
			placeIndicateur = FMoteur.FCountDimensionLigne + FMoteur.FCountDimensionColonne;
			
			// The cell style depends on the level: a subtotal on the other axis, the grand total
			// at the engine's last own level, or an inner total-and-subtotal.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					if (!IsMemeNatureQueMoteur())
					{
						disposition = TDispositionCelluleType.rnpIndicSsTotalLigne;
					}
					else
					{
						if (IsDernierMemeNatureMoteur())
						{
							disposition = TDispositionCelluleType.rnpIndicTotalLigne;
						}
						else
						{
							disposition = TDispositionCelluleType.rnpIndicTotalSsTotalLigne;
						}
					}
					break;
				case TMoteurType.mColonne: 
					if (!IsMemeNatureQueMoteur())
					{
						disposition = TDispositionCelluleType.rnpIndicSsTotalColonne;
					}
					else
					{
						if (IsDernierMemeNatureMoteur())
						{
							disposition = TDispositionCelluleType.rnpIndicTotalColonne;
						}
						else
						{
							disposition = TDispositionCelluleType.rnpIndicTotalSsTotalColonne;
						}
					}
					break;
				default: 
					disposition = TDispositionCelluleType.rnpLigneValeur;
					break;
			}
			
			agreg = mrConstante.TAgregationType.aSomme;
			do
			{
				if ((FmrSousTotalArray[(byte) (agreg) - 1] != null) && (GetIsSousTotalAAfficher(agreg)))
				{
					if (aIndicateur == null)
					{
						// With no indicator chosen, each position expands into a block of cells,
						// one per indicator on each axis. Example: 2 indicators on lines, header
						// height 3, line position 4: rows 3 + 4 × 2 + 0 = 11 and 12, holding the
						// values at placeIndicateur + 0 and + 1.
						for (int indexLigne = 0; indexLigne <= TableauSimple.CountIndicateurEnLigne - 1; indexLigne++)
						{
							for (int indexColonne = 0; indexColonne <= TableauSimple.CountIndicateurEnColonne - 1; indexColonne++)
							{
								TableauSimple.Alimenter(TableauSimple.GetHauteurColonne(true) + FmrSousTotalArray[(byte) (agreg) - 1].FPlaceLigne * TableauSimple.CountIndicateurEnLigne + indexLigne, TableauSimple.GetLargeurLigne(true) + FmrSousTotalArray[(byte) (agreg) - 1].FPlaceColonne * TableauSimple.CountIndicateurEnColonne + indexColonne, FmrSousTotalArray[(byte) (agreg) - 1][placeIndicateur + indexLigne + indexColonne], disposition, FmrSousTotalArray[(byte) (agreg) - 1], FMoteur.FmrChampIndicateurList[indexLigne + indexColonne], ((mrReport.TmrReport) (object) FmrReport).AlignementIndicateurTableau, true);
							}
						}
					}
					else
					{
						// With one indicator chosen, the position is used as is, shifted by the
						// given height and width offsets.
						TableauSimple.Alimenter(aDecalageHauteur + TableauSimple.GetHauteurColonne(true) + FmrSousTotalArray[(byte) (agreg) - 1].FPlaceLigne, aDecalageLargeur + TableauSimple.GetLargeurLigne(true) + FmrSousTotalArray[(byte) (agreg) - 1].FPlaceColonne, FmrSousTotalArray[(byte) (agreg) - 1][placeIndicateur + aIndexIndicateur], disposition, FmrSousTotalArray[(byte) (agreg) - 1], aIndicateur, ((mrReport.TmrReport) (object) FmrReport).AlignementIndicateurTableau, true);
					}
				}
				
				agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
			} while (agreg != mrConstante.TAgregationType.aFin);
		}
		
		/// <summary>
		/// Counts the positions this group takes along the engine's axis. It is 0 on the other axis
		/// and aCountIndic at the leaf; an inner level adds up its children plus the subtotal or
		/// total positions. Example: 3 leaf children, 2 indicators and 1 subtotal give 3 × 2 + 1 ×
		/// 2 = 8.
		/// </summary>
		public int CountValeur(int aCountIndic)
		{
			int count;
			
			count = 0;
			if (IsMemeNatureQueMoteur())
			{
				if (IsDernierMemeNatureMoteur())
					count = aCountIndic;
				else
				{
					for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
					{
						count = count + FmrGroupeList[index].CountValeur(aCountIndic);
					}
					
					// An engine with no children still counts one position.
					if ((this is TmrMoteurDimension) && count == 0)
						count = 1;
					
					if (!(this is TmrMoteurDimension))
					{
						count = count + GetChampDimension(FNiveau).CountSousTotal * aCountIndic;
					}
					else
					{
						// The engine adds the report's total positions only when it is not empty:
						// CountTotalColonne for a line engine, CountTotalLigne for a column
						// engine.
						if (!((TmrMoteurDimension)(object)this).GetIsVide())
						{
							switch (((TmrMoteurDimension)(object)this).FType)
							{
								case TMoteurType.mLigne: 
									count = count + ((mrReport.TmrReport) (object) FmrReport).CountTotalColonne * aCountIndic;
									break;
								case TMoteurType.mColonne: 
									count = count + ((mrReport.TmrReport) (object) FmrReport).CountTotalLigne * aCountIndic;
									break;
							}
						}
					}
				}
			}
			return count;
		}
		
		public void AjouterEnregistrement(TmrEnregistrement aEnregistrement)
		{
			int placeDimension;
			TmrGroupe groupe;
			
			if (!(this is TmrMoteurDimension))
				FmrEnregistrementList.Add(aEnregistrement);
			
			// Gives the record index of the next level's field, matching GetChampDimension(FNiveau
			// + 1). For a column engine: an inner own level adds FCountDimensionLigne, the last
			// own level wraps to 0, and other-axis levels subtract FCountDimensionColonne.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne: 
					placeDimension = FNiveau + 1;
					break;
				case TMoteurType.mColonne: 
					if (!IsMemeNatureQueMoteur())
						placeDimension = FNiveau + 1 - FMoteur.CountDimensionColonne;
					else
					{
						if (IsDernierMemeNatureMoteur())
							placeDimension = 0;
						else
							placeDimension = FNiveau + 1 + FMoteur.CountDimensionLigne;
					}
					break;
				default: 
					placeDimension = 0;
					break;
			}
			
			// Down to the second-deepest level, the record is routed to the child with its value;
			// a missing child is created and the list is kept sorted by occurrence. Example: with
			// 4 fields, levels 0 and 1 route, and level 2 takes the else branch.
			if (FNiveau < FMoteur.FmrChampDimensionList.Count - 2)
			{
				groupe = FmrGroupeList.GetByOccurence(aEnregistrement[placeDimension]);
				
				if (groupe == null)
				{
					groupe = new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, aEnregistrement[placeDimension], this, FmrChampSelectList);
					
					FmrGroupeList.Add(groupe);
					
					FmrGroupeList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareGroupeOccurence));
				}
				groupe.AjouterEnregistrement(aEnregistrement);
			}
			else
			{
				// There, each call adds a new child holding only this record, without looking for
				// an existing one. This happens only when children already exist and neither
				// engine is empty.
				if ((FmrGroupeList.Count > 0) && !FMoteur.GetIsVide() && !FMoteur.GetmrMoteurFrere().GetIsVide())
				{
					groupe = new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, aEnregistrement[placeDimension], this, FmrChampSelectList);
					
					groupe.FmrEnregistrementList.Add(aEnregistrement);
					
					FmrGroupeList.Add(groupe);
					
					FmrGroupeList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareGroupeOccurence));
				}
			}
		}
		
		/// <summary>
		/// Finds the occurrence at level aNiveau for a record by following the child whose position
		/// range holds the record's position. It needs DonnerPlaceEnregistrement to have run first,
		/// and returns an empty string when no child matches.
		/// </summary>
		public string DonnerOccurence(int aNiveau, TmrEnregistrement aEnregistrement)
		{
			string occurence;
			
			occurence = "";
			for (int index = 0; index <= FmrGroupeList.Count - 1; index++)
			{
				if (((FMoteur.FType == TMoteurType.mLigne) && (FmrGroupeList[index].FPlaceLigneMin <= aEnregistrement.FPlaceLigne) && (FmrGroupeList[index].FPlaceLigneMax >= aEnregistrement.FPlaceLigne)) || ((FMoteur.FType == TMoteurType.mColonne) && (FmrGroupeList[index].FPlaceColonneMin <= aEnregistrement.FPlaceColonne) && (FmrGroupeList[index].FPlaceColonneMax >= aEnregistrement.FPlaceColonne)))
				{
					if (aNiveau == (FNiveau + 1))
					{
						occurence = FmrGroupeList[index].FOccurence;
						break;
					}
					else
					{
						occurence = FmrGroupeList[index].DonnerOccurence(aNiveau, aEnregistrement);
						break;
					}
				}
			}
			return occurence;
		}
		
		//Tests si la conversion en double est possible
		public static bool ClassTryConvertir(GroupeClassRef Self, string aValeur, ref double aResultat, mrConstante.TChampType aTypeChamp)
		{
			bool isConverti;
			
			isConverti = false;
			if (!isConverti)
			{
				// Null or empty text is reported as not converted, and aResultat is left as it
				// was.
				if (string.IsNullOrEmpty(aValeur))
					isConverti = false;
				else
				{
					try
					{
						// A failed StrToFloat is caught and reported as false; aResultat is set
						// only on success.
						aResultat = Elrevia.Vcl.Units.SysUtils.StrToFloat(aValeur);
						isConverti = true;
					}
					catch (System.Exception)
					{
						isConverti = false;
					}
				}
			}
			return isConverti;
		}
		
		//Calculer la somme d'une colonne d'un enregistrement
		public static void ClassCalculerSomme(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp, bool aIsFiltrerDupliqued)
		{
			int index;
			double somme;
			bool isValeur;
			TmrEnregistrementList traiteList;
			
			// isValeur becomes true only after a successful parse. With no parsable value, the
			// result is an empty string rather than 0.
			isValeur = false;
			
			somme = 0;
			
			if (!(aIsFiltrerDupliqued))
			{
				// Empty values are skipped, and values that StrToFloat rejects are silently
				// ignored.
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					try
					{
						if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
						{
							somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
							isValeur = true;
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
			else
			{
				// Duplicate filtering: records that are not duplicates are summed first and kept
				// in traiteList. A duplicate is summed only if its original is not yet in
				// traiteList, and that original is then added.
				traiteList = new TmrEnregistrementList(aEnregistrementList.mrChampSelectList);
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					if (!(aEnregistrementList[index].get_IsDupliqued(aIndex)))
					{
						try
						{
							traiteList.Add(aEnregistrementList[index]);
							if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
							{
								somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
								isValeur = true;
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
				
				// Example: R1 = 10 plus its duplicate D1 = 10, and D2 = 5 duplicating an absent
				// R2. R1 gives 10, D1 is skipped because R1 is in the list, and D2 adds 5 and
				// records R2, so the sum is 15. The value added is the duplicate's own field.
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					if ((aEnregistrementList[index].get_IsDupliqued(aIndex)))
					{
						if (traiteList.IndexOf(aEnregistrementList[index].get_mrEnregistrementOriginal(aIndex)) == -1)
						{
							try
							{
								traiteList.Add(aEnregistrementList[index].get_mrEnregistrementOriginal(aIndex));
								if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
								{
									somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
									isValeur = true;
								}
							}
							catch (System.Exception)
							{
							}
						}
					}
				}
				
				traiteList.Free();
			}
			if (!isValeur)
				aEnregistrement[aIndex] = "";
			else
				aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(somme);
			// ValeurBis is kept equal to the displayed value.
			aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
		}
		
		//Calculer la moyenne d'une colonne d'un enregistrement
		public static void ClassCalculerMoyenne(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp, bool aIsFiltrerDupliqued)
		{
			int index, nombre;
			double somme;
			TmrEnregistrementList traiteList;
			
			// Same scan and duplicate rules as the sum, but it counts the accepted values.
			// Example: "4", "", "x", "8" give 12 / 2 = 6.
			nombre = 0;
			somme = 0;
			if (!(aIsFiltrerDupliqued))
			{
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					try
					{
						if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
						{
							somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
							++nombre;
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
			else
			{
				traiteList = new TmrEnregistrementList(aEnregistrementList.mrChampSelectList);
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					if (!(aEnregistrementList[index].get_IsDupliqued(aIndex)))
					{
						try
						{
							traiteList.Add(aEnregistrementList[index]);
							if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
							{
								somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
								++nombre;
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
				
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					if ((aEnregistrementList[index].get_IsDupliqued(aIndex)))
					{
						if (traiteList.IndexOf(aEnregistrementList[index].get_mrEnregistrementOriginal(aIndex)) == -1)
						{
							try
							{
								traiteList.Add(aEnregistrementList[index].get_mrEnregistrementOriginal(aIndex));
								if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
								{
									somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
									++nombre;
								}
							}
							catch (System.Exception)
							{
							}
						}
					}
				}
				
				traiteList.Free();
			}
			
			// With no accepted value the result is empty, which also avoids a division by zero.
			if (nombre > 0)
				aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(somme / nombre);
			else
				aEnregistrement[aIndex] = "";
			aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
		}
		
		//Calculer le nombre d'une colonne d'un enregistrement
		public static void ClassCalculerNombreDe(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp, bool aIsFiltrerDupliqued)
		{
			int index, nombre;
			TmrEnregistrementList traiteList;
			
			nombre = 0;
			if (!(aIsFiltrerDupliqued))
			{
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					try
					{
						if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
						{
							// A value counts only if it parses as the field's type. Types outside
							// this switch count any non-empty text.
							switch (aTypeChamp)
							{
								case TChampType.ftmrNumerique: 
									Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrDateTime: 
									Elrevia.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrDate: 
									Elrevia.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrTime: 
									Elrevia.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[index][aIndex]);
									break;
							}
							++nombre;
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
			else
			{
				traiteList = new TmrEnregistrementList(aEnregistrementList.mrChampSelectList);
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					if (!(aEnregistrementList[index].get_IsDupliqued(aIndex)))
					{
						try
						{
							traiteList.Add(aEnregistrementList[index]);
							if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
							{
								switch (aTypeChamp)
								{
									case TChampType.ftmrNumerique: 
										Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
										break;
									case TChampType.ftmrDateTime: 
										Elrevia.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[index][aIndex]);
										break;
									case TChampType.ftmrDate: 
										Elrevia.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[index][aIndex]);
										break;
									case TChampType.ftmrTime: 
										Elrevia.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[index][aIndex]);
										break;
								}
								++nombre;
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
				
				for (index = 0; index <= aEnregistrementList.Count - 1; index++)
				{
					if ((aEnregistrementList[index].get_IsDupliqued(aIndex)))
					{
						if (traiteList.IndexOf(aEnregistrementList[index].get_mrEnregistrementOriginal(aIndex)) == -1)
						{
							try
							{
								traiteList.Add(aEnregistrementList[index].get_mrEnregistrementOriginal(aIndex));
								if (!string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
								{
									switch (aTypeChamp)
									{
										case TChampType.ftmrNumerique: 
											Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
											break;
										case TChampType.ftmrDateTime: 
											Elrevia.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[index][aIndex]);
											break;
										case TChampType.ftmrDate: 
											Elrevia.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[index][aIndex]);
											break;
										case TChampType.ftmrTime: 
											Elrevia.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[index][aIndex]);
											break;
									}
									++nombre;
								}
							}
							catch (System.Exception)
							{
							}
						}
					}
				}
				
				traiteList.Free();
			}
			// The count is written as an integer; zero becomes an empty string.
			if (nombre > 0)
				aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.IntToStr(nombre);
			else
				aEnregistrement[aIndex] = "";
			aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
		}
		
		//Calculer le maximum d'une colonne d'un enregistrement
		public static void ClassCalculerMaximum(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp)
		{
			string valeurTexte = null;
			int index;
			bool isTrouve;
			int indexSuivant;
			double valeur;
			
			// First finds a starting value. Types below ftmrNumerique take the first record's text
			// as is. Other types skip empty or unparsable entries until one parses, so the result
			// is seeded from real data rather than from 0.
			index = 0;
			valeur = 0;
			do
			{
				isTrouve = true;
				try
				{
					// The comparison is by text for types below ftmrNumerique, through CompareMax,
					// and numeric for the others, with dates and times compared as doubles.
					if (aTypeChamp < TChampType.ftmrNumerique)
					{
						valeurTexte = aEnregistrementList[index][aIndex];
					}
					else
					{
						if (string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
						{
							isTrouve = false;
							++index;
						}
						else
						{
							switch (aTypeChamp)
							{
								case TChampType.ftmrNumerique: 
									valeur = Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrDateTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrDate: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[index][aIndex]);
									break;
							}
						}
					}
				}
				catch (System.Exception)
				{
					isTrouve = false;
					++index;
				}
			} while (!isTrouve && index < aEnregistrementList.Count);
			
			// When no starting value was found, aEnregistrement is not written and keeps its
			// previous content.
			if (isTrouve)
			{
				for (indexSuivant = index + 1; indexSuivant <= aEnregistrementList.Count - 1; indexSuivant++)
				{
					try
					{
						if (aTypeChamp < TChampType.ftmrNumerique)
						{
							valeurTexte = mrFiltre.Units.mrFiltre.CompareMax(valeurTexte, aEnregistrementList[indexSuivant][aIndex], aTypeChamp);
						}
						else
						{
							if (!string.IsNullOrEmpty(aEnregistrementList[indexSuivant][aIndex]))
							{
								switch (aTypeChamp)
								{
									case TChampType.ftmrNumerique: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[indexSuivant][aIndex]));
										break;
									case TChampType.ftmrDateTime: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[indexSuivant][aIndex]));
										break;
									case TChampType.ftmrDate: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[indexSuivant][aIndex]));
										break;
									case TChampType.ftmrTime: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[indexSuivant][aIndex]));
										break;
								}
							}
						}
					}
					catch (System.Exception)
					{
					}
				}
				
				// The result is written back in the field's own format. A type not listed here
				// leaves the field unchanged, though ValeurBis is still set from it.
				switch (aTypeChamp)
				{
					case TChampType.ftmrTexte: 
					case TChampType.ftmrBooleen: 
						aEnregistrement[aIndex] = valeurTexte;
						break;
					case TChampType.ftmrNumerique: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(valeur);
						break;
					case TChampType.ftmrDateTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateTimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrDate: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.TimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
				}
				aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
			}
		}
		
		//Calculer le minimum d'une colonne d'un enregistrement
		public static void ClassCalculerMinimum(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp)
		{
			string valeurTexte = null;
			int index;
			bool isTrouve;
			int indexSuivant;
			double valeur;
			
			// Mirror of the maximum over records, using CompareMin and Math.Min with the same
			// seeding and formatting rules.
			index = 0;
			valeur = 0;
			do
			{
				isTrouve = true;
				try
				{
					if (aTypeChamp < TChampType.ftmrNumerique)
					{
						valeurTexte = aEnregistrementList[index][aIndex];
					}
					else
					{
						if (string.IsNullOrEmpty(aEnregistrementList[index][aIndex]))
						{
							isTrouve = false;
							++index;
						}
						else
						{
							switch (aTypeChamp)
							{
								case TChampType.ftmrNumerique: 
									valeur = Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrDateTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrDate: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[index][aIndex]);
									break;
								case TChampType.ftmrTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[index][aIndex]);
									break;
							}
						}
					}
				}
				catch (System.Exception)
				{
					isTrouve = false;
					++index;
				}
			} while (!isTrouve && index < aEnregistrementList.Count);
			
			if (isTrouve)
			{
				for (indexSuivant = index + 1; indexSuivant <= aEnregistrementList.Count - 1; indexSuivant++)
				{
					try
					{
						if (aTypeChamp < TChampType.ftmrNumerique)
						{
							valeurTexte = mrFiltre.Units.mrFiltre.CompareMin(valeurTexte, aEnregistrementList[indexSuivant][aIndex], aTypeChamp);
						}
						else
						{
							if (!string.IsNullOrEmpty(aEnregistrementList[indexSuivant][aIndex]))
							{
								switch (aTypeChamp)
								{
									case TChampType.ftmrNumerique: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, Elrevia.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[indexSuivant][aIndex]));
										break;
									case TChampType.ftmrDateTime: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[indexSuivant][aIndex]));
										break;
									case TChampType.ftmrDate: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[indexSuivant][aIndex]));
										break;
									case TChampType.ftmrTime: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[indexSuivant][aIndex]));
										break;
								}
							}
						}
					}
					catch (System.Exception)
					{
					}
				}
				
				switch (aTypeChamp)
				{
					case TChampType.ftmrTexte: 
					case TChampType.ftmrBooleen: 
						aEnregistrement[aIndex] = valeurTexte;
						break;
					case TChampType.ftmrNumerique: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(valeur);
						break;
					case TChampType.ftmrDateTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateTimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrDate: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.TimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
				}
				aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
			}
		}
		
		//calcul d'un agrégat de total.
		public static void ClassCalculerSomme(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			int index, nombreVide;
			double somme;
			
			nombreVide = 0;
			somme = 0;
			
			// Adds up the children's subtotals for the same aggregation. Empty or unparsable slots
			// count as empty.
			for (index = 0; index <= aGroupeList.Count - 1; index++)
			{
				try
				{
					if (string.IsNullOrEmpty(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]))
					{
						++nombreVide;
					}
					else
					{
						somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
					}
				}
				catch (System.Exception)
				{
					++nombreVide;
				}
			}
			
			// The result is empty only when every child was empty. Example: children 3, "" and 4
			// give 7.
			if (aGroupeList.Count > nombreVide)
				aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(somme);
			else
				aEnregistrement[aIndex] = "";
			aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
		}
		
		//calcul d'un agrégat de moyenne.
		public static void ClassCalculerMoyenne(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			int nombre, indexEnregistrement, indexGroupe, nombreVide;
			bool isValeur;
			double somme;
			
			nombre = 0;
			somme = 0;
			
			// Rebuilds an average from the children's averages, weighted by each child's number of
			// valid records.
			for (indexGroupe = 0; indexGroupe <= aGroupeList.Count - 1; indexGroupe++)
			{
				isValeur = true;
				try
				{
					if (string.IsNullOrEmpty(aGroupeList[indexGroupe].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]))
					{
						isValeur = false;
					}
					else
					{
						Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[indexGroupe].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
					}
				}
				catch (System.Exception)
				{
					isValeur = false;
				}
				
				if (isValeur)
				{
					nombreVide = 0;
					for (indexEnregistrement = 0; indexEnregistrement <= aGroupeList[indexGroupe].FmrEnregistrementList.Count - 1; indexEnregistrement++)
					{
						try
						{
							if (string.IsNullOrEmpty(aGroupeList[indexGroupe].FmrEnregistrementList[indexEnregistrement][aIndex]))
							{
								++nombreVide;
							}
							else
							{
								Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[indexGroupe].FmrEnregistrementList[indexEnregistrement][aIndex]);
							}
						}
						catch (System.Exception)
						{
							++nombreVide;
						}
					}
					
					// Example: child A averages 10 over 3 valid records and child B averages 20
					// over 1 valid record, giving (30 + 20) / 4 = 12.5. A child whose own average
					// is empty or unparsable is left out.
					somme = somme + (aGroupeList[indexGroupe].FmrEnregistrementList.Count - nombreVide) * Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[indexGroupe].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
					nombre = nombre + aGroupeList[indexGroupe].FmrEnregistrementList.Count - nombreVide;
				}
			}
			
			if (nombre > 0)
				aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(somme / nombre);
			else
				aEnregistrement[aIndex] = "";
			aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
		}
		
		//Calcul d'un agrégat de Nombre de.
		public static void ClassCalculerNombreDe(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg)
		{
			int index, nombreVide;
			double somme;
			
			nombreVide = 0;
			somme = 0;
			// Counts combine by addition, so the children's counts are summed like the sum
			// aggregate.
			for (index = 0; index <= aGroupeList.Count - 1; index++)
			{
				try
				{
					if (string.IsNullOrEmpty(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]))
					{
						++nombreVide;
					}
					else
					{
						somme = somme + Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
					}
				}
				catch (System.Exception)
				{
					++nombreVide;
				}
			}
			
			if (aGroupeList.Count > nombreVide)
				aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(somme);
			else
				aEnregistrement[aIndex] = "";
			aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
		}
		
		//Calcul d'un agrégat de maximum
		public static void ClassCalculerMaximum(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			string valeurTexte = null;
			int index;
			bool isTrouve;
			int indexSuivant;
			double valeur;
			
			index = 0;
			valeur = 0;
			// Maximum over the children's subtotals for aAgreg, seeded from the first usable
			// child, with the same text and numeric rules as the record version.
			do
			{
				isTrouve = true;
				try
				{
					if (aTypeChamp < TChampType.ftmrNumerique)
					{
						valeurTexte = aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex];
					}
					else
					{
						if (string.IsNullOrEmpty(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]))
						{
							isTrouve = false;
							++index;
						}
						else
						{
							switch (aTypeChamp)
							{
								case TChampType.ftmrNumerique: 
									valeur = Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
								case TChampType.ftmrDateTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
								case TChampType.ftmrDate: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
								case TChampType.ftmrTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
							}
						}
					}
				}
				catch (System.Exception)
				{
					isTrouve = false;
					++index;
				}
			} while (!isTrouve && index < aGroupeList.Count);
			
			if (isTrouve)
			{
				for (indexSuivant = index + 1; indexSuivant <= aGroupeList.Count - 1; indexSuivant++)
				{
					try
					{
						if (aTypeChamp < TChampType.ftmrNumerique)
						{
							valeurTexte = mrFiltre.Units.mrFiltre.CompareMax(valeurTexte, aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex], aTypeChamp);
						}
						else
						{
							if (!string.IsNullOrEmpty(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]))
							{
								switch (aTypeChamp)
								{
									case TChampType.ftmrNumerique: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
									case TChampType.ftmrDateTime: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
									case TChampType.ftmrDate: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
									case TChampType.ftmrTime: 
										valeur = Elrevia.Vcl.Units.Math.Max(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
								}
							}
						}
					}
					catch (System.Exception)
					{
					}
				}
				
				switch (aTypeChamp)
				{
					case TChampType.ftmrTexte: 
					case TChampType.ftmrBooleen: 
						aEnregistrement[aIndex] = valeurTexte;
						break;
					case TChampType.ftmrNumerique: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(valeur);
						break;
					case TChampType.ftmrDateTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateTimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrDate: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.TimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
				}
				aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
			}
		}
		
		//Calcul d'un agrégat de minimum
		public static void ClassCalculerMinimum(GroupeClassRef Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			string valeurTexte = null;
			int index;
			bool isTrouve;
			int indexSuivant;
			double valeur;
			
			index = 0;
			valeur = 0;
			// Minimum over the children's subtotals, the mirror of the maximum above.
			do
			{
				isTrouve = true;
				try
				{
					if (aTypeChamp < TChampType.ftmrNumerique)
					{
						valeurTexte = aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex];
					}
					else
					{
						if (string.IsNullOrEmpty(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]))
						{
							isTrouve = false;
							++index;
						}
						else
						{
							switch (aTypeChamp)
							{
								case TChampType.ftmrNumerique: 
									valeur = Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
								case TChampType.ftmrDateTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
								case TChampType.ftmrDate: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
								case TChampType.ftmrTime: 
									valeur = (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aGroupeList[index].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]);
									break;
							}
						}
					}
				}
				catch (System.Exception)
				{
					isTrouve = false;
					++index;
				}
			} while (!isTrouve && index < aGroupeList.Count);
			
			if (isTrouve)
			{
				for (indexSuivant = index + 1; indexSuivant <= aGroupeList.Count - 1; indexSuivant++)
				{
					try
					{
						if (aTypeChamp < TChampType.ftmrNumerique)
						{
							valeurTexte = mrFiltre.Units.mrFiltre.CompareMin(valeurTexte, aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex], aTypeChamp);
						}
						else
						{
							if (!string.IsNullOrEmpty(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]))
							{
								switch (aTypeChamp)
								{
									case TChampType.ftmrNumerique: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, Elrevia.Vcl.Units.SysUtils.StrToFloat(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
									case TChampType.ftmrDateTime: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
									case TChampType.ftmrDate: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToDate(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
									case TChampType.ftmrTime: 
										valeur = Elrevia.Vcl.Units.Math.Min(valeur, (double) Elrevia.Vcl.Units.SysUtils.StrToTime(aGroupeList[indexSuivant].FmrSousTotalArray[(byte) (aAgreg) - 1][aIndex]));
										break;
								}
							}
						}
					}
					catch (System.Exception)
					{
					}
				}
				
				switch (aTypeChamp)
				{
					case TChampType.ftmrTexte: 
					case TChampType.ftmrBooleen: 
						aEnregistrement[aIndex] = valeurTexte;
						break;
					case TChampType.ftmrNumerique: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.FloatToStr(valeur);
						break;
					case TChampType.ftmrDateTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateTimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrDate: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.DateToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
					case TChampType.ftmrTime: 
						aEnregistrement[aIndex] = Elrevia.Vcl.Units.SysUtils.TimeToStr((Elrevia.Delphi.TDateTime) valeur);
						break;
				}
				aEnregistrement.set_ValeurBis(aIndex, aEnregistrement[aIndex]);
			}
		}
		
		//Permet de donner tous les noms d'un groupe.
		public string Debug()
		{
			string nom;
			
			// Builds the path of occurrences from the top ancestor down, joined with " . ", for
			// example "A . B . C".
			nom = FOccurence;
			
			if (FmrGroupeParent != null)
				nom = FmrGroupeParent.Debug() + " . " + nom;
			
			return nom;
		}
		
		[System.ComponentModel.Browsable(false)]
		public TmrEnregistrementList mrEnregistrementList
		{
			get
			{
				// Returns the group's own record list, not a copy; for the engine it is whatever
				// FmrEnregistrementList holds.
				TmrEnregistrementList enregistrementList = FmrEnregistrementList;
				
				return enregistrementList;
			}
		}
		
		/// <summary>
		/// Delegates to the runtime helper. Liberer calls this last, after releasing the owned
		/// lists.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(GroupeClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(GroupeClassRef Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(GroupeClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(GroupeClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(GroupeClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(GroupeClassRef Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(GroupeClassRef Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the static initialiser of Units.mrMoteurDimension, where the comparators and
		/// CalculatriceAvanceeBD used by this class live.
		/// </summary>
		static TmrGroupe()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.mrMoteurDimension).TypeHandle);
		}
		
		private static void CollectEnregistrements(TmrEnregistrementList aEnregistrementList, TmrGroupeList aGroupeList)
		{
			// Appends the records of each group, in list order, to the target list, without
			// removing duplicates.
			for (int indexGroupe = 0; indexGroupe <= aGroupeList.Count - 1; indexGroupe++)
			{
				for (int indexEnregistrement = 0; indexEnregistrement <= aGroupeList[indexGroupe].FmrEnregistrementList.Count - 1; indexEnregistrement++)
				{
					aEnregistrementList.Add(aGroupeList[indexGroupe].FmrEnregistrementList[indexEnregistrement]);
				}
			}
		}
		
		private static void WriteSousTotalLabels([System.Runtime.InteropServices.In] ref TableCounters counters, [System.Runtime.InteropServices.In] TmrGroupe Self, mrConstante.TPositionTotalType aPosition)
		{
			mrConstante.TAgregationType agreg;
			
			// Writes one subtotal label per enabled aggregation and per indicator, at the given
			// head or foot position only. It advances counters.Result for each label and does
			// nothing at the engine's last own level.
			if (!(Self.IsDernierMemeNatureMoteur()) && Self.GetChampDimension(Self.FNiveau).PositionSousTotal == aPosition)
			{
				agreg = mrConstante.TAgregationType.aSomme;
				do
				{
					if (Self.GetChampDimension(Self.FNiveau)[agreg])
						for (int indexIndicateur = 0; indexIndicateur <= counters.aNbreIndicateur - 1; indexIndicateur++)
						{
							switch (Self.FMoteur.FType)
							{
								case TMoteurType.mLigne: 
									counters.aTableau.Alimenter(counters.Result, Self.FNiveau + counters.aDecalageIndicateurAmont, ((mrReport.TmrReport) (object) Self.FmrReport).NomSousTotalI18N(agreg, Self.FOccurence), mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal, null, Self.GetChampDimension(Self.FNiveau), ((mrReport.TmrReport) (object) Self.FmrReport).AlignementIndicateurTableau, true);
									break;
								case TMoteurType.mColonne: 
									counters.aTableau.Alimenter(Self.FNiveau + counters.aDecalageLibelleColonne + counters.aDecalageIndicateurAmont, counters.Result, ((mrReport.TmrReport) (object) Self.FmrReport).NomSousTotalI18N(agreg, Self.FOccurence), mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal, null, Self.GetChampDimension(Self.FNiveau), ((mrReport.TmrReport) (object) Self.FmrReport).AlignementIndicateurTableau, true);
									break;
							}
							
							++counters.Result;
						}
					agreg = (mrConstante.TAgregationType) ((byte) (agreg) + 1);
				} while (agreg != mrConstante.TAgregationType.aFin);
			}
		}
		
		private static string ComputeIndicateurValue([System.Runtime.InteropServices.In] ref DisplayRecordHolder holder, [System.Runtime.InteropServices.In] TmrGroupe Self, mrChampReport.TmrChampReport aIndicateur)
		{
			string valeur;
			
			// The value is blank when the engine is being emptied. It is also blank when the
			// indicator is not the one being computed, is not used by an indicator sort, is not a
			// percentage, and the holder says it is not displayed.
			if (Self.FMoteur.FIsVider || !object.Equals(aIndicateur, holder.aChpIndic) && !aIndicateur.IsUsedTriSurIndicateur() && (aIndicateur.Pourcentage.Mode != mrConstante.TOperationIndicateurType.aPourcentage && !holder.aIsAAfficher))
			{
				valeur = "";
			}
			else
			{
				// A group with exactly one record and no children takes that record's value
				// directly, without a calculation.
				if (Self.FmrEnregistrementList.Count == 1 && Self.FmrGroupeList.Count == 0)
				{
					valeur = Self.FmrEnregistrementList[0][aIndicateur.PlaceDansRequete];
				}
				else
				{
					// Otherwise the value needs the report's connection, and without one this
					// throws before CalculatriceAvanceeBD is called.
					if (((mrReport.TmrReport) (object) Self.FmrReport).GetConnexion() == null)
					{
						throw new System.Exception("Calcul impossible car aucune connexion n'est définie");
					}
					
					valeur = Units.mrMoteurDimension.CalculatriceAvanceeBD((mrProjet.TmrProjet) (object) Elrevia.Vcl.TComponentHelper.get_Owner(Self.FmrReport), holder.aEnregistrement, aIndicateur);
				}
			}
			
			return valeur;
		}
		
		private static void DeleteEnregistrement([System.Runtime.InteropServices.In] TmrGroupe Self, TmrEnregistrement aEnregistrement)
		{
			((mrReport.TmrReport) (object) Self.FmrReport).mrGlobaleEnregistrementList.Remove(aEnregistrement);
			
			Self.FMoteur.mrEnregistrementList.Remove(aEnregistrement);
			
			aEnregistrement.Liberer();
		}
		
		private static void DispatchGroupeToPodiumAutre([System.Runtime.InteropServices.In] TmrGroupe Self, [System.Runtime.InteropServices.In] ref GroupOtherHolder holder, TmrGroupe aGroupe)
		{
			TmrEnregistrement enregistrement;
			
			// Walks the group's records from the end. Under an IsAutre podium, each record's
			// next-dimension field is relabelled LibelleAutre and the record moves to the "other"
			// group; otherwise the record is deleted.
			for (int index = aGroupe.FmrEnregistrementList.Count - 1; index >= 0; index--)
			{
				enregistrement = aGroupe.FmrEnregistrementList[index];
				
				if (holder.PodiumTri.IsAutre)
				{
					enregistrement[holder.ChpDimSuivant.PlaceDansRequete] = holder.PodiumTri.LibelleAutre;
					
					enregistrement.set_ValeurBis(holder.ChpDimSuivant.PlaceDansRequete, holder.PodiumTri.LibelleAutre);
					
					holder.GroupeAutre.FmrEnregistrementList.Add(enregistrement);
				}
				else
					DeleteEnregistrement(Self, enregistrement);
			}
			
			// The emptied group is then removed from this group's children and released.
			Self.FmrGroupeList.Remove(aGroupe);
			
			aGroupe.Liberer();
		}
		
		private static void CollapseEnregistrements([System.Runtime.InteropServices.In] TmrGroupe Self, TmrEnregistrementList aListe)
		{
			TmrEnregistrement enregistrementCalcule;
			TmrGroupeList groupeList;
			
			// Folds a non-empty list into its first record: a clone of the first record receives
			// the default aggregation over the whole list, with an empty group list.
			enregistrementCalcule = aListe[0].Clone(aListe);
			
			groupeList = new TmrGroupeList();
			
			Self.Calculer(enregistrementCalcule, Self.FMoteur.FmrChampIndicateurList, groupeList, aListe, false, null, mrConstante.TAgregationType.aDefaut, false, false, true, false, false, false, null, null);
			
			groupeList.Free();
			
			// Records from the last one down to the second are deleted; the first record survives
			// and receives the results.
			for (int index = aListe.Count - 1; index >= 1; index--)
			{
				DeleteEnregistrement(Self, aListe[index]);
			}
			
			// Both the value and ValeurBis of each field are copied from the clone, which is then
			// released.
			for (int index = 0; index <= enregistrementCalcule.Taille() - 1; index++)
			{
				aListe[0][index] = enregistrementCalcule[index];
				
				aListe[0].set_ValeurBis(index, enregistrementCalcule.get_ValeurBis(index));
			}
			
			enregistrementCalcule.Liberer();
		}
		/// <summary>
		/// Class reference for TmrGroupe, used where the static helpers expect a GroupeClassRef.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class GroupeClassRef : Elrevia.Delphi.ClassReference
		{
			public static GroupeClassRef groupeFactory;
			public GroupeClassRef()
			{
				FInstanceTypeHandle = typeof(TmrGroupe).TypeHandle;
			}
			static GroupeClassRef()
			{
				// A single factory instance is created, and the TmrGroupe static initialiser is
				// forced to run with it.
				groupeFactory = new GroupeClassRef();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrGroupe).TypeHandle);
			}
			/// <summary>
			/// Asks Activator.CreateInstance for a TmrGroupe built from the owner, the engine type
			/// and the select list, in that order.
			/// </summary>
			public virtual object CreateInstance(mrOwnerFiltre.TmrOwnerFiltre aOwner, TMoteurType aType, mrChampReport.TmrChampReportList aChpSelectList) { return global::System.Activator.CreateInstance(typeof(TmrGroupe), aOwner, aType, aChpSelectList); }
		}
	}
}
