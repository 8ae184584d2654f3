// Stand-in for the runtime library's GraphUtil unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TScrollDirection : byte
    {
        sdLeft, sdRight, sdUp, sdDown
    }

    public enum TArrowType : byte
    {
        atSolid, atArrows, atArrow, atChevron
    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>Colour arithmetic in hue/luminance/saturation (each 0..240) and arrow drawing (nothing to draw on).</summary>
    public sealed class GraphUtil /* UNIT */
    {
        static GraphUtil()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private const int HLSMAX = 240;
        private const int RGBMAX = 255;
        private const int UNDEFINED = HLSMAX * 2 / 3;

        /// <summary>Hue, luminance and saturation of an RGB value (0x00BBGGRR).</summary>
        public static void ColorRGBToHLS(uint clrRGB, ref ushort Hue, ref ushort Luminance, ref ushort Saturation)
        {
            int R = (int)(clrRGB & 0xFF), G = (int)((clrRGB >> 8) & 0xFF), B = (int)((clrRGB >> 16) & 0xFF);
            int cMax = global::System.Math.Max(Math.Max(R, G), B);
            int cMin = global::System.Math.Min(Math.Min(R, G), B);
            int L = ((cMax + cMin) * HLSMAX + RGBMAX) / (2 * RGBMAX);
            int H, S;
            if (cMax == cMin)
            {
                S = 0;
                H = UNDEFINED;
            }
            else
            {
                if (L <= HLSMAX / 2)
                    S = ((cMax - cMin) * HLSMAX + (cMax + cMin) / 2) / (cMax + cMin);
                else
                    S = ((cMax - cMin) * HLSMAX + (2 * RGBMAX - cMax - cMin) / 2) / (2 * RGBMAX - cMax - cMin);
                int Rdelta = ((cMax - R) * (HLSMAX / 6) + (cMax - cMin) / 2) / (cMax - cMin);
                int Gdelta = ((cMax - G) * (HLSMAX / 6) + (cMax - cMin) / 2) / (cMax - cMin);
                int Bdelta = ((cMax - B) * (HLSMAX / 6) + (cMax - cMin) / 2) / (cMax - cMin);
                if (R == cMax)
                    H = Bdelta - Gdelta;
                else if (G == cMax)
                    H = HLSMAX / 3 + Rdelta - Bdelta;
                else
                    H = 2 * HLSMAX / 3 + Gdelta - Rdelta;
                if (H < 0)
                    H += HLSMAX;
                if (H > HLSMAX)
                    H -= HLSMAX;
            }
            Hue = (ushort)H;
            Luminance = (ushort)L;
            Saturation = (ushort)S;
        }

        private static int HueToRGB(int n1, int n2, int Hue)
        {
            if (Hue < 0)
                Hue += HLSMAX;
            if (Hue > HLSMAX)
                Hue -= HLSMAX;
            if (Hue < HLSMAX / 6)
                return n1 + ((n2 - n1) * Hue + HLSMAX / 12) / (HLSMAX / 6);
            if (Hue < HLSMAX / 2)
                return n2;
            if (Hue < HLSMAX * 2 / 3)
                return n1 + ((n2 - n1) * (HLSMAX * 2 / 3 - Hue) + HLSMAX / 12) / (HLSMAX / 6);
            return n1;
        }

        private static uint ColorHLSToRGB(int Hue, int Luminance, int Saturation)
        {
            int R, G, B;
            if (Saturation == 0)
            {
                R = G = B = Luminance * RGBMAX / HLSMAX;
            }
            else
            {
                int Magic2 = Luminance <= HLSMAX / 2
                    ? (Luminance * (HLSMAX + Saturation) + HLSMAX / 2) / HLSMAX
                    : Luminance + Saturation - (Luminance * Saturation + HLSMAX / 2) / HLSMAX;
                int Magic1 = 2 * Luminance - Magic2;
                R = (HueToRGB(Magic1, Magic2, Hue + HLSMAX / 3) * RGBMAX + HLSMAX / 2) / HLSMAX;
                G = (HueToRGB(Magic1, Magic2, Hue) * RGBMAX + HLSMAX / 2) / HLSMAX;
                B = (HueToRGB(Magic1, Magic2, Hue - HLSMAX / 3) * RGBMAX + HLSMAX / 2) / HLSMAX;
            }
            R = global::System.Math.Max(0, global::System.Math.Min(RGBMAX, R));
            G = global::System.Math.Max(0, global::System.Math.Min(RGBMAX, G));
            B = global::System.Math.Max(0, global::System.Math.Min(RGBMAX, B));
            return (uint)(R | (G << 8) | (B << 16));
        }

        /// <summary>
        /// The colour with its luminance changed by Luma (in 0..240 steps, or in thousandths of
        /// the luminance when Scale is set).
        /// </summary>
        public static TColor ColorAdjustLuma(TColor clrRGB, int Luma, bool Scale)
        {
            ushort H = 0, L = 0, S = 0;
            ColorRGBToHLS((uint)Graphics.ColorToRGB(clrRGB), ref H, ref L, ref S);
            int NewL = Scale ? L + L * Luma / 1000 : L + Luma;
            NewL = global::System.Math.Max(0, global::System.Math.Min(HLSMAX, NewL));
            return (TColor)ColorHLSToRGB(H, NewL, S);
        }

        public static TColor GetHighLightColor(TColor Color, int Luminance = 19)
        {
            return ColorAdjustLuma(Color, Luminance, false);
        }

        public static TColor GetShadowColor(TColor Color, int Luminance = -50)
        {
            return ColorAdjustLuma(Color, Luminance, false);
        }

        /// <summary>
        /// Draws nothing in this stub, unlike the library, which paints an arrow of the given Size
        /// at Location on ACanvas, pointing along Direction.
        /// </summary>
        public static void DrawArrow(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
        {
        }

        /// <summary>
        /// Draws nothing in this stub, unlike the library, which paints a chevron of the given Size
        /// at Location on ACanvas, pointing along Direction.
        /// </summary>
        public static void DrawChevron(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
        {
        }
    }
}
