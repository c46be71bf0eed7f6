/*
 * Runs IMAP operations (move, copy, delete, mark read or unread, upload) for several email
 * accounts through MailBee, either at once or from a first-in, first-out queue. Logged-in cIMAP
 * connections are cached per account id: each is created on first use and dropped from the cache
 * when it reports a disconnect, and its error and progress events are passed on through this
 * class's own events. A queued action that matches the last queued one is merged into a single
 * multi-UID command, and ProcessQueuedActions drains the queue while a flag stops a second run
 * from starting. UID mappings returned by moves, copies and uploads are kept so LookupNewUID can
 * translate an old UID into its new one.
 */
using System;
using System.Collections.Generic;
using MailBee.ImapMail;
using MailBee.Mime;
using Exception = System.Exception;
using System.CodeDom;
using PSMail;
using ZenleVo;

namespace ClinicOffice
{
    public partial class cIMAPHelper : IDisposable
    {
        /// <summary>
        /// Keyed by email account id. An entry that is no longer logged in is ignored by
        /// FindCachedIMAP and replaced on the next GetCachedIMAP.
        /// </summary>
        private Dictionary<long, cIMAP> m_cachedIMAPs;
        private List<cIMAPAction> m_queuedActions;
        /// <summary>
        /// Each valid mapping is appended and none is removed, so lookups search every result since
        /// this helper was made.
        /// </summary>
        private List<UidPlusResult> m_UIDPlusResults;

        /// <summary>
        /// Set and tested under m_lockObj, so only one caller drains the queue at a time.
        /// </summary>
        private bool m_isProcessingQueue;
        private object m_lockObj;

        public event del_OnError OnError;
        public event del_OnActionCompleted OnActionCompleted;
        public event EventHandler OnFinishedProcessing;
        public event del_OnProgress OnProgress;


        public cIMAPHelper()
        {
            m_cachedIMAPs = new Dictionary<long, cIMAP>();
            m_queuedActions = new List<cIMAPAction>();
            m_UIDPlusResults = new List<UidPlusResult>();
            m_lockObj = new object();
        }

        public void Dispose()
        {
            // Iterates over a copy so that a disconnect handler removing entries while connections
            // are disposed cannot change the collection being enumerated.
            foreach (cIMAP imap in new List<cIMAP>(m_cachedIMAPs.Values))
                imap.Dispose();
        }

        /// <summary>
        /// The account's logged-in connection, made and cached on first use. Null when the account
        /// does not exist or the log-in fails (OnError tells why), so callers must null-check.
        /// </summary>
        public cIMAP GetCachedIMAP(long emailacc_id)
        {
            var imap = FindCachedIMAP(emailacc_id);
            if (imap != null)
                return imap;

            cEmailacc acc = cEmailacc.Load(emailacc_id);
            if (acc == null)
            {
                OnError?.Invoke(this, "Email account " + emailacc_id + " does not exist.");
                return null;
            }
            imap = CreateIMAP(acc);
            if (imap != null)
                m_cachedIMAPs[emailacc_id] = imap;
            return imap;
        }

        public cIMAP FindCachedIMAP(long emailacc_id)
        {
            cIMAP imap;
            // A cached connection that has logged out counts as absent.
            return m_cachedIMAPs.TryGetValue(emailacc_id, out imap) && imap.IsLoggedIn ? imap : null;
        }

        private cIMAP CreateIMAP(cEmailacc acc)
        {
            var imap = new cIMAP();
            imap.OnError += imap_OnError;
            imap.OnProgress += imap_OnProgress;
            imap.OnDisconnected += imap_OnDisconnected;

            string ErrorMsg;
            if (imap.Login(acc, out ErrorMsg))
                return imap;

            // Unhooking first means that disposing the failed connection cannot remove the
            // account's cache entry.
            imap.OnDisconnected -= imap_OnDisconnected;
            imap.Dispose();
            return null;
        }

