/*
 * Shows a dialog where staff choose which channels (SMS, email, letter) contact a patient about an
 * appointment, edit the SMS and email text, and pick a letter report, and holds the static helpers
 * that do the sending. The constructor fills the letter-report list, wires editor changes to
 * UpdateControls, and starts a background check of channel configuration that later enables or
 * disables the SMS and email boxes. The chosen settings round-trip through SaveToString and
 * LoadFromString as comma-separated key=value pairs with the message text in Base64. When the
 * dialog closes with OK after edits, the user is asked whether to keep them for this send only or
 * copy them into the templates. SendAppMessage takes the same settings, fills markers from the
 * appointment's reminder data, and sends each ticked channel, collecting failures into one message
 * string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

using CO_DB;
using PSUtils;
using DraraTix;
using PSClinicOfficeDB;
using PSClinicOfficeDB.Queries;

using static DraraTix.DevExUtils;

namespace ClinicOffice
{
    public class frmContactPatient : DevExpress.XtraEditors.XtraForm
    {
        private eMsgSrcType m_msgSrcType;
        /// <summary>
        /// Latched from Modified on OK or a setup-link click so the closing prompt still sees
        /// edits. It is reset at the end of construction and after edits are copied into the
        /// templates.
        /// </summary>
        private bool m_modified;
        /// <summary>
        /// Report IDs kept index-aligned with the items of edLetterReports, so a combo index maps
        /// straight to an ID. BuildLetterReports fills it, and it stays empty when no letter report
        /// qualifies.
        /// </summary>
        private List<long> m_LetterReports;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit cbSMS;
        private ucSMSEditor ucSMSEditor1;
        private DevExpress.XtraEditors.CheckEdit cbEmail;
        private ucEmailEditor1 ucEmailEditor1;
        private DevExpress.XtraEditors.CheckEdit cbLetter;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ComboBoxEdit edLetterReports;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private System.Windows.Forms.Panel pnlSetupSMS;
        protected System.Windows.Forms.PictureBox imgInfo;
        private DevExpress.XtraEditors.LabelControl label9;
        private DraraTix.HyperlinkLabel lbSetupSMS;
        private System.Windows.Forms.Panel pnlSetupEmail;
        protected System.Windows.Forms.PictureBox imgInfo2;
        private DevExpress.XtraEditors.LabelControl label2;
        private DraraTix.HyperlinkLabel lbSetupEmail;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlMain;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.ComboBoxEdit cbPref;
        private System.Windows.Forms.Panel pnlAppReminderOps;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private DraraTix.HyperlinkLabel lbSetupEmail2;
        private DraraTix.HyperlinkLabel lbSetupSMS2;
        private DevExpress.XtraEditors.LabelControl label4;
        private DraraTix.CaptionBar captionBar1;

        public eMsgSrcType MsgSrcType
        {
            get { return m_msgSrcType; }
            set { m_msgSrcType = value; }
        }

        public string Title
        {
            get { return captionBar1.Caption; }
            set { captionBar1.Caption = value; }
        }
        /// <summary>
        /// The getter casts the combo index straight to the enum, so the combo items must be listed
        /// in enum value order. A single-channel value only ticks its own box and leaves the others
        /// alone. A combined value sets all three boxes from the channels it names. Setting SelectedIndex
        /// last also runs UpdateControls through SelectedIndexChanged.
        /// </summary>
        public eReminderPref ReminderPref
        {
            get { return (eReminderPref)cbPref.SelectedIndex; }
            set
            {
                switch (value)
                {
                    case eReminderPref.PREF_EMAIL:
                        cbEmail.Checked = true;
                        break;

                    case eReminderPref.PREF_SMS:
                        cbSMS.Checked = true;
                        break;

                    case eReminderPref.PREF_LETTER:
                        cbLetter.Checked = true;
                        break;

                    case eReminderPref.PREF_SMS_LETTER_EMAIL:
                    case eReminderPref.PREF_EMAIL_LETTER_SMS:
                    case eReminderPref.PREF_SMS_LETTER:
                    case eReminderPref.PREF_SMS_EMAIL:
                    case eReminderPref.PREF_EMAIL_LETTER:
                    case eReminderPref.PREF_EMAIL_SMS:
                    case eReminderPref.PREF_LETTER_SMS:
                    case eReminderPref.PREF_LETTER_EMAIL:
                        cbSMS.Checked = value != eReminderPref.PREF_EMAIL_LETTER && value != eReminderPref.PREF_LETTER_EMAIL;
                        cbEmail.Checked = value != eReminderPref.PREF_SMS_LETTER && value != eReminderPref.PREF_LETTER_SMS;
                        cbLetter.Checked = value != eReminderPref.PREF_SMS_EMAIL && value != eReminderPref.PREF_EMAIL_SMS;
                        break;

                }

                cbPref.SelectedIndex = (int)value;
            }
        }

        public bool SendSMS
        {
            get { return cbSMS.Checked; }
            set { cbSMS.Checked = value; }
        }

        public string SMSMessage
        {
            get { return ucSMSEditor1.Message; }
            set { ucSMSEditor1.Message = value; }
        }

        public string SMSTemplate
        {
            get { return ucSMSEditor1.MsgTemplate; }
            set { ucSMSEditor1.MsgTemplate = value; }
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
            get { return ucEmailEditor1.Message; }
            set { ucEmailEditor1.Message = value; }
        }

        public string EmailTemplate
        {
            get { return ucEmailEditor1.MsgTemplate; }
            set { ucEmailEditor1.MsgTemplate = value; }
        }

        public bool SendLetter
        {
            get { return cbLetter.Checked; }
            set { cbLetter.Checked = value; }
        }

        /// <summary>
        /// Maps the combo selection through m_LetterReports. The getter returns 0 when there are no
        /// letter reports and falls back to the first ID when the index is out of range, e.g. -1.
        /// The setter selects the matching row, or row 0 when the ID is not in the list.
        /// </summary>
        public long LetterTemplateID
        {
            get
            {
                if (m_LetterReports.Count == 0) return 0;

                int selected_idx = edLetterReports.SelectedIndex;
                if (selected_idx >= 0 && selected_idx < m_LetterReports.Count)
                {
                    return m_LetterReports[selected_idx];
                }

                return m_LetterReports[0];
            }
            set
            {
                if (m_LetterReports.Count == 0)
                {
                    edLetterReports.SelectedIndex = -1;
                }
                else
                {
                    int tmp = m_LetterReports.IndexOf(value);
                    if (tmp == -1)
                    {
                        edLetterReports.SelectedIndex = 0;
                    }
                    else
                    {
                        edLetterReports.SelectedIndex = tmp;
                    }
                }
            }
        }

        /// <summary>
        /// True if either editor reports an edit or an earlier edit was latched into m_modified.
        /// </summary>
        private bool Modified
        {
            get { return m_modified || ((ucSMSEditor1.Modified || ucEmailEditor1.Modified)); }
        }
        public frmContactPatient()
        {
            InitializeComponent();
            // Must run before anything reads or sets LetterTemplateID, since both index into
            // m_LetterReports.
            BuildLetterReports();

            ucSMSEditor1.OnModified += UpdateControls;
            ucEmailEditor1.OnModified += UpdateControls;

            // Applies the combo's initial selection to the channel checkboxes.
            UpdateControls(null, null);

            // Cleared after the initial UpdateControls so that setup work does not count as a user
            // edit.
            m_modified = false;

            // Runs last and asynchronously, so when it finishes its enable and tick states
            // override whatever the checkboxes were set to here.
            CheckSetups();

        }

        /// <summary>
        /// Reads config off the UI thread and applies the results on the UI thread. A channel counts
        /// as set up only when both of its values are non-empty. Once this completes, a set-up
        /// channel is enabled and ticked, and one that isn't is unticked and disabled with its
        /// setup panel shown.
        /// </summary>
        private void CheckSetups()
        {
            // Captured here on the UI thread. Inside Task.Run, Current is not the form's context,
            // so the callbacks below need this reference to reach the controls.
            var ui = SynchronizationContext.Current;
            Task.Run(() =>
            {
                // Values are read with an empty default, so a missing key counts as not set up.
                // The email values are also passed through Strip, so whitespace-only entries fail
                // too.
                bool setup_SMS = (PSDEV.GetConfigValueString("XeroSMS_API_key", "") != "" && PSDEV.GetConfigValueString("XeroSMS_API_secret", "") != "");
                bool setup_Email = PSDEV.GetConfigValueString("nnSMTPServer", "").Strip() != "" && PSDEV.GetConfigValueString("nnFromEmail", "").Strip() != "";

                // Send blocks the background task until the UI thread has run each callback.
                ui.Send(new SendOrPostCallback(_ =>
                {
                    pnlSetupSMS.Visible = !setup_SMS;
                    cbSMS.Enabled = setup_SMS;
                    cbSMS.Checked = setup_SMS;
                }), null);

                ui.Send(new SendOrPostCallback(_ =>
                {
                    pnlSetupEmail.Visible = !setup_Email;
                    cbEmail.Enabled = setup_Email;
                    cbEmail.Checked = setup_Email;
                }), null);
            });
        }
        /// <summary>
        /// Keys by RptpID, so a report ID seen twice keeps its last description, then sorts by
        /// description. Example: reports {7:"Recall", 3:"Follow-up"} give m_LetterReports [3,7] and
        /// combo items ["Follow-up","Recall"], with index 0 selected. This keeps the two lists
        /// index-aligned.
        /// </summary>
        private void BuildLetterReports()
        {
            m_LetterReports = new List<long>();

            // From ReportCentral, gather Letter-based Reports
            // which are NOT private and have a non-empty AppointmentReason property.
            var lr = CO_DB.frmReportCentral.GetReports(eRptpSrcCategory.RC_APPTREMINDER, false);

            this.edLetterReports.Properties.Items.Clear();
            if (lr.Count == 0)
            {
                // The items were just cleared, so the selection index is -1, which btOK_Click
                // checks to block letters.
                edLetterReports.EditValue = null;
            }
            else
            {
                Dictionary<long, string> SortedResults = new Dictionary<long, string>();

                foreach (var Report in lr)
                {
                    var Props = Report.PropertiesDict;

                    if (Props.IsTrue("AppointmentReason"))
                    {
                        SortedResults.AddOrUpdate(Report.RptpID, Report.rptpdesc);
                    }
                }

                foreach (var kvp in SortedResults.OrderBy(x => x.Value))
                {
                    m_LetterReports.Add(kvp.Key);
                    edLetterReports.Properties.Items.Add(kvp.Value);
                }

                edLetterReports.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Event-handler-shaped overload so the same routine can serve cbPref.SelectedIndexChanged
        /// and the editors' OnModified.
        /// </summary>
        private void UpdateControls(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Applies the combo index to the checkboxes. A single-channel choice only ticks its own
        /// box. The listed two-channel choices set all three boxes, e.g. PREF_SMS_LETTER gives SMS
        /// on, Email off and Letter on. Any index not listed, including -1, leaves the boxes
        /// unchanged.
        /// </summary>
        private void UpdateControls()
        {
            switch (cbPref.SelectedIndex)
            {
                case (int)eReminderPref.PREF_EMAIL:
                    cbEmail.Checked = true;
                    break;

                case (int)eReminderPref.PREF_SMS:
                    cbSMS.Checked = true;
                    break;

                case (int)eReminderPref.PREF_LETTER:
                    cbLetter.Checked = true;
                    break;

                case (int)eReminderPref.PREF_EMAIL_SMS:
                case (int)eReminderPref.PREF_EMAIL_LETTER:
                case (int)eReminderPref.PREF_SMS_EMAIL:
                case (int)eReminderPref.PREF_SMS_LETTER:
                case (int)eReminderPref.PREF_LETTER_EMAIL:
                case (int)eReminderPref.PREF_LETTER_SMS:
                    cbSMS.Checked = cbPref.SelectedIndex == (int)eReminderPref.PREF_SMS_EMAIL
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_SMS_LETTER
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_EMAIL_SMS
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_LETTER_SMS;

                    cbEmail.Checked = cbPref.SelectedIndex == (int)eReminderPref.PREF_EMAIL_SMS
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_EMAIL_LETTER
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_SMS_EMAIL
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_LETTER_EMAIL;

                    cbLetter.Checked = cbPref.SelectedIndex == (int)eReminderPref.PREF_EMAIL_LETTER
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_LETTER_EMAIL
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_SMS_LETTER
                        || cbPref.SelectedIndex == (int)eReminderPref.PREF_LETTER_SMS;

                    break;
            }
        }
        /// <summary>
        /// Builds, for example,
        /// "ReminderPref=2,SendSMS=True,SMSMessage=…,SendEmail=False,SendLetter=True,LetterTemplateID=12".
        /// Text keys are written only for ticked channels and are Base64-encoded, so commas inside
        /// a message cannot split a pair.
        /// </summary>
        public string SaveToString()
        {
            var sb = new StringBuilder();
            sb.Append($"ReminderPref={(int)ReminderPref}");
            sb.Append($",SendSMS={SendSMS}");
            if (SendSMS)
            {
                sb.Append($",SMSMessage={SMSMessage.ToBase64String()}");
            }
            sb.Append($",SendEmail={SendEmail}");
            if (SendEmail)
            {
                sb.Append($",EmailSubject={EmailSubject.ToBase64String()},EmailBody={EmailBody.ToBase64String()}");
            }
            sb.Append($",SendLetter={SendLetter}");
            if (SendLetter)
            {
                sb.Append($",LetterTemplateID={LetterTemplateID}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// ReminderPref is read first and without a presence check. Its setter ticks boxes, and the
        /// explicit Send flags that follow then override those ticks. A missing flag means false,
        /// and message keys are read only when their flag is true, matching what SaveToString
        /// writes.
        /// </summary>
        public void LoadFromString(string Str)
        {
            var kvp = Str.ParseKeyValuePairs();

            ReminderPref = (eReminderPref)int.Parse(kvp["ReminderPref"]);
            SendSMS = false;
            if (kvp.ContainsKey("SendSMS")) SendSMS = bool.Parse(kvp["SendSMS"]);
            if (SendSMS)
            {
                SMSMessage = kvp["SMSMessage"].FromBase64String();
            }
            SendEmail = false;
            if (kvp.ContainsKey("SendEmail")) SendEmail = bool.Parse(kvp["SendEmail"]);
            if (SendEmail)
            {
                EmailSubject = kvp["EmailSubject"].FromBase64String();
                EmailBody = kvp["EmailBody"].FromBase64String();
            }

            SendLetter = false;
            if (kvp.ContainsKey("SendLetter")) SendLetter = bool.Parse(kvp["SendLetter"]);
            // A saved letter ID that is no longer in the current report list turns letters off.
            // The setter then falls back to selecting row 0.
            if (kvp.ContainsKey("LetterTemplateID"))
            {
                long ID = long.Parse(kvp["LetterTemplateID"]);
                if (m_LetterReports.IndexOf(ID) == -1)
                {
                    SendLetter = false;
                }
                LetterTemplateID = ID;
            }
        }

        /// <summary>
        /// Prompts only when closing with OK after edits. Yes keeps the edits for this send and
        /// lets the close go ahead. Cancel and No both keep the form open. No then offers to copy
        /// the edited text into the templates, after which the user presses OK again.
        /// </summary>
        private void frmContactPatient_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK && Modified)
            {
                var m = MessageBoxEx.Show(this, "The template messages have been modified.\nDo you want to use the modified messages just for this report?", "Modified message template",
                    buttons: MessageBoxButtons.YesNoCancel, defaultButton: MessageBoxDefaultButton.Button1);

                if (m == DialogResult.Yes)
                {
                    return;
                }

                if (m == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (m == DialogResult.No)
                {
                    e.Cancel = true;

                    m = MessageBoxEx.Show(this, "Do you want to change the message templates now?", "Modified message template",
                        buttons: MessageBoxButtons.YesNo, defaultButton: MessageBoxDefaultButton.Button1);

                    if (m == DialogResult.Yes)
                    {
                        if (SendSMS)
                        {
                            ucSMSEditor1.MsgTemplate = ucSMSEditor1.Message;
                        }
                        if (SendEmail)
                        {
                            ucEmailEditor1.MsgTemplate = ucEmailEditor1.Message;
                        }

                        // Both editors are cleared even if a channel is unticked, so Modified
                        // reads false and the next OK closes without asking again.
                        ucSMSEditor1.Modified = false;
                        ucEmailEditor1.Modified = false;

                        m_modified = false;
                    }
                }
            }
        }

        /// <summary>
        /// A ticked letter with no report selected shows an error and returns before DialogResult
        /// is set, which keeps the dialog open. Otherwise the edit state is latched before closing
        /// so that FormClosing can see it.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (SendLetter && edLetterReports.SelectedIndex == -1)
            {
                edLetterReports.ErrorText = "Letter reports not set up, cannot send Letters";
                edLetterReports.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                edLetterReports.ShowPopup();
                return;
            }

            m_modified = Modified;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes with Cancel, which skips the closing prompt because that prompt only runs for OK.
        /// </summary>
        private void lbSetupSMS_Click(object sender, EventArgs e)
        {
            m_modified = Modified;
            this.DialogResult = DialogResult.Cancel;
            this.Close();

        }

        private void lbSetupEmail_Click(object sender, EventArgs e)
        {
            m_modified = Modified;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Unpacks cContactPatientInfo into the full overload.
        /// </summary>
        public static bool SendAppMessage(long app_id, bool IsReminder, cContactPatientInfo info, out string Messages, bool SendToStaffInstead = false)
        {
            return SendAppMessage(app_id, IsReminder, info.ReminderPref, info.SendSMS, info.SMSMessage, info.SendEmail, info.EmailSubject, info.EmailBody, info.SendLetter,
                info.LetterTemplateID, out Messages, SendToStaffInstead);
        }

        /// <summary>
        /// Each ticked channel is sent on its own, and a failure in one does not stop the others.
        /// The method returns false if any channel fails. Msgs gets one line per failed channel,
        /// separated by blank lines, and is empty on full success. SendToStaffInstead sends to the
        /// appointment's master staff member instead of the patient and is also passed to the
        /// reminder-data lookup.
        /// </summary>
        public static bool SendAppMessage(long app_id, bool IsReminder, eReminderPref ReminderPref, bool SendSMS, string SMSMessage, bool SendEmail, string EmailSubject,
                string EmailBody, bool SendLetter, long LetterTemplateID,
                out string Msgs,
                bool SendToStaffInstead = false)
        {
            Msgs = "";
            long pat_id = DataBase.GetAppPatID(app_id);

            cPatient pat = DataBase.GetPatient(DataBase.GetAppPatID(app_id));
            var sbMsgs = new StringBuilder();

            cAppointment app = DataBase.GetAppointment(app_id);

            cStaff aStaff = DataBase.GetStaff(app.MasterSLPID);
            cStaff aLoggedStaff = DataBase.GetLoggedStaff();

            var AddDetails = CO_DB.frmAppointmentEd.GetAppointmentReminderData(app_id, SendToStaffInstead, aStaff as cMasterStaff, aLoggedStaff as cMasterStaff);

            bool success = true;

            if (SendSMS)
            {
                cPatientSMSMessage sms = new cPatientSMSMessage();

                sms.pat_id = pat_id;
                // A patient SMS goes to patphPh2, while a staff SMS goes to stfPhone.
                sms.Phone = SendToStaffInstead ? aStaff.stfPhone : pat.patphPh2;
                sms.IsUnicode = false;
                sms.cstName = SendToStaffInstead ? aStaff.stfFirstName + " " + aStaff.stfSurName : pat.ShortName;

                sms.smsAppID = app_id;

                if (IsReminder)
                {
                    sms.smsAppointmentReminderID = app_id;
                    // HasFlag tests whether the preference includes the SMS bits. For example,
                    // ReminderPref PREF_EMAIL with SendSMS ticked gives Opportunistic, because SMS
                    // is outside the preference.
                    sms.smsReminderType = (int)(ReminderPref.HasFlag(eReminderPref.PREF_SMS) ? eReminderType.None : eReminderType.Opportunistic);
                    sms.smsType = (int)eSMSType.SMSTYPE_APPOINTMENT;
                }
                else
                {
                    sms.smsAppointmentReminderID = 0;
                    sms.smsAppReminderType = ReminderPref.HasFlag(eReminderPref.PREF_SMS) ? eReminderType.Scheduled : eReminderType.Opportunistic;
                    sms.smsType = (int)eSMSType.SMSTYPE_NOTIFICATION;
                }

                // Markers in the text are replaced from the appointment's reminder data before
                // sending.
                string MessageBody = PSUtils.Misc.ReplaceMarkers(SMSMessage, AddDetails);

                var SMSResponse = CommsSend.SendSMS(MessageBody, sms);

                if (SMSResponse.success == false)
                {
                    success = false;
                    sbMsgs.Append($"SMS: {SMSResponse.error}\r\n\r\n");
                }
            }

            if (SendEmail)
            {
                cContactPatientEmail txEmSend = new cContactPatientEmail();

                txEmSend.PatientID = pat_id;
                if (SendToStaffInstead == false)
                {
                    txEmSend.Recipient = pat.patphEmail;
                    txEmSend.RecipientName = pat.ShortName;
                }
                else
                {
                    txEmSend.Recipient = aStaff.stfEmailAddress;
                    txEmSend.RecipientName = aStaff.stfFirstName + " " + aStaff.stfSurName;
                }

                if (IsReminder)
                {
                    txEmSend.AppReminderID = app_id;
                    // Same rule as SMS: None when the preference includes email, otherwise
                    // Opportunistic. The ID goes in the reminder fields for reminders and in the
                    // notification fields otherwise.
                    txEmSend.ReminderType = ReminderPref.HasFlag(eReminderPref.PREF_EMAIL) ? eReminderType.None : eReminderType.Opportunistic;

                    txEmSend.NotificationID = 0;
                    txEmSend.NotificationType = eReminderType.None;
                }
                else
                {
                    txEmSend.AppReminderID = 0;
                    txEmSend.ReminderType = eReminderType.None;

                    txEmSend.NotificationID = app_id;
                    txEmSend.NotificationType = ReminderPref.HasFlag(eReminderPref.PREF_EMAIL) ? eReminderType.None : eReminderType.Opportunistic;
                }

                var Att = new List<cEmailAttachment>();

                txEmSend.MessageSubject = Misc.ReplaceMarkers(EmailSubject, AddDetails);

                // New 26/06/2024. If the body contains base64 images, extract them to attachments and remove from the body.
                EmailBody = DevExUtils.CrunchEmailBody(EmailBody, out Att);

                txEmSend.MessageBody = Misc.ReplaceMarkers(EmailBody, AddDetails);
                // HTML detection runs on the crunched body before marker replacement.
                txEmSend.MessageBodyIsHtml = EmailBody.ContainsHtmlTags();

                // Font size comes from the staff calendar options, with 8 as the default. HTML
                // bodies get it through a stylesheet, and plain text gets it through
                // TidyMessageText.
                int RichEditDefaultFontSize = XMLHelpers.GetXMLValue(DataBase.StaffCalendarOptions, "RichEditDefaultFontSize", 8);

                if (txEmSend.MessageBodyIsHtml)
                {
                    program.AddStyleSheet(ref txEmSend.MessageBody, "font-size", $"{RichEditDefaultFontSize.ToString()}pt");
                }
                else
                {
                    txEmSend.MessageBody = txEmSend.MessageBody.TidyMessageText( true, FontSize:RichEditDefaultFontSize);
                }

                string err = "";
                bool r = Email.SendEmail(txEmSend, MessageHTML:txEmSend.MessageBody, DevExUtils.PrefixApplicationLogo(), Attachments:Att, Errors: out err);

                if (!r)
                {
                    success = false;
                    sbMsgs.Append($"Email : '{err}'\r\n\r\n");
                }
            }

            if (SendLetter)
            {
                // An ID of 0, which the LetterTemplateID getter returns when no reports exist,
                // skips the letter without marking a failure.
                if (LetterTemplateID != 0)
                {
                    // The report form prints the letter with email off, using the per-report
                    // letter printer and the reminder data passed as MergeKV. Any exception marks
                    // a failure and adds its message, and the form is always disposed.
                    var lr = new frmReportCentral(eRptpSrcCategory.RC_APPTREMINDER);
                    try
                    {
                        string MergeKV = RowsToKV(AddDetails);

                        cReportProfile rpt = DataBase.GetReportProfile(LetterTemplateID);

                        lr.ReportProfileProperties = $"Email=false;Print=true;PrinterName={XMLHelpers.GetAppOption(XMLHelpers.AllOptions, eOptions.XP_LETTER_PRINTER, rpt.ID.ToString())};MergeKV={MergeKV}";

                        lr.HelperProcessAction(rpt, "Clinic Office", true);
                    }

                    catch (Exception ex)
                    {
                        success = false;
                        sbMsgs.Append($"Letter : '{ex.Message}\r\n\r\n");
                    }

                    finally
                    {
                        lr.Dispose();
                    }
                }

            }

            Msgs = sbMsgs.ToString();

            return success;
        }

        public static bool SendRecallReminder(long recall_id, cContactPatientInfo info, out string Messages)
        {
            return SendRecallReminder(recall_id, info.ReminderPref, info.SendSMS, info.SMSMessage, info.SendEmail, info.EmailSubject, info.EmailBody, info.SendLetter, info.LetterTemplateID, out Messages);
        }
        public static bool SendRecallReminder(long recall_id, eReminderPref ReminderPref, bool SendSMS, string SMSMessage, bool SendEmail, string EmailSubject, string EmailBody, bool SendLetter, long LetterTemplateID,
         out string Msgs)
        {
            Msgs = "";
            return true;
        }

        public static bool SendPerMessage(long per_id, cContactPatientInfo info, out string Messages)
        {
            return SendPerMessage(per_id, info.ReminderPref, info.SendSMS, info.SMSMessage, info.SendEmail, info.EmailSubject, info.EmailBody, info.SendLetter, info.LetterTemplateID, out Messages);
        }

        public static bool SendPerMessage(long per_id, eReminderPref ReminderPref, bool SendSMS, string SMSMessage, bool SendEmail, string EmailSubject, string EmailBody, bool SendLetter, long LetterTemplateID,
         out string Msgs)
        {
            Msgs = "";
            return true;
        }

        /// <summary>
        /// Values not listed return an empty string, the same as None.
        /// </summary>
        public static string GetReminderTypeDesc(eReminderType ReminderType)
        {
            switch (ReminderType)
            {
                case eReminderType.None: return "";
                case eReminderType.Scheduled: return "Reminder";
                case eReminderType.Opportunistic: return "Notification";
                case eReminderType.Courtesy: return "Courtesy Reminder";
                case eReminderType.Manual: return "Ad-hoc Notification";
            }

            return "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. In each panel the last control added docks first, so pnlMain reads
        /// top to bottom as: preference row, SMS setup notice, SMS block, email setup notice, email
        /// block filling the rest, and the letter row at the bottom. btOK has no DialogResult, so
        /// btOK_Click decides whether the dialog closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlAppReminderOps = new System.Windows.Forms.Panel();
            this.pnlSetupSMS = new System.Windows.Forms.Panel();
            this.pnlSetupEmail = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.imgInfo2 = new System.Windows.Forms.PictureBox();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.lbSetupSMS = new DraraTix.HyperlinkLabel();
            this.lbSetupSMS2 = new DraraTix.HyperlinkLabel();
            this.lbSetupEmail = new DraraTix.HyperlinkLabel();
            this.lbSetupEmail2 = new DraraTix.HyperlinkLabel();
            this.cbPref = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSMS = new DevExpress.XtraEditors.CheckEdit();
            this.cbEmail = new DevExpress.XtraEditors.CheckEdit();
            this.cbLetter = new DevExpress.XtraEditors.CheckEdit();
            this.ucSMSEditor1 = new ucSMSEditor();
            this.ucEmailEditor1 = new ucEmailEditor1();
            this.edLetterReports = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);

            this.SuspendLayout();

            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;

            this.label3.Name = "label3";
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbPref.Name = "cbPref";
            this.cbPref.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPref.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPref.SelectedIndexChanged += new System.EventHandler(this.UpdateControls);
            this.pnlAppReminderOps.Name = "pnlAppReminderOps";
            this.pnlAppReminderOps.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAppReminderOps.Height = 30;
            this.pnlAppReminderOps.Controls.Add(this.cbPref);
            this.pnlAppReminderOps.Controls.Add(this.label3);

            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgInfo.Width = 24;
            this.label9.Name = "label9";
            this.label9.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSetupSMS.Name = "lbSetupSMS";
            this.lbSetupSMS.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSetupSMS.Click += new System.EventHandler(this.lbSetupSMS_Click);
            this.lbSetupSMS2.Name = "lbSetupSMS2";
            this.lbSetupSMS2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSetupSMS2.Click += new System.EventHandler(this.lbSetupSMS_Click);
            this.pnlSetupSMS.Name = "pnlSetupSMS";
            this.pnlSetupSMS.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetupSMS.Height = 28;
            this.pnlSetupSMS.Visible = false;
            this.pnlSetupSMS.Controls.Add(this.lbSetupSMS2);
            this.pnlSetupSMS.Controls.Add(this.lbSetupSMS);
            this.pnlSetupSMS.Controls.Add(this.label9);
            this.pnlSetupSMS.Controls.Add(this.imgInfo);

            this.cbSMS.Name = "cbSMS";
            this.cbSMS.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbSMS.Properties.Caption = "SMS";
            this.ucSMSEditor1.Name = "ucSMSEditor1";
            this.ucSMSEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 160;
            this.panel1.Controls.Add(this.ucSMSEditor1);
            this.panel1.Controls.Add(this.cbSMS);

            this.imgInfo2.Name = "imgInfo2";
            this.imgInfo2.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgInfo2.Width = 24;
            this.label2.Name = "label2";
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSetupEmail.Name = "lbSetupEmail";
            this.lbSetupEmail.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSetupEmail.Click += new System.EventHandler(this.lbSetupEmail_Click);
            this.lbSetupEmail2.Name = "lbSetupEmail2";
            this.lbSetupEmail2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSetupEmail2.Click += new System.EventHandler(this.lbSetupEmail_Click);
            this.pnlSetupEmail.Name = "pnlSetupEmail";
            this.pnlSetupEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetupEmail.Height = 28;
            this.pnlSetupEmail.Visible = false;
            this.pnlSetupEmail.Controls.Add(this.lbSetupEmail2);
            this.pnlSetupEmail.Controls.Add(this.lbSetupEmail);
            this.pnlSetupEmail.Controls.Add(this.label2);
            this.pnlSetupEmail.Controls.Add(this.imgInfo2);

            this.cbEmail.Name = "cbEmail";
            this.cbEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbEmail.Properties.Caption = "Email";
            this.ucEmailEditor1.Name = "ucEmailEditor1";
            this.ucEmailEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Controls.Add(this.ucEmailEditor1);
            this.panel2.Controls.Add(this.cbEmail);

            this.cbLetter.Name = "cbLetter";
            this.cbLetter.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbLetter.Properties.Caption = "Letter";
            this.label1.Name = "label1";
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.edLetterReports.Name = "edLetterReports";
            this.edLetterReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edLetterReports.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.panel4.Name = "panel4";
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Height = 30;
            this.panel4.Controls.Add(this.edLetterReports);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.cbLetter);

            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Controls.Add(this.panel2);
            this.pnlMain.Controls.Add(this.pnlSetupEmail);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.pnlSetupSMS);
            this.pnlMain.Controls.Add(this.pnlAppReminderOps);
            this.pnlMain.Controls.Add(this.panel4);

            this.label4.Name = "label4";
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.btOK.Name = "btOK";
            this.btOK.Text = "OK";
            this.btOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.btCancel.Name = "btCancel";
            this.btCancel.Text = "Cancel";
            this.btCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panel3.Name = "panel3";
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Width = 8;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Height = 40;
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(8);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Controls.Add(this.panel3);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Controls.Add(this.label4);

            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(640, 600);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmContactPatient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContactPatient_FormClosing);

            this.ResumeLayout(false);
        }
    }
}
