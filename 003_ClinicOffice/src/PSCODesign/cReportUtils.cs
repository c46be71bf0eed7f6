using ClinicOffice;
using DevExpress.XtraReports.UI;

namespace PSCODesign
{
    /// <summary>Runs stored reports for the screens.</summary>
    public static class cReportUtils
    {
        /// <summary>Runs the report's SQL and shows its rows in the report preview.</summary>
        public static void RunReportPreview(cReport Report)
        {
            XtraReport rep = new XtraReport { DataSource = Report.Run("", null, ""), DisplayName = Report.ReportName };
            using (ReportPrintTool tool = new ReportPrintTool(rep))
                tool.ShowPreviewDialog();
        }
    }
}
