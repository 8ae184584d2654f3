// Stand-in for the runtime library's ImgList unit, which can't be had; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>A list of same-sized images; only its sizes are kept (nothing is drawn).</summary>
    [TUnitName("Elrevia.Vcl.ImgList")]
    public class TCustomImageList : Component, IComponentHost, IPersistentObject
    {
        public TCustomImageList(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public int Width { get; set; } = 16;

        public int Height { get; set; } = 16;

        /// <summary>
        /// Count is a plain settable number in this stub, unlike the VCL, where it is read-only and
        /// counts the images the list actually holds.
        /// </summary>
        public int Count { get; set; }

        public uint Handle
        {
            // This stub always returns 0, while the VCL creates the native image list on first
            // read and returns its handle.
            get { return 0; }
        }

        /// <summary>
        /// Neither Draw overload paints anything in this stub, whereas the VCL draws the image at
        /// Index onto Canvas at X, Y.
        /// </summary>
        public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled = true)
        {
        }

        public void Draw(TCanvas Canvas, int X, int Y, int Index, TDrawingStyle ADrawingStyle, TImageType AImageType, bool Enabled = true)
        {
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TCustomImageList List = Source as TCustomImageList;
            if (List != null)
            {
                Width = List.Width;
                Height = List.Height;
                Count = List.Count;
            }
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

    [TUnitName("Elrevia.Vcl.Controls")]
    public class TImageList : TCustomImageList
    {
        public TImageList(Component AOwner) : base(AOwner)
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class ImgList /* UNIT */
    {
        static ImgList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
