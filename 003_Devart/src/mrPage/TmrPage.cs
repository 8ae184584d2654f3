/*
 * Models a page as a grid of NombreLigne rows by NombreColonne columns, holding placed reports,
 * merged-cell ranges and one size entry per row and per column. Each setter stores a value only
 * when it changes and then flags the owning TmrReporting as modified, so the page's owner must be
 * a TmrReporting. Charger rebuilds all of this state from an XML node, and Clone copies it into a
 * new page; both create reports owned by the owner of the page's owner. RepositionnerReport and
 * IsPositionReportDoublon work on 1-based report positions inside the grid.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrConstante;
using mrFusion;
using mrReport;
using mrReporting;
using mrTaille;

namespace mrPage
{
    [TUnitName("mrPage")]
    public partial class TmrPage : TmrComponent
    {
        protected internal Elrevia.Vcl.TColor FCouleurFond;
        protected internal string FImageFond;
        protected internal mrConstante.TAlignementHorzType FImageFondAlignHorz;
        protected internal mrConstante.TAlignementVertType FImageFondAlignVert;
        protected internal mrConstante.TRepetitionType FImageFondRepetition;
        protected internal bool FIsVisible;
        /// <summary>
        /// Merged ranges, each given by a first and last row and a first and last column; only the
        /// first cell of a range can take a report.
        /// </summary>
        protected internal mrFusion.TmrFusionList FmrFusionList;
        protected internal mrReport.TmrReportList FmrReportList;
        /// <summary>
        /// One size entry per column and, below, per row; the constructors seed each list with one
        /// entry, and Charger pads the lists up to the column and row counts.
        /// </summary>
        protected internal mrTaille.TmrTailleList FmrTailleColonneList;
        protected internal mrTaille.TmrTailleList FmrTailleLigneList;
        /// <summary>
        /// Grid dimensions; positions in the grid run from 1 to these counts.
        /// </summary>
        protected internal int FNombreColonne;
        protected internal int FNombreLigne;

        /// <summary>
        /// Only the count changes here: the row size list and the report positions are left as they
        /// are.
        /// </summary>
        internal void SetNombreLigne(int Value)
        {
            // Comparing first means that assigning the current value leaves IsModified untouched.
            if (FNombreLigne != Value)
            {
                FNombreLigne = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        internal void SetNombreColonne(int Value)
        {
            if (FNombreColonne != Value)
            {
                FNombreColonne = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        internal void SetIsVisible(bool Value)
        {
            if (FIsVisible != Value)
            {
                FIsVisible = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        internal void SetCouleurFond(TColor Value)
        {
            if (FCouleurFond != Value)
            {
                FCouleurFond = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        /// <summary>
        /// Null and the empty string compare equal, so switching between them does not flag a
        /// change, while any other change is stored exactly as given.
        /// </summary>
        internal void SetImageFond(string Value)
        {
            if ((FImageFond ?? "") != (Value ?? ""))
            {
                FImageFond = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        internal void SetImageFondRepetition(TRepetitionType Value)
        {
            if (FImageFondRepetition != Value)
            {
                FImageFondRepetition = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        internal void SetImageFondAlignHorz(TAlignementHorzType Value)
        {
            if (FImageFondAlignHorz != Value)
            {
                FImageFondAlignHorz = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        internal void SetImageFondAlignVert(TAlignementVertType Value)
        {
            if (FImageFondAlignVert != Value)
            {
                FImageFondAlignVert = Value;
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        /// <summary>
        /// Scans the grid row by row and, within a row, column by column, for the first cell that
        /// holds no report in report.List and is not covered by a merged range other than at its
        /// top-left cell. The report is moved there and the user is told the new row and column.
        /// Example: in a 2x2 grid with reports at (1,1) and (1,2) and a range covering row 2,
        /// columns 1 to 2, cell (2,1) is that range's first cell, so the report goes to (2,1).
        /// </summary>
        internal void RepositionnerReport(TmrReport report)
        {
            bool isPositionne = false;
            for (int ligne = 1; ligne <= FNombreLigne; ligne++)
            {
                for (int colonne = 1; colonne <= FNombreColonne; colonne++)
                {
                    // The lookup uses the report's own list rather than FmrReportList.
                    if (((TmrReportList)report.List).get_ByLigneColonne(ligne, colonne) == null)
                    {
                        bool isFusionne = false;
                        for (int i = 0; i <= FmrFusionList.Count - 1; i++)
                        {
                            int premiereLigne = FmrFusionList[i].PremiereLigne;
                            int derniereLigne = FmrFusionList[i].DerniereLigne;
                            int premiereColonne = FmrFusionList[i].PremiereColonne;
                            int derniereColonne = FmrFusionList[i].DerniereColonne;
                            if (ligne >= premiereLigne && ligne <= derniereLigne && colonne >= premiereColonne && colonne <= derniereColonne)
                            {
                                // A cell inside a range still counts as free when it is the
                                // range's first row and first column, since that cell can hold the
                                // merged block's report.
                                if (ligne != premiereLigne || colonne != premiereColonne)
                                {
                                    isFusionne = true;
                                    break;
                                }
                            }
                        }
                        if (!isFusionne)
                        {
                            report.PositionLigne = ligne;
                            report.PositionColonne = colonne;
                            mrCommun.Units.mrCommun.mrMessageDlg(
                                SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportRepositionne,
                                    new object[] { SysUtils.IntToStr(ligne), SysUtils.IntToStr(colonne) }),
                                TMsgDlgType.mtInformation,
                                (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK),
                                0);
                            isPositionne = true;
                            break;
                        }
                    }
                }
                // Stops the row loop as well once the report has been placed, so the first free
                // cell wins.
                if (isPositionne)
                {
                    break;
                }
            }
            // With no free cell the grid grows by one row with its size entry, and the report
            // is placed in the first column of that new row. This bypasses SetNombreLigne, so
            // IsModified is not raised here.
            if (!isPositionne)
            {
                FNombreLigne++;
                FmrTailleLigneList.Add(new TmrTaille(this, FmrTailleLigneList));
                report.PositionLigne = FNombreLigne;
                report.PositionColonne = 1;
            }
        }

        /// <summary>
        /// Returns true when another entry of FmrReportList has the same row and column as report.
        /// The report itself is skipped through object.Equals, and an empty list gives false.
        /// </summary>
        internal bool IsPositionReportDoublon(TmrReport report)
        {
            bool isDoublon = false;
            for (int i = 0; i <= FmrReportList.Count - 1; i++)
            {
                if (!object.Equals(FmrReportList[i], report) && FmrReportList[i].PositionColonne == report.PositionColonne && FmrReportList[i].PositionLigne == report.PositionLigne)
                {
                    isDoublon = true;
                    break;
                }
            }
            return isDoublon;
        }

        internal string GetCouleurFondHTML()
        {
            // Converts the stored colour on each call with the shared mrCommun helper; nothing is
            // cached.
            return mrCommun.Units.mrCommun.CouleurToHTML(FCouleurFond);
        }

        /// <summary>
        /// Treats null and the empty string as the same name, so only a real rename reaches the
        /// base class and flags the owner.
        /// </summary>
        protected internal override void SetNom(string Value)
        {
            if ((Value ?? "") != (GetNom() ?? ""))
            {
                base.SetNom(Value);
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        /// <summary>
        /// The translation text is compared with null taken as empty, and the owner is flagged only
        /// on a real change.
        /// </summary>
        protected internal override void SetmrTraductionListCommaText(string Value)
        {
            if ((GetmrTraductionListCommaText() ?? "") != (Value ?? ""))
            {
                base.SetmrTraductionListCommaText(Value);
                ((TmrReporting)TComponentHelper.get_Owner(this)).IsModified = true;
            }
        }

        /// <summary>
        /// Sets every field to its mrConstante default and creates empty report and fusion lists.
        /// Each size list starts with exactly one entry, whatever the default row and column counts
        /// are.
        /// </summary>
        public TmrPage(System.ComponentModel.Component aOwner)
            : base(aOwner)
        {
            FNombreLigne = mrConstante.Units.mrConstante.cDefautNombreLigne;
            FNombreColonne = mrConstante.Units.mrConstante.cDefautNombreColonne;
            FIsVisible = mrConstante.Units.mrConstante.cDefautPageIsVisible;
            FCouleurFond = mrConstante.Units.mrConstante.cDefautPageCouleurFond;
            FImageFond = "";
            FImageFondRepetition = mrConstante.Units.mrConstante.cDefautFondRepetition;
            FImageFondAlignHorz = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
            FImageFondAlignVert = mrConstante.Units.mrConstante.cDefautAlignementVertical;

            FmrReportList = new TmrReportList();
            FmrFusionList = new TmrFusionList();
            FmrTailleLigneList = new TmrTailleList();
            FmrTailleLigneList.Add(new TmrTaille(this, FmrTailleLigneList));
            FmrTailleColonneList = new TmrTailleList();
            FmrTailleColonneList.Add(new TmrTaille(this, FmrTailleColonneList));
        }

        /// <summary>
        /// Uses the same initialisation as the one-argument constructor and passes the list on to
        /// the base class.
        /// </summary>
        public TmrPage(System.ComponentModel.Component aOwner, TmrList aList)
            : base(aOwner, aList)
        {
            FNombreLigne = mrConstante.Units.mrConstante.cDefautNombreLigne;
            FNombreColonne = mrConstante.Units.mrConstante.cDefautNombreColonne;
            FIsVisible = mrConstante.Units.mrConstante.cDefautPageIsVisible;
            FCouleurFond = mrConstante.Units.mrConstante.cDefautPageCouleurFond;
            FImageFond = "";
            FImageFondRepetition = mrConstante.Units.mrConstante.cDefautFondRepetition;
            FImageFondAlignHorz = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
            FImageFondAlignVert = mrConstante.Units.mrConstante.cDefautAlignementVertical;

            FmrReportList = new TmrReportList();
            FmrFusionList = new TmrFusionList();
            FmrTailleLigneList = new TmrTailleList();
            FmrTailleLigneList.Add(new TmrTaille(this, FmrTailleLigneList));
            FmrTailleColonneList = new TmrTailleList();
            FmrTailleColonneList.Add(new TmrTaille(this, FmrTailleColonneList));
        }

        /// <summary>
        /// Uses the same initialisation again and passes the list and the name on to the base
        /// class.
        /// </summary>
        public TmrPage(System.ComponentModel.Component aOwner, TmrList aList, string aNom)
            : base(aOwner, aList, aNom)
        {
            FNombreLigne = mrConstante.Units.mrConstante.cDefautNombreLigne;
            FNombreColonne = mrConstante.Units.mrConstante.cDefautNombreColonne;
            FIsVisible = mrConstante.Units.mrConstante.cDefautPageIsVisible;
            FCouleurFond = mrConstante.Units.mrConstante.cDefautPageCouleurFond;
            FImageFond = "";
            FImageFondRepetition = mrConstante.Units.mrConstante.cDefautFondRepetition;
            FImageFondAlignHorz = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
            FImageFondAlignVert = mrConstante.Units.mrConstante.cDefautAlignementVertical;

            FmrReportList = new TmrReportList();
            FmrFusionList = new TmrFusionList();
            FmrTailleLigneList = new TmrTailleList();
            FmrTailleLigneList.Add(new TmrTaille(this, FmrTailleLigneList));
            FmrTailleColonneList = new TmrTailleList();
            FmrTailleColonneList.Add(new TmrTaille(this, FmrTailleColonneList));
        }

        /// <summary>
        /// The base clone creates the new page under the new owner and name. Plain values are
        /// written straight into its fields, bypassing the setters, so the clone is not flagged as
        /// modified. Merged ranges and size entries are cloned one by one and appended to the new
        /// page's lists.
        /// </summary>
        public new TmrPage Clone(System.ComponentModel.Component aNouvelOwner, string aNom)
        {
            TmrPage result = (TmrPage)base.Clone(aNouvelOwner, aNom);
            result.FNombreLigne = FNombreLigne;
            result.FNombreColonne = FNombreColonne;
            result.FIsVisible = FIsVisible;
            result.FCouleurFond = FCouleurFond;
            result.FImageFond = FImageFond;
            result.FImageFondRepetition = FImageFondRepetition;
            result.FImageFondAlignHorz = FImageFondAlignHorz;
            result.FImageFondAlignVert = FImageFondAlignVert;

            for (int i = 0; i <= FmrFusionList.Count - 1; i++)
            {
                result.mrFusionList.Add(FmrFusionList[i].Clone());
            }

            for (int i = 0; i <= FmrReportList.Count - 1; i++)
            {
                // Reports are rebuilt rather than cloned: each new report is owned by the owner of
                // this page's owner, takes the same name and position, and is then filled from the
                // text that Commentaire produces for the source report.
                TmrReport report = new TmrReport(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)), result.mrReportList, FmrReportList[i].Nom);
                report.PositionLigne = FmrReportList[i].PositionLigne;
                report.PositionColonne = FmrReportList[i].PositionColonne;
                report.ChargerViaCommentaire(null, FmrReportList[i].Commentaire(1, 1, 1, 1, "", false, false), true, false, null, null, null);
                result.mrReportList.Add(report);
            }

            for (int i = 0; i <= FmrTailleLigneList.Count - 1; i++)
            {
                result.mrTailleLigneList.Add(FmrTailleLigneList[i].Clone());
            }

            for (int i = 0; i <= FmrTailleColonneList.Count - 1; i++)
            {
                result.mrTailleColonneList.Add(FmrTailleColonneList[i].Clone());
            }

            return result;
        }

        /// <summary>
        /// Releases the report, merge and size lists before handing over to the base class.
        /// </summary>
        public override void Liberer()
        {
            FmrReportList.Liberer();
            FmrFusionList.Liberer();
            FmrTailleLigneList.Liberer();
            FmrTailleColonneList.Liberer();
            base.Liberer();
        }

        /// <summary>
        /// Loads the page from aXMLNode in this order: name and settings, then reports, merges, row
        /// sizes, column sizes and translations. The row and column counts are read first because
        /// the size lists are padded up to them. Fields are written directly, so loading does not
        /// flag the owner as modified.
        /// </summary>
        public void Charger(Elrevia.Vcl.IXMLNode aXMLNode, TGererErreurChargement aGererErreurChargement)
        {
            FNom = Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleNom]);
            // The row and column counts have no fallback value, unlike the visibility and colour
            // just below, which return to their defaults when the text cannot be read.
            FNombreLigne = SysUtils.StrToInt(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNombreLigne].Text);
            FNombreColonne = SysUtils.StrToInt(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNombreColonne].Text);
            FIsVisible = SysUtils.StrToBoolDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cClePageIsVisible].Text, mrConstante.Units.mrConstante.cDefautPageIsVisible, false);
            FCouleurFond = (TColor)SysUtils.StrToIntDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cClePageCouleurFond].Text, (int)mrConstante.Units.mrConstante.cDefautPageCouleurFond);
            FImageFond = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cClePageImageFond].Text;
            // An empty child node leaves the current repetition and alignment values as they are,
            // which after construction means the mrConstante defaults.
            if (!string.IsNullOrEmpty(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleImageFondRepetition].Text))
            {
                FImageFondRepetition = (TRepetitionType)TypInfo.GetEnumValue(typeof(TRepetitionType), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleImageFondRepetition].Text);
            }
            if (!string.IsNullOrEmpty(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleHorz].Text))
            {
                FImageFondAlignHorz = (TAlignementHorzType)TypInfo.GetEnumValue(typeof(TAlignementHorzType), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleHorz].Text);
            }
            if (!string.IsNullOrEmpty(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleVert].Text))
            {
                FImageFondAlignVert = (TAlignementVertType)TypInfo.GetEnumValue(typeof(TAlignementVertType), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleVert].Text);
            }

            // Existing reports are dropped before reloading, so a page that is loaded twice does
            // not collect duplicates.
            FmrReportList.Vider(false);
            Elrevia.Vcl.IXMLNode noeud = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleReportList];
            int dernierReport = noeud.ChildNodes.Count - 1;
            for (int i = 0; i <= dernierReport; i++)
            {
                // Each report is added to FmrReportList before its position and content are set.
                TmrReport report = new TmrReport(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)), FmrReportList, Convert.ToString(noeud.ChildNodes[i][mrConstante.Units.mrConstante.cCleNom]));
                FmrReportList.Add(report);
                report.PositionLigne = SysUtils.StrToInt(Convert.ToString(noeud.ChildNodes[i][mrConstante.Units.mrConstante.cCleLigne]));
                report.PositionColonne = SysUtils.StrToInt(Convert.ToString(noeud.ChildNodes[i][mrConstante.Units.mrConstante.cCleColonne]));
                // Report content comes from the node text, together with the caller's error
                // handler and a template-replacement callback bound to the owning TmrReporting.
                report.ChargerViaCommentaire(null, noeud.ChildNodes[i].Text, true, false, null, aGererErreurChargement, new TRemplacerModele(((TmrReporting)TComponentHelper.get_Owner(this)).RemplacerModeleDossierDiffuse));
            }

            FmrFusionList.Vider();
            FmrFusionList.Charger(aXMLNode.ChildNodes["TmrFusionList"]);

            FmrTailleLigneList.Vider(false);
            noeud = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTailleLigneList];
            // Saved sizes are loaded and then padded with zero-size entries up to FNombreLigne; a
            // longer saved list is kept as it is. Example: with 5 rows and 3 saved entries,
            // entries 3 and 4 are added with Taille 0. With no saved entries, one zero-size entry
            // is created per row, and none when the count is 0.
            if (noeud.HasChildNodes)
            {
                FmrTailleLigneList.Charger(this, noeud);
                if (FmrTailleLigneList.Count < FNombreLigne)
                {
                    for (int i = FmrTailleLigneList.Count; i <= FNombreLigne - 1; i++)
                    {
                        FmrTailleLigneList.Add(new TmrTaille(this, FmrTailleLigneList));
                        FmrTailleLigneList[i].Taille = 0;
                    }
                }
            }
            else
            {
                for (int i = 0; i <= FNombreLigne - 1; i++)
                {
                    FmrTailleLigneList.Add(new TmrTaille(this, FmrTailleLigneList));
                    // Missing rows get a size of 0 here, while a size node with an empty attribute
                    // is given cDefautTailleLigneColonne by TmrTaille.Charger.
                    FmrTailleLigneList[i].Taille = 0;
                }
            }

            // Columns follow the same rule as rows, using FNombreColonne for the padding.
            FmrTailleColonneList.Vider(false);
            noeud = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTailleColonneList];
            if (noeud.HasChildNodes)
            {
                FmrTailleColonneList.Charger(this, noeud);
                if (FmrTailleColonneList.Count < FNombreColonne)
                {
                    for (int i = FmrTailleColonneList.Count; i <= FNombreColonne - 1; i++)
                    {
                        FmrTailleColonneList.Add(new TmrTaille(this, FmrTailleColonneList));
                        FmrTailleColonneList[i].Taille = 0;
                    }
                }
            }
            else
            {
                for (int i = 0; i <= FNombreColonne - 1; i++)
                {
                    FmrTailleColonneList.Add(new TmrTaille(this, FmrTailleColonneList));
                    FmrTailleColonneList[i].Taille = 0;
                }
            }

            // Translations are cleared and then refilled from id and value pairs under the
            // translation node.
            FmrTraductionList.Clear();
            int derniereTraduction = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTraduction].ChildNodes.Count - 1;
            for (int i = 0; i <= derniereTraduction; i++)
            {
                FmrTraductionList.set_Values(
                    Convert.ToString(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTraduction].ChildNodes[i][mrConstante.Units.mrConstante.cCleId]),
                    Convert.ToString(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTraduction].ChildNodes[i][mrConstante.Units.mrConstante.cCleValeur]));
            }
        }

        /// <summary>
        /// The new report takes over the old one's name, list and grid cell. The old report is only
        /// removed from FmrReportList and is not released here, and the new one is appended at the
        /// end, so the list order changes.
        /// </summary>
        public void RemplacerReport(TmrReport aAncienReport, TmrReport aNouveauReport)
        {
            aNouveauReport.Nom = aAncienReport.Nom;
            FmrReportList.Remove(aAncienReport);
            FmrReportList.Add(aNouveauReport);
            aNouveauReport.List = aAncienReport.List;
            aNouveauReport.PositionLigne = aAncienReport.PositionLigne;
            aNouveauReport.PositionColonne = aAncienReport.PositionColonne;
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TmrReportList mrReportList
        {
            get
            {
                return FmrReportList;
            }
        }

        /// <summary>
        /// Writes go through SetNombreLigne, so the owner is flagged; neither the row size list nor
        /// the reports are adjusted.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public int NombreLigne
        {
            get
            {
                return FNombreLigne;
            }
            set
            {
                SetNombreLigne(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public int NombreColonne
        {
            get
            {
                return FNombreColonne;
            }
            set
            {
                SetNombreColonne(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public bool IsVisible
        {
            get
            {
                return FIsVisible;
            }
            set
            {
                SetIsVisible(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor CouleurFond
        {
            get
            {
                return FCouleurFond;
            }
            set
            {
                SetCouleurFond(value);
            }
        }

        /// <summary>
        /// Read-only, and recomputed from CouleurFond on every read.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string CouleurFondHTML
        {
            get
            {
                return GetCouleurFondHTML();
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string ImageFond
        {
            get
            {
                return FImageFond;
            }
            set
            {
                SetImageFond(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TRepetitionType ImageFondRepetition
        {
            get
            {
                return FImageFondRepetition;
            }
            set
            {
                SetImageFondRepetition(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TAlignementHorzType ImageFondAlignHorz
        {
            get
            {
                return FImageFondAlignHorz;
            }
            set
            {
                SetImageFondAlignHorz(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TAlignementVertType ImageFondAlignVert
        {
            get
            {
                return FImageFondAlignVert;
            }
            set
            {
                SetImageFondAlignVert(value);
            }
        }

        /// <summary>
        /// This and the other list properties return the live lists, so callers that change them
        /// alter the page directly without flagging the owner.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TmrFusionList mrFusionList
        {
            get
            {
                return FmrFusionList;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TmrTailleList mrTailleLigneList
        {
            get
            {
                return FmrTailleLigneList;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TmrTailleList mrTailleColonneList
        {
            get
            {
                return FmrTailleColonneList;
            }
        }

        /// <summary>
        /// Unlike the other constructors, this one and the parameterless one below only call the
        /// base class and run none of the page initialisation.
        /// </summary>
        public TmrPage(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrPage()
        {
        }
    }
}
