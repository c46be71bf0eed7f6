using System.Text.RegularExpressions;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Runs the maintenance screens' SQL, written for another database, on the program's database.
    /// </summary>
    public static class General_Functions
    {
        /// <summary>Text for an SQL string literal: single quotes doubled.</summary>
        public static string MarkSQLString(string Value)
        {
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// Runs the statement and gives the rows changed. [Name] quoting and DELETE * are read as PostgreSQL
        /// has them (plain names, DELETE FROM).
        /// </summary>
        public static int ExecuteSQL_Void(ref string Sql)
        {
            Sql = Regex.Replace(Regex.Replace(Sql, @"\[(\w+)\]", "$1"), @"^DELETE \* FROM", "DELETE FROM", RegexOptions.IgnoreCase);
            return SQL.Execute(Sql);
        }
    }
}
