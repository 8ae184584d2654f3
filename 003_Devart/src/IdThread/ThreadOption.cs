/*
 * Holds the thread option ordinals, whose bit positions form the TIdThreadOptions flags.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdThread
{
    public enum ThreadOption : byte
    {
        itoStopped = 0x0,
        itoReqCleanup = 0x1,
        itoDataOwner = 0x2,
        itoTag = 0x3
    }
}
