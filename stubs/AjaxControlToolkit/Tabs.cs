// Stand-in for the AJAX control toolkit's tabs (the toolkit can't be had here): a container of
// panels, one of them active.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class TabContainer : WebControl
    {
        private TabPanel activeTab;

        public TabPanel ActiveTab
        {
            get { return activeTab; }
            set { activeTab = value; }
        }
    }

    public class TabPanel : WebControl
    {
        public string HeaderText { get; set; }
    }
}
