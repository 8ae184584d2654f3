/*
 * An action bar that can be dragged and docked like a tool window. The constructor turns off
 * alignment and makes dragging dock the bar. DoStartDock creates a tool dock drag object and keeps
 * it in FDragObject until DoEndDock frees it. Dock turns the action client's AutoSize on when the
 * bar floats and off when it is docked. When docked, it also sets the width from the visible
 * items. GetSiteInfo limits which controls may dock onto the bar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;



namespace Elrevia.Vcl {
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnCtrls")]
    public class TCustomActionDockBar : TCustomActionBar {
        internal TDragDockObject FDragObject;

        public TCustomActionDockBar(System.ComponentModel.Component AOwner) 
            : base(AOwner)
        {
            this.Align = TAlign.alNone;
            this.DragKind = TDragKind.dkDock;
        }

        static TCustomActionDockBar() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnCtrls).TypeHandle);
        }

        public override void Dock(TWinControl NewDockSite, TRect ARect) {
            base.Dock(NewDockSite, ARect);
            if (Floating) {
                if (ActionClient != null) {
                    ((TActionBarItem)ActionClient).AutoSize = true;
                }

                DragMode = TDragMode.dmManual;
            } else {
                DragMode = TDragMode.dmManual;
                if (ActionClient != null) {
                    (ActionClient as TActionBarItem).AutoSize = false;
                }

                // The width starts at both side margins, and each visible item adds its width plus
                // Spacing. For example, HorzMargin 2 and items 20 and 30 wide with Spacing 1 give
                // 4+21+31=56.
                int width = (HorzMargin << 1);
                TActionClientItem item = FindFirstVisibleItem();
                if (item != null) {
                    do {
                        width += item.Control.Width;
                        width += Spacing;
                        item = FindNextVisibleItem(item);
                    }
                    while (item != null);
                }

                // Width is left unchanged when the sum adds nothing beyond the margins, as with no
                // visible items.
                if (width != (HorzMargin << 1)) {
                    Width = width;
                }

                Height = 0;
            }
        }

        protected internal override void DoEndDock(object Target, int X, int Y) {
            base.DoEndDock(Target, X, Y);
            // DoStartDock must have run first so that FDragObject is set. It is cleared here so
            // the next drag starts fresh.
            FDragObject.Free();
            FDragObject = null;
        }

        protected internal override void DoStartDock(ref TDragObject DragObject) {
            base.DoStartDock(ref DragObject);
            FDragObject = new TToolDockObject(this);
            DragObject = FDragObject;
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TWinControl.FloatingDockSiteType))]
        protected internal override TWinControl.FloatingDockSiteType GetFloatingDockSiteClass() {
            return TXToolDockForm.TXToolDockFormFactory.Instance;
        }

        protected internal override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref Boolean CanDock) {
            base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
            // The base result can only be narrowed here. Docking stays allowed just for action
            // controls and speed buttons.
            CanDock = CanDock && ((Client is TCustomActionControl) || (Client is TSpeedButton));
        }

        protected internal override void Loaded() {
            for (int i = 0; i < ControlCount; i++) {
                // Each child gets this bar as its host dock site before base.Loaded runs.
                this.get_Controls(i).HostDockSite = this;
            }

            base.Loaded();
        }
    }
}
