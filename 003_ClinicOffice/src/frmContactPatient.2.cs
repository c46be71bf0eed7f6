/*
 * Edits and stores the options for contacting a patient by text message, email and letter. The
 * public properties read and write the form's controls directly, so callers set them before
 * showing the dialog and read them back after OK. SaveToString and LoadFromString pack the same
 * values into one encrypted string and unpack them again. Checkbox and preference changes run
 * UpdateControls, which revalidates the letter choice, enables OK and the matching editors, and
 * shows setup hints when the SMS account or the email sender setting is missing. The static Send
 * methods unpack a cContactPatientInfo into their long overloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class frmContactPatient : DevExpress.XtraEditors.XtraForm
    {

        //
        // Fields
        //
        eMsgSrcType m_msgSrcType;
        /// <summary>
        /// Letter template IDs kept parallel to the items of edLetterReports: entry i is the ID of
        /// combo item i, and entry 0 is the blank item with ID 0.
        /// </summary>
        private List<long> m_LetterReports;

        //
        // Constructor
        //
        public frmContactPatient()
        {
            InitializeComponent();

            // The list must exist before BuildLetterReports appends to it, and InitializeComponent
            // must run first because the combo is created there.
            m_LetterReports = new List<long>();
            BuildLetterReports();

            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule Condition1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            Condition1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.GreaterThan;
            Condition1.ErrorText = "If you select a report type, then you must also select which report.";
            Condition1.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
            Condition1.Value1 = 0;
            // The provider is in manual mode, so this rule is checked only when UpdateControls
            // calls Validate, and while the rule fails OK stays disabled.
            dxValidationProvider1.SetValidationRule(edLetterReports, Condition1);

        }

        //
        // Properties
        //
        public eMsgSrcType MsgSrcType
        {
            get { return m_msgSrcType; }
            set { m_msgSrcType = value; }
        }

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public eReminderPref ReminderPref
        {
            // Index 0 maps to MobileOnly and 1 to MobileFirst; any other index, including -1 for
            // no selection, maps to LandlineFirst.
            get { return cbPref.SelectedIndex == 0 ? eReminderPref.MobileOnly : cbPref.SelectedIndex == 1 ? eReminderPref.MobileFirst : eReminderPref.LandlineFirst; }
            set
            {
                cbPref.SelectedIndex = value == eReminderPref.MobileOnly ? 0 : value == eReminderPref.MobileFirst ? 1 : 2;
            }
        }

        public bool SendSMS
        {
            get { return cbSMS.Checked; }
            set { cbSMS.Checked = value; }
        }

        public string SMSMessage
        {
            get { return ucSMSEditor1.TextMsg; }
            set { ucSMSEditor1.TextMsg = value; }
        }

        public string SMSTemplate
        {
            get { return ucSMSEditor1.TextTemplate; }
            set { ucSMSEditor1.TextTemplate = value; }
        }

        public eSMSPref SMSPref
        {
            get { return eSMSPref.SMSPrefFirst; }
            set { }
        }

        public bool SendEmail
        {
            get { return cbEmail.Checked; }
            set { cbEmail.Checked = value; }
        }

        public string EmailSubject
        {
            get { return ucEmailEditor1.Subject; }
            set { ucEmailEditor1.Subject = value; }
        }

        public string EmailBody
        {
            get { return ucEmailEditor1.TextMsg; }
            set { ucEmailEditor1.TextMsg = value; }
        }

        public string EmailTemplate
        {
            get { return ucEmailEditor1.TextTemplate; }
            set { ucEmailEditor1.TextTemplate = value; }
        }

        public bool SendLetter
        {
            get { return cbLetter.Checked; }
            set { cbLetter.Checked = value; }
        }

        public long LetterTemplateID
        {
            // Index 0 is the blank item and -1 means nothing is selected, so both give 0.
            // Selecting index 3 gives m_LetterReports[3].
            get { return edLetterReports.SelectedIndex > 0 ? m_LetterReports[edLetterReports.SelectedIndex] : 0; }
            set
            {
                // Zero, or an ID that is not in the list, leaves the current selection unchanged
                // rather than clearing it.
                if (value != 0)
                {
                    int idx = m_LetterReports.IndexOf(value);
                    if (idx != -1)
                        edLetterReports.SelectedIndex = idx;
                }
            }
        }

        //
        // Methods
        //

        private void CheckSetups()
        {
            cGlobals Globals = new cGlobals();
            // Each hint panel shows only when its channel is ticked and its setting is missing: an
            // account number of 0 for text messages, or an empty sender address for email.
            pnlSetupTextAnywhere.Visible = (Globals.GetNumber("TEXT_ANYWHERE_ACC", 0) == 0) && cbSMS.Checked;
            pnlSetupEmail.Visible = (Globals.GetString("EMAIL_SENDER_ADDR", "") == "") && cbEmail.Checked;
        }

        private void BuildLetterReports()
        {
            // Only the combo is cleared here, and the ID list is appended to. The two stay aligned
            // because this runs once, on the empty list made in the constructor.
            edLetterReports.Properties.Items.Clear();

            System.Data.DataTable tbl = cGlobals.Execute("select report_name, report_id from LetterTemplates order by report_name");
            // When the query returns no table, both the combo and the list stay empty, and
            // LetterTemplateID then reads 0.
            if (tbl != null)
            {
                edLetterReports.Properties.Items.Add("");
                m_LetterReports.Add(0);

                foreach (System.Data.DataRow row in tbl.Rows)
                {
                    edLetterReports.Properties.Items.Add((string)row[0]);
                    // The cast expects report_id to come back as a 64-bit integer.
                    m_LetterReports.Add((long)row[1]);
                }
            }
        }

        private void UpdateControls(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {

            /* Disable the entire form */
            this.Enabled = false;
            // The form is disabled with a wait cursor while validation and the control updates
            // run, and it is re-enabled at the end.
            Cursor = Cursors.WaitCursor;

            /* Going through all validation rules */
            dxValidationProvider1.Validate();

            /* Ok so save is disabled by default */
            btOK.Enabled = false;

            /* We can save this window, because all validation rules have passed */
            if (dxValidationProvider1.GetInvalidControls().Count == 0)
                btOK.Enabled = true;

            // Enable / Disable controls
            ucSMSEditor1.Enabled = cbSMS.Checked;
            ucEmailEditor1.Enabled = cbEmail.Checked;
            edLetterReports.Enabled = cbLetter.Checked;

            // The reminder preference panel applies only to text and email, so ticking the letter
            // alone keeps it hidden.
            pnlAppReminderOps.Visible = cbSMS.Checked || cbEmail.Checked;

            CheckSetups();

            Cursor = null;
            this.Enabled = true;
        }

        #region BoilerPlate

        public string SaveToString()
        {
            ZenleVo.cPSEncrypt Enc = new ZenleVo.cPSEncrypt();

            // Fields are joined with ';'. Only when a free text field holds a ';' are the free text
            // fields escaped, so it stays in its field, and a trailing "1" field marks the text as
            // escaped; otherwise the layout is the old one.
            bool escape = (SMSMessage + EmailSubject + EmailBody).Contains(";");
            // Booleans are written as "True" or "False", which bool.Parse reads back. Example: SMS
            // on with message "a;b", email and letter off, template 0 gives
            // "True;a\sb;SMSPrefFirst;False;;;False;0;1", which has nine fields. With message "ab"
            // the result is the same eight fields without the final "1".
            string Raw = escape
                ? SendSMS + ";" + EscapeField(SMSMessage) + ";" + SMSPref + ";" + SendEmail + ";" +
                        EscapeField(EmailSubject) + ";" + EscapeField(EmailBody) + ";" + SendLetter + ";" + LetterTemplateID + ";1"
                : SendSMS + ";" + SMSMessage + ";" + SMSPref + ";" + SendEmail + ";" +
                        EmailSubject + ";" + EmailBody + ";" + SendLetter + ";" + LetterTemplateID;

            // The result is only readable through the Decrypt call in LoadFromString.
            string Temp = Enc.Encrypt(Raw);

            return Temp;
        }

        public void LoadFromString(string Str)
        {
            ZenleVo.cPSEncrypt Enc = new ZenleVo.cPSEncrypt();

            string Raw = Enc.Decrypt(Str);

            // Layout: 0 SendSMS, 1 SMSMessage, 2 SMSPref, 3 SendEmail, 4 EmailSubject, 5
            // EmailBody, 6 SendLetter, 7 LetterTemplateID, 8 escaped marker (only when escaped).
            string[] parts = Raw.Split(';');
            // An unescaped string has exactly 8 fields, because it is written only when no free
            // text holds ';'. The ninth field "1" is what switches unescaping on.
            bool escaped = parts.Length == 9 && parts[8] == "1";

            // A string with 7 or fewer fields is ignored and leaves the form as it is. Field 2,
            // the SMS preference, is not read back, and bool.Parse or long.Parse throws on a
            // malformed field.
            if (parts.Length > 7)
            {
                SendSMS = bool.Parse(parts[0]);
                SMSMessage = escaped ? UnescapeField(parts[1]) : parts[1];
                SendEmail = bool.Parse(parts[3]);
                EmailSubject = escaped ? UnescapeField(parts[4]) : parts[4];
                EmailBody = escaped ? UnescapeField(parts[5]) : parts[5];
                SendLetter = bool.Parse(parts[6]);           
                LetterTemplateID = long.Parse(parts[7]);
            }
        }

        private static string EscapeField(string s)
        {
            // Backslashes are doubled before ';' becomes "\s". As a result, a "\s" already in the
            // text is stored as "\\s" and is not read back as a semicolon. Null becomes "".
            return s == null ? "" : s.Replace("\\", "\\\\").Replace(";", "\\s");
        }

        private static string UnescapeField(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // A backslash consumes the next character: "s" turns back into ';', and anything else,
            // such as a second backslash, is copied as is. For example, "x\\s" gives "x\s" and
            // "a\sb" gives "a;b"; a lone trailing backslash is kept.
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    sb.Append(s[i] == 's' ? ';' : s[i]);
                }
                else
                    sb.Append(s[i]);
            }
            return sb.ToString();
        }

        #endregion

        #region UIHandlers

        private void btOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void lbSetupTextAnywhere_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmSetupTextAnywhereAccount f = new frmSetupTextAnywhereAccount();
            f.ShowDialog();
        }

        private void lbSetupEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmSetupContactSystems f = new frmSetupContactSystems();
            f.ShowDialog();
        }

        #endregion

        static public Boolean SendAppReminder(long app_id, cContactPatientInfo info, out string Messages)
        {
            // Each short overload forwards every field of info, in the same order, to the long
            // overload of the same name.
            return SendAppReminder(app_id, info.ReminderPref, info.SendSMS, info.SMSMessage, info.SMSPref, info.SendEmail, info.EmailSubject, info.EmailBody, info.SendLetter, info.LetterTemplateID, out Messages);
        }

        static public Boolean SendAppReminder(long app_id, eReminderPref ReminderPref, Boolean SendSMS, string SMSMessage, eSMSPref SMSPref, Boolean SendEmail, string EmailSubject, string EmailBody, Boolean SendLetter, long LetterTemplateID, out string Messages)
        {
            // These long overloads do not use their parameters: they clear Messages and report
            // success.
            Messages = "";
            return true;
        }

        static public Boolean SendRecallReminder(long recall_id, cContactPatientInfo info, out string Messages)
        {
            return SendRecallReminder(recall_id, info.ReminderPref, info.SendSMS, info.SMSMessage, info.SMSPref, info.SendEmail, info.EmailSubject, info.EmailBody, info.SendLetter, info.LetterTemplateID, out Messages);
        }

        static public Boolean SendRecallReminder(long recall_id, eReminderPref ReminderPref, Boolean SendSMS, string SMSMessage, eSMSPref SMSPref, Boolean SendEmail, string EmailSubject, string EmailBody, Boolean SendLetter, long LetterTemplateID, out string Messages)
        {
            Messages = "";
            return true;
        }

        static public bool SendPerMessage(long per_id, cContactPatientInfo info, out string Messages)
        {
            return SendPerMessage(per_id, info.ReminderPref, info.SendSMS, info.SMSMessage, info.SMSPref, info.SendEmail, info.EmailSubject, info.EmailBody, info.SendLetter, info.LetterTemplateID, out Messages);
        }

        static public Boolean SendPerMessage(long per_id, eReminderPref ReminderPref, Boolean SendSMS, string SMSMessage, eSMSPref SMSPref, Boolean SendEmail, string EmailSubject, string EmailBody, Boolean SendLetter, long LetterTemplateID, out string Messages)
        {
            Messages = "";
            return true;
        }

        static public string GetReminderTypeDesc(eReminderType ReminderType)
        {
            // Recall and Appointment get their own word, and any other value falls back to
            // "message".
            switch (ReminderType)
            {
                case eReminderType.Recall:
                    return "recall";
                case eReminderType.Appointment:
                    return "appointment";
            }
            return "message";
        }
    }
}
