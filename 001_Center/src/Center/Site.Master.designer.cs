namespace Center
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink Link1;

        protected global::System.Web.UI.HtmlControls.HtmlLink Link2;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;

        protected global::System.Web.UI.WebControls.Literal ltImageBody;

        protected global::AjaxControlToolkit.ToolkitScriptManager smDefault;

        protected global::System.Web.UI.WebControls.Literal ltImageBanniere;

        protected global::System.Web.UI.WebControls.Image imLogo;

        protected global::System.Web.UI.WebControls.Literal ltNomCenter;

        protected global::System.Web.UI.WebControls.Literal ltTitrePerso;

        protected global::System.Web.UI.WebControls.LoginView HeadLoginView;

        protected global::System.Web.UI.WebControls.LinkButton lkbAPropos;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink_ChoixLangue;

        protected global::System.Web.UI.WebControls.Image Image_LangueCourante;

        protected global::AjaxControlToolkit.DropDownExtender DropDownExtender_ChoixLangue;

        protected global::System.Web.UI.WebControls.Panel PanelLangues;

        protected global::System.Web.UI.WebControls.ListView ListView_Langues;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder Menu;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divcheckeval;

        protected global::System.Web.UI.WebControls.Label Label_CheckEval;

        protected global::System.Web.UI.WebControls.Literal ltImagePagePage;

        protected global::System.Web.UI.WebControls.Panel pnAPropos;

        protected global::System.Web.UI.WebControls.Label lbProduit;

        protected global::System.Web.UI.WebControls.Label lbVersion;

        protected global::System.Web.UI.WebControls.Label lbCopyright;

        protected global::System.Web.UI.WebControls.Label lbSociete;

        protected global::System.Web.UI.WebControls.Button btFermer;

        protected global::AjaxControlToolkit.ModalPopupExtender mpeAPropos;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
