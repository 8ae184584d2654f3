namespace Center
{
    /// <summary>
    /// Where the distributed files and the tag files lie. The distributed files are under the site's
    /// own folder, so that the browser downloads them by their links:
    /// WEB_ROOT/Diffusion/&lt;projet&gt;/&lt;utilisateur&gt;/Fichiers/&lt;dossier&gt;/&lt;fichier&gt;.
    /// </summary>
    public static class AppSettings
    {
        public const string WEB_ROOT = "~";
        public const string SEPARATEUR_CHECK_ROOT = "/";
        public const string SLASH = "/";
        public const string FOLDER_CHECK_ROOT = "Diffusion" + SEPARATEUR_CHECK_ROOT;
        public const string FOLDER_DEFAULT = SEPARATEUR_CHECK_ROOT + "Fichiers" + SEPARATEUR_CHECK_ROOT;
        public const string REPORT_URL = "Reporting.aspx?Nom=";
        public const string CONFIG_FILE_TAGS = "s38108562"; // key: the tag file that Default.aspx.cs names -38108562
        public const string CONFIG_FILE = CONFIG_FILE_TAGS; // a folder's tag file, Dossier.Chemin + CONFIG_FILE_TAGS, lies in the folder
        public const string CONFIG_FILE_PUBLICATIONS = "s38108604"; // key: Default's publication-tag file
        public const string CONFIG_TAGS_ROOT = "Tags";
        public const string CONFIG_TAGS_TAG = "Tag";
        public const string CONFIG_TAGS_TEXT = "s38108975"; // key: Default's tag id element
        public const string CONFIG_TAGS_NOM = "s38108287"; // key: Default's tag name element
        public const string CONFIG_TAGS_COULEUR = "s38108361"; // key: Default's tag colour element
        public const string CONFIG_TAGS_COULEUR_TEXTE = "s38108387"; // key: Default's tag text colour element
        public const string CONFIG_DOSSIER_TAGS = "s38108545"; // key: Default's root of a folder's tag file
        public const string CONFIG_PUBLICATION_ELEMENT = "s38108243"; // key: Default's root of the publication-tag file
        public const string CONFIG_PUBLICATION_TAG_NOM = "s38108598"; // key: Default's tag id in a publication entry
        public const string CONFIG_PUBLICATION_NOM_PUBLICATION = "s38108287"; // key: Default's reporting name in a publication entry
    }

    public static class Config
    {
        /// <summary>The site's common images: Logo.png, Banniere/ and ImagePage/.</summary>
        public const string CheminRessourcesCommunes = "~/RessourcesCommunes/";
    }
}
