/*
 * Builds and lays out one axis of a cross-tab report, either the rows (mLigne) or the columns
 * (mColonne). The engine groups its records into a tree of TmrGroupe by dimension values. It
 * computes cross totals and cross subtotals, gives each group and total a position on the axis,
 * and writes labels and values into a TmrTableauSimple. The two engines of a report reach each
 * other through the report (GetmrMoteurFrere) and share one cross-total record per aggregation
 * type. Demarrer runs CreerGroupe before AlimenterSousTotalArray and any sorting, since those walk
 * FmrGroupeList. In every record, row dimension columns come first, then column dimension columns,
 * then indicators.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;


namespace mrMoteurDimension
{
  [Elrevia.Delphi.TUnitNameAttribute("mrMoteurDimension")]
  public partial class TmrMoteurDimension : TmrGroupe
  {
		/// <summary>
		/// Selects row or column behaviour in almost every method; any other value makes the engine
		/// count as empty and leaves it without a sibling.
		/// </summary>
		protected internal TMoteurType FType;
		/// <summary>
		/// Number of row dimension fields. It is also the offset of the first column dimension,
		/// both in FmrChampDimensionList and in record columns.
		/// </summary>
		protected internal int FCountDimensionLigne;
		/// <summary>
		/// Number of column dimension fields; dimension columns end at FCountDimensionLigne +
		/// FCountDimensionColonne, where indicator columns start.
		/// </summary>
		protected internal int FCountDimensionColonne;
		/// <summary>
		/// Only stored and exposed through CountDimensionLigneVisible in this class.
		/// </summary>
		protected internal int FCountDimensionLigneVisible;
		/// <summary>
		/// Only stored and exposed through CountDimensionColonneVisible in this class.
		/// </summary>
		protected internal int FCountDimensionColonneVisible;
		// For each dimension left unsorted (tAucun), the rank of each value in the order the
		// records came from the query; null for the sorted dimensions. Built by CreerGroupe.
		protected internal System.Collections.Generic.Dictionary<string, int>[] FRangApparitionArray;
		/// <summary>
		/// Holds the row dimension fields followed by the column dimension fields; CreerGroupe
		/// reads the column axis's first field at index FCountDimensionLigne.
		/// </summary>
		protected internal mrChampReport.TmrChampReportList FmrChampDimensionList;
		/// <summary>
		/// Indicator i maps to record column FCountDimensionLigne + FCountDimensionColonne + i, as
		/// ConvertirPourcent and PlacerValeurSousTotaux compute it.
		/// </summary>
		protected internal mrChampReport.TmrChampReportList FmrChampIndicateurList;
		/// <summary>
		/// Break fields; CalculerTotalCroise copies their current text into a cross total at each
		/// field's PlaceDansRequete.
		/// </summary>
		protected internal mrChampReport.TmrChampReportList FmrChampRuptureList;
		/// <summary>
		/// One list of cross subtotal records per aggregation type, indexed by (int)aAgreg - 1, so
		/// the last slot belongs to aDefaut. The constructor creates every list; ViderGroupe only
		/// clears them.
		/// </summary>
		protected internal TmrEnregistrementList[] FmrSousTotalCroiseListArray;
		/// <summary>
		/// One cross-total record per aggregation type, same indexing, null until
		/// CalculerTotalCroise creates it. A created record is the same object in both engines'
		/// arrays, so clearing it here also clears the sibling's slot.
		/// </summary>
		protected internal TmrEnregistrement[] FmrTotalCroiseArray;
    /// <summary>
    /// Casts through object to the concrete report type; the cast throws InvalidCastException if
    /// FmrReport holds another type.
    /// </summary>
    private global::mrReport.TmrReport GetmrReport()
    {
      return (global::mrReport.TmrReport)(object)FmrReport;
    }

    /// <summary>
    /// Number of columns a full record needs: all dimensions, indicators and breaks.
    /// CalculerTotalCroise sizes new cross-total records with it.
    /// </summary>
    internal int GetCountChamp()
    {
      return FmrChampDimensionList.Count + FmrChampIndicateurList.Count + FmrChampRuptureList.Count;
    }

    /// <summary>
    /// The row engine's sibling is the report's column engine and the column engine's is the row
    /// engine; callers use the result directly, so they expect FType to be mLigne or mColonne.
    /// </summary>
    internal TmrMoteurDimension GetmrMoteurFrere()
    {
      switch (FType)
      {
        case TMoteurType.mLigne:
          return GetmrReport().mrMoteurColonne;
        case TMoteurType.mColonne:
          return GetmrReport().mrMoteurLigne;
        default:
          return null;
      }
    }

    /// <summary>
    /// An axis is empty when it has no dimension field, e.g. a report with indicators but nothing
    /// in columns has an empty column engine.
    /// </summary>
    internal bool GetIsVide()
    {
      switch (FType)
      {
        case TMoteurType.mLigne:
          return FCountDimensionLigne == 0;
        case TMoteurType.mColonne:
          return FCountDimensionColonne == 0;
        default:
          return true;
      }
    }

    /// <summary>
    /// A total for aAgreg shows only when the report enables it for this axis (TotalLigneArray for
    /// rows, TotalColonneArray for columns) and the other axis has dimensions to total across.
    /// </summary>
    internal bool GetIsTotalAAfficher(mrConstante.TAgregationType aAgreg)
    {
      switch (FType)
      {
        case TMoteurType.mLigne:
          return GetmrReport().get_TotalLigneArray(aAgreg) && !GetmrMoteurFrere().GetIsVide();
        case TMoteurType.mColonne:
          return GetmrReport().get_TotalColonneArray(aAgreg) && !GetmrMoteurFrere().GetIsVide();
        default:
          return false;
      }
    }

    /// <summary>
    /// Row engine: with both axes filled, both flags must be on; with the column axis empty,
    /// TotalColonneArray alone suffices; with the row axis empty, TotalLigneArray alone suffices;
    /// with both empty, never. E.g. both filled, column flag on, row flag off: first clause fails
    /// on the row flag, second on GetIsVide, so false. Column engine: TotalLigneArray plus either
    /// TotalColonneArray or an empty row axis.
    /// </summary>
    internal bool GetIsTotalCroiseAAfficher(mrConstante.TAgregationType aAgreg)
    {
      switch (FType)
      {
        case TMoteurType.mLigne:
          return (!GetIsVide() || !GetmrMoteurFrere().GetIsVide())
            && ((GetmrReport().get_TotalColonneArray(aAgreg) && (GetmrReport().get_TotalLigneArray(aAgreg) || GetmrMoteurFrere().GetIsVide()))
              || (GetmrReport().get_TotalLigneArray(aAgreg) && GetIsVide()));
        case TMoteurType.mColonne:
          return GetmrReport().get_TotalLigneArray(aAgreg)
            && (GetmrReport().get_TotalColonneArray(aAgreg) || GetmrMoteurFrere().GetIsVide());
        default:
          return false;
      }
    }

    /// <summary>
    /// A dimension without sort (tAucun) keeps its values in the order the query returned them:
    /// each value gets the rank of its first record, and the grouping sort compares these ranks,
    /// so equal values still end side by side and make one group.
    /// </summary>
    internal void PreparerRangApparition()
    {
      // Ranks index records by aIndexDimension directly, which works because dimension fields
      // occupy the first record columns in list order.
      int aIndex;
      int aIndexDimension;
      string valeur;
      // Slots of sorted dimensions stay null, which CompareRangApparition treats as no ranking.
      FRangApparitionArray = new System.Collections.Generic.Dictionary<string, int>[FmrChampDimensionList.Count];
      for (aIndexDimension = 0; aIndexDimension <= FmrChampDimensionList.Count - 1; aIndexDimension++)
      {
        // Only dimensions left unsorted get a rank table.
        if (FmrChampDimensionList[aIndexDimension].Tri != mrConstante.TTriType.tAucun)
          continue;
        // Ranks are rebuilt from the list as it stands now, before CreerGroupe sorts it, so they
        // reflect the order records arrived in, not a previous sort.
        FRangApparitionArray[aIndexDimension] = new System.Collections.Generic.Dictionary<string, int>();
        for (aIndex = 0; aIndex <= FmrEnregistrementList.Count - 1; aIndex++)
        {
          // Null and empty values share one key here, matching the null handling in
          // CompareRangApparition and in CreerGroupe's group split.
          valeur = FmrEnregistrementList[aIndex][aIndexDimension] ?? "";
          // The rank is the dictionary size at first sight, so ranks run 0, 1, 2 in order of
          // appearance. E.g. values B, A, B, C give B=0, A=1, C=2; the second B is skipped.
          if (!FRangApparitionArray[aIndexDimension].ContainsKey(valeur))
            FRangApparitionArray[aIndexDimension].Add(valeur, FRangApparitionArray[aIndexDimension].Count);
        }
      }
    }

    /// <summary>
    /// Compares two values of the unsorted dimension aIndexDimension by their rank of appearance;
    /// values without rank (records added after CreerGroupe) come after, in text order.
    /// </summary>
    internal int CompareRangApparition(int aIndexDimension, string aValeur1, string aValeur2)
    {
      // Values missing from the table rank as int.MaxValue, after every ranked value.
      int rang1;
      int rang2;
      System.Collections.Generic.Dictionary<string, int> rangs = null;
      aValeur1 = aValeur1 ?? "";
      aValeur2 = aValeur2 ?? "";
      // Guards against a call before PreparerRangApparition or with an index past the dimension
      // count; both cases fall back to plain text order.
      if (FRangApparitionArray != null && aIndexDimension < FRangApparitionArray.Length)
        rangs = FRangApparitionArray[aIndexDimension];
      if (rangs == null || !rangs.TryGetValue(aValeur1, out rang1))
        rang1 = int.MaxValue;
      if (rangs == null || !rangs.TryGetValue(aValeur2, out rang2))
        rang2 = int.MaxValue;
      // Different ranks decide alone, e.g. ranks 0 and 2 give -1.
      if (rang1 != rang2)
        return rang1 < rang2 ? -1 : 1;
      // Equal ranks (the same value, or two unranked values) fall back to ordinal comparison,
      // reduced to -1, 0 or 1.
      return System.Math.Sign(string.CompareOrdinal(aValeur1, aValeur2));
    }

    internal void CreerGroupe()
    {
      int aIndex;
      int lIndexMoteur;
      int vIndexColonne;
      TmrNoeudFixerV4 vmrNoeudFixerV4;
      TmrGroupe vmrGroupe;
      mrChampReport.TmrChampReport vmrChampDimension = null;

      //détermine la colonne sur laquelle on se base par défaut pour rassembler les modalités
      if (FType == TMoteurType.mLigne)
        vIndexColonne = 0;
      else
        vIndexColonne = FCountDimensionLigne;

      // Without a fixed layout, groups come from the sorted data; with one, from the report's
      // fixed node tree for this axis.
      if (!GetmrReport().IsFixer(FType))
      {
        PreparerRangApparition();
        // After this sort, equal values of the grouping column must sit next to each other, since
        // the split below only compares neighbours.
        FmrEnregistrementList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementRegroupement);
        if (FmrEnregistrementList.Count > 0)
        {
          // Opens the first group with record 0's value at level 0, parented to and driven by this
          // engine.
          vmrGroupe = new TmrGroupe(FmrReport, this, 0, FmrEnregistrementList[0][vIndexColonne], this, FmrChampSelectList);
          FmrGroupeList.Add(vmrGroupe);
          vmrGroupe.FmrEnregistrementList.Add(FmrEnregistrementList[0]);
          for (aIndex = 1; aIndex <= FmrEnregistrementList.Count - 1; aIndex++)
          {
            // A new group starts wherever the value changes between neighbours. E.g. A, A, B gives
            // group A with 2 records and group B with 1; null and empty count as equal, so they
            // land in one group.
            if ((FmrEnregistrementList[aIndex - 1][vIndexColonne] ?? "") != (FmrEnregistrementList[aIndex][vIndexColonne] ?? ""))
            {
              vmrGroupe = new TmrGroupe(FmrReport, this, 0, FmrEnregistrementList[aIndex][vIndexColonne], this, FmrChampSelectList);
              FmrGroupeList.Add(vmrGroupe);
            }
            vmrGroupe.FmrEnregistrementList.Add(FmrEnregistrementList[aIndex]);
          }
        }

        //si le tri n'est pas standard alors, il faut trouver les groupes dans le tri
        switch (FType)
        {
          case TMoteurType.mLigne:
            // Row engine groups on the first dimension field; column engine on the first column
            // dimension field.
            vmrChampDimension = FmrChampDimensionList[0];
            break;
          case TMoteurType.mColonne:
            vmrChampDimension = FmrChampDimensionList[FCountDimensionLigne];  //le premier champ de la 2° dimension d'une matrice
            break;
        }
        // For the fixed sort types (after tDecroissant, up to tFixeAjoutFin) with empty items
        // enabled, each fixed value with no data gets an empty group. The group is inserted at
        // that value's position in ValeurFixer.
        if ((vmrChampDimension.Tri > mrConstante.TTriType.tDecroissant) && (vmrChampDimension.Tri <= mrConstante.TTriType.tFixeAjoutFin) && (vmrChampDimension.IsAfficherElementSansValeur))
        {
          // E.g. ValeurFixer [X, Y, Z] with groups [X, Z]: Y has no group, so an empty one is
          // inserted at index 1, giving [X, Y, Z].
          for (aIndex = 0; aIndex <= vmrChampDimension.ValeurFixer.Count - 1; aIndex++)
          {
            if (FmrGroupeList.GetByOccurence(vmrChampDimension.ValeurFixer.get_Strings(aIndex)) == null)
            {
              FmrGroupeList.Insert(aIndex, new TmrGroupe(FmrReport, this, 0, vmrChampDimension.ValeurFixer.get_Strings(aIndex), this, FmrChampSelectList));
            }
          }
        }

        // A query with no records still yields one group carrying cAucuneValeur, so the recursive
        // steps that follow have a group to work on.
        if (FmrGroupeList.Count == 0)
        {
          FmrGroupeList.Add(new TmrGroupe(FmrReport, this, 0, mrConstante.Units.mrConstante.cAucuneValeur, this, FmrChampSelectList));
        }

        //créé les groupes enfants ssi elle a un champ dimension: ie. FCountDimensionLigne > 1
        if (FmrChampDimensionList.Count > 1)
        {
          // Null tells CreerGroupeEnfant that no fixed node drives the child levels.
          for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
          {
            FmrGroupeList[aIndex].CreerGroupeEnfant(null);
          }
        }
      }
      else
      {
        //le mode fixer est actif
        if (FType == TMoteurType.mLigne)
          vmrNoeudFixerV4 = GetmrReport().mrFixerLigne;
        else
          vmrNoeudFixerV4 = GetmrReport().mrFixerColonne;

        //créé un groupe pour chaque noeudFixer s'il existe
        for (aIndex = 0; aIndex <= vmrNoeudFixerV4.mrNoeudFixerV4List.Count - 1; aIndex++)
        {
          // One group per fixed node in node order, so a group's index equals its node's index;
          // nodes without data still get an empty group.
          FmrGroupeList.Add(new TmrGroupe(FmrReport, this, 0, vmrNoeudFixerV4.mrNoeudFixerV4List[aIndex].Texte, this, FmrChampSelectList));
        }

        for (aIndex = 0; aIndex <= FmrEnregistrementList.Count - 1; aIndex++)
        {
          // Records are placed by their value's node index; a value with no node (-1) is left out
          // of every group.
          lIndexMoteur = vmrNoeudFixerV4.IndexOf(FmrEnregistrementList[aIndex][vIndexColonne]);
          if (lIndexMoteur != -1)
          {
            FmrGroupeList[lIndexMoteur].FmrEnregistrementList.Add(FmrEnregistrementList[aIndex]);
          }
        }

        //créé les groupes enfants ssi elle a un champ dimension: ie. FCountDimensionLigne > 1
        if (FmrChampDimensionList.Count > 1)
        {
          for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
          {
            // Passes the node at the same index as the group, relying on the one-to-one order
            // built above.
            FmrGroupeList[aIndex].CreerGroupeEnfant(vmrNoeudFixerV4.FmrNoeudFixerV4List[aIndex]);
          }
        }
      }
    }

    /// <summary>
    /// Called on the sibling engine while the other axis lays out its grand totals. aPlaceCurseur
    /// is the position of one total slot on that axis; this engine hands it to every group, records
    /// it in an index list and stores it on the shared cross total.
    /// </summary>
    internal void DonnerPlaceTotalMoteurFrere(int aPlaceCurseur, mrConstante.TAgregationType aAgreg, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
    {
      int aIndex;
      //s'il est vide alors il a déja été traité par "Traiter le grnd T.default"
      if (!GetIsVide())
      {
        // Groups receive the total's position so their own records for this aggregation line up
        // with it.
        for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
        {
          FmrGroupeList[aIndex].DonnerPlaceTotalMoteurFrere(aPlaceCurseur, aAgreg);
        }
      }

      switch (FType)
      {
        // The row engine is reached from the column engine, so the position is a column; the
        // column engine records a row position.
        case TMoteurType.mLigne:
          if (aIndexTotalColonneList != null)
            aIndexTotalColonneList.Add(new TmrIndex(aPlaceCurseur));
          break;
        case TMoteurType.mColonne:
          if (aIndexTotalLigneList != null)
            aIndexTotalLigneList.Add(new TmrIndex(aPlaceCurseur));
          break;
      }

      // The cross total is null when it was never computed for this aggregation; otherwise it gets
      // its coordinate on the calling axis.
      if (FmrTotalCroiseArray[(int)aAgreg - 1] != null)
      {
        switch (FType)
        {
          case TMoteurType.mLigne:
            FmrTotalCroiseArray[(int)aAgreg - 1].FPlaceColonne = aPlaceCurseur;
            break;
          case TMoteurType.mColonne:
            FmrTotalCroiseArray[(int)aAgreg - 1].FPlaceLigne = aPlaceCurseur;
            break;
        }
      }
    }

    /// <summary>
    /// Records the subtotal position first, then spreads it through the group tree. FMoteur is this
    /// engine, set in the constructor, so this switch reads FType.
    /// </summary>
    internal void DonnerPlaceSousTotalMoteurFrere(int aPlaceCurseur, mrConstante.TAgregationType aAgreg, mrChampReport.TmrChampReport aChampDim, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
    {
      int aIndex;
      TmrGroupe vmrGroupe;
      switch (FMoteur.FType)
      {
        case TMoteurType.mLigne:
          if (aIndexTotalColonneList != null)
            aIndexTotalColonneList.Add(new TmrIndex(aPlaceCurseur));
          break;
        case TMoteurType.mColonne:
          if (aIndexTotalLigneList != null)
            aIndexTotalLigneList.Add(new TmrIndex(aPlaceCurseur));
          break;
      }

      // An empty axis has no dimension values to walk, so the position goes only to the group
      // matching GetChampDimension(FNiveau + 1)'s text value. FNiveau is -1 here, so this is level
      // 0.
      if (!GetIsVide())
      {
        for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
        {
          FmrGroupeList[aIndex].DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
        }
      }
      else
      {
        //cas particulier où mono-groupe EC, par exemple 3 Ind mais pas de ligne, il y a un groupe df Total par ligne donc il faut forcer le GenererSxT
        vmrGroupe = FmrGroupeList.GetByOccurence(GetChampDimension(FNiveau + 1).GetValeurTexte(null));
        // The lookup returns null when no group carries that value.
        if (vmrGroupe != null) //cas des résultats vides
          vmrGroupe.DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
      }
    }

    /// <summary>
    /// The base receives level -1, an empty occurrence and no parent, marking the engine as the
    /// root of its group tree.
    /// </summary>
    public TmrMoteurDimension(mrOwnerFiltre.TmrOwnerFiltre aOwner, TMoteurType aType, mrChampReport.TmrChampReportList aChpSelectList)
      : base(aOwner, null, -1, "", null, aChpSelectList)
    {
      mrConstante.TAgregationType aAgreg;
      // Arrays are sized by the value of aDefaut and indexed by (int)aAgreg - 1 in every loop from
      // aSomme to aDefaut.
      FmrSousTotalCroiseListArray = new TmrEnregistrementList[(int)mrConstante.TAgregationType.aDefaut];
      FmrTotalCroiseArray = new TmrEnregistrement[(int)mrConstante.TAgregationType.aDefaut];
      FNiveau = -1;
      FOccurence = "";
      FmrGroupeParent = null;
      // Group code that reaches its engine through FMoteur lands on this object, including from
      // the root itself.
      FMoteur = this;

      FmrChampDimensionList = new mrChampReport.TmrChampReportList();
      FmrChampIndicateurList = new mrChampReport.TmrChampReportList();
      FmrChampRuptureList = new mrChampReport.TmrChampReportList();

      // Every cross subtotal list is created up front; the cross totals stay null until
      // CalculerTotalCroise runs.
      for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
      {
        FmrSousTotalCroiseListArray[(int)aAgreg - 1] = new TmrEnregistrementList(aChpSelectList);
      }

      FType = aType;
    }

    /// <summary>
    /// Frees whichever field lists the properties hold at this time.
    /// </summary>
    public override void Liberer()
    {
      mrConstante.TAgregationType aAgreg;
      FmrChampDimensionList.Free();
      FmrChampIndicateurList.Free();
      FmrChampRuptureList.Free();

      for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
      {
        FmrSousTotalCroiseListArray[(int)aAgreg - 1].Free();
        // The cross total is only dereferenced here, not freed: it is shared with the sibling and
        // was added to the report's mrEnregistrementSousTotauxList when created. Clearing the
        // sibling's slot too keeps it from holding the record after this engine lets go.
        if (FmrTotalCroiseArray[(int)aAgreg - 1] != null)
        {
          FmrTotalCroiseArray[(int)aAgreg - 1] = null;
          GetmrMoteurFrere().FmrTotalCroiseArray[(int)aAgreg - 1] = null;
        }
      }

      base.Liberer();
    }

    /// <summary>
    /// Resets the engine so Demarrer can rebuild: groups, subtotal slots, cross subtotals and cross
    /// totals are all dropped.
    /// </summary>
    public void ViderGroupe()
    {
      mrConstante.TAgregationType aAgreg;
      FmrGroupeList.Vider();

      for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
      {
        FmrSousTotalArray[(int)aAgreg - 1] = null;
      }

      for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
      {
        FmrSousTotalCroiseListArray[(int)aAgreg - 1].Clear();
        // Nulling both engines' slots makes the next CalculerTotalCroise create a fresh shared
        // record instead of reusing this one.
        if (FmrTotalCroiseArray[(int)aAgreg - 1] != null)
        {
          FmrTotalCroiseArray[(int)aAgreg - 1] = null;
          GetmrMoteurFrere().FmrTotalCroiseArray[(int)aAgreg - 1] = null;
        }
      }
    }

    public void Demarrer(bool aIsAvecPodium, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
    {
      // An axis with no dimension field builds nothing.
      if (!GetIsVide())
      {
        // Registers this engine as the report's current engine and its sibling as the second
        // engine before any group is built.
        GetmrReport().mrMoteurEC = this;                    //moteur courant graphe
        GetmrReport().mrSecondMoteur = GetmrMoteurFrere();  //pour pouvoir générer les graphes df

        CreerGroupe();

        // Subtotals and cross totals are filled after grouping and before the podium check or the
        // indicator sort.
        AlimenterSousTotalArray(null, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList); //doit être avant la recursion

        // When CalculerPodium returns true, the whole build is thrown away and redone with
        // aIsAvecPodium false, so there is at most one rebuild. That rerun takes the else branch
        // and sorts by indicator. The report's subtotal list is emptied first, since cross totals
        // were registered there.
        if (aIsAvecPodium && CalculerPodium()) //avant triSuivantIndicateur (ordre alphabétique)
        {
          ViderGroupe();
          GetmrReport().mrEnregistrementSousTotauxList.Vider(); //doit être vidé pour recalculer les sstotaux
          // The column engine also empties and restarts the row engine before restarting itself,
          // so both axes recompute their podium-dependent totals.
          if (FType == TMoteurType.mColonne)
          {
            GetmrMoteurFrere().ViderGroupe(); //il faut aussi vider le moteur groupe pour recalculer les podiums
            GetmrMoteurFrere().Demarrer(false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
          }
          Demarrer(false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
        }
        else
        {
          TrierSuivantIndicateur();
        }
      }
    }

    /// <summary>
    /// Fills cross totals for the engine, then lets each group fill its own subtotals. The
    /// recursion runs even when the axis is empty.
    /// </summary>
    protected internal override void AlimenterSousTotalArray(mrChampReport.TmrChampReport aChpIndic, bool aIsForcerCalcul, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
    {
      int aIndex;
      mrConstante.TAgregationType aAgreg;
      if (!GetIsVide())
      {
        //calculer le sous-total croisé
        if (!aIsForcerCalcul || (FType == TMoteurType.mLigne) || (aIsForcerCalcul && (FType == TMoteurType.mColonne) && GetmrMoteurFrere().GetIsVide()))
        {
          // When forced, only the row engine computes the shared cross total, or the column engine
          // if the row axis is empty, so a forced pass computes it once. Unforced calls from both
          // engines are harmless: CalculerTotalCroise skips a record that already exists.
          for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
          {
            if (GetIsTotalCroiseAAfficher(aAgreg))
              CalculerTotalCroise(aAgreg, aChpIndic, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
          }
        }
      }

      // A percentage podium on the first dimension needs the default cross total of the podium's
      // indicator as its base, whether or not totals are shown.
      if (!GetIsVide() && GetChampDimension(0).IsPodium)
      {
        if (GetChampDimension(0).Podium.PodiumType == mrConstante.TPodiumType.sPourcentage)
        {
          CalculerTotalCroise(mrConstante.TAgregationType.aDefaut, GetChampDimension(0).Podium.Indicateur, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
        }
      }

      //appel recursif
      for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
      {
        FmrGroupeList[aIndex].AlimenterSousTotalArray(aChpIndic, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
      }
    }

    public void TrierSuivantIndicateur()
    {
      int aIndex;
      if (!GetIsVide())
      {
        // Groups are reordered by indicator only for tCroissant through tDecroissant
        // with an IndicateurTri set. Otherwise the grouping order stays.
        if ((GetChampDimension(FNiveau + 1).Tri >= mrConstante.TTriType.tCroissant) && (GetChampDimension(FNiveau + 1).Tri <= mrConstante.TTriType.tDecroissant)
          && (GetChampDimension(FNiveau + 1).IndicateurTri != null))
        {
          // The engine's groups are reordered by the level-0 dimension's indicator.
          FmrGroupeList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeTriIndicateur);
        }

        // Children are sorted only when this axis has more than one dimension field, i.e. when
        // groups have child levels.
        if (((FType == TMoteurType.mLigne) && (FCountDimensionLigne - 1 != 0)) ||
            ((FType == TMoteurType.mColonne) && (FCountDimensionColonne - 1 != 0)))
        {
          for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
          {
            FmrGroupeList[aIndex].TrierSuivantIndicateur();
          }
        }
      }
    }

    /// <summary>
    /// Replaces each percentage indicator's values by value / reference value. This happens in
    /// detail records, cross subtotals and cross totals on both axes. Reference records are found
    /// by matching against a template record whose referenced dimensions hold cAll.
    /// </summary>
    public void ConvertirPourcent(TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
    {
      int i;
      int j;
      int vIndexI;
      int vIndexIref;
      double vQuotient;
      mrChampReport.TOperationIndicateur vmrOperation;
      mrConstante.TAgregationType vIndexAgreg;
      mrConstante.TAgregationType vAgreg;
      TmrEnregistrement vmrEnregistrement;
      TmrEnregistrement vmrEnregistrementRef;
      mrChampReport.TmrChampReport vmrChampRef;
      mrChampReport.TmrChampReport vmrChampReferenceLigne;
      mrChampReport.TmrChampReport vmrChampReferenceColonne;
      TmrEnregistrementList vmrEnregistrementListTraitementPourcent;
      TmrEnregistrementList vmrEnregistrementListReferencePourcent;

      for (i = 0; i <= FmrChampIndicateurList.Count - 1; i++)
      {
        // Only indicators whose Pourcentage mode is aPourcentage are converted; others are left
        // unchanged.
        if (FmrChampIndicateurList[i].Pourcentage.Mode == mrConstante.TOperationIndicateurType.aPourcentage) //si le futur indicateur est un pourcentage
        {
          vmrOperation = FmrChampIndicateurList[i].Pourcentage;
          // Record column of the indicator being converted; vIndexIref is the column holding the
          // denominator, either another indicator or the same one.
          vIndexI = FCountDimensionLigne + FCountDimensionColonne + i;     //l'indice de l'indicateur pourcentage

          if (vmrOperation.IsReferenceIndicateur)
            vIndexIref = FCountDimensionLigne + FCountDimensionColonne + FmrChampIndicateurList.IndexOf(vmrOperation.ReferenceIndicateur);
          else
            vIndexIref = vIndexI;

          vIndexAgreg = FmrChampIndicateurList[i].Agregation;
          // Template record describing the reference: dimensions set to cAll are totalled over,
          // others keep a value.
          vmrEnregistrement = new TmrEnregistrement(FmrChampDimensionList.Count + FmrChampIndicateurList.Count + FmrChampRuptureList.Count, null, FmrReport);

          if (vmrOperation.IsReferenceLigne)
          {
            // With no reference field, every row dimension becomes cAll, so each row is divided by
            // the overall column total.
            if (vmrOperation.ReferenceLigne == null)  //alors la référence est la totalité
            {
              for (j = 0; j <= FCountDimensionLigne - 1; j++)
              {
                vmrEnregistrement[j] = mrConstante.Units.mrConstante.cAll;
                vmrEnregistrement.set_ValeurBis(j, mrConstante.Units.mrConstante.cAll);
              }
            }
            else                                      //sinon ce qui a avant la référence
            {
              // Only dimensions after the reference field become cAll. E.g. 3 row dimensions and
              // reference at index 0: dimensions 2 and 1 get cAll, 0 is kept, so values are
              // divided by their dimension-0 subtotal.
              for (j = FCountDimensionLigne - 1; j >= FmrChampDimensionList.IndexOf(vmrOperation.ReferenceLigne) + 1; j--)
              {
                vmrEnregistrement[j] = mrConstante.Units.mrConstante.cAll;
                vmrEnregistrement.set_ValeurBis(j, mrConstante.Units.mrConstante.cAll);
              }
            }
          }

          if (vmrOperation.IsReferenceColonne)
          {
            if (vmrOperation.ReferenceColonne == null)
            {
              // Same rule for the column dimensions, which start at FCountDimensionLigne.
              for (j = FCountDimensionLigne; j <= FCountDimensionColonne + FCountDimensionLigne - 1; j++)
              {
                vmrEnregistrement[j] = mrConstante.Units.mrConstante.cAll;
                vmrEnregistrement.set_ValeurBis(j, mrConstante.Units.mrConstante.cAll);
              }
            }
            else
            {
              // Column dimensions after the reference column field become cAll, from the last
              // column dimension down.
              for (j = FCountDimensionColonne + FCountDimensionLigne - 1; j >= FmrChampDimensionList.IndexOf(vmrOperation.ReferenceColonne) + 1; j--)
              {
                vmrEnregistrement[j] = mrConstante.Units.mrConstante.cAll;
                vmrEnregistrement.set_ValeurBis(j, mrConstante.Units.mrConstante.cAll);
              }
            }
          }

          vmrChampRef = (mrChampReport.TmrChampReport)FmrChampIndicateurList[i].Pourcentage.ReferenceIndicateur; //S'il n'y a pas de reférence alors c'est l'indic courant
          if (vmrChampRef == null)
            vmrChampRef = FmrChampIndicateurList[i];

          for (j = 0; j <= FmrGroupeList.Count - 1; j++)
          {
            // Default subtotals of the reference indicator are forced on both axes so every
            // possible denominator exists before matching.
            FmrGroupeList[j].CalculerSousTotal(mrConstante.TAgregationType.aDefaut, vmrChampRef, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);  //calculer les sous totaux par défaut pour pouvoir les diviser
          }

          for (j = 0; j <= GetmrMoteurFrere().FmrGroupeList.Count - 1; j++)
          {
            GetmrMoteurFrere().FmrGroupeList[j].CalculerSousTotal(mrConstante.TAgregationType.aDefaut, vmrChampRef, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
          }

          // The default cross total is forced for the same reason, covering the case where both
          // axes are totalled over.
          CalculerTotalCroise(mrConstante.TAgregationType.aDefaut, vmrChampRef, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);        //calculer le total croisé par défaut pour pouvoir les diviser

          if (FmrChampIndicateurList[i].Pourcentage.IsReferenceLigne)
            vmrChampReferenceLigne = (mrChampReport.TmrChampReport)FmrChampIndicateurList[i].Pourcentage.ReferenceLigne;
          else
            vmrChampReferenceLigne = null;

          if (FmrChampIndicateurList[i].Pourcentage.IsReferenceColonne)
            vmrChampReferenceColonne = (mrChampReport.TmrChampReport)FmrChampIndicateurList[i].Pourcentage.ReferenceColonne;
          else
            vmrChampReferenceColonne = null;

          // Cross subtotals are limited to aDefaut but forced for the reference fields even if
          // those fields do not enable cross subtotals.
          CalculerSousTotauxCroises(true, vmrChampReferenceLigne, vmrChampReferenceColonne);

          //créér la liste des enregistrements ref
          vmrEnregistrementListTraitementPourcent = new TmrEnregistrementList(FmrChampSelectList);
          // Every record in the reference list is matched against the template at index 0, so the
          // template must be added first.
          vmrEnregistrementListReferencePourcent = new TmrEnregistrementList(FmrChampSelectList);

          vmrEnregistrementListReferencePourcent.Add(vmrEnregistrement);

          for (vAgreg = mrConstante.TAgregationType.aSomme; vAgreg <= mrConstante.TAgregationType.aDefaut; vAgreg++)     //construction de la list à utiliser
          {
            // A cross total is a reference only if its aggregation is aDefaut or the indicator's
            // own and it matches the template; any other existing cross total is treated as a
            // value to convert.
            if (FmrTotalCroiseArray[(int)vAgreg - 1] != null)
            {
              if (((vAgreg == mrConstante.TAgregationType.aDefaut) || (vAgreg == vIndexAgreg))
                && FmrTotalCroiseArray[(int)vAgreg - 1].GetIsReference(vmrEnregistrementListReferencePourcent[0]))
                vmrEnregistrementListReferencePourcent.Add(FmrTotalCroiseArray[(int)vAgreg - 1]);
              else
                vmrEnregistrementListTraitementPourcent.Add(FmrTotalCroiseArray[(int)vAgreg - 1]);
            }
          }

          // Cross subtotals from both engines' group trees are sorted into the same two lists.
          RecupererEnregistrementRefList(vIndexAgreg, vmrEnregistrementListTraitementPourcent, vmrEnregistrementListReferencePourcent);
          //idem pour l'autre dimension
          GetmrMoteurFrere().RecupererEnregistrementRefList(vIndexAgreg, vmrEnregistrementListTraitementPourcent, vmrEnregistrementListReferencePourcent);

          //calcul de la formule pourcentage
          for (j = 0; j <= FmrEnregistrementList.Count - 1; j++)
          {
            // Cells with no value are left untouched; all other detail cells are replaced.
            if (!string.IsNullOrEmpty(FmrEnregistrementList[j][vIndexI]))
            {
              // A cell with no matching reference is blanked rather than kept as an unconverted
              // value.
              vmrEnregistrementRef = vmrEnregistrementListReferencePourcent.GetReference(FmrEnregistrementList[j]);
              if (vmrEnregistrementRef != null)
              {
                try
                {
                  // A zero or unparsable denominator blanks the cell: division by zero gives NaN
                  // or Infinity, and a parse failure is caught below.
                  vQuotient = Elrevia.Vcl.Units.SysUtils.StrToFloat(FmrEnregistrementList[j][vIndexI]) / Elrevia.Vcl.Units.SysUtils.StrToFloat(vmrEnregistrementRef[vIndexIref]);
                  if (double.IsNaN(vQuotient) || double.IsInfinity(vQuotient))
                    FmrEnregistrementList[j][vIndexI] = "";
                  else
                    FmrEnregistrementList[j][vIndexI] = Elrevia.Vcl.Units.SysUtils.FloatToStr(vQuotient);
                }
                catch (System.Exception)
                {
                  FmrEnregistrementList[j][vIndexI] = "";
                }
              }
              else
              {
                FmrEnregistrementList[j][vIndexI] = "";
              }
              // ValeurBis is kept equal to the converted value.
              FmrEnregistrementList[j].set_ValeurBis(vIndexI, FmrEnregistrementList[j][vIndexI]);
            }
          }

          // Treatment records are converted against the reference records before those are
          // overwritten, so they still see the original denominators.
          for (j = 0; j <= vmrEnregistrementListTraitementPourcent.Count - 1; j++)
          {
            if (!string.IsNullOrEmpty(vmrEnregistrementListTraitementPourcent[j][vIndexI]))
            {
              vmrEnregistrementRef = vmrEnregistrementListReferencePourcent.GetReference(vmrEnregistrementListTraitementPourcent[j]);
              if (vmrEnregistrementRef != null)
              {
                try
                {
                  vQuotient = Elrevia.Vcl.Units.SysUtils.StrToFloat(vmrEnregistrementListTraitementPourcent[j][vIndexI]) / Elrevia.Vcl.Units.SysUtils.StrToFloat(vmrEnregistrementRef[vIndexIref]);
                  if (double.IsNaN(vQuotient) || double.IsInfinity(vQuotient))
                    vmrEnregistrementListTraitementPourcent[j][vIndexI] = "";
                  else
                    vmrEnregistrementListTraitementPourcent[j][vIndexI] = Elrevia.Vcl.Units.SysUtils.FloatToStr(vQuotient);
                }
                catch (System.Exception)
                {
                  vmrEnregistrementListTraitementPourcent[j][vIndexI] = "";
                }
              }
              else
              {
                vmrEnregistrementListTraitementPourcent[j][vIndexI] = "";
              }
              vmrEnregistrementListTraitementPourcent[j].set_ValeurBis(vIndexI, vmrEnregistrementListTraitementPourcent[j][vIndexI]);
            }
          }

          // Reference records are converted last and divide by their own reference column. When
          // vIndexIref equals vIndexI a non-zero value becomes 1, so converting them earlier would
          // corrupt every other quotient.
          for (j = 0; j <= vmrEnregistrementListReferencePourcent.Count - 1; j++)
          {
            if (!string.IsNullOrEmpty(vmrEnregistrementListReferencePourcent[j][vIndexI]))
            {
              try
              {
                vQuotient = Elrevia.Vcl.Units.SysUtils.StrToFloat(vmrEnregistrementListReferencePourcent[j][vIndexI]) / Elrevia.Vcl.Units.SysUtils.StrToFloat(vmrEnregistrementListReferencePourcent[j][vIndexIref]);
                if (double.IsNaN(vQuotient) || double.IsInfinity(vQuotient))
                  vmrEnregistrementListReferencePourcent[j][vIndexI] = "";
                else
                  vmrEnregistrementListReferencePourcent[j][vIndexI] = Elrevia.Vcl.Units.SysUtils.FloatToStr(vQuotient);
              }
              catch (System.Exception)
              {
                vmrEnregistrementListReferencePourcent[j][vIndexI] = "";
              }
              vmrEnregistrementListReferencePourcent[j].set_ValeurBis(vIndexI, vmrEnregistrementListReferencePourcent[j][vIndexI]);
            }
          }

          //libération memoire
          vmrEnregistrementListTraitementPourcent.Free();
          // The template is the only record built in this method, so it alone is released; the
          // other records in the lists belong to the engines and the report.
          vmrEnregistrementListReferencePourcent[0].Liberer();
          vmrEnregistrementListReferencePourcent.Free();
        }
      }
    }

    /// <summary>
    /// Applies an indicator operation either to the whole record list in axis order or group by
    /// group, depending on which axis is filled and whether a reference field is set.
    /// </summary>
    public void Operer(mrChampReport.TmrChampReport aIndic, mrChampReport.TOperationIndicateur aOperation)
    {
      int aIndex;
      bool vIsReferenceLigne;
      mrChampReport.TmrChampReport vmrChampReferenceLigne;
      switch (FType)
      {
        case TMoteurType.mLigne:
          // Row engine uses the row reference only when the column axis is empty; the column
          // engine uses it when the row axis has dimensions.
          vIsReferenceLigne = GetmrMoteurFrere().GetIsVide();
          break;
        case TMoteurType.mColonne:
          vIsReferenceLigne = !GetmrMoteurFrere().GetIsVide();
          break;
        default:
          vIsReferenceLigne = false;
          break;
      }

      if (vIsReferenceLigne)
        vmrChampReferenceLigne = (mrChampReport.TmrChampReport)aOperation.ReferenceLigne;
      else
        vmrChampReferenceLigne = (mrChampReport.TmrChampReport)aOperation.ReferenceColonne;

      // E.g. a row engine with an empty column axis and no ReferenceLigne sorts all records by row
      // place and operates on the flat list; with a reference field set, each group handles its
      // own records.
      if (GetmrMoteurFrere().GetIsVide() && (vmrChampReferenceLigne == null))
      {
        if (vIsReferenceLigne)
          FmrEnregistrementList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementPlaceLigne);
        else
          FmrEnregistrementList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementPlaceColonne);
        FmrEnregistrementList.Operer(aIndic, aOperation);
      }
      else
      {
        for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
        {
          FmrGroupeList[aIndex].Operer(aIndic, aOperation);
        }
      }
    }

    /// <summary>
    /// Sorts cross subtotals into the reference list or the treatment list, using the template at
    /// aEnregistrementRefList[0]; the caller must have added it there.
    /// </summary>
    public void RecupererEnregistrementRefList(mrConstante.TAgregationType aIndicAgregation, TmrEnregistrementList aEnregistrementTraitList, TmrEnregistrementList aEnregistrementRefList)
    {
      int aIndex;
      mrConstante.TAgregationType aAgreg;
      //recurse
      for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
      {
        // Groups are visited first, so their cross subtotals are classified before the engine's
        // own.
        FmrGroupeList[aIndex].RecupererEnregistrementRefList(aIndicAgregation, aEnregistrementTraitList, aEnregistrementRefList);
      }

      for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
      {
        for (aIndex = 0; aIndex <= FmrSousTotalCroiseListArray[(int)aAgreg - 1].Count - 1; aIndex++)
        {
          // Same rule as for cross totals in ConvertirPourcent: only aDefaut or the indicator's
          // own aggregation can serve as a reference.
          if (((aAgreg == mrConstante.TAgregationType.aDefaut) || (aAgreg == aIndicAgregation))
            && FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex].GetIsReference(aEnregistrementRefList[0]))
            aEnregistrementRefList.Add(FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex]);
          else
            aEnregistrementTraitList.Add(FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex]);
        }
      }
    }

    public override void PlacerValeurSousTotaux(TmrTableauSimple TableauSimple, mrChampReport.TmrChampReport aIndicateur, int aIndexIndicateur, int aDecalageHauteur, int aDecalageLargeur)
    {
      int aIndex;
      int x;
      int y;
      mrConstante.TAgregationType aAgreg;
      //appel recursif
      for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
      {
        // Groups write their own subtotal cells before the engine writes the cross subtotals.
        FmrGroupeList[aIndex].PlacerValeurSousTotaux(TableauSimple, aIndicateur, aIndexIndicateur, aDecalageHauteur, aDecalageLargeur);
      }

      for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
      {
        for (aIndex = 0; aIndex <= FmrSousTotalCroiseListArray[(int)aAgreg - 1].Count - 1; aIndex++)
        {
          // Only cross subtotals flagged for display are written.
          if (FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex].FIsSousTotalCroiseAfficher)
          {
            if (aIndicateur == null)   //1ère génération
            {
              // Each record spans CountIndicateurEnLigne by CountIndicateurEnColonne cells. E.g. 2
              // indicators in rows, PlaceLigne 3 and a header height of 1 put the values in rows 7
              // and 8.
              for (x = 0; x <= TableauSimple.CountIndicateurEnLigne - 1; x++)
              {
                for (y = 0; y <= TableauSimple.CountIndicateurEnColonne - 1; y++)
                {
                  TableauSimple.Alimenter(TableauSimple.GetHauteurColonne(true) + FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex].PlaceLigne * TableauSimple.CountIndicateurEnLigne + x,
                                          TableauSimple.GetLargeurLigne(true) + FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex].PlaceColonne * TableauSimple.CountIndicateurEnColonne + y,
                                          FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex][FCountDimensionLigne + FCountDimensionColonne + x + y],
                                          mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise,
                                          FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex],
                                          FmrChampIndicateurList[x + y],
                                          GetmrReport().AlignementIndicateurTableau,
                                          true);
                }
              }
            }
            else
            {
              // Later passes place one indicator at a time, shifted by the given offsets, without
              // multiplying positions by indicator counts.
              TableauSimple.Alimenter(aDecalageHauteur + TableauSimple.GetHauteurColonne(true) + FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex].PlaceLigne,
                                      aDecalageLargeur + TableauSimple.GetLargeurLigne(true) + FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex].PlaceColonne,
                                      FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex][FCountDimensionLigne + FCountDimensionColonne + aIndexIndicateur],
                                      mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise,
                                      FmrSousTotalCroiseListArray[(int)aAgreg - 1][aIndex],
                                      aIndicateur,
                                      GetmrReport().AlignementIndicateurTableau,
                                      true);
            }
          }
        }
      }

      // The cross total is the same record in both engines, so only the row engine writes it,
      // which puts it in the table once.
      if (FType == TMoteurType.mLigne)
      {
        for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
        {
          // Writes a cross total only where GetIsTotalCroiseAAfficher allows it for that
          // aggregation.
          if (GetIsTotalCroiseAAfficher(aAgreg))
          {
            if (aIndicateur == null)
            {
              for (x = 0; x <= TableauSimple.CountIndicateurEnLigne - 1; x++)
              {
                for (y = 0; y <= TableauSimple.CountIndicateurEnColonne - 1; y++)
                {
                  TableauSimple.Alimenter(TableauSimple.GetHauteurColonne(true) + FmrTotalCroiseArray[(int)aAgreg - 1].PlaceLigne * TableauSimple.CountIndicateurEnLigne + x,
                                          TableauSimple.GetLargeurLigne(true) + FmrTotalCroiseArray[(int)aAgreg - 1].PlaceColonne * TableauSimple.CountIndicateurEnColonne + y,
                                          FmrTotalCroiseArray[(int)aAgreg - 1][FCountDimensionLigne + FCountDimensionColonne + x + y],
                                          mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise,
                                          FmrTotalCroiseArray[(int)aAgreg - 1],
                                          FmrChampIndicateurList[x + y],
                                          GetmrReport().AlignementIndicateurTableau,
                                          true);
                }
              }
            }
            else
            {
              TableauSimple.Alimenter(aDecalageHauteur + TableauSimple.GetHauteurColonne(true) + FmrTotalCroiseArray[(int)aAgreg - 1].PlaceLigne,
                                      aDecalageLargeur + TableauSimple.GetLargeurLigne(true) + FmrTotalCroiseArray[(int)aAgreg - 1].PlaceColonne,
                                      FmrTotalCroiseArray[(int)aAgreg - 1][FCountDimensionLigne + FCountDimensionColonne + aIndexIndicateur],
                                      mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise,
                                      FmrTotalCroiseArray[(int)aAgreg - 1],
                                      aIndicateur,
                                      GetmrReport().AlignementIndicateurTableau,
                                      true);
            }
          }
        }
      }
    }

    // calcul des totaux croises pour cet enregistrementList
    public void CalculerSousTotauxCroises(bool aIsJusteDefaut, mrChampReport.TmrChampReport aForcerLigne, mrChampReport.TmrChampReport aForcerColonne)
    {
      int l;
      int c;
      int i;
      mrConstante.TAgregationType aAgreg;
      // One scratch group list is shared by every call below and freed at the end.
      TmrGroupeList aGroupeLigneTmp = new TmrGroupeList();

      for (l = 0; l <= FCountDimensionLigne - 2; l++) // -2 car pas de CroiseSousTotal en haut et à gauche
      {
        // The last row and last column dimension are skipped. E.g. 3 row and 2 column dimensions
        // give pairs (0,0) and (1,0) only.
        for (c = 0; c <= FCountDimensionColonne - 2; c++)
        {
          for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
          {
            // With aIsJusteDefaut, only the default aggregation is computed.
            if (!aIsJusteDefaut || (aAgreg == mrConstante.TAgregationType.aDefaut))
            {
              // A pair is computed when both fields enable this aggregation, or when a field is
              // the forced reference passed in by ConvertirPourcent.
              if (mrChampDimensionList[l][aAgreg] || object.Equals(mrChampDimensionList[l], aForcerLigne))
              {
                if (mrChampDimensionList[FCountDimensionLigne + c][aAgreg] || object.Equals(mrChampDimensionList[FCountDimensionLigne + c], aForcerColonne))
                {
                  for (i = 0; i <= FmrGroupeList.Count - 1; i++)
                  {
                    FmrGroupeList[i].CalculerSousTotauxCroises(mrChampDimensionList[l], mrChampDimensionList[FCountDimensionLigne + c], aAgreg, aGroupeLigneTmp, null, null);
                  }
                }
              }
            }
          }
        }
      }

      aGroupeLigneTmp.Free();
    }

    /// <summary>
    /// Gives positions along this axis: head totals, then groups, then foot totals, with one
    /// running cursor. Each total slot is handed to the sibling engine so it can spread the
    /// position across the other axis.
    /// </summary>
    public void DonnerPlaceEnregistrement(TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
    {
      int i;
      int aIndex;
      mrConstante.TAgregationType aAgreg;
      if (!GetIsVide())
      {
        i = 0;
        switch (FType)
        {
          case TMoteurType.mLigne:
            // Row engine places its total rows using the column-total flags and position; the
            // column engine uses the row-total ones.
            if (GetmrReport().PositionTotalColonne == mrConstante.TPositionTotalType.ptTete) //s'il est general et pas par ligne
            {
              for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
              {
                if (GetmrReport().get_TotalColonneArray(aAgreg))
                {
                  // One slot per enabled aggregation. E.g. 2 enabled aggregations in head take
                  // positions 0 and 1.
                  GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(i, aAgreg, aIndexTotalLigneList, aIndexTotalColonneList);
                  i++;
                }
              }
            }
            break;
          case TMoteurType.mColonne:
            if (GetmrReport().PositionTotalLigne == mrConstante.TPositionTotalType.ptTete) //s'il est general et pas par ligne
            {
              for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
              {
                if (GetmrReport().get_TotalLigneArray(aAgreg))
                {
                  GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(i, aAgreg, aIndexTotalLigneList, aIndexTotalColonneList);
                  i++;
                }
              }
            }
            break;
        }

        switch (FType)
        {
          case TMoteurType.mLigne:
            // First position used by a group; in the example above, 2.
            FPlaceLigneMin = i;
            break;
          case TMoteurType.mColonne:
            FPlaceColonneMin = i;
            break;
        }

        for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
        {
          // Each group returns the cursor after its own records and subtotals.
          i = FmrGroupeList[aIndex].DonnerPlaceEnregistrement(i, aIndexTotalLigneList, aIndexTotalColonneList);
        }

        switch (FType)
        {
          case TMoteurType.mLigne:
            // Cursor right after the last group's positions, before any foot totals. E.g. groups
            // taking 5 positions after 2 head totals give 7.
            FPlaceLigneMax = i;
            break;
          case TMoteurType.mColonne:
            FPlaceColonneMax = i;
            break;
        }

        switch (FType)
        {
          case TMoteurType.mLigne:
            // Foot totals take the positions after the groups, in aggregation order.
            if (GetmrReport().PositionTotalColonne == mrConstante.TPositionTotalType.ptPied)
            {
              for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
              {
                if (GetmrReport().get_TotalColonneArray(aAgreg))
                {
                  GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(i, aAgreg, aIndexTotalLigneList, aIndexTotalColonneList);
                  i++;
                }
              }
            }
            break;
          case TMoteurType.mColonne:
            if (GetmrReport().PositionTotalLigne == mrConstante.TPositionTotalType.ptPied) //s'il est general et pas par ligne
            {
              for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
              {
                if (GetmrReport().get_TotalLigneArray(aAgreg))
                {
                  GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(i, aAgreg, aIndexTotalLigneList, aIndexTotalColonneList);
                  i++;
                }
              }
            }
            break;
        }
      }
    }

    /// <summary>
    /// Writes this axis's labels with one cursor: sparkline label at head, total labels at head,
    /// group labels, total labels at foot, sparkline label at foot. The head-or-foot choice is the
    /// same as in DonnerPlaceEnregistrement.
    /// </summary>
    public void PlacerValeurDimension(TmrTableauSimple aTableau, int aNbreIndicateur, int aPlaceCurseurInitiale, int aDecalageLibelleColonne, int aDecalageIndicateurAmont, bool aIsAjouterSparklineEnTete, bool aIsAjouterSparklineEnPied)
    {
      int aIndex;
      int vPlaceCurseur;
      if (!GetIsVide())
      {
        vPlaceCurseur = aPlaceCurseurInitiale;
        // The cursor is passed by reference, so a foot label advances it.
        PlacerLibelleSparkline(aTableau, aDecalageLibelleColonne, aIsAjouterSparklineEnTete, aIsAjouterSparklineEnPied, mrConstante.TPositionTotalType.ptTete, ref vPlaceCurseur);

        if (((FType == TMoteurType.mLigne) && (GetmrReport().PositionTotalColonne == mrConstante.TPositionTotalType.ptTete))
          || ((FType == TMoteurType.mColonne) && (GetmrReport().PositionTotalLigne == mrConstante.TPositionTotalType.ptTete)))
        {
          vPlaceCurseur = PlacerValeurDimensionTotal(aTableau, aNbreIndicateur, vPlaceCurseur, aDecalageLibelleColonne, aDecalageIndicateurAmont);
        }

        for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
        {
          vPlaceCurseur = FmrGroupeList[aIndex].PlacerValeurDimension(aTableau, aNbreIndicateur, vPlaceCurseur, aDecalageLibelleColonne, aDecalageIndicateurAmont);
        }

        if (((FType == TMoteurType.mLigne) && (GetmrReport().PositionTotalColonne == mrConstante.TPositionTotalType.ptPied))
          || ((FType == TMoteurType.mColonne) && (GetmrReport().PositionTotalLigne == mrConstante.TPositionTotalType.ptPied)))
        {
          vPlaceCurseur = PlacerValeurDimensionTotal(aTableau, aNbreIndicateur, vPlaceCurseur, aDecalageLibelleColonne, aDecalageIndicateurAmont);
        }

        PlacerLibelleSparkline(aTableau, aDecalageLibelleColonne, aIsAjouterSparklineEnTete, aIsAjouterSparklineEnPied, mrConstante.TPositionTotalType.ptPied, ref vPlaceCurseur);
      }
    }

    /// <summary>
    /// Writes the sparkline label across every dimension cell of one line. A head label goes at
    /// cursor - 1 and leaves the cursor as it was; a foot label goes at the cursor and moves it on
    /// by one.
    /// </summary>
    private void PlacerLibelleSparkline(TmrTableauSimple aTableau, int aDecalageLibelleColonne, bool aIsAjouterSparklineEnTete, bool aIsAjouterSparklineEnPied, mrConstante.TPositionTotalType aPosition, ref int aPlaceCurseur)
    {
      int i;
      if (((aPosition == mrConstante.TPositionTotalType.ptTete) && aIsAjouterSparklineEnTete)
        || ((aPosition == mrConstante.TPositionTotalType.ptPied) && aIsAjouterSparklineEnPied))
      {
        switch (FType)
        {
          case TMoteurType.mLigne:
            // Row engine follows the report's column sparkline position and writes along a row;
            // the column engine follows the row sparkline position and writes down a column.
            if (GetmrReport().SparklinePositionColonne == aPosition)
            {
              if (aPosition == mrConstante.TPositionTotalType.ptTete)
                aPlaceCurseur = aPlaceCurseur - 1;
              for (i = 0; i <= FCountDimensionLigne - 1; i++)
              {
                aTableau.Alimenter(aPlaceCurseur, i, mrResourceString.Units.mrResourceString.rs_Sparklines, mrFormatCellule.TDispositionCelluleType.rnpLigneTotal, null, null, GetmrReport().AlignementIndicateurTableau, true);
              }
              aPlaceCurseur = aPlaceCurseur + 1;
            }
            break;
          case TMoteurType.mColonne:
            if (GetmrReport().SparklinePositionLigne == aPosition)
            {
              if (aPosition == mrConstante.TPositionTotalType.ptTete)
                aPlaceCurseur = aPlaceCurseur - 1;
              for (i = 0; i <= FCountDimensionColonne - 1; i++)
              {
                aTableau.Alimenter(aDecalageLibelleColonne + i, aPlaceCurseur, mrResourceString.Units.mrResourceString.rs_Sparklines, mrFormatCellule.TDispositionCelluleType.rnpColonneTotal, null, null, GetmrReport().AlignementIndicateurTableau, true);
              }
              aPlaceCurseur = aPlaceCurseur + 1;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Writes total labels and returns the advanced cursor: aNbreIndicateur lines per enabled
    /// aggregation. E.g. 2 aggregations and 3 indicators move the cursor by 6.
    /// </summary>
    public int PlacerValeurDimensionTotal(TmrTableauSimple aTableau, int aNbreIndicateur, int aPlaceCurseur, int aDecalageLibelleColonne, int aDecalageIndicateurAmont)
    {
      int i;
      int vIndic;
      int vPlaceCurseur = aPlaceCurseur;
      mrConstante.TAgregationType aAgreg;
      switch (FType)
      {
        case TMoteurType.mLigne:
          for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
          {
            if (GetmrReport().get_TotalColonneArray(aAgreg))
            {
              for (vIndic = 0; vIndic <= aNbreIndicateur - 1; vIndic++)
              {
                // The label fills dimension cells from the first one up to and including the first
                // visible field, then stops. E.g. [hidden, visible, visible] writes at offsets 0
                // and 1; with no visible field, every cell gets the label.
                for (i = 0; i <= FCountDimensionLigne - 1; i++)
                {
                  aTableau.Alimenter(vPlaceCurseur, i + aDecalageIndicateurAmont, GetmrReport().NomTotalI18N(aAgreg), mrFormatCellule.TDispositionCelluleType.rnpLigneTotal, null, null, GetmrReport().AlignementIndicateurTableau, true);
                  if (FmrChampDimensionList[i].IsVisible)
                    break;
                }
                vPlaceCurseur++;
              }
            }
          }
          break;
        case TMoteurType.mColonne:
          for (aAgreg = mrConstante.TAgregationType.aSomme; aAgreg <= mrConstante.TAgregationType.aDefaut; aAgreg++)
          {
            if (GetmrReport().get_TotalLigneArray(aAgreg))
            {
              for (vIndic = 0; vIndic <= aNbreIndicateur - 1; vIndic++)
              {
                // Same rule on the column axis, reading fields from FCountDimensionLigne onward.
                for (i = 0; i <= FCountDimensionColonne - 1; i++)
                {
                  aTableau.Alimenter(aDecalageLibelleColonne + i + aDecalageIndicateurAmont, vPlaceCurseur, GetmrReport().NomTotalI18N(aAgreg), mrFormatCellule.TDispositionCelluleType.rnpColonneTotal, null, null, GetmrReport().AlignementIndicateurTableau, true);
                  if (FmrChampDimensionList[i + FCountDimensionLigne].IsVisible)
                    break;
                }
                vPlaceCurseur++;
              }
            }
          }
          break;
      }
      return vPlaceCurseur;
    }

    /// <summary>
    /// Creates the shared cross total on first use and computes it. A call on an existing record
    /// recomputes only when aIsForcerCalcul is set.
    /// </summary>
    public void CalculerTotalCroise(mrConstante.TAgregationType aAgreg, mrChampReport.TmrChampReport aChpIndic, bool aIsForcerCalcul, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
    {
      int i;
      if (aIsForcerCalcul || (FmrTotalCroiseArray[(int)aAgreg - 1] == null))
      {
        if (FmrTotalCroiseArray[(int)aAgreg - 1] == null)
        {
          // The new record is shared with the sibling and registered in the report's subtotal
          // list, which Demarrer empties before a podium rebuild.
          FmrTotalCroiseArray[(int)aAgreg - 1] = new TmrEnregistrement(GetCountChamp(), GetmrReport().mrEnregistrementSousTotauxList, FmrReport);
          GetmrMoteurFrere().FmrTotalCroiseArray[(int)aAgreg - 1] = FmrTotalCroiseArray[(int)aAgreg - 1];
          GetmrReport().mrEnregistrementSousTotauxList.Add(FmrTotalCroiseArray[(int)aAgreg - 1]);

          // Every dimension holds cAll, marking a total over both axes; ConvertirPourcent's
          // template matching relies on this.
          for (i = 0; i <= FmrChampDimensionList.Count - 1; i++)
          {
            FmrTotalCroiseArray[(int)aAgreg - 1][i] = mrConstante.Units.mrConstante.cAll;
            FmrTotalCroiseArray[(int)aAgreg - 1].set_ValeurBis(i, mrConstante.Units.mrConstante.cAll);
          }

          // Break fields keep the current break values, so the total belongs to the current break
          // section.
          for (i = 0; i <= FmrChampRuptureList.Count - 1; i++)
          {
            FmrTotalCroiseArray[(int)aAgreg - 1][FmrChampRuptureList[i].PlaceDansRequete] = FmrChampRuptureList[i].GetValeurTexte(null);
            FmrTotalCroiseArray[(int)aAgreg - 1].set_ValeurBis(FmrChampRuptureList[i].PlaceDansRequete, FmrChampRuptureList[i].GetValeurTexte(null));
          }
        }

        // Totals over all groups and records of this engine for aAgreg, with the display flag
        // taken from GetIsTotalCroiseAAfficher.
        Calculer(FmrTotalCroiseArray[(int)aAgreg - 1], FmrChampIndicateurList, FmrGroupeList, FmrEnregistrementList, false, aChpIndic, aAgreg, GetIsTotalCroiseAAfficher(aAgreg), true, aIsForcerCalcul, aIsForcerCalcul, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
      }
    }

    /// <summary>
    /// With a dimension field, every group adds its entries; without one, only the first group is
    /// asked, and an engine with no groups adds nothing.
    /// </summary>
    protected internal override void AddPremierEnregistrementList(TmrIndexList aIndexList, mrChampReport.TmrChampReport aChpDimension, int aCountIndicateur, int aIndexIndic, int aDecalage)
    {
      int aIndex;
      if (aChpDimension != null)
      {
        for (aIndex = 0; aIndex <= FmrGroupeList.Count - 1; aIndex++)
        {
          FmrGroupeList[aIndex].AddPremierEnregistrementList(aIndexList, aChpDimension, aCountIndicateur, aIndexIndic, aDecalage);
        }
      }
      else if (FmrGroupeList.Count > 0)
      {
        FmrGroupeList[0].AddPremierEnregistrementList(aIndexList, aChpDimension, aCountIndicateur, aIndexIndic, aDecalage);
      }
    }

    public int CountDimensionLigne
    {
      get
      {
        return FCountDimensionLigne;
      }
      set
      {
        FCountDimensionLigne = value;
      }
    }
    
    public int CountDimensionColonne
    {
      get
      {
        return FCountDimensionColonne;
      }
      set
      {
        FCountDimensionColonne = value;
      }
    }
    
    public TmrEnregistrementList mrEnregistrementList
    {
      get
      {
        return FmrEnregistrementList;
      }
      set
      {
        FmrEnregistrementList = value;
      }
    }
    
    public mrChampReport.TmrChampReportList mrChampIndicateurList
    {
      get
      {
        return FmrChampIndicateurList;
      }
      set
      {
        FmrChampIndicateurList = value;
      }
    }
    
    public mrChampReport.TmrChampReportList mrChampRuptureList
    {
      get
      {
        return FmrChampRuptureList;
      }
      set
      {
        FmrChampRuptureList = value;
      }
    }
    
    /// <summary>
    /// Read-only view of GetIsVide.
    /// </summary>
    public bool IsVide
    {
      get
      {
        return GetIsVide();
      }
    }

    public TmrGroupeList mrGroupeList
    {
      get
      {
        return FmrGroupeList;
      }
      set
      {
        FmrGroupeList = value;
      }
    }
    
    /// <summary>
    /// Liberer frees the list held here at that time.
    /// </summary>
    public mrChampReport.TmrChampReportList mrChampDimensionList
    {
      get
      {
        return FmrChampDimensionList;
      }
      set
      {
        FmrChampDimensionList = value;
      }
    }

    public int CountDimensionLigneVisible
    {
      get
      {
        return FCountDimensionLigneVisible;
      }
      set
      {
        FCountDimensionLigneVisible = value;
      }
    }
    
    public int CountDimensionColonneVisible
    {
      get
      {
        return FCountDimensionColonneVisible;
      }
      set
      {
        FCountDimensionColonneVisible = value;
      }
    }

    /// <summary>
    /// Runs the static initialiser of mrMoteurDimension.Units.mrMoteurDimension before this class
    /// is first used.
    /// </summary>
    static TmrMoteurDimension()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
    }

    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class MoteurDimensionFactory : TmrGroupe.GroupeClassRef
    {
      /// <summary>
      /// Hides the base Instance with the engine factory created in the static constructor.
      /// </summary>
      public static new MoteurDimensionFactory Instance => moteurDimensionFactory;
      public static MoteurDimensionFactory moteurDimensionFactory;

      public MoteurDimensionFactory() : base()
      {
        FInstanceTypeHandle = typeof(TmrMoteurDimension).TypeHandle;
        FClassParent = TmrGroupe.GroupeClassRef.groupeFactory;
      }
      
      /// <summary>
      /// Creates the single factory instance, then forces TmrMoteurDimension's static
      /// initialisation.
      /// </summary>
      static MoteurDimensionFactory()
      {
        moteurDimensionFactory = new MoteurDimensionFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrMoteurDimension).TypeHandle);
      }

      /// <summary>
      /// Builds an engine for the given owner, axis type and selected fields.
      /// </summary>
      public override object CreateInstance(mrOwnerFiltre.TmrOwnerFiltre aOwner, TMoteurType aType, mrChampReport.TmrChampReportList aChpSelectList)
      {
        return new TmrMoteurDimension(aOwner, aType, aChpSelectList);
      }
    }
  }
}
