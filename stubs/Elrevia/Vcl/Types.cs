// Stand-in for the runtime library's Types unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TPoint
    {
        public int X;
        public int Y;

        public TPoint(int X, int Y)
        {
            this.X = X;
            this.Y = Y;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public TRect(int Left, int Top, int Right, int Bottom)
        {
            this.Left = Left;
            this.Top = Top;
            this.Right = Right;
            this.Bottom = Bottom;
        }

        public TPoint TopLeft
        {
            get { return new TPoint(Left, Top); }
            set { Left = value.X; Top = value.Y; }
        }

        public TPoint BottomRight
        {
            get { return new TPoint(Right, Bottom); }
            set { Right = value.X; Bottom = value.Y; }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TSize
    {
        public int cx;
        public int cy;
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Types
    {
        public static readonly TRect EmptyRect = new TRect(0, 0, 0, 0);

        static Types()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public static TPoint Point(int AX, int AY)
        {
            return new TPoint(AX, AY);
        }

        public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom)
        {
            return new TRect(ALeft, ATop, ARight, ABottom);
        }

        public static bool OffsetRect(ref TRect Rect, int DX, int DY)
        {
            Rect.Left += DX;
            Rect.Right += DX;
            Rect.Top += DY;
            Rect.Bottom += DY;
            return true;
        }

        public static bool PointsEqual(TPoint P1, TPoint P2)
        {
            return P1.X == P2.X && P1.Y == P2.Y;
        }

        /// <summary>Left and top edges belong to the rectangle, right and bottom do not.</summary>
        public static bool PtInRect(TRect Rect, TPoint P)
        {
            return P.X >= Rect.Left && P.X < Rect.Right && P.Y >= Rect.Top && P.Y < Rect.Bottom;
        }
    }
}
