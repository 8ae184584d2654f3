/*
 * Extends the builder project for web use with a list of reporting items, a stored locale format
 * used to convert values between the browser culture and the current one, and two center settings
 * kept in an XML file. Full loading shows the welcome form if asked, runs the inherited load,
 * rebuilds the reporting list from the reporting files on disk, and then hides the form. Listing,
 * renaming and deleting reporting files, building load info and saving the XML act only for
 * network logins. For other logins they do nothing or return default info. Each static Class*
 * method takes the factory as its first argument, and the nested factory creates instances of this
 * class.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrConstante;
using mrProjet;
using mrUtilisateur;
using mrReporting;
using mrReport;
using mrFormatCellule;
using mrLogin;
using UAccueil;
using mrPreferenceBuilder;
using mrCommun;
using mrComponent;
using mrModele;
using Devart.Dac;
using Devart.Odac;
using mrResourceString;
using mrProfil;
using mrProjetBuilder;

namespace mrProjetWeb
{
	[TUnitNameAttribute("mrProjetWeb")]
  public partial class TmrProjetWeb : TmrProjetBuilder, IDisposable
  {
    /// <summary>
    /// Starts from __Initialize__. It changes only through the two DefinirFormatSettings methods or
    /// the FormatSettings setter, and both conversion methods read it.
    /// </summary>
    protected internal TFormatSettings FFormatSettings;
    protected internal TmrReportingList FmrReportingList;
    protected internal string FAdresseCenter;
    protected internal string FCheminCenter;
    protected internal bool FIsAvertissementVersionReportingDejaFait;
    /// <summary>
    /// Set after the first Dispose so that later calls do nothing.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Only the two network login types fill in a file path. For any other login type, the returned
    /// info keeps its default values.
    /// </summary>
    internal TChargementInfo GetFichierReportingInf()
    {
      TChargementInfo result = new TChargementInfo();
      TLoginType lLoginType = this.FmrLogin.TypeLogin;
      if ((((lLoginType == TLoginType.cReseau) || (lLoginType == TLoginType.cReseauTCPIP))))
      {
        result.IsStream = false;
        result.Fichier = this.FichierReportingInf();
      }
      return result;
    }
	  
    public TmrProjetWeb(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
      : base(aOwner, aLogin, aProjetList, aNom)
    {
      this.FFormatSettings.__Initialize__();
      this.FmrReportingList = new TmrReportingList();
      this.FIsAvertissementVersionReportingDejaFait = false;
      this.FAdresseCenter = "";
    }

    #region IDisposable Members

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        Disposed_ = true;
      }
    }

    #endregion

    public override void Liberer()
    {
      // The reporting list is released before the inherited release, which frees the builder
      // preferences and the report SDK object.
      this.FmrReportingList.Liberer();
      base.Liberer();
    }

    public override void Vider()
    {
      // Clears the reporting items, passing false, before the inherited clearing.
      this.FmrReportingList.Vider(false);
      base.Vider();
    }

    /// <summary>
    /// The inherited load, which may purge unused models, finishes before the reporting list is
    /// rebuilt. If either step throws, the welcome form stays shown.
    /// </summary>
    public override void ChargerTout(TfAccueil aAccueil, bool aIsChargerAvecUtilisateur, bool aIsAfficherAccueil, string aCompteurProjet, bool aIsServeurCrypte, TGererErreurChargement aGererErreurChargement, bool aIsChargerCorrespondance)
    {
      if (aIsAfficherAccueil)
      {
        if (aAccueil != null)
          aAccueil.Show();
      }

      base.ChargerTout(aAccueil, aIsChargerAvecUtilisateur, aIsAfficherAccueil, aCompteurProjet, aIsServeurCrypte, aGererErreurChargement, aIsChargerCorrespondance);
      ChargerReportingList(aGererErreurChargement);

      if (aIsAfficherAccueil)
      {
        if (aAccueil != null)
          aAccueil.Hide();
      }
    }

    public void ChargerToutWeb()
    {
      // Loads users but shows no welcome form, passes no error handler and turns every other
      // option off.
      ChargerTout(null, true, false, "", false, null, false);
    }

    /// <summary>
    /// The current user's name is captured before the list reloads so that the same user can be
    /// found again in the new list. GetByNom receives a null second argument. Every user is then
    /// processed from last to first: with 3 users the indexes run 2, 1, 0, and an empty list skips
    /// the loop.
    /// </summary>
    public void ChargerEtInitialiserUtilisateur()
    {
      string lNom = this.FmrUtilisateur.Nom;
      this.ChargerUtilisateurList(false);
      this.FmrUtilisateurList.NettoyerModeleAutoriseList();

      TmrUtilisateur arg = null;
      this.FmrUtilisateur = this.FmrUtilisateurList.GetByNom(lNom, arg);
      
      int lIndex = this.FmrUtilisateurList.Count - 1;

      if (lIndex >= 0)
      {
        do
        {
          this.FmrUtilisateurList[lIndex].RajouterFiltreUtilisateurParent();
          --lIndex;
        }
        while (lIndex != -1);
      }
    }
    
    public void DefinirFormatSettingsFrancais()
    {
      // Fills the stored settings in place, through ref, with the format settings of the given
      // locale identifier.
      SysUtils.GetLocaleFormatSettings(1036, ref this.FFormatSettings);
    }

    public void DefinirFormatSettingsUSA()
    {
      SysUtils.GetLocaleFormatSettings(1033, ref this.FFormatSettings);
    }

    /// <summary>
    /// Parses with the default format settings and writes with the stored ones. If the default uses
    /// "." as the decimal separator and the stored settings use ",", then "1.5" becomes "1,5". An
    /// empty input gives "", while cAll, cEmpty, unparsable text and other field types come back
    /// unchanged.
    /// </summary>
    public string ConvertirToCultureNavigateur(string aValeur, TChampType aType)
    {
      string result = "";
      if (aValeur != "")
      {
        result = aValeur;
        if (aValeur != mrConstante.Units.mrConstante.cAll)
        {
          if (aValeur != mrConstante.Units.mrConstante.cEmpty)
          {
            double lValue;
            TDateTime lDate;
            switch (aType)
            {
              case TChampType.ftmrNumerique:
                if (SysUtils.TryStrToFloat(aValeur, out lValue))
                  result = SysUtils.FloatToStr(lValue, this.FormatSettings);
                break;
              case TChampType.ftmrDateTime:
                if (SysUtils.TryStrToDateTime(aValeur, out lDate))
                  result = SysUtils.DateTimeToStr(lDate, this.FormatSettings);
                break;
              case TChampType.ftmrDate:
                if (SysUtils.TryStrToDate(aValeur, out lDate))
                  result = SysUtils.DateToStr(lDate, this.FormatSettings);
                break;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// The reverse of ConvertirToCultureNavigateur: parses with the stored settings and writes with
    /// the default ones, with the same handling of empty, cAll, cEmpty and unparsable values.
    /// </summary>
    public string ConvertirToCultureCourante(string aValeur, TChampType aType)
    {
      string result = "";
      if (aValeur != "")
      {
        result = aValeur;
        if (aValeur != mrConstante.Units.mrConstante.cAll)
        {
          if (aValeur != mrConstante.Units.mrConstante.cEmpty)
          {
            double lValue;
            TDateTime lDate;
            switch (aType)
            {
              case TChampType.ftmrNumerique:
                if (SysUtils.TryStrToFloat(aValeur, out lValue, this.FormatSettings))
                  result = SysUtils.FloatToStr(lValue);
                break;
              case TChampType.ftmrDateTime:
                if (SysUtils.TryStrToDateTime(aValeur, out lDate, this.FormatSettings))
                  result = SysUtils.DateTimeToStr(lDate);
                break;
              case TChampType.ftmrDate:
                if (SysUtils.TryStrToDate(aValeur, out lDate, this.FormatSettings))
                  result = SysUtils.DateToStr(lDate);
                break;
            }
          }
        }
      }
      return result;
    }

    public void ChargerReportingList(TGererErreurChargement aGererErreurChargement)
    {
      // The list is emptied first, so a reload replaces the items rather than appending to them.
      this.FmrReportingList.Vider(false);

      TStringList lListe = new TStringList();
      ClassGetNomReportingList(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ProjetWebFactory, lListe, this.FmrLogin, FCheminMySystem, this.GetNom());

      if (UAccueil.Units.UAccueil.fAccueil != null)
        UAccueil.Units.UAccueil.fAccueil.ChangerLabel(mrResourceString.Units.mrResourceString.rs_ChargementReporting);

      try
      {
        int lNomIndex = 0;
        int lStart = lNomIndex;
        int lEnd = lListe.Count - 1;
        // Runs from index 0 to Count - 1; when no reporting names are found, the loop is skipped.
        if (lStart <= lEnd)
        {
          int lIndex = lStart;
          do
          {
            // Each item joins the list before Charger runs, so an item whose load throws still
            // stays in the list.
            TmrReporting lmrReportingItem = new TmrReporting(this, this.FmrReportingList, lListe[lIndex]);
            this.FmrReportingList.Add(lmrReportingItem);
            lmrReportingItem.Charger(ClassCreerChargementInfo(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ProjetWebFactory, this.FmrLogin, this, lListe[lIndex]), aGererErreurChargement, this.FmrUtilisateur);

            // Processes pending window messages between items only while the welcome form exists,
            // so the form keeps updating during a long load.
            if (UAccueil.Units.UAccueil.fAccueil != null)
              Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
            ++lIndex;
          }
          while (lIndex != lEnd + 1);
        }
      }
      finally
      {
        lListe.Free();
      }
    }

    #region ClassGetNomReportingList (+)

    /// <summary>
    /// Fills aListe only for network logins, creating the reporting folder first if it is missing.
    /// Each file matching the reporting extension adds its name without extension. FindClose runs
    /// even when FindFirst finds nothing.
    /// </summary>
    [TMethodAttribute(4u)]
    public static void ClassGetNomReportingList(ProjetWebFactory Self, TStringList aListe, TmrLogin aLogin, string aChemin, string aNomProjet)
    {
      if ((aLogin.IsReseau()))
      {
        int lResult;
        TSearchRec lSearchRec = new TSearchRec();

        string lCheminFichier = TmrProjet.ClassCheminReporting(Self, aChemin);

        if (!(mrCommun.Units.mrCommun.mrDirectoryExists(lCheminFichier)))
        {
          SysUtils.ForceDirectories(lCheminFichier);
        }

        try
        {
          lResult = SysUtils.FindFirst(lCheminFichier + "*" + mrConstante.Units.mrConstante.cExtensionReporting, 63, ref lSearchRec);
          if (lResult == 0)
          {
            do
            {
              aListe.Add(mrCommun.Units.mrCommun.DonnerFichierSansExtension(lSearchRec.Name));
              lResult = SysUtils.FindNext(ref lSearchRec);
            }
            while (!(lResult != 0));
          }
        }
        finally
        {
          SysUtils.FindClose(ref lSearchRec);
        }
      }
    }
    #endregion

    public void ChargerParamCenter()
    {
      TChargementInfo lChargementInfo = this.GetFichierReportingInf();
      if (lChargementInfo.Nom == "")
        lChargementInfo = this.GetFichierReportingInf();

      TXMLDocument mrXMLDocument = new TXMLDocument(this);
      mrXMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
      mrXMLDocument.Active = true;
      // Stream content is decrypted before parsing, and both the source stream and the decrypted
      // stream are freed afterwards.
      if (lChargementInfo.IsStream)
      {
        TStream lStreamDecrypter = mrCommun.Units.mrCommun.DecrypterStream(lChargementInfo.Stream);
        mrXMLDocument.LoadFromStream(lStreamDecrypter, TXMLEncodingType.xetUnknown);

        lChargementInfo.Stream.Free();
        lStreamDecrypter.Free();
      }
      else
        if (SysUtils.FileExists(lChargementInfo.Fichier))
        {
          try
          {
            mrXMLDocument.LoadFromFile(lChargementInfo.Fichier);
          }
          catch (Exception E)
          {
            // Any load failure is rethrown with the file name in the message and the original
            // message as detail.
            throw new ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { lChargementInfo.Fichier }), E.Message);
          }
        }
        else
          return;

      // Only a non-empty value replaces the value in memory, so an empty key in the file does not
      // erase a value already set.
      if (mrXMLDocument.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleUrlCenter].Text != "")
        this.FAdresseCenter = mrXMLDocument.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleUrlCenter].Text; 
      if (mrXMLDocument.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleCheminCenter].Text != "")
        this.FCheminCenter = mrXMLDocument.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleCheminCenter].Text;
    }

    /// <summary>
    /// Writes the same two keys that ChargerParamCenter reads, under a root element named after the
    /// class. The file is written only for network logins.
    /// </summary>
    public void SauverReportingInf()
    {
      TXMLDocument mrXMLDocument = new TXMLDocument(this);
      mrXMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
      mrXMLDocument.Active = true;
      mrXMLDocument.Options = mrXMLDocument.Options | TXMLDocOptions.doNodeAutoIndent;

      mrXMLDocument.DocumentElement = mrXMLDocument.CreateElement(TmrComponent.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ProjetWebFactory), "");

      IXMLNode lNode;
      lNode = mrXMLDocument.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleUrlCenter, -1);
        lNode.Text = this.FAdresseCenter;

      lNode = mrXMLDocument.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleCheminCenter, -1);
        lNode.Text = this.FCheminCenter;
      
      if (this.FmrLogin.IsReseau())
      {
        mrCommun.Units.mrCommun.SauverXMLDocument(mrXMLDocument, this.FichierReportingInf());
      }
    }

    #region ClassCreerChargementInfo (+)

    /// <summary>
    /// For network logins, the info points to the reporting file path. For other logins, the info
    /// is returned with its default values.
    /// </summary>
    [TMethodAttribute(4u)]
    public static TChargementInfo ClassCreerChargementInfo(ProjetWebFactory Self, TmrLogin aLogin, TmrProjet aProjet, string aNomReporting)
    {
      TChargementInfo result = new TChargementInfo();

      if (aLogin.IsReseau())
      {
        result.IsStream = false;
        result.Fichier = TmrReporting.ClassGetFichierReporting(TmrReporting.ReportingFactory.SharedInstance, aProjet, aNomReporting);
      }
      return result;
    }

    #endregion

    #region ClassRenommerReporting (+)

    [TMethodAttribute(4u)]
    public static void ClassRenommerReporting(ProjetWebFactory Self, TmrLogin aLogin, TmrProjet aProjet, string aAncienNom, string aNouveauNom)
    {
      if (aLogin.IsReseau())
      {
        // Both paths come from the same helper, so the file stays in the same folder and only its
        // name changes.
        string lCheminFichier = TmrReporting.ClassGetFichierReporting(TmrReporting.ReportingFactory.SharedInstance, aProjet, aAncienNom);
        string lNomFichierNouveau = TmrReporting.ClassGetFichierReporting(TmrReporting.ReportingFactory.SharedInstance, aProjet, aNouveauNom);

        SysUtils.RenameFile(lCheminFichier, lNomFichierNouveau);
      }
    }

    #endregion

    #region ClassSupprimerReporting (+)

    [TMethodAttribute(4u)]
    public static void ClassSupprimerReporting(ProjetWebFactory Self, TmrLogin aLogin, TmrProjet aProjet, string aNomReporting)
    {
      // The reporting file path is built the same way as for loading and renaming.
      if (aLogin.IsReseau())
        mrCommun.Units.mrCommun.SupprimerFichier(TmrReporting.ClassGetFichierReporting(TmrReporting.ReportingFactory.SharedInstance, aProjet, aNomReporting), true);
    }

    #endregion
    
    [Browsable(false)]
    public TmrReportingList mrReportingList {
      get {
        TmrReportingList result = this.FmrReportingList;

        return result;
      }
    }

    [Browsable(false)]
    public bool IsAvertissementVersionReportingDejaFait {
      get {
        bool result = this.FIsAvertissementVersionReportingDejaFait;

        return result;
      }
      set {
        this.FIsAvertissementVersionReportingDejaFait = value;
      }
    }

    [Browsable(false)]
    public string AdresseCenter {
      get {
        string result = this.FAdresseCenter;

        return result;
      }
      set {
        this.FAdresseCenter = value;
      }
    }
    [Browsable(false)]
    public string CheminCenter
    {
      get
      {
        string result = this.FCheminCenter;

        return result;
      }
      set
      {
        this.FCheminCenter = value;
      }
    }
    /// <summary>
    /// The getter applies AdjustAnsiCurrencyStrSize to the value it returns, and the setter applies
    /// it to the stored value.
    /// </summary>
    [Browsable(false)]
    public TFormatSettings FormatSettings {
      get {
        TFormatSettings result = new TFormatSettings();
        result = this.FFormatSettings;
        result.AdjustAnsiCurrencyStrSize();

        return result;
      }
      set {
        this.FFormatSettings = value;
        this.FFormatSettings.AdjustAnsiCurrencyStrSize();
      }
    }

    #region Nested type: ProjetWebFactory

    [CLSCompliant(false), ComVisible(false)]
    public partial class ProjetWebFactory : mrProjetBuilder.TmrProjetBuilder.ProjetBuilderFactory
    {
      /// <summary>
      /// Hides the inherited Prototype. Its parent is the builder factory's Prototype, which in
      /// turn links to the base SharedPrototype, forming a three-level chain.
      /// </summary>
      public static new ProjetWebFactory Prototype;
      static ProjetWebFactory()
      {
        Prototype = new TmrProjetWeb.ProjetWebFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TmrProjetWeb).TypeHandle);
      }

      public ProjetWebFactory()
      {
        this.FInstanceTypeHandle = typeof(TmrProjetWeb).TypeHandle;
        base.FClassParent = mrProjetBuilder.TmrProjetBuilder.ProjetBuilderFactory.Prototype;
      }

      public override object CreateInstance(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
      {
        object result = new TmrProjetWeb(aOwner, aLogin, aProjetList, aNom);

        return result;
      }
    }

    #endregion
	}
}
