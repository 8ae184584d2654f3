// Stand-in for the runtime library's ListActns unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
    /// <summary>Only started by the units that use it (typeof in their static constructors).</summary>
    public sealed class ListActns /* UNIT */
    {
        static ListActns()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
