using System;
using System.Collections.Generic;
using System.Linq;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>What frmSaveDocsToPer calls and its file does not hold: the person, the files, the case and session.</summary>
    public partial class frmSaveDocsToPer
    {
        private string m_title;

        /// <summary>The files offered; each starts ticked.</summary>
        public string[] Files
        {
            set
            {
                clbFiles.Items.Clear();
                foreach (string fn in value)
                    clbFiles.Items.Add(fn);
                lbSelectAll_Click(this, EventArgs.Empty);
                UpdateUIHeight();
            }
        }

        /// <summary>The person the documents are saved to.</summary>
        public long? SelectedPerID { get { return edPerID.PersonID; } set { edPerID.PersonID = value; } }

        public List<string> CheckedFiles
        {
            get { return Enumerable.Range(0, clbFiles.Items.Count).Where(i => clbFiles.GetItemChecked(i)).Select(i => Convert.ToString(clbFiles.Items[i].Value)).ToList(); }
        }

        /// <summary>The saved document's title: as set, else the first ticked file's name.</summary>
        public string Title
        {
            get { return m_title ?? System.IO.Path.GetFileNameWithoutExtension(CheckedFiles.FirstOrDefault() ?? "Document"); }
            set { m_title = value; }
        }

        /// <summary>The person's latest case (as patient or care-of); null when none.</summary>
        public long? SelectedCaseID
        {
            get { return cDBMisc.ExecQueryScalarValue<long?>(cCO.m_ConnectString, "SELECT case_id FROM vwcase WHERE per_id = ? OR per_careof = ? ORDER BY start_date DESC LIMIT 1", false, cDBMisc.DBP("@p1", SelectedPerID), cDBMisc.DBP("@p2", SelectedPerID)); }
        }

        public string SelectedCaseDescription
        {
            get { return cDBMisc.ExecQueryScalarValue<string>(cCO.m_ConnectString, "SELECT description FROM vwcase WHERE case_id = ?", false, cDBMisc.DBP("@case_id", SelectedCaseID)); }
        }

        /// <summary>The session (progress note) date documents go to: today.</summary>
        public DateTime SelectedSessionDate { get { return DateTime.Today; } }

        /// <summary>Shows the chosen person's name and works out where the documents go.</summary>
        private void reloadData()
        {
            lbPerName.Text = cPersonLookupEdit.LookupName(SelectedPerID);
            if (SelectedPerID != null && rgPtLocation.SelectedIndex < 0)
                rgPtLocation.SelectedIndex = 0;
            else if (SelectedPerID != null)
                CalcSaveLocations();
            UpdateUIHeight();
        }

        /// <summary>Shows the files' list and the "show after saving" box only when they apply.</summary>
        private void UpdateUIHeight()
        {
            pnlFiles.Visible = ShowFiles || clbFiles.Items.Count > 0;
            pnlShowAfterSave.Visible = OfferShowAfterSave;
        }
    }
}
