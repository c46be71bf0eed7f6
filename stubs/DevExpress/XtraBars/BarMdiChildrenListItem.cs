// Stand-in for DevExpress.XtraBars.BarMdiChildrenListItem (DevExpress WinForms suite, not served
// here): a menu item that lists the MDI child windows of its form.
namespace DevExpress.XtraBars
{
    public enum MdiDocumentMenuMode { Default, FormStateBasedCheckAndCaption }

    public class BarMdiChildrenListItem : BarSubItem
    {
        public MdiDocumentMenuMode MdiDocumentMenuMode { get; set; }
    }
}
