/*
 * Adapts the spreadsheet abstraction TmrTableur to web reporting, where the workbook is a
 * TmrReporting and the sheets are its TmrPage objects, found through the web project's reporting
 * list. InterneSeConnecter has to run first: it finds the page holding the active report, or the
 * final report for a sub-report, and then the reporting that owns that page. Most queries
 * afterwards read FmrClasseur. The zone, combo and prompt queries gather that reporting's reports,
 * keep those of a given EtatType or type range, and skip the active report itself.
 * RecupererValeurDropDown and RecupererValeurInvite copy selected values from combo and list
 * reports into filter lists, and fall back to each filter's defaults when a source report is not
 * matched.
 */
namespace mrRangeWeb {

    using System;
    using Elrevia.Vcl;

    /// <summary>
    /// The constructor ties each instance to one report. The page and reporting fields stay null
    /// until InterneSeConnecter succeeds.
    /// </summary>
    public class TmrTableurWeb : mrFormatCellule.TmrTableur {

        /// <summary>
        /// Set in the constructor by casting the owner filter. Its Owner has to be a TmrProjetWeb
        /// for connecting to work. Zone, combo and prompt lists compare against it by reference to
        /// leave it out.
        /// </summary>
        internal mrReport.TmrReport FmrReportActif;
        /// <summary>
        /// The page found for the active report while connecting. InterneSeDeconnecter sets it back
        /// to null, and GetFeuilleEC wraps whatever it holds.
        /// </summary>
        internal mrPage.TmrPage FmrPageEC;
        /// <summary>
        /// The reporting that owns FmrPageEC, and the data source for most queries. Methods that
        /// dereference it throw NullReferenceException before a connection or after a
        /// disconnection.
        /// </summary>
        internal mrReporting.TmrReporting FmrClasseur;
        /// <summary>
        /// A freeze flag that is only written by Figer and Defiger and only read by IsFiged.
        /// </summary>
        internal bool FIsFiged;

        /// <summary>
        /// Resolves FmrPageEC and FmrClasseur for the active report. Only an existing reporting can
        /// be attached: a request for a new instance or a file name is rejected. The checks sit in
        /// finally, so they run after the lookup whether or not it threw.
        /// </summary>
        protected internal override void InterneSeConnecter( bool aIsNewInstance = false, string aFichier = "", bool aIsReadOnly = false) {
            // The direct cast throws InvalidCastException when the active report's owner is not a
            // web project.
            mrProjetWeb.TmrProjetWeb vProjetWeb = ( mrProjetWeb.TmrProjetWeb) FmrReportActif.Owner;

            try {
                // A sub-report is looked up through its final report, because the page is keyed by
                // that report.
                if ( FmrReportActif. IsSousReport) {
                    FmrPageEC = vProjetWeb.mrReportingList.GetPageByReport(FmrReportActif.mrReportFinal);
                } else {
                    FmrPageEC = vProjetWeb.mrReportingList.GetPageByReport(FmrReportActif);
                }
                // When no page is found, FmrClasseur keeps its earlier value. The null-page check
                // below then throws anyway.
                if ( FmrPageEC != null) {
                    FmrClasseur = ( mrReporting.TmrReporting) FmrPageEC.Owner;
                }
            } finally {
                // Opening a new instance or a file has no meaning here. Either request throws,
                // even after a successful lookup.
                if ( aIsNewInstance || aFichier != "") {
                    throw new Exception("51 : Cas non prévu");
                }

                if (FmrPageEC == null) {
                    throw new Exception("Interne : Impossible de se connecter car il n'y a pas de page en cours");
                }

                // This is reached only when a page exists whose Owner cast to TmrReporting gave
                // null.
                if (FmrClasseur == null) {
                    throw new Exception("Interne : Impossible de se connecter car il n'y a pas de reporting en cours");
                }
            }
        }

        /// <summary>
        /// Drops only the connection state. FmrReportActif is kept, so calling InterneSeConnecter
        /// again reconnects the same report.
        /// </summary>
        protected internal override void InterneSeDeconnecter() {
            FmrClasseur = null;
            FmrPageEC = null;
        }

        /// <summary>
        /// Throws with a numbered message for an operation the web spreadsheet does not accept.
        /// Many other overrides below follow the same pattern.
        /// </summary>
        protected internal override void InterneSupprimerSheetSauvegarde() {
            throw new Exception("52 : Cas non prévu");
        }

        /// <summary>
        /// The cast makes any TmrOwnerFiltre that is not a TmrReport fail with
        /// InvalidCastException. FmrPageEC keeps its default of null until a connection.
        /// </summary>
        public TmrTableurWeb(mrOwnerFiltre. TmrOwnerFiltre aReport): base(aReport) {
            FmrClasseur = null;
            FmrReportActif = ( mrReport.TmrReport) (aReport);
            FIsFiged = false;
        }

