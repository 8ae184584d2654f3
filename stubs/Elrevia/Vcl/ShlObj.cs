// Stand-in for the runtime library's ShlObj unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
    /// <summary>Only started by its callers; they use none of its members.</summary>
    public sealed class ShlObj
    {
        static ShlObj()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
