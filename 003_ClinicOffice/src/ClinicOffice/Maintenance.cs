using System.Linq;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The tables that keep the program's own settings and audit configuration, their field names, and the
    /// tables that can be audited.
    /// </summary>
    public static class Maintenance
    {
        public const string tbl_Settings = "Settings";
        public const string tbl_ConfigTrans = "config_trans";
        /// <summary>The appointments' and the patients' tables (the appointment flyout's field settings name them).</summary>
        public const string tbl_apps = "appointment";
        public const string tbl_patients = "per";

        public static class FN_Settings
        {
            /// <summary>The Setting that holds the custom pick of audited tables, "|"-joined.</summary>
            public const string AuditTables = "AuditTables";
        }

        public static class FN_ConfigTrans
        {
            public const string TableName = "TableName";
        }

        public struct AuditableTable
        {
            public string Table;
        }

        /// <summary>The tables (and views) of the database, each of which can be audited; read once.</summary>
        public static readonly AuditableTable[] pa =
            SQL.Table("SELECT table_name FROM information_schema.tables WHERE table_schema = 'public' ORDER BY table_name")
               .Rows.Cast<System.Data.DataRow>().Select(r => new AuditableTable { Table = (string)r[0] }).ToArray();
    }
}
