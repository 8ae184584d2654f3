/*
 * Supplies catalog metadata for an OLE DB connection: tables, columns, procedures and their
 * parameters, indexes, index columns, constraints and databases. Each method reads a restrictions
 * list of NAME=value pairs. It then loads the shared record set FRecordSet, either from an OLE DB
 * schema rowset or from catalog SQL. The result goes back directly, or is copied row by row into
 * FMemData through the layouts of the Create*Fields methods and the Copy*Data helpers. The
 * connection picks the branch: the Azure edition gets SQL text, prCompact gets fewer restrictions
 * or an empty result, and other providers get schema rowsets. FRecordSet is assigned only by
 * CreateRecordSet, so that must have run before any query method.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.Sdac.Units;
namespace Devart.Sdac {
    /// <summary>
    ///   Used for retrieving information about the structure of a database.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
    public partial class TOLEDBMetaData : Devart.Dac.TCRMetaData {
        /// <summary>
        /// The one record set every query method reuses. Each call reloads, opens and often closes
        /// it, so a result handed back as FRecordSet itself stays valid only until the next
        /// metadata call reloads it.
        /// </summary>
        protected internal TOLEDBRecordSet FRecordSet;

        /// <summary>
        /// Forces the class constructor of OLEDBAccessUni to run before this type is used, so
        /// static state set up there exists before the first query; RunClassConstructor does
        /// nothing if it has already run.
        /// </summary>
        static TOLEDBMetaData() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
        }

        /// <summary>
        /// Keeps the new record set in FRecordSet as well as returning it, because the query
        /// methods below reach it through that field.
        /// </summary>
        protected internal override Devart.Dac.TCRRecordSet CreateRecordSet() {
            FRecordSet = new TOLEDBRecordSet();
            return FRecordSet;
        }

        /// <summary>
        /// Adds "Databases" to the inherited metadata kinds and sorts again, so the new entry lands
        /// in alphabetical order instead of at the end.
        /// </summary>
        protected internal override void InternalGetMetaDataKindsList(Elrevia.Vcl.TStringList List) {
            base.InternalGetMetaDataKindsList(List);
            List.Add("Databases");
            List.Sort();
        }

        /// <summary>
        /// Chooses the function that turns an owner id into a schema name in generated SQL. Primary
        /// version 9 or later gives "schema_name", anything lower gives "user_name". Example: on
        /// version 8, GetSchemaNameFunc() + "(uid)" becomes "user_name(uid)". The two assertions
        /// require a record set and a connection before the version is read.
        /// </summary>
        internal string GetSchemaNameFunc() {
            if (FRecordSet == null)
                Elrevia.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11833);
            if (FRecordSet.FCommand.FConnection == null)
                Elrevia.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11834);
            if (FRecordSet.FCommand.FConnection.DBMSPrimaryVer >= 9)
                return "schema_name";
            else
                return "user_name";
        }

        // IMetaData methods
        protected internal override Devart.Dac.TData GetTables(Elrevia.Vcl.TStrings Restrictions) {
            // Holds the table types, each queried separately below.
            Elrevia.Vcl.TStringList Params;
            // Every restriction value is trimmed, so surrounding spaces in the restrictions list
            // never reach the provider.
            string TableCatalog = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG"));
            string TableSchema = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
            string TableName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
            // SCOPE is compared after upper-casing, so "local" and "Local" both match "LOCAL".
            string Scope = Devart.Dac.Units.MemUtils.AnsiUpperCase(Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SCOPE")));
            string TableTypes;
            // With SCOPE=LOCAL any TABLE_TYPE restriction is ignored and the types are fixed to
            // tables and views.
            if (Scope == "LOCAL")
                TableTypes = "TABLE,VIEW";
            else
                TableTypes = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE"));

            IRowset SchemaRowset;
            // Positional restrictions for the OLE DB TABLES rowset: catalog, schema, table name,
            // table type. Slots never assigned stay null, so that column is not restricted.
            object[] TableArgs = new object[4];
            // prCompact gets no catalog or schema restriction, so TABLE_CATALOG and TABLE_SCHEMA
            // have no effect there.
            if (FRecordSet.FCommand.FConnection.FProvider != TOLEDBProvider.prCompact) {
                TableArgs[0] = TableCatalog;
                TableArgs[1] = TableSchema;
            }
            TableArgs[2] = TableName;

            Params = new Elrevia.Vcl.TStringList();
            try {
                // ParseTypes fills Params from the type list, and each entry becomes its own
                // schema rowset request because the type restriction holds one value. Example: if
                // it yields TABLE and VIEW, two requests run and their rows are appended one after
                // another to the same FMemData.
                ParseTypes(TableTypes, Params);

                // The layout is built and FMemData opened once, before the loop, so rows from
                // every type accumulate instead of each pass starting over.
                CreateTablesFields();
                FMemData.Open();
                for (int i = 0; i < Params.Count; i++) {
                    TableArgs[3] = Params.get_Strings(i);
                    SchemaRowset = FRecordSet.FCommand.FConnection.GetSchemaRowset(Devart.Sdac.Units.OleDbConstants.DBSCHEMA_TABLES, TableArgs);
                    // Each pass swaps the rowset under FRecordSet, opens it, copies it and closes
                    // it, so the next type can be loaded into the same record set.
                    FRecordSet.SetIRowset(SchemaRowset, false);
                    FRecordSet.Open();
                    CopyTablesData(Restrictions);
                    FRecordSet.Close();
                }
            } finally {
                // Freed in finally so an error from the provider in any pass does not leak the
                // list.
                Params.Free();
            }

            // Rewinds the collected rows so the caller starts at the first one.
            FMemData.SetToBegin();
            return FMemData;
        }

        /// <summary>
        /// Copies each row of the open tables rowset by position. Source columns 1-4 and 8-9 go to
        /// targets 1-6, which CreateTablesFields defines as TABLE_CATALOG, TABLE_SCHEMA,
        /// TABLE_NAME, TABLE_TYPE, DATE_CREATED and DATE_MODIFIED. Both helpers get buffers before
        /// the loop; each row then runs InitRecord, CopyRecord and AppendRecord.
        /// </summary>
        protected internal virtual void CopyTablesData(Elrevia.Vcl.TStrings Restrictions) {
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord()) {
                FMemDataHelper.InitRecord();
                CopyRecord(new int[] { 1, 2, 3, 4, 8, 9 }, new int[] { 1, 2, 3, 4, 5, 6 });
                FMemDataHelper.AppendRecord();
            }
        }

        /// <summary>
        /// Returns column metadata in the CreateColumnsFields layout. On the Azure edition, rows
        /// come from a catalog query whose aliases repeat those field names, and FRecordSet itself
        /// is returned. Otherwise the OLE DB COLUMNS rowset is converted into FMemData.
        /// </summary>
        protected internal override Devart.Dac.TData GetColumns(Elrevia.Vcl.TStrings Restrictions) {
            Devart.Dac.TData Result;
            string TableCatalog = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG"));
            string TableSchema = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
            string TableName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
            string ColumnName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME"));
            IRowset SchemaRowset;

            // This branch does not use TABLE_CATALOG; the catalog column always comes from
            // db_name().
            if (FRecordSet.FCommand.FConnection.IsSQLAzureEdition()) {
                string SQLWhere = "";
                // The AddWhere calls collect the optional conditions in SQLWhere. If it is still
                // empty afterwards nothing is added to the fixed WHERE; otherwise it gets a
                // leading AND so it follows the join condition.
                AddWhere(ref SQLWhere, "schema_name(o.uid)", TableSchema, false);
                AddWhere(ref SQLWhere, "o.name", TableName, false);
                AddWhere(ref SQLWhere, "c.name", ColumnName, false);
                if (!string.IsNullOrEmpty(SQLWhere))
                    SQLWhere = " AND " + SQLWhere;

                // Only objects of type U, V or S are listed. The left join keeps columns with no
                // default constraint, which get a null DEFAULT_VALUE, and ordering by colorder
                // keeps each table's columns in declared order.
                FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(
                    "SELECT \r\n" +
                    "  CAST(db_name() AS VARCHAR(128)) AS TABLE_CATALOG,\r\n" +
                    "  CAST(schema_name(o.uid) AS VARCHAR(128)) AS TABLE_SCHEMA,\r\n" +
                    "  CAST(o.name AS VARCHAR(128)) AS TABLE_NAME,\r\n" +
                    "  CAST(c.name AS VARCHAR(128)) AS COLUMN_NAME,\r\n" +
                    "  c.colorder /*WAR undoc*/ AS POSITION,\r\n" +
                    "  c.xtype AS DATA_TYPE,\r\n" +
                    "  CASE \r\n" +
                    "    WHEN c.xtype = 36 THEN 38 -- uniqueidentifier (GUID) \r\n" +
                    "    ELSE c.length \r\n" +
                    "  END AS DATA_LENGTH,\r\n" +
                    "  CASE \r\n" +
                    "    WHEN c.scale IS NULL THEN NULL \r\n" +
                    "    ELSE c.prec \r\n" +
                    "  END AS DATA_PRECISION,\r\n" +
                    "  c.scale AS DATA_SCALE,\r\n" +
                    "  c.isnullable AS NULLABLE,\r\n" +
                    "  dc.definition AS DEFAULT_VALUE \r\n" +
                    "FROM \r\n" +
                    "  sysobjects o, syscolumns c \r\n" +
                    "  LEFT JOIN sys.default_constraints dc ON (c.cdefault = dc.object_id) \r\n" +
                    "WHERE \r\n" +
                    "  o.type in ('U', 'V', 'S') \r\n" +
                    "  AND o.id = c.id \r\n" +
                    "  %s\r\n" +
                    "ORDER BY o.uid, o.name, c.colorder",
                    new object[] { SQLWhere }));
                // The open FRecordSet is returned without copying into FMemData, so the NULLABLE
                // and DATA_PRECISION handling in CopyColumnsData does not apply on this path.
                FRecordSet.Open();
                Result = FRecordSet;
            }
            else {
                // Restriction slots for the OLE DB COLUMNS rowset are catalog, schema, table and
                // column; as for tables, prCompact leaves catalog and schema null.
                object[] TableArgs = new object[4];
                if (FRecordSet.FCommand.FConnection.FProvider != TOLEDBProvider.prCompact) {
                    TableArgs[0] = TableCatalog;
                    TableArgs[1] = TableSchema;
                }
                TableArgs[2] = TableName;
                TableArgs[3] = ColumnName;

                SchemaRowset = FRecordSet.FCommand.FConnection.GetSchemaRowset(Devart.Sdac.Units.OleDbConstants.DBSCHEMA_COLUMNS, TableArgs);
                FRecordSet.SetIRowset(SchemaRowset, false);
                FRecordSet.Open();

                // FRecordSet is already open here, which CopyColumnsData relies on when it looks
                // up source fields by name.
                CreateColumnsFields();
                FMemData.Open();
                CopyColumnsData(Restrictions);
                FRecordSet.Close();

                FMemData.SetToBegin();
                Result = FMemData;
            }
            return Result;
        }

        /// <summary>
        /// Looks up source field numbers by name once, before the loop, so the copy follows
        /// whatever column order the provider's rowset has rather than fixed positions.
        /// </summary>
        protected internal virtual void CopyColumnsData(Elrevia.Vcl.TStrings Restrictions) {
            object v;
            int i;
            int _TABLE_CATALOG = FRecordSet.FieldByName("TABLE_CATALOG").FieldNo;
            int _TABLE_SCHEMA = FRecordSet.FieldByName("TABLE_SCHEMA").FieldNo;
            int _TABLE_NAME = FRecordSet.FieldByName("TABLE_NAME").FieldNo;
            int _COLUMN_NAME = FRecordSet.FieldByName("COLUMN_NAME").FieldNo;
            int _ORDINAL_POSITION = FRecordSet.FieldByName("ORDINAL_POSITION").FieldNo;
            int _DATA_TYPE = FRecordSet.FieldByName("DATA_TYPE").FieldNo;
            int _CHARACTER_MAXIMUM_LENGTH = FRecordSet.FieldByName("CHARACTER_MAXIMUM_LENGTH").FieldNo;
            int _NUMERIC_PRECISION = FRecordSet.FieldByName("NUMERIC_PRECISION").FieldNo;
            int _NUMERIC_SCALE = FRecordSet.FieldByName("NUMERIC_SCALE").FieldNo;
            int _DATETIME_PRECISION = FRecordSet.FieldByName("DATETIME_PRECISION").FieldNo;
            int _IS_NULLABLE = FRecordSet.FieldByName("IS_NULLABLE").FieldNo;
            int _COLUMN_DEFAULT = FRecordSet.FieldByName("COLUMN_DEFAULT").FieldNo;

            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord()) {
                FMemDataHelper.InitRecord();
                // Ten source fields go to targets 1-9 and 11; target 10 (NULLABLE) is skipped here
                // and set below from IS_NULLABLE.
                CopyRecord(
                    new int[] { _TABLE_CATALOG, _TABLE_SCHEMA, _TABLE_NAME, _COLUMN_NAME, _ORDINAL_POSITION,
                        _DATA_TYPE, _CHARACTER_MAXIMUM_LENGTH, _NUMERIC_PRECISION, _NUMERIC_SCALE, _COLUMN_DEFAULT },
                    new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 11 });

                // A non-null DATETIME_PRECISION overwrites target 8 (DATA_PRECISION) after the
                // copy. Example: NUMERIC_PRECISION null and DATETIME_PRECISION 3 gives
                // DATA_PRECISION 3, while a numeric column with a null DATETIME_PRECISION keeps
                // its NUMERIC_PRECISION.
                v = FRecordSetHelper[_DATETIME_PRECISION];
                if (!Elrevia.Vcl.Units.Variants.VarIsNull(v))
                    FMemDataHelper[8] = v;

                // IS_NULLABLE becomes 1 when it converts to true and 0 otherwise, so NULLABLE
                // holds a number rather than a boolean.
                v = FRecordSetHelper[_IS_NULLABLE];
                if (System.Convert.ToBoolean(v))
                    i = 1;
                else
                    i = 0;

                FMemDataHelper[10] = i;

                FMemDataHelper.AppendRecord();
            }
        }

        /// <summary>
        /// Returns procedure and function metadata in the CreateProceduresFields layout. For
        /// prCompact it returns FMemData opened with no rows appended. For other providers it
        /// returns FRecordSet loaded from a catalog query.
        /// </summary>
        protected internal override Devart.Dac.TData GetProcedures(Elrevia.Vcl.TStrings Restrictions) {
            Devart.Dac.TData Result;
            if (FRecordSet.FCommand.FConnection.FProvider == TOLEDBProvider.prCompact) {
                CreateProceduresFields();
                FMemData.Open();
                Result = FMemData;
            } else {
                string ProcedureSchema = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
                string ProcedureName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
                // SCOPE=LOCAL selects the sysobjects columns uid, xtype and crdate. Any other
                // scope, including none, reads sys.all_objects with schema_id, type, create_date
                // and modify_date.
                string Scope = Devart.Dac.Units.MemUtils.AnsiUpperCase(Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SCOPE")));

                string SQLWhere = "";
                if (Scope == "LOCAL")
                    AddWhere(ref SQLWhere, GetSchemaNameFunc() + "(uid)", ProcedureSchema, false);
                else
                    AddWhere(ref SQLWhere, GetSchemaNameFunc() + "(schema_id)", ProcedureSchema, false);
                AddWhere(ref SQLWhere, "name", ProcedureName, false);
                // SQLWhere sits in front of the type filter in "WHERE %1:s (...)", so it gets a
                // trailing AND. Example: a PROCEDURE_NAME restriction gives WHERE <name condition>
                // AND (xtype in (...)); with no restrictions it stays WHERE (xtype in (...)).
                if (!string.IsNullOrEmpty(SQLWhere))
                    SQLWhere = SQLWhere + " AND";

                string SQL;
                if (Scope == "LOCAL") {
                    // The first half of the UNION lists procedures and functions, with OVERLOAD 1
                    // for types P and X and 0 otherwise. The second half adds one row per numbered
                    // procedure with procedure_number as OVERLOAD. %0:s and %1:s each appear
                    // twice, so both halves get the same schema function and filter; DATE_MODIFIED
                    // is always a null DATETIME here.
                    SQL = Devart.Dac.Units.CRFunctions._Format(
                        "SELECT \r\n" +
                        "  CAST(db_name() AS VARCHAR(128)) AS PROCEDURE_CATALOG,\r\n" +
                        "  CAST(%0:s(uid) AS VARCHAR(128)) AS PROCEDURE_SCHEMA,\r\n" +
                        "  CAST(name AS VARCHAR(128)) AS PROCEDURE_NAME,\r\n" +
                        "  CAST(xtype AS VARCHAR(2)) AS PROCEDURE_TYPE,\r\n" +
                        "  crdate AS DATE_CREATED,\r\n" +
                        "  CAST(null AS DATETIME) AS DATE_MODIFIED,\r\n" +
                        "  CASE \r\n" +
                        "    WHEN xtype IN ('P','X') THEN 1 \r\n" +
                        "    ELSE 0 \r\n" +
                        "  END AS OVERLOAD \r\n" +
                        "FROM sysobjects o\r\n" +
                        "WHERE %1:s (xtype in ('P','FN','TF','X'))\r\n" +
                        "UNION \r\n" +
                        "SELECT \r\n" +
                        "  CAST(db_name() AS VARCHAR(128)) AS PROCEDURE_CATALOG,\r\n" +
                        "  CAST(%0:s(uid) AS VARCHAR(128)) AS PROCEDURE_SCHEMA,\r\n" +
                        "  CAST(name AS VARCHAR(128)) AS PROCEDURE_NAME,\r\n" +
                        "  CAST(xtype AS VARCHAR(2)) AS PROCEDURE_TYPE,\r\n" +
                        "  crdate AS DATE_CREATED,\r\n" +
                        "  CAST(null AS DATETIME) AS DATE_MODIFIED,\r\n" +
                        "  procedure_number AS OVERLOAD \r\n" +
                        "FROM sysobjects o JOIN sys.numbered_procedures p on (p.object_id = o.id)\r\n" +
                        "WHERE %1:s (xtype in ('P','X'))",
                        new object[] { GetSchemaNameFunc(), SQLWhere });
                } else {
                    // Same shape as the LOCAL query but over sys.all_objects. It also lets type
                    // 'IF' through in the first half and fills DATE_MODIFIED from modify_date.
                    SQL = Devart.Dac.Units.CRFunctions._Format(
                        "SELECT \r\n" +
                        "  CAST(db_name() AS VARCHAR(128)) AS PROCEDURE_CATALOG,\r\n" +
                        "  CAST(%0:s(schema_id) AS VARCHAR(128)) AS PROCEDURE_SCHEMA,\r\n" +
                        "  CAST(name AS VARCHAR(128)) AS PROCEDURE_NAME,\r\n" +
                        "  CAST(type AS VARCHAR(2)) AS PROCEDURE_TYPE,\r\n" +
                        "  create_date AS DATE_CREATED,\r\n" +
                        "  modify_date AS DATE_MODIFIED,\r\n" +
                        "  CASE \r\n" +
                        "    WHEN type IN ('P','X') THEN 1 \r\n" +
                        "    ELSE 0 \r\n" +
                        "  END AS OVERLOAD \r\n" +
                        "FROM sys.all_objects o\r\n" +
                        "WHERE %1:s (type in ('P','FN','TF','X','IF'))\r\n" +
                        "UNION \r\n" +
                        "SELECT \r\n" +
                        "  CAST(db_name() AS VARCHAR(128)) AS PROCEDURE_CATALOG,\r\n" +
                        "  CAST(%0:s(schema_id) AS VARCHAR(128)) AS PROCEDURE_SCHEMA,\r\n" +
                        "  CAST(name AS VARCHAR(128)) AS PROCEDURE_NAME,\r\n" +
                        "  CAST(type AS VARCHAR(2)) AS PROCEDURE_TYPE,\r\n" +
                        "  create_date AS DATE_CREATED,\r\n" +
                        "  modify_date AS DATE_MODIFIED,\r\n" +
                        "  procedure_number AS OVERLOAD \r\n" +
                        "FROM sys.all_objects o JOIN sys.numbered_procedures p on (p.object_id = o.object_id)\r\n" +
                        "WHERE %1:s (type in ('P','X'))",
                        new object[] { GetSchemaNameFunc(), SQLWhere });
                }
                // Ordinals 2 and 3 sort the whole UNION by PROCEDURE_SCHEMA, then PROCEDURE_NAME.
                FRecordSet.SetSQL(SQL + " ORDER BY 2, 3");
                FRecordSet.Open();
                Result = FRecordSet;
            }
            return Result;
        }

        /// <summary>
        /// Returns parameter metadata in the CreateProcedureParametersFields layout; prCompact gets
        /// an empty FMemData. Azure reads sys.sp_procedure_params_managed, other providers the OLE
        /// DB PROCEDURE_PARAMETERS rowset. Both feed CopyProcedureParametersData, which finds
        /// source fields by name, so both must expose the same column names.
        /// </summary>
        protected internal override Devart.Dac.TData GetProcedureParameters(Elrevia.Vcl.TStrings Restrictions) {
            Devart.Dac.TData Result;
            string ProcedureCatalog;
            string ProcedureSchema;
            string ProcedureName;
            string ParameterName;
            IRowset SchemaRowset;
            if (FRecordSet.FCommand.FConnection.FProvider == TOLEDBProvider.prCompact) {
                CreateProcedureParametersFields();
                FMemData.Open();
                Result = FMemData;
            } else {
                ProcedureCatalog = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_CATALOG"));
                ProcedureSchema = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
                ProcedureName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
                ParameterName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PARAMETER_NAME"));

                if (FRecordSet.FCommand.FConnection.IsSQLAzureEdition()) {
                    // On the Azure edition a procedure name is required. Without one, a
                    // System.Exception is raised with the SRestrictionMustBeSet resource message,
                    // formatted with "PROCEDURE_NAME".
                    if (string.IsNullOrEmpty(ProcedureName)) {
                        Elrevia.Delphi.ClassReference ExceptionClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle);
                        string Message = Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRestrictionMustBeSet");
                        throw Elrevia.Vcl.ExceptionHelper.CreateFmt(ExceptionClass, Message, new object[] { "PROCEDURE_NAME" });
                    }
                    // Each optional value becomes the bare SQL NULL or an N'...' literal with
                    // embedded quotes doubled. Example: schema a'b becomes N'a''b', and an empty
                    // parameter name becomes NULL.
                    if (string.IsNullOrEmpty(ProcedureSchema))
                        ProcedureSchema = "NULL";
                    else
                        ProcedureSchema = "N'" + ProcedureSchema.Replace("'", "''") + "'";
                    if (string.IsNullOrEmpty(ParameterName))
                        ParameterName = "NULL";
                    else
                        ParameterName = "N'" + ParameterName.Replace("'", "''") + "'";
                    // The format string already wraps the procedure name in N'...', so only its
                    // quotes are doubled here. The procedure's second argument is passed as NULL,
                    // and PROCEDURE_CATALOG is not used on this path.
                    FRecordSet.SetSQL(
                        Devart.Dac.Units.CRFunctions._Format("exec sys.sp_procedure_params_managed N'%s', NULL, %s, %s",
                            new object[] { ProcedureName.Replace("'", "''"), ProcedureSchema, ParameterName }));
                    FRecordSet.Open();
                } else {
                    // Restriction slots for the OLE DB PROCEDURE_PARAMETERS rowset are catalog,
                    // schema, procedure name and parameter name. Catalog and schema are always
                    // filled here because prCompact never reaches this branch.
                    object[] TableArgs = new object[4];
                    TableArgs[0] = ProcedureCatalog;
                    TableArgs[1] = ProcedureSchema;
                    TableArgs[2] = ProcedureName;
                    TableArgs[3] = ParameterName;

                    SchemaRowset = FRecordSet.FCommand.FConnection.GetSchemaRowset(Devart.Sdac.Units.OleDbConstants.DBSCHEMA_PROCEDURE_PARAMETERS, TableArgs);
                    FRecordSet.SetIRowset(SchemaRowset, false);
                    FRecordSet.Open();
                }

                // Whichever source was opened is copied into the new layout, then FRecordSet is
                // closed, so only FMemData is handed back.
                CreateProcedureParametersFields();
                FMemData.Open();
                CopyProcedureParametersData(Restrictions);
                FRecordSet.Close();

                FMemData.SetToBegin();
                Result = FMemData;
            }
            return Result;
        }

        /// <summary>
        /// Copies parameter rows by field name into the CreateProcedureParametersFields layout.
        /// Nine fields go straight to targets 1-5 and 7-10; target 6 (DIRECTION) is derived from
        /// PARAMETER_TYPE.
        /// </summary>
        protected internal virtual void CopyProcedureParametersData(Elrevia.Vcl.TStrings Restrictions) {
            int Dir;
            int _PROCEDURE_CATALOG = FRecordSet.FieldByName("PROCEDURE_CATALOG").FieldNo;
            int _PROCEDURE_SCHEMA = FRecordSet.FieldByName("PROCEDURE_SCHEMA").FieldNo;
            int _PROCEDURE_NAME = FRecordSet.FieldByName("PROCEDURE_NAME").FieldNo;
            int _PARAMETER_NAME = FRecordSet.FieldByName("PARAMETER_NAME").FieldNo;
            int _ORDINAL_POSITION = FRecordSet.FieldByName("ORDINAL_POSITION").FieldNo;
            int _PARAMETER_TYPE = FRecordSet.FieldByName("PARAMETER_TYPE").FieldNo;
            int _DATA_TYPE = FRecordSet.FieldByName("DATA_TYPE").FieldNo;
            int _CHARACTER_MAXIMUM_LENGTH = FRecordSet.FieldByName("CHARACTER_MAXIMUM_LENGTH").FieldNo;
            int _NUMERIC_PRECISION = FRecordSet.FieldByName("NUMERIC_PRECISION").FieldNo;
            int _NUMERIC_SCALE = FRecordSet.FieldByName("NUMERIC_SCALE").FieldNo;

            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            string s = null;
            while (FRecordSetHelper.NextRecord()) {
                FMemDataHelper.InitRecord();
                CopyRecord(
                    new int[] { _PROCEDURE_CATALOG, _PROCEDURE_SCHEMA, _PROCEDURE_NAME, _PARAMETER_NAME,
                        _ORDINAL_POSITION, _DATA_TYPE, _CHARACTER_MAXIMUM_LENGTH, _NUMERIC_PRECISION, _NUMERIC_SCALE },
                    new int[] { 1, 2, 3, 4, 5, 7, 8, 9, 10 });

                // PARAMETER_TYPE 1 gives IN, 2 gives IN/OUT, and 3 or 4 both give OUT. Example: a
                // row with PARAMETER_TYPE 2 is listed with DIRECTION IN/OUT.
                Dir = System.Convert.ToInt32(FRecordSetHelper[_PARAMETER_TYPE]);
                switch (Dir) {
                case 1:
                    s = "IN";
                    break;
                case 2:
                    s = "IN/OUT";
                    break;
                case 3:
                case 4:
                    s = "OUT";
                    break;
                }
                FMemDataHelper[6] = s;

                FMemDataHelper.AppendRecord();
            }
        }

        /// <summary>
        /// Returns index metadata as the open FRecordSet in all three branches. Each query yields
        /// the same columns: table catalog, schema and name; index catalog, schema and name; and
        /// UNIQUE as 0 or 1. The Azure check is tested before the prCompact check.
        /// </summary>
        protected internal override Devart.Dac.TData GetIndexes(Elrevia.Vcl.TStrings Restrictions) {
            string SQL;
            string SQLWhere;
            string RawTableName;
            string RawTableQualifier;
            string TableCatalog = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG"));
            string TableSchema = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
            string TableName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
            string IndexName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));

            // The Azure branch reads sys.indexes and leaves out indexes on objects of type 'S' and
            // entries whose name starts with _WA_Sys_. TABLE_CATALOG is ignored; db_name() fills
            // both catalog columns.
            if (FRecordSet.FCommand.FConnection.IsSQLAzureEdition()) {
                SQLWhere = "";
                AddWhere(ref SQLWhere, "schema_name(o.uid)", TableSchema, false);
                AddWhere(ref SQLWhere, "o.name", TableName, false);
                AddWhere(ref SQLWhere, "x.name", IndexName, false);
                if (!string.IsNullOrEmpty(SQLWhere))
                    SQLWhere = " AND " + SQLWhere;

                // is_unique is folded to 0 or 1 so UNIQUE carries the same values as in the other
                // branches.
                SQL =
                    "SELECT \r\n" +
                    "  CAST(db_name() AS VARCHAR(128)) AS TABLE_CATALOG,\r\n" +
                    "  CAST(schema_name(o.uid) AS VARCHAR(128)) AS TABLE_SCHEMA,\r\n" +
                    "  CAST(o.name AS VARCHAR(128)) AS TABLE_NAME,\r\n" +
                    "  CAST(db_name() AS VARCHAR(128)) AS INDEX_CATALOG,\r\n" +
                    "  CAST(schema_name(o.uid) AS VARCHAR(128)) AS INDEX_SCHEMA,\r\n" +
                    "  CAST(x.name AS VARCHAR(128)) AS INDEX_NAME,\r\n" +
                    "  CASE x.is_unique \r\n" +
                    "    WHEN 0 THEN 0 ELSE 1 \r\n" +
                    "  END AS [UNIQUE] \r\n" +
                    "FROM sysobjects o, sys.indexes x \r\n" +
                    "WHERE \r\n" +
                    "  o.id = x.object_id \r\n" +
                    "  AND o.xtype <> 'S' \r\n" +
                    "  AND LEFT(x.name, 8/*_WA_Sys_*/) <> '_WA_Sys_'\r\n" +
                    "  %s \r\n" +
                    "ORDER BY o.uid, o.name, x.name";
                FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(SQL, new object[] { SQLWhere }));
            }
            else if (FRecordSet.FCommand.FConnection.FProvider != TOLEDBProvider.prCompact) {
                // A catalog restriction is normalized into the qualifier placed before the catalog
                // views (%1:s..sysobjects). An unquoted, single-quoted copy becomes the literal
                // shown as TABLE_CATALOG and INDEX_CATALOG. Without a catalog the qualifier is
                // empty and db_name() supplies those columns.
                if (!string.IsNullOrEmpty(TableCatalog)) {
                    RawTableQualifier = Devart.Sdac.Units.OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(TableCatalog, false, false);
                    RawTableName = Devart.Sdac.Units.OLEDBAccessUni.OLEDBSQLInfo.UnQuote(RawTableQualifier);
                    RawTableName = Elrevia.Vcl.Units.SysUtils.AnsiQuotedStr(RawTableName, '\'');
                } else {
                    RawTableQualifier = "";
                    RawTableName = "CAST(db_name() AS VARCHAR(128))";
                }

                SQLWhere = "";
                AddWhere(ref SQLWhere, GetSchemaNameFunc() + "(o.uid)", TableSchema, false);
                AddWhere(ref SQLWhere, "o.name", TableName, false);
                AddWhere(ref SQLWhere, "x.name", IndexName, false);
                if (!string.IsNullOrEmpty(SQLWhere))
                    SQLWhere = " AND " + SQLWhere;

                // Arguments by position: %0:s catalog expression, %1:s database qualifier, %2:s
                // extra filter, %3:s the GetSchemaNameFunc function; %0:s and %3:s appear twice.
                // UNIQUE comes from bit 0x2 of sysindexes.status.
                SQL =
                    "SELECT \r\n" +
                    "  %0:s AS TABLE_CATALOG,\r\n" +
                    "  CAST(%3:s(o.uid) AS VARCHAR(128)) AS TABLE_SCHEMA,\r\n" +
                    "  CAST(o.name AS VARCHAR(128)) AS TABLE_NAME,\r\n" +
                    "  %0:s AS INDEX_CATALOG,\r\n" +
                    "  CAST(%3:s(o.uid) AS VARCHAR(128)) AS INDEX_SCHEMA,\r\n" +
                    "  CAST(x.name AS VARCHAR(128)) AS INDEX_NAME,\r\n" +
                    "  (CASE WHEN x.status & 0x2 <> 0 THEN 1 ELSE 0 END) AS [UNIQUE] \r\n" +
                    "FROM %1:s..sysobjects o, %1:s..sysindexes x \r\n" +
                    "WHERE \r\n" +
                    "  o.id = x.id \r\n" +
                    "  AND o.xtype <> 'S' \r\n" +
                    "  AND LEFT(x.name, 8/*_WA_Sys_*/) <> '_WA_Sys_'\r\n" +
                    "  %2:s \r\n" +
                    "ORDER BY o.uid, o.name, x.name";
                FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(SQL, new object[] { RawTableName, RawTableQualifier, SQLWhere, GetSchemaNameFunc() }));
            }
            else {
                // In the prCompact branch only TABLE_NAME and INDEX_NAME can filter. The query has
                // no fixed WHERE clause, so the filter is prefixed with WHERE rather than AND.
                SQLWhere = "";
                AddWhere(ref SQLWhere, "TABLE_NAME", TableName, false);
                AddWhere(ref SQLWhere, "INDEX_NAME", IndexName, false);
                if (!string.IsNullOrEmpty(SQLWhere))
                    SQLWhere = "WHERE " + SQLWhere;

                // GROUP BY over the index-level columns leaves one row per distinct index, even
                // when the view repeats an index once per indexed column.
                SQL =
                    "SELECT TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, \r\n" +
                    "  INDEX_CATALOG, INDEX_SCHEMA, INDEX_NAME, \r\n" +
                    "  CASE [UNIQUE] WHEN 0 THEN 0 ELSE 1 END AS [UNIQUE] \r\n" +
                    "FROM INFORMATION_SCHEMA.INDEXES \r\n" +
                    "  %s \r\n" +
                    "GROUP BY TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, \r\n" +
                    "  INDEX_CATALOG, INDEX_SCHEMA, INDEX_NAME, [UNIQUE] \r\n" +
                    "ORDER BY TABLE_NAME, INDEX_NAME";
                FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(SQL, new object[] { SQLWhere }));
            }

            // Whichever query was set, FRecordSet is opened and returned directly, without copying
            // into FMemData.
            FRecordSet.Open();
            return FRecordSet;
        }

        /// <summary>
        /// Returns one row per index column in the CreateIndexColumnsFields layout. On the Azure
        /// edition it comes straight from a catalog query returned as FRecordSet; otherwise the OLE
        /// DB INDEXES rowset is converted into FMemData.
        /// </summary>
        protected internal override Devart.Dac.TData GetIndexColumns(Elrevia.Vcl.TStrings Restrictions) {
            Devart.Dac.TData Result;
            string TableCatalog = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG"));
            string TableSchema = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
            string TableName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
            string IndexName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
            IRowset SchemaRowset;

            if (FRecordSet.FCommand.FConnection.IsSQLAzureEdition()) {
                string SQLWhere = "";
                AddWhere(ref SQLWhere, "schema_name(o.uid)", TableSchema, false);
                AddWhere(ref SQLWhere, "o.name", TableName, false);
                AddWhere(ref SQLWhere, "x.name", IndexName, false);
                if (!string.IsNullOrEmpty(SQLWhere))
                    SQLWhere = " AND " + SQLWhere;

                // Links tables, indexes, columns and index-column rows through object, index and
                // column ids, with the same 'S' and _WA_Sys_ exclusions as GetIndexes. key_ordinal
                // becomes COLUMN_POSITION, and is_descending_key decides SORT_ORDER.
                string SQL =
                    "SELECT \r\n" +
                    "  CAST(db_name() AS VARCHAR(128)) AS TABLE_CATALOG,\r\n" +
                    "  CAST(schema_name(o.uid) AS VARCHAR(128)) AS TABLE_SCHEMA,\r\n" +
                    "  CAST(o.name AS VARCHAR(128)) AS TABLE_NAME,\r\n" +
                    "  CAST(db_name() AS VARCHAR(128)) AS INDEX_CATALOG,\r\n" +
                    "  CAST(schema_name(o.uid) AS VARCHAR(128)) AS INDEX_SCHEMA,\r\n" +
                    "  CAST(x.name AS VARCHAR(128)) AS INDEX_NAME,\r\n" +
                    "  CAST(c.name AS VARCHAR(128)) AS COLUMN_NAME,\r\n" +
                    "  xc.key_ordinal AS COLUMN_POSITION,\r\n" +
                    "  (CASE WHEN xc.is_descending_key <> 0 THEN 'DESC' ELSE 'ASC' END) AS SORT_ORDER \r\n" +
                    "FROM sysobjects o, sys.indexes x, syscolumns c, sys.index_columns xc \r\n" +
                    "WHERE \r\n" +
                    "  o.id = x.object_id \r\n" +
                    "  AND o.id = c.id \r\n" +
                    "  AND o.id = xc.object_id \r\n" +
                    "  AND x.index_id = xc.index_id \r\n" +
                    "  AND c.colid = xc.column_id \r\n" +
                    "  AND o.xtype <> 'S' \r\n" +
                    "  AND LEFT(x.name, 8/*_WA_Sys_*/) <> '_WA_Sys_'\r\n" +
                    "  %s \r\n" +
                    "ORDER BY o.uid, o.name, x.name, xc.key_ordinal";
                FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(SQL, new object[] { SQLWhere }));

                FRecordSet.Open();
                Result = FRecordSet;
            }
            else {
                // The OLE DB INDEXES rowset takes five restrictions: catalog, schema, index name,
                // type, table name. Slot 3 stays null, so index type never filters, and prCompact
                // again leaves catalog and schema null.
                object[] TableArgs = new object[5];
                if (FRecordSet.FCommand.FConnection.FProvider != TOLEDBProvider.prCompact) {
                    TableArgs[0] = TableCatalog;
                    TableArgs[1] = TableSchema;
                }
                TableArgs[2] = IndexName;
                TableArgs[4] = TableName;

                SchemaRowset = FRecordSet.FCommand.FConnection.GetSchemaRowset(Devart.Sdac.Units.OleDbConstants.DBSCHEMA_INDEXES, TableArgs);
                FRecordSet.SetIRowset(SchemaRowset, false);
                FRecordSet.Open();

                CreateIndexColumnsFields();
                FMemData.Open();
                CopyIndexColumnsData(Restrictions);
                FRecordSet.Close();

                FMemData.SetToBegin();
                Result = FMemData;
            }
            return Result;
        }

        /// <summary>
        /// The first six rowset columns are copied by position into the table and index name
        /// fields; COLUMN_NAME and ORDINAL_POSITION are found by name. COLLATION 2 becomes DESC and
        /// any other integer ASC. Example: a row with COLLATION 1 gets SORT_ORDER ASC.
        /// </summary>
        protected internal virtual void CopyIndexColumnsData(Elrevia.Vcl.TStrings Restrictions) {
            int f;
            string s;
            int _COLUMN_NAME = FRecordSet.FieldByName("COLUMN_NAME").FieldNo;
            int _ORDINAL_POSITION = FRecordSet.FieldByName("ORDINAL_POSITION").FieldNo;
            int _COLLATION = FRecordSet.FieldByName("COLLATION").FieldNo;

            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord()) {
                FMemDataHelper.InitRecord();
                CopyRecord(
                    new int[] { 1, 2, 3, 4, 5, 6, _COLUMN_NAME, _ORDINAL_POSITION },
                    new int[] { 1, 2, 3, 4, 5, 6, 7, 8 });
                f = System.Convert.ToInt32(FRecordSetHelper[_COLLATION]);
                if (f == 2)
                    s = "DESC";
                else
                    s = "ASC";
                FMemDataHelper[9] = s;
                FMemDataHelper.AppendRecord();
            }
        }

        /// <summary>
        /// Returns table constraints in the CreateConstraintsFields layout, filtered by table,
        /// constraint name and a list of constraint types. On the Azure edition the types become an
        /// o.type filter in a catalog query. Elsewhere each parsed type becomes its own OLE DB
        /// TABLE_CONSTRAINTS request appended to FMemData.
        /// </summary>
        protected internal override Devart.Dac.TData GetConstraints(Elrevia.Vcl.TStrings Restrictions) {
            Devart.Dac.TData Result;
            Elrevia.Vcl.TStringList Types;
            string SQL;
            string SQLWhere;
            IRowset SchemaRowset;
            string TableCatalog = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG"));
            string TableSchema = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
            string TableName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
            string ConstraintName = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_NAME"));
            string ConstraintType;
            // prCompact does not use CONSTRAINT_TYPE; it is treated as empty.
            if (FRecordSet.FCommand.FConnection.FProvider != TOLEDBProvider.prCompact)
                ConstraintType = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_TYPE"));
            else
                ConstraintType = "";

            if (FRecordSet.FCommand.FConnection.IsSQLAzureEdition()) {
                SQLWhere = "";
                // Each known type name maps to its catalog code; unknown names map to nothing, and
                // a comma goes only between two non-empty codes. Example: if ParseTypes yields
                // PRIMARY KEY and CHECK, the filter is o.type in ('PK','C'). Names are compared
                // exactly, so a lowercase check counts as unknown.
                if (!string.IsNullOrEmpty(ConstraintType)) {
                    Types = new Elrevia.Vcl.TStringList();
                    try {
                        ParseTypes(ConstraintType, Types);
                        for (int i = 0; i < Types.Count; i++) {
                            if (Types.get_Strings(i) == "PRIMARY KEY") SQL = "'PK'";
                            else if (Types.get_Strings(i) == "UNIQUE") SQL = "'UQ'";
                            else if (Types.get_Strings(i) == "FOREIGN KEY") SQL = "'F'";
                            else if (Types.get_Strings(i) == "CHECK") SQL = "'C'";
                            else SQL = "";
                            if (!string.IsNullOrEmpty(SQLWhere) && !string.IsNullOrEmpty(SQL))
                                SQLWhere = SQLWhere + ",";
                            SQLWhere = SQLWhere + SQL;
                        }
                    } finally {
                        Types.Free();
                    }

                    if (!string.IsNullOrEmpty(SQLWhere))
                        SQLWhere = "o.type in (" + SQLWhere + ")";
                }
                // These AddWhere calls extend whatever type filter is already in SQLWhere, so all
                // conditions end up in one string, attached after the fixed parent join with a
                // leading AND.
                AddWhere(ref SQLWhere, "schema_name(t_obj.schema_id)", TableSchema, false);
                AddWhere(ref SQLWhere, "t_obj.name", TableName, false);
                AddWhere(ref SQLWhere, "o.name", ConstraintName, false);
                if (!string.IsNullOrEmpty(SQLWhere))
                    SQLWhere = " AND " + SQLWhere;

                // Joins each constraint to its parent table or view through parent_object_id. The
                // INDEX_* columns are typed nulls, so the result has the same columns as the
                // FMemData layout.
                SQL =
                    "SELECT \r\n" +
                    "  CAST(db_name() AS VARCHAR(128)) AS TABLE_CATALOG,\r\n" +
                    "  CAST(schema_name(t_obj.schema_id) AS VARCHAR(128)) AS TABLE_SCHEMA,\r\n" +
                    "  CAST(t_obj.name AS VARCHAR(128)) AS TABLE_NAME,\r\n" +
                    "  CAST(o.name AS VARCHAR(128)) AS CONSTRAINT_NAME,\r\n" +
                    "  CASE o.type \r\n" +
                    "    WHEN 'PK' THEN 'PRIMARY KEY' \r\n" +
                    "    WHEN 'UQ' THEN 'UNIQUE' \r\n" +
                    "    WHEN 'F' THEN 'FOREIGN KEY' \r\n" +
                    "    WHEN 'C' THEN 'CHECK' \r\n" +
                    "    ELSE null \r\n" +
                    "  END AS CONSTRAINT_TYPE,\r\n" +
                    "  CONVERT(varchar(1), null) AS INDEX_CATALOG,\r\n" +
                    "  CONVERT(varchar(1), null) AS INDEX_SCHEMA,\r\n" +
                    "  CONVERT(varchar(1), null) AS INDEX_NAME \r\n" +
                    "FROM \r\n" +
                    "  sys.all_objects o, sys.all_objects t_obj \r\n" +
                    "WHERE \r\n" +
                    "  o.type in ('PK', 'UQ', 'F', 'C') \r\n" +
                    "  AND t_obj.type in ('U', 'V', 'S') \r\n" +
                    "  AND o.parent_object_id = t_obj.object_id \r\n" +
                    "  %s\r\n" +
                    "ORDER BY t_obj.name, o.name";
                FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format(SQL, new object[] { SQLWhere }));

                FRecordSet.Open();
                Result = FRecordSet;
            }
            else {
                // Restriction slots for the OLE DB TABLE_CONSTRAINTS rowset: constraint catalog,
                // schema and name; table catalog, schema and name; constraint type. Constraint
                // catalog and schema stay null. Table catalog and schema are set only for
                // providers other than prCompact.
                object[] TableArgs = new object[7];
                if (FRecordSet.FCommand.FConnection.FProvider != TOLEDBProvider.prCompact) {
                    TableArgs[3] = TableCatalog;
                    TableArgs[4] = TableSchema;
                }
                TableArgs[2] = ConstraintName;
                TableArgs[5] = TableName;

                Types = new Elrevia.Vcl.TStringList();
                try {
                    ParseTypes(ConstraintType, Types);

                    CreateConstraintsFields();
                    FMemData.Open();
                    // One request runs per parsed type, all appended to the FMemData opened above.
                    // For prCompact slot 6 is never assigned, so every pass sends the same
                    // restrictions.
                    for (int i = 0; i < Types.Count; i++) {
                        if (FRecordSet.FCommand.FConnection.FProvider != TOLEDBProvider.prCompact)
                            TableArgs[6] = Types.get_Strings(i);
                        SchemaRowset = FRecordSet.FCommand.FConnection.GetSchemaRowset(Devart.Sdac.Units.OleDbConstants.DBSCHEMA_TABLE_CONSTRAINTS, TableArgs);
                        FRecordSet.SetIRowset(SchemaRowset, false);
                        FRecordSet.Open();

                        CopyConstraintsData(Restrictions);
                        FRecordSet.Close();
                    }
                } finally {
                    Types.Free();
                }

                FMemData.SetToBegin();
                Result = FMemData;
            }
            return Result;
        }

        /// <summary>
        /// Copies the five identifying fields by name. INDEX_CATALOG, INDEX_SCHEMA and INDEX_NAME
        /// are never written and keep what InitRecord gives them.
        /// </summary>
        protected internal virtual void CopyConstraintsData(Elrevia.Vcl.TStrings Restrictions) {
            int _TABLE_CATALOG = FRecordSet.FieldByName("TABLE_CATALOG").FieldNo;
            int _TABLE_SCHEMA = FRecordSet.FieldByName("TABLE_SCHEMA").FieldNo;
            int _TABLE_NAME = FRecordSet.FieldByName("TABLE_NAME").FieldNo;
            int _CONSTRAINT_NAME = FRecordSet.FieldByName("CONSTRAINT_NAME").FieldNo;
            int _CONSTRAINT_TYPE = FRecordSet.FieldByName("CONSTRAINT_TYPE").FieldNo;

            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord()) {
                FMemDataHelper.InitRecord();
                CopyRecord(
                    new int[] { _TABLE_CATALOG, _TABLE_SCHEMA, _TABLE_NAME, _CONSTRAINT_NAME, _CONSTRAINT_TYPE },
                    new int[] { 1, 2, 3, 4, 5 });
                FMemDataHelper.AppendRecord();
            }
        }

        /// <summary>
        /// Returns database names in the one-field CreateDatabasesFields layout. prCompact gets an
        /// empty FMemData; otherwise the OLE DB CATALOGS rowset is read with CATALOG_NAME as its
        /// only restriction.
        /// </summary>
        protected internal override Devart.Dac.TData GetDatabases(Elrevia.Vcl.TStrings Restrictions) {
            Devart.Dac.TData Result;
            string Catalog;
            IRowset SchemaRowset;
            if (FRecordSet.FCommand.FConnection.FProvider == TOLEDBProvider.prCompact) {
                CreateDatabasesFields();
                FMemData.Open();
                Result = FMemData;
            } else {
                Catalog = Elrevia.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("CATALOG_NAME"));

                object[] CatalogArgs = new object[1];
                CatalogArgs[0] = Catalog;

                SchemaRowset = FRecordSet.FCommand.FConnection.GetSchemaRowset(Devart.Sdac.Units.OleDbConstants.DBSCHEMA_CATALOGS, CatalogArgs);
                FRecordSet.SetIRowset(SchemaRowset, false);
                FRecordSet.Open();

                CreateDatabasesFields();
                FMemData.Open();
                CopyDatabasesData(Restrictions);
                FRecordSet.Close();

                FMemData.SetToBegin();
                Result = FMemData;
            }
            return Result;
        }

        /// <summary>
        /// Copies only the first rowset column, the catalog name, into DATABASE_NAME; the remaining
        /// rowset columns are dropped.
        /// </summary>
        protected internal void CopyDatabasesData(Elrevia.Vcl.TStrings Restrictions) {
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord()) {
                FMemDataHelper.InitRecord();
                CopyRecord(new int[] { 1 }, new int[] { 1 });
                FMemDataHelper.AppendRecord();
            }
        }

        /// <summary>
        /// Each Create*Fields method clears FMemData's fields, adds them in a fixed order with
        /// AddField(name, type code, size) and calls InitFields. That order defines the target
        /// numbers the Copy*Data methods write to, so inserting or moving a field shifts those
        /// numbers.
        /// </summary>
        protected internal override void CreateTablesFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", 1, 128);
            AddField("TABLE_SCHEMA", 1, 128);
            AddField("TABLE_NAME", 1, 128);
            AddField("TABLE_TYPE", 1, 20);
            AddField("DATE_CREATED", 8, -1);
            AddField("DATE_MODIFIED", 8, -1);
            FMemData.InitFields();
        }

        /// <summary>
        /// Positions 1-11 here are the targets used by CopyColumnsData, with DATA_PRECISION at 8,
        /// NULLABLE at 10 and DEFAULT_VALUE at 11.
        /// </summary>
        protected internal override void CreateColumnsFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", 1, 128);
            AddField("TABLE_SCHEMA", 1, 128);
            AddField("TABLE_NAME", 1, 128);
            AddField("COLUMN_NAME", 1, 128);
            AddField("POSITION", 4, -1);
            AddField("DATA_TYPE", 4, -1);
            AddField("DATA_LENGTH", 4, -1);
            AddField("DATA_PRECISION", 4, -1);
            AddField("DATA_SCALE", 4, -1);
            AddField("NULLABLE", 4, -1);
            AddField("DEFAULT_VALUE", 14, -1);
            FMemData.InitFields();
        }

        /// <summary>
        /// Serves as the empty result for prCompact; for other providers the catalog query returns
        /// columns with these same names.
        /// </summary>
        protected internal override void CreateProceduresFields() {
            FMemData.Fields.Clear();
            AddField("PROCEDURE_CATALOG", 1, 128);
            AddField("PROCEDURE_SCHEMA", 1, 128);
            AddField("PROCEDURE_NAME", 1, 128);
            AddField("PROCEDURE_TYPE", 1, 0);
            AddField("DATE_CREATED", 8, -1);
            AddField("DATE_MODIFIED", 8, -1);
            AddField("OVERLOAD", 4, -1);
            FMemData.InitFields();
        }

        /// <summary>
        /// DIRECTION at position 6 is the field CopyProcedureParametersData fills from
        /// PARAMETER_TYPE; its longest value, IN/OUT, fits the size of 10.
        /// </summary>
        protected internal override void CreateProcedureParametersFields() {
            FMemData.Fields.Clear();
            AddField("PROCEDURE_CATALOG", 1, 128);
            AddField("PROCEDURE_SCHEMA", 1, 128);
            AddField("PROCEDURE_NAME", 1, 128);
            AddField("PARAMETER_NAME", 1, 128);
            AddField("POSITION", 4, -1);
            AddField("DIRECTION", 1, 10);
            AddField("DATA_TYPE", 4, -1);
            AddField("DATA_LENGTH", 4, -1);
            AddField("DATA_PRECISION", 4, -1);
            AddField("DATA_SCALE", 4, -1);
            FMemData.InitFields();
        }

        /// <summary>
        /// SORT_ORDER is sized 4, enough for ASC or DESC.
        /// </summary>
        protected internal override void CreateIndexColumnsFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", 1, 128);
            AddField("TABLE_SCHEMA", 1, 128);
            AddField("TABLE_NAME", 1, 128);
            AddField("INDEX_CATALOG", 1, 128);
            AddField("INDEX_SCHEMA", 1, 128);
            AddField("INDEX_NAME", 1, 128);
            AddField("COLUMN_NAME", 1, 128);
            AddField("COLUMN_POSITION", 4, -1);
            AddField("SORT_ORDER", 1, 4);
            FMemData.InitFields();
        }

        /// <summary>
        /// The three INDEX_* fields are added with size 0, and CopyConstraintsData never writes
        /// them.
        /// </summary>
        protected internal override void CreateConstraintsFields() {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", 1, 128);
            AddField("TABLE_SCHEMA", 1, 128);
            AddField("TABLE_NAME", 1, 128);
            AddField("CONSTRAINT_NAME", 1, 128);
            AddField("CONSTRAINT_TYPE", 1, 11);
            AddField("INDEX_CATALOG", 1, 0);
            AddField("INDEX_SCHEMA", 1, 0);
            AddField("INDEX_NAME", 1, 0);
            FMemData.InitFields();
        }

        /// <summary>
        /// The single field, filled from the first column of the catalogs rowset by
        /// CopyDatabasesData.
        /// </summary>
        protected internal override void CreateDatabasesFields() {
            FMemData.Fields.Clear();
            AddField("DATABASE_NAME", 1, 128);
            FMemData.InitFields();
        }
    }

}
