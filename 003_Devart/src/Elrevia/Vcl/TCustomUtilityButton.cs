/*
 * Implements a small arrow or chevron button that repeats clicks while the mouse hovers over it.
 * It owns a timer that starts disabled with a 750 ms interval. When AutoScroll is set, mouse enter
 * starts the timer. Each tick calls OnDelay, which fires Click and, under AutoScroll, switches the
 * interval to RepeatRate. Mouse leave or a left press stops it. Click bypasses the base and calls
 * the single OnClick handler, which the event accessors replace rather than chain.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnCtrls")]
	public class TCustomUtilityButton : TCustomButtonControl
	{
		#region Fields
		internal int FArrowSize;
		internal Elrevia.Vcl.TScrollDirection FDirection;
		internal Elrevia.Vcl.TTimer FScrollTimer;
		internal Elrevia.Vcl.TNotifyEvent FOnClick;
		internal int FRepeatRate;
		internal bool FAutoScroll;
		internal Elrevia.Vcl.TArrowType FArrowType;
		#endregion
		#region Methods
		internal void SetArrowSize([In] int Value) /* inline */
		{
			if (FArrowSize != Value)
			{
				FArrowSize = Value;
				Invalidate();
			}
		}
		
		internal void SetArrowType([In] Elrevia.Vcl.TArrowType Value) /* inline */
		{
			if (FArrowType != Value)
			{
				FArrowType = Value;
				Invalidate();
			}
		}
		
		internal void SetDirection([In] Elrevia.Vcl.TScrollDirection Value) /* inline */
		{
			if (FDirection != Value)
			{
				FDirection = Value;
				Invalidate();
			}
		}
		
		protected internal virtual void DrawArrows()
		{
			// For vertical directions the X centre shifts by the full arrow size and Y by half;
			// horizontal directions do the opposite. For example, with Width 20 and ArrowSize 2,
			// sdUp gives X = 10 - 2 + Offset[0].
			Elrevia.Vcl.TButtonState Offset = Elrevia.Vcl.TButtonState.bsUp;
			bool LState = false;
			TPoint P = default(TPoint);
			switch (FDirection)
			{
				case Elrevia.Vcl.TScrollDirection.sdUp : 
				case Elrevia.Vcl.TScrollDirection.sdDown : 
					P = Elrevia.Vcl.Units.Types.Point(Width / 2 - FArrowSize + Elrevia.Vcl.Units.ActnCtrls.Offset[LState ? 1 : 0], Height / 2 - FArrowSize / 2 + Elrevia.Vcl.Units.ActnCtrls.Offset[Offset == Elrevia.Vcl.TButtonState.bsDown ? 1 : 0]);
					break;
				case Elrevia.Vcl.TScrollDirection.sdLeft : 
				case Elrevia.Vcl.TScrollDirection.sdRight : 
					P = Elrevia.Vcl.Units.Types.Point(Width / 2 - FArrowSize / 2 + Elrevia.Vcl.Units.ActnCtrls.Offset[Offset == Elrevia.Vcl.TButtonState.bsDown ? 1 : 0], Height / 2 - FArrowSize + Elrevia.Vcl.Units.ActnCtrls.Offset[Offset == Elrevia.Vcl.TButtonState.bsDown ? 1 : 0]);
					break;
			}
			switch (FArrowType)
			{
				case Elrevia.Vcl.TArrowType.atArrow : 
					Elrevia.Vcl.Units.GraphUtil.DrawArrow(Canvas, FDirection, P, FArrowSize);
					break;
				case Elrevia.Vcl.TArrowType.atChevron : 
					Elrevia.Vcl.Units.GraphUtil.DrawChevron(Canvas, FDirection, P, FArrowSize);
					break;
			}
		}
		
		protected internal override void MouseDown(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			// A left press stops the timer before base handling, so a pressed button does not keep
			// repeating.
			if (Button == Elrevia.Vcl.TMouseButton.mbLeft)
				FScrollTimer.Enabled = false;
			base.MouseDown(Button, Shift, X, Y);
		}
		
		protected internal void OnDelay(System.Object Sender)
		{
			// The first tick comes after the 750 ms delay. With AutoScroll set, the timer stays on
			// at RepeatRate; for example, with RepeatRate 100, clicks come every 100 ms after the
			// first.
			FScrollTimer.Enabled = FAutoScroll;
			if (FAutoScroll)
				FScrollTimer.Interval = (uint) RepeatRate;
			Click();
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			if (FAutoScroll)
				FScrollTimer.Enabled = true;
		}
		
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			// Leaving always stops the timer, but the interval is not reset. Later entries
			// therefore tick at RepeatRate rather than 750 ms.
			FScrollTimer.Enabled = false;
		}
		
		protected internal override void Paint()
		{
			base.Paint();
			// The arrow is drawn over the base paint in the bar's font colour.
			Canvas.Pen.Color = ActionBar.ColorMap.FontColor;
			DrawArrows();
		}
		#endregion

		#region Constructors
		
		public TCustomUtilityButton(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FAutoScroll = false;
			FArrowSize = 2;
			FArrowType = Elrevia.Vcl.TArrowType.atChevron;
			// The timer is created with this control as its owner and is freed in Destroy.
			FScrollTimer = new Elrevia.Vcl.TTimer(this);
			{
				FScrollTimer.Enabled = false;
				FScrollTimer.OnTimer = OnDelay;
				FScrollTimer.Interval = 750;
			}
		}
		
		#endregion
		#region Destructor
		
		public override void Destroy()
		{
			if (!Disposed_)
			{
				// FreeAndNil works through an object variable, and the cleared result is written
				// back, leaving FScrollTimer null.
				System.Object TempArg0 = FScrollTimer;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempArg0);
				FScrollTimer = TempArg0 as Elrevia.Vcl.TTimer;
				base.Destroy();
				Disposed_ = true;
			}
		}
		#endregion
		#region Events
		
		public override void Click()
		{
			// The base click, including its selection, is not run, and nothing happens without a
			// handler.
			if (FOnClick != null)
				FOnClick(this);
		}
		#endregion
		#region Properties
		
		[System.ComponentModel.Browsable(false)]
		public bool AutoScroll
		{
			get
			{
				bool Result = FAutoScroll;
				return Result;
			}
			set
			{
				// Setting this does not start or stop the timer; it takes effect at the next mouse
				// enter or tick.
				FAutoScroll = value;
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public int ArrowSize
		{
			get
			{
				int Result = FArrowSize;
				return Result;
			}
			[param: In]
			set
			{
				SetArrowSize(value);
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TArrowType ArrowType
		{
			get
			{
				Elrevia.Vcl.TArrowType Result = FArrowType;
				return Result;
			}
			[param: In]
			set
			{
				SetArrowType(value);
			}
		}
		
		public TColor get_Color()
		{
			TColor Result = base.Color;
			return Result;
		}
		
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		
		public bool stored_Color()
		{
			bool Result = base.stored_Color();
			return Result;
		}

		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TScrollDirection Direction
		{
			get
			{
				Elrevia.Vcl.TScrollDirection Result = FDirection;
				return Result;
			}
			[param: In]
			set
			{
				SetDirection(value);
			}
		}

		
		[System.ComponentModel.Browsable(false)]
		public int RepeatRate
		{
			get
			{
				int Result = FRepeatRate;
				return Result;
			}
			set
			{
				// The value is read at each tick while AutoScroll is on.
				FRepeatRate = value;
			}
		}
		
		/// <summary>
		/// Synchronized instance methods lock on this object for the duration of the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnClick()
		{
			Elrevia.Vcl.TNotifyEvent Result = FOnClick;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(Elrevia.Vcl.TNotifyEvent Value)
		{
			FOnClick = Value;
		}

		
		/// <summary>
		/// Only one handler is kept. Adding replaces the current one, and removing clears it only
		/// if it is the same delegate.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event Elrevia.Vcl.TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnClick(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnClick() == value)
				{
					set_OnClick(null);
				}
			}
		}
		#endregion
		
		static TCustomUtilityButton()
		{
			// Forces the static constructor of Units.ActnCtrls to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnCtrls).TypeHandle);
		}
	}
}
