/*
 * Wraps an ADO dataset so that its command text is edited as a list of SQL lines and can be run
 * without opening a result set. The constructor hooks the owned FSQL string list's change event to
 * QueryChanged. Edits to the SQL lines, including a whole-list assign through the SQL property,
 * then close an open query (except while the component is loading) and copy the text into
 * CommandText. ExecSQL runs the command directly and keeps its row count for RowsAffected. The
 * nested factory builds instances for a given owner and links itself to the parent dataset
 * factory.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public partial class TADOQuery : Elrevia.Vcl.TCustomADODataSet {
        
        internal Elrevia.Vcl.TStrings GetSQL() {
            return FSQL;
        }
        
        /// <summary>
        /// Copies the caller's lines into the existing FSQL instead of storing the caller's object,
        /// so the OnChange hook set in the constructor stays attached and the caller keeps its own
        /// list.
        /// </summary>
        internal void SetSQL([In] Elrevia.Vcl.TStrings Value) {
            FSQL.Assign(Value);
        }
        
        /* protected internal */
        protected internal void QueryChanged(Object Sender) {
            // The csLoading test keeps streaming from closing the dataset while properties are
            // still being read; at other times an open query is closed before the new text is
            // applied.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) {
                Close();
            }
            // Runs whether or not the dataset was closed, so CommandText mirrors the list; after
            // SQL.Text is set to "select 1", CommandText reads the same text.
            CommandText = FSQL.Text;
        }
        
        public TADOQuery(System.ComponentModel.Component AOwner)
            : base(AOwner) {
            // FSQL is owned by this query and freed in Dispose; its change hook is what ties the
            // SQL lines to CommandText.
            FSQL = new Elrevia.Vcl.TStringList();
            ((Elrevia.Vcl.TStringList)(FSQL)).OnChange = QueryChanged;
            Command.CommandTextAlias = "SQL";
        }
        
        public override void Dispose() {
            // Disposed_ makes a second Dispose call do nothing.
            if (!(Disposed_)) {
                base.Dispose();
                // FreeAndNil takes an object-typed ref, so FSQL goes through an object temporary
                // and whatever is left there is cast back into the field; FSQL must not be used
                // after this.
                object TempFSQL;
                TempFSQL = FSQL;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempFSQL);
                FSQL = TempFSQL as Elrevia.Vcl.TStrings;
                Disposed_ = true;
            }
        }
        
        public int ExecSQL() {
            // Master fields are initialized before the command runs.
            Elrevia.Vcl.Units.ADODB.InitializeMasterFields(this);
            // EmptyParam is passed as the parameter argument, and the affected-row count is
            // written straight into FRowsAffected, which also backs RowsAffected.
            Command.Execute(ref FRowsAffected, ref Elrevia.Vcl.Units.ADODB.EmptyParam);
            int LResult = default (int);
            LResult = FRowsAffected;
            return LResult;
        }
        
        [Browsable(false)]
        public int RowsAffected {
            get {
                // Holds the count from the latest ExecSQL; before any call it is the field's
                // initial value.
                return FRowsAffected;
            }
        }
        
        [Browsable(true)]
        [DefaultValue(30)]
        public int CommandTimeout {
            get {
                return base.CommandTimeout;
            }
            [param: In]
            set {
                base.CommandTimeout = value;
            }
        }
        
        [Browsable(true)]
        public Elrevia.Vcl.TDataSource DataSource {
            get {
                return base.DataSource;
            }
            [param: In]
            set {
                base.DataSource = value;
            }
        }
        
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new System.Boolean EnableBCD {
            get {
                return base.EnableBCD;
            }
            set {
                base.EnableBCD = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new System.Boolean ParamCheck {
            get {
                return base.ParamCheck;
            }
            [param: In]
            set {
                base.ParamCheck = value;
            }
        }
        
        [Browsable(true)]
        public new Elrevia.Vcl.TParameters Parameters {
            get {
                return base.Parameters;
            }
            [param: In]
            set {
                base.Parameters = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new System.Boolean Prepared {
            get {
                return base.Prepared;
            }
            [param: In]
            set {
                base.Prepared = value;
            }
        }
        
        [Browsable(true)]
        public Elrevia.Vcl.TStrings SQL {
            get {
                return GetSQL();
            }
            [param: In]
            set {
                SetSQL(value);
            }
        }
        
        static TADOQuery() {
            // Forces the ADODB unit's static constructor to run first, so that unit's static state
            // is set up before any TADOQuery member uses it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class AdoQueryFactory : TCustomADODataSet.DataSetFactory {
            
            public AdoQueryFactory() {
                // Records the type this factory produces and chains it to the parent dataset
                // factory held in Instance2.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TADOQuery).TypeHandle;
                FClassParent = TCustomADODataSet.DataSetFactory.Instance2;
            }
            
            static AdoQueryFactory() {
                // Stores a single factory instance in AdoQueryClass, then forces TADOQuery's own
                // class constructor so the ADODB unit is initialised once a factory exists.
                AdoQueryClass = new TADOQuery.AdoQueryFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOQuery).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                // Each call creates a new query owned by AOwner.
                object result = new Elrevia.Vcl.TADOQuery(AOwner);
                return result;
            }
        }
    }
}
