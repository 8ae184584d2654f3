/*
 * Builds a dataset that hands database-specific work to a provider it gets from its connection, on
 * top of the generic TCustomDADataSet. The inherited Connection, Transaction, Params, Options and
 * UpdateObject are re-exposed as their Uni types by `as` casts. Provider-specific options are
 * pushed into the command, record set and dataset service when each is attached or when the
 * dataset connects. Execute, open, close, prepare and unprepare route failures through
 * Uni.HandleInternalError. BeginConnection pins the transaction in use until the cursor is closed
 * unprepared, and LockFetchAll is mirrored into the record set and forced on or off around quick
 * open, restore and fetch-all changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.UniDac.Units;
namespace Devart.UniDac
{
    [TUnitNameAttribute("Devart.UniDac.Uni")]
    public partial class TCustomUniDataSet : TCustomDADataSet
    {
        /// <summary>
        /// Property identifiers for the record set's SetProp/GetProp. PropLockFetchAll is written
        /// when a record set is attached or LockFetchAll changes; PropFetchAll is only read, in
        /// GetFetchAll.
        /// </summary>
        private const int PropLockFetchAll = 47;
        private const int PropFetchAll = 22;

        #region Delphi Virtual_Destructor Emulation
        /// <summary>
        /// Makes a second Dispose call do nothing. The flag is set only after base.Dispose has
        /// returned.
        /// </summary>
        private bool Disposed_;
        public override void Dispose()
        {
            if (!Disposed_) {
                // FSpecificOptions is created in the constructor and owned here. Freeing FCursor
                // pairs with the AddRef that SetCRCursor takes on every cursor it stores.
                FSpecificOptions.Free();
                FCursor?.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        #endregion
        #region TCustomUniDataSet Class Methods
        // function TCustomUniDataSet.GetConnection
        internal TUniConnection GetConnection()
        {
            TUniConnection _result = default;
            // `as` yields null when the inherited connection is unset or is not a TUniConnection,
            // so this getter never throws on a foreign connection type.
            _result = base.Connection as TUniConnection;
            return _result;
        }
        // procedure TCustomUniDataSet.SetConnection
        internal void SetConnection(TUniConnection Value)
        {
            base.Connection = Value;
        }
        // function TCustomUniDataSet.GetOptions
        internal TUniDataSetOptions GetOptions()
        {
            TUniDataSetOptions _result = default;
            _result = base.Options as TUniDataSetOptions;
            return _result;
        }
        // procedure TCustomUniDataSet.SetOptions
        internal new void SetOptions(TUniDataSetOptions Value)
        {
            // Copies the values into the existing options object instead of swapping the
            // reference, so the dataset keeps the TUniDataSetOptions it made in CreateOptions.
            Options.Assign(Value);
        }
        // function TCustomUniDataSet.GetSpecificOptions
        internal TSpecificOptionsList GetSpecificOptions()
        {
            TSpecificOptionsList _result = default;
            // Hands out the live list inside FSpecificOptions, so edits through it change this
            // dataset's options directly.
            _result = FSpecificOptions.Values;
            return _result;
        }
        // procedure TCustomUniDataSet.SetSpecificOptions
        internal void SetSpecificOptions(TSpecificOptionsList Value)
        {
            // Copies the given list into the owned one; the caller keeps ownership of its own
            // list.
            FSpecificOptions.Values.Assign(Value);
        }
        // function TCustomUniDataSet.GetUniTransaction
        internal TUniTransaction GetUniTransaction()
        {
            TUniTransaction _result = default;
            // Null when no transaction is set or the set one is not a TUniTransaction.
            _result = base.Transaction as TUniTransaction;
            return _result;
        }
        // procedure TCustomUniDataSet.SetUniTransaction
        internal void SetUniTransaction(TUniTransaction Value)
        {
            base.Transaction = Value;
        }
        // function TCustomUniDataSet.GetUpdateTransaction
        internal new TUniTransaction GetUpdateTransaction()
        {
            TUniTransaction _result = default;
            // Same cast rule as GetUniTransaction, applied to the update transaction.
            _result = base.UpdateTransaction as TUniTransaction;
            return _result;
        }
        // procedure TCustomUniDataSet.SetUpdateTransaction
        internal void SetUpdateTransaction(TUniTransaction Value)
        {
            base.UpdateTransaction = Value;
        }
        // function TCustomUniDataSet.GetParams
        internal TUniParams GetParams()
        {
            TUniParams _result = default;
            // Null if the inherited Params collection is not a TUniParams; FindParam and
            // ParamByName depend on this getter.
            _result = base.Params as TUniParams;
            return _result;
        }
        // procedure TCustomUniDataSet.SetParams
        internal void SetParams(TUniParams Value)
        {
            base.Params = Value;
        }
        // function TCustomUniDataSet.GetUpdateObject
        internal TUniUpdateSQL GetUpdateObject()
        {
            TUniUpdateSQL _result = default;
            // Null when the update object is unset or is not a TUniUpdateSQL.
            _result = base.UpdateObject as TUniUpdateSQL;
            return _result;
        }
        // procedure TCustomUniDataSet.SetUpdateObject
        internal new void SetUpdateObject(TUniUpdateSQL Value)
        {
            base.UpdateObject = Value;
        }
        // procedure TCustomUniDataSet.AssignTo
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // The base copy runs first. Specific options are copied only when the destination is
            // also a TCustomUniDataSet; any other destination gets only the base state.
            base.AssignTo(Dest);
            if (Dest is TCustomUniDataSet) {
                (Dest as TCustomUniDataSet).SpecificOptions.Assign(SpecificOptions);
            }
        }
        // function TCustomUniDataSet.GetCRCursor
        protected internal override TCRCursor GetCRCursor()
        {
            TCRCursor _result = default;
            // Returns the cursor that was set, wrapper included. For a TUniCursor the base holds
            // only its native cursor (see SetCRCursor), so the wrapper is taken from FCursor.
            if (!(FCursor == null)) {
                _result = FCursor;
            } else {
                _result = base.GetCRCursor();
            }
            
            return _result;
        }
        // procedure TCustomUniDataSet.SetCRCursor
        protected internal override void SetCRCursor(TCRCursor Value)
        {
            // Setting the same cursor again (by object.Equals) does nothing, so it is not freed
            // and re-referenced.
            if (!object.Equals(Value, FCursor))
            {
                // The old cursor is released before the new one is stored and referenced, so each
                // stored cursor carries one AddRef.
                if (!(FCursor == null)) FCursor.Free();
                FCursor = Value;
                if (!(FCursor == null)) FCursor.AddRef();
                // The base receives GetNativeCursor() of a TUniCursor while FCursor keeps the
                // wrapper. Other cursors, and null, pass to the base unchanged.
                if (Value is TUniCursor) {
                    base.SetCRCursor((Value as TUniCursor).GetNativeCursor());
                } else {
                    base.SetCRCursor(Value);
                }
            }
        }
        // function TCustomUniDataSet.CanGetProvider
        protected internal bool CanGetProvider()
        {
            bool _result = default;
            // Short-circuits to false with no connection, so the cast and the provider query run
            // only when a connection exists.
            _result = UsedConnection() != null && (UsedConnection() as TUniConnection).CanGetProvider();
            return _result;
        }
        // function TCustomUniDataSet.GetProvider
        protected internal TUniProvider GetProvider()
        {
            TUniProvider _result = default;
            // With no connection, DatabaseError is called with SConnectionNotDefined before the
            // cast and the provider lookup are tried.
            if (UsedConnection() == null) {
                Elrevia.Vcl.Units.Db.DatabaseError(DAConsts.SConnectionNotDefined, null);
            }
            _result = (UsedConnection() as TUniConnection).GetProvider();
            return _result;
        }
        // procedure TCustomUniDataSet.CheckInactive
        protected internal override void CheckInactive()
        {
            // Adds nothing beyond the base check.
            base.CheckInactive();
        }
        // procedure TCustomUniDataSet.SetIRecordSet
        protected internal override void SetIRecordSet(TData Value)
        {
            // The base attaches the new record set first. The provider then applies the specific
            // options with true as the last argument, to both the command and the record set.
            base.SetIRecordSet(Value);
            if (!(FICommand == null)) {
                GetProvider().SetObjectProps(FICommand, FSpecificOptions.Values, true);
            }
            if (!(FIRecordSet == null)) {
                // SetLockFetchAll writes to the record set only when one exists, so a value set
                // earlier is carried over to the record set here.
                FIRecordSet.SetProp(PropLockFetchAll, VariantHelper.op_Implicit(FLockFetchAll));
                GetProvider().SetObjectProps(FIRecordSet, FSpecificOptions.Values, true);
            }
        }
        // procedure TCustomUniDataSet.CreateCommand
        protected internal override void CreateCommand()
        {
            // The command is always a TUniSQL. InternalExecute, OpenCursor, Prepare, SQLAddWhere
            // and SQLSetOrderBy cast FCommand to TUniSQL on that basis.
            SetCommand(new TUniSQL(this));
        }
        // function TCustomUniDataSet.GetDataSetServiceClass
        protected internal override TDataSetService.DataSetServiceFactory GetDataSetServiceClass()
        {
            TDataSetService.DataSetServiceFactory _result = default;
            // Goes through GetProvider, so a connection must already be set.
            _result = GetProvider().GetDataSetServiceClass();
            return _result;
        }
        // procedure TCustomUniDataSet.SetDataSetService
        protected internal override void SetDataSetService(TDataSetService Value)
        {
            // Same pattern as SetIRecordSet: the base stores the service, then the provider
            // applies the specific options to it.
            base.SetDataSetService(Value);
            if (!(FDataSetService == null)) {
                GetProvider().SetObjectProps(FDataSetService, FSpecificOptions.Values, true);
            }
        }
        // function TCustomUniDataSet.CreateOptions
        protected internal override TDADataSetOptions CreateOptions()
        {
            TDADataSetOptions _result = default;
            // Creates a TUniDataSetOptions, which is the type the Options getter casts to.
            _result = new TUniDataSetOptions(this);
            return _result;
        }
        // procedure TCustomUniDataSet.InternalExecute
        protected internal override void InternalExecute()
        {
            (FCommand as TUniSQL).CheckUniMacros();
            // CheckUniMacros runs before the try, so only failures from base.InternalExecute go
            // through Uni.HandleInternalError; a failure in the macro check propagates as raised.
            try {
                base.InternalExecute();
            } catch (Exception E) {
                // The caught exception goes to Uni.HandleInternalError rather than leaving this
                // method unhandled. What that routine does with it is decided there.
                Uni.HandleInternalError(E);
            }
        }
        // procedure TCustomUniDataSet.OpenCursor
        protected internal override void OpenCursor(bool InfoQuery)
        {
            (FCommand as TUniSQL).CheckUniMacros();
            // As in InternalExecute, the macro check sits outside the try and only the base open
            // is routed through the error handler.
            try {
                base.OpenCursor(InfoQuery);
            } catch (Exception E) {
                Uni.HandleInternalError(E);
            }
        }
        // procedure TCustomUniDataSet.CloseCursor
        protected internal override void CloseCursor()
        {
            // Closing has no macro check. Errors from the base close go to the shared handler.
            try {
                base.CloseCursor();
            } catch (Exception E) {
                Uni.HandleInternalError(E);
            }
            // The pinned transaction is dropped only for an unprepared dataset; a prepared one
            // keeps it for its next open. This step runs after a base failure as well, provided
            // the handler returns.
            if (!Prepared) {
                FFixedUsedTransaction = null;
            }
        }
        // function TCustomUniDataSet.NeedComplexUpdateFieldDefList
        protected internal override bool NeedComplexUpdateFieldDefList()
        {
            bool _result = default;
            // Without an obtainable provider the base answer is used, so this works before a
            // connection is assigned.
            if (CanGetProvider()) {
                _result = GetProvider().NeedComplexUpdateFieldDefList();
            } else {
                _result = base.NeedComplexUpdateFieldDefList();
            }
            
            return _result;
        }
        // procedure TCustomUniDataSet.SetTransaction
        protected internal override void SetTransaction(TDATransaction Value)
        {
            // Dataset T was opened under T1 (pinned) on a connection that supports multiple
            // transactions, and T2 is assigned: T disconnects, drops the pin if it is unprepared
            // with no active record set, and the base stores T2. The next BeginConnection then
            // pins T2. If the connection lacks multiple-transaction support, there is no
            // disconnect and T1 stays pinned.
            if (FFixedUsedTransaction != null && !object.Equals(Value, FFixedUsedTransaction) && UsedConnection() != null && (UsedConnection() as TUniConnection).IsMultipleTransactionsSupported()) {
                Disconnect(true);
                if (!Prepared) {
                    if (FIRecordSet == null || !FIRecordSet.Active) FFixedUsedTransaction = null;
                }
            }
            base.SetTransaction(Value);
        }
        // function TCustomUniDataSet.UsedTransaction
        protected internal override TDATransaction UsedTransaction()
        {
            TDATransaction _result = default;
            // A pinned transaction takes precedence over whatever the base would choose.
            if (FFixedUsedTransaction != null) {
                _result = FFixedUsedTransaction;
            } else {
                _result = base.UsedTransaction();
            }
            
            return _result;
        }
        // procedure TCustomUniDataSet.BeginConnection
        protected internal override void BeginConnection([DefaultParameterValueAttribute(true)] bool NoConnectCheck)
        {
            // The base connects first, so a provider can be found. Specific options are pushed,
            // with false as the last argument, only if modified since the last push. The flag is
            // then cleared so later connections skip this step.
            base.BeginConnection(NoConnectCheck);
            if (FSpecificOptions.IsModified) {
                GetProvider().SetObjectProps(FIRecordSet, FSpecificOptions.Values, false);
                GetProvider().SetObjectProps(FDataSetService, FSpecificOptions.Values, false);
                FSpecificOptions.IsModified = false;
            }
            // Only the first connection pins a transaction. A transaction that is not a
            // TUniTransaction casts to null, so nothing is pinned and the base choice stays in
            // effect.
            if (FFixedUsedTransaction == null) {
                FFixedUsedTransaction = UsedTransaction() as TUniTransaction;
            }
        }
        // procedure TCustomUniDataSet.EndConnection
        protected internal override void EndConnection()
        {
            base.EndConnection();
            // After the base ends the connection, the pin is cleared only for an unprepared
            // dataset whose record set is missing or inactive. An open or prepared dataset keeps
            // its transaction.
            if (!Prepared) {
                if (FIRecordSet == null || !FIRecordSet.Active) FFixedUsedTransaction = null;
            }
        }
        // function TCustomUniDataSet.UsedConnection
        protected internal override TCustomDAConnection UsedConnection()
        {
            TCustomDAConnection _result = default;
            // Defers entirely to the base. The Uni methods cast the result to TUniConnection where
            // they need it.
            _result = base.UsedConnection();
            return _result;
        }
        // function TCustomUniDataSet.GetPSTransaction
        protected internal TDATransaction GetPSTransaction()
        {
            TDATransaction _result = default;
            TUniConnection FConnection = UsedConnection() as TUniConnection;
            // Starts from the update transaction in use. If that is the connection's internal
            // transaction, the connection's DefaultTransaction is returned instead.
            // PSInTransaction and PSStartTransaction both use this, so they act on the same
            // transaction.
            _result = UsedUpdateTransaction();
            if (_result == FConnection.FInternalTransaction) _result = FConnection.DefaultTransaction;
            return _result;
        }
        // function TCustomUniDataSet.PSInTransaction
        protected internal override bool PSInTransaction()
        {
            bool _result = default;
            // Reports the Active state of the transaction chosen by GetPSTransaction.
            _result = GetPSTransaction().Active;
            return _result;
        }
        // procedure TCustomUniDataSet.PSStartTransaction
        protected internal override void PSStartTransaction()
        {
            // Starts the transaction chosen by GetPSTransaction.
            GetPSTransaction().StartTransaction();
        }
        // function TCustomUniDataSet.GetDataTypesMap
        protected internal override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
        {
            TDataTypesMap.DataTypesMapFactory _result = default;
            // Needs a provider, so it follows the same connection requirement as GetProvider.
            _result = GetProvider().GetDataTypesMap();
            return _result;
        }
        // function TCustomUniDataSet.GetFieldClass
        protected internal override TField.FieldClass GetFieldClass(TFieldType FieldType)
        {
            TField.FieldClass _result = default;
            // Cursor-typed fields get the TDACursorField class; every other type is resolved by
            // the base.
            if (FieldType == TFieldType.ftCursor) {
                _result = TDACursorField.DACursorFieldClassInfo.Instance;
            } else {
                _result = base.GetFieldClass(FieldType);
            }
            return _result;
        }
        // function TCustomUniDataSet.SQLGetFrom
        protected internal override string SQLGetFrom(string SQLText)
        {
            string _result = default;
            // All SQL-text helpers follow this split: the provider's parser class when a provider
            // can be obtained, otherwise the generic TSQLParser class, so text editing works
            // without a connection.
            if (CanGetProvider()) {
                _result = DBAccess._GetFrom(SQLText, GetProvider().GetParserClass(), false);
            } else {
                _result = DBAccess._GetFrom(SQLText, TSQLParser.SqlParserClass.Instance, false);
            }
            return _result;
        }
        // function TCustomUniDataSet.SQLAddWhere
        protected internal override string SQLAddWhere(string SQLText, string Condition)
        {
            string _result = default;
            if (CanGetProvider()) {
                // When FEnableUniSQL is set on the command, macros in Condition are expanded
                // before it is inserted. Only the condition is expanded, not SQLText, and only in
                // the provider branch.
                if ((FCommand as TUniSQL).FEnableUniSQL && UsedConnection() != null) (UsedConnection() as TUniConnection).ExpandMacros(ref Condition);
                _result = DBAccess._AddWhere(SQLText, Condition, GetProvider().GetParserClass(), false);
            } else {
                _result = DBAccess._AddWhere(SQLText, Condition, TSQLParser.SqlParserClass.Instance, false);
            }
            return _result;
        }
        // function TCustomUniDataSet.SQLDeleteWhere
        protected internal override string SQLDeleteWhere(string SQLText)
        {
            string _result = default;
            if (CanGetProvider()) {
                // A WHERE clause is deleted by setting it to an empty condition.
                _result = DBAccess._SetWhere(SQLText, "", GetProvider().GetParserClass(), true);
            } else {
                _result = DBAccess._SetWhere(SQLText, "", TSQLParser.SqlParserClass.Instance, true);
            }
            return _result;
        }
        // function TCustomUniDataSet.SQLGetWhere
        protected internal override string SQLGetWhere(string SQLText)
        {
            string _result = default;
            if (CanGetProvider()) {
                // Reads the WHERE clause with the same parser choice as the other helpers.
                _result = DBAccess._GetWhere(SQLText, GetProvider().GetParserClass(), false);
            } else {
                _result = DBAccess._GetWhere(SQLText, TSQLParser.SqlParserClass.Instance, false);
            }
            return _result;
        }
        // function TCustomUniDataSet.SQLSetOrderBy
        protected internal override string SQLSetOrderBy(string SQLText, string Fields)
        {
            string _result = default;
            if (CanGetProvider()) {
                // Macros in the ORDER BY field list are expanded under the same conditions as the
                // WHERE condition in SQLAddWhere.
                if ((FCommand as TUniSQL).FEnableUniSQL && UsedConnection() != null) (UsedConnection() as TUniConnection).ExpandMacros(ref Fields);
                _result = DBAccess._SetOrderBy(SQLText, Fields, GetProvider().GetParserClass());
            } else {
                _result = DBAccess._SetOrderBy(SQLText, Fields, TSQLParser.SqlParserClass.Instance);
            }
            return _result;
        }
        // function TCustomUniDataSet.SQLGetOrderBy
        protected internal override string SQLGetOrderBy(string SQLText)
        {
            string _result = default;
            if (CanGetProvider()) {
                // Reads ORDER BY with the same parser choice as the other helpers.
                _result = DBAccess._GetOrderBy(SQLText, GetProvider().GetParserClass());
            } else {
                _result = DBAccess._GetOrderBy(SQLText, TSQLParser.SqlParserClass.Instance);
            }
            return _result;
        }
        // procedure TCustomUniDataSet.SetLockFetchAll
        protected internal void SetLockFetchAll(bool Value)
        {
            // Does nothing if the value is unchanged. Otherwise the value is stored even without a
            // record set, and SetIRecordSet passes it on once a record set is attached.
            if (Value != FLockFetchAll)
            {
                FLockFetchAll = Value;
                if (!(FIRecordSet == null)) FIRecordSet.SetProp(PropLockFetchAll, VariantHelper.op_Implicit(Value));
            }
        }
        // function TCustomUniDataSet.GetFetchAll
        protected internal override bool GetFetchAll()
        {
            bool _result = default;
            object val = null;
            // Reads the flag from the record set; with no record set the answer is false whatever
            // was set earlier.
            if (FIRecordSet != null) {
                FIRecordSet.GetProp(PropFetchAll, ref val);
                _result = VariantHelper.op_Implicit(val);
            } else {
                _result = false;
            }
            return _result;
        }
        // procedure TCustomUniDataSet.SetFetchAll
        protected internal override void SetFetchAll(bool Value)
        {
            // LockFetchAll is turned off while the base changes FetchAll and restored in finally,
            // even if the base throws. Example: with LockFetchAll true, it becomes false, the base
            // runs, then it becomes true again. Each change also reaches the record set through
            // SetLockFetchAll.
            bool LockFetchAll = this.LockFetchAll;
            this.LockFetchAll = false;
            try {
                base.SetFetchAll(Value);
            } finally {
                this.LockFetchAll = LockFetchAll;
            }
        }
        // procedure TCustomUniDataSet.QuickOpen
        protected internal override void QuickOpen(ref TQuickOpenInfo Info, [DefaultParameterValueAttribute(false)] bool Refresh)
        {
            // The reverse of SetFetchAll: LockFetchAll is forced on for the duration of the base
            // quick open, and the previous value is restored even on failure.
            bool LockFetchAll = this.LockFetchAll;
            this.LockFetchAll = true;
            try {
                base.QuickOpen(ref Info, Refresh);
            } finally {
                this.LockFetchAll = LockFetchAll;
            }
        }
        // procedure TCustomUniDataSet.Restore
        protected internal override void Restore([In] TQuickOpenInfo Info, [DefaultParameterValueAttribute(true)] bool RestoreActive)
        {
            // Same save, force-on and restore sequence as QuickOpen, around the base Restore.
            bool LockFetchAll = this.LockFetchAll;
            this.LockFetchAll = true;
            try {
                base.Restore(Info, RestoreActive);
            } finally {
                this.LockFetchAll = LockFetchAll;
            }
        }
        // property TCustomUniDataSet.LockFetchAll
        protected internal bool LockFetchAll { get { return FLockFetchAll; } set { SetLockFetchAll(value); } }
        // constructor TCustomUniDataSet.Create
        public TCustomUniDataSet(Component AOwner) : base(AOwner)
        {
            // GetProvider is passed as a delegate rather than called. No connection exists yet
            // during construction, and calling it now would hit the no-connection error.
            FSpecificOptions = new TUniDataSetSpecificOptions(this, GetProvider);
        }
        // function TCustomUniDataSet.FindParam
        public TUniParam FindParam([In] string Value)
        {
            TUniParam _result = default;
            // Looks the name up in the typed Params collection, so the result is a TUniParam.
            _result = Params.FindParam(Value);
            return _result;
        }
        // function TCustomUniDataSet.ParamByName
        public TUniParam ParamByName([In] string Value)
        {
            TUniParam _result = default;
            // Same delegation as FindParam, through ParamByName of the typed collection.
            _result = Params.ParamByName(Value);
            return _result;
        }
        // procedure TCustomUniDataSet.Prepare
        public override void Prepare()
        {
            (FCommand as TUniSQL).CheckUniMacros();
            // As with OpenCursor, the macro check is outside the try; only base.Prepare failures
            // are routed to the handler.
            try {
                base.Prepare();
            } catch (Exception E) {
                Uni.HandleInternalError(E);
            }
        }
        // procedure TCustomUniDataSet.UnPrepare
        public override void UnPrepare()
        {
            // Has no macro check. Failures from the base unprepare go to the shared handler.
            try {
                base.UnPrepare();
            } catch (Exception E) {
                Uni.HandleInternalError(E);
            }
        }
        // procedure TCustomUniDataSet.CreateProcCall
        public void CreateProcCall([In]string Name)
        {
            // Delegates with fixed arguments true and false.
            InternalCreateProcCall(Name, true, false);
        }
        // function TCustomUniDataSet.OpenNext
        public bool OpenNext()
        {
            bool _result = default;
            // Returns whatever DoOpenNext reports.
            _result = DoOpenNext();
            return _result;
        }
        // procedure TCustomUniDataSet.RefreshQuick
        public void RefreshQuick([In]bool CheckDeleted)
        {
            // Passes CheckDeleted straight through to InternalRefreshQuick.
            InternalRefreshQuick(CheckDeleted);
        }
        #endregion


        #region Property Accessors
        // property TCustomUniDataSet.Connection
        [Browsable(false)]
        public new TUniConnection Connection { get { return GetConnection(); } set { SetConnection(value); } }

        // property TCustomUniDataSet.Transaction
        public new TUniTransaction Transaction { get { return GetUniTransaction(); } set { SetUniTransaction(value); } }
        /// <summary>
        /// Defers to IsTransactionStored.
        /// </summary>
        public bool stored_Transaction()
        { return IsTransactionStored(); }

        // property TCustomUniDataSet.UpdateTransaction
        [Browsable(false)]
        public new TUniTransaction UpdateTransaction { get { return GetUpdateTransaction(); } set { SetUpdateTransaction(value); } }

        // property TCustomUniDataSet.Params
        public new TUniParams Params { get { return GetParams(); } set { SetParams(value); } }
        /// <summary>
        /// Params always answers false here, unlike Transaction, which defers to
        /// IsTransactionStored.
        /// </summary>
        public bool stored_Params()
        { return false; }

        // property TCustomUniDataSet.Options
        [Browsable(false)]
        public new TUniDataSetOptions Options { get { return GetOptions(); } set { SetOptions(value); } }

        // property TCustomUniDataSet.SpecificOptions
        [Browsable(false)]
        public TSpecificOptionsList SpecificOptions { get { return GetSpecificOptions(); } set { SetSpecificOptions(value); } }

        // property TCustomUniDataSet.UpdateObject
        [Browsable(false)]
        public new TUniUpdateSQL UpdateObject { get { return GetUpdateObject(); } set { SetUpdateObject(value); } }

        // property TCustomUniDataSet.LastInsertId
        [Browsable(false)]
        public long LastInsertId { get { return FLastInsertId; } }

        // property TCustomUniDataSet.KeyFields
        [Browsable(false)]
        public new string KeyFields { get { return base.KeyFields; } [param: In]set { base.KeyFields = value; } }

        // property TCustomUniDataSet.LockMode
        [Browsable(false)]
        public new TLockMode LockMode { get { return base.LockMode; } set { base.LockMode = value; } }

        // property TCustomUniDataSet.DMLRefresh
        [Browsable(false)]
        public new bool DMLRefresh { get { return base.DMLRefresh; } set { base.DMLRefresh = value; } }

        // property TCustomUniDataSet.Cursor
        [Browsable(false)]
        public new TCRCursor Cursor { get { return base.Cursor; } set { base.Cursor = value; } }

        #endregion

        #region TCustomUniDataSet.Initialization
        /// <summary>
        /// RunClassConstructor runs Uni's type initializer, at most once, before this type is first
        /// used, so any state it sets up is ready for methods such as HandleInternalError.
        /// </summary>
        static TCustomUniDataSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Uni).TypeHandle);
        }
        #endregion

        #region TCustomUniDataSet_ClassRef
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class UniDataSetFactory : TCustomDADataSet.CustomDataSetFactory
        {
            /// <summary>
            /// Shared factory instance, created once in the static constructor below.
            /// </summary>
            public static UniDataSetFactory ClassParent2;
            static UniDataSetFactory()
            {
                // The instance is created before the dataset type initializer is forced to run.
                ClassParent2 = new TCustomUniDataSet.UniDataSetFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomUniDataSet).TypeHandle);
            }
            public UniDataSetFactory()
            {
                // Records the type this factory builds and links it to the base dataset factory's
                // Instance as its parent.
                FInstanceTypeHandle = typeof(TCustomUniDataSet).TypeHandle;
                FClassParent = TCustomDADataSet.CustomDataSetFactory.Instance;
            }
            public override object CreateInstance(Component AOwner)
            {
                // Builds a new dataset with the given owner.
                return new TCustomUniDataSet(AOwner);
            }
        };
        #endregion TCustomUniDataSet_ClassRef

    }
    [TUnitNameAttribute("Devart.UniDac.Uni")]
    public partial class TUniDataSetOptions : TDADataSetOptions
    {
        // constructor TUniDataSetOptions.Create
        public TUniDataSetOptions(TCustomDADataSet Owner) : base(Owner)
        {
            // Set after the base constructor runs, so it replaces the base default for this
            // options type.
            SetFieldsReadOnly = true;
        }
        #region Property Accessors
        // property TUniDataSetOptions.FullRefresh
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool FullRefresh { get { return base.FullRefresh; } set { base.FullRefresh = value; } }

        // property TUniDataSetOptions.TrimFixedChar
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool TrimFixedChar { get { return base.TrimFixedChar; } set { base.TrimFixedChar = value; } }

        // property TUniDataSetOptions.TrimVarChar
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool TrimVarChar { get { return base.TrimVarChar; } set { base.TrimVarChar = value; } }

        // property TUniDataSetOptions.SetEmptyStrToNull
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool SetEmptyStrToNull { get { return base.SetEmptyStrToNull; } set { base.SetEmptyStrToNull = value; } }

        // property TUniDataSetOptions.PrepareUpdateSQL
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool PrepareUpdateSQL { get { return base.PrepareUpdateSQL; } set { base.PrepareUpdateSQL = value; } }

        // property TUniDataSetOptions.SetFieldsReadOnly
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool SetFieldsReadOnly { get { return base.SetFieldsReadOnly; } set { base.SetFieldsReadOnly = value; } }

        // property TUniDataSetOptions.RequiredFields
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool RequiredFields { get { return base.RequiredFields; } set { base.RequiredFields = value; } }

        // property TUniDataSetOptions.StrictUpdate
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool StrictUpdate { get { return base.StrictUpdate; } set { base.StrictUpdate = value; } }

        // property TUniDataSetOptions.NumberRange
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool NumberRange { get { return base.NumberRange; } set { base.NumberRange = value; } }

        // property TUniDataSetOptions.QueryRecCount
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool QueryRecCount { get { return base.QueryRecCount; } set { base.QueryRecCount = value; } }

        // property TUniDataSetOptions.AutoPrepare
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool AutoPrepare { get { return base.AutoPrepare; } set { base.AutoPrepare = value; } }

        // property TUniDataSetOptions.ReturnParams
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool ReturnParams { get { return base.ReturnParams; } set { base.ReturnParams = value; } }

        // property TUniDataSetOptions.LongStrings
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool LongStrings { get { return base.LongStrings; } set { base.LongStrings = value; } }

        // property TUniDataSetOptions.FlatBuffers
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool FlatBuffers { get { return base.FlatBuffers; } [param: In]set { base.FlatBuffers = value; } }

        // property TUniDataSetOptions.RemoveOnRefresh
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool RemoveOnRefresh { get { return base.RemoveOnRefresh; } set { base.RemoveOnRefresh = value; } }

        // property TUniDataSetOptions.QuoteNames
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool QuoteNames { get { return base.QuoteNames; } set { base.QuoteNames = value; } }

        // property TUniDataSetOptions.DetailDelay
        [DefaultValue(0)]
        [Browsable(true)]
        public new int DetailDelay { get { return base.DetailDelay; } set { base.DetailDelay = value; } }

        // property TUniDataSetOptions.LocalMasterDetail
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool LocalMasterDetail { get { return base.LocalMasterDetail; } set { base.LocalMasterDetail = value; } }

        // property TUniDataSetOptions.CacheCalcFields
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool CacheCalcFields { get { return base.CacheCalcFields; } set { base.CacheCalcFields = value; } }

        // property TUniDataSetOptions.FieldsOrigin
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool FieldsOrigin { get { return base.FieldsOrigin; } set { base.FieldsOrigin = value; } }

        // property TUniDataSetOptions.DefaultValues
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool DefaultValues { get { return base.DefaultValues; } set { base.DefaultValues = value; } }

        // property TUniDataSetOptions.UpdateBatchSize
        [DefaultValue(1)]
        [Browsable(true)]
        public new int UpdateBatchSize { get { return base.UpdateBatchSize; } set { base.UpdateBatchSize = value; } }

        // property TUniDataSetOptions.UpdateAllFields
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool UpdateAllFields { get { return base.UpdateAllFields; } set { base.UpdateAllFields = value; } }

        // property TUniDataSetOptions.EnableBCD
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool EnableBCD { get { return base.EnableBCD; } set { base.EnableBCD = value; } }

        // property TUniDataSetOptions.EnableFMTBCD
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool EnableFMTBCD { get { return base.EnableFMTBCD; } set { base.EnableFMTBCD = value; } }
        #endregion

        #region TUniDataSetOptions.Initialization
        /// <summary>
        /// Runs Uni's type initializer before this options type is first used, as TCustomUniDataSet
        /// does.
        /// </summary>
        static TUniDataSetOptions()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Uni).TypeHandle);
        }
        #endregion

        #region TUniDataSetOptions_ClassRef
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class UniDataSetOptionsFactory : TDADataSetOptions.DataSetOptionsClass
        {
            /// <summary>
            /// Single shared factory, created in the static constructor below.
            /// </summary>
            public static UniDataSetOptionsFactory Instance;
            static UniDataSetOptionsFactory()
            {
                // Created before the options type initializer is forced to run.
                Instance = new TUniDataSetOptions.UniDataSetOptionsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TUniDataSetOptions).TypeHandle);
            }
            public UniDataSetOptionsFactory()
            {
                FInstanceTypeHandle = typeof(TUniDataSetOptions).TypeHandle;
                // Chains this factory to the base options factory's ClassInstance as its parent.
                FClassParent = TDADataSetOptions.DataSetOptionsClass.ClassInstance;
            }
            public override object CreateInstance(TCustomDADataSet Owner)
            {
                // Creates options tied to the given dataset owner.
                return new TUniDataSetOptions(Owner);
            }
        };
        #endregion TUniDataSetOptions_ClassRef

    }
}
