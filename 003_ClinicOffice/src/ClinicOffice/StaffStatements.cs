using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CO_DB;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace ClinicOffice
{
    // The data layer that the staff editor (frmEditorStaff) was written for, a SQL Server one, under
    // its names over this program's PostgreSQL database: its connection and command, its statements,
    // its query that takes its values from a record's fields, and the settings of its practitioner
    // check. Named parameters (@name) are PostgreSQL's through Npgsql.

    /// <summary>The editor's connection: the program's database.</summary>
    public class SqlConnection : PgSqlConnection
    {
        public SqlConnection(string ConnectionString) : base(ConnectionString) { }
    }

    public class SqlCommand : PgSqlCommand
    {
        public SqlCommand(string Sql, SqlConnection Connection) : base(Sql, Connection) { }
    }

    public static class cAppVars
    {
        public static string GetSQLConnectionStr() { return SystemUtils.dbConnectionString; }
        public static string UnambiguousName { get { return Application.ProductName; } }
        public static IniSettings iniSettings { get { return new IniSettings(UnambiguousName, Connection.UID); } }

        /// <summary>Asks the question (Yes or No).</summary>
        public static DialogResult Notify(string Key, string ID, string Text)
        {
            return MessageBox.Show(Text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }

    /// <summary>The licensed numbers. No licence is held (the licence server refuses every
    /// activation), so no practitioner is licensed: the practitioner check stays in force.</summary>
    public static class cIniSettings
    {
        public static int Practitioners { get { return 0; } }
    }

    public class IniSettings
    {
        public readonly cAppParm AppParm;
        public IniSettings(string Name, object UID) { AppParm = new cAppParm { UID = UID }; }
        public int Practitioners { get { return cIniSettings.Practitioners; } }
        /// <summary>The logged-on staff member's clinic.</summary>
        public int Clinic2Int() { return (int)cStaff.StaffClinicID; }

        public class cAppParm { public object UID; }
    }

    public static class Connection
    {
        /// <summary>The database the program works on.</summary>
        public static object UID { get { return SystemUtils.dbConnectionString; } }
    }

    public static class cDBRoutines
    {
        public static bool ClinicsDefined { get { return Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM clinic")) > 1; } }
        public static long StaffClinicID { get { return cStaff.StaffClinicID; } }
    }

    public class CheckPractitionerLimitParams
    {
        private readonly object[] m_values;
        public CheckPractitionerLimitParams(object ClinicID, object StaffID, object UID) { m_values = new[] { ClinicID, StaffID, UID }; }

        /// <summary>Adds those of @clinic_id, @staff_id and @app_uid that the command names.</summary>
        public void AddParamsToCmd(Npgsql.NpgsqlParameterCollection Parameters)
        {
            string[] names = { "clinic_id", "staff_id", "app_uid" };
            for (int i = 0; i < names.Length; i++)
                Parameters.AddWithValue(names[i], m_values[i] ?? DBNull.Value);
        }
    }

    public static class cQueldortUtils
    {
        /// <summary>The statement as this database runs it: the statements are already PostgreSQL's.</summary>
        public static string Preprocess(string Sql, bool Named) { return Sql; }
    }

    /// <summary>A statement and its form in the other dialect, which this program does not use.</summary>
    public class cStatement
    {
        public string Sql;
        public string Lizard { get { return Sql; } }
        public cStatement(string Sql) { this.Sql = Sql; }
    }

    /// <summary>The staff editor's statements: the person (per, kind S) and the staff row together.
    /// @per_... are the person's values, the others the staff row's.</summary>
    public static class SQLStatements
    {
        private const string PerValues = "@per_clinic_id, @per_title, @per_firstname, @per_middlename, @per_lastname, @per_knownas, @per_company, @per_address1, @per_address2, @per_address3, @per_towncity, @per_county, @per_country, @per_postcode, @per_telephone, @per_worktel, @per_mobile, @per_fax, @per_email, @per_webpage, @per_sex, @per_notes, @per_is_contact, @per_is_practitioner, @per_online_booking, @per_pref_app_length, @per_diary_interval";
        private const string PerColumns = "clinic_id, title, firstname, middlename, lastname, knownas, company, address1, address2, address3, towncity, county, country, postcode, telephone, worktel, mobile, fax, email, webpage, sex, notes, is_contact, is_practitioner, online_booking, pref_app_length, diary_interval";
        private const string StaffValues = "COALESCE(NULLIF(trim(@per_firstname || ' ' || @per_lastname), ''), @FullName), @per_firstname, @per_lastname, @per_is_practitioner, @staffcat_id, @job_title, @portrait, @archive";

        public static readonly cStatement StaffIns = new cStatement(
            "WITH p AS (INSERT INTO per (kind, " + PerColumns + ") VALUES ('S', " + PerValues + ") RETURNING id) " +
            "INSERT INTO staff (clinic_id, per_id, username, name, firstname, lastname, doctor, staffcat_id, job_title, portrait, archive) " +
            "SELECT COALESCE(@clinic_id, (SELECT min(id) FROM clinic)), p.id, NULLIF(@per_Username, ''), " + StaffValues + " FROM p RETURNING id AS staff_id, per_id");

        /// <summary>An empty username keeps the stored one, which is the staff member's log-on; empty names keep the stored name.</summary>
        public static readonly cStatement StaffUpd = new cStatement(
            "WITH p AS (UPDATE per SET (" + PerColumns + ") = (" + PerValues + ") WHERE id = @per_id RETURNING id) " +
            "UPDATE staff SET (clinic_id, username, name, firstname, lastname, doctor, staffcat_id, job_title, portrait, archive) = " +
            "(COALESCE(@clinic_id, clinic_id), COALESCE(NULLIF(@per_Username, ''), username), " + StaffValues + ") WHERE id = @staff_id RETURNING id AS staff_id, per_id");

        public static readonly cStatement LookupPer = new cStatement("SELECT * FROM per WHERE id = @per_id");
        public static readonly cStatement StaffSel = new cStatement("SELECT * FROM staff WHERE id = @staff_id");

        public static class Raw
        {
            /// <summary>True while the practitioners (in the clinic of Where, other than @staff_id) are
            /// fewer than the licensed number (Practitioners, its last digit the clinic rule).</summary>
            public static string PractitionerCheck(string Where)
            {
                return "SELECT count(*) < " + cIniSettings.Practitioners / 10 + " FROM (SELECT * FROM staff clin " + Where + ") clin WHERE clin.doctor AND clin.id <> COALESCE(@staff_id::bigint, 0)";
            }
        }
    }

    /// <summary>
    /// A statement whose @names are taken from a record's public fields and properties (a record held
    /// in one, such as the staff's person, gives its values as @member_column). The row it returns,
    /// if any, is written back into the record's fields of the same names (a new row's ids).
    /// </summary>
    public class cDBQuery
    {
        private readonly string m_sql;
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private object m_rec;

        public cDBQuery(string Sql) { m_sql = Sql; }

        public void CreateParameters(object Rec)
        {
            m_rec = Rec;
            foreach (MemberInfo m in Rec.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance).Where(m => m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0))
            {
                Type t = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
                if (IsValue(t) && Named(m.Name))
                    m_values[m.Name] = Get(m, Rec);
                else if (typeof(cDBBaseRec).IsAssignableFrom(t) && Get(m, Rec) is cDBBaseRec rec)
                {
                    if (rec.Row != null)
                        foreach (DataColumn c in rec.Row.Table.Columns)
                            m_values[m.Name + "_" + c.ColumnName] = rec.Row[c];
                    foreach (FieldInfo rf in rec.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(x => IsValue(x.FieldType)))
                        m_values[m.Name + "_" + rf.Name] = rf.GetValue(rec);
                }
            }
        }

        public void ExecuteWithoutResults()
        {
            var tbl = new DataTable();
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand(m_sql, conn))
            {
                foreach (Match name in Regex.Matches(m_sql, @"@(\w+)").Cast<Match>().GroupBy(x => x.Groups[1].Value).Select(g => g.First()))
                {
                    object v;
                    m_values.TryGetValue(name.Groups[1].Value, out v);
                    cmd.Parameters.AddWithValue(name.Groups[1].Value, v ?? DBNull.Value);
                }
                new PgSqlDataAdapter(cmd).Fill(tbl);
            }
            if (tbl.Rows.Count > 0 && m_rec != null)
                foreach (DataColumn c in tbl.Columns)
                {
                    FieldInfo f = m_rec.GetType().GetField(c.ColumnName);
                    if (f != null && !(tbl.Rows[0][c] is DBNull))
                        f.SetValue(m_rec, Convert.ChangeType(tbl.Rows[0][c], Nullable.GetUnderlyingType(f.FieldType) ?? f.FieldType));
                }
        }

        /// <summary>A row version as a number; 0 when there is none.</summary>
        public static long ConvertTimestampToLong(byte[] Timestamp)
        {
            return Timestamp == null ? 0 : Timestamp.Aggregate(0L, (n, b) => (n << 8) | b);
        }

        private bool Named(string Name) { return Regex.IsMatch(m_sql, "@" + Name + @"\b"); }
        private static object Get(MemberInfo m, object Rec) { return m is FieldInfo f ? f.GetValue(Rec) : ((PropertyInfo)m).GetValue(Rec); }
        private static bool IsValue(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }
    }

    /// <summary>A row that a look-up read.</summary>
    public class cLookupData : IDataLookup
    {
        public DataRow Row;

        /// <summary>Fills the table with the command's rows (emptied first when Clear).</summary>
        void IDataLookup.ExecSqlCmd(PgSqlCommand Cmd, bool Clear, DataTable Table)
        {
            if (Clear) { Table.Clear(); Table.Columns.Clear(); }
            new PgSqlDataAdapter(Cmd).Fill(Table);
        }
    }

    public interface IDataLookup
    {
        void ExecSqlCmd(PgSqlCommand Cmd, bool Clear, DataTable Table);
    }

    public static class LookupDataExtensions
    {
        /// <summary>The table's rows as look-up rows, each a copy that keeps its values when the table is filled again.</summary>
        public static IEnumerable<cLookupData> GetSqlValues(this DataTable Table)
        {
            foreach (DataRow r in Table.Rows.Cast<DataRow>().ToList())
            {
                DataTable copy = Table.Clone();
                copy.ImportRow(r);
                yield return new cLookupData { Row = copy.Rows[0] };
            }
        }
    }
}
