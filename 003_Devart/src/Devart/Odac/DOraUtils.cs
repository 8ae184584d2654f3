/*
 * Declares another set of holder structs, enums and delegates for the OCI layer, mostly matching
 * DOCIDef member for member under descriptive names, plus KeyDataHolder and ReadOnlyFlags, which
 * have no counterpart there. Several enums point their TSetElementType or TUInt32Subrange
 * attributes at the DOCIDef enums rather than at the ones declared here, so their bit positions
 * come from those element types. Callback delegates carry OraCallAttribute where the DOCIDef
 * versions use Cdecl.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using Devart.Dac;

namespace Devart.Odac
{
	/// <summary>
	/// Auto layout leaves field order to the runtime, so this struct cannot be passed to native
	/// code as a structure.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ConnectionDescriptor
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
	internal struct NamedValueEntry
	{
		public string Text;
		public object Value;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct LobParamDescriptor
	{
		public OraParam Param;
		public LobKind LobType;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct LengthHolderEntry
	{
		public int Len;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct NameHolderEntry
	{
		public string Name;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ParamDeclarationEntry
	{
		public string DeclSt;
		public string OutSt;
		public bool PassByName;
	}

	/// <summary>
	/// Fetched is 16-bit, covering 0 to 65535.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct BlockFetchStateEntry
	{
		public int ComplexFieldOffset;
		public PBlockHeader Block;
		public int ItemSize;
		public int RefFieldCount;
		public UInt16 Fetched;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct FetchStartValue
	{
		public int AFetchStart;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct CommandPairInfo
	{
		public TCRCommand SourceCommand;
		public TCRCommand DestCommand;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct UserTableInfo
	{
		public TExtTableInfo[] Tables;
		public TColumnsInfo Columns;
		public string UserName;
		public TCustomDADataSet Query;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct KeyDataHolder
	{
		public TKeyAndDataFields KeyAndDataFields;
	}

	/// <summary>
	/// Copying this struct copies only the array reference, so every copy reads and writes the same
	/// flags.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ReadOnlyFlags
	{
		public bool[] SaveReadOnly;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ColumnHolder
	{
		public OraLoaderColumn Column;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ValueHolder
	{
		public String Value;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct EnvironmentContext
	{
		public bool UnicodeEnv;
		public IntPtr SvcCtx;
	}

	public delegate  void TableChangeNotifyHandler(
		ChangeNotifyEventKind NotifyType,
		OraCollection TableChanges
		);

	/// <summary>
	/// The subrange is taken over TChangeNotifyOperation, not ChangeNotifyOperationKind; the first
	/// three members line up with either one.
	/// </summary>
	[TSubrange, TUInt32Subrange(0, 2, typeof(TChangeNotifyOperation))]
	public enum ChangeNotifyDmlKind : byte{cnoInsert,cnoUpdate,cnoDelete};

	/// <summary>
	/// Bits come from the TChangeNotifyDMLOperation ordinals: cnoDelete at ordinal 2 gives 4.
	/// </summary>
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(TChangeNotifyDMLOperation))]
	public enum ChangeNotifyDmlFlags : byte{cnoInsert=1,cnoUpdate=2,cnoDelete=4};

	public enum ChangeNotifyEventKind : byte{cneNone,cneStartup,cneShutdown,cneShutdownAny,cneDropDB,cneDereg,cneObjChange,cneQueryChange};

	public enum ChangeNotifyOperationKind : byte{cnoInsert,cnoUpdate,cnoDelete,cnoAllRows,cnoAlter,cnoDrop};

	/// <summary>
	/// Each bit follows a TChangeNotifyOperation ordinal; for example, cnoInsert together with
	/// cnoDrop is 0x21.
	/// </summary>
	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(TChangeNotifyOperation))]
	public enum ChangeNotifyOperationFlags : byte{cnoInsert=1,cnoUpdate=2,cnoDelete=4,cnoAllRows=8,cnoAlter=0x10,cnoDrop=0x20};

	public enum ConnectionModeKind : byte{cmNormal,cmSysOper,cmSysDBA,cmSysASM};

	public enum ConnectionTypeKind : byte{ctDefault,ctOCIPooled,ctMTSPooled};

	public delegate  void ExceptionHandler(
		System.Exception E
		);

	public delegate void FailoverCallbackHandler(uint FailoverState, uint FailoverType, ref bool Retry);

	/// <summary>
	/// Same shape as TGetFlushRef, and used by OciCacheFlushFunc; as a separate delegate type it is
	/// not interchangeable with TGetFlushRef without wrapping.
	/// </summary>
	public delegate IntPtr FlushRefGetter(IntPtr context, IntPtr last);

	public delegate IntPtr RefreshRefGetter(IntPtr context);

	public delegate  void InfoMessageHandler(
		OraError2 Error
		);

	public enum LobKind : byte{ltBlob,ltClob,ltNClob};

	public enum MessageKind : byte{mtNone,mtNumber,mtString,mtDate};

	public delegate  void ModifyActionHandler(
		);

	public enum NlsParamKind : byte{nlsDateLanguage,nlsDateFormat,nlsNumericCharacters,nlsTimeStampFormat,nlsTimeStampTZFormat};

	public delegate void  AlerterTimeoutHandler(ref bool Continue); 

	/// <summary>
	/// None is ordinal 0 and still takes bit 1 in CallStyleFlags, so an empty flag value is 0.
	/// </summary>
	public enum CallStyleKind : byte{None, OCI73, OCI80};

	[System.Serializable, System.FlagsAttribute, TSetElementType(typeof(TOCICallStyle))]
	public enum CallStyleFlags : byte{None=1,OCI73=2,Oci80=4};

	[OraCallAttribute]
	public delegate int OciDefineCallback(IntPtr octxp,
	                                      IntPtr defnp,
	                                      uint iter,
	                                      ref IntPtr bufpp,
	                                      ref IntPtr alenpp,
	                                      ref byte piecep,
	                                      ref IntPtr indpp,
	                                      ref IntPtr rcodep);

	/// <summary>
	/// Carries no OraCallAttribute, just as TOCICallbackFailover carries no Cdecl attribute.
	/// </summary>
	public delegate int OciFailoverCallback(IntPtr svchp,
	                                        IntPtr envhp,
	                                        IntPtr fo_ctx,
	                                        System.UInt32 fo_type,
	                                        System.UInt32 fo_event);

	[OraCallAttribute]
	public delegate int OciInBindCallback(IntPtr ictxp,
	                                      IntPtr bindp,
	                                      UInt32 iter,
	                                      UInt32 index,
	                                      ref IntPtr bufpp,
	                                      ref UInt32 alenp,
	                                      ref byte piecep,
	                                      ref IntPtr indpp);

	[OraCallAttribute]
	public delegate int OciOutBindCallback(IntPtr octxp,
	                                       IntPtr bindp,
	                                       System.UInt32 iter,
	                                       System.UInt32 index,
	                                       ref IntPtr bufpp,
	                                       ref IntPtr alenpp,
	                                       ref byte piecep,
	                                       ref IntPtr indpp,
	                                       ref IntPtr rcodepp);

	/// <summary>
	/// pPayload points at iPayloadLen bytes of native memory, and pDescriptor is a native handle.
	/// </summary>
	[OraCallAttribute]
	public delegate int OciSubscriptionCallback(IntPtr pCtx,
	                                            IntPtr pSubscrHp,
	                                            IntPtr pPayload,
	                                            System.UInt32	iPayloadLen,
	                                            IntPtr pDescriptor,
	                                            System.UInt32	iMode);

	public enum OptimizerModeKind : byte{omDefault,omFirstRows1000,omFirstRows100,omFirstRows10,omFirstRows1,omFirstRows,omAllRows,omChoose,omRule};

	public enum PoolingKind: byte { optLocal, optOCI, optMTS };

	public enum TransactionStateKind : byte{tsInactive,tsActive,tsPrepared,tsFinished};

	/// <summary>
	/// ohHome0 sits at ordinal 1, so ohHomeN has ordinal N + 1.
	/// </summary>
	public enum OracleHomeKind : byte{ohDefault, ohHome0, ohHome1, ohHome2, ohHome3, ohHome4, ohHome5};

	public delegate  void RunHandler(
		);

	public enum TransactionKind : byte{tmReadOnly,tmReadWrite,tmReadCommitted,tmSerializable};
}
