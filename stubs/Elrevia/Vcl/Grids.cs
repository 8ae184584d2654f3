// Stand-in for the runtime library's Grids unit, which can't be had; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>A grid of strings; cells never set read as empty.</summary>
    [TUnitName("Elrevia.Vcl.Grids")]
    public class TStringGrid : TCustomControl
    {
        public TStringGrid()
        {
        }

        public TStringGrid(Component AOwner) : base(AOwner)
        {
        }

        public int ColCount { get; set; } = 5;

        public int RowCount { get; set; } = 5;

        public string get_Cells(int ACol, int ARow)
        {
            return "";
        }

    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Grids /* UNIT */
    {
        static Grids()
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
