/*
 * Defines a component that carries a name, an integer tag and per-language texts, plus a language
 * component built on it. TmrComponent keeps its name in FNom and its translations as name=value
 * pairs keyed by language id in FmrTraductionList. GetLibelle picks the text for a given TmrLangue
 * and falls back to the name. NomEtTraduction packs the name and the translations into one comma
 * text, with the name under the rs_Aucune key, and unpacks it again. Most other members forward to
 * TComponentHelper, TPersistentHelper or TObjectHelper. Cloning goes through the nested
 * class-reference types, whose virtual CreateInstance overloads build the runtime type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using static mrConstante.Units.mrConstante;
using static mrResourceString.Units.mrResourceString;

namespace mrComponent
{
    /// <summary>
    /// Représente un composant possédant un nom, un tag et une liste de traduction
    /// </summary>
    [Elrevia.Delphi.TUnitName("mrComponent")]
    public partial class TmrComponent : Component, IComponentHost, IPersistentObject
    {
        /// <summary>
        /// Backing field for the name, read through the virtual GetNom. The constructors write it
        /// directly, so an override of SetNom is not called for the initial name.
        /// </summary>
        protected internal string FNom;
        /// <summary>
        /// List that holds this component. Liberer removes the component from it, and Clone hands
        /// it to the new instance.
        /// </summary>
        protected internal TmrList FList;
        /// <summary>
        /// Translations as name=value pairs, where the name is a language id and GetLibelle looks
        /// entries up by TmrLangue.Id. It is created in the owner constructors and freed and set to
        /// null by Liberer.
        /// </summary>
        protected internal TStringList FmrTraductionList;
        /// <summary>
        /// Plain integer exposed as mrTag. It is separate from Tag, which TComponentHelper stores
        /// as an object.
        /// </summary>
        protected internal int FmrTag;

        /// <summary>
        /// Renvoie le nom du composant
        /// </summary>
        protected internal virtual string GetNom()
        {
            // Result goes through a local variable, like the other getters here; the value is
            // simply FNom.
            string GetNomResult = default(string);
            GetNomResult = FNom;
            return GetNomResult;
        }

        /// <summary>
        /// Renvoie la liste de traduction
        /// </summary>
        protected internal string GetmrTraductionListCommaText()
        {
            string GetmrTraductionListCommaTextResult = default(string);
            // Returns the list rendered as comma text, which is what SetmrTraductionListCommaText
            // compares against before assigning.
            GetmrTraductionListCommaTextResult = FmrTraductionList.CommaText;
            return GetmrTraductionListCommaTextResult;
        }

        /// <summary>
        /// Builds one comma text holding the name under the rs_Aucune key, followed by every
        /// translation. Example: Nom "Chat" with translations en=Cat and de=Katze gives a list of
        /// rs_Aucune=Chat, en=Cat, de=Katze, rendered by CommaText.
        /// </summary>
        protected internal string GetNomEtTraduction()
        {
            string GetNomEtTraductionResult = default(string);
            int i = 0;
            int n = 0;
            // Temporary list owned by this method and freed after its text is read.
            TStringList lLST = new TStringList();
            lLST.set_Values(rs_Aucune, GetNom());
            // The do-while below runs its body at least once, so this check keeps an empty
            // translation list from reading index 0.
            if ((FmrTraductionList.Count>0))
            {
                i = 0;
                n = FmrTraductionList.Count-1;
                {
                    do
                    {
                        // A translation stored under the rs_Aucune key is skipped so it cannot
                        // overwrite the name entry written above.
                        if ((StrCompare(FmrTraductionList.get_Names(i),rs_Aucune)!=0))
                        {
                            lLST.set_Values(FmrTraductionList.get_Names(i), FmrTraductionList.get_ValueFromIndex(i));
                        }

                    i++; }
                    while (!(i>n));
                }

            }

            // CommaText is read before Free, because the list can no longer be used afterwards.
            GetNomEtTraductionResult = lLST.CommaText;
            lLST.Free();
            return GetNomEtTraductionResult;
        }

        protected internal TmrComponent GetMyOwner()
        {
            TmrComponent GetMyOwnerResult = default(TmrComponent);
            // The double cast throws InvalidCastException when the owner is not a TmrComponent. A
            // null owner gives null. The Owner property returns the owner untyped instead.
            GetMyOwnerResult = (TmrComponent)(object)TComponentHelper.get_Owner(this);
            return GetMyOwnerResult;
        }

        /// <summary>
        /// Virtual, so a subclass override also runs when the four-argument constructor applies the
        /// initial translations.
        /// </summary>
        protected internal virtual void SetmrTraductionListCommaText(string Value)
        {
            // Assigns only when the new text differs from the list's current rendering, which
            // leaves the list untouched when the same text is set again.
            if ((StrCompare(GetmrTraductionListCommaText(),Value)!=0))
            {
                FmrTraductionList.CommaText = Value;
            }

        }

        /// <summary>
        /// Modifi le nom du composant
        /// </summary>
        protected internal virtual void SetNom(string Value)
        {
            // Overridable hook used by the Nom property, SetNomEtTraduction, TmrLangue.Clone and
            // Deserialiser.
            FNom = Value;
        }

        /// <summary>
        /// Modifie la liste du composant
        /// </summary>
        protected internal void SetList(TmrList Value)
        {
            // Only stores the reference; it does not add the component to the list or remove it
            // from the old one.
            FList = Value;
        }

        /// <summary>
        /// Inverse of GetNomEtTraduction: the rs_Aucune entry becomes the name and the other
        /// entries replace all translations. A translation equal to the name is stored with an
        /// empty value, which GetLibelle treats as falling back to the name. Example:
        /// rs_Aucune=Chat, en=Cat, fr=Chat gives Nom Chat, en Cat and fr empty.
        /// </summary>
        protected internal void SetNomEtTraduction(string Value)
        {
            TStringList lLST = new TStringList();
            int i = 0;
            int n = 0;
            lLST.CommaText = Value;
            // The name is set before the translations are cleared and refilled. The comparison in
            // the loop reads the name from lLST, not from GetNom.
            SetNom(lLST.get_Values(rs_Aucune));
            // Clearing first means a translation missing from Value is dropped, not kept.
            FmrTraductionList.Clear();
            {
                n = lLST.Count-1;
                i = 0;
            }

            // Guards the do-while for an empty Value, where n is -1 and the body must not run.
            if (n >= i)
            {
                do
                {
                    if ((StrCompare(lLST.get_Names(i),rs_Aucune)!=0))
                    {
                        // Compares against the parsed name, so an override of SetNom that changes
                        // the stored name does not affect which translations are emptied.
                        if ((StrCompare(lLST.get_ValueFromIndex(i),lLST.get_Values(rs_Aucune))!=0))
                        {
                            FmrTraductionList.set_Values(lLST.get_Names(i), lLST.get_ValueFromIndex(i));
                        }
                        else
                        {
                            FmrTraductionList.set_Values(lLST.get_Names(i), "");
                        }

                    }

                i++; }
                while (!(i>n));
            }

            // The temporary list is freed once every entry has been copied into FmrTraductionList.
            lLST.Free();
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison that treats null as an empty string. This lets
        /// callers test a missing value against "" without a null check.
        /// </summary>
        private static int StrCompare(string S1, string S2)
        {
            return string.CompareOrdinal(S1 ?? "", S2 ?? "");
        }


        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="aOwner">Propriétaire</param>
        public TmrComponent(Component aOwner)
        {
            // Registers the component with its owner through the helper before any field is set
            // up.
            TComponentHelper.Create(this, aOwner);
            // Created here, so every owner constructor has a list before a chained constructor or
            // a setter uses it.
            FmrTraductionList = new TStringList();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="aOwner">Propriétaire</param>
        /// <param name="aList">Liste contenant le composant</param>
        public TmrComponent(Component aOwner, TmrList aList) : this(aOwner)
        {
            // Each longer constructor chains to the shorter one and then sets one more field.
            FList = aList;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="aOwner">Propriétaire</param>
        /// <param name="aList">Liste contenant le composant</param>
        /// <param name="aNom">Nom du composant</param>
        public TmrComponent(Component aOwner, TmrList aList, string aNom) : 
            this(aOwner, aList)
        {
            // Written straight to the field, bypassing SetNom.
            FNom = aNom;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="aOwner">Propriétaire</param>
        /// <param name="aList">Liste contenant le composant</param>
        /// <param name="aNom">Nom du composant</param>
        /// <param name="aTraductionListCommaText">Traductions du nom</param>
        public TmrComponent(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : 
            this(aOwner, aList, aNom)
        {
            // Goes through the setter, so the comma text is parsed into FmrTraductionList created
            // by the first constructor in the chain.
            SetmrTraductionListCommaText(aTraductionListCommaText);
        }

        /// <summary>
        /// Clonage de l'objet
        /// </summary>
        /// <param name="aNouvelOwner">Nouveau propriétaire</param>
        /// <param name="aNom">Nouveau nom</param>
        public virtual TmrComponent Clone(Component aNouvelOwner, string aNom)
        {
            TmrComponent Clone = default(TmrComponent);
            // ClassType returns the runtime class reference, so the virtual CreateInstance of a
            // subclass's class reference builds an instance of that subclass. Its arguments are
            // the new owner, the same list, the given name and the current translation text.
            Clone = (ClassType() as ComponentClass).CreateInstance(aNouvelOwner, FList, aNom, mrTraductionListCommaText) as TmrComponent;
            return Clone;
        }

        /// <summary>
        /// Libère l'objet
        /// </summary>
        public virtual void Liberer()
        {
            // Removal comes first so the list no longer refers to this component once it is freed.
            if ((FList!=null))
            {
                FList.Remove(this);
            }

            if ((FmrTraductionList!=null))
            {
                // The field is set to null after Free, so a second call skips this block.
                FmrTraductionList.Free();
                FmrTraductionList = null;
            }

            // Free runs last because the steps above still use this component's fields.
            Free();
        }

        /// <summary>
        /// Supprime l'objet
        /// </summary>
        public virtual void Supprimer()
        {
            // Virtual entry point for deletion. Here it only releases the object, and subclasses
            // can add work before or after.
            Liberer();
        }

        /// <summary>
        /// Renvoie le nom du composant dans la langue 'ALangue'
        /// </summary>
        /// <param name="aLangue">Langue</param>
        public virtual string GetLibelle(TmrLangue aLangue)
        {
            string GetLibelleResult = default(string);
            // A null language means the base name is wanted.
            if ((aLangue==null))
            {
                GetLibelleResult = GetNom();
            }
            else
            {
                // Looks up the translation by language id. Example: Nom Chat with en=Cat gives Cat
                // for Id en; for Id de there is no entry, and the check below returns Chat.
                GetLibelleResult = FmrTraductionList.get_Values(aLangue.Id);
                // StrCompare treats null as empty, so both a missing entry and an empty value fall
                // back to the name.
                if ((StrCompare(GetLibelleResult,"")==0))
                {
                    GetLibelleResult = GetNom();
                }

            }

            return GetLibelleResult;
        }

        /// <summary>
        /// Propriété [get/set] Nom</summary>
        [BrowsableAttribute(true)]
        public string Nom
        {
            get
            {
                string Nom_result = default(string);
                // Reads and writes go through the virtual GetNom and SetNom, so overrides apply to
                // the property.
                Nom_result = GetNom();
                return Nom_result;
            }
            set
            {
                SetNom(value);
            }
        }

        /// <summary>
        /// Propriété [get/set] mrTag</summary>
        [BrowsableAttribute(true)]
        public int mrTag
        {
            get
            {
                int mrTag_result = default(int);
                mrTag_result = FmrTag;
                return mrTag_result;
            }
            set
            {
                FmrTag = value;
            }
        }

        /// <summary>
        /// Propriété [get] MyOwner</summary>
        [BrowsableAttribute(true)]
        public TmrComponent MyOwner
        {
            get
            {
                TmrComponent MyOwner_result = default(TmrComponent);
                // Typed view of the owner; see GetMyOwner for the cast rule.
                MyOwner_result = GetMyOwner();
                return MyOwner_result;
            }
        }

        /// <summary>
        /// The component's owner (the VCL Owner property), whatever its type.
        /// </summary>
        [BrowsableAttribute(false)]
        public Component Owner
        {
            get { return TComponentHelper.get_Owner(this); }
        }

        /// <summary>
        /// Propriété [get/set] List</summary>
        [BrowsableAttribute(true)]
        public TmrList List
        {
            get
            {
                TmrList List_result = default(TmrList);
                // The setter goes through SetList, which only replaces the reference.
                List_result = FList;
                return List_result;
            }
            set
            {
                SetList(value);
            }
        }

        /// <summary>
        /// Propriété [get] mrTraductionList</summary>
        [BrowsableAttribute(true)]
        public TStringList mrTraductionList
        {
            get
            {
                TStringList mrTraductionList_result = default(TStringList);
                // Returns the field itself, so changes made by a caller affect this component's
                // translations directly.
                mrTraductionList_result = FmrTraductionList;
                return mrTraductionList_result;
            }
        }

        /// <summary>
        /// Propriété [get/set] mrTraductionListCommaText</summary>
        [BrowsableAttribute(true)]
        public string mrTraductionListCommaText
        {
            get
            {
                string mrTraductionListCommaText_result = default(string);
                // Get and set go through the comma-text helpers; setting replaces all entries.
                mrTraductionListCommaText_result = GetmrTraductionListCommaText();
                return mrTraductionListCommaText_result;
            }
            set
            {
                SetmrTraductionListCommaText(value);
            }
        }

        /// <summary>
        /// Propriété [get/set] NomEtTraduction</summary>
        [BrowsableAttribute(true)]
        public string NomEtTraduction
        {
            get
            {
                string NomEtTraduction_result = default(string);
                // Reading packs the name and translations and writing unpacks them, so assigning
                // the value read back gives the same name and the same non-empty translations.
                NomEtTraduction_result = GetNomEtTraduction();
                return NomEtTraduction_result;
            }
            set
            {
                SetNomEtTraduction(value);
            }
        }

        /// <summary>
        /// The VCL component name, kept by TComponentHelper. It is separate from Nom and FNom.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        /// <summary>
        /// Returns the name of the object.
        /// </summary>
        [return: TComponentName]
        public string get_Name()
        {
            return GetName();
        }

        /// <summary>
        /// Virtual so subclasses can intercept renaming. The interface member and set_Name both
        /// route through here.
        /// </summary>
        protected internal virtual void SetName([TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// The explicit interface members in this class forward to the virtual protected methods,
        /// so an override is honoured when the helper calls through the interface.
        /// </summary>
        void IComponentHost.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        public void set_Name([TComponentName] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        /// <summary>
        /// Tag is an object value held by TComponentHelper, separate from the integer mrTag.
        /// </summary>
        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Returns or sets a value associated with the object.
        /// </summary>
        [Variant]
        [BrowsableAttribute(true)]
        public object Tag
        {
            [return: Variant]
            get
            {
                return GetTag();
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Persistence hook, reached from the helper through IPersistentObject.DefineProperties.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// Child enumeration and child owner and parent lookups below are handled by
        /// TComponentHelper, and a subclass can override each virtual member.
        /// </summary>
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
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentHost.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentHost.GetChildParent()
        {
            return this.GetChildParent();
        }

        /// <summary>
        /// Persistent owner used by the streaming helpers through IPersistentObject.GetOwner.
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner()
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
        /// Lifecycle hooks such as Loaded, Notification and ReadState are forwarded to the helper.
        /// An override that still wants the default behaviour must call this base version.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentHost.Loaded()
        {
            this.Loaded();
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

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHost.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        /// <summary>
        /// State setters for ancestor, designing, inline and design-instance flags are handled only
        /// by TComponentHelper.
        /// </summary>
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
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

        /// <summary>
        /// Validation hooks are forwarded to the helper, and overrides can add their own checks.
        /// </summary>
        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName)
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
        /// Public component-management members below each forward this instance to TComponentHelper
        /// with their arguments unchanged.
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

        /// <summary>
        /// Looks up an owned component by its VCL name (see GetName), not by Nom.
        /// </summary>
        public Component FindComponent(string AName)
        {
            Component FindComponentResult = default(Component);
            FindComponentResult = TComponentHelper.FindComponent(this, AName);
            return FindComponentResult;
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        /// <summary>
        /// Enumerates the components owned by this one, as provided by the helper.
        /// </summary>
        public TComponentEnumerator GetEnumerator()
        {
            TComponentEnumerator GetEnumeratorResult = default(TComponentEnumerator);
            GetEnumeratorResult = TComponentHelper.GetEnumerator(this);
            return GetEnumeratorResult;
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

        public bool IsImplementorOf([IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// Static helpers act on any Component, not only on this type.
        /// </summary>
        public static void ChangeComponentName(Component Instance, string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo use TPersistentHelper and do not copy FNom, FList, FmrTraductionList
        /// or FmrTag here; cloning uses Clone instead.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Called last by Liberer.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Runtime class reference. Clone relies on it being a ComponentClass so it can call the
        /// CreateInstance overloads.
        /// </summary>
        [return: Elrevia.Delphi.TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level members below take the class reference as Self and forward to TObjectHelper.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassProcedure)]
        public static string ClassName(ComponentClass Self)
        {
            string ClassNameResult = default(string);
            ClassNameResult = TObjectHelper.ClassName(Self);
            return ClassNameResult;
        }

        [Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassProcedure)]
        public static bool ClassNameIs(ComponentClass Self, string Name)
        {
            bool ClassNameIsResult = default(bool);
            ClassNameIsResult = TObjectHelper.ClassNameIs(Self, Name);
            return ClassNameIsResult;
        }

        [Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassProcedure)]
        [return: Elrevia.Delphi.TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ComponentClass Self)
        {
            ClassReference ClassParentResult = default(ClassReference);
            ClassParentResult = TObjectHelper.ClassParent(Self);
            return ClassParentResult;
        }

        [Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassProcedure)]
        public static Type ClassInfo(ComponentClass Self)
        {
            Type ClassInfoResult = default(Type);
            ClassInfoResult = TObjectHelper.ClassInfo(Self);
            return ClassInfoResult;
        }

        [Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassProcedure)]
        public static bool InheritsFrom(ComponentClass Self, ClassReference AClass)
        {
            bool InheritsFromResult = default(bool);
            InheritsFromResult = TObjectHelper.InheritsFrom(Self, AClass);
            return InheritsFromResult;
        }

        [Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassProcedure)]
        public static System.Reflection.MemberInfo MethodAddress(ComponentClass Self, string AName)
        {
            System.Reflection.MemberInfo MethodAddressResult = default(System.Reflection.MemberInfo);
            MethodAddressResult = TObjectHelper.MethodAddress(Self, AName);
            return MethodAddressResult;
        }

        [Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassProcedure)]
        public static string MethodName(ComponentClass Self, System.Reflection.MemberInfo ACode)
        {
            string MethodNameResult = default(string);
            MethodNameResult = TObjectHelper.MethodName(Self, ACode);
            return MethodNameResult;
        }

        /// <summary>
        /// Instance-level reflection and message dispatch are forwarded to TObjectHelper.
        /// </summary>
        public object FieldAddress(string AName)
        {
            object FieldAddressResult = default(object);
            FieldAddressResult = TObjectHelper.FieldAddress(this, AName);
            return FieldAddressResult;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the static constructor of Units.mrComponent to run before this class is used.
        /// </summary>
        static TmrComponent()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrComponent).TypeHandle);
        }

        /// <summary>
        /// Used by ComponentClass.CreateInstance() and by TmrLangue(). Unlike the owner
        /// constructors, it neither calls TComponentHelper.Create nor creates FmrTraductionList.
        /// </summary>
        public TmrComponent()
        {
        }

        [System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class ComponentClass : ClassReference
        {
            /// <summary>
            /// Shared instance created by the static constructor below. LangueClass uses it as its
            /// parent class reference.
            /// </summary>
            public static ComponentClass componentClass;
            public virtual object CreateInstance()
            {
                object CreateResult = default(object);
                CreateResult = new TmrComponent();
                return CreateResult;
            }

            public virtual object CreateInstance(Component aOwner)
            {
                object CreateResult = default(object);
                CreateResult = new TmrComponent(aOwner);
                return CreateResult;
            }

            public virtual object CreateInstance(Component aOwner, TmrList aList)
            {
                object CreateResult = default(object);
                CreateResult = new TmrComponent(aOwner, aList);
                return CreateResult;
            }

            public virtual object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                object CreateResult = default(object);
                CreateResult = new TmrComponent(aOwner, aList, aNom);
                return CreateResult;
            }

            /// <summary>
            /// The fourth argument is the translation text here, while LangueClass reads the same
            /// position as the name. Clone relies on this overload.
            /// </summary>
            public virtual object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object CreateResult = default(object);
                CreateResult = new TmrComponent(aOwner, aList, aNom, aTraductionListCommaText);
                return CreateResult;
            }

            protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            public ComponentClass()
            {
                // Ties this class reference to the TmrComponent type it builds.
                this.FInstanceTypeHandle = typeof(TmrComponent).TypeHandle;
            }

            static ComponentClass()
            {
                componentClass = new ComponentClass();
                // Runs TmrComponent's static constructor as soon as the class reference exists.
                RuntimeHelpers.RunClassConstructor(typeof(TmrComponent).TypeHandle);
            }
        }
    }


    /// <summary>
    /// Représente une langue
    /// </summary>
    [Elrevia.Delphi.TUnitName("mrComponent")]
    public partial class TmrLangue : TmrComponent
    {
        /// <summary>
        /// Language identifier, used as the key into FmrTraductionList by GetLibelle.
        /// </summary>
        protected internal string FId;

        internal string GetTexte()
        {
            string GetTexteResult = default(string);
            // Joins the id and the name with a dash. Example: id fr and Nom Français give "fr -
            // Français".
            GetTexteResult = string.Concat(FId, " - ", GetNom());
            return GetTexteResult;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="aOwner">Propriétaire</param>
        public TmrLangue(Component aOwner) : base(aOwner)
        {
            // Both fields start empty, so Texte yields " - " until they are set.
            FNom = "";
            FId = "";
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="aOwner">Propriétaire</param>
        /// <param name="aList">Liste le contenant</param>
        /// <param name="aId">Identifiant de la langue</param>
        /// <param name="aNom">Nom de la langue</param>
        public TmrLangue(Component aOwner, TmrList aList, string aId, string aNom) : 
            base(aOwner, aList, aNom)
        {
            // The base constructor has already set the name and the list.
            FId = aId;
        }

        /// <summary>
        /// Clonage de l'objet
        /// </summary>
        public TmrLangue Clone()
        {
            TmrLangue Clone = default(TmrLangue);
            // LangueClass overrides the four-argument CreateInstance with an id and a name, so
            // base.Clone passes the name in as the id and the translation text in as the name.
            // The lines below put the right id, name and translations back, and they must stay
            // after the base call.
            Clone = (TmrLangue)(object)base.Clone(TComponentHelper.get_Owner(this), GetNom());
            // Overwrites the id, which the base call filled with the name.
            Clone.FId = FId;
            Clone.SetNom(GetNom());
            Clone.SetmrTraductionListCommaText(GetmrTraductionListCommaText());
            return Clone;
        }

        /// <summary>
        /// Renvoie la chaîne de caractère de ses données
        /// </summary>
        public string Serialiser()
        {
            // Writes only the name and the id, under cCleNom and cCleId. Translations, list and
            // tag are not included.
            string SerialiserResult = default(string);
            TStringList lLST = new TStringList();
            lLST.set_Values(cCleNom, GetNom());
            lLST.set_Values(cCleId, FId);
            SerialiserResult = lLST.CommaText;
            lLST.Free();
            return SerialiserResult;
        }

        /// <summary>
        /// Initialise les données à partire de la chaine de caractères passée en paramètre
        /// </summary>
        /// <param name="aTexte">Chaîne à analyser</param>
        public void Deserialiser(string aTexte)
        {
            TStringList lLST = new TStringList();
            // Reads the keys written by Serialiser. The translations and the list are left as they
            // are.
            lLST.CommaText = aTexte;
            // The name goes through SetNom, while the id is written straight to the field.
            SetNom(lLST.get_Values(cCleNom));
            FId = lLST.get_Values(cCleId);
            lLST.Free();
        }

        /// <summary>
        /// Propriété [get] Id</summary>
        [BrowsableAttribute(false)]
        public string Id
        {
            get
            {
                string Id_result = default(string);
                Id_result = FId;
                return Id_result;
            }
        }

        /// <summary>
        /// Propriété [get] Texte</summary>
        [BrowsableAttribute(false)]
        public string Texte
        {
            get
            {
                string Texte_result = default(string);
                // Texte is read-only and built on each read from the current id and name.
                Texte_result = GetTexte();
                return Texte_result;
            }
        }

        static TmrLangue()
        {
            // Same unit initialization as TmrComponent, run before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrComponent).TypeHandle);
        }

        public TmrLangue(Component aOwner, TmrList aList) : base(aOwner, aList)
        {
        }

        public TmrLangue(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
        {
        }

        public TmrLangue()
        {
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
        public partial class LangueClass : TmrComponent.ComponentClass
        {
            /// <summary>
            /// Shared LangueClass instance, created in the static constructor below.
            /// </summary>
            public static LangueClass langueClass;
            public override object CreateInstance()
            {
                object CreateResult = default(object);
                CreateResult = new TmrLangue();
                return CreateResult;
            }

            public override object CreateInstance(Component aOwner)
            {
                object CreateResult = default(object);
                CreateResult = new TmrLangue(aOwner);
                return CreateResult;
            }

            public override object CreateInstance(Component aOwner, TmrList aList)
            {
                object CreateResult = default(object);
                CreateResult = new TmrLangue(aOwner, aList);
                return CreateResult;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                object CreateResult = default(object);
                CreateResult = new TmrLangue(aOwner, aList, aNom);
                return CreateResult;
            }

            /// <summary>
            /// Overrides the translation-text overload with an id and a name. Base Clone therefore
            /// passes the name as the id and the translation text as the name.
            /// </summary>
            public override object CreateInstance(Component aOwner, TmrList aList, string aId, string aNom)
            {
                object CreateResult = default(object);
                CreateResult = new TmrLangue(aOwner, aList, aId, aNom);
                return CreateResult;
            }

            public LangueClass()
            {
                this.FInstanceTypeHandle = typeof(TmrLangue).TypeHandle;
                // Links this class reference to the TmrComponent one. Reading componentClass also
                // triggers ComponentClass's static constructor.
                this.FClassParent = ComponentClass.componentClass;
            }

            static LangueClass()
            {
                langueClass = new LangueClass();
                // Runs TmrLangue's static constructor right after the shared class reference is
                // created.
                RuntimeHelpers.RunClassConstructor(typeof(TmrLangue).TypeHandle);
            }
        }
    }

}
