using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PSCommon
{
    /// <summary>The program's message boxes, as the e-mail outbox calls them.</summary>
    public static class MessageBoxExX
    {
        public static void ShowError(string Text)
        {
            XtraMessageBox.Show(Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(System.Exception Ex)
        {
            ShowError(Ex.Message);
        }

        public static DialogResult ShowQuestion(string Text, string Caption)
        {
            return XtraMessageBox.Show(Text, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>An information box; Warning shows it with the warning icon.</summary>
        public static void ShowInformation(string Text, string Caption, bool Warning)
        {
            XtraMessageBox.Show(Text, Caption, MessageBoxButtons.OK, Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
