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
    }
}
