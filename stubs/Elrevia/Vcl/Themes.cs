// Stand-in for the runtime library's Themes unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TThemedButton
    {
        tbCheckBoxUncheckedNormal, tbCheckBoxUncheckedDisabled, tbCheckBoxCheckedNormal, tbCheckBoxCheckedDisabled, tbCheckBoxMixedNormal, tbCheckBoxMixedDisabled
    }

    /// <summary>What a themed drawing call draws.</summary>
    public struct TThemedElementDetails
    {
        public TThemedButton Button;
    }

    /// <summary>Visual themes: there is no screen, so themes are never enabled and nothing is drawn.</summary>
    public class TThemeServices : MarshalByRefObject
    {
        public bool ThemesEnabled
        {
            get { return false; }
        }

        public TThemedElementDetails GetElementDetails(TThemedButton Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Button = Detail;
            return Result;
        }

        public void DrawElement(uint DC, TThemedElementDetails Details, TRect R)
        {
        }

        public bool DrawParentBackground(uint Window, uint Target, IntPtr Details, bool OnlyIfTransparent, TRect Bounds)
        {
            return false;
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Themes /* UNIT */
    {
        static Themes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private static readonly TThemeServices FThemeServices = new TThemeServices();

        public static TThemeServices ThemeServices()
        {
            return FThemeServices;
        }
    }
}
