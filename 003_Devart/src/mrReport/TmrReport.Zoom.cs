/*
 * Drills down from cells selected in a rendered report into filtered detail reports, and holds a
 * few small helpers for total labels and connections. Zoom can reload the report from the active
 * cell's comment, and it can refresh stale data. It then rebuilds the report's simple tables
 * through CreerReport and maps each selected cell to a record in one of those tables.
 * ClassZoom_RajouterFiltreZoom turns each such record into filters under fresh OR groups in the
 * target report's Where and Having trees. A master report does this instead for every detail
 * report found on its detail sheets, first copying its own filters into each one. The static
 * Class* methods receive the metaclass through Self, and the instance methods forward to them.
 */
namespace mrReport
{
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using mrResourceString;
  using mrConstante;
  using mrFiltre;
  using mrFormatCellule;
  using mrMoteurDimension;
  using mrProjetWeb;
  using mrProjet;
  using mrModele;
  using mrConnexion;
  using mrFiltreReport;
  using mrCommun;
  using mrReport;
  using mrTable;

  public partial class TmrReport : mrModele.TmrOwnerFormule
  {
    private TmrReport.TmrReportFactory Self
    {
      // Resolves the runtime metaclass of this instance, which every static Class* method takes as
      // its first argument.
      get { return Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReport.TmrReportFactory; }
    }

    public void Zoom(TmrTableur aTableur, bool aIsChargerReport)
    {
      string aTexteCommentaire = default, lConfigurationZoom = default;
      int vI;
      TmrRange lSelection;
      bool lPb;
      TmrFeuille lFeuilleEC;
      TmrTableauSimple[] lTableauSimpleArray;
      // When asked to load, the report definition is read from the comment of the active cell, so
      // that cell must belong to a report.
      if (aIsChargerReport)
      {
        aTexteCommentaire = aTableur.GetCelluleActiveCommentaire();
        // An empty comment means the active cell is outside any report, and this path ends the
        // whole application with its main form hidden.
        if (string.IsNullOrEmpty(aTexteCommentaire))
        {
          ClassMessageErreur(Self, mrResourceString.Units.mrResourceString.rs_CelluleActiveHorsReport, "", true);
          Elrevia.Vcl.Units.Forms.Application.ShowMainForm = false;
          Elrevia.Vcl.Units.Forms.Application.Terminate();
          return;
        }
        // A failed load returns quietly here, before the try block, so the global record list is
        // not released on this path.
        if (!ChargerViaCommentaire(aTableur, aTexteCommentaire, true, false, null, null, null))
          return;
        lConfigurationZoom = mrReport.Units.mrReport.GetConfigurationZoom(aTexteCommentaire);
        // The date-staleness check runs only when the model is in loading mode, and a zero date in
        // the comment is treated as no date recorded.
        if (FmrModele != null && FmrModele.IsChargement)
        {
          TDateTime lDateDernierETL = mrReport.Units.mrReport.GetDateDernierETL(aTexteCommentaire);
          if (lDateDernierETL != (TDateTime) 0.0 && lDateDernierETL != FmrModele.DateDernierETL
            && mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_DonneeObsolete, TMsgDlgType.mtConfirmation,
              (TMsgDlgButtons) ((1 << (int) TMsgDlgBtn.mbYes) | (1 << (int) TMsgDlgBtn.mbNo)), 0) == Elrevia.Vcl.Units.Controls.mrYes)
          {
            // On a Yes answer, the selected reports are refreshed through the owning project, and
            // the sheet is unfrozen and frozen again.
            TStringList lReportSelected = new TStringList();
            aTableur.GetAdresseReportSelected(lReportSelected);
            ClassMAJReportList(Self, aTableur, (TmrProjet) Elrevia.Vcl.TComponentHelper.get_Owner(this), lReportSelected, false, null);
            lReportSelected.Free();
            aTableur.Defiger();
            aTableur.Figer();
          }
        }
      }
      RecupererValeur(aTableur);
      try
      {
        try
        {
          // Builds the simple tables used to map cell offsets to records; a build error shows its
          // message and returns, but the outer finally still releases the global record list.
          lTableauSimpleArray = CreerReport(false);
        }
        catch (System.Exception E)
        {
          ClassMessageErreur(Self, E.Message, "", true);
          return;
        }
        // A master report sends filters to each detail report on its detail sheets, while a plain
        // report filters itself or each of its sub-reports.
        if (FIsMaitre)
          ClassZoom_MaitreDetail(Self, aTableur, this, lTableauSimpleArray, aTexteCommentaire);
        else
        {
          lPb = false;
          lSelection = aTableur.GetSelection();
          try
          {
            // In multi-report mode every sub-report is processed even after a failure, and each
            // failing sub-report shows the error and requests termination again.
            if (FIsMultiReport)
              for (vI = 0; vI <= FmrSousReportList.Count - 1; vI++)
              {
                if (!ClassZoom_RajouterFiltreZoom(Self, aTableur, this, FmrSousReportList[vI], aTexteCommentaire, lSelection, lTableauSimpleArray))
                {
                  lPb = true;
                  ClassMessageErreur(Self, mrResourceString.Units.mrResourceString.rs_SelectionInsuffisantePourZoom, "", true);
                  Elrevia.Vcl.Units.Forms.Application.ShowMainForm = false;
                  Elrevia.Vcl.Units.Forms.Application.Terminate();
                }
              }
            else if (!ClassZoom_RajouterFiltreZoom(Self, aTableur, this, this, aTexteCommentaire, lSelection, lTableauSimpleArray))
            {
              lPb = true;
              ClassMessageErreur(Self, mrResourceString.Units.mrResourceString.rs_SelectionInsuffisantePourZoom, "", true);
              Elrevia.Vcl.Units.Forms.Application.ShowMainForm = false;
              Elrevia.Vcl.Units.Forms.Application.Terminate();
            }
          }
          finally
          {
            // The selection is released even when filter building throws.
            lSelection.Liberer();
          }
          lFeuilleEC = aTableur.GetFeuilleEC();
          try
          {
            // The zoom configuration is recomputed and written only when every report accepted the
            // selection.
            if (!(lPb))
              lConfigurationZoom = Zoom_Classique(lConfigurationZoom);
            try
            {
              if (!(lPb) && !string.IsNullOrEmpty(lConfigurationZoom))
                aTableur.EcrireConfigurationZoom(!GetIsChpRuptureFeuille(), lFeuilleEC, lConfigurationZoom, aTexteCommentaire, FIsReduireCommentaire);
            }
            catch (System.Exception ex_1)
            {
              // A failure while writing the configuration is only displayed, so the finally below
              // still releases the current sheet.
              mrCommun.Units.mrCommun.mrShowMessageTest(ex_1.Message);
            }
          }
          finally
          {
            lFeuilleEC.Liberer();
          }
        }
      }
      finally
      {
        // Every exit from the try above, including the early return after a CreerReport error,
        // drops the global record list and clears the field.
        if (FmrGlobaleEnregistrementList != null)
        {
          FmrGlobaleEnregistrementList.Liberer();
          FmrGlobaleEnregistrementList = null;
        }
      }
    }
    
