using System;
using System.Data;
using CO_DB;

// ucStockDetails names this namespace in a using directive but calls none of its types; the marker
// only makes it exist.
namespace CDBNETCL { internal static class NamespaceMarker { } }

namespace CDBN
{
    /// <summary>The database as the stock records reach it: the program's one connection (CO_DB.SQL).</summary>
    public class PortableDatabase
    {
        private static readonly PortableDatabase s_instance = new PortableDatabase();

        public static PortableDatabase GetInstance() { return s_instance; }

        public DataTable Table(string Sql, params object[] Values) { return SQL.Table(Sql, CommandFlags.Parameters, Values); }

        public int Execute(string Sql, params object[] Values) { return SQL.Execute(Sql, CommandFlags.Parameters, Values); }
    }

    /// <summary>
    /// An item's stock at a clinic (a row of tblstockitems, as cStockController reads it): whether its level is
    /// monitored, how many are in stock, how many to reorder, and the level at which to remind.
    /// </summary>
    public class cStock
    {
        private readonly PortableDatabase m_db;
        private long m_itemId, m_clinicId, m_id;

        public cStock(PortableDatabase Db) { m_db = Db; }

        public bool IsLoaded { get; private set; }
        public bool MonitorStock { get; set; }
        public int InStock { get; set; }
        public int ReorderQuantity { get; set; }
        public int ReorderReminder { get; set; }

        /// <summary>Reads the item's row for the clinic; with none, a new record for them.</summary>
        public void Load(long item_id, long clinic_id)
        {
            m_itemId = item_id;
            m_clinicId = clinic_id;
            DataTable tbl = m_db.Table("SELECT stockitem_id, monitor, qty, reorderqty, reorderrem FROM tblstockitems WHERE item_id = {0} AND clinic_id = {1}", item_id, clinic_id);
            New();
            if (tbl.Rows.Count > 0)
            {
                DataRow r = tbl.Rows[0];
                m_id = Convert.ToInt64(r["stockitem_id"]);
                MonitorStock = Convert.ToBoolean(r["monitor"]);
                InStock = Convert.ToInt32(r["qty"]);
                ReorderQuantity = Convert.ToInt32(r["reorderqty"]);
                ReorderReminder = Convert.ToInt32(r["reorderrem"]);
            }
            IsLoaded = true;
        }

        /// <summary>Stores the values: the row is added the first time.</summary>
        public void Save()
        {
            if (m_id == 0)
                m_id = Convert.ToInt64(m_db.Table("INSERT INTO tblstockitems (item_id, clinic_id, monitor, qty, reorderqty, reorderrem) VALUES ({0}, {1}, {2}, {3}, {4}, {5}) RETURNING stockitem_id",
                    m_itemId, m_clinicId, MonitorStock, InStock, ReorderQuantity, ReorderReminder).Rows[0][0]);
            else
                m_db.Execute("UPDATE tblstockitems SET monitor = {1}, qty = {2}, reorderqty = {3}, reorderrem = {4} WHERE stockitem_id = {0}",
                    m_id, MonitorStock, InStock, ReorderQuantity, ReorderReminder);
        }

        /// <summary>Goes back to the stored values.</summary>
        public void Undo() { Load(m_itemId, m_clinicId); }

        /// <summary>Clears the values (not monitored, none in stock).</summary>
        public void New()
        {
            m_id = 0;
            MonitorStock = false;
            InStock = ReorderQuantity = ReorderReminder = 0;
        }
    }
}
