// Stand-in for the runtime library's Buttons unit, which can't be had; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TButtonLayout : byte
    {
        blGlyphLeft, blGlyphRight, blGlyphTop, blGlyphBottom
    }

    public enum TButtonState : byte
    {
        bsUp, bsDisabled, bsDown, bsExclusive
    }

    /// <summary>A flat button drawn on its parent.</summary>
    [TUnitName("Elrevia.Vcl.Buttons")]
    public class TSpeedButton : TGraphicControl
    {
        protected internal TButtonState FState;

        public TSpeedButton()
        {
        }

        public TSpeedButton(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// This is a settable plain value in this stub, and mouse movement never updates it. In the
        /// VCL it is read-only and follows the mouse entering and leaving the button.
        /// </summary>
        public bool MouseInControl { get; set; }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TSpeedButtonFactory : TGraphicControl.TGraphicControlFactory
        {
            public static new TSpeedButtonFactory Instance;

            public TSpeedButtonFactory()
            {
                FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle;
                FClassParent = TGraphicControl.TGraphicControlFactory.Instance;
            }

            static TSpeedButtonFactory()
            {
                Instance = new TSpeedButtonFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSpeedButton).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TSpeedButton(AOwner);
            }
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Buttons /* UNIT */
    {
        static Buttons()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
