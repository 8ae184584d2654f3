/*
 * Answers metadata requests for a MySQL connection: each Get method reads restrictions such as
 * TABLE_SCHEMA and TABLE_NAME from a name=value list and returns a TData of tables, columns,
 * routines, parameters, indexes, constraints or databases. From server major version 5, tables,
 * columns, routines and constraints are selected from information_schema, and the live FRecordSet
 * is returned. Indexes, databases, procedure parameters and the older-server lists are filled into
 * the in-memory FMemData instead, either from SHOW statements or from parameter parsing, or left
 * empty. The Copy methods need FRecordSet open and FMemData's fields created and opened first, and
 * they pair source columns with target fields by number through CopyRecord. One FRecordSet is
 * reused for every query, so each Get closes it before setting new SQL.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Devart.MyDac {

	[TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLMetaData : Devart.Dac.TCRMetaData {

		/// <summary>
		/// Recordset that runs the metadata queries; through its FCommand it also gives access to
		/// the connection, the server version and NormalizeName.
		/// </summary>
		protected internal TMySQLRecordset FRecordSet;

		protected internal override Devart.Dac.TCRRecordSet CreateRecordSet() {
			Devart.Dac.TCRRecordSet CreateRecordSetRet = default;
			// The new recordset is kept in FRecordSet as well as returned, because the Get methods
			// below use that field directly to run their queries.
			FRecordSet = new TMySQLRecordset();
			CreateRecordSetRet = FRecordSet;
			return CreateRecordSetRet;
		}

		/// <summary>
		/// Builds the inside of an SQL IN list from a restriction value. ParseTypes splits the
		/// value into Types, and each non-empty entry is quoted by _QuotedStr with a single quote
		/// and joined with a comma and space. For entries A, empty and B, the result is quoted A, a
		/// comma and space, then quoted B; the empty entry adds neither text nor a separator. If
		/// every entry is empty, the result is the empty string, which callers treat as no type
		/// filter.
		/// </summary>
		protected internal string GetTypesForSQL([System.Runtime.InteropServices.InAttribute()] string ObjectTypes) {
			int I = 0;
			TStringList Types = new TStringList();
			string GetTypesForSQLRet = default;
			try {
				ParseTypes(ObjectTypes, Types);
				GetTypesForSQLRet = "";
				for (I = 0; I < Types.Count; I++) {
					if (!string.IsNullOrEmpty(Types[I])) {
						if (!string.IsNullOrEmpty(GetTypesForSQLRet)) {
							GetTypesForSQLRet = GetTypesForSQLRet + ", ";
						}
						GetTypesForSQLRet = GetTypesForSQLRet + Devart.Dac.Units.CRFunctions._QuotedStr(Types[I], '\'');
					}
				}
			} finally {
				// Freed in finally so the list is released even when ParseTypes or the quoting
				// throws.
				Types.Free();
			}
			return GetTypesForSQLRet;
		}

		protected internal override Devart.Dac.TData GetTables(TStrings Restrictions) {
			Devart.Dac.TData GetTablesRet = default;
			string Schema = default, sqlTmp = default;
			string Name = default, Types = default, TypesSQL = default, Scope = default;
			Schema = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			Name = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
			Types = SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE"));
			// SCOPE is upper-cased as well as trimmed, so local and LOCAL compare the same below.
			Scope = Devart.Dac.Units.CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
			// Servers before major version 5 have no information_schema, so this branch lists
			// tables with SHOW TABLES and copies the rows into FMemData.
			if (FRecordSet.FCommand.FConnection.ServerPrimaryVer < 5) {
				// With no current database, the result is FMemData opened with the table fields
				// and no rows, whatever the restrictions say.
				if (string.IsNullOrEmpty(FRecordSet.FCommand.FConnection.FDatabase)) {
					CreateTablesFields();
					FMemData.Open();
				} else {
					// Only TABLE_SCHEMA narrows this query, and it is added as a FROM clause after
					// NormalizeName.
					sqlTmp = "SHOW TABLES";
					if (!string.IsNullOrEmpty(Schema)) {
						sqlTmp = sqlTmp + " FROM " + FRecordSet.FCommand.SQLInfo.NormalizeName(Schema, false, false);
					}
					// The order matters: the source must be open and FMemData's fields created and
					// opened before CopyTablesData reads the one and appends to the other.
					// SetToBegin then rewinds the result for the caller.
					FRecordSet.Close();
					FRecordSet.SetSQL(sqlTmp);
					FRecordSet.Open();
					CreateTablesFields();
					FMemData.Open();
					CopyTablesData(Restrictions);
					FRecordSet.Close();
					FMemData.SetToBegin();
				}
				GetTablesRet = FMemData;
			} else {
				sqlTmp = "";
				// SCOPE LOCAL replaces any TABLE_SCHEMA restriction with the server's current
				// database; any other scope passes Schema to AddWhere.
				if (Scope != "LOCAL") {
					AddWhere(ref sqlTmp, "TABLE_SCHEMA", Schema, false);
				} else {
					sqlTmp = "TABLE_SCHEMA = DATABASE()";
				}
				AddWhere(ref sqlTmp, "TABLE_NAME", Name, false);
				// Example: SCOPE LOCAL with TABLE_TYPE VIEW builds TABLE_SCHEMA = DATABASE(), then
				// whatever AddWhere added for TABLE_NAME, then AND TABLE_TYPE IN (quoted VIEW).
				// WHERE is put in front only when something was built, so with no restrictions the
				// %s below becomes empty.
				TypesSQL = GetTypesForSQL(Types);
				if (!string.IsNullOrEmpty(TypesSQL)) {
					if (!string.IsNullOrEmpty(sqlTmp)) {
						sqlTmp = sqlTmp + " AND ";
					}
					sqlTmp = sqlTmp + "TABLE_TYPE IN (" + TypesSQL + ")";
				}
				if (!string.IsNullOrEmpty(sqlTmp)) {
					sqlTmp = "WHERE " + sqlTmp;
				}
				FRecordSet.Close();
				// TABLE_CATALOG is an empty one-character column, so the result still has a
				// catalog column. Rows are sorted by schema and then name, and the open FRecordSet
				// itself is returned.
				FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(@"SELECT cast('' as char(1)) TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM information_schema.TABLES %s ORDER BY TABLE_SCHEMA, TABLE_NAME ", new object[] {sqlTmp
				}));
				FRecordSet.Open();
				GetTablesRet = FRecordSet;
			}
			return GetTablesRet;
		}

		/// <summary>
		/// Fills FMemData from the SHOW TABLES rows in FRecordSet. Column 1 of each source row goes
		/// to field 3. Field 2 gets the schema, taken from TABLE_SCHEMA after NormalizeName or, if
		/// that is empty, from the connection's current database. Both helper buffers are allocated
		/// before the loop, and fields not set here stay as InitRecord leaves them.
		/// </summary>
		protected internal virtual void CopyTablesData(TStrings Restrictions) {
			string Catalog = default;
			Catalog = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			if (!string.IsNullOrEmpty(Catalog)) {
				Catalog = FRecordSet.FCommand.SQLInfo.NormalizeName(Catalog, false, true);
			} else {
				Catalog = FRecordSet.FCommand.FConnection.FDatabase;
			}
			FMemDataHelper.AllocBuffer();
			FRecordSetHelper.AllocBuffer();
			while (FRecordSetHelper.NextRecord()) {
				FMemDataHelper.InitRecord();
				CopyRecord(new int[] {1
				}, new int[] {3
				});
				FMemDataHelper[2] = Catalog;
				FMemDataHelper.AppendRecord();
			}
		}

		protected internal override Devart.Dac.TData GetColumns(TStrings Restrictions) {
			Devart.Dac.TData GetColumnsRet = default;
			string Schema = default, Table = default, Column = default, sqlTmp = default;
			Schema = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			Table = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
			Column = SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME"));
			// Before version 5, TABLE_NAME is required because SHOW COLUMNS needs a table; an
			// empty one raises SRestrictionMustBeSet formatted with TABLE_NAME. COLUMN_NAME is not
			// used on this path.
			if (FRecordSet.FCommand.FConnection.ServerPrimaryVer < 5) {
				if (string.IsNullOrEmpty(Table)) {
					throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRestrictionMustBeSet"), new object[] {"TABLE_NAME"});
				}
				sqlTmp = "SHOW COLUMNS FROM " + FRecordSet.FCommand.SQLInfo.NormalizeName(Table, false, false);
				if (!string.IsNullOrEmpty(Schema)) {
					sqlTmp = sqlTmp + " FROM " + FRecordSet.FCommand.SQLInfo.NormalizeName(Schema, false, false);
				}
				FRecordSet.Close();
				FRecordSet.SetSQL(sqlTmp);
				FRecordSet.Open();
				CreateColumnsFields();
				FMemData.Open();
				CopyColumnsData(Restrictions);
				FRecordSet.Close();
				FMemData.SetToBegin();
				GetColumnsRet = FMemData;
			} else {
				// From version 5, schema, table and column each go to AddWhere; SCOPE is not
				// consulted in this method.
				sqlTmp = "";
				AddWhere(ref sqlTmp, "TABLE_SCHEMA", Schema, false);
				AddWhere(ref sqlTmp, "TABLE_NAME", Table, false);
				AddWhere(ref sqlTmp, "COLUMN_NAME", Column, false);
				if (!string.IsNullOrEmpty(sqlTmp)) {
					sqlTmp = "WHERE " + sqlTmp;
				}
				FRecordSet.Close();
				// IS_NULLABLE YES becomes NULLABLE 1 and anything else 0, and ORDINAL_POSITION is
				// renamed POSITION. Rows come sorted by schema, table and column position.
				FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(@"SELECT cast('' as char(1)) TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION POSITION, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH DATA_LENGTH, NUMERIC_PRECISION DATA_PRECISION, NUMERIC_SCALE DATA_SCALE, (case IS_NULLABLE when 'YES' then 1 else 0 end) NULLABLE, COLUMN_DEFAULT DEFAULT_VALUE FROM information_schema.COLUMNS %s ORDER BY TABLE_SCHEMA, TABLE_NAME, ORDINAL_POSITION ", new object[] {sqlTmp
				}));
				FRecordSet.Open();
				GetColumnsRet = FRecordSet;
			}
			return GetColumnsRet;
		}

		/// <summary>
		/// Copies SHOW COLUMNS rows into FMemData. Source columns 1, 2 and 5 (Field, Type, Default)
		/// go to fields 4, 6 and 11, which by position match COLUMN_NAME, DATA_TYPE and
		/// DEFAULT_VALUE in the version 5 query of GetColumns. Schema and table go to fields 2 and
		/// 3.
		/// </summary>
		protected internal virtual void CopyColumnsData(TStrings Restrictions) {
			string Catalog = default, Table = default;
			int I = 0, K = 0;
			string S = default;
			Catalog = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			Table = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
			if (!string.IsNullOrEmpty(Catalog)) {
				Catalog = FRecordSet.FCommand.SQLInfo.NormalizeName(Catalog, false, true);
			} else {
				Catalog = FRecordSet.FCommand.FConnection.FDatabase;
			}
			// The table name written to each row is the restriction after NormalizeName, not a
			// value read from the server.
			Table = FRecordSet.FCommand.SQLInfo.NormalizeName(Table, false, true);
			FMemDataHelper.AllocBuffer();
			FRecordSetHelper.AllocBuffer();
			// Position counts rows from 1 in the order SHOW COLUMNS returns them, so the third row
			// gets 3 in field 5.
			I = 1;
			while (FRecordSetHelper.NextRecord()) {
				FMemDataHelper.InitRecord();
				CopyRecord(new int[] {1, 2, 5
				}, new int[] {4, 6, 11
				});
				FMemDataHelper[2] = Catalog;
				FMemDataHelper[3] = Table;
				FMemDataHelper[5] = I;
				// Source column 3 is the Null column. Both Y and YES give NULLABLE 1; any other
				// text, including NO, gives 0.
				S = Variants.VarToStr(FRecordSetHelper[3]);
				if ((S == "Y") || (S == "YES")) {
					K = 1;
				} else {
					K = 0;
				}
				FMemDataHelper[10] = K;
				FMemDataHelper.AppendRecord();
				I++;
			}
		}

		protected internal override Devart.Dac.TData GetProcedures(TStrings Restrictions) {
			Devart.Dac.TData GetProceduresRet = default;
			string Schema = default, sqlTmp = default;
			string Name = default, Types = default, TypesSQL = default, Scope = default;
			// Before version 5 no routine list is queried, and FMemData is returned opened with
			// the procedure fields and no rows.
			if (FRecordSet.FCommand.FConnection.ServerPrimaryVer < 5) {
				CreateProceduresFields();
				FMemData.Open();
				GetProceduresRet = FMemData;
			} else {
				Schema = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
				Name = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
				Types = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_TYPE"));
				Scope = Devart.Dac.Units.CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
				sqlTmp = "";
				// As in GetTables, SCOPE LOCAL limits the rows to DATABASE() instead of matching
				// PROCEDURE_SCHEMA against ROUTINE_SCHEMA.
				if (Scope != "LOCAL") {
					AddWhere(ref sqlTmp, "ROUTINE_SCHEMA", Schema, false);
				} else {
					sqlTmp = "ROUTINE_SCHEMA = DATABASE()";
				}
				AddWhere(ref sqlTmp, "ROUTINE_NAME", Name, false);
				TypesSQL = GetTypesForSQL(Types);
				if (!string.IsNullOrEmpty(TypesSQL)) {
					if (!string.IsNullOrEmpty(sqlTmp)) {
						sqlTmp = sqlTmp + " AND ";
					}
					sqlTmp = sqlTmp + "ROUTINE_TYPE IN (" + TypesSQL + ")";
				}
				if (!string.IsNullOrEmpty(sqlTmp)) {
					sqlTmp = "WHERE " + sqlTmp;
				}
				FRecordSet.Close();
				// Routine columns are renamed to PROCEDURE_* names with an empty
				// PROCEDURE_CATALOG, and the open FRecordSet is returned.
				FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(@"SELECT cast('' as char(1)) PROCEDURE_CATALOG, ROUTINE_SCHEMA PROCEDURE_SCHEMA, ROUTINE_NAME PROCEDURE_NAME, ROUTINE_TYPE PROCEDURE_TYPE FROM information_schema.ROUTINES %s ORDER BY ROUTINE_SCHEMA, ROUTINE_NAME ", new object[] {sqlTmp
				}));
				FRecordSet.Open();
				GetProceduresRet = FRecordSet;
			}
			return GetProceduresRet;
		}

		protected internal override Devart.Dac.TData GetProcedureParameters(TStrings Restrictions) {
			Devart.Dac.TData GetProcedureParametersRet = default;
			string Schema = default, Procedure = default, CommandText = default, DeclareText = default, OwnerName = default, ProcName = default;
			TParamInfo[] ParamInfos = null;
			bool IsFunction = default;
			int I = 0;
			int Position = 0;
			string DirectionName = default;
			Devart.Dac.TParamDirection Direction = default;
			// Older servers get FMemData opened with the parameter fields and no rows.
			if (FRecordSet.FCommand.FConnection.ServerPrimaryVer < 5) {
				CreateProcedureParametersFields();
				FMemData.Open();
				GetProcedureParametersRet = FMemData;
			} else {
				Schema = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
				Procedure = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
				// PROCEDURE_NAME is required; without it, SRestrictionMustBeSet is raised with
				// that key.
				if (string.IsNullOrEmpty(Procedure)) {
					throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRestrictionMustBeSet"), new object[] {"PROCEDURE_NAME"});
				}
				// GetSPParams reports whether the routine is a function and returns the texts to
				// parse. ParamInfos is cleared to null and then passed by ref to DescribeParams:
				// first for DeclareText with the flag true, only for functions, and then for
				// CommandText.
				FRecordSet.FCommand.GetSPParams(Procedure, out IsFunction, out CommandText, out DeclareText);
				ParamInfos = null;
				if (IsFunction) {
					FRecordSet.FCommand.DescribeParams(DeclareText, true, ref ParamInfos, null);
				}
				FRecordSet.FCommand.DescribeParams(CommandText, false, ref ParamInfos, null);
				CreateProcedureParametersFields();
				FMemData.Open();
				// OwnerName and ProcName are written to every row. Each is the normalized
				// restriction, or the current database when no schema is given.
				if (!string.IsNullOrEmpty(Schema)) {
					OwnerName = FRecordSet.FCommand.SQLInfo.NormalizeName(Schema, false, true);
				} else {
					OwnerName = FRecordSet.FCommand.FConnection.FDatabase;
				}
				ProcName = FRecordSet.FCommand.SQLInfo.NormalizeName(Procedure, false, true);
				FMemDataHelper.AllocBuffer();
				// A null ParamInfos gives zero iterations, so no record is appended and FMemData
				// comes back empty.
				for (I = 0; I < ((ParamInfos == null) ? 0 : ParamInfos.Length); I++) {
					FMemDataHelper.InitRecord();
					FMemDataHelper[2] = OwnerName;
					FMemDataHelper[3] = ProcName;
					FMemDataHelper[4] = ParamInfos[I].Name;
					// Positions count from 0 for functions and from 1 for procedures. A function
					// whose ParamInfos holds two entries yields positions 0 and 1; a procedure
					// with two entries yields 1 and 2.
					Position = I;
					if (!IsFunction) {
						Position = Position + 1;
					}
					FMemDataHelper[5] = Position;
					Direction = ParamInfos[I].Direction;
					// pdOutput and pdResult are both reported as OUT.
					switch (Direction) {
					case Devart.Dac.TParamDirection.pdInput:
						DirectionName = "IN";
						break;
					case Devart.Dac.TParamDirection.pdOutput:
					case Devart.Dac.TParamDirection.pdResult:
						DirectionName = "OUT";
						break;
					case Devart.Dac.TParamDirection.pdInputOutput:
						DirectionName = "IN/OUT";
						break;
					}
					FMemDataHelper[6] = DirectionName;
					FMemDataHelper[7] = ParamInfos[I].ParamType;
					// Field 8 is written only for a size of 0 or more; a negative size leaves it
					// as InitRecord set it.
					if (ParamInfos[I].Size >= 0) {
						FMemDataHelper[8] = ParamInfos[I].Size;
					}
					FMemDataHelper.AppendRecord();
				}
				FMemData.SetToBegin();
				GetProcedureParametersRet = FMemData;
			}
			return GetProcedureParametersRet;
		}

		/// <summary>
		/// Serves both GetIndexes and GetIndexColumns with one SHOW INDEX query, whatever the
		/// server version, and Columns picks the field layout and the copy routine. TABLE_NAME is
		/// required, while TABLE_SCHEMA is optional and is added as a FROM clause after
		/// NormalizeName.
		/// </summary>
		protected internal Devart.Dac.TData GetIndex(TStrings Restrictions, bool Columns) {
			Devart.Dac.TData GetIndexRet = default;
			string Schema = default, Table = default, sqlTmp = default;
			Schema = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			Table = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
			if (string.IsNullOrEmpty(Table)) {
				throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRestrictionMustBeSet"), new object[] {"TABLE_NAME"});
			}
			sqlTmp = "SHOW INDEX FROM " + FRecordSet.FCommand.SQLInfo.NormalizeName(Table, false, false);
			if (!string.IsNullOrEmpty(Schema)) {
				sqlTmp = sqlTmp + " FROM " + FRecordSet.FCommand.SQLInfo.NormalizeName(Schema, false, false);
			}
			// Same order as the other SHOW paths: open the source, create and open FMemData's
			// fields, copy, close the source, rewind the result.
			FRecordSet.Close();
			FRecordSet.SetSQL(sqlTmp);
			FRecordSet.Open();
			if (Columns) {
				CreateIndexColumnsFields();
			} else {
				CreateIndexesFields();
			}
			FMemData.Open();
			if (Columns) {
				CopyIndexColumnsData(Restrictions);
			} else {
				CopyIndexesData(Restrictions);
			}
			FRecordSet.Close();
			FMemData.SetToBegin();
			GetIndexRet = FMemData;
			return GetIndexRet;
		}

		protected internal override Devart.Dac.TData GetIndexes(TStrings Restrictions) {
			Devart.Dac.TData GetIndexesRet = default;
			GetIndexesRet = GetIndex(Restrictions, false);
			return GetIndexesRet;
		}

		protected internal override Devart.Dac.TData GetIndexColumns(TStrings Restrictions) {
			Devart.Dac.TData GetIndexColumnsRet = default;
			GetIndexColumnsRet = GetIndex(Restrictions, true);
			return GetIndexColumnsRet;
		}

		/// <summary>
		/// Writes one record per SHOW INDEX row, that is, per indexed column. Source columns 1, 3,
		/// 5 and 4 (Table, Key_name, Column_name, Seq_in_index) go to fields 3, 6, 7 and 8, and the
		/// schema fills both fields 2 and 5.
		/// </summary>
		protected internal virtual void CopyIndexColumnsData(TStrings Restrictions) {
			string Catalog = default, S = default;
			Catalog = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			if (!string.IsNullOrEmpty(Catalog)) {
				Catalog = FRecordSet.FCommand.SQLInfo.NormalizeName(Catalog, false, true);
			} else {
				Catalog = FRecordSet.FCommand.FConnection.FDatabase;
			}
			FMemDataHelper.AllocBuffer();
			FRecordSetHelper.AllocBuffer();
			while (FRecordSetHelper.NextRecord()) {
				FMemDataHelper.InitRecord();
				CopyRecord(new int[] {
					1, 3, 5, 4
				}, new int[] {
					3, 6, 7, 8
				});
				FMemDataHelper[2] = Catalog;
				FMemDataHelper[5] = Catalog;
				// Column 6 is Collation. A becomes ASC and D becomes DESC, and any other text is
				// stored unchanged in field 9.
				S = Variants.VarToStr(FRecordSetHelper[6]);
				if (S == "A") {
					S = "ASC";
				} else if (S == "D") {
					S = "DESC";
				}
				FMemDataHelper[9] = S;
				FMemDataHelper.AppendRecord();
			}
		}

		/// <summary>
		/// One record per index: SHOW INDEX gives a row per index column, and the row of the
		/// first column (Seq_in_index 1) stands for the index. Columns 1 and 3 go to fields 3 and
		/// 6, the schema fills fields 2 and 5, and Non_unique 0 makes UNIQUE 1.
		/// </summary>
		protected internal virtual void CopyIndexesData(TStrings Restrictions) {
			string Catalog = default;
			Catalog = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
			if (!string.IsNullOrEmpty(Catalog)) {
				Catalog = FRecordSet.FCommand.SQLInfo.NormalizeName(Catalog, false, true);
			} else {
				Catalog = FRecordSet.FCommand.FConnection.FDatabase;
			}
			FMemDataHelper.AllocBuffer();
			FRecordSetHelper.AllocBuffer();
			while (FRecordSetHelper.NextRecord()) {
				// The test is on the text of Seq_in_index. An index over three columns gives three
				// source rows, and only the row reading 1 becomes a record.
				if (Variants.VarToStr(FRecordSetHelper[4]) != "1") {
					continue;
				}
				FMemDataHelper.InitRecord();
				CopyRecord(new int[] {
					1, 3
				}, new int[] {
					3, 6
				});
				FMemDataHelper[2] = Catalog;
				FMemDataHelper[5] = Catalog;
				FMemDataHelper[7] = Variants.VarToStr(FRecordSetHelper[2]) == "0" ? 1 : 0;
				FMemDataHelper.AppendRecord();
			}
		}

		protected internal override Devart.Dac.TData GetConstraints(TStrings Restrictions) {
			Devart.Dac.TData GetConstraintsRet = default;
			string Schema = default, sqlTmp = default;
			string Name = default, ConstrName = default, Types = default, TypesSQL = default;
			// Older servers get FMemData opened with the constraint fields and no rows. From
			// version 5, information_schema.table_constraints is filtered by schema, table,
			// constraint name and type.
			if (FRecordSet.FCommand.FConnection.ServerPrimaryVer < 5) {
				CreateConstraintsFields();
				FMemData.Open();
				GetConstraintsRet = FMemData;
			} else {
				Schema = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
				Name = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
				ConstrName = SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_NAME"));
				Types = SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_TYPE"));
				sqlTmp = "";
				AddWhere(ref sqlTmp, "TABLE_SCHEMA", Schema, false);
				AddWhere(ref sqlTmp, "TABLE_NAME", Name, false);
				AddWhere(ref sqlTmp, "CONSTRAINT_NAME", ConstrName, false);
				TypesSQL = GetTypesForSQL(Types);
				if (!string.IsNullOrEmpty(TypesSQL)) {
					if (!string.IsNullOrEmpty(sqlTmp)) {
						sqlTmp = sqlTmp + " AND ";
					}
					sqlTmp = sqlTmp + "CONSTRAINT_TYPE IN (" + TypesSQL + ")";
				}
				if (!string.IsNullOrEmpty(sqlTmp)) {
					sqlTmp = "WHERE " + sqlTmp;
				}
				FRecordSet.Close();
				// The INDEX_* columns are empty one-character values, so the result has those
				// columns but no index data.
				FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(@"SELECT cast('' as char(1)) TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, CONSTRAINT_NAME, CONSTRAINT_TYPE, cast('' as char(1)) INDEX_CATALOG, cast('' as char(1)) INDEX_OWNER, cast('' as char(1)) INDEX_NAME FROM information_schema.table_constraints %s ORDER BY TABLE_SCHEMA, TABLE_NAME, CONSTRAINT_NAME", new object[] {sqlTmp
				}));
				FRecordSet.Open();
				GetConstraintsRet = FRecordSet;
			}
			return GetConstraintsRet;
		}

		/// <summary>
		/// Lists databases with SHOW DATABASES for every server version. The rows are copied into
		/// FMemData in the same open, create, copy, close, rewind order as the other SHOW paths.
		/// </summary>
		protected internal override Devart.Dac.TData GetDatabases(TStrings Restrictions) {
			Devart.Dac.TData GetDatabasesRet = default;
			FRecordSet.Close();
			FRecordSet.SetSQL(@"SHOW DATABASES");
			FRecordSet.Open();
			CreateDatabasesFields();
			FMemData.Open();
			CopyDatabasesData(Restrictions);
			FRecordSet.Close();
			FMemData.SetToBegin();
			GetDatabasesRet = FMemData;
			return GetDatabasesRet;
		}

		/// <summary>
		/// Copies the single column of each SHOW DATABASES row to field 1. No restriction is read,
		/// so every row returned is listed.
		/// </summary>
		protected internal void CopyDatabasesData(TStrings Restrictions) {
			FMemDataHelper.AllocBuffer();
			FRecordSetHelper.AllocBuffer();
			while (FRecordSetHelper.NextRecord()) {
				FMemDataHelper.InitRecord();
				CopyRecord(new int[] {1
				}, new int[] {1
				});
				FMemDataHelper.AppendRecord();
			}
		}

		#region class TCRMetaData
		static TMySQLMetaData() {
			// Runs the MyClassesUni unit's class constructor before any member of this type is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyClassesUni).TypeHandle);
		}
		#endregion

	}
}
