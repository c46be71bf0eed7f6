namespace ClinicOffice
{
    // The member of the consent panel the person editors call (its own file, ucConsentUI.cs, is not in
    // the build yet; see the README).
    public partial class ucConsentUI : DevExpress.XtraEditors.XtraUserControl
    {
        public long PerID { get; private set; }
        public void UpdateFor(long PerID) { this.PerID = PerID; }
    }
}
