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

    /// <summary>A folder's attributes from the server's LIST reply, with the special-use ones (RFC 6154).</summary>
    [Flags]
    public enum FolderFlags
    {
        None = 0,
        Noselect = 1,
        HasChildren = 2,
        HasNoChildren = 4,
        Inbox = 8,
        Sent = 16,
        Drafts = 32,
        Junk = 64,
        Trash = 128,
        Archive = 256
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

    /// <summary>
    /// A folder of the server's list: its full name and its attributes, its last name part, its depth
    /// (1 at the top), whether the account is subscribed to it, and whether it is checked for new mail.
    /// </summary>
    public class Folder
    {
        public string Name { get; internal set; }
        public FolderFlags Flags { get; internal set; }
        public string FullName { get { return Name; } set { Name = value; } }
        public string ShortName { get; set; }
        public int Level { get; set; }
        public bool Subscribed { get; set; }
        public bool IncludeToReceive { get; set; }
    }

    /// <summary>The server's folders; FindParent gives the folder above one (FullName "" above the top).</summary>
    public class FolderCollection : List<Folder>
    {
        public Folder FindParent(Folder folder)
        {
            int i = folder.FullName.LastIndexOf(ImapClient.Delimiter, StringComparison.Ordinal);
            string parent = i < 0 ? "" : folder.FullName.Substring(0, i);
            return Find(f => f.FullName == parent) ?? new Folder { FullName = parent, ShortName = parent, Level = folder.Level - 1 };
        }
    }

    /// <summary>The hierarchy delimiter of the server last listed ("/" until one is).</summary>
    public static class ImapClient
    {
        public static string Delimiter { get; internal set; } = "/";
    }

    /// <summary>A message's place and headers in a folder's list.</summary>
    public class Envelope
    {
        public long Uid { get; internal set; }
        public Mime.EmailAddress From { get; internal set; }
        public string Subject { get; internal set; }
        public DateTime Date { get; internal set; }
        public SystemMessageFlags Flags { get; internal set; }
    }

    public class Imap : IDisposable
    {
        private readonly MailKit.Net.Imap.ImapClient m_client = new MailKit.Net.Imap.ImapClient();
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

        /// <summary>Every folder of the account's personal namespace, each marked when it is subscribed (LSUB).</summary>
        public FolderCollection DownloadFolders()
        {
            FolderNamespace ns = m_client.PersonalNamespaces[0];
            ImapClient.Delimiter = ns.DirectorySeparator.ToString();
            var subscribed = new HashSet<string>(m_client.GetFolders(ns, true).Select(f => f.FullName));
            var list = new FolderCollection();
            list.AddRange(m_client.GetFolders(ns).Select(f => new Folder
            {
                Name = f.FullName,
                ShortName = f.Name,
                Flags = ToFolderFlags(f.Attributes),
                Level = f.FullName.Split(f.DirectorySeparator).Length,
                Subscribed = subscribed.Contains(f.FullName)
            }));
            return list;
        }

        /// <summary>The personal namespace's prefix with its delimiter ("" when folders stand at the top).</summary>
        public string PersonalNamespace
        {
            get
            {
                FolderNamespace ns = m_client.PersonalNamespaces[0];
                return ns.Path == "" ? "" : ns.Path + ns.DirectorySeparator;
            }
        }

        public bool SubscribeFolder(string folderName)
        {
            m_client.GetFolder(folderName).Subscribe();
            return true;
        }

        public bool UnsubscribeFolder(string folderName)
        {
            m_client.GetFolder(folderName).Unsubscribe();
            return true;
        }

        private static FolderFlags ToFolderFlags(FolderAttributes a)
        {
            FolderFlags f = FolderFlags.None;
            if ((a & FolderAttributes.NoSelect) != 0) f |= FolderFlags.Noselect;
            if ((a & FolderAttributes.HasChildren) != 0) f |= FolderFlags.HasChildren;
            if ((a & FolderAttributes.HasNoChildren) != 0) f |= FolderFlags.HasNoChildren;
            if ((a & FolderAttributes.Inbox) != 0) f |= FolderFlags.Inbox;
            if ((a & FolderAttributes.Sent) != 0) f |= FolderFlags.Sent;
            if ((a & FolderAttributes.Drafts) != 0) f |= FolderFlags.Drafts;
            if ((a & FolderAttributes.Junk) != 0) f |= FolderFlags.Junk;
            if ((a & FolderAttributes.Trash) != 0) f |= FolderFlags.Trash;
            if ((a & FolderAttributes.Archive) != 0) f |= FolderFlags.Archive;
            return f;
        }

        /// <summary>The headers and flags of the selected folder's messages ("1:*" for all).</summary>
        public List<Envelope> DownloadEnvelopes(string messageIndexSet, bool indexIsUid)
        {
            var list = new List<Envelope>();
            if (m_selected.Count == 0)
                return list;
            foreach (var s in m_selected.Fetch(0, -1, MessageSummaryItems.UniqueId | MessageSummaryItems.Flags | MessageSummaryItems.Headers))
            {
                var from = MimeKit.InternetAddressList.TryParse(s.Headers[MimeKit.HeaderId.From] ?? "", out var addrs) ? addrs.Mailboxes.FirstOrDefault() : null;
                DateTimeOffset date;
                MimeKit.Utils.DateUtils.TryParse(s.Headers[MimeKit.HeaderId.Date] ?? "", out date);
                list.Add(new Envelope
                {
                    Uid = s.UniqueId.Id,
                    From = new Mime.EmailAddress(from?.Address ?? "", from?.Name ?? ""),
                    Subject = s.Headers[MimeKit.HeaderId.Subject] ?? "",
                    Date = date.LocalDateTime,
                    Flags = (SystemMessageFlags)((int)(s.Flags ?? MessageFlags.None) & 31)
                });
            }
            return list;
        }

        /// <summary>The whole message of the selected folder with this UID.</summary>
        public Mime.MailMessage DownloadEntireMessage(long index, bool indexIsUid)
        {
            return Mime.MailMessage.FromMimeMessage(m_selected.GetMessage(new UniqueId((uint)index)));
        }

        public bool DeleteFolder(string folderName)
        {
            m_client.GetFolder(folderName).Delete();
            return true;
        }

        /// <summary>Closes the selected folder; the connection stays.</summary>
        public void Clear()
        {
            if (m_selected != null && m_selected.IsOpen)
                m_selected.Close();
            m_selected = null;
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
