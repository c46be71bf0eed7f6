/*
 * Lists e-docs jobs in a grid and lets the user create, inspect, email, cancel and import them,
 * optionally narrowed to one patient. Most actions end in RefreshData, which reloads the table
 * asynchronously, rebinds the grid and refocuses the row whose DocID was left in
 * m_focusDocIDAfterRefresh. Actions that create a job set that field before reloading.
 * UpdateControls recomputes button and menu state from the focused row after each load and each
 * focus or selection change. Static helpers open the form, run the e-docs server sync behind a
 * shared semaphore, show job info, send jobs by email, and import converted PDF and table files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.IO;
using ZenleVo;
using ZenleVo.AppHelpers;
using DraraTix;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using PSCommon;
using static ClinicOffice.EDS;

namespace ClinicOffice
{
    public class frmEDocsManager : DevExpress.XtraEditors.XtraForm
    {
        public frmEDocsManager()
        {
            InitializeComponent();
            // The grid state helper is bound to gridView1 here, so it already exists when Shown
            // restores the saved layout and when the first RefreshData gives it a data source.
            m_gridHelper = new DraraTix.GridControlState(gridView1);
        }

        /// <summary>
        /// Guards the one-time setup in Shown, so the load sequence runs only once per form
        /// instance.
        /// </summary>
        bool m_initialized = false;
        DraraTix.GridControlState m_gridHelper;
        /// <summary>
        /// Gray text colour for the focused row while the grid lacks focus. It is filled on first
        /// use in gridView1_RowStyle and reused after that.
        /// </summary>
        Nullable<Color> m_colorGrayText = null;

        #region Form Load, Close
        private void frmEDocsManager_Shown(object sender, EventArgs e)
        {
            if (!m_initialized)
            {
                // Re-applies the editor's own PerID, which may have been set by ShowEDocsManager
                // before the form was shown.
                edPatient.SetPer_ID(PerID);

                m_gridHelper.ReadStateFromRegistry(Name + "\\grd");
                // Handle 0 is the first visible row. While m_tbl is still null, FocusedRow returns
                // null regardless.
                gridView1.FocusedRowHandle = 0;

                // Runs before the load, so the row buttons start disabled while m_tbl is null.
                UpdateControls();

                // RefreshData is async void, so the lines below run as soon as the fetch has
                // started, not after it finishes.
                RefreshData();
                btRefresh.HideFocusRect = true;

                m_initialized = true;

                helpPanel1.Open();
            }
        }

        private void frmEDocsManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            DevHelper.AdjustCaption(this);

            // Uses the same key that Shown reads, so the two strings must stay identical.
            m_gridHelper.SaveStateToRegistry(Name + "\\grd");
        }
        #endregion

        #region Properties
        /// <summary>
        /// The bound table. It is null before the first load, during a reload and after a failed
        /// fetch, which makes FocusedRow null and disables the row actions.
        /// </summary>
        DataTable m_tbl = null;
        /// <summary>
        /// Returns null when no table is loaded or the focus is not on a data row. Negative handles
        /// cover both the no-row case and group rows.
        /// </summary>
        private DataRow FocusedRow
        {
            get
            {
                if (m_tbl == null)
                    return null;
                if (gridView1.FocusedRowHandle < 0)
                    return null;

                return gridView1.GetDataRow(gridView1.FocusedRowHandle);
            }
        }
        /// <summary>
        /// DocID to refocus after the next load that reaches the refocus step, which then clears
        /// it. A call dropped by the reentrancy guard, or a failed fetch, leaves it pending.
        /// </summary>
        Nullable<Int32> m_focusDocIDAfterRefresh = null;
        /// <summary>
        /// Reading gives the focused row's DocID, or null when there is no row or the cell is not
        /// an Int32. Setting only schedules a refocus for the next refresh and, for a non-null
        /// value, clears the patient editor's text selection.
        /// </summary>
        private Nullable<Int32> FocusedDocID
        {
            get
            {
                DataRow row = FocusedRow;
                if (row != null)
                    return row["DocID"] as Int32?;
                return null;
            }
            set
            {
                m_focusDocIDAfterRefresh = value;
                if (value != null)
                    edPatient.DeselectAll();
            }
        }
        /// <summary>
        /// Description of the focused row, or null when there is none or the value is not a string.
        /// </summary>
        private string FocusedDesc
        {
            get
            {
                DataRow row = FocusedRow;
                if (row != null)
                    return row["Description"] as string;
                return null;
            }
        }
        /// <summary>
        /// The patient filter lives only in edPatient. The form keeps no copy, so reads and writes
        /// always go through the editor.
        /// </summary>
        public Nullable<Int64> PerID
        {
            get
            {
                return edPatient.PerID;
            }
            set
            {
                edPatient.SetPer_ID(value);
            }
        }
        #endregion

        #region Data
        /// <summary>
        /// Reentrancy flag. A RefreshData call made while another is awaiting returns immediately
        /// and is dropped, not queued.
        /// </summary>
        bool m_inRefreshData = false;
        /// <summary>
        /// Fetches jobs for the user's database, then syncs the job table, binds it to the grid and
        /// refocuses any pending DocID. Errors are shown in a message box. The finally block
        /// restores TopMost, fixes up the grid, recomputes the controls, re-enables Refresh and
        /// clears the flag on every path.
        /// </summary>
        async void RefreshData()
        {
            if (m_inRefreshData)
                return;
            m_inRefreshData = true;

            // Cleared first, so handlers that run during the await see no focused row and return
            // early.
            m_tbl = null;

            // Saved so the finally block can restore the form's TopMost value even after an error.
            bool EdocsMgr_Topmost = TopMost;
            try
            {
                TopMost = false;
                btRefresh.Enabled = false;

                // Example: with Only recent checked and PerID 42, only jobs for 42 are fetched. If
                // the box is unchecked or no patient is set, the filter is null and every job is
                // fetched.
                Int64? limitToPerID = null;
                if (cbOnlyRecent.Checked && PerID != null)
                    limitToPerID = PerID.Value;

                ClinicOffice.EDS.RowCopier RowCopier;
                m_tbl = await ClinicOffice.EDS.async_GetDocs(VWLogon.UserDatabaseID, limitToPerID);
                ClinicOffice.EDS.SyncDocsJobTable(m_tbl, PerID, out RowCopier);

                m_gridHelper.SetLocalDataSource(m_tbl);
                gridControl1.DataSource = m_tbl.DefaultView;

                if (m_focusDocIDAfterRefresh != null)
                {
                    // LocateByValue gives a negative handle when no row has that DocID, and focus
                    // then stays where it is. The pending ID is cleared either way.
                    int handle = gridView1.LocateByValue("DocID", m_focusDocIDAfterRefresh.Value);
                    if (handle >= 0)
                        gridView1.FocusedRowHandle = handle;
                    m_focusDocIDAfterRefresh = null;
                }
            }
            catch (Exception ex)
            {
                MessageBoxExX.ShowError("Cannot refresh data due to the following error: " + ex.Message);
            }
            finally
            {
                TopMost = EdocsMgr_Topmost;
                m_gridHelper.Fixup();
                UpdateControls();
                btRefresh.Enabled = true;
                m_inRefreshData = false;
            }
        }
        #endregion

        #region Data Buttons
        private void btRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// On OK, the returned JobCode is used as the DocID to focus after the reload. Any other
        /// dialog result reloads nothing.
        /// </summary>
        private void btNewJob_Click(object sender, EventArgs e)
        {
            Int32? JobCode;
            Int32? NavSessID;
            if (ClinicOffice.EDS.ShowEDocsSetupManager(this, PerID, null, out JobCode, out NavSessID, null) == DialogResult.OK)
            {
                m_focusDocIDAfterRefresh = JobCode;
                RefreshData();
            }
        }

        /// <summary>
        /// Refuses a job whose Status equals Verifying (ignoring case) and disables the button.
        /// Otherwise it asks for confirmation, deletes the job, then sends a one-row
        /// EDS_NotificationCenter table with Operation DELETE for the row's AlertNID before
        /// reloading.
        /// </summary>
        private void btCancelJob_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedRow;
            if (row == null)
                return;
            // A null AlertNID or DocID becomes 0, so such a row still reaches DeleteJob and the
            // notification step with ID 0.
            Int32 AlertNID = (row["AlertNID"] as Int32?) ?? 0;
            Int32 DocID = (row["DocID"] as Int32?) ?? 0;
            string Status = row["Status"] as string;
            string Name = row["JobName"] as string;

            if (eJobStatus.Verifying.ToString().Equals(Status, StringComparison.CurrentCultureIgnoreCase))
            {
                MessageBoxExX.ShowError("Cannot cancel a job that is currently running!");
                // Disabled directly here; the next UpdateControls call recomputes it from the
                // focused row.
                btCancelJob.Enabled = false;
                return;
            }

            if (MessageBoxExX.ShowQuestion("Are you sure you want to CANCEL and remove the service named " + Name + "?", "Cancel") == DialogResult.Yes)
            {
                try
                {
                    string ErrorMsg;
                    if (!DeleteJob(DocID, out ErrorMsg))
                    {
                        MessageBoxExX.ShowError("Error cancelling service: " + ErrorMsg);
                    }
                    else
                    {
                        using (DataSet ds = new DataSet())
                        {
                            DataTable tblNotifCenter = ds.Tables.Add("EDS_NotificationCenter");
                            tblNotifCenter.Columns.Add("Operation");
                            tblNotifCenter.Columns.Add("ID", typeof(int));
                            DataRow row2 = tblNotifCenter.NewRow();
                            row2["Operation"] = "DELETE";
                            row2["ID"] = AlertNID;
                            tblNotifCenter.Rows.Add(row2);

                            ErrorMsg = null;
                            // A failure here is reported, but the job is already deleted and the
                            // grid still reloads below.
                            if (!DBUtil.ExecSQLUsingDataTable(this, tblNotifCenter, out ErrorMsg))
                            {
                                MessageBoxExX.ShowError("Error cancelling service 2: " + ErrorMsg);
                            }
                        }

                        RefreshData();
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxExX.ShowError(ex);
                }
            }
        }

        private void btShowJobInfo_Click(object sender, EventArgs e)
        {
            // With no focused row, JobCode 0 is passed to ShowEDocsInfo.
            ShowEDocsInfo(FocusedDocID ?? 0);
        }

        /// <summary>
        /// A missing PerID or DocID becomes 0 before sending. The grid is not reloaded after the
        /// email step.
        /// </summary>
        private void btEmailJob_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedRow;
            if (row == null)
                return;

            Int64 PerID = (row["PerID"] as Int64?) ?? 0;
            Int32 JobCode = (row["DocID"] as Int32?) ?? 0;
            string JobName = row["JobName"] as string;

            SendEDocsViaEmail(this, PerID, JobCode, JobName);
        }
        #endregion

        #region Buttons and Menu
        /// <summary>
        /// Rebuilds the dynamic submenus on every open. Imported records come from
        /// pEDS_Get_ImportedDataRecs for the focused row's PerID and DocID. The New submenu is
        /// built for that row's patient, or for no patient when no row is focused.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Cleared first, so items from a previously focused row never linger, even when the
            // query fails or no row is focused.
            miImportedRecords.DropDownItems.Clear();

            DataRow row = FocusedRow;
            if (row != null)
            {
                // Convert.ToInt64 and ToInt32 throw on DBNull, so this path expects both IDs to be
                // present in the focused row.
                Int64 per_id = Convert.ToInt64(row["PerID"]);
                Int32 DocID = Convert.ToInt32(row["DocID"]);

                using (DataSet ds = new DataSet())
                {
                    string RecType;
                    string ErrorMsg;
                    // RecType comes back from the procedure and is stamped on every link item as
                    // its Type.
                    if (CO_DB.DB.ExecProc(this, "pEDS_Get_ImportedDataRecs", ds, out RecType, out ErrorMsg,
                        "@PerID", per_id,
                        "@DocID", DocID))
                    {
                        DataTable tbl = ds.Tables[0];
                        for (int i = 0; i < tbl.Rows.Count; i++)
                        {
                            // Each result row becomes one menu item whose Tag carries the IDs that
                            // OnLink_ItemClick needs. DocID is stored as text and converted back
                            // to Int64 on click.
                            miImportedRecords.DropDownItems.Add(tbl.Rows[i]["LinkText"] as string, null, OnLink_ItemClick).Tag = new cEDocs_LinkInfo() { PerID = per_id, CasID = Convert.ToInt64(tbl.Rows[i]["CasID"]), SessID = Convert.ToInt64(tbl.Rows[i]["SessID"]), Type = RecType, DocID = DocID.ToString() };
                        }
                    }
                }

                string FeedbackLoopsFormNamespace = null;
                // The extension namespace is passed only when both run-time attach flags are on;
                // otherwise the submenu gets null.
                if (ClinicOffice.MenuAttacher.RunTimeAttachReports && ClinicOffice.MenuAttacher.RunTimeAttachFormsDesigner)
                    FeedbackLoopsFormNamespace = LoginInterface.GetExtensionNamespace();

                miNewJob.DropDown = ClinicOffice.EDS.NewJob_GetSubMenuForServices(
                    row["PerID"] as Int64?,
                    OnService_New,
                    FeedbackLoopsFormNamespace,
                    TableName: "PN");
            }
            else
            {
                miNewJob.DropDown = ClinicOffice.EDS.NewJob_GetSubMenuForServices(null, OnService_New, null, null, "PN");
            }
        }

        private void OnLink_ItemClick(object sender, EventArgs e)
        {
            // Senders without a cEDocs_LinkInfo tag are ignored.
            cEDocs_LinkInfo Info = (sender as ToolStripItem)?.Tag as cEDocs_LinkInfo;
            if (Info == null)
                return;

            PatientDocs.EDocs.AfterLookupEDocsItem(Info.PerID, Info.SessID, Convert.ToInt64(Info.DocID), Info.Type, Info.CasID);
        }

        /// <summary>
        /// Five archived-note job codes create the job from an archived note. Any other code, null
        /// included, opens the setup manager preselected with that code. In both cases a created
        /// job's code becomes the row to focus after the reload.
        /// </summary>
        void OnService_New(object sender, Int32? JobCode)
        {
            Int32? new_JobCode;
            Int32? NavSessID;

            // Create New Job from archived note
            if (JobCode != null && (JobCode.Value == ClinicOffice.EDS.eJobID.SendJobFromArchivedNote_GeneralLetter ||
                                    JobCode.Value == ClinicOffice.EDS.eJobID.SendJobFromArchivedNote_MedicalLegalLetter ||
                                    JobCode.Value == ClinicOffice.EDS.eJobID.SendJobFromArchivedNote_StandardTemplate ||
                                    JobCode.Value == ClinicOffice.EDS.eJobID.SendJobFromArchivedNote_Dextercare ||
                                    JobCode.Value == ClinicOffice.EDS.eJobID.SendJobFromArchivedNote_GeneralPsychotherapyNote))
            {
                if (ClinicOffice.EDS.NewJobFromArchivedNote(this, PerID, JobCode.Value, out new_JobCode, out NavSessID))
                {
                    m_focusDocIDAfterRefresh = new_JobCode;
                    RefreshData();
                }
            }

            // Create New Job from lookup
            else if (ClinicOffice.EDS.ShowEDocsSetupManager(this, PerID, null, out new_JobCode, out NavSessID, JobCode) == DialogResult.OK)
            {
                m_focusDocIDAfterRefresh = new_JobCode;
                RefreshData();
            }
        }

        /// <summary>
        /// Hides the action buttons, covers panel1 with a status label, runs a non-silent server
        /// sync on the UI thread and reloads. The finally block shows the buttons again and removes
        /// the label whether or not the sync threw.
        /// </summary>
        private void ImportCompletedJobs(Int32? SpecificJobCode = null)
        {
            Control[] oldControls = new Control[] { btRefresh, btShowJobInfo, btEmailJob, btCancelJob, btNewJob };
            Label lbl = new Label() { Text = "Synchronizing with eDocs server...", Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, BackColor = Color.GhostWhite, TextAlign = ContentAlignment.MiddleCenter };

            try
            {
                // Disabled so the context menu cannot start another action while the sync runs.
                contextMenuStrip1.Enabled = false;
                // Layout is saved only for a full import, not when a specific job is requested.
                if (SpecificJobCode == null)
                    m_gridHelper.SaveLayoutToRegistry();

                // Disable buttons and insert text box
                foreach (Control c in oldControls)
                    c.Visible = false;
                btImportCompletedJobs.Visible = false;
                lbl.Parent = this.panel1;
                // Forces the label to paint now, because SyncEDocsWithDB holds the UI thread until
                // it returns.
                lbl.Refresh();

                SyncEDocsWithDB(false);

                // Re-sync
                m_focusDocIDAfterRefresh = SpecificJobCode;
                RefreshData();
            }
            catch (Exception ex)
            {
                MessageBoxExX.ShowError(ex);
            }
            finally
            {
                // Re-Enable Buttons and Refresh data
                foreach (Control c in oldControls)
                    c.Visible = true;
                btImportCompletedJobs.Visible = true;
                contextMenuStrip1.Enabled = true;


                // Remove Text Box and restore grid
                lbl?.Dispose();
                m_gridHelper.Fixup();
            }
        }
        private void btImportCompletedJobs_Click(object sender, EventArgs e)
        {
            ImportCompletedJobs();
        }

        /// <summary>
        /// A false result means ErrorMsg holds the reason that the caller shows to the user.
        /// </summary>
        private bool DeleteJob(Int32 JobCode, out string ErrorMsg)
        {
            return ClinicOffice.EDS.DeleteJob(JobCode, out ErrorMsg);
        }
        #endregion

        #region Grid & Grid Events
        /// <summary>
        /// Only double-clicks on a row open job info; clicks on headers or empty space are ignored.
        /// </summary>
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            Point pt = gridControl1.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = gridView1.CalcHitInfo(pt);
            if (hitInfo.InRow)
            {
                ShowEDocsInfo(FocusedDocID ?? 0);
            }
        }


        /// <summary>
        /// Styles each row by its Status text, matched against eJobStatus member names with an
        /// exact, case-sensitive switch, unlike the case-insensitive Verifying checks elsewhere.
        /// Statuses not listed keep the default look. The focused row then overrides the colours:
        /// full highlight while the grid has focus, otherwise a half-strength highlight with gray
        /// text.
        /// </summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            string Status;

            Status = gridView1.GetRowCellValue(e.RowHandle, DevHelper.GetGridViewColumn(gridView1, "Status"))?.ToString();
            if (Status != null)
            {
                switch (Status)
                {
                    case nameof(eJobStatus.PendingAwaitingEDocs):
                    case nameof(eJobStatus.AwaitingEscalation):
                    case nameof(eJobStatus.PendingApproval):
                    case nameof(eJobStatus.PendingCampusPass):
                    case nameof(eJobStatus.ManualImportNeeded):
                        e.Appearance.Options.UseFont = true;
                        e.Appearance.Font = DevHelper.AdjustFontStyle(e.Appearance.Font, FontStyle.Italic);
                        break;
                    case nameof(eJobStatus.Completed):
                    case nameof(eJobStatus.CompletedRedirect):
                        e.Appearance.Options.UseFont = true;
                        e.Appearance.Font = DevHelper.AdjustFontStyle(e.Appearance.Font, FontStyle.Bold);
                        break;
                    case nameof(eJobStatus.Errored):
                    case nameof(eJobStatus.WithErrors):
                        e.Appearance.Options.UseFont = true;
                        e.Appearance.Font = DevHelper.AdjustFontStyle(e.Appearance.Font, FontStyle.Bold);
                        e.Appearance.ForeColor = Color.Red;
                        break;
                    case nameof(eJobStatus.ClientFinished):
                        e.Appearance.Options.UseFont = true;
                        e.Appearance.Font = DevHelper.AdjustFontStyle(e.Appearance.Font, FontStyle.Bold);
                        e.Appearance.ForeColor = Color.Orange;
                        break;
                }
            }
            if (e.RowHandle == gridView1.FocusedRowHandle && (gridView1.IsFocusedView || gridControl1.ContainsFocus))
            {
                // HighPriority lets these colours win over other appearance settings for the row.
                e.HighPriority = true;
                e.Appearance.BackColor = SystemColors.Highlight;
                e.Appearance.ForeColor = SystemColors.HighlightText;
            }
            else if (e.RowHandle == gridView1.FocusedRowHandle)
            {
                e.HighPriority = true;
                // Alpha 128 of 255 gives roughly half-strength highlight for the case where the
                // grid lacks focus.
                e.Appearance.BackColor = Color.FromArgb(128, SystemColors.Highlight);
                if (this.m_colorGrayText == null)
                    this.m_colorGrayText = FlatUIForm.Color_GrayText();

                e.Appearance.ForeColor = m_colorGrayText.Value;
            }
        }

        /// <summary>
        /// Paints the help text only when the table is missing or empty; when rows are present the
        /// grid draws normally.
        /// </summary>
        private void gridView1_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            if (m_tbl != null && m_tbl.Rows.Count > 0)
                return;

            string emptyText = @"There are no e-Docs to send! 

To start a new service, click the ""New"" button above OR press Ctrl+N";

            List<string> Lines = new List<string>();
            // Splits on Environment.NewLine. Each empty segment becomes a null entry, so the blank
            // line reaches the painter as null rather than as an empty string.
            string[] split = emptyText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            for (int i = 0; i < split.Length; i++)
            {
                if (split[i] == "")
                    Lines.Add(null);
                else
                    Lines.Add(split[i]);
            }
            DraraTix.EmptyForegroundPainter painter = new DraraTix.EmptyForegroundPainter(e);
            // The text box is inset 10 px on each side. For example, a 600 x 300 area yields a 580
            // x 280 box starting at (10, 10).
            painter.DrawMultiLineText(Lines, SystemColors.GrayText, new Rectangle(10, 10, e.Bounds.Width - 20, e.Bounds.Height - 20), DevExpress.Utils.PaintStyles.Office2003);
        }

        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
            {
                btNewJob_Click(null, null);
                e.Handled = true;
                return;
            }

            if (e.Control && e.KeyCode == Keys.I)
            {
                miImportedRecords.PerformClick();
                e.Handled = true;
                return;
            }

            if (e.Control && e.KeyCode == Keys.E)
            {
                btShowJobInfo_Click(null, null);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.M)
            {
                btEmailJob_Click(null, null);
                e.Handled = true;
                return;
            }

            if (e.Control && e.KeyCode == Keys.D)
            {
                btCancelJob_Click(null, null);
                e.Handled = true;
                return;
            }

            if (e.Control && e.KeyCode == Keys.R)
            {
                btRefresh_Click(null, null);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.P)
            {
                miOpenPatient_Click(null, null);
                e.Handled = true;
                return;
            }
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateControls();
        }

        private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Info, Email and three menu items follow whether a row is focused. Cancel also requires a
        /// status other than Verifying, compared case-insensitively. Example: a focused Verifying
        /// row leaves Info and Email enabled but Cancel disabled.
        /// </summary>
        private void UpdateControls()
        {
            string Status = FocusedRow?["Status"] as string;

            btShowJobInfo.Enabled = FocusedRow != null;
            btEmailJob.Enabled = FocusedRow != null;
            btCancelJob.Enabled = FocusedRow != null && !eJobStatus.Verifying.ToString().Equals(Status, StringComparison.CurrentCultureIgnoreCase);

            miImportedRecords.Enabled =
            miOpenPatient.Enabled =
            miEmailJob.Enabled = btEmailJob.Enabled;
        }
        #endregion

        #region Menus
        /// <summary>
        /// Does nothing without a focused row; a DBNull PerID makes Convert.ToInt64 throw.
        /// </summary>
        private void miOpenPatient_Click(object sender, EventArgs e)
        {
            DataRow drow = FocusedRow;
            if (drow != null)
            {
                Int64 per_id = Convert.ToInt64(drow["PerID"]);
                PatientOpener.ShowPatientRegisterForm(this, per_id);
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the two link texts shown here are acted on; any other text is ignored.
        /// </summary>
        private void HelpPanel1_OnLinkClicked(object sender, string LinkText)
        {
            if (LinkText == "User Guide")
                DesktopPages.Ready_ToSendDocuments();
            else if (LinkText == "Video")
                DesktopPages.Ready_ToSendDocuments_Video();
        }
        #endregion

        #region Screen Settings
        /// <summary>
        /// Supplies the same fixed tooltip for anything inside gridControl1; other controls get
        /// nothing from this handler.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl1)
                return;
            ToolTipControlInfo info;
            DevHelper.GetStandardTooltip("Sent E-Docs", null, "Displays all the healthcare related documents currently being sent to your patients via effortless tools, integrations and automations powered by CO local e-docs server.", out info);
            e.Info = info;
        }
        #endregion

        #region PerID Selection
        private void cbOnlyRecent_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }
        /// <summary>
        /// Choosing a patient unchecks Only recent. If the box was checked, that raises
        /// CheckedChanged, which starts a reload first, so this call normally returns at the
        /// reentrancy guard.
        /// </summary>
        private void edPatient_OnPerChanged(object sender, Int64? per_id)
        {
            if (per_id != null)
                cbOnlyRecent.Checked = false;
            RefreshData();
        }
        #endregion

        #region Module Static Methods
        /// <summary>
        /// Modal entry point. The DocID to select is stored before showing, so the first
        /// RefreshData from Shown focuses it. The form is disposed when the dialog closes.
        /// </summary>
        public static void ShowEDocsManager(IWin32Window Parent = null, Int64? PerID = null, Int32? SelectDocID = null)
        {
            using (frmEDocsManager frm = new frmEDocsManager())
            {
                frm.m_focusDocIDAfterRefresh = SelectDocID;
                frm.PerID = PerID;
                frm.ShowDialog(Parent);
            }
        }

        public static ClinicOffice.EDS.EDocsServerClient GetEDocsServerClient()
        {
            return ClinicOffice.EDS.GetEDocsServerClient();
        }

        /// <summary>
        /// Holds a link to an imported record, built by the context menu and by the import helpers;
        /// DocID is kept as text.
        /// </summary>
        [Serializable]
        public class cEDocs_LinkInfo
        {
            public Int64 PerID { get; set; }
            public Nullable<Int64> CasID { get; set; }
            public Nullable<Int64> SessID { get; set; }
            public string Type { get; set; }
            public string Name { get; set; }
            public ClinicOffice.eEDocs_SaveLocation Location { get; set; }
            public string DocID { get; set; }

            public bool Success { get; set; }
            public string ResultMsg { get; set; }
        }

        /// <summary>
        /// Reads a table file with its embedded schema. It imports the file only when the first
        /// DocumentsExternal row has SubType ImportedLabResults or ImportedTestResults; any other
        /// value, DBNull included, throws. On success, the link info takes session, case, type,
        /// description and DocID from that same row.
        /// </summary>
        cEDocs_LinkInfo ImportForm(Int64 PerID, string TBLFileName, ClinicOffice.eEDocs_SaveLocation Location)
        {
            cEDocs_LinkInfo ret = new cEDocs_LinkInfo();

            ret.PerID = PerID;
            ret.Location = Location;

            using (DataSet ds = new DataSet())
            {
                // ReadSchema means the file must carry its own schema; the tables and columns used
                // below come from it.
                ds.ReadXml(TBLFileName, XmlReadMode.ReadSchema);

                // An empty DocumentsExternal table makes Rows[0] throw before any import happens.
                switch (ds.Tables["DocumentsExternal"].Rows[0]["SubType"])
                {
                    case "ImportedLabResults":
                    case "ImportedTestResults":
                        {
                            string ErrorMsg;
                            // A false result is turned into an exception carrying ErrorMsg.
                            if (!ZenleVo.DBHelper.ImportWithSchemaUpdate(this, ds, true, out ErrorMsg))
                                throw new Exception(ErrorMsg);
                            ret.SessID = Convert.ToInt64(ds.Tables["DocumentsExternal"].Rows[0]["SessID"]);
                            ret.CasID = Convert.ToInt64(ds.Tables["DocumentsExternal"].Rows[0]["CasID"]);
                            ret.Type = ds.Tables["DocumentsExternal"].Rows[0]["SubType"] as string;
                            ret.Name = ds.Tables["DocumentsExternal"].Rows[0]["Description"] as string;
                            ret.DocID = ds.Tables["DocumentsExternal"].Rows[0]["DocID"] as string;
                        }
                        break;

                    default:
                        {
                            throw new Exception("Internal error - Incorrect internal type");
                        }
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts a PDF into a table file and a records folder inside a temp directory, both
        /// named after the user ID. It optionally adds a folder link row, rewrites the file and
        /// hands it to ImportForm. The temp directory is disposed in finally, even when a step
        /// throws.
        /// </summary>
        cEDocs_LinkInfo ImportPDF(Int64 PerID, string PDFFileName, ClinicOffice.eEDocs_SaveLocation Location, Nullable<Int64> FolderID)
        {
            cEDocs_LinkInfo ret = new cEDocs_LinkInfo();

            SafeTempDirectory tempDir = new SafeTempDirectory(VWGlobals.AppDataFolder, "EDocToCO");
            try
            {
                ret.PerID = PerID;
                ret.Location = Location;

                // A null UserID gives the file name ".tbl".
                string TBLFileName = Path.Combine(tempDir.TempPath, (LoginInterface.ActiveUser.UserID ?? "") + ".tbl");
                // Any leftover file is removed first, so the existence check after conversion sees
                // only this run's output.
                if (File.Exists(TBLFileName))
                    FileX.SecureDelete(TBLFileName);

                string RecordsFileName = Path.Combine(tempDir.TempPath, LoginInterface.ActiveUser.UserID ?? "");
                // The records folder uses the user-ID name without an extension and is deleted
                // with its contents.
                if (Directory.Exists(RecordsFileName))
                    Directory.Delete(RecordsFileName, true);

                Int32 imgCount;
                pdf2CO.pdfToCO.Run(this, PDFFileName, TBLFileName, RecordsFileName, out imgCount);
                // The converter is judged by its output: no table file means no pages were
                // produced.
                if (!File.Exists(TBLFileName))
                    throw new Exception("No pages found");


                using (DataSet ds = new DataSet())
                {
                    ds.ReadXml(TBLFileName, XmlReadMode.ReadSchema);

                    DataRow dr = ds.Tables["DocumentsExternal"].Rows[0];

                    ret.Type = dr["SubType"] as string;
                    ret.Name = dr["Description"] as string;

                    if (FolderID != null)
                    {
                        // Values are positional, so their order must match the
                        // DocumentsFolderLinks columns in the file's schema: PerID, FolderID,
                        // FolderDescription, UserID.
                        ds.Tables["DocumentsFolderLinks"].Rows.Add(PerID, FolderID.Value, dr["FolderDescription"], LoginInterface.ActiveUser.UserID);
                    }

                    // Written back with its schema so that ImportForm rereads the file, including
                    // the new link row.
                    ds.WriteXml(TBLFileName, XmlWriteMode.WriteSchema);
                }


                // ImportForm's result replaces ret, so the Type and Name read above are
                // superseded. Name is then set to the PDF name without its extension, for example
                // Lab 12.pdf gives Lab 12.
                ret = ImportForm(PerID, TBLFileName, Location);
                ret.Name = Path.GetFileNameWithoutExtension(PDFFileName);

                return ret;
            }
            finally
            {
                tempDir.Dispose();
            }
        }

        /// <summary>
        /// Runs the sync on the caller's thread; Silent selects the automation path.
        /// </summary>
        public static bool SyncEDocsWithDB(bool Silent)
        {
            return internal_SyncEDocsWithDB(Silent);
        }

        /// <summary>
        /// Runs a sync on a worker thread, serialized through EDS.SyncSemaphore; if the wait fails
        /// it returns false without syncing. A missing importing plugin, NoMenuLoad, or any of the
        /// three listed MDI windows being open counts as nothing to do and returns true.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> SyncEDocsWithDBAsync()
        {
            cSemaphore syncLock = ClinicOffice.EDS.SyncSemaphore;
            if (!await syncLock.TrySynchronizedWaitAsync("is processing EDS sever updates", null))
                return false;

            try
            {
                if (!LoginInterface.IsPluginLoaded(LoginInterface.PluginsEnum.EDSS_AdvancedDocImporting))
                    return true;

                var res = await Task.Run(() =>
                {
                    if (VWGlobals.NoMenuLoad) return true;
                    if (VWGlobals.IsMdiChildShowing("frmSetUpLocalDB") || VWGlobals.IsMdiChildShowing("frmCMedConfig") || VWGlobals.IsMdiChildShowing("frmRepImages")) return true;

                    // Silent mode comes from the start-up setting rather than from a parameter.
                    return internal_SyncEDocsWithDB(VWGlobals.StartUpSilent);
                });

                return res;
            }
            finally
            {
                syncLock.Release();
            }
        }

        /// <summary>
        /// Returns false when the server is disabled. Silent mode runs the automation sync and
        /// reports true regardless of its outcome; otherwise the interactive sync's own result is
        /// returned.
        /// </summary>
        static bool internal_SyncEDocsWithDB(bool Silent)
        {
            if (!ClinicOffice.EDS.EDocsServer_Enabled())
                return false;

            if (Silent)
            {
                ClinicOffice.EDS.SyncEDocsWithEDocsServerForAutomation(false, false);
                return true;
            }

            return ClinicOffice.EDS.SyncEDocsWithEDocsServer();
        }

        /// <summary>
        /// The info form may decline before showing, in which case no dialog appears; it is
        /// disposed either way.
        /// </summary>
        public static void ShowEDocsInfo(Int32 JobCode)
        {
            using (frmEDocsInfo frm = new frmEDocsInfo(JobCode))
            {
                if (frm.frmEDocsInfo_Declined())
                    return;

                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns false at once when the server is disabled. Otherwise it sends a one-row
        /// PatientsFormsToDelete table (AutoID = PerID, ServiceID = JobCode) to
        /// EDS_SendDocsToEmailThenMarkAsEmailed. Failure is logged and returns false; success shows
        /// a notice titled with JobName and returns true.
        /// </summary>
        public static bool SendEDocsViaEmail(IWin32Window Parent, Int64 PerID, Int32 JobCode, string JobName)
        {
            if (!ClinicOffice.EDS.EDocsServer_Enabled())
                return false;

            using (DataSet ds = new DataSet("SendEDocsViaEmail"))
            {
                ZenleVo.DBHelper.AddSchemaTable(ds, "PatientsFormsToDelete", "AutoID", typeof(Int64),
                    "ServiceID", typeof(Int32));

                DataRow dr = ds.Tables["PatientsFormsToDelete"].NewRow();
                dr["AutoID"] = PerID;
                dr["ServiceID"] = JobCode;
                ds.Tables["PatientsFormsToDelete"].Rows.Add(dr);

                Int64? FormCount;
                string RecType;
                string ErrorMsg;
                if (!CO_DB.DB.Exec(Parent, "EDS_SendDocsToEmailThenMarkAsEmailed", ds, out FormCount, out RecType, out ErrorMsg))
                {
                    ZenleVo.Logging.Utility.ReportUnravelledExAndLogIt("Could not send e-docs by email", ErrorMsg);
                }
                else
                {
                    MessageBoxExX.ShowInformation("The e-docs have been sent by email. It may take a little while for the email to reach patient (depends on internet connection).", JobName, false);
                    return true;
                }
            }

            return false;
        }

        public static string GetJobStatusDesc(ClinicOffice.EDS.eJobStatus Status)
        {
            return null;
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btCancelJob;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miRefresh;
        private System.Windows.Forms.ToolStripMenuItem miCancelJob;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.HelpPanel helpPanel1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton btShowJobInfo;
        private DevExpress.XtraEditors.SimpleButton btEmailJob;
        private DevExpress.XtraEditors.SimpleButton btNewJob;
        private DevExpress.XtraEditors.SimpleButton btImportCompletedJobs;
        private System.Windows.Forms.ToolStripMenuItem miShowJobInfo;
        private System.Windows.Forms.ToolStripMenuItem miEmailJob;
        private System.Windows.Forms.ToolStripMenuItem miImportedRecords;
        private System.Windows.Forms.ToolStripMenuItem miNewJob;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbNotifications;
        private DevExpress.XtraEditors.CheckEdit cbOnlyRecent;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private MyPerLookupEdit edPatient;
        private System.Windows.Forms.ToolStripMenuItem miOpenPatient;

        /// <summary>
        /// Disposes the components registered with the container: the context menu, the image
        /// collection and the tooltip controller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows reverse add order. pnlBottom, added last, docks first at the bottom;
        /// captionBar1, helpPanel1 and panel1 then stack at the top; gridControl1, added first,
        /// fills what remains. btClose is also the CancelButton, so Esc runs btClose_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.btCancelJob = new DevExpress.XtraEditors.SimpleButton();
            this.btShowJobInfo = new DevExpress.XtraEditors.SimpleButton();
            this.btEmailJob = new DevExpress.XtraEditors.SimpleButton();
            this.btNewJob = new DevExpress.XtraEditors.SimpleButton();
            this.btImportCompletedJobs = new DevExpress.XtraEditors.SimpleButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miShowJobInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.miEmailJob = new System.Windows.Forms.ToolStripMenuItem();
            this.miImportedRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.miCancelJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.helpPanel1 = new DraraTix.HelpPanel();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.edPatient = new MyPerLookupEdit();
            this.cbOnlyRecent = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cbNotifications = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyRecent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNotifications.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btImportCompletedJobs);
            this.pnlBottom.Controls.Add(this.btCancelJob);
            this.pnlBottom.Controls.Add(this.btEmailJob);
            this.pnlBottom.Controls.Add(this.btShowJobInfo);
            this.pnlBottom.Controls.Add(this.btNewJob);
            this.pnlBottom.Controls.Add(this.btRefresh);
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(6);
            this.pnlBottom.Size = new System.Drawing.Size(884, 40);
            this.pnlBottom.TabIndex = 4;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(90, 28);
            this.btClose.TabIndex = 6;
            this.btClose.Text = "&Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Dock = System.Windows.Forms.DockStyle.Left;
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(90, 28);
            this.btRefresh.TabIndex = 0;
            this.btRefresh.Text = "&Refresh";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btNewJob
            // 
            this.btNewJob.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNewJob.Name = "btNewJob";
            this.btNewJob.Size = new System.Drawing.Size(90, 28);
            this.btNewJob.TabIndex = 1;
            this.btNewJob.Text = "&New";
            this.btNewJob.Click += new System.EventHandler(this.btNewJob_Click);
            // 
            // btShowJobInfo
            // 
            this.btShowJobInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btShowJobInfo.Name = "btShowJobInfo";
            this.btShowJobInfo.Size = new System.Drawing.Size(90, 28);
            this.btShowJobInfo.TabIndex = 2;
            this.btShowJobInfo.Text = "&Info";
            this.btShowJobInfo.Click += new System.EventHandler(this.btShowJobInfo_Click);
            // 
            // btEmailJob
            // 
            this.btEmailJob.Dock = System.Windows.Forms.DockStyle.Left;
            this.btEmailJob.Name = "btEmailJob";
            this.btEmailJob.Size = new System.Drawing.Size(90, 28);
            this.btEmailJob.TabIndex = 3;
            this.btEmailJob.Text = "E&mail";
            this.btEmailJob.Click += new System.EventHandler(this.btEmailJob_Click);
            // 
            // btCancelJob
            // 
            this.btCancelJob.Dock = System.Windows.Forms.DockStyle.Left;
            this.btCancelJob.Name = "btCancelJob";
            this.btCancelJob.Size = new System.Drawing.Size(90, 28);
            this.btCancelJob.TabIndex = 4;
            this.btCancelJob.Text = "Cancel &Service";
            this.btCancelJob.Click += new System.EventHandler(this.btCancelJob_Click);
            // 
            // btImportCompletedJobs
            // 
            this.btImportCompletedJobs.Dock = System.Windows.Forms.DockStyle.Left;
            this.btImportCompletedJobs.Name = "btImportCompletedJobs";
            this.btImportCompletedJobs.Size = new System.Drawing.Size(130, 28);
            this.btImportCompletedJobs.TabIndex = 5;
            this.btImportCompletedJobs.Text = "Import Completed";
            this.btImportCompletedJobs.Click += new System.EventHandler(this.btImportCompletedJobs_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ToolTipController = this.toolTipController1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawEmptyForeground);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewJob,
            this.toolStripMenuItem3,
            this.miShowJobInfo,
            this.miEmailJob,
            this.miImportedRecords,
            this.miOpenPatient,
            this.miCancelJob,
            this.toolStripMenuItem2,
            this.miRefresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miNewJob
            // 
            this.miNewJob.Name = "miNewJob";
            this.miNewJob.ShortcutKeyDisplayString = "Ctrl+N";
            this.miNewJob.Text = "New";
            // 
            // miShowJobInfo
            // 
            this.miShowJobInfo.Name = "miShowJobInfo";
            this.miShowJobInfo.ShortcutKeyDisplayString = "Ctrl+E";
            this.miShowJobInfo.Text = "Info";
            this.miShowJobInfo.Click += new System.EventHandler(this.btShowJobInfo_Click);
            // 
            // miEmailJob
            // 
            this.miEmailJob.Name = "miEmailJob";
            this.miEmailJob.ShortcutKeyDisplayString = "Ctrl+M";
            this.miEmailJob.Text = "Email";
            this.miEmailJob.Click += new System.EventHandler(this.btEmailJob_Click);
            // 
            // miImportedRecords
            // 
            this.miImportedRecords.Name = "miImportedRecords";
            this.miImportedRecords.ShortcutKeyDisplayString = "Ctrl+I";
            this.miImportedRecords.Text = "Imported Records";
            // 
            // miOpenPatient
            // 
            this.miOpenPatient.Name = "miOpenPatient";
            this.miOpenPatient.ShortcutKeyDisplayString = "Ctrl+P";
            this.miOpenPatient.Text = "Open Patient";
            this.miOpenPatient.Click += new System.EventHandler(this.miOpenPatient_Click);
            // 
            // miCancelJob
            // 
            this.miCancelJob.Name = "miCancelJob";
            this.miCancelJob.ShortcutKeyDisplayString = "Ctrl+D";
            this.miCancelJob.Text = "Cancel Service";
            this.miCancelJob.Click += new System.EventHandler(this.btCancelJob_Click);
            // 
            // miRefresh
            // 
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.ShortcutKeyDisplayString = "Ctrl+R";
            this.miRefresh.Text = "Refresh";
            this.miRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.TabIndex = 0;
            // 
            // helpPanel1
            // 
            this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.helpPanel1.Name = "helpPanel1";
            this.helpPanel1.TabIndex = 1;
            this.helpPanel1.OnLinkClicked += this.HelpPanel1_OnLinkClicked;
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbNotifications);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.cbOnlyRecent);
            this.panel1.Controls.Add(this.edPatient);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(884, 36);
            this.panel1.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 11);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Patient:";
            // 
            // edPatient
            // 
            this.edPatient.Location = new System.Drawing.Point(60, 8);
            this.edPatient.Name = "edPatient";
            this.edPatient.Size = new System.Drawing.Size(260, 20);
            this.edPatient.TabIndex = 0;
            this.edPatient.OnPerChanged += this.edPatient_OnPerChanged;
            // 
            // cbOnlyRecent
            // 
            this.cbOnlyRecent.Location = new System.Drawing.Point(330, 8);
            this.cbOnlyRecent.Name = "cbOnlyRecent";
            this.cbOnlyRecent.Properties.Caption = "Only recent";
            this.cbOnlyRecent.Size = new System.Drawing.Size(110, 20);
            this.cbOnlyRecent.TabIndex = 1;
            this.cbOnlyRecent.CheckedChanged += new System.EventHandler(this.cbOnlyRecent_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(460, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Notifications:";
            // 
            // cbNotifications
            // 
            this.cbNotifications.Location = new System.Drawing.Point(540, 8);
            this.cbNotifications.Name = "cbNotifications";
            this.cbNotifications.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbNotifications.Size = new System.Drawing.Size(180, 20);
            this.cbNotifications.TabIndex = 2;
            // 
            // frmEDocsManager
            // 
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.helpPanel1);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmEDocsManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Docs Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEDocsManager_FormClosed);
            this.Shown += new System.EventHandler(this.frmEDocsManager_Shown);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyRecent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNotifications.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
