// Stand-in for DevExpress.XtraEditors.ListBoxControl and ImageListBoxItem (DevExpress WinForms suite, not
// served here): a WinForms ListBox; an ImageListBoxItem shows its Description.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public class ImageListBoxItem
    {
        public object Value { get; set; }
        public string Description { get; set; }
        public int ImageIndex { get; set; } = -1;

        public override string ToString() { return Description ?? Value?.ToString() ?? ""; }
    }
}
