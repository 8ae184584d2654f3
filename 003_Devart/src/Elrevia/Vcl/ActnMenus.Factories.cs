/*
 * Gives each of seven action-menu, stack and disposable types a nested factory object that can
 * build it without the caller naming the concrete class. Every factory keeps one shared Instance,
 * created by its static constructor, and its instance constructor records the produced type in
 * FInstanceTypeHandle. All but the one built directly on Elrevia.Delphi.ClassReference also point
 * FClassParent at the base type's factory, so the factories form a chain alongside the class
 * hierarchy. Reading a factory's Instance therefore initialises the parent factory first, then the
 * factory itself, then the produced type's static constructor. Each CreateInstance forwards its
 * arguments unchanged to the produced type's constructor and returns the new object typed as
 * object.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomizeActionClientItem : TActionClientItem {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class CustomizeActionClientItemFactory : TActionClientItem.TActionClientItemFactory {
            /// <summary>
            /// Declared new to hide the inherited static Instance, so
            /// CustomizeActionClientItemFactory.Instance yields this subclass while
            /// TActionClientItem.TActionClientItemFactory.Instance still yields the parent's own
            /// object; every factory below that has a parent hides its Instance the same way.
            /// </summary>
            public static new CustomizeActionClientItemFactory Instance;
            public CustomizeActionClientItemFactory() {
                FInstanceTypeHandle = typeof(TCustomizeActionClientItem).TypeHandle;
                // Reading the parent's Instance here runs the parent factory's static constructor
                // first if it has not yet run, so FClassParent does not depend on which factory
                // the program happens to touch first.
                FClassParent = TActionClientItem.TActionClientItemFactory.Instance;
            }

            static CustomizeActionClientItemFactory() {
                Instance = new CustomizeActionClientItemFactory();
                // Runs after Instance is assigned, so the factory already exists when
                // TCustomizeActionClientItem's type initialiser runs; if that initialiser has
                // already run, the call does nothing.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomizeActionClientItem).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection) {
                object result;
                result = new TCustomizeActionClientItem(Collection);
                return result;
            }
        }
    }
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomizeActionLink : TActionClientLink {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class CustomizeActionLinkFactory : TActionClientLink.ActionLinkKind {
            public static new CustomizeActionLinkFactory Instance;
            public CustomizeActionLinkFactory() {
                FInstanceTypeHandle = typeof(TCustomizeActionLink).TypeHandle;
                FClassParent = TActionClientLink.ActionLinkKind.Instance;
            }

            static CustomizeActionLinkFactory() {
                Instance = new CustomizeActionLinkFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomizeActionLink).TypeHandle);
            }

            /// <summary>
            /// AClient is typed object because this override must match the signature of the
            /// ActionLinkKind method it replaces.
            /// </summary>
            public override object CreateInstance(object AClient) {
                object result;
                result = new TCustomizeActionLink(AClient);
                return result;
            }
        }
    }
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomizeActionToolBar : TCustomActionPopupMenu {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class CustomizeActionToolBarFactory : TCustomActionPopupMenu.TCustomActionPopupMenuFactory {
            public static new CustomizeActionToolBarFactory Instance;
            public CustomizeActionToolBarFactory() {
                FInstanceTypeHandle = typeof(TCustomizeActionToolBar).TypeHandle;
                FClassParent = TCustomActionPopupMenu.TCustomActionPopupMenuFactory.Instance;
            }

            static CustomizeActionToolBarFactory() {
                Instance = new CustomizeActionToolBarFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomizeActionToolBar).TypeHandle);
            }

            /// <summary>
            /// Takes the owner as a System.ComponentModel.Component, the same parameter shape as
            /// the popup-menu factory it overrides, and builds the toolbar subclass instead.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                object result;
                result = new TCustomizeActionToolBar(AOwner);
                return result;
            }
        }
    }
    internal partial class InternalStack : TStack {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        protected internal partial class InternalStackFactory : TStack.TStackFactory {
            public static new InternalStackFactory Instance;
            public InternalStackFactory() {
                FInstanceTypeHandle = typeof(InternalStack).TypeHandle;
                FClassParent = TStack.TStackFactory.Instance;
            }

            static InternalStackFactory() {
                Instance = new InternalStackFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InternalStack).TypeHandle);
            }

            /// <summary>
            /// Parameterless like the TStack factory it overrides; only the concrete class changes.
            /// </summary>
            public override object CreateInstance() {
                object result;
                result = new InternalStack();
                return result;
            }
        }
    }
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomMDIMenuButton : TSpeedButton {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MDIMenuButtonFactory : TSpeedButton.TSpeedButtonFactory {
            public static new MDIMenuButtonFactory Instance;
            public MDIMenuButtonFactory() {
                FInstanceTypeHandle = typeof(TCustomMDIMenuButton).TypeHandle;
                FClassParent = TSpeedButton.TSpeedButtonFactory.Instance;
            }

            static MDIMenuButtonFactory() {
                Instance = new MDIMenuButtonFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMDIMenuButton).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                object result;
                result = new TCustomMDIMenuButton(AOwner);
                return result;
            }
        }
    }
    internal partial class InternalWindowAction : TWindowAction {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        protected internal partial class InternalWindowActionFactory : TWindowAction.TWindowActionFactory {
            public static new InternalWindowActionFactory Instance;
            public InternalWindowActionFactory() {
                FInstanceTypeHandle = typeof(InternalWindowAction).TypeHandle;
                FClassParent = TWindowAction.TWindowActionFactory.Instance;
            }

            static InternalWindowActionFactory() {
                Instance = new InternalWindowActionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InternalWindowAction).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                object result;
                result = new InternalWindowAction(AOwner);
                return result;
            }
        }
    }
    internal partial class InternalDisposable : System.IDisposable {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        protected internal partial class ClassReference : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Not marked new and no FClassParent is set: this factory derives straight from
            /// Elrevia.Delphi.ClassReference and starts its own chain.
            /// </summary>
            public static ClassReference Instance;
            public ClassReference() {
                FInstanceTypeHandle = typeof(InternalDisposable).TypeHandle;
            }

            static ClassReference() {
                Instance = new ClassReference();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(InternalDisposable).TypeHandle);
            }

            /// <summary>
            /// Declared virtual rather than override, so this is the first CreateInstance in the
            /// chain, not a replacement for an inherited one.
            /// </summary>
            public virtual object CreateInstance() {
                object result;
                result = new InternalDisposable();
                return result;
            }
        }
    }
}
