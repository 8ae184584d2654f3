/*
 * Keeps a tree of labelled nodes, each with a text, a level number and an owned list of child
 * nodes. The tree can be walked, deep-copied, matched against a record one level at a time, and
 * padded with empty children down to a chosen depth. It can also be written as a comma text of
 * "level_text" entries and rebuilt from that text. Commentaire flattens the children in pre-order,
 * and ChargerViaCommentaire relies on that same order to find each entry's parent again. Most of
 * the remaining members pass component, persistence and class-reference behaviour on to the helper
 * classes, and NodeMeta acts as the class reference that creates instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using System.Reflection;

namespace mrMoteurDimension
{
    #region class TmrNoeudFixerV4

    [TUnitName("mrMoteurDimension")]
    public partial class TmrNoeudFixerV4: Component, IComponentHost, IPersistentObject
    {
		/// <summary>
		/// Label of the node; child lookups in IndexOf compare it ordinally, so the match is
		/// case-sensitive.
		/// </summary>
		protected internal string FTexte;
		/// <summary>
		/// Depth number of the node. A child built by ChargerViaCommentaire or
		/// AjouterOccurrenceVide gets exactly one more than its parent.
		/// </summary>
		protected internal int FNiveau;
		/// <summary>
		/// Child nodes in insertion order. IndexOf, IsEnregistrementValide and the parent search in
		/// ChargerViaCommentaire all depend on this order.
		/// </summary>
		protected internal TmrNoeudFixerV4List FmrNoeudFixerV4List;
        /// <summary>
        /// Appends this node and then all its descendants to aNoeudList, depth first in pre-order.
        /// Example: A with children B (which has child C) and D gives A, B, C, D.
        /// </summary>
        internal void AjouterNoeudList(TmrNoeudFixerV4List aNoeudList)
        {
            aNoeudList.Add(this);
            // The upper bound is Count - 1, so an empty child list gives -1 and the loop body
            // never runs.
            int _tmp1 = FmrNoeudFixerV4List.Count - 1;
            for (int i = 0;i<=_tmp1;i++)
            {
                FmrNoeudFixerV4List[i].AjouterNoeudList(aNoeudList);
            }
        }

        public TmrNoeudFixerV4(Component aOwner) : base()
        {
            // Registration with the owner is handed to the helper before any node field is set.
            TComponentHelper.Create(this, aOwner);
            // Every constructor that takes an owner goes through here, so such nodes always start
            // with an empty, non-null child list.
            FmrNoeudFixerV4List = new TmrNoeudFixerV4List();
            FTexte = "";
            FNiveau = 0;
        }

        /// <summary>
        /// Builds the node through the owner constructor, then replaces the default empty text and
        /// level 0.
        /// </summary>
        public TmrNoeudFixerV4(Component aOwner, string aTexte, int aNiveau) : this(aOwner)
        {
            FTexte = aTexte;
            FNiveau = aNiveau;
        }

        /// <summary>
        /// Makes a deep copy. The copied root is owned by aOwner, and each copied child is owned by
        /// its new copied parent. Text and level are copied unchanged.
        /// </summary>
        public TmrNoeudFixerV4 Clone(Component aOwner)
        {
            TmrNoeudFixerV4 Result = new TmrNoeudFixerV4(aOwner, FTexte, FNiveau);
            int _tmp2 = FmrNoeudFixerV4List.Count - 1;
            for (int i = 0;i<=_tmp2;i++)
            {
                // Passing Result as the owner keeps ownership in the copy matching the copied tree
                // shape, not the original.
                Result.FmrNoeudFixerV4List.Add(FmrNoeudFixerV4List[i].Clone(Result));
            }
            return Result;
        }

        /// <summary>
        /// Releases the child list first, then frees this node itself, so the list is no longer
        /// used once the node is gone.
        /// </summary>
        public void Liberer()
        {
            FmrNoeudFixerV4List.Liberer();
            Free();
        }

        /// <summary>
        /// Clears only the children; this node's own text and level stay as they are.
        /// </summary>
        public void Vider()
        {
            FmrNoeudFixerV4List.Vider();
        }

        /// <summary>
        /// Returns the position of the first child whose text equals aTexte, or -1 if there is
        /// none. Later duplicates are never found.
        /// </summary>
        public int IndexOf(string aTexte)
        {
            int Result = -1;
            int _tmp3 = FmrNoeudFixerV4List.Count - 1;
            for (int i = 0;i<=_tmp3;i++)
            {
                // Null on either side is treated as an empty string, so a null aTexte matches a
                // child whose text is "".
                if (string.CompareOrdinal(FmrNoeudFixerV4List[i].FTexte ?? "", aTexte ?? "") == 0)
                {
                    Result = i;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Follows a record down the tree. It looks up entry aNiveau among the children, then
        /// repeats on that child with aNiveau + 1, until entry aNiveauMax - 1 has matched. Example:
        /// record ["FR","Paris"], aNiveau 0, aNiveauMax 2. "FR" is found under this node, 0 is not
        /// 1, so the search recurses; "Paris" is found under FR, and 1 equals 1, so the result is
        /// true.
        /// </summary>
        public bool IsEnregistrementValide([In]TmrEnregistrement aEnregistrement, int aNiveau, int aNiveauMax)
        {
            bool Result;            int _tmp4 = IndexOf(aEnregistrement[aNiveau]);
			// The first missing entry makes the whole record invalid, with no further search.
			if (_tmp4 == -1)
            {
                Result = false;
            }
            else
            {
                // This was the last level to check, so a match here ends the walk with success.
                if (aNiveau == aNiveauMax - 1)
                {
                    Result = true;
                }
                else
                {
                    Result = FmrNoeudFixerV4List[_tmp4].IsEnregistrementValide(aEnregistrement, aNiveau + 1, aNiveauMax);
                }
            }
            return Result;
        }

        /// <summary>
        /// Serialises the descendants of this node, but not the node itself, as a comma text of
        /// "level_text" items in pre-order. Example: child A at level 1 with its own child B at
        /// level 2 gives "1_A,2_B". CommaText quotes items that contain spaces, commas or quotes.
        /// </summary>
        public string Commentaire([DefaultParameterValue(0)]int aNbreIndentation)
        {
            string Result;            TmrNoeudFixerV4List zNoeudList = new TmrNoeudFixerV4List();
            int _tmp5 = FmrNoeudFixerV4List.Count - 1;
            int i = 0;
            // This guarded do-while visits each child once, just like a for loop, and skips the
            // body when there are no children.
            if (i <= _tmp5)
            {
                do
                {
                    // Each child adds its whole subtree, so zNoeudList ends up holding every
                    // descendant in pre-order.
                    FmrNoeudFixerV4List[i].AjouterNoeudList(zNoeudList);
                    i++;
                } while (i <= _tmp5);
            }
            TStringList _with2;
            _with2 = new TStringList();
            _with2.CaseSensitive = true;
            int _tmp6 = zNoeudList.Count - 1;
            for (int j = 0;j<=_tmp6;j++)
            {
                _with2.Add(SysUtils.IntToStr(zNoeudList[j].FNiveau) + "_" + zNoeudList[j].FTexte);
            }
            // The text is read before the string list is freed on the next lines.
            Result = _with2.CommaText;
            zNoeudList.Free();
            _with2.Free();
            return Result;
        }

        /// <summary>
        /// Rebuilds the children from text in the format Commentaire writes, after clearing the
        /// existing children. Each entry is attached to the most recent node whose level is exactly
        /// one less. The entries must therefore come in pre-order, with each level at most one
        /// deeper than the entry before it.
        /// </summary>
        public void ChargerViaCommentaire(string aCommentaire)
        {
            int NvxNiveau;
            string NvxTexte;
            Vider();
            TStringList _with3;
            _with3 = new TStringList();
            _with3.CaseSensitive = true;
            // Assigning CommaText splits the input into entries and removes any quoting that
            // Commentaire added.
            _with3.CommaText = aCommentaire;
            TmrNoeudFixerV4 _with4;
            // A cursor that starts at this node and moves to the parent for each new entry.
            _with4 = this;
            int _tmp7 = _with3.Count - 1;
            for (int i = 0;i<=_tmp7;i++)
            {
                // The level is the text before the first "_". For "12_A_B", Pos returns 3 and
                // LeftStr keeps 2 characters, giving 12. StrToInt raises an error if that prefix
                // is not a number.
                NvxNiveau = SysUtils.StrToInt(StrUtils.LeftStr(_with3[i], Elrevia.Delphi.Units.System.Pos("_", _with3[i]) - 1));
                // The text is everything after the first "_", so it may contain more underscores:
                // "12_A_B" has length 6 and Pos 3, so the right 3 characters give "A_B".
                NvxTexte = StrUtils.RightStr(_with3[i], _with3[i].Length - Elrevia.Delphi.Units.System.Pos("_", _with3[i]));
                // Moves the cursor until it points at a node one level above the new entry.
                // Example: with root level 0 and entries "1_A,2_B,1_C", B descends from the root
                // to its last child A, while C finds A at level 1 too deep and goes back to the
                // root.
                while (_with4.FNiveau != NvxNiveau - 1)
                {
                    if (_with4.FNiveau >= NvxNiveau)
                    {
                        // The cursor is at or below the new entry's level, so the search starts
                        // again from this node.
                        _with4 = this;
                    }
                    else
                    {
                        // The cursor is still too shallow, so it moves to the most recently added
                        // child. This is why the entries must be in pre-order.
                        _with4 = _with4.FmrNoeudFixerV4List[_with4.FmrNoeudFixerV4List.Count - 1];
                    }
                }
                // The new node is owned by its parent node, which matches the ownership Clone sets
                // up.
                _with4.FmrNoeudFixerV4List.Add(new TmrNoeudFixerV4(_with4, NvxTexte, NvxNiveau));
            }
            _with3.Free();
        }

        /// <summary>
        /// Returns 0 for a node at level 0 and 1 for any other level, including negative ones.
        /// </summary>
        public int ImageIndex()
        {
            int Result;            if (FNiveau == 0)
            {
                Result = 0;
            }
            else
            {
                Result = 1;
            }
            return Result;
        }

        /// <summary>
        /// Pads the tree so that every branch reaches aDernierNiveau. A childless node above that
        /// level gets one empty-text child one level deeper. Example: aDernierNiveau 2, root at
        /// level 0 with a childless child A at level 1. The root has a child, so nothing is added
        /// to it. A is at level 1, below 2, so it receives an empty child at level 2.
        /// </summary>
        public void AjouterOccurrenceVide(int aDernierNiveau)
        {
            if (FNiveau < aDernierNiveau && FmrNoeudFixerV4List.Count == 0)
            {
                FmrNoeudFixerV4List.Add(new TmrNoeudFixerV4(this, "", FNiveau + 1));
            }
            // Recursion is needed only when the children themselves are still above the last
            // level. The loop bound is read after the add above, so a child that was just added is
            // padded too.
            if (FNiveau < aDernierNiveau - 1)
            {
                int _tmp8 = FmrNoeudFixerV4List.Count - 1;
                for (int i = 0;i<=_tmp8;i++)
                {
                    FmrNoeudFixerV4List[i].AjouterOccurrenceVide(aDernierNiveau);
                }
            }
        }

        /// <summary>
        /// The setter swaps the list reference directly, with no copying or freeing.
        /// </summary>
        [Browsable(false)]
        public TmrNoeudFixerV4List mrNoeudFixerV4List
        {
            get
            {
                TmrNoeudFixerV4List Result = FmrNoeudFixerV4List;
                return Result;
            }
            set
            {
                FmrNoeudFixerV4List = value;
            }
        }

        [Browsable(true)]
        public string Texte
        {
            get
            {
                string Result = FTexte;
                return Result;
            }
            set
            {
                FTexte = value;
            }
        }

        /// <summary>
        /// Read-only; the level can only be set through a constructor or ChargerViaCommentaire.
        /// </summary>
        [Browsable(true)]
        public int Niveau
        {
            get
            {
                int Result = FNiveau;
                return Result;
            }
        }

        /// <summary>
        /// This member and the component members after it pass their work to TComponentHelper with
        /// this instance.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [return: TComponentName]
        public string get_Name()
        {
            string Result = GetName();
            return Result;
        }

        protected internal virtual void SetName([In, TComponentName]string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members call the protected virtual versions, so an override in a
        /// subclass is also what the interface reaches.
        /// </summary>
        void IComponentHost.SetName([In, TComponentName]string NewName)
        {
            this.SetName(NewName);
        }

        public void set_Name([In, TComponentName]string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Browsable(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                object Result = GetTag();
                return Result;
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant]object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In, TComponentName]string NewName)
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

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject IPersistentObject.GetOwner()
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

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren)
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

        protected internal virtual void ValidateRename(Component AComponent, [In]string CurName, [In]string NewName)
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

        public Component FindComponent([In]string AName)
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

        public bool IsImplementorOf([In][IInterface]object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In][IInterface]object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(Component Instance, [In]string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assignment and persistence work is passed to TPersistentHelper instead of
        /// TComponentHelper.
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
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Liberer calls this after releasing the child list.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() 
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These class-level members take a NodeMeta as Self instead of an instance and pass it to
        /// TObjectHelper.
        /// </summary>
        [TMethod(TMethodKind.Class)]
        public static string ClassName(NodeMeta Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(TMethodKind.Class)]
        public static bool ClassNameIs(NodeMeta Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(TMethodKind.Class)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(NodeMeta Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(TMethodKind.Class)]
        public static Type ClassInfo(NodeMeta Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(TMethodKind.Class)]
        public static bool InheritsFrom(NodeMeta Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(TMethodKind.Class)]
        public static System.Reflection.MemberInfo MethodAddress(NodeMeta Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMethodKind.Class)]
        public static string MethodName(NodeMeta Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class NodeMeta: ClassReference
        {
            /// <summary>
            /// Shared class reference, created once by the static constructor below.
            /// </summary>
            public static NodeMeta Instance2;
            public NodeMeta()
            {
                // Connects this class reference to TmrNoeudFixerV4, so metadata lookups through it
                // resolve to the node type.
                FInstanceTypeHandle = typeof(TmrNoeudFixerV4).TypeHandle;
            }

            static NodeMeta()
            {
                Instance2 = new TmrNoeudFixerV4.NodeMeta();
                // Forces the node type's static constructor to run, which in turn makes sure the
                // mrMoteurDimension unit class is initialised.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrNoeudFixerV4).TypeHandle);
            }

            public virtual object CreateInstance(Component aOwner)
            {
                // Creates the node through the owner constructor, so the child list exists.
                object Result = new TmrNoeudFixerV4(aOwner);
                return Result;
            }

            public virtual object CreateInstance(Component aOwner, string aTexte, int aNiveau)
            {
                object Result = new TmrNoeudFixerV4(aOwner, aTexte, aNiveau);
                return Result;
            }

            protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            public virtual object CreateInstance()
            {
                // Uses the parameterless constructor, which has an empty body and sets no owner,
                // text, level or child list.
                object Result = new TmrNoeudFixerV4();
                return Result;
            }
        }

        /// <summary>
        /// Makes sure the static initialisation of the mrMoteurDimension unit class runs before the
        /// node type is used.
        /// </summary>
        static TmrNoeudFixerV4()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
        }
        public TmrNoeudFixerV4() {}
    }

    #endregion



}
