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
    /// <summary>A folder's attributes as the server lists them.</summary>
    [Flags]
    public enum FolderFlags
    {
        None = 0,
        Noselect = 1,
        HasChildren = 2,
        HasNoChildren = 4,
        Drafts = 8,
        Sent = 16,
        Trash = 32,
        Junk = 64,
        Archive = 128,
        Flagged = 256,
        All = 512
    }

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

    public class Folder
    {
        public string Name { get { return FullName; } }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        /// <summary>0 for a top folder, 1 for its sub-folders, and so on.</summary>
        public int Level { get; set; }
        public FolderFlags Flags { get; set; }
    }

    public class FolderCollection : List<Folder>
    {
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

        /// <summary>Milliseconds a command may take.</summary>
        public int Timeout { get { return m_client.Timeout; } set { m_client.Timeout = value; } }
        public bool IsConnected { get { return m_client.IsConnected; } }
        public bool IsLoggedIn { get { return m_client.IsAuthenticated; } }

        /// <summary>Port 993 speaks TLS from the start; other ports use STARTTLS when the server offers it.</summary>
        public bool Connect(string serverName, int port)
        {
            m_client.Connect(serverName, port, port == 993 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable);
            return true;
        }

        public bool Login(string accountName, string password)
        {
            m_client.Authenticate(accountName, password);
            return true;
        }

        public FolderCollection DownloadFolders()
        {
            var result = new FolderCollection();
            var root = m_client.GetFolder(m_client.PersonalNamespaces[0]);
            AddFolders(root, 0, result);
            return result;
        }

        private static void AddFolders(IMailFolder parent, int level, FolderCollection result)
        {
            foreach (var f in parent.GetSubfolders(false))
            {
                result.Add(new Folder { FullName = f.FullName, ShortName = f.Name, Level = level, Flags = ToFlags(f.Attributes) });
                if ((f.Attributes & FolderAttributes.HasNoChildren) == 0)
                    AddFolders(f, level + 1, result);
            }
        }

        private static FolderFlags ToFlags(FolderAttributes a)
        {
            var map = new Dictionary<FolderAttributes, FolderFlags> {
                { FolderAttributes.NoSelect, FolderFlags.Noselect }, { FolderAttributes.HasChildren, FolderFlags.HasChildren },
                { FolderAttributes.HasNoChildren, FolderFlags.HasNoChildren }, { FolderAttributes.Drafts, FolderFlags.Drafts },
                { FolderAttributes.Sent, FolderFlags.Sent }, { FolderAttributes.Trash, FolderFlags.Trash },
                { FolderAttributes.Junk, FolderFlags.Junk }, { FolderAttributes.Archive, FolderFlags.Archive },
                { FolderAttributes.Flagged, FolderFlags.Flagged }, { FolderAttributes.All, FolderFlags.All } };
            return map.Where(p => (a & p.Key) != 0).Aggregate(FolderFlags.None, (r, p) => r | p.Value);
        }

        public bool SelectFolder(string folderName)
        {
            m_selected = m_client.GetFolder(folderName);
            m_selected.Open(FolderAccess.ReadWrite);
            return true;
        }

        /// <summary>The UIDs of the selected folder's messages.</summary>
        public List<long> Search()
        {
            return m_selected.Search(MailKit.Search.SearchQuery.All).Select(u => (long)u.Id).ToList();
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
