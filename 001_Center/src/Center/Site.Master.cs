/*
 * Builds the shared page frame on every request from the site settings read through Parametrage.
 * Page_Load shows or hides the logo, injects inline style blocks for the banner, page and body
 * background images, and fills the title and about-box labels. It also binds the language list and
 * checks the thread culture against it. A language click or an unknown culture stores a culture
 * name in the session and redirects to the same URL. The language list lives in ViewState, so the
 * bound items and the click handler both index the same list in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Center.Classes;
using MyGlobal;

namespace Center
{
    public partial class SiteMaster : MasterPage
    {
        #region Accesseurs

        /// <summary>
        /// Built on first access and kept in ViewState, so postbacks reuse the stored list instead
        /// of rebuilding it, and item indexes stay aligned with what was bound.
        /// </summary>
        protected List<MyCultureInfo> ListView_Langues_Datasource
        {
            get
            {
                var dataSource = ViewState["ListView_Langues_Datasource"] as List<MyCultureInfo>;
                if (dataSource == null)
                {
                    ViewState["ListView_Langues_Datasource"] = dataSource = InitializeSource();
                }

                return dataSource;
            }
        }

        #endregion Accesseurs

        #region Méthodes de service

        /// <summary>
        /// Order matters: index 0 is fr-FR and index 1 is en-GB, and ListView_Langues_ItemCommand
        /// looks entries up by position.
        /// </summary>
        private List<MyCultureInfo> InitializeSource()
        {
            var ls = new List<MyCultureInfo>
                         {
                             new MyCultureInfo("fr-FR",
                                               "../Nat_Interface/images/flags/FR.gif", Resources2.Language_FR),
                             new MyCultureInfo("en-GB",
                                               "../Nat_Interface/images/flags/GB.gif", Resources2.Language_EN)
                         };

            return new List<MyCultureInfo>(ls);
        }

        /// <summary>
        /// Retourne la direction de la répétition en fonction de l'option mise dans le paramétrage pour les images d'arrière-plan du site.
        /// </summary>
        /// <param name="codeRepetition">Le code de la répétition.</param>
        /// <returns>La répétition.</returns>
        private string RetourneRepetition(int codeRepetition)
        {
            // Maps the stored setting to a CSS background-repeat value, for example 2 gives
            // "repeat-y"; any code outside 0 to 3 falls back to "repeat".
            switch (codeRepetition)
            {
                case 0:
                    return "repeat";
                case 1:
                    return "repeat-x";
                case 2:
                    return "repeat-y";
                case 3:
                    return "no-repeat";
                default:
                    return "repeat";
            }
        }
        #endregion Méthodes de service

        protected void Page_Load(object sender, EventArgs e)
        {
            var moap = new Parametrage(false);
            #region Logo

            // The logo is hidden when the option is off or when Logo.png is not found on disk in
            // the common resources folder mapped by Server.MapPath.
            if (!moap.IsAfficherLogo || !System.IO.File.Exists(Server.MapPath(Config.CheminRessourcesCommunes) + "Logo.png"))
            {
                imLogo.Visible = false;
            }

            #endregion Logo

            #region Bannière

            // The file is checked on its physical path, but the style uses the application URL
            // from ResolveUrl, so both must point at the same Banniere subfolder.
            if (moap.IsAfficherBanniere && System.IO.File.Exists(Server.MapPath(Config.CheminRessourcesCommunes) + "Banniere/" + moap.ImageBanniere))
            {
                ltImageBanniere.Text = "<style type=\"text/css\"> .banBox{ background-image: url('" +
                                       ResolveUrl(Config.CheminRessourcesCommunes + "Banniere/" + moap.ImageBanniere) +
                                       "'); background-repeat: " + RetourneRepetition(moap.RepetitionImageBanniere) +
                                       ";background-position:center 0; } </style>";
            }
            #endregion

            #region ImagePage

            if (moap.IsAfficherImagePage && System.IO.File.Exists(Server.MapPath(Config.CheminRessourcesCommunes) + "ImagePage/" +moap.ImagePage))
            {
                ltImagePagePage.Text = "<style type=\"text/css\"> .banBox{ background-image: url('" +
                    ResolveUrl(Config.CheminRessourcesCommunes + "ImagePage/" + moap.ImagePage) +
                       "'); background-repeat: " + RetourneRepetition(moap.RepetitionImagePage) + ";background-position:center 0; } </style>";
            }
            #endregion

            #region ImageBody

            if (moap.IsAfficherImageBody && System.IO.File.Exists(Server.MapPath(Config.CheminRessourcesCommunes) + "ImagePage/" +moap.ImageBody))
            {
                ltImageBody.Text = "<style type=\"text/css\"> .banBox{ background-image: url('" +
                    ResolveUrl(Config.CheminRessourcesCommunes + "ImagePage/" + moap.ImageBody) +
                       "'); background-repeat: " + RetourneRepetition(moap.RepetitionImageBody) + ";background-position:center 0; } </style>";
            }
            #endregion
            #region Titre


            // The same product name is shown in the header and, further down, in the about panel.
            ltNomCenter.Text = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center];

            if (!string.IsNullOrEmpty(moap.CustomTitle))
            {
                ltTitrePerso.Text = String.Format("<div class=\"custom_title\">{0}</div>", moap.CustomTitle);
            }

            #endregion Titre

            lbProduit.Text = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center];
            // Joins the product version, the content version from GetVersion and a fixed " - build
            // " suffix into one label.
            lbVersion.Text = MyGlobal.Annexe.Editeur.Version + " Contenu " + mrConstante.Units.mrConstante.GetVersion() + " - build  ";
            lbCopyright.Text = MyGlobal.Annexe.Editeur.Copyright;
            lbSociete.Text = MyGlobal.Annexe.Editeur.Nom;

            #region Gestion Images de langues
            // Attached on every load, postbacks included, so the click is handled when the
            // ListView raises ItemCommand after Load.
            ListView_Langues.ItemCommand += ListView_Langues_ItemCommand;
            // Binding only on the first request lets the ListView rebuild its items from its own
            // state on postback.
            if (!Page.IsPostBack)
            {
                ListView_Langues.DataSource = ListView_Langues_Datasource;
                ListView_Langues.DataBind();
            }

            // SingleOrDefault matches on the exact culture name: "fr-FR" picks the FR flag, while
            // "fr-CA" or "de-DE" finds nothing. Two entries with the same name would throw.
            var currentCult = ListView_Langues_Datasource.SingleOrDefault(c => Thread.CurrentThread.CurrentCulture.Name == c.CultureName);

            if (currentCult != null)
                Image_LangueCourante.ImageUrl = currentCult.CheminImage;
            else
            {
                // For a culture not in the list, en-GB is stored in the session and the same URL
                // is requested again. Response.Redirect ends the current response here.
                Session["Culture"] = "en-GB";
                Response.Redirect(Request.RawUrl);
            }

            #endregion Gestion Images de langues
        }

        #region Gestion Images de langues

        /// <summary>
        /// Permet de gérer le changement de culture (fr pour Français en-GB pour anglais)
        /// </summary>
        /// <param name="sender">L'objet qui a demandé le PostBack.</param>
        /// <param name="e">La commande du ListView imbriqué dans le champs de liste déroulante (permet de savoir la langue demandée).</param>
        protected void ListView_Langues_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            // DisplayIndex of the clicked item selects the entry, so a click on the second row
            // stores "en-GB".
            Session["Culture"] = ListView_Langues_Datasource[e.Item.DisplayIndex].CultureName;
            Response.Redirect(Request.RawUrl);
        }

        #endregion Gestion Images de langues

        protected void HeadLoginStatus_OnLoggedOut(object sender, EventArgs e)
        {
            // Runs when the login status control reports a logout and passes the current HTTP
            // context to ManageUserAccess.SignOut.
            ManageUserAccess.SignOut(HttpContext.Current, false);
        }
    }
}
