using Elrevia.Delphi;
using Devart.Dac.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Devart.Dac {

    [TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TCustomDAUpdateSQL : System.ComponentModel.Component, IDisposable, IComponentHost, IPersistentObject
    {
        protected internal bool Disposed_;
        protected internal TCustomDADataSet FDataSet;
        protected internal bool FDesignCreate;
        protected internal TStrings[] FSQLText;
        protected internal System.ComponentModel.Component[] FUpdateObject;

        /// <summary>
        /// Get SQLIndex
        /// </summary>
        protected internal TStrings GetSQLIndex(int Index)
        {
            // Only the slots the constructor fills hold a list, and any other index returns null.
            // In an unchecked context the byte cast keeps the low 8 bits, so an Index of 258 reads
            // slot 2. A byte value of 10 or more throws IndexOutOfRangeException.
            return FSQLText[(byte)(Index)];
        }

        /// <summary>
        /// Set SQLIndex
        /// </summary>
        protected internal void SetSQLIndex(int Index, TStrings Value)
        {
            // Assign copies the lines into the list this component owns. The caller keeps Value,
            // and later edits to it are not seen here. Index must name a slot that holds a list.
            FSQLText[(byte)(Index)].Assign(Value);
        }

        /// <summary>
        /// Returns SQL from UpdateKind.
        /// Group: SQL Editor
        /// </summary>
        protected internal virtual TStrings GetSQL(TUpdateKind UpdateKind)
        {
            // The update kind is mapped to its statement slot, so this indexer and the named SQL
            // properties share the same lists.
            return GetSQLIndex((int)DBAccess.UpdateKindToStatementType(UpdateKind));
        }

        /// <summary>
        /// Sets SQL from UpdateKind.
        /// Group: SQL Editor
        /// </summary>
        protected internal void SetSQL(TUpdateKind UpdateKind, TStrings Value)
        {
            SetSQLIndex((int)DBAccess.UpdateKindToStatementType(UpdateKind), Value);
        }

        /// <summary>
        /// Get ObjectIndex
        /// </summary>
        protected internal System.ComponentModel.Component GetObjectIndex(int Index)
        {
            return FUpdateObject[(byte)(Index)];
        }

        /// <summary>
        /// Set ObjectIndex
        /// </summary>
        protected internal void SetObjectIndex(int Index, System.ComponentModel.Component Value)
        {
            // Validation runs before the store, so a rejected component leaves the previous one in
            // place. Null passes and clears the slot.
            CheckUpdateComponent(Value);
            FUpdateObject[(byte)(Index)] = Value;
        }

        /// <summary>
        /// Gets the DataSet property.
        /// Group: Components
        /// </summary>
        protected internal virtual TCustomDADataSet GetDataSet()
        {
            return FDataSet;
        }

        /// <summary>
        /// Sets the DataSet property.
        /// Group: Components
        /// </summary>
        protected internal virtual void SetDataSet(TCustomDADataSet DataSet)
        {
            FDataSet = DataSet;
        }

        /// <summary>
        /// Overrides  Elrevia.Delphi.Classes.TComponent.Loaded Elrevia.Delphi.Classes.TComponent.Loaded
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
            // FDesignCreate is cleared once streamed loading has finished.
            FDesignCreate = false;
        }

        /// <summary>
        /// Explicit interface members forward to the virtual methods, so subclass overrides are
        /// reached through IComponentHost and IPersistentObject as well.
        /// </summary>
        void IComponentHost.Loaded() {
            this.Loaded();
        }

        /// <summary>
        /// Overrides  Elrevia.Delphi.Classes.TPersistent.AssignTo Elrevia.Delphi.Classes.TPersistent.AssignTo
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // DataSet is copied before the four objects because each object setter validates
            // against the destination's current dataset. Copying it first means a component equal
            // to that new dataset is rejected. Any other destination type goes to the TPersistent
            // handling.
            if ((Dest as TCustomDAUpdateSQL) != null)
            {
                (Dest as TCustomDAUpdateSQL).RefreshSQL = RefreshSQL;
                (Dest as TCustomDAUpdateSQL).ModifySQL = ModifySQL;
                (Dest as TCustomDAUpdateSQL).InsertSQL = InsertSQL;
                (Dest as TCustomDAUpdateSQL).DeleteSQL = DeleteSQL;
                (Dest as TCustomDAUpdateSQL).LockSQL = LockSQL;
                (Dest as TCustomDAUpdateSQL).DataSet = DataSet;
                (Dest as TCustomDAUpdateSQL).RefreshObject = RefreshObject;
                (Dest as TCustomDAUpdateSQL).ModifyObject = ModifyObject;
                (Dest as TCustomDAUpdateSQL).InsertObject = InsertObject;
                (Dest as TCustomDAUpdateSQL).DeleteObject = DeleteObject;
                (Dest as TCustomDAUpdateSQL).LockObject = LockObject;
            }
            else
            {
                TPersistentHelper.AssignTo(this, Dest);
            }

        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// UpdateSQL - virtual. 
        /// Group: Components
        /// </summary>
        protected internal virtual TCustomDADataSet.CustomDataSetFactory DataSetClass()
        {
            // Subclasses override this to restrict which dataset type CheckUpdateComponent accepts
            // as an update object.
            return TCustomDADataSet.CustomDataSetFactory.Prototype;
        }

        /// <summary>
        /// UpdateSQL - virtual. 
        /// Group: Components
        /// </summary>
        protected internal virtual TCustomDASQL.DASQLClass SQLClass()
        {
            // Subclasses override this to restrict which SQL component type CheckUpdateComponent
            // accepts as an update object.
            return TCustomDASQL.DASQLClass.Prototype;
        }

        /// <summary>
        /// Checks that Component has right type
        /// Group: Components
        /// </summary>
        protected internal void CheckUpdateComponent(System.ComponentModel.Component Component)
        {
            CheckUpdateComponent(Component, FDataSet);
        }

        /// <summary>
        /// Checks that Component has right type
        /// Group: Components
        /// </summary>
        protected internal void CheckUpdateComponent(System.ComponentModel.Component Component, TCustomDADataSet NewDataset)
        {
            // Null always passes, so any object property can be cleared.
            if (Component != null)
            {
                // An accepted component is an instance of the type from SQLClass or of the type
                // from DataSetClass. The message names the dataset class first, then the SQL
                // class.
                if (!SQLClass().InstanceType().IsInstanceOfType(Component) && !DataSetClass().InstanceType().IsInstanceOfType(Component) )
                {
                    throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUpdateComponentInvalidType"), new System.Object[]{TDataSet.ClassName(DataSetClass()), TCustomDASQL.ClassName(SQLClass())}));
                }

                // The dataset being served cannot be its own update object. The NewDataset
                // parameter lets a caller check against a dataset before it is assigned.
                if (object.Equals(NewDataset, Component) )
                {
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUpdateComponentCircularReferences"));
                }

            }

        }

        /// <summary>
        /// Overrides  Elrevia.Delphi.Classes.TComponent.Notification Elrevia.Delphi.Classes.TComponent.Notification
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            // On removal, every slot that still refers to the removed component is cleared, so no
            // property keeps pointing at it. The loop covers all ten slots from stQuery onward,
            // including those no property exposes.
            if (Operation == TOperation.opRemove)
            {
                TStatementType Statement = TStatementType.stQuery;
                do {
                    if (object.Equals(FUpdateObject[(byte)(Statement)], AComponent) )
                    {
                        FUpdateObject[(byte)(Statement)] = null;
                    }

                    Statement = (TStatementType)((byte)Statement + (byte)1);
                } while((int)Statement < FUpdateObject.Length);

            }

        }

        void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            this.Notification(AComponent, Operation);
        }

        public TCustomDAUpdateSQL(System.ComponentModel.Component Owner) : 
                base()
        {
            // Both arrays have ten slots, indexed by the byte value of a TStatementType.
            // Allocating them before TComponentHelper.Create means nothing reached from it finds
            // them null.
            FSQLText = new TStrings[10];
            FUpdateObject = new System.ComponentModel.Component[10];
            TComponentHelper.Create(this, Owner);
            TUpdateKind UpdateKind = TUpdateKind.ukModify;
            // This maps every update kind from ukModify to ukDelete onto its statement slot and
            // gives each slot its own list. The do-while relies on ukModify not lying past
            // ukDelete.
            do {
                FSQLText[(byte)(DBAccess.UpdateKindToStatementType(UpdateKind))] = new TStringList();
                UpdateKind = (TUpdateKind)((byte)UpdateKind + (byte)1);
            } while(UpdateKind <= TUpdateKind.ukDelete);
            // Refresh and lock have no update kind in the loop above, so their lists are created
            // here. The remaining slots of the ten stay null.
            FSQLText[(byte)(TStatementType.stRefresh)] = new TStringList();
            FSQLText[(byte)(TStatementType.stLock)] = new TStringList();
        }

        /// <summary>
        /// Overrides  Elrevia.Delphi.Classes.TComponent.Destroy Elrevia.Delphi.Classes.TComponent.Destroy
        /// </summary>
        public virtual void Dispose()
        {
            // After one full pass, Disposed_ turns repeated calls into no-ops.
            if (!Disposed_)
            {
                // The dataset is detached only while its UpdateObject still refers to this
                // instance. A different update object assigned to it later is left in place.
                if ( (FDataSet != null) && object.Equals(FDataSet.UpdateObject, this) )
                {
                    FDataSet.UpdateObject = null;
                }

                TStatementType Statement = TStatementType.stQuery;
                // Every one of the ten slots is passed to Free, including those the constructor
                // left null.
                do {
                    TObjectHelper.Free(FSQLText[(byte)(Statement)]);
                    Statement = (TStatementType)((byte)Statement + (byte)1);
                } while((int)Statement < FSQLText.Length);
                base.Dispose();
                Disposed_ = true;
            }

        }

        /// <summary>
        /// Updates the DataSet specified. Shouldn't be called directly.
        /// Group: Components
        /// </summary>
        public virtual void Apply(TUpdateKind UpdateKind)
        {
            // This is a virtual hook. The base version only runs the statement text mapped from
            // UpdateKind.
            ExecSQL(UpdateKind);
        }

        /// <summary>
        /// Executes SQL statement.
        /// Group: SQL Editor
        /// </summary>
        public void ExecSQL(TUpdateKind UpdateKind)
        {
            TStatementType Statement = DBAccess.UpdateKindToStatementType(UpdateKind);
            // This runs before FDataSetService is dereferenced. FDataSet must already be assigned,
            // or this line throws NullReferenceException.
            FDataSet.CheckDataSetService();
            // The set passed to PerformSQL has exactly one member, built as 1 << Statement. A
            // statement type with ordinal 3 gives mask 8, which ConvertSet repacks into the
            // two-byte TStatementTypes.
            FDataSet.FDataSetService.FUpdater.PerformSQL(FSQLText[(byte)(Statement)].Text, (TStatementTypes)(ushort)Elrevia.Delphi.Units.System.ConvertSet((uint)(1 << (byte)Statement), 2, 0, 2, 0));
        }

        /// <summary>
        /// Gets the DataSet property.
        /// Group: Components
        /// </summary>
        [BrowsableAttribute(false)]
        public TCustomDADataSet DataSet
        {
            get { return GetDataSet(); }
            set { SetDataSet((TCustomDADataSet)(object)(value)); }
        }

        /// <summary>
        /// Returns SQL from UpdateKind.
        /// Group: SQL Editor
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("SQL")]
        [BrowsableAttribute(false)]
        public TStrings this[TUpdateKind UpdateKind]
        {
            get { return GetSQL(UpdateKind); }
            // The setter copies the lines into the existing list for that update kind rather than
            // storing Value.
            set { SetSQL(UpdateKind, value); }
        }

        /// <summary>
        /// Gets SQL query to execute for inserted records.
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public TStrings InsertSQL
        {
            get { return GetSQLIndex((byte)(TStatementType.stInsert)); }
            // The setter copies lines into the insert list; the list object exposed by the getter
            // never changes.
            set { SetSQLIndex((byte)(TStatementType.stInsert), (TStrings)(object)(value)); }
        }

        /// <summary>
        /// Gets SQL query to execute for deleted records.
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public TStrings DeleteSQL
        {
            get { return GetSQLIndex((byte)(TStatementType.stDelete)); }
            set { SetSQLIndex((byte)(TStatementType.stDelete), (TStrings)(object)(value)); }
        }

        /// <summary>
        /// Gets SQL query to execute for modified records.
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public TStrings ModifySQL
        {
            get { return GetSQLIndex((byte)(TStatementType.stUpdate)); }
            set { SetSQLIndex((byte)(TStatementType.stUpdate), (TStrings)(object)(value)); }
        }

        /// <summary>
        /// Gets SQL query to execute for refreshed records.
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public TStrings RefreshSQL
        {
            get { return GetSQLIndex((byte)(TStatementType.stRefresh)); }
            set { SetSQLIndex((byte)(TStatementType.stRefresh), (TStrings)(object)(value)); }
        }

        /// <summary>
        /// Gets SQL query to execute for lock records.
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public TStrings LockSQL
        {
            get { return GetSQLIndex((byte)(TStatementType.stLock)); }
            set { SetSQLIndex((byte)(TStatementType.stLock), (TStrings)(object)(value)); }
        }

        /// <summary>
        /// Gets component is used for Inserting
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public System.ComponentModel.Component InsertObject
        {
            get { return GetObjectIndex((byte)(TStatementType.stInsert)); }
            // This throws if the value is neither of the accepted SQL or dataset types, or is
            // DataSet itself.
            set { SetObjectIndex((byte)(TStatementType.stInsert), (System.ComponentModel.Component)(object)(value)); }
        }

        /// <summary>
        /// Gets component is used for Deleting
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public System.ComponentModel.Component DeleteObject
        {
            get { return GetObjectIndex((byte)(TStatementType.stDelete)); }
            set { SetObjectIndex((byte)(TStatementType.stDelete), (System.ComponentModel.Component)(object)(value)); }
        }

        /// <summary>
        /// Gets component is used for Modifying
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public System.ComponentModel.Component ModifyObject
        {
            get { return GetObjectIndex((byte)(TStatementType.stUpdate)); }
            set { SetObjectIndex((byte)(TStatementType.stUpdate), (System.ComponentModel.Component)(object)(value)); }
        }

        /// <summary>
        /// Gets component is used for Refreshing
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public System.ComponentModel.Component RefreshObject
        {
            get { return GetObjectIndex((byte)(TStatementType.stRefresh)); }
            set { SetObjectIndex((byte)(TStatementType.stRefresh), (System.ComponentModel.Component)(object)(value)); }
        }

        /// <summary>
        /// Gets component is used for Locking
        /// Group: SQL Editor
        /// </summary>
        [BrowsableAttribute(true)]
        public System.ComponentModel.Component LockObject
        {
            get { return GetObjectIndex((byte)(TStatementType.stLock)); }
            set { SetObjectIndex((byte)(TStatementType.stLock), (System.ComponentModel.Component)(object)(value)); }
        }

        /// <summary>
        /// Get Name
        /// </summary>
        [return: TComponentName()]
        protected internal String GetName()
        {
            return TComponentHelper.GetName(this);
        }

        /// <summary>
        /// Get Name
        /// </summary>
        [return: TComponentName()]
        public String get_Name()
        {
            return GetName();
        }

        /// <summary>
        /// Set Name
        /// </summary>
        protected internal virtual void SetName([TComponentName()][In()] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        void IComponentHost.SetName(string NewName) {
            this.SetName(NewName);
        }

        /// <summary>
        /// Set Name
        /// </summary>
        public void set_Name([TComponentName()][In()] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        /// <summary>
        /// Get Tag
        /// </summary>
        /// <returns>[Variant()] Object</returns>
        [return: Variant()]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Gets and sets Tag
        /// </summary>
        /// <value>[Variant()] Object</value>
        /// <returns>[Variant()] Object</returns>
        [BrowsableAttribute(true)]
        [Variant()]
        public object Tag
        {
            [return: Variant()]
            get
            {
                return GetTag();
            }

            [param: Variant()]
            set { SetTag(value); }
        }

        /// <summary>
        /// Set Tag
        /// </summary>
        /// <param name="Value">[Variant()] Object</param>
        protected internal void SetTag([Variant()] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// Wrapper for protected member Elrevia.Delphi.Classes.TComponent.ChangeName ChangeName
        /// </summary>
        protected internal void ChangeName([TComponentName()][In()] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.DefineProperties DefineProperties
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// GetChildren - published.
        /// Group: GetChildren
        /// </summary>
        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }

        /// <summary>
        /// GetChildOwner - published
        /// </summary>
        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component IComponentHost.GetChildOwner() {
            return this.GetChildOwner();
        }

        /// <summary>
        /// GetChildParent - published
        /// </summary>
        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component IComponentHost.GetChildParent() {
            return this.GetChildParent();
        }

        /// <summary>
        /// Overrides  Elrevia.Delphi.Classes.TPersistent.GetOwner Elrevia.Delphi.Classes.TPersistent.GetOwner
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner() {
            return this.GetOwner();
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.GetSiteObject GetSiteObject
        /// </summary>
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        /// <summary>
        /// Wrapper for protected member Elrevia.Delphi.Classes.TComponent.HandleDisposed HandleDisposed
        /// </summary>
        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Overrides protected member
        /// Elrevia.Delphi.Classes.TComponent.PaletteCreated PaletteCreated
        /// </summary>
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentHost.PaletteCreated() {
            this.PaletteCreated();
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.ReadState ReadState
        /// </summary>
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHost.ReadState(TReader Reader) {
            this.ReadState(Reader);
        }

        /// <summary>
        /// NOTE: Internal use only
        ///
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.SetAncestor SetAncestor
        /// </summary>
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// NOTE: Internal use only
        ///
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.SetDesigning SetDesigning
        /// </summary>
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)][Optional()] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        /// <summary>
        /// NOTE: Internal use only
        ///
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.SetInline SetInline
        /// </summary>
        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        /// <summary>
        /// NOTE: Internal use only
        ///
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.SetDesignInstance SetDesignInstance
        /// </summary>
        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.SetChildOrder SetChildOrder
        /// </summary>
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.Updating Updating
        /// </summary>
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentHost.Updating() {
            this.Updating();
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.Updated Updated
        /// </summary>
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentHost.Updated() {
            this.Updated();
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.ValidateRename ValidateRename
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In()] string CurName, [In()] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.ValidateContainer ValidateContainer
        /// </summary>
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.ValidateInsert ValidateInsert
        /// </summary>
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }

        /// <summary>
        /// Wrapper for protected member  Elrevia.Delphi.Classes.TComponent.WriteState WriteState
        /// </summary>
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentHost.WriteState(TWriter Writer) {
            this.WriteState(Writer);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.DestroyComponents DestroyComponents
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.Destroying Destroying
        /// </summary>
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.ExecuteAction ExecuteAction
        /// </summary>
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.FindComponent FindComponent
        /// </summary>
        public System.ComponentModel.Component FindComponent([In()] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.FreeNotification FreeNotification
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.RemoveFreeNotification RemoveFreeNotification
        /// </summary>
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.GetEnumerator GetEnumerator
        /// </summary>
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.GetParentComponent GetParentComponent
        /// </summary>
        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.GetNamePath GetNamePath
        /// </summary>
        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.HasParent HasParent
        /// </summary>
        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.InsertComponent InsertComponent
        /// </summary>
        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        /// <summary>
        /// Wrapper for  Elrevia.Delphi.Classes.TComponent.RemoveComponent RemoveComponent
        /// </summary>
        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.SetParentComponent SetParentComponent
        /// </summary>
        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.SetSubComponent SetSubComponent
        /// </summary>
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.UpdateAction UpdateAction
        /// </summary>
        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.IsImplementorOf IsImplementorOf
        /// </summary>
        public bool IsImplementorOf([In()][IInterface()] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TComponent.ReferenceInterface ReferenceInterface
        /// </summary>
        public bool ReferenceInterface([In()][IInterface()] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// Wrapper for  Elrevia.Delphi.Classes.TComponent.ChangeComponentName ChangeComponentName
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In()] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        /// <summary>
        /// Wrapper for  Elrevia.Delphi.Classes.TComponent.SetComponentParent SetComponentParent
        /// </summary>
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.Classes.TPersistent.Assign Assign
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        /// <summary>
        /// Wrapper for  Elrevia.Vcl.TPersistent.GetRootDesigner GetRootDesigner
        /// </summary>
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TObject.Free Free
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Get ClassType
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.ClassName ClassName
        /// </summary>
        [TMethod(TMethodKind.ikClassFunction)]
        public static String ClassName(UpdateSQLFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.ClassNameIs ClassNameIs
        /// </summary>
        [TMethod(TMethodKind.ikClassFunction)]
        public static bool ClassNameIs(UpdateSQLFactory Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.ClassParent ClassParent
        /// </summary>
        [TMethod(TMethodKind.ikClassFunction)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(UpdateSQLFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.ClassInfo ClassInfo
        /// </summary>
        [TMethod(TMethodKind.ikClassFunction)]
        public static System.Type ClassInfo(UpdateSQLFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.InheritsFrom InheritsFrom
        /// </summary>
        [TMethod(TMethodKind.ikClassFunction)]
        public static bool InheritsFrom(UpdateSQLFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.MethodAddress MethodAddress
        /// </summary>
        [TMethod(TMethodKind.ikClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(UpdateSQLFactory Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.MethodName MethodName
        /// </summary>
        [TMethod(TMethodKind.ikClassFunction)]
        public static String MethodName(UpdateSQLFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TClass.FieldAddress FieldAddress
        /// </summary>
        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Wrapper for Elrevia.Delphi.TObject.Dispatch Dispatch
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class UpdateSQLFactory : ClassReference
        {
            public static UpdateSQLFactory Prototype;
            public UpdateSQLFactory() : 
                    base()
            {
                FInstanceTypeHandle = typeof(TCustomDAUpdateSQL).TypeHandle;
            }

            static UpdateSQLFactory()
            {
                // Prototype is built once, in the static constructor, and serves as the class
                // reference for TCustomDAUpdateSQL.
                Prototype = (new TCustomDAUpdateSQL.UpdateSQLFactory());
            }

            /// <summary>
            /// Each call builds a new component owned by Owner.
            /// </summary>
            public virtual System.Object CreateInstance(System.ComponentModel.Component Owner)
            {
                return new TCustomDAUpdateSQL(Owner);
            }

            /// <summary>
            /// Wrapper for Elrevia.Vcl.TComponent.UpdateRegistry UpdateRegistry
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In()] string ClassID, [In()] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
