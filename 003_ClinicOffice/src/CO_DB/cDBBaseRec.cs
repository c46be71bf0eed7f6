using System;
using System.Data;

namespace CO_DB
{
    /// <summary>
    /// A record of one table row, read by its id.
    /// </summary>
    public class cDBBaseRec
    {
        public string TableName;
        public long ID;
        public DataRow Row;

        public cDBBaseRec() { }
        public cDBBaseRec(string TableName) { this.TableName = TableName; }
        /// <summary>A record built on a row already read; its id column gives ID.</summary>
        public cDBBaseRec(DataRow Row) { this.Row = Row; ID = Convert.ToInt64(Row["id"]); }

        public object this[string Field] { get { return Row[Field]; } }

        /// <summary>
        /// Reads the row with the given id; false when there is none.
        /// </summary>
        public bool Load(long ID)
        {
            DataTable tbl = SQL.Table("SELECT * FROM " + TableName + " WHERE id = {0}", CommandFlags.Parameters, ID);
            this.ID = ID;
            Row = tbl.Rows.Count > 0 ? tbl.Rows[0] : null;
            return Row != null;
        }
    }
}
