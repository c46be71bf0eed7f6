using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

// The data layer the Outlook calendar sync (frmCalendarOutlookSync) is written against: the diary's
// rows with the column names its records give, the staff and status lists, its settings, and the
// connection's statements.
namespace PracticeManager
{
    /// <summary>A table read into memory, with its values by row and column name.</summary>
    public class cMemTable
    {
        public cMemTable(DataTable Table) { tbl = Table; }
        public DataTable tbl;
        public int Count { get { return tbl.Rows.Count; } }
        public object GetColumnValue(int Row, string Column) { return tbl.Rows[Row][Column]; }
    }

    /// <summary>The statements run through the connection while it lives go to the database in one transaction when it ends.</summary>
    public class cDataTransaction : IDisposable
    {
        private readonly cConnection m_cn;
        public cDataTransaction(cConnection cn) { m_cn = cn; cn.Pending = new List<string>(); }
        public void Dispose()
        {
            List<string> sqls = m_cn.Pending;
            m_cn.Pending = null;
            if (sqls.Count == 0)
                return;
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            {
                conn.Open();
                using (DbTransaction tr = conn.BeginTransaction())
                {
                    foreach (string sql in sqls)
                        new PgSqlCommand(sql, conn).ExecuteNonQuery();
                    tr.Commit();
                }
            }
        }
    }

    public partial class cConnection
    {
        internal List<string> Pending;

        /// <summary>The diary keeps local times as they are: a date needs no adjusting for the database.</summary>
        public DateTime LiveBCAdjust(DateTime Date) { return Date; }

        /// <summary>This connection shows no query progress panel: there is none to remove.</summary>
        public void RemoveQueryProgressPanel(bool Animate) { }

        /// <summary>Runs the statement (in the open cDataTransaction, if any); Context names it in the debug output.</summary>
        public void RunProcedureSql(string Sql, bool Silent, string Context)
        {
            Debug.WriteLine(Context + ": " + Sql);
            if (Pending != null)
                Pending.Add(Sql);
            else
                SQL.Execute(Sql);
        }
    }

    public static partial class lib
    {
        private static readonly KeyFilter s_keyFilter = new KeyFilter();
        private static bool s_noKeys;

        /// <summary>While true, the program's windows take no keystrokes (during a sync).</summary>
        public static bool DisableKeystrokesForActiveProcess
        {
            get { return s_noKeys; }
            set
            {
                if (value == s_noKeys)
                    return;
                s_noKeys = value;
                if (value)
                    Application.AddMessageFilter(s_keyFilter);
                else
                    Application.RemoveMessageFilter(s_keyFilter);
            }
        }

        private class KeyFilter : IMessageFilter
        {
            // WM_KEYDOWN .. WM_SYSDEADCHAR
            public bool PreFilterMessage(ref Message m) { return m.Msg >= 0x100 && m.Msg <= 0x107; }
        }

        public static string AppPath { get { return Application.StartupPath; } }

        public static void OpenWebPage(string Url) { Process.Start(Url); }
    }

    public static partial class cDB
    {
        /// <summary>An adapter of the program's database for Sql, with an empty table to fill.</summary>
        public static DbDataAdapter FactoryCreateAdapter(string Sql, System.ComponentModel.IContainer Container, out DataTable Table)
        {
            Table = new DataTable();
            var adapter = new cDBAdapter(new PgSqlCommand(Sql, new PgSqlConnection(SystemUtils.dbConnectionString)));
            Container?.Add(adapter);
            return adapter;
        }

        /// <summary>With no query set, Fill leaves the table as it is (its rows came from elsewhere, such as the diary).</summary>
        private class cDBAdapter : PgSqlDataAdapter
        {
            public cDBAdapter(PgSqlCommand Select) : base(Select) { }
            protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
            {
                if (string.IsNullOrEmpty(command?.CommandText))
                    return 0;
                return base.Fill(dataTables, startRecord, maxRecords, command, behavior);
            }
        }
    }

    /// <summary>The staff members, one a diary column.</summary>
    public class cStaffResource
    {
        public cStaffResource(cConnection cn) { }
        public static class _
        {
            public static class Col
            {
                public const string ID = "staff_id", Name = "name", ApptStatusID = "appstatus_id";
            }
        }

        public void PopulateTable(out DataTable Table, bool OnlyActive)
        {
            Table = SQL.Table("SELECT id, id AS staff_id, name, NULL::bigint AS appstatus_id FROM staff ORDER BY name");
        }
    }

    /// <summary>The appointment statuses (table appstatus).</summary>
    public class cApptStatusType
    {
        public cApptStatusType(cConnection cn) { }
        public void PopulateTable(out cMemTable Table)
        {
            Table = new cMemTable(SQL.Table("SELECT id, name AS description, false AS show_in_portal FROM appstatus ORDER BY name"));
        }
    }

