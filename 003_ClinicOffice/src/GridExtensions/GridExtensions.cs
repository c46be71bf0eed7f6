using System;
using System.Data;
using System.Linq;

namespace GridExtensions
{
    /// <summary>Typed reads of result rows: a null cell gives the type's empty value.</summary>
    public static class DataExtensions
    {
        /// <summary>The table's first row, or null when it has none.</summary>
        public static DataRow GetFirstRow(this DataTable Table) { return Table?.Rows.Cast<DataRow>().FirstOrDefault(); }

        public static string GetString(this DataRow Row, string Column) { return Row[Column] == DBNull.Value ? "" : Convert.ToString(Row[Column]); }
        public static int GetInt32(this DataRow Row, string Column) { return Row[Column] == DBNull.Value ? 0 : Convert.ToInt32(Row[Column]); }
        public static long GetInt64(this DataRow Row, string Column) { return Row[Column] == DBNull.Value ? 0 : Convert.ToInt64(Row[Column]); }
        public static decimal GetDecimal(this DataRow Row, string Column) { return Row[Column] == DBNull.Value ? 0 : Convert.ToDecimal(Row[Column]); }
    }
}
