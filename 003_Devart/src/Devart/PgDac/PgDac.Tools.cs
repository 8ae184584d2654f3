/*
 * Supplies the server-specific parts of a data-access layer: a SQL generator for INSERT, UPDATE
 * and lock statements, a bulk loader that streams rows through COPY ... FROM STDIN, a NOTIFY-based
 * alerter, a dump processor that writes table rows as INSERT scripts, and a script processor that
 * only picks a parser. The generator writes into several string builders it inherits (header,
 * field list, middle, value list, conditions, footer). For each parameter it records which builder
 * it went into and where, so GetParamOffset can later place that parameter within the joined text.
 * The loader must be prepared before rows arrive: Prepare runs the COPY, PutColumnData buffers
 * values and calls LoadRow when a later row starts, and Finish writes the end marker and closes
 * the copy. The alerter routes server notifications to DoOnEvent between Start and Stop, and the
 * dump processor emits a search_path line whenever the schema changes between tables.
 */
namespace Devart.PgDac
{
    using System;
    using System.Text;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;

    [TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgSQLGenerator : TDASQLGenerator
    {
        /// <summary>
        /// The owner, cast to the server-specific service in the constructor; it is null if the
        /// owner is another type, and most methods here dereference it without checking.
        /// </summary>
        protected internal TCustomPgDataSetService FDataSetService;
        /// <summary>
        /// Set by GenerateInsertSQL only when the service asks for the key through RETURNING; while
        /// set, this field counts as non-null and gets the sequence expression instead of a
        /// parameter.
        /// </summary>
        protected internal TFieldDesc FKeyGeneratorFieldDesc;
        #region Class Methods

        /// <summary>
        /// Makes FParamsInfo.Add in AddParam create TPgParamInfo items, which carry the position
        /// fields that AddParam fills in.
        /// </summary>
        protected internal override TDAParamInfo.ParamInfoFactory GetParamInfoClass() { var Result = TPgParamInfo.PgParamInfoFactory.Instance; return Result; }

        protected internal override bool IsBlobDataType(ushort DataType)
        {
            // Type code 108 is added to the base class's blob types; FieldIsNull shows that fields
            // of this type hold a TPgSQLLargeObject.
            bool Result = (DataType == 108) || (base.IsBlobDataType(DataType));
            return Result;
        }

        protected internal override void AddParam(StringBuilder SB, TFieldDesc FieldDesc, [In] TStatementType StatementType, [In] TParamType ParamType, [DefaultParameterValue(-1)] int Index, [DefaultParameterValue(false)] bool Old)
        {
            TPgParamInfo o;
            bool QuoteName;
            TDAParam p;
            int Position;
            // Decorations are applied in order: Old_ prefix, then index prefix, then quoting. For
            // field Id with Old true and Index 2, the name is IndexedPrefix() + "2_Old_Id".
            string ParamName = FieldDesc.Name;
            QuoteName = true;
            if (Old)
                ParamName = "Old_" + ParamName;
            if (Index > -1)
                ParamName = IndexedPrefix() + SysUtils.IntToStr(Index) + "_" + ParamName;
            // && binds tighter than ||, so the name is quoted when the QuoteNames option is on, or
            // when the bare field name needs quotes; the decorated name is what gets quoted.
            if (FDataSet.Options.QuoteNames || QuoteName && SQLInfo().QuotesNeeded(FieldDesc.Name))
                ParamName = SQLInfo().Quote(ParamName);
            // One-based start of the placeholder in SB. With SB length 10, Position is 11; after
            // "$3" is appended, EndPosition (set below) is 13, one past the last character.
            Position = SB.Length + 1;
            // A named ":Name" placeholder is used when no parameter collection exists, or for a
            // refresh statement when the dataset has its own parameters or a full refresh is on.
            // Otherwise the placeholder is positional, numbered from parameters added so far: with
            // two already added it is "$3".
            if ((FParams == null) || (((FDataSet.Params.Count > 0) || (FDataSetService.IsFullRefresh())) && (StatementType == TStatementType.stRefresh)))
            {
                SB.Append(':');
                SB.Append(ParamName);
            }
            else
            {
                SB.Append("$" + SysUtils.IntToStr(FParams.Count + 1));
            }
            // The parameter and its info entry are added in pairs, so their indexes match. SB is
            // kept so GetParamOffset can tell which builder holds the placeholder.
            if (FParams != null)
            {
                p = (FParams.Add() as TDAParam);
                p.ParamType = ParamType;
                p.Name = ParamName;
                o = (FParamsInfo.Add() as TPgParamInfo);
                o.Field = FDataSet.GetField(FieldDesc);
                o.Old = Old;
                o.ParamIndex = Index;
                o.Position = Position;
                o.EndPosition = SB.Length + 1;
                o.SB = SB;
            }
        }

        protected internal override bool FieldIsNull(TCRFieldDesc FieldDesc, bool OldValue, TData Data, IntPtr OldRecBuf, IntPtr NewRecBuf)
        {
            bool Result;
            // The key-generator field is never reported null, because its INSERT value is the
            // sequence request written by AddFieldToInsertSQL, not field data.
            if (FieldDesc.Equals(FKeyGeneratorFieldDesc))
            {
                Result = false;
            }
            else
            {
                Result = base.FieldIsNull(FieldDesc, OldValue, Data, OldRecBuf, NewRecBuf);
                // A type-108 field that the base calls null gets a second check against the old or
                // new buffer. It counts as null only when its large object's OID is 0.
                if (Result && (FieldDesc.DataType == 108))
                {
                    TSharedObject AObject;
                    if (OldValue)
                        AObject = Data.GetObject(FieldDesc.FieldNo, OldRecBuf);
                    else
                        AObject = Data.GetObject(FieldDesc.FieldNo, NewRecBuf);
                    Result = (AObject as TPgSQLLargeObject).OID == 0;
                }
            }
            return Result;
        }

        protected internal override bool FieldModified(TCRFieldDesc FieldDesc, TData Data, IntPtr OldRecBuf, IntPtr NewRecBuf)
        {
            bool Result;
            // For type 108, a changed large-object OID counts as a change. This check is skipped
            // while the service is processing cached updates.
            if ((FieldDesc.DataType == 108) && (!FDataSetService.IsInCacheProcessing()))
            {
                TSharedObject AObject = Data.GetObject(FieldDesc.FieldNo, NewRecBuf);
                Result = TPgObjectsUtils.GetLargeObjectOIDChanged(TPgObjectsUtils.ObjectHandle.Instance, AObject as TPgSQLLargeObject);
            }
            else
            {
                Result = false;
            }
            // The field is modified when the OID check or the base check says so. Because of
            // short-circuiting, the base is called only when the OID check was false.
            if (!Result && !(base.FieldModified(FieldDesc, Data, OldRecBuf, NewRecBuf)))
                Result = false;
            else
                Result = true;
            return Result;
        }

        protected internal override void AddFieldToInsertSQL(TCRFieldDesc FieldDesc, [In] [DefaultParameterValue(-1)] int Index)
        {
            // The key field adds its quoted column name to the field list and the sequence request
            // to the value list, and creates no parameter. Both lists get their separator from the
            // same FFldSB length check, which keeps columns and values aligned.
            if (FieldDesc.Equals(FKeyGeneratorFieldDesc))
            {
                if (FFldSB.Length > 0)
                {
                    FFldSB.Append(", ");
                    FFldParamSB.Append(", ");
                }
                FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
                FFldParamSB.Append(FDataSetService.SequenceRequest(false));
            }
            else
            {
                base.AddFieldToInsertSQL(FieldDesc, Index);
            }
        }

        protected internal override void GenerateInsertSQL([In] TKeyAndDataFields KeyAndDataFields, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index)
        {
            int I;
            TCRFieldDesc FieldDesc;
            StringBuilder SB;
            // Cleared on every call so a key field from an earlier insert cannot carry over into
            // this one.
            FKeyGeneratorFieldDesc = null;
            if (FDataSetService.SequenceRequestUseReturning())
            {
                FKeyGeneratorFieldDesc = FDataSet.GetFieldDesc(FDataSetService.KeyGeneratorField);
            }
            // The base fills the builders, and AddFieldToInsertSQL above runs for each field.
            base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            // If no column was written, the statement after Clear is just INSERT INTO <table>
            // DEFAULT VALUES.
            if (FFldSB.Length == 0)
            {
                Clear();
                FHeaderSB.Append("INSERT INTO ");
                FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.Options.QuoteNames, false));
                FHeaderSB.Append(" DEFAULT VALUES");
            }
            // Columns are added to a RETURNING list under two rules. In DML-refresh mode, every
            // data field except types 13 to 14, 30 and 108 is added. The key-generator field is
            // added in either mode. With refresh on, data fields Id (key), Name and Photo (type
            // 108) yield "RETURNING Id, Name", in array order.
            if (FDataSetService.IsDMLRefresh() || (FKeyGeneratorFieldDesc != null))
            {
                SB = new StringBuilder(100);
                try
                {
                    // A null DataFieldDescs array counts as empty.
                    for (I = 0; I < (KeyAndDataFields.DataFieldDescs != null ? KeyAndDataFields.DataFieldDescs.Length : 0); I++)
                    {
                        FieldDesc = KeyAndDataFields.DataFieldDescs[I];
                        if ((FDataSetService.IsDMLRefresh() &&
                          !((FieldDesc.DataType >= 13) && (FieldDesc.DataType <= 14)) && (FieldDesc.DataType != 30) && (FieldDesc.DataType != 108)) ||
                          object.Equals(FKeyGeneratorFieldDesc, FieldDesc))
                        {
                            if (SB.Length > 0)
                            {
                                SB.Append(", ");
                            }
                            SB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
                        }
                    }
                    // The footer is added only if a column qualified, so an empty RETURNING clause
                    // is never written.
                    if (SB.Length > 0)
                    {
                        FFooterSB.Append("\r\nRETURNING\r\n  ");
                        FFooterSB.Append(SB);
                    }
                }
                finally
                {
                    // Freeing the temporary builder is safe because Append(StringBuilder) copied
                    // its contents into the footer.
                    TObjectHelper.Free(SB);
                }
            }
        }

