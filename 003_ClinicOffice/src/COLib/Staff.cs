using System;
using Devart.Data.PostgreSql;
using PostgreSQLDB;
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

        private static int Execute(string Sql, params object[] NamesAndValues)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand(Sql, conn))
            {
                for (int i = 0; i < NamesAndValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)NamesAndValues[i], NamesAndValues[i + 1]);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public string GetUserSetting(string Name)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand("SELECT value FROM staff_setting WHERE staff_id = @id AND name = @name", conn))
            {
                cmd.Parameters.AddWithValue("@id", ID);
                cmd.Parameters.AddWithValue("@name", Name);
                conn.Open();
                return cmd.ExecuteScalar() as string;
            }
        }

        /// <summary>
        /// Stores the setting for this staff member; a null Value removes it.
        /// </summary>
        public void SetUserSetting(string Name, string Value, eSettingType Type)
        {
            if (Value == null)
                Execute("DELETE FROM staff_setting WHERE staff_id = @id AND name = @name", "@id", ID, "@name", Name);
            else
                Execute("INSERT INTO staff_setting (staff_id, name, value) VALUES (@id, @name, @value) " +
                        "ON CONFLICT (staff_id, name) DO UPDATE SET value = EXCLUDED.value", "@id", ID, "@name", Name, "@value", Value);
        }

        /// <summary>
        /// Gives every other staff member the current staff member's home page layout.
        /// </summary>
        public static void CopyHomePageToStaff()
        {
            Execute("INSERT INTO staff_setting (staff_id, name, value) SELECT s.id, c.name, c.value FROM staff s, staff_setting c " +
                    "WHERE c.staff_id = @id AND c.name = 'homepage_layout' AND s.id <> @id " +
                    "ON CONFLICT (staff_id, name) DO UPDATE SET value = EXCLUDED.value", "@id", Current.ID);
        }
    }
}