        /// <summary>
        /// Closing a file has no counterpart here, so the call throws whatever the value of
        /// aSauver.
        /// </summary>
        public override void FermerFichier( bool aSauver) {
            throw new Exception("36 : Cas non prévu");
        }

        public override void SauverClasseur( string aFichier, mrConstante.TFormatExportType aFormatExport) {
            throw new Exception("61 : Cas non prévu");
        }

        public override void SetOnAppClose() {
            throw new Exception("65 : Cas non prévu");
        }

        public override void ExcelExportPDFNatif( string aClasseurDestination) {
        }

        /// <summary>
        /// Only changes the flag that IsFiged reports; nothing else in this class reads it.
        /// </summary>
        public override void Figer() {
            FIsFiged = true;
        }

        public override void Defiger() {
            FIsFiged = false;
        }

        public override bool IsFiged() {
            bool Result = FIsFiged;
            return Result;
        }

        /// <summary>
        /// Writing a table into cells is rejected, so callers cannot use this spreadsheet as a
        /// write target.
        /// </summary>
        public override bool Ecrire(mrOwnerFiltre. TmrOwnerFiltre aReport, object aTableau, int aLigneHaut, int aColonneGauche, mrFormatCellule. TmrRange aCelluleCommentaire, bool aIsPremierReport, bool aIsAppliquerDrillColonne, bool aIsAppliquerDrillLigne) {
            throw new Exception("33 : Cas non prévu");
        }

        public override bool Dupliquer( mrProjet. TmrProjet aProjetOwner, string aNomFeuilleModele, string aNomZone, bool aIsAMAJ, bool aIsSuppr, string aFeuilleLimite, Elrevia.Vcl.TLabel aLabelTempRestant, mrFormatCellule. TProgressDuplicat aProgression) {
            throw new Exception("32 : Cas non prévu");
        }

        public override void ModifierParLot( mrProjet. TmrProjet aProjet, Elrevia.Vcl.TStringList aslDossierUtilisateur, string aDossierSource, string aModeleSource, string aDossierDest, string aModeleDest, bool aIsVerifierDestinationDansCommentaire, bool aIsVerifierCommentaireDansDestination, mrConstante.TSelectionType aSelection, bool aIsMAJ) {
            throw new Exception("55 : Cas non prévu");
        }

        public override void RetirerCommentaire() {
            throw new Exception("59 : Cas non prévu");
        }

        public override void ActiverPremiereFeuilleVisible() {
            throw new Exception("15 : Cas non prévu");
        }

        public override void ActiverFeuilleEC() {
            throw new Exception("14 : Cas non prévu");
        }

        public override void ActiverFeuille(mrFormatCellule. TmrRange aRange) {
            throw new Exception("12 : Cas non prévu");
        }

        public override void ActiverFeuille(mrFormatCellule. TmrFeuille aFeuille) {
            throw new Exception("13 : Cas non prévu");
        }

        public override void SelectionnerCellule(string aCellule) {
            throw new Exception("62 : Cas non prévu");
        }

        public override void CreerZone(mrFormatCellule. TmrRange aRange, string aNomZone) {
            throw new Exception("29 : Cas non prévu");
        }

        public override void CreerMasqueAffichageOOo(string oMasqueLocal) {
            throw new Exception("25 : Cas non prévu");
        }

        /// <summary>
        /// Throws instead of answering, so callers have to avoid asking for an active cell.
        /// GetCelluleActive below does return a range.
        /// </summary>
        public override bool HasCelluleActive() {
            throw new Exception("48 : Cas non prévu");
        }

        public override void RemplirDossierModeleList(Elrevia.Vcl.TStringList aslDossier, Elrevia.Vcl.TStringList aslModele) {
            throw new Exception("58 : Cas non prévu");
        }

        /// <summary>
        /// Builds a new TmrRangeWeb over the active report on every call, so two calls give two
        /// distinct objects.
        /// </summary>
        public override mrFormatCellule. TmrRange GetCelluleActive() {
            mrFormatCellule.TmrRange Result = new TmrRangeWeb( FmrReportActif) ;
            return Result;
        }

        public override void ForcerCalcul() {
            throw new Exception("37 : Cas non prévu");
        }

        /// <summary>
        /// Wraps the current page in a new TmrFeuilleWeb. After a disconnection the page passed in
        /// is null.
        /// </summary>
        public override mrFormatCellule. TmrFeuille GetFeuilleEC() {
            mrFormatCellule.TmrFeuille Result = new TmrFeuilleWeb( FmrPageEC) ;
            return Result;
        }

        /// <summary>
        /// Looks the page up by name among the reporting's pages and returns null for an unknown
        /// name instead of throwing. FmrClasseur has to be set.
        /// </summary>
        public override mrFormatCellule. TmrFeuille GetFeuille(string aNom) {
            mrFormatCellule.TmrFeuille Result;
            mrPage.TmrPage vTmrPage;

            vTmrPage = ( mrPage.TmrPage) (FmrClasseur.mrPageList.GetByNom(aNom, null, true));
            if (vTmrPage == null) {
                Result = null;
            } else {
                Result = new TmrFeuilleWeb( vTmrPage) ;
            }
            return Result;
        }

