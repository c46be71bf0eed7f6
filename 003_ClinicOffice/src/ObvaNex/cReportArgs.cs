using System.Data;
using ClinicOffice;

namespace ObvaNex
{
    /// <summary>
    /// What a clinical record's printout shows: its rows (ds), columns, and the person they belong to.
    /// </summary>
    public class cReportArgs
    {
        public eReportType ReportType;
        public DevExpress.XtraGrid.Columns.GridColumn[] cols;
        public DataSet ds;
        public long per_id;
        public string per_id_field;
        public string sqlOrderBy = "";

        public cReportArgs(eReportType ReportType)
        {
            this.ReportType = ReportType;
        }

        /// <summary>The condition that keeps the person's rows; empty when no person is set.</summary>
        public string GetSQLFilter()
        {
            return per_id > 0 && !string.IsNullOrEmpty(per_id_field) ? per_id_field + " = " + per_id : "";
        }
    }
}
