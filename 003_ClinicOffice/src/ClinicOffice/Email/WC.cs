using CO_Plugin.Email;

namespace ClinicOffice
{
    /// <summary>The e-mail screens' shared workers: one IMAP helper, the common e-mail rules and the folder tree's look-ups.</summary>
    public static class WC
    {
        public static readonly clsIMAP.IMAPHelper IMAPHelper = new clsIMAP.IMAPHelper();
        public static readonly EmailCommon EmailCommon = new EmailCommon();
        public static readonly EmailFolderTreeListManager EmailFolderTreeListManager = new EmailFolderTreeListManager();
    }

    /// <summary>Look-ups on the e-mail frame's folder tree.</summary>
    public class EmailFolderTreeListManager
    {
        /// <summary>The id of the folder (or mailbox) a node stands for; -1 for a node that has none.</summary>
        public long GetFolderID(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            object id = (node?.Tag as EmailFolderTreeListNodeMetaData)?.ID;
            return id == null ? -1 : Conversions.ToLong(id);
        }
    }
}
