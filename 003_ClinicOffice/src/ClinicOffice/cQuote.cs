using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;

namespace ClinicOffice
{
    public enum QuoteStatus { New, ReadOnly }

    /// <summary>
    /// A quote (table quote; its lines in quoteline), with the field names the quote editor uses: who
    /// it is for (the patient, per_id) and to (the recipient), its clinic, practitioner, room and
    /// appointment type, the discount and the totals of its lines, and the invoices it raised
    /// (quote_expiry).
    /// </summary>
    public class cQuote : cDBBaseRec
    {
        /// <summary>The report kind whose reports the quote can be sent as.</summary>
        public static string s_AppTypeName = "Quote";
        /// <summary>Fields a copied line does not take over: its own id and the quote it is on.</summary>
        public static List<string> m_list_RecordLinkExceptions = new List<string> { "id", "quote_id" };
        readonly List<cQuoteChild> m_children = new List<cQuoteChild>();

        public cQuote() : base("quote") { }

        public override eRecordType RecordType { get { return eRecordType.Quote; } }
        public QuoteStatus Status { get; set; }
        public bool isNew { get { return ID <= 0; } }

        long? NLong(string Field) { return Row == null || Row[Field] is DBNull ? (long?)null : Convert.ToInt64(Row[Field]); }
        decimal Dec(string Field) { return Row == null || Row[Field] is DBNull ? 0m : Convert.ToDecimal(Row[Field]); }

        public DateTime DateTime { get { return Row["date_time"] is DBNull ? DateTime.Now : (DateTime)Row["date_time"]; } set { SetField("date_time", value); } }
        public DateTime Expiry_Date { get { return Row["expiry_date"] is DBNull ? DateTime : (DateTime)Row["expiry_date"]; } set { SetField("expiry_date", value.Date); } }
        public string RecNum { get { return Str("quote_number"); } set { SetField("quote_number", value); } }
        public long? ClinicID { get { return NLong("clinic_id"); } set { SetField("clinic_id", value); } }
        public long? StaffID { get { return NLong("staff_id"); } set { SetField("staff_id", value); } }
        public long? RoomID { get { return NLong("room_id"); } set { SetField("room_id", value); } }
        public long? AppTypeID { get { return NLong("apptype_id"); } set { SetField("apptype_id", value); } }
        public long? Patient_PerID { get { return NLong("per_id"); } set { SetField("per_id", value); } }
        public long? Recipient_PerID { get { return NLong("recipient_per_id"); } set { SetField("recipient_per_id", value); } }
        public long FromAppNum { get { return NLong("from_app_id") ?? 0; } set { SetField("from_app_id", value); } }
        public string Address { get { return Str("address"); } set { SetField("address", value); } }
        public string Customer_Ref { get { return Str("customer_ref"); } set { SetField("customer_ref", value); } }
        public string Notes { get { return Str("notes"); } set { SetField("notes", value); } }
        public bool Printed { get { return Row["isprinted"] is bool b && b; } set { SetField("isprinted", value); } }
        public double DiscPerc { get { return (double)Dec("discperc"); } set { SetField("discperc", (decimal)value); } }
        public decimal DiscAmt { get { return Dec("discamt"); } }
        public decimal Total { get { return Dec("total"); } }
        public decimal TaxTotal { get { return Dec("taxtotal"); } }
        public decimal NetTotal { get { return Dec("nettotal"); } }

        /// <summary>quoteid is the id again (a generated column), which is never written.</summary>
        public override bool SaveRecord()
        {
            if (Row.Table.Columns.Contains("quoteid"))
                Row.Table.Columns.Remove("quoteid");
            bool saved = base.SaveRecord();
            foreach (cQuoteChild child in m_children)
                child.Save(ID);
            m_children.Clear();
            return saved;
        }

        /// <summary>The lines' net, tax and totals, less the discount (a percent of the lines' total).</summary>
        public void updateTotalsFromChildLines(DataTable Lines)
        {
            decimal net = 0, tax = 0;
            if (Lines != null)
                foreach (DataRow r in Lines.Rows)
                    if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                    {
                        net += r["net"] is DBNull ? 0 : Convert.ToDecimal(r["net"]);
                        tax += r["tax"] is DBNull ? 0 : Convert.ToDecimal(r["tax"]);
                    }
            decimal disc = Math.Round((net + tax) * (decimal)DiscPerc / 100m, 2);
            SetField("nettotal", net);
            SetField("taxtotal", tax);
            SetField("discamt", disc);
            SetField("total", net + tax - disc);
        }

        /// <summary>The days the quote stands: its appointment type's (none without a type).</summary>
        public int getAppTypeExpiryDays()
        {
            if (AppTypeID == null) return 0;
            object days = SQL.Scalar("SELECT quote_expiry_days FROM conddetailslabel WHERE sectionid = {0}", CommandFlags.Parameters, AppTypeID);
            return days == null || days is DBNull ? 0 : Convert.ToInt32(days);
        }

        /// <summary>The appointment type of a payment row, when it has one.</summary>
        public static long? getAppTypeID_s(DataRow r)
        {
            return r.Table.Columns.Contains("apptype_id") && !(r["apptype_id"] is DBNull) ? Convert.ToInt64(r["apptype_id"]) : (long?)null;
        }

