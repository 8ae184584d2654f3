namespace MyGlobal.Helpers
{
    /// <summary>
    /// Alphabet of the request-code cipher (VerrouHelper): its first 36 characters are the
    /// characters a code may hold, and it is long enough for the 50 positions a code may have.
    /// </summary>
    public static class FourmiliereHelper
    {
        public const string FORMULE_ADN = "0123456789abcdefghijklmnopqrstuvwxyz0123456789abcd";
    }
}
