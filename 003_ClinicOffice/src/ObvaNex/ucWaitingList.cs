/*
 * Shows the waiting list as cards in a grid, loaded from waitinglists with patient or entity
 * names. An entry is booked by dragging its card onto the scheduler that shares a container with
 * this control's dock panel. RefreshData reloads the table for the current staff filter, and
 * EditWaitingList change notifications trigger it. A drag starts in MouseMove once the pointer
 * leaves the drag rectangle around the point recorded in MouseDown. AppDropCallback, passed with
 * the drag data, removes the booked row from the loaded table and moves the staff filter to the
 * booked staff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using System.Windows.Forms;
using COLib;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using System.Data;
using System.Collections;
using ZenleVo;
using DevExpress.XtraBars.Docking;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using ClinicOffice;

namespace ObvaNex
{
    /// <summary>
    /// Registered as an IChangeObserver, so OnChangeNotification receives change batches from
    /// elsewhere in the program.
    /// </summary>
    public class ucWaitingList : DevExpress.XtraEditors.XtraUserControl, IChangeObserver  
    {
        /// <summary>
        /// The table currently bound to the grid. AppDropCallback removes booked rows from it
        /// directly, and RefreshData replaces it.
        /// </summary>
        System.Data.DataTable m_tbl;
        List<long> m_StaffIDs;
        /// <summary>
        /// True while RefreshData runs; OnChangeNotification ignores notifications that arrive
        /// then.
        /// </summary>
        bool m_refreshing;

        /// <summary>
        /// Set only by a left button press on a card and cleared after a drag starts. Non-null
        /// means a drag may begin on the next mouse move.
        /// </summary>
        DevExpress.XtraGrid.Views.Card.ViewInfo.CardHitInfo hitInfo;
        int m_draggedRowHandle;

        IContainer components = null;
        DevExpress.XtraGrid.GridControl gridControl1;
        Panel panel1;
        DevExpress.XtraEditors.CheckEdit cbDisplayNotes;
        ImageList imageList1;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem miOpen;
        ToolStripMenuItem miDelete;
        CardView cardView1;
        DevExpress.XtraEditors.ComboBoxEdit edStaffFilter;
        Label label1;
        ToolStripSeparator toolStripMenuItem1;
        ToolStripMenuItem miNew;
        DevExpress.XtraGrid.Columns.GridColumn col_id;
        DevExpress.XtraGrid.Columns.GridColumn col_duration;
        DevExpress.XtraGrid.Columns.GridColumn col_staff;
        DevExpress.XtraGrid.Columns.GridColumn col_room;
        DevExpress.XtraGrid.Columns.GridColumn col_notes;
        RepositoryItemMemoEdit repositoryItemMemoEdit1;
        DevExpress.XtraGrid.Columns.GridColumn col_apptype;
        ToolStripSeparator toolStripMenuItem2;
        ToolStripMenuItem miPrint;
        DevExpress.XtraGrid.Columns.GridColumn col_patient;
        ToolStripMenuItem miOpenPatient;
        ToolStripSeparator toolStripMenuItem3;
        DevExpress.XtraEditors.CheckEdit cbDisplayTel;
        DevExpress.XtraGrid.Columns.GridColumn col_telephone;
        DevExpress.XtraGrid.Columns.GridColumn col_worktel;
        DevExpress.XtraGrid.Columns.GridColumn col_mobile;
        ToolStripMenuItem miSetAsActivePatient;
        DraraTix.CaptionBar captionBar1;
        DraraTix.TransLinkLabel transLinkLabel1;

        public ucWaitingList()
        {
            InitializeComponent();

            DraraTix.LookAndFeel.DevExGlobals.SetTitle(captionBar1);

            hitInfo = null;
        }

        /// <summary>
        /// Returns the DataRow of the first selected card, or null when nothing is selected.
        /// </summary>
        System.Data.DataRow GetFocusedRow()
        {
            if (cardView1.GetSelectedRows().Length == 0)
                return null;
            return cardView1.GetDataRow(cardView1.GetSelectedRows()[0]);
        }

        private void cardView1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        void cardView1_CustomDrawCardCaption(object sender, CardCaptionCustomDrawEventArgs e)
        {
        }

        private void VGrid_CustomDraw(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        void cardView1_CustomDrawCardField(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        void cardView1_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        void cardView1_CustomDrawCardFieldCaption(object sender, RowCellCustomDrawEventArgs e)
        {
        }

        void cardView1_DoubleClick(object sender, EventArgs e)
        {
        }

        void cbDisplayNotes_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies both check boxes, so toggling Telephone also re-applies the Notes setting.
        /// Starting from i = 0, ++i puts notes at VisibleIndex 1.
        /// </summary>
        void cbDisplayTel_CheckedChanged(object sender, EventArgs e)
        {
            int i = 0;
            if (cbDisplayNotes.Checked)
            {
                cardView1.Columns["notes"].Visible = true;
                cardView1.Columns["notes"].VisibleIndex = ++i;
            }
            else
                cardView1.Columns["notes"].Visible = false;

            if (cbDisplayTel.Checked)
            {
                col_telephone.Visible = true;
                col_worktel.Visible = true;
                col_mobile.Visible = true;
            }
            else
            {
                col_telephone.Visible = false;
                col_worktel.Visible = false;
                col_mobile.Visible = false;
            }
        }

        void miOpen_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After the editor closes, a SelectedStaff other than -1 becomes the filter, and the list
        /// is reloaded either way.
        /// </summary>
        void miNew_Click(object sender, EventArgs e)
        {
            frmWaitingListEditor frm = new frmWaitingListEditor();
            frm.SetStaffFilter(StaffFilter);
            frm.NewMode(frm.SelectedStaff);
            frm.ShowDialog();
            if (frm.SelectedStaff != -1)
                edStaffFilter.EditValue = frm.SelectedStaff;
            RefreshData();
        }

        /// <summary>
        /// Deletes by the id of the first selected card, only after the user confirms, then
        /// reloads.
        /// </summary>
        void miDelete_Click(object sender, EventArgs e)
        {
            if (cardView1.GetSelectedRows().Length == 0)
                return;
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Are you sure wish to delete the selected entry?", "Confirm deletion", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            COLib.CDBMisc.ExecNonQuery("delete from waitinglists where id=:id", "id", GetFocusedRow()["id"]);
            RefreshData();
        }

        /// <summary>
        /// Previews a new report with the print-margin warning and status dialog turned off.
        /// </summary>
        void miPrint_Click(object sender, EventArgs e)
        {
            DevExpress.XtraReports.UI.XtraReport frm = new DevExpress.XtraReports.UI.XtraReport();

            frm.ShowPrintMarginsWarning = false;
            frm.ShowPrintStatusDialog = false;
            frm.ShowPreview();
        }

        /// <summary>
        /// Gives -1, meaning no filter, whenever the combo's value is not a boxed long, including
        /// when it is null.
        /// </summary>
        long StaffFilter
        {
            get
            {
                if (edStaffFilter.EditValue is long)
                    return (long)edStaffFilter.EditValue;
                return -1;
            }
            set { edStaffFilter.EditValue = value; }
        }

        /// <summary>
        /// Walks up the Parent chain to the nearest DockPanel and returns null if there is none.
        /// </summary>
        DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
        {
            Control c = Parent;
            while (c != null && !(c is DockPanel))
                c = c.Parent;
            return c as DockPanel;
        }

        /// <summary>
        /// With the default of -1 there is no filter. With a staff id, only entries whose who_book
        /// is null or equals that id are kept. The subject for the notes join is person_id when
        /// list is 0 and person_id_2 otherwise, and forenames falls back to the entity name. Rows
        /// are ordered by creation time.
        /// </summary>
        DataTable LoadWaitingListTable(long STAFFFILTER=-1)
        {
            DataTable Tbl;
            string sql;
            ArrayList MoreParams = new ArrayList();

            sql = "select a.id,a.detail,a.notes,a.duration,f.note_1,a.color, " +
                "a.list, a.person_id as person_id, a.staff_id, a.room_id, " +
                "row_name_l img_filename, " +
                "coalesce(p.forenames, e.name) forenames, p.surname, coalesce(p2.forenames, e2.name) forenames_2, surname_2 " +
                "from waitinglists a " +
                "left outer join people subj on (case when a.list=0 then a.person_id else a.person_id_2 end)= subj.id " +
                "left outer join patient p on a.person_id=p.id " +
                "left outer join entity e on a.person_id=e.id " +
                "left outer join patient p2 on a.person_id_2=p2.id " +
                "left outer join entity e2 on a.person_id_2=e2.id " +
                "left outer join notes f on f.per_id=subj.id and f.name='relationship history' " +
                "left outer join repos_mt_path im on (a.picture_path=im.full_path_l and im.row_view=true) " +
                "left outer join file_details on im.row_id=file_details.row_id ";

            MoreParams.Clear();
            if (STAFFFILTER != -1)
            {
                sql = sql + " where (a.who_book is null or a.who_book=:staff_id1)";
                MoreParams.Add("staff_id1"); MoreParams.Add(STAFFFILTER);
            }
            sql = sql + " order by a.created";
            // The userid value goes in alongside the name and value pairs gathered in MoreParams.
            Tbl = COLib.CDBMisc.ExecSql(sql, "userid", ClinicOffice.Globals.SessionStaffID,MoreParams);
            return Tbl;
        }

        void edStaffFilter_EditValueChanged(object sender, EventArgs e)
        {
        }

        void cardView1_CustomCardCaptionImage(object sender, CardCaptionImageEventArgs e)
        {
        }

        void lbRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Skips infos for which isOpaqueSrc(this) is true. The first EditWaitingList info triggers
        /// one refresh and Flash, and the rest of the batch is ignored.
        /// </summary>
        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            if (m_refreshing)
                return;
            foreach (cChangeInfo Info in Infos)
            {
                if (Info.isOpaqueSrc(this))
                    continue;

                if (Info.Type == eChangeType.EditWaitingList)
                {
                    RefreshData();
                    Flash();
                    return;
                }
            }
        }

        public bool HasRecords { get { return true; } }

        /// <summary>
        /// Saves the card view layout under the WAITINGLIST1:cardView1 key.
        /// </summary>
        public void SaveSettings()
        {
            COLib.StaffSetting.staffsetting.SaveLayout("WAITINGLIST1:cardView1", cardView1);

        }

        /// <summary>
        /// m_refreshing is cleared before ReadWriteGridControl runs. The phone columns are then
        /// hidden whatever cbDisplayTel shows, until that box is toggled again.
        /// </summary>
        public void RefreshData()
        {
            m_refreshing = true;
            long STAFFFILTER;
            STAFFFILTER = StaffFilter;
            m_tbl = LoadWaitingListTable(STAFFFILTER);
            gridControl1.DataSource = m_tbl;
            gridControl1.RefreshDataSource();
            m_refreshing = false;
            this.Cursor = Cursors.Default;
            COLib.StaffSetting.staffsetting.ReadWriteGridControl("WAITINGLIST1", gridControl1, true);
            col_telephone.Visible = false;
            col_worktel.Visible = false;
            col_mobile.Visible = false;
        }

        public void Flash()
        {
        }

        void miOpenPatient_Click(object sender, EventArgs e)
        {
        }

        void miSetAsActivePatient_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Drag state is reset on every press, and is kept only for a left press inside a card,
        /// along with that card's row handle.
        /// </summary>
        void gridControl1_MouseDown(object sender, MouseEventArgs e)
        {
            hitInfo = null;
                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                    return;
                hitInfo = cardView1.CalcHitInfo(e.Location);
                if (hitInfo.InCard)
                {
                    m_draggedRowHandle = hitInfo.RowHandle;
                }
                else
                    hitInfo = null;
        }

        /// <summary>
        /// A drag starts once the pointer has moved at least SystemInformation.DragSize from the
        /// press point on either axis. With a 4 by 4 drag size, moving 4 pixels sideways is enough.
        /// </summary>
        void gridControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None)
            {
                if (hitInfo != null)
                {
                    if (Math.Abs(e.X - hitInfo.HitPoint.X) >= SystemInformation.DragSize.Width || Math.Abs(e.Y - hitInfo.HitPoint.Y) >= SystemInformation.DragSize.Height)
                    {
                        MouseButtons dragButton = e.Button;
                        // GetParentDockPanel is called on each use and must find a dock panel.
                        // First throws InvalidOperationException if that panel's parent holds no
                        // SchedulerControl.
                        DevExpress.XtraScheduler.SchedulerDragData data = GetDragData(m_draggedRowHandle);

                        // "Flash" the Schedule panel to prompt the user to move the cursor over the target appointment
                        this.GetParentDockPanel().FlashTimes = 500;
                        this.GetParentDockPanel().Flash();
                        // The desktop is shown only when the dock panel sits on a DesktopForm.
                        DesktopForm dtf = this.GetParentDockPanel().FindForm() as DesktopForm;
                        if (dtf != null)
                            dtf.ShowDesktop();
                        // The scheduler is the one beside the dock panel, in the diary that holds both.
                        SchedulerDragHelper.DoDragDrop(this.GetParentDockPanel().Parent.Controls.OfType<SchedulerControl>().First(), data, dragButton);
                            
                        // We're done with the drag, throw away the data we saved
                        hitInfo = null;
                    }
                }
            }
         }

        /// <summary>
        /// A DBNull staff_id or room_id is a class instance, so it maps to -1, while a real long is
        /// a value type and is kept. A duration of 30 becomes a 30-minute span. The name argument
        /// is the literal "name".
        /// </summary>
        DevExpress.XtraScheduler.SchedulerDragData GetDragData(int RowHandle)
        {
            DataRow r = cardView1.GetDataRow(RowHandle);
            return new DevExpress.XtraScheduler.SchedulerDragData(
            (long)r["person_id"],
                    "name",  
                    r["detail"] as string,
                    r["notes"] as string,
                    TimeSpan.FromMinutes((double)((int)r["duration"])),
                    r["staff_id"].GetType().IsClass?-1: (long)r["staff_id"],
                    r["room_id"].GetType().IsClass?-1:(long)r["room_id"],
                    AppDropCallback
                    );
        }

        public bool AppDropCallback(DateTime start,long staff_id,long room_id)
        {
            // The removed row is the first selected card, not the one in m_draggedRowHandle.
            // Setting the filter causes no reload, because edStaffFilter_EditValueChanged does
            // nothing.
            int rowHandle = cardView1.GetRowHandle(cardView1.GetSelectedRows()[0]);
            // Remove the row from the grid without reloading the data.
            m_tbl.Rows.Remove(cardView1.GetDataRow(rowHandle));
            if (staff_id != -1)
                edStaffFilter.EditValue = staff_id;
            this.Cursor = Cursors.Default;

            return true;
        }

        /// <summary>
        /// The effect is set to Move only when CanDrop accepts the data; otherwise it is left
        /// unchanged.
        /// </summary>
        void gridControl1_DragOver(object sender, DragEventArgs e)
        {
            DragDropEffects effect = DragDropEffects.Move;
            if (SchedulerDragHelper.CanDrop(e, out effect))
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// The wait cursor stays on when drag data is present and DoDragDrop's result is used as
        /// the effect. Without drag data the cursor is restored at once.
        /// </summary>
        void gridControl1_DragDrop(object sender, DragEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (SchedulerDragHelper.GetDragData(e.Data) != null)
                e.Effect = SchedulerDragHelper.DoDragDrop(e);
            else
            {
                this.Cursor = Cursors.Default;
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid accepts drops and uses the context menu. The id, staff, room, notes and phone
        /// columns are added without being made visible, so they stay hidden until code shows them.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.edStaffFilter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDisplayNotes = new DevExpress.XtraEditors.CheckEdit();
            this.cbDisplayTel = new DevExpress.XtraEditors.CheckEdit();
            this.transLinkLabel1 = new DraraTix.TransLinkLabel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.cardView1 = new CardView();
            this.col_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_patient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_apptype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_duration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_staff = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_room = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_telephone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_worktel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_mobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            this.imageList1 = new ImageList(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.miOpen = new ToolStripMenuItem();
            this.miOpenPatient = new ToolStripMenuItem();
            this.miSetAsActivePatient = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.miNew = new ToolStripMenuItem();
            this.miDelete = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.miPrint = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.edStaffFilter.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbDisplayNotes.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbDisplayTel.Properties)).BeginInit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.cardView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new Size(300, 30);
            this.captionBar1.Text = "Waiting List";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.transLinkLabel1);
            this.panel1.Controls.Add(this.cbDisplayTel);
            this.panel1.Controls.Add(this.cbDisplayNotes);
            this.panel1.Controls.Add(this.edStaffFilter);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(300, 56);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Staff:";
            // 
            // edStaffFilter
            // 
            this.edStaffFilter.Location = new Point(50, 6);
            this.edStaffFilter.Name = "edStaffFilter";
            this.edStaffFilter.Size = new Size(160, 20);
            this.edStaffFilter.EditValueChanged += new EventHandler(this.edStaffFilter_EditValueChanged);
            // 
            // cbDisplayNotes
            // 
            this.cbDisplayNotes.Location = new Point(6, 32);
            this.cbDisplayNotes.Name = "cbDisplayNotes";
            this.cbDisplayNotes.Properties.Caption = "Notes";
            this.cbDisplayNotes.Size = new Size(70, 19);
            this.cbDisplayNotes.CheckedChanged += new EventHandler(this.cbDisplayNotes_CheckedChanged);
            // 
            // cbDisplayTel
            // 
            this.cbDisplayTel.Location = new Point(80, 32);
            this.cbDisplayTel.Name = "cbDisplayTel";
            this.cbDisplayTel.Properties.Caption = "Telephone";
            this.cbDisplayTel.Size = new Size(90, 19);
            this.cbDisplayTel.CheckedChanged += new EventHandler(this.cbDisplayTel_CheckedChanged);
            // 
            // transLinkLabel1
            // 
            this.transLinkLabel1.Location = new Point(220, 9);
            this.transLinkLabel1.Name = "transLinkLabel1";
            this.transLinkLabel1.Size = new Size(60, 16);
            this.transLinkLabel1.Text = "Refresh";
            this.transLinkLabel1.Click += new EventHandler(this.lbRefresh_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.AllowDrop = true;
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.cardView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemMemoEdit1 });
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.cardView1 });
            this.gridControl1.MouseDown += new MouseEventHandler(this.gridControl1_MouseDown);
            this.gridControl1.MouseMove += new MouseEventHandler(this.gridControl1_MouseMove);
            this.gridControl1.DragOver += new DragEventHandler(this.gridControl1_DragOver);
            this.gridControl1.DragDrop += new DragEventHandler(this.gridControl1_DragDrop);
            // 
            // cardView1
            // 
            this.cardView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.col_id,
                this.col_patient,
                this.col_apptype,
                this.col_duration,
                this.col_staff,
                this.col_room,
                this.col_notes,
                this.col_telephone,
                this.col_worktel,
                this.col_mobile});
            this.cardView1.GridControl = this.gridControl1;
            this.cardView1.Name = "cardView1";
            this.cardView1.OptionsBehavior.Editable = false;
            this.cardView1.OptionsView.ShowQuickCustomizeButton = false;
            this.cardView1.KeyDown += new KeyEventHandler(this.cardView1_KeyDown);
            this.cardView1.DoubleClick += new EventHandler(this.cardView1_DoubleClick);
            this.cardView1.CustomDrawCardCaption += new CardCaptionCustomDrawEventHandler(this.cardView1_CustomDrawCardCaption);
            this.cardView1.CustomDrawCardField += new RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardField);
            this.cardView1.CustomDrawCardFieldValue += new RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldValue);
            this.cardView1.CustomDrawCardFieldCaption += new RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldCaption);
            this.cardView1.CustomCardCaptionImage += new CardCaptionImageEventHandler(this.cardView1_CustomCardCaptionImage);
            // 
            // col_id
            // 
            this.col_id.Caption = "ID";
            this.col_id.FieldName = "id";
            this.col_id.Name = "col_id";
            // 
            // col_patient
            // 
            this.col_patient.Caption = "Patient";
            this.col_patient.FieldName = "forenames";
            this.col_patient.Name = "col_patient";
            this.col_patient.Visible = true;
            this.col_patient.VisibleIndex = 0;
            // 
            // col_apptype
            // 
            this.col_apptype.Caption = "Type";
            this.col_apptype.FieldName = "detail";
            this.col_apptype.Name = "col_apptype";
            this.col_apptype.Visible = true;
            this.col_apptype.VisibleIndex = 1;
            // 
            // col_duration
            // 
            this.col_duration.Caption = "Duration";
            this.col_duration.FieldName = "duration";
            this.col_duration.Name = "col_duration";
            this.col_duration.Visible = true;
            this.col_duration.VisibleIndex = 2;
            // 
            // col_staff
            // 
            this.col_staff.Caption = "Staff";
            this.col_staff.FieldName = "staff_id";
            this.col_staff.Name = "col_staff";
            // 
            // col_room
            // 
            this.col_room.Caption = "Room";
            this.col_room.FieldName = "room_id";
            this.col_room.Name = "col_room";
            // 
            // col_notes
            // 
            this.col_notes.Caption = "Notes";
            this.col_notes.ColumnEdit = this.repositoryItemMemoEdit1;
            this.col_notes.FieldName = "notes";
            this.col_notes.Name = "col_notes";
            // 
            // col_telephone
            // 
            this.col_telephone.Caption = "Telephone";
            this.col_telephone.FieldName = "telephone";
            this.col_telephone.Name = "col_telephone";
            // 
            // col_worktel
            // 
            this.col_worktel.Caption = "Work";
            this.col_worktel.FieldName = "work_telephone";
            this.col_worktel.Name = "col_worktel";
            // 
            // col_mobile
            // 
            this.col_mobile.Caption = "Mobile";
            this.col_mobile.FieldName = "mobile";
            this.col_mobile.Name = "col_mobile";
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.miOpen,
                this.miOpenPatient,
                this.miSetAsActivePatient,
                this.toolStripMenuItem1,
                this.miNew,
                this.miDelete,
                this.toolStripMenuItem2,
                this.miPrint,
                this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Text = "Open";
            this.miOpen.Click += new EventHandler(this.miOpen_Click);
            // 
            // miOpenPatient
            // 
            this.miOpenPatient.Name = "miOpenPatient";
            this.miOpenPatient.Text = "Open Patient";
            this.miOpenPatient.Click += new EventHandler(this.miOpenPatient_Click);
            // 
            // miSetAsActivePatient
            // 
            this.miSetAsActivePatient.Name = "miSetAsActivePatient";
            this.miSetAsActivePatient.Text = "Set as Active Patient";
            this.miSetAsActivePatient.Click += new EventHandler(this.miSetAsActivePatient_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // miNew
            // 
            this.miNew.Name = "miNew";
            this.miNew.Text = "New";
            this.miNew.Click += new EventHandler(this.miNew_Click);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new EventHandler(this.miDelete_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // miPrint
            // 
            this.miPrint.Name = "miPrint";
            this.miPrint.Text = "Print";
            this.miPrint.Click += new EventHandler(this.miPrint_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // ucWaitingList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucWaitingList";
            this.Size = new Size(300, 500);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.edStaffFilter.Properties)).EndInit();
            ((ISupportInitialize)(this.cbDisplayNotes.Properties)).EndInit();
            ((ISupportInitialize)(this.cbDisplayTel.Properties)).EndInit();
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.cardView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
