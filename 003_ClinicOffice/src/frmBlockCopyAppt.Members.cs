namespace ClinicOffice
{
    /// <summary>The staff and room boxes of the block copy show the checked names of their lists.</summary>
    public partial class frmBlockCopyAppt
    {
        private void UpdateStaffEdit()
        {
            edStaff.Text = ucStaffCheckedListBox1.GetCheckedStaffText();
        }

        private void UpdateRoomEdit()
        {
            edRooms.Text = ucRoomCheckedListBox1.SelectedRoomNames;
        }
    }
}
