/*
 * Wraps a change subscription object (FIChangeNotification) as a component that can be hosted,
 * named and streamed. Property setters keep a local copy of each value and also pass it to the
 * subscription under a numeric property id. SetSession keeps the owning session's
 * FChangeNotifications list in step with the Session property. When the subscription fires,
 * DoOnChange first calls the single user OnChange handler. For object-change events it then pushes
 * the table changes to each active dataset in FDatasets that has ReflectChangeNotify enabled.
 * Connection work goes through UsedConnection, which prefers an explicit session, then this
 * component's own session, then the default session. The remaining members pass straight through
 * to TComponentHelper, TObjectHelper or TPersistentHelper.
 */
namespace Devart.Odac {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Xml;
    
    
    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraChangeNotification : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject {
        
        /// <summary>
        /// Moves this component from the old session's FChangeNotifications list to the new one's,
        /// so a session only lists the components that point at it. Passing null only detaches.
        /// Reassigning the same session removes the entry and then adds it again, so it is not
        /// listed twice.
        /// </summary>
        internal void SetSession(TOraSession Value) {
            if ((FSession != null)) {
                FSession.FChangeNotifications.Remove(this);
            }
            FSession = Value;
            if ((Value != null)) {
                FSession.FChangeNotifications.Add(this);
            }
        }
        
        /// <summary>
        /// The local field is what the Enabled getter returns. The subscription receives the same
        /// value, so the two stay equal only while every change goes through this setter.
        /// </summary>
        internal void SetEnabled(bool Value) {
            FEnabled = Value;
            FIChangeNotification.SetProp(
                        1035, 
                        Value);
        }
        
        /// <summary>
        /// Persistent has no field of its own on this component and is kept inside FOptions.
        /// </summary>
        internal bool GetPersistent() {
            bool Result = FOptions.Persistent;
            return Result;
        }
        
        /// <summary>
        /// Writing to FOptions directly means a later Options assignment also overwrites this
        /// value.
        /// </summary>
        internal void SetPersistent(bool Value) {
            FOptions.Persistent = Value;
        }
        
        /// <summary>
        /// Stored locally for the getter and forwarded to the subscription under its own property
        /// id.
        /// </summary>
        internal void SetTimeOut(int Value) {
            FTimeOut = Value;
            FIChangeNotification.SetProp(
                        1036, 
                        Value);
        }
        
        /// <summary>
        /// The flags are narrowed to a byte before they reach the subscription, so only the low
        /// eight bits of the value are passed on.
        /// </summary>
        internal void SetOperations(ChangeNotifyDmlFlags Value) {
            FOperations = Value;
            FIChangeNotification.SetProp(
                        1038, 
                        ((byte)(Value)));
        }
        
        /// <summary>
        /// Active is not cached; each read asks the subscription whether it is currently active.
        /// </summary>
        internal bool GetActive() {
            bool Result = FIChangeNotification.IsActive();
            return Result;
        }
        
        /// <summary>
        /// The port is read from the Ora unit rather than from this instance, so it does not depend
        /// on which component is asked.
        /// </summary>
        internal int GetPort() {
            int Result = Devart.Odac.Units.Ora.GetSubscriptionPort();
            return Result;
        }
        
        /// <summary>
        /// Writes the port into the Ora unit, not into this component.
        /// </summary>
        internal void SetPort(int Value) {
            Devart.Odac.Units.Ora.SetSubscriptionPort(Value);
        }
        
        /// <summary>
        /// Copies the values into the existing FOptions with Assign and does not replace the
        /// reference. FOptions therefore stays the object created in the constructor and freed in
        /// Dispose.
        /// </summary>
        internal void SetOptions([In] TOraChangeNotificationOptions Value) {
            FOptions.Assign(Value);
        }
        
        /// <summary>
        /// The getter returns the cached field. The setter goes through SetEnabled so the
        /// subscription is updated as well.
        /// </summary>
        [DefaultValue(((short)(-1)))]
        [Browsable(true)]
        public bool Enabled {
            get {
                bool Result = FEnabled;
                return Result;
            }
            set {
                SetEnabled(value);
            }
        }
        
        /// <summary>
        /// The setter copies from the given object and keeps it separate. Later changes to the
        /// argument do not reach this component.
        /// </summary>
        [Browsable(true)]
        public TOraChangeNotificationOptions Options {
            get {
                TOraChangeNotificationOptions Result = FOptions;
                return Result;
            }
            [param: In]
            set {
                SetOptions(value);
            }
        }
        
        /// <summary>
        /// The field is never set in the constructor, so it starts at 0, which matches the declared
        /// default.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(true)]
        public int TimeOut {
            get {
                int Result = FTimeOut;
                return Result;
            }
            set {
                SetTimeOut(value);
            }
        }
        
        /// <summary>
        /// The constructor sets this to cnoInsert | cnoUpdate | cnoDelete. The setter forwards the
        /// value to the subscription as a byte.
        /// </summary>
        [DefaultValue(((short)(7)))]
        [Browsable(true)]
        public ChangeNotifyDmlFlags Operations {
            get {
                ChangeNotifyDmlFlags Result = FOperations;
                return Result;
            }
            set {
                SetOperations(value);
            }
        }
        
        /// <summary>
        /// Read-only and hidden from the designer, because the value comes live from the
        /// subscription.
        /// </summary>
        [Browsable(false)]
        public bool Active {
            get {
                bool Result = GetActive();
                return Result;
            }
        }
        
        /// <summary>
        /// Hidden from the designer. It reads and writes the Persistent flag inside Options.
        /// </summary>
        [Browsable(false)]
        public bool Persistent {
            get {
                bool Result = GetPersistent();
                return Result;
            }
            set {
                SetPersistent(value);
            }
        }
        
        /// <summary>
        /// Hidden from the designer. Its value lives in the Ora unit and not in this instance.
        /// </summary>
        [Browsable(false)]
        public int Port {
            get {
                int Result = GetPort();
                return Result;
            }
            set {
                SetPort(value);
            }
        }
        
        /// <summary>
        /// The event holds a single handler. Adding one replaces the previous handler instead of
        /// combining them. Removing clears the event only when the given delegate is the same
        /// object as the stored one. For example, after adding A and then B only B is stored, and
        /// removing A leaves B in place.
        /// </summary>
        public event TOraChangeNotificationEvent OnChange {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (((object)get_OnChange() == (object)value)) {
                    set_OnChange(null);
                }
            }
        }
        
