using System;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>A purchase order (table po; its lines are in poline), as the purchase order editor names its fields.</summary>
    public class cPo : cDBBaseRec
    {
        public const string TABLE = "po";

        public cPo() : base(TABLE) { }

        public override eRecordType RecordType { get { return eRecordType.PO; } }

        public long? supplier_id { get { return Row["supplier_id"] is DBNull ? (long?)null : Long("supplier_id"); } set { SetField("supplier_id", value); } }
        public string number { get { return Str("number"); } set { SetField("number", value); } }
        public DateTime date { get { return Row["date"] is DBNull ? DateTime.Today : (DateTime)Row["date"]; } set { SetField("date", value.Date); } }
        public string reference { get { return Str("reference"); } set { SetField("reference", value); } }
        public object clinic_id { get { return Row["clinic_id"]; } set { SetField("clinic_id", value); } }
        public string address { get { return Str("address"); } set { SetField("address", value); } }
        public string notes { get { return Str("notes"); } set { SetField("notes", value); } }
        public bool printed { get { return Row["printed"] is bool b && b; } set { SetField("printed", value); } }
        /// <summary>When the order was delivered (none while it is still to come).</summary>
        public DateTime? delivered { get { return Row["delivered"] is DBNull ? (DateTime?)null : (DateTime)Row["delivered"]; } set { SetField("delivered", value); } }

        /// <summary>The next number: one more than the highest numeric one.</summary>
        public static string NextNumber()
        {
            return SQL.Str("SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM po WHERE number ~ '^[0-9]+$'");
        }

        /// <summary>True when another purchase order has the number.</summary>
        public bool NumberInUse(string Number)
        {
            return SQL.Table("SELECT 1 FROM po WHERE number = {0} AND id <> {1}", CommandFlags.Parameters, Number, ID).Rows.Count > 0;
        }
    }
}
