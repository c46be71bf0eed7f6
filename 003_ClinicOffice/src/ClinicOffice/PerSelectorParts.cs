using Devart.Data.PostgreSql;
using CO_DB;

namespace ClinicOffice
{
    // The names the person selector (frmPerSelector) was written against, over this program's
    // PostgreSQL database: its adapter, its query, the clinic settings and the saved grid state.

    public class SqlDataAdapter : PgSqlDataAdapter
    {
        public SqlDataAdapter(string Sql, SqlConnection Connection) : base(Sql, Connection) { }
    }

    public static class PSProps
    {
        public enum eClinicsContext { allClinics, myClinics }
    }

    /// <summary>The program's list queries; the caller appends the WHERE conditions.</summary>
    public static class PSSQL
    {
        /// <summary>People (table per, p): per_id, aux_id, name_calc first, then the search, e-mail and archive fields; archive is 1 for a deleted person.</summary>
        public const string Patients = "SELECT p.id AS per_id, NULL::bigint AS aux_id, trim(p.firstname || ' ' || p.lastname) AS name_calc, "
            + "p.firstname AS firstname_calc, p.lastname AS surname_calc, trim(p.lastname || ', ' || p.firstname) AS displayname_calc, "
            + "NULLIF(p.email, '') AS \"email_CALC\", p.archive = 1 AS archive FROM (SELECT per.*, COALESCE(deleted, false)::int AS archive FROM per) p WHERE ";
    }

    /// <summary>The ini settings' current clinic: the logged-on staff member's.</summary>
    public static class cSettingsIni
    {
        public static long CurrentClinicID { get { return cStaff.StaffClinicID; } }
    }

    /// <summary>Settings of a grid, kept per grid and clinic in table options.</summary>
    public static class cPreferences2
    {
        public static cGridState GridState(string Grid, long ClinicID) { return new cGridState("grid " + Grid + " " + ClinicID + " "); }

        public class cGridState
        {
            private readonly string m_prefix;
            public cGridState(string Prefix) { m_prefix = Prefix; }

            public T Get<T>(string Name, T Default)
            {
                string v = Options.Option(m_prefix + Name);
                return v == "" ? Default : (T)System.Convert.ChangeType(v, typeof(T));
            }

            public void Set(string Name, object Value)
            {
                SQL.Execute("INSERT INTO options (name, value) VALUES ({0}, {1}) ON CONFLICT (name) DO UPDATE SET value = EXCLUDED.value",
                    CommandFlags.Parameters, m_prefix + Name, System.Convert.ToString(Value));
            }
        }
    }
}
