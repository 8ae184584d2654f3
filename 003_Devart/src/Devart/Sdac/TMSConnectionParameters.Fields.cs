/*
 * Holds the SQL Server options of a pooled connection as public fields; the string settings start
 * as empty strings rather than null, and the rest start at their type defaults.
 */
using Devart.Dac;

namespace Devart.Sdac
{
    /// <summary>The SQL Server settings a pooled connection is opened with and compared by.</summary>
    public partial class TMSConnectionParameters
    {
        public string Database = "";
        public TCRIsolationLevel IsolationLevel;
        public TMSAuthentication Authentication;
        public TOLEDBProvider Provider;
        public bool QuotedIdentifier;
        public string Language = "";
        public bool Encrypt;
        public bool PersistSecurityInfo;
        public bool AutoTranslate;
        public string NetworkLibrary = "";
        public string ApplicationName = "";
        public string WorkstationID = "";
        /// <summary>
        /// Starts at zero; nothing here limits its range.
        /// </summary>
        public int PacketSize;
        public bool TrustServerCertificate;
    }
}
