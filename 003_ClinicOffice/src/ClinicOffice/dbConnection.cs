using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace ClinicOffice
{
    /// <summary>
    /// Calls of the program's stored procedures, which the database holds as functions.
    /// </summary>
    public static class dbConnection
    {
        /// <summary>
        /// The rows of the procedure; each parameter is an int given as its four bytes (BitConverter),
        /// passed in the dictionary's order.
        /// </summary>
        public static DataTable OpenStoredProcedure(object Connection, string ProcName, Dictionary<string, byte[]> Params, CommandBehavior Behavior)
        {
            var tbl = new DataTable();
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand("SELECT * FROM " + ProcName + "(" + string.Join(", ", Params.Keys.Select((k, i) => "@p" + i)) + ")", conn))
            {
                int n = 0;
                foreach (byte[] value in Params.Values)
                    cmd.Parameters.AddWithValue("@p" + n++, BitConverter.ToInt32(value, 0));
                new PgSqlDataAdapter(cmd).Fill(tbl);
            }
            return tbl;
        }

        /// <summary>
        /// Runs the SQL; a procedure call written "spName 'arg';" runs the function and gives its
        /// number, other SQL the count of rows it changed.
        /// </summary>
        public static int ExecuteSQL(string Sql)
        {
            Match call = Regex.Match(Sql.Trim(), @"^(sp\w+)\s+(.*?);?$", RegexOptions.Singleline);
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand(call.Success ? "SELECT " + call.Groups[1].Value + "(" + call.Groups[2].Value + ")" : Sql, conn))
            {
                conn.Open();
                return call.Success ? Convert.ToInt32(cmd.ExecuteScalar()) : cmd.ExecuteNonQuery();
            }
        }
    }
}
