/*
 * Declares byte enums choosing SOCKS authentication and protocol version; the zero member of the
 * version enum is svNoSocks.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdSocks
{
    public enum TSocksAuthentication : byte
    {
        saNoAuthentication = 0x0,
        saUsernamePassword = 0x1
    }
    
    public enum TSocksVersion : byte
    {
        svNoSocks = 0x0,
        svSocks4 = 0x1,
        svSocks4A = 0x2,
        svSocks5 = 0x3
    }
}