        protected internal override void GenerateUpdateSQL([In] TKeyAndDataFields KeyAndDataFields, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index)
        {
            int I;
            TCRFieldDesc FieldDesc;
            StringBuilder SB;
            base.GenerateUpdateSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            // Applies only when the base wrote at least one SET column and refresh is on. The type
            // filter matches GenerateInsertSQL, but there is no key-generator column.
            if ((FFldSB.Length > 0) && FDataSetService.IsDMLRefresh())
            {
                SB = new StringBuilder(100);
                try
                {
                    for (I = 0; I < (KeyAndDataFields.DataFieldDescs != null ? KeyAndDataFields.DataFieldDescs.Length : 0); I++)
                    {
                        FieldDesc = KeyAndDataFields.DataFieldDescs[I];
                        if (!((FieldDesc.DataType >= 13) && (FieldDesc.DataType <= 14)) && (FieldDesc.DataType != 30) && (FieldDesc.DataType != 108))
                        {
                            if (SB.Length > 0)
                            {
                                SB.Append(", ");
                            }
                            SB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
                        }
                    }
                    if (SB.Length > 0)
                    {
                        FFooterSB.Append("\r\nRETURNING\r\n  ");
                        FFooterSB.Append(SB);
                    }
                }
                finally
                {
                    TObjectHelper.Free(SB);
                }
            }
        }

