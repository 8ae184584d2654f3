/*
 * Declares thread event delegates, the thread option flag set and the stop mode. TIdThreadOptions
 * gives ThreadOption ordinal n the bit 1 shifted left by n, so itoTag, with ordinal 3, is 0x8.
 */
using Elrevia.Delphi;
using System;
using Elrevia.Vcl;
namespace IdThread
{
    public delegate void TIdExceptionThreadEvent(TIdThread AThread, Exception AException);
    public delegate void TIdNotifyThreadEvent(TIdThread AThread);
    
    public unsafe delegate void TIdSynchronizeThreadEvent(TIdThread AThread, void* AData);
    
    [Serializable, Flags, TSetElementType(typeof(ThreadOption))]
    public enum TIdThreadOptions : byte
    {
        itoStopped = 0x1,
        itoReqCleanup = 0x2,
        itoDataOwner = 0x4,
        itoTag = 0x8
    }
    
    public enum TIdThreadStopMode : byte
    {
        smTerminate = 0x0,
        smSuspend = 0x1
    }
}
