/*
 * Exposes an ADO dataset as a whole-table source, with the table name as the command's text. The
 * TableDirect and ReadOnly flags are not kept in fields of their own but are read from and written
 * to CommandType and LockType. Index and master-detail settings are republished from the base
 * dataset, with MasterSource mapped onto its data source. The constructor selects the table
 * command type, and a nested factory creates instances for an owner and chains to the parent
 * dataset factory.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public partial class TADOTable : Elrevia.Vcl.TCustomADODataSet {
        
        internal System.Boolean GetTableDirect() {
            // Any command type other than cmdTableDirect, including the cmdTable set by the
            // constructor, reads as false.
            return CommandType == Elrevia.Vcl.TCommandType.cmdTableDirect;
        }
        
        internal void SetTableDirect([In] System.Boolean Value) {
            // Turning TableDirect off always lands on cmdTable, whatever command type the dataset
            // held before it was turned on.
            if (Value) {
                CommandType = Elrevia.Vcl.TCommandType.cmdTableDirect;
            }
            else {
                CommandType = Elrevia.Vcl.TCommandType.cmdTable;
            }
        }
        
        internal System.Boolean GetReadOnly() {
            // Only ltReadOnly counts as read-only; every other lock type reports false.
            return LockType == Elrevia.Vcl.TADOLockType.ltReadOnly;
        }
        
        internal void SetReadOnly([In] System.Boolean Value) {
            // Clearing ReadOnly always sets ltOptimistic, so a dataset that had some other
            // writable lock type ends up optimistic after ReadOnly is set to false.
            if (Value) {
                LockType = Elrevia.Vcl.TADOLockType.ltReadOnly;
            }
            else {
                LockType = Elrevia.Vcl.TADOLockType.ltOptimistic;
            }
        }
        
        public TADOTable(System.ComponentModel.Component AOwner)
            : base(AOwner) {
            // With cmdTable as the starting command type, TableDirect starts false, and the alias
            // labels the command text as TableName, the property that reads and writes it below.
            CommandType = Elrevia.Vcl.TCommandType.cmdTable;
            Command.CommandTextAlias = "TableName";
        }
        
        public void GetIndexNames(Elrevia.Vcl.TStrings List) {
            // IndexDefs is refreshed first so the caller's list receives the current index names
            // rather than cached ones.
            IndexDefs.Update();
            IndexDefs.GetItemNames(List);
        }
        
        [Browsable(false)]
        public new Elrevia.Vcl.TIndexDefs IndexDefs {
            get {
                return base.IndexDefs;
            }
            set {
                base.IndexDefs = value;
            }
        }
        
        [DefaultValue(30)]
        [Browsable(true)]
        public new System.Int32 CommandTimeout {
            get {
                return base.CommandTimeout;
            }
            [param: In]
            set {
                base.CommandTimeout = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new System.Boolean EnableBCD {
            get {
                return base.EnableBCD;
            }
            set {
                base.EnableBCD = value;
            }
        }
        
        [Browsable(true)]
        public new System.String IndexFieldNames {
            get {
                return base.IndexFieldNames;
            }
            [param: In]
            set {
                base.IndexFieldNames = value;
            }
        }
        
        [Browsable(true)]
        public new System.String IndexName {
            get {
                return base.IndexName;
            }
            [param: In]
            set {
                base.IndexName = value;
            }
        }
        
        [Browsable(true)]
        public new System.String MasterFields {
            get {
                return base.MasterFields;
            }
            [param: In]
            set {
                base.MasterFields = value;
            }
        }
        
        [Browsable(true)]
        public Elrevia.Vcl.TDataSource MasterSource {
            get {
                // MasterSource and the base data source are the same value, so setting either one
                // changes both.
                return GetDataSource();
            }
            [param: In]
            set {
                SetDataSource(value);
            }
        }
        
        public System.Boolean ReadOnly {
            get {
                return GetReadOnly();
            }
            [param: In]
            set {
                SetReadOnly(value);
            }
        }
        
        public System.Boolean stored_ReadOnly() {
            // ReadOnly is never reported as stored; its state is carried by LockType.
            return false;
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public System.Boolean TableDirect {
            get {
                return GetTableDirect();
            }
            [param: In]
            set {
                SetTableDirect(value);
            }
        }
        
        [Browsable(true)]
        public System.String TableName {
            get {
                // Table name and command text are one value; setting TableName replaces the
                // command text.
                return GetCommandText();
            }
            [param: In]
            set {
                SetCommandText(value);
            }
        }
        
        static TADOTable() {
            // Forces the ADODB unit's static constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class AdoTableFactory : TCustomADODataSet.DataSetFactory {
            
            public AdoTableFactory() {
                // Records the type this factory produces and chains it to the parent dataset
                // factory held in Instance2.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TADOTable).TypeHandle;
                FClassParent = TCustomADODataSet.DataSetFactory.Instance2;
            }
            
            static AdoTableFactory() {
                // Stores a single factory in AdoTableClass, then forces TADOTable's class
                // constructor.
                AdoTableClass = new TADOTable.AdoTableFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOTable).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                object result = default (object);
                // Each call creates a new table dataset owned by AOwner.
                result = new Elrevia.Vcl.TADOTable(AOwner);
                return result;
            }
        }
    }
}
