using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MailBee.ImapMail;
using PSMail;

namespace ClinicOffice.clsIMAP
{
    /// <summary>
    /// The e-mail frame's IMAP work on an account's folders: the folder list kept in emailifolders,
    /// a folder's messages as rows, and moves into a folder. Each action runs through cIMAPHelper's
    /// connection for the account; errors come through OnError.
    /// </summary>
    public class IMAPHelper
    {
        public delegate void OnProgressEventHandler(object sender, int Position, int Max);

        public event del_OnError OnError;
        public event OnProgressEventHandler OnProgress;

        private readonly cIMAPHelper m_helper = new cIMAPHelper();
        private long m_listedEmailaccID = -1;
        private string m_listedFolder;

        public IMAPHelper()
        {
            m_helper.OnError += (s, msg) => OnError?.Invoke(s, msg);
            m_helper.OnProgress += (s, pos, max) => OnProgress?.Invoke(s, pos, max);
        }

        public cIMAPHelper Helper { get { return m_helper; } }

        /// <summary>
        /// Stores the account's server folders in emailifolders the first time the account is
        /// opened (later ones are chosen in frmEmailIMAPFolders), each open to its owner.
        /// </summary>
        public void SyncFolders(cEmailacc acc)
        {
            if (Global.AdoDbUtils_ExecuteScalar("SELECT count(*) FROM emailifolders WHERE emailacc_id = @id", new SQLParam("@id", acc.id)) > 0)
                return;
            cIMAP imap = m_helper.GetCachedIMAP(acc.id);
            if (imap == null)
                return;
            try
            {
                foreach (Folder f in imap.Imap.DownloadFolders().Where(f => (f.Flags & FolderFlags.Noselect) == 0))
                {
                    long id = Global.AdoDbUtils_ExecuteScalar(@"INSERT INTO emailifolders (emailacc_id, owner_staff_id, name, shortcut_name, imap_flags, fixed_position)
                        VALUES (@acc, @owner, @name, @shortcut, @flags, @fixed) RETURNING id",
                        new SQLParam("@acc", acc.id), new SQLParam("@owner", acc.owner_staff_id), new SQLParam("@name", f.Name),
                        new SQLParam("@shortcut", f.Name.ToUpper() == "INBOX" ? "INBOX" : ""), new SQLParam("@flags", (int)f.Flags), new SQLParam("@fixed", f.Name.ToUpper() == "INBOX"));
                    Global.AdoDbUtils_ExecuteNonQuery("INSERT INTO emailifolderaccess (emailifolder_id, staff_id, permission) VALUES (@f, @s, 3)", new SQLParam("@f", id), new SQLParam("@s", acc.owner_staff_id));
                }
            }
            catch (Exception ex)
            {
                imap.Error("Unable to read the folders of " + acc.name + ": " + ex.Message);
            }
        }

        /// <summary>The folder's messages, newest first, as the e-mail grid's rows (id is the UID).</summary>
        public void ListMessages(long emailacc_id, string FolderFullname, long emailifolder_id, DataTable Rows)
        {
            m_listedEmailaccID = emailacc_id;
            m_listedFolder = FolderFullname;
            cIMAP imap = m_helper.GetCachedIMAP(emailacc_id);
            if (imap == null)
                return;
            try
            {
                imap.Imap.SelectFolder(FolderFullname);
                List<Envelope> list = imap.Imap.DownloadEnvelopes("1:*", true);
                int n = 0;
                foreach (Envelope env in list.OrderByDescending(en => en.Date))
                {
                    Rows.Rows.Add(env.Uid, false, (int)Tree_FolderFlags(emailifolder_id), emailifolder_id, (env.Flags & SystemMessageFlags.Seen) != 0 ? 1 : 0, 0, "EMAIL",
                        env.From.DisplayName != "" ? env.From.DisplayName : env.From.Email, env.Subject, env.Date);
                    OnProgress?.Invoke(this, ++n, list.Count);
                }
                Global.AdoDbUtils_ExecuteNonQuery("UPDATE emailifolders SET unread_count = @n WHERE id = @id",
                    new SQLParam("@n", list.Count(en => (en.Flags & SystemMessageFlags.Seen) == 0)), new SQLParam("@id", emailifolder_id));
            }
            catch (Exception ex)
            {
                imap.Error("Unable to read " + FolderFullname + ": " + ex.Message);
            }
        }

        private static FolderFlags Tree_FolderFlags(long emailifolder_id)
        {
            return (FolderFlags)Global.AdoDbUtils_ExecuteScalar("SELECT imap_flags FROM emailifolders WHERE id = @id", new SQLParam("@id", emailifolder_id));
        }

        /// <summary>Sets or clears the message's read flag in the folder last listed.</summary>
        public void MarkRead(long uid, bool Read)
        {
            m_helper.ProcessAction(Read ? eIMAPOperation.MarkRead : eIMAPOperation.MarkUnread, uid, m_listedFolder, m_listedEmailaccID);
        }

        /// <summary>Moves messages of the folder last listed into the target folder of the same account.</summary>
        public void MoveImapSourceRecordsToMailboxForeground(List<int> SrcFolderFlags, List<long> uids, long emailifolder_id, string FolderFullname, bool delete_original)
        {
            m_helper.ProcessAction(delete_original ? eIMAPOperation.Move : eIMAPOperation.Copy, uids, m_listedFolder, m_listedEmailaccID, FolderFullname, m_listedEmailaccID);
        }

        /// <summary>Uploads messages of the offline store (_email) into the IMAP folder; the originals are deleted when asked.</summary>
        public void MoveImapSourceRecordsToMailboxBackground(List<long> ids, long emailifolder_id, string FolderFullname, long EmailAccID, bool delete_original)
        {
            foreach (long id in ids)
            {
                DataTable t = Global.MyPlugin.DataOp_RunLocalDataReader("SELECT * FROM _email WHERE id = @id", new SQLParam("@id", id));
                if (t.Rows.Count == 0)
                    continue;
                var msg = new MailBee.Mime.MailMessage { Subject = t.Rows[0]["subject"].ToString(), BodyPlainText = t.Rows[0]["body"].ToString() };
                msg.From = new MailBee.Mime.EmailAddress(t.Rows[0]["sender"].ToString(), "");
                m_helper.QueueAction(eIMAPOperation.Upload, new List<long>(), FolderFullname, EmailAccID, aMsgToUpload: msg);
            }
            m_helper.ProcessQueuedActions();
            if (delete_original)
                foreach (long id in ids)
                    Global.AdoDbUtils_ExecuteNonQuery("DELETE FROM _email WHERE id = @id", new SQLParam("@id", id));
        }

        /// <summary>Deletes the folder on the server and its row.</summary>
        public void RemoveEmailFolder(string FolderFullname, long emailacc_id, long emailifolder_id)
        {
            cIMAP imap = m_helper.GetCachedIMAP(emailacc_id);
            if (imap == null)
                return;
            try
            {
                imap.Imap.DeleteFolder(FolderFullname);
                Global.AdoDbUtils_ExecuteNonQuery("DELETE FROM emailifolders WHERE id = @id", new SQLParam("@id", emailifolder_id));
            }
            catch (Exception ex)
            {
                imap.Error("Unable to delete " + FolderFullname + ": " + ex.Message);
            }
        }
    }
}
