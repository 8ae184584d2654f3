using System.Web.UI;
using System.Web.UI.WebControls;
using Center.Controls.BaseTemplate;
using Center.Controls.BaseTemplate.AppPart;
using Center.Controls.BaseTemplate.Parts;
using Center.Controls.BaseTemplate.SmartParts;
using CmsTools;
using Portal.Classes;
using Center.Classes.Stylesheet;

namespace Center.Controls.Enumerations
{
    public enum CacheUsage
    {
        None = 0,
        Slide = 1,
        Absolute = 2
    }

}
