/*
 * Wraps a card-terminal REST API under the "/pac/terminals" paths, using RestSharp with HTTP Basic
 * authentication and Json.NET to map the JSON into the nested classes. Each public method builds a
 * request, sends it synchronously through a new RestClient on HostAddress, records the request and
 * response in the Last* properties, and then checks for one expected HTTP status. HostAddress,
 * Username and APIKey must be set before any call. The Last* properties hold only the most recent
 * call, so calls that share an instance overwrite them. The requestId returned by StartTransaction
 * or RequestReport, together with the TPI, is the key that the per-request methods take.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using ThePaymentGatewayPublicShared;



namespace FenleRel
{
    /// <summary>
    /// The client object. The connection settings and the most recent exchange live on the
    /// instance, and the nested classes mirror the JSON bodies.
    /// </summary>
    public class cPaymentsensePDQ
    {

        #region Payment Sense Integrated PDQ json classes

        #region TERMINALS

        /// <summary>
        /// Body of the signature PUT in VerifySignature. The lowercase name is written into the
        /// body as the JSON key "accepted".
        /// </summary>
        public class VerifySignatureRequest
        {
            public bool accepted { get; set; }
        }

        /// <summary>
        /// Wrapper used only to deserialize the object returned by GetTerminals. GetTerminals
        /// passes on just the inner list.
        /// </summary>
        public class Terminals
        {
            public List<Terminal> terminals { get; set; }
        }

        /// <summary>
        /// One terminal as returned by the API. Its tpi value is the identifier that every other
        /// method puts in the URL path.
        /// </summary>
        public class Terminal
        {
            public string tpi { get; set; }
            public List<string> capabilities { get; set; }
            public string currency { get; set; }
            public string status { get; set; }
            public string location { get; set; }

        }

        #endregion

        #region TRANSACTIONS

        /// <summary>
        /// Body posted by StartTransaction. currency and transactionType carry the enum member
        /// names as text, for example "GBP" and "SALE" with the default arguments.
        /// </summary>
        public class TransactionsRequest
        {
            public string transactionType { get; set; }
            public int amount { get; set; }
            public string currency { get; set; }
        }

        /// <summary>
        /// Returned after a successful POST by both StartTransaction and RequestReport. requestId
        /// is what the follow-up GET, PUT or DELETE calls need.
        /// </summary>
        public class TransactionsResponse
        {
            public string requestId { get; set; }
            public string location { get; set; }
        }

        /// <summary>
        /// Wrapper for the object returned by GetTransactions. The caller receives only the inner
        /// list.
        /// </summary>
        public class Transactions
        {
            public List<TransactionDetails> transactions { get; set; }
        }

        /// <summary>
        /// Full transaction record from GetTransactionData or GetTransactions. The int amounts fall
        /// back to 0 when a key is absent from the JSON.
        /// </summary>
        public class TransactionDetails
        {
            public int amountBase { get; set; }
            public int amountCashback { get; set; }
            public int amountGratuity { get; set; }
            public int amountTotal { get; set; }
            public string applicationId { get; set; }
            public string applicationLabel { get; set; }
            public string authCode { get; set; }
            public string cardSchemeName { get; set; }
            public string cardHolderVerificationMethod { get; set; }
            public string currency { get; set; }
            public string dateOfExpiry { get; set; }
            public string dateOfStart { get; set; }
            public string location { get; set; }
            public List<string> notifications { get; set; }
            public string paymentMethod { get; set; }
            public string primaryAccountNumber { get; set; }
            public string primaryAccountNumberSequence { get; set; }
            public ReceiptLines receiptLines { get; set; }
            public string requestId { get; set; }
            public string transactionId { get; set; }
            public string transactionNumber { get; set; }
            public string transactionResult { get; set; }
            /// <summary>
            /// Nullable, so a missing or null time in the JSON deserializes to null rather than
            /// failing.
            /// </summary>
            public DateTime? transactionTime { get; set; }
            public string transactionType { get; set; }
        }

        /// <summary>
        /// The property names are upper case so that they match the receipt JSON keys. MERCHANT and
        /// CUSTOMER have identical shapes but are kept as separate types.
        /// </summary>
        public class ReceiptLines
        {
            public List<MERCHANT> MERCHANT { get; set; }
            public List<CUSTOMER> CUSTOMER { get; set; }
        }

        public class MERCHANT
        {
            public List<string> format { get; set; }
            public string type { get; set; }
            public string value { get; set; }
        }

        public class CUSTOMER
        {
            public List<string> format { get; set; }
            public string type { get; set; }
            public string value { get; set; }
        }

        /// <summary>
        /// Shape for title/message text. No method in this class creates or returns it.
        /// </summary>
        public class Messages
        {
            public string title { get; set; }
            public List<string> message { get; set; }
        }

        #endregion

        #region REPORTS

        /// <summary>
        /// Body posted by RequestReport. reportType is passed through exactly as the caller gives
        /// it, with no check.
        /// </summary>
        public class ReportRequest
        {
            public string reportType { get; set; }
        }

        public class IssuerName
        {
            public string currency { get; set; }
            public int totalAmount { get; set; }
            public int totalRefundsAmount { get; set; }
            public int totalRefundsCount { get; set; }
            public int totalSalesAmount { get; set; }
            public int totalSalesCount { get; set; }
        }

        public class IssuerTotals
        {
            public TotalsBreakdown totalsBreakdown { get; set; }
        }

        public class TotalsBreakdown
        {
            public string currency { get; set; }
            public int totalAmount { get; set; }
            public int totalRefundsAmount { get; set; }
            public int totalRefundsCount { get; set; }
            public int totalSalesAmount { get; set; }
            public int totalSalesCount { get; set; }
        }

        public class WaiterId
        {
            public string currency { get; set; }
            public int totalAmount { get; set; }
            public int totalRefundsAmount { get; set; }
            public int totalRefundsCount { get; set; }
            public int totalSalesAmount { get; set; }
            public int totalSalesCount { get; set; }
        }

        public class WaiterTotals
        {
            public TotalsBreakdown totalsBreakdown { get; set; }
        }

        /// <summary>
        /// Running totals section of a report. The issuer and waiter figures are nested as a
        /// TotalsBreakdown.
        /// </summary>
        public class Balances
        {
            public string currency { get; set; }
            public IssuerTotals issuerTotals { get; set; }
            public int totalAmount { get; set; }
            public int totalCashbackAmount { get; set; }
            public int totalCashbackCount { get; set; }
            public int totalGratuityAmount { get; set; }
            public int totalGratuityCount { get; set; }
            public int totalRefundsAmount { get; set; }
            public int totalRefundsCount { get; set; }
            public int totalSalesAmount { get; set; }
            public int totalSalesCount { get; set; }
            public string totalsSince { get; set; }
            public WaiterTotals waiterTotals { get; set; }
        }

        public class CurrentSessionTotals
        {
            public string currency { get; set; }
            public int totalAmount { get; set; }
            public int totalRefundsAmount { get; set; }
            public int totalRefundsCount { get; set; }
            public int totalSalesAmount { get; set; }
            public int totalSalesCount { get; set; }
        }

        public class PreviousSessionTotals
        {
            public string currency { get; set; }
            public int totalAmount { get; set; }
            public int totalRefundsAmount { get; set; }
            public int totalRefundsCount { get; set; }
            public int totalSalesAmount { get; set; }
            public int totalSalesCount { get; set; }
        }

        /// <summary>
        /// Banking section of a report. It holds the current and previous session totals and their
        /// transaction numbers side by side.
        /// </summary>
        public class Banking
        {
            public string currency { get; set; }
            public IssuerTotals currentSessionIssuerTotals { get; set; }
            public IssuerTotals previousSessionIssuerTotals { get; set; }
            public TotalsBreakdown currentSessionTotals { get; set; }
            public TotalsBreakdown previousSessionTotals { get; set; }
            public List<string> currentSessionTransactionNumbers { get; set; }
            public List<string> previousSessionTransactionNumbers { get; set; }
        }

        public class ReportLine
        {
            public List<string> format { get; set; }
            public string type { get; set; }
            public string value { get; set; }
        }

        /// <summary>
        /// Full report shape. RequestReportData returns raw text, so callers can deserialize that
        /// text into this class themselves.
        /// </summary>
        public class ReportResponse
        {
            public Balances balances { get; set; }
            public Banking banking { get; set; }
            public List<ReportLine> reportLines { get; set; }
            public DateTime reportTime { get; set; }
            public string reportType { get; set; }
            public string reportResult { get; set; }
            public string tpi { get; set; }
            public string requestId { get; set; }
            public string location { get; set; }
            public List<string> notifications { get; set; }
        }

        #endregion

        #endregion


        #region Platform Members


        /// <summary>
        /// Base URL for every RestClient. It is read at each call, so a change applies to the next
        /// request.
        /// </summary>
        public string HostAddress { get; set; }

        public string Username { get; set; }

        /// <summary>
        /// Sent as the Basic-auth password together with Username.
        /// </summary>
        public string APIKey { get; set; }

        /// <summary>
        /// Raw RestSharp response of the last call. It is set after Execute even when the call
        /// fails.
        /// </summary>
        public RestResponse LastResponse { get; private set; }

        /// <summary>
        /// Indented JSON of the RestRequest object itself, kept for diagnostics.
        /// </summary>
        public string LastRequestAsString { get; private set; } = "";

        /// <summary>
        /// Pretty-printed JSON of the last body, or a status-plus-body text when the body was not a
        /// JSON object. When the body is empty it is left unchanged.
        /// </summary>
        public string LastResponseAsString { get; private set; } = "";

        #endregion



        #region Platform Methods

        /// <summary>
        /// Sets the credentials to empty strings. They must be assigned before the first request.
        /// </summary>
        public cPaymentsensePDQ()
        {
            // Uses |= so TLS 1.2 is added to the process-wide ServicePointManager setting without
            // turning off protocols already enabled. This affects every connection in the process,
            // not just this instance.
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;//Ensure outgoing connections use TLS 1.2

            HostAddress = "";
            Username = "";
            APIKey = "";
        }

        /// <summary>
        /// Shared by every method except CancelTransaction. It returns null for an empty body,
        /// otherwise a dynamic JObject. It is called before the status check, so a non-JSON body
        /// throws even on an error status.
        /// </summary>
        private dynamic ParseLastResponse()
        {
            // A timeout or network failure usually leaves Content empty, so callers get null here
            // and then fail the status check.
            if (LastResponse?.Content == null || string.IsNullOrEmpty(LastResponse.Content))
            {
                return null;
            }
            else
            {
                dynamic a = null;
                try
                {
                    // JObject.Parse accepts only a top-level object. An array or plain text body
                    // goes to the catch block.
                    a = Newtonsoft.Json.Linq.JObject.Parse(LastResponse.Content);
                    LastResponseAsString = JsonConvert.SerializeObject(a, Formatting.Indented);
                }
                catch (Exception)
                {
                    // Builds text such as "NotFound: Not Found" followed by two blank lines and
                    // the raw body, so the caller can show LastResponseAsString after catching the
                    // exception.
                    string sTemp = LastResponse.StatusCode.ToString() + ":";
                    if (!string.IsNullOrEmpty(LastResponse.StatusDescription))
                    {
                        sTemp += " " + LastResponse.StatusDescription;
                    }
                    if (!string.IsNullOrEmpty(LastResponse.ErrorMessage))
                    {
                        sTemp += " " + LastResponse.ErrorMessage;
                    }
                    sTemp += Environment.NewLine + Environment.NewLine + LastResponse.Content;
                    LastResponseAsString = sTemp;
                    // Rethrows the parse exception, so unparseable bodies reach the caller as
                    // exceptions rather than as a null result.
                    throw;
                }

                return a;
            }
        }

        #endregion


        #region Payment Sense Integrated PDQ Methods

        #region GETS 

        /// <summary>
        /// Lists the terminals visible to these credentials. It returns null on any status other
        /// than 200 or on an empty body.
        /// </summary>
        public List<Terminal> GetTerminals()
        {

            var request = new RestRequest("/pac/terminals", Method.GET);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            // The same content type and connect.v1 Accept header are sent on every call in this
            // class.
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");
            // A new client per call means no connection state is kept between requests, apart from
            // what the framework pools.
            var client = new RestClient(HostAddress);

            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            // Captured before Execute, so it is set even if the send throws.
            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            if (LastResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                if (r is null || r == null)
                {
                    return null;
                }
                else
                {
                    // The dynamic JObject is serialized back to text and then deserialized into
                    // the typed wrapper. Only the inner list is returned, and it may be null if
                    // the key is missing.
                    return JsonConvert.DeserializeObject<Terminals>(JsonConvert.SerializeObject(r)).terminals;
                }
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// Fetches a single terminal. TPI is joined into the path as given, so a null or empty TPI
        /// produces "/pac/terminals/".
        /// </summary>
        public Terminal GetTerminal(string TPI)
        {

            var request = new RestRequest("/pac/terminals/" + TPI, Method.GET);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");
            var client = new RestClient(HostAddress);

            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            if (LastResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                if (r is null || r == null)
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<Terminal>(JsonConvert.SerializeObject(r));
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Starts a payment on the terminal. Success is 201 Created, and it returns the requestId
        /// and location that GetTransactionData, VerifySignature and CancelTransaction need. Any
        /// other status gives null.
        /// </summary>
        public TransactionsResponse StartTransaction(string TPI, int Amount, ePSCurrency Currency = ePSCurrency.GBP, ePSTransactionType TransactionType = ePSTransactionType.SALE)
        {
            TransactionsRequest transactionsRequest = new TransactionsRequest
            {
                amount = Amount,
                currency = Currency.ToString(),
                transactionType = TransactionType.ToString()
            };


            var request = new RestRequest("/pac/terminals/" + TPI + "/transactions ", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");
            // RestSharp serializes transactionsRequest into the body. The property names become
            // the JSON keys.
            request.AddJsonBody(transactionsRequest);

            var client = new RestClient(HostAddress);

            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            // Only Created counts as success. A 200 response, for example, still returns null.
            if (LastResponse.StatusCode == System.Net.HttpStatusCode.Created)
            {
                if (r is null || r == null)
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<TransactionsResponse>(JsonConvert.SerializeObject(r));
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all transactions reported for the terminal, taken from the "transactions" key of
        /// the response object.
        /// </summary>
        public List<TransactionDetails> GetTransactions(string TPI)
        {

            var request = new RestRequest("/pac/terminals/" + TPI + "/transactions", Method.GET);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");
            var client = new RestClient(HostAddress);

            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            if (LastResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                if (r is null || r == null)
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<Transactions>(JsonConvert.SerializeObject(r)).transactions;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches the state and detail of one transaction by its requestId. Callers can call it
        /// repeatedly to follow the transaction until transactionResult is filled in.
        /// </summary>
        public TransactionDetails GetTransactionData(string TPI, string RequestID)
        {

            var request = new RestRequest("/pac/terminals/" + TPI + "/transactions/" + RequestID, Method.GET);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");
            var client = new RestClient(HostAddress);

            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            if (LastResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                if (r is null || r == null)
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<TransactionDetails>(JsonConvert.SerializeObject(r));
                }
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region DELETES

        /// <summary>
        /// Asks the terminal to cancel a transaction. It returns true only for 204 No Content and
        /// false for any other status, including 0 when the call never completed.
        /// </summary>
        public bool CancelTransaction(string TPI, string RequestID)
        {

            var request = new RestRequest("/pac/terminals/" + TPI + "/transactions/" + RequestID, Method.DELETE);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");
            var client = new RestClient(HostAddress);
            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            // The body is not parsed here, so LastResponseAsString still holds the text from the
            // previous call.
            LastResponse = (RestResponse)client.Execute(request);

           
            if (LastResponse.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                return false;
            }
            else
            {                
                return true;                
            }
        }

        #endregion

        #region POSTS

        /// <summary>
        /// Sends the merchant's accept or decline of a customer signature, using PUT. It returns
        /// true only when the status is 202 Accepted and the body holds a JSON object.
        /// </summary>
        public bool VerifySignature(string TPI, string RequestID, bool Accepted)
        {

            var request = new RestRequest("/pac/terminals/" + TPI + "/transactions/" + RequestID + "/signature", Method.PUT);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");

            VerifySignatureRequest verifySignatureRequest = new VerifySignatureRequest
            {
                accepted = Accepted
            };

            request.AddJsonBody(verifySignatureRequest);

            var client = new RestClient(HostAddress);
            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            if (LastResponse.StatusCode == System.Net.HttpStatusCode.Accepted)
            {
                // An Accepted response with an empty body is reported as false, even though the
                // status alone signals success.
                if (r is null || r == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }



        #endregion

        #region REPORTS

        /// <summary>
        /// Asks the terminal to produce a report of the given type. On 201 Created it returns the
        /// requestId needed by RequestReportData; otherwise it returns null.
        /// </summary>
        public TransactionsResponse RequestReport(string TPI, string ReportType)
        {

            var request = new RestRequest("/pac/terminals/" + TPI + "/reports", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");

            // A ReportRequest built from the caller's ReportType string, despite the variable
            // name.
            ReportRequest transactionsRequest = new ReportRequest
            {
                reportType = ReportType,
            };

            request.AddJsonBody(transactionsRequest);

            var client = new RestClient(HostAddress);
            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            if (LastResponse.StatusCode == System.Net.HttpStatusCode.Created)
            {
                if (r is null || r == null)
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<TransactionsResponse>(JsonConvert.SerializeObject(r));
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches a report by requestId and returns the body as raw JSON text rather than a typed
        /// object. It returns null unless the status is 200 and the body parses as a JSON object.
        /// </summary>
        public string RequestReportData(string TPI, string RequestID)
        {

            var request = new RestRequest("/pac/terminals/" + TPI + "/reports/" + RequestID, Method.GET);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-Type", "application/json; charset=UTF-8");
            request.AddHeader("Accept", "application/connect.v1+json; charset=UTF-8");
            var client = new RestClient(HostAddress);

            client.Authenticator = new HttpBasicAuthenticator(Username, APIKey);

            LastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            LastResponse = (RestResponse)client.Execute(request);

            dynamic r = ParseLastResponse();

            if (LastResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                if (r is null || r == null)
                {
                    return null;
                }
                else
                {
                    // Returns the original unindented content, not the indented copy stored in
                    // LastResponseAsString.
                    return LastResponse.Content;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion

        #endregion

    }
}
