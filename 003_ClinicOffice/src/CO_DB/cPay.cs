using System;
using System.Data;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>A payment (table payment).</summary>
    public partial class cPay : cDBBaseRec
    {
        public const string TABLE = "payment";

        public cPay() : base(TABLE) { }
        /// <summary>
        /// An ID of 0 or less gives a new record filled with the defaults.
        /// </summary>
        public cPay(long ID) : this() { if (ID > 0) Load(ID); else LoadNewRecordWithDefaults(); }
        /// <summary>
        /// base(Row) is not given the table, so it is set here for saving.
        /// </summary>
        public cPay(DataRow Row) : base(Row) { TableName = TABLE; }

        public override eRecordType RecordType { get { return eRecordType.Payment; } }

        // The payment's fields as the payment editor names them.
        public const string TABLE_NAME = TABLE;
        public long id { get { return ID; } }
        /// <summary>
        /// 0 or less is stored as NULL, and NULL reads back as 0.
        /// </summary>
        public long per_id { get { return Long("per_id"); } set { SetField("per_id", value > 0 ? (object)value : null); } }
        public long clinic_id { get { return Long("clinic_id"); } set { SetField("clinic_id", value); } }
        /// <summary>
        /// Setting this also stores the day alone in date. An unset date_time reads as the current
        /// time.
        /// </summary>
        public DateTime date_time { get { return Row["date_time"] is DBNull ? DateTime.Now : (DateTime)Row["date_time"]; } set { SetField("date_time", value); SetField("date", value.Date); } }
        public long paymethod_id { get { return Long("paymethod_id"); } set { SetField("paymethod_id", value); } }
        public decimal amount { get { return Row["amount"] is DBNull ? 0m : (decimal)Row["amount"]; } set { SetField("amount", value); } }
        /// <summary>
        /// Stored as 1 or 0, and any value that is not 0 reads as true.
        /// </summary>
        public bool is_cashup { get { return Long("is_cashup") != 0; } set { SetField("is_cashup", value ? 1 : 0); } }
        public string reference { get { return Str("reference"); } set { SetField("reference", value); } }
        public string num { get { return Str("num"); } set { SetField("num", value); } }
        /// <summary>The payment is given to invoices (its allocations are shown).</summary>
        public bool allocated { get { return !(Row["allocated"] is bool b) || b; } set { SetField("allocated", value); } }
    }
}
