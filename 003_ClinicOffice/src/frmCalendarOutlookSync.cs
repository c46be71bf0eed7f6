/*
 * Runs a dialog that moves appointments between Clinic Office and Outlook. It turns the user's
 * sync preference into a date range, sets up two staff pickers, and switches options on or off as
 * the Export, Import or Sync choice changes. The Sync button passes the whole job to
 * Globals.SP.OutlookSync and then closes the form. ImportFromOutlook and ExportToOutlook instead
 * fill schedulerStorage1 from appointment rows and run a DevExpress OutlookAppointmentSynchronizer
 * against it. When deletions are allowed, export tags each Outlook item with a custom field, and
 * import uses that tag to remove matching appointments from the storage. Each step is recorded
 * through Log, and link labels let the user view the log, write Outlook appointments to XML or
 * blank stored Outlook IDs.
 */
using System;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraScheduler.Outlook;
using DevExpress.Data;
using DevExpress.XtraScheduler.Outlook.Interop;
using System.IO;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Outlook.Native;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;

namespace ClinicOffice
{
    /// <summary>
    /// Dialog form whose options and rgType choice decide what the sync routines do;
    /// schedulerStorage1 is the shared working set that import and export fill, filter and hand to
    /// the synchronizer.
    /// </summary>
    public class frmCalendarOutlookSync : XtraForm
    {
        /// <summary>
        /// The order must match rgType's items, because SyncType casts SelectedIndex directly:
        /// Export=0, Import=1, Sync=2.
        /// </summary>
        public enum eSyncType { Export, Import, Sync };
        /// <summary>
        /// The order matches edSyncPriority's items "Clinic Office" then "Outlook", since
        /// SyncPriority casts the selected index.
        /// </summary>
        private enum eSyncPriority { ClinicOffice, Outlook };
        
        List<string> m_outlookPaths;
        /// <summary>
        /// ImportFromOutlook and ExportToOutlook both return at once unless this is zero.
        /// </summary>
        int m_syncStage = 0;
        /// <summary>
        /// Null until the first import, which marks that a full load is needed; afterwards it holds
        /// the IDs already in schedulerStorage1, so later imports add only rows not yet listed.
        /// </summary>
        List<long> m_syncedAppIDs = null;
        /// <summary>
        /// Filled once by ReadApps; ExportToOutlook reads it without loading it, so ReadApps has to
        /// run before an export.
        /// </summary>
        DataTable tblApps = null;
        DbDataAdapter m_adapApps = null;
        DataTable tblStaff = null;
        DateTime m_lastDblClick = DateTime.Now;
        /// <summary>
        /// True only while ImportFromOutlook's SynchronizeWith call is running.
        /// </summary>
        bool m_isImporting = false;
        List<string> m_postExportSQL = null;
        /// <summary>
        /// WriteLog appends these lines after its header, so it must be non-null before WriteLog
        /// runs, since Enumerable.Concat rejects a null sequence.
        /// </summary>
        List<string> m_thisLog = null;

        private System.ComponentModel.IContainer components = null;
        private LabelControl label1;
        private Panel pnlMain;
        private ComboBoxEdit edOutlookPath;
        private Panel pnlBottom;
        private SimpleButton btClose;
        private Panel panel3;
        private PictureBox imgSync;
        private CheckEdit cbCanDelete;
        private LabelControl labelControl3;
        private LabelControl label2;
        private RadioGroup rgType;
        private LabelControl labelControl1;
        private CheckEdit cbOnlyForStaff;
        private SimpleButton btSync;
        private MyGridLookupEdit edDefaultStaff;
        private MyGridLookupEdit edOnlyStaff;
        private LabelControl lbDefaultStaff;
        private LabelControl label3;
        private ComboBoxEdit edDateRange;
        private LabelControl lbDesc;
        private CheckEdit cbFullReplace;
        private ComboBoxEdit edSyncPriority;
        private LabelControl lbSyncPriority;
        private CheckEdit cbIncludeCancelled;
        private Panel panel4;
        private MySchedulerControl1 schedulerControl1;
        private Panel pnlDebug;
        private DateNavigator dateNavigator1;
        public MySchedulerStorage1 schedulerStorage1;
        private Panel panel6;
        private SimpleButton btDebug;
        private DraraTix.HyperlinkLabel lbDelOutlookIDs;
        private DraraTix.HyperlinkLabel lbViewLog;
        private DraraTix.HyperlinkLabel lbSaveAsXML;
        private DraraTix.HelpPanel pnlWarning2;
        private DraraTix.HelpPanel pnlModule;

        public frmCalendarOutlookSync()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An unselected radio group gives index -1, which casts to a value outside the three named
        /// members.
        /// </summary>
        public eSyncType SyncType
        {
            get
            {
                return (eSyncType)rgType.SelectedIndex;
            }
        }

        private eSyncPriority SyncPriority
        {
            get
            {
                return (eSyncPriority)edSyncPriority.SelectedIndex;
            }
        }

