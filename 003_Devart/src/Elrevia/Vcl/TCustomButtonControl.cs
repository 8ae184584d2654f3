/*
 * Implements a button for action bars that can latch down as a toggle and can track the mouse
 * hover. MouseDown starts tracking by setting FDragging. MouseMove then switches FState between
 * pressed and raised depending on whether the pointer is inside the client area. MouseUp ends
 * tracking, decides whether FDown toggles, and fires Click only for a release inside. FState holds
 * the drawn state and FDown the latched state. Flat buttons also keep FMouseInControl, which the
 * mouse enter and leave messages and UpdateTracking maintain. Painting reads these fields for the
 * background pattern, the frame and the glyph offset.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnCtrls")]
	public class TCustomButtonControl : TCustomActionControl
	{
		#region Fields
		internal bool FAllowAllUp;
		internal bool FDown;
		internal bool FDragging;
		internal bool FMouseInControl;
		internal Elrevia.Vcl.TMouseButton FTrackButton;
		protected internal bool FFlat;
		protected internal Elrevia.Vcl.TButtonState FState;
		#endregion
		#region Methods
		/// <summary>
		/// When IsGrouped() is false the request is forced to false, so only a grouped button can
		/// latch. A latched button is released only when FAllowAllUp is set. For example, with
		/// FDown true, FAllowAllUp false and Value false, nothing happens. Latching sets
		/// bsExclusive and invalidates only when coming from bsUp. Releasing sets bsUp and repaints
		/// at once.
		/// </summary>
		internal void SetDown(bool Value) /* inline */
		{
			if (!IsGrouped())
			{
				Value = false;
			}
			if (Value != FDown)
			{
				if ((!FDown || FAllowAllUp))
				{
					FDown = Value;
					if (Value)
					{
						if (FState == Elrevia.Vcl.TButtonState.bsUp)
						{
							Invalidate();
						}
						FState = Elrevia.Vcl.TButtonState.bsExclusive;
					}
					else
					{
						FState = Elrevia.Vcl.TButtonState.bsUp;
						Repaint();
					}
				}
			}
		}
		
		/// <summary>
		/// Only stores the flag and does not repaint; the flag matters only to later SetDown calls.
		/// </summary>
		internal void SetAllowAllUp(bool Value) /* inline */
		{
			if (FAllowAllUp != Value)
			{
				FAllowAllUp = Value;
			}
		}
		
		/// <summary>
		/// Recomputes hover from the real cursor position, asking FindDragTarget which control lies
		/// under that screen point. It is skipped while the component is being destroyed and for
		/// buttons that are not flat or not enabled; in those cases FMouseInControl keeps its old
		/// value.
		/// </summary>
		internal void UpdateTracking()
		{
			TPoint Pos = default(TPoint);
			if ((TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDestroying) == 0)
			{
				if (FFlat && Enabled)
				{
					Elrevia.Vcl.Units.Windows.GetCursorPos(out Pos);
					FMouseInControl = object.Equals(Elrevia.Vcl.Units.Controls.FindDragTarget(Pos, true), this);
					Invalidate();
				}
			}
		}
		
		internal void SetFlat([In] bool Value) /* inline */
		{
			if (FFlat != Value)
			{
				FFlat = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// MouseDown and MouseMove go through the State property, so a changed value invalidates
		/// here. MouseUp and CMMouseLeave write FState directly instead.
		/// </summary>
		internal void SetState([In] Elrevia.Vcl.TButtonState Value) /* inline */
		{
			if (FState != Value)
			{
				FState = Value;
				Invalidate();
			}
		}
		
		protected internal override void DrawBackground(ref TRect PaintRect)
		{
			// A checked button that is not under the mouse gets a pattern brush built from the
			// brush colour and a highlighted variant of it. The brush is set before the base
			// draws, so the base fill uses the pattern.
			if (IsChecked() && !MouseInControl)
			{
				Canvas.Brush.Bitmap = Elrevia.Vcl.Units.Graphics.AllocPatternBitmap(Canvas.Brush.Color, Elrevia.Vcl.Units.GraphUtil.GetHighLightColor(Canvas.Brush.Color, 19));
			}
			base.DrawBackground(ref PaintRect);
		}
		
		protected internal virtual void DrawFrame(TRect ARect, bool Down)
		{
		}
		
		protected internal override bool GetShowShortCut()
		{
			// Always false, so this control never shows shortcut text through this override.
			bool Result = false;
			return Result;
		}
		
		protected internal override void Loaded()
		{
			base.Loaded();
			// Once loading finishes, the assigned action is applied again so that its properties
			// reach the control.
			if (Action != null)
			{
				ActionChange(Action, true);
			}
		}
		
		protected internal override void MouseDown(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			// Only the left button on an enabled control starts tracking. A button already latched
			// down keeps its state rather than becoming bsDown, but FDragging is still set so that
			// MouseUp handles the release.
			if (Button == Elrevia.Vcl.TMouseButton.mbLeft)
			{
				if (Enabled)
				{
					if (!FDown)
					{
						State = Elrevia.Vcl.TButtonState.bsDown;
						Invalidate();
					}
					FDragging = true;
				}
			}
		}
		
		protected internal override void MouseMove(Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			Elrevia.Vcl.TButtonState NewState = Elrevia.Vcl.TButtonState.bsUp;
			base.MouseMove(Shift, X, Y);
			// While dragging, the state follows the pointer. Outside the client area a latched
			// button shows bsExclusive and an unlatched one bsUp; inside, they show bsExclusive
			// and bsDown. For example, an unlatched button with the pointer at X = -3 looks raised
			// until the pointer returns. Without dragging, hover is rechecked only when the
			// control is not already marked as under the mouse.
			if (FDragging)
			{
				if (FDown)
				{
					NewState = Elrevia.Vcl.TButtonState.bsExclusive;
				}
				else
				{
					NewState = Elrevia.Vcl.TButtonState.bsUp;
				}
				// X must be below ClientWidth, while Y may equal ClientHeight.
				if (((((X >= 0) && (X < ClientWidth)) && (Y >= 0)) && (Y <= ClientHeight)))
				{
					if (FDown)
					{
						NewState = Elrevia.Vcl.TButtonState.bsExclusive;
					}
					else
					{
						NewState = Elrevia.Vcl.TButtonState.bsDown;
					}
				}
				if (NewState != FState)
				{
					State = NewState;
				}
			}
			else
			{
				if (!MouseInControl)
				{
					UpdateTracking();
				}
			}
		}
		
		protected internal override void MouseUp(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (FDragging)
			{
				FDragging = false;
				// True when the release point is inside the client area, using the same test as
				// MouseMove.
				bool OldState = (X >= 0) && (X < ClientWidth) && (Y >= 0) && (Y <= ClientHeight);
				// Actions with GroupIndex 0, and auto-check actions that are already checked, just
				// return to bsUp and drop hover. Every other case goes on to toggle the latch.
				if ((ActionClient != null && ActionClient.Action is Elrevia.Vcl.TCustomAction && 
					(((Elrevia.Vcl.TCustomAction) ActionClient.Action).GroupIndex == 0 || ((Elrevia.Vcl.TCustomAction) ActionClient.Action).AutoCheck && ((Elrevia.Vcl.TCustomAction) ActionClient.Action).Checked)))
				{
					FState = Elrevia.Vcl.TButtonState.bsUp;
					FMouseInControl = false;
					// FState was just set to bsUp, so this invalidates exactly when the release
					// was inside.
					if (OldState && FState != Elrevia.Vcl.TButtonState.bsDown && FState != Elrevia.Vcl.TButtonState.bsExclusive)
						Invalidate();
				}
				else
				{
					// A release inside toggles FDown through SetDown, subject to its grouping and
					// AllowAllUp rules. A release outside keeps the latch and restores bsExclusive
					// if the button is latched.
					if (OldState)
					{
						SetDown(!FDown);
						if (FDown)
						{
							Repaint();
						}
					}
					else
					{
						if (FDown)
						{
							FState = Elrevia.Vcl.TButtonState.bsExclusive;
						}
						Repaint();
					}
				}
				// Click fires only after all state updates and only for a release inside. Hover is
				// then refreshed from the real cursor.
				if (OldState)
				{
					Click();
				}
				UpdateTracking();
			}
		}
		
		protected internal override void Paint()
		{
			base.Paint();
			if (!Separator)
			{
				Canvas.Pen.Width = 1;
				// Separators get no frame. The frame is drawn pressed when the button is checked
				// or in bsDown.
				DrawFrame(ClientRect, IsChecked() || FState == Elrevia.Vcl.TButtonState.bsDown);
			}
		}
		
		protected internal override void SetActionClient(TActionClientItem Value)
		{
			base.SetActionClient(Value);
			// This can only turn Enabled off, never on. A missing client item or a separator
			// disables the control.
			Enabled = Enabled && Value != null && !Separator;
		}
		
		protected internal override void SetGlyphLayout([In] Elrevia.Vcl.TButtonLayout Value)
		{
			base.SetGlyphLayout(Value);
			// Spacing is reset to 4 after every glyph layout change, overriding any earlier value.
			Spacing = 4;
		}
		
		protected internal override void SetSelected(bool Value)
		{
			base.SetSelected(Value);
			// Any selection change clears hover; the next mouse enter or UpdateTracking sets it
			// again.
			FMouseInControl = false;
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			base.WMLButtonDblClk(ref Message);
			// The double-click event is raised only while the button is latched down.
			if (FDown)
			{
				DblClick();
			}
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_DIALOGCHAR)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			// The inherited CM_DIALOGCHAR handling is not called; the message goes to
			// DefaultHandler instead. It is held in an object variable because DefaultHandler
			// takes an object by reference.
			object TempArg0 = Message;
			DefaultHandler(ref TempArg0);
			Message = TempArg0 as TWMKey;
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			// Hover is refreshed before the base handler runs.
			UpdateTracking();
			base.CMEnabledChanged(ref Message);
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			// Separators ignore the caption and take a fixed size. They are 8 wide on a
			// left-to-right or right-to-left bar, and otherwise 6 high, which includes the case
			// where ActionBar is null.
			if (Separator)
			{
				if (ActionBar != null && (ActionBar.Orientation == Elrevia.Vcl.TBarOrientation.boLeftToRight || ActionBar.Orientation == Elrevia.Vcl.TBarOrientation.boRightToLeft))
				{
					Width = 8;
				}
				else
				{
					Height = 6;
				}
			}
			else
			{
				base.CMTextChanged(ref Message);
			}
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			// Hover starts only for flat, enabled buttons, and only while no window holds mouse
			// capture (GetCapture returns 0).
			if (FFlat && !FMouseInControl && Enabled && Elrevia.Vcl.Units.Windows.GetCapture() == 0)
			{
				FMouseInControl = true;
				Repaint();
			}
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			// Leaving resets the state to bsUp unless the button is checked, and it cancels
			// dragging, so a later MouseUp neither toggles nor clicks.
			if (FFlat && FMouseInControl && Enabled)
			{
				FMouseInControl = false;
				if (!IsChecked())
				{
					FState = Elrevia.Vcl.TButtonState.bsUp;
				}
				FDragging = false;
				Invalidate();
			}
		}
		
		protected internal override void DrawLargeGlyph(TPoint Location)
		{
			TPoint NPoint = (Location);
			// At run time a pressed or checked glyph moves one pixel right and down; in design
			// mode it is drawn at the given point.
			if ((TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) == 0)
			{
				if (FState == Elrevia.Vcl.TButtonState.bsDown || IsChecked())
				{
					NPoint.X = NPoint.X + 1;
					NPoint.Y = NPoint.Y + 1;
				}
			}
			base.DrawLargeGlyph(NPoint);
		}
		#endregion
		#region Properties
		
		protected internal bool MouseInControl
		{
			get
			{
				bool Result = FMouseInControl;
				return Result;
			}
		}
		#endregion

		#region Constructors
		
		public TCustomButtonControl(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The button starts flat, accepts double clicks and takes its background from its
			// parent.
			ControlStyle = Elrevia.Vcl.TControlStyle.csDoubleClicks | Elrevia.Vcl.TControlStyle.csParentBackground;
			FFlat = true;
			FState = Elrevia.Vcl.TButtonState.bsUp;
		}
		
		#endregion
		#region Methods
		
		public override void CalcBounds()
		{
			base.CalcBounds();
			// The control is one pixel wider than the base calculation.
			Width = Width + 1;
		}

		
		public override void Click()
		{
			// Selection is set before the base click runs.
			SetSelected(true);
			base.Click();
		}

		
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
			// Layout is recomputed after every bounds change.
			CalcLayout();
		}
		#endregion
		#region Properties
		
		[System.ComponentModel.Browsable(false)]
		public bool AllowAllUp
		{
			get
			{
				bool Result = FAllowAllUp;
				return Result;
			}
			set
			{
				SetAllowAllUp(value);
			}
		}
		
		[return: TCaption]
		public string get_Caption()
		{
			string Result = base.Caption;
			return Result;
		}
		
		public void set_Caption([In] [TCaption] string Value)
		{
			base.Caption = Value;
		}
		
		public bool stored_Caption()
		{
			bool Result = base.stored_Caption();
			return Result;
		}

		
		[System.ComponentModel.Browsable(false)]
		public bool Down
		{
			get
			{
				bool Result = FDown;
				return Result;
			}
			set
			{
				SetDown(value);
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public bool Flat
		{
			get
			{
				bool Result = FFlat;
				return Result;
			}
			[param: In]
			set
			{
				SetFlat(value);
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public bool ShowCaption
		{
			get
			{
				bool Result = base.ShowCaption;
				return Result;
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public bool ShowShortCut
		{
			get
			{
				bool Result = base.ShowShortCut;
				return Result;
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TButtonState State
		{
			get
			{
				Elrevia.Vcl.TButtonState Result = FState;
				return Result;
			}
			[param: In]
			set
			{
				SetState(value);
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TMouseButton TrackButton
		{
			get
			{
				Elrevia.Vcl.TMouseButton Result = FTrackButton;
				return Result;
			}
			set
			{
				FTrackButton = value;
			}
		}
		#endregion
		
		static TCustomButtonControl()
		{
			// Forces the static constructor of Units.ActnCtrls to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnCtrls).TypeHandle);
		}
	}
}
