using System;
using System.Globalization;
using System.Threading;
using System.Web;
using Center.Classes;

namespace Center
{
    /// <summary>
    /// The application: starts the engine's units, gives each request the language the user
    /// chose (Session["Culture"], set by the master page), and frees the user's seat when the
    /// session ends.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            MyReportDotNet.Units.MyReportDotNet.InitializeReportUnits();
        }

        protected void Application_AcquireRequestState(object sender, EventArgs e)
        {
            string culture = Context.Session == null ? null : Context.Session["Culture"] as string;
            if (culture != null)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        protected void Session_End(object sender, EventArgs e)
        {
            string login = Session[Resource.Login] as string;
            if (login != null)
            {
                ManageUserAccess.SignOut(null, login, false);
            }
        }
    }
}
