// Stand-in for the runtime library's ExtCtrls unit, which can't be had; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A timer. Its ticks come from the window message loop, which a program without windows
    /// does not have, so it keeps its settings and never fires.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public class TTimer : Component, IComponentHost, IPersistentObject
    {
        /// <summary>
        /// This stub never reads Enabled, Interval or OnTimer, so the handler is never called; the
        /// library's timer calls OnTimer about every Interval milliseconds while Enabled is true
        /// and Interval is not zero.
        /// </summary>
        public TTimer(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public bool Enabled { get; set; } = true;

        public uint Interval { get; set; } = 1000;

        public TNotifyEvent OnTimer { get; set; }

        [Variant]
        public object Tag
        {
            get { return TComponentHelper.GetTag(this); }
            set { TComponentHelper.SetTag(this, value); }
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
    }

    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public class TPanel : TCustomControl
    {
        public TPanel()
        {
        }

        public TPanel(Component AOwner) : base(AOwner)
        {
            FWidth = 185;
            FHeight = 41;
        }

        public bool DoubleBuffered { get; set; }
    }

    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public class TImage : TGraphicControl
    {
        private TPicture FPicture = new TPicture();

        public TImage()
        {
        }

        public TImage(Component AOwner) : base(AOwner)
        {
        }

        public TPicture Picture
        {
            get { return FPicture; }
        }

        /// <summary>
        /// Center is only stored in this stub and changes nothing, since no picture is ever drawn;
        /// in the library it centres the picture in the control.
        /// </summary>
        public bool Center { get; set; }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class ExtCtrls /* UNIT */
    {
        static ExtCtrls()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
