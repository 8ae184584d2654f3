/*
 * Builds a SQL Server dump script of INSERT statements, either for tables (the selected list, or
 * every table the connection reports) or for the rows of one query. BackupObjects starts
 * BackupTables. When DisableConstraints is set, BackupTables first writes DROP CONSTRAINT lines
 * for each table's foreign keys and collects matching ADD CONSTRAINT statements in
 * Info.AlterTableSQL; these are written after all table data. BackupTableData then probes each
 * source's columns, counts its rows and writes one INSERT per row, with values rendered by
 * AppendColumnList, AppendColumnValue and AppendFieldValue. The single FQuery dataset is reused
 * for all these steps, so each step sets its own SQL and closes the dataset before the next one
 * runs.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac.Units;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDumpProcessor : TDADumpProcessor
	{
		/// <summary>
		/// Set through property 105. When true, identity columns are included in column lists and
		/// values, and a table's rows are wrapped in SET IDENTITY_INSERT ON and OFF.
		/// </summary>
		protected internal bool FIdentityInsert;
		/// <summary>
		/// Set through property 106. When true, BackupTables runs the foreign-key pass before any
		/// table data is written.
		/// </summary>
		protected internal bool FDisableConstraints;

		/// <summary>
		/// The dataset is forward-only and skips the record-count query, because the dump reads
		/// each result once from start to end.
		/// </summary>
		protected internal override TCustomDADataSet CreateQuery()
		{
			TCustomDADataSet ds = this.GetConnection().CreateDataSet();
			TDBAccessUtils.CheckConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, ds);
			ds.ReadOnly = false;
			ds.UniDirectional = true;
			ds.Options.SetFieldsReadOnly = true;
			ds.Options.QueryRecCount = false;
			return ds;
		}
		/// <summary>
		/// A non-empty Query switches BackupTables to single-query mode. CheckQuery runs before any
		/// output is written.
		/// </summary>
		protected internal override void BackupObjects(string Query)
		{
			AlterTableQueryInfo Info = default(AlterTableQueryInfo);
			Info.Query = Query;
			CheckQuery();
			BackupTables(ref Info, this);
		}
		public TCustomMSDumpProcessor(TDADump Owner)
			: base(Owner)
		{
		}
		/// <summary>
		/// Returns false for property ids other than 105 and 106, and asserts in debug builds.
		/// Convert.ToBoolean throws for values it cannot convert.
		/// </summary>
		public override bool SetProp(int Prop, object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 105/*IdentityInsert*/:
					FIdentityInsert = Convert.ToBoolean(Value);
					break;
				case 106/*DisableConstraints*/:
					FDisableConstraints = Convert.ToBoolean(Value);
					break;
				default:
					System.Diagnostics.Debug.Assert(false, SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\MSServices.pas, line 1960");
					Result = false;
					break;
			}
			return Result;
		}
		/// <summary>
		/// Mirrors SetProp: it boxes the stored flag into Value, and returns false without changing
		/// Value for unknown ids.
		/// </summary>
		public override bool GetProp(int Prop, ref object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 105/*IdentityInsert*/:
					Value = FIdentityInsert;
					break;
				case 106/*DisableConstraints*/:
					Value = FDisableConstraints;
					break;
				default:
					System.Diagnostics.Debug.Assert(false, SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\MSServices.pas, line 1974");
					Result = false;
					break;
			}
			return Result;
		}
		/// <summary>
		/// Appends one non-null value as a SQL literal. The caller adds separators and NULL.
		/// String-like codes go through QuotedStr, so embedded quotes are doubled. Numeric-like
		/// codes are written as-is, and decimal codes pass through ChangeDecimalSeparator.
		/// </summary>
		private static unsafe void AppendFieldValue(TCustomMSDumpProcessor Self, TField Field, TOLEDBFieldDesc FieldDesc, StringBuilder sb)
		{
			TBlob Blob;
			TDateTime Value;
			PPieceHeader Piece;
			object BinValue;
			byte[] Buf;
			byte[] HexBuf;
			int Len;
			switch (FieldDesc.DataType)
			{
				case 0:
				case 1:
				case 14:
				case 19:
				case 20:
				case 25:
				case 26:
				case 29:
				case 30:
					sb.Append(SysUtils.QuotedStr(Field.AsString));
					break;
				case 2:
				case 3:
				case 4:
				case 9:
				case 11:
				case 24:
					sb.Append(Field.AsString);
					break;
				case 5:
				case 12:
					sb.Append(OLEDBAccessUni.ChangeDecimalSeparator(Field.AsString));
					break;
				case 6:
				case 7:
				case 8:
					Value = Field.AsDateTime;
					// A zero date value is written as 1900-01-01. The format keeps milliseconds
					// as fractional seconds.
					if (Value == (TDateTime)0)
					{
						sb.Append(SysUtils.QuotedStr("1900-01-01 00:00:00"));
					}
					else
					{
						sb.Append(SysUtils.QuotedStr(SysUtils.FormatDateTime("YYYY-MM-DD HH:NN:SS.ZZZ", Value)));
					}
					break;
				case 10:
					sb.Append(SysUtils.BoolToStr(Field.AsBoolean, false));
					break;
				case 13:
				case 100:
					sb.Append("0x");
					Blob = Self.FQuery.GetBlob(Field.FieldName);
					Piece = Blob.FirstPiece();
					// A blob is stored as a linked list of pieces, and each piece's data follows
					// its header. Used bytes are copied from Piece plus sizeof(TPieceHeader), and
					// each byte becomes two hex characters, so 3 bytes give 6 characters. An empty
					// blob yields just "0x".
					while ((IntPtr)Piece != IntPtr.Zero)
					{
						Buf = new byte[Piece.Used];
						Marshal.Copy(MemUtils.PtrOffset((IntPtr)Piece, sizeof(TPieceHeader)), Buf, 0, Piece.Used);
						Len = Buf.Length;
						HexBuf = new byte[Len << 1];
						Classes.BinToHex(Buf, 0, ref HexBuf, 0, Len);
						sb.Append(Encoding.Default.GetString(HexBuf));
						Piece = Piece.Next;
					}
					break;
				case 21:
				case 22:
				case 23:
					sb.Append("0x");
					BinValue = Field.Value;
					Buf = BinValue as byte[];
					// A null or non-byte[] Value gives Len 0, so the literal is just "0x".
					Len = (Buf == null) ? 0 : Buf.Length;
					HexBuf = new byte[Len << 1];
					Classes.BinToHex(Buf, 0, ref HexBuf, 0, Len);
					sb.Append(Encoding.Default.GetString(HexBuf));
					break;
				default:
					System.Diagnostics.Debug.Assert(false, "Unknown datatype (" + SysUtils.IntToStr(FieldDesc.DataType) + ")", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\MSServices.pas, line 2078");
					break;
			}
		}
		/// <summary>
		/// Table mode owns Info.AlterTableSQL: it is created and freed here. The foreign-key pass
		/// must finish before the data pass, because both use FQuery.
		/// </summary>
		private static void BackupTables(ref AlterTableQueryInfo Info, TCustomMSDumpProcessor Self)
		{
			int I;
			TStringList Tables;
			bool tablenames;
			string TableName;
			string Schema;
			string Database;
			if (string.IsNullOrEmpty(Info.Query))
			{
				Tables = new TStringList();
				try {
					Info.AlterTableSQL = new TStringList();
					// With no tables selected, the connection's plain table names are used, with
					// an empty schema. Selected names may be qualified, so they are split further
					// down.
					if (Self.GetTables().Count == 0)
					{
						Self.GetConnection().GetTableNames(Tables, false);
						tablenames = true;
					}
					else
					{
						Tables.Assign(Self.GetTables());
						tablenames = false;
					}
					// FQuery is prepared once with the parameterized metadata query.
					// BackupForeignKeys then only sets parameters and reopens it for each table.
					if (Self.FDisableConstraints)
					{
						Self.FQuery.SQL.Text = "SELECT RC.CONSTRAINT_NAME, RC.UPDATE_RULE, RC.DELETE_RULE,\r\n" +
							"  FK.TABLE_SCHEMA FK_TABLE_SCHEMA, FK.TABLE_NAME FK_TABLE_NAME, FK.COLUMN_NAME FK_COLUMN_NAME,\r\n" +
							"  RK.TABLE_SCHEMA RK_TABLE_SCHEMA, RK.TABLE_NAME RK_TABLE_NAME, RK.COLUMN_NAME RK_COLUMN_NAME,\r\n" +
							"  sys_fk.is_not_for_replication\r\n" +
							"FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS RC LEFT JOIN\r\n" +
							"  INFORMATION_SCHEMA.KEY_COLUMN_USAGE FK ON RC.CONSTRAINT_NAME = FK.CONSTRAINT_NAME LEFT JOIN\r\n" +
							"  INFORMATION_SCHEMA.KEY_COLUMN_USAGE RK ON (RC.UNIQUE_CONSTRAINT_NAME = RK.CONSTRAINT_NAME AND FK.ORDINAL_POSITION = RK.ORDINAL_POSITION) LEFT JOIN\r\n" +
							"  sys.foreign_keys sys_fk ON RC.CONSTRAINT_NAME = sys_fk.name\r\n" +
							"WHERE FK.TABLE_SCHEMA = :Table_Schema\r\n" +
							"  AND FK.TABLE_NAME = :Table_Name\r\n" +
							"ORDER BY RC.CONSTRAINT_NAME, FK.ORDINAL_POSITION";
						Self.FQuery.Prepare();
						for (I = 0; I < Tables.Count; I++)
						{
							if (tablenames)
							{
								TableName = Tables.get_Strings(I);
								Schema = "";
							}
							else
							{
								OLEDBAccessUni.OLEDBSQLInfo.SplitObjectName(Tables.get_Strings(I), out Database, out Schema, out TableName);
								Schema = Self.SQLInfo().NormalizeName(Schema, false, true);
								TableName = Self.SQLInfo().NormalizeName(TableName, false, true);
							}
							// An unqualified name such as Orders is looked up under schema dbo.
							if (string.IsNullOrEmpty(Schema))
							{
								Schema = "dbo";
							}
							BackupForeignKeys(ref Info, Self, TableName, Schema);
						}
					}
					// Names from the connection go through QuoteName. Selected names are
					// normalized according to the QuoteNames option.
					for (I = 0; I < Tables.Count; I++)
					{
						if (tablenames)
						{
							TableName = Self.QuoteName(Tables.get_Strings(I));
						}
						else
						{
							TableName = Self.SQLInfo().NormalizeName(Tables.get_Strings(I), Self.FOwner.Options.QuoteNames, false);
						}
						Self.DoBackupProgress(TableName, I, Tables.Count, 0);
						Info.TableCount = Tables.Count;
						BackupTableData(ref Info, Self, TableName, I);
						Self.Add("");
					}
					// The constraints header appears only if at least one constraint was
					// collected. The re-creating statements come after every table's rows, so
					// referenced data already exists when they run.
					if (Self.FOwner.Options.GenerateHeader && Info.AlterTableSQL.Count > 0)
					{
						Self.AddLineToSQL("-- \r\n" + "-- Adding tables constraints\r\n" + "-- \r\n\r\n");
					}
					Self.Add(Info.AlterTableSQL);
				}
				finally {
					// Both lists are freed even if a table fails part way.
					Tables.Free();
					Info.AlterTableSQL.Free();
				}
			}
			else
			{
				// In query mode a table name is known only when exactly one table is selected.
				// Otherwise it stays empty, and BackupTableData tries to take it from the query's
				// metadata.
				if (Self.GetTables().Count == 1)
				{
					TableName = Self.SQLInfo().NormalizeName(Self.GetTables().get_Strings(0), Self.FOwner.Options.QuoteNames, false);
				}
				else
				{
					TableName = "";
				}
				Self.DoBackupProgress(TableName, 0, 1, 0);
				Info.TableCount = 1;
				BackupTableData(ref Info, Self, TableName, 0);
				Self.Add("");
			}
		}
		/// <summary>
		/// Casts the field's descriptor to TOLEDBFieldDesc and reports whether the column
		/// auto-increments.
		/// </summary>
		private static bool IsAutoIncrementField(TCustomMSDumpProcessor Self, TField Field)
		{
			TOLEDBFieldDesc FieldDesc = (TOLEDBFieldDesc)Self.FQuery.GetFieldDesc(Field);
			bool Result = FieldDesc.IsAutoIncrement;
			return Result;
		}
		/// <summary>
		/// Probes the columns with a row-less open, then writes the header, optional TRUNCATE and
		/// row count, then reopens the full query and writes one INSERT per row. s1 holds the
		/// source SQL and s2 the column list.
		/// </summary>
		private static void BackupTableData(ref AlterTableQueryInfo Info, TCustomMSDumpProcessor Self, string TableName, int TableNum)
		{
			KeyDataFieldsHolder Fields = default(KeyDataFieldsHolder);
			StringBuilder sb;
			TCRFieldDesc[] Descs;
			int i;
			int I;
			string s1;
			string s2 = "";
			string InsertSQL;
			bool inserted;
			if (string.IsNullOrEmpty(Info.Query))
			{
				s1 = "SELECT * FROM " + TableName;
			}
			else
			{
				s1 = Info.Query;
			}
			Self.FQuery.SQL.Text = s1;
			// The 0=1 filter lets Open return column metadata without fetching rows.
			Self.FQuery.AddWhere("0=1");
			try {
				Self.FQuery.Open();
				// When no name was passed in query mode, the first table in the query's table info
				// is used, if there is one.
				if (string.IsNullOrEmpty(TableName) && TDBAccessUtils.GetTablesInfo(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery).Count > 0)
				{
					TableName = TDBAccessUtils.GetTablesInfo(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery)[0].TableName;
				}
				// The identity column is listed first, because AppendColumnList also emits the
				// identity value before the data fields.
				if (TDBAccessUtils.GetIdentityField(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery) != null && Self.FIdentityInsert)
				{
					s2 = Self.QuoteName(TDBAccessUtils.GetIdentityField(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery).Name);
				}
				TDBAccessUtils.GetKeyAndDataFields(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery, out Fields.KeyAndDataFields, false);
				Descs = Fields.KeyAndDataFields.DataFieldDescs;
				for (I = 0; I < ((Descs == null) ? 0 : Descs.Length); I++)
				{
					// Auto-increment fields are left out unless FIdentityInsert is set. If nothing
					// is added, s2 stays empty and the INSERT has no column list.
					if (!(Descs[I] as TOLEDBFieldDesc).IsAutoIncrement || Self.FIdentityInsert)
					{
						if (string.IsNullOrEmpty(s2))
						{
							s2 = Self.QuoteName(Descs[I].Name);
						}
						else
						{
							s2 = s2 + ", " + Self.QuoteName(Descs[I].Name);
						}
					}
				}
			}
			finally {
				Self.FQuery.Close();
			}
			if (Self.FOwner.Options.GenerateHeader)
			{
				Self.AddLineToSQL(DAConsts.SBHTableData, new object[] { TableName });
			}
			// AddDrop writes TRUNCATE TABLE, which empties the table before the inserts.
			if (Self.FOwner.Options.AddDrop)
			{
				Self.Add("TRUNCATE TABLE " + TableName + ";");
			}
			// The count lets empty tables be skipped and is the divisor for the progress
			// percentage.
			Self.FQuery.SQL.Text = "SELECT COUNT(*) FROM " + TableName;
			Self.FQuery.Execute();
			i = Self.FQuery.Fields[0].AsInteger;

			Self.DoBackupProgress(TableName, TableNum, Info.TableCount, 0);
			inserted = false;
			if (i > 0)
			{
				if (string.IsNullOrEmpty(s2))
				{
					InsertSQL = TableName;
				}
				else
				{
					InsertSQL = TableName + "(" + s2 + ")";
				}
				// For example, this yields INSERT INTO [T]([Id], [Name]) VALUES, and each row then
				// adds " (1, 'a');".
				InsertSQL = "INSERT INTO " + InsertSQL + " VALUES";
				// Setting SQL.Text again removes the 0=1 filter, so every row is fetched.
				Self.FQuery.SQL.Text = s1;
				Self.FQuery.Open();
				// The field holder is rebuilt from the reopened dataset, so its descriptors match
				// the fields being read.
				if (!string.IsNullOrEmpty(s2))
				{
					TDBAccessUtils.GetKeyAndDataFields(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery, out Fields.KeyAndDataFields, false);
				}
				// ON is written only if some field auto-increments. The inserted flag makes sure
				// the matching OFF follows the rows.
				if (Self.FIdentityInsert)
				{
					for (I = 0; I < Self.FQuery.FieldCount; I++)
					{
						if (IsAutoIncrementField(Self, Self.FQuery.Fields[I]))
						{
							Self.Add(CRFunctions._Format("SET IDENTITY_INSERT %s ON;", new object[] { TableName }));
							inserted = true;
							break;
						}
					}
				}
				sb = new StringBuilder();
				try {
					while (!Self.FQuery.Eof)
					{
						// The percentage is RecNo * 100 / row count, rounded, so record 1 of 3
						// reports 33.
						Self.DoBackupProgress(TableName, TableNum, Info.TableCount, (int)System.Math.Round((double)(Self.FQuery.RecNo * 100) / i));
						sb.Length = 0;
						sb.Append(InsertSQL);
						sb.Append(" (");
						AppendColumnList(ref Fields, Self, sb);
						sb.Append(");");
						Self.Add(sb.ToString());
						Self.FQuery.Next();
					}
				}
				finally {
					TObjectHelper.Free(sb);
				}
			}
			if (inserted)
			{
				Self.Add(CRFunctions._Format("SET IDENTITY_INSERT %s OFF;", new object[] { TableName }));
			}
		}
		/// <summary>
		/// With no data-field descriptors, every query field is written except auto-increment ones,
		/// unless FIdentityInsert is set. Otherwise the identity value comes first, then each data
		/// field, matching the order of the column list in s2.
		/// </summary>
		private static void AppendColumnList(ref KeyDataFieldsHolder Fields, TCustomMSDumpProcessor Self, StringBuilder sb)
		{
			StringBuilderState State = default(StringBuilderState);
			TCRFieldDesc[] Descs;
			int I;
			State.sb = sb;
			// The length is recorded after " (" so the first value gets no leading comma.
			State.sbOldLen = State.sb.Length;
			Descs = Fields.KeyAndDataFields.DataFieldDescs;
			if (((Descs == null) ? 0 : Descs.Length) == 0)
			{
				for (I = 0; I < Self.FQuery.FieldCount; I++)
				{
					if (!IsAutoIncrementField(Self, Self.FQuery.Fields[I]) || Self.FIdentityInsert)
					{
						AppendColumnValue(Self, ref State, Self.FQuery.GetFieldDesc(Self.FQuery.Fields[I]) as TOLEDBFieldDesc);
					}
				}
			}
			else
			{
				if (TDBAccessUtils.GetIdentityField(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery) != null && Self.FIdentityInsert)
				{
					AppendColumnValue(Self, ref State, TDBAccessUtils.GetIdentityField(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery) as TOLEDBFieldDesc);
				}
				for (I = 0; I < Descs.Length; I++)
				{
					AppendColumnValue(Self, ref State, Descs[I] as TOLEDBFieldDesc);
				}
			}
		}
		private static void AppendColumnValue(TCustomMSDumpProcessor Self, ref StringBuilderState State, TOLEDBFieldDesc FieldDesc)
		{
			// Any text added since the recorded length means a value already precedes this one, so
			// a separator goes in first.
			if (State.sbOldLen != State.sb.Length)
			{
				State.sb.Append(", ");
			}
			TField Field = Self.FQuery.GetField(FieldDesc);
			object Value = Field.AsVariant;
			// Empty variants, null variants and null fields all become the literal NULL.
			if (Variants.VarIsEmpty(Value) || Variants.VarIsNull(Value) || Field.IsNull)
			{
				State.sb.Append("NULL");
			}
			else
			{
				AppendFieldValue(Self, Field, FieldDesc, State.sb);
			}
		}
		/// <summary>
		/// Reads one table's foreign-key rows, ordered by constraint name and column position.
		/// Writes a DROP for each constraint straight into the script and stores its re-creating
		/// ADD in Info.AlterTableSQL.
		/// </summary>
		private static void BackupForeignKeys(ref AlterTableQueryInfo Info, TCustomMSDumpProcessor Self, string TableName, string Schema)
		{
			string CName;
			string Parameters1;
			string Parameters2;
			string sql;
			// The parameters fill the query that BackupTables prepared.
			Self.FQuery.ParamByName("Table_Schema").AsString = Schema;
			Self.FQuery.ParamByName("Table_Name").AsString = TableName;
			Self.FQuery.Open();
			while (!Self.FQuery.Eof)
			{
				string UpdateRule;
				string DeleteRule;
				string RKTable;
				CName = Self.FQuery.FieldByName("CONSTRAINT_NAME").AsString;
				UpdateRule = Self.FQuery.FieldByName("UPDATE_RULE").AsString;
				DeleteRule = Self.FQuery.FieldByName("DELETE_RULE").AsString;
				RKTable = Self.QuoteName(Self.FQuery.FieldByName("RK_TABLE_SCHEMA").AsString) + "." + Self.QuoteName(Self.FQuery.FieldByName("RK_TABLE_NAME").AsString);
				Parameters1 = "";
				Parameters2 = "";
				string NotFore;
				if (Self.FQuery.FieldByName("is_not_for_replication").AsBoolean)
				{
					NotFore = " NOT FOR REPLICATION;";
				}
				else
				{
					NotFore = ";";
				}
				// The loop always consumes at least one row and stops at Eof or at a new
				// constraint name. Rows (FK_A,c1), (FK_A,c2), (FK_B,c3) therefore give FK_A(c1,
				// c2) and then FK_B(c3).
				do
				{
					if (!string.IsNullOrEmpty(Parameters1))
					{
						Parameters1 = Parameters1 + ", ";
					}
					Parameters1 = Parameters1 + Self.QuoteName(Self.FQuery.FieldByName("FK_COLUMN_NAME").AsString);
					if (!string.IsNullOrEmpty(Parameters2))
					{
						Parameters2 = Parameters2 + ", ";
					}
					Parameters2 = Parameters2 + Self.QuoteName(Self.FQuery.FieldByName("RK_COLUMN_NAME").AsString);
					Self.FQuery.Next();
				}
				while (!Self.FQuery.Eof && CName == Self.FQuery.FieldByName("CONSTRAINT_NAME").AsString);
				// AlterTableSQL is empty until the first constraint is stored, so the drop header
				// appears once, before the first DROP.
				if (Self.FOwner.Options.GenerateHeader && Info.AlterTableSQL.Count == 0)
				{
					Self.AddLineToSQL("-- \r\n" + "-- Droping tables constraints\r\n" + "-- \r\n\r\n");
				}
				sql = "ALTER TABLE " + Self.QuoteName(Schema) + "." + Self.QuoteName(TableName
								) + " DROP CONSTRAINT " + Self.QuoteName(CName) + ";";
				Self.AddLineToSQL(sql);
				Self.Add("");
				sql = "ALTER TABLE " + Self.QuoteName(Schema) + "." + Self.QuoteName(TableName
								) + " WITH CHECK ADD CONSTRAINT " + Self.QuoteName(CName) + " FOREIGN KEY(" + Parameters1 +
					")" + "\n" + "REFERENCES " + RKTable + " (" + Parameters2 + ")";
				// The ON UPDATE and ON DELETE clause is added only when at least one rule differs
				// from NO ACTION. When it is added, both rules are written.
				if (UpdateRule != "NO ACTION" || DeleteRule != "NO ACTION")
				{
					sql = sql + "\n" + "ON UPDATE " + UpdateRule + " ON DELETE " + DeleteRule;
				}
				sql = sql + NotFore;
				Info.AlterTableSQL.Add(sql);
				Info.AlterTableSQL.Add("");
			}
			// Closing lets the next table reopen the prepared query with new parameters.
			Self.FQuery.Close();
		}
	}
}
