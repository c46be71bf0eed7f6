using System;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Edits a stored report's source: its name, the SQL it runs and the field its search goes by. OK
    /// stores them (tblReports).
    /// </summary>
    public class frmEditReport : Form
    {
        /// <summary>
        /// This is null until LoadReportDlg runs, and btOK_Click needs it, so the report must be
        /// loaded before OK.
        /// </summary>
        private cReport m_report;
        private readonly TextBox edName = new TextBox { Left = 110, Top = 10, Width = 460, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        private readonly TextBox edSearchFld = new TextBox { Left = 110, Top = 38, Width = 200 };
        private readonly TextBox edSQL = new TextBox { Left = 110, Top = 66, Width = 460, Height = 220, Multiline = true, ScrollBars = ScrollBars.Both,
            Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom };
        private readonly Button btOK = new Button { Text = "OK", Left = 410, Top = 296, Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
        private readonly Button btCancel = new Button { Text = "Cancel", Left = 495, Top = 296, Width = 75, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };

        public frmEditReport()
        {
            Text = "Report Source";
            ClientSize = new System.Drawing.Size(584, 330);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Name", Left = 10, Top = 13, Width = 95 });
            Controls.Add(new Label { Text = "Search field", Left = 10, Top = 41, Width = 95 });
            Controls.Add(new Label { Text = "SQL", Left = 10, Top = 69, Width = 95 });
            Controls.AddRange(new Control[] { edName, edSearchFld, edSQL, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
            // OK carries no DialogResult of its own; the dialog closes only once btOK_Click has
            // saved.
            btOK.Click += btOK_Click;
        }

        /// <summary>Reads the stored report into the form.</summary>
        public void LoadReportDlg(long ReportID)
        {
            m_report = new cReport(ReportID, "");
            edName.Text = m_report.ReportName;
            edSearchFld.Text = m_report.SearchFld;
            edSQL.Text = m_report.ReportSQL;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            m_report.ReportName = edName.Text;
            m_report.SearchFld = edSearchFld.Text;
            m_report.ReportSQL = edSQL.Text;
            // If Save throws, DialogResult is never set and the dialog stays open with the edits.
            m_report.Save();
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // The null check covers a form closed without ever loading a report.
            if (disposing) m_report?.Dispose();
            base.Dispose(disposing);
        }
    }
}
