/*
 * Remembers a form's window placement in the Windows registry between runs of the program. The
 * constructor sets defaults (HKEY_CURRENT_USER, active, empty subkey) and caches the owning form.
 * When streaming finishes, Loaded calls ReadSettings, which reads State, Top, Left, Height and
 * Width from the chosen root and subkey and applies them to that form. Dispose calls
 * FormDestroing, which writes the same values back. Both steps do nothing while the component is
 * inactive or in design mode. The remaining members forward the VCL component, persistent and
 * object protocol to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace raltaLia
{

/// <summary>
/// The TsiFormStorage component saves the position of a form in the registry and restores it when
/// the project is restarted. This storage routine saves Top, Left, Width, Height, and State for the
/// form it is used on.
/// </summary>
public partial class TsiFormStorage : Component, IDisposable, IComponentHost, IPersistentObject
{
	/// <summary>
	/// FRegRootKey is the enum choice shown to users, and FRootKey is the matching raw handle that
	/// TRegistry uses; SetRegRootKey and the constructor keep the two in step.
	/// </summary>
	protected internal TMyHKeyType FRegRootKey;
	protected internal uint FRootKey;
	protected internal bool FActive;
	/// <summary>
	/// Registry path below the root key where all five values are read and written; the constructor
	/// starts it as an empty string.
	/// </summary>
	protected internal string FSubKey;
	/// <summary>
	/// Assigned only in the constructor from the owner, so later changes of owner are not seen by
	/// the read and write routines.
	/// </summary>
	protected internal TForm FForm;
	/// <summary>
	/// Set after the first Dispose so that the settings are saved and the base is disposed just
	/// once.
	/// </summary>
	protected internal bool Disposed_;

	/// <summary>
	/// Values of the predefined Windows registry root handles, one for each TMyHKeyType member
	/// handled in SetRegRootKey.
	/// </summary>
	private const uint HKEY_CLASSES_ROOT = 0x80000000;
	private const uint HKEY_CURRENT_USER = 0x80000001;
	private const uint HKEY_LOCAL_MACHINE = 0x80000002;
	private const uint HKEY_USERS = 0x80000003;
	private const uint HKEY_CURRENT_CONFIG = 0x80000005;
	private const uint HKEY_DYN_DATA = 0x80000006;

	[CLSCompliant(false), ComVisible(false)]
	public partial class FormStorageClass : ClassReference {
		/// <summary>
		/// Single class-reference object, created by the static constructor, that stands for
		/// TsiFormStorage in the class-reference methods below.
		/// </summary>
		public static FormStorageClass instance;
		public FormStorageClass() {
			FInstanceTypeHandle = typeof(TsiFormStorage).TypeHandle;
		}
		/// <summary>
		/// Also runs the static constructor of TsiFormStorage, so that type is initialised as soon
		/// as its class reference is used.
		/// </summary>
		static FormStorageClass() {
			instance = new TsiFormStorage.FormStorageClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TsiFormStorage).TypeHandle);
		}
		/// <summary>
		/// Factory used through the class reference; the new component is owned by AOwner, which
		/// GetForm later casts to a form.
		/// </summary>
		public virtual object CreateInstance(Component AOwner) {
			object result = new TsiFormStorage(AOwner);
			return result;
		}
		protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
		{
			TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
		}
	}
	/// <summary>
	/// Stores the flag only; nothing is read or written now, and the new value is checked on the
	/// next ReadSettings or FormDestroing call.
	/// </summary>
	internal void SetMyActive(bool Value)
	{
		if (Value != this.FActive) {
			this.FActive = Value;
		}
	}

	/// <summary>
	/// Takes effect only on the next registry read or write; an equal string (StrCmp result 0)
	/// leaves the field untouched.
	/// </summary>
	internal void SetSubKey(string Value)
	{
		if (Elrevia.Delphi.Units.System.StrCmp(Value, this.FSubKey) != 0) {
			this.FSubKey = Value;
		}
	}

	/// <summary>
	/// Maps the enum to its raw handle, for example siHKEY_LOCAL_MACHINE to 0x80000002; an enum
	/// value with no case leaves FRootKey as it was.
	/// </summary>
	internal void SetRegRootKey(TMyHKeyType Value)
	{
		if (Value != this.FRegRootKey){
			this.FRegRootKey = Value;
			switch(FRegRootKey){
				case TMyHKeyType.siHKEY_CURRENT_USER : this.FRootKey= HKEY_CURRENT_USER; break;
				case TMyHKeyType.siHKEY_LOCAL_MACHINE: this.FRootKey= HKEY_LOCAL_MACHINE; break;
				case TMyHKeyType.siHKEY_CLASSES_ROOT : this.FRootKey= HKEY_CLASSES_ROOT; break;
				case TMyHKeyType.siHKEY_USERS : this.FRootKey= HKEY_USERS; break;
				case TMyHKeyType.siHKEY_CURRENT_CONFIG : this.FRootKey= HKEY_CURRENT_CONFIG; break;
				case TMyHKeyType.siHKEY_DYN_DATA : this.FRootKey= HKEY_DYN_DATA; break;
			}
		}
	}


	internal TForm GetForm()
	{
		TForm result;
		// Owner cast to TForm: an owner that is not a form makes the cast throw, and a null owner
		// gives a null form.
		result =((TForm)(TComponentHelper.get_Owner(this)));
		return result;
	}


	///<summary> The Form property (read only) identifies the form the component is contained in. </summary>
	protected internal TForm Form
	{
		get {
			TForm result;
			result = this.GetForm();
			return result;
		}
	}
	///<summary>
	/// Write values to the Registry using  FormDestroy so DFM changes do
	/// not need to happen
	/// </summary>
	protected internal void FormDestroing(object Sender)
	{
		// Saves only at run time while active, so closing a form in the designer never touches the
		// registry.
		if (FActive && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0){
			TRegistry Registry;
			Registry= new TRegistry();
			try {
				Registry.RootKey = FRootKey;
				// Passing true creates the subkey if it does not exist yet, so the first save on a
				// new machine succeeds.
				Registry.OpenKey(FSubKey, true);
				// State is written as a word, and ReadSettings later tells the words apart by
				// their third character: "Normal" gives 'r', "Minimized" gives 'n', "Maximized"
				// gives 'x'.
				switch (this.FForm.WindowState){
					case TWindowState.wsMinimized: Registry.WriteString("State", "Minimized"); break;
					case TWindowState.wsNormal: Registry.WriteString("State", "Normal"); break;
					case TWindowState.wsMaximized: Registry.WriteString("State", "Maximized"); break;
				}
				// Bounds are saved only in the normal state, so a form closed maximized or
				// minimized keeps the normal bounds from an earlier save.
				if ((this.FForm.WindowState == TWindowState.wsNormal)){
					Registry.WriteInteger("Top", this.FForm.Top);
					Registry.WriteInteger("Left", this.FForm.Left);
					Registry.WriteInteger("Height", this.FForm.Height);
					Registry.WriteInteger("Width", this.FForm.Width);
				}
			} finally {
				// Registry object is released on every path, even when a write throws.
				Registry.Free();
			}
		}
	}

	///<summary>
	/// override the Loaded, so the form can be read in. The FormStorage
	/// may be placed on the form before the other componenets so if it is
	/// not loaded first that order of loading would get messed up.
	/// </summary>
	protected internal virtual void Loaded()
	{
		// The inherited Loaded runs first so the component is fully streamed before the form
		// bounds are changed.
		TComponentHelper.Loaded(this);
		this.ReadSettings();
	}
	#region IComponentHost
	/// <summary>
	/// Explicit interface members in this class call the virtual protected methods, so overrides in
	/// subclasses are reached through the interface too.
	/// </summary>
	void IComponentHost.Loaded()
	{
		this.Loaded();
	}
	#endregion IComponentHost


	///<summary> The Create constructor creates an instance of a TsiFormStorage Component</summary>
	public TsiFormStorage(Component AOwner) : base()
	{
		// Registers the component with its owner before FForm is taken from that owner below.
		TComponentHelper.Create(this, AOwner);
		FRegRootKey = TMyHKeyType.siHKEY_CURRENT_USER;
		FRootKey = HKEY_CURRENT_USER;
		FActive = true;
		FSubKey = "";	//empty string
		FForm = this.Form;
	}
	public virtual void Dispose()
	{
		// Settings are written before base.Dispose, while the component and its form can still be
		// read; later calls do nothing because of the flag.
		if (false == Disposed_) {
			FormDestroing(this);
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// The ReadSettings procedure reads the stored settings from the registry
	/// and applies it to the form. The top, left, width and height settings are
	/// read first and then the state priority: maximized, minimized, normal
	/// so that the form will appear in the proper location when it is not
	/// maximized. for example if the form was maximized and then the settings are
	/// read in maximized and then they are set to normal, the top and left would
	/// be set to the maximized top and left. This procedure will behave properly.
	/// </summary>
	public void ReadSettings()
	{
		// Same run-time and active guard as the save path, so design-time loading leaves the form
		// as designed.
		if (FActive && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0){
			TRegistry Registry;
			TWindowState FState;
			int FLeft;
			int FTop;
			int FHeight;
			int FWidth;
			// Current placement is kept so it can be put back if reading fails partway.
			FLeft = this.FForm.Left;
			FTop = this.FForm.Top;
			FHeight = this.FForm.Height;
			FWidth = this.FForm.Width;
			FState = this.FForm.WindowState;
			Registry= new TRegistry();
			try {
				Registry.RootKey = FRootKey;
				Registry.OpenKey(FSubKey, true);
				// An empty State means nothing has been saved yet under this key, so the form
				// keeps its designed placement.
				if (Elrevia.Delphi.Units.System.StrCmp(Registry.ReadString("State"), "") != 0){
					// Bounds are set before the window state, so a saved maximized form still gets
					// its last normal bounds for when it is restored.
					this.FForm.Top = Registry.ReadInteger("Top");
					this.FForm.Left = Registry.ReadInteger("Left");
					this.FForm.Height = Registry.ReadInteger("Height");
					this.FForm.Width = Registry.ReadInteger("Width");
					// Picks the third character of the stored word; a value whose third character
					// matches no case leaves the window state unchanged while the bounds stay
					// applied.
					switch(Registry.ReadString("State")[2]){
						case 'r' : this.FForm.WindowState = TWindowState.wsNormal; break;
						case 'n' : this.FForm.WindowState = TWindowState.wsMinimized; break;
						case 'x' : this.FForm.WindowState = TWindowState.wsMaximized; break;
					}
			
				}
			} catch(Exception) {
				this.FForm.Top = FTop;
				this.FForm.Left = FLeft;
				this.FForm.Height = FHeight;
				this.FForm.Width = FWidth;
				this.FForm.WindowState = FState;
			}
			finally {
				Registry.Free();
			}
		}
	}
	/// <summary>
	/// Turning this off stops both the load on Loaded and the save on Dispose.
	/// </summary>
	[Browsable(true), DefaultValue((short)(-1))]
	public bool Active
	{
		get {
			bool result = FActive;
			return result;
		}
		set {
			SetMyActive(value);
		}
	}
	/// <summary>
	/// Setting this also updates the raw root handle through SetRegRootKey.
	/// </summary>
	[Browsable(true), DefaultValue((short)0)]
	public TMyHKeyType RegRootKey
	{
		get {
			TMyHKeyType result = FRegRootKey;
			return result;
		}
		set {
			SetRegRootKey(value);
		}
	}
	/// <summary>
	/// Path below RegRootKey where the form's values are kept; use a different path for each form
	/// so their values do not overwrite each other.
	/// </summary>
	[Browsable(true)]
	public string SubKey
	{
		get {
			string result = FSubKey;
			return result;
		}
		set {
			SetSubKey(value);
		}
	}
	#region Component
	/// <summary>
	/// Members in this region pass straight to TComponentHelper with this component as the target;
	/// they add no logic of their own.
	/// </summary>
	[return : TComponentName()]
	protected internal string GetName()
	{
		string result;
		result = Elrevia.Vcl.TComponentHelper.GetName(this);
		return result;
	}

	[return : TComponentName()]
	public string get_Name()
	{
		string result;
		result = this.GetName();
		return result;
	}

	protected internal virtual void SetName([In, TComponentName()] string NewName)
	{
		Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
	}
	/// <summary>
	/// Routes the interface call to the virtual SetName so that an override is honoured.
	/// </summary>
	void IComponentHost.SetName(string NewName)
{
		this.SetName(NewName);
	}

	public void set_Name([In, TComponentName()] string NewName)
	{
		this.SetName(NewName);
	}

	public bool stored_Name()
	{
		bool result;
		result = TComponentHelper.stored_Name(this);
		return result;
	}

	[return : Variant()]
	protected internal object GetTag()
	{
		object result;
		result = TComponentHelper.GetTag(this);
		return result;
	}

	/// <summary>
	/// Stored and read through TComponentHelper rather than a field of this class.
	/// </summary>
	[Browsable(true), Variant()]
	public object Tag
	{
		[return : Variant()]
		get {
			object result;
			result = this.GetTag();
			return result;
		}
		[param : Variant()]
		set {
			this.SetTag(value);
		}
	}

	protected internal void SetTag([Variant()] object Value)
	{
		TComponentHelper.SetTag(this, Value);
	}

	protected internal void ChangeName([In, TComponentName()] string NewName)
	{
		TComponentHelper.ChangeName(this, NewName);
	}

	protected internal virtual void DefineProperties(TFiler Filer)
	{
		TComponentHelper.DefineProperties(this, Filer);
	}
	void IPersistentObject.DefineProperties(TFiler Filer)
	{
		this.DefineProperties(Filer);
	}

	protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
	{
		TComponentHelper.GetChildren(this, Proc, Root);
	}
	void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
	{
		this.GetChildren(Proc, Root);
	}

	protected internal virtual Component GetChildOwner()
	{
		Component result;
		result = TComponentHelper.GetChildOwner(this);
		return result;
	}
	Component IComponentHost.GetChildOwner()
	{
		Component result;
		result = this.GetChildOwner();
		return result;
	}

	protected internal virtual Component GetChildParent()
	{
		Component result;
		result = TComponentHelper.GetChildParent(this);
		return result;
	}
	Component IComponentHost.GetChildParent()
	{
		Component result;
		result = this.GetChildParent();
		return result;
	}

	/// <summary>
	/// Returns the owner as a MarshalByRefObject for the persistent-object interface; GetForm casts
	/// the same owner to a form.
	/// </summary>
	protected internal virtual System.MarshalByRefObject GetOwner()
	{
		System.MarshalByRefObject result;
		result = TComponentHelper.GetOwner(this);
		return result;
	}
	System.MarshalByRefObject IPersistentObject.GetOwner()
	{
		System.MarshalByRefObject result;
		result = this.GetOwner();
		return result;
	}

	protected internal TComponentSite GetSiteObject()
	{
		TComponentSite result;
		result = TComponentHelper.GetSiteObject(this);
		return result;
	}

	/// <summary>
	/// Handler signature matches a standard .NET event, and all work is passed to TComponentHelper.
	/// </summary>
	protected internal void HandleDisposed(object Sender, EventArgs Args)
	{
		TComponentHelper.HandleDisposed(this, Sender, Args);
	}

	protected internal virtual void Notification(Component AComponent, TOperation Operation)
	{
		TComponentHelper.Notification(this, AComponent, Operation);
	}
	void IComponentHost.Notification(Component AComponent, TOperation Operation)
	{
		this.Notification(AComponent, Operation);
	}

	protected internal virtual void PaletteCreated()
	{
		TComponentHelper.PaletteCreated(this);
	}
	void IComponentHost.PaletteCreated()
	{
		this.PaletteCreated();
	}

	/// <summary>
	/// Streaming read of the component's properties; Loaded, and therefore ReadSettings, runs after
	/// this finishes.
	/// </summary>
	protected internal virtual void ReadState(TReader Reader)
	{
		TComponentHelper.ReadState(this, Reader);
	}
	void IComponentHost.ReadState(TReader Reader)
	{
		this.ReadState(Reader);
	}

	protected internal void SetAncestor(bool Value)
	{
		TComponentHelper.SetAncestor(this, Value);
	}

	/// <summary>
	/// SetChildren defaults to true through the attribute, so callers that leave it out also change
	/// the design flag of child components.
	/// </summary>
	protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
	{
		TComponentHelper.SetDesigning(this, Value, SetChildren);
	}

	protected internal void SetInline(bool Value)
	{
		TComponentHelper.SetInline(this, Value);
	}

	protected internal void SetDesignInstance(bool Value)
	{
		TComponentHelper.SetDesignInstance(this, Value);
	}

	protected internal virtual void SetChildOrder(Component Child, int Order)
	{
		TComponentHelper.SetChildOrder(this, Child, Order);
	}
	void IComponentHost.SetChildOrder(Component Child, int Order)
	{
		this.SetChildOrder(Child, Order);
	}

	protected internal virtual void Updating()
	{
		TComponentHelper.Updating(this);
	}
	void IComponentHost.Updating()
	{
		this.Updating();
	}

	protected internal virtual void Updated()
	{
		TComponentHelper.Updated(this);
	}
	void IComponentHost.Updated()
	{
		this.Updated();
	}

	protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
	{
		TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
	}
	void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
	{
		this.ValidateRename(AComponent, CurName, NewName);
	}

	protected internal virtual void ValidateContainer(Component AComponent)
	{
		TComponentHelper.ValidateContainer(this, AComponent);
	}
	void IComponentHost.ValidateContainer(Component AComponent)
	{
		this.ValidateContainer(AComponent);
	}

	protected internal virtual void ValidateInsert(Component AComponent)
	{
		TComponentHelper.ValidateInsert(this, AComponent);
	}
	void IComponentHost.ValidateInsert(Component AComponent)
	{
		this.ValidateInsert(AComponent);
	}

	protected internal virtual void WriteState(TWriter Writer)
	{
		TComponentHelper.WriteState(this, Writer);
	}
	void IComponentHost.WriteState(TWriter Writer)
	{
		this.WriteState(Writer);
	}

	/// <summary>
	/// Public component members below pass through to TComponentHelper unchanged.
	/// </summary>
	public void DestroyComponents()
	{
		TComponentHelper.DestroyComponents(this);
	}

	public void Destroying()
	{
		TComponentHelper.Destroying(this);
	}

	public virtual bool ExecuteAction(TBasicAction Action)
	{
		bool result;
		result = TComponentHelper.ExecuteAction(this, Action);
		return result;
	}
	public Component FindComponent([In] string AName)
	{
		Component result;
		result = TComponentHelper.FindComponent(this, AName);
		return result;
	}
	public void FreeNotification(Component AComponent)
	{
		Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
	}

	public void RemoveFreeNotification(Component AComponent)
	{
		TComponentHelper.RemoveFreeNotification(this, AComponent);
	}

	public TComponentEnumerator GetEnumerator()
	{
		TComponentEnumerator result;
		result = TComponentHelper.GetEnumerator(this);
		return result;
	}

	public virtual Component GetParentComponent()
	{
		Component result;
		result = TComponentHelper.GetParentComponent(this);
		return result;
	}

	public virtual string GetNamePath()
	{
		string result;
		result = TComponentHelper.GetNamePath(this);
		return result;
	}

	public virtual bool HasParent()
	{
		bool result;
		result = TComponentHelper.HasParent(this);
		return result;
	}

	public void InsertComponent(Component AComponent)
	{
		TComponentHelper.InsertComponent(this, AComponent);
	}

	public void RemoveComponent(Component AComponent)
	{
		TComponentHelper.RemoveComponent(this, AComponent);
	}

	public virtual void SetParentComponent(Component Value)
	{
		TComponentHelper.SetParentComponent(this, Value);
	}

	public void SetSubComponent(bool IsSubComponent)
	{
		TComponentHelper.SetSubComponent(this, IsSubComponent);
	}

	public virtual bool UpdateAction(TBasicAction Action)
	{
		bool result;
		result = TComponentHelper.UpdateAction(this, Action);
		return result;
	}

	public bool IsImplementorOf([In, IInterface] object I)
	{
		bool result;
		result = TComponentHelper.IsImplementorOf(this, I);
		return result;
	}

	public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
	{
		bool result;
		result = TComponentHelper.ReferenceInterface(this, I, Operation);
		return result;
	}

	public static void ChangeComponentName(Component Instance, [In] string NewName)
	{
		TComponentHelper.ChangeComponentName(Instance, NewName);
	}

	public static void SetComponentParent(Component Instance, Component Parent)
	{
		TComponentHelper.SetComponentParent(Instance, Parent);
	}
	#endregion Component

	#region TPersistent
	/// <summary>
	/// TPersistent members are handed to TPersistentHelper; Assign and AssignTo have no logic of
	/// their own here.
	/// </summary>
	protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
	{
		TPersistentHelper.AssignTo(this, Dest);
	}
	void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
	{
		this.AssignTo(Dest);
	}
	public virtual void Assign(System.MarshalByRefObject Source)
	{
		TPersistentHelper.Assign(this, Source);
	}
	public virtual IDesignerNotify GetRootDesigner()
	{
		IDesignerNotify result;
		result = TPersistentHelper.GetRootDesigner(this);
		return result;
	}
	#endregion TPersistent

	/// <summary>
	/// Object lifetime is handled by TObjectHelper; whether Dispose and its save run depends on
	/// that helper.
	/// </summary>
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return : TAliasType(typeof(ClassReference))]
	public ClassReference ClassType()
	{
		ClassReference result;
		result = TObjectHelper.ClassType(this);
		return result;
	}

	/// <summary>
	/// Static class methods take the class reference as Self in place of an instance, so they can
	/// be called without creating a component.
	/// </summary>
	[TMethod(4u)]
	public static string ClassName(FormStorageClass Self)
	{
		string result;
		result = TObjectHelper.ClassName(Self);
		return result;
	}

	[TMethod(4u)]
	public static bool ClassNameIs(FormStorageClass Self, [In] string Name)
	{
		bool result;
		result = TObjectHelper.ClassNameIs(Self, Name);
		return result;
	}

	[TMethod(4u)]
	[return : TAliasType(typeof(ClassReference))]
	public static ClassReference ClassParent(FormStorageClass Self)
	{
		ClassReference result;
		result = TObjectHelper.ClassParent(Self);
		return result;
	}

	[TMethod(4u)]
	public static System.Type ClassInfo(FormStorageClass Self)
	{
		System.Type result;
		result = TObjectHelper.ClassInfo(Self);
		return result;
	}

	[TMethod(4u)]
	public static bool InheritsFrom(FormStorageClass Self, ClassReference AClass)
	{
		bool result;
		result = TObjectHelper.InheritsFrom(Self, AClass);
		return result;
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(FormStorageClass Self, [In] string AName)
	{
		System.Reflection.MemberInfo result;
		result = TObjectHelper.MethodAddress(Self, AName);
		return result;
	}

	[TMethod(4u)]
	public static string MethodName(FormStorageClass Self, System.Reflection.MemberInfo ACode)
	{
		string result;
		result = TObjectHelper.MethodName(Self, ACode);
		return result;
	}

	/// <summary>
	/// Looks up a field by name through TObjectHelper and returns it as an object.
	/// </summary>
	public object FieldAddress([In] string AName)
	{
		object result;
		result = TObjectHelper.FieldAddress(this, AName);
		return result;
	}

	/// <summary>
	/// Message is passed by reference so the helper can change it during dispatch.
	/// </summary>
	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
}
}
