using System.Windows.Forms;

namespace ClinicOffice
{
    public enum eMsgBoxButtons { MsgBox_OK, MsgBox_OKCancel, MsgBox_YesNo, MsgBox_YesNoCancel }

    public enum eMBoxIcon { MBox_None, MBox_Information, MBox_Question, MBox_Warning, MBox_Error }

    /// <summary>A message box that answers with the program's response values.</summary>
    public static class cSuperMessageBox
    {
        public enum eMBoxResponse { MBOX_RESP_NONE, MBOX_RESP_OK, MBOX_RESP_CANCEL, MBOX_RESP_YES, MBOX_RESP_NO }

        public static eMBoxResponse ExecBox(string Text, string Caption, eMsgBoxButtons Buttons, eMBoxIcon Icon)
        {
            // The array is indexed by the enum's value, so its order must match eMsgBoxButtons; a
            // value outside 0 to 3 throws IndexOutOfRangeException.
            var buttons = new[] { MessageBoxButtons.OK, MessageBoxButtons.OKCancel, MessageBoxButtons.YesNo, MessageBoxButtons.YesNoCancel }[(int)Buttons];
            // Same rule as for the buttons: this order must match eMBoxIcon.
            var icon = new[] { MessageBoxIcon.None, MessageBoxIcon.Information, MessageBoxIcon.Question, MessageBoxIcon.Warning, MessageBoxIcon.Error }[(int)Icon];
            switch (MessageBox.Show(Text, Caption, buttons, icon))
            {
                case DialogResult.OK: return eMBoxResponse.MBOX_RESP_OK;
                case DialogResult.Cancel: return eMBoxResponse.MBOX_RESP_CANCEL;
                case DialogResult.Yes: return eMBoxResponse.MBOX_RESP_YES;
                case DialogResult.No: return eMBoxResponse.MBOX_RESP_NO;
                // Results with no response of their own answer MBOX_RESP_NONE.
                default: return eMBoxResponse.MBOX_RESP_NONE;
            }
        }
    }
}
