using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenleVo;
using RestSharp;
using System;
using System.Net;
using static FenleRel.cPS_ConnectE;

/*

    ConnectE API Doc (Account required):
    https://developers.paymentsense.com/docs/api/connect-e/

    Test Gateways:
    https://www.paymentsense.co.uk/developer/test-servers/
    Use testssl.com to check TLS v1.2.

    Description of ConnectE API & Process:
    ConnectE is a REST API which is used to setup payments.
    For a Card payment, a Sale, Refund or PreAuth transaction on card is
    the only step necessary for making a payment on a card through ConnectE.
    The CreateToken function is used for this and the transaction will be processed
    if the TransactionType is correctly chosen.
    For a Pre Auth on a card, the authorisation can be completed by capturing (collecting)
    the payment value using a Collection transaction. The process for this would be to
    perform a preauth on the card by selecting TransactionType = PreAuth using the ConnectE
    REST API (i.e. this CreateToken function), and then to complete the payment, to
    generate a new token using CreateToken with an additional parameter for the CrossRef
    pertaining to the previous PreAuth and selecting a transaction type of "Collection".
    Alternatively, an instant PreAuth can be done referring to an original CrossRef
    by using the ProcessCrossRefTransaction function.

*/

// ConnectE Version 1.2 using REST API
namespace FenleRel
{
    public class cPS_ConnectE
    {
        #region Enums

        /// <summary>
        /// Requests are made to the ConnectE session token endpoint whenever you create a new checkout session to take
        /// a new customer payment. A further access token is used by the function 'ProcessCrossRefTransaction' to
        /// pay an existing transaction using the cross-ref of an existing entry.
        /// Access tokens are stored in the browser for 30 minutes (mitigates the risk of duplicate transactions).
        /// To top up this period, submit your request within the 30 minute window.
        /// After 30 minutes the token will be invalid and will require a new one to be generated.
        /// </summary>
        public enum eTransactionType
        {
            // From Access Token Page:
            SALE,
            REFUND,
            PREAUTH,
            COLLECTION,
            VOID,
            RETRY
        }

        /// <summary>
        /// Values 400 and above mean the transaction never reached the gateway, except 500, where
        /// its outcome has to be checked separately.
        /// </summary>
        public enum eStatusCode
        {
            Successful = 0,                // The transaction was successful,
            Referred = 4,                   // The card issuer has parked the transaction awaiting contact with the customer before proceeding to authorise or decline the transaction,
            Declined = 5,                   // The transaction was declined by the card issuer or acquiring bank,
            Duplicate_Transaction = 20,     // The transaction which was processed was a duplicate. Ensure each transaction has a unique OrderId,
            Failed = 30,                    // Error executing transaction,
            Invalid_Request = 400,          // The request as failed validation by our servers and the transaction has not been submitted to the gateway. Possible causes for this are invalid transaction type or other data in the request,
            Issue_With_AccessToken = 401,   // The access token being used is not valid, the transaction has not been submitted to the gateway. This can be caused if the token has already been used or the 30 minute expiry time has elapsed,
            No_AccessToken_Supplied = 404,  // No access token has been supplied to Connect-E. Transaction has not been submitted to the gateway,
            Internal_Server_Error = 500     // There's been an error submitting the transaction, please check the REST API for the status of the transaction
        }
        #endregion

        /// <summary>
        /// Flag to show test environment is being used rather than live gateway.
        /// </summary>
        public bool UseTESTGateway { get; set; } = false;