        private void imap_OnDisconnected(object sender, EventArgs e)
        {
            // The next GetCachedIMAP call for that account logs in again.
            m_cachedIMAPs.Remove(((cIMAP)sender).emailacc_id);
        }

        private void imap_OnError(object Sender, string ErrorMsg)
        {
            OnError?.Invoke(Sender, ErrorMsg);
        }

        private void imap_OnProgress(object sender, int Position, int Max)
        {
            OnProgress?.Invoke(sender, Position, Max);
        }

        public void ProcessAction(eIMAPOperation aOperation, long aEmailUID, string aFolder, long aEmailaccID, string aDestFolder = "", long aDestEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
            ProcessAction(aOperation, new List<long> { aEmailUID }, aFolder, aEmailaccID, aDestFolder, aDestEmailaccID, aMsgToUpload);
        }

        public void ProcessAction(eIMAPOperation aOperation, List<long> aEmailUIDs, string aFolder, long aEmailaccID, string aDestFolder = "", long aDestEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
            // Runs at once on the caller's thread without touching the queue, so it can overtake
            // actions still waiting there.
            _ProcessAction(NewAction(aOperation, aEmailUIDs, aFolder, aEmailaccID, aDestFolder, aDestEmailaccID, aMsgToUpload));
        }

        public void QueueAction(eIMAPOperation aOperation, long aEmailUID, string aFolder, long aEmailaccID, string aMoveFolder = "", long aMoveEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
            QueueAction(aOperation, new List<long> { aEmailUID }, aFolder, aEmailaccID, aMoveFolder, aMoveEmailaccID, aMsgToUpload);
        }

        /// <summary>
        /// An action that can be merged with the last queued one adds its UIDs to it.
        /// </summary>
        public void QueueAction(eIMAPOperation aOperation, List<long> aEmailUIDs, string aFolder, long aEmailaccID, string aMoveFolder = "", long aMoveEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
            cIMAPAction ac = NewAction(aOperation, aEmailUIDs, aFolder, aEmailaccID, aMoveFolder, aMoveEmailaccID, aMsgToUpload);
            lock (m_lockObj)
            {
                // Merging is tried only against the last queued action, which keeps the order of
                // operations. MarkRead of UID 5 followed by MarkRead of UID 7 in the same folder
                // and account becomes one action with [5, 7]; a Delete of UID 8 after that starts
                // a new entry.
                cIMAPAction last = m_queuedActions.Count > 0 ? m_queuedActions[m_queuedActions.Count - 1] : null;
                if (last != null && last.CanAmalgamateWith(ac))
                    last.email_uids.AddRange(ac.email_uids);
                else
                    m_queuedActions.Add(ac);
            }
        }

        private static cIMAPAction NewAction(eIMAPOperation aOperation, List<long> aEmailUIDs, string aFolder, long aEmailaccID, string aDestFolder, long aDestEmailaccID, MailMessage aMsgToUpload)
        {
            // The UID list is copied, so merging later UIDs into this action never changes the
            // caller's list.
            return new cIMAPAction { Operation = aOperation, email_uids = new List<long>(aEmailUIDs), Folder = aFolder, emailacc_id = aEmailaccID, DestFolder = aDestFolder, dest_emailacc_id = aDestEmailaccID, MsgToUpload = aMsgToUpload };
        }

