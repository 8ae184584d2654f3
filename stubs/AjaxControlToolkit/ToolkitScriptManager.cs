// Stand-in for the AJAX control toolkit's script manager (the toolkit can't be had here).
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
    }
}
