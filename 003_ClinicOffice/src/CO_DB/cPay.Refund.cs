using System;

namespace CO_DB
{
    /// <summary>A payment (a receipt) as the refund editor reads it.</summary>
    public partial class cPay : IDisposable
    {
        /// <summary>The payer, by id; null when none.</summary>
        public string PatientID { get { return per_id > 0 ? per_id.ToString() : null; } }
        /// <summary>The pay method's code (clinicmethod.method_id).</summary>
        public string PayMethod { get { return paymethod_id.ToString(); } }
        public int? ClinicID { get { return clinic_id > 0 ? (int?)clinic_id : null; } }
        /// <summary>The card transaction (paylog) that took the payment; null when none did.</summary>
        public string PaymentLinkID
        {
            get { return SQL.Str("SELECT transaction_id FROM paylog WHERE pay_id = {0} AND success ORDER BY id LIMIT 1", CommandFlags.Parameters, ID); }
        }
        /// <summary>A refund receipt is a payment of less than nothing.</summary>
        public bool IsRefund { get { return amount < 0; } }
        public decimal PayValue { get { return amount; } }
        public string ExtPayNum { get { return num; } }
        /// <summary>What is neither given to invoices nor refunded.</summary>
        public decimal UnallocatedValue
        {
            get
            {
                return amount - Convert.ToDecimal(SQL.Scalar("SELECT coalesce((SELECT sum(value) FROM paymentalloc WHERE pay_id = {0}), 0) " +
                    "+ coalesce((SELECT sum(alloc_value) FROM alloc WHERE paylog_id = {0} AND doc_type = 'payment'), 0)", CommandFlags.Parameters, ID));
            }
        }
        // A payment here records no payment it refunds, no treatment plan and no invoice limit.
        public long? AllocPayLogID { get { return null; } }
        public int TreatPlanID { get { return 0; } }
        public bool UninvoicedOnly { get { return false; } }
        public string DocType { get { return "payment"; } }

        public void Dispose() { }
    }
}
