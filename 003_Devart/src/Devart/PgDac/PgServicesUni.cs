/*
 * Supplies PostgreSQL-specific behaviour for a dataset service and its updater: listing servers,
 * picking identity and key-generator fields, counting records, moving to the next cursor, and
 * applying inserts and deletes. TCustomPgDataSetService holds per-dataset settings written through
 * SetProp and creates a TCustomPgDataSetUpdater, keeping a typed reference to it in FUpdater. The
 * updater keeps a typed reference back to the service in FDataSetService. The sequence settings
 * decide when NEXTVAL is fetched: PrepareAppend fetches it at insert time, and PerformAppend
 * either fetches it before posting or lets the insert statement return it. TPgParamInfo carries
 * the text offsets that CheckUpdateSQL turns into placeholders on the update command.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
    [TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TPgServerEnumerator : TCRServerEnumerator
    {
        public TPgServerEnumerator()
        {
        }

        /// <summary>
        /// Fills List with the server names the network manager finds under the "postgresql"
        /// service name. The names are gathered in a temporary list and then copied into List, and
        /// the temporary list is freed even when the lookup throws.
        /// </summary>
        public override void GetServerList(TStrings List)
        {
            TStringList Strings;
            Strings = new TStringList();
            try
            {
                DBAccess.CRNetManager.GetServerList(Strings, "postgresql", 1, 120);
                CRFunctions.AssignStrings(Strings, List);
            }
            finally
            {
                Strings.Free();
            }
        }

    }

    [TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgDataSetService : TDADataSetService
    {
        /// <summary>
        /// Set through SetProp. When true, PerformSQL unlinks the current record's large objects
        /// after a delete.
        /// </summary>
        internal bool FAutoDeleteBlob;
        /// <summary>
        /// Sequence name used by SequenceRequest. DetectKeyGeneratorField detects a key generator
        /// field only when this name is non-blank after trimming.
        /// </summary>
        internal string FKeySequence;
        /// <summary>
        /// Chooses when the sequence value is fetched: when a record is appended (_smInsert) or
        /// when it is posted (_smPost).
        /// </summary>
        internal _TSequenceMode FSequenceMode;
        /// <summary>
        /// Typed view of the updater, assigned in SetDataSetUpdater. It is null if the assigned
        /// updater is not a TCustomPgDataSetUpdater.
        /// </summary>
        protected internal TCustomPgDataSetUpdater FUpdater;

        public TCustomPgDataSetService(TMemDataSet AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// Wraps the sequence name, quoted as a string constant by ToStringConst, in a NEXTVAL
        /// call. With GenFullSelect true the result is a standalone SELECT that GetSequenceNextVal
        /// can run. Otherwise it is only the NEXTVAL(...) expression, for embedding in other SQL.
        /// </summary>
        internal string SequenceRequest([DefaultParameterValue(false)] bool GenFullSelect)
        {
            string result;
            if (GenFullSelect)
            {
                result = CRFunctions._Format("SELECT NEXTVAL(%s)", new object[]{PgClassesUni.PgSQLInfo.ToStringConst(FKeySequence)});
            }
            else
            {
                result = CRFunctions._Format("NEXTVAL(%s)", new object[]{PgClassesUni.PgSQLInfo.ToStringConst(FKeySequence)});
            }
            return result;
        }

        /// <summary>
        /// True only when a key generator field was detected and the mode is _smInsert.
        /// PrepareAppend checks this.
        /// </summary>
        internal bool SequenceRequestOnInsert()
        {
            bool result;
            result = (KeyGeneratorField != null) && (FSequenceMode == _TSequenceMode._smInsert);
            return result;
        }

        internal bool SequecenRequestOnPost()
        {
            bool result;
            result = (KeyGeneratorField != null) && (FSequenceMode == _TSequenceMode._smPost);
            return result;
        }

        /// <summary>
        /// Decides whether the new key can come back from the insert itself instead of from a
        /// separate query. All four must hold: the mode is post time, the dataset has no custom
        /// insert SQL, any update object has neither an insert object nor insert SQL, and the
        /// server version is 8.2 or later. When true, PerformAppend turns on ReturnParams and skips
        /// GetSequenceNextVal.
        /// </summary>
        internal bool SequenceRequestUseReturning()
        {
            bool result;
            result = SequecenRequestOnPost()
                && string.IsNullOrEmpty(FDataSet.SQLInsert.Text)
                && ((FUpdater.GetUpdateObject() == null) || ((FUpdater.GetUpdateObject().InsertObject == null) && string.IsNullOrEmpty(FUpdater.GetUpdateObject().InsertSQL.Text)))
                && (TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Prototype, UsedConnection()) as TPgSQLConnection).VersionIsEqualOrHigher(8, 2);
            return result;
        }

        protected internal TCRRecordSet GetIRecordSet()
        {
            TCRRecordSet result = base.GetIRecordSet();
            return result;
        }

        protected internal TCustomDAConnection UsedConnection()
        {
            TCustomDAConnection result = base.UsedConnection();
            return result;
        }

        protected internal override void CreateSQLGenerator()
        {
            SetSQLGenerator(new TCustomPgSQLGenerator(this));
        }

        protected internal override void CreateDataSetUpdater()
        {
            SetDataSetUpdater(new TCustomPgDataSetUpdater(this));
        }

        /// <summary>
        /// Keeps FUpdater in step with every assignment, not only the one made by
        /// CreateDataSetUpdater.
        /// </summary>
        protected internal override void SetDataSetUpdater(TDataSetUpdater Value)
        {
            base.SetDataSetUpdater(Value);
            FUpdater = Value as TCustomPgDataSetUpdater;
        }

        /// <summary>
        /// After the base cursor setup, each field descriptor marked auto-increment that has a
        /// matching TField gets AutoGenerateValue set to arAutoInc. Descriptors with no TField are
        /// skipped.
        /// </summary>
        protected internal override void InitCursor()
        {
            base.InitCursor();
            TPgSQLFieldDesc FieldDesc;
            TPgSQLRecordSet RecordSet = GetIRecordSet() as TPgSQLRecordSet;
            int Count = RecordSet.FieldCount;
            for (int Index = 0; Index < Count; Index++)
            {
                FieldDesc = RecordSet.Fields[Index] as TPgSQLFieldDesc;
                if (FieldDesc.IsAutoIncrement)
                {
                    TField Field = FDataSet.GetField(FieldDesc);
                    if (Field != null)
                        Field.AutoGenerateValue = TAutoRefreshFlag.arAutoInc;
                }
            }
        }

        /// <summary>
        /// Returns the first field named OID (compared case-insensitively) whose TableCol is zero
        /// or negative and whose table is the updating table. Returns null when no field matches.
        /// </summary>
        protected internal override TCRFieldDesc DetectIdentityField()
        {
            TCRFieldDesc result = null;
            TPgSQLFieldDesc FieldDesc;
            TPgSQLRecordSet RecordSet;
            RecordSet = GetIRecordSet() as TPgSQLRecordSet;
            int Count = RecordSet.FieldCount;
            for (int Index = 0; Index < Count; Index++)
            {
                FieldDesc = RecordSet.Fields[Index] as TPgSQLFieldDesc;
                if ((SysUtils.CompareText(FieldDesc.ActualName, "OID") == 0) && (FieldDesc.TableCol <= 0) && object.Equals(FieldDesc.TableInfo, UpdatingTableInfo))
                {
                    result = FieldDesc;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Only the first name in the key field list is used, because ExtractFieldName reads from
        /// position 1; key fields "id;code" give the field id. The result is null when the sequence
        /// name is blank, when there are no key fields, or when FindField finds no field with that
        /// name.
        /// </summary>
        protected internal override TField DetectKeyGeneratorField()
        {
            TField result;
            if (!string.IsNullOrEmpty(SysUtils.Trim(FKeySequence)) && !string.IsNullOrEmpty(GetKeyFields()))
            {
                string FieldName;
                int FieldsPos = 1;
                FieldName = Db.ExtractFieldName(GetKeyFields(), ref FieldsPos);
                result = FDataSet.FindField(FieldName);
            }
            else
                result = null;
            return result;
        }

        /// <summary>
        /// Widens the base answer: a dataset that is not ReadOnly also counts as modifiable when
        /// any of its fields can be modified.
        /// </summary>
        protected internal override bool DetectCanModify()
        {
            bool result;
            result = (base.DetectCanModify() || ((FDataSet.ReadOnly == false) && FIsAnyFieldCanBeModified));
            return result;
        }

        /// <summary>
        /// Always returns true and leaves PSKeyFields unchanged.
        /// </summary>
        protected internal override bool PreventPSKeyFields(ref string PSKeyFields)
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Returns the connection's cached schema wrapped in double quotes; for example, public
        /// becomes "public".
        /// </summary>
        protected internal override string GetCurrentSchema()
        {
            string result = (TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Prototype, UsedConnection()) as TPgSQLConnection).GetCachedSchema();
            result = ("\"" + result) + "\"";
            return result;
        }

        /// <summary>
        /// Counts rows by running the dataset's final SQL, with its ORDER BY cleared, as a subquery
        /// in SELECT count(*) FROM (...) t. The count runs on the updater's update query with a
        /// copy of the dataset's parameters. Returns 0 when the query yields no row.
        /// </summary>
        protected internal override int GetRecCount()
        {
            int result = 0;
            string SQL;
            TPgParser Parser;
            TCustomDADataSet Query;
            TCustomDASQLMonitor.MonitorFactory Monitor;
            uint ExecuteUID;
            SQL = FDataSet.FinalSQL;
            SQL = DBAccess._SetOrderBy(SQL, "", TPgParser.ParserFactory.Prototype);
            Parser = new TPgParser(SQL);
            try
            {
                // If the parser reaches lexeme 111, the SQL is cut to its first CurrPos() - 3
                // characters, so nothing from that point on goes into the subquery. The parser is
                // freed in the finally block either way.
                if (Parser.ToLexem(111, false) != 0)
                    SQL = SQL.Substring(0, (int)(Parser.CurrPos() - (long)3));
            }
            finally
            {
                Parser.Free();
            }
            SQL = ("SELECT count(*) FROM (\r\n" + SQL) + "\r\n" + ") t";
            // The update query is shared with other updater work, so its SQL text and Params are
            // overwritten here before it is opened.
            FUpdater.CheckUpdateQuery(TStatementType.stCustom);
            Query = FUpdater.UpdateQuery as TCustomDADataSet;
            Query.SQL.Text = SQL;
            Query.Params.Assign(FDataSet.Params);
            Monitor = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Prototype, UsedConnection()) as TCustomDASQLMonitor.MonitorFactory;
            ExecuteUID = 0;
            // The monitor is notified before and after the open (last argument true, then false)
            // with the same ExecuteUID. This happens only when a monitor exists or the dataset's
            // Debug flag is on.
            if (TCustomDASQLMonitor.HasMonitor(Monitor) || (FDataSet.Debug == true))
                TCustomDASQLMonitor.SQLExecute(Monitor, FDataSet, SQL, Query.Params, "Get RecordCount", ref ExecuteUID, true);
            Query.Open();
            if (Query.Eof == false)
                result = Query.Fields[0].AsInteger;
            if (TCustomDASQLMonitor.HasMonitor(Monitor) || (FDataSet.Debug == true))
                TCustomDASQLMonitor.SQLExecute(Monitor, FDataSet, SQL, Query.Params, "Get RecordCount", ref ExecuteUID, false);
            return result;
        }

        protected internal bool IsInCacheProcessing()
        {
            bool result = base.IsInCacheProcessing();
            return result;
        }

        protected internal bool IsDMLRefresh()
        {
            bool result = base.IsDMLRefresh();
            return result;
        }

        protected internal bool IsFullRefresh()
        {
            bool result = base.IsFullRefresh();
            return result;
        }

        /// <summary>
        /// On a closed dataset, opens it and returns true. On an open dataset, asks the command for
        /// its next cursor; if there is one, closes the dataset, binds it to that cursor and
        /// reopens it. Returns false, leaving the current data open, when no further cursor exists.
        /// </summary>
        public override bool OpenNext()
        {
            TPgCursor NextCursor;
            bool result;
            if (FDataSet.Active == false)
            {
                FDataSet.Open();
                result = true;
            }
            else
            {
                NextCursor = (GetIRecordSet().GetCommand() as TPgSQLCommand).GetNextCursor();
                if (NextCursor != null)
                {
                    FDataSet.Close();
                    TDBAccessUtils.SetCursor(TDBAccessUtils.DBAccessUtilsFactory.Prototype, FDataSet, NextCursor);
                    FDataSet.Open();
                    result = true;
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Stores the three property ids this service owns, converting Value to each field's type.
        /// Every other id goes to the base class, and its result is returned.
        /// </summary>
        public override bool SetProp(int Prop, [In] [Variant] object Value)
        {
            bool result = true;
            switch(Prop)
            {
                case 101:
                    FAutoDeleteBlob = Convert.ToBoolean(Value);
                    break;
                case 102:
                    FKeySequence = Convert.ToString(Value);
                    break;
                case 103:
                    FSequenceMode = ((_TSequenceMode)(Value));
                    break;
                default:
                    result = base.SetProp(Prop, Value);
                    break;
            }
            return result;
        }

    }

    [TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgDataSetUpdater : TDADataSetUpdater
    {
        /// <summary>
        /// Typed owner, cast in the constructor. It is null if the owner is not a
        /// TCustomPgDataSetService.
        /// </summary>
        protected internal TCustomPgDataSetService FDataSetService;

        public TCustomPgDataSetUpdater(TDataSetService AOwner)
            : base(AOwner)
        {
            FDataSetService = AOwner as TCustomPgDataSetService;
        }

        /// <summary>
        /// Runs SequenceRequest(true) as a separate query and stores the value in the key generator
        /// field's NewValue, so a key generator field must already be detected.
        /// </summary>
        internal void GetSequenceNextVal()
        {
            if (FDataSetService.KeyGeneratorField == null)
                System.Diagnostics.Debug.Assert(false);
            FDataSetService.KeyGeneratorField.NewValue = SelectDbValue("Get sequence value", FDataSetService.SequenceRequest(true));
        }

        protected internal TCustomDAUpdateSQL GetUpdateObject()
        {
            TCustomDAUpdateSQL result = base.GetUpdateObject();
            return result;
        }

        protected internal override void CheckUpdateQuery([In] TStatementType StatementType)
        {
            base.CheckUpdateQuery(StatementType);
        }

        /// <summary>
        /// Together with UseParamType and RetunParamsAsFields below, gives a constant answer for
        /// every dataset.
        /// </summary>
        protected internal override bool BatchUpdate()
        {
            bool result = false;
            return result;
        }

        protected internal override bool UseParamType()
        {
            bool result = true;
            return result;
        }

        protected internal override bool RetunParamsAsFields()
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// When the base check produces ParamsInfo, rebuilds the placeholders on the update
        /// command. This happens if the statement types lack refresh, or if the dataset has no
        /// params and is not in full refresh. Each parameter's span is shifted by the generator's
        /// offset for its index; for example, offset 10 with Position 5 and EndPosition 8 gives a
        /// placeholder from 15 to 18.
        /// </summary>
        protected internal override void CheckUpdateSQL([In] string SQL, [In] TStatementTypes StatementTypes, out TDAParamsInfo ParamsInfo, [DefaultParameterValue(true)] bool UseGenerator)
        {
            base.CheckUpdateSQL(SQL, StatementTypes, out ParamsInfo, UseGenerator);
            if (ParamsInfo != null)
            {
                if (((FDataSet.Params.Count <= 0) && (FDataSetService.IsFullRefresh() == false)) || ((StatementTypes & TStatementTypes.stRefresh) == 0))
                {
                    int i;
                    TPgParamInfo ParamInfo;
                    TPgSQLCommand Command;
                    // The command is taken from the update query whether it is a dataset or a
                    // plain SQL object.
                    if (MemUtils.IsClass(FUpdateQuery, TCustomDADataSet.CustomDataSetFactory.Prototype))
                        Command = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Prototype, FUpdateQuery as TCustomDADataSet) as TPgSQLCommand;
                    else if (MemUtils.IsClass(FUpdateQuery, TCustomDASQL.DASQLClass.Prototype))
                        Command = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Prototype, FUpdateQuery as TCustomDASQL) as TPgSQLCommand;
                    else
                    {
                        Command = null;
                        System.Diagnostics.Debug.Assert(false);
                    }
                    // Placeholders left from a previous statement are removed before this
                    // statement's ones are added.
                    Command.ClearPlaceHolders();
                    int Count = ParamsInfo.Count;
                    for (int Index = 0; Index < Count; Index++)
                    {
                        ParamInfo = (ParamsInfo[Index] as TPgParamInfo);
                        i = ((TCustomPgSQLGenerator)(FDataSetService.SQLGenerator)).GetParamOffset(Index);
                        Command.AddPlaceHolder((i + ParamInfo.Position), (i + ParamInfo.EndPosition), null);
                    }
                }
            }
        }

        /// <summary>
        /// Copies a fixed list of property ids from the dataset's record set to the update query's
        /// record set, then sets property 51 on the destination to false. The cast requires
        /// FUpdateQuery to be a TCustomDADataSet.
        /// </summary>
        protected internal override void SetUpdateQueryOptions([In] TStatementType StatementType)
        {
            CheckIRecordSet();
            PgRecordSetPairHolder RecordSetParams;
            RecordSetParams.SourceRecordSet = GetIRecordSet();
            RecordSetParams.DestRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Prototype, (TCustomDADataSet)(FUpdateQuery));
            CopyRecordSetProp(ref RecordSetParams, 1010);
            CopyRecordSetProp(ref RecordSetParams, 1011);
            CopyRecordSetProp(ref RecordSetParams, 1013);
            CopyRecordSetProp(ref RecordSetParams, 1015);
            CopyRecordSetProp(ref RecordSetParams, 1009);
            CopyRecordSetProp(ref RecordSetParams, 1027);
            RecordSetParams.DestRecordSet.SetProp(51, false);
        }

        /// <summary>
        /// Fetches the key only in insert-time mode, so the value is already in the new record
        /// while it is edited.
        /// </summary>
        protected internal override void PrepareAppend()
        {
            if (FDataSetService.SequenceRequestOnInsert())
                GetSequenceNextVal();
        }

        /// <summary>
        /// In post-time mode, either fetches the key first or uses the returning path, where
        /// ReturnParams is forced on for this insert. The option is restored in finally even if the
        /// insert throws; when the returning path is not used, the option is never touched.
        /// </summary>
        protected internal override bool PerformAppend()
        {
            bool ReturnParams;
            bool SequenceRequestOnPost;
            bool SequenceRequestUseReturning;
            ReturnParams = FDataSet.Options.ReturnParams;
            SequenceRequestOnPost = FDataSetService.SequecenRequestOnPost();
            SequenceRequestUseReturning = FDataSetService.SequenceRequestUseReturning();
            if (SequenceRequestUseReturning)
                FDataSet.Options.ReturnParams = true;
            try
            {
                if ((SequenceRequestOnPost && (SequenceRequestUseReturning == false)))
                {
                    GetSequenceNextVal();
                }
                return base.PerformAppend();
            }
            finally
            {
                if (SequenceRequestUseReturning)
                    FDataSet.Options.ReturnParams = ReturnParams;
            }
        }

        /// <summary>
        /// Runs the statement first, then, for a delete with FAutoDeleteBlob set, visits every
        /// field of the active record whose descriptor has DataType 108. Each object read for those
        /// fields that reports IsCreated is unlinked. The base result is returned unchanged.
        /// </summary>
        public override bool PerformSQL([In] string SQL, [In] TStatementTypes StatementTypes)
        {
            TFieldDesc FieldDesc;
            TPgSQLLargeObject PgBlob;
            bool result = base.PerformSQL(SQL, StatementTypes);
            bool IsDelete = (StatementTypes & TStatementTypes.stDelete) != 0;
            if (IsDelete && FDataSetService.FAutoDeleteBlob)
            {
                int Count = FDataSet.Fields.Count;
                for (int Index = 0; Index < Count; Index++)
                {
                    FieldDesc = FDataSet.GetFieldDesc(FDataSet.Fields[Index]);
                    if (FieldDesc.DataType == 108)
                    {
                        PgBlob = (GetIRecordSet().GetObject(FieldDesc.FieldNo, FDataSet.ActiveBuffer()) as TPgSQLLargeObject);
                        if (PgBlob.IsCreated())
                            PgBlob.UnlinkObject();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one property id from the source record set and writes the same value to the
        /// destination record set.
        /// </summary>
        private static void CopyRecordSetProp([In] ref PgRecordSetPairHolder RecordSetParams, int Prop)
        {
            object Value = default(object);
            RecordSetParams.SourceRecordSet.GetProp(Prop, ref Value);
            RecordSetParams.DestRecordSet.SetProp(Prop, Value);
        }
    }

    [TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TPgParamInfo : TDAParamInfo
    {
        public StringBuilder SB;
        /// <summary>
        /// Start and end offsets of the parameter. CheckUpdateSQL adds the generator's parameter
        /// offset to both to place the placeholder.
        /// </summary>
        public int Position;
        public int EndPosition;

        public TPgParamInfo(TCollection Collection)
            : base(Collection)
        {
        }
    }
}
