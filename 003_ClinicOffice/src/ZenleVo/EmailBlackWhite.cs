using System;
using System.Data;
using CO_DB;
using DevExpress.XtraGrid;

namespace ZenleVo
{
    /// <summary>The block (black) and allow (white) lists of mail addresses (table email_blackwhite).</summary>
    public static class EmailBlackWhite
    {
        public enum ListType
        {
            Black = 0,
            White = 1
        }

        /// <summary>
        /// Puts the list's addresses into the grid's data source, as the columns "ID" and "Last Name"
        /// (the address), ordered by address. WithEmpty adds a first row with ID 0 and no address.
        /// </summary>
        public static void GetDataset(GridControl Grid, ListType List, bool WithEmpty)
        {
            DataTable tbl = SQL.Table("SELECT id AS \"ID\", address AS \"Last Name\" FROM email_blackwhite WHERE list_type = {0} ORDER BY address", CommandFlags.Parameters, (int)List);
            if (WithEmpty)
                tbl.Rows.InsertAt(tbl.NewRow(), 0);
            Grid.DataSource = tbl;
        }

        public static long Add(ListType List, string Address)
        {
            return Convert.ToInt64(SQL.Scalar("INSERT INTO email_blackwhite (list_type, address) VALUES ({0}, {1}) RETURNING id", CommandFlags.Parameters, (int)List, Address));
        }

        public static void Update(long ID, string Address)
        {
            SQL.Execute("UPDATE email_blackwhite SET address = {0} WHERE id = {1}", CommandFlags.Parameters, Address, ID);
        }

        public static void Delete(long ID)
        {
            SQL.Execute("DELETE FROM email_blackwhite WHERE id = {0}", CommandFlags.Parameters, ID);
        }
    }
}
