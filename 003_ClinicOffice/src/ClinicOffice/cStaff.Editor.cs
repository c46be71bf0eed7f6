using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A staff member as the staff editor holds one: the row of staff (staff_id) and its person
    /// (per_id, a row of per of kind S), which SQLStatements.StaffIns/StaffUpd write together.
    /// </summary>
    public partial class cStaff
    {
        public long staff_id;
        public long per_id;
        public string firstname = "";
        public string surname = "";
        public int? staffcat_id;
        public string job_title = "";
        public int? clinic_id;
        public int? portrait;
        public bool archive;
        public long od_timestamp;
        public Guid c_uid;
        /// <summary>The person written with the staff row.</summary>
        public cPer per;

        public cStaff() { }

        /// <summary>The staff row that the staff editor's look-up read (SQLStatements.StaffSel).</summary>
        public cStaff(cLookupData Data)
        {
            DataRow r = Data.Row;
            staff_id = UserID = Convert.ToInt64(r["id"]);
            Username = Convert.ToString(r["username"]);
            FullName = Convert.ToString(r["name"]);
            per_id = r["per_id"] is DBNull ? 0 : Convert.ToInt64(r["per_id"]);
            firstname = Convert.ToString(r["firstname"]);
            surname = Convert.ToString(r["lastname"]);
            staffcat_id = r["staffcat_id"] is DBNull ? (int?)null : Convert.ToInt32(r["staffcat_id"]);
            job_title = Convert.ToString(r["job_title"]);
            clinic_id = Convert.ToInt32(r["clinic_id"]);
            portrait = r["portrait"] is DBNull ? (int?)null : Convert.ToInt32(r["portrait"]);
            archive = Convert.ToBoolean(r["archive"]);
            // The table keeps no row version: od_timestamp stays 0.
        }

        /// <summary>The logged-on staff member's id and clinic; 0 when nobody is logged on.</summary>
        public static long StaffID { get { return COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ID; } }
        public static long StaffClinicID { get { return COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ClinicID; } }
    }
}
