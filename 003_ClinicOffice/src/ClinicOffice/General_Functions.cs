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

        /// <summary>The value, or Default where it is null or DBNull.</summary>
        public static T DataRow_Value<T>(object Value, T Default)
        {
            return Value == null || Value is System.DBNull ? Default : (T)System.Convert.ChangeType(Value, typeof(T));
        }

        /// <summary>The first column of the query's rows as text, [Name] quoting read as plain names.</summary>
        public static System.Collections.Generic.List<string> LoadIntoList(string SQLString)
        {
            var list = new System.Collections.Generic.List<string>();
            foreach (System.Data.DataRow r in SQL.Table(Regex.Replace(SQLString, @"\[(\w+)\]", "$1")).Rows)
                list.Add(System.Convert.ToString(r[0]));
            return list;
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
