/*
 * Extends the project base with builder preferences and an optional report object. The full-load
 * override may first purge unused models through a temporary report and web spreadsheet
 * connection. ChargerTout skips the purge for three product types and for several command-line or
 * mode conditions. In every case its finally block releases whatever it created and then runs the
 * base load. Liberer releases the preference object and any assigned report SDK object before the
 * base release. A nested factory creates instances of this class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using mrProjet;
using UAccueil;
using mrPreferenceBuilder;
using mrConstante;
using mrReport;
using mrCommun;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrConnexion;
using mrLogin;
using mrComponent;
using mrUtilisateur;
using mrProjetBuilder;
using mrFormatCellule;
using mrRangeWeb;

namespace mrProjetBuilder
{
  [TUnitNameAttribute("mrProjetBuilder")]
  public partial class TmrProjetBuilder : TmrProjet
  {
    protected internal TmrPreferenceBuilder FmrPreferenceBuilder;
    protected internal bool FIsAvertissementVersionReportDejaFait;
    protected internal TmrReport FmrReportSDK;

    /// <summary>
    /// The preference object is owned by this project and is released in Liberer. The report SDK
    /// reference starts null and is released only if it was assigned through the property.
    /// </summary>
    public TmrProjetBuilder(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
      : base(aOwner, aLogin, aProjetList, aNom)
    {
      this.FmrPreferenceBuilder = new TmrPreferenceBuilder(this);
      this.FIsAvertissementVersionReportDejaFait = false;
      this.FmrReportSDK = null;
    }

    /// <summary>
    /// Owned objects are released before the base release; the report SDK object is skipped when it
    /// was never assigned.
    /// </summary>
    public override void Liberer()
    {
      this.FmrPreferenceBuilder.Liberer();
      if (this.FmrReportSDK != null)
        this.FmrReportSDK.Liberer();
      base.Liberer();
    }

    #region ChargerTout (+)

    public override void ChargerTout(UAccueil.TfAccueil aAccueil, bool aIsChargerAvecUtilisateur, bool aIsAfficherAccueil, string aCompteurProjet, bool aIsServeurCrypte, TGererErreurChargement aGererErreurChargement, bool aIsChargerCorrespondance)
    {
      TmrTableur lmrTableur;
      // Both locals start as null so the finally block can tell which temporary objects exist
      // after an early return or an exception.
      TmrReport lmrReport = null;
      lmrTableur = null;


      try
      {
        // A return here still runs the finally block, so these products get the base load and skip
        // only the model purge.
        if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pR)
        {
          return;
        }
        else
          if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pEdit)
          {
            return;
          }
          else
            if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
            {
              return;
            }

        // The cleanup is skipped when the first argument starts with "/Port:" or "/ProcessID:", is
        // empty, is "Builder" or "Replace", in mcToutModele mode (every model is kept), or during an automatic update.
        string lParam1 = Elrevia.Delphi.Units.System.ParamStr(1);

        // LeftStr takes 6 characters, the exact length of "/Port:". SameText ignores case, so an
        // argument such as "/port:8080" also matches and skips the purge.
        if (SysUtils.SameText(StrUtils.LeftStr(lParam1, 6), "/Port:"))
          return;

        if (FmrPreferenceBuilder.ModeChargement == TModeChargement.mcToutModele || string.IsNullOrEmpty(lParam1) || SysUtils.SameText(lParam1, "Builder") || SysUtils.SameText(lParam1, "Replace"))
          return;

        // The 11 characters taken here are the exact length of "/ProcessID:".
        if (SysUtils.SameText(StrUtils.LeftStr(lParam1, 11), "/ProcessID:"))
          return;
        if (mrCommun.Units.mrCommun.mrIsMajAuto)
          return;

        // The report must exist before the spreadsheet, which is built on it. The spreadsheet is
        // connected before SupprimerModeleInutile receives it together with the current user.
        lmrReport = new TmrReport(this);
        lmrTableur = new TmrTableurWeb(lmrReport);

        lmrTableur.SeConnecter(false, false, "");

        lmrReport.SupprimerModeleInutile(lmrTableur, this.FmrUtilisateur);
      }
      finally
      {
        // The spreadsheet is disconnected and released before the report it depends on. The base
        // load then runs last, whether the purge ran, was skipped or threw.
        if (lmrTableur != null)
        {
          lmrTableur.SeDeconnecter();
          lmrTableur.Liberer();
        }
        if (lmrReport != null)
          lmrReport.Liberer();

        base.ChargerTout(aAccueil, aIsChargerAvecUtilisateur, aIsAfficherAccueil, aCompteurProjet, aIsServeurCrypte, aGererErreurChargement, aIsChargerCorrespondance);
      }
    }

    #endregion

    /// <summary>
    /// Loads the builder preferences in place of the inherited preference loading.
    /// </summary>
    public override void ChargerPreference()
    {
      this.FmrPreferenceBuilder.Charger();
    }

    #region IsSupprimerDansCorbeille (+)

    /// <summary>
    /// Always false for this project type.
    /// </summary>
    public override bool IsSupprimerDansCorbeille()
    {
      bool result = false;
      return result;
    }

    #endregion

    [Browsable(false)]
    public TmrPreferenceBuilder mrPreferenceBuilder
    {
      get
      {
        TmrPreferenceBuilder result = this.FmrPreferenceBuilder;

        return result;
      }
    }

    [Browsable(false)]
    public bool IsAvertissementVersionReportDejaFait
    {
      get
      {
        bool result = this.FIsAvertissementVersionReportDejaFait;

        return result;
      }
      set
      {
        this.FIsAvertissementVersionReportDejaFait = value;
      }
    }

    [Browsable(false)]
    public TmrReport mrReportSDK
    {
      get
      {
        TmrReport result = this.FmrReportSDK;

        return result;
      }
      // This setter only stores the reference; whatever object is assigned here is released later
      // by Liberer.
      set
      {
        this.FmrReportSDK = value;
      }
    }

    #region Nested type: ProjetBuilderFactory

    [CLSCompliant(false), ComVisible(false)]
    public partial class ProjetBuilderFactory : mrProjet.TmrProjet.ProjetFactoryBase
    {
      public static ProjetBuilderFactory Prototype;
      static ProjetBuilderFactory()
      {
        Prototype = new TmrProjetBuilder.ProjetBuilderFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TmrProjetBuilder).TypeHandle);
      }

      public ProjetBuilderFactory()
      {
        this.FInstanceTypeHandle = typeof(TmrProjetBuilder).TypeHandle;
        base.FClassParent = mrProjet.TmrProjet.ProjetFactoryBase.SharedPrototype;
      }

      public override object CreateInstance(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
      {
        object result = new TmrProjetBuilder(aOwner, aLogin, aProjetList, aNom);

        return result;
      }
    }

    #endregion
  }
}
