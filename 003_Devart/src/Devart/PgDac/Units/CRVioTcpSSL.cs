using System.Runtime.CompilerServices;

namespace Devart.Dac.Units
{
    /// <summary>
    /// The unit of TCRVioTcpSSL, the TCP channel that can switch to TLS. The PostgreSQL protocol
    /// unit starts it; it lives with the PostgreSQL units because nothing else needs it.
    /// </summary>
    public sealed class CRVioTcpSSL
    {
        static CRVioTcpSSL()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVioTcp).TypeHandle);
            InitializeCRVioTcpSSL();
        }

        public static void InitializeCRVioTcpSSL()
        {
        }
    }
}
