/*
 * Supplies database-specific behaviour for a dataset service. It creates the matching updater and
 * SQL generator, detects the ROWID, key-generator and hidden fields, counts records by wrapping
 * the final SQL in a count query, and maps field types and values for XML export. A set of private
 * static helpers describes the columns of a query's tables by reading the all_tab_columns,
 * all_synonyms and all_db_links views in batches grouped by DB link. They share each table's Flag
 * byte as a work marker: bit 1 means still pending, bit 2 means already queried in the current
 * pass, and bit 8 means the entry was reached through a synonym. SetProp fills the sequence and
 * cursor settings that DetectKeyGeneratorField and DetectCanModify later read.
 */
namespace Devart.Odac
{
using System;
using System.Runtime.InteropServices;
using System.Xml;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
    #pragma warning disable 1591

    [TUnitNameAttribute("Devart.Odac.OraServicesUni")]
    public class TCustomOraDataSetService : TDADataSetService {
        
        
        public TCustomOraDataSetService(TMemDataSet AOwner) : 
                base(AOwner)
        {
        }
        
        /// <summary>
        /// Typed copy of the current updater, kept in step by SetDataSetUpdater; GetRecCount
        /// borrows its update query.
        /// </summary>
        protected internal TCustomOraDataSetUpdater FUpdater;
        
        /// <summary>
        /// Sequence name stored by SetProp property 101 after name normalization; when blank or
        /// whitespace only, DetectKeyGeneratorField returns null.
        /// </summary>
        protected internal string FKeySequence;
        
        /// <summary>
        /// Stored by SetProp property 102 as given; nothing in this class reads it back.
        /// </summary>
        protected internal _TSequenceMode FSequenceMode;
        
        /// <summary>
        /// Stored by SetProp property 1013; when true, DetectCanModify returns false regardless of
        /// every other condition.
        /// </summary>
        protected internal bool FScrollableCursor;
        
        /// <summary>
        /// Reads command property 1026 and converts it to a bool; a null value converts to false.
        /// </summary>
        protected internal bool GetTemporaryLobUpdate() {
            bool Result = default;
            object V = default;
            GetIRecordSet().GetCommand().GetProp(1026, ref V);
            Result = Convert.ToBoolean(V);
            return Result;
        }

        /// <summary>
        /// Ordinal comparison that treats null as empty, so null and "" compare equal; every
        /// emptiness check in the helpers below relies on this.
        /// </summary>
        private static int CompareStrings(string Left, string Right) {
            return string.CompareOrdinal(Left ?? "", Right ?? "");
        }

        /// <summary>
        /// Doubles single quotes so a name can sit inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien; null becomes an empty string.
        /// </summary>
        private static string EscapeLiteral(string Value) {
            return Value == null ? "" : Value.Replace("'", "''");
        }

        /// <summary>
        /// Treats a null table array as empty, so the loops that use it simply don't run.
        /// </summary>
        private static int TableCount(TExtTableInfo[] Tables) {
            return Tables != null ? Tables.Length : 0;
        }

        /// <summary>
        /// Returns "@" plus the link name for a remote table, and null when the link is empty;
        /// concatenating null adds nothing, so local queries get no suffix.
        /// </summary>
        private static string DbLinkSuffix(string DBLink) {
            string Result = default;
            if (CompareStrings(DBLink, "") != 0) {
                Result = "@" + DBLink;
            }
            return Result;
        }

        /// <summary>
        /// Cleans a column default only when the old-behaviour switch is on: trailing blanks are
        /// trimmed, a single quoted literal is unquoted, and for NUMBER columns the first dot
        /// becomes the locale decimal separator. With the switch off the text is returned
        /// unchanged.
        /// </summary>
        private static string NormalizeDefaultExpression(string Value, string DataType) {
            int I = 0;
            string Result = default;
            if (MemDS.DefaultExpressionOldBehavior) {
                Result = SysUtils.TrimRight(Value);
                string Buffer = CRFunctions._DequotedStr(Result, '\'');
                // Unquotes only when the value differs from its dequoted form and requoting that
                // form gives back the exact value, so only a value that is one whole quoted
                // literal loses its quotes.
                if (CompareStrings(Result, Buffer) != 0 && CompareStrings(CRFunctions._QuotedStr(Buffer, '\''), Result) == 0) {
                    Result = Buffer;
                }
                if (CompareStrings(DataType, "NUMBER") == 0 && SysUtils.DecimalSeparator[0] != '.') {
                    // Example: with a comma separator, 1.5 becomes 1,5; Pos is 1-based, which is
                    // why I - 1 is used as the string index.
                    I = Elrevia.Delphi.Units.System.Pos(".", Result);
                    if (I > 0) {
                        Result = Result.Remove(I - 1, 1).Insert(I - 1, SysUtils.DecimalSeparator[0].ToString());
                    }
                }
            }
            else {
                Result = Value;
            }
            return Result;
        }

