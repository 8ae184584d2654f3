using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrCommun
{
    /// <summary>
    /// Holds the handlers that mrCommun's message dialogs attach to their buttons, link and timer.
    /// </summary>
    [TUnitNameAttribute("mrCommun")]
    public class TDetailClickForm : TForm
    {
        /// <summary>
        /// The height the detail memo takes when the details are shown.
        /// </summary>
        internal const int cHauteurDetail = 150;

        public TDetailClickForm(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The details button of a dialog shows or hides the detail memo (memoDetail) under the
        /// message, growing or shrinking the dialog by the memo's height.
        /// </summary>
        public void DetailClick(object Sender)
        {
            TButton lBouton = (TButton)Sender;
            TForm lDialogue = (TForm)TComponentHelper.get_Owner(lBouton);
            TMemo lMemo = (TMemo)lDialogue.FindComponent("memoDetail");
            if (lMemo.Height <= 8)
            {
                lDialogue.ClientHeight = lDialogue.ClientHeight + cHauteurDetail;
                lMemo.Height = cHauteurDetail - 8;
                lBouton.Caption = mrResourceString.Units.mrResourceString.rs_Details + " <<";
            }
            else
            {
                lDialogue.ClientHeight = lDialogue.ClientHeight - cHauteurDetail;
                lMemo.Height = 8;
                lBouton.Caption = mrResourceString.Units.mrResourceString.rs_Details + " >>";
            }
        }

        /// <summary>
        /// The FAQ link of a dialog opens the page mrMessageDlg was given (mrlienFAQ).
        /// </summary>
        public void LienClick(object Sender)
        {
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(0, "open", mrCommun.Units.mrCommun.mrlienFAQ, "", "", 1);
        }

        /// <summary>
        /// The dialog's OK button receives the keys pressed in the dialog; no key does anything
        /// beyond the button's own handling.
        /// </summary>
        public void MessageDlgKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
        }

        /// <summary>
        /// When the countdown of mrMessageDlg_Timer ends, the dialog closes as if OK was pressed.
        /// </summary>
        public void TimerFini(object Sender)
        {
            ((TForm)TComponentHelper.get_Owner((Component)Sender)).ModalResult = Elrevia.Vcl.Units.Controls.mrOk;
        }
    }

    /// <summary>
    /// The version data of an executable file (GetEXEVersionData).
    /// </summary>
    public struct TEXEVersionData
    {
    }
}
