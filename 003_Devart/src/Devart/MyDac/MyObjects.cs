/*
 * Defines the MySQL-side type vocabulary. It has internal holder structs for parameter blocks, row
 * fetching, field values, SQL text and parsing, record-set pairs and charset or table lookups. It
 * also has byte-backed enums for protocols, client structure versions, options, status and server
 * commands, and delegate types for callbacks that run SQL, log text, read parameters or hand out
 * and return connections. The structs declare fields only and use automatic layout, so they stay
 * managed-only. Assignment copies their fields, while arrays, builders and objects they refer to
 * stay shared. Enum ordinals follow declaration order unless a member has an explicit number.
 */
using Elrevia.Vcl;
using System;
using System.Data.Common;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.MyDac
{
    /// <summary>
    /// ParamBlock and the entries of ParamsGC and ParamsStr are raw addresses, so copying the
    /// struct copies only the addresses, never the memory behind them; ParamBlockSize is unsigned
    /// and cannot go negative.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ParamBlockState
    {
        public uint ParamBlockSize;

        public bool Unicode;

        public IntPtr ParamBlock;

        public byte[] UTF8Buff;

        public IntPtr[] ParamsGC;

        public IntPtr[] ParamsStr;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct BufferHolder
    {
        public byte[] buffer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct BindHolder
    {

        public TMySqlBinds bind;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ClientFlagHolder
    {
        public uint clientflag;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct NetState
    {

        public TMySqlNet net;

        public bool Unicode;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct NameHolder
    {

        public string Name;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct StatementParseState
    {
        public bool ShowStatement;
        public TMyParser Parser;
        public bool ExplainStatement4;
    }

    /// <summary>
    /// RowsObtained starts at 0 in a default instance, and the wsBuff and UTF8Buff arrays are the
    /// same arrays in every copy of the struct.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct RowFetchState
    {
        public byte[] wsBuff;
        public Devart.Dac.PBlockHeader pHBlock;
        public TMySQLAPI API;
        public bool CorrectDecimalSeparator;
        public byte[] UTF8Buff;
        public int RowsObtained;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FieldValueState
    {
        public byte[] ValueBuff;
        public Devart.Dac.TFieldDesc Field;
        public int FieldIdx;
        public object row;
        public TMySqlFieldType FieldMySQLType;
    }

    /// <summary>
    /// ValueSlice, ValueSegment and ValueOffsetState carry the same array, offset and (for two of
    /// them) length fields in different declaration orders; with automatic layout that order has no
    /// effect, and none can be converted to another without copying field by field.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ValueSlice
    {

        public int Len;

        public byte[] ValueArr;

        public int ValueArrOff;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ValueSegment
    {

        public int ValueArrOff;

        public int Len;

        public byte[] ValueArr;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ValueOffsetState
    {

        public int ValueArrOff;

        public byte[] ValueArr;

    }

    /// <summary>
    /// All three IntPtr fields are plain addresses with no lifetime attached, so they are only
    /// meaningful while the memory they were taken from is still allocated.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct FetchBlockPointers
    {
        public IntPtr pFetchBlockLen;
        public IntPtr pFetchBlockValue;
        public IntPtr pValue;
        public Devart.Dac.TFieldDesc Field;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ProcedureSourceInfo
    {

        public string aProcSrc;

        public int aReturnsBeginPos;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct TokenParseState
    {

        public TMyParser Parser;

        public int aCurrToken;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct SqlBuilderHolder
    {

        public StringBuilder SQL;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct IoParamCounter
    {

        public int IOParamCnt;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct SqlTextPair
    {

        public StringBuilder SQLA;

        public StringBuilder SQLW;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct Utf8MemoryState
    {
        public bool Utf8CharsetUsed;
        public Elrevia.Delphi.AnsiString MemoryName;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct RecordSetPair
    {

        public Devart.Dac.TCRRecordSet SourceRecordSet;

        public Devart.Dac.TCRRecordSet DestRecordSet;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct KeyMajorState
    {

        public Devart.Dac.TKeyAndDataFields KeyAndDataFields;

        public int Major;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct KeyDescFillState
    {

        public bool FillKeyFieldDescs;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct DefinitionHolder
    {

        public string Def;

    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ConnectionQueryState
    {
        public TMySQLConnection IConnection;
        public object ConnectionValue;
        public bool UseUnicode;
        public string Query;
        public int TableCount;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct CharsetTableState
    {
        public bool NeedBackslashes;
        public string Charset;
        public Devart.Dac.TKeyAndDataFields KeyAndDataFields;
        public string SQLSelect1;
        public string TableName;
        public bool IsView;
        public string FieldName;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct QueryViewHolder
    {
        public Devart.Dac.TCustomDADataSet MyQueryView;
    }

    /// <summary>
    /// Property numbers of the connection settings that TMyConnectionParameters.SetProp takes
    /// (the same numbers as TMySQLConnection's).
    /// </summary>
    public enum MyPropIndex
    {
        /// <summary>
        /// The values are explicit, so reordering members changes no number and nothing fills the
        /// gap between 39 and 1001; a new entry needs its own unused number.
        /// </summary>
        Database = 38,
        Port = 39,
        ConnectionTimeout = 1001,
        Compress = 1007,
        Charset = 1009,
        Protocol = 1011,
        UseUnicode = 1018,
        EmbParams = 1019,
        SSL_Cipher = 1020,
        SSL_CA = 1021,
        SSL_Key = 1022,
        SSL_Cert = 1023,
        Embedded = 1030,
        Direct = 1031
    }

    /// <summary>
    /// OldCurrentRowSBLen is a plain int beside the builder, so nothing keeps it in step with
    /// CurrentRowSB.Length; a copy of this struct shares the builder but not the int.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct CurrentRowBuffer
    {
        public StringBuilder CurrentRowSB;
        public int OldCurrentRowSBLen;
    }

    /// <summary>
    /// TMyProtocol below repeats these six members in the same order and adds mpHttp as 6, so
    /// casting by ordinal maps 0 to 5 one to one, while mpHttp has no counterpart here.
    /// </summary>
    public enum MYSQL_PROTOCOL_TYPE : byte
    {
        MYSQL_PROTOCOL_DEFAULT,
        MYSQL_PROTOCOL_TCP,
        MYSQL_PROTOCOL_SOCKET,
        MYSQL_PROTOCOL_PIPE,
        MYSQL_PROTOCOL_MEMORY,
        MYSQL_PROTOCOL_SSL
    }

    /// <summary>
    /// Ordinals ascend in declaration order, from cvDirect as 0 to cv411 as 4.
    /// </summary>
    public enum TClientStructVer : byte
    {
        cvDirect,
        cv3,
        cv4,
        cv410,
        cv411
    }

    public delegate void TExecuteProc(string NativeSQL);

    public delegate TMySQLConnection TGetMySQLConnection();

    public enum TLockRecordTypeI : byte
    {
        ilrImmediately,
        ilrDelayed
    }

    public enum TLockTypeI : byte
    {
        iltRead,
        iltReadLocal,
        iltWrite,
        iltWriteLowPriority
    }

    public delegate void TMyLogEvent(string Text);

    /// <summary>
    /// osNotChecked is 0, so a new field of this type starts unchecked; TMySQLFetchState,
    /// TMySqlStatus and TPrepStmtState likewise default to fsBOF, msReady and psUnknown.
    /// </summary>
    public enum TMyOpenNextState : byte
    {
        osNotChecked,
        osMoreResults,
        osNoMoreResults,
        osError
    }

    public enum TMyProtocol : byte
    {
        mpDefault,
        mpTCP,
        mpSocket,
        mpPipe,
        mpMemory,
        mpSSL,
        mpHttp
    }

    public enum TMySQLFetchState : byte
    {
        fsBOF,
        fsMiddle,
        fsEof
    }

    /// <summary>
    /// Ordinals count from 0 in declaration order, so MYSQL_OPT_PROTOCOL is 9 and MYSQL_SECURE_AUTH
    /// is 18; inserting a member shifts every later value.
    /// </summary>
    public enum TMySqlOption : byte
    {
        MYSQL_OPT_CONNECT_TIMEOUT,
        MYSQL_OPT_COMPRESS,
        MYSQL_OPT_NAMED_PIPE,
        MYSQL_INIT_COMMAND,
        MYSQL_READ_DEFAULT_FILE,
        MYSQL_READ_DEFAULT_GROUP,
        MYSQL_SET_CHARSET_DIR,
        MYSQL_SET_CHARSET_NAME,
        MYSQL_OPT_LOCAL_INFILE,
        MYSQL_OPT_PROTOCOL,
        MYSQL_SHARED_MEMORY_BASE_NAME,
        MYSQL_OPT_READ_TIMEOUT,
        MYSQL_OPT_WRITE_TIMEOUT,
        MYSQL_OPT_USE_RESULT,
        MYSQL_OPT_USE_REMOTE_CONNECTION,
        MYSQL_OPT_USE_EMBEDDED_CONNECTION,
        MYSQL_OPT_GUESS_CONNECTION,
        MYSQL_SET_CLIENT_IP,
        MYSQL_SECURE_AUTH
    }

    public enum TMySqlStatus : byte
    {
        msReady,
        msGetResult,
        msUseResult
    }

    public enum TMySqlType : byte
    {
        mtBigInt,
        mtBlob,
        mtChar,
        mtDate,
        mtDateTime,
        mtDouble,
        mtFloat,
        mtInt,
        mtSmallInt,
        mtText,
        mtTime,
        mtTinyInt,
        mtVarChar,
        mtYear
    }

    public enum TPrepStmtState : byte
    {
        psUnknown,
        psPrepare,
        psExecute
    }

    public delegate void TReadParamsProc();

    public delegate void TReturnMySQLConnection(Devart.Dac.TCRConnection CRConnection);

    /// <summary>
    /// Ordinals count from 0, so scQuery is 3, scPing 14 and scPrepare 22; reordering or inserting
    /// members changes every later number.
    /// </summary>
    public enum TServerCommand : byte
    {
        scSleep,
        scQuit,
        scInitDb,
        scQuery,
        scFieldList,
        scCreateDb,
        scDropDb,
        scRefresh,
        scShutdown,
        scStatistics,
        scProcessInfo,
        scConnect,
        scProcessKill,
        scDebug,
        scPing,
        scTime,
        scDelayedInsert,
        scChangeUser,
        scBunLogDump,
        scTableDump,
        scConnectOut,
        scRegisterSlave,
        scPrepare,
        scExecute,
        scLongData,
        scCloseStmt
    }

    /// <summary>
    /// _dkNone and _itInsert are the zero members, so each is the default of its enum.
    /// </summary>
    public enum _TMyDuplicateKeys : byte
    {
        _dkNone,
        _dkIgnore,
        _dkReplace
    }

    public enum _TMyInsertType : byte
    {
        _itInsert,
        _itInsertIgnore,
        _itReplaceInto
    }
}
