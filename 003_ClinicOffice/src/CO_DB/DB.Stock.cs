using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace CO_DB
{
    /// <summary>
    /// The table helpers of the stock controller: whole tables or queries, where {name} is a table or column
    /// of the old layer, named here in lower case.
    /// </summary>
    public static partial class DB
    {
        private static string Names(string Sql) { return Regex.Replace(Sql, @"\{(\w+)\}", m => m.Groups[1].Value.ToLowerInvariant()); }

        /// <summary>The table's rows (those matching Where, when given) keyed by KeyField; with no table, the query in Where.</summary>
        public static DataTable GetTable(string Table, string KeyField, string Where)
        {
            DataTable t = SQL.Table(Names(Table == "" ? Where : "SELECT * FROM " + Table + (Where == "" ? "" : " WHERE " + Where)));
            if (KeyField != "" && t.Columns.Contains(KeyField))
                t.PrimaryKey = new[] { t.Columns[KeyField] };
            return t;
        }

        /// <summary>True when a row of the table has the value in the column.</summary>
        public static bool IsRecord(DataTable Table, string Column, object Value)
        {
            return Table != null && Table.Rows.Cast<DataRow>().Any(r => Equals(r[Column]?.ToString(), Value?.ToString()));
        }

        /// <summary>Runs "UPDATE table SET SetClause WHERE WhereClause"; Command is none (each statement runs on its own).</summary>
        public static int UpdateRecords(string Table, string SetClause, string WhereClause, out DbCommand Command)
        {
            Command = null;
            return SQL.Execute(Names("UPDATE " + Table + " SET " + SetClause + " WHERE " + WhereClause));
        }
    }
}
