/*
 * Shows recalls as cards in a DevExpress card view, with an options panel that chooses which
 * recalls appear and which fields the cards show. Every filter change, menu action, key command
 * and recall change notification ends in RefreshData, which hands the table, the static person id
 * and the option controls by reference to ApplicationLogic.RefreshRecallView, unless
 * m_suppressRefresh is set. Editing opens frmRecall and saves only on OK, deleting goes through
 * cRecalls.SetupRecordForEditing(id).Delete(), and dragging a card toward the schedule goes
 * through the scheduler drag-drop controller with AppDropCallback as the drop handler. Static
 * helpers read a person's recalls, turn them into text lines, and remove recalls that a new
 * appointment satisfies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DraraTix;
using CO_Plugin;
using ZenleVo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.VCalendar;
using DevExpress.XtraScheduler.Drawing;
using ClinicOffice;

namespace ObvaNex
{
    public class ucRecalls : DevExpress.XtraEditors.XtraUserControl, IChangeObserver
    {
        #region properties

        /// <summary>
        /// Passed by reference to RefreshRecallView, which may replace the table the cards are
        /// bound to.
        /// </summary>
        private System.Data.DataTable m_tbl;
        /// <summary>
        /// When true, RefreshData returns at once, so options can change without reloading.
        /// </summary>
        private bool m_suppressRefresh; // temporarily suppress Data Refresh

        /// <summary>
        /// Nullable; passed by reference to RefreshRecallView on every refresh.
        /// </summary>
        private long? m_static_per_id;
        private System.Drawing.Font m_boldFont;
        /// <summary>
        /// the individual for which the control is static showing
        /// recalls
        /// </summary>
        public long? StaticPerID
        {
            [System.Diagnostics.DebuggerStepThrough()]get
            {
                return m_static_per_id;
            }
            [System.Diagnostics.DebuggerStepThrough()]set
            {
                m_static_per_id = value;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the container that owns the image list and context menu.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]protected override void Dispose(bool disposing)
        {
            if (disposing&&components is not null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.lbRefresh = new DraraTix.TransLinkLabel();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.cbShowMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rbPatient = new DevExpress.XtraEditors.CheckEdit();
            this.edPatient = new MyPerLookupEdit();
            this.cbActivePatient = new DevExpress.XtraEditors.CheckEdit();
            this.rbShow = new DevExpress.XtraEditors.CheckEdit();
            this.cbOnlyShowNoReminder = new DevExpress.XtraEditors.CheckEdit();
            this.cbDisplayNotes = new DevExpress.XtraEditors.CheckEdit();
            this.cbDisplayTel = new DevExpress.XtraEditors.CheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
            this.col_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_patient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_recalldate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_apptype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_staff = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_duration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_tel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_worktel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_mobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_per_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenPatientRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.miSetAsActivePatient = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miDeleteExpiredRecalls = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1: the title, with the Refresh link on it
            // 
            this.captionBar1.Controls.Add(this.lbRefresh);
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Caption = "Recalls";
            this.captionBar1.Size = new System.Drawing.Size(300, 30);
            this.lbRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lbRefresh.Location = new System.Drawing.Point(234, 8);
            this.lbRefresh.Name = "lbRefresh";
            this.lbRefresh.Size = new System.Drawing.Size(60, 16);
            this.lbRefresh.Text = "Refresh";
            // 
            // pnlOptions: which recalls, and which fields the cards show
            // 
            this.pnlOptions.Controls.AddRange(new System.Windows.Forms.Control[] { this.cbShowMode, this.rbPatient, this.edPatient, this.cbActivePatient,
                this.rbShow, this.cbOnlyShowNoReminder, this.cbDisplayNotes, this.cbDisplayTel });
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(300, 144);
            this.cbShowMode.Location = new System.Drawing.Point(6, 6);
            this.cbShowMode.Name = "cbShowMode";
            this.cbShowMode.Properties.Items.AddRange(new object[] { "ALL RECALL DATES", "DUE/OVERDUE", "RECALLS FOR SELECTED PATIENT" });
            this.cbShowMode.Size = new System.Drawing.Size(250, 20);
            this.cbShowMode.EditValue = "ALL RECALL DATES";
            this.rbPatient.Location = new System.Drawing.Point(6, 30);
            this.rbPatient.Name = "rbPatient";
            this.rbPatient.Properties.Caption = "Recalls for the patient:";
            this.rbPatient.Size = new System.Drawing.Size(170, 19);
            this.cbActivePatient.Location = new System.Drawing.Point(180, 30);
            this.cbActivePatient.Name = "cbActivePatient";
            this.cbActivePatient.Properties.Caption = "Active patient";
            this.cbActivePatient.Size = new System.Drawing.Size(110, 19);
            this.rbShow.Location = new System.Drawing.Point(6, 76);
            this.rbShow.Name = "rbShow";
            this.rbShow.Properties.Caption = "Also show recalls for";
            this.rbShow.Size = new System.Drawing.Size(250, 19);
            this.cbOnlyShowNoReminder.Location = new System.Drawing.Point(6, 98);
            this.cbOnlyShowNoReminder.Name = "cbOnlyShowNoReminder";
            this.cbOnlyShowNoReminder.Properties.Caption = "Only those with no reminder sent";
            this.cbOnlyShowNoReminder.Size = new System.Drawing.Size(250, 19);
            this.cbDisplayNotes.Location = new System.Drawing.Point(6, 120);
            this.cbDisplayNotes.Name = "cbDisplayNotes";
            this.cbDisplayNotes.Properties.Caption = "Notes";
            this.cbDisplayNotes.Size = new System.Drawing.Size(70, 19);
            this.cbDisplayTel.Location = new System.Drawing.Point(80, 120);
            this.cbDisplayTel.Name = "cbDisplayTel";
            this.cbDisplayTel.Properties.Caption = "Telephone";
            this.cbDisplayTel.Size = new System.Drawing.Size(90, 19);
            this.edPatient.Enabled = false;
            this.edPatient.Location = new System.Drawing.Point(24, 52);
            this.edPatient.Name = "edPatient";
            this.edPatient.Size = new System.Drawing.Size(232, 20);
            this.cbActivePatient.Enabled = false;
            this.cbOnlyShowNoReminder.Enabled = false;
            // 
            // gridControl1, cardView1: a card a recall
            // 
            this.gridControl1.AllowDrop = true;
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.cardView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemMemoEdit1, this.repositoryItemCheckEdit1 });
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.cardView1 });
            this.cardView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.col_id, this.col_patient, this.col_recalldate, this.col_apptype,
                this.col_staff, this.col_duration, this.col_notes, this.col_tel, this.col_worktel, this.col_mobile, this.col_per_id });
            this.cardView1.GridControl = this.gridControl1;
            this.cardView1.Name = "cardView1";
            this.cardView1.OptionsBehavior.Editable = false;
            this.col_id.Caption = "ID";
            this.col_id.FieldName = "id";
            this.col_id.Name = "col_id";
            this.col_patient.Caption = "Patient";
            this.col_patient.FieldName = "patient";
            this.col_patient.Name = "col_patient";
            this.col_patient.Visible = true;
            this.col_patient.VisibleIndex = 0;
            this.col_recalldate.Caption = "Recall date";
            this.col_recalldate.FieldName = "recall_date";
            this.col_recalldate.Name = "col_recalldate";
            this.col_recalldate.Visible = true;
            this.col_recalldate.VisibleIndex = 1;
            this.col_apptype.Caption = "Type";
            this.col_apptype.FieldName = "apptype";
            this.col_apptype.Name = "col_apptype";
            this.col_apptype.Visible = true;
            this.col_apptype.VisibleIndex = 2;
            this.col_staff.Caption = "Staff";
            this.col_staff.FieldName = "staff";
            this.col_staff.Name = "col_staff";
            this.col_staff.Visible = true;
            this.col_staff.VisibleIndex = 3;
            this.col_duration.Caption = "Duration";
            this.col_duration.FieldName = "duration";
            this.col_duration.Name = "col_duration";
            this.col_duration.Visible = true;
            this.col_duration.VisibleIndex = 4;
            this.col_notes.Caption = "Notes";
            this.col_notes.FieldName = "notes";
            this.col_notes.Name = "col_notes";
            this.col_tel.Caption = "Telephone";
            this.col_tel.FieldName = "tel";
            this.col_tel.Name = "col_tel";
            this.col_worktel.Caption = "Work";
            this.col_worktel.FieldName = "worktel";
            this.col_worktel.Name = "col_worktel";
            this.col_mobile.Caption = "Mobile";
            this.col_mobile.FieldName = "mobile";
            this.col_mobile.Name = "col_mobile";
            this.col_per_id.Caption = "Patient ID";
            this.col_per_id.FieldName = "per_id";
            this.col_per_id.Name = "col_per_id";
            this.col_notes.ColumnEdit = this.repositoryItemMemoEdit1;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miEdit, this.miOpenPatientRecord, this.miSetAsActivePatient, this.toolStripMenuItem2, this.miNew, this.miDelete, this.toolStripMenuItem3, this.miDeleteExpiredRecalls, this.toolStripMenuItem4, this.miPrint });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.miEdit.Name = "miEdit";
            this.miEdit.Text = "Edit";
            this.miEdit.Click += new System.EventHandler(this.miEdit_Click);
            this.miOpenPatientRecord.Name = "miOpenPatientRecord";
            this.miOpenPatientRecord.Text = "Open Patient Record";
            this.miOpenPatientRecord.Click += new System.EventHandler(this.miOpenPatientRecord_Click);
            this.miSetAsActivePatient.Name = "miSetAsActivePatient";
            this.miSetAsActivePatient.Text = "Set as Active Patient";
            this.miSetAsActivePatient.Click += new System.EventHandler(this.miSetAsActivePatient_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.miNew.Name = "miNew";
            this.miNew.Text = "New";
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            this.miDelete.Name = "miDelete";
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.miDeleteExpiredRecalls.Name = "miDeleteExpiredRecalls";
            this.miDeleteExpiredRecalls.Text = "Delete Expired Recalls";
            this.miDeleteExpiredRecalls.Click += new System.EventHandler(this.miDeleteExpiredRecalls_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.miPrint.Name = "miPrint";
            this.miPrint.Text = "Print";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // ucRecalls
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucRecalls";
            this.Size = new System.Drawing.Size(300, 500);
            this.pnlOptions.ResumeLayout(false);
            this.ResumeLayout(false);

            // The handlers, once the controls hold their first values.
            this.lbRefresh.Click += new System.EventHandler(this.lbRefresh_Click);
            this.cbShowMode.EditValueChanged += new System.EventHandler(this.cbShowMode_EditValueChanged);
            this.rbPatient.CheckedChanged += new System.EventHandler(this.rbShow_CheckedChanged);
            this.rbShow.CheckedChanged += new System.EventHandler(this.rbShow_CheckedChanged);
            this.edPatient.OnPerChanged += this.edPatient_OnPerChanged;
            this.cbActivePatient.CheckedChanged += new System.EventHandler(this.cbDisplayNotes_CheckedChanged);
            this.cbOnlyShowNoReminder.CheckedChanged += new System.EventHandler(this.cbOnlyShowNoReminder_CheckedChanged);
            this.cbDisplayNotes.CheckedChanged += new System.EventHandler(this.cbDisplayNotes_CheckedChanged);
            this.cbDisplayTel.CheckedChanged += new System.EventHandler(this.cbDisplayTel_CheckedChanged);
            this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
            this.gridControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseMove);
            this.gridControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragOver);
            this.gridControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragDrop);
            this.cardView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cardView1_KeyDown);
            this.cardView1.DoubleClick += new System.EventHandler(this.cardView1_DoubleClick);
            this.cardView1.CustomCardCaptionImage += new DevExpress.XtraGrid.Views.Card.CardCaptionImageEventHandler(this.cardView1_CustomCardCaptionImage);
            this.cardView1.CustomDrawCardCaption += new DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventHandler(this.cardView1_CustomDrawCardCaption);
            this.cardView1.CustomDrawCardField += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardField);
            this.cardView1.CustomDrawCardFieldCaption += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldCaption);
            this.cardView1.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldValue);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
        }
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.Panel pnlOptions;
        private DevExpress.XtraEditors.CheckEdit cbDisplayNotes;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_recalldate;
        private DevExpress.XtraGrid.Columns.GridColumn col_staff;
        private DevExpress.XtraGrid.Columns.GridColumn col_notes;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col_apptype;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private DevExpress.XtraGrid.Columns.GridColumn col_patient;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem miOpenPatientRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private DevExpress.XtraGrid.Columns.GridColumn col_per_id;
        private DevExpress.XtraEditors.ComboBoxEdit cbShowMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col_duration;
        private DevExpress.XtraEditors.CheckEdit cbDisplayTel;
        private DevExpress.XtraGrid.Columns.GridColumn col_tel;
        private DevExpress.XtraGrid.Columns.GridColumn col_worktel;
        private DevExpress.XtraGrid.Columns.GridColumn col_mobile;
        private System.Windows.Forms.ToolStripMenuItem miDeleteExpiredRecalls;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private DevExpress.XtraEditors.CheckEdit rbPatient;
        private DevExpress.XtraEditors.CheckEdit rbShow;
        private MyPerLookupEdit edPatient;
        /// <summary>
        /// Update the user interface to reflect the status of the Active Patient
        /// </summary>
        public void UpdateActivePatientState()
        {
            // Passes the request straight to the patient lookup control.
            edPatient.UpdateActivePatientState();
        }
        private DevExpress.XtraEditors.CheckEdit cbActivePatient;
        private System.Windows.Forms.ToolStripMenuItem miSetAsActivePatient;
        /// <summary>
        /// Reload because the Active Patient changed
        /// </summary>
        public void OnActivePatientChanged()
        {
            // Changing the active patient can change which recalls qualify, so the list is
            // reloaded.
            RefreshData();
        }

        #region constructor

        /// <summary>
        /// Runs InitializeComponent, which attaches the handlers only after the controls hold their
        /// first values, then adjusts captions and colours.
        /// </summary>
        public ucRecalls()
        {
            InitializeComponent();

            // Makes the Refresh link keep its normal colour while clicked.
            lbRefresh.ActiveLinkColor = lbRefresh.Color;
            // The wording includes the plural group name from the system options, and the caption
            // bar's field info reuses this text with the per_id field.
            rbShow.Text = "Also show recalls for " + cSystemOptions.PluralGroupName;

            captionBar1.Color = cSkin.PageTitleColor(false);
            captionBar1.fieldinfo = new cFieldInfo(rbShow.Text, "per_id");
        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit cbOnlyShowNoReminder;
        #region private fields
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.TransLinkLabel lbRefresh;

        private bool m_refreshing = false;
        /// <summary>
        /// Set on each left mouse down and read by MouseMove to decide whether a drag starts from a
        /// card.
        /// </summary>
        private DevExpress.XtraGrid.Views.Card.ViewInfo.CardHitInfo m_hitInfo;
        /// <summary>
        /// Remembered at mouse down, when the drag controller is enabled, and passed to the recall
        /// drop when a card is dropped on the schedule.
        /// </summary>
        private int m_draggedRowHandle;
        #endregion

        #region editing methods

        /// <summary>
        /// Maps the focused card to its DataRow; callers treat a null row as nothing to act on.
        /// </summary>
        private DataRow GetFocusedRow()
        {
            return cardView1.GetDataRow(cardView1.FocusedRowHandle);
        }

        /// <summary>
        /// Insert adds a recall, Delete removes the focused one with no confirmation, and Enter
        /// opens it in the recall dialog; each marks the key handled so the grid does not process
        /// it too.
        /// </summary>
        private void cardView1_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow row;
            if (e.KeyCode.Equals(Keys.Insert))
            {
                // Creates and loads a new recall, reloads the cards, then finds the new card by
                // id; a negative handle means it is not in the current filter, so nothing is
                // selected.
                cRecalls rec = cRecalls.AddNew().Load();
                RefreshData();
                int RowHandle = cardView1.LocateByValue("id", rec.id);
                if (RowHandle >= 0)
                {
                    cardView1.SelectCard(RowHandle);
                    // Puts focus on the staff field of the new card.
                    cardView1.FocusedColumn = col_staff;
                    cardView1.ShowEditor();
                    cardView1.CloseEditor();
                }
                e.Handled = true;
            }
            else if (e.KeyCode.Equals(Keys.Delete))
            {
                row = GetFocusedRow();
                if (row is not null)
                {
                    long id = Convert.ToInt64(row["id"]);
                    // The record is removed through its editing object, then the cards are
                    // reloaded so the deleted card disappears.
                    cRecalls.SetupRecordForEditing(id).Delete();
                    RefreshData();
                }
                e.Handled = true;
            }
            else if (e.KeyCode.Equals(Keys.Enter))
            {
                row = GetFocusedRow();
                if (row is not null)
                {
                    long id = Convert.ToInt64(row["id"]);
                    // The dialog is disposed after use; changes are saved through its ucRecall1
                    // and the list reloaded only when it closes with OK.
                    using (frmRecall frm = new frmRecall(id, false))
                    {
                        DialogResult result = frm.ShowDialog(this);
                        if (result.Equals(DialogResult.OK))
                        {
                            frm.ucRecall1.SaveRecord();
                            RefreshData();
                        }
                    }
                }
                e.Handled = true;
            }
        }


        /// <summary>
        /// Same as Enter, except the dialog is shown without an owner window.
        /// </summary>
        private void cardView1_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();

            if (row is not null)
            {
                long id = Convert.ToInt64(row["id"]);
                using (frmRecall frm = new frmRecall(id, false))
                {
                    DialogResult result = frm.ShowDialog();
                    if (result.Equals(DialogResult.OK))
                    {
                        frm.ucRecall1.SaveRecord();
                        RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Also wired to cbActivePatient; the option states are read during RefreshData, so a
        /// change only needs a reload.
        /// </summary>
        private void cbDisplayNotes_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void cbDisplayTel_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }
        #endregion

        #region menu commands
        private void miEdit_Click(object sender, System.EventArgs e)
        {
            DataRow row = GetFocusedRow();

            if (row is not null)
            {
                long id = Convert.ToInt64(row["id"]);
                using (frmRecall frm = new frmRecall(id, false))
                {
                    DialogResult result = frm.ShowDialog(this);
                    if (result.Equals(DialogResult.OK))
                    {
                        frm.ucRecall1.SaveRecord();
                        RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the Insert key: add, reload, then select and focus the new card if the
        /// filter shows it.
        /// </summary>
        private void miNew_Click(object sender, System.EventArgs e)
        {
            // load new recall but stay on this tab
            cRecalls rec = cRecalls.AddNew().Load();
            RefreshData();
            int RowHandle = cardView1.LocateByValue("id", rec.id);
            if (RowHandle >= 0)
            {
                cardView1.SelectCard(RowHandle);
                cardView1.FocusedColumn = col_staff;
                cardView1.ShowEditor();
                cardView1.CloseEditor();
            }
        }

        /// <summary>
        /// Deletes the focused recall without asking, as the Delete key does.
        /// </summary>
        private void miDelete_Click(object sender, System.EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row is not null)
            {
                long id = Convert.ToInt64(row["id"]);
                cRecalls.SetupRecordForEditing(id).Delete();
                RefreshData();
            }
        }

        /// <summary>
        /// Builds the recall dialog only to print it; it is never shown and is disposed afterwards.
        /// </summary>
        private void miPrint_Click(object sender, System.EventArgs e)
        {
            DataRow row = GetFocusedRow();

            if (row is not null)
            {
                long id = Convert.ToInt64(row["id"]);
                using (frmRecall frm = new frmRecall(id, false))
                {
                    frm.Print();
                }
            }
        }
        #endregion

        /// <summary>
        /// Walks three parents up and casts with as, so any other parent type gives null; the catch
        /// turns a missing parent in the chain into null as well.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
        {
            try
            {
                DevExpress.XtraBars.Docking.DockPanel parentDockPanel = this.Parent.Parent.Parent as DevExpress.XtraBars.Docking.DockPanel;
                return parentDockPanel;
            }
            catch
            {
                return null;
            }
        }
        #region cardView formatting

        /// <summary>
        /// Shows no image unless an alarm of the Recall reminder type exists for the row's Appt_id;
        /// then image 1 when the first alarm item is dismissed ("1") and image 0 when it is not.
        /// </summary>
        private void cardView1_CustomCardCaptionImage(object sender, CardCaptionImageEventArgs e)
        {
            e.Image = null;
            if (cAlarms.Exists(Convert.ToInt64(e.Row["Appt_id"]), eReminderTypes.Recall.ToString(), out var Arm))
            {
                if (Arm.items[0].dismissed == "1")
                {
                    e.Image = imageList1.Images[1];
                }
                else
                {
                    e.Image = imageList1.Images[0];
                }
            }
        }
       
        /// <summary>
        /// Manual reload from the caption bar link.
        /// </summary>
        private void lbRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void cardView1_CustomDrawCardCaption(object sender, CardCaptionCustomDrawEventArgs e)
        {
        }
        #endregion

        #region teeth
        private void VGrid_CustomDraw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        /// <summary>
        /// For the Img field, stored bytes are decoded as an LZW image and drawn in the cell shrunk
        /// by 2 pixels at top and bottom, so a 20-pixel-high cell at y=10 draws 16 pixels high from
        /// y=12; empty or missing bytes fall back to default drawing.
        /// </summary>
        private void cardView1_CustomDrawCardField(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.Equals("Img"))
            {
                DataRow row = this.cardView1.GetDataRow(e.RowHandle);
                byte[] b = row["Img"] as byte[];
                if (b is not null && b.Length > 0)
                {
                    Rectangle r = e.Bounds;
                    r.Inflate(0, -2);
                    Image img = CO_Plugin.cImageConversion.byteToImage(b, enumImageTypes.LZW);
                    e.Graphics.DrawImage(img, r);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// When the row has image bytes, an empty string is drawn over the tooth caption and the
        /// event is marked handled, so the caption shows blank.
        /// </summary>
        private void cardView1_CustomDrawCardFieldCaption(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.Equals("tooth"))
            {
                DataRow row = this.cardView1.GetDataRow(e.RowHandle);
                byte[] b = row["Img"] as byte[];
                if (b is not null && b.Length > 0)
                {
                    e.Appearance.DrawString(e.Cache, "", e.Bounds);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Paints the tooth field: for tooth 96 the default painter draws it; otherwise a row with
        /// image bytes draws the annotated image if the patient has a CLINICALIMG attachment, and a
        /// row without bytes looks up the patient's carious record for that tooth and may move it
        /// to another SOP.
        /// </summary>
        private void cardView1_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            #region teeth
            if (e.Column.FieldName.Equals("tooth"))
            {
                DataRow row = this.cardView1.GetDataRow(e.RowHandle);
                string s = row["tooth"].ToString();
                // The tooth value is read as text and converted to int for the tests below.
                int i = Convert.ToInt32(s);
                Rectangle r = e.Bounds;
                r.Inflate(0, -2);
                if (i == 96)
                {
                    e.Painter.DrawObject(e.Info);
                    e.Handled = true;
                }
                else
                {
                    byte[] b = row["Img"] as byte[];
                    if (b is not null && b.Length > 0)
                    {
                        // Only the presence of a matching attachment is checked; the carious
                        // record drawn is the first row found by this card's id.
                        object item1 = cTP.ExecuteScalar("SELECT att_id FROM table_patient_att WHERE per_id=" + Convert.ToInt64(row["per_id"]).ToString() + " AND reftable_code='CLINICALIMG'");
                        if (item1 is not null)
                        {
                            DataRow dr = cCarious.GetRecord(Convert.ToInt64(row["id"]), "table_carious", "table_caratt").Table.Rows[0];
                            cPsiImage psi = cPsiImage.getAnnotatedImage(b, dr as DataRow, "table_carious", "table_caratt");
                            psi.DrawBitmap(e.Graphics, r);
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // The tooth number goes in as a positional ? parameter, while per_id is
                        // joined into the SQL text.
                        object item1 = cTP.ExecuteScalar("SELECT id FROM table_carious WHERE per_id=" + Convert.ToInt64(row["per_id"]).ToString() + " AND tooth=?", new Parameter("dummy", ParameterType.Integer, i));
                        if (item1 is not null)
                        {
                            bool UsingTempImageRecord = false;
                            cCarious rec = cCarious.Load(Convert.ToInt64(item1));
                            // A record with no image is given sop_id 1 in memory and flagged, so
                            // the SOP update below is skipped and the record is not saved.
                            if (rec.Img is null)
                            {
                                // created by script but good enough to show using SOP 1
                                rec.sop_id = 1L;
                                UsingTempImageRecord = true;
                            }
                            e.Handled = true;
                            if (!UsingTempImageRecord)
                            {
                                object desired_sop = cTP.ExecuteScalar("SELECT sop_id FROM table_depdef WHERE deptype=" + cTP.pstring("SOP"));
                                // Uses the non-short-circuit &, so both tests run; the update
                                // happens only when the record has a nonzero SOP that differs from
                                // the one named in table_depdef.
                                if (rec.sop_id != Convert.ToInt64(desired_sop) & rec.sop_id != 0L)
                                {
                                    // Looks for the SOP one step above the current order and steps
                                    // down until one exists. Example: current order 3 tries 4,
                                    // then 3, 2 and 1; when the count reaches 0 the loop stops and
                                    // nothing is saved.
                                    int sop_order = rec.SOP.sop_order + 1;
                                    desired_sop = cTP.ExecuteScalar("SELECT sop_id FROM table_sop WHERE sop_order=?", new Parameter("order", ParameterType.Integer, sop_order));

                                    while (desired_sop is null)
                                    {
                                        sop_order -= 1;
                                        if (sop_order == 0)
                                        {
                                            break;
                                        }
                                        desired_sop = cTP.ExecuteScalar("SELECT sop_id FROM table_sop WHERE sop_order=?", new Parameter("order", ParameterType.Integer, sop_order));
                                    }

                                    if (desired_sop is not null)
                                    {
                                        rec.sop_id = Convert.ToInt64(desired_sop);
                                        // The record is saved from inside the paint handler
                                        // whenever a replacement SOP was found.
                                        rec.Save();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region edit appointments
        /// <summary>
        /// A row with per_id 0 has no patient yet, so a new patient is created and opened with
        /// basic patient tracking and appointment type 1; otherwise the existing patient's notes
        /// open. Either way the tracking view is shown if a form came back.
        /// </summary>
        private void miOpenPatientRecord_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row is null)
            {
                return;
            }
            long per_id = Convert.ToInt64(row["per_id"]);
            frmClinicalNotes frm;
            if (per_id == 0L)
            {
                cAppType apptype = cAppType.Load(1L);
                frm = CO_Client.OpenClinicalNotes(cPatientLookup.AddNewPatient() as cPerson, eTrackingTemplate.BasicPatientTracking, apptype);
            }
            else
            {
                frm = CO_Client.OpenClinicalNotes(per_id);
            }
            if (frm is not null)
            {
                frm.ShowNewClinicalRecord(eRecordType.TrackingView);
            }
        }
        #endregion

        #region  Filter Clicked
        private void cbShowMode_EditValueChanged(object sender, System.EventArgs e)
        {
            // The two list-wide modes disable the active-patient box and enable the telephone
            // option; the selected-patient mode does the reverse. The strings must match the items
            // added in InitializeComponent.
            if (cbShowMode.EditValue.Equals("ALL RECALL DATES"))
            {
                cbActivePatient.Enabled = false;
                cbDisplayTel.Enabled = true;
            }
            else if (cbShowMode.EditValue.Equals("DUE/OVERDUE"))
            {
                cbActivePatient.Enabled = false;
                cbDisplayTel.Enabled = true;
            }
            else
            {
                cbActivePatient.Enabled = true;
                cbDisplayTel.Enabled = false;
            }
            RefreshData();
        }
        #endregion

        /// <summary>
        /// The menu item is always enabled, and its text comes from the patient lookup control each
        /// time the menu opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            miSetAsActivePatient.Enabled = true;
            miSetAsActivePatient.Text = edPatient.SetActivePatientText;
        }

        #region IChangeObserver Members

        /// <summary>
        /// Reloads once for each info of the recall manager's change type, so a batch with three
        /// recall changes reloads three times, and a batch with none leaves the list alone.
        /// </summary>
        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            foreach (cChangeInfo info in Infos)
            {// only responds to a change in recalls
                if (info.changeinfotype.Equals(CO_Plugin.CO_Client.RecallMan.ChangeInfoType))
                {
                    RefreshData();
                }
            }
        }
        #endregion

        #region IRecord interface
        public bool HasRecords
        {
            get
            {
                return true;
            }
        }

        public void SaveSettings()
        {
        }
        #endregion

        /// <summary>
        /// All view state lives in the fields and controls passed by reference, so
        /// RefreshRecallView both reads the options and updates the table, caption and controls.
        /// </summary>
        public void RefreshData()
        {
            if (this.m_suppressRefresh)
            {
                return;
            }
            ObvaNex.ApplicationLogic.RefreshRecallView(ref this.m_tbl, ref this.m_static_per_id, ref this.captionBar1, ref this.rbPatient, ref this.rbShow, ref this.lbRefresh, this.cardView1,  ref this.cbDisplayNotes,  ref this.cbDisplayTel,  ref this.cbShowMode, ref this.edPatient, ref this.cbActivePatient, ref this.cbOnlyShowNoReminder);
        }
        /// <summary>
        /// Shared by rbPatient and rbShow, but only rbPatient.Checked is read; the mode change also
        /// fires cbShowMode_EditValueChanged when the value differs, so one toggle can reload
        /// twice.
        /// </summary>
        private void rbShow_CheckedChanged(object sender, EventArgs e)
        {
            edPatient.Enabled = this.rbPatient.Checked;
            cbOnlyShowNoReminder.Enabled = this.rbPatient.Checked;
            cbShowMode.EditValue = this.rbPatient.Checked ? "RECALLS FOR SELECTED PATIENT" : "ALL RECALL DATES";
            RefreshData();
        }

        /// <summary>
        /// After confirmation, every recall dated strictly before today is deleted one by one while
        /// the reader stays open, so a recall dated today is kept; the reader is closed before the
        /// reload.
        /// </summary>
        private void miDeleteExpiredRecalls_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "Delete Expired Recalls", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string sql = "SELECT id FROM table_recalls WHERE recall_date<" + cTP.pstring(DateTime.Today.ToString(cTP.StringDateFormat));
                IDataReader dr = cTP.ExecuteReader(sql);
                while (dr.Read())
                {
                    cRecalls.SetupRecordForEditing(Convert.ToInt64(dr[0])).Delete();
                }
                cTP.CloseReader(dr);

                RefreshData();
                MessageBox.Show("Done", "Delete Expired Recalls");
            }
        }

        /// <summary>
        /// Choosing a patient switches to the selected-patient mode; if the mode was different, its
        /// change handler reloads as well.
        /// </summary>
        private void edPatient_OnPerChanged(object sender, long? per_id)
        {
            cbShowMode.EditValue = "RECALLS FOR SELECTED PATIENT";
            RefreshData();
        }

        /// <summary>
        /// Makes the focused card's patient the active patient, with this control passed as the one
        /// making the change.
        /// </summary>
        private void miSetAsActivePatient_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row is null)
            {
                return;
            }
            cDBBaseRec.SetActivePatient(Convert.ToInt64(row["per_id"]), this);
        }

        #region drag drop

        /// <summary>
        /// Records the hit on each left press; only when the press lands in a card and the drag
        /// controller is enabled does it load the recall as copy data and remember the row handle.
        /// </summary>
        private void gridControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Left))
            {
                m_hitInfo = cardView1.CalcHitInfo(new Point(e.X, e.Y));
                if (m_hitInfo.InCard)
                {
                    if (cSchedulerDragDropManager.DragController.Enabled)
                    {
                        cSchedulerDragDropManager.DragController.DragType = DragType.Copy;
                        cSchedulerDragDropManager.DragController.DataType = cRecalls.clip.Format;
                        cSchedulerDragDropManager.DragController.CopyDataToDragController(GetDragData(m_hitInfo.RowHandle));
                        m_draggedRowHandle = m_hitInfo.RowHandle;
                    }
                }
            }
        }
        /// <summary>
        /// Each mouse move with the left button held over a card starts a drag aimed at the
        /// Schedule frames, with AppDropCallback handling the drop.
        /// </summary>
        private void gridControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Left) && m_hitInfo.InCard)
            {
                cCustomDragDropScheduler c = new cCustomDragDropScheduler(null);
                c.customdrop = this.AppDropCallback;
                c.CreateDrag(cSysMan.setOfFrames(eFrameType.Schedule), cRecalls.clip.Format, this.GetDragData(m_hitInfo.RowHandle), gridControl1);
            }
        }

        /// <summary>
        /// Loads the recall by the card's id and wraps its clip data with a visual adapter that
        /// shows the patient name.
        /// </summary>
        private SchedulerDragData GetDragData(int RowHandle)
        {
            cRecalls rec = cRecalls.Load(Convert.ToInt64(cardView1.GetDataRow(RowHandle)["id"]));
            return new SchedulerDragData(rec.Clip, new cRecallDragVisualAdapter(rec.PatientName));
        }

        /// <summary>
        /// Books the remembered recall at the dropped time, staff and room; the cards reload only
        /// when that succeeds, and the callback returns true in both cases.
        /// </summary>
        public bool AppDropCallback(DateTime start, long staff_id, long room_id)
        {
            if (cSchedDrop.doRecallDrop(gridControl1.FindForm(), start, staff_id, room_id, m_draggedRowHandle))
            {
                RefreshData();
            }
            return true;
        }
        /// <summary>
        /// Flags the parent tab page as drag source while dragging over the grid, and DragDrop
        /// clears the flag; a parent that is not a tab page is passed as null.
        /// </summary>
        private void gridControl1_DragOver(object sender, DragEventArgs e)
        {
            cSchedulerDragDropManager.DragController.SetIsDragSource(this.Parent as DevExpress.XtraTab.XtraTabPage, true);
        }
        private void gridControl1_DragDrop(object sender, DragEventArgs e)
        {
            cSchedulerDragDropManager.DragController.SetIsDragSource(this.Parent as DevExpress.XtraTab.XtraTabPage, false);
        }

        #endregion

        #region static methods

        /// <summary>
        /// Returns DataTable containing recalls due for an individual
        /// </summary>
        /// <param name="PerID">
        /// Unique person id (ID of individual)
        /// </param>
        /// <returns>
        /// DataTable of recalls
        /// </returns>
        public static DataTable GetPerRecalls(long PerID, long? ClinicID)
        {
            // Selects id, recall_date, staffcode, apptype and notes in that order;
            // GetPerRecallList reads columns 2 to 4 by position. The inner joins leave out recalls
            // with no matching staff or appointment type row.
            string sql = "SELECT " 
				+ cTP.sqlField("table_recalls", "id", null) 
				+ " ," 
				+ cTP.sqlField("table_recalls", "recall_date", null) 
				+ " ," 
				+ cTP.sqlField("table_staff", "staffcode", null) 
				+ ','
				+ cTP.sqlField("table_apptypes", "apptype", null)
				+ ','
				+ cTP.sqlField("table_recalls", "notes", null) 
				+ " FROM table_recalls "
                + "INNER JOIN table_staff ON table_staff.staff_id=table_recalls.staff_id "
                + "INNER JOIN table_apptypes ON table_apptypes.apptype_id=table_recalls.apptype_id";

            List<Parameter> Params = new List<Parameter>();
            {
                // The person filter always applies; the id goes in as a positional parameter.
                sql += " WHERE table_recalls.per_id=? ";
                Params.Add(new Parameter("per_id", ParameterType.Integer, PerID));
            }

            // A null ClinicID or AllClinics applies no clinic filter. Any other keeps the given
            // clinic's rows plus those with clinic_id 0.
            if (ClinicID is not null && ClinicID.Value != cClinicSettings.AllClinics)
            {
                sql += " AND (table_recalls.clinic_id=? OR table_recalls.clinic_id=0)";
                Params.Add(new Parameter("clinic_id",ParameterType.Integer,ClinicID.Value));
            }

            // Newest recalls by creation time come first.
            sql += " ORDER BY table_recalls.created DESC";
            DataTable tbl = new DataTable("table_recalls");
            cTP.FillTable(tbl, sql, Params);
            return tbl;
        }

        /// <summary>
        /// Same as the three-argument overload with no clinic filter.
        /// </summary>
        public static void GetPerRecallList(long PerID, List<string> lstDesc)
        {
            GetPerRecallList(PerID, null, lstDesc);
        }

        public static void GetPerRecallList(long PerID, long? ClinicID, List<string> lstDesc)
        {
            GetPerRecallList(PerID, ClinicID, null, lstDesc);
        }

        /// <summary>
        /// With RecallIDs null, a "RECALLID:" line with the id goes into lstDesc before each
        /// description, so each recall adds two lines; otherwise ids go to RecallIDs and lstDesc
        /// gets one description per recall.
        /// </summary>
        public static void GetPerRecallList(long PerID, long? ClinicID, List<long> RecallIDs, List<string> lstDesc)
        {
            DataTable tbl = GetPerRecalls(PerID, ClinicID);
            foreach (DataRow row in tbl.Rows)
            {
                if (RecallIDs is null)
                {
                    lstDesc.Add("RECALLID:" + Convert.ToInt64(row["id"]));
                }
                else
                {
                    RecallIDs.Add(Convert.ToInt64(row["id"]));
                }
                // The text starts with the date as day, full month name and year, then adds ",
                // type" with the appointment type, " with" and the staff code, and finally the
                // notes and a full stop, each part only when its column is not null.
                string s = "Recall for " + Convert.ToDateTime(row["recall_date"]).ToString("dd MMMM yyyy");
                if (row[3] != null && row[3] != System.DBNull.Value)
                {
                    s += ", type " + row[3].ToString();
                }
                if (row[2] != null && row[2] != System.DBNull.Value)
                {
                    s += " with " + row[2].ToString();
                }
                if (row[4] != null && row[4] != System.DBNull.Value)
                {
                    s += " " + row[4].ToString() + ".";
                }
                else
                {
                    s += ".";
                }
                lstDesc.Add(s);
            }
        }

        public static void CheckRecallsForNewApp(cApp app)
        {
            // Passes the appointment's ApptypeRow, which must carry the person id, apptype_id and
            // appointment_date read below.
            CheckRecallsForNewApp(app.ApptypeRow);
        }

        public static void CheckRecallsForNewApp(DataRow approw)
        {
            // Reads all of the person's recalls, earliest date first, with their type and staff.
            DataTable tbl = cTP.ExecuteReadOnly(
                "SELECT "
                + cTP.sqlField("table_recalls", "id", "recall_id")
                + ","
                + cTP.sqlField("table_recalls", "recall_date", null)
                + ","
                + cTP.sqlField("table_recalls", "notes", null)
                + ","
                + cTP.sqlField("table_recalls", "created", null)
                + ","
                + cTP.sqlField("table_apptypes", "apptype", null)
                + ","
                + cTP.sqlField("table_staff", "staffcode", null)
                + " FROM table_recalls "
                + "INNER JOIN table_apptypes ON table_apptypes.apptype_id=table_recalls.apptype_id "
                + "INNER JOIN table_staff ON table_staff.staff_id=table_recalls.staff_id "
                + "WHERE table_recalls.per_id=? "
                + "ORDER BY recall_date", "table_recalls", new Parameter("per_id", ParameterType.Integer, Convert.ToInt64(approw[cApp.field.PerID])));

            foreach (DataRow row in tbl.Rows)
            {
                // Takes the first child row of the "Apptypes" relation to get the recall's
                // appointment type id.
                DataRow ApptypeRow = row.GetChildRows("Apptypes")[0];
                if (Convert.ToInt64(approw["apptype_id"]) == Convert.ToInt64(ApptypeRow["apptype_id"]))
                {
                    DateTime dtRecall = Convert.ToDateTime(row["recall_date"]);

                    // A recall of the same type counts as satisfied when its date is before
                    // midnight three days after the appointment day. Example: for an appointment
                    // on day D, recalls on D+2 or on any earlier date qualify, and one on D+3 does
                    // not. Each satisfied recall is reported in a message box and then deleted by
                    // its recall_id.
                    if (dtRecall < Convert.ToDateTime(approw["appointment_date"]).Date.AddDays(3.0))
                    {
                        System.Text.StringBuilder msg = new System.Text.StringBuilder();
                        msg.AppendLine("This appointment satisfies a recall that was enered");
                        msg.Append("on " + Convert.ToDateTime(row["created"]).ToString(cTP.StringDateTimeFormat));
                        msg.AppendLine(", for which the recall date was " + dtRecall.ToString(cTP.StringDateFormat) + ". It was:");
                        msg.Append(row["notes"].ToString());
                        System.Windows.Forms.MessageBox.Show(msg.ToString(), "Recall Satisfied");
                        cRecalls.SetupRecordForEditing(Convert.ToInt64(row[0])).Delete();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Reloads so the reminder filter takes effect.
        /// </summary>
        private void cbOnlyShowNoReminder_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }
    }
}