        /// <summary>
        /// Synchronized on the instance, like the event accessors, so reads and writes of FOnChange
        /// do not interleave with add or remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOraChangeNotificationEvent get_OnChange() {
            TOraChangeNotificationEvent Result = FOnChange;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TOraChangeNotificationEvent Value) {
            FOnChange = Value;
        }
        
        /// <summary>
        /// Chooses the session for a connection step in this order: the argument if it is not null,
        /// then this component's Session, then DefSession when UseDefSession is set. Otherwise it
        /// returns null. For example, a null argument with no own session and UseDefSession false
        /// yields null.
        /// </summary>
        protected internal TOraSession UsedConnection(TOraSession Session) {
            TOraSession Result;
            if ((Session != null)) {
                Result = Session;
            }
            else {
                if ((this.Session != null)) {
                    Result = this.Session;
                }
                else {
                    if (Devart.Odac.Units.Ora.UseDefSession) {
                        Result = Devart.Odac.Units.Ora.DefSession;
                    }
                    else {
                        Result = null;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Raises a database error with the session-not-defined message when no session can be
        /// resolved. Otherwise it connects the resolved session. UsedConnection is evaluated again
        /// for the connect call, so both calls must resolve to the same session.
        /// </summary>
        protected internal void BeginConnection(TOraSession Session) {
            if ((UsedConnection(Session) == null)) {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SSessionNotDefined"), null);
            }
            TDBAccessUtils.InternalConnect(TDBAccessUtils.DBAccessUtilsFactory.DefaultInstance, UsedConnection(Session));
        }
        
        /// <summary>
        /// Disconnects whichever session UsedConnection resolves for the same argument. Callers
        /// pair it with BeginConnection inside try/finally.
        /// </summary>
        protected internal void EndConnection(TOraSession Session) {
            TDBAccessUtils.InternalDisconnect(TDBAccessUtils.DBAccessUtilsFactory.DefaultInstance, UsedConnection(Session));
        }
        
        /// <summary>
        /// Called through the subscription's handler that the constructor set up. The user handler
        /// always runs first, for every kind of event.
        /// </summary>
        protected internal void DoOnChange(ChangeNotifyEventKind NotifyType, OraCollection TableChanges) {
            if ((FOnChange != null)) {
                FOnChange(this, NotifyType, TableChanges);
            }
            // Only object-change events are passed on to datasets. Other kinds reach the user
            // handler alone.
            if ((NotifyType == ChangeNotifyEventKind.cneObjChange)) {
                TOraDataSet DataSet;
                // The count is read once before the loop. The guard before the do-while skips the
                // loop when the list is empty.
                int I = FDatasets.Count;
                int Index = 0;
                if ((Index < I)) {
                    do {
                        // Entries are cast with as, so each entry in FDatasets is expected to be a
                        // TOraDataSet.
                        DataSet = (FDatasets[Index] as TOraDataSet);
                        // A dataset is refreshed only when it is open and its options ask for
                        // change notifications to be reflected.
                        if (DataSet.Active) {
                            if (DataSet.Options.ReflectChangeNotify) {
                                DataSet.ReflectChanges(TableChanges);
                            }
                        }
                        Index = (Index + 1);
                    }
                    while ((Index != I));
                }
            }
        }
        
        /// <summary>
        /// The subscription's OnChange is bound to DoOnChange here, before any registration can
        /// happen. Enabled starts true and Operations covers insert, update and delete. FOptions is
        /// created with this component as its owner.
        /// </summary>
        public TOraChangeNotification(System.ComponentModel.Component AOwner) : 
                base() {
            TComponentHelper.Create(this, AOwner);
            FDatasets = new TDAList();
            FIChangeNotification = new ChangeSubscription();
            FIChangeNotification.set_OnChange(new TableChangeNotifyHandler(this.DoOnChange));
            FEnabled = true;
            FOperations = (ChangeNotifyDmlFlags.cnoInsert | ChangeNotifyDmlFlags.cnoUpdate | ChangeNotifyDmlFlags.cnoDelete);
            FOptions = new TOraChangeNotificationOptions(this);
        }
        
        /// <summary>
        /// The Disposed_ flag makes repeated calls do nothing. The registration is removed while
        /// the subscription still exists, resolving the session from FSession through
        /// UsedConnection, which may fall back to the default session. Only after that is the
        /// component taken out of the session's list.
        /// </summary>
        public virtual void Dispose() {
            if (!Disposed_) {
                if (Active) {
                    RemoveRegistration(FSession);
                }
                if ((FSession != null)) {
                    FSession.FChangeNotifications.Remove(this);
                }
                // Walks FDatasets from the last index down to 0 and clears each dataset's
                // ChangeNotification. Only after that are the list and the subscription freed.
                int I = (FDatasets.Count - 1);
                if ((I >= 0)) {
                    do {
                        (FDatasets[I] as TOraDataSet).ChangeNotification = null;
                        I = (I - 1);
                    }
                    while ((I != -1));
                }
                // Frees the subscription, then the dataset list, then the options. The base
                // Dispose runs last, and the disposed flag is set only after it returns.
                FIChangeNotification.Free();
                FDatasets.Free();
                FOptions.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Opens a connection on the resolved session and unregisters the subscription on that
        /// session's FIConnection. The connection is closed in finally, so it is released even when
        /// Unregister throws. With no resolvable session, BeginConnection raises before anything is
        /// unregistered.
        /// </summary>
        public void RemoveRegistration(TOraSession Session) {
            BeginConnection(Session);
            try {
                FIChangeNotification.Unregister(UsedConnection(Session).FIConnection);
            }
            finally {
                EndConnection(Session);
            }
        }
        
        /// <summary>
        /// Setting this goes through SetSession, which keeps the session's FChangeNotifications
        /// list in step.
        /// </summary>
        protected internal TOraSession Session {
            get {
                TOraSession Result = FSession;
                return Result;
            }
            set {
                SetSession(value);
            }
        }
        
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ChangeNotificationFactory : ClassReference {
            /// <summary>
            /// Shared factory instance, created by the static constructor below.
            /// </summary>
            public static ChangeNotificationFactory DefaultInstance;
            
            /// <summary>
            /// Creates the shared instance and then makes sure the outer class's static constructor
            /// has run. That in turn runs the Ora unit's static initialization.
            /// </summary>
            static ChangeNotificationFactory() {
                DefaultInstance = new TOraChangeNotification.ChangeNotificationFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraChangeNotification).TypeHandle);
            }
            
            /// <summary>
            /// Records the type handle of the class this factory creates.
            /// </summary>
            public ChangeNotificationFactory() {
                FInstanceTypeHandle = typeof(TOraChangeNotification).TypeHandle;
            }
            
            /// <summary>
            /// Builds a new component with the given owner, using the public constructor.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
                object Result = new TOraChangeNotification(AOwner);
                return Result;
            }
            
            /// <summary>
            /// Passes the register or unregister request, with the class and program ids, to
            /// TComponentHelper.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
        
        /// <summary>
        /// Runs the Ora unit's class constructor first, so its static state such as DefSession,
        /// UseDefSession and the subscription port is initialized before this class uses it.
        /// </summary>
        static TOraChangeNotification() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }
        
        /// <summary>
        /// This and the following public members pass straight to TComponentHelper with this
        /// component as the first argument. They add no state or checks of their own.
        /// </summary>
        public System.ComponentModel.Component FindComponent([In] string AName) {
            return TComponentHelper.FindComponent(this, AName);
        }
        
        public void DestroyComponents() {
            TComponentHelper.DestroyComponents(this);
        }
        
        public void Destroying() {
            TComponentHelper.Destroying(this);
        }
        
        public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action) {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        
        public Elrevia.Vcl.TComponentEnumerator GetEnumerator() {
            return TComponentHelper.GetEnumerator(this);
        }
        
        public virtual System.ComponentModel.Component GetParentComponent() {
            return TComponentHelper.GetParentComponent(this);
        }
        
        public virtual string GetNamePath() {
            return TComponentHelper.GetNamePath(this);
        }
        
        /// <summary>
        /// Name reads through GetName and writes through the virtual SetName, so an override of
        /// SetName also applies to the property.
        /// </summary>
        [return: TComponentName()]
        protected internal string GetName() {
            return TComponentHelper.GetName(this);
        }
        
        [TComponentName()]
        public string Name {
            [return: TComponentName()]
            get {
                string Result = GetName();
                return Result;
            }
            set {
                this.SetName(value);
            }
        }
        
        public virtual bool HasParent() {
            return TComponentHelper.HasParent(this);
        }
        
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        
        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        
        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            TComponentHelper.SetParentComponent(this, Value);
        }
        
        /// <summary>
        /// Virtual so that subclasses can change renaming. Both the Name setter and the
        /// IComponentHost implementation call it.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName()] string NewName) {
            TComponentHelper.SetName(this, NewName);
        }
        
        public void SetSubComponent(bool IsSubComponent) {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        
        [return: Variant()]
        protected internal object GetTag() {
            return TComponentHelper.GetTag(this);
        }
        
        /// <summary>
        /// Tag is stored by TComponentHelper, not in a field of this class. The getter and setter
        /// go through GetTag and SetTag.
        /// </summary>
        [Variant()]
        [Browsable(true)]
        public object Tag {
            [return: Variant()]
            get {
                return this.GetTag();
            }
            [param: Variant()]
            set {
                this.SetTag(value);
            }
        }
        
        protected internal void SetTag([Variant()] object Value) {
            TComponentHelper.SetTag(this, Value);
        }
        
        public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action) {
            return TComponentHelper.UpdateAction(this, Action);
        }
        
        public bool IsImplementorOf([In] [IInterface()] object I) {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        
        public bool ReferenceInterface([In] [IInterface()] object I, Elrevia.Vcl.TOperation Operation) {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        public bool stored_Name() {
            return TComponentHelper.stored_Name(this);
        }
        
        protected internal void ChangeName([In] [TComponentName()] string NewName) {
            TComponentHelper.ChangeName(this, NewName);
        }
        
        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer) {
            TComponentHelper.DefineProperties(this, Filer);
        }
        
        protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        
        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            System.ComponentModel.Component Result = TComponentHelper.GetChildOwner(this);
            return Result;
        }
        
        protected internal virtual System.ComponentModel.Component GetChildParent() {
            System.ComponentModel.Component Result = TComponentHelper.GetChildParent(this);
            return Result;
        }
        
        protected internal virtual System.MarshalByRefObject GetOwner() {
            return TComponentHelper.GetOwner(this);
        }
        
        protected internal Elrevia.Vcl.TComponentSite GetSiteObject() {
            Elrevia.Vcl.TComponentSite Result = TComponentHelper.GetSiteObject(this);
            return Result;
        }
        
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        
        protected internal virtual void Loaded() {
            TComponentHelper.Loaded(this);
        }
        
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation) {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        
        protected internal virtual void PaletteCreated() {
            TComponentHelper.PaletteCreated(this);
        }
        
        protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader) {
            TComponentHelper.ReadState(this, Reader);
        }
        
        protected internal void SetAncestor(bool Value) {
            TComponentHelper.SetAncestor(this, Value);
        }
        
        /// <summary>
        /// SetChildren defaults to true, so by default the designing state is also applied to child
        /// components.
        /// </summary>
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        
        protected internal void SetInline(bool Value) {
            TComponentHelper.SetInline(this, Value);
        }
        
        protected internal void SetDesignInstance(bool Value) {
            TComponentHelper.SetDesignInstance(this, Value);
        }
        
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        
        protected internal virtual void Updating() {
            TComponentHelper.Updating(this);
        }
        
        protected internal virtual void Updated() {
            TComponentHelper.Updated(this);
        }
        
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer) {
            TComponentHelper.WriteState(this, Writer);
        }
        
        /// <summary>
        /// The explicit IComponentHost and IPersistentObject members below forward to the protected
        /// virtual methods above. Callers that go through the interfaces still reach subclass
        /// overrides.
        /// </summary>
        void Elrevia.Vcl.IComponentHost.SetName(string NewName) {
            this.SetName(NewName);
        }
        
        void Elrevia.Vcl.IComponentHost.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }
        
        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildOwner() {
            return this.GetChildOwner();
        }
        
        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildParent() {
            return this.GetChildParent();
        }
        
        void Elrevia.Vcl.IComponentHost.Loaded() {
            this.Loaded();
        }
        
        void Elrevia.Vcl.IComponentHost.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation) {
            this.Notification(AComponent, Operation);
        }
        
        void Elrevia.Vcl.IComponentHost.PaletteCreated() {
            this.PaletteCreated();
        }
        
        void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner() {
            return this.GetOwner();
        }
        
        void Elrevia.Vcl.IComponentHost.ReadState(Elrevia.Vcl.TReader Reader) {
            this.ReadState(Reader);
        }
        
        void Elrevia.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }
        
        void Elrevia.Vcl.IComponentHost.Updating() {
            this.Updating();
        }
        
        void Elrevia.Vcl.IComponentHost.Updated() {
            this.Updated();
        }
        
        void Elrevia.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        
        void Elrevia.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }
        
        void Elrevia.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }
        
        void Elrevia.Vcl.IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer) {
            this.WriteState(Writer);
        }
        
        /// <summary>
        /// Returns the class reference for this object from TObjectHelper.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// These static class-level queries take the factory as Self, in place of an instance of
        /// this component, and pass it to TObjectHelper.
        /// </summary>
        [TMethod(0x4)]
        public static string ClassName(ChangeNotificationFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4)]
        public static bool ClassNameIs(ChangeNotificationFactory Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ChangeNotificationFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4)]
        public static System.Type ClassInfo(ChangeNotificationFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4)]
        public static bool InheritsFrom(ChangeNotificationFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4)]
        public static MemberInfo MethodAddress(ChangeNotificationFactory Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4)]
        public static string MethodName(ChangeNotificationFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// Looks up a field by name through TObjectHelper on this instance.
        /// </summary>
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Free goes through TObjectHelper with this instance, separately from the Dispose method
        /// above.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// The interface member forwards to the protected virtual AssignTo, so an override is
        /// honored.
        /// </summary>
        void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        /// <summary>
        /// Copies state from Source through TPersistentHelper. The Options setter uses the same
        /// kind of Assign on FOptions.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
    }
}
