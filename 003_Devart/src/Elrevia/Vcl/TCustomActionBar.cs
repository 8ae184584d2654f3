/*
 * Hosts one action control per item of an action client and lays them out as a bar, either from
 * the client's normal items or, when ContextBar is set, from its context items. Assigning
 * ActionClient clears the old controls, adopts the client's manager and creates new controls. Each
 * control comes from the style's factory, which OnGetControlClass may replace. Every control is
 * aligned as alCustom: AlignControls resets the row counters and extents, CustomAlignInsertBefore
 * orders the controls by item index while recording the tallest and widest, and
 * CustomAlignPosition places them in rows or columns. GetBarHeight, GetBarWidth and SetBounds then
 * size the bar from those figures. In design mode, drops insert actions, categories or moved items
 * next to the nearest control, and painting draws the background, the OnPaint handler and the edge
 * borders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using static Elrevia.Vcl.Units.Actions;
using static Elrevia.Vcl.Units.Forms;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.Units.Menus;
using static Elrevia.Vcl.Units.StdCtrls;
using static Elrevia.Vcl.Units.SysUtils;

namespace Elrevia.Vcl
{
	[Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
	public partial class TCustomActionBar : TToolWindow
	{
		#region Поля
		/// <summary>
		/// Source of the bar's items; null means the bar shows no controls and ItemCount is 0.
		/// </summary>
		internal TActionClient FActionClient;
		/// <summary>
		/// Registered for free notification so Notification can clear the bar when the manager is
		/// freed.
		/// </summary>
		internal TCustomActionManager FActionManager;
		/// <summary>
		/// When false, VisibleChanging raises an exception instead of letting the bar hide.
		/// </summary>
		internal bool FAllowHiding;

		/// <summary>
		/// Control canvas created in the constructor; it is bound to a device context only inside
		/// PaintWindow, or briefly inside NCPaint.
		/// </summary>
		internal TCanvas FCanvas;
		/// <summary>
		/// Gates both DesignMode and whether DragOver accepts drops.
		/// </summary>
		internal bool FDesignable;
		/// <summary>
		/// Run-time customization flag, OR-ed with the csDesigning component state in
		/// GetDesignMode.
		/// </summary>
		internal bool FDesignMode;
		/// <summary>
		/// Enabled value saved on entering run-time design mode on a non-customizable bar and
		/// restored on leaving it.
		/// </summary>
		internal bool FEnabledState;
		internal TBarOrientation FOrientation;

		/// <summary>
		/// Gap in pixels added after each control along the flow direction.
		/// </summary>
		internal int FSpacing;
		internal TControlCreatedEvent FOnControlCreated;
		internal TNotifyEvent FOnPaint;
		internal bool FPersistentHotKeys;
		/// <summary>
		/// Number of columns laid out in vertical orientations; reset to 1 per alignment pass and
		/// raised on each column wrap.
		/// </summary>
		internal int FHRowCount;

		/// <summary>
		/// Number of rows laid out in horizontal orientations; reset to 1 per alignment pass and
		/// raised on each row wrap.
		/// </summary>
		internal int FVRowCount;
		internal int FVertMargin;
		internal int FHorzMargin;
		/// <summary>
		/// Adds a SepSize entry to the offset of each wrapped line, and 2 pixels per extra row in
		/// GetBarHeight.
		/// </summary>
		internal bool FHorzSeparator;
		/// <summary>
		/// Width and height captured on entering design mode; one of them is restored on leaving,
		/// depending on orientation.
		/// </summary>
		internal TPoint FSavedSize;

		/// <summary>
		/// In GetBarWidth, adds 2 pixels per column when there is more than one column.
		/// </summary>
		internal bool FVertSeparator;
		/// <summary>
		/// Largest height among the visible controls seen in the current alignment pass; used as
		/// the common row height.
		/// </summary>
		internal int FTallest;
		/// <summary>
		/// Largest width among the visible controls seen in the current alignment pass; used as the
		/// common column width.
		/// </summary>
		internal int FWidest;
		internal bool FContextBar;
		/// <summary>
		/// Auto-sizing state saved on entering design mode; it decides AutoSizing again when design
		/// mode ends.
		/// </summary>
		protected internal bool FSavedWrapState;//Protected
		#endregion Поля


		#region Методы (private и internal)
		/// <summary>
		/// Assigning an equal value does nothing. On a real change, the old manager's free
		/// notification is removed and Clear frees the controls and detaches the client; then the
		/// new manager is registered, so a later free of it reaches Notification.
		/// </summary>
		internal void SetActionManager(TCustomActionManager Value)
		{
			if (!object.Equals(FActionManager, Value))
			{
				if (FActionManager != null)
				{
					FActionManager.RemoveFreeNotification(this);
					Clear();
				}
				FActionManager = Value;
				if (FActionManager != null)
				{
					FActionManager.FreeNotification(this);
				}
			}
		}
		/// <summary>
		/// A margin change moves controls and changes the bar's size, so Realign repositions them
		/// before AdjustSize recomputes the outer size.
		/// </summary>
		internal void SetHorzMargin(int Value)
		{
			if (FHorzMargin != Value)
			{
				FHorzMargin = Value;
				Realign();
				AdjustSize();
			}
		}
		/// <summary>
		/// Same pattern as the margin setters; the separator flag changes both wrapped-line offsets
		/// and GetBarHeight.
		/// </summary>
		internal void SetHorzSeparator(bool Value)
		{
			if (FHorzSeparator != Value)
			{
				FHorzSeparator = Value;
				Realign();
				AdjustSize();
			}
		}
		/// <summary>
		/// Vertical margin feeds both the row offset on wrapping and the GetBarHeight formula,
		/// hence Realign followed by AdjustSize.
		/// </summary>
		internal void SetVertMargin(int Value)
		{
			if (FVertMargin != Value)
			{
				FVertMargin = Value;
				Realign();
				AdjustSize();
			}
		}
		/// <summary>
		/// Only GetBarWidth reads this flag, but the change still goes through Realign and
		/// AdjustSize like the other layout setters.
		/// </summary>
		internal void SetVertSeparator(bool Value)
		{
			if (FVertSeparator != Value)
			{
				FVertSeparator = Value;
				Realign();
				AdjustSize();
			}
		}
		#endregion Методы (private и internal)


		#region Методы (protected и public)
		/// <summary>
		/// After the base handling, the message is passed to all child controls through Broadcast,
		/// so the action controls see the enabled change too.
		/// </summary>
		[MessageMethod(Messages.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledchanged(ref TMessage Message)
		{
			base.CMEnabledChanged(ref Message);
			// Broadcast takes an object by reference, so the message is passed as object and read
			// back afterwards.
			object MessageObject = Message;
			Broadcast(ref MessageObject);
			Message = MessageObject as TMessage;
		}
		/// <summary>
		/// Outside design mode only the base handling runs.
		/// </summary>
		[MessageMethod(Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			if (DesignMode)
			{
				// A fresh message with the code shown here and zero parameters is broadcast to the
				// child controls.
				TMessage HitTestMessage = new TMessage(46097u, 0, 0);
				object MessageObject = HitTestMessage;
				Broadcast(ref MessageObject);
				HitTestMessage = MessageObject as TMessage;
			}
		}
		/// <summary>
		/// Handles the custom message number given in the attribute by rebuilding the bar through
		/// Reset.
		/// </summary>
		[MessageMethod(46089)]
		public virtual void CMResetBar(ref TMessage Message)
		{
			Reset();
		}
		/// <summary>
		/// After base handling of a system settings change, the color map recomputes its colors.
		/// </summary>
		[MessageMethod(Messages.CM_WININICHANGE)]
		public virtual void CMWinINIChange(ref TWMWinIniChange Message)
		{
			base.CMWinIniChange(ref Message);
			ColorMap.UpdateColors();
		}
		
		/// <summary>
		/// Chooses ContextItems or Items according to ContextBar; returns null when there is no
		/// client.
		/// </summary>
		internal TActionClients GetItems()
		{
			TActionClients __Result = null;
			if (FActionClient != null)
			{
				if (ContextBar)
				{
					__Result = FActionClient.ContextItems;
				}
				else
				{
					__Result = FActionClient.Items;
				}
			}
			return __Result;
		}
		
		/// <summary>
		/// A popup appears only when the client has context items. It is flagged as a context bar,
		/// so it shows those items, is parented to this bar with the application window as parent
		/// window, is shown at the message coordinates and is freed once Popup returns.
		/// </summary>
		[MessageMethod(Messages.WM_CONTEXTMENU)]
		public virtual void WMContextMenu(ref TWMContextMenu Message)
		{
			base.WMContextMenu(ref Message);
			if (FActionClient != null && FActionClient.ContextItems.Count > 0)
			{
				TCustomActionPopupMenu PopupMenu = GetPopupMenuClass().CreateInstance(Owner) as TCustomActionPopupMenu;
				PopupMenu.ContextBar = true;
				PopupMenu.ParentWindow = Units.Forms.Application.Handle;
				PopupMenu.Parent = this;
				PopupMenu.ActionClient = FActionClient;
				PopupMenu.Popup(Message.XPos, Message.YPos);
				PopupMenu.Free();
			}
		}
		
		/// <summary>
		/// The csCustomPaint state is raised only for the duration of the base paint handling and
		/// is cleared afterwards.
		/// </summary>
		[MessageMethod(Messages.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			ControlState |= TControlState.csCustomPaint;
			base.WMPaint(ref Message);
			ControlState &= ~TControlState.csCustomPaint;
		}
		/// <summary>
		/// Only TActionBarItem clients carry an AutoSize flag; any other client type reads as not
		/// auto-sizing.
		/// </summary>
		internal bool GetAutoSizing()
		{
			return ActionClient.IsTypeOf(typeof(TActionBarItem)) && (ActionClient as TActionBarItem).AutoSize;
		}
		/// <summary>
		/// Falls back to the default color map when none is assigned; SetupDefaultColorMap frees
		/// and recreates that default on every such call.
		/// </summary>
		internal TCustomActionBarColorMap GetColorMap()
		{
			TCustomActionBarColorMap __Result = FColorMap;
			if (__Result == null)
			{
				SetupDefaultColorMap();
				__Result = FDefaultColorMap;
			}
			return __Result;
		}
		/// <summary>
		/// CustomAlignInsertBefore and CustomAlignPosition add to these counters and extents during
		/// a pass, so they are reset first; otherwise rows and sizes from earlier passes would
		/// accumulate.
		/// </summary>
		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			FHRowCount = 1;
			FVRowCount = 1;
			FWidest = 0;
			FTallest = 0;
			base.AlignControls(AControl,ref Rect);
		}
		/// <summary>
		/// Empty hook that SetActionClient calls after a new client is adopted.
		/// </summary>
		protected internal virtual void AutoSizingChanged()
		{
		}
		/// <summary>
		/// Always returns the point (0,0).
		/// </summary>
		protected internal TPoint BackgroundSize()
		{
			TPoint __Result = Units.Types.Point(0,0);
			return __Result;
		}
		/// <summary>
		/// Controls are freed from the last index down to the first, and alignment is suspended so
		/// each free does not realign. The client is then told to clear its bar link and the
		/// reference is dropped. EnableAlign runs in finally even if a free throws.
		/// </summary>
		protected internal virtual void Clear()
		{
			if (FActionClient != null)
			{
				DisableAlign();
				try
				{
					for (int I = ItemCount() - 1; I >= 0; I--)
					{
						this[I].Free();
					}
					FActionClient.ClearActionBar();
					FActionClient = null;
				}
				finally
				{
					EnableAlign();
				}
			}
		}
		/// <summary>
		/// Starts at the target control's item index and shifts it only for the two listed
		/// orientations. Example with index 3 in boLeftToRight: X left of the control gives 2, X
		/// right of it gives 4, and X inside the control keeps 3. The result is clamped to
		/// 0..Items.Count. With no control, the position is the end of the list, or 0 when the list
		/// is empty.
		/// </summary>
		protected internal int CalcInsertPosition(TCustomActionControl Control, int X, int Y)
		{
			if (Control != null && Control.ActionClient != null)
			{
				int Result = Control.ActionClient.Index;
				if (X < Control.Left)
				{
					switch (Orientation)
					{
						case TBarOrientation.boLeftToRight:
						{
							--Result;
							break;
						}
					}
				}
				if (Y < Control.Top)
				{
					switch (Orientation)
					{
						case TBarOrientation.boTopToBottom:
						{
							--Result;
							break;
						}
					}
				}
				if (X > Control.BoundsRect.Right)
				{
					switch (Orientation)
					{
						case TBarOrientation.boLeftToRight:
						{
							++Result;
							break;
						}
					}
				}
				if (Y > Control.BoundsRect.Bottom)
				{
					switch (Orientation)
					{
						case TBarOrientation.boTopToBottom:
						{
							++Result;
							break;
						}
					}
				}
				if (Result > Items.Count)
				{
					Result = Items.Count;
				}
				if (Result < 0)
				{
					Result = 0;
				}
				return Result;
			}
			else if (HasItems())
			{
				return Items.Count;
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// Reads the raw FContextItems or FItems field rather than Items. A null collection returns
		/// early, and the finally still re-enables alignment.
		/// </summary>
		protected internal virtual void CreateControls()
		{
			if (FActionClient != null)
			{
				DisableAlign();
				try
				{
					TActionClients AActionClients;
					if (ContextBar)
					{
						AActionClients = FActionClient.FContextItems;
					}
					else
					{
						AActionClients = FActionClient.FItems;
					}
					if (AActionClients == null)
					{
						return;
					}
					for (int I = 0; I <= AActionClients.Count - 1; ++I)
					{
						TCustomActionControl Control = CreateControl(AActionClients[I]);
						if (Control != null)
						{
							// Controls are transparent only when the client has a background that
							// is not a left or right banner.
							Control.Transparent = FActionClient.HasBackground() && FActionClient.BackgroundLayout != TBackgroundLayout.blLeftBanner && FActionClient.BackgroundLayout != TBackgroundLayout.blRightBanner;
							DoControlCreated(Control);
						}
					}
				}
				finally
				{
					EnableAlign();
				}
			}
		}
		/// <summary>
		/// Base alignment calls this to order control pairs, which go in ascending item index; a
		/// pair where either control has no client is never placed first. The same calls also
		/// update FTallest and FWidest from the visible controls. A floating bar's minimum size is
		/// derived from them. Example: widest 80, HorzMargin 2, no banner gives MinWidth 84 for
		/// horizontal bars.
		/// </summary>
		protected internal override bool CustomAlignInsertBefore(TControl C1, TControl C2)
		{
			bool __Result = C1.IsTypeOf(typeof(TCustomActionControl)) && C2.IsTypeOf(typeof(TCustomActionControl));
			if (__Result)
			{
				__Result = (C1 as TCustomActionControl).ActionClient != null && (C2 as TCustomActionControl).ActionClient != null ? (C1 as TCustomActionControl).ActionClient.Index < (C2 as TCustomActionControl).ActionClient.Index : false;
				if (C1.Visible && C1.Height > FTallest)
				{
					FTallest = C1.Height;
				}
				if (C1.Visible && C1.Width > FWidest)
				{
					FWidest = C1.Width;
				}
				if (C2.Visible && C2.Height > FTallest)
				{
					FTallest = C2.Height;
				}
				if (C2.Visible && C2.Width > FWidest)
				{
					FWidest = C2.Width;
				}
				if (Floating)
				{
					switch (Orientation)
					{
						case TBarOrientation.boLeftToRight:
						case TBarOrientation.boRightToLeft:
						{
							Constraints.MinWidth = (TConstraintSize)(FWidest + (HorzMargin << 1) + GetBannerWidth(TBarEdge.beEither));
							break;
						}
						case TBarOrientation.boTopToBottom:
						case TBarOrientation.boBottomToTop:
						{
							Constraints.MinHeight = (TConstraintSize)(FTallest + (VertMargin << 1));
							break;
						}
					}
				}
			}
			return __Result;
		}
		/// <summary>
		/// AlignRect carries the free area from one control to the next within a pass. Each case
		/// places the current control, then shrinks or moves the rectangle. Wrapping happens only
		/// when floating or auto-sizing, and never for the first control.
		/// </summary>
		protected internal override void CustomAlignPosition(TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo)
		{
			if (Control.IsTypeOf(typeof(TCustomActionControl)))
			{
				TCustomActionControl Control1 = Control as TCustomActionControl;
				// A single control sets the extents directly, so a lone control still sizes its
				// row.
				if (AlignInfo.AlignList.Count == 1)
				{
					FWidest = Control.Width;
					FTallest = Control.Height;
				}
				// The first control resets the area to the client rectangle minus margins and
				// banners.
				if (AlignInfo.ControlIndex == 0)
				{
					AlignRect = Units.Types.Rect(HorzMargin + GetBannerWidth(TBarEdge.beLeft),VertMargin,ClientWidth - VertMargin - GetBannerWidth(TBarEdge.beRight),ClientHeight - VertMargin);
				}
				switch (FOrientation)
				{
					case TBarOrientation.boLeftToRight:
					{
						if (Floating || AutoSizing)
						{
							// Example with client width 200, margins 0, spacing 0 and controls 80
							// wide: the first goes at 0, the second at 80 (160 remains used), and
							// the third does not fit in the 40 left. It wraps to a new row whose
							// top is the old top plus FTallest, two vertical margins and the
							// separator size.
							if (AlignInfo.ControlIndex != 0 && Control1.Width + FHorzMargin > AlignRect.Right - AlignRect.Left)
							{
								AlignRect = Units.Types.Rect(FHorzMargin + GetBannerWidth(TBarEdge.beLeft),AlignRect.Top + FTallest + ((FVertMargin << 1) + Units.ActnMan.SepSize[FHorzSeparator ? 1 : 0]),ClientWidth - FHorzMargin - GetBannerWidth(TBarEdge.beRight),ClientHeight - AlignRect.Top - FVertMargin);
								++FVRowCount;
							}
						}
						NewTop = AlignRect.Top;
						NewLeft = AlignRect.Left;
						NewHeight = FTallest;
						AlignRect.Left += Control1.Width + FSpacing;
						break;
					}
					case TBarOrientation.boRightToLeft:
					{
						if (Floating || AutoSizing)
						{
							// Right-to-left rows wrap like left-to-right ones, except that the
							// test ignores FHorzMargin.
							if (AlignInfo.ControlIndex != 0 && Control1.Width > AlignRect.Right - AlignRect.Left)
							{
								AlignRect = Units.Types.Rect(FHorzMargin + GetBannerWidth(TBarEdge.beLeft),AlignRect.Top + FTallest + ((FVertMargin << 1) + Units.ActnMan.SepSize[FHorzSeparator ? 1 : 0]),ClientWidth - FHorzMargin - GetBannerWidth(TBarEdge.beRight),ClientHeight - AlignRect.Top - FVertMargin);
								++FVRowCount;
							}
						}
						NewTop = AlignRect.Top;
						// The first control is inset by an extra FHorzMargin from the right edge.
						// The area then shrinks by FVertMargin plus the width and spacing.
						if (AlignInfo.ControlIndex == 0)
						{
							NewLeft = AlignRect.Right - Control1.Width - FHorzMargin;
							AlignRect.Right -= FVertMargin + Control1.Width + FSpacing;
						}
						else
						{
							NewLeft = AlignRect.Right - Control1.Width;
							// The last control of the pass takes no trailing spacing.
							if (AlignInfo.ControlIndex == AlignInfo.AlignList.Count - 1)
							{
								AlignRect.Right -= Control1.Width;
							}
							else
							{
								AlignRect.Right -= Control1.Width + FSpacing;
							}
						}
						NewHeight = FTallest;
						break;
					}
					case TBarOrientation.boTopToBottom:
					{
						if (Floating || AutoSizing)
						{
							// Vertical columns wrap sideways: the next column starts FWidest plus
							// two horizontal margins plus the separator size to the right, and
							// FHRowCount counts the columns.
							if (AlignInfo.ControlIndex != 0 && Control1.Height > AlignRect.Bottom - AlignRect.Top)
							{
								AlignRect = Units.Types.Rect(AlignRect.Left + FWidest + (HorzMargin << 1) + Units.ActnMan.SepSize[FHorzSeparator ? 1 : 0],VertMargin,ClientWidth - HorzMargin - GetBannerWidth(TBarEdge.beRight),ClientHeight - VertMargin);
								++FHRowCount;
							}
						}
						if (AlignInfo.ControlIndex == 0)
						{
							NewTop = VertMargin;
						}
						else
						{
							NewTop = AlignRect.Top;
						}
						// Every control in a column gets the same width, FWidest, and the area's
						// right edge is pinned to that width plus any banner.
						AlignRect.Right = FWidest + GetBannerWidth(TBarEdge.beEither);
						NewLeft = AlignRect.Left;
						NewWidth = FWidest;
						AlignRect.Top += Control1.Height + FSpacing;
						break;
					}
					case TBarOrientation.boBottomToTop:
					{
						if (Floating || AutoSizing)
						{
							if (AlignInfo.ControlIndex != 0 && Control1.Height > AlignRect.Bottom - AlignRect.Top)
							{
								// Bottom-to-top columns wrap leftwards, shrinking the right edge
								// by the same column step.
								AlignRect = Units.Types.Rect(HorzMargin + GetBannerWidth(TBarEdge.beLeft),VertMargin,AlignRect.Right - FWidest - (HorzMargin << 1) - Units.ActnMan.SepSize[FHorzSeparator ? 1 : 0],ClientHeight - VertMargin);
								++FHRowCount;
							}
						}
						if (AlignInfo.ControlIndex == 0)
						{
							// The first control sits at the bottom, inset by HorzMargin; later
							// ones stack upwards from the current bottom minus Spacing.
							NewTop = ClientHeight - Control.Height - HorzMargin;
						}
						else
						{
							NewTop = AlignRect.Bottom - Control.Height - Spacing;
						}
						NewLeft = AlignRect.Right - FWidest;
						NewWidth = FWidest;
						AlignRect.Bottom -= Control1.Height + FSpacing;
						break;
					}
				}
			}
		}
		/// <summary>
		/// The style's factory is the default. The handler receives it by reference and may replace
		/// it or set it to null, and a null result makes CreateControl create nothing.
		/// </summary>
		protected internal virtual TCustomActionControl.TCustomActionControlFactory DoGetControlClass(TActionClientItem AnItem)
		{
			TCustomActionControl.TCustomActionControlFactory __Result = GetControlClass(AnItem);
			if (FOnGetControlClass != null)
			{
				FOnGetControlClass(this,AnItem,ref __Result);
			}
			return __Result;
		}
		/// <summary>
		/// Runs after a control has been created and, in CreateControls, after its transparency has
		/// been set.
		/// </summary>
		protected internal virtual void DoControlCreated(TCustomActionControl Control)
		{
			if (FOnControlCreated != null)
			{
				FOnControlCreated(this,ref Control);
			}
		}
		/// <summary>
		/// Each dragged action becomes a new item. Index is moved past the item just inserted so
		/// the actions keep their drag order; for example, starting at 2, three actions land at 2,
		/// 3 and 4.
		/// </summary>
		protected internal virtual void DoDropActions(TActionDragObject Source, int X, int Y)
		{
			int Index = CalcInsertPosition(FindNearestControl(Units.Types.Point(X,Y)),X,Y);
			for (int I = 0; I <= Source.ActionCount - 1; ++I)
			{
				TActionClientItem AnItem = ActionClient.Items.Insert(Index) as TActionClientItem;
				ActionClient.Items[Index].Action = Source[I];
				Index = AnItem.Index + 1;
			}
		}
		/// <summary>
		/// Moves an existing item into this bar. Dropping it onto its own control does nothing.
		/// </summary>
		protected internal virtual void DoDropItem(TActionItemDragObject Source, int X, int Y)
		{
			TCustomActionControl Control = FindNearestControl(Units.Types.Point(X,Y));
			if (Source.ClientItem.Control == null || !object.Equals(Control,Source.ClientItem.Control))
			{
				if (Control == null)
				{
					Source.ClientItem.Collection = Items;
				}
				else
				{
					// Dropping right of or below the target places the item after it, unless the
					// target is the last item. Left of or above the target always places it at the
					// target's index.
					int Inc = 0;
					if (X > Control.BoundsRect.Right || Y > Control.BoundsRect.Bottom)
					{
						if (Control.ActionClient.Index < Control.ActionClient.ActionClients.Count - 1)
						{
							Inc = 1;
						}
					}
					if (X < Control.BoundsRect.Left || Y < Control.BoundsRect.Top)
					{
						Inc = 0;
					}
					Source.ClientItem.Collection = Items;
					Source.ClientItem.Index = Control.ActionClient.Index + Inc;
				}
				// The moved item gets a fresh control in this bar; CreateControl frees any control
				// it already had.
				CreateControl(Source.ClientItem);
			}
		}
		protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			base.DragOver(Source, X, Y, State, ref Accept);
			// The base result is overwritten: only designable bars accept, and only action or
			// action-item drag objects.
			Accept = Designable && (Source.IsTypeOf(typeof(TActionDragObject)) || Source.IsTypeOf(typeof(TActionItemDragObject)));
		}
		protected internal virtual TActionClientItem FindLast()
		{
			if (FActionClient != null && HasItems())
			{
				return Items[Items.Count - 1];
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Hit-tests the direct child controls at P and returns null when the hit is not an action
		/// control.
		/// </summary>
		protected internal TCustomActionControl FindItemAt(TPoint P)
		{
			TControl Control = ControlAtPos(P,true,false,false);
			if (Control.IsTypeOf(typeof(TCustomActionControl)))
			{
				return Control as TCustomActionControl;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Case-insensitive whole-caption match using the current culture; the first control in
		/// index order wins.
		/// </summary>
		protected internal TCustomActionControl FindItemCaption(string ACaption)
		{
			TCustomActionControl Result = null;
			for (int I = 0; I <= ItemCount() - 1; ++I)
			{
				string s1 = this[I].Caption;
				string s2 = ACaption;
				int N = string.Compare(s1, s2, true);
				if (N == 0)
				{
					Result = this[I];
					break;
				}
			}
			return Result;
		}
		/// <summary>
		/// A direct hit wins. Otherwise only visible controls whose top-left lies in the same slot
		/// (row or column) as the point are compared. The distance is the squared distance from the
		/// point to the control's rectangle, with the point clamped to its edges. Example: point
		/// (10,5) and a control spanning x 20..50, y 0..20 clamps to (20,5), giving 100. Strict
		/// &lt; keeps the earlier item on ties, and the result is null when the slot holds no
		/// control.
		/// </summary>
		protected internal TCustomActionControl FindNearestControl(TPoint Point)
		{
			TCustomActionControl Result = null;
			TControl Control = ControlAtPos(Point,true,false,false);
			if (Control.IsTypeOf(typeof(TCustomActionControl)))
			{
				Result = Control as TCustomActionControl;
			}
			else
			{
				Result = null;
				int MinDist = int.MaxValue;
				int Mult = TCustomActionBar.GetSlotIndex(this, Point);
				for (int I = 0; I <= ItemCount() - 1; ++I)
				{
					if (Items[I].Control != null && Items[I].Control.Visible)
					{
						if (TCustomActionBar.GetSlotIndex(this, Items[I].Control.BoundsRect.TopLeft) == Mult)
						{
							int X = Point.X;
							int Y = Point.Y;
							if (Point.X < Items[I].Control.Left)
							{
								X = Items[I].Control.Left;
							}
							if (Point.Y < Items[I].Control.Top)
							{
								Y = Items[I].Control.Top;
							}
							if (Point.X > Items[I].Control.BoundsRect.Right)
							{
								X = Items[I].Control.BoundsRect.Right;
							}
							if (Point.Y > Items[I].Control.BoundsRect.Bottom)
							{
								Y = Items[I].Control.BoundsRect.Bottom;
							}
							int Dist = (Point.X - X) * (Point.X - X) + (Point.Y - Y) * (Point.Y - Y);
							if (Dist < MinDist)
							{
								MinDist = Dist;
								Result = Items[I].Control;
							}
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Items without a control count as visible here; only items whose existing control is
		/// hidden are skipped. Wrapping is off, so the result is null past the end.
		/// </summary>
		protected internal TActionClientItem FindNextVisibleItem(TActionClientItem AClient)
		{
			TActionClientItem Result = FindNext(AClient, false);
			while (Result != null && (Result.Control != null && !Result.Control.Visible))
				Result = FindNext(Result, false);
			return Result;
		}
		/// <summary>
		/// Unlike the next-item search, this checks the item's own Visible flag rather than its
		/// control's.
		/// </summary>
		protected internal TActionClientItem FindPreviousVisibleItem(TActionClientItem AClient)
		{
			TActionClientItem Result = FindPrevious(AClient, false);
			while (Result != null && !Result.Visible)
				Result = FindPrevious(Result, false);
			return Result;
		}
		/// <summary>
		/// Items are scored by age, SessionCount minus LastSession, and only those whose control
		/// visibility matches Visible (or that have no control) compete. The scan starts at index
		/// 1, so item 0 is only the initial candidate. &lt;= lets later items win ties. Example:
		/// SessionCount 10 and LastSession 7, 4, 4 for items 1 to 3 gives ages 3, 6, 6, so item 3
		/// is chosen.
		/// </summary>
		protected internal TActionClientItem FindLeastUsedItem(bool Visible = true)
		{
			TActionClientItem Item = FindFirst();
			if (Item != null)
			{
				while (Item != null && !Item.Control.Visible)
					Item = FindPrevious(Item, false);
				int LeastUsed = 0;
				for (int I = 1; I <= ItemCount() - 1; ++I)
				{
					if (Items[I].Control == null || Items[I].Control.Visible == Visible)
					{
						if (Items[I] != null && this[I] != null && LeastUsed <= ActionManager.ActionBars.SessionCount - Items[I].LastSession)
						{
							Item = Items[I];
							LeastUsed = ActionManager.ActionBars.SessionCount - this[I].ActionClient.LastSession;
						}
					}
				}
				// If no candidate survives, the last visible item is used instead.
				if (Item == null)
				{
					Item = FindLastVisibleItem();
				}
			}
			return Item;
		}
		/// <summary>
		/// Example with 4 items and AClient at index 3: with Wrap the result is item 0, without it
		/// null. Wrapping needs more than one item. A null AClient yields the first item only when
		/// Wrap is set.
		/// </summary>
		protected internal virtual TActionClientItem FindNext(TActionClientItem AClient, bool Wrap = true)
		{
			TActionClientItem Result = null;
			if (AClient != null)
			{
				if (HasItems() && AClient.Index < Items.Count - 1)
				{
					Result = Items[AClient.Index + 1];
				}
				else if (Wrap && ItemCount() > 1)
				{
					Result = Items[0];
				}
			}
			else if (Wrap)
			{
				Result = FindFirst();
			}
			return Result;
		}
		/// <summary>
		/// Mirror of FindNext: with Wrap, index 0 goes to the last item, and a null AClient with
		/// Wrap yields FindLast.
		/// </summary>
		protected internal virtual TActionClientItem FindPrevious(TActionClientItem AClient, bool Wrap = true)
		{
			TActionClientItem Result = null;
			if (AClient != null)
			{
				if (AClient.Index > 0)
				{
					Result = Items[AClient.Index - 1];
				}
				else if (Wrap && ItemCount() > 1)
				{
					Result = Items[Items.Count - 1];
				}
			}
			else if (Wrap)
			{
				Result = FindLast();
			}
			return Result;
		}
		/// <summary>
		/// Returns the background bitmap's width when the layout is a banner on the requested edge
		/// (either edge for beEither); otherwise 0, including when there is no client.
		/// </summary>
		protected internal virtual int GetBannerWidth(TBarEdge BarEdge)
		{
			int Result = 0;
			if (ActionClient != null)
			{
				switch (BarEdge)
				{
					case TBarEdge.beLeft:
					{
						if (ActionClient.BackgroundLayout == TBackgroundLayout.blLeftBanner)
						{
							Result = ActionClient.Background.Bitmap.Width;
						}
						break;
					}
					case TBarEdge.beRight:
					{
						if (ActionClient.BackgroundLayout == TBackgroundLayout.blRightBanner)
						{
							Result = ActionClient.Background.Bitmap.Width;
						}
						break;
					}
					case TBarEdge.beEither:
					{
						if (ActionClient.BackgroundLayout == TBackgroundLayout.blLeftBanner || ActionClient.BackgroundLayout == TBackgroundLayout.blRightBanner)
						{
							Result = ActionClient.Background.Bitmap.Width;
						}
						break;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Recomputed only for bars with items aligned None, Top, Bottom or Custom; otherwise the
		/// current Height is returned. Example: VertMargin 1, FTallest 22 and 2 rows give 1+44+2+1
		/// = 48. A horizontal separator adds 2 to make 50, and a raised outer edge on a top border
		/// adds 1 more.
		/// </summary>
		protected internal virtual int GetBarHeight()
		{
			int Result = Height;
			if (ItemCount() != 0)
			{
				switch (Align)
				{
					case TAlign.alNone:
					case TAlign.alTop:
					case TAlign.alBottom:
					case TAlign.alCustom:
					{
						Result = VertMargin + FTallest * FVRowCount + (VertMargin << 1) * (FVRowCount - 1) + VertMargin;
						if (HorzSeparator && FVRowCount > 1)
						{
							Result += 2 * (FVRowCount - 1);
						}
						if ((EdgeBorders & TEdgeBorders.ebTop) != 0)
						{
							switch (EdgeInner)
							{
								case TEdgeStyle.esRaised:
								case TEdgeStyle.esLowered:
								{
									Result++;
									break;
								}
							}
							switch (EdgeOuter)
							{
								case TEdgeStyle.esRaised:
								case TEdgeStyle.esLowered:
								{
									Result++;
									break;
								}
							}
						}
						if ((EdgeBorders & TEdgeBorders.ebBottom) != 0)
						{
							switch (EdgeInner)
							{
								case TEdgeStyle.esRaised:
								case TEdgeStyle.esLowered:
								{
									Result++;
									break;
								}
							}
						}
						// The outer-edge pixel here is added whether or not ebBottom is set.
						switch (EdgeOuter)
						{
							case TEdgeStyle.esRaised:
							case TEdgeStyle.esLowered:
							{
								Result++;
								break;
							}
						}
						break;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Like GetBarHeight but for width; it also requires AutoSizing and applies to None, Left,
		/// Right and Custom alignment. Example: HorzMargin 0, FWidest 80 and 2 columns give 160. A
		/// vertical separator adds 2 per column, giving 164.
		/// </summary>
		protected internal virtual int GetBarWidth()
		{
			int Result = Width;
			if (ItemCount() != 0 && AutoSizing)
			{
				switch (Align)
				{
					case TAlign.alNone:
					case TAlign.alLeft:
					case TAlign.alRight:
					case TAlign.alCustom:
					{
						Result = HorzMargin + FWidest * FHRowCount + (HorzMargin << 1) * (FHRowCount - 1) + HorzMargin;
						if (VertSeparator && FHRowCount > 1)
						{
							Result += FHRowCount << 1;
						}
						if ((EdgeBorders & TEdgeBorders.ebLeft) != 0)
						{
							switch (EdgeInner)
							{
								case TEdgeStyle.esRaised:
								case TEdgeStyle.esLowered:
								{
									Result++;
									break;
								}
							}
							switch (EdgeOuter)
							{
								case TEdgeStyle.esRaised:
								case TEdgeStyle.esLowered:
								{
									Result++;
									break;
								}
							}
						}
						if ((EdgeBorders & TEdgeBorders.ebRight) != 0)
						{
							switch (EdgeInner)
							{
								case TEdgeStyle.esRaised:
								case TEdgeStyle.esLowered:
								{
									Result++;
									break;
								}
							}
						}
						switch (EdgeOuter)
						{
							case TEdgeStyle.esRaised:
							case TEdgeStyle.esLowered:
							{
								Result++;
								break;
							}
						}
						break;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// True only for designable bars, and then either at IDE design time or in run-time design
		/// mode.
		/// </summary>
		protected internal virtual bool GetDesignMode()
		{
			return Designable && (!((ComponentState & TComponentState.csDesigning) == 0) || FDesignMode);
		}
		/// <summary>
		/// Out-of-range indexes return null, and so does an item without a control.
		/// </summary>
		protected internal virtual TCustomActionControl GetActionControl(int Index)
		{
			if (Index >= 0 && Index < ItemCount())
			{
				return Items[Index].Control;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Delegates to the current style, which Style() resolves to the manager's style or the
		/// first registered one.
		/// </summary>
		protected internal virtual TCustomActionBarColorMap.ColorMapClass GetDefaultColorMapClass()
		{
			TCustomActionBarColorMap.ColorMapClass __Result = Style().GetColorMapClass(this);
			return __Result;
		}
		protected internal virtual TCustomActionControl.TCustomActionControlFactory GetControlClass(TActionClientItem AnItem)
		{
			TCustomActionControl.TCustomActionControlFactory __Result = Style().GetControlClass(this, AnItem);
			return __Result;
		}
		/// <summary>
		/// Always the standard action popup factory; WMContextMenu relies on it.
		/// </summary>
		protected internal TCustomActionBar.PopupMenuFactory GetPopupMenuClass()
		{
			TCustomActionBar.PopupMenuFactory __Result = TCustomActionPopupMenu.TCustomActionPopupMenuFactory.Instance;
			return __Result;
		}
		/// <summary>
		/// A context bar counts its raw context collection, and a missing collection counts as
		/// empty.
		/// </summary>
		protected internal bool HasItems()
		{
			bool __Result = false;
			if (ActionClient != null)
			{
				if (ContextBar)
				{
					__Result = ActionClient.FContextItems != null && ActionClient.FContextItems.Count > 0;
				}
				else
				{
					__Result = ActionClient.HasItems;
				}
			}
			return __Result;
		}
		/// <summary>
		/// Without a client or items this is 0, so loops bounded by ItemCount run zero times.
		/// </summary>
		protected internal virtual int ItemCount()
		{
			if (FActionClient != null && HasItems())
			{
				return Items.Count;
			}
			else
			{
				return 0;
			}
		}
		protected internal override void Loaded()
		{
			base.Loaded();
			if (FActionManager != null)
			{
				TCustomActionManager Manager = FActionManager;
				SetActionManager(Manager);
			}
			// Creates the default color map when none was assigned before loading finished.
			if (FColorMap == null)
			{
				ColorMap = SetupDefaultColorMap();
			}
		}
		/// <summary>
		/// Draws the one-pixel edge lines in the non-client area. Colors derive from the color map:
		/// Header and Footer are the outer lines, Upper and Lower the inner ones.
		/// </summary>
		protected internal override void NCPaint(uint DC)
		{
			if (EdgeBorders != TEdgeBorders.ebNone)
			{
				TColor Upper,Lower;
				TColor Footer, Header;
				// Folds the two edge style ordinals into one ControlEdgeStyle value as 3×outer +
				// 4×inner − 3.
				ControlEdgeStyle Kind = (ControlEdgeStyle)((byte)EdgeOuter + (byte)EdgeInner + ((byte)EdgeOuter << 1) + ((byte)EdgeInner * 3) - 3);
				Upper = ColorMap.Color;
				Lower = ColorMap.Color;
				switch (Kind)
				{
					case ControlEdgeStyle.ecOuterRaised:
					case ControlEdgeStyle.ecInnerRaised:
					{
						Header = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						Footer = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						break;
					}
					case ControlEdgeStyle.ecOuterLowered:
					case ControlEdgeStyle.ecInnerLowered:
					{
						Header = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						Footer = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						break;
					}
					case ControlEdgeStyle.ecBothRaised:
					{
						Upper = Units.GraphUtil.GetShadowColor(Units.GraphUtil.GetHighLightColor(ColorMap.Color,19),- 30);
						Lower = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						Header = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						Footer = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 25);
						break;
					}
					case ControlEdgeStyle.ecInnerRaisedOuterLowered:
					{
						Upper = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						Lower = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						Header = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						Footer = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						break;
					}
					case ControlEdgeStyle.ecInnerLoweredOuterRaised:
					{
						Upper = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						Lower = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						Header = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						Footer = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						break;
					}
					case ControlEdgeStyle.ecBothLowered:
					{
						Upper = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						Lower = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						Header = Units.GraphUtil.GetShadowColor(ColorMap.Color,- 50);
						Footer = Units.GraphUtil.GetHighLightColor(ColorMap.Color,19);
						break;
					}
					default:
					{
						Header = ColorMap.Color;
						Footer = ColorMap.Color;
						Upper = ColorMap.Color;
						Lower = ColorMap.Color;
						break;
					}
				}
				TRect R,WindowR;
				// The client rectangle is shifted into window-relative coordinates and excluded
				// from clipping, so only the frame area is painted.
				Units.Windows.GetClientRect(Handle,out R);
				Units.Windows.GetWindowRect(Handle,out WindowR);
				Units.Windows.MapWindowPoints(0,Handle,ref WindowR,2);
				Units.Types.OffsetRect(ref R,-WindowR.Left,-WindowR.Top);
				Units.Windows.ExcludeClipRect(DC,R.Left,R.Top,R.Right,R.Bottom);
				Units.Types.OffsetRect(ref WindowR,-WindowR.Left,-WindowR.Top);
				// The canvas is pointed at the given DC and its original handle restored in
				// finally.
				uint SaveHandle = Canvas.Handle;
				try
				{
					Canvas.Handle = DC;
					Canvas.Pen.Width = 1;
					// Because && binds tighter than ||, a top border always enters this block,
					// while a left border needs at least one non-none edge style.
					if ((EdgeBorders & TEdgeBorders.ebTop) != 0 || (EdgeBorders & TEdgeBorders.ebLeft) != 0 && (EdgeOuter != TEdgeStyle.esNone || EdgeInner != TEdgeStyle.esNone))
					{
						Canvas.Pen.Color = Header;
						if ((EdgeBorders & TEdgeBorders.ebTop) != 0)
						{
							Canvas.MoveTo(WindowR.Right,WindowR.Top);
							Canvas.LineTo(WindowR.Left - 1,WindowR.Top);
						}
						if ((EdgeBorders & TEdgeBorders.ebLeft) != 0)
						{
							Canvas.MoveTo(WindowR.Left,WindowR.Top);
							Canvas.LineTo(WindowR.Left,WindowR.Bottom);
						}
					}
					// The second, inner line for a left border requires both edge styles to be
					// non-none.
					if ((EdgeBorders & TEdgeBorders.ebTop) != 0 || (EdgeBorders & TEdgeBorders.ebLeft) != 0 && (EdgeOuter != TEdgeStyle.esNone && EdgeInner != TEdgeStyle.esNone))
					{
						Canvas.Pen.Color = Upper;
						if ((EdgeBorders & TEdgeBorders.ebTop) != 0)
						{
							Canvas.MoveTo(WindowR.Right - 1,WindowR.Top + 1);
							Canvas.LineTo(WindowR.Left + 1,WindowR.Top + 1);
						}
						if ((EdgeBorders & TEdgeBorders.ebLeft) != 0)
						{
							Canvas.MoveTo(WindowR.Left + 1,WindowR.Top + 1);
							Canvas.LineTo(WindowR.Left + 1,WindowR.Bottom - 2);
						}
					}
					// Footer lines follow the same precedence: a bottom border always qualifies,
					// while a right border needs an edge style.
					if ((EdgeBorders & TEdgeBorders.ebBottom) != 0 || (EdgeBorders & TEdgeBorders.ebRight) != 0 && (EdgeOuter != TEdgeStyle.esNone || EdgeInner != TEdgeStyle.esNone))
					{
						Canvas.Pen.Color = Footer;
						if ((EdgeBorders & TEdgeBorders.ebRight) != 0)
						{
							Canvas.MoveTo(WindowR.Right - 1,WindowR.Top);
							Canvas.LineTo(WindowR.Right - 1,WindowR.Bottom - 1);
						}
						if ((EdgeBorders & TEdgeBorders.ebBottom) != 0)
						{
							Canvas.MoveTo(WindowR.Right - 1,WindowR.Bottom - 1);
							Canvas.LineTo(WindowR.Left - 1,WindowR.Bottom - 1);
						}
					}
					if ((EdgeBorders & TEdgeBorders.ebBottom) != 0 || (EdgeBorders & TEdgeBorders.ebRight) != 0 && (EdgeOuter != TEdgeStyle.esNone && EdgeInner != TEdgeStyle.esNone))
					{
						Canvas.Pen.Color = Lower;
						if ((EdgeBorders & TEdgeBorders.ebRight) != 0)
						{
							Canvas.MoveTo(WindowR.Right - 2,WindowR.Top + 1);
							Canvas.LineTo(WindowR.Right - 2,WindowR.Bottom - 2);
						}
						if ((EdgeBorders & TEdgeBorders.ebBottom) != 0)
						{
							Canvas.MoveTo(WindowR.Right - 2,WindowR.Bottom - 2);
							Canvas.LineTo(WindowR.Left,WindowR.Bottom - 2);
						}
					}
				}
				finally
				{
					Canvas.Handle = SaveHandle;
				}
			}
		}
		/// <summary>
		/// When the manager is removed, the controls are cleared and the reference dropped. When
		/// the assigned color map is removed, the bar falls back to a new default map, unless the
		/// bar itself is being destroyed.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent,Operation);
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, FActionManager))
				{
					Clear();
					FActionManager = null;
				}
				else if (object.Equals(AComponent, FColorMap) && (ComponentState & TComponentState.csDestroying) == 0)
				{
					SetColorMap(null);
				}
			}
		}
		/// <summary>
		/// Banner and normal layouts draw at the left origin, right banners are anchored to the
		/// right edge, stretch fills the client rectangle, and tile repeats the graphic. Example
		/// for tiling: client width 100 and tile width 30 give columns X = 0..3, covering 120
		/// pixels.
		/// </summary>
		protected internal virtual void DrawBackground()
		{
			if (FActionClient != null && FActionClient.HasBackground())
			{
				switch (FActionClient.BackgroundLayout)
				{
					case TBackgroundLayout.blLeftBanner:
					case TBackgroundLayout.blNormal:
					{
						Canvas.Draw(0,0,FActionClient.Background.Graphic);
						break;
					}
					case TBackgroundLayout.blRightBanner:
					{
						Canvas.Draw(Width - FActionClient.Background.Graphic.Width,0,FActionClient.Background.Graphic);
						break;
					}
					case TBackgroundLayout.blStretch:
					{
						Canvas.StretchDraw(ClientRect,FActionClient.Background.Graphic);
						break;
					}
					case TBackgroundLayout.blTile:
					{
						int X,Y,YRange;
						int W = FActionClient.Background.Graphic.Width;
						YRange = FActionClient.Background.Graphic.Height;
						for (X = 0; X <= ClientWidth / W; X++)
						{
							for (Y = 0; Y <= ClientHeight / YRange; Y++)
							{
								Canvas.Draw(W * X,YRange * Y,FActionClient.Background.Graphic);
							}
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// The background is drawn first so the OnPaint handler draws over it.
		/// </summary>
		protected internal virtual void Paint()
		{
			DrawBackground();
			if (FOnPaint != null)
			{
				FOnPaint(this);
			}
		}
		/// <summary>
		/// The canvas is locked for the whole paint, bound to the DC only during Paint, then
		/// unbound and unlocked through the nested finally blocks even if painting throws.
		/// </summary>
		protected internal override void PaintWindow(uint DC)
		{
			FCanvas.Lock();
			try
			{
				FCanvas.Handle = DC;
				try
				{
					(FCanvas as TControlCanvas).UpdateTextFlags();
					Paint();
				}
				finally
				{
					FCanvas.Handle = 0;
				}
			}
			finally
			{
				FCanvas.Unlock();
			}
		}
		/// <summary>
		/// The client captured before the reset is reassigned afterwards; SetActionClient rebuilds
		/// the controls only if that differs from the current client.
		/// </summary>
		protected internal virtual void Reset()
		{
			if (ActionManager != null)
			{
				DisableAlign();
				TActionClient Temp = ActionClient;
				try
				{
					ActionManager.ResetActionBar(Temp.Index);
				}
				finally
				{
					ActionClient = Temp;
					EnableAlign();
				}
			}
		}
		protected internal override void RequestAlign()
		{
			base.RequestAlign();
		}
		protected internal override void Resize()
		{
			base.Resize();
		}
		/// <summary>
		/// An equal client does nothing. Otherwise the old controls are cleared first.
		/// </summary>
		protected internal virtual void SetActionClient(TActionClient Value)
		{
			if (!object.Equals(FActionClient, Value))
			{
				Clear();
				FActionClient = Value;
				if (FActionClient != null)
				{
					// The client's color is applied unless it equals the constant checked here.
					if ((int)FActionClient.Color != 536870912)
					{
						Color = FActionClient.Color;
					}
					// Assigning a different manager runs Clear, which sees the new client in
					// FActionClient, detaches it and nulls the field; the next line restores it.
					ActionManager = Value.OwningCollection.ActionManager;
					FActionClient = Value;
					// The hook and control creation run only after both client and manager are in
					// place.
					AutoSizingChanged();
					CreateControls();
				}
				else
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Only a TActionBarItem client stores the flag, but AdjustSize runs in every case.
		/// </summary>
		protected internal virtual void SetAutoSizing(bool Value)
		{
			if (ActionClient.IsTypeOf(typeof(TActionBarItem)))
			{
				(ActionClient as TActionBarItem).AutoSize = Value;
			}
			AdjustSize();
		}
		/// <summary>
		/// The bar unregisters from the old map, falls back to a default map for null, registers
		/// with the new one and adopts its color. When a window exists it forces a non-client
		/// repaint, because NCPaint takes its border colors from the map.
		/// </summary>
		protected internal virtual void SetColorMap(TCustomActionBarColorMap Value)
		{
			if (!object.Equals(FColorMap, Value))
			{
				if (FColorMap != null)
				{
					FColorMap.Remove(this);
				}
				FColorMap = Value;
				if (FColorMap == null)
				{
					FColorMap = SetupDefaultColorMap();
				}
				FColorMap.Add(this);
				Color = FColorMap.Color;
				Invalidate();
				if (HandleAllocated())
				{
					Units.Windows.SendMessage(Handle, Messages.WM_NCPAINT, 1, 0);
				}
			}
		}
		/// <summary>
		/// Has effect only at run time; at IDE design time just the flag changes.
		/// </summary>
		protected internal virtual void SetDesignMode(bool Value)
		{
			if (FDesignMode != Value)
			{
				FDesignMode = Value;
				if ((ComponentState & TComponentState.csDesigning) == 0)
				{
					// Non-customizable bars, or those whose client allows no changes, are disabled
					// while in design mode, and their earlier Enabled value comes back afterwards.
					if (ActionClient != null && (!Items.Customizable || ActionClient.ChangesAllowed == TChangesAllowedSet.caNone))
					{
						if (FDesignMode)
						{
							FEnabledState = Enabled;
							Enabled = false;
						}
						else
						{
							Enabled = FEnabledState;
						}
					}
					// DesignMode here is the combined getter, so a non-designable bar saves no
					// state.
					if (DesignMode)
					{
						FSavedWrapState = (DesignMode && AutoSizing);
						FSavedSize = Units.Types.Point(Width,Height);
					}
					// In design mode the bar auto-sizes when it has items; afterwards the saved
					// wrap state decides.
					AutoSizing = (DesignMode || FSavedWrapState) && ItemCount() > 0;
					if (!DesignMode)
					{
						switch (Orientation)
						{
							case TBarOrientation.boLeftToRight:
							case TBarOrientation.boRightToLeft:
							{
								// On leaving design mode, horizontal bars get back their saved
								// height and vertical bars their saved width.
								Height = FSavedSize.Y;
								break;
							}
							case TBarOrientation.boTopToBottom:
							case TBarOrientation.boBottomToTop:
							{
								Width = FSavedSize.X;
								break;
							}
						}
					}
					TActionClientItem ItemA;
					for (int I = 0; I <= ItemCount() - 1; ++I)
					{
						ItemA = Items[I];
						if (ItemA.Control != null)
						{
							// In design mode every control is shown and enabled only when both
							// item and client allow changes. The drag mode comes from
							// ControlDragMode indexed 1 when moves or deletes are allowed (&&
							// binds first, so caDelete alone suffices).
							if (FDesignMode)
							{
								if (!ItemA.Control.Visible)
								{
									ItemA.Control.Visible = true;
								}
								ItemA.Control.Enabled = ItemA.ChangesAllowed != TChangesAllowedSet.caNone && ActionClient.ChangesAllowed != TChangesAllowedSet.caNone;
								ItemA.Control.DragMode = Units.ActnMan.ControlDragMode[DesignMode && !((ActionClient.ChangesAllowed & TChangesAllowedSet.caMove) == 0) || (ActionClient.ChangesAllowed & TChangesAllowedSet.caDelete) != 0 ? 1 : 0];
							}
							else
							{
								// Leaving design mode restores manual dragging, re-hides items
								// flagged invisible, refreshes action state (or enables
								// action-less controls) and clears selection.
								ItemA.Control.DragMode = TDragMode.dmManual;
								if (!ItemA.Visible)
								{
									ItemA.Control.Visible = ItemA.Visible;
								}
								if (ItemA.Action != null)
								{
									ItemA.Action.Update();
								}
								else
								{
									ItemA.Control.Enabled = true;
								}
								ItemA.Control.Selected = false;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Each control recalculates its bounds with alignment suspended until all are done.
		/// </summary>
		protected internal virtual void SetOrientation(TBarOrientation Value)
		{
			if (FOrientation != Value)
			{
				FOrientation = Value;
				if (ItemCount() > 0)
				{
					DisableAlign();
					try
					{
						for (int I = 0; I <= ItemCount() - 1; ++I)
						{
							this[I].CalcBounds();
						}
					}
					finally
					{
						EnableAlign();
					}
				}
			}
		}
		protected internal virtual void SetPersistentHotKeys(bool Value)
		{
			if (FPersistentHotKeys != Value)
			{
				FPersistentHotKeys = Value;
				Refresh();
			}
		}
		/// <summary>
		/// Spacing changes only positions, so it realigns without AdjustSize, unlike the margin
		/// setters.
		/// </summary>
		protected internal virtual void SetSpacing(int Value)
		{
			if (FSpacing != Value)
			{
				FSpacing = Value;
				Realign();
			}
		}
		/// <summary>
		/// Only horizontal bars follow the bidi mode: left-to-right gives boLeftToRight, and any
		/// right-to-left mode gives boRightToLeft. Vertical orientations are left unchanged.
		/// </summary>
		protected internal override void SetBiDiMode(TBiDiMode Value)
		{
			base.SetBiDiMode(Value);
			switch (FOrientation)
			{
				case TBarOrientation.boLeftToRight:
				case TBarOrientation.boRightToLeft:
				{
					switch (Value)
					{
						case TBiDiMode.bdLeftToRight:
						{
							Orientation = TBarOrientation.boLeftToRight;
							break;
						}
						case TBiDiMode.bdRightToLeft:
						case TBiDiMode.bdRightToLeftNoAlign:
						case TBiDiMode.bdRightToLeftReadingOnly:
						{
							Orientation = TBarOrientation.boRightToLeft;
							break;
						}
					}
					break;
				}
			}
		}
		/// <summary>
		/// Any previous default map is freed before a new one is created, owned by this bar, named,
		/// marked as a subcomponent and registered with the bar.
		/// </summary>
		protected internal TCustomActionBarColorMap SetupDefaultColorMap()
		{
			TCustomActionBarColorMap Result;
			object OldColorMap = FDefaultColorMap;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref OldColorMap);
			FDefaultColorMap = OldColorMap as TCustomActionBarColorMap;
			FDefaultColorMap = GetDefaultColorMapClass().CreateComponent(this) as TCustomActionBarColorMap;
			FDefaultColorMap.set_Name("DefaultColorMap");
			FDefaultColorMap.SetSubComponent(true);
			FDefaultColorMap.Add(this);
			Result = FDefaultColorMap;
			return Result;
		}
		/// <summary>
		/// After the base handling, a bar with AllowHiding false raises an exception whose message
		/// is formatted with the bar's Name.
		/// </summary>
		protected internal override void VisibleChanging()
		{
			base.VisibleChanging();
			if (!AllowHiding)
			{
				Elrevia.Delphi.ClassReference ExceptionClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle);
				string MessageText = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SCannotHideActionBand");
				throw ExceptionHelper.CreateFmt(ExceptionClass, MessageText, new object[]{Name});
			}
		}
		#endregion Методы (protected и public)


		#region Свойства и События (public)
		/// <summary>
		/// Meaningful only after an alignment pass has counted the columns.
		/// </summary>
		protected internal int HRowCount
		{
			get
			{
				int __Result = FHRowCount;
				return __Result;
			}
		}

		/// <summary>
		/// Resolved on every read through GetItems, so it follows ContextBar and the current
		/// client.
		/// </summary>
		protected internal TActionClients Items
		{
			get
			{
				TActionClients __Result = GetItems();
				return __Result;
			}
		}

		protected internal bool ParentColor
		{
			get
			{
				bool __Result = base.ParentColor;
				return __Result;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		protected internal int VRowCount
		{
			get
			{
				int __Result = FVRowCount;
				return __Result;
			}
		}

		protected internal int Widest
		{
			get
			{
				int __Result = FWidest;
				return __Result;
			}
		}
		#endregion Свойства и События (public)


		#region Конструкторы, финализаторы и деструкторы (public)
		/// <summary>
		/// The default color map is set up first. Size defaults to 150 by 50, VertMargin to 1 and
		/// HorzMargin to 0, and painting is double-buffered and opaque.
		/// </summary>
		public TCustomActionBar(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FDesignable = true;
			ColorMap = SetupDefaultColorMap();
			FActionManager = null;
			FActionClient = null;
			FCanvas = new TControlCanvas();
			(FCanvas as TControlCanvas).Control = this;
			ControlStyle |= TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
			Height = 50;
			Width = 150;
			DoubleBuffered = true;
			FVertMargin = 1;
			FHorzMargin = 0;
			FAllowHiding = true;
		}
		/// <summary>
		/// The Disposed_ flag makes repeated calls do nothing. The manager is detached first, which
		/// clears the controls; then the canvas and default map are freed before the base
		/// destructor runs.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				ActionManager = null;
				object OldCanvas = FCanvas;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref OldCanvas);
				FCanvas = OldCanvas as TCanvas;
				object OldColorMap = FDefaultColorMap;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref OldColorMap);
				FDefaultColorMap = OldColorMap as TCustomActionBarColorMap;
				base.Destroy();
				Disposed_ = true;
			}
		}
		#endregion Конструкторы, финализаторы и деструкторы (public)


		#region Методы (public)
		/// <summary>
		/// Any existing control of the item is freed first, keeping one control per item. With no
		/// factory, null is returned and nothing else changes.
		/// </summary>
		public virtual TCustomActionControl CreateControl(TActionClientItem AnItem)
		{
			if (AnItem.Control != null)
			{
				AnItem.Control.Free();
				AnItem.Control = null;
			}
			TCustomActionControl Result = null;
			TCustomActionControl.TCustomActionControlFactory ControlClass = DoGetControlClass(AnItem);
			if (ControlClass != null)
			{
				DisableAlign();
				try
				{
					Result = ControlClass.CreateInstance(this) as TCustomActionControl;
					Result.DragMode = Units.ActnMan.ControlDragMode[GetDesignMode() ? 1 : 0];
					// alCustom routes the control through CustomAlignInsertBefore and
					// CustomAlignPosition. The links both ways (control to bar, item to control)
					// are set before RequestAlign.
					Result.Align = TAlign.alCustom;
					Result.FActionBar = this;
					Result.Parent = this;
					Result.BiDiMode = BiDiMode;
					Result.ActionClient = AnItem;
					Result.ActionClient.Control = Result;
					Result.RequestAlign();
				}
				finally
				{
					EnableAlign();
				}
			}
			return Result;
		}
		/// <summary>
		/// At design time, a mouse-leave during a drag is dispatched to this control and reported
		/// as handled; every other message returns false.
		/// </summary>
		public override bool DesignWndProc(ref TMessage Message)
		{
			bool __Result = false;
			int Msg = Message.Msg;
			if (Msg == Messages.CM_MOUSELEAVE && Units.Controls.Mouse.IsDragging)
			{
				object MessageObject = Message;
				Dispatch(ref MessageObject);
				Message = MessageObject as TMessage;
				__Result = true;
			}
			return __Result;
		}
		/// <summary>
		/// A new item captioned with the category is inserted at the drop position. When the
		/// category has actions, each becomes a child item stamped with the manager's current
		/// session count. The item's control then recalculates its bounds and is enabled only if
		/// the item has an action or visible children.
		/// </summary>
		public virtual void DoDropCategory(TCategoryDragObject Source, int X, int Y)
		{
			int Index = CalcInsertPosition(FindNearestControl(Units.Types.Point(X,Y)),X,Y);
			TActionClientItem AnItem = Items.Insert(Index) as TActionClientItem;
			AnItem.Caption = Source.Category;
			if (Source.ActionCount != 0)
			{
				Items[AnItem.Index].Caption = Source.Category;
				TActionClientItem AChildItem;
				for (int I = 0; I <= Source.ActionCount - 1; ++I)
				{
					AChildItem = Items[AnItem.Index].Items.Insert(I) as TActionClientItem;
					AChildItem.Action = Source[I];
					AChildItem.LastSession = Source.ActionManager.ActionBars.SessionCount;
				}
				AnItem.Control.CalcBounds();
				AnItem.Visible = true;
				AnItem.Control.Enabled = AnItem.Action != null || AnItem.HasItems && AnItem.Items.VisibleCount() > 0;
			}
		}
		/// <summary>
		/// Returns the visible item whose caption uses the given accelerator character.
		/// </summary>
		public TActionClientItem FindAccelItem(ushort Accel)
		{
			TActionClientItem Result;
			for (int I = 0; I <= ItemCount() - 1; ++I)
			{
				Result = Items[I];
				// Captions must be enabled on the collection, the item's parent must be showing,
				// and the item must be visible with its caption shown; the first match in index
				// order is returned.
				if (Items.CaptionOptions != 0 && Result.Control.Parent.Showing && Result.Visible && Result.ShowCaption && Units.Forms.IsAccel(Accel,Result.Caption))
				{
					return Result;
				}
			}
			Result = null;
			return Result;
		}
		public override void DragDrop(object Source, int X, int Y)
		{
			base.DragDrop(Source, X, Y);
			// A bar without a client first creates a new action bar entry in the drag source's
			// manager. The hard cast requires the source to derive from TActionDragBaseClass.
			if (FActionClient == null)
			{
				TActionDragBaseClass Action = (TActionDragBaseClass)Source;
				ActionManager = Action.ActionManager;
				FActionClient = Action.ActionManager.ActionBars.Add();
				FActionClient.FActionBar = this;
			}
			DisableAlign();
			try
			{
				if (Source.IsTypeOf(typeof(TCategoryDragObject)))
				{
					DoDropCategory(Source as TCategoryDragObject,X,Y);
				}
				else if (Source.IsTypeOf(typeof(TActionDragObject)))
				{
					DoDropActions(Source as TActionDragObject,X,Y);
				}
				else if (Source.IsTypeOf(typeof(TActionItemDragObject)))
				{
					DoDropItem(Source as TActionItemDragObject,X,Y);
				}
			}
			finally
			{
				// Hotkeys are recomputed and the client refreshed even if a drop handler throws,
				// before alignment is re-enabled and forced.
				ActionClient.Items.InternalRethinkHotkeys(true);
				ActionClient.Refresh();
				EnableAlign();
				Realign();
			}
		}
		/// <summary>
		/// Unlike FindLast, this also requires at least one child control.
		/// </summary>
		public virtual TActionClientItem FindFirst()
		{
			if (FActionClient != null && HasItems() && ControlCount > 0)
			{
				return Items[0];
			}
			else
			{
				return null;
			}
		}
		public TActionClientItem FindFirstVisibleItem()
		{
			TActionClientItem Result = FindFirst();
			while (Result != null && (Result.Control != null && !Result.Control.Visible))
				Result = FindNext(Result, false);
			return Result;
		}
		/// <summary>
		/// Unlike FindFirstVisibleItem, this also skips items that have no control.
		/// </summary>
		public TActionClientItem FindLastVisibleItem()
		{
			TActionClientItem Result = FindLast();
			while (Result != null && (Result.Control == null || Result.Control != null && !Result.Control.Visible))
				Result = FindPrevious(Result, false);
			return Result;
		}
		/// <summary>
		/// Always walks the normal Items collection, freeing each control through its raw field,
		/// then rebuilds through CreateControls.
		/// </summary>
		public virtual void RecreateControls()
		{
			if (ActionClient != null)
			{
				for (int I = 0; I <= ActionClient.Items.Count - 1; ++I)
				{
					ActionClient.Items[I].FControl.Free();
					ActionClient.Items[I].FControl = null;
				}
				CreateControls();
			}
		}
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			// Only for TActionBarItem clients and while alignment is enabled. Top, bottom or
			// floating unaligned bars take their height from GetBarHeight. The width from
			// GetBarWidth is applied only when the bar is not floating and the width differs.
			if (!AlignDisabled && ActionClient.IsTypeOf(typeof(TActionBarItem)))
			{
				int NewWidth;
				if (Align == TAlign.alTop || Align == TAlign.alBottom || Floating && Align == TAlign.alNone)
				{
					AHeight = GetBarHeight();
				}
				if (Align == TAlign.alLeft || Align == TAlign.alRight || Floating && Align == TAlign.alNone)
				{
					NewWidth = GetBarWidth();
				}
				else
				{
					NewWidth = AWidth;
				}
				if (!Floating && NewWidth != Width)
				{
					AWidth = NewWidth;
				}
			}
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
		}
		/// <summary>
		/// Falls back to the first entry of ActionBarStyles when there is no manager or it has no
		/// style.
		/// </summary>
		public virtual TActionBarStyle Style()
		{
			if (ActionManager != null && ActionManager.Style != null)
			{
				return ActionManager.Style;
			}
			else
			{
				return Units.ActnMan.ActionBarStyles[0];
			}
		}
		#endregion Методы (public)


		#region Свойства и События (protected и public)
		/// <summary>
		/// Setting goes through SetActionManager, which clears the bar when the manager changes.
		/// </summary>
		[Browsable(false)]//Public
		public TCustomActionManager ActionManager
		{
			get
			{
				TCustomActionManager __Result = FActionManager;
				return __Result;
			}
			set
			{
				SetActionManager(value);
			}
		}
		/// <summary>
		/// Setting rebuilds the controls through SetActionClient.
		/// </summary>
		[Browsable(false)]//Public
		public TActionClient ActionClient
		{
			get
			{
				TActionClient __Result = FActionClient;
				return __Result;
			}
			set
			{
				SetActionClient(value);
			}
		}
		[Browsable(false)]//Public
		public bool AllowHiding
		{
			get
			{
				bool __Result = FAllowHiding;
				return __Result;
			}
			set
			{
				FAllowHiding = value;
			}
		}
		[Browsable(false)]//Public
		public bool AutoSizing
		{
			get
			{
				return GetAutoSizing();
			}
			set
			{
				SetAutoSizing(value);
			}
		}
		public string Caption
		{
			[return: TCaption]
			get
			{
				string __Result = base.Caption;
				return __Result;
			}
			[param: TCaption]
			set
			{
				base.Caption = value;
			}
		}
		public bool stored_Caption()
		{
			bool __Result = base.stored_Caption();
			return __Result;
		}
		[Browsable(false)]//Public
		public TCanvas Canvas
		{
			get
			{
				TCanvas __Result = FCanvas;
				return __Result;
			}
		}
		public new TColor Color
		{
			get
			{
				TColor __Result = base.Color;
				return __Result;
			}
			set
			{
				base.Color = value;
			}
		}
		public bool stored_Color()
		{
			bool __Result = base.stored_Color();
			return __Result;
		}
		/// <summary>
		/// Reads never return null: a missing map is replaced by the default.
		/// </summary>
		[Browsable(false)]//Public
		public new TCustomActionBarColorMap ColorMap
		{
			get
			{
				TCustomActionBarColorMap __Result = GetColorMap();
				return __Result;
			}
			set
			{
				SetColorMap(value);
			}
		}
		/// <summary>
		/// Setting only stores the flag; the controls are not rebuilt here.
		/// </summary>
		[Browsable(false)]//Public
		public bool ContextBar
		{
			get
			{
				bool __Result = FContextBar;
				return __Result;
			}
			set
			{
				FContextBar = value;
			}
		}
		[Browsable(false)]//Public
		public bool Designable
		{
			get
			{
				bool __Result = FDesignable;
				return __Result;
			}
			set
			{
				FDesignable = value;
			}
		}
		public new TFont Font
		{
			get
			{
				TFont __Result = base.Font;
				return __Result;
			}
			set
			{
				base.Font = value;
			}
		}
		public bool stored_Font()
		{
			bool __Result = base.stored_Font();
			return __Result;
		}
		/// <summary>
		/// Reading combines Designable, the IDE state and the run-time flag.
		/// </summary>
		[Browsable(false)]//Public
		public bool DesignMode
		{
			get
			{
				return GetDesignMode();
			}
			set
			{
				SetDesignMode(value);
			}
		}
		[Browsable(false)]//Public
		public int HorzMargin
		{
			get
			{
				int __Result = FHorzMargin;
				return __Result;
			}
			set
			{
				SetHorzMargin(value);
			}
		}
		[Browsable(false)]//Public
		public bool HorzSeparator
		{
			get
			{
				bool __Result = FHorzSeparator;
				return __Result;
			}
			set
			{
				SetHorzSeparator(value);
			}
		}
		[Browsable(false)]//Public
		public TBarOrientation Orientation
		{
			get
			{
				TBarOrientation __Result = FOrientation;
				return __Result;
			}
			set
			{
				SetOrientation(value);
			}
		}
		[Browsable(false)]//Public
		public bool PersistentHotKeys
		{
			get
			{
				bool __Result = FPersistentHotKeys;
				return __Result;
			}
			set
			{
				SetPersistentHotKeys(value);
			}
		}
		/// <summary>
		/// Returns the control of the item at Index, or null.
		/// </summary>
		[IndexerName("ActionControls")]//Public
		[Browsable(false)]//Public
		public TCustomActionControl this[int Index]
		{
			get
			{
				return GetActionControl(Index);
			}
		}
		[Browsable(false)]//Public
		public int Spacing
		{
			get
			{
				int __Result = FSpacing;
				return __Result;
			}
			set
			{
				SetSpacing(value);
			}
		}
		[Browsable(false)]//Public
		public int VertMargin
		{
			get
			{
				int __Result = FVertMargin;
				return __Result;
			}
			set
			{
				SetVertMargin(value);
			}
		}
		[Browsable(false)]//Public
		public bool VertSeparator
		{
			get
			{
				bool __Result = FVertSeparator;
				return __Result;
			}
			set
			{
				SetVertSeparator(value);
			}
		}
		/// <summary>
		/// Holds a single handler: add replaces the previous one, and remove clears it only when
		/// given the same delegate.
		/// </summary>
		[Browsable(false)]//Public
		public event TControlCreatedEvent OnControlCreated
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnControlCreated(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnControlCreated() == value)
				set_OnControlCreated(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public TControlCreatedEvent get_OnControlCreated()
		{
			TControlCreatedEvent __Result = FOnControlCreated;
			return __Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnControlCreated(TControlCreatedEvent Value)
		{
			FOnControlCreated = Value;
		}
		/// <summary>
		/// Same single-handler scheme as OnControlCreated; the stored handler may swap the control
		/// factory.
		/// </summary>
		[Browsable(false)]//Public
		public event TGetControlClassEvent OnGetControlClass
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetControlClass(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnGetControlClass() == value)
				set_OnGetControlClass(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public TGetControlClassEvent get_OnGetControlClass()
		{
			TGetControlClassEvent __Result = FOnGetControlClass;
			return __Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetControlClass(TGetControlClassEvent Value)
		{
			FOnGetControlClass = Value;
		}
		/// <summary>
		/// Same single-handler scheme; the handler runs after the background is drawn.
		/// </summary>
		[Browsable(false)]//Public
		public event TNotifyEvent OnPaint
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPaint(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnPaint() == value)
				set_OnPaint(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnPaint()
		{
			TNotifyEvent __Result = FOnPaint;
			return __Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPaint(TNotifyEvent Value)
		{
			FOnPaint = Value;
		}
		#endregion Свойства и События (protected и public)


		#region Методы (private и internal) Static
		/// <summary>
		/// 1-based slot of a point: its row when there are several rows, its column when there are
		/// several columns (columns win if both apply). Example: bar height 50 and 2 rows give H
		/// 25, so Y 30 is slot 2 and Y 25 is slot 1, because the test is strict.
		/// </summary>
		private static int GetSlotIndex(TCustomActionBar Self, TPoint Pt)
		{
			int Result = 1;
			if (Self.FVRowCount > 1)
			{
				int H = Self.GetBarHeight() / Self.FVRowCount;
				Result = 1;
				while (Pt.Y > H * Result)
					Result++;
			}
			if (Self.FHRowCount > 1)
			{
				int W = Self.GetBarWidth() / Self.FHRowCount;
				Result = 1;
				while (Pt.X > W * Result)
					Result++;
			}
			return Result;
		}
		#endregion Методы (private и internal) Static
	}
}