        /// <summary>
        /// Builds SELECT * FROM &lt;table&gt; WHERE &lt;key conditions&gt; FOR UPDATE NOWAIT.
        /// NOWAIT makes the server raise an error at once if the row is already locked, instead of
        /// waiting.
        /// </summary>
        protected internal override void GenerateLockSQL([In] TKeyAndDataFields KeyAndDataFields, [In] [DefaultParameterValue(-1)] int Index)
        {
            FHeaderSB.Append("SELECT * FROM ");
            FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.Options.QuoteNames, false));
            FMiddleSB.Append("\r\nWHERE\r\n  ");
            // Conditions go into FCondSB, so any lock parameters get their offset from that
            // builder in GetParamOffset.
            GenerateConditions(FCondSB, TStatementType.stLock, false, KeyAndDataFields, Index);
            FFooterSB.Append("\r\nFOR UPDATE NOWAIT");
        }

        #endregion
        #region Class ControlMethods

        public TCustomPgSQLGenerator(TDADataSetService AOwner) : 
            base(AOwner)
        {
            FDataSetService = AOwner as TCustomPgDataSetService;
        }

        #endregion
        #region Property Methods

        /// <summary>
        /// Returns how many characters come before the builder that holds the parameter, assuming
        /// the text is joined as header, field list, middle, value list, conditions. Example:
        /// header 20, field list 15, middle 10; a parameter in the value list gets offset 45, and
        /// offset + Position - 1 is its zero-based index. A parameter in any other builder hits the
        /// assertion, and the method returns 0.
        /// </summary>
        public int GetParamOffset([In] int Index)
        {
            TPgParamInfo PI = (ParamsInfo[Index] as TPgParamInfo);

            int Result = 0;
            if (PI.SB == FFldSB)
                Result = FHeaderSB.Length;
            else
            if (PI.SB == FFldParamSB)
                Result = FHeaderSB.Length + FFldSB.Length + FMiddleSB.Length;
            else
            if (PI.SB == FCondSB)
                Result = FHeaderSB.Length + FFldSB.Length + FMiddleSB.Length + FFldParamSB.Length;
            else
                Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgServices.pas", 227);
            return Result;
        }

        #endregion
    }
}

