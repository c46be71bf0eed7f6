using System.Data;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace ClinicOffice
{
    /// <summary>
    /// The program's data calls that its screens make through Program.CO.
    /// </summary>
    public class CO_PluginClient
    {
        /// <summary>
        /// Staff rows (staff_id, firstname, lastname, doctor), narrowed by each argument that is
        /// given; without AllClinics and ClinicID, only the logged-on clinic's staff.
        /// </summary>
        public DataTable GetStaff(long? ClinicID, long? StaffID, string Username, bool AllClinics)
        {
            if (ClinicID == null && !AllClinics)
                ClinicID = COLib.CO.ClinicID;
            string where = "";
            var args = new System.Collections.Generic.Dictionary<string, object>();
            if (ClinicID != null) { where += " AND clinic_id = @clinic_id"; args["@clinic_id"] = ClinicID.Value; }
            if (StaffID != null) { where += " AND id = @staff_id"; args["@staff_id"] = StaffID.Value; }
            if (Username != null) { where += " AND username = @username"; args["@username"] = Username; }
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand("SELECT id AS staff_id, firstname, lastname, doctor FROM staff WHERE true" + where + " ORDER BY id", conn))
            {
                foreach (var arg in args)
                    cmd.Parameters.AddWithValue(arg.Key, arg.Value);
                var table = new DataTable("staff");
                new PgSqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }
    }
}
