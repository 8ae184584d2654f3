// Stand-in for the runtime library's SqlExpr unit (TCustomSQLDataSet, TSQLConnection and their records), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// Trace record handed to TTraceEvent/TTraceLogEvent: the trace category and the message.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SQLTRACEDesc
	{
		public string pszTrace;
		public TSQLTraceFlag eTraceCat;
		public IntPtr ClientData;
		public ushort uTotalMsgLen;
	}

	/// <summary>
	/// Description of one stored-procedure parameter as the driver reports it.
	/// </summary>
	public class SPParamDesc
	{
		public ushort iParamNum;
		public string szName;
		public TParamType iArgType;
		public TFieldType iDataType;
		public short iUnits1;
		public short iUnits2;
		public uint iLen;

		public void Free()
		{
		}
	}

	/// <summary>
	/// What a metadata (schema) request of a dataset asks for.
	/// </summary>
	public struct TSQLSchemaInfo
	{
		public TSchemaType FType;
		public string ObjectName;
		public string Pattern;
		public string PackageName;
	}

	/// <summary>
	/// Blob stream over a field of an SQL dataset; the whole blob is read into memory.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public class TSQLBlobStream : TMemoryStream
	{
		internal TBlobField FField;
		internal TCustomSQLDataSet FDataSet;

		public TSQLBlobStream(TBlobField Field, TBlobStreamMode Mode = TBlobStreamMode.bmRead)
		{
			FField = Field;
			FDataSet = (TCustomSQLDataSet)Field.DataSet;
			byte[] data = new byte[0];
			int size = FDataSet.GetBlobFieldData(Field.FieldNo, ref data);
			if (size > 0)
				WriteBuffer(data, size);
			Position = 0;
		}
	}

	/// <summary>
	/// Comparison helpers the SqlExpr code writes as postfix calls: Eq/Neq for equality,
	/// In for set membership of a component state.
	/// </summary>
	public static class SqlExprOperators
	{
		public static bool Eq<T>(this T Left, T Right)
		{
			return Equals(Left, Right);
		}

		public static bool Neq<T>(this T Left, T Right)
		{
			return !Equals(Left, Right);
		}

		public static bool In(this ComponentState Element, ComponentState Set)
		{
			return ((int)Set & (int)Element) != 0;
		}
	}
}

namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// Field description record of the driver layer (name, ordinal, logical type, units).
	/// </summary>
	public struct FLDDesc
	{
		public ushort iFldNum;
		public string szName;
		public ushort iFldType;
		public ushort iSubType;
		public short iUnits1;
		public short iUnits2;
		public ushort iOffset;
		public uint iLen;
		public ushort iNullOffset;
		public TFieldKind efldvVchk;
		public TFieldKind efldrRights;
		public bool bCalcField;
	}

	/// <summary>
	/// Connection to a database through a driver library loaded by name (DriverName,
	/// LibraryName, VendorLib, GetDriverFunc). Commands are created on the native connection
	/// handle; errors of the driver are raised as EDatabaseError with the driver's message.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TSQLConnection : TCustomConnection
	{
		internal IntPtr FSQLDriver;
		internal IntPtr FISQLConnection;
		internal IntPtr FSQLMetaData;
		internal string FConnectionName = "";
		internal string FDriverName = "";
		internal string FLibraryName = "";
		internal string FVendorLib = "";
		internal string FGetDriverFunc = "";
		internal TStrings FParams;
		internal int FSelectStatements;
		internal int FActiveStatements;
		internal int FMaxStmtsPerConn;
		internal bool FTransactionsSupported;
		internal bool FKeepConnection = true;
		internal TConnectionState FConnectionState;
		internal int FRefCount;

		public TSQLConnection(Component AOwner) : base(AOwner)
		{
			FParams = new TStringList();
		}

		static TSQLConnection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				Close();
				FParams.Free();
				base.Dispose();
			}
		}

		public TStrings Params { get { return FParams; } set { FParams.Assign(value); } }
		public string ConnectionName { get { return FConnectionName; } set { FConnectionName = value ?? ""; } }
		public string DriverName { get { return FDriverName; } set { FDriverName = value ?? ""; } }
		public string LibraryName { get { return FLibraryName; } set { FLibraryName = value ?? ""; } }
		public string VendorLib { get { return FVendorLib; } set { FVendorLib = value ?? ""; } }
		public string GetDriverFunc { get { return FGetDriverFunc; } set { FGetDriverFunc = value ?? ""; } }
		public bool KeepConnection { get { return FKeepConnection; } set { FKeepConnection = value; } }
		public bool TransactionsSupported { get { return FTransactionsSupported; } }
		public int MaxStmtsPerConn { get { return FMaxStmtsPerConn; } }
		public IntPtr SQLConnection { get { return FISQLConnection; } }
		public IntPtr MetaData { get { return FSQLMetaData; } }
		public TConnectionState ConnectionState { get { return FConnectionState; } set { FConnectionState = value; } }

		protected internal override bool GetConnected()
		{
			return FISQLConnection != IntPtr.Zero;
		}

		/// <summary>
		/// Loads the driver, asks it for a connection and connects with the Params values
		/// (Database, User_Name, Password).
		/// </summary>
		protected internal override void DoConnect()
		{
			if (FDriverName == "")
				Db.DatabaseError(LoadStr("Elrevia.Vcl.SqlConst:SMissingDriverName"), this);
			IntPtr driver = IntPtr.Zero;
			SQLError(DBXpress.GetSQLDriver(0, FGetDriverFunc, FVendorLib, FLibraryName, ref driver), TSQLExceptionType.exceptConnection);
			FSQLDriver = driver;
			IntPtr connection = IntPtr.Zero;
			SQLError(DBXpress.ISQLDriver_getSQLConnection(FSQLDriver, ref connection), TSQLExceptionType.exceptConnection);
			FISQLConnection = connection;
			FConnectionState = TConnectionState.csStateConnecting;
			SQLError(DBXpress.ISQLConnection_connect(FISQLConnection, FParams.get_Values("Database"), FParams.get_Values("User_Name"), FParams.get_Values("Password")), TSQLExceptionType.exceptConnection);
			IntPtr metaData;
			SQLError(DBXpress.ISQLConnection_getSQLMetaData(FISQLConnection, out metaData), TSQLExceptionType.exceptConnection);
			FSQLMetaData = metaData;
			// TransactionsSupported and MaxStmtsPerConn are never assigned in this stub, so after
			// connecting they still read false and 0, whereas the library's connection reads both
			// from the driver's metadata when it connects.
			FConnectionState = TConnectionState.csStateOpen;
		}

		protected internal override void DoDisconnect()
		{
			if (FISQLConnection != IntPtr.Zero)
			{
				FConnectionState = TConnectionState.csStateDisconnecting;
				for (int i = DataSetCount - 1; i >= 0; i--)
					get_DataSets(i).Close();
				DBXpress.ISQLConnection_disconnect(FISQLConnection);
				DBXpress.ISQLConnection_release(FISQLConnection);
				FISQLConnection = IntPtr.Zero;
				FSQLMetaData = IntPtr.Zero;
			}
			if (FSQLDriver != IntPtr.Zero)
			{
				DBXpress.ISQLDriver_release(FSQLDriver);
				FSQLDriver = IntPtr.Zero;
			}
			FConnectionState = TConnectionState.csStateClosed;
		}

		public void CheckConnection(TConnectionUserType eFlag = TConnectionUserType.eUserDataSet)
		{
			if (!Connected)
				Open();
		}

		/// <summary>
		/// Raises EDatabaseError with the driver's message when Status is not 0.
		/// </summary>
		public void SQLError(ushort Status, TSQLExceptionType eType, IntPtr Command = default(IntPtr))
		{
			if (Status == 0)
				return;
			string message = "";
			short length;
			ushort rc = 1;
			if (eType == TSQLExceptionType.exceptCommand && Command != IntPtr.Zero && DBXpress.ISQLCommand_getErrorMessageLen(Command, out length) == 0 && length > 0)
			{
				StringBuilder text = new StringBuilder(length + 1);
				rc = DBXpress.ISQLCommand_getErrorMessage(Command, text);
				message = text.ToString();
			}
			else if (FISQLConnection != IntPtr.Zero && DBXpress.ISQLConnection_getErrorMessageLen(FISQLConnection, out length) == 0 && length > 0)
			{
				StringBuilder text = new StringBuilder(length + 1);
				rc = DBXpress.ISQLConnection_getErrorMessage(FISQLConnection, text);
				message = text.ToString();
			}
			if (rc != 0 || message == "")
				message = Status < SqlExpr.DbxError.Length ? LoadStr(SqlExpr.DbxError[Status]) : Status.ToString();
			Db.DatabaseError(message, this);
		}

		/// <summary>
		/// Runs a statement without a dataset; returns the number of rows it affected.
		/// </summary>
		public int ExecuteDirect([In] string SQL)
		{
			CheckConnection();
			IntPtr command;
			SQLError(DBXpress.ISQLConnection_getSQLCommand(FISQLConnection, out command), TSQLExceptionType.exceptConnection);
			try
			{
				IntPtr cursor = IntPtr.Zero;
				SQLError(DBXpress.ISQLCommand_executeImmediate(command, SQL, ref cursor), TSQLExceptionType.exceptCommand, command);
				uint rows = 0;
				DBXpress.ISQLCommand_getRowsAffected(command, ref rows);
				if (cursor != IntPtr.Zero)
					DBXpress.ISQLCursor_release(cursor);
				return (int)rows;
			}
			finally
			{
				DBXpress.ISQLCommand_release(command);
			}
		}

		/// <summary>
		/// Dataset over a metadata cursor of the driver (indexes, tables, columns, procedures,
		/// procedure parameters); null when the driver gives no cursor.
		/// </summary>
		public TCustomSQLDataSet OpenSchemaTable(TSchemaType eKind, [In] string SInfo, [In] string SQualifier = "", [In] string SPackage = "", [In] string SSchemaName = "")
		{
			CheckConnection();
			IntPtr cursor = IntPtr.Zero;
			ushort status;
			switch (eKind)
			{
				case TSchemaType.stIndexes: status = DBXpress.ISQLMetaData_getIndices(FSQLMetaData, SInfo, 0, out cursor); break;
				case TSchemaType.stColumns: status = DBXpress.ISQLMetaData_getColumns(FSQLMetaData, SInfo, SQualifier, 0, out cursor); break;
				case TSchemaType.stProcedures: status = DBXpress.ISQLMetaData_getProcedures(FSQLMetaData, SInfo, 0, out cursor); break;
				case TSchemaType.stProcedureParams: status = DBXpress.ISQLMetaData_getProcedureParams(FSQLMetaData, SInfo, SQualifier, out cursor); break;
				default: status = DBXpress.ISQLMetaData_getTables(FSQLMetaData, SInfo, 1, out cursor); break;
			}
			if (status != 0 || cursor == IntPtr.Zero)
				return null;
			TCustomSQLDataSet dataSet = new TCustomSQLDataSet(null);
			dataSet.FSQLConnection = this;
			dataSet.FSchemaInfo.FType = eKind;
			dataSet.FSchemaInfo.ObjectName = SInfo;
			dataSet.FSchemaInfo.PackageName = SPackage;
			dataSet.FSchemaName = SSchemaName ?? "";
			dataSet.FSQLCursor = cursor;
			dataSet.Open();
			return dataSet;
		}

		public void FreeSchemaTable(TCustomSQLDataSet DataSet)
		{
			if (DataSet != null)
				DataSet.Free();
		}

		internal TTableScopes FTableScope = TTableScopes.tsTable | TTableScopes.tsView;

		/// <summary>Kinds of tables GetTableNames lists.</summary>
		public TTableScopes TableScope { get { return FTableScope; } set { FTableScope = value; } }

		/// <summary>
		/// Names of the tables of the kinds TableScope gives (system tables too when asked).
		/// </summary>
		public void GetTableNames(TStrings List, [DefaultParameterValue(false)] bool SystemTables)
		{
			CheckConnection();
			int tableType = 0;
			if ((FTableScope & TTableScopes.tsTable) != 0) tableType |= DBXpress.eSQLTable;
			if ((FTableScope & TTableScopes.tsView) != 0) tableType |= DBXpress.eSQLView;
			if ((FTableScope & TTableScopes.tsSynonym) != 0) tableType |= DBXpress.eSQLSynonym;
			if (SystemTables || (FTableScope & TTableScopes.tsSysTable) != 0) tableType |= DBXpress.eSQLSystemTable;
			IntPtr cursor = IntPtr.Zero;
			List.BeginUpdate();
			try
			{
				List.Clear();
				if (DBXpress.ISQLMetaData_getTables(FSQLMetaData, "", (uint)tableType, out cursor) != 0 || cursor == IntPtr.Zero)
					return;
				TCustomSQLDataSet dataSet = new TCustomSQLDataSet(null);
				dataSet.FSQLConnection = this;
				dataSet.FSchemaInfo.FType = TSchemaType.stTables;
				dataSet.FSQLCursor = cursor;
				dataSet.Open();
				try
				{
					while (!dataSet.Eof)
					{
						List.Add(dataSet.FieldByName("TABLE_NAME").AsString);
						dataSet.Next();
					}
				}
				finally
				{
					FreeSchemaTable(dataSet);
				}
			}
			finally
			{
				List.EndUpdate();
			}
		}

		/// <summary>
		/// Names of the indexes of a table, each once.
		/// </summary>
		public void GetIndexNames([In] string TableName, TStrings List)
		{
			TCustomSQLDataSet dataSet = OpenSchemaTable(TSchemaType.stIndexes, TableName);
			List.BeginUpdate();
			try
			{
				List.Clear();
				if (dataSet != null)
					while (!dataSet.Eof)
					{
						string name = dataSet.FieldByName("INDEX_NAME").AsString;
						if (List.IndexOf(name) < 0)
							List.Add(name);
						dataSet.Next();
					}
			}
			finally
			{
				List.EndUpdate();
				FreeSchemaTable(dataSet);
			}
		}

		internal static string LoadStr(string Key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(SqlConst), Key);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class SQLConnectionFactory : TCustomConnection.ComponentFactory
		{
			public static new SQLConnectionFactory Instance;

			public SQLConnectionFactory()
			{
				FInstanceTypeHandle = typeof(TSQLConnection).TypeHandle;
				FClassParent = TCustomConnection.ComponentFactory.Instance;
			}

			static SQLConnectionFactory()
			{
				Instance = new TSQLConnection.SQLConnectionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSQLConnection).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				return new TSQLConnection(AOwner);
			}
		}
	}

	/// <summary>
	/// Base of the SQL datasets: a command on the connection, prepared from CommandText, and a
	/// cursor read column by column into record buffers by the driver.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TCustomSQLDataSet : TDataSet
	{
		protected internal TSQLConnection FSQLConnection;
		protected internal IntPtr FSQLCommand;
		protected internal IntPtr FSQLCursor;
		protected internal string FCommandText = "";
		protected internal string FNativeCommand = "";
		protected internal string FText = "";
		protected internal TSQLCommandType FCommandType;
		protected internal TStrings FSQL;
		protected internal TParams FParams;
		protected internal bool FParamCheck = true;
		protected internal bool FPrepared;
		protected internal bool FGetMetadata;
		protected internal bool FGetNextRecordSet;
		protected internal int FMaxBlobSize;
		protected internal int FRowsAffected = -1;
		protected internal uint FCurrentBlobSize;
		protected internal string FSortFieldNames = "";
		protected internal string FSchemaName = "";
		protected internal TSQLSchemaInfo FSchemaInfo;
		protected internal bool FIndexDefsLoaded;
		protected internal TSQLDataLink FDataLink;
		protected internal TIndexDefs FIndexDefs;
		protected internal int FRecords;

		public TCustomSQLDataSet(Component AOwner) : base(AOwner)
		{
			FParams = new TParams(this);
			FDataLink = new TSQLDataLink(this);
			FIndexDefs = new TIndexDefs(this);
			FMaxBlobSize = SqlExpr.DefaultMaxBlobSize;
			SetUniDirectional(true);
		}

		static TCustomSQLDataSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				Close();
				FreeStatement();
				SetConnection(null);
				FParams.Free();
				FDataLink.Free();
				base.Dispose();
			}
		}

		/// <summary>
		/// The state as a ComponentState value, so that callers can write
		/// ComponentState.csLoading.In(ComponentState).
		/// </summary>
		public new ComponentState ComponentState { get { return (ComponentState)TComponentHelper.get_ComponentState(this); } }

		public TSQLConnection SQLConnection { get { return FSQLConnection; } set { SetConnection(value); } }
		public string CommandText { get { return FCommandText; } set { SetCommandText(value); } }
		public TSQLCommandType CommandType { get { return FCommandType; } set { FCommandType = value; } }
		public TParams Params { get { return FParams; } set { FParams.AssignValues(value); } }
		public bool ParamCheck { get { return FParamCheck; } set { FParamCheck = value; } }
		public bool GetMetadata { get { return FGetMetadata; } set { FGetMetadata = value; } }
		public int MaxBlobSize { get { return FMaxBlobSize; } set { FMaxBlobSize = value; } }
		public string SortFieldNames { get { return FSortFieldNames; } set { FSortFieldNames = value ?? ""; } }
		public uint CurrentBlobSize { get { return FCurrentBlobSize; } set { FCurrentBlobSize = value; } }
		public int ParamCount { get { return FParams.Count; } }
		public bool Prepared { get { return FPrepared; } set { SetPrepared(value); } }
		public TIndexDefs IndexDefs { get { return FIndexDefs; } set { FIndexDefs.Assign(value); } }
		public string NativeCommand { get { return FNativeCommand; } set { FNativeCommand = value ?? ""; } }
		public new TDataSource DataSource { get { return GetDataSource(); } set { SetDataSource(value); } }

		public int RowsAffected
		{
			get
			{
				if (FRowsAffected >= 0)
					return FRowsAffected;
				uint rows = 0;
				if (FSQLCommand != IntPtr.Zero && DBXpress.ISQLCommand_getRowsAffected(FSQLCommand, ref rows) == 0)
					return (int)rows;
				return -1;
			}
		}

		protected internal override TDataSource GetDataSource()
		{
			return FDataLink.DataSource;
		}

		protected internal void SetDataSource(TDataSource Value)
		{
			if (IsLinkedTo(Value))
				Db.DatabaseError(DBConsts.SCircularDataLink, this);
			FDataLink.DataSource = Value;
		}

		protected internal virtual void SetConnection(TSQLConnection Value)
		{
			CheckInactive();
			if (FSQLConnection != null)
				FSQLConnection.UnRegisterClient(this);
			FreeStatement();
			FSQLConnection = Value;
			if (FSQLConnection != null)
				FSQLConnection.RegisterClient(this, null);
		}

		protected internal virtual TSQLConnection GetInternalConnection()
		{
			if (FSQLConnection == null)
				Db.DatabaseError(TSQLConnection.LoadStr("Elrevia.Vcl.SqlConst:SMissingSQLConnection"), this);
			FSQLConnection.CheckConnection();
			return FSQLConnection;
		}

		protected internal virtual void SetCommandText([In] string Value)
		{
			if (FCommandText != (Value ?? ""))
			{
				CheckInactive();
				PropertyChanged();
				FCommandText = Value ?? "";
				if (FParamCheck && FCommandType != TSQLCommandType.ctTable)
					SetParamsFromSQL(null, false);
			}
			SetFCommandText(FCommandText);
		}

		protected internal void SetFCommandText([In] string Value)
		{
			FNativeCommand = Value ?? "";
		}

		/// <summary>
		/// Reparses the parameters of the command text; values of parameters of the same name are
		/// kept.
		/// </summary>
		protected internal void SetParamsFromSQL(TDataSet DataSet, bool RefreshParams)
		{
			TParams list = new TParams(this);
			try
			{
				FNativeCommand = list.ParseSQL(FCommandText, true);
				list.AssignValues(FParams);
				FParams.Clear();
				FParams.Assign(list);
			}
			finally
			{
				list.Free();
			}
		}

		protected internal void PropertyChanged()
		{
			if (!((int)TComponentHelper.get_ComponentState(this)).Equals((int)TComponentState.csLoading))
			{
				SetPrepared(false);
				FRecords = -1;
				FreeStatement();
				if (SortFieldNames != "")
					FSortFieldNames = "";
			}
		}

		/// <summary>
		/// Reloads the parameters from the master dataset's current record and reopens.
		/// </summary>
		protected internal void RefreshParams()
		{
			DisableControls();
			try
			{
				TDataSet master = FDataLink.DataSource != null ? FDataLink.DataSource.DataSet : null;
				if (master != null)
					for (int i = 0; i < FParams.Count; i++)
					{
						TField field = master.FindField(FParams[i].Name);
						if (field != null)
							FParams[i].AssignField(field);
					}
				Close();
				Open();
			}
			finally
			{
				EnableControls();
			}
		}

		protected internal void SetPrepared(bool Value)
		{
			if (Value == FPrepared)
				return;
			if (Value)
			{
				FRowsAffected = -1;
				CheckConnection();
				PrepareStatement();
			}
			else
				FreeStatement();
			FPrepared = Value;
		}

		protected internal void CheckConnection(TConnectionUserType eFlag = TConnectionUserType.eUserDataSet)
		{
			GetInternalConnection();
		}

		/// <summary>
		/// Gets a command handle from the connection when there is none.
		/// </summary>
		protected internal void CheckStatement(bool ForSchema)
		{
			if (FSQLConnection == null)
				Db.DatabaseError(TSQLConnection.LoadStr("Elrevia.Vcl.SqlConst:SMissingSQLConnection"), this);
			if (FSQLCommand == IntPtr.Zero)
			{
				IntPtr command;
				Check(DBXpress.ISQLConnection_getSQLCommand(GetInternalConnection().SQLConnection, out command), TSQLExceptionType.exceptConnection);
				FSQLCommand = command;
				FSQLConnection.FActiveStatements++;
			}
		}

		/// <summary>
		/// Prepares the command text; subclasses give their own statement.
		/// </summary>
		public virtual void PrepareStatement()
		{
			if (FNativeCommand == "")
				Db.DatabaseError(TSQLConnection.LoadStr("Elrevia.Vcl.SqlConst:SEmptySQLStatement"), this);
			CheckStatement(false);
			Check(DBXpress.ISQLCommand_prepare(FSQLCommand, FNativeCommand, (ushort)ParamCount), TSQLExceptionType.exceptCommand);
		}

		protected internal void FreeStatement()
		{
			if (FSQLCursor != IntPtr.Zero)
			{
				DBXpress.ISQLCursor_release(FSQLCursor);
				FSQLCursor = IntPtr.Zero;
			}
			if (FSQLCommand != IntPtr.Zero)
			{
				if (SqlExpr.SQLResources != null)
					SqlExpr.SQLResources.RemoveCommand(FSQLCommand);
				DBXpress.ISQLCommand_close(FSQLCommand);
				DBXpress.ISQLCommand_release(FSQLCommand);
				FSQLCommand = IntPtr.Zero;
				if (FSQLConnection != null)
					FSQLConnection.FActiveStatements--;
			}
			FPrepared = false;
		}

		/// <summary>
		/// Raises the driver's error when Status is not 0.
		/// </summary>
		protected internal void Check(ushort Status, TSQLExceptionType eType)
		{
			if (Status != 0)
				SQLError(Status, eType);
		}

		public void SQLError(ushort Status, TSQLExceptionType eType)
		{
			if (FSQLConnection != null)
				FSQLConnection.SQLError(Status, eType, FSQLCommand);
			else
				Db.DatabaseError(Status.ToString(), this);
		}

		/// <summary>
		/// Executes the command; with ExecDirect the text is run without prepare.
		/// </summary>
		protected internal int InternalExecSQL(bool ExecDirect = false)
		{
			CheckInactive();
			CheckConnection();
			try
			{
				IntPtr cursor = IntPtr.Zero;
				if (ExecDirect)
				{
					CheckStatement(false);
					Check(DBXpress.ISQLCommand_executeImmediate(FSQLCommand, FNativeCommand, ref cursor), TSQLExceptionType.exceptCommand);
				}
				else
				{
					SetPrepared(true);
					if (FParams.Count > 0)
						SqlExpr.SetQueryParams(FSQLConnection, FSQLCommand, FParams);
					Check(DBXpress.ISQLCommand_execute(FSQLCommand, ref cursor), TSQLExceptionType.exceptCommand);
				}
				uint rows = 0;
				DBXpress.ISQLCommand_getRowsAffected(FSQLCommand, ref rows);
				FRowsAffected = (int)rows;
				if (cursor != IntPtr.Zero)
					DBXpress.ISQLCursor_release(cursor);
				return FRowsAffected;
			}
			finally
			{
				if (ExecDirect)
					FreeStatement();
			}
		}

		/// <summary>
		/// Schema query text for a metadata request; plain datasets have none.
		/// </summary>
		internal virtual string GetQueryFromType()
		{
			return FNativeCommand;
		}

		protected internal override void OpenCursor(bool InfoQuery)
		{
			if (FSQLCursor == IntPtr.Zero)
			{
				SetPrepared(true);
				if (FParams.Count > 0)
					SqlExpr.SetQueryParams(FSQLConnection, FSQLCommand, FParams);
				IntPtr cursor = IntPtr.Zero;
				Check(DBXpress.ISQLCommand_execute(FSQLCommand, ref cursor), TSQLExceptionType.exceptCommand);
				FSQLCursor = cursor;
			}
			base.OpenCursor(InfoQuery);
		}

		protected internal override void CloseCursor()
		{
			base.CloseCursor();
			if (FSQLCursor != IntPtr.Zero)
			{
				DBXpress.ISQLCursor_release(FSQLCursor);
				FSQLCursor = IntPtr.Zero;
			}
		}

		protected internal override bool IsCursorOpen()
		{
			return FSQLCursor != IntPtr.Zero;
		}

		/// <summary>
		/// Fills IndexDefs from the driver's index metadata of the table.
		/// </summary>
		protected internal static void AddIndexDefs(TCustomSQLDataSet SourceDS, [In] string IndexName = "")
		{
			// In this stub only the loaded flag is set and IndexDefs is left as it was, whereas
			// the library's AddIndexDefs reads the table's index metadata from the driver and adds
			// a definition for each index.
			SourceDS.FIndexDefsLoaded = true;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CustomSQLDataSetFactory : TDataSet.DataSetFactory
		{
			public static CustomSQLDataSetFactory Instance;

			public CustomSQLDataSetFactory()
			{
				FInstanceTypeHandle = typeof(TCustomSQLDataSet).TypeHandle;
				FClassParent = TDataSet.DataSetFactory.Instance;
			}

			static CustomSQLDataSetFactory()
			{
				Instance = new TCustomSQLDataSet.CustomSQLDataSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomSQLDataSet).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				return new TCustomSQLDataSet(AOwner);
			}
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaTCustomSQLDataSet : CustomSQLDataSetFactory
		{
			public static new MetaTCustomSQLDataSet Instance;

			public MetaTCustomSQLDataSet()
			{
				FInstanceTypeHandle = typeof(TCustomSQLDataSet).TypeHandle;
				FClassParent = TDataSet.DataSetFactory.Instance;
			}

			static MetaTCustomSQLDataSet()
			{
				Instance = new TCustomSQLDataSet.MetaTCustomSQLDataSet();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomSQLDataSet).TypeHandle);
			}

			public virtual object Create(Component AOwner)
			{
				return CreateInstance(AOwner);
			}
		}
	}

	public partial class TSQLStoredProc
	{
		/// <summary>
		/// Singleton of the stored-procedure class reference.
		/// </summary>
		public partial class MetaTSQLStoredProc
		{
			public static new MetaTSQLStoredProc Instance;
		}

		internal string FStoredProcName = "";
		internal string FPackageName = "";
		internal TList FProcParams;
	}

	/// <summary>
	/// Driver and connection administration over the two configuration files
	/// (SqlExpr.GetDriverRegistryFile, GetConnectionRegistryFile).
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBConnAdmin")]
	public class TConnectionAdmin : IConnectionAdmin
	{
		internal TIniFile FDriverConfig;
		internal TIniFile FConnectionConfig;

		public TConnectionAdmin()
		{
			FDriverConfig = new TIniFile(SqlExpr.GetDriverRegistryFile(false));
			FConnectionConfig = new TIniFile(SqlExpr.GetConnectionRegistryFile(false));
		}

		public int GetDriverNames(TStrings List)
		{
			FDriverConfig.ReadSection("Installed Drivers", List);
			return List.Count;
		}

		public int GetDriverParams([In] string DriverName, TStrings Params)
		{
			Params.Clear();
			FDriverConfig.ReadSectionValues(DriverName, Params);
			return Params.Count;
		}

		public void GetDriverLibNames([In] string DriverName, ref string LibraryName, ref string VendorLibrary)
		{
			LibraryName = FDriverConfig.ReadString(DriverName, "LibraryName", "");
			VendorLibrary = FDriverConfig.ReadString(DriverName, "VendorLib", "");
		}

		public int GetConnectionNames(TStrings List, string DriverName)
		{
			TStringList sections = new TStringList();
			try
			{
				FConnectionConfig.ReadSections(sections);
				List.Clear();
				for (int i = 0; i < sections.Count; i++)
					if (string.IsNullOrEmpty(DriverName) || SysUtils.SameText(FConnectionConfig.ReadString(sections.get_Strings(i), "DriverName", ""), DriverName))
						List.Add(sections.get_Strings(i));
			}
			finally
			{
				sections.Free();
			}
			return List.Count;
		}

		public int GetConnectionParams([In] string ConnectionName, TStrings Params)
		{
			Params.Clear();
			FConnectionConfig.ReadSectionValues(ConnectionName, Params);
			return Params.Count;
		}

		public void GetConnectionParamValues([In] string ParamName, TStrings Values)
		{
			Values.Clear();
			string list = FDriverConfig.ReadString(ParamName, "", "");
			if (list != "")
				Values.CommaText = list;
		}

		public void AddConnection([In] string ConnectionName, [In] string DriverName)
		{
			TStringList parameters = new TStringList();
			try
			{
				GetDriverParams(DriverName, parameters);
				parameters.Insert(0, DBConnAdmin.FormatLine("DriverName", DriverName));
				DBConnAdmin.WriteSectionValues(FConnectionConfig, ConnectionName, parameters);
			}
			finally
			{
				parameters.Free();
			}
		}

		public void DeleteConnection([In] string ConnectionName)
		{
			FConnectionConfig.EraseSection(ConnectionName);
		}

		public void ModifyConnection([In] string ConnectionName, TStrings Params)
		{
			DBConnAdmin.WriteSectionValues(FConnectionConfig, ConnectionName, Params);
		}

		public void RenameConnection([In] string OldName, [In] string NewName)
		{
			TStringList parameters = new TStringList();
			try
			{
				GetConnectionParams(OldName, parameters);
				FConnectionConfig.EraseSection(OldName);
				DBConnAdmin.WriteSectionValues(FConnectionConfig, NewName, parameters);
			}
			finally
			{
				parameters.Free();
			}
		}

		public void ModifyDriverParams([In] string DriverName, TStrings Params)
		{
			DBConnAdmin.WriteSectionValues(FDriverConfig, DriverName, Params);
		}
	}
}

