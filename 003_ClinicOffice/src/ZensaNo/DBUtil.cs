using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;

namespace ZensaNo
{
    /// <summary>A named value for a query: @name in the SQL.</summary>
    public class MyParameter
    {
        public string Name;
        public object Value;
        public MyParameter(string Name, object Value) { this.Name = Name; this.Value = Value; }
    }

    /// <summary>
    /// The card terminal screens' data calls, run on the program's database through CO_DB.SQL: a row
    /// read with named parameters, a table, and a row's values inserted or updated as parameters.
    /// </summary>
    public static class DBUtil
    {
        // "@name" in the SQL becomes CO_DB.SQL's numbered parameter.
        private static string Numbered(string Sql, IList<MyParameter> Paras)
        {
            for (int i = 0; i < Paras.Count; i++)
                Sql = Sql.Replace(Paras[i].Name, "{" + i + "}");
            return Sql;
        }

        /// <summary>The first row the query finds; with none, a new row of its columns (every value null).</summary>
        public static DataRow GetParameterisedSingleDataRow(CommandType Type, string Sql, MyParameter Para, bool ThrowErrors)
        {
            var paras = new[] { Para };
            return SQL.Row(Numbered(Sql, paras), SQL.Return.No, CommandFlags.Parameters, paras.Select(p => p.Value).ToArray());
        }

        public static DataTable GetDataTable(string Sql)
        {
            return SQL.Table(Sql);
        }

        /// <summary>One parameter a column, with the row's value (null ones left out).</summary>
        public static MyParameter[] GetParametersFromDataRow(DataRow Row)
        {
            return Row.Table.Columns.Cast<DataColumn>().Where(c => Row[c] != System.DBNull.Value)
                .Select(c => new MyParameter("@" + c.ColumnName, Row[c])).ToArray();
        }

        /// <summary>Inserts the values into the table; gives the new row's id (its first column).</summary>
        public static long GetIdentityAfterInsertWithParameters(string Table, MyParameter[] Paras, out object IDField, out object IDValue)
        {
            string cols = string.Join(", ", Paras.Select(p => p.Name.TrimStart('@')));
            string vals = string.Join(", ", Paras.Select((p, i) => "{" + i + "}"));
            DataRow row = SQL.Row("INSERT INTO " + Table + " (" + cols + ") VALUES (" + vals + ") RETURNING *", SQL.Return.No,
                CommandFlags.Parameters, Paras.Select(p => p.Value).ToArray());
            IDField = row.Table.Columns[0].ColumnName;
            IDValue = row[0];
            return System.Convert.ToInt64(row[0]);
        }

        /// <summary>Writes the row's values to the table's row of the same key; gives the number of rows written.</summary>
        public static int UpdateFromDataRowWithParameters(string Table, string KeyField, DataRow Row, MyParameter[] Paras)
        {
            var cols = Row.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != KeyField).ToList();
            string sets = string.Join(", ", cols.Select((c, i) => c.ColumnName + " = {" + i + "}"));
            var values = cols.Select(c => Row[c] == System.DBNull.Value ? null : Row[c]).ToList();
            values.Add(Row[KeyField] == System.DBNull.Value ? null : Row[KeyField]);
            return SQL.Execute("UPDATE " + Table + " SET " + sets + " WHERE " + KeyField + " = {" + cols.Count + "}", CommandFlags.Parameters, values.ToArray());
        }

        /// <summary>The logged-on user's database, as the company editor's data classes are given it.</summary>
        public static cDBase CurrentUserDataset { get { return cDBase.Default; } }

        /// <summary>A write's result: anything but a negative count is no error.</summary>
        public static bool IsNotError(this int Result) { return Result >= 0; }
    }

    /// <summary>A single value from the table a query names; null when it finds none.</summary>
    public static class XMLUtil
    {
        public static DataRow GetAnyValidFromTbl_NoErrorHandler(string Name, string Sql)
        {
            DataTable tbl = SQL.Table(Sql);
            return tbl.Rows.Count > 0 ? tbl.Rows[0] : null;
        }
    }
}
