/*
 * Serves ISMSService through the Twilio library. Initialize logs in with Username and Password,
 * loads the account's local incoming numbers into a map from number to SID, and picks a default
 * originator; it is retried on each call until one load succeeds. The Originator setter checks
 * values against that map, so the credentials must be set first. SendSMS checks the destination,
 * initializes, picks the originator and creates the message, answering with its SID or "ERROR".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Twilio.Clients;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Rest.Api.V2010.Account.Queue;
using Twilio.Types;
using ZenleVo;


namespace PelroVo
{
    public class cTwilioSMS : ISMSService
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string CountryCode { get; set; }
        public string Originator
        {
            get { return m_originator; }
            set
            {
                // The setter may contact Twilio, and if loading failed the map may lack the
                // number, in which case the setter throws.
                Initialize();
                if (!m_twilioPhoneNumbers.ContainsKey(value))
                    throw new Exception("cTwilioSMS.Originator: '" + value + "' not registered on this Twilio account");
                m_originator = value;
            }
        }

        /// <summary>
        /// Proxy is kept but not applied: Twilio's requests go through its own client.
        /// </summary>
        public System.Net.IWebProxy Proxy { get; set; }
        public cSMSConfig Config { get; } = new cSMSConfig();

        public string LastResult { get { return m_lastResult; } }
        public int LastResultCode { get { return m_lastResultCode; } }
        /// <summary>
        /// A copy of the keys, empty until a load succeeds; changing the copy does not touch the
        /// map.
        /// </summary>
        public List<string> TwilioPhoneNumbers
        {
            get
            {
                List<string> myList = new List<string>();
                foreach (var value in m_twilioPhoneNumbers.Keys)
                    myList.Add(value);
                return myList;
            }
        }

        //-----

        private string m_originator = "";
        private string m_lastResult = "";
        private int m_lastResultCode = -1;
        /// <summary>
        /// Keyed by the number text as PhoneNumber.ToString gives it, with the number's SID as the
        /// value.
        /// </summary>
        private Dictionary<string, string> m_twilioPhoneNumbers = new Dictionary<string, string>();
        /// <summary>
        /// Set only after a complete load, so a failed Initialize is tried again on the next call.
        /// </summary>
        private bool m_initialized = false;


        public cTwilioSMS()
        {
            Username = "";
            Password = "";
            CountryCode = "GB";
        }

        /// <summary>
        /// Lazy initialize settings
        /// </summary>
        private bool Initialize()
        {
            if (m_initialized)
                return true;

            // get Twilio phone numbers
            try
            {
                // Cleared first so that a retry after a partial load does not throw on duplicate
                // keys in Add.
                m_twilioPhoneNumbers.Clear();
                // TwilioClient.Init sets the library's global credentials, which serve both the
                // Read here and MessageResource.Create in SendSMS.
                Twilio.TwilioClient.Init(Username, Password);
                var numbers = Twilio.Rest.Api.V2010.Account.IncomingPhoneNumber.LocalResource.Read();
                foreach (var numberResult in numbers)
                    m_twilioPhoneNumbers.Add(numberResult.PhoneNumber.ToString(), numberResult.Sid);

                // An originator already set is kept if it is one of the numbers; otherwise the
                // first number is taken. With no numbers, the originator is left as it was.
                if (m_twilioPhoneNumbers.Count > 0)
                {
                    if (m_originator == "" || !m_twilioPhoneNumbers.ContainsKey(m_originator))
                        m_originator = m_twilioPhoneNumbers.Keys.First();
                }

                m_initialized = true;
                return true;
            }
            catch (Exception ex)
            {
                m_lastResult = ex.Message;
                m_lastResultCode = -1;
                return false;
            }
        }

        public bool TestService()
        {
            // True once the credentials worked and the numbers loaded; after that it returns true
            // without contacting Twilio.
            return Initialize();
        }

        public double GetCredits()
        {
            throw new NotImplementedException();
        }

        public string GetDeliveryStatus(string msg_id)
        {
            throw new NotImplementedException();
        }

        private void AutoSelectOriginator()
        {
            string number;
            // The switch runs before the check, so a country other than GB or CA throws even when
            // an originator is already chosen.
            switch (CountryCode)
            {
                // The per-country number is used only when it is registered on the account and
                // no originator was set or chosen in Initialize.
                case "GB": number = "+441632960123"; break;
                case "CA": number = "+12265550123"; break;
                default: throw new Exception("CountryCode not supported: " + CountryCode);
            }
            if (m_originator == "" && m_twilioPhoneNumbers.ContainsKey(number))
                m_originator = number;
        }

        public string SendSMS(string ToNumber, string Msg, string OptionalRef = "")
        {
            // Checked before Initialize, so a bad destination never contacts Twilio.
            ToNumber = cTelUtils.FormatWithPLUSPrefix(ToNumber, CountryCode);
            if (!cTelUtils.IsValidTelNum(ToNumber))
            {
                m_lastResult = "Invalid SMS destination: " + ToNumber;
                m_lastResultCode = -1;
                return "ERROR";
            }

            // A failed Initialize has already put its message in LastResult.
            if (!Initialize())
                return "ERROR";

            try
            {
                // This runs inside the try, so an unsupported country is recorded in LastResult
                // before being rethrown.
                AutoSelectOriginator();

                var to = new PhoneNumber(ToNumber);
                var from = new PhoneNumber(m_originator);
                var body = Msg;
                var message = MessageResource.Create(to, null, from, null, body, null, null, null, null, null,
                                        null, null, null, null, null, null, null, null);       // need to add each of these options if required
                // A non-null ErrorCode becomes LastResultCode, and LastResult takes Twilio's
                // message, or "Error code N" when there is none.
                if (message.ErrorCode != null)
                {
                    m_lastResult = (!string.IsNullOrEmpty(message.ErrorMessage)) ? message.ErrorMessage : "Error code " + message.ErrorCode.Value.ToString();
                    m_lastResultCode = message.ErrorCode.Value;
                    return "ERROR";
                }

                // On success the message SID is the return value, and LastResult is left
                // untouched.
                return message.Sid;
            }
            catch (Exception ex)
            {
                m_lastResult = ex.GetType().Name + ": " + ex.Message;
                m_lastResultCode = -1;
                throw;       // alert immediately to any exceptions
            }
        }
    }
}
