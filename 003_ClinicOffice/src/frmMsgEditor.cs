/*
 * Hosts a message form that composes a new staff message or opens an existing one for reading,
 * replying, deleting and snoozing its reminder. The constructor picks the mode: a null message
 * starts a new one, and an existing one opens only if the logged-in staff member is still in its
 * unread list. Once the form is shown it registers as a change observer and broadcasts a delete
 * signal for its own message ID, and any other open editor on that ID closes through
 * OnChangeNotification. A new message is sent either by the Send button or by answering Yes when
 * closing. The m_cancelClicked flag lets any path that has already sent or cancelled close without
 * that prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DraraTix;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraBars;
using System.Drawing.Printing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;

namespace ClinicOffice 
{

	public class frmMsgEditor: XtraForm, IChangeObserver 
    {
        private cMsg m_loadedMsg;              // set only when a new msg was loaded specifically (via Id). SSH version of loaded msg is not modified.
        /// <summary>
        /// Returns 0 while no message is held, and that 0 is the ID the link lookups in BuildLinks
        /// receive.
        /// </summary>
        public long LoadedMsgID         { get { return (m_loadedMsg == null) ? 0 : m_loadedMsg.ID; } }

        private cLink m_link;                  // only used for new msg, attach next to the msg.
        /// <summary>
        /// Setting the link rebuilds the link panel at once. The link lookups for LoadedMsgID are
        /// tried first, so the new link shows only when none of them returns a match.
        /// </summary>
        public cLink MsgLink            { get { return m_link; } set { m_link = value; BuildLinks(m_link); } }

        PopupMenu m_popupSnooze;
        /// <summary>
        /// Decides between new-message and existing-message handling in Shown, FormClosing,
        /// OnChangeNotification and btOK_Click.
        /// </summary>
        bool m_isNewMsg;
        /// <summary>
        /// When true, FormClosing returns at once, so no "send new message?" prompt appears.
        /// </summary>
        private bool m_cancelClicked;

        private System.ComponentModel.IContainer components;
        private LabelControl label1;
        private LabelControl label2;
        private MemoEdit edNotes;
        private CheckEdit cbRequestReceipt;
        private CheckEdit cbUrgent;
        private RadioGroup rgWhenToSend;
        private DateEdit edSendDate;
        private ucStaffCheckedListBox ucStaffCheckedListBox1;
        private SimpleButton btCancel;
        private SimpleButton btOK;
        private PopupContainerEdit edTo;
        private PopupContainerControl popupContainerControl1;
        private TextEdit edFrom;
        private LabelControl label3;
        private PanelControl panel1;
        private PanelControl pnlNewMsg;
        private PanelControl pnlBottom;
        private SimpleButton btReply;
        private SimpleButton btDelete;
        private TextEdit edRecipients;
        private PanelControl pnlReceipts;
        private CheckedListBoxControl clbxReceipts;
        private LabelControl label4;
        private CheckEdit cbSaveMsg;
        private PanelControl pnlReminder;
        private PanelControl pnlLinks;
        private DraraTix.HyperlinkLabel lbLink1;
        private PictureBox imgLink1;
        private ContextMenuStrip menuLinks;
        private MyPerLookupEdit perLookupEdit1;
        private LabelControl lbRefPatient;
        private DraraTix.CaptionBar captionBar1;
        private DateEdit edReminder;
        private PanelControl panel2;
        private DropDownButton btSnooze;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lbStatusStrip;

		public frmMsgEditor(cMsg Msg)
		{
            m_cancelClicked = false;
			InitializeComponent();
            BuildPopupSnooze();
            BuildLinks(null);
            // The receipt checkbox is offered only when the system setting leaves the choice to
            // the user.
            if (SystemSettings.Messages.ReadReceiptMode != MsgReadReceiptMode.UserChoice)      cbRequestReceipt.Visible = false;
            // TotalDays can be fractional, so a 36-hour wait shows as "Receipts from 1.5 day(s):".
            label4.Text = "Receipts from " + SystemSettings.Messages.ReceiptWaitDuration.TotalDays + " day(s):";
            LayoutSetup.BigFonts(this);

            if (Msg == null)
            {
                // New
                cbRequestReceipt.Text = SystemSettings.Messages.ReadReceiptMode switch
                {
                    MsgReadReceiptMode.RequireReceipt =>         "Receipt required",
                    MsgReadReceiptMode.DoNotAskForReceipt =>     "Do not request receipt",
                    _ =>                                         "Request Receipt",
                };
                m_isNewMsg = true;
                m_loadedMsg = new cMsg();
                pnlNewMsg.Visible = true;
                pnlBottom.Visible = false;
                pnlReceipts.Visible = false;

                ucStaffCheckedListBox1.ShowAvailableOnly = true;
                m_loadedMsg.SenderId = DataSource.StaffCache.StaffData.LoggedInStaff.ID;
                BrilanorDataLoad.MakeLogRecord("New Msg", LogMsgMode.Create, LogUserSource.CurrentStaff, LogIPSource.WorkstationIP);
                // The automatic subject is the current time plus the Windows user name, such as
                // "14:05 jsmith". That gives SendNewMsg's empty-subject check a value to pass.
                m_loadedMsg.Subject = String.Format("{0} {1}", DateTime.Now.ToString("HH:mm"), System.Environment.UserName);
                BrilanorDataLoad.MakeLogRecord("New Msg Auto Subject = " + m_loadedMsg.Subject, LogMsgMode.Create, LogUserSource.CurrentStaff, LogIPSource.WorkstationIP);
                edFrom.Text = DataSource.StaffCache.StaffData.LoggedInStaff.FullName;
                edNotes.Focus();
                this.Text = "New Message";
            }
            else
            {
                Msg.BufferData();
                this.Text = "Message";
                m_isNewMsg = false;
                // The message opens for editing only while the logged-in staff member is still in
                // its unread list. Otherwise the form closes as soon as it is shown, with the
                // prompt suppressed.
                if (Msg.ListUnreadIds.Contains(DataSource.StaffCache.StaffData.LoggedInStaff.ID))
                {
                    m_loadedMsg = Msg;
                    pnlNewMsg.Visible = false;
                    pnlBottom.Visible = true;
                    SetupToEdit();
                }
                else 
                {
                    // drop-thru
                    m_cancelClicked = true; 
                }
            }

		}

        /// <summary>
        /// The parameterless form passes null, so it always opens in new-message mode.
        /// </summary>
        public frmMsgEditor() : this(null)
        {
        }

        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            // New messages and forms with no message ignore notifications. Only a delete signal
            // for the held message ID closes the form.
            if (Infos == null || m_loadedMsg == null || m_isNewMsg) return;
            foreach (var info in Infos)
            {
                // another editor opened the same message
                if (info.ChangeType == cMsg.ChangeDeleted && info.ID == m_loadedMsg.ID)
                {
                    // Set before Close so the close does not raise the send prompt.
                    m_cancelClicked = true;
                    Close();
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike the constructor, this does not check the unread list, so the message opens even
        /// when the logged-in staff member is not in it. It resets the cancel flag and rebuilds
        /// links now that LoadedMsgID is no longer 0.
        /// </summary>
        public void SetupForExistingMessage(cMsg Msg)
        {
            m_loadedMsg = Msg;
            m_isNewMsg = false;
            m_cancelClicked = false;
            this.Text = "Message";
            pnlNewMsg.Visible = false;
            pnlBottom.Visible = true;
            SetupToEdit();
            BuildLinks(null);
        }

        private void frmMsgEditor_Shown(object sender, EventArgs e)
        {
            // A null message here means the constructor refused the message, or Cancel was
            // clicked, so the form closes right after showing.
            if (m_loadedMsg == null) { Close(); return; }
            if (m_isNewMsg) edNotes.Focus();

            // The form registers before broadcasting, and the broadcast tells other open editors
            // of this message ID to close.
            DataSource.ChangeSignalSender.AddObserver(this, false);
            cChangeInfo[] infos = cChangeInfo.MassApply(cMsg.ChangeDeleted, m_loadedMsg.ID);
            DataSource.ChangeSignalSender.SendSignal(infos);
        }

        private void frmMsgEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Send, Cancel, Reply, refusal in the constructor and remote-delete closes all set the
            // flag first and skip the prompt.
            if (m_cancelClicked) return;
            if (m_isNewMsg)
            {
                // we got here because user closed without Send or OK
                if (m_loadedMsg != null)
                {
                    // Yes sends and then closes, No closes without sending, and Cancel keeps the
                    // form open through e.Cancel.
                    var rslt = MessageBox.Show("Do you want to send new message?", "Message Editor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (rslt == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else if (rslt == DialogResult.Yes)
                    {
                        SendNewMsg();
                    }
                } 
            }
        }

        private void frmMsgEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unregisters so a closed form receives no more change signals.
            DataSource.ChangeSignalSender.RemoveObserver(this);
        }

        /// <summary>
        /// Fills menuLinks with snooze targets for today through 11 days ahead (i = 0..11), each at
        /// midnight, and wires each one to SnoozeClick.
        /// </summary>
        private void BuildPopupSnooze()
        {
            menuLinks.Items.Clear();
            string[] lines = new string[12];
            for (int i = 0; i < 12; i++) lines[i] = CalcDate((int)i, 0);
            lines = MiscUtils.RemoveDups(lines);
            for (long i = 0; i < lines.Length; i++)
            {
                ToolStripMenuItem mi = new() { Text = lines[i] };
                mi.Click += new EventHandler(SnoozeClick);
                menuLinks.Items.Add(mi);
            }
        }

        /// <summary>
        /// Truncates the local time to midnight, adds d days and m minutes, and formats the result
        /// as "DayOfWeek yyyy-MM-dd HH:mm tag". The tag is "(today)" for d = 0, "(tomorrow)" for d
        /// = 1, and empty otherwise. SnoozeClick depends on the date being the second
        /// space-separated field.
        /// </summary>
        private string CalcDate(int d, int m)
        {
            DateTime dt2 = DateTime.UtcNow.ToLocalTime();
            dt2 = new DateTime(dt2.Year, dt2.Month, dt2.Day, 0, 0, 0);
            dt2 = dt2.AddDays((double)d);
            dt2 = dt2.AddMinutes(m);
            return String.Format("{0} {1} {2} {3}", dt2.DayOfWeek, dt2.ToString("yyyy-MM-dd"), dt2.ToString("HH:mm"), d==0?"(today)":d==1?"(tomorrow)":"");
        }

        private void SnoozeClick(object Sender, EventArgs e)
        {
            // usually the date is displayed in the edReminder control but need new if there is more than 1 msg displayed.
            bool useEdField = m_loadedMsg != null;
            // Takes the "yyyy-MM-dd" field of the menu text and drops the dashes, which gives a
            // yyyyMMdd integer.
            int i = Convert.ToInt32(((ToolStripMenuItem)Sender).Text.Split(' ')[1].Replace("-", ""));
            DateTime Dt2 = DateTime.MinValue;
            if (useEdField)
                Dt2 = DateTime.Parse(edReminder.EditValue.ToString());
            else
                Dt2 = DateTime.Now;

            // Splits the integer into year (i / 10000), month (middle two digits) and day (last
            // two digits). It keeps the hour, minute and second of the base time, so only the date
            // moves.
            Dt2 = new DateTime(i / 10000, (i % 10000)/100, i % 100, Dt2.Hour, Dt2.Minute, Dt2.Second);

            if (useEdField)
                edReminder.EditValue = Dt2;
            else
                DataSource.Msgs.UpdateMsgReminderFromSnooze(m_loadedMsg.ID, Dt2, DataSource.StaffCache.StaffData.LoggedInStaff.ID);

        }

        /// <summary>
        /// Checks link kinds in a fixed order: report, ad-hoc filter, pre/post treatment, recall,
        /// then memo. For each kind the link stored for LoadedMsgID wins over aLink, and the first
        /// match fills the panel and returns. Memo has no aLink fallback. If nothing matches, the
        /// panel stays hidden at height 0.
        /// </summary>
        private void BuildLinks(cLink aLink)
        {
            pnlLinks.Visible = false;
            pnlLinks.Height = 0;
            lbLink1.Visible = false;
            imgLink1.Visible = false;
            cDistributableLinkReport reportLink = null;

            if (DataSource.Msgs.LinkedReports(LoadedMsgID) is cDistributableLinkReport dreport)
                reportLink = dreport;
            else
                reportLink = aLink as cDistributableLinkReport;

            if (reportLink != null)
            {
                pnlLinks.Visible = true;
                pnlLinks.Height = 40;
                lbLink1.Visible = true;
                lbLink1.Tag = reportLink;
                lbLink1.Text = reportLink.Report.BuildToolTip;
                Image img;
                // PDF reports get the PDF icon, and every other report type gets the CSV icon.
                if (reportLink.Report.ReportType == eReportType.ePDF)
                {
                    img = DevExpress.Utils.ResourceImageHelper.CreateBitmapFromResources("ClinicOffice.Images.pdf.png", this.GetType().Assembly);
                }
                else 
                {
                    img = DevExpress.Utils.ResourceImageHelper.CreateBitmapFromResources("ClinicOffice.Images.csvIcon64.png", this.GetType().Assembly);
                }
                imgLink1.Image = img;
                imgLink1.Visible = true;
                return;
            }

            cAdHocFilter filter = null;
            if (DataSource.Msgs.LinkedFilter(LoadedMsgID) is cAdHocFilter hfilter) 
                filter = hfilter;
            else
                filter = aLink as cAdHocFilter;

            if (filter != null)
            {
                pnlLinks.Visible = true;
                pnlLinks.Height = 40;
                lbLink1.Visible = true;
                lbLink1.Tag = filter;
                lbLink1.Text = filter.BuildDetails;
                imgLink1.Image = DevExpress.Utils.ResourceImageHelper.CreateBitmapFromResources("ClinicOffice.Images.468-largeIcons.png", this.GetType().Assembly);
                imgLink1.Visible = true;
                return;
            }

            cTableLinkLocationsMakeup prepost = null;
            if (DataSource.Msgs.LinkedPrePostTreatment(LoadedMsgID) is cTableLinkLocationsMakeup linkedPrePost)
                prepost = linkedPrePost;
            else
                prepost = aLink as cTableLinkLocationsMakeup;

            if (prepost != null)
            {
                pnlLinks.Visible = true;
                pnlLinks.Height = 40;
                lbLink1.Visible = true;
                lbLink1.Tag = prepost;
                lbLink1.Text = prepost.BuildDetails;
                imgLink1.Image = DevExpress.Utils.ResourceImageHelper.CreateBitmapFromResources("ClinicOffice.Images.468-largeIcons.png", this.GetType().Assembly);
                imgLink1.Visible = true;
                return;
            }

            cTableLinkRecallSystem recall = null;
            if (DataSource.Msgs.LinkedRecall(LoadedMsgID) is cTableLinkRecallSystem linkedRecall)
                recall = linkedRecall;
            else
                recall = aLink as cTableLinkRecallSystem;

            if (recall != null)
            {
                pnlLinks.Visible = true;
                pnlLinks.Height = 40;
                lbLink1.Visible = true;
                lbLink1.Tag = recall;
                lbLink1.Text = recall.BuildDetails;
                imgLink1.Image = DevExpress.Utils.ResourceImageHelper.CreateBitmapFromResources("ClinicOffice.Images.568-largeIcons.png", this.GetType().Assembly);
                imgLink1.Visible = true;
                return;
            }

            if (DataSource.Msgs.LinkedMemo(LoadedMsgID) is cLinkMemo memo)
            {
                pnlLinks.Visible = true;
                pnlLinks.Height = 40;
                lbLink1.Visible = true;
                lbLink1.Tag = memo;
                lbLink1.Text = memo.BuildDetails;
                imgLink1.Image = DevExpress.Utils.ResourceImageHelper.CreateBitmapFromResources("ClinicOffice.Images.memo.bmp", this.GetType().Assembly);
                imgLink1.Visible = true;
                return;
            }
        }

        private void UpdateFormHeight()
        {
            // With the bottom panel showing, the height is 560 + 40 = 600. Otherwise it is 560 +
            // 70 = 630 from the new-message panel.
            this.Height = this.pnlBottom.Visible ? 560 + pnlBottom.Height : 560 + pnlNewMsg.Height;
        }

        
        /// <summary>
        /// Fills the held message from the form and adds recipients. Per the comment on that step,
        /// adding them saves the message. Any pending link is then attached by the message ID. From
        /// the command line an empty subject throws, while in the UI it shows a box and nothing is
        /// sent.
        /// </summary>
        public void SendNewMsg()
        {        

            if (string.IsNullOrEmpty(m_loadedMsg.Subject))
            {
                if (TBD.CommandLine)
                    throw new Exception("Subject is empty - not sent");
                else 
                {
                    XtraMessageBox.Show("Subject is empty - not sent.");
                    return;
                }
            }

            // Purpose is cleared first. In UserChoice mode a checked box stores the receipt marker
            // in Purpose. In RequireReceipt mode only RequiresReceipt is set.
            m_loadedMsg.Purpose = "";
            if (SystemSettings.Messages.ReadReceiptMode == MsgReadReceiptMode.RequireReceipt)      m_loadedMsg.RequiresReceipt = true;
            else if (SystemSettings.Messages.ReadReceiptMode == MsgReadReceiptMode.UserChoice)     m_loadedMsg.Purpose = cbRequestReceipt.Checked ? cMsg.kUserRequestsReceiptPurposeMarker : "";

            // Index 0 ("Send now") uses the current local time, and "Send later" uses the picked
            // date.
            m_loadedMsg.SentDate = (rgWhenToSend.SelectedIndex == 0) ? DateTime.UtcNow.ToLocalTime() : edSendDate.DateTime;
            // The typed text goes in before the recipients, since adding them saves the message.
            m_loadedMsg.MsgText = edNotes.Text;

            List<long> recipients = new();
            // recs collects clinician IDs as ";id;" so that staff IDs already added as clinicians
            // are skipped. The surrounding semicolons stop 5 from matching 15. For example,
            // clinicians {5} and staff {5, 8} give recs ";5;" and recipients [5, 8].
            string recs = ";";
            foreach (var x in ucStaffCheckedListBox1.CheckedClinicianIds)
            {
                recs += x + ";";
                var s = DataSource.StaffCache.StaffData.CachedActiveClinicians.Where(z => z.ID == x).FirstOrDefault();
                recipients.Add(s.ID);
            }
            foreach (var x in ucStaffCheckedListBox1.CheckedStaffIds)
            {
                if (!recs.Contains(";" + x + ";"))
                {
                    var s = DataSource.StaffCache.StaffData.CachedActiveStaff.Where(z => z.ID == x).FirstOrDefault();
                    recipients.Add(s.ID);
                }
            }

            foreach (var r in recipients) m_loadedMsg.ListRecipientIds.Add(r);                   // Adding recipients saves message immediately
            // Urgent gives weight 9 and normal gives 1. SetupToEdit shows the urgent box only when
            // weight is above 3.
            m_loadedMsg.Weight = cbUrgent.Checked ? 9 : 1;

            // insert link
            if (m_link != null)
            {
                // Linking uses the message ID, so it follows the recipient step. The link is
                // cleared afterward so it is not attached again.
                DataSource.Msgs.LinkUnlinkMsg(m_loadedMsg.ID, m_link, true);
                m_link = null;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // For an existing message the button reads "Close" and only closes. For a new message
            // it sends first, and the flag then stops FormClosing from sending again.
            if (m_isNewMsg) SendNewMsg();
            m_cancelClicked = true;
            Close();        // we are already closing the form and will not send again.
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Dropping the message makes LoadedMsgID return 0, and the flag skips the send prompt.
            m_loadedMsg = null;
            m_cancelClicked = true;
            Close();
        }

        private void rgWhenToSend_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The date picker shows only for "Send later".
            edSendDate.Visible = !(rgWhenToSend.SelectedIndex == 0);
            UpdateFormHeight();
        }

        /// <summary>
		/// set before the form is shown in order to change a textbox to be readonly
		/// </summary>
		public long SingleRecipient 
        { 
            // Stores the recipient ID in edTo.Tag, shows that staff member's full name, and locks
            // the field.
            set 
            {
                edTo.ReadOnly = true;
                edTo.Tag = value;
                edTo.Text = DataSource.StaffCache.StaffData.GetStaff(value).FullName;            
            } 
        }

        public string MessageText
		{
			get { return edNotes.Text; }
			set { edNotes.Text = value; }
		}

        private void cbRequestReceipt_CheckedChanged(object sender, EventArgs e)
        {
            // The receipt list panel follows the checkbox, and the form height is recomputed.
            pnlReceipts.Visible = cbRequestReceipt.Checked;
            UpdateFormHeight();
        }

        private void clbxReceipts_ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e)
        {
            // The click never changes the box in the list. It only toggles the stored receipt for
            // that staff entry.
            e.Cancel = true;
            if (m_loadedMsg != null)
            {
                var kk = clbxReceipts.GetItem(e.Index);
                if (kk is cStaffReceiptEntry sr)
                    DCMsgs.ToggleOnlyMsgReceipt(m_loadedMsg.ID, sr.StaffId, DataSource.StaffCache.StaffData.LoggedInStaff.ID);
            }
        }

        /// <summary>
        /// Detaches at most one link, the first found among report, filter, pre/post and recall,
        /// and hands it to Limbo with the recipient list taken before deletion. It then marks the
        /// message deleted for the logged-in staff member. The form closes even when no message is
        /// held.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            if (m_loadedMsg != null)
            {
                var recips = m_loadedMsg.RecipientsWithotSenderAlso;
                var link = DataSource.Msgs.LinkedReports(m_loadedMsg.ID);
                link ??= DataSource.Msgs.LinkedFilter(m_loadedMsg.ID);
                link ??= DataSource.Msgs.LinkedPrePostTreatment(m_loadedMsg.ID);
                link ??= DataSource.Msgs.LinkedRecall(m_loadedMsg.ID);
                if (link != null)
                {
                    DataSource.Msgs.LinkUnlinkMsg(m_loadedMsg.ID, link, false);
                    Limbo.AddOrphanLink(m_loadedMsg, link, recips);
                }
                DataSource.Msgs.MarkDeletedMessage(m_loadedMsg.ID, DataSource.StaffCache.StaffData.LoggedInStaff.ID);
            }
            Close();
        }

        /// <summary>
        /// Creates the reply through ReplyTo and opens it modally in a second editor.
        /// SetupForExistingMessage runs there, so the unread-list check does not block the reply.
        /// This form then closes.
        /// </summary>
        private void btReply_Click(object sender, EventArgs e)
        {
            if (m_loadedMsg != null)
            {
                cMsg m = DataSource.Msgs.ReplyTo(m_loadedMsg.ID, DataSource.StaffCache.StaffData.LoggedInStaff.ID);
                frmMsgEditor frm = new(m);
                frm.SetupForExistingMessage(m);
                DLG.ShowDialog(frm);
                m_cancelClicked = true;
                Close();            // close this form - must open a copy
            }
        }

        /// <summary>
        /// Only report links respond to a click. The output file name comes from the message ID,
        /// and the file opens only when access is allowed and the file exists.
        /// </summary>
        private void lbLink1_Click(object sender, EventArgs e)
        {
            if (lbLink1.Tag is cDistributableLinkReport report)
            { 
                if (!report.Report.HasAccessRight)
                {
                    MessageBox.Show("You do not have permission to view this report.", "Link Reveal");
                }
                else 
                {
                    var file = SystemSettings.GetFilePath_ReportOutput(report.Report.ReportOutputFilename(m_loadedMsg.ID));
                    if (file != null)
                    {
                        if (System.IO.File.Exists(file))       System.Diagnostics.Process.Start(file);
                        else MessageBox.Show("File not found.", "Link Reveal");
                    }
                    else 
                        MessageBox.Show("Filename could not be generated.", "Link Reveal");
                }
            }
        }

        private void edReminder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (m_loadedMsg != null)
            {
                // Button indices follow the designer order: 0 is the combo, 1 is undo, and 2 is
                // the glyph.
                if (e.Button.Index == 1)            // past
                {
                    // Redistribution runs only when a report is linked to the message.
                    if (DataSource.Msgs.LinkedReports(m_loadedMsg.ID) is cDistributableLinkReport)
                        BrilanorDataLoad.FrontEndReportDistribute(m_loadedMsg.ID, false);
                }
                else if (e.Button.Index == 2)            // snooze
                {
                    using (new WaitCursor())
                    {
                        var x = DataSource.Msgs.RevealLoadOneMessage(m_loadedMsg.ID, false);
                        if (x != null)
                        {
                            // Panel displays last reminder date at the time of loading
                            DateTime Dt2 = x.Reminder;
                            DateTime Dt1 = DateTime.UtcNow.ToLocalTime();
                            Dt1 = new DateTime(Dt1.Year, Dt1.Month, Dt1.Day, 0, 0, 0);
                            // Both dates are cut to midnight, so ts is a whole number of days.
                            Dt2 = new DateTime(Dt2.Year, Dt2.Month, Dt2.Day, 0, 0, 0);

                            // NOTE: ts is time until reminder from current time
                            TimeSpan ts = Dt2 - Dt1;

                            // For example, -8 days gives "late 7 days+", -7 gives "late", 1 gives
                            // "tomorrow", 3 gives "within a week", and 31 gives "future".
                            if (ts.TotalDays < -7) btSnooze.Text = "late 7 days+";
                            else if (ts.TotalDays < 0) btSnooze.Text = "late";
                            else if (ts.TotalDays == 0) btSnooze.Text = "today";
                            else if (ts.TotalDays < 2) btSnooze.Text = "tomorrow";
                            else if (ts.TotalDays < 7) btSnooze.Text = "within a week";
                            else if (ts.TotalDays < 31) btSnooze.Text = "within a month";
                            else btSnooze.Text = "future";
                        }
                    }

                    // Opens the snooze date list built by BuildPopupSnooze at the cursor,
                    // extending to the left.
                    menuLinks.Show(Cursor.Position, ToolStripDropDownDirection.Left);
                }
            }
        }

        /// <summary>
        /// Sets up the form for an existing message from its stored recipient record. Being a
        /// recipient unlocks reply, note editing, reminder editing and snooze. Being the sender
        /// additionally reveals the receipt panel when a receipt is required.
        /// </summary>
        private void SetupToEdit()
        {
            lbRefPatient.Text = DataSource.Msgs.BuildPatientRef(m_loadedMsg.ID);

            // *** UI ***
            var msgrec = DataSource.Msgs.RevealRecipients(m_loadedMsg.ID);

            bool iamrecipient = msgrec.MessageRecipients.Any(x => x.StaffRecipientId == DataSource.StaffCache.StaffData.LoggedInStaff.ID);

            btReply.Visible = iamrecipient;
            edNotes.ReadOnly = !iamrecipient;
            edNotes.Text = m_loadedMsg.MsgText;
            btOK.Visible = iamrecipient;
            btOK.Text = "Close";
            edReminder.ReadOnly = !iamrecipient;
            btSnooze.Visible = iamrecipient;

            cbUrgent.Visible = msgrec.Weight > 3;
            // Keep message is checked unless the logged-in staff member's own recipient entry is
            // marked deleted. It is also checked when no such entry exists.
            cbSaveMsg.Checked = !(msgrec.MessageRecipients.Where(x => x.StaffRecipientId == DataSource.StaffCache.StaffData.LoggedInStaff.ID).FirstOrDefault() is cMsgRecipStore y && y.Deleted);
            var IWasSender = msgrec.GetSenderID == DataSource.StaffCache.StaffData.LoggedInStaff.ID;
            if (IWasSender)
            {
                // show receipts
                pnlReceipts.Visible = msgrec.RequiresReceipt;

                // from section
                edFrom.Text = DataSource.StaffCache.StaffData.LoggedInStaff.FullName;
                ucStaffCheckedListBox1.ShowAvailableOnly = true;
                // All checks are cleared first so that only this message's recipients end up
                // checked. The logged-in clinician is ticked only if they are a recipient, and the
                // list is then disabled.
                foreach (var x in DataSource.StaffCache.StaffData.ActiveStaffIds) ucStaffCheckedListBox1.SetStaffChecked(x, false);
                foreach (var x in DataSource.StaffCache.StaffData.ActiveClinicianIds) ucStaffCheckedListBox1.SetClinicianChecked(x, false);
                foreach (var x in msgrec.RecipientIds) ucStaffCheckedListBox1.SetStaffChecked(x, true);
                var rc = DataSource.StaffCache.StaffData.CachedActiveClinicians.Where(z => z.ID == DataSource.StaffCache.StaffData.LoggedInStaff.ID).FirstOrDefault();
                if (rc != null && msgrec.RecipientIds.Contains(rc.ID))
                    ucStaffCheckedListBox1.SetClinicianChecked(rc.ID, true);
                ucStaffCheckedListBox1.GoDisabled();
                rgWhenToSend.Visible = false;
                edSendDate.Visible = false;
            }
            else
            {
                // to section
                edFrom.Text = DataSource.StaffCache.StaffData.GetStaff(msgrec.GetSenderID).FullName;
                ucStaffCheckedListBox1.ShowAvailableOnly = true;
                foreach (var x in DataSource.StaffCache.StaffData.ActiveStaffIds) ucStaffCheckedListBox1.SetStaffChecked(x, false);
                foreach (var x in DataSource.StaffCache.StaffData.ActiveClinicianIds) ucStaffCheckedListBox1.SetClinicianChecked(x, false);
                foreach (var x in msgrec.RecipientIds) ucStaffCheckedListBox1.SetStaffChecked(x, true);
                var rc = DataSource.StaffCache.StaffData.CachedActiveClinicians.Where(z => z.ID == DataSource.StaffCache.StaffData.LoggedInStaff.ID).FirstOrDefault();
                if (rc != null && msgrec.RecipientIds.Contains(rc.ID))
                    ucStaffCheckedListBox1.SetClinicianChecked(rc.ID, true);
                ucStaffCheckedListBox1.GoDisabled();
                rgWhenToSend.Visible = false;
            }

            // from any side
            edTo.Text = ucStaffCheckedListBox1.CheckedListAll;
            edReminder.EditValue = msgrec.Reminder;
        }

        private void OnStaffSelChanged(object sender, EventArgs e)
        {
            // Keeps the To text in step with the checkbox list while the popup is open.
            edTo.Text = ucStaffCheckedListBox1.CheckedListAll;
        }

        private void OnClosePopup(object sender, EventArgs e)
        {
            // Checked staff and clinician IDs are both counted here.
            if (ucStaffCheckedListBox1.CheckedStaffIds.Count == 0 && ucStaffCheckedListBox1.CheckedClinicianIds.Count == 0)
            {
                // The popup stays open until at least one staff member or clinician is checked.
                MsgBox.ShowError("Make Selection", "Please select Staff or Clinicians!");
            }
            else
            {
                edTo.Text = ucStaffCheckedListBox1.CheckedListAll;
                edTo.ClosePopup();
            }
        }

        private void edTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter uses the same check as closing the popup, and on success it also moves
                // focus to the send-timing choice.
                if (ucStaffCheckedListBox1.CheckedStaffIds.Count == 0 && ucStaffCheckedListBox1.CheckedClinicianIds.Count == 0)
                {
                    MsgBox.ShowError("Make Selection", "Please select Staff or Clinicians!");
                }
                else
                {
                    edTo.Text = ucStaffCheckedListBox1.CheckedListAll;
                    edTo.ClosePopup();

                    rgWhenToSend.Focus();
                }
            }
        }

        private void edTo_Leave(object sender, EventArgs e)
        {
            // Leaving the field runs the same selection check. With nothing selected it only shows
            // the error and leaves the popup as it is.
            if (ucStaffCheckedListBox1.CheckedStaffIds.Count == 0 && ucStaffCheckedListBox1.CheckedClinicianIds.Count == 0)
            {
                MsgBox.ShowError("Make Selection", "Please select Staff or Clinicians!");
            }
            else
            {
                edTo.Text = ucStaffCheckedListBox1.CheckedListAll;
                edTo.ClosePopup();
            }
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
        /// Builds and lays out the controls and wires every event handler. Docked controls are laid
        /// out from the last added to the first. So the status strip and bottom panels claim their
        /// edges first, the caption and top panels follow, and edNotes, added first, fills what
        /// remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel1 = new PanelControl();
            this.label1 = new LabelControl();
            this.edFrom = new TextEdit();
            this.label2 = new LabelControl();
            this.edTo = new PopupContainerEdit();
            this.popupContainerControl1 = new PopupContainerControl();
            this.ucStaffCheckedListBox1 = new ucStaffCheckedListBox();
            this.label3 = new LabelControl();
            this.edRecipients = new TextEdit();
            this.lbRefPatient = new LabelControl();
            this.perLookupEdit1 = new MyPerLookupEdit();
            this.edNotes = new MemoEdit();
            this.pnlLinks = new PanelControl();
            this.lbLink1 = new DraraTix.HyperlinkLabel();
            this.imgLink1 = new PictureBox();
            this.pnlNewMsg = new PanelControl();
            this.rgWhenToSend = new RadioGroup();
            this.edSendDate = new DateEdit();
            this.cbRequestReceipt = new CheckEdit();
            this.cbUrgent = new CheckEdit();
            this.pnlReceipts = new PanelControl();
            this.label4 = new LabelControl();
            this.clbxReceipts = new CheckedListBoxControl();
            this.pnlBottom = new PanelControl();
            this.btReply = new SimpleButton();
            this.btDelete = new SimpleButton();
            this.cbSaveMsg = new CheckEdit();
            this.pnlReminder = new PanelControl();
            this.edReminder = new DateEdit();
            this.btSnooze = new DropDownButton();
            this.panel2 = new PanelControl();
            this.btOK = new SimpleButton();
            this.btCancel = new SimpleButton();
            this.menuLinks = new ContextMenuStrip(this.components);
            this.statusStrip1 = new StatusStrip();
            this.lbStatusStrip = new ToolStripStatusLabel();
            this.SuspendLayout();

            // captionBar1
            this.captionBar1.Dock = DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Text = "Message";

            // popupContainerControl1
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new Size(400, 300);
            this.popupContainerControl1.Controls.Add(this.ucStaffCheckedListBox1);

            // ucStaffCheckedListBox1
            this.ucStaffCheckedListBox1.Dock = DockStyle.Fill;
            this.ucStaffCheckedListBox1.Name = "ucStaffCheckedListBox1";
            this.ucStaffCheckedListBox1.SelectionChanged += new EventHandler(this.OnStaffSelChanged);
            this.ucStaffCheckedListBox1.ClosePopup += new EventHandler(this.OnClosePopup);

            // panel1
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 110;
            this.panel1.Name = "panel1";
            this.label1.Location = new Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Text = "From:";
            this.edFrom.Location = new Point(80, 7);
            this.edFrom.Name = "edFrom";
            this.edFrom.Properties.ReadOnly = true;
            this.edFrom.Size = new Size(400, 20);
            this.label2.Location = new Point(8, 36);
            this.label2.Name = "label2";
            this.label2.Text = "To:";
            this.edTo.Location = new Point(80, 33);
            this.edTo.Name = "edTo";
            this.edTo.Properties.PopupControl = this.popupContainerControl1;
            this.edTo.Size = new Size(400, 20);
            this.edTo.KeyDown += new KeyEventHandler(this.edTo_KeyDown);
            this.edTo.Leave += new EventHandler(this.edTo_Leave);
            this.label3.Location = new Point(8, 62);
            this.label3.Name = "label3";
            this.label3.Text = "Recipients:";
            this.edRecipients.Location = new Point(80, 59);
            this.edRecipients.Name = "edRecipients";
            this.edRecipients.Properties.ReadOnly = true;
            this.edRecipients.Size = new Size(400, 20);
            this.lbRefPatient.Location = new Point(8, 88);
            this.lbRefPatient.Name = "lbRefPatient";
            this.perLookupEdit1.Location = new Point(280, 85);
            this.perLookupEdit1.Name = "perLookupEdit1";
            this.perLookupEdit1.Size = new Size(200, 20);
            this.perLookupEdit1.Visible = false;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edTo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edRecipients);
            this.panel1.Controls.Add(this.lbRefPatient);
            this.panel1.Controls.Add(this.perLookupEdit1);

            // pnlLinks
            this.pnlLinks.Dock = DockStyle.Top;
            this.pnlLinks.Height = 40;
            this.pnlLinks.Name = "pnlLinks";
            this.imgLink1.Location = new Point(8, 4);
            this.imgLink1.Name = "imgLink1";
            this.imgLink1.Size = new Size(32, 32);
            this.imgLink1.SizeMode = PictureBoxSizeMode.Zoom;
            this.lbLink1.Location = new Point(48, 12);
            this.lbLink1.Name = "lbLink1";
            this.lbLink1.Click += new EventHandler(this.lbLink1_Click);
            this.pnlLinks.Controls.Add(this.imgLink1);
            this.pnlLinks.Controls.Add(this.lbLink1);

            // edNotes
            this.edNotes.Dock = DockStyle.Fill;
            this.edNotes.Name = "edNotes";

            // pnlReceipts
            this.pnlReceipts.Dock = DockStyle.Bottom;
            this.pnlReceipts.Height = 100;
            this.pnlReceipts.Name = "pnlReceipts";
            this.label4.Dock = DockStyle.Top;
            this.label4.Name = "label4";
            this.clbxReceipts.Dock = DockStyle.Fill;
            this.clbxReceipts.Name = "clbxReceipts";
            this.clbxReceipts.ItemChecking += new ItemCheckingEventHandler(this.clbxReceipts_ItemChecking);
            this.pnlReceipts.Controls.Add(this.clbxReceipts);
            this.pnlReceipts.Controls.Add(this.label4);

            // pnlNewMsg
            this.pnlNewMsg.Dock = DockStyle.Bottom;
            this.pnlNewMsg.Height = 70;
            this.pnlNewMsg.Name = "pnlNewMsg";
            this.rgWhenToSend.Location = new Point(8, 6);
            this.rgWhenToSend.Name = "rgWhenToSend";
            this.rgWhenToSend.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, "Send now"),
                new RadioGroupItem(1, "Send later")});
            this.rgWhenToSend.SelectedIndex = 0;
            this.rgWhenToSend.Size = new Size(220, 26);
            this.rgWhenToSend.SelectedIndexChanged += new EventHandler(this.rgWhenToSend_SelectedIndexChanged);
            this.edSendDate.Location = new Point(236, 9);
            this.edSendDate.Name = "edSendDate";
            this.edSendDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.edSendDate.Size = new Size(160, 20);
            this.edSendDate.Visible = false;
            this.cbRequestReceipt.Location = new Point(8, 40);
            this.cbRequestReceipt.Name = "cbRequestReceipt";
            this.cbRequestReceipt.Properties.Caption = "Request Receipt";
            this.cbRequestReceipt.Size = new Size(200, 20);
            this.cbRequestReceipt.CheckedChanged += new EventHandler(this.cbRequestReceipt_CheckedChanged);
            this.cbUrgent.Location = new Point(236, 40);
            this.cbUrgent.Name = "cbUrgent";
            this.cbUrgent.Properties.Caption = "Urgent";
            this.cbUrgent.Size = new Size(120, 20);
            this.pnlNewMsg.Controls.Add(this.rgWhenToSend);
            this.pnlNewMsg.Controls.Add(this.edSendDate);
            this.pnlNewMsg.Controls.Add(this.cbRequestReceipt);
            this.pnlNewMsg.Controls.Add(this.cbUrgent);

            // pnlReminder
            this.pnlReminder.Dock = DockStyle.Right;
            this.pnlReminder.Width = 300;
            this.pnlReminder.Name = "pnlReminder";
            this.edReminder.Location = new Point(8, 9);
            this.edReminder.Name = "edReminder";
            this.edReminder.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Undo),
                new EditorButton(ButtonPredefines.Glyph)});
            this.edReminder.Size = new Size(180, 20);
            this.edReminder.ButtonClick += new ButtonPressedEventHandler(this.edReminder_ButtonClick);
            this.btSnooze.Location = new Point(194, 7);
            this.btSnooze.Name = "btSnooze";
            this.btSnooze.Size = new Size(100, 24);
            this.btSnooze.Text = "Snooze";
            this.pnlReminder.Controls.Add(this.edReminder);
            this.pnlReminder.Controls.Add(this.btSnooze);

            // pnlBottom
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 40;
            this.pnlBottom.Name = "pnlBottom";
            this.btReply.Location = new Point(8, 7);
            this.btReply.Name = "btReply";
            this.btReply.Size = new Size(80, 24);
            this.btReply.Text = "Reply";
            this.btReply.Click += new EventHandler(this.btReply_Click);
            this.btDelete.Location = new Point(94, 7);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new Size(80, 24);
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new EventHandler(this.btDelete_Click);
            this.cbSaveMsg.Location = new Point(180, 9);
            this.cbSaveMsg.Name = "cbSaveMsg";
            this.cbSaveMsg.Properties.Caption = "Keep message";
            this.cbSaveMsg.Size = new Size(120, 20);
            this.pnlBottom.Controls.Add(this.btReply);
            this.pnlBottom.Controls.Add(this.btDelete);
            this.pnlBottom.Controls.Add(this.cbSaveMsg);
            this.pnlBottom.Controls.Add(this.pnlReminder);

            // panel2
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 40;
            this.panel2.Name = "panel2";
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.Location = new Point(320, 7);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(80, 24);
            this.btOK.Text = "Send";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancel.Location = new Point(406, 7);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(80, 24);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            this.panel2.Controls.Add(this.btOK);
            this.panel2.Controls.Add(this.btCancel);

            // menuLinks
            this.menuLinks.Name = "menuLinks";

            // statusStrip1
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lbStatusStrip });
            this.statusStrip1.Name = "statusStrip1";
            this.lbStatusStrip.Name = "lbStatusStrip";

            // frmMsgEditor
            this.ClientSize = new Size(500, 560);
            this.Controls.Add(this.edNotes);
            this.Controls.Add(this.pnlLinks);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.pnlReceipts);
            this.Controls.Add(this.pnlNewMsg);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.popupContainerControl1);
            this.Name = "frmMsgEditor";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Message";
            this.Shown += new EventHandler(this.frmMsgEditor_Shown);
            this.FormClosing += new FormClosingEventHandler(this.frmMsgEditor_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmMsgEditor_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
