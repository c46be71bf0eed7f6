using System.Collections.Generic;
using System.Data;

namespace CO_DB
{
    /// <summary>
    /// Database-wide helpers of the patients merge.
    /// </summary>
    public static partial class DB
    {
        /// <summary>The column (or SQL value) that the record type's property stands for.</summary>
        public static string Col<T>(System.Linq.Expressions.Expression<System.Func<T, object>> Property)
        {
            System.Linq.Expressions.Expression e = Property.Body is System.Linq.Expressions.UnaryExpression u ? u.Operand : Property.Body;
            System.Reflection.MemberInfo m = ((System.Linq.Expressions.MemberExpression)e).Member;
            DBColumnAttribute a = (DBColumnAttribute)System.Attribute.GetCustomAttribute(m, typeof(DBColumnAttribute));
            return a == null ? m.Name.ToLower() : a.Column;
        }

        /// <summary>A person-record column of the record type: named as Col names it.</summary>
        public static string ColPR<T>(System.Linq.Expressions.Expression<System.Func<T, object>> Property) { return Col(Property); }

        /// <summary>True for a value that is set: not null, not empty, not zero.</summary>
        public static bool NonNull(object Value)
        {
            if (Value == null || Value is System.DBNull) return false;
            if (Value is string s) return s.Trim() != "";
            if (Value is long || Value is int) return System.Convert.ToInt64(Value) != 0;
            return true;
        }

        public static int ReadInt32(DataRow Row, string Column, int Default)
        {
            return Row.Table.Columns.Contains(Column) && !(Row[Column] is System.DBNull) ? System.Convert.ToInt32(Row[Column]) : Default;
        }

        /// <summary>A record id as a parameter of the finance views.</summary>
        public static long RecordIDParam(long RecordID) { return RecordID; }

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
