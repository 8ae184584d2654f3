// Stand-in for the runtime library's RTLConsts unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Resource strings of the RTLConsts unit. Each value is the key "Elrevia.Vcl.RTLConsts:" plus the
    /// member's name; LoadResString(typeof(RTLConsts), key) gives the text.
    /// </summary>
    public sealed class RTLConsts
    {
        static RTLConsts()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
