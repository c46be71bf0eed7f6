using System;
using System.Data;
using System.Linq;
using ClinicOffice;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace CO_Plugin
{
    /// <summary>
    /// The plug-in's access to the program's database (SQL with @named parameters) and to the
    /// logged-on staff member's settings, as the e-mail frame uses them (Global.MyPlugin).
    /// </summary>
    public class clsPlugin
    {
        public enum enum_feature { CLINICOFFICE, ELEVATECLINICOFFICE, ELEVATECLINICOFFICEPLUS }

        /// <summary>The features this program has.</summary>
        public enum_feature Feature { get; set; } = enum_feature.CLINICOFFICE;

        /// <summary>How long the e-mail list waits after a row is focused before it shows the message.</summary>
        public int UIDelayOnEmailPreview_ms { get; set; } = 300;

        /// <summary>The errors of the last action query.</summary>
        public DataOpErrors DataOp_Errors { get; } = new DataOpErrors();

        public class DataOpErrors
        {
            public bool HasErrors { get { return LastError != null; } }
            public Exception LastError { get; internal set; }
        }

        private static PgSqlCommand Command(PgSqlConnection conn, string sql, SQLParam[] values)
        {
            var cmd = new PgSqlCommand(sql, conn);
            foreach (SQLParam p in values)
                cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
            return cmd;
        }

        public DataTable DataOp_RunLocalDataReader(string sql, params SQLParam[] values)
        {
            var tbl = new DataTable();
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = Command(conn, sql, values))
                new PgSqlDataAdapter(cmd).Fill(tbl);
            return tbl;
        }

        /// <summary>Runs the statement; a failure is kept in DataOp_Errors rather than thrown.</summary>
        public int DataOp_RunActionQuery(string sql, params SQLParam[] values)
        {
            DataOp_Errors.LastError = null;
            try
            {
                using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
                using (var cmd = Command(conn, sql, values))
                {
                    conn.Open();
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                DataOp_Errors.LastError = ex;
                return 0;
            }
        }

        public int DataOp_RunPreparedActionQuery(string sql, params SQLParam[] values)
        {
            return DataOp_RunActionQuery(sql, values);
        }

        /// <summary>The logged-on staff member's setting of that name, else the default.</summary>
        public string GetSNProp(string name, string defaultValue)
        {
            return COLib.Staff.Current?.GetUserSetting(name) ?? defaultValue;
        }

        public void SetSNProp(string name, string value)
        {
            COLib.Staff.Current?.SetUserSetting(name, value, default(COLib.eSettingType));
        }

        /// <summary>Keeps the log entry in the transaction log (table translog).</summary>
        public void SaveLog(LogEntry.SingleEntry log)
        {
            DataOp_RunActionQuery("INSERT INTO translog (staff_id, text, record_id, kind) VALUES (@staff_id, @text, @record_id, @kind)",
                new SQLParam("@staff_id", log.StaffID), new SQLParam("@text", log.Text), new SQLParam("@record_id", log.RecordID), new SQLParam("@kind", (int)log.Kind));
        }
    }
}
