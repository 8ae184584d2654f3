// Stand-in for the runtime library's IBCustomDataSet, IBTable and IBSQLMonitor units, which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// Object that would write cached updates back; the datasets here are read-only.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public class TIBDataSetUpdateObject : Component
	{
		public TIBDataSetUpdateObject(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}
	}

	/// <summary>
	/// Generator that would fill a field on insert (field, generator name, increment).
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public class TIBGeneratorField : MarshalByRefObject
	{
		public string Field = "";
		public string Generator = "";
		public int IncrementBy = 1;
	}

	[TUnitName("Elrevia.Vcl.IBSQL")]
	public class TIBBatch : MarshalByRefObject
	{
		internal TIBXSQLDA FColumns;
		internal TIBXSQLDA FParams;
		internal string FFileName = "";

		public string FileName { get { return FFileName; } set { FFileName = value ?? ""; } }
		public TIBXSQLDA Columns { get { return FColumns; } set { FColumns = value; } }
		public TIBXSQLDA Params { get { return FParams; } set { FParams = value; } }
	}

	/// <summary>
	/// Source of parameter rows for a batch execution: ReadParameters fills Params and returns
	/// false when the input is exhausted.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public abstract class TIBBatchInput : TIBBatch
	{
		public abstract bool ReadParameters();
	}

	/// <summary>
	/// Sink of result rows: WriteColumns stores the current Columns.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public abstract class TIBBatchOutput : TIBBatch
	{
		public abstract bool WriteColumns();
	}

	/// <summary>
	/// Dataset over a TIBSQL select (QSelect). Opening fetches every row into a list of
	/// values; a record buffer holds the row index and the bookmark flag, and field reads
	/// convert the cached value into the layout of the field class.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public class TIBCustomDataSet : TDataSet
	{
		private const int RecordInfoSize = 8;

		internal TIBBase FBase;
		internal TIBSQL FQSelect;
		internal TStrings FSelectSQL;
		protected internal TStrings FSQL;
		protected internal TParams FParams;
		protected internal string FText = "";
		protected internal bool FPrepared;
		protected internal int FRowsAffected = -1;
		protected internal bool FCheckRowsAffected;
		protected internal bool FGenerateParamNames;
		internal readonly List<object[]> FRows = new List<object[]>();
		internal int FCurrentRecord = -1;
		/// <summary>
		/// BufferChunks is stored here, but nothing in this stub reads it, because InternalOpen
		/// loads the whole result set at once; the library dataset uses the chunk size to grow its
		/// buffer while it fetches rows on demand.
		/// </summary>
		internal int FBufferChunks = 1000;
		internal bool FCachedUpdates;
		internal bool FUniDirectional;
		internal bool FDidActivate;
		internal TIBDataSetUpdateObject FUpdateObject;
		internal TIBGeneratorField FGeneratorField = new TIBGeneratorField();
		internal TLiveModes FLiveMode;
		internal TDataLink FSourceLink;

		public TIBCustomDataSet(Component AOwner) : base(AOwner)
		{
			FBase = new TIBBase(this);
			FQSelect = new TIBSQL(this);
			FSelectSQL = FQSelect.SQL;
			FBookmarkSize = 4;
		}

		static TIBCustomDataSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IB).TypeHandle);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				Close();
				FQSelect.Free();
				FBase.Dispose();
				base.Dispose();
			}
		}

		public TIBDatabase Database { get { return FBase.Database; } set { CheckDatasetClosed(); FBase.Database = value; FQSelect.Database = value; } }
		public TIBTransaction Transaction { get { return FBase.Transaction; } set { CheckDatasetClosed(); FBase.Transaction = value; FQSelect.Transaction = value; } }
		public IntPtr DBHandle { get { return FBase.DBHandle; } }
		public IntPtr TRHandle { get { return FBase.TRHandle; } }
		public TIBSQL QSelect { get { return FQSelect; } }
		public TStrings SelectSQL { get { return FSelectSQL; } set { FSelectSQL.Assign(value); } }
		public IntPtr SelectStmtHandle { get { return FQSelect.Handle; } }
		public TIBXSQLDA SQLParams { get { return FQSelect.Params; } }
		public TIBSQLTypes StatementType { get { return FQSelect.SQLType; } }
		public TLiveModes LiveMode { get { return FLiveMode; } }
		public new bool Active { get { return base.Active; } set { base.Active = value; } }
		public int BufferChunks { get { return FBufferChunks; } set { FBufferChunks = value > 0 ? value : 1000; } }
		public bool CachedUpdates { get { return FCachedUpdates; } set { FCachedUpdates = value; } }
		public bool UniDirectional { get { return FUniDirectional; } set { CheckDatasetClosed(); FUniDirectional = value; SetUniDirectional(value); } }
		public bool ParamCheck { get { return FQSelect.ParamCheck; } set { FQSelect.ParamCheck = value; } }
		public TIBDataSetUpdateObject UpdateObject { get { return FUpdateObject; } set { FUpdateObject = value; } }
		public TIBGeneratorField GeneratorField { get { return FGeneratorField; } set { FGeneratorField = value; } }
		public new bool Filtered { get { return base.Filtered; } set { SetFiltered(value); } }
		public new TCheckConstraints Constraints { get { return base.Constraints; } set { base.Constraints.Assign(value); } }

		public bool ConstraintsStored()
		{
			return base.Constraints.Count > 0;
		}

		// Events of the database and transaction links.
		public TNotifyEvent get_BeforeDatabaseDisconnect() { return FBase.get_BeforeDatabaseDisconnect(); }
		public void set_BeforeDatabaseDisconnect(TNotifyEvent Value) { FBase.set_BeforeDatabaseDisconnect(Value); }
		public event TNotifyEvent BeforeDatabaseDisconnect { add { set_BeforeDatabaseDisconnect(value); } remove { if ((object)get_BeforeDatabaseDisconnect() == (object)value) set_BeforeDatabaseDisconnect(null); } }
		public TNotifyEvent get_AfterDatabaseDisconnect() { return FBase.get_AfterDatabaseDisconnect(); }
		public void set_AfterDatabaseDisconnect(TNotifyEvent Value) { FBase.set_AfterDatabaseDisconnect(Value); }
		public event TNotifyEvent AfterDatabaseDisconnect { add { set_AfterDatabaseDisconnect(value); } remove { if ((object)get_AfterDatabaseDisconnect() == (object)value) set_AfterDatabaseDisconnect(null); } }
		public TNotifyEvent get_DatabaseFree() { return FBase.get_OnDatabaseFree(); }
		public void set_DatabaseFree(TNotifyEvent Value) { FBase.set_OnDatabaseFree(Value); }
		public event TNotifyEvent DatabaseFree { add { set_DatabaseFree(value); } remove { if ((object)get_DatabaseFree() == (object)value) set_DatabaseFree(null); } }
		public TNotifyEvent get_BeforeTransactionEnd() { return FBase.get_BeforeTransactionEnd(); }
		public void set_BeforeTransactionEnd(TNotifyEvent Value) { FBase.set_BeforeTransactionEnd(Value); }
		public event TNotifyEvent BeforeTransactionEnd { add { set_BeforeTransactionEnd(value); } remove { if ((object)get_BeforeTransactionEnd() == (object)value) set_BeforeTransactionEnd(null); } }
		public TNotifyEvent get_AfterTransactionEnd() { return FBase.get_AfterTransactionEnd(); }
		public void set_AfterTransactionEnd(TNotifyEvent Value) { FBase.set_AfterTransactionEnd(Value); }
		public event TNotifyEvent AfterTransactionEnd { add { set_AfterTransactionEnd(value); } remove { if ((object)get_AfterTransactionEnd() == (object)value) set_AfterTransactionEnd(null); } }
		public TNotifyEvent get_TransactionFree() { return FBase.get_OnTransactionFree(); }
		public void set_TransactionFree(TNotifyEvent Value) { FBase.set_OnTransactionFree(Value); }
		public event TNotifyEvent TransactionFree { add { set_TransactionFree(value); } remove { if ((object)get_TransactionFree() == (object)value) set_TransactionFree(null); } }
		public event TFilterRecordEvent OnFilterRecord { add { set_OnFilterRecord(value); } remove { if ((object)get_OnFilterRecord() == (object)value) set_OnFilterRecord(null); } }

		protected internal void SetDataSource(TDataSource Value)
		{
			if (IsLinkedTo(Value))
				IB.IBError(TIBClientError.ibxeCircularReference, new object[] { null });
			if (FSourceLink == null)
				FSourceLink = new TDataLink();
			FSourceLink.DataSource = Value;
		}

		protected internal override TDataSource GetDataSource()
		{
			return FSourceLink != null ? FSourceLink.DataSource : null;
		}

		public void CheckDatasetClosed()
		{
			if (Active)
				IB.IBError(TIBClientError.ibxeDatasetOpen, new object[] { null });
		}

		public void CheckDatasetOpen()
		{
			if (!Active)
				IB.IBError(TIBClientError.ibxeDatasetClosed, new object[] { null });
		}

		protected internal void ActivateConnection()
		{
			if (Database == null)
				IB.IBError(TIBClientError.ibxeDatabaseNotAssigned, new object[] { null });
			if (Transaction == null)
				IB.IBError(TIBClientError.ibxeTransactionNotAssigned, new object[] { null });
			if (!Database.Connected)
				Database.Open();
		}

		/// <summary>
		/// Starts the transaction when it is not active; true when this call started it.
		/// </summary>
		protected internal bool ActivateTransaction()
		{
			if (Transaction == null)
				IB.IBError(TIBClientError.ibxeTransactionNotAssigned, new object[] { null });
			if (!Transaction.InTransaction)
			{
				Transaction.StartTransaction();
				FDidActivate = true;
				return true;
			}
			return false;
		}

		protected internal void DeactivateTransaction()
		{
			if (Transaction != null && Transaction.InTransaction)
				Transaction.Commit();
			FDidActivate = false;
		}

		protected internal void InternalPrepare()
		{
			ActivateConnection();
			ActivateTransaction();
			FQSelect.SQL.Assign(FSelectSQL == FQSelect.SQL ? FQSelect.SQL : FSelectSQL);
			FQSelect.Prepare();
		}

		protected internal void InternalUnPrepare()
		{
			FQSelect.FreeHandle();
		}

		protected internal void InternalExecQuery()
		{
			FQSelect.ExecQuery();
			FQSelect.Close();
		}

		protected internal void InternalBatchInput(TIBBatchInput InputObject)
		{
			InputObject.Params = FQSelect.Params;
			while (InputObject.ReadParameters())
				FQSelect.ExecQuery();
		}

		protected internal void InternalBatchOutput(TIBBatchOutput OutputObject)
		{
			FQSelect.ExecQuery();
			try
			{
				OutputObject.Columns = FQSelect.Current;
				while (!FQSelect.Eof)
				{
					OutputObject.WriteColumns();
					FQSelect.Next();
				}
			}
			finally
			{
				FQSelect.Close();
			}
		}

		protected virtual void Disconnect()
		{
			Close();
		}

		protected new virtual void InitFieldDefs()
		{
			base.InitFieldDefs();
		}

		/// <summary>
		/// Field definitions from the prepared statement's columns.
		/// </summary>
		protected internal override void InternalInitFieldDefs()
		{
			if (!FQSelect.Prepared)
				InternalPrepare();
			FieldDefs.Clear();
			TIBXSQLDA columns = FQSelect.Current;
			for (int i = 0; i < columns.Count; i++)
			{
				TSQLVAR var = columns[i].Data;
				int size = 0;
				int precision = 0;
				TFieldType type = FieldTypeOf(var, ref size, ref precision);
				string name = columns[i].Name;
				if (name == "")
					name = "F_" + (i + 1).ToString();
				TFieldDef def = FieldDefs.AddFieldDef();
				def.Name = name;
				def.DataType = type;
				def.Size = size;
				if (precision > 0)
					def.Precision = precision;
				def.Required = (var.SqlType & 1) == 0;
				def.FieldNo = i + 1;
			}
		}

		internal static TFieldType FieldTypeOf(TSQLVAR Var, ref int Size, ref int Precision)
		{
			switch (Var.SqlDef)
			{
				case (short)IBHeader.SQL_TEXT:
				case (short)IBHeader.SQL_VARYING:
					Size = Var.SqlLen;
					return TFieldType.ftString;
				case (short)IBHeader.SQL_SHORT:
					if (Var.SqlScale < 0) { Size = -Var.SqlScale; Precision = 4; return TFieldType.ftBCD; }
					return TFieldType.ftSmallint;
				case (short)IBHeader.SQL_LONG:
					if (Var.SqlScale < 0) { Size = -Var.SqlScale; Precision = 9; return TFieldType.ftBCD; }
					return TFieldType.ftInteger;
				case (short)IBHeader.SQL_INT64:
					if (Var.SqlScale < 0) { Size = -Var.SqlScale; Precision = 18; return TFieldType.ftBCD; }
					return TFieldType.ftLargeint;
				case (short)IBHeader.SQL_FLOAT:
				case (short)IBHeader.SQL_DOUBLE:
				case (short)IBHeader.SQL_D_FLOAT:
					return TFieldType.ftFloat;
				case (short)IBHeader.SQL_TIMESTAMP:
					return TFieldType.ftDateTime;
				case (short)IBHeader.SQL_TYPE_DATE:
					return TFieldType.ftDate;
				case (short)IBHeader.SQL_TYPE_TIME:
					return TFieldType.ftTime;
				case (short)IBHeader.SQL_BOOLEAN:
				case 32764:
					return TFieldType.ftBoolean;
				case (short)IBHeader.SQL_BLOB:
					Size = 8;
					return Var.SqlSubtype == 1 ? TFieldType.ftMemo : TFieldType.ftBlob;
				default:
					Size = 8;
					return TFieldType.ftBlob;
			}
		}

		/// <summary>
		/// Runs the select and keeps every row.
		/// </summary>
		protected internal override void InternalOpen()
		{
			ActivateConnection();
			ActivateTransaction();
			if (!FQSelect.Prepared)
				InternalPrepare();
			InternalInitFieldDefs();
			if (FDefaultFields)
				CreateFields();
			BindFields(true);
			FRows.Clear();
			FQSelect.ExecQuery();
			try
			{
				while (!FQSelect.Eof)
				{
					TIBXSQLDA current = FQSelect.Current;
					object[] row = new object[current.Count];
					for (int i = 0; i < row.Length; i++)
						row[i] = current[i].Value;
					FRows.Add(row);
					FQSelect.Next();
				}
			}
			finally
			{
				FQSelect.Close();
			}
			FCurrentRecord = -1;
		}

		protected internal override void InternalClose()
		{
			FRows.Clear();
			FCurrentRecord = -1;
			BindFields(false);
			if (FDefaultFields)
				DestroyFields();
			if (FDidActivate)
				DeactivateTransaction();
		}

		protected internal override bool IsCursorOpen()
		{
			return FQSelect.Prepared && FCurrentRecord >= -1 && State != TDataSetState.dsInactive || FRows.Count > 0;
		}

		protected internal override IntPtr AllocRecordBuffer()
		{
			IntPtr buffer = Marshal.AllocHGlobal(RecordInfoSize);
			Marshal.WriteInt32(buffer, -1);
			Marshal.WriteInt32(buffer, 4, 0);
			return buffer;
		}

		protected internal override void FreeRecordBuffer(ref IntPtr Buffer)
		{
			if (Buffer != IntPtr.Zero)
				Marshal.FreeHGlobal(Buffer);
			Buffer = IntPtr.Zero;
		}

		protected internal override ushort GetRecordSize()
		{
			return RecordInfoSize;
		}

		/// <summary>
		/// This stub never applies Filtered or OnFilterRecord while it moves, so every cached row
		/// is returned, while the library dataset skips rows that the filter rejects.
		/// </summary>
		protected internal override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
		{
			switch (GetMode)
			{
				case TGetMode.gmNext:
					if (FCurrentRecord >= FRows.Count - 1) { FCurrentRecord = FRows.Count; return TGetResult.grEOF; }
					FCurrentRecord++;
					break;
				case TGetMode.gmPrior:
					if (FCurrentRecord <= 0) { FCurrentRecord = -1; return TGetResult.grBOF; }
					FCurrentRecord--;
					break;
				default:
					if (FCurrentRecord < 0 || FCurrentRecord >= FRows.Count)
						return TGetResult.grError;
					break;
			}
			Marshal.WriteInt32(Buffer, FCurrentRecord);
			Marshal.WriteInt32(Buffer, 4, (int)TBookmarkFlag.bfCurrent);
			GetCalcFields(Buffer);
			return TGetResult.grOK;
		}

		protected internal override void InternalFirst() { FCurrentRecord = -1; }
		protected internal override void InternalLast() { FCurrentRecord = FRows.Count; }
		protected internal override void InternalSetToRecord(IntPtr Buffer) { FCurrentRecord = Marshal.ReadInt32(Buffer); }
		protected internal override void InternalGotoBookmark([In] IntPtr Bookmark) { FCurrentRecord = Marshal.ReadInt32(Bookmark); }
		protected internal override void GetBookmarkData(IntPtr Buffer, ref IntPtr Data) { Marshal.WriteInt32(Data, Marshal.ReadInt32(Buffer)); }
		protected internal override void SetBookmarkData(IntPtr Buffer, IntPtr Data) { Marshal.WriteInt32(Buffer, Marshal.ReadInt32(Data)); }
		protected internal override TBookmarkFlag GetBookmarkFlag(IntPtr Buffer) { return (TBookmarkFlag)Marshal.ReadInt32(Buffer, 4); }
		protected internal override void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value) { Marshal.WriteInt32(Buffer, 4, (int)Value); }
		/// <summary>
		/// The pending exception is rethrown to the caller, or EIBError if there is none, while the
		/// library dataset passes it to the application's exception handler.
		/// </summary>
		protected internal override void InternalHandleException() { throw Elrevia.Delphi.Units.System.CurrentException as Exception ?? new EIBError("ibxeUnknownError"); }
		protected internal override int GetRecordCount() { return FRows.Count; }
		protected internal override int GetRecNo() { IntPtr b = ActiveBuffer(); return b == IntPtr.Zero ? 0 : Marshal.ReadInt32(b) + 1; }
		protected internal override void SetRecNo(int Value) { if (Value >= 1 && Value <= FRows.Count) { FCurrentRecord = Value - 1; Resync(new TResyncMode()); } }
		/// <summary>
		/// Always false, so this stub cannot be edited even when CachedUpdates or UpdateObject is
		/// set, while the library dataset can be modified when it is configured with update SQL or
		/// an update object.
		/// </summary>
		protected internal override bool GetCanModify() { return false; }

		protected internal override void InternalRefresh()
		{
			FQSelect.Close();
			InternalOpen();
		}

		private object CurrentValue(TField Field)
		{
			IntPtr buffer = ActiveBuffer();
			if (buffer == IntPtr.Zero || Field.FieldNo < 1)
				return null;
			int index = Marshal.ReadInt32(buffer);
			if (index < 0 || index >= FRows.Count)
				return null;
			object[] row = FRows[index];
			return Field.FieldNo <= row.Length ? row[Field.FieldNo - 1] : null;
		}

		/// <summary>
		/// Writes the cached value in the native layout of the field type: strings as ANSI
		/// with a zero byte, dates as day counts, times as milliseconds, date-times as
		/// milliseconds, BCD as a Currency.
		/// </summary>
		public override bool GetFieldData(TField Field, IntPtr Buffer)
		{
			object value = CurrentValue(Field);
			if (value == null)
				return false;
			if (Buffer == IntPtr.Zero)
				return true;
			switch (Field.DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftWideString:
					{
						byte[] bytes = Encoding.Default.GetBytes(Convert.ToString(value));
						int length = global::System.Math.Min(bytes.Length, global::System.Math.Max(Field.DataSize - 1, 0));
						Marshal.Copy(bytes, 0, Buffer, length);
						Marshal.WriteByte(Buffer, length, 0);
						break;
					}
				case TFieldType.ftSmallint:
				case TFieldType.ftWord:
					Marshal.WriteInt16(Buffer, Convert.ToInt16(value));
					break;
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc:
					Marshal.WriteInt32(Buffer, Convert.ToInt32(value));
					break;
				case TFieldType.ftLargeint:
					Marshal.WriteInt64(Buffer, Convert.ToInt64(value));
					break;
				case TFieldType.ftFloat:
				case TFieldType.ftCurrency:
					Marshal.WriteInt64(Buffer, BitConverter.DoubleToInt64Bits(Convert.ToDouble(value)));
					break;
				case TFieldType.ftBCD:
					Marshal.WriteInt64(Buffer, (long)global::System.Math.Round(Convert.ToDecimal(value) * 10000m));
					break;
				case TFieldType.ftBoolean:
					Marshal.WriteInt16(Buffer, Convert.ToBoolean(value) ? (short)-1 : (short)0);
					break;
				case TFieldType.ftDate:
					Marshal.WriteInt32(Buffer, SysUtils.DateTimeToTimeStamp((TDateTime)value).Date);
					break;
				case TFieldType.ftTime:
					Marshal.WriteInt32(Buffer, SysUtils.DateTimeToTimeStamp((TDateTime)value).Time);
					break;
				case TFieldType.ftDateTime:
					Marshal.WriteInt64(Buffer, BitConverter.DoubleToInt64Bits(SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp((TDateTime)value))));
					break;
				default:
					return true;
			}
			return true;
		}

		/// <summary>
		/// BCD values are kept as a Currency in both layouts.
		/// </summary>
		protected internal override void DataConvert(TField Field, IntPtr Source, IntPtr Dest, bool ToNative)
		{
			if (Field.DataType == TFieldType.ftBCD)
				Marshal.WriteInt64(Dest, Marshal.ReadInt64(Source));
			else
				base.DataConvert(Field, Source, Dest, ToNative);
		}

		public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
		{
			TMemoryStream stream = new TMemoryStream();
			object value = CurrentValue(Field);
			byte[] bytes = value as byte[] ?? (value != null ? Encoding.Default.GetBytes(Convert.ToString(value)) : new byte[0]);
			if (bytes.Length > 0)
				stream.WriteBuffer(bytes, bytes.Length);
			stream.Position = 0;
			return stream;
		}

		public override int GetBlobFieldData(int FieldNo, ref byte[] Buffer)
		{
			TField field = FieldByNumber(FieldNo);
			object value = field != null ? CurrentValue(field) : null;
			Buffer = value as byte[] ?? (value != null ? Encoding.Default.GetBytes(Convert.ToString(value)) : new byte[0]);
			return Buffer.Length;
		}

		protected internal override string PSGetTableName()
		{
			return base.PSGetTableName();
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ComponentFactory : TDataSet.DataSetFactory
		{
			public static ComponentFactory Instance;

			public ComponentFactory()
			{
				FInstanceTypeHandle = typeof(TIBCustomDataSet).TypeHandle;
				FClassParent = TDataSet.DataSetFactory.Instance;
			}

			static ComponentFactory()
			{
				Instance = new TIBCustomDataSet.ComponentFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCustomDataSet).TypeHandle);
			}

			public virtual object CreateComponent(Component AOwner)
			{
				return new TIBCustomDataSet(AOwner);
			}

			public override object CreateInstance(Component AOwner)
			{
				return CreateComponent(AOwner);
			}
		}
	}

	/// <summary>
	/// All rows of one table (select * from TableName); IndexDefs are read from the system
	/// tables.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBTable")]
	public class TIBTable : TIBCustomDataSet
	{
		internal string FTableName = "";
		internal TIndexDefs FIndexDefs;

		public TIBTable(Component AOwner) : base(AOwner)
		{
			FIndexDefs = new TIndexDefs(this);
		}

		public string TableName
		{
			get { return FTableName; }
			set { CheckDatasetClosed(); FTableName = value ?? ""; FQSelect.SQL.Text = "select * from " + FTableName; }
		}

		public TIndexDefs IndexDefs { get { return FIndexDefs; } }

		/// <summary>
		/// Reads the indexes of the table (name, fields, primary/unique/descending).
		/// </summary>
		protected internal override void UpdateIndexDefs()
		{
			ActivateConnection();
			bool started = ActivateTransaction();
			TIBSQL query = new TIBSQL(null);
			try
			{
				query.Database = Database;
				query.Transaction = Transaction;
				query.SQL.Text = "select i.rdb$index_name, s.rdb$field_name, i.rdb$unique_flag, i.rdb$index_type, c.rdb$constraint_type from rdb$indices i join rdb$index_segments s on s.rdb$index_name = i.rdb$index_name left join rdb$relation_constraints c on c.rdb$index_name = i.rdb$index_name where i.rdb$relation_name = :TableName order by i.rdb$index_name, s.rdb$field_position";
				query.Params[0].AsString = FTableName;
				query.ExecQuery();
				FIndexDefs.Clear();
				TIndexDef def = null;
				string last = null;
				while (!query.Eof)
				{
					string name = SysUtils.TrimRight(query.Current[0].AsString);
					string field = SysUtils.TrimRight(query.Current[1].AsString);
					if (name != last)
					{
						TIndexOptions options = new TIndexOptions();
						if (query.Current[2].AsShort == 1)
							options |= TIndexOptions.ixUnique;
						if (query.Current[3].AsShort == 1)
							options |= TIndexOptions.ixDescending;
						if (SysUtils.TrimRight(query.Current[4].AsString) == "PRIMARY KEY")
							options |= TIndexOptions.ixPrimary | TIndexOptions.ixUnique;
						def = FIndexDefs.AddIndexDef();
						def.Name = name;
						def.Fields = field;
						def.Options = options;
						last = name;
					}
					else
						def.Fields = def.Fields + ";" + field;
					query.Next();
				}
				query.Close();
			}
			finally
			{
				query.Free();
				if (started)
					DeactivateTransaction();
			}
		}

		public void GetIndexNames(TStrings List)
		{
			FIndexDefs.Update();
			List.BeginUpdate();
			try
			{
				List.Clear();
				for (int i = 0; i < FIndexDefs.Count; i++)
					List.Add(FIndexDefs[i].Name);
			}
			finally
			{
				List.EndUpdate();
			}
		}

		protected internal override string PSGetTableName()
		{
			return FTableName;
		}
	}

	/// <summary>
	/// Receiver of traced SQL activity; TraceFlags selects the categories passed to OnSQL.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBSQLMonitor")]
	public class TIBCustomSQLMonitor : Component
	{
		internal TSQLEvent FOnSQL;
		internal TTraceFlags FTraceFlags = TTraceFlags.tfQPrepare | TTraceFlags.tfQExecute | TTraceFlags.tfQFetch | TTraceFlags.tfError | TTraceFlags.tfStmt | TTraceFlags.tfConnect | TTraceFlags.tfTransact | TTraceFlags.tfBlob | TTraceFlags.tfService | TTraceFlags.tfMisc;
		internal bool FEnabled = true;

		public TIBCustomSQLMonitor(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}

		public TSQLEvent get_OnSQL() { return FOnSQL; }
		public void set_OnSQL(TSQLEvent Value) { FOnSQL = Value; }
		/// <summary>
		/// OnSQL, TraceFlags and Enabled are only stored, and nothing in this stub ever raises
		/// OnSQL, while the library monitor receives the traced SQL activity of the categories
		/// selected in TraceFlags.
		/// </summary>
		public event TSQLEvent OnSQL { add { set_OnSQL(value); } remove { if ((object)get_OnSQL() == (object)value) set_OnSQL(null); } }
		public TTraceFlags TraceFlags { get { return FTraceFlags; } set { FTraceFlags = value; } }
		public bool Enabled { get { return FEnabled; } set { FEnabled = value; } }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TClassHack : ClassReference
		{
			public static TClassHack FClass = new TClassHack();

			public TClassHack()
			{
				FInstanceTypeHandle = typeof(TIBCustomSQLMonitor).TypeHandle;
			}

			public virtual object CreateInstance(Component AOwner)
			{
				return new TIBCustomSQLMonitor(AOwner);
			}
		}
	}
}
