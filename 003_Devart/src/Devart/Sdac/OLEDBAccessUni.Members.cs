/*
 * Implements the OLE DB side of a SQL Server data access layer. A command creates its provider
 * command object on the connection's session, sets its text, optionally prepares it, binds its
 * parameters into one unmanaged buffer and executes. The command object is kept alive by a use
 * count and by any pending result, preparation or parameter accessor, and output parameters are
 * read back only once no rowset is pending. Property sets and gets marshal DBPROP arrays to and
 * from the provider, and the error classes carry provider and server details. A record set binds
 * its fields either to record slots or to a separate fetch block through row accessors, while
 * transactions, a worker thread and a server enumerator use the same connection objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    using TCommandType = Devart.Dac.TCommandType;

    /// <summary>
    /// A SQL statement run through the provider's command object. The command holds its COM
    /// interfaces while they are queried (counted by FQueryIntCnt), while it is prepared and while
    /// a result, a multiple-results object or bound parameters are pending.
    /// </summary>
    public partial class TOLEDBCommand
    {
        /// <summary>
        /// Property ids this command handles in SetProp and GetProp; every other id is passed to
        /// the base class.
        /// </summary>
        private const int prIsStoredProc = 45;
        private const int prDescribeParams = 54;
        private const int prCommandTimeout = 1015;
        private const int prNotification = 1034;
        private const int prNotificationMessage = 1035;
        private const int prNotificationService = 1036;
        private const int prNonBlocking = 1037;
        private const int prSensibleBCDMapping = 1057;

        /// <summary>
        /// The result object of the last execution, or null for a result without rows. While it is
        /// set, ReleaseInterfaces keeps the command object and output parameters are not read.
        /// </summary>
        protected internal object FIUnknown;
        /// <summary>
        /// A result with rows that IUnknownNextIsNull fetched ahead; the next Execute hands it over
        /// instead of running the statement again.
        /// </summary>
        protected internal object FIUnknownNext;
        /// <summary>
        /// The batch's remaining results when multiple results were requested; it is released once
        /// GetResult reports that no results are left.
        /// </summary>
        protected internal IMultipleResults FIMultipleResults;
        protected internal ICommandText FICommandText;
        protected internal ICommandPrepare FICommandPrepare;
        protected internal ICommandProperties FICommandProperties;
        /// <summary>
        /// The number of QueryInterfaces calls not yet matched by ReleaseInterfaces; the command
        /// text is set only when this count is zero.
        /// </summary>
        protected internal int FQueryIntCnt;
        protected internal TCursorState FCursorState;
        protected internal bool FPrepared;
        protected internal bool FRequestIUnknown;
        protected internal bool FRequestMultipleResults;
        protected internal bool FIsSProc;
        protected internal bool FRPCCall;
        protected internal bool FNonBlocking;
        protected internal bool FNotification;
        protected internal string FNotificationMessage = "";
        protected internal string FNotificationService = "";
        protected internal bool FDelayedSubsciption;
        /// <summary>
        /// True once IUnknownNextIsNull has looked ahead; Execute clears it when it consumes the
        /// kept result.
        /// </summary>
        protected internal bool FNextResultRequested;
        /// <summary>
        /// True when the last execution returned a success code other than S_OK.
        /// </summary>
        protected internal bool FLastExecWarning;
        protected internal bool FSensibleBCDMapping;
        protected internal bool FDescribeParams;
        /// <summary>
        /// Rows affected by the last execution or by the last result taken from a batch; it is -1
        /// when GetNextResult had nothing to read.
        /// </summary>
        protected internal int FRowsAffected;
        protected internal int FCommandTimeout;
        /// <summary>
        /// The bindings, value buffer and accessor of the current execution's parameters. Its
        /// accessor also keeps the command object alive until the output values are read.
        /// </summary>
        protected internal TParamsAccessorData FParamsAccessorData;

        /// <summary>The connection as an OLE DB connection; it is the same reference the base keeps.</summary>
        protected internal new TOLEDBConnection FConnection
        {
            // The as cast gives null when the base holds a connection of another type, so the null
            // checks on FConnection below also cover that case.
            get { return base.FConnection as TOLEDBConnection; }
            set { base.FConnection = value; }
        }

        static TOLEDBCommand()
        {
            // Forces OLEDBAccessUni's static constructor to run before any command is used,
            // because the command methods call its static helpers.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
        }

        public TOLEDBCommand() : base()
        {
            // A new command starts with no prepared statement and no open result.
            FCursorState = TCursorState.csInactive;
        }

        public override void Dispose()
        {
            if (!Disposed_) {
                try {
                    // The order matters. ReleaseInterfaces keeps the command object while a
                    // preparation, result, multiple-results object or parameter accessor is
                    // present, or while the query count is above zero. All of these are cleared
                    // first, so the final call releases the COM command object.
                    if (FPrepared)
                        Unprepare();
                    FIUnknown = null;
                    FIUnknownNext = null;
                    ClearIMultipleResults();
                    FreeParamsAccessor();
                    FQueryIntCnt = 0;
                    ReleaseInterfaces();
                }
                finally {
                    // base.Dispose runs even when one of the release steps throws.
                    base.Dispose();
                }
            }
        }

        public override TCursorState GetCursorState()
        {
            return FCursorState;
        }

        public override void SetCursorState(TCursorState Value)
        {
            FCursorState = Value;
        }

        public override bool GetPrepared()
        {
            return FPrepared;
        }

        public override TParamDesc.ParamDescFactory GetParamDescType()
        {
            return TOLEDBParamDesc.ParamDescFactory.Instance;
        }

        public bool GetWideMemos()
        {
            return (FConnection != null) && FConnection.FWideMemos;
        }

        /// <summary>
        /// BCD is used when either the command or its connection enables it; without a connection
        /// only the command's own flag counts. The FMTBCD check works the same way.
        /// </summary>
        public bool CalcEnableBCD()
        {
            return FEnableBCD || ((FConnection != null) && FConnection.EnableBCD);
        }

        public bool CalcEnableFMTBCD()
        {
            return FEnableFMTBCD || ((FConnection != null) && FConnection.EnableFMTBCD);
        }

        /// <summary>
        /// Creates the command object on the connection's session (first call only) and sets its
        /// text; with QueryPrepare also gets the prepare interface. Each call is matched by one
        /// ReleaseInterfaces.
        /// </summary>
        public void QueryInterfaces(bool QueryPrepare)
        {
            object Intf;
            // The command object is created once and reused until ReleaseInterfaces drops it. The
            // session's IDBCreateCommand builds it, and ICommandProperties is taken from it right
            // away so that SetCommandTimeout can use it.
            if (FICommandText == null) {
                OLEDBAccessUni.QueryIntf(FConnection.SessionProperties, typeof(IDBCreateCommand).TypeHandle, out Intf);
                IDBCreateCommand CreateCommand = Intf as IDBCreateCommand;
                object Command;
                FConnection.Check(CreateCommand.CreateCommand(null, OleDbConstants.IID_ICommandText, out Command), FComponent, null, IntPtr.Zero);
                FICommandText = Command as ICommandText;
                OLEDBAccessUni.QueryIntf(FICommandText, typeof(ICommandProperties).TypeHandle, out Intf);
                FICommandProperties = Intf as ICommandProperties;
            }
            // Only the outermost call sets the text, and only on a command that is not prepared,
            // so a nested query or a prepared command keeps the text it already has.
            if ((FQueryIntCnt == 0) && !FPrepared)
                FConnection.Check(FICommandText.SetCommandText(OleDbConstants.DBGUID_DEFAULT, FSQL), FComponent, null, IntPtr.Zero);
            // ICommandPrepare is obtained only by callers that prepare; it is then kept together
            // with the command object.
            if (QueryPrepare && (FICommandPrepare == null)) {
                OLEDBAccessUni.QueryIntf(FICommandText, typeof(ICommandPrepare).TypeHandle, out Intf);
                FICommandPrepare = Intf as ICommandPrepare;
            }
            // The count rises on every call, even when nothing was created, so each call must be
            // paired with exactly one ReleaseInterfaces.
            FQueryIntCnt++;
        }

        /// <summary>
        /// Ends one QueryInterfaces. The command object goes once nothing needs it any more: no
        /// pending query, no preparation, no result and no bound parameters.
        /// </summary>
        public void ReleaseInterfaces()
        {
            // The guard keeps the count from going below zero when ReleaseInterfaces is called
            // without a matching query, as RequestParamsIfPossible and Dispose do.
            if (FQueryIntCnt > 0)
                FQueryIntCnt--;
            // Example: after Execute returns a rowset, the count is back to 0 but FIUnknown is
            // set. The command object therefore stays until FIUnknown is cleared and
            // ReleaseInterfaces is called again.
            if ((FQueryIntCnt == 0) && !FPrepared && (FIUnknown == null) && (FIMultipleResults == null) && (FParamsAccessorData.Accessor == null)) {
                FICommandPrepare = null;
                FICommandProperties = null;
                if (FICommandText != null)
                    Marshal.ReleaseComObject(FICommandText);
                FICommandText = null;
            }
        }

        public override void Prepare()
        {
            // Calling Prepare on a command that is already prepared does nothing.
            if (!FPrepared) {
                // QueryInterfaces(true) makes sure ICommandPrepare exists and sets the text when
                // nothing else holds the command.
                QueryInterfaces(true);
                try {
                    FConnection.Check(FICommandPrepare.Prepare(0), FComponent, null, IntPtr.Zero);
                    // FPrepared is set before the finally block runs, so the ReleaseInterfaces
                    // there keeps the command object for the prepared statement. If the provider's
                    // Prepare fails, the flag stays false and the object can be released.
                    FPrepared = true;
                    base.Prepare();
                }
                finally {
                    ReleaseInterfaces();
                }
            }
        }

        public override void Unprepare()
        {
            if (FPrepared) {
                try {
                    // The interface may be null here; in that case only the local state is reset.
                    if (FICommandPrepare != null)
                        FConnection.Check(FICommandPrepare.Unprepare(), FComponent, null, IntPtr.Zero);
                }
                finally {
                    // The flags are cleared even when the provider call fails. ReleaseInterfaces
                    // can then drop the command object, and the base always learns of the
                    // unprepare.
                    FPrepared = false;
                    FRPCCall = false;
                    ReleaseInterfaces();
                    base.Unprepare();
                }
            }
        }

        /// <summary>
        /// Sets the time-out of the next execution on the command; 0 leaves the provider's own.
        /// </summary>
        private void SetCommandTimeout()
        {
            // Without ICommandProperties, which exists only after QueryInterfaces has created the
            // command object, nothing is sent. A time-out of zero or below is never sent.
            if ((FCommandTimeout > 0) && (FICommandProperties != null)) {
                // The time-out goes into the rowset property set and is set on the command before
                // it executes. The set is freed whether or not SetProperties succeeds.
                TOLEDBPropertiesSet Props = new TOLEDBPropertiesSet(FConnection, OleDbConstants.DBPROPSET_ROWSET);
                try {
                    Props.AddPropInt(OleDbConstants.DBPROP_COMMANDTIMEOUT, FCommandTimeout);
                    Props.SetProperties(FICommandProperties);
                }
                finally {
                    Props.Free();
                }
            }
        }

        /// <summary>
        /// Binds the parameters: one binding each, laid out in one buffer, the input values written,
        /// and a parameter accessor created on the command.
        /// </summary>
        private void CreateParamsAccessor()
        {
            // With no parameters no accessor is made, and Execute then passes no parameter block.
            int Count = FParams != null ? FParams.Count : 0;
            if (Count == 0)
                return;
            FParamsAccessorData.rgBindings = new DBBINDING[Count];
            uint BufferSize = 0;
            // FillBindingForParam gets the 1-based ordinal (hence i + 1) and advances BufferSize
            // past the room each binding needs. After the loop, BufferSize covers all of the
            // bindings.
            for (int i = 0; i < Count; i++)
                OLEDBAccessUni.FillBindingForParam(i + 1, FParams[i] as TOLEDBParamDesc, FConnection, ref FParamsAccessorData.rgBindings[i], ref BufferSize, true, false);
            // One zero-filled unmanaged buffer holds the bound data of every parameter, for
            // exactly one parameter set.
            FParamsAccessorData.ExecuteParams.pData = Marshal.AllocHGlobal((int)BufferSize);
            MemUtils.FillChar(FParamsAccessorData.ExecuteParams.pData, (int)BufferSize, 0);
            FParamsAccessorData.ExecuteParams.cParamSets = 1;
            IntPtr[] ParamsBuffers = null;
            // SaveParamValue writes each input value into the buffer at its binding's offsets; the
            // server and provider primary versions are passed through to it.
            for (int i = 0; i < Count; i++)
                OLEDBAccessUni.SaveParamValue(FParams[i], FParamsAccessorData.rgBindings[i], ref FParamsAccessorData, ref ParamsBuffers, FConnection.DBMSPrimaryVer, FConnection.ProviderPrimaryVer);
            object Intf;
            OLEDBAccessUni.QueryIntf(FICommandText, typeof(IAccessor).TypeHandle, out Intf);
            FParamsAccessorData.Accessor = Intf as IAccessor;
            // CreateAccessor reads the DBBINDING array through a pointer, so the managed array is
            // pinned only for that call. The resulting handle is stored in
            // ExecuteParams.HACCESSOR.
            GCHandle BindingsHandle = GCHandle.Alloc(FParamsAccessorData.rgBindings, GCHandleType.Pinned);
            try {
                FConnection.Check(FParamsAccessorData.Accessor.CreateAccessor(OleDbConstants.DBACCESSOR_PARAMETERDATA, (uint)Count, BindingsHandle.AddrOfPinnedObject(), BufferSize, ref FParamsAccessorData.ExecuteParams.HACCESSOR, IntPtr.Zero), FComponent, null, IntPtr.Zero);
            }
            finally {
                BindingsHandle.Free();
            }
        }

        /// <summary>Releases the parameter accessor and frees the parameter buffer and stream descriptors.</summary>
        private void FreeParamsAccessor()
        {
            // Each step checks its own field, so this method can run after a partial
            // CreateParamsAccessor, or more than once.
            if ((FParamsAccessorData.Accessor != null) && (FParamsAccessorData.ExecuteParams.HACCESSOR != 0))
                FParamsAccessorData.Accessor.ReleaseAccessor(FParamsAccessorData.ExecuteParams.HACCESSOR, IntPtr.Zero);
            FParamsAccessorData.Accessor = null;
            FParamsAccessorData.ExecuteParams.HACCESSOR = 0;
            if (FParamsAccessorData.ExecuteParams.pData != IntPtr.Zero)
                Marshal.FreeHGlobal(FParamsAccessorData.ExecuteParams.pData);
            FParamsAccessorData.ExecuteParams.pData = IntPtr.Zero;
            // Each binding's pObject is an unmanaged allocation and is freed here together with
            // the bindings.
            if (FParamsAccessorData.rgBindings != null)
                for (int i = 0; i < FParamsAccessorData.rgBindings.Length; i++)
                    if (FParamsAccessorData.rgBindings[i].pObject != IntPtr.Zero)
                        Marshal.FreeHGlobal(FParamsAccessorData.rgBindings[i].pObject);
            FParamsAccessorData.rgBindings = null;
        }

        /// <summary>
        /// Output parameters can be read once no result is pending any more: their values are
        /// copied back into Params and the parameter buffer is freed.
        /// </summary>
        public void RequestParamsIfPossible()
        {
            // Output values are not read while a rowset or further batch results are pending. A
            // later call, made after those are cleared, does the reading.
            if ((FParamsAccessorData.Accessor != null) && (FIUnknown == null) && (FIMultipleResults == null)) {
                try {
                    // Bindings and FParams line up by index, because CreateParamsAccessor built
                    // them in the same order.
                    for (int i = 0; i < FParamsAccessorData.rgBindings.Length; i++)
                        OLEDBAccessUni.ReadParamValue(FParams[i], FParamsAccessorData.rgBindings[i], FParamsAccessorData.ExecuteParams.pData);
                }
                finally {
                    // The buffer and accessor are freed even if a read throws. Once the accessor
                    // is gone and no query is open, ReleaseInterfaces gets the chance to drop the
                    // command object that the accessor had kept alive.
                    FreeParamsAccessor();
                    if (FQueryIntCnt == 0)
                        ReleaseInterfaces();
                }
            }
        }

        public void ClearIMultipleResults()
        {
            // ReleaseComObject lowers the runtime wrapper's reference count at once instead of
            // waiting for the garbage collector.
            if (FIMultipleResults != null)
                Marshal.ReleaseComObject(FIMultipleResults);
            FIMultipleResults = null;
        }

        /// <summary>
        /// Takes the next result of a batch: its rowset (null for a result without rows) and the
        /// rows it affected. When the batch has no more results the multiple-results object is
        /// dropped. MultipleResults null means the command's own.
        /// </summary>
        public void GetNextResult(out object Result, out int RowsAffected, IMultipleResults MultipleResults)
        {
            // When neither the argument nor the command's own object is set, the method returns a
            // null Result and a RowsAffected of -1.
            IMultipleResults Results = MultipleResults ?? FIMultipleResults;
            Result = null;
            RowsAffected = -1;
            if (Results == null)
                return;
            int Status = Results.GetResult(null, 0, OleDbConstants.IID_IUnknown, out RowsAffected, out Result);
            // DB_S_NORESULT marks the end of the batch, not an error. At that point only the
            // command's own multiple-results object is released; an object passed in by the caller
            // is left alone.
            if (Status == (int)OleDbConstants.DB_S_NORESULT) {
                Result = null;
                if (Results == FIMultipleResults)
                    ClearIMultipleResults();
            }
            else
                FConnection.Check(Status, FComponent, null, IntPtr.Zero);
        }

        /// <summary>
        /// Looks ahead for the next result that has rows and keeps it for the next Execute; true
        /// when there is none.
        /// </summary>
        public bool IUnknownNextIsNull()
        {
            if (!FNextResultRequested) {
                // Results without rows come back as null and are skipped. The loop therefore stops
                // at the first rowset, or when the batch runs out and ClearIMultipleResults sets
                // FIMultipleResults to null. FRowsAffected ends up holding the count of the last
                // result read.
                while ((FIMultipleResults != null) && (FIUnknownNext == null))
                    GetNextResult(out FIUnknownNext, out FRowsAffected, null);
                // The look-ahead runs only once; later calls just report the kept result until
                // Execute consumes it.
                FNextResultRequested = true;
            }
            return FIUnknownNext == null;
        }

        /// <summary>
        /// Runs the statement. A result kept by IUnknownNextIsNull is used instead of running it
        /// again. A result with rows leaves the cursor executed; otherwise the output parameters
        /// are read at once.
        /// </summary>
        public override void Execute(int Iters = 1)
        {
            // A kept look-ahead result becomes the current result without calling the provider. On
            // this path the parameters are not bound and FAfterExecute is not called.
            if (FNextResultRequested && (FIUnknownNext != null)) {
                FIUnknown = FIUnknownNext;
                FIUnknownNext = null;
                FNextResultRequested = false;
                SetCursorState(TCursorState.csExecuted);
                return;
            }
            // Only a command whose state is at most csPrepared runs. Any later cursor state
            // returns at once, without calling FAfterExecute.
            if (GetCursorState() > TCursorState.csPrepared)
                return;
            FExecuting = true;
            IntPtr pParams = IntPtr.Zero;
            // The interfaces are held only for this call and the finally block releases them.
            // Afterwards, the result, the accessor or the preparation decides whether the command
            // object survives.
            QueryInterfaces(false);
            try {
                try {
                    SetCommandTimeout();
                    CreateParamsAccessor();
                    if (FParamsAccessorData.Accessor != null) {
                        // The provider takes a pointer to a DBPARAMS, so the struct is copied into
                        // unmanaged memory, which the finally block frees.
                        pParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBPARAMS)));
                        Marshal.StructureToPtr(FParamsAccessorData.ExecuteParams, pParams, false);
                    }
                    Guid Riid;
                    // The requested interface decides what Res holds: a multiple-results object, a
                    // plain IUnknown result, or nothing (IID_NULL) when no result object is
                    // wanted.
                    if (FRequestMultipleResults)
                        Riid = OleDbConstants.IID_IMultipleResults;
                    else if (FRequestIUnknown)
                        Riid = OleDbConstants.IID_IUnknown;
                    else
                        Riid = OleDbConstants.IID_NULL;
                    int RowsAffected;
                    object Res;
                    int Status = FICommandText.Execute(null, Riid, pParams, out RowsAffected, out Res);
                    // Non-negative codes other than S_OK mean success with a warning. For example,
                    // 0 gives false, a positive code gives true, and a negative code gives false
                    // and is then raised by Check.
                    FLastExecWarning = (Status != OleDbConstants.S_OK) && (Status >= 0);
                    FConnection.Check(Status, FComponent, null, IntPtr.Zero);
                    // For a batch, the GetNextResult call below replaces this count with the count
                    // of the first result.
                    FRowsAffected = RowsAffected;
                    if (FRequestMultipleResults) {
                        FIMultipleResults = Res as IMultipleResults;
                        GetNextResult(out FIUnknown, out FRowsAffected, null);
                    }
                    else
                        FIUnknown = Res;
                    // Without a rowset, the output parameters are read right away and the cursor
                    // falls back to prepared or inactive. With a rowset, the parameters wait until
                    // it is gone.
                    if (FIUnknown != null)
                        SetCursorState(TCursorState.csExecuted);
                    else {
                        RequestParamsIfPossible();
                        SetCursorState(FPrepared ? TCursorState.csPrepared : TCursorState.csInactive);
                    }
                }
                finally {
                    if (pParams != IntPtr.Zero)
                        Marshal.FreeHGlobal(pParams);
                    ReleaseInterfaces();
                    FExecuting = false;
                }
            }
            catch (Exception) {
                // On failure, the parameter buffer is freed so that the next Execute builds a new
                // one. The callback then gets false and the exception is rethrown unchanged.
                FreeParamsAccessor();
                if (FAfterExecute != null)
                    FAfterExecute(false);
                throw;
            }
            if (FAfterExecute != null)
                FAfterExecute(true);
        }

        /// <summary>
        /// Builds the call of stored procedure Name in the provider's call syntax: "{? = CALL
        /// name(?, ?)}" for the provider, ":name" placeholders for the user text, which is returned.
        /// With NeedDescribe the parameters are read from the server first.
        /// </summary>
        public override string CreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            // Without NeedDescribe, the current Params are used as they are.
            if (NeedDescribe)
                InitProcParams(Name);
            // Example: Params RETURN_VALUE (result), a and b with Name dbo.p give the SQL {? =
            // CALL dbo.p(?, ?)} and the user text {:RETURN_VALUE = CALL dbo.p(:a, :b)}. With no
            // parameters, both give {CALL dbo.p}.
            StringBuilder SQL = new StringBuilder("{");
            StringBuilder UserSQL = new StringBuilder("{");
            int First = 0;
            // Only a result parameter in first place becomes the "? =" prefix; a result parameter
            // anywhere else is listed as an ordinary placeholder.
            if ((FParams.Count > 0) && (FParams[0].GetParamType() == TParamDirection.pdResult)) {
                SQL.Append("? = ");
                UserSQL.Append(":" + FParams[0].GetName() + " = ");
                First = 1;
            }
            SQL.Append("CALL " + Name);
            UserSQL.Append("CALL " + Name);
            if (FParams.Count > First) {
                SQL.Append("(");
                UserSQL.Append("(");
                for (int i = First; i < FParams.Count; i++) {
                    if (i > First) {
                        SQL.Append(", ");
                        UserSQL.Append(", ");
                    }
                    SQL.Append("?");
                    UserSQL.Append(":" + FParams[i].GetName());
                }
                SQL.Append(")");
                UserSQL.Append(")");
            }
            SQL.Append("}");
            UserSQL.Append("}");
            FSQL = SQL.ToString();
            FUserSQL = UserSQL.ToString();
            // Marks the command as a stored-procedure call and an RPC call; Unprepare clears the
            // RPC flag again.
            FIsSProc = true;
            FRPCCall = true;
            return FUserSQL;
        }

        /// <summary>
        /// Fills Params from the procedure-parameters schema rowset of the server: one parameter
        /// per row, in ordinal order, with its direction, type and size.
        /// </summary>
        private void InitProcParams(string Name)
        {
            string Database, Schema, ProcName;
            // Name is split into database, schema and procedure, and each part is normalized
            // before it becomes a schema-rowset restriction.
            OLEDBAccessUni.OLEDBSQLInfo.SplitObjectName(Name, out Database, out Schema, out ProcName);
            object[] Restrictions = new object[4];
            Restrictions[0] = OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(Database, false, true);
            Restrictions[1] = OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(Schema, false, true);
            Restrictions[2] = OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(ProcName, false, true);
            // The fourth restriction is left null, so every parameter of the procedure is
            // returned.
            Restrictions[3] = Variants.Null();
            TOLEDBRecordSet RecordSet = new TOLEDBRecordSet();
            TDataHelper Helper = null;
            try {
                RecordSet.SetConnection(FConnection);
                // The schema rowset is handed to a temporary record set, which the finally block
                // closes and frees.
                RecordSet.SetIRowset(FConnection.GetSchemaRowset(OleDbConstants.DBSCHEMA_PROCEDURE_PARAMETERS, Restrictions), false);
                RecordSet.Open();
                // Column numbers are looked up by name once, before the loop.
                int _PARAMETER_NAME = RecordSet.FieldByName("PARAMETER_NAME").FieldNo;
                int _PARAMETER_TYPE = RecordSet.FieldByName("PARAMETER_TYPE").FieldNo;
                int _DATA_TYPE = RecordSet.FieldByName("DATA_TYPE").FieldNo;
                int _CHARACTER_MAXIMUM_LENGTH = RecordSet.FieldByName("CHARACTER_MAXIMUM_LENGTH").FieldNo;
                int _NUMERIC_PRECISION = RecordSet.FieldByName("NUMERIC_PRECISION").FieldNo;
                int _NUMERIC_SCALE = RecordSet.FieldByName("NUMERIC_SCALE").FieldNo;
                // Existing parameters are dropped, so only the parameters read from the server
                // remain.
                FParams.Clear();
                Helper = new TDataHelper(RecordSet);
                Helper.AllocBuffer();
                while (Helper.NextRecord()) {
                    TOLEDBParamDesc Param = AddParam() as TOLEDBParamDesc;
                    string ParamName = Convert.ToString(Helper[_PARAMETER_NAME]);
                    // A leading @ is removed, so @Id becomes Id, which matches the :Id
                    // placeholders that CreateProcCall writes.
                    if (ParamName.StartsWith("@"))
                        ParamName = ParamName.Substring(1);
                    Param.SetName(ParamName);
                    // Values 2, 3 and 4 map as below; any other value, including 1, is taken as
                    // input.
                    switch (Convert.ToInt32(Helper[_PARAMETER_TYPE])) {
                        case 2:
                            Param.SetParamType(TParamDirection.pdInputOutput);
                            break;
                        case 3:
                            Param.SetParamType(TParamDirection.pdOutput);
                            break;
                        case 4:
                            Param.SetParamType(TParamDirection.pdResult);
                            break;
                        default:
                            Param.SetParamType(TParamDirection.pdInput);
                            break;
                    }
                    ushort DataType = 0;
                    object Precision = Helper[_NUMERIC_PRECISION];
                    object Scale = Helper[_NUMERIC_SCALE];
                    object Length = Helper[_CHARACTER_MAXIMUM_LENGTH];
                    // Null or empty precision, scale and length are read as 0.
                    int Prec = Variants.VarIsNull(Precision) || Variants.VarIsEmpty(Precision) ? 0 : Convert.ToInt32(Precision);
                    int Scl = Variants.VarIsNull(Scale) || Variants.VarIsEmpty(Scale) ? 0 : Convert.ToInt32(Scale);
                    long Len = Variants.VarIsNull(Length) || Variants.VarIsEmpty(Length) ? 0 : Convert.ToInt64(Length);
                    // The flag passed after the type is true when the length is unknown (0 or
                    // below) or above 8000. For example, it is true for 0 or 10000 and false for
                    // 50.
                    OLEDBAccessUni.ConvertOLEDBTypeToInternalFormat((ushort)Convert.ToInt32(Helper[_DATA_TYPE]), (Len <= 0) || (Len > 8000), CalcEnableBCD(), CalcEnableFMTBCD(), FSensibleBCDMapping, Prec, Scl, true, GetWideMemos(), true, ref DataType, FConnection.DBMSPrimaryVer);
                    Param.SetDataType(DataType);
                    // Size keeps lengths from 1 to int.MaxValue. For example, 50 stays 50, while
                    // 0, negative values and larger values give 0.
                    Param.SetSize((Len > 0) && (Len <= int.MaxValue) ? (int)Len : 0);
                }
            }
            finally {
                if (Helper != null)
                    Helper.Free();
                RecordSet.Close();
                RecordSet.Free();
            }
        }

        public override bool SetProp(int Prop, [Variant] object Value)
        {
            bool Result = true;
            // The result is true for the ids handled here, and the base decides for all others.
            // Convert.ToBoolean and Convert.ToInt32 throw on values they cannot convert, such as a
            // non-numeric string for the time-out.
            switch (Prop) {
                case prIsStoredProc:
                    FIsSProc = Convert.ToBoolean(Value);
                    break;
                case prDescribeParams:
                    FDescribeParams = Convert.ToBoolean(Value);
                    break;
                case prCommandTimeout:
                    FCommandTimeout = Convert.ToInt32(Value);
                    break;
                case prNotification:
                    FNotification = Convert.ToBoolean(Value);
                    break;
                case prNotificationMessage:
                    FNotificationMessage = Convert.ToString(Value);
                    break;
                case prNotificationService:
                    FNotificationService = Convert.ToString(Value);
                    break;
                case prNonBlocking:
                    FNonBlocking = Convert.ToBoolean(Value);
                    break;
                case prSensibleBCDMapping:
                    FSensibleBCDMapping = Convert.ToBoolean(Value);
                    break;
                default:
                    Result = base.SetProp(Prop, Value);
                    break;
            }
            return Result;
        }

        public override bool GetProp(int Prop, [Variant] ref object Value)
        {
            bool Result = true;
            // Values are returned boxed as stored, so a property written through SetProp reads
            // back in its converted form; the time-out, for example, reads back as an int.
            switch (Prop) {
                case prIsStoredProc:
                    Value = FIsSProc;
                    break;
                case prDescribeParams:
                    Value = FDescribeParams;
                    break;
                case prCommandTimeout:
                    Value = FCommandTimeout;
                    break;
                case prNotification:
                    Value = FNotification;
                    break;
                case prNotificationMessage:
                    Value = FNotificationMessage;
                    break;
                case prNotificationService:
                    Value = FNotificationService;
                    break;
                case prNonBlocking:
                    Value = FNonBlocking;
                    break;
                case prSensibleBCDMapping:
                    Value = FSensibleBCDMapping;
                    break;
                default:
                    Result = base.GetProp(Prop, ref Value);
                    break;
            }
            return Result;
        }
    }

    /// <summary>
    /// One property set to send to the provider. The properties are kept in an unmanaged DBPROP
    /// array, so InitPropSet can be passed straight to SetProperties or OpenRowset.
    /// </summary>
    public partial class TOLEDBPropertiesSet
    {
        protected internal TOLEDBConnection FConnection;
        protected internal Guid FGuidPropertySet;
        /// <summary>
        /// One DBPROPSET, allocated and zeroed in the constructor; the InitPropSet getter fills it
        /// each time it is read.
        /// </summary>
        protected internal IntPtr FInitPropSet;
        /// <summary>
        /// The DBPROP array grows by reallocation, so its address changes and must not be kept
        /// across AddProp calls.
        /// </summary>
        protected internal IntPtr FProperties;
        /// <summary>
        /// FCount is the number of entries in use, and FCapacity is the number allocated.
        /// </summary>
        protected internal int FCount;
        protected internal int FCapacity;
        protected internal bool Disposed_;

        public TOLEDBPropertiesSet(TOLEDBConnection Connection, [In] Guid GuidPropertySet)
        {
            FConnection = Connection;
            FGuidPropertySet = GuidPropertySet;
            FInitPropSet = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBPROPSET)));
            MemUtils.FillChar(FInitPropSet, Marshal.SizeOf(typeof(DBPROPSET)), 0);
        }

        public virtual void Dispose()
        {
            if (!Disposed_) {
                // Only the first FCount entries hold variants. Each is cleared before the array is
                // freed, and the set block is freed last.
                int PropSize = Marshal.SizeOf(typeof(DBPROP));
                for (int i = 0; i < FCount; i++)
                    MemUtils.OleVarClear(((PDBProp)MemUtils.PtrOffset(FProperties, i * PropSize)).pValue);
                if (FProperties != IntPtr.Zero)
                    Marshal.FreeHGlobal(FProperties);
                FProperties = IntPtr.Zero;
                Marshal.FreeHGlobal(FInitPropSet);
                FInitPropSet = IntPtr.Zero;
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>Adds one property; Optional lets the provider skip it when it cannot set it.</summary>
        private void AddProp(uint PropId, object Value, bool Optional)
        {
            int PropSize = Marshal.SizeOf(typeof(DBPROP));
            // Capacity grows 8, 16, 32 and so on. The new block is zeroed and the used entries are
            // copied over before the old block is freed.
            if (FCount == FCapacity) {
                int NewCapacity = FCapacity == 0 ? 8 : FCapacity * 2;
                IntPtr NewProperties = Marshal.AllocHGlobal(NewCapacity * PropSize);
                MemUtils.FillChar(NewProperties, NewCapacity * PropSize, 0);
                if (FProperties != IntPtr.Zero) {
                    MemUtils.CopyBuffer(FProperties, NewProperties, FCount * PropSize);
                    Marshal.FreeHGlobal(FProperties);
                }
                FProperties = NewProperties;
                FCapacity = NewCapacity;
            }
            // The new entry is written in place through a PDBProp view at offset FCount times the
            // entry size; the third entry, for example, starts at twice the size.
            PDBProp Prop = (PDBProp)MemUtils.PtrOffset(FProperties, FCount * PropSize);
            Prop.dwPropertyID = PropId;
            Prop.dwOptions = Optional ? OleDbConstants.DBPROPOPTIONS_OPTIONAL : OleDbConstants.DBPROPOPTIONS_REQUIRED;
            Prop.dwStatus = 0;
            // The value is stored as a variant in the unmanaged entry, and Dispose clears it.
            Prop.vValue = Value;
            FCount++;
        }

        public void AddPropBool(uint PropId, bool Value, bool Optional = false)
        {
            // Booleans are converted with VarAsBooleanType before they are stored.
            AddProp(PropId, OLEDBAccessUni.VarAsBooleanType(Value), Optional);
        }

        public void AddPropSmallInt(uint PropId, short Value)
        {
            AddProp(PropId, Value, false);
        }

        public void AddPropInt(uint PropId, int Value)
        {
            AddProp(PropId, Value, false);
        }

        public void AddPropUInt(uint PropId, uint Value)
        {
            AddProp(PropId, (int)Value, false);
        }

        public void AddPropStr(uint PropId, string Value, bool Optional = false)
        {
            // A null string is stored as an empty string.
            AddProp(PropId, Value ?? "", Optional);
        }

        /// <summary>The DBPROPSET describing the properties added so far.</summary>
        [Browsable(false)]
        public IntPtr InitPropSet
        {
            get
            {
                // The set is refreshed on every read because FProperties and FCount change as
                // properties are added.
                PDBPropSet PropSet = (PDBPropSet)FInitPropSet;
                PropSet.rgProperties = FProperties;
                PropSet.cProperties = (uint)FCount;
                PropSet.guidPropertySet = FGuidPropertySet;
                return FInitPropSet;
            }
        }

        public void SetProperties(IDBProperties Intf)
        {
            // Each overload passes the single set that InitPropSet describes and sends the status
            // code to the connection's Check without a component.
            FConnection.Check(Intf.SetProperties(1, InitPropSet), null, null, IntPtr.Zero);
        }

        public void SetProperties(ISessionProperties Intf)
        {
            FConnection.Check(Intf.SetProperties(1, InitPropSet), null, null, IntPtr.Zero);
        }

        public void SetProperties(ICommandProperties Intf)
        {
            FConnection.Check(Intf.SetProperties(1, InitPropSet), null, null, IntPtr.Zero);
        }
    }

    /// <summary>
    /// The ids of properties of one set to read from the provider; GetProperties returns their
    /// values in the order the ids were added.
    /// </summary>
    public partial class TOLEDBPropertiesGet
    {
        protected internal TOLEDBConnection FConnection;
        protected internal Guid FGuidPropertySet;
        /// <summary>
        /// Ids are kept in the order added, and each value's position in the result array is the
        /// position of its id here. A duplicate id therefore fills only its first position.
        /// </summary>
        protected internal List<uint> FPropIds = new List<uint>();
        protected internal bool Disposed_;

        public TOLEDBPropertiesGet(TOLEDBConnection Connection, [In] Guid GuidPropertySet)
        {
            FConnection = Connection;
            FGuidPropertySet = GuidPropertySet;
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public void AddPropId(uint PropId)
        {
            FPropIds.Add(PropId);
        }

        /// <summary>
        /// Wraps the interface-specific GetProperties call so that the marshalling below is written
        /// only once.
        /// </summary>
        private delegate int TGetPropertiesFunc(IntPtr rgPropertyIDSets, out uint pcPropertySets, out PDBPropSet prgPropertySets);

        /// <summary>
        /// Builds the id set, asks for the values and copies them out; the provider's arrays are
        /// freed afterwards.
        /// </summary>
        private void InternalGetProperties(TGetPropertiesFunc GetFunc, ref object[] Values)
        {
            int Count = FPropIds.Count;
            // Values has one slot per id, and slots the provider does not return stay null.
            Values = new object[Count];
            // Each id takes 4 bytes, and at least 4 bytes are allocated so that the call gets a
            // valid pointer even with no ids.
            IntPtr pIds = Marshal.AllocHGlobal(System.Math.Max(Count, 1) * 4);
            IntPtr pIdSet = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBPROPIDSET)));
            try {
                for (int i = 0; i < Count; i++)
                    Marshal.WriteInt32(pIds, i * 4, (int)FPropIds[i]);
                DBPROPIDSET IdSet;
                IdSet.rgPropertyIDs = pIds;
                IdSet.cPropertyIDs = (uint)Count;
                IdSet.guidPropertySet = FGuidPropertySet;
                Marshal.StructureToPtr(IdSet, pIdSet, false);
                uint SetCount;
                PDBPropSet Sets;
                // The provider allocates the returned sets and their property arrays; both are
                // freed below with FreeCoMem.
                FConnection.Check(GetFunc(pIdSet, out SetCount, out Sets), null, null, IntPtr.Zero);
                if (Sets.Ptr != IntPtr.Zero) {
                    try {
                        int PropSize = Marshal.SizeOf(typeof(DBPROP));
                        for (int s = 0; s < SetCount; s++) {
                            PDBPropSet PropSet = (PDBPropSet)MemUtils.PtrOffset(Sets.Ptr, s * Marshal.SizeOf(typeof(DBPROPSET)));
                            for (int i = 0; i < PropSet.cProperties; i++) {
                                PDBProp Prop = (PDBProp)MemUtils.PtrOffset(PropSet.rgProperties, i * PropSize);
                                int Index = FPropIds.IndexOf(Prop.dwPropertyID);
                                // Only the values of the first set are kept, but every variant is
                                // cleared and every property array is freed, whichever set it
                                // belongs to.
                                if ((s == 0) && (Index >= 0))
                                    Values[Index] = Prop.vValue;
                                MemUtils.OleVarClear(Prop.pValue);
                            }
                            OLEDBAccessUni.FreeCoMem(PropSet.rgProperties);
                        }
                    }
                    finally {
                        OLEDBAccessUni.FreeCoMem(Sets.Ptr);
                    }
                }
            }
            finally {
                Marshal.FreeHGlobal(pIdSet);
                Marshal.FreeHGlobal(pIds);
            }
        }

        public void GetProperties(ICommandProperties Intf, ref object[] Values)
        {
            // The command and data-source overloads pass the count by reference and start it at 0;
            // the rowset-info overload takes it as an out argument.
            InternalGetProperties(delegate (IntPtr Ids, out uint Count, out PDBPropSet Sets) { Count = 0; return Intf.GetProperties(1, Ids, ref Count, out Sets); }, ref Values);
        }

        public void GetProperties(IDBProperties Intf, ref object[] Values)
        {
            InternalGetProperties(delegate (IntPtr Ids, out uint Count, out PDBPropSet Sets) { Count = 0; return Intf.GetProperties(1, Ids, ref Count, out Sets); }, ref Values);
        }

        public void GetProperties(IRowsetInfo Intf, ref object[] Values)
        {
            InternalGetProperties(delegate (IntPtr Ids, out uint Count, out PDBPropSet Sets) { return Intf.GetProperties(1, Ids, out Count, out Sets); }, ref Values);
        }
    }

    /// <summary>
    /// A result column with what the columns rowset tells beyond the column info: its base
    /// table, XML schema collection and user type.
    /// </summary>
    public partial class TOLEDBFieldDesc
    {
        /// <summary>
        /// The base and type names start as empty strings rather than null.
        /// </summary>
        protected internal string FBaseCatalogName = "";
        protected internal string FBaseSchemaName = "";
        protected internal string FBaseTableName = "";
        protected internal bool FIsTimestamp;
        protected internal int FDataOffset;
        protected internal bool FXMLTyped;
        protected internal string FXMLSchemaCollectionCatalogName = "";
        protected internal string FXMLSchemaCollectionSchemaName = "";
        protected internal string FXMLSchemaCollectionName = "";
        protected internal string FUDTCatalogname = "";
        protected internal string FUDTSchemaname = "";
        protected internal string FUDTName = "";
        protected internal string FAssemblyTypename = "";

        public string BaseCatalogName
        {
            get { return FBaseCatalogName; }
        }

        public string BaseSchemaName
        {
            get { return FBaseSchemaName; }
        }

        public string BaseTableName
        {
            get { return FBaseTableName; }
        }

        /// <summary>A rowversion column, used to check that a row was not changed by others.</summary>
        public bool IsTimestamp
        {
            get { return FIsTimestamp; }
        }

        public int DataOffset
        {
            get { return FDataOffset; }
            set { FDataOffset = value; }
        }

        public string XMLSchemaCollectionCatalogName
        {
            get { return FXMLSchemaCollectionCatalogName; }
        }

        public string XMLSchemaCollectionSchemaName
        {
            get { return FXMLSchemaCollectionSchemaName; }
        }
    }

    /// <summary>
    /// An OLE DB error: the provider's result code and interface, and one child error per error
    /// record the provider reported.
    /// </summary>
    public partial class EOLEDBError
    {
        protected internal int FOLEDBErrorCode;
        protected internal Guid Fiid;
        protected internal TOLEDBErrors FErrors;
        protected internal bool Disposed_;

        /// <summary>
        /// The child list is created here and owned by this error; Dispose frees it.
        /// </summary>
        public EOLEDBError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
        {
            FOLEDBErrorCode = ErrorCode;
            FErrors = new TOLEDBErrors();
        }

        public virtual void Dispose()
        {
            if (!Disposed_) {
                FErrors.Free();
                Disposed_ = true;
            }
        }

        /// <summary>Takes over the codes, component and child errors of Source.</summary>
        public virtual void Assign(EOLEDBError Source)
        {
            // The child errors are copied rather than shared, so each error frees its own list.
            FOLEDBErrorCode = Source.FOLEDBErrorCode;
            Fiid = Source.Fiid;
            FComponent = Source.FComponent;
            FErrors.Assign(Source.FErrors);
        }
    }

    /// <summary>A SQL Server message: its native number, severity, state, server, procedure and line.</summary>
    public partial class EMSError
    {
        protected internal int FMSSQLErrorCode;
        protected internal byte FSeverityClass;
        protected internal byte FState;
        protected internal string FServerName = "";
        protected internal string FProcName = "";
        protected internal ushort FLineNumber;

        /// <summary>
        /// The base constructor receives the server's native number and also stores it as
        /// FOLEDBErrorCode. That field is then overwritten with the provider's code, so native 7
        /// with provider code 5 ends as FMSSQLErrorCode 7 and FOLEDBErrorCode 5.
        /// </summary>
        public EMSError([In] SSERRORINFO pServerErrorInfo, int OLEDBErrorCode, string Msg) : base(pServerErrorInfo.lNative, Msg)
        {
            FOLEDBErrorCode = OLEDBErrorCode;
            FMSSQLErrorCode = pServerErrorInfo.lNative;
            FSeverityClass = pServerErrorInfo.bClass;
            FState = pServerErrorInfo.bState;
            FServerName = pServerErrorInfo.pwszServer;
            FProcName = pServerErrorInfo.pwszProcedure;
            FLineNumber = pServerErrorInfo.wLineNumber;
        }

        public EMSError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
        {
            // The base constructor sets FOLEDBErrorCode to the same ErrorCode.
            FMSSQLErrorCode = ErrorCode;
        }

        public override void Assign(EOLEDBError Source)
        {
            base.Assign(Source);
            // Server fields are copied only from another EMSError; when the source is a plain
            // EOLEDBError, they keep their current values.
            EMSError S = Source as EMSError;
            if (S != null) {
                FMSSQLErrorCode = S.FMSSQLErrorCode;
                FSeverityClass = S.FSeverityClass;
                FState = S.FState;
                FServerName = S.FServerName;
                FProcName = S.FProcName;
                FLineNumber = S.FLineNumber;
            }
        }
    }

    /// <summary>The child errors of an EOLEDBError; it owns and frees them.</summary>
    public partial class TOLEDBErrors
    {
        protected internal TList FList;
        protected internal bool Disposed_;

        public TOLEDBErrors()
        {
            FList = new TList();
        }

        public virtual void Dispose()
        {
            if (!Disposed_) {
                Clear();
                FList.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public void Clear()
        {
            // The list owns its errors, so each one is freed before the list is emptied.
            for (int i = 0; i < FList.Count; i++)
                TObjectHelper.Free(FList[i]);
            FList.Clear();
        }

        /// <summary>Copies of Source's errors replace the current ones.</summary>
        public void Assign(TOLEDBErrors Source)
        {
            Clear();
            for (int i = 0; i < Source.FList.Count; i++) {
                EOLEDBError E = Source.FList[i] as EOLEDBError;
                // Each copy gets the same concrete class, code and message as its source. Assign
                // then takes over the rest, including nested child errors.
                EOLEDBError Copy = (E is EMSError) ? new EMSError(E.ErrorCode, E.Message) : new EOLEDBError(E.ErrorCode, E.Message);
                Copy.Assign(E);
                FList.Add(Copy);
            }
        }
    }

    /// <summary>Reads and writes the fields of a DBID in unmanaged memory.</summary>
    public partial class TDBIDAccessor
    {
        /// <summary>
        /// Each property reads or writes at its field's offset inside the DBID this pointer
        /// addresses; the wrapper does not allocate that memory.
        /// </summary>
        protected internal IntPtr FPDBID;

        public TDBIDAccessor(IntPtr APDBID)
        {
            FPDBID = APDBID;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public uint eKind
        {
            // Offsets come from Marshal.OffsetOf on the managed DBID struct, so they follow its
            // declared layout.
            get { return (uint)Marshal.ReadInt32(FPDBID, (int)Marshal.OffsetOf(typeof(DBID), "eKind")); }
            set { Marshal.WriteInt32(FPDBID, (int)Marshal.OffsetOf(typeof(DBID), "eKind"), (int)value); }
        }

        /// <summary>The name pointer of a DBID of kind name (2).</summary>
        public IntPtr pwszName
        {
            get { return Marshal.ReadIntPtr(FPDBID, (int)Marshal.OffsetOf(typeof(DBID), "uName")); }
            set { Marshal.WriteIntPtr(FPDBID, (int)Marshal.OffsetOf(typeof(DBID), "uName"), value); }
        }
    }

    /// <summary>
    /// A local transaction on the session of the (first) connection, through ITransactionLocal.
    /// </summary>
    public partial class TOLEDBTransaction
    {
        protected internal ITransactionLocal FITransactionLocal;

        private TOLEDBConnection GetConnection()
        {
            // Only the first connection is used, so a transaction over several connections runs on
            // the first one's session.
            return FConnections[0] as TOLEDBConnection;
        }

        public override void StartTransaction()
        {
            TOLEDBConnection Connection = GetConnection();
            object Intf;
            // ITransactionLocal is taken from the session each time a transaction starts. Commit
            // and Rollback need it, so they must follow StartTransaction or AssignConnect.
            OLEDBAccessUni.QueryIntf(Connection.SessionProperties, typeof(ITransactionLocal).TypeHandle, out Intf);
            FITransactionLocal = Intf as ITransactionLocal;
            Connection.Check(FITransactionLocal.StartTransaction(OLEDBAccessUni.ConvertIsolationLevelToOLEDBIsoLevel(FIsolationLevel), 0, null, IntPtr.Zero), FComponent, null, IntPtr.Zero);
            FActive = true;
            FNativeTransaction = true;
        }

        public override void Commit()
        {
            // Commits synchronously without retaining, so the next transaction needs a new
            // StartTransaction.
            GetConnection().Check(FITransactionLocal.Commit((LongBool)0, OleDbConstants.XACTTC_SYNC, 0), FComponent, null, IntPtr.Zero);
            FActive = false;
        }

        public override void Rollback()
        {
            // Aborts synchronously without retaining.
            GetConnection().Check(FITransactionLocal.Abort(IntPtr.Zero, (LongBool)0, (LongBool)0), FComponent, null, IntPtr.Zero);
            FActive = false;
        }

        public override void AssignConnect(TCRTransaction Source)
        {
            base.AssignConnect(Source);
            // The copy shares the source's interface rather than getting its own.
            FITransactionLocal = (Source as TOLEDBTransaction).FITransactionLocal;
        }

        public void ReleaseInterfaces()
        {
            FITransactionLocal = null;
        }
    }

    /// <summary>A worker that runs one method, e.g. a background fetch.</summary>
    public partial class TExecuteThread
    {
        protected internal TRunMethod FRunMethod;

        public TExecuteThread(TCRThreadWrapper Owner) : base(Owner)
        {
        }

        protected internal override void InternalExecute()
        {
            // A worker with no method set does nothing.
            if (FRunMethod != null)
                FRunMethod();
        }
    }

    /// <summary>Lists the SQL Server instances the provider's enumerator finds.</summary>
    public partial class TMSServerEnumerator
    {
        private const int prProvider = 1028;

        protected internal TOLEDBProvider FProvider = TOLEDBProvider.prAuto;

        public TMSServerEnumerator() : base()
        {
        }

        public override bool SetProp(int Prop, [Variant] object Value)
        {
            if (Prop == prProvider) {
                FProvider = (TOLEDBProvider)Value;
                return true;
            }
            return base.SetProp(Prop, Value);
        }

        public override bool GetProp(int Prop, [Variant] ref object Value)
        {
            if (Prop == prProvider) {
                Value = FProvider;
                return true;
            }
            return base.GetProp(Prop, ref Value);
        }

        /// <summary>
        /// Reads the names from the sources rowset of the enumerator. Compact databases are files,
        /// so there is nothing to list for them.
        /// </summary>
        public override void GetServerList(TStrings List)
        {
            const int CLSCTX_INPROC_SERVER = 1;
            List.Clear();
            if (FProvider == TOLEDBProvider.prCompact)
                return;
            object Intf;
            // The enumerator is created in process. If either its creation or the sources-rowset
            // request fails, the list is left empty and no error is raised.
            int Res = ActiveX.CoCreateInstance(OleDbConstants.CLSID_SQLOLEDB_ENUMERATOR, null, CLSCTX_INPROC_SERVER, OleDbConstants.IID_ISourcesRowset, out Intf);
            if (Res != OleDbConstants.S_OK)
                return;
            ISourcesRowset Sources = Intf as ISourcesRowset;
            object Rowset;
            if (Sources.GetSourcesRowset(null, OleDbConstants.IID_IRowset, 0, IntPtr.Zero, out Rowset) != OleDbConstants.S_OK)
                return;
            TOLEDBRecordSet RecordSet = new TOLEDBRecordSet();
            TDataHelper Helper = null;
            try {
                // The record set takes over the rowset and is closed and freed in the finally
                // block. Each row's SOURCES_NAME is added in rowset order.
                RecordSet.SetIRowset(Rowset as IRowset, false);
                RecordSet.Open();
                int _SOURCES_NAME = RecordSet.FieldByName("SOURCES_NAME").FieldNo;
                Helper = new TDataHelper(RecordSet);
                Helper.AllocBuffer();
                while (Helper.NextRecord())
                    List.Add(Convert.ToString(Helper[_SOURCES_NAME]));
            }
            finally {
                if (Helper != null)
                    Helper.Free();
                RecordSet.Close();
                RecordSet.Free();
            }
        }
    }

    public partial class TOLEDBConnection
    {
        /// <summary>
        /// Reads the server and provider names and versions from the data source; the primary
        /// versions are the numbers before the first point (e.g. 10 for "10.50.1600").
        /// </summary>
        protected internal void GetConnectionProperties()
        {
            TOLEDBPropertiesGet PropertiesGet = new TOLEDBPropertiesGet(this, OleDbConstants.DBPROPSET_DATASOURCEINFO);
            object[] Values = null;
            try {
                PropertiesGet.AddPropId(OleDbConstants.DBPROP_DBMSNAME);
                PropertiesGet.AddPropId(OleDbConstants.DBPROP_DBMSVER);
                PropertiesGet.AddPropId(OleDbConstants.DBPROP_PROVIDERFRIENDLYNAME);
                PropertiesGet.AddPropId(OleDbConstants.DBPROP_PROVIDERVER);
                // Values come back in the order the ids were added, so indexes 0 to 3 below match
                // these four calls. A property the provider does not return stays null, and
                // Convert.ToString turns it into an empty string.
                PropertiesGet.GetProperties(FIDBProperties, ref Values);
            }
            finally {
                PropertiesGet.Free();
            }
            FDBMSName = Convert.ToString(Values[0]);
            FDBMSVer = Convert.ToString(Values[1]);
            FProviderFriendlyName = Convert.ToString(Values[2]);
            FProviderVer = Convert.ToString(Values[3]);
            FDBMSPrimaryVer = PrimaryVersion(FDBMSVer);
            FProviderPrimaryVer = PrimaryVersion(FProviderVer);
        }

        private static int PrimaryVersion(string Version)
        {
            // Example: "10.50.1600" gives 10, and a string without a point is parsed whole. An
            // empty or non-numeric part gives 0, because TryParse leaves 0 when it fails.
            int Dot = Version.IndexOf('.');
            int Result;
            int.TryParse(Dot >= 0 ? Version.Substring(0, Dot) : Version, out Result);
            return Result;
        }
    }

    public partial class TOLEDBRecordSet
    {
        /// <summary>
        /// Lays out the accessor blocks of the fields, allocates the fetch block for the values
        /// that do not fit their record slot, and creates one accessor per block on the rowset.
        /// </summary>
        protected internal unsafe void AllocFetchBlock()
        {
            // When the blocks are already laid out, a second call does nothing until
            // FreeFetchBlock clears them.
            if ((FFetchAccessorData.AccessorBlocks != null) && (FFetchAccessorData.AccessorBlocks.Length > 0))
                return;
            RowsetUpdateState State = default(RowsetUpdateState);
            State.UsedIRowsetUpdate = FIRowsetUpdate != null;
            FFetchBlockSize = 0;
            // Only data fields get bindings. GetAccessorBlockIndex is called for each of them in
            // field order with the shared State, and fields that need the fetch block add their
            // slot size to FFetchBlockSize.
            for (int i = 0; i < Fields.Count; i++) {
                if (Fields[i].FieldDescKind != TFieldDescKind.fdkData)
                    continue;
                GetAccessorBlockIndex(ref State, this, i);
                if (OLEDBAccessUni.IsNeedFetchBlock(Fields[i], ProviderPrimaryVer))
                    OLEDBAccessUni.IncFetchBlockOffset(ref FFetchBlockSize, Fields[i]);
            }
            // When no field needs the fetch block, no fetch block is allocated.
            if (FFetchBlockSize > 0) {
                FFetchBlock = Marshal.AllocHGlobal(FFetchBlockSize);
                MemUtils.FillChar(FFetchBlock, FFetchBlockSize, 0);
            }
            object Intf;
            OLEDBAccessUni.QueryIntf(FIRowset, typeof(IAccessor).TypeHandle, out Intf);
            FFetchAccessorData.Accessor = Intf as IAccessor;
            // One running offset spans all blocks. FillFieldBinding advances it with
            // IncFetchBlockOffset just as the first loop did, so the slots fit the size computed
            // there.
            int FetchBlockOffset = 0;
            for (int b = 0; b < FFetchAccessorData.AccessorBlocks.Length; b++) {
                int[] FieldNums = FFetchAccessorData.AccessorBlocks[b].FieldNums;
                int Count = FieldNums != null ? FieldNums.Length : 0;
                DBBINDING[] Bindings = new DBBINDING[Count];
                // Blocks of record slots bind into a record of RecordSize bytes; the fetch-block
                // block binds into the fetch block, so its row size is FFetchBlockSize.
                uint RowSize = (uint)RecordSize;
                for (int f = 0; f < Count; f++)
                    FillFieldBinding(FieldNums[f], ref Bindings[f], ref FetchBlockOffset);
                if (FFetchAccessorData.AccessorBlocks[b].BlockType == TAccessorBlockType.abFetchBlock)
                    RowSize = (uint)FFetchBlockSize;
                // CreateAccessor reads the bindings through a pointer, so the array is pinned for
                // the call. The DBOBJECT blocks that FillFieldBinding allocated are freed right
                // afterwards, also when the call fails.
                GCHandle BindingsHandle = GCHandle.Alloc(Bindings, GCHandleType.Pinned);
                try {
                    Check(FFetchAccessorData.Accessor.CreateAccessor(OleDbConstants.DBACCESSOR_ROWDATA, (uint)Count, BindingsHandle.AddrOfPinnedObject(), RowSize, ref FFetchAccessorData.AccessorBlocks[b].hAcc, IntPtr.Zero), null, IntPtr.Zero);
                }
                finally {
                    BindingsHandle.Free();
                    for (int f = 0; f < Count; f++)
                        if (Bindings[f].pObject != IntPtr.Zero)
                            Marshal.FreeHGlobal(Bindings[f].pObject);
                }
            }
        }

        /// <summary>
        /// The binding of one field: into its record slot (status in the record's status area),
        /// or into its fetch-block slot (status first) for fields that need the fetch block.
        /// </summary>
        private void FillFieldBinding(int FieldNum, ref DBBINDING Binding, ref int FetchBlockOffset)
        {
            TFieldDesc Field = Fields[FieldNum];
            bool Compact = OLEDBAccessUni.IsCompactEdition(ProviderPrimaryVer);
            Binding.iOrdinal = Field.FieldNo;
            // Every binding returns value and status, and the consumer owns the memory. The length
            // part is added below only for the types that need it.
            Binding.dwPart = OleDbConstants.DBPART_VALUE | OleDbConstants.DBPART_STATUS;
            Binding.dwMemOwner = OleDbConstants.DBMEMOWNER_CLIENTOWNED;
            Binding.eParamIO = OleDbConstants.DBPARAMIO_NOTPARAM;
            // Precision is taken from Field.Length, truncated to a byte.
            Binding.bPrecision = (byte)Field.Length;
            Binding.bScale = (byte)Field.Scale;
            Binding.pObject = IntPtr.Zero;
            if (OLEDBAccessUni.IsNeedFetchBlock(Field, ProviderPrimaryVer)) {
                // A fetch-block slot holds a 4-byte status at Slot with the value after it; Slot
                // 40, for example, gives status at 40 and value at 44.
                uint Slot = (uint)FetchBlockOffset;
                Binding.obStatus = Slot;
                Binding.obValue = Slot + 4;
                Binding.cbMaxLen = (uint)(OLEDBAccessUni.FetchBlockDataSize(Field));
                switch (Field.DataType) {
                    case MemData.dtExtString:
                    case MemData.dtExtWideString:
                        Binding.wType = Field.DataType == MemData.dtExtString ? OleDbConstants.DBTYPE_STR : OleDbConstants.DBTYPE_WSTR;
                        // Strings put their length in the 4 bytes after the status, so the value
                        // starts at Slot + 8 and the maximum length shrinks by 4. Slot 40, for
                        // example, gives length at 44 and value at 48.
                        Binding.obLength = Slot + 4;
                        Binding.obValue = Slot + 8;
                        Binding.cbMaxLen = Binding.cbMaxLen - 4;
                        Binding.dwPart |= OleDbConstants.DBPART_LENGTH;
                        break;
                    case MemData.dtExtVarBytes:
                        Binding.wType = OleDbConstants.DBTYPE_BYTES;
                        // Variable bytes use a fixed 8000-byte value area followed directly by the
                        // length; Slot 0, for example, gives value at 4 and length at 8004.
                        Binding.cbMaxLen = 8000;
                        Binding.obLength = Slot + 4 + 8000;
                        Binding.dwPart |= OleDbConstants.DBPART_LENGTH;
                        break;
                    case MemData.dtBlob:
                        Binding.wType = OleDbConstants.DBTYPE_BYTES;
                        Binding.cbMaxLen = Field.Length;
                        // Blobs use the same layout, with Field.Length bytes in place of 8000.
                        Binding.obLength = Slot + 4 + Field.Length;
                        Binding.dwPart |= OleDbConstants.DBPART_LENGTH;
                        break;
                    case MemData.dtMemo:
                        // Bit 0x8000 of SubDataType chooses the wide binding when it is set.
                        Binding.wType = ((Field.SubDataType & 0x8000) != 0) ? OleDbConstants.DBTYPE_WSTR : OleDbConstants.DBTYPE_STR;
                        break;
                    case MemData.dtWideMemo:
                    case MSServicesUni.dtMSXML:
                        Binding.wType = OleDbConstants.DBTYPE_WSTR;
                        break;
                    case MemData.dtVariant:
                        Binding.wType = OleDbConstants.DBTYPE_VARIANT;
                        break;
                    default:
                        // Any other field in the fetch block is bound as DBTYPE_NUMERIC.
                        Binding.wType = OleDbConstants.DBTYPE_NUMERIC;
                        break;
                }
                // Advances the shared offset past this slot by the same amount the size pass used.
                OLEDBAccessUni.IncFetchBlockOffset(ref FetchBlockOffset, Field);
                return;
            }
            // Status words of record slots sit after the DataSize data bytes, 4 bytes per field
            // number. DataSize 200 and field 3, for example, give a status at 212.
            Binding.obStatus = (uint)(DataSize + (FieldNum << 2));
            Binding.obValue = (uint)Field.Offset;
            Binding.cbMaxLen = (uint)Field.Size;
            switch (Field.DataType) {
                case MemData.dtString:
                    Binding.wType = OleDbConstants.DBTYPE_STR;
                    break;
                case MemData.dtWideString:
                    Binding.wType = OleDbConstants.DBTYPE_WSTR;
                    break;
                case MemData.dtInt8:
                    // On the compact edition, some integer and float types are bound narrower
                    // depending on SubDataType; the unsigned 16-bit and float cases narrow only
                    // when the cursor is not a base-table cursor.
                    Binding.wType = Compact && (Field.SubDataType == 2) ? OleDbConstants.DBTYPE_UI1 : OleDbConstants.DBTYPE_I1;
                    break;
                case MemData.dtInt16:
                    Binding.wType = OleDbConstants.DBTYPE_I2;
                    break;
                case MemData.dtUInt16:
                    Binding.wType = Compact && (FCursorType != TMSCursorType.ctBaseTable) && (Field.SubDataType == 2) ? OleDbConstants.DBTYPE_UI1 : OleDbConstants.DBTYPE_UI2;
                    break;
                case MemData.dtInt32:
                    Binding.wType = OleDbConstants.DBTYPE_I4;
                    break;
                case MemData.dtUInt32:
                    Binding.wType = OleDbConstants.DBTYPE_UI4;
                    break;
                case MemData.dtInt64:
                    Binding.wType = Field.SubDataType == 25 ? OleDbConstants.DBTYPE_UI8 : OleDbConstants.DBTYPE_I8;
                    break;
                case MemData.dtBoolean:
                    Binding.wType = OleDbConstants.DBTYPE_BOOL;
                    break;
                case MemData.dtFloat:
                    Binding.wType = Compact && (FCursorType != TMSCursorType.ctBaseTable) && (Field.SubDataType == 1) ? OleDbConstants.DBTYPE_R4 : OleDbConstants.DBTYPE_R8;
                    break;
                case MemData.dtCurrency:
                    // Currency is bound as DBTYPE_CY on the compact edition and as a double
                    // otherwise. Date-time is bound the same way, as DBTYPE_DBTIMESTAMP or
                    // DBTYPE_DATE.
                    Binding.wType = Compact ? OleDbConstants.DBTYPE_CY : OleDbConstants.DBTYPE_R8;
                    break;
                case MemData.dtBCD:
                    Binding.wType = OleDbConstants.DBTYPE_CY;
                    break;
                case MemData.dtFMTBCD:
                    Binding.wType = OleDbConstants.DBTYPE_NUMERIC;
                    break;
                case MemData.dtDateTime:
                    Binding.wType = Compact ? OleDbConstants.DBTYPE_DBTIMESTAMP : OleDbConstants.DBTYPE_DATE;
                    break;
                case MemData.dtDate:
                case MemData.dtTime:
                    Binding.wType = OleDbConstants.DBTYPE_DATE;
                    break;
                case MemData.dtGuid:
                    Binding.wType = OleDbConstants.DBTYPE_GUID;
                    break;
                case MemData.dtBytes:
                    Binding.wType = OleDbConstants.DBTYPE_BYTES;
                    Binding.cbMaxLen = Field.Length;
                    // Fixed bytes get a length part only in a writable record set, where the
                    // length is stored right after the value.
                    if (!FReadOnly) {
                        Binding.obLength = (uint)(Field.Offset + Field.Length);
                        Binding.dwPart |= OleDbConstants.DBPART_LENGTH;
                    }
                    break;
                case MemData.dtVarBytes:
                    Binding.wType = OleDbConstants.DBTYPE_BYTES;
                    // The first 2 bytes of the slot are skipped, so the value starts at Offset + 2
                    // and the length follows the value. Offset 100 and Length 50, for example,
                    // give the value at 102 and the length at 152.
                    Binding.obValue = (uint)(Field.Offset + 2);
                    Binding.cbMaxLen = Field.Length;
                    Binding.obLength = (uint)(Field.Offset + 2 + Field.Length);
                    Binding.dwPart |= OleDbConstants.DBPART_LENGTH;
                    break;
                default:
                    // Long values are read through a stream; a writable record keeps the length
                    // in the 4 bytes after the stream pointer.
                    Binding.wType = OleDbConstants.DBTYPE_IUNKNOWN;
                    Binding.cbMaxLen = (uint)IntPtr.Size;
                    if (!FReadOnly) {
                        Binding.obLength = (uint)(Field.Offset + IntPtr.Size);
                        Binding.dwPart |= OleDbConstants.DBPART_LENGTH;
                    }
                    DBOBJECT Obj;
                    // Asks the provider for a read-only ISequentialStream. The DBOBJECT is copied
                    // into unmanaged memory, which AllocFetchBlock frees after CreateAccessor.
                    Obj.dwFlags = OleDbConstants.DBPROPVAL_STGM_READ;
                    Obj.iid = OleDbConstants.IID_ISequentialStream;
                    Binding.pObject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBOBJECT)));
                    Marshal.StructureToPtr(Obj, Binding.pObject, false);
                    break;
            }
        }

        /// <summary>Releases the accessors and frees the fetch block.</summary>
        protected internal void FreeFetchBlock()
        {
            TAccessorBlock[] Blocks = FFetchAccessorData.AccessorBlocks;
            // Only handles that were created, which means non-zero ones, are released.
            if ((Blocks != null) && (FFetchAccessorData.Accessor != null))
                for (int i = 0; i < Blocks.Length; i++)
                    if (Blocks[i].hAcc != 0)
                        FFetchAccessorData.Accessor.ReleaseAccessor(Blocks[i].hAcc, IntPtr.Zero);
            // Clearing the blocks lets AllocFetchBlock lay everything out again on its next call.
            FFetchAccessorData.AccessorBlocks = null;
            FFetchAccessorData.Accessor = null;
            if (FFetchBlock != IntPtr.Zero)
                Marshal.FreeHGlobal(FFetchBlock);
            FFetchBlock = IntPtr.Zero;
            FFetchBlockSize = 0;
        }

        /// <summary>Clears the fetch block before a row is written through it.</summary>
        private static void InitFetchBlockInfo(ref FetchBlockInfo BlockInfo, TOLEDBRecordSet Self)
        {
            // The offset restarts at the first slot, and the whole block is zeroed so that no
            // value or status from the previous row remains.
            BlockInfo.FetchBlockOffset = 0;
            if (Self.FFetchBlock != IntPtr.Zero)
                MemUtils.FillChar(Self.FFetchBlock, Self.FFetchBlockSize, 0);
        }

        /// <summary>Sends the pending change of the held row to the server (deferred update mode only).</summary>
        protected internal unsafe void RowsetUpdateCommit()
        {
            IRowsetUpdate RowsetUpdate = FIRowsetUpdate as IRowsetUpdate;
            if (RowsetUpdate == null)
                return;
            // The row handle is pinned so that its address can be passed as a one-row array; the
            // finally block frees the pin.
            IntPtr pHRow = MemUtils.AllocGCHandle(FHRow, true);
            try {
                IntPtr RowStatus;
                int Res = RowsetUpdate.Update(0, 1, MemUtils.GetAddrOfPinnedObject(pHRow), IntPtr.Zero, null, out RowStatus);
                // The status array is freed before Check, so it is not lost when Check throws.
                OLEDBAccessUni.FreeCoMem(RowStatus);
                Check(Res, null, IntPtr.Zero);
            }
            finally {
                MemUtils.FreeGCHandle(pHRow);
            }
        }

        /// <summary>Discards the pending change of the held row (deferred update mode only).</summary>
        protected internal unsafe void RowsetUpdateRollback()
        {
            IRowsetUpdate RowsetUpdate = FIRowsetUpdate as IRowsetUpdate;
            if (RowsetUpdate == null)
                return;
            IntPtr pHRow = MemUtils.AllocGCHandle(FHRow, true);
            try {
                Check(RowsetUpdate.Undo(0, 1, MemUtils.GetAddrOfPinnedObject(pHRow), IntPtr.Zero, null, IntPtr.Zero), null, IntPtr.Zero);
            }
            finally {
                MemUtils.FreeGCHandle(pHRow);
            }
        }

        /// <summary>
        /// Reads back which cursor the provider actually opened, from the rowset's properties:
        /// no server cursor is a default result set, then dynamic, keyset or static by the
        /// visibility of other changes; read-only when there is no change interface.
        /// </summary>
        private static void GetActualCursorType(ref ActualCursorInfo Info, TOLEDBRecordSet Self)
        {
            object Intf;
            OLEDBAccessUni.QueryIntf(Self.FCommand.FIUnknown, typeof(IRowsetInfo).TypeHandle, out Intf);
            IRowsetInfo RowsetInfo = Intf as IRowsetInfo;
            // Without IRowsetInfo, Info is left unchanged.
            if (RowsetInfo == null)
                return;
            TOLEDBPropertiesGet PropGet = new TOLEDBPropertiesGet(Self.FCommand.FConnection, OleDbConstants.DBPROPSET_ROWSET);
            object[] Values = null;
            try {
                PropGet.AddPropId(OleDbConstants.DBPROP_SERVERCURSOR);
                PropGet.AddPropId(OleDbConstants.DBPROP_OTHERINSERT);
                PropGet.AddPropId(OleDbConstants.DBPROP_OTHERUPDATEDELETE);
                PropGet.AddPropId(OleDbConstants.DBPROP_IRowsetChange);
                PropGet.GetProperties(RowsetInfo, ref Values);
            }
            finally {
                PropGet.Free();
            }
            // The checks run in this order. For example, a server cursor that does not see other
            // users' inserts but does see their updates and deletes is keyset, and one that sees
            // neither is static. A missing value counts as false.
            if (!IsTrue(Values[0]))
                Info.ActualCursorType = TMSCursorType.ctDefaultResultSet;
            else if (IsTrue(Values[1]))
                Info.ActualCursorType = TMSCursorType.ctDynamic;
            else if (IsTrue(Values[2]))
                Info.ActualCursorType = TMSCursorType.ctKeyset;
            else
                Info.ActualCursorType = TMSCursorType.ctStatic;
            // The cursor is read-only unless the rowset reports IRowsetChange as true.
            Info.ActualSCReadOnly = !IsTrue(Values[3]);
        }

        private static bool IsTrue(object Value)
        {
            // Only a boxed true counts; null and any non-bool value count as false.
            return (Value is bool) && (bool)Value;
        }
    }
}
