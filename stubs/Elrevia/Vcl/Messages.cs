// Stand-in for the runtime library's Messages unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A window message. Callers box it, read it back with <c>as TMessage</c> and change fields of
    /// a message reached through another one (<c>OriginalMessage.LParam = 0</c>), so it is a class.
    /// </summary>
    public class TMessage
    {
        private int FMsg, FWParam, FLParam, FResult;

        /// <summary>
        /// The message this one is a typed view of (null for a message of its own). A view reads
        /// and writes the fields of that message, so a handler's Result reaches the sender.
        /// </summary>
        internal readonly TMessage FOriginal;

        public TMessage()
        {
        }

        public TMessage(uint Msg, int WParam, int LParam)
        {
            FMsg = (int)Msg;
            FWParam = WParam;
            FLParam = LParam;
        }

        public TMessage(int Msg, int WParam, int LParam)
            : this((uint)Msg, WParam, LParam)
        {
        }

        protected TMessage(TMessage Source)
        {
            FOriginal = Source == null ? null : (Source.FOriginal ?? Source);
        }

        public int Msg
        {
            get { return FOriginal != null ? FOriginal.Msg : FMsg; }
            set { if (FOriginal != null) FOriginal.Msg = value; else FMsg = value; }
        }

        public int WParam
        {
            get { return FOriginal != null ? FOriginal.WParam : FWParam; }
            set { if (FOriginal != null) FOriginal.WParam = value; else FWParam = value; }
        }

        public int LParam
        {
            get { return FOriginal != null ? FOriginal.LParam : FLParam; }
            set { if (FOriginal != null) FOriginal.LParam = value; else FLParam = value; }
        }

        public int Result
        {
            get { return FOriginal != null ? FOriginal.Result : FResult; }
            set { if (FOriginal != null) FOriginal.Result = value; else FResult = value; }
        }

        /// <summary>The plain message behind a typed one (itself for a plain one).</summary>
        public TMessage OriginalMessage
        {
            get { return FOriginal ?? this; }
        }
    }

    public class TWMNoParams : TMessage
    {
        public TWMNoParams() { }
        public TWMNoParams(TMessage Source) : base(Source) { }

        // Handlers cast their typed message to this view to set Result.
        public static explicit operator TWMNoParams(TCMHintInfo Message) { return new TWMNoParams(Message); }
        public static explicit operator TWMNoParams(TWMMouse Message) { return new TWMNoParams(Message); }
    }

    public class TWMKey : TMessage
    {
        public TWMKey() { }
        public TWMKey(TMessage Source) : base(Source) { }

        /// <summary>Low word of WParam: the virtual key or character code.</summary>
        public ushort CharCode
        {
            get { return (ushort)(WParam & 0xFFFF); }
            set { WParam = (int)(((uint)WParam & 0xFFFF0000u) | value); }
        }
    }

    public class TWMMouse : TMessage
    {
    }

    public class TWMPosition : TMessage
    {
        public TWMPosition() { }
        public TWMPosition(TMessage Source) : base(Source) { }

        public static explicit operator TWMPosition(TWMContextMenu Message) { return new TWMPosition(Message); }

        /// <summary>Low and high word of LParam.</summary>
        public short XPos { get { return (short)(LParam & 0xFFFF); } }
        public short YPos { get { return (short)((LParam >> 16) & 0xFFFF); } }
    }

    public class TWMContextMenu : TMessage
    {
        /// <summary>Low and high word of LParam.</summary>
        public short XPos { get { return (short)(LParam & 0xFFFF); } }
        public short YPos { get { return (short)((LParam >> 16) & 0xFFFF); } }
    }

    public class TWMSetText : TMessage
    {
    }

    public class TWMWinIniChange : TMessage
    {
    }

    public class TWMDrawItem : TMessage
    {
        public tagDRAWITEMSTRUCT DrawItemStruct;
    }

    public class TWMEraseBkgnd : TMessage
    {
    }

    public class TWMMouseActivate : TMessage
    {
    }

    public class TWMPaint : TMessage
    {
        /// <summary>The device context (WParam).</summary>
        public uint DC { get { return (uint)WParam; } }
    }

    public class TWMPrint : TMessage
    {
        /// <summary>The device context (WParam).</summary>
        public uint DC { get { return (uint)WParam; } }
    }

    public class TWMSysCommand : TMessage
    {
        /// <summary>The command (WParam).</summary>
        public int CmdType { get { return WParam; } }
        /// <summary>For a keyboard menu command, the character of the key (low word of LParam).</summary>
        public ushort Key { get { return (ushort)(LParam & 0xFFFF); } }
    }

    /// <summary>Message sent by an action-bar item control; Sender is that control.</summary>
    public class TCMItemMsg : TMessage
    {
        public object Sender;
    }

    public class TCMHintInfo : TMessage
    {
        public THintInfo HintInfo;
    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>Window-message and control-message numbers.</summary>
    public sealed class Messages /* UNIT */
    {
        static Messages()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public const int WM_DESTROY = 0x0002;
        public const int WM_MOVE = 0x0003;
        public const int WM_ACTIVATE = 0x0006;
        public const int WM_PAINT = 0x000F;
        public const int WM_CLOSE = 0x0010;
        public const int WM_QUIT = 0x0012;
        public const int WM_SETTINGCHANGE = 0x001A;
        public const int WM_MOUSEACTIVATE = 0x0021;
        public const int WM_KEYF1 = 0x004D;
        public const int WM_CONTEXTMENU = 0x007B;
        public const int WM_NCHITTEST = 0x0084;
        public const int WM_NCPAINT = 0x0085;
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        public const int WM_NCRBUTTONDOWN = 0x00A4;
        public const int WM_NCMBUTTONDOWN = 0x00A7;
        public const int WM_KEYFIRST = 0x0100;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_CHAR = 0x0102;
        public const int WM_DEADCHAR = 0x0103;
        public const int WM_SYSKEYDOWN = 0x0104;
        public const int WM_SYSKEYUP = 0x0105;
        public const int WM_SYSCHAR = 0x0106;
        public const int WM_SYSDEADCHAR = 0x0107;
        public const int WM_KEYLAST = 0x0108;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
        public const int WM_RBUTTONDBLCLK = 0x0206;
        public const int WM_MBUTTONDOWN = 0x0207;
        public const int WM_MBUTTONUP = 0x0208;
        public const int WM_MBUTTONDBLCLK = 0x0209;
        public const int WM_MOUSEWHEEL = 0x020A;
        public const int WM_MDIDESTROY = 0x0221;
        public const int WM_MDIACTIVATE = 0x0222;
        public const int WM_MDIRESTORE = 0x0223;
        public const int WM_MDIGETACTIVE = 0x0229;
        public const int WM_PRINT = 0x0317;
        public const int WM_PRINTCLIENT = 0x0318;

        // Control messages: CM_BASE (0xB000) plus an offset. The values are those the in-repo
        // handlers are tagged with (for example [MessageMethod(45068)] on CMEnabledChanged).
        public const int CM_BASE = 0xB000;
        public const int CM_DIALOGCHAR = CM_BASE + 0x06;
        public const int CM_VISIBLECHANGED = CM_BASE + 0x0B;
        public const int CM_ENABLEDCHANGED = CM_BASE + 0x0C;
        public const int CM_FONTCHANGED = CM_BASE + 0x0E;
        public const int CM_TEXTCHANGED = CM_BASE + 0x12;
        public const int CM_MOUSEENTER = CM_BASE + 0x13;
        public const int CM_MOUSELEAVE = CM_BASE + 0x14;
        public const int CM_WININICHANGE = CM_BASE + 0x25;
    }
}