    // The column names of the diary's rows (cApptLinkRecurrance.DiaryColumns).
    public static class ApptType { public static class _ { public static class Col { public const string ID = "id", AutoDescription = "autodescription"; } } }
    public static class AppointmentStatus { public static class _ { public static class Col { public const string ID = "appstatus_id"; } } }
    public static class cExamRoom { public static class _ { public static class Col { public const string ID = "room_id"; } } }
    public static class AppointmentLabel { public static class _ { public static class Col { public const string ID = "label_id"; } } }
    public static class cCasualApp { public static class _ { public static class Col { public const string Description = "description"; } } }
    public static class DBConst { public const string Timestamp = "timestamp"; }

    /// <summary>The patient (person) of an appointment: a booking of a patient.</summary>
    public class cPatientBookingType
    {
        public cPatientBookingType(cConnection cn, cDataTransaction dt) { }
        /// <summary>The breakdown's booking type of a patient's appointment.</summary>
        public long ID { get { return 1; } }
        public static class _
        {
            public static class Col { public const string ApptLinkID = "appointment_id"; }
            public static class Alias { public const string PatientName = "patientname"; }
        }
    }

    /// <summary>The patient of an appointment (per).</summary>
    public static class cPeriod
    {
        public static class _
        {
            public const string TableName = "per";
            public static string GenerateTableAlias() { return "per1"; }
            public static class Col { public const string ID = "per_id", ApptLinkID = "id"; }
        }
    }

    /// <summary>The query of the diary's appointments, with their patient's name.</summary>
    public class cApptLinkRecurrance
    {
        public const string DiaryColumns = "a.id, a.clinic_id, COALESCE(a.per_id, 0) AS per_id, a.staff_id, a.room_id, a.apptype_id, " +
            "COALESCE(a.appstatus_id, 0) AS appstatus_id, a.start, a.finish, a.description, a.notes, " +
            "COALESCE(p.firstname || ' ' || p.lastname, '') AS patientname FROM appointment a LEFT JOIN per p ON p.id = a.per_id";

        public cApptLinkRecurrance(cConnection cn, cDataTransaction dt) { }
        public string Alias { get { return "a"; } }
        public string FullApptQuery { get; set; } = "SELECT " + DiaryColumns;
        public static class _ { public static class Col { public const string PrimaryApptLinkID = "id"; } }
    }

    /// <summary>The appointments of a period counted by booking type (1 a patient's, 0 other).</summary>
    public class cSQLPeriodBreakDownQuery
    {
        private readonly DateTime m_start, m_end;
        public cSQLPeriodBreakDownQuery(cConnection cn, DateTime Start, DateTime End, int MaxRows) { m_start = Start; m_end = End; }
        public bool FillBreakdownTable(out cMemTable Table)
        {
            Table = new cMemTable(SQL.Table("SELECT CASE WHEN per_id IS NULL THEN 0 ELSE 1 END::bigint AS ptype_id, count(*) AS num FROM appointment " +
                "WHERE start >= {0} AND start < {1} GROUP BY 1", CommandFlags.Parameters, m_start, m_end));
            return Table.Count > 0;
        }
    }

    /// <summary>The sync's settings: options of the options table named Calendar_Outlook_..., with their defaults.</summary>
    public class UI
    {
        public static readonly UI _ = new UI();
        public readonly cOutlookCfg Cfg = new cOutlookCfg();
    }

    public class cOutlookCfg
    {
        private static string Opt(string Name, string Default)
        {
            return SQL.Scalar("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Name) as string ?? Default;
        }
        private static bool Flag(string Name, bool Default) { string v = Opt(Name, Default ? "1" : "0").Trim().ToLower(); return v == "1" || v == "true"; }

        public bool Calendar_Outlook_AllowDebugTools { get { return Flag("Calendar_Outlook_AllowDebugTools", false); } }
        public bool Calendar_Outlook_AllowDeleteClinicOffice { get { return Flag("Calendar_Outlook_AllowDeleteClinicOffice", true); } }
        public bool Calendar_Outlook_AllowDeleteClinicOffice_DefVal { get { return Flag("Calendar_Outlook_AllowDeleteClinicOffice_DefVal", false); } }
        public bool Calendar_Outlook_AllowStaffSpecific { get { return Flag("Calendar_Outlook_AllowStaffSpecific", true); } }
        public bool Calendar_Outlook_AllowStaffSpecific_DefVal { get { return Flag("Calendar_Outlook_AllowStaffSpecific_DefVal", true); } }
        public bool Calendar_Outlook_IncludeCancelledAppointments { get { return Flag("Calendar_Outlook_IncludeCancelledAppointments", false); } }
        public bool Calendar_Outlook_IncludeCancelledAppointments_DefVal { get { return Flag("Calendar_Outlook_IncludeCancelledAppointments_DefVal", false); } }
        public bool Calendar_Outlook_UseLogFile { get { return Flag("Calendar_Outlook_UseLogFile", false); } }
        public int Calendar_Outlook_SyncMakeDefaultType { get { return int.Parse(Opt("Calendar_Outlook_SyncMakeDefaultType", "0")); } }
        /// <summary>The Outlook field that holds an item's diary appointment id.</summary>
        public string Calendar_Outlook_ClinicOfficeField { get { return Opt("Calendar_Outlook_ClinicOfficeField", "ClinicOfficeID"); } }
        public string Calendar_Outlook_DefaultPath { get { return Opt("Calendar_Outlook_DefaultPath", "Calendar"); } }
        public string Calendar_Outlook_DescriptionExport { get { return Opt("Calendar_Outlook_DescriptionExport", "EXPORT will take all the above criteria of events in Clinic Office and upload it to Outlook."); } }
        public string Calendar_Outlook_DescriptionImport { get { return Opt("Calendar_Outlook_DescriptionImport", "IMPORT will take all the above criteria of events in Outlook and download it to Clinic Office."); } }
        public string Calendar_Outlook_DescriptionSync { get { return Opt("Calendar_Outlook_DescriptionSync", "SYNC will bring the chosen Clinic Office appointments and Outlook appointsments into line."); } }

        /// <summary>The settings are read from the options table when used, so there is nothing held to save.</summary>
        public void Save(cConnection cn) { }
    }

