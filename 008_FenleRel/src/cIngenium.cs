/*
 * Wraps ThePaymentGateway library's payment calls in one reusable object. Callers set merchant
 * credentials and optional AVS/CV2 overrides through properties, supply address and card data with
 * SetupCustomer and SetupCardDetails, then call ProcessTransaction, or call
 * ProcessCrossRefTransaction, which needs no card data. Each transaction call converts the amount
 * to minor units, builds a TransactionControl from the current override settings, sends the
 * request to the entry points a derived class supplies, and copies the response into the single
 * LastTransactionResult object before returning whether the status code was zero. Customer and
 * card details stay in fields between calls, so several transactions can reuse them. Static
 * country and currency tables are built on first use and shared by every instance; they back the
 * name-to-code lookups and the string lists for selection controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FenleRel
{
    /// <summary>
    /// Derived classes supply only the gateway entry points. All request building, credential
    /// handling and result copying happen here, so one instance holds one customer, one card and
    /// the last result at a time.
    /// </summary>
    public abstract class cIngenium
    {
        /// <summary>
        /// Merchant credentials are read each time a request is built, so changing MerchantID or
        /// MerchantPassword affects the next call without rebuilding anything else.
        /// </summary>
        private string m_merchantID = "";
        private string m_merchantPassword = "";
        /// <summary>
        /// Read by the seven-argument SetupCustomer, and by the int overload whenever it gets a
        /// negative code, so changing it only affects customer details built afterwards.
        /// </summary>
        private int m_defaultCountryCode = 826;     // United Kingdom
        private int m_defaultCurrencyCode = 826;    // GBP
        /// <summary>
        /// Wrapped in a NullableInt and sent in every TransactionControl, so a change through
        /// DuplicateDelay applies from the next transaction on.
        /// </summary>
        private int m_duplicateDelay = 60;          // 60 seconds
        /// <summary>
        /// The same instance is kept for the object's whole life, and each transaction call clears
        /// and refills it. A reference taken from LastTransactionResult therefore shows the newest
        /// result, not a snapshot of an earlier one.
        /// </summary>
        private cIngeniumTransResult m_lastTransactionResult = new cIngeniumTransResult();

        /// <summary>
        /// The AVS and CV2 fields below matter only when the matching override flag is true;
        /// otherwise GetTransactionControl sends null for that check string.
        /// </summary>
        private bool m_overrideAVSCheck;
        private eIngAVSCheck m_AVSCheck;
        private bool m_AVSAllowAddressPartial;
        private bool m_AVSAllowPostcodePartial;
        private bool m_AVSPassIfUnknown;
        private bool m_overrideCV2Check;
        /// <summary>
        /// Starts true, so turning on OverrideCV2Check with no other change produces the CV2 string
        /// "FF".
        /// </summary>
        private bool m_CV2MustPass = true;
        private bool m_CV2PassIfUnknown;

        /// <summary>
        /// Never null after construction, because the constructor installs empty address details.
        /// Each SetupCustomer call replaces the object whole rather than merging fields.
        /// </summary>
        private ThePaymentGateway.PaymentSystem.CustomerDetails m_CustomerDetails;
        /// <summary>
        /// Null until SetupCardDetails runs. ProcessTransaction throws while it is null, but the
        /// cross-reference path never reads it.
        /// </summary>
        private ThePaymentGateway.PaymentSystem.CardDetails m_CardDetails;
        /// <summary>
        /// Static, so each table is built once on first access and then shared by every instance
        /// and every derived class.
        /// </summary>
        private static ThePaymentGateway.Common.ISOCountryList m_ISOCountryData;
        private static ThePaymentGateway.Common.ISOCurrencyList m_ISOCurrencyData;

        #region Gateway interfaces that must be overridden by derived classes
        /// <summary>
        /// Called afresh each time a request object is built (the connection test and both
        /// transaction kinds), so the list a derived class returns is read per request.
        /// </summary>
        protected abstract ThePaymentGateway.PaymentSystem.RequestGatewayEntryPointList GetGatewayEntryPointList();
        #endregion

        #region IngeniumPayment public interfaces
        /// <summary>
        /// These accessors do no validation. The values are read when the next request or customer
        /// record is built, not when they are set.
        /// </summary>
        public string MerchantID { get => m_merchantID; set => m_merchantID = value; }
        public string MerchantPassword { get => m_merchantPassword; set => m_merchantPassword = value; }
        public int DefaultCountryCode { get => m_defaultCountryCode; set => m_defaultCountryCode = value; }
        public int DefaultCurrencyCode { get => m_defaultCurrencyCode; set => m_defaultCurrencyCode = value; }
        public int DuplicateDelay { get => m_duplicateDelay; set => m_duplicateDelay = value; }
        /// <summary>
        /// Read-only: callers get the shared result object that each transaction clears and
        /// rewrites in place.
        /// </summary>
        public cIngeniumTransResult LastTransactionResult { get => m_lastTransactionResult; }
        public bool OverrideAVSCheck { get => m_overrideAVSCheck; set => m_overrideAVSCheck = value; }
        /// <summary>
        /// Chooses the first character of the AVS string in GetTransactionControl and is ignored
        /// unless OverrideAVSCheck is true.
        /// </summary>
        public eIngAVSCheck AVSCheck { get => m_AVSCheck; set => m_AVSCheck = value; }
        /// <summary>
        /// These three flags fill positions two to four of the AVS string, each 'P' when true and
        /// 'F' when false.
        /// </summary>
        public bool AVSAllowAddressPartial { get => m_AVSAllowAddressPartial; set => m_AVSAllowAddressPartial = value; }
        public bool AVSAllowPostcodePartial { get => m_AVSAllowPostcodePartial; set => m_AVSAllowPostcodePartial = value; }
        public bool AVSPassIfUnknown { get => m_AVSPassIfUnknown; set => m_AVSPassIfUnknown = value; }
        public bool OverrideCV2Check { get => m_overrideCV2Check; set => m_overrideCV2Check = value; }
        /// <summary>
        /// Becomes the first CV2 character: true gives 'F' and false gives 'P'.
        /// </summary>
        public bool CV2MustPass { get => m_CV2MustPass; set => m_CV2MustPass = value; }
        /// <summary>
        /// Becomes the second CV2 character: true gives 'P' and false gives 'F'.
        /// </summary>
        public bool CV2PassIfUnknown { get => m_CV2PassIfUnknown; set => m_CV2PassIfUnknown = value; }

        /// <summary>
        /// Field initializers run before this body. The empty customer built here therefore uses
        /// the initial default country code, not a value assigned later through DefaultCountryCode.
        /// </summary>
        public cIngenium()
        {
            // Set SSL protocols
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;

            // Ensures m_CustomerDetails is non-null, so transactions can be sent before any real
            // address is given.
            SetupCustomer("", "", "", "", "", "", "");  // Set up "dummy" customer details for short transactions
        }

        // Setup the customer details
        public void SetupCustomer(string Address1, string Address2, string Address3, string Address4, string City,
                                   string State, string Postcode)
        {
            // Uses the default country code as it stands at call time, and passes blank email,
            // telephone and IP address.
            SetupCustomer(Address1, Address2, Address3, Address4, City, State, Postcode, m_defaultCountryCode, "", "", "");
        }

        /// <summary>
        /// Resolves a country given by name before delegating. Because the lookup result feeds
        /// straight into the int overload, an unmatched name silently becomes the default country
        /// rather than failing.
        /// </summary>
        public void SetupCustomer(string Address1, string Address2, string Address3, string Address4, string City,
                                   string State, string Postcode, string Country, string Email, string Telephone,
                                   string IPAddress)
        {
            // A name that matches nothing yields -1, which the int overload replaces with the
            // default. For example "france" matches "France" ignoring case and gives 250, while an
            // unknown name falls back to 826 under the initial default.
            int CountryCode = LookupCountryCode(Country);
            SetupCustomer(Address1, Address2, Address3, Address4, City, State, Postcode, CountryCode, Email, Telephone,
                                   IPAddress);
        }

        public void SetupCustomer(string Address1, string Address2, string Address3, string Address4, string City,
                                   string State, string Postcode, int CountryCode, string Email, string Telephone,
                                   string IPAddress)
        {
            // Any negative code, including -1 from a failed lookup, means "use the default
            // country".
            if (CountryCode < 0)
            {
                CountryCode = m_defaultCountryCode;
            }
            // Address and customer objects are rebuilt on every call, so nothing from an earlier
            // call survives. A field passed empty here is sent empty.
            ThePaymentGateway.PaymentSystem.AddressDetails AddressDetails
                = new ThePaymentGateway.PaymentSystem.AddressDetails(Address1, Address2, Address3, Address4, City, State,
                                    Postcode, new ThePaymentGateway.Common.NullableInt(CountryCode));
            m_CustomerDetails = new ThePaymentGateway.PaymentSystem.CustomerDetails(AddressDetails, Email, Telephone,
                                            IPAddress);
        }
        
        // If the start date or expiry year passed in are long, only the last two digits are used...
        public void SetupCardDetails(string NameOnCard, string CardNumber, int StartMonth, int StartYear, int ExpiryMonth,
                                     int ExpiryYear, string IssueNum, string CV2)
        {
            // Years with more than two digits keep only their last two. For example 2027 becomes
            // "2027", then "27", then 27. One- and two-digit values pass through unchanged.
            if (StartYear.ToString().Length > 2)
            {
                // A year ending in 00 becomes 0 here. For example StartYear 2000 gives 0, which
                // the StartYear < 1 test below then treats as "no start date".
                StartYear = int.Parse(StartYear.ToString().Substring(StartYear.ToString().Length - 2, 2));
            }
            if (ExpiryYear.ToString().Length > 2)
            {
                // The same trimming applies to the expiry year, for example 2031 gives 31. Unlike
                // the start date, the expiry date is always built, whatever the values.
                ExpiryYear = int.Parse(ExpiryYear.ToString().Substring(ExpiryYear.ToString().Length - 2, 2));
            }
            // All four dates are wrapped even when the start date ends up unused, because the
            // choice of a null start date is made inside the constructor call below.
            ThePaymentGateway.Common.NullableInt ExpiryMonthValue = new ThePaymentGateway.Common.NullableInt(ExpiryMonth);
            ThePaymentGateway.Common.NullableInt ExpiryYearValue = new ThePaymentGateway.Common.NullableInt(ExpiryYear);
            ThePaymentGateway.Common.NullableInt StartMonthValue = new ThePaymentGateway.Common.NullableInt(StartMonth);
            ThePaymentGateway.Common.NullableInt StartYearValue = new ThePaymentGateway.Common.NullableInt(StartYear);
            // The start date is sent as null when either start month or start year is below 1, so
            // passing 0 for both marks a card with no start date. The issue number and CV2 go
            // through exactly as given.
            m_CardDetails
                = new ThePaymentGateway.PaymentSystem.CardDetails(NameOnCard, CardNumber,
                                            new ThePaymentGateway.PaymentSystem.CreditCardDate
                                                (ExpiryMonthValue, ExpiryYearValue),
                                            (StartMonth < 1 || StartYear < 1) ? null :
                                            new ThePaymentGateway.PaymentSystem.CreditCardDate
                                                (StartMonthValue, StartYearValue),
                                            IssueNum, CV2);
        }

        // Test connection to the payment gateway
        public bool TestConnection(out string ErrorMsg)
        {
            // ErrorMsg is an out parameter, so it must be assigned on every path. Setting it first
            // guarantees an empty string when the test succeeds.
            ErrorMsg = "";
            // Any exception from building or sending the request becomes a false return, with the
            // exception's type name and message. Callers never see the exception itself.
            try
            {
                // Check connection to entry points
                ThePaymentGateway.PaymentSystem.GatewayOutput GOutput;
                ThePaymentGateway.PaymentSystem.GetGatewayEntryPointsOutputMessage GEOMessage;
                // Sends a GetGatewayEntryPoints request. It needs only the derived class's entry
                // points and the current credentials, not the customer or card fields, so it can
                // run before any setup calls.
                ThePaymentGateway.PaymentSystem.GetGatewayEntryPoints Gateway
                    = new ThePaymentGateway.PaymentSystem.GetGatewayEntryPoints(GetGatewayEntryPointList(), 
                            new ThePaymentGateway.PaymentSystem.MerchantDetails(m_merchantID, m_merchantPassword), "");
                Gateway.ProcessTransaction(out GOutput, out GEOMessage);
                // A non-zero status counts as failure. The message becomes "Error Code N:
                // message", followed by each ErrorMessages entry on its own line.
                if (GOutput.StatusCode != 0)
                {
                    ErrorMsg = "Error Code " + GOutput.StatusCode + ": " + GOutput.Message;
                    // ErrorMessages may be null, in which case only the code and message are
                    // reported.
                    if (GOutput.ErrorMessages != null)
                    {
                        for (int i = 0; i < GOutput.ErrorMessages.Count; i++)
                        {
                            ErrorMsg += System.Environment.NewLine + GOutput.ErrorMessages[i];
                        }
                    }
                    return false;
                }
                // Only a zero status code counts as a working connection.
                return true;
            }
            catch (Exception ex)
            {
                // Reports, for example, a connection exception as its type name, a colon and its
                // message, so the caller sees which failure occurred.
                ErrorMsg = ex.GetType().Name + ": " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends in the current default currency with no order description.
        /// </summary>
        public bool ProcessTransaction(eIngTransType TransType, decimal Amount, string OrderID)
        {
            return ProcessTransaction(TransType, Amount, m_defaultCurrencyCode, OrderID, null);
        }

        public bool ProcessTransaction(eIngTransType TransType, decimal Amount, string OrderID, string OrderDesc)
        {
            return ProcessTransaction(TransType, Amount, m_defaultCurrencyCode, OrderID, OrderDesc);
        }

        public bool ProcessTransaction(eIngTransType TransType, decimal Amount, int CurrencyCode, string OrderID,
                                        string OrderDesc)
        {
            // Card details must have been set first. This is the only precondition the method
            // checks, and it throws a plain Exception naming the derived type rather than
            // returning false.
            if (m_CardDetails == null)
            {
                throw new Exception(GetType().Name + ".ProcessTransaction(...) failed - call SetupCardDetails(...) first");
            }

            // Always scales by 100, whatever the currency, and the cast truncates toward zero. For
            // example 12.345 becomes 1234.5 and then 1234, while 19.99 becomes exactly 1999
            // because decimal arithmetic is exact. Amounts outside the int range make the
            // decimal-to-int cast throw OverflowException.
            int AmountInMinorUnits = (int)(Amount * 100);

            // A negative code, such as -1 from LookupCurrencyCode, falls back to the default
            // currency, so a lookup result can be passed straight in.
            if (CurrencyCode < 0)
            {
                CurrencyCode = m_defaultCurrencyCode;
            }
            // GetTransactionControl reads the override fields now, so changes to the AVS or CV2
            // settings apply from the next request built.
            ThePaymentGateway.PaymentSystem.TransactionDetails TransDetails
                = new ThePaymentGateway.PaymentSystem.TransactionDetails(TransType, new ThePaymentGateway.Common.NullableInt(AmountInMinorUnits),
                                          new ThePaymentGateway.Common.NullableInt(CurrencyCode), OrderID, OrderDesc,
                                          GetTransactionControl(), null);
            // Combines the stored card and customer details with fresh merchant details and entry
            // points, so every call sends the full card data again.
            ThePaymentGateway.PaymentSystem.CardDetailsTransaction Trans
                = new ThePaymentGateway.PaymentSystem.CardDetailsTransaction(GetGatewayEntryPointList(),
                                          new ThePaymentGateway.PaymentSystem.MerchantDetails(m_merchantID, m_merchantPassword),
                                          TransDetails, m_CardDetails, m_CustomerDetails, "");

            ThePaymentGateway.PaymentSystem.GatewayOutput GOutput;
            ThePaymentGateway.PaymentSystem.TransactionOutputMessage OutputMsg;

            // Reset before sending, so the result object reflects only this call on whichever path
            // returns below.
            m_lastTransactionResult.Clear();

            // A false return here means no gateway response arrived at all. Only Message is set
            // then, and GOutput is not read.
            if (!Trans.ProcessTransaction(out GOutput, out OutputMsg))
            {
                // This can only happen after trying multiple gateways...
                m_lastTransactionResult.Message = "Could not connect to Payment Gateway";
                return false;
            }
            // When a response arrives, the result is filled even when the status is non-zero, so
            // callers can read the status and error details whether this returns true or false.
            BuildLastTransactionResult(GOutput, OutputMsg);
            // True only for status code 0; any other code returns false.
            return (GOutput.StatusCode == 0);
        }

        // Same but uses existing cross-reference value to derive previous transaction settings
        public bool ProcessCrossRefTransaction(string CrossRef, eIngTransType TransType, decimal Amount)
        {
            // Uses the default currency and passes null for both the new order ID and the new
            // order description.
            return ProcessCrossRefTransaction(CrossRef, TransType, Amount, m_defaultCurrencyCode, null, null);
        }

        public bool ProcessCrossRefTransaction(string CrossRef, eIngTransType TransType, decimal Amount,
                                        string NewOrderID)
        {
            return ProcessCrossRefTransaction(CrossRef, TransType, Amount, m_defaultCurrencyCode, NewOrderID, null);
        }

        /// <summary>
        /// Like the overloads above, this reads m_defaultCurrencyCode at call time, so it follows
        /// DefaultCurrencyCode as it is then.
        /// </summary>
        public bool ProcessCrossRefTransaction(string CrossRef, eIngTransType TransType, decimal Amount,
                                        string NewOrderID, string NewOrderDesc)
        {
            return ProcessCrossRefTransaction(CrossRef, TransType, Amount, m_defaultCurrencyCode, NewOrderID, NewOrderDesc);
        }

        public bool ProcessCrossRefTransaction(string CrossRef, eIngTransType TransType, decimal Amount,
                                        int CurrencyCode, string NewOrderID, string NewOrderDesc)
        {
            // Same conversion as in ProcessTransaction: scaled by 100 and truncated, so 5.005
            // gives 500.5 and then 500.
            int AmountInMinorUnits = (int)(Amount * 100);

            if (CurrencyCode < 0)
            {
                CurrencyCode = m_defaultCurrencyCode;
            }
            // The MessageDetails carry the transaction type and cross reference, plus a
            // NullableBool that is true only for Sale, PreAuth and Store and false for every other
            // type.
            ThePaymentGateway.PaymentSystem.TransactionDetails TransDetails
                = new ThePaymentGateway.PaymentSystem.TransactionDetails(new ThePaymentGateway.PaymentSystem.MessageDetails(
                                              new ThePaymentGateway.PaymentSystem.NullableTRANSACTION_TYPE(TransType),
                                              CrossRef, new ThePaymentGateway.Common.NullableBool((TransType == eIngTransType.Sale)
                                              || (TransType == eIngTransType.PreAuth)
                                              || (TransType == eIngTransType.Store))),
                                          new ThePaymentGateway.Common.NullableInt(AmountInMinorUnits),
                                          new ThePaymentGateway.Common.NullableInt(CurrencyCode), NewOrderID, NewOrderDesc,
                                          GetTransactionControl(), null);
            // Passes null card details, so this path works without SetupCardDetails. The stored
            // customer details still go with the request.
            ThePaymentGateway.PaymentSystem.CrossReferenceTransaction Trans
                = new ThePaymentGateway.PaymentSystem.CrossReferenceTransaction(GetGatewayEntryPointList(),
                                          new ThePaymentGateway.PaymentSystem.MerchantDetails(m_merchantID, m_merchantPassword),
                                          TransDetails, null, m_CustomerDetails, "");

            ThePaymentGateway.PaymentSystem.GatewayOutput GOutput;
            ThePaymentGateway.PaymentSystem.TransactionOutputMessage OutputMsg;

            // Result handling matches ProcessTransaction: reset, then either only a connection
            // message or a full copy of the response, returning true only for status 0.
            m_lastTransactionResult.Clear();

            if (!Trans.ProcessTransaction(out GOutput, out OutputMsg))
            {
                // This can only happen after trying multiple gateways...
                m_lastTransactionResult.Message = "Could not connect to Payment Gateway";
                return false;
            }
            BuildLastTransactionResult(GOutput, OutputMsg);
            return (GOutput.StatusCode == 0);
        }

        // Copies the results from the output into m_lastTransactionResult
        private void BuildLastTransactionResult(ThePaymentGateway.PaymentSystem.GatewayOutput gateway_output,
                                                ThePaymentGateway.PaymentSystem.BaseOutputMessage output_msg)
        {
            // Status, message and error details are copied for any output message type. The
            // remaining fields are copied only when the message is a TransactionOutputMessage.
            m_lastTransactionResult.StatusCode = gateway_output.StatusCode;
            m_lastTransactionResult.Message = gateway_output.Message;
            m_lastTransactionResult.SetErrorDetails(gateway_output.ErrorMessages);
            // The is test is also false for a null output message. In that case the
            // transaction-specific fields stay as the earlier reset left them.
            if (output_msg is ThePaymentGateway.PaymentSystem.TransactionOutputMessage)
            {
                ThePaymentGateway.PaymentSystem.TransactionOutputMessage transOutput
                    = output_msg as ThePaymentGateway.PaymentSystem.TransactionOutputMessage;
                m_lastTransactionResult.AuthCode = transOutput.AuthCode;
                // A missing amount is stored as 0, so a reader cannot tell an absent amount from a
                // zero one.
                m_lastTransactionResult.AmountReceived = NullableIntToInt(transOutput.AmountReceived);
                m_lastTransactionResult.CrossRef = transOutput.CrossReference;
                // The card type fields are left untouched when the response carries no card data.
                if (transOutput.CardTypeData != null)
                {
                    m_lastTransactionResult.CardType = transOutput.CardTypeData.CardType;
                    m_lastTransactionResult.CardIssuer = transOutput.CardTypeData.Issuer;
                    // Missing statuses become Unknown rather than throwing.
                    m_lastTransactionResult.CardIssueNumStatus
                        = TranslateCardDataStatus(transOutput.CardTypeData.IssueNumberStatus);
                    m_lastTransactionResult.CardStartDateStatus
                        = TranslateCardDataStatus(transOutput.CardTypeData.StartDateStatus);
                    // An absent value reads as false.
                    m_lastTransactionResult.CardLuhnCheckRequired
                        = NullableBoolToBool(transOutput.CardTypeData.LuhnCheckRequired);
                }
                // Both check results are always converted, giving Unknown when the gateway sent no
                // value.
                m_lastTransactionResult.CV2CheckResult = TranslateCheckResult(transOutput.CV2CheckResult);
                m_lastTransactionResult.PostcodeCheckResult = TranslateCheckResult(transOutput.PostCodeCheckResult);
            }
        }

        // Creates the TransactionControl object, with the desired fraud checks specified
        private ThePaymentGateway.PaymentSystem.TransactionControl GetTransactionControl()
        {
            // Either string stays null, and is sent as null, when its override flag is off.
            string AVS = null;
            string CV2 = null;
            if (m_overrideAVSCheck)
            {
                // Four positions: the first comes from AVSCheck, and the next three from the
                // address-partial, postcode-partial and pass-if-unknown flags. For example,
                // FailOnBoth with address partial and pass-if-unknown allowed but postcode partial
                // not allowed gives "BPFP".
                StringBuilder AVSSetting = new StringBuilder("xxxx");
                // An AVSCheck value outside these five cases leaves the first character as it was
                // initialised.
                switch (m_AVSCheck)
                {
                    case eIngAVSCheck.FailOnEither:
                        AVSSetting[0] = 'E';
                        break;
                    case eIngAVSCheck.FailOnBoth:
                        AVSSetting[0] = 'B';
                        break;
                    case eIngAVSCheck.FailOnAddressNumeric:
                        AVSSetting[0] = 'A';
                        break;
                    case eIngAVSCheck.FailOnPostcodeNumeric:
                        AVSSetting[0] = 'P';
                        break;
                    case eIngAVSCheck.NeverFail:
                        AVSSetting[0] = 'N';
                        break;
                }
                AVSSetting[1] = m_AVSAllowAddressPartial ? 'P' : 'F';
                AVSSetting[2] = m_AVSAllowPostcodePartial ? 'P' : 'F';
                AVSSetting[3] = m_AVSPassIfUnknown ? 'P' : 'F';
                AVS = AVSSetting.ToString();
            }
            if (m_overrideCV2Check)
            {
                // Two positions. For example CV2MustPass false with CV2PassIfUnknown true gives
                // "PP", and the defaults give "FF".
                StringBuilder CV2Setting = new StringBuilder("xx");
                CV2Setting[0] = m_CV2MustPass ? 'F' : 'P';
                CV2Setting[1] = m_CV2PassIfUnknown ? 'P' : 'F';
                CV2 = CV2Setting.ToString();
            }
            // The four true flags and the trailing nulls are the same for every request. Only the
            // duplicate delay and the two check strings vary with the object's settings.
            return new ThePaymentGateway.PaymentSystem.TransactionControl(new ThePaymentGateway.Common.NullableBool(true),
                                                                          new ThePaymentGateway.Common.NullableBool(true),
                                                                          new ThePaymentGateway.Common.NullableBool(true),
                                                                          new ThePaymentGateway.Common.NullableBool(true),
                                                                          new ThePaymentGateway.Common.NullableInt(m_duplicateDelay),
                                                                          AVS, CV2, null, null, null, null);
        }

        /// <summary>
        /// Treats a null wrapper and an empty value alike, returning 0 for both.
        /// </summary>
        private int NullableIntToInt(ThePaymentGateway.Common.NullableInt value)
        {
            if ((value == null) || (!value.HasValue))
            {
                return 0;
            }
            return value.Value;
        }

        /// <summary>
        /// Treats a null wrapper and an empty value alike, returning false for both.
        /// </summary>
        private bool NullableBoolToBool(ThePaymentGateway.Common.NullableBool value)
        {
            if ((value == null) || (!value.HasValue))
            {
                return false;
            }
            return value.Value;
        }

        /// <summary>
        /// A null or empty status maps to Unknown; otherwise the wrapped value is returned directly
        /// as eIngCardDataStatus.
        /// </summary>
        private eIngCardDataStatus TranslateCardDataStatus(ThePaymentGateway.PaymentSystem.NullableCARD_DATA_STATUS value)
        {
            if ((value == null) || (!value.HasValue))
            {
                return eIngCardDataStatus.Unknown;
            }
            return value.Value;
        }
        
        /// <summary>
        /// Same pattern, but with an explicit enum cast. Such a cast converts any underlying
        /// number, even one with no named member in eIngCheckResult.
        /// </summary>
        private eIngCheckResult TranslateCheckResult(ThePaymentGateway.PaymentSystem.NullableCHECK_RESULT value)
        {
            if ((value == null) || (!value.HasValue))
            {
                return eIngCheckResult.Unknown;
            }
            return (eIngCheckResult)value.Value; // Both enums are aligned exactly
        }
        #endregion

        #region IngeniumPayment static interfaces
        // Country codes are for dealing with shipping address
        public static ThePaymentGateway.Common.ISOCountryList ISOCountryData
        {
            get
            {
                // Built on the first read and kept in the static field. Every later read returns
                // the same list.
                if (m_ISOCountryData == null)
                {
                    m_ISOCountryData = new ThePaymentGateway.Common.ISOCountryList();

                    // From ThePaymentGateway.Common library
                    m_ISOCountryData = new ThePaymentGateway.Common.ISOCountryList();
                    // The entries with a non-zero final argument are added before the rest. The
                    // list helpers and LookupCountryCode then read the list by index starting at
                    // 0.
                    m_ISOCountryData.Add(826, "United Kingdom", "GBR", 3);
                    m_ISOCountryData.Add(840, "United States", "USA", 2);
                    m_ISOCountryData.Add(36, "Australia", "AUS", 1);
                    m_ISOCountryData.Add(124, "Canada", "CAN", 1);
                    m_ISOCountryData.Add(250, "France", "FRA", 1);
                    m_ISOCountryData.Add(276, "Germany", "DEU", 1);

                    m_ISOCountryData.Add(4, "Afghanistan", "AFG", 0);
                    m_ISOCountryData.Add(248, "Åland Islands", "ALA", 0);
                    m_ISOCountryData.Add(8, "Albania", "ALB", 0);
                    m_ISOCountryData.Add(12, "Algeria", "DZA", 0);
                    m_ISOCountryData.Add(16, "American Samoa", "ASM", 0);
                    m_ISOCountryData.Add(20, "Andorra", "AND", 0);
                    m_ISOCountryData.Add(24, "Angola", "AGO", 0);
                    m_ISOCountryData.Add(660, "Anguilla", "AIA", 0);
                    m_ISOCountryData.Add(10, "Antarctica", "ATA", 0);
                    m_ISOCountryData.Add(28, "Antigua and Barbuda", "ATG", 0);
                    m_ISOCountryData.Add(32, "Argentina", "ARG", 0);
                    m_ISOCountryData.Add(51, "Armenia", "ARM", 0);
                    m_ISOCountryData.Add(533, "Aruba", "ABW", 0);
                    m_ISOCountryData.Add(40, "Austria", "AUT", 0);
                    m_ISOCountryData.Add(31, "Azerbaijan", "AZE", 0);
                    m_ISOCountryData.Add(44, "Bahamas", "BHS", 0);
                    m_ISOCountryData.Add(48, "Bahrain", "BHR", 0);
                    m_ISOCountryData.Add(50, "Bangladesh", "BGD", 0);
                    m_ISOCountryData.Add(52, "Barbados", "BRB", 0);
                    m_ISOCountryData.Add(112, "Belarus", "BLR", 0);
                    m_ISOCountryData.Add(56, "Belgium", "BEL", 0);
                    m_ISOCountryData.Add(84, "Belize", "BLZ", 0);
                    m_ISOCountryData.Add(204, "Benin", "BEN", 0);
                    m_ISOCountryData.Add(60, "Bermuda", "BMU", 0);
                    m_ISOCountryData.Add(64, "Bhutan", "BTN", 0);
                    m_ISOCountryData.Add(68, "Bolivia", "BOL", 0);
                    m_ISOCountryData.Add(70, "Bosnia and Herzegovina", "BIH", 0);
                    m_ISOCountryData.Add(72, "Botswana", "BWA", 0);
                    m_ISOCountryData.Add(74, "Bouvet Island", "BVT", 0);
                    m_ISOCountryData.Add(76, "Brazil Federative", "BRA", 0);
                    m_ISOCountryData.Add(86, "British Indian Ocean Territory", "IOT", 0);
                    m_ISOCountryData.Add(96, "Brunei", "BRN", 0);
                    m_ISOCountryData.Add(100, "Bulgaria", "BGR", 0);
                    m_ISOCountryData.Add(854, "Burkina Faso", "BFA", 0);
                    m_ISOCountryData.Add(108, "Burundi", "BDI", 0);
                    m_ISOCountryData.Add(116, "Cambodia", "KHM", 0);
                    m_ISOCountryData.Add(120, "Cameroon", "CMR", 0);
                    m_ISOCountryData.Add(132, "Cape Verde", "CPV", 0);
                    m_ISOCountryData.Add(136, "Cayman Islands", "CYM", 0);
                    m_ISOCountryData.Add(140, "Central African Republic", "CAF", 0);
                    m_ISOCountryData.Add(148, "Chad", "TCD", 0);
                    m_ISOCountryData.Add(152, "Chile", "CHL", 0);
                    m_ISOCountryData.Add(156, "China", "CHN", 0);
                    m_ISOCountryData.Add(162, "Christmas Island", "CXR", 0);
                    m_ISOCountryData.Add(166, "Cocos (Keeling) Islands", "CCK", 0);
                    m_ISOCountryData.Add(170, "Colombia", "COL", 0);
                    m_ISOCountryData.Add(174, "Comoros", "COM", 0);
                    // Shares its name with the next entry. A lookup by this name returns only the
                    // one reached first by index.
                    m_ISOCountryData.Add(180, "Congo", "COD", 0);
                    m_ISOCountryData.Add(178, "Congo", "COG", 0);
                    m_ISOCountryData.Add(184, "Cook Islands", "COK", 0);
                    m_ISOCountryData.Add(188, "Costa Rica", "CRI", 0);
                    m_ISOCountryData.Add(384, "Côte d'Ivoire", "CIV", 0);
                    m_ISOCountryData.Add(191, "Croatia", "HRV", 0);
                    m_ISOCountryData.Add(192, "Cuba", "CUB", 0);
                    m_ISOCountryData.Add(196, "Cyprus", "CYP", 0);
                    m_ISOCountryData.Add(203, "Czech Republic", "CZE", 0);
                    m_ISOCountryData.Add(208, "Denmark", "DNK", 0);
                    m_ISOCountryData.Add(262, "Djibouti", "DJI", 0);
                    m_ISOCountryData.Add(212, "Dominica", "DMA", 0);
                    m_ISOCountryData.Add(214, "Dominican Republic", "DOM", 0);
                    m_ISOCountryData.Add(626, "East Timor", "TMP", 0);
                    m_ISOCountryData.Add(218, "Ecuador", "ECU", 0);
                    m_ISOCountryData.Add(818, "Egypt", "EGY", 0);
                    m_ISOCountryData.Add(222, "El Salvador", "SLV", 0);
                    m_ISOCountryData.Add(226, "Equatorial Guinea", "GNQ", 0);
                    m_ISOCountryData.Add(232, "Eritrea", "ERI", 0);
                    m_ISOCountryData.Add(233, "Estonia", "EST", 0);
                    m_ISOCountryData.Add(231, "Ethiopia", "ETH", 0);
                    m_ISOCountryData.Add(238, "Falkland Islands (Malvinas)", "FLK", 0);
                    m_ISOCountryData.Add(234, "Faroe Islands", "FRO", 0);
                    m_ISOCountryData.Add(242, "Fiji", "FJI", 0);
                    m_ISOCountryData.Add(246, "Finland", "FIN", 0);
                    m_ISOCountryData.Add(254, "French Guiana", "GUF", 0);
                    m_ISOCountryData.Add(258, "French Polynesia", "PYF", 0);
                    m_ISOCountryData.Add(260, "French Southern Territories", "ATF", 0);
                    m_ISOCountryData.Add(266, "Gabon", "GAB", 0);
                    m_ISOCountryData.Add(270, "Gambia", "GMB", 0);
                    m_ISOCountryData.Add(268, "Georgia", "GEO", 0);
                    m_ISOCountryData.Add(288, "Ghana", "GHA", 0);
                    m_ISOCountryData.Add(292, "Gibraltar", "GIB", 0);
                    m_ISOCountryData.Add(300, "Greece", "GRC", 0);
                    m_ISOCountryData.Add(304, "Greenland", "GRL", 0);
                    m_ISOCountryData.Add(308, "Grenada", "GRD", 0);
                    m_ISOCountryData.Add(312, "Guadaloupe", "GLP", 0);
                    m_ISOCountryData.Add(316, "Guam", "GUM", 0);
                    m_ISOCountryData.Add(320, "Guatemala", "GTM", 0);
                    m_ISOCountryData.Add(831, "Guernsey", "GGY", 0);
                    m_ISOCountryData.Add(324, "Guinea", "GIN", 0);
                    m_ISOCountryData.Add(624, "Guinea-Bissau", "GNB", 0);
                    m_ISOCountryData.Add(328, "Guyana", "GUY", 0);
                    m_ISOCountryData.Add(332, "Haiti", "HTI", 0);
                    m_ISOCountryData.Add(334, "Heard Island and McDonald Islands", "HMD", 0);
                    m_ISOCountryData.Add(340, "Honduras", "HND", 0);
                    m_ISOCountryData.Add(344, "Hong Kong", "HKG", 0);
                    m_ISOCountryData.Add(348, "Hungary", "HUN", 0);
                    m_ISOCountryData.Add(352, "Iceland", "ISL", 0);
                    m_ISOCountryData.Add(356, "India", "IND", 0);
                    m_ISOCountryData.Add(360, "Indonesia", "IDN", 0);
                    m_ISOCountryData.Add(364, "Iran", "IRN", 0);
                    m_ISOCountryData.Add(368, "Iraq", "IRQ", 0);
                    m_ISOCountryData.Add(372, "Ireland", "IRL", 0);
                    m_ISOCountryData.Add(833, "Isle of Man", "IMN", 0);
                    m_ISOCountryData.Add(376, "Israel", "ISR", 0);
                    m_ISOCountryData.Add(380, "Italy", "ITA", 0);
                    m_ISOCountryData.Add(388, "Jamaica", "JAM", 0);
                    m_ISOCountryData.Add(392, "Japan", "JPN", 0);
                    m_ISOCountryData.Add(832, "Jersey", "JEY", 0);
                    m_ISOCountryData.Add(400, "Jordan", "JOR", 0);
                    m_ISOCountryData.Add(398, "Kazakhstan", "KAZ", 0);
                    m_ISOCountryData.Add(404, "Kenya", "KEN", 0);
                    m_ISOCountryData.Add(296, "Kiribati", "KIR", 0);
                    // As with Congo, two entries are named "Korea", so a lookup by that name
                    // yields only one of the two codes.
                    m_ISOCountryData.Add(410, "Korea", "KOR", 0);
                    m_ISOCountryData.Add(408, "Korea", "PRK", 0);
                    m_ISOCountryData.Add(414, "Kuwait", "KWT", 0);
                    m_ISOCountryData.Add(417, "Kyrgyzstan", "KGZ", 0);
                    m_ISOCountryData.Add(418, "Lao", "LAO", 0);
                    m_ISOCountryData.Add(428, "Latvia", "LVA", 0);
                    m_ISOCountryData.Add(422, "Lebanon", "LBN", 0);
                    m_ISOCountryData.Add(426, "Lesotho", "LSO", 0);
                    m_ISOCountryData.Add(430, "Liberia", "LBR", 0);
                    m_ISOCountryData.Add(434, "Libyan Arab Jamahiriya", "LBY", 0);
                    m_ISOCountryData.Add(438, "Liechtenstein", "LIE", 0);
                    m_ISOCountryData.Add(440, "Lithuania", "LTU", 0);
                    m_ISOCountryData.Add(442, "Luxembourg", "LUX", 0);
                    m_ISOCountryData.Add(446, "Macau", "MAC", 0);
                    m_ISOCountryData.Add(807, "Macedonia", "MKD", 0);
                    m_ISOCountryData.Add(450, "Madagascar", "MDG", 0);
                    m_ISOCountryData.Add(454, "Malawi", "MWI", 0);
                    m_ISOCountryData.Add(458, "Malaysia", "MYS", 0);
                    m_ISOCountryData.Add(462, "Maldives", "MDV", 0);
                    m_ISOCountryData.Add(466, "Mali", "MLI", 0);
                    m_ISOCountryData.Add(470, "Malta", "MLT", 0);
                    m_ISOCountryData.Add(584, "Marshall Islands", "MHL", 0);
                    m_ISOCountryData.Add(474, "Martinique", "MTQ", 0);
                    m_ISOCountryData.Add(478, "Mauritania Islamic", "MRT", 0);
                    m_ISOCountryData.Add(480, "Mauritius", "MUS", 0);
                    m_ISOCountryData.Add(175, "Mayotte", "MYT", 0);
                    m_ISOCountryData.Add(484, "Mexico", "MEX", 0);
                    m_ISOCountryData.Add(583, "Micronesia", "FSM", 0);
                    m_ISOCountryData.Add(498, "Moldova", "MDA", 0);
                    m_ISOCountryData.Add(492, "Monaco", "MCO", 0);
                    m_ISOCountryData.Add(496, "Mongolia", "MNG", 0);
                    m_ISOCountryData.Add(499, "Montenegro", "MNE", 0);
                    m_ISOCountryData.Add(500, "Montserrat", "MSR", 0);
                    m_ISOCountryData.Add(504, "Morocco", "MAR", 0);
                    m_ISOCountryData.Add(508, "Mozambique", "MOZ", 0);
                    m_ISOCountryData.Add(104, "Myanmar", "MMR", 0);
                    m_ISOCountryData.Add(516, "Namibia", "NAM", 0);
                    m_ISOCountryData.Add(520, "Nauru", "NRU", 0);
                    m_ISOCountryData.Add(524, "Nepal", "NPL", 0);
                    m_ISOCountryData.Add(528, "Netherlands", "NLD", 0);
                    m_ISOCountryData.Add(530, "Netherlands Antilles", "ANT", 0);
                    m_ISOCountryData.Add(540, "New Caledonia", "NCL", 0);
                    m_ISOCountryData.Add(554, "New Zealand", "NZL", 0);
                    m_ISOCountryData.Add(558, "Nicaragua", "NIC", 0);
                    m_ISOCountryData.Add(562, "Niger", "NER", 0);
                    m_ISOCountryData.Add(566, "Nigeria", "NGA", 0);
                    m_ISOCountryData.Add(570, "Niue", "NIU", 0);
                    m_ISOCountryData.Add(574, "Norfolk Island", "NFK", 0);
                    m_ISOCountryData.Add(580, "Northern Mariana Islands", "MNP", 0);
                    m_ISOCountryData.Add(578, "Norway", "NOR", 0);
                    m_ISOCountryData.Add(512, "Oman", "OMN", 0);
                    m_ISOCountryData.Add(586, "Pakistan", "PAK", 0);
                    m_ISOCountryData.Add(585, "Palau", "PLW", 0);
                    m_ISOCountryData.Add(275, "Palestine", "PSE", 0);
                    m_ISOCountryData.Add(591, "Panama", "PAN", 0);
                    m_ISOCountryData.Add(598, "Papua New Guinea", "PNG", 0);
                    m_ISOCountryData.Add(600, "Paraguay", "PRY", 0);
                    m_ISOCountryData.Add(604, "Peru", "PER", 0);
                    m_ISOCountryData.Add(608, "Philippines", "PHL", 0);
                    m_ISOCountryData.Add(612, "Pitcairn", "PCN", 0);
                    m_ISOCountryData.Add(616, "Poland", "POL", 0);
                    m_ISOCountryData.Add(620, "Portugal", "PRT", 0);
                    m_ISOCountryData.Add(630, "Puerto Rico", "PRI", 0);
                    m_ISOCountryData.Add(634, "Qatar", "QAT", 0);
                    m_ISOCountryData.Add(638, "Réunion", "REU", 0);
                    m_ISOCountryData.Add(642, "Romania", "ROM", 0);
                    m_ISOCountryData.Add(643, "Russian Federation", "RUS", 0);
                    m_ISOCountryData.Add(646, "Rwanda", "RWA", 0);
                    m_ISOCountryData.Add(652, "Saint Barthélemy", "BLM", 0);
                    m_ISOCountryData.Add(654, "Saint Helena", "SHN", 0);
                    m_ISOCountryData.Add(659, "Saint Kitts and Nevis", "KNA", 0);
                    m_ISOCountryData.Add(662, "Saint Lucia", "LCA", 0);
                    m_ISOCountryData.Add(663, "Saint Martin (French part)", "MAF", 0);
                    m_ISOCountryData.Add(666, "Saint Pierre and Miquelon", "SPM", 0);
                    m_ISOCountryData.Add(670, "Saint Vincent and the Grenadines", "VCT", 0);
                    m_ISOCountryData.Add(882, "Samoa", "WSM", 0);
                    m_ISOCountryData.Add(674, "San Marino", "SMR", 0);
                    m_ISOCountryData.Add(678, "São Tomé and Príncipe Democratic", "STP", 0);
                    m_ISOCountryData.Add(682, "Saudi Arabia", "SAU", 0);
                    m_ISOCountryData.Add(686, "Senegal", "SEN", 0);
                    m_ISOCountryData.Add(688, "Serbia", "SRB", 0);
                    m_ISOCountryData.Add(690, "Seychelles", "SYC", 0);
                    m_ISOCountryData.Add(694, "Sierra Leone", "SLE", 0);
                    m_ISOCountryData.Add(702, "Singapore", "SGP", 0);
                    m_ISOCountryData.Add(703, "Slovakia", "SVK", 0);
                    m_ISOCountryData.Add(705, "Slovenia", "SVN", 0);
                    m_ISOCountryData.Add(90, "Solomon Islands", "SLB", 0);
                    m_ISOCountryData.Add(706, "Somalia", "SOM", 0);
                    m_ISOCountryData.Add(710, "South Africa", "ZAF", 0);
                    m_ISOCountryData.Add(239, "South Georgia and the South Sandwich Islands", "SGS", 0);
                    m_ISOCountryData.Add(724, "Spain", "ESP", 0);
                    m_ISOCountryData.Add(144, "Sri Lanka", "LKA", 0);
                    m_ISOCountryData.Add(736, "Sudan", "SDN", 0);
                    m_ISOCountryData.Add(740, "Suriname", "SUR", 0);
                    m_ISOCountryData.Add(744, "Svalbard and Jan Mayen", "SJM", 0);
                    m_ISOCountryData.Add(748, "Swaziland", "SWZ", 0);
                    m_ISOCountryData.Add(752, "Sweden", "SWE", 0);
                    m_ISOCountryData.Add(756, "Switzerland", "CHE", 0);
                    m_ISOCountryData.Add(760, "Syrian Arab Republic", "SYR", 0);
                    m_ISOCountryData.Add(158, "Taiwan,", "TWN", 0);
                    m_ISOCountryData.Add(762, "Tajikistan", "TJK", 0);
                    m_ISOCountryData.Add(834, "Tanzania", "TZA", 0);
                    m_ISOCountryData.Add(764, "Thailand", "THA", 0);
                    m_ISOCountryData.Add(768, "Togo", "TGO", 0);
                    m_ISOCountryData.Add(772, "Tokelau", "TKL", 0);
                    m_ISOCountryData.Add(776, "Tonga", "TON", 0);
                    m_ISOCountryData.Add(780, "Trinidad and Tobago", "TTO", 0);
                    m_ISOCountryData.Add(788, "Tunisia", "TUN", 0);
                    m_ISOCountryData.Add(792, "Turkey", "TUR", 0);
                    m_ISOCountryData.Add(795, "Turkmenistan", "TKM", 0);
                    m_ISOCountryData.Add(796, "Turks and Caicos Islands", "TCA", 0);
                    m_ISOCountryData.Add(798, "Tuvalu", "TUV", 0);
                    m_ISOCountryData.Add(800, "Uganda", "UGA", 0);
                    m_ISOCountryData.Add(804, "Ukraine", "UKR", 0);
                    m_ISOCountryData.Add(784, "United Arab Emirates", "ARE", 0);
                    m_ISOCountryData.Add(581, "United States Minor Outlying Islands", "UMI", 0);
                    m_ISOCountryData.Add(858, "Uruguay Eastern", "URY", 0);
                    m_ISOCountryData.Add(860, "Uzbekistan", "UZB", 0);
                    m_ISOCountryData.Add(548, "Vanuatu", "VUT", 0);
                    m_ISOCountryData.Add(336, "Vatican City State", "VAT", 0);
                    m_ISOCountryData.Add(862, "Venezuela", "VEN", 0);
                    m_ISOCountryData.Add(704, "Vietnam", "VNM", 0);
                    m_ISOCountryData.Add(92, "Virgin Islands, British", "VGB", 0);
                    m_ISOCountryData.Add(850, "Virgin Islands, U.S.", "VIR", 0);
                    m_ISOCountryData.Add(876, "Wallis and Futuna", "WLF", 0);
                    m_ISOCountryData.Add(732, "Western Sahara", "ESH", 0);
                    m_ISOCountryData.Add(887, "Yemen", "YEM", 0);
                    m_ISOCountryData.Add(894, "Zambia", "ZMB", 0);
                    m_ISOCountryData.Add(716, "Zimbabwe", "ZWE", 0);
                }
                // Later reads skip the build and return the cached list.
                return m_ISOCountryData;
            }
        }

        // Currency codes are for dealing with amount deals
        public static ThePaymentGateway.Common.ISOCurrencyList ISOCurrencyData
        {
            get
            {
                if (m_ISOCurrencyData == null)
                {
                    // The list is built in a local and assigned to the field only after all five
                    // entries are added.
                    ThePaymentGateway.Common.ISOCurrencyList CurrencyData = new ThePaymentGateway.Common.ISOCurrencyList();
                    // From ThePaymentGateway.Common library
                    CurrencyData.Add(826, "Pound Sterling", "GBP", "United Kingdom", 2, true);
                    CurrencyData.Add(840, "US Dollar", "USD", "United States", 2, true);
                    CurrencyData.Add(978, "Euro", "EUR", "Euro", 2, true);
                    CurrencyData.Add(36, "Australian Dollar", "AUD", "Australia", 2, true);
                    CurrencyData.Add(124, "Canadian Dollar", "CAD", "Canada", 2, true);
                    m_ISOCurrencyData = CurrencyData;
                }
                return m_ISOCurrencyData;
            }
        }

        /// <summary>
        /// Walks ISOCountryData by index. The getter builds the table on first use and afterwards
        /// returns the cached list.
        /// </summary>
        public static List<string> GetShortCountryList()
        {
            List<string> ISOList = new List<string>();
            for (int i = 0; i < ISOCountryData.Count; i++)
            {
                ISOList.Add(ISOCountryData[i].CountryNameShort);
            }
            return ISOList;
        }

        /// <summary>
        /// Each entry reads ISOCode, then '=', then CountryName, so a caller can split on the first
        /// '=' to recover the numeric code.
        /// </summary>
        public static List<string> GetCountryList()
        {
            List<string> ISOList = new List<string>();
            for (int i = 0; i < ISOCountryData.Count; i++)
            {
                ISOList.Add(ISOCountryData[i].ISOCode.ToString() + "=" + ISOCountryData[i].CountryName);
            }
            return ISOList;
        }

        /// <summary>
        /// Each entry reads ISOCode=Currency (CurrencyShort). As with countries, the part before
        /// the first '=' is the numeric code.
        /// </summary>
        public static List<string> GetCurrencyList()
        {
            List<string> ISOList = new List<string>();
            for (int i = 0; i < ISOCurrencyData.Count; i++)
            {
                ISOList.Add(ISOCurrencyData[i].ISOCode.ToString() + "=" + ISOCurrencyData[i].Currency
                            + " (" + ISOCurrencyData[i].CurrencyShort + ")");
            }
            return ISOList;
        }

        /// <summary>
        /// Returns the CurrencyShort values in the same index order as GetCurrencyList, so
        /// positions in the two lists correspond.
        /// </summary>
        public static List<string> GetShortCurrencyList()
        {
            List<string> ISOList = new List<string>();
            for (int i = 0; i < ISOCurrencyData.Count; i++)
            {
                ISOList.Add(ISOCurrencyData[i].CurrencyShort);
            }
            return ISOList;
        }

        /// <summary>
        /// Case-insensitive match against either the full or the short name; the first match by
        /// index wins. Returns -1 when nothing matches, which SetupCustomer turns into the default
        /// country.
        /// </summary>
        public static int LookupCountryCode(string LookupStr)
        {
            for (int i = 0; i < ISOCountryData.Count; i++)
            {
                ThePaymentGateway.Common.ISOCountry TestCountry = ISOCountryData[i];
                if ((string.Compare(TestCountry.CountryName, LookupStr, true) == 0)
                    || (string.Compare(TestCountry.CountryNameShort, LookupStr, true) == 0))
                {
                    return TestCountry.ISOCode;
                }
            }
            return -1;
        }

        /// <summary>
        /// Searches the currency table in the same way. The -1 returned on no match is replaced
        /// with the default currency if passed straight to either transaction method.
        /// </summary>
        public static int LookupCurrencyCode(string LookupStr)
        {
            for (int i = 0; i < ISOCurrencyData.Count; i++)
            {
                ThePaymentGateway.Common.ISOCurrency TestCur = ISOCurrencyData[i];
                if ((string.Compare(TestCur.Currency, LookupStr, true) == 0)
                    || (string.Compare(TestCur.CurrencyShort, LookupStr, true) == 0))
                {
                    return TestCur.ISOCode;
                }
            }
            return -1;
        }

        // Constructs an appropriate culture info record for the currency code passed in
        public static System.Globalization.CultureInfo GetCultureInfo(int ACurrencyCode)
        {
            // Only the five currencies in ISOCurrencyData get a culture, and each call creates a
            // new CultureInfo. Any other code returns null, so callers formatting amounts must
            // check for null.
            switch (ACurrencyCode)
            {
            case 826: // GBP (British Pound)
                return new System.Globalization.CultureInfo("en-GB");
            case 840: // USD (US Dollar)
                return new System.Globalization.CultureInfo("en-US");
            case 978: // EUR (Euro)
                return new System.Globalization.CultureInfo("fr-FR");
            case 36: // AUD (Australian Dollar)
                return new System.Globalization.CultureInfo("en-AU");
            case 124: // CAD (Canadian Dollar)
                return new System.Globalization.CultureInfo("en-CA");
            default:
                return null;
            }
        }

        #endregion
    }
}
