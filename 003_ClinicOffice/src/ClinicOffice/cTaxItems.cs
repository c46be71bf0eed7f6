using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The tax of a quote line: its item's tax rate (the line's own without an item) on the net, the
    /// quantity (one when none is given) times the unit cost. A line without a unit cost is priced from
    /// its item.
    /// </summary>
    public class cTaxItems
    {
        readonly decimal m_net;
        readonly decimal m_percent;

        public cTaxItems(DataRow Line)
        {
            DataRow item = Line["item_id"] is DBNull ? null
                : SQL.Row("SELECT unitcost, taxpercent FROM item WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, Line["item_id"]);
            if (Line["unitcost"] is DBNull && item != null)
                Line["unitcost"] = item["unitcost"];
            decimal qty = Line["quantity"] is DBNull ? 1m : Convert.ToDecimal(Line["quantity"]);
            decimal unit = Line["unitcost"] is DBNull ? 0m : Convert.ToDecimal(Line["unitcost"]);
            m_net = Math.Round(qty * unit, 2);
            m_percent = item != null && !(item["taxpercent"] is DBNull) ? Convert.ToDecimal(item["taxpercent"])
                : Line["taxpercent"] is DBNull ? 0m : Convert.ToDecimal(Line["taxpercent"]);
        }

        public decimal getComponentSumPercent() { return m_percent; }
        public decimal CalcNet() { return m_net; }
        public decimal CalcTaxTotal() { return Math.Round(m_net * m_percent / 100m, 2); }
        public decimal CalcTotal() { return m_net + CalcTaxTotal(); }
    }
}
