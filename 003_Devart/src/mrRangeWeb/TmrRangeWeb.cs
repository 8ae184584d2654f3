using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace mrRangeWeb
{
    /// <summary>
    /// The range of the web page. Nothing is written to a sheet: a selection only records its
    /// block, and Merger keeps the merged blocks in mrMergeList, from which the page takes the
    /// merges of each table (Center's MyReport_). Formats are read by the page from the report's
    /// formats, so the formatting members do nothing here. Desktop-only members throw "Cas non
    /// prévu" like those of TmrTableurWeb.
    /// </summary>
    [TUnitName("mrRangeWeb")]
    public partial class TmrRangeWeb : mrFormatCellule.TmrRange
    {
        internal mrReport.TmrReport FmrReport;
        internal int FLigne;
        internal int FColonne;
        internal int FHauteur;
        internal int FLargeur;
        internal mrFusion.TmrFusionList FmrMergeList;

        public TmrRangeWeb()
        {
            FmrReport = null;
            FmrMergeList = new mrFusion.TmrFusionList();
        }

        /// <summary>The range of a report's own cell (its comment cell).</summary>
        public TmrRangeWeb(mrReport.TmrReport aReport) : this()
        {
            FmrReport = aReport;
        }

        public override void SelectionnerRange(mrFormatCellule.TmrTableur aTableur, int aLigne, int aColonne, int aHauteur, int aLargeur, bool aIsDepuisOrigine)
        {
            FLigne = aLigne;
            FColonne = aColonne;
            FHauteur = aHauteur;
            FLargeur = aLargeur;
        }

        /// <summary>
        /// Records the selected block as a merge, in the coordinates it was selected with (for a
        /// table, its row and column indexes); a block of one cell is no merge.
        /// </summary>
        public override void Merger()
        {
            mrFusion.TmrFusion lFusion;
            if (FHauteur > 1 || FLargeur > 1)
            {
                lFusion = new mrFusion.TmrFusion(null, FmrMergeList);
                lFusion.PremiereLigne = FLigne;
                lFusion.PremiereColonne = FColonne;
                lFusion.DerniereLigne = FLigne + FHauteur - 1;
                lFusion.DerniereColonne = FColonne + FLargeur - 1;
                FmrMergeList.Add(lFusion);
            }
        }

        public override void DrillUp(bool aIsLigne)
        {
        }

        public override void FermerDrill(bool aIsLigne, int aNiveau)
        {
        }

        public override void Vider()
        {
        }

        public override void AffecterFormatALaRange(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrFormatCellule aFormat, bool aIsAffecterMasque, bool aIsJusteMasque, bool aIsBordure)
        {
        }

        public override void AffecterGrilleALaRange()
        {
        }

        public override void AffecterMasque(mrFormatCellule.TmrTableur aTableur, mrMasque.TmrMasque aMasque)
        {
        }

        public override void AffecterFormule(string aFormule, bool aIsFormuleLocale)
        {
        }

        public override void AffecterAlerte(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrAlerte aAlerte1, mrFormatCellule.TmrAlerte aAlerte2, mrFormatCellule.TmrAlerte aAlerte3)
        {
        }

        public override void AffecterAlerte2007(mrFormatCellule.TmrTableur aTableur, mrConstante.TAlerte2007Type aAlerte2007, string aDetail1, string aDetail2, int aFormat)
        {
        }

        public override int GetIndexLigne()
        {
            return FLigne;
        }

        public override int GetIndexColonne()
        {
            return FColonne;
        }

        public override string GetCommentaire()
        {
            throw new Exception("67 : Cas non prévu");
        }

        public override mrFormatCellule.TmrRangeList DecouperRange()
        {
            throw new Exception("68 : Cas non prévu");
        }

        public override string AdresseString(bool aIsAvecFeuille)
        {
            throw new Exception("69 : Cas non prévu");
        }

        /// <summary>The merges recorded since the page last emptied the list.</summary>
        public mrFusion.TmrFusionList mrMergeList
        {
            get
            {
                return FmrMergeList;
            }
        }

        static TmrRangeWeb()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrRangeWeb).TypeHandle);
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TmrRangeWebFactory : mrFormatCellule.TmrRange.TmrRangeFactory
        {
            public static new TmrRangeWebFactory Instance;

            static TmrRangeWebFactory()
            {
                Instance = new TmrRangeWebFactory();
            }

            public TmrRangeWebFactory()
            {
                FInstanceTypeHandle = typeof(TmrRangeWeb).TypeHandle;
                FClassParent = mrFormatCellule.TmrRange.TmrRangeFactory.Instance;
            }
        }
    }

    /// <summary>A sheet of the web tableur: a page of the reporting.</summary>
    [TUnitName("mrRangeWeb")]
    public partial class TmrFeuilleWeb : mrFormatCellule.TmrFeuille
    {
        internal mrPage.TmrPage FmrPage;

        public TmrFeuilleWeb(mrPage.TmrPage aPage)
        {
            FmrPage = aPage;
        }

        public override mrFormatCellule.TmrRange GetRange(string aAdresse)
        {
            throw new Exception("70 : Cas non prévu");
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TmrFeuilleWebFactory : mrFormatCellule.TmrFeuille.TmrFeuilleFactory
        {
            public static new TmrFeuilleWebFactory Instance;

            static TmrFeuilleWebFactory()
            {
                Instance = new TmrFeuilleWebFactory();
            }

            public TmrFeuilleWebFactory()
            {
                FInstanceTypeHandle = typeof(TmrFeuilleWeb).TypeHandle;
                FClassParent = mrFormatCellule.TmrFeuille.TmrFeuilleFactory.Instance;
            }
        }
    }

    /// <summary>What the site calls once to prepare the engine for the web.</summary>
    [TUnitName("mrRangeWeb")]
    public partial class TmrHelperWeb
    {
        /// <summary>
        /// Loads the display masks for the web (the standard masks in their local form), as the
        /// masks of the web tableur.
        /// </summary>
        public void ChargerMasqueAffichageWeb()
        {
            TmrMasqueWeb.TmrMasqueWebFactory.Instance.InterneClassChargerMasqueAffichage(null);
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class TmrHelperWebFactory : ClassReference
        {
            public static TmrHelperWebFactory Instance;

            static TmrHelperWebFactory()
            {
                Instance = new TmrHelperWebFactory();
            }

            public TmrHelperWebFactory()
            {
                FInstanceTypeHandle = typeof(TmrHelperWeb).TypeHandle;
            }
        }
    }
}
