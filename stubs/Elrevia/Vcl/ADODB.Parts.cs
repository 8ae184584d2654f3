// Stand-in for the missing parts of the runtime library's ADODB classes (their fields, factory singletons and the few routines the in-repo parts call), which can't be had; written from their callers.
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	public partial class TCustomADODataSet
	{
		internal TADOCommand FCommand;
		internal _Recordset FRecordsetObject;
		/// <summary>Clones of the recordset: for Locate/Lookup, for FindFirst/FindNext, and the edit lock.</summary>
		internal _Recordset FLookupCursor;
		internal _Recordset FFindCursor;
		internal _Recordset FLockCursor;
		/// <summary>The dataset whose nested field this one shows (TADODataSet.OpenCursor sets it).</summary>
		internal TCustomADODataSet FParentDataSet;
		internal TMasterDataLink FMasterDataLink;
		internal TIndexDefs FIndexDefs;
		internal TList FModifiedFields;
		internal TObjectList FIndexFields;
		internal TParams FParams;
		internal string FIndexName = "";
		internal string FIndexFieldNames = "";
		internal string FDetailFilter = "";
		internal string FDesignerData = "";
		internal int FCacheSize;
		internal int FMaxRecords;
		internal int FRecBufSize;
		internal int FOleRecBufSize;
		internal int FEventsID;
		internal TCursorType FCursorType;
		internal TCursorLocation FCursorLocation;
		internal TADOLockType FLockType;
		internal TMarshalOption FMarshalOptions;
		internal TCommandType FRSCommandType;
		internal TFilterGroup FFilterGroup;
		internal bool FConnectionChanged;
		internal bool FEnableBCD;
		internal bool FStoreDefs;
		internal IntPtr FFilterBuffer;
		internal IntPtr FBlockReadInfo;
		internal IRowset FRowset;
		internal IAccessor FAccessor;
		internal IRowsetFind FRowsetFind;
		internal uint FHAccessor;

		internal TWillChangeFieldEvent FOnWillChangeField;
		internal TFieldChangeCompleteEvent FOnFieldChangeComplete;
		internal TWillChangeRecordEvent FOnWillChangeRecord;
		internal TRecordChangeCompleteEvent FOnRecordChangeComplete;
		internal TRecordsetReasonEvent FOnWillChangeRecordset;
		internal TRecordsetErrorEvent FOnRecordsetChangeComplete;
		internal TRecordsetReasonEvent FOnWillMove;
		internal TRecordsetErrorEvent FOnMoveComplete;
		internal TEndOfRecordsetEvent FOnEndOfRecordset;
		internal TRecordsetEvent FOnFetchComplete;
		internal TFetchProgressEvent FOnFetchProgress;
		internal TRecordsetCreate FOnRecordsetCreate;

		/// <summary>Names of the provider properties the dataset asks for.</summary>
		private static class AdoPropertyNames
		{
			public const string SIsAutoInc = "ISAUTOINCREMENT";
		}

		/// <summary>
		/// CompareBookmarks by which bookmarks are missing ([first missing, second missing], 1 for
		/// missing): both missing are equal, a missing one sorts first, and 2 means "compare".
		/// </summary>
		private static class BookmarkCompareTable
		{
			public static readonly int[,] RetCodes = { { 2, 1 }, { -1, 0 } };
		}

		internal TFilterGroup GetFilterGroup()
		{
			return FFilterGroup;
		}

		/// <summary>
		/// A new list with the current index definitions that have one of the options in
		/// IndexTypes.
		/// </summary>
		private static TIndexDefs GetIndexDefs(TIndexDefs IndexDefs, TIndexOptions IndexTypes)
		{
			IndexDefs.Update();
			TIndexDefs result = new TIndexDefs(IndexDefs.DataSet);
			for (int i = 0; i < IndexDefs.Count; i++)
				if ((IndexDefs[i].Options & IndexTypes) != 0)
					result.AddIndexDef().Assign(IndexDefs[i]);
			return result;
		}

		/// <summary>
		/// Adds the definition of one recordset column: its field type from the ADO type (BCD for
		/// exact numbers while EnableBCD is on, a float otherwise; long strings and binaries as
		/// memo and blob; integers the provider marks as auto-increment as ftAutoInc), its size,
		/// and Required/ReadOnly from the column attributes.
		/// </summary>
		private static void AddFieldDef(ref AutoIncState State, TCustomADODataSet Self, Field Field, TFieldDefs FieldDefs)
		{
			int attributes = Field.Attributes;
			TFieldType dataType = ADODB.ADOTypeToFieldType(Field.Type_);
			int size = 0;
			int precision = 0;
			switch (dataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftWideString:
					if ((attributes & ADOInt.adFldLong) != 0)
						dataType = TFieldType.ftMemo;
					else
						size = Field.DefinedSize;
					break;
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
					if ((attributes & ADOInt.adFldLong) != 0)
						dataType = TFieldType.ftBlob;
					else
						size = Field.DefinedSize;
					break;
				case TFieldType.ftGuid:
					size = 38;
					break;
				case TFieldType.ftCurrency:
				case TFieldType.ftBCD:
					if (Self.EnableBCD)
					{
						dataType = TFieldType.ftBCD;
						size = Field.NumericScale;
						precision = Field.Precision;
					}
					else if (dataType == TFieldType.ftBCD)
						dataType = TFieldType.ftFloat;
					break;
				case TFieldType.ftInteger:
					if (State.HasAutoIncProp)
					{
						object autoInc = Field.Properties[AdoPropertyNames.SIsAutoInc].Value;
						if (autoInc is bool && (bool)autoInc)
							dataType = TFieldType.ftAutoInc;
					}
					break;
			}
			TFieldDef fieldDef = FieldDefs.AddFieldDef();
			fieldDef.Name = Field.Name;
			fieldDef.DataType = dataType;
			fieldDef.Size = size;
			fieldDef.Precision = precision;
			fieldDef.Required = dataType != TFieldType.ftAutoInc && (attributes & (ADOInt.adFldIsNullable | ADOInt.adFldMayBeNull)) == 0;
			if ((attributes & (ADOInt.adFldUpdatable | ADOInt.adFldUnknownUpdatable)) == 0)
				fieldDef.Attributes = fieldDef.Attributes | TFieldAttributes.faReadonly;
		}

		public partial class DataSetFactory
		{
			public static DataSetFactory Instance2;
		}
	}

	public partial class TADODataSet
	{
		internal TRDSConnection FRDSConnection;
		/// <summary>The parent's RecNo the nested rows were read for.</summary>
		internal int FParentRecNo;

		public partial class AdoDataSetFactory
		{
			public static AdoDataSetFactory Instance;
		}
	}

	public partial class TADOQuery
	{
		internal TStrings FSQL;
		internal int FRowsAffected;

		public partial class AdoQueryFactory
		{
			public static AdoQueryFactory AdoQueryClass;
		}
	}

	public partial class TADOTable
	{
		public partial class AdoTableFactory
		{
			public static AdoTableFactory AdoTableClass;
		}
	}

	public partial class TRDSConnection
	{
		internal IDataspace FDataSpace;
		[OleVariant] internal object FAppServer;
		/// <summary>Dispatch ID of the data factory's Query method; -1 until looked up.</summary>
		internal int FQueryDispID;
		/// <summary>False while ServerName is (a prefix of) the data factory's name.</summary>
		internal bool FIsAppServer;
		internal string FServerName = "";
		internal string FComputerName = "";
		internal int FInternetTimeout;

		public partial class RdsConnectionFactory
		{
			public static RdsConnectionFactory RdsConnectionClass;
		}
	}

	public partial class TADOConnection
	{
		internal _Connection FConnectionObject;
		internal int FConnEventsID;
		/// <summary>Standalone commands using this connection (see RegisterClient).</summary>
		internal TList FCommands;
		internal string FConnectionString = "";
		internal string FDefaultDatabase = "";
		internal string FUserID = "";
		internal string FPassword = "";
		internal TConnectOption FConnectOptions;
		internal TIsolationLevel FIsolationLevel;
		internal bool FKeepConnection;
		internal int FTransactionLevel;

		internal TInfoMessageEvent FOnInfoMessage;
		internal TBeginTransCompleteEvent FOnBeginTransComplete;
		internal TConnectErrorEvent FOnCommitTransComplete;
		internal TConnectErrorEvent FOnRollbackTransComplete;
		internal TConnectErrorEvent FOnConnectComplete;
		internal TWillConnectEvent FOnWillConnect;
		internal TWillExecuteEvent FOnWillExecute;
		internal TExecuteCompleteEvent FOnExecuteComplete;
		internal TDisconnectEvent FOnDisconnect;
	}

	public partial class TADOCommand
	{
		protected internal bool Disposed_;
		internal _Command FCommandObject;
		internal TADOConnection FConnection;
		internal string FConnectionString = "";
		internal string FCommandText = "";
		internal string FCommandTextAlias = "";
		internal Component FComponentRef;
		internal TParameters FParameters;
		internal TExecuteOptions FExecuteOptions;
		internal bool FParamCheck;
		/// <summary>One bit per reason (ordinal) that the command needs its connection now.</summary>
		internal int FConnectionFlags;

		/// <summary>
		/// Sets or clears one reason for needing the connection and returns whether it was set
		/// before. Setting one binds the ADO command to its connection (OpenConnection); when the
		/// last one is cleared the Connection component may close an idle connection.
		/// </summary>
		internal bool SetConnectionFlag(int Flag, bool Value)
		{
			int bit = 1 << Flag;
			bool result = (FConnectionFlags & bit) != 0;
			if (Value)
			{
				OpenConnection();
				FConnectionFlags |= bit;
			}
			else
			{
				FConnectionFlags &= ~bit;
				if (FConnectionFlags == 0 && FConnection != null)
					FConnection.CheckDisconnect();
			}
			return result;
		}

		internal bool SetConnectionFlag(TADOCommandConnectionState Flag, bool Value)
		{
			return SetConnectionFlag((int)Flag, Value);
		}
	}

	public partial class TParameters
	{
		internal bool FModified;

		/// <summary>The ADO direction value of each TParameterDirection ordinal.</summary>
		internal static class ParameterDirections
		{
			public static readonly uint[] ValidDirectionValues = { ADOInt.adParamUnknown, ADOInt.adParamInput, ADOInt.adParamOutput, ADOInt.adParamInputOutput, ADOInt.adParamReturnValue };
		}

		/// <summary>
		/// Fills the list from the provider's description of a text command's parameters (the
		/// command text holds the '?' placeholders by now), as for the other command types.
		/// </summary>
		private static void RefreshFromCommandText(TParameters Self)
		{
			RefreshFromCommand(Self);
		}
	}
}
