namespace ClinicOffice
{
    // The member of the admin forms panel the person editors call (its own file, ucAdminFormAdapter.cs,
    // is not in the build yet; see the README).
    public partial class ucAdminFormAdapter : DevExpress.XtraEditors.XtraUserControl
    {
        public long PerID { get; private set; }
        public void UpdateFor(long PerID) { this.PerID = PerID; }
    }
}
