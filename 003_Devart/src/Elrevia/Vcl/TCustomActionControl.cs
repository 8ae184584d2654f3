/*
 * Draws, sizes and drives one action-bar item as a graphic control. The TActionClientItem in
 * FActionClient supplies the action, caption, glyph and colour. The parent TCustomActionBar
 * supplies the colour map, orientation and design state. CalcBounds measures the caption through
 * UpdateTextBounds, sizes the control from margins, image size and spacing, then calls CalcLayout
 * to place glyph and text; Paint draws from the resulting FGlyphPos and FTextBounds. Selection and
 * drop-point marks are kept in step across sibling controls by messages broadcast through the
 * parent and handled in CMItemSelected and CMItemDropPoint. DragOver marks the drop target and
 * DoDragDrop inserts or moves items there.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TCustomActionControl : TGraphicControl
    {
        /// <summary>
        /// Read only by WMSetText; the ActionBar property instead casts Parent on every read.
        /// </summary>
        internal TCustomActionBar FActionBar;
        /// <summary>
        /// The item this control represents; assigned through SetActionClient, which copies its
        /// colour, visibility and caption onto the control.
        /// </summary>
        internal TActionClientItem FActionClient;
        /// <summary>
        /// Set on the sibling chosen as the insertion point during a drag. DoDragDrop takes the
        /// position of the first sibling carrying it as the drop index, and Paint draws the marker
        /// while it is set.
        /// </summary>
        internal bool FDropPoint;
        internal TButtonLayout FGlyphLayout;
        /// <summary>
        /// Top-left corner of the glyph in client coordinates, written by CalcLayout and read by
        /// Paint.
        /// </summary>
        internal TPoint FGlyphPos;
        /// <summary>
        /// Inner padding on each side; the constructor sets 4 on all four edges, and both
        /// CalcBounds and CalcLayout add it around glyph and caption.
        /// </summary>
        internal TRect FMargins;
        /// <summary>
        /// Whether the item is highlighted; changes go through SetSelected so siblings are told and
        /// the application hint is updated.
        /// </summary>
        internal bool FSelected;
        internal bool FSmallIcon;
        /// <summary>
        /// Gap between glyph and caption; ActualSpacing turns it into 0 when either part is
        /// missing.
        /// </summary>
        internal int FSpacing;
        /// <summary>
        /// Caption rectangle: UpdateTextBounds measures it and CalcLayout then moves it into place;
        /// its width and height are what CaptionLength and CaptionHeight report.
        /// </summary>
        internal TRect FTextBounds;
        /// <summary>
        /// Selects index 1 of ActnMan.BrushStyle while unselected, and SetTransparent clears
        /// csOpaque while it is true.
        /// </summary>
        internal bool FTransparent;

        /// <summary>
        /// Returns the measured caption width in three cases: the item exists and shows its
        /// caption, there is no glyph, or the item's collection uses coAll. Otherwise it returns 0,
        /// so a glyph-only item takes no text width. HasGlyph is false without an item, so the test
        /// short-circuits before ActionClient is dereferenced when it is null.
        /// </summary>
        internal int CaptionLength()
        {
            int length;
            if (((this.ActionClient != null) && this.ShowCaption) || (!this.HasGlyph() || (this.ActionClient.ActionClients.CaptionOptions == TCaptionOptions.coAll)))
            {
                length = this.FTextBounds.Right - this.FTextBounds.Left;
            }
            else
            {
                length = 0;
            }
            return length;
        }

        /// <summary>
        /// Same three-way test as CaptionLength but reports the height of FTextBounds, so the two
        /// are 0 or measured together.
        /// </summary>
        internal int CaptionHeight()
        {
            int height;
            if (((this.ActionClient != null) && this.ShowCaption) || (!this.HasGlyph() || (this.ActionClient.ActionClients.CaptionOptions == TCaptionOptions.coAll)))
            {
                height = this.FTextBounds.Bottom - this.FTextBounds.Top;
            }
            else
            {
                height = 0;
            }
            return height;
        }

        /// <summary>
        /// Spacing counts only between two visible parts: with a 16 pixel image and a 40 pixel
        /// caption it is FSpacing, but a zero image width or zero caption length gives 0, so no gap
        /// pads a lone glyph or lone text.
        /// </summary>
        internal int ActualSpacing(TPoint ImageSize)
        {
            int fSpacing;
            if ((ImageSize.X == 0) || (this.CaptionLength() == 0))
            {
                fSpacing = 0;
            }
            else
            {
                fSpacing = this.FSpacing;
            }
            return fSpacing;
        }

        [MessageMethod(0xb012)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            // The message is boxed so DefaultHandler can take it by reference as object, then cast
            // back so any change it made reaches the caller.
            object message = Message;
            this.DefaultHandler(ref message);
            Message = message as TMessage;
            // Bounds are recomputed for the new caption only while the control sits in an action
            // bar.
            if (this.ActionBar != null)
            {
                this.CalcBounds();
            }
        }

        internal TCustomActionBar GetActionBar()
        {
            // A null Parent yields null; a parent of any other type makes the cast throw.
            TCustomActionBar actionBar = (TCustomActionBar)base.Parent;
            return actionBar;
        }

        internal void SetMargins(TRect Value)
        {
            // All four edges are compared so an unchanged rectangle does not trigger a relayout.
            if (((Value.Left != this.FMargins.Left) || (Value.Top != this.FMargins.Top)) || ((Value.Right != this.FMargins.Right) || (Value.Bottom != this.FMargins.Bottom)))
            {
                this.FMargins = Value;
                this.CalcBounds();
            }
        }

        internal void SetTransparent([In] bool Value)
        {
            // The ControlStyle flag csOpaque is cleared while transparent and set while opaque.
            // Invalidate repaints with the new style.
            if (Value != this.FTransparent)
            {
                this.FTransparent = Value;
                if (Value)
                {
                    base.ControlStyle &= ~TControlStyle.csOpaque;
                }
                else
                {
                    base.ControlStyle |= TControlStyle.csOpaque;
                }
                this.Invalidate();
            }
        }

        internal void SetSmallIcon([In] bool Value)
        {
            // Besides recomputing its own size, the control asks its parent to realign, since its
            // width or height may now differ.
            if (this.FSmallIcon != Value)
            {
                this.FSmallIcon = Value;
                this.CalcBounds();
                this.RequestAlign();
            }
        }

        internal void SetSpacing([In] int Value)
        {
            if (Value != this.FSpacing)
            {
                this.FSpacing = Value;
                // When there is no bar or its alignment is enabled, the new value is only stored
                // and takes effect on the next CalcBounds.
                if ((this.ActionBar != null) && this.ActionBar.AlignDisabled)
                {
                    this.CalcBounds();
                }
            }
        }

        [MessageMethod(0xb130)]
        public virtual void CMHintShow(ref TCMHintInfo Message)
        {
            // Without an item or an action link the message is left untouched.
            if ((this.ActionClient != null) && (this.ActionClient.ActionLink != null))
            {
                // The hint info is copied out so DoShowHint can edit HintStr through ref, and
                // written back afterwards so that edit reaches the message, even when the result
                // has been set to 1.
                THintInfo info = Message.HintInfo;
                if (!this.ActionClient.ActionLink.DoShowHint(ref info.HintStr))
                {
                    ((TWMNoParams) Message).Result = 1;
                }
                Message.HintInfo = info;
            }
        }

        [MessageMethod(0x7b)]
        public virtual void WMContextMenu(ref TWMContextMenu Message)
        {
            // The base handler runs first; the action popup follows only for items that have
            // context items.
            base.WMContextMenu(ref Message);
            if ((this.ActionClient != null) && (this.ActionClient.ContextItems.Count > 0))
            {
                // The popup is created from the class the bar reports, owned by this control's
                // owner, marked as a context bar and given the same parent and item as this
                // control.
                TCustomActionPopupMenu tcustomActionPopupMenu = (TCustomActionPopupMenu)(this.ActionBar.GetPopupMenuClass().CreateInstance(TComponentHelper.get_Owner(this)) as TCustomActionBar);
                tcustomActionPopupMenu.ContextBar = true;
                tcustomActionPopupMenu.Parent = base.Parent;
                tcustomActionPopupMenu.ActionClient = this.ActionClient;
                // The popup opens at the position carried by the message and is freed as soon as
                // Popup returns, so it lives only for this one menu.
                tcustomActionPopupMenu.Popup(((TWMPosition) Message).XPos, ((TWMPosition) Message).YPos);
                tcustomActionPopupMenu.Free();
            }
        }

        protected internal override void BeginAutoDrag()
        {
            // Selecting before the drag highlights the item being dragged; passing false defers
            // the real drag start until the mouse moves past the global drag threshold.
            this.SetSelected(true);
            base.BeginDrag(false, Elrevia.Vcl.Units.Controls.Mouse.DragThreshold);
        }

        /// <summary>
        /// Places glyph and caption inside the current Width and Height without changing them;
        /// CalcBounds calls it after settling the size. It reapplies the font and re-measures the
        /// caption first, because OffsetRect then shifts the freshly measured FTextBounds.
        /// </summary>
        protected internal virtual void CalcLayout()
        {
            if (this.ActionClient != null)
            {
                int width;
                int height;
                TPoint imageSize = this.GetImageSize();
                base.Canvas.Font.Assign(base.Font);
                this.UpdateTextBounds();
                width = base.Width;
                height = base.Height;
                switch (this.GlyphLayout)
                {
                    case TButtonLayout.blGlyphLeft:
                        // Take margins of 4, a 16 by 16 image, spacing 4, a caption 13 high and a
                        // height of 22. The glyph lands at (4, 3), and the text moves right by
                        // 4+16+4 = 24 and down by 11-6 = 5, with integer division rounding the
                        // halves down.
                        this.FGlyphPos = Types.Point(this.FMargins.Left, (height / 2) - (imageSize.Y / 2));
                        Types.OffsetRect(ref this.FTextBounds, ((this.FMargins.Left + imageSize.X) + this.ActualSpacing(imageSize)), (height / 2) - (this.CaptionHeight() / 2));
                        break;

                    // The glyph hugs the right margin while the text starts at the left margin;
                    // vertical centring is the same as for blGlyphLeft.
                    case TButtonLayout.blGlyphRight:
                        this.FGlyphPos = Types.Point((width - this.FMargins.Right) - imageSize.X, (height / 2) - (imageSize.Y / 2));
                        Types.OffsetRect(ref this.FTextBounds, this.FMargins.Left, (height / 2) - (this.CaptionHeight() / 2));
                        break;

                    case TButtonLayout.blGlyphTop:
                        // With a caption the glyph sits at the top margin; without one it is
                        // centred both ways in the control.
                        if (this.ShowCaption)
                        {
                            this.FGlyphPos = Types.Point((width / 2) - (imageSize.X / 2), this.FMargins.Top);
                        }
                        else
                        {
                            this.FGlyphPos = Types.Point((width / 2) - (imageSize.X / 2), (height / 2) - (imageSize.Y / 2));
                        }
                        // The caption is centred horizontally and placed below the glyph using the
                        // raw FSpacing rather than ActualSpacing.
                        Types.OffsetRect(ref this.FTextBounds, (width / 2) - (this.CaptionLength() / 2), (this.FGlyphPos.Y + imageSize.Y) + this.FSpacing);
                        break;

                    case TButtonLayout.blGlyphBottom:
                        // Order is reversed here: the caption goes to the top margin first, and
                        // the glyph goes below it at the text's top plus its height plus
                        // ActualSpacing.
                        Types.OffsetRect(ref this.FTextBounds, (width / 2) - (this.CaptionLength() / 2), this.FMargins.Top);
                        this.FGlyphPos = Types.Point((width / 2) - (imageSize.X / 2), (this.FTextBounds.Top + this.CaptionHeight()) + this.ActualSpacing(imageSize));
                        break;
                }
            }
        }

        /// <summary>
        /// Applies a completed drop onto this control. It finds the drop index, inserts new items
        /// for dropped actions or moves a dragged item, then notifies the designer and clears the
        /// drop marks.
        /// </summary>
        protected internal virtual void DoDragDrop(object DragObject, int X, int Y)
        {
            TMessage message;
            int dropIndex = 0;
            // The drop index is the position of the first item in this item's collection whose
            // control carries the drop mark; it stays 0 if none does or there is no item.
            if (this.ActionClient != null)
            {
                int count = this.ActionClient.ActionClients.Count;
                for (int i = 0; i < count; i++)
                {
                    if ((this.ActionClient.ActionClients[i].Control != null) && this.ActionClient.ActionClients[i].Control.FDropPoint)
                    {
                        dropIndex = i;
                        break;
                    }
                }
            }
            if (DragObject is TActionDragObject)
            {
                // Alignment and collection updates are suspended around the inserts so the bar
                // realigns once, and the finally block restores both even if an insert throws.
                this.ActionBar.DisableAlign();
                this.ActionBar.Items.BeginUpdate();
                try
                {
                    TActionDragObject actionDragObject = (TActionDragObject) DragObject;
                    int actionCount = actionDragObject.ActionCount;
                    for (int i = 0; i < actionCount; i++)
                    {
                        // Each action is inserted at the same index, so earlier inserts shift one
                        // place later: dropping A then B at index 2 leaves B at 2 and A at 3.
                        // Every new item is stamped with the manager's current session count.
                        TActionClientItem item = this.ActionBar.Items.Insert(dropIndex) as TActionClientItem;
                        item.LastSession = this.ActionBar.ActionManager.ActionBars.SessionCount;
                        item.Action = actionDragObject[i];
                        item.Index = dropIndex;
                    }
                }
                finally
                {
                    this.ActionBar.Items.EndUpdate();
                    this.ActionBar.EnableAlign();
                }
            }
            else if (DragObject is TActionItemDragObject)
            {
                TActionItemDragObject itemDragObject = (TActionItemDragObject) DragObject;
                // An item from another collection is moved into this one at the drop index and
                // stamped with the current session count.
                if (!object.Equals(itemDragObject.ClientItem.Collection, this.ActionClient.ActionClients))
                {
                    itemDragObject.ClientItem.Collection = this.ActionClient.ActionClients;
                    itemDragObject.ClientItem.Index = dropIndex;
                    itemDragObject.ClientItem.LastSession = this.ActionBar.ActionManager.ActionBars.SessionCount;
                }
                else
                {
                    // Within the same collection, an item sitting before this control's item is
                    // taken out first, which shifts later positions down by one. With the dragged
                    // item at 1 and this item and the drop index both at 4, it ends at index 3.
                    if (itemDragObject.ClientItem.Index < this.ActionClient.Index)
                    {
                        dropIndex -= 1;
                    }
                    itemDragObject.ClientItem.Index = dropIndex;
                    // In a designable bar the moved item also becomes the designer's selection.
                    if (this.ActionBar.Designable && (ActnMan.ActionBarDesigner != null))
                    {
                        ActnMan.ActionBarDesigner.SetSelection(itemDragObject.ClientItem);
                    }
                }
            }
            // Broadcasting the drop-point message with LParam 0 makes each sibling whose hash code
            // is not 0 clear its drop mark once the drop is done.
            ActnMan.NotifyDesigner(this.ActionBar);
            message = new TMessage(0xb411, 0, 0);
            object broadcastMessage = message;
            base.Parent.Broadcast(ref broadcastMessage);
        }

        /// <summary>
        /// Decides whether a drag may land here. While the drag is entering or moving, it marks the
        /// control at which the drop will go.
        /// </summary>
        protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            base.DragOver(Source, X, Y, State, ref Accept);
            // Drops are allowed only on controls with an item, in a designable bar, and only for
            // action, action-item or category drag objects.
            Accept = (this.FActionClient != null) && this.ActionBar.Designable && ((Source is TActionDragObject) || (Source is TActionItemDragObject) || (Source is TCategoryDragObject));
            if (Accept && (Source is TActionItemDragObject))
            {
                TActionItemDragObject itemDragObject = (TActionItemDragObject) Source;
                // A dragged item with no client item is accepted and one that is this control's
                // own item stays rejected. Any other is accepted unless IsChildItem reports it as
                // a child of this item.
                Accept = itemDragObject.ClientItem == null;
                if (!Accept && !object.Equals(itemDragObject.ClientItem, this.ActionClient))
                {
                    Accept = !this.ActionClient.IsChildItem(itemDragObject.ClientItem);
                }
            }
            if (Accept && ((State == TDragState.dsDragEnter) || (State == TDragState.dsDragMove)))
            {
                TActionClientItem dropItem = null;
                // Crossing the midpoint in the bar's flow direction moves the target to the
                // neighbouring visible item. In a left-to-right bar 40 wide, X = 25 picks the next
                // item and X = 15 keeps this one.
                switch (this.ActionBar.Orientation)
                {
                    case TBarOrientation.boLeftToRight:
                        if (X > (base.Width / 2))
                        {
                            dropItem = this.ActionBar.FindNextVisibleItem(this.ActionClient);
                        }
                        break;

                    case TBarOrientation.boRightToLeft:
                        if (X < (base.Width / 2))
                        {
                            dropItem = this.ActionBar.FindPreviousVisibleItem(this.ActionClient);
                        }
                        break;

                    case TBarOrientation.boTopToBottom:
                        if (Y > (base.Height / 2))
                        {
                            dropItem = this.ActionBar.FindNextVisibleItem(this.ActionClient);
                        }
                        break;

                    case TBarOrientation.boBottomToTop:
                        if (Y < (base.Height / 2))
                        {
                            dropItem = this.ActionBar.FindPreviousVisibleItem(this.ActionClient);
                        }
                        break;
                }
                // When there is no neighbour, such as past the last visible item, the mark falls
                // back to this control.
                if (dropItem == null)
                {
                    dropItem = this.ActionClient;
                }
                // Setting DropPoint broadcasts this control's hash code, so siblings with a
                // different hash code clear their marks.
                dropItem.Control.DropPoint = true;
            }
        }

        protected internal override TBasicAction GetAction()
        {
            TBasicAction action;
            // The control's action is whatever its item holds, or null without an item.
            if (this.FActionClient != null)
            {
                action = this.FActionClient.Action;
            }
            else
            {
                action = null;
            }
            return action;
        }

        protected internal virtual bool GetShowCaption()
        {
            // Without an item the caption is shown; coSelective defers to the item's own
            // ShowCaption flag.
            bool result = true;
            if (this.FActionClient != null)
            {
                switch (this.FActionClient.ActionClients.CaptionOptions)
                {
                    case TCaptionOptions.coNone:
                        result = false;
                        break;

                    case TCaptionOptions.coSelective:
                        result = this.FActionClient.ShowCaption;
                        break;

                    case TCaptionOptions.coAll:
                        result = true;
                        break;
                }
            }
            return result;
        }

        protected internal virtual bool GetShowShortCut()
        {
            bool result = false;
            if (this.FActionClient != null)
            {
                // A shortcut is shown only if the item asks for it and actually has a non-zero
                // shortcut.
                result = this.FActionClient.ShowShortCut && (this.FActionClient.ShortCut != 0);
            }
            return result;
        }

        /// <summary>
        /// Answers 1 for every hit-test message without looking at the coordinates.
        /// </summary>
        [MessageMethod(0xb01c)]
        public virtual void CMDesignHitTest(ref TWMMouse Message)
        {
            ((TWMNoParams) Message).Result = 1;
        }

        [MessageMethod(0xb00e)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            // After the base font handling, the control re-measures its caption and resizes, but
            // only when it has an item.
            base.CMFontChanged(ref Message);
            if (this.ActionClient != null)
            {
                this.CalcBounds();
            }
        }

        [MessageMethod(0xb402)]
        public virtual void CMItemSelected(ref TCMItemMsg Message)
        {
            // Receives the selection broadcast from UpdateSelection. Each sibling sets Selected to
            // whether it is the sender, so the others deselect and the sender itself sees no
            // change.
            this.Selected = object.Equals(Message.Sender, this);
            // Only the newly selected control in a designable bar pushes its item to the designer.
            if ((this.Selected && this.ActionBar.Designable) && (ActnMan.ActionBarDesigner != null))
            {
                ActnMan.ActionBarDesigner.SetSelection(this.FActionClient);
            }
        }

        [MessageMethod(0xb411)]
        public virtual void CMItemDropPoint(ref TMessage Message)
        {
            // LParam carries the hash code of the control that took the mark, so every other
            // sibling clears its own; DoDragDrop sends 0 to clear them after a drop.
            if ((Message.LParam != this.GetHashCode()) && this.DropPoint)
            {
                this.DropPoint = false;
            }
        }

        protected internal override void DoStartDrag(ref TDragObject DragObject)
        {
            // The drag object is replaced with one carrying this item and its manager before the
            // base class continues, so DragOver and DoDragDrop on the target can read ClientItem.
            DragObject = new TActionItemDragObject();
            ((TActionItemDragObject) DragObject).FClientItem = this.ActionClient;
            ((TActionItemDragObject) DragObject).ActionManager = this.ActionClient.ActionClients.ActionManager;
            base.DoStartDrag(ref DragObject);
        }

        protected internal virtual void DrawDesignFocus(ref TRect PaintRect)
        {
            // Uses whatever pen and brush are set; Paint sets a clear brush and a 2 pixel
            // DesignFocus pen before calling it.
            base.Canvas.Rectangle(PaintRect);
        }

        protected internal void DrawDragDropPoint()
        {
            // Draws the insertion marker with PatBlt and raster code 0x5a0049 as three strips. In
            // a horizontal bar they form an I-shaped mark at the left edge; in a vertical bar the
            // mark lies along the top edge.
            base.Canvas.Brush.Style = TBrushStyle.bsSolid;
            base.Canvas.Pen.Color = this.ActionBar.ColorMap.DesignFocus;
            switch (this.ActionBar.Orientation)
            {
                case TBarOrientation.boLeftToRight:
                case TBarOrientation.boRightToLeft:
                    Windows.PatBlt(base.Canvas.Handle, 0, 0, 6, 2, 0x5a0049);
                    Windows.PatBlt(base.Canvas.Handle, 2, 2, 2, base.ClientHeight - 4, 0x5a0049);
                    Windows.PatBlt(base.Canvas.Handle, 0, base.ClientHeight - 2, 6, base.ClientHeight, 0x5a0049);
                    break;

                case TBarOrientation.boTopToBottom:
                case TBarOrientation.boBottomToTop:
                    Windows.PatBlt(base.Canvas.Handle, 0, 0, 2, 6, 0x5a0049);
                    Windows.PatBlt(base.Canvas.Handle, 2, 2, base.ClientWidth - 6, 2, 0x5a0049);
                    Windows.PatBlt(base.Canvas.Handle, base.ClientWidth - 4, 0, 2, 6, 0x5a0049);
                    break;
            }
        }

        protected internal virtual void DrawGlyph([In] TPoint Location)
        {
            // The image list comes from the action's list when the control has an action,
            // otherwise from the item's manager; nothing is drawn without a list.
            if (this.HasGlyph())
            {
                TCustomImageList list;
                if (base.Action != null)
                {
                    list = this.ActionClient.Action.ActionList.Images;
                }
                else
                {
                    list = this.ActionClient.OwningCollection.ActionManager.Images;
                }
                if (list != null)
                {
                    // Bit 16 of the component state is tested here as in Paint and DrawSeparator;
                    // when it is set the image is drawn enabled regardless of Enabled or
                    // ImageIndex.
                    bool designing = (((int) TComponentHelper.get_ComponentState(this)) & 16) != 0;
                    // An ImageIndex of -1 draws disabled unless that bit is set.
                    bool enabled = (base.Enabled && (this.ActionClient.ImageIndex != -1)) || designing;
                    list.Draw(base.Canvas, Location.X, Location.Y, this.ActionClient.ImageIndex, TDrawingStyle.dsTransparent, TImageType.itImage, enabled);
                }
            }
        }

        /// <summary>
        /// Builds a 32 by 32 glyph (0x20 each way) for large-icon mode. The image is drawn at its
        /// list size, stretched, and painted either with white as transparent or over the canvas
        /// brush colour.
        /// </summary>
        protected internal virtual void DrawLargeGlyph(TPoint Location)
        {
            // Only TCustomAction actions are drawn here, since their ImageIndex is read through
            // that cast; other items get no large glyph.
            if (this.HasGlyph() && (base.Action is TCustomAction))
            {
                TBitmap bitmap;
                TCustomImageList images = this.ActionClient.OwningCollection.ActionManager.Images;
                TPoint point = Types.Point(0x20, 0x20);
                bitmap = new TBitmap();
                try
                {
                    TBitmap bitmap2 = new TBitmap();
                    try
                    {
                        // The first bitmap holds the image at list size. When the control is
                        // enabled, the matching area of the control canvas is copied in underneath
                        // first.
                        bitmap.Width = images.Width;
                        bitmap.Height = images.Height;
                        bitmap.Canvas.Brush.Color = Graphics.clWhite;
                        if (base.Enabled)
                        {
                            bitmap.Canvas.CopyRect(Types.Rect(0, 0, bitmap.Width, bitmap.Height), base.Canvas, bitmap.Canvas.ClipRect);
                        }
                        else
                        {
                            bitmap.Canvas.FillRect(bitmap2.Canvas.ClipRect);
                        }
                        // Draws the action's image into the small bitmap at its native size before
                        // stretching.
                        CommCtrl.ImageList_DrawEx(images.Handle, ((TCustomAction) base.Action).ImageIndex, bitmap.Canvas.Handle, 0, 0, 0, 0, uint.MaxValue, uint.MaxValue, 1);
                        bitmap2.Width = point.X;
                        bitmap2.Height = point.Y;
                        // The stretched copy treats white as transparent, so white left around the
                        // image drops out when it is drawn.
                        bitmap2.Canvas.StretchDraw(Types.Rect(0, 0, point.X, point.Y), bitmap);
                        bitmap2.TransparentColor = Graphics.clWhite;
                        bitmap2.Transparent = true;
                        // The first bitmap is reused at 32 by 32, filled with the canvas brush
                        // colour, and gets the transparent copy drawn on top, giving an opaque
                        // version.
                        bitmap.Width = point.X;
                        bitmap.Height = point.Y;
                        bitmap.Canvas.Brush.Color = base.Canvas.Brush.Color;
                        bitmap.Canvas.FillRect(bitmap.Canvas.ClipRect);
                        bitmap.Canvas.Draw(0, 0, bitmap2);
                        // When enabled or with component-state bit 16 set, the transparent copy is
                        // used if the parent item has a background and the opaque one otherwise.
                        // Disabled controls draw through DrawState with flags 0x24.
                        if (base.Enabled || ((((int) TComponentHelper.get_ComponentState(this)) & 16) != 0))
                        {
                            if (this.ActionClient.ParentItem.HasBackground())
                            {
                                base.Canvas.StretchDraw(Types.Rect(Location.X, Location.Y, Location.X + point.X, Location.Y + point.Y), bitmap2);
                            }
                            else
                            {
                                base.Canvas.StretchDraw(Types.Rect(Location.X, Location.Y, Location.X + point.X, Location.Y + point.Y), bitmap);
                            }
                        }
                        else
                        {
                            Windows.DrawState(base.Canvas.Handle, base.Canvas.Brush.Handle, null, (int) bitmap2.Handle, 0, Location.X, Location.Y, 0, 0, 0x24);
                        }
                    }
                    finally
                    {
                        // Nested try/finally blocks free both bitmaps even if drawing throws.
                        bitmap2.Free();
                    }
                }
                finally
                {
                    bitmap.Free();
                }
            }
        }

        /// <summary>
        /// Fills the control's background, or lets the bar's themed background show through and
        /// returns without filling.
        /// </summary>
        protected internal virtual void DrawBackground(ref TRect PaintRect)
        {
            if (!this.Selected && ((this.ActionBar != null) && (this.ActionClient != null)))
            {
                TRect boundsRect;
                // True when the bar has no background or its layout falls in the enum range
                // blLeftBanner to blRightBanner inclusive.
                bool bannerOrPlain = !this.ActionBar.ActionClient.HasBackground() || (this.ActionBar.ActionClient.HasBackground() && ((this.ActionBar.ActionClient.BackgroundLayout >= TBackgroundLayout.blLeftBanner) && (this.ActionBar.ActionClient.BackgroundLayout <= TBackgroundLayout.blRightBanner)));
                // The parent's themed background shows through only when the item is unselected,
                // themes are on, the brush still has the bar's colour, ControlStyle has csParentBackground
                // set, and the bar has no background or only a banner.
                if (bannerOrPlain && Themes.ThemeServices().ThemesEnabled && (base.Canvas.Brush.Color == this.ActionBar.ColorMap.Color) && ((base.ControlStyle & TControlStyle.csParentBackground) != 0))
                {
                    boundsRect = base.BoundsRect;
                    Themes.ThemeServices().DrawParentBackground(this.ActionBar.Handle, base.Canvas.Handle, IntPtr.Zero, false, boundsRect);
                    // After the theme call the canvas font handle is reset and the font rebuilt
                    // from the control's Font before returning.
                    base.Canvas.Font.Handle = 0;
                    base.Canvas.Font.Assign(base.Font);
                    return;
                }
            }
            // A brush bitmap keeps its own style; otherwise index 1 of BrushStyle is used when
            // transparent and unselected, and index 0 in every other case.
            if (base.Canvas.Brush.Bitmap == null)
            {
                base.Canvas.Brush.Style = ActnMan.BrushStyle[this.FTransparent && !this.FSelected ? 1 : 0];
            }
            base.Canvas.FillRect(PaintRect);
        }

        protected internal virtual void DrawText(ref TRect ARect, ref uint Flags, string Text)
        {
            // A null text counts as length 0; ARect and Flags are passed by reference so a caller
            // can read a changed rectangle.
            int length = (Text != null) ? Text.Length : 0;
            Windows.DrawText(base.Canvas.Handle, Text, length, ref ARect, Flags);
        }

        protected internal virtual void DrawShadowedText(TRect Rect, uint Flags, string Text, TColor TextColor, TColor ShadowColor)
        {
            int length = (Text != null) ? Text.Length : 0;
            // The shadow is drawn one pixel down and right in ShadowColor, then the text at the
            // original rectangle in TextColor on top.
            Types.OffsetRect(ref Rect, 1, 1);
            base.Canvas.Font.Color = ShadowColor;
            Windows.DrawText(base.Canvas.Handle, Text, length, ref Rect, Flags);
            Types.OffsetRect(ref Rect, -1, -1);
            base.Canvas.Font.Color = TextColor;
            Windows.DrawText(base.Canvas.Handle, Text, length, ref Rect, Flags);
        }

        /// <summary>
        /// Draws a two-line separator across the middle of the control, kept Offset pixels from the
        /// ends; Paint passes 2.
        /// </summary>
        protected internal virtual void DrawSeparator([In] int Offset)
        {
            if (this.ActionBar != null)
            {
                TPoint point;
                TPoint point2;
                TCanvas canvas;
                switch (this.ActionBar.Orientation)
                {
                    case TBarOrientation.boLeftToRight:
                    case TBarOrientation.boRightToLeft:
                        // A horizontal bar gets a vertical line at the centre: with ClientWidth 8,
                        // ClientHeight 22 and Offset 2 it runs at x = 4 from y = 1 to y = 21.
                        point = Types.Point(base.ClientWidth / 2, Offset - 1);
                        point2 = Types.Point(base.ClientWidth / 2, (base.ClientHeight - Offset) + 1);
                        break;

                    default:
                        // A vertical bar gets a horizontal line from Offset to Width - Offset at
                        // half the client height.
                        point = Types.Point(Offset, base.ClientHeight / 2);
                        point2 = Types.Point(base.Width - Offset, base.ClientHeight / 2);
                        break;
                }
                canvas = base.Canvas;
                canvas.Pen.Width = 1;
                // A selected control with component-state bit 16 set first fills its client
                // rectangle with the current brush.
                if (this.FSelected && ((((int) TComponentHelper.get_ComponentState(this)) & 16) != 0))
                {
                    canvas.FillRect(base.ClientRect);
                }
                // The first line is a darker shade: of the bar's highlight colour for unused
                // items, clBtnShadow on clBtnFace, and of the control's own colour otherwise.
                if ((this.ActionClient != null) && this.ActionClient.Unused())
                {
                    canvas.Pen.Color = GraphUtil.GetShadowColor(this.ActionBar.ColorMap.HighlightColor, -50);
                }
                else if (this.Color == Graphics.clBtnFace)
                {
                    canvas.Pen.Color = Graphics.clBtnShadow;
                }
                else
                {
                    canvas.Pen.Color = GraphUtil.GetShadowColor(this.Color, -50);
                }
                canvas.MoveTo(point.X, point.Y);
                canvas.LineTo(point2.X, point2.Y);
                // The second line uses lighter colours chosen the same way and is drawn one pixel
                // to the right of a vertical line or below a horizontal one.
                if ((this.ActionClient != null) && this.ActionClient.Unused())
                {
                    if (this.Color == Graphics.clBtnFace)
                    {
                        canvas.Pen.Color = Graphics.clBtnHighlight;
                    }
                    else
                    {
                        canvas.Pen.Color = GraphUtil.GetHighLightColor(this.ActionBar.ColorMap.HighlightColor, 0x13);
                    }
                }
                else if (this.Color == Graphics.clBtnFace)
                {
                    canvas.Pen.Color = Graphics.clBtnHighlight;
                }
                else
                {
                    canvas.Pen.Color = this.ActionBar.ColorMap.HighlightColor;
                }
                // Equal X coordinates mean the line is vertical, which decides the direction of
                // the one-pixel offset.
                if (point.X == point2.X)
                {
                    canvas.MoveTo(point.X + 1, point.Y);
                    canvas.LineTo(point.X + 1, point2.Y);
                }
                else
                {
                    canvas.MoveTo(point.X, point.Y + 1);
                    canvas.LineTo(point2.X, point2.Y + 1);
                }
            }
        }

        /// <summary>
        /// Returns 0 by 0 unless a glyph is shown. Small icons take the size of the action list's
        /// images, or of the manager's images when there is no action; large icons are 32 by 32. An
        /// action whose list has no images leaves 0 by 0 rather than using the manager's list.
        /// </summary>
        protected internal virtual TPoint GetImageSize()
        {
            TPoint point;
            point = Types.Point(0, 0);
            if (this.HasGlyph() && this.ActionClient.ShowGlyph)
            {
                if (this.ActionClient.ActionClients.SmallIcons)
                {
                    if (this.ActionClient.Action != null)
                    {
                        if ((this.ActionClient.Action.ActionList != null) && (this.ActionClient.Action.ActionList.Images != null))
                        {
                            TCustomImageList images = this.ActionClient.Action.ActionList.Images;
                            point = Types.Point(images.Width, images.Height);
                        }
                    }
                    else if (this.ActionClient.OwningCollection.ActionManager.Images != null)
                    {
                        TCustomImageList list2 = this.ActionClient.OwningCollection.ActionManager.Images;
                        point = Types.Point(list2.Width, list2.Height);
                    }
                }
                else
                {
                    point = Types.Point(0x20, 0x20);
                }
            }
            return point;
        }

        protected internal bool HasGlyph()
        {
            bool result = false;
            if (this.FActionClient != null)
            {
                // A glyph counts only if the item both has one and is set to show it; without an
                // item there is none.
                result = this.FActionClient.HasGlyph() && this.FActionClient.ShowGlyph;
            }
            return result;
        }

        protected internal virtual bool IsChecked()
        {
            bool result = false;
            // Only TCustomAction actions carry a Checked state; others report false.
            if ((this.ActionClient != null) && (this.ActionClient.Action is TCustomAction))
            {
                result = ((TCustomAction) this.ActionClient.Action).Checked;
            }
            return result;
        }

        protected internal virtual bool IsGrouped()
        {
            // Grouped means the action is a TCustomAction with a positive GroupIndex; 0 or a
            // negative value is ungrouped.
            bool result = (base.Action is TCustomAction) && (((TCustomAction) base.Action).GroupIndex > 0);
            return result;
        }

        protected internal virtual bool GetSeparator()
        {
            bool result = false;
            if (this.ActionClient != null)
            {
                result = this.ActionClient.Separator;
            }
            return result;
        }

        /// <summary>
        /// Paints in layers: background, then a separator or glyph and caption, then the design
        /// focus frame, and last the drop marker so it stays on top.
        /// </summary>
        protected internal override void Paint()
        {
            TRect clientRect = base.ClientRect;
            // With component-state bit 16 set the brush style ignores selection; otherwise a
            // selected control never gets the transparent style.
            if ((((int) TComponentHelper.get_ComponentState(this)) & 16) != 0)
            {
                base.Canvas.Brush.Style = ActnMan.BrushStyle[this.FTransparent ? 1 : 0];
            }
            else
            {
                base.Canvas.Brush.Style = ActnMan.BrushStyle[this.FTransparent && !this.FSelected ? 1 : 0];
            }
            // The item's own colour wins unless it is clDefault, in which case the bar's colour
            // map supplies it; DrawBackground compares the brush against that map colour.
            if ((this.ActionClient != null) && (this.ActionClient.Color != Graphics.clDefault))
            {
                base.Canvas.Brush.Color = this.ActionClient.Color;
            }
            else
            {
                base.Canvas.Brush.Color = this.ActionBar.ColorMap.Color;
            }
            this.DrawBackground(ref clientRect);
            if (this.Separator)
            {
                this.DrawSeparator(2);
            }
            else
            {
                // Glyphs are drawn only when the bar has items, small or large according to the
                // bar's SmallIcons setting.
                if (this.ActionBar.HasItems())
                {
                    if (this.ActionBar.Items.SmallIcons)
                    {
                        this.DrawGlyph(this.FGlyphPos);
                    }
                    else
                    {
                        this.DrawLargeGlyph(this.FGlyphPos);
                    }
                }
                // A caption is drawn when it should be shown or when there is no glyph, so a
                // glyph-less item still shows its text.
                if (this.ShowCaption || !this.HasGlyph())
                {
                    TRect rect;
                    uint flags = (uint) (base.DrawTextBiDiModeFlags(0) | 0x100);
                    rect = this.FTextBounds;
                    base.Canvas.Brush.Style = TBrushStyle.bsClear;
                    base.Canvas.Font.Color = this.ActionBar.ColorMap.FontColor;
                    if (Themes.ThemeServices().ThemesEnabled)
                    {
                        base.Canvas.Font.Assign(base.Font);
                    }
                    // Outside design mode the font turns SelectedFontColor when selected and
                    // DisabledFontColor when disabled; for a disabled selected item the disabled
                    // colour wins.
                    if (!this.ActionBar.DesignMode && (base.Enabled || (!base.Enabled && this.Selected)))
                    {
                        if (this.Selected)
                        {
                            base.Canvas.Font.Color = this.ActionBar.ColorMap.SelectedFontColor;
                        }
                        if (!base.Enabled)
                        {
                            base.Canvas.Font.Color = this.ActionBar.ColorMap.DisabledFontColor;
                        }
                    }
                    // Only a disabled, unselected item outside design mode gets shadowed text in
                    // the disabled colours.
                    if (this.ActionBar.DesignMode || base.Enabled || (!base.Enabled && this.Selected))
                    {
                        this.DrawText(ref rect, ref flags, this.Caption);
                    }
                    else
                    {
                        this.DrawShadowedText(rect, flags, this.Caption, this.ActionBar.ColorMap.DisabledFontColor, this.ActionBar.ColorMap.DisabledFontShadow);
                    }
                }
            }
            if ((this.FSelected && (this.ActionBar != null)) && this.ActionBar.DesignMode)
            {
                // The focus frame is inset: a 22 by 22 client rectangle becomes (1, 1, 22, 22)
                // after the offset and the one-pixel trim on the right and bottom.
                clientRect = base.ClientRect;
                Types.OffsetRect(ref clientRect, 1, 1);
                clientRect.Right -= 1;
                clientRect.Bottom -= 1;
                base.Canvas.Brush.Style = TBrushStyle.bsClear;
                base.Canvas.Pen.Color = this.ActionBar.ColorMap.DesignFocus;
                base.Canvas.Pen.Width = 2;
                // The frame is skipped while a drag is in progress.
                if (!Elrevia.Vcl.Units.Controls.Mouse.IsDragging)
                {
                    this.DrawDesignFocus(ref clientRect);
                }
            }
            if (this.DropPoint)
            {
                this.DrawDragDropPoint();
            }
        }

        protected internal virtual void PositionChanged()
        {
            this.RequestAlign();
        }

        protected internal override void RequestAlign()
        {
            base.RequestAlign();
        }

        protected internal void ResetUsageData()
        {
            // Usage data is reset only in a narrow case: component-state bit 16 is clear, the bar
            // is absent or not in design mode, and the item is enabled with no sub-items.
            if ((((int) TComponentHelper.get_ComponentState(this)) & 16) == 0)
            {
                if ((this.ActionBar == null) || !this.ActionBar.DesignMode)
                {
                    if ((this.ActionClient != null) && !this.ActionClient.HasItems && base.Enabled && (this.FActionClient != null))
                    {
                        this.FActionClient.ResetUsageData();
                    }
                }
            }
        }

        /// <summary>
        /// Binds a new item: the old item's ActionBar is cleared, then colour, visibility and
        /// caption are copied from the new one. A null value only detaches, and assigning the same
        /// item does nothing.
        /// </summary>
        protected internal virtual void SetActionClient(TActionClientItem Value)
        {
            if (!object.Equals(this.FActionClient, Value))
            {
                if (this.FActionClient != null)
                {
                    this.FActionClient.ActionBar = null;
                }
                this.FActionClient = Value;
                // When the control has an action, ControlStyle gains 0x8000; nothing in this
                // method removes it.
                if (base.Action != null)
                {
                    base.ControlStyle |= (TControlStyle)0x8000;
                }
                if (Value != null)
                {
                    // clNone makes the control transparent and inherit its parent's colour,
                    // clDefault only inherits, and any other colour is applied directly.
                    switch (this.FActionClient.Color)
                    {
                        case Graphics.clNone:
                            this.Transparent = true;
                            this.ParentColor = true;
                            break;

                        case Graphics.clDefault:
                            this.ParentColor = true;
                            break;

                        default:
                            if (this.FActionClient.Color == Graphics.clDefault)
                            {
                                this.ParentColor = true;
                            }
                            else
                            {
                                this.Color = this.FActionClient.Color;
                            }
                            break;
                    }
                    this.Visible = Value.Visible;
                    this.Caption = this.FActionClient.Caption;
                }
            }
        }

        protected internal virtual void SetGlyphLayout([In] TButtonLayout Value)
        {
            // A new layout changes both size and placement, so bounds are recomputed, the parent
            // realigns and the control repaints.
            if (this.FGlyphLayout != Value)
            {
                this.FGlyphLayout = Value;
                this.CalcBounds();
                this.RequestAlign();
                this.Invalidate();
            }
        }

        protected internal virtual void SetSelected(bool Value)
        {
            if (Value != this.FSelected)
            {
                // On selection, the broadcast to siblings runs before the repaint and the hint
                // update, so the others deselect first.
                this.FSelected = Value;
                if (Value)
                {
                    this.UpdateSelection();
                }
                this.Invalidate();
                if (Value)
                {
                    // The application hint shows the long part of the action's hint, read through
                    // a TCustomAction cast; an item without an action cancels any hint.
                    if (this.ActionClient.Action != null)
                    {
                        Forms.Application.Hint = Elrevia.Vcl.Units.Controls.GetLongHint(((TCustomAction) this.ActionClient.Action).Hint);
                    }
                    else
                    {
                        Forms.Application.CancelHint();
                    }
                }
            }
        }

        protected internal void SetDropPoint(bool Value)
        {
            if (Value != this.FDropPoint)
            {
                // Only setting the mark broadcasts, carrying this control's hash code so siblings
                // clear theirs; clearing it just repaints.
                this.FDropPoint = Value;
                if (Value && (base.Parent != null))
                {
                    TMessage message = new TMessage(0xb411, 0, this.GetHashCode());
                    object broadcastMessage = message;
                    base.Parent.Broadcast(ref broadcastMessage);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Broadcasts the selection message through the parent with a GCHandle to this control in
        /// LParam, so siblings run CMItemSelected.
        /// </summary>
        protected internal void UpdateSelection()
        {
            if (base.Parent != null)
            {
                TMessage message;
                // A normal handle keeps this control reachable while the synchronous broadcast
                // runs and is freed right after in finally, so it is valid only during the
                // broadcast.
                GCHandle handle = GCHandle.Alloc(this);
                try
                {
                    message = new TMessage(0xb402, 0, (int) (IntPtr) handle);
                    message.Result = 0;
                    object broadcastMessage = message;
                    base.Parent.Broadcast(ref broadcastMessage);
                }
                finally
                {
                    handle.Free();
                }
            }
        }

        protected internal void UpdateTextBounds()
        {
            // The rectangle is reset before measuring so the result reflects only the caption. The
            // item's caption is preferred over the control's, and a count of -1 lets DrawText take
            // the whole string.
            this.FTextBounds = Types.EmptyRect;
            if (this.ActionClient != null)
            {
                Windows.DrawText(base.Canvas.Handle, this.ActionClient.Caption, -1, ref this.FTextBounds, 0x400);
            }
            else
            {
                Windows.DrawText(base.Canvas.Handle, this.Caption, -1, ref this.FTextBounds, 0x400);
            }
        }

        /// <summary>
        /// Pass-through to the base colour; SetActionClient writes here when the item has its own
        /// colour.
        /// </summary>
        protected internal TColor Color
        {
            get
            {
                TColor color = base.Color;
                return color;
            }
            set
            {
                base.Color = value;
            }
        }

        protected internal bool stored_Color()
        {
            bool color = base.stored_Color();
            return color;
        }

        protected internal TDragMode DragMode
        {
            get
            {
                TDragMode dragMode = base.DragMode;
                return dragMode;
            }
            set
            {
                base.DragMode = value;
            }
        }

        protected internal TPoint GlyphPos
        {
            get
            {
                TPoint fGlyphPos = this.FGlyphPos;
                return fGlyphPos;
            }
            set
            {
                this.FGlyphPos = value;
            }
        }

        protected internal bool ParentColor
        {
            get
            {
                bool parentColor = base.ParentColor;
                return parentColor;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        /// <summary>
        /// After default handling, resizes the bar held in FActionBar when that field is set.
        /// </summary>
        [MessageMethod(12)]
        public virtual void WMSetText(ref TWMSetText Message)
        {
            object message = Message;
            this.DefaultHandler(ref message);
            Message = message as TWMSetText;
            if (this.FActionBar != null)
            {
                this.FActionBar.Resize();
            }
        }

        /// <summary>
        /// Starts as a 22 by 22 control (0x16 each way) with the glyph on the left, 4 pixel margins
        /// on every side, not transparent, and inheriting ShowHint from its parent.
        /// </summary>
        public TCustomActionControl(Component AOwner) : base(AOwner)
        {
            base.ControlStyle |= (TControlStyle)4;
            base.Height = 0x16;
            base.Width = 0x16;
            this.FGlyphLayout = TButtonLayout.blGlyphLeft;
            base.ParentShowHint = true;
            this.FMargins = Types.Rect(4, 4, 4, 4);
            this.FTransparent = false;
        }

        /// <summary>
        /// Guarded by Disposed_ so only the first call does work. The item's back reference to this
        /// control is cleared only if it still points here, before the base destroy runs.
        /// </summary>
        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                if ((this.FActionClient != null) && object.Equals(this.FActionClient.Control, this))
                {
                    this.FActionClient.FControl = null;
                }
                base.Destroy();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Tells the designer which messages the control takes at design time by returning true.
        /// The first group counts as handled only when the item has context items, and the second
        /// is dispatched to the control's own handlers. The third opens the designer's editor for
        /// the item's action. Any other message returns false.
        /// </summary>
        public override bool DesignWndProc(ref TMessage Message)
        {
            bool handled = false;
            switch (Message.Msg)
            {
                case 0x7b:
                case 0x204:
                case 0x205:
                    if ((this.ActionClient != null) && (this.ActionClient.FContextItems != null))
                    {
                        handled = true;
                    }
                    break;

                case 0x200:
                case 0x201:
                case 0x202:
                case 0xb013:
                case 0xb014:
                case 0xb12f:
                    object message = Message;
                    base.Dispatch(ref message);
                    Message = message as TMessage;
                    handled = true;
                    break;

                case 0x203:
                    if ((this.ActionClient != null) && (this.ActionClient.Action != null))
                    {
                        ActnMan.ActionBarDesigner.EditAction(this.ActionClient.Action);
                    }
                    handled = true;
                    break;
            }
            return handled;
        }

        /// <summary>
        /// Recomputes the control's size from its content, then lays it out; does nothing without
        /// an item. With glyph left, margins 4, a 16 pixel image, spacing 2 and a caption 40 by 13,
        /// width is 4+16+2+40+4 = 66 and height 4+max(16, 13)+4 = 24. Top and bottom layouts swap
        /// which dimension sums and which takes the maximum.
        /// </summary>
        public virtual void CalcBounds()
        {
            if (this.ActionClient != null)
            {
                TPoint imageSize = this.GetImageSize();
                base.Canvas.Font.Assign(base.Font);
                this.UpdateTextBounds();
                int width = base.Width;
                int height = base.Height;
                switch (this.GlyphLayout)
                {
                    case TButtonLayout.blGlyphLeft:
                    case TButtonLayout.blGlyphRight:
                        width = (((this.Margins.Left + imageSize.X) + this.ActualSpacing(imageSize)) + this.CaptionLength()) + this.Margins.Right;
                        height = (this.Margins.Top + global::System.Math.Max(imageSize.Y, this.CaptionHeight())) + this.Margins.Bottom;
                        break;

                    case TButtonLayout.blGlyphTop:
                    case TButtonLayout.blGlyphBottom:
                        width = (this.Margins.Left + global::System.Math.Max(imageSize.X, this.CaptionLength())) + this.Margins.Right;
                        height = (((this.Margins.Top + imageSize.Y) + this.ActualSpacing(imageSize)) + this.CaptionHeight()) + this.Margins.Bottom;
                        break;
                }
                // RequestAlign runs only when the size actually changes.
                if ((width != base.Width) || (height != base.Height))
                {
                    // SetBounds must precede CalcLayout because the layout centres against the new
                    // Width and Height; the parent realigns only when the size changed.
                    this.SetBounds(base.Left, base.Top, width, height);
                    this.CalcLayout();
                    this.RequestAlign();
                }
                else
                {
                    // With an unchanged size only the positions inside are refreshed.
                    this.CalcLayout();
                }
            }
        }

        /// <summary>
        /// Requires an item with an action link. In design mode a click only repaints; at run time
        /// usage data is reset, the control repaints, and the link executes with this control as
        /// sender.
        /// </summary>
        public override void Click()
        {
            if ((this.ActionClient != null) && (this.ActionClient.ActionLink != null))
            {
                if (!this.ActionBar.DesignMode)
                {
                    this.ResetUsageData();
                }
                this.Repaint();
                if (!this.ActionBar.DesignMode)
                {
                    this.ActionClient.ActionLink.Execute(this);
                }
            }
        }

        /// <summary>
        /// Base handling runs first, then the item insert or move in DoDragDrop.
        /// </summary>
        public override void DragDrop(object Source, int X, int Y)
        {
            base.DragDrop(Source, X, Y);
            this.DoDragDrop(Source, X, Y);
        }

        /// <summary>
        /// Forwards to the item only; the base InitiateAction is not called.
        /// </summary>
        public override void InitiateAction()
        {
            if (this.FActionClient != null)
            {
                this.FActionClient.InitiateAction();
            }
        }

        /// <summary>
        /// Resets usage data, then posts rather than sends a message to the parent with WParam 1
        /// and a weak GCHandle to this control. The parent handles it later, and the weak handle
        /// does not keep the control alive.
        /// </summary>
        public virtual void Keyed()
        {
            this.ResetUsageData();
            if (base.Parent != null)
            {
                GCHandle handle = GCHandle.Alloc(this, GCHandleType.Weak);
                Windows.PostMessage(base.Parent.Handle, 0xb404, 1, (int) (IntPtr) handle);
            }
        }

        [Browsable(false)]
        public TCustomActionBar ActionBar
        {
            // Derived from Parent on each read through GetActionBar, so it follows re-parenting
            // without a stored field.
            get
            {
                TCustomActionBar actionBar = this.GetActionBar();
                return actionBar;
            }
        }

        [Browsable(false)]
        public TActionClientItem ActionClient
        {
            get
            {
                TActionClientItem fActionClient = this.FActionClient;
                return fActionClient;
            }
            set
            {
                this.SetActionClient(value);
            }
        }

        public string Caption
        {
            [return: TCaption]
            get
            {
                string caption = base.Caption;
                return caption;
            }
            [param: In, TCaption]
            set
            {
                base.Caption = value;
            }
        }

        public bool stored_Caption()
        {
            bool caption = base.stored_Caption();
            return caption;
        }

        [Browsable(false)]
        public bool DropPoint
        {
            get
            {
                bool fDropPoint = this.FDropPoint;
                return fDropPoint;
            }
            set
            {
                this.SetDropPoint(value);
            }
        }

        [Browsable(false)]
        public TButtonLayout GlyphLayout
        {
            get
            {
                TButtonLayout fGlyphLayout = this.FGlyphLayout;
                return fGlyphLayout;
            }
            [param: In]
            set
            {
                this.SetGlyphLayout(value);
            }
        }

        [Browsable(false)]
        public TRect Margins
        {
            get
            {
                TRect fMargins = this.FMargins;
                return fMargins;
            }
            set
            {
                this.SetMargins(value);
            }
        }

        [Browsable(false)]
        public bool Selected
        {
            get
            {
                bool fSelected = this.FSelected;
                return fSelected;
            }
            set
            {
                this.SetSelected(value);
            }
        }

        [Browsable(false)]
        public bool Separator
        {
            get
            {
                bool separator = this.GetSeparator();
                return separator;
            }
        }

        [Browsable(false)]
        public bool ShowCaption
        {
            get
            {
                bool showCaption = this.GetShowCaption();
                return showCaption;
            }
        }

        [Browsable(false)]
        public bool ShowShortCut
        {
            get
            {
                bool showShortCut = this.GetShowShortCut();
                return showShortCut;
            }
        }

        [Browsable(false)]
        public bool SmallIcon
        {
            get
            {
                bool fSmallIcon = this.FSmallIcon;
                return fSmallIcon;
            }
            [param: In]
            set
            {
                this.SetSmallIcon(value);
            }
        }

        [Browsable(false)]
        public int Spacing
        {
            get
            {
                int fSpacing = this.FSpacing;
                return fSpacing;
            }
            [param: In]
            set
            {
                this.SetSpacing(value);
            }
        }

        [Browsable(false)]
        public TRect TextBounds
        {
            get
            {
                TRect fTextBounds = this.FTextBounds;
                return fTextBounds;
            }
            // Writes the field directly without relayout; the next CalcLayout measures and
            // overwrites it.
            set
            {
                this.FTextBounds = value;
            }
        }

        [Browsable(false)]
        public bool Transparent
        {
            get
            {
                bool fTransparent = this.FTransparent;
                return fTransparent;
            }
            [param: In]
            set
            {
                this.SetTransparent(value);
            }
        }

        public TNotifyEvent OnClick
        {
            // Synchronized makes each accessor lock on this instance while it runs.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent onClick = base.OnClick;
                return onClick;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnClick = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            bool onClick = base.stored_OnClick();
            return onClick;
        }

        /// <summary>
        /// Forces ActnMan's static constructor to run first, so its static members such as
        /// BrushStyle and ActionBarDesigner are initialised before this class reads them.
        /// </summary>
        static TCustomActionControl()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
    }
}
