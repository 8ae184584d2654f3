/*
 * Mirrors the ADO type library as compile-time constants: brace-wrapped GUID strings for the
 * library, its creatable classes and its interfaces, upper-case connection-string key prefixes,
 * and the numeric values of the ADO enumerations. Each numeric constant is typed as byte, ushort
 * or uint according to its size. The static constructor builds two shared TOleVarData values, then
 * forces the System, Windows, ActiveX, Variants and ComObj units to initialize in that order, and
 * then calls the empty InitializeDefaults. Constants are inlined into callers, so the constructor
 * is triggered by reading the two static fields or calling InitializeDefaults.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    public sealed class ADOInt
    {
        /// <summary>
        /// Private nested holder with one field for each ADO interface, event interface,
        /// construction interface and Co class wrapper, plus TOleVarData. It declares fields only,
        /// no methods or constructors.
        /// </summary>
        private sealed class ComInterfaceRegistry
        {
            private TOleVarData TOleVarData;
            private _Connection Connection;
            private _Command Command;
            private _Recordset Recordset;
            private _Parameter Parameter;
            private IDataspace DataSpace;
            private _Collection _Collection;
            private _DynaCollection _DynaCollection;
            private _ADO _ADO;
            private Properties Properties;
            private Property_ Property_;
            private Error Error;
            private Errors Errors;
            private Command15 Command15;
            private Connection15 Connection15;
            /// <summary>
            /// _Connection is the type of both Connection and _Connection. Likewise _Command,
            /// _Recordset, _Parameter and IDataspace each appear under two field names, so a type
            /// does not map to a single field here.
            /// </summary>
            private _Connection _Connection;
            private Recordset15 Recordset15;
            private Recordset20 Recordset20;
            private _Recordset _Recordset;
            private Fields15 Fields15;
            private Fields Fields;
            private Field Field;
            private _Parameter _Parameter;
            private Parameters Parameters;
            private _Command _Command;
            private ConnectionEventsVt ConnectionEventsVt;
            private RecordsetEventsVt RecordsetEventsVt;
            private ADOCommandConstruction ADOCommandConstruction;
            private ADORecordsetConstruction ADORecordsetConstruction;
            private IDataspace IDataspace;
            private CoConnection CoConnection;
            private CoCommand CoCommand;
            private CoRecordset CoRecordset;
            private CoParameter CoParameter;
        }

        /// <summary>
        /// Builds the two shared values before the other units are initialized. If one of those
        /// units' constructors reads these fields back on the same thread while this constructor is
        /// running, it sees the assigned values, not defaults.
        /// </summary>
        static ADOInt()
        {
            // Filled in a local and then stored in the public field. Only Reserved1 and Reserved2
            // are set; every other member keeps the zero it had in default(TOleVarData).
            TOleVarData nullData = default(TOleVarData);
            nullData.Reserved1 = 1L;
            nullData.Reserved2 = 0L;
            NullVariantData = nullData;

            // Same pattern with 10 and 2147614724. The second number is above int.MaxValue
            // (2147483647), which is why it is written as a long literal.
            TOleVarData emptyParam = default(TOleVarData);
            emptyParam.Reserved1 = 10L;
            emptyParam.Reserved2 = 2147614724L;
            EmptyParamData = emptyParam;

            // RunClassConstructor runs each type initializer at most once, so these calls have no
            // further effect when a unit is already initialized. The sequence makes System ready
            // before Windows, ActiveX, Variants and ComObj are started.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
            // InitializeDefaults has an empty body, so this call adds nothing beyond the steps
            // above.
            InitializeDefaults();
        }

        /// <summary>
        /// Plain static fields, not readonly, so an assignment from any code changes what every
        /// later reader gets.
        /// </summary>
        public static TOleVarData NullVariantData;
        public static TOleVarData EmptyParamData;
        /// <summary>
        /// Adjacent literals joined with + are folded at compile time. Each GUID constant is
        /// therefore one complete brace-enclosed string and can still be used in attributes and
        /// switch labels.
        /// </summary>
        public const string LIBID_ADODB = "{00000201-0000-0010-8000-00AA006D2EA4" +
                "}";
        public const string CLASS_Connection = "{00000514-0000-0010-8000-00AA006D2EA" +
                "4}";
        public const string CLASS_Command = "{00000507-0000-0010-8000-00AA006D2EA4}" +
                "";
        public const string CLASS_Recordset = "{00000535-0000-0010-8000-00AA006D2EA" +
                "4}";
        public const string CLASS_Parameter = "{0000050B-0000-0010-8000-00AA006D2EA" +
                "4}";
        /// <summary>
        /// CLASS_DataSpace and IID_IDataspace differ only in their last hex digit, so the two are
        /// easy to swap by mistake.
        /// </summary>
        public const string CLASS_DataSpace = "{BD96C556-65A3-11D0-983A-00C04FC29E3" +
                "6}";
        public const string CLASS_DataFactory = "{9381D8F5-0288-11D0-9501-00AA00B911" +
                "A5}";
        public const string IID__Collection = "{00000512-0000-0010-8000-00AA006D2EA" +
                "4}";
        public const string IID__DynaCollection = "{00000513-0000-0010-8000-00AA006" +
                "D2EA4}";
        public const string IID__ADO = "{00000534-0000-0010-8000-00AA006D2EA4}";
        public const string IID_Properties = "{00000504-0000-0010-8000-00AA006D2EA4" +
                "}";
        public const string IID_Property_ = "{00000503-0000-0010-8000-00AA006D2EA4}" +
                "";
        public const string IID_Error = "{00000500-0000-0010-8000-00AA006D2EA4}";
        public const string IID_Errors = "{00000501-0000-0010-8000-00AA006D2EA4}";
        public const string IID_Command15 = "{00000508-0000-0010-8000-00AA006D2EA4}" +
                "";
        public const string IID_Connection15 = "{00000515-0000-0010-8000-00AA006D2E" +
                "A4}";
        public const string IID__Connection = "{00000550-0000-0010-8000-00AA006D2EA4" +
                "}";
        public const string IID_Recordset15 = "{0000050E-0000-0010-8000-00AA006D2EA" +
                "4}";
        public const string IID_Recordset20 = "{0000054F-0000-0010-8000-00AA006D2EA" +
                "4}";
        public const string IID__Recordset = "{00000555-0000-0010-8000-00AA006D2EA4}" +
                "";
        public const string IID_Fields15 = "{00000506-0000-0010-8000-00AA006D2EA4}"+
                "";
        public const string IID_Fields = "{0000054D-0000-0010-8000-00AA006D2EA4}";
        public const string IID_Field = "{0000054C-0000-0010-8000-00AA006D2EA4}";
        public const string IID__Parameter = "{0000050C-0000-0010-8000-00AA006D2EA" +
                "4}";
        public const string IID_Parameters = "{0000050D-0000-0010-8000-00AA006D2EA4" +
                "}";
        public const string IID__Command = "{0000054E-0000-0010-8000-00AA006D2EA4}";
        public const string IID_ConnectionEventsVt = "{00000402-0000-0010-8000-00AA" +
                "006D2EA4}";
        /// <summary>
        /// The DIID_ and IID_…EventsVt entries for the same events carry different GUIDs and cannot
        /// stand in for each other.
        /// </summary>
        public const string DIID_ConnectionEvents = "{00000400-0000-0010-8000-00AA0" +
                "06D2EA4}";
        public const string IID_RecordsetEventsVt = "{00000403-0000-0010-8000-00AA0" +
                "06D2EA4}";
        public const string DIID_RecordsetEvents = "{00000266-0000-0010-8000-00AA00" +
                "6D2EA4}";
        public const string IID_ADOConnectionConstruction15 = "{00000516-0000-0010-" +
                "8000-00AA006D2EA4}";
        public const string IID_ADOConnectionConstruction = "{00000551-0000-0010-80" +
                "00-00AA006D2EA4}";
        public const string IID_ADOCommandConstruction = "{00000517-0000-0010-8000-" +
                "00AA006D2EA4}";
        public const string IID_ADORecordsetConstruction = "{00000283-0000-0010-800" +
                "0-00AA006D2EA4}";
        public const string IID_Field15 = "{00000505-0000-0010-8000-00AA006D2EA4}";
        public const string IID_IDataspace = "{BD96C556-65A3-11D0-983A-00C04FC29E34" +
                "}";
        /// <summary>
        /// Each prefix is upper case and includes the trailing equals sign. A match built on them
        /// finds only text in that case, unless the comparison ignores case.
        /// </summary>
        public const string CT_USERID = "USER ID=";
        public const string CT_PROVIDER = "PROVIDER=";
        public const string CT_FILENAME = "FILE NAME=";
        /// <summary>
        /// Cursor types are a plain enumeration from 0 to 3. The unspecified marker is the byte
        /// 0xff, which widens to 255 when converted to int.
        /// </summary>
        public const byte adOpenUnspecified = 0xff;
        public const byte adOpenForwardOnly = 0x0;
        public const byte adOpenKeyset = 0x1;
        public const byte adOpenDynamic = 0x2;
        public const byte adOpenStatic = 0x3;
        /// <summary>
        /// Cursor option values are bit flags: adHoldRecords, adMovePrevious, adBookmark and
        /// adApproxPosition fit in ushort, and the rest need uint.
        /// </summary>
        public const ushort adHoldRecords = 0x100;
        public const ushort adMovePrevious = 0x200;
        /// <summary>
        /// adAddNew, adDelete and adUpdate all carry the 0x1000000 bit besides their own bit, so a
        /// test must compare the full value. With mask 0x1000800, (mask &amp; adAddNew) is
        /// 0x1000000, not zero, yet (mask &amp; adAddNew) == adAddNew is false.
        /// </summary>
        public const uint adAddNew = 0x1000400;
        public const uint adDelete = 0x1000800;
        public const uint adUpdate = 0x1008000;
        public const ushort adBookmark = 0x2000;
        public const ushort adApproxPosition = 0x4000;
        public const uint adUpdateBatch = 0x10000;
        public const uint adResync = 0x20000;
        public const uint adNotify = 0x40000;
        public const uint adFind = 0x80000;
        public const uint adSeek = 0x400000;
        public const uint adIndex = 0x800000;
        /// <summary>
        /// Lock types are an enumeration from 1 to 4, and 0xff is the unspecified marker.
        /// </summary>
        public const byte adLockUnspecified = 0xff;
        public const byte adLockReadOnly = 0x1;
        public const byte adLockPessimistic = 0x2;
        public const byte adLockOptimistic = 0x3;
        public const byte adLockBatchOptimistic = 0x4;
        public const byte adOptionUnspecified = 0xff;
        /// <summary>
        /// Execute option bits run from 0x10 to 0x80 and can be combined; for example,
        /// adAsyncExecute | adExecuteNoRecords is 0x90.
        /// </summary>
        public const byte adAsyncExecute = 0x10;
        public const byte adAsyncFetch = 0x20;
        public const byte adAsyncFetchNonBlocking = 0x40;
        public const byte adExecuteNoRecords = 0x80;
        public const byte adConnectUnspecified = 0xff;
        public const byte adAsyncConnect = 0x10;
        /// <summary>
        /// State values are flags with adStateClosed as 0, so closed is tested by equality, not by
        /// AND. A state of 0x5 means open and executing at once.
        /// </summary>
        public const byte adStateClosed = 0x0;
        public const byte adStateOpen = 0x1;
        public const byte adStateConnecting = 0x2;
        public const byte adStateExecuting = 0x4;
        public const byte adStateFetching = 0x8;
        /// <summary>
        /// adUseClient and adUseClientBatch share the value 3, so a cursor location of 3 cannot be
        /// mapped back to one name.
        /// </summary>
        public const byte adUseNone = 0x1;
        public const byte adUseServer = 0x2;
        public const byte adUseClient = 0x3;
        public const byte adUseClientBatch = 0x3;
        /// <summary>
        /// Data type codes are an enumeration, not flags. ORing two codes can produce a third:
        /// adSmallInt | adTinyInt is 0x12, which is adUnsignedSmallInt, so codes must be compared
        /// whole.
        /// </summary>
        public const byte adEmpty = 0x0;
        public const byte adTinyInt = 0x10;
        public const byte adSmallInt = 0x2;
        public const byte adInteger = 0x3;
        public const byte adBigInt = 0x14;
        public const byte adUnsignedTinyInt = 0x11;
        public const byte adUnsignedSmallInt = 0x12;
        public const byte adUnsignedInt = 0x13;
        public const byte adUnsignedBigInt = 0x15;
        public const byte adSingle = 0x4;
        public const byte adDouble = 0x5;
        public const byte adCurrency = 0x6;
        public const byte adDecimal = 0xe;
        public const byte adNumeric = 0x83;
        public const byte adBoolean = 0xb;
        public const byte adError = 0xa;
        public const byte adUserDefined = 0x84;
        public const byte adVariant = 0xc;
        public const byte adIDispatch = 0x9;
        public const byte adIUnknown = 0xd;
        public const byte adGUID = 0x48;
        public const byte adDate = 0x7;
        public const byte adDBDate = 0x85;
        public const byte adDBTime = 0x86;
        public const byte adDBTimeStamp = 0x87;
        public const byte adBSTR = 0x8;
        public const byte adChar = 0x81;
        public const byte adVarChar = 0xc8;
        public const byte adLongVarChar = 0xc9;
        public const byte adWChar = 0x82;
        public const byte adVarWChar = 0xca;
        public const byte adLongVarWChar = 0xcb;
        public const byte adBinary = 0x80;
        public const byte adVarBinary = 0xcc;
        public const byte adLongVarBinary = 0xcd;
        public const byte adChapter = 0x88;
        public const byte adFileTime = 0x40;
        public const byte adDBFileTime = 0x89;
        public const byte adPropVariant = 0x8a;
        public const byte adVarNumeric = 0x8b;
        public const byte adFldUnspecified = 0xff;
        /// <summary>
        /// Field attributes are bit flags; for example, adFldUpdatable | adFldIsNullable is 0x24.
        /// In C#, ORing byte or ushort constants yields int, so storing the result in a narrower
        /// type needs a cast.
        /// </summary>
        public const byte adFldMayDefer = 0x2;
        public const byte adFldUpdatable = 0x4;
        public const byte adFldUnknownUpdatable = 0x8;
        public const byte adFldFixed = 0x10;
        public const byte adFldIsNullable = 0x20;
        public const byte adFldMayBeNull = 0x40;
        public const byte adFldLong = 0x80;
        public const ushort adFldRowID = 0x100;
        public const ushort adFldRowVersion = 0x200;
        public const ushort adFldCacheDeferred = 0x1000;
        public const ushort adFldNegativeScale = 0x4000;
        public const ushort adFldKeyColumn = 0x8000;
        /// <summary>
        /// Edit modes are 0, 1, 2 and 4. adEditNone is 0, so it is tested by equality.
        /// </summary>
        public const byte adEditNone = 0x0;
        public const byte adEditInProgress = 0x1;
        public const byte adEditAdd = 0x2;
        public const byte adEditDelete = 0x4;
        /// <summary>
        /// Record status values are flags with adRecOK as 0; for example, 0x42 is
        /// adRecMultipleChanges | adRecModified. Values from 0x10000 up are uint, so a combined
        /// status needs at least 32 bits.
        /// </summary>
        public const byte adRecOK = 0x0;
        public const byte adRecNew = 0x1;
        public const byte adRecModified = 0x2;
        public const byte adRecDeleted = 0x4;
        public const byte adRecUnmodified = 0x8;
        public const byte adRecInvalid = 0x10;
        public const byte adRecMultipleChanges = 0x40;
        public const byte adRecPendingChanges = 0x80;
        public const ushort adRecCanceled = 0x100;
        public const ushort adRecCantRelease = 0x400;
        public const ushort adRecConcurrencyViolation = 0x800;
        public const ushort adRecIntegrityViolation = 0x1000;
        public const ushort adRecMaxChangesExceeded = 0x2000;
        public const ushort adRecObjectOpen = 0x4000;
        public const ushort adRecOutOfMemory = 0x8000;
        public const uint adRecPermissionDenied = 0x10000;
        public const uint adRecSchemaViolation = 0x20000;
        public const uint adRecDBDeleted = 0x40000;
        /// <summary>
        /// adGetRowsRest and adPosUnknown are both the byte 0xff, and adPosBOF and adPosEOF are
        /// 0xfe and 0xfd. A stored position has to be compared against these exact values.
        /// </summary>
        public const byte adGetRowsRest = 0xff;
        public const byte adPosUnknown = 0xff;
        public const byte adPosBOF = 0xfe;
        public const byte adPosEOF = 0xfd;
        /// <summary>
        /// Bookmark, marshal, affect, resync and compare groups are each small enumerations
        /// starting at 0 or 1, not flags.
        /// </summary>
        public const byte adBookmarkCurrent = 0x0;
        public const byte adBookmarkFirst = 0x1;
        public const byte adBookmarkLast = 0x2;
        public const byte adMarshalAll = 0x0;
        public const byte adMarshalModifiedOnly = 0x1;
        public const byte adAffectCurrent = 0x1;
        public const byte adAffectGroup = 0x2;
        public const byte adAffectAll = 0x3;
        public const byte adAffectAllChapters = 0x4;
        public const byte adResyncUnderlyingValues = 0x1;
        public const byte adResyncAllValues = 0x2;
        public const byte adCompareLessThan = 0x0;
        public const byte adCompareEqual = 0x1;
        public const byte adCompareGreaterThan = 0x2;
        public const byte adCompareNotEqual = 0x3;
        public const byte adCompareNotComparable = 0x4;
        /// <summary>
        /// Filter values form a plain enumeration from 0 to 5, and adFilterNone is 0.
        /// </summary>
        public const byte adFilterNone = 0x0;
        public const byte adFilterPendingRecords = 0x1;
        public const byte adFilterAffectedRecords = 0x2;
        public const byte adFilterFetchedRecords = 0x3;
        public const byte adFilterPredicate = 0x4;
        public const byte adFilterConflictingRecords = 0x5;
        /// <summary>
        /// adSearchBackward is the byte 0xff, so it widens to 255, while adSearchForward is 1.
        /// </summary>
        public const byte adSearchForward = 0x1;
        public const byte adSearchBackward = 0xff;
        public const byte adPersistADTG = 0x0;
        public const byte adPersistXML = 0x1;
        public const byte adClipString = 0x2;
        public const byte adPromptAlways = 0x1;
        public const byte adPromptComplete = 0x2;
        public const byte adPromptCompleteRequired = 0x3;
        public const byte adPromptNever = 0x4;
        /// <summary>
        /// Connect modes combine: adModeReadWrite (3) is adModeRead | adModeWrite, and
        /// adModeShareExclusive (0xc) is adModeShareDenyRead | adModeShareDenyWrite. adModeUnknown
        /// is 0.
        /// </summary>
        public const byte adModeUnknown = 0x0;
        public const byte adModeRead = 0x1;
        public const byte adModeWrite = 0x2;
        public const byte adModeReadWrite = 0x3;
        public const byte adModeShareDenyRead = 0x4;
        public const byte adModeShareDenyWrite = 0x8;
        public const byte adModeShareExclusive = 0xc;
        public const byte adModeShareDenyNone = 0x10;
        /// <summary>
        /// Several names share a value: 0x100 for ReadUncommitted and Browse, 0x1000 for
        /// CursorStability and ReadCommitted, and 0x100000 for Serializable, Isolated and
        /// SyncPhaseOne. A switch may list only one name per value, because C# rejects duplicate
        /// case labels.
        /// </summary>
        public const byte adXactUnspecified = 0xff;
        public const byte adXactChaos = 0x10;
        public const ushort adXactReadUncommitted = 0x100;
        public const ushort adXactBrowse = 0x100;
        public const ushort adXactCursorStability = 0x1000;
        public const ushort adXactReadCommitted = 0x1000;
        public const uint adXactRepeatableRead = 0x10000;
        public const uint adXactSerializable = 0x100000;
        public const uint adXactIsolated = 0x100000;
        public const uint adXactCommitRetaining = 0x20000;
        public const uint adXactAbortRetaining = 0x40000;
        public const uint adXactAsyncPhaseOne = 0x80000;
        public const uint adXactSyncPhaseOne = 0x100000;
        /// <summary>
        /// adPropNotSupported, adPropRequired and adPropOptional are 0 to 2, while adPropRead and
        /// adPropWrite are separate flags at 0x200 and 0x400.
        /// </summary>
        public const byte adPropNotSupported = 0x0;
        public const byte adPropRequired = 0x1;
        public const byte adPropOptional = 0x2;
        public const ushort adPropRead = 0x200;
        public const ushort adPropWrite = 0x400;
        /// <summary>
        /// Error codes are written in hex and run from 0xbb9 (3001) to 0xe84 (3716) with gaps. A
        /// code not listed here has no name in this class.
        /// </summary>
        public const ushort adErrInvalidArgument = 0xbb9;
        public const ushort adErrNoCurrentRecord = 0xbcd;
        public const ushort adErrIllegalOperation = 0xc93;
        public const ushort adErrInTransaction = 0xcae;
        public const ushort adErrFeatureNotAvailable = 0xcb3;
        public const ushort adErrItemNotFound = 0xcc1;
        public const ushort adErrObjectInCollection = 0xd27;
        public const ushort adErrObjectNotSet = 0xd5c;
        public const ushort adErrDataConversion = 0xd5d;
        public const ushort adErrObjectClosed = 0xe78;
        public const ushort adErrObjectOpen = 0xe79;
        public const ushort adErrProviderNotFound = 0xe7a;
        public const ushort adErrBoundToCommand = 0xe7b;
        public const ushort adErrInvalidParamInfo = 0xe7c;
        public const ushort adErrInvalidConnection = 0xe7d;
        public const ushort adErrNotReentrant = 0xe7e;
        public const ushort adErrStillExecuting = 0xe7f;
        public const ushort adErrOperationCancelled = 0xe80;
        public const ushort adErrStillConnecting = 0xe81;
        public const ushort adErrNotExecuting = 0xe83;
        public const ushort adErrUnsafeOperation = 0xe84;
        /// <summary>
        /// Parameter attributes are flags at 0x10, 0x40 and 0x80. The directions below are 0 to 4,
        /// where adParamInputOutput (3) equals adParamInput | adParamOutput.
        /// </summary>
        public const byte adParamSigned = 0x10;
        public const byte adParamNullable = 0x40;
        public const byte adParamLong = 0x80;
        public const byte adParamUnknown = 0x0;
        public const byte adParamInput = 0x1;
        public const byte adParamOutput = 0x2;
        public const byte adParamInputOutput = 0x3;
        public const byte adParamReturnValue = 0x4;
        /// <summary>
        /// Command types adCmdText, adCmdTable and adCmdStoredProc are 1, 2 and 4, and adCmdUnknown
        /// is 8. adCmdFile and adCmdTableDirect sit above a byte at 0x100 and 0x200, and
        /// adCmdUnspecified is the byte 0xff.
        /// </summary>
        public const byte adCmdUnspecified = 0xff;
        public const byte adCmdUnknown = 0x8;
        public const byte adCmdText = 0x1;
        public const byte adCmdTable = 0x2;
        public const byte adCmdStoredProc = 0x4;
        public const ushort adCmdFile = 0x100;
        public const ushort adCmdTableDirect = 0x200;
        /// <summary>
        /// Event status values are an enumeration from 1 to 5, not flags.
        /// </summary>
        public const byte adStatusOK = 0x1;
        public const byte adStatusErrorsOccurred = 0x2;
        public const byte adStatusCantDeny = 0x3;
        public const byte adStatusCancel = 0x4;
        public const byte adStatusUnwantedEvent = 0x5;
        /// <summary>
        /// Event reasons run from 1 to 15 without gaps, one value per reason.
        /// </summary>
        public const byte adRsnAddNew = 0x1;
        public const byte adRsnDelete = 0x2;
        public const byte adRsnUpdate = 0x3;
        public const byte adRsnUndoUpdate = 0x4;
        public const byte adRsnUndoAddNew = 0x5;
        public const byte adRsnUndoDelete = 0x6;
        public const byte adRsnRequery = 0x7;
        public const byte adRsnResynch = 0x8;
        public const byte adRsnClose = 0x9;
        public const byte adRsnMove = 0xa;
        public const byte adRsnFirstChange = 0xb;
        public const byte adRsnMoveFirst = 0xc;
        public const byte adRsnMoveNext = 0xd;
        public const byte adRsnMovePrevious = 0xe;
        public const byte adRsnMoveLast = 0xf;
        /// <summary>
        /// Schema values run from 0 to 0x27 without gaps, and adSchemaProviderSpecific stands apart
        /// at 0xff.
        /// </summary>
        public const byte adSchemaProviderSpecific = 0xff;
        public const byte adSchemaAsserts = 0x0;
        public const byte adSchemaCatalogs = 0x1;
        public const byte adSchemaCharacterSets = 0x2;
        public const byte adSchemaCollations = 0x3;
        public const byte adSchemaColumns = 0x4;
        public const byte adSchemaCheckConstraints = 0x5;
        public const byte adSchemaConstraintColumnUsage = 0x6;
        public const byte adSchemaConstraintTableUsage = 0x7;
        public const byte adSchemaKeyColumnUsage = 0x8;
        public const byte adSchemaReferentialConstraints = 0x9;
        public const byte adSchemaTableConstraints = 0xa;
        public const byte adSchemaColumnsDomainUsage = 0xb;
        public const byte adSchemaIndexes = 0xc;
        public const byte adSchemaColumnPrivileges = 0xd;
        public const byte adSchemaTablePrivileges = 0xe;
        public const byte adSchemaUsagePrivileges = 0xf;
        public const byte adSchemaProcedures = 0x10;
        public const byte adSchemaSchemata = 0x11;
        public const byte adSchemaSQLLanguages = 0x12;
        public const byte adSchemaStatistics = 0x13;
        public const byte adSchemaTables = 0x14;
        public const byte adSchemaTranslations = 0x15;
        public const byte adSchemaProviderTypes = 0x16;
        public const byte adSchemaViews = 0x17;
        public const byte adSchemaViewColumnUsage = 0x18;
        public const byte adSchemaViewTableUsage = 0x19;
        public const byte adSchemaProcedureParameters = 0x1a;
        public const byte adSchemaForeignKeys = 0x1b;
        public const byte adSchemaPrimaryKeys = 0x1c;
        public const byte adSchemaProcedureColumns = 0x1d;
        public const byte adSchemaDBInfoKeywords = 0x1e;
        public const byte adSchemaDBInfoLiterals = 0x1f;
        public const byte adSchemaCubes = 0x20;
        public const byte adSchemaDimensions = 0x21;
        public const byte adSchemaHierarchies = 0x22;
        public const byte adSchemaLevels = 0x23;
        public const byte adSchemaMeasures = 0x24;
        public const byte adSchemaProperties = 0x25;
        public const byte adSchemaMembers = 0x26;
        public const byte adSchemaTrustees = 0x27;
        /// <summary>
        /// Seek options are single bits from 0x1 to 0x20.
        /// </summary>
        public const byte adSeekFirstEQ = 0x1;
        public const byte adSeekLastEQ = 0x2;
        public const byte adSeekAfterEQ = 0x4;
        public const byte adSeekAfter = 0x8;
        public const byte adSeekBeforeEQ = 0x10;
        public const byte adSeekBefore = 0x20;
        /// <summary>
        /// Criteria values are an enumeration from 0 to 3, and priorities below run from 1 to 5.
        /// </summary>
        public const byte adCriteriaKey = 0x0;
        public const byte adCriteriaAllCols = 0x1;
        public const byte adCriteriaUpdCols = 0x2;
        public const byte adCriteriaTimeStamp = 0x3;
        public const byte adPriorityLowest = 0x1;
        public const byte adPriorityBelowNormal = 0x2;
        public const byte adPriorityNormal = 0x3;
        public const byte adPriorityAboveNormal = 0x4;
        public const byte adPriorityHighest = 0x5;
        /// <summary>
        /// Resync values are flags with adResyncNone as 0; adResyncAll (0xf) is the OR of the four
        /// bits 1, 2, 4 and 8.
        /// </summary>
        public const byte adResyncNone = 0x0;
        public const byte adResyncAutoIncrement = 0x1;
        public const byte adResyncConflicts = 0x2;
        public const byte adResyncUpdates = 0x4;
        public const byte adResyncInserts = 0x8;
        public const byte adResyncAll = 0xf;
        public const byte adRecalcUpFront = 0x0;
        public const byte adRecalcAlways = 0x1;

        /// <summary>
        /// The body is empty. The first call from outside still triggers the static constructor,
        /// which runs the unit initialization above and this body once before the caller's call
        /// proceeds.
        /// </summary>
        public static void InitializeDefaults()
        {
        }
    }
}
