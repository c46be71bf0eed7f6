using System.Windows.Forms;

namespace PracticeManager
{
    public enum eTaskDialogButtons { OK, OKCancel }

    public enum eSysIcons { Information, Question, Error, Appointment }

    /// <summary>
    /// A task dialog: a title, a main instruction, the content and more detail, shown in a message box.
    /// </summary>
    public static class cTaskDialog
    {
        public static DialogResult ShowMessageBox(string Title, string MainInstruction, string Content, string ExpandedInfo = "",
            eTaskDialogButtons Buttons = eTaskDialogButtons.OK, eSysIcons MainIcon = eSysIcons.Information, eSysIcons FooterIcon = eSysIcons.Information)
        {
            string text = MainInstruction + "\n\n" + Content + (string.IsNullOrEmpty(ExpandedInfo) ? "" : "\n\n" + ExpandedInfo);
            return MessageBox.Show(text.Trim(), Title, Buttons == eTaskDialogButtons.OK ? MessageBoxButtons.OK : MessageBoxButtons.OKCancel,
                MainIcon == eSysIcons.Error ? MessageBoxIcon.Error : MainIcon == eSysIcons.Question ? MessageBoxIcon.Question : MessageBoxIcon.Information);
        }

        /// <summary>As ShowMessageBox, with the text of the dialog's check box (none when empty) under the content.</summary>
        public static DialogResult ShowCheckBoxMessageBox(string Title, string MainInstruction, string Content, string CheckBoxText,
            eTaskDialogButtons Buttons, eSysIcons MainIcon, eSysIcons FooterIcon)
        {
            return ShowMessageBox(Title, MainInstruction, Content, CheckBoxText, Buttons, MainIcon, FooterIcon);
        }
    }
}