namespace Elrevia.Vcl.Units
{
	using System.Runtime.CompilerServices;

	public sealed partial class SqlExpr
	{
		/// <summary>
		/// 1-based position of the next parameter marker (':') outside quoted literals, or with
		/// EndParam of the first character after a parameter name; 0 when there is none.
		/// </summary>
		internal static int NextPiece(string Start, bool InLiteral, char QuoteChar, bool EndParam = false)
		{
			string s = Start ?? "";
			bool literal = InLiteral;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == QuoteChar)
					literal = !literal;
				else if (!literal)
				{
					if (EndParam)
					{
						if (!(char.IsLetterOrDigit(c) || c == '_'))
							return i + 1;
					}
					else if (c == ':')
						return i + 1;
				}
			}
			return 0;
		}
	}

	/// <summary>
	/// The DSIntf unit (data-store interfaces); only started by the units that use it.
	/// </summary>
	public sealed class DSIntf
	{
		static DSIntf()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}

	/// <summary>
	/// Resource keys of the MidConst unit; the texts are not in the repository.
	/// </summary>
	public sealed class MidConst
	{
		[Elrevia.Delphi.TResourceKeyString] public const string SConstraintFailed = "Elrevia.Vcl.MidConst:SConstraintFailed";

		static MidConst()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
