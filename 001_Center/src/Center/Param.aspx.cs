/*
 * Parameters page marked with CenterSecurity IsAdminHandler; on load it only sets the title from
 * the Center product name.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Center.Classes;
using Center.HttpModule;

namespace Center
{
    [CenterSecurity(IsAdminHandler = true)]
    public partial class Param : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = string.Format(Resources2.Param_PageTitle, MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center]);
        }
    }
}
