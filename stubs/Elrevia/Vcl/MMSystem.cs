// Stand-in for the runtime library's MMSystem unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>The winmm sound call callers use.</summary>
    public sealed class MMSystem
    {
        public const uint SND_ASYNC = 0x0001;
        public const uint SND_NODEFAULT = 0x0002;
        public const uint SND_NOSTOP = 0x0010;

        static MMSystem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        [DllImport("winmm.dll", CharSet = CharSet.Auto, EntryPoint = "sndPlaySound")]
        public static extern LongBool sndPlaySound(string lpszSoundName, uint uFlags);

        [DllImport("winmm.dll", CharSet = CharSet.Auto, EntryPoint = "sndPlaySound")]
        public static extern LongBool sndPlaySound(IntPtr lpszSoundName, uint uFlags);
    }
}
