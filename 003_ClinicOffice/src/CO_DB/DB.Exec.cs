using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CO_DB
{
    /// <summary>The database's functions called by name, as the e-docs manager calls them.</summary>
    public static partial class DB
    {
        /// <summary>
        /// Fills the data set with the rows of the function, its arguments given as "@name", value pairs; RecType is
        /// the rows' RecType. False with the error when the call fails.
        /// </summary>
        public static bool ExecProc(IWin32Window Owner, string Proc, DataSet Data, out string RecType, out string ErrorMsg, params object[] NamesAndValues)
        {
            RecType = "";
            ErrorMsg = "";
            try
            {
                object[] values = Enumerable.Range(0, NamesAndValues.Length / 2).Select(i => NamesAndValues[i * 2 + 1]).ToArray();
                string args = string.Join(", ", Enumerable.Range(0, values.Length).Select(i => ((string)NamesAndValues[i * 2]).TrimStart('@') + " => {" + i + "}"));
                DataTable tbl = SQL.Table("SELECT * FROM " + Proc + "(" + args + ")", CommandFlags.Parameters, values);
                Data.Tables.Add(tbl);
                if (tbl.Columns.Contains("RecType") && tbl.Rows.Count > 0) RecType = Convert.ToString(tbl.Rows[0]["RecType"]);
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Calls the function once for each row of the data set's first table, the row's columns as its arguments;
        /// Count is the sum of what it returns. False with the error when a call fails.
        /// </summary>
        public static bool Exec(IWin32Window Owner, string Proc, DataSet Data, out long? Count, out string RecType, out string ErrorMsg)
        {
            Count = 0;
            RecType = "";
            ErrorMsg = "";
            try
            {
                DataTable tbl = Data.Tables[0];
                string args = string.Join(", ", tbl.Columns.Cast<DataColumn>().Select(c => c.ColumnName + " => {" + c.Ordinal + "}"));
                foreach (DataRow row in tbl.Rows)
                    Count += Convert.ToInt64(SQL.Scalar("SELECT " + Proc + "(" + args + ")", CommandFlags.Parameters, row.ItemArray));
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return false;
            }
        }
    }
}
