using System;

namespace ZalvaDor
{
    /// <summary>
    /// A connection to Healthcode with an account's username, password and site. Making one signs
    /// on: it asks the Healthcode web service (cHCWebService, at the address its setting gives)
    /// for the insurer list, and throws when the service does not accept the account.
    /// </summary>
    public class ConnectionPRO
    {
        public HealthcodePRO Account { get; }
        public bool Live { get; }
        /// <summary>
        /// The service's reply to the sign-on: the insurer list.
        /// </summary>
        public string Insurers { get; }

        public ConnectionPRO(HealthcodePRO Account, bool Live)
        {
            this.Account = Account;
            this.Live = Live;
            var request = new cHCRequest
            {
                ServiceName = eServiceName.ListInsurers,
                RequestDate = DateTime.Now,
                SiteID = Account.SiteID,
                UserName = Account.UserName,
                Password = Account.Password,
                RequestorTransId = Guid.NewGuid().ToString("N")
            };
            var ws = new cHCWebService();
            if (!ws.ListInsurers(request.GenerateHCWSRequest()))
                throw new Exception(ws.LastResultAsString + (ws.LastErrors.Count > 0 ? ": " + string.Join("; ", ws.LastErrors) : ""));
            Insurers = ws.LastXMLResult;
        }
    }
}
