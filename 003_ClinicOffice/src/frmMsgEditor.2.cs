/*
 * A form that composes a new message when given null and shows a received message otherwise.
 * SetupForExistingMessage switches panels, buttons and read-only state between the two modes,
 * fills read receipts and links, and registers the form in cMsgs.MsgEditorForms; FormClosed
 * removes it. A form's position in that list drives its geometry: the first restores and saves its
 * left, top and height through an INI file, and later ones cascade 20 pixels from the one before.
 * OK sends to each checked staff member, Reply turns the same window into a new message to the
 * sender, and the snooze menu moves the reminder date by hours or months.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using CO_Plugin;
using CloseIxmezo;
using COv4_Skin;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using PSExc;
using PCS;
using ZenleVo;


namespace ClinicOffice
{
    public class frmMsgEditor : XtraForm, IChangeObserver
    {
        /// <summary>
        /// Null while composing; LoadedMsgID then returns -1.
        /// </summary>
        private cMsg m_loadedMsg = null;
        /// <summary>
        /// The link shown in the links panel, set from the message's LinkID or through MsgLink.
        /// </summary>
        private cLink m_link = null;

        private PopupMenu m_popupSnooze;
        /// <summary>
        /// True when SetupForExistingMessage got null; the Shown, closing, OK and height code
        /// branch on it.
        /// </summary>
        private bool m_isNewMsg = true;
        /// <summary>
        /// Set by OK and Cancel so FormClosing skips the abandon prompt; reset when a compose form
        /// is shown.
        /// </summary>
        private bool m_cancelClicked = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.MemoEdit edNotes;
        private DevExpress.XtraEditors.CheckEdit cbRequestReceipt;
        private DevExpress.XtraEditors.CheckEdit cbUrgent;
        private DevExpress.XtraEditors.RadioGroup rgWhenToSend;
        private DevExpress.XtraEditors.DateEdit edSendDate;
        private ucStaffCheckedListBox ucStaffCheckedListBox1;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.PopupContainerEdit edTo;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.TextEdit edFrom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlNewMsg;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btReply;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private DevExpress.XtraEditors.TextEdit edRecipients;
        private System.Windows.Forms.Panel pnlReceipts;
        private DevExpress.XtraEditors.CheckedListBoxControl clbxReceipts;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.CheckEdit cbSaveMsg;
        private System.Windows.Forms.Panel pnlReminder;
        private System.Windows.Forms.Panel pnlLinks;
        private System.Windows.Forms.Panel pnlLinkSpan1;
        private System.Windows.Forms.LinkLabel lbLink1;
        private System.Windows.Forms.PictureBox imgLink1;
        private System.Windows.Forms.ContextMenuStrip menuLinks;
        private MyPerLookupEdit perLookupEdit1;
        private System.Windows.Forms.Label lbRefPatient;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.DateEdit edReminder;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.DropDownButton btSnooze;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbStatusStrip;

        public long LoadedMsgID
        {
            get { if (m_loadedMsg == null) return -1;
                  else return m_loadedMsg.MsgID; }
        }
        public cLink MsgLink
        {
            get { return m_link; }
            // Setting the link rebuilds the panel at once; BuildLinks reads the link's TypeName,
            // so the value must not be null.
            set { m_link = value;
                  BuildLinks(m_link); }
        }

        public frmMsgEditor(cMsg Msg)
        {
            // SetupToEdit wires the staff list before SetupForExistingMessage fills the form;
            // reminder visibility comes from preferences afterwards.
            InitializeComponent();
            SetupToEdit();
            SetupForExistingMessage(Msg);
            pnlReminder.Visible = cPrefs.CurrentPrefs.MsgShowReminders;
            this.Icon = IxmezoIcon.Icon;
        }

        public frmMsgEditor()
            : this(null)
        {
        }

        #region IChangeObserver Members

        public void OnChangeNotification(cChangeInfo[] Infos)
        {
        }

        #endregion

        public void SetupForExistingMessage(cMsg Msg)
        {
            // The Contains check keeps the form listed once when Reply calls this again.
            if (!cMsgs.MsgEditorForms.Contains(this)) cMsgs.MsgEditorForms.Add(this);

            m_loadedMsg = Msg;
            m_isNewMsg = (m_loadedMsg == null);
            pnlNewMsg.Visible = m_isNewMsg;
            // The bottom panel holds OK (Send) and Cancel too, so it always shows; Reply and Delete
            // are for a received message.
            pnlBottom.Visible = true;
            btReply.Visible = btDelete.Visible = !m_isNewMsg;
            // The reminder can only be edited while composing.
            pnlReminder.Enabled = m_isNewMsg;

            if (m_isNewMsg)
            {
                this.Text = "New Message";
                this.Size = new Size(this.Size.Width, 650);

                btOK.Text = "Send";
            }
            else
            {
                cStaff staff = PDB.GetStaffByID(m_loadedMsg.UserID);

                this.Text = "Message From:  " + staff.FullName;
                this.Size = new System.Drawing.Size(this.Size.Width, 700);

                // Shows the creation date in 12-hour form with AM or PM.
                edFrom.Text = staff.FullName + " on " + cDBUtil.SafeCDate(m_loadedMsg.CreateDate).ToString("dd/MM/yyyy hh:mm tt");

                string msgText = m_loadedMsg.MsgText.Trim();
                lbRefPatient.Text = "";
                // A body starting with the 13-character "Ref Patient: " prefix carries a date in
                // the next 12 characters. When they parse, the label shows that date and the body
                // keeps the text from index 27, past the prefix (13), the date (12) and two more
                // characters. When they do not parse, refDate stays DateTime.MinValue and the body
                // is shown whole.
                if (msgText.StartsWith("Ref Patient: "))
                {
                    DateTime refDate;
                    DateTime.TryParse(msgText.Substring(13, 12), out refDate);
                    if (refDate != DateTime.MinValue)
                    {
                        lbRefPatient.Text = refDate.ToString("dd-MM-yyyy HH:mm");
                        msgText = msgText.Substring(27);
                    }
                }
                edNotes.Text = msgText;
                // A received message is read-only, as is its urgent flag below.
                edNotes.Properties.ReadOnly = true;

                cbRequestReceipt.Visible = false;
                if (m_loadedMsg.UrgentFlag == "Y")
                {
                    cbUrgent.Checked = true;
                    cbUrgent.Properties.Appearance.ForeColor = Color.Red;
                }
                else cbUrgent.Checked = false;
                cbUrgent.Properties.ReadOnly = true;
            }

            cbSaveMsg.Visible = m_isNewMsg;
            clbxReceipts.Visible = !m_isNewMsg;
            label4.Visible = !m_isNewMsg;

            if (!m_isNewMsg)
            {
                clbxReceipts.Items.Clear();
                cReceipts rs = PDB.GetReceiptsForMsg(m_loadedMsg.MsgID);

                // Starts at ALL_READ: an "A" receipt lowers it to PARTIAL_READ only from ALL_READ,
                // while a "U" always sets SOME_UNREAD. For receipts A, U, A it goes ALL_READ,
                // PARTIAL_READ, SOME_UNREAD and stays there.
                CloseIxmezo.ENUM_READ_RECEIPT_STATE receiptState = CloseIxmezo.ENUM_READ_RECEIPT_STATE.ALL_READ;

                foreach (cReceipt r in rs)
                {
                    cStaff staff = PDB.GetStaffByID(r.UserID);

                    // Any other state code leaves the item checked.
                    CheckState state = CheckState.Checked;
                    switch (r.ReceivedState)
                    {
                        case "A":
                            state = CheckState.Indeterminate;
                            if (receiptState == ENUM_READ_RECEIPT_STATE.ALL_READ)
                            {
                                receiptState = ENUM_READ_RECEIPT_STATE.PARTIAL_READ;
                            }
                            break;
                        case "U":
                            state = CheckState.Unchecked;
                            receiptState = ENUM_READ_RECEIPT_STATE.SOME_UNREAD;
                            break;
                    }

                    // The item's value is the receipt itself, and its text is the staff member's
                    // name.
                    DevExpress.XtraEditors.Controls.CheckedListBoxItem item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem(r, staff.FullName, state);
                    clbxReceipts.Items.Add(item);
                }
            }

            // Cleared on every call, so Reply drops the link; a link is loaded and laid out only
            // for a message with a LinkID.
            m_link = null;
            if (Msg != null)
            {
                if (m_loadedMsg.LinkID.HasValue)
                {
                    m_link = PDB.GetLinkByID(m_loadedMsg.LinkID.Value);
                    BuildLinks(m_link);
                    UpdateFormHeight();
                }
            }
            pnlLinks.Visible = !m_isNewMsg;
        }

        private void frmMsgEditor_Shown(object sender, EventArgs e)
        {
            // Compose mode clears the body and recipients and puts the logged-on staff name in
            // From; Reply calls this handler directly for the same reset.
            if (m_isNewMsg)
            {
                edFrom.Text = cPrefs.CurrentPrefs.StaffName;
                edTo.Text = "";

                edNotes.Text = "";
                edNotes.Properties.ReadOnly = false;
                m_cancelClicked = false;

                this.Owner = null;
            }
            else
            {
                // Only the first listed form reads saved geometry; a missing key comes back as
                // Int32.MinValue, and only Left is checked for it.
                if (cMsgs.MsgEditorForms.IndexOf(this) == 0)
                {
                    PCS.INIFile ini = new PCS.INIFile(this.GetType().Namespace);
                    int left = ini.ReadInteger("frmMsgEditor", "Left", Int32.MinValue);
                    int top = ini.ReadInteger("frmMsgEditor", "Top", Int32.MinValue);
                    int height = ini.ReadInteger("frmMsgEditor", "Height", Int32.MinValue);
                    if (left != Int32.MinValue)
                    {
                        // Built with the current width, since width is not stored.
                        Rectangle mainRect = new Rectangle(left, top, this.Width, height);
                        foreach (Screen scr in Screen.AllScreens)
                        {
                            // The first screen the saved rectangle touches decides: the geometry
                            // is restored only when the whole rectangle lies in its working area,
                            // and the loop stops there either way.
                            if (scr.WorkingArea.IntersectsWith(mainRect))
                            {
                                // only restore when the entire form is on one screen
                                if (mainRect.Left >= scr.WorkingArea.Left && mainRect.Top >= scr.WorkingArea.Top && mainRect.Right <= scr.WorkingArea.Right && mainRect.Bottom <= scr.WorkingArea.Bottom)
                                {
                                    this.Left = left;
                                    this.Top = top;
                                    this.Height = height;
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Later forms copy the previous form's size and sit 20 pixels right and down,
                    // so a previous form at (100, 80) puts this one at (120, 100).
                    var prevForm = cMsgs.MsgEditorForms[cMsgs.MsgEditorForms.IndexOf(this) - 1];
                    this.Size = prevForm.Size;
                    this.Location = new Point(prevForm.Location.X + 20, prevForm.Location.Y + 20);
                }
            }
        }

        private void frmMsgEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing a compose form by any route other than OK or Cancel asks for confirmation
            // when the body or To is not empty; answering No keeps it open.
            if (m_isNewMsg)
            {
                if (m_cancelClicked == false)
                {
                    if ((edNotes.Text != "") || (edTo.Text != ""))
                    {
                        PCS.DlgYesNo dlg = new PCS.DlgYesNo("Are you sure you want to abandon this message?", e.CloseReason == CloseReason.UserClosing);
                        if (dlg.ShowDialog() == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                // We want to save the form size as a preference...
                if (cMsgs.MsgEditorForms.IndexOf(this) == 0)
                {
                    INIFile ini = new PCS.INIFile(this.GetType().Namespace);
                    ini.WriteInteger("frmMsgEditor", "Left", this.Left);
                    ini.WriteInteger("frmMsgEditor", "Top", this.Top);
                    ini.WriteInteger("frmMsgEditor", "Height", this.Height);
                }
            }

            e.Cancel = false;
        }

        private void frmMsgEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After removal the next form in the list becomes index 0 and takes over saving
            // geometry.
            cMsgs.MsgEditorForms.Remove(this);
        }

        private void BuildPopupSnooze()
        {
            // Each item's Tag names the step SnoozeClick maps to: "1", "24" and "168" are hours,
            // and "MONTH" and "SIXMONTH" are 1 and 6 months.
            m_popupSnooze = new DevExpress.XtraBars.PopupMenu();

            DevExpress.XtraBars.BarButtonItem btHour = new DevExpress.XtraBars.BarButtonItem();
            btHour.Caption = "1 Hour";
            btHour.Tag = "1";
            btHour.ImageIndex = 2;
            btHour.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SnoozeClick);
            m_popupSnooze.AddItem(btHour);

            DevExpress.XtraBars.BarButtonItem btDay = new DevExpress.XtraBars.BarButtonItem();
            btDay.Caption = "1 Day";
            btDay.Tag = "24";
            btDay.ImageIndex = 3;
            btDay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SnoozeClick);
            m_popupSnooze.AddItem(btDay);

            DevExpress.XtraBars.BarButtonItem btWeek = new DevExpress.XtraBars.BarButtonItem();
            btWeek.Caption = "1 Week";
            btWeek.Tag = "168";
            btWeek.ImageIndex = 4;
            btWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SnoozeClick);
            m_popupSnooze.AddItem(btWeek);

            DevExpress.XtraBars.BarButtonItem btMonth = new DevExpress.XtraBars.BarButtonItem();
            btMonth.Caption = "1 Month";
            btMonth.Tag = "MONTH";
            btMonth.ImageIndex = 5;
            btMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SnoozeClick);
            m_popupSnooze.AddItem(btMonth);

            DevExpress.XtraBars.BarButtonItem btSixMonth = new DevExpress.XtraBars.BarButtonItem();
            btSixMonth.Caption = "6 Months";
            btSixMonth.Tag = "SIXMONTH";
            btSixMonth.ImageIndex = 6;
            btSixMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SnoozeClick);
            m_popupSnooze.AddItem(btSixMonth);

            btSnooze.Enabled = false;
        }

        private string CalcDate(int d, int m)
        {
            DateTime tm;
            // Starts from the reminder date when one later than SqlDateTime.MinValue is set,
            // otherwise from now.
            if (edReminder.DateTime > (DateTime) System.Data.SqlTypes.SqlDateTime.MinValue)
            {
                tm = edReminder.DateTime;
            }
            else
            {
                tm = DateTime.Now;
            }
            // Hours are added and the result is raised to now if it is still earlier; months are
            // added without that clamp, and d is ignored when m is set. A reminder at 09:00 with
            // now at 11:00 and 1 Hour gives 10:00, raised to 11:00.
            if (m == 0)
            {
                tm = tm.AddHours(d);
                if (tm < DateTime.Now) tm = DateTime.Now;
            }
            else
            {
                tm = tm.AddMonths(m);
            }
            // Writes the new time back to the editor; the returned text is only a formatted copy.
            edReminder.DateTime = tm;
            return tm.ToString("dd/MM/yyyy hh:mm tt");
        }

        private void SnoozeClick(object Sender, EventArgs e)
        {
            int d = 0, m = 0;
            var itm = ((ItemClickEventArgs)e).Item;
            // An unknown tag leaves both at 0, so CalcDate adds nothing and only applies the clamp
            // to now.
            switch ((string)itm.Tag)
            {
                case "1":
                    d = 1;
                    break;
                case "24":
                    d = 24;
                    break;
                case "168":
                    d = 168;
                    break;
                case "MONTH":
                    m = 1;
                    break;
                case "SIXMONTH":
                    m = 6;
                    break;
            }
            CalcDate(d, m);
        }

        /// <summary>
        /// Fills one link slot per plug-in that supports the link's type and contact type,
        /// numbering slots from 1 in enumeration order; a plug-in without a matching pnlLinkSpanN
        /// is skipped. Each slot stores the plug-in key in its label's Tag for lbLink1_LinkClicked.
        /// </summary>
        private void BuildLinks(cLink aLink)
        {
            // The link span panels are copied only once, checked by whether "pnlLinkSpan1" exists.
            // Each later call reuses the existing copies. This form declares its one slot, pnlLinkSpan1,
            // in pnlLinks, so nothing is copied.
            var Span = pnlLinks.Controls.Find("pnlLinkSpan" + 1, false);
            if (Span.Length == 0)
            {
                ControlExt.CopyControlsOfType(typeof(Panel), typeof(RadioButton),
                                              (Control)this, (Panel)pnlLinks);
            }

            var idx = 0;
            foreach (var itm in cPluginRepository.GetPluginsThatSupportLinks(aLink.TypeName, aLink.ContactType))
            {
                idx = idx + 1;
                Span = pnlLinks.Controls.Find("pnlLinkSpan" + idx, false);
                if (Span.Length > 0)
                {
                    ((Control)Span[0]).Visible = true;
                    var txt = (LinkLabel)Span[0].Controls.Find("lbLink" + idx, false)[0];
                    txt.Tag = itm.Key;
                    txt.Text = itm.Value.Name;
                    var img = (PictureBox)Span[0].Controls.Find("imgLink" + idx, false)[0];
                    img.Image = itm.Value.LinkIcon;
                    // Integer division, so the first branch holds while LinkWidth is at most 180;
                    // it centres the icon width plus 32 plus the label within 360 pixels. Label
                    // width 100 and LinkWidth 32 give x = (360 - 164) / 2 + 64 = 162; LinkHeight
                    // 32 and label height 13 give y = 9.5 + 6, truncated to 15.
                    if (360 / itm.Value.LinkWidth > 1)
                    {
                        txt.Location = new Point((360 - (txt.Width + 32 + itm.Value.LinkWidth)) / 2 + 32 + itm.Value.LinkWidth,
                                                (int)(((float)(itm.Value.LinkHeight - txt.Height) / 2) + 6));
                    }
                    else
                    {
                        txt.Location = new Point((360 - (txt.Width + 32)) / 2 + 32, (int)(((float)(itm.Value.LinkHeight - txt.Height) / 2) + 6));
                    }
                    // Each slot is LinkHeight + 12 high and starts LinkHeight + 13 below the
                    // previous one; with LinkHeight 32, slot 2 sits at 45 and the panel grows to 2
                    // * 44 + 6 + 12 = 106.
                    Span[0].Size = new System.Drawing.Size(360, itm.Value.LinkHeight + 12);
                    Span[0].Location = new System.Drawing.Point(0, ((idx - 1) * (itm.Value.LinkHeight + 13)));
                    pnlLinks.Size = new Size(360, ((idx * (itm.Value.LinkHeight + 12)) + (idx * 3) + 12));
                }
            }
        }

        private void UpdateFormHeight()
        {
            Int32 ToolbarHeight = cPrefs.CurrentPrefs.ToolbarHeight;
            // Only a received message is resized, to 555 plus three toolbar heights plus the
            // receipts list and the links panel; toolbar 24, receipts 80 and links 44 give 751.
            if (!m_isNewMsg)
            {
                this.Size = new System.Drawing.Size(this.Size.Width, 555 + ((3) * ToolbarHeight) +
                        clbxReceipts.Height + pnlLinks.Height);

                // The links panel sits 13 pixels below the patient label or below the Save Message
                // box, depending on whether that box is checked.
                if (cbSaveMsg.Checked)
                {
                    pnlLinks.Location = new System.Drawing.Point(16, lbRefPatient.Location.Y + 13);
                }
                else
                {
                    pnlLinks.Location = new System.Drawing.Point(16, cbSaveMsg.Location.Y + 13);
                }
            }
        }

        public void SendNewMsg()
        {
            // With Save Message checked and the Save Only option disabled or selected, nothing is
            // sent and only the receipt request is cleared.
            if (cbSaveMsg.Checked && (!rgWhenToSend.Properties.Items[2].Enabled || rgWhenToSend.SelectedIndex == 2))
            {
                cbRequestReceipt.Checked = false;
            }
            else
            {
                // Send Messages to all selected Staff
                foreach (cStaffAdminListBoxItem itm in ucStaffCheckedListBox1.lbxStaffList.CheckedItems)
                {
                    cStaff ToStaff = PDB.GetStaffByID(itm.StaffID);
                    if (ToStaff == null)
                    {
                        DlgMessage.ShowWarning(this, "Cannot find selected Staff {0}", itm.Description);
                    }
                    else
                    {
                        // A recipient with UserID -100 is only sent to when the current ClinicID
                        // is 0; otherwise its result is "Clinic not chosen".
                        if ((ToStaff.UserID != -100) || (cPrefs.CurrentPrefs.ClinicID == 0))
                        {
                            string LClinicName = "";

                            DateTime sendDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                            // Index 1 of the radio group is Send On and uses the chosen date; any
                            // other index sends now.
                            if (rgWhenToSend.SelectedIndex == 1)
                            {
                                sendDate = edSendDate.DateTime;
                            }
                            else
                            {
                                sendDate = System.DateTime.Now;
                            }

                            string request_receipt = cbRequestReceipt.Checked ? "Y" : "N";
                            string urgent_flag = cbUrgent.Checked ? "Y" : "N";
                            // The form's title is passed as the second argument. LClinicName stays
                            // empty, so the comparison with "N" is false and the argument after it
                            // is always empty.
                            cMsgs.Send(
                                ToStaff, 
                                this.Text, 
                                edNotes.Text, 
                                request_receipt, 
                                urgent_flag, 
                                sendDate,
                                ToStaff.UserID == -100 ? "Y" : "N",
                                ToStaff.UserID == -100 ? cPrefs.CurrentPrefs.ClinicID : 0,
                                LClinicName, 
                                ToStaff.UserID == -100 && LClinicName == "N" ? cPrefs.CurrentPrefs.ClinicName : "",
                                this.MsgLink);
                            // One result is recorded per checked recipient that is sent or
                            // refused; a staff member that cannot be found only gets a warning.
                            cResults.Add("OK");
                        }
                        else
                        {
                            cResults.Add("Clinic not chosen");
                        }
                    }
                }
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (m_isNewMsg)
            {
                SendNewMsg();
            }
            // OK closes the form with an OK result even when nothing was sent; the abandon prompt is not asked.
            m_cancelClicked = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            m_cancelClicked = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void rgWhenToSend_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Send On shows the date editor and disables and clears Save Message, which the other
            // choices leave enabled.
            edSendDate.Visible = (rgWhenToSend.SelectedIndex == 1);

            cbSaveMsg.Enabled = !(rgWhenToSend.SelectedIndex == 1);

            if (cbSaveMsg.Enabled == false)
            {
                cbSaveMsg.Checked = false;
            }

            pnlReminder.Enabled = !cbSaveMsg.Checked;

            Int32 ToolbarHeight = cPrefs.CurrentPrefs.ToolbarHeight;
            // The height is 470 plus two toolbar heights, or three when the date shows, plus one
            // more when saving; a toolbar of 24 with Send On gives 542.
            this.Size = new System.Drawing.Size(this.Size.Width, 470 +
                    ((edSendDate.Visible ? 3 : 2) * ToolbarHeight) +
                    (cbSaveMsg.Checked ? ToolbarHeight : 0));
        }

        public long SingleRecipient
        {
            // Write-only: checks the one matching staff member and unchecks every other.
            set
            {
                foreach (cStaffAdminListBoxItem itm in ucStaffCheckedListBox1.lbxStaffList.Items)
                {
                    if (itm.StaffID == value)
                    {
                        itm.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        itm.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        public string MessageText
        {
            get { return edNotes.Text; }
            set { edNotes.Text = value; }
        }

        private void cbRequestReceipt_CheckedChanged(object sender, EventArgs e)
        {
            pnlReceipts.Visible = cbRequestReceipt.Checked;
        }

        private void clbxReceipts_ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e)
        {
            // Cancels every check change, so the receipt list stays as loaded.
            e.Cancel = true;
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            PCS.DlgYesNo dlg = new PCS.DlgYesNo("Are you sure you want to delete this message?", false);
            if (dlg.ShowDialog() == DialogResult.Yes)
            {
                // Delete closes with an OK result, the same result a send gives.
                cMsgs.Delete(m_loadedMsg);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btReply_Click(object sender, EventArgs e)
        {
            // Read before the reset below, which sets m_loadedMsg to null.
            cStaff staff = PDB.GetStaffByID(m_loadedMsg.UserID);
            // Reuses this window in compose mode, addressed to the original sender; the show-time
            // reset runs again, so From is the logged-on staff member and the text is empty and editable.
            SetupForExistingMessage(null);
            frmMsgEditor_Shown(this, EventArgs.Empty);
            edTo.Text = staff.FullName;
            // Checking the sender in the staff list makes them the recipient SendNewMsg will use.
            ucStaffCheckedListBox1.SetStaffChecked(staff.UserID, true);
        }

		private void lbLink1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (m_link == null) return;

			// fire action and tags: the label's Tag holds the key of the plug-in BuildLinks gave it
			string key = (string)((LinkLabel)sender).Tag;
			// First throws when no supporting plug-in has the label's key, so the key must still
			// be among the plug-ins for this link.
			INoteLinkablePlugin plugin = cPluginRepository.GetPluginsThatSupportLinks(m_link.TypeName, m_link.ContactType).First(p => p.Key == key).Value;
			plugin.ExecuteNoteLink(key);
		}

        private void edReminder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the CLEAR button is handled; it empties the reminder by setting DBNull.
            switch (e.Button.Tag.ToString())
            {
                case "CLEAR":
                    edReminder.EditValue = DBNull.Value;
                    break;
            }
        }

        private void SetupToEdit()
        {
            // Entering the To field closes its popup, and each staff selection change rewrites To.
            edTo.Enter += new EventHandler(OnClosePopup);
            ucStaffCheckedListBox1.ucStaffSelChanged += new EventHandler(OnStaffSelChanged);

            lbRefPatient.Text = "";

            ucStaffCheckedListBox1.ShowSearchPanel = false;
            ucStaffCheckedListBox1.MultiSelect = true;
            ucStaffCheckedListBox1.AllowUncheck = true;
            ucStaffCheckedListBox1.ShowIncludeLimitedStaff = false;
            ucStaffCheckedListBox1.clbxStaff.CheckBoxVisible = true;
            ucStaffCheckedListBox1.IncludeExternalStaff = true;
        }

        void OnStaffSelChanged(object sender, EventArgs e)
        {
            edTo.Text = ucStaffCheckedListBox1.GetCheckedStaffText();
            cStaff checkedStaff = ucStaffCheckedListBox1.GetFirstCheckedStaff();
            // Receipts show only when a receipt is requested and the first checked staff member is
            // neither the display name "All" nor, ignoring case and outer spaces, "all external".
            pnlReceipts.Visible = (checkedStaff != null) && (checkedStaff.DisplayName != "All") &&
                (checkedStaff.FullName.ToLower().Trim() != "all external") && cbRequestReceipt.Checked;
        }

        void OnClosePopup(object sender, EventArgs e)
        {
            edTo.ClosePopup();
        }

        private void edTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete unchecks every staff member and then refreshes To and the receipts panel as a
            // selection change would.
            if (e.KeyCode == Keys.Delete)
            {
                ucStaffCheckedListBox1.CheckAll(false);
                OnStaffSelChanged(sender, new EventArgs());
            }
        }

        private void edTo_Leave(object sender, EventArgs e)
        {
            // Resyncs To from the checked list on leaving, which discards typed text, then
            // recalculates the height, which only changes for a received message.
            edTo.Text = ucStaffCheckedListBox1.GetCheckedStaffText();
            UpdateFormHeight();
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
        /// WinForms docks children from the last added to the first. So the status strip, bottom
        /// buttons, compose options, reminder and links stack up from the bottom, the caption bar
        /// and the From/To panel stack down from the top, and edNotes fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edNotes = new DevExpress.XtraEditors.MemoEdit();
            this.cbRequestReceipt = new DevExpress.XtraEditors.CheckEdit();
            this.cbUrgent = new DevExpress.XtraEditors.CheckEdit();
            this.rgWhenToSend = new DevExpress.XtraEditors.RadioGroup();
            this.edSendDate = new DevExpress.XtraEditors.DateEdit();
            this.ucStaffCheckedListBox1 = new ucStaffCheckedListBox();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.edTo = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.edFrom = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlNewMsg = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btReply = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.edRecipients = new DevExpress.XtraEditors.TextEdit();
            this.pnlReceipts = new System.Windows.Forms.Panel();
            this.clbxReceipts = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSaveMsg = new DevExpress.XtraEditors.CheckEdit();
            this.pnlReminder = new System.Windows.Forms.Panel();
            this.pnlLinks = new System.Windows.Forms.Panel();
            this.pnlLinkSpan1 = new System.Windows.Forms.Panel();
            this.lbLink1 = new System.Windows.Forms.LinkLabel();
            this.imgLink1 = new System.Windows.Forms.PictureBox();
            this.menuLinks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.perLookupEdit1 = new MyPerLookupEdit();
            this.lbRefPatient = new System.Windows.Forms.Label();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.edReminder = new DevExpress.XtraEditors.DateEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btSnooze = new DevExpress.XtraEditors.DropDownButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbStatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            this.pnlNewMsg.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlReceipts.SuspendLayout();
            this.pnlReminder.SuspendLayout();
            this.pnlLinks.SuspendLayout();
            this.panel2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(392, 24);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.Text = "From:";
            // 
            // edFrom
            // 
            this.edFrom.Location = new System.Drawing.Point(64, 5);
            this.edFrom.Name = "edFrom";
            this.edFrom.Properties.ReadOnly = true;
            this.edFrom.Size = new System.Drawing.Size(312, 20);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.Text = "To:";
            // 
            // edTo
            // 
            this.edTo.Location = new System.Drawing.Point(64, 31);
            this.edTo.Name = "edTo";
            this.edTo.Properties.PopupControl = this.popupContainerControl1;
            this.edTo.Size = new System.Drawing.Size(312, 20);
            this.edTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edTo_KeyDown);
            this.edTo.Leave += new System.EventHandler(this.edTo_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.Text = "Message:";
            // 
            // lbRefPatient
            // 
            this.lbRefPatient.Location = new System.Drawing.Point(80, 60);
            this.lbRefPatient.Name = "lbRefPatient";
            this.lbRefPatient.Size = new System.Drawing.Size(296, 13);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edFrom);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edTo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lbRefPatient);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(392, 80);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.ucStaffCheckedListBox1);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(312, 260);
            // 
            // ucStaffCheckedListBox1
            // 
            this.ucStaffCheckedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucStaffCheckedListBox1.Name = "ucStaffCheckedListBox1";
            // 
            // edNotes
            // 
            this.edNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edNotes.Name = "edNotes";
            // 
            // cbUrgent
            // 
            this.cbUrgent.Location = new System.Drawing.Point(16, 8);
            this.cbUrgent.Name = "cbUrgent";
            this.cbUrgent.Properties.Caption = "Urgent";
            this.cbUrgent.Size = new System.Drawing.Size(160, 19);
            // 
            // cbRequestReceipt
            // 
            this.cbRequestReceipt.Location = new System.Drawing.Point(16, 32);
            this.cbRequestReceipt.Name = "cbRequestReceipt";
            this.cbRequestReceipt.Properties.Caption = "Request Read Receipt";
            this.cbRequestReceipt.Size = new System.Drawing.Size(160, 19);
            this.cbRequestReceipt.CheckedChanged += new System.EventHandler(this.cbRequestReceipt_CheckedChanged);
            // 
            // rgWhenToSend
            // 
            this.rgWhenToSend.Location = new System.Drawing.Point(16, 56);
            this.rgWhenToSend.Name = "rgWhenToSend";
            this.rgWhenToSend.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Send Now"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Send On"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Save Only")});
            this.rgWhenToSend.SelectedIndex = 0;
            this.rgWhenToSend.Size = new System.Drawing.Size(160, 72);
            this.rgWhenToSend.SelectedIndexChanged += new System.EventHandler(this.rgWhenToSend_SelectedIndexChanged);
            // 
            // edSendDate
            // 
            this.edSendDate.Location = new System.Drawing.Point(184, 80);
            this.edSendDate.Name = "edSendDate";
            this.edSendDate.Size = new System.Drawing.Size(192, 20);
            this.edSendDate.Visible = false;
            // 
            // cbSaveMsg
            // 
            this.cbSaveMsg.Location = new System.Drawing.Point(16, 132);
            this.cbSaveMsg.Name = "cbSaveMsg";
            this.cbSaveMsg.Properties.Caption = "Save Message";
            this.cbSaveMsg.Size = new System.Drawing.Size(160, 19);
            // 
            // perLookupEdit1
            // 
            this.perLookupEdit1.Location = new System.Drawing.Point(184, 8);
            this.perLookupEdit1.Name = "perLookupEdit1";
            this.perLookupEdit1.Size = new System.Drawing.Size(192, 20);
            // 
            // edRecipients
            // 
            this.edRecipients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edRecipients.Name = "edRecipients";
            this.edRecipients.Properties.ReadOnly = true;
            // 
            // pnlReceipts
            // 
            this.pnlReceipts.Controls.Add(this.edRecipients);
            this.pnlReceipts.Location = new System.Drawing.Point(184, 32);
            this.pnlReceipts.Name = "pnlReceipts";
            this.pnlReceipts.Size = new System.Drawing.Size(192, 20);
            this.pnlReceipts.Visible = false;
            // 
            // pnlNewMsg
            // 
            this.pnlNewMsg.Controls.Add(this.cbUrgent);
            this.pnlNewMsg.Controls.Add(this.cbRequestReceipt);
            this.pnlNewMsg.Controls.Add(this.rgWhenToSend);
            this.pnlNewMsg.Controls.Add(this.edSendDate);
            this.pnlNewMsg.Controls.Add(this.cbSaveMsg);
            this.pnlNewMsg.Controls.Add(this.perLookupEdit1);
            this.pnlNewMsg.Controls.Add(this.pnlReceipts);
            this.pnlNewMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewMsg.Name = "pnlNewMsg";
            this.pnlNewMsg.Size = new System.Drawing.Size(392, 160);
            // 
            // edReminder
            // 
            this.edReminder.Location = new System.Drawing.Point(16, 8);
            this.edReminder.Name = "edReminder";
            this.edReminder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.edReminder.Properties.Buttons[0].Tag = "POPUP";
            this.edReminder.Properties.Buttons[1].Tag = "CLEAR";
            this.edReminder.Size = new System.Drawing.Size(240, 20);
            this.edReminder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edReminder_ButtonClick);
            // 
            // btSnooze
            // 
            this.btSnooze.Location = new System.Drawing.Point(264, 6);
            this.btSnooze.Name = "btSnooze";
            this.btSnooze.Size = new System.Drawing.Size(112, 23);
            this.btSnooze.Text = "Snooze";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.edReminder);
            this.panel2.Controls.Add(this.btSnooze);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // pnlReminder
            // 
            this.pnlReminder.Controls.Add(this.panel2);
            this.pnlReminder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlReminder.Name = "pnlReminder";
            this.pnlReminder.Size = new System.Drawing.Size(392, 36);
            // 
            // imgLink1
            // 
            this.imgLink1.Location = new System.Drawing.Point(16, 6);
            this.imgLink1.Name = "imgLink1";
            this.imgLink1.Size = new System.Drawing.Size(32, 32);
            this.imgLink1.TabStop = false;
            // 
            // lbLink1
            // 
            this.lbLink1.Location = new System.Drawing.Point(56, 14);
            this.lbLink1.Name = "lbLink1";
            this.lbLink1.Size = new System.Drawing.Size(300, 13);
            this.lbLink1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbLink1_LinkClicked);
            // 
            // pnlLinkSpan1
            // 
            this.pnlLinkSpan1.Controls.Add(this.imgLink1);
            this.pnlLinkSpan1.Controls.Add(this.lbLink1);
            this.pnlLinkSpan1.Name = "pnlLinkSpan1";
            this.pnlLinkSpan1.Size = new System.Drawing.Size(360, 44);
            this.pnlLinkSpan1.Visible = false;
            // 
            // menuLinks
            // 
            this.menuLinks.Name = "menuLinks";
            // 
            // pnlLinks
            // 
            this.pnlLinks.ContextMenuStrip = this.menuLinks;
            this.pnlLinks.Controls.Add(this.pnlLinkSpan1);
            this.pnlLinks.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLinks.Name = "pnlLinks";
            this.pnlLinks.Size = new System.Drawing.Size(392, 44);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.Text = "Read Receipts:";
            // 
            // clbxReceipts
            // 
            this.clbxReceipts.Location = new System.Drawing.Point(16, 24);
            this.clbxReceipts.Name = "clbxReceipts";
            this.clbxReceipts.Size = new System.Drawing.Size(360, 80);
            this.clbxReceipts.ItemChecking += new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler(this.clbxReceipts_ItemChecking);
            // 
            // btReply
            // 
            this.btReply.Location = new System.Drawing.Point(16, 112);
            this.btReply.Name = "btReply";
            this.btReply.Size = new System.Drawing.Size(75, 23);
            this.btReply.Text = "Reply";
            this.btReply.Click += new System.EventHandler(this.btReply_Click);
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(97, 112);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(75, 23);
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(220, 112);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(301, 112);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.label4);
            this.pnlBottom.Controls.Add(this.clbxReceipts);
            this.pnlBottom.Controls.Add(this.btReply);
            this.pnlBottom.Controls.Add(this.btDelete);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(392, 144);
            // 
            // lbStatusStrip
            // 
            this.lbStatusStrip.Name = "lbStatusStrip";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatusStrip});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // frmMsgEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(392, 650);
            this.Controls.Add(this.edNotes);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.pnlLinks);
            this.Controls.Add(this.pnlReminder);
            this.Controls.Add(this.pnlNewMsg);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmMsgEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Message";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMsgEditor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMsgEditor_FormClosed);
            this.Shown += new System.EventHandler(this.frmMsgEditor_Shown);
            this.panel1.ResumeLayout(false);
            this.pnlNewMsg.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlReceipts.ResumeLayout(false);
            this.pnlReminder.ResumeLayout(false);
            this.pnlLinks.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