        private void frmOutlookSync_Shown(object sender, EventArgs e)
        {
            schedulerControl1.UseSkins = true;

            // Clear out the debug area drive if this is a www build
            if (Globals.DebugDrive.ToLower() == "www") Globals.DebugDrive = "sys";

            // Get the user's strategy
            switch (ClinicOffice.Program.g_Prefs.Outlook.SyncStrategy)
            {
                // These indices point at edDateRange's items (Week, 2 Weeks, 3 Weeks, Any time),
                // so RangeEnd becomes today plus 7, 14 or 21 days, or open-ended; any other
                // strategy falls back to 3 Weeks.
                case frmPreferences.eSyncStrategy.AnyTime:
                    edDateRange.SelectedIndex = 3;
                    break;
                case frmPreferences.eSyncStrategy.NextWeek:
                    edDateRange.SelectedIndex = 0;
                    break;
                case frmPreferences.eSyncStrategy.Next2Weeks:
                    edDateRange.SelectedIndex = 1;
                    break;
                default:
                    edDateRange.SelectedIndex = 2;
                    break;
            }

            // Populate staff only for list
            edOnlyStaff.MultiSelect = true;
            // Multi-select picker over vStaff that shows Title and stores ID; its selection drives
            // the resource filter in edOnlyStaff_OnSelectionChanged.
            edOnlyStaff.LightSelectionColors(Globals.Factory.clWeekNeg, Globals.Factory.clWeek);
            edOnlyStaff.UseKeyPage = true;
            edOnlyStaff.DisplayMember = "Title";
            edOnlyStaff.ValueMember = "ID";
            edOnlyStaff.PopUpAfterResize = false;
            edOnlyStaff.SetTableView(Globals.Tables.vStaff);
            // The active-staff criteria are used as a format-rule expression, so rows matching it
            // in the TitleOnly column are drawn black on white.
            SQLWhereClause W1 = new SQLWhereClause();
            W1.CDSAddWhere("vStaff", TS.All.Active);
            // Clearing first leaves this rule as the only format rule on the lookup's view.
            edOnlyStaff.RepositoryItem.View.FormatRules.Clear();
            GridFormatRule rule = new GridFormatRule();
            rule.Column = edOnlyStaff.RepositoryItem.View.Columns["TitleOnly"];
            rule.Rule = new FormatConditionRuleExpression();
            (rule.Rule as FormatConditionRuleExpression).Expression = W1.Criteria;
            (rule.Rule as FormatConditionRuleExpression).Appearance.Options.UseForeColor = true;
            (rule.Rule as FormatConditionRuleExpression).Appearance.ForeColor = Color.Black;
            (rule.Rule as FormatConditionRuleExpression).Appearance.Options.UseBackColor = true;
            (rule.Rule as FormatConditionRuleExpression).Appearance.BackColor = Color.White;
            edOnlyStaff.RepositoryItem.View.FormatRules.Add(rule);
            // Subscribed here rather than in InitializeComponent, so the resource filter only
            // reacts once the picker is fully set up.
            edOnlyStaff.OnSelectionChanged += edOnlyStaff_OnSelectionChanged;

            // Fill the default staff list
            edDefaultStaff.MultiSelect = false;
            edDefaultStaff.LightSelectionColors(Globals.Factory.clWeekNeg, Globals.Factory.clWeek);
            edDefaultStaff.UseKeyPage = true;
            edDefaultStaff.DisplayMember = "Title";
            edDefaultStaff.ValueMember = "ID";
            edDefaultStaff.PopUpAfterResize = false;
            edDefaultStaff.SetTableView(Globals.Tables.vStaff);
            // The same where-clause object is reset and rebuilt with the same active-staff
            // condition for the default-staff picker.
            W1.Clear();
            W1.CDSAddWhere("vStaff", TS.All.Active);
            edDefaultStaff.RepositoryItem.View.FormatRules.Clear();
            rule = new GridFormatRule();
            rule.Column = edDefaultStaff.RepositoryItem.View.Columns["TitleOnly"];
            rule.Rule = new FormatConditionRuleExpression();
            (rule.Rule as FormatConditionRuleExpression).Expression = W1.Criteria;
            (rule.Rule as FormatConditionRuleExpression).Appearance.Options.UseForeColor = true;
            (rule.Rule as FormatConditionRuleExpression).Appearance.ForeColor = Color.Black;
            (rule.Rule as FormatConditionRuleExpression).Appearance.Options.UseBackColor = true;
            (rule.Rule as FormatConditionRuleExpression).Appearance.BackColor = Color.White;
            edDefaultStaff.RepositoryItem.View.FormatRules.Add(rule);

            // Is there only one staff list?
            tblStaff = Globals.Tables.vStaff.CDS_GetDataTable(Repopulate.Required);
            // With a single staff member, that person is preselected and the staff, type and
            // only-for-staff controls are locked, leaving Export as the only choice.
            if (tblStaff.Rows.Count == 1)
            {
                edOnlyStaff.EditValue = tblStaff.Rows[0]["ID"];
                edOnlyStaff.Enabled = false;
                rgType.SelectedIndex = 0;
                rgType.Enabled = false;
                // Unchecking can raise cbOnlyForStaff_CheckedChanged, which re-enables this
                // checkbox; the next line must follow it to leave the checkbox disabled.
                cbOnlyForStaff.Checked = false;
                cbOnlyForStaff.Enabled = false;
            }

            pnlModule.Hide();
        }
        
