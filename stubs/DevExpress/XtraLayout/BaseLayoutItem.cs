// Stand-in for DevExpress.XtraLayout.BaseLayoutItem (DevExpress WinForms suite, not served here):
// the base of the items a layout control arranges.
using System.ComponentModel;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component
    {
    }
}
