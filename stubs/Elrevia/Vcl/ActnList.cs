// Stand-in for the runtime library's ActnList unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TActionListState : byte
    {
        asNormal, asSuspended, asSuspendedEnabled
    }

    public delegate void TActionEvent(TBasicAction Action, ref bool Handled);

    /// <summary>An action that belongs to an action list and a category.</summary>
    [TUnitName("Elrevia.Vcl.ActnList")]
    public class TContainedAction : TBasicAction
    {
        internal TCustomActionList FActionList;

        public TContainedAction(Component AOwner) : base(AOwner)
        {
        }

        public string Category { get; set; } = "";

        public TCustomActionList ActionList
        {
            get { return FActionList; }
            set
            {
                if (FActionList != value)
                {
                    if (FActionList != null)
                        FActionList.RemoveAction(this);
                    if (value != null)
                        value.AddAction(this);
                }
            }
        }

        /// <summary>Leaves the action list and releases the action (overrides set Disposed_ when done).</summary>
        public virtual void Destroy()
        {
            if (!Disposed_)
            {
                ActionList = null;
                base.Dispose();
            }
        }

        public override void Dispose()
        {
            Destroy();
        }
    }

    /// <summary>An action with the properties its clients show: caption, checked state, hint, image, shortcut.</summary>
    [TUnitName("Elrevia.Vcl.ActnList")]
    public class TCustomAction : TContainedAction
    {
        public TCustomAction(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// These are plain stored values in this stub. In the VCL, setting Caption, Checked,
        /// Enabled, Hint, ImageIndex, ShortCut or Visible passes the new value to each linked
        /// client through its action link. Setting Checked to true there also unchecks the other
        /// actions that share a nonzero GroupIndex.
        /// </summary>
        public string Caption { get; set; } = "";
        public bool AutoCheck { get; set; }
        public bool Checked { get; set; }
        public int GroupIndex { get; set; }
        public bool Enabled { get; set; } = true;
        public THelpContext HelpContext { get; set; }
        public string Hint { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
        public TShortCut ShortCut { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>Lets the action change the hint shown for it; true to show it.</summary>
        public virtual bool DoHint(ref string HintStr)
        {
            // This stub always returns true and leaves HintStr unchanged, because it has no OnHint
            // event. The VCL's DoHint lets an OnHint handler change both HintStr and the result.
            return true;
        }
    }

    /// <summary>Links a client (control, menu item) to an action; the Is*Linked checks say which properties follow it.</summary>
    public class TActionLink : TBasicActionLink
    {
        public TActionLink(object AClient) : base(AClient)
        {
        }

        protected internal virtual bool IsCaptionLinked() { return FAction is TCustomAction; }
        protected internal virtual bool IsCheckedLinked() { return FAction is TCustomAction; }
        protected internal virtual bool IsEnabledLinked() { return FAction is TCustomAction; }
        protected internal virtual bool IsHelpContextLinked() { return FAction is TCustomAction; }
        protected internal virtual bool IsHintLinked() { return FAction is TCustomAction; }
        protected internal virtual bool IsImageIndexLinked() { return FAction is TCustomAction; }
        protected internal virtual bool IsShortCutLinked() { return FAction is TCustomAction; }
        protected internal virtual bool IsVisibleLinked() { return FAction is TCustomAction; }

        protected internal virtual void SetCaption(string Value) { }
        protected internal virtual void SetChecked(bool Value) { }
        protected internal virtual void SetEnabled(bool Value) { }
        protected internal virtual void SetHelpContext(THelpContext Value) { }
        protected internal virtual void SetHint(string Value) { }
        protected internal virtual void SetImageIndex(int Value) { }
        protected internal virtual void SetShortCut(TShortCut Value) { }
        protected internal virtual void SetVisible(bool Value) { }
    }

    /// <summary>A list of actions with a shared image list.</summary>
    [TUnitName("Elrevia.Vcl.ActnList")]
    public class TCustomActionList : Component, IComponentHost, IPersistentObject
    {
        protected internal bool Disposed_;
        internal List<TContainedAction> FActions = new List<TContainedAction>();
        internal TCustomImageList FImages;

        public TCustomActionList(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public int ActionCount
        {
            get { return FActions.Count; }
        }

        public TContainedAction get_Actions(int Index)
        {
            return FActions[Index];
        }

        internal void AddAction(TContainedAction Action)
        {
            FActions.Add(Action);
            Action.FActionList = this;
            Action.FreeNotification(this);
        }

        internal void RemoveAction(TContainedAction Action)
        {
            if (FActions.Remove(Action))
            {
                Action.FActionList = null;
                Action.RemoveFreeNotification(this);
            }
        }

        public TCustomImageList Images
        {
            get { return FImages; }
            set { SetImages(value); }
        }

        protected internal virtual void SetImages(TCustomImageList Value)
        {
            // This stub only stores the list. The VCL also registers a change link with the image
            // list and asks it for a free notification.
            FImages = Value;
        }

        public TActionListState State { get; set; }

        public TNotifyEvent OnChange;
        public TActionEvent OnExecute;
        public TActionEvent OnUpdate;
        public TNotifyEvent OnStateChange;

        protected internal virtual void Change()
        {
            if (OnChange != null)
                OnChange(this);
        }

        public string Name
        {
            get { return TComponentHelper.GetName(this); }
            set { TComponentHelper.SetName(this, value); }
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public virtual void Destroy()
        {
            foreach (TContainedAction Action in FActions.ToArray())
                Action.Free();
            FActions.Clear();
            TComponentHelper.Destroying(this);
            TComponentHelper.DestroyComponents(this);
        }

        /// <summary>Free and Dispose run Destroy once; overrides of Destroy set Disposed_ when done.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !Disposed_)
                Destroy();
            Disposed_ = true;
            base.Dispose(disposing);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (ReferenceEquals(AComponent, FImages))
                    FImages = null;
                else if (AComponent is TContainedAction)
                    FActions.Remove((TContainedAction)AComponent);
            }
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        void IComponentHost.SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
        void IComponentHost.Loaded() { Loaded(); }
        void IComponentHost.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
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
        void IPersistentObject.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
        MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }
    }

    [TUnitName("Elrevia.Vcl.ActnList")]
    public class TActionList : TCustomActionList
    {
        public TActionList(Component AOwner) : base(AOwner)
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class ActnList /* UNIT */
    {
        static ActnList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
