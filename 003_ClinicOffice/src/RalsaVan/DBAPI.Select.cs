using System.Data;
using System.Text.RegularExpressions;
using CO_DB;

namespace RalsaVan
{
    /// <summary>
    /// Runs the queries of the code written for another database, whose names are in brackets
    /// ([person]), on the program's database.
    /// </summary>
    public static partial class DBAPI
    {
        /// <summary>The database settings the queries run with: the program's.</summary>
        public static object Settings = null;

        static string Parse(string Sql) { return Regex.Replace(Sql, @"\[(\w+)\]", "\"$1\""); }

        public static DataTable ExecuteSelectTable(string Sql) { return SQL.Table(Parse(Sql)); }
        public static DataTable ExecuteSelectTable(string Sql, object Settings, object Params) { return ExecuteSelectTable(Sql); }

        /// <summary>The first row; null when there is none.</summary>
        public static DataRow ExecuteSelectRow(string Sql)
        {
            DataTable t = ExecuteSelectTable(Sql);
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }
    }
}
