using System;
using CO_DB;

namespace COLib
{
    /// <summary>What is owed on the records that payments are allocated to.</summary>
    public static class CPayAllocationManager
    {
        /// <summary>
        /// For an invoice: its total, what is paid, and what is still outstanding (the third). The
        /// payment id names the payment asking; the item and the last flag are the treatment's.
        /// </summary>
        public static decimal[] CalculateOutstanding(long PayID, long TreatmentID, long TreatmentItemID, bool IncludeUnsaved)
        {
            System.Data.DataTable tbl = SQL.Table("SELECT total, paid, balance FROM invoice WHERE id = {0}", CommandFlags.Parameters, TreatmentID);
            if (tbl.Rows.Count == 0) return new decimal[3];
            return new[] { Convert.ToDecimal(tbl.Rows[0][0]), Convert.ToDecimal(tbl.Rows[0][1]), Convert.ToDecimal(tbl.Rows[0][2]) };
        }
    }
}
