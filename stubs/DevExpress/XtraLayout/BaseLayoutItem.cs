// Stand-in for DevExpress.XtraLayout.BaseLayoutItem (DevExpress WinForms suite, not served here):
// the base of the items a layout control arranges: a caption and whether it shows.
using System.ComponentModel;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public virtual bool Visible { get; set; } = true;
        public string CustomizationFormText { get; set; }
        public System.Drawing.Point Location { get; set; }
        public System.Drawing.Size Size { get; set; }
    }
}
