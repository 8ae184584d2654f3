/*
 * A validation summary that registers a startup script through ScriptManager, keyed by its client
 * ID, so each summary on the page has its own registration.
 */
namespace Center.Classes
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [ToolboxData("")]
    public class AjaxValidationSummary : ValidationSummary
    {
        public AjaxValidationSummary()
        {
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), this.ClientID, StringResources.GetString(-38109176), true);
        }
    }
}
