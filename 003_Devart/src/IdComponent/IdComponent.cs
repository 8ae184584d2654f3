/*
 * Declares status and work-progress event types. A byte enum covers the connection and transfer
 * states, and delegates report status text and the begin, progress and end of a piece of work,
 * each carrying the read or write mode.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdComponent
{
    public enum TIdStatus : byte
    {
        hsResolving = 0x0,
        hsConnecting = 0x1,
        hsConnected = 0x2,
        hsDisconnecting = 0x3,
        hsDisconnected = 0x4,
        hsStatusText = 0x5,
        ftpTransfer = 0x6,
        ftpReady = 0x7,
        ftpAborted = 0x8
    }
    
    public delegate void TIdStatusEvent(object ASender, TIdStatus AStatus, string AStatusText);
    public delegate void TWorkBeginEvent(object ASender, TWorkMode AWorkMode, int AWorkCountMax);
    public delegate void TWorkEndEvent(object ASender, TWorkMode AWorkMode);
    public delegate void TWorkEvent(object ASender, TWorkMode AWorkMode, int AWorkCount);
    
    public enum TWorkMode : byte
    {
        wmRead = 0x0,
        wmWrite = 0x1
    }
}
