using Newtonsoft.Json;
using ZenleVo;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Net;
using ThePaymentGatewayPublicShared;

namespace FenleRel
{
public partial class cPaydoo_v1
  {
	/// <summary>
	/// Builds one card payment request from the instance fields, sends it and maps the reply.
	/// APISuccess covers the HTTP call only; TransactionSuccess is set only when the call itself
	/// succeeded.
	/// </summary>
	private cPaydoo_v1_Result ProcessTransaction(string TransactionType, decimal Value)
	{
		cPaydoo_v1_Result _Result = new cPaydoo_v1_Result();

		// This is the lowest level function that makes the actual API call to the Paydoo Gateway.	
		// First build the rest request
		RestRequest myRequest = new RestRequest("/payments", Method.POST);
		myRequest.AddHeader("Accept", "application/json");

		var paymentRequest = new _paydooRequest();

		// First add general request parameters
		paymentRequest.payment.merchant_account_id.value = MerchantID;
		// A fresh GUID per call, so a retry of the same payment is sent as a new request.
		paymentRequest.payment.request_id = Guid.NewGuid().ToString();

		// Optional merchant_tokenization_flag
		// This controls whether a Card Token is issued from the request, used later in MITs and REFs that you do not present the card data again.
		paymentRequest.payment.card.merchant_tokenization_flag = true;

		// Now add the Account Holder (Billing) Address
		if (CardHolder != null)
		{
			// Only the first and last name parts are sent; the other parts of the split are
			// discarded. With no CardHolder, both name fields are left unset.
			cString.SplitName(CardHolder, out string _, out string firstName, out _, out string lastName);

			paymentRequest.payment.account_holder.first_name = firstName;
			paymentRequest.payment.account_holder.last_name = lastName;
		}
		paymentRequest.payment.account_holder.address.street1 = Address1;
		paymentRequest.payment.account_holder.address.street2 = Address2;
		paymentRequest.payment.account_holder.address.city = City;
		paymentRequest.payment.account_holder.address.state = State;
		paymentRequest.payment.account_holder.address.postal_code = Postcode;
		paymentRequest.payment.account_holder.address.country = Country;

		// Add the card data
		string strCardType = CalcCardType().ToString();
		paymentRequest.payment.card.account_number = CardNumber;
		// The enum name from CalcCardType is sent lower-cased.
		paymentRequest.payment.card.card_type = strCardType.ToLower();
		paymentRequest.payment.card.card_security_code = CardCVV;
		paymentRequest.payment.card.expiration_month = CardExpiryMonth;
		paymentRequest.payment.card.expiration_year = CardExpiryYear;

		// Add Card Scheme
		paymentRequest.payment.periodic.periodic_type = "ci"; // Customer Initiated
		paymentRequest.payment.periodic.sequence_type = "first"; // First in CI series of transactions

		// Now finalise and send the request
		paymentRequest.payment.transaction_type = TransactionType;
		paymentRequest.payment.requested_amount.value = Value;
		paymentRequest.payment.requested_amount.currency = Currency;

		// Convert the request object to JSON
		m_lastRequestBody = JsonConvert.SerializeObject(paymentRequest, Formatting.Indented);
		myRequest.AddParameter("application/json", m_lastRequestBody, ParameterType.RequestBody);

		// Write the JSON request to the property before we execute
		m_lastRequestAsString = JsonConvert.SerializeObject(myRequest, Formatting.Indented);

		// Here we set the url and execute
		var client = new RestClient(TestMode ? PAYDOO_TEST_URL : PAYDOO_URL);
		client.Authenticator = new HttpBasicAuthenticator(Username, Password);
		m_lastResponse = (RestResponse)client.Execute(myRequest);

		var reply = ParseLastResponse();
		// Both 200 and 201 count as success; any other status, including a failed connection, is
		// treated as an API failure.
		_Result.APISuccess = m_lastResponse.StatusCode == HttpStatusCode.OK || m_lastResponse.StatusCode == HttpStatusCode.Created;
		if (_Result.APISuccess)
		{
			// Only the exact state "success" counts; any other value or casing is a decline.
			_Result.TransactionSuccess = reply != null && reply.payment.transaction_state == "success";
			if (_Result.TransactionSuccess)
			{
				_Result.StatusMsg = BuildStatusMsg(reply);
				// ParseLastResponse read the reply's hyphens as underscores; they are put back, so
				// the identifiers are stored as the gateway sent them.
				_Result.AuthCode = cDBFuncs.ToString(reply.payment.authorization_code).Replace('_', '-');

				// Get the coerced card type
				_Result.CardType = GetCardTypeFromJSON(reply) ?? strCardType;

				// Get the important transaction fields we want to record
				_Result.CardTokenID = cDBFuncs.ToString(reply.payment.card_token.token_id).Replace('_', '-');
				_Result.TransactionID = cDBFuncs.ToString(reply.payment.transaction_id).Replace('_', '-');
			}
			else
			{
				_Result.StatusMsg = BuildStatusMsg(reply);
				_Result.ErrorMsg = BuildErrorMsg(reply);
			}
		}
		else
		{
			_Result.StatusMsg = "REST API call failed";
			// The reply is still parsed on failure so any error text in the body can be reported.
			_Result.ErrorMsg = BuildErrorMsg(reply);
		}

		return _Result;
	}
}
}