        /// <summary>
        /// Selections do not exist in this context, so the call throws.
        /// </summary>
        public override mrFormatCellule. TmrRange GetSelection() {
            throw new Exception("46 : Cas non prévu");
        }

        public override void SauvegarderFeuille(mrFormatCellule. TmrFeuille aFeuille, bool aIsVider) {
            throw new Exception("60 : Cas non prévu");
        }

        public override void SelectionnerFeuille(string aNomFeuille, bool aIsCreerSiInexistante) {
            throw new Exception("63 : Cas non prévu");
        }

        public override void SelectionnerFeuille(mrFormatCellule. TmrFeuille aFeuille) {
            throw new Exception("64 : Cas non prévu");
        }

        public override void GetAdresseReportDUnClasseur(Elrevia.Vcl.TStringList aList, bool aIsAvecEtatTypeDossierEtModele) {
            throw new Exception("38 : Cas non prévu");
        }

        public override void GetAdresseReportDUneFeuille(Elrevia.Vcl.TStringList aList, mrFormatCellule. TmrFeuille aFeuille) {
            throw new Exception("39 : Cas non prévu");
        }

        public override void GetAdresseReportSelected(Elrevia.Vcl.TStringList aList) {
            throw new Exception("40 : Cas non prévu");
        }

        public override void GetRangeCommentaireReportClasseur(mrFormatCellule. TmrRangeList aList) {
            throw new Exception("43 : Cas non prévu");
        }

        public override void GetRangeCommentaireReportFeuille(mrFormatCellule. TmrRangeList aList, mrFormatCellule. TmrFeuille aFeuille) {
            throw new Exception("44 : Cas non prévu");
        }

        public override void GetRangeCommentaireReportSelected(mrFormatCellule. TmrRangeList aList) {
            throw new Exception("45 : Cas non prévu");
        }

        public override bool IsReportSelected() {
            throw new Exception("54 : Cas non prévu");
        }

        /// <summary>
        /// Returns the value chosen in the named zone, or "" when no zone has that name. Only
        /// reports whose type lies in [etZoneChamp, etListe] count, and the first one with
        /// the name wins. The out flag is set false and stays false. An early return still runs the
        /// finally, so the temporary list is freed.
        /// </summary>
        public override string GetValeurZoneTestAlignement(string aNomZone, mrFormatCellule. TmrRange aCellule, bool aIsCommaText, mrConstante.TCalculType aCalculType, bool aIsAlignedHorizontalPossible, bool aIsAlignedVerticalPossible, bool aIsFormule, out bool aIsAlignementUtilise) {
            int I;
            mrReport.TmrReportList vTmrReportList;
            mrConstante.TReportType vReportType;
            Elrevia.Vcl.TStringList vStringList;
            int I_down;
            string Result = "";

            // An out parameter has to be assigned on every path, so it is set before the lookup
            // that might throw.
            aIsAlignementUtilise = false;
            vTmrReportList = new mrReport.TmrReportList();
            try
            {
                // Collects every report of the connected reporting. The loop below then scans them
                // in that order.
                FmrClasseur.RemplirReportList(vTmrReportList);
                for ( I = 0; I <= vTmrReportList.Count - 1; I ++) {
                    vReportType = vTmrReportList[I].EtatType;
                    // The check relies on the enum's declared order. Every report type from
                    // etZoneChamp through etListe counts as a zone.
                    if ( vReportType >= mrConstante.TReportType.etZoneChamp && vReportType <= mrConstante.TReportType.etListe) {
                        if ( vTmrReportList[I].Nom == aNomZone) {
                            // With no selection the zone's default condition is returned. If that
                            // is empty too, cEmpty is returned, so the caller can tell a found
                            // zone with no value from a missing zone, which gives "".
                            if ( vTmrReportList[I].ValeurSelectionned.Count == 0) {
                                Result = vTmrReportList[I].ValeurDefautCondition;
                                if ( Result != "") {
                                    return Result;
                                }
                                Result = mrConstante.Units.mrConstante.cEmpty;
                                return Result;
                            }

                            // A single selection is returned as is, unless comma text was asked
                            // for. In that case even one value goes through the CommaText path
                            // below.
                            if ( vTmrReportList[I].ValeurSelectionned.Count == 1 && ! aIsCommaText) {
                                Result = vTmrReportList[I].ValeurSelectionned[0];
                                if ( Result != "") {
                                    return Result;
                                }
                                Result = mrConstante.Units.mrConstante.cEmpty;
                                return Result;
                            }
                            // Empty selections become cEmpty so they keep their position in the
                            // joined text. For example, selections "A", "" and "B" yield the
                            // CommaText of A, cEmpty and B.
                            vStringList = new Elrevia.Vcl.TStringList();
                            for ( I_down = 0; I_down <= vTmrReportList[I].ValeurSelectionned.Count - 1; I_down ++) {
                                if ( vTmrReportList[I].ValeurSelectionned[I_down] == "") {
                                    vStringList.Add(mrConstante.Units.mrConstante.cEmpty);
                                } else {
                                    vStringList.Add(vTmrReportList[I].ValeurSelectionned[I_down]);
                                }
                            }
                            Result = vStringList.CommaText;
                            vStringList.Free();
                            return Result;
                        }
                    }
                }
            }
            finally
            {
                vTmrReportList.Free();
            }
            // Reached only when no zone report carries the name, so Result is still "".
            return Result;
        }

