// Stand-in for the transaction classes of ThePaymentGateway.PaymentSystem (the Cardsave /
// Paymentsense gateway SDK, not served here). Each transaction is POSTed as form fields to the
// entry points it is handed, lowest metric first, each tried RetryAttempts times; the first entry
// point that answers with an XML reply (StatusCode, Message, ErrorMessage..., AuthCode, CrossReference,
// AmountReceived, CardType, Issuer, IssueNumberStatus, StartDateStatus, LuhnCheckRequired,
// CV2CheckResult, PostCodeCheckResult) gives the result. When no entry point answers, false, and the
// output has status 30 with each entry point's error.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using ThePaymentGateway.Common;

namespace ThePaymentGateway.PaymentSystem
{
    public abstract class GatewayTransaction
    {
        private readonly RequestGatewayEntryPointList m_entryPoints;
        private readonly MerchantDetails m_merchant;
        private readonly string m_passOutData;

        protected GatewayTransaction(RequestGatewayEntryPointList EntryPoints, MerchantDetails Merchant, string PassOutData)
        {
            m_entryPoints = EntryPoints; m_merchant = Merchant; m_passOutData = PassOutData;
        }

        protected abstract string Action { get; }
        protected abstract void AddFields(NameValueCollection f);

        protected XElement Send(out GatewayOutput Output)
        {
            Output = null;
            NameValueCollection f = new NameValueCollection
            {
                { "Action", Action }, { "MerchantID", m_merchant?.MerchantID }, { "Password", m_merchant?.Password }, { "PassOutData", m_passOutData }
            };
            AddFields(f);
            StringList errors = new StringList();
            foreach (RequestGatewayEntryPoint ep in (m_entryPoints ?? new RequestGatewayEntryPointList()).OrderBy(e => e.Metric))
            {
                for (int attempt = 0; attempt < Math.Max(1, ep.RetryAttempts); attempt++)
                {
                    try
                    {
                        using (WebClient wc = new WebClient())
                        {
                            XElement reply = XElement.Parse(Encoding.UTF8.GetString(wc.UploadValues(ep.EntryPointURL, "POST", f)));
                            Output = new GatewayOutput { StatusCode = int.Parse(Text(reply, "StatusCode") ?? "30"), Message = Text(reply, "Message") };
                            Output.ErrorMessages.AddRange(reply.Elements("ErrorMessage").Select(e => e.Value));
                            return reply;
                        }
                    }
                    catch (Exception ex) when (ex is WebException || ex is System.Xml.XmlException || ex is FormatException)
                    {
                        // this entry point did not answer properly: try again, then the next one
                        errors.Add(ep.EntryPointURL + ": " + ex.Message);
                    }
                }
            }
            Output = new GatewayOutput { StatusCode = 30, Message = "No gateway entry point answered" };
            Output.ErrorMessages.AddRange(errors);
            return null;
        }

        protected static string Text(XElement reply, string Name) => reply.Element(Name)?.Value;

        protected static void Add(NameValueCollection f, string Name, NullableInt v) { if (v != null && v.HasValue) f.Add(Name, v.Value.ToString()); }
        protected static void Add(NameValueCollection f, string Name, NullableBool v) { if (v != null && v.HasValue) f.Add(Name, v.Value.ToString()); }

        protected static T? Enum<T>(XElement reply, string Name) where T : struct
        {
            T value;
            return System.Enum.TryParse(Text(reply, Name), true, out value) ? value : (T?)null;
        }
    }

    public class GetGatewayEntryPoints : GatewayTransaction
    {
        public GetGatewayEntryPoints(RequestGatewayEntryPointList EntryPoints, MerchantDetails Merchant, string PassOutData) : base(EntryPoints, Merchant, PassOutData) { }
        protected override string Action => "GetGatewayEntryPoints";
        protected override void AddFields(NameValueCollection f) { }

        public bool ProcessTransaction(out GatewayOutput Output, out GetGatewayEntryPointsOutputMessage OutputMessage)
        {
            OutputMessage = null;
            if (Send(out Output) == null) return false;
            // The reply's entry points are not read, so this message stays empty; the gateway SDK
            // fills it with the entry points returned.
            OutputMessage = new GetGatewayEntryPointsOutputMessage();
            return true;
        }
    }

    /// <summary>A card payment, sent with the transaction, card and customer details.</summary>
    public class CardDetailsTransaction : GatewayTransaction
    {
        protected readonly TransactionDetails m_trans;
        protected readonly CardDetails m_card;
        protected readonly CustomerDetails m_customer;

        public CardDetailsTransaction(RequestGatewayEntryPointList EntryPoints, MerchantDetails Merchant, TransactionDetails TransactionDetails,
                                      CardDetails CardDetails, CustomerDetails CustomerDetails, string PassOutData) : base(EntryPoints, Merchant, PassOutData)
        {
            m_trans = TransactionDetails; m_card = CardDetails; m_customer = CustomerDetails;
        }

