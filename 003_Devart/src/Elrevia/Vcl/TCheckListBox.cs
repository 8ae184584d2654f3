/*
 * A list box in which each item carries a check box (unchecked, checked or grayed), an enabled
 * flag and a header flag. These per-item values live in a CheckBoxItem wrapper kept in the base
 * list box's raw item-data slot. Data a caller stores through SetItemData goes into that wrapper's
 * FData, so the wrapper and the caller's object share one slot. Getters read a wrapper only if one
 * exists and otherwise return defaults; setters create it on demand and repaint just the check
 * strip. Drawing narrows each non-header item by GetCheckWidth and paints the check in the freed
 * strip, and a left click in that strip or the space key cycles the state and raises OnClickCheck.
 */
namespace Elrevia.Vcl
{
	/// <summary>
	/// Most public members below re-declare inherited properties and events and forward straight to
	/// the base, so the new logic sits in the internal and override methods near the end.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.CheckLst")]
	public class TCheckListBox : global::Elrevia.Vcl.TCustomListBox
	{
		/// <summary>
		/// Read only by ToggleClickCheck through AllowGrayed: when true, an unchecked item moves to
		/// grayed instead of straight to checked.
		/// </summary>
		internal bool FAllowGrayed;
		/// <summary>
		/// Set to true by the constructor and changed only through SetFlat, which repaints. When
		/// true, DrawCheck clips off the outer two pixels of the drawn box and draws a thin
		/// rectangle in their place.
		/// </summary>
		internal bool FFlat;
		/// <summary>
		/// Height of the text "Wg" in the control font, recorded by ResetItemHeight and sent to the
		/// window; it stays 0 until a handle exists while Style is lbStandard.
		/// </summary>
		internal int FStandardItemHeight;
		/// <summary>
		/// Holds a single handler, not a list; ClickCheck invokes it after each accepted toggle.
		/// </summary>
		internal global::Elrevia.Vcl.TNotifyEvent FOnClickCheck;
		/// <summary>
		/// Font color DrawItem uses for header items; the constructor sets it to the same number
		/// the HeaderColor DefaultValue declares.
		/// </summary>
		internal global::Elrevia.Vcl.TColor FHeaderColor;
		/// <summary>
		/// Brush color DrawItem uses behind header items; the constructor sets it to the same
		/// number the HeaderBackgroundColor DefaultValue declares.
		/// </summary>
		internal global::Elrevia.Vcl.TColor FHeaderBackgroundColor;
		/// <summary>
		/// The indexed get_/set_ pairs forward to the internal Get/Set methods. Reads never create
		/// a wrapper, and writes create one only when the value actually changes.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public bool get_ItemEnabled(int Index)
		{
			return GetItemEnabled(Index);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_ItemEnabled(int Index, [global::System.Runtime.InteropServices.In] bool Value)
		{
			SetItemEnabled(Index, Value);
		}

		/// <summary>
		/// Returns the stored state, or CheckBoxItem.GetDefaultState() for an item with no wrapper.
		/// An index outside the list raises EListError from ExtractWrapper.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public global::Elrevia.Vcl.TCheckBoxState get_State(int Index)
		{
			return GetState(Index);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_State(int Index, global::Elrevia.Vcl.TCheckBoxState AState)
		{
			SetState(Index, AState);
		}

		/// <summary>
		/// Header items get no check box, keep their full width and are painted in the header
		/// colors.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public bool get_Header(int Index)
		{
			return GetHeader(Index);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Header(int Index, [global::System.Runtime.InteropServices.In] bool Value)
		{
			SetHeader(Index, Value);
		}

		/// <summary>
		/// Synchronized locks on the instance, so this pair and the event accessors below serialize
		/// reads and writes of FOnClickCheck.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TNotifyEvent get_OnClickCheck()
		{
			return FOnClickCheck;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClickCheck(global::Elrevia.Vcl.TNotifyEvent Value)
		{
			FOnClickCheck = Value;
		}

		/// <summary>
		/// Adding a handler overwrites whatever was stored, so only the last handler added will
		/// fire.
		/// </summary>
		public event global::Elrevia.Vcl.TNotifyEvent OnClickCheck
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnClickCheck(value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// Removal clears the field only when the given delegate is the stored one,
				// compared by reference; any other delegate leaves the field as it is.
				if ((object)get_OnClickCheck() == (object)value)
				{
					set_OnClickCheck(null);
				}
			}
		}

		/// <summary>
		/// Re-declared only to mark the inherited member browsable with a default value; both
		/// accessors go straight to base.
		/// </summary>
		[global::System.ComponentModel.DefaultValue((short)0)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}

		/// <summary>
		/// A plain field with no repaint, because the value only matters on the next toggle.
		/// </summary>
		[global::System.ComponentModel.DefaultValue((short)0)]
		[global::System.ComponentModel.Browsable(true)]
		public bool AllowGrayed
		{
			get
			{
				return FAllowGrayed;
			}
			set
			{
				FAllowGrayed = value;
			}
		}

		/// <summary>
		/// Each get_/set_/stored_ triple re-exposes an inherited property through accessor methods;
		/// stored_ just returns the base class's answer.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public global::Elrevia.Vcl.TAnchors get_Anchors()
		{
			return Anchors;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Anchors(global::Elrevia.Vcl.TAnchors Value)
		{
			Anchors = Value;
		}

		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)(-1))]
		public bool AutoComplete
		{
			get
			{
				return base.AutoComplete;
			}
			set
			{
				base.AutoComplete = value;
			}
		}

		[global::System.ComponentModel.DefaultValue((short)15)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TBevelEdges BevelEdges
		{
			get
			{
				return base.BevelEdges;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				base.BevelEdges = value;
			}
		}

		[global::System.ComponentModel.DefaultValue((short)2)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TBevelCut BevelInner
		{
			get
			{
				return base.BevelInner;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				base.BevelInner = value;
			}
		}

		[global::System.ComponentModel.DefaultValue((short)1)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TBevelCut BevelOuter
		{
			get
			{
				return base.BevelOuter;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				base.BevelOuter = value;
			}
		}

		[global::System.ComponentModel.DefaultValue((short)0)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TBevelKind BevelKind
		{
			get
			{
				return base.BevelKind;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				base.BevelKind = value;
			}
		}

		[global::System.ComponentModel.DefaultValue(1)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TBevelWidth BevelWidth
		{
			get
			{
				return base.BevelWidth;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				base.BevelWidth = value;
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public global::Elrevia.Vcl.TBiDiMode get_BiDiMode()
		{
			return BiDiMode;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_BiDiMode(global::Elrevia.Vcl.TBiDiMode Value)
		{
			BiDiMode = Value;
		}

		public new bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)1)]
		public global::Elrevia.Vcl.TBorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public global::Elrevia.Vcl.TColor get_Color()
		{
			return Color;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Color(global::Elrevia.Vcl.TColor Value)
		{
			Color = Value;
		}

		public new bool stored_Color()
		{
			return base.stored_Color();
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int Columns
		{
			get
			{
				return base.Columns;
			}
			set
			{
				base.Columns = value;
			}
		}

		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				base.Constraints = value;
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public bool get_Ctl3D()
		{
			return Ctl3D;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Ctl3D(bool Value)
		{
			Ctl3D = Value;
		}

		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)(-12))]
		public global::Elrevia.Vcl.TCursor DragCursor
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

		[global::System.ComponentModel.DefaultValue((short)0)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TDragKind DragKind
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

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)0)]
		public global::Elrevia.Vcl.TDragMode DragMode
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

		[global::System.Runtime.CompilerServices.SpecialName]
		public bool get_Enabled()
		{
			return Enabled;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Enabled(bool Value)
		{
			Enabled = Value;
		}

		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		/// <summary>
		/// The setter goes through SetFlat so that only a real change repaints the whole control.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)(-1))]
		public bool Flat
		{
			get
			{
				return FFlat;
			}
			set
			{
				SetFlat(value);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public global::Elrevia.Vcl.TFont get_Font()
		{
			return Font;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Font(global::Elrevia.Vcl.TFont Value)
		{
			Font = Value;
		}

		public new bool stored_Font()
		{
			return base.stored_Font();
		}

		/// <summary>
		/// The setter goes through SetHeaderColor, which repaints only when the color differs.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue(-16777193)]
		public global::Elrevia.Vcl.TColor HeaderColor
		{
			get
			{
				return FHeaderColor;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				SetHeaderColor(value);
			}
		}

		/// <summary>
		/// The setter goes through SetHeaderBackgroundColor, which repaints only when the color
		/// differs.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(-16777192)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TColor HeaderBackgroundColor
		{
			get
			{
				return FHeaderBackgroundColor;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				SetHeaderBackgroundColor(value);
			}
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)3)]
		public global::Elrevia.Vcl.TImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}

		[global::Elrevia.Vcl.TImeName]
		[global::System.ComponentModel.Browsable(true)]
		public string ImeName
		{
			[return: global::Elrevia.Vcl.TImeName]
			get
			{
				return base.ImeName;
			}
			[param: global::Elrevia.Vcl.TImeName]
			set
			{
				base.ImeName = value;
			}
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)0)]
		public bool IntegralHeight
		{
			get
			{
				return base.IntegralHeight;
			}
			set
			{
				base.IntegralHeight = value;
			}
		}

		/// <summary>
		/// For lbStandard style, ResetItemHeight sends its own measured height to the window
		/// whenever the handle is created or the font changes.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		public int ItemHeight
		{
			get
			{
				return base.ItemHeight;
			}
			set
			{
				base.ItemHeight = value;
			}
		}

		/// <summary>
		/// Its count bounds every index check in this class; the data slots behind these strings
		/// hold the CheckBoxItem wrappers.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TStrings Items
		{
			get
			{
				return base.Items;
			}
			set
			{
				base.Items = value;
			}
		}

		[global::System.ComponentModel.DefaultValue((short)(-1))]
		[global::System.ComponentModel.Browsable(true)]
		public bool ParentBiDiMode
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

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)0)]
		public bool ParentColor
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