        /// <summary>
        /// Lists the names of zone-type reports, from the header page first and then from each page
        /// in page-list order, leaving out the active report. aType, when given, receives the
        /// matching TypageCondition enum name at the same index. Names found on several pages are
        /// added once per occurrence.
        /// </summary>
        public override void RecupererZoneList(Elrevia.Vcl.TStrings aListe, Elrevia.Vcl.TStringList aType) {
            int I;
            mrConstante.TReportType vReportType;
            int J;

            // Both lists are cleared first, so their contents are replaced rather than added to.
            // aType is optional.
            aListe.Clear();
            if ( aType != null) {
                aType.Clear();
            }
            for ( I = 0; I <= FmrClasseur.mrPageEntete.mrReportList.Count - 1; I ++) {
                // Compared by reference, so only the active report object itself is skipped, not
                // another report with the same name.
                if ( ! (object.ReferenceEquals(FmrReportActif, FmrClasseur.mrPageEntete.mrReportList[I]) )) {
                    vReportType = FmrClasseur.mrPageEntete.mrReportList[I].EtatType;
                    if ( vReportType >= mrConstante.TReportType.etZoneChamp && vReportType <= mrConstante.TReportType.etListe) {
                        aListe.Add(FmrClasseur.mrPageEntete.mrReportList[I].Nom);
                        if ( aType != null) {
                            // The enum value is converted to int and then to its declared name
                            // through TypInfo. This keeps the type entries in line with aListe.
                            aType.Add(Elrevia.Vcl.Units.TypInfo.GetEnumName( typeof(mrConstante.TChampType), (int) FmrClasseur.mrPageEntete.mrReportList[I].TypageCondition));
                        }
                    }
                }
            }
            // Only pages in mrPageList are scanned here. The header page was handled by the loop
            // above.
            for ( I = 0; I <= FmrClasseur.mrPageList.Count - 1; I ++) {
                for ( J = 0; J <= FmrClasseur.mrPageList[I].mrReportList.Count - 1; J ++) {
                    if ( ! (object.ReferenceEquals(FmrClasseur.mrPageList[I].mrReportList[J], FmrReportActif) )) {
                        vReportType = FmrClasseur.mrPageList[I].mrReportList[J].EtatType;
                        if ( vReportType >= mrConstante.TReportType.etZoneChamp && vReportType <= mrConstante.TReportType.etListe) {
                            aListe.Add(FmrClasseur.mrPageList[I].mrReportList[J].Nom);
                            if ( aType != null) {
                                aType.Add(Elrevia.Vcl.Units.TypInfo.GetEnumName( typeof(mrConstante.TChampType), (int) FmrClasseur.mrPageList[I].mrReportList[J].TypageCondition));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills aList with the names of the reporting's combo-box reports, in the order
        /// RemplirReportList gives them, without the active report. The temporary list is freed in
        /// finally, even if filling it throws.
        /// </summary>
        public override void GetComboExistanteList(Elrevia.Vcl.TStrings aList) {
            int I;
            mrReport.TmrReportList vTmrReportList;

            aList.Clear();
            vTmrReportList = new mrReport.TmrReportList();
            try
            {
                FmrClasseur.RemplirReportList(vTmrReportList);
                for ( I = 0; I <= vTmrReportList.Count - 1; I ++) {
                    if ( (! ReferenceEquals(vTmrReportList[I], FmrReportActif)) && vTmrReportList[I].EtatType == mrConstante.TReportType.etComboBox) {
                        aList.Add(vTmrReportList[I].Nom);
                    }
                }
            }
            finally
            {
                vTmrReportList.Free();
            }
        }

        /// <summary>
        /// Lists the names of etListe reports other than the active one. An excluded cell is
        /// rejected once the temporary list exists, so the finally still frees it.
        /// </summary>
        public override void GetNomNouvelleInviteList(mrProjet. TmrProjet aProjetOwner, Elrevia.Vcl.TStrings aList, mrFormatCellule. TmrRange aCelluleExclue) {
            int I;
            mrReport.TmrReportList vTmrReportList;

            aList.Clear();
            vTmrReportList = new mrReport.TmrReportList();
            try
            {
                FmrClasseur.RemplirReportList(vTmrReportList);
                if ( aCelluleExclue != null) {
                    throw new Exception("21 : Cas non prévu");
                }
                for ( I = 0; I <= vTmrReportList.Count - 1; I ++) {
                    if ( (! ReferenceEquals(vTmrReportList[I], FmrReportActif)) && vTmrReportList[I].EtatType == mrConstante.TReportType.etListe) {
                        aList.Add(vTmrReportList[I].Nom);
                    }
                }
            }
            finally
            {
                vTmrReportList.Free();
            }
        }

        public override void CreerNouveauClasseur(string aNomFeuille) {
            throw new Exception("26 : Cas non prévu");
        }

        public override void CreerNouvelleFeuille(string aNomFeuille) {
            throw new Exception("27 : Cas non prévu");
        }

        /// <summary>
        /// Returns the names of the pages in mrPageList in order. The header page is not part of
        /// that list and so does not appear.
        /// </summary>
        public override void RemplirFeuilleNomList(Elrevia.Vcl.TStrings aList) {
            int I;

            aList.Clear();
            for ( I = 0; I <= FmrClasseur.mrPageList.Count - 1; I ++) {
                aList.Add(FmrClasseur.mrPageList[I].Nom);
            }
        }

        public override void ChargerCelluleCommentaireNomList(Elrevia.Vcl.TStrings aList, string aNomFeuille) {
            throw new Exception("18 : Cas non prévu");
        }

        public override void Imprimer(string aNomImprimante) {
            throw new Exception("50 : Cas non prévu");
        }

        /// <summary>
        /// Reports the connected reporting's name as the workbook name. It needs a prior successful
        /// connection.
        /// </summary>
        public override string NomClasseur() {
            string Result = FmrClasseur.Nom;
            return Result;
        }

        public override string NomFeuilleActive() {
            throw new Exception("56 : Cas non prévu");
        }

        public override mrFormatCellule. TmrRange Effacer(mrFormatCellule. TmrRange aCellule, bool aIsMAJ, bool aIsEffacerGraphique, bool aIsReportExecuterAvecGraphe, bool aIsEffacerTCD, bool aIsVider, mrChampBI. TmrChampBIList aChampListingList, mrFormatCellule. TSetProprieteReport aSet, bool aIsAjoutSupprLigne, bool aIsAjoutSupprColonne, int aNbreLigne = -1, int aNbreColonne = -1) {
            throw new Exception("35 : Cas non prévu");
        }

        public override void CreerTCD(mrFormatCellule. TmrRange aRangeSource, bool aIsTCDACote, string aNomZone, string aNomTCD, mrChampBI. TmrChampBIList aChampListingList) {
            throw new Exception("28 : Cas non prévu");
        }

        public override string DefinirNomTCD(mrFormatCellule. TmrRange aRangeSource, bool aIsTCDACote, string aNomZone, string aNomTCD) {
            throw new Exception("31 : Cas non prévu");
        }

        public override void DefinirNomSlicer(mrChampBI. TmrChampBIList aChampListingList, Elrevia.Vcl.TStringList aNomSlicerList) {
            throw new Exception("30 : Cas non prévu");
        }

        /// <summary>
        /// No spreadsheet application version applies here, so each of these four version checks
        /// returns false. Callers that branch on them take their false path.
        /// </summary>
        public override bool IsExcel2007OuSuperieur() {
            bool Result = false;
            return Result;
        }

        public override bool IsExcel2010OuSuperieur() {
            bool Result = false;
            return Result;
        }

        public override bool IsExcel2003OuSuperieur() {
            bool Result = false;
            return Result;
        }

        public override bool IsExcel2002OuInferieur() {
            bool Result = false;
            return Result;
        }

        public override void AjouterSparkline(mrFormatCellule. TmrRange aRangeSource, mrFormatCellule. TmrRange aRangeDestination, object aSparklinePropriete) {
            throw new Exception("17 : Cas non prévu");
        }

        /// <summary>
        /// Copies combo-box selections into the report's combo filters. mrTag counts how many of a
        /// filter's sources were matched, and unmatched filters are reset to their defaults
        /// afterwards.
        /// </summary>
        public override void RecupererValeurDropDown(mrOwnerFiltre. TmrOwnerFiltre aReport, bool aIsFiltreWhere) {
            int I;
            mrFiltreReport. TmrFiltreReportList vTmrFiltreReportList_A;
            mrReport.TmrReportList vTmrReportList;
            mrReport.TmrReport aReport_asCast;

            aReport_asCast = ( mrReport.TmrReport) (aReport);
            vTmrFiltreReportList_A = new mrFiltreReport.TmrFiltreReportList();
            aReport_asCast.RemplirFiltreComboList(aIsFiltreWhere, vTmrFiltreReportList_A, true, false, false);
            // Tags start at 0. Each Liste1 or Liste2 match below adds 1.
            for ( I = 0; I <= vTmrFiltreReportList_A.Count - 1; I ++) {
                vTmrFiltreReportList_A[I].mrTag = 0;
            }
            vTmrReportList = new mrReport.TmrReportList();
            FmrClasseur.RemplirReportList(vTmrReportList);
            // Only etComboBox reports can feed values. For each one, every filter is checked
            // against both of its list names.
            for ( int I_down = 0; I_down <= vTmrReportList.Count - 1; I_down ++) {
                if ( vTmrReportList[I_down].EtatType == mrConstante.TReportType.etComboBox) {
                    for ( I = 0; I <= vTmrFiltreReportList_A.Count - 1; I ++) {
                        // A Liste1 match is made whatever the operator. Valeur1 is replaced by the
                        // first selected value, or by the combo's default condition when nothing
                        // is selected.
                        if ( vTmrFiltreReportList_A[I].Liste1 == vTmrReportList[I_down].Nom) {
                            vTmrFiltreReportList_A[I].Valeur1.Clear();
                            if ( vTmrReportList[I_down].ValeurSelectionned.Count > 0) {
                                vTmrFiltreReportList_A[I].Valeur1.Add(vTmrReportList[I_down].ValeurSelectionned[0]);
                            } else {
                                vTmrFiltreReportList_A[I].Valeur1.Add(vTmrReportList[I_down].ValeurDefautCondition);
                            }
                            vTmrFiltreReportList_A[I].mrTag = vTmrFiltreReportList_A[I].mrTag + 1;
                        }
                        // Only range operators, in [opComprisEntre, opNonComprisEntre], have a second bound fed
                        // from Liste2.
                        if ( vTmrFiltreReportList_A[I].Operateur >= mrConstante.TFiltreOperateurType.opComprisEntre && vTmrFiltreReportList_A[I].Operateur <= mrConstante.TFiltreOperateurType.opNonComprisEntre && vTmrFiltreReportList_A[I].Liste2 == vTmrReportList[I_down].Nom) {
                            if ( vTmrReportList[I_down].ValeurSelectionned.Count > 0) {
                                vTmrFiltreReportList_A[I].Valeur2 = vTmrReportList[I_down].ValeurSelectionned[0];
                            } else {
                                vTmrFiltreReportList_A[I].Valeur2 = vTmrReportList[I_down].ValeurDefautCondition;
                            }
                            vTmrFiltreReportList_A[I].mrTag = vTmrFiltreReportList_A[I].mrTag + 1;
                        }
                    }
                }
            }
            // A plain filter needs at least one match. A range filter needs two matches, or it
            // falls back on both default bounds. For example, a between filter matched only on
            // Liste1 ends with a tag of 1, which is below 2, so both Valeur1 and Valeur2 are reset
            // and the copied combo value is dropped.
            for ( I = 0; I <= vTmrFiltreReportList_A.Count - 1; I ++) {
                if ( vTmrFiltreReportList_A[I].Operateur < mrConstante.TFiltreOperateurType.opComprisEntre || vTmrFiltreReportList_A[I].Operateur > mrConstante.TFiltreOperateurType.opNonComprisEntre) {
                    if ( vTmrFiltreReportList_A[I].mrTag < 1) {
                        vTmrFiltreReportList_A[I].Valeur1.Clear();
                        vTmrFiltreReportList_A[I].Valeur1.Add(vTmrFiltreReportList_A[I].Valeur1ParDefaut);
                    }
                } else if ( vTmrFiltreReportList_A[I].mrTag < 2) {
                    vTmrFiltreReportList_A[I].Valeur1.Clear();
                    vTmrFiltreReportList_A[I].Valeur1.Add(vTmrFiltreReportList_A[I].Valeur1ParDefaut);
                    vTmrFiltreReportList_A[I].Valeur2 = vTmrFiltreReportList_A[I].Valeur2ParDefaut;
                }
            }
            vTmrReportList.Free();
            vTmrFiltreReportList_A.Free();
        }

        /// <summary>
        /// Copies list selections into the report's prompt filters. mrTag starts as a bit set of
        /// prompts still missing, and each prompt found clears its bit.
        /// </summary>
        public override void RecupererValeurInvite(mrOwnerFiltre. TmrOwnerFiltre aReport, bool aIsFiltreWhere) {
            int I;
            mrFiltreReport. TmrFiltreReportList vTmrFiltreReportList_I;
            mrReport.TmrReportList vTmrReportList;
            string vMessage;
            mrReport.TmrReport aReport_asCast;

            aReport_asCast = ( mrReport.TmrReport) (aReport);
            vTmrFiltreReportList_I = new mrFiltreReport.TmrFiltreReportList();
            aReport_asCast.RemplirFiltreInviteList(aIsFiltreWhere, vTmrFiltreReportList_I, true, false, true);
            // Range operators wait for both prompts, giving 1 + 2 = 3. All other operators wait
            // only for Invite1, giving 1.
            for ( I = 0; I <= vTmrFiltreReportList_I.Count - 1; I ++) {
                if ( vTmrFiltreReportList_I[I].Operateur >= mrConstante.TFiltreOperateurType.opComprisEntre && vTmrFiltreReportList_I[I].Operateur <= mrConstante.TFiltreOperateurType.opNonComprisEntre) {
                    vTmrFiltreReportList_I[I].mrTag = 3;
                } else {
                    vTmrFiltreReportList_I[I].mrTag = 1;
                }
            }
            vTmrReportList = new mrReport.TmrReportList();
            FmrClasseur.RemplirReportList(vTmrReportList);
            for ( int I_down = 0; I_down <= vTmrReportList.Count - 1; I_down ++) {
                if ( vTmrReportList[I_down].EtatType == mrConstante.TReportType.etListe) {
                    for ( I = 0; I <= vTmrFiltreReportList_I.Count - 1; I ++) {
                        // Valeur1 takes the whole selection through CommaText, so several values
                        // are kept. Valeur2 below takes only the first selected value.
                        if ( vTmrFiltreReportList_I[I].Invite1 == vTmrReportList[I_down].Nom) {
                            if ( vTmrReportList[I_down].ValeurSelectionned.Count > 0) {
                                vTmrFiltreReportList_I[I].Valeur1.CommaText = vTmrReportList[I_down].ValeurSelectionned.CommaText;
                            } else {
                                vTmrFiltreReportList_I[I].Valeur1.CommaText = vTmrReportList[I_down].ValeurDefautCondition;
                            }
                            // Clears the Invite1 bit; 1 becomes 0, 3 becomes 2.
                            vTmrFiltreReportList_I[I].mrTag = vTmrFiltreReportList_I[I].mrTag - 1;
                        }
                        if ( vTmrFiltreReportList_I[I].Operateur >= mrConstante.TFiltreOperateurType.opComprisEntre && vTmrFiltreReportList_I[I].Operateur <= mrConstante.TFiltreOperateurType.opNonComprisEntre && vTmrFiltreReportList_I[I].Invite2 == vTmrReportList[I_down].Nom) {
                            if ( vTmrReportList[I_down].ValeurSelectionned.Count > 0) {
                                vTmrFiltreReportList_I[I].Valeur2 = vTmrReportList[I_down].ValeurSelectionned[0];
                            } else {
                                vTmrFiltreReportList_I[I].Valeur2 = vTmrReportList[I_down].ValeurDefautCondition;
                            }
                            // Clears the Invite2 bit. A range filter that has found both prompts
                            // ends at 3 - 1 - 2 = 0.
                            vTmrFiltreReportList_I[I].mrTag = vTmrFiltreReportList_I[I].mrTag - 2;
                        }
                    }
                }
            }
            // A tag of 0 means every prompt was found. A tag of 1 means the first prompt is
            // missing, and 2 means the second is missing. A range filter left at 3, with neither
            // prompt found, has both prompts reported and both bounds reset to their defaults.
            // For example, a Between with only Invite2 found ends at 3 - 2 = 1, so only
            // Invite1 is reported.
            for ( I = 0; I <= vTmrFiltreReportList_I.Count - 1; I ++) {
                if ( vTmrFiltreReportList_I[I].mrTag == 1 || vTmrFiltreReportList_I[I].mrTag == 3) {
                    // The not-found resource string is formatted with the missing prompt's name
                    // and passed to ClassMessageErreur on the shared report factory instance. Then
                    // Valeur1 falls back to its default.
                    vMessage = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_InviteIntrouvable, new object [] { vTmrFiltreReportList_I[I].Invite1 }) ;
                    mrReport.TmrReport.ClassMessageErreur( mrReport.TmrReport.TmrReportFactory.reportFactoryInstance, vMessage, "", true);
                    vTmrFiltreReportList_I[I].Valeur1.Clear();
                    vTmrFiltreReportList_I[I].Valeur1.Add(vTmrFiltreReportList_I[I].Valeur1ParDefaut);
                }
                if ( vTmrFiltreReportList_I[I].mrTag == 2 || vTmrFiltreReportList_I[I].mrTag == 3) {
                    vMessage = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_InviteIntrouvable, new object [] { vTmrFiltreReportList_I[I].Invite2 }) ;
                    mrReport.TmrReport.ClassMessageErreur( mrReport.TmrReport.TmrReportFactory.reportFactoryInstance, vMessage, "", true);
                    vTmrFiltreReportList_I[I].Valeur2 = vTmrFiltreReportList_I[I].Valeur2ParDefaut;
                }
            }
            vTmrReportList.Free();
            vTmrFiltreReportList_I.Free();
        }

        public override void RecupererValeurZoneChampFixerSurZone(mrOwnerFiltre. TmrOwnerFiltre aReport) {
            throw new Exception("57 : Cas non prévu");
        }

        /// <summary>
        /// Asks the active report for its comment with fixed arguments. No cell position is read
        /// from the page.
        /// </summary>
        public override string GetCelluleActiveCommentaire() {
            string Result = FmrReportActif.Commentaire(1, 1, 1, 1, "", false, false);

            return Result;
        }

        public override bool HasCelluleActiveCommentaire() {
            throw new Exception("49 : Cas non prévu");
        }

        public override mrFormatCellule. TmrRange GetCelluleCommentaire(mrFormatCellule. TmrRange aRange) {
            throw new Exception("41 : Cas non prévu");
        }

        public override void GetCelluleCommentaireRuptureList(mrFormatCellule. TmrRangeList aListe, string aCommentaire, mrFormatCellule. TmrRange aCelluleCommentaire) {
            throw new Exception("42 : Cas non prévu");
        }

        public override bool AfficherCombo(mrOwnerFiltre. TmrOwnerFiltre aReport, int PosX0, int PosY0, bool aIsMAJ) {
            throw new Exception("16 : Cas non prévu");
        }

        public override void Graphe(mrOwnerFiltre. TmrOwnerFiltre aReport, bool aIsMAJ, mrFormatCellule. TmrRange aCelluleReport, bool aIsBoutonGraphe) {
            throw new Exception("47 : Cas non prévu");
        }

        public override void EcrireConfigurationZoom(bool aIsJusteFeuilleActive, mrFormatCellule. TmrFeuille aFeuille, string aConfig, string aCommentaire, bool aIsReduireCommentaire) {
            throw new Exception("34 : Cas non prévu");
        }

        public override bool IsAlerteActived(mrProjet. TmrProjet aProjet, string aClasseur, string aFeuille, string aCellule, out string aMessage, bool aIsAlignedHorizontalPossible, bool aIsAlignedVerticalPossible) {
            throw new Exception("53 : Cas non prévu");
        }

        /// <summary>
        /// Read-only access to the connected reporting. It is null before InterneSeConnecter and
        /// after InterneSeDeconnecter.
        /// </summary>
        [ System.ComponentModel.BrowsableAttribute(true)]
        public mrReporting. TmrReporting mrClasseur {
            get {
                mrReporting.TmrReporting Result = FmrClasseur;
                return Result;
            }
        }

        /// <summary>
        /// A metaclass-style factory. TmrTableur.TmrTableurMetaclass callers use it to create web
        /// spreadsheets without naming the class.
        /// </summary>
        [ CLSCompliantAttribute(false)]
        [ System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TableurWebFactory : mrFormatCellule.TmrTableur.TmrTableurMetaclass {
            public static TableurWebFactory tableurWebFactoryInstance;
            public TableurWebFactory() {
                // Records the created type and chains to the base metaclass instance as its
                // parent.
                FInstanceTypeHandle = typeof(TmrTableurWeb).TypeHandle;
                FClassParent = mrFormatCellule.TmrTableur.TmrTableurMetaclass.Instance;
            }

            /// <summary>
            /// Builds the shared factory instance once. It also forces TmrTableurWeb's static
            /// initialization, so the class is ready before the first CreateTableur call.
            /// </summary>
            static TableurWebFactory() {
                tableurWebFactoryInstance = new TmrTableurWeb.TableurWebFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRangeWeb.TmrTableurWeb).TypeHandle);

            }

            /// <summary>
            /// Returns a new TmrTableurWeb typed as object. The constructor's cast means aReport
            /// has to be a TmrReport.
            /// </summary>
            public override object CreateTableur(mrOwnerFiltre.TmrOwnerFiltre aReport) {
                object Result;

                Result = new TmrTableurWeb(aReport);
                return Result;
            }

            public override void ClassFermerTableur() {
                throw new Exception("66 : Cas non prévu");
            }

            public override void ClassInstallBarreOutil() {
                throw new Exception("22 : Cas non prévu");
            }

            public override void ClassUninstallBarreOutil() {
                // Unlike most rejections in this class, this message carries no number.
                throw new Exception("Cas non prévu");
            }

            public override void ClassEffacerReportSelected(mrProjet.TmrProjet aProjet) {
                throw new Exception("20 : Cas non prévu");
            }

            public override void ClassAnnuler() {
                throw new Exception("19 : Cas non prévu");
            }

            public override string ClassSyntaxerNomFeuille(string aNom) {
                throw new Exception("24 : Cas non prévu");
            }

            public override string ClassSyntaxerAlerte(mrProjet.TmrProjet aProjet, mrComponent.TmrLangue aLangue, mrFormatCellule.TmrAlerte aAlerte, mrConstante.TDispositionFiltreRupture aDisposition, string aLibelle) {
                throw new Exception("23 : Cas non prévu");
            }
        }
    }
}
