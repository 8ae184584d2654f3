/*
 * Defines the option enums, flag sets, callback delegates and small holder structs used by the
 * OCI-based data access layer. Each Flags enum gives bit 1 << n to the member at ordinal n of the
 * plain enum named in its TSetElementType attribute, so a set of ordinals converts to a bitmask
 * directly. The delegates marked Cdecl match native OCI callback shapes and can be handed to
 * native code as function pointers; the others are managed event and callback shapes. The
 * Auto-layout structs bundle values and references for managed code only.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;

namespace Devart.Odac
{
	/// <summary>
	/// Ordinals 0 to 5 index the bits of TSqlTraceMode; for example, smWaitEvents at ordinal 4
	/// becomes 0x10.
	/// </summary>
	public enum SqlTraceStatistics : byte { smBasicStatistics, smTypicalStatistics, smAllStatistics, smBindVariables, smWaitEvents, smTimedStatistics }

	/// <summary>
	/// The eight ordinals fill all eight bits of the byte-sized TPlSqlTraceMode, with
	/// pmEnabledLines at ordinal 7 becoming 0x80.
	/// </summary>
	public enum PlSqlTraceCategory : byte { pmAllCalls, pmEnabledCalls, pmAllExceptions, pmEnabledExceptions, pmAllSql, pmEnabledSql, pmAllLines, pmEnabledLines }

	public enum TraceCategory : byte { tsSqlTrace, tsPlSqlTrace }
	
	/// <summary>
	/// Auto layout lets the runtime reorder fields, so this struct cannot be marshaled to native
	/// code as a structure.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ConnectionParams
	{
		public IntPtr Handle;
		public int Size;
		public int Res;
		public UInt32 Credt;
		public UInt32 Mode;
		public int CharsetId;
		public string ConnectString;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct NamedValue
	{
		public string Text;
		public object Value;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct LobParamInfo
	{
		public TOraParamDesc Param;
		public TLobType LobType;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct LengthHolder
	{
		public int Len;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct NameHolder
	{
		public string Name;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ParamDeclaration
	{
		public string DeclSt;
		public string OutSt;
		public bool PassByName;
	}
	
	/// <summary>
	/// Fetched is 16-bit, so it can hold counts only from 0 to 65535.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct BlockFetchState
	{
		public int ComplexFieldOffset;
		public PBlockHeader Block;
		public int ItemSize;
		public int RefFieldCount;
		public UInt16 Fetched;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct FetchStartHolder
	{
		public int AFetchStart;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct CommandPair
	{
		public TCRCommand SourceCommand;
		public TCRCommand DestCommand;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct TableColumnsInfo
	{
		public TExtTableInfo[] Tables;
		public TColumnsInfo Columns;
		public string UserName;
		public TCustomDADataSet Query;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct ParseResult
	{
		public int Code;
		public Devart.Dac.TParser SQLParser;
		public string Statement;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct LoaderColumnHolder
	{
		public TOCILoaderColumn Column;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct StringHolder
	{
		public String Value;
	}
	
	[StructLayout(LayoutKind.Auto)]
	internal struct EnvironmentState
	{
		public bool UnicodeEnv;
		public IntPtr SvcCtx;
	}
	
	public delegate  void TChangeNotifyCallback(TChangeNotifyEventType NotifyType, TNotifyTableChanges TableChanges);
	
	/// <summary>
	/// The subrange attribute ties these three members to ordinals 0 to 2 of
	/// TChangeNotifyOperation, whose first three names and positions they share, so a DML value
	/// carries over to the wider enum without remapping.
	/// </summary>
	[TSubrange, TUInt32Subrange(0, 2, typeof(TChangeNotifyOperation))]
	public enum TChangeNotifyDMLOperation : byte {cnoInsert,cnoUpdate,cnoDelete}
	
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(TChangeNotifyDMLOperation))]
	public enum TChangeNotifyDMLOperations : byte {cnoInsert=1,cnoUpdate=2,cnoDelete=4}

	public enum TChangeNotifyEventType : byte {cneNone,cneStartup,cneShutdown,cneShutdownAny,cneDropDB,cneDereg,cneObjChange,cneQueryChange}

	public enum TChangeNotifyOperation : byte {cnoInsert,cnoUpdate,cnoDelete,cnoAllRows,cnoAlter,cnoDrop}

	/// <summary>
	/// cnoAllRows at ordinal 3 becomes 8 and cnoAlter at ordinal 4 becomes 0x10, so a value of 0x12
	/// means cnoUpdate together with cnoAlter.
	/// </summary>
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(TChangeNotifyOperation))]
	public enum TChangeNotifyOperations : byte {cnoInsert=1,cnoUpdate=2,cnoDelete=4,cnoAllRows=8,cnoAlter=0x10,cnoDrop=0x20}
	
	/// <summary>
	/// Only the bounds are named, and the attributes limit values to 0 through 6; values in between
	/// are plain casts such as (TCharLength)3.
	/// </summary>
	[TSubrange, TUInt32Subrange(0, 6, typeof(byte))]
	public enum TCharLength : byte
	{
		MinValue = 0,
		MaxValue = 6
	}
	
	public enum TCheckMode : byte {cmNone,cmException,cmRefresh}
	
	public delegate void TConnectChangeEvent(
		System.Object Sender,
		bool Connected
		);
	
	public enum TConnectMode : byte {cmNormal,cmSysOper,cmSysDBA,cmSysASM}

	public enum TConnectionType : byte {ctDefault,ctOCIPooled,ctMTSPooled}
	
	public delegate void TEndMethod(
		System.Exception E
		);

	public enum TEventType : byte { etAlert, etPipe }
	
	/// <summary>
	/// State and type arrive as raw uint values, while TFailoverEvent carries the same data as
	/// typed enums. Writing Retry through the ref passes a decision back to the caller.
	/// </summary>
	public delegate void TFailoverCallback(
		uint FailoverState,
		uint FailoverType,
		ref bool Retry
		);
	
	public delegate void TFailoverEvent(
		System.Object Sender,
		TFailoverState FailoverState,
		TFailoverType FailoverType,
		ref bool Retry
		);

	public enum TFailoverState : byte {fsEnd,fsAbort,fsReauth,fsBegin,fsError}

	public enum TFailoverType : byte {ftNone,ftSession,ftSelect,ftTransaction}
	
	public delegate IntPtr TGetFlushRef(
		IntPtr context,
		IntPtr last
		);

	public delegate IntPtr TGetRefreshRef(
		IntPtr context
		);
	
	public enum TGlobalCoordinator : byte {gcInternal, gcMTS}

	public delegate void TInfoMessageCallback(
		EOraError Error
		);
	
	public delegate void TInfoMessageEvent(
		System.Object Sender,
		OraError2 Error
		);
	
	public enum TLobType : byte {ltBlob,ltClob,ltNClob}

	public enum TLockMode : byte {lmNone,lmLockImmediate,lmLockDelayed}

	public enum TMessageType : byte {mtNone,mtNumber,mtString,mtDate}
	
	public delegate void TModifyAction();
	
	public enum TNlsParamType : byte {nlsDateLanguage,nlsDateFormat,nlsNumericCharacters,nlsTimeStampFormat,nlsTimeStampTZFormat}
	
	public delegate void TOCIAlerterTimeoutCallback(
		ref bool Continue
		);

	/// <summary>
	/// None is ordinal 0, so it still takes bit 1 in TOCICallStyleSet; an empty set is 0, not None.
	/// </summary>
	public enum TOCICallStyle : byte { None, OCI73, OCI80 }
	
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(TOCICallStyle))]
	public enum TOCICallStyleSet : byte {None=1,OCI73=2,OCI80=4}
	
	/// <summary>
	/// The Cdecl convention matches how the native library calls back. The ref arguments let the
	/// callback return the buffer, length, piece and indicator addresses for each fetch iteration,
	/// and the delegate instance must stay referenced while native code holds its pointer, or the
	/// garbage collector may reclaim it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int TOCICallbackDefine(
		IntPtr octxp,
		IntPtr defnp,
		System.UInt32 iter,
		ref IntPtr bufpp,
		ref IntPtr alenpp,
		ref byte piecep,
		ref IntPtr indpp,
		ref IntPtr rcodep
		);
	
	/// <summary>
	/// Unlike the neighbouring OCI callbacks it carries no Cdecl attribute, so marshaling uses the
	/// platform default convention.
	/// </summary>
	public delegate int TOCICallbackFailover(
		IntPtr svchp,
		IntPtr envhp,
		IntPtr fo_ctx,
		System.UInt32 fo_type,
		System.UInt32 fo_event
		);
	
	/// <summary>
	/// For each iteration and array index, the callback supplies the input buffer through bufpp,
	/// its length through alenp and the piece marker through piecep.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int TOCICallbackInBind(
		IntPtr ictxp,
		IntPtr bindp,
		System.UInt32 iter,
		System.UInt32 index,
		ref IntPtr bufpp,
		ref System.UInt32 alenp,
		ref byte piecep,
		ref IntPtr indpp
		);
		
	/// <summary>
	/// Output counterpart of TOCICallbackInBind: it returns the addresses where native code writes
	/// the value, its length, the indicator and the return code.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int TOCICallbackOutBind(
		IntPtr octxp,
		IntPtr bindp,
		System.UInt32 iter,
		System.UInt32 index,
		ref IntPtr bufpp,
		ref IntPtr alenpp,
		ref byte piecep,
		ref IntPtr indpp,
		ref IntPtr rcodepp
		);
	
	/// <summary>
	/// pPayload points at iPayloadLen bytes of native memory, and pDescriptor is a native handle,
	/// not a managed object.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int TOCISubscriptionNotify(
		IntPtr pCtx,
		IntPtr pSubscrHp,
		IntPtr pPayload,
		System.UInt32	iPayloadLen,
		IntPtr pDescriptor,
		System.UInt32	iMode
		);
	
	public delegate void TOnEventEvent(
		System.Object Sender,
		string Event,
		string Message
		);
	
	public delegate void TOnTimeOutEvent(
		System.Object Sender,
		ref bool Continue
		);
		
	public enum TOptimizerMode : byte {omDefault,omFirstRows1000,omFirstRows100,omFirstRows10,omFirstRows1,omFirstRows,omAllRows,omChoose,omRule}

	public delegate void TOraChangeNotificationEvent(
	  System.Object Sender,
	  ChangeNotifyEventKind NotifyType,
		OraCollection TableChanges);
	
	public enum TOraIsolationLevel : byte { ilReadCommitted, ilSerializable, ilReadOnly }
	
	public enum TOraPoolingType : byte { optLocal, optOCI, optMTS }

	public enum TOraTransactionState : byte { tsInactive, tsActive, tsPrepared, tsFinished }

	/// <summary>
	/// ohHome0 sits at ordinal 1, so ohHomeN has ordinal N + 1.
	/// </summary>
	public enum TOracleHome : byte {ohDefault,ohHome0,ohHome1,ohHome2,ohHome3,ohHome4,ohHome5}
	
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(PlSqlTraceCategory))]
	public enum TPlSqlTraceMode : byte {pmAllCalls=1,pmEnabledCalls=2,pmAllExceptions=4,pmEnabledExceptions=8,pmAllSql=0x10,pmEnabledSql=0x20,pmAllLines=0x40,pmEnabledLines=0x80}
	
	public enum TRefreshMode : byte {rmNone,rmAfterInsert,rmAfterUpdate,rmAlways}
	
	public delegate void TRunMethod();
	
	public enum TSequenceMode : byte {smInsert,smPost}
	
	public enum TSmartState : byte {dsState,dsView}
	
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(SqlTraceStatistics))]
	public enum TSqlTraceMode : byte {smBasicStatistics=1,smTypicalStatistics=2,smAllStatistics=4,smBindVariables=8,smWaitEvents=0x10,smTimedStatistics=0x20}
	
	public enum TSubFieldType : byte { stNone, stOraBlob, stOraClob }
	
	/// <summary>
	/// Setting both flags gives 3.
	/// </summary>
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(TraceCategory))]
	public enum TTraceState : byte {tsSqlTrace=1,tsPlSqlTrace=2}

	public enum TTransactionMode : byte { tmReadOnly, tmReadWrite, tmReadCommitted, tmSerializable }
}
