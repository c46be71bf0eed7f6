using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>A small window that says what is being done while a piece of work runs.</summary>
    public class frmWaitingForListLoad : Form
    {
        public frmWaitingForListLoad(string Caption, string Text)
        {
            this.Text = Caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 60);
            Controls.Add(new Label { Text = Text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        /// <summary>Shows the window while Work runs, with the wait cursor.</summary>
        public static void DoWait(string Caption, string Text, Action Work)
        {
            using (var frm = new frmWaitingForListLoad(Caption, Text))
            {
                frm.Show();
                frm.Refresh();
                Cursor.Current = Cursors.WaitCursor;
                try { Work(); }
                finally { Cursor.Current = Cursors.Default; frm.Close(); }
            }
        }
    }
}
