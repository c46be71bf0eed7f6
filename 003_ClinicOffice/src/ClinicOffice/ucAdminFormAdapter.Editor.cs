namespace ClinicOffice
{
    // The member of the admin forms panel the person editors call.
    public partial class ucAdminFormAdapter
    {
        /// <summary>Shows the admin forms of the contact given.</summary>
        public void UpdateFor(long PerID)
        {
            this.PerID = PerID;
            RefreshFormsPopup();
            RefreshData();
        }
    }
}
