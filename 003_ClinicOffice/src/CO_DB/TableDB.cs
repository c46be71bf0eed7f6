using System;

namespace CO_DB
{
    /// <summary>
    /// A record type as the SQL of the person editors names it: its table, and the column (or SQL
    /// value) each of its properties stands for (DBColumn).
    /// </summary>
    public abstract class TableDB
    {
        public const string RecordID = "id";
        public abstract string Table { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DBColumnAttribute : Attribute
    {
        public string Column;
        public DBColumnAttribute(string Column) { this.Column = Column; }
    }

    /// <summary>Invoices (table invoice): every row is an invoice, raised to and paid by its per_id.</summary>
    public class Invoices : TableDB
    {
        public override string Table { get { return "invoice"; } }
        [DBColumn("per_id")] public long PayerPerID { get; set; }
        [DBColumn("per_id")] public long RecipientPerID { get; set; }
        [DBColumn("company_id")] public long StaffPerID { get; set; }
        [DBColumn("'kInvoice'")] public string Type { get; set; }
        public static string GetActiveCondition() { return "NOT deleted"; }
    }

    /// <summary>Payments (table payment): every row is a payment by its per_id.</summary>
    public class Payments : TableDB
    {
        public override string Table { get { return "payment"; } }
        [DBColumn("per_id")] public long PayerPerID { get; set; }
        [DBColumn("per_id")] public long RecipientPerID { get; set; }
        [DBColumn("'kPayment'")] public string Type { get; set; }
        public static string GetActiveCondition() { return "NOT deleted"; }
    }

    /// <summary>Quotes (table quote).</summary>
    public class Quotes : TableDB
    {
        public override string Table { get { return "quote"; } }
    }

    /// <summary>Charges to an account (table charge).</summary>
    public class Charges : TableDB
    {
        public override string Table { get { return "charge"; } }
    }

    /// <summary>The invoices a quote raises as it falls due, by person (table quote_expiry).</summary>
    public class QuoteExpiry : TableDB
    {
        public const string TableName = "quote_expiry";
        public override string Table { get { return TableName; } }
        [DBColumn("invoice_id")] public long InvoiceID { get; set; }
        [DBColumn("per_id")] public long PerRecordID { get; set; }
    }
}
