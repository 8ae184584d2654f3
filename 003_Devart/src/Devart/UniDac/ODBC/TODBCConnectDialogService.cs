namespace Devart.UniDac.ODBC
{
    /// <summary>
    /// Adds nothing; the connect dialog behaviour comes entirely from TConnectDialogService.
    /// </summary>
    public class TODBCConnectDialogService : TConnectDialogService
    {
    }
}
