using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenleVo;
using RestSharp;

namespace FenleRel
{
   /// <summary>Class for working with the Paymentsense ConnectE API</summary>
   public class cPaySense_ConnectE
   {
      /// <summary>
      /// The member names are sent as text in the token request, so renaming one changes what the
      /// gateway receives.
      /// </summary>
      public enum eTransactionType
      {
         SALE,
         PREAUTH,
         REFUND,
         COLLECTION,
         VOID,
         RETRY,
      }

      #region Status_Codes
      /// <summary>
      /// Values below 400 are gateway transaction results; 400 and above describe Connect-E
      /// refusing or failing the request.
      /// </summary>
      public enum eStatusCode
      {
         /// <summary>The transaction was successful</summary>
         Successful = 0,
         /// <summary>Transaction referred. The card issuer has parked the transaction awaiting contact with the customer before proceeding to authorise or decline the transaction.</summary>
         Referred = 4,
         /// <summary>The transaction was declined by the card issuer or acquiring bank.</summary>
         Declined = 5,
         /// <summary>The transaction which was processed was a duplicate. Ensure each transaction has a unique OrderId.</summary>
         Duplicate_Transaction = 20,
         /// <summary>Error executing transaction.</summary>
         Failed = 30,
         /// <summary>The request as failed validation by our servers and the transaction has not been submitted to the gateway. Possible causes for this are invalid transaction type or other data in the request.</summary>
         Invalid_Request = 400,
         /// <summary>The access token being used is not valid, the transaction has not been submitted to the gateway. This can be caused if the token has already been used or the 30 minute expiry time has elapsed.</summary>
         Issue_With_AccessToken = 401,
         /// <summary>No access token has been supplied to Connect-E. Transaction has not been submitted to the gateway.</summary>
         No_AccessToken_Supplied = 404,
         /// <summary>There's been an error submitting the transaction, please check the REST API for the status of the transaction.</summary>
         Internal_Server_Error = 500,
      }
      #endregion

