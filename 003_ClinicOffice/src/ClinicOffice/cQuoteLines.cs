using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>A row of a quote's child table, stored with the quote under its id.</summary>
    public abstract class cQuoteChild : cDBBaseRec
    {
        protected cQuoteChild(string TableName) : base(TableName) { }

        /// <summary>Takes the row's values of the fields this table has, but the ones excepted; false when none fits.</summary>
        public bool CopyValuesFromRow(DataRow Source, List<string> Exceptions = null)
        {
            int copied = 0;
            foreach (DataColumn c in Source.Table.Columns)
                if (Row.Table.Columns.Contains(c.ColumnName) && c.ColumnName != "id" && (Exceptions == null || !Exceptions.Contains(c.ColumnName)))
                {
                    SetField(c.ColumnName, Source[c]);
                    copied++;
                }
            return copied > 0;
        }

        internal void Save(long QuoteID)
        {
            if (Row.Table.Columns.Contains("quote_id"))
                SetField("quote_id", QuoteID);
            SaveRecord();
        }
    }

    /// <summary>A quote's lines (table quoteline).</summary>
    public class cQuoteLines : cQuoteChild
    {
        public cQuoteLines() : base("quoteline") { }

        /// <summary>The query of the lines, to which the caller adds its conditions.</summary>
        public static cQADotNetHelper GetSchema() { return new cQADotNetHelper("SELECT * FROM quoteline"); }

        /// <summary>Reads the query's lines into a table, with the adapter that stores their changes.</summary>
        public class TLoadTable_Ado
        {
            readonly cQADotNetHelper m_query;
            public DbDataAdapter Adap { get; private set; }

            public TLoadTable_Ado(cQADotNetHelper Query) { m_query = Query; }

            public DataTable Execute()
            {
                DataTable tbl = m_query.getDataTable();
                foreach (DataColumn c in tbl.Columns)
                    c.ReadOnly = false;
                Adap = new cTableAdapter("quoteline");
                return tbl;
            }
        }
    }

    /// <summary>The fees a quote's lines charge: the items (view custom.view_fee_desc).</summary>
    public static class cFees
    {
        /// <summary>A query to which the caller writes the select of the fees.</summary>
        public static cQADotNetHelper GetSchema() { return new cQADotNetHelper(); }
    }

    /// <summary>Payments entered on a quote (table payment).</summary>
    public class cQuotesPayments : cQuoteChild
    {
        public cQuotesPayments() : base("payment") { }
    }

    /// <summary>Stores a table's added, changed and deleted rows in the database table by their id.</summary>
    public class cTableAdapter : DbDataAdapter
    {
        readonly string m_table;

        public cTableAdapter(string Table) { m_table = Table; }

        protected override int Update(DataRow[] dataRows, System.Data.Common.DataTableMapping tableMapping)
        {
            int n = 0;
            foreach (DataRow r in dataRows)
            {
                if (r.RowState == DataRowState.Deleted)
                {
                    if (!(r["id", DataRowVersion.Original] is DBNull))
                        n += SQL.Execute("DELETE FROM " + m_table + " WHERE id = {0}", CommandFlags.Parameters, r["id", DataRowVersion.Original]);
                    continue;
                }
                if (r.RowState != DataRowState.Added && r.RowState != DataRowState.Modified)
                    continue;
                List<DataColumn> cols = r.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "id" && !(r[c] is DBNull)).ToList();
                object[] values = cols.Select(c => r[c]).ToArray();
                if (r.RowState == DataRowState.Added || r["id"] is DBNull)
                    r["id"] = SQL.Scalar("INSERT INTO " + m_table + " (" + string.Join(", ", cols.Select(c => c.ColumnName)) + ") VALUES (" +
                        string.Join(", ", cols.Select((c, i) => "{" + i + "}")) + ") RETURNING id", CommandFlags.Parameters, values);
                else
                    SQL.Execute("UPDATE " + m_table + " SET " + string.Join(", ", cols.Select((c, i) => c.ColumnName + " = {" + i + "}")) + " WHERE id = {" + cols.Count + "}",
                        CommandFlags.Parameters, values.Concat(new[] { r["id"] }).ToArray());
                n++;
            }
            return n;
        }
    }
}
