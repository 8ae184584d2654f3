/*
 * Holds eight settings, a load mode and seven yes/no flags, and moves them between its fields and
 * a registry key. The constructor fills every field from mrConstante defaults. Charger then
 * overwrites each field from the key named by mrCommun.GetKeyPreferenceBuilder, falling back to
 * the same defaults when a value is absent. Sauver writes all eight fields back under the same
 * value names. The fields are shared by those two methods and by the public properties, which read
 * and write them directly. The remaining members pass component, persistence and object handling
 * to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
namespace mrPreferenceBuilder
{
	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;

	[Elrevia.Delphi.TUnitName("mrPreferenceBuilder")]
	public partial class TmrPreferenceBuilder : Component, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// The load mode is saved as the enum member's name rather than its number, so Charger and
		/// Sauver convert it with TypInfo.
		/// </summary>
		protected internal mrConstante.TModeChargement FModeChargement;
		/// <summary>
		/// Each flag from here down is saved with WriteBool. Charger reads it back with ReadBool
		/// first and falls back to reading it as text.
		/// </summary>
		protected internal bool FIsConfirmerSuppression;
		protected internal bool FIsInviteRecupererParam;
		protected internal bool FIsDoubleClickSupprimer;
		protected internal bool FIsTenirCompteFiltrePrecedent;
		protected internal bool FIsSauvegarde;
		protected internal bool FIsSauvegardeMessageAvertissement;
		protected internal bool FIsAfficherTousChampDansZoom;

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class PreferenceBuilderClass : ClassReference
		{
			/// <summary>
			/// This is the single class-reference object for TmrPreferenceBuilder, set by the
			/// static constructor below. The outer class's static ClassName-style methods take a
			/// class reference of this type as Self.
			/// </summary>
			public static PreferenceBuilderClass Instance;
			public PreferenceBuilderClass()
			{
				FInstanceTypeHandle = typeof(TmrPreferenceBuilder).TypeHandle;
			}

			/// <summary>
			/// This is a factory reached through the class reference. It builds a new component
			/// owned by aOwner, which runs the outer constructor, so the new component starts with
			/// default settings.
			/// </summary>
			public virtual object CreateInstance(Component aOwner)
			{
				TmrPreferenceBuilder result = new TmrPreferenceBuilder(aOwner);
				return result;
			}

			static PreferenceBuilderClass()
			{
				// Instance is assigned before the outer type's static constructor is forced, so it
				// is already set while that constructor chain runs.
				Instance = new PreferenceBuilderClass();
				// Forces TmrPreferenceBuilder's static constructor, which in turn runs the
				// mrPreferenceBuilder.Units.mrPreferenceBuilder class constructor. That unit is
				// therefore set up as soon as the class reference is first touched.
				RuntimeHelpers.RunClassConstructor(typeof(TmrPreferenceBuilder).TypeHandle);
			}

			/// <summary>
			/// Passes the Register flag and both identifiers unchanged to TComponentHelper, which
			/// does all of the registration work.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

		}

		/// <summary>
		/// TComponentHelper sets up the component and its owner first, then every setting takes its
		/// mrConstante default. These are the same constants Charger falls back on, so a new
		/// instance matches what Charger produces from a key with no values.
		/// </summary>
		public TmrPreferenceBuilder(Component aOwner)
		{
			TComponentHelper.Create(this, aOwner);
			{
				FModeChargement = mrConstante.Units.mrConstante.cDefautModeChargement;
				FIsConfirmerSuppression = mrConstante.Units.mrConstante.cDefautIsConfirmerSuppression;
				FIsInviteRecupererParam = mrConstante.Units.mrConstante.cDefautIsInviteRecupererParam;
				FIsDoubleClickSupprimer = mrConstante.Units.mrConstante.cDefautIsDoubleClickSupprimer;
				// The constant used here is cDefautIsTenirComptePrecedent, the same one Charger
				// uses as this flag's default.
				FIsTenirCompteFiltrePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
				FIsSauvegarde = mrConstante.Units.mrConstante.cDefautIsSauvegarde;
				FIsSauvegardeMessageAvertissement = mrConstante.Units.mrConstante.cDefautIsSauvegardeMessageAvertissement;
				FIsAfficherTousChampDansZoom = mrConstante.Units.mrConstante.cDefautIsAfficherTousChampDansZoom;
			}
		}
		
		/// <summary>
		/// Releases the component through Free, which passes the work to TObjectHelper.
		/// </summary>
		public void Liberer()
		{
			if (this != null)
			{
				Free();
			}
		}
		
		/// <summary>
		/// Reads each setting from the registry key and assigns it through the public property.
		/// Each value is handled on its own: a present value overwrites the field, and an absent
		/// one resets the field to its mrConstante default. A key that holds only some values
		/// therefore yields a mix of stored and default settings.
		/// </summary>
		public void Charger()
		{
			TRegistry Registry;
			Registry = new TRegistry();
			Registry.RootKey = 0x80000001;
			// Passing true lets OpenKey create the key when it does not exist yet. On a first run
			// the key is empty, so every setting takes its default.
			Registry.OpenKey(mrCommun.Units.mrCommun.GetKeyPreferenceBuilder(), true);
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleModeChargement))
				{
					// The value holds the enum member's name as written by Sauver. GetEnumValue
					// turns the name back into its ordinal, which is narrowed to byte before the
					// cast. For example, the name of the third declared member gives 2. Unlike the
					// flags below, this read has no try/catch fallback.
					ModeChargement = (mrConstante.TModeChargement)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TModeChargement), Registry.ReadString(mrConstante.Units.mrConstante.cCleModeChargement));
				}
				else
				{
					// Resetting to the default matters when Charger runs on an instance whose
					// values changed after construction. Without it, a stale value would survive a
					// load from a key that lacks this value.
					ModeChargement = mrConstante.Units.mrConstante.cDefautModeChargement;
				}
			}
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression))
				{
					// ReadBool is tried first, for values stored in the form Sauver writes. If it
					// throws, the same value is read as text and parsed, which covers a flag
					// stored as a string.
					try {
						IsConfirmerSuppression = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression);
					}
					catch (System.Exception)
					{
						// For the first three flags, the text fallback calls StrToBool and passes
						// no default value.
						IsConfirmerSuppression = SysUtils.StrToBool(Registry.ReadString(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression), false);
					}
				}
				else
				{
					IsConfirmerSuppression = mrConstante.Units.mrConstante.cDefautIsConfirmerSuppression;
				}
			}
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsInviteRecupererParam))
				{
					try {
						IsInviteRecupererParam = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsInviteRecupererParam);
					}
					catch (System.Exception)
					{
						IsInviteRecupererParam = SysUtils.StrToBool(Registry.ReadString(mrConstante.Units.mrConstante.cCleIsInviteRecupererParam), false);
					}
				}
				else
				{
					IsInviteRecupererParam = mrConstante.Units.mrConstante.cDefautIsInviteRecupererParam;
				}
			}
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsDoubleClickSupprimer))
				{
					try {
						IsDoubleClickSupprimer = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsDoubleClickSupprimer);
					}
					catch (System.Exception)
					{
						IsDoubleClickSupprimer = SysUtils.StrToBool(Registry.ReadString(mrConstante.Units.mrConstante.cCleIsDoubleClickSupprimer), false);
					}
				}
				else
				{
					IsDoubleClickSupprimer = mrConstante.Units.mrConstante.cDefautIsDoubleClickSupprimer;
				}
			}
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent))
				{
					try {
						IsTenirCompteFiltrePrecedent = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent);
					}
					catch (System.Exception)
					{
						// From this flag on, the text fallback uses StrToBoolDef and passes the
						// flag's own default constant. Text that cannot be parsed therefore gives
						// that default.
						IsTenirCompteFiltrePrecedent = SysUtils.StrToBoolDef(Registry.ReadString(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent), mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent, false);
					}
				}
				else
				{
					IsTenirCompteFiltrePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
				}
			}
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsSauvegarde))
				{
					try {
						IsSauvegarde = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsSauvegarde);
					}
					catch (System.Exception)
					{
						IsSauvegarde = SysUtils.StrToBoolDef(Registry.ReadString(mrConstante.Units.mrConstante.cCleIsSauvegarde), mrConstante.Units.mrConstante.cDefautIsSauvegarde, false);
					}
				}
				else
				{
					IsSauvegarde = mrConstante.Units.mrConstante.cDefautIsSauvegarde;
				}
			}
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsSauvegardeMessageAvertissement))
				{
					try {
						IsSauvegardeMessageAvertissement = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsSauvegardeMessageAvertissement);
					}
					catch (System.Exception)
					{
						IsSauvegardeMessageAvertissement = SysUtils.StrToBoolDef(Registry.ReadString(mrConstante.Units.mrConstante.cCleIsSauvegardeMessageAvertissement), mrConstante.Units.mrConstante.cDefautIsSauvegardeMessageAvertissement, false);
					}
				}
				else
				{
					IsSauvegardeMessageAvertissement = mrConstante.Units.mrConstante.cDefautIsSauvegardeMessageAvertissement;
				}
			}
			{
				if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsAfficherTousChampDansZoom))
				{
					try {
						// The property is spelled IsAfficherTousChampdansZoom and it sets
						// FIsAfficherTousChampDansZoom.
						IsAfficherTousChampdansZoom = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAfficherTousChampDansZoom);
					}
					catch (System.Exception)
					{
						IsAfficherTousChampdansZoom = SysUtils.StrToBoolDef(Registry.ReadString(mrConstante.Units.mrConstante.cCleIsAfficherTousChampDansZoom), mrConstante.Units.mrConstante.cDefautIsAfficherTousChampDansZoom, false);
					}
				}
				else
				{
					IsAfficherTousChampdansZoom = mrConstante.Units.mrConstante.cDefautIsAfficherTousChampDansZoom;
				}
			}
			// The key is closed before the TRegistry object is freed, and Sauver ends with the
			// same pair of calls.
			Registry.CloseKey();
			Registry.Free();
		}
		
		/// <summary>
		/// Writes all eight settings under the value names Charger reads, so calling Charger after
		/// Sauver restores the current field values. It writes the fields directly instead of going
		/// through the properties, and it creates the key when it is missing.
		/// </summary>
		public void Sauver()
		{
			TRegistry Registry;
			Registry = new TRegistry();
			Registry.RootKey = 0x80000001;
			Registry.OpenKey(mrCommun.Units.mrCommun.GetKeyPreferenceBuilder(), true);
			// Stores the load mode as its member name, so ordinal 2 is written as the third
			// member's name. Charger maps that name back to ordinal 2 with GetEnumValue.
			Registry.WriteString(mrConstante.Units.mrConstante.cCleModeChargement, TypInfo.GetEnumName(typeof(mrConstante.TModeChargement), (int)FModeChargement));
			// Flags are written with WriteBool, which is the form Charger's ReadBool attempt
			// expects first.
			Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression, FIsConfirmerSuppression);
			Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsInviteRecupererParam, FIsInviteRecupererParam);
			Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsDoubleClickSupprimer, FIsDoubleClickSupprimer);
			Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent, FIsTenirCompteFiltrePrecedent);
			Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsSauvegarde, FIsSauvegarde);
			Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsSauvegardeMessageAvertissement, FIsSauvegardeMessageAvertissement);
			Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsAfficherTousChampDansZoom, FIsAfficherTousChampDansZoom);
			Registry.CloseKey();
			Registry.Free();
		}
		
		/// <summary>
		/// The properties from here on are plain field accessors with no checks and no
		/// notification. Charger assigns every setting through them.
		/// </summary>
		[Browsable(true)]
		public mrConstante.TModeChargement ModeChargement
		{
			get
			{
				return FModeChargement;
			}
			set
			{
				FModeChargement = value;
			}
		}
		
		[Browsable(true)]
		public bool IsConfirmerSuppression
		{
			get
			{
				return FIsConfirmerSuppression;
			}
			set
			{
				FIsConfirmerSuppression = value;
			}
		}
		
		[Browsable(true)]
		public bool IsInviteRecupererParam
		{
			get
			{
				return FIsInviteRecupererParam;
			}
			set
			{
				FIsInviteRecupererParam = value;
			}
		}
		
		[Browsable(true)]
		public bool IsDoubleClickSupprimer
		{
			get
			{
				return FIsDoubleClickSupprimer;
			}
			set
			{
				FIsDoubleClickSupprimer = value;
			}
		}
		
		[Browsable(true)]
		public bool IsTenirCompteFiltrePrecedent
		{
			get
			{
				return FIsTenirCompteFiltrePrecedent;
			}
			set
			{
				FIsTenirCompteFiltrePrecedent = value;
			}
		}
		
		[Browsable(true)]
		public bool IsSauvegarde
		{
			get
			{
				return FIsSauvegarde;
			}
			set
			{
				FIsSauvegarde = value;
			}
		}
		
		[Browsable(true)]
		public bool IsSauvegardeMessageAvertissement
		{
			get
			{
				return FIsSauvegardeMessageAvertissement;
			}
			set
			{
				FIsSauvegardeMessageAvertissement = value;
			}
		}
		
		[Browsable(true)]
		public bool IsAfficherTousChampdansZoom
		{
			get
			{
				return FIsAfficherTousChampDansZoom;
			}
			set
			{
				FIsAfficherTousChampDansZoom = value;
			}
		}
		
		/// <summary>
		/// Name is exposed through the get_Name and set_Name pair, while TComponentHelper keeps the
		/// actual value.
		/// </summary>
		[return: TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		[SpecialName]
		[return: TComponentName()]
		public string get_Name()
		{
			string result = GetName();
			return result;
		}
		
		/// <summary>
		/// This method is virtual, and the explicit IComponentHost.SetName below calls it, so
		/// callers going through the interface also reach any override.
		/// </summary>
		protected internal virtual void SetName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		/// <summary>
		/// Each explicit interface member in this class forwards to the matching protected virtual
		/// method in the same way. Callers get the helper default or any override, whether they go
		/// through the class or through the interface.
		/// </summary>
		void Elrevia.Vcl.IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		[SpecialName]
		public void set_Name([In] [TComponentName()] string NewName)
		{
			SetName(NewName);
		}
		
		/// <summary>
		/// Reports whether Name is stored, leaving the decision entirely to TComponentHelper.
		/// </summary>
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant()]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		/// <summary>
		/// Tag has no field in this class. The getter and setter go through GetTag and SetTag, and
		/// TComponentHelper holds the value.
		/// </summary>
		[Variant()]
		[Browsable(true)]
		public object Tag
		{
			[return: Variant()]
			get
			{
				object result = GetTag();
				return result;
			}
			[param: Variant()]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// Filer handling is left entirely to TComponentHelper.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void Elrevia.Vcl.IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		Component Elrevia.Vcl.IComponentHost.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		Component Elrevia.Vcl.IComponentHost.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		/// <summary>
		/// Nothing here calls Charger, so loading the settings from the registry remains a separate
		/// call the owner must make.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void Elrevia.Vcl.IComponentHost.Loaded()
		{
			this.Loaded();
		}
		
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		
		void Elrevia.Vcl.IComponentHost.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void Elrevia.Vcl.IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void Elrevia.Vcl.IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren is true when the caller omits it, and both values go unchanged to
		/// TComponentHelper.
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
		
		void Elrevia.Vcl.IComponentHost.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void Elrevia.Vcl.IComponentHost.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void Elrevia.Vcl.IComponentHost.Updated()
		{
			this.Updated();
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void Elrevia.Vcl.IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void Elrevia.Vcl.IComponentHost.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void Elrevia.Vcl.IComponentHost.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void Elrevia.Vcl.IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// Each public component method from here on passes this instance and its arguments to
		/// TComponentHelper, and returns the helper's result unchanged.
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
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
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
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In] [IInterface()] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In] [IInterface()] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		/// <summary>
		/// These two methods are static, so they act on the component passed in, not on this
		/// instance.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// Copying to or from another object is left to TPersistentHelper. The eight settings have
		/// no copying code of their own in this class.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Free passes the work to TObjectHelper, and Liberer calls it.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Each TMethod(4) static from here on takes a class reference as Self and forwards it,
		/// with any other arguments, to TObjectHelper.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(TmrPreferenceBuilder.PreferenceBuilderClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(TmrPreferenceBuilder.PreferenceBuilderClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TmrPreferenceBuilder.PreferenceBuilderClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static System.Type ClassInfo(TmrPreferenceBuilder.PreferenceBuilderClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(TmrPreferenceBuilder.PreferenceBuilderClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(TmrPreferenceBuilder.PreferenceBuilderClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(TmrPreferenceBuilder.PreferenceBuilderClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// Looks up a field by name through TObjectHelper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the class constructor of mrPreferenceBuilder.Units.mrPreferenceBuilder before this
		/// type is first used, so that unit is set up before any instance exists.
		/// </summary>
		static TmrPreferenceBuilder()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrPreferenceBuilder.Units.mrPreferenceBuilder).TypeHandle);
		}
	}
}
