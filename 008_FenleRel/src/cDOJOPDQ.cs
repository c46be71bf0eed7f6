using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenleRel
{
    /// <summary>The kinds of request a PDQ terminal takes (flags: a screen may allow several).</summary>
    [Flags]
    public enum ePDQTransactionType
    {
        /// <summary>
        /// Zero means no type. The others are single bits, so SALE | REFUND is 3.
        /// </summary>
        txnUNDEFINED = 0,
        txnSALE = 1,
        txnREFUND = 2,
        txnPREAUTH = 4
    }

    /// <summary>The card schemes a terminal reports.</summary>
    public enum ePSCardType
    {
        Undefined,
        Visa,
        Master_Card,
        Maestro,
        American_Express
    }

    /// <summary>
    /// The answer of a card terminal (DOJO) to one request: what was asked, the result and the card's
    /// and bank's details, as the terminal sends them.
    /// </summary>
    public class TransactionDetails
    {
        /// <summary>
        /// The string defaults make fields the terminal leaves out read as empty rather than null.
        /// A field it sends as null still becomes null.
        /// </summary>
        public string requestType { get; set; } = "";
        public string result { get; set; } = "";
        public string authCode { get; set; } = "";
        public string responseCode { get; set; } = "";
        public decimal amount { get; set; }
        public DateTime? responseTime { get; set; }
        public string txnNumber { get; set; } = "";
        public string merchantNumber { get; set; } = "";
        /// <summary>
        /// Holds an ePSCurrency value as a number, and stays GBP when the details carry no
        /// currency.
        /// </summary>
        public int currency { get; set; } = (int)ePSCurrency.GBP;
        public string cardType { get; set; } = "";
        public string cardEntry { get; set; } = "";
        public string maskedPAN { get; set; } = "";
        public DateTime? timeSent { get; set; }
        public string methodOfPayment { get; set; } = "";
        public string RRN { get; set; } = "";
        public string terminalID { get; set; } = "";
        public string merchant { get; set; } = "";
        public string PSREF { get; set; } = "";
        public decimal purchaseAmount { get; set; }
        public decimal cashbackAmount { get; set; }
        public decimal tip { get; set; }
        public string STAN { get; set; } = "";
        public string touchScreenAppVersion { get; set; } = "";
        public string signatureStatus { get; set; } = "";
        public string review { get; set; } = "";
    }

    public delegate void del_OnPDQNotification(IPaySense_PDQ Sender, string Msg);
    public delegate void del_OnPDQTransactionFinished(IPaySense_PDQ Sender, TransactionDetails TransDetails);
    public delegate void del_OnPDQConfirmSignature(IPaySense_PDQ Sender);
    public delegate void del_OnPDQException(IPaySense_PDQ Sender, Exception E);

    /// <summary>
    /// A card terminal (PDQ) at the desk: a request is started, the terminal reports its messages,
    /// may ask for the signature to be checked, and ends with the transaction's details.
    /// </summary>
    public interface IPaySense_PDQ
    {
        string Serial { get; }
        bool ShowTouchScreen { get; set; }
        bool Configured();
        string RequestSale(decimal Amount, ePSCurrency Currency, bool CNP);
        string RequestRefund(decimal Amount, ePSCurrency Currency, bool CNP);
        string RequestPreAuth(decimal Amount, ePSCurrency Currency, bool CNP);
        bool CancelCurrentRequest();
        void ConfirmSignature(bool Accepted);
        event del_OnPDQNotification OnGotNotificationMsg;
        event del_OnPDQTransactionFinished OnTransactionFinished;
        event del_OnPDQConfirmSignature OnConfirmSignature;
        event del_OnPDQException OnException;
    }

    /// <summary>
    /// The DOJO card terminal, a device on the practice's network reached at BaseAddress: a request is
    /// posted to {BaseAddress}/transactions (terminal, type, amount in minor units, currency, card not
    /// present) and answered with its requestId; {BaseAddress}/transactions/{requestId} is then asked
    /// (every PollInterval ms, on the screen's thread) until the request is COMPLETE, when its details
    /// are handed on; SIGNATURE_VERIFICATION asks the screen, whose answer is put to
    /// .../signature; a DELETE cancels the request.
    /// </summary>
    public class cDOJOPDQ : IPaySense_PDQ
    {
        /// <summary>
        /// A Windows Forms timer ticks on the thread running the screen's message loop, and Send is
        /// synchronous there. Each poll therefore holds that thread until the terminal answers or
        /// 30 s pass.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_poll = new System.Windows.Forms.Timer();
        private string m_requestID;
        private string m_lastNotification;
        private bool m_signatureAsked;

        public string BaseAddress { get; set; }
        public string TerminalID { get; set; }
        public int PollInterval { get { return m_poll.Interval; } set { m_poll.Interval = value; } }
        public string Serial { get { return TerminalID; } }
        public bool ShowTouchScreen { get; set; }

        public event del_OnPDQNotification OnGotNotificationMsg;
        public event del_OnPDQTransactionFinished OnTransactionFinished;
        public event del_OnPDQConfirmSignature OnConfirmSignature;
        public event del_OnPDQException OnException;

        public cDOJOPDQ(string BaseAddress, string TerminalID)
        {
            this.BaseAddress = BaseAddress;
            this.TerminalID = TerminalID;
            // Default poll interval, in milliseconds.
            m_poll.Interval = 250;
            m_poll.Tick += (s, e) => Poll();
        }

        public bool Configured() { return !string.IsNullOrEmpty(BaseAddress) && !string.IsNullOrEmpty(TerminalID); }

        public string RequestSale(decimal Amount, ePSCurrency Currency, bool CNP) { return Start("SALE", Amount, Currency, CNP); }
        public string RequestRefund(decimal Amount, ePSCurrency Currency, bool CNP) { return Start("REFUND", Amount, Currency, CNP); }
        public string RequestPreAuth(decimal Amount, ePSCurrency Currency, bool CNP) { return Start("PREAUTH", Amount, Currency, CNP); }

        /// <summary>
        /// Drops a trailing slash so the path's own slash is not doubled; a base address ending in
        /// '/' would otherwise give "//transactions".
        /// </summary>
        private string Url(string Path) { return BaseAddress.TrimEnd('/') + Path; }

        private string Start(string Type, decimal Amount, ePSCurrency Currency, bool CNP)
        {
            try
            {
                // The amount goes in minor units, rounded half to even: 12.34 gives 1234, and
                // 0.125 gives 12 (12.5 rounded to even). The currency is sent as its enum name.
                JObject answer = Send("POST", Url("/transactions"), new JObject
                {
                    ["terminalId"] = TerminalID, ["transactionType"] = Type, ["amount"] = (long)Math.Round(Amount * 100),
                    ["currency"] = Currency.ToString(), ["cardNotPresent"] = CNP
                });
                // A reply without requestId gives null here without an error, and the first tick
                // then stops the timer.
                m_requestID = (string)answer["requestId"];
                // Reset for each request so that the new request's first message and signature
                // prompt are raised.
                m_lastNotification = null;
                m_signatureAsked = false;
                // Starting again while a request runs replaces its ID, so the earlier request is
                // no longer polled or cancellable from here.
                m_poll.Start();
                return m_requestID;
            }
            catch (Exception E)
            {
                OnException?.Invoke(this, E);
                return null;
            }
        }

        /// <summary>Asks the terminal how the request stands and tells the screen.</summary>
        private void Poll()
        {
            if (m_requestID == null) { m_poll.Stop(); return; }
            // Stopped while the call and the handlers run: a handler that shows a dialog pumps
            // messages, and a running timer could then enter Poll again. The interval therefore
            // counts from the end of each poll.
            m_poll.Stop();
            try
            {
                JObject state = Send("GET", Url("/transactions/" + m_requestID), null);
                string note = (string)state["notification"];
                // Only a changed, non-empty message is raised; the same text on later polls is not
                // raised again.
                if (!string.IsNullOrEmpty(note) && note != m_lastNotification)
                {
                    m_lastNotification = note;
                    OnGotNotificationMsg?.Invoke(this, note);
                }
                switch ((string)state["status"])
                {
                    case "COMPLETE":
                        // Cleared before the event so its handler can start the next request. The
                        // timer stays stopped.
                        m_requestID = null;
                        OnTransactionFinished?.Invoke(this, state["details"].ToObject<TransactionDetails>());
                        return;
                    case "SIGNATURE_VERIFICATION":
                        // The screen is asked once per request, however many polls report this
                        // status.
                        if (!m_signatureAsked)
                        {
                            m_signatureAsked = true;
                            OnConfirmSignature?.Invoke(this);
                        }
                        // Any other status just polls again.
                        break;
                }
                m_poll.Start();
            }
            catch (Exception E)
            {
                // Any failure ends the polling for good. With the ID gone, CancelCurrentRequest
                // returns false.
                m_requestID = null;
                OnException?.Invoke(this, E);
            }
        }

        public bool CancelCurrentRequest()
        {
            if (m_requestID == null) return false;
            try
            {
                Send("DELETE", Url("/transactions/" + m_requestID), null);
                // The timer is stopped only after the DELETE succeeds. On a WebException polling
                // goes on and false is returned; other exceptions reach the caller.
                m_poll.Stop();
                m_requestID = null;
                return true;
            }
            catch (WebException) { return false; }
        }

        public void ConfirmSignature(bool Accepted)
        {
            try { Send("PUT", Url("/transactions/" + m_requestID + "/signature"), new JObject { ["accepted"] = Accepted }); }
            catch (Exception E) { OnException?.Invoke(this, E); }
        }

        /// <summary>
        /// One HTTP call with an optional JSON body. A status outside 2xx makes GetResponse throw a
        /// WebException. A blank reply gives an empty JObject, and a reply that is not a JSON
        /// object throws.
        /// </summary>
        private static JObject Send(string Method, string Address, JObject Body)
        {
            var request = (HttpWebRequest)WebRequest.Create(Address);
            request.Method = Method;
            // In milliseconds; applies to both GetRequestStream and GetResponse.
            request.Timeout = 30000;
            if (Body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(Body.ToString(Formatting.None));
                // Set before the request stream is opened, since headers cannot change once it is.
                request.ContentType = "application/json";
                using (Stream s = request.GetRequestStream())
                    s.Write(data, 0, data.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string text = reader.ReadToEnd();
                return text.Trim() == "" ? new JObject() : JObject.Parse(text);
            }
        }
    }
}
