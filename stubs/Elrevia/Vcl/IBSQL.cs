// Stand-in for the runtime library's IBSQL unit (statements and their descriptor areas), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// One column or parameter of a statement. Output values are decoded from the native data;
	/// parameter values are kept as managed values and encoded into the native area by
	/// TIBXSQLDA.Encode before execution.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public class TIBXSQLVAR
	{
		internal const int IBDateDelta = 15018;
		internal TSQLVAR FXSQLVAR;
		internal TIBSQL FSQL;
		internal object FValue;
		internal bool FIsNull = true;

		internal TIBXSQLVAR(TIBSQL Query, TSQLVAR Var)
		{
			FSQL = Query;
			FXSQLVAR = Var;
		}

		public TSQLVAR Data { get { return FXSQLVAR; } }
		public string Name { get { return FXSQLVAR.AliasName != "" ? FXSQLVAR.AliasName : FXSQLVAR.SqlName; } }
		public short SQLType { get { return FXSQLVAR.SqlDef; } }

		public bool IsNull
		{
			get
			{
				if (FSQL.IsInput(this))
					return FIsNull;
				IntPtr ind = FXSQLVAR.SqlInd;
				return (FXSQLVAR.SqlType & 1) == 1 && ind != IntPtr.Zero && Marshal.ReadInt16(ind) == -1;
			}
			set
			{
				FIsNull = value;
				if (value)
					FValue = null;
			}
		}

		/// <summary>
		/// Only this one variable takes the value, whereas the library also assigns it to every
		/// other parameter of the same name.
		/// </summary>
		private void Assign(object Value)
		{
			FValue = Value;
			FIsNull = Value == null;
		}

		public string AsString { get { object v = Value; return v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture); } set { Assign(value); } }
		public short AsShort { get { return Convert.ToInt16(Value ?? 0); } set { Assign(value); } }
		public int AsLong { get { return Convert.ToInt32(Value ?? 0); } set { Assign(value); } }
		public long AsInt64 { get { return Convert.ToInt64(Value ?? 0); } set { Assign(value); } }
		public double AsDouble { get { return Convert.ToDouble(Value ?? 0.0); } set { Assign(value); } }
		public Currency AsCurrency { get { return (Currency)Convert.ToDecimal(Value ?? 0m); } set { Assign((decimal)value); } }
		public TBcd AsBcd { get { return TBcd.Parse(Convert.ToString(Value ?? 0m, CultureInfo.InvariantCulture)); } set { Assign(decimal.Parse(value.ToString(), CultureInfo.InvariantCulture)); } }
		public TDateTime AsDate { get { return (TDateTime)Convert.ToDouble(Value ?? 0.0); } set { Assign((TDateTime)global::System.Math.Truncate((double)value)); } }
		public TDateTime AsTime { get { return (TDateTime)Convert.ToDouble(Value ?? 0.0); } set { Assign((TDateTime)((double)value - global::System.Math.Truncate((double)value))); } }
		public TDateTime AsDateTime { get { return (TDateTime)Convert.ToDouble(Value ?? 0.0); } set { Assign(value); } }

		/// <summary>
		/// Sets the parameter from a native buffer of the parameter's declared length.
		/// </summary>
		public IntPtr AsIntPtr
		{
			set
			{
				byte[] bytes = new byte[global::System.Math.Max((int)FXSQLVAR.SqlLen, 0)];
				if (value != IntPtr.Zero)
					Marshal.Copy(value, bytes, 0, bytes.Length);
				Assign(bytes);
			}
		}

		/// <summary>
		/// The value as a managed object: string, short, int, long, double, decimal (scaled
		/// numbers), TDateTime, bool or byte[] (blobs); null when the value is NULL.
		/// </summary>
		public object Value
		{
			get
			{
				if (FSQL.IsInput(this))
					return FIsNull ? null : FValue;
				if (IsNull)
					return null;
				return Decode();
			}
		}

		private object Decode()
		{
			IntPtr data = FXSQLVAR.SqlData;
			int scale = FXSQLVAR.SqlScale;
			switch (SQLType)
			{
				case (short)IBHeader.SQL_TEXT:
					{
						byte[] bytes = new byte[FXSQLVAR.SqlLen];
						Marshal.Copy(data, bytes, 0, bytes.Length);
						return FSQL.Encoding.GetString(bytes);
					}
				case (short)IBHeader.SQL_VARYING:
					{
						byte[] bytes = new byte[Marshal.ReadInt16(data)];
						Marshal.Copy(data + 2, bytes, 0, bytes.Length);
						return FSQL.Encoding.GetString(bytes);
					}
				case (short)IBHeader.SQL_SHORT:
					return Scaled(Marshal.ReadInt16(data), scale, Marshal.ReadInt16(data));
				case (short)IBHeader.SQL_LONG:
					return Scaled(Marshal.ReadInt32(data), scale, Marshal.ReadInt32(data));
				case (short)IBHeader.SQL_INT64:
					return Scaled(Marshal.ReadInt64(data), scale, Marshal.ReadInt64(data));
				case (short)IBHeader.SQL_FLOAT:
					{
						byte[] bytes = new byte[4];
						Marshal.Copy(data, bytes, 0, 4);
						return (double)BitConverter.ToSingle(bytes, 0);
					}
				case (short)IBHeader.SQL_DOUBLE:
				case (short)IBHeader.SQL_D_FLOAT:
					return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(data));
				case (short)IBHeader.SQL_TYPE_DATE:
					return (TDateTime)(Marshal.ReadInt32(data) - IBDateDelta);
				case (short)IBHeader.SQL_TYPE_TIME:
					return (TDateTime)((uint)Marshal.ReadInt32(data) / 864000000.0);
				case (short)IBHeader.SQL_TIMESTAMP:
					return (TDateTime)(Marshal.ReadInt32(data) - IBDateDelta + (uint)Marshal.ReadInt32(data, 4) / 864000000.0);
				case (short)IBHeader.SQL_BOOLEAN:
				case 32764:
					return Marshal.ReadByte(data) != 0;
				case (short)IBHeader.SQL_BLOB:
					return FSQL.ReadBlob(data);
				default:
					return null;
			}
		}

		private static object Scaled(long Raw, int Scale, object Plain)
		{
			if (Scale >= 0)
				return Plain;
			decimal value = Raw;
			for (int i = 0; i < -Scale; i++)
				value /= 10m;
			return value;
		}

		/// <summary>
		/// Writes the parameter's managed value into the native area described by the server.
		/// </summary>
		internal void Encode()
		{
			short type = SQLType;
			FXSQLVAR.SqlType = (short)(type | 1);
			FXSQLVAR.SetIndSize(0, 2);
			Marshal.WriteInt16(FXSQLVAR.SqlInd, (short)(FIsNull ? -1 : 0));
			if (FIsNull)
			{
				FXSQLVAR.SetDataSize(0, global::System.Math.Max((int)FXSQLVAR.SqlLen, 8) + 2);
				return;
			}
			object value = FValue;
			int scale = FXSQLVAR.SqlScale;
			switch (type)
			{
				case (short)IBHeader.SQL_TEXT:
				case (short)IBHeader.SQL_VARYING:
					{
						byte[] bytes = value is byte[] ? (byte[])value : FSQL.Encoding.GetBytes(ToText(value));
						FXSQLVAR.SqlType = (short)(IBHeader.SQL_TEXT | 1);
						FXSQLVAR.SqlLen = (short)bytes.Length;
						FXSQLVAR.SetDataSize(0, bytes.Length + 1);
						Marshal.Copy(bytes, 0, FXSQLVAR.SqlData, bytes.Length);
						break;
					}
				case (short)IBHeader.SQL_SHORT:
					FXSQLVAR.SetDataSize(0, 2);
					Marshal.WriteInt16(FXSQLVAR.SqlData, (short)Unscale(value, scale));
					break;
				case (short)IBHeader.SQL_LONG:
					FXSQLVAR.SetDataSize(0, 4);
					Marshal.WriteInt32(FXSQLVAR.SqlData, (int)Unscale(value, scale));
					break;
				case (short)IBHeader.SQL_INT64:
					FXSQLVAR.SetDataSize(0, 8);
					Marshal.WriteInt64(FXSQLVAR.SqlData, Unscale(value, scale));
					break;
				case (short)IBHeader.SQL_FLOAT:
					FXSQLVAR.SetDataSize(0, 4);
					Marshal.Copy(BitConverter.GetBytes((float)ToDouble(value)), 0, FXSQLVAR.SqlData, 4);
					break;
				case (short)IBHeader.SQL_DOUBLE:
				case (short)IBHeader.SQL_D_FLOAT:
					FXSQLVAR.SetDataSize(0, 8);
					Marshal.WriteInt64(FXSQLVAR.SqlData, BitConverter.DoubleToInt64Bits(ToDouble(value)));
					break;
				case (short)IBHeader.SQL_TYPE_DATE:
					FXSQLVAR.SetDataSize(0, 4);
					Marshal.WriteInt32(FXSQLVAR.SqlData, (int)global::System.Math.Truncate(ToDouble(value)) + IBDateDelta);
					break;
				case (short)IBHeader.SQL_TYPE_TIME:
					{
						double d = ToDouble(value);
						FXSQLVAR.SetDataSize(0, 4);
						Marshal.WriteInt32(FXSQLVAR.SqlData, (int)global::System.Math.Round((d - global::System.Math.Truncate(d)) * 864000000.0));
						break;
					}
				case (short)IBHeader.SQL_TIMESTAMP:
					{
						double d = ToDouble(value);
						FXSQLVAR.SetDataSize(0, 8);
						Marshal.WriteInt32(FXSQLVAR.SqlData, (int)global::System.Math.Floor(d) + IBDateDelta);
						Marshal.WriteInt32(FXSQLVAR.SqlData, 4, (int)global::System.Math.Round((d - global::System.Math.Floor(d)) * 864000000.0));
						break;
					}
				case (short)IBHeader.SQL_BOOLEAN:
				case 32764:
					FXSQLVAR.SetDataSize(0, 1);
					Marshal.WriteByte(FXSQLVAR.SqlData, Convert.ToBoolean(value) ? (byte)1 : (byte)0);
					break;
				case (short)IBHeader.SQL_BLOB:
					FXSQLVAR.SetDataSize(0, 8);
					FSQL.WriteBlob(FXSQLVAR.SqlData, value is byte[] ? (byte[])value : FSQL.Encoding.GetBytes(ToText(value)));
					break;
				default:
					IB.IBError(TIBClientError.ibxeNotSupported, new object[] { null });
					break;
			}
		}

		private static string ToText(object Value)
		{
			if (Value is TDateTime)
				return SysUtils.DateTimeToStr((TDateTime)Value);
			return Convert.ToString(Value, CultureInfo.InvariantCulture);
		}

		private static double ToDouble(object Value)
		{
			if (Value is TDateTime)
				return (double)(TDateTime)Value;
			if (Value is string)
				return double.Parse((string)Value, CultureInfo.InvariantCulture);
			return Convert.ToDouble(Value, CultureInfo.InvariantCulture);
		}

		private static long Unscale(object Value, int Scale)
		{
			decimal value = Value is string ? decimal.Parse((string)Value, CultureInfo.InvariantCulture) : Convert.ToDecimal(Value, CultureInfo.InvariantCulture);
			for (int i = 0; i < -Scale; i++)
				value *= 10m;
			return (long)global::System.Math.Round(value, MidpointRounding.AwayFromZero);
		}
	}

	/// <summary>
	/// A version-1 descriptor area in native memory and its columns.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public class TIBXSQLDA
	{
		internal TIBSQL FSQL;
		internal IntPtr FXSQLDA;
		internal readonly List<TIBXSQLVAR> FVars = new List<TIBXSQLVAR>();
		internal static readonly int HeaderSize = (int)Marshal.OffsetOf(typeof(TXSQLDA_V1), "sqlvar");
		internal static readonly int VarSize = Marshal.SizeOf(typeof(TXSQLVAR_V1));

		internal TIBXSQLDA(TIBSQL Query)
		{
			FSQL = Query;
		}

		public int Count { get { return FVars.Count; } }
		public IntPtr AsXSQLDA { get { return FVars.Count > 0 ? FXSQLDA : IntPtr.Zero; } }
		public TIBXSQLVAR this[int Idx] { get { if (Idx < 0 || Idx >= FVars.Count) IB.IBError(TIBClientError.ibxeXSQLDAIndexOutOfRange, new object[] { null }); return FVars[Idx]; } }

		public TIBXSQLVAR ByName(string Idx)
		{
			foreach (TIBXSQLVAR v in FVars)
				if (SysUtils.SameText(v.Name, Idx))
					return v;
			IB.IBError(TIBClientError.ibxeXSQLDANameDoesNotExist, new object[] { Idx });
			return null;
		}

		/// <summary>
		/// Sizes the area for Count columns; the server fills it on describe.
		/// </summary>
		internal void Allocate(int Count)
		{
			Release();
			int n = global::System.Math.Max(Count, 1);
			int size = HeaderSize + n * VarSize;
			FXSQLDA = Marshal.AllocHGlobal(size);
			for (int i = 0; i < size; i++)
				Marshal.WriteByte(FXSQLDA, i, 0);
			Marshal.WriteInt16(FXSQLDA, 0, IBHeader.SQLDA_VERSION1);
			Marshal.WriteInt16(FXSQLDA, (int)Marshal.OffsetOf(typeof(TXSQLDA_V1), "sqln"), (short)n);
		}

		internal short Described { get { return FXSQLDA == IntPtr.Zero ? (short)0 : Marshal.ReadInt16(FXSQLDA, (int)Marshal.OffsetOf(typeof(TXSQLDA_V1), "sqld")); } }
		internal short Allocated { get { return FXSQLDA == IntPtr.Zero ? (short)0 : Marshal.ReadInt16(FXSQLDA, (int)Marshal.OffsetOf(typeof(TXSQLDA_V1), "sqln")); } }

		/// <summary>
		/// Creates the column objects after describe; output columns get data and null buffers.
		/// </summary>
		internal void Bind(bool Output)
		{
			FVars.Clear();
			for (int i = 0; i < Described; i++)
			{
				TSQLVAR_V1 var = new TSQLVAR_V1();
				var.XSqlVar = FXSQLDA + HeaderSize + i * VarSize;
				if (Output)
				{
					int size = var.SqlDef == (short)IBHeader.SQL_VARYING ? var.SqlLen + 2 : global::System.Math.Max((int)var.SqlLen, 8);
					var.SqlData = Marshal.AllocHGlobal(size);
					var.SqlInd = Marshal.AllocHGlobal(2);
				}
				FVars.Add(new TIBXSQLVAR(FSQL, var));
			}
		}

		internal void Release()
		{
			foreach (TIBXSQLVAR v in FVars)
			{
				if (v.FXSQLVAR.SqlData != IntPtr.Zero)
					Marshal.FreeHGlobal(v.FXSQLVAR.SqlData);
				if (v.FXSQLVAR.SqlInd != IntPtr.Zero)
					Marshal.FreeHGlobal(v.FXSQLVAR.SqlInd);
			}
			FVars.Clear();
			if (FXSQLDA != IntPtr.Zero)
				Marshal.FreeHGlobal(FXSQLDA);
			FXSQLDA = IntPtr.Zero;
		}
	}

	/// <summary>
	/// A statement on a database within a transaction: Prepare, ExecQuery, then Next/Eof and
	/// Current/Fields for the rows of a select.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public class TIBSQL : Component
	{
		internal TIBBase FBase;
		internal TStrings FSQL;
		internal IntPtr FHandle;
		internal bool FPrepared;
		internal bool FOpen;
		internal bool FEOF = true;
		internal bool FBOF;
		internal bool FGenerateParamNames;
		internal bool FParamCheck = true;
		internal int FRecordCount;
		internal TIBSQLTypes FSQLType;
		internal TIBXSQLDA FSQLParams;
		internal TIBXSQLDA FSQLRecord;
		internal IGDSLibrary FGDSLibrary;
		protected internal bool Disposed_;

		public TIBSQL(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FGDSLibrary = IBIntf.GetGDSLibrary();
			FBase = new TIBBase(this);
			FSQL = new TStringList();
			((TStringList)FSQL).OnChange = SQLChanging;
			FHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
			FSQLParams = new TIBXSQLDA(this);
			FSQLRecord = new TIBXSQLDA(this);
		}

		static TIBSQL()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IBSQL).TypeHandle);
		}

		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				try
				{
					FreeHandle();
				}
				catch (EIBError)
				{
				}
				FSQLParams.Release();
				FSQLRecord.Release();
				FBase.Dispose();
				FSQL.Free();
				TComponentHelper.Destroying(this);
				base.Dispose();
				Marshal.FreeHGlobal(FHandle);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !Disposed_)
				Dispose();
			else
				base.Dispose(disposing);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public TIBDatabase Database { get { return FBase.Database; } set { if (FOpen) IB.IBError(TIBClientError.ibxeUpdateWrongDB, new object[] { null }); FreeHandle(); FBase.Database = value; } }
		public TIBTransaction Transaction { get { return FBase.Transaction; } set { if (FOpen) IB.IBError(TIBClientError.ibxeUpdateWrongTR, new object[] { null }); FreeHandle(); FBase.Transaction = value; } }
		public TStrings SQL { get { return FSQL; } set { FSQL.Assign(value); } }
		public IntPtr Handle { get { return FHandle; } }
		public bool Prepared { get { return FPrepared; } }
		public bool Open { get { return FOpen; } }
		public bool Eof { get { return FEOF; } }
		public bool Bof { get { return FBOF; } }
		/// <summary>
		/// The value is only stored and no code here reads it, whereas the library uses it to
		/// generate names for unnamed parameters.
		/// </summary>
		public bool GenerateParamNames { get { return FGenerateParamNames; } set { FGenerateParamNames = value; } }
		public bool ParamCheck { get { return FParamCheck; } set { FParamCheck = value; } }
		public int RecordCount { get { return FRecordCount; } }
		public TIBSQLTypes SQLType { get { return FSQLType; } }
		public TIBXSQLDA Params { get { if (!FPrepared) Prepare(); return FSQLParams; } }
		public TIBXSQLDA Current { get { return FSQLRecord; } }
		public TIBXSQLDA Fields { get { return FSQLRecord; } }
		public TIBXSQLVAR FieldByName(string FieldName) { return FSQLRecord.ByName(FieldName); }
		public TIBXSQLVAR ParamByName(string Idx) { return Params.ByName(Idx); }

		internal Encoding Encoding { get { return Database != null && SysUtils.SameText(Database.Params.get_Values("lc_ctype"), "UTF8") ? Encoding.UTF8 : Encoding.Default; } }
		internal bool IsInput(TIBXSQLVAR Var) { return FSQLParams.FVars.Contains(Var); }
		internal ushort Dialect { get { return (ushort)(Database != null ? Database.SQLDialect : 3); } }

		private void SQLChanging(object Sender)
		{
			if (FOpen)
				Close();
			FreeHandle();
		}

		/// <summary>
		/// Text sent to the server: named parameters (:name) become '?' markers.
		/// </summary>
		internal string ProcessedSQL()
		{
			if (!FParamCheck)
				return FSQL.Text;
			TParams names = new TParams((MarshalByRefObject)null);
			try
			{
				return names.ParseSQL(FSQL.Text, true);
			}
			finally
			{
				// The names parsed from the text are freed with the TParams. Parameters therefore
				// keep only the names the server describes, and ParamByName looks those up; the
				// library names each parameter after its :name in the text.
				names.Free();
			}
		}

		/// <summary>
		/// Allocates and prepares the statement, then describes its columns and parameters.
		/// </summary>
		public void Prepare()
		{
			if (FPrepared)
				return;
			FBase.CheckDatabase();
			FBase.CheckTransaction();
			string text = ProcessedSQL();
			if (SysUtils.Trim(text) == "")
				IB.IBError(TIBClientError.ibxeEmptyQuery, new object[] { null });
			FBase.Call(FGDSLibrary.isc_dsql_alloc_statement2(IB.StatusVector(), FBase.DBHandle, FHandle), true);
			byte[] bytes = Encoding.GetBytes(text);
			IntPtr statement = Marshal.AllocHGlobal(bytes.Length + 1);
			try
			{
				Marshal.Copy(bytes, 0, statement, bytes.Length);
				Marshal.WriteByte(statement, bytes.Length, 0);
				FSQLRecord.Allocate(1);
				FBase.Call(FGDSLibrary.isc_dsql_prepare(IB.StatusVector(), FBase.TRHandle, FHandle, 0, statement, Dialect, FSQLRecord.FXSQLDA), true);
			}
			finally
			{
				Marshal.FreeHGlobal(statement);
			}
			FSQLType = GetStatementType();
			if (FSQLRecord.Described > FSQLRecord.Allocated)
			{
				int count = FSQLRecord.Described;
				FSQLRecord.Allocate(count);
				FBase.Call(FGDSLibrary.isc_dsql_describe(IB.StatusVector(), FHandle, Dialect, FSQLRecord.FXSQLDA), true);
			}
			FSQLRecord.Bind(true);
			FSQLParams.Allocate(1);
			FBase.Call(FGDSLibrary.isc_dsql_describe_bind(IB.StatusVector(), FHandle, Dialect, FSQLParams.FXSQLDA), true);
			if (FSQLParams.Described > FSQLParams.Allocated)
			{
				int count = FSQLParams.Described;
				FSQLParams.Allocate(count);
				FBase.Call(FGDSLibrary.isc_dsql_describe_bind(IB.StatusVector(), FHandle, Dialect, FSQLParams.FXSQLDA), true);
			}
			FSQLParams.Bind(false);
			FPrepared = true;
		}

		private TIBSQLTypes GetStatementType()
		{
			IntPtr items = Marshal.AllocHGlobal(1);
			IntPtr result = Marshal.AllocHGlobal(8);
			try
			{
				Marshal.WriteByte(items, IBHeader.isc_info_sql_stmt_type);
				FBase.Call(FGDSLibrary.isc_dsql_sql_info(IB.StatusVector(), FHandle, 1, items, 8, result), true);
				if (Marshal.ReadByte(result) != IBHeader.isc_info_sql_stmt_type)
					return TIBSQLTypes.SQLUnknown;
				short length = (short)FGDSLibrary.isc_vax_integer(result + 1, 2);
				int type = FGDSLibrary.isc_vax_integer(result + 3, length);
				return type >= 0 && type <= (int)TIBSQLTypes.SQLSetGenerator ? (TIBSQLTypes)type : TIBSQLTypes.SQLUnknown;
			}
			finally
			{
				Marshal.FreeHGlobal(result);
				Marshal.FreeHGlobal(items);
			}
		}

		/// <summary>
		/// Number of rows the last insert, update or delete touched.
		/// </summary>
		public int RowsAffected
		{
			get
			{
				if (!FPrepared)
					return -1;
				IntPtr items = Marshal.AllocHGlobal(1);
				IntPtr result = Marshal.AllocHGlobal(64);
				try
				{
					Marshal.WriteByte(items, IBHeader.isc_info_sql_records);
					if (FGDSLibrary.isc_dsql_sql_info(IB.StatusVector(), FHandle, 1, items, 64, result) > 0 || Marshal.ReadByte(result) != IBHeader.isc_info_sql_records)
						return -1;
					int count = 0;
					int i = 3;
					while (i < 64)
					{
						byte item = Marshal.ReadByte(result, i);
						if (item == IBHeader.isc_info_end)
							break;
						short length = (short)FGDSLibrary.isc_vax_integer(result + i + 1, 2);
						int value = FGDSLibrary.isc_vax_integer(result + i + 3, length);
						if ((item == IBHeader.isc_info_req_insert_count && FSQLType == TIBSQLTypes.SQLInsert) || (item == IBHeader.isc_info_req_update_count && FSQLType == TIBSQLTypes.SQLUpdate) || (item == IBHeader.isc_info_req_delete_count && FSQLType == TIBSQLTypes.SQLDelete) || (item == IBHeader.isc_info_req_select_count && FSQLType == TIBSQLTypes.SQLSelect))
							count += value;
						i += 3 + length;
					}
					return count;
				}
				finally
				{
					Marshal.FreeHGlobal(result);
					Marshal.FreeHGlobal(items);
				}
			}
		}

		/// <summary>
		/// Executes the statement; a select opens its cursor and fetches the first row.
		/// </summary>
		public void ExecQuery()
		{
			// An open statement is closed and executed again here, whereas the library raises an
			// error when ExecQuery is called while the statement is open.
			if (FOpen)
				Close();
			Prepare();
			foreach (TIBXSQLVAR param in FSQLParams.FVars)
				param.Encode();
			if (FSQLType == TIBSQLTypes.SQLSelect || FSQLType == TIBSQLTypes.SQLSelectForUpdate)
			{
				FBase.Call(FGDSLibrary.isc_dsql_execute(IB.StatusVector(), FBase.TRHandle, FHandle, Dialect, FSQLParams.AsXSQLDA), true);
				FOpen = true;
				FBOF = true;
				FEOF = false;
				FRecordCount = 0;
				Next();
			}
			else if (FSQLType == TIBSQLTypes.SQLExecProcedure && FSQLRecord.Count > 0)
				FBase.Call(FGDSLibrary.isc_dsql_execute2(IB.StatusVector(), FBase.TRHandle, FHandle, Dialect, FSQLParams.AsXSQLDA, FSQLRecord.AsXSQLDA), true);
			else
				FBase.Call(FGDSLibrary.isc_dsql_execute(IB.StatusVector(), FBase.TRHandle, FHandle, Dialect, FSQLParams.AsXSQLDA), true);
		}

		/// <summary>
		/// Fetches the next row into Current; Eof is set when there is none.
		/// </summary>
		public TIBXSQLDA Next()
		{
			if (!FOpen || FEOF)
				return null;
			int status = FGDSLibrary.isc_dsql_fetch(IB.StatusVector(), FHandle, Dialect, FSQLRecord.AsXSQLDA);
			if (status == 100)
			{
				FEOF = true;
				return null;
			}
			if (status > 0)
				IB.IBDataBaseError();
			if (FRecordCount > 0)
				FBOF = false;
			FRecordCount++;
			return FSQLRecord;
		}

		public void Close()
		{
			if (FOpen && Marshal.ReadIntPtr(FHandle) != IntPtr.Zero)
				FGDSLibrary.isc_dsql_free_statement(IB.StatusVector(), FHandle, IBHeader.DSQL_close);
			FOpen = false;
			FEOF = true;
		}

		public void FreeHandle()
		{
			Close();
			if (Marshal.ReadIntPtr(FHandle) != IntPtr.Zero)
				FGDSLibrary.isc_dsql_free_statement(IB.StatusVector(), FHandle, IBHeader.DSQL_drop);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
			FSQLParams.Release();
			FSQLRecord.Release();
			FPrepared = false;
		}

		public void Unprepare()
		{
			FreeHandle();
		}

		/// <summary>
		/// Reads the blob whose id is at IdData.
		/// </summary>
		internal byte[] ReadBlob(IntPtr IdData)
		{
			TIBBlobStream stream = new TIBBlobStream();
			try
			{
				stream.Database = Database;
				stream.Transaction = Transaction;
				stream.Mode = TBlobStreamMode.bmRead;
				stream.DBBlobID = (TGDS_QUAD)Marshal.PtrToStructure(IdData, typeof(TGDS_QUAD));
				byte[] bytes = new byte[stream.Size];
				if (bytes.Length > 0)
					stream.ReadBuffer(bytes, bytes.Length);
				return bytes;
			}
			finally
			{
				stream.Free();
			}
		}

		/// <summary>
		/// Creates a blob with Bytes and writes its id to IdData.
		/// </summary>
		internal void WriteBlob(IntPtr IdData, byte[] Bytes)
		{
			TIBBlobStream stream = new TIBBlobStream();
			try
			{
				stream.Database = Database;
				stream.Transaction = Transaction;
				stream.Mode = TBlobStreamMode.bmWrite;
				if (Bytes.Length > 0)
					stream.WriteBuffer(Bytes, Bytes.Length);
				else
					stream.Truncate();
				stream.FinalizeBlob();
				Marshal.StructureToPtr(stream.DBBlobID, IdData, false);
			}
			finally
			{
				stream.Free();
			}
		}
	}
}
