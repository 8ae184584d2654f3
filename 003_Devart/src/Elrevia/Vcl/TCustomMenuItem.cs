/*
 * Implements a menu item control for action menu bars. The item's height follows which edges
 * (FEdges) it draws. Text is drawn without the hotkey prefix when the bar does not keep hot keys
 * visible. CalcBounds sizes the item from system metric 15, the glyph, the caption and the
 * shortcut text. Selecting an item also selects its parent item's control and notifies the owning
 * menu, FMenu, which is set only when a TCustomActionMenuBar is the owner. Releasing the mouse
 * over an item without a child bar checks grouped actions and posts a message carrying a GCHandle
 * to this item. Dropping a category builds a new client item with one child per action.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
	public partial class TCustomMenuItem : TCustomActionControl
	{
		#region Fields
		internal TMenuEdges FEdges;
		internal TCustomActionMenuBar FMenu;
		internal bool FMouseSelected;
		internal TRect FShortCutBounds;
		internal int FCYMenu;
		protected internal string FNoPrefix;
		#endregion
		#region Methods
		internal void SetEdges([In] TMenuEdges Value) /* inline */
		{
			// The height changes by one pixel per edge gained or lost. For example, an edgeless
			// item of height 20 given ebTop and ebBottom becomes 22. The last visible item on the
			// bar gains one more pixel when leaving the no-edge state and loses one when returning
			// to it. ActionBar must be non-null here.
			if (FEdges != Value)
			{
				{
					int H = Height;
					if ((Value & TMenuEdges.ebTop) != 0 && (FEdges & TMenuEdges.ebTop) == 0)
					{
						H++;
					}
					else
					{
						if ((Value & TMenuEdges.ebTop) == 0 && (FEdges & TMenuEdges.ebTop) != 0)
						{
							H--;
						}
					}
					if ((Value & TMenuEdges.ebBottom) != 0 && (FEdges & TMenuEdges.ebBottom) == 0)
					{
						H++;
					}
					else
					{
						if ((Value & TMenuEdges.ebBottom) == 0 && (FEdges & TMenuEdges.ebBottom) != 0)
						{
							H--;
						}
					}
					Elrevia.Vcl.TActionClientItem ACI = ActionBar.FindLastVisibleItem();
					if (ACI != null && ReferenceEquals(this, ACI.Control) && FEdges == 0)
					{
						H++;
					}
					else if (ACI != null && ReferenceEquals(this, ACI.Control) && Value == 0)
					{
						H--;
					}
					FEdges = Value;
					Height = H;
				}
				Invalidate();
			}
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			// Entering during automatic drag mode selects nothing. Otherwise only items without a
			// child bar select on hover and set FMouseSelected. A disabled non-separator item on a
			// menu also clears the root menu's DelayItem.
			if (DragMode != Elrevia.Vcl.TDragMode.dmAutomatic)
			{
				if (ActionClient == null || ActionClient.ChildActionBar == null)
				{
					FMouseSelected = true;
					SetSelected(true);
					if (!Separator && (!Enabled && Menu != null))
					{
						Menu.RootMenu.DelayItem = null;
					}
				}
			}
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_TEXTCHANGED)]
		public virtual void CMTextchanged(ref TMessage Message)
		{
			base.CMTextChanged(ref Message);
			// The caption is cached with its hotkey marker stripped, for use by the text drawing
			// overrides.
			FNoPrefix = Elrevia.Vcl.Units.Menus.StripHotkey(Caption);
		}
		
		protected internal override void CalcLayout()
		{
			base.CalcLayout();
			// The glyph sits at the left margin and is centred vertically plus one pixel. For
			// example, with height 22 and a 16-pixel image, Y = 11 - 8 + 1 = 4.
			GlyphPos = Elrevia.Vcl.Units.Types.Point(Margins.Left, Height / 2 - GetImageSize().Y / 2 + 1);
		}
		
		protected internal override void DoDragDrop(System.Object DragObject, int X, int Y)
		{
			// Dropping a category inserts a new client item at this item's index, or at 0 without
			// a client. Its caption is the category, its usage count is 1 and it carries the
			// current session count. Alignment and item updates are suspended; the nested finally
			// blocks end the updates, re-enable alignment and notify the designer even if building
			// fails.
			if (DragObject is TCategoryDragObject)
			{
				int I = 0;
				int J = 0;
				ActionBar.DisableAlign();
				ActionBar.ActionClient.Items.BeginUpdate();
				TCategoryDragObject Drag = (TCategoryDragObject) DragObject;
				int Index = 0;
				if (ActionClient != null)
				{
					Index = ActionClient.Index;
				}
				Elrevia.Vcl.TActionClientItem CI = null;
				Elrevia.Vcl.TActionClientItem I1 = null;
				Elrevia.Vcl.TCustomActionManager Manager = ActionBar.ActionManager;
				CI = Manager.GetActionClientItemClass().CreateInstance(ActionBar.ActionClient.Items) as Elrevia.Vcl.TActionClientItem;
				try
				{
					try
					{
						CI.UsageCount = 1;
						CI.Caption = Drag.Category;
						CI.LastSession = ActionBar.ActionManager.ActionBars.SessionCount;
						CI.Index = Index;
						CI.Items.BeginUpdate();
						I = 0;
						// J is set one past the last action index, so the do-while loop visits
						// indices 0 to ActionCount - 1. With no actions the loop is skipped.
						J = Drag.ActionCount - 1;
						if (J >= I) {
							J = J + 1;
							do {
								Elrevia.Vcl.TCustomActionManager ItemManager = ActionBar.ActionManager;
								I1 = ItemManager.GetActionClientItemClass().CreateInstance(CI.Items) as Elrevia.Vcl.TActionClientItem;
								I1.Action = Drag[I];
								I1.LastSession = CI.LastSession;
								I = I + 1;
							} while (I != J);
						}
						ActionBar.CreateControl(CI);
						// The new control is enabled only when the category carried actions.
						CI.Control.Enabled = Drag.ActionCount > 0;
					}
					finally
					{
						CI.Items.EndUpdate();
					}
				}
				finally
				{
					ActionBar.ActionClient.Items.EndUpdate();
					ActionBar.EnableAlign();
					Elrevia.Vcl.Units.ActnMan.NotifyDesigner(ActionBar);
				}
			}
			else
			{
				base.DoDragDrop(DragObject, X, Y);
			}
		}
		
		protected internal virtual void DrawEdge(TMenuEdges Edges)
		{
		}
		
		protected internal virtual void DrawSubMenuGlyph()
		{
			// The arrow is drawn only when the item has visible child items. The pen and brush
			// take the selected or normal font colour; a selected item then switches the pen to
			// its menu's selected colour. The arrow is placed at (Width - 11, Height / 2 - 3) with
			// size 3.
			if (ActionClient != null && ActionClient.HasItems && ActionClient.Items.VisibleCount() != 0)
			{
				Elrevia.Vcl.TCanvas C = Canvas;
				if (Selected)
				{
					C.Pen.Color = ActionBar.ColorMap.SelectedFontColor;
				}
				else
				{
					C.Pen.Color = ActionBar.ColorMap.FontColor;
				}
				C.Brush.Color = C.Pen.Color;
				if (Selected)
				{
					Canvas.Pen.Color = Menu.ColorMap.SelectedFontColor;
				}
				Elrevia.Vcl.Units.GraphUtil.DrawArrow(Canvas, Elrevia.Vcl.TScrollDirection.sdRight, Elrevia.Vcl.Units.Types.Point(Width - 11, Height / 2 - 3), 3);
			}
		}
		
		protected internal override void DrawShadowedText(TRect Rect, uint Flags, string Text, TColor TextColor, TColor ShadowColor)
		{
			// On an action bar without persistent hot keys, the prefix-stripped caption replaces
			// the text. Selected items use the hot colour as their shadow.
			if ((Parent is Elrevia.Vcl.TCustomActionBar) && !ActionBar.PersistentHotKeys)
			{
				Text = FNoPrefix;
			}
			if (Selected)
			{
				ShadowColor = ActionBar.ColorMap.HotColor;
			}
			base.DrawShadowedText(Rect, Flags, Text, TextColor, ShadowColor);
			if (ShowShortCut)
			{
				// Shortcut text is right-aligned, with the bounds shifted so that their right edge
				// lands at Width - 21. For example, with Width 150 and bounds right 40, the offset
				// is 89 and the right edge is 129.
				Flags = (uint) DrawTextBiDiModeFlags(Elrevia.Vcl.Units.Windows.DT_RIGHT);
				TRect M = (FShortCutBounds);
				Elrevia.Vcl.Units.Types.OffsetRect(ref M, Width - 21 - FShortCutBounds.Right, 0);
				base.DrawShadowedText(M, Flags, ActionClient.ShortCutText, TextColor, ShadowColor);
			}
		}
		
		protected internal override void DrawText(ref TRect ARect, ref uint Flags, string Text)
		{
			// Applies the same prefix stripping and shortcut placement as DrawShadowedText, but
			// for unshadowed text.
			if ((Parent is Elrevia.Vcl.TCustomActionBar) && !ActionBar.PersistentHotKeys)
			{
				Text = FNoPrefix;
			}
			base.DrawText(ref ARect, ref Flags, Text);
			if (ShowShortCut)
			{
				Flags = (uint) DrawTextBiDiModeFlags(Elrevia.Vcl.Units.Windows.DT_RIGHT);
				TRect ShortCutArea = (FShortCutBounds);
				Elrevia.Vcl.Units.Types.OffsetRect(ref ShortCutArea, Width - 21 - FShortCutBounds.Right, 0);
				base.DrawText(ref ShortCutArea, ref Flags, ActionClient.ShortCutText);
			}
		}
		
		protected internal virtual void DrawUnusedEdges()
		{
			TRect LRect = ClientRect;
			// The top edge is a shadow-coloured line on the first row; the bottom edge is an
			// unused-colour line at Bottom - 1.
			if ((FEdges & TMenuEdges.ebTop) != 0)
			{
				Canvas.Pen.Color = ActionBar.ColorMap.ShadowColor;
				Canvas.MoveTo(LRect.Left, LRect.Top);
				Canvas.LineTo(LRect.Right, LRect.Top);
			}
			if ((FEdges & TMenuEdges.ebBottom) != 0)
			{
				Canvas.Pen.Color = ActionBar.ColorMap.UnusedColor;
				Canvas.MoveTo(LRect.Left, LRect.Bottom - 1);
				Canvas.LineTo(LRect.Right, LRect.Bottom - 1);
			}
			if ((FEdges & TMenuEdges.ebRight) != 0 && (Edges & TMenuEdges.ebTop) != 0)
			{
				LRect.Top = LRect.Top + 1;
			}
		}
		
		protected internal override void MouseUp(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			// This applies only to items without a child bar. Grouped actions that do not
			// auto-check are checked explicitly.
			if (ActionClient == null || ActionClient.ChildActionBar == null)
			{
				if (Action is Elrevia.Vcl.TCustomAction)
				{
					Elrevia.Vcl.TCustomAction TempAction = (Action as Elrevia.Vcl.TCustomAction);
					if (TempAction.GroupIndex > 0 && !TempAction.AutoCheck)
					{
						TempAction.Checked = true;
					}
				}
				if (!Separator)
				{
					// Non-separators post message 46083 to the parent window, with wParam 1 and a
					// GCHandle to this item, cast to int, as lParam.
					IntPtr p = (IntPtr)GCHandle.Alloc(this);
					Elrevia.Vcl.Units.Windows.PostMessage(Parent.Handle, 46083, 1, (int)p);
				}
			}
		}
		
		protected internal override void Paint()
		{
			base.Paint();
			// A submenu arrow is drawn when the client has items. Unused edges are drawn except on
			// a selected item in design mode.
			if (ActionClient.HasItems)
			{
				DrawSubMenuGlyph();
			}
			if (!ActionBar.DesignMode || ActionBar.DesignMode && !Selected)
			{
				DrawUnusedEdges();
			}
		}
		
		protected internal override void PositionChanged()
		{
			base.PositionChanged();
			if (ActionClient != null)
			{
				// Moving the item flags its client item for an unused check and expands the menu
				// if it is collapsed.
				ActionClient.CheckUnused = true;
			}
			if (!Menu.Expanded)
			{
				Menu.Expand(true);
			}
		}
		
		protected internal override void SetSelected(bool Value)
		{
			// FMouseSelected is cleared only on deselection. In every case the parent item's
			// control is marked selected first, then the base runs and the menu is notified.
			if (!Value)
			{
				FMouseSelected = false;
			}
			if ((ActionClient.ParentItem is Elrevia.Vcl.TActionClientItem) && (((Elrevia.Vcl.TActionClientItem) ActionClient.ParentItem).Control is TCustomMenuItem))
			{
				((TCustomMenuItem) ((Elrevia.Vcl.TActionClientItem) ActionClient.ParentItem).Control).Selected = true;
			}
			base.SetSelected(Value);
			if (Menu != null)
			{
				Menu.DoItemSelected(this);
			}
		}
		
		protected internal override void DragOver(System.Object Source, int X, int Y, Elrevia.Vcl.TDragState State, ref bool Accept)
		{
			// When the dragged client item is this one, its open child menu is closed. A pending
			// delayed item that refers to the dragged item is cleared.
			if (Source is TActionItemDragObject)
			{
				TActionItemDragObject ItemDrag = Source as TActionItemDragObject;
				if (object.Equals(ActionClient, ItemDrag.ClientItem) && ActionClient.ChildActionBar is TCustomActionMenuBar)
				{
					TCustomActionMenuBar MenuBar = (TCustomActionMenuBar) ActionClient.ChildActionBar;
					MenuBar.CloseMenu();
				}
				if (Menu.RootMenu.DelayItem != null && object.Equals(Menu.RootMenu.DelayItem.ActionClient, ItemDrag.ClientItem))
				{
					Menu.RootMenu.DelayItem = null;
				}
			}
			base.DragOver(Source, X, Y, State, ref Accept);
			// An accepted drag over a menu bar that is in its menu loop selects this item.
			if (Accept && ActionBar is TCustomActionMenuBar && ((TCustomActionMenuBar) ActionBar).InMenuLoop)
			{
				Selected = true;
			}
		}
		#endregion
		#region Properties
		
		protected internal TCustomActionMenuBar Menu
		{
			get
			{
				TCustomActionMenuBar Result = FMenu;
				return Result;
			}
		}
		
		protected internal bool MouseSelected
		{
			get
			{
				bool Result = FMouseSelected;
				return Result;
			}
		}
		
		protected internal TRect ShortCutBounds
		{
			get
			{
				TRect Result = FShortCutBounds;
				return Result;
			}
			set
			{
				FShortCutBounds = value;
			}
		}
		#endregion

		#region Constructors
		
		public TCustomMenuItem(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The item does not capture the mouse. Margins are 2 on the left and 10 on the right,
			// and spacing is 10. FMenu stays null unless the owner is a menu bar.
			ControlStyle &= ~Elrevia.Vcl.TControlStyle.csCaptureMouse;
			Margins = Elrevia.Vcl.Units.Types.Rect(2, 0, 10, 0);
			Spacing = 10;
			if (AOwner is TCustomActionMenuBar)
			{
				FMenu = AOwner as TCustomActionMenuBar;
			}
			FCYMenu = Elrevia.Vcl.Units.Windows.GetSystemMetrics(15);
		}
		
		#endregion
		#region Methods
		
		public override void CalcBounds()
		{
			int W = 0;
			int Inset = 0;
			base.CalcBounds();
			// CY starts at system metric 15. Separators use (FCYMenu / 3) * 2, since the division
			// binds before the shift; for example, 19 gives 12. Glyphs taller than 16 use the
			// glyph height + 4.
			int CY = FCYMenu;
			TPoint GlyphSize = GetImageSize();
			if (Separator)
			{
				CY = FCYMenu / 3 << 1;
			}
			else
			{
				{
					if (GlyphSize.Y > 16)
					{
						CY = GlyphSize.Y + 4;
					}
				}
			}
			if (ActionClient != null)
			{
				// Inset is 24 for glyphs up to 16 wide, and otherwise the glyph width + 6. The
				// text is moved so that its left edge is at 24 and it is centred vertically in CY.
				if (GlyphSize.X <= 16)
				{
					Inset = 24;
				}
				else
				{
					Inset = GlyphSize.X + 6;
				}
				TRect NewTextBounds = TextBounds;
				Elrevia.Vcl.Units.Types.OffsetRect(ref NewTextBounds, 24 - TextBounds.Left, CY / 2 - TextBounds.Bottom / 2 - 1);
				TextBounds = (NewTextBounds);
				ShortCutBounds = Elrevia.Vcl.Units.Types.EmptyRect;
				if (ActionClient.ShortCut != 0)
				{
					// DT_CALCRECT measures the shortcut text into FShortCutBounds without drawing
					// it. The width is then text right + shortcut right + Inset + Spacing, for
					// example 80 + 40 + 24 + 10 = 154.
					Elrevia.Vcl.Units.Windows.DrawText(Canvas.Handle, ActionClient.ShortCutText, -1, ref FShortCutBounds, Elrevia.Vcl.Units.Windows.DT_LEFT | Elrevia.Vcl.Units.Windows.DT_CALCRECT);
					FShortCutBounds.Top = TextBounds.Top;
					FShortCutBounds.Bottom = TextBounds.Bottom;
					{
						TRect CurrentTextBounds = TextBounds;
						W = CurrentTextBounds.Right + FShortCutBounds.Right + Inset + Spacing;
					}
				}
				else
				{
					TRect CurrentTextBounds = TextBounds;
					// Without a shortcut, the width is the text right plus its left offset of 24,
					// leaving equal space on both sides. Without a client item, the base bounds
					// stand.
					W = CurrentTextBounds.Right + TextBounds.Left;
				}
				SetBounds(Left, Top, W, CY);
			}
		}

		
		public override void Click()
		{
			// The base click is not called. Only the root menu's parent form gets focus, and only
			// when AutoFocus is on.
			TCustomForm P = Menu.RootMenu.FParentForm;
			if (P != null && Menu.RootMenu.AutoFocus)
			{
				P.SetFocus();
			}
		}

		
		public override void Destroy()
		{
			// An open child menu is closed before base destruction. Disposed_ stops a second run.
			if (!Disposed_)
			{
				if (ActionClient != null && ActionClient.ChildActionBar is TCustomActionMenuBar)
				{
					((TCustomActionMenuBar) ActionClient.ChildActionBar).CloseMenu();
				}
				base.Destroy();
				Disposed_ = true;
			}
		}

		
		public override void Keyed()
		{
			// Keyboard selection clears FMouseSelected after selecting, and checks grouped actions
			// that do not auto-check before the base runs.
			SetSelected(true);
			FMouseSelected = false;
			if (Action is Elrevia.Vcl.TCustomAction)
			{
				Elrevia.Vcl.TCustomAction Act = Action as Elrevia.Vcl.TCustomAction;
				if (Act.GroupIndex > 0 && !Act.AutoCheck)
				{
					Act.Checked = true;
				}
			}
			base.Keyed();
		}

		
		public override void DragDrop(System.Object Source, int X, int Y)
		{
			base.DragDrop(Source, X, Y);
			if (ActionBar is TCustomActionMenuBar)
			{
				TCustomActionMenuBar Bar = (ActionBar as TCustomActionMenuBar);
				// After a drop on a menu bar whose root menu has a parent, focus moves to the
				// application window.
				if (Bar.RootMenu != null && Bar.RootMenu.Parent != null)
				{
					Elrevia.Vcl.Units.Windows.SetFocus(Elrevia.Vcl.Units.Forms.Application.Handle);
				}
			}
		}
		#endregion
		#region Properties
		
		[System.ComponentModel.Browsable(false)]
		public TMenuEdges Edges
		{
			get
			{
				TMenuEdges Result = FEdges;
				return Result;
			}
			[param: In]
			set
			{
				SetEdges(value);
			}
		}
		#endregion
		
		static TCustomMenuItem()
		{
			// Forces the static constructor of Units.ActnMenus to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
		}
	}
}
