/*
 * Implements a main menu bar that docks at the top of its form, shows minimize, restore and close
 * buttons while an MDI child is maximized, and adds the open MDI children to a named window menu
 * while a menu is tracked. TrackMenu calls RefreshMDIMenu, which checks for a maximized child
 * through GetActiveMDIChild and builds FMDIActions and FMDISeparator under FWindowMenuItem.
 * TrackMenu's finally block frees both, so the child list lasts for one tracking session only.
 * SetupWindowMenu finds FWindowMenuItem by caption. The constructor hooks the application's main
 * window so MainWndHook can set Inactive, and Destroy removes that hook.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ActnMenus")]
	public class TCustomActionMainMenuBar:TCustomActionMenuBar
	{
		/// <summary>
		/// Created by RefreshMDIMenu and freed when TrackMenu ends, so it is null outside a
		/// tracking session.
		/// </summary>
		internal TActionList FMDIActions;
		/// <summary>
		/// Reentrancy guard for GetActiveMDIChild, reset in its finally block.
		/// </summary>
		internal bool FMDIActivate;
		internal bool FInActive;
		internal bool FShadows;
		internal String FWindowMenu;
		/// <summary>
		/// The three MDI buttons are created together in MDIChildMaximized and freed together in
		/// MDIChildRestored, so they are either all set or all null.
		/// </summary>
		internal TCustomMDIMenuButton FMinimizeBtn;
		internal TCustomMDIMenuButton FRestoreBtn;
		internal TCustomMDIMenuButton FCloseBtn;
		internal TActionClientItem FMDISeparator;
		/// <summary>
		/// Action client item whose caption equals FWindowMenu; Notification clears it when the
		/// matching button control is removed.
		/// </summary>
		protected internal TActionClientItem FWindowMenuItem;
		/// <summary>
		/// Linear scan of FMDIActions that returns the first action whose Form is AChild, or null.
		/// FMDIActions must be non-null, and each of its actions is cast to InternalWindowAction.
		/// </summary>
		private static InternalWindowAction FindMdiAction([In] TCustomActionMainMenuBar Self, TCustomForm AChild) 
		{
			InternalWindowAction Result = null;
			int Last = Self.FMDIActions.ActionCount - 1;
			for (int I = 0; I <= Last; I++)
			{
				if (Object.Equals(((InternalWindowAction)Self.FMDIActions.get_Actions(I)).Form, AChild))
				{
					Result = (InternalWindowAction)Self.FMDIActions.get_Actions(I);
					break;
				}
			}
			return Result;
		}
		/// <summary>
		/// Builds one hidden MDI button, sizes it from system metrics, places it by orientation and
		/// style, and wires its action. Example with Width 400, button width 16 and VertMargin 2,
		/// left-to-right: minimize at 349, restore at 365, close at 381, so close sits rightmost.
		/// Right-to-left mirrors this: close at 3, restore at 19, minimize at 35.
		/// </summary>
		private static TCustomMDIMenuButton CreateMdiButton([In] TCustomActionMainMenuBar Self, TMDIButtonStyle Style) 
		{
			TCustomMDIMenuButton Result = new TCustomMDIMenuButton(Self);
			// Kept invisible while it is positioned, then shown at the end.
			Result.Visible = false;
			Result.Parent = Self;
			Result.Top = Self.VertMargin + 1;
			Result.Width = Elrevia.Vcl.Units.Windows.GetSystemMetrics(54);
			Result.Height = Elrevia.Vcl.Units.Windows.GetSystemMetrics(55);
			Result.ButtonStyle = Style;
			Result.Action = new InternalWindowAction(Self);
			switch (Self.Orientation)
			{
				case TBarOrientation.boLeftToRight:
					Result.Anchors = (TAnchors)6;
					switch (Result.ButtonStyle)
					{
						case TMDIButtonStyle.mbMinimize:
							Result.Left = Self.Width - Result.Width * 3 - Self.VertMargin - 1;
							break;
						case TMDIButtonStyle.mbRestore:
							Result.Left = Self.Width - (Result.Width << 1) - Self.VertMargin - 1;
							break;
						case TMDIButtonStyle.mbClose:
							Result.Left = Self.Width - Result.Width - Self.VertMargin - 1;
							break;
					}
					break;
				case TBarOrientation.boRightToLeft:
					switch (Result.ButtonStyle)
					{
						case TMDIButtonStyle.mbMinimize:
							Result.Left = (Result.Width << 1) + Self.VertMargin + 1;
							break;
						case TMDIButtonStyle.mbRestore:
							Result.Left = Result.Width + Self.VertMargin + 1;
							break;
						case TMDIButtonStyle.mbClose:
							Result.Left = 0 + Self.VertMargin + 1;
							break;
					}
					break;
			}
			// Maps the button style to the window operation its action performs.
			InternalWindowAction TmpAction = (InternalWindowAction)Result.Action;
			switch (Result.ButtonStyle)
			{
				case TMDIButtonStyle.mbMinimize:
					TmpAction.MDIAction = MdiWindowAction.maMinimize;
					break;
				case TMDIButtonStyle.mbRestore:
					TmpAction.MDIAction = MdiWindowAction.maRestore;
					break;
				case TMDIButtonStyle.mbClose:
					TmpAction.MDIAction = MdiWindowAction.maClose;
					break;
			}
			Result.Visible = true;
			return Result;
		}
		/// <summary>
		/// Reads a system setting to initialize PersistentHotKeys; DoneMenuLoop reads the same
		/// setting again after each menu loop.
		/// </summary>
		public TCustomActionMainMenuBar(Component AOwner):base(AOwner)
		{
			ControlStyle |= (TControlStyle)(1 << 16);
			EdgeBorders = 0;
			EdgeInner = TEdgeStyle.esRaised;
			EdgeOuter = TEdgeStyle.esLowered;
			LongBool x = default(LongBool);
			Elrevia.Vcl.Units.Windows.SystemParametersInfo(4106, 0, ref x, 0);
			Align = TAlign.alTop;
			PersistentHotKeys = (int)x != 0;
			AllowHiding = false;
			HorzMargin = 1;
			Height = 29;
			TabStop = false;
			FShadows = true;
			// Lets MainWndHook see main-window messages; Destroy unhooks it.
			Elrevia.Vcl.Units.Forms.Application.HookMainWindow(MainWndHook);
		}
		[MessageMethod(45068)]
		public virtual void CMEnabledchanged(ref TMessage Message)
		{
			base.CMEnabledchanged(ref Message);
			// The bar shows as inactive whenever it is disabled.
			Inactive = !Enabled;
		}
		internal void SetInActive([In] bool Value) 
		{
			// Repaints only on a real change.
			if (FInActive != Value)
			{
				FInActive = Value;
				Invalidate();
			}
		}
		internal void SetWindowMenu([In] String Value) 
		{
			// Compares case-sensitively and resolves the item again only when the caption changes.
			if (Elrevia.Delphi.Units.System.CompareStr(FWindowMenu, Value) != 0)
			{
				FWindowMenu = Value;
				SetupWindowMenu();
			}
		}
		protected internal override void CreateControls()
		{
			base.CreateControls();
			// Resolving must wait until the base has built the controls, because SetupWindowMenu
			// searches them by caption.
			if (ActionClient != null)
			{
				if (!String.IsNullOrEmpty(FWindowMenu))
				{
					SetupWindowMenu();
				}
			}
		}
		protected internal override void CustomAlignPosition(TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo)
		{
			// Keeps menu items clear of the MDI buttons with a 2-pixel gap; with minimize at Left
			// 349, a left-to-right AlignRect.Right becomes 347.
			if (FMinimizeBtn != null && AlignRect.Right > FMinimizeBtn.Left)
			{
				switch (Orientation)
				{
					case TBarOrientation.boLeftToRight:
						AlignRect.Right = FMinimizeBtn.Left - 2;
						break;
					case TBarOrientation.boRightToLeft:
						AlignRect.Left = FMinimizeBtn.BoundsRect.Right + 2;
						break;
				}
			}
			base.CustomAlignPosition(Control, ref NewLeft, ref NewTop, ref NewWidth, ref NewHeight, ref AlignRect, AlignInfo);
		}
		protected internal override void DoneMenuLoop()
		{
			base.DoneMenuLoop();
			LongBool Info = default(LongBool);
			Elrevia.Vcl.Units.Windows.SystemParametersInfo(4106, 0, ref Info, 0);
			// Hot keys stay visible after the loop only if the system setting asks for it.
			if ((int)Info == 0)
			{
				PersistentHotKeys = false;
			}
		}
		protected internal void GetActiveMDIChild()
		{
			// The first maximized child gets the MDI buttons; if no child is maximized, the
			// buttons are freed.
			if ((!FMDIActivate) && FParentForm != null)
			{
				FMDIActivate = true;
				try
				{
					IMDIForm MDIForm = FParentForm;
					bool IsMaximized = false;
					int Last = MDIForm.MDIChildCount - 1;
					for (int I = 0; I <= Last; I++)
					{
						if (MDIForm.get_MDIChildren(I).WindowState == TWindowState.wsMaximized)
						{
							IsMaximized = true;
							MDIChildMaximized(MDIForm.get_MDIChildren(I));
							break;
						}
					}
					if (!IsMaximized)
					{
						MDIChildRestored();
					}
				}
				finally
				{
					FMDIActivate = false;
				}
			}
		}
		protected internal void MDIChildMaximized(TCustomForm ChildForm)
		{
			// Does nothing for a child whose tested ComponentState flag is set.
			if (((int)TComponentHelper.get_ComponentState(ChildForm) & 8) == 0)
			{
				// Buttons are created once; later calls only point their actions at the new child.
				if (FRestoreBtn == null)
				{
					FMinimizeBtn = CreateMdiButton(this, TMDIButtonStyle.mbMinimize);
					FRestoreBtn = CreateMdiButton(this, TMDIButtonStyle.mbRestore);
					FCloseBtn = CreateMdiButton(this, TMDIButtonStyle.mbClose);
				}
				((InternalWindowAction)FMinimizeBtn.Action).Form = ChildForm;
				((InternalWindowAction)FRestoreBtn.Action).Form = ChildForm;
				((InternalWindowAction)FCloseBtn.Action).Form = ChildForm;
				Invalidate();
			}
		}
		protected internal void MDIChildRestored()
		{
			// FreeAndNil works through an object local, and the as-cast copies the resulting null
			// back, so each field ends up null.
			object MinimizeBtn = FMinimizeBtn;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref MinimizeBtn);
			FMinimizeBtn = MinimizeBtn as TCustomMDIMenuButton;
			object RestoreBtn = FRestoreBtn;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RestoreBtn);
			FRestoreBtn = RestoreBtn as TCustomMDIMenuButton;
			object CloseBtn = FCloseBtn;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CloseBtn);
			FCloseBtn = CloseBtn as TCustomMDIMenuButton;
		}
		protected internal override TCustomActionPopupMenu NewPopup()
		{
			TCustomActionPopupMenu Result = base.NewPopup();
			// Popups take the current shadow setting; SetShadows frees the cached popup so the new
			// value reaches the next one.
			Result.Shadow = FShadows;
			return Result;
		}
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Removing the button captioned FWindowMenu resets the window menu, so FWindowMenuItem
			// does not point at a removed item.
			if (Operation == TOperation.opRemove && AComponent is TCustomButtonControl)
			{
				if (((TCustomButtonControl)AComponent).ActionClient != null && Elrevia.Delphi.Units.System.CompareStr(((TCustomButtonControl)AComponent).ActionClient.Caption, FWindowMenu) == 0)
				{
					FWindowMenu = "";
					FWindowMenuItem = null;
				}
			}
		}
		protected internal override void ProcessMouseMsg(ref tagMSG Msg)
		{
			base.ProcessMouseMsg(ref Msg);
			TCustomActionControl Item;
			switch (Msg.message)
			{
				// For these two mouse messages, a selected item owned by this bar is clicked, and
				// a press over no item closes the menu outside design mode.
				case 513:
				case 516:
					Item = GetMouseHoverItem(Msg);
					if (Item != null)
					{
						if (Object.Equals(TComponentHelper.get_Owner(Item), this) && Item.Selected)
						{
							Item.Click();
						}
					}
					else
					{
						if (!DesignMode)
						{
							CloseMenu();
						}
					}
					break;
			}
		}
		protected internal void RefreshMDIMenu()
		{
			// Runs only for a non-design MDI parent form with a resolved window menu whose tested
			// ComponentState flag is clear.
			if (((int)TComponentHelper.get_ComponentState(FParentForm) & 8) == 0 && ((IMDIForm)FParentForm).GetFormStyle() == TFormStyle.fsMDIForm && !DesignMode && FWindowMenuItem != null)
			{
				GetActiveMDIChild();
				if (FMDIActions == null)
				{
					FMDIActions = new TActionList(this);
					// The separator is added once, ahead of the child entries.
					FMDISeparator = FWindowMenuItem.Items.Add();
					FMDISeparator.Caption = "-";
				}
				InternalWindowAction Action;
				IMDIForm MDIForm = FParentForm;
				// With no children the separator is freed, so no lone divider is left.
				if (MDIForm.MDIChildCount == 0)
				{
					object Separator = FMDISeparator;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Separator);
					FMDISeparator = Separator as TActionClientItem;
				}
				int Last = MDIForm.MDIChildCount - 1;
				for (int I = 0; I <= Last; I++)
				{
					Action = FindMdiAction(this, MDIForm.get_MDIChildren(I));
					if (Action != null)
					{
						Action.Caption = MDIForm.get_MDIChildren(I).Caption;
					}
					else
					{
						Action = new InternalWindowAction(FMDIActions);
						Action.MDIAction = MdiWindowAction.maActivate;
						Action.ActionList = FMDIActions;
						// All child actions share one GroupIndex taken from the parent form, so
						// checking one unchecks the others in the group.
						Action.GroupIndex = FParentForm.GetHashCode();
						Action.Form = MDIForm.get_MDIChildren(I);
						Action.Caption = MDIForm.get_MDIChildren(I).Caption;
						Action.ClientItem = FWindowMenuItem.Items.Add();
						Action.FMenu = this;
						Action.ClientItem.Action = Action;
					}
					// The child at index 0 gets the check mark.
					if (I == 0)
					{
						Action.Checked = true;
					}
				}
			}
		}
		protected internal override void SetDesignMode([In] bool Value)
		{
			// Submenus are cleared only when design mode actually changes.
			if (DesignMode != Value)
			{
				ClearSubMenus();
			}
			base.SetDesignMode(Value);
		}
		protected internal void SetupWindowMenu()
		{
			if (ActionClient != null)
			{
				// If no item has the caption, FWindowMenuItem keeps its previous value.
				TCustomActionControl Item = FindItemCaption(FWindowMenu);
				if (Item != null)
				{
					FWindowMenuItem = Item.ActionClient;
				}
			}
		}
		[MessageMethod(45093)]
		public virtual void CMWininichange(ref TWMWinIniChange Message)
		{
			base.CMWinINIChange(ref Message);
			RequestAlign();
			// The font follows the screen menu font after a settings change.
			Font.Assign(Elrevia.Vcl.Units.Forms.Screen.MenuFont);
		}
		[MessageMethod(256)]
		public virtual void WMKeyDown(ref TWMKey Message)
		{
			// Horizontal bars: 39 and 37 move the selection, with the direction reversed for
			// right-to-left. 38 and 40 open the selected item's popup, select its first item and
			// clear CharCode, skipping the base handler. Vertical bars: 37 selects and 39
			// activates a selected item that has children.
			TCustomActionBar Popup;
			switch (Orientation)
			{
				case TBarOrientation.boLeftToRight:
				case TBarOrientation.boRightToLeft:
					switch (Message.CharCode)
					{
						case 39:
							Select(Orientation == TBarOrientation.boLeftToRight);
							break;
						case 37:
							Select(Orientation != TBarOrientation.boLeftToRight);
							break;
						case 38:
						case 40:
							if (Selected == null)
							{
								break;
							}
							// In design mode an empty item gets a new child only when shift-state
							// flag 4 is set; otherwise the key is dropped without calling the base
							// handler.
							if (DesignMode && !Selected.HasItems)
							{
								if (((int)Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState() & 4) == 0)
								{
									return;
								}
								Selected.Items.Add();
								Elrevia.Vcl.Units.ActnMan.NotifyDesigner(this);
							}
							if (!(Selected.HasItems))
							{
								break;
							}
							Popup = CreatePopup(this, Selected.Control);
							Popup.FindFirst().Control.Selected = true;
							Message.CharCode = 0;
							return;
					}
					break;
				case TBarOrientation.boTopToBottom:
				case TBarOrientation.boBottomToTop:
					switch (Message.CharCode)
					{
						case 37:
							Select(true);
							break;
						case 39:
							if (Selected != null && Selected.HasItems)
							{
								Selected.Control.Keyed();
							}
							break;
					}
					break;
			}
			base.WMKeyDown(ref Message);
		}
		[MessageMethod(132)]
		public virtual void WMNCHitTest(ref TWMPosition Message)
		{
			base.WMNCHitTest(ref Message);
			if (DesignMode)
			{
				Message.Result = 1;
			}
		}
		[MessageMethod(274)]
		public virtual void WMSysCommand(ref TWMSysCommand Message)
		{
			// Handles this system command only when no menu loop, capture or excluded key (32, 45)
			// is involved.
			if ((!InMenuLoop)&& Enabled && Showing&& ((uint)Message.CmdType & 0xfff0) == 0xf100 && Message.Key != 32 && Message.Key != 45 && Elrevia.Vcl.Units.Windows.GetCapture() == 0)
			{
				TActionClientItem Item;
				if (Message.Key != 0)
				{
					Item = FindAccelItem(Message.Key);
					if (Item != null)
					{
						Item.Control.Keyed();
						Message.Result = 1;
						return;
					}
				}
				else
				{
					// A keyless command selects the first visible item and shows hot keys, unless
					// the key handlers flagged a cancel.
					if (FCancelMenu == false)
					{
						Item = FindFirstVisibleItem();
						PersistentHotKeys = true;
						if (Item != null)
						{
							Item.Control.Selected = true;
						}
					}
				}
				if (FCancelMenu == false)
				{
					// The message is posted only when not cancelled; FCancelMenu is then reset for
					// the next command.
					Elrevia.Vcl.Units.Windows.PostMessage(Handle, 0xB010, 0, 0);
				}
				FCancelMenu = false;
				Message.Result = 1;
			}
		}
		[MessageMethod(260)]
		public virtual void WMSysKeyDown(ref TWMKey Message)
		{
			// FCancelMenu is true only when the last system key event had char code 18.
			FCancelMenu = Message.CharCode == 18;
			base.WMSysKeyDown(ref Message);
		}
		[MessageMethod(261)]
		public virtual void WMSysKeyUp(ref TWMKey Message)
		{
			FCancelMenu = Message.CharCode == 18;
			base.WMSysKeyUp(ref Message);
		}
		protected internal bool MainWndHook(ref TMessage Message)
		{
			bool Result;
			int Msg = Message.Msg;
			// The unsigned subtraction matches only 45056 and 45057; 45057 sets Inactive to true
			// and 45056 sets it to false.
			if ((uint)(Msg - 45056) <= 1)
			{
				if ((InMenuLoop))
				{
					CloseMenu();
				}
				// Skipped while a designable bar has an active designer.
				if (((Designable))==false || Elrevia.Vcl.Units.ActnMan.ActionBarDesigner == null)
				{
					Inactive = Message.Msg == 45057;
				}
			}
			// Always returns false.
			Result = false;
			return Result;
		}
		public override void Destroy()
		{
			// Disposed_ stops a second call from unhooking and destroying again.
			if (!Disposed_)
			{
           		Elrevia.Vcl.Units.Forms.Application.UnhookMainWindow(MainWndHook);
           		base.Destroy();
             	Disposed_ = true;
        	}
		}
		public override TCustomActionControl CreateControl(TActionClientItem AnItem)
		{
			TCustomActionControl Result = base.CreateControl(AnItem);
			TCustomActionControl Control;
			// Throws an invalid-cast error unless the created control is of the class
			// GetControlClass gives for the item.
			Type ControlType = GetControlClass(AnItem).InstanceType();
			if (ControlType.IsInstanceOfType(Result) == false)
			{
				throw Elrevia.Delphi.Units.System.CreateInvalidCast(Result, ControlType);
			}
			Control = Result;
			Control.Spacing = 2;
			return Result;
		}
		public override bool CanFocus()
		{
			// The bar never takes focus.
			bool Result = false;
			return Result;
		}
		public override void CloseMenu()
		{
			// Submenus are cleared before the base closes the menu.
			ClearSubMenus();
			base.CloseMenu();
		}
		public override bool DesignWndProc(ref TMessage Message)
		{
			bool Result = base.DesignWndProc(ref Message);
			if (Result == false && Message.Msg == 256)
			{
				// In design, key 27 and the range 37 to 40 (by the unsigned check) are marked
				// handled; 27 during a menu loop also closes it and selects this bar in the
				// designer.
				if (Message.WParam == 27 || (uint)(Message.WParam - 37) <= 3)
				{
					if (Message.WParam == 27 && (InMenuLoop))
					{
						CloseMenu();
						if (Designable)
						{
							Elrevia.Vcl.Units.ActnMan.ActionBarDesigner.SetSelection(this);
						}
					}
					Result = true;
				}
			}
			return Result;
		}
		public override void TrackMenu()
		{
			// The MDI list exists only for the base TrackMenu call; the finally block frees it
			// even if tracking throws.
			RefreshMDIMenu();
			try
			{
				base.TrackMenu();
			}
			finally
			{
				object Actions = FMDIActions;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Actions);
				FMDIActions = Actions as TActionList;
				object Separator = FMDISeparator;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Separator);
				FMDISeparator = Separator as TActionClientItem;
			}
		}
		[Browsable(false)]
		public bool Inactive
		{
			get
			{
				return FInActive;
			}
			[param: In]
			set
			{
				SetInActive(value);
			}
		}
		[Browsable(false)]
		public bool PersistentHotKeys
		{
			get
			{
				return base.PersistentHotKeys;
			}
			[param: In]
			set
			{
				base.PersistentHotKeys = value;
			}
		}
		[Browsable(false)]
		public bool Shadows
		{
			get
			{
				return FShadows;
			}
			[param: In]
			set
			{
				SetShadows(value);
			}
		}
		[Browsable(false)]
		public String WindowMenu
		{
			get
			{
				return FWindowMenu;
			}
			[param: In]
			set
			{
				SetWindowMenu(value);
			}
		}
		static TCustomActionMainMenuBar()
		{
			// Runs the ActnMenus unit's class constructor before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
		}
		internal void SetShadows([In] bool Value) 
		{
			// Freeing the cached popup makes NewPopup build one with the new shadow setting.
			if (FShadows != Value)
			{
				FShadows = Value;
				object CachedMenu = FCachedMenu;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CachedMenu);
				FCachedMenu = CachedMenu as TCustomActionPopupMenu;
			}
		}
	}
}
