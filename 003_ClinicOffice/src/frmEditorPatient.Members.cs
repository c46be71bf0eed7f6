using CO_DB;
using DevExpress.XtraBars.Ribbon;
using ZenleVo;

namespace ClinicOffice
{
    // The members of the patient editor that its file calls and does not hold: its record (m_Per, a
    // row of per), the helpers and ribbon buttons it uses, the tab headers, and the conditions of the
    // quotes and charges it counts.
    public partial class frmEditorPatient
    {
        /// <summary>The editor's record, its helpers and its record buttons.</summary>
        private void SetupParts()
        {
            m_Per = new cPer();
            Records.Add(m_Per);
            setRecordType(eRecordType.Patient);
            m_dockHostHelper = new cDockHostHelper(this, dockManager1);
            // The journal of the record's person, in the dock host at the editor's right.
            m_journalSidebar = new ucJournalSidebar { ParentPer = m_Per };
            dockHost1.Width = 320;
            // Docked after the editor's ribbon and before the fields, which take the rest.
            Controls.SetChildIndex(dockHost1, Controls.GetChildIndex(layoutControl1) + 1);
            m_loqateHelper = new cLoqateHelper(this, ucPostcodeLookup1, edCompany, edAddress1, edAddress2, edAddress3, edTownCity, edCounty, edPostcode, edCountry, layoutControl1);
            RibbonItemStyles style = RibbonItemStyles.SmallWithText;
            m_bbiViewClinicalNotes = AddRecordButton("Clinical notes", "The patient's clinical notes", cImageManager.ImageIndex.Blank, bbiViewClinicalNotes_ItemClick, style, true);
            m_bbiViewClinicalSummary = AddRecordButton("Clinical summary", "The patient's clinical summary", cImageManager.ImageIndex.Blank, bbiViewClinicalSummary_ItemClick, style, false);
            m_bbiPasswordProtect = AddRecordButton("Password protect...", "Protect the patient's finances with a password", cImageManager.ImageIndex.Blank, bbiPasswordProtect_ItemClick, style, true);
            m_bbiMergeRecord = AddRecordButton("Merge...", "Merge another record into this one", cImageManager.ImageIndex.Blank, bbiMergeRecord_ItemClick, style, false);
            m_bbiAssignAccess = AddRecordButton("Assign access...", "Assign roles to the patient", cImageManager.ImageIndex.Blank, bbiAssignAccess_ItemClick, style, false);
            m_bbiAssignOnlineLogin = AddRecordButton("Online login...", "The patient's online login", cImageManager.ImageIndex.Blank, bbiAssignOnlineLogin_ItemClick, style, false);
        }

        /// <summary>The portrait is shown when there is one.</summary>
        private void ShowPortraitImage() { edPortrait.Visible = edPortrait.Image != null || !m_isReadOnly; }

        /// <summary>The Appointments tab counts the upcoming appointments.</summary>
        private void SetTabPageHeaders()
        {
            int n = m_gridAppsCtrl.DataSource is System.Data.DataTable t ? t.Rows.Count : 0;
            xtraTabPage5.Text = n > 0 ? "Appointments (" + n + ")" : "Appointments";
        }

        /// <summary>The Finances tab says when the patient has given consent.</summary>
        private void UpdateConsentTabHeader()
        {
            cbConsent.Checked = m_Per.Row != null && m_Per.Row["consent"] is bool b && b;
            xtraTabPage3.Text = cbConsent.Checked ? "Finances" : "Finances (no consent)";
        }

        // The quotes and charges of the record that the Finances tab counts.
        private string QuotesSQL(cAccDocRec.cAccDocStatus Status)
        {
            return "company_id = " + m_RecordID + " AND status = '" + (Status == cAccDocRec.cAccDocStatus.kPending ? "P" : "F") + "' AND NOT deleted";
        }

        private string PendingQuotesSQL() { return "per_id = " + m_RecordID + " AND status = 'P' AND NOT deleted"; }
        private string InvoicedQuotesSQL() { return "per_id = " + m_RecordID + " AND status = 'F' AND NOT deleted"; }
        private string PendingChargesSQL() { return "per_id = " + m_RecordID + " AND inv_id IS NULL"; }
    }
}
