/*
 * Forces the class constructors of the units this one relies on to run in a fixed order before it
 * finishes its own static setup. It also exposes small lookup tables of offsets, button alignments
 * and scroll-arrow directions for the action toolbar controls. Setup ends by calling ReservedInit,
 * which does nothing, so the class keeps no changing state of its own.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi; 
using Elrevia.Vcl; 

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Holder for unit-level data, with no instance members.
    /// </summary>
    public sealed class ActnCtrls /* UNIT */
    {
        /// <summary>
        /// Each RunClassConstructor call runs that type's static constructor at most once and
        /// returns at once if it already ran. ActnMan and ActnMenus are listed here, and ActnMenus
        /// also lists this class. When the chain starts on one thread, a type that is already being
        /// initialized is not re-entered and may be seen only partly set up.
        /// </summary>
        static ActnCtrls()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ListActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            // Runs last, after every listed dependency has been initialized.
            ReservedInit();
        } //SubInitialization


        public static void ReservedInit()
        {
        }  /*UNIT initialization*/

        /// <summary>
        /// Holds one private static field for each listed control type, each named after its type;
        /// all start as null.
        /// </summary>
        static class ButtonTypeAnchors
        {

            private static TCustomButtonControl TCustomButtonControl;
            private static TCustomUtilityButton TCustomUtilityButton;
            private static TCustomToolScrollBtn TCustomToolScrollBtn;
            private static TCustomDropDownButton TCustomDropDownButton;
            private static TCustomActionCombo TCustomActionCombo;
            private static TCustomComboControl TCustomComboControl;
            private static TCustomActionDockBar TCustomActionDockBar;
            private static TCustomActionToolBar TCustomActionToolBar;
            private static TActionToolBar TActionToolBar;


        } //ButtonTypeAnchors
        internal static readonly int[] Offset = new int[] {0, 1};
        /// <summary>
        /// Read by position: index 0 yields alRight and index 3 yields alTop.
        /// </summary>
        internal static readonly TAlign[] BtnAlignment = new TAlign[] {TAlign.alRight, TAlign.alLeft, TAlign.alBottom, TAlign.alTop};
        internal static readonly TScrollDirection[] ArrowDirection = new TScrollDirection[] {
            TScrollDirection.sdDown, TScrollDirection.sdUp, TScrollDirection.sdRight, TScrollDirection.sdLeft};
    } //ActnCtrls
} //Elrevia.Vcl.Units
