using System.Collections.Generic;
using System.IO;
using System.Web;

namespace Center
{
    /// <summary>
    /// A distributed folder of the connected user. Chemin is its path after MapPath(WEB_ROOT), with
    /// a closing separator, so MapPath(WEB_ROOT) + Chemin finds it again and its tag file is in it.
    /// </summary>
    public class Dossier
    {
        public Dossier(string physicalPath)
        {
            Chemin = physicalPath.Substring(HttpContext.Current.Server.MapPath(AppSettings.WEB_ROOT).Length) + AppSettings.SEPARATEUR_CHECK_ROOT;
            Nom = Path.GetFileName(physicalPath);
            Documents = new List<Document>();
            Tags = new List<Tag>();
        }

        public string Chemin { get; private set; }

        public string Nom { get; private set; }

        public List<Document> Documents { get; private set; }

        public List<Tag> Tags { get; private set; }
    }

    /// <summary>A distributed file: its link, relative to the site, and its name.</summary>
    public class Document
    {
        public Document(string url)
        {
            Lien = url;
            Nom = url.Substring(url.LastIndexOf(AppSettings.SLASH) + 1);
        }

        public string Lien { get; private set; }

        public string Nom { get; private set; }
    }
}