      /// <summary>
      /// Any value not named in eStatusCode falls through to "Unknown status" rather than throwing.
      /// </summary>
      public static string GetStatusCodeDesc( eStatusCode Code )
      {
         switch( Code )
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

      /// <summary>Setting this to true will send all requests to the test gateway</summary>
      public bool UseTESTGateway { get; set; } = false;

      /// <summary>set this to the GatewayUsername sent to you</summary>
      public string GatewayUsername { get; set; } = string.Empty;

      /// <summary>set this to the GatewayPassword sent to you</summary>
      public string GatewayPassword { get; set; } = string.Empty;

      /// <summary>set this to the JWT key sent to you</summary>
      public string JWT_Key { get; set; } = string.Empty;

      /// <summary>set this to the 3-character textual code for the currency you are using e.g. CAD, GBP etc</summary>
      public string Currency { get; set; } = "GBP";

      string m_cardholder_Address1 = string.Empty;
      string m_cardholder_Address2 = string.Empty;
      string m_cardholder_Address3 = string.Empty;
      string m_cardholder_Address4 = string.Empty;
      string m_cardholder_City = string.Empty;
      string m_cardholder_State = string.Empty;
      string m_cardholder_Postcode = string.Empty;
      string m_cardholder_Email = string.Empty;

      public int CurrencyCode
      {
         get
         {
            // Worked out from Currency on every read, so changing Currency changes the number sent
            // in the next token request.
            return cCountryUtils.LookupCurrencyNumber( Currency );
         }
      }

      private string CONNECT_E_URL
      {
         get
         {
            // Chosen per request, so UseTESTGateway can be changed between calls on the same
            // instance.
            return UseTESTGateway ? cPS_ConnectE.CONNECT_E_TEST_URL : cPS_ConnectE.CONNECT_E_LIVE_URL;
         }
      }

      public RestResponse LastResponse { get; private set; }

      public string LastRequestAsString { get; private set; }

      /// <summary>
      /// The response last sent from Connect-E, as indented JSON where it could be parsed
      /// </summary>
      public string LastResponseAsString { get; private set; }

      public cPaySense_ConnectE()
      {
         // Adds TLS 1.2 to the protocols already enabled instead of replacing them; this setting
         // is process-wide.
         System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
      }

      /// <summary>
      /// Parses Connect-E's response and turns it into a dynamic object
      /// </summary>
      private dynamic ParseLastResponse()
      {
         // A missing or empty body gives null, which callers treat like a non-200 reply.
         if( LastResponse == null || string.IsNullOrEmpty( LastResponse.Content ) )
         {
            return null;
         }

         dynamic d = null;
         try
         {
            d = JObject.Parse( LastResponse.Content );
            // Keep an indented copy of the response for inspection...
            LastResponseAsString = JsonConvert.SerializeObject( d, Formatting.Indented );
         }
         catch( Exception )
         {
            // Keeps the raw body for inspection when it is not valid JSON, then rethrows so the
            // caller still sees the parse error.
            LastResponseAsString = LastResponse.Content;
            throw;
         }

         return d;
      }

      public void SetupCardHolder( string Add1, string Add2, string Add3, string Add4, string City, string State, string Postcode, string Email )
      {
         // Stored on the instance and sent with every later CreateToken call until set again.
         m_cardholder_Address1   = Add1;
         m_cardholder_Address2   = Add2;
         m_cardholder_Address3   = Add3;
         m_cardholder_Address4   = Add4;
         m_cardholder_City       = City;
         m_cardholder_State      = State;
         m_cardholder_Postcode   = Postcode;
         m_cardholder_Email      = Email;
      }

      public string CreateToken( decimal Amount, eTransactionType TransactionType, string OrderId, string OrderDescription, string UsingCrossRef = null )
      {
         // Setup the REST client which will call Connect-E:
         var request = new RestRequest( "/v1/access-tokens", Method.POST );
         request.RequestFormat = DataFormat.Json;
         // The JWT key is sent as the whole Authorization value, with no scheme prefix added here.
         request.AddHeader( "Authorization", JWT_Key );
         request.AddHeader( "Content-Type", "application/json; charset=UTF-8" );
         request.AddHeader( "Accept", "application/json; charset=UTF-8" );

         // Define the fields to use with the request:
         _createTokenRequest RqObj = new _createTokenRequest()
         {
            gatewayUsername   = this.GatewayUsername,
            gatewayPassword   = this.GatewayPassword,
            currencyCode      = CurrencyCode.ToString(),
            amount            = ( ( int ) ( Amount * 100 ) ).ToString(),
            transactionType   = TransactionType.ToString(),
            orderId           = OrderId,
            orderDescription  = OrderDescription,
            userAddress1      = m_cardholder_Address1,
            userAddress2      = m_cardholder_Address2,
            userAddress3      = m_cardholder_Address3,
            userAddress4      = m_cardholder_Address4,
            userCity          = m_cardholder_City,
            userState         = m_cardholder_State,
            userPostcode      = m_cardholder_Postcode,
            userEmailAddress  = m_cardholder_Email,
            crossReference    = UsingCrossRef,
         };

         // Add the body to the request:
         request.AddJsonBody( RqObj );

         // Execute the request:
         var client = new RestClient( CONNECT_E_URL );
         // Reference loops are ignored because the RestRequest object refers back to itself.
         LastRequestAsString = JsonConvert.SerializeObject( request, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore } );
         // The cast assumes the client returns a RestResponse; another IRestResponse type would
         // throw here.
         LastResponse = ( RestResponse ) client.Execute( request );

         // Parse the JSON response to a dynamic object:
         dynamic result = ParseLastResponse();

         // Check the response status code coming back from Connect-E. Any code other than 200 (OK) probably means there was a problem.
         if( LastResponse.StatusCode != HttpStatusCode.OK || result == null )
         {
            // Null means no token was created; LastResponse and LastResponseAsString hold the
            // reason.
            return null;
         }

         // The body is read twice: once as a dynamic object for the check above, and once into the
         // typed token.
         return JsonConvert.DeserializeObject<_accessToken>( LastResponse.Content ).Id;
      }

