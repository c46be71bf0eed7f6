// Stand-in for DevExpress.XtraEditors.XtraScrollableControl (DevExpress WinForms suite, not served here):
// a WinForms panel that scrolls to show the controls placed on it.
namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : XtraUserControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }
}
