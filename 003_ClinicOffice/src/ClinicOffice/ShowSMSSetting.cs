using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The SMS account's settings (ConfigSettings): username, password, the mobile number sent from, the country
    /// code and the landline; OK writes them to their options.
    /// </summary>
    public class ShowSMSSetting : XtraForm
    {
        /// <summary>
        /// Each row pairs an option name with its label; the row order is the order of the edits on
        /// the form.
        /// </summary>
        static readonly string[,] Fields = { { ConfigSettings.SMSAccountUsername, "Username" }, { ConfigSettings.SMSAccountPassword, "Password" },
            { ConfigSettings.SMSMobile, "Mobile number" }, { ConfigSettings.SMSCountry, "Country code" }, { ConfigSettings.SMSLandline, "Landline" } };
        readonly TextEdit[] m_edits = new TextEdit[Fields.GetLength(0)];

        public ShowSMSSetting()
        {
            Text = "SMS Service";
            // A 40 pixel margin for the buttons plus 30 per field: five fields give a height of
            // 190.
            ClientSize = new Size(360, 40 + 30 * m_edits.Length);
            for (int i = 0; i < m_edits.Length; i++)
            {
                Controls.Add(new LabelControl { Text = Fields[i, 1], Location = new Point(12, 15 + 30 * i), AutoSize = true });
                m_edits[i] = new TextEdit { Location = new Point(120, 12 + 30 * i), Width = 225, Text = GlobalData.Config.GetString(Fields[i, 0]) };
                // Only the password edit is masked; the match is on the option name, not on the
                // row position.
                if (Fields[i, 0] == ConfigSettings.SMSAccountPassword) m_edits[i].UseSystemPasswordChar = true;
                Controls.Add(m_edits[i]);
            }
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, ClientSize.Height - 32) };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(270, ClientSize.Height - 32) };
            ok.Click += (s, e) =>
            {
                // Runs before the dialog closes as OK, and writes every field, trimmed, even
                // unchanged ones. Cancel writes nothing.
                for (int i = 0; i < m_edits.Length; i++)
                    GlobalData.Config.SetString(Fields[i, 0], m_edits[i].Text.Trim());
            };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
