/*
 * Declares update status, action, mode and trace values, their flag-set forms, and trace callbacks
 * that pass a SQLTRACEDesc by reference.
 */
namespace Elrevia.Vcl {
using System;
using Elrevia.Delphi;

[Serializable]
[TSetElementType(typeof(UpdateRecordType))]
[Flags]
public enum TUpdateRecordTypes : byte
{
  rtModified = 1, rtInserted = 2, rtDeleted = 4, rtUnmodified = 8
}
/// <summary>
/// The bits follow TUpdateStatus ordinals, so usDeleted, ordinal 3, is 1 &lt;&lt; 3 = 8.
/// </summary>
[Serializable]
[TSetElementType(typeof(TUpdateStatus))]
[Flags]
public enum TUpdateStatusSet : byte
{
  usUnmodified = 1, usModified = 2, usInserted = 4, usDeleted = 8
}
public enum TUpdateStatus : byte
{
  usUnmodified, usModified, usInserted, usDeleted
}
public enum TUpdateAction : byte
{
  uaFail, uaAbort, uaSkip, uaRetry, uaApplied
}
public enum TUpdateMode : byte
{
  upWhereAll, upWhereChanged, upWhereKeyOnly
}
public enum TTraceFlag : byte
{
  tfQPrepare, tfQExecute, tfQFetch, tfError, tfStmt, tfConnect, tfTransact, 
    tfBlob, tfService, tfMisc
}
/// <summary>
/// Ten trace flags exceed the eight bits of a byte, which is why the set uses ushort; tfMisc,
/// ordinal 9, is 512.
/// </summary>
[Serializable]
[Flags]
[TSetElementType(typeof(TTraceFlag))]
public enum TTraceFlags : ushort
{
  tfQPrepare = 1, tfQExecute = 2, tfQFetch = 4, tfError = 8, tfStmt = 16, 
    tfConnect = 32, tfTransact = 64, tfBlob = 128, tfService = 256, tfMisc = 512
}
public delegate void TTraceLogEvent(object Sender, ref SQLTRACEDesc CBInfo);
/// <summary>
/// LogTrace is passed by reference so the handler can change it.
/// </summary>
public delegate void TTraceEvent(object Sender, ref SQLTRACEDesc CBInfo, 
    ref bool LogTrace);
}