      public cPaySense_ConnectE_PaymentInfo GetPaymentInfo( string AccessToken )
      {
         // The access token forms part of the URL path, so it must contain no characters that
         // would alter the path.
         var request = new RestRequest( "/v1/payments/" + AccessToken, Method.GET );
         request.RequestFormat = DataFormat.Json;
         request.AddHeader( "Authorization", JWT_Key );
         request.AddHeader( "Content-Type", "application/json; charset=UTF-8" );
         request.AddHeader( "Accept", "application/json; charset=UTF-8" );

         var client = new RestClient( CONNECT_E_URL );
         LastRequestAsString = JsonConvert.SerializeObject( request, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore } );
         LastResponse = ( RestResponse ) client.Execute( request );

         // Parse the JSON response to a dynamic object:
         dynamic result = ParseLastResponse();

         // Check the response status code coming back from Connect-E. Any code other than 200 (OK) probably means there was a problem.
         if( LastResponse.StatusCode != HttpStatusCode.OK || result == null )
         {
            // A non-200 reply or an empty body gives null, not an exception; a body that is not
            // JSON still throws from ParseLastResponse.
            return null;
         }

         return JsonConvert.DeserializeObject<cPaySense_ConnectE_PaymentInfo>( LastResponse.Content );
      }


      // Represents a request to create an access token:
      internal class _createTokenRequest
      {
         public string gatewayUsername { get; set; }
         public string gatewayPassword { get; set; }

         public string currencyCode { get; set; }
         public string amount { get; set; }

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
         /// Never set in CreateToken, so it is always sent as false.
         /// </summary>
         public bool newTransaction { get; set; }
         public string crossReference { get; set; }
      }

      // Represents an access token:
      internal class _accessToken
      {
         public string Id { get; set; }
         /// <summary>
         /// Read from the reply but not used; only Id is returned to callers.
         /// </summary>
         public int expiresAt { get; set; }
      }

      public cPaySense_ConnectE_CrossRefResult ProcessCrossRefTransaction( string AccessToken, string CrossRef )
      {
         // Setup the REST client which will call Connect-E:
         var request = new RestRequest( "/v1/cross-reference-payments/" + AccessToken, Method.POST );
         request.RequestFormat = DataFormat.Json;
         request.AddHeader( "Authorization", JWT_Key );
         request.AddHeader( "Content-Type", "application/json; charset=UTF-8" );
         request.AddHeader( "Accept", "application/json; charset=UTF-8" );

         // Define the fields to use with the request:
         _processCrossRefRequest RqObj = new _processCrossRefRequest()
         {
            crossReference    = CrossRef,
            cv2               = null,
         };

         // Add the body to the request:
         request.AddJsonBody( RqObj );

         // Execute the request:
         var client = new RestClient( CONNECT_E_URL );
         // Reference loops are ignored because the RestRequest object refers back to itself.
         LastRequestAsString = JsonConvert.SerializeObject( request, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore } );
         LastResponse = ( RestResponse ) client.Execute( request );

         // Parse the JSON response to a dynamic object:
         dynamic result = ParseLastResponse();

         // Check the response status code coming back from Connect-E. Any code other than 200 (OK) probably means there was a problem.
         if( LastResponse.StatusCode != HttpStatusCode.OK || result == null )
         {
            return null;
         }

         // A reply with 200 and a JSON body is taken as valid; the payment outcome is in the
         // returned result, not in the HTTP status.
         return JsonConvert.DeserializeObject<cPaySense_ConnectE_CrossRefResult>( LastResponse.Content );
      }

      // Represents a request to process a payment:
      internal class _processCrossRefRequest
      {
         public string crossReference { get; set; }
         public string cv2 { get; set; }
      }
   }
}
