/*
 * Shows a card list of appointments given by ID, captioned as copied appointments, with the source
 * appointment linked at the top. Setting AppIDs clears any row filter, stores the IDs and reloads.
 * RefreshData queries Diary with type, staff and state names, then fills a clashes field on each
 * card from cDiaryFuncs.GetClashingAppDescs. Menu items, Enter, Delete and double-click act on the
 * focused card. Undo Copy hands the whole ID list to ApptBookFuncs.UndoCopyApps and then closes
 * the hosting dock panel. Card colours show whether each appointment is still to come, started
 * earlier today or is older.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking;
using System.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Base;

using Elevate.ElevateDB.Data;
using ZenleVo;
using ZenleVo._ZenleVoApp;
using LannoTec;
using CO_DB;

namespace ClinicOffice {
    /// <summary>
    /// The IChangeObserver handler is empty. The list changes only when AppIDs is set, Refresh is
    /// clicked or a delete from this list succeeds.
    /// </summary>
    public class ucBlockApptCopyResults : DevExpress.XtraEditors.XtraUserControl, IChangeObserver {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miLocateApp;
        private System.Windows.Forms.ToolStripMenuItem miDeleteApp;
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_staff;
        private DevExpress.XtraGrid.Columns.GridColumn col_room;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.TransLinkLabel transLinkLabel1;
        private DevExpress.XtraGrid.Columns.GridColumn col_start;
        private DevExpress.XtraGrid.Columns.GridColumn col_apptype;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn col_clashes;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btClose;
        /// <summary>
        /// Holds the last query result, with the added col_clashes column; the grid shows its
        /// default view.
        /// </summary>
        private DataTable m_tbl;
        private string m_dateFormat;
        /// <summary>
        /// The appointment named in the Copied from link; it may be null.
        /// </summary>
        private cApp m_srcApp;
        private System.Windows.Forms.LinkLabel lbSrcAppDesc;
        /// <summary>
        /// The IDs that are listed and that Undo Copy passes on; RefreshData requires them to be
        /// set.
        /// </summary>
        private List<long> m_appIDs;
        private DevExpress.XtraEditors.SimpleButton btUndoCopy;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a caption bar, a top panel with the source link and a Refresh link, the card
        /// grid with its context menu, and a bottom panel with Undo Copy and Close. It also wires
        /// up the handlers below.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miLocateApp = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteApp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
            this.col_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_start = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_apptype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_staff = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_room = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_clashes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbSrcAppDesc = new System.Windows.Forms.LinkLabel();
            this.transLinkLabel1 = new DraraTix.TransLinkLabel();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btUndoCopy = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 52);
            this.gridControl1.MainView = this.cardView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemMemoEdit1});
            this.gridControl1.Size = new System.Drawing.Size(400, 312);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.cardView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miLocateApp,
                this.miDeleteApp,
                this.toolStripMenuItem1,
                this.miPrint});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(190, 76);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miLocateApp
            // 
            this.miLocateApp.Name = "miLocateApp";
            this.miLocateApp.Size = new System.Drawing.Size(189, 22);
            this.miLocateApp.Text = "&Locate Appointment";
            this.miLocateApp.Click += new System.EventHandler(this.miLocateApp_Click);
            // 
            // miDeleteApp
            // 
            this.miDeleteApp.Name = "miDeleteApp";
            this.miDeleteApp.Size = new System.Drawing.Size(189, 22);
            this.miDeleteApp.Text = "&Delete Appointment";
            this.miDeleteApp.Click += new System.EventHandler(this.miDeleteApp_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(186, 6);
            // 
            // miPrint
            // 
            this.miPrint.Name = "miPrint";
            this.miPrint.Size = new System.Drawing.Size(189, 22);
            this.miPrint.Text = "&Print";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // cardView1
            // 
            this.cardView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.col_id,
                this.col_start,
                this.col_apptype,
                this.col_staff,
                this.col_room,
                this.col_clashes});
            this.cardView1.FocusedCardTopFieldIndex = 0;
            this.cardView1.GridControl = this.gridControl1;
            this.cardView1.Name = "cardView1";
            this.cardView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.cardView1.CustomDrawCardCaption += new DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventHandler(this.cardView1_CustomDrawCardCaption);
            this.cardView1.CustomDrawCardField += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardField);
            this.cardView1.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldValue);
            this.cardView1.CustomDrawCardFieldCaption += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldCaption);
            this.cardView1.CustomCardCaptionImage += new DevExpress.XtraGrid.Views.Card.CardCaptionImageEventHandler(this.cardView1_CustomCardCaptionImage);
            this.cardView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.cardView1_CustomColumnDisplayText);
            this.cardView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cardView1_KeyDown);
            this.cardView1.DoubleClick += new System.EventHandler(this.cardView1_DoubleClick);
            // 
            // col_id
            // 
            this.col_id.Caption = "Appt Ref";
            this.col_id.FieldName = "appid";
            this.col_id.Name = "col_id";
            this.col_id.Visible = true;
            this.col_id.VisibleIndex = 0;
            // 
            // col_start
            // 
            this.col_start.Caption = "Start";
            this.col_start.FieldName = "appstart";
            this.col_start.Name = "col_start";
            this.col_start.Visible = true;
            this.col_start.VisibleIndex = 1;
            // 
            // col_apptype
            // 
            this.col_apptype.Caption = "Type";
            this.col_apptype.FieldName = "aptname";
            this.col_apptype.Name = "col_apptype";
            this.col_apptype.Visible = true;
            this.col_apptype.VisibleIndex = 2;
            // 
            // col_staff
            // 
            this.col_staff.Caption = "Practitioner";
            this.col_staff.FieldName = "stfocc_name";
            this.col_staff.Name = "col_staff";
            this.col_staff.Visible = true;
            this.col_staff.VisibleIndex = 3;
            // 
            // col_room
            // 
            this.col_room.Caption = "Room";
            this.col_room.FieldName = "statename";
            this.col_room.Name = "col_room";
            this.col_room.Visible = true;
            this.col_room.VisibleIndex = 4;
            // 
            // col_clashes
            // 
            this.col_clashes.Caption = "Clashes";
            this.col_clashes.ColumnEdit = this.repositoryItemMemoEdit1;
            this.col_clashes.FieldName = "col_clashes";
            this.col_clashes.Name = "col_clashes";
            this.col_clashes.Visible = true;
            this.col_clashes.VisibleIndex = 5;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.transLinkLabel1);
            this.panel1.Controls.Add(this.lbSrcAppDesc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 28);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Copied from:";
            // 
            // lbSrcAppDesc
            // 
            this.lbSrcAppDesc.AutoSize = true;
            this.lbSrcAppDesc.Location = new System.Drawing.Point(78, 7);
            this.lbSrcAppDesc.Name = "lbSrcAppDesc";
            this.lbSrcAppDesc.Size = new System.Drawing.Size(0, 13);
            this.lbSrcAppDesc.TabIndex = 1;
            this.lbSrcAppDesc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSrcAppDesc_LinkClicked);
            // 
            // transLinkLabel1
            // 
            this.transLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.transLinkLabel1.Location = new System.Drawing.Point(340, 7);
            this.transLinkLabel1.Name = "transLinkLabel1";
            this.transLinkLabel1.Size = new System.Drawing.Size(56, 13);
            this.transLinkLabel1.TabIndex = 2;
            this.transLinkLabel1.Text = "Refresh";
            this.transLinkLabel1.Click += new System.EventHandler(this.lbRefresh_Click);
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(400, 24);
            this.captionBar1.TabIndex = 3;
            this.captionBar1.Text = "Copied Appointments";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btUndoCopy);
            this.panel2.Controls.Add(this.btClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 364);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 36);
            this.panel2.TabIndex = 2;
            // 
            // btUndoCopy
            // 
            this.btUndoCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btUndoCopy.Location = new System.Drawing.Point(232, 7);
            this.btUndoCopy.Name = "btUndoCopy";
            this.btUndoCopy.Size = new System.Drawing.Size(80, 23);
            this.btUndoCopy.TabIndex = 0;
            this.btUndoCopy.Text = "&Undo Copy";
            this.btUndoCopy.Click += new System.EventHandler(this.btUndoCopy_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(316, 7);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(80, 23);
            this.btClose.TabIndex = 1;
            this.btClose.Text = "&Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // ucBlockApptCopyResults
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucBlockApptCopyResults";
            this.Size = new System.Drawing.Size(400, 400);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ucBlockApptCopyResults() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the focused card's DataRow, or null when nothing is focused or the row is not a
        /// DataRowView.
        /// </summary>
        private DataRow GetFocusedRow() {
            ColumnView V = cardView1;
            DataRowView DV = V.GetFocusedRow() as DataRowView;
            if (DV != null)
                return DV.Row;
            return null;
        }

        /// <summary>
        /// With null, only the field changes and the link keeps its old text.
        /// </summary>
        public void SetSrcApp(cApp App) {
            m_srcApp = App;
            if (App != null)
                lbSrcAppDesc.Text = App.Description + " " + SollaNex.FormatDate(App.start);
        }

        public List<long> AppIDs {
            get { return m_appIDs; }
            // Clears any DataView row filter and refreshes every view before storing the new IDs
            // and querying, so an old filter cannot hide the new rows.
            set {
                if (gridControl1.DataSource is DataView) {
                    DataView DV = gridControl1.DataSource as DataView;
                    DV.RowFilter = "";
                }
                foreach (BaseView V in gridControl1.ViewCollection)
                    V.RefreshData();

                m_appIDs = value;
                RefreshData();
            }
        }

        public void OnChangeNotification(cChangeInfo[] Infos) {
        }

        public bool HasRecords {
            get { return true; }
        }

        /// <summary>
        /// Rebuilds the table with one row per listed ID, ordered by start. Each row carries the
        /// type name, the practitioner, and, in the Room column, the state name reached through the
        /// staff record.
        /// </summary>
        public void RefreshData() {
            PSExc.Assert(m_appIDs != null);

            m_tbl = cDBUtils.cDBSelect("appid,appstart,aptname,stfocc_name,statename", "Diary JOIN AppointmentType ON Diary.[appaptid]=AppointmentType.[aptid] LEFT JOIN Staff_Occurrence ON Diary.[appstaffid]=Staff_occurrence.[stfocc_id] LEFT JOIN staff_table ON Staff_Occurrence.[stfocc_stfid]=staff_table.[stfid] LEFT JOIN State ON staff_table.[stfstaid]=State.[stateid]",
                                    "appid IN(" + eLib.JoinToString(m_appIDs, ",", false) + ")", "appstart");
            m_dateFormat = PSSettingsUtils.GetString(PSApp.TheApp, "DateFormat");

            if (!m_tbl.Columns.Contains("col_clashes"))
                m_tbl.Columns.Add("col_clashes", typeof(string));

            foreach (DataRow R in m_tbl.Rows) {
                long appid = ZenleVo.cDataTypeUtils.ObjectToLong(R["appid"]);

                string clashes = "";
                R["col_clashes"] = "";
                // The widest span and -1 for staff and room set no limits of their own. Each row
                // therefore gets every clash description the search returns for that appointment,
                // one per line.
                foreach (string clashdesc in cDiaryFuncs.GetClashingAppDescs(appid, DateTime.MinValue, DateTime.MaxValue, -1, -1)) {
                    if (clashes != "")
                        clashes += eLib.CrLf;
                    clashes += clashdesc;
                }
                R["col_clashes"] = clashes;
            }

            // Captions, read-only flags and the start sort are set on the first bind only; later
            // refreshes just rebind the new table's view.
            if (gridControl1.DataSource == null) {
                gridControl1.DataSource = m_tbl.DefaultView;

                col_id.Caption = "Appt Ref";
                col_id.OptionsColumn.AllowEdit =
                    col_staff.OptionsColumn.AllowEdit =
                    col_room.OptionsColumn.AllowEdit =
                    col_room.OptionsColumn.AllowEdit =
                    col_staff.OptionsColumn.AllowEdit =
                    col_room.OptionsColumn.AllowEdit =
                    col_start.OptionsColumn.AllowEdit =
                    col_apptype.OptionsColumn.AllowEdit =
                    col_clashes.OptionsColumn.AllowEdit = false;
                col_id.Visible = col_staff.Visible = col_room.Visible = col_start.Visible = col_apptype.Visible = col_clashes.Visible = true;
                col_start.SortIndex = 0;
                col_start.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            else
                gridControl1.DataSource = m_tbl.DefaultView;
        }

        /// <summary>
        /// With exactly one card, that card is focused before the grid takes focus.
        /// </summary>
        public void Flash() {
            if (cardView1.RowCount == 1)
                cardView1.FocusedRowHandle = 0;
            gridControl1.Focus();
        }

        /// <summary>
        /// Enter locates and Delete deletes the focused card's appointment. The key press is
        /// suppressed so the grid does not also handle it.
        /// </summary>
        private void cardView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                e.SuppressKeyPress = true;
                miLocateApp_Click(this, null);
            }
            else if (e.KeyCode == Keys.Delete) {
                e.SuppressKeyPress = true;
                miDeleteApp_Click(this, null);
            }
        }

        /// <summary>
        /// When there is only one card, its caption is drawn PeachPuff.
        /// </summary>
        private void cardView1_CustomDrawCardCaption(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventArgs e) {
            if (cardView1.RowCount == 1) {
                e.Appearance.BackColor = System.Drawing.Color.PeachPuff;
            }
        }

        /// <summary>
        /// Colours every card field: starts after now are LightBlue, starts earlier today (after
        /// the end of yesterday) are PeachPuff, and older ones keep the default. At 10:00, for
        /// example, an 08:00 start today is PeachPuff.
        /// </summary>
        private void VGrid_CustomDraw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            DataRow R = cardView1.GetDataRow(e.RowHandle);
            if (R != null) {
                DateTime a = ZenleVo.cDataTypeUtils.ObjectToDateTime(R["appstart"]);
                if (a > DateTime.Now) {
                    e.Appearance.BackColor = System.Drawing.Color.LightBlue;
                }
                else if (a > cDateTime.EndOfYesterday) {
                    e.Appearance.BackColor = System.Drawing.Color.PeachPuff;
                }
            }
        }

        private void cardView1_CustomDrawCardField(object sender, RowCellCustomDrawEventArgs e) {
            VGrid_CustomDraw(e);
        }

        private void cardView1_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            VGrid_CustomDraw(e);
        }

        private void cardView1_CustomDrawCardFieldCaption(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            VGrid_CustomDraw(e);
        }

        private void cardView1_DoubleClick(object sender, EventArgs e) {
            miLocateApp_Click(this, null);
        }

        private void miLocateApp_Click(object sender, EventArgs e) {
            DataRow R = GetFocusedRow();
            if (R != null)
                ApptBookFuncs.DisplayAppointment(GetParentDockPanel(), cDataTypeUtils.ObjectToLong(R["appid"]));
        }

        /// <summary>
        /// No person ID is passed. The list reloads only when the appointment was actually deleted,
        /// not when it was retained.
        /// </summary>
        private void miDeleteApp_Click(object sender, EventArgs e) {
            DataRow R = GetFocusedRow();
            if (R != null) {
                long app_id = cDataTypeUtils.ObjectToLong(R["appid"]);
                if (cDiaryFuncs.PromptDeleteOrCancelApp(app_id, null))
                    RefreshData();
            }
        }

        /// <summary>
        /// Pops up the print templates registered under this control's full type name; with the
        /// null handler, the items carry no click action from here.
        /// </summary>
        private void miPrint_Click(object sender, EventArgs e) {
            cMisc.BuildPrintMenuForClass(PSApp.TheApp.Ribbon, null, this.GetType().ToString(), null);
        }

        /// <summary>
        /// The dock panel is either the parent or the grandparent; Close and Undo Copy close
        /// whichever is found.
        /// </summary>
        private DockPanel GetParentDockPanel() {
            DockPanel P = Parent as DockPanel;
            if (P == null)
                P = Parent.Parent as DockPanel;
            return P;
        }

        /// <summary>
        /// Each caption image needs the stored Diary row, because appinfbar is not among the listed
        /// columns; its flags supply the image.
        /// </summary>
        private void cardView1_CustomCardCaptionImage(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionImageEventArgs e) {
            DataRow R = cardView1.GetDataRow(e.RowHandle);
            if (R != null) {
                long app_id = cDataTypeUtils.ObjectToLong(R["appid"]);
                R = PSDBNavigator.LastRecordSelectByID("Diary", app_id);
                if (R != null) {
                    PatientInfoBarFlags F = new PatientInfoBarFlags(cDataTypeUtils.ObjectToInt16(R["appinfbar"]));

                    e.Image = F.Image;
                }
            }
        }

        private void lbRefresh_Click(object sender, EventArgs e) {
            RefreshData();
        }

        /// <summary>
        /// HasRecords is always true, so all three items stay enabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            bool rec = HasRecords;

            miLocateApp.Enabled =
                miDeleteApp.Enabled =
                miPrint.Enabled = rec;
        }

        private void cardView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e) {
            if (e.Column.FieldName == "appstart") {
                e.DisplayText = eLib.FormatDateTime(cDataTypeUtils.ObjectToDateTime(e.Value));
            }
        }

        private void btClose_Click(object sender, EventArgs e) {
            GetParentDockPanel().Close();
        }

        /// <summary>
        /// Undo gets the full ID list, not only the focused card, and the panel closes afterwards.
        /// </summary>
        private void btUndoCopy_Click(object sender, EventArgs e) {
            ApptBookFuncs.UndoCopyApps(m_appIDs);
            GetParentDockPanel().Close();
        }

        private void lbSrcAppDesc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (m_srcApp != null)
                ApptBookFuncs.ViewAppDetails(m_srcApp.ID);
        }
    }
}
