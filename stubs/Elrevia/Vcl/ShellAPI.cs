// Stand-in for the runtime library's ShellAPI unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
    /// <summary>The shell32 calls callers use.</summary>
    public sealed class ShellAPI
    {
        static ShellAPI()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto, EntryPoint = "ShellExecute")]
        public static extern uint ShellExecute([HWND] uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd);

        [DllImport("shell32.dll", CharSet = CharSet.Auto, EntryPoint = "ExtractIconEx")]
        private static extern uint ExtractIconExW32(string FileName, int IconIndex, [Out] uint[] phiconLarge, [Out] uint[] phiconSmall, uint nIcons);

        /// <summary>No icon off Windows (0 icons extracted).</summary>
        public static uint ExtractIconEx(string FileName, int IconIndex, uint[] phiconLarge, uint[] phiconSmall, uint nIcons)
        {
            // On any platform other than Win32NT this returns 0 without calling shell32; the
            // library's ExtractIconEx always calls the shell32 function.
            return global::System.Environment.OSVersion.Platform == global::System.PlatformID.Win32NT ? ExtractIconExW32(FileName, IconIndex, phiconLarge, phiconSmall, nIcons) : 0;
        }
    }
}