    /// <summary>Paths of the user's files: a relative path is under the user's ClinicOffice folder.</summary>
    public static class Files
    {
        public static string CompleteUserPath(string Path)
        {
            if (System.IO.Path.IsPathRooted(Path))
                return Path;
            string dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ClinicOffice");
            Directory.CreateDirectory(dir);
            return System.IO.Path.Combine(dir, Path);
        }
        public static string CompleteUserPathLink(string Path) { return CompleteUserPath(Path); }
    }

    /// <summary>Debug output by kind.</summary>
    public static class cs
    {
        public enum DebugTypes { Logical }
        public static void Debug(DebugTypes Type, string Text, string Detail) { System.Diagnostics.Debug.WriteLine(Type + ": " + Text + Detail); }
    }

    public static class DiaryComponents
    {
        /// <summary>Adds each appointment type to the list table, its id and name in the columns given.</summary>
        public static void AddApptTypesToList(cConnection cn, DataTable List, int IDColumn, int NameColumn, bool OnlyActive)
        {
            foreach (DataRow t in SQL.Table("SELECT id, name FROM apptype ORDER BY name").Rows)
            {
                DataRow row = List.NewRow();
                row[IDColumn] = t["id"];
                row[NameColumn] = t["name"];
                List.Rows.Add(row);
            }
        }
    }

    /// <summary>Outlook's numbers for its user property types and date formats.</summary>
    public static class OutlookEnums
    {
        public enum UserPropertyType { Text = 1 }
        public enum OutlookDateFormatType { Default }
        public static int GetUserPropertyTypeIndex(UserPropertyType Type) { return (int)Type; }
        public static object GetOutlookDateFormat(OutlookDateFormatType Type) { return System.Type.Missing; }
    }
}

namespace ClinicOffice
{
    public static partial class Config
    {
        // The sync's periods: from today to three weeks on.
        public static DateTime OutlookSyncRangeStart_Sync { get { return DateTime.Today; } }
        public static DateTime OutlookSyncRangeStart_Export { get { return DateTime.Today; } }
        public static DateTime OutlookSyncRangeStart_Import { get { return DateTime.Today; } }
        public static DateTime OutlookSyncRangeEnd_Sync { get { return DateTime.Today.AddDays(21); } }
        public static DateTime OutlookSyncRangeEnd_Export { get { return DateTime.Today.AddDays(21); } }
        public static DateTime OutlookSyncRangeEnd_Import { get { return DateTime.Today.AddDays(21); } }
        /// <summary>Options Path_ImportExportLogFile and Path_ImportExportXMLFile; "" for the program's folder.</summary>
        public static string Path_ImportExportLogFile { get { return SQL.Scalar("SELECT value FROM options WHERE name = 'Path_ImportExportLogFile'") as string ?? ""; } }
        public static string Path_ImportExportXMLFile { get { return SQL.Scalar("SELECT value FROM options WHERE name = 'Path_ImportExportXMLFile'") as string ?? ""; } }
    }

    public partial class cClinic
    {
        public static class _ { public static class Col { public const string ID = "clinic_id"; } }
    }

    public partial class MyGridLookupEdit
    {
        /// <summary>Lists the table's rows: ValueMember the value, DisplayMember the text shown.</summary>
        public void FillLookupRepositoryFromDataTable(DataTable Table, string ValueMember, string DisplayMember, bool AllowNone, params string[] OtherColumns)
        {
            Properties.DataSource = Table;
            Properties.ValueMember = ValueMember;
            Properties.DisplayMember = DisplayMember;
        }
    }
}
