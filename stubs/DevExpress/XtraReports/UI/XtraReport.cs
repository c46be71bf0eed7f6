// Stand-in for DevExpress XtraReport (a renderer, not rebuilt): the report's document is the rows of
// its data source, shown by ReportPrintTool's preview and exported to PDF (PDFsharp) or CSV.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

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

        public void ExportToCsv(string path)
        {
            DataTable tbl = Doc();
            Func<object, string> q = v => "\"" + Convert.ToString(v).Replace("\"", "\"\"") + "\"";
            File.WriteAllLines(path, new[] { string.Join(",", tbl.Columns.Cast<DataColumn>().Select(c => q(c.ColumnName))) }
                .Concat(tbl.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(q)))));
        }

        /// <summary>A title, then the column names and one line a row, as many pages as it takes.</summary>
        public void ExportToPdf(string path)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FileFontResolver();
            DataTable tbl = Doc();
            XFont font = new XFont("Sans", 8), bold = new XFont("Sans", 11, XFontStyleEx.Bold);
            using (PdfDocument pdf = new PdfDocument())
            {
                int r = 0;
                do
                {
                    PdfPage page = pdf.AddPage();
                    page.Orientation = Landscape ? PdfSharp.PageOrientation.Landscape : PdfSharp.PageOrientation.Portrait;
                    using (XGraphics g = XGraphics.FromPdfPage(page))
                    {
                        double y = 40, colWidth = (page.Width.Point - 80) / Math.Max(1, tbl.Columns.Count);
                        g.DrawString(DisplayName, bold, XBrushes.Black, 40, y);
                        y += 24;
                        Action<Func<int, string>, XFont> line = (text, f) =>
                        {
                            for (int c = 0; c < tbl.Columns.Count; c++)
                                g.DrawString(text(c), f, XBrushes.Black, new XRect(40 + c * colWidth, y, colWidth - 4, 12), XStringFormats.TopLeft);
                            y += 12;
                        };
                        line(c => tbl.Columns[c].ColumnName, font);
                        for (; r < tbl.Rows.Count && y < page.Height.Point - 40; r++)
                            line(c => Convert.ToString(tbl.Rows[r][c]), font);
                    }
                } while (r < tbl.Rows.Count);
                pdf.Save(path);
            }
        }

        /// <summary>Every face is the first of the usual sans fonts found on the machine.</summary>
        private class FileFontResolver : IFontResolver
        {
            private static readonly string[] Files = {
                "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf") };

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo("Sans", isBold, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(Files.First(File.Exists));
            }
        }
    }
}
