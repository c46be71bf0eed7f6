using System;
using System.Data;
using System.IO;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// One stored report: a row of tblReports (its name, its SQL, its search field and criteria, its
    /// output format and its options). Run gives the report's rows from the database; a report can
    /// be saved to a file and loaded back.
    /// </summary>
    public class cReport : ICloneable, IDisposable
    {
        /// <summary>The info names that getInfo and setInfo take are the columns of tblReports.</summary>
        public const string INFO_OPTIONS = "report_options";
        public const string OUTPUT_GRID = "Grid";
        public const string OUTPUT_LAYOUT = "Layout";

        private DataRow m_row;

        public cReport()
        {
            m_row = SQL.Table("SELECT * FROM tblReports WHERE false").NewRow();
            m_row["report_id"] = 0L;
            foreach (DataColumn col in m_row.Table.Columns)
                if (col.DataType == typeof(string)) m_row[col] = "";
            OutputFormat = OUTPUT_GRID;
        }

        /// <summary>Loads the report; a criteria given here replaces the stored one for this run.</summary>
        public cReport(long report_id, string Criteria)
        {
            DataTable tbl = SQL.Table("SELECT * FROM tblReports WHERE report_id = {0}", CommandFlags.Parameters, report_id);
            if (tbl.Rows.Count == 0)
                throw new ArgumentException("There is no report " + report_id + ".");
            m_row = tbl.Rows[0];
            if (!string.IsNullOrEmpty(Criteria))
                this.Criteria = Criteria;
        }

        public long ReportID => Convert.ToInt64(m_row["report_id"]);
        public string ReportName { get => (string)getInfo("report_name"); set => setInfo("report_name", value); }
        /// <summary>The name without the category path ("Finance\Daily takings" gives "Daily takings").</summary>
        public string short_name => ReportName.Substring(ReportName.LastIndexOf('\\') + 1);
        public string ReportSQL { get => (string)getInfo("report_sql"); set => setInfo("report_sql", value); }
        public string SearchFld { get => (string)getInfo("search_fld"); set => setInfo("search_fld", value); }
        public string Criteria { get => (string)getInfo("criteria"); set => setInfo("criteria", value); }
        public string OutputFormat { get => (string)getInfo("output_format"); set => setInfo("output_format", value); }
        public string Category { get => (string)getInfo("category"); set => setInfo("category", value); }

        public object getInfo(string Info)
        {
            object o = m_row[Info];
            return o == DBNull.Value ? "" : o;
        }

        public void setInfo(string Info, object Value)
        {
            m_row[Info] = Value ?? DBNull.Value;
        }

        /// <summary>
        /// Runs the report's SQL. A WHERE clause, or else a search field and value, filters its rows;
        /// the value goes in as a parameter.
        /// </summary>
        public DataTable Run(string SearchFld, object SearchVal, string WhereSQL)
        {
            string sql = "SELECT * FROM (" + ReportSQL + ") AS r";
            if (!string.IsNullOrEmpty(WhereSQL))
                return SQL.Table(sql + " WHERE " + WhereSQL);
            if (!string.IsNullOrEmpty(SearchFld) && SearchVal != null && !(SearchVal is string s && s == ""))
                return SQL.Table(sql + " WHERE CAST(\"" + SearchFld.Replace("\"", "") + "\" AS text) ILIKE {0}",
                    CommandFlags.Parameters, Convert.ToString(SearchVal) + "%");
            return SQL.Table(sql);
        }

        /// <summary>Inserts a new report or updates the stored one; returns its id.</summary>
        public long Save()
        {
            object[] values = { ReportName, ReportSQL, SearchFld, Criteria, OutputFormat, getInfo(INFO_OPTIONS), Category };
            if (ReportID == 0)
                m_row["report_id"] = SQL.Scalar("INSERT INTO tblReports (report_name, report_sql, search_fld, criteria, output_format, report_options, category) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}) RETURNING report_id", CommandFlags.Parameters, values);
            else
                SQL.Execute("UPDATE tblReports SET report_name = {0}, report_sql = {1}, search_fld = {2}, criteria = {3}, output_format = {4}, " +
                    "report_options = {5}, category = {6}, modified = now() WHERE report_id = " + ReportID, CommandFlags.Parameters, values);
            return ReportID;
        }

        public static void Delete(long report_id)
        {
            SQL.Execute("DELETE FROM tblReports WHERE report_id = {0}", CommandFlags.Parameters, report_id);
        }

        /// <summary>Writes the report's row as XML, the format loadReportFromFile_FAST reads.</summary>
        public void SaveToFile(string FileName)
        {
            DataTable tbl = m_row.Table.Clone();
            tbl.TableName = "tblReports";
            tbl.ImportRow(m_row);
            tbl.WriteXml(FileName, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// A report read from a file that SaveToFile wrote, or a plain &lt;tblReports&gt; element with the
        /// columns as child elements; null when the file is missing. It is not stored until Save.
        /// </summary>
        public static cReport loadReportFromFile_FAST(string FileName)
        {
            if (!File.Exists(FileName))
                return null;
            DataSet ds = new DataSet();
            ds.ReadXml(FileName);
            DataTable tbl = ds.Tables[0];
            cReport rep = new cReport();
            foreach (DataColumn col in tbl.Columns)
                if (col.ColumnName != "report_id" && rep.m_row.Table.Columns.Contains(col.ColumnName))
                    rep.m_row[col.ColumnName] = tbl.Rows[0][col];
            return rep;
        }

        public object Clone()
        {
            cReport rep = (cReport)MemberwiseClone();
            rep.m_row = m_row.Table.Clone().Rows.Add(m_row.ItemArray);
            return rep;
        }

        public void Dispose()
        {
        }
    }
}
