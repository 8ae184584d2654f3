/*
 * Lists three cache modes, None, Slide and Absolute, numbered 0 to 2.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Center.Controls.BaseTemplate;

namespace Center.Controls.Enumerations
{
    public enum CacheUsage
    {
        None = 0,
        Slide = 1,
        Absolute = 2
    }

}
