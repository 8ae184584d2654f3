// Stand-in for the types of the runtime library's ActnMan unit that the in-repo part lacks; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public delegate void TGetControlClassEvent(TCustomActionBar Sender, TActionClient AnItem, ref TCustomActionControl.TCustomActionControlFactory ControlClass);
    public delegate void TGetBarItemClassEvent(TCustomActionManager Sender, ref TActionBarItem.TActionBarItemFactory BarItemClass);
    public delegate void TGetBarsClassEvent(TCustomActionManager Sender, ref TActionBars.ActionBarsFactory BarsClass);
    public delegate void TGetClientItemClassEvent(TCustomActionManager Sender, ref TActionClientItem.TActionClientItemFactory ClientItemClass);
    public delegate void TGetClientsClassEvent(TCustomActionManager Sender, ref TActionClients.ClientsFactory ClientsClass);
    public delegate void TColorMapUpdateProc(TCustomActionBar ActionBar, TCustomActionBarColorMap Colors);

    /// <summary>
    /// An entry of an action manager's tree: an action bar (TActionBarItem) or an item on a bar
    /// (TActionClientItem). It owns its child items and context items and knows the bar that
    /// shows it.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public class TActionClient : TCollectionItem
    {
        internal TCustomActionBar FActionBar;
        internal TCustomActionBar FChildActionBar;
        internal TActionClients FItems;
        internal TActionClients FContextItems;
        internal TPicture FBackground;
        internal TBackgroundLayout FBackgroundLayout;
        internal string FCaption = "";
        internal TChangesAllowedSet FChangesAllowed = TChangesAllowedSet.caModify | TChangesAllowedSet.caMove | TChangesAllowedSet.caDelete;
        internal TColor FColor = TColor.clDefault;
        internal bool FVisible = true;

        public TActionClient(TCollection Collection) : base(Collection)
        {
        }

        /// <summary>The collection that holds this client.</summary>
        public TActionClientsCollection OwningCollection
        {
            get { return Collection as TActionClientsCollection; }
        }

        public TCustomActionBar ActionBar
        {
            get { return FActionBar; }
            set { FActionBar = value; }
        }

        public TCustomActionBar ChildActionBar
        {
            get { return FChildActionBar; }
            set { FChildActionBar = value; }
        }

        /// <summary>The child items, made on first use with the manager's clients class.</summary>
        public TActionClients Items
        {
            get
            {
                if (FItems == null)
                    FItems = NewClients();
                return FItems;
            }
            set { Items.Assign(value); }
        }

        public TActionClients ContextItems
        {
            get
            {
                if (FContextItems == null)
                    FContextItems = NewClients();
                return FContextItems;
            }
            set { ContextItems.Assign(value); }
        }

        private TActionClients NewClients()
        {
            TCustomActionManager Manager = OwningCollection != null ? OwningCollection.ActionManager : null;
            TActionClients.ClientsFactory Factory = Manager != null ? Manager.GetActionClientsClass() : TActionClients.ClientsFactory.Instance;
            TActionClientItem.TActionClientItemFactory ItemClass = Manager != null ? Manager.GetActionClientItemClass() : TActionClientItem.TActionClientItemFactory.Instance;
            TActionClients Result = (TActionClients)Factory.CreateInstance(this, ItemClass);
            Result.FParentItem = this;
            return Result;
        }

        public bool HasItems
        {
            get { return FItems != null && FItems.Count > 0; }
        }

        public bool HasVisibleItems()
        {
            if (FItems != null)
                for (int I = 0; I < FItems.Count; I++)
                    if (FItems[I].Visible)
                        return true;
            return false;
        }

        public TPicture Background
        {
            get { return FBackground ?? (FBackground = new TPicture()); }
            // Setting Background does nothing in this stub and the given picture is ignored; in
            // the library the setter copies that picture into this client's own background.
            set { }
        }

        public bool HasBackground()
        {
            // This stub counts a background only when the picture holds an icon with a handle; the
            // library counts any picture whose graphic is assigned and not empty, whatever its
            // kind.
            return FBackground != null && FBackground.Icon.Handle != 0;
        }

        public TBackgroundLayout BackgroundLayout
        {
            get { return FBackgroundLayout; }
            set { FBackgroundLayout = value; }
        }

        public TChangesAllowedSet ChangesAllowed
        {
            get { return FChangesAllowed; }
            set { SetChangesAllowed(value); }
        }

        protected internal virtual void SetChangesAllowed(TChangesAllowedSet Value)
        {
            FChangesAllowed = Value;
        }

        public TColor Color
        {
            get { return FColor; }
            set
            {
                if (FColor != value)
                {
                    FColor = value;
                    ColorChanged();
                }
            }
        }

        protected internal virtual void ColorChanged()
        {
        }

        public bool Visible
        {
            get { return FVisible; }
            set { SetVisible(value); }
        }

        protected internal virtual void SetVisible(bool Value)
        {
            FVisible = Value;
        }

        public virtual void Refresh()
        {
        }

        public void ClearActionBar()
        {
            FActionBar = null;
        }

        /// <summary>Frees the child items (and their bars' controls with them).</summary>
        public void FreeChildren()
        {
            if (FItems != null)
                FItems.Free();
            FItems = null;
        }

        /// <summary>True when AClient lies below this client (a child, grandchild, ...).</summary>
        public bool IsChildItem(TActionClient AClient)
        {
            TActionClient Parent = AClient;
            while (Parent != null && Parent.OwningCollection != null)
            {
                Parent = Parent.OwningCollection.FParentItem;
                if (ReferenceEquals(Parent, this))
                    return true;
            }
            return false;
        }

        public override void Destroy()
        {
            FreeChildren();
            if (FContextItems != null)
                FContextItems.Free();
            FContextItems = null;
            base.Destroy();
        }

        public override void Assign(MarshalByRefObject Source)
        {
            TActionClient Client = Source as TActionClient;
            if (Client == null)
            {
                base.Assign(Source);
                return;
            }
            FCaption = Client.FCaption;
            FBackgroundLayout = Client.FBackgroundLayout;
            FChangesAllowed = Client.FChangesAllowed;
            Color = Client.Color;
            Visible = Client.Visible;
            if (Client.FContextItems != null)
                ContextItems.Assign(Client.FContextItems);
        }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TActionClientFactory : TCollectionItem.CollectionItemClass
        {
            public static TActionClientFactory Instance;

            public TActionClientFactory()
            {
                FInstanceTypeHandle = typeof(TActionClient).TypeHandle;
            }

            static TActionClientFactory()
            {
                Instance = new TActionClientFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TActionClient).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                return new TActionClient(Collection);
            }
        }
    }

    /// <summary>Base of what the designer drags onto an action bar.</summary>
    public class TActionDragBaseClass : TDragObject
    {
        public TCustomActionManager ActionManager;
    }

    /// <summary>Actions dragged from the designer.</summary>
    public class TActionDragObject : TActionDragBaseClass
    {
        internal System.Collections.Generic.List<TContainedAction> FActions = new System.Collections.Generic.List<TContainedAction>();

        public void AddAction(TContainedAction AAction)
        {
            FActions.Add(AAction);
        }

        public int ActionCount
        {
            get { return FActions.Count; }
        }

        public TContainedAction this[int Index]
        {
            get { return FActions[Index]; }
        }
    }

    /// <summary>A whole category of actions dragged from the designer.</summary>
    public class TCategoryDragObject : TActionDragObject
    {
        public string Category;
    }

    /// <summary>An item dragged from one bar to another.</summary>
    public class TActionItemDragObject : TActionDragBaseClass
    {
        protected internal TActionClientItem FClientItem;

        public TActionClientItem ClientItem
        {
            get { return FClientItem; }
            set { FClientItem = value; }
        }
    }

    /// <summary>Type tests on any object: is it an instance of the type (or of a subclass)?</summary>
    public static class TObjectTypeTest
    {
        public static bool IsTypeOf(this object Instance, Type AType)
        {
            return Instance != null && AType.IsInstanceOfType(Instance);
        }
    }

    // The class references (nested factories) of in-repo ActnMan classes, which the in-repo part lacks.

    public partial class TActionClientItem
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TActionClientItemFactory : TActionClient.TActionClientFactory
        {
            public static new TActionClientItemFactory Instance;

            public TActionClientItemFactory()
            {
                FInstanceTypeHandle = typeof(TActionClientItem).TypeHandle;
                FClassParent = TActionClient.TActionClientFactory.Instance;
            }

            static TActionClientItemFactory()
            {
                Instance = new TActionClientItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TActionClientItem).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                return new TActionClientItem(Collection);
            }
        }
    }

    public partial class TActionBarItem
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TActionBarItemFactory : TActionClient.TActionClientFactory
        {
            public static TActionBarItemFactory Instance;

            public TActionBarItemFactory()
            {
                FInstanceTypeHandle = typeof(TActionBarItem).TypeHandle;
                FClassParent = TActionClient.TActionClientFactory.Instance;
            }

            static TActionBarItemFactory()
            {
                Instance = new TActionBarItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TActionBarItem).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                return new TActionBarItem(Collection);
            }
        }
    }

    public partial class TActionListItem
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TActionListItemFactory : TCollectionItem.CollectionItemClass
        {
            public static TActionListItemFactory Instance;

            public TActionListItemFactory()
            {
                FInstanceTypeHandle = typeof(TActionListItem).TypeHandle;
                FClassParent = TCollectionItem.CollectionItemClass.Instance;
            }

            static TActionListItemFactory()
            {
                Instance = new TActionListItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TActionListItem).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                return new TActionListItem(Collection);
            }
        }
    }

    public partial class TActionClientLink
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class ActionLinkKind : ClassReference
        {
            public static ActionLinkKind Instance;

            public ActionLinkKind()
            {
                FInstanceTypeHandle = typeof(TActionClientLink).TypeHandle;
            }

            static ActionLinkKind()
            {
                Instance = new ActionLinkKind();
                RuntimeHelpers.RunClassConstructor(typeof(TActionClientLink).TypeHandle);
            }

            public virtual object CreateInstance(object AClient)
            {
                return new TActionClientLink(AClient);
            }
        }
    }

    public partial class TXToolDockForm
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TXToolDockFormFactory : TWinControl.FloatingDockSiteType
        {
            public static new TXToolDockFormFactory Instance;

            public TXToolDockFormFactory()
            {
                FInstanceTypeHandle = typeof(TXToolDockForm).TypeHandle;
                FClassParent = TWinControl.FloatingDockSiteType.Instance;
            }

            static TXToolDockFormFactory()
            {
                Instance = new TXToolDockFormFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXToolDockForm).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TXToolDockForm(AOwner);
            }
        }
    }

    public partial class TCustomActionControl
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TCustomActionControlFactory : TGraphicControl.TGraphicControlFactory
        {
            public static new TCustomActionControlFactory Instance;

            public TCustomActionControlFactory()
            {
                FInstanceTypeHandle = typeof(TCustomActionControl).TypeHandle;
                FClassParent = TGraphicControl.TGraphicControlFactory.Instance;
            }

            static TCustomActionControlFactory()
            {
                Instance = new TCustomActionControlFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomActionControl).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomActionControl(AOwner);
            }
        }
    }

    public partial class TCustomActionBar
    {
        /// <summary>Class reference of TCustomActionBar (the popup-menu classes derive from it).</summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class PopupMenuFactory : TCustomControl.TCustomControlFactory
        {
            public static new PopupMenuFactory Instance;

            public PopupMenuFactory()
            {
                FInstanceTypeHandle = typeof(TCustomActionBar).TypeHandle;
                FClassParent = TCustomControl.TCustomControlFactory.Instance;
            }

            static PopupMenuFactory()
            {
                Instance = new PopupMenuFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomActionBar).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomActionBar(AOwner);
            }
        }
    }

    // Fields of in-repo ActnMan classes whose declaring part is missing (the in-repo parts read and write them).

    public partial class TCustomActionManager
    {
        internal TActionBars FActionBars;
        internal TActionBars FDefaultActionBars;
        internal TActionListCollection FLinkedActionLists;
        internal TGetBarItemClassEvent FOnGetBarItemClass;
        internal TGetBarsClassEvent FOnGetBarsClass;
        internal TGetClientItemClassEvent FOnGetClientItemClass;
        internal TGetClientsClassEvent FOnGetClientsClass;
    }

    public partial class TCustomActionBar
    {
        internal TCustomActionBarColorMap FColorMap;
        internal TCustomActionBarColorMap FDefaultColorMap;
        internal TGetControlClassEvent FOnGetControlClass;
    }

    public partial class TActionClientsCollection
    {
        internal TActionClient FParentItem;
        internal bool FAutoHotKeys;
        internal bool FCustomizable;
    }

    public partial class TActionClients
    {
        internal TCaptionOptions FCaptionOptions;
        internal bool FHideUnused;
        internal bool FSmallIcons;
    }

    public partial class TActionBars
    {
        internal int FSessionCount;
        internal bool FShowHint;
    }

    public abstract partial class TActionBarStyle
    {
        /// <summary>The colour-map class of the bars drawn in this style.</summary>
        public abstract TCustomActionBarColorMap.ColorMapClass GetColorMapClass(TCustomActionBar ActionBar);

        /// <summary>The control class that shows an item on a bar drawn in this style.</summary>
        public abstract TCustomActionControl.TCustomActionControlFactory GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem);
    }
}
