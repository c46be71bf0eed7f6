/*
 * Serves ISMSService through the gateway's SOAP Service class. Each call creates a Service and
 * gives it Proxy, Username and Password. GetResultCode turns the text reply into a number and
 * GetResultText turns that number into a message; code 1 is success, and -1 marks a local failure
 * or an unreadable reply. SendSMS normalizes and checks the destination, then lets
 * CalcOriginatorType decide how Originator is sent, or whether the send is refused before any
 * call. Set_Uid, Set_PW and Send let older callers drive the same properties and SendSMS.
 */
using System;
using System.Net;
using PelroVo.net.textapp.www;
using ZenleVo;


namespace PelroVo
{
    public class cTextAnywhereSMS: ISMSService
    {
        /// <summary>
        /// Classes an originator for SendSMS: the first three values choose how it is sent, and the
        /// three Invalid_ values make the send fail locally.
        /// </summary>
        public enum eTextAnywhereOriginator
        {
            Text = 0,
            Email = 1,
            Mobile = 2,
            Invalid_Email_NonUK = 3,
            Invalid_Mobile_NonUK = 4,
            Invalid_Telephone = 5
        }

        //----------- INTERFACE IMPLEMENTATION ---------------

        public string Username { get; set; }
        public string Password { get; set; }
        public string CountryCode { get; set; }
        public string Originator { get; set; }

        public IWebProxy Proxy { get; set; }
        public cSMSConfig Config { get; } = new cSMSConfig();

        public string LastResult { get { return m_lastResult; } }
        /// <summary>
        /// The gateway's code from the last reply, or -1 for a failure found locally, an exception,
        /// or a reply with no readable code.
        /// </summary>
        public int LastResultCode { get { return m_lastResultCode; } }

        //-------PRIVATE MEMBERS --------

        private string m_lastResult = "";
        /// <summary>
        /// -1 until a call has been made.
        /// </summary>
        private int m_lastResultCode = -1;

        //-------- CTOR -------------

        public cTextAnywhereSMS()
        {
            this.Username = "";
            this.Password = "";
            // GB is the default country, used both to format destinations and in
            // CalcOriginatorType.
            this.CountryCode = "GB";
            this.Originator = "NOREPLY";
        }

        //----------- THE OLDER SETTERS AND SEND OF THE MESSAGE CENTRE (frmSendSMS) ---------------

        private string m_key;
        private bool m_debug;

        /// <summary>
        /// The gateway's API key, a credential of the service kept for the calls as Set_Uid and
        /// Set_PW keep theirs.
        /// </summary>
        public void Set_Key(string Key)
        {
            m_key = Key;
        }

        /// <summary>
        /// These write the same properties the interface members use, so either style of setup
        /// reaches SendSMS.
        /// </summary>
        public void Set_Uid(string Uid) { Username = Uid; }
        public void Set_PW(string PW) { Password = PW; }
        public void Set_Debug(bool Debug) { m_debug = Debug; }

        /// <summary>
        /// Same text as LastResult, read by the older callers after Send.
        /// </summary>
        public string ResultDescription { get { return m_lastResult; } }

        /// <summary>
        /// Sends through SendSMS: 1 when sent, -1 otherwise, with the gateway's answer in
        /// ResultDescription. ReplyTo, when given, is the originator the replies go to.
        /// </summary>
        public int Send(string ToNumber, string Msg, bool ReturnCSVString, bool Test, string ReplyTo = "")
        {
            // A given ReplyTo replaces Originator for this send and for every later send on the
            // instance.
            if (!String.IsNullOrEmpty(ReplyTo))
                Originator = ReplyTo;
            // SendSMS answers "SUCCESS" or "ERROR", so only "ERROR" maps to -1; exceptions from
            // SendSMS pass through to the caller.
            return SendSMS(ToNumber, Msg) == "ERROR" ? -1 : 1;
        }

        //-------------


        public bool TestService()
        {
            // Runs the gateway's test send with a fixed reference, sender text, destination and
            // body; the account counts as working only when the reply code is 1.
            using (PelroVo.net.textapp.www.Service client = new PelroVo.net.textapp.www.Service())
            {
                client.Proxy = this.Proxy;
                // Originator type 1 here is the same text type that SendSMS uses for plain names.
                string res = client.TestSendSMS(true, this.Username, this.Password, "ClientRef", "MsgRef", "SMS Test", "+447700900123",
                                                    "Test Message", 72, 2, 1, "", "");
                m_lastResultCode = GetResultCode(res);
                m_lastResult = GetResultText(m_lastResultCode);
                return (m_lastResultCode == 1);
            }
        }

