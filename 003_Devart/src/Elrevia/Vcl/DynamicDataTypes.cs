/*
 * Declares the shared vocabulary of a data access library: byte- or ushort-backed enums, delegate
 * signatures for events and callbacks, COM interface declarations, and small internal structs that
 * group related values. Many ordinal enums, numbered from zero, are paired with a [Flags] set enum
 * whose members reuse the same names with the value 1 shifted left by the ordinal, and
 * TSetElementTypeAttribute links each set back to its element enum. The COM transaction and
 * options interfaces come in pairs under one GUID: the SC form turns failures into exceptions, and
 * the other form returns the raw HRESULT. The file holds declarations only, so nothing here runs
 * on its own or carries state between calls.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;


namespace Devart.ADSDac {
    /// <summary>
    /// Ordinal form with values 0 to 2. TADSServerTypes is its bit-set counterpart.
    /// </summary>
    public enum TADSServerType : byte {
        stLocal = 0,
        stRemote = 1,
        stInternet = 2,
    }
    /// <summary>
    /// Each bit is 1 shifted left by the matching TADSServerType ordinal, so stInternet (ordinal 2)
    /// becomes 4, and a set holding stLocal and stRemote has the value 1 | 2 = 3.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TADSServerType))]
    public enum TADSServerTypes : byte {
        stLocal = 1,
        stRemote = 2,
        stInternet = 4,
    }
}


namespace Devart.ASEDac {
    public enum TASEDriverType : byte {
        ad12 = 0,
        ad15 = 1,
    }
}


namespace Devart.DB2Dac {
    public enum TDB2SequenceMode : byte {
        smInsert = 0,
        smPost = 1,
    }
    /// <summary>
    /// StringLength and IndicatorValue are passed by ref, so the callee can write the length and
    /// indicator back into the caller's variables. The short return value is the only status
    /// channel.
    /// </summary>
    public delegate short _SQLGetLength(IntPtr StatementHandle, short LocatorCType, int Locator, ref int StringLength, ref int IndicatorValue);
    /// <summary>
    /// DataPtr is a raw pointer to a caller-owned buffer whose size is given by BufferLength.
    /// StringLength and IndicatorValue come back by ref, as in _SQLGetLength.
    /// </summary>
    public delegate short _SQLGetSubString(IntPtr StatementHandle, short LocatorCType, int SourceLocator, uint FromPosition, uint ForLength, short TargetCType, IntPtr DataPtr, int BufferLength, ref int StringLength, ref int IndicatorValue);
}


namespace Devart.Dac {
	/// <summary>
	/// Most event delegates below take ref or out parameters so that a handler can change what the
	/// caller does next, not just observe it.
	/// </summary>
	public delegate void IntValueProc(int Value);
    public delegate bool TFilterFunc(IntPtr RecBuf);
    public delegate void VoidProc();
    public delegate void TDABackupProgressEvent(object Sender, string ObjectName, int ObjectNum, int ObjectCount, int Percent);
    public delegate void VoidNotifyProc();
    public delegate void TDARestoreProgressEvent(object Sender, int Percent);
    public delegate void TAfterExecuteEvent(object Sender, bool Result);
    public delegate void TAfterFetchProc();
    public delegate void TAfterStatementExecuteEvent(object Sender, string SQL);
    public delegate void TBeforeExecuteEvent(object Sender);
    /// <summary>
    /// Cancel is an out parameter, so the language requires every handler to assign it before
    /// returning.
    /// </summary>
    public delegate void TBeforeFetchProc(out bool Cancel);
    /// <summary>
    /// A handler can rewrite the SQL text through the ref parameter or set Omit, and the caller
    /// sees both values after the call.
    /// </summary>
    public delegate void TBeforeStatementExecuteEvent(object Sender, ref string SQL, ref bool Omit);
    public delegate void TBoolProc(bool Value);
    public delegate void TCRAlerterErrorCallback(System.Exception E);
    public delegate void TCRAlerterEventCallback(string EventName, string Message);
    /// <summary>
    /// Fail comes in by ref, and its value after the handler returns is the handler's decision.
    /// </summary>
    public delegate void TCRErrorProc(System.Exception E, ref bool Fail);
    /// <summary>
    /// RetryMode is passed by ref with a TRetryMode value, so the handler chooses between raising,
    /// reconnecting, or reconnecting and re-executing. ConnLostCause tells it which operation was
    /// running.
    /// </summary>
    public delegate void TConnectionLostEvent(object Sender, System.ComponentModel.Component Component, TConnLostCause ConnLostCause, ref TRetryMode RetryMode);
    public delegate void TDAConnectionErrorEvent(object Sender, EDAError E, ref bool Fail);
    public delegate void TDATransactionErrorEvent(object Sender, EDAError E, ref bool Fail);
    public delegate void TDataChangeProc();
    /// <summary>
    /// The internal delegates below pass handles as int and return LongBool rather than bool.
    /// </summary>
    internal delegate LongBool TCloseServiceHandle(int hSCObject);
    internal delegate LongBool TControlService(int hService, uint dwControl, out ServiceStatusRecord lpServiceStatus);
    /// <summary>
    /// pcbBytesNeeded and lpServicesReturned are out values. lpResumeHandle is ref, so a caller can
    /// feed the returned value back into a later call. lpServices is a raw buffer of cbBufSize
    /// bytes.
    /// </summary>
    internal delegate LongBool TEnumServicesStatus(int hSCManager, uint dwServiceType, uint dwServiceState, IntPtr lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned, ref uint lpResumeHandle);
    /// <summary>
    /// Fail, Reconnect, Reexecute and ConnLostCause are all by ref, so one handler can set several
    /// outcomes at once. ReconnectAttempt is passed by value and is read only.
    /// </summary>
    public delegate void TErrorProc(System.Exception E, ref bool Fail, ref bool Reconnect, ref bool Reexecute, int ReconnectAttempt, ref TConnLostCause ConnLostCause);
    public delegate string StringProvider();
    /// <summary>
    /// The array is passed by ref, so a handler may replace it with a new array and not only fill
    /// in the existing one.
    /// </summary>
    public delegate void CallStackProc(ref string[] ACallStack);
    public delegate void TOnErrorEvent(object Sender, System.Exception E, string SQL, ref TErrorAction Action);
    public delegate void TOnFieldsChanged();
    public delegate void TOnGetCachedBuffer(IntPtr Buffer, IntPtr Source);
    public delegate void TOnGetCachedFields();
    public delegate void TOnModifyRecord();
    public delegate void TOnSQLEvent(object Sender, string Text, TDATraceFlag Flag);
    /// <summary>
    /// lpDatabaseName is typed IntPtr rather than string, which lets a caller pass IntPtr.Zero as a
    /// null pointer.
    /// </summary>
    internal delegate int TOpenSCManager(string lpMachineName, IntPtr lpDatabaseName, uint dwDesiredAccess);
    internal delegate int TOpenService(int hSCManager, string lpServiceName, uint dwDesiredAccess);
    public delegate void TReadParamsProc();
    public delegate void TReconnectProc();
    internal delegate LongBool TQueryServiceStatus(int hService, out ServiceStatusRecord lpServiceStatus);
    public delegate void TOnApplyRecord(TUpdateRecKind UpdateKind, ref TUpdateRecAction Action, bool LastItem);
    internal delegate LongBool TStartService(int hService, uint dwNumServiceArgs, IntPtr lpServiceArgVectors);
    internal delegate int TNetApiBufferFree(IntPtr BufPtr);
    /// <summary>
    /// BufPtr is passed by ref so the callee can hand back a pointer. EntriesRead, TotalEntries and
    /// ResumeHandle are also written back through ref.
    /// </summary>
    internal delegate int TNetServerEnum(IntPtr ServerName, int Level, ref IntPtr BufPtr, int PrefMaxLen, ref int EntriesRead, ref int TotalEntries, int ServType, IntPtr Domain, ref int ResumeHandle);
    internal delegate void TThreadMethod();
	public enum HttpMethod : byte {
        hmGET = 0,
        hmOPTIONS = 1,
        hmHEAD = 2,
        hmPOST = 3,
        hmPUT = 4,
        hmTRACE = 5,
    }
    public enum RowState : byte {
        rtModified = 0,
        rtInserted = 1,
        rtDeleted = 2,
        rtUnmodified = 3,
    }
    /// <summary>
    /// Ordinal form. TCompareOptions holds combinations of these values as bits.
    /// </summary>
    public enum TCompareOption : byte {
        coCaseInsensitive = 0,
        coPartialKey = 1,
        coPartialCompare = 2,
        coOrdinalCompare = 3,
        coInvertNullOrder = 4,
    }
    /// <summary>
    /// A value of coCaseInsensitive | coPartialKey is 1 | 2 = 3. Testing a member needs a bitwise
    /// AND, because 3 is not equal to either member alone.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TCompareOption))]
    public enum TCompareOptions : byte {
        coCaseInsensitive = 1,
        coPartialKey = 2,
        coPartialCompare = 4,
        coOrdinalCompare = 8,
        coInvertNullOrder = 16,
    }
    public enum TCRIsolationLevel : byte {
        ilReadCommitted = 0,
        ilReadUnCommitted = 1,
        ilRepeatableRead = 2,
        ilIsolated = 3,
        ilSnapshot = 4,
        ilCustom = 5,
    }
    public enum TCRServiceStatus : byte {
        ssStopped = 0,
        ssStartPending = 1,
        ssStopPending = 2,
        ssRunning = 3,
        ssContinuePending = 4,
        ssPausePending = 5,
        ssPaused = 6,
    }
    public enum TCRTransactionAction : byte {
        taCommit = 0,
        taRollback = 1,
    }
    public enum TCommandType : byte {
        ctUnknown = 0,
        ctStatement = 1,
        ctCursor = 2,
    }
    /// <summary>
    /// Passed by value to TConnectionLostEvent and by ref to TErrorProc, where a handler may
    /// overwrite it.
    /// </summary>
    public enum TConnLostCause : byte {
        clUnknown = 0,
        clExecute = 1,
        clOpen = 2,
        clRefresh = 3,
        clApply = 4,
        clServiceQuery = 5,
        clTransStart = 6,
        clConnectionApply = 7,
        clConnect = 8,
    }
    public enum TCursorState : byte {
        csInactive = 0,
        csOpen = 1,
        csParsed = 2,
        csPrepared = 3,
        csBound = 4,
        csExecuteFetchAll = 5,
        csExecuting = 6,
        csExecuted = 7,
        csFetching = 8,
        csFetchingAll = 9,
        csFetched = 10,
        csFetchError = 11,
    }
    public enum TDANumericType : byte {
        ntFloat = 0,
        ntBCD = 1,
        ntFmtBCD = 2,
    }
    /// <summary>
    /// Thirteen ordinals, 0 to 12. Their bit forms need a backing type wider than byte.
    /// </summary>
    public enum TDATraceFlag : byte {
        tfQPrepare = 0,
        tfQExecute = 1,
        tfQFetch = 2,
        tfError = 3,
        tfStmt = 4,
        tfConnect = 5,
        tfTransact = 6,
        tfBlob = 7,
        tfService = 8,
        tfMisc = 9,
        tfParams = 10,
        tfObjDestroy = 11,
        tfPool = 12,
    }
    /// <summary>
    /// Backed by ushort because tfPool (ordinal 12) maps to 1 &lt;&lt; 12 = 4096, which does not
    /// fit in a byte. tfService at ordinal 8 already needs 256.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TDATraceFlag))]
    public enum TDATraceFlags : ushort {
        tfQPrepare = 1,
        tfQExecute = 2,
        tfQFetch = 4,
        tfError = 8,
        tfStmt = 16,
        tfConnect = 32,
        tfTransact = 64,
        tfBlob = 128,
        tfService = 256,
        tfMisc = 512,
        tfParams = 1024,
        tfObjDestroy = 2048,
        tfPool = 4096,
    }
    public enum TDateFormat : byte {
        dfMSecs = 0,
        dfDateTime = 1,
        dfTime = 2,
        dfDate = 3,
    }
    public enum TDelimiterState : byte {
        dsNone = 0,
        dsDelimiter = 1,
        dsBlank = 2,
        dsValue = 3,
        dsSet = 4,
    }
    /// <summary>
    /// Returned through the ref Action parameter of TOnErrorEvent.
    /// </summary>
    public enum TErrorAction : byte {
        eaAbort = 0,
        eaFail = 1,
        eaException = 2,
        eaContinue = 3,
    }
    public enum TExpressionType : byte {
        ntEqual = 0,
        ntMore = 1,
        ntLess = 2,
        ntMoreEqual = 3,
        ntLessEqual = 4,
        ntNoEqual = 5,
        ntAnd = 6,
        ntOr = 7,
        ntNot = 8,
        ntField = 9,
        ntValue = 10,
        ntTrue = 11,
        ntFalse = 12,
        ntLike = 13,
        ntNotLike = 14,
    }
    public enum TFieldDescKind : byte {
        fdkData = 0,
        fdkCached = 1,
        fdkCalculated = 2,
    }
    public enum TIdentCase : byte {
        icUpper = 0,
        icLower = 1,
        icMixed = 2,
        icMixedCaseSensitive = 3,
    }
    public enum TItemFilterState : byte {
        fsNotChecked = 0,
        fsNotOmitted = 1,
        fsOmitted = 2,
    }
    public enum TItemStatus : byte {
        isUnmodified = 0,
        isUpdated = 1,
        isAppended = 2,
        isDeleted = 3,
    }
    /// <summary>
    /// The set is named TItemTypes, but its element type is TItemStatus. isDeleted (ordinal 3) maps
    /// to 1 &lt;&lt; 3 = 8.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TItemStatus))]
    public enum TItemTypes : byte {
        isUnmodified = 1,
        isUpdated = 2,
        isAppended = 4,
        isDeleted = 8,
    }
    public enum TLabelSet : byte {
        lsCustom = 0,
        lsEnglish = 1,
        lsFrench = 2,
        lsGerman = 3,
        lsItalian = 4,
        lsPolish = 5,
        lsPortuguese = 6,
        lsRussian = 7,
        lsSpanish = 8,
    }
    public enum TLocateExOption : byte {
        lxCaseInsensitive = 0,
        lxPartialKey = 1,
        lxNearest = 2,
        lxNext = 3,
        lxUp = 4,
        lxPartialCompare = 5,
    }
    /// <summary>
    /// Byte backing is enough here: the highest member, lxPartialCompare (ordinal 5), maps to 32.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TLocateExOption))]
    public enum TLocateExOptions : byte {
        lxCaseInsensitive = 1,
        lxPartialKey = 2,
        lxNearest = 4,
        lxNext = 8,
        lxUp = 16,
        lxPartialCompare = 32,
    }
    public enum TLockMode : byte {
        lmNone = 0,
        lmPessimistic = 1,
        lmOptimistic = 2,
    }
    public enum TLockTrStarted : byte {
        ltsNone = 0,
        ltsOnLock = 1,
        ltsOnLockCachedUpdates = 2,
        ltsBeforeLockCachedUpdates = 3,
    }
    public enum TMonitorOption : byte {
        moDialog = 0,
        moSQLMonitor = 1,
        moDBMonitor = 2,
        moCustom = 3,
        moHandled = 4,
    }
    /// <summary>
    /// moHandled (ordinal 4) maps to 16. All five bits fit in the low byte.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TMonitorOption))]
    public enum TMonitorOptions : byte {
        moDialog = 1,
        moSQLMonitor = 2,
        moDBMonitor = 4,
        moCustom = 8,
        moHandled = 16,
    }
    public enum TParamDirection : byte {
        pdUnknown = 0,
        pdInput = 1,
        pdOutput = 2,
        pdInputOutput = 3,
        pdResult = 4,
    }
    public enum TParamsChangeType : byte {
        ctGenerated = 0,
        ctUsers = 1,
        ctUserChecked = 2,
    }
    public enum TRefreshOption : byte {
        roAfterInsert = 0,
        roAfterUpdate = 1,
        roBeforeEdit = 2,
    }
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TRefreshOption))]
    public enum TRefreshOptions : byte {
        roAfterInsert = 1,
        roAfterUpdate = 2,
        roBeforeEdit = 4,
    }
    public enum TReorderOption : byte {
        roInsert = 0,
        roDelete = 1,
        roFull = 2,
    }
    /// <summary>
    /// Set by handlers of TConnectionLostEvent through its ref RetryMode parameter.
    /// </summary>
    public enum TRetryMode : byte {
        rmRaise = 0,
        rmReconnect = 1,
        rmReconnectExecute = 2,
    }
    public enum TSortType : byte {
        stCaseSensitive = 0,
        stCaseInsensitive = 1,
        stBinary = 2,
    }
    public enum TStatementType : byte {
        stQuery = 0,
        stInsert = 1,
        stUpdate = 2,
        stDelete = 3,
        stLock = 4,
        stRefresh = 5,
        stCustom = 6,
        stRefreshQuick = 7,
        stRefreshCheckDeleted = 8,
        stBatchUpdate = 9,
    }
    /// <summary>
    /// Backed by ushort because stRefreshCheckDeleted (ordinal 8) maps to 256 and stBatchUpdate
    /// (ordinal 9) maps to 512. Both are beyond the byte range.
    /// </summary>
    [Serializable()]
    [Flags()]
    [TSetElementTypeAttribute(typeof(TStatementType))]
    public enum TStatementTypes : ushort {
        stQuery = 1,
        stInsert = 2,
        stUpdate = 4,
        stDelete = 8,
        stLock = 16,
        stRefresh = 32,
        stCustom = 64,
        stRefreshQuick = 128,
        stRefreshCheckDeleted = 256,
        stBatchUpdate = 512,
    }
    public enum TTransactionType : byte {
        ttNative = 0,
        ttMTS = 1,
    }
    /// <summary>
    /// Chosen by handlers of TOnApplyRecord through the ref Action parameter. LastItem tells the
    /// handler whether more records follow.
    /// </summary>
    public enum TUpdateRecAction : byte {
        urFail = 0,
        urAbort = 1,
        urSkip = 2,
        urRetry = 3,
        urApplied = 4,
        urNone = 5,
        urSuspended = 6,
    }

    /// <summary>
    /// No method carries PreserveSig, so the interop layer raises an exception for every failure
    /// HRESULT instead of returning it. Out interface results are assigned only on success.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3A6AD9E1-23B9-11CF-AD60-00AA00A74CCD")]
    public interface ICRTransactionDispenserSC  {
        /// <summary>
        /// The options object comes back typed as ICRTransactionOptions, the PreserveSig form, so
        /// calls on it return HRESULTs rather than throwing.
        /// </summary>
        void GetOptionsObject(
            [MarshalAs(UnmanagedType.Interface)]
            out ICRTransactionOptions ppOptions);
        /// <summary>
        /// pOptions is passed as an interface pointer and ppTransaction is an out parameter. A failure HRESULT
        /// from this method surfaces as an exception because PreserveSig is not set.
        /// </summary>
        void BeginTransaction(
            [In()]
            [MarshalAs(UnmanagedType.IUnknown)]
            object punkOuter, 
            int isoLevel, 
            uint isoFlags, 
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            ICRTransactionOptions pOptions, 
            [MarshalAs(UnmanagedType.Interface)]
            out ICRTransaction ppTransaction);
    }

    /// <summary>
    /// Shares its GUID with ICRTransactionOptions. Both describe one COM interface, so the methods
    /// must stay in the same order, SetOptions then GetOptions, to match the vtable slots.
    /// </summary>
    [ComImport()]
    [Guid("3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICRTransactionOptionsSC  {
        /// <summary>
        /// CRXACTOPT is passed by ref, so the callee can read the caller's struct and, in
        /// GetOptions, write into it.
        /// </summary>
        void SetOptions(
            ref CRXACTOPT pOptions);
        void GetOptions(
            ref CRXACTOPT pOptions);
    }
		/// <summary>
		/// PreserveSig form: each call returns the HRESULT as an int, and the caller must check it,
		/// since a negative value signals failure and no exception is raised.
		/// </summary>
		[ComImport()]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[Guid("3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD")]
        public interface ICRTransactionOptions
        {
			[MethodImpl(MethodImplOptions.PreserveSig)]
            [return: Elrevia.Vcl.HRESULT()]
            int SetOptions(
                ref CRXACTOPT pOptions);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: Elrevia.Vcl.HRESULT()]
            int GetOptions(
                ref CRXACTOPT pOptions);
		}

    /// <summary>
    /// Exception-raising form of ICRTransaction under the same GUID. Commit, Abort and
    /// GetTransactionInfo must keep this order so they line up with the vtable.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0FB15084-AF41-11CE-BD2B-204C4F4F5020")]
    public interface ICRTransactionSC  {
        void Commit(
            LongBool fRetaining, 
            uint grfTC, 
            uint grfRM);
        /// <summary>
        /// pboidReason is a raw pointer, so a caller can pass IntPtr.Zero when it has no reason to
        /// give.
        /// </summary>
        void Abort(
            IntPtr pboidReason, 
            LongBool fRetaining, 
            LongBool fAsync);
        /// <summary>
        /// The info struct is an out parameter and is filled only when the call succeeds.
        /// </summary>
        void GetTransactionInfo(
            out CRXACTTRANSINFO pinfo);
    }
		/// <summary>
		/// Same interface as ICRTransactionSC, but every method returns its HRESULT. A caller that
		/// ignores the int silently loses commit or abort failures.
		/// </summary>
		[ComImport()]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[Guid("0FB15084-AF41-11CE-BD2B-204C4F4F5020")]
        public interface ICRTransaction
        {
			[MethodImpl(MethodImplOptions.PreserveSig)]
            [return: Elrevia.Vcl.HRESULT()]
            int Commit(
                LongBool fRetaining, 
                uint grfTC, 
                uint grfRM);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: Elrevia.Vcl.HRESULT()]
            int Abort(
                IntPtr pboidReason, 
                LongBool fRetaining, 
                LongBool fAsync);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: Elrevia.Vcl.HRESULT()]
            int GetTransactionInfo(
                out CRXACTTRANSINFO pinfo);
		}

	/// <summary>
	/// LayoutKind.Auto lets the runtime reorder fields. Structs declared this way are for managed
	/// use only and cannot be marshaled to unmanaged code.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct LexemLocation {
		public int LexemLength;
		public int LexemPos;
            }

    [StructLayout(LayoutKind.Auto)]
    internal struct TablesInfoHolder {
        public TCRTablesInfo TablesInfo;
    }

	[StructLayout(LayoutKind.Auto)]
	internal struct ParamStringHolder {
		public string ParamStr;
            }

	/// <summary>
	/// PieceCopyContextA to D have identical fields but are distinct types. A value of one cannot
	/// be assigned to another without copying each field.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct PieceCopyContextA {
		public IntPtr SourceStart;
		public IntPtr Source;
		public int Used;
		public IntPtr Dest;
		public IntPtr DestEnd;
		public PPieceHeader DestPiece;
		public PPieceHeader LastPiece;
		public PPieceHeader FirstPiece;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct PieceCopyContextB {
		public IntPtr SourceStart;
		public IntPtr Source;
		public int Used;
		public IntPtr Dest;
		public IntPtr DestEnd;
		public PPieceHeader DestPiece;
		public PPieceHeader LastPiece;
		public PPieceHeader FirstPiece;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct PieceCopyContextC {
		public IntPtr SourceStart;
		public IntPtr Source;
		public int Used;
		public IntPtr Dest;
		public IntPtr DestEnd;
		public PPieceHeader DestPiece;
		public PPieceHeader LastPiece;
		public PPieceHeader FirstPiece;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct PieceCopyContextD {
		public IntPtr SourceStart;
		public IntPtr Source;
		public int Used;
		public IntPtr Dest;
		public IntPtr DestEnd;
		public PPieceHeader DestPiece;
		public PPieceHeader LastPiece;
		public PPieceHeader FirstPiece;
            }

	/// <summary>
	/// A struct return packs three ints together, so a caller receives count, offset and Result
	/// from a single value.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct OffsetCountResult {
		public int count;
		public int offset;
		public int Result;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct MaskedStringPair {
		public string Mask;
		public string St;
            }

	/// <summary>
	/// Copying this struct copies only the reference to the TDAList, so both copies still point at
	/// the same list.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct FieldListHolder {
		public TDAList AFields;
            }

	/// <summary>
	/// Copying the struct copies the four TCacheItem references, not the cache items they point to.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct CacheItemLinks {
		public TCacheItem PrevCacheItem;
		public TCacheItem NextCacheItem;
		public TCacheItem CacheItem;
		public TCacheItem PacketCacheItem;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct FieldCompareArgs {
		public TFieldDesc FieldDesc;
		public IntPtr RecBuf;
		public IntPtr ValuePtr;
		public TCompareOptions Options;
            }

	/// <summary>
	/// As a value type, this struct is copied when passed or assigned by value. The copy shares
	/// KeyFields, the Values and Types arrays, and KeyValues with the original, while ints and
	/// flags such as FirstRecNo are copied independently.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct LocateExState {
		public bool CalcKeyFields;
		public int FieldCount;
		public TDAList KeyFields;
		public IntPtr[] Values;
		public int IndexedFieldCount;
		public TLocateExOptions Options;
		public TFieldDesc FieldDesc;
		public object KeyValues;
		public int[] Types;
		public IntPtr RecBuf;
		public TCompareOptions CompareOptions;
		public int FirstRecNo;
		public int LastRecNo;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct FieldAliasHolder {
		public Elrevia.Vcl.TStringList FieldAliases;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct KeyFieldInfo {
		public string KeyFields;
		public TFieldDesc FieldDesc;
		public TDAList Fields;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct StatementTypeHolder {
		public TStatementType StatementType;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct StatementTypesHolder {
		public TStatementTypes StatementTypes;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct KeyFieldOptions {
		public bool ForceUseAllKeyFields;
            }

	/// <summary>
	/// The struct groups the SQL string with its TParams reference. Copying it shares the same
	/// parameter collection.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct SqlWithParams {
		public string ASQL;
		public Elrevia.Vcl.TParams AParams;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct ParserContext {
		public TDAList FieldList;
		public TSQLParser Parser;
            }

	/// <summary>
	/// FilerHolderA, B and C wrap the same field but remain separate, non-interchangeable types.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct FilerHolderA {
		public Elrevia.Vcl.TFiler Filer;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct KeyValuesHolder {
		public object[] KeyValues;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct IndexHolder {
		public int Index;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct FilerHolderB {
		public Elrevia.Vcl.TFiler Filer;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct FilerHolderC {
		public Elrevia.Vcl.TFiler Filer;
            }

	[StructLayout(LayoutKind.Auto)]
	internal struct PreviousStringHolder {
		public string PrevSt;
            }
    /// <summary>
    /// Three byte values from 0 to 2. Unlike the enums above, no bit-set counterpart is declared
    /// for it.
    /// </summary>
    internal enum ModalOutcome : byte {
        mrFalse = 0,

        mrTrue = 1,

        mrEnd = 2
    }
}
