using System;
using ClinicOffice;
using MailBee.ImapMail;

namespace PSMail
{
    public delegate void del_OnError(object Sender, string ErrorMsg);
    public delegate void del_OnProgress(object sender, int Position, int Max);

    /// <summary>
    /// One IMAP connection, logged in to one mail account (cEmailacc). Failures are reported through
    /// OnError and ErrorText rather than thrown.
    /// </summary>
    public class cIMAP : IDisposable
    {
        public event del_OnError OnError;
        public event del_OnProgress OnProgress;
        public event EventHandler OnDisconnected;

        public Imap Imap { get; } = new Imap();
        public long emailacc_id { get; private set; }
        public string ErrorText { get; private set; } = "";
        public bool IsLoggedIn { get { return Imap.IsLoggedIn; } }

        public bool Login(cEmailacc acc, out string ErrorMsg)
        {
            ErrorMsg = "";
            emailacc_id = acc.id;
            try
            {
                string proxy = AppGlobal.GetField("EmailProxyHost");
                if (proxy != "")
                    Imap.SetProxy(proxy, AppGlobal.GetIntField("EmailProxyPort"));
                Imap.Connect(acc.imap_server, acc.imap_port);
                Imap.Login(acc.username, acc.password);
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = "Unable to log in to " + acc.imap_server + ": " + ex.Message;
                Error(ErrorMsg);
                return false;
            }
        }

        public void Error(string ErrorMsg)
        {
            ErrorText = ErrorMsg;
            OnError?.Invoke(this, ErrorMsg);
        }

        public void Progress(int Position, int Max)
        {
            OnProgress?.Invoke(this, Position, Max);
        }

        public void Dispose()
        {
            try
            {
                Imap.Disconnect();
            }
            catch (Exception) { }
            Imap.Dispose();
            OnDisconnected?.Invoke(this, EventArgs.Empty);
        }
    }
}
