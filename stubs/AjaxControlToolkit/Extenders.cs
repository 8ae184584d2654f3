// Stand-in for the AJAX control toolkit's extenders (the toolkit can't be had here): the members
// the site's code and markup use, doing their work on the server side.
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>Extends the control named by TargetControlID; a disabled extender does nothing.</summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        public bool Enabled
        {
            get { return (bool)(ViewState["Enabled"] ?? true); }
            set { ViewState["Enabled"] = value; }
        }

        private string clientState;

        /// <summary>The state the browser posted back for this extender (its field UniqueID_ClientState), if any.</summary>
        public string ClientState
        {
            get { return clientState ?? (Page != null && Page.IsPostBack ? Page.Request.Form[UniqueID + "_ClientState"] : null); }
            set { clientState = value; }
        }

        protected Control FindNear(string id)
        {
            for (Control c = NamingContainer; c != null; c = c.NamingContainer)
            {
                Control found = c.FindControl(id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>
    /// Shows the panel named by PopupControlID over the page when Show was called on this request
    /// or when the target control was clicked (the postback it raised); otherwise, and after the
    /// control named by CancelControlID, the panel stays in the page, hidden.
    /// </summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool shown;

        public string PopupControlID { get; set; }

        public string CancelControlID { get; set; }

        public void Show()
        {
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control target = string.IsNullOrEmpty(TargetControlID) ? null : FindNear(TargetControlID);
            if (target != null && Page.IsPostBack
                && (Page.Request.Form["__EVENTTARGET"] == target.UniqueID || Page.Request.Form[target.UniqueID] != null))
                shown = true;
            WebControl popup = string.IsNullOrEmpty(PopupControlID) ? null : FindNear(PopupControlID) as WebControl;
            if (popup != null && Enabled && shown)
                popup.Style.Remove(HtmlTextWriterStyle.Display);
            else if (popup != null)
                popup.Style[HtmlTextWriterStyle.Display] = "none";
        }
    }

    /// <summary>A drop-down menu on its target; HighlightBackColor colours the item under the pointer.</summary>
    public class DropDownExtender : ExtenderControlBase
    {
        public string DropDownControlID { get; set; }

        public Color HighlightBackColor { get; set; }

        /// <summary>A style rule that gives the drop-down's items the highlight colour under the pointer.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
            Control dropDown = string.IsNullOrEmpty(DropDownControlID) ? null : FindNear(DropDownControlID);
            if (dropDown != null && !HighlightBackColor.IsEmpty)
                writer.Write("<style type=\"text/css\">#" + dropDown.ClientID + " a:hover{background-color:" + ColorTranslator.ToHtml(HighlightBackColor) + "}</style>");
        }
    }

    /// <summary>
    /// A panel that the user collapses or expands; ClientState holds its state, which the page
    /// keeps in a hidden field and posts back.
    /// </summary>
    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "_ClientState");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, ClientState ?? "");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
