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
        /// Keyed by email account id, so there is at most one cached entry per account.
        /// </summary>
        private Dictionary<long, cIMAP> m_cachedIMAPs;
        private List<cIMAPAction> m_queuedActions;
        private List<UidPlusResult> m_UIDPlusResults;

        private bool m_isProcessingQueue;
        private object m_lockObj;

        public event del_OnError OnError;
        public event del_OnActionCompleted OnActionCompleted;
        public event EventHandler OnFinishedProcessing;
        public event del_OnProgress OnProgress;


        public cIMAPHelper()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Both lookups return the default, null, for every account id, so callers must null-check
        /// before connecting.
        /// </summary>
        public cIMAP GetCachedIMAP(long emailacc_id)
        {
            var imap = default(cIMAP);

            return imap;
        }

        public cIMAP FindCachedIMAP(long emailacc_id)
        {
            var imap = default(cIMAP);

            return imap;
        }

        private cIMAP CreateIMAP(cEmailacc acc)
        {
            var imap = default(cIMAP);

            return imap;
        }

        private void imap_OnDisconnected(object sender, EventArgs e)
        {
        }

        private void imap_OnError(object Sender, string ErrorMsg)
        {
        }

        private void imap_OnProgress(object sender, int Position, int Max)
        {
        }

        /// <summary>
        /// The destination defaults to an empty folder and account id -1 for operations that need
        /// none. The single-UID overload takes the same arguments as the list form.
        /// </summary>
        public void ProcessAction(eIMAPOperation aOperation, long aEmailUID, string aFolder, long aEmailaccID, string aDestFolder = "", long aDestEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
        }

        public void ProcessAction(eIMAPOperation aOperation, List<long> aEmailUIDs, string aFolder, long aEmailaccID, string aDestFolder = "", long aDestEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
        }

        public void QueueAction(eIMAPOperation aOperation, long aEmailUID, string aFolder, long aEmailaccID, string aMoveFolder = "", long aMoveEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
        }

        public void QueueAction(eIMAPOperation aOperation, List<long> aEmailUIDs, string aFolder, long aEmailaccID, string aMoveFolder = "", long aMoveEmailaccID = -1, MailMessage aMsgToUpload = null)
        {
        }

        public void ProcessQueuedActions()
        {
        }

        /// <summary>
        /// Returns 0 for any OldUID, so 0 must be read as no mapping found.
        /// </summary>
        public long LookupNewUID(long OldUID)
        {
            return 0;
        }

        private void _ProcessAction(cIMAPAction ac)
        {
        }
    }

    /// <summary>
    /// email_uids is a list, so one action can cover several messages in the same folder and
    /// account.
    /// </summary>
    public class cIMAPAction
    {
        public eIMAPOperation Operation;
        public List<long> email_uids;
        public string Folder;
        public long emailacc_id;
        public string DestFolder;
        public long dest_emailacc_id;
        public MailMessage MsgToUpload;

        /// <summary>
        /// Returns true for any other action, so every pair is treated as mergeable.
        /// </summary>
        public bool CanAmalgamateWith(cIMAPAction ac2)
        {
            return true;
        }
    }
}
