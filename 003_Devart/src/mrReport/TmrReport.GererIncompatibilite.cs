/*
 * Handles report-level checks: it lists sub-reports described in a comment string list, finds a
 * field inside a named sub-report, tells which report types are conditions, adapts a loaded report
 * to the current spreadsheet target, and checks that models are set, recursing into sub-reports
 * for multi-reports. GererIncompatibilite calls QuelTableur again for each check. It clears
 * feature flags that the web target does not support and turns cell reports into table reports
 * there. On other targets it falls back from condition, chart and title types to a table,
 * reporting through the callback or ClassMessageErreur.
 */
namespace mrReport
{
  using System;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  using Elrevia.Delphi;
  using mrModele;

  [TUnitName("mrReport")]
  public partial class TmrReport : TmrOwnerFormule
  {
    #region Methodes
    /// <summary>
    /// Reads the keys cCleSousReport+"0", "1" and so on, stopping at the first missing or empty
    /// value, so an entry after a gap is never read. Returns a new list, which is empty when key 0
    /// is absent.
    /// </summary>
    [TMethod(4)]
    static public TStringList ClassChargerSousReport(TmrReport.TmrReportFactory Self, TStringList aCommentaire)
    {
      TStringList result = null;
      TStringList l_slCommentaire = null;
      int l_i = 0;
      
      result = new TStringList();
      l_i = 0;
      while (!string.IsNullOrEmpty(aCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousReport+SysUtils.IntToStr(l_i))))
      {
        l_slCommentaire = new TStringList();
        // Each sub-report value holds name:value pairs, so the colon must be set as the separator
        // before CommaText is parsed.
        l_slCommentaire.NameValueSeparator = ((char)(':'));
        // Replaces the "#10" markers in the stored value with real newlines before the comma text
        // is split.
        l_slCommentaire.CommaText = SysUtils.StringReplace(aCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousReport+SysUtils.IntToStr(l_i)), "#10", "\n", (TReplaceFlags)(1));
        // Each line is a leading space, the name, then the project and the model value run through
        // ExtraireNomModele, set in parentheses after a dash.
        result.Add(" "+l_slCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNom)+" ("+l_slCommentaire.get_Values(mrConstante.Units.mrConstante.cCleProjet)+" - "+mrCommun.Units.mrCommun.ExtraireNomModele(l_slCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele))+")");
        l_i= l_i+1;
      // The temporary list is freed on every pass; only the built strings are kept in result.
      l_slCommentaire.Free();
      }
    return result;
    }
    
    /// <summary>
    /// Throws when no sub-report has that name; in that case aVisuelTable is left unassigned.
    /// Otherwise the field is looked up by its SQL name in the sub-report's listing fields.
    /// </summary>
    public mrChamp.TmrChamp RetrouverChamp(string aNomReport, string aNomChamp, out mrVisuelTable.TmrVisuelTable aVisuelTable)
    {
      mrChamp.TmrChamp result = null;
      TmrReport one = null;
      
      one = FmrSousReportList.GetByNom(aNomReport, null);
      if (one == null)
      {
        throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportIntrouvable, new System.Object[] {aNomReport}));
      }
      
      aVisuelTable = one.mrVisuelTable;
      result = one.mrChampListingList.GetByNomSQL(aNomChamp, true, false);
      return result;
      
    }
    
    /// <summary>
    /// True only for the four types zone libre, zone champ, combo box and liste; every other type
    /// gives false.
    /// </summary>
    public bool GetIsCondition()
    {
      bool result = false;
      int T12 = 0;
      
      switch (FEtatType)
      {
        case mrConstante.TReportType.etZoneLibre:  case mrConstante.TReportType.etZoneChamp:  case mrConstante.TReportType.etComboBox:  case mrConstante.TReportType.etListe: 
          T12 = 1;
          break;
        default: 
          T12 = 0;
          break;
      } // case
      result = T12!=0;
      return result;
    }
    
    public string GererIncompatibilite(TStringList aslCommentaire, mrComponent.TGererErreurChargement aGererErreurChargement)
    {
      // Collects one "- message\r\n" line for each feature switched off on the web target; it
      // stays empty when nothing changes.
      string result = "";
      DrillHolder l_drill = new DrillHolder();
      
      // The default chart type is applied only when a comment list is passed and it has no
      // chart-type key; a null list keeps FTypeGraphique.
      if ((aslCommentaire != null)&&(string.IsNullOrEmpty(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypeGraphique))))
      {
        if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
        {
          
          FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphiqueWeb;
        }
        else
        {
          
          FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphique;
        }
        
      }
      
      // Feature stripping runs when there is no callback, or for listing reports even when there
      // is one.
      if ((aGererErreurChargement == null)||(FEtatType == mrConstante.TReportType.etListing))
      {
        if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)&&(FIsFiltreAuto))
        {
          result= result+"- "+mrResourceString.Units.mrResourceString.rs_FonctionnaliteFiltreAuto+"\r"+"\n";
          FIsFiltreAuto = false;
        }
        
        if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
        {
          if ((FIsCreerZoneListing)||(FmrChampListingList.GetCountChampZoneListing() > 0))
          {
            result= result+"- "+mrResourceString.Units.mrResourceString.rs_FonctionnaliteZoneListing+"\r"+"\n";
            FIsCreerZoneListing = false;
            {int _a0 = 0;
            int _a1 = (FmrChampListingList.Count-1);
            int _i = _a0;
            if (_a1 >= _i) do
            {
              FmrChampListingList[_i].HasZoneListing = false;
              _i++;
            }
            while (_i != _a1 + 1);
            } // for
          }
          
        }
        
        if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)&&(FIsLienACreer))
        {
          result= result+"- "+mrResourceString.Units.mrResourceString.rs_FonctionnaliteLien+"\r"+"\n";
          FIsLienACreer = false;
        }
        
        if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)&&(FHasTCD))
        {
          result= result+"- "+mrResourceString.Units.mrResourceString.rs_FonctionnaliteTCD+"\r"+"\n";
          FHasTCD = false;
        }
        
        
      }
      
      if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)&&(FEtatType == mrConstante.TReportType.etTableau))
      {
        // Reset first, because both ConsumeDrillFlags calls share l_drill and HasDrill gives their
        // combined result for rows and columns.
        l_drill.HasDrill = false;
        ConsumeDrillFlags(ref l_drill, mrChampLigneList);
        ConsumeDrillFlags(ref l_drill, mrChampColonneList);
        if (l_drill.HasDrill)
        {
          // Without a callback the drill incompatibility is not reported at all.
          if (aGererErreurChargement != null)
          {
            aGererErreurChargement(this, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_IncompatibiliteModePlan, new System.Object[] {mrEditeur.Units.mrEditeur.GetNomCenter()}));
          }
          
          
        }
        
        
      }
      
      if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)&&(FEtatType == mrConstante.TReportType.etCellule))
      {
        {int _a0 = 0;
        int _a1 = (mrChampCelluleList.Count-1);
        int _i = _a0;
        if (_a1 >= _i) do
        {
          mrChampIndicateurList.Add(mrChampCelluleList[_i]);
          mrChampCelluleList[_i].List = mrChampIndicateurList;
          mrChampCelluleList[_i].Fonction = mrConstante.TFonctionType.fIndicateur;
          _i++;
        }
        while (_i != _a1 + 1);
        } // for
        AlignementIndicateurTableau = AlignementIndicateurCellule;
        mrChampCelluleList.Clear();
        // Once converted to a table, the report runs without a chart, gets zero margin and hides
        // the update button; FIsChampCelluleChangeTableau records the conversion.
        FEtatType = mrConstante.TReportType.etTableau;
        FIsExecuterAvecGraphe = false;
        FIsChampCelluleChangeTableau = true;
        FMargin = 0;
        FIsAfficherBoutonMAJ = false;
        if (aGererErreurChargement != null)
        {
          aGererErreurChargement(this, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_IncompatibiliteReportCellule, new System.Object[] {mrEditeur.Units.mrEditeur.GetNomCenter()}));
        }
        
        
      }
      else
      {
        
        if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb)
        {
          // Depends on the enum order: every type from etZoneLibre up to etTitre (conditions,
          // charts and titles) falls back to a plain table on non-web targets.
          if ((FEtatType >= mrConstante.TReportType.etZoneLibre)&&(FEtatType <= mrConstante.TReportType.etTitre))
          {
            // The message is kept in FErreurChargement and goes to the callback, or to
            // ClassMessageErreur when there is none, before the type falls back to a table.
            FErreurChargement = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_NonCompatibleConditionGraphTitre, new System.Object[] {mrEditeur.Units.mrEditeur.GetNomBuilder(mrFormatCellule.Units.mrFormatCellule.QuelTableur())});
            if (aGererErreurChargement != null)
            {
              aGererErreurChargement(this, FErreurChargement);
            }
            else
            {
              
              TmrReport.ClassMessageErreur((object)TObjectHelper.ClassType(this) as TmrReport.TmrReportFactory, FErreurChargement, "", true);
            }
            
            FEtatType = mrConstante.TReportType.etTableau;
          }
          
        }
        
      }
      
      return result;
      
    }
    
    /// <summary>
    /// Titles always count as configured. A single report needs a model. A multi-report is true
    /// only when every sub-report is configured, stopping at the first that is not; an empty
    /// sub-report list gives true.
    /// </summary>
    public bool GetIsModeleConfigured()
    {
      bool result = true;
      
      if (FEtatType != mrConstante.TReportType.etTitre)
      {
        if (!(FIsMultiReport))
          {
            result = FmrModele != null;
          }
        else 
          {
            {int _a0 = 0;
            int _a1 = (FmrSousReportList.Count-1);
            int _i = _a0;
            if (_a1 >= _i) do
            {
              if (FmrSousReportList[_i].GetIsModeleConfigured() != true)
              {
                result = false;
                break;
              }
              
              _i++;
            }
            while (_i != _a1 + 1);
            } // for
          }
        
      }
      
      return result;
      
    }
    
    #endregion Methodes
  }
}
