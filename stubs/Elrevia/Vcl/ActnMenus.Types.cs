// Stand-in for the types of the runtime library's ActnMenus unit that the in-repo part lacks; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public delegate void TGetPopupClassEvent(object Sender, ref TCustomActionPopupMenu.TCustomActionPopupMenuFactory PopupClass);

    /// <summary>The chain of open menus of a menu bar; the bar itself is at the bottom.</summary>
    [TUnitName("Elrevia.Vcl.ActnMenus")]
    public class TMenuStack : TStack
    {
        internal TCustomActionMenuBar FMenu;

        public TMenuStack(TCustomActionMenuBar AMenu)
        {
            FMenu = AMenu;
        }

        public new TCustomActionMenuBar Peek()
        {
            return (TCustomActionMenuBar)base.Peek();
        }

        public TList List
        {
            get { return FList; }
        }

        public TCustomActionMenuBar this[int Index]
        {
            get { return (TCustomActionMenuBar)FList.get_Items(Index); }
        }
    }

    /// <summary>An action-bar style that also says which popup menu class its bars use.</summary>
    [TUnitName("Elrevia.Vcl.ActnMenus")]
    public abstract class TActionBarStyleEx : TActionBarStyle
    {
        public abstract TCustomActionPopupMenu.TCustomActionPopupMenuFactory GetPopupClass(TCustomActionBar ActionBar);
    }

    /// <summary>The registered action-bar styles, by name.</summary>
    [TUnitName("Elrevia.Vcl.ActnMenus")]
    public class TActionBarStyleList : TStringList
    {
        public new TActionBarStyle this[int Index]
        {
            get { return (TActionBarStyle)get_Objects(Index); }
        }
    }

    /// <summary>The menus that exist (a plain list).</summary>
    internal class ItemList : List<object>
    {
        public new int Remove(object Item)
        {
            int Result = IndexOf(Item);
            if (Result >= 0)
                RemoveAt(Result);
            return Result;
        }

        public new int Add(object Item)
        {
            base.Add(Item);
            return Count - 1;
        }
    }

    /// <summary>A button on a main menu bar that opens its popup menu.</summary>
    [TUnitName("Elrevia.Vcl.ActnMenus")]
    public class TCustomMenuButton : TCustomButtonControl
    {
        public TCustomMenuButton(Component AOwner) : base(AOwner)
        {
        }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TCustomMenuButtonFactory : TCustomActionControl.TCustomActionControlFactory
        {
            public static new TCustomMenuButtonFactory Instance;

            public TCustomMenuButtonFactory()
            {
                FInstanceTypeHandle = typeof(TCustomMenuButton).TypeHandle;
                FClassParent = TCustomActionControl.TCustomActionControlFactory.Instance;
            }

            static TCustomMenuButtonFactory()
            {
                Instance = new TCustomMenuButtonFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomMenuButton).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomMenuButton(AOwner);
            }
        }
    }

    /// <summary>The menu item of a customize menu that adds or removes an item.</summary>
    [TUnitName("Elrevia.Vcl.ActnMenus")]
    public class TCustomAddRemoveItem : TCustomMenuItem
    {
        public TCustomAddRemoveItem(Component AOwner) : base(AOwner)
        {
        }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TCustomAddRemoveItemFactory : TCustomActionControl.TCustomActionControlFactory
        {
            public static new TCustomAddRemoveItemFactory Instance;

            public TCustomAddRemoveItemFactory()
            {
                FInstanceTypeHandle = typeof(TCustomAddRemoveItem).TypeHandle;
                FClassParent = TCustomActionControl.TCustomActionControlFactory.Instance;
            }

            static TCustomAddRemoveItemFactory()
            {
                Instance = new TCustomAddRemoveItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomAddRemoveItem).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomAddRemoveItem(AOwner);
            }
        }
    }

    // The class references (nested factories) of in-repo ActnMenus classes, which the in-repo part lacks.

    public partial class TCustomActionPopupMenu
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TCustomActionPopupMenuFactory : TCustomActionBar.PopupMenuFactory
        {
            public static new TCustomActionPopupMenuFactory Instance;

            public TCustomActionPopupMenuFactory()
            {
                FInstanceTypeHandle = typeof(TCustomActionPopupMenu).TypeHandle;
                FClassParent = TCustomActionBar.PopupMenuFactory.Instance;
            }

            static TCustomActionPopupMenuFactory()
            {
                Instance = new TCustomActionPopupMenuFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomActionPopupMenu).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomActionPopupMenu(AOwner);
            }
        }
    }

    public partial class TCustomMenuExpandBtn
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class ExpandButtonKind : TCustomActionControl.TCustomActionControlFactory
        {
            public static ExpandButtonKind Default;

            public ExpandButtonKind()
            {
                FInstanceTypeHandle = typeof(TCustomMenuExpandBtn).TypeHandle;
                FClassParent = TCustomActionControl.TCustomActionControlFactory.Instance;
            }

            static ExpandButtonKind()
            {
                Default = new ExpandButtonKind();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomMenuExpandBtn).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomMenuExpandBtn(AOwner);
            }
        }
    }

    // Missing parts of in-repo ActnMenus classes: constructors, fields and helpers the in-repo parts use.

    public partial class TCustomizeActionClientItem
    {
        public TCustomizeActionClientItem(TCollection Collection) : base(Collection)
        {
        }
    }

    public partial class TCustomizeActionLink
    {
        public TCustomizeActionLink(object AClient) : base(AClient)
        {
        }
    }

    public partial class TCustomizeActionToolBar
    {
        public TCustomizeActionToolBar(Component AOwner) : base(AOwner)
        {
        }
    }

    public partial class TCustomActionMenuBar
    {
        internal TGetPopupClassEvent FOnGetPopupClass;

        /// <summary>Window-animation flags (unfold, slide, fade; hide or show) by direction.</summary>
        internal static class AnimationStyles
        {
            private const int AW_VER_POSITIVE = 0x4, AW_VER_NEGATIVE = 0x8, AW_HIDE = 0x10000, AW_SLIDE = 0x40000, AW_BLEND = 0x80000;

            internal static readonly int[] UnfoldAnimationStyle = new int[] { AW_VER_POSITIVE, AW_VER_NEGATIVE };
            internal static readonly int[] SlideAnimationStyle = new int[] { AW_SLIDE | AW_VER_POSITIVE, AW_SLIDE | AW_VER_NEGATIVE };
            internal static readonly int[] FadeAnimationStyle = new int[] { AW_BLEND, AW_BLEND };
            internal static readonly int[] HideShow = new int[] { AW_HIDE, 0 };
        }

        /// <summary>The expand delay has passed: the open menu shows its hidden items.</summary>
        protected internal void ExpandTimer(object Sender)
        {
            FExpandTimer.Enabled = false;
            if (FPopupStack != null && FPopupStack.Count() > 0 && FPopupStack.Peek().Expandable)
                FPopupStack.Peek().Expand(false);
        }
    }

    public partial class TCustomMenuItem
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TCustomMenuItemFactory : TCustomActionControl.TCustomActionControlFactory
        {
            public static new TCustomMenuItemFactory Instance;

            public TCustomMenuItemFactory()
            {
                FInstanceTypeHandle = typeof(TCustomMenuItem).TypeHandle;
                FClassParent = TCustomActionControl.TCustomActionControlFactory.Instance;
            }

            static TCustomMenuItemFactory()
            {
                Instance = new TCustomMenuItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomMenuItem).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomMenuItem(AOwner);
            }
        }
    }
}
