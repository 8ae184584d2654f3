// Stand-in for the runtime library's ADODB unit (event types, TParameter, TADOBlobStream, records, OLE DB interfaces, conversion tables and routines), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	// Events of TADOConnection: each gets the component first and the event status by reference,
	// so that a handler's choice goes back to ADO.
	public delegate void TInfoMessageEvent(TADOConnection Connection, Error Error, ref TEventStatus EventStatus);
	public delegate void TBeginTransCompleteEvent(TADOConnection Connection, int TransactionLevel, Error Error, ref TEventStatus EventStatus);
	public delegate void TConnectErrorEvent(TADOConnection Connection, Error Error, ref TEventStatus EventStatus);
	public delegate void TWillExecuteEvent(TADOConnection Connection, ref string CommandText, ref TCursorType CursorType, ref TADOLockType LockType, ref TCommandType CommandType, ref TExecuteOptions ExecuteOptions, ref TEventStatus EventStatus, _Command Command, _Recordset Recordset);
	public delegate void TExecuteCompleteEvent(TADOConnection Connection, int RecordsAffected, Error Error, ref TEventStatus EventStatus, _Command Command, _Recordset Recordset);
	public delegate void TWillConnectEvent(TADOConnection Connection, ref string ConnectionString, ref string UserID, ref string Password, ref TConnectOption ConnectOptions, ref TEventStatus EventStatus);
	public delegate void TDisconnectEvent(TADOConnection Connection, ref TEventStatus EventStatus);

	// Events of TCustomADODataSet (relayed from the recordset's event interface).
	public delegate void TWillChangeFieldEvent(TCustomADODataSet DataSet, int FieldCount, [OleVariant] object Fields, ref TEventStatus EventStatus);
	public delegate void TFieldChangeCompleteEvent(TCustomADODataSet DataSet, int FieldCount, [OleVariant] object Fields, Error Error, ref TEventStatus EventStatus);
	public delegate void TWillChangeRecordEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, ref TEventStatus EventStatus);
	public delegate void TRecordChangeCompleteEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, Error Error, ref TEventStatus EventStatus);
	public delegate void TRecordsetReasonEvent(TCustomADODataSet DataSet, TEventReason Reason, ref TEventStatus EventStatus);
	public delegate void TRecordsetErrorEvent(TCustomADODataSet DataSet, TEventReason Reason, Error Error, ref TEventStatus EventStatus);
	public delegate void TEndOfRecordsetEvent(TCustomADODataSet DataSet, ref WordBool MoreData, ref TEventStatus EventStatus);
	public delegate void TFetchProgressEvent(TCustomADODataSet DataSet, int Progress, int MaxProgress, ref TEventStatus EventStatus);
	public delegate void TRecordsetEvent(TCustomADODataSet DataSet, Error Error, ref TEventStatus EventStatus);
	public delegate void TRecordsetCreate(TCustomADODataSet DataSet, _Recordset Recordset);

	/// <summary>
	/// Why a command needs its connection (TADOCommand.SetConnectionFlag). The callers also pass
	/// the plain ordinals 1 (dataset open), 2 (execute), 3 (schema query), 4 (parameter
	/// refresh) and 5 (provider transaction); fetching the parameters is ordinal 4.
	/// </summary>
	public enum TADOCommandConnectionState : byte
	{
		adopcFetching = 4
	}

	/// <summary>
	/// Header at the start of every ADO record buffer, packed: the bookmark variant at offset 0,
	/// the bookmark flag byte at 16, the record status at 17 and the record number at 21. The
	/// field values (one TOleVarData each) follow it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct RecordHeader
	{
		public TOleVarData Bookmark;
		public TBookmarkFlag BookmarkFlag;
		public int RecordStatus;
		public int RecordNumber;
	}

	/// <summary>
	/// OLE DB column identifier (DBID).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DBID
	{
		public Guid uGuid;
		public uint eKind;
		public IntPtr uName;
	}

	/// <summary>
	/// OLE DB column description, one array element of IColumnsInfo.GetColumnInfo.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct DBCOLUMNINFO
	{
		[MarshalAs(UnmanagedType.LPWStr)] public string pwszName;
		public IntPtr pTypeInfo;
		public uint iOrdinal;
		public uint dwFlags;
		public uint ulColumnSize;
		public ushort wType;
		public byte bPrecision;
		public byte bScale;
		public DBID columnid;
	}

	/// <summary>
	/// OLE DB accessor binding of one column into a row buffer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DBBINDING
	{
		public uint iOrdinal;
		public uint obValue;
		public uint obLength;
		public uint obStatus;
		public IntPtr pTypeInfo;
		public IntPtr pObject;
		public IntPtr pBindExt;
		public uint dwPart;
		public uint dwMemOwner;
		public uint eParamIO;
		public uint cbMaxLen;
		public uint dwFlags;
		public ushort wType;
		public byte bPrecision;
		public byte bScale;
	}

	// The OLE DB interfaces the ADO dataset reaches through the recordset's rowset. Methods keep
	// their vtable order; those before the last one called are declared for their slots only.

	[ComImport, Guid("0C733A7C-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowset
	{
	}

	[ComImport, Guid("0C733A9D-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowsetFind
	{
	}

	[ComImport, Guid("0C733A8C-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAccessor
	{
		[PreserveSig]
		int AddRefAccessor(uint HAccessor, IntPtr pcRefCount);

		[PreserveSig]
		int CreateAccessor(uint dwAccessorFlags, uint cBindings, [In, MarshalAs(UnmanagedType.LPArray)] DBBINDING[] rgBindings, uint cbRowSize, ref uint phAccessor, IntPtr rgStatus);

		[PreserveSig]
		int GetBindings(uint HAccessor, IntPtr pdwAccessorFlags, IntPtr pcBindings, IntPtr prgBindings);

		[PreserveSig]
		int ReleaseAccessor(uint HAccessor, IntPtr pcRefCount);
	}

	[ComImport, Guid("0C733A11-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IColumnsInfo
	{
		/// <summary>
		/// The column array and the string buffer come from the COM task allocator; the caller
		/// frees both.
		/// </summary>
		[PreserveSig]
		int GetColumnInfo(ref uint pcColumns, out IntPtr prgInfo, out IntPtr ppStringsBuffer);
	}

	[ComImport, Guid("2206CCB1-19C1-11D1-89E0-00C04FD7A829"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDataInitialize
	{
		[PreserveSig]
		int GetDataSource(IntPtr pUnkOuter, uint dwClsCtx, IntPtr pwszInitializationString, IntPtr riid, IntPtr ppDataSource);

		[PreserveSig]
		int GetInitializationString(IntPtr pDataSource, byte fIncludePassword, IntPtr ppwszInitString);

		[PreserveSig]
		int CreateDBInstance(IntPtr clsidProvider, IntPtr pUnkOuter, uint dwClsCtx, IntPtr pwszReserved, IntPtr riid, IntPtr ppDataSource);

		[PreserveSig]
		int CreateDBInstanceEx(IntPtr clsidProvider, IntPtr pUnkOuter, uint dwClsCtx, IntPtr pwszReserved, IntPtr pServerInfo, uint cmq, IntPtr rgmqResults);

		/// <summary>
		/// Reads a data link file; the connection string comes back in task-allocator memory.
		/// </summary>
		[PreserveSig]
		int LoadStringFromStorage([MarshalAs(UnmanagedType.LPWStr)] string pwszFileName, out IntPtr ppwszInitializationString);
	}

	// The COM classes of the ADO objects, as the ADOInt unit lists them.
	public class CoConnection
	{
	}

	public class CoCommand
	{
	}

	public class CoRecordset
	{
	}

	public class CoParameter
	{
	}

	/// <summary>
	/// The shared COM task allocator: Free releases memory that a provider allocated.
	/// </summary>
	public sealed class TGlobalMalloc
	{
		public void Free(IntPtr Buffer)
		{
			if (Buffer != IntPtr.Zero)
				Marshal.FreeCoTaskMem(Buffer);
		}
	}

	/// <summary>
	/// Stream over the value of an ADO blob field. The field's variant (a byte array, or a string
	/// for memos) is read into memory; written data goes back to the record buffer when the stream
	/// is freed.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ADODB")]
	public class TADOBlobStream : TMemoryStream
	{
		internal TBlobField FField;
		internal TCustomADODataSet FDataSet;
		internal TBlobStreamMode FMode;
		internal bool FModified;

		public unsafe TADOBlobStream(TBlobField Field, TBlobStreamMode Mode)
		{
			FField = Field;
			FDataSet = (TCustomADODataSet)Field.DataSet;
			FMode = Mode;
			if (Mode == TBlobStreamMode.bmWrite)
			{
				// Writing replaces the whole value, even when nothing is written.
				FModified = true;
				return;
			}
			IntPtr buffer = Marshal.AllocHGlobal(sizeof(TOleVarData));
			try
			{
				// The dataset copies the field's whole variant; the copy shares its data with the
				// record buffer, so it is read but not cleared.
				if (FDataSet.GetFieldData(Field, buffer))
				{
					object value = Marshal.GetObjectForNativeVariant(buffer);
					byte[] bytes = value as byte[];
					if (bytes == null && value != null && !(value is DBNull))
						bytes = Encoding.Default.GetBytes(Convert.ToString(value));
					if (bytes != null && bytes.Length > 0)
						WriteBuffer(bytes, bytes.Length);
					Position = 0;
					FModified = false;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}

		public override int Write(byte[] Buffer, int Offset, int Count)
		{
			FModified = true;
			return base.Write(Buffer, Offset, Count);
		}

		protected internal override void SetSize(long NewSize)
		{
			FModified = true;
			base.SetSize(NewSize);
		}

		public override unsafe void Dispose()
		{
			if (FModified && FMode != TBlobStreamMode.bmRead)
			{
				FModified = false;
				byte[] bytes = new byte[FSize];
				Array.Copy(FMemory, bytes, bytes.Length);
				// Memos go back as a string variant, other blobs as a byte array; the record buffer
				// takes over the native variant.
				object value = FField.DataType == TFieldType.ftMemo || FField.DataType == TFieldType.ftFmtMemo ? (object)Encoding.Default.GetString(bytes) : bytes;
				IntPtr buffer = Marshal.AllocHGlobal(sizeof(TOleVarData));
				try
				{
					Marshal.GetNativeVariantForObject(value, buffer);
					FDataSet.SetFieldData(FField, buffer);
				}
				finally
				{
					Marshal.FreeHGlobal(buffer);
				}
			}
			base.Dispose();
		}
	}

	/// <summary>
	/// One parameter of an ADO command. Until its provider parameter (FParameter) exists the
	/// settings are kept here; from then on they are read from and written to that object.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ADODB")]
	public class TParameter : TCollectionItem
	{
		/// <summary>ADO attribute bit of each TParameterAttribute ordinal.</summary>
		private static readonly int[] ParameterAttributeValues = { ADOInt.adParamSigned, ADOInt.adParamNullable, ADOInt.adParamLong };

		internal _Parameter FParameter;
		internal string FName = "";
		internal TFieldType FDataType;
		internal TParameterDirection FDirection = TParameterDirection.pdInput;
		internal int FSize;
		internal byte FPrecision;
		internal byte FNumericScale;
		internal TParameterAttributes FAttributes;
		internal object FValue;

		public TParameter(TCollection Collection) : base(Collection)
		{
		}

		static TParameter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
		}

		internal TParameters Parameters { get { return Collection as TParameters; } }

		/// <summary>
		/// The provider parameter; made through the command on first use from the settings kept
		/// so far.
		/// </summary>
		public _Parameter ParameterObject
		{
			get
			{
				if (FParameter == null)
				{
					_Parameter parameter = Parameters.Create_Parameter(FName, FDataType, FDirection, FSize);
					parameter.Precision = FPrecision;
					parameter.NumericScale = FNumericScale;
					parameter.Attributes = AttributesToADO(FAttributes);
					if (FValue != null)
						parameter.Value = Elrevia.Vcl.Units.ADODB.VariantToOleVarData(FValue);
					FParameter = parameter;
				}
				return FParameter;
			}
		}

		public string Name
		{
			get { return FParameter != null ? FParameter.Name : FName; }
			set
			{
				FName = value ?? "";
				if (FParameter != null)
					FParameter.Name = FName;
				Changed(false);
			}
		}

		public TFieldType DataType
		{
			get { return FParameter != null ? Elrevia.Vcl.Units.ADODB.ADOTypeToFieldType(FParameter.Type_) : FDataType; }
			set
			{
				FDataType = value;
				if (FParameter != null)
					FParameter.Type_ = Elrevia.Vcl.Units.ADODB.DataTypeValues[(byte)value];
				Changed(false);
			}
		}

		public TParameterDirection Direction
		{
			get { return FParameter != null ? (TParameterDirection)(byte)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(TParameters.ParameterDirections.ValidDirectionValues, FParameter.Direction) : FDirection; }
			set
			{
				FDirection = value;
				if (FParameter != null)
					FParameter.Direction = TParameters.ParameterDirections.ValidDirectionValues[(byte)value];
				Changed(false);
			}
		}

		public int Size
		{
			get { return FParameter != null ? FParameter.Size : FSize; }
			set
			{
				FSize = value;
				if (FParameter != null)
					FParameter.Size = value;
				Changed(false);
			}
		}

		public byte Precision
		{
			get { return FParameter != null ? FParameter.Precision : FPrecision; }
			set
			{
				FPrecision = value;
				if (FParameter != null)
					FParameter.Precision = value;
				Changed(false);
			}
		}

		public byte NumericScale
		{
			get { return FParameter != null ? FParameter.NumericScale : FNumericScale; }
			set
			{
				FNumericScale = value;
				if (FParameter != null)
					FParameter.NumericScale = value;
				Changed(false);
			}
		}

		public TParameterAttributes Attributes
		{
			get { return FParameter != null ? AttributesFromADO(FParameter.Attributes) : FAttributes; }
			set
			{
				FAttributes = value;
				if (FParameter != null)
					FParameter.Attributes = AttributesToADO(value);
				Changed(false);
			}
		}

		[OleVariant]
		public object Value
		{
			[return: OleVariant]
			get { return FParameter != null ? Elrevia.Vcl.Units.ADODB.OleVarDataToVariant(FParameter.Value) : FValue; }
			[param: OleVariant]
			set
			{
				FValue = value;
				if (FParameter != null)
					FParameter.Value = Elrevia.Vcl.Units.ADODB.VariantToOleVarData(value);
			}
		}

		private static int AttributesToADO(TParameterAttributes Value)
		{
			int result = 0;
			for (int i = 0; i < ParameterAttributeValues.Length; i++)
				if (((int)Value & (1 << i)) != 0)
					result |= ParameterAttributeValues[i];
			return result;
		}

		private static TParameterAttributes AttributesFromADO(int Value)
		{
			int result = 0;
			for (int i = 0; i < ParameterAttributeValues.Length; i++)
				if ((Value & ParameterAttributeValues[i]) != 0)
					result |= 1 << i;
			return (TParameterAttributes)result;
		}

		/// <summary>
		/// Takes another ADO parameter whole, a provider parameter (TParam) or a field (its
		/// name, type and value).
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TParameter)
			{
				TParameter source = (TParameter)Source;
				Name = source.Name;
				DataType = source.DataType;
				Direction = source.Direction;
				Size = source.Size;
				Precision = source.Precision;
				NumericScale = source.NumericScale;
				Attributes = source.Attributes;
				Value = source.Value;
			}
			else if (Source is TParam)
			{
				TParam source = (TParam)Source;
				Name = source.Name;
				DataType = source.DataType;
				Direction = (TParameterDirection)(byte)source.ParamType;
				if (source.Size != 0)
					Size = source.Size;
				Precision = (byte)source.Precision;
				NumericScale = (byte)source.NumericScale;
				Value = source.Value;
			}
			else if (Source is TField)
			{
				TField source = (TField)Source;
				Name = source.FieldName;
				DataType = source.DataType;
				if (source.Size != 0)
					Size = source.Size;
				Value = source.Value;
			}
			else
				base.Assign(Source);
		}

		/// <summary>
		/// Fills a provider parameter (TParam), so that a TParams can take an ADO parameter list.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			TParam dest = Dest as TParam;
			if (dest != null)
			{
				dest.Name = Name;
				dest.DataType = DataType;
				dest.ParamType = (TParamType)(byte)Direction;
				dest.Size = Size;
				dest.Precision = Precision;
				dest.NumericScale = NumericScale;
				dest.Value = Value;
			}
			else
				base.AssignTo(Dest);
		}

		public bool IsEqual(TParameter Value)
		{
			return Name == Value.Name && DataType == Value.DataType && Direction == Value.Direction && Size == Value.Size && Precision == Value.Precision && NumericScale == Value.NumericScale && Attributes == Value.Attributes && object.Equals(this.Value, Value.Value);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ParameterClass : TCollectionItem.CollectionItemClass
		{
			public static ParameterClass ClassInstance;

			public ParameterClass()
			{
				FInstanceTypeHandle = typeof(TParameter).TypeHandle;
				FClassParent = TCollectionItem.CollectionItemClass.Instance;
			}

			static ParameterClass()
			{
				ClassInstance = new TParameter.ParameterClass();
				RuntimeHelpers.RunClassConstructor(typeof(TParameter).TypeHandle);
			}

			public override object CreateInstance(TCollection Collection)
			{
				return new TParameter(Collection);
			}
		}
	}
}

namespace Elrevia.Vcl.Units
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	/// <summary>
	/// The ADODB unit: tables that map the ordinals of the component enums to ADO's values (an
	/// index of a table is the ordinal, the entry ADO's value), and the routines the ADO
	/// components share.
	/// </summary>
	public sealed class ADODB
	{
		/// <summary>ADO's "unspecified" (-1) as the 32-bit enumeration value.</summary>
		private const uint Unspecified = uint.MaxValue;

		public static readonly uint[] EventStatusValues = { ADOInt.adStatusOK, ADOInt.adStatusErrorsOccurred, ADOInt.adStatusCantDeny, ADOInt.adStatusCancel, ADOInt.adStatusUnwantedEvent };
		public static readonly uint[] EventReasonValues = { ADOInt.adRsnAddNew, ADOInt.adRsnDelete, ADOInt.adRsnUpdate, ADOInt.adRsnUndoUpdate, ADOInt.adRsnUndoAddNew, ADOInt.adRsnUndoDelete, ADOInt.adRsnRequery, ADOInt.adRsnResynch, ADOInt.adRsnClose, ADOInt.adRsnMove, ADOInt.adRsnFirstChange, ADOInt.adRsnMoveFirst, ADOInt.adRsnMoveNext, ADOInt.adRsnMovePrevious, ADOInt.adRsnMoveLast };
		public static readonly uint[] CursorTypeValues = { Unspecified, ADOInt.adOpenForwardOnly, ADOInt.adOpenKeyset, ADOInt.adOpenDynamic, ADOInt.adOpenStatic };
		public static readonly uint[] LockTypeValues = { Unspecified, ADOInt.adLockReadOnly, ADOInt.adLockPessimistic, ADOInt.adLockOptimistic, ADOInt.adLockBatchOptimistic };
		public static readonly uint[] CommandTypeValues = { ADOInt.adCmdUnknown, ADOInt.adCmdText, ADOInt.adCmdTable, ADOInt.adCmdStoredProc, ADOInt.adCmdFile, ADOInt.adCmdTableDirect };
		public static readonly uint[] CursorLocationValues = { ADOInt.adUseServer, ADOInt.adUseClient };
		public static readonly uint[] ConnectOptionValues = { Unspecified, ADOInt.adAsyncConnect };
		public static readonly uint[] AffectRecordsValues = { ADOInt.adAffectCurrent, ADOInt.adAffectGroup, ADOInt.adAffectAll, ADOInt.adAffectAllChapters };
		/// <summary>fgUnassigned has no ADO value; it is never sent.</summary>
		public static readonly uint[] FilterGroupValues = { ADOInt.adFilterNone, ADOInt.adFilterNone, ADOInt.adFilterPendingRecords, ADOInt.adFilterAffectedRecords, ADOInt.adFilterFetchedRecords, ADOInt.adFilterPredicate, ADOInt.adFilterConflictingRecords };
		public static readonly uint[] MarshalOptionValues = { ADOInt.adMarshalAll, ADOInt.adMarshalModifiedOnly };
		public static readonly uint[] CursorOptionValues = { ADOInt.adHoldRecords, ADOInt.adMovePrevious, ADOInt.adAddNew, ADOInt.adDelete, ADOInt.adUpdate, ADOInt.adBookmark, ADOInt.adApproxPosition, ADOInt.adUpdateBatch, ADOInt.adResync, ADOInt.adNotify, ADOInt.adFind, ADOInt.adSeek, ADOInt.adIndex };
		public static readonly uint[] RecordStatusValues = { ADOInt.adRecOK, ADOInt.adRecNew, ADOInt.adRecModified, ADOInt.adRecDeleted, ADOInt.adRecUnmodified, ADOInt.adRecInvalid, ADOInt.adRecMultipleChanges, ADOInt.adRecPendingChanges, ADOInt.adRecCanceled, ADOInt.adRecCantRelease, ADOInt.adRecConcurrencyViolation, ADOInt.adRecIntegrityViolation, ADOInt.adRecMaxChangesExceeded, ADOInt.adRecObjectOpen, ADOInt.adRecOutOfMemory, ADOInt.adRecPermissionDenied, ADOInt.adRecSchemaViolation, ADOInt.adRecDBDeleted };
		public static readonly uint[] SeekOptionValues = { ADOInt.adSeekFirstEQ, ADOInt.adSeekLastEQ, ADOInt.adSeekAfterEQ, ADOInt.adSeekAfter, ADOInt.adSeekBeforeEQ, ADOInt.adSeekBefore };
		public static readonly uint[] IsolationLevelValues = { Unspecified, ADOInt.adXactChaos, ADOInt.adXactReadUncommitted, ADOInt.adXactBrowse, ADOInt.adXactCursorStability, ADOInt.adXactReadCommitted, ADOInt.adXactRepeatableRead, ADOInt.adXactSerializable, ADOInt.adXactIsolated };
		public static readonly uint[] XactAttributeValues = { ADOInt.adXactCommitRetaining, ADOInt.adXactAbortRetaining };
		public static readonly uint[] ConnectModeValues = { ADOInt.adModeUnknown, ADOInt.adModeRead, ADOInt.adModeWrite, ADOInt.adModeReadWrite, ADOInt.adModeShareDenyRead, ADOInt.adModeShareDenyWrite, ADOInt.adModeShareExclusive, ADOInt.adModeShareDenyNone };
		private static readonly uint[] ExecuteOptionValues = { ADOInt.adAsyncExecute, ADOInt.adAsyncFetch, ADOInt.adAsyncFetchNonBlocking, ADOInt.adExecuteNoRecords };

		/// <summary>
		/// ADO data type of each TFieldType ordinal (ftUnknown … ftFMTBcd).
		/// </summary>
		public static readonly uint[] DataTypeValues =
		{
			ADOInt.adEmpty, ADOInt.adVarChar, ADOInt.adSmallInt, ADOInt.adInteger, ADOInt.adUnsignedSmallInt,
			ADOInt.adBoolean, ADOInt.adDouble, ADOInt.adCurrency, ADOInt.adNumeric, ADOInt.adDBDate,
			ADOInt.adDBTime, ADOInt.adDBTimeStamp, ADOInt.adBinary, ADOInt.adVarBinary, ADOInt.adInteger,
			ADOInt.adLongVarBinary, ADOInt.adLongVarChar, ADOInt.adLongVarBinary, ADOInt.adLongVarChar, ADOInt.adLongVarBinary,
			ADOInt.adLongVarBinary, ADOInt.adLongVarBinary, ADOInt.adEmpty, ADOInt.adChar, ADOInt.adVarWChar,
			ADOInt.adBigInt, ADOInt.adUserDefined, ADOInt.adEmpty, ADOInt.adEmpty, ADOInt.adChapter,
			ADOInt.adLongVarBinary, ADOInt.adLongVarChar, ADOInt.adVariant, ADOInt.adIUnknown, ADOInt.adIDispatch,
			ADOInt.adGUID, ADOInt.adDBTimeStamp, ADOInt.adNumeric
		};

		/// <summary>
		/// Variant type written into a record buffer slot for each TFieldType ordinal. Float and
		/// currency fields hold a double (VT_R8), BCD fields a currency (VT_CY); the types the
		/// buffer takes as a whole variant keep the variant's own type.
		/// </summary>
		public static readonly ushort[] vtFieldMap =
		{
			0, 8, 2, 3, 18, 11, 5, 5, 6, 7,
			7, 7, 8209, 8209, 3, 8209, 8, 8209, 8, 8209,
			8209, 8209, 0, 8, 8, 20, 0, 0, 0, 0,
			8209, 8, 12, 13, 9, 8, 7, 6
		};

		/// <summary>
		/// The "missing parameter" variant passed for optional COM arguments.
		/// </summary>
		[OleVariant] public static object EmptyParam = Type.Missing;

		/// <summary>Allocator of the record buffers.</summary>
		public static TDBBufferList NativeBuffers = new TDBBufferList();

		/// <summary>Frees what OLE DB providers hand back.</summary>
		public static TGlobalMalloc GlobalMalloc = new TGlobalMalloc();

		static ADODB()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ADOInt).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ADOConst).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}

		/// <summary>
		/// Ordinal whose table entry is Value (0 when there is none).
		/// </summary>
		public static int OleEnumToOrd(uint[] Table, uint Value)
		{
			int index = Array.IndexOf(Table, Value);
			return index < 0 ? 0 : index;
		}

		/// <summary>ADO's execute options: the sum of the values of the options set.</summary>
		public static int ExecuteOptionsToOrd(TExecuteOptions ExecuteOptions)
		{
			int result = 0;
			for (int i = 0; i < ExecuteOptionValues.Length; i++)
				if (((int)ExecuteOptions & (1 << i)) != 0)
					result += (int)ExecuteOptionValues[i];
			return result;
		}

		/// <summary>The execute options whose ADO value is set in Options.</summary>
		public static TExecuteOptions OrdToExecuteOptions(int Options)
		{
			int result = 0;
			for (int i = 0; i < ExecuteOptionValues.Length; i++)
				if ((Options & ExecuteOptionValues[i]) != 0)
					result |= 1 << i;
			return (TExecuteOptions)result;
		}

		/// <summary>
		/// The object states of an ADO State value: 0 is closed, each other bit one state.
		/// </summary>
		public static TObjectStates GetStates(int State)
		{
			if (State == ADOInt.adStateClosed)
				return TObjectStates.stClosed;
			return (TObjectStates)((State & 0xF) << 1);
		}

		public static uint FieldTypeToADOType(TFieldType FieldType)
		{
			return DataTypeValues[(byte)FieldType];
		}

		/// <summary>
		/// The field type of an ADO data type (used for fields and parameters the provider
		/// describes).
		/// </summary>
		public static TFieldType ADOTypeToFieldType(uint ADOType)
		{
			switch (ADOType)
			{
				case ADOInt.adTinyInt:
				case ADOInt.adSmallInt:
					return TFieldType.ftSmallint;
				case ADOInt.adInteger:
					return TFieldType.ftInteger;
				case ADOInt.adUnsignedTinyInt:
				case ADOInt.adUnsignedSmallInt:
					return TFieldType.ftWord;
				case ADOInt.adUnsignedInt:
				case ADOInt.adBigInt:
				case ADOInt.adUnsignedBigInt:
					return TFieldType.ftLargeint;
				case ADOInt.adSingle:
				case ADOInt.adDouble:
					return TFieldType.ftFloat;
				case ADOInt.adCurrency:
					return TFieldType.ftCurrency;
				case ADOInt.adDecimal:
				case ADOInt.adNumeric:
				case ADOInt.adVarNumeric:
					return TFieldType.ftBCD;
				case ADOInt.adBoolean:
					return TFieldType.ftBoolean;
				case ADOInt.adDBDate:
					return TFieldType.ftDate;
				case ADOInt.adDBTime:
					return TFieldType.ftTime;
				case ADOInt.adDate:
				case ADOInt.adDBTimeStamp:
				case ADOInt.adFileTime:
				case ADOInt.adDBFileTime:
					return TFieldType.ftDateTime;
				case ADOInt.adBSTR:
				case ADOInt.adVarChar:
					return TFieldType.ftString;
				case ADOInt.adChar:
					return TFieldType.ftFixedChar;
				case ADOInt.adWChar:
				case ADOInt.adVarWChar:
					return TFieldType.ftWideString;
				case ADOInt.adLongVarChar:
				case ADOInt.adLongVarWChar:
					return TFieldType.ftMemo;
				case ADOInt.adBinary:
					return TFieldType.ftBytes;
				case ADOInt.adVarBinary:
					return TFieldType.ftVarBytes;
				case ADOInt.adLongVarBinary:
					return TFieldType.ftBlob;
				case ADOInt.adGUID:
					return TFieldType.ftGuid;
				case ADOInt.adVariant:
					return TFieldType.ftVariant;
				case ADOInt.adIDispatch:
					return TFieldType.ftIDispatch;
				case ADOInt.adIUnknown:
					return TFieldType.ftInterface;
				case ADOInt.adChapter:
					return TFieldType.ftDataSet;
				default:
					return TFieldType.ftUnknown;
			}
		}

		public static object CreateADOObject(Guid ClassID)
		{
			return ComObj.CreateComObject(ClassID);
		}

		/// <summary>A variant as the native VARIANT record the ADO interfaces take.</summary>
		public static TOleVarData VariantToOleVarData([OleVariant] object Value)
		{
			TOleVarData result;
			IntPtr native = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TOleVarData)));
			try
			{
				Marshal.GetNativeVariantForObject(Value == Type.Missing ? null : Value, native);
				result = (TOleVarData)Marshal.PtrToStructure(native, typeof(TOleVarData));
			}
			finally
			{
				Marshal.FreeHGlobal(native);
			}
			return result;
		}

		[return: OleVariant]
		public static object OleVarDataToVariant(TOleVarData Value)
		{
			IntPtr native = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TOleVarData)));
			try
			{
				Marshal.StructureToPtr(Value, native, false);
				return Marshal.GetObjectForNativeVariant(native);
			}
			finally
			{
				Marshal.FreeHGlobal(native);
			}
		}

		/// <summary>The value as text; null and Null give "".</summary>
		public static string OleVarToStr(TOleVarData Value)
		{
			object value = OleVarDataToVariant(Value);
			return value == null || value is DBNull ? "" : Convert.ToString(value);
		}

		/// <summary>The value as a boolean; null and Null give false.</summary>
		public static bool OleVarToBool(TOleVarData Value)
		{
			object value = OleVarDataToVariant(Value);
			return value != null && !(value is DBNull) && Convert.ToBoolean(value);
		}

		/// <summary>
		/// True when the bookmark variant equals the one stored at the start of Buffer.
		/// </summary>
		public static bool CompareOleVariantData(TOleVarData Value, IntPtr Buffer)
		{
			object stored = Marshal.GetObjectForNativeVariant(Buffer);
			object value = OleVarDataToVariant(Value);
			if (value is Array && stored is Array)
				return StructuralComparisons.StructuralEqualityComparer.Equals(value, stored);
			return object.Equals(value, stored);
		}

		public static string ExtractFieldName([In] string Fields, ref int Pos)
		{
			return Db.ExtractFieldName(Fields, ref Pos);
		}

		/// <summary>
		/// Condition "Field = value" in the syntax of ADO's Filter and Find: names with spaces in
		/// brackets, strings in single quotes, dates between '#'. A partial key becomes
		/// LIKE 'value*'.
		/// </summary>
		public static string GetFilterStr(TField Field, [Variant] object Value, bool Partial = false)
		{
			string name = Field.FieldName;
			if (name.IndexOf(' ') >= 0)
				name = "[" + name + "]";
			if (Value == null || Value is DBNull)
				return name + " = NULL";
			switch (Field.DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftWideString:
				case TFieldType.ftMemo:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftGuid:
					{
						string text = Convert.ToString(Value).Replace("'", "''");
						if (Partial)
							return name + " LIKE '" + text + "*'";
						return name + " = '" + text + "'";
					}
				case TFieldType.ftDate:
				case TFieldType.ftTime:
				case TFieldType.ftDateTime:
				case TFieldType.ftTimeStamp:
					{
						DateTime date = Value is TDateTime ? (DateTime)(TDateTime)Value : Convert.ToDateTime(Value, CultureInfo.InvariantCulture);
						return name + " = #" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
					}
				default:
					return name + " = " + Convert.ToString(Value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Reports the exception being handled to the application's handler (Classes'
		/// ApplicationHandleException) or, when none is set, shows it; it does not propagate.
		/// </summary>
		public static void ApplicationHandleException(object Sender)
		{
			if (Classes.ApplicationHandleException != null)
				Classes.ApplicationHandleException(Sender);
			else
				SysUtils.ShowException(Elrevia.Delphi.Units.System.CurrentException, IntPtr.Zero);
		}

		/// <summary>
		/// Checksum of the dataset's field list (count, order and field numbers); it changes when
		/// the record buffers' slots no longer match the fields.
		/// </summary>
		public static int FieldListCheckSum(TCustomADODataSet DataSet)
		{
			unchecked
			{
				int result = DataSet.Fields.Count;
				for (int i = 0; i < DataSet.Fields.Count; i++)
					result = result * 31 + DataSet.Fields[i].FieldNo;
				return result;
			}
		}

		public static void DoRecordsetDelete(TCustomADODataSet DataSet, TAffectRecords AffectRecords)
		{
			DataSet.Recordset.Delete(AffectRecordsValues[(byte)AffectRecords]);
		}

		/// <summary>
		/// Gives the parameters of a detail dataset the values of the master fields of the same
		/// name, while the master is open.
		/// </summary>
		public static void InitializeMasterFields(TCustomADODataSet DataSet)
		{
			TDataSource source = DataSet.DataSource;
			if (source == null || source.DataSet == null || !source.DataSet.Active)
				return;
			TParameters parameters = DataSet.Parameters;
			for (int i = 0; i < parameters.Count; i++)
			{
				TParameter parameter = parameters.get_Items(i);
				TField field = source.DataSet.FindField(parameter.Name);
				if (field != null)
					parameter.Assign(field);
			}
		}

		/// <summary>True when Props has a property of that name (case ignored).</summary>
		public static bool PropertyExists(Properties Props, [In] string Name)
		{
			for (int i = 0; i < Props.Count; i++)
				if (string.Equals(Props[i].Name, Name, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}
	}
}