        private void frmOutlookSync_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void rgType_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The Sync button is shown only for Sync (index 2), so DoOutlookSync can only be
            // reached with Sync selected; Sync also ignores the date range.
            btSync.Visible = (rgType.SelectedIndex == 2);
            edDateRange.Enabled = (rgType.SelectedIndex != 2);
            label3.Enabled = (rgType.SelectedIndex != 2);
            // Deletions apply to Sync and Import, full replace to Sync and Export; for example,
            // picking Import (1) enables cbCanDelete and disables cbFullReplace.
            cbCanDelete.Enabled = ((rgType.SelectedIndex == 2) || (rgType.SelectedIndex == 1));      // Sync, Import
            cbFullReplace.Enabled = ((rgType.SelectedIndex == 2) || (rgType.SelectedIndex == 0));    // Sync, upload

            // Build a description
            if (rgType.SelectedIndex == 0) lbDesc.Text = "EXPORT will take all the above criteria of events in Clinic Office and upload it to Outlook.";
            if (rgType.SelectedIndex == 1) lbDesc.Text = "IMPORT will take all the above criteria of events in Outlook and download it to Clinic Office.";
            if (rgType.SelectedIndex == 2) lbDesc.Text = "SYNC will bring the chosen Clinic Office appointments and Outlook appointsments into line.";
            lbDesc.Visible = true;
        }

