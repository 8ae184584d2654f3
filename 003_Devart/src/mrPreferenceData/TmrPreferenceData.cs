/*
 * Holds ten user preferences (eight flags and two enumerated settings) in fields, and copies them
 * to and from one registry key. The constructor gives every field its cDefaut constant. Charger
 * then overwrites each field whose value exists in the key, and Sauver writes all ten fields back.
 * Callers therefore need to call Charger after construction and Sauver after changing properties,
 * because the properties touch only the fields. The rest of the class forwards component,
 * persistence and class-level calls to helper classes. It passes either this instance or a
 * PreferenceDataMeta class reference that can also create new instances.
 */
namespace mrPreferenceData
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    using Elrevia.Delphi;
    using Elrevia.Vcl;

    /// <summary>
    /// Stocke les paramètres généraux de l'application.
    /// </summary>
    [TUnitName("mrPreferenceData")]
    public partial class TmrPreferenceData : System.ComponentModel.Component, IComponentHost, IPersistentObject
    {
        /// <summary>
        /// Backing field for IsAfficheInfobulleChamp. It is persisted under
        /// cCleIsAfficheInfobulleChamp, whose spelling differs from both the field name and the
        /// property name.
        /// </summary>
        protected internal bool FIsAfficherInfobulleChamp;
        protected internal bool FIsAutoriserModifierChampSource;
        /// <summary>
        /// Backing field for the property IsSupprimerPoubelle, persisted under
        /// cCleIsSupprimerCorbeille. Search by field name, not property name, when tracing where
        /// this setting is read or saved.
        /// </summary>
        protected internal bool FIsSupprimerCorbeille;
        protected internal bool FIsChampDestOuvert;
        protected internal bool FIsConfirmerSuppression;
        protected internal bool FIsRefreshAutoModeleFichier;
        protected internal bool FIsNomSQLConserved;
        /// <summary>
        /// Persisted as the member's name string rather than its numeric value; see the GetEnumName
        /// call in Sauver and the GetEnumValue call in Charger.
        /// </summary>
        protected internal mrConstante.TModeAffichage FModeAffichage;
        /// <summary>
        /// Its default constant is cDefautIsTenirComptePrecedent, used both in the constructor and
        /// in Charger, while its registry key is cCleIsTenirCompteFiltrePrecedent.
        /// </summary>
        protected internal bool FIsTenirCompteFiltrePrecedent;
        /// <summary>
        /// Stored by name like FModeAffichage, but Charger resets it to its default when reading or
        /// parsing the stored name throws.
        /// </summary>
        protected internal mrConstante.TSupprimerTableModele FSupprimerTableModele;

        /// <summary>
        /// Hands aOwner to the helper first, then gives each field its cDefaut constant. The
        /// registry is not read here, so an instance built this way holds only defaults until
        /// Charger runs.
        /// </summary>
        public TmrPreferenceData(System.ComponentModel.Component aOwner)
        {
            Elrevia.Vcl.TComponentHelper.Create(this, aOwner);
            // These are the same constants Charger assigns when a value is missing from the key. A
            // fresh instance and one loaded from a key without values therefore hold identical
            // settings.
            FIsAfficherInfobulleChamp = mrConstante.Units.mrConstante.cDefautIsAfficheInfobulleChamp;
            FIsAutoriserModifierChampSource = mrConstante.Units.mrConstante.cDefautIsAutoriserModifierChampSource;
            FIsSupprimerCorbeille= mrConstante.Units.mrConstante.cDefautIsSupprimerCorbeille;
            FIsChampDestOuvert = mrConstante.Units.mrConstante.cDefautIsChampDestOuvert;
            FIsConfirmerSuppression = mrConstante.Units.mrConstante.cDefautIsConfirmerSuppression;
            FIsRefreshAutoModeleFichier = mrConstante.Units.mrConstante.cDefautIsRefreshAutoModeleFichier;
            FIsNomSQLConserved = mrConstante.Units.mrConstante.cDefautIsNomSQLConserved;
            FModeAffichage = mrConstante.Units.mrConstante.cDefautModeAffichage;
            FIsTenirCompteFiltrePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
			FSupprimerTableModele = mrConstante.Units.mrConstante.cDefautSupprimerTableModele;
        }
        /// <summary>
        /// Releases the component through Free, which hands it to TObjectHelper.Free; it adds no
        /// other work.
        /// </summary>
        public void Liberer()
        {
            this.Free();
        }
        /// <summary>
        /// Charger les valeurs contenu dans la base de registe pour mrPreferenceData.
        /// </summary>
        public void Charger()
        {
            // A new registry object is made on each call and freed at the end, so no registry
            // handle is kept between calls to Charger and Sauver.
            Elrevia.Vcl.TRegistry lRegistryPreferenceData = new Elrevia.Vcl.TRegistry();
            lRegistryPreferenceData.RootKey = 0x80000001u; // HKEY_CURRENT_USER
            // Opens the key path returned by GetKeyPreferenceData, the same path Sauver writes to,
            // with true as the second argument in both methods.
            lRegistryPreferenceData.OpenKey(mrCommun.Units.mrCommun.GetKeyPreferenceData(), true);
            // Every setting follows one pattern: read the value when it exists, otherwise assign
            // the constructor's default. A key lacking one value resets only that setting and
            // leaves the others as stored.
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsAfficheInfobulleChamp))
            {
                try
                {
                    // ReadBool is tried first because Sauver writes every flag with WriteBool, so
                    // values saved by this class match this first attempt.
                    FIsAfficherInfobulleChamp = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsAfficheInfobulleChamp);
                }
                catch (System.Exception)
                {
                    // Reached only when ReadBool throws. The same value is then read as a string
                    // and converted by StrToBool, so a flag held in string form can still be
                    // loaded.
                    FIsAfficherInfobulleChamp = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsAfficheInfobulleChamp), false);
                }
            }
            else
            {
                FIsAfficherInfobulleChamp = mrConstante.Units.mrConstante.cDefautIsAfficheInfobulleChamp;
            }
            // Same read-then-fallback pattern as above, here for FIsAutoriserModifierChampSource
            // and its own key and default.
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsAutoriserModifierChampSource))
            {
                try
                {
                    FIsAutoriserModifierChampSource = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsAutoriserModifierChampSource);
                }
                catch (System.Exception)
                {
                    FIsAutoriserModifierChampSource = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsAutoriserModifierChampSource), false);
                }
            }
            else
            {
                FIsAutoriserModifierChampSource = mrConstante.Units.mrConstante.cDefautIsAutoriserModifierChampSource;
            }
            // Read from cCleIsSupprimerCorbeille, the same key Sauver writes from this field,
            // which the IsSupprimerPoubelle property exposes.
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsSupprimerCorbeille))
            {
                try
                {
                    FIsSupprimerCorbeille = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsSupprimerCorbeille);
                }
                catch (System.Exception)
                {
                    FIsSupprimerCorbeille = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsSupprimerCorbeille), false);
                }
            }
            else
            {
                FIsSupprimerCorbeille = mrConstante.Units.mrConstante.cDefautIsSupprimerCorbeille;
            }
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsChampDestOuvert))
            {
                try
                {
                    FIsChampDestOuvert = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsChampDestOuvert);
                }
                catch (System.Exception)
                {
                    // String fallback for FIsChampDestOuvert, identical in shape to the other
                    // flags.
                    FIsChampDestOuvert = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsChampDestOuvert), false);
                }
            }
            else
            {
                FIsChampDestOuvert = mrConstante.Units.mrConstante.cDefautIsChampDestOuvert;
            }
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression))
            {
                try
                {
                    FIsConfirmerSuppression = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression);
                }
                catch (System.Exception)
                {
                    FIsConfirmerSuppression = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression), false);
                }
            }
            else
            {
                FIsConfirmerSuppression = mrConstante.Units.mrConstante.cDefautIsConfirmerSuppression;
            }
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsRefreshAutoModeleFichier))
            {
                try
                {
                    FIsRefreshAutoModeleFichier = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsRefreshAutoModeleFichier);
                }
                catch (System.Exception)
                {
                    FIsRefreshAutoModeleFichier = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsRefreshAutoModeleFichier), false);
                }
            }
            else
            {
                FIsRefreshAutoModeleFichier = mrConstante.Units.mrConstante.cDefautIsRefreshAutoModeleFichier;
            }
            // FIsNomSQLConserved is loaded the same way; Sauver writes it with WriteBool under the
            // same key constant.
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsNomSQLConserved))
            {
                try
                {
                    FIsNomSQLConserved = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsNomSQLConserved);
                }
                catch (System.Exception)
                {
                    FIsNomSQLConserved = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsNomSQLConserved), false);
                }
            }
            else
            {
                FIsNomSQLConserved = mrConstante.Units.mrConstante.cDefautIsNomSQLConserved;
            }
            // The display mode is stored as a member name, so it is parsed by name rather than
            // read as a number. Unlike the flags and SupprimerTableModele, this read is not
            // wrapped in try/catch.
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleModeAffichage))
            {
                // GetEnumValue maps the stored name back to its numeric value, which is then cast.
                // For example, if Sauver wrote the name of the member whose value is 1, this
                // yields 1 and the cast restores that member.
                FModeAffichage = (mrConstante.TModeAffichage)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TModeAffichage), lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleModeAffichage));
            }
            else
            {
                FModeAffichage = mrConstante.Units.mrConstante.cDefautModeAffichage;
            }
            if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent))
            {
                try
                {
                    FIsTenirCompteFiltrePrecedent = lRegistryPreferenceData.ReadBool(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent);
                }
                catch (System.Exception)
                {
                    // String fallback for the previous-filter flag, following the same pattern as
                    // the other flags.
                    FIsTenirCompteFiltrePrecedent = Elrevia.Vcl.Units.SysUtils.StrToBool(lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent), false);
                }
            }
            else
            {
                FIsTenirCompteFiltrePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
            }
			// Stored by name like the display mode. Here any exception from reading or parsing the
			// name is caught and the setting falls back to cDefautSupprimerTableModele.
			if (lRegistryPreferenceData.ValueExists(mrConstante.Units.mrConstante.cCleSupprimerTableModele))
            {
                try
                {
                    FSupprimerTableModele = (mrConstante.TSupprimerTableModele)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TSupprimerTableModele), lRegistryPreferenceData.ReadString(mrConstante.Units.mrConstante.cCleSupprimerTableModele));
                }
                catch (System.Exception)
                {
                    // Same default as the missing-value branch below, so an unreadable value and
                    // an absent value give the same result.
                    FSupprimerTableModele = mrConstante.Units.mrConstante.cDefautSupprimerTableModele;
                }
            }
            else
            {
                FSupprimerTableModele = mrConstante.Units.mrConstante.cDefautSupprimerTableModele;
            }
            // The key is closed before the registry object is freed, the same order Sauver uses.
            lRegistryPreferenceData.CloseKey();
			lRegistryPreferenceData.Free();
        }
        /// <summary>
		/// Enregistre les valeurs contenu dans la base de registe pour mrPreferenceData.
		/// </summary>
		public void Sauver()
        {
            // Writes all ten settings on every call, whether or not they changed, into the key
            // that Charger reads.
            Elrevia.Vcl.TRegistry lRegistryPreferenceData = new Elrevia.Vcl.TRegistry();
            lRegistryPreferenceData.RootKey = 0x80000001u; // HKEY_CURRENT_USER
            lRegistryPreferenceData.OpenKey(mrCommun.Units.mrCommun.GetKeyPreferenceData(), true);
            // Flags are written as booleans, the format Charger tries first with ReadBool.
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsAfficheInfobulleChamp, FIsAfficherInfobulleChamp);
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsAutoriserModifierChampSource, FIsAutoriserModifierChampSource);
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsSupprimerCorbeille, FIsSupprimerCorbeille);
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsChampDestOuvert, FIsChampDestOuvert);
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsConfirmerSuppression, FIsConfirmerSuppression);
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsRefreshAutoModeleFichier, FIsRefreshAutoModeleFichier);
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsNomSQLConserved, FIsNomSQLConserved);
            // GetEnumName turns the numeric value into the member's name; the member whose value
            // is 0 is written as that member's name. Because the name is stored, changing a
            // member's numeric value does not break stored settings, but renaming a member does,
            // since Charger parses by name.
            lRegistryPreferenceData.WriteString(mrConstante.Units.mrConstante.cCleModeAffichage, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TModeAffichage), (int)FModeAffichage));
            lRegistryPreferenceData.WriteBool(mrConstante.Units.mrConstante.cCleIsTenirCompteFiltrePrecedent, FIsTenirCompteFiltrePrecedent);
			// Same name-based format for SupprimerTableModele, read back in Charger by
			// GetEnumValue with a default on failure.
			lRegistryPreferenceData.WriteString(mrConstante.Units.mrConstante.cCleSupprimerTableModele, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TSupprimerTableModele), (int)FSupprimerTableModele));
			lRegistryPreferenceData.CloseKey();
			lRegistryPreferenceData.Free();
        }

        /// <summary>
        /// Each property below only reads or writes its backing field; nothing reaches the registry
        /// until Sauver is called. Browsable(true) lets a property browser show it.
        /// </summary>
        [Browsable(true)]
        public Boolean IsAfficheInfobulleChamp
        {
            get
            {
                Boolean Result = FIsAfficherInfobulleChamp;
                return Result;
            }
            set { FIsAfficherInfobulleChamp = value; }
        }

        [Browsable(true)]
        public Boolean IsAutoriserModifierChampSource
        {
            get
            {
                Boolean Result = FIsAutoriserModifierChampSource;
                return Result;

            }
            set { FIsAutoriserModifierChampSource = value; }
        }

        /// <summary>
        /// Exposes FIsSupprimerCorbeille under a different name; its registry key follows the field
        /// name, not this property name.
        /// </summary>
        [Browsable(true)]
        public Boolean IsSupprimerPoubelle
        {
            get
            {
                Boolean Result = FIsSupprimerCorbeille;
                return Result;
            }
            set { FIsSupprimerCorbeille = value; }
        }

        [Browsable(true)]
        public Boolean IsChampDestOuvert
        {
            get
            {
                Boolean Result = FIsChampDestOuvert;
                return Result;
            }
            set { FIsChampDestOuvert = value; }
        }

        [Browsable(true)]
        public Boolean IsConfirmerSuppression
        {
            get
            {
                Boolean Result = FIsConfirmerSuppression;
                return Result;
            }
            set { FIsConfirmerSuppression = value; }
        }

        [Browsable(true)]
        public Boolean IsRefreshAutoModeleFichier
        {
            get
            {
                Boolean Result = FIsRefreshAutoModeleFichier;
                return Result;
            }
            set { FIsRefreshAutoModeleFichier = value; }
        }

        [Browsable(true)]
        public Boolean IsNomSQLConserved
        {
            get
            {
                Boolean Result = FIsNomSQLConserved;
                return Result;
            }
            set { FIsNomSQLConserved = value; }
        }

        /// <summary>
        /// Holds the TModeAffichage value that Sauver writes as a member name and Charger parses
        /// back by name.
        /// </summary>
        [Browsable(true)]
        public mrConstante.TModeAffichage ModeAffichage
        {
            get
            {
                mrConstante.TModeAffichage Result = FModeAffichage;
                return Result;
            }
            set { FModeAffichage = value; }
        }

        [Browsable(true)]
        public Boolean IsTenirCompteFiltrePrecedent
        {
            get
            {
                Boolean Result = FIsTenirCompteFiltrePrecedent;
                return Result;
            }
            set { FIsTenirCompteFiltrePrecedent = value; }
        }

        /// <summary>
        /// Backed by FSupprimerTableModele, the only enum setting whose load falls back to its
        /// default when reading fails.
        /// </summary>
        [Browsable(true)]
        public mrConstante.TSupprimerTableModele SupprimerTableModele
        {
            get
            {
                mrConstante.TSupprimerTableModele Result = FSupprimerTableModele;
                return Result;
            }
            set { FSupprimerTableModele = value; }
        }

		/// <summary>
		/// Name is exposed through the accessor-style methods get_Name and set_Name rather than a
		/// C# property. Reads end in the helper's GetName, writes in the helper's SetName.
		/// </summary>
		[return: TComponentName()]
		protected internal string GetName()
		{
			string Result = Elrevia.Vcl.TComponentHelper.GetName(this);
			return Result;
		}
		[System.Runtime.CompilerServices.SpecialName()]
		[return: TComponentName()]
		public string get_Name()
		{
			string Result = GetName();
			return Result;
		}
		/// <summary>
		/// Virtual so a subclass can intercept renaming; both set_Name and the explicit
		/// IComponentHost.SetName route through this method.
		/// </summary>
		protected internal virtual void SetName([In()] [TComponentName()] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// Explicit interface members in this class forward to the protected virtual method of the
		/// same name. An override in a subclass therefore also changes what callers get through
		/// IComponentHost or IPersistentObject.
		/// </summary>
		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public void set_Name([In()] [TComponentName()] string NewName)
		{
			SetName(NewName);
		}
		public Boolean stored_Name()
		{
			Boolean Result = Elrevia.Vcl.TComponentHelper.stored_Name(this);
			return Result;
		}
		[return: Variant()]
		protected internal object GetTag()
		{
			object Result = Elrevia.Vcl.TComponentHelper.GetTag(this);
			return Result;
		}
		/// <summary>
		/// No field of this class holds Tag; the getter and setter go through GetTag and SetTag,
		/// which delegate to the helper.
		/// </summary>
		[Browsable(true)]
		[Variant()]
		public object Tag
		{
			[return: Variant()]
			get { 
				object Result =GetTag();
				return Result; 
			}
			[param: Variant()]
			set { SetTag(value); }
		}
		protected internal void SetTag([Variant()] object Value)
		{
			Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
		}
		protected internal void ChangeName([In()] [TComponentName()] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
		}
		/// <summary>
		/// DefineProperties and the other streaming hooks (ReadState, WriteState, Loaded) add no
		/// logic; each passes this and its arguments to TComponentHelper.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}
		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}
		void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
			return Result;
		}
		System.ComponentModel.Component IComponentHost.GetChildOwner()
		{
			System.ComponentModel.Component Result = this.GetChildOwner();
			return Result;
		}
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.GetChildParent(this);
			return Result;
		}
		System.ComponentModel.Component IComponentHost.GetChildParent()
		{
			System.ComponentModel.Component Result = this.GetChildParent();
			return Result;
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject Result = Elrevia.Vcl.TComponentHelper.GetOwner(this);
			return Result;
		}
		System.MarshalByRefObject IPersistentObject.GetOwner()
		{
			System.MarshalByRefObject Result = this.GetOwner();
			return Result;
		}
		protected internal TComponentSite GetSiteObject()
		{
			TComponentSite Result = Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
			return Result;
		}
		/// <summary>
		/// Has the sender-plus-EventArgs signature of an event handler, so it can be attached to a
		/// Disposed event. It passes both arguments on along with this.
		/// </summary>
		protected internal void HandleDisposed(Object Sender, System.EventArgs Args)
		{
			Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded()
		{
			Elrevia.Vcl.TComponentHelper.Loaded(this);
		}
		void IComponentHost.Loaded()
		{
			this.Loaded();
		}
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
		}
		void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		protected internal virtual void PaletteCreated()
		{
			Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
		}
		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}
		protected internal virtual void ReadState(TReader Reader)
		{
			Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
		}
		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		protected internal void SetAncestor(Boolean Value)
		{
			Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
		}
		/// <summary>
		/// DefaultParameterValue records true as the default for SetChildren; the received value is
		/// passed to the helper unchanged.
		/// </summary>
		protected internal void SetDesigning(Boolean Value, [DefaultParameterValue(true)] Boolean SetChildren)
		{
			Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(Boolean Value)
		{
			Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(Boolean Value)
		{
			Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			Elrevia.Vcl.TComponentHelper.Updating(this);
		}
		void IComponentHost.Updating()
		{
			this.Updating();
		}
		protected internal virtual void Updated()
		{
			Elrevia.Vcl.TComponentHelper.Updated(this);
		}
		void IComponentHost.Updated()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In()] string CurName, [In()] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}
		void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}
		void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(TWriter Writer)
		{
			Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
		}
		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		/// <summary>
		/// The public component-management methods from here to ReferenceInterface all work the
		/// same way. Each calls the TComponentHelper method of the same name with this as the first
		/// argument and returns its result unchanged.
		/// </summary>
		public void DestroyComponents()
		{
			Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			Elrevia.Vcl.TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			bool Result = Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
			return Result;
		}
		public System.ComponentModel.Component FindComponent([In()] string AName)
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
			return Result;
		}
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public TComponentEnumerator GetEnumerator()
		{
			TComponentEnumerator Result = Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
			return Result;
		}
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
			return Result;
		}
		public virtual string GetNamePath()
		{
			string Result = Elrevia.Vcl.TComponentHelper.GetNamePath(this);
			return Result;
		}
		public virtual Boolean HasParent()
		{
			Boolean Result = Elrevia.Vcl.TComponentHelper.HasParent(this);
			return Result;
		}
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
		public void SetSubComponent(Boolean IsSubComponent)
		{
			Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(TBasicAction Action)
		{
			bool Result = Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
			return Result;
		}
		public Boolean IsImplementorOf([In()] [IInterface] object I)
		{
			Boolean Result = Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
			return Result;
		}
		public Boolean ReferenceInterface([In()] [IInterface] object I, TOperation Operation)
		{
			Boolean Result = Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
			return Result;
		}
        /// <summary>
        /// These two static members act on the Instance argument rather than on this, so they can
        /// be applied to any component.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In()] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance,NewName);
		}
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance,Parent);
		}
		/// <summary>
		/// AssignTo and Assign go through TPersistentHelper instead of TComponentHelper; neither
		/// copies any preference field itself.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}
		void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
		}
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify Result = Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
			return Result;
		}

		#region TObject 
		/// <summary>
		/// Liberer reaches this same method, so both release paths end in TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			Elrevia.Delphi.ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassType(this);
			return Result;
		}
        /// <summary>
        /// The static class-level methods take a PreferenceDataMeta as Self, which stands for the
        /// class rather than an instance. PreferenceDataMeta.Instance is a ready-made value to
        /// pass.
        /// </summary>
        public static string ClassName(TmrPreferenceData.PreferenceDataMeta Self)
        { 
            string Result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return Result;
		}
		public static Boolean ClassNameIs(TmrPreferenceData.PreferenceDataMeta Self, [In()] string Name)
		{
			Boolean Result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TmrPreferenceData.PreferenceDataMeta Self)
		{
			Elrevia.Delphi.ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
			return Result;
		}
		public static Type ClassInfo(TmrPreferenceData.PreferenceDataMeta Self)
		{
			Type Result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
			return Result;
		}
		public static Boolean InheritsFrom(TmrPreferenceData.PreferenceDataMeta Self, Elrevia.Delphi.ClassReference AClass)
		{
			Boolean Result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		public static System.Reflection.MemberInfo MethodAddress(TmrPreferenceData.PreferenceDataMeta Self, [In()] string AName)
		{
			System.Reflection.MemberInfo Result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		public static string MethodName(TmrPreferenceData.PreferenceDataMeta Self, System.Reflection.MemberInfo ACode)
		{
			string Result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		/// <summary>
		/// FieldAddress and Dispatch are instance-level and pass this. Message is taken by ref, so
		/// the helper can assign a new value that the caller then sees.
		/// </summary>
		public object FieldAddress([In()] string AName)
		{
			object Result = Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);
		}
        #endregion
        #region Nested Types
        /// <summary>
        /// Class reference for TmrPreferenceData: it records the type handle and can build new
        /// instances, for code that works with classes as values.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisible(false)]
		public class PreferenceDataMeta : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Shared instance, created by the static field initializer; the static class-level
			/// methods of the outer class accept it as Self.
			/// </summary>
			public static TmrPreferenceData.PreferenceDataMeta Instance = new TmrPreferenceData.PreferenceDataMeta();
			
			/// <summary>
			/// The handle is always taken from typeof(TmrPreferenceData), so a subclass of this
			/// class reference still points at TmrPreferenceData unless it overwrites the field.
			/// </summary>
			public PreferenceDataMeta()
			{
				FInstanceTypeHandle = typeof(TmrPreferenceData).TypeHandle;
			}
			/// <summary>
			/// Builds through the public constructor, so the new instance holds only default values
			/// until Charger is called. The result is typed object, so callers cast it.
			/// </summary>
			public virtual object CreateComponent(System.ComponentModel.Component aOwner)
			{
				object Result = new TmrPreferenceData(aOwner);
				return Result;
			}
			/// <summary>
			/// Passes the class reference itself, not a component instance, to the helper, together
			/// with the Register flag and both identifier strings.
			/// </summary>
			protected internal virtual void UpdateRegistry(Boolean Register, [In()] string ClassID, [In()] string ProgID)
			{
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this,Register, ClassID, ProgID);
			}
		}
        #endregion  Nested Types
    }
}
