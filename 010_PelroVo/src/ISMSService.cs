namespace PelroVo
{
    using System.Net;

    /// <summary>
    /// Common contract so messaging providers can be swapped; LastResultCode and LastResult
    /// describe only the most recent call, so read them straight after it.
    /// </summary>
    public interface ISMSService
    {
        string Username { get; set; }
        string Password { get; set; }
        /// <summary>
        /// The country code that the service expects for destination numbers
        /// </summary>
        string CountryCode { get; set; }
        /// <summary>
        /// The default sender originator value (for SMS messages that do not specify an originator)
        /// </summary>
        string Originator { get; set; }
        /// <summary>
        /// Proxy applies to the service's outbound web requests.
        /// </summary>
        IWebProxy Proxy { get; set; }
        /// <summary>
        /// The account's settings that callers read, such as LocaleSt.
        /// </summary>
        cSMSConfig Config { get; }
        /// <summary>
        /// The general result code from the last operation
        /// </summary>
        int LastResultCode { get; }
        /// <summary>
        /// The full result string from the last operation
        /// </summary>
        string LastResult { get; }
        bool TestService();
        double GetCredits();
        /// <summary>
        /// OptionalRef defaults to empty, so callers may omit it.
        /// </summary>
        string SendSMS(string ToNumber, string Msg, string OptionalRef = "");
        string GetDeliveryStatus(string msg_id);
    }
}
