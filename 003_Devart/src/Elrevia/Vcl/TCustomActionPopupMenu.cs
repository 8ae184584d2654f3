/*
 * Implements a drop-down action menu that places itself beside the control that opened it, hides
 * unused items until it is expanded, and draws a drop shadow with two helper windows.
 * CreateControl builds each item control, marks the item's edges through AddEdges, and hides
 * unused items while setting FExpandable. CreateControls then adds an expand button whose click
 * runs Expand. When the menu is about to show, VisibleChanging sizes and positions it, and
 * CMVisibleChanged shows or hides the shadow. Expand repeats the positioning and redraws the
 * shadow. TShadowWindow copies the desktop pixels under its own bounds, darkens them, and follows
 * its control through free notifications.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMenus")]
	public partial class TCustomActionPopupMenu : Elrevia.Vcl.TCustomActionMenuBar
	{
		/// <summary>
		/// Bottom shadow window, paired with FRShadow. In the shown code both are assigned only
		/// together in DisplayShadow, so the code tests only FRShadow for null before it uses both.
		/// </summary>
		internal TShadowWindow FBShadow;
		/// <summary>
		/// Expand button, created lazily by SetupExpandBtn, hidden by Expand, clicked by the
		/// down-arrow handler in WMKeyDown, and freed in Destroy.
		/// </summary>
		internal TCustomMenuExpandBtn FExpandBtn;
		internal TShadowWindow FRShadow;
		/// <summary>
		/// Backing field for Shadow. The constructor sets it true, then the system drop-shadow
		/// setting may replace it.
		/// </summary>
		internal bool FShadow;
		
		/// <summary>
		/// RecreateWnd runs only on a real change, so assigning the value the menu already has does
		/// nothing.
		/// </summary>
		internal void SetShadow([In()] bool Value)
		{
			if (FShadow != Value)
			{
				FShadow = Value;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Marks the borders of a run of unused items. An unused item gets ebTop only while
		/// expanded, only when the previous visible item is not unused, and only when it is not the
		/// first item; ebBottom follows the same rule with the next item. A used item instead adds
		/// ebBottom to an unused previous neighbour and ebTop to an unused next neighbour. Example:
		/// A used, B unused, C unused, D used gives B ebTop and C ebBottom, whichever item is
		/// processed.
		/// </summary>
		protected internal virtual void AddEdges(TCustomMenuItem AnItem)
		{
			if (AnItem != null && AnItem.ActionClient != null)
			{
				TActionClientItem PrevItem;
				TActionClientItem NextItem;
				PrevItem = FindPreviousVisibleItem(AnItem.ActionClient);
				NextItem = FindNextVisibleItem(AnItem.ActionClient);
				if (AnItem.ActionClient.Unused())
				{
					// Edges starts empty and replaces the item's edges below, so a collapsed menu
					// clears the edges of its unused items.
					TMenuEdges Edges = default(TMenuEdges);
					if (FExpanded)
					{
						if (!(PrevItem != null && PrevItem.Unused()))
						{
							if (!object.Equals(AnItem.ActionClient, FindFirst()))
							{
								Edges = Edges | TMenuEdges.ebTop;
							}
						}
					}
					if (FExpanded)
					{
						if (!(NextItem != null && NextItem.Unused()))
						{
							if (!object.Equals(AnItem.ActionClient, FindLast()))
							{
								Edges = Edges | TMenuEdges.ebBottom;
							}
						}
					}
					AnItem.Edges = Edges;
				}
				else
				{
					// The neighbours' edges are ORed in, so edges they already have are kept.
					if (PrevItem != null && PrevItem.Unused())
					{
						if (PrevItem.Control is TCustomMenuItem)
						{
							TCustomMenuItem TempItem;
							TempItem = PrevItem.Control as TCustomMenuItem;
							TempItem.Edges = TempItem.Edges | TMenuEdges.ebBottom;
						}
					}
					if (NextItem != null && NextItem.Unused())
					{
						if (NextItem.Control is TCustomMenuItem)
						{
							TCustomMenuItem TempItem;
							TempItem = NextItem.Control as TCustomMenuItem;
							TempItem.Edges = TempItem.Edges | TMenuEdges.ebTop;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// After the base drawing, the whole client area is painted in the color map's menu color.
		/// </summary>
		protected internal override void DrawBackground()
		{
			base.DrawBackground();
			Canvas.Brush.Color = ColorMap.MenuColor;
			Canvas.FillRect(ClientRect);
		}
		
		/// <summary>
		/// Adds the right banner's width to the requested width, so a right-side banner fits beside
		/// the items.
		/// </summary>
		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool result;
			result = base.CanAutoSize(ref NewWidth, ref NewHeight);
			NewWidth = NewWidth + GetBannerWidth(Elrevia.Vcl.TBarEdge.beRight);
			return result;
		}
		
		/// <summary>
		/// Clears the highlight on the selected item when the pointer leaves. An item that has
		/// opened a child bar keeps its highlight.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45076)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			if (!DesignMode && (Selected != null) && (Selected.ChildActionBar == null))
			{
				Selected.Control.Selected = false;
			}
		}
		
		/// <summary>
		/// The shadow is shown or hidden before the base handler processes the visibility change.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45067)]
		public virtual void CMVisibleChanged(ref TMessage Message)
		{
			if (Visible)
			{
				DisplayShadow();
			}
			else
			{
				HideShadow();
			}
			base.CMVisibleChanged(ref Message);
		}
		
		/// <summary>
		/// The expand button is added only when the menu is collapsed, CreateControl has hidden at
		/// least one unused item (FExpandable), and some item is still visible. If every item is
		/// unused, Popup expands the menu instead.
		/// </summary>
		protected internal override void CreateControls()
		{
			base.CreateControls();
			if (!Expanded && FExpandable && (FindFirstVisibleItem() != null))
			{
				SetupExpandBtn();
			}
		}
		
		/// <summary>
		/// When the parent is not a form, the window drops WS_CHILD and gains WS_POPUP,
		/// WS_CLIPSIBLINGS and WS_CLIPCHILDREN, so it becomes a top-level popup window. The class
		/// style combines CS_VREDRAW, CS_HREDRAW and CS_SAVEBITS, and at run time WS_EX_TOPMOST is
		/// added.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (!(Parent is TCustomForm))
			{
				Params.Style = (Params.Style & ~0x40000000u) | 0x80000000u | 0x04000000u | 0x02000000u;
			}
			Params.WindowClass.style = ((uint)(1 | 8 | 2048));
			if (!DesignMode)
			{
				Params.ExStyle = Params.ExStyle | 8;
			}
		}
		
		/// <summary>
		/// Creates both shadow windows on first use. It then reassigns Control even when the
		/// control has not changed, because SetControl is what captures the screen again and moves
		/// each window to the menu's current bounds.
		/// </summary>
		protected internal virtual void DisplayShadow()
		{
			if (Shadow && !DesignMode)
			{
				if (FRShadow == null)
				{
					FRShadow = new Elrevia.Vcl.TShadowWindow(this, Elrevia.Vcl.TControlSide.csRight);
					FBShadow = new Elrevia.Vcl.TShadowWindow(this, Elrevia.Vcl.TControlSide.csBottom);
				}
				if (FRShadow != null)
				{
					FRShadow.Control = this;
					FBShadow.Control = this;
				}
			}
		}
		
		/// <summary>
		/// The menu is hidden before the action runs.
		/// </summary>
		protected internal override void ExecAction(TContainedAction Action)
		{
			Hide();
			base.ExecAction(Action);
		}
		
		/// <summary>
		/// Pops every popup above this one off the root menu's popup stack, which discards the
		/// submenus opened from here, and then expands fully. The loop expects this menu to be on
		/// that stack.
		/// </summary>
		protected internal void ExpandClick(System.Object Sender)
		{
			while (!object.Equals(RootMenu.PopupStack.Peek(), this))
			{
				RootMenu.PopupStack.Pop();
			}
			Expand(true);
		}
		
		/// <summary>
		/// Shifts the client area right by the left banner's width, so the items are laid out after
		/// the banner.
		/// </summary>
		protected internal override Elrevia.Vcl.TRect GetClientRect()
		{
			Elrevia.Vcl.TRect result;
			result = base.GetClientRect();
			result.Left = result.Left + GetBannerWidth(Elrevia.Vcl.TBarEdge.beLeft);
			return result;
		}
		
		/// <summary>
		/// Override point for choosing the kind of expand button. SetupExpandBtn creates its
		/// instance from the value returned here.
		/// </summary>
		protected internal virtual Elrevia.Vcl.TCustomMenuExpandBtn.ExpandButtonKind GetExpandBtnClass()
		{
			Elrevia.Vcl.TCustomMenuExpandBtn.ExpandButtonKind result;
			result = Elrevia.Vcl.TCustomMenuExpandBtn.ExpandButtonKind.Default;
			return result;
		}
		
		/// <summary>
		/// Only hides the shadow windows. They stay allocated for DisplayShadow to reuse.
		/// </summary>
		protected internal virtual void HideShadow()
		{
			if (FRShadow != null)
			{
				FRShadow.Hide();
				FBShadow.Hide();
			}
		}
		
		/// <summary>
		/// Child popups inherit this menu's Shadow setting.
		/// </summary>
		protected internal override Elrevia.Vcl.TCustomActionPopupMenu NewPopup()
		{
			Elrevia.Vcl.TCustomActionPopupMenu result;
			result = base.NewPopup();
			result.Shadow = Shadow;
			return result;
		}
		
		/// <summary>
		/// When a component is removed and this menu is not being destroyed, a removed control is
		/// made invisible.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (((TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDestroying) == 0) && (Operation == Elrevia.Vcl.TOperation.opRemove && AComponent is TControl))
			{
				TControl ChildControl;
				ChildControl = AComponent as TControl;
				ChildControl.Visible = false;
			}
		}
		
		/// <summary>
		/// Computes a screen position and applies it with SetBounds, keeping Width and Height.
		/// Without an owner or a parent item, as with Popup, the current Left and Top are clamped
		/// to the monitor nearest that point. Otherwise the start point is below the parent item
		/// for horizontal bars, aligned to the item's left edge, or to its right edge for
		/// right-to-left bars. For other orientations it is to the right of the item. That point is
		/// then clamped to the monitor holding the item.
		/// </summary>
		protected internal virtual void PositionPopup(Elrevia.Vcl.TCustomActionBar AnOwner, Elrevia.Vcl.TCustomActionControl ParentItem)
		{
			Elrevia.Vcl.TMonitor ParentMonitor;
			Elrevia.Vcl.TPoint CalcPos;
			Elrevia.Vcl.TRect TempRect = default(Elrevia.Vcl.TRect);
			
			if (AnOwner == null || ParentItem == null)
			{
				ParentMonitor = Elrevia.Vcl.Units.Forms.Screen.MonitorFromPoint(Elrevia.Vcl.Units.Types.Point(Left, Top), Elrevia.Vcl.TMonitorDefaultTo.mdNearest);
				CalcPos.X = Left;
				CalcPos.Y = Top;
				// Example: monitor Left 0 and Width 1024, with the menu 200 wide at Left 900. Then
				// 1100 > 1024, so X becomes 824.
				if ((Left + Width) > (ParentMonitor.Left + ParentMonitor.Width))
				{
					CalcPos.X = ParentMonitor.Left + ParentMonitor.Width - Width;
				}
				if (Left < ParentMonitor.Left)
				{
					CalcPos.X = ParentMonitor.Left;
				}
				// A menu running past the limit is placed above its point by subtracting its
				// height. The two checks that follow keep Y at or below the work area's top.
				if ((Top + Height) > (ParentMonitor.WorkareaRect.Top + ParentMonitor.WorkareaRect.Bottom))
				{
					CalcPos.Y = Top - Height;
				}
				if (Top < ParentMonitor.WorkareaRect.Top)
				{
					CalcPos.Y = ParentMonitor.WorkareaRect.Top;
				}
				if (CalcPos.Y < ParentMonitor.WorkareaRect.Top)
				{
					CalcPos.Y = ParentMonitor.WorkareaRect.Top;
				}
			}
			else
			{
				switch (AnOwner.Orientation)
				{
					case Elrevia.Vcl.TBarOrientation.boLeftToRight:
						CalcPos = AnOwner.ClientToScreen(Elrevia.Vcl.Units.Types.Point(ParentItem.Left + 1, ParentItem.Top + ParentItem.Height));
						break;
					case Elrevia.Vcl.TBarOrientation.boRightToLeft:
						CalcPos = AnOwner.ClientToScreen(Elrevia.Vcl.Units.Types.Point(ParentItem.Left - Width + ParentItem.Width, ParentItem.Top + ParentItem.Height));
						break;
					default:
						CalcPos = ParentItem.Parent.ClientToScreen(ParentItem.BoundsRect.TopLeft);
						CalcPos.X = CalcPos.X + ParentItem.Width;
						break;
				}
				Elrevia.Delphi.LongBool DropAlignment = default(Elrevia.Delphi.LongBool);
				Elrevia.Vcl.Units.Windows.SystemParametersInfo(Elrevia.Vcl.Units.Windows.SPI_GETMENUDROPALIGNMENT, 0, ref DropAlignment, 0);
				// The monitor is chosen from the parent item's screen rectangle, so the popup is
				// clamped to the monitor that holds the item.
				TempRect.TopLeft = ParentItem.Parent.ClientToScreen(ParentItem.BoundsRect.TopLeft);
				TempRect.BottomRight = ParentItem.Parent.ClientToScreen(ParentItem.BoundsRect.BottomRight);
				ParentMonitor = Elrevia.Vcl.Units.Forms.Screen.MonitorFromRect(TempRect, Elrevia.Vcl.TMonitorDefaultTo.mdNearest);
				if (CalcPos.X < ParentMonitor.Left)
				{
					CalcPos.X = ParentMonitor.Left;
				}
				// AddPositive adds the work area's Left only when it is positive. Left 0 with
				// Right 1920 gives 1920, and Left -1280 with Right 0 gives 0.
				if ((CalcPos.X + Width) > (AddPositive(ParentMonitor.WorkareaRect.Left, ParentMonitor.WorkareaRect.Right)))
				{
					CalcPos.X = (AddPositive(ParentMonitor.WorkareaRect.Left, ParentMonitor.WorkareaRect.Right)) - Width;
					// For a menu item, if the position still fails this test, the popup moves to
					// the owner bar's left side, with its right edge 2 pixels past the owner's
					// Left.
					if (ParentItem is TCustomMenuItem)
					{
						if ((CalcPos.X + Width) > (ParentMonitor.WorkareaRect.Left + ParentMonitor.WorkareaRect.Right - AnOwner.Left + AnOwner.Width))
						{
							CalcPos.X = AnOwner.Left - Width + 2;
						}
					}
				}
				// A menu taller than the work area's bottom coordinate is placed at the monitor's
				// top.
				if (Height > ParentMonitor.WorkareaRect.Bottom)
				{
					CalcPos.Y = ParentMonitor.Top;
				}
				else
				{
					if ((CalcPos.Y + Height) > (AddPositive(ParentMonitor.WorkareaRect.Top, ParentMonitor.WorkareaRect.Bottom)))
					{
						// Below a menu button, the popup flips above the button: Y drops back past
						// the button's height and the popup's height, so the popup's bottom meets
						// the button's top. For other items the popup's bottom lands 3 pixels
						// below the item's bottom. Example: item top 500, item height 20 and popup
						// height 300 give Y = 500 - 300 + 20 + 3 = 223.
						if (ParentItem is TCustomMenuButton)
						{
							CalcPos.Y = CalcPos.Y - ParentItem.Height - Height;
						}
						else
						{
							CalcPos.Y = CalcPos.Y - Height + ParentItem.Height + 3;
						}
					}
				}
			}
			SetBounds(CalcPos.X, CalcPos.Y, Width, Height);
		}
		
		/// <summary>
		/// Keeps the window's Color in step with the color map's menu color. A null map leaves
		/// Color unchanged.
		/// </summary>
		protected internal override void SetColorMap([In()] Elrevia.Vcl.TCustomActionBarColorMap Value)
		{
			base.SetColorMap(Value);
			if (ColorMap != null)
			{
				Color = ColorMap.MenuColor;
			}
		}
		
		/// <summary>
		/// Creates the expand button only once, so later calls do nothing. The button is
		/// transparent only when the bar has a background that is not a left or right banner. Its
		/// click is wired to ExpandClick.
		/// </summary>
		protected internal void SetupExpandBtn()
		{
			if (FExpandBtn == null)
			{
				FExpandBtn = GetExpandBtnClass().CreateInstance(this) as TCustomMenuExpandBtn;
				TCustomMenuExpandBtn Button = FExpandBtn;
				Button.Align = Elrevia.Vcl.TAlign.alCustom;
				Button.AutoScroll = true;
				Button.Parent = this;
				Button.ArrowSize = 2;
				Button.Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SExpand");
				Button.ArrowType = Elrevia.Vcl.TArrowType.atArrows;
				Button.Direction = Elrevia.Vcl.TScrollDirection.sdDown;
				Button.Transparent = ActionClient.HasBackground() && !(ActionClient.BackgroundLayout == Elrevia.Vcl.TBackgroundLayout.blLeftBanner || ActionClient.BackgroundLayout == Elrevia.Vcl.TBackgroundLayout.blRightBanner);
				Button.OnClick += ExpandClick;
			}
		}
		
		/// <summary>
		/// Values outside boTopToBottom..boBottomToTop are ignored without error, so the
		/// orientation set in the constructor stays.
		/// </summary>
		protected internal override void SetOrientation([In()] Elrevia.Vcl.TBarOrientation Value)
		{
			if ((Value >= Elrevia.Vcl.TBarOrientation.boTopToBottom) && (Value <= Elrevia.Vcl.TBarOrientation.boBottomToTop))
			{
				base.SetOrientation(Value);
			}
		}
		
		/// <summary>
		/// Handles some virtual-key codes before the base handler. Cases that return skip the base
		/// handler; cases that break still reach it.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(256)]
		public virtual void WMKeyDown(ref TWMKey Message)
		{
			Elrevia.Vcl.TActionClientItem M;
			int Insert;
			Elrevia.Vcl.TMessage TempMsg;
			System.Object Dispatched;
			switch(Message.CharCode)
			{
				// Code 109 (keypad minus) at design time inserts a separator before the selected
				// item and selects it.
				case 109:
					if (DesignMode && (Selected != null))
					{
						M = Items.Insert(Selected.Index) as TActionClientItem;
						M.Caption = "-";
						M.Control.Visible = true;
						M.Control.Selected = true;
					}
					break;
				// Code 37 (left arrow) detaches an open child menu. With no child menu open, the
				// message goes to the parent menu, and the result is copied back into Message.
				case 37:
					if (FChildMenu != null)
					{
						FChildMenu.FInMenuLoop = false;
						FChildMenu = null;
						Message.Result = 0;
					}
					else if (FParentMenu != null)
					{
						TempMsg = Message.OriginalMessage;
						Dispatched = TempMsg;
						FParentMenu.Dispatch(ref Dispatched);
						TempMsg = Dispatched as TMessage;
						Message = new TWMKey(TempMsg);
					}
					break;
				// Code 39 (right arrow): at design time, with Ctrl held, an empty child is added
				// to a selected leaf item that is not a separator and has no action. An item with
				// children and no open bar is opened through Keyed, and the break leaves the
				// switch. In the remaining cases the key is forwarded to the root menu.
				case 39:
					if (Selected != null)
					{
						if (DesignMode && ((!Selected.HasItems) && ((!Selected.Separator) && (Selected.Action == null) && ((Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState() & Elrevia.Vcl.TShiftState.ssCtrl) != 0))))
						{
							Selected.Items.Add();
							Selected.Control.Invalidate();
						}
						if (Selected.HasItems && (Selected.ChildActionBar == null))
						{
							if (Selected.Control.Enabled || DesignMode)
							{
								Selected.Control.Keyed();
								break;
							}
						}
						if (FPopupStack == null)
						{
							TempMsg = Message.OriginalMessage;
							Dispatched = TempMsg;
							RootMenu.Dispatch(ref Dispatched);
							TempMsg = Dispatched as TMessage;
							Message = new TWMKey(TempMsg);
						}
					}
					else if (!object.Equals(RootMenu, this))
					{
						TempMsg = Message.OriginalMessage;
						Dispatched = TempMsg;
						RootMenu.Dispatch(ref Dispatched);
						TempMsg = Dispatched as TMessage;
						Message = new TWMKey(TempMsg);
					}
					break;
				// Code 40 (down arrow) on an expandable menu: on the last visible item, or with
				// Ctrl held, the menu expands, selects its first visible item, and returns before
				// the base handler runs.
				case 40:
					if ((Message.CharCode == 40) && FExpandable)
					{
						if ((object.Equals(Selected, FindLastVisibleItem())) || ((Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState() & Elrevia.Vcl.TShiftState.ssCtrl) != 0))
						{
							FExpandBtn.Click();
							SelectItem(FindFirstVisibleItem().Control);
							return;
						}
					}
					break;
				// Code 45 (Insert) works only at design time with a selection. It inserts a new
				// item before the selected one, or after it when Shift is held, selects the new
				// item and notifies the designer.
				case 45:
					if (((TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) == 0) || (Selected == null))
					{
						return;
					}
					M = Selected;
					Insert = M.Index;
					if ((Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState() & Elrevia.Vcl.TShiftState.ssShift) != 0)
					{
						Insert++;
					}
					M = ActionClient.Items.Insert(Insert) as TActionClientItem;
					M.Control.Selected = true;
					Elrevia.Vcl.Units.ActnMan.NotifyDesigner(this);
					break;
			}
			base.WMKeyDown(ref Message);
		}
		
		/// <summary>
		/// After default handling, the non-client area is painted into the DC passed in WParam, so
		/// the printed image includes the frame.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(791)]
		public virtual void WMPrint(ref TMessage Message)
		{
			System.Object Handled = Message;
			DefaultHandler(ref Handled);
			Message = Handled as TMessage;
			NCPaint((uint)(Message.WParam));
		}
		
		/// <summary>
		/// Temporarily points the canvas at the supplied DC, fills it with the map's color, and
		/// paints the control into it. The finally block restores the original handle even if
		/// painting throws.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(792)]
		public virtual void WMPrintClient(ref TWMPrint Message)
		{
			uint SaveHandle;
			base.WMPrintClient(ref Message);
			SaveHandle = Canvas.Handle;
			try
			{
				Canvas.Handle = Message.DC;
				Canvas.Brush.Color = ColorMap.Color;
				Canvas.FillRect(BoundsRect);
				PaintTo(Message.DC, 0, 0);
			}
			finally
			{
				Canvas.Handle = SaveHandle;
			}
		}
		
		/// <summary>
		/// Runs before visibility flips, so Visible being false here means the menu is about to
		/// show. It hides leading and trailing separators, refreshes action links at run time, and
		/// then sizes, positions and animates the menu. When a root menu exists at run time, it
		/// also plays the MenuPopup system sound.
		/// </summary>
		protected internal override void VisibleChanging()
		{
			base.VisibleChanging();
			if (!Visible)
			{
				Elrevia.Vcl.TActionClientItem First;
				Elrevia.Vcl.TActionClientItem Last;
				
				First = FindFirstVisibleItem();
				if ((First != null) && First.Separator)
				{
					First.Control.Visible = false;
				}
				Last = FindLastVisibleItem();
				if ((Last != null) && Last.Separator)
				{
					Last.Control.Visible = false;
				}
				if (!DesignMode)
				{
					int Count = ItemCount();
					for (int i = 0; i < Count; i++)
					{
						if (Items[i].ActionLink != null)
						{
							Items[i].ActionLink.Update();
						}
					}
				}
				if (ActionClient != null)
				{
					// The handle and the auto-sized dimensions must exist before PositionPopup,
					// which reads Width and Height.
					HandleNeeded();
					AdjustSize();
					PositionPopup(FParentMenu, FParentControl);
					if (FParentMenu != null)
					{
						Animate(true);
					}
					if (((TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) == 0) && (RootMenu != null))
					{
						// A null sound name stops any sound already playing, before the popup
						// sound starts asynchronously.
						Elrevia.Vcl.Units.MMSystem.sndPlaySound(System.IntPtr.Zero, Elrevia.Vcl.Units.MMSystem.SND_NODEFAULT);
						Elrevia.Vcl.Units.MMSystem.sndPlaySound("MenuPopup", (Elrevia.Vcl.Units.MMSystem.SND_ASYNC|Elrevia.Vcl.Units.MMSystem.SND_NODEFAULT|Elrevia.Vcl.Units.MMSystem.SND_NOSTOP));
					}
				}
			}
		}
		
		/// <summary>
		/// Returns B, plus A only when A is greater than zero: (100, 800) gives 900, and (-1920, 0)
		/// gives 0.
		/// </summary>
		static private int AddPositive(int A, int B)
		{
			int result = B;
			if (A > 0)
			{
				result = result + A;
			}
			return result;
		}
		
		/// <summary>
		/// Starts hidden, unaligned and top-to-bottom, with raised borders on all four sides, no
		/// margins, and auto-sizing. When owned by an action bar, it takes that bar's
		/// ActionManager.
		/// </summary>
		public TCustomActionPopupMenu(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | Elrevia.Vcl.TControlStyle.csNoDesignVisible;
			Visible = false;
			Align = Elrevia.Vcl.TAlign.alNone;
			Orientation = Elrevia.Vcl.TBarOrientation.boTopToBottom;
			BorderWidth = 0;
			EdgeBorders = Elrevia.Vcl.TEdgeBorders.ebLeft | Elrevia.Vcl.TEdgeBorders.ebTop | Elrevia.Vcl.TEdgeBorders.ebRight | Elrevia.Vcl.TEdgeBorders.ebBottom;
			EdgeInner = Elrevia.Vcl.TEdgeStyle.esRaised;
			EdgeOuter = Elrevia.Vcl.TEdgeStyle.esRaised;
			VertMargin = 0;
			HorzMargin = 0;
			AutoSize = true;
			if (AOwner is TCustomActionBar)
			{
				ActionManager = (AOwner as TCustomActionBar).ActionManager;
			}
			// Shadow defaults to on. On Windows 5.1 and later, a successful query of the system
			// drop-shadow setting replaces it.
			FShadow = true;
			Elrevia.Delphi.LongBool EnableShadow = default(Elrevia.Delphi.LongBool);
			if (Elrevia.Vcl.Units.SysUtils.CheckWin32Version(5, 1))
			{
				if (Elrevia.Vcl.Units.Windows.SystemParametersInfo(Elrevia.Vcl.Units.Windows.SPI_GETDROPSHADOW, 0, ref EnableShadow, 0) != Elrevia.Delphi.LongBool.False)
				{
					Shadow = (EnableShadow != Elrevia.Delphi.LongBool.False);
				}
			}
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The method detaches the item's ChildActionBar
		/// and hides the menu, which hides the shadows through CMVisibleChanged, before freeing the
		/// expand button and calling the base destroy.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				if (ActionClient != null)
				{
					ActionClient.ChildActionBar = null;
				}
				Visible = false;
				System.Object ExpandBtnRef = FExpandBtn;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ExpandBtnRef);
				FExpandBtn = ExpandBtnRef as TCustomMenuExpandBtn;
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Reports every design-time message as handled.
		/// </summary>
		public override bool DesignWndProc(ref TMessage Message)
		{
			bool result;
			result = true;
			return result;
		}
		
		/// <summary>
		/// After base creation, sets the item's edges. While the menu is collapsed, it hides unused
		/// items and sets FExpandable, which CreateControls checks before adding the expand button.
		/// </summary>
		public override Elrevia.Vcl.TCustomActionControl CreateControl(Elrevia.Vcl.TActionClientItem AnItem)
		{
			Elrevia.Vcl.TCustomActionControl result;
			result = base.CreateControl(AnItem);
			if (result is TCustomMenuItem)
			{
				AddEdges(result as TCustomMenuItem);
			}
			if (!Expanded && result.ActionClient.Unused())
			{
				FExpandable = true;
				result.Visible = false;
			}
			return result;
		}
		
		/// <summary>
		/// The menu is hidden, and the cursor position is stored in the root menu before the base
		/// close runs.
		/// </summary>
		public override void CloseMenu()
		{
			Visible = false;
			if (RootMenu != null)
			{
				RootMenu.FMousePos = Elrevia.Vcl.Units.Controls.Mouse.CursorPos;
			}
			base.CloseMenu();
		}
		
		/// <summary>
		/// FExpanded is set first so that AddEdges below gives unused items their edges. Alignment
		/// stays disabled while items change. The finally block re-enables it, repositions against
		/// the parent control, forces a non-client repaint, and redraws the shadow at the new size.
		/// </summary>
		protected internal override void Expand(bool Full)
		{
			FExpanded = true;
			DisableAlign();
			try
			{
				if (FExpandBtn != null)
				{
					FExpandBtn.Visible = false;
				}
				HideShadow();
				base.Expand(Full);
				int Count = Items.Count;
				for (int i = 0; i < Count; i++)
				{
					if (Items[i].Visible && Items[i].Control is TCustomMenuItem)
					{
						AddEdges(Items[i].Control as TCustomMenuItem);
						Items[i].Control.CalcBounds();
					}
				}
			}
			finally
			{
				EnableAlign();
				if (FParentControl != null)
				{
					PositionPopup(TComponentHelper.get_Owner(FParentControl) as TCustomActionBar, FParentControl);
				}
				Elrevia.Vcl.Units.Windows.SendMessage(Handle, Elrevia.Vcl.Units.Messages.WM_NCPAINT, 1, 0);
				DisplayShadow();
			}
		}
		
		/// <summary>
		/// Shows the menu at X, Y as the root of its own menu tracking, parented to the application
		/// window. A menu with no items is ignored. If no item is visible, the menu is expanded
		/// first so the shown menu has items.
		/// </summary>
		public void Popup(int X, int Y)
		{
			if (ItemCount() != 0)
			{
				ParentWindow = Elrevia.Vcl.Units.Forms.Application.Handle;
				FRootMenu = this;
				if ((FindFirstVisibleItem() == null))
				{
					Expand(false);
				}
				SetBounds(X, Y, Width, Height);
				PersistentHotKeys = true;
				ColorMap = ColorMap;
				Visible = true;
				TrackMenu();
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TCustomMenuExpandBtn ExpandBtn
		{
			get { return FExpandBtn; }
			set { FExpandBtn = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool Shadow
		{
			get
			{
				bool result;
				result = FShadow;
				return result;
			}
			[param: In()]
			set
			{
				SetShadow(value);
			}
		}
		
		/// <summary>
		/// Forces the ActnMenus unit class to initialize before this type is used.
		/// </summary>
		static TCustomActionPopupMenu()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
		}
	}
	/// <summary>
	/// Window that shows a darkened copy of the screen along one side of a control, giving the look
	/// of a drop shadow.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ShadowWnd")]
	public class TShadowWindow : TCustomControl
	{
		internal TControl FControl;
		/// <summary>
		/// Screen pixels captured in SetBounds, darkened there, and painted by Paint.
		/// </summary>
		internal TBitmap FDesktop;
		internal TControlSide FSide;
		
		/// <summary>
		/// Moves the free notification from the old control to the new one, so Notification can
		/// clear FControl. It then hides the window and places a 4-pixel strip. The right strip
		/// starts 4 pixels down; the bottom strip starts 4 pixels right. A control 4 pixels or
		/// smaller on that side leaves the window hidden. Example: a control at (100,200) sized
		/// 150x300 gives a right strip (250,204,4,296) and a bottom strip (104,500,150,4).
		/// </summary>
		internal void SetControl([In()] TControl Value)
		{
			if (FControl != null)
			{
				FControl.RemoveFreeNotification(this);
			}
			FControl = Value;
			if (FControl != null)
			{
				FControl.FreeNotification(this);
				TPoint P;
				if (FControl.Parent != null)
				{
					P = FControl.ClientToScreen(FControl.ClientRect.TopLeft);
				}
				else
				{
					P = FControl.BoundsRect.TopLeft;
				}
				// Hiding first matters: SetBounds captures the desktop only while the window is
				// invisible, so the capture does not include this window.
				Hide();
				switch(FSide)
				{
					case TControlSide.csRight:
						if (Control.Height <= 4)
						{
							return;
						}
						SetBounds(P.X + Control.Width, P.Y + 4, 4, Control.Height - 4);
						break;
					case TControlSide.csBottom:
						if (Control.Width <= 4)
						{
							return;
						}
						SetBounds(P.X + 4, P.Y + Control.Height, Control.Width, 4);
						break;
				}
				Show();
			}
		}
		
		/// <summary>
		/// When a parent window is set, the child style is replaced by the popup style. The class
		/// style and the topmost extended style match the popup menu's.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (ParentWindow != 0)
			{
				Params.Style = (Params.Style & ~0x40000000u) | 0x80000000u;
			}
			Params.WindowClass.style = ((uint)(1 | 8 | 2048));
			Params.ExStyle = Params.ExStyle | 8;
		}
		
		/// <summary>
		/// The captured bitmap is the same size as the window, so it is drawn one to one.
		/// </summary>
		protected internal override void Paint()
		{
			base.Paint();
			Canvas.StretchDraw(Elrevia.Vcl.Units.Types.Rect(0, 0, Width, Height), FDesktop);
		}
		
		/// <summary>
		/// Erasing the background is suppressed because Paint covers the whole window.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(20)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			Message.Result = 0;
		}
		
		/// <summary>
		/// When the shadowed control is freed, the reference is cleared and the window is hidden.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == Elrevia.Vcl.TOperation.opRemove && object.Equals(AComponent, FControl))
			{
				FControl = null;
				Visible = false;
			}
		}
		
		/// <summary>
		/// Defaults to the right side, uses a device-dependent bitmap, and starts hidden, parented
		/// to the application window.
		/// </summary>
		public TShadowWindow(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Side = Elrevia.Vcl.TControlSide.csRight;
			FDesktop = new TBitmap();
			FDesktop.HandleType = Elrevia.Vcl.TBitmapHandleType.bmDDB;
			Hide();
			ParentWindow = Elrevia.Vcl.Units.Forms.Application.Handle;
		}
		
		/// <summary>
		/// Creates the window through the base constructor, then sets the side it shadows.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateShadow")]
		public TShadowWindow(System.ComponentModel.Component AOwner, Elrevia.Vcl.TControlSide ControlSide, [In()] ProgressKind Kind = default(ProgressKind)) : this(AOwner)
		{
			Side = ControlSide;
		}
		
		/// <summary>
		/// The bitmap is freed once, guarded by Disposed_.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				System.Object DesktopRef = FDesktop;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref DesktopRef);
				FDesktop = DesktopRef as TBitmap;
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// While the window is hidden, resizes the bitmap and copies the desktop area at the new
		/// Left and Top. It then darkens each pixel whose HLS luminance is at least 58.
		/// </summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
			if (!Visible)
			{
				FDesktop.Width = Width;
				FDesktop.Height = Height;
				uint DC;
				DC = Elrevia.Vcl.Units.Windows.GetDC(Elrevia.Vcl.Units.Windows.GetDesktopWindow());
				try
				{
					Elrevia.Vcl.Units.Windows.StretchBlt(FDesktop.Canvas.Handle, 0, 0, Width, Height, DC, Left, Top, Width, Height, Elrevia.Vcl.Units.Windows.SRCCOPY);
				}
				finally
				{
					Elrevia.Vcl.Units.Windows.ReleaseDC(Elrevia.Vcl.Units.Windows.GetDesktopWindow(), DC);
				}
				switch(Side)
				{
					case TControlSide.csRight:
						// Right strip: the fade is -58 + i*15, so column 0 next to the control
						// gets -58 and column 3 gets -13. Rows at the top (j <= Width) are
						// lightened further by (Width - j)*10, tapering the start; for example,
						// i=0, j=0 gives -18.
						for (int i = 0; i <= Width - 1; i++)
						{
							for (int j = 0; j <= Height - 1; j++)
							{
								if (GetPixelLightness(this, i, j) >= 58)
								{
									if (j <= Width)
									{
										FadePixel(this, i, j, i, (- 58 + i * 15 + (Width - j) * 10));
									}
									else if (j >= (Height))
									{
										FadePixel(this, i, j, i, (- 58 - (Width - i) * 15 - (Height - 8 - j) * 15));
									}
									else
									{
										FadePixel(this, i, j, i, (- 58 + i * 15));
									}
								}
							}
						}
						break;
					case TControlSide.csBottom:
						// Bottom strip: row i stops i pixels before the right end, cutting the
						// corner diagonally. Columns at the left end (j <= Height) taper like the
						// right strip's top rows.
						for (int i = 0; i <= Height - 1; i++)
						{
							for (int j = 0; j <= Width - 1 - i; j++)
							{
								if (GetPixelLightness(this, j, i) >= 58)
								{
									if (j <= Height)
									{
										FadePixel(this, j, i, i, (- 58 + i * 15 + (Height - j) * 10));
									}
									else if (j >= Width - Height)
									{
										FadePixel(this, j, i, i, (- 58 - (Height - i) * 15 - (Width - 8 - j) * 15));
									}
									else
									{
										FadePixel(this, j, i, i, (- 58 + i * 15));
									}
								}
							}
						}
						break;
				}
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TControl Control
		{
			get
			{
				TControl result;
				result = FControl;
				return result;
			}
			[param: In()]
			set
			{
				SetControl(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TControlSide Side
		{
			get
			{
				TControlSide result;
				result = FSide;
				return result;
			}
			set
			{
				FSide = value;
			}
		}
		
		static TShadowWindow()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShadowWnd).TypeHandle);
		}
		
		/// <summary>
		/// Returns the luminance of one captured pixel after conversion from RGB to HLS.
		/// </summary>
		static private int GetPixelLightness([In()] TShadowWindow Self, int X, int Y)
		{
			ushort Hue = 0;
			ushort Luminance = 0;
			ushort Saturation = 0;
			Elrevia.Vcl.Units.GraphUtil.ColorRGBToHLS((uint)(int)Self.FDesktop.Canvas.get_Pixels(X, Y), ref Hue, ref Luminance, ref Saturation);
			return Luminance;
		}
		
		/// <summary>
		/// Replaces one captured pixel with its color after its luminance is adjusted by FadeValue;
		/// the negative values used here darken it.
		/// </summary>
		static private void FadePixel([In()] TShadowWindow Self, int X, int Y, int Multiplier, int FadeValue)
		{
			Elrevia.Vcl.TColor C;
			C = Self.FDesktop.Canvas.get_Pixels(X, Y);
			Self.FDesktop.Canvas.set_Pixels(X, Y, Elrevia.Vcl.Units.GraphUtil.ColorAdjustLuma(C, FadeValue, Elrevia.Delphi.LongBool.False));
		}
	}
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMenus")]
	public partial class TCustomMenuExpandBtn : Elrevia.Vcl.TCustomUtilityButton
	{
		
		/// <summary>
		/// Casts the button's ActionBar to a menu bar.
		/// </summary>
		internal TCustomActionMenuBar GetMenu()
		{
			TCustomActionMenuBar result;
			result = (TCustomActionMenuBar)(object)ActionBar;
			return result;
		}
		
		/// <summary>
		/// Shrinks the painted area by 2 pixels on the left and right and 4 on the top and bottom,
		/// and shifts it down 1. Example: (0,0,20,16) becomes (2,5,18,13). On hover it fills with
		/// UnusedColor, otherwise with the map's Color.
		/// </summary>
		protected internal override void DrawBackground(ref TRect PaintRect)
		{
			Elrevia.Vcl.Units.Types.OffsetRect(ref PaintRect, 0, 1);
			Elrevia.Vcl.Units.Windows.InflateRect(ref PaintRect, -2, -4);
			if (MouseInControl)
			{
				Canvas.Brush.Color = Menu.ColorMap.UnusedColor;
			}
			else
			{
				Canvas.Brush.Color = Menu.ColorMap.Color;
			}
			base.DrawBackground(ref PaintRect);
		}
		
		/// <summary>
		/// Applies the same inset as DrawBackground, so the frame surrounds the filled area.
		/// </summary>
		protected internal override void DrawFrame(TRect ARect, bool Down)
		{
			Elrevia.Vcl.Units.Types.OffsetRect(ref ARect, 0, 1);
			Elrevia.Vcl.Units.Windows.InflateRect(ref ARect, -2, -4);
			base.DrawFrame(ARect, Down);
		}
		
		/// <summary>
		/// Rejects every drag over the button.
		/// </summary>
		protected internal override void DragOver(System.Object Source, int X, int Y, Elrevia.Vcl.TDragState State, ref bool Accept)
		{
			Accept = false;
		}
		
		protected internal TCustomActionMenuBar Menu
		{
			get
			{
				TCustomActionMenuBar result;
				result = GetMenu();
				return result;
			}
		}
		
		/// <summary>
		/// Sets the same arrow and hint properties as SetupExpandBtn, and hides the button on the
		/// design surface.
		/// </summary>
		public TCustomMenuExpandBtn(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Align = Elrevia.Vcl.TAlign.alCustom;
			AutoScroll = true;
			ArrowSize = 2;
			Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SExpand");
			ArrowType = Elrevia.Vcl.TArrowType.atArrows;
			Direction = Elrevia.Vcl.TScrollDirection.sdDown;
			ControlStyle = ControlStyle | Elrevia.Vcl.TControlStyle.csNoDesignVisible;
		}
	
		static TCustomMenuExpandBtn()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
		}
	}
}
