using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace PSCommon
{
    /// <summary>Changes to a table given as rows: each row's Operation (DELETE) on the table of the data table's name, by ID.</summary>
    public static class DBUtil
    {
        public static bool ExecSQLUsingDataTable(IWin32Window Owner, DataTable Changes, out string ErrorMsg)
        {
            ErrorMsg = null;
            try
            {
                foreach (DataRow row in Changes.Rows)
                {
                    if (!"DELETE".Equals(row["Operation"] as string, StringComparison.OrdinalIgnoreCase))
                        throw new NotSupportedException("operation " + row["Operation"]);
                    SQL.Execute("DELETE FROM " + Changes.TableName.ToLowerInvariant() + " WHERE id = {0}", CommandFlags.Parameters, row["ID"]);
                }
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
