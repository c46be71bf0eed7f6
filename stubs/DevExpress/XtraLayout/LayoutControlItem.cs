// Stand-in for DevExpress.XtraLayout.LayoutControlItem (DevExpress WinForms suite, not served
// here): a layout item that holds one control.
namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
    }
}
