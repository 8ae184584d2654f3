/*
 * Provides a dataset component bound to one table. When its SQL text is empty it builds the
 * statement itself from TableName and OrderFields, using the SQL generator of the dataset service.
 * Every open, prepare or execute path calls PrepareSQL first, inside a
 * BeginConnection/EndConnection pair whose end runs even on failure. Changing the table name or
 * order fields clears the SQL text (except while the component is loading) and resets
 * FSQLIsPrepared, so the next PrepareSQL regenerates it. Provider hooks can set the table name and
 * add a WHERE clause built from parameter names. A nested factory creates instances for a given
 * owner.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.UniDac
{
    [TUnitName("Devart.UniDac.Uni")]
    public partial class TUniTable: TCustomUniDataSet
    {
        /// <summary>
        /// Static constructor: makes sure the static initializer of the Uni unit class has run
        /// before TUniTable is first used, so anything that class sets up is in place first.
        /// </summary>
        static TUniTable()
        {
            // RunClassConstructor runs a type's static constructor at most once, so this call does
            // nothing if the Uni class is already initialized.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
        }
        
        /// <summary>
        /// Backing setter for TableName. It stores the trimmed name and invalidates generated SQL
        /// so that PrepareSQL rebuilds the statement for the new table on its next call.
        /// </summary>
        internal void SetTableName([In] string Value)
        {
            
            // Null and empty count as equal here, so replacing null with "" changes nothing. The
            // untrimmed input is compared with the stored trimmed name: with "Emp" stored, setting
            // " Emp " counts as a change, clears SQL and stores "Emp" again.
            if (((Value ?? "") != (FTableName ?? ""))) {
                // While the component is loading, the SQL text is left as it is. Outside loading
                // it is emptied, because PrepareSQL only generates SQL when the list has no lines.
                if ((TComponentHelper.get_ComponentState(this) & (TComponentStateEnum.csLoading)) == 0) {
                    SQL.Clear();
                }
                FTableName = Elrevia.Vcl.Units.SysUtils.Trim(Value);
                // Marks the SQL as no longer generated by PrepareSQL. SetDataSetService reads this
                // flag when deciding whether to discard SQL.
                FSQLIsPrepared = false;
            }
        }
        
        /// <summary>
        /// Backing setter for OrderFields. Like SetTableName it invalidates the generated SQL, but
        /// it stores the value untrimmed and, if the dataset was active, calls Open afterwards so
        /// the data is read with the new ordering.
        /// </summary>
        internal void SetOrderFields([In] string Value)
        {
            
            if (((Value ?? "") != (FOrderFields ?? ""))) 
            {
                // Active is read before any state changes, so the reopen decision reflects the
                // state at the time of the call.
                bool isactive = Active;       
                FOrderFields = Value;
                FSQLIsPrepared = false;
                // Emptying SQL outside loading lets the next PrepareSQL pass the new OrderFields
                // to GenerateTableSQL. During loading the text stays as it is.
                if ((TComponentHelper.get_ComponentState(this) & (TComponentStateEnum.csLoading)) == 0) {
                    SQL.Clear();
                }
                // Open goes through OpenCursor, which calls PrepareSQL. Because SQL was just
                // emptied, the statement is regenerated with the new order before any data is
                // fetched.
                if (isactive) {
                    Open();
                }
            }
        }
        
        /// <summary>
        /// Returns the table name in upper case, using the ANSI-aware conversion from SysUtils; for
        /// example "emp" becomes "EMP". An empty TableName yields an empty result.
        /// </summary>
        protected internal override string PSGetTableName()
        {
            return Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(TableName);
        }
        
        /// <summary>
        /// Reshapes the statement when the incoming parameter list has a different count from the
        /// current Params. The SQL is rebuilt from the table name, and then one equality condition
        /// per incoming parameter is added. When the counts match, the SQL is left untouched and
        /// only the base handling runs.
        /// </summary>
        protected internal override void PSSetParams(TParams AParams)
        {
            int I = 0;
            string S = "";

            if (Params.Count != AParams.Count) {
                // Emptying the text leaves SQL with no lines, so the PrepareSQL call below takes
                // its generating branch instead of keeping the old statement with its old
                // conditions.
                SQL.Text = "";
                for (I = 0; I <= AParams.Count - 1; I++)
                {
                    // The separator goes only between conditions, never before the first one.
                    if ((S != "")) 
                    {
                        S = (S + " AND ");
                    }
                    // Each parameter adds a condition comparing the column of the same name with a
                    // bind parameter. For parameters ID and DEPT the result is "ID = :ID AND DEPT
                    // = :DEPT".
                    S = S + AParams[I].Name + " = :" + AParams[I].Name;
                }
                // Regenerates the base statement from TableName and OrderFields. It raises a
                // database error if TableName is empty, and it sets FSQLIsPrepared.
                PrepareSQL();
                // With an empty incoming list the string stays empty: no WHERE clause is added,
                // but the statement was still regenerated above.
                if ((S != "")) {
                    AddWhere(S);
                }
            }
            // Runs after the SQL has been adjusted, so the base handling sees the statement that
            // contains the new conditions.
            base.PSSetParams(AParams);
        }
        
        /// <summary>
        /// Treats the provider's command text as a table name. Null or empty text is ignored;
        /// otherwise it goes through the TableName setter, which trims it and clears SQL outside
        /// loading.
        /// </summary>
        protected internal override void PSSetCommandText([In] string CommandText)
        {
            if (!string.IsNullOrEmpty(CommandText)) {
                TableName = CommandText;
            }
        }
        
        /// <summary>
        /// After the base class installs the new service, SQL that PrepareSQL generated earlier is
        /// discarded, so the next PrepareSQL rebuilds it with the new service's generator. SQL that
        /// did not come from PrepareSQL (FSQLIsPrepared false) is kept.
        /// </summary>
        protected internal override void SetDataSetService(Devart.Dac.TDataSetService Value)
        {
            base.SetDataSetService(Value);
            if ((FDataSetService != null) & FSQLIsPrepared) {
                SQL.Clear();
            }
        }
        
        /// <summary>
        /// Opening first makes sure the SQL text exists, because the base cursor needs a statement.
        /// The connection bracket encloses both steps, so EndConnection runs even if PrepareSQL
        /// raises for a missing table name.
        /// </summary>
        protected internal override void OpenCursor(bool InfoQuery)
        {
            BeginConnection(true);
            try {
                // Must precede base.OpenCursor; without it, a table set only by TableName would
                // reach the base class with empty SQL.
                PrepareSQL();
                base.OpenCursor(InfoQuery);
            }
            finally {
                EndConnection();
            }
        }
        
        /// <summary>
        /// Copies base state, then the table-specific state, into another TUniTable. The name
        /// fields are written directly rather than through the setters, so the destination's SQL
        /// just copied is not cleared and an active destination is not reopened.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            base.AssignTo(Dest);
            if (Dest is TUniTable) {
                (Dest as TUniTable).SQL.Text = SQL.Text;
                (Dest as TUniTable).FTableName = TableName;
                (Dest as TUniTable).FOrderFields = OrderFields;
            }
        }
        
        /// <summary>
        /// SQL check used by the base class. It generates SQL from TableName when the list is
        /// empty, so a table without explicit SQL passes, and it raises if no table name is set.
        /// </summary>
        protected internal override void CheckSQL()
        {
            PrepareSQL();
        }
        
        /// <summary>
        /// When no SQL exists yet, the filter text is only stored in FFilterSQL and the base setter
        /// is not run. When SQL exists, the base class handles it.
        /// </summary>
        protected internal override void SetFilterSQL([In] string Value)
        {
            if ((SQL.Count == 0)) {
                FFilterSQL = Value;
            }
            else {
                base.SetFilterSQL(Value);
            }
        }
        
        /// <summary>
        /// Returns the base class result unchanged.
        /// </summary>
        protected internal override string GetFinalSQL()
        {
            return base.GetFinalSQL();
        }
        
        /// <summary>
        /// The constructor switches the lock mode to optimistic once the base component is built;
        /// later assignments to LockMode replace it.
        /// </summary>
        public TUniTable(Component Owner) : 
                base(Owner)
        {
            LockMode = Devart.Dac.TLockMode.lmOptimistic;
        }
        
        /// <summary>
        /// Central SQL builder. It acts only when the SQL list is empty, so SQL that was set
        /// explicitly or generated earlier is kept until one of the setters or SetDataSetService
        /// clears it. Repeated calls are therefore cheap.
        /// </summary>
        public void PrepareSQL()
        {
            if ((SQL.Count == 0)) {
                // Null or empty TableName makes DatabaseError raise with the
                // table-name-not-defined resource message, so no statement is generated and
                // FSQLIsPrepared keeps its old value.
                if (string.IsNullOrEmpty(TableName)) {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:STableNameNotDefined"), null);
                }
                // Makes sure a dataset service exists before its SQLGenerator is used on the next
                // line.
                CheckDataSetService();
                // The generator receives OrderFields as stored, untrimmed and possibly empty. The
                // text it returns replaces the whole SQL list.
                SQL.Text = FDataSetService.SQLGenerator.GenerateTableSQL(TableName, OrderFields);
                // Records that the current SQL was generated here rather than set by hand;
                // SetDataSetService relies on this to know it may drop the text.
                FSQLIsPrepared = true;
            }
        }
        
        /// <summary>
        /// Same bracket as OpenCursor: the SQL is generated before base preparation needs it, and
        /// EndConnection runs even if either step throws.
        /// </summary>
        public override void Prepare()
        {
            BeginConnection(true);
            try {
                PrepareSQL();
                base.Prepare();
            }
            finally {
                EndConnection();
            }
        }
        
        /// <summary>
        /// Execution follows the same order: connection, SQL generation, base Execute, then
        /// EndConnection in all cases.
        /// </summary>
        public override void Execute()
        {
            BeginConnection(true);
            try {
                PrepareSQL();
                base.Execute();
            }
            finally {
                EndConnection();
            }
        }
        
        /// <summary>
        /// Reading returns the stored, already trimmed name. Writing goes through SetTableName,
        /// with its null-equals-empty check and SQL reset.
        /// </summary>
        [BrowsableAttribute(true)]
        public string TableName
        {
            get
            {
                return FTableName;
            }
            [param: In]
            set
            {
                SetTableName(value);
            }
        }
        
        /// <summary>
        /// Writing goes through SetOrderFields, which can reopen an active dataset; assigning an
        /// equal value does nothing.
        /// </summary>
        [BrowsableAttribute(true)]
        public string OrderFields
        {
            get
            {
                return FOrderFields;
            }
            [param: In]
            set
            {
                SetOrderFields(value);
            }
        }
        
        /// <summary>
        /// From here on, most properties only forward to the base class with no extra logic. The
        /// attributes make them visible at design time and state their default values.
        /// </summary>
        [BrowsableAttribute(true)]
        public string MasterFields
        {
            get
            {
                return base.MasterFields;
            }
            set
            {
                base.MasterFields = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public string DetailFields
        {
            get
            {
                return base.DetailFields;
            }
            set
            {
                base.DetailFields = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TDataSource MasterSource
        {
            get
            {
                return base.MasterSource;
            }
            set
            {
                base.MasterSource = value;
            }
        }
        
        /// <summary>
        /// Forwards to the base ReadOnly; no table-specific check is added.
        /// </summary>
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public string KeyFields
        {
            get
            {
                return base.KeyFields;
            }
            [param: In]
            set
            {
                base.KeyFields = value;
            }
        }
        
        /// <summary>
        /// Connection and the transaction members below forward to the base class; the table adds
        /// no rules of its own.
        /// </summary>
        [BrowsableAttribute(true)]
        public TUniConnection Connection
        {
            get
            {
                return base.Connection;
            }
            set
            {
                base.Connection = value;
            }
        }
        
        /// <summary>
        /// Transaction is exposed as a pair of accessor methods rather than a property; both
        /// forward directly to the base Transaction.
        /// </summary>
        [SpecialName]
        public TUniTransaction get_Transaction()
        {
            return base.Transaction;
        }
        
        [SpecialName]
        public void set_Transaction(TUniTransaction Value)
        {
            base.Transaction = Value;
        }
        
        /// <summary>
        /// Returns the base class's answer unchanged.
        /// </summary>
        public bool stored_Transaction()
        {
            return base.stored_Transaction();
        }
        
        /// <summary>
        /// Forwards to the base UpdateTransaction with no extra logic.
        /// </summary>
        [BrowsableAttribute(true)]
        public TUniTransaction UpdateTransaction
        {
            get
            {
                return base.UpdateTransaction;
            }
            set
            {
                base.UpdateTransaction = value;
            }
        }
        
        /// <summary>
        /// Writing this property goes through the base setter. The overridden SetFilterSQL above
        /// decides whether the value is only stored or passed on to the base handling.
        /// </summary>
        [BrowsableAttribute(true)]
        public string FilterSQL
        {
            get
            {
                return base.FilterSQL;
            }
            [param: In]
            set
            {
                base.FilterSQL = value;
            }
        }
        
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public bool DMLRefresh
        {
            get
            {
                return base.DMLRefresh;
            }
            set
            {
                base.DMLRefresh = value;
            }
        }
        
        [DefaultValue((short)0), BrowsableAttribute(true)]
        public bool Debug
        {
            get
            {
                return base.Debug;
            }
            set
            {
                base.Debug = value;
            }
        }
        
        /// <summary>
        /// Params uses the same accessor-method pattern as Transaction. The count of these
        /// parameters is what PSSetParams compares with the incoming list.
        /// </summary>
        [SpecialName]
        public TUniParams get_Params()
        {
            return base.Params;
        }
        
        [SpecialName]
        public void set_Params(TUniParams Value)
        {
            base.Params = Value;
        }
        
        /// <summary>
        /// Returns the base class's answer unchanged.
        /// </summary>
        public bool stored_Params()
        {
            return base.stored_Params();
        }
        
        /// <summary>
        /// Forwards the fetch size to the base class; no range check is added here.
        /// </summary>
        [DefaultValue(25), BrowsableAttribute(true)]
        public int FetchRows
        {
            get
            {
                return base.FetchRows;
            }
            set
            {
                base.FetchRows = value;
            }
        }
        
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public bool UniDirectional
        {
            get
            {
                return base.UniDirectional;
            }
            set
            {
                base.UniDirectional = value;
            }
        }
        
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public bool CachedUpdates
        {
            get
            {
                return base.CachedUpdates;
            }
            set
            {
                base.CachedUpdates = value;
            }
        }
        
        /// <summary>
        /// The constructor assigns this property, so a new table starts with optimistic locking
        /// whatever the base class default is.
        /// </summary>
        [BrowsableAttribute(true), DefaultValue((short)2)]
        public Devart.Dac.TLockMode LockMode
        {
            get
            {
                return base.LockMode;
            }
            set
            {
                base.LockMode = value;
            }
        }
        
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public Devart.Dac.TRefreshOptions RefreshOptions
        {
            get
            {
                return base.RefreshOptions;
            }
            set
            {
                base.RefreshOptions = value;
            }
        }
        
        /// <summary>
        /// Synchronized on an instance method makes the runtime lock the object for the whole call.
        /// As a result only one thread at a time runs any synchronized member of the same
        /// TUniTable. Every handler accessor below uses this attribute.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public Devart.Dac.TUpdateErrorEvent get_OnUpdateError()
        {
            return base.get_OnUpdateError();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnUpdateError(Devart.Dac.TUpdateErrorEvent Value)
        {
            base.set_OnUpdateError(Value);
        }
        
        /// <summary>
        /// The event's add and remove accessors are also synchronized and forward the handler to
        /// the matching base event, so subscribing here and subscribing on the base object have the
        /// same effect.
        /// </summary>
        public event Devart.Dac.TUpdateErrorEvent OnUpdateError
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnUpdateError += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnUpdateError -= value;
            }
        }
        
        /// <summary>
        /// Same synchronized forwarding for the update-record handler: the getter and setter pass
        /// straight through to the base methods.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public Devart.Dac.TUpdateRecordEvent get_OnUpdateRecord()
        {
            return base.get_OnUpdateRecord();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnUpdateRecord(Devart.Dac.TUpdateRecordEvent Value)
        {
            base.set_OnUpdateRecord(Value);
        }
        
        public event Devart.Dac.TUpdateRecordEvent OnUpdateRecord
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnUpdateRecord += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnUpdateRecord -= value;
            }
        }
        
        /// <summary>
        /// Forwards to the base UpdateObject with no extra logic.
        /// </summary>
        [BrowsableAttribute(true)]
        public TUniUpdateSQL UpdateObject
        {
            get
            {
                return base.UpdateObject;
            }
            set
            {
                base.UpdateObject = value;
            }
        }
        
        /// <summary>
        /// Setting Active goes straight to the base class; SetOrderFields reads this property to
        /// decide whether to reopen.
        /// </summary>
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public bool Active
        {
            get
            {
                return base.Active;
            }
            set
            {
                base.Active = value;
            }
        }
        
        [BrowsableAttribute(true), DefaultValue((short)(-1))]
        public bool AutoCalcFields
        {
            get
            {
                return base.AutoCalcFields;
            }
            set
            {
                base.AutoCalcFields = value;
            }
        }
        
        /// <summary>
        /// Filtered, Filter and FilterOptions forward to the base class. They are separate from
        /// FilterSQL, which goes through SetFilterSQL.
        /// </summary>
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public bool Filtered
        {
            get
            {
                return base.Filtered;
            }
            set
            {
                base.Filtered = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public string Filter
        {
            get
            {
                return base.Filter;
            }
            [param: In]
            set
            {
                base.Filter = value;
            }
        }
        
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public Elrevia.Vcl.TFilterOptions FilterOptions
        {
            get
            {
                return base.FilterOptions;
            }
            set
            {
                base.FilterOptions = value;
            }
        }
        
        /// <summary>
        /// Forwards to the base index field list; it is separate from OrderFields, which feeds SQL
        /// generation.
        /// </summary>
        [BrowsableAttribute(true)]
        public string IndexFieldNames
        {
            get
            {
                return base.IndexFieldNames;
            }
            set
            {
                base.IndexFieldNames = value;
            }
        }
        
        [BrowsableAttribute(true), DefaultValue((short)0)]
        public bool ObjectView
        {
            get
            {
                return base.ObjectView;
            }
            [param: In]
            set
            {
                base.ObjectView = value;
            }
        }
        
        /// <summary>
        /// The open, close, insert, edit, post, cancel, delete, scroll, refresh and calc-field
        /// handlers all follow one pattern. A synchronized getter and setter forward to the base
        /// methods, and an event with synchronized add and remove forwards to the base event.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeOpen()
        {
            return base.get_BeforeOpen();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeOpen(TDataSetNotifyEvent Value)
        {
            base.set_BeforeOpen(Value);
        }
        
        public event TDataSetNotifyEvent BeforeOpen
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeOpen += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeOpen -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterOpen()
        {
            return base.get_AfterOpen();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterOpen(TDataSetNotifyEvent Value)
        {
            base.set_AfterOpen(Value);
        }
        
        public event TDataSetNotifyEvent AfterOpen
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterOpen += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterOpen -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeClose()
        {
            return base.get_BeforeClose();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeClose(TDataSetNotifyEvent Value)
        {
            base.set_BeforeClose(Value);
        }
        
        public event TDataSetNotifyEvent BeforeClose
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeClose += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeClose -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterClose()
        {
            return base.get_AfterClose();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterClose(TDataSetNotifyEvent Value)
        {
            base.set_AfterClose(Value);
        }
        
        public event TDataSetNotifyEvent AfterClose
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterClose += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterClose -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeInsert()
        {
            return base.get_BeforeInsert();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeInsert(TDataSetNotifyEvent Value)
        {
            base.set_BeforeInsert(Value);
        }
        
        public event TDataSetNotifyEvent BeforeInsert
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeInsert += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeInsert -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterInsert()
        {
            return base.get_AfterInsert();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterInsert(TDataSetNotifyEvent Value)
        {
            base.set_AfterInsert(Value);
        }
        
        public event TDataSetNotifyEvent AfterInsert
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterInsert += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterInsert -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeEdit()
        {
            return base.get_BeforeEdit();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeEdit(TDataSetNotifyEvent Value)
        {
            base.set_BeforeEdit(Value);
        }
        
        public event TDataSetNotifyEvent BeforeEdit
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeEdit += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeEdit -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterEdit()
        {
            return base.get_AfterEdit();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterEdit(TDataSetNotifyEvent Value)
        {
            base.set_AfterEdit(Value);
        }
        
        public event TDataSetNotifyEvent AfterEdit
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterEdit += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterEdit -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforePost()
        {
            return base.get_BeforePost();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforePost(TDataSetNotifyEvent Value)
        {
            base.set_BeforePost(Value);
        }
        
        public event TDataSetNotifyEvent BeforePost
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforePost += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforePost -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterPost()
        {
            return base.get_AfterPost();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterPost(TDataSetNotifyEvent Value)
        {
            base.set_AfterPost(Value);
        }
        
        public event TDataSetNotifyEvent AfterPost
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterPost += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterPost -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeCancel()
        {
            return base.get_BeforeCancel();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeCancel(TDataSetNotifyEvent Value)
        {
            base.set_BeforeCancel(Value);
        }
        
        public event TDataSetNotifyEvent BeforeCancel
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeCancel += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeCancel -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterCancel()
        {
            return base.get_AfterCancel();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterCancel(TDataSetNotifyEvent Value)
        {
            base.set_AfterCancel(Value);
        }
        
        public event TDataSetNotifyEvent AfterCancel
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterCancel += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterCancel -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeDelete()
        {
            return base.get_BeforeDelete();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeDelete(TDataSetNotifyEvent Value)
        {
            base.set_BeforeDelete(Value);
        }
        
        public event TDataSetNotifyEvent BeforeDelete
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeDelete += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeDelete -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterDelete()
        {
            return base.get_AfterDelete();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterDelete(TDataSetNotifyEvent Value)
        {
            base.set_AfterDelete(Value);
        }
        
        public event TDataSetNotifyEvent AfterDelete
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterDelete += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterDelete -= value;
            }
        }
        
        /// <summary>
        /// Scroll handlers use the same forwarding pattern and the same notify delegate as the open
        /// and close handlers.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeScroll()
        {
            return base.get_BeforeScroll();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeScroll(TDataSetNotifyEvent Value)
        {
            base.set_BeforeScroll(Value);
        }
        
        public event TDataSetNotifyEvent BeforeScroll
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeScroll += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeScroll -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterScroll()
        {
            return base.get_AfterScroll();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterScroll(TDataSetNotifyEvent Value)
        {
            base.set_AfterScroll(Value);
        }
        
        public event TDataSetNotifyEvent AfterScroll
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterScroll += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterScroll -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnCalcFields()
        {
            return base.get_OnCalcFields();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnCalcFields(TDataSetNotifyEvent Value)
        {
            base.set_OnCalcFields(Value);
        }
        
        public event TDataSetNotifyEvent OnCalcFields
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnCalcFields += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnCalcFields -= value;
            }
        }
        
        /// <summary>
        /// The delete, edit and post error handlers use the error-event delegate instead of the
        /// notify delegate, but forward in the same way.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnDeleteError()
        {
            return base.get_OnDeleteError();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnDeleteError(TDataSetErrorEvent Value)
        {
            base.set_OnDeleteError(Value);
        }
        
        public event TDataSetErrorEvent OnDeleteError
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDeleteError += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDeleteError -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnEditError()
        {
            return base.get_OnEditError();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnEditError(TDataSetErrorEvent Value)
        {
            base.set_OnEditError(Value);
        }
        
        public event TDataSetErrorEvent OnEditError
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEditError += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEditError -= value;
            }
        }
        
        /// <summary>
        /// The record-filter handler has its own delegate type; the setter marks its value [In] and
        /// forwards it unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TFilterRecordEvent get_OnFilterRecord()
        {
            return base.get_OnFilterRecord();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnFilterRecord([In] TFilterRecordEvent Value)
        {
            base.set_OnFilterRecord(Value);
        }
        
        public event TFilterRecordEvent OnFilterRecord
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnFilterRecord += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnFilterRecord -= value;
            }
        }
        
        /// <summary>
        /// New-record handlers forward to the base class like the other notify events.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnNewRecord()
        {
            return base.get_OnNewRecord();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnNewRecord(TDataSetNotifyEvent Value)
        {
            base.set_OnNewRecord(Value);
        }
        
        public event TDataSetNotifyEvent OnNewRecord
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnNewRecord += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnNewRecord -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnPostError()
        {
            return base.get_OnPostError();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnPostError(TDataSetErrorEvent Value)
        {
            base.set_OnPostError(Value);
        }
        
        public event TDataSetErrorEvent OnPostError
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.OnPostError += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnPostError -= value;
            }
        }
        
        /// <summary>
        /// The refresh handlers are the last of the forwarded events and follow the same
        /// synchronized pattern.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterRefresh()
        {
            return base.get_AfterRefresh();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_AfterRefresh(TDataSetNotifyEvent Value)
        {
            base.set_AfterRefresh(Value);
        }
        
        public event TDataSetNotifyEvent AfterRefresh
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterRefresh += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterRefresh -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeRefresh()
        {
            return base.get_BeforeRefresh();
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_BeforeRefresh(TDataSetNotifyEvent Value)
        {
            base.set_BeforeRefresh(Value);
        }
        
        public event TDataSetNotifyEvent BeforeRefresh
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeRefresh += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeRefresh -= value;
            }
        }
        
        /// <summary>
        /// Read-only: only a getter is defined, returning the base field collection.
        /// </summary>
        [BrowsableAttribute(true)]
        public TFields Fields
        {
            get
            {
                return base.Fields;
            }
        }
        
        /// <summary>
        /// Options and SpecificOptions forward both reading and writing to the base class.
        /// </summary>
        [BrowsableAttribute(true)]
        public TUniDataSetOptions Options
        {
            get
            {
                return base.Options;
            }
            set
            {
                base.Options = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public TSpecificOptionsList SpecificOptions
        {
            get
            {
                return base.SpecificOptions;
            }
            set
            {
                base.SpecificOptions = value;
            }
        }
        
        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class UniTableFactory : TCustomUniDataSet.UniDataSetFactory
        {
            /// <summary>
            /// The single shared factory, created by the static constructor below before any member
            /// of this class is used.
            /// </summary>
            public static UniTableFactory Instance;
            /// <summary>
            /// The factory records the TUniTable type handle and reuses the parent entry that the
            /// dataset factory defines, for the base factory logic to work with.
            /// </summary>
            public UniTableFactory()
            {
                FInstanceTypeHandle = typeof(Devart.UniDac.TUniTable).TypeHandle;
                FClassParent = TCustomUniDataSet.UniDataSetFactory.ClassParent2;
            }
            
            /// <summary>
            /// The Instance is created first; then TUniTable's static constructor is forced, which
            /// in turn initializes the Uni unit class. That way all of them are initialized once
            /// the factory is used.
            /// </summary>
            static UniTableFactory()
            {
                Instance = new Devart.UniDac.TUniTable.UniTableFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniTable).TypeHandle);
            }
            
            /// <summary>
            /// Builds a new TUniTable for the given owner and returns it as object. The constructor
            /// sets optimistic locking, and no table name or SQL is set yet.
            /// </summary>
            public override object CreateInstance(Component Owner)
            {
                object obj = new Devart.UniDac.TUniTable(Owner);
                return obj;
            }
        }
    }
}
