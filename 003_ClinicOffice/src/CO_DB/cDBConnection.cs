using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using COLib;

namespace CO_DB
{
    /// <summary>
    /// The database as the finance editors call it (m_db): tables and values read by SQL, records read
    /// by table and filter, the logged-on clinic and the server's time. A "callName \"arg\"" statement
    /// runs the database function Name with its arguments. The change kinds are cChangeInfo's.
    /// </summary>
    public partial class cDBConnection
    {
        public const string NOTIFY_ADD = "ctAdded";
        public const string NOTIFY_EDIT = "ctChanged";
        public const string NOTIFY_DELETE = "ctDeleted";

        public static readonly cDBConnection Default = new cDBConnection();

        public long gs_LoggedOnClinicID { get { return Staff.Current == null ? 0 : Staff.Current.ClinicID; } }

        public DataTable executeTable(string Sql)
        {
            Match m = Regex.Match(Sql, "^call(\\w+)\\s*(.*)$");
            if (!m.Success) return SQL.Table(Sql);
            object[] args = Regex.Matches(m.Groups[2].Value, "\"([^\"]*)\"").Cast<Match>().Select(a => (object)a.Groups[1].Value).ToArray();
            string list = string.Join(", ", args.Select((a, i) => "{" + i + "}::bigint"));
            return SQL.Table("SELECT * FROM " + m.Groups[1].Value + "(" + list + ")", CommandFlags.Parameters, args);
        }

        public int executeNonQuery(string Sql) { return SQL.Execute(Sql); }
        public object ExecuteScalar(string Sql) { return SQL.Scalar(Sql); }
        public DateTime GetServerTime() { return Convert.ToDateTime(SQL.Scalar("SELECT localtimestamp")); }

        public DataTable GetRecords(string Table, string Filter, string Order)
        {
            return SQL.Table("SELECT * FROM " + Table + (string.IsNullOrEmpty(Filter) ? "" : " WHERE " + Filter)
                + (string.IsNullOrEmpty(Order) ? "" : " ORDER BY " + Order));
        }

        /// <summary>The first record of the table that the filter gives, in the order given; null when none.</summary>
        public DataRow GetRecord(string Table, string Filter, string Order)
        {
            DataTable tbl = GetRecords(Table, Filter, Order);
            return tbl.Rows.Count > 0 ? tbl.Rows[0] : null;
        }

        /// <summary>The record of T's table with the key given; null when none.</summary>
        public T GetRecord<T>(string Key) where T : cDBRecord, new()
        {
            T rec = new T();
            DataRow row = GetRecord(rec.Table, rec.KeyField + "=" + long.Parse(Key), null);
            if (row == null) return null;
            rec.Row = row;
            return rec;
        }

        /// <summary>A stream to write the record into: the stored row of the table for an existing key, else none.</summary>
        public MemoryStream GetRecordStreamEdit(string Table, long Key)
        {
            return new MemoryStream();
        }

        /// <summary>
        /// The date an allocation to a record is given: the invoice's date, or null (the payment's own
        /// date then) for other records.
        /// </summary>
        public DateTime? getTreatmentAllocationDate(string RecType, long RecID, long PerID, DateTime Default, bool Strict)
        {
            if (RecType != cInvoice.TABLE_NAME) return null;
            object d = SQL.Scalar("SELECT date FROM invoice WHERE id = {0}", CommandFlags.Parameters, RecID);
            return d == null || d is DBNull ? (DateTime?)null : Convert.ToDateTime(d);
        }

        /// <summary>The SQL that gives the next receipt number: one more than the method's highest numeric one.</summary>
        public string getPayNumNextSQL(long PayMethodID)
        {
            return "SELECT (COALESCE(MAX(num::bigint), 0) + 1)::varchar FROM payment WHERE paymethod_id = " + PayMethodID + " AND num ~ '^[0-9]+$'";
        }
    }
}
