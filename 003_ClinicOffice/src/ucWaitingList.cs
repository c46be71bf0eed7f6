/*
 * Shows waiting-list treatment plans as cards in a grid, filtered by a staff member picked in a
 * combo box, and lets the user open, create, delete, print or drag a plan out as an appointment.
 * The constructor fills the staff combo and restores the filter and column-visibility choices from
 * UiRegistry; a staff change stores the choice and calls RefreshData. RefreshData runs LoadData,
 * which fetches the plans, keeps those starting today or later or with no start, and binds a
 * filtered copy to the grid as m_tbl. OnChangeNotification reloads when a treatment-plan change
 * concerns the shown rows, with m_isRefreshing marking a load in progress. A mouse down stores the
 * card that was hit, and a later left-button move past the drag threshold starts a drag built from
 * that card's appointment type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using static ClinicOffice.Globals;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using System.Threading.Tasks;

namespace ClinicOffice
{
    public partial class ucWaitingList : DevExpress.XtraEditors.XtraUserControl, IChangeObserver
    {
        /// <summary>
        /// Filtered copy bound to the grid; null until the first load, and read by printing and by
        /// OnChangeNotification's row lookup.
        /// </summary>
        DataTable m_tbl = null;
        /// <summary>
        /// Staff IDs linked to the current user; the ID at index i belongs to combo entry i + 1,
        /// since entry 0 stands for filter value 0.
        /// </summary>
        List<long> m_StaffIDs = null;
        /// <summary>
        /// True only while LoadData runs, so a record-id-0 notification arriving during a load does
        /// not start another reload.
        /// </summary>
        bool m_isRefreshing = false;
        /// <summary>
        /// Set on every mouse down and read on mouse move to decide whether a drag starts and from
        /// which card.
        /// </summary>
        CardHitInfo hitInfo = null;
        private int m_draggedRowHandle;

        /// <summary>
        /// Order matters: m_StaffIDs and the combo items must exist before the StaffFilter setter
        /// runs, because it searches m_StaffIDs and sets an index into those items.
        /// </summary>
        public ucWaitingList()
        {
            InitializeComponent();

            m_StaffIDs = User.GetUserLinkedStaffIDs(User.instance().id());
            StaffCheckedComboBoxController staffController = new StaffCheckedComboBoxController(User.GetUserLinkedStaff(User.instance().id()));
            edStaffFilter.Properties.Items.AddRange(staffController.NamesList.ToArray());
            if (edStaffFilter.Properties.Items.Count > 0)
                edStaffFilter.SelectedIndex = 0;

            cardView1.OptionsBehavior.EditorShowMode = DevExpress.XtraEditors.EditorShowMode.MouseDownFocused;

            // A stored value of 0 selects entry 0; a stored ID is looked up in m_StaffIDs, e.g. 42
            // with m_StaffIDs [17, 42] selects index 2.
            StaffFilter = Globals.UiRegistry["WaitingListStaffFilter", (long)0];
            // Notes default to shown (1) and telephones to hidden (0); the CheckedChanged handlers
            // apply the column visibility when the value changes.
            cbDisplayNotes.Checked = Globals.UiRegistry["WaitingListDisplayNotes", 1] == 1;
            cbDisplayTel.Checked = Globals.UiRegistry["WaitingListDisplayTel", 0] == 1;
        }

        /// <summary>
        /// Returns the first entry of GetSelectedRows rather than the focused card, or null when
        /// nothing is selected; with several cards selected only that first one is used.
        /// </summary>
        private DataRow GetFocusedRow()
        {
            int[] rowHandles = this.cardView1.GetSelectedRows();
            if (rowHandles.Length == 0)
                return null;
            return this.cardView1.GetDataRow(rowHandles[0]);
        }

        /// <summary>
        /// Delete removes only the first selected plan and skips a row whose id parses to 0; the
        /// row is not removed from m_tbl here, unlike in miDelete_Click.
        /// </summary>
        private void cardView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRow dr = GetFocusedRow();
                if (dr == null)
                    return;
                long id = PS.Parse.ParseInt64(dr["id"]);
                if (id == 0)
                    return;

                if (XtraMessageBox.Show(
                    Strings.DeleteRecord,
                    Strings.ConfirmDeletion,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                    return;

                // Child treatment_plan_items rows go first, then the apps row with the same id, so
                // no items are left pointing at a removed plan.
                MainForm.TheDB.executeNonQuery("delete from treatment_plan_items where treatment_plan_id=" + id);
                MainForm.TheDB.executeNonQuery("delete from apps where id=" + id);
                MainForm.UpdateModificationTick();

                // Besides the appointment update, a TreatmentPlans deletion is announced with
                // record id 0 and recorded in the history collector, which the menu delete does
                // not do.
                MainForm.DispatchChangeNotification(
                    typeof(ucWaitingList), ChangeType.Updated, ChangeArea.Appointments, 0, 0);
                MainForm.DispatchChangeNotification(
                    typeof(ucWaitingList), ChangeType.Deleted, ChangeArea.TreatmentPlans, 0, 0);
                HistoryLocalCollector.stageRecordDelete(
                    MainForm.GetCOUser(),
                    ChangeArea.TreatmentPlans,
                    id);
                HistoryLocalCollector.commitWork();
            }
        }

        /// <summary>
        /// For the staff field the caption text is drawn into bounds narrowed by 22 pixels, e.g. a
        /// 200-pixel caption gets 178 pixels of text, leaving the right edge free.
        /// </summary>
        private void cardView1_CustomDrawCardCaption(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "staff")
            {
                e.Appearance.DrawString(e.Cache, e.CardCaptionText, new System.Drawing.Rectangle(
                    e.CardCaptionBounds.Location,
                    new System.Drawing.Size(e.CardCaptionBounds.Width - 22, e.CardCaptionBounds.Height)));
                e.Handled = true;
            }
        }

        /// <summary>
        /// The numeric duration is turned into display text through the treatment-plan text hook
        /// and right-aligned.
        /// </summary>
        private void cardView1_CustomDrawCardField(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if(e.Column.FieldName == "duration")
            {
                e.DisplayText = GlobalUiHooks.TreatPlan.texts(PS.Parse.ParseInt64(e.Value)).forGridCol("duration", "");
                e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            }
        }

        private void cardView1_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        /// <summary>
        /// Requires the event args to expose a non-public instance property named Info2 holding a
        /// DrawElementInfo whose painter is a BlendAppearanceObjectPainter; the painter then uses
        /// red when the caption appearance is red, otherwise the element's own fore color.
        /// </summary>
        private void cardView1_CustomDrawCardFieldCaption(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            System.Drawing.Color color = e.Appearance.ForeColor;
            System.Reflection.PropertyInfo property = e.GetType().GetProperty("Info2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            DevExpress.Utils.Drawing.DrawElementInfo dei = (DevExpress.Utils.Drawing.DrawElementInfo)property.GetValue(e, null);
            ((DevExpress.XtraGrid.Blending.BlendAppearanceObjectPainter)dei.ObjectPainter).ForeColor = color == System.Drawing.Color.Red ? System.Drawing.Color.Red : dei.Appearance.ForeColor;
        }

        /// <summary>
        /// Double-click goes through the Open menu item so both paths share miOpen_Click.
        /// </summary>
        private void cardView1_DoubleClick(object sender, EventArgs e)
        {
            miOpen.PerformClick();
        }

        /// <summary>
        /// Hides or shows the notes field and saves the choice as 1 or 0.
        /// </summary>
        private void cbDisplayNotes_CheckedChanged(object sender, EventArgs e)
        {
            col_notes.Visible = cbDisplayNotes.Checked;
            Globals.UiRegistry["WaitingListDisplayNotes"] = (cbDisplayNotes.Checked ? 1 : 0);
        }

        /// <summary>
        /// The three telephone fields are always shown or hidden together.
        /// </summary>
        private void cbDisplayTel_CheckedChanged(object sender, EventArgs e)
        {
            col_telephone.Visible = col_worktel.Visible = col_mobile.Visible = cbDisplayTel.Checked;
            Globals.UiRegistry["WaitingListDisplayTel"] = (cbDisplayTel.Checked ? 1 : 0);
        }

        /// <summary>
        /// Returns without a message if no row is selected, the appointment type is not found, or
        /// the plan has no appointment code.
        /// </summary>
        private void miOpen_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row == null)
                return;
            // creating AppointmentType with row also opens window (control list)
            AppointmentTypes.AppointmentTypesRow apptyperow = new AppointmentTypes().findByPrimaryKey(PS.Parse.ParseInt64(row["apptype_id"]));
            if (apptyperow == null)
                return;

            string pcode = TreatmentPlan.GetAppointmentCode(Convert.ToInt64(row["id"]));
            if (pcode == null)
                return;
            frmAppFromOverlayDeprecated frm = new frmAppFromOverlayDeprecated(apptyperow, pcode);
            frm.ShowDialog();
        }

        /// <summary>
        /// Requires an active patient; builds a new plan row with waitlist defaults and opens the
        /// editor, and nothing further happens here on OK.
        /// </summary>
        private void miNew_Click(object sender, EventArgs e)
        {
            PatientsRow prow = Globals.GlobalUiHooks.Patient.getPatientRowByCO(CurrentPatient.Instance());
            if (prow == null)
                return;

            PatientAppointmentsList list = new PatientAppointmentsList(AppointmentType.WaitlistAppointment.TABLE_KEY);
            TreatmentPlan.TreatmentPlansRow row = new TreatmentPlan.TreatmentPlans().NewRow();
            TreatmentPlan.TreatmentPlans.FillDefaultValues(row, list, null, prow);
            frmTreatPlan frm = new frmTreatPlan();
            if (frm.Execute(row, false, true) != DialogResult.OK)
                return;
        }

        /// <summary>
        /// Row handles are taken before the single confirmation; each selected plan is then deleted
        /// in the database and its DataRow marked deleted, so the grid updates without a reload.
        /// </summary>
        private void miDelete_Click(object sender, EventArgs e)
        {
            int[] rowHandles = this.cardView1.GetSelectedRows();
            if (XtraMessageBox.Show(
                Strings.DeleteRecord,
                Strings.ConfirmDeletion,
                System.Windows.Forms.MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                return;
            foreach (int h in rowHandles)
            {
                DataRow dr = cardView1.GetDataRow(h);
                long id = PS.Parse.ParseInt64(dr["id"]);
                MainForm.TheDB.executeNonQuery("delete from treatment_plan_items where treatment_plan_id=" + id);
                MainForm.TheDB.executeNonQuery("delete from apps where id=" + id);
                dr.Delete();
                MainForm.UpdateModificationTick();
            }

            MainForm.DispatchChangeNotification(
                typeof(ucWaitingList), ChangeType.Updated, ChangeArea.Appointments, 0, 0);
        }

        /// <summary>
        /// Prints the currently loaded m_tbl for the linked staff; printing starts only if
        /// preparation returned true.
        /// </summary>
        private void miPrint_Click(object sender, EventArgs e)
        {
            TreatPlanView view = new TreatPlanView();
            if (view.printTreatmentPlansList(m_tbl, m_StaffIDs, true))
                view.printAsynch();
        }

        /// <summary>
        /// The getter maps entry 0 to 0 and entry n to the n-th linked staff, e.g. index 2 gives
        /// element 1, so it assumes an entry is selected. The setter leaves the selection unchanged
        /// for a non-zero ID not in m_StaffIDs.
        /// </summary>
        private long StaffFilter
        {
            get
            {
                return edStaffFilter.SelectedIndex == 0 ? 0 : User.GetUserLinkedStaff(User.instance().id())[edStaffFilter.SelectedIndex - 1];
            }
            set
            {
                if (value == 0)
                    edStaffFilter.SelectedIndex = 0;
                for (int i = 0; i < m_StaffIDs.Count; i++)
                    if (m_StaffIDs[i] == value)
                        edStaffFilter.SelectedIndex = i + 1;
            }
        }

        /// <summary>
        /// The loop moves up before testing, so the direct parent is never checked; the first
        /// candidate is the parent's parent.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
        {
            Control p = Parent;
            while (p != null)
            {
                p = p.Parent;
                if (p is DevExpress.XtraBars.Docking.DockPanel)
                    return ((DevExpress.XtraBars.Docking.DockPanel)p);
            }
            return null;
        }

        /// <summary>
        /// Saves the staff ID (0 for the first entry) with the same mapping as the StaffFilter
        /// getter, then reloads.
        /// </summary>
        private void edStaffFilter_EditValueChanged(object sender, EventArgs e)
        {
            Globals.UiRegistry["WaitingListStaffFilter"] = edStaffFilter.SelectedIndex == 0 ? 0 : User.GetUserLinkedStaff(User.instance().id())[edStaffFilter.SelectedIndex - 1];
            RefreshData();
        }

        /// <summary>
        /// Image 1 marks interval plans and image 2 the others; isinterval must hold a boolean, and
        /// cards without a data-source index keep the default image.
        /// </summary>
        private void cardView1_CustomCardCaptionImage(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionImageEventArgs e)
        {
            int index = cardView1.GetDataSourceRowIndex(e.RowHandle);
            DataRow row = (index < 0) ? null : ((DataRowView)cardView1.GetRow(index)).Row;
            if (row == null)
                return;

            e.Image = imageList1.Images[(bool)row["isinterval"] ? 1 : 2];
        }

        private void lbRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Open, Print and Delete need a selected card; texts are reassigned on every opening.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            miOpen.Enabled = miPrint.Enabled = miDelete.Enabled = (GetFocusedRow() != null);

            // Patient actions need a parent dock panel with an MDI form and an active patient, and
            // are hidden inside the patient dashboard.
            miSetAsActivePatient.Enabled = miOpenPatient.Enabled = 
            GetParentDockPanel() != null && GetParentDockPanel().MdiForm != null && Globals.GlobalUiHooks.Patient.getPatientRowByCO(CurrentPatient.Instance()) != null;
            miSetAsActivePatient.Visible = miOpenPatient.Visible = !(GetParentDockPanel() is PatientDashboardWindow);

            miNew.Text = Strings.New;
            miOpen.Text = Strings.Open;
            miOpenPatient.Text = Strings.OpenPatient;
            miDelete.Text = Strings.Delete;
            miPrint.Text = Strings.Print;
            miSetAsActivePatient.Text = Strings.SetAsActivePatient;
        }

        /// <summary>
        /// A null array reloads unconditionally; otherwise only TreatmentPlans entries count, e.g.
        /// [Appointments 5, TreatmentPlans 0] reloads once, when no load is running. Several
        /// matching entries each trigger a reload.
        /// </summary>
        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            if (Infos == null)
            {
                RefreshData();
                return;
            }

            foreach (cChangeInfo i in Infos)
            {
                if (i.area != ChangeArea.TreatmentPlans)
                    continue;

                if (((m_tbl == null) || ((i.record_id == 0) && m_isRefreshing == false)) || (m_tbl.Rows.Find(i.record_id) != null))
                    RefreshData();
            }
        }

        /// <summary>
        /// Always reports true, whatever the grid holds.
        /// </summary>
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

        /// <summary>
        /// LoadData completes synchronously and returns a finished task, so all loading happens on
        /// the UI thread before the cursor is restored.
        /// </summary>
        public async void RefreshData()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                await LoadData();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Plans with an empty start_fservice are stored as an empty string when TheDB_SQL is null
        /// and as NULL otherwise, hence two filters. Today's midnight is formatted year-first, so
        /// the text comparison orders like a time comparison.
        /// </summary>
        private Task LoadData()
        {
            m_isRefreshing = true;

            DataTable tbl = TreatmentPlan.GetWaitingIntevalls(StaffFilter);
            // Treatment Plan with no start_fservice are also allowed in Waitlist
            if (MainForm.TheDB_SQL == null)
                tbl.DefaultView.RowFilter = string.Format("start_fservice>='{0}' or Len(start_fservice)=0", MainForm.FillGaps(DateTime.Now.Date, "yyyy-MM-dd HH:mm:ss"));
            else
                tbl.DefaultView.RowFilter = string.Format("start_fservice>='{0}' or start_fservice is null", MainForm.FillGaps(DateTime.Now.Date, "yyyy-MM-dd HH:mm:ss"));
            // ToTable copies only rows passing the filter, so m_tbl holds exactly what the grid
            // shows.
            m_tbl = tbl.DefaultView.ToTable();

            gridControl1.DataSource = m_tbl;

            this.m_isRefreshing = false;
            return Task.CompletedTask;
        }

        public void Flash()
        {
        }

        /// <summary>
        /// Opens the dashboard for the selected card's patient rather than the active patient.
        /// </summary>
        private void miOpenPatient_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row == null)
                return;

            PatientsRow apatient = Globals.GlobalUiHooks.Patient.getPatientRowByCO(PS.Parse.ParseInt64(row["patient_id"]));
            CurrentPatient.Instance().tryOpenPatientDashboard(apatient, -1, true);
        }

        /// <summary>
        /// Makes the selected card's patient the active one.
        /// </summary>
        private void miSetAsActivePatient_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row == null)
                return;

            PatientsRow apatient = Globals.GlobalUiHooks.Patient.getPatientRowByCO(PS.Parse.ParseInt64(row["patient_id"]));
            CurrentPatient.Instance().SetCurrent(apatient, -1);
        }

        private void gridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Card.CardView view = cardView1;
            this.hitInfo = view.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
        }

        /// <summary>
        /// A drag needs the left button, a non-mobile device, a press on a card, and movement of at
        /// least DragSize.Width on either axis, e.g. with a width of 4, moving 3 across and 5 down
        /// starts it.
        /// </summary>
        private void gridControl1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!IsOnMobileDevice && e.Button == MouseButtons.Left)
            {
                DevExpress.XtraGrid.Views.Card.CardView view = cardView1;
                if (this.hitInfo == null || !view.IsCardRow(this.hitInfo.RowHandle) || Math.Max(Math.Abs(e.X - this.hitInfo.HitPoint.X), Math.Abs(e.Y - this.hitInfo.HitPoint.Y)) < SystemInformation.DragSize.Width)
                    return;

                DevExpress.XtraScheduler.SchedulerDragData data = GetDragData(this.hitInfo.RowHandle);
                if (data == null)
                    return;
                // Built with no existing appointment, the waiting list as source and
                // AppDropCallback as the drop handler.
                AppDrag2Data drag = new AppDrag2Data(null, ResourceDragSource.WaitingList, 
                    data.AppointmentType, data.TreatmentPlanID, data.SchedulerControl, this.AppDropCallback);
                drag.HideSchedulerWhileDragging = true;
                drag.HideGalleryUntilDrop = false;
                drag.Instruction = Strings.DragAppoinmentText;
                drag.DefaultIntervalType = UnscheduledIntervalTypes.WaitlistInterval;
                drag.DoDragDrop();
            }
        }

        /// <summary>
        /// Returns null for negative handles or an unknown appointment type; otherwise carries the
        /// type, its duration and the plan id.
        /// </summary>
        private DevExpress.XtraScheduler.SchedulerDragData GetDragData(int RowHandle)
        {
            if (RowHandle < 0)
                return null;

            long treatPlanId = PS.Parse.ParseInt64(cardView1.GetRowCellValue(RowHandle, "id"));
            AppointmentTypes.AppointmentTypesRow appoRow = new AppointmentTypes().findByPrimaryKey(PS.Parse.ParseInt64(cardView1.GetRowCellValue(RowHandle, "apptype_id")));
            if (appoRow == null)
                return null;

            return new DevExpress.XtraScheduler.SchedulerDragData(appoRow, appoRow.duration(), treatPlanId);
        }

        /// <summary>
        /// Accepts every drop and ignores its arguments.
        /// </summary>
        public bool AppDropCallback(DateTime start, long staff_id, long room_id)
        {
            return true;
        }

        private void gridControl1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        private void gridControl1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        private void asd()
        {
            m_isRefreshing = false;
        }
    }
}
