using System;
using System.IO;
using System.Web;

namespace Center
{
    /// <summary>
    /// The site's log, App_Data/Center.log under the site's folder (found without a request), and
    /// the cookie that remembers the last user.
    /// </summary>
    public static class ServerPaths
    {
        /// <summary>The site's management folder (Resource.RepertoireGestion, App_Data), found also outside a request (session end).</summary>
        internal static readonly string RepertoireGestion = Path.Combine(HttpRuntime.AppDomainAppPath, Resource.RepertoireGestion.TrimStart('~', '/'));

        private static readonly string FichierLog = Path.Combine(RepertoireGestion, "Center.log");
        private static readonly object verrouLog = new object();

        public static void SavetUserIntoCookie(string cookieName, string user, string domaine)
        {
            HttpCookie cookie = new HttpCookie(cookieName, user);
            cookie.Expires = DateTime.Now.AddYears(1);
            if (!string.IsNullOrEmpty(domaine))
                cookie.Domain = domaine;
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>Logs an error; with avecPile, the call stack too.</summary>
        public static void Error(string message, bool avecPile)
        {
            Ecrire("ERROR", avecPile ? message + Environment.NewLine + Environment.StackTrace : message);
        }

        public static void Info(string format, string a, string b)
        {
            Ecrire("INFO", string.Format(format, a, b));
        }

        private static void Ecrire(string niveau, string texte)
        {
            lock (verrouLog)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FichierLog));
                File.AppendAllText(FichierLog, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + niveau + " " + texte + Environment.NewLine);
            }
        }
    }
}
