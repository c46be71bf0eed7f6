using System;
using CO_DB;

namespace COLib
{
    /// <summary>
    /// A staff member's record; Current is the one logged on.
    /// </summary>
    public class Staff : cDBBaseRec
    {
        public static Staff Current;

        public Staff() : base("staff") { }

        public string Name { get { return (string)this["name"]; } }
        public long ClinicID { get { return Convert.ToInt64(this["clinic_id"]); } }

        public string GetUserSetting(string Name)
        {
            return SQL.Scalar("SELECT value FROM staff_setting WHERE staff_id = {0} AND name = {1}", CommandFlags.Parameters, ID, Name) as string;
        }

        /// <summary>
        /// Stores the setting for this staff member; a null Value removes it.
        /// </summary>
        public void SetUserSetting(string Name, string Value, eSettingType Type)
        {
            if (Value == null)
                SQL.Execute("DELETE FROM staff_setting WHERE staff_id = {0} AND name = {1}", CommandFlags.Parameters, ID, Name);
            else
                SQL.Execute("INSERT INTO staff_setting (staff_id, name, value) VALUES ({0}, {1}, {2}) " +
                        "ON CONFLICT (staff_id, name) DO UPDATE SET value = EXCLUDED.value", CommandFlags.Parameters, ID, Name, Value);
        }

        /// <summary>
        /// Gives every other staff member the current staff member's home page layout.
        /// </summary>
        public static void CopyHomePageToStaff()
        {
            SQL.Execute("INSERT INTO staff_setting (staff_id, name, value) SELECT s.id, c.name, c.value FROM staff s, staff_setting c " +
                    "WHERE c.staff_id = {0} AND c.name = 'homepage_layout' AND s.id <> {0} " +
                    "ON CONFLICT (staff_id, name) DO UPDATE SET value = EXCLUDED.value", CommandFlags.Parameters, Current.ID);
        }
    }
}
