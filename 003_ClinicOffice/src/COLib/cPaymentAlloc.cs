using System;
using System.Data;
using System.IO;
using CO_DB;

namespace COLib
{
    /// <summary>
    /// The part of a payment given to a record (table paymentalloc): to an invoice when treat_rec_type
    /// is "invoice", treatment_id being the invoice, whose paid amount it adds to.
    /// </summary>
    public class cPaymentAlloc : cDBRecord
    {
        public const string TABLE_NAME = "paymentalloc";
        public const string _tid = "tid", _pay_id = "pay_id", _per_id = "per_id", _treat_rec_type = "treat_rec_type",
            _treatment_id = "treatment_id", _treatment_item_id = "treatment_item_id", _value = "value", _spent = "spent",
            _date_time = "date_time", _created = "created";
        public const string _query = "SELECT * FROM " + TABLE_NAME;

        public cPaymentAlloc() { }
        /// <summary>An allocation with the row's values (an allocation row of the payment editor).</summary>
        public cPaymentAlloc(DataRow Row) : base(Row)
        {
            tid = GetLong(_tid);
            pay_id = GetLong(_pay_id);
            per_id = GetLong(_per_id);
            treat_rec_type = Get(_treat_rec_type) as string;
            treatment_id = GetLongN(_treatment_id);
            treatment_item_id = GetLongN(_treatment_item_id);
            value = GetDec(_value);
            object dt = Get(_date_time);
            date_time = dt == null ? DateTime.Now : Convert.ToDateTime(dt);
        }

        public override string Table { get { return TABLE_NAME; } }
        public override string KeyField { get { return _tid; } }

        public long tid, pay_id, per_id;
        public int bs;
        public string treat_rec_type;
        public long? treatment_id, treatment_item_id;
        public decimal value;
        public DateTime date_time;

        /// <summary>
        /// Stores the allocation: a new one (no stored key) is inserted and its invoice's paid amount
        /// grows by its value; a stored one takes the new value, and its invoice the difference.
        /// The stream receives the stored key.
        /// </summary>
        public void Store(MemoryStream Stream)
        {
            if (tid <= 0)
                tid = Convert.ToInt64(SQL.Scalar("INSERT INTO paymentalloc (pay_id, per_id, treat_rec_type, treatment_id, treatment_item_id, value, bs, date_time) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) RETURNING tid", CommandFlags.Parameters,
                    pay_id, per_id, treat_rec_type ?? "invoice", treatment_id ?? 0, treatment_item_id ?? 0, value, bs, date_time));
            else
            {
                decimal old = Convert.ToDecimal(SQL.Scalar("SELECT value FROM paymentalloc WHERE tid = {0}", CommandFlags.Parameters, tid));
                SQL.Execute("UPDATE paymentalloc SET value = {0}, date_time = {1} WHERE tid = {2}", CommandFlags.Parameters, value, date_time, tid);
                value -= old;
            }
            if (treat_rec_type == cInvoice.TABLE_NAME)
                SQL.Execute("UPDATE invoice SET paid = paid + {0} WHERE id = {1}", CommandFlags.Parameters, value, treatment_id ?? 0);
            byte[] key = BitConverter.GetBytes(tid);
            Stream.Write(key, 0, key.Length);
        }
    }
}
