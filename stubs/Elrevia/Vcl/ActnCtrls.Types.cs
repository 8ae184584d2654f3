// Stand-in for the types of the runtime library's ActnCtrls unit that the in-repo part lacks; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>A dockable tool bar of action items (the in-repo TActionToolBar publishes its properties).</summary>
    [TUnitName("Elrevia.Vcl.ActnCtrls")]
    public class TCustomActionToolBar : TCustomActionDockBar
    {
        public TCustomActionToolBar(Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>The scroll button of a tool bar that is too short for its items.</summary>
    [TUnitName("Elrevia.Vcl.ActnCtrls")]
    public class TCustomToolScrollBtn : TCustomUtilityButton
    {
        public TCustomToolScrollBtn(Component AOwner) : base(AOwner)
        {
        }
    }

    [TUnitName("Elrevia.Vcl.ActnCtrls")]
    public class TCustomDropDownButton : TCustomButtonControl
    {
        public TCustomDropDownButton(Component AOwner) : base(AOwner)
        {
        }
    }

    [TUnitName("Elrevia.Vcl.ActnCtrls")]
    public class TCustomComboControl : TCustomActionControl
    {
        public TCustomComboControl(Component AOwner) : base(AOwner)
        {
        }
    }

    [TUnitName("Elrevia.Vcl.ActnCtrls")]
    public class TCustomActionCombo : TCustomComboControl
    {
        public TCustomActionCombo(Component AOwner) : base(AOwner)
        {
        }
    }
}
