/*
 * Counts down thirty seconds on a button caption, then fires a completion event. The constructor
 * starts a one-second TTimer whose tick handler, TimerTimer, decrements FCountSeconde and rewrites
 * the caption as the message followed by the remaining seconds in parentheses. On reaching zero it
 * disables the timer and calls OnTimerFini with the form as sender. Liberer stops and frees the
 * timer and then this component. Most other members forward component, persistence and class
 * operations to TComponentHelper, TPersistentHelper and TObjectHelper, with explicit interface
 * members routed back to the virtual methods. TmrTimerFactory is the metaclass that constructs
 * instances.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace mrTimer 
{
    [Elrevia.Delphi.TUnitNameAttribute("mrTimer")]
    public partial class TmrTimer : Component, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject 
    {
        /// <summary>
        /// Owner passed to TComponentHelper.Create, and the Sender given to OnTimerFini.
        /// </summary>
        protected internal Component FForm;
        /// <summary>
        /// May be null; the countdown then runs without touching any caption.
        /// </summary>
        protected internal TButton FButton;
        /// <summary>
        /// Caption prefix; the remaining seconds are appended by SyntaxerTexte.
        /// </summary>
        protected internal string FMessage;
        /// <summary>
        /// Created with no owner; Liberer disables and frees it.
        /// </summary>
        protected internal TTimer FTimer;
        /// <summary>
        /// Remaining seconds, starting at 30 and lowered by one per tick.
        /// </summary>
        protected internal int FCountSeconde;
        /// <summary>
        /// A single handler, not a multicast list: adding replaces it, and removing clears it only
        /// for the same delegate.
        /// </summary>
        protected internal TNotifyEvent FOnTimerFini;

        /// <summary>
        /// Decrement comes first. Starting at 30, tick 1 leaves 29 and shows "(29)", and tick 29
        /// leaves 1 and shows "(1)". Tick 30 leaves 0, which fails the &gt; 0 test, so the event
        /// fires about thirty seconds in and the caption never shows "(0)".
        /// </summary>
        internal void TimerTimer(object Sender)
        {
              FCountSeconde--;
              if (FCountSeconde > 0)
              {
                 if (FButton != null)
                    FButton.Caption = SyntaxerTexte(FMessage);
              }
              else
              {
                 // Stopping the timer before calling the handler keeps later ticks from lowering
                 // the count further or firing the event again.
                 FTimer.Enabled = false;
                 if (FOnTimerFini != null)
                    FOnTimerFini(FForm);
              };
        }

        /// <summary>
        /// Plain assignment, so a new value replaces any earlier handler; the synchronized
        /// accessors below call this.
        /// </summary>
        internal void SetOnTimerFini([In] Elrevia.Vcl.TNotifyEvent Value)
        {
            FOnTimerFini = Value;
        }


        /// <summary>
        /// Owner registration is delegated to TComponentHelper with aForm as the owner, before any
        /// field is set.
        /// </summary>
        public TmrTimer(Component aForm, TButton aButton, string aMessage)
        {
            TComponentHelper.Create(this, aForm);
            FForm = aForm;
            FButton = aButton;
            FMessage = aMessage;
            FTimer = new TTimer(null);
            // Thirty ticks of 1000 ms: OnTimerFini fires roughly thirty seconds after
            // construction, and the countdown starts at once.
            FCountSeconde = 30;
            FTimer.Interval = 1000;
            FTimer.Enabled = true;
            FTimer.OnTimer = TimerTimer;
            // Same format as SyntaxerTexte: a message "Close" gives "Close (30)".
            if (FButton != null)
                FButton.Caption = FMessage + " (" + SysUtils.IntToStr(FCountSeconde) + ")";
        }

        /// <summary>
        /// Order matters: the timer is disabled and freed before this component is freed, so no
        /// tick runs TimerTimer on a freed instance.
        /// </summary>
        public void Liberer()
        {
            FTimer.Enabled = false;
            FTimer.Free();
            Free();
        }

        /// <summary>
        /// Reads the current FCountSeconde: "Close" with 12 seconds left gives "Close (12)".
        /// </summary>
        public string SyntaxerTexte(string aTexte)
        {
            string Result = aTexte + " (" + SysUtils.IntToStr(FCountSeconde) + ")";
            return Result;
        }

        #region Events support
        
        /// <summary>
        /// Synchronized instance methods lock on this object, so the getter, setter and event
        /// accessors cannot interleave across threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnTimerFini()
        {
            TNotifyEvent Result = FOnTimerFini;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnTimerFini([In] TNotifyEvent Value)
        {
            // Routes through SetOnTimerFini, so the setter and the event's add share one
            // assignment path.
            SetOnTimerFini(Value);
        }
        
        /// <summary>
        /// Browsable(false) keeps the event out of the designer's property list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnTimerFini
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Adding replaces the current handler rather than combining delegates.
                set_OnTimerFini(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Clears the handler only when the delegate being removed equals the current one;
                // removing any other value changes nothing.
                if (get_OnTimerFini() == value)
                    set_OnTimerFini(null);
            }
        }
        #endregion

        #region Delegate additions

        /// <summary>
        /// Name, Tag and the ownership and streaming members that follow keep no state in this
        /// class; each passes this instance to TComponentHelper.
        /// </summary>
        [return: TComponentName()]
        protected internal string GetName() {
            return TComponentHelper.GetName(this);
        }
        
        [return: TComponentName()]
        public string get_Name() {
            string Result = GetName();
            return Result;
        }
        
        protected internal virtual void SetName([In] [TComponentName()] string NewName) {
            TComponentHelper.SetName(this, NewName);
        }
        
        /// <summary>
        /// Explicit interface members call the protected virtual versions, so a subclass override
        /// is also reached through IComponentHost.
        /// </summary>
        void Elrevia.Vcl.IComponentHost.SetName(string NewName) {
            this.SetName(NewName);
        }
        
        public void set_Name([In] [TComponentName()] string NewName) {
            SetName(NewName);
        }
        
        /// <summary>
        /// Whether Name is stored is decided by TComponentHelper, not by this class.
        /// </summary>
        public bool stored_Name() {
            return TComponentHelper.stored_Name(this);
        }
        
        [return: Variant()]
        protected internal object GetTag() {
            return TComponentHelper.GetTag(this);
        }
        
        /// <summary>
        /// Variant-typed property whose getter and setter go through GetTag and SetTag.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Variant()]
        public object Tag
        {
            [return: Variant()]
            get {
                object Result = GetTag();
                return Result;
            }
            [param: Variant()]
            set {
                SetTag(value);
            }
        }
        
        protected internal void SetTag([Variant()] object Value) {
            TComponentHelper.SetTag(this, Value);
        }
        
        /// <summary>
        /// ChangeName is passed straight to TComponentHelper.ChangeName, a separate call from
        /// SetName.
        /// </summary>
        protected internal void ChangeName([In] [TComponentName()] string NewName) {
            TComponentHelper.ChangeName(this, NewName);
        }
        
        /// <summary>
        /// Persistence hook: the virtual method forwards to TComponentHelper, and its
        /// IPersistentObject twin forwards to this method.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer) {
            TComponentHelper.DefineProperties(this, Filer);
        }
        
        void Elrevia.Vcl.IPersistentObject.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        
        void Elrevia.Vcl.IComponentHost.GetChildren(TGetChildProc Proc, Component Root) {
            this.GetChildren(Proc, Root);
        }
        
        protected internal virtual Component GetChildOwner() {
            return TComponentHelper.GetChildOwner(this);
        }
        
        Component Elrevia.Vcl.IComponentHost.GetChildOwner() {
            return this.GetChildOwner();
        }
        
        protected internal virtual Component GetChildParent() {
            return TComponentHelper.GetChildParent(this);
        }
        
        Component Elrevia.Vcl.IComponentHost.GetChildParent() {
            return this.GetChildParent();
        }
        
        protected internal virtual System.MarshalByRefObject GetOwner() {
            return TComponentHelper.GetOwner(this);
        }
        
        System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner() {
            return this.GetOwner();
        }
        
        protected internal Elrevia.Vcl.TComponentSite GetSiteObject() {
            return TComponentHelper.GetSiteObject(this);
        }
        
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        
        /// <summary>
        /// Loaded, Notification, ReadState and the update and validation methods below follow the
        /// same pattern: a virtual method calling TComponentHelper, and an interface member calling
        /// the virtual method.
        /// </summary>
        protected internal virtual void Loaded() {
            TComponentHelper.Loaded(this);
        }
        
        void Elrevia.Vcl.IComponentHost.Loaded() {
            this.Loaded();
        }
        
        protected internal virtual void Notification(Component AComponent, TOperation Operation) {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        
        void Elrevia.Vcl.IComponentHost.Notification(Component AComponent, TOperation Operation) {
            this.Notification(AComponent, Operation);
        }
        
        protected internal virtual void PaletteCreated() {
            TComponentHelper.PaletteCreated(this);
        }
        
        void Elrevia.Vcl.IComponentHost.PaletteCreated() {
            this.PaletteCreated();
        }
        
        protected internal virtual void ReadState(TReader Reader) {
            TComponentHelper.ReadState(this, Reader);
        }
        
        void Elrevia.Vcl.IComponentHost.ReadState(TReader Reader) {
            this.ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value) {
            TComponentHelper.SetAncestor(this, Value);
        }
        
        /// <summary>
        /// DefaultParameterValue records true as the default for SetChildren.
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
        
        void Elrevia.Vcl.IComponentHost.SetChildOrder(Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }
        
        protected internal virtual void Updating() {
            TComponentHelper.Updating(this);
        }
        
        void Elrevia.Vcl.IComponentHost.Updating() {
            this.Updating();
        }
        
        protected internal virtual void Updated() {
            TComponentHelper.Updated(this);
        }
        
        void Elrevia.Vcl.IComponentHost.Updated() {
            this.Updated();
        }
        
        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        void Elrevia.Vcl.IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(Component AComponent) {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        void Elrevia.Vcl.IComponentHost.ValidateContainer(Component AComponent) {
            this.ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(Component AComponent) {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        void Elrevia.Vcl.IComponentHost.ValidateInsert(Component AComponent) {
            this.ValidateInsert(AComponent);
        }
        
        protected internal virtual void WriteState(TWriter Writer) {
            TComponentHelper.WriteState(this, Writer);
        }
        
        void Elrevia.Vcl.IComponentHost.WriteState(TWriter Writer) {
            this.WriteState(Writer);
        }
        
        /// <summary>
        /// Public component operations: each is one call into TComponentHelper with this instance
        /// as the component.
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
        
        public Component FindComponent([In] string AName) {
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
        
        public bool IsImplementorOf([In] [IInterface()] object I) {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        
        public bool ReferenceInterface([In] [IInterface()] object I, TOperation Operation) {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        /// <summary>
        /// These static helpers act on the Instance argument, not on this timer.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName) {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(Component Instance, Component Parent) {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Assign and AssignTo go through TPersistentHelper rather than TComponentHelper.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void Elrevia.Vcl.IPersistentObject.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        #endregion
        
        #region Delphi additions
        
        /// <summary>
        /// Unlike Liberer, Free does not stop or free FTimer.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Class methods take the metaclass as Self in place of a static call on a class reference;
        /// each result comes from TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TmrTimer.TmrTimerFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TmrTimer.TmrTimerFactory Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TmrTimer.TmrTimerFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(TmrTimer.TmrTimerFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TmrTimer.TmrTimerFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TmrTimer.TmrTimerFactory Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(TmrTimer.TmrTimerFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// FieldAddress and Dispatch act on this instance through TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion

        /// <summary>
        /// Runs the timer unit's class constructor before TmrTimer is first used.
        /// </summary>
        static TmrTimer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(mrTimer.Units.mrTimer).TypeHandle);
        }

        /// <summary>
        /// Metaclass for TmrTimer with no parent link; it builds instances with CreateTimer rather
        /// than a CreateInstance override.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliant(false)]
        public class TmrTimerFactory : ClassReference
        {
            /// <summary>
            /// Singleton, assigned once by the static constructor below.
            /// </summary>
            public static TmrTimerFactory sharedInstance;

            public TmrTimerFactory()
            {
                FInstanceTypeHandle = typeof(TmrTimer).TypeHandle;
            }

 
            static TmrTimerFactory()
            {
                sharedInstance = new TmrTimer.TmrTimerFactory();
                // Runs after sharedInstance is assigned; TmrTimer's class constructor in turn runs
                // the unit's.
                RuntimeHelpers.RunClassConstructor(typeof(TmrTimer).TypeHandle);
            }

            /// <summary>
            /// Each call starts a new running countdown, because the constructor enables the timer
            /// immediately.
            /// </summary>
            public virtual object CreateTimer(Component aForm, TButton aButton, string aMessage)
            {
                object Result = new TmrTimer(aForm, aButton, aMessage);
                return Result;
            }
 
            /// <summary>
            /// Registering or unregistering the given class and program identifiers is left
            /// entirely to TComponentHelper.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
    }
    }
}
