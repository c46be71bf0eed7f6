// Stand-in for MailBee.NET's IMAP client (MailBee.ImapMail), with only the members the program calls.
// Each call is handed on to MailKit's ImapClient; the server is the one the account names.
using System;
using System.Collections.Generic;
using System.Linq;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;

namespace MailBee.ImapMail
{
    [Flags]
    public enum SystemMessageFlags
    {
        None = 0,
        Seen = 1,
        Answered = 2,
        Flagged = 4,
        Deleted = 8,
        Draft = 16
    }

    public enum MessageFlagAction
    {
        Add,
        Remove,
        Replace
    }

    /// <summary>The UIDs that a copy or move gave the messages in the target folder (UIDPLUS).</summary>
    public class UidPlusResult
    {
        public bool IsValid { get; internal set; }
        public long[] SrcUids { get; internal set; } = new long[0];
        public long[] DestUids { get; internal set; } = new long[0];

        internal void Set(UniqueIdMap map)
        {
            IsValid = map != null && map.Count > 0;
            SrcUids = map == null ? new long[0] : map.Source.Select(u => (long)u.Id).ToArray();
            DestUids = map == null ? new long[0] : map.Destination.Select(u => (long)u.Id).ToArray();
        }
    }

    public class Imap : IDisposable
    {
        private readonly ImapClient m_client = new ImapClient();
        private IMailFolder m_selected;

        public bool IsConnected { get { return m_client.IsConnected; } }
        public bool IsLoggedIn { get { return m_client.IsAuthenticated; } }

        /// <summary>Port 993 speaks TLS from the start; other ports use STARTTLS when the server offers it.</summary>
        public bool Connect(string serverName, int port)
        {
            m_client.Connect(serverName, port, port == 993 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable);
            return true;
        }

        /// <summary>Connections go through this HTTP proxy (CONNECT).</summary>
        public void SetProxy(string host, int port)
        {
            m_client.ProxyClient = new MailKit.Net.Proxy.HttpProxyClient(host, port);
        }

        public bool Login(string accountName, string password)
        {
            m_client.Authenticate(accountName, password);
            return true;
        }

        public bool SelectFolder(string folderName)
        {
            m_selected = m_client.GetFolder(folderName);
            m_selected.Open(FolderAccess.ReadWrite);
            return true;
        }

        private static IList<UniqueId> Uids(string uidSet)
        {
            return uidSet.Split(',').Select(s => new UniqueId(uint.Parse(s.Trim()))).ToList();
        }

        public bool CopyMessages(string uidSet, bool indexIsUid, string targetFolderName, UidPlusResult result)
        {
            var map = m_selected.CopyTo(Uids(uidSet), m_client.GetFolder(targetFolderName));
            result?.Set(map);
            return true;
        }

        public bool MoveMessages(string uidSet, bool indexIsUid, string targetFolderName, UidPlusResult result)
        {
            var map = m_selected.MoveTo(Uids(uidSet), m_client.GetFolder(targetFolderName));
            result?.Set(map);
            return true;
        }

        public bool SetMessageFlags(string uidSet, bool indexIsUid, SystemMessageFlags flags, MessageFlagAction action)
        {
            var f = (MessageFlags)(int)flags;
            var request = new StoreFlagsRequest(action == MessageFlagAction.Add ? StoreAction.Add : action == MessageFlagAction.Remove ? StoreAction.Remove : StoreAction.Set, f) { Silent = true };
            m_selected.Store(Uids(uidSet), request);
            return true;
        }

        /// <summary>Flags the messages deleted and expunges them.</summary>
        public bool DeleteMessages(string uidSet, bool indexIsUid)
        {
            SetMessageFlags(uidSet, indexIsUid, SystemMessageFlags.Deleted, MessageFlagAction.Add);
            m_selected.Expunge(Uids(uidSet));
            return true;
        }

        public bool UploadMessage(Mime.MailMessage msg, string folderName, UidPlusResult result)
        {
            var uid = m_client.GetFolder(folderName).Append(msg.ToMimeMessage());
            if (uid.HasValue && result != null)
                result.Set(new UniqueIdMap(new[] { UniqueId.Invalid }, new[] { uid.Value }));
            return true;
        }

        public bool Disconnect()
        {
            if (m_client.IsConnected)
                m_client.Disconnect(true);
            return true;
        }

        public void Dispose()
        {
            m_client.Dispose();
        }
    }
}
