using System.Data;
using CO_DB;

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
            var args = new System.Collections.Generic.List<object>();
            if (ClinicID != null) { where += " AND clinic_id = {" + args.Count + "}"; args.Add(ClinicID.Value); }
            if (StaffID != null) { where += " AND id = {" + args.Count + "}"; args.Add(StaffID.Value); }
            if (Username != null) { where += " AND username = {" + args.Count + "}"; args.Add(Username); }
            var table = SQL.Table("SELECT id AS staff_id, firstname, lastname, doctor FROM staff WHERE true" + where + " ORDER BY id", CommandFlags.Parameters, args.ToArray());
            table.TableName = "staff";
            return table;
        }
    }
}
