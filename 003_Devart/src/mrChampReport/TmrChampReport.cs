/*
 * Holds the settings of one field placed in a report, on top of a BI field: sorting, subtotals,
 * breaks, alerts, symbols, cell format, podium and slicer options. ClassConvertirFormule rewrites
 * the bracketed field references of a calculated field's formula through ResolveChampReference,
 * hiding spreadsheet-style R[..]/C[..] brackets while it works. Renaming writes the new name into
 * the formulas and transformation-assistant rules of the calculated fields in the same list before
 * FNom changes. Supprimer removes the filters and break entries tied to the field and, in a
 * sub-report, the final report's links and fields built from it; it also clears symbol references
 * in the same list before the base removal runs. Clone copies the settings into a new field and
 * gives it its own format, alert, symbol and assistant copies, while Liberer releases the owned
 * objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using mrChampBI;
using Elrevia.Vcl.Units;
using mrConstante;
using mrConstante.Units;
using mrCommun.Units;
using mrChamp;
using mrComponent;
using mrReport;
using mrChampReport;
using mrResourceString.Units;
using mrMasque;
using mrProjet;
using mrChampBI.Units;
using mrFiltre;
using mrFormatCellule;

namespace mrChampReport {
  [TUnitNameAttribute("mrChampReport")]
  public partial class TmrChampReport : mrChampBI.TmrChampBI {
    /// <summary>
    /// Three alert rules. The constructor creates each with this field and false, GetIsAlerteActive
    /// ORs their IsActif flags, Clone gives the copy its own clones, and Liberer releases them.
    /// </summary>
    protected internal mrFormatCellule.TmrAlerte FAlerte1;
    protected internal mrFormatCellule.TmrAlerte FAlerte2;
    protected internal mrConstante.TAlerte2007Type FAlerte2007;
    protected internal string FAlerte2007_Detail1;
    protected internal string FAlerte2007_Detail2;
    protected internal int FAlerte2007_Format;
    protected internal mrFormatCellule.TmrAlerte FAlerte3;
    /// <summary>
    /// Kept as typed; GetCoefficient returns it with commas turned into dots, e.g. "1,5" becomes
    /// "1.5".
    /// </summary>
    protected internal string FCoefficient;
    protected internal Elrevia.Vcl.TColor FCouleurSeuil;
    protected internal mrChampReport.TOperationIndicateur FCumul;
    protected internal mrChampReport.TOperationIndicateur FDifferenceVariation;
    protected internal string FFixerSurZoneNom;
    protected internal mrConstante.TFonctionType FFonction;
    protected internal bool FHasDuplicata;
    protected internal bool FHasZoneListing;
    protected internal int FHauteur;
    /// <summary>
    /// Supprimer sets this to null on the fields that sort on an indicator whose source is being
    /// removed.
    /// </summary>
    protected internal mrChampReport.TmrChampReport FIndicateurTri;
    protected internal bool FIsAfficherRupture;
    protected internal bool FIsAfficherZero;
    protected internal bool FIsAjouterSlicer;
    protected internal bool FIsAlerte2007;
    protected internal bool FIsAlerte2007InclureTotal;
    protected internal bool FIsAlerteInclureTotal;
    protected internal bool FIsCacherElement1;
    protected internal bool FIsDansLeGraphe;
    protected internal bool FIsDrillUpDown;
    protected internal bool FIsFixerSurZone;
    protected internal bool FIsFormatInclureTotal;
    protected internal bool FIsInsererLigne;
    protected internal bool FIsInsererSautPage;
    protected internal bool FIsLibelleDynamique;
    protected internal bool FIsMasqued;
    protected internal bool FIsPodium;
    protected internal bool FIsSymbole;
    protected internal bool FIsUsedTriSurIndicateur;
    protected internal int FLargeur;
    protected internal mrAssistantTransfo.TmrAssistantTransfo FmrAssistantTransfo;
    /// <summary>
    /// Supprimer sets this to null on every field in the same list that points to the removed
    /// field.
    /// </summary>
    protected internal mrChampBI.TmrChampBI FmrChampSymbole;
    protected internal mrChampReport.TmrChampReportList FmrDimensionDuplicanteList;
    protected internal mrFormatCellule.TmrFormatCellule FmrFormatCellule;
    protected internal string FNomChampSymbole;
    protected internal string FNomSlicer;
    protected internal string FNomZoneListing;
    protected internal mrChampReport.TPodium FPodium;
    protected internal mrConstante.TPositionTotalType FPositionSousTotal;
    protected internal mrChampReport.TOperationIndicateur FPourcentage;
    /// <summary>
    /// Seven subtotal flags, read and written through GetSousTotal and SetSousTotal, which index
    /// them by the aggregation's ordinal minus one.
    /// </summary>
    protected internal bool[] FSousTotalArray;
    protected internal mrConstante.TSymbole FSymbole;
    protected internal mrFormatCellule.TmrAlerte FSymbole1;
    protected internal mrFormatCellule.TmrAlerte FSymbole2;
    protected internal mrConstante.TRuptureType FTypeRupture;
    protected internal string FUniqueID;
    /// <summary>
    /// These lists start as null and are freed in Liberer only when they have been assigned.
    /// </summary>
    protected internal Elrevia.Vcl.TStringList FValeurFixerIndex;
    protected internal Elrevia.Vcl.TStringList FValeurFixerTriee;
    protected internal Elrevia.Vcl.TStringList FValeurZoneList;


    /// <summary>
    /// Only calculated fields are rewritten; for any other field the formula comes back unchanged.
    /// </summary>
    [TMethodAttribute(MethodKind.ClassMethod)]
    public static string ClassConvertirFormule(TmrChampReport.ChampReportClass Self, TmrChampReport aChamp, string aFormule, bool aIsDestLibelle) {
      string result = default;
      BracketSettings xx = default;
      int i = 0;
      int Cpt = 0;
      string vFormule = aFormule;
      xx.aIsDestLibelle = aIsDestLibelle;
      xx.aChamp = aChamp;
      // Carries the destination flag, the field and its owning report to ResolveChampReference;
      // the owner must be a TmrReport for this cast.
      xx.Report = (TmrReport) TComponentHelper.get_Owner(aChamp);

      if (aChamp.IsCalcule(false)) {
        i = Elrevia.Delphi.Units.System.Pos("[", vFormule);
        if (i != 0) {
          do {
            // In a spreadsheet formula, a bracket right after c, C, r or R is a relative cell
            // offset, not a field reference. Default flags replace only the first "[" and the
            // first "]" with placeholders, then the search restarts. Example: "R[1]C[2]" masks the
            // pair after R, then the pair after C, and ends with no "[" left.
            if (aChamp.CalculType == TCalculType.cTableur && i > 1) {
              switch (vFormule[i - 1 - 1]) {
              case 'c':
              case 'C':
              case 'r':
              case 'R':
                vFormule = SysUtils.StringReplace(vFormule, "[", BracketConstants.cCrochetOuvrant, default(TReplaceFlags));
                vFormule = SysUtils.StringReplace(vFormule, "]", BracketConstants.cCrochetFermant, default(TReplaceFlags));
                i = Elrevia.Delphi.Units.System.Pos("[", vFormule);
                continue;
              }
            }

            // Length of the name between the brackets. Example: "[Ventes]*2" gives i = 1 and "]"
            // at 8, so Cpt = 6, MidStr(1, 8) = "[Ventes]" and MidStr(2, 6) = "Ventes". With no "]"
            // after i, PosEx returns 0, Cpt becomes negative and the loop stops.
            Cpt = StrUtils.PosEx("]", vFormule, i) - i - 1;
            if (Cpt < 0) {
              break;
            }
            // i is the first "[", so the first case-insensitive match of the bracketed text is the
            // one at i; the search then restarts at the start of the rewritten formula.
            vFormule = SysUtils.StringReplace(vFormule, StrUtils.MidStr(vFormule, i, Cpt + 2), ResolveChampReference(ref xx, StrUtils.MidStr(vFormule, i + 1, Cpt)), TReplaceFlags.rfIgnoreCase);
            i = Elrevia.Delphi.Units.System.Pos("[", vFormule);
          } while (!(i == 0));
        }

        // Placeholders go back to real brackets only after every reference has been resolved, so
        // masked offsets are never mistaken for field names.
        vFormule = vFormule.Replace(BracketConstants.cCrochetOuvrant, "[");
        vFormule = vFormule.Replace(BracketConstants.cCrochetFermant, "]");
      }

      result = vFormule;
      return result;
    }

    [TMethodAttribute(MethodKind.ClassMethod)]
    public static string ClassConvertirRuptureToTexte(TmrChampReport.ChampReportClass Self, TRuptureType aRupture) {
      string result = default;
      switch (aRupture) {
      case TRuptureType.rLigne: {
          result = mrResourceString.Units.mrResourceString.rs_Ligne;
          break;
        }

      case TRuptureType.rColonne: {
          result = mrResourceString.Units.mrResourceString.rs_Colonne;
          break;
        }

      case TRuptureType.rFeuille: {
          result = mrResourceString.Units.mrResourceString.rs_Feuille;
          break;
        }
      }

      return result;
    }

    internal bool GetSousTotal(TAgregationType aAgregation) {
      bool result = default;
      result = FSousTotalArray[ (int) aAgregation - 1];
      return result;
    }

    /// <summary>
    /// Counts the slots from aSomme up to the value before aFin, the end marker after aDefaut.
    /// </summary>
    internal int GetCountSousTotal() {
      int result = default;
      TAgregationType i;
      result = 0;
      i = TAgregationType.aSomme;

      // The loop checks aSomme before the first comparison, so the count walks every slot up to
      // aFin. Example: flags set only for two aggregations give 2.
      do {
        if (FSousTotalArray[ (int) i - 1]) {
          result = result + 1;
        }

        i = (TAgregationType) ((int) i + 1);
      } while (i != TAgregationType.aFin);

      return result;
    }

    internal bool GetIsAlerteActive() {
      bool result = default;
      result = FAlerte1.IsActif || FAlerte2.IsActif || FAlerte3.IsActif;
      return result;
    }

    internal bool GetIsAfficherCoeff() {
      bool result = default;
      TFonctionType vFonction = Fonction;
      // Shown only for a function from fLigne up to, but not including, fRupture, and only when
      // the normalised coefficient differs from "1" by ordinal comparison. So "1,0" becomes "1.0"
      // and still counts as different.
      result = vFonction >= TFonctionType.fLigne && vFonction < TFonctionType.fRupture && SysUtils.CompareStr(Coefficient, "1") != 0;
      return result;
    }

    internal string GetCoefficient() {
      string result = default;
      result = SysUtils.StringReplace(FCoefficient, ",", ".", TReplaceFlags.rfReplaceAll);
      return result;
    }

    /// <summary>
    /// Requires the field to be checked and its mode to be a difference or a variation
    /// (aDifference to aVariation).
    /// </summary>
    internal bool GetIsCacherElement1() {
      bool result = default;
      result = FIsChecked && FDifferenceVariation.Mode >= TOperationIndicateurType.aDifference && FDifferenceVariation.Mode <= TOperationIndicateurType.aVariation && FIsCacherElement1;
      return result;
    }

    internal void SetSousTotal(TAgregationType aAgregation, [In]bool Value) {
      FSousTotalArray[ (int) aAgregation - 1] = Value;
    }

    /// <summary>
    /// Replaces the text between the colon and the closing brace of the aIndex-th (zero-based)
    /// "{name…:…}" zone in FTexteFormule. The bound is checked only when GLOBAL_TEST is set.
    /// </summary>
    internal void SetZoneDsFormule(int aIndex, [In]string Value) {
      int i = 0;
      int Pos1 = 0;
      int Pos2 = 0;
      int Pos3 = 0;
      if (mrConstante.Units.mrConstante.GLOBAL_TEST && aIndex > CountZoneDansFormule() - 1) {
        throw new Exception("ZoneDsFormule[" + SysUtils.IntToStr(aIndex) + "] : Index Hors Limite");
      }

      i = 1;
      // Each pass finds the next "{name" (case-insensitive), the colon after it and the next "}",
      // then moves i past that brace. It runs aIndex + 1 times, so the last positions belong to
      // the target zone.
      do {
        Pos1 = StrUtils.PosEx("{name", SysUtils.LowerCase(FTexteFormule), i);
        Pos2 = StrUtils.PosEx(":", FTexteFormule, Pos1);
        Pos3 = StrUtils.PosEx("}", SysUtils.LowerCase(FTexteFormule), i);
        i = Pos3 + 1;
        aIndex--;
      } while (aIndex != -1);
      // Keeps everything up to and including the colon, inserts Value, and keeps everything from
      // the brace on. Example: "{name:A}" (length 8) gives Pos2 = 6 and Pos3 = 8, so LeftStr gives
      // "{name:", RightStr(1) gives "}", and the result is "{name:X}".
      FTexteFormule = StrUtils.LeftStr(FTexteFormule, Pos2) + Value + StrUtils.RightStr(FTexteFormule, (FTexteFormule?.Length ?? 0) - Pos3 + 1);
    }

    protected internal override string GetTexteFormule() {
      string result = default;
      result = FTexteFormule;
      return result;
    }

    protected internal override bool GetIsChecked() {
      bool result = default;
      result = FIsChecked;
      return result;
    }

    protected internal override string GetNom() {
      string result = default;

      // With a dynamic label and a source field set, the name follows the source field; otherwise
      // the stored name is used.
      if (!FIsLibelleDynamique) {
        result = base.GetNom();
      } else
      if (mrChampSource != null) {
        result = mrChampSource.Nom;
      } else {
        result = base.GetNom();
      }

      return result;
    }

    protected internal string GetLibelle() {
      string result = default;
      // The label is read in the owning report's current language.
      result = base.GetLibelle(((TmrReport) TComponentHelper.get_Owner(this)).mrLangue);
      return result;
    }

    protected internal override void SetTexteFormule(string Value) {
      if (SysUtils.CompareStr(FTexteFormule, Value) != 0) {
        FTexteFormule = Value;
      }
    }

    /// <summary>
    /// The base stores the new aggregation first; only then does a symbol field rebuild its formula
    /// text through GenererTexteFormuleSymbole.
    /// </summary>
    protected internal override void SetAgregation([In]TAgregationType Value) {
      base.SetAgregation(Value);

      if (FIsSymbole) {
        GenererTexteFormuleSymbole();
      }
    }

    protected internal override void SetNom([In]string Value) {
      var xx = new ValueHolder();
      xx.Value = Value;
      int i = 0;
      int Cpt = 0;
      int c = 0;
      // Nothing happens when the name is unchanged. Otherwise every calculated field in the same
      // list gets the new name written into its formula, into each Si/Alors rule of its
      // transformation assistant and into its Sinon text.
      if (SysUtils.CompareStr(FNom, xx.Value) != 0) {
        if (FList != null) {
          c = FList.Count - 1;
          i = 0;
          if (c >= i) {
            // c is raised to Count so the do-while visits indexes 0 to Count-1; the guard above
            // skips an empty list.
            c++;

            do {
              if (((TmrChampReport) FList[i]).IsCalcule(true)) {
                ((TmrChampReport) FList[i]).TexteFormule = ReplaceUnknownChampName(ref xx, this, ((TmrChampReport) FList[i]).TexteFormule);

                if (((TmrChampReport) FList[i]).mrAssistantTransfo != null) {
                  Cpt = ((TmrChampReport) FList[i]).mrAssistantTransfo.mrSiAlorsList.Count - 1;
                  for (int j = 0; j <= Cpt; j++) {
                    ((TmrChampReport) FList[i]).mrAssistantTransfo.mrSiAlorsList[j].Si = ReplaceUnknownChampName(ref xx, this, ((TmrChampReport) FList[i]).mrAssistantTransfo.mrSiAlorsList[j].Si);
                    ((TmrChampReport) FList[i]).mrAssistantTransfo.mrSiAlorsList[j].Alors = ReplaceUnknownChampName(ref xx, this, ((TmrChampReport) FList[i]).mrAssistantTransfo.mrSiAlorsList[j].Alors);
                  }

                  ((TmrChampReport) FList[i]).mrAssistantTransfo.Sinon = ReplaceUnknownChampName(ref xx, this, ((TmrChampReport) FList[i]).mrAssistantTransfo.Sinon);
                }
              }

              i++;
            } while (i != c);
          }
        }

        // FNom is assigned only after the other fields are rewritten, so it still holds the old
        // value while they are updated.
        FNom = xx.Value;
      }
    }

    protected internal void SetAlerte1([In]TmrAlerte aAlerte) {
      FAlerte1 = aAlerte;
    }

    protected internal void SetAlerte2([In]TmrAlerte aAlerte) {
      FAlerte2 = aAlerte;
    }

    protected internal void SetAlerte3([In]TmrAlerte aAlerte) {
      FAlerte3 = aAlerte;
    }

    protected internal void SetLibelle([In]string Value) {
      // When the project (the report's owner) has languages turned off, or the report has no
      // language, the label is the name itself and goes through SetNom, which also updates the
      // references. Otherwise it is stored as a translation keyed by the language Id.
      if (!((TmrProjet) TComponentHelper.get_Owner(TComponentHelper.get_Owner(this))).IsLangueActif || ((TmrReport) TComponentHelper.get_Owner(this)).mrLangue == null) {
        SetNom(Value);
      } else {
        FmrTraductionList.set_Values(((TmrReport) TComponentHelper.get_Owner(this)).mrLangue.Id, Value);
      }
    }

    protected internal override void SetMasque([In]TmrMasque Value) {
      base.SetMasque(Value);
      // The cell format keeps its own clone of the mask; a null mask leaves it null.
      FmrFormatCellule.mrMasque = Value?.Clone();
    }

    protected internal void SetSymbole1([In]TmrAlerte aSymbole) {
      FSymbole1 = aSymbole;
    }

    protected internal void SetSymbole2([In]TmrAlerte aSymbole) {
      FSymbole2 = aSymbole;
    }

    protected internal string GetCouleurSeuilHTML() {
      string result = default;
      result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurSeuil);
      return result;
    }

    public TmrChampReport(Component aOwner) : base(aOwner) {
      // One flag per subtotal aggregation; the loop below clears every slot from aSomme up to
      // aFin.
      FSousTotalArray = new bool[7];
      TAgregationType i = TAgregationType.aSomme;

      do {
        FSousTotalArray[ (int) i - 1] = false;
        i = (TAgregationType) ((int) i + 1);
      } while (i != TAgregationType.aFin);

      FIsChecked = true;
      FIsSymbole = false;
      FmrChampSymbole = null;
      FSymbole = TSymbole.sSmiley;
      FFonction = TFonctionType.fLigne;
      FValeurFixerTriee = null;
      FValeurFixerIndex = null;
      FIndicateurTri = null;
      FCoefficient = mrConstante.Units.mrConstante.cDefautCoeff;
      FPositionSousTotal = TPositionTotalType.ptPied;
      FTypeRupture = TRuptureType.rLigne;
      FIsCalculTotalBD = mrConstante.Units.mrConstante.cDefautIsCalculTotalBD;
      FIsAfficherRupture = mrConstante.Units.mrConstante.cDefautIsAfficherRupture;
      FIsCacherElement1 = mrConstante.Units.mrConstante.cDefautIsCacherElement1;
      FIsLibelleDynamique = mrConstante.Units.mrConstante.cDefautIsLibelleDynamique;
      FmrDimensionDuplicanteList = null;
      FHasDuplicata = false;
      FIsAlerte2007 = mrConstante.Units.mrConstante.cDefautIsAlerte2007;
      FAlerte2007 = mrConstante.Units.mrConstante.cDefautAlerte2007;
      FAlerte2007_Detail1 = "";
      FAlerte2007_Detail2 = "";
      FAlerte2007_Format = 0;
      FIsAlerte2007InclureTotal = mrConstante.Units.mrConstante.cDefautIsInclureTotalNouveauChamp;
      FIsDrillUpDown = mrConstante.Units.mrConstante.cDefautIsDrillUpDown;
      FHasZoneListing = mrConstante.Units.mrConstante.cDefautHasZoneListing;
      FIsAjouterSlicer = mrConstante.Units.mrConstante.cDefautIsAjouterSlicer;
      FIsPodium = mrConstante.Units.mrConstante.cDefautIsPodium;
      FPodium.Sens = TSensType.sHaut;
      FPodium.PodiumType = mrConstante.Units.mrConstante.cDefautPodiumType;
      FPodium.Valeur = "";
      FPodium.IsAllValues = false;
      FPodium.IsAutre = mrConstante.Units.mrConstante.cDefautPodiumIsAutre;
      FPodium.LibelleAutre = mrResourceString.Units.mrResourceString.rs_LibelleAutre;
      FIsDansLeGraphe = mrConstante.Units.mrConstante.cDefautIsDansLeGraphe;
      // Alerts are created with false and symbols with true as second argument; all five are owned
      // by this field and released in Liberer.
      FAlerte1 = new TmrAlerte(this, false);
      FAlerte2 = new TmrAlerte(this, false);
      FAlerte3 = new TmrAlerte(this, false);
      FIsAlerteInclureTotal = mrConstante.Units.mrConstante.cDefautIsInclureTotalNouveauChamp;
      FSymbole1 = new TmrAlerte(this, true);
      FSymbole2 = new TmrAlerte(this, true);
      FmrFormatCellule = new TmrFormatCellule();
      FIsFormatInclureTotal = mrConstante.Units.mrConstante.cDefautIsFormatInclureTotal;
      FValeurZoneList = null;
      FIsFixerSurZone = mrConstante.Units.mrConstante.cDefautIsFixerSurZone;
      FFixerSurZoneNom = "";
      FIsMasqued = false;
      FCouleurSeuil = mrConstante.Units.mrConstante.cDefautCouleurSeuil;
      FUniqueID = "";
      FLargeur = mrConstante.Units.mrConstante.cDefautLargeurChamp;
      FHauteur = mrConstante.Units.mrConstante.cDefautHauteurChamp;
    }

    /// <summary>
    /// Builds a report field from a BI field: translations, and sort and fixed values only when the
    /// source fixer is one of the fixed sorts (tFixeSansAjout to tFixeAjoutFin).
    /// </summary>
    public TmrChampReport(Component aOwner, TmrChampList aList, [In]TmrChampBI aChampBI) : base(aOwner, aList, aChampBI) {
      FSousTotalArray = new bool[7];
      mrChampSource = aChampBI;

      // The field type is copied only when the source is itself a report field, using its
      // TypeChampRetour.
      if (aChampBI is TmrChampReport) {
        FTypeChamp = ((TmrChampReport) aChampBI).TypeChampRetour;
      }

      FmrTraductionList.CommaText = aChampBI.mrTraductionList.CommaText;
      FTri = TTriType.tCroissant;
      // FIsLibelleDynamique is still false here, so GetNom returns the base name that follows the
      // slicer prefix.
      FNomSlicer = mrConstante.Units.mrConstante.cDefautNomSlicer + GetNom();
      TTriType vFixer = aChampBI.Fixer;

      if (vFixer >= TTriType.tFixeSansAjout && vFixer <= TTriType.tFixeAjoutFin) {
        FTri = aChampBI.Fixer;
        FValeurFixer.CommaText = aChampBI.ValeurFixer.CommaText;
        FIsAfficherElementSansValeur = aChampBI.IsAfficherElementSansValeur;
      }

      AgregationFormule = aChampBI.AgregationFormule;
    }

    public override TmrComponent Clone(Component aNouvelOwner, string aNom) {
      TmrComponent result = default;
      TAgregationType i;
      TmrChampReport vNouveauChamp;
      result = base.Clone(aNouvelOwner, aNom);
      vNouveauChamp = (TmrChampReport) result;

      // A calculated copy gets a fresh SQL name from the original's owning report, chosen by
      // function; other copies keep the same SQL name.
      if (vNouveauChamp.IsCalcule(true)) {
        vNouveauChamp.NomSQL = ((TmrReport) TComponentHelper.get_Owner(this)).NouveauNomSQL(FFonction);
      } else {
        vNouveauChamp.NomSQL = FNomSQL;
      }

      vNouveauChamp.IsChecked = FIsChecked;
      vNouveauChamp.Fonction = FFonction;
      vNouveauChamp.TypeRupture = FTypeRupture;
      i = TAgregationType.aSomme;

      do {
        // Uses the same aSomme-up-to-aFin range.
        vNouveauChamp[i] = FSousTotalArray[ (int) i - 1];
        i = (TAgregationType) ((int) i + 1);
      } while (i != TAgregationType.aFin);

      // The sort indicator and the symbol field are shared references, while the cell format, the
      // alerts, the symbols and the assistant are cloned.
      vNouveauChamp.IndicateurTri = FIndicateurTri;
      vNouveauChamp.IsPodium = FIsPodium;
      vNouveauChamp.Podium = FPodium;
      vNouveauChamp.PositionSousTotal = FPositionSousTotal;
      vNouveauChamp.IsInsererLigne = FIsInsererLigne;
      vNouveauChamp.IsInsererSautPage = FIsInsererSautPage;
      vNouveauChamp.Pourcentage = FPourcentage;
      vNouveauChamp.Cumul = FCumul;
      vNouveauChamp.DifferenceVariation = FDifferenceVariation;
      vNouveauChamp.IsCacherElement1 = FIsCacherElement1;
      vNouveauChamp.Coefficient = FCoefficient;
      vNouveauChamp.IsAfficherElementSansValeur = FIsAfficherElementSansValeur;
      vNouveauChamp.mrFormatCellule = FmrFormatCellule.Clone();
      vNouveauChamp.IsFormatInclureTotal = FIsFormatInclureTotal;
      // Alerts are cloned with the new field as owner and set through SetAlerte so the copy owns
      // them.
      vNouveauChamp.SetAlerte1(FAlerte1.Clone(vNouveauChamp));
      vNouveauChamp.SetAlerte2(FAlerte2.Clone(vNouveauChamp));
      vNouveauChamp.SetAlerte3(FAlerte3.Clone(vNouveauChamp));
      vNouveauChamp.IsAlerteInclureTotal = FIsAlerteInclureTotal;
      vNouveauChamp.IsAlerte2007 = FIsAlerte2007;
      vNouveauChamp.Alerte2007 = FAlerte2007;
      vNouveauChamp.Alerte2007_Detail1 = FAlerte2007_Detail1;
      vNouveauChamp.Alerte2007_Detail2 = FAlerte2007_Detail2;
      vNouveauChamp.Alerte2007_Format = Alerte2007_Format;
      vNouveauChamp.IsAlerte2007InclureTotal = FIsAlerte2007InclureTotal;
      vNouveauChamp.AgregationFormule = FAgregationFormule;

      if (FmrAssistantTransfo != null) {
        vNouveauChamp.mrAssistantTransfo = FmrAssistantTransfo.Clone();
      }

      vNouveauChamp.IsSymbole = FIsSymbole;
      vNouveauChamp.mrChampSymbole = FmrChampSymbole;
      // Written to the field directly, bypassing the property setter.
      vNouveauChamp.FNomChampSymbole = FNomChampSymbole;
      vNouveauChamp.Symbole = FSymbole;
      vNouveauChamp.SetSymbole1(FSymbole1.Clone(vNouveauChamp));
      vNouveauChamp.SetSymbole2(FSymbole2.Clone(vNouveauChamp));
      vNouveauChamp.IsFixerSurZone = FIsFixerSurZone;
      vNouveauChamp.FixerSurZoneNom = FFixerSurZoneNom;
      vNouveauChamp.IsCalculTotalBD = FIsCalculTotalBD;
      vNouveauChamp.IsAfficherRupture = FIsAfficherRupture;
      vNouveauChamp.FIsUsedTriSurIndicateur = FIsUsedTriSurIndicateur;
      vNouveauChamp.IsLibelleDynamique = FIsLibelleDynamique;
      vNouveauChamp.FIsAjouterSlicer = FIsAjouterSlicer;
      return result;
    }

    public override void Liberer() {
      // Releases every object this field owns, then lets the base release its own.
      FmrFormatCellule.Liberer();
      FAlerte1.Liberer();
      FAlerte2.Liberer();
      FAlerte3.Liberer();
      FSymbole1.Liberer();
      FSymbole2.Liberer();

      if (FmrDimensionDuplicanteList != null) {
        FmrDimensionDuplicanteList.Free();
      }

      if (FValeurFixerTriee != null) {
        FValeurFixerTriee.Free();
      }

      if (FValeurFixerIndex != null) {
        FValeurFixerIndex.Free();
      }

      if (FValeurZoneList != null) {
        FValeurZoneList.Free();
      }

      if (FmrAssistantTransfo != null) {
        FmrAssistantTransfo.Liberer();
      }

      base.Liberer();
    }

    public override void Supprimer() {
      int i = 0;
      int Cpt = 0;
      TmrChampReportList vChampReportList;
      TmrReport vReport;

      if (TComponentHelper.get_Owner(this) != null) {
        // Filters on this field are gathered from both the WHERE and the HAVING filters into one
        // list and removed together.
        TmrFiltreList vFiltreList = new TmrFiltreList();
        ((TmrReport) TComponentHelper.get_Owner(this)).mrFiltreWhere.GetmrFiltreSurChampList(vFiltreList, this, false);
        ((TmrReport) TComponentHelper.get_Owner(this)).mrFiltreHaving.GetmrFiltreSurChampList(vFiltreList, this, false);
        vFiltreList.Supprimer();

        // A break field is also taken out of the report's sorted break list.
        if (FFonction == TFonctionType.fRupture) {
          ((TmrReport) TComponentHelper.get_Owner(this)).mrChampRuptureTrieeList.Remove(this);
        }

        // In a sub-report, the final report's virtual links and the fields whose source is this
        // field are removed as well.
        if (((TmrReport) TComponentHelper.get_Owner(this)).IsSousReport) {
          vReport = ((TmrReport) TComponentHelper.get_Owner(this)).mrReportFinal;
          i = vReport.mrLienVirtuelList.Count - 1;

          // Walks from the last index down to 0, so deleting an entry does not shift the ones
          // still to visit; an empty list gives i = -1 and is skipped.
          if (i >= 0) {
            do {
              if (object.Equals(vReport.mrLienVirtuelList[i].mrChamp1, this) || object.Equals(vReport.mrLienVirtuelList[i].mrChamp2, this)) {
                vReport.mrLienVirtuelList[i].Supprimer();
                // The link is removed through its own Supprimer, then deleted from the list.
                vReport.mrLienVirtuelList.Delete(i);
              }

              i--;
            } while (i != -1);
          }

          i = vReport.mrChampLigneList.Count - 1;

          if (i >= 0) {
            do {
              if (object.Equals(vReport.mrChampLigneList[i].mrChampSource, this)) {
                vReport.mrChampLigneList[i].Supprimer();
              }

              i--;
            } while (i != -1);
          }

          i = vReport.mrChampColonneList.Count - 1;

          if (i >= 0) {
            do {
              if (object.Equals(vReport.mrChampColonneList[i].mrChampSource, this)) {
                vReport.mrChampColonneList[i].Supprimer();
              }

              i--;
            } while (i != -1);
          }

          i = vReport.mrChampIndicateurList.Count - 1;

          if (i >= 0) {
            do {
              if (object.Equals(vReport.mrChampIndicateurList[i].mrChampSource, this)) {
                int j = 0;
                vChampReportList = new TmrChampReportList();
                // Before the indicator built on this field is removed, every field that sorts on
                // it gets IndicateurTri set to null.
                vReport.ChampReportAyantIndicateurDansClassementList(vChampReportList, vReport.mrChampIndicateurList[i]);
                Cpt = vChampReportList.Count - 1;
                for (j = 0; j <= Cpt; j++) {
                  vChampReportList[j].IndicateurTri = null;
                }

                vChampReportList.Free();
                vReport.mrChampIndicateurList[i].Supprimer();
              }

              i--;
            } while (i != -1);
          }

          i = vReport.mrChampListingList.Count - 1;

          if (i >= 0) {
            do {
              if (object.Equals(vReport.mrChampListingList[i].mrChampSource, this)) {
                vReport.mrChampListingList[i].Supprimer();
              }

              i--;
            } while (i != -1);
          }

          i = vReport.mrChampCelluleList.Count - 1;

          if (i >= 0) {
            do {
              if (object.Equals(vReport.mrChampCelluleList[i].mrChampSource, this)) {
                vReport.mrChampCelluleList[i].Supprimer();
              }

              i--;
            } while (i != -1);
          }

          i = vReport.mrChampRuptureList.Count - 1;

          if (i >= 0) {
            do {
              if (object.Equals(vReport.mrChampRuptureList[i].mrChampSource, this)) {
                vReport.mrChampRuptureList[i].Supprimer();
              }

              i--;
            } while (i != -1);
          }
        }
      }

      // Fields in the same list that use this field as their symbol source lose that reference.
      if (FList != null) {
        Cpt = FList.Count - 1;
        i = 0;
        if (Cpt >= i) {
          Cpt++;

          do {
            if (object.Equals(((TmrChampReport) FList[i]).mrChampSymbole, this)) {
              ((TmrChampReport) FList[i]).mrChampSymbole = null;
            }

            i++;
          } while (i != Cpt);
        }
      }

      // The base removal runs last, after every dependent entry has been cleared.
      base.Supprimer();
    }

    public override bool GetValeurBooleen(TmrNoLigne aNoLigne) {
      bool result = default;

      // With a row number, the base reads the value; without one, the value is parsed from
      // FValueTexte.
      if (aNoLigne != null) {
        result = base.GetValeurBooleen(aNoLigne);
      } else {
        // Text that cannot be read as a boolean yields false.
        result = SysUtils.StrToBool(FValueTexte, false);
      }

      return result;
    }

    public override TDateTime GetValeurDateTime(TmrNoLigne aNoLigne) {
      TDateTime result = default;

      // Without a row number, the date is parsed from FValueTexte.
      if (aNoLigne != null) {
        result = base.GetValeurDateTime(aNoLigne);
      } else {
        result = SysUtils.StrToDateTime(FValueTexte);
      }

      return result;
    }

    public override double GetValeurNumerique(TmrNoLigne aNoLigne) {
      double result = default;

      // Without a row number, the number is parsed from FValueTexte.
      if (aNoLigne != null) {
        result = base.GetValeurNumerique(aNoLigne);
      } else {
        result = SysUtils.StrToFloat(FValueTexte);
      }

      return result;
    }

    public override string GetValeurTexte(TmrNoLigne aNoLigne) {
      string result = default;

      // Without a row number, FValueTexte is returned as stored.
      if (aNoLigne != null) {
        result = base.GetValeurTexte(aNoLigne);
      } else {
        result = FValueTexte;
      }

      return result;
    }

    [TMethodAttribute(MethodKind.ClassMethod)]
    public static bool ClassIsFormulePossedeName(TmrChampReport.ChampReportClass Self, string aTexte) {
      // Case-insensitive, so "{Name:Zone}" counts as a named zone.
      bool result = Elrevia.Delphi.Units.System.Pos("{name", SysUtils.LowerCase(aTexte)) != 0;
      return result;
    }
  }
}
