/*
 * Runs a self-contained modal message loop for a menu bar and the popup menus that open beneath
 * it. TrackMenu makes the bar its own root and calls ProcessMenuLoop. InitMenuLoop first creates
 * two timers and a popup stack whose bottom entry is the root, and the loop then pumps messages
 * until FInMenuLoop is cleared. DoneMenuLoop frees the timers and the stack again. Item controls
 * post messages whose lParam carries a GCHandle to the control, and the loop routes them to
 * DoItemSelected, DoItemClicked or DoItemKeyed. Those either open a submenu through CreatePopup
 * and NewPopup or end the loop with a chosen item, which TrackMenu then executes. Popups share the
 * root's stack, delay item, timers and mouse control through RootMenu, so most state changes are
 * made on the root rather than on the popup that saw the input.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using System.Runtime;
namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomActionMenuBar : TCustomActionDockBar
    {
        /// <summary>
        /// Read through a popup's FParentMenu by both animation helpers to decide whether showing
        /// that popup animates. It is cleared by CloseMenu on a child and after a click opens a
        /// submenu, and set back to true by DoneMenuLoop and the constructor.
        /// </summary>
        internal bool FAnimatePopups;
        internal TAnimationStyle FAnimationStyle;
        /// <summary>
        /// Set only when a bare Alt key press ends the menu loop in ProcessMenuLoop.
        /// </summary>
        internal bool FCancelMenu;
        /// <summary>
        /// Held on the root: the menu item whose submenu DoMenuDelay opens when FPopupTimer fires.
        /// CreatePopup and CloseMenu clear it, so a stale item never opens a submenu after the menu
        /// has moved on.
        /// </summary>
        internal TCustomActionControl FDelayItem;
        /// <summary>
        /// Consulted for design-time Escape handling and by IsDesignMsg; a non-null value makes
        /// IsDesignMsg pass most messages straight to normal dispatch.
        /// </summary>
        internal TCustomActionControl FDragItem;
        internal bool FExpandable;
        internal bool FExpanded;
        /// <summary>
        /// Condition of the do-while in ProcessMenuLoop, so clearing it on the root ends the loop.
        /// On a popup, a cleared flag makes CleanupStack close that popup once it is on top of the
        /// stack.
        /// </summary>
        internal bool FInMenuLoop;
        /// <summary>
        /// True only while DoItemKeyed runs; Animate checks it on the root so popups opened from
        /// the keyboard appear without animation.
        /// </summary>
        internal bool FItemKeyed;
        /// <summary>
        /// Control last found under the cursor by DoMouseIdle. SetMouseControl registers a free
        /// notification for it, so Notification can drop the reference when the control is
        /// destroyed.
        /// </summary>
        internal TControl FMouseControl;
        /// <summary>
        /// Cursor position at the last enter/leave switch; DoMouseIdle only changes MouseControl
        /// after the cursor has actually moved away from it.
        /// </summary>
        internal TPoint FMousePos;
        internal TCustomForm FParentForm;
        internal TCustomActionMenuBar FParentMenu;
        internal TCustomActionControl FParentControl;
        /// <summary>
        /// Meaningful on the root menu only. The root is pushed first in InitMenuLoop, so index 0
        /// is always the root and Peek returns the innermost open popup. DoneMenuLoop frees it and
        /// sets it back to null.
        /// </summary>
        internal TMenuStack FPopupStack;
        internal TMenuPopupEvent FOnPopup;
        /// <summary>
        /// Interval of FExpandTimer in milliseconds; the constructor sets 4000.
        /// </summary>
        internal int FExpandDelay;
        /// <summary>
        /// Set to this by TrackMenu and copied into each popup by CreatePopup, so every level of
        /// one menu session reaches the same shared state.
        /// </summary>
        internal TCustomActionMenuBar FRootMenu;
        internal bool FDefaultFont;
        /// <summary>
        /// Duration in milliseconds passed to AnimateWindow. SetAnimateDuration keeps it at 1 or
        /// more, and the constructor sets 150.
        /// </summary>
        internal int FAnimateDuration;
        internal TNotifyEvent FOnEnterMenuLoop;
        internal TExitMenuEvent FOnExitMenuLoop;
        /// <summary>
        /// When true the bar follows Screen.MenuFont. CMFontchanged recomputes it by comparing the
        /// current font with the menu font.
        /// </summary>
        internal bool FUseSystemFont;
        /// <summary>
        /// Controls whether InitMenuLoop focuses the parent form and whether MouseActivate lets a
        /// click activate the window.
        /// </summary>
        internal bool FAutoFocus;
        protected internal TActionClientItem FSelectedItem;
        /// <summary>
        /// NewPopup reuses the cached popup of the menu on top of the stack instead of creating
        /// one. DoneMenuLoop, RecreateControls and Destroy free it.
        /// </summary>
        protected internal TCustomActionPopupMenu FCachedMenu;
        /// <summary>
        /// Back-link set by SetParentMenu on the parent and cleared by the child's Destroy.
        /// </summary>
        protected internal TCustomActionMenuBar FChildMenu;
        /// <summary>
        /// Created in InitMenuLoop with the FExpandDelay interval and owned by the root.
        /// CreatePopup and DoItemSelected enable it only while the top popup can still be expanded.
        /// </summary>
        protected internal TTimer FExpandTimer;
        /// <summary>
        /// Fires DoMenuDelay after the system menu show delay; DoItemSelected restarts it on the
        /// root each time an item becomes selected.
        /// </summary>
        protected internal TTimer FPopupTimer;

        /// <summary>
        /// Keyboard handler used while the menu loop runs; ProcessMenuLoop dispatches key messages
        /// to the top popup, so this runs on the innermost open menu. It handles accelerators,
        /// navigation, Enter, Escape and design-time deletion, and does nothing outside the loop.
        /// </summary>
        [MessageMethod(Messages.WM_KEYDOWN)]
        public virtual void WMKeyDown(ref TWMKey Message)
        {
            TActionClientItem LItem;
            int LIndex;
            GCHandle LHandle;
            
            base.WMKeyDown(ref Message);
            if ( FInMenuLoop )
            {
                // A digit or letter key looks up the accelerator in the innermost open popup, not
                // necessarily this bar. With no Ctrl held, pressing F keys the item whose
                // accelerator is F, as if it had been activated from the keyboard.
                if ( ( RootMenu != null ) &&  (char) Message.CharCode >= '0' && (( (char) Message.CharCode <= '9' ) || ( (char) Message.CharCode >= 'A' && (char) Message.CharCode <= 'Z' )))
                {
                    if ( ( Forms.KeyboardStateToShiftState() & TShiftState.ssCtrl ) == 0 )
                    {
                        LItem = RootMenu.PopupStack.Peek().FindAccelItem(Message.CharCode);
                        if ( LItem != null )
                        {
                            LItem.Control.Keyed();
                        }
                    }
                }
                // The first group of keys is accepted and deliberately given no action, so none of
                // them falls into the handling below.
                switch ( Message.CharCode )
                {
                    case Windows.VK_CONVERT:
                    case Windows.VK_NONCONVERT:
                    case Windows.VK_ACCEPT:
                    case Windows.VK_MODECHANGE:
                    case Windows.VK_SPACE:
                    case Windows.VK_PRIOR:
                    case Windows.VK_NEXT:
                    case Windows.VK_LEFT:
                    case Windows.VK_RIGHT:
                    case Windows.VK_SELECT:
                    case Windows.VK_PRINT:
                    case Windows.VK_EXECUTE:
                    case Windows.VK_SNAPSHOT:
                    case Windows.VK_INSERT:
                    {
                    }
                    break;
                    case Windows.VK_UP:
                    {
                        // Up and Down move through selectable items via Select, which also covers
                        // the design-time Ctrl reordering and handing selection back to a parent
                        // menu.
                        Select(false);
                    }
                    break;
                    case Windows.VK_DOWN:
                    {
                        Select(true);
                    }
                    break;
                    case Windows.VK_HOME:
                    {
                        SelectItem(FindFirstVisibleItem().Control);
                    }
                    break;
                    case Windows.VK_END:
                    {
                        SelectItem(FindLastVisibleItem().Control);
                    }
                    break;
                    case Windows.VK_RETURN:
                    {
                        // Enter keys the current selection. That posts the keyed-item message,
                        // which the loop turns into DoItemKeyed and so either opens a submenu or
                        // ends the loop.
                        if ( Selected != null )
                        {
                            Selected.Control.Keyed();
                        }
                    }
                    break;
                    case Windows.VK_ESCAPE:
                    {
                        // Escape first ends a design-time drag without dropping, then cancels any
                        // other drag. Only when neither is active does it close a level, and
                        // CloseMenu pops just the top popup, so repeated Escape unwinds one
                        // submenu at a time.
                        if ( ( DesignMode ) && ( FDragItem != null ) )
                        {
                            Elrevia.Vcl.Units.Controls.DragDone(false);
                        }
                        else if ( Elrevia.Vcl.Units.Controls.Mouse.IsDragging )
                        {
                            Elrevia.Vcl.Units.Controls.CancelDrag();
                        }
                        else
                        {
                            CloseMenu();
                        }
                    }
                    break;
                    case Windows.VK_DELETE:
                    {
                        // Design-time deletion of the selected item. It throws when the item
                        // disallows deletion, and asks for confirmation when the item has
                        // sub-items, returning without change on Cancel.
                        if ( ( DesignMode ) && ( Selected != null ) )
                        {
                            LItem = Selected;
                            if ( ( LItem.ChangesAllowed & TChangesAllowedSet.caDelete ) == 0 )
                            {
                                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Consts), "Elrevia.Vcl.Consts:SDeleteNotAllowed"));
                            }
                            if ( LItem.HasItems )
                            {
                                if ( Dialogs.MessageDlg(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Consts), "Elrevia.Vcl.Consts:SDeleteItemWithSubItems"), new object[]{LItem.Caption}), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel, 0) != Elrevia.Vcl.Units.Controls.mrOk )
                                {
                                    return ;
                                }
                            }
                            // The index is captured before LItem is reused for the neighbour that
                            // will take over the selection. Deleting the last of five items (index
                            // 4) selects the previous one; any other index selects the next one.
                            LIndex = LItem.Index;
                            if ( LIndex == ItemCount() - 1 )
                            {
                                LItem = FindPrevious(LItem, false);
                            }
                            else
                            {
                                LItem = FindNext(LItem, false);
                            }
                            ActionClient.Items.Delete(LIndex);
                            if ( LItem != null )
                            {
                                LItem.Control.Selected = true;
                            }
                            else
                            {
                                // With no neighbour left, a weak handle to the parent control is
                                // posted to the root with wParam 1. ProcessMenuLoop hands that
                                // message to DoItemSelected and frees the handle because wParam is
                                // nonzero, and the weak handle does not keep the control alive
                                // meanwhile.
                                LHandle = GCHandle.Alloc(ParentControl, GCHandleType.Weak);
                                Windows.PostMessage(RootMenu.Handle, Elrevia.Vcl.Units.Controls.CM_BASE + 0x0402, 1, GCHandle.ToIntPtr(LHandle).ToInt32());
                            }
                            // The designer is told about the structural change after the deletion
                            // and after the new selection is made.
                            ActnMan.NotifyDesigner(this);
                        }
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Entering the menu loop by message simply starts TrackMenu on this bar, making it the
        /// root of a new session.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Controls.CM_BASE + 0x0410)]
        public virtual void CMEnterMenuLoop(ref TMessage Message)
        {
            TrackMenu();
        }
        
        [MessageMethod(Elrevia.Vcl.Units.Controls.CM_FONTCHANGED)]
        public virtual void CMFontchanged(ref TMessage Message)
        {
            // FUseSystemFont is recomputed after the inherited handling, so a font that still
            // equals Screen.MenuFont keeps tracking the system font while any difference turns
            // tracking off. AdjustSize then refits the bar to the new font.
            base.CMFontChanged(ref Message);
            FUseSystemFont = IsFontEqualToMenuFont(this);
            AdjustSize();
        }

        /// <summary>
        /// Receives the item-clicked message when it reaches this window directly. Inside the loop
        /// the message has already been handled by ProcessMenuLoop, so only the GCHandle in lParam
        /// is released (when wParam is nonzero) and lParam is zeroed so it cannot be freed twice.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Controls.CM_BASE + 0x0403)]
        public virtual void CMItemClicked(ref TCMItemMsg Message)
        {
            GCHandle LHandle;
            if ( FInMenuLoop )
            {
                if ( Message.OriginalMessage.WParam != 0 && Message.OriginalMessage.LParam != 0 )
                {
                    LHandle = GCHandle.FromIntPtr((IntPtr) Message.OriginalMessage.LParam);
                    if ( LHandle.IsAllocated )
                    {
                        LHandle.Free();
                    }
                    Message.OriginalMessage.LParam = 0;
                }
            }
            else
            {
                // Outside the loop the same message is re-posted to this window before the loop
                // starts. ProcessMenuLoop then picks it up with PeekMessage and treats it as the
                // first click of the session.
                Windows.PostMessage(Handle, (uint)Message.Msg, Message.OriginalMessage.WParam, Message.OriginalMessage.LParam);
                TrackMenu();
            }
        }
        
        [MessageMethod(Messages.WM_MOUSEACTIVATE)]
        public virtual void WMMouseActivate(ref TWMMouseActivate Message)
        {
            base.WMMouseActivate(ref Message);
            // During the loop a mouse click must not activate the menu window, so the form that
            // had the focus keeps it.
            if ( FInMenuLoop )
            {
                Message.Result = Windows.MA_NOACTIVATE;
            }
        }
        
        /// <summary>
        /// Links a popup to its parent in both directions and copies the parent's hot-key display,
        /// control-class handler and animation style. Assigning the same parent again changes
        /// nothing, and a null parent only clears the link.
        /// </summary>
        internal void SetParentMenu([In()]TCustomActionMenuBar Value)
        {
            if ( !TObjectHelper.Equals(FParentMenu, Value) )
            {
                FParentMenu = Value;
                if ( FParentMenu != null )
                {
                    FParentMenu.FChildMenu = this;
                    PersistentHotKeys = FParentMenu.PersistentHotKeys;
                    if ( FParentMenu.get_OnGetControlClass() != null )
                    {
                        set_OnGetControlClass(FParentMenu.get_OnGetControlClass());
                    }
                    FAnimationStyle = FParentMenu.AnimationStyle;
                }
            }
        }

        /// <summary>
        /// Keyboard counterpart of CMItemClicked with identical handle release and re-post logic.
        /// The message is routed to DoItemKeyed instead of DoItemClicked once the loop runs.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Controls.CM_BASE + 0x0404)]
        public virtual void CMItemKeyed(ref TCMItemMsg Message)
        {
            GCHandle LHandle;
            if ( FInMenuLoop )
            {
                if ( Message.OriginalMessage.WParam != 0 && Message.OriginalMessage.LParam != 0 )
                {
                    LHandle = GCHandle.FromIntPtr((IntPtr) Message.OriginalMessage.LParam);
                    if ( LHandle.IsAllocated )
                    {
                        LHandle.Free();
                    }
                    Message.OriginalMessage.LParam = 0;
                }
            }
            else
            {
                Windows.PostMessage(Handle, (uint)Message.Msg, Message.OriginalMessage.WParam, Message.OriginalMessage.LParam);
                TrackMenu();
            }
        }
        
        internal void SetAnimateDuration([In()]int Value)
        {
            // Zero and negative durations are clamped to 1, so 0 or -50 become 1 ms, while 200
            // stays 200.
            if ( Value <= 0 )
            {
                FAnimateDuration = 1;
            }
            else
            {
                FAnimateDuration = Value;
            }
        }
        
        /// <summary>
        /// Called from Idle when the application's idle handler leaves Done true. It sends the
        /// message to every form that already has a window handle and is visible and enabled;
        /// checking HandleAllocated first avoids creating handles just for this.
        /// </summary>
        internal void DoActionIdle()
        {
            TCustomForm LForm;
            int LI;
            for ( LI = 0 ; LI <= Forms.Screen.CustomFormCount - 1 ; LI++ )
            {
                LForm = Forms.Screen.get_CustomForms(LI);
                if ( LForm.HandleAllocated() && ( ( Windows.IsWindowVisible(LForm.Handle) != (LongBool) 0 ) && ( Windows.IsWindowEnabled(LForm.Handle) != (LongBool) 0 ) ) )
                {
                    LForm.Perform(Elrevia.Vcl.Units.Controls.CM_BASE + 69, 0, 0);
                }
            }
        }
        
        /// <summary>
        /// Moves the free notification from the old control to the new one, so that only the
        /// current MouseControl can clear itself through Notification.
        /// </summary>
        internal void SetMouseControl([In()]TControl Value)
        {
            if ( !TObjectHelper.Equals(Value, MouseControl) )
            {
                if ( FMouseControl != null )
                {
                    FMouseControl.RemoveFreeNotification(this);
                }
                FMouseControl = Value;
                if ( FMouseControl != null )
                {
                    FMouseControl.FreeNotification(this);
                }
            }
        }
        
        /// <summary>
        /// Turning tracking on copies the screen menu font at once; turning it off keeps whatever
        /// font is current.
        /// </summary>
        internal void SetUseSystemFont([In()]bool Value)
        {
            if ( FUseSystemFont != Value )
            {
                FUseSystemFont = Value;
                if ( Value )
                {
                    Font.Assign(Forms.Screen.MenuFont);
                }
            }
        }
        
        /// <summary>
        /// Plays the show or hide animation for a popup. It is skipped in design mode and while the
        /// root is handling a keyed item, so keyboard navigation opens submenus immediately.
        /// </summary>
        protected internal void Animate([DefaultParameterValue(true)]bool Show)
        {
            FoldAnimationState LAnimData = new FoldAnimationState();
            LAnimData.Show = Show;
            if ( !DesignMode && ( !RootMenu.FItemKeyed ) )
            {
                switch ( FAnimationStyle )
                {
                    case TAnimationStyle.asDefault:
                    {
                        AnimateMenuDefault(ref LAnimData, this);
                    }
                    break;
                    case TAnimationStyle.asUnFold:
                    {
                        AnimateMenuWithStyle(ref LAnimData, this, AnimationStyles.UnfoldAnimationStyle);
                    }
                    break;
                    case TAnimationStyle.asSlide:
                    {
                        // A slide shortens the duration by 100 ms only while it runs: at 150 ms it
                        // animates for 50 ms and the field is restored to 150 afterwards.
                        // Durations of 100 ms or less are used unchanged.
                        if ( FAnimateDuration > 100 )
                        {
                            FAnimateDuration -= 100;
                            AnimateMenuWithStyle(ref LAnimData, this, AnimationStyles.SlideAnimationStyle);
                            FAnimateDuration += 100;
                        }
                        else
                        {
                            AnimateMenuWithStyle(ref LAnimData, this, AnimationStyles.SlideAnimationStyle);
                        }
                    }
                    break;
                    case TAnimationStyle.asFade:
                    {
                        AnimateMenuWithStyle(ref LAnimData, this, AnimationStyles.FadeAnimationStyle);
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Runs whenever the loop finds the queue empty. It updates mouse enter/leave state and the
        /// hint for the selected action, runs the application's idle handler and action updates,
        /// and finally blocks in WaitMessage unless more work is pending.
        /// </summary>
        protected internal void Idle([In()]tagMSG Msg)
        {
            DoMouseIdle();
            // The hint is cancelled when the cursor is over no control. It is then replaced by the
            // selected action's long hint, or cancelled again when nothing with an action is
            // selected.
            if ( Forms.Application.ShowHint && ( MouseControl == null ) )
            {
                Forms.Application.CancelHint();
            }
            if ( ( Selected != null ) && ( Selected.Action != null ) )
            {
                Forms.Application.Hint = Elrevia.Vcl.Units.Controls.GetLongHint(( Selected.Action as TCustomAction ).Hint);
            }
            else
            {
                Forms.Application.CancelHint();
            }
            // Done starts true, so without an idle handler action updates always run and the loop
            // then waits for the next message.
            bool LDone = true;
            try
            {
                if ( Forms.Application.OnIdle != null )
                {
                    Forms.Application.OnIdle(this, ref LDone);
                }
                if ( LDone )
                {
                    DoActionIdle();
                }
            }
            catch ( Exception LE )
            {
                // A RuntimeWrappedException is unwrapped so HandleException sees the object that
                // was actually thrown. CurrentException is set only for the duration of that call.
                object LExceptObject = ( LE is RuntimeWrappedException ) ? ( LE as RuntimeWrappedException ).WrappedException : LE;
                Elrevia.Delphi.Units.System.CurrentException = LExceptObject;
                Forms.Application.HandleException(this);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            // Pending synchronize work on the main thread counts as not done, which skips
            // WaitMessage so the loop polls again instead of blocking.
            if ( Object.Equals(Thread.CurrentThread, Elrevia.Delphi.Units.System.MainThread()) && Elrevia.Vcl.Units.Classes.CheckSynchronize(0) )
            {
                LDone = false;
            }
            if ( LDone )
            {
                Windows.WaitMessage();
            }
        }
        
        /// <summary>
        /// Closes every popup above the root by calling CloseMenu on the top entry Count-1 times. A
        /// stack of root plus two popups gets two calls, each popping one level, and the root stays
        /// open.
        /// </summary>
        protected internal void ClearSubMenus()
        {
            int I;
            if ( FInMenuLoop && ( FPopupStack != null ) )
            {
                I = FPopupStack.Count() - 1;
                while ( I > 0 )
                {
                    FPopupStack.Peek().CloseMenu();
                    I--;
                }
            }
        }
        
        /// <summary>
        /// Runs after each message handled by ProcessMenuLoop. A popup on top of the stack whose
        /// loop flag has been cleared, for example by Select, is closed here.
        /// </summary>
        protected internal void CleanupStack()
        {
            if ( !FPopupStack.Peek().FInMenuLoop )
            {
                FPopupStack.Peek().CloseMenu();
            }
        }
        
        /// <summary>
        /// Opens the submenu of Item under AOwner and returns it, or returns null when a
        /// precondition fails. The loop must be running, both arguments must be given, the stack
        /// must be non-empty, Item must not already own the top popup (so the open submenu is not
        /// reopened), and the item must have visible children.
        /// </summary>
        protected internal virtual TCustomActionPopupMenu CreatePopup(TCustomActionMenuBar AOwner, TCustomActionControl Item)
        {
            TCustomActionPopupMenu Result = default(TCustomActionPopupMenu);
            Result = null;
            if ( ( InMenuLoop && ( AOwner != null ) ) && ( ( Item != null ) && ( ( FPopupStack.Count() != 0 ) && ( !Object.Equals(FPopupStack.Peek().ParentControl, Item) && ( ( Item.ActionClient != null ) && ( Item.ActionClient.Items.VisibleCount() != 0 ) ) ) ) ) )
            {
                // OnPopup fires before the popup is built, and clearing the delay item stops the
                // popup timer from opening the same submenu a second time.
                DoPopup(Item);
                FDelayItem = null;
                Result = NewPopup();
                // Alignment stays suspended while the popup is configured, so the items are laid
                // out once after ActionClient and Expanded are set. The finally block re-enables
                // it even if a setter throws.
                Result.DisableAlign();
                try
                {
                    Result.ColorMap = ColorMap;
                    Result.Color = Result.ColorMap.MenuColor;
                    Result.RootMenu = RootMenu;
                    Result.Designable = Designable;
                    Item.ActionClient.ChildActionBar = Result;
                    Result.Font.Assign(Font);
                    Result.ParentMenu = AOwner;
                    Result.FInMenuLoop = true;
                    Result.ParentControl = Item;
                    // The item's Visible flag is saved before ActionClient is assigned and written
                    // back afterwards, so the item's visibility ends as it was before the popup
                    // was bound.
                    bool LVisible = Item.ActionClient.Visible;
                    Result.ActionClient = Item.ActionClient;
                    Item.ActionClient.Visible = LVisible;
                    // The popup starts collapsed only when the owner is not expanded, not in
                    // design mode, the popup has a visible item and the children hide unused
                    // entries. An unexpanded runtime menu with HideUnused set therefore opens
                    // collapsed, and any other combination opens expanded.
                    Result.Expanded =  !( !Expanded && ( !DesignMode && ( ( Result.FindFirstVisibleItem() != null ) && Item.ActionClient.Items.HideUnused ) ) );
                    if ( Result.Expanded )
                    {
                        Result.Expand(false);
                    }
                    // The popup becomes a top-level window owned by the application window rather
                    // than a child of a form.
                    Result.ParentWindow = Forms.Application.Handle;
                    Result.DesignMode = AOwner.DesignMode;
                }
                finally
                {
                    Result.EnableAlign();
                }
                Result.Show();
                if ( ( Item as TCustomMenuButton ) != null )
                {
                    Item.Invalidate();
                }
                // The expression reduces to "expandable and not yet expanded"; only then does the
                // expand timer run for the new popup.
                FExpandTimer.Enabled =  ( !Result.Expandable || Result.Expanded ) == false;
            }
            return Result;
        }
        
        /// <summary>
        /// Detects the control under the cursor and sends leave/enter messages when it changes. A
        /// switch needs both a different control and a moved cursor, so a control appearing under a
        /// still cursor does not count. It returns the control found under the cursor either way.
        /// </summary>
        protected internal TControl DoMouseIdle()
        {
            TControl LCaptureControl = default(TControl);
            TControl LCurrentControl = default(TControl);
            TPoint LCursorPos = new TPoint();
            Windows.GetCursorPos(out LCursorPos);
            LCurrentControl = Elrevia.Vcl.Units.Controls.FindDragTarget(LCursorPos, true);
            LCaptureControl = Elrevia.Vcl.Units.Controls.GetCaptureControl();
            if ( !Object.Equals(MouseControl, LCurrentControl) && !Elrevia.Vcl.Units.Types.PointsEqual(FMousePos, Elrevia.Vcl.Units.Controls.Mouse.CursorPos) )
            {
                FMousePos = Elrevia.Vcl.Units.Controls.Mouse.CursorPos;
                // Leave and enter go only to a control when nothing holds mouse capture or when
                // that control is the capturing one; while another control has capture,
                // MouseControl changes silently.
                if ( ( MouseControl != null && LCaptureControl == null ) || ( LCaptureControl != null && Object.Equals(MouseControl, LCaptureControl) ) )
                {
                    MouseControl.Perform(Elrevia.Vcl.Units.Controls.CM_MOUSELEAVE, 0, 0);
                }
                MouseControl = LCurrentControl;
                if ( ( MouseControl != null && LCaptureControl == null ) || ( LCaptureControl != null && Object.Equals(MouseControl, LCaptureControl) ) )
                {
                    MouseControl.Perform(Elrevia.Vcl.Units.Controls.CM_MOUSEENTER, 0, 0);
                }
            }
            return LCurrentControl;
        }
        
        /// <summary>
        /// Called for the selected-item message. A menu item becomes the root's delay item so the
        /// popup timer can open its submenu; any other control clears this bar's delay item. The
        /// popup timer restarts in both cases.
        /// </summary>
        protected internal void DoItemSelected(TCustomActionControl AnItem)
        {
            if ( AnItem is TCustomMenuItem )
            {
                RootMenu.FDelayItem = AnItem;
            }
            else
            {
                FDelayItem = null;
            }
            RootMenu.FPopupTimer.Enabled = true;
            // When the top popup can expand, the expand timer is stopped and restarted so the
            // countdown begins again. Tag is set to 1 when the selection is not the first visible
            // item, and in design mode the timer stays off.
            if ( RootMenu.FPopupStack.Peek().Expandable )
            {
                RootMenu.FExpandTimer.Enabled = false;
                if ( !Object.Equals(Selected, FindFirstVisibleItem()) )
                {
                    RootMenu.FExpandTimer.Tag = (sbyte) 1;
                }
                RootMenu.FExpandTimer.Enabled =  !DesignMode;
            }
        }
        
        /// <summary>
        /// The popup factory comes from the style unless an OnGetPopupClass handler replaces it
        /// through the ref argument.
        /// </summary>
        protected internal virtual TCustomActionPopupMenu.TCustomActionPopupMenuFactory DoGetPopupClass()
        {
            TCustomActionPopupMenu.TCustomActionPopupMenuFactory Result = default(TCustomActionPopupMenu.TCustomActionPopupMenuFactory);
            Result = GetPopupClass();
            if ( FOnGetPopupClass != null )
            {
                FOnGetPopupClass(this, ref Result);
            }
            return Result;
        }
        
        /// <summary>
        /// Handles a click on an item control. An item with children opens its submenu and returns
        /// null; a leaf returns its ActionClient and, at run time, closes every menu so the loop
        /// ends and TrackMenu can execute the action.
        /// </summary>
        protected internal virtual TActionClientItem DoItemClicked(TCustomActionControl AnItem)
        {
            TActionClientItem Result = default(TActionClientItem);
            Result = null;
            // A click on a button of this bar itself (not of a popup) closes all open submenus
            // first, and the button repaints to show its new state.
            if ( Object.Equals(TComponentHelper.get_Owner(AnItem), this) )
            {
                if ( AnItem is TCustomMenuButton )
                {
                    ClearSubMenus();
                    AnItem.Invalidate();
                }
                FDelayItem = null;
            }
            
            // Before a submenu opens, popups deeper than the pending delay item's menu are popped,
            // so the new popup attaches to the right level.
            if ( AnItem.ActionClient.HasItems )
            {
                if ( FDelayItem != null )
                {
                    while ( !Object.Equals(FPopupStack.Peek(), FDelayItem.Parent) )
                    {
                        RootMenu.PopupStack.Pop();
                    }
                    FDelayItem = null;
                }
                // A hidden item, reached in a collapsed popup, first forces a full expansion of
                // the top popup so its controls become visible.
                if ( !AnItem.Visible )
                {
                    FPopupStack.Peek().Expand(true);
                }
                // Pending non-keyboard messages such as repaints from the expansion are processed
                // before the new popup is created.
                RootMenu.ProcessMessages();
                if ( AnItem is TCustomMenuButton && FPopupStack.Count() == 2 )
                {
                    while ( FPopupStack.Count() > 2 )
                    {
                        FPopupStack.Peek().CloseMenu();
                    }
                }
                CreatePopup(FPopupStack.Peek(), AnItem);
                // Clearing FAnimatePopups on this bar stops later popups opened from it from
                // animating.
                FAnimatePopups = false;
            }
            else
            {
                {
					// A leaf is returned as the result even in design mode, but only at run time
					// are the menus closed.
					Result = AnItem.ActionClient;
					LongBool LSelectionFade = default(LongBool);
                    if ( !DesignMode )
                    {
						// With selection fade enabled, the popups between the root and the top one
						// are hidden first. With a stack of four, indices 1 and 2 disappear at
						// once while index 3, which holds the clicked item, stays visible until
						// ClearSubMenus closes it.
						Windows.SystemParametersInfo(Windows.SPI_GETSELECTIONFADE, 0, ref LSelectionFade, 0);
						if (FPopupStack.Count() > 1 && LSelectionFade != (LongBool) 0)
						{
							for ( int LI = 1, LLast = FPopupStack.Count() - 2; LI <= LLast; LI++)
							{
								FPopupStack[LI].Visible = false;
							}
                        }
                        // ClearSubMenus pops all popups, and CloseMenu on the now-top root clears
                        // its loop flag, which ends ProcessMenuLoop.
                        ClearSubMenus();
                        CloseMenu();
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Keyboard variant of DoItemClicked. FItemKeyed suppresses animation for the duration, and
        /// the finally block resets it even when the click handling throws.
        /// </summary>
        protected internal virtual TActionClientItem DoItemKeyed(TCustomActionControl AnItem)
        {
            TActionClientItem Result = default(TActionClientItem);
            FItemKeyed = true;
            try
            {
                Result = DoItemClicked(AnItem);
                // A null result means a submenu was opened rather than an item chosen, so the
                // first visible item of the new top popup is selected and arrow keys work there at
                // once.
                if ( Result == null )
                {
                    TActionClientItem LItem = FPopupStack.Peek().FindFirstVisibleItem();
                    if ( ( LItem != null ) && ( LItem.Control != null ) )
                    {
                        LItem.Control.Selected = true;
                    }
                }
            }
            finally
            {
                FItemKeyed = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Handler of the popup timer, which acts as a one-shot because it disables itself first.
        /// It opens the delay item's submenu unless that submenu already exists.
        /// </summary>
        protected internal void DoMenuDelay(System.Object Sender)
        {
            TPoint LPos = new TPoint();
            FPopupTimer.Enabled = false;
            if ( ( DelayItem != null ) && ( ( FDelayItem.Parent != null ) && ( FDelayItem.ActionClient.ChildActionBar == null ) ) )
            {
                // Popups deeper than the delay item's own menu are popped, and the root at index 0
                // is never popped.
                while ( ( RootMenu.PopupStack.Count() > 1 ) && !Object.Equals(RootMenu.PopupStack.Peek(), FDelayItem.Parent) )
                {
                    RootMenu.PopupStack.Pop();
                }
                Windows.GetCursorPos(out LPos);
                // The submenu opens only if the cursor is still over the delay item; moving across
                // an item and off it within the delay opens nothing.
                if ( Elrevia.Vcl.Units.Types.PtInRect(FDelayItem.BoundsRect, FPopupStack.Peek().ScreenToClient(LPos)) )
                {
                    CreatePopup(FPopupStack.Peek(), FDelayItem);
                }
            }
        }
        
        /// <summary>
        /// Teardown after ProcessMenuLoop. FreeAndNil leaves the timer and stack fields null, so
        /// later checks such as FPopupStack != null in ClearSubMenus and CloseMenu see that the
        /// loop has ended.
        /// </summary>
        protected internal virtual void DoneMenuLoop()
        {
            object LTmp;
			CloseMenu();
            MouseControl = null;
            {
				LTmp = FCachedMenu;
				SysUtils.FreeAndNil(ref LTmp);
				FCachedMenu = LTmp as TCustomActionPopupMenu;
			}
            ActnMenus.ActiveMenu = null;
            if ( Designable && ( ActnMan.ActionBarDesigner != null ) )
            {
                ActnMan.ActionBarDesigner.SetActiveMenu(null);
            }
            FAnimatePopups = true;
            // Balances the HideCaret call made in InitMenuLoop.
            Windows.ShowCaret(0);
            {
				LTmp = FPopupTimer;
				SysUtils.FreeAndNil(ref LTmp);
				FPopupTimer = LTmp as TTimer;
			}
            {
				LTmp = FPopupStack;
				SysUtils.FreeAndNil(ref LTmp);
				FPopupStack = LTmp as TMenuStack;
			}
            {
				LTmp = FExpandTimer;
				SysUtils.FreeAndNil(ref LTmp);
				FExpandTimer = LTmp as TTimer;
			}
        }
        
        protected internal virtual void DoPopup(TCustomActionControl Item)
        {
            if ( FOnPopup != null )
            {
                FOnPopup(this, Item);
            }
        }
        
        /// <summary>
        /// Runs the chosen action at run time only. The first sndPlaySound with a null sound stops
        /// any playing sound, and the menu-command sound then plays asynchronously. The Action
        /// argument only gates the call; the link that executes is FSelectedItem's.
        /// </summary>
        protected internal virtual void ExecAction(TContainedAction Action)
        {
            if ( Action != null && ( ( TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning ) == 0 ) && !DesignMode )  
            {
                MMSystem.sndPlaySound(IntPtr.Zero, MMSystem.SND_NODEFAULT);
                MMSystem.sndPlaySound("MenuCommand", MMSystem.SND_ASYNC | MMSystem.SND_NODEFAULT | MMSystem.SND_NOSTOP);
                FSelectedItem.ActionLink.Execute(null);
            }
        }
        
        /// <summary>
        /// Shows all hidden items of this menu and marks it expanded and no longer expandable. A
        /// full expansion also marks the root expanded, which CreatePopup reads so later popups
        /// open expanded.
        /// </summary>
        protected internal virtual void Expand(bool Full)
        {
            FExpanded = true;
            if ( Full )
            {
                RootMenu.Expanded = Full;
            }
            FExpandable = false;
            int LI;
            if ( HasItems() )
            {
                DisableAlign();
                try
                {
                    // Each control's visibility is set from its item's Visible flag, inside
                    // DisableAlign/EnableAlign with a single RequestAlign, so the layout is
                    // recomputed once.
                    for ( LI = 0 ; LI <= Items.Count - 1 ; LI++ )
                    {
                        Items[LI].Control.Visible = Items[LI].Visible;
                    }
                    RequestAlign();
                }
                finally
                {
                    EnableAlign();
                }
            }
        }
        
        protected internal void GetDefaultSounds()
        {
        }
        
        /// <summary>
        /// A popup counts as being in design mode when its parent menu is. The check against this
        /// stops a menu that is its own parent from recursing into itself.
        /// </summary>
        protected internal override bool GetDesignMode()
        {
            bool Result = default(bool);
            Result = base.GetDesignMode();
            if ( !Result && ( FParentMenu != null ) && !Object.Equals(FParentMenu, this) )
            {
                Result = FParentMenu.DesignMode;
            }
            return Result;
        }
        
        /// <summary>
        /// Uses the root's style, via Style, or the first registered action-bar style when none is
        /// set; either must be a TActionBarStyleEx for the factory lookup.
        /// </summary>
        protected internal virtual TCustomActionPopupMenu.TCustomActionPopupMenuFactory GetPopupClass()
        {
            TCustomActionPopupMenu.TCustomActionPopupMenuFactory Result = default(TCustomActionPopupMenu.TCustomActionPopupMenuFactory);
            if ( Style() != null )
            {
                Result = (( Style() as TActionBarStyleEx )).GetPopupClass(this);
            }
            else
            {
                Result = (( ActnMan.ActionBarStyles[0] as TActionBarStyleEx )).GetPopupClass(this);
            }
            return Result;
        }
        
        /// <summary>
        /// Finds the action control under the message's cursor point by scanning the root's stack
        /// from the top popup down. A window match converts the point to that menu's client
        /// coordinates; any control that is not an action control yields null.
        /// </summary>
        protected internal TCustomActionControl GetMouseHoverItem(tagMSG Msg)
        {
            TCustomActionControl Result = default(TCustomActionControl);
            TControl LControl = default(TControl);
            Result = null;
            LControl = null;
            TCustomActionMenuBar ARootMenu = default(TCustomActionMenuBar);
            ARootMenu = RootMenu;
            if ( ARootMenu != null )
            {
				int LI;
                for ( LI = ARootMenu.PopupStack.Count() - 1 ; LI >= 0 ; LI-- )
                {
                    if ( Windows.WindowFromPoint(Msg.pt) == ARootMenu.PopupStack[LI].Handle )
                    {
						TCustomActionMenuBar LTmp = ARootMenu.PopupStack[LI];
						LControl = LTmp.ControlAtPos(LTmp.ScreenToClient(Msg.pt), true, false, false);
                    }
                }
                if ( LControl is TCustomActionControl )
                {
                    Result = LControl as TCustomActionControl;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Scans the controls in order and returns the item of the first selected one, or null when
        /// nothing is selected.
        /// </summary>
        protected internal TActionClientItem GetSelected()
        {
            TActionClientItem Result = default(TActionClientItem);
            int I;
            Result = null;
            for ( I = 0 ; I <= ItemCount() - 1 ; I++ )
            {
                if ( ( this[I] != null ) && this[I].Selected )
                {
                    Result = this[I].ActionClient;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Prepares one menu session on the root: resets the selection state, creates the popup and
        /// expand timers, pushes this bar as the only stack entry, hides the caret and publishes
        /// the bar as the active menu.
        /// </summary>
        protected internal virtual void InitMenuLoop()
        {
            FMousePos = Elrevia.Vcl.Units.Controls.Mouse.CursorPos;
            FSelectedItem = null;
            FExpanded = false;
            FDelayItem = null;
            TTimer LTimer = default(TTimer);
            TCustomForm LForm = default(TCustomForm);
            int LInterval = 0;
            // Inside the form designer the popup delay is 1 ms. Otherwise the system menu show
            // delay is used, and a system delay of 0 is raised to 1 so the interval is never zero.
            if ( ( TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning ) != 0 )
            {
                LInterval = 1;
            }
            else
            {
                Windows.SystemParametersInfo(Windows.SPI_GETMENUSHOWDELAY, 0, ref LInterval, 0);
                if ( LInterval == 0 )
                {
                    LInterval++;
                }
            }
            if ( ( TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning ) == 0 )
            {
                if ( FAutoFocus )
                {
                    LForm = Forms.GetParentForm(this, true);
                    if ( LForm != null )
                    {
                        LForm.SetFocus();
                    }
                }
            }
            // The timers and the stack are created without an owner, so only DoneMenuLoop frees
            // them.
            FPopupTimer = new TTimer(null);
            FPopupTimer.OnTimer = DoMenuDelay;
            FPopupTimer.Interval = (uint) LInterval;
            FPopupTimer.Enabled = false;
            FPopupStack = new TMenuStack(this);
            FPopupStack.Push(this);
            FExpandTimer = new TTimer(null);
            LTimer = FExpandTimer;
            LTimer.Enabled = false;
            LTimer.Interval = (uint) FExpandDelay;
            LTimer.OnTimer = ExpandTimer;
            FInMenuLoop = true;
            Windows.HideCaret(0);
            ActnMenus.ActiveMenu = this;
            if ( Designable && ( ActnMan.ActionBarDesigner != null ) )
            {
                ActnMan.ActionBarDesigner.SetActiveMenu(ActnMenus.ActiveMenu);
            }
        }
        
        /// <summary>
        /// Decides whether a message bypasses menu handling and is dispatched normally. It is false
        /// at run time and during any drag. With a drag item, everything except left-button-up
        /// passes through. Otherwise the result depends on the parent form not being foreground; in
        /// the form designer it also excludes the clicked-item message, and elsewhere that result
        /// is replaced by "root exists and is not in its loop".
        /// </summary>
        protected internal bool IsDesignMsg(ref tagMSG Msg)
        {
            bool Result = default(bool);
            Result = DesignMode && ( !Elrevia.Vcl.Units.Controls.Mouse.IsDragging );
            if ( Result )
            {
                Result =  !( ( FDragItem == null ) && !Elrevia.Vcl.Units.Controls.Mouse.IsDragging );
                if ( Result )
                {
                    Result =  !( Msg.message == Messages.WM_LBUTTONUP );
                }
                else
                {
                    Result =  !( ( FParentForm == null ) || ( Windows.GetForegroundWindow() == FParentForm.Handle ) );
                    if ( ( TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning ) != 0 )
                    {
                        Result =  Result && ( Msg.message != Elrevia.Vcl.Units.Controls.CM_BASE + 0x0403 );
                    }
                    else
                    {
                        Result =  !( ( RootMenu == null ) || RootMenu.InMenuLoop );
                    }
                }
            }
            return Result;
        }
        
        protected internal override void Loaded()
        {
            base.Loaded();
            // A bar still tracking the system font takes the current menu font after streaming,
            // replacing any streamed font.
            if ( FUseSystemFont )
            {
                Font.Assign(Forms.Screen.MenuFont);
            }
        }

        protected internal override TMouseActivate MouseActivate(TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest)
        {
            TMouseActivate Result = default(TMouseActivate);
            Result = base.MouseActivate(Button, Shift, X, Y, HitTest);
            // Without AutoFocus a click never activates the window, so the focused form keeps
            // focus while the menu is used.
            if ( Result == TMouseActivate.maDefault &&  !FAutoFocus )
            {
                Result = TMouseActivate.maNoActivate;
            }
            return Result;
        }
        
        /// <summary>
        /// Supplies a popup and pushes it onto this bar's stack. A cached popup of the current top
        /// menu is reused after its expand button is freed, its flags are reset and it is given
        /// placeholder bounds of 150 by 50; otherwise the factory creates one owned by this bar.
        /// </summary>
        protected internal virtual TCustomActionPopupMenu NewPopup()
        {
            TCustomActionPopupMenu Result = default(TCustomActionPopupMenu);
            object LTmp;
            Result = null;
            if ( RootMenu.PopupStack.Peek().FCachedMenu != null )
            {
                Result = RootMenu.PopupStack.Peek().FCachedMenu;
                {
					LTmp = Result.FExpandBtn;
					SysUtils.FreeAndNil(ref LTmp);
					Result.FExpandBtn = LTmp as TCustomMenuExpandBtn;
				}
                Result.FExpandable = false;
                Result.FExpanded = false;
                Result.SetBounds(0, 0, 150, 50);
            }
            if ( Result == null )
            {
                Result = DoGetPopupClass().CreateInstance(this) as TCustomActionPopupMenu;
            }
            FPopupStack.Push(Result);
            return Result;
        }
        
        /// <summary>
        /// On removal, references to the removed component are dropped: the selected item when the
        /// removed control belongs to it, and the mouse control when it is the removed one.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if ( Operation == TOperation.opRemove )
            {
                if ( ( AComponent as TCustomActionControl ) != null )
                {
                    if ( Object.Equals(( AComponent as TCustomActionControl ).ActionClient, FSelectedItem) )
                    {
                        FSelectedItem = null;
                    }
                }
                if ( Object.Equals(AComponent, FMouseControl) )
                {
                    FMouseControl = null;
                }
            }
        }

        /// <summary>
        /// Pumps messages until FInMenuLoop turns false. Its return value stays null, and the
        /// chosen item is left in FSelectedItem for TrackMenu. A call while the loop already runs
        /// returns immediately.
        /// </summary>
        protected internal virtual TActionClientItem ProcessMenuLoop()
        {
            TActionClientItem Result = default(TActionClientItem);
            tagMSG Msg = new tagMSG();
            GCHandle LHandle = new GCHandle();
            TMessage LMessage = default(TMessage);
            Result = null;
            if ( !FInMenuLoop )
            {
                InitMenuLoop();
                try
                {
                    do
                    {
                        // PeekMessage does not block; an empty queue calls Idle, which waits for
                        // the next message.
                        if ( Windows.PeekMessage(out Msg, 0, 0, 0, Windows.PM_REMOVE) != (LongBool) 0 )
                        {
                            // Every peeked message is already removed from the queue.
                            // WM_CONTEXTMENU is dropped when the root is a popup menu, and in the
                            // form designer messages consumed by Application.IsKeyMsg are not
                            // handled again.
                            if ( ( Msg.message != Messages.WM_CONTEXTMENU || !( RootMenu is TCustomActionPopupMenu ) ) && ( ( TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning ) == 0 || !Forms.Application.IsKeyMsg(ref Msg) ) )
                            {
                                if ( IsDesignMsg(ref Msg) )
                                {
                                    Windows.TranslateMessage(ref Msg);
                                    Windows.DispatchMessage(ref Msg);
                                }
                                else
                                {
                                    switch ( Msg.message )
                                    {
                                        // F1 with no modifier and a selection shows help for the
                                        // selected item's context, or the active form's context
                                        // when the item's is 0. Forms with the help border icon
                                        // get popup help instead.
                                        case Messages.WM_KEYF1:
                                        {
                                            if ( Forms.KeyboardStateToShiftState() != 0 || FPopupStack.Peek().Selected == null )
                                            {
                                                break;
                                            }
                                            int HelpContext = (int)FPopupStack.Peek().Selected.HelpContext;
                                            if ( HelpContext == 0 )
                                            {
                                                HelpContext = (int)Forms.Screen.ActiveForm.HelpContext;
                                            }
                                            if ( ( Forms.Screen.ActiveForm.BorderIcons & TBorderIcons.biHelp ) != 0 )
                                            {
                                                Forms.Application.HelpCommand(Windows.HELP_CONTEXTPOPUP, HelpContext);
                                            }
                                            else
                                            {
                                                Forms.Application.HelpContext(HelpContext);
                                            }
                                        }
                                        break;
                                        // These messages close the current menu level and flush
                                        // pending messages, then are still dispatched so their
                                        // target window receives them.
                                        case Messages.WM_CLOSE:
                                        case Messages.WM_NCLBUTTONDOWN:
                                        case Messages.WM_NCRBUTTONDOWN:
                                        case Messages.WM_NCMBUTTONDOWN:
                                        case Elrevia.Vcl.Units.Controls.CM_BASE + 33:
                                        {
                                            CloseMenu();
                                            RootMenu.ProcessMessages();
                                            Windows.DispatchMessage(ref Msg);
                                        }
                                        break;
                                        case Messages.WM_KEYDOWN:
                                        case Messages.WM_KEYUP:
                                        case Messages.WM_CHAR:
                                        case Messages.WM_DEADCHAR:
                                        case Messages.WM_SYSKEYDOWN:
                                        case Messages.WM_SYSKEYUP:
                                        case Messages.WM_SYSCHAR:
                                        case Messages.WM_SYSDEADCHAR:
                                        case Messages.WM_KEYLAST:
                                        {
                                            // Any keyboard input switches on persistent hot keys,
                                            // which SetPersistentHotKeys spreads to every open
                                            // menu.
                                            if ( !PersistentHotKeys )
                                            {
                                                PersistentHotKeys = true;
                                            }
                                            // A bare Alt key press closes the current level,
                                            // records the cancel and is dispatched normally.
                                            if ( Msg.message == Messages.WM_SYSKEYDOWN && Msg.wParam == Windows.VK_MENU )
                                            {
                                                CloseMenu();
                                                FCancelMenu = true;
                                                Windows.TranslateMessage(ref Msg);
                                                Windows.DispatchMessage(ref Msg);
                                                break;
                                            }
                                            // F1 is dropped here unless exactly Ctrl is held
                                            // outside design mode.
                                            if ( ( Msg.wParam == Windows.VK_F1 ) && ( Forms.KeyboardStateToShiftState() != TShiftState.ssCtrl || DesignMode ) )
                                            {
                                                break;
                                            }
                                            // The key message is dispatched to the top popup's
                                            // message methods, such as WMKeyDown, rather than to
                                            // the window that owns the focus.
                                            LMessage = new TMessage(Msg.message, Msg.wParam, Msg.lParam);
                                            {
											    object LObject = LMessage;
                                                FPopupStack.Peek().Dispatch(ref LObject);
                                                LMessage = LObject as TMessage;
                                            }
                                        }
                                        break;
                                        case Messages.WM_MOUSEMOVE:
                                        case Messages.WM_LBUTTONDOWN:
                                        case Messages.WM_LBUTTONUP:
                                        case Messages.WM_LBUTTONDBLCLK:
                                        case Messages.WM_RBUTTONDOWN:
                                        case Messages.WM_RBUTTONUP:
                                        case Messages.WM_RBUTTONDBLCLK:
                                        case Messages.WM_MBUTTONDOWN:
                                        case Messages.WM_MBUTTONUP:
                                        case Messages.WM_MBUTTONDBLCLK:
                                        case Messages.WM_MOUSEWHEEL:
                                        {
                                            ProcessMouseMsg(ref Msg);
                                        }
                                        break;
                                        case Elrevia.Vcl.Units.Controls.CM_BASE + 0x0402:
                                        {
                                            // These three messages carry a GCHandle to an item
                                            // control in lParam. A nonzero wParam means the handle
                                            // belongs to this message and is freed after the
                                            // handler runs.
                                            LHandle = GCHandle.FromIntPtr((IntPtr) Msg.lParam);
                                            DoItemSelected(LHandle.Target as TCustomActionControl);
                                            if ( Msg.wParam != 0 && LHandle.IsAllocated )
                                            {
                                                LHandle.Free();
                                            }
                                        }
                                        break;
                                        case Elrevia.Vcl.Units.Controls.CM_BASE + 0x0403:
                                        {
                                            LHandle = GCHandle.FromIntPtr((IntPtr) Msg.lParam);
                                            // A click result is stored as the chosen item; it is
                                            // null when a submenu was opened instead.
                                            FSelectedItem = DoItemClicked(LHandle.Target as TCustomActionControl);
                                            if ( Msg.wParam != 0 && LHandle.IsAllocated )
                                            {
                                                LHandle.Free();
                                            }
                                        }
                                        break;
                                        case Elrevia.Vcl.Units.Controls.CM_BASE + 0x0404:
                                        {
                                            LHandle = GCHandle.FromIntPtr((IntPtr) Msg.lParam);
                                            FSelectedItem = DoItemKeyed(LHandle.Target as TCustomActionControl);
                                            if ( Msg.wParam != 0 && LHandle.IsAllocated )
                                            {
                                                LHandle.Free();
                                            }
                                        }
                                        break;
                                        default:
                                        {
                                            Windows.TranslateMessage(ref Msg);
                                            Windows.DispatchMessage(ref Msg);
                                        }
                                        break;
                                    }
                                    // CleanupStack runs after every message handled here, closing
                                    // a top popup that was marked out of the loop during handling.
                                    CleanupStack();
                                }
                            }
                        }
                        else
                        {
                            Idle(Msg);
                        }
                    }            while ( FInMenuLoop );
                }
                finally
                {
                    // DoneMenuLoop runs even when handling throws, so the timers and stack are
                    // always freed.
                    DoneMenuLoop();
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Removes at most one message. It returns true when a message was taken and is not a
        /// keyboard message, dispatching it unless it is WM_QUIT or was handled as a hint or MDI
        /// message. An empty queue or a keyboard message returns false; the keyboard message is
        /// removed without being dispatched.
        /// </summary>
        protected internal bool ProcessMessage(ref tagMSG Msg)
        {
            bool Result = default(bool);
            Result = false;
            if ( Windows.PeekMessage(out Msg, 0, 0, 0, Windows.PM_REMOVE) != (LongBool) 0 )
            {
                Result = true;
                if ( ( Msg.message != Messages.WM_QUIT ) &&  !Forms.Application.IsHintMsg(ref Msg) &&  !Forms.Application.IsMDIMsg(ref Msg) )
                {
                    if ( Msg.message >= Messages.WM_KEYFIRST && Msg.message <= Messages.WM_KEYLAST )
                    {
                        Result = false;
                    }
                    else
                    {
                        Windows.TranslateMessage(ref Msg);
                        Windows.DispatchMessage(ref Msg);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Drains the queue until it is empty or a keyboard message has been taken.
        /// </summary>
        protected internal void ProcessMessages()
        {
            tagMSG Msg = new tagMSG();
            while ( ProcessMessage(ref Msg) )
            {
            }
        }
        
        /// <summary>
        /// Handles mouse input in the loop. Over no action control, a drag onto another action bar
        /// or action control ends the loop, and a click ends the menu in the form designer or when
        /// the root is a popup menu. Every mouse message is then dispatched.
        /// </summary>
        protected internal virtual void ProcessMouseMsg(ref tagMSG Msg)
        {
            TCustomActionControl HoverItem = default(TCustomActionControl);
            TCustomForm LForm = default(TCustomForm);
            TControl LControl = default(TControl);
            HoverItem = GetMouseHoverItem(Msg);
            if ( HoverItem == null )
            {
                switch ( Msg.message )
                {
                    case Messages.WM_MOUSEMOVE:
                    {
                        if ( Elrevia.Vcl.Units.Controls.Mouse.IsDragging && ( ( Windows.WindowFromPoint(Msg.pt) != RootMenu.PopupStack.Peek().Handle ) && Forms.GetParentForm(this, true) != null ) )
                        {
                            LForm =  Forms.GetParentForm(this, true);
                            LControl = LForm.ControlAtPos(ScreenToClient(Msg.pt), false, true, false);
                            if ( ( LControl != null ) && ( ( LControl as TCustomActionBar ) != null || ( LControl as TCustomActionControl ) != null ) )
                            {
                                RootMenu.FInMenuLoop = false;
                            }
                        }
                    }
                    break;
                    case Messages.WM_LBUTTONDOWN:
                    case Messages.WM_LBUTTONDBLCLK:
                    case Messages.WM_RBUTTONDOWN:
                    case Messages.WM_RBUTTONDBLCLK:
                    case Messages.WM_MBUTTONDOWN:
                    {
                        if ( ( ( TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning ) != 0 ) || RootMenu as TCustomActionPopupMenu != null )
                        {
                            RootMenu.CloseMenu();
                        }
                    }
                    break;
                }
            }
            Windows.DispatchMessage(ref Msg);
        }
        
        protected internal void SelectItem(TCustomActionControl AnItem)
        {
            if ( AnItem != null )
            {
                AnItem.Selected = true;
            }
        }
        
        /// <summary>
        /// Moves the selection to the next or previous selectable item when one exists. Only the
        /// top popup moves its own selection (or reorders items with Ctrl in design mode);
        /// otherwise selection returns to this parent bar or keys the found item.
        /// </summary>
        protected internal void Select([In()]bool Forward)
        {
            TActionClientItem LSelectedItem = default(TActionClientItem);
            if ( FindNextSelectableItem(this, Forward, ref LSelectedItem) )
            {
                if ( Object.Equals(RootMenu.PopupStack.Peek(), this) )
                {
                    // Design-time Ctrl+arrow moves the selected item to the neighbour's index
                    // instead of selecting it; both items must allow moving, or CheckMoveAllowed
                    // throws.
                    if ( DesignMode && Forms.KeyboardStateToShiftState() == TShiftState.ssCtrl )
                    {
                        if ( ( LSelectedItem != null ) && ( Selected != null ) )
                        {
                            CheckMoveAllowed(Selected);
                            CheckMoveAllowed(LSelectedItem);
                            Selected.Index = LSelectedItem.Index;
                        }
                    }
                    else
                    {
                        SelectItem(LSelectedItem.Control);
                    }
                }
                else if ( Object.Equals(LSelectedItem.Control.Parent, this) && ( LSelectedItem.Action != null ) )
                {
                    // The found item lives in this bar, which is not the top popup. The top popup
                    // is marked out of the loop so CleanupStack closes it, and the root's delay
                    // item is cleared so its submenu does not reopen.
                    RootMenu.PopupStack.Peek().FInMenuLoop = false;
                    RootMenu.FDelayItem = null;
                    LSelectedItem.Control.Selected = true;
                }
                else
                {
                    LSelectedItem.Control.Keyed();
                }
            }
        }
        
        protected internal override void SetDesignMode([In()]bool Value)
        {
            // Switching design mode while a menu is open closes it before the new mode applies.
            if ( DesignMode != Value )
            {
                CloseMenu();
            }
            base.SetDesignMode(Value);
        }
        
        protected internal override void SetParent(TWinControl AParent)
        {
            base.SetParent(AParent);
            // The parent form is cached here for IsDesignMsg's foreground test.
            FParentForm = Forms.GetParentForm(this, true);
        }
        

        protected internal override void SetPersistentHotKeys([In()]bool Value)
        {
            int I;
            // True only when hot keys change from off to on; then every open menu in the stack is
            // switched on too, while turning them off or reassigning the same value does not
            // propagate.
            bool LEnableOption = ! ( Value == PersistentHotKeys ) && Value;
            base.SetPersistentHotKeys(Value);
            if ( LEnableOption && ( FPopupStack != null ) )
            {
                for ( I = 0 ; I <= FPopupStack.Count() - 1 ; I++ )
                {
                    ( FPopupStack.List.get_Items(I) as TCustomActionMenuBar ).PersistentHotKeys = true;
                }
            }
        }
        
        protected internal override void WndProc(ref TMessage Message)
        {
            // The whole window reports itself as client area, so borders and edges never start
            // non-client behaviour such as sizing.
            switch ( Message.Msg )
            {
                case Messages.WM_NCHITTEST:
                {
                    Message.Result = Windows.HTCLIENT;
                }
                break;
            }
            base.WndProc(ref Message);
        }
        
        protected internal int AnimateDuration
        {
            get
            {
                int Result = default(int);
                Result = FAnimateDuration;
                return Result;
            }
            [param: In()]set
            {
                SetAnimateDuration(value);
            }
        }
        
        protected internal TCustomActionControl DelayItem
        {
            get
            {
                TCustomActionControl Result = default(TCustomActionControl);
                Result = FDelayItem;
                return Result;
            }
            set
            {
                FDelayItem = value;
            }
        }
        
        protected internal bool Expandable
        {
            get
            {
                bool Result = default(bool);
                Result = FExpandable;
                return Result;
            }
            set
            {
                FExpandable = value;
            }
        }
        
        protected internal bool Expanded
        {
            get
            {
                bool Result = default(bool);
                Result = FExpanded;
                return Result;
            }
            set
            {
                FExpanded = value;
            }
        }
        
        protected internal TControl MouseControl
        {
            get
            {
                TControl Result = default(TControl);
                Result = FMouseControl;
                return Result;
            }
            [param: In()]set
            {
                SetMouseControl(value);
            }
        }
        
        protected internal TCustomActionMenuBar ParentMenu

		{
            get
            {
                TCustomActionMenuBar Result = default(TCustomActionMenuBar);
                Result = FParentMenu;
                return Result;
            }
            [param: In()]set
            {
                SetParentMenu(value);
            }
        }
        
        /// <summary>
        /// Recomputed on each read by scanning the controls, so it always reflects the controls'
        /// own Selected flags.
        /// </summary>
        protected internal TActionClientItem Selected
        {
            get
            {
                TActionClientItem Result = default(TActionClientItem);
                Result = GetSelected();
                return Result;
            }
        }
        /// <summary>
        /// Sets the defaults of a 4000 ms expand delay, a 150 ms animation and the screen menu
        /// font, and registers the bar in the global menu list that Destroy leaves again.
        /// </summary>
        public TCustomActionMenuBar(Component AOwner) : base(AOwner)
        {
            FAnimationStyle = TAnimationStyle.asDefault;
            this.EdgeOuter = TEdgeStyle.esNone;
            FExpandDelay = 4000;
            FDefaultFont = true;
            FAnimatePopups = true;
            ActnMenus.AddMenuToList(this);
            FAnimateDuration = 150;
            FUseSystemFont = true;
            Font.Assign(Forms.Screen.MenuFont);
        }

        public override void Destroy()
        {
            object LTmp;
            // The Disposed_ guard makes repeated calls do nothing. The parent's child link is
            // cleared so the parent does not keep a freed popup.
            if ( !Disposed_ )
            {
                ActnMenus.RemoveMenuFromList(this);
                if ( FParentMenu != null )
                {
                    FParentMenu.FChildMenu = null;
                }
                {
					LTmp = FCachedMenu;
					SysUtils.FreeAndNil(ref LTmp);
					FCachedMenu = LTmp as TCustomActionPopupMenu;
				}
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Menu controls show captions and no hints. A non-separator stays enabled only when it has
        /// an action or at least one visible child, so an item without an action whose children are
        /// all hidden is disabled.
        /// </summary>
        public override TCustomActionControl CreateControl(TActionClientItem AnItem)
        {
            TCustomActionControl Result = default(TCustomActionControl);
            Result = base.CreateControl(AnItem);
            Result.ShowHint = false;
            AnItem.ShowCaption = true;
            if ( !Result.Separator )
            {
                Result.Enabled =  ( Result.Enabled && ( ( AnItem.Action != null ) || ( AnItem.HasItems && AnItem.Items.VisibleCount() > 0 ) ) );
            }
            return Result;
        }
        
        /// <summary>
        /// Closes one menu level using the root's shared state. If only the root is on the stack
        /// the session ends and the selection is cleared; otherwise the top entry is popped,
        /// whichever menu this call was made on.
        /// </summary>
        public virtual void CloseMenu()
        {
            if ( RootMenu != null )
            {
                RootMenu.DelayItem = null;
                RootMenu.MouseControl = null;
            }
            if ( ParentMenu != null )
            {
                // The parent stops animating popups, so a submenu reopened from it right after
                // closing appears without animation.
                ParentMenu.FAnimatePopups = false;
            }
            InMenuLoop = false;
            if ( RootMenu != null && RootMenu.PopupStack != null )
            {
                if ( Object.Equals(RootMenu.PopupStack.Peek(), RootMenu) )
                {
                    InMenuLoop = false;
                    if ( Selected != null )
                    {
                        Selected.Control.Selected = false;
                    }
                }
                else
                {
                    RootMenu.PopupStack.Pop();
                }
            }
        }
        
        public override void RecreateControls()
        {
			// The cached popup is discarded before the controls are rebuilt, so NewPopup creates a
			// fresh one next time.
			object LTmp = FCachedMenu;
			SysUtils.FreeAndNil(ref LTmp);
			FCachedMenu = LTmp as TCustomActionPopupMenu;
			base.RecreateControls();
        }
        
        public override TActionBarStyle Style()
        {
            TActionBarStyle Result = default(TActionBarStyle);
            // Popups take the root's style, so every level of a session draws the same way.
            if (( RootMenu != null ) && !Object.Equals(this, RootMenu) )
            {
                Result = RootMenu.Style();
            }
            else
            {
                Result = base.Style();
            }
            return Result;
        }
        
        /// <summary>
        /// Starts a menu session with this bar as root unless one is already running. It runs the
        /// loop, executes the chosen action at run time, and always raises OnExitMenuLoop with the
        /// canceled flag.
        /// </summary>
        public virtual void TrackMenu()
        {
            bool LCanceled = false;
            if ( !InMenuLoop )
            {
                FRootMenu = this;
                LCanceled = true;
                if ( FOnEnterMenuLoop != null )
                {
                    FOnEnterMenuLoop(this);
                }
                try
                {
                    ProcessMenuLoop();
                    // Canceled is false only when an item was chosen and its action, taken as a
                    // TCustomAction, is enabled. A chosen item with an enabled action reports
                    // false; no choice reports true.
                    LCanceled =  ! (( FSelectedItem != null ) && ( ( FSelectedItem == null ) || ( FSelectedItem.Action as TCustomAction ) .Enabled ) );
                    if ( !DesignMode )
                    {
                        if ( FSelectedItem != null )
                        {
                            // At run time the usage data is reset and the bar repainted before the
                            // action executes, so the menu has disappeared from the screen when
                            // the action runs.
                            FSelectedItem.ResetUsageData();
                            Update();
                            ExecAction(FSelectedItem.Action);
                        }
                    }
                }
                finally
                {
                    if ( FOnExitMenuLoop != null )
                    {
                        FOnExitMenuLoop(this, LCanceled);
                    }
                }
            }
        }
        [Browsable(false)]
        public TAnimationStyle AnimationStyle
        {
            get
            {
                TAnimationStyle Result;
                Result = FAnimationStyle;
                return Result;
            }
            set {
                FAnimationStyle = value;
            }
        }
        [Browsable(false)]
        public bool AutoFocus
        {
            get
            {
                bool Result;
                Result = FAutoFocus;
                return Result;
            }
            set {
                FAutoFocus = value;
            }
        }
        [Browsable(false)]
        public int ExpandDelay
        {
            get
            {
                int Result;
                Result = FExpandDelay;
                return Result;
            }
            set {
                FExpandDelay = value;
            }
        }
        [Browsable(false)]
        public bool InMenuLoop
        {
            get
            {
                bool Result;
                Result = FInMenuLoop;
                return Result;
            }
            set {
                FInMenuLoop = value;
            }
        }
        [Browsable(false)]
        public TCustomActionControl ParentControl
        {
            get
            {
                TCustomActionControl Result;
                Result = FParentControl;
                return Result;
            }
            set {
                FParentControl = value;
            }
        }
        [Browsable(false)]
        public TMenuStack PopupStack
        {
            get
            {
                TMenuStack Result;
                Result = FPopupStack;
                return Result;
            }
        }
        [Browsable(false)]
        public TCustomActionMenuBar RootMenu
        {
            get
            {
                TCustomActionMenuBar Result;
                Result = FRootMenu;
                return Result;
            }
            set {
                FRootMenu = value;
            }
        }
        [Browsable(false)]
        public bool UseSystemFont
        {
			get
			{
				bool Result;
				Result = FUseSystemFont;
				return Result;
			}
			[param: In()]set
			{
				SetUseSystemFont(value);
			}
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnterMenuLoop()
        {
            TNotifyEvent Result = default(TNotifyEvent);
            Result = FOnEnterMenuLoop;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnterMenuLoop(TNotifyEvent Value)
        {
            FOnEnterMenuLoop = Value;
        }

        /// <summary>
        /// Each of these events holds a single handler: add replaces the current one, and remove
        /// clears it only when the exact same delegate is passed.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnEnterMenuLoop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
				set_OnEnterMenuLoop(value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ( Object.ReferenceEquals(get_OnEnterMenuLoop(), value) )
                {
                    set_OnEnterMenuLoop(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TExitMenuEvent get_OnExitMenuLoop()
        {
            TExitMenuEvent Result = default(TExitMenuEvent);
            Result = FOnExitMenuLoop;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExitMenuLoop(TExitMenuEvent Value)
        {
            FOnExitMenuLoop = Value;
        }

        [Browsable(false)]
        public event TExitMenuEvent OnExitMenuLoop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
				set_OnExitMenuLoop(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ( Object.ReferenceEquals(get_OnExitMenuLoop(), value) )
                {
                    set_OnExitMenuLoop(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetPopupClassEvent get_OnGetPopupClass()
        {
            TGetPopupClassEvent Result = default(TGetPopupClassEvent);
            Result = FOnGetPopupClass;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetPopupClass(TGetPopupClassEvent Value)
        {
            FOnGetPopupClass = Value;
        }

        [Browsable(false)]
        public event TGetPopupClassEvent OnGetPopupClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
				set_OnGetPopupClass(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ( Object.ReferenceEquals(get_OnGetPopupClass(), value) )
                {
                    set_OnGetPopupClass(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMenuPopupEvent get_OnPopup()
        {
            TMenuPopupEvent Result = default(TMenuPopupEvent);
            Result = FOnPopup;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPopup(TMenuPopupEvent Value)
        {
            FOnPopup = Value;
        }

        [Browsable(false)]
        public event TMenuPopupEvent OnPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
				set_OnPopup(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ( Object.ReferenceEquals(get_OnPopup(), value) )
                {
                    set_OnPopup(null);
                }
            }
        }
        static TCustomActionMenuBar()
        {
            // Forces the ActnMenus static initialisation to run before any menu bar is used, since
            // the constructor and the loop call into it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
        }

        /// <summary>
        /// Default animation follows the system settings. It runs only when AnimateWindow is
        /// supported, the system menu animation is on, and the parent allows animated popups or the
        /// popup is hiding. With menu fade on it blends; otherwise it unfolds.
        /// </summary>
        private static void AnimateMenuDefault([In] ref FoldAnimationState AState, [In] TCustomActionMenuBar Self)
        {
            LongBool LMenuAnimation = default(LongBool);
            Windows.SystemParametersInfo(Windows.SPI_GETMENUANIMATION, 0, ref LMenuAnimation, 0);
            if ( Elrevia.Vcl.Units.Controls.SupportsAnimateWindow )
            {
                if ( Self.FParentMenu.FAnimatePopups || !AState.Show )
                {
                    if ( LMenuAnimation != (LongBool) 0 )
                    {
                        Windows.SystemParametersInfo(Windows.SPI_GETMENUFADE, 0, ref LMenuAnimation, 0);
                        if ( LMenuAnimation != (LongBool) 0 )
                        {
                            Windows.AnimateWindow(Self.Handle, (uint) Self.FAnimateDuration, (uint) ( Windows.AW_BLEND | AnimationStyles.HideShow[ (AState.Show == true ? 1 : 0) ] ));
                        }
                        else
                        {
                            // The unfold direction compares the popup's top with the parent
                            // control's screen top. An item at screen y 300 with a popup Top of
                            // 200 gives 200 < 295, so entry 1 of the style array is used; entry 0
                            // is used otherwise.
                            AState.Position = Self.FParentControl.Parent.ClientToScreen(Self.FParentControl.BoundsRect.TopLeft);
                            Windows.AnimateWindow(Self.Handle, (uint) Self.FAnimateDuration, (uint) ( AnimationStyles.UnfoldAnimationStyle[(( Self.Top < AState.Position.Y - 5 ) ? 1 : 0)] | AnimationStyles.HideShow[ (AState.Show == true ? 1 : 0) ] ));
                        }
                    }
                }
            }
        }
        
        private static void AnimateMenuWithStyle([In] ref FoldAnimationState AState, [In] TCustomActionMenuBar Self, int[] Style)
        {
            // The style array is cloned so the shared arrays in AnimationStyles are never modified
            // here.
            Style = (int[])Style.Clone();
            if ( ( Elrevia.Vcl.Units.Controls.SupportsAnimateWindow && Self.FParentMenu.FAnimatePopups ) || !AState.Show )
            {
                AState.Position = Self.FParentControl.ClientToScreen(Elrevia.Vcl.Units.Types.Point(Self.FParentControl.Left, Self.FParentControl.Top));
                // A slide is not animated when hiding; other styles animate both ways.
                if ( Self.FAnimationStyle != TAnimationStyle.asSlide || AState.Show )
                {
                    // For a menu item the position is its offset plus its parent's Left and Top;
                    // any other control is converted to screen coordinates.
                    if ( Self.FParentControl is TCustomMenuItem )
                    {
                        AState.Position = Elrevia.Vcl.Units.Types.Point(Self.FParentControl.Left + Self.FParentControl.Parent.Left, Self.FParentControl.Top + Self.FParentControl.Parent.Top);
                    }
                    else
                    {
                        AState.Position = Self.FParentControl.Parent.ClientToScreen(Self.FParentControl.BoundsRect.TopLeft);
                    }
                    // Entry 1 of the style is chosen when the parent position lies more than 2
                    // pixels below the popup's Top, for example 300 against a Top of 100;
                    // otherwise entry 0 is used.
                    Windows.AnimateWindow(Self.Handle, (uint) Self.FAnimateDuration, (uint) ( Style[(( AState.Position.Y > Self.Top + 2 ) ? 1 : 0)] | AnimationStyles.HideShow[ (AState.Show == true ? 1 : 0) ] ));
                }
            }
        }

        /// <summary>
        /// Steps from the current selection through FindNext or FindPrevious until an acceptable
        /// item is found or null comes back, and reports whether one was found. In the form
        /// designer any item with a control is accepted, in design mode only enabled ones, and at
        /// run time only visible non-separators.
        /// </summary>
        private static bool FindNextSelectableItem([In] TCustomActionMenuBar Self, [In] bool Forward, ref TActionClientItem NextItem)
        {
            bool Result = false;
            Result = true;
            NextItem = Self.Selected;
            
            do
            {
                if ( Forward )
                {
                    NextItem = Self.FindNext(NextItem, true);
                }
                else
                {
                    NextItem = Self.FindPrevious(NextItem, true);
                }
                if ( NextItem != null && NextItem.Control != null )
                {
                    if ( ( TComponentHelper.get_ComponentState(Self) & TComponentState.csDesigning ) != 0 )
                    {
                        break;
                    }
                    else if ( Self.DesignMode )
                    {
                        if ( NextItem.Control.Enabled )
                        {
                            break;
                        }
                    }
                    else if ( !NextItem.Separator && NextItem.Control.Visible )
                    {
                        break;
                    }
                }
                Result = NextItem != null;
            }
            while ( Result );
            Result = !( NextItem == null );
            return Result;
        }

        /// <summary>
        /// Throws with the item's caption in the message when the item does not allow moving.
        /// </summary>
        private static void CheckMoveAllowed(TActionClientItem AnItem)
        {
            if ( ( AnItem.ChangesAllowed & TChangesAllowedSet.caMove ) == 0 )
            {
                ClassReference LClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle);
                throw ExceptionHelper.CreateFmt(LClass, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Consts), "Elrevia.Vcl.Consts:SMoveNotAllowed"), new object[]{AnItem.Caption});
            }
        }
        
        private static bool IsFontEqualToMenuFont([In] TCustomActionMenuBar Self)
        {
            bool Result = default(bool);
            // The menu font counts as unchanged only when name, style, colour, pitch, pixels per
            // inch, height and size all match the screen menu font.
            Result =  !( Self.Font.Name != Forms.Screen.MenuFont.Name || ( !Object.Equals(Self.Font.Style, Forms.Screen.MenuFont.Style) || ( Self.Font.Color != Forms.Screen.MenuFont.Color || ( Self.Font.Pitch != Forms.Screen.MenuFont.Pitch || ( Self.Font.PixelsPerInch != Forms.Screen.MenuFont.PixelsPerInch || ( Self.Font.Height != Forms.Screen.MenuFont.Height || Self.Font.Size != Forms.Screen.MenuFont.Size ) ) ) ) ) );
            return Result;
        }

    }
}
