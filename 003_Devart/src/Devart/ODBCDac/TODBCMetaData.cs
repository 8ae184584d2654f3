/*
 * Answers metadata requests over ODBC. Each Get method fills the command's metadata arguments from
 * the restriction values, opens the driver's catalog result set in FRecordSet, builds the output
 * fields and calls its Copy method. If opening raises EODBCError, the method returns the in-memory
 * dataset opened with its fields but no rows, and the error is not passed on. Copy methods map
 * driver column numbers to output field numbers through CopyRecord and derive extra fields such as
 * direction, uniqueness and sort order. A SpecialColumns kind is added to the kinds and
 * restriction lists and dispatched separately.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.ODBCDac
{
    public partial class TODBCMetaData : TCRMetaData
    {
        protected internal override TCRRecordSet CreateRecordSet()
        {
            return new TODBCMetaDataRecordSet();
        }

        protected internal override TData InternalGetMetaData(string MetaDataKind, TStrings Restrictions)
        {
            // Only the exact lower-case string "specialcolumns" goes to GetSpecialColumns; every
            // other kind, whatever its case, falls through to the base dispatch.
            if (MetaDataKind == "specialcolumns")
                return GetSpecialColumns(Restrictions);
            return base.InternalGetMetaData(MetaDataKind, Restrictions);
        }

        protected internal override void InternalGetMetaDataKindsList(TStringList List)
        {
            base.InternalGetMetaDataKindsList(List);
            // Sorting after the add keeps the whole list in order, instead of leaving the new kind
            // at the end.
            List.Add("SpecialColumns");
            List.Sort();
        }

        protected internal override void InternalGetRestrictionsList(TStringList List, string MetaDataKind)
        {
            // Cleared first so the special-columns branch returns exactly these six restriction
            // names, with nothing left over from earlier use of the list.
            List.Clear();
            if (MetaDataKind == "specialcolumns")
            {
                List.Add("TABLE_CATALOG");
                List.Add("TABLE_SCHEMA");
                List.Add("TABLE_NAME");
                List.Add("COLUMN_TYPE");
                List.Add("SCOPE");
                List.Add("NULLABLE");
            }
            else
            {
                base.InternalGetRestrictionsList(List, MetaDataKind);
            }
        }

        protected internal override TData GetTables(TStrings Restrictions)
        {
            TODBCMetaDataCommand command = FRecordSet.GetCommand() as TODBCMetaDataCommand;
            command.FMetaDataKind = TODBCMetaDataKind.mkTables;
            TMetaDataArgs args = command.FMetaDataArgs;

            // SCOPE is trimmed and upper-cased, so " local " and "Local" both select the
            // connection's cached catalog and schema; TABLE_CATALOG, TABLE_SCHEMA and TABLE_TYPE
            // are then ignored.
            string scope = MemUtils.AnsiUpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
            if (scope == "LOCAL")
            {
                args.CatalogName = command.FConnection.GetCachedCatalog();
                args.SchemaName = command.FConnection.GetCachedSchema();
                // The local type list leaves out SYSTEM TABLE, which the default list below
                // includes.
                args.ObjectType = "'TABLE','VIEW','SYNONYM','ALIAS'";
            }
            else
            {
                args.CatalogName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG")), false, true);
                args.SchemaName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")), false, true);
                args.ObjectType = SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE"));
                // An empty or missing TABLE_TYPE falls back to all five object types.
                if (string.IsNullOrEmpty(args.ObjectType))
                    args.ObjectType = "'TABLE','SYSTEM TABLE','VIEW','SYNONYM','ALIAS'";
            }

            // An empty TABLE_NAME becomes the pattern "%", so every table in the chosen catalog
            // and schema is listed; a given name is normalized in the same way as catalog and
            // schema.
            args.ObjectName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
            if (!string.IsNullOrEmpty(args.ObjectName))
                args.ObjectName = command.SQLInfo.NormalizeName(args.ObjectName, false, true);
            else
                args.ObjectName = "%";

            try
            {
                FRecordSet.Open();
            }
            catch (EODBCError)
            {
                CreateTablesFields();
                FMemData.Open();
                return FMemData;
            }

            CreateTablesFields();
            FMemData.Open();
            CopyTablesData(Restrictions);
            // The driver result is closed only after copying. The in-memory dataset is then
            // rewound, so the caller starts reading at the first copied row.
            FRecordSet.Close();
            FMemData.SetToBegin();
            return FMemData;
        }

        /// <summary>
        /// Buffers for both datasets are allocated once before the loop. Each driver row then gives
        /// one appended record, with driver columns 1 to 4 copied into fields 1 to 4.
        /// </summary>
        protected internal virtual void CopyTablesData(TStrings Restrictions)
        {
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord())
            {
                FMemDataHelper.InitRecord();
                CopyRecord(new int[] { 1, 2, 3, 4 }, new int[] { 1, 2, 3, 4 });
                FMemDataHelper.AppendRecord();
            }
        }

        protected internal override TData GetColumns(TStrings Restrictions)
        {
            TODBCMetaDataCommand command = FRecordSet.GetCommand() as TODBCMetaDataCommand;
            command.FMetaDataKind = TODBCMetaDataKind.mkColumns;
            TMetaDataArgs args = command.FMetaDataArgs;

            args.CatalogName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG")), false, true);
            args.SchemaName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")), false, true);

            args.ObjectName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
            if (!string.IsNullOrEmpty(args.ObjectName))
                args.ObjectName = command.SQLInfo.NormalizeName(args.ObjectName, false, true);
            else
                args.ObjectName = "%";

            // COLUMN_NAME follows the same rule as TABLE_NAME: empty becomes "%", so every column
            // of the matched tables is returned.
            args.ColumnName = SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME"));
            if (!string.IsNullOrEmpty(args.ColumnName))
                args.ColumnName = command.SQLInfo.NormalizeName(args.ColumnName, false, true);
            else
                args.ColumnName = "%";

            try
            {
                FRecordSet.Open();
            }
            catch (EODBCError)
            {
                CreateColumnsFields();
                FMemData.Open();
                return FMemData;
            }

            CreateColumnsFields();
            FMemData.Open();
            CopyColumnsData(Restrictions);
            FRecordSet.Close();
            FMemData.SetToBegin();
            return FMemData;
        }

        protected internal virtual void CopyColumnsData(TStrings Restrictions)
        {
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord())
            {
                FMemDataHelper.InitRecord();
                // column size fills both the length and the precision
                CopyRecord(new int[] { 1, 2, 3, 4, 6, 7, 7, 9, 11 }, new int[] { 1, 2, 3, 4, 6, 7, 8, 9, 10 });
                // Driver column 5 is not copied, and output field 5 is filled here. With at least
                // 17 driver columns, field 5 takes driver column 17 and field 11 takes column 13.
                // With fewer, field 11 stays unset and field 5 takes FRecordSet.RecordNo. For
                // example, a 12-column result writes each row's record number into field 5.
                if (FRecordSet.FieldCount >= 17)
                {
                    FMemDataHelper[5] = FRecordSetHelper[17];
                    FMemDataHelper[11] = FRecordSetHelper[13];
                }
                else
                {
                    FMemDataHelper[5] = FRecordSet.RecordNo;
                }
                FMemDataHelper.AppendRecord();
            }
        }

        protected internal override TData GetProcedures(TStrings Restrictions)
        {
            TODBCMetaDataCommand command = FRecordSet.GetCommand() as TODBCMetaDataCommand;
            command.FMetaDataKind = TODBCMetaDataKind.mkProcedures;
            TMetaDataArgs args = command.FMetaDataArgs;

            // Same LOCAL scope rule as for tables: the cached catalog and schema replace
            // PROCEDURE_CATALOG and PROCEDURE_SCHEMA.
            string scope = MemUtils.AnsiUpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
            if (scope == "LOCAL")
            {
                args.CatalogName = command.FConnection.GetCachedCatalog();
                args.SchemaName = command.FConnection.GetCachedSchema();
            }
            else
            {
                args.CatalogName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("PROCEDURE_CATALOG")), false, true);
                args.SchemaName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA")), false, true);
            }

            args.ObjectName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
            if (!string.IsNullOrEmpty(args.ObjectName))
                args.ObjectName = command.SQLInfo.NormalizeName(args.ObjectName, false, true);
            else
                args.ObjectName = "%";

            try
            {
                FRecordSet.Open();
            }
            catch (EODBCError)
            {
                CreateProceduresFields();
                FMemData.Open();
                return FMemData;
            }

            CreateProceduresFields();
            FMemData.Open();
            CopyProceduresData(Restrictions);
            FRecordSet.Close();
            FMemData.SetToBegin();
            return FMemData;
        }

        protected internal virtual void CopyProceduresData(TStrings Restrictions)
        {
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord())
            {
                FMemDataHelper.InitRecord();
                CopyRecord(new int[] { 1, 2, 3 }, new int[] { 1, 2, 3 });

                // Driver column 8 decides the type label: only the value 2 gives FUNCTION, and
                // every other value, for example 1, gives PROCEDURE.
                int procedureType = System.Convert.ToInt32(FRecordSetHelper[8]);
                string typeName = procedureType == 2 ? "FUNCTION" : "PROCEDURE";
                FMemDataHelper[4] = typeName;
                FMemDataHelper.AppendRecord();
            }
        }

        protected internal override TData GetProcedureParameters(TStrings Restrictions)
        {
            TODBCMetaDataCommand command = FRecordSet.GetCommand() as TODBCMetaDataCommand;
            command.FMetaDataKind = TODBCMetaDataKind.mkProcedureColumns;
            TMetaDataArgs args = command.FMetaDataArgs;

            args.CatalogName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("PROCEDURE_CATALOG")), false, true);
            args.SchemaName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA")), false, true);

            args.ObjectName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
            if (!string.IsNullOrEmpty(args.ObjectName))
                args.ObjectName = command.SQLInfo.NormalizeName(args.ObjectName, false, true);
            else
                args.ObjectName = "%";

            // PARAMETER_NAME is carried in ColumnName; when empty it becomes "%", so all
            // parameters of the matched procedures are returned.
            args.ColumnName = SysUtils.Trim(Restrictions.get_Values("PARAMETER_NAME"));
            if (!string.IsNullOrEmpty(args.ColumnName))
                args.ColumnName = command.SQLInfo.NormalizeName(args.ColumnName, false, true);
            else
                args.ColumnName = "%";

            try
            {
                FRecordSet.Open();
            }
            catch (EODBCError)
            {
                CreateProcedureParametersFields();
                FMemData.Open();
                return FMemData;
            }

            CreateProcedureParametersFields();
            FMemData.Open();
            CopyProcedureParametersData(Restrictions);
            FRecordSet.Close();
            FMemData.SetToBegin();
            return FMemData;
        }

        protected internal virtual void CopyProcedureParametersData(TStrings Restrictions)
        {
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            string direction = "";
            while (FRecordSetHelper.NextRecord())
            {
                // The column type is read before InitRecord, so a row that is skipped never starts
                // an output record.
                int columnType = System.Convert.ToInt32(FRecordSetHelper[5]);
                // result set columns are not parameters
                if (columnType == 3)
                    continue;

                FMemDataHelper.InitRecord();
                // Driver column 8 fills both fields 8 and 9. Driver columns 5 and 6 are not
                // copied: field 6 gets the direction and field 5 the position below.
                CopyRecord(new int[] { 1, 2, 3, 4, 7, 8, 8, 10 }, new int[] { 1, 2, 3, 4, 7, 8, 9, 10 });

                // Types 1 and 2 give IN and IN/OUT, and types 4 and 5 both give OUT.
                switch (columnType)
                {
                    case 1:
                        direction = "IN";
                        break;
                    case 2:
                        direction = "IN/OUT";
                        break;
                    case 4:
                    case 5:
                        direction = "OUT";
                        break;
                }
                FMemDataHelper[6] = direction;

                // With at least 18 driver columns, field 5 takes driver column 18; otherwise it
                // takes FRecordSet.RecordNo.
                if (FRecordSet.FieldCount >= 18)
                    FMemDataHelper[5] = FRecordSetHelper[18];
                else
                    FMemDataHelper[5] = FRecordSet.RecordNo;
                FMemDataHelper.AppendRecord();
            }
        }

        protected internal override TData GetIndexes(TStrings Restrictions)
        {
            TODBCMetaDataCommand command = FRecordSet.GetCommand() as TODBCMetaDataCommand;
            command.FMetaDataKind = TODBCMetaDataKind.mkStatistics;
            TMetaDataArgs args = command.FMetaDataArgs;

            args.CatalogName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG")), false, true);
            args.SchemaName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")), false, true);
            // Unlike tables, an empty TABLE_NAME is not replaced by "%"; it goes through
            // NormalizeName as it is.
            args.ObjectName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")), false, true);
            // Every index request passes Param1 1 and Param2 0; GetIndexColumns derives Param1
            // from the UNIQUE restriction instead.
            args.Param1 = 1;
            args.Param2 = 0;

            try
            {
                FRecordSet.Open();
            }
            catch (EODBCError)
            {
                CreateIndexesFields();
                FMemData.Open();
                return FMemData;
            }

            CreateIndexesFields();
            FMemData.Open();
            CopyIndexesData(Restrictions);
            FRecordSet.Close();
            FMemData.SetToBegin();
            return FMemData;
        }

        protected internal override TData GetIndexColumns(TStrings Restrictions)
        {
            TODBCMetaDataCommand command = FRecordSet.GetCommand() as TODBCMetaDataCommand;
            command.FMetaDataKind = TODBCMetaDataKind.mkStatistics;
            TMetaDataArgs args = command.FMetaDataArgs;

            args.CatalogName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG")), false, true);
            args.SchemaName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")), false, true);
            args.ObjectName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")), false, true);

            string unique = SysUtils.Trim(Restrictions.get_Values("UNIQUE"));
            // UNIQUE "1" sets Param1 to 0. Any other value, including an empty one, sets it to 1,
            // which is the value GetIndexes always passes.
            args.Param1 = (short)(unique == "1" ? 0 : 1);
            args.Param2 = 0;

            try
            {
                FRecordSet.Open();
            }
            catch (EODBCError)
            {
                CreateIndexColumnsFields();
                FMemData.Open();
                return FMemData;
            }

            CreateIndexColumnsFields();
            FMemData.Open();
            CopyIndexColumnsData(Restrictions);
            FRecordSet.Close();
            FMemData.SetToBegin();
            return FMemData;
        }

        /// <summary>
        /// The driver lists one row per index column: each index is kept once, from its first row.
        /// UNIQUE is 1 when the driver's NON_UNIQUE (column 4) is 0.
        /// </summary>
        protected internal virtual void CopyIndexesData(TStrings Restrictions)
        {
            // Starts as null so that the first index row never matches it.
            string lastIndex = null;
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord())
            {
                int statisticsType = System.Convert.ToInt32(FRecordSetHelper[7]);
                // table statistics rows describe no index
                if (statisticsType == 0)
                    continue;
                string index = Elrevia.Vcl.Units.Variants.VarToStr(FRecordSetHelper[1]) + "\u0001" + Elrevia.Vcl.Units.Variants.VarToStr(FRecordSetHelper[2]) + "\u0001" +
                    Elrevia.Vcl.Units.Variants.VarToStr(FRecordSetHelper[3]) + "\u0001" + Elrevia.Vcl.Units.Variants.VarToStr(FRecordSetHelper[6]);
                if (index == lastIndex)
                    continue;
                lastIndex = index;

                FMemDataHelper.InitRecord();
                // Driver columns 1 and 2 are written twice, into fields 1 and 2 and again into
                // fields 4 and 5, and column 6 goes into field 6.
                CopyRecord(new int[] { 1, 2, 3, 1, 2, 6 }, new int[] { 1, 2, 3, 4, 5, 6 });
                object nonUnique = FRecordSetHelper[4];
                // A null in column 4 is tested first, so it gives 0 and never reaches
                // Convert.ToInt32; any nonzero value also gives 0.
                FMemDataHelper[7] = (!Elrevia.Vcl.Units.Variants.VarIsNull(nonUnique) && System.Convert.ToInt32(nonUnique) == 0) ? 1 : 0;
                FMemDataHelper.AppendRecord();
            }
        }

        protected internal virtual void CopyIndexColumnsData(TStrings Restrictions)
        {
            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord())
            {
                int statisticsType = System.Convert.ToInt32(FRecordSetHelper[7]);
                // table statistics rows describe no index column
                if (statisticsType == 0)
                    continue;

                FMemDataHelper.InitRecord();
                // Driver columns 1 and 2 are repeated into fields 4 and 5, and columns 9 and 8 go
                // into fields 7 and 8 in that swapped order.
                CopyRecord(new int[] { 1, 2, 3, 1, 2, 6, 9, 8 }, new int[] { 1, 2, 3, 4, 5, 6, 7, 8 });

                // Only "D" in driver column 10 becomes DESC; any other value becomes ASC.
                string sortOrder = System.Convert.ToString(FRecordSetHelper[10]);
                sortOrder = sortOrder == "D" ? "DESC" : "ASC";
                FMemDataHelper[9] = sortOrder;
                FMemDataHelper.AppendRecord();
            }
        }

        /// <summary>
        /// The driver is never queried for constraints, so the result always has the constraint
        /// fields and no rows.
        /// </summary>
        protected internal override TData GetConstraints(TStrings Restrictions)
        {
            CreateConstraintsFields();
            FMemData.Open();
            return FMemData;
        }

        protected internal TData GetSpecialColumns(TStrings Restrictions)
        {
            TODBCMetaDataCommand command = FRecordSet.GetCommand() as TODBCMetaDataCommand;
            command.FMetaDataKind = TODBCMetaDataKind.mkSpecialColumns;
            TMetaDataArgs args = command.FMetaDataArgs;

            args.CatalogName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG")), false, true);
            args.SchemaName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA")), false, true);
            args.ObjectName = command.SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")), false, true);

            // Only COLUMN_TYPE "ROWVER", in any case, sends Param1 2; any other value, including
            // empty, sends 1.
            string columnType = MemUtils.AnsiUpperCase(SysUtils.Trim(Restrictions.get_Values("COLUMN_TYPE")));
            args.Param1 = (short)(columnType == "ROWVER" ? 2 : 1);

            // SCOPE maps SESSION to 2 and TRANSACTION to 1; any other value, including empty,
            // gives 0.
            string scope = MemUtils.AnsiUpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
            if (scope == "SESSION")
                args.Param2 = 2;
            else if (scope == "TRANSACTION")
                args.Param2 = 1;
            else
                args.Param2 = 0;

            string nullable = SysUtils.Trim(Restrictions.get_Values("NULLABLE"));
            // NULLABLE "0" sends 0; any other value, or an empty restriction, sends 1.
            args.Param3 = (short)(nullable == "0" ? 0 : 1);

            try
            {
                FRecordSet.Open();
            }
            catch (EODBCError)
            {
                CreateSpecialColumnsFields();
                FMemData.Open();
                return FMemData;
            }

            CreateSpecialColumnsFields();
            FMemData.Open();
            CopySpecialColumnsData(Restrictions);
            FRecordSet.Close();
            FMemData.SetToBegin();
            return FMemData;
        }

        /// <summary>
        /// Defines the five output fields that CopySpecialColumnsData writes by number 1 to 5.
        /// Fields is cleared first so that fields from an earlier request do not remain, and
        /// InitFields runs only after all fields are added.
        /// </summary>
        protected internal void CreateSpecialColumnsFields()
        {
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", 1, 100);
            AddField("TABLE_SCHEMA", 1, 100);
            AddField("TABLE_NAME", 1, 100);
            AddField("COLUMN_NAME", 1, 100);
            AddField("COLUMN_POSITION", 4, -1);
            FMemData.InitFields();
        }

        protected internal void CopySpecialColumnsData(TStrings Restrictions)
        {
            // Catalog and schema come from the restrictions when given and otherwise from the
            // connection's cached values, because only driver column 2 is copied from each row.
            string catalog = SysUtils.Trim(Restrictions.get_Values("TABLE_CATALOG"));
            if (!string.IsNullOrEmpty(catalog))
                catalog = FRecordSet.GetCommand().SQLInfo.NormalizeName(catalog, false, true);
            else
                catalog = (FRecordSet.GetCommand().GetConnection() as TODBCConnection).GetCachedCatalog();

            string schema = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
            if (!string.IsNullOrEmpty(schema))
                schema = FRecordSet.GetCommand().SQLInfo.NormalizeName(schema, false, true);
            else
                schema = (FRecordSet.GetCommand().GetConnection() as TODBCConnection).GetCachedSchema();

            // The table name is normalized even when empty and has no cached fallback.
            string tableName = FRecordSet.GetCommand().SQLInfo.NormalizeName(SysUtils.Trim(Restrictions.get_Values("TABLE_NAME")), false, true);

            FMemDataHelper.AllocBuffer();
            FRecordSetHelper.AllocBuffer();
            while (FRecordSetHelper.NextRecord())
            {
                FMemDataHelper.InitRecord();
                CopyRecord(new int[] { 2 }, new int[] { 4 });
                FMemDataHelper[1] = catalog;
                FMemDataHelper[2] = schema;
                FMemDataHelper[3] = tableName;
                // COLUMN_POSITION is the driver row's record number, not a value read from the
                // driver.
                FMemDataHelper[5] = FRecordSet.RecordNo;
                FMemDataHelper.AppendRecord();
            }
        }
        /// <summary>
        /// Registers TODBCMetaData with its parent factory. Unlike the other factories in these
        /// files, it overrides CreateInstance to build a new TODBCMetaData directly.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class ODBCMetaDataFactory : TCRMetaData.CRMetaDataFactory
        {
            public static new ODBCMetaDataFactory Instance;
            public ODBCMetaDataFactory()
            {
                FInstanceTypeHandle = typeof(TODBCMetaData).TypeHandle;
                FClassParent = TCRMetaData.CRMetaDataFactory.Instance;
            }
            static ODBCMetaDataFactory()
            {
                Instance = new ODBCMetaDataFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCMetaData).TypeHandle);
            }
            public override object CreateInstance() { return new TODBCMetaData(); }
        }
    }
}
