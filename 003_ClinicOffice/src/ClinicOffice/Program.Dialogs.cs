using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    // The program's message boxes as the person editors call them.
    static partial class Program
    {
        public static DialogResult ShowMessageBox(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            // This overload uses the DevExpress box; the others use the standard one.
            return XtraMessageBox.Show(Text, Caption, Buttons, Icon);
        }

        public static DialogResult ShowMessageBox(IWin32Window Owner, string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon,
            MessageBoxDefaultButton DefaultButton, Form Parent)
        {
            // Owner wins; Parent is used only when Owner is null.
            return MessageBox.Show(Owner ?? Parent, Text, Caption, Buttons, Icon, DefaultButton);
        }

        public static DialogResult ShowConfirmationDialog(IWin32Window Owner, string Text, string Caption, MessageBoxButtons Buttons)
        {
            // Always shows the question icon.
            return MessageBox.Show(Owner, Text, Caption, Buttons, MessageBoxIcon.Question);
        }
    }
}
