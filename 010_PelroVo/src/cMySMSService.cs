/*
 * Serves ISMSService through the SMS server's client. Each call opens an SMSClientWrapper with
 * Proxy and sends two credentials: the webcode held as Password and the numeric client ID held as
 * Username. It stores the returned eSMSResult in m_lastResultCode and its text in m_lastResult. A
 * failed call answers "ERROR", -1 or null, and the caller reads LastResult or LastResultCode for
 * the reason. CountryCode and Originator are used only by SendSMS.
 */
using System;
using PelroVo.SMSServer;
using ZenleVo;


namespace PelroVo
{
    public class cMySMSService: ISMSService
    {
        public string Username
        {
            // The ID is kept as an int, so the getter gives back the text of the number that
            // cDBFuncs.ToInt produced from what was set.
            get { return m_clientID.ToString(); }
            set { m_clientID = cDBFuncs.ToInt(value); }
        }

        public string Password
        {
            get { return m_webcode; }
            set { m_webcode = value; }
        }

        public string CountryCode { get; set; }
        public string Originator { get; set; }

        public System.Net.IWebProxy Proxy { get; set; }
        public cSMSConfig Config { get; } = new cSMSConfig();

        /// <summary>
        /// The SMS server's address. Empty uses the "SMSServer.ISMSServer" endpoint of the program's app.config.
        /// </summary>
        public static string ServerAddress { get; set; }

        /// <summary>
        /// The eSMSResult of the last call, cast to its numeric value.
        /// </summary>
        public int LastResultCode { get { return (int)m_lastResultCode; } }

        public string LastResult { get { return m_lastResult; } }


        //--------

        private string m_webcode = "";
        private int m_clientID;
        private string m_lastResult = "";
        private eSMSResult m_lastResultCode;


        public cMySMSService()
        {
        }
               

        public bool TestService()
        {
            // A credit query serves as the test: only its result code matters, and the balance is
            // dropped.
            using (SMSClientWrapper client = new SMSClientWrapper(Proxy))
            {
                double balance;
                m_lastResultCode = client.Client.GetCredits(m_webcode, m_clientID, out balance);
                m_lastResult = m_lastResultCode.ToString();
                return (m_lastResultCode == eSMSResult.Success);
            }
        }

        public double GetCredits()
        {
            using (SMSClientWrapper client = new SMSClientWrapper(Proxy))
            {
                double balance;
                m_lastResultCode = client.Client.GetCredits(m_webcode, m_clientID, out balance);
                m_lastResult = m_lastResultCode.ToString();
                if (m_lastResultCode == eSMSResult.Success)
                    return balance;
                // -1 marks failure, leaving the reason in LastResultCode and LastResult.
                return -1;
            }
        }

        public string SendSMS(string ToNumber, string Msg, string OptionalRef = "")
        {
            // The number is put in plus-prefixed form for CountryCode before it is checked, and an
            // invalid one fails here without contacting the server.
            ToNumber = cTelUtils.FormatWithPLUSPrefix(ToNumber, CountryCode);
            if (!cTelUtils.IsValidTelNum(ToNumber))
            {
                m_lastResultCode = eSMSResult.Invalid_Destination;
                m_lastResult = "Invalid SMS destination: " + ToNumber;
                return "ERROR";
            }

            string originator = this.Originator;
            // "USE_VMN" is swapped for a fixed number when the country is GB or IE; any other
            // country fails locally with Invalid_Originator.
            if (originator == "USE_VMN")
            {
                switch (this.CountryCode)         // see also: http://www.textanywhere.net/developers/reference/alphanumeric%20originator%20numbers
                {
                    case "GB": originator = "447860064162"; break;
                    case "IE": originator = "353861803113"; break;
                    default:
                        m_lastResultCode = eSMSResult.Invalid_Originator;
                        m_lastResult = "Invalid Originator: Cannot specify 'USE_VMN' for " + this.CountryCode;
                        return "ERROR";
                }
            }

            using (SMSClientWrapper client = new SMSClientWrapper(Proxy))
            {
                // In this call m_lastResult takes the server's own text through the out parameter
                // instead of the result name, and on success that text is the return value.
                m_lastResultCode = client.Client.SendSMS(m_webcode, m_clientID, CountryCode, originator, ToNumber, Msg, OptionalRef, out m_lastResult);
                return (m_lastResultCode == eSMSResult.Success ? m_lastResult : "ERROR");
            }
        }

        public string GetDeliveryStatus(string msg_id)
        {
            string ResultDetail = "";
            using (SMSClientWrapper client = new SMSClientWrapper(Proxy))
            {
                m_lastResultCode = client.Client.GetDeliveryStatus(m_webcode, m_clientID, msg_id, out ResultDetail);
                m_lastResult = m_lastResultCode.ToString();
                // Unlike SendSMS, this keeps the result name in m_lastResult, and the detail goes
                // back only on success.
                return (m_lastResultCode == eSMSResult.Success ? ResultDetail : "ERROR");
            }
        }

        public System.Data.DataTable GetSMSInbox(DateTime from_dt)
        {
            using (SMSClientWrapper client = new SMSClientWrapper(Proxy))
            {
                eSMSResult result;
                System.Data.DataTable msgs = client.Client.GetInboxSMS(m_webcode, m_clientID, from_dt, out result);
                m_lastResultCode = result;
                m_lastResult = m_lastResultCode.ToString();
                // A failed call gives null and drops whatever table came back.
                return (m_lastResultCode == eSMSResult.Success ? msgs : null);
            }
        }
    }
}
