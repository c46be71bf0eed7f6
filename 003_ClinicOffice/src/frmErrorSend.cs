/*
 * Collects a description of an error, plus the sender's name, clinic and e-mail, which start out
 * filled from the user settings. The constructor copies the three settings into the prev_ fields.
 * OK writes any changed values back to the settings and saves them, unless Anonymous is ticked,
 * and then moves the snapshot forward. Closing the form always writes the snapshot back into the
 * settings. After the dialog returns, the caller reads the entered text through the four read-only
 * properties.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class frmErrorSend : XtraForm
    {
        string prev_username;
        string prev_clinic;
        string prev_email;

        public frmErrorSend()
        {
            InitializeComponent();
            // An empty stored name starts the dialog with Anonymous ticked.
            if (ClinicOffice.Properties.Settings.Default.Username.Length == 0)
                cbAnonymous.Checked = true;
            else
                cbAnonymous.Checked = false;
            prev_username = ClinicOffice.Properties.Settings.Default.Username;
            prev_clinic = ClinicOffice.Properties.Settings.Default.ClinicName;
            prev_email = ClinicOffice.Properties.Settings.Default.Email;
            edUsername.EditValue = prev_username;
            edClinic.EditValue = prev_clinic;
            edEmail.EditValue = prev_email;
        }

        public string Username { get { return edUsername.Text; } }
        public string Clinic { get { return edClinic.Text; } }
        public string Email { get { return edEmail.Text; } }
        public string Notes { get { return memoDesc.Text; } }

        /// <summary>
        /// Puts the last saved settings back in memory on every close. Saved values are already on
        /// disk and a Cancel never persists edits.
        /// </summary>
        private void frmErrorSend_FormClosed(object sender, FormClosedEventArgs e)
        {
            ClinicOffice.Properties.Settings.Default.Username = prev_username;
            ClinicOffice.Properties.Settings.Default.ClinicName = prev_clinic;
            ClinicOffice.Properties.Settings.Default.Email = prev_email;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // With Anonymous ticked nothing is written, so the "anonymous" text in the name box
            // never reaches the settings.
            if (!cbAnonymous.Checked)
            {
                // Settings are written and saved only when at least one of the three fields
                // differs from the snapshot. The snapshot is then updated, so the FormClosed
                // handler puts back the new values instead of the old ones.
                if ((prev_username != edUsername.Text) || (prev_clinic != edClinic.Text) || (prev_email != edEmail.Text))
                {
                    ClinicOffice.Properties.Settings.Default.Username = edUsername.Text;
                    ClinicOffice.Properties.Settings.Default.ClinicName = edClinic.Text;
                    ClinicOffice.Properties.Settings.Default.Email = edEmail.Text;
                    ClinicOffice.Properties.Settings.Default.Save();
                    prev_username = edUsername.Text;
                    prev_clinic = edClinic.Text;
                    prev_email = edEmail.Text;
                }
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            Close();
        }

        private void cbAnonymous_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking puts back the snapshot name, not whatever was typed before the box was
            // ticked.
            if (cbAnonymous.Checked)
                edUsername.EditValue = "anonymous";
            else
                edUsername.EditValue = prev_username;

        }
    }
}