        /// <summary>
        /// Runs the queue in order until it is empty, then raises OnFinishedProcessing. A call made
        /// while the queue is being run returns at once.
        /// </summary>
        public void ProcessQueuedActions()
        {
            lock (m_lockObj)
            {
                if (m_isProcessingQueue)
                    return;
                m_isProcessingQueue = true;
            }
            try
            {
                while (true)
                {
                    cIMAPAction ac;
                    // The action is taken under the lock but run outside it, so other threads can
                    // queue while it runs, and their items are picked up by the same loop.
                    lock (m_lockObj)
                    {
                        if (m_queuedActions.Count == 0)
                            break;
                        ac = m_queuedActions[0];
                        m_queuedActions.RemoveAt(0);
                    }
                    _ProcessAction(ac);
                }
            }
            finally
            {
                // Reset even when an action throws, so a later call can run the queue again;
                // OnFinishedProcessing is raised only when the loop ends normally.
                m_isProcessingQueue = false;
            }
            OnFinishedProcessing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The UID that a move or copy gave the message OldUID in its target folder; 0 when no
        /// move or copy has mapped it.
        /// </summary>
        public long LookupNewUID(long OldUID)
        {
            foreach (UidPlusResult r in m_UIDPlusResults)
            {
                // A UID's position in the source list gives the position of its new UID in the
                // target list; the earliest stored result that holds it wins.
                int idx = Array.IndexOf(r.SrcUids, OldUID);
                if (idx >= 0)
                    return r.DestUids[idx];
            }
            return 0;
        }

        private void _ProcessAction(cIMAPAction ac)
        {
            // A missing account or a failed log-in drops the action; it is not put back in the
            // queue.
            cIMAP imap = GetCachedIMAP(ac.emailacc_id);
            if (imap == null)
                return;
            try
            {
                // UIDs 5, 7 and 9 become "5,7,9"; the true argument in the calls below marks that
                // set as UIDs.
                string uids = string.Join(",", ac.email_uids);
                var result = new UidPlusResult();
                // An upload names its target folder in the UploadMessage call, so no folder is
                // selected for it.
                if (ac.Operation != eIMAPOperation.Upload)
                    imap.Imap.SelectFolder(ac.Folder);
                switch (ac.Operation)
                {
                    case eIMAPOperation.Move:
                        imap.Imap.MoveMessages(uids, true, ac.DestFolder, result);
                        break;
                    case eIMAPOperation.Copy:
                        imap.Imap.CopyMessages(uids, true, ac.DestFolder, result);
                        break;
                    case eIMAPOperation.Delete:
                        imap.Imap.DeleteMessages(uids, true);
                        break;
                    case eIMAPOperation.MarkRead:
                        imap.Imap.SetMessageFlags(uids, true, SystemMessageFlags.Seen, MessageFlagAction.Add);
                        break;
                    case eIMAPOperation.MarkUnread:
                        imap.Imap.SetMessageFlags(uids, true, SystemMessageFlags.Seen, MessageFlagAction.Remove);
                        break;
                    case eIMAPOperation.Upload:
                        imap.Imap.UploadMessage(ac.MsgToUpload, ac.Folder, result);
                        break;
                }
                // Only results that carry a server UID mapping are kept for LookupNewUID.
                if (result.IsValid)
                    m_UIDPlusResults.Add(result);
                OnActionCompleted?.Invoke(this, ac);
            }
            catch (Exception ex)
            {
                // A failure is reported through imap.Error with the operation and folder,
                // OnActionCompleted is not raised, and any queue run carries on with the next
                // action.
                imap.Error(ac.Operation + " failed in " + ac.Folder + ": " + ex.Message);
            }
        }
    }

    public class cIMAPAction
    {
        public eIMAPOperation Operation;
        /// <summary>
        /// This list can grow after queuing, as later matching actions are merged into it.
        /// </summary>
        public List<long> email_uids;
        public string Folder;
        public long emailacc_id;
        public string DestFolder;
        public long dest_emailacc_id;
        public MailMessage MsgToUpload;

        /// <summary>
        /// Two actions merge when they do the same thing to messages of the same folder and account
        /// with the same target; uploads never merge.
        /// </summary>
        public bool CanAmalgamateWith(cIMAPAction ac2)
        {
            // Folder names are compared as exact strings, so names that differ only in case keep
            // two actions apart.
            return Operation == ac2.Operation && Operation != eIMAPOperation.Upload && Folder == ac2.Folder && emailacc_id == ac2.emailacc_id
                && DestFolder == ac2.DestFolder && dest_emailacc_id == ac2.dest_emailacc_id;
        }
    }
}
