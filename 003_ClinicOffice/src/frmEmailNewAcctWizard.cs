/*
 * Walks the user through creating an email account. When the form is shown, it reads the service
 * list from ServicesFile into m_services and adds one radio item for each, in the same order, so
 * rgEmailAccounts.SelectedIndex picks the cEmailService that the later pages use. Page changes
 * skip the Office 365 and Gmail sign-in pages unless the chosen service has that type, and
 * m_goingBack tells them the direction. Committing the details page builds a cEmailacc from the
 * account fields and the chosen service, saves it, keeps its ID and closes with DialogResult.OK.
 * The Google data callbacks keep their key/value pairs in the chosen service's extdata.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DraraTix;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using ZenleVo;
using PSTaskDialog;
using System.Resources;
using System.IO;

namespace ClinicOffice
{
    public partial class frmEmailNewAcctWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Parallel to the rgEmailAccounts items: index i of the radio group is entry i here, and
        /// the hand-entered account is always the last entry.
        /// </summary>
        private List<cEmailService> m_services;
        /// <summary>
        /// Stays 0 until SaveToDBAndClose stores the value returned by Save.
        /// </summary>
        private long m_createEmailaccID = 0;

        /// <summary>
        /// Read by the caller after the dialog returns OK, to find the account that was just saved.
        /// </summary>
        public long CreateEmailaccID
        {
            get { return this.m_createEmailaccID; }
        }

        /// <summary>
        /// The list of mail services the wizard offers: one [section] a service, named by its
        /// section, with imap_server, imap_port, imap_security, smtp_server, smtp_port,
        /// smtp_security, info and type (office365 or gmail for the services that sign in there).
        /// </summary>
        public static string ServicesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmailServices.inf");

        public frmEmailNewAcctWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These Validating handlers cancel when the trimmed text is empty, and that makes
        /// DoValidate in ValidateEdit fail. The sender name is not in the list, so it may be left
        /// blank.
        /// </summary>
        private void frmEmailNewAcctWizard_Shown(object sender, EventArgs e)
        {
            foreach (TextEdit ed in new[] { edNewAccountName, edSenderEmail, edUsername })
                ed.Validating += (s, ev) => ev.Cancel = ((TextEdit)s).Text.Trim() == "";
            ReadINF();
        }

        /// <summary>
        /// Rereads ServicesFile, which replaces m_services and the radio items and resets the
        /// selection to the first entry.
        /// </summary>
        private void downloader_OnDownloadFinished(object sender, EventArgs e)
        {
            ReadINF();
        }

        /// <summary>
        /// Fills the service list from ServicesFile; the last entry is always the account whose
        /// servers are entered by hand afterwards.
        /// </summary>
        private void ReadINF()
        {
            // A new list on every call, so rereading never keeps entries from an earlier read.
            m_services = new List<cEmailService>();
            cEmailService svc = null;
            // With no file, the list holds only the hand-entered account that is appended below.
            if (File.Exists(ServicesFile))
                foreach (string raw in File.ReadAllLines(ServicesFile))
                {
                    string line = raw.Trim();
                    // A "[Name]" line starts a new service named Name, and the key lines that
                    // follow fill that service until the next header.
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        svc = new cEmailService { Name = line.Substring(1, line.Length - 2) };
                        m_services.Add(svc);
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    // Lines before the first header, and lines with no '=' such as blank lines,
                    // are skipped.
                    if (svc == null || eq < 0)
                        continue;
                    // The line splits at the first '=', so a value may itself contain '='. Keys
                    // are matched without regard to case: "IMAP_Port = 993" gives key "imap_port"
                    // and value "993".
                    string key = line.Substring(0, eq).Trim().ToLower(), value = line.Substring(eq + 1).Trim();
                    switch (key)
                    {
                        case "imap_server": svc.IMAP_Server = value; break;
                        // A port or security value that int.Parse cannot read throws out of
                        // ReadINF, and no exception is caught here.
                        case "imap_port": svc.IMAP_Port = int.Parse(value); break;
                        case "imap_security": svc.IMAP_Security = int.Parse(value); break;
                        case "smtp_server": svc.SMTP_Server = value; break;
                        case "smtp_port": svc.SMTP_Port = int.Parse(value); break;
                        case "smtp_security": svc.SMTP_Security = int.Parse(value); break;
                        case "info": svc.Additional_Info = value; break;
                        // The value is compared case-sensitively, so "Office365" sets neither
                        // flag. A second type line for the same service overwrites both flags.
                        case "type":
                            svc.extdata.IsOffice365 = value == "office365";
                            svc.extdata.IsGmail = value == "gmail";
                            break;
                    }
                }
            // Appended after every file entry, so ManualConfigSelected can find it as the last
            // index. Its servers stay null and its ports default to 993 and 587.
            m_services.Add(new cEmailService { Name = "Other (enter the servers afterwards)", IMAP_Port = 993, SMTP_Port = 587 });

            rgEmailAccounts.Properties.Items.Clear();
            foreach (cEmailService s in m_services)
                rgEmailAccounts.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(s.Name, s.Name));
            // Selects the first entry; when the file is missing or has no sections, that is the
            // hand-entered account.
            rgEmailAccounts.SelectedIndex = 0;
        }

        private void edUsername_Leave(object sender, EventArgs e)
        {
        }

        private void wizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // Only the services that sign in through Office 365 or Google show their sign-in page.
            cEmailService svc = m_services[rgEmailAccounts.SelectedIndex];
            // For a service of neither type, Next from wpSelectService targets wpOffice365 and is
            // sent straight on to wpAccountName. Back from wpAccountName targets wpGMAIL and is
            // sent to wpSelectService.
            if ((e.Page == wpOffice365 && !svc.extdata.IsOffice365) || (e.Page == wpGMAIL && !svc.extdata.IsGmail))
                e.Page = m_goingBack ? (BaseWizardPage)wpSelectService : wpAccountName;
            // Cleared here so that one Back click affects only the page change it caused.
            m_goingBack = false;

            if (e.Page == this.wpOffice365 && this.rgEmailAccounts.SelectedIndex == this.rgEmailAccounts.Properties.Items.Count - 1)
            {
                e.Cancel = true;
            }
        }


        private void wizardControl1_CustomizeCommandButtons(object sender, DevExpress.XtraWizard.CustomizeCommandButtonsEventArgs e)
        {
        }

        private void wizardControl1_PrevClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // Read and cleared by SelectedPageChanging during the page change that follows this
            // click.
            m_goingBack = true;
        }

        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
        }

        /// <summary>
        /// DoValidate runs the Validating handlers attached in the Shown handler. This method only
        /// ever sets Valid to false, so a failure from an earlier call on the same page stays in
        /// place.
        /// </summary>
        private bool ValidateEdit(DevExpress.XtraEditors.TextEdit ed, string ErrorMsg, WizardPageValidatingEventArgs e)
        {
            bool Result;
            if (!ed.DoValidate())
            {
                Result = false;
                e.ErrorText = ErrorMsg;
                e.Valid = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }

        private void wpSelectService_PageInit(object sender, EventArgs e)
        {
        }

        private bool ManualConfigSelected
        {
            get
            {
                // True only for the hand-entered account, which ReadINF always appends last.
                return rgEmailAccounts.SelectedIndex == m_services.Count - 1;
            }
        }

        private void wpSelectService_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            // A SelectedIndex of -1 means no radio item is selected.
            if (rgEmailAccounts.SelectedIndex < 0)
            {
                e.Valid = false;
                e.ErrorText = "Please select your email service.";
            }
        }

        private void wpAccountName_PageInit(object sender, EventArgs e)
        {
        }

        private void wpAccountName_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            // Each failing call overwrites ErrorText, so the last failing field wins. If both the
            // account name and the user name are blank, the user-name message is shown.
            ValidateEdit(edNewAccountName, "Please enter a name for the account.", e);
            ValidateEdit(edSenderEmail, "Please enter the account's email address.", e);
            ValidateEdit(edUsername, "Please enter the user name you log in with.", e);
        }

        private void wpAccountName_PageCommit(object sender, EventArgs e)
        {
        }

        private void wpAccountDetails_PageInit(object sender, EventArgs e)
        {
            cEmailService svc = m_services[rgEmailAccounts.SelectedIndex];
            // For a service with IMAP_Server "S" and IMAP_Port 993, label7 reads "Incoming mail
            // (IMAP): S:993". For the hand-entered account, label7 gives an instruction and label8
            // is empty.
            label7.Text = ManualConfigSelected ? "Enter the incoming (IMAP) server in Email Accounts when the wizard closes."
                : "Incoming mail (IMAP): " + svc.IMAP_Server + ":" + svc.IMAP_Port;
            label8.Text = ManualConfigSelected ? "" : "Outgoing mail (SMTP): " + svc.SMTP_Server + ":" + svc.SMTP_Port;
        }

        private void wpAccountDetails_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }

        private static bool m_updatedToday = false;
        /// <summary>
        /// Set by PrevClick and cleared by SelectedPageChanging; it tells the page-skipping code
        /// which way the user is moving.
        /// </summary>
        private bool m_goingBack = false;

        private void wpOffice365_PageInit(object sender, EventArgs e)
        {
        }

        private void wpAccountDetails_PageCommit(object sender, EventArgs e)
        {
            // The account is saved only here, when the details page is committed. Committing the
            // Account page saves nothing.
            SaveToDBAndClose();
        }

        private void SaveToDBAndClose()
        {
            cEmailService svc = m_services[rgEmailAccounts.SelectedIndex];
            // Text fields are trimmed except the password, which is kept as typed, spaces
            // included. The null servers of the hand-entered account become "".
            var acc = new cEmailacc
            {
                owner_staff_id = cMisc.LastLoggedOnStaffID,
                name = edNewAccountName.Text.Trim(),
                email_address = edSenderEmail.Text.Trim(),
                sender_name = edSenderName.Text.Trim(),
                username = edUsername.Text.Trim(),
                password = edPassword.Text,
                imap_server = svc.IMAP_Server ?? "",
                imap_port = svc.IMAP_Port,
                smtp_server = svc.SMTP_Server ?? "",
                smtp_port = svc.SMTP_Port,
                extdata = svc.extdata
            };
            // Save's result becomes CreateEmailaccID. DialogResult is set before Close so the
            // caller sees OK.
            m_createEmailaccID = acc.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void HelpPanel1_OnLinkClicked(object sender, string LinkText)
        {
        }

        private async void btOffice365SignIn_Click(object sender, EventArgs e)
        {
        }

        private byte[] Oauth_Office365_OnReadTokenCache(object Sender)
        {
            return null;
        }

        private void Oauth_Office365_OnWriteTokenCache(object Sender, byte[] TokenCache)
        {
        }

        private async void btGmailSignIn_Click(object sender, EventArgs e)
        {
        }

        private string Oauth_Google_OnClearData(object Sender, string Key, string Value)
        {
            string result = "";

            return result;
        }
        /// <summary>
        /// Removes Key from the chosen service's Gmail data store. Any exception is appended to
        /// memoGmailErrorMsg after its earlier text and a line break. The method always returns "".
        /// </summary>
        private string Oauth_Google_OnDeleteData(object Sender, string Key, string Value)
        {
            string result = "";
            try
            {
                m_services[rgEmailAccounts.SelectedIndex].extdata.Gmail_datastore.Remove(Key);
            }
            catch (Exception ex)
            {
                memoGmailErrorMsg.Text = string.Format("{0} {1} \n\r {2}", memoGmailErrorMsg.Text, Environment.NewLine, GlobalSettings.FullCurrentErrorMessage(ex));
            }
            return result;
        }
        private string Oauth_Google_OnGetData(object Sender, string Key, string Value)
        {

            string result = "";
            try
            {
                // Returns the stored value when Key is present, or the caller's Value as a default
                // when it is absent. After an exception it returns "".
                if (m_services[rgEmailAccounts.SelectedIndex].extdata.Gmail_datastore.ContainsKey(Key))
                {
                    result = m_services[rgEmailAccounts.SelectedIndex].extdata.Gmail_datastore[Key];
                }
                else
                {
                    result = Value;
                }
            }
            catch (Exception ex)
            {
                memoGmailErrorMsg.Text = string.Format("{0} {1} \n\r {2}", memoGmailErrorMsg.Text, Environment.NewLine, GlobalSettings.FullCurrentErrorMessage(ex));
            }
            return result;
        }

        private string Oauth_Google_OnStoreData(object Sender, string Key, string Value)
        {
            string result = "";
            try
            {
                // Removing first turns Add into an overwrite: storing the same key twice keeps the
                // second value instead of throwing on a duplicate.
                m_services[rgEmailAccounts.SelectedIndex].extdata.Gmail_datastore.Remove(Key);
                m_services[rgEmailAccounts.SelectedIndex].extdata.Gmail_datastore.Add(Key, Value);
            }
            catch (Exception ex)
            {
                memoGmailErrorMsg.Text = string.Format("{0} {1} \n\r {2}", memoGmailErrorMsg.Text, Environment.NewLine, GlobalSettings.FullCurrentErrorMessage(ex));
            }
            return result;
        }
    }

    /// <summary>
    /// One service entry parsed from ServicesFile. extdata has no setter and is created with each
    /// instance, so every service has its own type flags and Gmail data store. SaveToDBAndClose
    /// passes this object to the new account.
    /// </summary>
    internal class cEmailService
    {
        internal string Name
        {
            get { return this.m_name; }
            set { this.m_name = value; }
        }

        internal string IMAP_Server
        {
            get { return this.m_imap_server; }
            set { this.m_imap_server = value; }
        }

        internal int IMAP_Port
        {
            get { return this.m_imap_port; }
            set { this.m_imap_port = value; }
        }

        internal int IMAP_Security
        {
            get { return this.m_imap_security; }
            set { this.m_imap_security = value; }
        }

        internal string SMTP_Server
        {
            get { return this.m_smtp_server; }
            set { this.m_smtp_server = value; }
        }

        internal int SMTP_Port
        {
            get { return this.m_smtp_port; }
            set { this.m_smtp_port = value; }
        }

        internal int SMTP_Security
        {
            get { return this.m_smtp_security; }
            set { this.m_smtp_security = value; }
        }

        internal string Additional_Info
        {
            get { return this.m_additional_info; }
            set { this.m_additional_info = value; }
        }

        internal cEmailaccExtData extdata
        {
            get { return this.m_extdata; }
        }


        private string m_name;
        private string m_imap_server;
        private int m_imap_port;
        private int m_imap_security;
        private string m_smtp_server;
        private int m_smtp_port;
        private int m_smtp_security;
        private string m_additional_info;

        private readonly cEmailaccExtData m_extdata = new cEmailaccExtData();
    }
}
