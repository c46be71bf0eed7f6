using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace ClinicOffice
{
    /// <summary>
    /// The grid frame as a grid report window (frmGridReport) uses it: the stored report's rows, found
    /// through the search criteria in a panel of the window, previewed and shown as a pivot.
    /// </summary>
    public partial class ucGrid2Base
    {
        private cReport m_gridReport;
        private ucSearchCriteria m_searchCriteria;
        private DockPanel m_searchPanel;

        /// <summary>The grid report window that shows this frame (none for the program's lists).</summary>
        public frmGridReport GridReportForm { get; set; }

        /// <summary>The search criteria of the report: a field, a value, or a WHERE clause.</summary>
        public ucSearchCriteria ucSearchCriteria1 => m_searchCriteria ?? (m_searchCriteria = new ucSearchCriteria(this) { Dock = DockStyle.Fill });

        /// <summary>The frame shows this report's rows.</summary>
        public void LoadReport(cReport Report)
        {
            m_gridReport = Report;
        }

        /// <summary>The search criteria go in a panel at the top of the window, below its ribbon; the grid takes the rest.</summary>
        public void SetupDockPanel(DockManager Manager)
        {
            m_searchPanel = Manager.AddPanel(DockingStyle.Top);
            m_searchPanel.Text = "Search Criteria";
            m_searchPanel.Height = ucSearchCriteria1.Height;
            m_searchPanel.ControlContainer.Controls.Add(ucSearchCriteria1);
            Manager.Form.Controls.SetChildIndex(this, 0);
            Manager.Form.Controls.SetChildIndex(m_searchPanel, 1);
        }

        public void ShowSearchCriteria()
        {
            if (m_searchPanel != null) m_searchPanel.Visible = true;
            ucSearchCriteria1.txtSearchValue.Focus();
        }

        /// <summary>Runs the report (see cReport.Run) and shows its rows; its columns become the fields to search.</summary>
        internal void RunReport(string SearchFld, object SearchVal, string WhereSQL)
        {
            ShowGridTable(m_gridReport.Run(SearchFld, SearchVal, WhereSQL));
            ucSearchCriteria1.SetFields(GridTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        /// <summary>The columns fit their contents.</summary>
        public void InitDisplay()
        {
            gridView1.BestFitColumns();
        }

        /// <summary>The rows shown, in the print preview (cPrintPreview), under the report's name.</summary>
        public void PerformPrintPreview()
        {
            if (m_gridReport == null)
                PrintGrid();
            else
                cPrintPreview.PreviewGrid(m_gridReport, gridControl1, m_gridReport.Criteria);
        }

        /// <summary>
        /// The rows shown, in a pivot window. The pivot grid is a renderer: its stand-in shows the rows as
        /// they are, one column a field.
        /// </summary>
        public void ShowPivotGrid()
        {
            Form pivot = new Form { Text = "Pivot - " + (m_gridReport == null ? BaseCaption : m_gridReport.ReportName), Width = 640, Height = 400 };
            pivot.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = GridTable == null ? null : GridTable.Copy(), ReadOnly = true });
            pivot.Show(FindForm());
        }
    }
}
