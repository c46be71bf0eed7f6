namespace ClinicOffice
{
    /// <summary>
    /// The staff teams editor that the staff list's Edit Teams item opens. The list's popup holds no
    /// item for it yet and no table holds teams, so it is an empty window.
    /// </summary>
    public class frmStaffGroups : DevExpress.XtraEditors.XtraForm
    {
        public frmStaffGroups()
        {
            Text = "Staff Teams";
        }
    }
}
