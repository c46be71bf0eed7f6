using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObvaNex
{
    /// <summary>An e-mail instead of a text: to, subject and text, sent from the clinic's address.</summary>
    public class frmSendEmail : XtraForm
    {
        private readonly TextEdit edTo = new TextEdit { Location = new Point(80, 10), Width = 330 };
        private readonly TextEdit edSubject = new TextEdit { Location = new Point(80, 38), Width = 330 };
        private readonly MemoEdit edBody = new MemoEdit { Location = new Point(10, 66), Size = new Size(400, 200) };

        public frmSendEmail()
        {
            this.Text = "Send E-mail";
            this.ClientSize = new Size(420, 310);
            this.StartPosition = FormStartPosition.CenterParent;
            var btSend = new SimpleButton { Text = "Send", Location = new Point(254, 276), Size = new Size(75, 24) };
            var btClose = new SimpleButton { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(335, 276), Size = new Size(75, 24) };
            btSend.Click += btSend_Click;
            this.Controls.AddRange(new Control[] {
                new LabelControl { Text = "To:", Location = new Point(10, 13) }, edTo,
                new LabelControl { Text = "Subject:", Location = new Point(10, 41) }, edSubject, edBody, btSend, btClose });
            // Escape and Close both end the dialog with Cancel.
            this.CancelButton = btClose;
        }

        private void btSend_Click(object sender, EventArgs e)
        {
            // Trimmed only on the To address; subject and body go as typed. The sender is the
            // clinic's address from CO.GetClinicEmail(false).
            COLib.cEmail.SendEmailToOne(edBody.Text, COLib.CO.GetClinicEmail(false), edTo.Text.Trim(), edSubject.Text);
            // Closes the dialog with OK, reached only when the send call returns without throwing.
            this.DialogResult = DialogResult.OK;
        }
    }
}
