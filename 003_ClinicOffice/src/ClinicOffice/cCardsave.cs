using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// One CardSave transaction as it is kept in the table cardsave: the request sent, the gateway's answer,
    /// whether it was paid, and the payment and person it belongs to.
    /// </summary>
    public partial class cCardsave
    {
        public long? Id { get; private set; }
        public string MerchantID, OrderID, RequestSent, ResponseReceived, ReasonCodeDescription, Message, AuthCode, CrossRef;
        public int ITransactionType, ResponseCode, ReasonCode;
        public bool Paid;
        public long? RefPayID, RefPerID;

        /// <summary>The record of the given id; null for a new one.</summary>
        public cCardsave(long? ID)
        {
            Id = ID;
        }

        /// <summary>Writes the record: a new one is added (and gets its id), an existing one is updated.</summary>
        public void Save()
        {
            object[] values = { MerchantID, OrderID, ITransactionType, RequestSent, ResponseReceived, ResponseCode, ReasonCode,
                ReasonCodeDescription, Message, AuthCode, CrossRef, Paid, RefPayID, RefPerID, Id };
            const string cols = "merchant_id = {0}, order_id = {1}, transaction_type = {2}, request_sent = {3}, response_received = {4}, " +
                "response_code = {5}, reason_code = {6}, reason_code_description = {7}, message = {8}, auth_code = {9}, cross_ref = {10}, " +
                "paid = {11}, ref_pay_id = {12}, ref_per_id = {13}";
            if (Id != null)
                SQL.Execute("update cardsave set " + cols + " where id = {14}", CommandFlags.Parameters, values);
            else
                Id = System.Convert.ToInt64(SQL.Scalar("insert into cardsave (merchant_id, order_id, transaction_type, request_sent, response_received, " +
                    "response_code, reason_code, reason_code_description, message, auth_code, cross_ref, paid, ref_pay_id, ref_per_id) values " +
                    "({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}) returning id", CommandFlags.Parameters, values));
        }
    }
}