        /// <summary>The balance of the account the quote is sent to.</summary>
        public decimal getAccBalance()
        {
            long? per = Recipient_PerID ?? Patient_PerID;
            if (per == null) return 0m;
            object v = SQL.Scalar("SELECT accbalance FROM person WHERE per_id = {0}", CommandFlags.Parameters, per);
            return v == null || v is DBNull ? 0m : Convert.ToDecimal(v);
        }

        /// <summary>The invoices the quote raised, first first.</summary>
        public List<cQuoteInvoice> loadInvoicesList()
        {
            return SQL.Table("SELECT i.id, i.number FROM quote_expiry e JOIN invoice i ON i.id = e.invoice_id WHERE e.quote_id = {0} AND NOT i.deleted ORDER BY i.id",
                CommandFlags.Parameters, ID).Rows.Cast<DataRow>().Select(r => new cQuoteInvoice { ID = Convert.ToInt64(r["id"]), RecNum = Convert.ToString(r["number"]) }).ToList();
        }

        /// <summary>The number of the invoice the quote raised; null while it has raised none.</summary>
        public string getInvNumForQuote()
        {
            var invs = isNew ? new List<cQuoteInvoice>() : loadInvoicesList();
            return invs.Count > 0 ? invs[0].RecNum : null;
        }

        /// <summary>The address the quote goes to: the recipient's (else the patient's) name and address, one part a line.</summary>
        public void updateClinicAddress()
        {
            long? per = Recipient_PerID ?? Patient_PerID;
            if (per == null) return;
            DataRow r = SQL.Row("SELECT trim(concat_ws(' ', title, firstname, lastname)) AS name, address1, address2, address3, towncity, county, postcode " +
                "FROM per WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, per);
            Address = string.Join(Environment.NewLine, r.ItemArray.Select(v => Convert.ToString(v).Trim()).Where(v => v != ""));
        }

        public static long? ClinicDefaultAppTypeID(long? ClinicID) { return ClinicDefault(ClinicID, "default_apptype_id"); }

        /// <summary>The clinic's default room, else its first.</summary>
        public static long? ClinicDefaultRoomID(long? ClinicID)
        {
            return ClinicDefault(ClinicID, "default_room_id") ?? ClinicDefault(ClinicID, "(SELECT min(id) FROM room WHERE clinic_id = clinic.id)");
        }

        static long? ClinicDefault(long? ClinicID, string Field)
        {
            if (ClinicID == null) return null;
            object v = SQL.Scalar("SELECT " + Field + " FROM clinic WHERE id = {0}", CommandFlags.Parameters, ClinicID);
            return v == null || v is DBNull ? (long?)null : Convert.ToInt64(v);
        }

        /// <summary>A new quote with this one's values (not its number), for today.</summary>
        public cQuote getCopy()
        {
            var copy = new cQuote();
            copy.LoadNewRecordWithDefaults();
            foreach (DataColumn c in Row.Table.Columns)
                if (copy.Row.Table.Columns.Contains(c.ColumnName) && c.ColumnName != "id" && c.ColumnName != "quoteid" && c.ColumnName != "quote_number")
                    copy.Row[c.ColumnName] = Row[c];
            copy.SetField("date_time", DateTime.Now);
            return copy;
        }

        /// <summary>A new row of the child table (lines, payments), stored with the quote.</summary>
        public T loadNewChildRow<T>() where T : cQuoteChild, new()
        {
            var child = new T();
            child.LoadNewRecordWithDefaults();
            m_children.Add(child);
            return child;
        }

        /// <summary>
        /// Raises an invoice to the recipient (else the patient) of the quote's lines: a charge a line, the
        /// quote's total; the quote is then invoiced. Null when the quote has no lines or raised one already.
        /// </summary>
        public string raiseInvoice()
        {
            DataTable lines = SQL.Table("SELECT l.*, i.code FROM quoteline l LEFT JOIN item i ON i.id = l.item_id WHERE l.quote_id = {0} ORDER BY l.linenum", CommandFlags.Parameters, ID);
            long? per = Recipient_PerID ?? Patient_PerID;
            if (lines.Rows.Count == 0 || per == null || getInvNumForQuote() != null) return null;
            string number = SQL.Str("SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM invoice WHERE number ~ '^[0-9]+$'");
            long inv = Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number, total, notes) VALUES ({0}, {1}, {2}, {3}, {4}) RETURNING id",
                CommandFlags.Parameters, per, (object)ClinicID ?? DBNull.Value, number, Total, "Quote " + RecNum));
            foreach (DataRow l in lines.Rows)
                SQL.Execute("INSERT INTO charge (clinic_id, per_id, patient_per_id, staff_id, itemcode, description, qty, unitcost, taxpercent, net, tax, total, inv_id) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12})", CommandFlags.Parameters, (object)ClinicID ?? DBNull.Value, per,
                    (object)Patient_PerID ?? DBNull.Value, l["staff_id"], Convert.ToString(l["code"]), l["description"], l["quantity"], l["unitcost"], l["taxpercent"], l["net"], l["tax"], l["total"], inv);
            SQL.Execute("INSERT INTO quote_expiry (quote_id, per_id, invoice_id) VALUES ({0}, {1}, {2})", CommandFlags.Parameters, ID, per, inv);
            SQL.Execute("UPDATE quote SET status = 'F' WHERE id = {0}", CommandFlags.Parameters, ID);
            return "id=" + inv;
        }
    }

    /// <summary>An invoice a quote raised: its id and number.</summary>
    public class cQuoteInvoice
    {
        public long ID;
        public string RecNum;
    }
}
