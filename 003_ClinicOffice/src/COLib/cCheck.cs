using System;
using System.Text;
using System.Windows.Forms;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace COLib
{
    /// <summary>
    /// The system check: what the database holds, as text.
    /// </summary>
    public class cCheck
    {
        /// <summary>
        /// Lists the server, database and the row count of each table. Unless Silent, the result is also shown on screen.
        /// </summary>
        public string BuildCheckString(bool Verbose, bool Silent)
        {
            StringBuilder sb = new StringBuilder();
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            {
                conn.Open();
                sb.AppendLine("Server: " + conn.DataSource + " (PostgreSQL " + conn.ServerVersion + ")");
                sb.AppendLine("Database: " + conn.Database);
                foreach (string table in new[] { "clinic", "staff", "options" })
                {
                    using (var cmd = new PgSqlCommand("SELECT count(*) FROM " + table, conn))
                        sb.AppendLine(table + ": " + cmd.ExecuteScalar() + " rows");
                }
                if (Verbose)
                {
                    using (var cmd = new PgSqlCommand("SELECT pg_size_pretty(pg_database_size(current_database()))", conn))
                        sb.AppendLine("Size: " + cmd.ExecuteScalar());
                }
            }
            if (!Silent)
                MessageBox.Show(sb.ToString(), "Check");
            return sb.ToString();
        }
    }
}
