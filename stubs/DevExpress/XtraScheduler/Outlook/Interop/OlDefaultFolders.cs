// Stand-in for Outlook's default folder kinds as DevExpress.XtraScheduler.Outlook.Interop names them (Outlook is
// a host program, not rebuilt): the mail folders' kinds, with Outlook's numbers.
namespace DevExpress.XtraScheduler.Outlook.Interop
{
    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderDrafts = 16,
        olFolderJunk = 23
    }
}
