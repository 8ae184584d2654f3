/*
 * Declares the abstract members that every spreadsheet kind derived from TmrTableur must override.
 * These cover connecting and disconnecting, saving and closing the workbook, activating and
 * selecting sheets, writing and erasing reports, reading comment cells, creating zones, TCD,
 * slicers and sparklines, and version tests. Callers hold a TmrTableur reference, and the concrete
 * subclass supplies every body. The Interne members are protected internal, so only subclasses and
 * code in the same assembly reach them. Operations called on the kind rather than on an instance
 * are declared separately, on the nested TmrTableurMetaclass.
 */
using Elrevia.Delphi;

namespace mrFormatCellule
{
  /// <summary>
  /// The members each spreadsheet kind implements (the web one in mrRangeWeb.TmrTableurWeb).
  /// </summary>
  public abstract partial class TmrTableur
  {
    /// <summary>
    /// Every parameter has a default, so a bare call passes false, an empty file name and false; an
    /// override cannot tell a bare call from one that spells out those same values.
    /// </summary>
    protected internal abstract void InterneSeConnecter(bool aIsNewInstance = false, string aFichier = "", bool aIsReadOnly = false);

    protected internal abstract void InterneSeDeconnecter();

    protected internal abstract void InterneSupprimerSheetSauvegarde();

    public abstract void FermerFichier(bool aSauver);

    public abstract void SauverClasseur(string aFichier, mrConstante.TFormatExportType aFormatExport);

    public abstract void SetOnAppClose();

    public abstract void ExcelExportPDFNatif(string aClasseurDestination);

    public abstract void Figer();

    public abstract void Defiger();

    public abstract bool IsFiged();

    public abstract bool Ecrire(mrOwnerFiltre.TmrOwnerFiltre aReport, object aTableau, int aLigneHaut, int aColonneGauche, TmrRange aCelluleCommentaire, bool aIsPremierReport, bool aIsAppliquerDrillColonne, bool aIsAppliquerDrillLigne);

    public abstract bool Dupliquer(mrProjet.TmrProjet aProjetOwner, string aNomFeuilleModele, string aNomZone, bool aIsAMAJ, bool aIsSuppr, string aFeuilleLimite, Elrevia.Vcl.TLabel aLabelTempRestant, TProgressDuplicat aProgression);

    public abstract void ModifierParLot(mrProjet.TmrProjet aProjet, Elrevia.Vcl.TStringList aslDossierUtilisateur, string aDossierSource, string aModeleSource, string aDossierDest, string aModeleDest, bool aIsVerifierDestinationDansCommentaire, bool aIsVerifierCommentaireDansDestination, mrConstante.TSelectionType aSelection, bool aIsMAJ);

    public abstract void RetirerCommentaire();

    public abstract void ActiverPremiereFeuilleVisible();

    public abstract void ActiverFeuilleEC();

    /// <summary>
    /// ActiverFeuille is overloaded on a range or a sheet; the compile-time type of the argument
    /// picks the override that runs.
    /// </summary>
    public abstract void ActiverFeuille(TmrRange aRange);

    public abstract void ActiverFeuille(TmrFeuille aFeuille);

    public abstract void SelectionnerCellule(string aCellule);

    public abstract void CreerZone(TmrRange aRange, string aNomZone);

    public abstract void CreerMasqueAffichageOOo(string oMasqueLocal);

    public abstract bool HasCelluleActive();

    public abstract void RemplirDossierModeleList(Elrevia.Vcl.TStringList aslDossier, Elrevia.Vcl.TStringList aslModele);

    public abstract TmrRange GetCelluleActive();

    public abstract void ForcerCalcul();

    public abstract TmrFeuille GetFeuilleEC();

    public abstract TmrFeuille GetFeuille(string aNom);

    public abstract TmrRange GetSelection();

    public abstract void SauvegarderFeuille(TmrFeuille aFeuille, bool aIsVider);

    /// <summary>
    /// SelectionnerFeuille is overloaded: by name with the choice to create the sheet when absent,
    /// or by an existing sheet object.
    /// </summary>
    public abstract void SelectionnerFeuille(string aNomFeuille, bool aIsCreerSiInexistante);

    public abstract void SelectionnerFeuille(TmrFeuille aFeuille);

    public abstract void GetAdresseReportDUnClasseur(Elrevia.Vcl.TStringList aList, bool aIsAvecEtatTypeDossierEtModele);

    public abstract void GetAdresseReportDUneFeuille(Elrevia.Vcl.TStringList aList, TmrFeuille aFeuille);

    public abstract void GetAdresseReportSelected(Elrevia.Vcl.TStringList aList);

    public abstract void GetRangeCommentaireReportClasseur(TmrRangeList aList);

    public abstract void GetRangeCommentaireReportFeuille(TmrRangeList aList, TmrFeuille aFeuille);

    public abstract void GetRangeCommentaireReportSelected(TmrRangeList aList);

    public abstract bool IsReportSelected();

    /// <summary>
    /// aIsAlignementUtilise is an out parameter, so every override must assign it on each normal
    /// return path, and the caller receives it together with the returned string.
    /// </summary>
    public abstract string GetValeurZoneTestAlignement(string aNomZone, TmrRange aCellule, bool aIsCommaText, mrConstante.TCalculType aCalculType, bool aIsAlignedHorizontalPossible, bool aIsAlignedVerticalPossible, bool aIsFormule, out bool aIsAlignementUtilise);

