/*
 * Edits the email accounts returned by cEmailAccs.GetEmailAccountsForUser. The list on the left
 * holds one item per account in m_accounts order, and selecting an item copies that account's
 * fields into the editors. Any edit after loading sets m_recordChanged, which enables Save.
 * Pending changes are written to the account at m_prevIdx when Save is clicked, when the selection
 * moves or the new-account wizard starts (both after a Yes/No prompt), and when the form closes.
 * m_isLoading silences change tracking while LoadAccount fills the editors, and m_ignoreSelChange
 * silences the selection handler while the list is rebuilt.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;

namespace ClinicOffice
{
    public partial class frmEmailAccounts : XtraForm
    {
        #region Members
        
        /// <summary>
        /// True only while RefreshAccounts(long) clears and refills the list, so the selection
        /// events that raises neither load nor save accounts.
        /// </summary>
        bool m_ignoreSelChange;
        /// <summary>
        /// Marks edits not yet saved for the account at m_prevIdx. Set by ed_EditValueChanged;
        /// cleared by a load, a save, a No at the save prompt, a delete, or closing.
        /// </summary>
        bool m_recordChanged;
        bool m_isLoading; // this is TRUE while the data is being displayed
        public bool DataWasChanged { get; set; }

        DataTable m_tbl;
        /// <summary>
        /// Index in m_accounts of the account shown in the editors, or -1. Saves always go to this
        /// account, not to the current selection, because the selection handler saves before it
        /// updates this field.
        /// </summary>
        int m_prevIdx;
        int m_initialHeight;
        /// <summary>
        /// Kept in the same order as lbxAccounts.Items, so a list index is also an m_accounts
        /// index.
        /// </summary>
        cEmailAccs m_accounts;

        private System.Boolean? m_isReadOnly;
        /// <summary>
        /// Always false, so UpdateControls never disables the editors as read-only.
        /// </summary>
        private bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Construction

        // This form is always user-specific

        public frmEmailAccounts()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// ID of the selected account, or 0 when nothing is selected. The setter selects the first
        /// account with that ID; when none matches it does nothing, and the old selection stays.
        /// </summary>
        private long SelectedID
        {
            get
            {
                long ret = 0;

                int idx = lbxAccounts.SelectedIndex;

                if (idx >= 0 && idx < m_accounts.Count)
                    ret = m_accounts[idx].id;
                
                return ret;
            }
            set
            {
                for (int n = 0; n < m_accounts.Count; n++)
                    if(m_accounts[n].id == value)
                    {
                        lbxAccounts.SelectedIndex = n;
                        break;
                    }
            }
        }

        /// <summary>
        /// Display text for the account at idx: its name, or, when the name is empty, its email
        /// address cut before the last '@'. The address is kept whole if it has no '@' or starts
        /// with one. An idx out of range gives an empty string.
        /// </summary>
        private string GetAccountName(int idx)
        {
            string ret = "";

            if (idx < 0 || idx >= m_accounts.Count)
                return ret;

            ret = AppGlobal.CleanString( m_accounts[idx].name);
            if (0 == ret.Length)
            {
                ret = AppGlobal.CleanString(m_accounts[idx].email_address);
                int idx2 = ret.LastIndexOf("@");
                if (idx2 > 0)
                    ret = ret.Substring(0, idx2);
            }

            return ret;
        }

        private string SelectedName
        {
            get
            {
                string ret = "";

                int idx = lbxAccounts.SelectedIndex;

                if (idx >= 0 && idx < m_accounts.Count)
                    ret = m_accounts[idx].name;

                return ret;
            }
        }

        private eDeleteMode DeleteMode { get; set; }

        public enum eDeleteMode
        {
            Never = 0,
            Immediately = 1,
            AfterXDays = 2
        }

        /// <summary>
        /// Stored as an integer field through AppGlobal and shared by every instance, since the
        /// property is static.
        /// </summary>
        public static int EmailCheckFrequency
        {
            get
            {
                return AppGlobal.GetIntField("EmailCheckFrequency");
            }
            set
            {
                AppGlobal.SetIntField("EmailCheckFrequency", value);
            }
        }

        /// <summary>
        /// Reads always return 30, and assigning a value has no effect.
        /// </summary>
        public static int EmailTimeout
        {
            get
            {
                return 30;
            }
            set
            {
            }
        }

        /// <summary>
        /// Stored through AppGlobal as a boolean field, like EmailCheckFrequency.
        /// </summary>
        public static bool ShowEmailForm
        {
            get
            {
                return AppGlobal.GetBooleanField("ShowEmailForm");
            }
            set
            {
                AppGlobal.SetBooleanField("ShowEmailForm", value);
            }
        }


        #endregion

        #region Event Handlers

        private void frmEmailAccounts_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_recordChanged)
                DataWasChanged = true;

            // The form's settings are saved through AppGlobal.PS_SaveFormSettings every time the
            // form closes.
            AppGlobal.PS_SaveFormSettings(this);
        }

        private void frmEmailAccounts_FormClosing(object sender, FormClosingEventArgs e)
        {
            //  if the record has changed, save it now (otherwise some click events will be missed)
            if (m_recordChanged)
            {
                // Saves without a prompt, then clears the flag whatever the save returned, so a
                // failed save never blocks closing.
                btSave_Click(null, null);
                m_recordChanged = false;
            }
        }



        #endregion

        #region Private routines


        private void LoadGlobalSettings()
        {     
        }


        private void SaveGlobalSettings()
        {
        }


        /// <summary>
        /// Shows the warning strip only when the selected account's smtp_server is exactly empty,
        /// with the message as a tooltip on the icon and the title in label10. When nothing is
        /// selected, or a server is set, the strip is hidden.
        /// </summary>
        private void UpdateSMTPWarning()
        {
            string Warning = "";
            string WarningTitle = "";
            Bitmap.eImageList Image = Bitmap.eImageList.Exclamation16;

            int idx = lbxAccounts.SelectedIndex;
            if (idx >= 0 && idx < m_accounts.Count && m_accounts[idx].smtp_server == "")
            {
                WarningTitle = "No outgoing (SMTP) server";
                Warning = "This account has no outgoing mail server, so it cannot send mail.";
            }


            pnlSMTPWarning.Visible = WarningTitle != "";

            if (pnlSMTPWarning.Visible)
            {
                ToolTip tt = new ToolTip();
                tt.BackColor = System.Drawing.SystemColors.Info;
                tt.ForeColor = System.Drawing.SystemColors.InfoText;
                tt.SetToolTip(imgWarning, Warning);
                label10.Text = WarningTitle;
                imgWarning.Image = Bitmap.ImageList16.Images[(int)Image];
            }
        }


        /// <summary>
        /// Rebuilds the list and keeps the current selection. If nothing was selected, the first
        /// account is chosen; then the enabled state of the controls is updated.
        /// </summary>
        private void RefreshAccounts()
        {
            long selected_id = SelectedID;
            RefreshAccounts(selected_id);

            //  if there is nothing selected, then attempt to select
            //  the first record

            if (0 == selected_id && lbxAccounts.Items.Count > 0)
            {
                SelectedID = m_accounts[0].id;
            }

            UpdateControls();
        }

        private void RefreshAccounts(long select_id)
        {
            // Set before Clear, so the selection events raised while items are removed and added
            // are ignored.
            m_ignoreSelChange = true;
            lbxAccounts.Items.Clear();


            m_accounts = cEmailAccs.GetEmailAccountsForUser("XXX");

            // With no accounts the list stays empty and the selection handler does not run, so no
            // account is loaded.
            if (m_accounts.Count == 0)
            {
                m_ignoreSelChange = false;
                return;
            }


            foreach (cEmailacc c in m_accounts)
            {
                DevExpress.XtraEditors.ImageListBoxItem w = new DevExpress.XtraEditors.ImageListBoxItem();

                int ImgX = (int)Bitmap.eImageList.EmailAccount16;

                // The item being added will sit at index Items.Count, which is also c's index in
                // m_accounts, so GetAccountName reads the same account as c.
                string Name = GetAccountName(lbxAccounts.Items.Count);
                Name = AppGlobal.ToProper(Name);

                w.Description = Name;
                w.Value = c.id;
                w.ImageIndex = ImgX;

                lbxAccounts.Items.Add(w);
            }

            m_ignoreSelChange = false;

            //  select the last one shown
            //  if requested IDs select correct item,
            //  else select first in the list
            lbxAccounts.SelectedIndex = -1;
            // Clearing the selection first, with events back on, runs the handler once with index
            // -1. That sets m_prevIdx to -1, so the next selection loads its account even if its
            // index is unchanged. A requested ID selects that account, or leaves nothing selected
            // if it is gone; otherwise the first item is selected and the handler is also called
            // directly.
            if (select_id > 0)
            {
                SelectedID = select_id;
            }
            else
            {
                lbxAccounts.SelectedIndex = lbxAccounts.Items.Count > 0 ? 0 : -1;
                lbxAccounts_SelectedIndexChanged(null, null);
            }
        }

        #endregion

        #region Control Event Handlers

        private void frmEmailAccounts_Load(object sender, EventArgs e)
        {
            // Starts with an empty collection, so SelectedID can read m_accounts.Count during the
            // first RefreshAccounts, before any accounts are loaded.
            m_accounts = new cEmailAccs();
            m_prevIdx = -1;
            RefreshAccounts();
        }

        private void lbxAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ignoreSelChange) return;

            // The account left keeps its changes, if the user wants them.
            if (m_recordChanged && m_prevIdx != lbxAccounts.SelectedIndex)
                SaveCurrentAccount(true);

            // m_prevIdx is updated only after the save above, because the save needs it to still
            // point at the account being left.
            m_prevIdx = lbxAccounts.SelectedIndex;
            if (m_prevIdx >= 0 && m_prevIdx < m_accounts.Count)
                LoadAccount(m_accounts[m_prevIdx]);
            UpdateControls();
        }



        private void btNew_Click(object sender, EventArgs e)
        {
            // Pending edits are offered for saving first, because the reload after the wizard
            // fills the editors with another account.
            if (m_recordChanged)
                SaveCurrentAccount(true);

            using (var wizard = new frmEmailNewAcctWizard())
            {
                if (wizard.ShowDialog(this) != DialogResult.OK)
                    return;
                DataWasChanged = true;
                // Rebuilds the list with the new account selected. Cancelling the wizard changes
                // nothing.
                RefreshAccounts(wizard.CreateEmailaccID);
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            //  prompt for a deletion
            if (!AppGlobal.BoolYesNoDlg("Do you want to delete the account '" + SelectedName + "'?", this, false, null)) 
                return;

            // The ID is passed as a parameter. Clearing m_recordChanged and m_prevIdx afterwards
            // keeps unsaved edits of the deleted account from being saved on the next selection
            // change, and RefreshAccounts(0) selects the first remaining account.
            CO_DB.SQL.Execute("DELETE FROM emailacc WHERE id = {0}", CO_DB.CommandFlags.Parameters, SelectedID);
            m_recordChanged = false;
            m_prevIdx = -1;
            DataWasChanged = true;
            RefreshAccounts(0);
            UpdateControls();
        }
        
        
        /// <summary>
        /// Save record without closing
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            // Saves to the account at m_prevIdx without asking; with no pending edits nothing
            // happens.
            SaveCurrentAccount(false);
        }

        private void LoadAccount(cEmailacc emailacc)
        {
            // The editors are filled with m_isLoading set, so their change events do not mark the
            // record as changed. Use SSL is ticked only when the port is 993.
            m_isLoading = true;
            edDisplayName.Text = emailacc.name;
            edEmail.Text = emailacc.email_address;
            edPOPServer.Text = emailacc.imap_server;
            edPort.EditValue = emailacc.imap_port;
            cbUseSSL.Checked = emailacc.imap_port == 993;
            edUsername.Text = emailacc.username;
            edPassword.Text = emailacc.password;
            m_isLoading = false;
            m_recordChanged = false;
            UpdateSMTPWarning();
        }


        /// <summary>
        /// Saves the fields into the account they were loaded from; with Prompt the user is asked
        /// first, and No drops the changes. False when nothing was saved.
        /// </summary>
        private bool SaveCurrentAccount(bool Prompt)
        {
            // There is nothing to save when no edits are pending or m_prevIdx does not point at an
            // account.
            if (!m_recordChanged || m_prevIdx < 0 || m_prevIdx >= m_accounts.Count)
                return false;

            if (Prompt && !AppGlobal.BoolYesNoDlg("Do you want to save the changes to the account '" + GetAccountName(m_prevIdx) + "'?", this, true, null))
            {
                // Answering No clears the flag, but the editors keep showing the edits until
                // another account is loaded.
                m_recordChanged = false;
                return false;
            }
            return SaveAccount(m_accounts[m_prevIdx]);
        }


        private bool SaveAccount(cEmailacc emailacc)
        {
            // The address needs an '@' that is neither first nor last: 'a@b' passes (at 1, length
            // 3), while '@b' and 'a@' fail. On failure nothing is written and m_recordChanged
            // stays set.
            string email = AppGlobal.CleanString(edEmail.Text);
            int at = email.IndexOf('@');
            if (at <= 0 || at == email.Length - 1)
            {
                MessageBox.Show(this, "Please enter a valid email address for this account.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            emailacc.name = AppGlobal.CleanString(edDisplayName.Text);
            emailacc.email_address = email;
            emailacc.imap_server = AppGlobal.CleanString(edPOPServer.Text);
            emailacc.imap_port = Convert.ToInt32(edPort.EditValue);
            emailacc.username = AppGlobal.CleanString(edUsername.Text);
            // The password is stored as typed, without CleanString.
            emailacc.password = edPassword.Text;
            emailacc.Save();

            m_recordChanged = false;
            DataWasChanged = true;
            // The reload replaces m_accounts, so emailacc is no longer one of its items
            // afterwards; the saved account is selected again by its ID.
            RefreshAccounts(emailacc.id);
            return true;
        }

        /// <summary>Switches the port between the IMAP defaults, 993 with SSL and 143 without.</summary>
        private void cbUseSSL_CheckedChanged(object sender, EventArgs e)
        {
            // During LoadAccount the box only mirrors the port, so nothing is changed. Only the
            // two default ports are swapped: ticking with 143 gives 993, unticking with 993 gives
            // 143, and any other port is kept.
            if (m_isLoading)
                return;
            if (cbUseSSL.Checked && Convert.ToInt32(edPort.EditValue) == 143)
                edPort.EditValue = 993;
            else if (!cbUseSSL.Checked && Convert.ToInt32(edPort.EditValue) == 993)
                edPort.EditValue = 143;
            // Toggling the box counts as an edit even when the port is left alone.
            ed_EditValueChanged(sender, e);
        }

        private void ed_EditValueChanged(object sender, EventArgs e)
        {
            // Ignored while LoadAccount fills the editors; after that, any change marks the record
            // changed and enables Save.
            if (m_isLoading)
                return;
            m_recordChanged = true;
            UpdateControls();
        }

        private void rbDelete_CheckedChanged(object sender, EventArgs e)
        {
            ed_EditValueChanged(sender, e);
        }

        private void rbDeliverInbox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbDisable_CheckedChanged(object sender, EventArgs e)
        {
            ed_EditValueChanged(sender, e);
        }


        private void rbSMTP_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void UpdateControls()
        {
            // The editors and Delete need a selected account, while Save depends only on pending
            // edits.
            bool selected = lbxAccounts.SelectedIndex >= 0;
            foreach (Control c in new Control[] { edDisplayName, edEmail, edPOPServer, edPort, cbUseSSL, edUsername, edPassword, btDelete })
                c.Enabled = selected && !IsReadOnly;
            btSave.Enabled = m_recordChanged;
        }

        /// <summary>The selected account's IMAP folders: the ones subscribed are listed in the e-mail frame.</summary>
        private void lbAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Does nothing without a selection. The dialog gets the stored account at the selected
            // index, not the values in the editors.
            if (lbxAccounts.SelectedIndex < 0)
                return;
            using (var frm = new frmEmailIMAPFolders())
            {
                frm.LoadEmailAcc(m_accounts[lbxAccounts.SelectedIndex]);
                frm.ShowDialog(this);
            }
        }

        private void edCheckComputer_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        private void edCheckStaff_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        

        #endregion

        private void miCopy_Click(object sender, EventArgs e)
        {
        }

        private void miRename_Click(object sender, EventArgs e)
        {
            // Rename only moves focus to the name editor with its text selected; the new name is
            // saved like any other edit.
            edDisplayName.Focus();
            edDisplayName.SelectAll();
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete and Rename need a selected account; New is always available.
            miDelete.Enabled = miRename.Enabled = lbxAccounts.SelectedIndex >= 0;
        }

        private void lbSMTP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lbProxy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmProxySettings dlg = new frmProxySettings();
            dlg.ShowDialog(this);
        }

        private void lbxAccounts_MouseDown(object sender, MouseEventArgs e)
        {
            // On a right click the menu opens at the click point, whether or not an item is under
            // the mouse.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                if (contextMenuStrip1.Items.Count > 0)                    
                    contextMenuStrip1.Show(lbxAccounts, e.Location);
        }

        private void miMakeMyDefault_Click(object sender, EventArgs e)
        {
        }

    }
}
