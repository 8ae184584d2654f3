/*
 * Republishes the members of TCustomActionMainMenuBar on a concrete menu bar class. Each property,
 * stored_ method, get_/set_ method and event hides the base member of the same name with `new` and
 * forwards to it unchanged, adding Browsable and DefaultValue attributes for design tools. The
 * class holds no state, so reading a property always yields what the base member returns at that
 * moment. Accessors of event-typed members run under MethodImplOptions.Synchronized, which locks
 * the instance. A static constructor runs the ActnMenus unit type's class constructor before this
 * type is first used.
 */
namespace Elrevia.Vcl
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;


    /// <summary>
    /// No fields are declared, so there is nothing to keep in step with the base: every read and
    /// write lands on TCustomActionMainMenuBar. Hiding with `new` is not overriding, so code that
    /// holds this object through a base-class reference calls the base members directly and skips
    /// these declarations. That gives the same values only because each declaration forwards
    /// unchanged.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnMenus")]
    public class TActionMainMenuBar : Elrevia.Vcl.TCustomActionMainMenuBar
    {
        /// <summary>
        /// Browsable(false) keeps Canvas out of property grids. With no setter, the drawing surface
        /// can be read but not replaced through this type, and the getter returns the same
        /// reference the base getter yields.
        /// </summary>
        [Browsable(false)]
        public new TCanvas Canvas
        {
            get
            {
                // Every getter in this class has this shape: a local Result takes the base value
                // and is returned. Nothing is converted, cached or checked between the base member
                // and the caller.
                TCanvas Result;
                Result = base.Canvas;
                return Result;
            }
        }

        /// <summary>
        /// DefaultValue only tells design and serialization tools which value counts as unchanged.
        /// It never assigns the property, so a new bar starts with whatever value the base class
        /// sets.
        /// </summary>
        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool UseSystemFont
        {
            get
            {
                bool Result;
                Result = base.UseSystemFont;
                return Result;
            }
            // The In attribute on the value parameter is marshaling metadata. In a managed call it
            // has no effect, and the value reaches base.UseSystemFont as passed.
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.UseSystemFont = value;
            }
        }

        /// <summary>
        /// ActionManager has no DefaultValue, so tools get no fixed value to compare it with. A
        /// null or non-null manager is handed to the base setter as given, and any reaction to it
        /// happens there.
        /// </summary>
        [Browsable(true)]
        public new TCustomActionManager ActionManager
        {
            get
            {
                TCustomActionManager Result;
                Result = base.ActionManager;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.ActionManager = value;
            }
        }

        /// <summary>
        /// Align is Browsable(true) with a default given as a short cast. Its setter lacks the In
        /// attribute yet forwards exactly like the setters that have it.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public new TAlign Align
        {
            get
            {
                TAlign Result;
                Result = base.Align;
                return Result;
            }
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// A write to AllowHiding goes to base.AllowHiding alone, with no check against Visible or
        /// any other member of this class.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool AllowHiding
        {
            get
            {
                bool Result;
                Result = base.AllowHiding;
                return Result;
            }
            set
            {
                base.AllowHiding = value;
            }
        }

        /// <summary>
        /// Anchors carries no DefaultValue; its companion is stored_Anchors below. The same pairing
        /// of a property with a stored_ method appears for BiDiMode, Caption, Color, Enabled, Font,
        /// ShowHint, Visible and OnClick.
        /// </summary>
        public new TAnchors Anchors
        {
            get
            {
                TAnchors Result;
                Result = base.Anchors;
                return Result;
            }
            set
            {
                base.Anchors = value;
            }
        }

        /// <summary>
        /// This method is hidden with `new`, so it is picked only when the call is made through a
        /// TActionMainMenuBar reference. Either way the bool is whatever base.stored_Anchors
        /// returns, with no extra condition added.
        /// </summary>
        public new bool stored_Anchors()
        {
            bool Result;
            Result = base.stored_Anchors();
            return Result;
        }

        /// <summary>
        /// The int members AnimateDuration, ExpandDelay, HorzMargin and VertMargin declare int
        /// defaults, while the bool and enum members give theirs as short casts. No range check
        /// happens here: zero, negative or very large values reach base.AnimateDuration unchanged.
        /// </summary>
        [DefaultValue(150)]
        [Browsable(true)]
        public new int AnimateDuration
        {
            get
            {
                int Result;
                Result = base.AnimateDuration;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.AnimateDuration = value;
            }
        }

        /// <summary>
        /// AnimationStyle forwards the enum value as given. A value outside the named members of
        /// TAnimationStyle is not rejected at this layer.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public new TAnimationStyle AnimationStyle
        {
            get
            {
                TAnimationStyle Result;
                Result = base.AnimationStyle;
                return Result;
            }
            set
            {
                base.AnimationStyle = value;
            }
        }

        /// <summary>
        /// AutoFocus forwards reads and writes to base.AutoFocus. Nothing in this class reads the
        /// value, so any effect it has comes from the base class.
        /// </summary>
        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool AutoFocus
        {
            get
            {
                bool Result;
                Result = base.AutoFocus;
                return Result;
            }
            set
            {
                base.AutoFocus = value;
            }
        }

        /// <summary>
        /// BiDiMode and ParentBiDiMode reach separate base members. This class does not link them,
        /// so any effect of one on the other comes from the base setters.
        /// </summary>
        public new TBiDiMode BiDiMode
        {
            get
            {
                TBiDiMode Result;
                Result = base.BiDiMode;
                return Result;
            }
            set
            {
                base.BiDiMode = value;
            }
        }

        /// <summary>
        /// Like stored_Anchors, this returns the base result unchanged. Unlike stored_OnClick
        /// further down, it is not Synchronized.
        /// </summary>
        public new bool stored_BiDiMode()
        {
            bool Result;
            Result = base.stored_BiDiMode();
            return Result;
        }

        /// <summary>
        /// The getter's return and the setter's parameter both carry the TCaption attribute,
        /// tagging the plain string with that type name. The text passes through as given, so null
        /// or empty strings reach base.Caption unchanged.
        /// </summary>
        public new string Caption
        {
            [return: TCaption]
            get
            {
                string Result;
                Result = base.Caption;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            [param: TCaption]
            set
            {
                base.Caption = value;
            }
        }

        public new bool stored_Caption()
        {
            bool Result;
            Result = base.stored_Caption();
            return Result;
        }

        /// <summary>
        /// Color and ParentColor are forwarded independently. If writing one changes the other,
        /// that happens inside the base setters.
        /// </summary>
        public new TColor Color
        {
            get
            {
                TColor Result;
                Result = base.Color;
                return Result;
            }
            set
            {
                base.Color = value;
            }
        }

        public new bool stored_Color()
        {
            bool Result;
            Result = base.stored_Color();
            return Result;
        }

        /// <summary>
        /// ColorMap and Constraints hand back exactly the reference the base getter yields. This
        /// layer makes no copy and does no null check, and an assigned object is passed on as
        /// given.
        /// </summary>
        [Browsable(true)]
        public new TCustomActionBarColorMap ColorMap
        {
            get
            {
                TCustomActionBarColorMap Result;
                Result = base.ColorMap;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.ColorMap = value;
            }
        }

        [Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints Result;
                Result = base.Constraints;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Constraints = value;
            }
        }

        /// <summary>
        /// DragCursor, DragKind and DragMode each carry Browsable(true) and a short-cast default.
        /// They are stored and read back only through the base members of the same names.
        /// </summary>
        [DefaultValue((short)-12)]
        [Browsable(true)]
        public new TCursor DragCursor
        {
            get
            {
                TCursor Result;
                Result = base.DragCursor;
                return Result;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [DefaultValue((short)1)]
        [Browsable(true)]
        public new TDragKind DragKind
        {
            get
            {
                TDragKind Result;
                Result = base.DragKind;
                return Result;
            }
            set
            {
                base.DragKind = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragMode DragMode
        {
            get
            {
                TDragMode Result;
                Result = base.DragMode;
                return Result;
            }
            set
            {
                base.DragMode = value;
            }
        }

        /// <summary>
        /// EdgeBorders, EdgeInner and EdgeOuter are three separate base members. Setting one here
        /// writes only that base member.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TEdgeBorders EdgeBorders
        {
            get
            {
                TEdgeBorders Result;
                Result = base.EdgeBorders;
                return Result;
            }
            set
            {
                base.EdgeBorders = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)1)]
        public new TEdgeStyle EdgeInner
        {
            get
            {
                TEdgeStyle Result;
                Result = base.EdgeInner;
                return Result;
            }
            set
            {
                base.EdgeInner = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)2)]
        public new TEdgeStyle EdgeOuter
        {
            get
            {
                TEdgeStyle Result;
                Result = base.EdgeOuter;
                return Result;
            }
            set
            {
                base.EdgeOuter = value;
            }
        }

        /// <summary>
        /// Enabled and Visible carry no attributes on these declarations. Their matching
        /// stored_Enabled and stored_Visible methods return the base's results.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                bool Result;
                Result = base.Enabled;
                return Result;
            }
            set
            {
                base.Enabled = value;
            }
        }

        public new bool stored_Enabled()
        {
            bool Result;
            Result = base.stored_Enabled();
            return Result;
        }

        /// <summary>
        /// For design tools, ExpandDelay defaults to 4000. The setter accepts any int, including
        /// zero or a negative number, because nothing here validates it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(4000)]
        public new int ExpandDelay
        {
            get
            {
                int Result;
                Result = base.ExpandDelay;
                return Result;
            }
            set
            {
                base.ExpandDelay = value;
            }
        }

        /// <summary>
        /// Font is an object reference forwarded in both directions. Whether the base copies an
        /// assigned font or keeps the reference is decided in the base setter, not here.
        /// </summary>
        public new TFont Font
        {
            get
            {
                TFont Result;
                Result = base.Font;
                return Result;
            }
            set
            {
                base.Font = value;
            }
        }

        public new bool stored_Font()
        {
            bool Result;
            Result = base.stored_Font();
            return Result;
        }

        /// <summary>
        /// HorzMargin and VertMargin both declare a default of 1 and forward separately. Changing
        /// one margin never changes the other through this class.
        /// </summary>
        [DefaultValue(1)]
        [Browsable(true)]
        public new int HorzMargin
        {
            get
            {
                int Result;
                Result = base.HorzMargin;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.HorzMargin = value;
            }
        }

        /// <summary>
        /// ParentBiDiMode, ParentBackground, ParentColor, ParentFont and ParentShowHint each
        /// forward to one base member. This class stores none of them, so it cannot fall out of
        /// step with the base.
        /// </summary>
        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool ParentBiDiMode
        {
            get
            {
                bool Result;
                Result = base.ParentBiDiMode;
                return Result;
            }
            set
            {
                base.ParentBiDiMode = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool ParentBackground
        {
            get
            {
                bool Result;
                Result = base.ParentBackground;
                return Result;
            }
            set
            {
                base.ParentBackground = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool ParentColor
        {
            get
            {
                bool Result;
                Result = base.ParentColor;
                return Result;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool ParentFont
        {
            get
            {
                bool Result;
                Result = base.ParentFont;
                return Result;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool ParentShowHint
        {
            get
            {
                bool Result;
                Result = base.ParentShowHint;
                return Result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        /// <summary>
        /// PersistentHotKeys and Shadows forward the same way, with the In attribute on their
        /// setters. The attribute changes nothing about the value the base receives.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool PersistentHotKeys
        {
            get
            {
                bool Result;
                Result = base.PersistentHotKeys;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.PersistentHotKeys = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)-1)]
        public new bool Shadows
        {
            get
            {
                bool Result;
                Result = base.Shadows;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Shadows = value;
            }
        }

        /// <summary>
        /// ShowHint carries no attributes here. Its neighbour ParentShowHint has its own base
        /// member, and this class does not tie the two together.
        /// </summary>
        public new bool ShowHint
        {
            get
            {
                bool Result;
                Result = base.ShowHint;
                return Result;
            }
            set
            {
                base.ShowHint = value;
            }
        }

        public new bool stored_ShowHint()
        {
            bool Result;
            Result = base.stored_ShowHint();
            return Result;
        }

        /// <summary>
        /// Spacing is Browsable but has neither a DefaultValue nor a stored_ companion in this
        /// class. Design tools therefore get no unchanged value to compare it against from here.
        /// </summary>
        [Browsable(true)]
        public new int Spacing
        {
            get
            {
                int Result;
                Result = base.Spacing;
                return Result;
            }
            set
            {
                base.Spacing = value;
            }
        }

        [DefaultValue(1)]
        [Browsable(true)]
        public new int VertMargin
        {
            get
            {
                int Result;
                Result = base.VertMargin;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.VertMargin = value;
            }
        }

        public new bool Visible
        {
            get
            {
                bool Result;
                Result = base.Visible;
                return Result;
            }
            set
            {
                base.Visible = value;
            }
        }

        public new bool stored_Visible()
        {
            bool Result;
            Result = base.stored_Visible();
            return Result;
        }

        /// <summary>
        /// WindowMenu is a plain string forwarded as given. No lookup or check of the named value
        /// happens in this class, so an empty or unknown name reaches the base setter.
        /// </summary>
        [Browsable(true)]
        public new string WindowMenu
        {
            get
            {
                string Result;
                Result = base.WindowMenu;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.WindowMenu = value;
            }
        }

        /// <summary>
        /// From here on, every event-typed accessor carries MethodImplOptions.Synchronized, which
        /// on an instance member locks this bar object for the length of the call. Two threads
        /// reading and assigning the same handler therefore run one after the other. They also wait
        /// on any other code that locks this instance.
        /// </summary>
        public new TAlignInsertBeforeEvent OnAlignInsertBefore
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TAlignInsertBeforeEvent Result;
                Result = base.OnAlignInsertBefore;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnAlignInsertBefore = value;
            }
        }

        public new TAlignPositionEvent OnAlignPosition
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TAlignPositionEvent Result;
                Result = base.OnAlignPosition;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnAlignPosition = value;
            }
        }

        public new TCanResizeEvent OnCanResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TCanResizeEvent Result;
                Result = base.OnCanResize;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnCanResize = value;
            }
        }

        /// <summary>
        /// OnClick is the only event-typed member with a stored_ companion. Its accessors and
        /// stored_OnClick all take the same instance lock.
        /// </summary>
        public new TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent Result;
                Result = base.OnClick;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnClick = value;
            }
        }

        /// <summary>
        /// Unlike the other stored_ methods, this one is Synchronized. It waits for any OnClick get
        /// or set in progress on the same bar before asking the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            bool Result;
            Result = base.stored_OnClick();
            return Result;
        }

        /// <summary>
        /// OnControlCreated is exposed in two ways. There are get_ and set_ methods that call the
        /// base's get_ and set_ methods, and a C# event whose add and remove use += and -= on the
        /// base event. How a set_ call and an added handler combine is decided by those base
        /// members, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TControlCreatedEvent get_OnControlCreated()
        {
            TControlCreatedEvent Result;
            Result = base.get_OnControlCreated();
            return Result;
        }

        /// <summary>
        /// This method shares the instance lock with get_OnControlCreated and the event accessors.
        /// A set on one thread cannot interleave with an add or remove on another thread for the
        /// same bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnControlCreated(TControlCreatedEvent Value)
        {
            base.set_OnControlCreated(Value);
        }

        /// <summary>
        /// Removing a handler that was never added still forwards a -= to the base event. Any
        /// handling of that case, or of a null handler, happens there.
        /// </summary>
        public new event TControlCreatedEvent OnControlCreated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnControlCreated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnControlCreated -= value;
            }
        }

        public new TConstrainedResizeEvent OnConstrainedResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TConstrainedResizeEvent Result;
                Result = base.OnConstrainedResize;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnConstrainedResize = value;
            }
        }

        public new TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TContextPopupEvent Result;
                Result = base.OnContextPopup;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnContextPopup = value;
            }
        }

        /// <summary>
        /// OnDockDrop, OnDockOver, OnEndDock, OnStartDock and OnUnDock each forward to their own
        /// base member. This class does not order or link them.
        /// </summary>
        public new TDockDropEvent OnDockDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TDockDropEvent Result;
                Result = base.OnDockDrop;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDockDrop = value;
            }
        }

        public new TDockOverEvent OnDockOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TDockOverEvent Result;
                Result = base.OnDockOver;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDockOver = value;
            }
        }

        public new TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent Result;
                Result = base.OnDblClick;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDblClick = value;
            }
        }

        public new TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TDragDropEvent Result;
                Result = base.OnDragDrop;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDragDrop = value;
            }
        }

        public new TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TDragOverEvent Result;
                Result = base.OnDragOver;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDragOver = value;
            }
        }

        /// <summary>
        /// OnEndDock and OnEndDrag share the TEndDragEvent delegate type, so one handler value can
        /// be assigned to both. Each assignment still goes to its own base member.
        /// </summary>
        public new TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TEndDragEvent Result;
                Result = base.OnEndDock;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnEndDock = value;
            }
        }

        public new TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TEndDragEvent Result;
                Result = base.OnEndDrag;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnEndDrag = value;
            }
        }

        public new TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent Result;
                Result = base.OnEnter;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnEnter = value;
            }
        }

        /// <summary>
        /// OnEnterMenuLoop repeats the OnControlCreated pattern: get_/set_ methods plus an event,
        /// all locking the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnterMenuLoop()
        {
            TNotifyEvent Result;
            Result = base.get_OnEnterMenuLoop();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnterMenuLoop(TNotifyEvent Value)
        {
            base.set_OnEnterMenuLoop(Value);
        }

        public new event TNotifyEvent OnEnterMenuLoop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEnterMenuLoop += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEnterMenuLoop -= value;
            }
        }

        public new TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent Result;
                Result = base.OnExit;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnExit = value;
            }
        }

        /// <summary>
        /// OnExitMenuLoop uses TExitMenuEvent, while OnEnterMenuLoop uses TNotifyEvent. A handler
        /// value of one delegate type cannot be assigned to the other member without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TExitMenuEvent get_OnExitMenuLoop()
        {
            TExitMenuEvent Result;
            Result = base.get_OnExitMenuLoop();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExitMenuLoop(TExitMenuEvent Value)
        {
            base.set_OnExitMenuLoop(Value);
        }

        public new event TExitMenuEvent OnExitMenuLoop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnExitMenuLoop += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExitMenuLoop -= value;
            }
        }

        /// <summary>
        /// OnGetControlClass and OnGetPopupClass follow the same get_/set_ plus event shape, each
        /// under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TGetControlClassEvent get_OnGetControlClass()
        {
            TGetControlClassEvent Result;
            Result = base.get_OnGetControlClass();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetControlClass(TGetControlClassEvent Value)
        {
            base.set_OnGetControlClass(Value);
        }

        public new event TGetControlClassEvent OnGetControlClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetControlClass += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetControlClass -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TGetPopupClassEvent get_OnGetPopupClass()
        {
            TGetPopupClassEvent Result;
            Result = base.get_OnGetPopupClass();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetPopupClass(TGetPopupClassEvent Value)
        {
            base.set_OnGetPopupClass(Value);
        }

        public new event TGetPopupClassEvent OnGetPopupClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetPopupClass += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetPopupClass -= value;
            }
        }

        /// <summary>
        /// OnGetSiteInfo and the mouse handlers below return to the plain property shape, with a
        /// synchronized getter and setter.
        /// </summary>
        public new TGetSiteInfoEvent OnGetSiteInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TGetSiteInfoEvent Result;
                Result = base.OnGetSiteInfo;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnGetSiteInfo = value;
            }
        }

        public new TMouseActivateEvent OnMouseActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TMouseActivateEvent Result;
                Result = base.OnMouseActivate;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnMouseActivate = value;
            }
        }

        /// <summary>
        /// OnMouseDown and OnMouseUp share TMouseEvent, while OnMouseMove uses TMouseMoveEvent. A
        /// handler value of one type cannot be assigned to a member of the other.
        /// </summary>
        public new TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TMouseEvent Result;
                Result = base.OnMouseDown;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnMouseDown = value;
            }
        }

        public new TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TMouseMoveEvent Result;
                Result = base.OnMouseMove;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnMouseMove = value;
            }
        }

        public new TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TMouseEvent Result;
                Result = base.OnMouseUp;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnMouseUp = value;
            }
        }

        /// <summary>
        /// OnPaint offers get_/set_ methods and an event, like OnControlCreated. All three routes
        /// hold the instance lock while they call the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnPaint()
        {
            TNotifyEvent Result;
            Result = base.get_OnPaint();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnPaint(TNotifyEvent Value)
        {
            base.set_OnPaint(Value);
        }

        public new event TNotifyEvent OnPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnPaint += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnPaint -= value;
            }
        }

        /// <summary>
        /// OnPopup uses TMenuPopupEvent and the same three routes. Whatever the base does with a
        /// null value passed to set_OnPopup is left unchanged here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMenuPopupEvent get_OnPopup()
        {
            TMenuPopupEvent Result;
            Result = base.get_OnPopup();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnPopup(TMenuPopupEvent Value)
        {
            base.set_OnPopup(Value);
        }

        public new event TMenuPopupEvent OnPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnPopup += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnPopup -= value;
            }
        }

        /// <summary>
        /// OnResize is a TNotifyEvent, like OnClick, OnDblClick, OnEnter and OnExit, so one handler
        /// value can be assigned to any of them.
        /// </summary>
        public new TNotifyEvent OnResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent Result;
                Result = base.OnResize;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnResize = value;
            }
        }

        public new TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TStartDockEvent Result;
                Result = base.OnStartDock;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnStartDock = value;
            }
        }

        public new TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TStartDragEvent Result;
                Result = base.OnStartDrag;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnStartDrag = value;
            }
        }

        public new TUnDockEvent OnUnDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TUnDockEvent Result;
                Result = base.OnUnDock;
                return Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnUnDock = value;
            }
        }

        /// <summary>
        /// Before the type is first used, this runs the class constructor of
        /// Elrevia.Vcl.Units.ActnMenus. RunClassConstructor does nothing if that constructor has
        /// already run, so the unit's static setup happens once however many types trigger it.
        /// </summary>
        static TActionMainMenuBar()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
        }
        /// <summary>
        /// The owner goes straight to the base constructor and nothing else is set here. Every
        /// initial property value is whatever the base constructor leaves.
        /// </summary>
        public TActionMainMenuBar(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }
}
