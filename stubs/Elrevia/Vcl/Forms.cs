// Stand-in for the runtime library's Forms unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TWindowState : byte
    {
        wsNormal, wsMinimized, wsMaximized
    }

    public enum TPosition : byte
    {
        poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter, poDesktopCenter, poMainFormCenter, poOwnerFormCenter
    }

    public enum TFormBorderStyle : byte
    {
        bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin
    }

    public enum TFormStyle : byte
    {
        fsNormal, fsMDIChild, fsMDIForm, fsStayOnTop
    }

    public enum TBorderIcon : byte
    {
        biSystemMenu, biMinimize, biMaximize, biHelp
    }

    [TSetElementType(typeof(TBorderIcon)), Flags]
    public enum TBorderIcons : byte
    {
        biSystemMenu = 1, biMinimize = 2, biMaximize = 4, biHelp = 8
    }

    public enum TMonitorDefaultTo : byte
    {
        mdNearest, mdNull, mdPrimary
    }

    /// <summary>How a form made with CreateNew is set up (only the default is used).</summary>
    public enum CreateNewMode : byte
    {
        Default
    }

    public delegate void TIdleEvent(object Sender, ref bool Done);
    public delegate bool TWindowHook(ref TMessage Message);

    /// <summary>The multiple-document part of a form.</summary>
    public interface IMDIForm
    {
        int MDIChildCount { get; }
        TForm get_MDIChildren(int I);
        TFormStyle GetFormStyle();
    }

    /// <summary>A display monitor: one virtual 1024x768 screen.</summary>
    public class TMonitor : MarshalByRefObject
    {
        public int Left { get { return 0; } }
        public int Top { get { return 0; } }
        public int Width { get { return 1024; } }
        public int Height { get { return 768; } }

        public TRect WorkareaRect
        {
            get { return new TRect(0, 0, Width, Height); }
        }
    }

    /// <summary>
    /// A form: a control container that never shows. ShowModal returns the modal result of the
    /// default button (the button whose Default is set), or mrNone when there is none.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Forms")]
    public class TCustomForm : TWinControl, IMDIForm
    {
        public TCustomForm()
        {
        }

        public TCustomForm(Component AOwner) : base(AOwner)
        {
            FVisible = false;
            Units.Forms.Screen.AddForm(this);
        }

        [TIdentifier("CreateNew")]
        public TCustomForm(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy) : this(AOwner)
        {
        }

        private TCanvas FCanvas;

        public TCanvas Canvas
        {
            get { return FCanvas ?? (FCanvas = new TControlCanvas()); }
        }

        public TFormBorderStyle BorderStyle { get; set; } = TFormBorderStyle.bsSizeable;

        public TBorderIcons BorderIcons { get; set; } = TBorderIcons.biSystemMenu | TBorderIcons.biMinimize | TBorderIcons.biMaximize;

        public TPosition Position { get; set; }

        public TWindowState WindowState { get; set; }

        public TFormStyle FormStyle { get; set; }

        public int ModalResult { get; set; }

        public TFormStyle GetFormStyle()
        {
            return FormStyle;
        }

        /// <summary>No child windows exist: a form has no MDI children.</summary>
        public int MDIChildCount
        {
            get { return 0; }
        }

        public TForm get_MDIChildren(int I)
        {
            throw new ArgumentOutOfRangeException("I");
        }

        /// <summary>Logs the form and returns the modal result of its default button.</summary>
        public virtual int ShowModal()
        {
            // The library's ShowModal shows the form and waits until the user closes it. This stub
            // returns at once and never shows the form. Its result is the ModalResult of the first
            // button with Default set, found by a depth-first search of the child controls. If no
            // such button exists, the result is mrNone.
            int Result = Units.Controls.mrNone;
            foreach (TButton Button in Units.Forms.FindButtons(this))
            {
                if (Button.Default)
                {
                    Result = (int)Button.ModalResult;
                    break;
                }
            }
            ModalResult = Result;
            Console.Error.WriteLine("ShowModal: " + Caption + " -> " + Result);
            return Result;
        }

        public void Close()
        {
            // This stub only hides the form. The library's Close also runs the form's close-query
            // and close handling, and closing the main form ends the application.
            Visible = false;
        }

        public override void Destroy()
        {
            Units.Forms.Screen.RemoveForm(this);
            base.Destroy();
        }
    }

    [TUnitName("Elrevia.Vcl.Forms")]
    public class TForm : TCustomForm
    {
        public TForm()
        {
        }

        public TForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TForm(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy) : base(AOwner, Dummy)
        {
        }
    }

    /// <summary>A non-visual container of components.</summary>
    [TUnitName("Elrevia.Vcl.Forms")]
    public class TDataModule : Component, IComponentHost, IPersistentObject
    {
        protected internal bool Disposed_;

        public TDataModule()
        {
        }

        public TDataModule(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        [TIdentifier("CreateNew")]
        public TDataModule(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy) : this(AOwner)
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        void IComponentHost.SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
        void IComponentHost.Loaded() { TComponentHelper.Loaded(this); }
        void IComponentHost.Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
        void IComponentHost.PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void IComponentHost.ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentHost.WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void IComponentHost.SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
        void IComponentHost.Updating() { TComponentHelper.Updating(this); }
        void IComponentHost.Updated() { TComponentHelper.Updated(this); }
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentHost.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentHost.ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void IPersistentObject.DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
        MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }

        /// <summary>Class reference of TDataModule.</summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TDataModuleFactory : ClassReference
        {
            public static TDataModuleFactory Instance;

            public TDataModuleFactory()
            {
                FInstanceTypeHandle = typeof(TDataModule).TypeHandle;
            }

            static TDataModuleFactory()
            {
                Instance = new TDataModuleFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDataModule).TypeHandle);
            }

            public virtual object CreateInstance(Component AOwner)
            {
                return new TDataModule(AOwner);
            }
        }
    }

    /// <summary>
    /// The application object of a program without windows: its properties are kept as set,
    /// Terminate only raises Terminated (the host process keeps running).
    /// </summary>
    public class TApplication : Component, IComponentHost, IPersistentObject
    {
        internal List<TWindowHook> FHooks = new List<TWindowHook>();

        public TApplication()
        {
            try
            {
                ExeName = System.Reflection.Assembly.GetEntryAssembly()?.Location ?? AppDomain.CurrentDomain.BaseDirectory;
            }
            catch (Exception)
            {
                ExeName = AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public string Title { get; set; } = "";

        public string ExeName { get; set; }

        public uint Handle { get; set; }

        public bool ShowMainForm { get; set; } = true;

        public bool Terminated { get; set; }

        public bool HintShortCuts { get; set; } = true;

        public bool ShowHint { get; set; } = true;

        public string Hint { get; set; } = "";

        public TForm MainForm { get; set; }

        public TIdleEvent OnIdle { get; set; }

        /// <summary>No message queue exists: nothing to process.</summary>
        public void ProcessMessages()
        {
        }

        public void Terminate()
        {
            Terminated = true;
            Console.Error.WriteLine("Application.Terminate: " + Title);
        }

        public void HookMainWindow(TWindowHook Hook)
        {
            FHooks.Add(Hook);
        }

        public void UnhookMainWindow(TWindowHook Hook)
        {
            FHooks.Remove(Hook);
        }

        /// <summary>Creates an instance of the class with the application as owner (a form or data module).</summary>
        public void CreateForm([TAliasType(typeof(ClassReference))] ClassReference InstanceClass, ref object Reference)
        {
            Reference = Activator.CreateInstance(InstanceClass.InstanceType(), new object[] { this });
            if (MainForm == null && Reference is TForm)
                MainForm = (TForm)Reference;
        }

        public void ActivateHint(TPoint CursorPos)
        {
        }

        public void CancelHint()
        {
        }

        public void HandleException(object Sender)
        {
            Console.Error.WriteLine("Application.HandleException: " + Elrevia.Delphi.Units.System.CurrentException);
        }

        public bool HelpCommand(int Command, int Data)
        {
            return false;
        }

        public bool HelpContext(int Context)
        {
            return false;
        }

        public bool IsHintMsg(ref tagMSG Msg)
        {
            return false;
        }

        public bool IsMDIMsg(ref tagMSG Msg)
        {
            return false;
        }

        public bool IsKeyMsg(ref tagMSG Msg)
        {
            return false;
        }

        void IComponentHost.SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
        void IComponentHost.Loaded() { TComponentHelper.Loaded(this); }
        void IComponentHost.Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
        void IComponentHost.PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void IComponentHost.ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentHost.WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void IComponentHost.SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
        void IComponentHost.Updating() { TComponentHelper.Updating(this); }
        void IComponentHost.Updated() { TComponentHelper.Updated(this); }
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentHost.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentHost.ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void IPersistentObject.DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
        MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }
    }

    /// <summary>The screen: one monitor, the forms that exist, a settable cursor.</summary>
    public class TScreen : MarshalByRefObject
    {
        internal List<TCustomForm> FForms = new List<TCustomForm>();
        internal TMonitor FMonitor = new TMonitor();

        public TCursor Cursor { get; set; }

        public TFont MenuFont { get; } = new TFont();

        public TCustomForm ActiveForm { get; set; }

        public int CustomFormCount
        {
            get { lock (FForms) return FForms.Count; }
        }

        public TCustomForm get_CustomForms(int Index)
        {
            lock (FForms) return FForms[Index];
        }

        internal void AddForm(TCustomForm Form)
        {
            lock (FForms) FForms.Add(Form);
        }

        internal void RemoveForm(TCustomForm Form)
        {
            lock (FForms) FForms.Remove(Form);
            if (ReferenceEquals(ActiveForm, Form))
                ActiveForm = null;
        }

        public TMonitor MonitorFromPoint(TPoint Point, TMonitorDefaultTo MonitorDefault = TMonitorDefaultTo.mdNearest)
        {
            // This stub ignores the point, the rectangle and MonitorDefault, and always gives the
            // one 1024x768 monitor; the library picks the monitor that holds the point or
            // rectangle.
            return FMonitor;
        }

        public TMonitor MonitorFromRect(TRect Rect, TMonitorDefaultTo MonitorDefault = TMonitorDefaultTo.mdNearest)
        {
            return FMonitor;
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Forms /* UNIT */
    {
        static Forms()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public static TApplication Application = new TApplication();

        public static TScreen Screen = new TScreen();

        /// <summary>No keyboard exists: no key is down.</summary>
        public static TShiftState KeyboardStateToShiftState()
        {
            return new TShiftState();
        }

        /// <summary>The form a control sits on (the topmost form when TopForm), or null.</summary>
        public static TCustomForm GetParentForm(TControl Control, bool TopForm = true)
        {
            TControl C = Control;
            // This stub ignores TopForm and always climbs to the topmost parent, giving null when
            // that is not a form. With TopForm false, the library stops instead at the nearest
            // form, including the control itself.
            while (C.Parent != null)
                C = C.Parent;
            return C as TCustomForm;
        }

        /// <summary>True when the caption's hot key (the letter after '&amp;') is the character.</summary>
        public static bool IsAccel(ushort VK, string Str)
        {
            string HotKey = Menus.GetHotkey(Str);
            return HotKey.Length == 1 && char.ToUpperInvariant(HotKey[0]) == char.ToUpperInvariant((char)VK);
        }

        internal static IEnumerable<TButton> FindButtons(TWinControl Parent)
        {
            for (int I = 0; I < Parent.ControlCount; I++)
            {
                TControl Control = Parent.get_Controls(I);
                if (Control is TButton)
                    yield return (TButton)Control;
                else if (Control is TWinControl)
                    foreach (TButton Button in FindButtons((TWinControl)Control))
                        yield return Button;
            }
        }
    }
}
