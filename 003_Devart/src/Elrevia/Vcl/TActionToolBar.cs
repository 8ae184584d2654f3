using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	#pragma warning disable 1591
	#pragma warning disable 1572
	#pragma warning disable 1570

	/// <summary>
	/// This class implements the TActionToolBar class.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnCtrls")]
	public class TActionToolBar : Elrevia.Vcl.TCustomActionToolBar
	{
		/// <summary>
		/// This member exposes the inherited Canvas.
		/// </summary>
		[ Browsable(false) ]
		public new TCanvas Canvas
		{
			// There is no setter, so Canvas stays read-only here. Browsable(false) keeps it out of
			// the property grid, so the designer never offers it for editing.
			get
			{
				return base.Canvas;
			}
		}
		/// <summary>
		/// This member exposes the inherited ActionManager.
		/// </summary>
		[ Browsable(true) ]
		new public TCustomActionManager ActionManager
		{
			get
			{
				return base.ActionManager;
			}
			// No DefaultValue is declared, so the designer has nothing to compare an assigned
			// manager against. Null is passed to the base unchanged.
			[param: In] set
			{
				base.ActionManager = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited Align.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)1)]
		new public TAlign Align
		{
			get
			{
				return base.Align;
			}
			// DefaultValue only tells the designer which value counts as unchanged and what Reset
			// restores. It does not set the starting value, so editing the attribute alone changes
			// what the designer persists, not how a new toolbar looks.
			set
			{
				base.Align = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited AllowHiding.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		new public Boolean AllowHiding
		{
			get
			{
				return base.AllowHiding;
			}
			set
			{
				base.AllowHiding = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited Anchors.
		/// </summary>
		public new TAnchors Anchors
		{
			get
			{
				return base.Anchors;
			}
			// Anchors has no DefaultValue. Whether it is stored is left to stored_Anchors below.
			set
			{
				base.Anchors = value;
			}
		}
		/// <summary>
		/// This member reports whether the Anchors value is stored.
		/// </summary>
		public new bool stored_Anchors()
		{
			// Every stored_ method here returns the base answer unchanged, so this class adds no
			// storage rule of its own.
			return base.stored_Anchors();
		}
		/// <summary>
		/// This member exposes the inherited BiDiMode.
		/// </summary>
		public new TBiDiMode BiDiMode
		{
			// BiDiMode, Caption, Color, Enabled, Font, ShowHint and Visible follow the same
			// pattern as Anchors. They have no DefaultValue and a stored_ method that passes the
			// base answer through.
			get
			{
				return base.BiDiMode;
			}
			set
			{
				base.BiDiMode = value;
			}
		}
		/// <summary>
		/// This member reports whether the BiDiMode value is stored.
		/// </summary>
		public new bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}
		/// <summary>
		/// This member exposes the inherited Caption.
		/// </summary>
		public new String Caption
		{
			get
			{
				return base.Caption;
			}
			// The TCaption and In attributes apply only to the value parameter. The string,
			// including null or empty, goes to the base as given.
			[param: TCaption, In] set
			{
				base.Caption = value;
			}
		}
		/// <summary>
		/// This member reports whether the Caption value is stored.
		/// </summary>
		public new bool stored_Caption()
		{
			return base.stored_Caption();
		}
		/// <summary>
		/// This member exposes the inherited Color.
		/// </summary>
		public new TColor Color
		{
			get
			{
				return base.Color;
			}
			set
			{
				base.Color = value;
			}
		}
		/// <summary>
		/// This member provides access to the Color property value
		/// for its storage management.
		/// </summary>
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		/// <summary>
		/// This member exposes the inherited ColorMap.
		/// </summary>
		[ Browsable(true) ]
		new public Elrevia.Vcl.TCustomActionBarColorMap ColorMap
		{
			get
			{
				return base.ColorMap;
			}
			[param: In] set
			{
				base.ColorMap = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited Constraints.
		/// </summary>
		[ Browsable(true) ]
		public new TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			[param: In] set
			{
				base.Constraints = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited Cursor.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)0)]
		new public TCursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited DragCursor.
		/// </summary>
		[DefaultValue((short)(-12))]
		[Browsable(true)]
		new public TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited DragKind.
		/// </summary>
		[DefaultValue((short)1)]
		[Browsable(true)]
		new public TDragKind DragKind
		{
			get
			{
				return base.DragKind;
			}
			set
			{
				base.DragKind = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited DragMode.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		new public TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited EdgeBorders.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		new public TEdgeBorders EdgeBorders
		{
			get
			{
				return base.EdgeBorders;
			}
			set
			{
				base.EdgeBorders = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited EdgeInner.
		/// </summary>
		[DefaultValue((short)1)]
		[Browsable(true)]
		new public TEdgeStyle EdgeInner
		{
			get
			{
				return base.EdgeInner;
			}
			set
			{
				base.EdgeInner = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited EdgeOuter.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		new public TEdgeStyle EdgeOuter
		{
			get
			{
				return base.EdgeOuter;
			}
			set
			{
				base.EdgeOuter = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited Enabled.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		/// <summary>
		/// This member reports whether the Enabled value is stored.
		/// </summary>
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		/// <summary>
		/// This member exposes the inherited Font.
		/// </summary>
		public new TFont Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		/// <summary>
		/// This member reports whether the Font value is stored.
		/// </summary>
		public new bool stored_Font()
		{
			return base.stored_Font();
		}
		/// <summary>
		/// This member exposes the inherited HorzMargin.
		/// </summary>
		[DefaultValue(1)]
		[Browsable(true)]
		new public int HorzMargin
		{
			get
			{
				return base.HorzMargin;
			}
			[param: In] set
			{
				base.HorzMargin = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited HorzSeparator.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		new public Boolean HorzSeparator
		{
			get
			{
				return base.HorzSeparator;
			}
			[param: In] set
			{
				base.HorzSeparator = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited Orientation.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		new public TBarOrientation Orientation
		{
			get
			{
				return base.Orientation;
			}
			[param: In] set
			{
				base.Orientation = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited ParentBiDiMode.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		new public Boolean ParentBiDiMode
		{
			get
			{
				return base.ParentBiDiMode;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited ParentBackground.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		new public Boolean ParentBackground
		{
			get
			{
				return base.ParentBackground;
			}
			set
			{
				base.ParentBackground = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited ParentColor.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		new public Boolean ParentColor
		{
			get
			{
				return base.ParentColor;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited ParentFont.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		new public Boolean ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited ParentShowHint.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		new public Boolean ParentShowHint
		{
			get
			{
				return base.ParentShowHint;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited PersistentHotKeys.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		new public Boolean PersistentHotKeys
		{
			get
			{
				return base.PersistentHotKeys;
			}
			[param: In] set
			{
				base.PersistentHotKeys = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited PopupMenu.
		/// </summary>
		[ Browsable(true) ]
		public new TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited ShowHint.
		/// </summary>
		public new bool ShowHint
		{
			get
			{
				return base.ShowHint;
			}
			set
			{
				base.ShowHint = value;
			}
		}
		/// <summary>
		/// This member reports whether the ShowHint value is stored.
		/// </summary>
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		/// <summary>
		/// This member exposes the inherited Spacing.
		/// </summary>
		[Browsable(true)]
		new public int Spacing
		{
			get
			{
				return base.Spacing;
			}
			// Spacing has neither a DefaultValue nor a stored_ method. The designer therefore has
			// no default to compare against and treats any value as set.
			set
			{
				base.Spacing = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited VertMargin.
		/// </summary>
		[DefaultValue(1)]
		[Browsable(true)]
		new public int VertMargin
		{
			get
			{
				return base.VertMargin;
			}
			[param: In] set
			{
				base.VertMargin = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited Visible.
		/// </summary>
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		/// <summary>
		/// This member reports whether the Visible value is stored.
		/// </summary>
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		/// <summary>
		/// This member exposes the inherited OnAlignInsertBefore handler.
		/// </summary>
		new public TAlignInsertBeforeEvent OnAlignInsertBefore
		{
			// Synchronized makes each accessor take the lock on this instance. Reads and writes of
			// the handler are then serialized with every other Synchronized member of the same
			// toolbar. Code holding a lock on the toolbar on another thread makes these accessors
			// wait.
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnAlignInsertBefore;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnAlignInsertBefore = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnAlignPosition handler.
		/// </summary>
		new public TAlignPositionEvent OnAlignPosition
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnAlignPosition;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnAlignPosition = value;
			}
		}
		/// <summary>
		/// This member returns the inherited OnControlCreated handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public TControlCreatedEvent get_OnControlCreated()
		{
			// The get_ and set_ methods and the event below each forward to the base member of the
			// same name. This class keeps no handler of its own.
			return base.get_OnControlCreated();
		}
		/// <summary>
		/// This member sets the inherited OnControlCreated handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public void set_OnControlCreated(TControlCreatedEvent Value)
		{
			base.set_OnControlCreated(Value);
		}
		/// <summary>
		/// This member exposes the inherited OnControlCreated event.
		/// </summary>
		new public event TControlCreatedEvent OnControlCreated
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				// Adding and removing take the same instance lock as get_ and set_ above, so a
				// subscription cannot interleave with a direct set on another thread.
				base.OnControlCreated += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnControlCreated -= value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnCanResize handler.
		/// </summary>
		public new TCanResizeEvent OnCanResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnCanResize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnCanResize = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnClick handler.
		/// </summary>
		public new TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnClick;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnClick = value;
			}
		}
		/// <summary>
		/// This member reports whether the OnClick value is stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			// Unlike the other stored_ methods, this one takes the instance lock, matching the
			// OnClick accessors.
			return base.stored_OnClick();
		}
		/// <summary>
		/// This member exposes the inherited OnConstrainedResize handler.
		/// </summary>
		public new TConstrainedResizeEvent OnConstrainedResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnConstrainedResize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnConstrainedResize = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnContextPopup handler.
		/// </summary>
		public new TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnContextPopup;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnContextPopup = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnDockDrop handler.
		/// </summary>
		public new TDockDropEvent OnDockDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnDockDrop;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnDockDrop = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnDockOver handler.
		/// </summary>
		public new TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnDockOver;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnDockOver = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnDblClick handler.
		/// </summary>
		public new TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnDblClick;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnDblClick = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnDragDrop handler.
		/// </summary>
		public new TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnDragDrop;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnDragDrop = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnDragOver handler.
		/// </summary>
		public new TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnDragOver;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnDragOver = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnEndDock handler.
		/// </summary>
		public new TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnEndDock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnEndDock = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnEndDrag handler.
		/// </summary>
		public new TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnEndDrag;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnEndDrag = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnEnter handler.
		/// </summary>
		public new TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnEnter;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnEnter = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnExit handler.
		/// </summary>
		public new TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnExit;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnExit = value;
			}
		}
		/// <summary>
		/// This member returns the inherited OnGetControlClass handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public TGetControlClassEvent get_OnGetControlClass()
		{
			// As with OnControlCreated, the get_ and set_ methods and the event all forward to the
			// base members under the instance lock.
			return base.get_OnGetControlClass();
		}
		/// <summary>
		/// This member sets the inherited OnGetControlClass handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public void set_OnGetControlClass(TGetControlClassEvent Value)
		{
			base.set_OnGetControlClass(Value);
		}
		/// <summary>
		/// This member exposes the inherited OnGetControlClass event.
		/// </summary>
		new public event TGetControlClassEvent OnGetControlClass
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnGetControlClass += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnGetControlClass -= value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnGetSiteInfo handler.
		/// </summary>
		public new TGetSiteInfoEvent OnGetSiteInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnGetSiteInfo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnGetSiteInfo = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnMouseActivate handler.
		/// </summary>
		public new TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnMouseActivate;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnMouseActivate = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnMouseDown handler.
		/// </summary>
		public new TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnMouseDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnMouseDown = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnMouseMove handler.
		/// </summary>
		public new TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnMouseMove;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnMouseMove = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnMouseUp handler.
		/// </summary>
		public new TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnMouseUp;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnMouseUp = value;
			}
		}
		/// <summary>
		/// This member returns the inherited OnPaint handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public TNotifyEvent get_OnPaint()
		{
			// As with OnControlCreated, the get_ and set_ methods and the event all forward to the
			// base members under the instance lock.
			return base.get_OnPaint();
		}
		/// <summary>
		/// This member sets the inherited OnPaint handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public void set_OnPaint(TNotifyEvent Value)
		{
			base.set_OnPaint(Value);
		}
		/// <summary>
		/// This member exposes the inherited OnPaint event.
		/// </summary>
		public new event TNotifyEvent OnPaint
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnPaint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnPaint -= value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnResize handler.
		/// </summary>
		public new TNotifyEvent OnResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnResize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnResize = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnStartDock handler.
		/// </summary>
		new public TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnStartDock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnStartDock = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnStartDrag handler.
		/// </summary>
		public new TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnStartDrag;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnStartDrag = value;
			}
		}
		/// <summary>
		/// This member exposes the inherited OnUnDock handler.
		/// </summary>
		public new TUnDockEvent OnUnDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)] get
			{
				return base.OnUnDock;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] set
			{
				base.OnUnDock = value;
			}
		}
		/// <summary>
		/// This constructor ensures Initialization section for the unit
		/// is executed. 
		/// </summary>
		static TActionToolBar()
		{
			// The class constructor of the ActnCtrls unit type must run before any member of this
			// class is used. That unit's initialization lives there. RunClassConstructor runs a
			// class constructor at most once per application domain, so creating many toolbars
			// repeats no setup.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnCtrls).TypeHandle);
		}
		/// <summary>
		/// Creates an instance of TActionToolBar class.
		/// </summary>
		/// <param name="AOwner">This is the AOwner parameter.</param>
		public TActionToolBar(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}

	#pragma warning restore 1591
	#pragma warning restore 1572
	#pragma warning restore 1570
}
