// Stand-in for DevExpress.XtraLayout.LayoutGroup (DevExpress WinForms suite, not served here): a
// layout item that holds other items.
namespace DevExpress.XtraLayout
{
    public class LayoutGroup : BaseLayoutItem
    {
    }
}
