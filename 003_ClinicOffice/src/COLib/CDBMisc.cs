using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace COLib
{
    /// <summary>
    /// SQL on the program's database with named parameters (":name" in the text), given as name, value
    /// pairs after the SQL (or in an ArrayList among them).
    /// </summary>
    public static class CDBMisc
    {
        private static PgSqlCommand Command(PgSqlConnection conn, string Sql, object[] NameValues)
        {
            var cmd = new PgSqlCommand(Regex.Replace(Sql, @"(?<![:\w]):(\w+)", "@$1"), conn);
            // A list among the pairs (an ArrayList of more pairs) gives its pairs too.
            NameValues = NameValues.SelectMany(v => v is System.Collections.ArrayList more ? more.Cast<object>() : new[] { v }).ToArray();
            for (int i = 0; i + 1 < NameValues.Length; i += 2)
                cmd.Parameters.AddWithValue("@" + NameValues[i], NameValues[i + 1] ?? DBNull.Value);
            return cmd;
        }

        public static DataTable ExecSql(string Sql, params object[] NameValues)
        {
            var tbl = new DataTable();
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = Command(conn, Sql, NameValues))
                new PgSqlDataAdapter(cmd).Fill(tbl);
            return tbl;
        }

        /// <summary>The first column of the first row as text; "" when there is none or it is null.</summary>
        public static string ExecSqlReadOut(string Sql, params object[] NameValues)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = Command(conn, Sql, NameValues))
            {
                conn.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        public static int ExecNonQuery(string Sql, params object[] NameValues)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = Command(conn, Sql, NameValues))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The SQL of a person's full name, "first last", from the row named Alias.</summary>
        public static string FullNameSqlFrag(string Alias = null)
        {
            string a = string.IsNullOrEmpty(Alias) ? "" : Alias + ".";
            return "trim(" + a + "firstname || ' ' || " + a + "lastname)";
        }

        /// <summary>The database's time.</summary>
        public static DateTime Now()
        {
            return Convert.ToDateTime(ExecSql("select localtimestamp").Rows[0][0]);
        }
    }
}