        private void cbOnlyForStaff_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking unlocks the staff picker and type choice and then disables the checkbox
            // itself, so it cannot be unticked from the form; the else branch reverses all three.
            if (cbOnlyForStaff.Checked)
            {
                edOnlyStaff.Enabled = rgType.Enabled = true;
                cbOnlyForStaff.Enabled = false;
            }
            else
            {
                edOnlyStaff.Enabled = rgType.Enabled = false;
                cbOnlyForStaff.Enabled = true;
            }
        }

        private void edOnlyStaff_OnSelectionChanged(object sender, EventArgs e, object ID)
        {
            // Each selected item is read as an OutlookStaffItem; selecting IDs 3 and 7 gives the
            // filter "ID IN (3,7)", and an empty selection leaves the brackets empty.
            List<long> l = new List<long>();
            foreach (OutlookStaffItem item in edOnlyStaff.MultiSelectedList)
            {
                l.Add(item.ID);
            }

            schedulerStorage1.Resources.Filter = string.Format("{0} IN ({1})", "ID", string.Join(",", l));
        }

        private void btSync_Click(object sender, EventArgs e)
        {
            DoOutlookSync();
        }

        private void lbPurchaseOutlookSync_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The website form is shown through Go and disposed when the using block ends.
            using (frmClinicWebsite fm = new frmClinicWebsite())
            {
                fm.Go();
            }
        }

        /// <summary>
        /// Switches on EditValue, which holds the eSyncType values given to the radio items; unlike
        /// rgType_SelectedIndexChanged, it also hides the date range for Sync and shows it
        /// otherwise.
        /// </summary>
        void UpdateSyncType()
        {
            edDateRange.Visible = true;
            label3.Visible = true;

            // The help textbox
            switch ((eSyncType)rgType.EditValue)
            {
                case eSyncType.Export:
                    lbDesc.Text = "EXPORT will take all the above criteria of events in Clinic Office and upload it to Outlook.";
                    break;
                case eSyncType.Import:
                    lbDesc.Text = "IMPORT will take all the above criteria of events in Outlook and download it to Clinic Office.";
                    break;
                case eSyncType.Sync:
                    lbDesc.Text = "SYNC will bring the chosen Clinic Office appointments and Outlook appointsments into line.";
                    edDateRange.Visible = false;
                    label3.Visible = false;
                    break;
            }

            lbDesc.Visible = true;
        }

        /// <summary>
        /// Only "Any time" (index 3) starts at Globals.BaseDate; every other choice, including no
        /// selection, starts today.
        /// </summary>
        DateTime RangeStart
        {
            get
            {
                if (edDateRange.SelectedIndex == 3) return Globals.BaseDate;
                return Globals.TODAY;
            }
        }

        DateTime RangeEnd
        {
            get
            {
                // With index 1, today plus 14 days is returned; index 3 or no selection falls
                // through to BaseDate plus 3000 years, which works as an open end.
                switch (edDateRange.SelectedIndex)
                {
                    case 0: return Globals.TODAY.AddDays(7);
                    case 1: return Globals.TODAY.AddDays(14);
                    case 2: return Globals.TODAY.AddDays(21);
                }
                return Globals.BaseDate.AddYears(3000);
            }
        }

        void DoOutlookSync()
        {
            // Disable our sync button
            btSync.Enabled = btClose.Enabled = false;
            Globals.Mainform.Cursor = Cursors.WaitCursor;

            // We now use the Service account!
            Globals.SP.OutlookSync();
            Globals.Mainform.Cursor = Cursors.Default;
            MessageBox.Show("Outlook Synch should now be complete!", "Clinic Office", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        /// <summary>
        /// Lazy load: only the first call queries vAP_Apps_PK, and later calls reuse the cached
        /// table.
        /// </summary>
        void ReadApps()
        {
            // First, make sure we read everything into our local buffer to speed things up
            if (tblApps == null)
                tblApps = Globals.Tables.vAP_Apps_PK.CDS_GetDataTable(Repopulate.Required);
        }

        private void imgSync_DoubleClick(object sender, EventArgs e)
        {
        }

        private void btDebug_Click(object sender, EventArgs e)
        {
            Log("*** DEBUG ***");

            string OutDesc;
            int ErrNo;

            // Writes appointments.xml into the default Outlook folder and records only failures in
            // the log.
            if (!Globals.OutlookClient.SaveToXML(Globals.OutlookClient.GetDefaultOutlookPath() + "appointments.xml", out OutDesc, out ErrNo))
                Log("XML WRITE FAILURE: " + OutDesc);
        }
        
        private void lbDelOutlookIDs_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter does not confirm.
            if (DialogResult.Yes == MessageBox.Show("This will take ALL appointments in the range and DELETE the OutlookIDs in CO only! They'll be forgotten about ever visiting their outlook equivalents! This may produce duplicates! Are you sure?",
                                                   "Clinic Office", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                // Blanks OutlookID for appointments whose start falls from RangeStart's date to
                // RangeEnd's date; with "Week" selected that is today through today plus 7 days.
                string fSQL = "UPDATE tblApps SET OutlookID='' WHERE DateTimeStart>='" + RangeStart.Date.ToString(Globals.Factory.SQLDateFormat) + "' AND DateTimeStart<='" + RangeEnd.Date.ToString(Globals.Factory.SQLDateFormat) + "'";
                if (Globals.Conn.Execute(fSQL))
                    MessageBox.Show("Done.", "Clinic Office", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("FAILED!", "Clinic Office", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lbViewLog_Click(object sender, EventArgs e)
        {
            // Get our path
            string Path = Globals.FixPath(Globals.GetSpecialFolder(Environment.SpecialFolder.ApplicationData) + Globals.AppDataPath + "OutlookLog.txt");

            // Open the file
            if (File.Exists(Path))
            {
                // Nothing is shown if the log file does not exist; the text form is disposed after
                // View returns.
                List<string> T = File.ReadAllLines(Path).ToList();
                frmText fm = new frmText();
                fm.View("OUTLOOK LOG", string.Join(Environment.NewLine, T));
                fm.Dispose();
            }
        }

        private void lbSaveAsXML_Click(object sender, EventArgs e)
        {
            string OutDesc;
            int ErrNo;

            // Uses the same appointments.xml as btDebug_Click, but reports failure through
            // OutlookClient.LogError instead of this form's Log.
            if (Globals.OutlookClient.SaveToXML(Globals.OutlookClient.GetDefaultOutlookPath() + "appointments.xml", out OutDesc, out ErrNo))
                MessageBox.Show("File appointments.xml has been written to the Outlook Directory! You can delete this after export/import!");
            else
                Globals.OutlookClient.LogError(string.Format("Can't write to XML [Num: {0}, Desc: {1}]", ErrNo, OutDesc));
        }

        public ucDiaryFrame DiaryFrame { get; set; } = null;

        /// <summary>
        /// Outlook COM collections are 1-based, so the loop runs from 1 to Count; names match
        /// case-sensitively, an existing property is overwritten, and otherwise a text property is
        /// added.
        /// </summary>
        void SetOutlookAppCustomField(_AppointmentItem aptItem, string CustomField, string Value)
        {
            // Look for existing custom field
            for (int x = 1; x <= aptItem.UserProperties.Count; x++)
            {
                if (aptItem.UserProperties[x].Name.Equals(CustomField))
                {
                    // OK overwrite
                    aptItem.UserProperties[x].Value = Value;
                    return;
                }
            }

            // If we get here, add

            // Add a user defined field to the appointment item
            UserProperty uDef1;
            uDef1 = aptItem.UserProperties.Add(CustomField, OlUserPropertyType.olText, false, Type.Missing);
            uDef1.Value = Value;
        }

        /// <summary>
        /// Returns null when no property has that exact name or when its value is not a string.
        /// </summary>
        string GetOutlookAppCustomField(_AppointmentItem aptItem, string CustomField)
        {
            // Look for existing custom field
            for (int x = 1; x <= aptItem.UserProperties.Count; x++)
            {
                if (aptItem.UserProperties[x].Name.Equals(CustomField))
                {
                    return aptItem.UserProperties[x].Value as string;
                }
            }

            // If we get here, noop
            return null;
        }

        #region Import

        void ImportFromOutlook()
        {
            // This early exit means a nonzero stage blocks any new import.
            if (m_syncStage != 0) return;

            Log();
            Log("Beginning Import...");
            Log();

            // If we haven't already, do a full import. Otherwise, sync from the last time we synchronised
            if (m_syncedAppIDs == null)
            {
                // First run: the IDs already in storage are recorded, rows are cached through
                // ReadApps, and reminders are turned off on every stored appointment.
                Log("Loading fresh from Clinic Office");

                // First get a list of the ID's we currently have
                m_syncedAppIDs = new List<long>();
                foreach (MyAppointment O in schedulerStorage1.Appointments.Items)
                {
                    m_syncedAppIDs.Add(O.ID);
                }

                // Now load the appointments from Clinic office
                ReadApps();

                // Force reminders off
                Log("Switch off reminders");
                Log();

                foreach (MyAppointment apt in schedulerStorage1.Appointments.Items)
                {
                    apt.SetOutlookReminder(Globals.OutlookClient.Appointments, false);
                }
            }
            else
            {
                Log("Loading recent/new from Clinic Office");

                // We've already got something, get a list of what we'd like
                List<long> theyWant = new List<long>();
                // W is built here, but the table is fetched without it, so the loop below applies
                // the same two conditions itself.
                SQLWhereClause W = new SQLWhereClause(Globals.Mainform.CurrentTransaction);
                W.CDSAddWhere(Globals.Tables.tblApps["LastModified"].UID(), TTypes.GreaterThan, Globals.Tablet.LastOutlookSync);
                W.CDSAddWhere(Globals.Tables.tblApps["DateTimeStart"].UID(), TTypes.GreaterThan, RangeStart);
                DataTable tempApps = Globals.Tables.tblApps.CDS_GetDataTable(Repopulate.Required);

                foreach (DataRow Rec in tempApps.Rows)
                {
                    // W's two conditions, checked on each row: changed since the last sync and starting after RangeStart
                    if ((ASQL.Date(Rec["LastModified"]) <= Globals.Tablet.LastOutlookSync) || (ASQL.Date(Rec["DateTimeStart"]) <= RangeStart)) continue;
                    theyWant.Add(ASQL.Long(Rec["ID"]));
                }

                // OK, remove the ones that we've already got in our list
                List<long> theyDontWant = new List<long>();
                foreach (long tw in m_syncedAppIDs)
                {
                    if (theyWant.Contains(tw)) theyDontWant.Add(tw);
                }
                foreach (long tdw in theyDontWant)
                {
                    theyWant.Remove(tdw);
                }

                // Now theyWant contains all the ones we need to import - load them!
                DataTable T = Globals.Tables.vAP_Apps_PK.CDS_GetDataTable(Repopulate.Required);

                // Only rows whose ID is still wanted become appointments, and each new ID is
                // recorded so the next run skips it.
                foreach (DataRow Rec in T.Rows)
                {
                    if (!theyWant.Contains(ASQL.Long(Rec["ID"]))) continue;

                    MyAppointment O = new MyAppointment();
                    O.InitFromDB(Rec, schedulerStorage1);
                    schedulerStorage1.Appointments.Add(O);
                    m_syncedAppIDs.Add(O.ID);
                }
            }

            // Now do a special filter on any of the apps that have our "test event" data - this is just to experement with deleting
            // anything of that type
            if (cbCanDelete.Checked)
            {
                Log();
                Log("Filter to Clinic Office appointments events...");
                Log("Have " + schedulerStorage1.Appointments.Count.ToString() + " events");

                // Loops over a ToList copy because HardDelete changes the collection; appointments
                // whose Outlook item carries the custom field set by synchronizer_Exporting are
                // removed before syncing.
                foreach (MyAppointment app in schedulerStorage1.Appointments.Items.Cast<MyAppointment>().ToList())
                {
                    // Check for filter
                    string R = GetOutlookAppCustomField(app.ExternalEvent, Globals.OutlookCustomField);
                    if (string.IsNullOrWhiteSpace(R)) continue;

                    schedulerStorage1.Appointments.HardDelete(app);
                }

                Log("Now have " + schedulerStorage1.Appointments.Count.ToString() + " events");
            }

            // Setup the import
            Log();
            Log("Loading from Outlook...");

            using (OutlookAppointmentProvider outlookProvider = new OutlookAppointmentProvider(schedulerStorage1))
            {
                // Only with AggressiveSyncOnDelete is the provider aimed at the app calendar and
                // connected; otherwise the provider keeps its default settings.
                if (Program.g_Prefs.Outlook.AggressiveSyncOnDelete)
                {
                    outlookProvider.OutlookAppointmentsFolderName = Globals.OutlookClient.AppCalendar;
                    outlookProvider.Connect();
                }

                using (OutlookAppointmentSynchronizer synchronizer = new OutlookAppointmentSynchronizer(schedulerStorage1, outlookProvider))
                {
                    synchronizer.AppointmentSynchronizing += synchronizer_Importing;
                    synchronizer.AppointmentSynchronized += synchronizer_Imported;
                    synchronizer.OnException += synchronizer_OnImportException;
                    // The flag brackets only the SynchronizeWith call.
                    m_isImporting = true;
                    schedulerStorage1.Appointments.SynchronizeWith(synchronizer);
                    m_isImporting = false;
                }
            }

            Log();
            Log("Importing Outlook appointmets - done!");
            Log();

            // Complete
            Log(string.Format("OK completed import of {0} appointments from Outlook to Clinic Office", schedulerStorage1.Appointments.Count));
            Log();

            Log("Imported records into ClinicOffice");
            // Each line shows the Outlook item's subject with start and end in dd/MM/yy HH:mm
            // format.
            foreach (MyAppointment apt in schedulerStorage1.Appointments.Items)
            {
                Log(" { " + apt.ExternalEvent.Subject + " : " + apt.ExternalEvent.StartTime.ToString("dd/MM/yy HH:mm") + " - " + apt.ExternalEvent.EndTime.ToString("dd/MM/yy HH:mm") + " }");
            }
            Log();
        }

        void synchronizer_OnImportException(object sender, DevExpress.XtraScheduler.ExchangeExceptionEventArgs e)
        {
            // Logs only the inner exception message; the export handler writes the same text.
            Log(" { X } " + string.Format("Error: Locn 100 [Description {0}]", e.OriginalException.Message));
        }

        void synchronizer_Importing(object sender, DevExpress.XtraScheduler.AppointmentSynchronizingEventArgs e)
        {
            // Repaints the form for each appointment so progress stays visible during the long
            // synchronizer call.
            Refresh();
        }

        void synchronizer_Imported(object sender, DevExpress.XtraScheduler.AppointmentSynchronizedEventArgs e)
        {
            Refresh();
        }

        #endregion

        #region

        #region Events

        private void schedulerStorage1_AppointmentsInserted(object sender, PersistentObjectsEventArgs e)
        {
        }

        #endregion




        void ExportToOutlook()
        {
            // Assumes tblApps is already loaded through ReadApps, since it is used without a null
            // check.
            if (m_syncStage != 0) return;

            Log();
            Log("Beginning Export...");
            Log();

            // Load from our tbl just to save some hassle
            schedulerStorage1.Appointments.AutoReload = false;
            schedulerStorage1.Appointments.Clear();
            foreach (DataRow Rec in tblApps.Rows)
            {
                DateTime Appt = ASQL.Date(Rec["DateTimeStart"]);
                // Both ends are inclusive: a row starting exactly at RangeStart or RangeEnd is
                // included.
                if ((Appt >= RangeStart) && (Appt <= RangeEnd))
                {
                    MyAppointment O = new MyAppointment();
                    O.InitFromDB(Rec, schedulerStorage1);
                    schedulerStorage1.Appointments.Add(O);
                }
            }

            Log("Collected " + schedulerStorage1.Appointments.Count.ToString() + " Clinic Office appointments from " + RangeStart.ToShortDateString() + " to " + RangeEnd.ToShortDateString());
            Log();

            using (OutlookAppointmentProvider provider = new OutlookAppointmentProvider(schedulerStorage1))
            {
                // If we are starting from nothing, we don't need to anything more!
                if (!cbCanDelete.Checked)
                {
                    // For every cached row with a blank OutlookID, a MyAppointment built from that
                    // row is passed to Remove.
                    foreach (DataRow Rec in tblApps.Rows)
                    {
                        if (string.IsNullOrWhiteSpace(ASQL.Str(Rec["OutlookID"])))
                            schedulerStorage1.Appointments.Remove(new MyAppointment(Rec, schedulerStorage1));
                    }
                }

                provider.OutlookAppointmentsFolderName = Globals.OutlookClient.AppCalendar;
                provider.Connect();

                // Now reset our Outlook view
                schedulerStorage1.Appointments.Clear();

                // Load from our storage
                foreach (DataRow Rec in tblApps.Rows)
                {
                    DateTime Appt = ASQL.Date(Rec["DateTimeStart"]);
                    if ((Appt >= RangeStart) && (Appt <= RangeEnd))
                    {
                        // Make sure the current outlook ID is blanked, so fresh Outlook appointments are created rather than updated
                        if (cbFullReplace.Checked)
                        {
                            // Both the cached row and the database row are changed, so later reads
                            // of tblApps and of the table agree.
                            Rec["OutlookID"] = "";
                            Rec["LastModified"] = Globals.TODAY;

                            string fSQL = "UPDATE tblApps SET OutlookID = '', LastModified = '" + Globals.TODAY.ToString(Globals.Factory.SQLDateFormat) + "'" +
                                   " WHERE ID = " + ASQL.Long(Rec["ID"]);
                            Globals.Conn.Execute(fSQL);
                        }

                        MyAppointment O = new MyAppointment();
                        O.InitFromDB(Rec, schedulerStorage1);
                        schedulerStorage1.Appointments.Add(O);
                    }
                }

                Log("Collected " + schedulerStorage1.Appointments.Count.ToString() + " Clinic Office appointments from " + RangeStart.ToShortDateString() + " to " + RangeEnd.ToShortDateString());
                Log();

                // Create the synchronizer
                using (OutlookAppointmentSynchronizer synchronizer = new OutlookAppointmentSynchronizer(schedulerStorage1, provider))
                {
                    // The Synchronizing handler tags Outlook items when deletions are allowed.
                    synchronizer.AppointmentSynchronizing += synchronizer_Exporting;
                    synchronizer.AppointmentSynchronized += synchronizer_Exported;
                    synchronizer.OnException += synchronizer_OnExportException;
                    schedulerStorage1.Appointments.SynchronizeWith(synchronizer);
                }
            }

            // The count is taken after synchronizing, from the storage rather than from tblApps.
            Log(string.Format("OK completed export of {0} appointments from Clinic Office to Outlook", schedulerStorage1.Appointments.Count));



            Log();
            Log("Exporting records into Outlook");
            foreach (MyAppointment apt in schedulerStorage1.Appointments.Items)
            {
                Log(" { " + apt.ExternalEvent.Subject + " : " + apt.ExternalEvent.StartTime.ToString("dd/MM/yy HH:mm") + " - " + apt.ExternalEvent.EndTime.ToString("dd/MM/yy HH:mm") + " }");
            }

            Log();
        }

        void synchronizer_OnExportException(object sender, DevExpress.XtraScheduler.ExchangeExceptionEventArgs e)
        {
            Log(" { X } " + string.Format("Error: Locn 100 [Description {0}]", e.OriginalException.Message));
        }

        void synchronizer_Exporting(object sender, DevExpress.XtraScheduler.AppointmentSynchronizingEventArgs e)
        {
            // The tag written here, OutlookCustomField set to OutlookCustomType, is what
            // ImportFromOutlook later looks for when deletions are allowed.
            if (cbCanDelete.Checked)
            {
                OutlookAppointmentSynchronizingEventArgs args = e as OutlookAppointmentSynchronizingEventArgs;
                if (args != null)
                    SetOutlookAppCustomField(args.OutlookAppointment, Globals.OutlookCustomField, Globals.OutlookCustomType);
            }

            Refresh();
        }

        void synchronizer_Exported(object sender, DevExpress.XtraScheduler.AppointmentSynchronizedEventArgs e)
        {
            Refresh();
        }

        #endregion

        /// <summary>
        /// Each call resets and repaints the sync image, then appends "(user) message" to
        /// OutlookLog.txt; an empty message writes just the user prefix, which serves as a spacer
        /// line.
        /// </summary>
        void Log(string Msg = "")
        {
            this.imgSync.Image = Properties.Resources.saveremote128;
            this.imgSync.Refresh();

            Globals.Mainform.LogToFile("OutlookLog.txt", "(" + Environment.UserName + ") " + Msg, true);
        }

        string GetAppDesc(OutlookAppointmentSynchronizingEventArgs args)
        {
               // The "G" format gives the short date and long time of the current culture.
               return string.Format("[{0}] starting {1}", args.OutlookAppointment.Subject,
                       args.OutlookAppointment.Start.ToString("G"));
        }

        string GetAppDesc(DataRow r)
        {
            // Same shape as the Outlook overload, but read from a database row's Descript and
            // DateTimeStart columns.
            return string.Format("[{0}] starting {1}",
                    ASQL.Str(r["Descript"]),
                    ASQL.DateTime(r["DateTimeStart"]).ToString("G"));
        }

        void WriteLog()
        {
            // Describe!
            string PreString = @"Clinic Office to Outlook sync session is complete! Here's what happened:
" + Environment.NewLine;

            // The header is split into lines and the session lines are added after it;
            // ClinicLog.txt in the default Outlook folder is overwritten each time.
            File.WriteAllLines(Globals.OutlookClient.GetDefaultOutlookPath() + "ClinicLog.txt", PreString.SplitCRLF().Concat(m_thisLog).ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rgType items carry eSyncType values, which UpdateSyncType casts from EditValue;
        /// edDateRange's item order drives RangeStart and RangeEnd; btClose is the CancelButton, so
        /// Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new LabelControl();
            this.pnlMain = new Panel();
            this.edOutlookPath = new ComboBoxEdit();
            this.pnlBottom = new Panel();
            this.btClose = new SimpleButton();
            this.panel3 = new Panel();
            this.imgSync = new PictureBox();
            this.cbCanDelete = new CheckEdit();
            this.labelControl3 = new LabelControl();
            this.label2 = new LabelControl();
            this.rgType = new RadioGroup();
            this.labelControl1 = new LabelControl();
            this.cbOnlyForStaff = new CheckEdit();
            this.btSync = new SimpleButton();
            this.edDefaultStaff = new MyGridLookupEdit();
            this.edOnlyStaff = new MyGridLookupEdit();
            this.lbDefaultStaff = new LabelControl();
            this.label3 = new LabelControl();
            this.edDateRange = new ComboBoxEdit();
            this.lbDesc = new LabelControl();
            this.cbFullReplace = new CheckEdit();
            this.edSyncPriority = new ComboBoxEdit();
            this.lbSyncPriority = new LabelControl();
            this.cbIncludeCancelled = new CheckEdit();
            this.panel4 = new Panel();
            this.schedulerControl1 = new MySchedulerControl1();
            this.pnlDebug = new Panel();
            this.dateNavigator1 = new DateNavigator();
            this.schedulerStorage1 = new MySchedulerStorage1();
            this.panel6 = new Panel();
            this.btDebug = new SimpleButton();
            this.lbDelOutlookIDs = new DraraTix.HyperlinkLabel();
            this.lbViewLog = new DraraTix.HyperlinkLabel();
            this.lbSaveAsXML = new DraraTix.HyperlinkLabel();
            this.pnlWarning2 = new DraraTix.HelpPanel();
            this.pnlModule = new DraraTix.HelpPanel();
            this.SuspendLayout();

            // label1
            this.label1.Name = "label1";
            this.label1.Text = "Outlook path";

            // edOutlookPath
            this.edOutlookPath.Name = "edOutlookPath";

            // imgSync
            this.imgSync.Name = "imgSync";
            this.imgSync.SizeMode = PictureBoxSizeMode.Zoom;
            this.imgSync.DoubleClick += new EventHandler(this.imgSync_DoubleClick);

            // panel3
            this.panel3.Name = "panel3";
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Controls.Add(this.imgSync);

            // rgType
            this.rgType.Name = "rgType";
            this.rgType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(eSyncType.Export, "Export"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(eSyncType.Import, "Import"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(eSyncType.Sync, "Sync")});
            this.rgType.SelectedIndexChanged += new EventHandler(this.rgType_SelectedIndexChanged);

            // cbCanDelete
            this.cbCanDelete.Name = "cbCanDelete";
            this.cbCanDelete.Properties.Caption = "Allow deletions";

            // cbFullReplace
            this.cbFullReplace.Name = "cbFullReplace";
            this.cbFullReplace.Properties.Caption = "Full replace";

            // cbIncludeCancelled
            this.cbIncludeCancelled.Name = "cbIncludeCancelled";
            this.cbIncludeCancelled.Properties.Caption = "Include cancelled";

            // cbOnlyForStaff
            this.cbOnlyForStaff.Name = "cbOnlyForStaff";
            this.cbOnlyForStaff.Properties.Caption = "Only for staff";
            this.cbOnlyForStaff.CheckedChanged += new EventHandler(this.cbOnlyForStaff_CheckedChanged);

            // edOnlyStaff
            this.edOnlyStaff.Name = "edOnlyStaff";

            // edDefaultStaff
            this.edDefaultStaff.Name = "edDefaultStaff";

            // lbDefaultStaff
            this.lbDefaultStaff.Name = "lbDefaultStaff";
            this.lbDefaultStaff.Text = "Default staff";

            // label2, labelControl1, labelControl3
            this.label2.Name = "label2";
            this.labelControl1.Name = "labelControl1";
            this.labelControl3.Name = "labelControl3";

            // label3
            this.label3.Name = "label3";
            this.label3.Text = "Synchronise the next...";

            // edDateRange
            this.edDateRange.Name = "edDateRange";
            this.edDateRange.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.edDateRange.Properties.Items.AddRange(new object[] { "Week", "2 Weeks", "3 Weeks", "Any time" });

            // lbSyncPriority
            this.lbSyncPriority.Name = "lbSyncPriority";
            this.lbSyncPriority.Text = "Priority";

            // edSyncPriority
            this.edSyncPriority.Name = "edSyncPriority";
            this.edSyncPriority.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.edSyncPriority.Properties.Items.AddRange(new object[] { "Clinic Office", "Outlook" });

            // lbDesc
            this.lbDesc.Name = "lbDesc";
            this.lbDesc.Visible = false;

            // pnlWarning2
            this.pnlWarning2.Name = "pnlWarning2";

            // pnlModule
            this.pnlModule.Name = "pnlModule";

            // pnlMain
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Controls.AddRange(new Control[] {
                this.label1, this.edOutlookPath, this.rgType, this.cbCanDelete, this.cbFullReplace,
                this.cbIncludeCancelled, this.cbOnlyForStaff, this.edOnlyStaff, this.lbDefaultStaff,
                this.edDefaultStaff, this.label2, this.labelControl1, this.labelControl3, this.label3,
                this.edDateRange, this.lbSyncPriority, this.edSyncPriority, this.lbDesc,
                this.pnlWarning2, this.pnlModule, this.panel3 });

            // btSync
            this.btSync.Name = "btSync";
            this.btSync.Text = "Sync";
            this.btSync.Click += new EventHandler(this.btSync_Click);

            // btClose
            this.btClose.Name = "btClose";
            this.btClose.Text = "Close";
            this.btClose.DialogResult = DialogResult.Cancel;

            // pnlBottom
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Controls.Add(this.btSync);
            this.pnlBottom.Controls.Add(this.btClose);

            // schedulerStorage1
            this.schedulerStorage1.AppointmentsInserted += new PersistentObjectsEventHandler(this.schedulerStorage1_AppointmentsInserted);

            // schedulerControl1
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.Dock = DockStyle.Fill;

            // panel4
            this.panel4.Name = "panel4";
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Controls.Add(this.schedulerControl1);

            // dateNavigator1
            this.dateNavigator1.Name = "dateNavigator1";
            this.dateNavigator1.Dock = DockStyle.Fill;
            this.dateNavigator1.SchedulerControl = this.schedulerControl1;

            // btDebug
            this.btDebug.Name = "btDebug";
            this.btDebug.Text = "Debug";
            this.btDebug.Click += new EventHandler(this.btDebug_Click);

            // lbDelOutlookIDs
            this.lbDelOutlookIDs.Name = "lbDelOutlookIDs";
            this.lbDelOutlookIDs.Text = "Delete Outlook IDs";
            this.lbDelOutlookIDs.Click += new EventHandler(this.lbDelOutlookIDs_Click);

            // lbViewLog
            this.lbViewLog.Name = "lbViewLog";
            this.lbViewLog.Text = "View log";
            this.lbViewLog.Click += new EventHandler(this.lbViewLog_Click);

            // lbSaveAsXML
            this.lbSaveAsXML.Name = "lbSaveAsXML";
            this.lbSaveAsXML.Text = "Save as XML";
            this.lbSaveAsXML.Click += new EventHandler(this.lbSaveAsXML_Click);

            // panel6
            this.panel6.Name = "panel6";
            this.panel6.Dock = DockStyle.Bottom;
            this.panel6.Controls.AddRange(new Control[] { this.btDebug, this.lbDelOutlookIDs, this.lbViewLog, this.lbSaveAsXML });

            // pnlDebug
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Dock = DockStyle.Right;
            this.pnlDebug.Controls.Add(this.panel4);
            this.pnlDebug.Controls.Add(this.dateNavigator1);
            this.pnlDebug.Controls.Add(this.panel6);

            // frmCalendarOutlookSync
            this.Name = "frmCalendarOutlookSync";
            this.Text = "Outlook Synchronisation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.btClose;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlDebug);
            this.Controls.Add(this.pnlBottom);
            this.Shown += new EventHandler(this.frmOutlookSync_Shown);
            this.FormClosed += new FormClosedEventHandler(this.frmOutlookSync_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
