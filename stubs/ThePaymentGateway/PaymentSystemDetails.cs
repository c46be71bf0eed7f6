// Stand-in for the request and reply classes of ThePaymentGateway.PaymentSystem (the Cardsave /
// Paymentsense gateway SDK, not served here). GatewayTransactions.cs sends them.
using System.Collections.Generic;
using ThePaymentGateway.Common;

namespace ThePaymentGateway.PaymentSystem
{
    public class RequestGatewayEntryPoint
    {
        public RequestGatewayEntryPoint(string EntryPointURL, int Metric, int RetryAttempts)
        {
            this.EntryPointURL = EntryPointURL; this.Metric = Metric; this.RetryAttempts = RetryAttempts;
        }
        public string EntryPointURL { get; }
        public int Metric { get; }
        public int RetryAttempts { get; }
    }

    public class RequestGatewayEntryPointList : List<RequestGatewayEntryPoint> { }

    public class MerchantDetails
    {
        public MerchantDetails(string MerchantID, string Password) { this.MerchantID = MerchantID; this.Password = Password; }
        public string MerchantID { get; }
        public string Password { get; }
    }

    public class AddressDetails
    {
        public AddressDetails(string Address1, string Address2, string Address3, string Address4, string City, string State, string PostCode, NullableInt CountryCode)
        {
            this.Address1 = Address1; this.Address2 = Address2; this.Address3 = Address3; this.Address4 = Address4;
            this.City = City; this.State = State; this.PostCode = PostCode; this.CountryCode = CountryCode;
        }
        public string Address1 { get; } public string Address2 { get; } public string Address3 { get; } public string Address4 { get; }
        public string City { get; } public string State { get; } public string PostCode { get; }
        public NullableInt CountryCode { get; }
    }

    public class CustomerDetails
    {
        public CustomerDetails(AddressDetails BillingAddress, string EmailAddress, string PhoneNumber, string CustomerIPAddress)
        {
            this.BillingAddress = BillingAddress; this.EmailAddress = EmailAddress; this.PhoneNumber = PhoneNumber; this.CustomerIPAddress = CustomerIPAddress;
        }
        public AddressDetails BillingAddress { get; }
        public string EmailAddress { get; } public string PhoneNumber { get; } public string CustomerIPAddress { get; }
    }

    public class CreditCardDate
    {
        public CreditCardDate(NullableInt Month, NullableInt Year) { this.Month = Month; this.Year = Year; }
        public NullableInt Month { get; }
        public NullableInt Year { get; }
    }

    public class CardDetails
    {
        public CardDetails(string CardName, string CardNumber, CreditCardDate ExpiryDate, CreditCardDate StartDate, string IssueNumber, string CV2)
        {
            this.CardName = CardName; this.CardNumber = CardNumber; this.ExpiryDate = ExpiryDate; this.StartDate = StartDate;
            this.IssueNumber = IssueNumber; this.CV2 = CV2;
        }
        public string CardName { get; } public string CardNumber { get; }
        public CreditCardDate ExpiryDate { get; } public CreditCardDate StartDate { get; }
        public string IssueNumber { get; } public string CV2 { get; }
    }

    public class TransactionControl
    {
        public TransactionControl(NullableBool EchoCardType, NullableBool EchoAVSCheckResult, NullableBool EchoCV2CheckResult, NullableBool EchoAmountReceived,
                                  NullableInt DuplicateDelay, string AVSOverridePolicy, string CV2OverridePolicy, NullableBool ThreeDSecureOverridePolicy,
                                  string AuthCode, object ThreeDSecurePassthroughData, object CustomVariables)
        {
            this.DuplicateDelay = DuplicateDelay; this.AVSOverridePolicy = AVSOverridePolicy; this.CV2OverridePolicy = CV2OverridePolicy; this.AuthCode = AuthCode;
        }
        public NullableInt DuplicateDelay { get; }
        public string AVSOverridePolicy { get; } public string CV2OverridePolicy { get; } public string AuthCode { get; }
    }

    public class NullableTRANSACTION_TYPE
    {
        public NullableTRANSACTION_TYPE(TRANSACTION_TYPE value) { Value = value; HasValue = true; }
        public bool HasValue { get; }
        public TRANSACTION_TYPE Value { get; }
    }

    public class MessageDetails
    {
        public MessageDetails(NullableTRANSACTION_TYPE TransactionType, string CrossReference, NullableBool NewTransaction)
        {
            this.TransactionType = TransactionType; this.CrossReference = CrossReference; this.NewTransaction = NewTransaction;
        }
        public NullableTRANSACTION_TYPE TransactionType { get; }
        public string CrossReference { get; }
        public NullableBool NewTransaction { get; }
    }

    public class TransactionDetails
    {
        public TransactionDetails(TRANSACTION_TYPE TransactionType, NullableInt Amount, NullableInt CurrencyCode, string OrderID, string OrderDescription,
                                  TransactionControl TransactionControl, object ThreeDSecureBrowserDetails)
            : this(new MessageDetails(new NullableTRANSACTION_TYPE(TransactionType), null, null), Amount, CurrencyCode, OrderID, OrderDescription, TransactionControl, ThreeDSecureBrowserDetails) { }

        public TransactionDetails(MessageDetails MessageDetails, NullableInt Amount, NullableInt CurrencyCode, string OrderID, string OrderDescription,
                                  TransactionControl TransactionControl, object ThreeDSecureBrowserDetails)
        {
            this.MessageDetails = MessageDetails; this.Amount = Amount; this.CurrencyCode = CurrencyCode;
            this.OrderID = OrderID; this.OrderDescription = OrderDescription; this.TransactionControl = TransactionControl;
        }
        public MessageDetails MessageDetails { get; }
        public NullableInt Amount { get; } public NullableInt CurrencyCode { get; }
        public string OrderID { get; } public string OrderDescription { get; }
        public TransactionControl TransactionControl { get; }
    }

    public class GatewayOutput
    {
        public int StatusCode { get; internal set; }
        public string Message { get; internal set; }
        public StringList ErrorMessages { get; } = new StringList();
    }

    public class NullableCARD_DATA_STATUS
    {
        public NullableCARD_DATA_STATUS(CARD_DATA_STATUS value) { Value = value; HasValue = true; }
        public bool HasValue { get; }
        public CARD_DATA_STATUS Value { get; }
    }

    public class NullableCHECK_RESULT
    {
        public NullableCHECK_RESULT(CHECK_RESULT value) { Value = value; HasValue = true; }
        public bool HasValue { get; }
        public CHECK_RESULT Value { get; }
    }

    public class CardTypeData
    {
        public CARD_TYPE CardType { get; internal set; }
        public string Issuer { get; internal set; }
        public NullableCARD_DATA_STATUS IssueNumberStatus { get; internal set; }
        public NullableCARD_DATA_STATUS StartDateStatus { get; internal set; }
        public NullableBool LuhnCheckRequired { get; internal set; }
    }

    public abstract class BaseOutputMessage { }

    public class GetGatewayEntryPointsOutputMessage : BaseOutputMessage { }

    public class TransactionOutputMessage : BaseOutputMessage
    {
        public string AuthCode { get; internal set; }
        public NullableInt AmountReceived { get; internal set; }
        public string CrossReference { get; internal set; }
        public CardTypeData CardTypeData { get; internal set; }
        public NullableCHECK_RESULT CV2CheckResult { get; internal set; }
        public NullableCHECK_RESULT PostCodeCheckResult { get; internal set; }
    }
}
