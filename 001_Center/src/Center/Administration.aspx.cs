/*
 * Sets up the administration page. The browser title and the heading are both built by formatting
 * a localized resource text with the product's name, and a message block is shown only when a
 * query-string value matches a fixed text.
 */
namespace Center
{
    using MyGlobal;
    using Center.HttpModule;
    using MyReportDotNet;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [CenterSecurity(IsAdminHandler=true)]
    public class Administration : Page
    {
        protected HyperLink MenuAccueil;
        protected Literal LiteralAdministrationTitre;
        protected HyperLink LinkButton_Parametrage;
        protected Label LabelParametrage;
        protected HyperLink LinkButton_Serialisation;
        protected Label LabelSerialisation;
        protected HtmlGenericControl divAdministrationMessage;
        protected Label LiteralInformations;
        protected Literal LiteralMsgChangementCouleur;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = string.Format(
                Resources2.Administration_PageTitle(), MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.CenterPlus]);

            string reason = string.Empty;
            string s = Request.QueryString[StringResources.GetString(-38109142)];
            reason = s;
            // Visible is only ever set to true here, so a missing or different parameter leaves
            // the block as the page declared it. An empty parameter fails the first test before
            // any comparison is made.
            if (!string.IsNullOrEmpty(s) && StringResources.GetString(-38109148) == reason)
            {
                this.divAdministrationMessage.Visible = true;
            }

            this.LiteralAdministrationTitre.Text = string.Format(Resources2.Administration_Titre(), MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.CenterPlus]);
        }
    }
}