        // This security enum setting allows modern encryption (TLS 1.2), which
        // is needed to be able to communicate with the new payment gateway.
        public cPS_ConnectE()
        {
            // Set up for TLS v1.2 explicitly, without disturbing other protocols already selected.
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Recomputed from Currency on every read.
        /// </summary>
        public int CurrencyCode { get { return cCountryUtils.LookupCurrencyNumber(Currency); } }

        /// <summary>Connect-E base addresses (settings), live and test.</summary>
        public static string CONNECT_E_LIVE_URL { get; set; } = "https://e.connect.paymentsense.cloud";
        public static string CONNECT_E_TEST_URL { get; set; } = "https://e.test.connect.paymentsense.cloud";

        private string CONNECT_E_URL
        {
            get
            {
                // UseTESTGateway is read on every request, so changing it switches later calls
                // between the test and live hosts.
                return UseTESTGateway ? CONNECT_E_TEST_URL : CONNECT_E_LIVE_URL;
            }
        }

        public string GatewayUsername { get; set; } = "";

        public string GatewayPassword { get; set; } = "";

        public string JWT_Key { get; set; } = "";

        public string Currency { get; set; } = "GBP"; //Set from Policy and used for token/currency code on ConnectE as well!

        /// <summary>
        /// Null until the first request has been made.
        /// </summary>
        public RestResponse LastResponse { get; private set; } = null;

        public string LastRequestAsString { get; private set; }

        public string LastResponseAsString { get; private set; }

        #region Held Cardholder Details

        private string m_cardholder_Address1 = "";

        private string m_cardholder_Address2 = "";

        private string m_cardholder_Address3 = "";

        private string m_cardholder_Address4 = "";

        private string m_cardholder_City = "";

        private string m_cardholder_State = "";

        private string m_cardholder_Postcode = "";

        private string m_cardholder_Email = "";

        #endregion

        /// <summary>
        /// Property names are lower camel case because Newtonsoft serialises them as written and
        /// they must match the JSON field names the gateway expects.
        /// </summary>
        internal class _createTokenRequest
        {
            public _createTokenRequest() { }

            public string gatewayUsername { get; set; }

            public string gatewayPassword { get; set; }

            public string currencyCode { get; set; }

            public string amount { get; set; }

            //See more details for this in the docstring at the top of this file:
            public string transactionType { get; set; }

            public string orderId { get; set; }

            public string orderDescription { get; set; }

            public string userAgent { get; set; }

            public string userEmailAddress { get; set; }

            public string userPhoneNumber { get; set; }

            public string userIpAddress { get; set; }

            public string userAddress1 { get; set; }

            public string userAddress2 { get; set; }

            public string userAddress3 { get; set; }

            public string userAddress4 { get; set; }

            public string userCity { get; set; }

            public string userState { get; set; }

            public string userPostcode { get; set; }

            public string userCountryCode { get; set; }

            /// <summary>
            /// Never set here, so it is always serialised as false.
            /// </summary>
            public bool newTransaction { get; set; }

            /// <summary>
            /// Used only for COLLECTION (ie. taking a PreAuth off) or VOID transaction types - refers back to an earlier CrossRef cell entry in the DB.
            /// </summary>
            public string crossReference { get; set; }
        }

        /// <summary>
        /// Holds the cardholder details sent with subsequent token requests.
        /// </summary>
        /// <param name="Add1">Address1</param>
        /// <param name="Add2">Address2</param>
        /// <param name="Add3">Address3</param>
        /// <param name="Add4">Address4</param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Postcode"></param>
        /// <param name="Email"></param>
        public void SetupCardHolder(string Add1, string Add2, string Add3, string Add4, string City, string State, string Postcode, string Email)
        {
            // Stores the values as given, null included; nothing is validated until the gateway
            // receives them.
            m_cardholder_Address1 = Add1;
            m_cardholder_Address2 = Add2;
            m_cardholder_Address3 = Add3;
            m_cardholder_Address4 = Add4;
            m_cardholder_City = City;
            m_cardholder_State = State;
            m_cardholder_Postcode = Postcode;
            m_cardholder_Email = Email;
        }

        /// <summary>
        /// Used in all cases where a transaction is to be made on ConnectE.
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="TransactionType"></param>
        /// <param name="OrderId"></param>
        /// <param name="OrderDescription"></param>
        /// <param name="UsingCrossRef">Not used for sale/refund/preauth, for collection/void only</param>
        /// <returns></returns>
        public string CreateToken(decimal Amount, eTransactionType TransactionType, string OrderId, string OrderDescription, string UsingCrossRef = null)
        {
            // Every call creates a new access token, and each token is for one transaction; a
            // token that has been used or has passed its expiry is rejected with status 401.
            RestRequest lRequest = new RestRequest("/v1/access-tokens", Method.POST);
            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddHeader("Authorization", JWT_Key);
            lRequest.AddHeader("Content-Type", "application/json; charset=UTF-8");
            lRequest.AddHeader("Accept", "application/json; charset=UTF-8");

            _createTokenRequest lReqInfo = new _createTokenRequest()
            {
                gatewayUsername = GatewayUsername,
                gatewayPassword = GatewayPassword,
                currencyCode = CurrencyCode.ToString(),
                amount = ((int)(Amount * 100)).ToString(),
                transactionType = TransactionType.ToString(),
                orderId = OrderId,
                orderDescription = OrderDescription,
                userAddress1 = m_cardholder_Address1,
                userAddress2 = m_cardholder_Address2,
                userAddress3 = m_cardholder_Address3,
                userAddress4 = m_cardholder_Address4,
                userCity = m_cardholder_City,
                userState = m_cardholder_State,
                userPostcode = m_cardholder_Postcode,
                userEmailAddress = m_cardholder_Email,
                crossReference = UsingCrossRef
            };

            lRequest.AddJsonBody(lReqInfo);

            RestClient lClient = new RestClient(CONNECT_E_URL);
            LastRequestAsString = JsonConvert.SerializeObject(lRequest, Newtonsoft.Json.Formatting.Indented);
            // Execute is synchronous; LastResponse is replaced on every call, so it and
            // LastRequestAsString only ever describe the most recent request made through this
            // instance.
            LastResponse = (RestResponse)lClient.Execute(lRequest);
            // ParseLastResponse rethrows if the body is not a JSON object, so a non-JSON reply
            // surfaces as an exception from here rather than as a null result.
            object lResponseObj = ParseLastResponse();
            // Both a non-200 status and an empty body give null; the caller can read LastResponse
            // and LastResponseAsString to tell these apart.
            if (HttpStatusCode.OK != LastResponse.StatusCode || null == lResponseObj)
            {
                return null;
            }
            else
            {
                // Only the token Id is returned; expiresAt is read but discarded.
                _accessToken t = JsonConvert.DeserializeObject<_accessToken>(LastResponse.Content);
                return t.Id;
            }
        }

        public ConnectE_PaymentInfo GetPaymentInfo(string AccessToken)
        {
            // The access token forms part of the path, so it must be the Id returned by
            // CreateToken for the payment being queried.
            RestRequest lRequest = new RestRequest("/v1/payments/" + AccessToken, Method.GET);
            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddHeader("Authorization", JWT_Key);
            lRequest.AddHeader("Content-Type", "application/json; charset=UTF-8");
            lRequest.AddHeader("Accept", "application/json; charset=UTF-8");

            RestClient lClient = new RestClient(CONNECT_E_URL);
            LastRequestAsString = JsonConvert.SerializeObject(lRequest, Newtonsoft.Json.Formatting.Indented);
            LastResponse = (RestResponse)lClient.Execute(lRequest);
            object lResponseObj = ParseLastResponse();
            if (HttpStatusCode.OK != LastResponse.StatusCode || null == lResponseObj)
            {
                return null;
            }
            else
            {
                // statusCode holds the gateway result; GetStatusCodeDesc turns it into text once
                // it is cast to eStatusCode.
                ConnectE_PaymentInfo pi = JsonConvert.DeserializeObject<ConnectE_PaymentInfo>(LastResponse.Content);
                return pi;
            }
        }

        /// <summary>
        /// Mirrors the access-token response; only Id is used by CreateToken.
        /// </summary>
        internal class _accessToken
        {
            public string Id { get; set; }

            public int expiresAt { get; set; }
        }

        public ConnectE_CrossRefResult ProcessCrossRefTransaction(string AccessToken, string CrossRef)
        {
            // The token in the path must be created for the transaction that will charge against
            // CrossRef; the body carries only the reference.
            RestRequest lRequest = new RestRequest("/v1/cross-reference-payments/" + AccessToken, Method.POST);
            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddHeader("Authorization", JWT_Key);
            lRequest.AddHeader("Content-Type", "application/json; charset=UTF-8");
            lRequest.AddHeader("Accept", "application/json; charset=UTF-8");

            _processCrossRefRequest lReqInfo = new _processCrossRefRequest()
            {
                crossReference = CrossRef,
                cv2 = null
            };

            lRequest.AddJsonBody(lReqInfo);

            RestClient lClient = new RestClient(CONNECT_E_URL);
            LastRequestAsString = JsonConvert.SerializeObject(lRequest, Newtonsoft.Json.Formatting.Indented);
            LastResponse = (RestResponse)lClient.Execute(lRequest);
            object lResponseObj = ParseLastResponse();
            if (HttpStatusCode.OK != LastResponse.StatusCode || null == lResponseObj)
            {
                return null;
            }
            else
            {
                ConnectE_CrossRefResult response = JsonConvert.DeserializeObject<ConnectE_CrossRefResult>(LastResponse.Content);
                return response;
            }
        }

        /// <summary>
        /// Parses the content of the last response as JSON and keeps an indented copy
        /// in LastResponseAsString (the raw content if it cannot be parsed).
        /// </summary>
        /// <returns></returns>
        private object ParseLastResponse()
        {
            // A missing response or empty body returns null without touching LastResponseAsString.
            if (null == LastResponse || string.IsNullOrEmpty(LastResponse.Content))
            {
                return null;
            }
            object lResponse = null;
            try
            {
                // JObject.Parse accepts only a JSON object; a top-level array or plain text throws
                // and falls through to the catch below.
                lResponse = JObject.Parse(LastResponse.Content);
                LastResponseAsString = JsonConvert.SerializeObject(lResponse, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception)
            {
                // The raw body is kept so the failing reply can still be inspected after the
                // exception has propagated.
                LastResponseAsString = LastResponse.Content;
                // Rethrowing rather than returning null means callers never see a half-parsed
                // result.
                throw;
            }
            return lResponse;
        }

        /// <summary>
        /// Body for a cross-reference payment; both names must match the gateway's JSON fields.
        /// </summary>
        internal class _processCrossRefRequest
        {
            public string crossReference { get; set; }

            public string cv2 { get; set; }
        }

        /// <summary>
        /// Codes not defined in eStatusCode fall to the default and give "Unknown status".
        /// </summary>
        public static string GetStatusCodeDesc(eStatusCode Code)
        {
            switch (Code)
            {
                case eStatusCode.Successful:
                    return "The transaction was successful";
                case eStatusCode.Referred:
                    return "Transaction referred. The card issuer has parked the transaction awaiting contact with the customer before proceeding to authorise or decline the transaction.";
                case eStatusCode.Declined:
                    return "The transaction was declined by the card issuer or acquiring bank.";
                case eStatusCode.Duplicate_Transaction:
                    return "The transaction which was processed was a duplicate. Ensure each transaction has a unique OrderId.";
                case eStatusCode.Failed:
                    return "Error executing transaction.";
                case eStatusCode.Invalid_Request:
                    return "The request as failed validation by our servers and the transaction has not been submitted to the gateway. Possible causes for this are invalid transaction type or other data in the request.";
                case eStatusCode.Issue_With_AccessToken:
                    return "The access token being used is not valid, the transaction has not been submitted to the gateway. This can be caused if the token has already been used or the 30 minute expiry time has elapsed.";
                case eStatusCode.No_AccessToken_Supplied:
                    return "No access token has been supplied to Connect-E. Transaction has not been submitted to the gateway.";
                case eStatusCode.Internal_Server_Error:
                    return "There's been an error submitting the transaction, please check the REST API for the status of the transaction.";
                default:
                    return "Unknown status";
            }
        }       

    } // class cPS_ConnectE

    /// <summary>
    /// Filled by deserialising the payment response; fields absent from the JSON keep their
    /// defaults, so statusCode reads 0 (Successful) if the gateway omits it.
    /// </summary>
    [Serializable]
    public class ConnectE_PaymentInfo
    {           
        public string transactionDateTime { get; set; }

        public int statusCode { get; set; }

        public string message { get; set; }

        public string crossReference { get; set; }

        public string authCode { get; set; }

        public string cardNumber { get; set; }

        public string cardName { get; set; }

        public string expiryDate { get; set; }

        public string cardType { get; set; }

    }

    /// <summary>
    /// As with the payment info, a missing statusCode deserialises to 0, which maps to Successful.
    /// </summary>
    [Serializable]
    public class ConnectE_CrossRefResult
    {
        public int statusCode { get; set; }           

        public string authCode { get; set; }

        public string message { get; set; }
    }

} // namespace FenleRel
