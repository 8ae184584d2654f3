// Stand-in for the AJAX control toolkit's tabs (the toolkit can't be had here): a container of
// panels, one of them active.
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Its header shows a link per visible panel, which posts back to make that panel the active
    /// one (kept in the view state); the other panels stay in the page, hidden.
    /// </summary>
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackEventHandler
    {
        public TabPanel ActiveTab
        {
            get { return Controls.OfType<TabPanel>().ElementAtOrDefault(ActiveTabIndex); }
            set { ActiveTabIndex = Controls.OfType<TabPanel>().ToList().IndexOf(value); }
        }

        public int ActiveTabIndex
        {
            get { return (int)(ViewState["ActiveTabIndex"] ?? 0); }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            ActiveTabIndex = int.Parse(eventArgument);
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            TabPanel[] tabs = Controls.OfType<TabPanel>().ToArray();
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < tabs.Length; i++)
            {
                if (!tabs[i].Visible)
                    continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString(), true));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(tabs[i].HeaderText ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            for (int i = 0; i < tabs.Length; i++)
            {
                if (i != ActiveTabIndex)
                    tabs[i].Style[HtmlTextWriterStyle.Display] = "none";
                tabs[i].RenderControl(writer);
            }
        }
    }

    /// <summary>A panel of a TabContainer; its content template is instantiated when it starts.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabPanel : WebControl
    {
        public string HeaderText { get; set; }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(TabPanel))]
        [TemplateInstance(TemplateInstance.Single)]
        public ITemplate ContentTemplate { get; set; }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            if (ContentTemplate != null)
                ContentTemplate.InstantiateIn(this);
        }
    }
}
