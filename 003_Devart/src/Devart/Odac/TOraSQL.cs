/*
 * Wraps a command object that executes SQL text, blocks and procedure calls against a session, and
 * adds that session's own settings and parameter handling on top of the shared base component. A
 * nested factory builds instances by owner and forces the static setup to run first. Three flags
 * (NonBlocking, StatementCache, TemporaryLobUpdate) are kept in fields and pushed to the command
 * both when they change and whenever a new command is attached, so the order of setting them and
 * creating the command does not matter. Parameters are copied into command descriptors before
 * execution, and execution errors are rethrown, some with extra compilation detail from the
 * session.
 */
namespace Devart.Odac
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.Odac.Units;

    /// <summary>
    ///  Executes SQL statements, PL/SQL blocks and stored procedure calls on an Oracle session.
    /// </summary>
    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraSQL : TCustomDASQL
    {
        #region Support for Delphi 'published' section

        /// <summary>
        /// Class-info factory for the component; CreateInstance returns a new TOraSQL with the
        /// given owner, and the prototype chain points at the base SQL class info.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class OraSqlFactory : DASQLClass
        {
            public static OraSqlFactory Instance;
            public OraSqlFactory()
            {
                FInstanceTypeHandle = typeof(TOraSQL).TypeHandle;
                FClassParent = DASQLClass.Prototype;
            }
            /// <summary>
            /// Creating the shared Instance and then running TOraSQL's class constructor also runs
            /// the unit static setup that TOraSQL's own static constructor triggers.
            /// </summary>
            static OraSqlFactory()
            {
                Instance = new OraSqlFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TOraSQL).TypeHandle);
            }

            public override object CreateInstance(Component Owner)
            {
                return new TOraSQL(Owner);
            }
        }
        #endregion

        static TOraSQL()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        /// <summary>
        /// Prefers Connection when it is a TOraSession; otherwise falls back to the attached
        /// dataset's connection, and returns null when neither is a TOraSession.
        /// </summary>
        internal TOraSession GetSession()
        {
            TOraSession Result = Connection as TOraSession;
            if (FDataSet != null && Result == null)
                Result = FDataSet.Connection as TOraSession;
            return Result;
        }

        internal void SetSession(TOraSession Value)
        {
            Connection = Value;
        }

        /// <summary>
        /// The field keeps the value for a command attached later, and an existing command gets it
        /// at once through the same property id that SetICommand uses.
        /// </summary>
        internal void SetNonBlocking(bool Value)
        {
            FNonBlocking = Value;
            if (FICommand != null)
                FICommand.SetProp(1001, Value);
        }

        /// <summary>
        /// Returns 0 when no command exists; Convert.ToInt32 also turns a null property value into
        /// 0.
        /// </summary>
        internal int GetRowsProcessed()
        {
            int Result;
            object Value = null;
            if (FICommand != null)
            {
                FICommand.GetProp(13, ref Value);
                Result = Convert.ToInt32(Value);
            }
            else
                Result = 0;
            return Result;
        }

        internal string GetText()
        {
            string Result = SQL.Text;
            return Result;
        }

        internal void SetText(string Value)
        {
            SQL.Text = Value;
        }

        /// <summary>
        /// Returns 0 when no command exists; otherwise casts the command to OraCommand to read its
        /// statement type.
        /// </summary>
        internal int GetSQLType()
        {
            int Result;
            if (FICommand != null)
                Result = ((OraCommand)FICommand).GetSQLType();
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Write-only through ArrayLength: sets Length on every parameter, and does nothing when
        /// there are no parameters.
        /// </summary>
        internal void SetArrayLength(int Value)
        {
            int i;
            for (i = 0; i <= Params.Count - 1; i++)
                Params[i].Length = Value;
        }

        internal void SetStatementCache(bool Value)
        {
            FStatementCache = Value;
            if (FICommand != null)
                FICommand.SetProp(1033, Value);
        }

        internal void SetTemporaryLobUpdate(bool Value)
        {
            FTemporaryLobUpdate = Value;

            if (FICommand != null)
                FICommand.SetProp(1026, Value);
        }

        /// <summary>
        /// Yields null if the base parameter collection is not TOraParams; CreateParamsObject
        /// normally makes it one.
        /// </summary>
        internal TOraParams GetParams()
        {
            TParams Result = base.Params;
            return Result as TOraParams;
        }

        internal void SetParams(TOraParams Value)
        {
            base.Params = Value;
        }

        /// <summary>
        /// The base call may already attach a command; an OraCommand is created only if none exists
        /// afterwards.
        /// </summary>
        protected internal override void CreateICommand()
        {
            base.CreateICommand();
            if (FICommand == null)
            {
                SetICommand(new OraCommand());
            }
        }

        /// <summary>
        /// The field is set before the base call, and a command that is not an OraCommand leaves it
        /// null, so the three stored flags are then not pushed.
        /// </summary>
        protected internal override void SetICommand(TCRCommand Value)
        {
            FICommand = Value as OraCommand;
            base.SetICommand(Value);

            if (FICommand != null)
            {
                FICommand.SetProp(1001, FNonBlocking);
                FICommand.SetProp(1033, FStatementCache);
                FICommand.SetProp(1026, FTemporaryLobUpdate);
            }
        }

        protected internal override TDAParams CreateParamsObject()
        {
            TDAParams Result = new TOraParams(this);
            return Result;
        }

        protected internal override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
        {
            TDataTypesMap.DataTypesMapFactory Result = TOraDataTypesMap.OraDataTypesMapClassInfo.Instance;
            return Result;
        }

        /// <summary>
        /// When no connection is found and the default-session flag is on, the shared default
        /// session is used instead.
        /// </summary>
        protected internal override TCustomDAConnection UsedConnection()
        {
            TCustomDAConnection Result = base.UsedConnection();
            if (Result == null && Devart.Odac.Units.Ora.UseDefSession)
                Result = Devart.Odac.Units.Ora.DefSession;
            return Result;
        }

        /// <summary>
        /// After the base copy, adds table, length, default and result flags; truncation is
        /// requested only when Size is nonzero, e.g. Size 0 gives false and Size 20 gives true.
        /// </summary>
        protected internal override void AssignParam(TParamDesc ParamDesc, TDAParam Param)
        {
            OraParam ParamDesc_ = (ParamDesc as OraParam);
            TOraParam Param_ = (Param as TOraParam);

            base.AssignParam(ParamDesc, Param);
            ParamDesc_.SetTable(Param_.Table);
            ParamDesc_.SetLength(Param_.Length);
            ParamDesc_.SetHasDefault(Param_.FHasDefault);
            ParamDesc_.SetIsResult(Param_.FIsResult);
            ParamDesc_.SetNeedTruncateString(Param.Size != 0);
        }

        /// <summary>
        /// The parameter keeps a reference to its descriptor. An object-typed parameter with Length
        /// above 1 hands its whole Value straight to the descriptor, while every other parameter
        /// goes through the base copy.
        /// </summary>
        protected internal override void AssignParamValue(TParamDesc ParamDesc, TDAParam Param)
        {
            OraParam ParamDesc_ = ParamDesc as OraParam;
            TOraParam Param_ = Param as TOraParam;

            Param_.FParamDescRef = ParamDesc_;
            if (Param_.IsObjectDataType() && Param_.Length > 1)
            {
                ParamDesc_.SetValue(Param_.Value);
            }
            else
            {
                base.AssignParamValue(ParamDesc, Param);
            }
        }

        /// <summary>
        /// The result parameter is found only by the name "Result"; null if absent.
        /// </summary>
        protected internal override TDAParam FindResultParam()
        {
            TDAParam Result = Params.FindParam("Result");
            return Result;
        }

        /// <summary>
        /// Always true, so the procedure call is rebuilt each time the base asks.
        /// </summary>
        protected internal override bool NeedRecreateProcCall()
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Beyond the base copy, only NonBlocking is carried over, and only when the target is also
        /// a TOraSQL.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            base.AssignTo(Dest);

            if (Dest is TOraSQL)
            {
                (Dest as TOraSQL).NonBlocking = NonBlocking;
            }
        }

        /// <summary>
        /// Every OraError2 is rethrown as a new error with the same code and component. For code
        /// 24344 the message gets the session's compilation error for the current SQL text
        /// appended.
        /// </summary>
        protected internal override void InternalExecute(int Iters)
        {
            try 
            {
                base.InternalExecute(Iters);
            }
            catch (OraError2 e)
            {
                OraError2 E = e;
                if (E.ErrorCode == 24344)
                    throw new OraError2(E.ErrorCode, E.Message + (UsedConnection() as TOraSession).
                            GetCompilationError(SQL.Text), E.Component);
                else
                    throw new OraError2(E.ErrorCode, E.Message, E.Component);
            }
        }

        /// <summary>
        /// Does nothing when no command is attached.
        /// </summary>
        public void BreakExec()
        {
            if (FICommand != null)
                FICommand.BreakExec();
        }

        /// <summary>
        /// Returns 0 without a command, otherwise the offset reported by the command as an integer.
        /// </summary>
        public int ErrorOffset()
        {
            int Result;
            object Value = null;
            if (FICommand != null)
            {
                FICommand.GetProp(1004, ref Value);
                Result = Convert.ToInt32(Value);
            }
            else
                Result = 0;
            return Result;
        }

        public TOraParam FindParam([In] string Value)
        {
            TOraParam Result = Params.FindParam(Value);
            return Result;
        }

        public TOraParam ParamByName([In] string Value)
        {
            TOraParam Result = Params.ParamByName(Value);
            return Result;
        }

        /// <summary>
        /// Builds the name with an overload suffix, e.g. "PKG.PROC" with Overload 2 becomes
        /// "PKG.PROC:2", and the default gives "PKG.PROC:0".
        /// </summary>
        public void CreateProcCall(string Name, [DefaultParameterValue(0)]  int Overload)
        {
            InternalCreateProcCall(Name + ":" + SysUtils.IntToStr(Overload), true, false);
        }
        #region Published properties

        [Browsable(false)]
        public int RowsProcessed 
            { get { return GetRowsProcessed(); } }
        [Browsable(false)]
        public int SQLType 
            { get { return GetSQLType(); } }
        [Browsable(false)]
        public int ArrayLength
            { set { SetArrayLength(value); } }
        [Browsable(false)]
        public string Text
            { get { return GetText(); } set { SetText(value); } }

        [Browsable(true)]
        public new TOraSession Session
            { get { return GetSession(); } set { SetSession(value); } }
        public new TOraParams Params
            { get { return GetParams(); } set { SetParams(value); } }
        /// <summary>
        /// Always false, so Params is reported as not stored.
        /// </summary>
        public bool stored_Params() { return false; }

        [DefaultValue(false), Browsable(true)]
        public bool NonBlocking
            { get { return FNonBlocking; } set { SetNonBlocking(value); } }
        [DefaultValue(false), Browsable(true)]
        public bool StatementCache
            { get { return FStatementCache; } set { SetStatementCache(value); } }
        [DefaultValue(false), Browsable(true)]
        public bool TemporaryLobUpdate
            { get { return FTemporaryLobUpdate; } set { SetTemporaryLobUpdate(value); } }

        [DefaultValue(true), Browsable(true)]
        public new bool ParamCheck
            { get { return base.ParamCheck; } set { base.ParamCheck = value; } }
        [Browsable(true)]
        public new TStrings SQL
            { get { return base.SQL; } set { base.SQL = value; } }
        public new TMacros Macros
            { get { return base.Macros; } set { base.Macros = value; } }
        public new bool stored_Macros() { return base.stored_Macros(); }

        [DefaultValue(false), Browsable(true)]
        public new bool AutoCommit
            { get { return base.AutoCommit; } set { base.AutoCommit = value; } }
        [DefaultValue(false), Browsable(true)]
        public new bool Debug
            { get { return base.Debug; } set { base.Debug = value; } }

        /// <summary>
        /// Synchronized instance methods lock on this, the same monitor the event accessors below
        /// use, so reads, sets and subscriptions do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeforeExecuteEvent get_BeforeExecute()
            { return base.get_BeforeExecute(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(TBeforeExecuteEvent Value)
            { base.set_BeforeExecute(Value); }
        public event TBeforeExecuteEvent BeforeExecute
            { add { lock (this) base.BeforeExecute += value; } remove { lock (this) base.BeforeExecute -= value; } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAfterExecuteEvent get_AfterExecute()
            { return base.get_AfterExecute(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterExecute(TAfterExecuteEvent Value)
            { base.set_AfterExecute(Value); }
        public event TAfterExecuteEvent AfterExecute
            { add { lock (this) base.AfterExecute += value; } remove { lock (this) base.AfterExecute -= value; } }
        #endregion
    }
}