        /// <summary>
        /// The checks run in order, so a string that is a valid email is never tested as a phone
        /// number. An email, or a number that IsUKMobileNumber accepts, is allowed only for a "GB"
        /// account. Any other valid telephone number is refused whatever the country, and
        /// everything else is treated as a text name. Example: an accepted UK mobile with
        /// aCountryCode "IE" gives Invalid_Mobile_NonUK.
        /// </summary>
        public static eTextAnywhereOriginator CalcOriginatorType(string aOriginator, string aCountryCode)
        {
            if (cString.ValidateEmail(aOriginator))
            {
                return ((aCountryCode == "GB") ? eTextAnywhereOriginator.Email : eTextAnywhereOriginator.Invalid_Email_NonUK);
            }
            else if (cTelUtils.IsUKMobileNumber(aOriginator, ""))
            {
                return ((aCountryCode == "GB") ? eTextAnywhereOriginator.Mobile : eTextAnywhereOriginator.Invalid_Mobile_NonUK);
            }
            else if (cTelUtils.IsValidTelNum(aOriginator))
            {
                return eTextAnywhereOriginator.Invalid_Telephone;
            }
            return eTextAnywhereOriginator.Text;
        }

        public string SendSMS(string ToNumber, string Msg, string OptionalRef = "")
        {
            // The destination is put in plus-prefixed form for CountryCode and checked before any
            // gateway call.
            ToNumber = cTelUtils.FormatWithPLUSPrefix(ToNumber, CountryCode);
            if (!cTelUtils.IsValidTelNum(ToNumber))
            {
                m_lastResult = "Invalid SMS destination: " + ToNumber;
                m_lastResultCode = -1;
                return "ERROR";
            }

            // The originator types used here are 1 for text, 2 for email and 4 for mobile. origStr
            // carries a text or mobile sender and origEmailOrMob an email one, while the other
            // stays empty.
            int originator_type = 1;        // Text
            string origStr = "";
            string origEmailOrMob = "";

            switch (CalcOriginatorType(this.Originator, this.CountryCode))
            {
                // Text names are cut to 11 characters, so "CompanyNameLtd" (14 characters) is sent
                // as "CompanyName".
                case eTextAnywhereOriginator.Text:      originator_type = 1; origStr = Originator;
                                                        if (origStr.Length > 11)
                                                            origStr = origStr.Substring(0, 11);
                                                        break;

                case eTextAnywhereOriginator.Email:     originator_type = 2; origEmailOrMob = Originator;
                                                        break;

                case eTextAnywhereOriginator.Mobile:    originator_type = 4; origStr = Originator;
                                                        break;

                // Each refusal returns "ERROR", with -1 and a reason, before any gateway call is
                // made.
                case eTextAnywhereOriginator.Invalid_Email_NonUK:
                    m_lastResult = "Invalid originator: email specified for non-UK account";
                    m_lastResultCode = -1;
                    return "ERROR";

                case eTextAnywhereOriginator.Invalid_Mobile_NonUK:
                    m_lastResult = "Invalid originator: UK mobile specified for non-UK account";
                    m_lastResultCode = -1;
                    return "ERROR";

                case eTextAnywhereOriginator.Invalid_Telephone:
                    m_lastResult = "Invalid originator: " + Originator;
                    m_lastResultCode = -1;
                    return "ERROR";
            }

            // Any exception leaves its type and message in LastResult and -1 in LastResultCode
            // before it is rethrown to the caller.
            try
            {
                using (PelroVo.net.textapp.www.Service client = new PelroVo.net.textapp.www.Service())
                {
                    client.Proxy = this.Proxy;
                    // OptionalRef goes as the client reference, while the message reference is
                    // always "MsgRef".
                    string res = client.SendSMS(true, Username, Password, OptionalRef, "MsgRef", origStr,
                                                ToNumber, Msg, 72, 2, originator_type, origEmailOrMob, "");
                    m_lastResultCode = GetResultCode(res);
                    m_lastResult = GetResultText(m_lastResultCode);
                    // On success the literal "SUCCESS" is returned, not an identifier from the
                    // reply.
                    return (m_lastResultCode == 1 ? "SUCCESS" : "ERROR");
                }
            }
            catch (Exception ex)
            {
                m_lastResult = ex.GetType().Name + ": " + ex.Message;
                m_lastResultCode = -1;
                throw;       // alert immediately to any exceptions
            }
        }

