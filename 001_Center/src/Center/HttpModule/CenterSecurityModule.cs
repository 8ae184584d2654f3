using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Center.Classes;
using Center.Classes.MyReportDotNet;

namespace Center.HttpModule
{
    /// <summary>
    /// The site's security: a page marked [CenterSecurity(IsAdminHandler=true)] is for the
    /// administrator only; a project user whose session lost its project gets it back from the
    /// project cookie when "remember me" was set, and is otherwise sent to the log-in page, which
    /// names the project when the cookie still knows it.
    /// </summary>
    public class CenterSecurityModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PostAcquireRequestState += Verifier;
        }

        public void Dispose()
        {
        }

        private static void Verifier(object sender, EventArgs e)
        {
            HttpContext context = ((HttpApplication)sender).Context;
            Page page = context.Handler as Page;
            if (page == null || page is Login)
                return;

            bool admin = context.User.Identity.IsAuthenticated && Resource.APIAccess.Equals(context.User.Identity.Name);
            CenterSecurityAttribute securite = (CenterSecurityAttribute)Attribute.GetCustomAttribute(page.GetType(), typeof(CenterSecurityAttribute));
            if (securite != null && securite.IsAdminHandler && !admin)
            {
                FormsAuthentication.RedirectToLoginPage();
                context.Response.End();
            }

            if (admin || !context.User.Identity.IsAuthenticated || MyProjet.IsExiste(context))
                return;

            HttpCookie cookie = context.Request.Cookies[StringResources.GetString(-38103226)];
            if (cookie != null && GestionCookie.ChargerProjetCookie())
                return;

            FormsAuthentication.SignOut();
            context.Response.Redirect(cookie == null
                ? "~/Login.aspx?NotLogged"
                : "~/Login.aspx?" + Reponse.CodeProjet + "=" + HttpUtility.UrlEncode(HttpUtility.UrlDecode(cookie.Values[StringResources.GetString(-38103210)])));
        }
    }
}
