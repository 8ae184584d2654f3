/*
 * Defines an abstract transport component whose Connect returns an opaque handle object that
 * callers pass back to Disconnect, Read, ReadNoWait, Write, WaitForData, the timeout accessors and
 * the secure-flag accessors. In this base, each of those transport members either calls the
 * runtime's Abstract routine or is an empty or default-returning hook, so a working handler must
 * override them in a subclass. The remaining members give the class its component behaviour by
 * forwarding to TComponentHelper, TPersistentHelper or TObjectHelper with this as the first
 * argument, so this class declares no fields of its own. Explicit IComponentHost and
 * IPersistentObject members call the protected virtual versions, so a subclass override is seen
 * whether it is reached directly or through the interface. The nested metaclass records the type
 * handle of TCRIOHandler and builds instances from it through Activator.
 */
using System;

namespace Devart.Dac
{
    using System;

    [Elrevia.Delphi.TUnitName("Devart.Dac.CRVio")]
    public abstract partial class TCRIOHandler : System.ComponentModel.Component, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
    {
        /// <summary>
        /// Empty in the base, so a handler that does not override it ignores client registration;
        /// UnRegisterClient below is its empty counterpart.
        /// </summary>
        protected internal virtual void RegisterClient(object Client)
        {
        }

        protected internal virtual void UnRegisterClient(object Client)
        {
        }

        /// <summary>
        /// Ignores both the handle and the value in the base, and GetIsSecure below always answers
        /// false, so the base handler reports every handle as not secure.
        /// </summary>
        protected internal virtual void SetIsSecure(object Handle, [System.Runtime.InteropServices.In] bool Value)
        {
        }

        protected internal virtual bool GetIsSecure(object Handle)
        {
            bool _result = false;
            return _result;
        }

        /// <summary>
        /// Returns an empty string in the base; the HandlerType property reads this each time it is
        /// accessed, so an override changes what HandlerType reports.
        /// </summary>
        protected internal virtual string GetHandlerType()
        {
            string _result = "";
            return _result;
        }

        /// <summary>
        /// Opens a connection to Server:Port and returns its handle. Like the members below, it
        /// must be overridden.
        /// </summary>
        public virtual object Connect([System.Runtime.InteropServices.In] string Server, int Port, [System.Runtime.InteropServices.In] string SSL_key, [System.Runtime.InteropServices.In] string SSL_cert, [System.Runtime.InteropServices.In] string SSL_ca)
        {
            // Abstract receives a message plus a source file and position; the null return after
            // it is reached only if that call returns normally.
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 362);
            return null;
        }

