/*
 * Holds merchant credentials, a cardholder's address and card data for a payment gateway client
 * built on RestSharp, and keeps the last request and response so they can be inspected. The
 * constructor adds TLS 1.2 to the process-wide protocol set. CheckCardDetailsSpecified tests
 * whether the card fields are filled in. ParseLastResponse turns the stored response JSON into a
 * dynamic object and refreshes its readable text. TestConnection loads fixed card data, runs
 * ProcessPreAuth, and reports that call's success flag and error message.
 */
using System;
using System.Management.Instrumentation;
using System.Dynamic;
using System.Net;

using Newtonsoft.Json;

using RestSharp;

using ThePaymentGatewayInternal;
using ThePaymentGateway.Shared.Common;
using ZenleVo;
using ZenleVo.SolutionSettings;

namespace FenleRel
{
    public partial class cPaydoo_v1
    {
        public string MerchantID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string CardHolder { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public string State { get; set; }
        public string CardNumber { get; set; }
        public string CardCVV { get; set; }
        /// <summary>
        /// Zero means unset, so CheckCardDetailsSpecified fails until both expiry parts are above
        /// zero.
        /// </summary>
        public int CardExpiryMonth { get; set; } = 0;
        public int CardExpiryYear { get; set; } = 0;
        public string Country { get; set; } = "GB";
        public string Currency { get; set; } = "GBP";
        public bool TestMode { get; set; } = false;


        private RestResponse m_lastResponse = null;
        private string m_lastRequestBody = "";
        private string m_lastRequestAsString = "";
        private string m_lastResponseAsString = "";

        public RestResponse LastResponse
        {
            get
            {
                return m_lastResponse;
            }
        }
        public string LastRequestBody
        {
            get
            {
                return m_lastRequestBody;
            }
        }
        public string LastRequestAsString
        {
            get
            {
                return m_lastRequestAsString;
            }
        }
        public string LastResponseAsString
        {
            get
            {
                return m_lastResponseAsString;
            }
        }

        public cPaydoo_v1()
        {
            // The OR keeps every protocol that is already enabled, and the setting applies to the
            // whole process.
            ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12;
        }
        public bool CheckCardDetailsSpecified()
        {
            return !String.IsNullOrEmpty(CardHolder)
                    && !String.IsNullOrEmpty(CardNumber)
                    && !String.IsNullOrEmpty(CardCVV)
                    && CardExpiryMonth > 0
                    && CardExpiryYear > 0;
        }

        private dynamic ParseLastResponse()
        {
            // With no response or empty content, the method returns null and leaves
            // m_lastResponseAsString unchanged.
            if (m_lastResponse == null || String.IsNullOrEmpty(m_lastResponse.Content))
                return null;
            dynamic retval = null;
            try
            {
                // Hyphens become underscores so that keys such as "error-code" can be read as
                // dynamic members, for example retval.error_code.
                retval = JsonConvert.DeserializeObject(m_lastResponse.Content.Replace('-', '_'));
                //Make it a bit more readable
                m_lastResponseAsString = JsonConvert.SerializeObject(retval, Formatting.Indented).Replace('_', '-');
            }
            catch (Exception)
            {
                // If the JSON cannot be parsed, the raw content is kept as the readable text and
                // null is returned.
                m_lastResponseAsString = m_lastResponse.Content;
            }
            return retval;
        }

        public bool TestConnection(out String ErrorMsg)
        {
            ErrorMsg = "";
            // These values overwrite the instance's card fields, and they remain set after the
            // call.
            this.CardNumber = "4012000300001003";
            this.CardExpiryMonth = 1;
            this.CardExpiryYear = 2023;
            this.CardCVV = "003";
            var Response = ProcessPreAuth(1);
            if (!Response.APISuccess)
                ErrorMsg = Response.ErrorMsg;
            return Response.APISuccess;
        }
    }
}
