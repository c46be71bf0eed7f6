using System;
using System.Windows.Forms;
using CO_DB;
using PracticeManager;

namespace ClinicOffice
{
    /// <summary>
    /// A clinical case edited on its own (popped out of the patient's clinical notes): its editors are filled from
    /// the case types, staff and outcomes; Save writes them back, unless the case is locked.
    /// </summary>
    public partial class ucClinicalCase
    {
        private readonly cConnection m_cn = cConnection.Default;
        /// <summary>The appointment the case is worked on in; none when opened from the notes.</summary>
        private readonly cApp m_app = new cApp();
        /// <summary>The case-session row (cn_casesh) this control holds open; -1 when none.</summary>
        private long m_cn_casesh_id = -1;
        private DevExpress.XtraEditors.SimpleButton m_toolbarSave;

        /// <summary>Who locked the case.</summary>
        private string m_staff { get { return m_cas == null ? null : m_cas.Str("locked_by"); } }
        private Form m_form { get { return FindForm(); } }

        public cCas Case { get { return m_cas; } }

        private void SetupEditors()
        {
            SetupLookup(edCaseType, "SELECT id, name, default_other, default_other_mins FROM cn_casetype ORDER BY name");
            SetupLookup(edPractitioner, "SELECT id, name FROM staff ORDER BY name");
            SetupLookup(edOutcome, "SELECT id, name FROM cn_outcome ORDER BY name");
            edCaseType.OnSelectionChanged += (s, e, id) => edCaseType_OnSelectionChanged(s, e, edCaseType.ID);
            m_toolbarSave = new DevExpress.XtraEditors.SimpleButton { Text = "Save", Dock = DockStyle.Bottom, Name = "btSave" };
            m_toolbarSave.Click += (s, e) => SaveRecord();
            Controls.Add(m_toolbarSave);
        }

        private static void SetupLookup(MyGridLookupEdit Edit, string Sql)
        {
            Edit.Properties.DisplayMember = "name";
            Edit.Properties.ValueMember = "id";
            Edit.Properties.DataSource = SQL.Table(Sql);
        }

        /// <summary>The Custom page shows for a chosen case type, with the extra texts it may have.</summary>
        private void edCaseType_OnSelectionChanged(object sender, EventArgs e, long CaseTypeID)
        {
            lcgCustom.Visible = CaseTypeID > 0 && CaseTypeSettings.CfgTreatment.HasUserConfigableColumns;
        }

        /// <summary>Writes the editors into the case and stores it; a locked case is not changed.</summary>
        public override void SaveRecord()
        {
            if (m_cas == null || m_cas.IsEmpty)
                return;
            if (CaseLocked)
            {
                MessageBox.Show(this, "This case is locked and cannot be changed.", "Save changes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            m_cas.Notes = memoNotes.Text;
            m_cas.CaseRef = edCaseRef.Text;
            m_cas.CaseTypeID = edCaseType.SelectedID;
            m_cas.StaffID = edPractitioner.SelectedID;
            m_cas.Outcome = edOutcome.SelectedID;
            m_cas.Start = edStart.DateTime;
            m_cas.Finish = edFinish.DateTime;
            m_cas.SaveRecord();
        }
    }
}
