using System;
using System.IO;
using System.Windows.Forms;
using Devart.Data.PostgreSql;

// What the new-database window (frmCreateDB) calls, written over PostgreSQL: the connection to the
// new database (made when missing), its tables (the program's schema.sql and seed.sql), and the
// records it seeds, each into the table or custom list the program keeps that kind in. The window
// names these under CO.DB and CO.CO_DAL, which cannot stand beside the program's class CO: they are
// in ClinicDB, which it also names.

namespace CO_Forms
{
    /// <summary>The settings the new-database window reads.</summary>
    public static class conf
    {
        /// <summary>The database user that makes the new database: the program's own.</summary>
        public static string AdminDBUserName { get { return ClinicOffice.cGlobals.DBUser; } }
        public static string AdminDBPassword { get { return ClinicOffice.cGlobals.DBPassword; } }
        /// <summary>The folder the patients' signatures are kept under, one sub-folder a database.</summary>
        public static string pathTo_PatientSignatures { get { return Path.Combine(ClinicOffice.App.PSAppDataDir, "Signatures") + Path.DirectorySeparatorChar; } }

        /// <summary>The program's schema (environment CO_SCHEMA_DIR, else the sql folder above the program's).</summary>
        public static string SchemaDir
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("CO_SCHEMA_DIR");
                if (!string.IsNullOrEmpty(dir)) return dir;
                for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                {
                    string sql = Path.Combine(d.FullName, "003_ClinicOffice", "sql");
                    if (File.Exists(Path.Combine(sql, "schema.sql"))) return sql;
                    if (File.Exists(Path.Combine(d.FullName, "sql", "schema.sql"))) return Path.Combine(d.FullName, "sql");
                }
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql");
            }
        }
    }
}

namespace ClinicDB
{
    /// <summary>A connection to one database of the server; OpenDB makes the database when it is missing.</summary>
    public class PgSQLConnect
    {
        /// <summary>The database the table classes (the ...DAL below) write to: the one opened last.</summary>
        public static PgSQLConnect Current;
        public readonly string Database, ConnectionString;

        public PgSQLConnect(string Database, string User, string Password)
        {
            this.Database = Database;
            ConnectionString = "Host=" + ClinicOffice.cGlobals.DBHost + ";Port=" + ClinicOffice.cGlobals.DBPort + ";Database=" + Database +
                               ";Username=" + User + ";Password=" + Password;
        }

        public void OpenDB()
        {
            if (CO_DB.SQL.Scalar("SELECT 1 FROM pg_database WHERE datname = {0}", CO_DB.CommandFlags.Parameters, Database) == null)
                CO_DB.SQL.Execute(CO_DB.SQL.Str("SELECT format('CREATE DATABASE %I', {0}::text)", CO_DB.CommandFlags.Parameters, Database));
            Current = this;
        }

        public bool CheckConnection()
        {
            try { return Convert.ToInt32(Scalar("SELECT 1")) == 1; }
            catch (Exception) { return false; }
        }

        public object Scalar(string Sql, params object[] Values)
        {
            using (var conn = new PgSqlConnection(ConnectionString))
            using (var cmd = new PgSqlCommand(Sql, conn))
            {
                for (int i = 0; i < Values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, Values[i] ?? DBNull.Value);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Execute(string Sql, params object[] Values) { Scalar(Sql, Values); }
    }

    /// <summary>The program's tables in the new database: schema.sql, then the rows a first log-on needs (seed.sql).</summary>
    public class BKFPTables
    {
        private readonly PgSQLConnect m_db;
        public BKFPTables(PgSQLConnect DB) { m_db = DB; }

        /// <summary>Creates the tables; gives "" when done, else what went wrong.</summary>
        public string Setup()
        {
            try
            {
                foreach (string file in new[] { "schema.sql", "seed.sql" })
                    m_db.Execute(File.ReadAllText(Path.Combine(CO_Forms.conf.SchemaDir, file)));
                return "";
            }
            catch (Exception E) { return E.Message; }
        }
    }
}

namespace ClinicDB
{
    /// <summary>A table the new database is seeded through; LastErrorMessage tells why an insert failed.</summary>
    public abstract class cDALBase
    {
        public string LastErrorMessage = "";

