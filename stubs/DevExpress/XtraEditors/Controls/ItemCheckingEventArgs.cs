// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckingEventArgs (DevExpress WinForms suite, not
// served here): raised by CheckedListBoxControl before an item's check changes; Cancel keeps it.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class ItemCheckingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; }
        public CheckState NewValue { get; }
        public CheckState OldValue { get; }
    }
    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);
}
