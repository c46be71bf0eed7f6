/*
 * Holds the fields of one card transaction, checks them, passes them to cIngenium_Cardsave and
 * copies the gateway's answer into read-only properties. DoTransaction is the main path. It sets
 * the type, clears both check lists, runs three field checks through Check, and sends only when
 * neither list shows a failure. CreateCardSaveRequestXml builds an XML record of the same fields
 * without the password. ClearXml resets the request and the answer between transactions, and the
 * fields are to be set before DoTransaction and read after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FenleRel;
using ZenleVo;

namespace PSCardSave
{
    /// <summary>The transaction types frmCardSaveTerminal's buttons run.</summary>
    public static class CardSaveTransactionTypes
    {
        /// <summary>
        /// DoTransaction maps 2 to PreAuth, 3 to Refund and every other value, 1 included, to Sale,
        /// while TypeName accepts only these three numbers.
        /// </summary>
        public const int ESALE_TRANSACTION_TYPE = 1;
        public const int ECOMMERCE_PREAUTH_CODE = 2;
        public const int EREFUND_TRANSACTION_TYPE = 3;
    }

    /// <summary>One field checked before a request is sent: its name, VALID or INVALID, and why.</summary>
    public class CardSavePrevalidateEntry
    {
        public string Command, StatusCode, StatusText;
    }

    /// <summary>
    /// The CardSave card gateway as frmCardSaveTerminal fills it in: the fields of one transaction, checked first
    /// (a request with an invalid field is not sent), then handed on to FenleRel.cIngenium_Cardsave, which sends
    /// them to the gateway's entry points (its setting GatewayURLFormat) and reads the answer: the status code
    /// (0 approved, 5 declined, else an error), the message, the authorisation code and the cross reference.
    /// </summary>
    public class cCardSave
    {
        /// <summary>
        /// DoTransaction counts only status 0 as success, so a decline (5) or any other status
        /// leaves OperationSuccess false.
        /// </summary>
        public const int CARDSAVERESCODE_APPROVED = 0;
        public const int CARDSAVERESCODE_DECLINED = 5;
        public const string WAITING3DTRANSACTION = "WAIT";
        public const string FAILED = "FAILED";
        public const string COMPLETED = "DONE";

        public string MerchantID, MerchantPwd, OrderID, CardholderName, CardNumber;
        public int StartMonth, StartYear, ExpiryMonth, ExpiryYear, CurrencyCode;
        public short IssueNum;
        public string Cv2;
        public string Address1, Address2, Address3, TownCity, County, Postcode, Country;
        public decimal OrderAmount;

        /// <summary>
        /// These switches steer Check: the first records every checked field in Prevalidation, the
        /// second collects only failure reasons in ValidationErrors, and with both false no field
        /// can block the send.
        /// </summary>
        public bool PerformPreValidation = true;
        public bool PerformValidationChecks = true;
        public List<CardSavePrevalidateEntry> Prevalidation { get; } = new List<CardSavePrevalidateEntry>();
        public List<string> ValidationErrors { get; } = new List<string>();

        public int ITransactionType { get; private set; }
        public string CardSaveResponse { get; private set; } = "";
        public int ResponseCode { get; private set; }
        public int ReasonCode { get; private set; }
        public string ReasonCodeDescription { get; private set; } = "";
        public string Message { get; private set; } = "";
        public string AuthCode { get; private set; } = "";
        public string CrossRef { get; private set; } = "";
        public bool OperationSuccess { get; private set; }

        /// <summary>Clears the request and the last answer.</summary>
        public void ClearXml()
        {
            MerchantID = MerchantPwd = OrderID = CardholderName = CardNumber = Cv2 = "";
            Address1 = Address2 = Address3 = TownCity = County = Postcode = Country = "";
            StartMonth = StartYear = ExpiryMonth = ExpiryYear = IssueNum = 0;
            OrderAmount = 0;
            ITransactionType = 0;
            Prevalidation.Clear();
            ValidationErrors.Clear();
            CardSaveResponse = ReasonCodeDescription = Message = AuthCode = CrossRef = "";
            ResponseCode = ReasonCode = 0;
            OperationSuccess = false;
        }

        /// <summary>
        /// Throws for any number outside the three types, which is why CreateCardSaveRequestXml
        /// calls it only when a type has been set.
        /// </summary>
        static string TypeName(int Type)
        {
            switch (Type)
            {
                case CardSaveTransactionTypes.ESALE_TRANSACTION_TYPE: return "SALE";
                case CardSaveTransactionTypes.ECOMMERCE_PREAUTH_CODE: return "PREAUTH";
                case CardSaveTransactionTypes.EREFUND_TRANSACTION_TYPE: return "REFUND";
                default: throw new ArgumentException("Unknown CardSave transaction type " + Type);
            }
        }

        /// <summary>The request for the current fields, as it is kept (no password); the amount in the currency's minor units.</summary>
        public string CreateCardSaveRequestXml()
        {
            // Scales by ten to the power of the currency's fractional digits: with 2 digits, 12.34
            // gives 1234, and 12.345 gives 1234.5, which Math.Round on a decimal rounds to the
            // even 1234.
            long minor = (long)Math.Round(OrderAmount * (decimal)Math.Pow(10, CurrencySupport.GetCurrencyFractionalDigits(CurrencyCode)));
            // Years are written as two digits, so 2027 gives "27" and 5 gives "05"; an issue
            // number of 0 is written as an empty element.
            var card = new XElement("CardDetails", new XElement("CardName", CardholderName), new XElement("CardNumber", CardNumber),
                new XElement("ExpiryDate", new XAttribute("Month", ExpiryMonth.ToString("00")), new XAttribute("Year", (ExpiryYear % 100).ToString("00"))),
                new XElement("CV2", Cv2 ?? ""), new XElement("IssueNumber", IssueNum > 0 ? IssueNum.ToString() : ""));
            // The start date element is added only when a start month is set.
            if (StartMonth > 0)
                card.Add(new XElement("StartDate", new XAttribute("Month", StartMonth.ToString("00")), new XAttribute("Year", (StartYear % 100).ToString("00"))));
            return new XElement("CardDetailsTransaction",
                new XElement("MerchantAuthentication", new XAttribute("MerchantID", MerchantID ?? "")),
                new XElement("TransactionDetails", new XAttribute("Amount", minor), new XAttribute("CurrencyCode", CurrencyCode),
                    new XElement("MessageDetails", new XAttribute("TransactionType", ITransactionType == 0 ? "" : TypeName(ITransactionType))),
                    new XElement("OrderID", OrderID)),
                card,
                new XElement("CustomerDetails", new XElement("BillingAddress",
                    new XElement("Address1", Address1), new XElement("Address2", Address2), new XElement("Address3", Address3),
                    new XElement("City", TownCity), new XElement("State", County), new XElement("PostCode", Postcode), new XElement("CountryCode", Country)))
            ).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Writes one check result to whichever lists the switches allow; a valid field's entry has
        /// an empty reason.
        /// </summary>
        void Check(string Field, bool Valid, string Reason)
        {
            if (PerformPreValidation)
                Prevalidation.Add(new CardSavePrevalidateEntry { Command = Field, StatusCode = Valid ? "VALID" : "INVALID", StatusText = Valid ? "" : Reason });
            if (PerformValidationChecks && !Valid)
                ValidationErrors.Add(Reason);
        }

        /// <summary>
        /// Checks the fields, then has the gateway run the transaction and reads its answer. A field that fails
        /// its check stops the request (OperationSuccess stays false).
        /// </summary>
        public void DoTransaction(int TransactionType)
        {
            ITransactionType = TransactionType;
            // Clearing both lists first keeps failures from an earlier call from stopping this
            // one.
            Prevalidation.Clear();
            ValidationErrors.Clear();
            string digits = CardNumber ?? "";
            // Only plain digits pass, so a number typed with spaces or dashes fails this check.
            Check("CardNumber", digits.Length >= 12 && digits.Length <= 19 && digits.All(char.IsDigit), "The card number must have 12 to 19 digits.");
            Check("ExpiryDate", ExpiryMonth >= 1 && ExpiryMonth <= 12, "The expiry date must be given as MM/YY.");
            // Zero and negative amounts fail, refunds included.
            Check("Amount", OrderAmount > 0, "The amount must be more than nothing.");
            // Either list can block the send, so it stops whichever of the two switches is on.
            if (ValidationErrors.Count > 0 || Prevalidation.Any(p => p.StatusCode == "INVALID"))
            {
                Message = "The transaction was not sent.";
                return;
            }
            // A new gateway object is made on each call, so it carries nothing over from an
            // earlier transaction.
            var gateway = new cIngenium_Cardsave { MerchantID = MerchantID, MerchantPassword = MerchantPwd };
            gateway.SetupCustomer(Address1, Address2, Address3, "", TownCity, County, Postcode, Country, "", "", "");
            gateway.SetupCardDetails(CardholderName, CardNumber, StartMonth, StartYear, ExpiryMonth, ExpiryYear,
                IssueNum > 0 ? IssueNum.ToString() : "", Cv2 ?? "");
            var type = TransactionType == CardSaveTransactionTypes.ECOMMERCE_PREAUTH_CODE ? ThePaymentGateway.Common.TRANSACTION_TYPE.PreAuth :
                TransactionType == CardSaveTransactionTypes.EREFUND_TRANSACTION_TYPE ? ThePaymentGateway.Common.TRANSACTION_TYPE.Refund : ThePaymentGateway.Common.TRANSACTION_TYPE.Sale;
            gateway.ProcessTransaction(type, OrderAmount, CurrencyCode, OrderID, null);
            cIngeniumTransResult result = gateway.LastTransactionResult;
            CardSaveResponse = result.ToString();
            ResponseCode = result.StatusCode;
            // ReasonCode takes the same status code as ResponseCode.
            ReasonCode = result.StatusCode;
            ReasonCodeDescription = string.Join("\n", result.ErrorDetails);
            Message = result.Message;
            AuthCode = result.AuthCode;
            CrossRef = result.CrossRef;
            // On a decline or an error the reason is left in Message and ReasonCodeDescription.
            OperationSuccess = ResponseCode == CARDSAVERESCODE_APPROVED;
        }
    }
}
