using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClinicOffice.EmailSystem;
using CO_DB;
using MailBee.ImapMail;

namespace PSMail
{
    /// <summary>
    /// One mail account's folder data, shared by every connection (cIMAP) to it: the server's folder
    /// list (read by cEmailacc.LoadImapFolders) and who may use each folder. The access of a folder
    /// the e-mail frame lists (a row of emailifolders) is kept in emailifolderaccess; access set
    /// here waits until SaveFolderAccess.
    /// </summary>
    public class cIMAPUserData
    {
        private static readonly Dictionary<long, cIMAPUserData> s_accounts = new Dictionary<long, cIMAPUserData>();
        private readonly Dictionary<string, long[]> m_pendingAccess = new Dictionary<string, long[]>();

        public long emailacc_id { get; private set; }
        public FolderCollection Folders { get; set; }
        public string[] Namespaces { get; set; } = new string[0];

        public static cIMAPUserData For(long emailacc_id)
        {
            lock (s_accounts)
            {
                cIMAPUserData d;
                if (!s_accounts.TryGetValue(emailacc_id, out d))
                    s_accounts[emailacc_id] = d = new cIMAPUserData { emailacc_id = emailacc_id };
                return d;
            }
        }

        /// <summary>The account whose folder list holds the folder; 0 for none.</summary>
        public static long AccountOf(Folder f)
        {
            lock (s_accounts)
                return s_accounts.Values.FirstOrDefault(d => d.Folders != null && d.Folders.Contains(f))?.emailacc_id ?? 0;
        }

        /// <summary>Reads the server's folders and its namespace through the logged-in connection.</summary>
        public void Load(Imap imap)
        {
            Folders = imap.DownloadFolders();
            Namespaces = new[] { imap.PersonalNamespace };
        }

        private long FolderID(string FullName)
        {
            object id = SQL.Scalar("SELECT id FROM emailifolders WHERE emailacc_id = {0} AND name = {1}", CommandFlags.Parameters, emailacc_id, FullName);
            return id == null || id is DBNull ? 0 : Convert.ToInt64(id);
        }

        /// <summary>The staff who may use the folder, with their names in accessdesc; staff teams are not kept (none).</summary>
        public long[] GetFolderAccess(string FullName, out long[] teamIDs, out string accessdesc)
        {
            teamIDs = new long[0];
            long[] staff;
            if (!m_pendingAccess.TryGetValue(FullName, out staff))
                staff = SQL.Table("SELECT staff_id FROM emailifolderaccess WHERE emailifolder_id = {0} ORDER BY staff_id", CommandFlags.Parameters, FolderID(FullName))
                    .Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["staff_id"])).ToArray();
            accessdesc = string.Join(", ", staff.Select(id => Convert.ToString(SQL.Scalar("SELECT name FROM staff WHERE id = {0}", CommandFlags.Parameters, id))));
            return staff;
        }

        public FolderAccess GetFolderAccess(string FullName)
        {
            long[] teams;
            string desc;
            return new FolderAccess(GetFolderAccess(FullName, out teams, out desc), GroupSecurity.GrantExplicitAccessTo);
        }

        /// <summary>Grants the access (replacing, adding to or taking from the folder's), kept until SaveFolderAccess.</summary>
        public long[] SetFolderAccess(string FullName, FolderAccess Access, out long[] teamIDs, out string accessdesc)
        {
            long[] current = GetFolderAccess(FullName, out teamIDs, out accessdesc);
            m_pendingAccess[FullName] = Access.ApplyTo(current);
            return GetFolderAccess(FullName, out teamIDs, out accessdesc);
        }

        /// <summary>Writes the access set since the last save to the listed folders; gives how many changed.</summary>
        public int SaveFolderAccess()
        {
            int count = 0;
            foreach (KeyValuePair<string, long[]> p in m_pendingAccess)
            {
                long id = FolderID(p.Key);
                if (id == 0)
                    continue;
                SQL.Execute("DELETE FROM emailifolderaccess WHERE emailifolder_id = {0} AND NOT (staff_id = ANY({1}))", CommandFlags.Parameters, id, p.Value);
                foreach (long staff in p.Value)
                    SQL.Execute("INSERT INTO emailifolderaccess (emailifolder_id, staff_id, permission) SELECT {0}, {1}, 2 WHERE NOT EXISTS " +
                        "(SELECT 1 FROM emailifolderaccess WHERE emailifolder_id = {0} AND staff_id = {1})", CommandFlags.Parameters, id, staff);
                count++;
            }
            m_pendingAccess.Clear();
            return count;
        }
    }

    /// <summary>Which folders of a folder tree are open, by full name; a folder not named is closed.</summary>
    public class cExpandedFolders
    {
        private readonly Dictionary<string, bool> m_expanded = new Dictionary<string, bool>();

        public bool this[string FullName]
        {
            get { bool b; return m_expanded.TryGetValue(FullName, out b) && b; }
            set { m_expanded[FullName] = value; }
        }

        public void Clear()
        {
            m_expanded.Clear();
        }
    }
}
