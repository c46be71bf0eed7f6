using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>Asks for a password, masked; OK gives the text typed, Cancel the password as it was.</summary>
    public class frmInputTextPassword : Form
    {
        private readonly TextBox edPassword = new TextBox { UseSystemPasswordChar = true, Location = new Point(12, 12), Width = 260 };

        public frmInputTextPassword(string Password)
        {
            Text = "Password";
            ClientSize = new Size(284, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            edPassword.Text = Password;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 45) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 45) };
            Controls.AddRange(new Control[] { edPassword, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public static string GetPassword(string Password)
        {
            using (frmInputTextPassword frm = new frmInputTextPassword(Password))
                return frm.ShowDialog() == DialogResult.OK ? frm.edPassword.Text : Password;
        }
    }
}
