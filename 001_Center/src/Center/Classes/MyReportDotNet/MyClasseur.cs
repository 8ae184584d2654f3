/*
 * Builds a view of one reporting for the web layer. The constructor stores the names, description
 * and load-error text. LoadFromReporting then copies the cover page, the ordinary pages and a
 * rank-sorted list of every report out of a TmrReporting. Pages and reports are converted through
 * PageCache.Enumerer into MyPage and MyReport_ lists, and callers read only these lists
 * afterwards. LoadFromReporting must run before GetPages, GetCoverPage, GetReports or
 * GetPageEnumerator, because those fields stay null until then; IsLoaded tells whether it has run.
 */
using Elrevia.Vcl;
using MyGlobal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Center.Classes.MyReportDotNet
{
    public partial class MyClasseur
    {
        #region Private Variables
        /// <summary>
        /// Named "MyClasseur." plus Nom when constructed.
        /// </summary>
        private NameHolder _Logger;
        private bool _IsChargee;
        private String _Nom;
        private String _NomTraduit;
        private String _Description;
        private String _DescriptionHtml;
        private String _MessageErreurChargement;

        private Boolean _IsSansEntete;
        /// <summary>
        /// Holds the ordinary pages only; the cover page is kept apart in _PageEntete.
        /// </summary>
        private List<MyPage> _PageList;
        private MyPage _PageEntete;
        /// <summary>
        /// All reports of the workbook, cover page included, sorted by Rang; this is separate from
        /// each MyPage's own Reports, which keep page order.
        /// </summary>
        private List<MyReport_> _MyReport_List;
        #endregion

        #region Setter
        internal MyClasseur(String nom, String nomTraduit, String description, String messageErreurChargement)
        {
            SetNom(nom);
            SetNomTraduit(nomTraduit);
            SetDescription(description);
            // description must not be null, since Replace is called on it. Each
            // Environment.NewLine becomes "<br/>", so "a\r\nb" on Windows gives "a<br/>b", while
            // GetDescription keeps the raw text.
            SetNormalizedDescription(description.Replace(Environment.NewLine,"<br/>"));
            SetMessageErreurChargement(messageErreurChargement);

            // Built after SetNom so that the name includes Nom.
            _Logger=new NameHolder("MyClasseur." + Nom);
        }
        #endregion

        #region Getter
        public String Nom
        {
            get
            {
                return _Nom;
            }
        }

        private void SetNom(String nom)
        {
            _Nom = nom;
        }

        public String NomTraduit
        {
            get
            {
                return _NomTraduit;
            }
        }

        private void SetNomTraduit(String nomTraduit)
        {
            _NomTraduit = nomTraduit;
        }

        internal String GetDescription()
        {
            return _Description;
        }

        private void SetDescription(String description)
        {
            _Description = description;
        }

        internal String GetNormalizedDescription()
        {
            return _DescriptionHtml;
        }

        private void SetNormalizedDescription(String description)
        {
            _DescriptionHtml = description;
        }


        public Boolean HasDescription
        {
            get
            {
                // Because the constructor already calls Replace on description, in practice this
                // tests for an empty description.
                return !String.IsNullOrEmpty(GetDescription());
            }
        }

        public String ErreurChargement
        {
            get
            {
                return _MessageErreurChargement;
            }
        }

        private void SetMessageErreurChargement(String messageErreurChargement)
        {
            _MessageErreurChargement = messageErreurChargement;
        }

        public Boolean HasErreurChargement
        {
            get
            {
                return !String.IsNullOrEmpty(ErreurChargement);
            }
        }

        internal Boolean IsLoaded()
        {
            return _IsChargee;
        }

        internal Boolean GetIsSansEntete()
        {
            return _IsSansEntete;
        }

        private void SetIsSansEntete(Boolean isSansEntete)
        {
            _IsSansEntete = isSansEntete;
        }

        internal List<MyPage> GetPages()
        {
            return _PageList;
        }

        private void SetPageList(List<MyPage> pageList)
        {
            _PageList = pageList;
        }

        internal MyPage GetCoverPage()
        {
            return _PageEntete;
        }

        private void SetPageEntete(MyPage pageEntente)
        {
            _PageEntete = pageEntente;
        }

        internal List<MyReport_> GetReports()
        {
            return _MyReport_List;
        }

        private void SetReports(List<MyReport_> myreport_list)
        {
            _MyReport_List = myreport_list;
        }

        /// <summary>
        /// Les reports de toutes les pages, en-tête compris, dans l'ordre où ils s'exécutent
        /// (un report filtré par un autre vient après lui)
        /// </summary>
        private void SetReports(mrReporting.TmrReporting tmrReporting)
        {
            // The cover page goes first, then the other pages in list order, so reports are
            // gathered cover first.
            List<mrPage.TmrPage> pages = new List<mrPage.TmrPage> { tmrReporting.mrPageEntete };
            for (int i = 0; i < tmrReporting.mrPageList.Count; i++)
            {
                pages.Add(tmrReporting.mrPageList[i]);
            }
            mrReport.TmrReportList reports = new mrReport.TmrReportList();
            foreach (mrPage.TmrPage page in pages)
            {
                for (int i = 0; i < page.mrReportList.Count; i++)
                {
                    // Every report's Rang is set to -1 across all pages before any CalculerRang
                    // call, so each call starts from reset ranks and sees the full list.
                    page.mrReportList[i].Rang = -1;
                    reports.Add(page.mrReportList[i]);
                }
            }
            for (int i = 0; i < reports.Count; i++)
            {
                reports[i].CalculerRang(reports);
            }
            // Sorts ascending by Rang: ranks 3 and 1 compare as 3 - 1 = 2, so the rank-1 report
            // comes first.
            reports.Sort(TmrPageIndexPositionComparer);
            // ToList builds the MyReport_ objects before the temporary TmrReportList is freed on
            // the next line.
            SetReports(PageCache.Enumerer(reports, tmrReporting.GetIdLangue()).ToList());
            reports.Free();
        }
        #endregion

        internal void LoadFromReporting(mrReporting.TmrReporting tmrReporting)
        {
            tmrReporting.VerifierChargement(); //Utile afin que l'on puisse faire appel à tmrReporting.IsSansEntete
            // Replaces the load-error text given to the constructor with the reporting's own.
            SetMessageErreurChargement(tmrReporting.ErreurChargement);

            SetIsSansEntete(tmrReporting.IsSansEntete);
            // Index -1 makes the cover page's ID "page_entete"; its title is looked up with
            // GetLibelle in the reporting's language.
            SetPageEntete(new MyPage(tmrReporting.mrPageEntete,tmrReporting.mrPageEntete.GetLibelle(tmrReporting.mrLangue),-1,tmrReporting.GetIdLangue()));
            // The cover is not part of mrPageList, which is why it is converted on its own above.
            SetPageList(PageCache.Enumerer(tmrReporting.mrPageList, tmrReporting.mrLangue, tmrReporting.GetIdLangue()).ToList());


            SetReports(tmrReporting);

            // Set last, so IsLoaded is true only once every field above has been filled.
            _IsChargee = true;
        }

        /// <summary>
        /// Énumère toutes les pages, en-tête compris
        /// </summary>
        internal IEnumerable<MyPage> GetPageEnumerator()
        {
            // A lazy iterator: the cover is yielded first, and GetPages is read only when the
            // caller asks for the second item.
            yield return GetCoverPage();

            foreach (MyPage page in GetPages())
            {
                yield return page;
            }
        }

        private static int TmrPageIndexPositionComparer(object Item1,object Item2)
        {
            // Orders by Rang only; SetReports uses this comparer to sort.
            return ((mrReport.TmrReport)Item1).Rang - ((mrReport.TmrReport)Item2).Rang;
        }

        private static int TmrPagePositionComparer(object Item1, object Item2)
        {
            // Gives the same ordering by Rang as TmrPageIndexPositionComparer.
            return ((mrReport.TmrReport)Item1).Rang - ((mrReport.TmrReport)Item2).Rang;
        }
    }
}