        protected void Insert(string Sql, params object[] Values)
        {
            LastErrorMessage = "";
            try { PgSQLConnect.Current.Execute(Sql, Values); }
            catch (Exception E) { LastErrorMessage = E.Message; }
        }

        /// <summary>Adds the text to the program's custom list of that name (list_form / list_choice), making the list when missing.</summary>
        protected void AddToList(string List, string Text)
        {
            Insert("INSERT INTO list_form (listname) SELECT @p0 WHERE NOT EXISTS (SELECT 1 FROM list_form WHERE listname = @p0); " +
                   "INSERT INTO list_choice (formlist_id, optiontext) SELECT idu, @p1 FROM list_form WHERE listname = @p0 ORDER BY idu LIMIT 1", List, Text ?? "");
        }
    }

    public class UserDetails
    {
        public long StaffID;
        public string Login_ID = "", Name = "", Password = "";
        public long JobCat_ID, StaffCat_ID;
        public bool IsSysMan, IsOffice, IsFinance, IsClinician, IsAppointment;
    }

    /// <summary>The staff table: the new database's first administrator.</summary>
    public class StaffDAL : cDALBase
    {
        public void CleanTable() { Insert("DELETE FROM staff"); }

        /// <summary>
        /// The staff member at the first clinic, the password kept as the log-on checks it (SHA-256); a
        /// system manager is the supervisor (user level 999), a clinician a doctor. The id is the
        /// table's own (the record layer takes 0 for a new record).
        /// </summary>
        public void AddByalias(UserDetails ud)
        {
            Insert("INSERT INTO staff (clinic_id, username, name, last_password, group_level, doctor) " +
                   "SELECT id, @p0, @p1, encode(sha256(convert_to(@p2, 'UTF8')), 'hex'), @p3, @p4 FROM clinic ORDER BY id LIMIT 1",
                   ud.Login_ID, ud.Name, ud.Password, ud.IsSysMan ? 999 : 0, ud.IsClinician);
        }
    }

    public class OccupationData { public string OccpSkillCat; }
    public class OccupationDAL : cDALBase { public void AddByalias(OccupationData d) { AddToList("Occupation", d.OccpSkillCat); } }
    public class MaritalStatusData { public string Marital_Status; }
    public class MaritalStatusDAL : cDALBase { public void AddByalias(MaritalStatusData d) { AddToList("MaritalStatus", d.Marital_Status); } }
    public class PatCatData { public string PatCategory; }
    public class PatCatDAL : cDALBase { public void AddByalias(PatCatData d) { AddToList("PatCategory", d.PatCategory); } }
    public class PatStatusData { public string PatStatusDesc; public bool PatInactive; }
    public class PatStatusDAL : cDALBase { public void AddByalias(PatStatusData d) { AddToList("PatStatus", d.PatStatusDesc); } }
    public class ContCatData { public string Category; }
    public class ContCatDAL : cDALBase { public void AddByalias(ContCatData d) { AddToList("ContCategory", d.Category); } }
    public class FlagTypeData { public string FlagDesc; }
    public class FlagTypeDAL : cDALBase { public void AddByalias(FlagTypeData d) { AddToList("FlagType", d.FlagDesc); } }
    public class ActLogTypeData { public string Name; }
    public class ActLogTypeDAL : cDALBase { public void AddByalias(ActLogTypeData d) { AddToList("ActLogType", d.Name); } }
    public class TicketStatusData { public long Id; public string Name; public bool IsClosed; }
    public class TicketStatusDAL : cDALBase { public void AddByalias(TicketStatusData d) { AddToList("TicketStatus", d.Name); } }
    public class TicketTypeData { public string Name; }
    public class TicketTypeDAL : cDALBase { public void AddByalias(TicketTypeData d) { AddToList("TicketType", d.Name); } }
    public class ItempackCatData { public long Id; public string ItemGrpCat; }
    public class ItempackCatDAL : cDALBase { public void AddByalias(ItempackCatData d) { AddToList("ItemCategory", d.ItemGrpCat); } }

