// Stand-in for the runtime library's StdCtrls unit, which can't be had; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TCheckBoxState : byte
    {
        cbUnchecked, cbChecked, cbGrayed
    }

    public enum TListBoxStyle : byte
    {
        lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable, lbVirtual, lbVirtualOwnerDraw
    }

    public enum TOwnerDrawStateItem : byte
    {
        odSelected, odGrayed, odDisabled, odChecked, odFocused, odDefault, odHotLight, odInactive, odNoAccel, odNoFocusRect, odReserved1, odReserved2, odComboBoxEdit
    }

    [TSetElementType(typeof(TOwnerDrawStateItem)), Flags]
    public enum TOwnerDrawState : ushort
    {
        odSelected = 1
    }

    public enum TScrollStyle : byte
    {
        ssNone, ssHorizontal, ssVertical, ssBoth
    }

    public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);
    public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);
    public delegate void TLBGetDataEvent(TWinControl Control, int Index, ref string Data);
    public delegate void TLBGetDataObjectEvent(TWinControl Control, int Index, ref object DataObject);
    public delegate int TLBFindDataEvent(TWinControl Control, string FindString);

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TLabel : TGraphicControl
    {
        public TLabel()
        {
        }

        public TLabel(Component AOwner) : base(AOwner)
        {
        }

        public bool WordWrap { get; set; }
        public TAlignment Alignment { get; set; }
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TEdit : TWinControl
    {
        public TEdit()
        {
        }

        public TEdit(Component AOwner) : base(AOwner)
        {
        }

        public int MaxLength { get; set; }

        public char PasswordChar { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Does nothing here; the library's TEdit.SelectAll selects all of the edit's text.
        /// </summary>
        public void SelectAll()
        {
        }
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TMemo : TWinControl
    {
        public TMemo()
        {
        }

        public TMemo(Component AOwner) : base(AOwner)
        {
        }

        public bool ReadOnly { get; set; }

        public TScrollStyle ScrollBars { get; set; }
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TButton : TWinControl
    {
        public TButton()
        {
        }

        public TButton(Component AOwner) : base(AOwner)
        {
        }

        public TModalResult ModalResult { get; set; }

        public bool Default { get; set; }

        public bool Cancel { get; set; }

        /// <summary>A click sets the modal result of the form the button sits on.</summary>
        public override void Click()
        {
            TCustomForm Form = Units.Forms.GetParentForm(this, true);
            if (Form != null)
                Form.ModalResult = (int)ModalResult;
            base.Click();
        }
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TCheckBox : TWinControl
    {
        public TCheckBox()
        {
        }

        public TCheckBox(Component AOwner) : base(AOwner)
        {
            FWidth = 97;
            FHeight = 17;
        }

        /// <summary>
        /// A plain stored flag here: setting it changes no State and fires no Click, unlike the
        /// library's check box, whose Checked setter goes through State and calls Click.
        /// </summary>
        public bool Checked { get; set; }
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TComboBox : TWinControl
    {
        private TStrings FItems = new TStringList();

        public TComboBox()
        {
        }

        public TComboBox(Component AOwner) : base(AOwner)
        {
        }

        public TStrings Items
        {
            get { return FItems; }
            set { FItems.Assign(value); }
        }

        public int ItemIndex { get; set; } = -1;

        public void AddItem(string Item, object AObject)
        {
            FItems.AddObject(Item, AObject);
        }
    }

    /// <summary>A list box: its Items and per-item data are kept in a string list.</summary>
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TCustomListBox : TWinControl
    {
        private TStrings FItems = new TStringList();
        private TCanvas FCanvas;

        public TCustomListBox()
        {
        }

        public TCustomListBox(Component AOwner) : base(AOwner)
        {
        }

        public TStrings Items
        {
            get { return FItems; }
            set { FItems.Assign(value); }
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public int ItemIndex { get; set; } = -1;

        /// <summary>Number of selected items: the item at ItemIndex, if any.</summary>
        public int SelCount
        {
            // Here this is 1 when ItemIndex is in range and 0 otherwise; in the library, a
            // single-selection list box gets LB_ERR (-1) from LB_GETSELCOUNT.
            get { return ItemIndex >= 0 && ItemIndex < Count ? 1 : 0; }
        }

        public TCanvas Canvas
        {
            get { return FCanvas ?? (FCanvas = new TControlCanvas()); }
        }

        public void AddItem(string Item, object AObject)
        {
            FItems.AddObject(Item, AObject);
        }

        public int ItemHeight { get; set; } = 13;

        /// <summary>
        /// Worked from Pos.Y and ItemHeight alone, as if the list were scrolled to its top and all
        /// items had equal height: Y 30 with height 13 gives index 2. The library's ItemAtPos tests
        /// each item's rectangle, starting at TopIndex.
        /// </summary>
        public int ItemAtPos(TPoint Pos, bool Existing)
        {
            int Index = ItemHeight > 0 ? Pos.Y / ItemHeight : -1;
            if (Index >= 0 && Index < Count)
                return Index;
            return Existing ? -1 : Count;
        }

        public TRect ItemRect(int Index)
        {
            return new TRect(0, Index * ItemHeight, ClientWidth, (Index + 1) * ItemHeight);
        }

        public TListBoxStyle Style { get; set; }
        public bool AutoComplete { get; set; } = true;
        public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSingle;
        public int Columns { get; set; }
        public bool IntegralHeight { get; set; }
        public bool Sorted { get; set; }
        public int TabWidth { get; set; }

        protected internal virtual object GetItemData(int Index)
        {
            return FItems.get_Objects(Index);
        }

        protected internal virtual void SetItemData(int Index, object AData)
        {
            FItems.set_Objects(Index, AData);
        }

        protected internal virtual object InternalGetItemData(int Index)
        {
            return GetItemData(Index);
        }

        protected internal virtual void InternalSetItemData(int Index, object AData)
        {
            SetItemData(Index, AData);
        }

        protected internal virtual void DeleteString(int Index)
        {
            FItems.Delete(Index);
        }

        protected internal virtual void ResetContent()
        {
            FItems.Clear();
        }

        protected internal virtual void LoadRecreateItems(TStrings RecreateItems)
        {
            FItems.Assign(RecreateItems);
        }

        protected internal virtual void SaveRecreateItems(TStrings RecreateItems)
        {
            RecreateItems.Assign(FItems);
        }

        protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            if (OnDrawItem != null)
                OnDrawItem(this, Index, Rect, State);
        }

        /// <summary>
        /// An empty handler here, so DrawItem and OnDrawItem never run from a draw message; the
        /// library's CNDrawItem calls DrawItem for the item.
        /// </summary>
        [MessageMethod(0xBC2B)]
        public virtual void CNDrawItem(ref TWMDrawItem Message)
        {
        }

        [MessageMethod(Units.Messages.WM_DESTROY)]
        public virtual void WMDestroy(ref TWMNoParams Message)
        {
        }

        public TDrawItemEvent OnDrawItem { get; set; }
        public TMeasureItemEvent OnMeasureItem { get; set; }
        public TLBGetDataEvent OnData { get; set; }
        public TLBFindDataEvent OnDataFind { get; set; }
        public TLBGetDataObjectEvent OnDataObject { get; set; }
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public class TListBox : TCustomListBox
    {
        public TListBox()
        {
        }

        public TListBox(Component AOwner) : base(AOwner)
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class StdCtrls /* UNIT */
    {
        static StdCtrls()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
