/*
 * Wraps a TmrReport engine object for the web layer and exposes its built tables cell by cell. The
 * constructor copies the report's display, layout and chart settings into read-only properties. It
 * also sorts the report's fields into header, detail, group, sort, break, total and subtotal
 * lists. A few members (IsVide, Horodatage, the condition values) read or write the wrapped report
 * live instead of a copy. CreerReport and GenererEnregistrementList each open a TmrTableurWeb,
 * load values into the report, set its emptying flag and build their output, then disconnect and
 * free the tableur in a finally block. IsDetailOf and ZoomerMaitreDetail link master and detail
 * reports, and MyTableau answers per-cell queries on one built table, with fixed defaults for
 * empty cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI; 

using mrReport;

using mrFormatCellule;
using mrConstante;
using mrMoteurDimension;
using mrChampReport;
using mrFiltre;
using mrFiltreReport;
using mrPage; 
using mrReporting; 
using mrProjetWeb;
using mrRangeWeb;


namespace Center.Classes.MyReportDotNet
{
    /// <summary>
    /// Most public properties are snapshots taken once in the constructor, so later changes to the
    /// wrapped report are not seen through them; only the members that forward to mrReport reflect
    /// its current state.
    /// </summary>
    public class MyReport_
    {
        /// <summary>
        /// The wrapped engine report; every build, filter and zoom operation below works on this
        /// instance and changes its state.
        /// </summary>
        private mrReport.TmrReport mrReport;
        private NameHolder nameHolder;
        private string nom;
        /// <summary>
        /// Lazy cache filled by GetFormat, holding at most one MyFormat per cell disposition.
        /// </summary>
        private Dictionary<TDispositionCelluleType, MyFormat> formats;
        private mrConstante.TReportType type;
        private bool isConditionChampVisible;
        private int rang;
        private int positionLigne;
        private int positionColonne;
        private bool isMaitre;
        private bool isDetail;
        private string erreurChargement;
        private bool isTitreVide;
        private string titre;
        private int largeurListe;
        private int hauteurListe;
        private bool isHorodate;
        private bool isAffecterMasque;
        private bool isAfficherBoutonMaj;
        private int margin;
        private bool isAfficherAll;
        private bool isAfficherEmpty;
        private mrConstante.TAlignementHorzType alignementHorizontal;
        private mrConstante.TAlignementVertType alignementVertical;
        private mrConstante.TAlignementIndicateurType alignementIndicateur;

        /// <summary>
        /// Copies are taken in this order, and the field lists are built from the report's own
        /// field collections; idLangue only selects which title translation is kept.
        /// </summary>
        public MyReport_(mrReport.TmrReport report, string idLangue)
        {
            this.mrReport = report;
            this.Nom = report.Nom;
            this.nameHolder = new NameHolder("MyReport_." + this.Nom);
            this.formats = new Dictionary<TDispositionCelluleType, MyFormat>();
            this.Type = report.EtatType;
            this.IsConditionChampVisible = report.IsConditionZoneChampVisible;
            this.Rang = report.Rang;
            this.PositionLigne = report.PositionLigne;
            this.PositionColonne = report.PositionColonne;
            this.IsMaitre = report.IsMaitre;
            this.IsDetail = report.IsDetail;
            this.ErreurChargement = report.ErreurChargement;
            // Titre dans la langue du classeur (rs_Aucune quand il n'en a pas)
            mrTitre.TmrTitre titre = report.mrTitreList.get_ByIdLangue(idLangue);
            // A report with no title for the requested language ends up with an empty string here,
            // never null, so IsTitreVide becomes true.
            this.Titre = (titre == null) ? string.Empty : titre.Titre;
            this.IsTitreVide = string.IsNullOrEmpty(this.Titre);
            this.LargeurListe = report.LargeurListe;
            this.HauteurListe = report.HauteurListe;
            this.IsHorodate = report.IsHorodate;
            this.IsAffecterMasque = report.IsAffecterMasque;
            this.IsAfficherBoutonMaj = report.IsAfficherBoutonMAJ;
            this.Margin = report.Margin;
            this.IsAfficherAll = report.IsAllAAfficher;
            this.IsAfficherEmpty = report.IsEmptyAAfficher;
            this.AlignementHorizontal = report.AlignementHorizontal;
            this.AlignementVertical = report.AlignementVertical;
            // Cell reports use the cell indicator alignment and every other report type uses the
            // table one; for example an etCellule report ignores AlignementIndicateurTableau
            // entirely.
            this.AlignementIndicateur = (report.EtatType == TReportType.etCellule) ? report.AlignementIndicateurCellule : report.AlignementIndicateurTableau;
            // Champs par fonction : lignes et colonnes (en-têtes et détails), listing (groupes),
            // indicateurs (tris), ruptures ; indicateurs totalisés ; lignes et colonnes à sous-totaux
            this.SetHeaders(PageCache.Enumerer(report.mrChampLigneList).ToList());
            this.SetDetails(PageCache.Enumerer(report.mrChampColonneList).ToList());
            this.SetGroups(PageCache.Enumerer(report.mrChampListingList).ToList());
            this.SetSorts(PageCache.Enumerer(report.mrChampIndicateurList).ToList());
            this.SetBreaks(PageCache.Enumerer(report.mrChampRuptureList).ToList());
            // Totals reuse the whole indicator list only when at least one row or column total
            // exists; for example 1 row total plus 0 column totals gives 1 > 0, so totals equals
            // the indicators, while 0 + 0 yields an empty list rather than null.
            this.SetTotals((report.CountTotalLigne + report.CountTotalColonne > 0) ? PageCache.Enumerer(report.mrChampIndicateurList).ToList() : new List<ReportField>());
            // Row fields come first, then column fields, and only those reporting a subtotal are
            // kept, so the list order follows that concatenation.
            this.SetSubtotals(PageCache.Enumerer(report.mrChampLigneList).Concat(PageCache.Enumerer(report.mrChampColonneList)).Where(e => e.HasSousTotal()).ToList());
            this.TypeGraphique = report.TypeGraphique;
            this.SousTypeGraphique = report.SousTypeGraphique;
            this.CouleurFondHTML = report.CouleurFondGraphiqueHTML;
            this.ValeurMinOrdonnee = report.ValeurMinOrdonnee;
            this.ValeurMaxOrdonnee = report.ValeurMaxOrdonnee;
            this.IsGraphiqueAnime = report.IsAnimerGraphique;
            this.IsAfficherValeurGraphique = report.IsAfficherValeurGraphique;
            this.IsAfficherBordureGraphique = report.IsAfficherBordureGraphique;
            this.IsLegende = report.IsLegende;
            this.IsAfficherLibelleLegende = report.IsAfficherLibelleLegende;
            this.IsAfficherLibelleAbscisse = report.IsAfficherLibelleAbscisse;
            this.IsAfficherLibelleOrdonnee = report.IsAfficherLibelleOrdonnee;
            this.IsGraphique3D = report.IsGraphique3D;
            this.NombreValeurAbscisse = report.NombreAbscisseAffiche;
            this.IsAvecCourbeCible = report.IsCourbeCible;
            this.ValeurCourbeCible = report.ValeurCible;
            this.LibelleCourbeCible = report.LibelleCible;
            this.CouleurCourbeCible = report.CouleurCibleHTML;
            this.LargeurGraphique = report.LargeurGraphe;
            this.HauteurGraphique = report.HauteurGraphe;
            this.LibelleValeurMin = report.LibelleValeurBasseJauge;
            this.LibelleValeurMax = report.LibelleValeurHauteJauge;
            this.PositionLegende = report.PositionLegende;
        }

        public string Nom { 
            get { return nom; } 
            private set { nom = value; }
        }
        public mrConstante.TReportType Type { 
            get { return type; } 
            private set{ type = value;} 
        }
        public bool IsConditionChampVisible {  
            get { return isConditionChampVisible; }
            private set { isConditionChampVisible = value; }
        }
        public int Rang  { 
            get { return rang; }
            private set { rang = value; }
        }
        public int PositionLigne { 
            get { return positionLigne; }
            private set { positionLigne = value; }
        }
        public int PositionColonne  { 
            get { return positionColonne; }
            private set { positionColonne = value; }
        }
        public bool IsMaitre { 
            get { return isMaitre; }
            private set { isMaitre = value; }
        }
        public bool IsDetail { 
            get { return isDetail; }
            private set { isDetail = value; }
        }
        public string ErreurChargement { 
            get { return erreurChargement; }
            private set { erreurChargement = value; }
        }
        public bool IsTitreVide  { 
            get { return isTitreVide; }
            private set { isTitreVide = value; }
        }
        public string Titre { 
            get { return titre; }
            private set { titre = value; }
        }
        public int LargeurListe
        {
            get { return largeurListe; }
            private set { largeurListe = value; }
        }
        public int HauteurListe
        {
            get { return hauteurListe; }
            private set { hauteurListe = value; }
        }
        public bool IsHorodate { 
            get { return isHorodate; }
            private set { isHorodate = value; }
        }
        public bool IsAffecterMasque { 
            get { return isAffecterMasque; }
            private set { isAffecterMasque = value; }
        }
        public bool IsAfficherBoutonMaj { 
            get { return isAfficherBoutonMaj; }
            private set { isAfficherBoutonMaj = value; }
        }
        public int Margin { 
            get { return margin; }
            private set { margin = value; }
        }
        public bool IsAfficherAll { 
            get { return isAfficherAll; }
            private set { isAfficherAll = value; }
        }
        public bool IsAfficherEmpty { 
            get { return isAfficherEmpty; }
            private set { isAfficherEmpty = value; }
        }
        public mrConstante.TAlignementHorzType AlignementHorizontal { 
            get { return alignementHorizontal; }
            private set { alignementHorizontal = value; }
        }
        public mrConstante.TAlignementVertType AlignementVertical { 
            get { return alignementVertical; }
            private set { alignementVertical = value; }
        }
        public mrConstante.TAlignementIndicateurType AlignementIndicateur { 
            get { return alignementIndicateur; }
            private set { alignementIndicateur = value; }
        }
        /// <summary>
        /// Computed on each read by the wrapped report, not cached like the other properties.
        /// </summary>
        public string Horodatage  {
            get 
            {
                return mrReport.Horodater();
            }
        }
        /// <summary>
        /// Forwards directly to the report's emptying flag; CreerReport overwrites this flag on
        /// every build, so a value set here lasts only until the next build.
        /// </summary>
        public bool IsVide { 
            get
            {
                return mrReport.IsVider;     
            }
            set
            {
                mrReport.IsVider = value;                
            }
        }
        /// <summary>
        /// Headers come from the row field list and details from the column field list; all seven
        /// lists are set once in the constructor and are never null afterwards.
        /// </summary>
        List<ReportField> headers;
        internal List<ReportField> GetHeaders() { 
            return headers; 
        }
        private void SetHeaders(List<ReportField> value) { 
            headers = value; 
        }
        List<ReportField> details;
        internal List<ReportField> GetDetails() {
            return details;
        }
        private void SetDetails(List<ReportField> value) {
            details = value;
        }
        List<ReportField> groups;
        internal List<ReportField> GetGroups() {
            return groups;
        }
        private void SetGroups(List<ReportField> value) {
            groups = value;
        }
        List<ReportField> sorts;
        internal List<ReportField> GetSorts() {
            return sorts;
        }
        private void SetSorts(List<ReportField> value) {
            sorts = value;
        }
        List<ReportField> breaks;
        internal List<ReportField> GetBreaks() {
            return breaks;
        }
        private void SetBreaks(List<ReportField> value) {
            breaks = value;
        }
        List<ReportField> totals;
        internal List<ReportField> GetTotals() {
            return totals;
        }
        private void SetTotals(List<ReportField> value) {
            totals = value;
        }
        List<ReportField> subtotals;
        internal List<ReportField> GetSubtotals() {
            return subtotals;
        }
        private void SetSubtotals(List<ReportField> value) {
            subtotals = value;
        }

        mrConstante.TGraphiqueType typeGraphique;
        public mrConstante.TGraphiqueType TypeGraphique
        {
            get { return typeGraphique; }
            private set { typeGraphique = value; }
        }
        mrConstante.TGraphiqueSousType sousTypeGraphique;
        public mrConstante.TGraphiqueSousType SousTypeGraphique
        {
            get { return sousTypeGraphique; }
            private set { sousTypeGraphique = value; }
        }
        string couleurFondHTML;
        public string CouleurFondHTML
        {
            get { return couleurFondHTML; }
            private set { couleurFondHTML = value; }
        }
        string valeurMinOrdonnee;
        public string ValeurMinOrdonnee
        {
            get { return valeurMinOrdonnee; }
            private set { valeurMinOrdonnee = value; }
        }
        string valeurMaxOrdonnee;
        public string ValeurMaxOrdonnee
        {
            get { return valeurMaxOrdonnee; }
            private set { valeurMaxOrdonnee = value; }
        }
        bool isGraphiqueAnime;
        public bool IsGraphiqueAnime
        {
            get { return isGraphiqueAnime; }
            private set { isGraphiqueAnime = value; }
        }
        bool isAfficherValeurGraphique;
        public bool IsAfficherValeurGraphique
        {
            get { return isAfficherValeurGraphique; }
            private set { isAfficherValeurGraphique = value; }
        }
        bool isAfficherBordureGraphique;
        public bool IsAfficherBordureGraphique
        {
            get { return isAfficherBordureGraphique; }
            private set { isAfficherBordureGraphique = value; }
        }
        bool isLegende;
        public bool IsLegende
        {
            get { return isLegende; }
            private set { isLegende = value; }
        }
        bool isAfficherLibelleLegende;
        public bool IsAfficherLibelleLegende
        {
            get { return isAfficherLibelleLegende; }
            private set { isAfficherLibelleLegende = value; }
        }
        bool isAfficherLibelleAbscisse;
        public bool IsAfficherLibelleAbscisse
        {
            get { return isAfficherLibelleAbscisse; }
            private set { isAfficherLibelleAbscisse = value; }
        }
        bool isAfficherLibelleOrdonnee;
        public bool IsAfficherLibelleOrdonnee
        {
            get { return isAfficherLibelleOrdonnee; }
            private set { isAfficherLibelleOrdonnee = value; }
        }
        bool isGraphique3D;
        public bool IsGraphique3D
        {
            get { return isGraphique3D; }
            private set { isGraphique3D = value; }
        }
        int nombreValeurAbscisse;
        public int NombreValeurAbscisse
        {
            get { return nombreValeurAbscisse; }
            private set { nombreValeurAbscisse = value; }
        }

        bool isAvecCourbeCible;
        public bool IsAvecCourbeCible
        {
            get { return isAvecCourbeCible; }
            private set { isAvecCourbeCible = value; }
        }
        string valeurCourbeCible;
        public string ValeurCourbeCible
        {
            get { return valeurCourbeCible; }
            private set { valeurCourbeCible = value; }
        }
        string libelleCourbeCible;
        public string LibelleCourbeCible
        {
            get { return libelleCourbeCible; }
            private set { libelleCourbeCible = value; }
        }
        string couleurCourbeCible;
        public string CouleurCourbeCible
        {
            get { return couleurCourbeCible; }
            private set { couleurCourbeCible = value; }
        }
        int largeurGraphique;
        public int LargeurGraphique
        {
            get { return largeurGraphique; }
            private set { largeurGraphique = value; }
        }
        int hauteurGraphique;
        public int HauteurGraphique
        {
            get { return hauteurGraphique; }
            private set { hauteurGraphique = value; }
        }
        string libelleValeurMin;
        public string LibelleValeurMin
        {
            get { return libelleValeurMin; }
            private set { libelleValeurMin = value; }
        }
        string libelleValeurMax;
        public string LibelleValeurMax
        {
            get { return libelleValeurMax; }
            private set { libelleValeurMax = value; }
        }
        mrConstante.TPositionLegendeType positionLegende;
        public mrConstante.TPositionLegendeType PositionLegende
        {
            get { return positionLegende; }
            private set { positionLegende = value; }
        }
        /// <summary>
        /// Clears the report's selected values in place, so later AjouterValeurSelectionned calls
        /// start from an empty set.
        /// </summary>
        public void ViderValeurSelectionned()
        {
            this.mrReport.ValeurSelectionned.Clear();
        }          
        public void AjouterValeurSelectionned(string valeur, mrConstante.TChampType type)
        {
            this.mrReport.AjouterValeurSelectionned(valeur, type);
        }
        /// <summary>
        /// These four condition members read the wrapped report on every access instead of using
        /// constructor copies.
        /// </summary>
        public mrConstante.TChampType TypageCondition
        {
            get { return this.mrReport.TypageCondition; }
        }      
        public string ValeurConditionParDefaut
        {
            get { return this.mrReport.ValeurDefautCondition; }
        }
        public string ValeurDefautConditionInter
        {
            get { return this.mrReport.ValeurDefautConditionInter; }
        }
        public string ValeurConditionAfficheeParDefaut
        {
            get { return this.mrReport.ValeurDefautAffiche; }
        }

        /// <summary>
        /// Checks run cheapest first, and any failed check returns false: a non-null master, this
        /// report flagged as detail, the other flagged as master (its constructor snapshot), and
        /// both sharing the same model object.
        /// </summary>
        public bool IsDetailOf(MyReport_ maitre) 
        {
            if (maitre == null)
            {
                return false;
            }   
            if (!this.mrReport.IsDetail)
            {
                return false;
            }
            if (!maitre.IsMaitre)
            {
                return false;
            }
            if (this.mrReport.mrModele != maitre.mrReport.mrModele)
            {
                return false;
            }
            // The page lookup goes through the owning web project's reporting list; a report that
            // sits on no page cannot be a detail.
            mrPage.TmrPage page = (this.mrReport.MyOwner as mrProjetWeb.TmrProjetWeb).mrReportingList.GetPageByReport(this.mrReport);
            if (page == null)
            {
                return false;
            }
            // The master lists its detail pages by name, so the final test is whether the name of
            // the page holding this report appears there (IndexOf gives -1 when absent).
            return (maitre.mrReport.NomFeuilleDetailList.IndexOf(page.Nom) != -1);
        }
        public bool IsUtiliseCondition(string condition)
        {
            return this.mrReport.IsUtiliseCondition(condition);
        }  
        /// <summary>
        /// Builds the raw tables and folds the merges recorded during row and column merging into
        /// each table's own fusion list.
        /// </summary>
        private mrMoteurDimension.TmrTableauSimple[] CreerMyReport(mrRangeWeb.TmrTableurWeb tableur)
        {
            Int32 decaly;
            mrMoteurDimension.TmrTableauSimple[] tableauArray = null;
            // The false argument is passed through unchanged; the array returned here is the same
            // one returned at the end, with its fusion lists filled in.
            tableauArray = this.mrReport.CreerReport(false);
            mrMoteurDimension.TmrIndexList mrIndexListLargeur = new mrMoteurDimension.TmrIndexList();
            mrMoteurDimension.TmrIndexList mrIndexListHauteur = new mrMoteurDimension.TmrIndexList();
            mrMoteurDimension.TmrIndexList decalageLargeur = new mrMoteurDimension.TmrIndexList();
            mrMoteurDimension.TmrIndexList decalageHauteur = new mrMoteurDimension.TmrIndexList();
            try
            {
                foreach (mrMoteurDimension.TmrTableauSimple tableau in tableauArray)
                {
                    // The four index lists are created once and reused for every table, so they
                    // must be emptied before each table's merge pass.
                    mrIndexListLargeur.Vider();
                    mrIndexListHauteur.Vider();
                    decalageLargeur.Vider();
                    decalageHauteur.Vider();
                    this.mrReport.MergerLigne(tableur, mrIndexListLargeur, mrIndexListHauteur, tableau, 0, tableau.GetHauteurColonne(false), tableau.GetHauteur(true), 0, 0, true, false);
                    // A column label offset shifts the column merge by one position; otherwise the
                    // offset is zero.
                    if (this.mrReport.GetIsDecalageLibelleColonne())
                    {
                        decaly = 1;
                    }
                    else 
                    { 
                        decaly = 0;
                    }
                    this.mrReport.MergerColonne(tableur, decalageLargeur, decalageHauteur, tableau, 0, tableau.GetLargeurLigne(false), tableau.GetLargeur(true), 0, 0, decaly, true, false);
                    // Each disposition has its own format range that collects merges; they are
                    // cloned into the current table and the range list is then emptied, so the
                    // next table does not receive this table's merges again.
                    foreach (TDispositionCelluleType dispositionCell in Enum.GetValues(typeof(TDispositionCelluleType)))
                    {
                        foreach (mrFusion.TmrFusion fusion in (this.mrReport.get_mrFormatReportArray(dispositionCell).mrRange as mrRangeWeb.TmrRangeWeb).mrMergeList)
                        {
                            tableau.mrFusionList.Add(fusion.Clone());
                        }
                        (this.mrReport.get_mrFormatReportArray(dispositionCell).mrRange as mrRangeWeb.TmrRangeWeb).mrMergeList.Vider();
                    }
                }
            }
            finally
            {
                // Freed in finally so the index lists are released even when a merge call throws.
                mrIndexListLargeur.Liberer();
                mrIndexListHauteur.Liberer();
                decalageLargeur.Liberer();
                decalageHauteur.Liberer();
            }    
            return tableauArray;
        }
        /// <summary>
        /// The emptying flag depends on the request: a first load (not a postback) empties the
        /// report, a master-detail zoom postback fills it, and any other postback empties it only
        /// if it is a detail report. For example, a detail report on an ordinary postback is
        /// emptied, while a master report is not.
        /// </summary>
        public List<MyTableau> CreerReport(bool isPostBack, bool isZoomMaitreDetail)
        {
            // The tableur must be connected before RecupererValeur and is always disconnected and
            // freed afterwards by the finally block.
            mrRangeWeb.TmrTableurWeb tableur = new mrRangeWeb.TmrTableurWeb(this.mrReport);
            tableur.SeConnecter(false, false, string.Empty);
            try
            {
                this.mrReport.RecupererValeur(tableur);
                if (!isPostBack) { 
                    this.mrReport.IsVider = true; 
                }
                else if (isZoomMaitreDetail)
                { 
                    this.mrReport.IsVider = false; 
                }
                else 
                { 
                    this.mrReport.IsVider = this.mrReport.IsDetail; 
                }
                // The built tables go through PageCache.Enumerer and are materialised into a list
                // before the finally block tears down the tableur.
                return PageCache.Enumerer(CreerMyReport(tableur)).ToList();
            }
            finally
            {
                tableur.SeDeconnecter();
                tableur.Liberer(); 
            }            
        }
        /// <summary>
        /// Uses the same connect, load and release sequence as CreerReport, but always forces the
        /// emptying flag off so records are generated from the loaded data.
        /// </summary>
        public List<MyEnregistrement> GenererEnregistrementList()
        {
            mrRangeWeb.TmrTableurWeb tableur = new mrRangeWeb.TmrTableurWeb(this.mrReport);
            tableur.SeConnecter(false, false, string.Empty);
            try
            {
                this.mrReport.RecupererValeur(tableur);
                this.mrReport.IsVider = false; 
                mrMoteurDimension.TmrEnregistrementList list = this.mrReport.GenererEnregistrementList(true, null);
                return PageCache.Enumerer(list).ToList();
            }
            finally
            {
                tableur.SeDeconnecter();
                tableur.Liberer(); 
            }            
        }

        /// <summary>
        /// Creates the MyFormat for a disposition on first request and returns that same instance
        /// on every later call.
        /// </summary>
        public MyFormat GetFormat(TDispositionCelluleType disposition)
        {
            if (!this.formats.ContainsKey(disposition))
            {
                this.formats.Add(disposition, new MyFormat(this.mrReport.get_mrFormatReportArray(disposition)));
            }
            return this.formats[disposition];
        }
        /// <summary>
        /// Returns the names of the detail reports that received zoom filters; a report that is not
        /// a master gets an empty list, not null.
        /// </summary>
        public List<string> ZoomerMaitreDetail(MyGlobal.CompatibiliteDelphi.StringList sl)
        {
            List<string> aliasList = new List<string>();
            if (!this.mrReport.IsMaitre)
            {
                return aliasList;
            }
            // The selected record is rebuilt from the comma text of the string list and then used
            // to build every detail filter.
            TmrEnregistrement enregistrement = new TmrEnregistrement(sl.CommaText, null, this.mrReport);
            TmrProjetWeb owner = this.mrReport.MyOwner as TmrProjetWeb;
            // The search starts from the page holding this report, moves up to its reporting, and
            // scans all pages of that reporting.
            mrPage.TmrPage page = owner.mrReportingList.GetPageByReport(this.mrReport);
            TmrReporting reporting = page.MyOwner as TmrReporting;
            foreach (mrPage.TmrPage page2 in reporting.mrPageList)
            {
                if (this.mrReport.NomFeuilleDetailList.IndexOf(page2.Nom) != -1)
                {
                    foreach (mrReport.TmrReport report in page2.mrReportList)
                    {
                        // A target must be a detail report on one of the master's detail pages,
                        // share the master's model, and have a different name, so the master never
                        // filters itself.
                        if ((report.IsDetail && (report.mrModele == this.mrReport.mrModele)) && (report.Nom != this.mrReport.Nom))
                        {
                            this.mrReport.InitialiserFiltreDetail(report);
                            // Each detail gets fresh WHERE and HAVING root groups (true and false
                            // select which one), with one new named child group under each; the
                            // zoom filter is written into those child groups.
                            mrFiltreReport.TmrFiltreReportGroupe groupeRacineWhere = report.CreerNouveauFiltreRacine(true);
                            mrFiltreReport.TmrFiltreReportGroupe groupeRacineHaving = report.CreerNouveauFiltreRacine(false);
                            mrFiltreReport.TmrFiltreReportGroupe groupeFiltreWhere = new mrFiltreReport.TmrFiltreReportGroupe(report, groupeRacineWhere, report.mrFiltreWhere.NouveauNomGroupe());
                            groupeRacineWhere.mrFiltreList.Add(groupeFiltreWhere);
                            mrFiltreReport.TmrFiltreReportGroupe groupeFiltreHaving = new mrFiltreReport.TmrFiltreReportGroupe(report, groupeRacineHaving, report.mrFiltreHaving.NouveauNomGroupe());
                            groupeRacineHaving.mrFiltreList.Add(groupeFiltreHaving);
                            
                            this.mrReport.Zoom_CreerFiltre(enregistrement, report, groupeFiltreWhere, groupeFiltreHaving); 
                            
                            // A detail report reached from several listed pages would be filtered
                            // and added once per page.
                            aliasList.Add(report.Nom);
                        }
                    }
                }
            }
            return aliasList;
        }
        /// <summary>
        /// The out filter value is not used; only the break table matters, wrapped as a header
        /// table, or null when the report produces none.
        /// </summary>
        public MyTableau GetFiltreRuptureAlerteTableau(MyTableau tableau)
        {
            TmrTableauSimple tableauRupture;
            object filtre;
            this.mrReport.CreerVariantFiltreRuptureAlerte(out filtre, out tableauRupture, tableau.Tableau);
            if (tableauRupture != null)
            {
                return new MyTableau(tableauRupture, true);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The panel ID joins two resource strings with the page ID and this report's name, so it
        /// changes if either name changes.
        /// </summary>
        public string GetUpdatePanelID(MyPage page)
        {
            return StringResources.GetString(-38102865) + page.ID + StringResources.GetString(-38107227) + this.Nom;
        }
    }

    /// <summary>
    /// Read-only view of one engine table. Row count, column count, fusions and break values are
    /// copied once at construction, while each cell query goes back to the engine table.
    /// </summary>
    public class MyTableau
    {
        private mrMoteurDimension.TmrTableauSimple mrTableauSimple;
        private NameHolder nameHolder;
        private int nombreLigne;
        private int nombreColonne;
        private List<MyFusion> fusions;
        private int nombreRupture;
        private string[] valeurRuptures;
        /// <summary>
        /// isEntete only chooses the name holder tag, th for header tables and td for body tables.
        /// </summary>
        public MyTableau(mrMoteurDimension.TmrTableauSimple tableau, bool isEntete)
        {
            mrTableauSimple = tableau;   
            if (isEntete)
            {
                this.nameHolder = new NameHolder("th");
            }
            else
            {
                this.nameHolder = new NameHolder("td");
            }
            // Both sizes use the false variant of the engine's size methods.
            this.NombreLigne = tableau.GetHauteur(false);
            this.NombreColonne = tableau.GetLargeur(false);
            this.Fusions = PageCache.Enumerer(tableau.mrFusionList).ToList();
            this.NombreRupture = tableau.CountRupture;
            // The break value array is sized from CountRupture, so a table with no breaks gets an
            // empty array rather than null.
            this.ValeurRuptures = new string[this.NombreRupture];
            for (int i = 0; i < this.NombreRupture; i++)
            {
                this.ValeurRuptures[i] = tableau.get_ValeurRupture(i);
            }
        }
        public mrMoteurDimension.TmrTableauSimple Tableau {
            get { return this.mrTableauSimple; } 
        }
        public int NombreLigne
        {
            get { return this.nombreLigne; }
            private set { this.nombreLigne = value; }
        }

        public int NombreColonne
        {
            get { return this.nombreColonne; }
            private set { this.nombreColonne = value; }
        }
        public List<MyFusion> Fusions
        {
            get { return this.fusions; }
            private set { this.fusions = value; }
        }
        public int NombreRupture
        {
            get { return this.nombreRupture; }
            private set { this.nombreRupture = value; }
        }

        public string[] ValeurRuptures
        {
            get { return this.valeurRuptures; }
            private set { this.valeurRuptures = value; }
        }
        /// <summary>
        /// A cell is treated as empty only when the engine returns no cell object at that position.
        /// </summary>
        public bool IsCelluleVide(int ligne, int colonne)
        {
            return (null == this.mrTableauSimple.get_Cellule(ligne, colonne));
        }
        /// <summary>
        /// An empty cell returns the enum's zero value instead of a disposition read from a cell.
        /// </summary>
        public TDispositionCelluleType GetDispositionCellule(int ligne, int colonne)
        {
            if (this.mrTableauSimple.get_Cellule(ligne, colonne) == null)
            {
                return 0;
            }
            return this.mrTableauSimple.get_Cellule(ligne, colonne).Emplacement;
        }
        public string GetValeurCellule(int ligne, int colonne)
        {
            if (this.mrTableauSimple.get_Cellule(ligne, colonne) == null)
            {
                return string.Empty;
            }
            return this.mrTableauSimple.get_Cellule(ligne, colonne).Valeur;
        }
        /// <summary>
        /// Returns an empty string when the cell or its field is missing; otherwise it returns the
        /// field's unique ID.
        /// </summary>
        public string GetUniqueIDChampCellule(int ligne, int colonne) { 
            if (this.mrTableauSimple.get_Cellule(ligne, colonne) == null)
            {
                return string.Empty;
            }
            if (this.mrTableauSimple.get_Cellule(ligne, colonne).mrChamp == null)
            {
                return string.Empty;
            }
            return this.mrTableauSimple.get_Cellule(ligne, colonne).mrChamp.UniqueID();
        }
        /// <summary>
        /// Unlike the other cell accessors, this one has no empty-cell default; callers can check
        /// IsEnregistrementCelluleNull first.
        /// </summary>
        public MyEnregistrement GetEnregistrementCellule(int ligne, int colonne)
        {
            return new MyEnregistrement(this.mrTableauSimple.get_Cellule(ligne, colonne).mrEnregistrement);
        }
        /// <summary>
        /// The three alert checks all treat an empty cell as not alerted.
        /// </summary>
        public bool IsCelluleAlerte1Enabled(int ligne, int colonne)
        {
            if (this.mrTableauSimple.get_Cellule(ligne, colonne) == null)
            {
                return false;
            }
            return this.mrTableauSimple.get_Cellule(ligne, colonne).IsAlerte1Enabled;            
        }
        public bool IsCelluleAlerte2Enabled(int ligne, int colonne)
        {
            if (this.mrTableauSimple.get_Cellule(ligne, colonne) == null)
            {
                return false;
            }
            return this.mrTableauSimple.get_Cellule(ligne, colonne).IsAlerte2Enabled;
        }
        public bool IsCelluleAlerte3Enabled(int ligne, int colonne)
        {
            if (this.mrTableauSimple.get_Cellule(ligne, colonne) == null)
            {
                return false;
            }
            return this.mrTableauSimple.get_Cellule(ligne, colonne).IsAlerte3Enabled;
        }
        /// <summary>
        /// True both for an empty cell and for a cell without a record.
        /// </summary>
        public bool IsEnregistrementCelluleNull(int ligne, int colonne)
        {
            if (this.mrTableauSimple.get_Cellule(ligne, colonne) == null)
            {
                return true;
            }
            return (null == this.mrTableauSimple.get_Cellule(ligne, colonne).mrEnregistrement);
        }
        /// <summary>
        /// Lazy iterator: nothing is read until enumeration, and the group count is checked again
        /// on every step.
        /// </summary>
        public IEnumerable<string> EnumererValeurEnregistrement(int ligne, int colonne)
        {
            for (int i = 0; i < this.Tableau.CountChampCelluleGroupe(ligne, colonne); i++)
            {
                string valeur = this.Tableau.get_ID_GroupeValeurEnregistrement(ligne, colonne, i);
                // Missing group values are returned as the literal text NULL, so consumers always
                // receive a non-null string.
                if (valeur == null)
                {
                    valeur = "NULL";
                }
                yield return valeur;
            }
        }
    }
}