        private static string GetCachedSchemaName(TCustomOraDataSetService Self) {
            string Result = default;
            // The cast expects the connection's underlying object to be a TOCIConnection.
            Result = (TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.UsedConnection()) as TOCIConnection).GetCachedSchema();
            return Result;
        }

        /// <summary>
        /// Fills in names, owning tables and, optionally, default expressions for Info.Columns from
        /// all_tab_columns. Each pass queries every pending table that shares the first pending
        /// table's DB link. A table on another link sets NeedRepeat, so a later pass picks it up.
        /// On return, NeedDescribeSynonyms is true only when some queried table returned no rows
        /// and at least one column is still undescribed.
        /// </summary>
        private static void DescribeColumns(TCustomOraDataSetService Self, ref TableColumnsInfo Info, ref bool NeedDescribeSynonyms) {
            int i = 0;
            int j = 0;
            int k = 0;
            bool Found = false;
            bool NeedRepeat = false;
            string DBLink = default;
            string Owner = default;
            string TableName = default;
            string TargetSchema = default;
            string TargetTable = default;
            string What = default;
            string QueryText = default;
            // Reset first so that an early return, when no table is pending, reports no synonym
            // work.
            NeedDescribeSynonyms = false;
            // Clears the per-pass "already queried" bit on every table before batching starts.
            for (i = 0; i <= TableCount(Info.Tables) - 1; i++) {
                Info.Tables[i].Flag = (byte)(Info.Tables[i].Flag & ~2);
            }
            do {
                What = "";
                NeedRepeat = false;
                for (i = 0; i <= TableCount(Info.Tables) - 1; i++) {
                    // A table is batched when it is pending (bit 1) and not yet queried (bit 2);
                    // the first such table fixes the link for this pass.
                    if ((Info.Tables[i].Flag & 1) != 0 && (Info.Tables[i].Flag & 2) == 0) {
                        if (CompareStrings(What, "") == 0) {
                            DBLink = Info.Tables[i].DBLink;
                        }
                        else {
                            if (CompareStrings(Info.Tables[i].DBLink, DBLink) != 0) {
                                NeedRepeat = true;
                                // Left without bit 2 so that the next pass includes it; its link
                                // then becomes that pass's link.
                                continue;
                            }
                            What = What + " OR";
                        }
                        Info.Tables[i].Flag = (byte)(Info.Tables[i].Flag | 2);
                        // Example for two tables: (table_name = 'T1' and owner = 'S') OR
                        // (table_name = 'T2' and owner = 'S').
                        What = What + " (table_name = '" + EscapeLiteral(Info.Tables[i].Table) + "'" + " and owner = '" + EscapeLiteral(Info.Tables[i].Schema) + "')";
                    }
                }
                // Reached when no table is still waiting to be queried, which is the normal way
                // out of the loop.
                if (CompareStrings(What, "") == 0) {
                    return;
                }
                QueryText = "SELECT owner, table_name, column_name";
                // The two extra columns are fetched only when default values are wanted, and
                // Fields[3] and Fields[4] are read only under the same option.
                if (Self.FDataSet.Options.DefaultValues) {
                    QueryText = QueryText + ", data_default, data_type";
                }
                // Rows are ordered by owner, table and column_id, so a star expands in each
                // table's own column order.
                QueryText = QueryText + " FROM all_tab_columns" + DbLinkSuffix(DBLink) + " WHERE " + What + " ORDER BY owner, table_name, column_id";
                Info.Query.SQL.Text = QueryText;
                try {
                    Info.Query.Open();
                }
                catch (Exception _) {
                }
                for (k = 0; k <= Info.Columns.Count - 1; k++) {
                    TColumnInfo ColInfo = Info.Columns[k];
                    // Columns that need no lookup are marked described up front. This covers a
                    // column naming a table missing from the list, unless the updating table is
                    // artificial. Without FieldsOrigin it also covers a column of any table other
                    // than the updating one.
                    if ((ColInfo.TableIndex == -1 && CompareStrings(ColInfo.Table, "") != 0 && !Self.FUpdTableIsArtificial) || (!Self.FDataSet.Options.FieldsOrigin && ColInfo.TableIndex != -1 && ColInfo.TableIndex != Self.FUpdatingTableInfoIdx)) {
                        ColInfo.Described = true;
                    }
                    if (ColInfo.Described) {
                        continue;
                    }
                    // A star is expanded into one new, already described column per matching row,
                    // inserted right after it; k is advanced with each insert so the outer loop
                    // steps over the new entries.
                    if (CompareStrings(ColInfo.Name, "*") == 0) {
                        if (ColInfo.TableIndex != -1) {
                            TargetTable = Info.Tables[ColInfo.TableIndex].Table;
                            TargetSchema = Info.Tables[ColInfo.TableIndex].Schema;
                        }
                        TColumnInfo NewColInfo = null;
                        for (Info.Query.First(); !Info.Query.Eof; Info.Query.Next()) {
                            Owner = Info.Query.Fields[0].AsString;
                            TableName = Info.Query.Fields[1].AsString;
                            // An unqualified star takes every row. A qualified one takes only its
                            // table's rows, and because rows are sorted, the else branch ends the
                            // scan at the first non-matching row after a match.
                            if (ColInfo.TableIndex == -1 || (CompareStrings(Owner, TargetSchema) == 0 && CompareStrings(TableName, TargetTable) == 0)) {
                                k++;
                                NewColInfo = new TColumnInfo();
                                Info.Columns.Insert(k, NewColInfo);
                                NewColInfo.Used = false;
                                NewColInfo.Described = true;
                                NewColInfo.Table = ColInfo.Table;
                                NewColInfo.TableIndex = ColInfo.TableIndex;
                                NewColInfo.Name = Info.Query.Fields[2].AsString;
                                NewColInfo.Alias = NewColInfo.Name;
                                // For an unqualified star, the owning table is looked up by schema
                                // and name among Info.Tables.
                                if (NewColInfo.TableIndex == -1) {
                                    for (j = 0; j <= TableCount(Info.Tables) - 1; j++) {
                                        if (CompareStrings(Info.Tables[j].Schema, Owner) == 0 && CompareStrings(Info.Tables[j].Table, TableName) == 0) {
                                            NewColInfo.TableIndex = j;
                                            break;
                                        }
                                    }
                                }
                                if (NewColInfo.TableIndex != -1) {
                                    // A table that produced a column is cleared completely, so the
                                    // check after the column loop does not send it to synonym
                                    // resolution.
                                    Info.Tables[NewColInfo.TableIndex].Flag = 0;
                                }
                                // Defaults are stored only for columns of the updating table.
                                if (Self.FDataSet.Options.DefaultValues && NewColInfo.TableIndex == Self.FUpdatingTableInfoIdx) {
                                    NewColInfo.Expr = NormalizeDefaultExpression(Info.Query.Fields[3].AsString, Info.Query.Fields[4].AsString);
                                }
                            }
                            else {
                                if (NewColInfo != null && ColInfo.TableIndex != -1) {
                                    break;
                                }
                            }
                        }
                        // Only a qualified star that produced columns is marked described; an
                        // unqualified star stays undescribed.
                        if (NewColInfo != null && ColInfo.TableIndex != -1) {
                            ColInfo.Described = true;
                        }
                    }
                    else {
                        // Empty names and ROWID need no lookup; the else branch below marks them
                        // described.
                        if (CompareStrings(ColInfo.Name, "") != 0 && CompareStrings(ColInfo.Name, "ROWID") != 0) {
                            if (ColInfo.TableIndex != -1) {
                                // For a qualified column the query result is consulted only when
                                // its default is needed; otherwise the column is marked described
                                // without any lookup.
                                if (Self.FDataSet.Options.DefaultValues && ColInfo.TableIndex == Self.FUpdatingTableInfoIdx) {
                                    Found = Info.Query.Locate("owner;table_name;column_name", Variants.VarArrayOf(new object[] { Info.Tables[ColInfo.TableIndex].Schema, Info.Tables[ColInfo.TableIndex].Table, ColInfo.Name }), new TLocateOptions());
                                }
                                else {
                                    ColInfo.Described = true;
                                    Found = false;
                                }
                            }
                            else {
                                // An unqualified column matches the first row with that name in
                                // any queried table, and that row also supplies its owning table
                                // below.
                                Found = Info.Query.Locate("column_name", ColInfo.Name, new TLocateOptions());
                            }
                            if (Found) {
                                ColInfo.Described = true;
                                if (Self.FDataSet.Options.DefaultValues) {
                                    ColInfo.Expr = NormalizeDefaultExpression(Info.Query.Fields[3].AsString, Info.Query.Fields[4].AsString);
                                }
                                if (ColInfo.TableIndex == -1) {
                                    Owner = Info.Query.Fields[0].AsString;
                                    TableName = Info.Query.Fields[1].AsString;
                                    for (j = 0; j <= TableCount(Info.Tables) - 1; j++) {
                                        if (CompareStrings(Info.Tables[j].Schema, Owner) == 0 && CompareStrings(Info.Tables[j].Table, TableName) == 0) {
                                            ColInfo.TableIndex = j;
                                            break;
                                        }
                                    }
                                }
                                if (ColInfo.TableIndex != -1) {
                                    // Clearing the flag takes the table out of all further work,
                                    // including synonym resolution.
                                    Info.Tables[ColInfo.TableIndex].Flag = 0;
                                }
                            }
                        }
                        else {
                            ColInfo.Described = true;
                        }
                    }
                }
                // After the pass, each pending table on this pass's link that returned rows is
                // cleared, and one that returned none sets NeedDescribeSynonyms.
                for (i = 0; i <= TableCount(Info.Tables) - 1; i++) {
                    if ((Info.Tables[i].Flag & 1) != 0 && CompareStrings(Info.Tables[i].DBLink, DBLink) == 0) {
                        if (Info.Query.Locate("owner;table_name", Variants.VarArrayOf(new object[] { Info.Tables[i].Schema, Info.Tables[i].Table }), new TLocateOptions())) {
                            Info.Tables[i].Flag = 0;
                        }
                        else {
                            NeedDescribeSynonyms = true;
                        }
                    }
                }
            }
            while (NeedRepeat);
            // The synonym request is kept only if some column is still undescribed, so the flag is
            // recomputed from Info.Columns.
            if (NeedDescribeSynonyms) {
                NeedDescribeSynonyms = false;
                for (i = 0; i <= Info.Columns.Count - 1; i++) {
                    if (!Info.Columns[i].Described) {
                        NeedDescribeSynonyms = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives pending remote tables that have no schema the username stored for their DB link in
        /// all_db_links, preferring a link owned by the current schema over a PUBLIC one. Any
        /// remote table whose schema is still empty or CURRENT_USER then gets the session user
        /// name.
        /// </summary>
        private static void ResolveDbLinkOwners(TCustomOraDataSetService Self, ref TableColumnsInfo Info) {
            int i = 0;
            int j = 0;
            int k = 0;
            string What = default;
            for (i = 0; i <= TableCount(Info.Tables) - 1; i++) {
                if ((Info.Tables[i].Flag & 1) != 0 && CompareStrings(Info.Tables[i].DBLink, "") != 0 && CompareStrings(Info.Tables[i].Schema, "") == 0) {
                    // What starts null, which compares equal to empty, so the first link opens
                    // with " AND (" and later ones join with " OR "; the closing parenthesis is
                    // added with the SELECT.
                    What = What + (CompareStrings(What, "") == 0 ? " AND (" : " OR ") + "db_link = '" + EscapeLiteral(Info.Tables[i].DBLink) + "'";
                }
            }
            if (CompareStrings(What, "") != 0) {
                // The ORDER BY puts the current schema's links before PUBLIC ones, so Locate,
                // which stops at the first match, takes the private link when both exist.
                What = "SELECT username, db_link FROM all_db_links WHERE owner IN ('" + EscapeLiteral(GetCachedSchemaName(Self)) + "', 'PUBLIC') " + What + ") ORDER BY decode(owner, 'PUBLIC', 1, 0) ";
                Info.Query.SQL.Text = What;
                Info.Query.Open();
                for (j = 0; j <= TableCount(Info.Tables) - 1; j++) {
                    if ((Info.Tables[j].Flag & 1) != 0 && CompareStrings(Info.Tables[j].DBLink, "") != 0 && CompareStrings(Info.Tables[j].Schema, "") == 0) {
                        if (Info.Query.Locate("db_link", Info.Tables[j].DBLink, new TLocateOptions())) {
                            Info.Tables[j].Schema = CRFunctions._VarToStr(Info.Query.Fields[0].Value);
                        }
                    }
                }
                Info.Query.Close();
                for (k = 0; k <= TableCount(Info.Tables) - 1; k++) {
                    if ((Info.Tables[k].Flag & 1) != 0 && CompareStrings(Info.Tables[k].DBLink, "") != 0) {
                        if ((CompareStrings(Info.Tables[k].Schema, "") == 0) || (CompareStrings(Info.Tables[k].Schema, "CURRENT_USER") == 0)) {
                            // The user name is resolved once and cached in Info.UserName, first
                            // from the connection's normalized Username and, if that is empty,
                            // from the session context through a query.
                            if (CompareStrings(Info.UserName, "") == 0) {
                                Info.UserName = Self.UsedConnection().Username;
                                Info.UserName = OraClassesUni.OCISQLInfo.NormalizeName(Info.UserName, false, true);
                                if (CompareStrings(Info.UserName, "") == 0) {
                                    Info.Query.SQL.Text = "SELECT sys_context('USERENV', 'SESSION_USER') FROM dual";
                                    Info.Query.Open();
                                    Info.UserName = CRFunctions._VarToStr(Info.Query.Fields[0].Value);
                                    Info.Query.Close();
                                }
                            }
                            Info.Tables[k].Schema = Info.UserName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each pending table name with the target of a synonym of that name, batched by
        /// DB link the same way as DescribeColumns. A table with no synonym is dropped. A synonym
        /// read over a link that points to yet another link is dropped as well. Resolved entries
        /// keep the synonym name and take over the target's table, schema and link.
        /// </summary>
        private static void ResolveSynonyms(TCustomOraDataSetService Self, ref TableColumnsInfo Info) {
            int i = 0;
            int k = 0;
            bool NeedRepeat = false;
            string DBLink = default;
            string What = default;
            string QueryText = default;
            for (i = 0; i <= TableCount(Info.Tables) - 1; i++) {
                Info.Tables[i].Flag = (byte)(Info.Tables[i].Flag & ~2);
            }
            do {
                What = "";
                NeedRepeat = false;
                for (i = 0; i <= TableCount(Info.Tables) - 1; i++) {
                    if ((Info.Tables[i].Flag & 1) != 0 && (Info.Tables[i].Flag & 2) == 0) {
                        if (CompareStrings(What, "") == 0) {
                            DBLink = Info.Tables[i].DBLink;
                        }
                        else {
                            if (CompareStrings(Info.Tables[i].DBLink, DBLink) != 0) {
                                NeedRepeat = true;
                                continue;
                            }
                            What = What + " OR";
                        }
                        Info.Tables[i].Flag = (byte)(Info.Tables[i].Flag | 2);
                        What = What + " (synonym_name = '" + EscapeLiteral(Info.Tables[i].Table) + "'";
                        // Without bit 8, both the schema's own synonyms and PUBLIC ones are
                        // searched; with bit 8 set by an earlier resolution, only the exact owner
                        // is searched.
                        if ((Info.Tables[i].Flag & 8) == 0) {
                            What = What + " AND owner IN ('" + EscapeLiteral(Info.Tables[i].Schema) + "','PUBLIC') )";
                        } else {
                            What = What + " AND owner = '" + EscapeLiteral(Info.Tables[i].Schema) + "')";
                        }
                    }
                }
                if (CompareStrings(What, "") == 0) {
                    return;
                }
                // PUBLIC synonyms sort last, so Locate picks the schema's own synonym when both
                // exist.
                QueryText = "SELECT synonym_name, table_owner, table_name, db_link FROM all_synonyms" + DbLinkSuffix(DBLink) + " WHERE " + What + " ORDER BY decode(owner, 'PUBLIC', 1, 0)";
                Info.Query.SQL.Text = QueryText;
                Info.Query.Open();
                for (k = 0; k <= TableCount(Info.Tables) - 1; k++) {
                    if ((Info.Tables[k].Flag & 1) != 0 && CompareStrings(Info.Tables[k].DBLink, DBLink) == 0) {
                        if (Info.Query.Locate("synonym_name", Info.Tables[k].Table, new TLocateOptions())) {
                            // A remote synonym that itself names another link is not followed;
                            // clearing the flag drops the table.
                            if (CompareStrings(DBLink, "") != 0 && CompareStrings(CRFunctions._VarToStr(Info.Query.Fields[3].Value), "") != 0) {
                                Info.Tables[k].Flag = 0;
                            }
                            else {
                                Info.Tables[k].Synonym = Info.Tables[k].Table;
                                Info.Tables[k].Table = CRFunctions._VarToStr(Info.Query.Fields[2].Value);
                                Info.Tables[k].DBLink = CRFunctions._VarToStr(Info.Query.Fields[3].Value);
                                Info.Tables[k].Schema = CRFunctions._VarToStr(Info.Query.Fields[1].Value);
                                // Bits 1 and 2 stay set, so the table stays pending for the next
                                // describe, which clears bit 2 again before batching.
                                Info.Tables[k].Flag = (byte)(Info.Tables[k].Flag | 8);
                            }
                        }
                        else {
                            Info.Tables[k].Flag = 0;
                        }
                    }
                }
            }
            while (NeedRepeat);
            // Runs after every pass so that empty or CURRENT_USER schemas taken from remote
            // synonyms are filled in.
            ResolveDbLinkOwners(Self, ref Info);
        }
        
        protected internal override void CreateDataSetUpdater() {
            // Goes through SetDataSetUpdater so that FUpdater is set as well.
            SetDataSetUpdater(new TCustomOraDataSetUpdater(this));
        }
        
        protected internal override void SetDataSetUpdater(TDataSetUpdater Value) {
            base.SetDataSetUpdater(Value);
            // The as cast leaves FUpdater null when an updater of another type is passed.
            FUpdater = Value as TCustomOraDataSetUpdater;
        }
        
        protected internal override void CreateSQLGenerator() {
            SetSQLGenerator(new TCustomOraSQLGenerator(this));
        }
        
        /// <summary>
        /// Returns the first field whose actual name is ROWID, compared case-insensitively, and
        /// whose table info is the updating table; otherwise null.
        /// </summary>
        protected internal override TCRFieldDesc DetectIdentityField() {
            TCRFieldDesc Result = default;
            int i = 0;
            TOCIRecordSet RS = default;
            TCRFieldDesc FldDesc = default;
            Result = null;
            RS = GetIRecordSet() as TOCIRecordSet;
            for (i = 0; i <= RS.FieldCount - 1; i++) {
                FldDesc = RS.Fields[i] as TCRFieldDesc;
                if ((SysUtils.CompareText(FldDesc.ActualName, "ROWID")) == 0 && object.Equals(FldDesc.TableInfo, UpdatingTableInfo)) {
                    Result = FldDesc;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the dataset field for the first key field when both a non-blank sequence and key
        /// fields are set, and null otherwise; e.g. key fields "ID;CODE" give the ID field.
        /// </summary>
        protected internal override TField DetectKeyGeneratorField() {
            TField Result = default;
            string Name = default;
            int Pos = 1;
            if (CompareStrings(SysUtils.Trim(FKeySequence), "") != 0 && CompareStrings(GetKeyFields(), "") != 0) {
                Name = Db.ExtractFieldName(GetKeyFields(), ref Pos);
                Result = FDataSet.FindField(Name);
            }
            else {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Collects every ROWID field that has a matching TField, whatever table it belongs to,
        /// growing the array by one each time; returns null rather than an empty array when there
        /// is none.
        /// </summary>
        protected internal override TField[] DetectHiddenFields() {
            TField[] Result = default;
            int i = 0;
            TOCIRecordSet RS = default;
            TCRFieldDesc FldDesc = default;
            TField Field = default;
            Result = null;
            RS = GetIRecordSet() as TOCIRecordSet;
            for (i = 0; i <= RS.FieldCount - 1; i++) {
                FldDesc = RS.Fields[i] as TCRFieldDesc;
                if (SysUtils.CompareText(FldDesc.ActualName, "ROWID") == 0) {
                    Field = FDataSet.GetField(FldDesc);
                    if (Field != null) {
                        System.Array.Resize(ref Result, (Result != null ? Result.Length : 0) + 1);
                        Result[Result.Length - 1] = Field;
                    }
                }
            }
            return Result;
        }
        
        protected internal override bool DetectCanModify() {
            bool Result = default;
            // Modifiable when the base allows it, or when the dataset isn't read-only, isn't in
            // compatibility mode with SQLInsert, SQLUpdate and SQLDelete all empty, and some field
            // can be modified. A scrollable cursor forces false in every case.
            Result = (base.DetectCanModify() || (!FDataSet.ReadOnly && !(CompatibilityMode() && FDataSet.SQLInsert.Count <= 0 && FDataSet.SQLUpdate.Count <= 0 && FDataSet.SQLDelete.Count <= 0) && FIsAnyFieldCanBeModified)) && !FScrollableCursor;
            return Result;
        }
        
        protected internal override bool ExtFieldsInfoIsInternal() {
            bool Result = default;
            Result = false;
            return Result;
        }
        
        /// <summary>
        /// Counts rows by removing the ORDER BY from the final SQL, cutting the text where the
        /// parser finds a given lexem, wrapping the rest in SELECT Count(*) and running it on the
        /// updater's update query with the dataset's parameters. Result stays zero when the
        /// prepared command's SQL type is not 4 or the count query returns no row.
        /// </summary>
        protected internal override int GetRecCount() {
            int Result = default;
            TCustomDADataSet DA = default;
            TOraParser Parser = default;
            TCustomDASQLMonitor.MonitorFactory Monitor = default;
            uint TimeStamp = 0;
            string SQL = FDataSet.FinalSQL;
            SQL = DBAccess._SetOrderBy(SQL, "", TOraParser.OraParserFactory.Instance);
            Parser = new TOraParser(SQL);
            try {
                // ToLexem returns nonzero when the lexem is found, and the text is then cut a
                // fixed distance before the parser's current position.
                if (Parser.ToLexem(0x6F, false) != 0) {
                    SQL = SQL.Substring(0, (int)(Parser.CurrPos() - 3));
                }
            }
            finally {
                Parser.Free();
            }
            SQL = "SELECT Count(*) FROM (\r\n" + SQL + "\r\n" + ")";
            // Makes sure the update query exists before it is borrowed and its SQL text
            // overwritten.
            FUpdater.CheckUpdateQuery(TStatementType.stCustom);
            DA = FUpdater.UpdateQuery as TCustomDADataSet;
            DA.SQL.Text = SQL;
            DA.Params.Assign(FDataSet.Params);
            DA.Prepare();
            TimeStamp = 0;
            if (((TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Instance, DA) as TOCICommand).GetSQLType() == 4)) {
                Monitor = (TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as TCustomDASQLMonitor.MonitorFactory);
                // The monitor is called before and after the open, with the last argument true and
                // then false and TimeStamp shared, whenever a monitor exists or Debug is on.
                if (TCustomDASQLMonitor.HasMonitor(Monitor) || FDataSet.Debug) {
                    TCustomDASQLMonitor.SQLExecute(Monitor, FDataSet, SQL, DA.Params, "Get RecordCount", ref TimeStamp, true);
                }
                DA.Open();
                if (!DA.Eof) {
                    Result = DA.Fields[0].AsInteger;
                }
                if (TCustomDASQLMonitor.HasMonitor(Monitor) || FDataSet.Debug) {
                    TCustomDASQLMonitor.SQLExecute(Monitor, FDataSet, SQL, DA.Params, "Get RecordCount", ref TimeStamp, false);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the base implementation's result unchanged; the wrappers that follow, up to
        /// IsAutoCommit, do the same.
        /// </summary>
        protected internal TCRCommand GetICommand() {
            TCRCommand Result = default;
            Result = base.GetICommand();
            return Result;
        }
        
        protected internal void CheckIRecordSet() {
            base.CheckIRecordSet();
        }
        
        protected internal TCustomDAConnection UsedConnection() {
            TCustomDAConnection Result = default;
            Result = base.UsedConnection();
            return Result;
        }
        
        protected internal bool IsFullRefresh() {
            bool Result = default;
            Result = base.IsFullRefresh();
            return Result;
        }
        
        protected internal bool IsDMLRefresh() {
            bool Result = default;
            Result = base.IsDMLRefresh();
            return Result;
        }
        
        protected internal bool IsInCacheProcessing() {
            bool Result = default;
            Result = base.IsInCacheProcessing();
            return Result;
        }
        
        protected internal string GetKeyFields() {
            string Result = default;
            Result = base.GetKeyFields();
            return Result;
        }
        
        protected internal bool IsAutoCommit() {
            bool Result = default;
            Result = base.IsAutoCommit();
            return Result;
        }
        
        /// <summary>
        /// Always false here; an override returning true makes DetectCanModify require at least one
        /// custom insert, update or delete SQL text.
        /// </summary>
        protected internal virtual bool CompatibilityMode() {
            bool Result = default;
            Result = false;
            return Result;
        }
        
        protected internal override TField.FieldClass GetFieldClass(TFieldType FieldType) {
            TField.FieldClass Result = default;
            Result = base.GetFieldClass(FieldType);
            return Result;
        }
        
        /// <summary>
        /// Always returns true and leaves PSKeyFields untouched.
        /// </summary>
        protected internal override bool PreventPSKeyFields(ref string PSKeyFields) {
            bool Result = default;
            Result = true;
            return Result;
        }
        
        /// <summary>
        /// Wraps the connection's cached schema in double quotes, e.g. HR becomes "HR".
        /// </summary>
        protected internal override string GetCurrentSchema() {
            string Result = default;
            string Schema = ((TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as TOCIConnection).GetCachedSchema());
            Result = "\"" + Schema + "\"";
            return Result;
        }
        
        /// <summary>
        /// Writes the XML type attributes for the listed data type codes, and hands every other
        /// code to the base method; that path returns before the maybenull attribute below is
        /// written.
        /// </summary>
        protected internal override void WriteFieldXMLDataType(TField Field, TFieldDesc FieldDesc, [In] string FieldAlias, XmlTextWriter XMLWriter) {
            int Size = 0;
            switch (FieldDesc.DataType) {
                case 109:
                case 110:
                case 111:
                case 112:
                case 113:
                    // Codes 109 to 113 get a fixed maximum length of 50. Code 115 gets Length plus
                    // one when its scale is nonzero, e.g. Length 10 and Scale 2 give 11.
                    Size = 50;
                    break;
                case 115:
                    if (FieldDesc.Scale != 0) {
                        Size = FieldDesc.Length + 1;
                    } else {
                        Size = FieldDesc.Length;
                    }
                    break;
                default:
                    Size = 0;
                    break;
            }
            switch (FieldDesc.DataType) {
                case 109:
                case 110:
                case 111:
                case 112:
                case 113:
                case 115:
                    XMLWriter.WriteAttributeString("dt:type", "string");
                    XMLWriter.WriteAttributeString("dt:maxLength", SysUtils.IntToStr(Size));
                    XMLWriter.WriteAttributeString("rs:dbtype", "str");
                    break;
                case 102:
                case 104:
                    // Binary codes are written as hex with the maximum 32-bit length and marked
                    // long.
                    XMLWriter.WriteAttributeString("dt:type", "bin.hex");
                    XMLWriter.WriteAttributeString("dt:maxLength", "2147483647");
                    XMLWriter.WriteAttributeString("rs:long", "true");
                    break;
                case 103:
                case 105:
                case 116:
                case 123:
                    XMLWriter.WriteAttributeString("dt:type", "string");
                    XMLWriter.WriteAttributeString("dt:maxLength", "2147483647");
                    // Code 123 is the only long string type written without rs:dbtype.
                    if (FieldDesc.DataType != 123) {
                        XMLWriter.WriteAttributeString("rs:dbtype", "str");
                    }
                    XMLWriter.WriteAttributeString("rs:long", "true");
                    break;
                default:
                    base.WriteFieldXMLDataType(Field, FieldDesc, FieldAlias, XMLWriter);
                    return;
            }
            // Written only for fields that are required and not read-only.
            if (Field.Required && !Field.ReadOnly) {
                XMLWriter.WriteAttributeString("rs:maybenull", "false");
            }
        }
        
        /// <summary>
        /// For binary codes, the blob's piece list is walked, and each piece's used bytes are
        /// copied from just past its header and turned into two hex characters per byte; e.g. bytes
        /// 0x0A 0xFF give 0AFF. Codes 103, 105 and 123 return the blob as a wide string, and other
        /// codes use the base method.
        /// </summary>
        protected internal override unsafe string GetFieldXMLValue(TField Field, TFieldDesc FieldDesc) {
            string Result = default;
            TBlob Blob = default;
            System.Text.StringBuilder Buffer = default;
            PPieceHeader piece = default;
            byte[] Data = default, Repr = default;
            switch (FieldDesc.DataType) {
                case 102:
                case 104:
                    Blob = FDataSet.GetBlob(Field);
                    piece = Blob.FirstPiece();
                    Buffer = new System.Text.StringBuilder();
                    try {
                        // The walk follows Next until a null pointer ends the list, so a blob with
                        // no pieces yields an empty string.
                        for (; (IntPtr)piece != System.IntPtr.Zero; piece = piece.Next) {
                            Array.Resize(ref Data, piece.Used);
                            Marshal.Copy(MemUtils.PtrOffset((IntPtr)piece, sizeof(TPieceHeader)), Data, 0, piece.Used);
                            Array.Resize(ref Repr, Data.Length * 2);
                            Classes.BinToHex(Data, 0, ref Repr, 0, Data != null ? Data.Length : 0);
                            Buffer.Append(System.Text.Encoding.Default.GetString(Repr));
                        }
                        Result = Buffer.ToString();
                    }
                    finally {
                        Buffer = null;
                    }
                    break;
                case 103:
                case 105:
                case 123:
                    Blob = FDataSet.GetBlob(Field);
                    Result = Blob.AsWideString;
                    break;
                default:
                    Result = base.GetFieldXMLValue(Field, FieldDesc);
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Read-only access to the base's key generator field.
        /// </summary>
        protected internal TField KeyGeneratorField {
            get {
                TField Result = FKeyGeneratorField;
                return Result;
            }
        }
        
        /// <summary>
        /// Handles properties 101, 102 and 1013 here and returns true for them; any other property
        /// goes to the base, whose result is returned.
        /// </summary>
        public override bool SetProp(int Prop, [In] [Variant] object Value) {
            bool Result = default;
            Result = true;
            switch (Prop) {
                case 101:
                    FKeySequence = OraClassesUni.OCISQLInfo.NormalizeName(Convert.ToString(Value), false, false);
                    break;
                case 102:
                    FSequenceMode = (_TSequenceMode)Value;
                    break;
                case 1013:
                    FScrollableCursor = Convert.ToBoolean(Value);
                    break;
                default:
                    Result = base.SetProp(Prop, Value);
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Opens the dataset if it is closed. Otherwise it asks the command for its next cursor
        /// and, if there is one, closes the dataset, attaches that cursor and reopens. Returns
        /// false only when no next cursor is left.
        /// </summary>
        public override bool OpenNext() {
            bool Result = default;
            TCRCursor Cursor = default;
            if (!FDataSet.Active) {
                FDataSet.Open();
                Result = true;
            }
            else {
                Cursor = (GetIRecordSet().GetCommand() as TOCICommand).GetNextCursor();
                if (Cursor != null) {
                    // The dataset is closed before the new cursor is attached and reopened after.
                    FDataSet.Close();
                    TDBAccessUtils.SetCursor(TDBAccessUtils.DBAccessUtilsFactory.Instance, FDataSet, Cursor);
                    FDataSet.Open();
                    Result = true;
                }
                else {
                    Result = false;
                }
            }
            return Result;
        }
        
        public override bool NeedParamValuesOnPrepare() {
            bool Result = default;
            Result = true;
            return Result;
        }
        /// <summary>
        /// Factory chained to the base service factory as its parent; it records this service's
        /// type handle.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class DataSetServiceFactory : TDADataSetService.DADataSetServiceFactory
        {
            public static new DataSetServiceFactory Instance;
            public DataSetServiceFactory()
            {
                FInstanceTypeHandle = typeof(TCustomOraDataSetService).TypeHandle;
                FClassParent = TDADataSetService.DADataSetServiceFactory.Instance;
            }
            /// <summary>
            /// Creates the shared Instance and forces TCustomOraDataSetService's static
            /// initialization to run.
            /// </summary>
            static DataSetServiceFactory()
            {
                Instance = new DataSetServiceFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraDataSetService).TypeHandle);
            }
        }
    }
    
    #pragma warning restore 1591
}
