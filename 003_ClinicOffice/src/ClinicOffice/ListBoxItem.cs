using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
{
    /// <summary>A staff member in a checked staff list: the id and the name (its Value and Text).</summary>
    public class cStaffAdminListBoxItem : CheckedListBoxItem
    {
        public cStaffAdminListBoxItem(long StaffID, string Name) : base(Name, Name) { this.StaffID = StaffID; }
        public long StaffID { get; }
    }

    /// <summary>An item of ucStaffCheckedListBox: ItemID is the staff id; Checked is its check box.</summary>
    public class ListBoxItem : cStaffAdminListBoxItem
    {
        public ListBoxItem(long ItemID, string Name) : base(ItemID, Name) { }
        public long ItemID => StaffID;
        public string Text => Description;
        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }
    }
}
