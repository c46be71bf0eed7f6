using System;
using System.Collections.Generic;

namespace FenleRel
{
    /// <summary>
    /// A refund as the refund editor asks Paydoo for it: a refund of an earlier transaction, or a
    /// void, whose parameters name the original transaction.
    /// </summary>
    public partial class cPaydoo_v1
    {
        public enum Reasons { Refund, Void }
        public const int REVERSAL_PARAM_ORIGTRANSID = 0, REVERSAL_PARAM_QUOTEID = 1;

        public Reasons Reason { get; private set; }
        public string StatusMessage { get; private set; } = "";

        public cPaydoo_v1(Reasons Reason) : this() { this.Reason = Reason; }

        /// <summary>Refunds Value against TransactionID (a void: the original transaction of Parameters); 0 when done, -1 when not.</summary>
        public int ProcessRefund(decimal Value, string TransactionID, Dictionary<int, object> Parameters)
        {
            if (Parameters != null && Parameters.TryGetValue(REVERSAL_PARAM_ORIGTRANSID, out object orig))
                TransactionID = Convert.ToString(orig);
            cPaydoo_v1_Result result = ProcessRefund(Value, TransactionID, "");
            StatusMessage = result.TransactionSuccess ? result.StatusMsg : result.ErrorMsg;
            return result.TransactionSuccess ? 0 : -1;
        }
    }
}
