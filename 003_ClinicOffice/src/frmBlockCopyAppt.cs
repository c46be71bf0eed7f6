/*
 * Dialog that copies one source appointment onto a series of dates for the chosen staff and rooms.
 * SetSourceApp must be called first, since both the date calculation and the copy read m_srcApp.
 * On OK, btOK_Click validates the interval and ending fields of the chosen pattern, then inside a
 * waiting dialog CalcDateReccurrence turns the pattern into dates and each checked staff member is
 * paired with the checked rooms before CApp.CopyAppointmentsAlways runs, its IDs landing in
 * CopiedAppIDs. Checking staff reselects rooms from those staff members' room lists, and closing
 * without an OK result calls ctDatabase.Rollback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DraraTix.LookAndFeel;
using CO_DB;
using CO_Plugin;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;


namespace ClinicOffice {
    public partial class frmBlockCopyAppt : XtraForm {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage pgDaily;
        private DevExpress.XtraTab.XtraTabPage pgWeekly;
        private DevExpress.XtraTab.XtraTabPage pgMonthly;
        private DevExpress.XtraTab.XtraTabPage pgYearly;
        private DevExpress.XtraEditors.CheckEdit rbDEveryWeekday;
        private DevExpress.XtraEditors.CheckEdit rbDEveryXDays;
        private DevExpress.XtraEditors.SpinEdit edDEveryXDays;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SpinEdit edWEveryXWeeks;
        private DevExpress.XtraEditors.CheckEdit cbMonday;
        private DevExpress.XtraEditors.CheckEdit cbSunday;
        private DevExpress.XtraEditors.CheckEdit cbSaturday;
        private DevExpress.XtraEditors.CheckEdit cbFriday;
        private DevExpress.XtraEditors.CheckEdit cbThursday;
        private DevExpress.XtraEditors.CheckEdit cbWednesday;
        private DevExpress.XtraEditors.CheckEdit cbTuesday;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SpinEdit edMOnDayX;
        private DevExpress.XtraEditors.CheckEdit rbMOnDay;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SpinEdit edMMonthInterval1;
        private DevExpress.XtraEditors.CheckEdit rbMOnThe;
        private DevExpress.XtraEditors.ComboBoxEdit edMOrdinal;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.ComboBoxEdit edMDow;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SpinEdit edMMonthInterval2;
        private DevExpress.XtraEditors.ComboBoxEdit edYMonth1;
        private DevExpress.XtraEditors.CheckEdit rbYEvery;
        private DevExpress.XtraEditors.SpinEdit edYDayOfMonth;
        private DevExpress.XtraEditors.ComboBoxEdit edYMonth2;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ComboBoxEdit edYDow;
        private DevExpress.XtraEditors.ComboBoxEdit edYOrdinal;
        private DevExpress.XtraEditors.CheckEdit rbYOnThe;
        private System.Windows.Forms.Label lbAppDescription;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraTab.XtraTabPage pgNone;
        private DevExpress.XtraEditors.RadioGroup rgDateRecurrence;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.PopupContainerEdit edStaff;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private ucStaffCheckedListBox ucStaffCheckedListBox1;
        private DevExpress.XtraEditors.PopupContainerEdit edRooms;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl2;
        private ucRoomCheckedListBox ucRoomCheckedListBox1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit cbIgnoreAppStatus;
        private MyHelpTip myHelpTip1;
        private DevExpress.XtraEditors.PanelControl pnlRecurrenceEnd;
        private DevExpress.XtraEditors.CheckEdit rbEndAfter;
        private DevExpress.XtraEditors.SpinEdit edEndAfterXOccurrences;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CheckEdit ebEndBy;
        private DevExpress.XtraEditors.DateEdit edEndByDate;
        private DevExpress.XtraEditors.CheckEdit cbShowResults;
        /// <summary>
        /// The appointment being copied; null until SetSourceApp is called, and both
        /// CalcDateReccurrence and the copy in btOK_Click read it.
        /// </summary>
        private cApp m_srcApp;

        public frmBlockCopyAppt() {
            InitializeComponent();
            // Help tip and form caption come from the language manager by number; the inline
            // comments give the default text.
            myHelpTip1.Caption = LangMgr.DefaultLanguage.GetInvText(779 /* Copy to Other Days */);
            myHelpTip1.Description = LangMgr.DefaultLanguage.GetInvText(780 /* Select dates to copy your appointments to. */);
            Text = LangMgr.DefaultLanguage.GetInvText(128 /* Copy in Advance */);

            // Caption indexes 1 to 7 run Sunday to Saturday, the same order bWeekDays uses in
            // CalcDateReccurrence.
            cbSunday.Text =LangMgr.GetCaption("DaysOfWeek", 1, "SUN");
            cbMonday.Text =LangMgr.GetCaption("DaysOfWeek", 2, "SUN");
            cbTuesday.Text =LangMgr.GetCaption("DaysOfWeek", 3, "SUN");
            cbWednesday.Text =LangMgr.GetCaption("DaysOfWeek", 4, "SUN");
            cbThursday.Text =LangMgr.GetCaption("DaysOfWeek", 5, "SUN");
            cbFriday.Text =LangMgr.GetCaption("DaysOfWeek", 6, "SUN");
            cbSaturday.Text =LangMgr.GetCaption("DaysOfWeek", 7, "SUN");
        }

        /// <summary>
        /// Assigned only inside btOK_Click from CopyAppointmentsAlways; it keeps its previous value
        /// (null on a new form) when the dialog is cancelled or no dates are produced.
        /// </summary>
        public List<Int64> CopiedAppIDs { get; set; }

        public void SetSourceApp(cApp App) {
            m_srcApp = App;
            lbAppDescription.Text = CApp.FormatAppText(m_srcApp, false);
        }

        /// <summary>
        /// Read by the caller after the dialog returns; it reads the check box directly, so it
        /// reflects the box's state at that moment.
        /// </summary>
        public bool ShowResults { get { return cbShowResults.Checked; } }

        /// <summary>
        /// Returns the dates the appointment is copied to, or null when no recurrence tab index
        /// matches. Every pattern starts from the source appointment's start date and ends at the
        /// end-by date when that option is chosen, else after the count from edEndAfterXOccurrences.
        /// </summary>
        private List<DateTime> CalcDateReccurrence() {
            // With an end-by date the limit is the last tick of that day, so 10 March becomes 10
            // March 23:59:59.9999999 and a date any time that day still counts, while the count
            // becomes int.MaxValue so only the date stops the series. Without it the limit is
            // DateTime.MaxValue and the occurrence count from the spin edit stops the series.
            DateTime dtEnd = ebEndBy.Checked ? edEndByDate.DateTime.Date.AddDays(1).AddTicks(-1) : DateTime.MaxValue;
            int nCount = ebEndBy.Checked ? int.MaxValue : edEndAfterXOccurrences.Value.GetInt32();
            switch (rgDateRecurrence.SelectedIndex) {
                case 0: { // one time only
                        DateTime dt = m_srcApp.ApptStartDate.AddDays(-1);
                        return new List<DateTime>() { dt };
                    }
                case 1: { // daily
                        if (rbDEveryWeekday.Checked) {
                            return PSUtils.CalcDaysOfWeek(m_srcApp.ApptStartDate, dtEnd, true, true, true, true, true, false, false, false, nCount);
                        }
                        else {
                            int nInterval = edDEveryXDays.Value.GetInt32();
                            return PSUtils.CalcDailyDates(nInterval, m_srcApp.ApptStartDate, dtEnd, nCount);
                        }
                    }
                case 2: {   // weekly
                        // Index 0 is Sunday, the same order as System.DayOfWeek, so a day's flag
                        // sits at (int)dayOfWeek.
                        bool[] bWeekDays = new bool[7];
                        bWeekDays[0] = cbSunday.Checked;
                        bWeekDays[1] = cbMonday.Checked;
                        bWeekDays[2] = cbTuesday.Checked;
                        bWeekDays[3] = cbWednesday.Checked;
                        bWeekDays[4] = cbThursday.Checked;
                        bWeekDays[5] = cbFriday.Checked;
                        bWeekDays[6] = cbSaturday.Checked;
                        return PSUtils.CalcWeeklyDates(edWEveryXWeeks.Value.GetInt32(), bWeekDays, m_srcApp.ApptStartDate, dtEnd, nCount);
                    }
                case 3: {   // monthly
                        if (rbMOnDay.Checked) {
                            // Neither out value is used here, so both are written into the same
                            // throwaway variable.
                            int nouse;
                            return PSUtils.CalcMonthlyDatesByDayNumber(edMMonthInterval1.Value.GetInt32(), edMOnDayX.Value.GetInt32(), m_srcApp.ApptStartDate, dtEnd, out nouse, out nouse, nCount);
                        }
                        else {
                            int nouse;
                            // The day-of-week combo index is cast straight to DayOfWeek, so its
                            // items must run Sunday (0) to Saturday (6); the ordinal combo index
                            // is passed on unchanged.
                            return PSUtils.CalcMonthlyDatesByDayOfWeek(edMMonthInterval2.Value.GetInt32(), (DayOfWeek)edMDow.SelectedIndex, edMOrdinal.SelectedIndex, m_srcApp.ApptStartDate, dtEnd, out nouse, out nouse, nCount);
                        }
                    }
                case 4: // yearly
                    if (rbYEvery.Checked) {
                        // Month combo indexes are zero-based, so adding 1 gives month numbers:
                        // index 0 becomes 1 and index 11 becomes 12.
                        return PSUtils.CalcYearlyDatesByDayNumber(edYMonth1.SelectedIndex + 1, edYDayOfMonth.Value.GetInt32(), m_srcApp.ApptStartDate, dtEnd, nCount);
                    }
                    else {
                        return PSUtils.CalcYearlyDatesByDayOfWeek(edYMonth2.SelectedIndex + 1, (DayOfWeek)edYDow.SelectedIndex, edYOrdinal.SelectedIndex, m_srcApp.ApptStartDate, dtEnd, nCount);
                    }
            }

            // Reached only for an index outside 0 to 4; btOK_Click then skips the copy because the
            // list is null.
            return null;
        }
        private void btOK_Click(object sender, EventArgs e) {
            // No recurrence specified, so shouldn't get here
            if (rgDateRecurrence.SelectedIndex == 0)
                return;

            // The count is checked only when the count ending is chosen, the only ending for which
            // CalcDateReccurrence uses edEndAfterXOccurrences.
            if (rbEndAfter.Checked == true && edEndAfterXOccurrences.Value.GetInt32() <= 0) {
                DevExpress.Utils.DXMessageBox.Show(LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(321)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Each pattern's interval is checked only for the option that uses it, matching the
            // controls CalcDateReccurrence reads for that pattern; a zero or negative value shows
            // a message and returns with the form still open.
            switch (rgDateRecurrence.SelectedIndex) {
                case 1:
                    if (rbDEveryXDays.Checked == true && edDEveryXDays.Value <= 0) {
                        DevExpress.Utils.DXMessageBox.Show(LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(322)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    break;
                case 2:
                    if (edWEveryXWeeks.Value <= 0) {
                        DevExpress.Utils.DXMessageBox.Show(LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(323)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    break;
                case 3:
                    // The two monthly options are tested separately and only the checked one's
                    // fields are validated; the day number is checked only once its interval has
                    // passed.
                    if (rbMOnDay.Checked == true) {
                        if (edMMonthInterval1.Value <= 0) {
                            DevExpress.Utils.DXMessageBox.Show(LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(324)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        else
                            if (edMOnDayX.Value <= 0) {
                                DevExpress.Utils.DXMessageBox.Show(LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(325)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                    }
                    if (rbMOnThe.Checked == true) {
                        if (edMMonthInterval2.Value <= 0) {
                            DevExpress.Utils.DXMessageBox.Show(LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(324)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    break;
                case 4:
                    if (rbYEvery.Checked == true && edYDayOfMonth.Value <= 0) {
                        DevExpress.Utils.DXMessageBox.Show(lbAppDescription, LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(326)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    break;
            }

            // The end date is required only while its editor is enabled; empty text stops here
            // before any copying.
            if (edEndByDate.Enabled == true && edEndByDate.Text == "") {
                DevExpress.Utils.DXMessageBox.Show(LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(327)), PSUtils.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Buttons and tabs are disabled while the copy runs and are re-enabled in the finally
            // block even if the copy throws.
            btOK.Enabled = btCancel.Enabled = false;
            xtraTabControl1.Enabled = false;
            try
            {
                // It is important to run a progress dialog, even for the normal selection since the appointments are
                // held by PopulateAppointmentList to improve performance when scrolling month to month
                frmWaitingForListLoad.DoWait(
                    LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(328)),
                    LangMgr.GetText(LangMgr.B3.WizardCopyAppt, InvText.GetInvText(329)),
                delegate
                {
                    List<DateTime> dates = CalcDateReccurrence();
                    if (dates != null) {
                        // Each checked staff member gets its own copy of the checked room list, so
                        // the entries share no list object.
                        Dictionary<long, List<long>> StaffRooms = new Dictionary<long, List<long>>();
                        List<long> staffids = ucStaffCheckedListBox1.GetCheckedIDList();
                        List<long> roomids = ucRoomCheckedListBox1.GetCheckedIDList();
                        foreach (long staffid in staffids)
                            StaffRooms.Add(staffid, new List<long>(roomids));
                        // With no staff checked the map is empty, yet CopyAppointmentsAlways is
                        // still called with it.
                        CopiedAppIDs = CApp.CopyAppointmentsAlways(m_srcApp, dates, StaffRooms, cbIgnoreAppStatus.Checked);
                    }
                });
                // Set only when DoWait returns without throwing; the finally block hides the form
                // either way.
                DialogResult = DialogResult.OK;
            }
            finally {
                btOK.Enabled = btCancel.Enabled = true;
                xtraTabControl1.Enabled = true;
                Hide();
            }
        }

        private void frmCopyAppointment_FormClosed(object sender, FormClosedEventArgs e) {
            // An OK result skips the rollback and is reset to None; closing in any other way calls
            // ctDatabase.Rollback.
            if (DialogResult == DialogResult.OK) {
                DialogResult = DialogResult.None;
                return;
            }

            ctDatabase.Rollback();
        }

        private void rgDateRecurrence_SelectedIndexChanged(object sender, EventArgs e) {
            // The ending options apply only to repeating patterns, so they are disabled for the
            // one-time choice at index 0.
            pnlRecurrenceEnd.Enabled = rgDateRecurrence.SelectedIndex != 0;
        }

        private void OnStaffSelChanged(object sender, EventArgs e) {
            List<long> checkedids = ucStaffCheckedListBox1.GetCheckedIDList();

            // Update the room selected list
            List<long> TempList = new List<long>();
            // Rooms from all checked staff are gathered with repeats, then the selector's full
            // list is filtered by membership, which keeps the selector's order and drops repeats:
            // selector rooms 3, 5, 7 with gathered rooms 7, 3, 7 give 3, 7. With no staff checked
            // every room ends up unchecked.
            foreach (long id in checkedids) {
                CStaff staff = CStaff.GetStaff(id);
                // An ID with no staff record is skipped rather than stopping the update.
                if (staff == null) continue;

                // get rooms for this staff member (non-distinct or duplicates)
                List<long> Rooms = CStaffRoomCache.GetStaffIdsForRooms(staff.RoomIDList);
                // Add those rooms to the room selected list
                TempList.AddRange(Rooms);
            }
            // Now we need to extract a persistent ordered list AS listed in the selector
            List<long> NewList = new List<long>(ucRoomCheckedListBox1.GetAllIDList());
            // Remove all non listed (i.e. NON distinct rooms from the combined room list)
            NewList.RemoveAll(x => !TempList.Contains(x));

            // Reselect rooms only (or unselect rooms if no staff selected)
            ucRoomCheckedListBox1.CheckedIDList = NewList;

            // Both edit texts are refreshed after the room list is replaced, so the room text
            // shows the new selection.
            UpdateStaffEdit();
            UpdateRoomEdit();
        }
        private void OnStaffClosePopup(object sender, EventArgs e) {
            edStaff.ClosePopup();
        }

        private void OnRoomSelChanged(object sender, EventArgs e) {
            // A room change does not alter the staff selection, so only the room text is
            // refreshed.
            UpdateRoomEdit();
        }
        private void OnRoomClosePopup(object sender, EventArgs e) {
            edRooms.ClosePopup();
        }

        private void edStaff_KeyDown(object sender, KeyEventArgs e) {
            // Space commits the list's current selection, and marking the key handled keeps it
            // from reaching the editor.
            if (e.KeyData == Keys.Space) {
                ucStaffCheckedListBox1.CommitSelection();
                e.Handled = true;
            }
        }
        private void edStaff_Leave(object sender, EventArgs e) {
            edStaff.Focus();
        }

        private void edRooms_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Space) {
                ucRoomCheckedListBox1.CommitSelection();
                e.Handled = true;
            }
        }
        private void edRooms_Leave(object sender, EventArgs e) {
        }
    }
}
