using Newtonsoft.Json;
using ZenleVo;
using RestSharp;
using RestSharp.Authenticators;
using System;

namespace FenleRel
{
    /// <summary>
    /// Paydoo_v1 Payment Service Provider supported by The Payment Gateway (thepaymentgateway.net)
    /// Implementation of thepaymentgateway.net acquisition interface into a Terminal V5 EPOS system
    /// </summary>
    public partial class cPaydoo_v1
    {
        // Process Transaction details that reference a previous Payment
        // Could be Refund, or further MIT. The Previous transaction will refer to a
        // Payment that has been previously Debited.
        private cPaydoo_v1_Result ProcessReferencedTransaction(string TransactionType, decimal Value, string PrevTransactionID, string CardTokenID)
        {
            // A fresh result object is created per call, so fields not set on a given path keep
            // their default values.
            cPaydoo_v1_Result PaydooResult = new cPaydoo_v1_Result();

            var request = new RestRequest("/payments", Method.POST, DataFormat.Json);
            request.AddHeader("Accept", "application/json");

            // Build JSON Object to pass
            _paydooRequest JSONRequest = new _paydooRequest();

            // Assign the Payd_Merchant ID to the JSON request object
            JSONRequest.payment.merchant_account_id.value = MerchantID;

            // Generate a Unique request_id GUID to pass with the request JSON
            // This must be unique for each request
            JSONRequest.payment.request_id = Guid.NewGuid().ToString();

            // Pass Merchant Tokenization flag = true
            JSONRequest.payment.card.merchant_tokenization_flag = true;

            // *NOTE* - It's not clear what to pass for the next 2 Elements - 
            // For now, use CI, Recurring
            JSONRequest.payment.periodic.periodic_type = "ci"; // Unknown
            JSONRequest.payment.periodic.sequence_type = "recurring"; // Unknown

            // Pass this set to SALE for Auth/SALE transaction
            JSONRequest.payment.transaction_type = TransactionType;

            // Set Base value for transaction
            JSONRequest.payment.requested_amount.value = Value;

            // And currency (Currency set from DB based on Configured POS Terminal Currency)
            JSONRequest.payment.requested_amount.currency = Currency;

            // Pass the Parent transaction ID for the transaction being processed here
            JSONRequest.payment.parent_transaction_id = PrevTransactionID;

            // Pass the Token ID for the card detail being processed
            JSONRequest.payment.card_token.token_id = CardTokenID;

            // And store the original passed request in m_lastRequestBody - for logging purposes
            m_lastRequestBody = JsonConvert.SerializeObject(JSONRequest, Formatting.Indented);

            // The body is the indented JSON already stored in m_lastRequestBody, so the logged
            // request body and the body sent are the same string.
            request.AddParameter("application/json", m_lastRequestBody, ParameterType.RequestBody);

            // And store the request (as a string for logging purposes)
            m_lastRequestAsString = JsonConvert.SerializeObject(request, Formatting.Indented);

            // Create the RestClient to connect to the Paydoo API
            var client = new RestClient(TestMode ? PAYDOO_TEST_URL : PAYDOO_URL);
            // Credentials are sent with HTTP Basic authentication on each request; the host is
            // switched between test and live by TestMode, so the same credentials go to whichever
            // endpoint is selected.
            client.Authenticator = new HttpBasicAuthenticator(Username, Password);

            // Execute the request on our Paydoo Client
            m_lastResponse = (RestResponse)client.Execute(request);

            // And parse into a local result object to determine if APISuccess=true
            var _PaydooResult = ParseLastResponse();

            // Assert APISuccess if the response Code (e.g. m_lastResponse.StatusCode)
            // was HTTP 200 (OK) or 201 (Created)
            PaydooResult.APISuccess =     ((m_lastResponse.StatusCode == System.Net.HttpStatusCode.OK) ||
                                            (m_lastResponse.StatusCode == System.Net.HttpStatusCode.Created)) ? true : false;

            // APISuccess only reflects the HTTP status code. A 200 response can still carry a
            // declined or failed transaction, which is checked separately below.
            if (PaydooResult.APISuccess)
            {
                // Only reached on HTTP 200/201; the payment state must be exactly "success" for
                // the transaction to count as approved. Any other state, including a missing one,
                // is reported through the status and error messages.
                PaydooResult.TransactionSuccess = (_PaydooResult != null) && (_PaydooResult.payment.transaction_state == "success");

                if (PaydooResult.TransactionSuccess)
                {
                    PaydooResult.StatusMsg = BuildStatusMsg(_PaydooResult);
                    // ParseLastResponse read the reply's hyphens as underscores; they are put back in
                    // the authorisation code, token and transaction id, so "ab-12" is stored as sent.
                    PaydooResult.AuthCode = cDBFuncs.ToString(_PaydooResult.payment.authorization_code).Replace('_', '-');
                    // When the card type cannot be read from the response, the literal
                    // "[Undetermined]" is stored so CardType is never null on a successful
                    // transaction.
                    PaydooResult.CardType = GetCardTypeFromJSON(_PaydooResult) ?? "[Undetermined]";
                    PaydooResult.CardTokenID = cDBFuncs.ToString(_PaydooResult.payment.card_token.token_id).Replace('_', '-');
                    PaydooResult.TransactionID = cDBFuncs.ToString(_PaydooResult.payment.transaction_id).Replace('_', '-');
                }
                else
                {
                    PaydooResult.StatusMsg = BuildStatusMsg(_PaydooResult);
                    PaydooResult.ErrorMsg = BuildErrorMsg(_PaydooResult);
                }
            }
            else
            {
                // API call has failed for some reason
                PaydooResult.StatusMsg = "REST API call failed";
                // The response is parsed before the status check, so error details are built from
                // whatever body came back, even on a failed call.
                PaydooResult.ErrorMsg = BuildErrorMsg(_PaydooResult);
            }

            // Return populated Result instance
            return PaydooResult;
        }
    }
}
