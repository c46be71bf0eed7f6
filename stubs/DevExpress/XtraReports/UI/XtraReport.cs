// Stand-in for DevExpress XtraReport (a renderer, not rebuilt): the report's document is the rows of
// its data source, shown by ReportPrintTool's preview and exported to PDF (PDFsharp) or CSV (XtraPrinting.DocumentWriter).
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : Component
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool ShowPrintMarginsWarning { get; set; } = true;
        public bool ShowPrintStatusDialog { get; set; } = true;

        /// <summary>Shows the document in the preview window (ReportPrintTool's).</summary>
        public void ShowPreview()
        {
            using (var tool = new ReportPrintTool(this))
                tool.ShowPreviewDialog();
        }

        /// <summary>The rows of the document that CreateDocument last built.</summary>
        public DataTable Document { get; private set; }

        /// <summary>The data source's table (a DataSet's DataMember table, else its last one) becomes the document.</summary>
        public void CreateDocument()
        {
            DataTable tbl = DataSource as DataTable ?? (DataSource as DataView)?.ToTable();
            if (DataSource is DataSet ds && ds.Tables.Count > 0)
                tbl = ds.Tables.Contains(DataMember) ? ds.Tables[DataMember] : ds.Tables[ds.Tables.Count - 1];
            Document = tbl ?? new DataTable();
        }

        private DataTable Doc()
        {
            if (Document == null) CreateDocument();
            return Document;
        }

        public void ExportToCsv(string path) { DevExpress.XtraPrinting.DocumentWriter.WriteCsv(path, Doc()); }

        /// <summary>A title, then the column names and one line a row, as many pages as it takes.</summary>
        public void ExportToPdf(string path) { DevExpress.XtraPrinting.DocumentWriter.WritePdf(path, DisplayName, Doc(), Landscape); }
    }
}
