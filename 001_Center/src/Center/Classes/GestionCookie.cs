/*
 * Keeps the logged-in project across requests through one cookie. EnregistrerProjetCookie stores
 * the project and system names, URL-encoded, and issues a persistent forms-authentication ticket
 * for the user. ChargerProjetCookie reads both names back with the current user name, rebuilds the
 * project, caches it on the context and returns the result of its login. SupprimerCookie expires
 * that cookie, and IsSessionExpire reports a new session whose request already carries a given
 * cookie text.
 */
namespace Center.Classes
{
    using MyGlobal;
    using Center.Classes.MyReportDotNet;
    using System;
    using System.Web;
    using System.Web.Security;

    public static class GestionCookie
    {
        public static bool ChargerProjetCookie()
        {
            string name = HttpContext.Current.User.Identity.Name;
            // Both values are URL-decoded because EnregistrerProjetCookie encoded them before
            // storing them.
            string nomProjet = HttpUtility.UrlDecode(HttpContext.Current.Request.Cookies.Get(StringResources.GetString(-38103226)).Values.Get(StringResources.GetString(-38103210)));
            string mySystem = HttpUtility.UrlDecode(HttpContext.Current.Request.Cookies.Get(StringResources.GetString(-38103226)).Values.Get(StringResources.GetString(-38103898)));
            MyProjet project = new MyProjet(nomProjet, mySystem, name);
            project.SetCache(HttpContext.Current);
            return project.LoginCenterUser();
        }

        public static void EnregistrerProjetCookie(MyProjet projet)
        {
            ServerPaths.Error(StringResources.GetString(-38103883), false);

            HttpCookie c = new HttpCookie(StringResources.GetString(-38103226));
            c.Values.Add(StringResources.GetString(-38103210), HttpUtility.UrlEncode(projet.NomProjet));
            c.Values.Add(StringResources.GetString(-38103898), HttpUtility.UrlEncode(projet.MySystem));
            // The cookie lives as long as the forms timeout: with a 30-minute timeout it expires
            // 30 minutes after this call.
            c.Expires = DateTime.Now.AddMinutes(FormsAuthentication.Timeout.TotalMinutes);
            HttpContext.Current.Response.Cookies.Add(c);

            FormsAuthentication.SetAuthCookie(projet.NomUser, true);
        }

        public static void SupprimerCookie(HttpContext httpcontext)
        {
            HttpCookie userConnexionCookie = httpcontext.Request.Cookies.Get(StringResources.GetString(-38103226));
            if (userConnexionCookie != null)
            {
                // A browser drops a cookie when it is sent back with a past expiry, so the copy is
                // dated one day back and added to the response. Nothing is sent when the request
                // has no such cookie.
                userConnexionCookie.Expires = DateTime.Now.AddDays(-1.0);
                httpcontext.Response.Cookies.Add(userConnexionCookie);
            }
        }

        public static bool IsSessionExpire()
        {
            bool expired = false;
            if ((HttpContext.Current.Session != null) && HttpContext.Current.Session.IsNewSession)
            {
                string cookieHeader = HttpContext.Current.Request.Headers[StringResources.GetString(-38103917)];
                // A session is reported as expired only when it is new and the request's cookie
                // header contains the text from GetString(-38103840). A new session without that
                // text returns false.
                if ((cookieHeader != null) && (cookieHeader.IndexOf(StringResources.GetString(-38103840)) >= 0))
                {
                    expired = true;
                }
            }

            return expired;
        }
    }
}
