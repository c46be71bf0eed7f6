using System.Collections.Generic;
using System.Data;

namespace CO_DB
{
    /// <summary>
    /// Database-wide helpers of the patients merge.
    /// </summary>
    public static class DB
    {
        /// <summary>The statements that put back the foreign keys a merge relaxed, in the order they ran.</summary>
        public static List<string> RestoreFKData { get; } = new List<string>();

        /// <summary>The tables (not views) of the program's schema with a column of that name: TABLE_NAME, COLUMN_NAME.</summary>
        public static DataTable General_GetTablesByCol(string ColumnName)
        {
            return SQL.Table("SELECT c.table_name AS \"TABLE_NAME\", c.column_name AS \"COLUMN_NAME\" FROM information_schema.columns c " +
                "JOIN information_schema.tables t ON t.table_schema = c.table_schema AND t.table_name = c.table_name " +
                "WHERE c.table_schema = current_schema() AND t.table_type = 'BASE TABLE' AND c.column_name = {0}", CommandFlags.Parameters, ColumnName);
        }

        /// <summary>Runs the SQL and puts its rows in the table, in place of the ones it held.</summary>
        public static void ExecSQL(this DataTable Table, string Sql)
        {
            Table.Clear();
            Table.Columns.Clear();
            Table.Merge(SQL.Table(Sql));
        }

        /// <summary>The value of a column of the row; "" for a null or a row that is not there.</summary>
        public static object Read(this DataTable Table, int Row, string Column)
        {
            return Row < Table.Rows.Count && Table.Rows[Row][Column] != System.DBNull.Value ? Table.Rows[Row][Column] : "";
        }

        /// <summary>
        /// After a merge: a patient whose practice reference (registration) date is missing gets the
        /// date of its first appointment, or today.
        /// </summary>
        public static void FillMissingPracticeReferenceDates()
        {
            SQL.Execute("UPDATE per SET registration_date = coalesce((SELECT min(start)::date FROM appointment a WHERE a.per_id = per.id), current_date) WHERE registration_date IS NULL");
        }
    }
}
