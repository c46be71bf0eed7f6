using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObvaNex
{
    /// <summary>
    /// The text message account: the user name and password kept (encrypted) in the configuration row,
    /// as frmSendSMS reads them.
    /// </summary>
    public class XtraPreferenceForm : XtraForm
    {
        private readonly TextEdit edUid = new TextEdit { Location = new Point(120, 12), Width = 200 };
        private readonly TextEdit edPW = new TextEdit { Location = new Point(120, 40), Width = 200 };

        public XtraPreferenceForm()
        {
            this.Text = "Text Message Account";
            this.ClientSize = new Size(340, 110);
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Masks the password as it is typed.
            edPW.Properties.UseSystemPasswordChar = true;
            var btOK = new SimpleButton { Text = "OK", Location = new Point(164, 74), Size = new Size(75, 24) };
            var btCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(245, 74), Size = new Size(75, 24) };
            btOK.Click += btOK_Click;
            this.Controls.AddRange(new Control[] {
                new LabelControl { Text = "User name:", Location = new Point(12, 15) }, edUid,
                new LabelControl { Text = "Password:", Location = new Point(12, 43) }, edPW, btOK, btCancel });
            this.AcceptButton = btOK;
            this.CancelButton = btCancel;
            // Reads the first configuration row only. Only the user name is filled in here.
            edUid.Text = CO_DB.SQL.Decrypt(COLib.CDBMisc.ExecSqlReadOut("SELECT sms_uid FROM configuration LIMIT 1"));
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Updates every configuration row; only when that changes none is a row inserted. Both
            // values are stored encrypted, the user name trimmed and the password as typed.
            if (COLib.CDBMisc.ExecNonQuery("UPDATE configuration SET sms_uid = :uid, sms_pw = :pw", "uid", CO_DB.SQL.Encrypt(edUid.Text.Trim()), "pw", CO_DB.SQL.Encrypt(edPW.Text)) == 0)
                COLib.CDBMisc.ExecNonQuery("INSERT INTO configuration (sms_uid, sms_pw) VALUES (:uid, :pw)", "uid", CO_DB.SQL.Encrypt(edUid.Text.Trim()), "pw", CO_DB.SQL.Encrypt(edPW.Text));
            this.DialogResult = DialogResult.OK;
        }
    }
}
