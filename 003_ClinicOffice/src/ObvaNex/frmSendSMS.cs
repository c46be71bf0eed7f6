/*
 * Lets staff send text messages to a list of patients or appointment attendees through a
 * cTextAnywhereSMS service. It also offers static helpers that send one message and record it in
 * smshistory. The static Execute and ExecuteForApps entry points build a form, fill its grid with
 * cTextMessage rows through SetPerIDs or SetAppIDs, and show it after a short timer. On Send, each
 * row gets the editor text, merged with appointment fields by ProcessMsg when m_tbl holds its
 * appointment, and the outcome is written back to the row's Status and ErrorMsg. Every form and
 * every static sender shares one lazily built SMS service held in a static field, which
 * ReadSMSSetup rebuilds from the configuration table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using COLib;
using PelroVo;
using DraraTix;
using ClinicOffice;

namespace ObvaNex
{
    /// <summary>
    /// Once SetPerIDs or SetAppIDs has run, the grid's data source is a BindingList of
    /// cTextMessage. Most handlers cast DataSource to that type, so one of those two methods must
    /// be called before the form is used.
    /// </summary>
    public class frmSendSMS : XtraForm
    {
        /// <summary>
        /// Path handed to LogFileWriter for each batch summary that Send writes.
        /// </summary>
        string m_logFile;
        /// <summary>
        /// Appointment rows loaded by SetAppIDs, kept so btSend_Click can find each recipient's
        /// appointment to merge into the text. It stays null in patient mode, where messages go out
        /// unmerged.
        /// </summary>
        DataTable m_tbl;
        /// <summary>
        /// Source kind of the current recipients. ProcessMsg uses it to choose merge fields, and
        /// the grid styling, double-click and close handlers act only when it is simpleMsg.
        /// </summary>
        eMsgSrcType m_smsType;

        /// <summary>
        /// One service object shared by every form and by the static senders. The SMSService getter
        /// builds it on first use, and ReadSMSSetup or the setter replaces it.
        /// </summary>
        static cTextAnywhereSMS m_SmsService = null;
        static string m_lastError = "";

        IContainer components = null;
        SimpleButton btSend;
        SimpleButton btClose;
        DevExpress.XtraGrid.GridControl grid1;
        GridView view1;
        GridColumn colMobile;
        GridColumn colName;
        GridColumn colTelephone;
        Label label1;
        GridColumn colStatus;
        LabelControl labelControl1;
        LinkLabel lbSetupAccount;
        Panel pnlSetup;
        Label label9;
        LinkLabel lbSetupAccount2;
        protected PictureBox imgInfo;
        Panel pnlMain;
        Panel pnlBottom;
        Panel panel1;
        Panel panel2;
        CheckEdit rbMobileOnly;
        CheckEdit rbLandlineFirst;
        CheckEdit rbMobileFirst;
        GridColumn colErrorMsg;
        SimpleButton btAddRecipient;
        SimpleButton btRemoveRecipient;
        ucSMSEditor ucSMSEditor1;
        LinkLabel lbClearSuccessful;
        LinkLabel lbViewLog;
        Label label2;
        Label lbCredits;
        DraraTix.CaptionBar captionBar1;
        DraraTix.TransLinkLabel lbSwitchToEmail;

        /// <summary>
        /// Set from whichever send-to radio button is checked, then copied onto every recipient row
        /// by rb_CheckedChanged.
        /// </summary>
        public eSMSPref TextPreference { get; set; }

        public frmSendSMS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Switches the form to patient mode and appends the given patients to the recipient list.
        /// The telephone column is shown here, while appointment mode hides it.
        /// </summary>
        public void SetPerIDs(long[] per_ids)
        {
            m_smsType = eMsgSrcType.Patient;
            colTelephone.Visible = true;
            AddRecipients(per_ids);
        }

        /// <summary>
        /// Each call adds to the grid's list, so recipients added earlier are kept. The SQL leaves
        /// out patients with no mobile. The telephone and name columns must be non-null, or the
        /// string casts throw InvalidCastException.
        /// </summary>
        void AddRecipients(long[] per_ids)
        {
            string Sql =
                  "select per.id per_id, " 
                + COLib.CDBMisc.FullNameSqlFrag("per") + " name,"
                +"telephone, mobile, work_private_pref "
                + "from patient per "
                + "where per.id in(" + StringUtils.GetCSV(per_ids) + ") and mobile is not null";

            DataTable tbl = COLib.CDBMisc.ExecSql(Sql);
            // Reusing the current list is what makes repeated calls, such as the one from
            // btAddRecipient_Click, append instead of replace. A patient passed again is listed
            // twice, because nothing checks for duplicates.
            BindingList<cTextMessage> bl = grid1.DataSource as BindingList<cTextMessage> ?? new BindingList<cTextMessage>();
            
            foreach(DataRow r in tbl.Rows )
            {
                cTextMessage txt=new cTextMessage()
                {
                    per_id=(long)r["per_id"],
                    name=(string)r["name"],
                    telephone=(string)r["telephone"],
                    mobile=(string)r["mobile"],
                    TextPreference=(eSMSPref)Convert.ToInt32(r["work_private_pref"]),
                    Status = eSMSStatus.None
                };
                bl.Add(txt);
            }
            // Rebinding and then refreshing makes the grid show rows added to a list it was
            // already bound to.
            grid1.DataSource = bl;
            view1.CloseEditor();
            grid1.RefreshDataSource();
        }

        /// <summary>
        /// Replaces the recipient list with one row per appointment whose attendee has a non-null
        /// mobile, and keeps the query result in m_tbl for merging. Each row's telephone and mobile
        /// both come from the mobile column, and the telephone and error columns are hidden.
        /// </summary>
        public void SetAppIDs(long[] app_ids)
        {
            m_smsType = eMsgSrcType.Appointment;
            string Sql =
                "select app.id, app.detail, app.start, staff_name, room_name, " +
                "att.id per_id, " + COLib.CDBMisc.FullNameSqlFrag("att") + " name," +
                "telephone, mobile, work_private_pref " +
                "from getAppointmentList(app.id) app " +
                "join patient att on app.attendee_per_id=att.id " +
                "where app.id in(" + StringUtils.GetCSV(app_ids) + ") and mobile is not null";

            DataTable tbl = COLib.CDBMisc.ExecSql(Sql);
            m_tbl = tbl;
            BindingList<cTextMessage> bl = new BindingList<cTextMessage>();
            view1.Columns[colTelephone.FieldName].OptionsColumn.AllowShowHide = true;
            view1.Columns[colTelephone.FieldName].Visible = false;
            view1.Columns[this.colErrorMsg.FieldName].Visible = false;
            foreach (DataRow r in tbl.Rows)
            {
                cTextMessage txt = new cTextMessage()
                {
                    app_id = (long)r["id"],
                    name = (string)r["name"],
                    telephone = (string)r["mobile"],
                    mobile = (string)r["mobile"],
                    TextPreference = (eSMSPref)Convert.ToInt32(r["work_private_pref"]),
                    appStaff = (string)r["staff_name"],
                    appStart = (DateTime)r["start"],
                    appType = (string)r["detail"],
                    appRoom = (string)r["room_name"]
                };
                bl.Add(txt);
            }
            grid1.DataSource = bl;
            grid1.RefreshDataSource();
        }

        /// <summary>
        /// Starts a 200 ms timer instead of showing the form at once, so the caller returns before
        /// the form appears. t_Tick shows the form when the timer first fires.
        /// </summary>
        public void ShowDialogInATick()
        {
            Timer t = new Timer();
            t.Tick += new EventHandler(t_Tick);
            t.Interval = 200;
            t.Start();
        }

        /// <summary>
        /// Stops the timer first so the form is shown only once. A minimized form found by FindForm
        /// is restored to normal, and then Show displays the form without blocking.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            (sender as Timer).Stop();
            if ((FindForm() as XtraForm) != null && (FindForm() as XtraForm).WindowState == FormWindowState.Minimized)
                (FindForm() as XtraForm).WindowState = FormWindowState.Normal;
            base.Show();
        }

        /// <summary>
        /// Sends every row's number and text through the shared service, whatever its current
        /// Status, so a second click sends rows already marked Sent again. A return above zero
        /// marks the row Sent; zero or less marks it Failed and copies the service's
        /// ResultDescription into ErrorMsg. The summary counts Sent rows over all rows: 3 successes
        /// out of 5 logs "3/5 messages sent".
        /// </summary>
        public void Send()
        {
            int n = 0;
            BindingList<cTextMessage> bl = grid1.DataSource as BindingList<cTextMessage>;
            foreach (cTextMessage t in bl)
           {
                float average_wait = SMSService.Send(t.GetNumber(), t.GetMsg(), true, false);
                if (average_wait > 0)
                {
                    t.Status = eSMSStatus.Sent;
                    n++;
                }
                else
                {
                    t.Status = eSMSStatus.Failed;
                    t.ErrorMsg = SMSService.ResultDescription;
                }
            }
            WriteLogFile("-- SMS batch --");
            WriteLogFile(n.ToString() + "/" + bl.Count.ToString() + " messages sent");
        }

        /// <summary>
        /// When IsSMSSetup reports no account, the setup link is shown and Send is disabled; when
        /// it reports one, the reverse. IsSMSSetup is called twice, so the configuration table is
        /// read twice.
        /// </summary>
        void CheckSMSSetup()
        {
            lbSetupAccount.Visible = !frmSendSMS.IsSMSSetup();
            btSend.Enabled = frmSendSMS.IsSMSSetup();
        }

        void WriteLogFile(string Text)
        {
            LogFileWriter.WriteToFile(m_logFile, Text);
        }

        /// <summary>
        /// Rows are recorded only in simpleMsg mode, and only those whose Status is Sent or Failed.
        /// Rows never sent, or reset to None by Clear successful, are left out. Each insert takes
        /// the row's current number and text and the session staff id.
        /// </summary>
        void frmSMSSend_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (cTextMessage tm in grid1.DataSource as BindingList<cTextMessage>)
            {
                if (m_smsType == eMsgSrcType.simpleMsg && (tm.Status == eSMSStatus.Sent || tm.Status == eSMSStatus.Failed))
                    COLib.CDBMisc.ExecNonQuery("insert into sent_smss(num,text,per_id,staff_id) values(:num,:text,:per_id,:staff_id)",
                        "num", tm.GetNumber(),
                        "text", tm.GetMsg(),
                        "per_id", tm.per_id,
                        "staff_id", Globals.SessionStaffID);
            }
        }

        /// <summary>
        /// Once the preferences dialog closes, CheckSMSSetup reads the configuration again, so the
        /// Send button reflects an account entered in the dialog.
        /// </summary>
        void lbSetupAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            XtraPreferenceForm frm = new XtraPreferenceForm();
            frm.ShowDialog();
            CheckSMSSetup();
        }

        /// <summary>
        /// Sent rows go back to None and Failed rows keep their status. The refresh makes the grid
        /// show the new statuses.
        /// </summary>
        void lbClearSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (cTextMessage t in grid1.DataSource as BindingList<cTextMessage>)
            {
                if (t.Status == eSMSStatus.Sent)
                    t.Status = eSMSStatus.None;
            }
            grid1.RefreshDataSource();
        }

        /// <summary>
        /// Opens the smshistory.php page modally through the photo server page form.
        /// </summary>
        void lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            COLib.PhotoUpload.frmOpenPhotoServerPage frm = new COLib.PhotoUpload.frmOpenPhotoServerPage("smshistory.php");
            
            frm.ShowDialog();
        }


        /// <summary>
        /// The three check edits share radio group 1, so at most one is checked. The chosen
        /// preference overwrites each row's own stored preference. The focused row handle is saved
        /// and set again so the same row stays focused after the refresh.
        /// </summary>
        void rb_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMobileOnly.Checked)
                TextPreference = eSMSPref.MobileOnly;
            if (rbLandlineFirst.Checked)
                TextPreference = eSMSPref.LandlineFirst;
            if (rbMobileFirst.Checked)
                TextPreference = eSMSPref.MobileFirst;

            int focused_row_idx = view1.FocusedRowHandle;

            BindingList<cTextMessage> bl = grid1.DataSource as BindingList<cTextMessage>;
            foreach(cTextMessage t in bl)
            {
                t.TextPreference = TextPreference;
            }
            grid1.RefreshDataSource();
            if (focused_row_idx >= 0)
                view1.FocusedRowHandle = focused_row_idx;
        }

        /// <summary>
        /// Shows the recipient picker and, only on OK, reads the selected per_id values through
        /// Helper.GetSelectedbjNums; an empty selection adds nothing. New patients are appended by
        /// AddRecipients, whose query leaves out any patient whose mobile is null.
        /// </summary>
        void btAddRecipient_Click(object sender, EventArgs e)
        {
            frmSendSMS_AddRecipientsTo frm = new frmSendSMS_AddRecipientsTo();
            frm.SetTopTitle("Add Recipients");
            frm.btAdd.Text = "OK";
            if(frm.ShowDialog() != DialogResult.OK)
                     return;
    
            long[] per_ids = Helper.GetSelectedbjNums("per_id");
            if (per_ids.Length == 0)
                return;

            AddRecipients(per_ids);
        }

        /// <summary>
        /// The selected rows' list indices are taken first and removed from the highest one down,
        /// inside BeginUpdate/EndUpdate, so the list is changed while the grid is not redrawing.
        /// </summary>
        void btRemoveRecipient_Click(object sender, EventArgs e)
        {
            grid1.BeginUpdate();
            // Selected row handles are turned into list indices because RemoveAt works on
            // positions in the bound list, not on grid handles.
            int[] indices = Array.ConvertAll(view1.GetSelectedRows(), view1.GetDataSourceRowIndex);
            Array.Sort(indices);
            // Going from the highest index down keeps the remaining indices valid. With indices 1
            // and 3, removing 3 first leaves item 1 where it was; removing 1 first would shift the
            // old item 3 to index 2.
            for (int i = indices.Length-1; i >= 0; i--)
            {
                (grid1.DataSource as BindingList<cTextMessage>).RemoveAt(indices[i]);
            }
            grid1.EndUpdate();
            grid1.RefreshDataSource();
        }

        /// <summary>
        /// Gives each recipient the editor's text, merged with the appointment's details in
        /// appointment mode, sends the batch and shows each row's outcome.
        /// </summary>
        void btSend_Click(object sender, EventArgs e)
        {
            // Commits any open cell editor before the rows are read.
            view1.CloseEditor();
            foreach (cTextMessage t in grid1.DataSource as BindingList<cTextMessage>)
            {
                // m_tbl is set only by SetAppIDs, so in patient mode row is null and the editor
                // text goes out unchanged. In appointment mode, a linear scan of all rows finds
                // the one whose id equals the recipient's app_id.
                DataRow row = m_tbl == null ? null : Array.Find(m_tbl.Select(), r => (long)r["id"] == t.app_id);
                t.Msg = row == null ? ucSMSEditor1.Message : frmSendSMS.ProcessMsg(ucSMSEditor1.Message, row, m_smsType);
            }
            Send();
            grid1.RefreshDataSource();
        }

        /// <summary>
        /// Outside simpleMsg mode no row is recoloured. Inside it, a row whose message failed is
        /// drawn in red.
        /// </summary>
        void view1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (m_smsType != eMsgSrcType.simpleMsg)
                return;
            cTextMessage t = view1.GetRow(e.RowHandle) as cTextMessage;
            if (t.Status == eSMSStatus.Failed)
                e.Appearance.ForeColor = Color.Red;
        }

        /// <summary>
        /// colStatus.Tag works as a once-only flag. On the first preview draw in simpleMsg mode the
        /// status column gets a picture editor, and later draws skip that setup.
        /// </summary>
        void view1_CustomDrawRowPreview(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            if (m_smsType != eMsgSrcType.simpleMsg)
                return;
            if (colStatus.Tag == null)
            {
                colStatus.Tag = "ok";
                RepositoryItemPictureEdit repositoryItemPictureEdit10 = new RepositoryItemPictureEdit();
                repositoryItemPictureEdit10.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
                imgInfo.Image = SMSStatus.GetImage(eStatus.Working);
                repositoryItemPictureEdit10.PictureStoreMode = PictureStoreMode.Image;
                view1.Columns[this.colStatus.FieldName].ColumnEdit = repositoryItemPictureEdit10;
            }
        }

        /// <summary>
        /// Shows the error of the first Failed row in list order, which may not be the row that was
        /// clicked, and stops after one dialog. Nothing happens when no row failed.
        /// </summary>
        void view1_DoubleClick(object sender, EventArgs e)
        {
            if (m_smsType != eMsgSrcType.simpleMsg)
                return;
            foreach(cTextMessage t in view1.DataSource as BindingList<cTextMessage>)
            {
                if (t.Status == eSMSStatus.Failed)
                {
                    ErrorInfoForm frm = new ErrorInfoForm("Text Message failed", t.ErrorMsg);
                    frm.ShowDialog();
                    return;
                }
            }
        }

        /// <summary>
        /// Opens the simple e-mail form modally; this form stays open and its recipients are not
        /// passed to the e-mail form.
        /// </summary>
        void lbSwitchToEmail_Click(object sender, EventArgs e)
        {
            frmSendSimpleEmail frm = new frmSendSimpleEmail();
            DialogResult dr2 = frm.ShowDialog();
        }

        #region Static

        public static void Execute(long per_id)
        {
            Execute(new long[] { per_id });
        }

        /// <summary>
        /// Every patient is checked before the form opens. A status equal to "do not use", or like
        /// "invalid number", shows a warning and cancels the whole send, for the other patients
        /// too. When StringUtils.Is rejects the mobile value, the user is asked whether to
        /// continue, and No cancels the same way. A patient whose mobile is null still does not
        /// appear, because the recipient query requires one.
        /// </summary>
        public static void Execute(long[] per_ids)
        {
            foreach (long per_id in per_ids)
            {
                string status = COLib.CDBMisc.ExecSqlReadOut("select dnu_status from patient where id=:id", "id", per_id);
                if (COLib.StringUtils.IsEqual(status, "do not use"))
                {
                    XtraMessageBox.Show("PATIENT HAS A STATUS OF DO NOT USE.\r\n\r\nTextAnywhere cannot send any text messages for this patient!");
                    return;
                }
                if (COLib.StringUtils.IsLike(status, "invalid number"))
                {
                    XtraMessageBox.Show("PATIENT HAS A STATUS OF INVALID NUMBER.\r\n\r\nTextAnywhere cannot send any text messages for this patient!");
                    return;
                }
                
                if (!COLib.StringUtils.Is(COLib.CDBMisc.ExecSqlReadOut("SELECT mobile FROM patient WHERE id=:id", "id", per_id)))
                {
                    if (XtraMessageBox.Show("Patient doesn't have a mobile number. Continue?", "Send Text Message", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
            }

            frmSendSMS frm = new frmSendSMS();
            frm.SetPerIDs(per_ids);
            frm.ShowDialogInATick();
        }

        public static void ExecuteForApp(long app_id)
        {
            ExecuteForApps(new long[] { app_id });
        }

        /// <summary>
        /// Unlike Execute, this runs no status or mobile checks before the form opens.
        /// </summary>
        public static void ExecuteForApps(long[] app_ids)
        {
            frmSendSMS frm = new frmSendSMS();
            frm.SetAppIDs(app_ids);
            frm.ShowDialogInATick();
        }

        /// <summary>
        /// On first read the service is built from the sms_uid and sms_pw of the first
        /// configuration row, each passed through CO_DB.SQL.Decrypt, and then cached. Later reads
        /// return the same object until ReadSMSSetup or the setter replaces it.
        /// </summary>
        public static cTextAnywhereSMS SMSService
        {
            get {
                if (m_SmsService == null)
                {
                    m_SmsService = new cTextAnywhereSMS();
                    m_SmsService.Set_Key("<API_KEY>");
                    m_SmsService.Set_Uid(CO_DB.SQL.Decrypt( COLib.CDBMisc.ExecSqlReadOut("SELECT sms_uid FROM configuration LIMIT 1")));
                    m_SmsService.Set_PW(CO_DB.SQL.Decrypt( COLib.CDBMisc.ExecSqlReadOut("SELECT sms_pw FROM configuration LIMIT 1")));
                    m_SmsService.Set_Debug(false);
                }
                return m_SmsService;
            }
            set { m_SmsService = value; }
        }

        /// <summary>
        /// The cached service is dropped first, so after a false return the next SMSService read
        /// builds one again. False means the configuration table does not have exactly one row, or
        /// that row's sms_uid fails StringUtils.Is. Otherwise a new service is made from the
        /// decrypted credentials and cPhotoServerUtilsStatic.API_KEY.
        /// </summary>
        public static bool ReadSMSSetup()
        {
            m_SmsService = null;
            DataTable tbl = COLib.CDBMisc.ExecSql(
                "SELECT " +
                "sms_uid, sms_pw " +
                "FROM configuration ");
            if (tbl.Rows.Count != 1)
                return false;
            if (!COLib.StringUtils.Is(tbl.Rows[0]["sms_uid"]))
                return false;
            string username = CO_DB.SQL.Decrypt(tbl.Rows[0]["sms_uid"] as string);
            string password = CO_DB.SQL.Decrypt(tbl.Rows[0]["sms_pw"] as string);
            m_SmsService = new cTextAnywhereSMS();
            m_SmsService.Set_Key( PelroVo.cPhotoServerUtilsStatic.API_KEY);
            m_SmsService.Set_Uid(username);
            m_SmsService.Set_PW(password);
            m_SmsService.Set_Debug(false);
            return true;
        }

        /// <summary>
        /// Applies the same row-count and sms_uid test as ReadSMSSetup but leaves the cached
        /// service untouched.
        /// </summary>
        public static bool IsSMSSetup()
        {
            DataTable tbl = COLib.CDBMisc.ExecSql(
                "SELECT " +
                "sms_uid, sms_pw " +
                "FROM configuration ");
            if (tbl.Rows.Count != 1)
                return false;
            return COLib.StringUtils.Is(tbl.Rows[0]["sms_uid"]);
        }

        public static string LastError
        {
            get { return m_lastError; }
        }

        /// <summary>
        /// Returns false only when no patient has this id. Once a row is found it returns true
        /// whatever the send result, which is recorded in smshistory instead. SendMsg replaces the
        /// SMSPref argument with the patient's stored preference.
        /// </summary>
        public static bool SendMsg(long per_id, string Msg, eSMSPref SMSPref)
        {
            DataTable tbl=CDBMisc.ExecSql(
                "SELECT "+
                "id per_id, "+
                CDBMisc.FullNameSqlFrag()+" name,"+
                "telephone,"+
                "mobile,"+
                "work_private_pref "+
                "FROM patient "+
                "WHERE id=:id",
                "id", per_id);

            if(tbl.Rows.Count==0)
                return false;

            SendMsg(tbl.Rows[0], Msg, eMsgSrcType.simpleMsg,SMSPref);
            return true;
        }

        /// <summary>
        /// Loads the attendee, the staff user name, start, the notes as detail, and the room. The
        /// outer join keeps appointments whose diary has no room, with room_name left null.
        /// </summary>
        public static bool SendAppMsg(long app_id, string Msg, eSMSPref SMSPref)
        {
            DataTable tbl = CDBMisc.ExecSql(
                "SELECT " +
                "att.id per_id, " +
                CDBMisc.FullNameSqlFrag("att") + " name," +
                "att.telephone," +
                "att.mobile," +
                "att.work_private_pref," +
                "user_name staff_name," +
                "start," +
                "app.notes detail," +
                "room_name " +
                "FROM appointment app " +
                "JOIN diary ON diary.id=app.diary_id " +
                "JOIN user_rights ur ON ur.id=diary.user_right_id " +
                "JOIN users staff_u ON staff_u.user_id=ur.user_id " +
                "JOIN patient att ON att.id=app.attendee_per_id " +
                "LEFT OUTER JOIN rooms ON rooms.room_id=diary.room_id " +
                "WHERE app.id=:app_id",
                "app_id", app_id);

            if (tbl.Rows.Count == 0)
                return false;

            SendMsg(tbl.Rows[0], Msg, eMsgSrcType.Appointment,SMSPref);
            return true;
        }

        /// <summary>
        /// Reads the patient, the staff user_name linked through policy_owner_id, and recall_date.
        /// A recall missing its patient or staff link returns no row, so the method returns false.
        /// </summary>
        public static bool SendRecallMsg(long recall_id, string Msg, eSMSPref SMSPref)
        {
            DataTable tbl = CDBMisc.ExecSql(
                "SELECT " +
                "per.id per_id, " +
                CDBMisc.FullNameSqlFrag("per") + " name," +
                "per.telephone," +
                "per.mobile," +
                "per.work_private_pref," +
                "user_name staff_name," +
                "recalls.recall_date " +
                "FROM recalls " +
                "JOIN patient per ON per.id=recalls.patient_id " +
                "JOIN staff staff_u ON staff_u.user_id=per.policy_owner_id " +
                "WHERE recalls.recall_id=:recall_id",
                "recall_id", recall_id);

            if (tbl.Rows.Count == 0)
                return false;

            SendMsg(tbl.Rows[0], Msg, eMsgSrcType.Recall,SMSPref);
            return true;
        }

        /// <summary>
        /// Drops the trimmed staff number that the full overload reports through its out parameter.
        /// </summary>
        static void SendMsg(DataRow row, string Msg, eMsgSrcType MsgSrcType,eSMSPref TextPreference)
        {
            string adjusted_num;
            SendMsg(row, Msg, MsgSrcType, TextPreference, out adjusted_num);
        }

        /// <summary>
        /// The sender number is the session staff member's formatted_cell from staff_contact. For
        /// Appointment and Recall, the recipient is the telephone column when work_private_pref
        /// equals eWorkTel.Home and the mobile column otherwise. For simpleMsg and Patient it is
        /// always mobile. Each call that reaches the send writes one smshistory row with the
        /// outcome, the merged text and the trimmed staff number.
        /// </summary>
        static void SendMsg(DataRow row, string Msg, eMsgSrcType MsgSrcType,eSMSPref TextPreference, out string adjusted_num)
        {
            adjusted_num = CDBMisc.ExecSqlReadOut("select formatted_cell from staff_contact where user_id=:staff_id",
                "staff_id",Globals.SessionStaffID);

            // A null stored preference becomes MobileOnly. This stored value, not the caller's
            // argument, is what gets saved as msg_priv_pref.
            if (row["work_private_pref"] is DBNull)
                TextPreference = eSMSPref.MobileOnly;
            else
                TextPreference = (eSMSPref)((int)row["work_private_pref"]);

            // If the service is null the call ends here and no history row is written.
            cTextAnywhereSMS sms = frmSendSMS.SMSService;
            if(sms == null)
                return;

            int ret;
            string telephone_to;
            if (MsgSrcType != eMsgSrcType.simpleMsg && MsgSrcType != eMsgSrcType.Patient)
            {
                string field;

                if (row["work_private_pref"] is DBNull)
                    field = "mobile";
                else
                {
                    int nPrefWorkPriv = System.Convert.ToInt32(row["work_private_pref"]);
                    if (nPrefWorkPriv == (int)eWorkTel.Home) field = "telephone";
                    else field = "mobile";
                }
                telephone_to = (string)row[field];
            }
            else
                telephone_to = (string)row["mobile"];

            // Only one leading prefix is removed, tested in this order: "+6421555", "6421555" and
            // "021555" each become "21555".
            if (adjusted_num.StartsWith("+64"))
                adjusted_num = adjusted_num.Remove(0, 3);
            else
                if (adjusted_num.StartsWith("64"))
                    adjusted_num = adjusted_num.Remove(0, 2);
            else
                    if (adjusted_num.StartsWith("0"))
                        adjusted_num = adjusted_num.Remove(0, 1);
            

            ret = sms.Send(telephone_to, frmSendSMS.ProcessMsg(Msg, row, MsgSrcType), true, false, adjusted_num);

            string Status;
            // Zero counts as sent here, while the form's Send needs a value above zero.
            if (ret >= 0)
                Status = "SENT";
            else
                Status = "FAILED";

            DateTime Now = COLib.CDBMisc.Now();

            // These string casts throw InvalidCastException if mobile, name or telephone is
            // DBNull.
            string per_mobile = (string)row["mobile"];
            string per_name = (string)row["name"];
            string per_tel = (string)row["telephone"];
            string msg = frmSendSMS.ProcessMsg(Msg, row, MsgSrcType);
            int per_id = (int)((long)row["per_id"]);
            int msg_type = (int)MsgSrcType;
            CDBMisc.ExecNonQuery(
            "INSERT INTO smshistory (created, msg_type, per_id, per_name, per_mobile, per_tel, msg, msg_status, staff_to_mobile, msg_priv_pref)"
            + "VALUES (:created, :msg_type, :per_id, :per_name, :per_mobile, :per_tel, :msg, :msg_status, :staff_to_mobile, :msg_priv_pref)",
            "created", Now,
            "msg_type", msg_type,
            "per_id", per_id,
            "per_name", per_name,
            "per_mobile", per_mobile,
            "per_tel", per_tel,
            "msg", msg,
            "msg_status", Status,
            "staff_to_mobile", adjusted_num,
            "msg_priv_pref", (int)TextPreference);
            
        }

        /// <summary>
        /// Only calendar dates are compared, so the time of day is ignored. A difference of 0 gives
        /// "today", 1 gives "tomorrow", 5 gives "5 days from now" and -2 gives "2 days earlier".
        /// </summary>
        static string GetDateText(DateTime dt)
        {
            TimeSpan ts = dt.Date.Subtract(CDBMisc.Now().Date);
            if (ts.Days >= 0)
            {
                if (ts.Days == 0)
                    return "today";
                if (ts.Days == 1)
                    return "tomorrow";
                return ts.Days.ToString() + " days from now";
            }
            return -ts.Days + " days earlier";
        }

        static string GetLongDateText(DateTime dt)
        {
            return cDateManager.DateToString(dt, cDateManager.fmtLongDateInWords);
        }


        /// <summary>
        /// Patient and practice values are registered for every type. Appointments add date, time,
        /// staff and type; recalls add date and staff. The list is then run over msg. simpleMsg
        /// text is returned untouched, so its placeholders are never filled, and Patient text gets
        /// only the patient and practice values.
        /// </summary>
        public static string ProcessMsg(string msg, DataRow row, eMsgSrcType SMSType)
        {
            cEmailManager.TextList lst = new cEmailManager.TextList();
            lst.SetDefaultValue("patient", (string)row["name"]);
            lst.SetDefaultValue("practice", Globals.PracticeName);
            switch (SMSType)
            {
                case eMsgSrcType.Patient:
                case eMsgSrcType.simpleMsg:
                    break;
                case eMsgSrcType.Appointment:
                    lst.SetDefaultValue("date", GetDateText((DateTime)row["start"]));
                    // Formats with the short time pattern of the current culture, such as 14:30 or
                    // 2:30 PM.
                    lst.SetDefaultValue("time", ((DateTime)row["start"]).ToString("t"));
                    lst.SetDefaultValue("staff", (string)row["staff_name"]);
                    lst.SetDefaultValue("type", "appointment");
                    break;
                case eMsgSrcType.Recall:
                    TimeSpan ts = ((DateTime)row["recall_date"]).Subtract(CDBMisc.Now());
                    if (ts.Days < 1)
                        lst.SetDefaultValue("date", "today");
                    else
                        lst.SetDefaultValue("date", GetDateText((DateTime)row["recall_date"]));
                    lst.SetDefaultValue("date", GetLongDateText((DateTime)row["recall_date"]));
                    lst.SetDefaultValue("staff", (string)row["staff_name"]);
                    break;
            }
            return SMSType != eMsgSrcType.simpleMsg ? lst.Process(msg) : msg;
        }
        #endregion Static

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The three send-to check edits share radio group 1, and the grid view
        /// is read-only with multi-select on, which Remove relies on. Setting the Close button's
        /// Cancel result and making it the CancelButton lets Escape close the form.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.pnlSetup = new Panel();
            this.imgInfo = new PictureBox();
            this.label9 = new Label();
            this.lbSetupAccount2 = new LinkLabel();
            this.pnlMain = new Panel();
            this.grid1 = new DevExpress.XtraGrid.GridControl();
            this.view1 = new GridView();
            this.colName = new GridColumn();
            this.colMobile = new GridColumn();
            this.colTelephone = new GridColumn();
            this.colStatus = new GridColumn();
            this.colErrorMsg = new GridColumn();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.btAddRecipient = new SimpleButton();
            this.btRemoveRecipient = new SimpleButton();
            this.lbClearSuccessful = new LinkLabel();
            this.lbViewLog = new LinkLabel();
            this.panel2 = new Panel();
            this.labelControl1 = new LabelControl();
            this.rbMobileOnly = new CheckEdit();
            this.rbLandlineFirst = new CheckEdit();
            this.rbMobileFirst = new CheckEdit();
            this.label2 = new Label();
            this.lbCredits = new Label();
            this.ucSMSEditor1 = new ucSMSEditor();
            this.pnlBottom = new Panel();
            this.lbSetupAccount = new LinkLabel();
            this.lbSwitchToEmail = new DraraTix.TransLinkLabel();
            this.btSend = new SimpleButton();
            this.btClose = new SimpleButton();
            ((ISupportInitialize)(this.imgInfo)).BeginInit();
            ((ISupportInitialize)(this.grid1)).BeginInit();
            ((ISupportInitialize)(this.view1)).BeginInit();
            ((ISupportInitialize)(this.rbMobileOnly.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbLandlineFirst.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbMobileFirst.Properties)).BeginInit();
            this.pnlSetup.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new Size(640, 30);
            this.captionBar1.Text = "Send Text Message";
            // 
            // pnlSetup
            // 
            this.pnlSetup.Controls.Add(this.lbSetupAccount2);
            this.pnlSetup.Controls.Add(this.label9);
            this.pnlSetup.Controls.Add(this.imgInfo);
            this.pnlSetup.Dock = DockStyle.Top;
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new Size(640, 32);
            // 
            // imgInfo
            // 
            this.imgInfo.Location = new Point(8, 8);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new Size(16, 16);
            this.imgInfo.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(30, 9);
            this.label9.Name = "label9";
            this.label9.Text = "No text message account has been set up.";
            // 
            // lbSetupAccount2
            // 
            this.lbSetupAccount2.AutoSize = true;
            this.lbSetupAccount2.Location = new Point(280, 9);
            this.lbSetupAccount2.Name = "lbSetupAccount2";
            this.lbSetupAccount2.TabStop = true;
            this.lbSetupAccount2.Text = "Set up account";
            this.lbSetupAccount2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbSetupAccount_LinkClicked);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grid1);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.panel2);
            this.pnlMain.Controls.Add(this.ucSMSEditor1);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            // 
            // grid1
            // 
            this.grid1.Dock = DockStyle.Fill;
            this.grid1.MainView = this.view1;
            this.grid1.Name = "grid1";
            this.grid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.view1 });
            // 
            // view1
            // 
            this.view1.Columns.AddRange(new GridColumn[] {
                this.colStatus,
                this.colName,
                this.colMobile,
                this.colTelephone,
                this.colErrorMsg});
            this.view1.GridControl = this.grid1;
            this.view1.Name = "view1";
            this.view1.OptionsBehavior.Editable = false;
            this.view1.OptionsSelection.MultiSelect = true;
            this.view1.OptionsView.ShowGroupPanel = false;
            this.view1.RowCellStyle += new RowCellStyleEventHandler(this.view1_RowCellStyle);
            this.view1.CustomDrawRowPreview += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.view1_CustomDrawRowPreview);
            this.view1.DoubleClick += new EventHandler(this.view1_DoubleClick);
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 0;
            this.colStatus.Width = 60;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // colMobile
            // 
            this.colMobile.Caption = "Mobile";
            this.colMobile.FieldName = "mobile";
            this.colMobile.Name = "colMobile";
            this.colMobile.Visible = true;
            this.colMobile.VisibleIndex = 2;
            // 
            // colTelephone
            // 
            this.colTelephone.Caption = "Telephone";
            this.colTelephone.FieldName = "telephone";
            this.colTelephone.Name = "colTelephone";
            this.colTelephone.Visible = true;
            this.colTelephone.VisibleIndex = 3;
            // 
            // colErrorMsg
            // 
            this.colErrorMsg.Caption = "Error";
            this.colErrorMsg.FieldName = "ErrorMsg";
            this.colErrorMsg.Name = "colErrorMsg";
            this.colErrorMsg.Visible = true;
            this.colErrorMsg.VisibleIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbViewLog);
            this.panel1.Controls.Add(this.lbClearSuccessful);
            this.panel1.Controls.Add(this.btRemoveRecipient);
            this.panel1.Controls.Add(this.btAddRecipient);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(640, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Text = "Recipients:";
            // 
            // btAddRecipient
            // 
            this.btAddRecipient.Location = new Point(90, 5);
            this.btAddRecipient.Name = "btAddRecipient";
            this.btAddRecipient.Size = new Size(80, 23);
            this.btAddRecipient.Text = "Add...";
            this.btAddRecipient.Click += new EventHandler(this.btAddRecipient_Click);
            // 
            // btRemoveRecipient
            // 
            this.btRemoveRecipient.Location = new Point(176, 5);
            this.btRemoveRecipient.Name = "btRemoveRecipient";
            this.btRemoveRecipient.Size = new Size(80, 23);
            this.btRemoveRecipient.Text = "Remove";
            this.btRemoveRecipient.Click += new EventHandler(this.btRemoveRecipient_Click);
            // 
            // lbClearSuccessful
            // 
            this.lbClearSuccessful.AutoSize = true;
            this.lbClearSuccessful.Location = new Point(280, 10);
            this.lbClearSuccessful.Name = "lbClearSuccessful";
            this.lbClearSuccessful.TabStop = true;
            this.lbClearSuccessful.Text = "Clear successful";
            this.lbClearSuccessful.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbClearSuccessful_LinkClicked);
            // 
            // lbViewLog
            // 
            this.lbViewLog.AutoSize = true;
            this.lbViewLog.Location = new Point(400, 10);
            this.lbViewLog.Name = "lbViewLog";
            this.lbViewLog.TabStop = true;
            this.lbViewLog.Text = "View log";
            this.lbViewLog.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbViewLog_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbCredits);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.rbMobileFirst);
            this.panel2.Controls.Add(this.rbLandlineFirst);
            this.panel2.Controls.Add(this.rbMobileOnly);
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(640, 32);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(8, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Send to:";
            // 
            // rbMobileOnly
            // 
            this.rbMobileOnly.Location = new Point(70, 6);
            this.rbMobileOnly.Name = "rbMobileOnly";
            this.rbMobileOnly.Properties.Caption = "Mobile only";
            this.rbMobileOnly.Properties.CheckStyle = CheckStyles.Radio;
            this.rbMobileOnly.Properties.RadioGroupIndex = 1;
            this.rbMobileOnly.Size = new Size(100, 19);
            this.rbMobileOnly.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbLandlineFirst
            // 
            this.rbLandlineFirst.Location = new Point(176, 6);
            this.rbLandlineFirst.Name = "rbLandlineFirst";
            this.rbLandlineFirst.Properties.Caption = "Landline first";
            this.rbLandlineFirst.Properties.CheckStyle = CheckStyles.Radio;
            this.rbLandlineFirst.Properties.RadioGroupIndex = 1;
            this.rbLandlineFirst.Size = new Size(100, 19);
            this.rbLandlineFirst.TabStop = false;
            this.rbLandlineFirst.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbMobileFirst
            // 
            this.rbMobileFirst.Location = new Point(282, 6);
            this.rbMobileFirst.Name = "rbMobileFirst";
            this.rbMobileFirst.Properties.Caption = "Mobile first";
            this.rbMobileFirst.Properties.CheckStyle = CheckStyles.Radio;
            this.rbMobileFirst.Properties.RadioGroupIndex = 1;
            this.rbMobileFirst.Size = new Size(100, 19);
            this.rbMobileFirst.TabStop = false;
            this.rbMobileFirst.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(470, 9);
            this.label2.Name = "label2";
            this.label2.Text = "Credits:";
            // 
            // lbCredits
            // 
            this.lbCredits.AutoSize = true;
            this.lbCredits.Location = new Point(520, 9);
            this.lbCredits.Name = "lbCredits";
            this.lbCredits.Text = "";
            // 
            // ucSMSEditor1
            // 
            this.ucSMSEditor1.Dock = DockStyle.Bottom;
            this.ucSMSEditor1.Name = "ucSMSEditor1";
            this.ucSMSEditor1.Size = new Size(640, 140);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Controls.Add(this.btSend);
            this.pnlBottom.Controls.Add(this.lbSwitchToEmail);
            this.pnlBottom.Controls.Add(this.lbSetupAccount);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(640, 40);
            // 
            // lbSetupAccount
            // 
            this.lbSetupAccount.AutoSize = true;
            this.lbSetupAccount.Location = new Point(8, 13);
            this.lbSetupAccount.Name = "lbSetupAccount";
            this.lbSetupAccount.TabStop = true;
            this.lbSetupAccount.Text = "Set up text message account";
            this.lbSetupAccount.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbSetupAccount_LinkClicked);
            // 
            // lbSwitchToEmail
            // 
            this.lbSwitchToEmail.Location = new Point(200, 13);
            this.lbSwitchToEmail.Name = "lbSwitchToEmail";
            this.lbSwitchToEmail.Size = new Size(120, 16);
            this.lbSwitchToEmail.Text = "Switch to e-mail";
            this.lbSwitchToEmail.Click += new EventHandler(this.lbSwitchToEmail_Click);
            // 
            // btSend
            // 
            this.btSend.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btSend.Location = new Point(472, 8);
            this.btSend.Name = "btSend";
            this.btSend.Size = new Size(75, 23);
            this.btSend.Text = "Send";
            this.btSend.Click += new EventHandler(this.btSend_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btClose.DialogResult = DialogResult.Cancel;
            this.btClose.Location = new Point(553, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new Size(75, 23);
            this.btClose.Text = "Close";
            // 
            // frmSendSMS
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new Size(640, 520);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlSetup);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmSendSMS";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Send Text Message";
            this.FormClosed += new FormClosedEventHandler(this.frmSMSSend_FormClosed);
            ((ISupportInitialize)(this.imgInfo)).EndInit();
            ((ISupportInitialize)(this.grid1)).EndInit();
            ((ISupportInitialize)(this.view1)).EndInit();
            ((ISupportInitialize)(this.rbMobileOnly.Properties)).EndInit();
            ((ISupportInitialize)(this.rbLandlineFirst.Properties)).EndInit();
            ((ISupportInitialize)(this.rbMobileFirst.Properties)).EndInit();
            this.pnlSetup.ResumeLayout(false);
            this.pnlSetup.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
