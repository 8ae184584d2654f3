// Stand-in for the runtime library's CommCtrl unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    public sealed class CommCtrl /* UNIT */
    {
        static CommCtrl()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>No image list handle exists (handles are 0): nothing is drawn, the result is false.</summary>
        public static bool ImageList_DrawEx(uint himl, int i, uint hdcDst, int x, int y, int dx, int dy, uint rgbBk, uint rgbFg, uint fStyle)
        {
            return false;
        }
    }
}
