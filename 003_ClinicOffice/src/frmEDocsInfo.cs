using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>An e-docs job's details: its name, patient, status, when it was made and its description.</summary>
    public class frmEDocsInfo : DevExpress.XtraEditors.XtraForm
    {
        private readonly DataRow m_job;

        public frmEDocsInfo(int JobCode)
        {
            // The inner join means a job whose patient row is missing is not found either.
            DataTable tbl = SQL.Table("SELECT j.jobname, trim(p.firstname || ' ' || p.lastname) AS patient, j.status, j.created_on, j.description " +
                "FROM eds_job j JOIN per p ON p.id = j.per_id WHERE j.docid = {0}", CommandFlags.Parameters, JobCode);
            m_job = tbl.Rows.Count > 0 ? tbl.Rows[0] : null;
            Text = "E-Docs Job " + JobCode;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            string[] captions = { "Job", "Patient", "Status", "Created", "Description" };
            // m_job is read by position, so the captions must stay in the SELECT's column order.
            // When there is no job, the grid stays empty.
            for (int i = 0; m_job != null && i < captions.Length; i++)
            {
                grid.Controls.Add(new Label { Text = captions[i], AutoSize = true });
                grid.Controls.Add(new Label { Name = "lb" + captions[i], Text = Convert.ToString(m_job[i]), AutoSize = true });
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(grid);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>True, after saying so, when there is no such job (the info is not shown then).</summary>
        public bool frmEDocsInfo_Declined()
        {
            // Callers check this before showing the form.
            if (m_job != null) return false;
            MessageBox.Show("There is no e-docs job to show.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }
    }
}
