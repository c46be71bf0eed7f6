using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    // The members of the staff editor that its file calls and does not hold, under the names of the
    // editor framework it was written for, over this program's record editor: its record (a row of
    // staff, which the editor writes itself with SQLStatements.StaffIns/StaffUpd), the list items of
    // its combo boxes, the change flag that enables Save, and its header.
    public partial class frmEditorStaff
    {
        private eIsOn m_overrideOn = eIsOn.None;
        private eEditorMode m_Mode = eEditorMode.Edit;
        private readonly cModeOperator ModeOperator = new cModeOperator();
        private bool m_hasChanged;
        private bool m_filling;
        private readonly Label lbHeader = new Label();
        private readonly PictureBox imgHeader = new PictureBox();
        private readonly SimpleButton btClose = new SimpleButton();
        /// <summary>The editor writes through this program's own statements, not a second dialect.</summary>
        private bool IsLizard { get { return false; } }
        private long m_ID { get { return id; } }
        private cStaffRecord _record { get { return (cStaffRecord)GetRecord(); } }
        private DevExpress.XtraBars.BarButtonItem btSave { get { return SaveButton; } }

        /// <summary>The record, the combo boxes' items, the layout helper, and the edits that mark the record changed.</summary>
        private void SetupParts()
        {
            m_Per = new cPer();
            m_Staff = new cStaff();
            // Once the editor's statement has written the row, no change is left to save.
            Records.Add(new cStaffRecord(() => { HasChanged = false; return m_Staff.staff_id; }));
            setRecordType(eRecordType.Staff);
            edSex.Properties.Items.AddRange(new object[] { "", "Male", "Female" });
            edSex.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            edPrefAppLength.Properties.Items.AddRange(new object[] { -1, 10, 15, 20, 30, 45, 60, 90 });
            edPrefAppLength.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            edPrefAppLength.SelectedIndex = 0;
            SetList(edClinic, "SELECT id, name FROM clinic ORDER BY name");
            SetList(edStaffCat, "SELECT id, name FROM staff_cat ORDER BY name");
            SetupLayoutControl(layoutControl1, "staff");
            // The pages fill what the ribbon, status bar and record name leave.
            xtraTabControl1.BringToFront();
            foreach (Control c in layoutControl1.Controls)
                c.TextChanged += (s, e) => { if (!m_filling) HasChanged = true; };
            cbIsContact.CheckedChanged += (s, e) => { if (!m_filling) HasChanged = true; };
        }

        private static void SetList(MyGridLookupEdit Edit, string Sql)
        {
            Edit.Properties.DataSource = SQL.Table(Sql);
            Edit.Properties.DisplayMember = "name";
            Edit.Properties.ValueMember = "id";
        }

        /// <summary>The editor is set up once it is on screen and its controls are not being filled.</summary>
        private bool IsInitialized { get { return Visible && !m_filling; } }

        /// <summary>A change made in the editor: Save is enabled while there is one.</summary>
        private bool HasChanged
        {
            get { return m_hasChanged; }
            set { m_hasChanged = value; btSave.Enabled = value || m_isNewRecord; }
        }

        // The record's values go into the controls without counting as edits.
        public override void EnableForm() { base.EnableForm(); m_filling = false; }
        public override void DisableForm() { base.DisableForm(); m_filling = true; }

        /// <summary>The staff category of the id, or null when there is none.</summary>
        private cStaffCat FindStaffCat(int ID)
        {
            return SQL.Table("SELECT id FROM staff_cat WHERE id = {0}", CommandFlags.Parameters, ID).Rows.Count == 0 ? null : new cStaffCat { nav_uid = ID };
        }

        /// <summary>A practitioner whose category has no name is pointed out in the status bar.</summary>
        private void ShowWarning()
        {
            lbStatus.Caption = edStaffCat.EditValue == null ? "The staff category was not found." : "";
        }

        /// <summary>More than one e-mail address in the box, where a staff member has one: says so.</summary>
        private bool HasEmailAddresses()
        {
            bool many = edEmail.Text.Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1;
            if (many)
                cError.ShowWarning("Please enter one e-mail address only.", Text);
            return many;
        }

        /// <summary>The record lock makes the editor read-only or not and rebuilds the ribbon as the base
        /// does; the editor's own ResetInterface clears its record for a new one, which a lock must not.</summary>
        protected override void EnableDisableControlsForRecordLock(bool Enable)
        {
            m_isReadOnly = !Enable;
            base.ResetInterface();
        }

        // The details page shows the record's layout; the access and hours pages stand alone.
        private void ShowEditScreen() { layoutControl1.Visible = true; }
        private void HideEditScreen() { }
    }

    /// <summary>The staff editor's record: the staff row, written by the editor's own statements
    /// before the base saves; saving it reads back the row that was written (WrittenID gives its id).</summary>
    public class cStaffRecord : cDBBaseRec
    {
        private readonly Func<long> m_writtenID;

        public cStaffRecord(Func<long> WrittenID) : base("staff") { m_writtenID = WrittenID; }

        public override eRecordType RecordType { get { return eRecordType.Staff; } }
        public override string GetDescWithExtra() { return IsLoaded ? Str("name") : ""; }
        public override bool SaveRecord() { return Load(m_writtenID()); }

        /// <summary>Unchanged: the editor's own statements write the row.</summary>
        public DataRowState ModState { get { return DataRowState.Unchanged; } }
        /// <summary>The stored row's values; a null value reads as null.</summary>
        public cRowValues Value { get { return new cRowValues(Row); } }

        public class cRowValues
        {
            private readonly DataRow m_row;
            public cRowValues(DataRow Row) { m_row = Row; }
            public object this[string Field] { get { return m_row == null || !m_row.Table.Columns.Contains(Field) || m_row[Field] is DBNull ? null : m_row[Field]; } }
        }
    }

    /// <summary>The boxes a new staff record starts ticked (the caller's override).</summary>
    [Flags]
    public enum eIsOn { None = 0, IsContact = 1, IsPractitioner = 2 }

    public enum eEditorMode { Edit, ReadOnly }

    /// <summary>The editor's mode as the record's controls follow it.</summary>
    public class cModeOperator
    {
        public eEditorMode Mode { get; set; }
    }

    /// <summary>A staff category (table staff_cat).</summary>
    public class cStaffCat
    {
        public int nav_uid;
    }
}
