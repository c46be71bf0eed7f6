namespace ClinicOffice
{
    // The member of the admin forms panel that the person editors call and ucAdminFormAdapter.cs lacks.
    public partial class ucAdminFormAdapter
    {
        public void UpdateFor(long PerID) { this.PerID = PerID; }
    }
}
