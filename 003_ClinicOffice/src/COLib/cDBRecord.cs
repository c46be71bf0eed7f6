using System;
using System.Data;

namespace COLib
{
    /// <summary>A row of one of the finance tables, read by its key field; the fields are read from the row.</summary>
    public abstract class cDBRecord
    {
        public DataRow Row;
        public abstract string Table { get; }
        public virtual string KeyField { get { return "id"; } }

        protected cDBRecord() { }
        protected cDBRecord(DataRow Row) { this.Row = Row; }

        protected object Get(string Field) { return Row == null || !Row.Table.Columns.Contains(Field) || Row[Field] is DBNull ? null : Row[Field]; }
        protected long GetLong(string Field) { object v = Get(Field); return v == null ? 0 : Convert.ToInt64(v); }
        protected long? GetLongN(string Field) { object v = Get(Field); return v == null ? (long?)null : Convert.ToInt64(v); }
        protected decimal GetDec(string Field) { object v = Get(Field); return v == null ? 0m : Convert.ToDecimal(v); }
    }
}
