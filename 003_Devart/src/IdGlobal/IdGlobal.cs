/*
 * Declares general byte enums for text encoding, IP version, over-long line handling, operating
 * system, socket reuse and wait outcomes, plus a no-argument callback and a substring-position
 * delegate.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdGlobal
{
    public delegate void VoidAction();
    
    public enum TIdEncoding : byte
    {
        enDefault = 0x0,
        enANSI = 0x1,
        enUTF8 = 0x2
    }
    
    public enum TIdIPVersion : byte
    {
        Id_IPv4 = 0x0,
        Id_IPv6 = 0x1
    }
    
    public enum TIdMaxLineAction : byte
    {
        maException = 0x0,
        maSplit = 0x1
    }
    
    public enum TIdOSType : byte
    {
        otUnknown = 0x0,
        otLinux = 0x1,
        otWindows = 0x2,
        otDotNet = 0x3
    }
    
    public enum TIdReuseSocket : byte
    {
        rsOSDependent = 0x0,
        rsTrue = 0x1,
        rsFalse = 0x2
    }
    
    /// <summary>
    /// Takes the substring first and the string to search second, and returns an int.
    /// </summary>
    public delegate int TPosProc(string substr, string str);
    
    public enum TWaitResult : byte
    {
        wrSignaled = 0x0,
        wrTimeout = 0x1,
        wrAbandoned = 0x2,
        wrError = 0x3
    }
}
