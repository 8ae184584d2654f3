// Stand-in for the runtime library's Controls unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TAlign : byte
    {
        alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom
    }

    public enum TAnchorKind : byte
    {
        akLeft, akTop, akRight, akBottom
    }

    [TSetElementType(typeof(TAnchorKind)), Flags]
    public enum TAnchors : byte
    {
        akLeft = 1, akTop = 2, akRight = 4, akBottom = 8
    }

    public enum TBiDiMode : byte
    {
        bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly
    }

    /// <summary>Cursor ids (an int subrange).</summary>
    public enum TCursor : short
    {
        crDefault = 0, crNone = -1, crSizeNESW = -6, crSizeNS = -7, crSizeNWSE = -8, crSizeWE = -9, crHandPoint = -21
    }

    /// <summary>Set of control style flags; the bit positions match the masks callers test (0x40 opaque, 0x40000 parent background).</summary>
    [Flags]
    public enum TControlStyle : int
    {
        csCaptureMouse = 1 << 1,
        csClickEvents = 1 << 3,
        csSetCaption = 1 << 5,
        csOpaque = 1 << 6,
        csDoubleClicks = 1 << 7,
        csNoDesignVisible = 1 << 10,
        csParentBackground = 1 << 18,
    }

    [Flags]
    public enum TControlState : int
    {
        csCustomPaint = 1 << 8,
    }

    public enum TMouseButton : byte
    {
        mbLeft, mbRight, mbMiddle
    }

    public enum TDragMode : byte
    {
        dmManual, dmAutomatic
    }

    public enum TDragKind : byte
    {
        dkDrag, dkDock
    }

    public enum TDragState : byte
    {
        dsDragEnter, dsDragLeave, dsDragMove
    }

    public enum TMouseActivate : byte
    {
        maDefault, maActivate, maActivateAndEat, maNoActivate, maNoActivateAndEat
    }

    public enum TBevelCut : byte
    {
        bvNone, bvLowered, bvRaised, bvSpace
    }

    public enum TBevelEdge : byte
    {
        beLeft, beTop, beRight, beBottom
    }

    [TSetElementType(typeof(TBevelEdge)), Flags]
    public enum TBevelEdges : byte
    {
        beLeft = 1, beTop = 2, beRight = 4, beBottom = 8
    }

    public enum TBevelKind : byte
    {
        bkNone, bkTile, bkSoft, bkFlat
    }

    /// <summary>Bevel width in pixels (an int subrange).</summary>
    public enum TBevelWidth : int
    {
    }

    public enum TBorderStyle : byte
    {
        bsNone, bsSingle
    }

    /// <summary>Size limit in pixels (an int subrange); 0 means no limit.</summary>
    public enum TConstraintSize : int
    {
    }

    /// <summary>Modal result of a form or a button (an int); the values are the mr* constants of the Controls unit.</summary>
    public enum TModalResult : int
    {
    }

    public enum TImeMode : byte
    {
        imDisable, imClose, imOpen, imDontCare
    }

    /// <summary>Tab order position (an int subrange).</summary>
    public enum TTabOrder : short
    {
    }

    public enum TDrawingStyle : byte
    {
        dsFocus, dsSelected, dsNormal, dsTransparent
    }

    public enum TImageType : byte
    {
        itImage, itMask
    }

    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
    public delegate void TMouseActivateEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    public delegate void TKeyPressEvent(object Sender, ref char Key);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);
    public delegate void TDockDropEvent(object Sender, TDragDockObject Source, int X, int Y);
    public delegate void TDockOverEvent(object Sender, TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TUnDockEvent(object Sender, TControl Client, TWinControl NewTarget, ref bool Allow);
    public delegate void TGetSiteInfoEvent(object Sender, TControl DockClient, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock);
    public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);
    public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);
    public delegate void TConstrainedResizeEvent(object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight);
    public delegate void TAlignInsertBeforeEvent(TWinControl Sender, TControl C1, TControl C2, ref bool Result);
    public delegate void TAlignPositionEvent(TWinControl Sender, TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo);

    /// <summary>Where a control sits in its parent's alignment pass.</summary>
    public struct TAlignInfo
    {
        public TList AlignList;
        public int ControlIndex;
        public TAlign Align;
        public int Scratch;
    }

    /// <summary>Window creation parameters (kept, never used to create a window).</summary>
    public struct TCreateParams
    {
        public string Caption;
        public uint Style;
        public uint ExStyle;
        public int X, Y, Width, Height;
        public tagWNDCLASS WindowClass;
    }

    public struct THintInfo
    {
        public string HintStr;
    }

    /// <summary>Minimum and maximum size of a control; 0 means no limit.</summary>
    public class TSizeConstraints : MarshalByRefObject
    {
        /// <summary>
        /// The control argument is ignored and the four limits are only stored, unlike the library,
        /// where changing a limit makes the control apply its constraints again and resize.
        /// </summary>
        public TSizeConstraints(TControl Control)
        {
        }

        public TConstraintSize MaxHeight { get; set; }
        public TConstraintSize MaxWidth { get; set; }
        public TConstraintSize MinHeight { get; set; }
        public TConstraintSize MinWidth { get; set; }
    }

    /// <summary>What is being dragged (drag and drop never happens without a window).</summary>
    public class TDragObject : MarshalByRefObject, IDisposable
    {
        public TDragObject()
        {
        }

        public virtual void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A control being dragged to dock.</summary>
    public class TDragDockObject : TDragObject
    {
        public TDragDockObject(TControl AControl)
        {
            Control = AControl;
        }

        public TControl Control;
    }

    /// <summary>The mouse: no pointer exists, so its state is kept as set.</summary>
    public class TMouse : MarshalByRefObject
    {
        public TPoint CursorPos;
        public int DragThreshold = 5;
        public bool IsDragging;
        public TControl Capture;
    }

    /// <summary>
    /// A control: a non-visual property bag deriving from Component. No window ever exists, so
    /// Handle is 0, painting draws nothing and messages go only to the Delphi-style handlers.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Controls")]
    public class TControl : Component, IComponentHost, IPersistentObject
    {
        protected internal bool Disposed_;
        internal TWinControl FParent;
        internal int FLeft, FTop, FWidth, FHeight;
        internal bool FVisible = true;
        internal bool FEnabled = true;
        internal string FCaption = "";
        internal TColor FColor = TColor.clWindow;
        internal TFont FFont;
        internal TAlign FAlign;
        internal TSizeConstraints FConstraints;
        internal TBasicAction FAction;

        public TControl()
        {
            // The font's change event is not hooked up here, so changing Font never sends
            // CM_FONTCHANGED or clears ParentFont, as the library's TControl does.
            FFont = new TFont();
            FConstraints = new TSizeConstraints(this);
        }

        public TControl(Component AOwner) : this()
        {
            TComponentHelper.Create(this, AOwner);
        }

        static TControl()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Controls).TypeHandle);
        }

        #region Position and size
        public int Left
        {
            get { return FLeft; }
            set { SetBounds(value, FTop, FWidth, FHeight); }
        }

        public int Top
        {
            get { return FTop; }
            set { SetBounds(FLeft, value, FWidth, FHeight); }
        }

        public int Width
        {
            get { return FWidth; }
            set { SetBounds(FLeft, FTop, value, FHeight); }
        }

        public int Height
        {
            get { return FHeight; }
            set { SetBounds(FLeft, FTop, FWidth, value); }
        }

        /// <summary>
        /// New bounds are stored as given, unlike the library, which clamps them through
        /// Constraints first: a Width of 500 with MaxWidth 100 stays 500 here. No repaint or
        /// position-change message is sent.
        /// </summary>
        public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            if (ALeft != FLeft || ATop != FTop || AWidth != FWidth || AHeight != FHeight)
            {
                FLeft = ALeft;
                FTop = ATop;
                FWidth = AWidth;
                FHeight = AHeight;
                RequestAlign();
                Resize();
            }
        }

        public TRect BoundsRect
        {
            get { return new TRect(FLeft, FTop, FLeft + FWidth, FTop + FHeight); }
            set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); }
        }

        protected internal virtual TRect GetClientRect()
        {
            return new TRect(0, 0, FWidth, FHeight);
        }

        public TRect ClientRect
        {
            get { return GetClientRect(); }
        }

        public int ClientWidth
        {
            get { return ClientRect.Right; }
            set { Width = FWidth - ClientRect.Right + value; }
        }

        public int ClientHeight
        {
            get { return ClientRect.Bottom; }
            set { Height = FHeight - ClientRect.Bottom + value; }
        }

        public TPoint ClientOrigin
        {
            get
            {
                TPoint Result = new TPoint(FLeft, FTop);
                if (FParent != null)
                {
                    TPoint P = FParent.ClientOrigin;
                    Result.X += P.X;
                    Result.Y += P.Y;
                }
                return Result;
            }
        }

        public TPoint ClientToScreen(TPoint Point)
        {
            TPoint Origin = ClientOrigin;
            return new TPoint(Point.X + Origin.X, Point.Y + Origin.Y);
        }

        public TPoint ScreenToClient(TPoint Point)
        {
            TPoint Origin = ClientOrigin;
            return new TPoint(Point.X - Origin.X, Point.Y - Origin.Y);
        }

        public TSizeConstraints Constraints
        {
            get { return FConstraints; }
            // The assigned value is dropped, whereas the library copies it into the existing
            // constraints with Assign.
            set { }
        }

        public TAlign Align
        {
            get { return FAlign; }
            set { if (FAlign != value) { FAlign = value; RequestAlign(); } }
        }

        public TAnchors Anchors { get; set; } = TAnchors.akLeft | TAnchors.akTop;

        public bool stored_Anchors()
        {
            return Anchors != (TAnchors.akLeft | TAnchors.akTop);
        }

        public bool AutoSize { get; set; }

        protected internal virtual bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            return true;
        }

        public virtual void AdjustSize()
        {
        }

        /// <summary>Aligns the child controls again (a control without children has none).</summary>
        public void Realign()
        {
            TWinControl Container = this as TWinControl;
            if (Container != null)
                Container.AlignControl(null);
        }

        protected internal virtual void RequestAlign()
        {
            if (FParent != null)
                FParent.AlignControl(this);
        }

        protected internal virtual void Resize()
        {
            if (OnResize != null)
                OnResize(this);
        }
        #endregion

        #region Parent, visibility and state
        public TWinControl Parent
        {
            get { return FParent; }
            set { if (FParent != value) SetParent(value); }
        }

        protected internal virtual void SetParent(TWinControl AParent)
        {
            // There is no check that AParent is this control itself, unlike the library, which
            // raises an exception for a control made its own parent.
            if (FParent != null)
                FParent.RemoveControl(this);
            if (AParent != null)
                AParent.InsertControl(this);
        }

        public bool Visible
        {
            get { return FVisible; }
            set
            {
                if (FVisible != value)
                {
                    VisibleChanging();
                    // No CM_VISIBLECHANGED is performed here, unlike the library's setter, which
                    // sends it after storing the value.
                    FVisible = value;
                    RequestAlign();
                }
            }
        }

        public bool stored_Visible()
        {
            return !FVisible;
        }

        protected internal virtual void VisibleChanging()
        {
        }

        public void Show()
        {
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        public bool Enabled
        {
            get { return FEnabled; }
            // Perform ends in the empty DefaultHandler, so CMEnabledChanged and its overrides
            // never run from this setter. In the library the message reaches that handler.
            set { if (FEnabled != value) { FEnabled = value; Perform(Units.Messages.CM_ENABLEDCHANGED, 0, 0); } }
        }

        public bool stored_Enabled()
        {
            return !FEnabled;
        }

        public TControlStyle ControlStyle { get; set; }

        public TControlState ControlState { get; set; }

        public bool Floating
        {
            // This is always false, whereas the library reports true for a control that sits
            // undocked in its own floating dock window.
            get { return false; }
        }

        public TWinControl HostDockSite { get; set; }

        public virtual void Dock(TWinControl NewDockSite, TRect ARect)
        {
            // Only the dock site is recorded. The library also moves the control into NewDockSite
            // at ARect.
            HostDockSite = NewDockSite;
        }

        public bool UseRightToLeftAlignment()
        {
            // The system locale is not consulted, unlike the library, which also requires a
            // right-to-left locale before returning true.
            return BiDiMode == TBiDiMode.bdRightToLeft;
        }

        /// <summary>Text-drawing flags for the bidi mode (DT_RIGHT / DT_RTLREADING when right to left).</summary>
        public int DrawTextBiDiModeFlags(int Flags)
        {
            // Flags come back unchanged whatever BiDiMode is, unlike the library, which adds the
            // right-alignment and reading-order flags for right-to-left text.
            return Flags;
        }

        public TBiDiMode BiDiMode { get; set; }

        protected internal virtual void SetBiDiMode(TBiDiMode Value)
        {
            // ParentBiDiMode stays as it was and no bidi-change message is sent, whereas the
            // library clears ParentBiDiMode and notifies the control.
            BiDiMode = Value;
        }

        public bool stored_BiDiMode()
        {
            return !ParentBiDiMode;
        }

        public bool ParentBiDiMode { get; set; } = true;
        #endregion

        #region Appearance
        public string Caption
        {
            get { return FCaption; }
            set { SetText(value); }
        }

        public string Text
        {
            get { return FCaption; }
            set { SetText(value); }
        }

        protected internal virtual void SetText(string Value)
        {
            if (FCaption != (Value ?? ""))
            {
                FCaption = Value ?? "";
                Perform(Units.Messages.CM_TEXTCHANGED, 0, 0);
            }
        }

        public bool stored_Caption()
        {
            return FAction == null;
        }

        public TColor Color
        {
            get { return FColor; }
            set { if (FColor != value) { FColor = value; ParentColor = false; } }
        }

        public bool stored_Color()
        {
            return !ParentColor;
        }

        public bool ParentColor { get; set; }

        public TFont Font
        {
            get { return FFont; }
            set { FFont.Assign(value); }
        }

        public bool stored_Font()
        {
            return !ParentFont;
        }

        public bool ParentFont { get; set; } = true;

        public bool ShowHint { get; set; }

        public bool stored_ShowHint()
        {
            return !ParentShowHint;
        }

        public bool ParentShowHint { get; set; } = true;

        public string Hint { get; set; } = "";

        public TPopupMenu PopupMenu { get; set; }

        public TCursor Cursor { get; set; }

        public TCursor DragCursor { get; set; }

        public TDragKind DragKind { get; set; }

        public TDragMode DragMode { get; set; }

        public bool IsControl { get; set; }

        public bool MouseCapture { get; set; }

        public THelpContext HelpContext { get; set; }

        public virtual void Invalidate()
        {
        }

        public virtual void Repaint()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Refresh()
        {
        }

        /// <summary>
        /// The child order in the parent stays as it is, so ControlAtPos, which searches from the
        /// last child down, still prefers later siblings. The library moves the control to the top
        /// of that order.
        /// </summary>
        public void BringToFront()
        {
        }
        #endregion

        #region Actions
        public TBasicAction Action
        {
            get { return GetAction(); }
            // Only the reference is stored, and ActionChange is empty. The action's caption,
            // enabled state, hint and click handler are never copied into the control, unlike the
            // library's action link.
            set { FAction = value; ActionChange(value, false); }
        }

        protected internal virtual TBasicAction GetAction()
        {
            return FAction;
        }

        protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
        {
        }

        public virtual void InitiateAction()
        {
        }
        #endregion

        #region Messages
        /// <summary>Builds a message and sends it to this control's handler.</summary>
        public int Perform(int Msg, int WParam, int LParam)
        {
            TMessage Message = new TMessage(Msg, WParam, LParam);
            WndProc(ref Message);
            return Message.Result;
        }

        public int Perform(uint Msg, int WParam, int LParam)
        {
            return Perform((int)Msg, WParam, LParam);
        }

        protected internal virtual void WndProc(ref TMessage Message)
        {
            object MessageObject = Message;
            Dispatch(ref MessageObject);
            Message = MessageObject as TMessage ?? Message;
        }

        /// <summary>
        /// Hands the message on. No window or message loop exists, so messages end in
        /// DefaultHandler; handlers are reached by direct calls only.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            DefaultHandler(ref Message);
        }

        public virtual void DefaultHandler(ref object Message)
        {
        }

        public virtual bool DesignWndProc(ref TMessage Message)
        {
            return false;
        }

        [MessageMethod(Units.Messages.CM_ENABLEDCHANGED)]
        public virtual void CMEnabledChanged(ref TMessage Message)
        {
            Invalidate();
        }

        [MessageMethod(Units.Messages.CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            Invalidate();
        }

        [MessageMethod(Units.Messages.CM_TEXTCHANGED)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            Invalidate();
        }

        [MessageMethod(Units.Messages.CM_VISIBLECHANGED)]
        public virtual void CMVisibleChanged(ref TMessage Message)
        {
        }

        [MessageMethod(Units.Messages.CM_MOUSEENTER)]
        public virtual void CMMouseEnter(ref TMessage Message)
        {
        }

        [MessageMethod(Units.Messages.CM_MOUSELEAVE)]
        public virtual void CMMouseLeave(ref TMessage Message)
        {
        }

        [MessageMethod(Units.Messages.WM_LBUTTONDBLCLK)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            DblClick();
        }

        [MessageMethod(Units.Messages.WM_CONTEXTMENU)]
        public virtual void WMContextMenu(ref TWMContextMenu Message)
        {
        }
        #endregion

        #region Mouse, keyboard and drag
        public virtual void Click()
        {
            if (OnClick != null)
                OnClick(this);
        }

        protected internal virtual void DblClick()
        {
            if (OnDblClick != null)
                OnDblClick(this);
        }

        protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (OnMouseDown != null)
                OnMouseDown(this, Button, Shift, X, Y);
        }

        protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (OnMouseUp != null)
                OnMouseUp(this, Button, Shift, X, Y);
        }

        protected internal virtual void MouseMove(TShiftState Shift, int X, int Y)
        {
            if (OnMouseMove != null)
                OnMouseMove(this, Shift, X, Y);
        }

        protected internal virtual TMouseActivate MouseActivate(TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest)
        {
            TMouseActivate Result = TMouseActivate.maDefault;
            if (OnMouseActivate != null)
                OnMouseActivate(this, Button, Shift, X, Y, HitTest, ref Result);
            return Result;
        }

        /// <summary>
        /// No drag ever starts and the mouse is not captured here, whereas the library begins a
        /// drag operation.
        /// </summary>
        public void BeginDrag(bool Immediate, int Threshold = -1)
        {
        }

        protected internal virtual void BeginAutoDrag()
        {
            BeginDrag(Units.Controls.Mouse.DragThreshold > 0, -1);
        }

        protected internal virtual void DoStartDrag(ref TDragObject DragObject)
        {
            if (OnStartDrag != null)
                OnStartDrag(this, ref DragObject);
        }

        protected internal virtual void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            Accept = false;
            if (OnDragOver != null)
            {
                Accept = true;
                OnDragOver(this, Source, X, Y, State, ref Accept);
            }
        }

        public virtual void DragDrop(object Source, int X, int Y)
        {
            if (OnDragDrop != null)
                OnDragDrop(this, Source, X, Y);
        }

        /// <summary>
        /// OnStartDock is never called here, unlike the library, which raises it from this method.
        /// </summary>
        protected internal virtual void DoStartDock(ref TDragObject DragObject)
        {
        }

        /// <summary>
        /// OnEndDock is never called here, unlike the library, which raises it from this method.
        /// </summary>
        protected internal virtual void DoEndDock(object Target, int X, int Y)
        {
        }
        #endregion

        #region Events
        public TNotifyEvent OnClick;
        public TNotifyEvent get_OnClick()
        {
            return OnClick;
        }
        public void set_OnClick(TNotifyEvent Value)
        {
            OnClick = Value;
        }
        public bool stored_OnClick()
        {
            return FAction == null;
        }
        public TNotifyEvent OnDblClick;
        public TNotifyEvent OnResize;
        public TMouseEvent OnMouseDown;
        public TMouseEvent OnMouseUp;
        public TMouseMoveEvent OnMouseMove;
        public TMouseActivateEvent OnMouseActivate;
        public TContextPopupEvent OnContextPopup;
        public TDragOverEvent OnDragOver;
        public TDragDropEvent OnDragDrop;
        public TStartDragEvent OnStartDrag;
        public TEndDragEvent OnEndDrag;
        public TEndDragEvent OnEndDock;
        public TStartDockEvent OnStartDock;
        public TCanResizeEvent OnCanResize;
        public TConstrainedResizeEvent OnConstrainedResize;
        #endregion

        #region Destruction
        public virtual void Destroy()
        {
            if (FParent != null)
                FParent.RemoveControl(this);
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

        public void Free()
        {
            TObjectHelper.Free(this);
        }
        #endregion

        #region Component behaviour (TComponentHelper)
        [TComponentName]
        public string Name
        {
            get { return TComponentHelper.GetName(this); }
            set { SetName(value); }
        }

        public Component Owner
        {
            get { return TComponentHelper.get_Owner(this); }
        }

        public TComponentState ComponentState
        {
            get { return TComponentHelper.get_ComponentState(this); }
        }

        [Variant]
        public object Tag
        {
            get { return TComponentHelper.GetTag(this); }
            set { TComponentHelper.SetTag(this, value); }
        }

        protected internal virtual void SetName([TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        void IComponentHost.SetName(string NewName)
        {
            SetName(NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentHost.GetChildOwner()
        {
            return GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentHost.GetChildParent()
        {
            return GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return GetOwner();
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentHost.Loaded()
        {
            Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove && AComponent != null)
            {
                if (ReferenceEquals(AComponent, PopupMenu))
                    PopupMenu = null;
                if (ReferenceEquals(AComponent, FAction))
                    FAction = null;
            }
        }

        void IComponentHost.Notification(Component AComponent, TOperation Operation)
        {
            Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentHost.PaletteCreated()
        {
            PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHost.ReadState(TReader Reader)
        {
            ReadState(Reader);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentHost.WriteState(TWriter Writer)
        {
            WriteState(Writer);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentHost.SetChildOrder(Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentHost.Updating()
        {
            Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentHost.Updated()
        {
            Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentHost.ValidateContainer(Component AComponent)
        {
            ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentHost.ValidateInsert(Component AComponent)
        {
            ValidateInsert(AComponent);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public Component FindComponent(string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        #endregion

        /// <summary>Class reference of TControl.</summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TControlFactory : ClassReference
        {
            public static TControlFactory Instance;

            public TControlFactory()
            {
                FInstanceTypeHandle = typeof(TControl).TypeHandle;
            }

            static TControlFactory()
            {
                Instance = new TControlFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TControl).TypeHandle);
            }

            public virtual object CreateInstance(Component AOwner)
            {
                return new TControl(AOwner);
            }
        }
    }

    /// <summary>A control that can hold other controls.</summary>
    [TUnitName("Elrevia.Vcl.Controls")]
    public class TWinControl : TControl
    {
        internal List<TControl> FControls = new List<TControl>();
        internal int FAlignLevel;

        public TWinControl()
        {
        }

        public TWinControl(Component AOwner) : base(AOwner)
        {
        }

        public uint Handle
        {
            get { return 0; }
        }

        public uint ParentWindow { get; set; }

        public bool HandleAllocated()
        {
            return false;
        }

        public void HandleNeeded()
        {
        }

        protected internal virtual void CreateParams(ref TCreateParams Params)
        {
            Params.Caption = Caption;
            Params.X = Left;
            Params.Y = Top;
            Params.Width = Width;
            Params.Height = Height;
        }

        protected internal virtual void CreateWnd()
        {
        }

        public void RecreateWnd()
        {
        }

        public bool Showing
        {
            get { return Visible && (FParent == null || FParent.Showing); }
        }

        public int ControlCount
        {
            get { return FControls.Count; }
        }

        public TControl get_Controls(int Index)
        {
            return FControls[Index];
        }

        /// <summary>
        /// The child is added without ValidateContainer and without taking the parent's colour,
        /// font or bidi mode, all of which the library does on insertion.
        /// </summary>
        internal void InsertControl(TControl AControl)
        {
            FControls.Add(AControl);
            AControl.FParent = this;
            AlignControl(AControl);
        }

        internal void RemoveControl(TControl AControl)
        {
            FControls.Remove(AControl);
            AControl.FParent = null;
        }

        /// <summary>The child at the point (client coordinates); with AllLevels, the deepest one.</summary>
        public TControl ControlAtPos(TPoint Pos, bool AllowDisabled, bool AllowWinControls = false, bool AllLevels = false)
        {
            for (int I = FControls.Count - 1; I >= 0; I--)
            {
                TControl Control = FControls[I];
                if (Control.Visible && (AllowDisabled || Control.Enabled) && (AllowWinControls || !(Control is TWinControl)))
                {
                    TRect R = Control.BoundsRect;
                    if (Pos.X >= R.Left && Pos.X < R.Right && Pos.Y >= R.Top && Pos.Y < R.Bottom)
                    {
                        if (AllLevels && Control is TWinControl)
                        {
                            TControl Inner = ((TWinControl)Control).ControlAtPos(new TPoint(Pos.X - R.Left, Pos.Y - R.Top), AllowDisabled, AllowWinControls, true);
                            if (Inner != null)
                                return Inner;
                        }
                        return Control;
                    }
                }
            }
            return null;
        }

        /// <summary>Sends the message to every child control until one sets Result.</summary>
        public void Broadcast(ref object Message)
        {
            TMessage Msg = Message as TMessage;
            if (Msg == null)
                return;
            foreach (TControl Control in FControls.ToArray())
            {
                Control.WndProc(ref Msg);
                if (Msg.Result != 0)
                    break;
            }
            Message = Msg;
        }

        public bool AlignDisabled
        {
            get { return FAlignLevel != 0; }
        }

        public bool DoubleBuffered { get; set; }

        public int BorderWidth { get; set; }

        public void DisableAlign()
        {
            FAlignLevel++;
        }

        public void EnableAlign()
        {
            FAlignLevel--;
            if (FAlignLevel == 0)
                Realign();
        }


        internal void AlignControl(TControl AControl)
        {
            if (FAlignLevel != 0)
                return;
            TRect Rect = GetClientRect();
            AlignControls(AControl, ref Rect);
        }

        /// <summary>
        /// This is empty, so Align never positions or sizes any child and every RequestAlign or
        /// Realign stops here. The library lays out the alTop, alBottom, alLeft, alRight and
        /// alClient children inside Rect.
        /// </summary>
        protected internal virtual void AlignControls(TControl AControl, ref TRect Rect)
        {
        }

        protected internal virtual bool CustomAlignInsertBefore(TControl C1, TControl C2)
        {
            return false;
        }

        protected internal virtual void CustomAlignPosition(TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo)
        {
        }

        protected internal virtual void PaintWindow(uint DC)
        {
        }

        protected internal virtual void NCPaint(uint DC)
        {
        }

        public void PaintTo(uint DC, int X, int Y)
        {
            // X and Y are ignored and children are not painted, unlike the library, which draws
            // the control and its children at that offset.
            PaintWindow(DC);
        }

        public virtual bool CanFocus()
        {
            // Only this control's own Visible and Enabled are checked. The library also requires
            // every parent up to the form to be visible and enabled.
            return Visible && Enabled;
        }

        /// <summary>
        /// Focus never moves here. The library sets focus through the parent form and raises an
        /// exception when the control cannot take it.
        /// </summary>
        public virtual void SetFocus()
        {
        }

        public bool TabStop { get; set; }

        public TTabOrder TabOrder { get; set; }

        public bool DockSite { get; set; }

        public bool UseDockManager { get; set; }

        public bool ParentBackground { get; set; }

        public bool Ctl3D { get; set; } = true;

        public bool ParentCtl3D { get; set; } = true;

        public bool stored_Ctl3D()
        {
            return !ParentCtl3D;
        }

        public TBevelEdges BevelEdges { get; set; } = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;

        public TBevelCut BevelInner { get; set; } = TBevelCut.bvRaised;

        public TBevelCut BevelOuter { get; set; } = TBevelCut.bvLowered;

        public TBevelKind BevelKind { get; set; }

        public TBevelWidth BevelWidth { get; set; } = (TBevelWidth)1;

        public TImeMode ImeMode { get; set; } = TImeMode.imDontCare;

        [TImeName]
        public string ImeName { get; set; } = "";

        protected internal virtual TWinControl.FloatingDockSiteType GetFloatingDockSiteClass()
        {
            return null;
        }

        protected internal virtual void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
        {
            if (OnGetSiteInfo != null)
                OnGetSiteInfo(this, Client, ref InfluenceRect, MousePos, ref CanDock);
        }

        protected internal virtual void KeyPress(ref char Key)
        {
            if (OnKeyPress != null)
                OnKeyPress(this, ref Key);
        }

        [MessageMethod(Units.Messages.WM_PAINT)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            PaintWindow(Message.DC);
        }

        [MessageMethod(Units.Messages.WM_PRINTCLIENT)]
        public virtual void WMPrintClient(ref TWMPrint Message)
        {
            PaintWindow(Message.DC);
        }

        [MessageMethod(Units.Messages.WM_KEYDOWN)]
        public virtual void WMKeyDown(ref TWMKey Message)
        {
        }

        [MessageMethod(Units.Messages.WM_SYSKEYDOWN)]
        public virtual void WMSysKeyDown(ref TWMKey Message)
        {
        }

        [MessageMethod(Units.Messages.WM_SYSKEYUP)]
        public virtual void WMSysKeyUp(ref TWMKey Message)
        {
        }

        [MessageMethod(Units.Messages.WM_MOUSEACTIVATE)]
        public virtual void WMMouseActivate(ref TWMMouseActivate Message)
        {
        }

        [MessageMethod(Units.Messages.WM_NCHITTEST)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
        }

        [MessageMethod(Units.Messages.CM_DIALOGCHAR)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
        }

        [MessageMethod(Units.Messages.CM_WININICHANGE)]
        public virtual void CMWinIniChange(ref TWMWinIniChange Message)
        {
        }

        public TKeyEvent OnKeyDown;
        public TKeyEvent OnKeyUp;
        public TKeyPressEvent OnKeyPress;
        public TNotifyEvent OnEnter;
        public TNotifyEvent OnExit;
        public TDockDropEvent OnDockDrop;
        public TDockOverEvent OnDockOver;
        public TUnDockEvent OnUnDock;
        public TGetSiteInfoEvent OnGetSiteInfo;
        public TAlignInsertBeforeEvent OnAlignInsertBefore;
        public TAlignPositionEvent OnAlignPosition;

        public override void Destroy()
        {
            // Children are only detached, not freed, unlike the library, which destroys every
            // child control. Any that this control owns are left to DestroyComponents in
            // TControl.Destroy.
            foreach (TControl Control in FControls.ToArray())
                Control.FParent = null;
            FControls.Clear();
            base.Destroy();
        }

        /// <summary>Class reference of TWinControl.</summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class FloatingDockSiteType : TControl.TControlFactory
        {
            public static FloatingDockSiteType Instance;

            public FloatingDockSiteType()
            {
                FInstanceTypeHandle = typeof(TWinControl).TypeHandle;
                FClassParent = TControl.TControlFactory.Instance;
            }

            static FloatingDockSiteType()
            {
                Instance = new FloatingDockSiteType();
                RuntimeHelpers.RunClassConstructor(typeof(TWinControl).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TWinControl(AOwner);
            }
        }
    }

    /// <summary>A container control that paints itself on a canvas.</summary>
    [TUnitName("Elrevia.Vcl.Controls")]
    public class TCustomControl : TWinControl
    {
        private TCanvas FCanvas;

        public TCustomControl()
        {
        }

        public TCustomControl(Component AOwner) : base(AOwner)
        {
        }

        public TCanvas Canvas
        {
            // The canvas is created on first use and its Control field is left null, whereas the
            // library creates the canvas in the constructor and points it at the control.
            get { return FCanvas ?? (FCanvas = new TControlCanvas()); }
        }

        protected internal virtual void Paint()
        {
        }

        protected internal override void PaintWindow(uint DC)
        {
            Paint();
        }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TCustomControlFactory : TWinControl.FloatingDockSiteType
        {
            public static new TCustomControlFactory Instance;

            public TCustomControlFactory()
            {
                FInstanceTypeHandle = typeof(TCustomControl).TypeHandle;
                FClassParent = TWinControl.FloatingDockSiteType.Instance;
            }

            static TCustomControlFactory()
            {
                Instance = new TCustomControlFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomControl).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TCustomControl(AOwner);
            }
        }
    }

    /// <summary>A control without a window that paints on its parent's canvas.</summary>
    [TUnitName("Elrevia.Vcl.Controls")]
    public class TGraphicControl : TControl
    {
        private TCanvas FCanvas;

        public TGraphicControl()
        {
        }

        public TGraphicControl(Component AOwner) : base(AOwner)
        {
        }

        public TCanvas Canvas
        {
            get { return FCanvas ?? (FCanvas = new TControlCanvas()); }
        }

        /// <summary>
        /// Nothing in this stub calls Paint, whereas the library calls it whenever the parent
        /// paints this control's area.
        /// </summary>
        protected internal virtual void Paint()
        {
        }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TGraphicControlFactory : TControl.TControlFactory
        {
            public static TGraphicControlFactory Instance;

            public TGraphicControlFactory()
            {
                FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle;
                FClassParent = TControl.TControlFactory.Instance;
            }

            static TGraphicControlFactory()
            {
                Instance = new TGraphicControlFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TGraphicControl).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TGraphicControl(AOwner);
            }
        }
    }

    /// <summary>The canvas of a control.</summary>
    public class TControlCanvas : TCanvas
    {
        public TControl Control;

        /// <summary>Sets the text flags from the control's reading order (no text is drawn).</summary>
        public void UpdateTextFlags()
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Controls /* UNIT */
    {
        static Controls()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        // Modal results (the dialog-button ids).
        public const int mrNone = 0;
        public const int mrOk = 1;
        public const int mrCancel = 2;
        public const int mrAbort = 3;
        public const int mrRetry = 4;
        public const int mrIgnore = 5;
        public const int mrYes = 6;
        public const int mrNo = 7;
        public const int mrAll = 8;
        public const int mrNoToAll = 9;
        public const int mrYesToAll = 10;

        public const int CM_BASE = Messages.CM_BASE;
        public const int CM_FONTCHANGED = Messages.CM_FONTCHANGED;
        public const int CM_MOUSEENTER = Messages.CM_MOUSEENTER;
        public const int CM_MOUSELEAVE = Messages.CM_MOUSELEAVE;

        public const TCursor crHandPoint = TCursor.crHandPoint;

        public static TMouse Mouse = new TMouse();

        /// <summary>No window exists, so animated windows are never supported.</summary>
        public static bool SupportsAnimateWindow = false;

        public static TControl FindDragTarget(TPoint Pos, bool AllowDisabled)
        {
            // This always returns null, unlike the library, which returns the control under the
            // screen point.
            return null;
        }

        public static TWinControl FindControl(uint Handle)
        {
            return null;
        }

        public static TControl GetCaptureControl()
        {
            return Mouse.Capture;
        }

        public static void CancelDrag()
        {
            // Only the flag is cleared. The library ends an active drag through DragDone(False).
            Mouse.IsDragging = false;
        }

        public static void DragDone(bool Drop)
        {
            // Drop is ignored and no drop or end-drag event is raised. The library delivers the
            // drop to the target when Drop is true.
            Mouse.IsDragging = false;
        }

        /// <summary>The part of a hint after the first '|' (the whole hint when there is none).</summary>
        public static string GetLongHint(string Hint)
        {
            if (Hint == null)
                return "";
            int I = Hint.IndexOf('|');
            return I < 0 ? Hint : Hint.Substring(I + 1);
        }
    }
}
