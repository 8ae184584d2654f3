/*
 * Implements an ADO-backed dataset component whose recordset can come from one of three sources: a
 * nested dataset field of a parent dataset, a Remote Data Service connection, or an in-memory
 * recordset built from field definitions by CreateDataSet. OpenCursor picks a source only when no
 * recordset object is set yet, then hands off to the base class, so CreateDataSet fills
 * FRecordsetObject before it calls Open. The setters keep Connection and RDSConnection from both
 * being set, and assigning a DataSetField clears the connection settings. DataEvent keeps a nested
 * detail in step with its parent's scrolling and reacts when the connection drops. The rest
 * redeclares inherited properties and events with designer attributes and forwards every access to
 * the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// An ADO dataset that supports master/detail relationship.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADODataSet : TCustomADODataSet
    {
        /// <summary>
        /// Bit tested against the component's state. A nonzero AND result means the component is
        /// being destroyed, which changes how DataEvent handles connection loss and how
        /// SetConnection treats a null value.
        /// </summary>
        private const int ComponentStateDestroying = 8;
        /// <summary>
        /// Cursor location value written to the recordset in CreateDataSet before it is opened, so
        /// the freshly built recordset lives on the client side.
        /// </summary>
        private const uint adUseClient = 3;
        /// <summary>
        /// uint.MaxValue is the unsigned bit pattern of -1 (0xFFFFFFFF). It is passed as the cursor
        /// type when CreateDataSet opens its in-memory recordset.
        /// </summary>
        private const uint adOpenUnspecified = uint.MaxValue;
        /// <summary>
        /// Same -1 bit pattern, used as the lock type argument in that Recordset.Open call.
        /// </summary>
        private const uint adLockUnspecified = uint.MaxValue;
        /// <summary>
        /// The two nullable attribute flags are ORed together for every field def that is not
        /// Required: 0x20 | 0x40 gives 0x60 (96). Required fields get 0 instead.
        /// </summary>
        private const uint adFldIsNullable = 0x20;
        private const uint adFldMayBeNull = 0x40;

        /// <summary>
        /// Moves the dataset to a new RDS connection. It unregisters from the previous connection
        /// before the field changes and registers with the new one afterwards, so it is never a
        /// client of two connections at once. A non-null value first clears Connection, so an ADO
        /// connection and an RDS connection are not both set. Passing null only detaches the
        /// dataset from its current RDS connection.
        /// </summary>
        internal void SetRDSConnection(TRDSConnection Value)
        {
            if(Value != null)
                Connection = null;
            if(FRDSConnection != null)
                FRDSConnection.UnRegisterClient(this);
            FRDSConnection = Value;
            if(FRDSConnection != null)
                FRDSConnection.RegisterClient(this, null);
        }
        #region Event Overrides

        /// <summary>
        /// Handles parent scrolling and connection changes. Every event, whether handled here or
        /// not, is then passed on to the base DataEvent.
        /// </summary>
        protected internal override void DataEvent(TDataEvent Event, object Info)
        {
            switch(Event)
            {
            // The parent dataset scrolled. CheckBrowseMode runs first so a pending edit in the
            // detail is dealt with before its position changes.
            case TDataEvent.deParentScroll:
                CheckBrowseMode();
                // FParentRecNo remembers which parent row the detail was last positioned for, and
                // FParentDataSet is the parent set in OpenCursor. Example: the parent moves from
                // RecNo 3 to 4, so the detail jumps to its first row and stores 4. A later scroll
                // notice with the parent still at 4 takes the else branch.
                if(FParentRecNo != FParentDataSet.RecNo)
                {
                    First();
                    FParentRecNo = FParentDataSet.RecNo;
                }
                else
                {
                    // The parent row is unchanged, so the detail keeps its place: the cursor
                    // position is re-read and the buffers are resynced with the default resync
                    // mode.
                    UpdateCursorPos();
                    Resync(default(TResyncMode));
                }
                break;
            // Info carries a boxed bool, and false is treated as the connection going away. This
            // branch acts only while the dataset is open and has an RDS connection. Because of
            // short-circuiting, Info is cast only when Active is true.
            case TDataEvent.deConnectChange:
                if(Active && !(bool)Info && RDSConnection != null)
                {
                    // With a client-side cursor and the component not being destroyed, the
                    // recordset is cut loose from its connection so its rows stay usable. In every
                    // other case the dataset is closed.
                    if(CursorLocation == TCursorLocation.clUseClient && ((int)TComponentHelper.get_ComponentState(this) & ComponentStateDestroying) == 0)
                        Recordset.set_ActiveConnection(null);
                    else
                        Close();
                }
                break;
            }
            base.DataEvent(Event, Info);
        }

        /// <summary>
        /// Supplies a recordset object before the base class opens the cursor. The lookup runs only
        /// when FRecordsetObject is null, so a recordset prepared by CreateDataSet or assigned
        /// earlier is used as is. A DataSetField takes priority over RDSConnection, which builds
        /// the recordset from CommandText and ConnectionString. With neither, FRecordsetObject
        /// stays null and the base class does the opening alone.
        /// </summary>
        protected internal override void OpenCursor(bool InfoQuery)
        {
            if(FRecordsetObject == null)
            {
                if (DataSetField != null)
                {
                    // The dataset that owns the nested field becomes the parent. It is opened
                    // first so its recordset and current row are available. DataEvent later
                    // compares its RecNo.
                    FParentDataSet = (TCustomADODataSet) DataSetField.DataSet;
                    OpenParentDataSet(FParentDataSet);
                    // shouldReverse is true only when EOF and BOF are both nonzero, which means
                    // the parent has no current row to read the field from. In that case a
                    // temporary new row is appended, and the outer finally cancels it even if
                    // reading the field throws.
                    bool shouldReverse = !(FParentDataSet.Recordset.EOF==0 || FParentDataSet.Recordset.BOF==0);
                    if(shouldReverse)
                        FParentDataSet.Recordset.AddNew(Vcl.Units.ADODB.EmptyParam, Vcl.Units.ADODB.EmptyParam);
                    try
                    {
                        // The field's Value is copied into unmanaged memory the size of
                        // TOleVarData. GetObjectForNativeVariant turns it into a managed object,
                        // which is cast to _Recordset, and a failed cast throws
                        // InvalidCastException. The inner finally frees the buffer on every path.
                        IntPtr pvarRouge = System.Runtime.InteropServices.Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TOleVarData)));
                        try
                        {
                            // fDeleteOld is false because the freshly allocated buffer holds no
                            // earlier contents to release.
                            Marshal.StructureToPtr(FParentDataSet.Recordset.Fields[DataSetField.FieldName].Value, pvarRouge, false);
                            FRecordsetObject = (_Recordset) Marshal.GetObjectForNativeVariant(pvarRouge);
                        }
                        finally
                        { 
                            Marshal.FreeHGlobal(pvarRouge);
                        }
                    }
                    finally
                    {
                        if(shouldReverse)
                            FParentDataSet.Recordset.CancelUpdate();
                    }
                }
                else if(RDSConnection != null)
                    FRecordsetObject = RDSConnection.GetRecordset(CommandText, ConnectionString);
            }
            // Runs on every path, including when neither branch produced a recordset.
            base.OpenCursor(InfoQuery);
        }
       
        /// <summary>
        /// A non-null ADO connection clears RDSConnection, so only one kind of connection is set.
        /// During destruction RDSConnection is cleared even for a null value. That goes through
        /// SetRDSConnection and unregisters this dataset from its RDS connection.
        /// </summary>
        protected internal override void SetConnection(TADOConnection Value)
        {
            if(Value != null || ((int)TComponentHelper.get_ComponentState(this) & ComponentStateDestroying) != 0)
                RDSConnection = null;
            base.SetConnection(Value);
        }
       
        /// <summary>
        /// Assigning a nested dataset field closes the dataset and empties ConnectionString,
        /// Connection and CommandText, because OpenCursor then reads the rows from the parent's
        /// field. It also forces a client-side cursor. Assigning null leaves all of these settings
        /// as they are before the base setter runs.
        /// </summary>
        protected internal override void SetDataSetField(TDataSetField Value)
        {
            if(Value != null)
            {
                Close();
                ConnectionString = "";
                Connection = null;
                CommandText = "";
                CursorLocation = TCursorLocation.clUseClient;
            }
            base.SetDataSetField(Value);
        }
        #endregion Event Overrides

        /// <summary>
        /// Used to create new datasets
        /// </summary>
        public void CreateDataSet()
        {
            // The dataset must be closed. Field definitions are then derived from the existing
            // fields, because the columns appended below are built only from FieldDefs.
            CheckInactive();
            InitFieldDefsFromFields();
            // Creates the recordset COM object from a class id and stores it straight in
            // FRecordsetObject. Because of that, the later Open reaches OpenCursor with the field
            // already set and skips both the parent-field and the RDS lookups.
            FRecordsetObject = (_Recordset) Vcl.Units.ADODB.CreateADOObject(new Guid("{00000535-0000-0010-8000-00AA006D2EA4}"));
            try
            {
                // The cursor location has to be set while the recordset is still closed, so it
                // comes before the columns are appended and before Recordset.Open.
                Recordset.CursorLocation = adUseClient;
                TADODataSet_CreateFields(this);
                // Opened with no source and no active connection, -1 for the cursor and lock types
                // and 0 for options. The result is an empty recordset that holds only the appended
                // columns.
                Recordset.Open(Vcl.Units.ADODB.EmptyParam, Vcl.Units.ADODB.EmptyParam, adOpenUnspecified, 
                    adLockUnspecified, 0);
                // Open goes through OpenCursor, which uses the recordset built above.
                Open();
            }
            catch(Exception)
            {
                // On any failure the half-built recordset is dropped so a later Open does not pick
                // it up. throw then rethrows the original exception with its stack trace intact.
                FRecordsetObject = null;
                throw;
            }
        }

        /// <summary>
        /// Appends one recordset column per field def, in FieldDefs order. Non-required fields get
        /// the nullable flags (0x60) and required ones get 0. The ADO column type comes from
        /// FieldTypeToADOType applied to the field's DataType.
        /// </summary>
        private static void TADODataSet_CreateFields([In] TADODataSet Self)
        {
            for(int I = 0; I < Self.FieldDefs.Count; I++)
            {
                TFieldDef FieldDef = Self.FieldDefs[I];
                uint Attributes = FieldDef.Required ? 0u : adFldIsNullable | adFldMayBeNull;
                TFieldType DataType = FieldDef.DataType;
                // A blob or memo with Size 0 gets Int32.MaxValue (2147483647) as its size. This
                // writes back into the FieldDef itself, so the new size stays after CreateDataSet.
                // Other types, and blobs or memos with a nonzero size, pass their Size through
                // unchanged.
                if((DataType == TFieldType.ftBlob || DataType == TFieldType.ftMemo) && FieldDef.Size == 0)
                    FieldDef.Size = Int32.MaxValue;
                Self.Recordset.Fields.Append(FieldDef.Name, Vcl.Units.ADODB.FieldTypeToADOType(FieldDef.DataType), FieldDef.Size, Attributes);
            }
        }

        /// <summary>
        /// Updates IndexDefs, and then returns the populated list of index definitions
        /// </summary>
        /// <param name="List">The list of index definitions to populate</param>
        public void GetIndexNames(TStrings List)
        {
            // The definitions are updated before their names are read, so List gets the names from
            // fresh definitions rather than earlier ones.
            IndexDefs.Update();
            IndexDefs.GetItemNames(List);
        }
        
        /// List of index definitions associated with the dataset.
        [Browsable(false)]
        public new TIndexDefs IndexDefs
        {
            // Redeclared with new so Browsable(false) applies. Get and set go straight to the base
            // property.
            get
            {
                return base.IndexDefs;
            }
            set
            {
                base.IndexDefs = value;
            }
        }
        
        /// SQL statement or stored procedure name to execute.
        [Browsable(true)]
        public new string CommandText
        {
            // Besides plain forwarding, this value is the command handed to the RDS connection in
            // OpenCursor, and SetDataSetField empties it.
            get
            {
                return base.CommandText;
            }
            set
            {
                base.CommandText = value;
            }
        }
        
        /// Number of seconds to wait until the query or stored procedure executes.
        [DefaultValue(30)]
        [Browsable(true)]
        public new int CommandTimeout
        {
            // Pass-through. DefaultValue(30) marks 30 seconds as the value the designer treats as
            // unchanged.
            get
            {
                return base.CommandTimeout;
            }
            set
            {
                base.CommandTimeout = value;
            }
        }
        
        /// Indicates how the CommandText property is interpreted.
        [DefaultValue((short)1)]
        [Browsable(true)]
        public new TCommandType CommandType
        {
            // Pass-through, with the designer default given as a short 1.
            get
            {
                return base.CommandType;
            }
            set
            {
                base.CommandType = value;
            }
        }
        
        /// Identifies a nested dataset field in the master staging database.
        [Browsable(true)]
        public new TDataSetField DataSetField
        {
            // A non-null field here makes OpenCursor take the recordset from the parent row
            // instead of from a connection.
            get
            {
                return base.DataSetField;
            }
            set
            {
                base.DataSetField = value;
            }
        }
        
        /// Drives the master for a master-detail relationship.
        [Browsable(true)]
        public new TDataSource DataSource
        {
            // Pass-through to the base property, which carries the master dataset link.
            get
            {
                return base.DataSource;
            }
            set
            {
                base.DataSource = value;
            }
        }
        
        /// Determines whether the CURRENCY data type is mapped to Delphi as BCD data.
        [Browsable(true)]
        [DefaultValue((short)-1)]
        public new bool EnableBCD
        {
            // Pass-through; the designer default is given as a short -1.
            get
            {
                return base.EnableBCD;
            }
            set
            {
                base.EnableBCD = value;
            }
        }
        
        /// <summary>
        /// Method-style accessors for FieldDefs. CreateDataSet and TADODataSet_CreateFields read
        /// this same collection to build the recordset columns.
        /// </summary>
        public new TFieldDefs get_FieldDefs()
        {
            return base.FieldDefs;
        }
        
        public new void set_FieldDefs(TFieldDefs Value)
        {
            base.FieldDefs = Value;
        }
        
        /// <summary>
        /// Returns the base class's decision on whether FieldDefs is stored.
        /// </summary>
        public new bool stored_FieldDefs()
        {
            return base.stored_FieldDefs();
        }
        
        /// Name of indexed field that determines the order of the dataset records.
        [Browsable(true)]
        public new string IndexName
        {
            // Pass-through to the base IndexName.
            get
            {
                return base.IndexName;
            }
            set
            {
                base.IndexName = value;
            }
        }
        
        /// List of indexed field names that determine the order of the dataset's records.
        [Browsable(true)]
        public new string IndexFieldNames
        {
            // Pass-through to the base IndexFieldNames.
            get
            {
                return base.IndexFieldNames;
            }
            set
            {
                base.IndexFieldNames = value;
            }
        }
        
        /// List of fields in the master dataset that filter the detail dataset.
        [Browsable(true)]
        public new string MasterFields
        {
            // Pass-through to the base MasterFields.
            get
            {
                return base.MasterFields;
            }
            set
            {
                base.MasterFields = value;
            }
        }
        
        /// Determines whether parameter information is passed to the provider whenever the Parameters property is accessed.
        [Browsable(true)]
        [DefaultValue((short)-1)]
        public new bool ParamCheck
        {
            // Pass-through; the designer default is given as a short -1.
            get
            {
                return base.ParamCheck;
            }
            set
            {
                base.ParamCheck = value;
            }
        }
        
        /// Collection of TParameter components that supplies parameter information to queries and stored procedures.
        [Browsable(true)]
        public new TParameters Parameters
        {
            // Pass-through to the base Parameters collection.
            get
            {
                return base.Parameters;
            }
            set
            {
                base.Parameters = value;
            }
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool Prepared
        {
            // Pass-through; the designer default is given as a short 0.
            get
            {
                return base.Prepared;
            }
            set
            {
                base.Prepared = value;
            }
        }
        
        /// Identifies a Remote Data Service connection for this dataset.
        [Browsable(true)]
        public TRDSConnection RDSConnection
        {
            // The getter returns the backing field directly. The setter always goes through
            // SetRDSConnection, so unregistering, registering and clearing Connection happen on
            // every assignment.
            get
            {
                return FRDSConnection;
            }
            set
            {
                SetRDSConnection(value);
            }
        }
        
        /// Determines whether field definitions for a dataset should be saved with the form or other surface it appears on.
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool StoreDefs
        {
            // Pass-through; the designer default is given as a short 0.
            get
            {
                return base.StoreDefs;
            }
            set
            {
                base.StoreDefs = value;
            }
        }
        // Events
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeOpen()
        {
            // Each event below comes as a get_/set_ pair plus an event whose add and remove
            // forward to the base event of the same name. All of them are marked Synchronized, so
            // for an instance method the call locks on this object, and calls to them from
            // different threads on one dataset run one at a time.
            return base.get_BeforeOpen();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeOpen(TDataSetNotifyEvent Value)
        {
            base.set_BeforeOpen(Value);
        }
        /// <summary>
        /// Handlers added or removed here are stored on the base event, so the get_/set_ pair above
        /// sees the same handler.
        /// </summary>
        public new event TDataSetNotifyEvent BeforeOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeOpen += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeOpen -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterOpen()
        {
            return base.get_AfterOpen();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterOpen(TDataSetNotifyEvent Value)
        {
            base.set_AfterOpen(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterOpen.
        /// </summary>
        public new event TDataSetNotifyEvent AfterOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterOpen += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterOpen -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeClose()
        {
            return base.get_BeforeClose();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeClose(TDataSetNotifyEvent Value)
        {
            base.set_BeforeClose(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for BeforeClose.
        /// </summary>
        public new event TDataSetNotifyEvent BeforeClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeClose += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeClose -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterClose()
        {
            return base.get_AfterClose();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterClose(TDataSetNotifyEvent Value)
        {
            base.set_AfterClose(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterClose.
        /// </summary>
        public new event TDataSetNotifyEvent AfterClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterClose += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterClose -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeInsert()
        {
            return base.get_BeforeInsert();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeInsert(TDataSetNotifyEvent Value)
        {
            base.set_BeforeInsert(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for BeforeInsert.
        /// </summary>
        public new event TDataSetNotifyEvent BeforeInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeInsert += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeInsert -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterInsert()
        {
            return base.get_AfterInsert();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterInsert(TDataSetNotifyEvent Value)
        {
            base.set_AfterInsert(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterInsert.
        /// </summary>
        public new event TDataSetNotifyEvent AfterInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterInsert += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterInsert -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeEdit()
        {
            return base.get_BeforeEdit();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeEdit(TDataSetNotifyEvent Value)
        {
            base.set_BeforeEdit(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for BeforeEdit.
        /// </summary>
        public new event TDataSetNotifyEvent BeforeEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeEdit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeEdit -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterEdit()
        {
            return base.get_AfterEdit();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterEdit(TDataSetNotifyEvent Value)
        {
            base.set_AfterEdit(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterEdit.
        /// </summary>
        public new event TDataSetNotifyEvent AfterEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterEdit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterEdit -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforePost()
        {
            return base.get_BeforePost();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforePost(TDataSetNotifyEvent Value)
        {
            base.set_BeforePost(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for BeforePost.
        /// </summary>
        public new event TDataSetNotifyEvent BeforePost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforePost += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforePost -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterPost()
        {
            return base.get_AfterPost();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterPost(TDataSetNotifyEvent Value)
        {
            base.set_AfterPost(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterPost.
        /// </summary>
        public new event TDataSetNotifyEvent AfterPost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterPost += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterPost -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeCancel()
        {
            return base.get_BeforeCancel();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeCancel(TDataSetNotifyEvent Value)
        {
            base.set_BeforeCancel(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for BeforeCancel.
        /// </summary>
        public new event TDataSetNotifyEvent BeforeCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeCancel -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterCancel()
        {
            return base.get_AfterCancel();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterCancel(TDataSetNotifyEvent Value)
        {
            base.set_AfterCancel(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterCancel.
        /// </summary>
        public new event TDataSetNotifyEvent AfterCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterCancel -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeDelete()
        {
            return base.get_BeforeDelete();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeDelete(TDataSetNotifyEvent Value)
        {
            base.set_BeforeDelete(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for BeforeDelete.
        /// </summary>
        public new event TDataSetNotifyEvent BeforeDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeDelete += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeDelete -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterDelete()
        {
            return base.get_AfterDelete();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterDelete(TDataSetNotifyEvent Value)
        {
            base.set_AfterDelete(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterDelete.
        /// </summary>
        public new event TDataSetNotifyEvent AfterDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterDelete += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterDelete -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeScroll()
        {
            return base.get_BeforeScroll();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeScroll(TDataSetNotifyEvent Value)
        {
            base.set_BeforeScroll(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for BeforeScroll.
        /// </summary>
        public new event TDataSetNotifyEvent BeforeScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeScroll += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeScroll -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterScroll()
        {
            return base.get_AfterScroll();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_AfterScroll(TDataSetNotifyEvent Value)
        {
            base.set_AfterScroll(Value);
        }
        /// <summary>
        /// Same forwarding and locking pattern for AfterScroll.
        /// </summary>
        public new event TDataSetNotifyEvent AfterScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterScroll += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterScroll -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_OnCalcFields()
        {
            return base.get_OnCalcFields();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnCalcFields(TDataSetNotifyEvent Value)
        {
            base.set_OnCalcFields(Value);
        }
        /// <summary>
        /// Same pattern for OnCalcFields, still typed as TDataSetNotifyEvent.
        /// </summary>
        public new event TDataSetNotifyEvent OnCalcFields
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnCalcFields += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnCalcFields -= value;
            }
        }
        
        /// <summary>
        /// The error events use TDataSetErrorEvent rather than TDataSetNotifyEvent, but they
        /// forward and lock the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetErrorEvent get_OnDeleteError()
        {
            return base.get_OnDeleteError();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDeleteError(TDataSetErrorEvent Value)
        {
            base.set_OnDeleteError(Value);
        }
        public new event TDataSetErrorEvent OnDeleteError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDeleteError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDeleteError -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetErrorEvent get_OnEditError()
        {
            return base.get_OnEditError();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEditError(TDataSetErrorEvent Value)
        {
            base.set_OnEditError(Value);
        }
        /// <summary>
        /// Same error-event forwarding for OnEditError.
        /// </summary>
        public new event TDataSetErrorEvent OnEditError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEditError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEditError -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_OnNewRecord()
        {
            return base.get_OnNewRecord();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnNewRecord(TDataSetNotifyEvent Value)
        {
            base.set_OnNewRecord(Value);
        }
        /// <summary>
        /// Same notify-event forwarding for OnNewRecord.
        /// </summary>
        public new event TDataSetNotifyEvent OnNewRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnNewRecord += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnNewRecord -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDataSetErrorEvent get_OnPostError()
        {
            return base.get_OnPostError();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnPostError(TDataSetErrorEvent Value)
        {
            base.set_OnPostError(Value);
        }
        /// <summary>
        /// Same error-event forwarding for OnPostError, the last event redeclared here.
        /// </summary>
        public new event TDataSetErrorEvent OnPostError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnPostError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnPostError -= value;
            }
        }
        
        /// <summary>
        /// Forces the ADODB unit type's static constructor to run before this class is used. Its
        /// static members, such as EmptyParam, CreateADOObject and FieldTypeToADOType, are then
        /// initialized when CreateDataSet and OpenCursor reach them.
        /// </summary>
        static TADODataSet()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Vcl.Units.ADODB).TypeHandle);
        }
        
        /// <summary>
        /// The owner is passed unchanged to the base constructor; no state of this class is set
        /// here.
        /// </summary>
        public TADODataSet(Component AOwner) : 
                base(AOwner)
        {
        }

        /// <summary>
        /// Custom factory that produces ADO datasets
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AdoDataSetFactory : TCustomADODataSet.DataSetFactory
        {
            /// <summary>
            /// Records TADODataSet as the type this factory produces and links the base dataset
            /// factory's Instance2 as its parent.
            /// </summary>
            public AdoDataSetFactory()
            {
                FInstanceTypeHandle = typeof(TADODataSet).TypeHandle;
                FClassParent = TCustomADODataSet.DataSetFactory.Instance2;
            }

            /// <summary>
            /// Creates the shared Instance when the factory type is first used. It also makes sure
            /// TADODataSet's own static constructor has run, which in turn initializes the ADODB
            /// unit.
            /// </summary>
            static AdoDataSetFactory()
            {
                Instance = new AdoDataSetFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADODataSet).TypeHandle);
            }

            /// <summary>
            /// Each call builds a new TADODataSet owned by AOwner and returns it typed as object.
            /// </summary>
            public override object CreateInstance(Component AOwner)
            {
                object Result = new TADODataSet(AOwner);
                return Result;
            }
        }
    }
}
