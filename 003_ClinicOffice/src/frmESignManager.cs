/*
 * Lists e-sign documents whose ids are in ESignMonitor.MonitorDocIDs, filtered to the logged-in
 * staff member unless "All Users" is ticked, and lets the user open or remove them. Only one
 * manager exists at a time through the static m_frm. ShowESignManager creates it or brings it
 * forward, RefreshIfOnScreen reloads it, and FormClosed or CleanUp clear it. The first Shown event
 * restores saved position, grid layout and the All Users choice before loading. Remove deletes the
 * job on the e-sign server over SOAP, then drops it locally and reloads. Closing saves position
 * and layout and empties the monitored id list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using PSOutlook;
using DevExpress.XtraScheduler;
using System.Windows.Forms;
using ZenleVo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using PSClinicOfficeDB;
using PSPatientPortal;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DraraTix;
using ClinicOffice.ESignServer;
using System.ServiceModel;

namespace ClinicOffice{
    public partial class frmESignManager : XtraForm{
        /// <summary>
        /// Set at the end of the Shown handler so its setup runs only once.
        /// </summary>
        bool m_initialized = false;
        /// <summary>
        /// Rows from the last load, bound to the grid. It is null before the first load, when no
        /// ids are monitored, and after close. SelectDocID and RefreshData search it by id.
        /// </summary>
        DataTable m_tbl = null;
    
        /// <summary>
        /// Created in Shown and saved then disposed in FormClosed.
        /// </summary>
        GridControlState m_gridHelper;

        string m_selectDocID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btRemove;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miRefresh;
        private System.Windows.Forms.ToolStripMenuItem miRemove;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.HelpPanel HelpPanel1;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton btOpen;
        private DevExpress.XtraEditors.CheckEdit cbAllUsers;

        /// <summary>
        /// The setter moves focus only when a table is loaded. Otherwise the value is just stored.
        /// </summary>
        public string SelectDocID {
            get {
                return m_selectDocID;
            }
            set {
                m_selectDocID = value;
                try {
                    // Skipped while m_tbl is null, as when ShowESignManager sets the id in its
                    // initializer before Shown has loaded anything.
                    if ((string.IsNullOrEmpty(m_selectDocID) == false) && (m_tbl != null)) {
                        // Matches the document's id. With no match, IndexOf(null) gives -1. A
                        // value that breaks the filter expression throws, and the empty catch
                        // leaves focus as it was.
                        gridView1.FocusedRowHandle = m_tbl.Rows.IndexOf(m_tbl.Select("id = " + m_selectDocID).FirstOrDefault());
                        gridView1.SelectRow(gridView1.FocusedRowHandle);
                    }
                }
                catch {
                }
            }
        }

        public frmESignManager(){
            InitializeComponent();
        }

        /// <summary>
        /// Setting cbAllUsers.Checked raises CheckedChanged when the value differs, and that runs
        /// RefreshData before the explicit call below. Both calls take the loading branch, because
        /// the box then matches the saved setting.
        /// </summary>
        private void frmESignMonitor_Shown(object sender, EventArgs e){
            if (m_initialized == false) {
                FormPos = ESignManagerFormPos;

                m_gridHelper = new GridControlState(gridView1);
                m_gridHelper.Restore(ESignManagerFrmGrid);

                cbAllUsers.Checked = ESignManagerAllUsers;

                UpdateButtons();
                RefreshData();

                // The help file name is built from the form caption as trimmed by HelpPanel1.
                HelpPanel1.LoadFormDescription(HelpBuilder.GetHelpFilename("\\" + HelpPanel1.get_TrimmedMenuItem(this.Text)));
                m_initialized = true;
            }
        }

        /// <summary>
        /// Null when no row is focused. FocusedID and FocusedDesc treat null as "no selection".
        /// </summary>
        private DataRow FocusedRow {
            get {
                return gridView1.GetDataRow(gridView1.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Parses column 0 as the document id. It returns 0 for no row, and UpdateButtons and the
        /// Enter key treat only values above 0 as a document. Text that is not an integer makes
        /// int.Parse throw.
        /// </summary>
        private int FocusedID {
            get {
                var row = FocusedRow;
                if (row == null)
                    return 0;
                else
                    return int.Parse(row[0].ToString());
            }
        }

        /// <summary>
        /// Column 1 as text, or null for no row. Open, Remove and the context menu use null to mean
        /// there is nothing to act on.
        /// </summary>
        private string FocusedDesc {
            get {
                var row = FocusedRow;
                if (row == null)
                    return null;
                else
                    return row[1].ToString();
            }
        }

        /// <summary>
        /// Reloads only when the box matches the saved setting. Otherwise it saves the box's value
        /// and calls itself once, and that call now matches. Example: saved false, user ticks the
        /// box, so the setting becomes true and the recursive call loads with an empty filter.
        /// </summary>
        void RefreshData(){
            CheckForLiveUpdates();

            if (cbAllUsers.Checked == ESignManagerAllUsers) {
                if (ESignMonitor.MonitorDocIDs.Count != 0) {
                    // Read before the reload so the same document can be refocused in the new
                    // table.
                    var oldFocused = FocusedID;
                    string filter;
                    if (cbAllUsers.Checked)
                        filter = "";
                    else {
                        // Restricts rows to the logged-in staff member's jobs.
                        filter = "staff_id = " + LoginStaffID;
                    }                    
                    m_tbl = Ply_sel_ESignDocs(filter, ESignMonitor.MonitorDocIDs);
                    using (DevExpress.Utils.WaitDialogForm form = new DevExpress.Utils.WaitDialogForm("Please Wait", "Retrieving Info.....")) {
                        gridControl1.DataSource = m_tbl;
                        // Finds the row with the previous id. When it is gone, or nothing was
                        // focused (id 0), ix is -1 and the grid keeps its default focus.
                        var ix = m_tbl.Rows.IndexOf(m_tbl.Select("id = " + oldFocused).FirstOrDefault());
                        if (ix != -1) {
                            gridView1.FocusedRowHandle = ix;
                            gridView1.SelectRow(ix);
                        }
                    }
                    gridView1.BestFitColumns();
                }
                else {
                    // With no monitored ids, the grid is emptied instead of queried.
                    m_tbl = null;
                    gridView1.Columns.Clear();
                }
                // Focus may have changed with the new data, so button states are recomputed.
                UpdateButtons();
            }
            else {
                ESignManagerAllUsers = cbAllUsers.Checked;
                UpdateButtons();
                RefreshData();
            }
        }

        private void frmESignMonitor_FormClosed(object sender, FormClosedEventArgs e){
            if (m_tbl != null) {
                m_tbl = null;
                gridView1.Columns.Clear();
            }
            // Empties the monitored ids, so a later manager shows an empty grid until ids are
            // added again.
            ESignMonitor.MonitorDocIDs = new List<string>();

            ESignManagerFormPos = FormPos;
            // The layout is saved before the helper is disposed, since Save needs it alive.
            ESignManagerFrmGrid = m_gridHelper.Save();
            m_gridHelper.Dispose();
            m_gridHelper = null;

            // Clearing the static reference makes the next ShowESignManager build a new form.
            m_frm = null;
        }

        private void btRefresh_Click(object sender, EventArgs e){
            RefreshData();
        }

        private void gridControl1_DoubleClick(object sender, EventArgs e){
            var pt = gridControl1.PointToClient(Control.MousePosition);
            GridView view = gridControl1.GetViewAt(pt) as GridView;
            if (view == null)
                return;
            // Clicks on the row indicator are ignored. Any other spot opens the focused document,
            // and btOpen_Click returns at once when nothing is focused.
            GridHitInfo hi = view.CalcHitInfo(pt);
            if (hi.HitTest != GridHitTest.RowIndicator)
                btOpen_Click(null, new EventArgs());
        }

        /// <summary>
        /// Reuses an open frmESign by loading the focused id into it. Otherwise it opens a new one
        /// with the id as its constructor argument. The extra "Requested" string is passed only
        /// when the row's staff id differs from LoginStaffID.
        /// </summary>
        private void btOpen_Click(object sender, EventArgs e){
            if (FocusedDesc == null)
                return;
            using (DevExpress.Utils.WaitDialogForm form = new DevExpress.Utils.WaitDialogForm("Please Wait", "Loading Document.....")) {
                var ClonedForm = MainForm.FindClonedForm<frmESign>(this);
                if (ClonedForm != null) {
                    ClonedForm.BringToFront();
                    ClonedForm.LoadDocID(FocusedID);
                }
                else {
                    if (LoginStaffID == FocusedRow.ESignStaffID()) {
                        FormMain.OpenClonedForm(typeof(frmESign), 
                            new Type[] { typeof(int) }, 
                            new object[] { FocusedID }, 
                            new string[] { FocusedDesc }, 
                            false);
                    } else {
                        FormMain.OpenClonedForm(typeof(frmESign), 
                            new Type[] { typeof(int) }, 
                            new object[] { FocusedID }, 
                            new string[] { FocusedDesc, "Requested" }, 
                            false);
                    }
                }
            }
        }

        /// <summary>
        /// The server delete comes first. The job is dropped locally and the grid reloaded only
        /// when DeleteJob reports success.
        /// </summary>
        private void btRemove_Click(object sender, EventArgs e) {
            if (FocusedDesc == null)
                return;
            if (MessageBox.Show("Remove the selected document?", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            using (DevExpress.Utils.WaitDialogForm form = new DevExpress.Utils.WaitDialogForm("Please Wait", "Removing Document.....")) {
                string ErrorMsg;
                if (!DeleteJob(FocusedID, out ErrorMsg))
                    MessageBox.Show("Failed to remove document job : " + ErrorMsg);
                else {
                    // Remembered so focus stays near the removed row. Example: 5 rows with the
                    // last (4) removed leaves 4 rows, so 4 ≥ 4 and ix becomes 3.
                    var ix = gridView1.FocusedRowHandle;
                    // FocusedID still names the removed document here, since nothing has moved
                    // focus since the delete.
                    TempDeleteMonitorJob(FocusedID);
                    RefreshData();
                    if (gridView1.RowCount > 0) {
                        if (ix >= gridView1.RowCount)
                            ix = gridView1.RowCount - 1;
                        gridView1.FocusedRowHandle = ix;
                        gridView1.SelectRow(ix);
                    }
                }
            }
        }
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e) {
            var row = gridView1.GetDataRow(e.RowHandle);
            if (row == null)
                return;
            // Rows flagged unread are drawn bold; the rest keep the default font.
            var IsUnread = row.ESignIsUnread();
            if (IsUnread == true)
                e.Appearance.FontStyleDelta = FontStyle.Bold;
        }

        private void gridView1_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {

        }

        /// <summary>
        /// Enter opens only when a document is focused. Escape closes the form, and other keys are
        /// left to the grid.
        /// </summary>
        private void gridControl1_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                if (FocusedID > 0) {
                    e.Handled = true;
                    btOpen_Click(null, new EventArgs());
                }
            }
            else {
                if (e.KeyCode == Keys.Escape) {
                    e.Handled = true;
                    this.Close();
                }
            }
        }
        
        /// <summary>
        /// With no focused row the whole menu is suppressed, Refresh included.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            if (FocusedDesc == null) {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            UpdateButtons();
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            UpdateButtons();
        }

        /// <summary>
        /// Open and Remove need a focused document. Refresh and Close are never disabled here.
        /// </summary>
        void UpdateButtons() {
            var focusedid = FocusedID;
            btRemove.Enabled = (focusedid > 0);
            btOpen.Enabled = (focusedid > 0);
        }

        /// <summary>
        /// RefreshData sees the box differ from the saved setting, stores it and reloads.
        /// </summary>
        private void cbAllUsers_CheckedChanged(object sender, EventArgs e) {
            RefreshData();
        }

        private static frmESignManager m_frm;

        /// <summary>
        /// A new form is shown modeless, owned by Owner. Its SelectDocID is only stored, because no
        /// table has been loaded yet.
        /// </summary>
        public static void ShowESignManager(IWin32Window Owner, string SelectDocID = "") {
            if (m_frm == null) {
                m_frm = new frmESignManager() { SelectDocID = SelectDocID};
                m_frm.Show(Owner);
            } else {
                if (string.IsNullOrEmpty(SelectDocID) == false) {
                    m_frm.SelectDocID = SelectDocID;
                }
                m_frm.BringToFront();
            }
        }

        /// <summary>
        /// Does nothing when the manager is closed. Setting SelectDocID first focuses that row in
        /// the current table, so RefreshData reads it as the old focus and refocuses it in the
        /// reloaded table.
        /// </summary>
        public static void RefreshIfOnScreen(string SelectDocID = "") {
            if (m_frm != null) {
                if (string.IsNullOrEmpty(SelectDocID) == false) {
                    m_frm.SelectDocID = SelectDocID;
                }
                m_frm.RefreshData();
            }
        }

        private void btClose_Click(object sender, EventArgs e){
            Close();
        }

        private void HelpPanel1_OnLinkClicked(object sender, string LinkText) {
            FormMain.OpenScreen(typeof(frmHelp), new Type[] { typeof(string) }, new object[] { LinkText });
        }

        /// <summary>
        /// Owner is passed on as frmPatient; "as" yields null when Owner is another window type. If
        /// no row matches DocID, the row already focused is the one opened.
        /// </summary>
        public static void OpenCompletedESignDoc(IWin32Window Owner, int DocID, long? PerID) {
            ShowESignManager(Owner);
            // Selected once the refresh has loaded the rows, as a refresh keeps only the row focused before it.
            frmESignManager.RefreshIfOnScreen();
            m_frm.SelectDocID = DocID.ToString();
            m_frm.FocusedRow.OpenESignDoc(Owner as frmPatient);
        }

        /// <summary>
        /// Looks up the job row and sends its job code, per_id and staff_id in a DeleteJob request.
        /// The server's Success and ErrorMsg are returned. Any exception, including one surfaced by
        /// Result, becomes a formatted message and false.
        /// </summary>
        private static bool DeleteJob(int DocID, out string ErrorMsg) {
            try {
                var ESignJob = GetESignJobRow(DocID);
                if (ESignJob != null) {
                    // The URL comes from ESignServerURI passed through Nvl with a localhost
                    // service address.
                    var ESignServerUrl = ESignServerURI.Nvl("http://localhost:8080/clinic_office/service.asmx");
                    var Req = new ClinicOffice.ESignServer.DeleteJobRequest(new ClinicOffice.ESignServer.DeleteJobRequestBody() {
                        JobCode = ESignJob.Field<string>("jobcode").Nvl(""),
                        per_id = ESignJob.Field<Int64?>("per_id"),
                        staff_id = ESignJob.Field<Int64?>("staff_id")
                    });

                    ClinicOffice.ESignServer.ServiceClient svc;
                    // A URL starting "https:/" picks the HTTPS SOAP endpoint configuration;
                    // anything else uses plain HTTP.
                    if (ESignServerUrl.StartsWith("https:/") == true)
                        svc = new ClinicOffice.ESignServer.ServiceClient(
                            ClinicOffice.ESignServer.ServiceClient.EndpointConfiguration.ServiceHttpsSoap,
                            ESignServerUrl);
                    else
                        svc = new ClinicOffice.ESignServer.ServiceClient(
                            ClinicOffice.ESignServer.ServiceClient.EndpointConfiguration.ServiceHttpSoap,
                            ESignServerUrl);
                    var Resp = svc.DeleteJobAsync(Req.Body);
                    // Blocks the calling UI thread until the server replies.
                    var Result = Resp.Result;
                    ErrorMsg = Result.ErrorMsg;
                    return Result.Success;
                } else
                    ErrorMsg = "Id not found";
                return true;
            }
            catch (Exception x) {
                ErrorMsg = FormatException(x);
                return false;
            }
        }

        /// <summary>
        /// Called from cESignMonitor.OnLogOff. It only drops the reference and does not close an
        /// open form, so the next ShowESignManager builds a new instance.
        /// </summary>
        public static void CleanUp() {
            m_frm = null;
        }

        /// <summary>
        /// components owns the context menu and image collection created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The context menu items share the button click handlers, so Open, Refresh and Remove
        /// behave the same from either place.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.cbAllUsers = new DevExpress.XtraEditors.CheckEdit();
            this.btOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.HelpPanel1 = new DraraTix.HelpPanel();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAllUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.cbAllUsers);
            this.pnlBottom.Controls.Add(this.btOpen);
            this.pnlBottom.Controls.Add(this.btRemove);
            this.pnlBottom.Controls.Add(this.btRefresh);
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 421);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(784, 40);
            this.pnlBottom.TabIndex = 3;
            // 
            // cbAllUsers
            // 
            this.cbAllUsers.Location = new System.Drawing.Point(336, 11);
            this.cbAllUsers.Name = "cbAllUsers";
            this.cbAllUsers.Properties.Caption = "All Users";
            this.cbAllUsers.Size = new System.Drawing.Size(100, 19);
            this.cbAllUsers.TabIndex = 3;
            this.cbAllUsers.CheckedChanged += new System.EventHandler(this.cbAllUsers_CheckedChanged);
            // 
            // btOpen
            // 
            this.btOpen.Location = new System.Drawing.Point(8, 8);
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(100, 24);
            this.btOpen.TabIndex = 0;
            this.btOpen.Text = "Open";
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // btRemove
            // 
            this.btRemove.Location = new System.Drawing.Point(114, 8);
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(100, 24);
            this.btRemove.TabIndex = 1;
            this.btRemove.Text = "Remove";
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Location = new System.Drawing.Point(220, 8);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(100, 24);
            this.btRefresh.TabIndex = 2;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(676, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(100, 24);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 30);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(584, 391);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpen,
            this.toolStripMenuItem2,
            this.miRefresh,
            this.miRemove});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 76);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Size = new System.Drawing.Size(124, 22);
            this.miOpen.Text = "Open";
            this.miOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(121, 6);
            // 
            // miRefresh
            // 
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.Size = new System.Drawing.Size(124, 22);
            this.miRefresh.Text = "Refresh";
            this.miRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // miRemove
            // 
            this.miRemove.Name = "miRemove";
            this.miRemove.Size = new System.Drawing.Size(124, 22);
            this.miRemove.Text = "Remove";
            this.miRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawEmptyForeground);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(784, 30);
            this.captionBar1.TabIndex = 1;
            // 
            // HelpPanel1
            // 
            this.HelpPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.HelpPanel1.Location = new System.Drawing.Point(584, 30);
            this.HelpPanel1.Name = "HelpPanel1";
            this.HelpPanel1.Size = new System.Drawing.Size(200, 391);
            this.HelpPanel1.TabIndex = 2;
            this.HelpPanel1.OnLinkClicked += this.HelpPanel1_OnLinkClicked;
            // 
            // frmESignManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.HelpPanel1);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmESignManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Sign Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmESignMonitor_FormClosed);
            this.Shown += new System.EventHandler(this.frmESignMonitor_Shown);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbAllUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
