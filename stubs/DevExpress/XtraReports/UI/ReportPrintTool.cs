// Stand-in for DevExpress ReportPrintTool (a renderer, not rebuilt): the preview is a window that shows
// the report's rows, with Export (PDF or CSV) and Close; Print has no printer to go to and builds the document.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraReports.UI
{
    public class ReportPrintTool : IDisposable
    {
        public ReportPrintTool(XtraReport report)
        {
            Report = report;
        }

        public XtraReport Report { get; }

        /// <summary>The preview window while it is open.</summary>
        public Form PreviewForm { get; private set; }

        public void ShowPreviewDialog()
        {
            ShowRibbonPreviewDialog();
        }

        public void ShowRibbonPreviewDialog()
        {
            if (Report.Document == null) Report.CreateDocument();
            using (Form frm = new Form { Text = Report.DisplayName, Size = new Size(900, 600), StartPosition = FormStartPosition.CenterParent })
            {
                DataGridView grid = new DataGridView { Name = "gridDocument", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = Report.Document };
                FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
                Button export = new Button { Name = "btExport", Text = "Export...", AutoSize = true };
                Button close = new Button { Name = "btClose", Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
                export.Click += (s, e) =>
                {
                    using (SaveFileDialog dlg = new SaveFileDialog { Filter = "PDF file (*.pdf)|*.pdf|CSV file (*.csv)|*.csv", FileName = Report.DisplayName })
                        if (dlg.ShowDialog(frm) == DialogResult.OK)
                            Export(dlg.FileName);
                };
                bar.Controls.AddRange(new Control[] { export, close });
                frm.Controls.Add(grid);
                frm.Controls.Add(bar);
                frm.CancelButton = close;
                PreviewForm = frm;
                frm.ShowDialog();
                PreviewForm = null;
            }
        }

        /// <summary>Writes the document to a .csv file, else to PDF.</summary>
        public void Export(string path)
        {
            if (Path.GetExtension(path).Equals(".csv", StringComparison.OrdinalIgnoreCase))
                Report.ExportToCsv(path);
            else
                Report.ExportToPdf(path);
        }

        public void Print()
        {
            Report.CreateDocument();
        }

        public void Dispose()
        {
        }
    }
}
