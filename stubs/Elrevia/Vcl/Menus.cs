// Stand-in for the runtime library's Menus unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>A menu entry: caption, action and sub-items.</summary>
    [TUnitName("Elrevia.Vcl.Menus")]
    public class TMenuItem : Component, IComponentHost, IPersistentObject
    {
        internal List<TMenuItem> FItems = new List<TMenuItem>();

        public TMenuItem(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public string Caption { get; set; } = "";

        public TBasicAction Action { get; set; }

        public int Count
        {
            get { return FItems.Count; }
        }

        public TMenuItem get_Items(int Index)
        {
            return FItems[Index];
        }

        void IComponentHost.SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
        void IComponentHost.Loaded() { TComponentHelper.Loaded(this); }
        void IComponentHost.Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
        void IComponentHost.PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void IComponentHost.ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentHost.WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void IComponentHost.SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
        void IComponentHost.Updating() { TComponentHelper.Updating(this); }
        void IComponentHost.Updated() { TComponentHelper.Updated(this); }
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentHost.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentHost.ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void IPersistentObject.DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
        MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }
    }

    /// <summary>A context menu; it never pops up.</summary>
    [TUnitName("Elrevia.Vcl.Menus")]
    public class TPopupMenu : Component, IComponentHost, IPersistentObject
    {
        public TPopupMenu(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        void IComponentHost.SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
        void IComponentHost.Loaded() { TComponentHelper.Loaded(this); }
        void IComponentHost.Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
        void IComponentHost.PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void IComponentHost.ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentHost.WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void IComponentHost.SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
        void IComponentHost.Updating() { TComponentHelper.Updating(this); }
        void IComponentHost.Updated() { TComponentHelper.Updated(this); }
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentHost.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentHost.ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void IPersistentObject.DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
        MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }
    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>Menu captions and shortcuts: '&amp;' marks the hot key of a caption, '&amp;&amp;' is a plain '&amp;'.</summary>
    public sealed class Menus /* UNIT */
    {
        static Menus()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>The characters a caption may take as its hot key.</summary>
        public static string ValidMenuHotkeys = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>The caption without its hot-key marks.</summary>
        public static string StripHotkey(string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return Text ?? "";
            StringBuilder Result = new StringBuilder(Text.Length);
            for (int I = 0; I < Text.Length; I++)
            {
                if (Text[I] == '&' && I + 1 < Text.Length)
                    I++;
                else if (Text[I] == '&')
                    continue;
                Result.Append(Text[I]);
            }
            return Result.ToString();
        }

        /// <summary>The hot key of a caption (the character after a single '&amp;'), or "" when it has none.</summary>
        public static string GetHotkey(string Text)
        {
            if (Text != null)
            {
                for (int I = 0; I < Text.Length - 1; I++)
                {
                    if (Text[I] == '&')
                    {
                        if (Text[I + 1] != '&')
                            return Text.Substring(I + 1, 1);
                        I++;
                    }
                }
            }
            return "";
        }

        /// <summary>Text of a shortcut: modifiers (0x2000 Shift, 0x4000 Ctrl, 0x8000 Alt) and the key in the low byte.</summary>
        public static string ShortCutToText(TShortCut ShortCut)
        {
            int Value = (int)ShortCut;
            int Key = Value & 0xFF;
            if (Key == 0)
                return "";
            string Name;
            // Only digits, letters and F1 to F24 (0x70..0x87, so 0x70 gives F1) get a name here.
            // Every other key comes out as '#' and its decimal code, so Delete (0x2E) gives "#46",
            // where the runtime library writes names such as Esc, Enter or Del.
            if ((Key >= '0' && Key <= '9') || (Key >= 'A' && Key <= 'Z'))
                Name = ((char)Key).ToString();
            else if (Key >= 0x70 && Key <= 0x87)
                Name = "F" + (Key - 0x6F);
            else
                Name = "#" + Key;
            string Result = "";
            if ((Value & 0x2000) != 0)
                Result += "Shift+";
            if ((Value & 0x4000) != 0)
                Result += "Ctrl+";
            if ((Value & 0x8000) != 0)
                Result += "Alt+";
            return Result + Name;
        }
    }
}
