/*
 * Holds the shared state and helper routines for action bars: a designer hook, the global list of
 * registered bar styles, a default style name, custom message numbers and a default schedule
 * string. The static constructor first forces its dependency units to initialize, then calls
 * RegisterDescendantGroups, which clears ActionBarStyles and groups the color map and action
 * client classes with TControl. NotifyDesigner forwards bar changes to ActionBarDesigner when one
 * is set. AddActions collects the actions of one category into a growing array, while ColorProc
 * and FontColorProc copy colors from a color map onto a bar.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi; 
using Elrevia.Vcl; 

namespace Elrevia.Vcl.Units
{
    public sealed class ActnMan /* UNIT */
    {
        static ActnMan()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            // Sets ActionBarStyles to null, so whatever list it held before this point is dropped.
            RegisterDescendantGroups();
        } //SubInitialization

        public const ushort CM_ITEMSELECTED = 0xB402;
        public const ushort CM_ITEMCLICKED = 0xB403;
        public const ushort CM_ITEMKEYED = 0xB404;
        public const ushort CM_SCROLLCLICKED = 0xB406;
        public const ushort CM_RESETBAR = 0xB409;
        public const ushort CM_ENTERMENULOOP = 0xB410;
        public const ushort CM_ITEMDROPPOINT = 0xB411;
        /// <summary>
        /// Combines the modify, move and delete flags into one set.
        /// </summary>
        public const ChangesAllowed caAllChanges = ChangesAllowed.caModify | ChangesAllowed.caMove | ChangesAllowed.caDelete;
        public static readonly TDragMode[] ControlDragMode = new TDragMode[] {TDragMode.dmManual, TDragMode.dmAutomatic};
        /// <summary>
        /// Twenty-six name=value lines, one for each name from 0 through 25, each ended by CRLF;
        /// the values never decrease as the name rises.
        /// </summary>
        public static readonly string cDefaultSchedule = 
                  "0=3\r\n" + 
                  "1=3\r\n" + 
                  "2=6\r\n" + 
                  "3=9\r\n" + 
                  "4=12\r\n" + 
                  "5=12\r\n" + 
                  "6=17\r\n" + 
                  "7=17\r\n" + 
                  "8=17\r\n" + 
                  "9=23\r\n" + 
                  "10=23\r\n" + 
                  "11=23\r\n" + 
                  "12=23\r\n" + 
                  "13=23\r\n" + 
                  "14=31\r\n" + 
                  "15=31\r\n" + 
                  "16=31\r\n" + 
                  "17=31\r\n" + 
                  "18=31\r\n" + 
                  "19=31\r\n" + 
                  "20=31\r\n" + 
                  "21=31\r\n" + 
                  "22=31\r\n" + 
                  "23=31\r\n" + 
                  "24=31\r\n" + 
                  "25=31\r\n";
        
        public static IActionBarDesigner ActionBarDesigner = null;
        public static TActionBarStyleList ActionBarStyles = null;
        public static string DefaultActnBarStyle;
        /// <summary>
        /// Forwards a change only when ActionBarDesigner is set. A null bar is passed on as is,
        /// while a non-null bar must have Designable true. With no designer the call does nothing.
        /// </summary>
        public static void NotifyDesigner(TCustomActionBar ActionBar)
        {

            if ((ActionBarDesigner != null))
            {
                if (ActionBar == null || ActionBar.Designable == true)
                {
                    ActionBarDesigner.Modified(ActionBar);
                }
            }
        }  //NotifyDesigner

        /// <summary>
        /// Appends to Actions every action in ActionList whose Category equals ACategory, ignoring
        /// case, and returns the new length. The array is first grown by the full action count,
        /// filled from index Result, then cut back to the entries written. Example: 2 existing
        /// actions and a list of 5 with 3 matches grows the array to 7, fills indexes 2 to 4,
        /// shrinks it to 5 and returns 5. A null ActionList leaves Actions untouched and returns
        /// its current length, which is 0 when it is null.
        /// </summary>
        internal static int AddActions(ref Elrevia.Vcl.TContainedAction[] Actions, TCustomActionList ActionList, 
            string ACategory)
        {
            int Result = (Actions != null ? Actions.Length : 0);
            if (ActionList != null) 
            {
                global::System.Array.Resize(ref Actions, Result + ActionList.ActionCount);
                int I = 0;
                int Stop30 = ActionList.ActionCount - 1;
                // The guard skips the loop for an empty list, where Stop30 is -1 and the do-while
                // would otherwise run once.
                if (I <= Stop30) do 
                {
                    string S = ActionList.get_Actions(I).Category;
                    
                    int S1 = string.Compare(S, ACategory, true);
                    if (S1 == 0){
                    
                        Actions[Result] = ActionList.get_Actions(I);
                        ++Result;
                    }
                    ++I;
                } while (I != Stop30+1);
                global::System.Array.Resize(ref Actions, Result);
            }

            return Result;
        }  //AddActions

        /// <summary>
        /// Compares the name parts of two entries as text, ignoring case, and returns a negative,
        /// zero or positive value. Names are not read as numbers, so "10" sorts before "2".
        /// </summary>
        internal static int PrioritySort(TStringList List, int Index1, int Index2)
        {
            int Result = 0;
            string N1, N2;
            N1 = List.get_Names(Index1);
            N2 = List.get_Names(Index2);
            int Result1 = string.Compare(N1, N2, true);
            Result = Result1;
            return Result;
        }  //PrioritySort

        /// <summary>
        /// Popup menus take MenuColor and all other bars take Color. The repaint is requested only
        /// when the bar already has a window handle. A null bar is ignored, but Colors must be
        /// non-null.
        /// </summary>
        internal static void ColorProc(TCustomActionBar ActionBar, TCustomActionBarColorMap Colors)
        {
            
            if (ActionBar != null)
            {
                if (ActionBar is TCustomActionPopupMenu)
                    ActionBar.Color = Colors.MenuColor;
                else ActionBar.Color = Colors.Color;
                if (ActionBar.HandleAllocated()) 
                    ActionBar.Invalidate();
            }
        }  //ColorProc

        /// <summary>
        /// Writes the font color only when it differs from the map's FontColor; a null bar is
        /// ignored.
        /// </summary>
        internal static void FontColorProc(TCustomActionBar ActionBar, TCustomActionBarColorMap Colors)
        {
            
            if (ActionBar != null)
                if (ActionBar.Font.Color != Colors.FontColor) 
                    ActionBar.Font.Color = Colors.FontColor;
        }  //FontColorProc

        internal static readonly int[] SepSize = new int[] {0, 2};
        internal static readonly TBrushStyle[] BrushStyle = new TBrushStyle[] {TBrushStyle.bsSolid, TBrushStyle.bsClear};
        /// <summary>
        /// Also runs from the static constructor, and calling it again later discards the current
        /// style list as well.
        /// </summary>
        public static void RegisterDescendantGroups()
        {
            ActionBarStyles = null;
            Classes.GroupDescendentsWith((ClassReference) TCustomActionBarColorMap.ColorMapClass.Instance, (ClassReference) TControl.TControlFactory.Instance);
            Classes.GroupDescendentsWith((ClassReference) TActionClient.TActionClientFactory.Instance, (ClassReference) TControl.TControlFactory.Instance);
        }  /*UNIT initialization*/

        /// <summary>
        /// Holds one private static field for each listed action type, delegate or interface, each
        /// named after its type; all start as null.
        /// </summary>
        static class ActionTypeAnchors
        {

            private static TStyleChanged TStyleChanged;
            private static TActionProc TActionProc;
            private static TActionBarStyle TActionBarStyle;
            private static TCustomActionManager TCustomActionManager;
            private static TActionManager TActionManager;
            private static TActionListItem TActionListItem;
            private static TBackgroundLayout TBackgroundLayout;
            private static TChangesAllowed TChangesAllowed;
            private static TChangesAllowedSet TChangesAllowedSet;
            private static TActionClient TActionClient;
            private static TActionBarItem TActionBarItem;
            private static TCaptionOptions TCaptionOptions;
            private static TActionClientLink TActionClientLink;
            private static TMergeRange TMergeRange;
            private static TActionClientItem TActionClientItem;
            private static TActionDragBaseClass TActionDragBaseClass;
            private static TActionDragObject TActionDragObject;
            private static TCategoryDragObject TCategoryDragObject;
            private static TActionItemDragObject TActionItemDragObject;
            private static TBarOrientation TBarOrientation;
            private static TControlCreatedEvent TControlCreatedEvent;
            private static TBarEdge TBarEdge;
            private static TCustomActionBar TCustomActionBar;
            private static TCMItemMsg TCMItemMsg;
            private static TCustomActionControl TCustomActionControl;
            private static IActionBarDesigner IActionBarDesigner;
            private static TXToolDockForm TXToolDockForm;
            private static TActionBarStyleList TActionBarStyleList;


        } //ActionTypeAnchors
    } //ActnMan
} //Elrevia.Vcl.Units
