namespace ClinicOffice 
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Forms;

    using DevExpress.Data.Filtering;
    using DevExpress.Printing;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraSpellChecker;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraScheduler.Drawing;
    using DevExpress.XtraScheduler.Drawing.Commands;
    using DevExpress.XtraScheduler.UI;
    using DevExpress.XtraScheduler.Services;

    using CO_DB;
    using CO4_Skin;
    using ucRecalls = ObvaNex.ucRecalls;

    public partial class ucDiaryFrame: 
        global::ClinicOffice.ucFrameBase,
        IScriptable
    {
        /// <summary>
        /// The span that m_tblApps was last read for. Fill_tblApps keeps it while it still covers
        /// the visible interval and otherwise replaces it with that interval; FetchAppointments
        /// compares the storage's requests against it to decide whether to read again.
        /// </summary>
        private TimeInterval m_fetchInterval;
        /// <summary>
        /// m_tblApps is built again on every Fill_tblApps call. m_tblStaff is null until the first
        /// OnMount, which uses that null to know the first load has not yet run.
        /// </summary>
        private DataTable m_tblApps, m_tblStaff, m_tblRoom;
        /// <summary>
        /// Built on first read of StaffHoursCalc, and built again on the next read after
        /// m_forceRefreshWorkingHours is set.
        /// </summary>
        private cStaffHoursCalc m_staffHoursCalc;
        private bool m_forceRefreshWorkingHours;
        /// <summary>
        /// One docking manager shared by the patient, waiting-list, recalls and block-copy panels;
        /// whichever panel is made first creates it.
        /// </summary>
        private DockManager m_dockManager;
        private DockPanel m_dpPatientInfo;
        private DockPanel m_dpWaitingList;
        private DockPanel m_dpRecalls;
        /// <summary>
        /// The range-control strip and its client are created once, by the first
        /// UpdateTimelineConfiguration call, and are refreshed on later calls.
        /// </summary>
        private MyRangeControl m_rangeControl;
        private MySchedulerRangeControlClient m_schedulerRangeControlClient;
        private DockPanel m_dpBlockCopyResults;
        /// <summary>
        /// Debounce timer for the patient panel, created on first use. The flag beside it gathers
        /// force requests until the next tick uses them up.
        /// </summary>
        private Timer m_timerUpdateQuickInfo;
        private bool m_forceUpdateQuickInfo;

        /// <summary>The diary's appointments and staff, as its scheduler shows them.</summary>
        public SchedulerStorage Storage { get { return schedulerStorage1; } }

        /// <summary>
        /// Visible is evaluated once for each resource, in storage order. The invert handler reads
        /// each resource's own Visible before it is overwritten, so inverting is correct even
        /// though values change as the loop runs.
        /// </summary>
        private void SetAllResources(Func<Resource, bool> Visible)
        {
            foreach (Resource res in schedulerStorage1.Resources)
                res.Visible = Visible(res);
            SyncResourceChecks();
        }

        /// <summary>Ticks each staff member in the list whose column shows.</summary>
        private void SyncResourceChecks()
        {
            // Each list item's value is a resource id. An item whose id no longer matches a
            // resource becomes unticked. Ticking an item raises ItemCheck, whose handler writes
            // back the same Visible state.
            for (int i = 0; i < clbResources.Items.Count; i++) {
                Resource res = GetResourceFromID(Convert.ToInt64(clbResources.GetItemValue(i)));
                clbResources.SetItemChecked(i, res != null && res.Visible);
            }
            // Redraws the scheduler so that hidden or shown staff columns appear at once.
            schedulerControl1.Refresh();
        }

        public frmDiaryOptions DiaryOptionsForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                return null;
            }
        }
    
        public frmDiarySearch DiarySearch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                return null;
            }
        }

        public DockPanel dpDiaryNavigator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                return null;
            }
        }

        /// <summary>
        /// The patient panel below the diary, made the first time it is asked for: the patient of
        /// the selected appointment (ucDiaryPatientInfo).
        /// </summary>
        public DockPanel dpPatientInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                // The panel is built on the first read only; every later read returns the same
                // panel, and PatientInfo reads it, so touching PatientInfo also creates the panel.
                if (m_dpPatientInfo == null)
                {
                    // A docking manager is created here only if no other panel has already made
                    // one, so every panel ends up in the same manager.
                    if (m_dockManager == null)
                        m_dockManager = new DockManager(components) { Form = this };
                    m_dpPatientInfo = m_dockManager.AddPanel(DockingStyle.Bottom);
                    m_dpPatientInfo.Name = "dpPatientInfo";
                    m_dpPatientInfo.Text = "Patient Information";
                    m_dpPatientInfo.Height = ObvaNex.ucDiaryPatientInfo.HEIGHT;
                    // The page must be Controls[0] of the container, because PatientInfo finds it
                    // by that index.
                    m_dpPatientInfo.ControlContainer.Controls.Add(new ObvaNex.ucDiaryPatientInfo { Dock = DockStyle.Fill });
                }
                return m_dpPatientInfo;
            }
        }

        /// <summary>The patient panel's page.</summary>
        public ObvaNex.ucDiaryPatientInfo PatientInfo
        {
            // Reading this builds the docked panel first if it does not exist yet.
            get { return (ObvaNex.ucDiaryPatientInfo)dpPatientInfo.ControlContainer.Controls[0]; }
        }

        /// <summary>
        /// The waiting list beside the diary, made the first time it is asked for; its entries are
        /// dragged onto the diary to book them.
        /// </summary>
        public DockPanel dpWaitingList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                // The first read creates the panel and its page; OnMount reads WaitingList on the
                // first mount, so the panel exists from then on.
                if (m_dpWaitingList == null)
                    m_dpWaitingList = AddSidePanel("dpWaitingList", "Waiting List", new ObvaNex.ucWaitingList());
                return m_dpWaitingList;
            }
        }

        /// <summary>A panel docked at the diary's right, holding Page, as wide as Page is laid out.</summary>
        private DockPanel AddSidePanel(string Name, string Text, Control Page)
        {
            if (m_dockManager == null)
                m_dockManager = new DockManager(components) { Form = this };
            DockPanel panel = m_dockManager.AddPanel(DockingStyle.Right);
            panel.Name = Name;
            panel.Text = Text;
            // The width is read before the page is docked to Fill, so the panel takes the page's
            // laid-out width and not a size the container imposes.
            panel.Width = Page.Width;
            Page.Dock = DockStyle.Fill;
            // Added as the only child, so WaitingList and Recalls can cast Controls[0].
            panel.ControlContainer.Controls.Add(Page);
            return panel;
        }

        public ObvaNex.ucWaitingList WaitingList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                // Casts the container's first child, which AddSidePanel put there; reading this
                // creates the panel if it does not exist yet.
                return (ObvaNex.ucWaitingList)dpWaitingList.ControlContainer.Controls[0];
            }
        }

        public DockPanel dpRecalls
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get
            {
                if (m_dpRecalls == null)
                    m_dpRecalls = AddSidePanel("dpRecalls", "Recalls", new ucRecalls());
                return m_dpRecalls;
            }
        }

        public ucRecalls Recalls
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get
            {
                // Like WaitingList, this creates the recalls panel on first read and returns its
                // only page.
                return (ucRecalls)dpRecalls.ControlContainer.Controls[0];
            }
        }
       
        /// <summary>
        /// A value set here is used by Fill_tblApps only while it still contains the visible
        /// interval. For example, setting a month while a day inside it is shown makes the next
        /// fill read the whole month.
        /// </summary>
        public TimeInterval FetchInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                return m_fetchInterval;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
		    set 
            {
                m_fetchInterval = value;
            }
        }
        
        public eDateLoadMode DateLoadMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return eDateLoadMode.Day;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public eStaffLoadMode StaffLoadMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return eStaffLoadMode.All;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// cbViewType's index is cast straight to eViewType, so the combo's item order must match
        /// the enum's numbering. An index of -1, when nothing is selected, becomes 0.
        /// </summary>
        public eViewType ViewType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (eViewType)Math.Max(0, cbViewType.SelectedIndex);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting a different index raises SelectedIndexChanged, so
                // rgViewType_SelectedIndexChanged switches the scheduler's view and reloads the
                // appointments.
                cbViewType.SelectedIndex = (int)value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ucDiaryFrame()
        {
            // Must come first, because every control and mapping field stays null until
            // InitializeComponent has run.
            InitializeComponent();

            // Copies the designer's field names, for example Start to "StartTime" and End to
            // "EndTime". These names, ResourceID, and the custom fields added next must match the
            // columns that Fill_tblApps gives m_tblApps.
            schedulerStorage1.Appointments.Mappings.Assign(mAppointments);
            schedulerStorage1.Appointments.Mappings.ResourceId = "ResourceID";
            foreach (string field in new[] { "BookingID", "RoomID", "AppTypeID", "AppStatusID", "PatientID" })
                schedulerStorage1.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping(field, field));
            // Maps the resource fields to Id, Caption, Colour and ParentID, which are the columns
            // Refresh_tblStaff creates.
            schedulerStorage1.Resources.Mappings.Assign(mResources);
            // These handlers check and save the user's edits; they are attached before any data
            // source is set.
            schedulerStorage1.AppointmentsChanged += schedulerStorage1_AppointmentsChanged;
            schedulerStorage1.AppointmentDeleting += schedulerStorage1_AppointmentDeleting;
            schedulerStorage1.AppointmentInserting += schedulerStorage1_AppointmentInserting;
            schedulerStorage1.AppointmentsInserted += schedulerStorage1_AppointmentsInserted;
            schedulerStorage1.FilterAppointment += schedulerStorage1_FilterAppointment;
            schedulerStorage1.FetchAppointments += schedulerStorage1_FetchAppointments;
            // Binds the month calendar to the scheduler so that both show the same dates.
            dateNavigator1.SchedulerControl = schedulerControl1;
            clbResources.ContextMenuStrip = cmsResourceSel;
            // Registers this frame for database change notices, which arrive at
            // OnChangeNotification.
            COLib.LogOn.DB.addChangeObserver(this);

            // The scheduler fills what the left pane and the bottom bar leave; in the pane the
            // staff list sits between the Staff button with its Select link and the date navigator.
            schedulerControl1.BringToFront();
            // Read before Padding is replaced; read afterwards it would be 0. With the designer's
            // Padding of 7 on every side, bar is 43 px.
            int bar = 50 - Padding.Bottom;
            Padding = new Padding(7, 7, 7, 50);
            // The bar's controls are anchored to the bottom of what the padding leaves: they go back down, below it.
            foreach (Control c in Controls)
                if (c.Dock == DockStyle.None && (c.Anchor & AnchorStyles.Bottom) != 0)
                    c.Top += bar;
            // Docked to the bottom of the left pane and one month tall, so the staff list keeps
            // the rest of the pane.
            dateNavigator1.Dock = DockStyle.Bottom;
            dateNavigator1.Height = dateNavigator1.SingleMonthSize.Height;
            // Docking follows z-order from the back, so sending the navigator to the back lets it
            // claim the pane's bottom edge before the other docked controls.
            dateNavigator1.SendToBack();
            // The 36 px top padding leaves room for the Staff button at y 8 (23 px tall) and the
            // Select link at y 13 (18 px tall), both of which end above y 36.
            pnlLeftPane.Padding = new Padding(5, 36, 5, 5);
            lbSelectMenu.SetBounds(50, 13, 170, 18);
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMount()
        {
            // m_tblStaff is null only until the first mount, so staff, rooms, start date, view and
            // side lists are loaded once; later mounts only reload the appointments.
            if (m_tblStaff == null) {
                Refresh_tblStaff();
                Refresh_tblRoom();
                // Start is set before ViewType, so the reload that the view change triggers reads
                // around today.
                schedulerControl1.Start = DateTime.Today;
                ViewType = eViewType.Day;
                WaitingList.RefreshData();
                Recalls.RefreshData();
            }
            // Runs on every mount, so changes made while the frame was hidden show up when it is
            // shown again.
            Fill_tblApps();
            UpdateTimelineConfiguration();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnUnMount()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnClinicChanged()
        {
            // After a clinic switch, the staff columns, rooms and appointments are read again for
            // COLib.CO.ClinicID.
            Refresh_tblStaff();
            Refresh_tblRoom();
            Fill_tblApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnActivePatientChanged()
        {
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BuildMainFormCommonActions()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoFullRefresh()
        {
            DoFullRefresh(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoFullRefresh(bool ForceIfNotMounted)
        {
            // A null Parent means the frame is not mounted; the reload is skipped unless
            // ForceIfNotMounted asks for it.
            if (Parent == null && !ForceIfNotMounted)
                return;
            // Makes the next StaffHoursCalc read rebuild the working hours. Staff is reloaded
            // before appointments so that each appointment's ResourceID finds its column.
            ForceRefreshWorkingHours = true;
            Refresh_tblStaff();
            Refresh_tblRoom();
            Fill_tblApps();
            UpdateTimelineConfiguration();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableDiaryNavigation()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableDiaryNavigation()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fill_tblApps()
        {
            // The interval the active view shows now, for example one day from midnight to the
            // next midnight in the Day view.
            TimeInterval visible = schedulerControl1.ActiveView.GetVisibleInterval();
            // A wider fetch interval that still covers the view is kept; otherwise only the
            // visible interval is read.
            if (m_fetchInterval == null || !m_fetchInterval.Contains(visible))
                m_fetchInterval = visible;
            // start < end and finish > start picks every appointment that overlaps the interval.
            // With a view from midnight to midnight, an appointment from 23:30 the day before to
            // 00:30 is included, and one that ends exactly at midnight is not.
            DataTable rows = SQL.Table("SELECT * FROM appointment WHERE clinic_id = {0} AND start < {2} AND finish > {1} ORDER BY start",
                                       CommandFlags.Parameters, COLib.CO.ClinicID, m_fetchInterval.Start, m_fetchInterval.End);
            // A new table on every call, with columns named as the constructor's mappings expect;
            // a name changed here must also change there.
            m_tblApps = new DataTable("tblApps");
            foreach (string col in new[] { "StartTime", "EndTime" })
                m_tblApps.Columns.Add(col, typeof(DateTime));
            m_tblApps.Columns.Add("AllDay", typeof(bool));
            foreach (string col in new[] { "Subject", "Description", "Location" })
                m_tblApps.Columns.Add(col, typeof(string));
            foreach (string col in new[] { "Label", "Status", "EventType" })
                m_tblApps.Columns.Add(col, typeof(int));
            foreach (string col in new[] { "ResourceID", "BookingID", "RoomID", "AppTypeID", "AppStatusID", "PatientID" })
                m_tblApps.Columns.Add(col, typeof(long));
            foreach (DataRow row in rows.Rows)
                ProcessRow(row);
            // Assigning a new DataSource makes the storage reload its appointments from the new
            // table.
            schedulerStorage1.Appointments.DataSource = m_tblApps;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Appointment FindApp(long app_id)
        {
            // Linear search over the loaded appointments only. Convert.ToInt64 turns a missing
            // BookingID into 0, so an app_id of 0 matches such an appointment.
            foreach (Appointment app in schedulerStorage1.Appointments)
                if (Convert.ToInt64(app.CustomFields["BookingID"]) == app_id)
                    return app;
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectAppointment(long app_id)
        {
            SelectAppointment(app_id, null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectAppointment(long app_id, DateTime? start)
        {
            // A start outside the view moves the view there and reloads first, because FindApp
            // only searches what is loaded. Without a start, an appointment that is not loaded is
            // not found and nothing is selected.
            if (start != null && !schedulerControl1.ActiveView.GetVisibleInterval().Contains(start.Value)) {
                schedulerControl1.Start = start.Value;
                Fill_tblApps();
            }
            // When no appointment matches, the current selection is left as it was.
            Appointment app = FindApp(app_id);
            if (app != null)
                schedulerControl1.ActiveView.SelectAppointment(app);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FlashAppointment(Appointment App)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_flashAppTimer_Tick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateAppStatusQuietly(long app_id, long appstatus_id)
        {   
        }

        private List<string> SelectedResourcesAsStrings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Resource GetResourceFromID(long id)
        {
            Resource res = schedulerStorage1.Resources.GetResourceById(id);
            // The storage answers an unknown id with ResourceEmpty.Resource rather than null; it
            // is turned into null here so callers only need to test for null.
            return res == ResourceEmpty.Resource ? null : res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AppTypeToLabelID(long apptype_id)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long? LabelIDToAppType(int LabelID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AppStatusToStatusID(long appstatus_id)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long? StatusIDToAppStatus(int StatusID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveUserResourceSel()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveUserResourceSel(eViewType View)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreUserResourceSel()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreUserResourceSel(eViewType View)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadResourcePresets()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveResourcePresets()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdatePreset(string PresetName, string PresetValues)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreResourceSelection(string sel_ids)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreResourceSelection(List<string> sel_ids)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MakeResourceVisible(long resource_id)
        {
            Resource res = GetResourceFromID(resource_id);
            // The list is synced only when the resource actually turns visible; an unknown id or
            // an already shown column changes nothing.
            if (res != null && !res.Visible) {
                res.Visible = true;
                SyncResourceChecks();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsResourceVisible(long resource_id)
        {
            Resource res = GetResourceFromID(resource_id);
            return res != null && res.Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSavePreset_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miDeletePreset_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTimelineConfiguration()
        {
            // The strip of days above the diary: each day's booked time and working hours by staff
            // member; a day clicked there takes the diary to it.
            if (m_schedulerRangeControlClient == null)
            {
                // Created on the first call only, docked at the top of this control and 60 px
                // tall.
                m_rangeControl = new MyRangeControl { Name = "rangeControl1", Dock = DockStyle.Top, Height = 60 };
                Controls.Add(m_rangeControl);
                m_schedulerRangeControlClient = new MySchedulerRangeControlClient(m_rangeControl, schedulerControl1, dateNavigator1);
                // The client asks for working hours and for each day's appointments through these
                // two callbacks.
                m_schedulerRangeControlClient.OnRequestWorkingHours = m_schedulerRangeControlClient_OnRequestWorkingHours;
                m_schedulerRangeControlClient.OnRequestAppsForDate = m_schedulerRangeControlClient_OnRequestAppsForDate;
            }
            // Runs on every call, so the strip shows the latest appointments and hours.
            m_schedulerRangeControlClient.RefreshData();
        }

        /// <summary>The clinic's appointments of the day, for the range control's bars.</summary>
        private List<cAppInfo> m_schedulerRangeControlClient_OnRequestAppsForDate(object sender, DateTime Date)
        {
            var apps = new List<cAppInfo>();
            // Takes appointments that start from Date's midnight up to the next midnight. Unlike
            // Fill_tblApps, an appointment that begins the day before and runs over midnight is
            // not included.
            foreach (DataRow row in SQL.Table("SELECT start, finish, allday, staff_id FROM appointment WHERE clinic_id = {0} AND start >= {1} AND start < {2}",
                                              CommandFlags.Parameters, COLib.CO.ClinicID, Date.Date, Date.Date.AddDays(1)).Rows)
                apps.Add(new cAppInfo(Convert.ToDateTime(row["start"]), Convert.ToDateTime(row["finish"]), Convert.ToBoolean(row["allday"]),
                                      row["staff_id"] is DBNull ? null : (object)Convert.ToInt64(row["staff_id"])));
            // A day with no appointments gives an empty list. A null staff_id is passed on as
            // null.
            return apps;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateBlockCopyResultsDockPanel()
        {
            // Only one results panel exists at a time; if it is already open it is kept and its
            // contents are replaced by the caller.
            if (m_dpBlockCopyResults != null)
                return;
            if (m_dockManager == null)
                m_dockManager = new DockManager(components) { Form = this };
            m_dpBlockCopyResults = m_dockManager.AddPanel(DockingStyle.Bottom);
            m_dpBlockCopyResults.Name = "dpBlockCopyResults";
            m_dpBlockCopyResults.Text = "Copied Appointments";
            m_dpBlockCopyResults.Height = 200;
            m_dpBlockCopyResults.ControlContainer.Controls.Add(new ucBlockApptCopyResults { Dock = DockStyle.Fill });
            // Closing the panel disposes it through this handler, and the appointments are
            // reloaded.
            m_dpBlockCopyResults.ClosedPanel += m_dpBlockCopyResults_ClosedPanel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_dpBlockCopyResults_ClosedPanel(object sender, DockPanelEventArgs e)
        {
            // The panel is made again for the next copy; an undo has removed appointments.
            m_dockManager.Panels.Remove(m_dpBlockCopyResults);
            // Disposed and set to null so that the next block copy builds a new panel; after this,
            // BlockCopyResults returns null.
            m_dpBlockCopyResults.Dispose();
            m_dpBlockCopyResults = null;
            // Reloads the appointments, because some of them may have been removed while the panel
            // was open.
            Fill_tblApps();
        }

        /// <summary>The block copy's results panel, when it is open.</summary>
        public ucBlockApptCopyResults BlockCopyResults
        {
            // Null when no results panel is open.
            get { return m_dpBlockCopyResults?.ControlContainer.Controls[0] as ucBlockApptCopyResults; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanEditApptFromDiary(long app_id)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDiaryInterval()
        {
            TimeInterval visible = schedulerControl1.ActiveView.GetVisibleInterval();
            // The visible End is exclusive, at the midnight after the last day, so one day is
            // taken off to show the last day inside the range. A single day shows its weekday and
            // full month name.
            lbGotoDate.Text = visible.Duration.TotalDays > 1
                ? visible.Start.ToString("d MMM yyyy") + " - " + visible.End.AddDays(-1).ToString("d MMM yyyy")
                : visible.Start.ToString("dddd d MMMM yyyy");
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenRecord(object Sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewRecord(object Sender, EventArgs e)
        {   
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteRecord(object Sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPrintDiary_Click(object Sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetHeader(string Value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckOccurenceMsg(Appointment Appt)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAppBlocked(long clinic_id, long staff_id)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAppBlocked(Appointment app)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAppBlocked(DataRow row)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessRow(DataRow row)
        {
            // Copies the database columns into the names the storage mappings read. A DBNull in
            // the source stays DBNull in the table.
            DataRow app = m_tblApps.NewRow();
            app["StartTime"] = row["start"];
            app["EndTime"] = row["finish"];
            app["AllDay"] = row["allday"];
            app["ResourceID"] = row["staff_id"];
            app["BookingID"] = row["id"];
            app["RoomID"] = row["room_id"];
            app["AppTypeID"] = row["apptype_id"];
            app["AppStatusID"] = row["appstatus_id"];
            app["PatientID"] = row["per_id"];
            app["Description"] = row["notes"];
            // Runs one extra query for each row that has a room, to show the room's name as the
            // location.
            app["Location"] = row["room_id"] is DBNull ? "" : SQL.Str("SELECT name FROM room WHERE id = {0}", CommandFlags.Parameters, row["room_id"]);
            // A null per_id is passed as a null long; when the returned name is empty, the subject
            // falls back to the row's own description.
            string patient = cDiaryFuncs.GetPatientName(row["per_id"] is DBNull ? (long?)null : Convert.ToInt64(row["per_id"]));
            app["Subject"] = patient != "" ? patient : Convert.ToString(row["description"]);
            m_tblApps.Rows.Add(app);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Delayed_Fill_tblApps()
        {
            // BeginInvoke runs the reload after the current storage event has returned, so the
            // data source is not replaced while the storage is still raising that event. Without a
            // window handle BeginInvoke cannot be used, so the reload runs at once.
            if (IsHandleCreated)
                BeginInvoke(new Action(Fill_tblApps));
            else
                Fill_tblApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timerRefresh_Tick(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ColorToInt(Color c)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Refresh_tblStaff()
        {
            // Column names match the mResources mappings. Every staff member gets the same colour
            // and a null ParentID.
            m_tblStaff = new DataTable("tblStaff");
            m_tblStaff.Columns.Add("Id", typeof(long));
            m_tblStaff.Columns.Add("Caption", typeof(string));
            m_tblStaff.Columns.Add("Colour", typeof(int));
            m_tblStaff.Columns.Add("ParentID", typeof(long));
            foreach (DataRow row in SQL.Table("SELECT id, name FROM staff WHERE clinic_id = {0} ORDER BY name", CommandFlags.Parameters, COLib.CO.ClinicID).Rows)
                m_tblStaff.Rows.Add(row["id"], row["name"], Color.LightSteelBlue.ToArgb(), DBNull.Value);
            // Replacing the data source rebuilds the resources, so the checked list is rebuilt
            // from them straight after.
            schedulerStorage1.Resources.DataSource = m_tblStaff;
            clbResources.Items.Clear();
            // Every staff member starts ticked. Each item's value is the resource's Id, which
            // SyncResourceChecks and the ItemCheck handler convert back to look up the resource.
            foreach (Resource res in schedulerStorage1.Resources)
                clbResources.Items.Add(new CheckedListBoxItem(res.Id, res.Caption, CheckState.Checked), true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Refresh_tblRoom()
        {
            m_tblRoom = SQL.Table("SELECT id, name FROM room WHERE clinic_id = {0} ORDER BY name", CommandFlags.Parameters, COLib.CO.ClinicID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Refresh_dicAppTypeMap()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Refresh_dicAppStatusMap()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private long? GetCustomField(Appointment App, string FieldName)
        {
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCurrentInterval()
        {
            return 0;
        }

        public cStaffHoursCalc StaffHoursCalc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                // Rebuilt on first use or after ForceRefreshWorkingHours is set;
                // RefreshWorkingHours clears the flag, so a request causes exactly one rebuild.
                if (m_staffHoursCalc == null || ForceRefreshWorkingHours)
                    RefreshWorkingHours();
                return m_staffHoursCalc;
            }
        }

        public cClinicHoursCalc ClinicHoursCalc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                return null;
            }
        }

        public bool ForceRefreshWorkingHours
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
            {
                return m_forceRefreshWorkingHours;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
		    set 
            {
                m_forceRefreshWorkingHours = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshWorkingHours()
        {
            // The shifts are taken for COLib.CO.ClinicID at the moment of this call.
            m_staffHoursCalc = new cStaffHoursCalc(COLib.CO.ClinicID);
            m_forceRefreshWorkingHours = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private cWorkingDay m_schedulerRangeControlClient_OnRequestWorkingHours(object sender, DateTime Date, object ResourceId)
        {
            var day = new cWorkingDay();
            // A null resource id, such as an appointment with no staff member, gives a day with no
            // intervals.
            if (ResourceId != null)
                day.Intervals.AddRange(StaffHoursCalc.GetShifts(Convert.ToInt64(ResourceId), Date));
            return day;
        }

        public static string[] ScriptEvents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void miHideTimeline_Click(object sender, EventArgs e)
        {
            ViewType = eViewType.Day;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rgViewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The array follows the combo's order: Day, Work Week, Week, Timeline.
            SchedulerViewType[] views = { SchedulerViewType.Day, SchedulerViewType.WorkWeek, SchedulerViewType.Week, SchedulerViewType.Timeline };
            // Timeline is looked up by name and mapped to index 3, whatever its numeric value;
            // every other view is used as an index by its number.
            schedulerControl1.ActiveViewType = views[ViewType == eViewType.Timeline ? 3 : (int)ViewType];
            // Each view shows a different span, so the appointments are read again for the new
            // visible interval.
            Fill_tblApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btDiaryOptions_Click(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerStorage1_AppointmentsChanged(object sender, PersistentObjectsEventArgs e)
        {
            // A moved or resized appointment is checked and saved; one the checks refuse goes back.
            foreach (Appointment app in e.Objects) {
                // Re-reads the stored record, so that fields the diary does not show keep their
                // saved values; an appointment with no record is skipped.
                DataRow row = cApp.LastRecordSelectByID(Convert.ToInt64(app.CustomFields["BookingID"]));
                if (row == null)
                    continue;
                cApp App = new cApp(row);
                App.start = app.Start;
                App.finish = app.End;
                App.allday = app.AllDay;
                // Moving an appointment between columns changes its staff member; an appointment
                // with no column keeps no staff id.
                App.appstaffid = app.ResourceId == null ? (long?)null : Convert.ToInt64(app.ResourceId);
                // The working-hours prompt is only shown once the conflict prompt has passed;
                // refusing either prompt leaves the record unsaved.
                if (cDiaryFuncs.PromptCheckAppConflicts(App) && cDiaryFuncs.PromptCheckStaffWorkingHours(App))
                    App.Save();
                else
                    RejectDrag();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RejectDrag()
        {
            // The reload replaces the moved appointment with its stored times, which puts it back
            // where it was.
            Delayed_Fill_tblApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timerRejectChanges_Tick(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerStorage1_AppointmentDeleting(object sender, PersistentObjectCancelEventArgs e)
        {
            Appointment app = (Appointment)e.Object;
            // The delete goes ahead only when the prompt returns true. A PatientID that is not a
            // boxed long is passed as null.
            e.Cancel = !cDiaryFuncs.PromptDeleteOrCancelApp(Convert.ToInt64(app.CustomFields["BookingID"]), app.CustomFields["PatientID"] as long?);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
 		private List<cChangeInfo> GetChangeInfosFrom_tblApps()
        {
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerStorage1_AppointmentInserting(object sender, PersistentObjectCancelEventArgs e)
        {
            // An appointment dropped on the diary (a waiting-list entry) is booked where it fell,
            // after the same checks as a new one; refused, it is not added.
            Appointment app = (Appointment)e.Object;
            cApp App = new cApp();
            App.clinic_id = COLib.CO.ClinicID;
            App.per_id = app.CustomFields["PatientID"] as long?;
            App.appstaffid = app.ResourceId == null ? (long?)null : Convert.ToInt64(app.ResourceId);
            // The room comes from the dropped appointment if it has one, otherwise from the staff
            // member's room for that interval, otherwise it stays null.
            App.approomid = app.CustomFields["RoomID"] as long? ?? (App.appstaffid.HasValue ? cDiaryFuncs.GetStaffRoom(App.appstaffid.Value, app.CreateInterval()) : null);
            App.start = app.Start;
            App.finish = app.End;
            App.description = app.Description;
            // The record is fixed up before the checks, so the prompts judge the values that will
            // actually be saved.
            cDiaryFuncs.FixAppBeforeSaving(App);
            e.Cancel = !cDiaryFuncs.PromptCheckAppConflicts(App) || !cDiaryFuncs.PromptCheckStaffWorkingHours(App);
            if (e.Cancel)
                return;
            App.Save();
            // The new record's id is stored on the appointment, so that later edits and FindApp
            // can find it.
            app.CustomFields["BookingID"] = App.ID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WaitingListCallback_Tick(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecallsCallback_Tick(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerStorage1_AppointmentsInserted(object sender, PersistentObjectsEventArgs e)
        {
            // Delayed because it is called from inside the storage's insert event; the reload
            // brings in the saved row's room, subject and status.
            Delayed_Fill_tblApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAppCancelled(Appointment app)
        {
            return IsAppStatusCancelled(app.CustomFields["AppStatusID"] as long?);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAppStatusCancelled(long? appstatus_id)
        {
            return cDiaryFuncs.AppStatusIsCancelled(appstatus_id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void schedulerStorage1_FilterAppointment(object sender, PersistentObjectCancelEventArgs e)
        {
            // Called by the storage for each appointment. The checkbox handler calls Refresh,
            // which makes the storage apply this filter again.
            if (edHideCancelled.Checked && IsAppCancelled((Appointment)e.Object))
                e.Cancel = true;
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_CustomDrawDayHeader(object sender, CustomDrawObjectEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_InitAppointmentImages(object sender, AppointmentImagesEventArgs e)
        {
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miZoomIn_Click(object sender, EventArgs e)
        {
            SchedulerViewBase view = schedulerControl1.ActiveView;
            // Halves the time scale while it is above 5 minutes: 15 goes to 7.5 and then 3.75,
            // where halving stops.
            if (view.TimeScale.TotalMinutes > 5)
                view.TimeScale = TimeSpan.FromMinutes(view.TimeScale.TotalMinutes / 2);
            // Lays the view out again so the new time scale shows at once.
            view.LayoutChanged();
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miZoomOut_Click(object sender, EventArgs e)
        {
            SchedulerViewBase view = schedulerControl1.ActiveView;
            // Doubles the time scale while it is below 60 minutes: 15 goes to 30 and then 60,
            // where doubling stops.
            if (view.TimeScale.TotalMinutes < 60)
                view.TimeScale = TimeSpan.FromMinutes(view.TimeScale.TotalMinutes * 2);
            view.LayoutChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btRefresh_Click(object sender, System.EventArgs e)
        {
            DoFullRefresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_ActiveViewChanging(object sender, ActiveViewChangingEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_AllowAppointmentResize(object sender, AppointmentOperationEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_AllowAppointmentDrag(object sender, AppointmentOperationEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_AllowAppointmentDragBetweenResources(object sender, AppointmentOperationEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_CustomDrawAppointmentBackground(object sender, CustomDrawObjectEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillGradient(GraphicsCache cache, Rectangle r, Color c1, Color c2, int angle)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void schedulerControl1_AppointmentViewInfoCustomizing(object sender, AppointmentViewInfoCustomizingEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCalendarRange(out DateTime start, out DateTime end)
        {
            // End is exclusive, at the midnight after the last shown day.
            TimeInterval visible = schedulerControl1.ActiveView.GetVisibleInterval();
            start = visible.Start;
            end = visible.End;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_VisibleIntervalChanged(object sender, EventArgs e)
        {
            // Keeps the Go to link's text in step with whatever moved the view: the navigator, the
            // date link, the range strip or the today link.
            UpdateDiaryInterval();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerStorage1_FetchAppointments(object sender, FetchAppointmentsEventArgs e)
        {
            // m_tblApps is null until the first fill, so requests made while the control is still
            // being built do not reach the database. After that, only a request outside the loaded
            // span causes a reload.
            if (m_tblApps != null && (m_fetchInterval == null || !m_fetchInterval.Contains(e.Interval)))
                Fill_tblApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NewAppointment(DateTime start, DateTime finish, bool allday, long? staff_id, long? room_id)
        {
            frmMain main = cGlobals.MainForm;
            cApp App = new cApp();
            App.clinic_id = COLib.CO.ClinicID;
            // The active patient is used only if the main form has one and the user agrees to book
            // with it; otherwise the appointment has no patient.
            if (main != null && main.ActivePatientEnabled && main.ActivePatientID.HasValue && main.AskUseActivePatient("Book an appointment"))
                App.per_id = main.ActivePatientID;
            App.appstaffid = staff_id;
            // An explicit room wins; otherwise the staff member's room for the interval is used,
            // or no room when there is no staff member.
            App.approomid = room_id ?? (staff_id.HasValue ? cDiaryFuncs.GetStaffRoom(staff_id.Value, new TimeInterval(start, finish)) : null);
            App.start = start;
            App.finish = finish;
            App.allday = allday;
            cDiaryFuncs.FixAppBeforeSaving(App);
            // A refused conflict or working-hours prompt ends the booking with nothing saved.
            if (!cDiaryFuncs.PromptCheckAppConflicts(App) || !cDiaryFuncs.PromptCheckStaffWorkingHours(App))
                return;
            App.Save();
            // Reloads before selecting, because FindApp only finds what is loaded.
            // AppointmentBooked runs only after the save has succeeded.
            Fill_tblApps();
            SelectAppointment(App.ID);
            cPCRuleBase.AppointmentBooked(App.ID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            // A new appointment over the selected cells is booked for the column's staff member.
            if (e.Appointment.CustomFields["BookingID"] == null)
                NewAppointment(e.Appointment.Start, e.Appointment.End, e.Appointment.AllDay,
                               e.Appointment.ResourceId == null ? (long?)null : Convert.ToInt64(e.Appointment.ResourceId), null);
            // Handled is set for every appointment, existing ones included, so the scheduler's own
            // edit form never opens.
            e.Handled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnChangeNotification(cChangeInfo[] Infos)
		{
            // Working hours, staff or appointments saved elsewhere (the staff editor) show in the open diary.
            bool staff = Infos.Any(i => i.RecordType == eRecordType.Staff || i.RecordType == eRecordType.Hours || i.TableName == "staff_hours");
            if (!staff && !Infos.Any(i => i.RecordType == eRecordType.Appointment || i.TableName == "appointment"))
                return;
            // Only added or removed staff rebuild the list and columns; a plain change to a staff
            // record reaches the diary through the working hours.
            if (Infos.Any(i => i.RecordType == eRecordType.Staff && i.Change != cChangeInfo.ChangeType.ctChanged))
                Refresh_tblStaff();
            // OR keeps any rebuild that is already pending; it is cleared only by the next
            // StaffHoursCalc read.
            ForceRefreshWorkingHours |= staff;
            Fill_tblApps();
            UpdateTimelineConfiguration();
            schedulerControl1.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_PopupMenuShowing(object sender, DevExpress.XtraScheduler.PopupMenuShowingEventArgs e)
        {
            // The appointment menu gets three extra items; every other scheduler menu gets New
            // Appointment, whose call leads through EditAppointmentFormShowing into
            // NewAppointment.
            if (e.MenuId == SchedulerMenuItemId.AppointmentMenu) {
                e.Menu.Items.Add("Cancel Appointment", null, OnAppCancelClick);
                e.Menu.Items.Add("Patient Recall", null, OnPatientRecallClick);
                e.Menu.Items.Add("Copy in Advance...", null, OnAppBlockCopyClick);
            } else
                e.Menu.Items.Add("New Appointment", null, (s, a) => schedulerControl1.CreateNewAppointment());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBuildInvoiceMenuForSelectedApp(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBuildPaymentMenuForSelectedApp(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAcknowledgeOnlineBookingClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGotoTimeClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppInvoiceClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppPaymentClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendAppReminderClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbGridView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppCopyClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppCutClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppPasteClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppBlockCopyClick(object sender, EventArgs e)
        {
            // The selected appointment copied to the days and staff picked in the block copy.
            if (schedulerControl1.SelectedAppointments.Count == 0)
                return;
            // Only the first selected appointment is copied, and it is read fresh from its stored
            // record.
            cApp app = new cApp(cApp.LastRecordSelectByID(Convert.ToInt64(schedulerControl1.SelectedAppointments[0].CustomFields["BookingID"])));
            using (frmBlockCopyAppt frm = new frmBlockCopyAppt())
            {
                frm.SetSourceApp(app);
                // The form sets its result back to None once it has closed after OK (its close
                // handler), so the copies made are what says that it was OK.
                frm.ShowDialog(this);
                // A null list means the dialog was closed without making copies; anything else
                // reloads the diary so the copies appear.
                if (frm.CopiedAppIDs != null)
                {
                    Fill_tblApps();
                    if (frm.ShowResults)
                    {
                        // Creates the results panel or keeps the one already open, then gives it
                        // the source appointment before the ids of the copies.
                        CreateBlockCopyResultsDockPanel();
                        BlockCopyResults.SetSrcApp(app);
                        BlockCopyResults.AppIDs = frm.CopiedAppIDs;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppStatusClick(Object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppTypeClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAppCancelClick(object sender, EventArgs e)
        {
            // ToArray takes a copy of the selection first, because each accepted cancel reloads
            // the table and replaces the appointments the loop would otherwise be walking.
            foreach (Appointment app in schedulerControl1.SelectedAppointments.ToArray())
                if (cDiaryFuncs.PromptDeleteOrCancelApp(app))
                    Fill_tblApps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPatientRecordClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSetActivePatientClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSessionNotesClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOpenClinicalNotesClick(object sender, EventArgs e)
        {
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnViewClinicalSummaryClick(object sender, EventArgs e)
        {
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPatientRecallClick(object sender, EventArgs e)
        {
            // A new recall for the patient of the selected appointment.
            if (schedulerControl1.SelectedAppointments.Count == 0)
                return;
            Appointment app = schedulerControl1.SelectedAppointments[0];
            // A selected appointment without a patient passes null to the editor. The recalls list
            // is refreshed only when the dialog returns OK.
            using (frmRecallEditor frm = new frmRecallEditor(app.CustomFields["PatientID"] as long?))
                if (frm.ShowDialog(this) == DialogResult.OK)
                    Recalls.RefreshData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddChargeClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnQuickTransactionClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFlagPatientClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendPatientSMSClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendPatientEmailClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInvoiceClick(object sender, EventArgs e)
        {
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPaymentClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Each Remove raises AppointmentDeleting, so each appointment gets its own prompt and
            // any refused one stays. ToArray guards the loop against the selection changing during
            // it.
            if (e.KeyCode == Keys.Delete)
                foreach (Appointment app in schedulerControl1.SelectedAppointments.ToArray())
                    schedulerStorage1.Appointments.Remove(app);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_CustomDrawTimeCell(object sender, CustomDrawObjectEventArgs e)
        {
            // A staff member's column shows the working hours as work time, the rest as off time.
            TimeCell cell = e.ObjectInfo as TimeCell;
            // Cells with no resource, such as those in views that are not grouped by staff, keep
            // their normal look.
            if (cell == null || cell.Resource == null || cell.Resource.Id == null)
                return;
            // Runs for every time cell on every paint; the working hours are built only once,
            // until a refresh is forced.
            bool working = StaffHoursCalc.IsWorking(Convert.ToInt64(cell.Resource.Id), cell.Interval);
            cell.Appearance.BackColor = working ? Color.FromArgb(255, 250, 220) : Color.FromArgb(235, 235, 235);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRoomNameInCell(string RoomName, TimeCell cell)
        {   
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbSelectMenu_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the selection menu just below the link's bottom edge.
            cmsResourceSel.Show(lbSelectMenu, new Point(0, lbSelectMenu.Height));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmsResourceSel_Opening(object sender, CancelEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPreset_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clbResources1_DoubleClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectThisOnly_Click(object sender, EventArgs e)
        {
            // Acts only when a list item is selected; the right-click MouseDown handler sets that
            // selection before the menu opens.
            if (clbResources.SelectedIndex < 0)
                return;
            object id = clbResources.GetItemValue(clbResources.SelectedIndex);
            // Object equality between the resource's Id and the item's value; both come from the
            // same resource Id in Refresh_tblStaff, so they hold the same boxed type.
            SetAllResources(r => Equals(r.Id, id));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectAll_Click(object sender, EventArgs e)
        {
            SetAllResources(r => true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectNone_Click(object sender, EventArgs e)
        {
            SetAllResources(r => false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectInvert_Click(object sender, EventArgs e)
        {
            SetAllResources(r => !r.Visible);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectTeam_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miEditTeams_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clbResources1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Shared by both checked lists, so the list is taken from the sender. e.State is the
            // item's new state.
            CheckedListBoxControl list = (CheckedListBoxControl)sender;
            Resource res = GetResourceFromID(Convert.ToInt64(list.GetItemValue(e.Index)));
            if (res != null) {
                res.Visible = e.State == CheckState.Checked;
                schedulerControl1.Refresh();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectWorkingStaffSelectedDate_Click(object sender, EventArgs e)
        {
            // Uses the date of the first selected cell, so a selection in the afternoon still
            // picks staff by the whole day.
            DateTime day = schedulerControl1.SelectedInterval.Start.Date;
            SetAllResources(r => StaffHoursCalc.IsWorkingOn(Convert.ToInt64(r.Id), day));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectWorkingStaffNow_Click(object sender, EventArgs e)
        {
            // A one-minute interval from now; staff are shown if StaffHoursCalc reports them
            // working in it.
            TimeInterval now = new TimeInterval(DateTime.Now, TimeSpan.FromMinutes(1));
            SetAllResources(r => StaffHoursCalc.IsWorking(Convert.ToInt64(r.Id), now));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miSelectWorkingStaffToday_Click(object sender, EventArgs e)
        {
            // Tests each staff member against today's date, whatever date the diary is showing.
            SetAllResources(r => StaffHoursCalc.IsWorkingOn(Convert.ToInt64(r.Id), DateTime.Today));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miAutoSelectWorkingStaff_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miEditStaff_Click(object sender, EventArgs e)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miEditRoomList_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clbResources1_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the item under the mouse, for Show Only This.
            CheckedListBoxControl list = (CheckedListBoxControl)sender;
            // IndexFromPoint gives -1 when no item is under the mouse; the selection is then left
            // as it was.
            int index = list.IndexFromPoint(e.Location);
            if (index >= 0)
                list.SelectedIndex = index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void edHideCancelled_CheckedChanged(object sender, EventArgs e)
        {
            // Refresh makes the storage run FilterAppointment again with the new checkbox state.
            schedulerControl1.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void imgToday_Click(object sender, System.EventArgs e)
        {
            // GoToToday moves the view, which raises VisibleIntervalChanged and FetchAppointments,
            // so the label and data follow.
            schedulerControl1.GoToToday();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbGotoToday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            schedulerControl1.GoToToday();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbGotoDate_Click(object sender, EventArgs e)
        {
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbGotoDate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The chosen date becomes the scheduler's start; moving the view then updates the
            // label and, if needed, reloads appointments.
            schedulerControl1.Start = frmQuickDate.Execute("Go to date", schedulerControl1.Start);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miGotoDate_Click(object sender, EventArgs e)
        {
            // Same as the Go to link: the picked date becomes the view's start.
            schedulerControl1.Start = frmQuickDate.Execute("Go to date", schedulerControl1.Start);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btSearch_Click(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schedulerControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Each selection change restarts the debounce, rather than loading the patient at
            // once.
            TriggerUpdateQuickInfoTimer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TriggerUpdateQuickInfoTimer()
        {
            TriggerUpdateQuickInfoTimer(false);
        }

        /// <summary>
        /// The patient panel follows the selection once it has rested a moment, so that moving
        /// through the appointments reads each patient only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TriggerUpdateQuickInfoTimer(bool ForceUpdate)
        {
            // The timer is created on first use and placed in components, so it is disposed along
            // with this control.
            if (m_timerUpdateQuickInfo == null)
            {
                m_timerUpdateQuickInfo = new Timer(components) { Interval = 250 };
                m_timerUpdateQuickInfo.Tick += m_timerUpdateQuickInfo_Tick;
            }
            // A force request survives any number of later unforced triggers until the next tick
            // uses it.
            m_forceUpdateQuickInfo |= ForceUpdate;
            // Stop then Start restarts the 250 ms count, so moving on within 250 ms delays the
            // update again; only a selection that stays still that long is shown.
            m_timerUpdateQuickInfo.Stop();
            m_timerUpdateQuickInfo.Start();
        }

        /// <summary>Shows the patient of the selected appointment; with none selected the panel keeps the last.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_timerUpdateQuickInfo_Tick(object sender, EventArgs e)
        {
            // Stopped at once, so each run of selection changes leads to a single update.
            m_timerUpdateQuickInfo.Stop();
            if (schedulerControl1.SelectedAppointments.Count == 0)
                return;
            long? per_id = schedulerControl1.SelectedAppointments[0].CustomFields["PatientID"] as long?;
            // An appointment with no patient passes 0 to the panel.
            PatientInfo.RefreshData(per_id ?? 0, m_forceUpdateQuickInfo);
            // Cleared only after a refresh has used it; a tick with nothing selected leaves it
            // set.
            m_forceUpdateQuickInfo = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_dpPatientInfo_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btPatientInfo_Click(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_dpPatientInfo_ControlContainer_VisibleChanged(object sender, EventArgs e)
        {
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void edResourceSearch_KeyUp(object sender, KeyEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void edResourceSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPrivateMode_Click(object sender, EventArgs e)
        {
        }

        public bool OutlookSyncing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOutlookSync_Click(object sender, EventArgs e)
        {
            // Not modal: the window shows the staff member chosen in this diary while it syncs.
            new frmCalendarOutlookSync { DiaryFrame = this }.Show(FindForm());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGoogleSync_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed when it closes.
            using (var frm = new frmCalendarGoogleSync())
                frm.ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void miShowSearchBox_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dateNavigator1_EditDateModified(object sender, EventArgs e)
        {
            // The day picked in the month calendar becomes the scheduler's start, which in turn
            // updates the label and, when needed, the loaded appointments.
            schedulerControl1.Start = dateNavigator1.DateTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetNumMonthsDisplayed()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dateNavigator1_SizeChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CompareNames(string x, string y)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CompareValues(string x, string y)
        {
            return 0;
        }
    }
}
