namespace Center
{
    public partial class Login
    {
        protected global::System.Web.UI.UpdatePanel upanLogin;

        protected global::System.Web.UI.WebControls.Panel Panel2;

        protected global::System.Web.UI.WebControls.Label lbSessionExpire;

        protected global::System.Web.UI.WebControls.Login LoginUser;

        protected global::System.Web.UI.WebControls.Panel panelUpdateProgress;

        protected global::System.Web.UI.UpdateProgress UpdateProg1;

        protected global::AjaxControlToolkit.ModalPopupExtender ModalProgress;
    }
}
