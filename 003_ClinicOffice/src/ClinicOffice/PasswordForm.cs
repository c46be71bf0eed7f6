using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Asks for a password; it closes with OK only when the entry matches the expected password.
    /// </summary>
    public class PasswordForm : Form
    {
        private TextBox edPassword = new TextBox { PasswordChar = '*', Location = new Point(12, 36), Width = 260 };

        public PasswordForm(string Caption, string Prompt, string Password, bool CanCancel)
        {
            Text = Caption;
            ClientSize = new Size(284, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", Location = new Point(116, 66) };
            // With CanCancel false, Cancel is greyed out.
            var cancel = new Button { Text = "Cancel", Location = new Point(197, 66), DialogResult = DialogResult.Cancel, Enabled = CanCancel };
            ok.Click += (s, e) =>
            {
                // Exact, case-sensitive match; on a miss the dialog stays open for another try.
                if (edPassword.Text == Password)
                    DialogResult = DialogResult.OK;
                else
                    MessageBox.Show(this, "The password is not correct.", Caption);
            };
            Controls.Add(new Label { Text = Prompt, Location = new Point(12, 12), AutoSize = true });
            Controls.Add(edPassword);
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter runs the check through OK's Click; OK has no DialogResult of its own, so only
            // a match closes the form.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
