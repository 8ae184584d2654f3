/*
 * Answers PostgreSQL metadata requests for the data access layer by turning restriction name/value
 * pairs into queries against the system catalogs (pg_class, pg_namespace, pg_attribute, pg_index,
 * pg_constraint, pg_type, pg_proc, pg_database, pg_user). InternalGetMetaData routes the sequences
 * and schemas kinds to methods defined here and hands every other kind to the base class, which
 * reaches the overridden Get* methods. Each catalog query builds a WHERE fragment, loads SQL into
 * the shared FRecordSet, opens it and returns that same object, so a later request replaces the
 * rows of an earlier one. Procedure parameters instead come from the command's parsed parameter
 * info and are written row by row into the in-memory FMemData table.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
    [TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLMetaData : TCRMetaData
    {

        /// <summary>
        /// Reads the connection through FRecordSet, so it needs the record set created by
        /// CreateRecordSet to be a TPgSQLRecordSet and already attached to a connection.
        /// </summary>
        protected internal TPgSQLConnection GetConnection()
        {
            TPgSQLConnection Result = (FRecordSet as TPgSQLRecordSet).UsedConnection();
            return Result;
        }
        /// <summary>
        /// Builds the record set that every catalog query below reuses; property 1010 is switched
        /// on here, before the base class receives the record set.
        /// </summary>
        protected internal override TCRRecordSet CreateRecordSet()
        {
            TCRRecordSet Result = new TPgSQLRecordSet();
            Result.SetProp(1010, true);
            return Result;
        }

        /// <summary>
        /// Comparisons are exact and against lowercase names, so a kind only reaches GetSequences
        /// or GetSchemas when it arrives in lowercase; any other kind, including the standard ones,
        /// goes to the base implementation.
        /// </summary>
        protected internal override TData InternalGetMetaData([In] string MetaDataKind, TStrings Restrictions)
        {
            TData Result = default;
            if ((MetaDataKind == "sequences"))
            {
                Result = GetSequences(Restrictions);
            }
            else if ((MetaDataKind == "schemas"))
            {
                Result = GetSchemas(Restrictions);
            }
            else
            {
                Result = base.InternalGetMetaData(MetaDataKind, Restrictions);
            }
            return Result;
        }

        /// <summary>
        /// Appends the PostgreSQL-specific kinds after the base kinds and then sorts, so callers
        /// see one alphabetical list rather than base kinds followed by these five.
        /// </summary>
        protected internal override void InternalGetMetaDataKindsList(TStringList List)
        {
            base.InternalGetMetaDataKindsList(List);
            List.Add("Databases");
            List.Add("DataTypes");
            List.Add("Users");
            List.Add("Sequences");
            List.Add("Schemas");
            List.Sort();
        }

        /// <summary>
        /// Clears first so a reused list does not keep names from an earlier kind; only datatypes
        /// and sequences get names here, the rest are filled by the base class.
        /// </summary>
        protected internal override void InternalGetRestrictionsList(TStringList List, [In] string MetaDataKind)
        {
            List.Clear();
            if ((MetaDataKind == "datatypes"))
            {
                List.Add("DATATYPE_SCHEMA");
                List.Add("DATATYPE_NAME");
                List.Add("DATATYPE_OID");
                List.Add("DATATYPE_TYPE");
            }
            else if ((MetaDataKind == "sequences"))
            {
                List.Add("SEQUENCE_SCHEMA");
                List.Add("SEQUENCE_NAME");
                List.Add("SEQUENCE_OID");
            }
            else
            {
                base.InternalGetRestrictionsList(List, MetaDataKind);
            }
        }


        /// <summary>
        /// With SCOPE set to LOCAL (case-insensitive), TABLE_SCHEMA is ignored and the connection's
        /// cached schema, passed through PgSQLInfo.Quote, filters instead.
        /// </summary>
        protected internal override TData GetTables(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            string FilterType;
            string Scope;
            string TableNames;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")));
            string FilterOID = (SysUtils.Trim(Restrictions.get_Values("TABLE_OID")));
            FilterType = (SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE")));
            Scope = (CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE"))));

            // StrWhere starts empty and is extended only by the AddWhere calls; the WHERE keyword
            // is already in the SQL template, so the fragment must end in AND when it is not
            // empty.
            StrWhere = "";
            if ((Scope != "LOCAL"))
            {
                AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            }
            else
            {
                AddWhere(ref StrWhere, "n.nspname", PgClassesUni.PgSQLInfo.Quote(GetConnection().GetCachedSchema()), false);
            }

            AddWhere(ref StrWhere, "c.relname", FilterName, false);
            AddWhere(ref StrWhere, "c.oid", FilterOID, false);
            // The trailing AND lets the relkind condition follow the restrictions; with no
            // restrictions the template reads "WHERE  c.relkind IN (...)".
            if ((StrWhere != ""))
                StrWhere += " AND ";

            // TABLE and VIEW map to the relkind letters r and v regardless of case; any other
            // non-empty value is passed through unchanged as a string constant, so "S" would list
            // sequences, whose TABLE_TYPE then comes out NULL from the CASE.
            if ((CRFunctions._UpperCase(FilterType) == "TABLE"))
                FilterType = "r";
            else if ((CRFunctions._UpperCase(FilterType) == "VIEW"))
                FilterType = "v";
            if ((FilterType != ""))
            {
                TableNames = (PgClassesUni.PgSQLInfo.ToStringConst(FilterType));
            }
            else
            {
                // No TABLE_TYPE restriction means both ordinary tables and views are listed.
                TableNames = "'r', 'v'";
            }
            {
                TCRRecordSet with3 = FRecordSet;
                // The CASE only knows r and v, so TABLE_TYPE is cast to varchar(5), the length of
                // its longest label.
                with3.SetSQL(CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, c.relname AS TABLE_NAME, c.oid AS TABLE_OID, CASE   WHEN c.relkind = 'r' THEN 'TABLE'   WHEN c.relkind = 'v' THEN 'VIEW' END::varchar(5) AS TABLE_TYPE FROM pg_class c   INNER JOIN pg_namespace n ON n.oid = c.relnamespace WHERE %s c.relkind IN (%s) ORDER BY n.nspname, c.relname", new object[] { StrWhere, TableNames }));
            }
            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }



        /// <summary>
        /// Returns one row per user column; unlike GetTables there is no SCOPE handling, and the
        /// WHERE fragment again ends in AND because the template supplies WHERE.
        /// </summary>
        protected internal override TData GetColumns(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")));
            string FilterOID = (SysUtils.Trim(Restrictions.get_Values("TABLE_OID")));
            string FilterColumnName = (SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME")));

            StrWhere = "";
            AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            AddWhere(ref StrWhere, "c.relname", FilterName, false);
            AddWhere(ref StrWhere, "c.oid", FilterOID, false);
            AddWhere(ref StrWhere, "a.attname", FilterColumnName, false);
            if ((StrWhere != ""))
                StrWhere += " AND ";

            // attnum > 0 drops the PostgreSQL system columns, which have non-positive numbers, and
            // attisdropped hides dropped columns; the LEFT JOIN keeps columns without a default,
            // whose DEFAULT_VALUE is then NULL. NULLABLE is 1 when attnotnull is false, and
            // precision and scale are always reported as 0.
            string SQL = CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, c.relname AS TABLE_NAME, c.oid AS TABLE_OID, a.attname AS COLUMN_NAME, a.attnum AS POSITION, a.atttypid AS DATA_TYPE, a.attlen AS DATA_LENGTH, 0 AS DATA_PRECISION, 0 AS DATA_SCALE, a.atttypmod AS TYPE_MODIFIER, (not a.attnotnull)::integer AS NULLABLE, pg_get_expr(ad.adbin, ad.adrelid) AS DEFAULT_VALUE FROM pg_class c   INNER JOIN pg_namespace n ON n.oid = c.relnamespace   INNER JOIN pg_attribute a ON a.attrelid = c.oid   LEFT JOIN pg_attrdef ad ON a.attrelid = ad.adrelid and a.attnum = ad.adnum WHERE %s a.attnum > 0 AND not a.attisdropped ORDER BY n.nspname, c.relname, a.attnum", new object[] { StrWhere });
            FRecordSet.SetSQL(SQL);
            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }



        /// <summary>
        /// Lists each function in pg_proc as PROCEDURE_TYPE FUNCTION; overloaded functions produce
        /// several rows with the same schema and name.
        /// </summary>
        protected internal override TData GetProcedures(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            string Scope;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME")));
            Scope = (CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE"))));

            StrWhere = "";
            if ((Scope != "LOCAL"))
            {
                AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            }
            else
            {
                // Here the cached schema is wrapped in double quotes before it reaches AddWhere.
                // GetTables quotes it too.
                AddWhere(ref StrWhere, "n.nspname", (("\"" + GetConnection().GetCachedSchema()) + "\""), false);
            }
            AddWhere(ref StrWhere, "p.proname", FilterName, false);
            // This template has no WHERE keyword of its own, so the keyword is prefixed here and
            // nothing is added when there are no restrictions.
            if ((StrWhere != ""))
                StrWhere = ("WHERE " + StrWhere);

            {
                TCRRecordSet with4 = FRecordSet;
                with4.SetSQL(CRFunctions._Format("SELECT current_database() AS PROCEDURE_CATALOG, n.nspname AS PROCEDURE_SCHEMA, p.proname AS PROCEDURE_NAME, 'FUNCTION' AS PROCEDURE_TYPE FROM pg_proc p   INNER JOIN pg_namespace n ON n.oid = p.pronamespace %s ORDER BY n.nspname, p.proname", new object[] { StrWhere }));
            }

            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }


        /// <summary>
        /// Rebuilds the column layout of FMemData for procedure parameters; field order here fixes
        /// the indexes 1 to 7 that GetProcedureParameters writes through FMemDataHelper, and
        /// InitFields must follow all AddField calls.
        /// </summary>
        protected internal override void CreateProcedureParametersFields()
        {
            FMemData.Fields.Clear();
            AddField("PROCEDURE_CATALOG", 1, 100);
            AddField("PROCEDURE_SCHEMA", 1, 100);
            AddField("PROCEDURE_NAME", 1, 100);
            AddField("PARAMETER_NAME", 1, 100);
            AddField("POSITION", 4, -1);
            AddField("DIRECTION", 1, 10);
            AddField("DATA_TYPE", 4, -1);
            AddField("DATA_LENGTH", 4, -1);
            AddField("DATA_PRECISION", 4, -1);
            AddField("DATA_SCALE", 4, -1);
            FMemData.InitFields();
        }

        /// <summary>
        /// PROCEDURE_NAME is required; PROCEDURE_SCHEMA defaults to the cached schema and
        /// PROCEDURE_OVERLOAD to 1.
        /// </summary>
        protected internal override TData GetProcedureParameters(TStrings Restrictions)
        {
            TData Result = default;
            int i;
            int ParamCount;
            char C;

            string SchemaName = (SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA")));
            // A supplied schema is normalized like the procedure name, while the cached schema is
            // used as returned.
            if ((SchemaName != ""))
                SchemaName = PgClassesUni.PgSQLInfo.NormalizeName(SchemaName, false, true);
            else
                SchemaName = GetConnection().GetCachedSchema();

            string ProcName = (SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME")));
            ProcName = PgClassesUni.PgSQLInfo.NormalizeName(ProcName, false, true);
            // The name is checked after normalization, so a restriction that normalizes to an
            // empty string also fails.
            if ((ProcName == ""))
                throw new Exception("PROCEDURE_NAME restriction must be set");
            string Overload = (SysUtils.Trim(Restrictions.get_Values("PROCEDURE_OVERLOAD")));
            int OverloadN;
            // A zero or negative overload becomes 1, for example "0" and "-3" both select overload
            // 1 while "2" keeps 2.
            if ((Overload != ""))
            {
                OverloadN = (SysUtils.StrToInt(Overload));
                if ((OverloadN <= 0))
                    OverloadN = 1;
            }
            else
                OverloadN = 1;

            TProcParamsInfo Info = default;
            (FRecordSet as TPgSQLRecordSet).FCommand.GetProcParamsInfo(SchemaName, ProcName, OverloadN, ref Info);

            // The fields must exist before FMemData opens, and AllocBuffer must precede the
            // InitRecord and AppendRecord cycle below.
            CreateProcedureParametersFields();
            FMemData.Open();
            string CatalogName;
            CatalogName = GetConnection().FDatabase;
            // Any of the three arrays may be null, which counts as length 0 so the loops below
            // skip them.
            int ModesLength = (Info.Modes == null) ? 0 : Info.Modes.Length;
            int NamesLength = (Info.Names == null) ? 0 : Info.Names.Length;
            int TypeOIDsLength = (Info.TypeOIDs == null) ? 0 : Info.TypeOIDs.Length;
            bool HasOutParams = false;
            // A single mode other than "i" marks the function as having OUT or IN/OUT parameters;
            // with no modes at all every parameter counts as IN.
            for (i = 0; i <= (ModesLength - 1); i++)
            {
                if ((Info.Modes[i] != "i"))
                {
                    HasOutParams = true;
                    break;
                }
            }

            FMemDataHelper.AllocBuffer();
            int Idx;
            string Mode;
            string Direc = null;
            // Without output parameters the loop starts at -1 to emit an extra leading row for the
            // return value. Example: two IN parameters and no modes give rows -1, 0, 1 with
            // positions 0, 1, 2, the first OUT with RetTypeOID; modes {"i","o"} give only rows 0
            // and 1 with positions 1 and 2, directions IN and OUT.
            if (HasOutParams)
                Idx = 0;
            else
                Idx = -1;
            // Rows follow TypeOIDs, so Names and Modes are read only where their index is inside
            // their own length.
            for (ParamCount = Idx; ParamCount <= (TypeOIDsLength - 1); ++ParamCount)
            {
                FMemDataHelper.InitRecord();
                FMemDataHelper[1] = CatalogName;
                FMemDataHelper[2] = SchemaName;
                FMemDataHelper[3] = ProcName;
                // A name equal to two double-quote characters is treated as unnamed, leaving
                // PARAMETER_NAME as InitRecord set it; the return-value row never gets a name.
                if ((ParamCount >= 0) && (ParamCount < NamesLength) && (Info.Names[ParamCount] != "\"\""))
                    FMemDataHelper[4] = Info.Names[ParamCount];
                FMemDataHelper[5] = (ParamCount + 1);
                // The return-value row is OUT, a parameter beyond the Modes array or with an empty
                // mode is IN, and otherwise the first letter of the mode decides.
                if ((ParamCount == -1))
                    C = 'o';
                else if ((ParamCount < ModesLength))
                {
                    Mode = Info.Modes[ParamCount];
                    if ((Mode != ""))
                        C = Mode[0];
                    else
                        C = 'i';
                }
                else
                    C = 'i';
                switch (C)
                {
                    case 'b':
                        Direc = "IN/OUT";
                        break;
                    case 'i':
                        Direc = "IN";
                        break;
                    case 'o':
                        Direc = "OUT";
                        break;
                }
                FMemDataHelper[6] = Direc;
                if ((ParamCount == -1))
                    FMemDataHelper[7] = Info.RetTypeOID;
                else
                    FMemDataHelper[7] = Info.TypeOIDs[ParamCount];
                FMemDataHelper.AppendRecord();
            }

            // Rewinds so the caller reads the parameter rows from the first one; DATA_LENGTH,
            // DATA_PRECISION and DATA_SCALE are left as InitRecord set them.
            FMemData.SetToBegin();
            Result = FMemData;
            return Result;
        }



        /// <summary>
        /// Returns one row per index with UNIQUE as 0 or 1; TABLE_* columns describe the indexed
        /// table (t) and INDEX_* columns the index relation (c), both in the table's schema.
        /// </summary>
        protected internal override TData GetIndexes(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")));
            string FilterOID = (SysUtils.Trim(Restrictions.get_Values("TABLE_OID")));
            string Iname = (SysUtils.Trim(Restrictions.get_Values("INDEX_NAME")));
            string FilterIndexOID = (SysUtils.Trim(Restrictions.get_Values("INDEX_OID")));

            StrWhere = "";
            AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            AddWhere(ref StrWhere, "t.relname", FilterName, false);
            AddWhere(ref StrWhere, "i.indrelid", FilterOID, false);
            AddWhere(ref StrWhere, "c.relname", Iname, false);
            AddWhere(ref StrWhere, "i.indexrelid", FilterIndexOID, false);
            // The template has no WHERE keyword, so it is prefixed here only when some restriction
            // was added.
            if ((StrWhere != ""))
                StrWhere = ("WHERE " + StrWhere);

            {
                TCRRecordSet with5 = FRecordSet;
                with5.SetSQL(CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, t.relname AS TABLE_NAME, t.oid AS TABLE_OID, current_database() AS INDEX_CATALOG, n.nspname AS INDEX_SCHEMA, c.relname AS INDEX_NAME, c.oid AS INDEX_OID, i.indisunique::integer AS UNIQUE FROM pg_index i   INNER JOIN pg_class c ON c.oid = i.indexrelid   INNER JOIN pg_class t ON t.oid = i.indrelid   INNER JOIN pg_namespace n ON n.oid = t.relnamespace %s ORDER BY n.nspname, t.relname, c.relname", new object[] { StrWhere }));
            }

            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }



        /// <summary>
        /// Returns one row per indexed column; the UNIQUE restriction filters only when it is
        /// exactly "0" or "1", and any other value is ignored.
        /// </summary>
        protected internal override TData GetIndexColumns(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")));
            string FilterOID = (SysUtils.Trim(Restrictions.get_Values("TABLE_OID")));
            string Iname = (SysUtils.Trim(Restrictions.get_Values("INDEX_NAME")));
            string FilterIndexOID = (SysUtils.Trim(Restrictions.get_Values("INDEX_OID")));
            string FilterUnique = (SysUtils.Trim(Restrictions.get_Values("UNIQUE")));

            StrWhere = "";
            AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            AddWhere(ref StrWhere, "t.relname", FilterName, false);
            AddWhere(ref StrWhere, "i.indrelid", FilterOID, false);
            AddWhere(ref StrWhere, "c.relname", Iname, false);
            AddWhere(ref StrWhere, "i.indexrelid", FilterIndexOID, false);
            if (((FilterUnique == "0") || (FilterUnique == "1")))
            {
                if ((StrWhere != ""))
                    StrWhere += " AND ";
                if ((FilterUnique == "1"))
                {
                    StrWhere += "i.indisunique";
                }
                else
                    StrWhere += "not i.indisunique";
            }
            if ((StrWhere != ""))
                StrWhere = ("WHERE " + StrWhere);

            // Both checks must pass before the server version can be read from the command's
            // connection.
            if ((FRecordSet == null))
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8092);
            if (((FRecordSet as TPgSQLRecordSet).FCommand.FConnection == null))
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8093);
            // From server 8.3 on, each index is expanded with generate_series into one row per key
            // slot 0 to indnatts-1, the column is found through indkey[index], and bit 1 of
            // indoption[index] gives DESCENDING. An expression key is stored as 0 in indkey and
            // matches no pg_attribute row, so it yields no row.
            if ((FRecordSet as TPgSQLRecordSet).FCommand.FConnection.VersionIsEqualOrHigher(8, 3))
            {
                {
                    TCRRecordSet with6 = FRecordSet;
                    // COLUMN_POSITION is the column's number in the table (attnum), not its slot
                    // in the index, and rows sort by attnum after putting primary key indexes
                    // first.
                    with6.SetSQL(CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, t.relname AS TABLE_NAME, t.oid AS TABLE_OID, current_database() AS INDEX_CATALOG, n.nspname AS INDEX_SCHEMA, c.relname AS INDEX_NAME, c.oid AS INDEX_OID, a.attname AS COLUMN_NAME, a.attnum AS COLUMN_POSITION,indoption[index] & 1 AS DESCENDING FROM   (SELECT generate_series(0, indnatts - 1), indrelid, indexrelid, indkey,   indoption, indisunique, indisprimary FROM pg_index i)   i(index, indrelid, indexrelid, indkey, indoption, indisunique, indisprimary)  INNER JOIN pg_class c ON c.oid = indexrelid   INNER JOIN pg_class t ON t.oid = indrelid   INNER JOIN pg_namespace n ON n.oid = t.relnamespace   INNER JOIN pg_attribute a ON a.attrelid = indrelid and a.attnum = indkey[index] %s ORDER BY indisprimary::integer DESC, n.nspname, t.relname, c.relname, a.attnum", new object[] { StrWhere }));
                }
            }
            else
            {
                {
                    TCRRecordSet with7 = FRecordSet;
                    // Older servers have no indoption, so columns are matched with any(indkey) and
                    // DESCENDING is always 0.
                    with7.SetSQL(CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, t.relname AS TABLE_NAME, t.oid AS TABLE_OID, current_database() AS INDEX_CATALOG, n.nspname AS INDEX_SCHEMA, c.relname AS INDEX_NAME, c.oid AS INDEX_OID, a.attname AS COLUMN_NAME, a.attnum AS COLUMN_POSITION, 0 AS DESCENDING FROM pg_index i   INNER JOIN pg_class c ON c.oid = i.indexrelid   INNER JOIN pg_class t ON t.oid = i.indrelid   INNER JOIN pg_namespace n ON n.oid = t.relnamespace   INNER JOIN pg_attribute a ON a.attrelid = i.indrelid and a.attnum = any (i.indkey) %s ORDER BY indisprimary::integer DESC, n.nspname, t.relname, c.relname, a.attnum", new object[] { StrWhere }));
                }
            }

            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }



        /// <summary>
        /// CONSTRAINT_TYPE is lowercased, so "PRIMARY KEY" and "primary key" both map to p.
        /// </summary>
        protected internal override TData GetConstraints(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            string FilterType;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")));
            string FilterOID = (SysUtils.Trim(Restrictions.get_Values("TABLE_OID")));
            string FilterConstraintName = (SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_NAME")));
            FilterType = (CRFunctions._LowerCase(SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_TYPE"))));

            StrWhere = "";
            AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            AddWhere(ref StrWhere, "c.relname", FilterName, false);
            AddWhere(ref StrWhere, "con.conrelid", FilterOID, false);
            AddWhere(ref StrWhere, "con.conname", FilterConstraintName, false);
            // The four known type names become contype letters; any other non-empty value is
            // passed through unchanged as a string constant, for example "x" matches contype x,
            // whose CONSTRAINT_TYPE then comes out NULL.
            if ((FilterType != ""))
            {
                if ((FilterType == "check"))
                    FilterType = "c";
                else if ((FilterType == "foreign key"))
                    FilterType = "f";
                else if ((FilterType == "primary key"))
                    FilterType = "p";
                else if ((FilterType == "unique"))
                    FilterType = "u";
                if ((StrWhere != ""))
                    StrWhere += " AND ";
                StrWhere = (StrWhere + ("con.contype = " + PgClassesUni.PgSQLInfo.ToStringConst(FilterType)));
            }
            if ((StrWhere != ""))
                StrWhere = ("WHERE " + StrWhere);

            {
                TCRRecordSet with8 = FRecordSet;
                // varchar(11) fits the longest label, FOREIGN KEY.
                with8.SetSQL(CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, c.relname AS TABLE_NAME, c.oid AS TABLE_OID, con.conname AS CONSTRAINT_NAME, CASE con.contype   WHEN 'c' THEN 'CHECK'   WHEN 'f' THEN 'FOREIGN KEY'   WHEN 'p' THEN 'PRIMARY KEY'   WHEN 'u' THEN 'UNIQUE' END::varchar(11) AS CONSTRAINT_TYPE FROM pg_constraint con   INNER JOIN pg_class c ON c.oid = con.conrelid   INNER JOIN pg_namespace n ON n.oid = c.relnamespace %s ORDER BY n.nspname, c.relname, con.conname ", new object[] { StrWhere }));
            }

            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }


        /// <summary>
        /// DATATYPE_TYPE accepts base, composite, domain, enum and pseudo in any case, mapping them
        /// to typtype letters; other non-empty values are passed through unchanged.
        /// </summary>
        protected internal override TData GetDataTypes(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            string FilterType;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("DATATYPE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("DATATYPE_NAME")));
            string FilterOID = (SysUtils.Trim(Restrictions.get_Values("DATATYPE_OID")));
            FilterType = (CRFunctions._LowerCase(SysUtils.Trim(Restrictions.get_Values("DATATYPE_TYPE"))));

            StrWhere = "";
            AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            AddWhere(ref StrWhere, "t.typname", FilterName, false);
            AddWhere(ref StrWhere, "t.oid", FilterOID, false);
            if ((FilterType != ""))
            {
                if ((FilterType == "base"))
                    FilterType = "b";
                else if ((FilterType == "composite"))
                    FilterType = "c";
                else if ((FilterType == "domain"))
                    FilterType = "d";
                else if ((FilterType == "enum"))
                    FilterType = "e";
                else if ((FilterType == "pseudo"))
                    FilterType = "p";
                if ((StrWhere != ""))
                    StrWhere += " AND ";
                StrWhere = (StrWhere + ("t.typtype = " + PgClassesUni.PgSQLInfo.ToStringConst(FilterType)));
            }
            if ((StrWhere != ""))
                StrWhere = ("WHERE " + StrWhere);

            // TABLE_OID comes from typrelid, which points to the relation only for composite types
            // and is 0 for the others.
            string SQL = CRFunctions._Format("SELECT current_database() AS DATATYPE_CATALOG, n.nspname AS DATATYPE_SCHEMA, t.typname AS DATATYPE_NAME, t.oid AS DATATYPE_OID, t.typlen AS DATATYPE_LENGTH, CASE   WHEN t.typtype = 'b' THEN 'base'   WHEN t.typtype = 'c' THEN 'composite'   WHEN t.typtype = 'd' THEN 'domain'   WHEN t.typtype = 'e' THEN 'enum'   WHEN t.typtype = 'p' THEN 'pseudo' END::varchar(9) AS DATATYPE_TYPE, t.typrelid AS TABLE_OID FROM pg_type t   INNER JOIN pg_namespace n ON n.oid = t.typnamespace %s ORDER BY n.nspname, t.typname", new object[] { StrWhere });
            FRecordSet.SetSQL(SQL);
            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }

        /// <summary>
        /// The restrictions are not read; every database on the server is listed with its encoding
        /// name.
        /// </summary>
        protected internal override TData GetDatabases(TStrings Restrictions)
        {
            {
                var tempVar = FRecordSet;
                tempVar.SetSQL("SELECT datname AS DATABASE_NAME, pg_encoding_to_char(encoding) AS DATABASE_CHARSET FROM pg_database ORDER BY datname");
                tempVar.Open();
                return tempVar;
            }
        }

        /// <summary>
        /// The restrictions are not read; every row of pg_user is listed.
        /// </summary>
        protected internal override TData GetUsers(TStrings Restrictions)
        {
            {
                var tempVar2 = FRecordSet;
                tempVar2.SetSQL("SELECT usename AS USER_NAME FROM pg_user ORDER BY usename");
                tempVar2.Open();
                return tempVar2;
            }

        }

        /// <summary>
        /// Follows GetTables, except that relkind is fixed to S and the LOCAL scope wraps the
        /// cached schema in double quotes itself; the catalog column keeps the name TABLE_CATALOG.
        /// </summary>
        protected internal TData GetSequences(TStrings Restrictions)
        {
            TData Result = default;
            string StrWhere;
            string SchemaName;
            string FilterName;
            string Scope;
            SchemaName = (SysUtils.Trim(Restrictions.get_Values("SEQUENCE_SCHEMA")));
            FilterName = (SysUtils.Trim(Restrictions.get_Values("SEQUENCE_NAME")));
            string FilterOID = (SysUtils.Trim(Restrictions.get_Values("SEQUENCE_OID")));
            Scope = (CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE"))));

            StrWhere = "";
            if ((Scope != "LOCAL"))
            {
                AddWhere(ref StrWhere, "n.nspname", SchemaName, false);
            }
            else
            {
                AddWhere(ref StrWhere, "n.nspname", (("\"" + GetConnection().GetCachedSchema()) + "\""), false);
            }
            AddWhere(ref StrWhere, "c.relname", FilterName, false);
            AddWhere(ref StrWhere, "c.oid", FilterOID, false);
            // As in GetTables, the fragment ends in AND because the template already contains
            // WHERE before the relkind filter.
            if ((StrWhere != ""))
                StrWhere += " AND ";

            {
                TCRRecordSet with9 = FRecordSet;
                with9.SetSQL(CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS SEQUENCE_SCHEMA, c.relname AS SEQUENCE_NAME, c.oid AS SEQUENCE_OID FROM pg_class c   INNER JOIN pg_namespace n ON n.oid = c.relnamespace WHERE %s c.relkind IN ('S') ORDER BY n.nspname, c.relname", new object[] { StrWhere }));
            }
            FRecordSet.Open();
            Result = FRecordSet;
            return Result;
        }


        /// <summary>
        /// The restrictions are not read; every namespace in the current database is listed,
        /// including the system schemas.
        /// </summary>
        protected internal TData GetSchemas(TStrings Restrictions)
        {
            {
                var tempVar3 = FRecordSet;
                tempVar3.SetSQL("SELECT current_database() AS SCHEMA_CATALOG, n.nspname AS SCHEMA_NAME, n.oid AS SCHEMA_OID FROM pg_namespace n ORDER BY n.nspname");
                tempVar3.Open();
                return tempVar3;
            }
        }
    }
    /// <summary>
    /// Filled by the command's GetProcParamsInfo for one function overload and read by
    /// GetProcedureParameters; the three arrays are indexed by parameter position and any of them
    /// may be null.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TProcParamsInfo
    {
        /// <summary>
        /// Type of the function result, used only for the extra return-value row emitted when no
        /// parameter is OUT or IN/OUT.
        /// </summary>
        public int RetTypeOID;
        public bool IsReturnSet;
        public int[] TypeOIDs;
        /// <summary>
        /// Mode strings whose first letter is read as b for IN/OUT, i for IN and o for OUT.
        /// </summary>
        public string[] Modes;
        public string[] Names;
    }
}
