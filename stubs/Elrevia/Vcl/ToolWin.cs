// Stand-in for the runtime library's ToolWin unit, which can't be had; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TEdgeStyle : byte
    {
        esNone, esRaised, esLowered
    }

    public enum TEdgeBorder : byte
    {
        ebLeft, ebTop, ebRight, ebBottom
    }

    [TSetElementType(typeof(TEdgeBorder)), Flags]
    public enum TEdgeBorders : byte
    {
        ebNone = 0, ebLeft = 1, ebTop = 2, ebRight = 4, ebBottom = 8
    }

    /// <summary>A control with edges that can float in a tool window.</summary>
    [TUnitName("Elrevia.Vcl.ToolWin")]
    public class TToolWindow : TCustomControl
    {
        public TToolWindow()
        {
        }

        public TToolWindow(Component AOwner) : base(AOwner)
        {
        }

        public TEdgeBorders EdgeBorders { get; set; }

        public TEdgeStyle EdgeInner { get; set; } = TEdgeStyle.esRaised;

        public TEdgeStyle EdgeOuter { get; set; } = TEdgeStyle.esLowered;
    }

    /// <summary>The form a floating tool window sits on.</summary>
    [TUnitName("Elrevia.Vcl.ToolWin")]
    public class TToolDockForm : TCustomForm
    {
        public TToolDockForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TToolDockForm(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(CreateNewMode))] CreateNewMode Mode) : base(AOwner, Dummy)
        {
        }
    }

    /// <summary>What is dragged when a tool window is docked.</summary>
    public class TToolDockObject : TDragDockObject
    {
        public TToolDockObject(TControl AControl) : base(AControl)
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class ToolWin /* UNIT */
    {
        static ToolWin()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
