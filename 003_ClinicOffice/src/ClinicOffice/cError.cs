using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>The editors' questions, warnings and error messages.</summary>
    public static class cError
    {
        /// <summary>
        /// Without a caption, the product name is the title.
        /// </summary>
        public static DialogResult ShowQuestion(string Text) { return ShowQuestion(Text, cGlobals.PROP_APP_PRODUCT_NAME); }
        public static DialogResult ShowQuestion(string Text, string Caption) { return XtraMessageBox.Show(Text, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question); }
        public static DialogResult ShowQuestion(string Text, MessageBoxButtons Buttons) { return XtraMessageBox.Show(Text, cGlobals.PROP_APP_PRODUCT_NAME, Buttons, MessageBoxIcon.Question); }
        public static DialogResult ShowQuestion(string Text, MessageBoxButtons Buttons, MessageBoxDefaultButton DefaultButton)
        {
            // The only overload here that also sets which button has the focus.
            return XtraMessageBox.Show(null, Text, cGlobals.PROP_APP_PRODUCT_NAME, Buttons, MessageBoxIcon.Question, DefaultButton);
        }
        public static void ShowWarning(string Text, string Caption) { XtraMessageBox.Show(Text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        /// <summary>A warning with a caption, its text and, below it, more detail.</summary>
        public static void DisplayExclamationDialog(string Caption, string Text, IWin32Window Owner = null, string Detail = null)
        {
            // A given Detail follows Text after one blank line.
            XtraMessageBox.Show(string.IsNullOrEmpty(Detail) ? Text : Text + "\r\n\r\n" + Detail, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Errors always carry the caption cErrors.CO_ERROR_DIALOG_CAPTION.
        /// </summary>
        public static void ProcessError(string Text) { XtraMessageBox.Show(Text, cErrors.CO_ERROR_DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error); }
    }
}

namespace ClinicOffice
{
    /// <summary>The application's database session.</summary>
    public class cAppDB
    {
        /// <summary>The logged-on session: reports errors to the user.</summary>
        public class Login
        {
            /// <summary>
            /// Only the message is shown; the stack and any inner exceptions are not.
            /// </summary>
            public void ErrorMessage(System.Exception exception) { cError.ProcessError(exception.Message); }
        }
    }
}