		[global::System.ComponentModel.DefaultValue((short)(-1))]
		[global::System.ComponentModel.Browsable(true)]
		public bool ParentCtl3D
		{
			get
			{
				return base.ParentCtl3D;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}

		[global::System.ComponentModel.DefaultValue((short)(-1))]
		[global::System.ComponentModel.Browsable(true)]
		public bool ParentFont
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

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)(-1))]
		public bool ParentShowHint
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

		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TPopupMenu PopupMenu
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

		[global::System.Runtime.CompilerServices.SpecialName]
		public bool get_ShowHint()
		{
			return ShowHint;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_ShowHint(bool Value)
		{
			ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[global::System.ComponentModel.DefaultValue((short)0)]
		[global::System.ComponentModel.Browsable(true)]
		public bool Sorted
		{
			get
			{
				return base.Sorted;
			}
			set
			{
				base.Sorted = value;
			}
		}

		/// <summary>
		/// Only lbStandard gets the measured item height from ResetItemHeight, and only lbStandard
		/// has OnDrawItem suspended in DrawItem.
		/// </summary>
		[global::System.ComponentModel.DefaultValue((short)0)]
		[global::System.ComponentModel.Browsable(true)]
		public global::Elrevia.Vcl.TListBoxStyle Style
		{
			get
			{
				return base.Style;
			}
			set
			{
				base.Style = value;
			}
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)(-1))]
		public global::Elrevia.Vcl.TTabOrder TabOrder
		{
			get
			{
				return base.TabOrder;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((short)(-1))]
		public bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int TabWidth
		{
			get
			{
				return base.TabWidth;
			}
			set
			{
				base.TabWidth = value;
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public bool get_Visible()
		{
			return Visible;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Visible(bool Value)
		{
			Visible = Value;
		}

		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// The remaining get_/set_ pairs forward event handlers to the inherited members, each
		/// under the instance lock.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(global::Elrevia.Vcl.TNotifyEvent Value)
		{
			OnClick = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TContextPopupEvent get_OnContextPopup()
		{
			return base.OnContextPopup;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(global::Elrevia.Vcl.TContextPopupEvent Value)
		{
			OnContextPopup = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TLBGetDataEvent get_OnData()
		{
			return base.OnData;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnData(global::Elrevia.Vcl.TLBGetDataEvent Value)
		{
			OnData = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TLBFindDataEvent get_OnDataFind()
		{
			return base.OnDataFind;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDataFind(global::Elrevia.Vcl.TLBFindDataEvent Value)
		{
			OnDataFind = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TLBGetDataObjectEvent get_OnDataObject()
		{
			return base.OnDataObject;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDataObject(global::Elrevia.Vcl.TLBGetDataObjectEvent Value)
		{
			OnDataObject = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(global::Elrevia.Vcl.TNotifyEvent Value)
		{
			OnDblClick = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDragDropEvent get_OnDragDrop()
		{
			return base.OnDragDrop;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(global::Elrevia.Vcl.TDragDropEvent Value)
		{
			OnDragDrop = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDragOverEvent get_OnDragOver()
		{
			return base.OnDragOver;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(global::Elrevia.Vcl.TDragOverEvent Value)
		{
			OnDragOver = Value;
		}

		/// <summary>
		/// DrawItem reads this handler and clears it for the duration of a base draw under
		/// lbStandard, then puts it back.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TDrawItemEvent get_OnDrawItem()
		{
			return base.OnDrawItem;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDrawItem(global::Elrevia.Vcl.TDrawItemEvent Value)
		{
			OnDrawItem = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TEndDragEvent get_OnEndDock()
		{
			return base.OnEndDock;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(global::Elrevia.Vcl.TEndDragEvent Value)
		{
			OnEndDock = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TEndDragEvent get_OnEndDrag()
		{
			return base.OnEndDrag;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(global::Elrevia.Vcl.TEndDragEvent Value)
		{
			OnEndDrag = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TNotifyEvent get_OnEnter()
		{
			return base.OnEnter;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(global::Elrevia.Vcl.TNotifyEvent Value)
		{
			OnEnter = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TNotifyEvent get_OnExit()
		{
			return base.OnExit;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(global::Elrevia.Vcl.TNotifyEvent Value)
		{
			OnExit = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TKeyEvent get_OnKeyDown()
		{
			return base.OnKeyDown;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(global::Elrevia.Vcl.TKeyEvent Value)
		{
			OnKeyDown = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TKeyPressEvent get_OnKeyPress()
		{
			return base.OnKeyPress;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(global::Elrevia.Vcl.TKeyPressEvent Value)
		{
			OnKeyPress = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TKeyEvent get_OnKeyUp()
		{
			return base.OnKeyUp;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(global::Elrevia.Vcl.TKeyEvent Value)
		{
			OnKeyUp = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TMeasureItemEvent get_OnMeasureItem()
		{
			return base.OnMeasureItem;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMeasureItem(global::Elrevia.Vcl.TMeasureItemEvent Value)
		{
			OnMeasureItem = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TMouseActivateEvent get_OnMouseActivate()
		{
			return base.OnMouseActivate;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(global::Elrevia.Vcl.TMouseActivateEvent Value)
		{
			OnMouseActivate = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(global::Elrevia.Vcl.TMouseEvent Value)
		{
			OnMouseDown = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(global::Elrevia.Vcl.TMouseMoveEvent Value)
		{
			OnMouseMove = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(global::Elrevia.Vcl.TMouseEvent Value)
		{
			OnMouseUp = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TStartDockEvent get_OnStartDock()
		{
			return base.OnStartDock;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(global::Elrevia.Vcl.TStartDockEvent Value)
		{
			OnStartDock = Value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TStartDragEvent get_OnStartDrag()
		{
			return base.OnStartDrag;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(global::Elrevia.Vcl.TStartDragEvent Value)
		{
			OnStartDrag = Value;
		}

		/// <summary>
		/// Needs a live handle, since it measures with the control canvas and sends a window
		/// message. CreateWnd and CMFontChanged call it so the height follows both handle creation
		/// and font changes.
		/// </summary>
		internal void ResetItemHeight()
		{
			if (base.HandleAllocated() && Style == global::Elrevia.Vcl.TListBoxStyle.lbStandard)
			{
				// The canvas must carry the control font before measuring; otherwise TextHeight
				// would use whatever font the canvas held last.
				base.Canvas.Font = Font;
				// "Wg" pairs a tall capital with a descender, so the measured height covers a full
				// line of text.
				FStandardItemHeight = base.Canvas.TextHeight("Wg");
				// Sends message 416 with 0 as the first argument and the measured height as the
				// second.
				base.Perform(416u, 0, FStandardItemHeight);
			}
		}

		/// <summary>
		/// Centers an FCheckWidth by FCheckHeight box inside R. For example, R from 0 to 16 with
		/// FCheckWidth 13 gives Left = 0 + (16 - 13) / 2 = 1 and Right = 14. Integer division puts
		/// any odd spare pixel on the right or bottom.
		/// </summary>
		internal void DrawCheck(global::Elrevia.Vcl.TRect R, global::Elrevia.Vcl.TCheckBoxState AState, bool AEnabled)
		{
			global::Elrevia.Vcl.TRect Rect = default(global::Elrevia.Vcl.TRect);
			Rect.Left = R.Left + (R.Right - R.Left - global::Elrevia.Vcl.Units.CheckLst.FCheckWidth) / 2;
			Rect.Top = R.Top + (R.Bottom - R.Top - global::Elrevia.Vcl.Units.CheckLst.FCheckHeight) / 2;
			Rect.Right = Rect.Left + global::Elrevia.Vcl.Units.CheckLst.FCheckWidth;
			Rect.Bottom = Rect.Top + global::Elrevia.Vcl.Units.CheckLst.FCheckHeight;
			global::Elrevia.Vcl.TCanvas canvas = base.Canvas;
			uint savedRegion = 0u;
			uint checkRegion;
			// In flat mode the current clip is first copied into savedRegion, then drawing is
			// clipped to the box shrunk by 2 pixels per side, which cuts off the outer edges of
			// the frame. checkRegion can be deleted at once because SelectClipRgn keeps its own
			// copy.
			if (Flat)
			{
				savedRegion = global::Elrevia.Vcl.Units.Windows.CreateRectRgn(0, 0, 0, 0);
				global::Elrevia.Vcl.Units.Windows.GetClipRgn(canvas.Handle, savedRegion);
				checkRegion = global::Elrevia.Vcl.Units.Windows.CreateRectRgn(Rect.Left + 2, Rect.Top + 2, Rect.Right - 2, Rect.Bottom - 2);
				global::Elrevia.Vcl.Units.Windows.SelectClipRgn(canvas.Handle, checkRegion);
				global::Elrevia.Vcl.Units.Windows.DeleteObject(checkRegion);
			}
			int frameState;
			global::Elrevia.Vcl.TColor brushColor;
			global::Elrevia.Vcl.TBrushStyle brushStyle;
			global::Elrevia.Vcl.TColor penColor;
			// With themes on, the element is chosen from AState and AEnabled, and any state other
			// than unchecked or checked uses the mixed element. It is drawn into the whole cell R,
			// not the centered Rect.
			if (global::Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
			{
				global::Elrevia.Vcl.TThemedElementDetails details;
				if (AState == global::Elrevia.Vcl.TCheckBoxState.cbUnchecked)
				{
					if (AEnabled)
					{
						details = global::Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(global::Elrevia.Vcl.TThemedButton.tbCheckBoxUncheckedNormal);
					}
					else
					{
						details = global::Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(global::Elrevia.Vcl.TThemedButton.tbCheckBoxUncheckedDisabled);
					}
				}
				else if (AState == global::Elrevia.Vcl.TCheckBoxState.cbChecked)
				{
					if (AEnabled)
					{
						details = global::Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(global::Elrevia.Vcl.TThemedButton.tbCheckBoxCheckedNormal);
					}
					else
					{
						details = global::Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(global::Elrevia.Vcl.TThemedButton.tbCheckBoxCheckedDisabled);
					}
				}
				else if (AEnabled)
				{
					details = global::Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(global::Elrevia.Vcl.TThemedButton.tbCheckBoxMixedNormal);
				}
				else
				{
					details = global::Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(global::Elrevia.Vcl.TThemedButton.tbCheckBoxMixedDisabled);
				}
				global::Elrevia.Vcl.Units.Themes.ThemeServices().DrawElement(canvas.Handle, details, R);
			}
			else
			{
				// Without themes the state becomes DrawFrameControl flags: 0 for unchecked, 1024
				// for checked and 1032 for any other state. For a disabled item 256 is OR-ed in,
				// and the frame is drawn into the centered Rect.
				if (AState == global::Elrevia.Vcl.TCheckBoxState.cbUnchecked)
				{
					frameState = 0;
				}
				else if (AState != global::Elrevia.Vcl.TCheckBoxState.cbChecked)
				{
					frameState = 1032;
				}
				else
				{
					frameState = 1024;
				}
				if (!AEnabled)
				{
					frameState |= 256;
				}
				global::Elrevia.Vcl.Units.Windows.DrawFrameControl(canvas.Handle, ref Rect, 4u, (uint)frameState);
			}
			// Restores the caller's clip before drawing the replacement frame: a rectangle inset
			// by one pixel with a clear brush, so the interior drawn above stays visible. Brush
			// style, brush color and pen color are put back so later item drawing is unaffected.
			if (Flat)
			{
				global::Elrevia.Vcl.Units.Windows.SelectClipRgn(canvas.Handle, savedRegion);
				global::Elrevia.Vcl.Units.Windows.DeleteObject(savedRegion);
				brushStyle = canvas.Brush.Style;
				brushColor = canvas.Brush.Color;
				penColor = canvas.Pen.Color;
				canvas.Brush.Style = global::Elrevia.Vcl.TBrushStyle.bsClear;
				canvas.Pen.Color = unchecked((global::Elrevia.Vcl.TColor)(-16777200));
				canvas.Rectangle(Rect.Left + 1, Rect.Top + 1, Rect.Right - 1, Rect.Bottom - 1);
				canvas.Brush.Style = brushStyle;
				canvas.Brush.Color = brushColor;
				canvas.Pen.Color = penColor;
			}
		}

		/// <summary>
		/// Skips everything when the value is unchanged. Setting false on an item with no wrapper
		/// therefore allocates nothing, because GetChecked already returns false there.
		/// </summary>
		internal void SetChecked(int Index, bool AChecked)
		{
			if (AChecked != GetChecked(Index))
			{
				((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).SetChecked(AChecked);
				InvalidateCheck(Index);
			}
		}

		/// <summary>
		/// An item with no wrapper reads as unchecked; this never creates a wrapper.
		/// </summary>
		internal bool GetChecked(int Index)
		{
			if (HaveWrapper(Index))
			{
				return ((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).GetChecked();
			}
			return false;
		}

		/// <summary>
		/// Compares against get_State, so writing the current default state to an item with no
		/// wrapper creates no wrapper and triggers no repaint.
		/// </summary>
		internal void SetState(int Index, global::Elrevia.Vcl.TCheckBoxState AState)
		{
			if (AState != get_State(Index))
			{
				((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).State = AState;
				InvalidateCheck(Index);
			}
		}

		internal global::Elrevia.Vcl.TCheckBoxState GetState(int Index)
		{
			if (HaveWrapper(Index))
			{
				return ((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).State;
			}
			return global::Elrevia.Vcl.CheckBoxItem.GetDefaultState();
		}

		/// <summary>
		/// An item with no wrapper counts as enabled. The wrapper stores the inverse flag,
		/// Disabled, so the result is negated.
		/// </summary>
		internal bool GetItemEnabled(int Index)
		{
			if (HaveWrapper(Index))
			{
				return !((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).Disabled;
			}
			return true;
		}

		/// <summary>
		/// Stores the inverse in Disabled and repaints only the check strip.
		/// </summary>
		internal void SetItemEnabled(int Index, [global::System.Runtime.InteropServices.In] bool Value)
		{
			if (Value != GetItemEnabled(Index))
			{
				((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).Disabled = !Value;
				InvalidateCheck(Index);
			}
		}

		/// <summary>
		/// An item with no wrapper is not a header.
		/// </summary>
		internal bool GetHeader(int Index)
		{
			if (HaveWrapper(Index))
			{
				return ((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).Header;
			}
			return false;
		}

		/// <summary>
		/// InvalidateCheck is called after the header flag is stored, so an item that just became a
		/// header has nothing invalidated. Switching back repaints only the strip.
		/// </summary>
		internal void SetHeader(int Index, [global::System.Runtime.InteropServices.In] bool Value)
		{
			if (Value != GetHeader(Index))
			{
				((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).Header = Value;
				InvalidateCheck(Index);
			}
		}

		/// <summary>
		/// Without AllowGrayed an item alternates between unchecked and checked. With it, the cycle
		/// is unchecked, grayed, checked. A grayed item always goes to checked, even after
		/// AllowGrayed has been cleared.
		/// </summary>
		internal void ToggleClickCheck(int Index)
		{
			// Out-of-range and disabled items are ignored, so a space press with nothing selected
			// (ItemIndex -1) does nothing.
			if (Index < 0 || Index >= Items.Count || !GetItemEnabled(Index))
			{
				return;
			}
			global::Elrevia.Vcl.TCheckBoxState state = get_State(Index);
			switch (state)
			{
			case global::Elrevia.Vcl.TCheckBoxState.cbUnchecked:
				if (AllowGrayed)
				{
					state = global::Elrevia.Vcl.TCheckBoxState.cbGrayed;
				}
				else
				{
					state = global::Elrevia.Vcl.TCheckBoxState.cbChecked;
				}
				break;
			case global::Elrevia.Vcl.TCheckBoxState.cbChecked:
				state = global::Elrevia.Vcl.TCheckBoxState.cbUnchecked;
				break;
			case global::Elrevia.Vcl.TCheckBoxState.cbGrayed:
				state = global::Elrevia.Vcl.TCheckBoxState.cbChecked;
				break;
			}
			// OnClickCheck fires after the new state is stored, so handlers read the new value. It
			// fires on every accepted toggle.
			set_State(Index, state);
			ClickCheck();
		}

		/// <summary>
		/// Header items draw no check, so there is nothing to invalidate. For other items the area
		/// is the first GetCheckWidth pixels of the item, measured from the right edge under
		/// right-to-left alignment.
		/// </summary>
		internal void InvalidateCheck(int Index)
		{
			if (get_Header(Index))
			{
				return;
			}
			global::Elrevia.Vcl.TRect Rect = ItemRect(Index);
			if (!UseRightToLeftAlignment())
			{
				Rect.Right = Rect.Left + GetCheckWidth();
			}
			else
			{
				Rect.Left = Rect.Right - GetCheckWidth();
			}
			// The erase argument is true when bit 64 of ControlStyle is clear and false when it is
			// set. UpdateWindow then paints the area at once instead of waiting for the next paint
			// cycle.
			global::Elrevia.Vcl.Units.Windows.InvalidateRect(base.Handle, ref Rect, (global::Elrevia.Delphi.LongBool)((((int)base.ControlStyle & 64) == 0) ? -1 : 0));
			global::Elrevia.Vcl.Units.Windows.UpdateWindow(base.Handle);
		}

		/// <summary>
		/// Writes through base.SetItemData, the raw slot, because this class's own SetItemData
		/// override would put the object into a wrapper's FData instead.
		/// </summary>
		internal object CreateWrapper(int Index)
		{
			object wrapper = new global::Elrevia.Vcl.CheckBoxItem();
			base.SetItemData(Index, wrapper);
			return wrapper;
		}

		/// <summary>
		/// Every Get/Have call checks bounds here: any index outside 0 to Count-1 raises EListError
		/// formatted with that index. A slot holding some other object is reported as no wrapper
		/// instead of being cast.
		/// </summary>
		internal object ExtractWrapper(int Index)
		{
			object wrapper;
			if (Index < 0 || Index >= base.Count)
			{
				string message = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError");
				object[] args = new object[1] { Index };
				throw new global::Elrevia.Vcl.EListError(global::Elrevia.Vcl.Units.SysUtils.Format(message, args));
			}
			// Reads the raw slot via base, bypassing the GetItemData override that would return
			// FData.
			wrapper = base.GetItemData(Index);
			if (wrapper != null && !(wrapper is global::Elrevia.Vcl.CheckBoxItem))
			{
				wrapper = null;
			}
			return wrapper;
		}

		/// <summary>
		/// Returns the existing wrapper or stores a new one. Readers call HaveWrapper first so that
		/// reading never allocates.
		/// </summary>
		internal object GetWrapper(int Index)
		{
			object obj = ExtractWrapper(Index);
			if (obj == null)
			{
				obj = CreateWrapper(Index);
			}
			return obj;
		}

		internal bool HaveWrapper(int Index)
		{
			return ExtractWrapper(Index) != null;
		}

		/// <summary>
		/// Repaints the whole control, because every item's check changes appearance.
		/// </summary>
		internal void SetFlat(bool Value)
		{
			if (Value != FFlat)
			{
				FFlat = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Compares against the HeaderColor property, which reads FHeaderColor, so assigning the
		/// same color causes no repaint.
		/// </summary>
		internal void SetHeaderColor([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TColor Value)
		{
			if (Value != HeaderColor)
			{
				FHeaderColor = Value;
				Invalidate();
			}
		}

		internal void SetHeaderBackgroundColor([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TColor Value)
		{
			if (Value != HeaderBackgroundColor)
			{
				FHeaderBackgroundColor = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// With no items nothing runs, not even the base handler. Otherwise a non-header item's
		/// rcItem is narrowed by GetCheckWidth on the left, or on the right under right-to-left,
		/// and the changed struct is assigned back to Message before the base handler runs.
		/// </summary>
		[global::Elrevia.Delphi.MessageMethod(48171)]
		public virtual void CNDrawItem(ref global::Elrevia.Vcl.TWMDrawItem Message)
		{
			if (Items.Count != 0)
			{
				global::Elrevia.Vcl.tagDRAWITEMSTRUCT drawItemStruct = Message.DrawItemStruct;
				if (!get_Header((int)drawItemStruct.itemID))
				{
					if (!UseRightToLeftAlignment())
					{
						drawItemStruct.rcItem.Left += GetCheckWidth();
					}
					else
					{
						drawItemStruct.rcItem.Right -= GetCheckWidth();
					}
					Message.DrawItemStruct = drawItemStruct;
				}
				base.CNDrawItem(ref Message);
			}
		}

		/// <summary>
		/// Base handling runs first so the new Font is in place before ResetItemHeight measures
		/// with it.
		/// </summary>
		[global::Elrevia.Delphi.MessageMethod(45070)]
		public virtual void CMFontChanged(ref global::Elrevia.Vcl.TMessage Message)
		{
			base.CMFontChanged(ref Message);
			ResetItemHeight();
		}

		/// <summary>
		/// Frees every item wrapper through ResetContent before the base destroy handling.
		/// </summary>
		[global::Elrevia.Delphi.MessageMethod(2)]
		public virtual void WMDestroy(ref global::Elrevia.Vcl.TWMNoParams Msg)
		{
			ResetContent();
			base.WMDestroy(ref Msg);
		}

		/// <summary>
		/// R is the checkWidth-wide strip just before Rect's leading edge, the strip CNDrawItem
		/// trims from rcItem. For example, Rect.Left 15 with checkWidth 15 gives R from 0 to 15.
		/// </summary>
		protected internal override void DrawItem(int Index, global::Elrevia.Vcl.TRect Rect, global::Elrevia.Vcl.TOwnerDrawState State)
		{
			bool AEnabled;
			int checkWidth = GetCheckWidth();
			// Index can be Items.Count or beyond. Then no check is drawn and no colors change, but
			// the base still paints.
			if (Index < Items.Count)
			{
				global::Elrevia.Vcl.TRect R = Rect;
				// An item is drawn disabled when either the whole control or the item itself is
				// disabled.
				AEnabled = Enabled && GetItemEnabled(Index);
				if (!get_Header(Index))
				{
					if (!UseRightToLeftAlignment())
					{
						R.Right = Rect.Left;
						R.Left = R.Right - checkWidth;
					}
					else
					{
						R.Left = Rect.Right;
						R.Right = R.Left + checkWidth;
					}
					DrawCheck(R, GetState(Index), AEnabled);
				}
				else
				{
					// Headers keep their full width and take the header colors instead of a check
					// box.
					base.Canvas.Font.Color = HeaderColor;
					base.Canvas.Brush.Color = HeaderBackgroundColor;
				}
				// Applied after the header colors, so a disabled header gets the disabled text
				// color but keeps the header background.
				if (!AEnabled)
				{
					base.Canvas.Font.Color = unchecked((global::Elrevia.Vcl.TColor)(-16777199));
				}
			}
			// For lbStandard the user's OnDrawItem is cleared during the base call so the base
			// paints the standard text itself. The finally block restores the handler even if
			// drawing throws.
			if (Style == global::Elrevia.Vcl.TListBoxStyle.lbStandard && get_OnDrawItem() != null)
			{
				global::Elrevia.Vcl.TDrawItemEvent onDrawItem = get_OnDrawItem();
				set_OnDrawItem(null);
				try
				{
					base.DrawItem(Index, Rect, State);
				}
				finally
				{
					set_OnDrawItem(onDrawItem);
				}
			}
			else
			{
				base.DrawItem(Index, Rect, State);
			}
		}

		/// <summary>
		/// This pair reaches the raw slot and bypasses the wrapper-aware overrides below;
		/// LoadRecreateItems relies on that to put saved wrappers back unchanged.
		/// </summary>
		protected internal override object InternalGetItemData(int Index)
		{
			return base.GetItemData(Index);
		}

		protected internal override void InternalSetItemData(int Index, object AData)
		{
			base.SetItemData(Index, AData);
		}

		/// <summary>
		/// Stores the caller's object in the wrapper's FData. A null for an item with no wrapper is
		/// skipped, so clearing data never allocates a wrapper.
		/// </summary>
		protected internal override void SetItemData(int Index, object AData)
		{
			if (HaveWrapper(Index) || AData != null)
			{
				global::Elrevia.Vcl.CheckBoxItem item = GetWrapper(Index) as global::Elrevia.Vcl.CheckBoxItem;
				item.FData = AData;
			}
		}

		/// <summary>
		/// Returns the wrapped FData, or null when no wrapper exists, so callers never see the
		/// CheckBoxItem itself.
		/// </summary>
		protected internal override object GetItemData(int Index)
		{
			object result = null;
			if (HaveWrapper(Index))
			{
				result = ((global::Elrevia.Vcl.CheckBoxItem)GetWrapper(Index)).FData;
			}
			return result;
		}

		/// <summary>
		/// Space toggles the selected item first; base.KeyPress still receives the key afterwards.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			if (Key == ' ')
			{
				ToggleClickCheck(base.ItemIndex);
			}
			base.KeyPress(ref Key);
		}

		/// <summary>
		/// Counterpart of SaveRecreateItems. It copies the formatting settings back, re-adds each
		/// string, and puts any saved wrapper straight into the raw slot, so check state, flags and
		/// user data all come back.
		/// </summary>
		protected internal override void LoadRecreateItems(global::Elrevia.Vcl.TStrings RecreateItems)
		{
			RecreateItems.BeginUpdate();
			try
			{
				Items.NameValueSeparator = RecreateItems.NameValueSeparator;
				Items.QuoteChar = RecreateItems.QuoteChar;
				Items.Delimiter = RecreateItems.Delimiter;
				Items.LineBreak = RecreateItems.LineBreak;
				for (int i = 0; i < RecreateItems.Count; i++)
				{
					// The index returned by Add is used rather than i, because with Sorted set the
					// new string can land at a different position.
					int Index = Items.Add(RecreateItems.get_Strings(i));
					if (RecreateItems.get_Objects(i) != null)
					{
						InternalSetItemData(Index, RecreateItems.get_Objects(i));
					}
				}
			}
			finally
			{
				RecreateItems.EndUpdate();
			}
		}

		/// <summary>
		/// Base handling runs first. After that, only a left click on an existing, enabled item can
		/// toggle, and only inside the check strip.
		/// </summary>
		protected internal override void MouseDown(global::Elrevia.Vcl.TMouseButton Button, global::Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button != global::Elrevia.Vcl.TMouseButton.mbLeft)
			{
				return;
			}
			int index = base.ItemAtPos(global::Elrevia.Vcl.Units.Types.Point(X, Y), true);
			if (index == -1 || !GetItemEnabled(index))
			{
				return;
			}
			if (!UseRightToLeftAlignment())
			{
				// Left-to-right example: item Left 0, check width 15; X = 10 gives 10 < 15 and
				// toggles, while X = 20 does not.
				if (X - ItemRect(index).Left < GetCheckWidth())
				{
					ToggleClickCheck(index);
				}
				return;
			}
			// Right-to-left example: item Right 200, check width 15, so X = 190 becomes 190 - 185
			// = 5 and toggles. An X landing exactly on 185 becomes 0 and is excluded by the strict
			// test.
			X -= ItemRect(index).Right - GetCheckWidth();
			if (X > 0 && X < GetCheckWidth())
			{
				ToggleClickCheck(index);
			}
		}

		/// <summary>
		/// Frees each wrapper before the base clears the items. GetWrapper returns the existing
		/// wrapper here, since HaveWrapper was checked first.
		/// </summary>
		protected internal override void ResetContent()
		{
			for (int i = 0; i < Items.Count; i++)
			{
				if (HaveWrapper(i))
				{
					global::Elrevia.Delphi.TObjectHelper.Free(GetWrapper(i));
				}
			}
			base.ResetContent();
		}

		/// <summary>
		/// Pairs each string with its raw wrapper from ExtractWrapper, or null, rather than with
		/// the user data from GetItemData. This lets LoadRecreateItems restore the whole wrapper.
		/// </summary>
		protected internal override void SaveRecreateItems(global::Elrevia.Vcl.TStrings RecreateItems)
		{
			RecreateItems.BeginUpdate();
			try
			{
				RecreateItems.NameValueSeparator = Items.NameValueSeparator;
				RecreateItems.QuoteChar = Items.QuoteChar;
				RecreateItems.Delimiter = Items.Delimiter;
				RecreateItems.LineBreak = Items.LineBreak;
				for (int i = 0; i < Items.Count; i++)
				{
					RecreateItems.AddObject(Items.get_Strings(i), ExtractWrapper(i));
				}
			}
			finally
			{
				RecreateItems.EndUpdate();
			}
		}

		/// <summary>
		/// Frees the wrapper before the base removes the string, while Index still refers to this
		/// item.
		/// </summary>
		protected internal override void DeleteString(int Index)
		{
			if (HaveWrapper(Index))
			{
				global::Elrevia.Delphi.TObjectHelper.Free(GetWrapper(Index));
			}
			base.DeleteString(Index);
		}

		/// <summary>
		/// Virtual so that descendants can react to toggles. It passes this control as the sender
		/// and does nothing when no handler is set.
		/// </summary>
		protected internal virtual void ClickCheck()
		{
			if (FOnClickCheck != null)
			{
				FOnClickCheck(this);
			}
		}

		/// <summary>
		/// After the base fills Params, if neither bit 0x10 nor bit 0x20 is set in Style, 0x10 is
		/// added. A style that already has either bit is left as the base set it.
		/// </summary>
		protected internal override void CreateParams(ref global::Elrevia.Vcl.TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if ((Params.Style & 0x30) == 0)
			{
				Params.Style |= 0x10;
			}
		}

		/// <summary>
		/// Runs after the base so that a handle exists, which ResetItemHeight requires before it
		/// does anything.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			ResetItemHeight();
		}

		/// <summary>
		/// The check strip is two pixels wider than the check box, e.g. 15 for a box width of 13.
		/// Drawing, hit testing and invalidation all use this width.
		/// </summary>
		protected internal int GetCheckWidth()
		{
			return global::Elrevia.Vcl.Units.CheckLst.FCheckWidth + 2;
		}

		/// <summary>
		/// The header colors set here are the same numbers the HeaderColor and
		/// HeaderBackgroundColor DefaultValue attributes declare.
		/// </summary>
		public TCheckListBox(global::System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			FFlat = true;
			FHeaderColor = unchecked((global::Elrevia.Vcl.TColor)(-16777193));
			FHeaderBackgroundColor = unchecked((global::Elrevia.Vcl.TColor)(-16777192));
		}

		/// <summary>
		/// Exposed under the indexer name "Checked" and hidden from the designer. Reading never
		/// creates a wrapper; writing creates one only when the value changes.
		/// </summary>
		[global::System.Runtime.CompilerServices.IndexerName("Checked")]
		[global::System.ComponentModel.Browsable(false)]
		public bool this[int Index]
		{
			get
			{
				return GetChecked(Index);
			}
			set
			{
				SetChecked(Index, value);
			}
		}

		/// <summary>
		/// Forces the CheckLst type's class constructor to run before any TCheckListBox code reads
		/// its static FCheckWidth and FCheckHeight.
		/// </summary>
		static TCheckListBox()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.CheckLst).TypeHandle);
		}
	}
}
