using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObvaNex
{
    /// <summary>Shows an error's text in full, to read or copy.</summary>
    public class ErrorInfoForm : XtraForm
    {
        public ErrorInfoForm(string Title, string Text)
        {
            this.Text = Title;
            this.ClientSize = new Size(420, 200);
            this.StartPosition = FormStartPosition.CenterParent;
            var memo = new MemoEdit { Dock = DockStyle.Fill, ReadOnly = true, Text = Text };
            var btOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The memo is added before the button, so the button docks first and keeps its strip
            // at the bottom, and the memo fills the rest.
            this.Controls.Add(memo);
            this.Controls.Add(btOK);
            this.AcceptButton = btOK;
        }
    }
}
