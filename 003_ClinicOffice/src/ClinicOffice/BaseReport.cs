using System.Drawing.Printing;
using CO_DB;
using DevExpress.XtraReports.UI;

namespace ClinicOffice.BaseReport
{
    /// <summary>The patient's details as a report (the record's row of its table), shown in the print preview.</summary>
    public class Patient : XtraReport
    {
        public Patient(bool UseUSLetter)
        {
            PaperKind = UseUSLetter ? PaperKind.Letter : PaperKind.A4;
            DisplayName = "Patient";
        }

        /// <summary>Previews the record the table alias names ("table:id").</summary>
        public void Print(string TableAlias)
        {
            string[] p = TableAlias.Split(':');
            DataSource = SQL.Table("SELECT * FROM " + p[0] + " WHERE id = {0}", CommandFlags.Parameters, long.Parse(p[1]));
            using (ReportPrintTool tool = new ReportPrintTool(this))
                tool.ShowPreviewDialog();
        }
    }
}