    public class AppStatusData { public string Name; public int Color; public bool Is_Cancelled, Is_Status_For_History; }
    public class AppStatusDAL : cDALBase
    {
        public void AddByalias(AppStatusData d) { Insert("INSERT INTO appstatus (name, cancelled) VALUES (@p0, @p1)", d.Name, d.Is_Cancelled); }
    }

    public class AppTypeData { public string Ap_Type, Duration; public int Color; public long? Item_ID; }
    public class AppTypeDAL : cDALBase
    {
        /// <summary>The duration is in minutes (30 when it is no number).</summary>
        public void AddByalias(AppTypeData d)
        {
            int minutes;
            Insert("INSERT INTO apptype (name, length, colour) VALUES (@p0, @p1, @p2)", d.Ap_Type, int.TryParse(d.Duration, out minutes) ? minutes : 30, d.Color);
        }
    }

    public class ItempackData { public long Id, ItemGroupCat_ID; public string Description1, Name; public decimal Manucost, Outcost, Qty; public bool IsSale; }
    public class ItempackDAL : cDALBase
    {
        public void AddByalias(ItempackData d) { Insert("INSERT INTO item (code, description, unitcost) VALUES (@p0, @p1, @p2)", d.Name, d.Description1, d.Outcost); }
    }

    public class CaseTypeData { public string Description; }
    public class CaseTypeDAL : cDALBase { public void AddByalias(CaseTypeData d) { Insert("INSERT INTO cn_casetype (name) VALUES (@p0)", d.Description); } }
    public class OutcomeData { public string Description; }
    public class OutcomeDAL : cDALBase { public void AddByalias(OutcomeData d) { Insert("INSERT INTO cn_outcome (name) VALUES (@p0)", d.Description); } }
    public class PayMethodData { public string Description; }
    public class PayMethodDAL : cDALBase { public void AddByalias(PayMethodData d) { Insert("INSERT INTO clinicmethod (name) VALUES (@p0)", d.Description); } }
    public class RoomData { public string Rm_Name; }
    public class RoomDAL : cDALBase
    {
        public void AddByalias(RoomData d) { Insert("INSERT INTO room (clinic_id, name) SELECT id, @p0 FROM clinic ORDER BY id LIMIT 1", d.Rm_Name); }
    }
    public class StaffCatData { public string StaffCatDesc; }
    public class StaffCatDAL : cDALBase { public void AddByalias(StaffCatData d) { Insert("INSERT INTO staff_cat (name) VALUES (@p0)", d.StaffCatDesc); } }
}

namespace ClinicOffice
{
    /// <summary>The wait cursor while it is held.</summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor m_old = Cursor.Current;
        public WaitCursor() { Cursor.Current = Cursors.WaitCursor; }
        /// <summary>The wait cursor while a window works (the class-template editor's).</summary>
        public WaitCursor(Control Owner) : this() { }
        public void Dispose() { Cursor.Current = m_old; }
    }

    public enum app_msg { msg_ok, msg_okcancel, msg_yesno }

    public static partial class App
    {
        public static readonly cAppMsg Msg = new cAppMsg();
    }

    /// <summary>The program's message box.</summary>
    public class cAppMsg
    {
        public DialogResult MsgBox(string Text, string Caption, app_msg Buttons)
        {
            return MessageBox.Show(Text, Caption, Buttons == app_msg.msg_yesno ? MessageBoxButtons.YesNo : Buttons == app_msg.msg_okcancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK);
        }
    }

    public static class frmMsg
    {
        public static void OK(string Caption, string Text) { MessageBox.Show(Text, Caption, MessageBoxButtons.OK); }
    }

    public static partial class CoreUtils
    {
        /// <summary>Writes the error to the trace (the message box that follows shows it).</summary>
        public static void LogException(Exception E) { System.Diagnostics.Trace.WriteLine(E.ToString()); }
    }
}
