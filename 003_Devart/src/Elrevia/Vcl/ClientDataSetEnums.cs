/*
 * Declares record status and seek option values; TRecordStatusSet is the bit-flag form of
 * TRecordStatus, with each flag equal to 1 shifted left by the element's ordinal.
 */
namespace Elrevia.Vcl {
using System;
using Elrevia.Delphi;

public enum TRecordStatus : byte
{
  rsOK, rsNew, rsModified, rsDeleted, rsUnmodified, rsInvalid, rsMultipleChanges, 
    rsPendingChanges, rsCanceled, rsCantRelease, rsConcurrencyViolation, 
    rsIntegrityViolation, rsMaxChangesExceeded, rsObjectOpen, rsOutOfMemory, 
    rsPermissionDenied, rsSchemaViolation, rsDBDeleted
}
/// <summary>
/// The set needs uint because rsDBDeleted has ordinal 17, so its flag is 1 &lt;&lt; 17 = 131072,
/// which is beyond the 16 bits of a ushort.
/// </summary>
[Serializable]
[TSetElementType(typeof(TRecordStatus))]
[Flags]
public enum TRecordStatusSet : uint
{
  rsOK = 1, rsNew = 2, rsModified = 4, rsDeleted = 8, rsUnmodified = 16, 
    rsInvalid = 32, rsMultipleChanges = 64, rsPendingChanges = 128, 
    rsCanceled = 256, rsCantRelease = 512, rsConcurrencyViolation = 1024, 
    rsIntegrityViolation = 2048, rsMaxChangesExceeded = 4096, rsObjectOpen = 8192, 
    rsOutOfMemory = 16384, rsPermissionDenied = 32768, rsSchemaViolation = 65536, 
    rsDBDeleted = 131072
}
public enum TSeekOption : byte
{
  soFirstEQ, soLastEQ, soAfterEQ, soAfter, soBeforeEQ, soBefore
}
}
