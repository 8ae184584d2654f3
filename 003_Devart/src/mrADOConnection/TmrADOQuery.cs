/*
 * Adapts an owned ADO query to the generic query members of its base class: SQL text, execution
 * and the dataset all go to the inner TADOQuery. With an owner, that owner must be a
 * TmrADOConnection, and when it answers IsOleDBACT the inner query has BCD turned off. Liberer
 * frees the inner query before the base cleanup. A nested factory builds instances with or without
 * an owner.
 */
using System;
using System.ComponentModel;
namespace mrADOConnection {
    using System;
    using Elrevia.Delphi;
    using System.ComponentModel;
    
    // unit mrADOConnection.pas
    [Elrevia.Delphi.TUnitNameAttribute("mrADOConnection")]
    public partial class TmrADOQuery : mrConnection.TmrQuery {
        /// <summary>
        /// Created in both constructors with this wrapper as its owner, and freed in Liberer.
        /// </summary>
        private Elrevia.Vcl.TADOQuery FADOQuery;

        
        // constructor Create(aOwner : TComponent); override;
        public TmrADOQuery(System.ComponentModel.Component aOwner)
            : base(aOwner) {
            FADOQuery =
                new Elrevia.Vcl.TADOQuery(
                    this);
            // The owner is cast to TmrADOConnection, so any other owner type throws
            // InvalidCastException, and a null owner throws when IsOleDBACT is called.
            if (((mrADOConnection.TmrADOConnection)(object)Elrevia.Vcl.TComponentHelper.get_Owner(this))
                    .IsOleDBACT()) {
                FADOQuery.EnableBCD = false;
            }
        }
        
        // destructor Liberer; override;
        public override void Liberer() {
            // The inner query is freed before the base teardown runs.
            FADOQuery.Free();
            base.Liberer();
        }
        
        // procedure SetSQL(aTexte : String); override;
        public override void SetSQL(System.String aTexte) {
            // The text passes through TraiterTexteSQL before it reaches the inner query; assigning
            // SQL.Text goes through the query's string list, whose change handler closes the query
            // unless it is loading and updates CommandText.
            FADOQuery.SQL.Text = TraiterTexteSQL(aTexte);
        }
        
        // function DataSet : TDataSet; override;
        public override Elrevia.Vcl.TDataSet DataSet() {
            Elrevia.Vcl.TDataSet TmrADOQuery_DataSet_Result = default (Elrevia.Vcl.TDataSet);
            // Returns the inner query itself, so callers that open or navigate the dataset act
            // directly on it.
            TmrADOQuery_DataSet_Result =
                FADOQuery; return TmrADOQuery_DataSet_Result;
        }
        
        // procedure Executer; override;
        public override void Executer() {
            // ExecSQL's row count is dropped here; it stays readable through
            // ADOQuery.RowsAffected.
            FADOQuery.ExecSQL();
        }
        
        // published
        // property ADOQuery : TADOQuery read FADOQuery;
        [Browsable(true)]
        public Elrevia.Vcl.TADOQuery ADOQuery {
            get {
                return FADOQuery;
            }
        }
        
        static TmrADOQuery() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrADOConnection.Units.mrADOConnection).TypeHandle);
        }
        
        /// <summary>
        /// This constructor creates the inner ADO query without an outer owner.
        /// </summary>
        public TmrADOQuery() {
            // This path skips the IsOleDBACT check, so EnableBCD keeps the inner query's own
            // default.
            FADOQuery = new Elrevia.Vcl.TADOQuery(this);
        }
        
        // class MrAdoQueryFactory = class(TmrQuery.QueryFactory)
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MrAdoQueryFactory : mrConnection.TmrQuery.QueryFactory {
            /// <summary>
            /// Single factory instance, set once by the static constructor.
            /// </summary>
            public static MrAdoQueryFactory MrAdoQueryClass;
            
            // public
            // constructor;
            public MrAdoQueryFactory() {
                // Records the type this factory produces and chains it to the generic query
                // factory held in QueryClass.
                FInstanceTypeHandle = typeof(mrADOConnection.TmrADOQuery).TypeHandle;
                FClassParent = mrConnection.TmrQuery.QueryFactory.QueryClass;
            }
            
            static MrAdoQueryFactory() {
                // Creates the factory, then forces TmrADOQuery's class constructor so the
                // mrADOConnection unit is initialised.
                MrAdoQueryClass = new TmrADOQuery.MrAdoQueryFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrADOQuery).TypeHandle);
            }
            
            // function CreateInstance(aOwner : TComponent) : TObject; override;
            public override System.Object Create(System.ComponentModel.Component aOwner) {
                System.Object Result = default (System.Object);
                // Goes through the owner constructor, so aOwner must be a TmrADOConnection.
                Result =
                    new mrADOConnection.TmrADOQuery(
                        aOwner); return Result;
            }
            
            // function CreateInstance : TObject; override;
            public override System.Object Create() {
                System.Object Result = default (System.Object);
                // Builds a query with no outer owner and therefore no BCD adjustment.
                Result =
                    new mrADOConnection.TmrADOQuery(); return Result;
            }
        }
    }
}
