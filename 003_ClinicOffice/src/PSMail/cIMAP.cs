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
        public event EventHandler OnLoggedIn;

        /// <summary>The account's folder list and folder access, shared by its connections (see cIMAPUserData).</summary>
        public cIMAPUserData UserData { get { return cIMAPUserData.For(emailacc_id); } }
        /// <summary>Which folders of the tree are open, by full name.</summary>
        public cExpandedFolders Expanded { get; } = new cExpandedFolders();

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
                // The folder list is read again after each log-in, so folders made on the server since show.
                UserData.Folders = null;
                OnLoggedIn?.Invoke(this, EventArgs.Empty);
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = "Unable to log in to " + acc.imap_server + ": " + ex.Message;
                Error(ErrorMsg);
                return false;
            }
        }

        /// <summary>Subscribes the account to the folder on the server; the e-mail frame then lists it (emailifolders).</summary>
        public bool FolderSubscribe(string FullName)
        {
            return SetSubscribed(FullName, true);
        }

        /// <summary>Ends the subscription on the server; the e-mail frame no longer lists the folder.</summary>
        public bool FolderUnsubscribe(string FullName)
        {
            return SetSubscribed(FullName, false);
        }

        private bool SetSubscribed(string FullName, bool Subscribed)
        {
            try
            {
                if (Subscribed)
                    Imap.SubscribeFolder(FullName);
                else
                    Imap.UnsubscribeFolder(FullName);
                Folder f = UserData.Folders?.Find(x => x.FullName == FullName);
                if (f != null)
                    f.Subscribed = Subscribed;
                if (Subscribed)
                    AppGlobals.gEmailSystem.m_EmailsystCache.AddFolder(emailacc_id, FullName, f == null ? 0 : (int)f.Flags);
                else
                    AppGlobals.gEmailSystem.m_EmailsystCache.RemoveFolder(emailacc_id, FullName);
                return true;
            }
            catch (Exception ex)
            {
                Error("Unable to " + (Subscribed ? "subscribe to " : "unsubscribe from ") + FullName + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>Writes the folder access set since the last save; gives how many folders changed.</summary>
        public int SaveChanges()
        {
            return UserData.SaveFolderAccess();
        }

        /// <summary>The prefix of the account's own folders ("" when they stand at the top).</summary>
        public static string GetIMAPFolderPrefix(string[] Namespaces)
        {
            return Namespaces == null || Namespaces.Length == 0 ? "" : Namespaces[0];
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
