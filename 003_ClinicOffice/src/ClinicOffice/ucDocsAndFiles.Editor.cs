namespace ClinicOffice
{
    // The members of the documents tab the person editors call under these names.
    public partial class ucDocsAndFiles : DevExpress.XtraEditors.XtraUserControl
    {
        public void DoRefreshView() { RefreshData(); }
        /// <summary>A new record has no documents yet.</summary>
        public void PostNewRecord() { DoRefreshView(); }
        public void SelectAllFolders() { }
    }
}
