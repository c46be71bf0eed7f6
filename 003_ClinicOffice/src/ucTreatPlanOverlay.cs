/*
 * Shows treatment plans as cards in a DevExpress card view. It lets the user open, create, delete
 * and print plans, reach the linked patient, or drag a card out as an appointment. RefreshData
 * loads the plans for the staff ID list in m_StaffIDs into m_tbl and binds that table to the grid.
 * OnChangeNotification calls RefreshData when a treatment plan change arrives, and printing reuses
 * the same table and ID list. Deletions remove the plan's items and its apps row in the database,
 * then dispatch change notifications. A mouse-down stores the press point, which the following
 * mouse-move measures against to decide when a drag starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using System.Reflection;
using DevExpress.XtraGrid.Blending;
using System.Drawing;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Drawing;

namespace ClinicOffice
{
    public partial class ucTreatPlanOverlay : DevExpress.XtraEditors.XtraUserControl, IChangeObserver
    {
        /// <summary>
        /// Last loaded plan table. While it is null, OnChangeNotification reloads on any treatment
        /// plan change.
        /// </summary>
        DataTable m_tbl = null;
        /// <summary>
        /// Passed unchanged to both the load and the print call, so the printed list uses the same
        /// staff filter as the cards.
        /// </summary>
        List<long> m_StaffIDs = null;
        /// <summary>
        /// Hit info from the last mouse-down; MouseMove reads its RowHandle and measures the drag
        /// distance from its HitPoint.
        /// </summary>
        CardHitInfo hitInfo = null;

        public ucTreatPlanOverlay()
        {
            InitializeComponent();

            cardView1.OptionsBehavior.EditorShowMode = DevExpress.XtraEditors.EditorShowMode.MouseDownFocused;
        }

        /// <summary>
        /// Uses the first selected row, not a focused handle, and returns null when nothing is
        /// selected; every caller here returns early on null.
        /// </summary>
        private DataRow GetFocusedRow()
        {
            int[] rowHandles = this.cardView1.GetSelectedRows();
            if (rowHandles.Length == 0)
                return null;
            return this.cardView1.GetDataRow(rowHandles[0]);
        }

        private void cardView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRow dr = GetFocusedRow();
                if (dr == null)
                    return;
                long id = PS.Parse.ParseInt64(dr["id"]);
                // An id of 0 ends the handler before the confirmation prompt is shown.
                if (id == 0)
                    return;

                if (XtraMessageBox.Show(
                    Strings.DeleteRecord,
                    Strings.ConfirmDeletion,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                    return;

                // Plan items are deleted first, then the apps row with the same id.
                MainForm.TheDB.executeNonQuery("delete from treatment_plan_items where treatment_plan_id=" + id);
                MainForm.TheDB.executeNonQuery("delete from apps where id=" +  id);
                MainForm.UpdateModificationTick();

                // Appointments are reported as updated and treatment plans as deleted, with 0
                // passed for both trailing arguments.
                MainForm.DispatchChangeNotification(
                    typeof(ucTreatPlanOverlay), ChangeType.Updated, ChangeArea.Appointments, 0, 0);
                MainForm.DispatchChangeNotification(
                    typeof(ucTreatPlanOverlay), ChangeType.Deleted, ChangeArea.TreatmentPlans, 0, 0);
                // Unlike the Delete menu item, this path also stages and commits a history entry
                // for the deletion under the current user.
                HistoryLocalCollector.stageRecordDelete(
                    MainForm.GetCOUser(),
                    ChangeArea.TreatmentPlans,
                    id);
                HistoryLocalCollector.commitWork();
            }
        }

        private void cardView1_CustomDrawCardCaption(object sender, CardCaptionCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "staff")
            {
                // For the staff field, the caption text is drawn into a rectangle 22 pixels
                // narrower than the caption; for example, a width of 200 gives 178. Setting
                // Handled skips the default caption drawing.
                e.Appearance.DrawString(e.Cache, e.CardCaptionText, new Rectangle(
                    e.CardCaptionBounds.Location,
                    new Size(e.CardCaptionBounds.Width - 22, e.CardCaptionBounds.Height)));
                e.Handled = true;
            }
        }

        private void VGrid_CustomDraw(RowCellCustomDrawEventArgs e)
        {
        }

        private void cardView1_CustomDrawCardField(object sender, RowCellCustomDrawEventArgs e)
        {
        }

        private void cardView1_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        private void cardView1_CustomDrawCardFieldCaption(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            Color color = e.Appearance.ForeColor;
            // Reaches the painter through the non-public Info2 property of the event args. A red
            // caption stays red, and any other colour is replaced by the element appearance's fore
            // colour.
            PropertyInfo property = e.GetType().GetProperty("Info2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            DrawElementInfo dei = (DrawElementInfo)property.GetValue(e, null);
            ((BlendAppearanceObjectPainter)dei.ObjectPainter).ForeColor = color == Color.Red ? Color.Red : dei.Appearance.ForeColor;
        }

        private void cardView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-click runs the same code as the Open menu item.
            miOpen.PerformClick();
        }

        private void cardView1_CustomCardCaptionImage(object sender, CardCaptionImageEventArgs e)
        {
            // A negative data source index means the handle is not backed by a data row, so no
            // image is set.
            int index = cardView1.GetDataSourceRowIndex(e.RowHandle);
            DataRow row = (index < 0) ? null : ((DataRowView)cardView1.GetRow(e.RowHandle)).Row;
            if (row == null)
                return;

            // A true isinterval picks image 1 and false picks image 2.
            e.Image = (bool)row["isinterval"] ? imageList1.Images[1] : imageList1.Images[2];
        }

        private void miOpen_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row == null)
                return;
            // creating AppointmentType with row also opens window (control list)
            AppointmentTypes.AppointmentTypesRow apptyperow = new AppointmentTypes().findByPrimaryKey(PS.Parse.ParseInt64(row["apptype_id"]));
            if (apptyperow == null)
                return;

            // Opening stops silently if either the appointment type or the plan's appointment code
            // is not found.
            string pcode = TreatmentPlan.GetAppointmentCode(Convert.ToInt64(row["id"]));
            if (pcode == null)
                return;
            frmAppFromOverlayDeprecated frm = new frmAppFromOverlayDeprecated(apptyperow, pcode);
            frm.ShowDialog();
        }

        private void miNew_Click(object sender, EventArgs e)
        {
            // A new plan is always for the current patient; nothing opens when there is none.
            PatientsRow prow = Globals.GlobalUiHooks.Patient.getPatientRowByCO(CurrentPatient.Instance());
            if (prow == null)
                return;

            PatientAppointmentsList list = new PatientAppointmentsList(AppointmentType.PreplannedAppointment.TABLE_KEY);
            TreatmentPlan.TreatmentPlansRow row = new TreatmentPlan.TreatmentPlans().NewRow();
            // Defaults come from the preplanned appointment list and the current patient's row.
            TreatmentPlan.TreatmentPlans.FillDefaultValues(row, list, null, prow);
            frmTreatPlan frm = new frmTreatPlan();
            if (frm.Execute(row, false, true) != DialogResult.OK)
                return;
        }

        private void miDelete_Click(object sender, EventArgs e)
        {
            // The rows, not their handles: a deleted row leaves the view, and the later handles shift.
            DataRow[] rows = Array.ConvertAll(this.cardView1.GetSelectedRows(), this.cardView1.GetDataRow);
            // The prompt comes after the rows are collected, so an empty selection still asks and
            // then deletes nothing.
            if (XtraMessageBox.Show(
                Strings.DeleteRecord,
                Strings.ConfirmDeletion,
                System.Windows.Forms.MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                return;
            foreach (DataRow dr in rows)
            {
                long id = PS.Parse.ParseInt64(dr["id"]);
                MainForm.TheDB.executeNonQuery("delete from treatment_plan_items where treatment_plan_id=" + id);
                MainForm.TheDB.executeNonQuery("delete from apps where id=" + id);
                // DataRow.Delete marks the row in m_tbl so its card leaves the view without a
                // reload; the modification tick is bumped once per row.
                dr.Delete();
                MainForm.UpdateModificationTick();
            }

            // Sent once after the loop, and only for appointments; this path records no history.
            MainForm.DispatchChangeNotification(
                typeof(ucTreatPlanOverlay), ChangeType.Updated, ChangeArea.Appointments, 0, 0);
        }

        private void miPrint_Click(object sender, EventArgs e)
        {
            TreatPlanView view = new TreatPlanView();
            // Printing starts asynchronously only when preparing the list returns true.
            if (view.printTreatmentPlansList(m_tbl, m_StaffIDs, false))
                view.printAsynch();
        }

        private DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
        {
            // Returns the nearest DockPanel above Parent, or null when there is none.
            Control p = Parent;
            while (p != null)
            {
                p = p.Parent;
                if (p is DevExpress.XtraBars.Docking.DockPanel)
                    return ((DevExpress.XtraBars.Docking.DockPanel)p);
            }
            return null;
        }

        private void lbRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Open, Print and Delete are enabled only while a row is selected.
            miOpen.Enabled = miPrint.Enabled = miDelete.Enabled = (GetFocusedRow() != null);

            // The patient items need a dock panel on an MDI form and a current patient.
            miSetAsActivePatient.Enabled = miOpenPatient.Enabled =
            GetParentDockPanel() != null && GetParentDockPanel().MdiForm != null && Globals.GlobalUiHooks.Patient.getPatientRowByCO(CurrentPatient.Instance()) != null;
            // These items are hidden when the control sits in a PatientDashboardWindow.
            miSetAsActivePatient.Visible = miOpenPatient.Visible = !(GetParentDockPanel() is PatientDashboardWindow);

            // Captions are reassigned from Strings each time the menu opens.
            miNew.Text = Strings.New;
            miOpen.Text = Strings.Open;
            miOpenPatient.Text = Strings.OpenPatient;
            miDelete.Text = Strings.Delete;
            miPrint.Text = Strings.Print;
            miSetAsActivePatient.Text = Strings.SetAsActivePatient;
        }

        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            // A null array forces an unconditional reload.
            if(Infos == null)
            {
                RefreshData();
                return;
            }

            foreach(cChangeInfo i in Infos)
            {
                if(i.area != ChangeArea.TreatmentPlans)
                    continue;

                // Reloads when nothing is loaded yet, when the record id is negative, or when the
                // id matches a row key in m_tbl. Rows.Find needs the table to have a primary key,
                // and several matching entries each trigger a reload.
                if (((m_tbl == null) || (i.record_id < 0)) || (m_tbl.Rows.Find(i.record_id) != null))
                     RefreshData();
            }
        }

        public bool HasRecords
        {
            get
            {
                // Always true, whatever m_tbl holds.
                return true;
            }
        }

        public void SaveSettings()
        {
        }

        public void RefreshData()
        {
            Cursor prev = Cursor;
            // The wait cursor covers only the load; the grid is bound after the cursor is
            // restored.
            Cursor = Cursors.WaitCursor;

            m_tbl = TreatmentPlan.GetTreatmentPlans(m_StaffIDs);

            Cursor = prev;
            
            gridControl1.DataSource = m_tbl;
        }

        public void Flash()
        {
        }

        private void miOpenPatient_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row == null)
                return;

            PatientsRow apatient = Globals.GlobalUiHooks.Patient.getPatientRowByCO(PS.Parse.ParseInt64(row["patient_id"]));
            CurrentPatient.Instance().tryOpenPatientDashboard(apatient, -1, true);
        }

        private void miSetAsActivePatient_Click(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row == null)
                return;

            PatientsRow apatient = Globals.GlobalUiHooks.Patient.getPatientRowByCO(PS.Parse.ParseInt64(row["patient_id"]));
            // Makes the plan's patient current without opening a dashboard.
            CurrentPatient.Instance().SetCurrent(apatient, -1);
        }

        private void gridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Card.CardView view = cardView1;
            // Stored for MouseMove, which needs the press position and row.
            this.hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
        }

        private void gridControl1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!IsOnMobileDevice && e.Button == MouseButtons.Left)
            {
                DevExpress.XtraGrid.Views.Card.CardView view = cardView1;
                // A drag starts only on a card row, after the pointer moves at least
                // DragSize.Width pixels on either axis. For example, with a width of 4, moving
                // from (10,10) to (12,13) gives a largest offset of 3, so no drag starts.
                if (this.hitInfo == null || !view.IsCardRow(this.hitInfo.RowHandle) || Math.Max(Math.Abs(e.X - this.hitInfo.HitPoint.X), Math.Abs(e.Y - this.hitInfo.HitPoint.Y)) < SystemInformation.DragSize.Width)
                    return;

                DevExpress.XtraScheduler.SchedulerDragData data = GetDragData(this.hitInfo.RowHandle);
                if (data == null)
                    return;
                // The drag is tagged as coming from the waiting list, and AppDropCallback is
                // handed over as the drop callback.
                AppDrag2Data drag = new AppDrag2Data(null, ResourceDragSource.WaitingList, 
                    data.AppointmentType, data.TreatmentPlanID, data.SchedulerControl, this.AppDropCallback);
                drag.HideSchedulerWhileDragging = false;
                drag.HideGalleryUntilDrop = false;
                drag.Instruction = Strings.DragAppoinmentText;
                drag.DefaultIntervalType = UICalendar.DefaultAppIntervalType;
                drag.DoDragDrop();
            }
        }

        private DevExpress.XtraScheduler.SchedulerDragData GetDragData(int RowHandle)
        {
            // A negative handle is not a data row, so there is nothing to drag.
            if (RowHandle < 0)
                return null;

            long treatPlanId = PS.Parse.ParseInt64(cardView1.GetRowCellValue(RowHandle, "id"));
            AppointmentTypes.AppointmentTypesRow appoRow = new AppointmentTypes().findByPrimaryKey(PS.Parse.ParseInt64(cardView1.GetRowCellValue(RowHandle, "apptype_id")));
            if (appoRow == null)
                return null;

            // The duration comes from the appointment type and is paired with the plan id.
            return new DevExpress.XtraScheduler.SchedulerDragData(appoRow, appoRow.duration(), treatPlanId);
        }

        public bool AppDropCallback(DateTime start, long staff_id, long room_id)
        {
            // Accepts every drop and does nothing with its start time, staff or room.
            return true;
        }

        private void gridControl1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        private void gridControl1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }
    }
}