        /// <summary>
        /// Handle is the object produced by Connect; the base keeps no table of handles, so
        /// matching handles to connections is up to the overriding class.
        /// </summary>
        public virtual void Disconnect(object Handle)
        {
            // Same Abstract call pattern as Connect, with no value to return.
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 367);
        }

        /// <summary>
        /// The buffer is passed by ref, so an override may replace the array itself, and callers
        /// should read from the buffer variable after the call rather than from an earlier copy;
        /// offset and count bound the region to fill.
        /// </summary>
        public virtual int ReadNoWait(object Handle, ref byte[] buffer, int offset, int count)
        {
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 372);
            // Default reached only if Abstract returns; an unchanged base would report 0.
            int _result = 0;
            return _result;
        }

        /// <summary>
        /// Same shape as ReadNoWait, including the ref buffer; the base body differs only in the
        /// source position passed to Abstract.
        /// </summary>
        public virtual int Read(object Handle, ref byte[] buffer, int offset, int count)
        {
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 379);
            int _result = 0;
            return _result;
        }

        /// <summary>
        /// Unlike the read methods, the buffer here is a plain in-parameter, so an override cannot
        /// swap the caller's array.
        /// </summary>
        public virtual int Write(object Handle, [System.Runtime.InteropServices.In] byte[] buffer, int offset, int count)
        {
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 385);
            int _result = 0;
            return _result;
        }

        /// <summary>
        /// The DefaultParameterValue attribute records -1 as Timeout's default; the base result is
        /// false if Abstract returns.
        /// </summary>
        public virtual bool WaitForData(object Handle, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Timeout)
        {
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 391);
            bool _result = false;
            return _result;
        }

        /// <summary>
        /// Timeouts are read per handle rather than stored on the component, so two connections
        /// from one handler may carry different values in an override.
        /// </summary>
        public virtual int GetTimeout(object Handle)
        {
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 397);
            int _result = 0;
            return _result;
        }

        /// <summary>
        /// Counterpart of GetTimeout; the base keeps nothing, so a value set here is not seen by
        /// GetTimeout unless both are overridden.
        /// </summary>
        public virtual void SetTimeout(object Handle, int Value)
        {
            Elrevia.Delphi.Units.System.@Abstract("Not overriden in an inherited class", @"D:\Projects\Delphi\Dac\Common\Source\CRVio.pas", 403);
        }

        /// <summary>
        /// Browsable(false) hides this from property grids; it has no setter and no backing field,
        /// and its value comes from GetHandlerType on every read.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string HandlerType
        {
            get
            {
                string _result = this.GetHandlerType();
                return _result;
            }

        }

        /// <summary>
        /// The name is kept by TComponentHelper rather than in a field here, so every name read
        /// passes through it.
        /// </summary>
        [return: Elrevia.Vcl.TComponentName()]
        protected internal string GetName()
        {
            return Elrevia.Vcl.TComponentHelper.GetName(this);
        }

        /// <summary>
        /// Public accessor-style method that routes through GetName, so it and the protected method
        /// always agree.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        [return: Elrevia.Vcl.TComponentName()]
        public string get_Name()
        {
            string _result = this.GetName();
            return _result;
        }

        /// <summary>
        /// Virtual so a subclass can intercept renames; set_Name and the IComponentHost member both
        /// come through here.
        /// </summary>
        protected internal virtual void SetName([System.Runtime.InteropServices.In, Elrevia.Vcl.TComponentName()] string NewName)
        {
            Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface member; calling the protected virtual method lets an override of
        /// SetName take effect for interface callers too.
        /// </summary>
        void Elrevia.Vcl.IComponentHost.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Write half of the accessor pair; it goes through the virtual SetName rather than the
        /// helper directly.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Name([System.Runtime.InteropServices.In, Elrevia.Vcl.TComponentName()] string NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Delegates to the helper the question of whether Name should be written when the
        /// component is streamed.
        /// </summary>
        public bool stored_Name()
        {
            return Elrevia.Vcl.TComponentHelper.stored_Name(this);
        }

        /// <summary>
        /// Tag is stored by the helper as an untyped object, not in a field of this class.
        /// </summary>
        [return: Elrevia.Vcl.Variant()]
        protected internal object GetTag()
        {
            return Elrevia.Vcl.TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Browsable(true) shows Tag in property grids; the getter and setter go through GetTag and
        /// SetTag, so any value type is boxed.
        /// </summary>
        [Elrevia.Vcl.Variant(), System.ComponentModel.Browsable(true)]
        public object Tag
        {
            [return: Elrevia.Vcl.Variant()]
            get
            {
                object _result = this.GetTag();
                return _result;
            }
            [param: Elrevia.Vcl.Variant()]
            set
            {
                this.SetTag(value);
            }
        }

        protected internal void SetTag([Elrevia.Vcl.Variant()] object Value)
        {
            Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// Calls the helper's ChangeName, a separate entry point from the SetName path above;
        /// SetName's override does not run here.
        /// </summary>
        protected internal void ChangeName([System.Runtime.InteropServices.In, Elrevia.Vcl.TComponentName()] string NewName)
        {
            Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Virtual hook for adding custom streamed properties; the base lets the helper do its
        /// default work with the filer.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
        }

        void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// Proc is called back by the helper for each child it reports, with Root as the streaming
        /// root.
        /// </summary>
        protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
        }

        void Elrevia.Vcl.IComponentHost.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        /// <summary>
        /// Both GetChildOwner and GetChildParent defer to the helper; overriding them changes how
        /// children are placed when state is read.
        /// </summary>
        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return Elrevia.Vcl.TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildParent()
        {
            return this.GetChildParent();
        }

        /// <summary>
        /// Returns the owner as a MarshalByRefObject, the common base used by the persistence
        /// helpers here.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return Elrevia.Vcl.TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
        {
            return Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
        }

        /// <summary>
        /// The signature matches System.EventHandler, so this method can be subscribed to a
        /// Disposed event; handling is left to the helper.
        /// </summary>
        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Virtual hook that the IComponentHost member also reaches; an override that skips calling
        /// the helper drops the default handling.
        /// </summary>
        protected internal virtual void Loaded()
        {
            Elrevia.Vcl.TComponentHelper.Loaded(this);
        }

        void Elrevia.Vcl.IComponentHost.Loaded()
        {
            this.Loaded();
        }

        /// <summary>
        /// Receives insert or remove notices about another component, with Operation telling which;
        /// the base forwards them to the helper.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
        }

        void Elrevia.Vcl.IComponentHost.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
        }

        void Elrevia.Vcl.IComponentHost.PaletteCreated()
        {
            this.PaletteCreated();
        }

        /// <summary>
        /// ReadState and WriteState further down are the streaming pair; both are virtual and
        /// reachable through IComponentHost.
        /// </summary>
        protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
        {
            Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
        }

        void Elrevia.Vcl.IComponentHost.ReadState(Elrevia.Vcl.TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// The attribute records true as SetChildren's default, so the design flag is passed on to
        /// children as well unless a caller says otherwise.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
        {
            Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
        }

        /// <summary>
        /// Order is handed to the helper unchanged; no range check is made here.
        /// </summary>
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void Elrevia.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        /// <summary>
        /// Updating and Updated bracket a change and both defer to the helper.
        /// </summary>
        protected internal virtual void Updating()
        {
            Elrevia.Vcl.TComponentHelper.Updating(this);
        }

        void Elrevia.Vcl.IComponentHost.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            Elrevia.Vcl.TComponentHelper.Updated(this);
        }

        void Elrevia.Vcl.IComponentHost.Updated()
        {
            this.Updated();
        }

        /// <summary>
        /// Called with the current and proposed name of AComponent; the helper makes the decision,
        /// so an override can add its own checks before or after it.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
        {
            Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Elrevia.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Elrevia.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
        {
            Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
        }

        void Elrevia.Vcl.IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// Passes the new instance and AOwner to TComponentHelper.Create; since this class keeps no
        /// owner field, ownership lives wherever the helper records it.
        /// </summary>
        public TCRIOHandler(System.ComponentModel.Component AOwner)
            : base()
        {
            Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
        }

        /// <summary>
        /// Frees the components owned by this one through the helper; Destroying below is a
        /// separate helper call.
        /// </summary>
        public void DestroyComponents()
        {
            Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            Elrevia.Vcl.TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
        {
            return Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
        }

        /// <summary>
        /// Looks AName up among the components this one owns, as the helper does it.
        /// </summary>
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        /// <summary>
        /// Returns the helper's enumerator over this component.
        /// </summary>
        public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
        {
            return Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
        }

        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return Elrevia.Vcl.TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return Elrevia.Vcl.TComponentHelper.HasParent(this);
        }

        /// <summary>
        /// InsertComponent and RemoveComponent change the owned set through the helper; no list is
        /// kept in this class.
        /// </summary>
        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
        {
            return Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([System.Runtime.InteropServices.In, Elrevia.Delphi.IInterface()] object I)
        {
            return Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([System.Runtime.InteropServices.In, Elrevia.Delphi.IInterface()] object I, Elrevia.Vcl.TOperation Operation)
        {
            return Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// Static, so it renames any component passed in, not only a TCRIOHandler.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName)
        {
            Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// AssignTo and Assign go through TPersistentHelper rather than TComponentHelper, the
        /// helper used by the persistence members.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
        }

        void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
        }

        public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
        {
            return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free and ClassType go through TObjectHelper, which supplies the object-level behaviour.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level methods like this one take the metaclass instance as an explicit Self
        /// argument instead of using this; pass CRIOHandlerMetaClass.DefaultInstance or a subclass
        /// metaclass.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static string ClassName(
                    TCRIOHandler.CRIOHandlerMetaClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static bool ClassNameIs(
                    TCRIOHandler.CRIOHandlerMetaClass Self, 
                    [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(
                    TCRIOHandler.CRIOHandlerMetaClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Type ClassInfo(
                    TCRIOHandler.CRIOHandlerMetaClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Answers for the class that Self represents, not for any instance.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static bool InheritsFrom(
                    TCRIOHandler.CRIOHandlerMetaClass Self, 
                    Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(
                    TCRIOHandler.CRIOHandlerMetaClass Self, 
                    [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static string MethodName(
                    TCRIOHandler.CRIOHandlerMetaClass Self, 
                    System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks a field up by name through the helper and returns it as an untyped object.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the class constructor of the CRVio unit type to run first, so whatever that unit
        /// sets up is done before the first use of this class.
        /// </summary>
        static TCRIOHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);
        }

        /// <summary>
        /// Unlike the owner constructor, this one does not call TComponentHelper.Create, so an
        /// instance built here skips the helper's setup.
        /// </summary>
        public TCRIOHandler()
            : base()
        {
            return;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CRIOHandlerMetaClass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Assigned once in the static constructor below; it is a public field and can be
            /// overwritten.
            /// </summary>
            public static CRIOHandlerMetaClass DefaultInstance;
            public CRIOHandlerMetaClass()
                : base()
            {
                // CreateInstance reads this handle, so this metaclass builds objects of
                // TCRIOHandler itself.
                this.FInstanceTypeHandle = typeof(TCRIOHandler).TypeHandle;
                return;
            }

            /// <summary>
            /// Creates DefaultInstance first, then forces TCRIOHandler's static constructor, which
            /// in turn runs the CRVio unit's; touching the metaclass therefore initialises all
            /// three.
            /// </summary>
            static CRIOHandlerMetaClass()
            {
                TCRIOHandler.CRIOHandlerMetaClass.DefaultInstance = new TCRIOHandler.CRIOHandlerMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRIOHandler).TypeHandle);
            }

            /// <summary>
            /// Passes the register flag and both identifiers to the helper unchanged.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
            {
                Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            /// <summary>
            /// Activator picks the constructor whose parameter accepts the one-element argument
            /// array, here the owner constructor; the handle must name a concrete class, since
            /// Activator cannot build an abstract type such as TCRIOHandler.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object _result = System.Activator.CreateInstance(System.Type.GetTypeFromHandle(this.FInstanceTypeHandle), new object[] { AOwner });
                return _result;
            }

            /// <summary>
            /// Uses the parameterless constructor, so the result has not been through
            /// TComponentHelper.Create.
            /// </summary>
            public virtual object CreateInstance()
            {
                object _result = System.Activator.CreateInstance(System.Type.GetTypeFromHandle(this.FInstanceTypeHandle));
                return _result;
            }
        }
    }
}
