namespace Center.Logs
{
    public static class EvenementTypes
    {
        /// <summary>The engine's journal, in the management folder (Resource.RepertoireGestion).</summary>
        public const string JOURNAL_FILE = "Journal.txt";
    }
}