        public double GetCredits()
        {
            using (PelroVo.net.textapp.www.Service client = new PelroVo.net.textapp.www.Service())
            {
                client.Proxy = this.Proxy;
                // The reply is trimmed and its first four characters dropped before parsing, so
                // "#0# 125.5" becomes "125.5" and the method returns 125.5.
                string credits = client.GetCreditsLeft(true, Username, Password).Trim();
                credits = credits.Remove(0, 4).Trim();      // remove leading '#0# ' prefix
                double creditsNum = 0;
                try
                {
                    creditsNum = System.Convert.ToDouble(credits);
                }
                catch (Exception)
                {
                    creditsNum = -1;
                }
                return creditsNum;
            }
        }

        public string GetDeliveryStatus(string msg_id)
        {
            throw new NotImplementedException();
        }

        //--------


        private int GetResultCode(string res)
        {
            // The code is the text that cString.StrGetBetween finds between "#" marks. When that
            // text does not parse as an integer, including null, the result is -1, the same value
            // used for local failures.
            string sCode = cString.StrGetBetween(res, "#", "#");
            try
            {
                return Int32.Parse(sCode);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private string GetResultText(int code)
        {
            // Each known code becomes "#", the code, ": " and its text, so 204 gives "#204:
            // Insufficient credits"; 203 and 901 share the same text.
            switch (code)
            {
                // Codes 0 to 6 are general outcomes of a call, and 1 is the only code that SendSMS
                // and TestService treat as success.
                case 0: return "#" + code.ToString() + ": Authentication succeeded";
                case 1: return "#" + code.ToString() + ": Transaction OK";
                case 2: return "#" + code.ToString() + ": Transaction failure reason unknown";
                case 3: return "#" + code.ToString() + ": Transaction returns no result";
                case 4: return "#" + code.ToString() + ": Transaction returns too many results";
                case 5: return "#" + code.ToString() + ": Amount of transactions per second exceeded";
                case 6: return "#" + code.ToString() + ": Method in maintenance";
                // Codes 200 to 205 cover account and credit state.
                case 200: return "#" + code.ToString() + ": Account not found";
                case 201: return "#" + code.ToString() + ": User not authorised";
                case 202: return "#" + code.ToString() + ": IP address not found";
                case 203: return "#" + code.ToString() + ": Account suspended";
                case 204: return "#" + code.ToString() + ": Insufficient credits";
                case 205: return "#" + code.ToString() + ": Credits threshold reached";
                // Codes 301 to 329 mean a required parameter was not supplied.
                case 301: return "#" + code.ToString() + ": External login missing";
                case 302: return "#" + code.ToString() + ": Password missing";
                case 303: return "#" + code.ToString() + ": Client billing reference missing";
                case 304: return "#" + code.ToString() + ": Client message reference missing";
                case 305: return "#" + code.ToString() + ": Originator missing";
                case 306: return "#" + code.ToString() + ": Destination missing";
                case 307: return "#" + code.ToString() + ": Body missing";
                case 308: return "#" + code.ToString() + ": Reply data missing";
                case 309: return "#" + code.ToString() + ": Inbound service number missing";
                case 310: return "#" + code.ToString() + ": Premium inbound service shortcode missing";
                case 311: return "#" + code.ToString() + ": Validity is missing";
                case 312: return "#" + code.ToString() + ": ID(s) missing";
                case 313: return "#" + code.ToString() + ": Character set missing";
                case 314: return "#" + code.ToString() + ": Reply method missing";
                case 315: return "#" + code.ToString() + ": RBID missing";
                case 316: return "#" + code.ToString() + ": Reseller code missing";
                case 317: return "#" + code.ToString() + ": Organisation missing";
                case 318: return "#" + code.ToString() + ": Country id missing";
                case 319: return "#" + code.ToString() + ": First name missing";
                case 320: return "#" + code.ToString() + ": Last name missing";
                case 321: return "#" + code.ToString() + ": Email missing";
                case 322: return "#" + code.ToString() + ": New password missing";
                case 323: return "#" + code.ToString() + ": Primary application missing";
                case 324: return "#" + code.ToString() + ": External login to update missing";
                case 325: return "#" + code.ToString() + ": User type missing";
                case 326: return "#" + code.ToString() + ": User missing";
                case 327: return "#" + code.ToString() + ": Contact missing";
                case 328: return "#" + code.ToString() + ": Address1, Town or Postcode missing";
                case 329: return "#" + code.ToString() + ": Mobile phone number missing";
                // Codes 330 to 346 mean a parameter is longer than allowed.
                case 330: return "#" + code.ToString() + ": Client billing reference too long";
                case 331: return "#" + code.ToString() + ": Client message reference too long";
                case 332: return "#" + code.ToString() + ": Originator too long";
                case 333: return "#" + code.ToString() + ": Too many destinations";
                case 334: return "#" + code.ToString() + ": Body too long";
                case 335: return "#" + code.ToString() + ": Inbound service number too long";
                case 336: return "#" + code.ToString() + ": Inbound service keyword too long";
                case 337: return "#" + code.ToString() + ": Reseller code too long";
                case 338: return "#" + code.ToString() + ": Organisation too long";
                case 339: return "#" + code.ToString() + ": First name too long";
                case 340: return "#" + code.ToString() + ": Last name too long";
                case 341: return "#" + code.ToString() + ": Email too long";
                case 342: return "#" + code.ToString() + ": Password too long";
                case 343: return "#" + code.ToString() + ": New password too long";
                case 344: return "#" + code.ToString() + ": Address1 too long";
                case 345: return "#" + code.ToString() + ": Town too long";
                case 346: return "#" + code.ToString() + ": Postcode too long";
                // Codes 360 to 384 mean a value is in the wrong format, out of range, not found,
                // or in conflict.
                case 360: return "#" + code.ToString() + ": Originator in wrong format";
                case 361: return "#" + code.ToString() + ": Destination in wrong format";
                case 362: return "#" + code.ToString() + ": Validity out of range";
                case 363: return "#" + code.ToString() + ": Character set not found";
                case 364: return "#" + code.ToString() + ": Reply method not found";
                case 365: return "#" + code.ToString() + ": Method not found";
                case 366: return "#" + code.ToString() + ": Return CSV String not found";
                case 367: return "#" + code.ToString() + ": Country id not found";
                case 368: return "#" + code.ToString() + ": Reseller code not found";
                case 369: return "#" + code.ToString() + ": Primary application not found";
                case 370: return "#" + code.ToString() + ": Character set doesn't match body";
                case 371: return "#" + code.ToString() + ": Email address already in use";
                case 372: return "#" + code.ToString() + ": Email in wrong format";
                case 373: return "#" + code.ToString() + ": External login to use doesn't belong to reseller";
                case 374: return "#" + code.ToString() + ": There must be at least one owner per account";
                case 375: return "#" + code.ToString() + ": The mobile phone number could not be formatted";
                case 376: return "#" + code.ToString() + ": The land line phone number could not be formatted";
                case 377: return "#" + code.ToString() + ": The password must be different to existing one";
                case 380: return "#" + code.ToString() + ": Receive news not found";
                case 381: return "#" + code.ToString() + ": Receive billing email not found";
                case 382: return "#" + code.ToString() + ": Receive alert email not found";
                case 383: return "#" + code.ToString() + ": Receive alert sms not found";
                case 384: return "#" + code.ToString() + ": User type not found";
                case 399: return "#" + code.ToString() + ": Unknown error in processing the parameters";
                // Codes 900 and 901 cover white label credit and suspension states.
                case 900: return "#" + code.ToString() + ": White label credits threshold reached";
                case 901: return "#" + code.ToString() + ": Account suspended";
                // Any other code, including the -1 from an unreadable reply, gives text such as
                // "Unknown result code: -1".
                default: return "Unknown result code: " + code.ToString();
            }
        }

    }    // end of class
}        // end of ns
