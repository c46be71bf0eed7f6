/*
 * Lists the stored reports from tblReports in a grid grouped by category and acts on the selected
 * rows through a context menu and keys. Running a report either reuses or opens a grid report
 * window, or builds an XtraReport from the report's rows for preview. Export writes those rows to
 * PDF or CSV, or writes the report itself to a .rep file. Copy, rename and import keep report
 * names unique through ReportExists, and each change ends with RefreshData reloading the table and
 * re-selecting a given report id. The static import helpers also serve ImportDefaultReports, which
 * loads the .rep files from the application-data Reports folder without prompting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;

using COLib;
using CO = COLib.CO;

using ClinicOffice.Plugin;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraReports.UI;
using ObvaNex;

using ZenleVo;

namespace ClinicOffice
{
    public partial class ucReports : ucFrameBase
    {
        #region Construction

        public ucReports()
        {
            InitializeComponent();
        }
        public override void OnInitialize()
        {
            // Set the help URL.
            CurrentHelpURL = "http://go.vendor-site.example/#/what-to-watch-next/reports";

            // Ensure the colors in the grid GroupRow are readable...
            gridView.CustomDrawGroupRow += gridView_CustomDrawGroupRow;

            // (Re)bind the filter control each time we come here, so that we know we have
            // the latest options.
            RefreshFilterControl();

            // First load; no report is selected afterwards unless one has id 0.
            RefreshData();
        }
        public override void OnDeactivated()
        {
            // Leaving the frame drops the selection, so returning never acts on stale rows.
            gridView.ClearSelection();
        }
        public override void OnDestroy()
        {
        }
        #endregion

        #region Methods
        public void RefreshData()
        {
            // Passes 0, the value SelectedID gives when no row is focused.
            RefreshData(0);
        }
        /// <summary>
        /// Reloads the whole table and then selects the row whose report_id equals
        /// select_report_id; copy and rename pass the id they just saved so that row stays
        /// selected.
        /// </summary>
        public void RefreshData(long select_report_id)
        {
            // Ungroup here.
            gridView.OptionsBehavior.AutoExpandAllGroups = true;
            // Grouping is cleared before rebinding because ApplyGrouping adds the category column
            // again on each refresh; without this, repeated refreshes would stack group levels.
            gridView.ClearGrouping();

            // Rows come sorted by category, then name, so each category group lists its reports
            // alphabetically.
            gridControl.DataSource = CO_DB.SQL.Table("SELECT report_id, report_name, category, output_format, modified FROM tblReports ORDER BY category, report_name");
            // The id column is hidden but stays in the data, where SelectedID, SelectedIDs and the
            // selection loop below read it.
            gridView.Columns["report_id"].Visible = false;
            gridView.Columns["report_name"].Caption = "Report";
            gridView.Columns["category"].Caption = "Category";
            gridView.Columns["output_format"].Caption = "Output";
            gridView.Columns["modified"].Caption = "Modified";
            ApplyGrouping();

            gridView.ClearSelection();
            // Every row whose id matches is focused and selected; with select_report_id 0,
            // normally no row matches and nothing stays selected.
            for (int i = 0; i < gridControl.Rows.Count; i++)
                if (Convert.ToInt64(gridView.GetRowCellValue(i, "report_id")) == select_report_id)
                {
                    gridView.FocusedRowHandle = i;
                    gridControl.Rows[i].Selected = true;
                }
         }
        private void RefreshFilterControl()
        {
        }

        /// <summary>
        /// Groups the reports by category (RefreshData reads them in category and name order).
        /// </summary>
        private void ApplyGrouping()
        {
            // RefreshData has just cleared grouping, so this leaves exactly one group level.
            gridView.GroupedColumns.Add(gridView.Columns["category"]);
        }
        private void gridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
        }
        private void bbiNewGridReport_ItemClick(object sender, EventArgs e)
        {
        }
        private void bbiNewDocTemplate_ItemClick(object sender, EventArgs e)
        {
        }
        private void bbiNewLayoutReport_ItemClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The focused row's report_id, or 0 when GetDataRow gives no row. The unboxing cast needs
        /// the column to hold a 64-bit integer.
        /// </summary>
        private long SelectedID
        {
            get
            {
                long index = 0;
                DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (row != null)
                    index = (long)row["report_id"];
                return index;
            }
        }
        /// <summary>
        /// Ids of the selected rows, in the order GetSelectedRows returns their handles.
        /// </summary>
        private List<long> SelectedIDs
        {
            get
            {
                List<long> index = new List<long>();
                foreach (DataRow row in SelectedRows)
                    index.Add((long)row["report_id"]);
                return index;
            }
        }
        private List<DataRow> SelectedRows
        {
            get
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (int handle in gridView.GetSelectedRows())
                    rows.Add(gridView.GetDataRow(handle));
                return rows;
            }
        }
        #endregion

        #region Event Handlers
        private void btRefresh_Click(object sender, EventArgs e)
        {
            // Rebind the filter control, since a group was added or removed perhaps.
            RefreshFilterControl();

            // Regular refresh.
            RefreshData();
        }
        private void cmsGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Run and Delete need at least one selected report; Export, Copy and Rename need
            // exactly one. With three selected, only Run and Delete are enabled.
            int count = SelectedIDs.Count;
            miRunReport.Enabled = miDelete.Enabled = count > 0;
            miExportTo.Enabled = miCopyReport.Enabled = miRename.Enabled = count == 1;
        }
        private void OnAssignCategory_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs each selected report on the database: a grid report in its grid report window (the one
        /// open for it comes to the front), any other in the report preview.
        /// </summary>
        private void miRunReport_Click(object sender, EventArgs e)
        {
            // Each report is loaded and disposed in turn by the using block.
            foreach (long id in SelectedIDs)
                using (cReport report = new cReport(id, ""))
                {
                    if (report.OutputFormat == cReport.OUTPUT_GRID)
                    {
                        // An already open window for this id is reused; a new one is set up only
                        // when none is found.
                        frmGridReport frm = frmGridReport.FindGridReportForm(id);
                        if (frm == null)
                        {
                            frm = new frmGridReport();
                            frm.SetupGridReport(report);
                        }
                        frm.Show();
                        frm.Activate();
                        // Grid reports skip the preview path below.
                        continue;
                    }
                    using (ReportPrintTool tool = new ReportPrintTool(CreateXtraReport(report)))
                    {
                        // Preview opens only when CreateXtraReport set a data source; when Run
                        // threw, the message has already been shown and the data source is unset.
                        if (tool.Report.DataSource != null)
                            tool.ShowRibbonPreviewDialog();
                    }
                }
        }

        /// <summary>
        /// The report's rows as a document; a report whose SQL fails gets the database's message
        /// and no data source.
        /// </summary>
        private static XtraReport CreateXtraReport(cReport report)
        {
            // Display name and stored options (INFO_OPTIONS) are applied before any data is
            // loaded.
            XtraReport xr = new XtraReport { DisplayName = report.ReportName };
            using (cReportOptions options = new cReportOptions((string)report.getInfo(cReport.INFO_OPTIONS)))
                options.ApplyToXRReport(xr);
            try
            {
                // Run gives the rows; CreateDocument then builds the pages. Either failing is
                // reported to the user, and the report is still returned for the caller to check.
                xr.DataSource = report.Run(report.SearchFld, null, "");
                xr.CreateDocument();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("The report '" + report.ReportName + "' could not be run:\n" + ex.Message, "Run Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return xr;
        }
        private void miDesignReport_Click(object sender, EventArgs e)
        {
        }
        private void miEditReportSource_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Stores a copy of the selected report under a name of its own and starts renaming it.
        /// </summary>
        private void miCopyReport_Click(object sender, EventArgs e)
        {
            // Nothing happens without a focused report.
            if (SelectedID == 0)
                return;
            using (cReport report = (cReport)new cReport(SelectedID, "").Clone())
            {
                string name = report.ReportName;
                // The first test is on the source's own name, which exists, so a copy always gets
                // a suffix. Each try is built from the base name: for "Sales", "Sales (2)", then
                // "Sales (3)", never "Sales (2) (3)".
                for (int i = 2; ReportExists(report.ReportName); i++)
                    report.ReportName = name + " (" + i + ")";
                // The clone's report_id is set to 0 before Save; RefreshData then selects the row
                // whose id Save returns.
                report.setInfo("report_id", 0L);
                RefreshData(report.Save());
            }
            // RefreshData has just focused the copy, so the rename edits the copy's name, not the
            // source's.
            miRename_Click(sender, e);
        }
        /// <summary>
        /// Edits the selected report's name in the grid; gridView_CellValueChanged stores it.
        /// </summary>
        private void miRename_Click(object sender, EventArgs e)
        {
            if (SelectedID == 0)
                return;
            // Only the report_name column is made writable before the grid is unlocked;
            // gridView_CellValueChanged locks the grid again.
            foreach (DataGridViewColumn col in gridControl.Columns)
                col.ReadOnly = col.Name != "report_name";
            gridControl.ReadOnly = false;
            gridView.FocusedColumn = gridView.Columns["report_name"];
            gridView.ShowEditor();
        }
        /// <summary>
        /// A new name that is empty or already another report's gets a message and the old name
        /// stays.
        /// </summary>
        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Edits to any other column are ignored and leave the grid unlocked.
            if (e.Column.FieldName != "report_name")
                return;
            gridControl.ReadOnly = true;
            long id = (long)gridView.GetRowCellValue(e.RowHandle, "report_id");
            // Convert.ToString turns a null value into an empty string, so clearing the cell is
            // treated as an empty name.
            string name = Convert.ToString(e.Value).Trim();
            if (name == "")
                XtraMessageBox.Show("Please enter a name for the report.", "Rename Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (ReportExists(name, id))
                XtraMessageBox.Show("There is already a report named: '" + name + "'", "Rename Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                using (cReport report = new cReport(id, ""))
                {
                    report.ReportName = name;
                    report.Save();
                }
            // The reload is queued to run after this handler returns instead of rebinding the grid
            // from inside its own edit event. It runs in all three cases, so a rejected name is
            // replaced by the stored one.
            BeginInvoke(new Action(() => RefreshData(id)));
        }
        private void miDelete_Click(object sender, EventArgs e)
        {
            List<long> ids = SelectedIDs;
            // With nothing selected it returns without asking; otherwise the count appears in the
            // question, e.g. "Delete the 3 selected report(s)?".
            if (ids.Count == 0 || XtraMessageBox.Show("Delete the " + ids.Count + " selected report(s)?", "Delete Reports", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (long id in ids)
                cReport.Delete(id);
            RefreshData();
        }

        /// <summary>
        /// Exports the selected report: its rows to a PDF or CSV file, or the report itself to a
        /// report file that Import reads back.
        /// </summary>
        private void miExportTo_Click(object sender, EventArgs e)
        {
            // Nothing happens without a focused report.
            if (SelectedID == 0)
                return;
            using (cReport report = new cReport(SelectedID, ""))
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "PDF file (*.pdf)|*.pdf|CSV file (*.csv)|*.csv|Report file (*" + REPORT_FILE_EXT + ")|*" + REPORT_FILE_EXT, FileName = report.short_name })
            {
                // Cancelling the dialog writes nothing.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // The extension test ignores case, so "Sales.REP" is saved as a report file; any
                // other name goes through CreateXtraReport and is written only when data was
                // loaded.
                if (dlg.FileName.EndsWith(REPORT_FILE_EXT, StringComparison.OrdinalIgnoreCase))
                    report.SaveToFile(dlg.FileName);
                else
                    using (ReportPrintTool tool = new ReportPrintTool(CreateXtraReport(report)))
                        if (tool.Report.DataSource != null)
                            tool.Export(dlg.FileName);
            }
        }
        private void btImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Report files (*" + REPORT_FILE_EXT + ")|*" + REPORT_FILE_EXT, Multiselect = true })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    ImportFiles(dlg.FileNames);
        }

        /// <summary>
        /// Import <param name="files"></param>
        /// </summary>
        private void ImportFiles(string[] files)
        {
            // Shows the wait cursor and keeps the default PromptIfExists, so the user decides on
            // each name clash.
            ImportReportFiles(files, "Importing reports...", true);
            RefreshData();
        }
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs and Delete deletes the selection; other keys return without marking the
            // event handled.
            if (e.KeyCode == Keys.Enter)
                miRunReport_Click(sender, e);
            else if (e.KeyCode == Keys.Delete)
                miDelete_Click(sender, e);
            else
                return;
            // Marks the key as used so the grid does not process it as well.
            e.Handled = true;
        }
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double click runs every selected report, as Enter does.
            miRunReport_Click(sender, e);
        }
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void filteringUIContext1_QueryLookupData(object sender, DevExpress.Utils.Filtering.QueryLookupDataEventArgs e)
        {
        }

        /// <summary>
        /// Save field selection.
        /// </summary>
        private void FilteringUIContext1_FilterCriteriaChanged(object sender, DevExpress.Utils.Filtering.FilterCriteriaChangedEventArgs e)
        {
        }
        private void miEeditCategories_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Overridables
        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
        }
        #endregion

        #region Utility Methods
        /**
         * @brief   Reloads default reports from the application-data folder.
         */
        public const string REPORT_FILE_EXT = ".rep";

        public static void ImportDefaultReports()
        {
            // A missing Reports folder means nothing is imported.
            string folder = System.IO.Path.Combine(cGlobals.STR_PATH_DATA, "Reports");
            // Ignore leaves reports whose names already exist untouched and never prompts, so
            // running this again adds only the missing ones.
            if (System.IO.Directory.Exists(folder))
                ImportReportFiles(System.IO.Directory.GetFiles(folder, "*" + REPORT_FILE_EXT), ImportOp: eImportOperation.Ignore);
        }
        public static bool ReportExists(string ReportName)
        {
            return ReportExists(ReportName, 0);
        }
        public static bool ReportExists(string ReportName, long IgnoreID)
        {
            // Counts reports with this name other than IgnoreID; with IgnoreID 0, every report
            // with the name counts. Name and id go in as command parameters.
            return Convert.ToInt64(CO_DB.SQL.Scalar("SELECT COUNT(*) FROM tblReports WHERE report_name = {0} AND report_id <> {1}",
                CO_DB.CommandFlags.Parameters, ReportName, IgnoreID)) > 0;
        }
        /// <summary>
        /// Stores the report that a report file holds. A report whose name is taken is overwritten,
        /// left alone, or (PromptIfExists) the user is asked which.
        /// </summary>
        public static void ImportReportFile(string fn, eImportOperation ImportOp)
        {
            // A file that gives no report is skipped silently.
            cReport report = cReport.loadReportFromFile_FAST(fn);
            if (report == null)
                return;
            if (ReportExists(report.ReportName))
            {
                // The user's answer turns PromptIfExists into Overwrite (Yes) or Ignore (No) for
                // this file only.
                if (ImportOp == eImportOperation.PromptIfExists)
                    ImportOp = XtraMessageBox.Show("There is already a report named: '" + report.ReportName + "'\nDo you wish to overwrite this existing report?",
                        "Report Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ? eImportOperation.Overwrite : eImportOperation.Ignore;
                if (ImportOp == eImportOperation.Ignore)
                    return;
                // Overwrite deletes every stored report with that name before the imported one is
                // saved.
                CO_DB.SQL.Execute("DELETE FROM tblReports WHERE report_name = {0}", CO_DB.CommandFlags.Parameters, report.ReportName);
            }
            report.Save();
        }
        public static void ImportReportFiles(string[] files, string WorkingMsg = "", bool ShowWorking = false, eImportOperation ImportOp = eImportOperation.PromptIfExists)
        {
            // The cursor is saved so that it can be restored even when an import throws.
            Cursor cursor = Cursor.Current;
            if (ShowWorking)
                Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A null array imports nothing. An exception from one file ends the loop, and the
                // files after it are not imported.
                foreach (string fn in files ?? new string[0])
                    ImportReportFile(fn, ImportOp);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }
        public static void CreateNewLayoutReport()
        {
        }
        public static int GetImageIndex(short ReportTypeValue)
        {
            int index = 0;
            return index;
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer setup: a fill-docked grid with the cmsGrid context menu, a 32-pixel top panel
        /// with Refresh and Import buttons, and the menu items' click handlers. The top panel is
        /// added after the grid, so it docks first and the grid fills the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlTop = new System.Windows.Forms.FlowLayoutPanel();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btImport = new DevExpress.XtraEditors.SimpleButton();
            this.cmsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRunReport = new System.Windows.Forms.ToolStripMenuItem();
            this.miExportTo = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyReport = new System.Windows.Forms.ToolStripMenuItem();
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ContextMenuStrip = this.cmsGrid;
            this.gridControl.ReadOnly = true;
            this.gridControl.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.btRefresh, this.btImport });
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 32;
            this.pnlTop.Name = "pnlTop";
            // 
            // btRefresh, btImport
            // 
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Text = "Refresh";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            this.btImport.Name = "btImport";
            this.btImport.Text = "Import...";
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            // 
            // cmsGrid
            // 
            this.cmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miRunReport, this.miExportTo, this.miCopyReport, this.miRename, this.miDelete });
            this.cmsGrid.Name = "cmsGrid";
            this.cmsGrid.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGrid_Opening);
            this.miRunReport.Name = "miRunReport";
            this.miRunReport.Text = "&Run Report";
            this.miRunReport.Click += new System.EventHandler(this.miRunReport_Click);
            this.miExportTo.Name = "miExportTo";
            this.miExportTo.Text = "&Export To...";
            this.miExportTo.Click += new System.EventHandler(this.miExportTo_Click);
            this.miCopyReport.Name = "miCopyReport";
            this.miCopyReport.Text = "&Copy Report";
            this.miCopyReport.Click += new System.EventHandler(this.miCopyReport_Click);
            this.miRename.Name = "miRename";
            this.miRename.Text = "Re&name";
            this.miRename.Click += new System.EventHandler(this.miRename_Click);
            this.miDelete.Name = "miDelete";
            this.miDelete.Text = "&Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // ucReports
            // 
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucReports";
            this.Size = new System.Drawing.Size(800, 500);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private System.Windows.Forms.FlowLayoutPanel pnlTop;
        private DevExpress.XtraEditors.SimpleButton btRefresh;
        private DevExpress.XtraEditors.SimpleButton btImport;
        private System.Windows.Forms.ContextMenuStrip cmsGrid;
        private System.Windows.Forms.ToolStripMenuItem miRunReport;
        private System.Windows.Forms.ToolStripMenuItem miExportTo;
        private System.Windows.Forms.ToolStripMenuItem miCopyReport;
        private System.Windows.Forms.ToolStripMenuItem miRename;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        #endregion

    }
}