    public abstract void RecupererZoneList(Elrevia.Vcl.TStrings aListe, Elrevia.Vcl.TStringList aType);

    public abstract void GetComboExistanteList(Elrevia.Vcl.TStrings aList);

    public abstract void GetNomNouvelleInviteList(mrProjet.TmrProjet aProjetOwner, Elrevia.Vcl.TStrings aList, TmrRange aCelluleExclue);

    public abstract void CreerNouveauClasseur(string aNomFeuille);

    public abstract void CreerNouvelleFeuille(string aNomFeuille);

    public abstract void RemplirFeuilleNomList(Elrevia.Vcl.TStrings aList);

    public abstract void ChargerCelluleCommentaireNomList(Elrevia.Vcl.TStrings aList, string aNomFeuille);

    public abstract void Imprimer(string aNomImprimante);

    public abstract string NomClasseur();

    public abstract string NomFeuilleActive();

    /// <summary>
    /// aNbreLigne and aNbreColonne default to -1, which is what an override receives whenever the
    /// caller leaves them out; the method hands back a TmrRange.
    /// </summary>
    public abstract TmrRange Effacer(TmrRange aCellule, bool aIsMAJ, bool aIsEffacerGraphique, bool aIsReportExecuterAvecGraphe, bool aIsEffacerTCD, bool aIsVider, mrChampBI.TmrChampBIList aChampListingList, TSetProprieteReport aSet, bool aIsAjoutSupprLigne, bool aIsAjoutSupprColonne, int aNbreLigne = -1, int aNbreColonne = -1);

    public abstract void CreerTCD(TmrRange aRangeSource, bool aIsTCDACote, string aNomZone, string aNomTCD, mrChampBI.TmrChampBIList aChampListingList);

    /// <summary>
    /// DefinirNomTCD takes the same first four arguments as CreerTCD, without the field list, and
    /// returns a name as a string.
    /// </summary>
    public abstract string DefinirNomTCD(TmrRange aRangeSource, bool aIsTCDACote, string aNomZone, string aNomTCD);

    public abstract void DefinirNomSlicer(mrChampBI.TmrChampBIList aChampListingList, Elrevia.Vcl.TStringList aNomSlicerList);

    /// <summary>
    /// Each of these four version tests is its own abstract member, so each concrete kind answers
    /// all four itself; nothing declared here ties their answers to one another.
    /// </summary>
    public abstract bool IsExcel2007OuSuperieur();

    public abstract bool IsExcel2010OuSuperieur();

    public abstract bool IsExcel2003OuSuperieur();

    public abstract bool IsExcel2002OuInferieur();

    public abstract void AjouterSparkline(TmrRange aRangeSource, TmrRange aRangeDestination, object aSparklinePropriete);

    public abstract void RecupererValeurDropDown(mrOwnerFiltre.TmrOwnerFiltre aReport, bool aIsFiltreWhere);

    public abstract void RecupererValeurInvite(mrOwnerFiltre.TmrOwnerFiltre aReport, bool aIsFiltreWhere);

    public abstract void RecupererValeurZoneChampFixerSurZone(mrOwnerFiltre.TmrOwnerFiltre aReport);

    public abstract string GetCelluleActiveCommentaire();

    public abstract bool HasCelluleActiveCommentaire();

    public abstract TmrRange GetCelluleCommentaire(TmrRange aRange);

    public abstract void GetCelluleCommentaireRuptureList(TmrRangeList aListe, string aCommentaire, TmrRange aCelluleCommentaire);

    public abstract bool AfficherCombo(mrOwnerFiltre.TmrOwnerFiltre aReport, int PosX0, int PosY0, bool aIsMAJ);

    public abstract void Graphe(mrOwnerFiltre.TmrOwnerFiltre aReport, bool aIsMAJ, TmrRange aCelluleReport, bool aIsBoutonGraphe);

    public abstract void EcrireConfigurationZoom(bool aIsJusteFeuilleActive, TmrFeuille aFeuille, string aConfig, string aCommentaire, bool aIsReduireCommentaire);

    /// <summary>
    /// aMessage is an out parameter that overrides must assign before returning normally, whatever
    /// the boolean result.
    /// </summary>
    public abstract bool IsAlerteActived(mrProjet.TmrProjet aProjet, string aClasseur, string aFeuille, string aCellule, out string aMessage, bool aIsAlignedHorizontalPossible, bool aIsAlignedVerticalPossible);

    public abstract partial class TmrTableurMetaclass
    {
      /// <summary>
      /// Because this nested class is abstract, each spreadsheet kind needs its own non-abstract
      /// subclass of it that overrides all seven members.
      /// </summary>
      public abstract void ClassFermerTableur();

      public abstract void ClassInstallBarreOutil();

      public abstract void ClassUninstallBarreOutil();

      public abstract void ClassEffacerReportSelected(mrProjet.TmrProjet aProjet);

      public abstract void ClassAnnuler();

      public abstract string ClassSyntaxerNomFeuille(string aNom);

      public abstract string ClassSyntaxerAlerte(mrProjet.TmrProjet aProjet, mrComponent.TmrLangue aLangue, TmrAlerte aAlerte, mrConstante.TDispositionFiltreRupture aDisposition, string aLibelle);
    }
  }
}
