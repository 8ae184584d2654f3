// Stand-in for the runtime library's Consts unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Resource strings of the Consts unit. Each value is the key "Elrevia.Vcl.Consts:" plus the
    /// member's name; LoadResString(typeof(Consts), key) gives the text.
    /// </summary>
    public sealed class Consts
    {
        static Consts()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        [TResourceKeyString]
        public const string SErrorLoadingFile = "Elrevia.Vcl.Consts:SErrorLoadingFile";

        [TResourceKeyString]
        public const string SRestoreDefaultSchedule = "Elrevia.Vcl.Consts:SRestoreDefaultSchedule";

        [TResourceKeyString]
        public const string SUnableToSaveSettings = "Elrevia.Vcl.Consts:SUnableToSaveSettings";
    }
}
