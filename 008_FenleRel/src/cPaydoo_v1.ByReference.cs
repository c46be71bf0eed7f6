/*
 * Exposes four operations that act on an earlier transaction. Each forwards its amount, previous
 * transaction ID and card token unchanged to ProcessReferencedTransaction, along with its own
 * fixed operation name, so the methods differ only in that string.
 */
using ZenleVo.Net;
using RestSharp;

namespace FenleRel
{
    public partial class cPaydoo_v1
    {
        public cPaydoo_v1_Result ProcessRefund(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            // The operation name is refund-purchase; a new operation needs only another wrapper
            // with its own name.
            return ProcessReferencedTransaction(
                "refund-purchase",
                Value,
                PrevTransactionID,
                CardTokenID);
        }

        public cPaydoo_v1_Result ProcessSaleByRef(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            return ProcessReferencedTransaction(
                "referenced-purchase",
                Value,
                PrevTransactionID,
                CardTokenID);
        }

        public cPaydoo_v1_Result ProcessPreAuthByRef(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            return ProcessReferencedTransaction(
                "referenced-authorization",
                Value,
                PrevTransactionID,
                CardTokenID);
        }

        public cPaydoo_v1_Result ProcessCapturePreAuthByRef(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            // The operation name is capture-authorization.
            return ProcessReferencedTransaction(
                "capture-authorization",
                Value,
                PrevTransactionID,
                CardTokenID);
        }
    }
}
