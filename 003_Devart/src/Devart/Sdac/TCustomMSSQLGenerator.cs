/*
 * Builds SQL text for an OLE DB dataset service out of the base generator's string builders
 * (header, fields, middle, field parameters, footer, conditions). INSERT and UPDATE statements can
 * get a footer that assigns the new identity with SCOPE_IDENTITY() or @@Identity, or a refresh
 * SELECT that copies column values into InputOutput parameters. Each time such a parameter is
 * added, the updater's FUseParamType flag is set. Refresh, lock and FILESTREAM path queries are
 * also built here. The constructor reads the updater from the service, so the service's FUpdater
 * must already be assigned.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac.Units;

namespace Devart.Sdac
{
    /// <summary>
    ///  A base class for the SQL generators.
    /// </summary>
    [TUnitName("Devart.Sdac.MSServicesUni")]
    public partial class TCustomMSSQLGenerator : TDASQLGenerator
    {
        /// <summary>
        /// Updater taken from the service at construction; used only to set its FUseParamType flag.
        /// </summary>
        internal TCustomMSDataSetUpdater FDataSetUpdater;
        /// <summary>
        /// The as-cast yields null for an owner of another type, and the constructor dereferences
        /// it at once to read FUpdater.
        /// </summary>
        internal TCustomMSDataSetService FDataSetService;
        
        protected internal override string AssembleSB([In] TStatementType
StatementType)
        {
            string Result;
            // For an insert with DML refresh, the conditions come last because they form the WHERE
            // clause of the SELECT appended in the footer; all other statements use the base
            // ordering.
            if (FDataSetService.IsDMLRefresh() && (StatementType == TStatementType.stInsert))
                Result = FHeaderSB.ToString() + FFldSB.ToString() + FMiddleSB.ToString() +
FFldParamSB.ToString() + FFooterSB.ToString() + FCondSB.ToString();
            else
                Result = base.AssembleSB(StatementType);
            return Result;
        }
        
        protected internal override void GenerateInsertSQL([In] TKeyAndDataFields
KeyAndDataFields, [In] bool ModifiedFieldsOnly, [In] [System.Runtime.InteropServices.DefaultParameterValue(-1)]
int Index)
        {
            TCRFieldDesc FieldDesc;
            TField Field;
            int I;
            TCRFieldDesc IdentityField;
            bool EmptyInsertSQL;
            int I1;
            TCRFieldDesc[] Fields;
            // The base insert runs first; an empty column list then means no field was written,
            // and a replacement statement is built.
            base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            if (FFldSB.Length == 0) {
                // Non-Compact providers rebuild the statement from Clear() as "INSERT INTO <table>
                // DEFAULT VALUES".
                if (!OLEDBAccessUni.IsCompactEdition(FDataSetService.GetIConnection().ProviderPrimaryVer))
                {
                    Clear();
                    FHeaderSB.Append("INSERT INTO ");
                    FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull,
FDataSet.Options.QuoteNames, false));
                    FHeaderSB.Append(" DEFAULT VALUES");
                }
                else
                {
                    // Compact editions instead list each writable data field with the DEFAULT
                    // keyword; fields A (read-only), B and C yield columns "B, C" and values
                    // "DEFAULT, DEFAULT". A null field array gives an upper bound of -1, so the
                    // loop does not run.
                    for (I1 = 0, Fields = KeyAndDataFields.DataFieldDescs, I = (Fields !=
null ? Fields.Length : 0) - 1; I1 <= I; I1++)
                    {
                        FieldDesc = KeyAndDataFields.DataFieldDescs[I1];
                        Field = FDataSet.GetField(FieldDesc);
                        System.Diagnostics.Debug.Assert(Field != null);
                        if (!Field.ReadOnly) {
                            if (FFldSB.Length > 0) {
                                FFldSB.Append(", ");
                                FFldParamSB.Append(", ");
                            }
                            FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(),
FDataSet.Options.QuoteNames));
                            FFldParamSB.Append("DEFAULT");
                        }
                    }
                }
            }
            // Identity and refresh footers are added only for default-result-set and base-table
            // cursors.
            switch (FDataSetService.GetCursorType())
            {
                case TMSCursorType.ctDefaultResultSet:
                case TMSCursorType.ctBaseTable:
                {
                    // Appends "SET <param> = SCOPE_IDENTITY()" when the DBMS major version is
                    // above 7 (8 picks SCOPE_IDENTITY), else "= @@Identity". Compact DBMS versions
                    // and a missing identity field get no assignment.
                    if (FDataSetService.FQueryIdentity &&
!OLEDBAccessUni.IsCompactEdition(FDataSetService.GetIConnection().DBMSPrimaryVer))
                    {
                        IdentityField = FDataSetService.IdentityField;
                        if (IdentityField != null)
                        {
                            FFooterSB.Append("\r\nSET ");
                            // The flag is set before AddParam so the updater runs this statement
                            // with typed parameters; the InputOutput parameter is what the updater
                            // later reads as the identity.
                            FDataSetUpdater.FUseParamType = true;
                            AddParam(FFooterSB, IdentityField, TStatementType.stInsert,
Elrevia.Vcl.TParamType.ptInputOutput, -1, false);
                            if (FDataSetService.GetIConnection().DBMSPrimaryVer > 7)
                                FFooterSB.Append(" = SCOPE_IDENTITY()");
                            else
                                FFooterSB.Append(" = @@Identity");
                        }
                    }
                    if (FDataSetService.IsDMLRefresh())
                    {
                        // Builds "SELECT <param> = <column>, ... FROM <table> WHERE" over the
                        // writable non-blob data fields. The first such field writes SELECT and
                        // later ones a comma separator.
                        EmptyInsertSQL = true;
                        for (I1 = 0, Fields = KeyAndDataFields.DataFieldDescs, I = (Fields !=
null ? Fields.Length : 0) - 1; I1 <= I; I1++)
                        {
                            FieldDesc = KeyAndDataFields.DataFieldDescs[I1];
                            Field = FDataSet.GetField(FieldDesc);
                            System.Diagnostics.Debug.Assert(Field != null);
                            if (!Field.ReadOnly && !IsBlobDataType(FieldDesc.DataType)) {
                                if (!EmptyInsertSQL)
                                    FFooterSB.Append(", ");
                                else
                                    FFooterSB.Append("\r\nSELECT ");
                                EmptyInsertSQL = false;
                                FDataSetUpdater.FUseParamType = true;
                                AddParam(FFooterSB, FieldDesc, TStatementType.stInsert,
Elrevia.Vcl.TParamType.ptInputOutput, -1, false);
                                FFooterSB.Append(" = " + FieldDesc.ActualNameQuoted(SQLInfo(),
FDataSet.Options.QuoteNames));
                            }
                        }
                        // When no field qualifies, neither the FROM clause nor the conditions are
                        // generated.
                        if (!EmptyInsertSQL) {
                            FFooterSB.Append(
                                " FROM " + SQLInfo().NormalizeName(FTableInfo.TableNameFull,
FDataSet.Options.QuoteNames, false) + "\r\n" +
                                "WHERE" + "\r\n" +
                                "  ");
                            // The conditions go into FCondSB, which AssembleSB places after the
                            // footer for DML-refresh inserts.
                            GenerateConditions(FCondSB, TStatementType.stInsert,
ModifiedFieldsOnly, KeyAndDataFields, -1);
                        }
                    }
                    break;
                }
            }
        }

        protected internal override void GenerateUpdateSQL([In] TKeyAndDataFields
KeyAndDataFields, [In] bool ModifiedFieldsOnly, [In] [System.Runtime.InteropServices.DefaultParameterValue(-1)]
int Index)
        {
            TCRFieldDesc FieldDesc;
            int _Index;
            TField Field;
            int I1;
            bool EmptyInsertSQL;
            StringBuilder Save;
            // The base UPDATE is generated first; its column list in FFldSB is what gates the
            // refresh SELECT below.
            base.GenerateUpdateSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            switch (FDataSetService.GetCursorType())
            {
                case TMSCursorType.ctDefaultResultSet:
                case TMSCursorType.ctBaseTable:
                {
                    // The refresh select after an UPDATE is built only when at least one column is
                    // set and at least one data field is neither blob nor read-only; SELECT is
                    // written before the first such field.
                    if ((FFldSB.Length > 0) && FDataSetService.IsDMLRefresh()) {
                        EmptyInsertSQL = true;
                        int FirstIndex = 0;
                        TCRFieldDesc[] DataFields = KeyAndDataFields.DataFieldDescs;
                        _Index = (DataFields != null ? DataFields.Length : 0) - 1;
                        for (I1 = FirstIndex; I1 <= _Index; I1++)
                        {
                            FieldDesc = KeyAndDataFields.DataFieldDescs[I1];
                            Field = FDataSet.GetField(FieldDesc);
                            if (!Field.ReadOnly && !IsBlobDataType(FieldDesc.DataType)) {
                                if (!EmptyInsertSQL)
                                    FFooterSB.Append(", ");
                                else
                                    FFooterSB.Append("\r\nSELECT ");
                                EmptyInsertSQL = false;
                                FDataSetUpdater.FUseParamType = true;
                                AddParam(FFooterSB, FieldDesc, TStatementType.stUpdate,
Elrevia.Vcl.TParamType.ptInputOutput, -1, false);
                                FFooterSB.Append(" = " + FieldDesc.ActualNameQuoted(SQLInfo(),
FDataSet.Options.QuoteNames));
                            }
                        }
                        // The break leaves the cursor switch without a FROM clause when no field
                        // qualified.
                        if (EmptyInsertSQL)
                            break;
                        FFooterSB.Append(" FROM ");
                        FFooterSB.Append(
                            SQLInfo().NormalizeName(FTableInfo.TableNameFull,
FDataSet.Options.QuoteNames, false) + "\r\n" +
                            "WHERE" + "\r\n" +
                            "  ");
                        // The refresh conditions are built in a temporary builder and copied
                        // straight into the footer. The UPDATE's own conditions in FCondSB are
                        // restored afterwards, even when generation throws.
                        Save = FCondSB;
                        try {
                            FCondSB = new StringBuilder();
                            try {
                                GenerateConditions(FCondSB, TStatementType.stUpdate,
ModifiedFieldsOnly, KeyAndDataFields, -1);
                                FFooterSB.Append(FCondSB.ToString());
                            }
                            finally {
                                    TObjectHelper.Free(FCondSB);
                            }
                        }
                        finally {
                                FCondSB = Save;
                        }
                    }
                    break;
                }
            }
        }
        
        protected internal override void GenerateRefreshSQLSelectPart([In]
TKeyAndDataFields KeyAndDataFields)
        {
            TOLEDBFieldDesc TimestampFieldDesc;
            int i;
            // The base select list is built first; the timestamp column is appended after it.
            base.GenerateRefreshSQLSelectPart(KeyAndDataFields);
            // Add timestamp field refresh
            if (FDataSetService.FTimestampField != null) {
                // The data field count is added twice, but only its sign matters: i is at least 0
                // when either data or key fields exist. For example, 0 data and 2 key fields give
                // i = 1 and a comma, while 0 and 0 give -1 and no comma.
                if (((KeyAndDataFields.DataFieldDescs != null ? KeyAndDataFields.DataFieldDescs.Length :
0) +
                     (KeyAndDataFields.DataFieldDescs != null ? KeyAndDataFields.DataFieldDescs.Length : 0)) >
0) {
                    i = ((KeyAndDataFields.DataFieldDescs != null
? KeyAndDataFields.DataFieldDescs.Length : 0) + (KeyAndDataFields.DataFieldDescs != null
? KeyAndDataFields.DataFieldDescs.Length : 0)) - 1;
                }
                else
                    i = (KeyAndDataFields.KeyFieldDescs != null ? KeyAndDataFields.KeyFieldDescs.Length :
0) - 1;
                if (i >= 0)
                    FFldSB.Append(", ");
                TimestampFieldDesc = FDataSetService.FTimestampField;
                FFldSB.Append(TimestampFieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
                // At run time the column gets the alias GenerateIndexName produces from its index
                // among the record set fields; at design time no alias is added.
                if ((FDataSet.ComponentState & TComponentState.csDesigning) == 0)
                {
                    FFldSB.Append(" AS " +
GenerateIndexName(SysUtils.IntToStr(FDataSetService.GetIRecordSet().Fields.IndexOf(TimestampFieldDesc))));
                }
            }
        }
        
        protected internal override void GenerateRefreshSQL([In] TKeyAndDataFields
KeyAndDataFields, [In] bool ModifiedFieldsOnly)
        {
            object S = null;
            // Reads command property 45; when it and IsFullRefresh are both true, the refresh
            // selects straight from the base tables.
            GetIRecordSet().GetCommand().GetProp(45, ref S);
            if (Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.VariantHelper.op_LogicalAnd(S,
Elrevia.Vcl.VariantHelper.op_Implicit(FDataSetService.IsFullRefresh())))) {
                GenerateFullRefreshSelect(KeyAndDataFields, ModifiedFieldsOnly);
            }
            else if (FDataSetService.IsFullRefresh() ||
                FDataSet.ReadOnly && !FDataSetService.IsUniqueRecords())
            { // ReadOnly support  / handle by using standard refresh SQL
                // In this branch the refresh reuses the dataset's own query. With no conditions
                // FinalSQL is used as is; otherwise the conditions are merged into BaseSQL.
                GenerateConditions(FCondSB, TStatementType.stRefresh, ModifiedFieldsOnly,
KeyAndDataFields, -1);
                if (FCondSB.Length == 0) {
                    FHeaderSB.Append(FDataSet.FinalSQL);
                }
                else
                {
                    FHeaderSB.Append(DBAccess._AddWhere(FDataSet.BaseSQL, FCondSB.ToString(),
TMSParser.ParserFactory.Instance, false));
                    // FCondSB is emptied once its text is merged into the header, leaving the
                    // conditions only there.
                    FCondSB.Length = 0;
                }
            }
            else
                base.GenerateRefreshSQL(KeyAndDataFields, ModifiedFieldsOnly);
        }
        
        protected internal override void AddFieldToCondition(StringBuilder SB,
TCRFieldDesc FieldDesc, [In] TStatementType StatementType, [In] bool ModifiedFieldsOnly, [In]
[System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
        {
            bool _IdentityCondition;
            // Debug.Assert only checks in debug builds; in release a null descriptor reaches the
            // code below.
            if (FieldDesc == null) {
                System.Diagnostics.Debug.Assert(FieldDesc != null);
            }
            // With ModifiedFieldsOnly on an insert, the identity field's condition becomes
            // "<column> = SCOPE_IDENTITY()" (DBMS version above 7) or "@@Identity". It is written
            // to FCondSB rather than SB, and the base is skipped.
            if (ModifiedFieldsOnly) {
                _IdentityCondition = object.Equals(FieldDesc, FDataSetService.IdentityField);
                if ((StatementType == TStatementType.stInsert) & _IdentityCondition) {
                    FCondSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(),
FDataSet.Options.QuoteNames));
                    FCondSB.Append(" = ");
                    if (FDataSetService.GetIConnection().DBMSPrimaryVer > 7)
                        FCondSB.Append("SCOPE_IDENTITY()");
                    else
                        FCondSB.Append("@@Identity");
                    return;
                }
            }
            base.AddFieldToCondition(SB, FieldDesc, StatementType, ModifiedFieldsOnly, Index);
        }
        
        protected internal override void GenerateLockSQL([In] TKeyAndDataFields
KeyAndDataFields, [In] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
        {
            // Append table name
            FHeaderSB.Append("SELECT * FROM ");
            FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull,
FDataSet.Options.QuoteNames, false));
            FHeaderSB.Append('\n');
            // Append lock object and type
            switch (FDataSetService.FLockType)
            {
                case _TMSLockType._ltUpdate:
                {
                    switch (FDataSetService.FLockObject)
                    {
                        case _TMSLockObject._loRow:
                        {
                            FMiddleSB.Append("WITH (UPDLOCK, ROWLOCK, HOLDLOCK)");
                            break;
                        }
                        case _TMSLockObject._loTable:
                        {
                            FMiddleSB.Append("WITH (UPDLOCK, TABLOCK, HOLDLOCK)");
                            break;
                        }
                    }
                    break;
                }
                case _TMSLockType._ltExclusive:
                {
                    switch (FDataSetService.FLockObject)
                    {
                        case _TMSLockObject._loRow:
                        {
                            FMiddleSB.Append("WITH (ROWLOCK, XLOCK)");
                            break;
                        }
                        case _TMSLockObject._loTable:
                        {
                            FMiddleSB.Append("WITH (TABLOCKX, HOLDLOCK)");
                            break;
                        }
                    }
                    break;
                }
            }
            FMiddleSB.Append('\n');
            // Append conditions
            FMiddleSB.Append("WHERE");
            FMiddleSB.Append('\n');
            FMiddleSB.Append("  ");
            switch (FDataSetService.FLockObject)
            {
                case _TMSLockObject._loRow:
                {
                    // Generate conditions
                    GenerateConditions(FCondSB, TStatementType.stLock, false, KeyAndDataFields,
Index);
                    break;
                }
                case _TMSLockObject._loTable:
                {
                    // A table lock selects no rows with "1 = 0", while the table hint still
                    // applies to the statement.
                    FCondSB.Append("1 = 0");
                    break;
                }
            }
        }
        
        /// <summary>
        /// Builds "SELECT &lt;field&gt;.PathName(), GET_FILESTREAM_TRANSACTION_CONTEXT() FROM
        /// &lt;table&gt; WHERE &lt;key conditions&gt;" for the updating table. A missing table name
        /// or an empty field name is reported through Db.DatabaseError.
        /// </summary>
        protected internal string GenerateSelectFilestreamContextSQL([In] string
FieldName, [In] TKeyAndDataFields KeyAndDataFields, TDAParams Params)
        {
            if ((FDataSetService.UpdatingTableInfo == null) ||
string.IsNullOrEmpty(FDataSetService.UpdatingTableInfo.TableName))
                Db.DatabaseError(DAConsts.SBadTableInfoName, null);
            if (string.IsNullOrEmpty(FieldName))
                Db.DatabaseError("Field name must be defined", null);
            Clear();
            // The supplied Params, which may be null, replaces FParams. It is cleared and refilled
            // inside BeginUpdate, and EndUpdate and RecreateParamsRef run in finally even when
            // generation fails.
            FParams = Params;
            if (FParams != null) {
                FParams.BeginUpdate();
                FParams.Clear();
                FParamsInfo.Clear();
            }
            try {
                FHeaderSB.Append("SELECT ");
                FHeaderSB.Append(SQLInfo().NormalizeName(FieldName, FDataSet.Options.QuoteNames,
false));
                FHeaderSB.Append(".PathName(), GET_FILESTREAM_TRANSACTION_CONTEXT()");
                FHeaderSB.Append('\n');
                FMiddleSB.Append("FROM ");
                FMiddleSB.Append(SQLInfo().NormalizeName(FDataSetService.UpdatingTableInfo.TableNameFull,
FDataSet.Options.QuoteNames, false));
                FMiddleSB.Append('\n');
                FMiddleSB.Append("WHERE ");
                GenerateConditions(FCondSB, TStatementType.stQuery, false, KeyAndDataFields,
-1);
                return AssembleSB(TStatementType.stQuery);
            }
            finally {
                if (FParams != null) {
                    FParams.EndUpdate();
                    DBAccess.RecreateParamsRef(FParams);
                }
            }
        }
        
        public TCustomMSSQLGenerator(TDADataSetService Owner) : base(Owner)
        {
            FDataSetService = (object)Owner as TCustomMSDataSetService;
            FDataSetUpdater = FDataSetService.FUpdater;
        }

        /// <summary>
        /// Selects "&lt;table&gt;.&lt;field&gt; AS _&lt;n&gt;" for each fkData field, where n is
        /// its index among the record set fields and the alias is only added at run time. Distinct
        /// table names are collected in first-seen order for the FROM list, so fields from T1, T1
        /// and T2 list T1 and T2 once each.
        /// </summary>
        private void GenerateFullRefreshSelect(TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly)
        {
            TStringList Tables = new TStringList();
            try {
                FHeaderSB.Append("SELECT ");
                TField Field;
                int LastIndex;
                int i;
                LastIndex = FDataSet.Fields.Count - 1;
                for (i = 0; i <= LastIndex; i++)
                {
                    Field = FDataSet.Fields[i];
                    if (Field.FieldKind == TFieldKind.fkData)
                    {
                        TOLEDBFieldDesc FieldDesc =
((TOLEDBFieldDesc)FDataSet.GetFieldDesc(Field));
                        string TableName =
OLEDBAccessUni.GenerateTableName(FieldDesc.BaseCatalogName, FieldDesc.BaseSchemaName,
                            FieldDesc.BaseTableName,
FDataSetService.GetDatabase());
                        if (Tables.IndexOf(TableName) == -1)
                            Tables.Add(TableName);
                        FHeaderSB.Append(TableName + "." + FieldDesc.Name);
                        if ((FDataSet.ComponentState & TComponentState.csDesigning) == 0)
                            FHeaderSB.Append(" AS _" +
SysUtils.IntToStr(FDataSetService.GetIRecordSet().Fields.IndexOf(FieldDesc)));
                        FHeaderSB.Append(", ");
                    }
                }
                // Removes the trailing ", " left by the last select item; the same trim follows
                // the FROM list.
                FHeaderSB.Length = FHeaderSB.Length - 2;
                FHeaderSB.Append(" FROM ");
                LastIndex = Tables.Count - 1;
                for (i = 0; i <= LastIndex; i++)
                {
                    FHeaderSB.Append(FDataSetService.QuoteName(Tables.get_Strings(i)) + ", ");
                }
                FHeaderSB.Length = FHeaderSB.Length - 2;
                // Conditions go into FCondSB, and " WHERE " is put into FMiddleSB only when some
                // were generated.
                GenerateConditions(FCondSB, TStatementType.stRefresh, ModifiedFieldsOnly,
KeyAndDataFields, -1);
                if (FCondSB.Length > 0)
                    FMiddleSB.Append(" WHERE ");
            }
            finally {
                    Tables.Free();
            }
        }

        /// <summary>
        /// Appends "&lt;timestamp column&gt; &gt; 0x&lt;16 hex digits&gt;" using the table's
        /// highest timestamp kept by the updater's SaveMaxRefreshQuickValue; for example, 258
        /// becomes 0x0000000000000102. A missing timestamp field is reported through
        /// Db.DatabaseError.
        /// </summary>
        private void GenerateTimestampCondition()
        {
            TOLEDBFieldDesc TimestampFieldDesc = FDataSetService.FTimestampField;
            if (TimestampFieldDesc == null)
                Db.DatabaseError("Timestamp field required", null);
            long MaxTimestamp = ((TOLEDBTableInfo)TimestampFieldDesc.TableInfo).MaxTimestamp;
            FCondSB.Append(GetActualFieldName(TimestampFieldDesc, true) + " > " + "0x" +
SysUtils.IntToHex(MaxTimestamp, 16));
        }
    }
}
