// Stand-in for the runtime library's Graphics unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A colour: 0x00BBGGRR for a fixed colour. A value with the high byte set (negative) names a
    /// system colour whose index is the low byte; the engine writes those as 0xFF0000nn
    /// (for example clWindow, -16777211, which the report themes use).
    /// </summary>
    public enum TColor : int
    {
        clBlack = 0x000000,
        clBlue = 0xFF0000,
        clWhite = 0xFFFFFF,
        clNone = 0x1FFFFFFF,
        clDefault = 0x20000000,
        clWindow = unchecked((int)0xFF000005),
    }

    public enum TFontStyle : byte
    {
        fsBold, fsItalic, fsUnderline, fsStrikeOut
    }

    /// <summary>Set of TFontStyle: bit (1 &lt;&lt; element).</summary>
    [TSetElementType(typeof(TFontStyle)), Flags]
    public enum TFontStyles : byte
    {
        fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8
    }

    public enum TFontCharset : byte
    {
        DEFAULT_CHARSET = 1
    }

    public enum TFontPitch : byte
    {
        fpDefault, fpVariable, fpFixed
    }

    public enum TBrushStyle : byte
    {
        bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross
    }

    public enum TBitmapHandleType : byte
    {
        bmDIB, bmDDB
    }

    /// <summary>Base of the graphic objects (font, pen, brush): a change notifies OnChange.</summary>
    public class TGraphicsObject : MarshalByRefObject, IDisposable
    {
        public TNotifyEvent OnChange;

        protected internal virtual void Changed()
        {
            if (OnChange != null)
                OnChange(this);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A font description: a plain property bag that cell formats copy and compare.</summary>
    public class TFont : TGraphicsObject
    {
        private string FName = "Arial";
        private int FHeight = -11;
        private TColor FColor = (TColor)unchecked((int)0xFF000008);
        private TFontStyles FStyle;
        private TFontCharset FCharset = TFontCharset.DEFAULT_CHARSET;
        private TFontPitch FPitch;
        private int FPixelsPerInch = 96;

        public TFont()
        {
        }

        public string Name
        {
            get { return FName; }
            set { if (FName != value) { FName = value; Changed(); } }
        }

        /// <summary>Point size; Height is the same size in pixels, negative (character height).</summary>
        public int Size
        {
            get { return -(int)Math.Round(FHeight * 72.0 / FPixelsPerInch, MidpointRounding.AwayFromZero); }
            set { Height = -(int)Math.Round(value * FPixelsPerInch / 72.0, MidpointRounding.AwayFromZero); }
        }

        public int Height
        {
            get { return FHeight; }
            set { if (FHeight != value) { FHeight = value; Changed(); } }
        }

        public TColor Color
        {
            get { return FColor; }
            set { if (FColor != value) { FColor = value; Changed(); } }
        }

        public TFontStyles Style
        {
            get { return FStyle; }
            set { if (FStyle != value) { FStyle = value; Changed(); } }
        }

        public TFontCharset Charset
        {
            get { return FCharset; }
            set { if (FCharset != value) { FCharset = value; Changed(); } }
        }

        public TFontPitch Pitch
        {
            get { return FPitch; }
            set { if (FPitch != value) { FPitch = value; Changed(); } }
        }

        public int PixelsPerInch
        {
            get { return FPixelsPerInch; }
            set { FPixelsPerInch = value; }
        }

        /// <summary>No font object is ever made; the handle is 0.</summary>
        public uint Handle
        {
            get { return 0; }
            set { }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            TFont Font = Source as TFont;
            if (Font != null)
            {
                FName = Font.FName;
                FHeight = Font.FHeight;
                FColor = Font.FColor;
                FStyle = Font.FStyle;
                FCharset = Font.FCharset;
                FPitch = Font.FPitch;
                FPixelsPerInch = Font.FPixelsPerInch;
                Changed();
            }
        }
    }

    public class TPen : TGraphicsObject
    {
        public TColor Color = TColor.clBlack;
        public int Width = 1;

        public override void Assign(MarshalByRefObject Source)
        {
            TPen Pen = Source as TPen;
            if (Pen != null)
            {
                Color = Pen.Color;
                Width = Pen.Width;
                Changed();
            }
        }
    }

    public class TBrush : TGraphicsObject
    {
        public TColor Color = TColor.clWhite;
        public TBrushStyle Style;
        public TBitmap Bitmap;

        public uint Handle
        {
            get { return 0; }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            TBrush Brush = Source as TBrush;
            if (Brush != null)
            {
                Color = Brush.Color;
                Style = Brush.Style;
                Bitmap = Brush.Bitmap;
                Changed();
            }
        }
    }

    /// <summary>
    /// A drawing surface that draws nothing (no window ever opens). It keeps the pen position and
    /// measures text from the font size so layout code gets stable numbers.
    /// </summary>
    public class TCanvas : MarshalByRefObject, IDisposable
    {
        private TFont FFont = new TFont();
        private TPoint FPenPos;

        public TCanvas()
        {
        }

        public uint Handle;
        public TPen Pen = new TPen();
        public TBrush Brush = new TBrush();

        public TFont Font
        {
            get { return FFont; }
            set { FFont.Assign(value); }
        }

        public TRect ClipRect
        {
            get { return new TRect(); }
        }

        public void MoveTo(int X, int Y)
        {
            FPenPos = new TPoint(X, Y);
        }

        public void LineTo(int X, int Y)
        {
            FPenPos = new TPoint(X, Y);
        }

        public void FillRect(TRect Rect)
        {
        }

        public void Rectangle(int X1, int Y1, int X2, int Y2)
        {
        }

        public void Rectangle(TRect Rect)
        {
        }

        /// <summary>Nothing is drawn, so every pixel reads as the brush colour.</summary>
        public TColor get_Pixels(int X, int Y)
        {
            return Brush.Color;
        }

        public void set_Pixels(int X, int Y, TColor Value)
        {
        }

        public void TextOut(int X, int Y, string Text)
        {
        }

        public void Draw(int X, int Y, TGraphic Graphic)
        {
        }

        public void StretchDraw(TRect Rect, TGraphic Graphic)
        {
        }

        public void CopyRect(TRect Dest, TCanvas Canvas, TRect Source)
        {
        }

        /// <summary>Width of the text: half the character height a character.</summary>
        public int TextWidth(string Text)
        {
            int CharWidth = Math.Max(1, (Math.Abs(FFont.Height) + 1) / 2);
            return (Text == null ? 0 : Text.Length) * CharWidth;
        }

        public int TextHeight(string Text)
        {
            return Math.Abs(FFont.Height);
        }

        public void Lock()
        {
        }

        public void Unlock()
        {
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>Base of pictures (bitmaps, icons).</summary>
    public class TGraphic : MarshalByRefObject, IDisposable
    {
        public virtual int Width { get; set; }
        public virtual int Height { get; set; }
        public bool Transparent;

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }

    public class TBitmap : TGraphic
    {
        private TCanvas FCanvas;

        public TBitmap()
        {
        }

        public TCanvas Canvas
        {
            get { return FCanvas ?? (FCanvas = new TCanvas()); }
        }

        public uint Handle;
        public TBitmapHandleType HandleType;
        public TColor TransparentColor;
    }

    public class TIcon : TGraphic
    {
        public uint Handle;
        public uint Palette;

        public uint ReleaseHandle()
        {
            uint Result = Handle;
            Handle = 0;
            return Result;
        }
    }

    public class TPicture : MarshalByRefObject, IDisposable
    {
        private TIcon FIcon;
        private TBitmap FBitmap;

        /// <summary>The picture as a bitmap (made empty on first use).</summary>
        public TBitmap Bitmap
        {
            get { return FBitmap ?? (FBitmap = new TBitmap()); }
            set { FBitmap = value; }
        }

        /// <summary>The picture held: the bitmap or the icon, or null when empty.</summary>
        public TGraphic Graphic
        {
            get { return (TGraphic)FBitmap ?? FIcon; }
        }

        public TIcon Icon
        {
            get { return FIcon ?? (FIcon = new TIcon()); }
            set { Icon.Handle = value == null ? 0 : value.Handle; }
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Graphics /* UNIT */
    {
        static Graphics()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public const TColor clBlack = TColor.clBlack;
        public const TColor clBlue = TColor.clBlue;
        public const TColor clWhite = TColor.clWhite;
        public const TColor clNone = TColor.clNone;
        public const TColor clDefault = TColor.clDefault;
        // System colours: high byte set, the low byte is the system colour index.
        public const TColor clWindow = TColor.clWindow;
        public const TColor clBtnFace = (TColor)unchecked((int)0xFF00000F);
        public const TColor clBtnShadow = (TColor)unchecked((int)0xFF000010);
        public const TColor clBtnHighlight = (TColor)unchecked((int)0xFF000014);

        private const int White = 0xFFFFFF, Black = 0x000000, Silver = 0xC0C0C0, Grey = 0x808080, Navy = 0x800000;

        // Plain RGB values (0x00BBGGRR) of the system colour indexes 0..30: windows white, text
        // and frames black, faces silver, shadows grey, captions and highlights navy.
        private static readonly int[] SystemColors = new int[]
        {
            Silver, Grey, Navy, Grey, Silver, White, Black, Black,
            Black, White, Silver, Silver, Grey, Navy, White, Silver,
            Grey, Grey, Black, Silver, White, Black, Silver, Black,
            White, Black, Navy, Navy, Grey, Navy, Silver
        };

        /// <summary>
        /// The RGB value of a colour: a fixed colour is itself, a system colour (high bit set) is
        /// looked up by its index in the low byte.
        /// </summary>
        public static int ColorToRGB(TColor Color)
        {
            int Value = (int)Color;
            if (Value < 0)
            {
                int Index = Value & 0xFF;
                return Index < SystemColors.Length ? SystemColors[Index] : 0;
            }
            return Value;
        }

        /// <summary>An 8x8 checker bitmap of the two colours (a property bag here).</summary>
        public static TBitmap AllocPatternBitmap(TColor BkColor, TColor FgColor)
        {
            TBitmap Result = new TBitmap();
            Result.Width = 8;
            Result.Height = 8;
            Result.Canvas.Brush.Color = BkColor;
            Result.Canvas.Pen.Color = FgColor;
            return Result;
        }
    }
}