namespace Devart.PgDac
{
    using System;
    using System.Text;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;

    [TUnitName("Devart.PgDac.PgScriptProcessorUni")]
    public partial class TPgScriptProcessor : TDAScriptProcessor
    {
        #region Class Methods

        /// <summary>
        /// Supplies the server-specific parser factory instead of the base one; the constructor
        /// adds nothing else.
        /// </summary>
        protected internal override TSQLParser.SqlParserClass GetParserClass() { var Result = TPgParser.ParserFactory.Instance; return Result; }

        #endregion
        #region Class ControlMethods

        public TPgScriptProcessor(TDAScript Owner) : 
            base(Owner)
        {
        }

        #endregion
    }
}

namespace Devart.PgDac
{
    using System;
    using System.Text;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLLoader : TCRLoader
    {
        internal TPgSQLConnection FConnection;
        internal TPgSQLCommand FCommand;
        /// <summary>
        /// One slot per column, sized in Prepare, emptied in Reset, and filled by PutColumnData.
        /// </summary>
        internal object[] FRowValues;
        /// <summary>
        /// Set at the end of Prepare; Finish sends nothing to the server unless it is set.
        /// </summary>
        internal bool FPrepared;
        /// <summary>
        /// Makes BeginDataBlock and EndDataBlock safe to call twice: each acts only when the block
        /// is in the other state.
        /// </summary>
        internal bool FBlockOpened;
        /// <summary>
        /// Defaults to 8192 and is read and written through property 1025.
        /// </summary>
        internal int FBufferSize;
        /// <summary>
        /// The requested mode (property 1026). FIsTextMode is the mode in effect, which Prepare
        /// also forces on for protocol version 0.
        /// </summary>
        internal bool FTextMode;
        internal bool FIsTextMode;
        /// <summary>
        /// Writer taken from BeginCopyDataBlock; all row and terminator bytes go through it while a
        /// block is open.
        /// </summary>
        internal TPgSQLNet FNet;
        #region Class Methods

        protected internal override void SetConnection(TCRConnection Value)
        {
            base.SetConnection(Value);
            // Typed reference used by Prepare and Finish; it is null if the connection is another
            // class.
            FConnection = (Value as TPgSQLConnection);
        }

        protected internal override void FillColumn(TCRLoaderColumn Column, TFieldDesc FieldDesc)
        {
            base.FillColumn(Column, FieldDesc);
            // Copies the subtype and row type. The row type's name is kept so Prepare can look the
            // type up on the connection if the object is missing.
            TPgSQLLoaderColumn TypedColumn = (Column as TPgSQLLoaderColumn);
            TypedColumn.FSubDataType = FieldDesc.SubDataType;
            TypedColumn.FRowType = (FieldDesc.ObjectType as TPgRowType);
            if (TypedColumn.FRowType != null)
                TypedColumn.FRowTypeName = TypedColumn.FRowType.Name;
        }

        /// <summary>
        ///   <para>Writes header into a loading stream.</para>
        /// </summary>
        protected internal void WriteHeader()
        {
            // Writes a fixed byte signature followed by two zero 32-bit integers. Prepare calls it
            // only in binary mode, right after opening the first data block, so it comes before
            // any row.
            AnsiString Header = new AnsiString();
            Header.Data = new byte[] { 80, 71, 67, 79, 80, 89, 10, 255, 13, 10, 0 };
            FNet.WriteBytes(Header.Data, 0, Header.Data != null ? Header.Data.Length : 0);
            FNet.WriteInt32(0);
            FNet.WriteInt32(0);
        }

        protected internal void BeginDataBlock()
        {
            if (!(FBlockOpened))
            {
                // The protocol supplies the writer in FNet; the flag stops a second call from
                // opening another block.
                FConnection.GetProtocol().BeginCopyDataBlock(out FNet);
                FBlockOpened = true;
            }
        }

        protected internal void EndDataBlock()
        {
            if (FBlockOpened)
            {
                // Clears the flag so a later BeginDataBlock opens a new block.
                FConnection.GetProtocol().EndCopyDataBlock();
                FBlockOpened = false;
            }
        }

        public TPgSQLLoader() : 
            base()
        {
            // The command is created here and freed in Dispose; Prepare reuses it for the COPY
            // statement.
            FCommand = new TPgSQLCommand();
            FBufferSize = 8192;
        }

        public override void Dispose()
        {
            // The Disposed_ guard makes repeat calls do nothing, so the command is freed only
            // once.
            if (!(Disposed_))
            {
                FCommand.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Property 1025 sets the buffer size and 1026 requests text mode. Convert throws on a
        /// value it cannot convert. Any other code asserts and returns false.
        /// </summary>
        public override bool SetProp(int Prop, [In] [Variant] object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 1025:
                    FBufferSize = Convert.ToInt32(Value);
                    break;
                case 1026:
                    FTextMode = Convert.ToBoolean(Value);
                    break;
                default:
                    Elrevia.Delphi.Units.System._Assert(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8719);
                    Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Mirrors SetProp: it returns the stored value for 1025 and 1026, and asserts and returns
        /// false for any other code.
        /// </summary>
        public override bool GetProp(int Prop, [Variant] ref object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 1025:
                    Value = FBufferSize;
                    break;
                case 1026:
                    Value = FTextMode;
                    break;
                default:
                    Elrevia.Delphi.Units.System._Assert(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8733);
                    Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Resets only local state: the row buffer and both flags are cleared without ending a
        /// block or the copy on the server, and then the base resets.
        /// </summary>
        public override void Reset()
        {
            Array.Resize(ref FRowValues, 0);
            FPrepared = false;
            FBlockOpened = false;
            base.Reset();
        }

        public override void Prepare()
        {
            int I;
            TPgSQLLoaderColumn Column;
            StringBuilder SQL;
            base.Prepare();
            // Text mode is used when requested or when the protocol version is 0.
            FIsTextMode = FTextMode || ((int)FConnection.GetProtocolVersion() == 0);
            Array.Resize(ref FRowValues, this.Columns.Count);
            for (I = 0; I < Columns.Count; I++)
            {
                 Column = (Columns[I] as TPgSQLLoaderColumn);
                // In binary mode, a type-15 column needs its row type object, so a missing one is
                // resolved by its saved name from the connection's type list.
                if (!(FIsTextMode) && (Column.DataType == 15) && (Column.FRowType == null))
                {
                    Column.FRowType = (FConnection.GetTypes().GetRowType(Column.FRowTypeName) as TPgRowType);
                }
            }
            SQL = new StringBuilder(1024);
            try
            {
                // The statement has the form "COPY [BINARY] <table>(<col1>, <col2>) FROM STDIN",
                // with each name passed through NormalizeName without forced quoting.
                SQL.Append("COPY ");
                if (!(FIsTextMode))
                    SQL.Append("BINARY ");
                SQL.Append(Devart.PgDac.Units.PgClassesUni.PgSQLInfo.NormalizeName(TableName, false, false) + "(");
                for (I = 0; I < Columns.Count; I++)
                {
                    if (I > 0)
                        SQL.Append(", ");
                    SQL.Append(Devart.PgDac.Units.PgClassesUni.PgSQLInfo.NormalizeName(Columns[I].Name, false, false));
                }
                SQL.Append(") FROM STDIN");
                FCommand.SetSQL(SQL.ToString());
            }
            finally
            {
                TObjectHelper.Free(SQL);
            }
            FCommand.SetConnection(FConnection);
            FCommand.Prepare();
            // The COPY runs before any data is written; rows then travel through the protocol's
            // copy data blocks.
            FCommand.Execute(1);
            if (!(FIsTextMode))
            {
                // Binary mode opens a block here and writes the header; the block stays open for
                // the rows.
                BeginDataBlock();
                WriteHeader();
            }
            FPrepared = true;
        }

        /// <summary>
        /// If the last row put has not yet been counted as loaded, it is written now.
        /// </summary>
        public override void DoLoad()
        {
            if (FLastRow >= FLoadedRows)
            {
                LoadRow();
            }
        }

        public override void Finish()
        {
            // Without a successful Prepare, no COPY is running, so only the base cleanup runs.
            if (FPrepared)
            {
                // Does nothing if a block is already open, so the terminator goes into the current
                // block or a new one.
                BeginDataBlock();
                if (FIsTextMode)
                {
                    // In text mode the end of data is marked by a line holding a backslash and a
                    // period. In binary mode it is a 16-bit -1 in place of a field count.
                    FNet.WriteChar((AnsiChar)'\\');
                    FNet.WriteChar((AnsiChar)'.');
                    FNet.WriteChar((AnsiChar)'\n');
                }
                else
                {
                    FNet.WriteInt16(-1);
                }
                EndDataBlock();
                // The data block is closed before the copy end is sent, and the command is
                // unprepared afterwards.
                FConnection.GetProtocol().PutCopyEnd();
                FCommand.Unprepare();
            }
            base.Finish();
        }

        public override void PutColumnData(int Col, int Row, [In] [Variant] object Value)
        {
            // FLastRow -1 means no row has been put yet. Otherwise a Row more than one past
            // FLastRow first calls LoadRow: with FLastRow 2, row 4 triggers it and row 3 does not.
            if ((FLastRow != -1) && (Row > FLastRow + 1))
            {
                LoadRow();
            }

            base.PutColumnData(Col, Row, Value);
            // The base call runs first, then the value is stored in this loader's row buffer.
            FRowValues[Col] = Value;
        }

        #endregion
    }
}

namespace Devart.PgDac
{
    using System;
    using System.Text;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLLoaderColumn : TCRLoaderColumn
    {
        internal int FSubDataType;
        /// <summary>
        /// Row type object for the column; Prepare may fill it from FRowTypeName in binary mode.
        /// </summary>
        internal TObjectType FRowType;
        internal string FRowTypeName;
        #region Property Methods

        [Browsable(false)]
        public int SubDataType
        {
            get { var Result = FSubDataType; return Result; }
            set { FSubDataType = value; }
        }

        [Browsable(false)]
        public string RowTypeName
        {
            get { string Result = FRowTypeName; return Result; }
            set { FRowTypeName = value; }
        }

        #endregion
        public TPgSQLLoaderColumn() : base()
        {
        }
    }
}

namespace Devart.PgDac
{
    using System;
    using System.Text;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLAlerter : TCRAlerter
    {
        /// <summary>
        /// Single handler that also receives the sender's process id. The OnEvent event stores at
        /// most one handler in it.
        /// </summary>
        internal TPgSQLNotificationEvent FOnEvent;
        #region Class Methods

        protected internal void DoOnEvent([In] string EventName, [In] int PID, [In] string Message)
        {
            // Calls the base callback (name and message only) before the typed one (which also
            // gets the PID). Each delegate is copied to a local first, so a handler cleared
            // between the null check and the call is still invoked safely.
            TCRAlerterEventCallback OnEvent = base.get_OnEvent();
            if (OnEvent != null)
                OnEvent(EventName, Message);
            TPgSQLNotificationEvent FOnEvent = this.FOnEvent;
            if (FOnEvent != null)
                FOnEvent(EventName, PID, Message);
        }

        #endregion
        #region Class ControlMethods

        public TPgSQLAlerter() : 
            base()
        {
        }

        #endregion
        #region Class Methods

        public override void Dispose()
        {
            if (!(Disposed_))
            {
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override bool SetProp(int Prop, [In] [Variant] object Value)
        {
            // Adds no properties of its own; every code goes to the base.
            bool Result = base.SetProp(Prop, Value);
            return Result;
        }

        public override bool GetProp(int Prop, [Variant] ref object Value)
        {
            bool Result = base.GetProp(Prop, ref Value);
            return Result;
        }

        public override void SendEvent([In] string EventName, [In] string Message)
        {
            // On server 9.0 or later the message is sent as an E'' string literal with backslashes
            // doubled and single quotes doubled: It's a\b becomes E'It''s a\\b'. A null message
            // sends E''. On older servers, or with no connection, only the event name is sent and
            // the message is dropped. The event name is inserted without quoting.
            if ((FConnection != null) && ((FConnection as TPgSQLConnection).VersionIsEqualOrHigher(9, 0)))
                (FConnection as TPgSQLConnection).ExecCommand("NOTIFY " + EventName + ", E\'" + (Message == null ? "" : Message.Replace("\\", "\\\\").Replace("\'", "\'\'")) + "\'");
            else
                (FConnection as TPgSQLConnection).ExecCommand("NOTIFY " + EventName);
        }

        public override void Start()
        {
            // The FActive check stops the event names from being registered twice; DoOnEvent then
            // receives each notification.
            if (!(FActive))
            {
                (FConnection as TPgSQLConnection).GetNotificationsHandler().RegisterEvents(FEventNames, DoOnEvent);
                FActive = true;
            }
        }

        public override void Stop()
        {
            // Unregisters by this alerter instance, not by the callback.
            if (FActive)
            {
                (FConnection as TPgSQLConnection).GetNotificationsHandler().UnregisterEvents(FEventNames, this);
                FActive = false;
            }
        }

        /// <summary>
        /// Synchronized methods lock on the instance, so reads and writes of the handler from other
        /// threads are serialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPgSQLNotificationEvent get_OnEvent() { var Result = FOnEvent; return Result; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEvent(TPgSQLNotificationEvent Value) { FOnEvent = Value; }

        /// <summary>
        ///   <para>Should be written as reaction to a notification message.</para>
        /// </summary>
        /// <remarks>
        ///   <para>Occurs when a notification message arrives and an alerter is active.</para>
        /// </remarks>
        [Browsable(false)]
        public new event TPgSQLNotificationEvent OnEvent
        {
            // Adding a handler replaces any earlier one. Removing clears the field only if the
            // given handler is the one stored.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnEvent(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(get_OnEvent(), value)) set_OnEvent(null); }
        }

        #endregion
    }
}

namespace Devart.PgDac
{
    using System;
    using System.Text;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;

    [TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgDumpProcessor : TDADumpProcessor
    {
        /// <summary>
        /// The schema named by the last search_path line written; BackupObjects resets it to empty.
        /// </summary>
        protected internal string FCurSchema;
        #region Class Methods

        protected internal override void CheckTables([In] string QueryText)
        {
            TCRTablesInfo TableInfoList;
            // When query text is given, it must name exactly one table, which then replaces the
            // table list; zero or several tables raise an exception. An empty query falls back to
            // the base check.
            if (!string.IsNullOrEmpty(QueryText))
            {
                CheckQuery();
                GetTables().Clear();
                TableInfoList = new TCRTablesInfo(TCRTableInfo.TableInfoFactory.Instance);
                try
                {
                    SQLInfo().ParseTablesInfo(QueryText, TableInfoList);
                    if (TableInfoList.Count != 1)
                        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SBackupQueryWrongTableCount"));
                    GetTables().Add(TableInfoList[0].TableName);
                }
                finally
                {
                    TableInfoList.Free();
                }
            }
            else
            {
                base.CheckTables(QueryText);
            }
        }

        protected internal override void BackupObjects([In] string QueryText)
        {
            int I;
            int DotPos;
            string TableName;
            string Schema;
            TStringList TableNames;
            bool QuotedNames;
            CheckQuery();
            TableNames = new TStringList();
            try
            {
                // With no tables given, every table name comes from the connection and is passed
                // to QuoteName as is. Names given by the user are normalized with the QuoteNames
                // option instead.
                if (GetTables().Count == 0)
                {
                    GetConnection().GetTableNames(TableNames, false);
                    QuotedNames = true;
                }
                else
                {
                    TableNames.Assign(GetTables());
                    QuotedNames = false;
                }
                FCurSchema = "";
                for (I = 0; I < TableNames.Count; I++)
                {
                    TableName = TableNames[I];
                    // Find the schema
                    // Quote the schema and table name
                    // Set Schema and Tablename search path
                    DotPos = Elrevia.Delphi.Units.System.Pos(".", TableName);
                    if (DotPos > 0)
                    {
                        Schema = SQLInfo().NormalizeName(Elrevia.Delphi.Units.System.Copy(TableName, 1, DotPos - 1), FOwner.Options.QuoteNames, false);
                        TableName = Elrevia.Delphi.Units.System.Copy(TableName, DotPos + 1, int.MaxValue);
                    }
                    else
                    {
                        Schema = (Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, GetConnection()) as TPgSQLConnection).GetCachedSchema();
                        Schema = QuoteName((Schema));
                    }
                    if (!(QuotedNames))
                        TableName = SQLInfo().NormalizeName(TableName, FOwner.Options.QuoteNames, false);
                    else
                        TableName = QuoteName(TableName);
                    // Consecutive tables in the same schema share one search_path line;
                    // alternating schemas emit a new line each time. The unqualified table names
                    // written later depend on this line.
                    if (!(FCurSchema == Schema))
                    {
                        FCurSchema = Schema;
                        Add("");
                        Add(Devart.Dac.Units.CRFunctions._Format("SET search_path = %s, pg_catalog;", new object[] { Schema }));
                    }
                    // The table number passed on is one-based, for progress reporting.
                    BackupData(Schema, TableName, QueryText, I + 1, TableNames.Count);
                }
            }
            finally
            {
                TableNames.Free();
            }
        }

        protected internal override TCustomDADataSet CreateQuery()
        {
            // The dataset is read-only and forward-only. The SetProp calls with codes 51 and 1010
            // go to the underlying record set.
            TCustomDADataSet Result = GetConnection().CreateDataSet();
            Result.ReadOnly = true;
            Result.UniDirectional = true;
            Devart.Dac.TDBAccessUtils.CheckConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, Result);
            Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(51, false);
            Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(1010, true);
            return Result;
        }

        protected internal void BackupData([In] string Schema, [In] string TableName, [In] string QueryText, int TableNum, int TableCount)
        {
            int I;
            string S;
            string Fields;
            string FieldPrefix;
            TCustomDADataSet Query;
            Query = CreateQuery();
            try
            {
                // Sets record-set property 1023 on this query only.
                Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, Query).SetProp(1023, true);
                if (!string.IsNullOrEmpty(QueryText))
                {
                    Query.SQL.Text = QueryText;
                }
                else
                {
                    // With no query text, the whole table is read through its schema-qualified
                    // name.
                    Query.SQL.Text = "SELECT * FROM " + Schema + "." + TableName;
                }
                // The record count is fetched only when a progress handler exists, since only the
                // progress percentage uses it.
                if (FOwner.get_OnBackupProgress() != null)
                    Query.Options.QueryRecCount = true;
                else
                    Query.Options.QueryRecCount = false;
                Query.Open();
                Add("");
                // AddDrop writes a DELETE of the rows, not a DROP, and uses the unqualified name,
                // which the earlier search_path line resolves.
                if (FOwner.Options.AddDrop)
                    Add("DELETE FROM " + TableName + ";");
                // An empty table stops after the optional DELETE line; the finally block still
                // frees the query.
                if (Query.RecordCount == 0)
                    return;
                FieldPrefix = "INSERT INTO " + TableName;
                // With CompleteInsert, each INSERT lists the quoted column names in the order the
                // query returned them.
                if (FOwner.Options.CompleteInsert)
                {
                    Fields = "";
                    for (I = 0; I < Query.Fields.Count; I++)
                    {
                        if (I > 0)
                            Fields = Fields + ", ";
                        Fields = Fields + QuoteName((Query.Fields[I].FieldName));
                    }
                    FieldPrefix = FieldPrefix + "(" + Fields + ")";
                }
                FieldPrefix = FieldPrefix + " VALUES (";
                while (!Query.Eof)
                {
                    S = "";
                    for (I = 0; I < Query.Fields.Count; I++)
                    {
                        if (I > 0)
                            S = S + ", ";
                        // NULL values are written as the keyword; other values as the converter's
                        // text literal bytes, turned into a string.
                        if (Query.Fields[I].IsNull)
                            S = S + "NULL";
                        else
                            S = S + Elrevia.Delphi.Units.System.BytesToString(TPgTextConverter.ValueToText(TPgTextConverter.ConverterKind.Instance, Query.Fields[I].Value, 1, false, true, false).Data);
                    }
                    S = FieldPrefix + S + ");";
                    Add(S);
                    // Progress is the rounded percentage of rows written: row 1 of 3 gives 33.
                    DoBackupProgress(TableName, TableNum, TableCount, (int)Elrevia.Delphi.Units.System.Round((double)Query.RecNo / Query.RecordCount * 100));
                    Query.Next();
                }
                Query.Close();
            }
            finally
            {
                Query.Free();
            }
        }

        #endregion
        #region Class ControlMethods

        public TCustomPgDumpProcessor(TDADump Owner) : 
            base(Owner)
        {
        }

        #endregion
        #region Class Methods

        public override void Dispose()
        {
            // The Disposed_ guard makes repeat calls do nothing, so the base is disposed only
            // once.
            if (!(Disposed_))
            {
                base.Dispose();
                Disposed_ = true;
            }
        }

        #endregion
    }
}
