/*
 * Models one entry in an action manager's tree of menu and toolbar items. Each item holds display
 * settings (caption, glyph, shortcut, merge position, visibility) and usage statistics, and it can
 * be bound to an action through a link object and shown by one on-screen control. Binding an
 * action creates a TActionClientLink, which passes action changes into the item or its control
 * only while the matching property still equals the action's value, so local overrides are kept.
 * Setters that affect layout ask the control to recompute its bounds or repaint, and replacing the
 * action, the control or the collection frees the old control first. Usage counting walks up
 * through parent items, and Unused reads that data to decide whether an item is hidden.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionClientItem : TActionClient
    {
        /// <summary>
        /// Link that binds this item to its action. SetAction creates it through
        /// GetActionLinkClass, and it is freed in Destroy or when the action is set to null, so the
        /// item owns it.
        /// </summary>
        internal TActionClientLink FActionLink;

        /// <summary>
        /// Dirty flag for Unused. It is set whenever the usage count or last session changes and
        /// cleared after a non-separator item's result is recomputed, so the cached FUnused is
        /// reused until the usage data changes again.
        /// </summary>
        internal bool FCheckUnused;

        /// <summary>
        /// Control that shows this item on a bar. The item frees it when the action, the control or
        /// the collection is replaced, and in Destroy.
        /// </summary>
        internal TCustomActionControl FControl;

        /// <summary>
        /// Number of recorded uses. ResetUsageData adds one unless the value is -1, which stays as
        /// it is, and SetUsageCount turns Int32.MaxValue into 0.
        /// </summary>
        internal int FUsageCount;

        /// <summary>
        /// True only when the caption was set to "-" or "|" while no action was bound. Only
        /// SetCaption writes it.
        /// </summary>
        internal bool FSeparator;

        /// <summary>
        /// ShortCutToText result for the current shortcut. SetShortCut rebuilds it on every change,
        /// so readers never reformat it.
        /// </summary>
        internal string FShortCutText;

        /// <summary>
        /// A value of -1 means no image. The constructor starts here, and ActionChange with
        /// defaults checking takes the action's image only while the value is still -1.
        /// </summary>
        internal int FImageIndex;

        /// <summary>
        /// Session number of the last use, copied from the owning action bars' SessionCount in
        /// ResetUsageData.
        /// </summary>
        internal int FLastSession;

        /// <summary>
        /// Result of the last full Unused computation. It is returned as is while FCheckUnused is
        /// false.
        /// </summary>
        internal bool FUnused;

        internal bool FShowGlyph;

        [Browsable(false)]
        public TActionClients ActionClients
        {
            get
            {
                return GetActionClients();
            }
        }

        [Browsable(false)]
        public bool CheckUnused
        {
            get
            {
                return FCheckUnused;
            }

            set
            {
                FCheckUnused = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((Int16)(-1))]
        public bool ShowCaption
        {
            get
            {
                return FShowCaption;
            }

            [param: In]
            set
            {
                SetShowCaption(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((Int16)(-1))]
        public bool ShowGlyph
        {
            get
            {
                return FShowGlyph;
            }

            [param: In]
            set
            {
                // Same logic as SetShowGlyph. Showing or hiding the glyph changes the control's
                // size, so its bounds are recomputed.
                if (FShowGlyph != value)
                {
                    FShowGlyph = value;
                    if (Control != null)
                    {
                        Control.CalcBounds();
                    }
                }
            }
        }

        internal THelpContext FHelpContext;

        /// <summary>
        /// Decides whether the item counts as unused for hiding. The cached value is returned
        /// unless the usage data changed, and a full recomputation asks the action manager's
        /// GetUsage.
        /// </summary>
        public bool Unused()
        {
            bool Result = FUnused;
            if (FCheckUnused)
            {
                // When the collection does not hide unused items, the answer is false and FUnused
                // is left untouched, so the cache is not overwritten by this branch.
                if (!ActionClients.HideUnused)
                {
                    Result = false;
                }
                else
                {
                    TCustomActionManager ActionMgr = ActionClients.ActionManager;
                    // A separator has no usage of its own, so it is judged by the items next to it
                    // and is hidden only when the items around it are unused.
                    if (Separator)
                    {
                        // Looks at the item just before this one. A separator there stops the
                        // check and leaves the cached value; otherwise Result becomes true only
                        // when that item has no usage.
                        for (int I = Index - 1; I >= 0; I--)
                        {
                            if (Index > 0)
                            {
                                if (ActionClients[Index - 1].Separator)
                                {
                                    break;
                                }
                                else
                                {
                                    Result = !ActionMgr.GetUsage(ActionClients[Index - 1]);
                                    if (Result)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // Only a true result so far leads to checking the item after this one. If
                        // that item is used, the separator counts as used; a separator after it
                        // stops the check.
                        if (Result)
                        {
                            for (int I = 0, LastIndex = Collection.Count - 1; I <= LastIndex; I++)
                            {
                                if (Index < (Collection.Count - 1))
                                {
                                    if (ActionClients[Index + 1].Separator)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        Result = !ActionMgr.GetUsage(ActionClients[Index + 1]);
                                        if (Result)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A normal item is unused when the manager reports no usage for it. An
                        // item with children is unused only if, in addition, none of its children
                        // is visible.
                        Result = !ActionMgr.GetUsage(this);
                        if (Result && (Items.Count > 0))
                        {
                            Result = !HasVisibleItems();
                        }

                        // Only non-separator items clear the flag. Separators stay dirty and are
                        // recomputed on every call, because their neighbours' usage can change
                        // without their own flag being set.
                        FCheckUnused = false;
                    }

                    FUnused = Result;
                }
            }

            return Result;
        }

        public THelpContext HelpContext
        {
            get
            {
                return FHelpContext;
            }

            set
            {
                FHelpContext = value;
            }
        }

        /// <summary>
        /// Handler hooked to the link's OnChange. Changes from any sender other than the bound
        /// action are ignored. CheckDefaults is true here, so only fields still at their defaults
        /// follow the action.
        /// </summary>
        internal void DoActionChange(object Sender)
        {
            if (Object.Equals(Sender, Action))
            {
                ActionChange(Sender, true);
            }
        }

        /// <summary>
        /// Binds or unbinds the action. A null value frees the link; a new action rebuilds the
        /// control so it reflects the new binding.
        /// </summary>
        internal void SetAction([In] TContainedAction Value)
        {
            if (Value == null)
            {
                ActionLink.Free();
                ActionLink = null;
            }
            else if (!Object.Equals(Value, Action))
            {
                if (Control != null)
                {
                    // The old control is freed before rebinding. FreeAndNil works on an object
                    // local, which is cast back, so FControl ends up null.
                    object ControlObj = FControl;
                    SysUtils.FreeAndNil(ref ControlObj);
                    FControl = (ControlObj as TCustomActionControl);
                }
                // An existing link is reused. A new one comes from GetActionLinkClass, so a
                // subclass can provide a different link kind.
                if (ActionLink == null)
                {
                    ActionLink = (GetActionLinkClass().CreateInstance(this) as TActionClientLink);
                }
                ActionLink.Action = Value;
                // Hooking OnChange makes later changes to the action reach DoActionChange.
                ActionLink.OnChange = DoActionChange;
                // Defaults checking is on while the action or the manager is loading, so streamed
                // item values are not replaced. Otherwise every field is copied from the action.
                ActionChange(Value, ((TComponentHelper.get_ComponentState(Value) & TComponentState.csLoading) != 0) || ActionClients.ActionManager.Loading);
                // Registers the action manager for the free notification the action sends when it
                // is destroyed.
                Value.FreeNotification(ActionClients.ActionManager);
                if (ActionClients.ParentItem != null)
                {
                    if (ActionClients.ParentItem.ActionBar != null)
                    {
                        // A new control is created on the parent item's action bar or, when there
                        // is none, on its child action bar. Without a parent item no control is
                        // created here.
                        ActionClients.ParentItem.ActionBar.CreateControl(this);
                    }
                    else if (ActionClients.ParentItem.ChildActionBar != null)
                    {
                        ActionClients.ParentItem.ChildActionBar.CreateControl(this);
                    }
                }
            }
        }

        /// <summary>
        /// Setter behind UsageCount. Int32.MaxValue becomes 0; any other value, negative ones
        /// included, is stored as given.
        /// </summary>
        internal void SetUsageCount([In] int Value)
        {
            if (Value == Int32.MaxValue)
            {
                FUsageCount = 0;
            }
            else
            {
                FUsageCount = Value;
            }

            // Marks Unused for recomputation and repaints the control so it reflects the new
            // count.
            FCheckUnused = true;
            if (FControl != null)
            {
                FControl.Invalidate();
            }
        }

        internal TActionClients GetActionClients()
        {
            // Null when the owning collection is missing or is not a TActionClients, so callers
            // that read ActionClients must allow for that.
            TActionClients Result = Collection as TActionClients;
            return Result;
        }

        internal void SetShortCut([In] TShortCut Value)
        {
            if (FShortCut != Value)
            {
                FShortCut = Value;
                // The text is cached first, then Refresh recomputes the control's bounds, since
                // the shortcut text can change its width.
                FShortCutText = Menus.ShortCutToText(Value);
                Refresh();
            }
        }

        /// <summary>
        /// Sets defaults: no image, lowest merge index, caption, glyph and shortcut shown, and
        /// usage marked for checking.
        /// </summary>
        public TActionClientItem(TCollection Collection) : 
                base(Collection)
        {
            FImageIndex = -1;
            FMergeIndex = TMergeRange.MinValue;
            FShowCaption = true;
            FShowGlyph = true;
            FShowShortCut = true;
            FCheckUnused = true;
            FUsageCount = 0;
            FLastSession = 0;
        }

        public override void Destroy()
        {
            // The Disposed_ guard makes a second call do nothing. The link and the control are
            // freed before base.Destroy.
            if (!Disposed_)
            {
                object LinkObj = FActionLink;
                SysUtils.FreeAndNil(ref LinkObj);
                FActionLink = (LinkObj as TActionClientLink);
                object ControlObj = FControl;
                SysUtils.FreeAndNil(ref ControlObj);
                FControl = (ControlObj as TCustomActionControl);
                base.Destroy();
                Disposed_ = true;
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            // Base state is copied first; the rest only applies when the source is another
            // TActionClientItem.
            base.Assign(Source);
            if (Source is TActionClientItem)
            {
                if (Collection != null)
                {
                    // BeginUpdate batches the change notifications from the many setters below.
                    // The finally block pairs it with EndUpdate even if a setter throws.
                    Collection.BeginUpdate();
                }

                try
                {
                    // Action goes first because SetAction can fill caption, image, shortcut and
                    // other fields from the action. The assignments that follow then overwrite
                    // them with the source's values.
                    Action = (Source as TActionClientItem).Action;
                    Caption = (Source as TActionClientItem).Caption;
                    HelpContext = (Source as TActionClientItem).HelpContext;
                    ImageIndex = (Source as TActionClientItem).ImageIndex;
                    MergeIndex = (Source as TActionClientItem).MergeIndex;
                    LastSession = (Source as TActionClientItem).LastSession;
                    ShowCaption = (Source as TActionClientItem).ShowCaption;
                    ShowGlyph = (Source as TActionClientItem).ShowGlyph;
                    ShowShortCut = (Source as TActionClientItem).ShowShortCut;
                    ShortCut = (Source as TActionClientItem).ShortCut;
                    UsageCount = (Source as TActionClientItem).UsageCount;
                    // Tests the source's field, not its Items property, and copies children only
                    // when the source has an item collection.
                    if ((Source as TActionClientItem).FItems != null)
                    {
                        Items.Assign((Source as TActionClientItem).Items);
                    }
                }
                finally
                {
                    if (Collection != null)
                    {
                        Collection.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether an image can be drawn for this item.
        /// </summary>
        public bool HasGlyph()
        {
            // Two sources count. The manager's image list counts only when ShowGlyph is on and the
            // item has an owning collection; the action's list counts regardless of ShowGlyph.
            // Example: ImageIndex 3 with 4 images is valid, and 4 is not.
            bool Result = ((ShowGlyph && (OwningCollection != null)) && Elrevia.Vcl.TActionClientItem.IsImageIndexValid(this, OwningCollection.ActionManager)) || ((Action != null) && Elrevia.Vcl.TActionClientItem.IsImageIndexValid(this, Action.ActionList));
            return Result;
        }

        /// <summary>
        /// Lets the bound action update its state through the link. Without a link it does nothing.
        /// </summary>
        public virtual void InitiateAction()
        {
            if (ActionLink != null)
            {
                ActionLink.Update();
            }
        }

        /// <summary>
        /// Only recomputes the control's bounds; the control itself decides whether it repaints.
        /// Without a control nothing happens.
        /// </summary>
        public override void Refresh()
        {
            if (FControl != null)
            {
                FControl.CalcBounds();
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public int LastSession
        {
            get
            {
                return FLastSession;
            }

            [param: In]
            set
            {
                SetLastSession(value);
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public int UsageCount
        {
            get
            {
                return FUsageCount;
            }

            [param: In]
            set
            {
                SetUsageCount(value);
            }
        }

        [Browsable(false)]
        public TActionClientLink ActionLink
        {
            get
            {
                return FActionLink;
            }

            set
            {
                FActionLink = value;
            }
        }

        [Browsable(false)]
        public TCustomActionControl Control
        {
            get
            {
                return FControl;
            }

            [param: In]
            set
            {
                SetControl(value);
            }
        }

        [Browsable(false)]
        public bool Separator
        {
            get
            {
                return FSeparator;
            }
        }

        [Browsable(false)]
        public string ShortCutText
        {
            get
            {
                return FShortCutText;
            }
        }

        [Browsable(true)]
        public TContainedAction Action
        {
            get
            {
                return GetAction();
            }

            [param: In]
            set
            {
                SetAction(value);
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public TMergeRange MergeIndex
        {
            get
            {
                return FMergeIndex;
            }

            [param: In]
            set
            {
                SetMergeIndex(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((Int16)0)]
        public TShortCut ShortCut
        {
            get
            {
                return FShortCut;
            }

            [param: In]
            set
            {
                SetShortCut(value);
            }
        }

        internal TShortCut FShortCut;

        internal TMergeRange FMergeIndex;

        internal bool FShowCaption;

        internal bool FShowShortCut;

        [DefaultValue(-1)]
        [Browsable(true)]
        [TImageIndex]
        public int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return FImageIndex;
            }

            [param: In]
            [param: TImageIndex]
            set
            {
                SetImageIndex(value);
            }
        }

        [Browsable(false)]
        public TActionClient ParentItem
        {
            get
            {
                return GetParentItem();
            }
        }

        [Browsable(true)]
        [DefaultValue((Int16)(-1))]
        public bool ShowShortCut
        {
            get
            {
                return FShowShortCut;
            }

            [param: In]
            set
            {
                SetShowShortCut(value);
            }
        }

        /// <summary>
        /// Setter behind Control. The old control is freed even when a new one replaces it, so a
        /// control handed in here becomes owned by the item.
        /// </summary>
        internal void SetControl([In] TCustomActionControl Value)
        {
            if (!Object.Equals(FControl, Value))
            {
                object ControlObj = FControl;
                SysUtils.FreeAndNil(ref ControlObj);
                FControl = (ControlObj as TCustomActionControl);
                FControl = Value;
                if (FControl != null)
                {
                    // The new control receives the action's values with defaults checking, then
                    // gets its back reference to this item.
                    ActionChange(Action, true);
                    FControl.ActionClient = this;
                }
            }
        }

        /// <summary>
        /// Changes the merge index and shifts the items after this one so their spacing relative to
        /// it is kept.
        /// </summary>
        internal void SetMergeIndex([In] TMergeRange Value)
        {
            // Raising the index is always accepted. Lowering it is accepted only for the first
            // item or when the item before has the default merge index; otherwise the call does
            // nothing.
            if ((Value > FMergeIndex) || (Index == 0) || (ActionClients[Index - 1].FMergeIndex == default(TMergeRange)))
            {
                // Later items that shared the old index take the new value; the rest get the new
                // value plus their distance from the old one. Example: old 2, new 5, a later item
                // at 4 becomes 7, and one at 2 becomes 5.
                for (int I = Index + 1, LastIndex = Collection.Count - 1; I <= LastIndex; I++)
                {
                    TActionClientItem Item = ActionClients[I];
                    if (FMergeIndex == Item.FMergeIndex)
                    {
                        Item.FMergeIndex = Value;
                    }
                    else
                    {
                        Item.FMergeIndex = ((TMergeRange)(((int)Value) + global::System.Math.Abs(((int)FMergeIndex) - ((int)Item.FMergeIndex))));
                    }
                }

                // Set last because the loop above compares each item against the old value.
                FMergeIndex = Value;
            }
        }

        /// <summary>
        /// Setter behind ShowShortCut. Hiding or showing the shortcut changes the control's width,
        /// so the control's parent is realigned as well.
        /// </summary>
        internal void SetShowShortCut([In] bool Value)
        {
            if (FShowShortCut != Value)
            {
                FShowShortCut = Value;
                if (FControl != null)
                {
                    FControl.CalcBounds();
                    FControl.Parent.Realign();
                }
            }
        }

        /// <summary>
        /// Setter behind ImageIndex. A new image can change the control's size and look, so its
        /// bounds are recomputed and it is repainted.
        /// </summary>
        internal void SetImageIndex([In] [TImageIndex] int Value)
        {
            if (FImageIndex != Value)
            {
                FImageIndex = Value;
                if (Control != null)
                {
                    Control.CalcBounds();
                    Control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns the stored caption. When a designer is active and an item has no caption and no
        /// action, it shows a generated name instead.
        /// </summary>
        internal string GetCaption()
        {
            string Result = FCaption;
            if (ActnMan.ActionBarDesigner != null)
            {
                string CaptionText = FCaption;
                if ((CaptionText != null ? CaptionText.Length : 0) == 0)
                {
                    if (Action == null)
                    {
                        // With Index 2 this gives "ActionClientItem2". The name is only returned;
                        // FCaption stays empty.
                        Result = SysUtils.Format("ActionClientItem%d", new object[]{Index});
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Setter behind Caption. It does nothing when the text is unchanged.
        /// </summary>
        internal void SetCaption([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.StrCompare(FCaption, Value) != 0)
            {
                FCaption = Value;
                // "-" or "|" makes the item a separator only while no action is bound, so an
                // action's caption never turns an item into a separator.
                FSeparator = ((Action == null) && (Elrevia.Delphi.Units.System.StrCompare(Value, "-") == 0 || Elrevia.Delphi.Units.System.StrCompare(Value, "|") == 0));
                if (Separator)
                {
                    // A separator drops its action, which frees the link through SetAction, and
                    // clears its shortcut.
                    Action = null;
                    ShortCut = default(TShortCut);
                }

                if (FControl != null)
                {
                    Control.Caption = Value;
                }
            }
        }

        /// <summary>
        /// Setter behind ShowCaption. It keeps an item without a glyph from losing its caption,
        /// except during loading.
        /// </summary>
        internal void SetShowCaption([In] bool Value)
        {
            if (FShowCaption != Value)
            {
                // Outside loading and without a glyph, false is stored only when there is no
                // control or the control owns components; otherwise the caption stays shown. While
                // the manager is loading, the value is stored as given.
                if (((TComponentHelper.get_ComponentState(ActionClients.ActionManager) & TComponentState.csLoading) == 0) && !HasGlyph())
                {
                    FShowCaption = (Value || (FControl != null) && (TComponentHelper.get_ComponentCount(FControl) == 0));
                }
                else
                {
                    FShowCaption = Value;
                }

                Refresh();
            }
        }

        /// <summary>
        /// Null when there is no link. The as cast also gives null when the linked action is not a
        /// TContainedAction.
        /// </summary>
        internal TContainedAction GetAction()
        {
            TContainedAction Result = null;
            if (ActionLink != null)
            {
                Result = (ActionLink.Action as TContainedAction);
            }

            return Result;
        }

        internal void SetShowGlyph([In] bool Value)
        {
            if (FShowGlyph != Value)
            {
                FShowGlyph = Value;
                if (Control != null)
                {
                    Control.CalcBounds();
                }
            }
        }

        /// <summary>
        /// Streaming check for Caption. The caption is stored unless it equals the action's caption
        /// ignoring case, so "Open" against "open" is not stored. Without a TCustomAction it is
        /// always stored.
        /// </summary>
        internal bool IsCaptionStored()
        {
            bool Result;
            if ((Action != null) && (Action is TCustomAction))
            {
                Result = String.Compare(Caption, (Action as TCustomAction).Caption, true) != 0;
            }
            else
            {
                Result = true;
            }

            return Result;
        }

        protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
        {
            // With CheckDefaults, a field is copied from the action only while it still holds the
            // compared value: enabled, empty hint, no click handler, empty caption, image -1, no
            // shortcut, visible, default help context. Otherwise every field is overwritten.
            bool TrueValue = true;
            // Senders that are not a TCustomAction leave the item unchanged.
            if (Sender is TCustomAction)
            {
                TCustomAction SrcAction = Sender as TCustomAction;
                // Enabled, Hint and the click handler live on the control, so they are set only
                // when a control exists.
                if (FControl != null)
                {
                    if (!CheckDefaults || (FControl.Enabled == TrueValue))
                    {
                        FControl.Enabled = SrcAction.Enabled;
                    }

                    if (!CheckDefaults || (Elrevia.Delphi.Units.System.StrCompare(FControl.Hint, "") == 0))
                    {
                        FControl.Hint = SrcAction.Hint;
                    }

                    if (!CheckDefaults || (FControl.get_OnClick() == null))
                    {
                        FControl.set_OnClick(SrcAction.OnExecute);
                    }
                }

                if (!CheckDefaults || (Elrevia.Delphi.Units.System.StrCompare(Caption, "") == 0))
                {
                    // Goes through the Caption setter, so separator detection and the control's
                    // caption update also run.
                    Caption = SrcAction.Caption;
                }

                if (!CheckDefaults || (ImageIndex == -1))
                {
                    ImageIndex = SrcAction.ImageIndex;
                }

                if (!CheckDefaults || (ShortCut == default(TShortCut)))
                {
                    ShortCut = SrcAction.ShortCut;
                }

                if (!CheckDefaults || (Visible == TrueValue))
                {
                    Visible = SrcAction.Visible;
                }

                if (!CheckDefaults || (HelpContext == default(THelpContext)))
                {
                    HelpContext = SrcAction.HelpContext;
                }
            }
        }

        /// <summary>
        /// Copies the item color to its control: clNone makes the control transparent, clDefault
        /// makes it take its parent's color, and any other value copies Color. Without a control it
        /// does nothing.
        /// </summary>
        protected internal override void ColorChanged()
        {
            if (FControl != null)
            {
                TColor col = FColor;
                switch (col)
                {
                    default: 
                        FControl.Color = Color;
                        break;
                    case TColor.clNone: 
                        FControl.Transparent = true;
                        break;
                    case TColor.clDefault: 
                        FControl.ParentColor = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Factory that SetAction uses to create the link. An override can return another link
        /// kind.
        /// </summary>
        protected internal virtual TActionClientLink.ActionLinkKind GetActionLinkClass()
        {
            TActionClientLink.ActionLinkKind Result = TActionClientLink.ActionLinkKind.Instance;
            return Result;
        }

        /// <summary>
        /// Display name order: the item's own caption, then the bound action's caption, then the
        /// base name.
        /// </summary>
        protected internal override string GetDisplayName()
        {
            string Result = base.GetDisplayName();
            string CaptionText = Caption;
            if ((CaptionText != null ? CaptionText.Length : 0) > 0)
            {
                Result = Caption;
            }
            else if (Action is TCustomAction)
            {
                TCustomAction SrcAction = (TCustomAction)Action;
                string ActionCaption = SrcAction.Caption;
                if ((ActionCaption != null ? ActionCaption.Length : 0) > 0)
                {
                    Result = SrcAction.Caption;
                }
            }

            return Result;
        }

        /// <summary>
        /// Null when the item is not in a TActionClients collection.
        /// </summary>
        internal TActionClient GetParentItem()
        {
            TActionClient Result;
            if (ActionClients != null)
            {
                Result = ActionClients.ParentItem;
            }
            else
            {
                Result = null;
            }

            return Result;
        }

        /// <summary>
        /// After the base stores the value, a parent that is a TActionClientItem is narrowed to
        /// match when this item's set compares lower than the parent's. The parent's field is
        /// written directly, so its own setter does not run for that write.
        /// </summary>
        protected internal override void SetChangesAllowed([In] TChangesAllowedSet Value)
        {
            base.SetChangesAllowed(Value);
            if ((ParentItem is TActionClientItem) && (ChangesAllowed < ActionClients.ParentItem.ChangesAllowed))
            {
                ParentItem.FChangesAllowed = ChangesAllowed;
            }
        }

        /// <summary>
        /// The control belongs to the current bar, so it is freed and that bar resized before the
        /// item moves to the new collection.
        /// </summary>
        protected internal override void SetCollection(TCollection Value)
        {
            if (FControl != null)
            {
                object ControlObj = FControl;
                SysUtils.FreeAndNil(ref ControlObj);
                FControl = (ControlObj as TCustomActionControl);
                if (ActionBar != null)
                {
                    ActionBar.Resize();
                }
            }

            base.SetCollection(Value);
        }

        /// <summary>
        /// After the base moves the item, the control updates for its new position and the designer
        /// is notified about the bar.
        /// </summary>
        protected internal override void SetIndex(int Value)
        {
            base.SetIndex(Value);
            if (FControl != null)
            {
                FControl.PositionChanged();
            }

            ActnMan.NotifyDesigner(ActionBar);
        }

        /// <summary>
        /// Setter behind LastSession. It marks Unused for recomputation only when the value
        /// actually changes.
        /// </summary>
        internal void SetLastSession([In] int Value)
        {
            if (FLastSession != Value)
            {
                FLastSession = Value;
                FCheckUnused = true;
            }
        }

        /// <summary>
        /// Help context is streamed only when the link does not report it as coming from the
        /// action.
        /// </summary>
        internal bool IsHelpContextStored()
        {
            bool Result = !((ActionLink != null) && FActionLink.IsHelpContextLinked());
            return Result;
        }

        /// <summary>
        /// Also runs when the field already matches but the control disagrees, which brings the
        /// control back in line with the item.
        /// </summary>
        protected internal override void SetVisible([In] bool Value)
        {
            if ((FVisible != Value) || ((Control != null) && (Control.Visible != Value)))
            {
                FVisible = Value;
                if ((FControl != null) && (FControl.Visible != Value))
                {
                    FControl.Visible = FVisible;
                }

                if (FActionBar != null)
                {
                    if (FActionBar.Visible != Value)
                    {
                        // A bar floating in a TXToolDockForm is hidden by hiding that form rather
                        // than the bar itself.
                        if (FActionBar.Parent is TXToolDockForm)
                        {
                            FActionBar.Parent.Visible = false;
                        }
                        else
                        {
                            FActionBar.Visible = FVisible;
                        }
                    }

                    // Refresh runs only at run time, not while the bar is being designed.
                    if ((TComponentHelper.get_ComponentState(FActionBar) & TComponentState.csDesigning) == 0)
                    {
                        Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Records one use of this item and of each item above it, and stamps them with the current
        /// session number.
        /// </summary>
        public void ResetUsageData()
        {
            if (FUsageCount != -1)
            {
                // Incremented directly, unlike the UsageCount setter, so the control is not
                // repainted here.
                FUsageCount = FUsageCount + 1;
                FCheckUnused = true;
            }

            // Starts with the session count of this item's manager; for a nested item, the value
            // found below overrides it.
            FLastSession = ActionClients.ActionManager.ActionBars.SessionCount;
            TActionClient AClient = ActionClients.ParentItem;
            if (AClient != null)
            {
                TActionClientsCollection ACollection = ActionClients.ParentItem.OwningCollection;
                // Climbs from collection to parent item to that item's collection until it reaches
                // the TActionBars at the top, whose session count is used.
                while ((ACollection != null) && !(ACollection is TActionBars))
                {
                    ACollection = ACollection.FParentItem.OwningCollection;
                }

                if (ACollection != null)
                {
                    FLastSession = (ACollection as TActionBars).SessionCount;
                }

                if (AClient != null)
                {
                    // Each ancestor item gets the same treatment: its flag is set, its count goes
                    // up unless it is -1, and LastSession goes through the setter.
                    do
                    {
                        if (AClient is TActionClientItem)
                        {
                            (AClient as TActionClientItem).FCheckUnused = true;
                            if ((AClient as TActionClientItem).FUsageCount != -1)
                            {
                                (AClient as TActionClientItem).FUsageCount = (AClient as TActionClientItem).FUsageCount + 1;
                            }

                            (AClient as TActionClientItem).LastSession = FLastSession;
                        }

                        // Moves to the item that owns the current item's collection; the loop ends
                        // at the top, where that item is null.
                        AClient = AClient.OwningCollection.FParentItem;
                    }
                    while (AClient != null);
                }
            }
        }

        public string Caption
        {
            get
            {
                return GetCaption();
            }

            set
            {
                SetCaption(value);
            }
        }

        /// <summary>
        /// Streaming hooks that call IsCaptionStored and IsHelpContextStored.
        /// </summary>
        public bool stored_Caption()
        {
            bool Result = IsCaptionStored();
            return Result;
        }

        public bool stored_HelpContext()
        {
            bool Result = IsHelpContextStored();
            return Result;
        }

        /// <summary>
        /// Valid means the list has images and ImageIndex lies from 0 to Count - 1.
        /// </summary>
        private static bool IsImageIndexValid([In] TActionClientItem Self, TCustomActionList ActionList)
        {
            bool Result = ((ActionList != null) && (ActionList.Images != null)) && ((Self.ImageIndex > -1) && (Self.ImageIndex < ActionList.Images.Count));
            return Result;
        }

        private static bool IsShownInControl(TActionClientItem Item)
        {
            bool Result = Item.Visible && (Item.Control != null) && Item.Control.Visible;
            return Result;
        }

        /// <summary>
        /// Runs the unit's class constructor first, so unit-level state is initialized before this
        /// type is used.
        /// </summary>
        static TActionClientItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
    }

    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionClientLink : TActionLink
    {
        /// <summary>
        /// Item this link serves, set by AssignClient. Every setter below writes through it.
        /// </summary>
        protected internal TActionClientItem FClient;

        /// <summary>
        /// The direct cast throws InvalidCastException for any client that is not a
        /// TActionClientItem.
        /// </summary>
        protected internal override void AssignClient(object AClient)
        {
            FClient = (TActionClientItem)AClient;
        }

        /// <summary>
        /// Linked when the base agrees and both captions match exactly. With AutoHotKeys on, the
        /// item's caption with its hotkey marker removed may match instead, so "&amp;Open" still
        /// links to "Open".
        /// </summary>
        protected internal override bool IsCaptionLinked()
        {
            bool Result = base.IsCaptionLinked() && (Elrevia.Delphi.Units.System.StrCompare(FClient.Caption, (FAction as TCustomAction).Caption) == 0);
            if (!Result && (FClient.Collection as TActionClients).AutoHotKeys)
            {
                Result = (Elrevia.Delphi.Units.System.StrCompare(Menus.StripHotkey(FClient.Caption), (FAction as TCustomAction).Caption) == 0);
            }

            return Result;
        }

        /// <summary>
        /// Enabled lives on the control, so without a control it is never linked; the same goes for
        /// the hint below.
        /// </summary>
        protected internal override bool IsEnabledLinked()
        {
            bool Result = base.IsEnabledLinked() && (FClient.FControl != null) && (FClient.FControl.Enabled == (FAction as TCustomAction).Enabled);
            return Result;
        }

        protected internal override bool IsHelpContextLinked()
        {
            bool Result = base.IsHelpContextLinked() && (FClient.HelpContext == (FAction as TCustomAction).HelpContext);
            return Result;
        }

        protected internal override bool IsHintLinked()
        {
            bool Result = base.IsHintLinked() && (FClient.FControl != null) && (Elrevia.Delphi.Units.System.StrCompare(FClient.FControl.Hint, (FAction as TCustomAction).Hint) == 0);
            return Result;
        }

        protected internal override bool IsImageIndexLinked()
        {
            bool Result = base.IsImageIndexLinked() && (FClient.ImageIndex == (FAction as TCustomAction).ImageIndex);
            return Result;
        }

        /// <summary>
        /// Linked only with a control and when either both handlers are null or the control's
        /// OnClick equals the action's OnExecute. Any other handler on the control breaks the link.
        /// </summary>
        protected internal override bool IsOnExecuteLinked()
        {
            bool Result = base.IsOnExecuteLinked() && (FClient.FControl != null) && !(((FClient.FControl.get_OnClick() != null) || (FAction.OnExecute != null)) && ((FClient.FControl.get_OnClick() == null) || !Classes.DelegatesEqual(FClient.FControl.get_OnClick(), FAction.OnExecute)));
            return Result;
        }

        protected internal override bool IsShortCutLinked()
        {
            bool Result = base.IsShortCutLinked() && (FClient.ShortCut == (FAction as TCustomAction).ShortCut);
            return Result;
        }

        protected internal override bool IsVisibleLinked()
        {
            bool Result = base.IsVisibleLinked() && (FClient.Visible == (FAction as TCustomAction).Visible);
            return Result;
        }

        /// <summary>
        /// Appends the shortcut text in parentheses to a non-empty hint when the action's DoHint
        /// allows it, the application shows shortcuts in hints and the action has a shortcut. It
        /// always returns true.
        /// </summary>
        protected internal virtual bool DoShowHint(ref string HintStr)
        {
            bool Result = true;
            if (((FAction as TCustomAction) != null) && ((FAction as TCustomAction).DoHint(ref HintStr) && Forms.Application.HintShortCuts) && (((FAction as TCustomAction).ShortCut != default(TShortCut)) && (Elrevia.Delphi.Units.System.StrCompare(HintStr, "") != 0)))
            {
                HintStr = SysUtils.Format("%s (%s)", new object[]{HintStr, Menus.ShortCutToText((FAction as TCustomAction).ShortCut)});
            }

            return Result;
        }

        /// <summary>
        /// Like the setters below, passes the new value to the item or its control only while that
        /// property is linked, so local changes survive action updates.
        /// </summary>
        protected internal override void SetCaption([In] string Value)
        {
            if (IsCaptionLinked())
            {
                FClient.Caption = Value;
            }
        }

        /// <summary>
        /// After the base handles the value, the control is repainted so a linked checked state
        /// becomes visible.
        /// </summary>
        protected internal override void SetChecked(bool Value)
        {
            base.SetChecked(Value);
            if ((IsCheckedLinked() && (FClient.Control != null)))
            {
                FClient.Control.Invalidate();
            }
        }

        protected internal override void SetEnabled(bool Value)
        {
            if (IsEnabledLinked())
            {
                FClient.FControl.Enabled = Value;
            }
        }

        protected internal override void SetHelpContext(THelpContext Value)
        {
            if (IsHelpContextLinked())
            {
                FClient.HelpContext = Value;
            }
        }

        protected internal override void SetHint([In] string Value)
        {
            if (IsHintLinked())
            {
                FClient.FControl.Hint = Value;
            }
        }

        protected internal override void SetImageIndex(int Value)
        {
            if (IsImageIndexLinked())
            {
                FClient.ImageIndex = Value;
            }
        }

        protected internal override void SetOnExecute(TNotifyEvent Value)
        {
            if (IsOnExecuteLinked())
            {
                FClient.FControl.set_OnClick(Value);
            }
        }

        protected internal override void SetShortCut(TShortCut Value)
        {
            if (IsShortCutLinked())
            {
                FClient.ShortCut = Value;
            }
        }

        protected internal override void SetVisible(bool Value)
        {
            if (IsVisibleLinked())
            {
                FClient.Visible = Value;
            }
        }

        public TActionClientLink(object AClient) : 
                base(AClient)
        {
        }

        static TActionClientLink()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
    }

    /// <summary>
    /// Class-reference alias for TActionClientLink; GetOriginalType returns the link-kind type that
    /// GetActionLinkClass returns values of.
    /// </summary>
    [TClassRef(typeof(TActionClientLink))]
    public class TActionClientLinkClass : TAliasTypeBase
    {
        public TActionClientLinkClass() : 
                base()
        {
        }

        public Type GetOriginalType()
        {
            return typeof(TActionClientLink.ActionLinkKind);
        }
    }

    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TXToolDockForm : TToolDockForm
    {
        /// <summary>
        /// Gives the main form the first chance to handle the key; the form's own handling runs
        /// only when Result is still 0.
        /// </summary>
        [MessageMethod(45062)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            if (Forms.Application.MainForm != null)
            {
                TForm MainForm = Forms.Application.MainForm;
                // The message is boxed into an object for Dispatch and read back afterwards, so
                // any Result the main form sets is seen below.
                object Msg = Message;
                MainForm.Dispatch(ref Msg);
                Message = (Msg as TWMKey);
            }
            if (Message.Result == 0)
            {
                base.CMDialogChar(ref Message);
            }
        }

        public TXToolDockForm(Component AOwner) : 
                base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TXToolDockForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(CreateNewMode))] CreateNewMode Mode) : 
                base(AOwner, Dummy, Mode)
        {
        }

        static TXToolDockForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
    }
}
