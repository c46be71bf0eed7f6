using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The staff list's loading (the staff of the clinic, or of every clinic) and the members the
    /// message editor calls under its own names.
    /// </summary>
    public partial class ucStaffCheckedListBox
    {
        /// <summary>Loads the staff (the current or chosen clinic's, or all) keeping the checked ones.</summary>
        private void LoadStaff()
        {
            List<long> check = clbStaff.ItemCount == 0 ? new List<long>() : SelectedIDs;
            long clinic = m_clinic_id != 0 ? m_clinic_id : COLib.CO.ClinicID;
            DataTable staff = SQL.Table("SELECT id, name FROM staff WHERE {0} OR clinic_id = {1} ORDER BY name",
                CommandFlags.Parameters, m_staffMode == eStaffMode.ShowAll, clinic);
            BeginUpdate();
            try
            {
                clbStaff.Items.Clear();
                foreach (DataRow row in staff.Rows)
                {
                    long id = Convert.ToInt64(row["id"]);
                    clbStaff.Items.Add(new ListBoxItem(id, Convert.ToString(row["name"])), check.Contains(id));
                }
            }
            finally
            {
                EndUpdate(true);
            }
            m_initialized = true;
        }

        private void EnsureLoaded()
        {
            if (!m_initialized) RefreshData();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EnsureLoaded();
        }

        public CheckedListBoxControl lbxStaffList { get { EnsureLoaded(); return clbStaff; } }
        public CheckedListBoxControl clbxStaff => lbxStaffList;

        public event EventHandler ucStaffSelChanged { add { OnStaffSelChanged += value; } remove { OnStaffSelChanged -= value; } }

        public bool ShowSearchPanel { get; set; }
        public bool MultiSelect { get; set; } = true;
        public bool AllowUncheck { get; set; } = true;
        public bool ShowIncludeLimitedStaff { get; set; }
        public bool IncludeExternalStaff { get; set; }

        /// <summary>The checked staff members' names, as the To box shows them.</summary>
        public string GetCheckedStaffText() { EnsureLoaded(); return SelectedNames.Replace(";", "; "); }

        /// <summary>The first checked staff member; null when none is checked.</summary>
        public cStaff GetFirstCheckedStaff()
        {
            EnsureLoaded();
            List<long> ids = SelectedIDs;
            return ids.Count == 0 ? null : PDB.GetStaffByID(ids[0]);
        }

        public void CheckAll(bool Checked)
        {
            EnsureLoaded();
            if (Checked) SelectAll(); else SelectNone();
        }

        /// <summary>The staff member last checked in the list (the task's one user); 0 when none is.</summary>
        public long Last_FromId { get { List<long> ids = SelectedIDs; return ids.Count == 0 ? 0 : ids[ids.Count - 1]; } }

        public int CheckedItemCount => SelectedCount;

        /// <summary>The checked staff members' ids; setting it checks those staff members.</summary>
        public long[] Last_ToId_Array
        {
            get { return SelectedIDs.ToArray(); }
            set { SelectedIDs = (value ?? new long[0]).ToList(); }
        }

        /// <summary>Lists the table's staff members (tostaff_id, name), each checked.</summary>
        public void RefreshListFromDataTable(DataTable Staff)
        {
            FillList(Staff, 0, 1, true);
        }

        /// <summary>Lists every row of the table, by its id and text columns, none checked.</summary>
        public void RefreshListFromTable(JalveLor.DBSchema.DbTable Table, string IDColumn, string TextColumn)
        {
            FillList(SQL.Table("SELECT " + IDColumn + ", " + TextColumn + " FROM " + Table.TableName + " ORDER BY " + TextColumn), 0, 1, false);
        }

        private void FillList(DataTable Staff, int IDColumn, int TextColumn, bool Checked)
        {
            BeginUpdate();
            try
            {
                clbStaff.Items.Clear();
                foreach (DataRow row in Staff.Rows)
                    clbStaff.Items.Add(new ListBoxItem(Convert.ToInt64(row[IDColumn]), Convert.ToString(row[TextColumn])), Checked);
            }
            finally
            {
                EndUpdate(true);
            }
            m_initialized = true;
        }

        /// <summary>The checked staff members' ids (column tostaff_id).</summary>
        public DataTable GetCheckedValuesAsDataTable()
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add(JalveLor.DBSchema.DbTables.Task.ToStaff_Id, typeof(long));
            foreach (long id in SelectedIDs)
                tbl.Rows.Add(id);
            return tbl;
        }

        public void SetStaffChecked(long StaffID, bool Checked)
        {
            EnsureLoaded();
            ListBoxItem item = clbStaff.Items.Cast<object>().OfType<ListBoxItem>().FirstOrDefault(x => x.ItemID == StaffID);
            if (item != null) item.Checked = Checked;
        }

        /// <summary>The clinic listed (the waiting-list editor's name for Clinic_ID).</summary>
        public long ClinicID { get { return Clinic_ID; } set { Clinic_ID = value; } }

        /// <summary>The role listed: the practitioner role is OnlyPractitioners (which the list's loading does not narrow by).</summary>
        public long RoleID { get { return OnlyPractitioners ? CDBN.CDL.CDL_Practitioner : 0; } set { OnlyPractitioners = value == CDBN.CDL.CDL_Practitioner; } }

        /// <summary>The checked staff members' ids (the block copy's name for SelectedIDs).</summary>
        public List<long> GetCheckedIDList() { EnsureLoaded(); return SelectedIDs; }

        /// <summary>Hands the checks on to the list's owner, as a change of them does.</summary>
        public void CommitSelection()
        {
            if (OnStaffSelChanged != null)
                OnStaffSelChanged(this, EventArgs.Empty);
        }
    }
}
