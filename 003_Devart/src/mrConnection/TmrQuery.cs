/*
 * Wraps a dataset query as a component. The static open helpers either open a dataset on the
 * calling thread or hand it to a TthQuery worker and wait on its status while pumping messages. A
 * timeout, a cancel or an error from that wait becomes a return value or an exception. SetSQL,
 * DataSet and Executer throw NotSupportedException here, so a working query must override them.
 * Most remaining members forward to TComponentHelper, TPersistentHelper or TObjectHelper, and the
 * explicit interface methods route to the protected virtual ones so a subclass override is also
 * reached through IComponentHost or IPersistentObject. QueryFactory holds the class reference
 * passed as Self to the static methods.
 */
namespace mrConnection {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using mrCommun;
    using mrCommun.Units;
    using mrResourceString.Units;
    using thQuery;
    
    
    [TUnitNameAttribute("mrConnection")]
    public partial class TmrQuery : Component, IComponentHost, IPersistentObject {
        
        /// <summary>
        /// Shared body of ClassOpenQuery and ClassPatienceOpenQuery. It returns true when the
        /// dataset is opened directly, or when the worker ends in any status other than sAnnule or
        /// sErreur. It returns false when the worker ends as sAnnule, and it raises on timeout or
        /// on sErreur.
        /// </summary>
        [TMethodAttribute(4)]
        internal static bool ClassCommonOpenQuery(QueryFactory Self, TDataSet aDataSet, bool aIsOpenDansThread, bool aIsGererTimeOut, [TTime()] TDateTime aTimeOut, bool aGererfAttente) {
            thQuery.TthQuery v_Thread;
            bool v_Resultat;
            // Without a thread, Open runs synchronously and any exception it raises reaches the
            // caller as is; otherwise the result is true.
            if ((!(aIsOpenDansThread))) {
                v_Resultat = true;
                aDataSet.Open();
            }
            else {
                // The worker receives the dataset; its Statut is the only state read back here,
                // plus MessageErreur when the status is sErreur.
                v_Thread = new TthQuery(false, aDataSet);
                // Start time for the timeout. Elapsed time is Now minus this value and is compared
                // directly with aTimeOut, so both are TDateTime amounts.
                TDateTime v_Tempo1 = SysUtils.Now();
                try {
                    v_Resultat = false;
                    TDateTime v_Tempo2;
                    // Polls until the thread leaves sEnCours, pumping messages on each pass so the
                    // window keeps responding. With aIsGererTimeOut false, only a status change
                    // ends the wait.
                    do {
                        v_Tempo2 = SysUtils.Now();
                        Forms.Application.ProcessMessages();
                    }
                    // Example: with aIsGererTimeOut true and aTimeOut = T, a pass whose elapsed
                    // time is just above T ends the loop even if the worker is still sEnCours.
                    while (((TmrStatutQuery.sEnCours == v_Thread.Statut) 
                                && ((!(aIsGererTimeOut)) 
                                || ((v_Tempo2 - v_Tempo1) <= aTimeOut))));
                    v_Resultat = true;
                    // The timeout test looks at elapsed time only, not at the status. If the
                    // worker finished during the same pass in which elapsed time passed aTimeOut,
                    // rs_DelaiDepasse is still raised. Elapsed time is taken before
                    // ProcessMessages on the last pass.
                    if ((aIsGererTimeOut 
                                && ((v_Tempo2 - v_Tempo1) > aTimeOut))) {
                        // The worker is marked sAnnule before the exception is raised; the finally
                        // block still frees it.
                        v_Thread.Statut = TmrStatutQuery.sAnnule;
                        throw new Exception(mrResourceString.rs_DelaiDepasse);
                    }
                    // A status of sAnnule reached during the wait makes the method return false
                    // instead of raising.
                    if ((v_Thread.Statut == TmrStatutQuery.sAnnule)) {
                        v_Resultat = false;
                    }
                    // An error status becomes an ExceptionDetail carrying the open-failure
                    // resource text and the worker's own message.
                    if ((v_Thread.Statut == TmrStatutQuery.sErreur)) {
                        throw new ExceptionDetail(mrResourceString.rs_ImpOuvrirRequete, v_Thread.MessageErreur);
                    }
                }
                finally {
                    // Runs on every exit from the try block, including the timeout and error
                    // exceptions, so the worker is freed whatever the outcome.
                    v_Thread.Free();
                }
            }
            return v_Resultat;
        }
        
