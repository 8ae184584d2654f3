/*
 * Tracks the action menu bars that are alive and reacts on their behalf to window messages seen
 * through a call-window hook. AddMenuToList and RemoveMenuFromList maintain MenuList, creating it
 * on the first add and freeing it when the last menu leaves. CallWndHook hands move and MDI
 * messages to ProcessHookMessage, closes an active popup on activation and calls
 * UpdateActnMenusProc on a settings change. It then always passes the message down the chain
 * through MenuCallWndHook. RegisterActnBarStyle and UnRegisterActnBarStyle maintain the style list
 * held in ActnMan.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi; 
using Elrevia.Vcl; 

namespace Elrevia.Vcl.Units
{
    public sealed class ActnMenus /* UNIT */
    {
        static ActnMenus()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ShadowWnd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MMSystem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ListActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            // Clears the callback, the hook handle and the menu list after the dependencies are
            // set up, leaving ActiveMenu as it is.
            ResetState();
        } //SubInitialization

        
        /// <summary>
        /// Called from CallWndHook on WM_SETTINGCHANGE when it is not null.
        /// </summary>
        public static TUpdateActnMenusProc UpdateActnMenusProc = null;
        internal static uint MenuCallWndHook = 0;
        internal static ItemList MenuList = null;
        internal static TCustomActionMenuBar ActiveMenu = null;
        /// <summary>
        /// Takes the parent of the message's target window and, when there is one, looks up the
        /// control for it. It then scans MenuList for the first main menu bar whose parent form is
        /// that control. MenuList must be non-null here; an empty list skips the loop because
        /// Stop32 is -1.
        /// </summary>
        internal static void ProcessHookMessage(ref WindowMessage Msg)
        {
            
            int HWND1, I;
            TCustomForm FOwnerForm;
            TWinControl WinControl;
            HWND1 = (int) Windows.GetParent(Msg.Msg.hwnd);
            if (HWND1 != 0) 
            {
                WinControl = Controls.FindControl((uint) HWND1);
                I = 0;
                int Stop32 = MenuList.Count - 1;
                if (I <= Stop32) do
                {
                    FOwnerForm = Forms.GetParentForm((TControl) MenuList[I], true);
                    if (object.Equals(FOwnerForm, WinControl) && MenuList[I] is TCustomActionMainMenuBar) {
                        // A destroy message on a TForm with exactly one MDI child calls
                        // MDIChildRestored. Every other matching message, including WM_MOVE and
                        // WM_MDIGETACTIVE, calls GetActiveMDIChild.
                        if (Msg.Msg.message == Messages.WM_MDIDESTROY && FOwnerForm is TForm && ((FOwnerForm)
                        as TForm).MDIChildCount == 1) 
                        {
                            TCustomActionMainMenuBar TActionMainMenuBar = (MenuList[I] as TCustomActionMainMenuBar);
                            TActionMainMenuBar.MDIChildRestored();
                        }
                        else 
                        {
                            TCustomActionMainMenuBar TCustomActionMainMenuBar = (MenuList[I] as TCustomActionMainMenuBar);
                            TCustomActionMainMenuBar.GetActiveMDIChild();
                        }
                        // Stops at the first match, so at most one menu bar acts on the message.
                        break;
                    }
                    ++I;
                } while (I != Stop32+1);            }
        }  //ProcessHookMessage

        /// <summary>
        /// Keeping the delegate in a static readonly field keeps it reachable for the life of the
        /// type, so a function pointer made from it stays valid.
        /// </summary>
        internal readonly static TFNHookProc CallWndHookDelegate = new TFNHookProc(CallWndHook);
        /// <summary>
        /// Copies the CWPSTRUCT that lparam points to before checking Code, and acts only when Code
        /// is HC_ACTION. Whatever the code or message, the result comes from CallNextHookEx, so
        /// later hooks in the chain still see the message.
        /// </summary>
        internal static int CallWndHook(int Code, int wparam, int lparam)
        {
            int Result = 0;
            WindowMessage Msg = new WindowMessage();
            
            Msg.Msg = (tagCWPSTRUCT) Marshal.PtrToStructure(new IntPtr(lparam), typeof(tagCWPSTRUCT));
            if (Code == Windows.HC_ACTION) {
                switch (Msg.Msg.message) {
                    case Messages.WM_MOVE:
                    case Messages.WM_MDIDESTROY:
                    case Messages.WM_MDIGETACTIVE:
                        ProcessHookMessage(ref Msg);
                        break;
                    case Messages.WM_ACTIVATE:
                        // The is test is false for a null ActiveMenu, so with no menu nothing is
                        // closed.
                        if (ActiveMenu is TCustomActionPopupMenu)
                            ActiveMenu.CloseMenu();
                        break;
                    case Messages.WM_SETTINGCHANGE:
                        if (UpdateActnMenusProc != null)
                            UpdateActnMenusProc();
                        break;
                }
            }
            Result = Windows.CallNextHookEx(MenuCallWndHook, Code, wparam, lparam);
            return Result;
        }  //CallWndHook

        /// <summary>
        /// Creates the list on first use; null menus and menus already in the list are not added.
        /// </summary>
        internal static void AddMenuToList(TCustomActionMenuBar Menu)
        {
            if (MenuList == null)
                MenuList = new ItemList();
            if (Menu != null && !(MenuList.IndexOf(Menu) != -1))
                MenuList.Add(Menu);
        }  //AddMenuToList

        /// <summary>
        /// When the last menu is removed, the list is freed and MenuList becomes null, so the next
        /// AddMenuToList starts a new list. A null MenuList makes the call do nothing.
        /// </summary>
        internal static void RemoveMenuFromList(TCustomActionMenuBar Menu)
        {
            if (MenuList != null) {
                MenuList.Remove(Menu);
                if (MenuList.Count == 0) 
                {
                    // FreeAndNil takes an object by reference, so the list passes through an
                    // object local and the nulled value is copied back.
                    object List = MenuList;
                    SysUtils.FreeAndNil(ref List);
                    MenuList = List as ItemList;
                }
            }
        }  //RemoveMenuFromList

        internal static readonly ushort[] ButtonStyles = new ushort[] {1, 3, 0};
        internal static readonly ushort[] MouseStyles = new ushort[] {0, 0x1000};
        internal static readonly ushort[] PushStyles = new ushort[] {0, 0x200};
        /// <summary>
        /// Creates the shared list in ActnMan on first use and files the style under its style
        /// name. A style whose name is already listed is not added, so the first registration for a
        /// name wins.
        /// </summary>
        public static void RegisterActnBarStyle(TActionBarStyleEx AStyle)
        {
            if (ActnMan.ActionBarStyles == null)
                ActnMan.ActionBarStyles = new TActionBarStyleList();
            if (!(ActnMan.ActionBarStyles.IndexOf(AStyle.GetStyleName()) != -1))
                ActnMan.ActionBarStyles.AddObject(AStyle.GetStyleName(), AStyle);
        }  //RegisterActnBarStyle
        /// <summary>
        /// Looks the style up by object, not by name, so a style skipped as a duplicate name is not
        /// found and nothing is deleted. An emptied list is freed and set to null. ActionBarStyles
        /// must be non-null on entry.
        /// </summary>
        public static void UnRegisterActnBarStyle(TActionBarStyleEx AStyle)
        {
            int I;
            I = ActnMan.ActionBarStyles.IndexOfObject(AStyle);
            if (I != -1) 
            {
                ActnMan.ActionBarStyles.Delete(I);
            }
            if (ActnMan.ActionBarStyles.Count == 0) 
            {
                object Styles = ActnMan.ActionBarStyles;
                SysUtils.FreeAndNil(ref Styles);
                ActnMan.ActionBarStyles = Styles as TActionBarStyleList;
            }
        }  //UnRegisterActnBarStyle

        public static void ResetState()
        {
            UpdateActnMenusProc = null;
            MenuCallWndHook = 0;
            MenuList = null;
        }  /*UNIT initialization*/

        /// <summary>
        /// Holds one private static field for each listed menu type, each named after its type; all
        /// start as null.
        /// </summary>
        static class MenuTypeAnchors
        {

            private static TMenuStack TMenuStack;
            private static TActionBarStyleEx TActionBarStyleEx;
            private static TAnimationStyle TAnimationStyle;
            private static TMenuPopupEvent TMenuPopupEvent;
            private static TExitMenuEvent TExitMenuEvent;
            private static TCustomActionMenuBar TCustomActionMenuBar;
            private static TCustomMenuExpandBtn TCustomMenuExpandBtn;
            private static TCustomActionPopupMenu TCustomActionPopupMenu;
            private static TCustomizeActionToolBar TCustomizeActionToolBar;
            private static TCustomizeActionLink TCustomizeActionLink;
            private static TCustomizeActionClientItem TCustomizeActionClientItem;
            private static TMDIButtonStyle TMDIButtonStyle;
            private static TCustomMDIMenuButton TCustomMDIMenuButton;
            private static TCustomActionMainMenuBar TCustomActionMainMenuBar;
            private static TActionMainMenuBar TActionMainMenuBar;
            private static TMenuEdges TMenuEdges;
            private static TCustomMenuItem TCustomMenuItem;
            private static TCustomMenuButton TCustomMenuButton;
            private static TCustomAddRemoveItem TCustomAddRemoveItem;
            private static TUpdateActnMenusProc TUpdateActnMenusProc;


        } //MenuTypeAnchors
    } //ActnMenus
} //Elrevia.Vcl.Units
