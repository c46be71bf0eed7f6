/*
 * Edits one waiting-list entry (cAppwait) in a dialog. SetupForExistingAppWait loads the entry
 * into the editors; it is reached from the constructor that takes an entry, or from NewMode. OK
 * validates, copies the editors back in SaveAppWait, and closes only when the save succeeds.
 * Delete removes the entry after a database check. m_isLoading stops the room and practitioner
 * radio buttons from validating while the loader sets them. With the parameterless constructor,
 * m_appwait stays null until NewMode is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CDBN;
using CDBNETCL;

namespace ClinicOffice
{
    public partial class frmWaitingListEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The entry being edited; it is null only between the parameterless constructor and a call
        /// to NewMode.
        /// </summary>
        cAppwait m_appwait;

        public frmWaitingListEditor(cAppwait Appwait)
        {
            InitializeComponent();
            SetupForExistingAppWait(Appwait);
        }
        public frmWaitingListEditor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Read only by SelectedStaff, and only while no entry is loaded.
        /// </summary>
        long m_staffFilter = -1;

        /// <summary>The staff member the waiting list shows (-1 is all); a new entry is for them.</summary>
        public void SetStaffFilter(long StaffID)
        {
            m_staffFilter = StaffID;
        }

        /// <summary>
        /// The practitioner the entry is for: the first one ticked, else the list's staff member
        /// before the form is set up; -1 for any.
        /// </summary>
        public long SelectedStaff
        {
            get
            {
                if (m_appwait == null)
                    return m_staffFilter;
                // Example: with Selected practitioners on and IDs 12 and 7 ticked, this yields 12.
                // With Any practitioner on, it yields -1 even if IDs are ticked.
                return rbSelectedPracs.Checked && ucStaffCheckedListBox1.SelectedIDs.Count > 0 ? ucStaffCheckedListBox1.SelectedIDs[0] : -1;
            }
        }

        /// <summary>Sets the form up for a new entry, for the practitioner StaffID (-1 for any).</summary>
        public void NewMode(long StaffID)
        {
            cAppwait appwait = new cAppwait();
            // Passing -1 leaves the practitioner list empty, so the loader picks "Any
            // practitioner".
            if (StaffID != -1)
                appwait.AddPractitioner(StaffID);
            SetupForExistingAppWait(appwait);
        }
        bool m_isLoading;
        private void SetupForExistingAppWait(cAppwait Appwait)
        {
            // Set before the radio buttons change, so rb_CheckedChanged returns early. It is
            // cleared at the end and followed by a single validation pass.
            m_isLoading = true;
            m_appwait = Appwait;
            // The look-up list: the appointment types, each with its description as the system type.
            edAppType.Properties.DataSource = CO_DB.SQL.Table("SELECT id, name, name AS systype FROM apptype ORDER BY name");
            edAppType.Properties.ValueMember = "id";
            edAppType.Properties.DisplayMember = "name";

            edAppType.SelectedID = m_appwait.Get_AppType_id();
            edPriority.EditValue = m_appwait.GetPriority();
            perLookupEdit1.Person_ID = m_appwait.GetStaffID();
            edNotes.Text = m_appwait.GetNotes();
            // An empty room list means "Any room"; otherwise "Selected rooms" is chosen and the
            // entry's names are ticked below.
            if (m_appwait.GetRoomList().Length == 0)
            {
                rbAnyRoom.Checked = true;
            }
            else
            {
                rbSelectedRooms.Checked = true;
            }
            // The clinic fills the room list, so the entry's rooms can be ticked in it.
            ucRoomCheckedListBox1.Clinic_ID = m_appwait.GetOwningClinic_id();
            ucRoomCheckedListBox1.SelectedRoomNames = m_appwait.GetRoomList();


            // The clinic and the practitioner role are set, and the list is refreshed, before
            // SelectedIDs is assigned below, so the IDs are matched against the loaded staff.
            ucStaffCheckedListBox1.ClinicID = m_appwait.GetOwningClinic_id();
            ucStaffCheckedListBox1.RoleID = cRole_collection.GetRole_id_from_sys_type(m_appwait.GetDB(), CDL.CDL_Practitioner);
            ucStaffCheckedListBox1.RefreshData();


            if (m_appwait.GetPractitionerCount() == 0)
            {
                rbAnyPrac.Checked = true;
            }
            else
            {
                rbSelectedPracs.Checked = true;
                List<long> ids= new List<long>();
                // Practitioner IDs are read one by one by index into a List, which is the form
                // SelectedIDs takes.
                for (int i = 0; i < m_appwait.GetPractitionerCount(); i++)
                {
                    ids.Add(m_appwait.GetPractitionerIDbyIndex(i));
                }
                ucStaffCheckedListBox1.SelectedIDs = ids;
            }
            

            edDuration.Text = m_appwait.GetDuration().ToString();

            // The clinic label is filled only for a positive clinic ID; otherwise it stays blank.
            if (m_appwait.GetOwningClinic_id() > 0)
            {
                cClinicsLite clinicLite = cClinicsLite.LoadByID(m_appwait.GetDB(), m_appwait.GetOwningClinic_id());
                lbClinic.Text = clinicLite.ClinicName;
            }

            m_isLoading = false;
            ValidateChildren();
        }

        private bool SaveAppWait()
        {

            // The type is written only when it has changed. Its description is read from the
            // grid's focused row, so that row must be the selected type.
            // edAppType_OnSelectionChanged does the same on each pick, so by save time this test
            // usually finds no change.
            if (m_appwait.Get_AppType_id() != edAppType.SelectedID)
            {
                m_appwait.SetAppTypeID(edAppType.SelectedID);
                m_appwait.SetSystemTypeDescrip(edAppType.View.GetDataRow(edAppType.View.FocusedRowHandle)["systype"].ToString());
            }

            if (edPriority.EditValue != null)
            {
                // The editor's value is parsed as a long; a null value leaves the stored priority
                // unchanged.
                m_appwait.SetPriority(long.Parse(edPriority.EditValue.ToString()));
            }


            m_appwait.SetStaffID(perLookupEdit1.Person_ID);
            m_appwait.SetNotes(edNotes.Text);
            if (rbAnyRoom.Checked)
            {
                // The empty string stored here is the same value the loader reads back as "Any
                // room".
                m_appwait.SetRoomList("");
            }
            else
            {
                m_appwait.SetRoomList(ucRoomCheckedListBox1.SelectedRoomNames);
            }

            if (rbAnyPrac.Checked)
            {
                m_appwait.ClearPractitionerList();
            }
            else
            {
                // The list is cleared in both branches, so the ticked practitioners replace the
                // stored ones instead of being added to them.
                m_appwait.ClearPractitionerList();
                foreach (Int64 id in this.ucStaffCheckedListBox1.SelectedIDs)
                {
                    m_appwait.AddPractitioner(id);
                }
            }

            long duration;
            // Duration is updated only when the text parses: "30" stores 30, while "" or "abc"
            // keeps the previous duration.
            if (long.TryParse(edDuration.Text, out duration)) m_appwait.SetDuration(duration);
            // The entry is marked modified whether or not anything changed, before Save is called.
            m_appwait.SetModified(true);
            // A false result returns false, which keeps the dialog open with the failure shown in
            // the status bar.
            if (m_appwait.Save())
            {
                lbStatusBar.Text = "Saved on " + DateTime.Now.ToString() + ".";


            }
            else
            {
                lbStatusBar.Text = "Save of Whiting List failed! ";
                return false;
            }

            return true;
        }

        private void frmWaitingListEditor_Shown(object sender, EventArgs e)
        {
            edAppType.Focus();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Now validate everything is OK.
            ValidateChildren();
            // Raising the failed events marks the invalid controls; the entry is saved only when
            // the provider reports none.
            dxValidationProvider1.RaiseValidationFailedEvents();
            bool noErrors = dxValidationProvider1.GetInvalidControls().Count == 0;

            if (noErrors)
            {
                // try to save it
                if (SaveAppWait())
                {
                    // if it is successful, close with an OK
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // The entry is deleted only when DBValidation for the waitlist kind returns true.
            // Otherwise the DBInfoMessage text for the same kind is shown and the form stays open.
            bool isValid = m_appwait.DBValidation(m_appwait.GetID(), CDBNETCL.Enums.DBValidation.Waitlist);
            if (isValid)
            {
                m_appwait.Delete_without_undelete();
                // Delete also returns OK, so the caller cannot tell a delete from a save by
                // DialogResult alone.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                string errormsg = CDBNETCL.DBInfoMessage.GetItem(m_appwait.GetDB(), CDBNETCL.Enums.DBValidation.Waitlist).Text;
                DevExpress.XtraEditors.XtraMessageBox.Show(this, errormsg);
            }
        }

        private class ValidationRule_rbSelectedRooms : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {
            public override bool Validate(System.Windows.Forms.Control control, object value)
            {
                return true;
            }
        }

        private class ValidationRule_rbSelectedPracs : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {
            public override bool Validate(System.Windows.Forms.Control control, object value)
            {
                return true;
            }

        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while SetupForExistingAppWait sets the buttons; the loader validates once
            // when it finishes.
            if (m_isLoading) return;
            ValidateChildren();
            dxValidationProvider1.RaiseValidationFailedEvents();
        }

        private void edAppType_OnSelectionChanged(object sender, EventArgs e, object ID)
        {
            // Before an entry is loaded, selection changes are not recorded.
            if (m_appwait != null)
            {
                if (m_appwait.Get_AppType_id() != edAppType.SelectedID)
                {
                    m_appwait.SetAppTypeID(edAppType.SelectedID);
                    m_appwait.SetSystemTypeDescrip(edAppType.View.GetDataRow(edAppType.View.FocusedRowHandle)["systype"].ToString());
                }
            }
        }
    }
}
