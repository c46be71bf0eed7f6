// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit (DevExpress WinForms suite, not served here):
// a WinForms CheckedListBox of the items of Properties.Items (value and description each). SetEditValue
// ticks the items: for a whole number, those whose number value is one of its bits (flag values); for
// text, those whose value is one of its comma-separated parts. EditValue is the ticked values, comma-separated.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : CheckedListBox
    {
        public CheckedComboBoxEdit() { CheckOnClick = true; Properties = new Repository.RepositoryItemCheckedComboBoxEdit(this); }

        public Repository.RepositoryItemCheckedComboBoxEdit Properties { get; }

        public object EditValue
        {
            get { return string.Join(", ", Properties.Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value))); }
            set { SetEditValue(value); }
        }

        public void SetEditValue(object value)
        {
            string[] parts = Convert.ToString(value ?? "").Split(',').Select(s => s.Trim()).ToArray();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                bool on = value is int && item.Value is int ? ((int)value & (int)item.Value) != 0 : parts.Contains(Convert.ToString(item.Value));
                item.CheckState = on ? CheckState.Checked : CheckState.Unchecked;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItem
    {
        public RepositoryItemCheckedComboBoxEdit() : this(new CheckedListBox()) { }
        internal RepositoryItemCheckedComboBoxEdit(CheckedListBox Owner) { Items = new CheckedListBoxItemCollection(Owner); }
        public CheckedListBoxItemCollection Items { get; }
    }
}
