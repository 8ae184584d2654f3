/*
 * Provides the members of three ActnMenus types and one record. The first is an MDI menu button
 * that draws itself as a system caption control. The second is a window action that activates,
 * closes, restores or minimizes its Form. The third tracks DBXpress command and connection handles
 * and loaded module handles in thread lists, releasing them once in Dispose through FreeResources.
 * Handles enter through the Add methods and leave through the Remove and FreeModule methods.
 * ConnectionEntry pairs each connection with its optional callback.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using static Elrevia.Vcl.Units.ActnMenus;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomMDIMenuButton : TSpeedButton
    {
        /// <summary>
        /// Backing field for ButtonStyle; its integer value is the index into ButtonStyles when
        /// painting.
        /// </summary>
        internal TMDIButtonStyle FButtonStyle;

        /// <summary>
        /// Draws the whole client rectangle as a DFC_CAPTION frame control, OR-ing three flag sets.
        /// MouseStyles is indexed by hover (1 when the mouse is inside), ButtonStyles by the button
        /// style, and PushStyles by press state (1 when FState is bsDown). For example, hovering
        /// without pressing combines MouseStyles[1], the style's entry and PushStyles[0].
        /// </summary>
        protected internal override void Paint()
        {
            uint targetDC = Canvas.Handle;
            TRect rect = ClientRect;
            // DrawFrameControl takes the rectangle by reference, so a local copy of ClientRect is
            // passed rather than the property.
            Windows.DrawFrameControl(targetDC, ref rect, Windows.DFC_CAPTION,
                (uint)(MouseStyles[MouseInControl ? 1 : 0] | ButtonStyles[(int)ButtonStyle] | PushStyles[FState == TButtonState.bsDown ? 1 : 0]));
        }

        /// <summary>
        /// Browsable(false) keeps the property out of the designer's property grid; reads and
        /// writes go straight to FButtonStyle with no repaint.
        /// </summary>
        [Browsable(false)]
        public TMDIButtonStyle ButtonStyle
        {
            get
            {
                TMDIButtonStyle Result = FButtonStyle;
                return Result;
            }
            set
            {
                FButtonStyle = value;
            }
        }

        public TCustomMDIMenuButton(Component AOwner) : base(AOwner)
        {
        }
    }

    internal partial class InternalWindowAction : TWindowAction
    {
        internal TActionClientItem FClientItem;
        internal TCustomActionMainMenuBar FMenu;
        internal MdiWindowAction FMDIAction;

        /// <summary>
        /// The Disposed_ guard makes repeated calls do nothing. The owned client item is freed and
        /// its field set to null before the base destructor runs.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if (FClientItem != null)
                {
                    // FreeAndNil takes an object by reference, so the field goes through a
                    // temporary and is cast back, leaving it null.
                    object Temp_ = FClientItem;
                    SysUtils.FreeAndNil(ref Temp_);
                    FClientItem = Temp_ as TActionClientItem;
                }
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Target is ignored and the action always works on Form. Activate and restore send a
        /// message to the form window's parent with the form handle as wParam. Minimize calls
        /// ShowWindow directly. Close goes through Form.Close. Any other MDIAction value does
        /// nothing.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            switch (MDIAction)
            {
                case MdiWindowAction.maActivate:
                    Windows.SendMessage(Windows.GetParent(Form.Handle), Windows.WM_MDIACTIVATE, (int)Form.Handle, 0);
                    break;
                case MdiWindowAction.maClose:
                    Form.Close();
                    break;
                case MdiWindowAction.maRestore:
                    Windows.SendMessage(Windows.GetParent(Form.Handle), Windows.WM_MDIRESTORE, (int)Form.Handle, 0);
                    break;
                case MdiWindowAction.maMinimize:
                    Windows.ShowWindow(Form.Handle, Windows.SW_MINIMIZE);
                    break;
            }
        }

        /// <summary>
        /// Claims every target, including null, so the action is never filtered out by target.
        /// </summary>
        public override bool HandlesTarget(object Target)
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Keeps the action enabled whatever the target or window state.
        /// </summary>
        public override void UpdateTarget(object Target)
        {
            Enabled = true;
        }

        [Browsable(false)]
        public MdiWindowAction MDIAction
        {
            get
            {
                MdiWindowAction Result = FMDIAction;
                return Result;
            }
            set
            {
                FMDIAction = value;
            }
        }

        [Browsable(false)]
        public TActionClientItem ClientItem
        {
            get
            {
                TActionClientItem Result = FClientItem;
                return Result;
            }
            set
            {
                FClientItem = value;
            }
        }

        [Browsable(false)]
        public TCustomActionMainMenuBar Menu
        {
            get
            {
                TCustomActionMainMenuBar Result = FMenu;
                return Result;
            }
            set
            {
                FMenu = value;
            }
        }

        public InternalWindowAction(Component AOwner) : base(AOwner)
        {
        }
    }

    internal partial class InternalDisposable : IDisposable
    {
        /// <summary>
        /// Each list is created in the constructor and set to null by FreeResources, which is how a
        /// second release skips it. Commands and connections hold IntPtr handles; modules hold
        /// boxed int module handles.
        /// </summary>
        internal TThreadList FCommands;
        internal TThreadList FConnections;
        internal TThreadList FModules;
        protected internal bool Disposed_;

        /// <summary>
        /// Walks each list while it is locked and releases every entry. An exception from one entry
        /// is stored in CurrentException and then cleared, so the loop goes on to the next entry.
        /// An empty list has a final index of -1, so its loop body never runs.
        /// </summary>
        internal void FreeResources()
        {
            TList LockList;
            int I;
            int stepValue_, finalValue_;
            ConnectionEntry CallbackRecord;
            if (FCommands != null)
            {
                LockList = FCommands.LockList();
                for (I = 0, stepValue_ = 1, finalValue_ = LockList.Count - 1; stepValue_ > 0 ? I <= finalValue_ : I >= finalValue_; I += stepValue_)
                {
                    try
                    {
                        DBXpress.ISQLCommand_close(((IntPtr)LockList[I]));
                    }
                    catch (Exception E)
                    {
                        object Etemp_ = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                        Elrevia.Delphi.Units.System.CurrentException = Etemp_;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                }
                FCommands.UnlockList();
                object FCommandstemp_ = FCommands;
                SysUtils.FreeAndNil(ref FCommandstemp_);
                FCommands = FCommandstemp_ as TThreadList;
            }
            if (FConnections != null)
            {
                LockList = FConnections.LockList();
                for (I = 0, stepValue_ = 1, finalValue_ = LockList.Count - 1; stepValue_ > 0 ? I <= finalValue_ : I >= finalValue_; I += stepValue_)
                {
                    try
                    {
                        CallbackRecord = (ConnectionEntry)LockList[I];
                        // A connection with a registered callback has its callback option set to 0
                        // before it is disconnected.
                        if (CallbackRecord.FCallback != null)
                        {
                            DBXpress.ISQLConnection_SetOption(CallbackRecord.FConnection, TSQLConnectionOption.eConnCallBack, 0);
                        }
                        DBXpress.ISQLConnection_disconnect(CallbackRecord.FConnection);
                    }
                    catch (Exception E)
                    {
                        object Etemp_ = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                        Elrevia.Delphi.Units.System.CurrentException = Etemp_;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                }
                FConnections.UnlockList();
                object FConnectionstemp_ = FConnections;
                SysUtils.FreeAndNil(ref FConnectionstemp_);
                FConnections = FConnectionstemp_ as TThreadList;
            }
            if (FModules != null)
            {
                LockList = FModules.LockList();
                for (I = 0, stepValue_ = 1, finalValue_ = LockList.Count - 1; stepValue_ > 0 ? I <= finalValue_ : I >= finalValue_; I += stepValue_)
                {
                    try
                    {
                        Windows.FreeLibrary(((int)LockList[I]));
                    }
                    catch (Exception E)
                    {
                        object Etemp_ = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                        Elrevia.Delphi.Units.System.CurrentException = Etemp_;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                }
                FModules.UnlockList();
                object FModulestemp_ = FModules;
                SysUtils.FreeAndNil(ref FModulestemp_);
                FModules = FModulestemp_ as TThreadList;
            }
        }

        public InternalDisposable()
        {
            FCommands = new TThreadList();
            FConnections = new TThreadList();
            FModules = new TThreadList();
        }

        /// <summary>
        /// Runs FreeResources once; the Disposed_ flag turns later calls into no-ops, and
        /// SuppressFinalize removes the object from finalization.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FreeResources();
                GC.SuppressFinalize(this);
                Disposed_ = true;
            }
        }

        public void AddCommand(IntPtr Command)
        {
            FCommands.Add(Command);
        }

        public void RemoveCommand(IntPtr Command)
        {
            FCommands.Remove(Command);
        }

        /// <summary>
        /// New entries start with no callback; AddCallback attaches one later by matching the
        /// connection handle.
        /// </summary>
        public void AddConnection(IntPtr Connection)
        {
            ConnectionEntry CallbackRecord;
            CallbackRecord.FConnection = Connection;
            CallbackRecord.FCallback = null;
            FConnections.Add(CallbackRecord);
        }

        /// <summary>
        /// Removes only the first entry whose connection matches; the break also stops the loop
        /// before it reaches the shifted indices. Unlocking sits in finally so an exception cannot
        /// leave the list locked.
        /// </summary>
        public void RemoveConnection(IntPtr Connection)
        {
            int I, stepValue_, finalValue_;
            TList LockList = FConnections.LockList();
            try
            {
                for (I = 0, stepValue_ = 1, finalValue_ = LockList.Count - 1; stepValue_ > 0 ? I <= finalValue_ : I >= finalValue_; I += stepValue_)
                {
                    if (((ConnectionEntry)LockList[I]).FConnection == Connection)
                    {
                        LockList.Delete(I);
                        break;
                    }
                }
            }
            finally
            {
                FConnections.UnlockList();
            }
        }

        /// <summary>
        /// ConnectionEntry is a struct, so CallbackRecord is a copy. Changing FCallback only takes
        /// effect once the copy is written back to the list. An unknown connection leaves the list
        /// unchanged.
        /// </summary>
        public void AddCallback(IntPtr Connection, TSQLCallbackEvent Callback)
        {
            int I, stepValue_, finalValue_;
            TList LockList = FConnections.LockList();
            try
            {
                for (I = 0, stepValue_ = 1, finalValue_ = LockList.Count - 1; stepValue_ > 0 ? I <= finalValue_ : I >= finalValue_; I += stepValue_)
                {
                    ConnectionEntry CallbackRecord = (ConnectionEntry)LockList[I];
                    if (CallbackRecord.FConnection == Connection)
                    {
                        CallbackRecord.FCallback = Callback;
                        LockList[I] = CallbackRecord;
                        break;
                    }
                }
            }
            finally
            {
                FConnections.UnlockList();
            }
        }

        /// <summary>
        /// Mirrors AddCallback, storing null in a copy and writing it back. FreeResources then sees
        /// no callback and skips the option call.
        /// </summary>
        public void RemoveCallback(IntPtr Connection)
        {
            int I, stepValue_, finalValue_;
            TList LockList = FConnections.LockList();
            try
            {
                for (I = 0, stepValue_ = 1, finalValue_ = LockList.Count - 1; stepValue_ > 0 ? I <= finalValue_ : I >= finalValue_; I += stepValue_)
                {
                    ConnectionEntry CallbackRecord = (ConnectionEntry)LockList[I];
                    if (CallbackRecord.FConnection == Connection)
                    {
                        CallbackRecord.FCallback = null;
                        LockList[I] = CallbackRecord;
                        break;
                    }
                }
            }
            finally
            {
                FConnections.UnlockList();
            }
        }

        public void AddModule([HMODULE] int Module)
        {
            FModules.Add(Module);
        }

        /// <summary>
        /// Calls FreeLibrary only for a handle found in the list, then removes that first match. An
        /// unlisted handle is neither freed nor reported.
        /// </summary>
        public void FreeModule([HMODULE] int Module)
        {
            int I, stepValue_, finalValue_;
            TList LockList = FModules.LockList();
            try
            {
                for (I = 0, stepValue_ = 1, finalValue_ = LockList.Count - 1; stepValue_ > 0 ? I <= finalValue_ : I >= finalValue_; I += stepValue_)
                {
                    if (((int)LockList[I]) == Module)
                    {
                        Windows.FreeLibrary(((int)LockList[I]));
                        LockList.Delete(I);
                        break;
                    }
                }
            }
            finally
            {
                FModules.UnlockList();
            }
        }

        /// <summary>
        /// These members forward to TObjectHelper, passing either the instance or the class
        /// reference they are given.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(ClassReference Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(ClassReference Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ClassReference Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(ClassReference Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(ClassReference Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(ClassReference Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(ClassReference Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    /// <summary>
    /// Auto layout lets the runtime order the fields, since the record is only stored in the
    /// connection list.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ConnectionEntry
    {
        public IntPtr FConnection;
        public TSQLCallbackEvent FCallback;
    }
}
