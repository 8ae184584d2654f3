/*
 * Manages one user's reporting area on the web server for the current project: document folders
 * under a default subfolder, a tag catalogue, tag links for each folder, and links between
 * publications and tags, all kept as files and XML under one root. Every path is built from the
 * current HttpContext, using the project name and user name, so the class works only inside a
 * request. GetDossiers builds Dossier and Document objects and attaches tags through
 * GetDossierTags and GetTags. GetDocuments then refreshes one folder from this instance's cached
 * listing. Deletions pass through CheminDansRepertoireConnecte so they stay under the user's root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using Center.Classes.MyReportDotNet;
using System.Xml.Linq;
using System.Web;

namespace Center
{
    public class Sources
    {
        /// <summary>
        /// Folder listing loaded once per instance by GetCachedData. GetDocuments changes the
        /// Dossier objects in it, so later lookups on the same instance see the refreshed document
        /// lists.
        /// </summary>
        private List<Dossier> m_RepertoirePublie;

        public Sources()
        {
           
        }

        private HttpServerUtility Server()
        {
            return HttpContext.Current.Server;
        }

        private static string RepertoireVirutelConnecte()
        {
            // Project name and user name are both lowercased, so each user of a project gets a
            // separate folder, and names that differ only in case map to the same folder.
            return AppSettings.FOLDER_CHECK_ROOT 
            + MyProjet.Get(HttpContext.Current).NomProjet.ToLower()
            + AppSettings.SEPARATEUR_CHECK_ROOT
            + HttpContext.Current.User.Identity.Name.ToLower();
        }

        /// <summary>
        /// This is the physical counterpart of RepertoireVirutelConnecte, placed under the mapped
        /// WEB_ROOT. Every read, write and deletion in this class, and the tag files of the portal
        /// page, are rooted here.
        /// </summary>
        internal static string RepertoireReportingConnecte()
        {
            return HttpContext.Current.Server.MapPath(AppSettings.WEB_ROOT) + AppSettings.SEPARATEUR_CHECK_ROOT + RepertoireVirutelConnecte();
        }

        /// <summary>
        /// retourne les anciens dossier qui ont déjà été routé.
        /// </summary>
        private Dictionary<string, Dossier> GetCachedData()
        {
            // Loads only on the first call per instance. Later calls reuse this list even if the
            // disk has changed since.
            if (m_RepertoirePublie == null)
            {
                m_RepertoirePublie = this.GetDossiers(String.Empty, String.Empty);
            }

            // A new dictionary is built on every call, but it holds the same Dossier objects as
            // the cached list. Add throws if two folders share a Chemin.
            Dictionary<string, Dossier> result = new Dictionary<string, Dossier>();

            foreach (Dossier dossier in m_RepertoirePublie)
            {
                result.Add(dossier.Chemin, dossier);
            }

            return result;
        }

        /// <summary>
        /// Liste les dossiers et leur fichier qu'il y a dans le dossier du projet connecté
        /// </summary>
        public List<Dossier> GetDossiers(string recherche, string idTag)
        {
            // Returns null, not an empty list, when no project is selected or when either the user
            // root or its default subfolder is missing.
            if (MyProjet.IsExiste(HttpContext.Current) == true)
            {
                var cheminDossierProjet = AppSettings.SEPARATEUR_CHECK_ROOT + RepertoireVirutelConnecte() + AppSettings.FOLDER_DEFAULT;

                if (Directory.Exists(RepertoireReportingConnecte())
                && Directory.Exists(RepertoireReportingConnecte() + AppSettings.FOLDER_DEFAULT))
                {
                    // Converts the separator-prefixed project path into a forward-slash link, then
                    // drops its first character, the leading separator: '/a/b/' would become
                    // 'a/b/'.
                    var directory = cheminDossierProjet.Replace('\\', '/');
                    directory = directory.Substring(1,directory.Length - 1);

                    // Files are later read from the mapped WEB_ROOT plus each Dossier's Chemin, so
                    // that value has to be relative to the web root for the listing to find them.
                    var dossiers = Directory.GetDirectories(RepertoireReportingConnecte() + AppSettings.FOLDER_DEFAULT)
                        .Select(a => new Dossier(a)).ToList();

                    foreach (var item in dossiers)
                    {
                        foreach (var itemfilePath in Directory.GetFiles(this.Server().MapPath(AppSettings.WEB_ROOT) + item.Chemin))
                        {
                            // Keeps only the text after the last separator, which is the bare file
                            // name.
                            var nameofFile = itemfilePath.Substring(itemfilePath.LastIndexOf(AppSettings.SEPARATEUR_CHECK_ROOT) + 1);

                            // The folder's config file supplies its tags. It is still added as a
                            // document below, whereas GetDocuments leaves it out.
                            if (nameofFile == AppSettings.CONFIG_FILE)
                            {
                                foreach (var itemTag in this.GetDossierTags(item.Chemin))
                                {
                                    item.Tags.Add(itemTag);
                                }
                            }

                            item.Documents.Add(
                                new Document(directory + item.Nom + AppSettings.SLASH + nameofFile));
                        }
                    }

                    // A non-empty search here only keeps folders that hold at least one file. Word
                    // matching on names is done for each document in GetDocuments.
                    if (string.IsNullOrEmpty(recherche) == false)
                    {
                        dossiers = dossiers.Where(a =>
                            {
                                return a.Documents.Count > 0;
                            }).ToList();
                    }

                    // Keeps folders that carry a tag whose ID equals idTag exactly, with case
                    // counted.
                    if (string.IsNullOrEmpty(idTag) == false)
                    {
                        dossiers = (from dossier in dossiers
                                    where (from item in dossier.Tags
                                           where item.ID == idTag
                                           select item).Any()
                                    select dossier).ToList();
                    }

                    return dossiers;
                }
            }

            return null;
        }

        public static bool IsDocumentVerifieRecherche(string nomDocument, string recherche)
        {
            // A null or empty search matches every name.
            if (string.IsNullOrEmpty(recherche) == true)
            {
                return true;
            }

            // Every space-separated word must appear in the name, ignoring case and order. For
            // example, 'ventes 2020' matches 'Rapport_2020_Ventes.pdf'. Two spaces in a row
            // produce an empty word, which matches any name.
            var words = recherche.ToLower().Split(' ');

            nomDocument = nomDocument.ToLower();

            return words.All(word => nomDocument.Contains(word));
        }

        public void SupprimerDocument(string lien)
        {
            // The link uses forward slashes; these become the platform separator and the path is
            // rooted at the mapped WEB_ROOT before the confinement check. File.Delete does nothing
            // if the file is already gone.
            File.Delete(CheminDansRepertoireConnecte(this.Server().MapPath(AppSettings.WEB_ROOT) + AppSettings.SEPARATEUR_CHECK_ROOT + lien.Replace('/', Path.DirectorySeparatorChar)));
        }

        public void SupprimerDossier(string chemin)
        {
            // Deletes the folder and everything inside it. The call throws before anything is
            // removed if the path resolves outside the user's root.
            Directory.Delete(CheminDansRepertoireConnecte(this.Server().MapPath(AppSettings.WEB_ROOT) + chemin), true);
        }

        private static string CheminDansRepertoireConnecte(string chemin)
        {
            var racine = Path.GetFullPath(RepertoireReportingConnecte()).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            var complet = Path.GetFullPath(chemin);

            // The comparison ignores case, which matches the lowercased names used to build the
            // root.
            if (complet.StartsWith(racine, StringComparison.OrdinalIgnoreCase) == false)
            {
                throw new UnauthorizedAccessException(chemin);
            }

            return complet;
        }

        public void ModifierDossier(string chemin)
        {
        }

        public void ModifierPublication()
        {
            
        }

        /// <summary>
        /// Retourner les documents qu'il y a dans le dossier demandé
        /// </summary>
        /// <param name="chemin">Chemin du dossier demandé</param>
        public List<Document> GetDocuments(string chemin, string recherche)
        {
            // Throws KeyNotFoundException when chemin is not in the cached listing, which holds
            // only the folders that existed at the first load.
            var dossier = this.GetCachedData()[chemin];

            // Clearing and refilling the cached Dossier's own list replaces the documents
            // GetDossiers listed with this filtered result, for the rest of this instance's life.
            dossier.Documents.Clear();

            // Unlike GetDossiers, this link has no leading separator to strip, so only the slashes
            // are converted.
            var cheminDossierProjet = (RepertoireVirutelConnecte() + AppSettings.FOLDER_DEFAULT).Replace('\\', '/');
            
            string nameofFile;

            foreach (var filePath in Directory.GetFiles(this.Server().MapPath(AppSettings.WEB_ROOT) + dossier.Chemin))
            {
                 nameofFile = filePath.Substring(filePath.LastIndexOf(AppSettings.SEPARATEUR_CHECK_ROOT) + 1);

                 // The config file is hidden here, and each name must contain every search word.
                 if (nameofFile != AppSettings.CONFIG_FILE && IsDocumentVerifieRecherche(nameofFile, recherche))
                 {
                     dossier.Documents.Add(
                        new Document(cheminDossierProjet + dossier.Nom + AppSettings.SLASH + nameofFile));
                 }
            }

            // The second lookup returns the same Dossier object, so this is the list that was just
            // filled.
            return this.GetCachedData()[chemin].Documents;
        }

        /// <summary>
        /// Obtenir la liste de tags.
        /// </summary>
        private IEnumerable<Tag> GetTags(Boolean isPublication)
        {
            // Returns null when no project is selected, and an empty sequence when the tag file
            // does not exist.
            if(MyProjet.IsExiste(HttpContext.Current) == false)
            {
                return null;
            }

            var resultat = new List<Tag>();

            var repertoireReportingConnecte = RepertoireReportingConnecte();

            var filePath = repertoireReportingConnecte + AppSettings.CONFIG_FILE_TAGS;

            if (File.Exists(filePath) == true)
            {
                // Expects a CONFIG_TAGS_ROOT root element whose children each hold all four
                // elements; if one is missing, reading .Value throws.
                var xml = XDocument.Load(filePath);

                var element = xml.Element(AppSettings.CONFIG_TAGS_ROOT);

                foreach (var item in element.Elements())
                {
                    var id = item.Element(AppSettings.CONFIG_TAGS_NOM).Value;
                    var nom = item.Element(AppSettings.CONFIG_TAGS_TEXT).Value;
                    var couleur = item.Element(AppSettings.CONFIG_TAGS_COULEUR).Value;
                    var couleurTexte = item.Element(AppSettings.CONFIG_TAGS_COULEUR_TEXTE).Value;

                    resultat.Add(new Tag(nom, id, couleur, couleurTexte));
                }
            }

            return resultat.OrderBy(a => a.Nom);
        }

        public IEnumerable<Tag> GetTagLocal()
        {
            return this.GetTags(false);
        }

        public static void SupprimerTag(string id)
        {
            var repertoireReportingConnecte = RepertoireReportingConnecte();

            /*Suppression dans les dossiers*/
            if (Directory.Exists(repertoireReportingConnecte + AppSettings.FOLDER_DEFAULT))
            {
                foreach (var dossier in Directory.GetDirectories(repertoireReportingConnecte + AppSettings.FOLDER_DEFAULT))
                {
                    foreach (var item in Directory.GetFiles(dossier))
                    {
                        // Contains tests the whole path, so any file whose path includes the
                        // config file name is processed.
                        if (item.Contains(AppSettings.CONFIG_FILE))
                        {
                            var xdocument = XElement.Load(item);

                            // Removes only the first child whose text equals id. The file is saved
                            // even when nothing was removed.
                            var element = xdocument.Elements().FirstOrDefault(a => a.Value == id);
                            if (element != null)
                            {
                                element.Remove();
                            }

                            xdocument.Save(item);
                        }
                    }
                }
            }

            /*Suppression dans les publications*/
            {

                var filePath = repertoireReportingConnecte + AppSettings.CONFIG_FILE_PUBLICATIONS;

                if (File.Exists(filePath) == true)
                {
                    var xmlDocument = new XmlDocument();
                    // A null resolver stops XmlDocument from fetching external DTDs or entities
                    // that the file refers to.
                    xmlDocument.XmlResolver = null;

                    xmlDocument.Load(filePath);

                    var found = true;

                    // Removing a child while looping over ChildNodes can skip the sibling that
                    // follows it. Passes therefore repeat until one removes nothing, since only a
                    // removal sets found to true.
                    while (found == true)
                    {
                        var nodes = xmlDocument.SelectNodes(AppSettings.CONFIG_PUBLICATION_ELEMENT);
                        found = false;

                        if (nodes.Count > 0)
                        {
                            found = false;

                            foreach (XmlNode item in nodes[0].ChildNodes)
                            {
                                var IdTagInNode = string.Empty;

                                foreach (XmlNode element in item)
                                {
                                    // An entry is removed when any of its tag-name children holds
                                    // exactly id.
                                    if (AppSettings.CONFIG_PUBLICATION_TAG_NOM.Equals(element.Name) && element.InnerText.Equals(id))
                                    {
                                        IdTagInNode = element.InnerText;
                                        break;
                                    }
                                }

                                if (string.Empty.Equals(IdTagInNode) == false)
                                {
                                    nodes[0].RemoveChild(item);
                                    nodes = xmlDocument.SelectNodes(AppSettings.CONFIG_PUBLICATION_ELEMENT);
                                    found = true;
                                }
                            }
                        }
                    }

                    xmlDocument.Save(filePath);
                }
            }

            /*Suppression dans les tags de la publication*/
            {
                // The catalogue is loaded without an existence check. A missing file makes
                // XElement.Load throw after the folder and publication files have already been
                // saved.
                var filePath = repertoireReportingConnecte + AppSettings.CONFIG_FILE_TAGS;

                var xmlDocument = XElement.Load(filePath);

                // Matches on the CONFIG_TAGS_TEXT child, which is where AddTag writes pId.
                var element = xmlDocument.Elements().FirstOrDefault(a => a.Element(AppSettings.CONFIG_TAGS_TEXT).Value == id);

                if (element != null)
                {
                    element.Remove();
                }

                xmlDocument.Save(filePath);
            }
        }

        public static void AddTag(string pId, string pNom, string pCouleur, string pCouleurTexte)
        {
            // On first use, creates the file with an empty root element, then reloads it, so both
            // cases continue from the same state.
            var filePath = RepertoireReportingConnecte() + AppSettings.CONFIG_FILE_TAGS;

            var xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            if (File.Exists(filePath) == false)
            {
                var element = xmlDoc.CreateNode(XmlNodeType.Element, AppSettings.CONFIG_TAGS_ROOT, string.Empty);
                xmlDoc.AppendChild(element);
                xmlDoc.Save(filePath);
            }

            xmlDoc.Load(filePath);

            // Duplicates are not checked: adding the same id twice produces two entries.
            XmlNode dossierNode = xmlDoc.CreateNode(XmlNodeType.Element, AppSettings.CONFIG_TAGS_TAG, string.Empty);
            xmlDoc.SelectNodes(AppSettings.CONFIG_TAGS_ROOT)[0].AppendChild(dossierNode);
            AddChildToTag(xmlDoc, dossierNode, pId, AppSettings.CONFIG_TAGS_TEXT);
            AddChildToTag(xmlDoc, dossierNode, pNom, AppSettings.CONFIG_TAGS_NOM);
            AddChildToTag(xmlDoc, dossierNode, pCouleur, AppSettings.CONFIG_TAGS_COULEUR);
            AddChildToTag(xmlDoc, dossierNode, pCouleurTexte, AppSettings.CONFIG_TAGS_COULEUR_TEXTE);
            xmlDoc.Save(filePath);
        }

        public static void AddChildToTag(XmlDocument pTags, XmlNode pNewNode, string pValue, string pNomNoeud)
        {
            var node = pTags.CreateNode(XmlNodeType.Element, pNomNoeud, string.Empty);
            // InnerText escapes any markup characters in the value.
            node.InnerText = pValue;
            pNewNode.AppendChild(node);
        }

        /// <summary>
        /// Retourner la liste des tags attitrée à un dossier.
        /// </summary>
        public IEnumerable<Tag> GetDossierTags(string chemin)
        {
            // Reads the folder's own tag file, found under the mapped WEB_ROOT plus chemin.
            // Returns null when that file is absent.
            var configFile = this.Server().MapPath(AppSettings.WEB_ROOT)
                + chemin + AppSettings.CONFIG_FILE_TAGS;

            if (File.Exists(configFile) == true)
            {
                // IDs are resolved against the project catalogue, which is read from disk again on
                // every call. IDs that are not in the catalogue are dropped.
                var tags = this.GetTagLocal();
                var tagsresult = new List<Tag>();

                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(configFile);

                var nodes = xmlDoc.SelectNodes(AppSettings.CONFIG_DOSSIER_TAGS);
                // Only the first node matched by CONFIG_DOSSIER_TAGS is read, and each of its
                // children holds one tag ID as text.
                if (nodes[0] != null)
                {
                    foreach (XmlNode nod in nodes[0].ChildNodes)
                    {
                        var t = tags.FirstOrDefault(a => a.ID == nod.InnerText);

                        if (t != null)
                        {
                            tagsresult.Add(t);
                        }
                    }
                }

                return tagsresult.OrderBy( a => a.Nom);
            }

            return null;
        }

        public void SupprimerLienTagDossier(string id, string chemin)
        {
            // The path is checked against the user's root before loading. XElement.Load throws if
            // the file is missing.
            var filePath = CheminDansRepertoireConnecte(this.Server().MapPath(AppSettings.WEB_ROOT)
                + chemin + AppSettings.CONFIG_FILE_TAGS);

            var xmlDocument = XElement.Load(filePath);

            // Removes only the first child whose CONFIG_TAGS_NOM element equals id, and saves even
            // if none matched.
            var element = xmlDocument.Elements().FirstOrDefault(a => a.Element(AppSettings.CONFIG_TAGS_NOM).Value == id);
            if (element != null)
            {
                element.Remove();
            }

            xmlDocument.Save(filePath);
        }

        public void SupprimerLienTagPublication(string id, string chemin)
        {
            var repertoireReportingConnecte = RepertoireReportingConnecte();

            var filePath = repertoireReportingConnecte + AppSettings.CONFIG_FILE_PUBLICATIONS;

            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            xmlDocument.Load(filePath);

            // Unlike SupprimerTag, an entry is removed only when it names both this tag and this
            // publication, so the tag's links to other publications remain.
            var nodes = xmlDocument.SelectNodes(AppSettings.CONFIG_PUBLICATION_ELEMENT);

            if (nodes.Count > 0)
            {
                foreach (XmlNode item in nodes[0].ChildNodes)
                {
                    var IdTagInNode = string.Empty;
                    var NomPublicationInNode = string.Empty;

                    foreach (XmlNode element in item)
                    {
                        if (AppSettings.CONFIG_PUBLICATION_TAG_NOM.Equals(element.Name) && element.InnerText.Equals(id))
                        {
                            IdTagInNode = element.InnerText;
                        }

                        if (AppSettings.CONFIG_PUBLICATION_NOM_PUBLICATION.Equals(element.Name) && element.InnerText.Equals(chemin))
                        {
                            NomPublicationInNode = chemin;
                        }
                    }

                    if (string.Empty.Equals(IdTagInNode) == false && string.Empty.Equals(NomPublicationInNode) == false )
                    {
                        nodes[0].RemoveChild(item);
                    }
                }
            }

            xmlDocument.Save(filePath);
        }

        public List<MyClasseur> GetReporting(string recherche, string idTag)
        {
            List<MyClasseur> liste = null;

            try
            {
                // The search and tag filters both use the translated name, which is also the key
                // used in the publication file.
                liste = MyProjet.Get(HttpContext.Current).GetClasseurs();

                var result = new List<MyClasseur>();
                
                foreach (var item in liste)
                {
                    if (Sources.IsDocumentVerifieRecherche(item.NomTraduit, recherche) == true)
                    {
                        if (string.IsNullOrEmpty(idTag) == false)
                        {
                            // When a tag filter is set, the publication and tag files are read
                            // again for each classeur.
                            var tags = GetPublicationTags(item.NomTraduit);

                            if (tags.Any(a => a.ID == idTag) == false)
                            {
                                continue;// on skip cette boucle car ce projet n'est pas support du tag de l'utilisateur
                            }

                        }

                        result.Add(item);
                    }
                }

                result.Sort(ClasseurNameComparer.Instance);

                return result;
            }
            catch (Exception ex)
            {
                // Both messages are logged, then the bare throw passes on the original exception
                // with its stack trace intact.
                ServerPaths.Error(ResourceFile.GETPROJECT_ERROR, false);
                ServerPaths.Error(ex.Message, false);
                throw;
            }
        }

        /// <summary>
        /// Obtenir la liste de tags pour une publication
        /// </summary>
        public IEnumerable<Tag> GetPublicationTags(string chemin)
        {
            var fileName = string.Empty;

            // Unlike GetTags, this returns an empty list rather than null when no project is
            // selected or the publication file is missing.
            if (MyProjet.IsExiste(HttpContext.Current) == true)
            {
                fileName = RepertoireReportingConnecte() + AppSettings.CONFIG_FILE_PUBLICATIONS;
            }

            if (string.IsNullOrEmpty(fileName) == false && File.Exists(fileName) == true)
            {
                var tags = this.GetTagLocal();
                var tagsresult = new List<Tag>();

                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(fileName);

                var nodes = xmlDoc.SelectNodes(AppSettings.CONFIG_PUBLICATION_ELEMENT);
                if (nodes.Count > 0)
                {
                    // Each child of the first publication element is one link, so a publication
                    // with two tags appears as two entries.
                    foreach (XmlNode item in nodes[0].ChildNodes)
                    {

                        var idTag = string.Empty;
                        string nomOfpublication = string.Empty;

                        foreach (XmlNode element in item)
                        {
                            if (AppSettings.CONFIG_PUBLICATION_TAG_NOM.Equals(element.Name))
                            {
                                // If an entry holds several tag elements, the last one read wins.
                                idTag = element.InnerText;
                            }

                            if (AppSettings.CONFIG_PUBLICATION_NOM_PUBLICATION.Equals(element.Name) && element.InnerText.Equals(chemin))
                            {
                                nomOfpublication = chemin;
                            }
                        }

                        // Only entries that carry a tag and name exactly chemin count. Tags that
                        // are not in the catalogue are skipped.
                        if (string.Empty.Equals(idTag) == false && string.Empty.Equals(nomOfpublication) == false)
                        {
                            var t = tags.FirstOrDefault(a => a.ID == idTag);

                            if (t != null)
                            {
                                tagsresult.Add(t);
                            }
                        }
                    }
                }

                return tagsresult.OrderBy(a => a.Nom);
            }

            return new List<Tag>();

        }

        public void AfficherReporting(string nom)
        {
            ServerPaths.Info(ResourceFile.PUBLICATION_OPEN, HttpContext.Current.User.Identity.Name, nom);
            // With endResponse set to true, the response ends at this call and nothing after it
            // runs. The name is URL-encoded so spaces and reserved characters are escaped.
            HttpContext.Current.Response.Redirect(AppSettings.REPORT_URL + HttpUtility.UrlEncode(nom), true);
        }
    }
}
