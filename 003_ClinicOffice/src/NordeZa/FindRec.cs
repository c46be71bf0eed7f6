using System.Data;
using CO_DB;

namespace NordeZa.DB.Methods
{
    /// <summary>
    /// The look-up tables that cCache keeps: each Get gives the rows of one type's table, with an
    /// id and a name column (and the type's own columns, such as color).
    /// </summary>
    public static class FindRec
    {
        /// <summary>
        /// Runs the query on every call; this class keeps nothing between calls.
        /// </summary>
        private static DataTable Get(string Sql)
        {
            return SQL.Table(Sql);
        }

        /// <summary>
        /// Every look-up reads all columns (SELECT *) ordered by name, so a column added to a table
        /// appears in its rows without any change here.
        /// </summary>
        public static DataTable GetActLogType() { return Get("SELECT * FROM actlogtype ORDER BY name"); }
        public static DataTable GetCaseType() { return Get("SELECT * FROM casetype ORDER BY name"); }
        public static DataTable GetClinic() { return Get("SELECT * FROM clinic ORDER BY name"); }
        public static DataTable GetContCat() { return Get("SELECT * FROM contcat ORDER BY name"); }
        public static DataTable GetEmailSMTPSend() { return Get("SELECT * FROM emailsmtp ORDER BY name"); }
        public static DataTable GetEmailSig() { return Get("SELECT * FROM emailsig ORDER BY name"); }
        public static DataTable GetFlagType() { return Get("SELECT * FROM flagtype ORDER BY name"); }
        public static DataTable GetItemCat() { return Get("SELECT * FROM itemcat ORDER BY name"); }
        public static DataTable GetMaritalStatus() { return Get("SELECT * FROM maritalstatus ORDER BY name"); }
        public static DataTable GetOccupation() { return Get("SELECT * FROM occupation ORDER BY name"); }
        public static DataTable GetOutcome() { return Get("SELECT * FROM outcome ORDER BY name"); }
        public static DataTable GetPatCat() { return Get("SELECT * FROM patcat ORDER BY name"); }
        public static DataTable GetPayMethod() { return Get("SELECT * FROM paymethod ORDER BY name"); }
        /// <summary>
        /// Practitioners are the staff rows with doctor true, from the same table as GetStaff.
        /// </summary>
        public static DataTable GetPractitioner() { return Get("SELECT * FROM staff WHERE doctor ORDER BY name"); }
        public static DataTable GetReferredCat() { return Get("SELECT * FROM referredcat ORDER BY name"); }
        public static DataTable GetReportCat() { return Get("SELECT * FROM reportcat ORDER BY name"); }
        public static DataTable GetStaff() { return Get("SELECT * FROM staff ORDER BY name"); }
        public static DataTable GetStaffCat() { return Get("SELECT * FROM staffcat ORDER BY name"); }
        public static DataTable GetTeam() { return Get("SELECT * FROM team ORDER BY name"); }
        /// <summary>The practitioners of the logged-on clinic.</summary>
        public static DataTable GetClinicPractitioner() { return SQL.Table("SELECT * FROM staff WHERE doctor AND clinic_id = {0} ORDER BY name", CommandFlags.Parameters, COLib.CO.ClinicID); }
        /// <summary>The staff of the logged-on clinic.</summary>
        public static DataTable GetClinicStaff() { return SQL.Table("SELECT * FROM staff WHERE clinic_id = {0} ORDER BY name", CommandFlags.Parameters, COLib.CO.ClinicID); }
        public static DataTable GetAppStatus() { return Get("SELECT * FROM appstatus ORDER BY name"); }
        public static DataTable GetTicketStatus() { return Get("SELECT * FROM ticketstatus ORDER BY name"); }
        public static DataTable GetTicketType() { return Get("SELECT * FROM tickettype ORDER BY name"); }
        public static DataTable GetPatStatus() { return Get("SELECT * FROM patstatus ORDER BY name"); }
        public static DataTable GetAppType() { return Get("SELECT * FROM apptype ORDER BY name"); }
        public static DataTable GetAppTypeGrp() { return Get("SELECT * FROM apptypegrp ORDER BY name"); }
        public static DataTable GetRoom() { return Get("SELECT * FROM room ORDER BY name"); }

        /// <summary>A copy of the table with a first row of id 0 named NullItem (for "none" in a list).</summary>
        public static DataTable GetTableWithNullItem(DataTable Table, string NullItem)
        {
            // Works on a copy, so the table passed in is not changed. The table must have id and
            // name columns, and id must take a long. The new row's other columns keep their
            // defaults.
            DataTable tbl = Table.Copy();
            DataRow row = tbl.NewRow();
            row["id"] = 0L;
            row["name"] = NullItem;
            // Inserted at position 0, so the none row comes first whatever the name order.
            tbl.Rows.InsertAt(row, 0);
            return tbl;
        }
    }
}
