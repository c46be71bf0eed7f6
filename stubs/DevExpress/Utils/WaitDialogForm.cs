// Stand-in for DevExpress.Utils.WaitDialogForm (DevExpress WinForms suite, not served here): a small window
// with a caption and a line of text, shown while it lives and closed when disposed.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class WaitDialogForm : Form
    {
        public WaitDialogForm(string Caption, string Title)
        {
            Text = Title;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 50);
            Controls.Add(new Label { Text = Caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Show();
            Refresh();
        }
    }
}