        /// <summary>
        /// Returns aTexte unchanged; callers can pass text through it without any effect on it.
        /// </summary>
        protected internal string TraiterTexteSQL(string aTexte) {
            string v_Resultat = aTexte;
            return v_Resultat;
        }
        
        /// <summary>
        /// Releases the query through Free, which hands the object to TObjectHelper.Free.
        /// </summary>
        public virtual void Liberer() {
            this.Free();
        }
        
        /// <summary>
        /// The query text, the dataset it opens and the statement run without a result are
        /// supplied by the query of each physical layer; the base query has none.
        /// </summary>
        public virtual void SetSQL(string aTexte) {
            throw new NotSupportedException();
        }
        
        public virtual TDataSet DataSet() {
            throw new NotSupportedException();
        }
        
        public virtual void Executer() {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Calls ClassCommonOpenQuery with aGererfAttente false; its results and exceptions are
        /// those of ClassCommonOpenQuery.
        /// </summary>
        [TMethodAttribute(4)]
        public static bool ClassPatienceOpenQuery(QueryFactory Self, TDataSet aDataSet, bool aIsOpenDansThread, bool aIsGererTimeOut, [TTime()] TDateTime aTimeOut) {
            bool v_Resultat = TmrQuery.ClassCommonOpenQuery(Self, aDataSet, aIsOpenDansThread, aIsGererTimeOut, aTimeOut, false);
            return v_Resultat;
        }
        
        /// <summary>
        /// Same as ClassPatienceOpenQuery except that aGererfAttente is passed as true.
        /// </summary>
        [TMethodAttribute(4)]
        public static bool ClassOpenQuery(QueryFactory Self, TDataSet aDataSet, bool aIsOpenDansThread, bool aIsGererTimeOut, [TTime()] TDateTime aTimeOut) {
            bool v_Resultat = TmrQuery.ClassCommonOpenQuery(Self, aDataSet, aIsOpenDansThread, aIsGererTimeOut, aTimeOut, true);
            return v_Resultat;
        }
        
        /// <summary>
        /// get_Name and set_Name form the property-style pair. Both set_Name and
        /// IComponentHost.SetName reach the virtual SetName, so a subclass override applies on
        /// every path.
        /// </summary>
        [return: TComponentName()]
        protected internal string GetName() {
            return TComponentHelper.GetName(this);
        }
        
        [SpecialName]
        [return: TComponentName()]
        public string get_Name() {
            string v_Resultat = this.GetName();
            return v_Resultat;
        }
        
        protected internal virtual void SetName([TComponentName()] string NewName) {
            TComponentHelper.SetName(this, NewName);
        }
        
        void IComponentHost.SetName(string NewName) {
            this.SetName(NewName);
        }
        
        [SpecialName]
        public void set_Name([TComponentName()] string NewName) {
            this.SetName(NewName);
        }
        
        /// <summary>
        /// Whether Name is written when the component is streamed is decided entirely by
        /// TComponentHelper.
        /// </summary>
        public bool stored_Name() {
            return TComponentHelper.stored_Name(this);
        }
        
        [return: Elrevia.Vcl.Variant()]
        protected internal object GetTag() {
            return TComponentHelper.GetTag(this);
        }
        
        /// <summary>
        /// Tag holds no field of its own; GetTag and SetTag store and read the value through
        /// TComponentHelper.
        /// </summary>
        [BrowsableAttribute(true)]
        [Elrevia.Vcl.Variant()]
        public object Tag {
            [return: Elrevia.Vcl.Variant()]
            get {
                object v_Resultat = this.GetTag();
                return v_Resultat;
            }
            [param: Elrevia.Vcl.Variant()]
            set {
                this.SetTag(value);
            }
        }
        
        protected internal void SetTag([Elrevia.Vcl.Variant()] object Value) {
            TComponentHelper.SetTag(this, Value);
        }
        
        protected internal void ChangeName([TComponentName()] string NewName) {
            TComponentHelper.ChangeName(this, NewName);
        }
        
        /// <summary>
        /// DefineProperties, ReadState and WriteState are virtual and delegate to TComponentHelper.
        /// The explicit IPersistentObject and IComponentHost members call them, so an override is
        /// honoured whichever interface the filer uses.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer) {
            TComponentHelper.DefineProperties(this, Filer);
        }
        