        protected override string Action => "CardDetailsTransaction";

        protected override void AddFields(NameValueCollection f)
        {
            MessageDetails m = m_trans.MessageDetails;
            if (m?.TransactionType != null) f.Add("TransactionType", m.TransactionType.Value.ToString().ToUpperInvariant());
            if (m?.CrossReference != null) f.Add("CrossReference", m.CrossReference);
            Add(f, "NewTransaction", m?.NewTransaction);
            Add(f, "Amount", m_trans.Amount);
            Add(f, "CurrencyCode", m_trans.CurrencyCode);
            f.Add("OrderID", m_trans.OrderID);
            f.Add("OrderDescription", m_trans.OrderDescription);
            TransactionControl tc = m_trans.TransactionControl;
            if (tc != null)
            {
                Add(f, "DuplicateDelay", tc.DuplicateDelay);
                if (tc.AVSOverridePolicy != null) f.Add("AVSOverridePolicy", tc.AVSOverridePolicy);
                if (tc.CV2OverridePolicy != null) f.Add("CV2OverridePolicy", tc.CV2OverridePolicy);
                if (tc.AuthCode != null) f.Add("AuthCode", tc.AuthCode);
            }
            if (m_card != null)
            {
                f.Add("CardName", m_card.CardName);
                f.Add("CardNumber", m_card.CardNumber);
                Add(f, "ExpiryDateMonth", m_card.ExpiryDate?.Month);
                Add(f, "ExpiryDateYear", m_card.ExpiryDate?.Year);
                Add(f, "StartDateMonth", m_card.StartDate?.Month);
                Add(f, "StartDateYear", m_card.StartDate?.Year);
                f.Add("IssueNumber", m_card.IssueNumber);
                f.Add("CV2", m_card.CV2);
            }
            AddressDetails a = m_customer?.BillingAddress;
            if (a != null)
            {
                f.Add("Address1", a.Address1); f.Add("Address2", a.Address2); f.Add("Address3", a.Address3); f.Add("Address4", a.Address4);
                f.Add("City", a.City); f.Add("State", a.State); f.Add("PostCode", a.PostCode);
                Add(f, "CountryCode", a.CountryCode);
            }
            if (m_customer != null)
            {
                f.Add("EmailAddress", m_customer.EmailAddress); f.Add("PhoneNumber", m_customer.PhoneNumber); f.Add("CustomerIPAddress", m_customer.CustomerIPAddress);
            }
        }

        public bool ProcessTransaction(out GatewayOutput Output, out TransactionOutputMessage OutputMessage)
        {
            OutputMessage = null;
            XElement r = Send(out Output);
            if (r == null) return false;
            int amount;
            OutputMessage = new TransactionOutputMessage
            {
                AuthCode = Text(r, "AuthCode"),
                CrossReference = Text(r, "CrossReference"),
                AmountReceived = int.TryParse(Text(r, "AmountReceived"), out amount) ? new NullableInt(amount) : null,
                CV2CheckResult = Enum<CHECK_RESULT>(r, "CV2CheckResult") is CHECK_RESULT cv2 ? new NullableCHECK_RESULT(cv2) : null,
                PostCodeCheckResult = Enum<CHECK_RESULT>(r, "PostCodeCheckResult") is CHECK_RESULT pc ? new NullableCHECK_RESULT(pc) : null,
            };
            if (r.Element("CardType") != null)
            {
                bool luhn;
                OutputMessage.CardTypeData = new CardTypeData
                {
                    CardType = Enum<CARD_TYPE>(r, "CardType") ?? CARD_TYPE.Unknown,
                    Issuer = Text(r, "Issuer"),
                    IssueNumberStatus = Enum<CARD_DATA_STATUS>(r, "IssueNumberStatus") is CARD_DATA_STATUS ins ? new NullableCARD_DATA_STATUS(ins) : null,
                    StartDateStatus = Enum<CARD_DATA_STATUS>(r, "StartDateStatus") is CARD_DATA_STATUS sds ? new NullableCARD_DATA_STATUS(sds) : null,
                    LuhnCheckRequired = bool.TryParse(Text(r, "LuhnCheckRequired"), out luhn) ? new NullableBool(luhn) : null,
                };
            }
            return true;
        }
    }

    /// <summary>A payment on the card of an earlier transaction, named by its cross reference.</summary>
    public class CrossReferenceTransaction : CardDetailsTransaction
    {
        public CrossReferenceTransaction(RequestGatewayEntryPointList EntryPoints, MerchantDetails Merchant, TransactionDetails TransactionDetails,
                                         CardDetails OverrideCardDetails, CustomerDetails CustomerDetails, string PassOutData)
            : base(EntryPoints, Merchant, TransactionDetails, OverrideCardDetails, CustomerDetails, PassOutData) { }

        protected override string Action => "CrossReferenceTransaction";
    }
}
