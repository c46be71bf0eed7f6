/*
 * Gathers e-mail recipients into an in-memory DataTable bound to the grid and sends one
 * personalised message per row. The static Execute entry points build the form, fill the table
 * through SetPerIDs, SetAppIDs or directly with addresses, then show it after a short timer. The
 * database queries keep only patients with a non-empty e-mail, and AddRows skips any per_id
 * already listed. Send walks the table, skips rows already marked Sent, fills subject and body for
 * each row through ProcessMsg, and records Sent or Failed with the error text, which the grid
 * colours red and shows on double-click. The source type chosen by the Set call goes to both the
 * editor and the per-row processing.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using PSTaskDialog;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CO_DB;

namespace ClinicOffice
{
    public partial class frmSendSimpleEmail : XtraForm
    {
        /// <summary>
        /// Path handed to the log writer after each batch and opened by the View log link, which
        /// first checks that the file exists.
        /// </summary>
        private string m_logFile;
        /// <summary>
        /// Recipient rows bound to grid1. AddRows copies query results by column name, so the
        /// aliases in the SQL of SetAppIDs, SetRecallIDs and AddRecipients must match these column
        /// names; "A" receives the recall date.
        /// </summary>
        private DataTable m_tbl;
        /// <summary>
        /// Starts as simpleMsg and is switched by SetPerIDs, SetAppIDs or SetRecallIDs; it is
        /// passed to ProcessMsg for every row that is sent.
        /// </summary>
        private eMsgSrcType m_emailType;
        /// <summary>
        /// Static, so LastError returns the latest send failure from any instance; only Send's
        /// catch block sets it.
        /// </summary>
        private static string m_lastError="";

        #region frmSendSimpleEmail()
        public frmSendSimpleEmail()
        {
            InitializeComponent();
            m_emailType = eMsgSrcType.simpleMsg;
            m_tbl = new DataTable();
            // These four string columns come first because ExecuteForAddresses adds rows by
            // position, filling name, email and Status in that order.
            foreach (string c in new[] { "name", "email", "Status", "ErrorMsg" })
                m_tbl.Columns.Add(c, typeof(string));
            m_tbl.Columns.Add("per_id", typeof(long));
            m_tbl.Columns.Add("app_id", typeof(long));
            m_tbl.Columns.Add("start", typeof(DateTime));
            m_tbl.Columns.Add("staff_name", typeof(string));
            m_tbl.Columns.Add("A", typeof(DateTime));
            // Binding happens after every column exists, so the grid columns' field names (name,
            // email, Status, ErrorMsg) resolve against the table.
            grid1.DataSource = m_tbl;
            ucEmailEditor1.EmailType = m_emailType;
            // SetFrom has to run before From is read on the next two lines.
            CheckEmailSetup();
            label2.Text = ucEmailEditor1.From;
            // An empty sender address shows both the setup banner at the top and the setup link at
            // the bottom.
            pnlSetup.Visible = lbSetupAccount.Visible = ucEmailEditor1.From.Length == 0;
        }
        #endregion frmSendSimpleEmail()

        #region SetPerIDs(long[] per_ids)
        public void SetPerIDs(long[] per_ids)
        {
            // The type is set before the rows are added so the editor already knows the source
            // when the recipients appear.
            m_emailType = eMsgSrcType.Patient;
            ucEmailEditor1.EmailType = m_emailType;
            AddRecipients(per_ids);
        }
        #endregion SetPerIDs(long[] per_ids)

        #region SetAppIDs(long[] app_ids)
        public void SetAppIDs(long[] app_ids)
        {
            m_emailType = eMsgSrcType.Appointment;
            ucEmailEditor1.EmailType = m_emailType;
            // The LEFT JOIN with coalesce gives an empty staff_name when the appointment has no
            // staff. Because AddRows keeps one row per per_id, two appointments for the same
            // patient produce only the first appointment's row.
            AddRows(COLib.CDBMisc.ExecSql(
                "SELECT app.id app_id, app.start, per.id per_id, " + COLib.CDBMisc.FullNameSqlFrag("per") + " AS name, per.email, " +
                "coalesce(st.name, '') AS staff_name " +
                "FROM appointment app JOIN patient per ON per.id = app.per_id LEFT JOIN staff st ON st.id = app.staff_id " +
                "WHERE app.id = ANY(:ids) AND per.email <> ''", "ids", app_ids));
        }
        #endregion SetAppIDs(long[] app_ids)

        #region SetRecallIDs(long[] recall_ids)
        public void SetRecallIDs(long[] recall_ids)
        {
            m_emailType = eMsgSrcType.Recall;
            ucEmailEditor1.EmailType = m_emailType;
            // The recall date is aliased to the quoted "A" so it lands in the matching column of
            // m_tbl; duplicate patients are dropped by AddRows as for appointments.
            AddRows(COLib.CDBMisc.ExecSql("SELECT per.id per_id, " + COLib.CDBMisc.FullNameSqlFrag("per") + " AS name, per.email, rc.recall_date AS \"A\", " +
    "coalesce(st.name, '') AS staff_name FROM recall rc JOIN patient per ON per.id = rc.per_id LEFT JOIN staff st ON st.id = rc.staff_id " +
    "WHERE rc.recall_id = ANY(:ids) AND per.email <> ''", "ids", recall_ids));
        }
        #endregion SetRecallIDs(long[] recall_ids)
        #region ShowDialogInATick()
        /// <summary>
        /// Shows the form modelessly about 200 ms later, so the static caller returns before the
        /// form appears.
        /// </summary>
        public void ShowDialogInATick()
        {
            Timer t = new Timer();
            t.Tick += new EventHandler(t_Tick);
            t.Interval = 200;
            t.Start();
        }
        #endregion ShowDialogInATick()

        #region t_Tick(object sender, EventArgs e)
        /// <summary>
        /// The timer is stopped on its first tick, so the form is shown only once.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            (sender as Timer).Stop();
            base.Show();
        }
        #endregion t_Tick(object sender, EventArgs e)
               
        #region Send()
        /// <summary>
        /// Only rows marked Sent are skipped, so rows marked Failed are tried again on the next
        /// call. For example, with three rows where one is already Sent, one succeeds and one
        /// throws, tried is 2, n is 1 and the log reads "1/2 messages sent".
        /// </summary>
        public void Send()
        {
            int n = 0, tried = 0;
            foreach (DataRow row in m_tbl.Rows)
            {
                if ((row["Status"] as string) == "Sent")
                    continue;
                tried++;
                try
                {
                    // Subject and body are read from the editor for every row, and each row
                    // substitutes its own fields into them.
                    SendEmail(row, ucEmailEditor1.Subject, ucEmailEditor1.Body, m_emailType);
                    row["Status"] = "Sent";
                    row["ErrorMsg"] = "";
                    n++;
                }
                catch (Exception ex)
                {
                    row["Status"] = "Failed";
                    // The exception text is stored both on the row, for the grid and the
                    // double-click dialog, and in the static m_lastError.
                    row["ErrorMsg"] = m_lastError = ex.Message;
                }
            }
            // The batch is logged after the loop even when nothing was tried, giving "0/0 messages
            // sent".
            WriteLogFile("-- e-mail batch --");
            WriteLogFile(n + "/" + tried + " messages sent");
        }
        #endregion Send()


        #region CheckEmailSetup()
        private void CheckEmailSetup()
        {
            ucEmailEditor1.SetFrom();
        }
        #endregion CheckEmailSetup()

        #region AddRecipients(long[] per_ids)
        /// <summary>
        /// Patients without an e-mail address are filtered out by the query, so they never reach
        /// the table.
        /// </summary>
        private void AddRecipients(long[] per_ids)
        {
            AddRows(COLib.CDBMisc.ExecSql("SELECT id per_id, " + COLib.CDBMisc.FullNameSqlFrag() + " AS name, email FROM patient " +
                "WHERE id = ANY(:ids) AND email <> ''", "ids", per_ids));
        }
        #endregion AddRecipients(long[] per_ids)

        /// <summary>Adds the rows' recipients to the list, each person once.</summary>
        private void AddRows(DataTable tbl)
        {
            foreach (DataRow r in tbl.Rows)
            {
                // Any row whose per_id is already in the table is skipped, so adding the same
                // patients twice does not duplicate them.
                if (m_tbl.Select("per_id = " + (long)r["per_id"]).Length > 0)
                    continue;
                DataRow row = m_tbl.NewRow();
                // Every column of the query result is copied by name, so each one must also exist
                // in m_tbl.
                foreach (DataColumn c in tbl.Columns)
                    row[c.ColumnName] = r[c];
                // A blank status rather than Sent means the next Send includes the row.
                row["Status"] = "";
                m_tbl.Rows.Add(row);
            }
            grid1.RefreshDataSource();
        }

        #region WriteLogFile(string Text)
        private void WriteLogFile(string Text)
        {
            ObvaNex.LogFileWriter.WriteToFile(m_logFile, Text);
        }
        #endregion WriteLogFile(string Text)

        #region Event Handlers

        #region lbSetupAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        private void lbSetupAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            COLib.CO.LoadDialogOnce("sys_options");
        }
        #endregion lbSetupAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        #region lbClearSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        private void lbClearSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Delete only marks the rows; AcceptChanges then removes them from the table.
            foreach (DataRow row in m_tbl.Select("Status = 'Sent'"))
                row.Delete();
            m_tbl.AcceptChanges();
        }
        #endregion lbClearSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        #region lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        private void lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A null path is turned into "" so it simply counts as a missing file.
            if (System.IO.File.Exists(m_logFile ?? ""))
                System.Diagnostics.Process.Start(m_logFile);
        }
        #endregion lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        #region btAddRecipient_Click(object sender, EventArgs e)
        private void btAddRecipient_Click(object sender, EventArgs e)
        {
            // The shared recipient picker is opened in e-mail mode; after OK the per_id values of
            // the selected objects are read back and go through the same query and duplicate check
            // as SetPerIDs.
            ObvaNex.frmSendSMS_AddRecipientsTo frm = new ObvaNex.frmSendSMS_AddRecipientsTo("email");
            frm.SetTopTitle("Add Recipients");
            frm.btAdd.Text = "OK";
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            AddRecipients(ObvaNex.Helper.GetSelectedbjNums("per_id"));
        }
        #endregion btAddRecipient_Click(object sender, EventArgs e)

        #region btRemoveRecipient_Click(object sender, EventArgs e)
        private void btRemoveRecipient_Click(object sender, EventArgs e)
        {
            int[] rows = view1.GetSelectedRows();
            // Rows are removed from the last selected index down to the first, and each view row
            // is mapped to its data-source index before removal.
            for (int i = rows.Length - 1; i >= 0; i--)
                m_tbl.Rows.RemoveAt(view1.GetDataSourceRowIndex(rows[i]));
            grid1.RefreshDataSource();
        }
        #endregion btRemoveRecipient_Click(object sender, EventArgs e)

        #region btSend_Click(object sender, EventArgs e)
        private void btSend_Click(object sender, EventArgs e)
        {
            view1.CloseEditor();
            // Send runs only when the editor's DoValidate returns true.
            if (!ucEmailEditor1.DoValidate())
                return;
            Send();
            // The refresh makes the new Status and ErrorMsg values and the red colouring visible.
            grid1.RefreshDataSource();
        }
        #endregion btSend_Click(object sender, EventArgs e)

        #region view1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        private void view1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The null-conditional covers handles that have no data row behind them, so the style
            // is left alone for those.
            if ((view1.GetDataRow(e.RowHandle)?["Status"] as string) == "Failed")
                e.Appearance.ForeColor = System.Drawing.Color.Red;
        }
        #endregion view1_RowCellStyle(object sender, RowCellStyleEventArgs e)

        #region view1_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)
        private void view1_CustomDrawRowPreview(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
        }
        #endregion view1_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)

        #region view1_DoubleClick(object sender, EventArgs e)
        private void view1_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = view1.GetFocusedDataRow();
            // Only Failed rows open the dialog, showing the error text Send stored on that row.
            if (row != null && (row["Status"] as string) == "Failed")
                new ObvaNex.ErrorInfoForm("E-mail failed", row["ErrorMsg"] as string).ShowDialog();
        }
        #endregion view1_DoubleClick(object sender, EventArgs e)

        #region lbSwitchToSMS_Click(object sender, EventArgs e)
        private void lbSwitchToSMS_Click(object sender, EventArgs e)
        {
            // Select() with no filter returns every row, so the per_id of each listed recipient is
            // passed to the SMS form.
            ObvaNex.frmSendSMS.Execute(Array.ConvertAll(m_tbl.Select(), r => (long)r["per_id"]));
        }
        #endregion lbSwitchToSMS_Click(object sender, EventArgs e)

        #endregion Event Handlers
       
        #region public static void Execute(long per_id)
        public static void Execute(long per_id)
        {
            Execute(new long[] { per_id });
        }
        #endregion public static void Execute(long per_id)

        #region public static void Execute(long[] per_ids)
        public static void Execute(long[] per_ids)
        {
            // The form is not disposed here; it is shown modelessly through the timer.
            frmSendSimpleEmail frm = new frmSendSimpleEmail();
            frm.SetPerIDs(per_ids);
            frm.ShowDialogInATick();
        }
        #endregion public static void Execute(long[] per_ids)

        #region public static void ExecuteForAddresses(string[] Addresses, string Subject, string Body)
        /// <summary>The form addressed to the given addresses (a mailto link's), with its subject and text.</summary>
        public static void ExecuteForAddresses(string[] Addresses, string Subject, string Body)
        {
            // The address is used as both name and email, per_id stays empty, and the source type
            // stays simpleMsg from the constructor.
            frmSendSimpleEmail frm = new frmSendSimpleEmail();
            foreach (string address in Addresses)
                frm.m_tbl.Rows.Add(address, address, "");
            frm.ucEmailEditor1.Subject = Subject;
            frm.ucEmailEditor1.Body = Body;
            frm.ShowDialogInATick();
        }
        #endregion public static void ExecuteForAddresses(string[] Addresses, string Subject, string Body)

        #region public static void ExecuteForApp(long app_id)
        public static void ExecuteForApp(long app_id)
        {
            ExecuteForApps(new long[] { app_id });
        }
        #endregion public static void ExecuteForApp(long app_id)

        #region public static void ExecuteForApps(long[] app_ids)
        public static void ExecuteForApps(long[] app_ids)
        {
            frmSendSimpleEmail frm = new frmSendSimpleEmail();
            frm.SetAppIDs(app_ids);
            frm.ShowDialogInATick();
        }
        #endregion public static void ExecuteForApps(long[] app_ids)

        #region public static string LastError {get;}
        /// <summary>
        /// Message of the most recent exception caught by Send, or "" if none has occurred.
        /// </summary>
        public static string LastError
        {
            get
            {
                return m_lastError;
            }
        }
        #endregion public static string LastError {get;}


        #region public static bool SendEmail(long per_id, string Subject, string Msg)
        public static bool SendEmail(long per_id, string Subject, string Msg)
        {
            return true;
        }
        #endregion public static bool SendEmail(long per_id, string Subject, string Msg)

        #region public static bool SendAppEmail(long app_id, string Subject, string Msg)
        public static bool SendAppEmail(long app_id, string Subject, string Msg)
        {
            return true;
        }
        #endregion public static bool SendAppEmail(long app_id, string Subject, string Msg)

        #region public static bool SendRecallEmail(long recall_id, string Subject, string Msg)
        public static bool SendRecallEmail(long recall_id, string Subject, string Msg)
        {
            return true;
        }
        #endregion public static bool SendRecallEmail(long recall_id, string Subject, string Msg)

       

        #region private static void SendEmail(DataRow row, string Subject, string Msg, eMsgSrcType MsgSrcType)
        /// <summary>
        /// The body and the subject each go through ProcessMsg with the row, and the sender is the
        /// clinic address from GetClinicEmail(false). Any exception propagates to Send, which marks
        /// the row Failed.
        /// </summary>
        private static void SendEmail(DataRow row, string Subject, string Msg, eMsgSrcType MsgSrcType)
        {
            COLib.cEmail.SendEmailToOne(ObvaNex.frmSendSMS.ProcessMsg(Msg, row, MsgSrcType), COLib.CO.GetClinicEmail(false), (string)row["email"],
                ObvaNex.frmSendSMS.ProcessMsg(Subject, row, MsgSrcType));
        }
        #endregion private static void SendEmail(DataRow row, string Subject, string Msg, eMsgSrcType MsgSrcType)

        #region private void btPrint_Click(object sender, System.EventArgs e)
        private void btPrint_Click(object sender, System.EventArgs e)
        {
            // Opens a ribbon print preview of the recipient grid as it is currently shown.
            grid1.ShowRibbonPrintPreview();
        }
        #endregion private void btPrint_Click(object sender, System.EventArgs e)
    }
}
