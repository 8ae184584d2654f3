namespace Center.Classes
{
    /// <summary>Query-string keys of the log-in page.</summary>
    public static class Reponse
    {
        /// <summary>The project whose session expired.</summary>
        public const string CodeProjet = "CodeProjet";
    }
}
