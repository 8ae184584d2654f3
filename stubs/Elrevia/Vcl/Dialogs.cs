// Stand-in for the runtime library's Dialogs unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TMsgDlgType : byte
    {
        mtWarning, mtError, mtInformation, mtConfirmation, mtCustom
    }

    public enum TMsgDlgBtn : byte
    {
        mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp
    }

    /// <summary>Set of TMsgDlgBtn: bit (1 &lt;&lt; element), as callers build it.</summary>
    [TSetElementType(typeof(TMsgDlgBtn)), Flags]
    public enum TMsgDlgButtons : ushort
    {
        mbYes = 1 << TMsgDlgBtn.mbYes,
        mbNo = 1 << TMsgDlgBtn.mbNo,
        mbOK = 1 << TMsgDlgBtn.mbOK,
        mbCancel = 1 << TMsgDlgBtn.mbCancel,
        mbAbort = 1 << TMsgDlgBtn.mbAbort,
        mbRetry = 1 << TMsgDlgBtn.mbRetry,
        mbIgnore = 1 << TMsgDlgBtn.mbIgnore,
        mbAll = 1 << TMsgDlgBtn.mbAll,
        mbNoToAll = 1 << TMsgDlgBtn.mbNoToAll,
        mbYesToAll = 1 << TMsgDlgBtn.mbYesToAll,
        mbHelp = 1 << TMsgDlgBtn.mbHelp,
    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Message dialogs of a program without windows: the text goes to the log and the dialog
    /// answers with its default button (Yes when offered, else OK, else the first button).
    /// </summary>
    public sealed class Dialogs /* UNIT */
    {
        static Dialogs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private static readonly string[] ButtonNames = new string[]
        {
            "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "NoToAll", "YesToAll", "Help"
        };

        private static readonly int[] ModalResults = new int[]
        {
            Controls.mrYes, Controls.mrNo, Controls.mrOk, Controls.mrCancel, Controls.mrAbort, Controls.mrRetry,
            Controls.mrIgnore, Controls.mrAll, Controls.mrNoToAll, Controls.mrYesToAll, Controls.mrNone
        };

        private static TMsgDlgBtn DefaultButton(TMsgDlgButtons Buttons)
        {
            if ((Buttons & TMsgDlgButtons.mbYes) != 0)
                return TMsgDlgBtn.mbYes;
            if ((Buttons & TMsgDlgButtons.mbOK) != 0)
                return TMsgDlgBtn.mbOK;
            for (TMsgDlgBtn B = TMsgDlgBtn.mbYes; B <= TMsgDlgBtn.mbHelp; B++)
                if (((int)Buttons & (1 << (int)B)) != 0)
                    return B;
            return TMsgDlgBtn.mbOK;
        }

        public static void ShowMessage(string Msg)
        {
            Console.Error.WriteLine("ShowMessage: " + Msg);
        }

        /// <summary>Logs the message and returns the modal result of the default button.</summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
        {
            int Result = ModalResults[(int)DefaultButton(Buttons)];
            Console.Error.WriteLine("MessageDlg(" + DlgType + "): " + Msg + " -> " + Result);
            return Result;
        }

        /// <summary>
        /// A message form as callers expect it: an image "image", a label "Message" and one button
        /// a dialog button, named after it ("OK", "Yes", ...), the default button marked Default.
        /// </summary>
        public static TForm CreateMessageDialog(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons)
        {
            TForm Result = new TForm(Forms.Application, 0);
            Result.BorderStyle = TFormBorderStyle.bsDialog;
            Result.Caption = DlgType.ToString().Substring(2);
            TImage Image = new TImage(Result);
            Image.Name = "image";
            Image.Parent = Result;
            Image.SetBounds(8, 8, 32, 32);
            TLabel Text = new TLabel(Result);
            Text.Name = "Message";
            Text.Parent = Result;
            Text.Caption = Msg;
            Text.SetBounds(48, 8, 300, 32);
            TMsgDlgBtn Default = DefaultButton(Buttons);
            int X = 8;
            for (TMsgDlgBtn B = TMsgDlgBtn.mbYes; B <= TMsgDlgBtn.mbHelp; B++)
            {
                if (((int)Buttons & (1 << (int)B)) != 0)
                {
                    TButton Button = new TButton(Result);
                    Button.Name = ButtonNames[(int)B];
                    Button.Parent = Result;
                    Button.Caption = ButtonNames[(int)B];
                    Button.ModalResult = (TModalResult)ModalResults[(int)B];
                    Button.Default = B == Default;
                    Button.Cancel = B == TMsgDlgBtn.mbCancel;
                    Button.SetBounds(X, 48, 75, 25);
                    X += 83;
                }
            }
            Result.ClientWidth = global::System.Math.Max(X, 356);
            Result.ClientHeight = 81;
            return Result;
        }

        /// <summary>Answers OK: the value stays as given and the result is true.</summary>
        public static bool InputQuery(string ACaption, string APrompt, ref string Value)
        {
            Console.Error.WriteLine("InputQuery: " + ACaption + " / " + APrompt + " -> " + Value);
            return true;
        }
    }
}