    public string Zoom_Classique(string aConfigZoom)
    {
      string lConfigurationZoom = default;
      return lConfigurationZoom;
    }
    
    public static void ClassZoom_MaitreDetail
    (
      TmrReport.TmrReportFactory Self, TmrTableur aTableur, TmrReport aReportMaitre, TmrTableauSimple[] aTableauSimpleArray, string aTexteCommentaireMaitre
    )
    {
      // The lists are created before the try, and the objects initialised to null are released
      // conditionally in the finally.
      TmrReport lReportDetail = null;
      int vI;
      TStringList lCommentaire;
      TmrRangeList lRangeList;
      int vJ;
      TmrFeuille lFeuilleEC = null;
      TmrFeuille lFeuille;
      TStringList lReportAMaj, lCellule;
      TmrRange lSelection = null;
      lCommentaire = new TStringList();
      mrReport.Units.mrReport.InitialiserSLCommentaire(lCommentaire);
      lReportAMaj = new TStringList();
      lCellule = new TStringList();
      try
      {
        mrReport.Units.mrReport.InitialiserSLReportAMaj(lReportAMaj);
        // A single detail report object is reused for every detail cell and reset with Vider(true)
        // before each one. It is owned by the master's owner and released at the end.
        lReportDetail = new TmrReport(Elrevia.Vcl.TComponentHelper.get_Owner(aReportMaitre));
        lFeuilleEC = aTableur.GetFeuilleEC();
        lSelection = aTableur.GetSelection();
        // A detail sheet name that cannot be found raises an exception, which aborts the remaining
        // sheets and propagates to the caller.
        for (vI = 0; vI <= aReportMaitre.NomFeuilleDetailList.Count - 1; vI++)
        {
          lFeuille = aTableur.GetFeuille(aReportMaitre.NomFeuilleDetailList.get_Strings(vI));
          lRangeList = new TmrRangeList();
          if (lFeuille == null)
            throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FeuilleDetailNonRetrouvee, (new System.Object[]{aReportMaitre.NomFeuilleDetailList.get_Strings(vI)})));
          try
          {
            // The sheet is activated and selected before its report addresses are read.
            aTableur.ActiverFeuille(lFeuille);
            aTableur.SelectionnerFeuille(lFeuille);
            lReportAMaj.Clear();
            aTableur.GetAdresseReportDUneFeuille(lReportAMaj, lFeuille);
            // A detail sheet with no report ends the whole method, so later detail sheets are not
            // processed; the finally blocks still release everything.
            if (lReportAMaj.Count == 0)
              return;
            // Only the first report entry of the sheet is used; its value is a comma-separated
            // list of cell addresses, and each address becomes a range.
            lCellule.CommaText = lReportAMaj.get_ValueFromIndex(0);
            for (vJ = 0; vJ <= lCellule.Count - 1; vJ++)
              lRangeList.Add(lFeuille.GetRange(lCellule.get_Strings(vJ)));
            for (vJ = 0; vJ <= lRangeList.Count - 1; vJ++)
            {
              lCommentaire.DelimitedText = mrReport.Units.mrReport.NettoyerCommentaire(lRangeList[vJ].GetCommentaire(), false, false);
              // Cells carrying the master's own comment are skipped, and only comments whose
              // IsDetail key parses as true are loaded.
              if (!mrReport.Units.mrReport.IsCommentaireIdentique(aTexteCommentaireMaitre, lCommentaire.DelimitedText))
              {
                lReportDetail.Vider(true);
                if (!string.IsNullOrEmpty(lCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsDetail)) && Elrevia.Vcl.Units.SysUtils.StrToBoolDef(lCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsDetail), false, false))
                {
                  lReportDetail.ChargerViaCommentaire(aTableur, lCommentaire.DelimitedText, false, false, null, null, null);
                  // The loaded report must be a detail and must share the master's model object,
                  // otherwise the cell is ignored.
                  if (lReportDetail.IsDetail && object.Equals(lReportDetail.mrModele, aReportMaitre.mrModele))
                  {
                    // The master's filters are copied in first, so the zoom filters added next
                    // narrow the master's own criteria.
                    ClassInitialiserFiltreDetail(Self, aReportMaitre, lReportDetail);
                    if (!ClassZoom_RajouterFiltreZoom(Self, aTableur, aReportMaitre, lReportDetail, aTexteCommentaireMaitre, lSelection, aTableauSimpleArray))
                    {
                      // On an unusable selection, the sheet that was current at the start is
                      // reactivated before the error is shown and the method returns.
                      aTableur.ActiverFeuille(lFeuilleEC);
                      ClassMessageErreur(Self, mrResourceString.Units.mrResourceString.rs_SelectionInsuffisantePourZoom, "", true);
                      return;
                    }
                    // The detail report is executed into the range that holds its comment.
                    lReportDetail.Executer(aTableur, lRangeList[vJ], true, true);
                  }
                }
              }
            }
          }
          finally
          {
            if (lFeuille != null)
              lFeuille.Liberer();
            lRangeList.Liberer();
          }
        }
      }
      finally
      {
        lReportAMaj.Free();
        lCellule.Free();
        lCommentaire.Free();
        if (lSelection != null)
          lSelection.Liberer();
        if (lFeuilleEC != null)
          lFeuilleEC.Liberer();
        if (lReportDetail != null)
          lReportDetail.Liberer();
      }
    }
    
    public static bool ClassZoom_RajouterFiltreZoom
    (
      TmrReport.TmrReportFactory Self, TmrTableur aTableur, TmrReport aReportMaitre, TmrReport aReportDetail, string aTexteCommentaire, TmrRange aSelection, TmrTableauSimple[] aTableauSimpleArray
    )
    {
      TmrRange lCellule;
      TmrRangeList vRangeList;
      int vJ;
      bool lCelluleNonCommentaireReportDetailValide = default;
      TmrFiltreReportGroupe lFiltreRacineWhere, lFiltreRacineHaving;
      // Two OR groups are created, one under each of the Where and Having roots. Each matching
      // cell adds its own sub-group inside them, so a row passes if it matches any selected cell.
      lFiltreRacineWhere = ClassCreerNouveauFiltreRacine(Self, aReportDetail, true);
      lFiltreRacineHaving = ClassCreerNouveauFiltreRacine(Self, aReportDetail, false);
      vRangeList = aSelection.DecouperRange();
      try
      {
        for (vJ = 0; vJ <= vRangeList.Count - 1; vJ++)
        {
          // For each piece of the split selection, the cell holding the report comment is found,
          // and only pieces whose comment equals the given one are used.
          lCellule = aTableur.GetCelluleCommentaire(vRangeList[vJ]);
          try
          {
            if (lCellule != null)
              if (mrReport.Units.mrReport.IsCommentaireIdentique(aTexteCommentaire, lCellule.GetCommentaire()))
              {
                // Offsets are measured from the comment cell, and the +1 and -1 cancel out. A
                // piece in column 7 with the comment cell in column 3 gives posX 4.
                lCelluleNonCommentaireReportDetailValide = ClassZoom_RajouterFiltreZoom_Cellule(Self, aReportMaitre, aReportDetail, (vRangeList[vJ].GetIndexColonne() - lCellule.GetIndexColonne() + 1) - 1, (vRangeList[vJ].GetIndexLigne() - lCellule.GetIndexLigne() + 1) - 1, lFiltreRacineWhere, lFiltreRacineHaving, aTableauSimpleArray, aTexteCommentaire);
              }
          }
          finally
          {
            if (lCellule != null)
              lCellule.Liberer();
          }
        }
      }
      finally
      {
        vRangeList.Liberer();
      }
      // Both filter trees are updated once, after all cells have added their groups.
      aReportDetail.mrFiltreWhere.MAJ(true);
      aReportDetail.mrFiltreHaving.MAJ(true);
      // The flag holds whatever the last matching cell produced. Non-matching pieces leave it
      // unchanged, and with no match at all it stays false.
      return lCelluleNonCommentaireReportDetailValide;
    }
    
    public static bool ClassZoom_RajouterFiltreZoom_Cellule
    (
      TmrReport.TmrReportFactory Self, TmrReport aReportMaitre, TmrReport aReportDetail, int posX, int posY, TmrFiltreReportGroupe aFiltreRacineWhere, TmrFiltreReportGroupe aFiltreRacineHaving, TmrTableauSimple[] aTableauSimpleArray, string aTexteCommentaire
    )
    {
      TmrTableauSimple lTableauSimple;
      TmrFiltreReportGroupe lFiltreGroupeWhere, lFiltreGroupeHaving;
      TmrEnregistrement lEnregistrement;
      bool RET_VAL = default;
      // The Where and Having groups are attached to the roots before the bounds are checked, so a
      // rejected cell still leaves its two groups in the trees.
      lFiltreGroupeWhere = new TmrFiltreReportGroupe(aReportDetail, aFiltreRacineWhere,
       aReportDetail.mrFiltreWhere.NouveauNomGroupe());
      aFiltreRacineWhere.mrFiltreList.Add(lFiltreGroupeWhere);
      lFiltreGroupeHaving = new TmrFiltreReportGroupe(aReportDetail, aFiltreRacineHaving,
       aReportDetail.mrFiltreHaving.NouveauNomGroupe());
      aFiltreRacineHaving.mrFiltreList.Add(lFiltreGroupeHaving);
      // The table is chosen from the rupture values stored in the comment, and no matching table
      // is an error.
      lTableauSimple = aReportMaitre.Zoom_RetrouverTableauSimple(aTableauSimpleArray, aTexteCommentaire);
      if (lTableauSimple == null)
        throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ImpRetrouverReportDeSelection);
      // Header sizes shift the offsets into table coordinates. With a header height of 2 and posY
      // 3, row 5 is used and accepted while it is not greater than GetHauteur(false). Columns are
      // checked the same way.
      if (lTableauSimple.GetHauteurColonne(true) + posY > lTableauSimple.GetHauteur(false))
        RET_VAL = false;
      else
      {
        if (lTableauSimple.GetLargeurLigne(true) + posX > lTableauSimple.GetLargeur(false))
          RET_VAL = false;
        else
        {
          // An empty cell, or a cell with no record, rejects the selection without adding any
          // filter.
          if (lTableauSimple[lTableauSimple.GetHauteurColonne(true) + posY, lTableauSimple.GetLargeurLigne(true) + posX] != null)
          {
            lEnregistrement = lTableauSimple[lTableauSimple.GetHauteurColonne(true) + posY, lTableauSimple.GetLargeurLigne(true) + posX].mrEnregistrement;
            RET_VAL = lEnregistrement != null;
            if (RET_VAL)
              ClassZoom_CreerFiltre(Self, lEnregistrement, aReportMaitre, aReportDetail, lFiltreGroupeWhere, lFiltreGroupeHaving);
          }
          else
            RET_VAL = false;
        }
      }
      return RET_VAL;
    }
    
    public static void ClassZoom_CreerFiltre
    (
      TmrReport.TmrReportFactory Self, TmrEnregistrement aEnregistrement, TmrReport aReportMaitre, TmrReport aReportDetail, TmrFiltreGroupe aGroupeParentWhere, TmrFiltreGroupe aGroupeParentHaving
    )
    {
      // The shared arguments are packed once and passed by reference to AddDimensionFilter for
      // every field.
      RecordHolder lRecord = new RecordHolder();
      lRecord.aGroupeParentHaving = aGroupeParentHaving;
      lRecord.aGroupeParentWhere = aGroupeParentWhere;
      lRecord.aReportDetail = aReportDetail;
      lRecord.aEnregistrement = aEnregistrement;
      int vI, vJ, vK;
      switch (aReportMaitre.EtatType)
      {
        // Table and chart reports filter on the checked row fields and then on the checked column
        // fields.
        case mrConstante.TReportType.etTableau:
        case mrConstante.TReportType.etGraphique:
          for (vJ = 0; vJ <= aReportMaitre.mrChampLigneList.Count - 1; vJ++)
            if (aReportMaitre.mrChampLigneList[vJ].IsChecked)
              AddDimensionFilter(ref lRecord, aReportMaitre.mrChampLigneList[vJ]);
          for (vK = 0; vK <= aReportMaitre.mrChampColonneList.Count - 1; vK++)
            if (aReportMaitre.mrChampColonneList[vK].IsChecked)
              AddDimensionFilter(ref lRecord, aReportMaitre.mrChampColonneList[vK]);
          break;
        case mrConstante.TReportType.etListing:
          // Listing reports filter only on checked, non-aggregated fields whose calculation type
          // is none or database.
          for (vI = 0; vI <= aReportMaitre.mrChampListingList.Count - 1; vI++)
            if (aReportMaitre.mrChampListingList[vI].IsChecked && aReportMaitre.mrChampListingList[vI].Agregation == mrConstante.TAgregationType.aAucune)
              switch (aReportMaitre.mrChampListingList[vI].CalculType)
              {
                case mrConstante.TCalculType.cAucun:
                case mrConstante.TCalculType.cBDD:
                  AddDimensionFilter(ref lRecord, aReportMaitre.mrChampListingList[vI]);
                  break;
                default:
                  break;
              }
          break;
        // Pie reports filter on the checked row fields only, and other report types add no axis
        // filters.
        case mrConstante.TReportType.etCamembert:
          for (vJ = 0; vJ <= aReportMaitre.mrChampLigneList.Count - 1; vJ++)
            if (aReportMaitre.mrChampLigneList[vJ].IsChecked)
              AddDimensionFilter(ref lRecord, aReportMaitre.mrChampLigneList[vJ]);
          break;
        default:
          break;
      }
      // Checked rupture fields are added for every report type, after the axis fields.
      for (vI = 0; vI <= aReportMaitre.mrChampRuptureList.Count - 1; vI++)
        if (aReportMaitre.mrChampRuptureList[vI].IsChecked)
          AddDimensionFilter(ref lRecord, aReportMaitre.mrChampRuptureList[vI]);
    }
    
    public TmrTableauSimple Zoom_RetrouverTableauSimple(TmrTableauSimple[] aTableauSimpleArray, string aCommentaire)
    {
      int vI;
      int vJ;
      bool vContinuer;
      TmrTableauSimple RET_VAL = default;
      TStringList lCommentaire = new TStringList();
      mrReport.Units.mrReport.InitialiserSLCommentaire(lCommentaire);
      TStringList lValeurRuptureList = new TStringList();
      // Matching is needed only when there are several tables, since with exactly one table it is
      // returned directly.
      if ((aTableauSimpleArray != null ? aTableauSimpleArray.Length : 0) > 1)
      {
        lCommentaire.DelimitedText = aCommentaire;
        // The comment's rupture values are comma-separated and are assigned in order to the
        // checked rupture fields. With values "A,B", the first checked field gets A and the second
        // gets B. This changes the fields' stored values.
        lValeurRuptureList.CommaText = lCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurRupture);
        vJ = 0;
        for (vI = 0; vI <= FmrChampRuptureList.Count - 1; vI++)
          if (FmrChampRuptureList[vI].IsChecked)
          {
            FmrChampRuptureList[vI].SetValeurTexte(lValeurRuptureList.get_Strings(vJ));
            vJ++;
          }
        // The first table whose rupture values equal the sorted rupture fields' values at every
        // index is returned, with null compared as empty. If none matches, the result is null.
        for (vJ = 0; vJ <= (aTableauSimpleArray != null ? aTableauSimpleArray.Length : 0) - 1; vJ++)
        {
          vContinuer = true;
          for (vI = 0; vI <= FmrChampRuptureTrieeList.Count - 1; vI++)
            if ((FmrChampRuptureTrieeList[vI].ValeurTexteDirecte ?? "") != (aTableauSimpleArray[vJ].get_ValeurRupture(vI) ?? ""))
            {
              vContinuer = false;
              break;
            }
          if (vContinuer)
          {
            RET_VAL = aTableauSimpleArray[vJ];
            break;
          }
        }
      }
      else
        RET_VAL = aTableauSimpleArray[0];
      lCommentaire.Free();
      lValeurRuptureList.Free();
      return RET_VAL;
    }
    
    public void Zoom_CreerFiltre(TmrEnregistrement aEnregistrement, TmrReport aReportDetail, TmrFiltreGroupe aGroupeParentWhere, TmrFiltreGroupe aGroupeParentHaving)
    {
      // Forwards to the static version, with this report as master.
      ClassZoom_CreerFiltre(Self, aEnregistrement, this, aReportDetail, aGroupeParentWhere, aGroupeParentHaving);
    }
    
    public void InitialiserFiltreDetail(TmrReport aReportDetail)
    {
      // Forwards to the static version, with this report as master.
      ClassInitialiserFiltreDetail(Self, this, aReportDetail);
    }
    
    public TmrFiltreReportGroupe CreerNouveauFiltreRacine(bool aIsWhere)
    {
      TmrFiltreReportGroupe RET_VAL = default;
      // Forwards to the static version, with this report as the report whose root is extended.
      RET_VAL = ClassCreerNouveauFiltreRacine(Self, this, aIsWhere);
      return RET_VAL;
    }
    
    public void AjouterValeurSelectionned(string aValeur, mrConstante.TChampType aType)
    {
      // The value is converted to the current culture by the owner, which must be a TmrProjetWeb
      // for the cast to succeed.
      FValeurSelectionned.Add(((TmrProjetWeb) Elrevia.Vcl.TComponentHelper.get_Owner(this)).ConvertirToCultureCourante(aValeur, aType));
    }
    
    public static void ClassInitialiserFiltreDetail(TmrReport.TmrReportFactory Self, TmrReport aReportMaitre, TmrReport aReportDetail)
    {
      int vI;
      TmrFiltre lFiltre;
      TmrFiltreList lTmrFiltreList;
      // The detail's Where tree is replaced by a clone of the master's, owned by the detail. The
      // Having tree is emptied but kept.
      aReportDetail.mrFiltreWhere.Vider();
      aReportDetail.mrFiltreWhere.Liberer();
      aReportDetail.mrFiltreWhere = (TmrFiltreReportGroupe) aReportMaitre.mrFiltreWhere.Clone(aReportDetail);
      aReportDetail.mrFiltreHaving.Vider();
      lTmrFiltreList = new TmrFiltreList();
      aReportDetail.mrFiltreWhere.GetmrFiltreRecursifList(lTmrFiltreList, true, false);
      for (vI = 0; vI <= lTmrFiltreList.Count - 1; vI++)
      {
        lFiltre = (TmrFiltre) lTmrFiltreList[vI];
        // In single-query models, automatic-text filters that are valid for SQL get their
        // generated SQL stored as fixed text, and the automatic flag is cleared.
        if (!aReportDetail.mrModele.IsMultiRequete)
          if (lFiltre.IsTexteAutomatique)
            if (lFiltre.IsBonPourSQL(null))
            {
              lFiltre.Texte = lFiltre.SQL(null, false, 0, false, null, false);
              lFiltre.IsTexteAutomatique = false;
            }
        // List and prompt choices are switched to cValeur, and other choice types are left as they
        // are.
        switch (lFiltre.Choix)
        {
          case mrConstante.TChoixType.cListe:
          case mrConstante.TChoixType.cInvite:
            lFiltre.Choix = mrConstante.TChoixType.cValeur;
            break;
          default:
            break;
        }
      }
      lTmrFiltreList.Free();
    }
    
    public static TmrFiltreReportGroupe ClassCreerNouveauFiltreRacine(TmrReport.TmrReportFactory Self, TmrReport aReportDetail, bool aIsWhere)
    {
      TmrFiltreReportGroupe RET_VAL = default;
      TmrFiltreReportGroupe lFiltreRacine;
      TmrFiltreGroupe vGroupeParent = default;
      if (aIsWhere)
      {
        // When the root combines with OR, the old root becomes a child of a new parentless root
        // named "Racine". The zoom group is then added beside the old tree instead of inside its
        // OR.
        if (aReportDetail.mrFiltreWhere.OperateurLogique == mrConstante.TOperateurLogique.opOu)
        {
          // The old root is renamed twice: the final name comes from the new root's naming,
          // because it now lives under that root.
          aReportDetail.mrFiltreWhere.Nom = aReportDetail.mrFiltreWhere.NouveauNomGroupe();
          lFiltreRacine = new TmrFiltreReportGroupe(aReportDetail, vGroupeParent, "Racine");
          aReportDetail.mrFiltreWhere.mrGroupeParent = lFiltreRacine;
          lFiltreRacine.mrFiltreList.Add(aReportDetail.mrFiltreWhere);
          aReportDetail.mrFiltreWhere.Nom = lFiltreRacine.NouveauNomGroupe();
          aReportDetail.mrFiltreWhere = lFiltreRacine;
        }
        // The returned group is a new OR child of the current root, and the caller adds one
        // sub-group per selected cell to it.
        RET_VAL = new TmrFiltreReportGroupe(aReportDetail, aReportDetail.mrFiltreWhere, aReportDetail.mrFiltreWhere.NouveauNomGroupe());
        aReportDetail.mrFiltreWhere.mrFiltreList.Add(RET_VAL);
        RET_VAL.OperateurLogique = mrConstante.TOperateurLogique.opOu;
      }
      else
      {
        // Same wrapping as for Where, applied to the Having tree.
        if (aReportDetail.mrFiltreHaving.OperateurLogique == mrConstante.TOperateurLogique.opOu)
        {
          aReportDetail.mrFiltreHaving.Nom = aReportDetail.mrFiltreHaving.NouveauNomGroupe();
          lFiltreRacine = new TmrFiltreReportGroupe(aReportDetail, vGroupeParent, "Racine");
          aReportDetail.mrFiltreHaving.mrGroupeParent = lFiltreRacine;
          lFiltreRacine.mrFiltreList.Add(aReportDetail.mrFiltreHaving);
          aReportDetail.mrFiltreHaving.Nom = lFiltreRacine.NouveauNomGroupe();
          aReportDetail.mrFiltreHaving = lFiltreRacine;
        }
        RET_VAL = new TmrFiltreReportGroupe(aReportDetail, aReportDetail.mrFiltreHaving, aReportDetail.mrFiltreHaving.NouveauNomGroupe());
        aReportDetail.mrFiltreHaving.mrFiltreList.Add(RET_VAL);
        RET_VAL.OperateurLogique = mrConstante.TOperateurLogique.opOu;
      }
      return RET_VAL;
    }
    
    public void ExporterZoom(TmrTableur aTableur, bool aIsNouveauClasseur, string aNomFeuille)
    {
      // Output goes to a new workbook or to a new sheet in the current one, and in both cases
      // starts at B2.
      if (aIsNouveauClasseur)
        aTableur.CreerNouveauClasseur(aNomFeuille);
      else
        aTableur.CreerNouvelleFeuille(aNomFeuille);
      aTableur.ActiverFeuilleEC();
      aTableur.SelectionnerCellule("B2");
      // Listing display options are reset to their defaults before executing, so the export does
      // not inherit this report's settings.
      FIsDistinct = mrConstante.Units.mrConstante.cDefautListingIsDistinct;
      FIsAfficheLibelleListing = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleListing;
      FIsAllAAfficher = mrConstante.Units.mrConstante.cDefautIsAllAAfficher;
      FIsCreerZoneListing = mrConstante.Units.mrConstante.cDefautIsCreerZoneListing;
      FIsLienACreer = mrConstante.Units.mrConstante.cDefautIsLienACreer;
      FHasTCD = mrConstante.Units.mrConstante.cDefautHasTCD;
      // A null target range lets Executer write from the selected B2 cell.
      Executer(aTableur, null, false, true);
    }
    
    public void SiDetailViderFiltre()
    {
      // Detail filters are cleared only when the global master-detail test flag is off.
      if (!mrConstante.Units.mrConstante.GLOBAL_TEST_MAITREDETAIL && FIsDetail)
      {
        FmrFiltreWhere.Vider();
        FmrFiltreHaving.Vider();
      }
    }
    
    public string NomTotalI18N(mrConstante.TAgregationType aAgregation)
    {
      string RET_VAL = default;
      RET_VAL = mrCommun.Units.mrCommun.NomTotal(aAgregation, ((TmrProjet) Elrevia.Vcl.TComponentHelper.get_Owner(this)), ((TmrProjet) Elrevia.Vcl.TComponentHelper.get_Owner(this)).IsLangueActif, GetmrLangue());
      // Every occurrence of the field keyword is removed, case-insensitively, and the label is
      // trimmed, because a grand total names no field.
      RET_VAL = Elrevia.Vcl.Units.SysUtils.StringReplace(RET_VAL, mrConstante.Units.mrConstante.cMotCleField, "",
       (TReplaceFlags) ((1 << (int) TReplaceFlag.rfReplaceAll) | (1 << (int) TReplaceFlag.rfIgnoreCase)));
      RET_VAL = Elrevia.Vcl.Units.SysUtils.Trim(RET_VAL);
      return RET_VAL;
    }
    
    public string NomSousTotalI18N(mrConstante.TAgregationType aAgregation, string aLibelleChamp)
    {
      string RET_VAL = default;
      RET_VAL = mrCommun.Units.mrCommun.NomSousTotal(aAgregation, ((TmrProjet) Elrevia.Vcl.TComponentHelper.get_Owner(this)),
       ((TmrProjet) Elrevia.Vcl.TComponentHelper.get_Owner(this)).IsLangueActif, GetmrLangue());
      // The field keyword is replaced, case-insensitively, by the field label in every occurrence
      // before trimming.
      RET_VAL = Elrevia.Vcl.Units.SysUtils.StringReplace(RET_VAL, mrConstante.Units.mrConstante.cMotCleField, aLibelleChamp,
       (TReplaceFlags) ((1 << (int) TReplaceFlag.rfReplaceAll) | (1 << (int) TReplaceFlag.rfIgnoreCase)));
      RET_VAL = Elrevia.Vcl.Units.SysUtils.Trim(RET_VAL);
      return RET_VAL;
    }
    
    public TmrConnexion GetConnexion()
    {
      TmrConnexion RET_VAL = default;
      // Without a model there is no connection. In loading mode the project's mrConnDW is used;
      // otherwise the model's owner is cast to TmrConnexion.
      if (FmrModele == null)
        RET_VAL = null;
      else
      {
        if (FmrModele.IsChargement)
          RET_VAL = ((TmrProjet) Elrevia.Vcl.TComponentHelper.get_Owner(this)).mrConnDW;
        else
          RET_VAL = (TmrConnexion) Elrevia.Vcl.TComponentHelper.get_Owner(FmrModele);
      }
      return RET_VAL;
    }
  }
}
