/*
 * Synchronises ClinicOffice diary appointments with an Outlook calendar through a DevExpress
 * scheduler storage and its Outlook import and export synchronizers. The radio group chooses
 * synchronise, export or import. Its Tag, set by UpdateSyncType, chooses the configured date range
 * returned by RangeStart and RangeEnd. DoOutlookSync is the single entry point: ImportFromOutlook
 * and ExportToOutlook each call ReadApps first, which loads appointments into tblApps and caches
 * the column positions in the idx_ fields used by every later row access. Progress and errors
 * collect in an in-memory list that WriteLog appends to a file. A sync starts as soon as the form
 * is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

using PracticeManager;
using CO_DB;

using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Exchange;
using DevExpress.XtraScheduler.Outlook;
using DevEx = DevExpress.XtraScheduler.Outlook.Interop;

namespace ClinicOffice
{
    public partial class frmCalendarOutlookSync : DevExpress.XtraEditors.XtraForm
    {
        #region Designer Variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlWarning;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox imgInfo;
        private DevExpress.XtraEditors.ComboBoxEdit edOutlookPath;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox imgSync;
        private DevExpress.XtraEditors.CheckEdit cbCanDelete;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.RadioGroup rgType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit cbOnlyForStaff;
        private DevExpress.XtraEditors.SimpleButton btSync;
        private MyGridLookupEdit edDefaultStaff;
        private MyGridLookupEdit edOnlyStaff;
        private System.Windows.Forms.Label lbDefaultStaff;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ComboBoxEdit edDateRange;
        private System.Windows.Forms.Label lbDesc;
        private DevExpress.XtraEditors.CheckEdit cbFullReplace;
        private DevExpress.XtraEditors.ComboBoxEdit edSyncPriority;
        private System.Windows.Forms.Label lbSyncPriority;
        private System.Windows.Forms.Panel pnlPurchase;
        private System.Windows.Forms.PictureBox imgInfo2;
        private System.Windows.Forms.Label lbPurchase;
        private System.Windows.Forms.LinkLabel lbPurchaseOutlookSync;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.CheckEdit cbIncludeCancelled;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraScheduler.SchedulerControl schedulerControl1;
        private System.Windows.Forms.Panel pnlDebug;
        private DevExpress.XtraScheduler.DateNavigator dateNavigator1;
        public DevExpress.XtraScheduler.SchedulerStorage schedulerStorage1;
        private System.Windows.Forms.Panel panel6;
        private DevExpress.XtraEditors.SimpleButton btDebug;
        private System.Windows.Forms.LinkLabel lbDelOutlookIDs;
        private System.Windows.Forms.LinkLabel lbViewLog;
        private System.Windows.Forms.LinkLabel lbSaveAsXML;

        #endregion Designer Variables

        #region Local Variables

		/// <summary>
		/// The enum order differs from the radio order (Synchronise, Export, Import), so SyncType
		/// maps radio indexes to values explicitly.
		/// </summary>
		public enum eSyncType
        {
            Export,
            Import,
            Sync
        }

        enum eSyncPriority
        {
            ClinicOffice,
            Outlook
        }

        List<string> m_outlookPaths = null;
        int m_syncStage = 0;
        List<long> m_syncedAppIDs = null;

        /// <summary>
        /// Holds the appointments read by ReadApps. When DiaryFrame is set, the table is replaced
        /// by the frame's data rather than filled by adapApps.
        /// </summary>
        DataTable tblApps;
        /// <summary>
        /// Created in the constructor with an empty command. ReadApps supplies the SQL, and
        /// btDebug_Click writes changes back through it.
        /// </summary>
        DbDataAdapter adapApps;
        DataTable tblStaff;

        // fast lookup / update
        int idx_id = -1;
        /// <summary>
        /// Every idx_ field stays -1 until ReadApps resolves it, and stays -1 if the source table
        /// lacks that column. idx_appstatus_id and idx_statusid look up the same column name, so
        /// they always hold the same index.
        /// </summary>
        int idx_appstatus_id = -1;
        int idx_apptype_id = -1;
        int idx_room_id = -1;
        int idx_staff_id = -1;
        int idx_labelid = -1;
        int idx_statusid = -1;
        int idx_clinic_id = -1;
        int idx_autodescription = -1;
        int idx_description = -1;
        int idx_patientname = -1;
        int idx_per_id = -1;

        /// <summary>
        /// Tick count, in milliseconds, of the last double-click on imgSync.
        /// </summary>
        long m_lastDblClick = 0;
        /// <summary>
        /// True only while the import synchronizer runs, so the exception handler can tell import
        /// failures from export failures.
        /// </summary>
        bool m_isImporting = false;
        List<string> m_postExportSQL = null;
        /// <summary>
        /// Created on first use by Log and reset to null by WriteLog.
        /// </summary>
        List<string> m_thisLog = null;

        #endregion Local Variables

        #region Public Methods

        /// <summary>
        /// Index 1 gives Export and index 2 gives Import. Any other index, including 0 and -1
        /// (nothing selected), gives Sync.
        /// </summary>
        public eSyncType SyncType
        {
            get 
            {
                switch (rgType.SelectedIndex)
                {
                    case 1:
                        return eSyncType.Export;
                    case 2:
                        return eSyncType.Import;
                    default:
                        return eSyncType.Sync;
                }
            }
        }

        eSyncPriority SyncPriority
        {
            get 
            {
                return eSyncPriority.ClinicOffice;
            }
        }

        /// <summary>
        /// When set, ReadApps takes its rows from this frame, and choosing a staff member reloads
        /// the frame.
        /// </summary>
        public ucDiaryFrame DiaryFrame { get; set; }

        #endregion Public Methods

        public frmCalendarOutlookSync()
        {
            InitializeComponent();

            btClose.Visible 
                = cbIncludeCancelled.Visible 
                = pnlPurchase.Visible 
                = false;

            if (this.components == null)
                this.components = new Container();
            // The adapter starts with no SQL. ReadApps sets its command before filling, and
            // tblApps comes back through the out parameter.
            adapApps = (DbDataAdapter)cDB.FactoryCreateAdapter("", components, out tblApps);

            (new cStaffResource(cn)).PopulateTable(out tblStaff, false);
            // Sorting by name orders the staff drop-down alphabetically.
            tblStaff.DefaultView.Sort = cStaffResource._.Col.Name;
            edOnlyStaff.FillLookupRepositoryFromDataTable(tblStaff.DefaultView.Table, "id", cStaffResource._.Col.Name, true);

            cMemTable tbl;
            new cApptStatusType(cn).PopulateTable(out tbl);
            // Despite its name, edDefaultStaff is filled from the appointment status types, with
            // show_in_portal as an extra column. ProcessRow later writes its selection into the
            // appointment status column.
            edDefaultStaff.FillLookupRepositoryFromDataTable(tbl.tbl, "id", "description", true, "show_in_portal");
            // The configured default Outlook path is shown in the title bar.
            this.Text += " (" + UI._.Cfg.Calendar_Outlook_DefaultPath + ")";
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.edOutlookPath = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rgType = new DevExpress.XtraEditors.RadioGroup();
            this.imgSync = new System.Windows.Forms.PictureBox();
            this.lbDesc = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cbCanDelete = new DevExpress.XtraEditors.CheckEdit();
            this.cbFullReplace = new DevExpress.XtraEditors.CheckEdit();
            this.cbIncludeCancelled = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edDateRange = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cbOnlyForStaff = new DevExpress.XtraEditors.CheckEdit();
            this.edOnlyStaff = new MyGridLookupEdit();
            this.lbDefaultStaff = new System.Windows.Forms.Label();
            this.edDefaultStaff = new MyGridLookupEdit();
            this.lbSyncPriority = new System.Windows.Forms.Label();
            this.edSyncPriority = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlWarning = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlPurchase = new System.Windows.Forms.Panel();
            this.imgInfo2 = new System.Windows.Forms.PictureBox();
            this.lbPurchase = new System.Windows.Forms.Label();
            this.lbPurchaseOutlookSync = new System.Windows.Forms.LinkLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
            this.dateNavigator1 = new DevExpress.XtraScheduler.DateNavigator();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btSync = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDebug = new System.Windows.Forms.Panel();
            this.btDebug = new DevExpress.XtraEditors.SimpleButton();
            this.lbDelOutlookIDs = new System.Windows.Forms.LinkLabel();
            this.lbViewLog = new System.Windows.Forms.LinkLabel();
            this.lbSaveAsXML = new System.Windows.Forms.LinkLabel();
            this.pnlMain.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlWarning.SuspendLayout();
            this.pnlPurchase.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel6);
            this.pnlMain.Controls.Add(this.panel4);
            this.pnlMain.Controls.Add(this.pnlPurchase);
            this.pnlMain.Controls.Add(this.pnlWarning);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.edOutlookPath);
            this.panel6.Controls.Add(this.labelControl1);
            this.panel6.Controls.Add(this.rgType);
            this.panel6.Controls.Add(this.imgSync);
            this.panel6.Controls.Add(this.lbDesc);
            this.panel6.Controls.Add(this.panel1);
            this.panel6.Controls.Add(this.labelControl3);
            this.panel6.Controls.Add(this.cbCanDelete);
            this.panel6.Controls.Add(this.cbFullReplace);
            this.panel6.Controls.Add(this.cbIncludeCancelled);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Controls.Add(this.edDateRange);
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.cbOnlyForStaff);
            this.panel6.Controls.Add(this.edOnlyStaff);
            this.panel6.Controls.Add(this.lbDefaultStaff);
            this.panel6.Controls.Add(this.edDefaultStaff);
            this.panel6.Controls.Add(this.lbSyncPriority);
            this.panel6.Controls.Add(this.edSyncPriority);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Name = "panel6";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Outlook calendar:";
            // 
            // edOutlookPath
            // 
            this.edOutlookPath.Location = new System.Drawing.Point(140, 9);
            this.edOutlookPath.Name = "edOutlookPath";
            this.edOutlookPath.Size = new System.Drawing.Size(330, 20);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 44);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Type:";
            // 
            // rgType
            // 
            this.rgType.Location = new System.Drawing.Point(140, 38);
            this.rgType.Name = "rgType";
            this.rgType.Properties.Columns = 3;
            this.rgType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Synchronise"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Export"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Import")});
            this.rgType.Size = new System.Drawing.Size(330, 28);
            this.rgType.SelectedIndexChanged += new System.EventHandler(this.rgType_SelectedIndexChanged);
            // 
            // imgSync
            // 
            this.imgSync.Location = new System.Drawing.Point(480, 36);
            this.imgSync.Name = "imgSync";
            this.imgSync.Size = new System.Drawing.Size(32, 32);
            this.imgSync.DoubleClick += new System.EventHandler(this.imgSync_DoubleClick);
            // 
            // lbDesc
            // 
            this.lbDesc.Location = new System.Drawing.Point(12, 76);
            this.lbDesc.Name = "lbDesc";
            this.lbDesc.Size = new System.Drawing.Size(500, 40);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(12, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 2);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 133);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Options:";
            // 
            // cbCanDelete
            // 
            this.cbCanDelete.Location = new System.Drawing.Point(138, 130);
            this.cbCanDelete.Name = "cbCanDelete";
            this.cbCanDelete.Properties.Caption = "Allow deletions in ClinicOffice";
            this.cbCanDelete.Size = new System.Drawing.Size(330, 19);
            // 
            // cbFullReplace
            // 
            this.cbFullReplace.Location = new System.Drawing.Point(138, 130);
            this.cbFullReplace.Name = "cbFullReplace";
            this.cbFullReplace.Properties.Caption = "Replace all Outlook entries";
            this.cbFullReplace.Size = new System.Drawing.Size(330, 19);
            // 
            // cbIncludeCancelled
            // 
            this.cbIncludeCancelled.Location = new System.Drawing.Point(138, 155);
            this.cbIncludeCancelled.Name = "cbIncludeCancelled";
            this.cbIncludeCancelled.Properties.Caption = "Include cancelled appointments";
            this.cbIncludeCancelled.Size = new System.Drawing.Size(330, 19);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 184);
            this.label3.Name = "label3";
            this.label3.Text = "Date range:";
            // 
            // edDateRange
            // 
            this.edDateRange.Location = new System.Drawing.Point(140, 181);
            this.edDateRange.Name = "edDateRange";
            this.edDateRange.Size = new System.Drawing.Size(200, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 212);
            this.label2.Name = "label2";
            this.label2.Text = "Staff:";
            // 
            // cbOnlyForStaff
            // 
            this.cbOnlyForStaff.Location = new System.Drawing.Point(138, 210);
            this.cbOnlyForStaff.Name = "cbOnlyForStaff";
            this.cbOnlyForStaff.Properties.Caption = "Only for staff member:";
            this.cbOnlyForStaff.Size = new System.Drawing.Size(150, 19);
            this.cbOnlyForStaff.CheckedChanged += new System.EventHandler(this.cbOnlyForStaff_CheckedChanged);
            // 
            // edOnlyStaff
            // 
            this.edOnlyStaff.Location = new System.Drawing.Point(300, 209);
            this.edOnlyStaff.Name = "edOnlyStaff";
            this.edOnlyStaff.Size = new System.Drawing.Size(170, 20);
            this.edOnlyStaff.OnSelectionChanged += this.edOnlyStaff_OnSelectionChanged;
            // 
            // lbDefaultStaff
            // 
            this.lbDefaultStaff.AutoSize = true;
            this.lbDefaultStaff.Location = new System.Drawing.Point(12, 240);
            this.lbDefaultStaff.Name = "lbDefaultStaff";
            this.lbDefaultStaff.Text = "Default type:";
            // 
            // edDefaultStaff
            // 
            this.edDefaultStaff.Location = new System.Drawing.Point(140, 237);
            this.edDefaultStaff.Name = "edDefaultStaff";
            this.edDefaultStaff.Size = new System.Drawing.Size(330, 20);
            // 
            // lbSyncPriority
            // 
            this.lbSyncPriority.AutoSize = true;
            this.lbSyncPriority.Location = new System.Drawing.Point(12, 268);
            this.lbSyncPriority.Name = "lbSyncPriority";
            this.lbSyncPriority.Text = "Priority:";
            // 
            // edSyncPriority
            // 
            this.edSyncPriority.Location = new System.Drawing.Point(140, 265);
            this.edSyncPriority.Name = "edSyncPriority";
            this.edSyncPriority.Properties.Items.AddRange(new object[] {
                "ClinicOffice",
                "Outlook"});
            this.edSyncPriority.Size = new System.Drawing.Size(200, 20);
            // 
            // pnlWarning
            // 
            this.pnlWarning.Controls.Add(this.imgInfo);
            this.pnlWarning.Controls.Add(this.label9);
            this.pnlWarning.Controls.Add(this.panel2);
            this.pnlWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWarning.Name = "pnlWarning";
            this.pnlWarning.Size = new System.Drawing.Size(530, 40);
            // 
            // imgInfo
            // 
            this.imgInfo.Location = new System.Drawing.Point(8, 4);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(32, 32);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(48, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(470, 32);
            this.label9.Text = "Outlook must be installed on this computer.";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(530, 1);
            // 
            // pnlPurchase
            // 
            this.pnlPurchase.Controls.Add(this.imgInfo2);
            this.pnlPurchase.Controls.Add(this.lbPurchase);
            this.pnlPurchase.Controls.Add(this.lbPurchaseOutlookSync);
            this.pnlPurchase.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPurchase.Name = "pnlPurchase";
            this.pnlPurchase.Size = new System.Drawing.Size(530, 40);
            // 
            // imgInfo2
            // 
            this.imgInfo2.Location = new System.Drawing.Point(8, 4);
            this.imgInfo2.Name = "imgInfo2";
            this.imgInfo2.Size = new System.Drawing.Size(32, 32);
            // 
            // lbPurchase
            // 
            this.lbPurchase.Location = new System.Drawing.Point(48, 4);
            this.lbPurchase.Name = "lbPurchase";
            this.lbPurchase.Size = new System.Drawing.Size(330, 32);
            this.lbPurchase.Text = "Two-way synchronisation with Outlook requires a licence.";
            // 
            // lbPurchaseOutlookSync
            // 
            this.lbPurchaseOutlookSync.AutoSize = true;
            this.lbPurchaseOutlookSync.Location = new System.Drawing.Point(390, 12);
            this.lbPurchaseOutlookSync.Name = "lbPurchaseOutlookSync";
            this.lbPurchaseOutlookSync.Text = "Purchase";
            this.lbPurchaseOutlookSync.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbPurchaseOutlookSync_LinkClicked);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.schedulerControl1);
            this.panel4.Controls.Add(this.dateNavigator1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(300, 300);
            this.panel4.Visible = false;
            // 
            // schedulerStorage1
            // 
            this.schedulerStorage1.AppointmentsInserted += new DevExpress.XtraScheduler.PersistentObjectsEventHandler(this.schedulerStorage1_AppointmentsInserted);
            // 
            // schedulerControl1
            // 
            this.schedulerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.Storage = this.schedulerStorage1;
            // 
            // dateNavigator1
            // 
            this.dateNavigator1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dateNavigator1.Name = "dateNavigator1";
            this.dateNavigator1.SchedulerControl = this.schedulerControl1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Controls.Add(this.panel3);
            this.pnlBottom.Controls.Add(this.btSync);
            this.pnlBottom.Controls.Add(this.pnlDebug);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(8);
            this.pnlBottom.Size = new System.Drawing.Size(530, 42);
            // 
            // btSync
            // 
            this.btSync.Dock = System.Windows.Forms.DockStyle.Right;
            this.btSync.Name = "btSync";
            this.btSync.Size = new System.Drawing.Size(90, 26);
            this.btSync.Text = "Synchronise";
            this.btSync.Click += new System.EventHandler(this.btSync_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(8, 26);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(90, 26);
            this.btClose.Text = "Close";
            // 
            // pnlDebug
            // 
            this.pnlDebug.Controls.Add(this.btDebug);
            this.pnlDebug.Controls.Add(this.lbDelOutlookIDs);
            this.pnlDebug.Controls.Add(this.lbViewLog);
            this.pnlDebug.Controls.Add(this.lbSaveAsXML);
            this.pnlDebug.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Size = new System.Drawing.Size(320, 26);
            this.pnlDebug.Visible = false;
            // 
            // btDebug
            // 
            this.btDebug.Location = new System.Drawing.Point(0, 0);
            this.btDebug.Name = "btDebug";
            this.btDebug.Size = new System.Drawing.Size(60, 26);
            this.btDebug.Text = "Debug";
            this.btDebug.Click += new System.EventHandler(this.btDebug_Click);
            // 
            // lbDelOutlookIDs
            // 
            this.lbDelOutlookIDs.AutoSize = true;
            this.lbDelOutlookIDs.Location = new System.Drawing.Point(66, 6);
            this.lbDelOutlookIDs.Name = "lbDelOutlookIDs";
            this.lbDelOutlookIDs.Text = "Delete Outlook IDs";
            this.lbDelOutlookIDs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbDelOutlookIDs_LinkClicked);
            // 
            // lbViewLog
            // 
            this.lbViewLog.AutoSize = true;
            this.lbViewLog.Location = new System.Drawing.Point(176, 6);
            this.lbViewLog.Name = "lbViewLog";
            this.lbViewLog.Text = "View Log";
            this.lbViewLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbViewLog_LinkClicked);
            // 
            // lbSaveAsXML
            // 
            this.lbSaveAsXML.AutoSize = true;
            this.lbSaveAsXML.Location = new System.Drawing.Point(236, 6);
            this.lbSaveAsXML.Name = "lbSaveAsXML";
            this.lbSaveAsXML.Text = "Save as XML";
            this.lbSaveAsXML.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSaveAsXML_LinkClicked);
            // 
            // frmCalendarOutlookSync
            // 
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(530, 420);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalendarOutlookSync";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Outlook Calendar Synchronisation";
            this.Shown += new System.EventHandler(this.frmOutlookSync_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOutlookSync_FormClosed);
            this.pnlDebug.ResumeLayout(false);
            this.pnlDebug.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.pnlPurchase.ResumeLayout(false);
            this.pnlPurchase.PerformLayout();
            this.pnlWarning.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Form Events

        /// <summary>
        /// Prepares the options from configuration and then starts a sync straight away, so the
        /// user sees a sync run on opening. Closing the form before any success leaves DialogResult
        /// as Cancel.
        /// </summary>
        private void frmOutlookSync_Shown(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            lib.DisableKeystrokesForActiveProcess = true;

            if (UI._.Cfg.Calendar_Outlook_AllowDebugTools)
                pnlDebug.Show();
            // Selecting the first item (Synchronise) raises SelectedIndexChanged when the index
            // actually changes. That runs UpdateSyncType and gives rgType.Tag a value before the
            // sync reads the date range.
            rgType.SelectedIndex = 0;

            if (UI._.Cfg.Calendar_Outlook_IncludeCancelledAppointments)
                this.cbIncludeCancelled.Checked = UI._.Cfg.Calendar_Outlook_IncludeCancelledAppointments_DefVal;
            this.cbCanDelete.Checked = UI._.Cfg.Calendar_Outlook_AllowDeleteClinicOffice_DefVal;
            // Setting Checked raises cbOnlyForStaff_CheckedChanged, which enables edOnlyStaff. The
            // next line runs afterwards, so its configured value is the one that stays.
            this.cbOnlyForStaff.Checked = UI._.Cfg.Calendar_Outlook_AllowStaffSpecific;
            this.edOnlyStaff.Enabled = UI._.Cfg.Calendar_Outlook_AllowStaffSpecific_DefVal;
            this.lbSyncPriority.Visible = this.edSyncPriority.Visible = false;
            
            // go for it
            btSync_Click(null, null);
        }

        void frmOutlookSync_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the keystroke block set when the form was shown.
            lib.DisableKeystrokesForActiveProcess = false;

            // save some latest options
            UI._.Cfg.Save(cn);
        }

        private void rgType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Layout is suspended while UpdateSyncType changes several controls' visibility, so
            // the form lays out once.
            this.SuspendLayout();
            UpdateSyncType();
            this.ResumeLayout();
        }

        private void cbOnlyForStaff_CheckedChanged(object sender, EventArgs e)
        {
            edOnlyStaff.Enabled = cbOnlyForStaff.Checked;
        }

        private void edOnlyStaff_OnSelectionChanged(object sender, EventArgs e, object ID)
        {
            if ((ID != null) && (DiaryFrame != null))
            {
                // ID must be a boxed long here. The Sync button stays disabled while the diary
                // frame is cleared and reloaded for that staff member, so a sync cannot start on
                // half-loaded data.
                long staff_id = (long)ID;

                // disable sync
                this.btSync.Enabled = false;

                // remove anything from the diary frame
                DiaryFrame.OnClickClear();

                // load new stuff
                ClinicOffice.ucDiaryFrame.ucResource rsrc = DiaryFrame.GetResourceBySideClick(Point.Empty);
                if (rsrc != null)
                {
                    // switch to it
                    DiaryFrame.ChangeResourceByFocus();
                    // Re-selects only when a different resource is focused, keeping the current
                    // interval.
                    if (DiaryFrame.schedulerControl.DayView.SelectedResource != rsrc.Res)
                        DiaryFrame.schedulerControl.DayView.SetSelection(DiaryFrame.schedulerControl.SelectedInterval, rsrc.Res);
                }
                else
                {
                    // add
                    DiaryFrame.MainRenewAll();
                }

                // add staff-specific detail
                DiaryFrame.AddStaffDetail(staff_id);

                // done
                this.btSync.Enabled = true;
            }
        }

        private void btSync_Click(object sender, EventArgs e)
        {
            DoOutlookSync();
        }

        private void lbPurchaseOutlookSync_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the purchase page for two-way sync in the default browser.
            lib.OpenWebPage("http://www.vendor.example/po_two-way-outlook-calendar-sync.php");
        }

        #endregion Form Events

        #region Utilities

        /// <summary>
        /// Applies the chosen type to the description, the deletion option and the visible
        /// controls, and stores the type's radio index in rgType.Tag for RangeStart and RangeEnd.
        /// </summary>
        void UpdateSyncType()
        {
            bool allowImport = false;
            // Tag stays -1 only if no case matches. The range properties treat -1 like Import
            // through their default branch.
            rgType.Tag = -1;
            switch (SyncType)
            {
                case eSyncType.Export:
                    rgType.Tag = 1;
                    rgType.SelectedIndex = 1;
                    lbDesc.Text = UI._.Cfg.Calendar_Outlook_DescriptionExport;
                    // Export and Import always turn deletion on. Only Sync takes the value and the
                    // enabled state from configuration.
                    cbCanDelete.Checked = true;
                    cbCanDelete.Enabled = true;
                    break;
                case eSyncType.Import:
                    rgType.Tag = 2;
                    rgType.SelectedIndex = 2;
                    lbDesc.Text = UI._.Cfg.Calendar_Outlook_DescriptionImport;
                    cbCanDelete.Checked = true;
                    cbCanDelete.Enabled = true;
                    allowImport = true;
                    break;
                case eSyncType.Sync:
                    rgType.Tag = 0;
                    rgType.SelectedIndex = 0;
                    lbDesc.Text = UI._.Cfg.Calendar_Outlook_DescriptionSync;
                    cbCanDelete.Checked = UI._.Cfg.Calendar_Outlook_AllowDeleteClinicOffice_DefVal;
                    cbCanDelete.Enabled = UI._.Cfg.Calendar_Outlook_AllowDeleteClinicOffice;
                    allowImport = true;
                    break;
                default:
                    break;
            }
            // cbCanDelete and cbFullReplace share a position, and exactly one is shown: deletion
            // for import or sync, full replace for export.
            cbCanDelete.Visible = allowImport;
            cbFullReplace.Visible = !allowImport;
            imgSync.Enabled = allowImport;
        }

        /// <summary>
        /// For example, a Tag of 1 (Export) returns Config.OutlookSyncRangeStart_Export, while a
        /// Tag of 2 or -1 returns the Import start.
        /// </summary>
        DateTime RangeStart
        {
            get {
                // Tag is null until UpdateSyncType first runs, so that call fills it before the
                // cast to int.
                if (rgType.Tag == null)
                    UpdateSyncType();
                switch ((int)rgType.Tag)
                {
                    case 0: // Sync
                        return Config.OutlookSyncRangeStart_Sync;
                    case 1: // Export
                        return Config.OutlookSyncRangeStart_Export;
                    case 2: // Import
                    default:
                        return Config.OutlookSyncRangeStart_Import;
                }
            }
        }

        DateTime RangeEnd
        {
            get {
                if (rgType.Tag == null)
                    UpdateSyncType();
                switch ((int)rgType.Tag)
                {
                    case 0: // Sync
                        return Config.OutlookSyncRangeEnd_Sync;
                    case 1: // Export
                        return Config.OutlookSyncRangeEnd_Export;
                    case 2: // Import
                    default:
                        return Config.OutlookSyncRangeEnd_Import;
                }
            }
        }

        /// <summary>
        /// Locks the form, runs import, export or both according to SyncType, logs start and
        /// finish, optionally writes the log, and then unlocks the form. In Sync mode, import runs
        /// before export, so Outlook entries are pulled in before ClinicOffice data is pushed out.
        /// </summary>
        void DoOutlookSync()
        {
            // setup
            pnlBottom.Enabled = panel6.Enabled = pnlMain.Enabled = false;
            // Stops the connection from showing its own query progress panel during the sync.
            cn.RemoveQueryProgressPanel(false);

            Cursor prevCursor = this.Cursor;
            this.Cursor = lib.Cursor_HourGlass;

            // clear any previous selection so our deletes remove the right records (induced for some reason when you minimize the form)
            this.edOutlookPath.Select(0, 0);

            // Keystrokes are blocked for the whole run and released at the end.
            lib.DisableKeystrokesForActiveProcess = true;

            // read the data
            DateTime n = DateTime.Now;
            // Each run in the log begins with a separator line carrying the local date and time.
            Log("------ " + n.ToString("dd/MM/yyyy HH:mm:ss") + " ------");
            Log("START: Reading Outlook and ClinicOffice diary entries");
            switch (SyncType)
            {
                #region Import

                case eSyncType.Import:
                    ImportFromOutlook();
                    break;

                #endregion Import
                #region Export

                case eSyncType.Export:
                    ExportToOutlook();
                    break;

                #endregion Export
                #region Sync

                case eSyncType.Sync:
                    ImportFromOutlook();
                    ExportToOutlook();
                    break;

                #endregion Sync
                #region Unknown

                default:
                    Debug.WriteLine("NO BEHAVIOUR");
                    break;

                #endregion Unknown
            }
            Log("FINISH: OK");

            // The log is written to a file only when configuration asks for it. Otherwise the
            // messages stay in m_thisLog.
            if (UI._.Cfg.Calendar_Outlook_UseLogFile)
                WriteLog();

            // done
            this.Cursor = prevCursor;
            pnlBottom.Enabled = panel6.Enabled = pnlMain.Enabled = true;
            lib.DisableKeystrokesForActiveProcess = false;
        }

        /// <summary>
        /// Loads the appointments for the current date range and resolves the column indexes. Both
        /// sync directions, the debug tools and the XML export call this first.
        /// </summary>
        void ReadApps()
        {
            if (DiaryFrame != null)
            {
                // With a diary frame, the frame supplies the rows, and adapApps is neither given
                // SQL nor filled.
                tblApps = DiaryFrame.GetDiaryData(this.RangeStart, this.RangeEnd);
            }
            else
            {
                // read all apps of ALL staff in this date range (NOTE: future requirement = this would need to be filtered by each selected staff...)
                // RULES: we CANNOT take 'oh, I've done this process before' until, gasp, we add a last update date field and observe it

                // choose the query
                using (cDataTransaction dt = new cDataTransaction(cn))
                {
                    cMemTable stm;
                    cPatientBookingType pbt = new cPatientBookingType(cn, dt);
                    // Builds a breakdown of the adjusted date range with no row limit
                    // (int.MaxValue). If the breakdown fails, the adapter keeps whatever command
                    // it already had.
                    if (new cSQLPeriodBreakDownQuery(cn, cn.LiveBCAdjust(this.RangeStart),
                        cn.LiveBCAdjust(this.RangeEnd), int.MaxValue).FillBreakdownTable(out stm))
                    {
                        bool use_period = false;
                        // Scans the breakdown for any row whose ptype_id equals the patient
                        // booking type. One match is enough to switch to the query joined to the
                        // period table.
                        for (int i = 0; i < stm.Count; i++)
                        {
                            if ((long)stm.GetColumnValue(i, "ptype_id") == pbt.ID)
                            {
                                use_period = true;
                                break;
                            }
                        }
                        if (use_period)
                        {
                            // use this query instead
                            cApptLinkRecurrance alr = new cApptLinkRecurrance(cn, dt);
                            string table = cPeriod._.TableName;
                            string alias = cPeriod._.GenerateTableAlias();
                            // The period table is aliased and joined on its appointment-link
                            // column against the recurrence's primary appointment link. The join
                            // is appended to the full appointment query.
                            string pk_query = alias + "." + cPeriod._.Col.ApptLinkID + " = ";
                            table += " AS " + alias + " ON " + pk_query + alr.Alias + "." + cApptLinkRecurrance._.Col.PrimaryApptLinkID;
                            string repl = pk_query + "ptype." + cPatientBookingType._.Col.ApptLinkID;
                            alr.FullApptQuery = alr.FullApptQuery.Replace(pk_query + "ptype." + cPatientBookingType._.Col.ApptLinkID, repl);
                            adapApps.SelectCommand.CommandText = alr.FullApptQuery + " LEFT JOIN " + table;
                        }
                        else
                        {
                            // full standard query
                            adapApps.SelectCommand.CommandText = new cApptLinkRecurrance(cn, dt).FullApptQuery;
                        }
                    }
                }
            }

            // update the days
            if (DiaryFrame == null)
                adapApps.Fill(tblApps);

            Debug.WriteLine("We're currently showing " + tblApps.Rows.Count + " appointments");

            // fast lookup / update
            idx_id = tblApps.Columns.IndexOf(ApptType._.Col.ID);
            // IndexOf returns -1 when the source lacks a column. ProcessRow checks this only for
            // idx_appstatus_id.
            idx_appstatus_id = tblApps.Columns.IndexOf(AppointmentStatus._.Col.ID);
            idx_apptype_id = tblApps.Columns.IndexOf(cAppointmentType._.Col.ID);
            idx_room_id = tblApps.Columns.IndexOf(cExamRoom._.Col.ID);
            idx_staff_id = tblApps.Columns.IndexOf(cStaffResource._.Col.ID);
            idx_labelid = tblApps.Columns.IndexOf(AppointmentLabel._.Col.ID);
            idx_statusid = tblApps.Columns.IndexOf(AppointmentStatus._.Col.ID);
            idx_clinic_id = tblApps.Columns.IndexOf(cClinic._.Col.ID);
            idx_autodescription = tblApps.Columns.IndexOf(ApptType._.Col.AutoDescription);
            idx_description = tblApps.Columns.IndexOf(cCasualApp._.Col.Description);
            idx_patientname = tblApps.Columns.IndexOf(cPatientBookingType._.Alias.PatientName);
            idx_per_id = tblApps.Columns.IndexOf(cPeriod._.Col.ID);
            // Runs after the indexes are set, so it sees the final tblApps.
            BindStorage();
        }

        /// <summary>
        /// Adjusts one appointment row before export or XML output: either the staff column or the
        /// appointment status column is set from the edDefaultStaff selection. The row's id is read
        /// from the period column.
        /// </summary>
        void ProcessRow(DataRow row)
        {
            // pared down processing just for Client Appointments
            long id = (long)row[idx_per_id]; // don't restrict to fld => this will remove multiple bookings = keep it all!
            Debug.WriteLine("Appointment " + id + " = " + row[idx_description]);

            if (rgType.SelectedIndex < 3)
            {
                DataView dv;
                // With setting 2, rows keep their status, and the staff is moved to the staff
                // member tied to the chosen status. Any other setting overwrites the status column
                // instead.
                switch (UI._.Cfg.Calendar_Outlook_SyncMakeDefaultType)
                {
                    case 2:
                        // For example, with id 10, status 3 and selection 5, the first staff row
                        // whose appointment status is 5 supplies the staff ID. Status 5 is left
                        // unchanged.
                        if ((id >= 0) && (((idx_appstatus_id >= 0) && ((long)row[idx_appstatus_id] != edDefaultStaff.SelectedID))))
                        {
                            dv = new DataView(tblStaff);
                            dv.RowFilter = cStaffResource._.Col.ApptStatusID + "=" + edDefaultStaff.SelectedID;
                            if (dv.Count > 0)
                                row[idx_staff_id] = dv[0][cStaffResource._.Col.ID];
                        }
                        break;

                    default:
                        // Negative ids, or every row once m_postExportSQL has been set, receive
                        // the selected status. A null selection writes DBNull.
                        if ((id < 0) || (m_postExportSQL != null))
                        {
                            // make it the default type
                            if (edDefaultStaff.SelectedID == null)
                                row[idx_appstatus_id] = DBNull.Value;
                            else
                                row[idx_appstatus_id] = (long)edDefaultStaff.SelectedID;
                        }
                        break;
                }
            }
        }

        #endregion Utilities

        /// <summary>
        /// Only two double-clicks less than 500 ms apart toggle the keystroke block. For example,
        /// clicks at ticks 10000 and 10300 differ by 300, so the flag flips. Every double-click
        /// records its time.
        /// </summary>
        private void imgSync_DoubleClick(object sender, EventArgs e)
        {
            if ((Environment.TickCount - m_lastDblClick) < 500)
                lib.DisableKeystrokesForActiveProcess = !lib.DisableKeystrokesForActiveProcess;
            m_lastDblClick = Environment.TickCount;
        }

        /// <summary>
        /// Debug helper that reloads the staff table with the appointment types added, then repairs
        /// appointment status values in tblApps. Names of the affected rows are written to the
        /// debug log, and the table is written back through adapApps.
        /// </summary>
        private void btDebug_Click(object sender, EventArgs e)
        {
            cStaffResource rsrc = new cStaffResource(cn);
            rsrc.PopulateTable(out tblStaff, false);

            DiaryComponents.AddApptTypesToList(cn, tblStaff.DefaultView.Table, tblStaff.Columns.IndexOf(AppointmentStatus._.Col.ID), tblStaff.Columns.IndexOf(cStaffResource._.Col.Name), false);
            // Sorting the view on the status ID column lets DefaultView.Find below look up a
            // status by its value.
            tblStaff.DefaultView.Sort = AppointmentStatus._.Col.ID;
            ReadApps();

            string ether1 = "";
            string ether2 = "";
            string except = "";

            foreach (DataRow row in tblApps.Rows)
            {
                // A missing or negative status on a row with a positive period ID gets the period
                // ID copied into the status.
                if (((row[idx_appstatus_id] == DBNull.Value) || ((long)row[idx_appstatus_id] < 0)) && ((long)row[idx_per_id] > 0))
                {
                    row[idx_appstatus_id] = (long)row[idx_per_id];
                    ether1 += row[idx_patientname] + ", ";
                }
                else if (row[idx_appstatus_id] != DBNull.Value)
                {
                    string id_str = ((long)row[idx_appstatus_id]).ToString();
                    // A status that is not among the known staff or type rows is also replaced by
                    // the period ID. Patient rows and non-patient rows are reported separately.
                    if (tblStaff.DefaultView.Find(id_str) < 0)
                    {
                        if ((long)row[idx_per_id] > 0)
                        {
                            ether2 += row[idx_patientname] + "=" + id_str + ", ";
                        }
                        else
                        {
                            except += row[idx_description] + "=" + id_str + ", ";
                        }
                        row[idx_appstatus_id] = (long)row[idx_per_id];
                    }
                }
            }
            cs.Debug(cs.DebugTypes.Logical, "Patient appointments not exported because of a bug: ", ether1);
            cs.Debug(cs.DebugTypes.Logical, "Patient appointments exported incorrectly because of a bug: ", ether2);
            cs.Debug(cs.DebugTypes.Logical, "Non-patient appointments exported incorrectly because of a bug: ", except);

            // Writes every changed row back to the database through the adapter's commands.
            adapApps.Update(tblApps);
            cTaskDialog.ShowMessageBox("Debug", "", "Stage 1 is complete");
        }

        /// <summary>
        /// Removes the EntryID and StoreID attributes from every element in the XML cache file that
        /// has either, then saves the file. Setting XmlResolver to null stops the load from
        /// resolving external references.
        /// </summary>
        private void lbDelOutlookIDs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            XmlDocument cache = new XmlDocument();
            cache.XmlResolver = null;
            cache.Load(XmlCachePath);
            XmlNodeList items = cache.SelectNodes("//*[@EntryID or @StoreID]");
            for (int i = items.Count - 1; i >= 0; i--)
            {
                XmlElement item = (XmlElement)items[i];
                item.RemoveAttribute("EntryID");
                item.RemoveAttribute("StoreID");
            }
            cache.Save(XmlCachePath);
        }

        /// <summary>
        /// Opens the sync log file with its associated program. An empty configured path falls back
        /// to ClinicOfficeSyncLog.txt in the application folder.
        /// </summary>
        private void lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = Config.Path_ImportExportLogFile;
            if (path == "")
                path = lib.AppPath + @"\ClinicOfficeSyncLog.txt";
            else
                path = Files.CompleteUserPathLink(path);
            System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// Writes the appointments, after the same ProcessRow adjustments used by export, to an XML
        /// file. An empty configured path falls back to ClinicOfficeSyncData.xml in the application
        /// folder.
        /// </summary>
        private void lbSaveAsXML_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = Config.Path_ImportExportXMLFile;
            if (path == "")
                path = lib.AppPath + @"\ClinicOfficeSyncData.xml";
            else
                path = Files.CompleteUserPathLink(path);

            ReadApps();
            foreach (DataRow row in tblApps.Rows)
                ProcessRow(row);
            // The timestamp column is dropped before writing, as the export path does.
            if (tblApps.Columns.Contains(DBConst.Timestamp))
                tblApps.Columns.Remove(DBConst.Timestamp); // otherwise asserts 'selected'
            tblApps.WriteXml(path);
        }

        #region Outlook Utilities

        /// <summary>
        /// Makes sure the named user property exists on the Outlook item, then stores the value in
        /// the item's body and saves the item. A null value clears the body.
        /// </summary>
        void SetOutlookAppCustomField(DevEx::_AppointmentItem aptItem, string CustomField, string Value)
        {
            DevEx::UserProperty prop = aptItem.UserProperties.Find(CustomField);
            if (prop == null)
                prop = aptItem.UserProperties.Add(CustomField, OutlookEnums.GetUserPropertyTypeIndex(OutlookEnums.UserPropertyType.Text), false, OutlookEnums.GetOutlookDateFormat(OutlookEnums.OutlookDateFormatType.Default));
            
            // add in NOTES (u'know, cos it's easy n' all)
            aptItem.Body = (Value == null) ? "" : Value;
            aptItem.Save();
        }

        /// <summary>
        /// Reads the value from the item's body, the place SetOutlookAppCustomField writes it. An
        /// empty or null body gives null.
        /// </summary>
        string GetOutlookAppCustomField(DevEx::_AppointmentItem aptItem, string CustomField)
        {
            if ((aptItem.Body != null) && (aptItem.Body.Length > 0))
                return aptItem.Body;
            return null;
        }

        #endregion Outlook Utilities

        #region Imports

        /// <summary>
        /// Reads the ClinicOffice appointments first, so synchronizer_Importing can match Outlook
        /// items against them. Then it runs the Outlook import synchronizer with the steering,
        /// logging and exception handlers, and runs any post-import SQL inside one transaction.
        /// </summary>
        void ImportFromOutlook()
        {
            // get a list of apps to fake lookups on later : do it now, it will change
            ReadApps();

            // Outlook entry point
            AppointmentImportSynchronizer synchronizer1 = schedulerStorage1.CreateOutlookImportSynchronizer();
            synchronizer1.AppointmentSynchronizing += new AppointmentSynchronizingEventHandler(synchronizer_Importing);
            synchronizer1.AppointmentSynchronized += new AppointmentSynchronizedEventHandler(synchronizer_Imported);
            synchronizer1.OnException += new ExchangeExceptionEventHandler(synchronizer_OnImportException);

            // Set just before Synchronize and cleared at the end, so
            // synchronizer_OnImportException can tell it is handling import errors.
            m_isImporting = true;
            synchronizer1.Synchronize();
            if (PostImportSQL != null)
            {
                using (cDataTransaction dt = new cDataTransaction(cn))
                {
                    foreach (string sql in PostImportSQL)
                        cn.RunProcedureSql(sql, true, "Type:Import Appointments");
                }
            }
            m_isImporting = false;
        }

        void synchronizer_OnImportException(object sender, ExchangeExceptionEventArgs e)
        {
            // One specific HRESULT is ignored silently during import. Every other import error is
            // logged. Both are marked handled, so the synchronizer carries on.
            if ((m_isImporting) && (Marshal.GetHRForException(e.OriginalException) == -2147467259)) // mystical errors the first pass
            {
                e.Handled = true;
                return;
            }
            Log("ERROR during Outlook import: " + e.OriginalException.Message);
            e.Handled = true;
        }

        /// <summary>
        /// Decides, for each Outlook item, whether it is imported. In Sync mode, an item without
        /// the ClinicOffice value in its body is skipped. An item whose value parses to a long
        /// matching an id in tblApps is skipped, because ClinicOffice data takes precedence.
        /// </summary>
        void synchronizer_Importing(object sender, AppointmentSynchronizingEventArgs e)
        {
            OutlookAppointmentSynchronizingEventArgs args = e as OutlookAppointmentSynchronizingEventArgs;
            if ((args == null) || (args.OutlookAppointment == null))
                return;

            Log("(steering) START: Outlook IMPORT => " + GetAppDesc(args));

            string fld = GetOutlookAppCustomField(args.OutlookAppointment, UI._.Cfg.Calendar_Outlook_ClinicOfficeField);
            long hay;
            if (fld == null)
            {
                if (rgType.SelectedIndex == 0)
                    e.Cancel = true;
            }
            else if (long.TryParse(fld, out hay))
            {
                // Linear search over tblApps. For example, a body of "1234" cancels the import
                // only if some row has id 1234. A body that does not parse as a number is
                // imported.
                for (int i = 0; i < tblApps.Rows.Count; i++)
                {
                    DataRow row1 = tblApps.Rows[i];
                    if ((long)row1[idx_id] == hay)
                    {
                        // RULES: ClinicOffice == master
                        this.Log("Outlook appointment already imported (found via ClinicOffice custom field " + UI._.Cfg.Calendar_Outlook_ClinicOfficeField + ") ---> " + fld);
                        this.Log("ClinicOffice data = " + row1[idx_id] + " (from appointment '" + GetAppDesc(row1) + "')");
                        this.Log("Outlook data = " + GetAppDesc(args));
                        this.Log("NOT imported, because ClinicOffice data takes precedence.");
                        e.Cancel = true;
                        break;
                    } // end id match
                } // next row
            } // end custom field valid id decodeable

            if (!e.Cancel)
                this.Log("Outlook appointment added FROM Outlook");
        }

        void synchronizer_Imported(object sender, AppointmentSynchronizedEventArgs e)
        {
            Log("(steering) FINISH: Outlook IMPORT => " + (e.Appointment == null ? "" : e.Appointment.Subject));
        }

        /// <summary>
        /// Only appointments tagged with a cApp receive SetupImportedApp, which is passed the
        /// storage by reference.
        /// </summary>
        void schedulerStorage1_AppointmentsInserted(object sender, PersistentObjectsEventArgs e)
        {
            if (e.Objects == null)
                return;
            foreach (Appointment apt in e.Objects)
            {
                if ((apt.Tag != null) && apt.Tag is cApp) // added apps
                {
                    this.SetupImportedApp(apt, ref schedulerStorage1);
                }
            }
        }
        #endregion Imports

        #region Exports

        /// <summary>
        /// Reloads and adjusts the appointment rows, deletes rows with negative ids, runs any
        /// post-export SQL inside a transaction, and then runs the Outlook export synchronizer with
        /// logging and exception handlers.
        /// </summary>
        void ExportToOutlook()
        {
            ReadApps();
            foreach (DataRow r in tblApps.Rows)
                ProcessRow(r);
            if (tblApps.Columns.Contains(DBConst.Timestamp))
                tblApps.Columns.Remove(DBConst.Timestamp); // otherwise asserts 'selected'
            using (cDataTransaction dt = new cDataTransaction(cn))
            {
                // Walks from the end, so deleting a row cannot shift the rows still to be checked.
                for (int i = tblApps.Rows.Count - 1; i >= 0; i--)
                {
                    if ((long)tblApps.Rows[i][idx_id] < 0)
                        tblApps.Rows[i].Delete();
                }
                if ((PostExportSQL != null) && (PostExportSQL.Count > 0))
                {
                    foreach (string sql in PostExportSQL)
                        cn.RunProcedureSql(sql, true, "Type:Export Appointments");
                }
            }
            this.tblApps.Columns[idx_appstatus_id].AllowDBNull = false;

            AppointmentExportSynchronizer sync = schedulerStorage1.CreateOutlookExportSynchronizer();
            sync.AppointmentSynchronizing += new AppointmentSynchronizingEventHandler(synchronizer_Exporting);
            sync.AppointmentSynchronized += new AppointmentSynchronizedEventHandler(synchronizer_Exported);
            sync.OnException += new ExchangeExceptionEventHandler(synchronizer_OnExportException);

            Log("START: Synchronizing appointments");
            sync.Synchronize();
            Log("FINISH: Synchronizing completed");

            Log("P.S. can delete later: " + tblApps.TableName);
        }

        void synchronizer_OnExportException(object sender, ExchangeExceptionEventArgs e)
        {
            Log("ERROR during Outlook export:");
            Log(e.OriginalException.Message + ", " + e.OriginalException.Source + ", " + e.OriginalException.GetBaseException().ToString());

            // The HRESULT of the original exception decides the action. The listed code is logged
            // and skipped, so the export continues. Any other code terminates the exchanger, when
            // the sender is one.
            int hresult = Marshal.GetHRForException(e.OriginalException);
            string action;
            switch (hresult)
            {
                case -2147467259:
                    // appears on large exports from ClinicOffice, which complete OK regardless
                    action = "Continue";
                    break;
                default:
                    action = "Stop";
                    AppointmentExchanger exchanger = sender as AppointmentExchanger;
                    if (exchanger != null)
                        exchanger.Terminate();
                    break;
            }
            // Always marked handled. Termination, not rethrowing, is what stops a failing export.
            e.Handled = true;
            Log("Action: " + action + " (" + hresult + ")");
        }

        void synchronizer_Exporting(object sender, AppointmentSynchronizingEventArgs e)
        {
            OutlookAppointmentSynchronizingEventArgs args = e as OutlookAppointmentSynchronizingEventArgs;
            if ((args != null) && (args.OutlookAppointment != null))
                Log("(steering) START: Outlook EXPORT => " + GetAppDesc(args));
            else
                Log("(steering) START: Outlook EXPORT => " + (e.Appointment == null ? "" : e.Appointment.Subject));
        }

        void synchronizer_Exported(object sender, AppointmentSynchronizedEventArgs e)
        {
            Log("(steering) FINISH: Outlook EXPORT => " + (e.Appointment == null ? "" : e.Appointment.Subject));
        }

        #endregion Exports

        #region Logging

        /// <summary>
        /// Appends one message to the in-memory log, creating the list on first use.
        /// </summary>
        void Log(string Msg)
        {
            if (m_thisLog == null)
                m_thisLog = new List<string>();
            m_thisLog.Add(Msg);
        }

        /// <summary>
        /// Describes an Outlook item by its subject and start time, plus the matching diary
        /// appointment's subject when there is one.
        /// </summary>
        string GetAppDesc(DevExpress.XtraScheduler.Outlook.OutlookAppointmentSynchronizingEventArgs args)
        {
            DevEx::_AppointmentItem olApp = args.OutlookAppointment;
            if (olApp == null)
                return "[no Outlook appointment]";
            return "[" + olApp.Subject + ", " + olApp.Start.ToString() + ", " + (args.Appointment == null ? "no diary appointment" : "diary appointment=" + args.Appointment.Subject) + "]";
        }

        /// <summary>
        /// Describes a ClinicOffice row by patient name, description, clinic, status and room,
        /// using the cached column indexes.
        /// </summary>
        string GetAppDesc(System.Data.DataRow r)
        {
            return (r[idx_patientname] + ", " + r[idx_description]) + (r[idx_clinic_id] == null ? "" : "in clinic " + r[idx_clinic_id]) + ", " + r[idx_appstatus_id] + " in " + r[idx_room_id];
        }

        /// <summary>
        /// Appends every buffered message, each on a new line, to the configured log file, and
        /// rewrites the whole file. An empty configured path writes nothing. Either way, the buffer
        /// is discarded afterwards.
        /// </summary>
        void WriteLog()
        {
            string path = Config.Path_ImportExportLogFile;
            if (path != "")
            {
                string full_path = Files.CompleteUserPath(path);
                // A missing file is treated as empty, so the first run creates it.
                string txt = System.IO.File.Exists(full_path) ? System.IO.File.ReadAllText(full_path) : "";
                foreach (string Msg in m_thisLog)
                    txt += Environment.NewLine + Msg;
                System.IO.File.WriteAllText(full_path, txt);
            }
            m_thisLog = null;
        }
        #endregion Logging
    }
}
