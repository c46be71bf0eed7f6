using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace ZenleVo
{
    /// <summary>Data sets as the e-docs import builds and stores them.</summary>
    public static class DBHelper
    {
        /// <summary>Adds a table of the name with the columns given as name, type pairs.</summary>
        public static DataTable AddSchemaTable(DataSet Data, string TableName, params object[] NamesAndTypes)
        {
            DataTable tbl = Data.Tables.Add(TableName);
            for (int i = 0; i + 1 < NamesAndTypes.Length; i += 2)
                tbl.Columns.Add((string)NamesAndTypes[i], (Type)NamesAndTypes[i + 1]);
            return tbl;
        }

        /// <summary>
        /// Stores the rows of each table of the data set in the database's table of that name, adding the columns it
        /// lacks as text (with UpdateSchema). False with the error when it fails.
        /// </summary>
        public static bool ImportWithSchemaUpdate(IWin32Window Owner, DataSet Data, bool UpdateSchema, out string ErrorMsg)
        {
            ErrorMsg = "";
            try
            {
                foreach (DataTable tbl in Data.Tables)
                {
                    string name = tbl.TableName.ToLowerInvariant();
                    var have = SQL.Table("SELECT column_name FROM information_schema.columns WHERE table_name = {0}", CommandFlags.Parameters, name)
                        .Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
                    foreach (DataColumn c in tbl.Columns)
                        if (!have.Contains(c.ColumnName.ToLowerInvariant()) && UpdateSchema)
                            SQL.Execute("ALTER TABLE " + name + " ADD COLUMN " + c.ColumnName.ToLowerInvariant() + " text");
                    string cols = string.Join(", ", tbl.Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToLowerInvariant()));
                    string vals = string.Join(", ", tbl.Columns.Cast<DataColumn>().Select(c => "{" + c.Ordinal + "}"));
                    foreach (DataRow row in tbl.Rows)
                        SQL.Execute("INSERT INTO " + name + " (" + cols + ") VALUES (" + vals + ")", CommandFlags.Parameters, row.ItemArray);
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

namespace ZenleVo.Logging
{
    /// <summary>Writes a fault that is not shown to the user to the program's trace log.</summary>
    public static class Utility
    {
        public static void ReportUnravelledExAndLogIt(string What, string ErrorMsg)
        {
            System.Diagnostics.Trace.TraceError(What + ": " + ErrorMsg);
        }
    }
}
