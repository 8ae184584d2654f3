namespace Center
{
    /// <summary>Texts of the site's log (ServerPaths).</summary>
    public static class ResourceFile
    {
        public const string GETPROJECT_ERROR = "The reportings of the project could not be read.";

        /// <summary>{0} the user, {1} the reporting.</summary>
        public const string PUBLICATION_OPEN = "{0} opens the reporting {1}.";
    }
}