        void IPersistentObject.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        /// <summary>
        /// Child enumeration and ownership queries; each explicit interface member below forwards
        /// to the matching virtual method and returns its value unchanged.
        /// </summary>
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) {
            this.GetChildren(Proc, Root);
        }
        
        protected internal virtual Component GetChildOwner() {
            return TComponentHelper.GetChildOwner(this);
        }
        
        Component IComponentHost.GetChildOwner() {
            Component v_Resultat = this.GetChildOwner();
            return v_Resultat;
        }
        
        protected internal virtual Component GetChildParent() {
            return TComponentHelper.GetChildParent(this);
        }
        
        Component IComponentHost.GetChildParent() {
            Component v_Resultat = this.GetChildParent();
            return v_Resultat;
        }
        
        protected internal virtual MarshalByRefObject GetOwner() {
            return TComponentHelper.GetOwner(this);
        }
        
        MarshalByRefObject IPersistentObject.GetOwner() {
            MarshalByRefObject v_Resultat = this.GetOwner();
            return v_Resultat;
        }
        
        protected internal TComponentSite GetSiteObject() {
            return TComponentHelper.GetSiteObject(this);
        }
        
        protected internal void HandleDisposed(object Sender, EventArgs Args) {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        
        /// <summary>
        /// Loaded, Notification, PaletteCreated, Updating and Updated follow one pattern: a virtual
        /// method delegating to TComponentHelper, plus an explicit IComponentHost forwarder.
        /// </summary>
        protected internal virtual void Loaded() {
            TComponentHelper.Loaded(this);
        }
        
        void IComponentHost.Loaded() {
            this.Loaded();
        }
        
        protected internal virtual void Notification(Component AComponent, TOperation Operation) {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        
        void IComponentHost.Notification(Component AComponent, TOperation Operation) {
            this.Notification(AComponent, Operation);
        }
        
        protected internal virtual void PaletteCreated() {
            TComponentHelper.PaletteCreated(this);
        }
        
        void IComponentHost.PaletteCreated() {
            this.PaletteCreated();
        }
        
        protected internal virtual void ReadState(TReader Reader) {
            TComponentHelper.ReadState(this, Reader);
        }
        
        void IComponentHost.ReadState(TReader Reader) {
            this.ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value) {
            TComponentHelper.SetAncestor(this, Value);
        }
        
        /// <summary>
        /// SetChildren defaults to true through DefaultParameterValue and is passed on to
        /// TComponentHelper.SetDesigning as given.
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
        
        protected internal virtual void SetChildOrder(Component Child, int Order) {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        
        void IComponentHost.SetChildOrder(Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }
        
        protected internal virtual void Updating() {
            TComponentHelper.Updating(this);
        }
        
        void IComponentHost.Updating() {
            this.Updating();
        }
        
        protected internal virtual void Updated() {
            TComponentHelper.Updated(this);
        }
        
        void IComponentHost.Updated() {
            this.Updated();
        }
        
        /// <summary>
        /// Rename, container and insert validation; no exception is caught here, so any exception
        /// raised by TComponentHelper reaches the caller.
        /// </summary>
        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(Component AComponent) {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        void IComponentHost.ValidateContainer(Component AComponent) {
            this.ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(Component AComponent) {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        void IComponentHost.ValidateInsert(Component AComponent) {
            this.ValidateInsert(AComponent);
        }
        
        protected internal virtual void WriteState(TWriter Writer) {
            TComponentHelper.WriteState(this, Writer);
        }
        
        void IComponentHost.WriteState(TWriter Writer) {
            this.WriteState(Writer);
        }
        
        /// <summary>
        /// Creates the component under AOwner through TComponentHelper.Create; the parameterless
        /// constructor further down does not call it.
        /// </summary>
        public TmrQuery(Component AOwner) {
            TComponentHelper.Create(this, AOwner);
        }
        
        /// <summary>
        /// Ownership, lookup and notification helpers, each delegating to TComponentHelper with
        /// this object as the component acted on.
        /// </summary>
        public void DestroyComponents() {
            TComponentHelper.DestroyComponents(this);
        }
        
        public void Destroying() {
            TComponentHelper.Destroying(this);
        }
        
        public virtual bool ExecuteAction(TBasicAction Action) {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        
        public Component FindComponent(string AName) {
            return TComponentHelper.FindComponent(this, AName);
        }
        
        public void FreeNotification(Component AComponent) {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        
        public void RemoveFreeNotification(Component AComponent) {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        
        public TComponentEnumerator GetEnumerator() {
            return TComponentHelper.GetEnumerator(this);
        }
        
        public virtual Component GetParentComponent() {
            return TComponentHelper.GetParentComponent(this);
        }
        
        public virtual string GetNamePath() {
            return TComponentHelper.GetNamePath(this);
        }
        
        public virtual bool HasParent() {
            return TComponentHelper.HasParent(this);
        }
        
        public void InsertComponent(Component AComponent) {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        
        public void RemoveComponent(Component AComponent) {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        
        public virtual void SetParentComponent(Component Value) {
            TComponentHelper.SetParentComponent(this, Value);
        }
        
        public void SetSubComponent(bool IsSubComponent) {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        
        public virtual bool UpdateAction(TBasicAction Action) {
            return TComponentHelper.UpdateAction(this, Action);
        }
        
        public bool IsImplementorOf([IInterface()] object I) {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        
        public bool ReferenceInterface([IInterface()] object I, TOperation Operation) {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        /// <summary>
        /// Static helpers that act on the given Instance rather than on this object.
        /// </summary>
        public static void ChangeComponentName(Component Instance, string NewName) {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(Component Instance, Component Parent) {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Assign and AssignTo copy through TPersistentHelper; AssignTo is also reachable through
        /// IPersistentObject.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void IPersistentObject.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Class-level queries take the QueryFactory as Self, standing for the class itself, and
        /// answer through TObjectHelper.
        /// </summary>
        [TMethodAttribute(4)]
        public static string ClassName(QueryFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4)]
        public static bool ClassNameIs(QueryFactory Self, string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(QueryFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4)]
        public static Type ClassInfo(QueryFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4)]
        public static bool InheritsFrom(QueryFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(QueryFactory Self, string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4)]
        public static string MethodName(QueryFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress(string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Builds the object without calling TComponentHelper.Create; QueryFactory.Create() uses
        /// this constructor.
        /// </summary>
        public TmrQuery() {
        }
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class QueryFactory : ClassReference {
            /// <summary>
            /// Set once by the static constructor; QueryClass and queryFactoryInstance both return
            /// this same object.
            /// </summary>
            public static QueryFactory Instance;
            public static QueryFactory QueryClass => Instance;
            public static QueryFactory queryFactoryInstance => Instance;
            
            
            #region Constructeur QueryFactory
            /// <summary>
            /// Records the TmrQuery type handle so this class reference describes TmrQuery.
            /// </summary>
            public QueryFactory() {
                FInstanceTypeHandle = typeof(TmrQuery).TypeHandle;
            }
            
            static QueryFactory() {
                Instance = new QueryFactory();
            }
            #endregion
            
            /// <summary>
            /// Delegates the registry update for the given ClassID and ProgID to TComponentHelper.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID) {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
            
            /// <summary>
            /// Builds an owned TmrQuery; the result is typed object, so callers must cast it.
            /// </summary>
            public virtual object Create(Component AOwner) {
                object v_Resultat = new TmrQuery(AOwner);
                return v_Resultat;
            }
            
            /// <summary>
            /// Builds a TmrQuery through the parameterless constructor, with no owner.
            /// </summary>
            public virtual object Create() {
                object v_Resultat = new TmrQuery();
                return v_Resultat;
            }
        }
    }
}
