using System;
using COLib;
using CO_DB;

namespace ZenleVo.Logging { }
namespace PatientDocs { }

namespace ClinicOffice
{
    // What cAccessHelper (the own-patient restriction) reads: the logged-on staff member's rights
    // (the access groups' rows in systabs) and the staff member a patient is assigned to (per.staff_id).

    public static class VWUserPermissions
    {
        /// <summary>The logged-on staff member's access group has the right Restrict_To_Own_Patients ticked.</summary>
        public static bool RestrictOwnPatient
        {
            get
            {
                return Staff.Current != null && SQL.Scalar("SELECT 1 FROM systabs t JOIN staff s ON s.access_group_id = t.group_id " +
                    "WHERE s.id = {0} AND t.lookupexaccess = {1} AND t.active", CommandFlags.Parameters, Staff.Current.ID, (int)eExAccess.Restrict_To_Own_Patients) != null;
            }
        }
    }

    public static partial class VWGlobals
    {
        public static cDBConnection Connection { get { return cDBConnection.Default; } }
        /// <summary>The logged-on staff member's id (0 before log-on).</summary>
        public static long UserDatabaseID { get { return Staff.Current == null ? 0 : Staff.Current.ID; } }
    }

    public static class cPermissions_CATPRO
    {
        /// <summary>The patient is assigned to the staff member (per.staff_id).</summary>
        public static bool HasAccessToClient(cDBConnection Connection, long PerID, long UserID)
        {
            return SQL.Scalar("SELECT 1 FROM per WHERE id = {0} AND staff_id = {1}", CommandFlags.Parameters, PerID, UserID) != null;
        }
    }
}
