/*
 * Builds a new, already connected OLE DB connection for a local pool from the pool's stored
 * parameters. The parameters are cast to the SQL Server-specific type, and each setting is copied
 * onto the connection. The error handler and the isolation level of the connection's internal
 * transaction are set next. Credentials and server are set last, followed by the connect call.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Sdac.Units;
using Devart.Dac.Units;
using Devart.Dac;
namespace Devart.Sdac {
    [TUnitName( "Devart.Sdac.MSConnectionPoolUni" )]
    public partial class TMSLocalConnectionPool : TCRLocalConnectionPool {
        /// <summary>
        /// If Connect throws, the exception propagates and no connection is returned.
        /// </summary>
        protected internal override TCRConnection CreateNewConnector() {
            Devart.Dac.TCRConnection result;
            result = new TOLEDBConnection();
            // Each SetProp copies one setting under a numeric property id. The cast throws
            // InvalidCastException if the pool holds parameters of another type.
            result.SetProp( 38, ( (TMSConnectionParameters) ConnectionParameters ).Database );
            result.SetProp( 1002, ( (TMSConnectionParameters) ConnectionParameters ).Authentication );
            result.SetProp( 1028, ( (TMSConnectionParameters) ConnectionParameters ).Provider );
            result.SetProp( 1016, ( (TMSConnectionParameters) ConnectionParameters ).QuotedIdentifier );
            result.SetProp( 1017, ( (TMSConnectionParameters) ConnectionParameters ).Language );
            result.SetProp( 1018, ( (TMSConnectionParameters) ConnectionParameters ).Encrypt );
            result.SetProp( 1030, ( (TMSConnectionParameters) ConnectionParameters ).PersistSecurityInfo );
            result.SetProp( 1026, ( (TMSConnectionParameters) ConnectionParameters ).AutoTranslate );
            result.SetProp( 1019, ( (TMSConnectionParameters) ConnectionParameters ).NetworkLibrary );
            result.SetProp( 1023, ( (TMSConnectionParameters) ConnectionParameters ).ApplicationName );
            result.SetProp( 1024, ( (TMSConnectionParameters) ConnectionParameters ).WorkstationID );
            result.SetProp( 1020, ( (TMSConnectionParameters) ConnectionParameters ).PacketSize );
            result.SetProp( 1043, ( (TMSConnectionParameters) ConnectionParameters ).TrustServerCertificate );
            // The error handler is assigned before Connect, so it is already in place during the
            // connection attempt.
            result.set_OnError( ConnectionParameters.OnError );
            // Isolation level is set on the connection's internal transaction object, not on the
            // connection itself.
            result.GetInternalTransaction().SetProp( 35, ( (TMSConnectionParameters) ConnectionParameters ).IsolationLevel );
            // The finally block makes StopWait run even when a setter or Connect throws.
            Devart.Dac.Units.MemData.StartWait();
            try {
                result.SetUsername( ConnectionParameters.Username );
                result.SetPassword( ConnectionParameters.Password );
                result.SetServer( ConnectionParameters.Server );
                // Connect gets an empty string; server and credentials come from the setters just
                // above.
                result.Connect( "" );
            }
            finally {
                Devart.Dac.Units.MemData.StopWait();
            }
            return result;
        }
        /// <summary>
        /// Only forwards both arguments to the base pool constructor.
        /// </summary>
        public TMSLocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters
                ConnectionParameters) :
            base( Manager,ConnectionParameters ) {
        }

    }

}
