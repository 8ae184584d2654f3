/*
 * Declares the option, command, cursor, driver, metadata, object-type, trace, parameter, isolation
 * and exception enums for SQL connections, plus two callback delegates. Each of the five Option
 * enums uses uint as its underlying type. TSQLTraceFlags is the bit-flag form of TSQLTraceFlag.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;
using System;

/// <summary>
/// Values run implicitly from 0, with eConnDecimalSeparator last. Appending a member keeps earlier
/// values, while inserting one shifts every later value.
/// </summary>
public enum TSQLConnectionOption : uint
{
  eConnAutoCommit, eConnBlockingMode, eConnBlobSize, eConnRoleName, 
    eConnWaitOnLocks, eConnCommitRetain, eConnTxnIsoLevel, eConnNativeHandle, 
    eConnServerVersion, eConnCallBack, eConnHostName, eConnDatabaseName, 
    eConnCallBackInfo, eConnObjectMode, eConnMaxActiveComm, eConnServerCharSet, 
    eConnSqlDialect, eConnRollbackRetain, eConnObjectQuoteChar, eConnConnectionName, 
    eConnOSAuthentication, eConnSupportsTransaction, eConnMultipleTransaction, 
    eConnServerPort, eConnOnLine, eConnTrimChar, eConnQualifiedName, eConnCatalogName, 
    eConnSchemaName, eConnObjectName, eConnQuotedObjectName, eConnCustomInfo, 
    eConnTimeOut, eConnConnectionString, eConnTDSPacketSize, eConnClientHostName, 
    eConnClientAppName, eConnCompressed, eConnEncrypted, eConnPrepareSQL, eConnDecimalSeparator
}
public enum TSQLCommandOption : uint
{
  eCommRowsetSize, eCommBlobSize, eCommBlockRead, eCommBlockWrite, 
    eCommParamCount, eCommNativeHandle, eCommCursorName, eCommStoredProc, 
    eCommSQLDialect, eCommTransactionID, eCommPackageName, eCommTrimChar, 
    eCommQualifiedName, eCommCatalogName, eCommSchemaName, eCommObjectName, 
    eCommQuotedObjectName, eCommPrepareSQL, eCommDecimalSeparator
}
public enum TSQLCommandType : byte
{
  ctQuery, ctTable, ctStoredProc
}
public enum TSQLCursorOption : uint
{
  eCurObjectAttrName, eCurObjectTypeName, eCurParentFieldID
}
public enum TSQLDriverOption : uint
{
  eDrvBlobSize, eDrvCallBack, eDrvCallBackInfo, eDrvRestrict
}
public enum TSQLMetaDataOption : uint
{
  eMetaCatalogName, eMetaSchemaName, eMetaDatabaseName, eMetaDatabaseVersion, 
    eMetaTransactionIsoLevel, eMetaSupportsTransaction, eMetaMaxObjectNameLength, 
    eMetaMaxColumnsInTable, eMetaMaxColumnsInSelect, eMetaMaxRowSize, 
    eMetaMaxSQLLength, eMetaObjectQuoteChar, eMetaSQLEscapeChar, 
    eMetaProcSupportsCursor, eMetaProcSupportsCursors, eMetaSupportsTransactions, 
    eMetaPackageName, eMetaDefaultSchemaName
}
public enum TSQLObjectType : uint
{
  eObjTypeDatabase, eObjTypeDataType, eObjTypeTable, eObjTypeView, 
    eObjTypeSynonym, eObjTypeProcedure, eObjTypeUser, eObjTypeRole, eObjTypeUDT, 
    eObjTypePackage
}
public enum TSQLTraceFlag : byte
{
  traceQPREPARE, traceQEXECUTE, traceERROR, traceSTMT, traceCONNECT, 
    traceTRANSACT, traceBLOB, traceMISC, traceVENDOR, traceDATAIN, traceDATAOUT
}
/// <summary>
/// Eleven trace kinds map to bits 0 to 10, which is why the set uses ushort; traceDATAOUT, ordinal
/// 10, is 1 &lt;&lt; 10 = 1024.
/// </summary>
[Serializable]
[TSetElementType(typeof(TSQLTraceFlag))]
[Flags]
public enum TSQLTraceFlags : ushort
{
  traceQPREPARE = 1, traceQEXECUTE = 2, traceERROR = 4, traceSTMT = 8, 
    traceCONNECT = 16, traceTRANSACT = 32, traceBLOB = 64, traceMISC = 128, 
    traceVENDOR = 256, traceDATAIN = 512, traceDATAOUT = 1024
}
/// <summary>
/// paramUNKNOWN has value 0, so a zero-initialized TSTMTParamType reads as unknown rather than as
/// an input parameter.
/// </summary>
public enum TSTMTParamType : uint
{
  paramUNKNOWN, paramIN, paramOUT, paramINOUT, paramRET
}
public enum TTransIsolationLevel : uint
{
  xilREADCOMMITTED, xilREPEATABLEREAD, xilDIRTYREAD, xilCUSTOM
}
public enum TSQLExceptionType : byte
{
  exceptConnection, exceptCommand, exceptCursor, exceptMetaData, exceptUseLast
}
/// <summary>
/// CBInfo is an untyped IntPtr, so the handler gets no managed type describing the data it points
/// to; the handler's result is a CBRType value.
/// </summary>
public delegate CBRType TSQLCallbackEvent(int CallType, IntPtr CBInfo);
/// <summary>
/// Receives the event text together with its time as a TDateTime.
/// </summary>
public delegate void TSQLEvent(string EventText, TDateTime EventTime);
}
