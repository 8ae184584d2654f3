/*
 * Represents one entry of an action-bar collection that links a client item to a bar control,
 * pushing the item's settings out to that bar or to its child item controls. AutoSize and
 * GlyphLayout are kept in fields, and their setters act only when the value really changes, so
 * assigning the current value causes no notification or re-layout. The Color, visibility and
 * Refresh overrides forward the item's state to the attached bar. Refresh asks the bar to realign
 * only while bit 0 of the bar's component state is clear. The static constructor makes sure the
 * ActnMan unit's class constructor runs first.
 */
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    #pragma warning disable CS1591

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public partial class TActionBarItem : Elrevia.Vcl.TActionClient
    {
        /// <summary>
        /// Set to true by the constructor. It is read by AutoSize and written only through
        /// SetAutoSize, which tells the bar about real changes.
        /// </summary>
        internal bool FAutoSize;
        /// <summary>
        /// Layout last pushed to the child item controls. It keeps the enum's default until
        /// SetGlyphLayout assigns a different value.
        /// </summary>
        internal TButtonLayout FGlyphLayout;

        /// <summary>
        /// Returns the owning collection as TActionBars. It returns null when the item belongs to
        /// another kind of collection or to none. The ActionBars property reads through this
        /// method.
        /// </summary>
        internal TActionBars GetActionBars()
        {
            TActionBars Result;
            if ((object)base.Collection as TActionBars != null)
            {
                Result = ((object)base.Collection as TActionBars);
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// The comparison comes first, so assigning the current value never calls
        /// AutoSizingChanged. The bar is notified only when the FActionBar field is non-null.
        /// </summary>
        internal void SetAutoSize([System.Runtime.InteropServices.In] bool Value)
        {
            if (this.FAutoSize != Value)
            {
                this.FAutoSize = Value;
                if (this.FActionBar != null)
                {
                    this.FActionBar.AutoSizingChanged();
                }
            }
        }
        /// <summary>
        /// With a bar attached, alignment is switched off while each child control gets the new
        /// layout, so the bar does not realign once per child. Children whose Control is null are
        /// skipped. Without a bar, the same loop runs with no alignment handling.
        /// </summary>
        internal void SetGlyphLayout([System.Runtime.InteropServices.In] TButtonLayout Value)
        {
            if (this.FGlyphLayout != Value)
            {
                this.FGlyphLayout = Value;
                if (this.ActionBar != null)
                {
                    this.ActionBar.DisableAlign();
                    try
                    {
                        for (int i = 0; i < this.Items.Count; i++)
                        {
                            if (this.Items[i].Control != null)
                            {
                                this.Items[i].Control.GlyphLayout = Value;
                            }
                        }
                    }
                    finally
                    {
                        // This runs even if a child assignment throws, which keeps EnableAlign
                        // paired with the DisableAlign above. Resize then applies the new layout
                        // in a single pass.
                        this.ActionBar.EnableAlign();
                        this.ActionBar.Resize();
                    }
                }
                else
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        if (this.Items[i].Control != null)
                        {
                            this.Items[i].Control.GlyphLayout = Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When Color equals 536870912, the bar is switched to ParentColor instead of receiving the
        /// value. Any other color is copied straight to the bar. Nothing happens while no bar is
        /// attached.
        /// </summary>
        protected internal override void ColorChanged()
        {
            if (this.FActionBar != null)
            {
                if ((int)this.Color == 536870912)
                {
                    this.FActionBar.ParentColor = true;
                }
                else
                {
                    this.FActionBar.Color = this.Color;
                }
            }
        }
        /// <summary>
        /// The name is built as "ActionBar -&gt;" plus the bar's Name; for example, a bar named
        /// Bar1 gives "ActionBar -&gt;Bar1". With no bar, the inherited display name is used.
        /// </summary>
        protected internal override string GetDisplayName()
        {
            string Result;
            if (this.ActionBar != null)
            {
                Result = "ActionBar ->" + this.ActionBar.Name;
            }
            else
            {
                Result = base.GetDisplayName();
            }
            return Result;
        }

        /// <summary>
        /// The base call runs first, so the Visible property read below already holds the new value
        /// when it is copied to the bar.
        /// </summary>
        protected internal override void SetVisible([System.Runtime.InteropServices.In] bool Value)
        {
            base.SetVisible(Value);
            if (this.FActionBar != null)
            {
                this.FActionBar.Visible = Visible;
            }
        }
        protected internal TActionBars ActionBars
        {
            get
            {
                TActionBars Result = GetActionBars();
                return Result;
            }
        }
        public TActionBarItem(TCollection Collection) : base(Collection)
        {
            this.FAutoSize = true;
        }

        /// <summary>
        /// Realignment is requested only when a bar exists and bit 0 of its component state is 0.
        /// In every other case the call does nothing.
        /// </summary>
        public override void Refresh()
        {
            if (this.ActionBar != null && ((int)TComponentHelper.get_ComponentState(this.ActionBar) & 1) == 0)
            {
                this.ActionBar.RequestAlign();
            }
        }

        /// <summary>
        /// Makes the inherited ActionBar visible to the designer. Both accessors pass straight
        /// through to the base member.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TCustomActionBar ActionBar
        {
            get
            {
                TCustomActionBar Result = base.ActionBar;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.ActionBar = value;
            }
        }
        /// <summary>
        /// The setter goes through SetAutoSize, so only a real change reaches the bar.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short)(-1))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool AutoSize
        {
            get
            {
                bool Result = this.FAutoSize;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                this.SetAutoSize(value);
            }
        }
        /// <summary>
        /// The setter goes through SetGlyphLayout, which updates every child control that has a
        /// Control.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TButtonLayout GlyphLayout
        {
            get
            {
                TButtonLayout Result = this.FGlyphLayout;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                this.SetGlyphLayout(value);
            }
        }
        /// <summary>
        /// Forces the ActnMan unit's class constructor to run before this type is used.
        /// </summary>
        static TActionBarItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
    }
}
