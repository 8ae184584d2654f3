using Devart.Dac;

namespace Devart.ODBCDac
{
    /// <summary>
    /// Adds nothing; ODBC type mapping is inherited unchanged from TDataTypesMap.
    /// </summary>
    public class TCustomODBCDataTypesMap : TDataTypesMap
    {
    }
}
