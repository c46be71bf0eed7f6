using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The invoice of a quick transaction (frmQuickTransaction): its document (m_InvDoc), the templates
    /// it may print with, and storing it with its lines and the payment taken.
    /// </summary>
    public class cInv
    {
        public cInvDoc m_InvDoc = new cInvDoc();
        public bool DocDirty;
        /// <summary>The kind of document (CommonCore.DOCTYPE_*): a quick transaction is an invoice.</summary>
        public long InvoiceType = CommonCore.DOCTYPE_INVOICE;
        public DataTable m_tblInvoiceTemplates = Templates(CommonCore.DOCTYPE_SALESORDER);
        public DataTable m_tblReceiptTemplates = Templates(CommonCore.DOCTYPE_CLINICRECEIPT);

        /// <summary>The reports a document of the kind prints with (tblReports of that category).</summary>
        static DataTable Templates(long DocType)
        {
            return SQL.Table("SELECT report_id AS invdoc_id, report_name AS invdoc_desc, {0}::bigint AS invdoctype_id FROM tblReports WHERE category = {1}",
                CommandFlags.Parameters, DocType, DocType == CommonCore.DOCTYPE_SALESORDER ? "Invoice" : "Receipt");
        }

        /// <summary>An empty table of invoice lines, with the columns the form's lines carry.</summary>
        public DataTable NewLinesTable()
        {
            var t = new DataTable("invline");
            foreach (string c in new[] { "id", "inv_id", "item_id", "staff_id" }) t.Columns.Add(c, typeof(long));
            t.Columns.Add("linenum", typeof(int));
            t.Columns.Add("quantity", typeof(int)).DefaultValue = 1;
            t.Columns.Add("description", typeof(string));
            foreach (string c in new[] { "unitcost", "linedisc", "net", "taxpercent", "tax", "total", "adjustment", "payment", "refund", "mstaff_cost_percent",
                "os_cost_percent", "vat_cost_percent", "admin_cost_percent", "asst_cost_percent", "commission_percent" })
                t.Columns.Add(c, typeof(decimal)).DefaultValue = 0m;
            foreach (string c in new[] { "is_byitem", "is_bypractitioner", "is_flatrate" }) t.Columns.Add(c, typeof(bool)).DefaultValue = false;
            return t;
        }

        /// <summary>
        /// Records the transaction: the invoice to the client (numbered on from the highest), a charge a
        /// line, and the payment of PayAmount (when there is one) given to the invoice. Gives the invoice's id.
        /// </summary>
        public long Save(DataTable Lines, decimal PayAmount, object PayMethodID, string PayRef)
        {
            var d = m_InvDoc;
            var lines = Lines.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !(r["item_id"] is DBNull)).ToList();
            string number = SQL.Str("SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM invoice WHERE number ~ '^[0-9]+$'");
            long inv = Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number, date, total, notes) VALUES ({0}, {1}, {2}, {3}, {4}, 'Quick transaction') RETURNING id",
                CommandFlags.Parameters, d.per_id, d.clinic_id ?? (object)DBNull.Value, number, d.InvoiceDate.Date, d.InvoiceTotal));
            foreach (DataRow l in lines)
                SQL.Execute("INSERT INTO charge (clinic_id, per_id, patient_per_id, staff_id, app_id, itemcode, description, qty, unitcost, taxpercent, net, tax, total, inv_id) " +
                    "VALUES ({0}, {1}, {1}, {2}, {3}, (SELECT code FROM item WHERE id = {4}), {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12})", CommandFlags.Parameters,
                    d.clinic_id ?? (object)DBNull.Value, d.per_id, d.staff_id ?? (object)DBNull.Value, d.app_id > 0 ? (object)d.app_id : DBNull.Value, l["item_id"],
                    Convert.ToString(l["description"]), l["quantity"], l["unitcost"], l["taxpercent"], l["net"], l["tax"], Convert.ToDecimal(l["net"]) + Convert.ToDecimal(l["tax"]), inv);
            if (PayAmount > 0)
            {
                long pay = Convert.ToInt64(SQL.Scalar("INSERT INTO payment (per_id, invoice_id, clinic_id, date, amount, method, paymethod_id, reference) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, (SELECT name FROM clinicmethod WHERE method_id = {5} LIMIT 1), {5}, {6}) RETURNING id", CommandFlags.Parameters,
                    d.per_id, inv, d.clinic_id ?? (object)DBNull.Value, d.InvoiceDate.Date, PayAmount, PayMethodID == null ? 0L : Convert.ToInt64(PayMethodID), PayRef ?? ""));
                decimal given = Math.Min(PayAmount, d.InvoiceTotal);
                SQL.Execute("INSERT INTO paymentalloc (pay_id, per_id, treatment_id, value) VALUES ({0}, {1}, {2}, {3})", CommandFlags.Parameters, pay, d.per_id, inv, given);
                SQL.Execute("UPDATE invoice SET paid = paid + {0} WHERE id = {1}", CommandFlags.Parameters, given, inv);
            }
            d.geninvdoc_id = inv;
            DocDirty = false;
            return inv;
        }
    }

    /// <summary>The invoice document's values: its account, clinic, dates, discount and totals.</summary>
    public class cInvDoc
    {
        public long app_id, apptype_id, account_period;
        public long? geninvdoc_id, per_id, room_id, clinic_id, staff_id;
        public string account_title = "", account_forename = "", account_middlename = "", account_surname = "", account_companyname = "";
        public DateTime InvoiceDate = DateTime.Today, duedate = DateTime.Today;
        public decimal unalloc_credit_amtpaid, unalloc_payment_amtpaid, PayAmount, DiscPerc, DiscAmt, amt_paid, InvoiceTotal, TaxTotal;
        /// <summary>What the client owes on the invoice: its total, less credits taken, plus payments used.</summary>
        public decimal NetTotal;

        /// <summary>Quantity times unit cost, less the line's discount percent.</summary>
        public decimal CalculateTotal(decimal UnitCost, int Quantity, decimal LineDisc)
        {
            return Math.Round(UnitCost * Quantity * (100m - LineDisc) / 100m, 2);
        }

        public decimal CalculateTax(decimal Net, decimal TaxPercent) { return Math.Round(Net * TaxPercent / 100m, 2); }

        /// <summary>The lines' net and tax, and their total (of the given number of copies of the document).</summary>
        public void RecalcTotals(DataTable Lines, int Copies, out decimal NetTotal, out decimal TaxTotal, out decimal InvoiceTotal)
        {
            var rows = Lines == null ? new List<DataRow>() : Lines.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached).ToList();
            NetTotal = Copies * rows.Sum(r => r["net"] is DBNull ? 0m : Convert.ToDecimal(r["net"]));
            TaxTotal = Copies * rows.Sum(r => r["tax"] is DBNull ? 0m : Convert.ToDecimal(r["tax"]));
            InvoiceTotal = NetTotal + TaxTotal;
        }

        /// <summary>Keeps the totals; the client owes the invoice total (the discount amount when one is given is off it).</summary>
        public void UpdateTotals(decimal Net, decimal Tax, decimal Total, decimal? Discount, decimal? Paid)
        {
            TaxTotal = Tax;
            DiscAmt = Discount ?? 0m;
            InvoiceTotal = Total - DiscAmt;
            NetTotal = InvoiceTotal + unalloc_credit_amtpaid + unalloc_payment_amtpaid;
            if (Paid.HasValue) amt_paid = Paid.Value;
        }

        /// <summary>What is already paid on the invoice.</summary>
        public void CalcA_P(ref decimal AmtPaid)
        {
            AmtPaid = geninvdoc_id == null ? 0m : Convert.ToDecimal(SQL.Scalar("SELECT paid FROM invoice WHERE id = {0}", CommandFlags.Parameters, geninvdoc_id) ?? 0m);
        }
    }

    /// <summary>A client's unallocated payments (payments not wholly given to invoices) and credits (negative payments), and the due date of an invoice.</summary>
    public static class Invoice
    {
        const string UNALLOC = "SELECT COALESCE(SUM(abs(p.amount) - COALESCE((SELECT SUM(value) FROM paymentalloc a WHERE a.pay_id = p.id), 0)), 0) FROM payment p " +
            "WHERE p.per_id = {0} AND NOT p.deleted AND p.amount ";
        const string ALLOCATED = "SELECT COALESCE(SUM(a.value), 0) FROM paymentalloc a JOIN payment p ON p.id = a.pay_id WHERE a.treatment_id = {0} AND p.per_id = {1} AND p.amount ";

        static decimal Sum(string Sql, params object[] Values) { return Convert.ToDecimal(SQL.Scalar(Sql, CommandFlags.Parameters, Values)); }

        public static decimal SumUnallocatedPayments(long InvID, long PerID) { return Sum(UNALLOC + "> 0", PerID); }
        public static decimal SumUnallocatedCredits(long InvID, long PerID) { return Sum(UNALLOC + "< 0", PerID); }
        /// <summary>What of the client's payments is given to the invoice (none while it is not stored: -1).</summary>
        public static decimal SumUnallocatedPaymentsAmtPaid(long InvID, long PerID) { return InvID < 0 ? 0m : Sum(ALLOCATED + "> 0", InvID, PerID); }
        public static decimal SumUnallocatedCreditsAmtPaid(long InvID, long PerID) { return InvID < 0 ? 0m : Sum(ALLOCATED + "< 0", InvID, PerID); }

        /// <summary>The invoice is due the account period's days after its date.</summary>
        public static DateTime CalcDueDate(DateTime InvoiceDate, long AccountPeriod, object Client) { return InvoiceDate.Date.AddDays(AccountPeriod); }
    }

    /// <summary>The stock of an item (item.stock; an item not kept in stock has none, and never runs out).</summary>
    public static class StockHelper
    {
        public static int CalcItemStock(long ItemID)
        {
            object v = SQL.Scalar("SELECT stock FROM item WHERE id = {0}", CommandFlags.Parameters, ItemID);
            return v == null || v is DBNull ? int.MaxValue / 2 : Convert.ToInt32(v);
        }
    }

    public static class InvoiceHelper
    {
        public static void ReduceStockFromItem(long ItemID, int Quantity) { IncreaseStockFromItem(ItemID, -Quantity); }
        public static void IncreaseStockFromItem(long ItemID, int Quantity)
        {
            SQL.Execute("UPDATE item SET stock = stock + {0} WHERE id = {1} AND stock IS NOT NULL", CommandFlags.Parameters, Quantity, ItemID);
        }
    }

    /// <summary>A combo box of a table's rows (those the filter keeps): it shows their descriptions and gives their ids.</summary>
    public static class ComboBoxHelper
    {
        class Entry { public object ID; public string Text; public override string ToString() { return Text; } }

        public static void SetupCombo(ComboBoxEdit Combo, DataTable Table, string IDField, string DescField, string Filter, object Selected)
        {
            Combo.Properties.Items.Clear();
            foreach (DataRow r in Table.Select(Filter ?? ""))
                Combo.Properties.Items.Add(new Entry { ID = r[IDField], Text = Convert.ToString(r[DescField]) });
        }

        public static long GetSelectedItemValue<T>(ComboBoxEdit Combo, string IDField, string Filter)
        {
            return Combo.SelectedItem is Entry e ? Convert.ToInt64(e.ID) : 0;
        }

        public static void SetSelectedItemValue<T>(ComboBoxEdit Combo, long Value, string IDField, string DescField, string Filter)
        {
            Combo.SelectedItem = Combo.Properties.Items.Cast<object>().OfType<Entry>().FirstOrDefault(e => Convert.ToInt64(e.ID) == Value);
        }
    }
}
