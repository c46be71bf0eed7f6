using DevExpress.XtraReports.UI;

namespace ObvaNex
{
    /// <summary>Prints clinical records: the report preview of the rows a cReportArgs holds.</summary>
    public static class cReports
    {
        public static void Print(cReportArgs Args)
        {
            var report = new XtraReport { DataSource = Args.ds.Tables[0], DisplayName = Args.ReportType.ToString() };
            using (var tool = new ReportPrintTool(report))
                tool.ShowPreviewDialog();
        }
    }
}
