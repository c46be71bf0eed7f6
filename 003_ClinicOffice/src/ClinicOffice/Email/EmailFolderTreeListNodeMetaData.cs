namespace ClinicOffice
{
    /// <summary>The kinds of node in the e-mail frame's folder tree.</summary>
    public enum eEmailTreeNodeType
    {
        UNKNOWN = 0,
        OFFLINE_MAILBOX,
        OFFLINE_FOLDER,
        IMAP_FOLDER,
        UNREAD_ITEMS
    }

    /// <summary>
    /// What a node of the e-mail frame's folder tree stands for (its Tag): the node's kind, the
    /// folder's or mailbox's id, the IMAP folder's full name, its account and its flags.
    /// </summary>
    public class EmailFolderTreeListNodeMetaData
    {
        public int NodeType;
        public object ID;
        public string Name;
        public object EmailAccID;
        public int IMAP_Folder_Flags;
        public object fixed_position = false;
    }
}
