using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Devart.Data.PostgreSql;
using Npgsql;

namespace ClinicOffice
{
    /// <summary>Reads single values of a table and makes the adapter that writes a table's rows back.</summary>
    public class cBaseDBControl
    {
        private readonly string m_connectionString;

        public cBaseDBControl(string ConnectionString) { m_connectionString = ConnectionString; }

        /// <summary>The field of the first row that Where picks, as text; Default when there is none.</summary>
        public string GetValueString(string Table, string Field, string Where, string Default)
        {
            using (var conn = new PgSqlConnection(m_connectionString))
            using (var cmd = new PgSqlCommand("SELECT " + Field + " FROM " + Table + (string.IsNullOrEmpty(Where) ? "" : " WHERE " + Where) + " LIMIT 1", conn))
            {
                conn.Open();
                object value = cmd.ExecuteScalar();
                return value == null || value is DBNull ? Default : Convert.ToString(value);
            }
        }

        /// <summary>
        /// An adapter that inserts, updates and deletes a table's rows by its key column (which the database
        /// numbers: an inserted row gets its number back).
        /// </summary>
        public DbDataAdapter CreateAdapter(string Table, string Key, params string[] Columns)
        {
            var conn = new PgSqlConnection(m_connectionString);
            var adapter = new PgSqlDataAdapter();
            adapter.InsertCommand = Command(conn, "INSERT INTO " + Table + " (" + string.Join(", ", Columns) + ") VALUES (" +
                string.Join(", ", Columns.Select(c => "@" + c)) + ") RETURNING " + Key, Columns);
            adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            adapter.UpdateCommand = Command(conn, "UPDATE " + Table + " SET " + string.Join(", ", Columns.Select(c => c + " = @" + c)) +
                " WHERE " + Key + " = @" + Key, Columns.Concat(new[] { Key }).ToArray());
            adapter.DeleteCommand = Command(conn, "DELETE FROM " + Table + " WHERE " + Key + " = @" + Key, Key);
            return adapter;
        }

        private static PgSqlCommand Command(PgSqlConnection Conn, string Sql, params string[] Columns)
        {
            var cmd = new PgSqlCommand(Sql, Conn);
            foreach (string c in Columns)
                cmd.Parameters.Add(new NpgsqlParameter(c, null) { SourceColumn = c, SourceVersion = DataRowVersion.Current });
            return cmd;
        }
    }
}
