// Stand-in for the runtime library's SysConst unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Resource strings of the SysConst unit. Each value is the key "Elrevia.Vcl.SysConst:" plus the
    /// member's name; LoadResString(typeof(SysConst), key) gives the text.
    /// </summary>
    public sealed class SysConst
    {
        static SysConst()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        [TResourceKeyString]
        public const string SAbstractError = "Elrevia.Vcl.SysConst:SAbstractError";
    }
}
