/*
 * Holds a snapshot of one report page for display. The constructor copies a TmrPage's name, grid
 * size, visibility, row and column sizes, background colour and background-image settings into
 * private fields, and read-only properties expose them. Reports, fusions and size lists pass
 * through PageCache.Enumerer and ToList, so the page owns new List objects built at construction
 * time. Its ID comes from the index the caller passes, with -1 kept for the cover page. Only the
 * constructor calls the private setters, so no value changes afterwards except through the lists
 * that the properties return.
 */
using Elrevia.Vcl;
using mrConstante;
using mrPage;
using mrReport;
using mrReporting;
using MyGlobal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Center.Classes.MyReportDotNet
{
    public class MyPage
    {
        #region Private Variables
        private String _Nom;
        private String _NomTraduit;
        /// <summary>
        /// Built from the index, such as "page_entete" or "page_3".
        /// </summary>
        private String _ID;
        /// <summary>
        /// Reports in the page's own list order; unlike MyClasseur.GetReports, they are not sorted
        /// by Rang here.
        /// </summary>
        private List<MyReport_> _Reports;
        private List<MyFusion> _Fusions;
        /// <summary>
        /// Grid dimensions are copied as they are from the TmrPage; nothing here checks them
        /// against the number of entries in _TailleLignes and _TailleColonnes.
        /// </summary>
        private Int32 _NombreLigne;
        private Int32 _NombreColonne;
        private Boolean _IsVisible;
        /// <summary>
        /// One entry for each item in the page's mrTailleLigneList, in the same order;
        /// _TailleColonnes does the same for columns.
        /// </summary>
        private List<Int32> _TailleLignes;
        private List<Int32> _TailleColonnes;
        /// <summary>
        /// Taken from the page's CouleurFondHTML, not from any other colour form it may hold.
        /// </summary>
        private String _CouleurFond;
        private String _ImageFond;
        /// <summary>
        /// These three fields describe how the background image is aligned and repeated, copied
        /// from the TmrPage's ImageFond settings.
        /// </summary>
        private TAlignementHorzType _ImageAlignementHorz;
        private TAlignementVertType _ImageAlignementVert;
        private TRepetitionType _Repetition;
        #endregion

        #region Getter
        /// <summary>
        /// The translated title is supplied by the caller; MyClasseur passes the result of
        /// GetLibelle for the reporting's language. idLangue is used only when the reports are
        /// converted.
        /// </summary>
        public MyPage(mrPage.TmrPage page, String nomTraduit, Int32 index, String idLangue)
        {
            SetNom(page.Nom);
            SetNomTraduit(nomTraduit);
            // Index -1 gives "page_entete"; any other index is written in decimal, so 0 gives
            // "page_0" and 4 gives "page_4".
            SetId("page_" + ((index == -1) ? "entete" : index.ToString()));

            // Only the reports take the language id; fusions and sizes are converted without it.
            SetReports(PageCache.Enumerer(page.mrReportList, idLangue).ToList());
            SetFusions(PageCache.Enumerer(page.mrFusionList).ToList<MyFusion>());
            SetNombreLigne(page.NombreLigne);
            SetNombreColonne(page.NombreColonne);
            SetIsVisible(page.IsVisible);
            // Each list is built now, so adding to or removing from the TmrPage's lists later does
            // not change this page's lists.
            SetTailleLignes(PageCache.Enumerer(page.mrTailleLigneList).ToList());
            SetTailleColonnes(PageCache.Enumerer(page.mrTailleColonneList).ToList());
            SetCouleurFond(page.CouleurFondHTML);
            SetImageFond(page.ImageFond);
            SetImageAlignementHorz(page.ImageFondAlignHorz);
            SetImageAlignementVert(page.ImageFondAlignVert);
            SetRepetition(page.ImageFondRepetition);
        }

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

        public String ID
        {
            get
            {
                return _ID;
            }
        }

        private void SetId(String id)
        {
            _ID = id;
        }

        public List<MyReport_> Reports
        {
            get
            {
                // Returns the stored list itself, not a copy, so a caller that changes it changes
                // what this page holds; the same holds for Fusions, TailleLignes and
                // TailleColonnes.
                return _Reports;
            }
        }

        private void SetReports(List<MyReport_> reports)
        {
            _Reports = reports;
        }

        public List<MyFusion> Fusions
        {
            get
            {
                return _Fusions;
            }
        }

        private void SetFusions(List<MyFusion> fusions)
        {
            _Fusions = fusions;
        }

        public Int32 NombreLigne
        {
            get
            {
                // Fixed after construction: the setters are private and called only from the
                // constructor.
                return _NombreLigne;
            }
        }

        private void SetNombreLigne(Int32 nombreLigne)
        {
            _NombreLigne = nombreLigne;
        }

        public Int32 NombreColonne
        {
            get
            {
                return _NombreColonne;
            }
        }

        private void SetNombreColonne(Int32 nombreColonne)
        {
            _NombreColonne = nombreColonne;
        }

        public Boolean IsVisible
        {
            get
            {
                return _IsVisible;
            }
        }

        private void SetIsVisible(Boolean isVisible)
        {
            _IsVisible = isVisible;
        }

        public List<Int32> TailleLignes
        {
            get
            {
                return _TailleLignes;
            }
        }

        private void SetTailleLignes(List<Int32> tailleLignes)
        {
            _TailleLignes = tailleLignes;
        }

        public List<Int32> TailleColonnes
        {
            get
            {
                return _TailleColonnes;
            }
        }

        private void SetTailleColonnes(List<Int32> tailleColonnes)
        {
            _TailleColonnes = tailleColonnes;
        }

        public String CouleurFond
        {
            get
            {
                return _CouleurFond;
            }
        }

        private void SetCouleurFond(string couleurFond)
        {
            _CouleurFond = couleurFond;
        }

        public String ImageFond
        {
            get
            {
                return _ImageFond;
            }
        }

        private void SetImageFond(String imageFond)
        {
            _ImageFond = imageFond;
        }

        public TAlignementHorzType ImageAlignementHorz
        {
            get
            {
                return _ImageAlignementHorz;
            }
        }

        private void SetImageAlignementHorz(TAlignementHorzType imageAlignementHorz)
        {
            _ImageAlignementHorz = imageAlignementHorz;
        }

        public TAlignementVertType ImageAlignementVert
        {
            get
            {
                return _ImageAlignementVert;
            }
        }

        private void SetImageAlignementVert(TAlignementVertType imageAlignementVert)
        {
            _ImageAlignementVert = imageAlignementVert;
        }

        public TRepetitionType Repetition
        {
            get
            {
                return _Repetition;
            }
        }

        private void SetRepetition(TRepetitionType repetition)
        {
            _Repetition = repetition;
        }
        #endregion


    }
}
